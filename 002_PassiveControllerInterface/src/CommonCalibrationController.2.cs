/*
 * Drives calibration of a controller board by reading and writing entries of the shared parameter
 * table in data.ParamTable through queued reads and writes. Most setters follow one pattern:
 * enqueue a write, spin until that entry's IsWriteSuccessful leaves 0, then enqueue a read so the
 * table's copy is refreshed. Getters either return the table's current copy or queue a read first.
 * Filter selection starts in GetFilterData, which fills Filter and IsCustomFilter. Those fields
 * then feed CheckIfFiltersRatingTableExist, GetRatingTable and WriteDataToPQconnectBoard, which
 * push model, ratings, the rating table and, optionally, average calibration scalars to the board.
 * Average calibration files are checked through the static AverageCalReader, whose parameter
 * dictionary is cleared before each check and after each write.
 */
namespace PassiveControllerInterface
{
    using ParameterManager;
    using PassiveControllerData;
    using PassiveControllerEntities;
    using PassiveControllerLogic;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using System.Text.RegularExpressions;
    using SoftwareRevHierarchy = PassiveControllerEntities.SoftwareRevHierarchy;
    using SerialNumber = PassiveControllerLogic.SerialNumber;
    using PicoScope.EEPROM;
    using System.Timers;
    using System.Drawing.Text;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    /// <summary>
    /// Holds the selected filter and wraps each board parameter operation the calibration screens
    /// need; one instance works against the PCData and PCLogic passed in and shares their parameter
    /// table with any other user of them.
    /// </summary>
    public class CommonCalibrationController
    {
        //variales to use in the project 
        public PCData data;
        /// <summary>
        /// Not read by any method here; kept for callers that share this controller.
        /// </summary>
        public PCLogic logic;
        /// <summary>
        /// Part number map loaded from the model list file in the application data folder; its
        /// values are the first entries of FullList.
        /// </summary>
        public ModelRatingMap mrmModels;

        /// <summary>
        /// Sales order numbers are six-digit values, so the valid range is 100000 to 999999
        /// inclusive.
        /// </summary>
        public readonly int salesOrderNumberMin = 100000;
        public readonly int salesOrderNumberMax = 999999;
        /// <summary>
        /// Has no initializer, so it is 0.
        /// </summary>
        public readonly int testFrequencyMin;
        public readonly int testFrequencyMax = 60;
        public readonly int testVoltageMin = 208;
        public readonly int testVoltageMax = 690;
        /// <summary>
        /// Choices for model selection, rebuilt by ModelSelectItemsUpdate and searched by
        /// ReadAddedCustomSheet before copying a new sheet.
        /// </summary>
        public List<string> FullList = new List<string>();
        /// <summary>
        /// Filter chosen by GetFilterData; cleared by ClearData and replaced whenever a new source
        /// is tried.
        /// </summary>
        public CustomFilterModel Filter;
        /// <summary>
        /// True when the filter came from a custom source (network sheet or a complete custom
        /// Ratings.xml entry); this picks which rating-table source and which sanity check are
        /// used.
        /// </summary>
        public bool IsCustomFilter;
        /// <summary>
        /// Snapshot of the tap gain taken at construction; SetNewTapGain does not update it, so it
        /// keeps the value from before any change.
        /// </summary>
        public int PreviousTapCouplingGain = 0;
        /// <summary>
        /// Register address to Parameter map filled only when a network custom sheet is loaded;
        /// otherwise reset to empty by GetFilterData.
        /// </summary>
        public Dictionary<int, Parameter> customRatingTable;


        /// <summary>
        /// Replaced on each ReadAddedCustomSheet call with the sheet just read.
        /// </summary>
        public CustomerAddedFilter addedFilter;

        /// <summary>
        /// Set only for non-normal calibration types, from the board's PCB serial number read at
        /// construction.
        /// </summary>
        public string PreviousPCBSerialNumber = null;

        //Rated Voltage Constraints
        public int ratedVoltageMin = 208;
        /// <summary>
        /// RatedVoltageCheck accepts 208 to 690 inclusive, the same span as the test voltage
        /// limits.
        /// </summary>
        public int ratedVoltageMax = 690;

        //Filter CT Ratios Options
        public int[] CTsRatioOptions = new int[] { 50, 100, 500, 1000, 1200, 1500, 1600,2000, 
                                                   2500, 3000, 3500, 5000 };

        /// <summary>
        /// Whole-string match: "SN:" followed by eight or nine digits, so "SN:12345678" passes and
        /// "SN:1234567" or "SN:12345678 " fail.
        /// </summary>
        private string PCBSerialNumberRegex = "^SN:\\d{8,9}$";

        /// <summary>
        /// Static, so every construction replaces the single timer shared by all instances; it is
        /// created with a 2000 ms interval but not started here.
        /// </summary>
        private static System.Timers.Timer timer; 

        /// <summary>
        /// The order matters: the tap gain snapshot is taken before any write, and the board is
        /// prepared (command write or serial capture) before Bluetooth is enabled. In normal
        /// calibration this blocks until the command-request write reports a non-zero status.
        /// </summary>
        public CommonCalibrationController(PCData data, PCLogic logic, CalibrationType CalType = CalibrationType.NORMAL_CALIBRATION)
        {
            // Stored first because every later step in the constructor reads data.ParamTable.
            this.data = data;
            this.logic = logic;
            // Path is the application data folder joined directly with the file name, so appData
            // must end with a separator.
            this.mrmModels = new ModelRatingMap(PCData.appData + "Model List.mrm");
            this.Filter = new CustomFilterModel();
            this.addedFilter = new CustomerAddedFilter();
            // Starts empty so GetRatingTable and friends never see null before a filter is chosen.
            customRatingTable = new Dictionary<int, Parameter>();
            //Initialize value to global varialbe 
            this.PreviousTapCouplingGain = this.data.ParamTable[ParamMap.I_TUNE_TAP_GAIN].Value;
            
            // Only normal calibration sends the command request; any other calibration type
            // instead records the PCB serial number for later comparison.
            if (CalType == CalibrationType.NORMAL_CALIBRATION)
            {
                //Set the system_user_cmd_req to 300 so it can write to EEPROM 
                this.data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, 300);
                // Spins on the calling thread until the write status is non-zero; a status of -1
                // also ends the wait, so completion here does not mean success.
                do { } while (this.data.ParamTable[ParamMap.PARAM_USER_CMD_REQ].IsWriteSuccessful == 0);
            }
            else
            {
                // Reads from the table's current copy; no read is queued first.
                this.PreviousPCBSerialNumber = this.GetPCBSerialNumber();
            }

            // May set the global save flag and queue a write if Bluetooth is not already on.
            EnableBluetooth(); 

            //Initilize Timer 
            timer = new System.Timers.Timer(2000);
            // The handler logs and disables the timer, so once started it fires a single time.
            timer.Elapsed += OnTimedEvent; 
            
        }
        
        /// <summary>
        /// Resets only the filter selection state; customRatingTable and addedFilter are left as
        /// they are.
        /// </summary>
        public void ClearData()
        {
            this.IsCustomFilter = false;
            this.Filter.ClearData();
        }

        //Write data to delete all data on the PQConnect Board 
        public void DeleteAllUnitCalData()
        {
            //Set the system_user_cmd_req to 255 so it can delete all data off EEPROM 
            this.data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, 255);
            // Blocks until the board reports a status for the delete command, success or failure.
            do { } while (this.data.ParamTable[ParamMap.PARAM_USER_CMD_REQ].IsWriteSuccessful == 0);
        }

        // Gets the current state of PQconnect 
        public SystemState.SystemStates GetPQconnectCurrentState()
        {
            // The second argument is false here, unlike most other reads in this class.
            this.data.ParamTable.EnqueueReadParam(ParamMap.SYS_STATE, false);
            // Written as 00, which is simply 0; the loop waits until the last read succeeds and
            // then returns the refreshed state.
            do { } while (this.data.ParamTable[ParamMap.SYS_STATE].IsLastReadSuccessful == 00);

            // Casts the raw integer straight to the enum, so a value with no named member still
            // comes back as that number.
            return (SystemState.SystemStates)this.data.ParamTable[ParamMap.SYS_STATE].Value;
        }

        public ParamAccessLevel GetAccessLevel()
        {
            // Uses the table's copy without queueing a read; IsConnectionValid is what refreshes
            // this entry.
            return (ParamAccessLevel)this.data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value;
        }

        /// <summary>
        /// Formats the DSP software version as a version string and parses it as an enum name; if
        /// parsing fails, rev stays at the enum's default value.
        /// </summary>
        public SoftwareRevHierarchy GetPQconnectRev()
        {
            SoftwareRevHierarchy rev;
            // The result also names the local parameter-table folder used by
            // InsanityChecksforNonCustomFilters.
            Enum.TryParse<PassiveControllerEntities.SoftwareRevHierarchy>((PCLogic.getFormattedValue((double)this.data.ParamTable[ParamMap.DSP_SW_VER].Value, DataCategory.SW_VERSION)), out rev);

            return rev;
        }

        /// <summary>
        /// Writes only when the value differs from 1, so repeated calls do not queue duplicate
        /// writes; it does not wait for the write to finish.
        /// </summary>
        public void EnableBluetooth()
        {
            // Enable Bluetooth if it is not already enabled.
            if (this.data.ParamTable[ParamMap.BLUETOOTH_ENABLE].Value != 1)
            {
                // The shared save flag is raised before the write is queued, so whatever watches
                // it sees the change pending.
                SaveParametersFlag.flag = true;
                this.data.ParamTable.EnqueueWriteParam(ParamMap.BLUETOOTH_ENABLE, (int)BluetoothEnable.ENABLE);
            }
        }

        // Check if PCB is already null calibrated 
        public bool IsPQconnectPCBCalibrated()
        {
            // Uses the cached value; no read is queued, so it reflects the last completed read.
            var isPCBCalibrated = this.data.ParamTable[ParamMap.SYS_NULL_STAT].Value;
            // The pause comes after the value is taken, so it delays the return but does not
            // change the result.
            Thread.Sleep(100); 

            // Only exactly 1 counts as calibrated; any other value returns false.
            if (isPCBCalibrated == 1)
            {
                return true;
            }
            return false;
        }
        // Get the PCB board sensing mode
        public ConfigSensingMode GetPQconnectBoardConfigMode()
        {
            // The value printed next is whatever the table holds right after queueing, which may
            // be from before this read.
            this.data.ParamTable.EnqueueReadParam(ParamMap.CONFIG_MODE_ACTIVE, true);
            var ActiveSensingMode = this.data.ParamTable[ParamMap.CONFIG_MODE_ACTIVE].Value; 
            Console.WriteLine(ActiveSensingMode);
            // The read is queued again until it has succeeded; a mode of 0 is a value the board
            // may report.
            while (this.data.ParamTable[ParamMap.CONFIG_MODE_ACTIVE].IsLastReadSuccessful == 0)
            {
                // Each pass queues another read, so a slow board can receive several queued reads
                // before the first one succeeds.
                this.data.ParamTable.EnqueueReadParam(ParamMap.CONFIG_MODE_ACTIVE, true);
                ActiveSensingMode = this.data.ParamTable[ParamMap.CONFIG_MODE_ACTIVE].Value;
            }
            // Re-read after the loop so the returned mode comes from the successful read rather
            // than an earlier pass.
            ActiveSensingMode = this.data.ParamTable[ParamMap.CONFIG_MODE_ACTIVE].Value;
            
            return (ConfigSensingMode)ActiveSensingMode;
        }

        public int GetActiveDataMode()
        {
            // Cached value, no read queued.
            return this.data.ParamTable[ParamMap.SYS_DS_MODE].Value;
        }
        public int GetTapGain()
        {
            // Cached value; call after SetNewTapGain to see the refreshed gain.
            return this.data.ParamTable[ParamMap.I_TUNE_TAP_GAIN].Value;
        }

        /// <summary>
        /// Converts the raw test voltage back to volts by dividing by the voltage scale factor, the
        /// inverse of WriteTestParameters; for example 480 V comes back as "480 V".
        /// </summary>
        public string GetTestVoltage()
        {
            double VoltageTest = (double)this.data.ParamTable[ParamMap.TEST_VOLTAGE].Value / (double)(DataScale.GetScaleFactor(DataCategory.VOLTAGE));
            // A zero reading means no test voltage was set and shows as "-"; format 000 pads, so
            // 95 V would show as "095 V".
            if (VoltageTest != 0)
            {
                return string.Format("{0:000} V", VoltageTest);
            }
            return "-";
            
        }
        public string GetTestFrequency()
        {
            // Test frequency is stored unscaled, so 50 shows as "50 Hz"; 0 shows as "-".
            double FreqTest = this.data.ParamTable[ParamMap.TEST_FREQUENCY].Value;
            if (FreqTest != 0)
            {
                return string.Format("{0:00} Hz", FreqTest);
            }
            return "-";
        }
        /// <summary>
        /// The read queued after the blocking write refreshes the table's copy so GetTapGain
        /// reports the new value once it completes.
        /// </summary>
        public void SetNewTapGain(int value)
        {
            this.data.ParamTable.EnqueueWriteParam(ParamMap.I_TUNE_TAP_GAIN, value);
            do { } while (this.data.ParamTable[ParamMap.I_TUNE_TAP_GAIN].IsWriteSuccessful == 0);
            this.data.ParamTable.EnqueueReadParam(ParamMap.I_TUNE_TAP_GAIN, true); 
        }

        /// <summary>
        /// Writes the writable control mode register, while GetContactor reads the separate
        /// read-only copy.
        /// </summary>
        public void SetContactor(SystemControlModes controlmode)
        {
            this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, (int)controlmode);
            do { } while (this.data.ParamTable[ParamMap.SYS_CONTROL_MODE].IsWriteSuccessful == 0);
            this.data.ParamTable.EnqueueReadParam(ParamMap.SYS_CONTROL_MODE, true);

        }

        public SystemControlModes GetContactor()
        {
            // The value returned is the table's copy at call time and may predate the read just
            // queued.
            this.data.ParamTable.EnqueueReadParam(ParamMap.SYS_CONTROL_MODE_RO,true);

            return (SystemControlModes)this.data.ParamTable[ParamMap.SYS_CONTROL_MODE_RO].Value;

        }

        /// <summary>
        /// Returns the two status registers added together, so 0 means both are 0 only when neither
        /// is negative; the sum does not show which one is set.
        /// </summary>
        public int GetFilterFaultStatus()
        {
            this.data.ParamTable.EnqueueReadParam(ParamMap.STATUS_FILTER_A, true);
            int FilterFaultATempValue = this.data.ParamTable[ParamMap.STATUS_FILTER_A].Value;

            this.data.ParamTable.EnqueueReadParam(ParamMap.STATUS_FILTER_B, true);
            int FilterFaultBTempValue = this.data.ParamTable[ParamMap.STATUS_FILTER_B].Value;

            return FilterFaultATempValue + FilterFaultBTempValue;
        }

        /// <summary>
        /// As with the other status getters, the value returned may predate the read queued just
        /// before it.
        /// </summary>
        public int GetFilterLineStatus()
        {
            this.data.ParamTable.EnqueueReadParam(ParamMap.STATUS_LINE, true);
            return this.data.ParamTable[ParamMap.STATUS_LINE].Value;
        }

        public int GetFilterLoadStatus()
        {
            this.data.ParamTable.EnqueueReadParam(ParamMap.STATUS_FILTER_LOAD, true);
            return this.data.ParamTable[ParamMap.STATUS_FILTER_LOAD].Value;
        }

        /// <summary>
        /// Unpacks two ASCII characters from the version word, high byte first; for example 0x3132
        /// gives '1' then '2', producing "12".
        /// </summary>
        public string GetBluetoothVersion()
        {
            int bluetootVersion = this.data.ParamTable[ParamMap.BGM_SW_VER].Value;
            char bluetootVersionLSB = (char)(bluetootVersion & 0xFF);
            char bluetootVersionMSB = (char)((bluetootVersion >> 8) & 0xFF);

            string BGMout = string.Concat(bluetootVersionMSB.ToString(), bluetootVersionLSB.ToString());
            return BGMout;
        }

        public BluetoothStatus GetBluetoothStatus()
        {
            // Cached value cast directly to the enum.
            return (BluetoothStatus)this.data.ParamTable[ParamMap.BGM_MODULE_STATUS].Value;
        }

        /// <summary>
        /// The tune switch lives in relay input 2 and the line switch in relay input 1; the setters
        /// below use the same mapping.
        /// </summary>
        public ThermalSwitchStatus GetTuneThermalSwitchStatus()
        {
            return (ThermalSwitchStatus)this.data.ParamTable[ParamMap.RELAY_INPUT_2_CONFIG].Value;
        }

        public ThermalSwitchStatus GetLineThermalSwitchStatus()
        {
            return (ThermalSwitchStatus)this.data.ParamTable[ParamMap.RELAY_INPUT_1_CONFIG].Value;
        }

        /// <summary>
        /// Follows the write, wait, refresh pattern; the refresh read passes false, like the line
        /// version.
        /// </summary>
        public void SetTuneThermalSwitch(int value)
        {
            this.data.ParamTable.EnqueueWriteParam(ParamMap.RELAY_INPUT_2_CONFIG, value);
            do { } while (this.data.ParamTable[ParamMap.RELAY_INPUT_2_CONFIG].IsWriteSuccessful == 0);
            this.data.ParamTable.EnqueueReadParam(ParamMap.RELAY_INPUT_2_CONFIG, false);
        }

        public void SetLineThermalSwitch(int value)
        {
            this.data.ParamTable.EnqueueWriteParam(ParamMap.RELAY_INPUT_1_CONFIG, value);
            do { } while (this.data.ParamTable[ParamMap.RELAY_INPUT_1_CONFIG].IsWriteSuccessful == 0);
            this.data.ParamTable.EnqueueReadParam(ParamMap.RELAY_INPUT_1_CONFIG,false);
        }

        /// <summary>
        /// Enabling writes the TAP_ONLY value from AutoContactorCloseModes into the control mode
        /// register; disabling writes SystemControlModes.EXTERNAL.
        /// </summary>
        public void SetContactorControl(bool enableContactor)
        {
            if (enableContactor)
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, (int)AutoContactorCloseModes.TAP_ONLY);
                do { } while (this.data.ParamTable[ParamMap.SYS_CONTROL_MODE].IsWriteSuccessful == 0);
                this.data.ParamTable.EnqueueReadParam(ParamMap.SYS_CONTROL_MODE, false); 
            }
            else
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, (int)SystemControlModes.EXTERNAL);
                do { } while (this.data.ParamTable[ParamMap.SYS_CONTROL_MODE].IsWriteSuccessful == 0);
                this.data.ParamTable.EnqueueReadParam(ParamMap.SYS_CONTROL_MODE, false);
            }
        }

        /// <summary>
        /// Both branches wait for a write status and then queue a refresh read; only the value
        /// written differs.
        /// </summary>
        public void SetAutoReset(bool enableAutoReset)
        {
            if (enableAutoReset)
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_AUTO_CONTACTOR_CLOSE, (int)AutoContactorClose.ENABLED);
                do { } while (this.data.ParamTable[ParamMap.SYS_AUTO_CONTACTOR_CLOSE].IsWriteSuccessful == 0);
                this.data.ParamTable.EnqueueReadParam(ParamMap.SYS_AUTO_CONTACTOR_CLOSE, false);
            }
            else
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_AUTO_CONTACTOR_CLOSE, (int)AutoContactorClose.DISABLED);
                do { } while (this.data.ParamTable[ParamMap.SYS_AUTO_CONTACTOR_CLOSE].IsWriteSuccessful == 0);
                this.data.ParamTable.EnqueueReadParam(ParamMap.SYS_AUTO_CONTACTOR_CLOSE, false);
            }
        }

        /// <summary>
        /// Cached value, so it reflects the last completed read rather than a write still in
        /// flight.
        /// </summary>
        public AutoContactorClose GetAutoReset()
        {
            return (AutoContactorClose)this.data.ParamTable[ParamMap.SYS_AUTO_CONTACTOR_CLOSE].Value;
        }

        /// <summary>
        /// Keeps the last six digits of the job number, so 1234567 becomes 234567; the result fits
        /// in 20 bits and is split across two 16-bit parameters.
        /// </summary>
        public void WriteSerialNumber(uint lineNumber, uint jobNumber)
        {
            uint job = jobNumber % 1000000;

            // Split the job number into passkey_a and passkey_b, and write the line number as the numeric id.
            this.data.ParamTable.EnqueueWriteParam(ParamMap.BGM_STATIC_PASSKEY_A, (int)(job >> 16));
            // Example: job 123456 (0x1E240) gives passkey A = 1 and passkey B = 0xE240 = 57920.
            // None of these three writes waits for completion.
            this.data.ParamTable.EnqueueWriteParam(ParamMap.BGM_STATIC_PASSKEY_B, (int)(job & 0xFFFF));
            this.data.ParamTable.EnqueueWriteParam(ParamMap.BGM_NUMERIC_ID, (int)lineNumber);
        }

        public string GetSerialNumber()
        {
            PCData data = this.data;
            uint LineNumber;
            uint JobNumber;

            // Job and line numbers are decoded from the parameter table by the helper and then
            // formatted as one string.
            PassiveControllerLogic.SerialNumber.ReadSerialNumberFromData(data, out JobNumber, out LineNumber);

            return PassiveControllerLogic.SerialNumber.GetSerialNumberString(JobNumber, LineNumber);
        }

        public string GetPCBSerialNumber()
        {
            PCData data = this.data;
            uint LineNumber;
            uint JobNumber;

            // Same decode-then-format path as GetSerialNumber but through the PCB serial helper,
            // so the two numbers come from different parameters.
            PassiveControllerLogic.PCBSerialNumber.ReadPCBSerialNumberFromData(data, out JobNumber, out LineNumber);

            return PassiveControllerLogic.PCBSerialNumber.GetPCBSerialNumberString(JobNumber, LineNumber);
        }

        /// <summary>
        /// A new Regex is built on every call; a null argument makes IsMatch throw
        /// ArgumentNullException.
        /// </summary>
        public bool CheckIfPcbNumberIsValid(string pcbnumber)
        {
            // Contruct the regex statement 
            Regex reg_ex_pattern = new Regex(this.PCBSerialNumberRegex);
            // Does the text/characters in serialnumber match the regex pattern
            if (reg_ex_pattern.IsMatch(pcbnumber))
            {
                // Any string matching the pattern is accepted, whatever its digits.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only a successful read showing access level below 1 makes the connection invalid; a
        /// pending or failed read still returns true.
        /// </summary>
        public bool IsConnectionValid()
        {
            // Check if communication Time is expired and close connection off 
            if (this.data.IsCommExpired())
            {
                // An expired communication window fails immediately without queueing another read.
                return false;
            }

            // Check the access level read back from the board 
            if (this.data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].IsLastReadSuccessful == 1 && this.data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value < 1)
            {
                // Returning here also skips the refresh read, so the low level stays cached until
                // something else reads it.
                return false;
            }

            // Queues a refresh so the next call checks an up-to-date access level.
            this.data.ParamTable.EnqueueReadParam(ParamMap.PARAM_ACCESS_LEVEL_RO, false);

            return true;
        }

        /// <summary>
        /// Rebuilds the list from scratch: model map values first, then custom part numbers;
        /// duplicates between the two sources are kept.
        /// </summary>
        public void ModelSelectItemsUpdate()
        {
            FullList.Clear();
            // The false argument is passed through to the repository unchanged.
            string[] CustomRatingTableList = CustomRatingTableRepo.GetCustomPartNumbers(false);

            foreach (string model in mrmModels.Values)
            {
                FullList.Add(model);
            }
         
            foreach (string customFilter in CustomRatingTableList)
            {
                FullList.Add(customFilter);
            }
        }

        /// <summary>
        /// Tries sources in order: the network custom sheet (only when UseNetwork is true and the
        /// file exists), the local custom Ratings.xml, the user-added Ratings.xml, then parsing the
        /// part number as a standard model. The first three set IsCustomFilter; the last returns
        /// ParseModel's result.
        /// </summary>
        public bool GetFilterData(string filterPartNumber,bool UseNetwork=false)
        {
            // State is reset first so a failed lookup never leaves the previous filter selected.
            this.IsCustomFilter = false;
            this.Filter.ClearData();
            this.customRatingTable = new Dictionary<int, Parameter>();
            
            // The path is the fixed network folder joined with the part number and ".txt".
            if (UseNetwork && File.Exists(@"S:\CAD_Drawings\Custom Parameter Tables\"+ filterPartNumber + ".txt")) 
            {
                
                // Set before the filter is replaced on the next lines, so it must be kept on the
                // new object if that matters to the repository.
                this.Filter.customParameterSheet = filterPartNumber;
                string CustomData = File.ReadAllText(@"S:\CAD_Drawings\Custom Parameter Tables\" + filterPartNumber + ".txt");
                // Builds the address-to-parameter map from the sheet's text; the filter data is
                // then derived from that map.
                this.customRatingTable = data.ParamTable.LoadCustomWriteValueSet(filterPartNumber,CustomData);
                this.Filter = CustomRatingTableRepo.GetFilterDataLocally(this.customRatingTable, data.ParamTable);
                this.IsCustomFilter = true;
                Console.WriteLine("CUstom Filter that will use the the EVDARIA Network");
                return true; 
            }

            // The local custom ratings file is tried first; if it has no complete entry for the
            // part number, the user-added file is tried.
            this.Filter = CustomRatingTableRepo.GetFilterData(PCData.appData + @"\User Average Calibration Tables\CUSTOMS\Ratings.xml",
                filterPartNumber);
            if ( !this.Filter.IsFilterCustomDataComplete()) 
            {
                this.Filter = CustomRatingTableRepo.GetFilterData(PCData.appData + @"\User Average Calibration Tables\CUSTOMS\USER_ADDED_CUSTOM_FILTERS\Ratings.xml",
                filterPartNumber);
            }
            
            // Either Ratings.xml lookup counts as custom only when its data is complete.
            if (this.Filter.IsFilterCustomDataComplete())
            {
                
                this.IsCustomFilter = true;
                
                return true; 
            }

            // Fallback for standard part numbers; IsCustomFilter stays false.
            return this.Filter.ParseModel(filterPartNumber);
        }

        /// <summary>
        /// Each scalar gets write, read, write in that order with no waits, so the board receives
        /// the value twice with a read queued in between.
        /// </summary>
        public void UpdateRMSGains()
        {
            Console.WriteLine("Writing RMS gains to the PQConnect board");
            this.data.ParamTable.EnqueueWriteParam(ParamMap.V_LINE_RMS_SCALAR, 437);
            this.data.ParamTable.EnqueueReadParam(ParamMap.V_LINE_RMS_SCALAR, true);
            this.data.ParamTable.EnqueueWriteParam(ParamMap.V_LINE_RMS_SCALAR, 437);

            this.data.ParamTable.EnqueueWriteParam(ParamMap.V_LOAD_RMS_SCALAR, 437);
            this.data.ParamTable.EnqueueReadParam(ParamMap.V_LOAD_RMS_SCALAR, true);
            this.data.ParamTable.EnqueueWriteParam(ParamMap.V_LOAD_RMS_SCALAR, 437);

            this.data.ParamTable.EnqueueWriteParam(ParamMap.I_LINE_RMS_SCALAR, 128);
            this.data.ParamTable.EnqueueReadParam(ParamMap.I_LINE_RMS_SCALAR, true);
            this.data.ParamTable.EnqueueWriteParam(ParamMap.I_LINE_RMS_SCALAR, 128);

            this.data.ParamTable.EnqueueWriteParam(ParamMap.I_LOAD_RMS_SCALAR, 128);
            this.data.ParamTable.EnqueueReadParam(ParamMap.I_LOAD_RMS_SCALAR, true);
            this.data.ParamTable.EnqueueWriteParam(ParamMap.I_LOAD_RMS_SCALAR, 128);
        }

        /// <summary>
        /// Custom filters load the named parameter sheet, optionally from the network; standard
        /// filters load the write set for the selected rated power.
        /// </summary>
        public Dictionary<int, int> GetRatingTable(bool FromEVDARIANetwork = false)
        {
            Dictionary<int, int> LocalRatingTable = new Dictionary<int, int>();
            if (IsCustomFilter)
            {
                LocalRatingTable = CustomParameterSheetRepo.GetCustomParameterSheet(this.Filter.customParameterSheet,FromEVDARIANetwork);
            }
            else
            {
                LocalRatingTable = Filter.cptLocalSelection.LoadWriteValueSet(this.Filter.ratedPower);
            }
            return LocalRatingTable;
        }

        public void ReadAverageCalData()
        {
            // Read average calibration data
            this.data.ParamTable.EnqueueReadParam(ParamMap.I_LINE_EST_A_SCALAR, true);
            // Each read is queued with a 1 ms pause between them.
            Thread.Sleep(1);
            this.data.ParamTable.EnqueueReadParam(ParamMap.I_LINE_EST_B_SCALAR, true);
            Thread.Sleep(1); 
            this.data.ParamTable.EnqueueReadParam(ParamMap.I_LINE_EST_C_SCALAR, true);
            Thread.Sleep(1); 

            this.data.ParamTable.EnqueueReadParam(ParamMap.I_TUNE_EST_A_SCALAR, true);
            Thread.Sleep(1);
            this.data.ParamTable.EnqueueReadParam(ParamMap.I_TUNE_EST_B_SCALAR, true);
            Thread.Sleep(1);
            this.data.ParamTable.EnqueueReadParam(ParamMap.I_TUNE_EST_C_SCALAR, true);
            Thread.Sleep(1);

            // Clear failed reads.
            if (this.data.ParamTable[ParamMap.I_LINE_EST_A_SCALAR].Value == 6000 || 
                this.data.ParamTable[ParamMap.I_LINE_EST_B_SCALAR].Value == 6000 ||
                this.data.ParamTable[ParamMap.I_LINE_EST_C_SCALAR].Value == 6000)
            {
                // If any line scalar still holds 6000 after the reads, all three line scalars are
                // read again with the false flag.
                this.data.ParamTable.EnqueueReadParam(ParamMap.I_LINE_EST_A_SCALAR, false);
                this.data.ParamTable.EnqueueReadParam(ParamMap.I_LINE_EST_B_SCALAR, false);
                this.data.ParamTable.EnqueueReadParam(ParamMap.I_LINE_EST_C_SCALAR, false);
            }

            // Same retry rule for the tune scalars, keyed on the value 4000.
            if (this.data.ParamTable[ParamMap.I_TUNE_EST_A_SCALAR].Value == 4000 || 
                this.data.ParamTable[ParamMap.I_TUNE_EST_B_SCALAR].Value == 4000 ||
                this.data.ParamTable[ParamMap.I_TUNE_EST_C_SCALAR].Value == 4000)
            {
                this.data.ParamTable.EnqueueReadParam(ParamMap.I_TUNE_EST_A_SCALAR, false);
                this.data.ParamTable.EnqueueReadParam(ParamMap.I_TUNE_EST_B_SCALAR, false);
                this.data.ParamTable.EnqueueReadParam(ParamMap.I_TUNE_EST_C_SCALAR, false);
            }
        }

        // Write the Average Cal Data to the PQConnect board 
        private void WriteAverageCalData()
        {
            // Maps the six known scalar names to parameters; any other key is only logged, not
            // written.
            var parameterDictionary = AverageCalReader.GetAverageCalData();

            foreach (var pair in parameterDictionary)
            {
                switch (pair.Key)
                {
                    case "I_LINE_EST_A_SCALAR":
                        // Writes are queued without waiting; ReadAverageCalData afterwards
                        // refreshes the table's copies.
                        this.data.ParamTable.EnqueueWriteParam(ParamMap.I_LINE_EST_A_SCALAR, pair.Value);
                        break;
                    case "I_LINE_EST_B_SCALAR":
                        this.data.ParamTable.EnqueueWriteParam(ParamMap.I_LINE_EST_B_SCALAR, pair.Value);
                        break;
                    case "I_LINE_EST_C_SCALAR":
                        this.data.ParamTable.EnqueueWriteParam(ParamMap.I_LINE_EST_C_SCALAR, pair.Value);
                        break;
                    case "I_TUNE_EST_A_SCALAR":
                        this.data.ParamTable.EnqueueWriteParam(ParamMap.I_TUNE_EST_A_SCALAR, pair.Value);
                        break;
                    case "I_TUNE_EST_B_SCALAR":
                        this.data.ParamTable.EnqueueWriteParam(ParamMap.I_TUNE_EST_B_SCALAR, pair.Value);
                        break;
                    case "I_TUNE_EST_C_SCALAR":
                        this.data.ParamTable.EnqueueWriteParam(ParamMap.I_TUNE_EST_C_SCALAR, pair.Value);
                        break;
                    default:
                        Console.WriteLine("Key {0} , Value {1} \n", pair.Key, pair.Value);
                        break;
                }
            }

            // Clearing the shared dictionary after writing means a later read of average data
            // needs a fresh CheckIfAverageCalDataExist first.
            AverageCalReader.ClearParameterDict(); 
        }

        // Check if the Filter's Rating table is loaded and matches the one in EEPROM 
        public bool CheckIfFiltersRatingTableExist(string model)
        {
            // Queues reads of the board's model, rated current, voltage and frequency before the
            // local checks, so those values are fresh for later comparisons.
            this.data.ParamTable.EnqueueReadParam(ParamMap.DSP_MODEL_NUM_RO, false);
            this.data.ParamTable.EnqueueReadParam(ParamMap.RATED_CURRENT, false);
            this.data.ParamTable.EnqueueReadParam(ParamMap.RATED_VOLTAGE_RO, false);
            this.data.ParamTable.EnqueueReadParam(ParamMap.RATED_FREQUENCY_RO, false);

            // The check used depends only on IsCustomFilter, set by GetFilterData; the model
            // argument is passed along.
            if (this.IsCustomFilter)
            {
                return this.InsanityCheckforCustomFilters(model);
            }
            else
            {
                return this.InsanityChecksforNonCustomFilters(model);
            }

        }

        // Non Custom Rating table Insanity Checks (Checks if the str loading and stuff works right on the local machine) 
        private bool InsanityChecksforNonCustomFilters(string model)
        {
            // Re-parses the stored part number, then loads the local parameter table for that
            // type, frequency and voltage from the folder named after the board's software
            // revision.
            if (!this.Filter.ParseModel(this.Filter.filterPN))
            {
                return false;
            }
            Console.WriteLine(this.Filter.type, this.Filter.ratedFrequency, this.Filter.ratedVoltage);
            string localRev = PCData.paramTables + @"\" + GetPQconnectRev().ToString();

            if (!this.Filter.loadLocalParamTable(this.Filter.type, this.Filter.ratedFrequency, this.Filter.ratedVoltage, localRev))
            {
                return false;
            }
            // The selected rated power must be one of the ratings available for that frequency and
            // voltage.
            if (!this.Filter.getAvailableRatings(this.Filter.ratedFrequency, this.Filter.ratedVoltage).Contains(this.Filter.ratedPower))
            {
                return false;
            }

            Console.WriteLine("Sanity Check Succesfull\n");
            Console.WriteLine("Loading Rating Tables\n");
            // Voltage goes through VoltageInt and frequency through int.TryParse; a parse failure
            // leaves 0, which fails the check below.
            int ratedVoltage = this.Filter.VoltageInt(this.Filter.ratedVoltage);
            int ratedFrequency;
            int.TryParse(this.Filter.ratedFrequency, out ratedFrequency);

            if (ratedFrequency != 0 && ratedVoltage != 0)
            {
                // The lookup table is loaded only once per parameter table, and uses the board's
                // rated frequency from the table rather than the parsed value.
                if (!this.data.ParamTable.IsRatingTableLoaded)
                {
                    this.data.ParamTable.LoadLookUpTable(ratedVoltage, this.data.ParamTable[ParamMap.RATED_FREQUENCY].Value);
                }
            }
            else
            {
                // Either value being 0 fails the check even though the earlier steps passed.
                return false;
            }

            return true;
        }

        // Custom Rating table Insanity Checks (Checks if the str loading and stuff works right on the local machine) 
        private bool InsanityCheckforCustomFilters(string model)
        {
            Console.WriteLine("checking if the Custom Filter is still valid");
            
            // Valid only when the custom data is complete and the named sheet file exists in the
            // local sheet folder.
            if (!this.Filter.IsFilterCustomDataComplete())
            {
                return false; 
            }
            if (!File.Exists(@CustomParameterSheetRepo.CustomParameterSheetFilePath + @"\" + this.Filter.customParameterSheet + ".txt"))
            {
                return false; 
            }
            return true;
        }

        // Method to read a newly added Users Filter
        public bool ReadAddedCustomSheet(string filepath)
        {
            // Set by the repository; only sheets carrying a PCB number are accepted.
            bool hasPCBNumber;
            addedFilter = CustomParameterSheetRepo.ReadAddedCustomSheet(filepath, out hasPCBNumber);
            if (hasPCBNumber)
            {
                string filename = Path.GetFileName(filepath);
                // Drops the last four characters of the file name, so "ABC123.txt" becomes
                // "ABC123".
                addedFilter.PART_NUMBER_VALUE = filename.Substring(0, filename.Length - 4);
                // The sheet is copied into the local sheet folder only when its filter number is
                // not already a choice; either way the call returns true.
                if (!FullList.Contains(addedFilter.FILTER_NUMBER_VALUE))
                {
                    CustomParameterSheetRepo.WriteCustomParameterSheet(filepath, CustomParameterSheetRepo.CustomParameterSheetFilePath 
                        + @"\" + filename);
                }

                return true;
            }
            return false;
        }

        //Method to check if the average Cal data is valid 
        public CalibratorAverageErrorCode CheckIfAverageCalDataExist()
        {
        
            // Voltage is converted with VoltageInt and passed to the reader as a string together
            // with type and frequency to locate the XML file.
            int ratedVoltage = this.Filter.VoltageInt(this.Filter.ratedVoltage);
            string filepath;
            bool xmlAcquired = AverageCalReader.CheckFile(this.Filter.type, ratedVoltage.ToString(), this.Filter.ratedFrequency, out filepath);

            // Xml file path does not exist.
            if (!xmlAcquired)
            {
                // A missing file is reported as UNKNOWN_ERROR; the rated current is left untouched
                // in that case.
                return CalibratorAverageErrorCode.UNKNOWN_ERROR;
            }
            Console.WriteLine("file path = " + filepath );
            // Standard filters always, and custom filters without a rated current, take it from
            // the rating table entry at the rated current register's address.
            if (!IsCustomFilter || string.IsNullOrEmpty(this.Filter.ratedCurrent))
            {
                
                int ratedCurrentAddr = data.ParamTable[ParamMap.RATED_CURRENT].Address;
                int ratedCurrent = this.Filter.GetValueFromRatingTableAddresKey(this.Filter.ratedPower, ratedCurrentAddr);
                // Side effect: this overwrites Filter.ratedCurrent, which later checks reuse.
                this.Filter.ratedCurrent = ratedCurrent.ToString();
            }

            // The checksum check is tied to the rated current string, so a different current gives
            // a different result for the same file.
            return AverageCalReader.CheckSumXMLFile(filepath, this.Filter.ratedCurrent);
        }

        //Method to write the FIlter Information to the PQConnect board 
        public void WriteFilterInfo(Mode type)
        {
            Console.WriteLine("Writing Filter Infomration to PQconnect board");
            int ratedVoltage;
            // TryParse leaves 0 when the filter's voltage or frequency text is not a plain
            // integer, and 0 is then written to the board.
            int.TryParse(this.Filter.ratedVoltage, out ratedVoltage);

            int ratedFrequency;
            int.TryParse(this.Filter.ratedFrequency, out ratedFrequency);
            int modelNumber;

            // CT mode asks ModelSelect for the CT variant of the model number; every other mode
            // uses the default lookup.
            if (type == Mode.CT)
            {
                modelNumber = ModelSelect.ModelIntGet(this.Filter.type, Mode.CT);
            }
            else
            {
                modelNumber = ModelSelect.ModelIntGet(this.Filter.type);
            }
            this.data.ParamTable.EnqueueWriteParam(ParamMap.DSP_MODEL_NUM, modelNumber);
            this.data.ParamTable.EnqueueReadParam(ParamMap.DSP_MODEL_NUM, true);

            this.data.ParamTable.EnqueueWriteParam(ParamMap.RATED_FREQUENCY, ratedFrequency);
            this.data.ParamTable.EnqueueReadParam(ParamMap.RATED_FREQUENCY, true);

            // Voltage is written in scaled units, for example 480 times the voltage scale factor.
            this.data.ParamTable.EnqueueWriteParam(ParamMap.RATED_VOLTAGE,
                ratedVoltage * (DataScale.GetScaleFactor(DataCategory.VOLTAGE)));
            this.data.ParamTable.EnqueueReadParam(ParamMap.RATED_VOLTAGE, true);


            // Compares against the read-only copies as the table holds them now and, on mismatch,
            // queues the write and read again; none of these writes are awaited.
            if (this.data.ParamTable[ParamMap.RATED_FREQUENCY_RO].Value != ratedFrequency)
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.RATED_FREQUENCY, ratedFrequency);
                this.data.ParamTable.EnqueueReadParam(ParamMap.RATED_FREQUENCY, true);
            }
            if (this.data.ParamTable[ParamMap.RATED_VOLTAGE_RO].Value !=
                ratedVoltage * (DataScale.GetScaleFactor(DataCategory.VOLTAGE)))
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.RATED_VOLTAGE,
                ratedVoltage * (DataScale.GetScaleFactor(DataCategory.VOLTAGE)));
                this.data.ParamTable.EnqueueReadParam(ParamMap.RATED_VOLTAGE, true);
            }
            // Validate the DSP model Num 
            if (this.data.ParamTable[ParamMap.DSP_MODEL_NUM].Value != modelNumber)
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.DSP_MODEL_NUM, modelNumber);
                this.data.ParamTable.EnqueueReadParam(ParamMap.DSP_MODEL_NUM, true);
            }
        }

        /// <summary>
        /// Static handler: logs the signal time on a worker task, then disables the shared timer
        /// after the task completes.
        /// </summary>
        private static async void OnTimedEvent(Object source, System.Timers.ElapsedEventArgs e)
        {
             await Task.Run((Action)(() =>
            {
                Console.WriteLine("The Elapsed event was raised at {0:HH:mm:ss.fff}", e.SignalTime);
            }));
            timer.Enabled = false; 
        }
        /// <summary>
        /// Order: RMS gains, filter info, rating-table checks (which may load the lookup table),
        /// then the rating sheet, then optional average calibration. Returns false if the sheet is
        /// empty or average calibration is requested and fails either check.
        /// </summary>
        public bool WriteDataToPQconnectBoard(string model, Mode type, bool writeAverageCal)
        {
            this.UpdateRMSGains();

            this.WriteFilterInfo(type);

            //Write rest of rating table data
            Console.WriteLine("writing Rating table data");
            Dictionary<int, int> ParamterSheet = new Dictionary<int, int>();
            Console.WriteLine("Is Filter Custom??? - " + IsCustomFilter.ToString());
            // The boolean result is not used; the call is made for its queued reads and for
            // loading the lookup table.
            this.CheckIfFiltersRatingTableExist(model);
            
            if (this.IsCustomFilter)
            {
                ParamterSheet = CustomParameterSheetRepo.GetCustomParameterSheet(Filter.customParameterSheet);
            }
            else
            {
                ParamterSheet = Filter.cptLocalSelection.LoadWriteValueSet(this.Filter.ratedPower);
            }

            // Pauses 1.5 s before the sheet writes start.
            Thread.Sleep(1500);
            Console.WriteLine("writeValueSet count: " + ParamterSheet.Count.ToString());

            if (ParamterSheet.Count > 0)
            {
                foreach (var pair in ParamterSheet)
                {
                    // Each sheet entry is written by address, given a 100 ms pause, waited on
                    // until a status arrives, then read back.
                    this.data.ParamTable.EnqueueWriteParam(pair.Key, pair.Value, true);
                    Thread.Sleep(100);
                    do { } while (this.data.ParamTable[pair.Key].IsWriteSuccessful == 0);
                    this.data.ParamTable.EnqueueReadParam(pair.Key, false);
                    
                    Console.WriteLine(pair.Key.ToString() + "\t" + pair.Value + "\n");
                }

                // A 1 s pause after the last sheet write before average calibration starts.
                Thread.Sleep(1000);

                if (writeAverageCal == true)
                {
                    //This is if we are to load in an average Cal 
                    AverageCalReader.ClearParameterDict();
                    
                    // Average data is written only if both the file checksum and the scalar check
                    // return OKAY; otherwise the method falls through to false.
                    if (this.CheckIfAverageCalDataExist() == CalibratorAverageErrorCode.OKAY)
                    {
                       if (AverageCalReader.CheckParameterScalars() == CalibratorAverageErrorCode.OKAY)
                        {
                            this.WriteAverageCalData();
                            // Reading back right after writing refreshes the table's copies of the
                            // six scalars.
                            this.ReadAverageCalData();
                            return true;
                        }
              
                    }
                }
                else
                {
                    return true; 
                }
            }
            return false; 
        }

        /// <summary>
        /// Blocks until the write reports a status, then queues a refresh read.
        /// </summary>
        public void SetSystemMagCallibration(int value)
        {
            this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_MAG_CAL_ENABLE, value);

            do { } while (this.data.ParamTable[ParamMap.SYS_MAG_CAL_ENABLE].IsWriteSuccessful == 0);
            this.data.ParamTable.EnqueueReadParam(ParamMap.SYS_MAG_CAL_ENABLE, false);
        }

        public bool GetSystemMagCallibration()
        {
            
            // Any non-zero value counts as enabled.
            if (this.data.ParamTable[ParamMap.SYS_MAG_CAL_ENABLE].Value == 0)
            {
                return false; 
            }
            return true; 
        }

        public int GetCalibrationTimer()
        {
            // Returns the table's copy, which may predate the read just queued.
            this.data.ParamTable.EnqueueReadParam(ParamMap.SYS_NULL_TMR, false);
            return this.data.ParamTable[ParamMap.SYS_NULL_TMR].Value; 
        }

        /// <summary>
        /// Meant to be polled: once null calibration is enabled and its timer is above 0, it queues
        /// a write of 0 to the enable without waiting.
        /// </summary>
        public void PollPcbMagCalibration() 
        {
            if ( data.ParamTable[ParamMap.SYS_NULL_EN].Value != 0 
                && data.ParamTable[ParamMap.SYS_NULL_TMR].Value > 0)
            {
                data.ParamTable.EnqueueWriteParam(ParamMap.SYS_NULL_EN,0);
            }
        }

        /// <summary>
        /// Blocking write of the null-calibration enable followed by a refresh read.
        /// </summary>
        public void SetPCBCalibration(int value)
        {
            this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_NULL_EN, value);
            do { } while (this.data.ParamTable[ParamMap.SYS_NULL_EN].IsWriteSuccessful == 0);
            this.data.ParamTable.EnqueueReadParam(ParamMap.SYS_NULL_EN, false);
        }

        public void SetCT(bool enableBit)
        {
            // Both tune scalars for A and C are set to 0x800 before the CT mode changes, in either
            // branch; these writes are not awaited.
            this.data.ParamTable.EnqueueWriteParam(ParamMap.I_TUNE_SCALAR_A, 0x800);
            this.data.ParamTable.EnqueueWriteParam(ParamMap.I_TUNE_SCALAR_C, 0x800);
            this.data.ParamTable.EnqueueReadParam(ParamMap.I_TUNE_SCALAR_A, false);
            this.data.ParamTable.EnqueueReadParam(ParamMap.I_TUNE_SCALAR_C, false);

            if (enableBit)
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.CT_ENABLE, (int)CTCouplingMode.ENABLE);
                do { } while (this.data.ParamTable[ParamMap.CT_ENABLE].IsWriteSuccessful == 0);
                this.data.ParamTable.EnqueueReadParam(ParamMap.CT_ENABLE, false);
                // Enabling stores a raw ratio of 50, which GetCTsRatio reports as 500, the first
                // of the ratio options; disabling stores 0.
                this.data.ParamTable.EnqueueWriteParam(ParamMap.CT_RATIO, 50);
                do { } while (this.data.ParamTable[ParamMap.CT_RATIO].IsWriteSuccessful == 0);
                this.data.ParamTable.EnqueueReadParam(ParamMap.CT_RATIO, false);
            }
            else
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.CT_ENABLE, (int)CTCouplingMode.DISABLE);
                do { } while (this.data.ParamTable[ParamMap.CT_ENABLE].IsWriteSuccessful == 0);
                this.data.ParamTable.EnqueueReadParam(ParamMap.CT_ENABLE, false);
                this.data.ParamTable.EnqueueWriteParam(ParamMap.CT_RATIO, 0);
                do { } while (this.data.ParamTable[ParamMap.CT_RATIO].IsWriteSuccessful == 0);
                this.data.ParamTable.EnqueueReadParam(ParamMap.CT_RATIO, false);
            }
        }

        public CTStatus GetCTStatus()
        {
            // Cached enable value cast to the status enum.
            return (CTStatus)this.data.ParamTable[ParamMap.CT_ENABLE].Value;
        }

        /// <summary>
        /// The board stores the ratio divided by 10; the division is integer before conversion, so
        /// 1500 becomes 150 and 1234 becomes 123.
        /// </summary>
        public void SetCTsRatio(int CTRatio)
        {
            float ratio = CTRatio/10;

            this.data.ParamTable.EnqueueWriteParam(ParamMap.CT_RATIO, (int)ratio);
            do { } while (this.data.ParamTable[ParamMap.CT_RATIO].IsWriteSuccessful == 0);
            
            this.data.ParamTable.EnqueueReadParam(ParamMap.CT_RATIO, false);
        }
        public int GetCTsRatio()
        {
            // Multiplies back by 10, so a stored 150 reads as 1500; a value set as 1234 comes back
            // as 1230.
            return this.data.ParamTable[ParamMap.CT_RATIO_RO].Value * 10;
        }
        /// <summary>
        /// Parsing stops at the first failure because of the &amp;&amp; chain, and nothing is
        /// written then. Once all three parse, the same A, B and C values are written to both the
        /// line and tune calibration registers.
        /// </summary>
        public bool SetRMSCurrentValues(string aRaw, string bRaw, string cRaw)
        {
            bool isValid = true;
            int aCalVal = 0;
            int bCalVal = 0;
            int cCalVal = 0;

            // Get the numerical values
            isValid = parseCurrentVal(aRaw, out aCalVal) && 
                      parseCurrentVal(bRaw, out bCalVal) &&
                      parseCurrentVal(cRaw, out cCalVal);

            // Write the values to the parameters.
            if (isValid)
            {
                // Each write waits for a status; later writes still run after an earlier one
                // fails, but the result stays false unless every status is exactly 1.
                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_I_LINE_CAL_A, aCalVal);
                do { } while (this.data.ParamTable[ParamMap.SYS_I_LINE_CAL_A].IsWriteSuccessful == 0);
                isValid = isValid && (this.data.ParamTable[ParamMap.SYS_I_LINE_CAL_A].IsWriteSuccessful == 1);

                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_I_LINE_CAL_B, bCalVal);
                do { } while (this.data.ParamTable[ParamMap.SYS_I_LINE_CAL_B].IsWriteSuccessful == 0);
                isValid = isValid && (this.data.ParamTable[ParamMap.SYS_I_LINE_CAL_B].IsWriteSuccessful == 1);

                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_I_LINE_CAL_C, cCalVal);
                do { } while (this.data.ParamTable[ParamMap.SYS_I_LINE_CAL_C].IsWriteSuccessful == 0);
                isValid = isValid && (this.data.ParamTable[ParamMap.SYS_I_LINE_CAL_C].IsWriteSuccessful == 1);

                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_I_TUNE_CAL_A, aCalVal);
                do { } while (this.data.ParamTable[ParamMap.SYS_I_TUNE_CAL_A].IsWriteSuccessful == 0);
                isValid = isValid && (this.data.ParamTable[ParamMap.SYS_I_TUNE_CAL_A].IsWriteSuccessful == 1);

                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_I_TUNE_CAL_B, bCalVal);
                do { } while (this.data.ParamTable[ParamMap.SYS_I_TUNE_CAL_B].IsWriteSuccessful == 0);
                isValid = isValid && (this.data.ParamTable[ParamMap.SYS_I_TUNE_CAL_B].IsWriteSuccessful == 1);

                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_I_TUNE_CAL_C, cCalVal);
                do { } while (this.data.ParamTable[ParamMap.SYS_I_TUNE_CAL_C].IsWriteSuccessful == 0);
                isValid = isValid && (this.data.ParamTable[ParamMap.SYS_I_TUNE_CAL_C].IsWriteSuccessful == 1);
            }

            return isValid;
        }

        /// <summary>
        /// Parses with the invariant culture, so "12.5" is read with a dot decimal point on any
        /// machine; on failure result is -1.
        /// </summary>
        private bool parseCurrentVal(string str, out int result)
        {
            result = -1;
            double x;

            if (!double.TryParse(str, NumberStyles.Number, CultureInfo.InvariantCulture, out x))
            {
                return false;
            }

            // The current scale factor depends on the board's software version, so the same input
            // can give different raw values on different firmware.
            x *= DataScale.GetScaleFactor(DataCategory.CURRENT, data.ParamTable[ParamMap.DSP_SW_VER].Value);
            // Math.Round uses round-half-to-even by default, so a scaled 12.5 becomes 12 and 13.5
            // becomes 14.
            result = (int)Math.Round(x);
            return true;
        }

        /// <summary>
        /// Six status bits, one per channel, must all be set and nothing else: the status must
        /// equal 0x3F (63) and the null timer must read 0.
        /// </summary>
        public bool IsBoardUnitCalibrated()
        {
            // Read the PCB_CAL_STATUS 
            bool[] phaseNullIsDone = new Boolean[6];

            // Cached status; no read is queued for it here.
            int isPhaseCalibratedstatus = this.data.ParamTable[ParamMap.SYS_MAG_CAL_STATUS].Value;

            phaseNullIsDone[0] = (isPhaseCalibratedstatus & 0x01) == 1;
            phaseNullIsDone[1] = (isPhaseCalibratedstatus & 0x02) == 2;
            phaseNullIsDone[2] = (isPhaseCalibratedstatus & 0x04) == 4;
            phaseNullIsDone[3] = (isPhaseCalibratedstatus & 0x08) == 8;
            phaseNullIsDone[4] = (isPhaseCalibratedstatus & 0x10) == 0x10;
            phaseNullIsDone[5] = (isPhaseCalibratedstatus & 0x20) == 0x20;
            for (int i = 0; i < phaseNullIsDone.Length; i++)
            {
                Console.Write("Ch" + i + phaseNullIsDone[i].ToString() + Environment.NewLine);
            }
            // GetCalibrationTimer is called twice, each time queueing a read; the value compared
            // is the second one, which may differ from the one logged.
            Console.WriteLine("Calibration Timer: " + this.GetCalibrationTimer().ToString());
            if (GetCalibrationTimer() == 0 && isPhaseCalibratedstatus == 0x3F)
            {
                return true; 
            }

            return false;
        }

        public bool SetAdjustments()
        {
            // Write the current and voltage THD offsets 
            this.data.ParamTable.EnqueueWriteParam(ParamMap.I_THD_OFFSET, (int)(0.0 * DataScale.GetScaleFactor(DataCategory.THD)));
            // The current THD offset is written as 0, and a status of -1 stops the method before
            // the voltage offset is written.
            do { } while (this.data.ParamTable[ParamMap.I_THD_OFFSET].IsWriteSuccessful == 0);

            if (this.data.ParamTable[ParamMap.I_THD_OFFSET].IsWriteSuccessful == -1)
            {
                return false; 
            }
            // 0.3 times the THD scale factor is truncated by the cast; any non -1 status counts as
            // success.
            this.data.ParamTable.EnqueueWriteParam(ParamMap.V_THD_OFFSET, (int)(0.3 * DataScale.GetScaleFactor(DataCategory.THD)));
            do { } while (this.data.ParamTable[ParamMap.V_THD_OFFSET].IsWriteSuccessful == 0);
            if (this.data.ParamTable[ParamMap.V_THD_OFFSET].IsWriteSuccessful == -1)
            {
                return false;
            }

            return true;
        }

        public string GetCurrentTHDOffsets()
        {
            // Converts back from raw units with one decimal place; for example a raw 3 over a
            // factor of 10 shows as "0.3%".
            double outval = (double)this.data.ParamTable[ParamMap.I_THD_OFFSET].Value / (double)(DataScale.GetScaleFactor(DataCategory.THD));
            return String.Format("{0:0.0}%", outval);
        }

        public string GetVoltageTHDOffsets()
        {
            double outval = (double)this.data.ParamTable[ParamMap.V_THD_OFFSET].Value / (double)(DataScale.GetScaleFactor(DataCategory.THD));
            return String.Format("{0:0.0}%", outval);
        }

        /// <summary>
        /// Clears the reader's dictionary, checks the average file, then queues reads of the board
        /// scalars even when the check fails; ranges are built only on OKAY.
        /// </summary>
        public CalibratorAverageErrorCode RangeCheckCalibrationData(out List<AverageCalibrationRange> RangeAverages)
        {
            RangeAverages = new List<AverageCalibrationRange>();
            AverageCalReader.ClearParameterDict();
            CalibratorAverageErrorCode ErrorCode = this.CheckIfAverageCalDataExist();
            this.ReadAverageCalData();
            if (ErrorCode == CalibratorAverageErrorCode.OKAY)
            {
                IDictionary<string,int> averageData = AverageCalReader.GetAverageCalData();
                IDictionary<string, int> StdReadings = AverageCalReader.GetStdCalData();
                AverageCalibrationRange rangeAverage = new AverageCalibrationRange();
                foreach (KeyValuePair<string,int> value in averageData )
                {
                    Console.WriteLine(value.Key + value.Value);
                    if (StdReadings.ContainsKey(value.Key))
                    {
                        double min;
                        double max;

                        // A standard deviation of 0 or less falls back to ±25% of the average; for
                        // example average 1000 gives 750 to 1250.
                        if(StdReadings[value.Key] <= 0 )
                        {
                           max = averageData[value.Key] + averageData[value.Key] * 0.25;
                           min = averageData[value.Key] - averageData[value.Key] * 0.25;
                        }
                        else if ( value.Key == "I_LINE_EST_B_SCALAR")
                        {
                            // Line B uses ±4.5 deviations, so average 1000 with deviation 20 gives
                            // 910 to 1090; other keys use ±4, giving 920 to 1080.
                            max = averageData[value.Key] + 4.5 * StdReadings[value.Key];
                            min = averageData[value.Key] - 4.5 * StdReadings[value.Key];

                        }
                        else
                        {
                            max = averageData[value.Key] + 4 * StdReadings[value.Key];
                            min = averageData[value.Key] - 4 * StdReadings[value.Key];

                        }

                        // The board value is looked up by the same string key, from the table's
                        // copy, which may predate the reads just queued.
                        int readValue = this.data.ParamTable[value.Key].Value;
                        rangeAverage = new AverageCalibrationRange(value.Key, min, max, readValue);
                        rangeAverage.CheckRange();
                        // Only keys with a standard reading add a range entry.
                        RangeAverages.Add(rangeAverage);
                    }
                }
            }
            return ErrorCode;
        }

        public bool RatedVoltageCheck(int voltage)
        {
            // Bounds are inclusive, so 208 and 690 both pass.
            if(voltage < this.ratedVoltageMin || voltage > this.ratedVoltageMax)
            {
                return false; 
            }
            return true; 
        }

        public bool RatedFrequencyCheck(int frequency)
        {
            // Only 50 and 60 are accepted.
            if (frequency == 60 || frequency == 50)
            {
                return true;
            }
            return false; 
        }

        /// <summary>
        /// Steps the current THD offset by one raw unit up or down from the table's value just
        /// after queueing a read, then queues another read; nothing is awaited.
        /// </summary>
        public void AdjustITHD(bool IncreaseOrDecrease)
        {
            this.data.ParamTable.EnqueueReadParam(ParamMap.I_THD_OFFSET, true);
            int THDValue = this.data.ParamTable[ParamMap.I_THD_OFFSET].Value;
            if (IncreaseOrDecrease) // true == increase 
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.I_THD_OFFSET, THDValue+=1);
            }
            else
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.I_THD_OFFSET, THDValue-=1);
            }
            this.data.ParamTable.EnqueueReadParam(ParamMap.I_THD_OFFSET, true);
        }

        /// <summary>
        /// Same one-step adjustment as AdjustITHD applied to the voltage offset.
        /// </summary>
        public void AdjustVTHD(bool IncreaseOrDecrease)
        {
            this.data.ParamTable.EnqueueReadParam(ParamMap.V_THD_OFFSET, true);
            int THDValue = this.data.ParamTable[ParamMap.V_THD_OFFSET].Value;
            if (IncreaseOrDecrease) // true == increase 
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.V_THD_OFFSET, THDValue+=1);
            }
            else
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.V_THD_OFFSET, THDValue-=1);
            }
            this.data.ParamTable.EnqueueReadParam(ParamMap.V_THD_OFFSET, true);
        }

        /// <summary>
        /// Both branches block on the write status and then queue a refresh read; only the value, 1
        /// or 0, differs.
        /// </summary>
        public void SetContactorReset(bool reset)
        {
            if (reset)
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_RESET, 1);
                do { } while (this.data.ParamTable[ParamMap.SYS_RESET].IsWriteSuccessful == 0);
                this.data.ParamTable.EnqueueReadParam(ParamMap.SYS_RESET, false);
            }
            else
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_RESET, 0);
                do { } while (this.data.ParamTable[ParamMap.SYS_RESET].IsWriteSuccessful == 0);
                this.data.ParamTable.EnqueueReadParam(ParamMap.SYS_RESET, false);
            }
        }
        //Write test parameters to the PQ board 
        public void WriteTestParameters(uint testVoltage , uint testFrequency)
        {
            // Voltage is stored scaled by the voltage factor and frequency unscaled, matching how
            // GetTestVoltage and GetTestFrequency read them back.
            this.data.ParamTable.EnqueueWriteParam(ParamMap.TEST_VOLTAGE, (int)(testVoltage) * DataScale.GetScaleFactor(DataCategory.VOLTAGE));
            this.data.ParamTable.EnqueueWriteParam(ParamMap.TEST_FREQUENCY, (int)(testFrequency));
            this.data.ParamTable.EnqueueReadParam(ParamMap.TEST_VOLTAGE, true);
            this.data.ParamTable.EnqueueReadParam(ParamMap.TEST_FREQUENCY, true);
        }
    }

}
