/*
 * Checks library pieces that need no device. Modbus frames are built and checked byte by byte, a
 * parameter table round-trips through its XML file, and history records and 64-bit fault words
 * decode into named faults. Hand-built replies get their CRC from Modbus.Crc16, appended low byte
 * first.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ParameterManager;
using PassiveControllerData;
using PassiveControllerEntities;
using Xunit;

namespace PassiveControllerLogic.Test
{
    public class ModbusFramingTests
    {
        [Fact]
        public void ReadRequestHasAddressCountAndCrc()
        {
            // Unit 1, function 3, start 0 and count 10 make up the frame, each 16-bit field high
            // byte first, then the two CRC bytes.
            List<byte> frame = Modbus.Encode(new ModbusPacket(1, FunctionCodes.READ_HOLDING_REGS, 0, 10));
            // The Modbus specification's example: CRC 0xCDC5, sent low byte first.
            Assert.Equal(new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x0A, 0xC5, 0xCD }, frame.ToArray());
        }

        [Fact]
        public void ReplyDecodesOnlyWhenCompleteAndCrcHolds()
        {
            // Seven bytes without a CRC: unit 0x0A, function 3, byte count 4, then registers
            // 0x002A and 0xFFFE. A full reply needs 3 + 4 + 2 = 9 bytes.
            var reply = new List<byte> { 0x0A, 0x03, 0x04, 0x00, 0x2A, 0xFF, 0xFE };
            Assert.False(Modbus.IsDataComplete(reply));
            ushort crc = Modbus.Crc16(reply, reply.Count);
            reply.Add((byte)crc);
            reply.Add((byte)(crc >> 8));
            Assert.True(Modbus.IsDataComplete(reply));

            ModbusPacket packet = Modbus.TryDecode(reply);
            Assert.True(packet.isValid);
            Assert.Equal(ExceptionResponses.NO_ERROR, packet.exception);
            // 0xFFFE decodes as -2, so registers come back as signed 16-bit values.
            Assert.Equal(new[] { 42, -2 }, packet.data);

            // Flipping one data bit (0x2A to 0x2B) keeps the length but breaks the CRC, so the
            // reply no longer decodes as valid.
            reply[4] ^= 0x01;
            Assert.False(Modbus.TryDecode(reply).isValid);
        }

        [Fact]
        public void ExceptionReplyCarriesItsCode()
        {
            // 0x83 is function 3 with its top bit set, which marks an exception reply. Its one
            // data byte, 2, is the code, and the five-byte frame counts as complete.
            var reply = new List<byte> { 0x0A, 0x83, 0x02 };
            ushort crc = Modbus.Crc16(reply, reply.Count);
            reply.Add((byte)crc);
            reply.Add((byte)(crc >> 8));

            Assert.True(Modbus.IsDataComplete(reply));
            Assert.Equal(ExceptionResponses.ILLEGAL_DATA_ADDRESS, Modbus.TryDecode(reply).exception);
        }
    }

    public class ParameterTableTests
    {
        [Fact]
        public void TableLoadsFromItsXmlFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pctable" + System.Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            var written = new ConcurrentParameterTable();
            written.GetOrAdd(new Parameter(13, "DSP_MODEL_NUM_RO", "Model", false));
            written.GetOrAdd(new Parameter(500, "PARAM_USER_CMD_REQ", "Command", true));
            // The file is named ParameterTable.xml, the name the folder constructor below loads.
            // The folder path ends with a separator because the name is appended to it directly.
            written.writeParameterTable(folder + "ParameterTable.xml");

            var table = new ConcurrentParameterTable(folder);

            Assert.Equal(new[] { 13, 500 }, table.GetParamAddresses().OrderBy(a => a));
            // Entries can be reached both by map name and by register address.
            Assert.Equal(500, table[ParamMap.PARAM_USER_CMD_REQ].Address);
            Assert.True(table[500].IsWritable);
        }
    }

    public class HistoryAndFaultTests
    {
        [Fact]
        public void HistoryRecordDecodesWhenItsWordsSumToZero()
        {
            int[] words = { 100, 1, 0x3C05, 0x0001, 0x0001, 0, 0, 0 };
            // Makes all eight words sum to 0 mod 0x10000. The first seven sum to 15468, so word 7
            // is 65536 - 15468 = 50068.
            words[7] = (0x10000 - words.Take(7).Sum() % 0x10000) & 0xFFFF;
            var record = new HistoryRecord(2904, 0);
            record.ParseRawData(words);

            Assert.True(record.checksumOK);
            // Seconds take word 1 as the high half: 1 × 65536 + 100 = 65636. Word 2, 0x3C05,
            // supplies both the 5 power cycles and the 600 ms.
            Assert.Equal(65636, record.seconds);
            Assert.Equal(5, record.powerCycleCount);
            Assert.Equal(600, record.milliSeconds);
            // Filter B's word holds the filter faults from bit 16 on.
            Assert.Equal("0x0001 - TUN_A", record.GetFormatedFilterAString());
            Assert.Equal("0x0001 - CLOSE_LIMIT", record.GetFormatedFilterBString());

            // Changing word 3 from 1 to 2 moves the sum to 1, so the checksum fails.
            words[3] = 2;
            record.ParseRawData(words);
            Assert.False(record.checksumOK);
        }

        [Fact]
        public void FaultWordSplitsIntoFilterLineAndLoadFaults()
        {
            // Bits 1, 38 and 50 fall one in each fault range. Single also proves that no range
            // picks up another range's bit.
            ulong word = (1UL << 1) | (1UL << 38) | (1UL << 50);

            Assert.Equal("TUN_B", FaultManager.getActiveFilterFaults(word).Single().enumName);
            Assert.Equal("FQ_MISMATCH", FaultManager.getActiveLineFaults(word).Single().enumName);
            Assert.Equal("PHASE_UBAL_C", FaultManager.getActiveLoadFaults(word).Single().enumName);
        }
    }
}
