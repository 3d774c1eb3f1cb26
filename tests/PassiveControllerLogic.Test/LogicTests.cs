/*
 * Exercises PCLogic against a PCData whose parameter table the test services itself. Instead of a
 * serial link, Serve dequeues each queued write or read, records it and marks it done, so the
 * exact register writes of unlock, save and clear-history can be checked in order. The other
 * classes cover pure helpers: value formatting, filter part numbers, calibration-average XML,
 * custom rating files and serial numbers. Each test that builds a PCData ends it with Terminate in
 * a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ParameterManager;
using PassiveControllerData;
using PassiveControllerEntities;
using Xunit;

namespace PassiveControllerLogic.Test
{
    public class PCLogicTests
    {
        [Theory]
        [InlineData(0x5443, DataCategory.DSP_SW_VER, "CT")]
        [InlineData(1, DataCategory.ROTATION, "1")]
        [InlineData(1234, DataCategory.VOLTAGE, "123.4")]
        public void FormattedValueFollowsItsCategory(int raw, DataCategory category, string expected)
        {
            // The category decides the rendering. A version word becomes two letters, a rotation
            // stays a plain integer, and voltage 1234 is read as tenths, giving 123.4.
            Assert.Equal(expected, PCLogic.getFormattedValue(raw, category));
        }

        [Fact]
        public void RevisionAndModelComeFromTheirRegisters()
        {
            // The revision character round-trips through its string form to the enum member of the
            // same name. Model register 203 names HGP.
            Assert.Equal(SoftwareRevHierarchy.E, (SoftwareRevHierarchy)Enum.Parse(typeof(SoftwareRevHierarchy), PCLogic.getRevStringFromInt('E')));
            Assert.Equal("HGP", PCLogic.getModelStringFromInt(203));
        }

        [Fact]
        public void OnlyTheLevelPasswordOpensTheLevel()
        {
            // Only the exact level password maps to Factory_Settings; the bare word factory stays
            // Locked.
            Assert.Equal(AccessLevel.Factory_Settings, PCLogic.VerifyAccessLevel("<factory-password>"));
            Assert.Equal(AccessLevel.Locked, PCLogic.VerifyAccessLevel("factory"));
        }

        [Fact]
        public void UnlockWritesKeysThenCommandAndReadsTheLevelBack()
        {
            PCData data = NewData();
            try
            {
                var logic = new PCLogic(data);
                // The keys are queued before the unlock starts. The unlock waits on its own writes
                // and read-back, so it runs on a task while Serve answers the queues on this
                // thread.
                logic.WriteAccessKeys((int)AccessLevel.Factory_Settings, 0);
                Task<bool> unlock = Task.Run(() => logic.UnlockParameterAccess((int)AccessLevel.Factory_Settings));

                // The writes are key A, then key B, then command 30 on register 500, in that
                // order. Since register 254 ends at 2, the command matched SET_FACTORY_ACCESS, and
                // Serve copied key A into the level register that the unlock reads back.
                Assert.Equal(new[] { "503=2", "504=30", "500=30" }, Serve(data, unlock, 1));
                Assert.True(unlock.Result);
                Assert.Equal(2, data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value);
            }
            finally { data.Terminate(); }
        }

        [Fact]
        public void SaveAndClearHistorySendTheirCommands()
        {
            PCData data = NewData();
            try
            {
                var logic = new PCLogic(data);
                // The && runs ClearHistory only after SaveParameters returns true, so seeing both
                // commands, 9 then 100, also proves that the save succeeded.
                Task<bool> saveThenClear = Task.Run(() => logic.SaveParameters() && logic.ClearHistory());

                Assert.Equal(new[] { "500=9", "500=100" }, Serve(data, saveThenClear, 1));
                Assert.True(saveThenClear.Result);
            }
            finally { data.Terminate(); }
        }

        [Fact]
        public void RejectedSaveReportsFailure()
        {
            PCData data = NewData();
            try
            {
                Task<bool> save = Task.Run(() => new PCLogic(data).SaveParameters());
                // Every write is answered with -1, so the save command fails and SaveParameters
                // returns false.
                Serve(data, save, -1);
                Assert.False(save.Result);
            }
            finally { data.Terminate(); }
        }

        [Fact]
        public void SaveAndUnlockEndWithFailureWhenTheLinkIsLost()
        {
            PCData data = NewData();
            try
            {
                // As the refresh does when the link expires: the table with the queued write goes.
                Task<bool> save = Task.Run(() => new PCLogic(data).SaveParameters());
                // Nothing serves the queue here. Once the save's write is queued, the table is
                // replaced, and the save must finish within five seconds and return false.
                DeviceTests.Until(() => data.ParamTable.HasParamsToWrite());
                data.loadDefaultTable();
                Assert.True(save.Wait(5000));
                Assert.False(save.Result);

                // The first PCData is ended before data points at a fresh one, which the finally
                // then ends.
                data.Terminate();
                data = NewData();
                Task<bool> unlock = Task.Run(() => new PCLogic(data).UnlockParameterAccess((int)AccessLevel.Factory_Settings));
                // Writes are acknowledged as successful until the unlock queues its first read,
                // the level read-back. Replacing the table at that point must end the unlock with
                // false.
                DeviceTests.Until(() =>
                {
                    Parameter p = data.ParamTable.DequeueWriteParam();
                    if (p != null)
                        p.IsWriteSuccessful = 1;
                    return data.ParamTable.HasParamsToRead();
                });
                data.loadDefaultTable();
                Assert.True(unlock.Wait(5000));
                Assert.False(unlock.Result);
            }
            finally { data.Terminate(); }
        }

        /// <summary>
        /// Holds only the four registers these tests touch: 254 access level (read-only), 500
        /// command, 503 key A and 504 key B. Serve refers to them by these addresses.
        /// </summary>
        static PCData NewData()
        {
            var data = new PCData();
            data.ParamTable = new ConcurrentParameterTable();
            data.ParamTable.GetOrAdd(new Parameter(254, ParamMap.PARAM_ACCESS_LEVEL_RO, "Access level", false));
            data.ParamTable.GetOrAdd(new Parameter(500, ParamMap.PARAM_USER_CMD_REQ, "Command", true));
            data.ParamTable.GetOrAdd(new Parameter(503, ParamMap.PARAM_KEY_A, "Key A", true));
            data.ParamTable.GetOrAdd(new Parameter(504, ParamMap.PARAM_KEY_B, "Key B", true));
            return data;
        }

        /// <summary>
        /// Plays the controller on the queues until the task ends: each write gets the given
        /// result, an unlock command grants the level in key A, and reads succeed.
        /// </summary>
        static List<string> Serve(PCData data, Task task, int writeResult)
        {
            var writes = new List<string>();
            while (!task.IsCompleted)
            {
                // Writes are served before reads, one parameter per pass with a 1 ms pause, until
                // the task under test completes.
                Parameter p = data.ParamTable.DequeueWriteParam();
                if (p != null)
                {
                    writes.Add(p.Address + "=" + p.Requested);
                    // The level is copied into 254 before the write is marked done. It is
                    // therefore already in place when the unlock sees success and reads the level
                    // back.
                    if (p.Address == 500 && p.Requested == (int)ParamStateCommands.SET_FACTORY_ACCESS)
                        data.ParamTable[254].Value = data.ParamTable[503].Requested.Value;
                    p.IsWriteSuccessful = writeResult;
                }
                else if ((p = data.ParamTable.DequeueReadParam()) != null)
                {
                    // Reads only report success; the parameter's value stays as the test set it.
                    p.IsLastReadSuccessful = 1;
                }
                Thread.Sleep(1);
            }
            return writes;
        }
    }

    public class FilterModelTests
    {
        [Fact]
        public void PartNumberParsesAndIsGeneratedBack()
        {
            var filter = new FilterModel();
            // One string fills type, rated power, voltage, frequency and power unit.
            Assert.True(filter.ParseModel("HGP0025AW"));
            Assert.Equal(new[] { "HGP", "25", "480", "60", "HP" },
                new[] { filter.type, filter.ratedPower, filter.ratedVoltage, filter.ratedFrequency, filter.unitOfPower });

            var generated = new FilterModel { type = "HGP", ratedVoltage = "480", ratedFrequency = "60" };
            // Generation runs the other way: type, voltage and frequency plus power 25 rebuild the
            // same part number. An empty power returns false.
            Assert.True(generated.GeneratePartNumer("25"));
            Assert.Equal("HGP0025AW", generated.filterPN);
            Assert.False(generated.GeneratePartNumer(""));

            // The part-number generator's fixed 400 V, 50 Hz pass.
            Assert.True(filter.ParseModel("HGL0100LX3C1000"));
            Assert.Equal(new[] { "HGL", "100", "400", "50" }, new[] { filter.type, filter.ratedPower, filter.ratedVoltage, filter.ratedFrequency });
        }

        [Fact]
        public void UnknownPartNumberIsRejected()
        {
            var filter = new FilterModel();
            // An unknown type prefix fails the parse and leaves type empty.
            Assert.False(filter.ParseModel("XYZ0025AW"));
            Assert.Equal("", filter.type);
        }
    }

    public class AverageCalReaderTests
    {
        static string Write(string xml)
        {
            string path = Path.Combine(Path.GetTempPath(), "ratings" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, xml);
            return path;
        }

        [Fact]
        public void AveragesLoadForTheRatedCurrent()
        {
            // The rating passed to CheckSumXMLFile, 100, matches this block's text. The
            // SAMPLE_COUNT, AVERAGE and STANDARD_DEVIATION children inside it supply the values,
            // keyed by element name.
            string path = Write("<ROOT><RATED_CURRENT>100<SAMPLE_COUNT>6</SAMPLE_COUNT>" +
                "<AVERAGE><SYS_I_LINE_CAL_A>1000</SYS_I_LINE_CAL_A></AVERAGE>" +
                "<STANDARD_DEVIATION><SYS_I_LINE_CAL_A>5</SYS_I_LINE_CAL_A></STANDARD_DEVIATION></RATED_CURRENT></ROOT>");

            Assert.Equal(CalibratorAverageErrorCode.OK, AverageCalReader.CheckSumXMLFile(path, "100"));
            // These getters take no file, so they return what the last CheckSumXMLFile call
            // loaded.
            Assert.Equal(1000, AverageCalReader.GetAverageCalData()["SYS_I_LINE_CAL_A"]);
            Assert.Equal(5, AverageCalReader.GetStdCalData()["SYS_I_LINE_CAL_A"]);
        }

        [Fact]
        public void MissingSampleCountIsReported()
        {
            string path = Write("<ROOT><RATED_CURRENT>100<AVERAGE><SYS_I_LINE_CAL_A>1000</SYS_I_LINE_CAL_A></AVERAGE></RATED_CURRENT></ROOT>");

            // Without SAMPLE_COUNT the file is refused and no averages are kept.
            Assert.Equal(CalibratorAverageErrorCode.WrongCalibrationSampleCount, AverageCalReader.CheckSumXMLFile(path, "100"));
            Assert.Empty(AverageCalReader.GetAverageCalData());
        }
    }

    public class CustomRatingTableRepoTests
    {
        [Fact]
        public void AddedFilterIsWrittenAndReadBack()
        {
            string file = PCData.appData + CustomRatingTableRepo.CustomAddedXMLPath;
            // The test writes into the application's own custom-rating file, so the finally
            // restores its earlier content or deletes it if it did not exist.
            string before = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                var added = new CustomerAddedFilter
                {
                    FILTER_NUMBER_VALUE = "TEST-FILTER-1", PART_NUMBER_VALUE = "SHEET-1", MODEL_VALUE = "HGP",
                    FREQUENCY_VALUE = "60", VOLTAGE_VALUE = "4800", CURRENT_VALUE = "50", HP_VALUE = "25",
                };
                Assert.True(CustomRatingTableRepo.UpdatedUsersCustomFiltersRatingXML(added));

                CustomFilterModel read = CustomRatingTableRepo.GetFilterData(file, "TEST-FILTER-1");
                // The voltage entered as 4800 reads back as 480, and the power comes back with HP
                // as its unit.
                Assert.Equal(new[] { "SHEET-1", "HGP", "480", "25", "HP" },
                    new[] { read.customParameterSheet, read.type, read.ratedVoltage, read.ratedPower, read.unitOfPower });

                CustomFilterModel missing = CustomRatingTableRepo.GetFilterData(file, "NO-SUCH-FILTER");
                // An unknown filter returns a model that carries the requested name and has empty
                // fields, rather than null.
                Assert.Equal(new[] { "NO-SUCH-FILTER", "", "" }, new[] { missing.filterPN, missing.type, missing.ratedPower });
            }
            finally
            {
                if (before == null) File.Delete(file); else File.WriteAllText(file, before);
            }
        }

        [Fact]
        public void CustomSheetIsCopiedWithoutItsPowerAndPartNumberLines()
        {
            string source = Path.GetTempFileName(), copy = Path.GetTempFileName();
            File.WriteAllLines(source, new[] { "520\tRATED_CURRENT\t0\t50", "PART_NUMBER\tSHEET-1", "RATED_POWER\t25", "521\tRATED_VOLTAGE\t0\t4800" });

            // Only the PART_NUMBER and RATED_POWER lines are dropped; the other lines keep their
            // order.
            CustomParameterSheetRepo.WriteCustomParameterSheet(source, copy);

            Assert.Equal(new[] { "520\tRATED_CURRENT\t0\t50", "521\tRATED_VOLTAGE\t0\t4800" }, File.ReadAllLines(copy));
            File.Delete(source);
            File.Delete(copy);
        }
    }

    public class SerialNumberTests
    {
        [Fact]
        public void SerialStringParsesBackToItsJobAndLine()
        {
            SerialNumber.ParseSerialNumberString(SerialNumber.GetSerialNumberString(1, 12346), out uint line, out uint job);
            Assert.Equal(new uint[] { 1, 12346 }, new[] { line, job });
        }
    }
}
