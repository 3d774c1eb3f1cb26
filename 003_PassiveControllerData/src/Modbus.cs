/*
 * Modbus RTU framing for the requests this program sends (FC 03, 04 and 06) and the replies it
 * reads back: slave id, function code, payload, then the CRC-16 (polynomial 0xA001, start 0xFFFF)
 * low byte first. Register values are 16-bit, big-endian on the wire, and decoded as signed.
 */
using System.Collections.Generic;

namespace PassiveControllerData
{
    public static class Modbus
    {
        /// <summary>
        /// A read request carries the start address and the register count; a single write carries
        /// the address and the value.
        /// </summary>
        public static List<byte> Encode(ModbusPacket packet)
        {
            int second = packet.functionCode == FunctionCodes.WRITE_HOLDING_REGS ? packet.writeValue : packet.dataLength;
            List<byte> frame = new List<byte>
            {
                (byte)packet.slaveID,
                (byte)packet.functionCode,
                (byte)(packet.dataAddress >> 8),
                (byte)packet.dataAddress,
                (byte)(second >> 8),
                (byte)second,
            };
            AppendCrc(frame);
            return frame;
        }

        /// <summary>
        /// True once the buffer holds a whole reply as its function code sizes it: an exception
        /// reply is 5 bytes, a write echo 8, and a read reply 5 plus its byte count.
        /// </summary>
        public static bool IsDataComplete(List<byte> reply)
        {
            return reply.Count >= 2 && reply.Count >= FrameLength(reply);
        }

        /// <summary>
        /// An invalid packet comes back for a short frame, a bad CRC or an unknown function code.
        /// An exception reply is valid and carries its exception code.
        /// </summary>
        public static ModbusPacket TryDecode(List<byte> reply)
        {
            if (reply.Count < 5 || reply.Count < FrameLength(reply))
            {
                return new ModbusPacket();
            }
            int length = FrameLength(reply);
            ushort crc = Crc16(reply, length - 2);
            if (reply[length - 2] != (byte)crc || reply[length - 1] != (byte)(crc >> 8))
            {
                return new ModbusPacket();
            }

            int slaveID = reply[0];
            FunctionCodes functionCode = (FunctionCodes)reply[1];
            if ((reply[1] & 0x80) != 0)
            {
                return new ModbusPacket(slaveID, functionCode, 0, 0, new List<int>(), (ExceptionResponses)reply[2], true);
            }
            List<int> data = new List<int>();
            switch (functionCode)
            {
                case FunctionCodes.READ_HOLDING_REGS:
                case FunctionCodes.READ_ANALOG_INPUT:
                    for (int i = 3; i + 1 < 3 + reply[2]; i += 2)
                    {
                        data.Add((short)((reply[i] << 8) | reply[i + 1]));
                    }
                    return new ModbusPacket(slaveID, functionCode, 0, data.Count, data, ExceptionResponses.NO_ERROR, true);
                case FunctionCodes.WRITE_HOLDING_REGS:
                    data.Add((short)((reply[4] << 8) | reply[5]));
                    return new ModbusPacket(slaveID, functionCode, (reply[2] << 8) | reply[3], 1, data, ExceptionResponses.NO_ERROR, true);
                default:
                    return new ModbusPacket();
            }
        }

        /// <summary>
        /// The frame length a reply's function code implies, or int.MaxValue while that is not yet
        /// known.
        /// </summary>
        private static int FrameLength(List<byte> reply)
        {
            if (reply.Count < 2)
            {
                return int.MaxValue;
            }
            if ((reply[1] & 0x80) != 0)
            {
                return 5;
            }
            if (reply[1] == (byte)FunctionCodes.WRITE_HOLDING_REGS)
            {
                return 8;
            }
            return reply.Count < 3 ? int.MaxValue : 5 + reply[2];
        }

        private static void AppendCrc(List<byte> frame)
        {
            ushort crc = Crc16(frame, frame.Count);
            frame.Add((byte)crc);
            frame.Add((byte)(crc >> 8));
        }

        public static ushort Crc16(IList<byte> bytes, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= bytes[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc;
        }
    }
}
