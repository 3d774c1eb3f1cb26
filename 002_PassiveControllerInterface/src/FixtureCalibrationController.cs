/*
 * Drives a factory fixture that checks a filter controller board, sets it up for a filter rating
 * and follows its self-calibration. A typical run checks the board (RunPQconnectCheckAsync),
 * writes rating and serial data, erases calibration, then waits for the board to start and finish
 * calibrating before checking metering and distortion and picking a pass or fail log folder. Every
 * read and write goes through the shared parameter table in data, and most writes are only queued.
 * RefreshStatusParameters and RefreshMagCalParameters copy board values into this class's public
 * fields. The polling methods and the UI read those fields, so the refresh methods must keep
 * running during a calibration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Threading;
using PassiveControllerEntities;
using PassiveControllerData;
using ParameterManager;
using PassiveControllerLogic;
using System.Xml.Serialization;
using System.Globalization;
using System.Diagnostics;
using System.Threading.Tasks;

namespace PassiveControllerInterface
{
    /// <summary>
    /// Holds the fixture's view of one board under test. The stage and state fields are public so
    /// the form can read them, and the parallel lists below are indexed by channel.
    /// </summary>
    public class FixtureCalibrationController : CommonCalibrationController
    {

        /// <summary>
        /// Last system and parameter states that RefreshStatusParameters decoded from the table;
        /// the Old copies are only set to DISCONNECTED in the constructor.
        /// </summary>
        public SystemState.SystemStates sysState;
        public ParamStates paramState;
        public SystemState.SystemStates sysStateOld;
        public ParamStates paramStateOld;
        /// <summary>
        /// Stage that drives the fixture UI; AutoCalLoop moves it from AutoCal to
        /// AutoCalRangeCheck.
        /// </summary>
        public CalibrationStage CalibrationStageUI;
        /// <summary>
        /// Calibration timer in whole seconds, set from SYS_NULL_TMR by RefreshStatusParameters;
        /// IsUnitCalibrated compares it with calTimerSecondsOld.
        /// </summary>
        public int calTimerSeconds;
        public int calTimerSecondsOld;
        /// <summary>
        /// Parallel per-channel lists, all six long and in the order of parameterRowNameStringList
        /// (line A, B, C, then tune A, B, C). An ID list and its value list must keep the same
        /// index order, because RefreshMagCalParameters fills values by position.
        /// </summary>
        public List<string> magCalScalarParameterIDList;
        public List<string> magCalRefParameterIDList;
        public List<string> magCalMeasuredParameterIDList;
        public List<int> magCalScalarValueList;
        public List<int> magCalRefValueList;
        public List<int> magCalMeasuredValueList;
        public List<bool> magCalCompletedList;
        public List<string> parameterRowNameStringList;
        /// <summary>
        /// PCB serial string as last read; pcbSerialOld lets GetPCBSerialNumber report only
        /// changes.
        /// </summary>
        public string pcbSerial;
        public string pcbSerialOld;
        public Report finalReport;
        /// <summary>
        /// Access level that KeepFactoryAccessLevel restores when the board reports anything lower.
        /// </summary>
        private const int MIN_SECURITY_LEVEL = 2;
        /// <summary>
        /// Collects messageId and log lines for one board check; RunPQconnectCheckAsync replaces it
        /// on every run, so earlier results are dropped.
        /// </summary>
        public PQconnectFactoryService pQconnectFactoryService;

        /// <summary>
        /// Fixture UI stages in the order a board passes through them, plus a terminal stage for a
        /// rejected board.
        /// </summary>
        public enum CalibrationStage
        {
            CheckingPQconnectBoard,
            PreCalSetup,
            SetForceClose,
            StartMagCal,
            AutoCal,
            AutoCalRangeCheck,
            OpenMeteringCheck,
            DumpParameters,
            InValidPQconnectBoard,
        }
        public enum Report
        {
            INIT,
            PASS,
            FAIL,
        }
        /// <summary>
        /// The board's access levels by the names the automatic unit calibration uses.
        /// </summary>
        public static class PQconnectAccessLevel
        {
            public const ParamAccessLevel ACCESS_FACTORY = ParamAccessLevel.FACTORY;
        }

        /// <summary>
        /// Shared and local base folders for calibration logs; LogFilePathSelection gives the
        /// sub-path below them.
        /// </summary>
        public string logFilePath = @"S:\Shop\Production Test\EngineeringReference\PQConnectFixtureTesting-32221\";
        public string localLogFilePath = PCData.appData + @"Calibration Logs\Fixture\";
        /// <summary>
        /// Stays true only while every reference current string parsed;
        /// ParseUserStringAndWriteReferenceCurrents ANDs each result into it and never sets it back
        /// to true.
        /// </summary>
        public bool AllRefCurrentsWork = true;
        public readonly string defaultPowerRatingString = "-";
        public readonly string defaultRefCurrentString = "";

        #region Constructor
        /// <summary>
        /// Builds the lists before anything reads them, starts at the board-check stage with all
        /// states DISCONNECTED, and blocks the calling thread for half a second before making the
        /// first factory service.
        /// </summary>
        public FixtureCalibrationController(PCData data, PCLogic logic)
            : base(data, logic, CalibrationType.PRODUCTION)
        {

            InitParameterList();

            CalibrationStageUI = CalibrationStage.CheckingPQconnectBoard;

            sysState = SystemState.SystemStates.DISCONNECTED;
            paramState = ParamStates.DISCONNECTED;
            sysStateOld = SystemState.SystemStates.DISCONNECTED;
            paramStateOld = ParamStates.DISCONNECTED;
            Thread.Sleep(500);
            pQconnectFactoryService = new PQconnectFactoryService();
        }
        #endregion

        #region Data Logging Methods
        /// <summary>
        /// Builds a relative log sub-path from the result, the board's model number and its rated
        /// voltage. For example, a pass on model number 210 gives "Pass\KIT\" followed by the
        /// rescaled voltage and a backslash. Below 200 the folder name comes from ModelSelect
        /// instead.
        /// </summary>
        public string LogFilePathSelection(bool FinalValPass = true)
        {
            string PassorFail;
            if (FinalValPass == true)
            {
                //Logging as a passing test
                PassorFail = "Pass\\";
            }
            else
            {
                //Logging as a failing test
                PassorFail = "Fail\\";
            }

            // Reads the read-only model number the board reports, not the model chosen in the UI.
            int modelNum = data.ParamTable[ParameterManager.ParamMap.DSP_MODEL_NUM_RO].Value;

            String LogType;
            String ModelString = ModelSelect.ModelStringGet(modelNum);

            //Kit model numbers start at 200
            if (modelNum >= 200)
            {
                ModelString = "KIT";
            }

            string ratedVoltage = data.ParamTable[ParameterManager.ParamMap.RATED_VOLTAGE_RO].Value.ToString();
            // The cast assumes Filter is a FilterModel; the voltage string goes through
            // VoltageRescaledDown before it becomes a folder name.
            LogType = ModelString + "\\" + ((FilterModel)Filter).VoltageRescaledDown(ratedVoltage) + "\\";

            String FinalLogPath = PassorFail + LogType;
            return FinalLogPath;
        }
        #endregion

        /// <summary>
        /// Restores factory access when a live connection has dropped below level 2: it writes the
        /// keys, then unlocks. It always waits 5 s afterwards, even with no change, so a caller can
        /// loop on it at a fixed rate without a timer of its own.
        /// </summary>
        public async Task KeepFactoryAccessLevel()
        {
            // Check if we're connected and the access level is currently factory (or greater, but at a minimum)
            if (data.IsCommActive() && (int)GetAccessLevel() < MIN_SECURITY_LEVEL)
            {
                logic.WriteAccessKeys(MIN_SECURITY_LEVEL, 0);
                logic.UnlockParameterAccess(MIN_SECURITY_LEVEL);
            }
            await Task.Delay(5000); // Delay for 5 seconds
        }

        /// <summary>
        /// Returns true for an HGP part number whose character at index 13 is '1', and for any HGM
        /// part number. In those cases it also writes a tap gain of 0, so the check changes the board and is not a pure query.
        /// Empty or blank part numbers give false with no write.
        /// </summary>
        public Boolean IsHighVoltageDistortion(string partNumber)
        {
            if (String.IsNullOrWhiteSpace(partNumber))
            {
                return false;
            }


            // Harmonic Guard solutions with Line Reactor option
            if (partNumber.Contains("HGP"))
            {
                if (partNumber[13] == '1')
                {
                    SetNewTapGain(0);
                    return true;
                }
            }
            if (partNumber.Contains("HGM"))
            {
                SetNewTapGain(0);
                return true;
            }

            return false;
        }
        /// <summary>
        /// Checks one fixed position (index 10) of the part number against a code that depends on
        /// the model family: '0' for HSD, HSL and HSE models, 'S' for HGP, HGL and HGM models. Any
        /// other family, or a blank argument, gives false.
        /// </summary>
        public static Boolean IsContactorModeDisabled(string partNumber, string modelType)
        {
            if (String.IsNullOrWhiteSpace(modelType) || String.IsNullOrWhiteSpace(partNumber))
            {
                return false;
            }

            // Check for Harmonic Shield
            if (modelType.Contains("HSD") || modelType.Contains("HSL") || modelType.Contains("HSE"))
            {
                if (partNumber[10] == '0')
                    return true;
            }

            // Check for Harmonic Guard
            if (modelType.Contains("HGP") || modelType.Contains("HGL") || modelType.Contains("HGM"))
            {
                if (partNumber[10] == 'S')
                    return true;
            }


            return false;
        }

        /// <summary>
        /// Matches by substring, so any model string containing HSD, HSL or HSE counts.
        /// </summary>
        public static Boolean IsFilterHarmonicShieldProductType(string modelType)
        {
            if (String.IsNullOrWhiteSpace(modelType))
            {
                return false;
            }

            if (modelType.Contains("HSD") || modelType.Contains("HSL") || modelType.Contains("HSE"))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Same substring test as above, for the HGP, HGL and HGM codes.
        /// </summary>
        public static Boolean IsFilterHarmonicGuardProductType(string modelType)
        {
            if (String.IsNullOrWhiteSpace(modelType))
            {
                return false;
            }


            if (modelType.Contains("HGP") || modelType.Contains("HGL") || modelType.Contains("HGM"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only for HGP, HGL or HGM models whose part number has 'A' or 'T' at index 14; blank
        /// inputs give false.
        /// </summary>
        public static Boolean HasThermalSwitchesEnabled(string partNumber, string modelType)
        {
            if (String.IsNullOrWhiteSpace(partNumber))
            {
                return false;
            }
            if (String.IsNullOrWhiteSpace(modelType))
            {
                return false;
            }


            if (modelType.Contains("HGP") || modelType.Contains("HGL") || modelType.Contains("HGM"))
            {
                if (partNumber[14] == 'A' || partNumber[14] == 'T')
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Polls every 500 ms until the board raises its mag-cal flag with a running timer, or
        /// until the timeout ends. On success it writes 0 back to acknowledge the flag, as
        /// PollSystemMagCalibration does, so the board does not start over.
        /// </summary>
        public async Task<Boolean> HasCalibrationStarted(TimeSpan timeout)
        {
            var start = DateTime.UtcNow;
            while (DateTime.UtcNow - start < timeout)
            {
                if (GetSystemMagCallibration() && GetCalibrationTimer() > 0)
                {
                    SetSystemMagCallibration(0);
                    return true;
                }
                await Task.Delay(500);
            }
            return false;
        }
        /// <summary>
        /// Polls every 500 ms until the state that RefreshStatusParameters last read is one the
        /// board calibrates from (waiting for the calibration enable, calibrating its offsets or
        /// its magnitudes), or until the timeout ends.
        /// </summary>
        public async Task<Boolean> WaitForValidSystemStateAsync(TimeSpan timeout)
        {
            var start = DateTime.UtcNow;
            while (DateTime.UtcNow - start < timeout)
            {
                if (sysState == SystemState.SystemStates.PRE_CAL || sysState == SystemState.SystemStates.CALIBRATE_OFFSETS
                    || sysState == SystemState.SystemStates.CALIBRATE_MAG)
                {
                    return true;
                }
                await Task.Delay(500);
            }
            return false;
        }
        /// <summary>
        /// Waits for the timer to reach zero after having been positive. It only reads
        /// calTimerSeconds and calTimerSecondsOld and never refreshes them. It can only succeed if
        /// RefreshStatusParameters keeps running while it waits.
        /// </summary>
        public async Task<Boolean> IsUnitCalibrated(TimeSpan timeout)
        {
            var start = DateTime.UtcNow;
            while (DateTime.UtcNow - start < timeout)
            {
                if (calTimerSeconds == 0 && calTimerSecondsOld > 0)
                {
                    return true;
                }
                await Task.Delay(500);
            }
            return false;
        }
        /// <summary>
        /// Writes a whole rating row to the board one parameter at a time and confirms each write
        /// before the next. Custom filters take their row from the custom sheet; standard filters
        /// take it from the local table row for the rated power. An empty row gives false. The
        /// first unconfirmed write also gives false, and the parameters before it stay written.
        /// </summary>
        public async Task<Boolean> WriteDataToPQconnectBoardAsync()
        {

            // RMS gains are updated before the row is written.
            UpdateRMSGains();
            Console.WriteLine("Writing Rating Table Data");
            Dictionary<int, int> writeValueSet;
            if (IsCustomFilter)
            {
                writeValueSet = CustomParameterSheetRepo.GetCustomParameterSheet(Filter.customParameterSheet ,true);
            }
            else
            {
                writeValueSet = ((FilterModel)Filter).cptLocalSelection.LoadWriteValueSet(((FilterModel)Filter).ratedPower);
            }


            Console.WriteLine("writeValueSet count: " + writeValueSet.Count);

            if (writeValueSet.Count == 0)
            {
                Console.WriteLine("writeValueSet count: 0");
                return false;
            }

            foreach (KeyValuePair<int, int> kvp in writeValueSet)
            {
                data.ParamTable.EnqueueWriteParam(kvp.Key, kvp.Value, true);

                // Each parameter may take up to 60 s, so a long row can block the fixture for
                // minutes when the board stops answering.
                if (!await WaitForWriteSuccessAsync(kvp.Key, 60000))
                {
                    Console.WriteLine($"Write failed or timed out for param {kvp.Key}");
                    return false;
                }

                // Queues a read-back so the table shows the value the board now holds.
                data.ParamTable.EnqueueReadParam(kvp.Key, false);
                Console.WriteLine($"{kvp.Key}\t{kvp.Value}");
                
            }


            return true;
        }
        /// <summary>
        /// Counts 500 ms steps, not wall-clock time, so the real wait can run longer than
        /// timeoutMs. For example, 60000 ms allows 120 checks of IsWriteSuccessful.
        /// </summary>
        private async Task<Boolean> WaitForWriteSuccessAsync(int paramId, int timeoutMs)
        {
            int elapsed = 0;
            while (elapsed < timeoutMs)
            {
                if (data.ParamTable[paramId].IsWriteSuccessful != 0)
                {
                    return true;
                }
                await Task.Delay(500);
                elapsed += 500;
            }
            return false;
        }

        private async Task<Boolean> MeteringRecheckAsync(SystemControlModes contactorState)
        {
            SetContactor(contactorState);

            await Task.Delay(120000);
            /* This is the delay to wait for the contactor to close/open. */

            return false;
        }
        /// <summary>
        /// Sets the rated frequency, voltage, switch and CT settings, then the rated current. Each
        /// value is queued and none is confirmed, so the method returns true as soon as everything
        /// is queued.
        /// </summary>
        public async Task<Boolean> WriteRatedFilterParams()
        {

            await Task.Delay(2000);
            // Afresh cal data needs to be taken after initial parameters are set
            int old_operation_mode = GetActiveDataMode(); //capture the current mode, doesn't need to be RO since it isn't a clean value
            // A data mode of 0 puts the model write in Kit mode; any other value uses DataSim
            // mode. The same choice is repeated after the CT writes.
            if (old_operation_mode == 0)
            {
                //Switch to KIT MODE to write product mode
                UpdateFilterModel(((FilterModel)Filter).type, Mode.Kit);
            }
            else
            {
                UpdateFilterModel(((FilterModel)Filter).type, Mode.DataSim);
            }


            UpdateFiltersFrequency(((FilterModel)Filter).ratedFrequency);
            UpdateFiltersVoltage(((FilterModel)Filter).ratedVoltage);
            SetLineThermalSwitch(0);                // disable line thermal switch
            SetTuneThermalSwitch(0);                // disable tune thermal switch
            // The CT settings are written only on board revisions 16 and above.
            if ((int)GetPQconnectRev() >= 16)
            {
                SetCT(false);
                SetCTsRatio(0);
            }
            //After CT and Ratio written, restore the mode back

            if (old_operation_mode == 0)
            {
                UpdateFilterModel(((FilterModel)Filter).type, Mode.Kit);
            }
            else
            {
                UpdateFilterModel(((FilterModel)Filter).type, Mode.DataSim);
            }
            // Rated current goes after the model has been written again, because it reloads the
            // local table for the current type, frequency and voltage.
            WriteFiltersRatedCurrent(((FilterModel)Filter).ratedPower);

            SetAutoReset(true);


            return true;
        }

        /// <summary>
        /// Writes the serial to the board and mirrors it into the local data. The board call takes
        /// the unit number first.
        /// </summary>
        public async Task<Boolean> WriteSerialNumberAsync(uint jobNumber, uint unitNumber)
        {
            WriteSerialNumber(unitNumber, jobNumber);
            SerialNumber.WriteSerialNumberToData(data, unitNumber, jobNumber);

            return true;
        }

        /// <summary>
        /// Queues the un-calibrate command, then waits in two stages, each with its own 30 s limit.
        /// First it waits until the table marks the command write as done. Then it waits until both
        /// A-phase line and tune scalars read back at their defaults. A timeout in either stage
        /// gives false.
        /// </summary>
        public async Task<Boolean> EraseUnitCalibrationEeprom()
        {
            data.ParamTable.EnqueueWriteParam(
                ParamMap.PARAM_USER_CMD_REQ,
                (int)ParamStateCommands.UserCommand_UN_CAL
                );
            pQconnectFactoryService.logInformation.Add("Sent Request: " + ParamStateCommands.UserCommand_UN_CAL + " to " + ParamMap.PARAM_USER_CMD_REQ + " ");

            //Rather than waiting for a response, we should wait until the unit has justified its current startup values
            // This will take a bit of time to happen. Wait until ILINE and ITUNE reset to their original defaults
            var timeout = TimeSpan.FromSeconds(30);

            // Wait for write to succeed
            var sw = Stopwatch.StartNew();
            while (data.ParamTable[ParamMap.PARAM_USER_CMD_REQ].IsWriteSuccessful == 0)
            {
                if (sw.Elapsed > timeout)
                {
                    return false; // write never succeeded
                }
                await Task.Delay(500);
            }

            // Now poll until both I_LINE_EST_A_SCALAR and I_TUNE_EST_A_SCALAR are back at defaults
            sw.Restart();
            while (
                data.ParamTable[ParamMap.I_LINE_EST_A_SCALAR].Value != data.ParamTable[ParamMap.I_LINE_EST_A_SCALAR].Default
                || data.ParamTable[ParamMap.I_TUNE_EST_A_SCALAR].Value != data.ParamTable[ParamMap.I_TUNE_EST_A_SCALAR].Default
                )
            {
                if (sw.Elapsed > timeout)
                {
                    return false; // timed out waiting for default values
                }
                await Task.Delay(500);
            }
        
            return true;
        }

        /// <summary>
        /// Pass requires that each of two averages of three distortion readings is at most 2.5
        /// percent. Raw values are in tenths of a percent. For example, raw 20, 25 and 30 become
        /// 2.0, 2.5 and 3.0, which average to 2.5 and still pass.
        /// </summary>
        public PassFail.PassFailState PostCalValidationCheck()
        {

            //10 is a scaling factor used. So, dividing by 10 will give us the range of allowance.
            double VlinevoltageAB_THD = (double)data.ParamTable[ParamMap.V_LOAD_AB_THD].Value / (double)10;
            double VlinevoltageBC_THD = (double)data.ParamTable[ParamMap.V_LOAD_BC_THD].Value / (double)10;
            double VlinevoltageCA_THD = (double)data.ParamTable[ParamMap.V_LOAD_CA_THD].Value / (double)10;
            double AvgVoltageTHD = (VlinevoltageAB_THD + VlinevoltageBC_THD + VlinevoltageCA_THD) / 3;
            double VloadVoltageAB_THD = (double)data.ParamTable[ParamMap.V_LINE_AB_THD].Value / (double)10;
            double VloadVoltageBC_THD = (double)data.ParamTable[ParamMap.V_LINE_BC_THD].Value / (double)10;
            double VloadVoltageCA_THD = (double)data.ParamTable[ParamMap.V_LINE_CA_THD].Value / (double)10;
            double AvgVoltageTHD2 = (VloadVoltageAB_THD + VloadVoltageBC_THD + VloadVoltageCA_THD) / 3;
            // Both averages must be within the limit; either one above 2.5 fails the board.
            if (AvgVoltageTHD <= 2.5 && AvgVoltageTHD2 <= 2.5)
            {
                return PassFail.PassFailState.pass;
            }
            else
            {
                return PassFail.PassFailState.fail;
            }
        }

        /// <summary>
        /// Runs the board checks in a fixed order and stops at the first failure, after putting its
        /// message ID and a log line in a fresh factory service. A board in data mode is rejected
        /// before kit mode is checked. Bluetooth is enabled before the PCB calibration check, so
        /// the final Bluetooth status check sees the radio switched on.
        /// </summary>
        public async Task< bool> RunPQconnectCheckAsync()
        {

            pQconnectFactoryService = new PQconnectFactoryService();
            //Check Data Mode
            bool isInData = (GetActiveDataMode() != 0);
            //Check kitting mode
            int modelnum = data.ParamTable[ParamMap.DSP_MODEL_NUM_RO].Value;

            if (isInData)
            {
                pQconnectFactoryService.messageId = "PQconnectInDatasim";
                pQconnectFactoryService.logInformation.Add("PQconnectInDatasim");
                return false;
            }
            else if (modelnum >= 200)
            {
                pQconnectFactoryService.messageId = "PQconnectInKitMode";
                pQconnectFactoryService.logInformation.Add("PQconnectInKitMode");
                return false;
            }

            // Check PCB calibration
            EnableBluetooth();
            if (!IsPQconnectPCBCalibrated())
            {
                pQconnectFactoryService.messageId = "PQconnectNotPcbCalibrated";
                pQconnectFactoryService.logInformation.Add("PQconnectNotPcbCalibrated");
                return false;
            }

            // Board revisions 13 and above only log their current-sensing mode; this never fails
            // the check.
            if ((int)GetPQconnectRev() >= 13)
            {
                ConfigSensingMode chanMode = GetPQconnectBoardConfigMode();
                pQconnectFactoryService.logInformation.Add($"PQconnect Current Sensing Configuration Mode is: {chanMode}");
            }

            return await CheckBluetoothStatusAsynch();
        }

        /// <summary>
        /// Idle, awaiting connection and connected all pass and log the firmware version; every
        /// other status fails with its own message ID. When the radio is disabled, it is enabled
        /// but the check still fails, so a later run can pass.
        /// </summary>
        private async Task<Boolean> CheckBluetoothStatusAsynch()
        {
            string bluetoothFirmwareVersion = GetBluetoothVersion();
            // Check Bluetooth

            switch (GetBluetoothStatus())
            {
                case BluetoothStatus.IDLE:
                    pQconnectFactoryService.logInformation.Add("PQconnect's Bluetooth Firmware version " + bluetoothFirmwareVersion + " is in idle mode.");
                    return true;

                case BluetoothStatus.AWAITING_CONNECTION:
                    pQconnectFactoryService.logInformation.Add("PQconnect's Bluetooth Firmware version " + bluetoothFirmwareVersion + " is in awaiting connection mode.");
                    return true;

                case BluetoothStatus.CONNECTION:
                    pQconnectFactoryService.logInformation.Add("PQconnect's Bluetooth Firmware version " + bluetoothFirmwareVersion + " is in connection mode.");
                    return true;

                case BluetoothStatus.RESPONSE_ERROR:
                    pQconnectFactoryService.logInformation.Add("PQconnectBluetoothResponseError");
                    pQconnectFactoryService.messageId = "PQconnectBluetoothResponseError";
                    return false;

                case BluetoothStatus.DISABLED:
                    pQconnectFactoryService.logInformation.Add("PQconnectBluetoothDisabled");
                    pQconnectFactoryService.messageId = "PQconnectBluetoothDisabled";
                    EnableBluetooth();
                    return false;

                case BluetoothStatus.FIRMWARE_MISMATCH:
                    pQconnectFactoryService.logInformation.Add("PQconnectBluetoothFirmwareMismatch");
                    pQconnectFactoryService.messageId = "PQconnectBluetoothFirmwareMismatch";
                    return false;

                default:
                    pQconnectFactoryService.logInformation.Add("PQconnectBluetoothUnknownError");
                    pQconnectFactoryService.messageId = "PQconnectBluetoothUnknownError";
                    return false;
            }
        }
        #region Param Methods
        /// <summary>
        /// Builds the six-channel ID lists and zeroed value lists. Every list has the same length
        /// and channel order, which RefreshMagCalParameters and the status bit mapping depend on.
        /// It also resets the custom rating table.
        /// </summary>
        public void InitParameterList()
        {
            customRatingTable = new Dictionary<int, Parameter>();
            parameterRowNameStringList = new List<string> { "ILineA", "ILineB", "ILineC", "ITuneA", "ITuneB", "ITuneC" };
            magCalScalarParameterIDList = new List<string> {
                ParamMap.I_LINE_EST_A_SCALAR,   ParamMap.I_LINE_EST_B_SCALAR,   ParamMap.I_LINE_EST_C_SCALAR,
                ParamMap.I_TUNE_EST_A_SCALAR,   ParamMap.I_TUNE_EST_B_SCALAR,   ParamMap.I_TUNE_EST_C_SCALAR };
            magCalRefParameterIDList = new List<string> {
                ParamMap.SYS_I_LINE_CAL_A,   ParamMap.SYS_I_LINE_CAL_B,   ParamMap.SYS_I_LINE_CAL_C,
                ParamMap.SYS_I_TUNE_CAL_A,   ParamMap.SYS_I_TUNE_CAL_B,   ParamMap.SYS_I_TUNE_CAL_C };
            magCalMeasuredParameterIDList = new List<string> {
                ParamMap.I_LINE_A_RMS,   ParamMap.I_LINE_B_RMS,   ParamMap.I_LINE_C_RMS,
                ParamMap.I_TUNE_A_RMS,   ParamMap.I_TUNE_B_RMS,   ParamMap.I_TUNE_C_RMS };
            magCalScalarValueList = new List<int>();
            magCalRefValueList = new List<int>();
            magCalMeasuredValueList = new List<int>();
            magCalCompletedList = new List<bool>();
            for (int i = 0; i < magCalScalarParameterIDList.Count; i++)
            {
                magCalScalarValueList.Add(0);
                magCalRefValueList.Add(0);
                magCalMeasuredValueList.Add(0);
                magCalCompletedList.Add(false);
            }

        }
        /// <summary>
        /// Passes through the table's rating-table flag.
        /// </summary>
        public Boolean IsRatingTableLoaded()
        {
            return data.ParamTable.IsRatingTableLoaded;
        }
        /// <summary>
        /// Rated voltage is divided by the voltage scale factor in integer arithmetic, so any
        /// fraction is dropped before the lookup table is loaded.
        /// </summary>
        public void LoadLookupTable()
        {

            int tempVoltage = data.ParamTable[ParamMap.RATED_VOLTAGE_RO].Value / DataScale.GetScaleFactor(DataCategory.VOLTAGE);
            int tempFreq = data.ParamTable[ParamMap.RATED_FREQUENCY].Value;
            data.ParamTable.LoadLookUpTable(tempVoltage, tempFreq);

        }
        /// <summary>
        /// Turns three status parameters into display strings keyed by parameter ID, and updates
        /// sysState, paramState and calTimerSeconds on the way. Other parameters are skipped. The
        /// comment below notes that it runs on another thread from parameter polling.
        /// </summary>
        public Dictionary<string, string> RefreshStatusParameters()
        {
            //sets and gets are being invoked by an outside function, not the same thread as parampolling
            ConcurrentParameterTable itemToMonitor = data.ParamTable;
            Dictionary<string, string> stringdata = new Dictionary<string, string>();

            foreach (string keys in itemToMonitor.GetParamIDs())
            {
                //read parameter 
                if (keys == ParamMap.SYS_STATE)
                {
                    string data2;
                    data2 = SystemState.GetSystemStateAbbreviatedString(itemToMonitor[keys].Value);
                    sysState = (SystemState.SystemStates)itemToMonitor[keys].Value;
                    stringdata.Add(ParamMap.SYS_STATE, data2);

                }
                if (keys == ParamMap.PARAM_STATE)
                {
                    paramState = (ParamStates)itemToMonitor[keys].Value;
                    string data2;
                    data2 = paramState.ToString();
                    stringdata.Add(ParamMap.PARAM_STATE, data2);
                }

                if (keys == ParamMap.SYS_NULL_TMR)
                {
                    // Queues a fresh timer read; the value used below is whatever the table
                    // already holds.
                    data.ParamTable.EnqueueReadParam(ParamMap.SYS_NULL_TMR, true);
                    double temp1 = data.ParamTable[keys].Value;

                    temp1 = (double)(temp1 / 100); //time value is off by 2 decimal places from actual time
                    // The raw timer counts hundredths of a second; for example, raw 1234 becomes
                    // 12.34 s and is stored as 12.
                    calTimerSeconds = (int)Math.Round(temp1);
                    string data2 = String.Format("Cal Timer: {0:0}", temp1) + " Seconds";
                    stringdata.Add(ParamMap.SYS_NULL_TMR, data2);
                }
            }
            return stringdata;

        }

        /// <summary>
        /// Copies scalar, reference and measured values for the six channels into their value lists
        /// by position. An ID the table does not hold leaves its previous value in place.
        /// </summary>
        public void RefreshMagCalParameters()
        {

            int index = 0;
            foreach (string magCalParameter in magCalScalarParameterIDList)
            {
                foreach (string keys in data.ParamTable.GetParamIDs())
                {
                    if (keys == magCalParameter)
                    {
                        magCalScalarValueList[index] = data.ParamTable[keys].Value;
                    }
                }
                index++;
            }
            index = 0;
            foreach (string magCalParameter in magCalRefParameterIDList)
            {
                foreach (string keys in data.ParamTable.GetParamIDs())
                {
                    if (keys == magCalParameter)
                    {
                        magCalRefValueList[index] = data.ParamTable[keys].Value;
                    }
                }
                index++;
            }
            index = 0;
            foreach (string magCalParameter in magCalMeasuredParameterIDList)
            {
                foreach (string keys in data.ParamTable.GetParamIDs())
                {
                    if (keys == magCalParameter)
                    {
                        magCalMeasuredValueList[index] = data.ParamTable[keys].Value;
                    }
                }
                index++;
            }
            //status parameter 
            foreach (string keys in data.ParamTable.GetParamIDs())
            {
                // Bits 0 to 5 of the status word mark channels 0 to 5 as done; for example, 0x05
                // marks line A and line C only.
                if (keys == ParamMap.SYS_MAG_CAL_STATUS)
                {
                    int val = data.ParamTable[keys].Value;
                    magCalCompletedList[0] = ((val & 0x01) == 0x01);
                    magCalCompletedList[1] = ((val & 0x02) == 0x02);
                    magCalCompletedList[2] = ((val & 0x04) == 0x04);
                    magCalCompletedList[3] = ((val & 0x08) == 0x08);
                    magCalCompletedList[4] = ((val & 0x10) == 0x10);
                    magCalCompletedList[5] = ((val & 0x20) == 0x20);
                }
            }


        }

        /// <summary>
        /// Stores the model type on the filter, maps it with the mode option to a model number, and
        /// queues the write and read-back twice before returning the number. Nothing waits for the
        /// board to accept it.
        /// </summary>
        public int UpdateFilterModel(string model, Mode Option = Mode.Null)
        {
            //this will update the model found on the GUI and write that selection to the pqconnect board
            ((FilterModel)Filter).type = model;

            int modelNumber = ModelSelect.ModelIntGet(model, Option);
            data.ParamTable.EnqueueWriteParam(ParamMap.DSP_MODEL_NUM, modelNumber);
            data.ParamTable.EnqueueReadParam(ParamMap.DSP_MODEL_NUM, true);

            Console.WriteLine($"Writing modelNumber: {modelNumber}");
            data.ParamTable.EnqueueWriteParam(ParamMap.DSP_MODEL_NUM, modelNumber);
            data.ParamTable.EnqueueReadParam(ParamMap.DSP_MODEL_NUM, true);


            return modelNumber;
        }

        /// <summary>
        /// Stores the frequency and updates the filter's power unit even when the text does not
        /// parse. In that case nothing is written, but a read is still queued and 0 is returned,
        /// because TryParse sets 0 on failure.
        /// </summary>
        public int UpdateFiltersFrequency(string frequency)
        {
            ((FilterModel)Filter).ratedFrequency = frequency;
            ((FilterModel)Filter).UpdateUnitofPower();
            int ratedFreq;
            bool parseOk = int.TryParse(frequency, out ratedFreq);
            if (parseOk)
            {
                data.ParamTable.EnqueueWriteParam(ParamMap.RATED_FREQUENCY, ratedFreq);
            }
            data.ParamTable.EnqueueReadParam(ParamMap.RATED_FREQUENCY, true);
            return ratedFreq;

        }
        /// <summary>
        /// The value written is the filter's VoltageInt of the stored string, not the parsed
        /// integer; both are skipped when parsing fails, and 0 is returned.
        /// </summary>
        public int UpdateFiltersVoltage(string voltage)
        {
            ((FilterModel)Filter).ratedVoltage = voltage;
            int ratedVol;
            bool parseOk = int.TryParse(voltage, out ratedVol);
            if (parseOk)
            {

                data.ParamTable.EnqueueWriteParam(ParamMap.RATED_VOLTAGE, ((FilterModel)Filter).VoltageInt(((FilterModel)Filter).ratedVoltage));
                data.ParamTable.EnqueueReadParam(ParamMap.RATED_VOLTAGE, true);
            }
            return ratedVol;
        }

        /// <summary>
        /// Only stores the rating on the filter and returns it as an integer (0 if unparseable);
        /// nothing is written to the board.
        /// </summary>
        public int UpdateFiltersRatedPower(string ratedPower)
        {
            ((FilterModel)Filter).ratedPower = ratedPower;
            int filterRatedPower;
            bool parseOk = int.TryParse(ratedPower, out filterRatedPower);
            return filterRatedPower;
        }
        /// <summary>
        /// Stores the rating and regenerates the part number first. For a standard filter it writes
        /// only four scaling parameters from the matching table row. It writes nothing when the
        /// filter data is incomplete, the table cannot be loaded, or the rating is not one the
        /// table offers. A custom filter instead writes a fixed list of parameters from
        /// customRatingTable, taking each Requested value truncated to an integer.
        /// </summary>
        public void WriteFiltersRatedCurrent(string ratedpower)
        {
            //when rated power is updated, the correspdonding reference currents for that specific parameter table will be updated
            ((FilterModel)Filter).ratedPower = ratedpower;
            ((FilterModel)Filter).GeneratePartNumer(ratedpower); //Ignore this default;
            if (!IsCustomFilter)
            {
                //New - Patch on 2-2-23 - Previously, the scaling factors would write with 0.. That was causing a harmonic shield NR to fail nullification.
                if (((FilterModel)Filter).IsNonCustomFilterDataComplete())
                {
                    // Local tables are kept in a subfolder per board revision, so the rows match
                    // the connected board.
                    string subDirectory = PCData.paramTables + "\\" + GetPQconnectRev().ToString();
                    bool localParamTableSet = ((FilterModel)Filter).loadLocalParamTable(((FilterModel)Filter).type, ((FilterModel)Filter).ratedFrequency, ((FilterModel)Filter).ratedVoltage, subDirectory);

                    bool ratedPowerOk = ((FilterModel)Filter).getAvailableRatings(((FilterModel)Filter).ratedFrequency, ((FilterModel)Filter).ratedVoltage).Contains(((FilterModel)Filter).ratedPower);
                    if (localParamTableSet && ratedPowerOk)
                    {

                        //writing thte rows from the excel sheet to their respective parameters.

                        Dictionary<int, int> writeValueSet = ((FilterModel)Filter).cptLocalSelection.LoadWriteValueSet(((FilterModel)Filter).ratedPower);
                        List<int> parametersToWrite = new List<int>
                        {
                            520,
                            801,
                            576,
                            577
                        };
                        foreach (KeyValuePair<int, int> kvp in writeValueSet)
                        {
                            //Only the scaling parameters are written here
                            if (parametersToWrite.Contains(kvp.Key))
                            {
                                Console.WriteLine("Writing Parameter Stradi Index,   Value");
                                Console.WriteLine($"{kvp.Key},   {kvp.Value}");

                                data.ParamTable.EnqueueWriteParam(kvp.Key, kvp.Value, true);
                                data.ParamTable.EnqueueReadParam(kvp.Key, true);
                            }
                        }
                    }
                }
                
            }
            else
            {
                List<int> parametersToWrite = new List<int>
                {
                    505,
                    520,
                    521,
                    522,
                    576,
                    577,
                    610,
                    611,
                    801,
                    902,
                    983
                };
                foreach (KeyValuePair<int, Parameter> entry in customRatingTable)
                {
                    if (parametersToWrite.Contains(entry.Key))
                    {
                        Console.WriteLine("Entry.Key: " + entry.Key + "\t Requested Value: " + entry.Value.Requested);
                        data.ParamTable.EnqueueWriteParam(entry.Key, (int)entry.Value.Requested, true);
                        data.ParamTable.EnqueueReadParam(entry.Key, true);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the custom rating entry whose board parameter has the control-mode base name and
        /// returns its requested value as a mode. The first match wins, and AUTO is returned when
        /// there is none.
        /// </summary>
        public SystemControlModes GetCustomFilterSysControlMode()
        {
            foreach (KeyValuePair<int, Parameter> entry in customRatingTable)
            {
                if (data.ParamTable[entry.Key].BaseName == ParamMap.SYS_CONTROL_MODE)
                {
                    return (SystemControlModes)entry.Value.Requested;
                }
            }
            return SystemControlModes.AUTO;
        }

        /// <summary>
        /// Like WriteFiltersRatedCurrent, but for a standard filter it writes every parameter in
        /// the row except the single excluded ID, then updates RMS gains. A custom filter only gets
        /// a console message; nothing is written.
        /// </summary>
        public void WriteFiltersRatedPower(string ratedpower)
        {
            //when rated power is updated, the correspdonding reference currents for that specific parameter table will be updated
            ((FilterModel)Filter).ratedPower = ratedpower;
            ((FilterModel)Filter).GeneratePartNumer(ratedpower); //Ignore this default;
            if (!IsCustomFilter)
            {
                //New - Patch on 2-2-23 - Previously, the scaling factors would write with 0.. That was causing a harmonic shield NR to fail nullification.
                if (((FilterModel)Filter).IsNonCustomFilterDataComplete())
                {
                    string subDirectory = PCData.paramTables + "\\" + GetPQconnectRev().ToString();
                    bool localParamTableSet = ((FilterModel)Filter).loadLocalParamTable(((FilterModel)Filter).type, ((FilterModel)Filter).ratedFrequency, ((FilterModel)Filter).ratedVoltage, subDirectory);

                    bool ratedPowerOk = ((FilterModel)Filter).getAvailableRatings(((FilterModel)Filter).ratedFrequency, ((FilterModel)Filter).ratedVoltage).Contains(((FilterModel)Filter).ratedPower);

                    if (localParamTableSet && ratedPowerOk)
                    {

                        //writing thte rows from the excel sheet to their respective parameters.

                        Dictionary<int, int> writeValueSet = ((FilterModel)Filter).cptLocalSelection.LoadWriteValueSet(((FilterModel)Filter).ratedPower);
                        List<int> excludedParameters = new List<int>
                        {
                            510
                        };
                        foreach (KeyValuePair<int, int> kvp in writeValueSet)
                        {
                            if (!excludedParameters.Contains(kvp.Key))
                            {
                                Console.WriteLine("Writing Parameter Stradi Index,   Value");
                                Console.WriteLine($"{kvp.Key},   {kvp.Value}");

                                data.ParamTable.EnqueueWriteParam(kvp.Key, kvp.Value, true);
                                data.ParamTable.EnqueueReadParam(kvp.Key, true);
                            }
                        }

                        UpdateRMSGains();
                    }
                }
                
            }
            else
            {
                Console.WriteLine("Custom Filter was found!!");
            }
        }

        /// <summary>
        /// uses the voltage and frequency that are on the comboboxes to load a parameter table and update the POWER RATING combobox with the appropriate available current values.
        /// </summary>
        /// <param name="parseVoltageOk">true if voltage value from combobox is non-zero and nonnull</param>
        /// <param name="parseFrequencyOk">true if frequency value from combobox is non-zero and nonnull</param>
        /// <param name="voltage">voltage value in Volts</param>
        /// <param name="frequency">frequency value in Hertz</param>
        /// <returns>true if voltage and frequency from comboboxes are in a compatible range and are a compatible filter configuration for the currently selected filter option</returns>
        public Boolean ReloadPowerComboBox(bool parseVoltageOk, bool parseFrequencyOk, int voltage, int frequency, out string loadTableStatusString)
        {
            // The status text stays the literal "null" whenever the table is not loaded.
            loadTableStatusString = "null";
            // Voltage must lie within ratedVoltageMin to ratedVoltageMax inclusive, and frequency
            // must be exactly 50 or 60. For example, 480 V at 60 Hz loads a table, while 55 Hz
            // returns false.
            if (parseVoltageOk && ratedVoltageMin <= voltage && voltage <= ratedVoltageMax && parseFrequencyOk)
            {
                if (frequency == 60 || frequency == 50)
                {
                    loadTableStatusString = data.ParamTable.LoadLookUpTable(voltage, frequency);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true only when a nonzero job number gives a serial string that differs from the
        /// last one. The first valid read after construction always counts as a change. A zero job
        /// number leaves pcbSerial unchanged.
        /// </summary>
        public Boolean GetPCBSerialNumber()
        {
            uint jobNumber = 0;
            uint unitNumber = 0;
            PCBSerialNumber.ReadPCBSerialNumberFromData(data, out jobNumber, out unitNumber);
            Boolean serialNumberChanged = false;
            if (jobNumber > 0)
            {
                pcbSerial = PCBSerialNumber.GetPCBSerialNumberString(jobNumber, unitNumber);
                if (pcbSerial != pcbSerialOld)
                {
                    serialNumberChanged = true;
                    pcbSerialOld = pcbSerial;
                }
            }
            return serialNumberChanged;
        }

        /// <summary>
        /// Single-shot form of the acknowledge in HasCalibrationStarted, for callers that poll on
        /// their own timer.
        /// </summary>
        public void PollSystemMagCalibration()
        {
            //device will update SYS_MAG_CAL, until fixture writes to the parameter back, the DSP will recalibrate over and over again.
            if (GetSystemMagCallibration() && GetCalibrationTimer() > 0)
            {
                SetSystemMagCallibration(0);
            }
        }

        /// <summary>
        /// Parses an amps value with the invariant culture and scales it by a factor that depends
        /// on the DSP software version. For example, "12.5" with a factor of 10 writes 125 after
        /// rounding. Null text and the USER_STATE ID are ignored and leave AllRefCurrentsWork as it
        /// was. A failed parse writes nothing and clears the flag.
        /// </summary>
        public void ParseUserStringAndWriteReferenceCurrents(String text, string parameterID)
        {
            if (text != null && parameterID != ParamMap.USER_STATE)
            {
                Boolean parseOk;
                Double reference;
                parseOk = Double.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out reference);
                // userValue is expected to be an A.B formatted value in Amps, with A and B being any nonnegative integer while the total number of digits in the string does not exceed 6
                reference *= DataScale.GetScaleFactor(DataCategory.REFERENCE_CURRENT, data.ParamTable[ParamMap.DSP_SW_VER].Value);
                if (parseOk)
                {
                    data.ParamTable.EnqueueWriteParam(parameterID, (int)Math.Round(reference));
                    AllRefCurrentsWork &= parseOk;
                }
                else
                {
                    parseOk = false;
                    AllRefCurrentsWork &= parseOk;
                }
            }
        }

        /// <summary>
        /// Acts only in the AutoCal stage and blocks the calling thread for at least 250 ms per
        /// call. While the board is in either contactor check state it just waits. Once the board
        /// reports itself calibrated, the stage moves to AutoCalRangeCheck.
        /// </summary>
        public void AutoCalLoop()
        {

            SystemState.SystemStates situation = GetPQconnectCurrentState();
            if (CalibrationStageUI == CalibrationStage.AutoCal)
            {
                Thread.Sleep(250);
                Console.WriteLine("System State when inside autocal loop" + $"{situation}" + "\n");
                if (situation == SystemState.SystemStates.MAG_CAL_CLOSE_CONTACTOR_CHECK)
                {
                    Thread.Sleep(10);
                    // This is the system state sequence when calibrating in contactor close mode. Device will calibrate in open mode, then close then open again
                    //when device stops calibration mode and goes into reference check stage, fixture will change to Autocal Range check stage
                    //close reference check 1.
                    //no tolernace check. go back to Autocalcheck loop
                }
                else if (situation == SystemState.SystemStates.MAG_CAL_OPEN_CONTACTOR_CHECK)
                {
                    Thread.Sleep(10);
                    //open reference check 1.

                }
                else if (IsBoardUnitCalibrated())
                {
                    CalibrationStageUI = CalibrationStage.AutoCalRangeCheck;
                    //opencontactormodecheck, which is at the end of autocalrangecheck already does 1 full loop of metering validation. 
                }
            }
        }

        /// <summary>
        /// Waits until the filter has completed calibration and is ready for metering recheck on voltage and current
        /// </summary>
        /// <param name="VLineARecheck"></param>
        /// <param name="VLineBRecheck"></param>
        /// <param name="VLineCRecheck"></param>
        /// <param name="ILineARecheck"></param>
        /// <param name="ILineBRecheck"></param>
        /// <param name="ILineCRecheck"></param>
        /// <param name="listOfMessages"></param>
        public Boolean MeteringRecheckValidation(double VLineARecheck, double VLineBRecheck, double VLineCRecheck, double ILineARecheck, double ILineBRecheck, double ILineCRecheck, out bool OpenCntCurrentPresent, out List<String> listOfMessages)
        {
            // Holds the six results by position: 0 to 2 are the three line voltages, 3 to 5 the
            // three line currents.
            bool[] TolerancePass = new bool[6];

            bool validationPass = true;
            bool passStandard = true;
            OpenCntCurrentPresent = true;
            listOfMessages = new List<string>();
            string refMessage = string.Empty;

            // With the contactor open, the current channels are checked against the open-contactor
            // limit instead of the no-load current band. The voltage checks use the same ±5 % test
            // in both branches.
            if (GetContactor() == SystemControlModes.OPEN)
            {
                listOfMessages.Add("Contactor Open Results..");
                //Metering tolerance check OpenContactor
                TolerancePass[0] = MeteringToleranceCheck(VLineARecheck, (double)data.ParamTable[ParamMap.V_LINE_AB_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.VOLTAGE), out refMessage, true);
                listOfMessages.Add(refMessage);

                TolerancePass[1] = MeteringToleranceCheck(VLineBRecheck, (double)data.ParamTable[ParamMap.V_LINE_BC_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.VOLTAGE), out refMessage, true);
                listOfMessages.Add(refMessage);

                TolerancePass[2] = MeteringToleranceCheck(VLineCRecheck, (double)data.ParamTable[ParamMap.V_LINE_CA_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.VOLTAGE), out refMessage, true);
                listOfMessages.Add(refMessage);

                TolerancePass[3] = MeteringToleranceCheck(ILineARecheck, (double)data.ParamTable[ParamMap.I_LINE_A_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.CURRENT), out refMessage, true, true);
                listOfMessages.Add(refMessage);

                TolerancePass[4] = MeteringToleranceCheck(ILineBRecheck, (double)data.ParamTable[ParamMap.I_LINE_B_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.CURRENT), out refMessage, true, true);
                listOfMessages.Add(refMessage);

                TolerancePass[5] = MeteringToleranceCheck(ILineCRecheck, (double)data.ParamTable[ParamMap.I_LINE_C_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.CURRENT), out refMessage, true, true);
                listOfMessages.Add(refMessage);
            }
            else
            {
                listOfMessages.Add("Contactor Close Results..");
                //Metering tolerance check CloseContactor
                TolerancePass[0] = MeteringToleranceCheck(VLineARecheck, (double)data.ParamTable[ParamMap.V_LINE_AB_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.VOLTAGE), out refMessage);
                listOfMessages.Add(refMessage);

                TolerancePass[1] = MeteringToleranceCheck(VLineBRecheck, (double)data.ParamTable[ParamMap.V_LINE_BC_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.VOLTAGE), out refMessage);
                listOfMessages.Add(refMessage);

                TolerancePass[2] = MeteringToleranceCheck(VLineCRecheck, (double)data.ParamTable[ParamMap.V_LINE_CA_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.VOLTAGE), out refMessage);
                listOfMessages.Add(refMessage);

                TolerancePass[3] = MeteringToleranceCheck(ILineARecheck, (double)data.ParamTable[ParamMap.I_LINE_A_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.CURRENT), out refMessage, false, true);
                listOfMessages.Add(refMessage);

                TolerancePass[4] = MeteringToleranceCheck(ILineBRecheck, (double)data.ParamTable[ParamMap.I_LINE_B_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.CURRENT), out refMessage, false, true);
                listOfMessages.Add(refMessage);

                TolerancePass[5] = MeteringToleranceCheck(ILineCRecheck, (double)data.ParamTable[ParamMap.I_LINE_C_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.CURRENT), out refMessage, false, true);
                listOfMessages.Add(refMessage);
            }
            //OpenCntCurrentPresent flag gets set when current is out of range in open state.. mainly useful for checking open state. 
            for (int i = 3; i < 6; i++)
            {
                validationPass &= TolerancePass[i];
            }
            if (!validationPass && GetContactor() == SystemControlModes.OPEN)
            {
                OpenCntCurrentPresent = true;
            }
            else
            {
                OpenCntCurrentPresent = false;
            }

            //To Allow Fixture Stage AutoCal to pass, this function should return True.
            for (int i = 0; i < 6; i++)
            {
                passStandard &= TolerancePass[i];
            }

            return passStandard;
        }

        /// <summary>
        /// Chooses the limits by case, logs them and says whether ReportedValue is within them,
        /// bounds included. The message out-parameter carries the same text for the caller's list.
        /// </summary>
        private Boolean MeteringToleranceCheck(double MeasuredValue, double ReportedValue, out string message, Boolean ForceOpenCheck = false, Boolean CurrentChannel = false)
        {
            //this details the tolerance limits
            Double ToleranceMin;
            Double ToleranceMax;
            //This means it is a Current channel and we aren't doing Open Check
            if (CurrentChannel && !ForceOpenCheck)
            {
                double refCurrent = (double) data.ParamTable[ParamMap.NO_LOAD_CAP_CURRENT].Value / DataScale.GetScaleFactor(DataCategory.CURRENT);
                //This tolerance will be set to 15%
                double Toleranceval = 0.15;
                //Min is 85% of the Nominal No Load current level.
                ToleranceMin = refCurrent - (refCurrent * Toleranceval);
                //Max is 115% of the Nominal No Load current level.
                ToleranceMax = refCurrent + (refCurrent * Toleranceval);
            }
            else if (CurrentChannel && ForceOpenCheck)
            { 
                //Delta Range of No Load Cap Currents. Based off the Rated Peak Current.
                double delta = (double)data.ParamTable[ParamMap.RATED_CURRENT].Value / DataScale.GetScaleFactor(DataCategory.CURRENT) *0.01;
                ToleranceMin = 0;

                //Tolerance Max should not drop below 2.
                if (delta > 2)
                {
                    ToleranceMax = delta;
                }
                else
                {
                    ToleranceMax = 2;
                }
            }
            else
            {
                // Voltage channels: ±5 % of the measured value; for example, 480 V gives 456 to
                // 504 V.
                double Toleranceval = 0.05;
                ToleranceMin = (double)MeasuredValue - ((double)MeasuredValue * Toleranceval);
                ToleranceMax = (double)MeasuredValue + ((double)MeasuredValue * Toleranceval);
            }

            Console.WriteLine(String.Format("ToleranceMin:{0} ToleranceMax:{1}", ToleranceMin, ToleranceMax));
            Console.WriteLine(String.Format("ReportedValue - {0}", ReportedValue));
            Console.WriteLine(String.Format("MeasuredValue - {0}", MeasuredValue));
            message = String.Format("ToleranceMin:{0} ToleranceMax:{1} \nReportedValue - {2}\nMeasuredValue - {3}", ToleranceMin, ToleranceMax, ReportedValue, MeasuredValue);
            return ReportedValue >= ToleranceMin && ReportedValue <= ToleranceMax;
        }
        /// <summary>
        /// Applies the adjustments first, then returns the result of the logic layer's save. For a
        /// complete custom filter it reads the custom sheet's control-mode entry and converts any
        /// value below 7 to a mode for the console message.
        /// </summary>
        public bool SaveSettings()
        {
            SetAdjustments();
            SystemControlModes cmode = SystemControlModes.AUTO;
            if (IsCustomFilter && Filter.IsFilterCustomDataComplete())
            {
                Dictionary<int, int> writeValueSet = new Dictionary<int, int>();
                writeValueSet = CustomParameterSheetRepo.GetCustomParameterSheet(Filter.customParameterSheet, false);
                int contactor_mode_address = data.ParamTable[ParamMap.SYS_CONTROL_MODE].Address;
                if (writeValueSet.ContainsKey(contactor_mode_address))
                {
                    int control_mode = writeValueSet[contactor_mode_address];
                    if (control_mode < 7)
                    {
                        cmode = (SystemControlModes)control_mode;
                        Console.WriteLine("Contactor mode changed to " + cmode.ToString());
                    }
                }
            }
            return logic.SaveParameters();
        }
        #endregion
    }


}
