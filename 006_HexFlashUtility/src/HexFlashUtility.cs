/*
 * Drives a serial flashing session. The hex file is split into lines that each keep their CR LF
 * ending, and RunHexUpdate runs a polling loop that sends one command or line per state. readData
 * runs on the serial port's event thread, parses each reply frame and picks the next state. The
 * two sides share CommandState under stateLock, and the loop ends when done is set by Terminate or
 * by a reset acknowledgement. Replies drive the order: handshake, erase, erase poll, one program
 * step per acknowledged line, then reset.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using PassiveControllerData;
namespace Hex_Flash_Utility
{
    public class HexFlashUtility
    {
        /// <summary>
        /// Lookup used by EncodeToHex to turn one text character into a four-bit value; a character
        /// missing from it makes the indexer throw KeyNotFoundException.
        /// </summary>
        static Dictionary<byte, byte> AsciiTable = new Dictionary<byte, byte> {
            { 48, 0x0 } ,  {49, 0x01} ,  {50,0x02}, {51,0x03},
            { 52, 0x04 } , { 53, 0x05 } , { 54, 0x06 } , { 55, 0x07 },
            { 56, 0x08 } , { 57, 0x09 },  {65, 0x0a},  {66, 0x0b},
             { 67, 0x0c }, { 68, 0x0d }, { 69, 0x0e }, { 70, 0x0f }};
        /// <summary>
        /// Bytes gathered across DataReceived events until a frame ending in CR LF is seen;
        /// replaced with a fresh list after each complete frame.
        /// </summary>
        List<byte> InputBuffer = new List<byte>();
        /// <summary>
        /// Volatile so the polling loop in RunHexUpdate sees a stop set by Terminate or by the
        /// reply handler on another thread.
        /// </summary>
        private volatile bool done = false;
        /// <summary>
        /// Guards CommandState and PreviousCommand, which both the polling loop and readData
        /// change.
        /// </summary>
        private readonly object stateLock = new object();
        COMMAND_STATE CommandState = COMMAND_STATE.Handshake;
        /// <summary>
        /// State to return to on Resend, so a timed-out or rejected step is sent again.
        /// </summary>
        COMMAND_STATE PreviousCommand = COMMAND_STATE.Handshake;
        /// <summary>
        /// Last step started by the loop, readable by callers; set to Done when the loop exits or
        /// the port fails to open.
        /// </summary>
        public COMMAND_STATE ProgramState { get; private set; }
        string[] HexLines;
        int TotalHexLines;
        string ComPort;
        SerialPort serialPort;
        SerialInterface serialInterface;
        /// <summary>
        /// Index of the next hex line to send; advanced after each send and stepped back when a
        /// program line is resent.
        /// </summary>
        int LineToSend = 0;
        private enum COMMAND_TYPE
        {
            CMD_NO_OP = 0x0,
            CMD_HANDSHAKE = 0x01,
            CMD_ERASE = 0x02,
            CMD_POLL_ERASE = 0x03,
            CMD_PROGRAM = 0x04,
            CMD_RESET = 0x05,
            CMD_INVALID
        }
        /// <summary>
        /// Reply codes, read from the sixth byte of a reply frame.
        /// </summary>
        private enum ACK_TYPE
        {
            ACK_HANDSHAKE_BOOT = 0x00,
            ACK_HANDSHAKE_REC = 0x01,
            ACK_ERASE = 0x02,
            ACK_ERASE_COMPLETE = 0x03,
            ACK_PROGRAM_LINE = 0x04,
            ACK_PROGRAM_COMPLETE = 0x05,
            ACK_RESET = 0x06,
            ACK_REQUEST_RESEND = 0x07
        }
        /// <summary>
        /// Only REC_COMMAND is checked, against the fifth byte of a reply frame.
        /// </summary>
        private enum RECORD_TYPE
        {
            REC_DATA = 0x00,
            REC_END_OF_FILE = 0x01,
            REC_EXTENDED_SEGMENT_ADDR = 0x02,
            REC_START_SEGMENT_ADDR = 0x03,
            REC_EXTENDED_LINEAR_ADDR = 0x04,
            REC_START_LINEAR_ADDR = 0x05,
            REC_COMMAND = 0x06,
            REC_INVALID = 0x07
        }
        public void Terminate()
        {
            done = true;
        }
        /// <summary>
        /// Whole-number percent by integer division, e.g. 50 of 200 lines sent gives 25; with zero
        /// lines it returns 0 instead of dividing by zero.
        /// </summary>
        public int GetProgrammingProgress()
        {
            if (TotalHexLines == 0)
                return 0;
            else
                return LineToSend * 100 / TotalHexLines;
        }
        /// <summary>
        /// Closes the port if it is open; any exception is written to the console and not rethrown.
        /// </summary>
        public void ClosePort()
        {
            try
            {
                if (serialPort != null)
                {
                    if (serialPort.IsOpen)
                    {
                        serialPort.Close();
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
            }
        }
        public HexFlashUtility(string ComPort, string hexFile)
        {
            // Appending '?' after each CR LF and splitting on '?' keeps CR LF on every line, so
            // lines go to the device unchanged; "A CR LF B CR LF" becomes "A CR LF", "B CR LF" and
            // a final empty piece, all counted in TotalHexLines.
            HexLines = File.ReadAllText(hexFile).Replace("\r\n", "\r\n?").Split('?');
            TotalHexLines = HexLines.Count();
            this.ComPort = ComPort;
            serialPort = new SerialPort();
            // SerialPort raises DataReceived on its own thread, not the caller's, which is why
            // shared state goes through stateLock.
            serialPort.DataReceived += new SerialDataReceivedEventHandler(readData);
        }
        /// <summary>
        /// Flashes PQCMain.hex through the port the interface names.
        /// </summary>
        public HexFlashUtility( SerialInterface serialInterface)
        {
            // Reads the hex file by a fixed name relative to the working directory and splits it
            // the same way as the other constructor.
            HexLines = File.ReadAllText("PQCMain.hex").Replace("\r\n", "\r\n?").Split('?');
            TotalHexLines = HexLines.Count();
            this.serialInterface = serialInterface;
            this.ComPort = serialInterface.portName;
            serialPort = new SerialPort();
            serialPort.DataReceived += new SerialDataReceivedEventHandler(readData);
        }
        /// <summary>
        /// Blocks the calling thread until done is set; the loop checks the state again at once,
        /// with no sleep.
        /// </summary>
        public void RunHexUpdate()
        {

            serialPort.PortName = ComPort;
            serialPort.BaudRate = 115200;
            // Port settings are 115200 baud, 8 data bits, even parity, one stop bit and no flow
            // control; the device must use the same.
            serialPort.Parity = Parity.Even;
            serialPort.DataBits = 8;
            serialPort.StopBits = StopBits.One;
            serialPort.Handshake = Handshake.None;
            try
            {
                serialPort.Open();
                Console.WriteLine("Com port open");
            }
            catch
            {
                Console.WriteLine("Could not open serial port!");
                ProgramState = COMMAND_STATE.Done;
                // ProgramState is set to Done first, so it reads Done even though the exception
                // reaches the caller.
                throw;
            }
            // Time the current command went out; each send step resets it so the 40 ms timeout
            // counts from the latest send.
            DateTime CommandStartTime = DateTime.Now;
            while (!done)
            {
                lock (stateLock)
                {
                switch (CommandState)
                {
                    // Waits for readData to change the state; after more than 40 ms without a
                    // reply, the last step is repeated through Resend.
                    case COMMAND_STATE.AwaitingResponse:
                        if (DateTime.Now.Subtract(CommandStartTime).TotalMilliseconds > 40)
                        {
                            CommandState = COMMAND_STATE.Resend;
                        }
                        break;
                    // Each send step records itself as PreviousCommand before switching to
                    // AwaitingResponse, so a timeout knows what to repeat.
                    case COMMAND_STATE.Handshake:
                        Console.WriteLine("Requesting Handshake");
                        CommandStartTime = DateTime.Now;
                        SerialSend(serialPort, GetCommand(COMMAND_TYPE.CMD_HANDSHAKE));
                        PreviousCommand = COMMAND_STATE.Handshake;
                        ProgramState = COMMAND_STATE.Handshake;
                        CommandState = COMMAND_STATE.AwaitingResponse;
                        break;
                    case COMMAND_STATE.Erase:
                        Console.WriteLine("Requesting Erase...");
                        CommandStartTime = DateTime.Now;
                        SerialSend(serialPort, GetCommand(COMMAND_TYPE.CMD_ERASE));
                        PreviousCommand = COMMAND_STATE.Erase;
                        ProgramState = COMMAND_STATE.Erase;
                        CommandState = COMMAND_STATE.AwaitingResponse;
                        break;
                    case COMMAND_STATE.PollEraseComplete:
                        Console.WriteLine("Requesting Erase Comlete Confirmation...");
                        CommandStartTime = DateTime.Now;
                        SerialSend(serialPort, GetCommand(COMMAND_TYPE.CMD_POLL_ERASE));
                        PreviousCommand = COMMAND_STATE.PollEraseComplete;
                        ProgramState = COMMAND_STATE.PollEraseComplete;
                        CommandState = COMMAND_STATE.AwaitingResponse;
                        break;
                    case COMMAND_STATE.Program:
                        Console.WriteLine("Requesting Program - line " + LineToSend);
                        CommandStartTime = DateTime.Now;
                        Console.WriteLine(((LineToSend * 100.0) / TotalHexLines) + "% complete");
                        SerialSend(serialPort, HexLines[LineToSend++]);
                        PreviousCommand = COMMAND_STATE.Program;
                        ProgramState = COMMAND_STATE.Program;
                        CommandState = COMMAND_STATE.AwaitingResponse;
                        break;
                    case COMMAND_STATE.Reset:
                        Console.WriteLine("Requesting Reset");
                        CommandStartTime = DateTime.Now;
                        SerialSend(serialPort, GetCommand(COMMAND_TYPE.CMD_RESET));
                        PreviousCommand = COMMAND_STATE.Reset;
                        ProgramState = COMMAND_STATE.Reset;
                        CommandState = COMMAND_STATE.AwaitingResponse;
                        break;
                    case COMMAND_STATE.Resend:
                        Console.WriteLine("Resending previous command\n");
                        CommandStartTime = DateTime.Now;
                        CommandState = PreviousCommand;
                        if (CommandState == COMMAND_STATE.Program)
                        {
                            LineToSend--;
                        }
                        break;
                }
                }
            }
            // Reached after Terminate or a reset acknowledgement.
            ProgramState = COMMAND_STATE.Done;
            serialPort.Close();
        }
        byte[] receivedData;

        /// <summary>
        /// Runs once per DataReceived event; a frame may arrive split over several events, so bytes
        /// build up in InputBuffer.
        /// </summary>
        private void readData(object sender, SerialDataReceivedEventArgs e)
        {
            int BytesToRead = serialPort.BytesToRead;
            receivedData = new byte[BytesToRead];
            serialPort.Read(receivedData, 0, BytesToRead);
            InputBuffer.AddRange(receivedData);
            // Drops bytes before the ':' start marker, so stray bytes between frames are skipped.
            while (InputBuffer.Count > 0 && InputBuffer[0] != 0x3a)
            {
                InputBuffer.RemoveAt(0);
            }
            // A frame counts as complete once the buffer ends in CR LF; with ':', a checksum byte
            // and CR LF, it must hold more than three bytes.
            if (InputBuffer.Count > 3 && InputBuffer[InputBuffer.Count - 2] == 13 && InputBuffer[InputBuffer.Count - 1] == 0x0a)
            {
                // The checksum covers the bytes between ':' and the checksum byte: for a 9-byte
                // buffer, GetRange(1, 5) takes indices 1 to 5 and the checksum sits at index 6.
                // The bytes are used as raw values, not as pairs of hex characters.
                byte CalculatedChecksum = ComputeChecksum(InputBuffer.GetRange(1, InputBuffer.Count - 4).ToArray());
                byte data_checksum = InputBuffer[InputBuffer.Count - 3];
                // A frame with a bad checksum or another record type changes no state, so the
                // loop's 40 ms timeout later triggers a resend.
                if (CalculatedChecksum == data_checksum && InputBuffer[4] == (byte)RECORD_TYPE.REC_COMMAND)
                {
                    lock (stateLock)
                    {
                    // Reply codes not listed here leave the state unchanged.
                    switch ((ACK_TYPE)InputBuffer[5])
                    {
                        // Both handshake replies lead to erase.
                        case ACK_TYPE.ACK_HANDSHAKE_BOOT:
                            Console.WriteLine("Handshake acknowledge received. Bootloader recognized.\n");
                            CommandState = COMMAND_STATE.Erase;
                            break;
                        case ACK_TYPE.ACK_HANDSHAKE_REC:
                            Console.WriteLine("Handshake acknowledge received. Recovery recognized.\n");
                            CommandState = COMMAND_STATE.Erase;
                            break;
                        case ACK_TYPE.ACK_ERASE:
                            Console.WriteLine("Erase acknowledge received.\n");
                            CommandState = COMMAND_STATE.PollEraseComplete;
                            break;
                        case ACK_TYPE.ACK_ERASE_COMPLETE:
                            Console.WriteLine("Erase complete acknowledge received.\n");
                            CommandState = COMMAND_STATE.Program;
                            break;
                        // Each line acknowledgement sends the next line; only ACK_PROGRAM_COMPLETE
                        // moves on to reset.
                        case ACK_TYPE.ACK_PROGRAM_LINE:
                            Console.WriteLine("Program acknowledge received.\n");
                            CommandState = COMMAND_STATE.Program;
                            break;
                        case ACK_TYPE.ACK_PROGRAM_COMPLETE:
                            Console.WriteLine("Program complete acknowledge received.\n");
                            CommandState = COMMAND_STATE.Reset;
                            break;
                        case ACK_TYPE.ACK_RESET:
                            Console.WriteLine("Reset acknowledge received.\n");
                            // Ends the polling loop and leaves CommandState unchanged.
                            done = true;
                            break;
                        case ACK_TYPE.ACK_REQUEST_RESEND:
                            Console.WriteLine("Resend requested.\n");
                            CommandState = COMMAND_STATE.Resend;
                            break;
                    }
                    }

                }

                // Cleared after every complete frame, valid or not, so the next reply starts from
                // an empty buffer.
                InputBuffer = new List<byte>();
            }
        }
        private static void SerialSend(SerialPort sp, byte[] data)
        {
            sp.Write(data, 0, data.Length);
        }
        /// <summary>
        /// Sends text through the port's encoding; used for both fixed commands and hex lines.
        /// </summary>
        private static void SerialSend(SerialPort sp, string data)
        {
            sp.Write(data);
        }
        /// <summary>
        /// Returns fixed record text ending in CR LF for the four command types that have one; any
        /// other type gives an empty string.
        /// </summary>
        private static string GetCommand(COMMAND_TYPE CommandType)
        {
            switch (CommandType)
            {
                case COMMAND_TYPE.CMD_HANDSHAKE:
                    return ":0100000601F8\r\n";
                case COMMAND_TYPE.CMD_ERASE:
                    return ":0100000602F7\r\n";
                case COMMAND_TYPE.CMD_POLL_ERASE:
                    return ":0100000603F6\r\n";
                case COMMAND_TYPE.CMD_RESET:
                    return ":0100000605F4\r\n";
            }
            return string.Empty;

        }
        /// <summary>
        /// Two's-complement checksum: the byte sum wraps modulo 256, then is inverted and
        /// incremented, e.g. bytes 0x01 and 0x02 sum to 0x03, giving 0xFC + 1 = 0xFD.
        /// </summary>
        private static byte ComputeChecksum(byte[] data)
        {
            byte checksum = 0;
            for (int i = 0; i < data.Count(); i++)
            {
                checksum += data[i];
            }
            checksum = (byte)((checksum ^ 0xFF) + 1);
            return checksum;

        }

        /// <summary>
        /// Keeps the first character and the last two as they are, and turns each pair of
        /// characters between them into one byte through AsciiTable, the first as the high nibble;
        /// an 11-character text gives (11 - 3) / 2 + 3 = 7 bytes.
        /// </summary>
        private static byte[] EncodeToHex(string ToConvert)
        {
            int HexArraySize = ((ToConvert.Length - 3) / 2) + 3;
            byte[] tohex = new byte[HexArraySize];
            tohex[0] = (byte)ToConvert[0];
            tohex[HexArraySize - 1] = (byte)ToConvert[ToConvert.Length - 1];
            tohex[HexArraySize - 2] = (byte)ToConvert[ToConvert.Length - 2];
            int index = 1;
            int hexIndex = 1;
            while (index < ToConvert.Length-2)
            {
                byte MSByte = AsciiTable[(byte)ToConvert[index]];
                byte LSByte = AsciiTable[(byte)ToConvert[index+1]];
                tohex[hexIndex] = (byte)((MSByte << 4) + LSByte);
                index += 2;
                hexIndex++;
            }
            return tohex;
        }
    }
}
