/*
 * Sets up and calibrates a harmonic filter controller board by reading and writing entries of the
 * shared parameter table held in PCData. Reads and writes are queued through data.ParamTable, and
 * many setters busy-wait until the entry's IsWriteSuccessful leaves 0 before queuing a read-back.
 * Filter selection comes first: GetFilterData and the sanity checks fill the shared Filter and
 * IsCustomFilter fields. WriteDataToPQconnectBoard then uses those fields to push RMS gains,
 * filter ratings, the rating table and, optionally, average calibration data. The remaining
 * methods read status, convert scaled board values to display strings, and adjust contactor,
 * thermal switch, CT, THD offset and magnitude calibration settings.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Text.RegularExpressions;
using System.IO;
using System.Xml.Serialization;

using PassiveControllerLogic;
using PassiveControllerData;
using PassiveControllerEntities;

using System.Threading.Tasks;
using System.Reflection.Emit;

using ParameterManager;
using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.Forms.MessageBox;
using Button = System.Windows.Forms.Button;
using Mode = PassiveControllerEntities.Mode;
using System.Timers;


namespace PassiveControllerInterface
{
    /// <summary>
    /// Holds the selected filter and the calibration state for one connected board. Every method
    /// works on the same PCData and PCLogic instances passed to the constructor, so changes made
    /// here are visible to any other holder of that data.
    /// </summary>
    public class CommonCalibrationController
    {

        /// <summary>
        /// Shared parameter cache. It is indexed by ParamMap entries, where Value is the last
        /// cached value. The loops and checks in this class treat IsWriteSuccessful as 0 while a
        /// write is pending, 1 on success and -1 on failure.
        /// </summary>
        public PCData data;
        public PCLogic logic;
        /// <summary>
        /// Model list loaded from the application data folder at construction. Its Values are the
        /// model names offered by ModelSelectItemsUpdate.
        /// </summary>
        public ModelRatingMap mrmModels;
        /// <summary>
        /// Inclusive bounds used by RatedVoltageCheck: 208 and 690 pass, while 207 and 691 fail.
        /// </summary>
        public int ratedVoltageMin = 208;
        public int ratedVoltageMax = 690;
        /// <summary>
        /// Limits for test frequency and test voltage entries, kept read-only unlike the rated
        /// voltage bounds above.
        /// </summary>
        public readonly int testFrequencyMin = 0;
        public readonly int testFrequencyMax = 60;
        public readonly int testVoltageMin = 208;
        public readonly int testVoltageMax = 690;

        /// <summary>
        /// Six-digit range: 100000 is the smallest and 999999 the largest value inside it.
        /// </summary>
        public readonly int salesOrderNumberMin = 100000;
        public readonly int salesOrderNumberMax = 999999;



        /// <summary>
        /// Static, so one timer is shared by every instance, and each constructor call replaces it
        /// with a new 2000 ms timer.
        /// </summary>
        private static System.Timers.Timer timer = null;

        /// <summary>
        /// Model names rebuilt by ModelSelectItemsUpdate. ReadAddedCustomSheet checks it to decide
        /// whether an added sheet is new.
        /// </summary>
        public List<string> FullList = new List<string>();
        /// <summary>
        /// Starts false at construction and is set only by SetCalibrationCompleted; ClearData does
        /// not reset it.
        /// </summary>
        private Boolean UnitCalibrationCompleted;
        /// <summary>
        /// GetFilterData replaces this object wholesale, so a reference to the old Filter kept
        /// elsewhere no longer tracks the selection.
        /// </summary>
        public CustomFilterModel Filter;
        public CustomerAddedFilter addedFilter;
        /// <summary>
        /// Chooses which source is used for rating tables: the custom parameter sheet when true,
        /// the local rating selection when false.
        /// </summary>
        public Boolean IsCustomFilter;
        /// <summary>
        /// Tap gain cached when the controller is created; SetNewTapGain does not update it.
        /// </summary>
        public int PreviousTapCouplingGain;

        /// <summary>
        /// CT ratios in whole amps. All are multiples of 10, so SetCTsRatio's divide-by-10 and
        /// GetCTsRatio's multiply-by-10 round-trip exactly, for example 1500 to 150 and back to
        /// 1500.
        /// </summary>
        public int[] CTsRatioOptions = new int[] { 50, 100, 500, 1000, 1200, 1500, 1600, 2000, 2500, 3000, 3500, 5000 };

        /// <summary>
        /// Parameter set loaded from a custom JSON sheet, keyed by address. GetFilterData rebuilds
        /// it on every call.
        /// </summary>
        public Dictionary<int, Parameter> customRatingTable = new Dictionary<int, Parameter>();
        /// <summary>
        /// Whole-string match: "SN:12345678" and "SN:123456789" pass, while "SN:1234567" or any
        /// text with leading or trailing characters fails.
        /// </summary>
        private string PCBSerialNumberRegex = @"^SN:\d{8,9}$";
        public string PreviousPCBSerialNumber;

        /// <summary>
        /// Requires data.ParamTable to already hold I_TUNE_TAP_GAIN, because its value is captured
        /// here, and may queue a Bluetooth enable write during construction.
        /// </summary>
        public CommonCalibrationController(PCData data, PCLogic logic, CalibrationType CalType = new CalibrationType())
        {
            this.data = data;
            this.logic = logic;
            this.mrmModels = new ModelRatingMap(PCData.appData + "Model List.mrm");
           
            Filter = new CustomFilterModel();
            addedFilter = new CustomerAddedFilter();
            PreviousTapCouplingGain = data.ParamTable[ParamMap.I_TUNE_TAP_GAIN].Value;
            // Runs on every construction, so creating a controller queues a write if the cached
            // Bluetooth flag is not 1.
            EnableBluetooth();


            
            // Only the handler is attached here; OnTimedEvent turns the timer off after it fires,
            // so once enabled it fires once.
            timer = new System.Timers.Timer(2000);
            timer.Elapsed += OnTimedEvent;
            UnitCalibrationCompleted = false;
        }

        public void SetCalibrationCompleted()
        {
            UnitCalibrationCompleted = true;
        }
        public Boolean GetCalibrationCompleted()
        {
            return UnitCalibrationCompleted;
        }



        /// <summary>
        /// Wipes memory clean.  Called when user selects to use another unit.
        /// </summary>
        public void ClearData()
        {
            // Only the custom flag and Filter are reset; FullList, customRatingTable and the
            // calibration-completed flag keep their values.
            IsCustomFilter = false;
            Filter.ClearData();
        }



        /// <summary>
        /// Wipes clean all usercal data
        /// </summary>
        public void DeleteAllUnitCalData()
        {
            // Queues the command value 0xFF and then blocks the calling thread until the write's
            // status leaves 0, whether it ends as success or failure.
            this.data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, 0xFF);
            do
            { } while (this.data.ParamTable[ParamMap.PARAM_USER_CMD_REQ].IsWriteSuccessful == 0);// Wait while parameter is being written.
        }

        /// <summary>
        /// Gets the current state of PQconnect board
        /// </summary>
        /// <returns>Current state of PQconnect, 0= Start, 4= Trip, 2= Active, 1= Default</returns>
        public SystemState.SystemStates GetPQconnectCurrentState()
        {
            // Spins until IsLastReadSuccessful becomes nonzero and then casts the cached value to
            // the state enum.
            data.ParamTable.EnqueueReadParam(ParamMap.SYS_STATE, false);
           
            do
            { } while (this.data.ParamTable[ParamMap.SYS_STATE].IsLastReadSuccessful == 0);//wait while last read is not succesfull
            return (SystemState.SystemStates)this.data.ParamTable[ParamMap.SYS_STATE].Value; 
        }


        /// <summary>
        /// Casts the cached read-only access level without queuing a read, so the result is
        /// whatever was last received.
        /// </summary>
        public ParamAccessLevel GetAccessLevel()
        {
            return (ParamAccessLevel)data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value;
        }
        /// <summary>
        /// Gets XY rev. of PQconnect
        /// </summary>
        /// <returns>string of current software rev. of PQconnect</returns>
        public SoftwareRevHierarchy GetPQconnectRev()
        {


            // Formats the raw version value as text and parses it as an enum name. If parsing
            // fails, revision stays at the enum default, and that default name is then used by
            // callers to build the parameter table folder path.
            Enum.TryParse<SoftwareRevHierarchy>(PCLogic.getFormattedValue(data.ParamTable[ParamMap.DSP_SW_VER].Value, DataCategory.NONE), out SoftwareRevHierarchy revision);
            return revision;
        }

        /// <summary>
        /// Write to the PQconnect board to enable Bluetooth if it is disabled already
        /// </summary>
        public void EnableBluetooth()
        {
            // Only acts when the cached value differs from 1, so a board already showing 1 gets no
            // write.
            if (this.data.ParamTable[ParamMap.BLUETOOTH_ENABLE].Value != 1)
            {
                SaveParametersFlag.flag = true; // This line will make sure that we read the parameter to save on the next interval
                this.data.ParamTable.EnqueueWriteParam(ParamMap.BLUETOOTH_ENABLE, 1);
            }
        }

        /// <summary>
        /// Reads the calibration status
        /// </summary>
        /// <returns>True if calibrated</returns>
        public Boolean IsPQconnectPCBCalibrated()
        {
            // Uses the cached flag without queuing a read; only a value of exactly 1 counts as
            // calibrated, after a fixed 100 ms pause.
            int flag = data.ParamTable[ParamMap.SYS_NULL_STAT].Value;

            Thread.Sleep(100);

            if (flag == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the board mode of PQconnect
        /// </summary>
        /// <returns>The board mode of PQconnect {Tune_energized = 0, Tune_Zerovolt = 1, Line_energized = 2 };</returns>
        public ConfigSensingMode GetPQconnectBoardConfigMode()
        {
            // Waits until the queued read of the mode has succeeded, then returns the cached mode,
            // which may be 0.
            data.ParamTable.EnqueueReadParam(ParamMap.CONFIG_MODE_ACTIVE, true);
         
            int boardMode = data.ParamTable[ParamMap.CONFIG_MODE_ACTIVE].Value;
            System.Console.WriteLine(boardMode);
            while (data.ParamTable[ParamMap.CONFIG_MODE_ACTIVE].IsLastReadSuccessful == 0)
            {
            
                boardMode = data.ParamTable[ParamMap.CONFIG_MODE_ACTIVE].Value;//read again
            }
            boardMode = data.ParamTable[ParamMap.CONFIG_MODE_ACTIVE].Value;
            return (ConfigSensingMode)boardMode;
        }



        public int GetActiveDataMode()
        {
            return data.ParamTable[ParamMap.SYS_DS_MODE].Value;
        }


        public int GetTapGain()
        {
            return data.ParamTable[ParamMap.I_TUNE_TAP_GAIN].Value;
        }

        /// <summary>
        /// A tap gain of 0 is reported as high distortion enabled, and any other gain as disabled.
        /// </summary>
        public HighDistortionStatus GetHighThvdStatus()
        {
            int gain = GetTapGain();

            if(gain == 0)
            {
                return HighDistortionStatus.HIGH_DISTORTION_ENABLED;
            }
            return HighDistortionStatus.HIGH_DISTORTION_DISABLED;
        }
        /// <summary>
        /// Gets the test voltage of PQconnect
        /// </summary>
        /// <returns>The test voltage of PQconnect</returns>
        public String GetTestVoltage()
        {
            // Divides the raw value by the voltage scale factor. A result of 480 formats as "480
            // V", 208.4 as "208 V", and exactly 0 gives "-".
            double voltageVal = data.ParamTable[ParamMap.TEST_VOLTAGE].Value / ((double)DataScale.GetScaleFactor(DataCategory.V));

            if (voltageVal != 0)
            {
                return String.Format("{0:000} V", voltageVal);
            }
            else
            {
                return "-";
            }
        }

        /// <summary>
        /// Gets the injection frequency of PQconnect
        /// </summary>
        /// <returns>The test frequency of PQconnect</returns>
        public String GetTestFrequency()
        {
            // Frequency is stored unscaled. For example, 60 formats as "60 Hz", 5 as "05 Hz", and
            // 0 gives "-".
            double frequencyVal = data.ParamTable[ParamMap.TEST_FREQUENCY].Value;

            if (frequencyVal != 0)
            {
                return String.Format("{0:00} Hz", frequencyVal);
            }
            else
            {
                return "-";
            }
        }

        /// <summary>
        /// Sets the coupling capacitor ratio of PQconnect
        /// </summary>
        /// <param name="value">value of the transformer tapping</param>
        public void SetNewTapGain(int value)
        {

            // Blocks until the write leaves pending, then queues a read so the cache reflects what
            // the board holds.
            data.ParamTable.EnqueueWriteParam(ParamMap.I_TUNE_TAP_GAIN, value);
            do
            { } while (this.data.ParamTable[ParamMap.I_TUNE_TAP_GAIN].IsWriteSuccessful == 0);

            data.ParamTable.EnqueueReadParam(ParamMap.I_TUNE_TAP_GAIN, true);

        }

        /// <summary>
        /// Sets the ContactorMode of PQconnect
        /// </summary>
        /// <param name="value">value of the contactor mode</param>
        public void SetContactor(SystemControlModes controlmode)
        {
            // Writes SYS_CONTROL_MODE, while GetContactor reads the separate read-only mirror
            // SYS_CONTROL_MODE_RO.
            data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, (int)controlmode);
            do
            { } while (this.data.ParamTable[ParamMap.SYS_CONTROL_MODE].IsWriteSuccessful == 0);

            data.ParamTable.EnqueueReadParam(ParamMap.SYS_CONTROL_MODE, true);

        }

        public SystemControlModes GetContactor()
        {

            data.ParamTable.EnqueueReadParam(ParamMap.SYS_CONTROL_MODE_RO, true);
            return (SystemControlModes)this.data.ParamTable[ParamMap.SYS_CONTROL_MODE_RO].Value;
        }

        /// <summary>
        /// Only a cached CNT_CLOSED of exactly 1 reads as "Closed"; every other value, including
        /// unread, reads as "Opened".
        /// </summary>
        public String GetContactorStatus()
        {
            if (data.ParamTable[ParamMap.CNT_CLOSED].Value == 1)
            {
                return "Closed";
            }
            else
                return "Opened";
        }


        public int GetFilterFaultStatus()
        {
            // Reads both filter status words and returns their sum. The result is 0 when both are
            // 0, but it does not show which word was nonzero.
            data.ParamTable.EnqueueReadParam(ParamMap.STATUS_FILTER_A, true);
           
            int statusFilterA = data.ParamTable[ParamMap.STATUS_FILTER_A].Value;
            data.ParamTable.EnqueueReadParam(ParamMap.STATUS_FILTER_B, true);
           
            int statusFilterB = data.ParamTable[ParamMap.STATUS_FILTER_B].Value;

            return statusFilterA + statusFilterB;
        }
        public int GetFilterLineStatus()
        {

            data.ParamTable.EnqueueReadParam(ParamMap.STATUS_LINE, true);
           
            return data.ParamTable[ParamMap.STATUS_LINE].Value;
        }

        public int GetFilterLoadStatus()
        {
            data.ParamTable.EnqueueReadParam(ParamMap.STATUS_FILTER_LOAD, true);
           
            return data.ParamTable[ParamMap.STATUS_FILTER_LOAD].Value;
        }

        /// <summary>
        /// Read software revision from bluetooth software at 
        ///73-005389 space (2nd character bit 7:0) and 73-005388 (1st character bit 15:8)
        /// bit(16) = 2byte    or   UINT16
        /// </summary>
        /// <returns>software revision x.x of bluetooth</returns>
        public String GetBluetoothVersion()
        {
            // Splits the 16-bit value into two character codes, high byte first. For example,
            // 0x3135 gives '1' and '5' and returns "15" with no separator.
            int BluetoothRev = this.data.ParamTable[ParamMap.BGM_SW_VER].Value;
            char Major = (char)((BluetoothRev >> 8) & 0xFF);
            char Minor = (char)(BluetoothRev & 0xFF);

            return (Major.ToString() + Minor.ToString());
        }


        /// <summary>
        /// Checks if the Contactor is closed
        /// </summary>
        /// <returns>Boolean for contactor status</returns>
        public Boolean IsContactorClosed()
        {

            if (data.ParamTable[ParamMap.CNT_CLOSED].Value == 1)
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Gets the status of the Bluetooth Module
        /// </summary>
        /// <returns>Status of the Bluetooth module on board</returns>
        public BluetoothStatus GetBluetoothStatus()
        {
            var BluetoothStat = (BluetoothStatus)data.ParamTable[ParamMap.BGM_MODULE_STATUS].Value;
            return BluetoothStat;
        }

        /// <summary>
        /// The tune thermal switch lives on relay input 2 and the line thermal switch on relay
        /// input 1, both for reading and for the setters below.
        /// </summary>
        public ThermalSwitchStatus GetTuneThermalSwitchStatus()
        {
            return (ThermalSwitchStatus)data.ParamTable[ParamMap.RELAY_INPUT_2_CONFIG].Value;
        }

        public ThermalSwitchStatus GetLineThermalSwitchStatus()
        {
            return (ThermalSwitchStatus)data.ParamTable[ParamMap.RELAY_INPUT_1_CONFIG].Value;
        }

        /// <summary>
        /// Sets the thermal switch for the coupling cap box.
        /// </summary>
        /// <param name="value">value of the coupling cap </param>
        public void SetTuneThermalSwitch(int value)
        {

            // Same write, wait, read-back order as the other setters, with the read queued using
            // false.
            this.data.ParamTable.EnqueueWriteParam(ParamMap.RELAY_INPUT_2_CONFIG, value);
            do
            { } while (this.data.ParamTable[ParamMap.RELAY_INPUT_2_CONFIG].IsWriteSuccessful == 0);
           this.data.ParamTable.EnqueueReadParam(ParamMap.RELAY_INPUT_2_CONFIG, false);
        }

        /// <summary>
        /// Sets the thermal switch for the beckwith enclosure.
        /// </summary>
        /// <param name="value">Thermal switch configuration value</param>
        public void SetLineThermalSwitch(int value)
        {
            this.data.ParamTable.EnqueueWriteParam(ParamMap.RELAY_INPUT_1_CONFIG, value);
            do
            { } while (this.data.ParamTable[ParamMap.RELAY_INPUT_1_CONFIG].IsWriteSuccessful == 0);

            this.data.ParamTable.EnqueueReadParam(ParamMap.RELAY_INPUT_1_CONFIG, false);
        }

        public void SetContactorControl(Boolean enableContactor)
        {
            
            // true writes Manual_Close and false writes Manual_Open, each followed by a wait and a
            // read-back.
            if (enableContactor)
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, (int)SystemControlModes.Manual_Close);
                do
                { } while (this.data.ParamTable[ParamMap.SYS_CONTROL_MODE].IsWriteSuccessful == 0);
                this.data.ParamTable.EnqueueReadParam(ParamMap.SYS_CONTROL_MODE, false);
            }
            else
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, (int)SystemControlModes.Manual_Open);
                do
                { } while (this.data.ParamTable[ParamMap.SYS_CONTROL_MODE].IsWriteSuccessful == 0);
                this.data.ParamTable.EnqueueReadParam(ParamMap.SYS_CONTROL_MODE, false);
            }
        }

        public void SetAutoReset(Boolean enableAutoReset)
        {
            
            // Maps the flag onto AutoContactorClose enabled or disabled, then waits and reads back
            // like SetContactorControl.
            if (enableAutoReset)
            {

                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_AUTO_CONTACTOR_CLOSE, (int)AutoContactorClose.AUTO_CLOSE_ENABLED);
                do
                { } while (this.data.ParamTable[ParamMap.SYS_AUTO_CONTACTOR_CLOSE].IsWriteSuccessful == 0);
                this.data.ParamTable.EnqueueReadParam(ParamMap.SYS_AUTO_CONTACTOR_CLOSE, false);
            }
            else
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_AUTO_CONTACTOR_CLOSE, (int)AutoContactorClose.AUTO_CLOSE_DISABLED);
                do
                { } while (this.data.ParamTable[ParamMap.SYS_AUTO_CONTACTOR_CLOSE].IsWriteSuccessful == 0);
                this.data.ParamTable.EnqueueReadParam(ParamMap.SYS_AUTO_CONTACTOR_CLOSE, false);
            }
        }


        public AutoContactorClose GetAutoReset()
        {
            return (AutoContactorClose)data.ParamTable[ParamMap.SYS_AUTO_CONTACTOR_CLOSE].Value;
        }
        /// <summary>
        /// Sets the new serialnumber of the PQconnect board
        /// </summary>
        /// <param name="lineNumber">The line number of PQconnect</param>
        /// <param name="jobNumber">The job number of PQconnect</param>
        public void WriteSerialNumber(uint lineNumber, uint jobNumber)
        {
            // Example: job 12345678 keeps 345678. The high word written is 345678 >> 16 = 5, and
            // the low word is 345678 & 0xFFFF = 17998, since 5 × 65536 = 327680.
            uint joblast6 = jobNumber % 1000000; // Need to reduce the job number to 6 character only to match the 0-4294967295 range of 32bit

           data.ParamTable.EnqueueWriteParam(ParamMap.BGM_STATIC_PASSKEY_A, (int)joblast6 >> 16);
           

           data.ParamTable.EnqueueWriteParam(ParamMap.BGM_STATIC_PASSKEY_B, (int)(joblast6 & 0xFFFF));
           

            // The line number goes to its own parameter unsplit. None of the three writes is
            // waited on, so they may still be pending when this returns.
            data.ParamTable.EnqueueWriteParam(ParamMap.BGM_NUMERIC_ID, (int)lineNumber);
        
        }
        public String GetSerialNumber()
        {

            // Reads back the parts written by WriteSerialNumber from the cached data and formats
            // them through the SerialNumber helper.
            SerialNumber.ReadSerialNumberFromData(data, out uint joblast6, out uint lineNumber);

            return SerialNumber.GetSerialNumberString(joblast6, lineNumber);
        }

        public String GetPCBSerialNumber()
        {
            PCBSerialNumber.ReadPCBSerialNumberFromData(data, out uint pcbNumber, out uint lineNumber);

            return PCBSerialNumber.GetPCBSerialNumberString(pcbNumber, lineNumber);
        }

        public bool CheckIfPcbNumberIsValid(string pcbnumber)
        {
            // Builds a new Regex on each call from PCBSerialNumberRegex and returns whether the
            // whole input matches.
            Regex PCBpattern = new Regex(PCBSerialNumberRegex);

            if (PCBpattern.IsMatch(pcbnumber))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void ResetBoard()
        {
            // Queues the command value 0x2A and returns at once, without waiting for the write to
            // finish.
            this.data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, 0x2A);
            
        }

        public Boolean IsConnectionValid(ParamAccessLevel minimumAccessLevel = ParamAccessLevel.adminpassword)
        {
            // Returns false when communication has expired, or when a successful read shows an
            // access level below the minimum (adminpassword unless given). Otherwise it queues a fresh read and returns true,
            // so a level not yet read still counts as valid until a low value arrives.
            if (data.IsCommExpired()) { return false; }
            if (data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].IsLastReadSuccessful == 1
                    && data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value < (int)minimumAccessLevel)
            {
                return false;
            }
           
            data.ParamTable.EnqueueReadParam(ParamMap.PARAM_ACCESS_LEVEL_RO, false); // check anyway
            return true;
        }

        public void ModelSelectItemsUpdate(Boolean PQconnectReplacement = false)
        {
            // Rebuilds the list from scratch: model map names first, then custom part numbers,
            // with no de-duplication between the two.
            FullList.Clear(); // clears the  model list
            string[] customItemList = CustomRatingTableRepo.GetCustomPartNumbers(false);

            foreach (string listItem in this.mrmModels.Values)
            {
                if (!PQconnectReplacement)
                {
                    // Outside replacement mode, any name containing "HSD" anywhere is left out; in
                    // replacement mode every name is kept.
                    if (!listItem.Contains("HSD")) // HSD models are 100% of the time REPLACEMENT ONLY MODELS
                    {
                        FullList.Add(listItem);
                    }
                }
                else
                {
                    FullList.Add(listItem);
                }

              
            }

            foreach (string customPN in customItemList)
            {
                System.Console.WriteLine(customPN.ToString());
                FullList.Add(customPN);

            }
        }


        /// <summary>
        /// Generates the Part number based on the Model Sheet and fetches the ratings from the selected part number
        /// </summary>
        /// <param name="filterPartNumber">Filter Model String</param>
        /// <returns>A Boolean value if the Operation is successful or not</returns>
        public Boolean GetFilterData(String filterPartNumber, Boolean UseNetwork = false)
        {
            // Resets the custom flag, the filter and the custom rating table first, so a failed
            // lookup never leaves the previous selection in place.
            IsCustomFilter = false;
            Filter.ClearData();
            customRatingTable = new Dictionary<int, Parameter>();

            // With UseNetwork set and a per-part-number text file found in the shared custom
            // parameter folder, the JSON in that file becomes the rating table and the filter is
            // built from it.
            if (UseNetwork && File.Exists(@"S:\CAD_Drawings\Custom Parameter Tables\" + filterPartNumber + ".txt"))
            {
                Filter.customParameterSheet = filterPartNumber;
                string JsonModel = File.ReadAllText(@"S:\CAD_Drawings\Custom Parameter Tables\" + filterPartNumber + ".txt");
                Console.WriteLine(@"Reading from this directory for custom parameters... S:\CAD_Drawings\Custom Parameter Tables\" + filterPartNumber);
                customRatingTable = data.ParamTable.LoadCustomWriteValueSet(filterPartNumber, JsonModel);

                Filter = CustomRatingTableRepo.GetFilterDataLocally(customRatingTable, data.ParamTable);
                IsCustomFilter = true;
                // Network-loaded filters always report rated power as "Custom", and this path
                // always returns true.
                Filter.ratedPower = "Custom";
                Console.WriteLine("CUstom Filter that will use the the EVDARIA Network");
            }
            else
            {
                Console.WriteLine("Getting Custom Filter data from.." + PCData.appData + "\\User Average Calibration Tables\\CUSTOMS\\Ratings.xml for filterPartNumber- " + filterPartNumber);
                // Local lookup order: first the built-in CUSTOMS ratings file, then the user-added
                // custom filters file if the first gave incomplete data.
                Filter = CustomRatingTableRepo.GetFilterData(PCData.appData + "\\User Average Calibration Tables\\CUSTOMS\\Ratings.xml", filterPartNumber);

                //if custom part number model and rated voltage data was not found on the default customs sheet, read from the customer added filters
                if (!Filter.IsFilterCustomDataComplete())
                {
                    Console.WriteLine("Getting Custom Filter data from.." + PCData.appData + "\\User Average Calibration Tables\\CUSTOMS\\USER_ADDED_CUSTOM_FILTERS\\Ratings.xml for filterPartNumber- " + filterPartNumber);
                    Filter = CustomRatingTableRepo.GetFilterData(PCData.appData + "\\User Average Calibration Tables\\CUSTOMS\\USER_ADDED_CUSTOM_FILTERS\\Ratings.xml", filterPartNumber);
                }
                if (Filter.IsFilterCustomDataComplete())
                {
                    IsCustomFilter = true;
                    return true;
                }
                else
                {
                    // When neither custom file gives complete data, the part number is parsed as a
                    // standard model and the parse result is returned.
                    return Filter.ParseModel(filterPartNumber);

                }
            }
               

               
                return true;

            
           
           
        }

        /// <summary>
        ///  Calls the scalar functions for each parameter and make sure Raw RMS and Average RMS are calculated
        /// </summary>
        public void UpdateRMSGains()
        {
            System.Console.WriteLine("Writing RMS gains to the PQConnect board");

            // Each of the four RMS scalars is written, read back and written again, with 437 for
            // the voltages and 128 for the currents. None of these queued operations is waited on.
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


        public Dictionary<int, int> GetRatingTable(bool FromEVDARIANetwork = false)
        {
            Dictionary<int, int> writeValueSet = new Dictionary<int, int>();
            // Custom filters take their table from the custom parameter sheet, optionally over the
            // network. Standard filters take the local selection's write set for the rated power.
            if (IsCustomFilter)
            {

                writeValueSet = CustomParameterSheetRepo.GetCustomParameterSheet(Filter.customParameterSheet, FromEVDARIANetwork);
            }
            else
            {
                writeValueSet = Filter.cptLocalSelection.LoadWriteValueSet(Filter.ratedPower);
            }
            return writeValueSet;
        }
        public void ReadAverageCalData()
        {


            // Queues the six estimator scalar reads 1 ms apart, then checks the cached values.
            data.ParamTable.EnqueueReadParam(ParamMap.I_LINE_EST_A_SCALAR, true);
            Thread.Sleep(1);
            data.ParamTable.EnqueueReadParam(ParamMap.I_LINE_EST_B_SCALAR, true);
            Thread.Sleep(1);
            data.ParamTable.EnqueueReadParam(ParamMap.I_LINE_EST_C_SCALAR, true);
            Thread.Sleep(1);
            data.ParamTable.EnqueueReadParam(ParamMap.I_TUNE_EST_A_SCALAR, true);
            Thread.Sleep(1);
            data.ParamTable.EnqueueReadParam(ParamMap.I_TUNE_EST_B_SCALAR, true);
            Thread.Sleep(1);
            data.ParamTable.EnqueueReadParam(ParamMap.I_TUNE_EST_C_SCALAR, true);
            Thread.Sleep(1);
            // If any line scalar still equals 6000, all three line reads are queued again; the
            // tune group does the same for the value 4000.
            if (data.ParamTable[ParamMap.I_LINE_EST_A_SCALAR].Value == 6000 ||
            data.ParamTable[ParamMap.I_LINE_EST_B_SCALAR].Value == 6000 ||
            data.ParamTable[ParamMap.I_LINE_EST_C_SCALAR].Value == 6000)
            {
                //Read again
                data.ParamTable.EnqueueReadParam(ParamMap.I_LINE_EST_A_SCALAR, false);
              
                data.ParamTable.EnqueueReadParam(ParamMap.I_LINE_EST_B_SCALAR, false);
                
                data.ParamTable.EnqueueReadParam(ParamMap.I_LINE_EST_C_SCALAR, false);
             
            }

            if (data.ParamTable[ParamMap.I_TUNE_EST_A_SCALAR].Value == 4000 ||
            data.ParamTable[ParamMap.I_TUNE_EST_B_SCALAR].Value == 4000 ||
            data.ParamTable[ParamMap.I_TUNE_EST_C_SCALAR].Value == 4000)
            {
                //Read again
                data.ParamTable.EnqueueReadParam(ParamMap.I_TUNE_EST_A_SCALAR, false);
               
                data.ParamTable.EnqueueReadParam(ParamMap.I_TUNE_EST_B_SCALAR, false);
               
                data.ParamTable.EnqueueReadParam(ParamMap.I_TUNE_EST_C_SCALAR, false);
               
            }
        }

        /// <summary>
        /// Writes the average calibration data
        /// </summary>
        private void WriteAverageCalData()
        {
            // Only the six estimator scalar keys are written, matched by exact, case-sensitive
            // name; other keys are just logged.
            IDictionary<string, int> writevalueSet = AverageCalReader.GetAverageCalData();
            foreach (KeyValuePair<string, int> kvp in writevalueSet)
            {
                switch (kvp.Key)
                {
                    case "I_LINE_EST_A_SCALAR":
                        data.ParamTable.EnqueueWriteParam(ParamMap.I_LINE_EST_A_SCALAR, kvp.Value);
                        break;
                    case "I_LINE_EST_B_SCALAR":
                        data.ParamTable.EnqueueWriteParam(ParamMap.I_LINE_EST_B_SCALAR, kvp.Value);
                        break;
                    case "I_LINE_EST_C_SCALAR":
                        data.ParamTable.EnqueueWriteParam(ParamMap.I_LINE_EST_C_SCALAR, kvp.Value);
                        break;
                    case "I_TUNE_EST_A_SCALAR":
                        data.ParamTable.EnqueueWriteParam(ParamMap.I_TUNE_EST_A_SCALAR, kvp.Value);
                        break;
                    case "I_TUNE_EST_B_SCALAR":
                        data.ParamTable.EnqueueWriteParam(ParamMap.I_TUNE_EST_B_SCALAR, kvp.Value);
                        break;
                    case "I_TUNE_EST_C_SCALAR":
                        data.ParamTable.EnqueueWriteParam(ParamMap.I_TUNE_EST_C_SCALAR, kvp.Value);
                        break;
                    default:
                        //ignore other parameter key-value pair
                        Console.WriteLine("Key {0} , Value {1} \n", kvp.Key, kvp.Value);
                        break;
                }
            }

            // Clear out tha readValueSetDict dictionary
            AverageCalReader.ClearParameterDict();
        }

        /// <summary>
        /// Load the default rating and check if the filter's rating table already exists
        /// </summary>
        /// <param name="model">Filter Model String</param>
        public bool CheckIfFiltersRatingTableExist(string model)
        {
            //Before load to the device, read it back from device
            data.ParamTable.EnqueueReadParam(ParamMap.DSP_MODEL_NUM_RO, false);
            // Queues reads of the model number and ratings before the checks run, but the checks
            // below work on Filter rather than on these values.
            data.ParamTable.EnqueueReadParam(ParamMap.RATED_CURRENT, false);
            data.ParamTable.EnqueueReadParam(ParamMap.RATED_VOLTAGE_RO, false);
            data.ParamTable.EnqueueReadParam(ParamMap.RATED_FREQUENCY_RO, false);

            if (IsCustomFilter)
            {
                return InsanityCheckforCustomFilters(model);

            }
            else
            {
                return InsanityChecksforNonCustomFilters(model);
            }

            
        }
        private bool InsanityChecksforNonCustomFilters(string model)
        {
            // Re-parses the stored part number into Filter. A parse failure ends the check before
            // any files are loaded.
            if (!Filter.ParseModel(Filter.filterPN))
            {
                return false;
            }

            Console.WriteLine(Filter.type, Filter.ratedFrequency, Filter.ratedVoltage);

            // Parameter tables are looked up in a folder named after the board revision, so a
            // revision that fails to parse points to the default enum name's folder.
            String boardcfg = PCData.paramTables + "\\" + GetPQconnectRev().ToString();
            if (!Filter.loadLocalParamTable(Filter.type, Filter.ratedFrequency, Filter.ratedVoltage, boardcfg))
            {
                return false;
            }
            // The rated power must be one of the ratings listed for the filter's frequency and
            // voltage, or the check fails.
            if (!Filter.getAvailableRatings(Filter.ratedFrequency, Filter.ratedVoltage).Contains(Filter.ratedPower))
            {
                return false;
            }
            Console.WriteLine("Sanity Check Succesfull\n");

            Console.WriteLine("Loading Rating Tables\n");

            // Injection voltage and frequency come from the filter's strings. If either one parses
            // to 0, the check returns false.
            int injVoltage = Filter.VoltageInt(Filter.ratedVoltage);
            
            int.TryParse(Filter.ratedFrequency, out int injFrequency);



            if (injFrequency != 0 && injVoltage != 0)
            {
                // The lookup table is loaded only once per parameter table, using the board's
                // cached rated frequency rather than injFrequency.
                if (!data.ParamTable.IsRatingTableLoaded)
                {
                    string check = data.ParamTable.LoadLookUpTable(injVoltage, data.ParamTable[ParamMap.RATED_FREQUENCY].Value);
                }
            }
            else
            {
                return false;
            }


            return true;
        }

        public bool InsanityChecksforNonCustomFiltersAutoGenerator(string model, List<RatingTable> AllPossiblelookUpTables)
        {
            // Same model checks as the non-custom path but against tables already loaded by the
            // caller, so many models can be tested without reading files each time; ParseModel
            // still overwrites the shared Filter.
            if (!Filter.ParseModel(model))
            {
                return false;
            }
           
            if (!Filter.getAvailableRatingsOptmized(AllPossiblelookUpTables, Filter.type, Filter.ratedFrequency, Filter.ratedVoltage).Contains(Filter.ratedPower))
            {
                return false;
            }
           
            return true;

           
        }
        private bool InsanityCheckforCustomFilters(string model)
        {
            Console.WriteLine("checking if the Custom Filter is still valid");



            // A custom filter passes only if its data is complete and its sheet file still exists
            // in the custom parameter sheet folder.
            if (!Filter.IsFilterCustomDataComplete())
            {
                return false;
            }
            if (!File.Exists(CustomParameterSheetRepo.CustomParameterSheetFilePath + @"\" + Filter.customParameterSheet + ".txt"))
            {
                return false;
            }


            return true;


        }

        public bool ReadAddedCustomSheet(string filepath)
        {
            // The part number is the file name without its last four characters, so "ABC123.txt"
            // gives "ABC123". A name shorter than four characters makes Substring throw.
            addedFilter = CustomParameterSheetRepo.ReadAddedCustomSheet(filepath, out bool FilterStatus);
            if (FilterStatus)
            {
                string filterName = Path.GetFileName(filepath);

                addedFilter.PART_NUMBER_VALUE = filterName.Substring(0, filterName.Length - 4);

                // The sheet is copied into the custom parameter sheet folder only when its filter
                // number is not already in FullList; the method returns true either way.
                if (!(FullList.Contains(addedFilter.FILTER_NUMBER_VALUE)))
                {
                    CustomParameterSheetRepo.WriteCustomParameterSheet(filepath, CustomParameterSheetRepo.CustomParameterSheetFilePath + @"\" + filterName);
                }


                return true;
            }
            return false;
        }
        /// <summary>
        /// Looks for the AverageCalibration Data on the AverageCalibration Directory
        /// </summary>
        /// <returns>Error code for the error/No errors</returns>
        public CalibratorAverageErrorCode CheckIfAverageCalDataExist()
        {
            //rated voltage string is int + V, needs formatting to int
            int ratedVoltageInteger = Filter.VoltageInt(Filter.ratedVoltage);
            // Needs type, voltage and frequency to locate the average calibration file; info
            // receives its path for the checksum step.
            if (!(AverageCalReader.CheckFile(Filter.type, ratedVoltageInteger.ToString(), Filter.ratedFrequency, out string info)))
            {
                return CalibratorAverageErrorCode.AVERAGE_CAL_FILE_MISSING;
            }

            Console.WriteLine("file path = " + info);
            // Standard filters, and custom filters with no rated current, take the rated current
            // from the rating table at the RATED_CURRENT address. This overwrites
            // Filter.ratedCurrent before it is checksummed.
            if ((!IsCustomFilter) || string.IsNullOrEmpty(Filter.ratedCurrent))
            {
              
                int ratedCurrentAddr = data.ParamTable[ParamMap.RATED_CURRENT].Address;
                int ratedCurrentValue = Filter.GetValueFromRatingTableAddresKey(Filter.ratedPower, ratedCurrentAddr);
                Filter.ratedCurrent = ratedCurrentValue.ToString();
              
            }
          
            return AverageCalReader.CheckSumXMLFile(info, Filter.ratedCurrent);
        }

        /// <summary>
        /// Write filter information to the board
        /// </summary>
        /// <param name="type">Filter model type</param>
        public void WriteFilterInfo(Mode type)
        {
            System.Console.WriteLine("Writing Filter Infomration to PQconnect board");
            int model;
            // Custom filters map their type to a model number through the CUSTOM mode; other
            // filters use the default mapping.
            if (type == Mode.CUSTOM)
            { model = PassiveControllerEntities.ModelSelect.ModelIntGet(this.Filter.type, Mode.CUSTOM); }
            else
            { model = PassiveControllerEntities.ModelSelect.ModelIntGet(this.Filter.type, type); }
            this.data.ParamTable.EnqueueWriteParam(ParamMap.DSP_MODEL_NUM, model);
            this.data.ParamTable.EnqueueReadParam(ParamMap.DSP_MODEL_NUM, true);
            
            int.TryParse(Filter.ratedFrequency, out int frequency);
            this.data.ParamTable.EnqueueWriteParam(ParamMap.RATED_FREQUENCY, frequency);
            this.data.ParamTable.EnqueueReadParam(ParamMap.RATED_FREQUENCY, true);
            
            // Int32.TryParse yields 0 when the text is not a plain integer, and the value written
            // is that number times the voltage scale factor.
            Int32.TryParse(Filter.ratedVoltage, out int voltage);
            this.data.ParamTable.EnqueueWriteParam(ParamMap.RATED_VOLTAGE, voltage * ((int)DataScale.GetScaleFactor(DataCategory.V)));
            this.data.ParamTable.EnqueueReadParam(ParamMap.RATED_VOLTAGE, true);


            
            // Each rating is compared once with the current cached value; a mismatch queues
            // exactly one more write and read, with no further check after that.
            if (this.data.ParamTable[ParamMap.RATED_FREQUENCY_RO].Value != frequency) // write again if it wrote incorrectly
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.RATED_FREQUENCY, frequency);
                this.data.ParamTable.EnqueueReadParam(ParamMap.RATED_FREQUENCY, true);
            }

            if (this.data.ParamTable[ParamMap.RATED_VOLTAGE_RO].Value != (voltage * ((int)DataScale.GetScaleFactor(DataCategory.V)))) // write again if it wrote incorrectly
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.RATED_VOLTAGE, voltage * ((int)DataScale.GetScaleFactor(DataCategory.V)));
                this.data.ParamTable.EnqueueReadParam(ParamMap.RATED_VOLTAGE, true);
            }

            if (this.data.ParamTable[ParamMap.DSP_MODEL_NUM].Value != model) // write again if it wrote incorrectly
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.DSP_MODEL_NUM, model);
                this.data.ParamTable.EnqueueReadParam(ParamMap.DSP_MODEL_NUM, true);
            }
        }


        /// <summary>
        /// async void handler. It logs the signal time on a pool thread and then disables the
        /// shared static timer, so an exception here cannot be awaited by a caller.
        /// </summary>
        private static async void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            await Task.Run(() => { Console.WriteLine("The Elapsed event was raised at {0:HH:mm:ss.fff}",
                e.SignalTime); });
            timer.Enabled = false;
        }
        /// <summary>
        /// Write data to the PQconnect board
        /// </summary>
        /// <param name="model">Filter Model</param>
        /// <param name="type">The filter type</param>
        /// <returns></returns>
        public Boolean WriteDataToPQconnectBoard(String model, Mode type, Boolean writeAverageCal)
        {
            // Fixed order: RMS gains, then filter identity and ratings, then the table checks that
            // load rating data into Filter. A failed check returns false before the rating table
            // is written.
            UpdateRMSGains();
            WriteFilterInfo(type);
            Console.WriteLine("writing Rating table data");
            Dictionary<int, int> writeValueSet = new Dictionary<int, int>();
            Console.WriteLine("Is Filter Custom??? - " + IsCustomFilter.ToString());
           
            if (!CheckIfFiltersRatingTableExist(model))
            {
                return false;
            }
            
            

        
            // Write parameter values to calibration frequency. Read back all parameters
            if (IsCustomFilter)
            {
                // Uses the local custom sheet here, never the network one, unlike GetRatingTable.
                writeValueSet = CustomParameterSheetRepo.GetCustomParameterSheet(Filter.customParameterSheet, false);
            }
            else
            {
                writeValueSet = Filter.cptLocalSelection.LoadWriteValueSet(Filter.ratedPower);

            }


            // Fixed pauses of 1.5 s before the table and 1 s after it surround the per-entry
            // writes.
            Thread.Sleep(1500);
            Console.WriteLine("writeValueSet count: " + writeValueSet.Count.ToString());
            if (writeValueSet.Count > 0)
            {
                foreach (KeyValuePair<int, int> kvp in writeValueSet)
                {
                    // Each entry is written, given 100 ms, then waited on until it leaves pending
                    // and read back. A large table therefore takes at least 100 ms per entry.
                    this.data.ParamTable.EnqueueWriteParam(kvp.Key, kvp.Value, true);
                    Thread.Sleep(100);
                    do
                    { } while (this.data.ParamTable[kvp.Key].IsWriteSuccessful == 0);
                    this.data.ParamTable.EnqueueReadParam(kvp.Key, false);
                    Console.WriteLine(kvp.Key + "\t" + kvp.Value + "\n");
                }

                Thread.Sleep(1000);

                if (writeAverageCal)
                {
                    // Clear out tha readValueSetDict dictionary
                    AverageCalReader.ClearParameterDict();
                    // Clears the average cal dictionary first so the file check and scalar check
                    // start from empty state. Average data is written and read back only when both
                    // report NONE.
                    if ((CheckIfAverageCalDataExist() == CalibratorAverageErrorCode.NONE) && AverageCalReader.CheckParameterScalars() == CalibratorAverageErrorCode.NONE)
                    {
                        WriteAverageCalData();
                        ReadAverageCalData();
                        return true;

                    }
                   

                }
                else
                {
                    return true;
                }

            }
            // Reached when the write set is empty, or when average cal was requested but a check
            // failed; in the second case the rating table has already been written.
            return false;
        }
       


        /// <summary>
        /// Sets the magnitude calibration state of the PCB.
        /// </summary>
        /// <param name="value">magnitude calibration enable value</param>
        public void SetSystemMagCallibration(int value)
        {

            // Blocks until the write leaves pending, then queues a read-back of the enable flag.
            this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_MAG_CAL_ENABLE, value);
            do
             { } while (this.data.ParamTable[ParamMap.SYS_MAG_CAL_ENABLE].IsWriteSuccessful == 0);

            this.data.ParamTable.EnqueueReadParam(ParamMap.SYS_MAG_CAL_ENABLE, false);

        }

        public Boolean GetSystemMagCallibration()
        {
            // Any nonzero cached value counts as enabled.
            if(this.data.ParamTable[ParamMap.SYS_MAG_CAL_ENABLE].Value == 0)
            {
                return false;
            }
            return true;
        }

        public int GetCalibrationTimer()
        {
            // Queues a read and returns the value cached at that moment, which can be from an
            // earlier read.
            this.data.ParamTable.EnqueueReadParam(ParamMap.SYS_NULL_TMR, false);

            return this.data.ParamTable[ParamMap.SYS_NULL_TMR].Value;
        }
        public void PollPcbMagCalibration()
        {
            // Uses cached values only: when nulling is enabled and its timer is above 0, a write
            // of 0 to the enable flag is queued without waiting.
            if(this.data.ParamTable[ParamMap.SYS_NULL_EN].Value  !=0 && this.data.ParamTable[ParamMap.SYS_NULL_TMR].Value  > 0)
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_NULL_EN, 0);

            }
        }

        public void SetPCBCalibration(int value)
        {

            // Same write, wait, read-back order as the magnitude calibration setter, but on
            // SYS_NULL_EN.
            this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_NULL_EN, value);
            do
            { } while (this.data.ParamTable[ParamMap.SYS_NULL_EN].IsWriteSuccessful == 0);

            this.data.ParamTable.EnqueueReadParam(ParamMap.SYS_NULL_EN, false);
        }
      
        public void SetCT(Boolean enableBit)
        {
            // Both tune scalars for phases A and C are set to 2048 on every call, before the
            // enable choice, and neither write is waited on.
            this.data.ParamTable.EnqueueWriteParam(ParamMap.I_TUNE_SCALAR_A, 2048);
            this.data.ParamTable.EnqueueWriteParam(ParamMap.I_TUNE_SCALAR_C, 2048);

            this.data.ParamTable.EnqueueReadParam(ParamMap.I_TUNE_SCALAR_A, false);
            this.data.ParamTable.EnqueueReadParam(ParamMap.I_TUNE_SCALAR_C, false);

            if (enableBit)
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.CT_ENABLE, 1);

                do
                { } while (this.data.ParamTable[ParamMap.CT_ENABLE].IsWriteSuccessful == 0);

                this.data.ParamTable.EnqueueReadParam(ParamMap.CT_ENABLE, false);

                // Enabling sets the raw ratio to 50, which GetCTsRatio reports as 500. Disabling
                // writes 0 to both the enable flag and the ratio.
                this.data.ParamTable.EnqueueWriteParam(ParamMap.CT_RATIO, 50);
                do
                { } while (this.data.ParamTable[ParamMap.CT_RATIO].IsWriteSuccessful == 0);
                this.data.ParamTable.EnqueueReadParam(ParamMap.CT_RATIO, false);
            }
            else
            {
                this.data.ParamTable.EnqueueWriteParam(ParamMap.CT_ENABLE, 0);
                do
                { } while (this.data.ParamTable[ParamMap.CT_ENABLE].IsWriteSuccessful == 0);

                this.data.ParamTable.EnqueueReadParam(ParamMap.CT_ENABLE, false);

                this.data.ParamTable.EnqueueWriteParam(ParamMap.CT_RATIO, 0);
                do
                { } while (this.data.ParamTable[ParamMap.CT_RATIO].IsWriteSuccessful == 0);
                this.data.ParamTable.EnqueueReadParam(ParamMap.CT_RATIO, false);
            }
        }
        public CTStatus GetCTStatus()
        {
            return (CTStatus)this.data.ParamTable[ParamMap.CT_ENABLE].Value;
        }

      
        public void SetCTsRatio(int CTRatio)
        {
            // Integer division happens before the float conversion. For example, 1500 gives 150,
            // and 1205 gives 120, which reads back as 1200.
            float check = CTRatio / 10;

            this.data.ParamTable.EnqueueWriteParam(ParamMap.CT_RATIO, (int)check);
            do
            { } while (this.data.ParamTable[ParamMap.CT_RATIO].IsWriteSuccessful == 0);
            this.data.ParamTable.EnqueueReadParam(ParamMap.CT_RATIO, false);
        }
        public int GetCTsRatio()
        {
            // Reads the read-only mirror and scales by 10, so a raw 150 returns 1500.
            return data.ParamTable[ParamMap.CT_RATIO_RO].Value * 10;
        }


        public Boolean IsEthernetModuleAvailable()
        {
            try
            {
                // A nonzero Ethernet module model number means a module is present; any exception
                // from the table lookup is treated as absent.
                if (this.data.ParamTable[ParamMap.HMS_MODEL_NUM_RO].Value != 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }

        }
        public Boolean SetRMSCurrentValues(String aRaw, String bRaw, String cRaw)
        {
            Boolean passed;
            int aVal = 0;
            int bVal = 0;
            int cVal = 0;

            // The && chain stops at the first string that fails to parse and returns false with
            // nothing written. On success the same A, B and C values go to both the line and the
            // tune calibration entries, in that order.
            if (passed = parseCurrentVal(aRaw, out aVal) && parseCurrentVal(bRaw, out bVal) && parseCurrentVal(cRaw, out cVal))
            {
                // Line Current - All
                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_I_LINE_CAL_A, aVal);
                do
                { } while (this.data.ParamTable[ParamMap.SYS_I_LINE_CAL_A].IsWriteSuccessful == 0);
                // Each write is awaited in turn, and passed stays true only if every one ends with
                // status exactly 1.
                passed &= (this.data.ParamTable[ParamMap.SYS_I_LINE_CAL_A].IsWriteSuccessful == 1);


                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_I_LINE_CAL_B, bVal);
                do
                { } while (this.data.ParamTable[ParamMap.SYS_I_LINE_CAL_B].IsWriteSuccessful == 0);
                passed &= (this.data.ParamTable[ParamMap.SYS_I_LINE_CAL_B].IsWriteSuccessful == 1);


                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_I_LINE_CAL_C, cVal);
                do
                { } while (this.data.ParamTable[ParamMap.SYS_I_LINE_CAL_C].IsWriteSuccessful == 0);
                passed &= (this.data.ParamTable[ParamMap.SYS_I_LINE_CAL_C].IsWriteSuccessful == 1);


                // Tune Current - All
                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_I_TUNE_CAL_A, aVal);
                do
                { } while (this.data.ParamTable[ParamMap.SYS_I_TUNE_CAL_A].IsWriteSuccessful == 0);
                passed &= (this.data.ParamTable[ParamMap.SYS_I_TUNE_CAL_A].IsWriteSuccessful == 1);


                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_I_TUNE_CAL_B, bVal);
                do
                { } while (this.data.ParamTable[ParamMap.SYS_I_TUNE_CAL_B].IsWriteSuccessful == 0);
                passed &= (this.data.ParamTable[ParamMap.SYS_I_TUNE_CAL_B].IsWriteSuccessful == 1); ;


                this.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_I_TUNE_CAL_C, cVal);
                do
                { } while (this.data.ParamTable[ParamMap.SYS_I_TUNE_CAL_C].IsWriteSuccessful == 0);

                passed &= (this.data.ParamTable[ParamMap.SYS_I_TUNE_CAL_C].IsWriteSuccessful == 1); ;

            }
            return passed;
        }
        private Boolean parseCurrentVal(String str, out int result)
        {
            // -1 is left in result whenever parsing fails.
            result = -1; // Error
            Double val;

            // Invariant culture with NumberStyles.Number accepts "1,234.5" as 1234.5 and does not
            // treat a comma as the decimal mark.
            if (!Double.TryParse(str, NumberStyles.Number, CultureInfo.InvariantCulture, out val))
                return false;

            // The scale factor depends on both the current category and the board software
            // version. With a factor of 10, "12.34" becomes 123.4.
            val *= PassiveControllerEntities.DataScale.GetScaleFactor(DataCategory.I, data.ParamTable[ParamMap.DSP_SW_VER].Value);
            // Math.Round uses round-half-to-even, so 122.5 becomes 122 while 123.5 becomes 124.
            result = (int)Math.Round(val);

            return true;
        }
        /// <summary>
        /// Gets the CalibrationStatus PASS/FAIL of all the three phases from the Cal Status bit and returns TRUE/FALSE depending on results
        /// </summary>
        /// <returns></returns>

        public bool IsBoardUnitCalibrated()
        {
            bool[] channels = new bool[6];

            // Bits 0 to 5 give the six channel flags, which are only logged.
            int registerValue = data.ParamTable[ParamMap.SYS_MAG_CAL_STATUS].Value;

            channels[0] = (registerValue & (1 << 0)) == (1 << 0);
            channels[1] = (registerValue & (1 << 1)) == (1 << 1);
            channels[2] = (registerValue & (1 << 2)) == (1 << 2);
            channels[3] = (registerValue & (1 << 3)) == (1 << 3);
            channels[4] = (registerValue & (1 << 4)) == (1 << 4);
            channels[5] = (registerValue & (1 << 5)) == (1 << 5);


            

            for (int i = 0; i < channels.Length; i++)
            {
                Console.Write($"Ch{i}{channels[i]}{Environment.NewLine}");
            }
            Console.WriteLine("Calibration Timer: " + GetCalibrationTimer().ToString());

            // Calibrated means the timer read is 0 and all six low bits are set with nothing else,
            // which is exactly 63 (0b111111). GetCalibrationTimer is called again here, queuing a
            // second read.
            if(GetCalibrationTimer() == 0 && registerValue == 63)
            {
                //unit is calibrated with magniutude calibration
                return true;
            }
            return false;
        }
        /// <summary>
        /// Writes a current THD offset of 0 and a voltage THD offset of 0.3 times the U scale
        /// factor. Either write returns false as soon as its status becomes -1.
        /// </summary>
        public Boolean SetAdjustments()
        {
            // Set the two differnet variables for tuning, Update the variable declaration when a different interface is used
            data.ParamTable.EnqueueWriteParam(ParamMap.I_THD_OFFSET, (int)(0 * DataScale.GetScaleFactor(DataCategory.U)));
            do
            { } while (this.data.ParamTable[ParamMap.I_THD_OFFSET].IsWriteSuccessful == 0);
            if (this.data.ParamTable[ParamMap.I_THD_OFFSET].IsWriteSuccessful == -1)
                return false;

            data.ParamTable.EnqueueWriteParam(ParamMap.V_THD_OFFSET, (int)(0.3 * DataScale.GetScaleFactor(DataCategory.U))); // On  1-3-21 Update to make it as low as 0.3% THD
            do
            { } while (this.data.ParamTable[ParamMap.V_THD_OFFSET].IsWriteSuccessful == 0);
            if (this.data.ParamTable[ParamMap.V_THD_OFFSET].IsWriteSuccessful == -1)
                return false;

            return true;
        }

        public String GetCurrentTHDOffsets()
        {
            // Raw value over the U scale factor, shown with one decimal; a ratio of 0.3 shows as
            // "0.3%".
            double val = (double)data.ParamTable[ParamMap.I_THD_OFFSET].Value / (double)DataScale.GetScaleFactor(DataCategory.U);
            return String.Format("{0:0.0}%", val);
        }

        public String GetVoltageTHDOffsets()
        {
            double val = (double)data.ParamTable[ParamMap.V_THD_OFFSET].Value / (double)DataScale.GetScaleFactor(DataCategory.U);
            return String.Format("{0:0.0}%", val);
        }

        public CalibratorAverageErrorCode RangeCheckCalibrationData(out List<AverageCalibrationRange> RangeAverages)
        {

            RangeAverages = new List<AverageCalibrationRange>();
            // Clears the reader dictionary and checks the file before reading the board's scalars,
            // so the reference data matches the current Filter.
            AverageCalReader.ClearParameterDict();
            CalibratorAverageErrorCode check = CheckIfAverageCalDataExist();
            ReadAverageCalData();

            if ((check == CalibratorAverageErrorCode.NONE) )
            {
                IDictionary<string, Int32> stdCalData = AverageCalReader.GetAverageCalData();
                IDictionary<string, Int32> fbStdCalData = AverageCalReader.GetStdCalData();

                AverageCalibrationRange RangeAverage = new AverageCalibrationRange();

                foreach (KeyValuePair<string, Int32> kvp in stdCalData)
                {
                    Console.WriteLine(kvp.Key + kvp.Value);

                    // Range limits are built only for keys that also have a second reference value
                    // in the file.
                    if (fbStdCalData.ContainsKey(kvp.Key))
                    {

                        double MAX;
                        double MIN;


                        // With no positive second value the band is ±25% of the average: 2000
                        // gives 1500 to 2500.
                        if (fbStdCalData[kvp.Key] <= 0)
                        {
                            MAX = stdCalData[kvp.Key] + stdCalData[kvp.Key]*0.25;
                            MIN = stdCalData[kvp.Key] - stdCalData[kvp.Key]*0.25;
                        }
                        else
                        {
                            // Otherwise the band is the average plus or minus a multiple of the
                            // second value: 4.5 for the line B scalar and 4 for the others. With
                            // an average of 2000 and 50, that is 1775 to 2225 for line B and 1800
                            // to 2200 for the rest.
                            if (kvp.Key == "I_LINE_EST_B_SCALAR")
                            { 
                                MAX = stdCalData[kvp.Key] + 4.5 * fbStdCalData[kvp.Key]; 
                                MIN = stdCalData[kvp.Key] - 4.5 * fbStdCalData[kvp.Key];
                            
                            }
                            else
                            {
                                MAX = stdCalData[kvp.Key] + 4 * fbStdCalData[kvp.Key];
                                MIN = stdCalData[kvp.Key] - 4 * fbStdCalData[kvp.Key];
                            
                            
                            }
                        }

                        // Compares against the board's cached value for the same key name.
                        int STDVAL = data.ParamTable[kvp.Key].Value;

                        RangeAverage = new AverageCalibrationRange(kvp.Key, MIN, MAX, STDVAL);
                        RangeAverage.CheckRange();
                        RangeAverages.Add(RangeAverage);
                    }

                }



            }
            return check;
        }
        public Boolean RatedVoltageCheck(int voltage)
        {
            // Both limits are inclusive; see ratedVoltageMin and ratedVoltageMax.
            if (voltage < ratedVoltageMin || voltage > ratedVoltageMax)
            {
                return false;
            }
            return true;
        }
        public Boolean RatedFrequencyCheck(int frequency)
        {
            // Only 50 and 60 are accepted.
            if (frequency == 60 || frequency == 50)
            {
                return true;
            }
            return false;
        }

        public void AdjustITHD(Boolean IncreaseOrDecrease)
        {
            // Steps the cached raw offset by one unit; the display changes by one over the U scale
            // factor per step.
            data.ParamTable.EnqueueReadParam(ParamMap.I_THD_OFFSET, true);
            int val = data.ParamTable[ParamMap.I_THD_OFFSET].Value;

            if (IncreaseOrDecrease) // increase
                data.ParamTable.EnqueueWriteParam(ParamMap.I_THD_OFFSET, val += 1);
            else
                data.ParamTable.EnqueueWriteParam(ParamMap.I_THD_OFFSET, val -= 1);

            data.ParamTable.EnqueueReadParam(ParamMap.I_THD_OFFSET, true);
        }
        public void AdjustVTHD(Boolean IncreaseOrDecrease)
        {

            data.ParamTable.EnqueueReadParam(ParamMap.V_THD_OFFSET, true);
            int val = data.ParamTable[ParamMap.V_THD_OFFSET].Value;

            if (IncreaseOrDecrease) // increase
                data.ParamTable.EnqueueWriteParam(ParamMap.V_THD_OFFSET, val += 1);
            else
                data.ParamTable.EnqueueWriteParam(ParamMap.V_THD_OFFSET, val -= 1);

            data.ParamTable.EnqueueReadParam(ParamMap.V_THD_OFFSET, true);
        }

        public void SetContactorReset(Boolean reset)
        {
            if (reset)
            {
                // Writes 1 or 0 and blocks until the write leaves pending, then queues a read-back
                // for both cases.
                data.ParamTable.EnqueueWriteParam(ParamMap.SYS_RESET, 1);
                do
                { } while (this.data.ParamTable[ParamMap.SYS_RESET].IsWriteSuccessful == 0);
            }
            else
            {
                data.ParamTable.EnqueueWriteParam(ParamMap.SYS_RESET, 0);
                do
                { } while (this.data.ParamTable[ParamMap.SYS_RESET].IsWriteSuccessful == 0);

            }

            data.ParamTable.EnqueueReadParam(ParamMap.SYS_RESET, false);

        }

        public void WriteTestParameters(UInt32 testVoltage, UInt32 testFrequency)
        {
            // Voltage is scaled by the voltage factor before writing, while frequency is written
            // unscaled, matching GetTestVoltage and GetTestFrequency.
            data.ParamTable.EnqueueWriteParam(ParamMap.TEST_VOLTAGE, (int)testVoltage * (int)DataScale.GetScaleFactor(DataCategory.V));
            data.ParamTable.EnqueueWriteParam(ParamMap.TEST_FREQUENCY, (int)testFrequency);

            data.ParamTable.EnqueueReadParam(ParamMap.TEST_VOLTAGE, true);
            data.ParamTable.EnqueueReadParam(ParamMap.TEST_FREQUENCY, true);
        }

        public List<string> GetCombinedModelList()
        {
            List<string> models = new List<string>();
            models.AddRange(PassiveControllerLogic.FilterModel.HarmonicGuardPartNumberGenerator());
            models.AddRange(PassiveControllerLogic.FilterModel.HarmonicShieldPartNumberGenerator());

            // Distinct keeps the first occurrence of each name in its original order.
            models = models.Distinct().ToList();

            return models;
        }
        public List<string> FilterValidModels(List<string> modelList)
        {
            CustomFilterModel Model = new CustomFilterModel();
            List<string> FilteredList = new List<string>();

            String boardcfg = PCData.paramTables + "\\" + GetPQconnectRev().ToString();
            // Loads every lookup table for the board revision once and reuses it for each model
            // check.
            List<RatingTable> AllPossiblelookUpTables = this.Filter.cptLocalSelection.GetAllLookUpTables(boardcfg);
            // Each check parses into the shared Filter, so afterwards Filter holds the data of the
            // last model in the list.
            foreach(string model in modelList)
            {
                if(InsanityChecksforNonCustomFiltersAutoGenerator(model, AllPossiblelookUpTables))
                {
                    FilteredList.Add(model);
                }
            }
            return FilteredList;
        }
    }

}
