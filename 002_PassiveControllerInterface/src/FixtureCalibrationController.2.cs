/*
 * Drives fixture calibration of the board's three line and three tuning current channels by
 * reading and writing entries in the shared parameter table. The constructor and InitParameterList
 * set up parallel lists with one slot per channel, which RefreshMagCalParameters fills with
 * scalar, reference, measured and completion values. RefreshStatusParameters turns the state and
 * timer entries into display strings and caches the states on the controller. The UpdateFilters
 * methods copy user choices into the filter model and queue writes and read-backs, while
 * WriteFiltersRatedPower loads a stored parameter set for the chosen rating and writes it.
 * AutoCalLoop advances CalibrationStageUI one step per call, MeteringRecheckValidation compares
 * meter readings with the board's reported values, and SaveSettings ends by asking the logic layer
 * to save.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PicoScope.Devices;

using PassiveControllerEntities;
using PassiveControllerData;
using PassiveControllerLogic;
using ParameterManager;
using System.Diagnostics.Eventing.Reader;
using System.Windows.Forms;
using System.Threading;

namespace PassiveControllerInterface
{
    public class FixtureCalibrationController : CommonCalibrationController
    {
        /// <summary>
        /// Base log folder for fixture runs; the factory controller overwrites it, and its
        /// SetupLogFile passes it to the calibration file.
        /// </summary>
        public string logFilePath = @"S:\Shop\Production Test\EngineeringReference\PQConnectFixtureTesting-32221\";
        public string localLogFilePath = PCData.appData + "Calibration Logs\\Fixture\\";
        /// <summary>
        /// Cached by RefreshStatusParameters on each refresh; the constructor starts both the
        /// current and Old copies at SofStart and InvalidOp.
        /// </summary>
        public SystemState.SystemStates sysState;
        public ParamStates paramState;
        public SystemState.SystemStates sysStateOld;
        public ParamStates paramStateOld;
        public CalibrationStage CalibrationStageUI;
        /// <summary>
        /// Calibration timer rounded to whole seconds by RefreshStatusParameters.
        /// </summary>
        public int calTimerSeconds;
        public int calTimerSecondsOld;
        /// <summary>
        /// Combined with AND on every reference-current parse, so a single failed parse makes it
        /// false, and nothing here sets it back to true.
        /// </summary>
        public bool AllRefCurrentsWork = true;
        /// <summary>
        /// lists IDs for scalar values for metering cal
        /// </summary>
        public List<string> magCalScalarParameterIDList;
        /// <summary>
        /// lists IDs for reference values for metering cal
        /// </summary>
        public List<string> magCalRefParameterIDList;
        /// <summary>
        /// lists IDs for measured values for metering cal
        /// </summary>
        public List<string> magCalMeasuredParameterIDList;
        /// <summary>
        /// List also contains the value of the scalar parameters
        /// </summary>
        public List<int> magCalScalarValueList;
        /// <summary>
        /// List also contains the value of the reference parameters
        /// </summary>
        public List<int> magCalRefValueList;
        /// <summary>
        /// List also contains the value of the measured parameters
        /// </summary>
        public List<int> magCalMeasuredValueList;
        /// <summary>
        /// One completion flag per channel, decoded from the status bits in
        /// RefreshMagCalParameters, in the same order as the ID lists.
        /// </summary>
        public List<bool> magCalCompletedList;
        /// <summary>
        /// Display names for the six channels, in the same order as the ID lists.
        /// </summary>
        public List<string> parameterRowNameStringList;
        public string pcbSerial;
        public string pcbSerialOld;
        public Report finalReport;
        private const int MIN_SECURITY_LEVEL = 2;
        public readonly string defaultPowerRatingString = "-";
        public readonly string defaultRefCurrentString = "";
        /// <summary>
        /// UI stages for the fixture run; AutoCalLoop is the step here that moves AutoCal on to
        /// AutoCalRangeCheck.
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
            InValidPQconnectBoard
        };

        public enum Report
        {
            INIT = 0,
            PASS = 1,
            FAIL = 2
        }

        public FixtureCalibrationController(PCData data, PCLogic logic)
            : base(data, logic, CalibrationType.HardwareSoftwareCalibration)
        {
            // The channel lists are built before anything reads them, and the stage and state
            // fields start at the first stage and the initial states.
            InitParameterList();
            CalibrationStageUI = CalibrationStage.CheckingPQconnectBoard;
            sysState = SystemState.SystemStates.SofStart;
            paramState = ParamStates.InvalidOp;
            sysStateOld = SystemState.SystemStates.SofStart;
            paramStateOld = ParamStates.InvalidOp;
            // Allow PQConnect Software some time to ready itself
            Thread.Sleep(500);
        }

        /// <summary>
        /// Needed to populate the lists but each step would have to clear out the lists depending on the UI
        /// </summary>
        public void InitParameterList()
        {
            // Each call replaces the custom rating table and every list, so values gathered
            // earlier are discarded.
            customRatingTable = new Dictionary<int, Parameter>();
            parameterRowNameStringList = new List<string>()
            {
                "ILineA",
                "ILineB",
                "ILineC",
                "ITuneA",
                "ITuneB",
                "ITuneC"
            };
            // The scalar, reference and measured ID lists must keep the same length and order.
            // RefreshMagCalParameters fills the value lists by a shared index, and the completion
            // bits map to these same positions.
            magCalScalarParameterIDList = new List<string>()
            {
                ParamMap.I_LINE_EST_A_SCALAR,
                ParamMap.I_LINE_EST_B_SCALAR,
                ParamMap.I_LINE_EST_C_SCALAR,
                ParamMap.I_TUNE_EST_A_SCALAR,
                ParamMap.I_TUNE_EST_B_SCALAR,
                ParamMap.I_TUNE_EST_C_SCALAR
            };
            magCalRefParameterIDList = new List<string>()
            {
                ParamMap.SYS_I_LINE_CAL_A,
                ParamMap.SYS_I_LINE_CAL_B,
                ParamMap.SYS_I_LINE_CAL_C,
                ParamMap.SYS_I_TUNE_CAL_A,
                ParamMap.SYS_I_TUNE_CAL_B,
                ParamMap.SYS_I_TUNE_CAL_C,
            };
            magCalMeasuredParameterIDList = new List<string>()
            {
                ParamMap.I_LINE_A_RMS,
                ParamMap.I_LINE_B_RMS,
                ParamMap.I_LINE_C_RMS,
                ParamMap.I_TUNE_A_RMS,
                ParamMap.I_TUNE_B_RMS,
                ParamMap.I_TUNE_C_RMS
            };
            magCalScalarValueList = new List<int>();
            magCalRefValueList = new List<int>();
            magCalMeasuredValueList = new List<int>();
            magCalCompletedList = new List<bool>();
            // The value lists are sized from the scalar list and start at 0 and false. Adding a
            // channel to one ID list without the others would misalign the indexes.
            for (int i = 0; i < magCalScalarParameterIDList.Count; i++)
            {
                magCalScalarValueList.Add(0);
                magCalRefValueList.Add(0);
                magCalMeasuredValueList.Add(0);
                magCalCompletedList.Add(false);
            }
        }

        public bool IsRatingTableLoaded()
        {
            return data.ParamTable.IsRatingTableLoaded;
        }

        public void LoadLookupTable()
        {
            // Rated voltage is stored scaled, so integer division by the rated-units factor gives
            // whole volts; frequency is passed as stored. Example: with a factor of 10, a stored
            // 4800 gives 480.
            int voltage = this.data.ParamTable[ParamMap.RATED_VOLTAGE_RO].Value / DataScale.GetScaleFactor(DataCategory.RatedUnits);
            int frequency = this.data.ParamTable[ParamMap.RATED_FREQUENCY].Value;
            data.ParamTable.LoadLookUpTable(voltage, frequency);
        }

        public Dictionary<string, string> RefreshStatusParameters()
        {
            ConcurrentParameterTable paramTable = data.ParamTable;
            Dictionary<string, string> parametersToUpdate = new Dictionary<string, string>();
            // PQConnect Status Parameters
            foreach (string paramID in paramTable.GetParamIDs())
            {
                // Only these three IDs are picked out, and each one found is added to the result
                // under its own ID with a display string.
                if (paramID == ParamMap.SYS_STATE)
                {
                    string stateAbbreviated = SystemState.GetSystemStateAbbreviatedString(paramTable[paramID].Value);
                    sysState = (SystemState.SystemStates)paramTable[paramID].Value;
                    parametersToUpdate.Add(ParamMap.SYS_STATE, stateAbbreviated);
                }
                if (paramID == ParamMap.PARAM_STATE)
                {
                    paramState = (ParamStates)paramTable[paramID].Value;
                    string stateString = "Param: " + paramState.ToString();
                    parametersToUpdate.Add(ParamMap.PARAM_STATE, stateString);
                }
                if (paramID == ParamMap.SYS_NULL_TMR)
                {
                    // A fresh read of the timer is queued, but the value used below is the one
                    // already in the table. The raw value is divided by 100: 1234 gives 12.34,
                    // calTimerSeconds 12 and the text Cal Timer: 12 Seconds.
                    this.data.ParamTable.EnqueueReadParam(ParamMap.SYS_NULL_TMR, true);
                    double value = paramTable[paramID].Value;
                    value /= 100;
                    calTimerSeconds = (int)Math.Round(value);
                    string timerString = string.Format("Cal Timer: {0:0}", value) + " Seconds";
                    parametersToUpdate.Add(ParamMap.SYS_NULL_TMR, timerString);
                }
            }

            return parametersToUpdate;
        }

        public void RefreshMagCalParameters()
        {
            // For each ID the whole table is scanned. The index advances whether or not a match is
            // found, so a missing ID leaves its slot at the previous value (0 after
            // InitParameterList).
            int index = 0;
            foreach (string scalarID in magCalScalarParameterIDList)
            {
                foreach (string paramID in data.ParamTable.GetParamIDs())
                {
                    if (paramID == scalarID)
                    {
                        magCalScalarValueList[index] = data.ParamTable[paramID].Value;
                    }
                }
                index++;
            }
            index = 0;
            foreach (string refID in magCalRefParameterIDList)
            {
                foreach (string paramID in data.ParamTable.GetParamIDs())
                {
                    if (paramID == refID)
                    {
                        magCalRefValueList[index] = data.ParamTable[paramID].Value;
                    }
                }
                index++;
            }
            index = 0;
            foreach (string measuredID in magCalMeasuredParameterIDList)
            {
                foreach (string paramID in data.ParamTable.GetParamIDs())
                {
                    if (paramID == measuredID)
                    {
                        magCalMeasuredValueList[index] = data.ParamTable[paramID].Value;
                    }
                }
                index++;
            }

            foreach (string paramID in data.ParamTable.GetParamIDs())
            {
                if (paramID == ParamMap.SYS_MAG_CAL_STATUS)
                {
                    int magCalParams = data.ParamTable[paramID].Value;
                    // Bit n of the status marks channel n done, in ID-list order, and bits above 5
                    // are ignored. Example: status 5 (binary 101) sets ILineA and ILineC true and
                    // the other four false.
                    magCalCompletedList[0] = (magCalParams & 1<<0) == 1<<0;
                    magCalCompletedList[1] = (magCalParams & 1<<1) == 1<<1;
                    magCalCompletedList[2] = (magCalParams & 1<<2) == 1<<2;
                    magCalCompletedList[3] = (magCalParams & 1<<3) == 1<<3;
                    magCalCompletedList[4] = (magCalParams & 1<<4) == 1<<4;
                    magCalCompletedList[5] = (magCalParams & 1<<5) == 1<<5;
                }
            }
        }

        public int UpdateFilterModel(string model, Mode Option = Mode.read)
        {
            ((FilterModel)this.Filter).type = model;
            // The converted model number is queued for writing, followed by a queued read of the
            // same entry.
            int modelNum = ModelSelect.ModelIntGet(model, Option);
            data.ParamTable.EnqueueWriteParam(ParamMap.DSP_MODEL_NUM, modelNum);
            data.ParamTable.EnqueueReadParam(ParamMap.DSP_MODEL_NUM, true);
            return modelNum;
        }

        public int UpdateFiltersFrequency(string frequency)
        {
            ((FilterModel)this.Filter).ratedFrequency = frequency;
            ((FilterModel)this.Filter).UpdateUnitofPower();
            int freq;
            // On a parse failure nothing is written and 0 is returned, but the read-back is still
            // queued and the filter keeps the raw string.
            bool frnOk = int.TryParse(frequency, out freq);
            if (frnOk)
            {
                data.ParamTable.EnqueueWriteParam(ParamMap.RATED_FREQUENCY, freq);               
            }
            data.ParamTable.EnqueueReadParam(ParamMap.RATED_FREQUENCY, true);
            return freq;
        }

        public int UpdateFiltersVoltage(string voltage)
        {
            ((FilterModel)this.Filter).ratedVoltage = voltage;
            int volt;
            // The value written comes from the filter's VoltageInt conversion of the string, not
            // from the parsed volt. Both the write and the read-back happen only when the string
            // parses, and 0 is returned on failure.
            bool volOk = int.TryParse(voltage, out volt);
            if (volOk)
            {
                data.ParamTable.EnqueueWriteParam(ParamMap.RATED_VOLTAGE, ((FilterModel)this.Filter).VoltageInt(((FilterModel)this.Filter).ratedVoltage));
                data.ParamTable.EnqueueReadParam(ParamMap.RATED_VOLTAGE, true);
            }
            return volt;
        }

        public int UpdateFiltersRatedPower(string ratedPower)
        {
            ((FilterModel)this.Filter).ratedPower = ratedPower;
            int pow;
            // This only stores the string on the filter; nothing is written to the board here, and
            // an unparsable string returns 0.
            bool powOk = int.TryParse(ratedPower, out pow);
            return pow;
        }

        /// <summary>
        /// Pulls the values from the source based off of the revision and then updates the PQconnect
        /// </summary>
        /// <param name="ratedpower"></param>
        public void WriteFiltersRatedPower(string ratedpower)
        {
            // GeneratePartNumer runs for every filter. The table load and writes happen only for a
            // non-custom filter with complete data whose stored table exists for the current
            // revision and whose rated power is among the ratings available for its frequency and
            // voltage.
            FilterModel filter = (FilterModel)this.Filter;
            filter.ratedPower = ratedpower;
            filter.GeneratePartNumer(ratedpower);
            if (!this.IsCustomFilter)
            {
                if (filter.IsNonCustomFilterDataComplete())
                {
                    string revisionName = PCData.paramTables + "\\" + GetPQconnectRev();
                    bool tableExist = filter.loadLocalParamTable(filter.type, filter.ratedFrequency, filter.ratedVoltage, revisionName);
                    bool powerRatingAvailable = filter.getAvailableRatings(filter.ratedFrequency, filter.ratedVoltage).Contains(filter.ratedPower);

                    if (tableExist && powerRatingAvailable)
                    {
                        //Load up the CPT based off of the revision number and then write to PQConnect
                        Dictionary<int, int> valuePairs = filter.cptLocalSelection.LoadWriteValueSet(filter.ratedPower);
                        // Key 510 is skipped; every other pair is queued for writing and then for
                        // read-back, one pair at a time, before the RMS gains are updated.
                        List<int> exludedParameterIndices = new List<int>{ 510 };
                        foreach (var item in valuePairs)
                        {
                            if(!exludedParameterIndices.Contains(item.Key))
                            {
                                Console.WriteLine("Writing Parameter Stradi Index,   Value");
                                Console.WriteLine(item.Key + ",   " + item.Value);
                                data.ParamTable.EnqueueWriteParam(item.Key, item.Value,true);
                                data.ParamTable.EnqueueReadParam(item.Key, true);
                            }
                        }
                        //After writing everything down, update the RMS gains back onto the PQconnect
                        this.UpdateRMSGains();
                    }
                }
            }else
            {
                Console.WriteLine("Custom Filter was found!!");
            }
        }

        public bool ReloadPowerComboBox(bool parseVoltageOk, bool parseFrequencyOk, int voltage, int frequency, out string loadTableStatusString)
        {
            // Returns false and leaves the status text as the literal null unless the voltage
            // parsed, lies within the inherited inclusive minimum and maximum, and the frequency
            // parsed and is exactly 50 or 60.
            loadTableStatusString = "null";
            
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

        public bool GetPCBSerialNumber()
        {
            uint yymmww;
            uint sequenceNumber;
            PCBSerialNumber.ReadPCBSerialNumberFromData(data, out yymmww, out sequenceNumber);
            bool pcbNumberChanged = false;
            // A zero date code is treated as no serial and returns false. Because pcbSerialOld
            // starts null, the first valid read returns true, and later reads return true only
            // when the serial changes.
            if (yymmww > 0)
            {
                pcbSerial = PCBSerialNumber.GetPCBSerialNumberString(yymmww, sequenceNumber);
                if (pcbSerial != pcbSerialOld)
                {
                    pcbNumberChanged = true;
                    pcbSerialOld = pcbSerial;
                }
            }
            return pcbNumberChanged;
        }

        public void PollSystemMagCalibration()
        {
            // When the inherited flag reads true while the calibration timer is above zero, the
            // flag is written back to 0.
            if (GetSystemMagCallibration() && GetCalibrationTimer() > 0)
            {
                SetSystemMagCallibration(0);
            }
        }

        /// <summary>
        /// Converts the string to a double first then rounds it so it'll be an integer value
        /// as well as scale it up so it can be a valid payload to send to the PQConnect
        /// </summary>
        public void ParseUserStringAndWriteReferenceCurrents(string text, string parameterID)
        {
            if (text != null)
            {
                // Do not change this one - this is the default case for reading a user parameter. Just leave it as is.
                if (parameterID == ParamMap.USER_STATE) { return; }

                bool parseSuccessful;
                double currentAmperage;
                bool amperageParsed = false;
                // Parsing uses the invariant culture, so a decimal point is expected whatever the
                // system locale, and the scale factor depends on the board's software version.
                // Example: with a factor of 10, the text 12.5 becomes 125 after rounding. A failed
                // parse leaves currentAmperage at 0 and writes nothing.
                amperageParsed = Double.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out currentAmperage);
                currentAmperage *= DataScale.GetScaleFactor(DataCategory.RefCurrents, this.data.ParamTable[ParamMap.DSP_SW_VER].Value);
                if (amperageParsed)
                {
                    data.ParamTable.EnqueueWriteParam(parameterID, (int)Math.Round(currentAmperage));
                    parseSuccessful = true;
                    AllRefCurrentsWork &= parseSuccessful;
                }
                else
                {
                    parseSuccessful = false;
                    AllRefCurrentsWork &= parseSuccessful;
                }
            }
        }

        /// <summary>
        /// Checks for the first system state of 16. This is where we initialize the magnetic calibration. 
        /// Then checks for the second state of 21. Once we enter that state it's ready to read in the reference 
        /// currents for range checking
        /// </summary>
        public void AutoCalLoop()
        {
            // Each call makes a single check, so the stage only advances if this is called
            // repeatedly. The state is read on every call, but only the AutoCal stage waits 250 ms
            // and acts on it. CalActive and WaitForRefReset leave the stage alone, and any other
            // state moves it to AutoCalRangeCheck once the board reports itself calibrated.
            SystemState.SystemStates currentState = GetPQconnectCurrentState();
            if (CalibrationStageUI == CalibrationStage.AutoCal)
            {
                Thread.Sleep(250);
                Console.WriteLine("System State when inside autocal loop" + currentState + "\n");
                if (currentState == SystemState.SystemStates.CalActive)
                {
                    Thread.Sleep(10);
                }
                else if (currentState == SystemState.SystemStates.WaitForRefReset)
                {
                    Thread.Sleep(10);
                }
                else if (IsBoardUnitCalibrated())
                {
                    CalibrationStageUI = CalibrationStage.AutoCalRangeCheck;
                }
            }
        }

        /// <summary>
        /// Create a range for the Voltage and Currents. This will need to be tested for the 
        /// open metering check. Also needed to pass out a bool to let the next check on if open CT is present
        /// </summary>
        /// <param name="VLineARecheck"></param>
        /// <param name="VLineBRecheck"></param>
        /// <param name="VLineCRecheck"></param>
        /// <param name="ILineARecheck"></param>
        /// <param name="ILineBRecheck"></param>
        /// <param name="ILineCRecheck"></param>
        /// <param name="OpenCntCurrentPresent"></param>
        public bool MeteringRecheckValidation(double VLineARecheck, double VLineBRecheck, double VLineCRecheck, double ILineARecheck, double ILineBRecheck, double ILineCRecheck, out bool OpenCntCurrentPresent)
        {
            bool[] ratingHalfPassFail = new bool[6];
            bool OpenCurrentPass = true;
            bool seriesResult = true;
            OpenCntCurrentPresent = true;
            //RMS Voltage Open Metering Verification in this case is with contactor open
            if (GetContactor() == SystemControlModes.ForceOpen)
            {
                ratingHalfPassFail[0] = MeteringToleranceCheck(VLineARecheck, data.ParamTable[ParamMap.V_LINE_AB_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.RatedUnits), ForceOpenCheck: true);
                ratingHalfPassFail[1] = MeteringToleranceCheck(VLineBRecheck, data.ParamTable[ParamMap.V_LINE_BC_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.RatedUnits), ForceOpenCheck: true);
                ratingHalfPassFail[2] = MeteringToleranceCheck(VLineCRecheck, data.ParamTable[ParamMap.V_LINE_CA_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.RatedUnits), ForceOpenCheck: true);

                ratingHalfPassFail[3] = MeteringToleranceCheck(ILineARecheck, data.ParamTable[ParamMap.I_LINE_A_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.Current), ForceOpenCheck: true, CurrentChannel: true);
                ratingHalfPassFail[4] = MeteringToleranceCheck(ILineBRecheck, data.ParamTable[ParamMap.I_LINE_B_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.Current), ForceOpenCheck: true, CurrentChannel: true);
                ratingHalfPassFail[5] = MeteringToleranceCheck(ILineCRecheck, data.ParamTable[ParamMap.I_LINE_C_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.Current), ForceOpenCheck: true, CurrentChannel: true);
            }
            //RMS Voltage Open Metering Verification in this case is with it closed.
            else
            {
                ratingHalfPassFail[0] = MeteringToleranceCheck(VLineARecheck, data.ParamTable[ParamMap.V_LINE_AB_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.RatedUnits), ForceOpenCheck: false);
                ratingHalfPassFail[1] = MeteringToleranceCheck(VLineBRecheck, data.ParamTable[ParamMap.V_LINE_BC_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.RatedUnits), ForceOpenCheck: false);
                ratingHalfPassFail[2] = MeteringToleranceCheck(VLineCRecheck, data.ParamTable[ParamMap.V_LINE_CA_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.RatedUnits), ForceOpenCheck: false);

                ratingHalfPassFail[3] = MeteringToleranceCheck(ILineARecheck, data.ParamTable[ParamMap.I_LINE_A_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.Current), ForceOpenCheck: false, CurrentChannel: true);
                ratingHalfPassFail[4] = MeteringToleranceCheck(ILineBRecheck, data.ParamTable[ParamMap.I_LINE_B_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.Current), ForceOpenCheck: false, CurrentChannel: true);
                ratingHalfPassFail[5] = MeteringToleranceCheck(ILineCRecheck, data.ParamTable[ParamMap.I_LINE_C_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.Current), ForceOpenCheck: false, CurrentChannel: true);
            }
            //Isolate the line current channel to see if CT is present or Not.
            for (int i = 3; i < 6; i++)
            {
                OpenCurrentPass &= ratingHalfPassFail[i];
            }
            //In this case for RMS current values, if contactor is closed or no CT present then the values report gives us a zero value.
            if (OpenCurrentPass == false)
            {
                OpenCntCurrentPresent = true;    //No CT Present to close the contactor loop so no current reported even with PQconnect Gains being applied.
            }
            else
            {
                OpenCntCurrentPresent = false;   //There is CT present to induce current into the Line Coil for current sensing channels.
            }
            // Now pass out a total result of the metering channels.
            for (int i = 0; i < 6; i++)
            {
                seriesResult &= ratingHalfPassFail[i];
            }
            return seriesResult;
        }

        /// <summary>
        /// Return whether or not the check passed. We want to force to open the
        /// contactor when we are on the current channels to make sure there is no current is still being
        /// applied to the current lines.
        /// </summary>
        /// <param name="MeasuredValue"></param>
        /// <param name="ReportedValue"></param>
        /// <returns></returns>
        private bool MeteringToleranceCheck(double MeasuredValue, double ReportedValue, bool ForceOpenCheck = false, bool CurrentChannel = false)
        {
            double scalefactor;
            // Tolerance is ±10% of the measured value for current channels with the contactor
            // forced open, and ±5% otherwise, with both ends inclusive. Example: measured 480 at
            // 5% gives 456 to 504, so a reported 470 passes and 510 fails. A measured 0 gives a
            // zero-width range that only a reported 0 meets.
            if (CurrentChannel == true && ForceOpenCheck == true)
            {
                scalefactor = 0.1;
            }
            else
            {
                scalefactor = 0.05;
            }
            double ReportedRange_low;
            double ReportedRange_high;

            if (CurrentChannel == true && ForceOpenCheck == false)
            {
                double noLoadCurrent = (double)data.ParamTable[ParamMap.NO_LOAD_CAP_CURRENT].Value / (double)DataScale.GetScaleFactor(DataCategory.Current);
                ReportedRange_low = (double)MeasuredValue - ((double)MeasuredValue * scalefactor);
                ReportedRange_high = (double)MeasuredValue + ((double)MeasuredValue * scalefactor);
            }
            else
            {
                ReportedRange_low = (double)MeasuredValue - ((double)MeasuredValue * scalefactor);
                ReportedRange_high = (double)MeasuredValue + ((double)MeasuredValue * scalefactor);
            }

            if (ReportedValue >= ReportedRange_low && ReportedValue <= ReportedRange_high) { return true; }
            else { return false; }
        }

        public bool SaveSettings()
        {
            // Adjustments are applied before anything else.
            SetAdjustments();
            
            SystemControlModes controlMode = SystemControlModes.Closed;

            if (IsCustomFilter &&Filter.IsFilterCustomDataComplete())
            {
                Dictionary<int, int> customParameterSheet = new Dictionary<int, int>();
                customParameterSheet = CustomParameterSheetRepo.GetCustomParameterSheet(Filter.customParameterSheet);
                // Custom sheets are keyed by parameter address, so the control-mode entry is found
                // through that parameter's Address, and only values of 6 or less are cast to a
                // mode.
                int contModeAdr = data.ParamTable[ParamMap.SYS_CONTROL_MODE].Address;
                if (customParameterSheet.ContainsKey(contModeAdr))
                {
                    int contMode = customParameterSheet[contModeAdr];
                    if(contMode <= 6)
                    {
                        controlMode = (SystemControlModes)contMode;
                        Console.WriteLine("Contactor mode changed to " + controlMode.ToString());
                    }
                }
            }

            // The method's result is the logic layer's save result alone.
            return logic.SaveParameters();
        }
    }
}
