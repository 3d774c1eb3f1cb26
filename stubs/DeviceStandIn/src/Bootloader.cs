/*
 * Stands in for the filter controller's bootloader (the serial Modbus RTU slave's flash loader),
 * which the updaters (005 HexFlashUtility, 008, 010) drive after writing BOOTLOADER_START. The host
 * sends Intel HEX text records: command records (type 06) for handshake (01), erase (02), poll
 * erase (03) and reset (05), then the image's lines. Each is answered with one binary
 * acknowledgement ':' 01 00 00 06 <ack> <checksum> CR LF, the checksum making the five bytes before
 * it sum to 0 mod 256. The data records' bytes are kept by address (cleared by the erase); the
 * image's revision is the word at FFF0, two ASCII characters low byte first as DSP_SW_VER holds them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DeviceStandIn
{
    class Bootloader
    {
        enum Ack
        {
            HandshakeBoot = 0,
            HandshakeRecovery,
            Erase,
            EraseComplete,
            ProgramLine,
            ProgramComplete,
            Reset,
            RequestResend
        }

        const byte CommandRecord = 0x06, EndOfFile = 0x01, DataRecord = 0x00;
        const int RevisionAddress = 0xFFF0;
        static readonly TimeSpan EraseTime = TimeSpan.FromSeconds(1);

        DateTime? erasedAt;
        readonly Dictionary<int, byte> programmed = new Dictionary<int, byte>();

        /// <summary>Set once the reset command has been acknowledged: the link goes back to Modbus.</summary>
        public bool Done { get; private set; }
        public int LinesProgrammed { get; private set; }

        /// <summary>The revision the programmed image carries at RevisionAddress; null when it carries none.</summary>
        public string Revision
        {
            get
            {
                if (!programmed.TryGetValue(RevisionAddress, out byte low) || low == 0)
                    return null;
                return programmed.TryGetValue(RevisionAddress + 1, out byte high) && high != 0 ? "" + (char)low + (char)high : "" + (char)low;
            }
        }

        /// <summary>
        /// Takes the next whole record off the buffer and returns its acknowledgement; null while
        /// none has arrived. Anything before a ':' (line ends included) is skipped.
        /// </summary>
        public byte[] Next(List<byte> received)
        {
            while (received.Count > 0 && received[0] != ':')
                received.RemoveAt(0);
            if (received.Count < 3 || !byte.TryParse(Text(received, 1, 2), NumberStyles.HexNumber, null, out byte length))
                return received.Count < 3 ? null : Drop(received, 1, Ack.RequestResend);
            int size = 1 + 2 * (length + 5);
            if (received.Count < size)
                return null;
            byte[] record = new byte[length + 5];
            byte sum = 0;
            for (int i = 0; i < record.Length; i++)
            {
                if (!byte.TryParse(Text(received, 1 + 2 * i, 2), NumberStyles.HexNumber, null, out record[i]))
                    return Drop(received, size, Ack.RequestResend);
                sum += record[i];
            }
            if (sum != 0)
                return Drop(received, size, Ack.RequestResend);
            return Drop(received, size, Handle(record));
        }

        Ack Handle(byte[] record)
        {
            byte type = record[3];
            if (type == EndOfFile)
                return Ack.ProgramComplete;
            if (type != CommandRecord)
            {
                LinesProgrammed++;
                if (type == DataRecord)
                    for (int i = 0; i < record[0]; i++)
                        programmed[(record[1] << 8 | record[2]) + i] = record[4 + i];
                return Ack.ProgramLine;
            }
            switch (record[4])
            {
                case 1:
                    return Ack.HandshakeBoot;
                case 2:
                    erasedAt = DateTime.Now + EraseTime;
                    programmed.Clear();
                    return Ack.Erase;
                case 3:
                    return erasedAt != null && DateTime.Now >= erasedAt ? Ack.EraseComplete : Ack.Erase;
                case 5:
                    Done = true;
                    return Ack.Reset;
                default:
                    return Ack.RequestResend;
            }
        }

        static string Text(List<byte> received, int start, int count)
        {
            char[] text = new char[count];
            for (int i = 0; i < count; i++)
                text[i] = (char)received[start + i];
            return new string(text);
        }

        static byte[] Drop(List<byte> received, int count, Ack ack)
        {
            received.RemoveRange(0, count);
            byte[] frame = { (byte)':', 0x01, 0x00, 0x00, CommandRecord, (byte)ack, 0, (byte)'\r', (byte)'\n' };
            byte sum = 0;
            for (int i = 1; i < 6; i++)
                sum += frame[i];
            frame[6] = (byte)-sum;
            return frame;
        }
    }
}
