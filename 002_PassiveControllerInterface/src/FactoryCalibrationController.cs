/*
 * Extends the fixture calibration controller for unit calibration. It moves logging to
 * unit-calibration folders and creates the calibration file, reporting whether results can be
 * saved anywhere. It builds a pass/fail and model subfolder path for results and queues custom
 * rating-table values to the board. WriteCustomParameters keeps the control-mode entry in
 * desiredControlMode instead of writing it.
 */
using ParameterManager;
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerLogic;
using System.Collections.Generic;

namespace PassiveControllerInterface
{
    class FactoryCalibrationController : FixtureCalibrationController
    {
        public Dictionary<int, Parameter> customRatingTableRecheck;
        public SystemControlModes desiredControlMode;
        public CalibrationFile calFile;
        public string testInitials;
        public uint salesOrderNumber;

        public bool EngineeringScalarsOverride = true;

        public FactoryCalibrationController(PCData data, PCLogic logic)
            : base(data, logic)
        {
            customRatingTableRecheck = new Dictionary<int, Parameter>();
            desiredControlMode = SystemControlModes.Closed;
            // The base constructor has already set the fixture log paths and run
            // InitParameterList, so these lines replace the paths with unit ones and rebuild the
            // lists.
            this.logFilePath = @"S:\Shop\Production Test\EngineeringReference\PQConnectUnitTesting-31434\";
            this.localLogFilePath = PCData.appData + "Calibration Logs\\Unit\\";

            InitParameterList();
            EngineeringScalarsOverride = true;
        }

        public bool SetupLogFile(bool SaveLocallyChecked, bool UnitCalibration=false)
        {
            if (UnitCalibration)
            {
                this.logFilePath = @"S:\Shop\Production Test\EngineeringReference\PQConnectUnitTesting-31434\";
            }
            this.calFile = new CalibrationFile(data, logFilePath, localLogFilePath, SaveLocallyChecked);

            // Returns false only when the network location is unavailable and local saving was not
            // chosen.
            if (!calFile.IsNetworkAvailable && !SaveLocallyChecked)
                return false;

            return true;
        }

        public string LogFilePathSelection(bool FinalValPass)
        {
            string passORfail;
            if (FinalValPass)
            {
                passORfail = "Pass\\";
            }
            else
            {
                passORfail = "Fail\\";
            }
            int model = data.ParamTable[ParamMap.DSP_MODEL_NUM_RO].Value;
            string modelString;
            string modelName = ModelSelect.ModelStringGet(model, false);
            // Model numbers of 200 and above all go under one KIT folder. Example: a failed pass
            // with model 210 gives Fail\KIT\ followed by the rescaled voltage and a backslash.
            if (model >= 200)
            {
                modelName = "KIT";
            }
            string voltage = data.ParamTable[ParamMap.RATED_VOLTAGE_RO].Value.ToString();
            modelString = modelName + "\\" + ((FilterModel)this.Filter).VoltageRescaledDown(voltage) + "\\";
            return passORfail + modelString;
        }

        public void WriteCustomParameters()
        {
            foreach (KeyValuePair<int, Parameter> param in customRatingTable)
            {
                // Entries are matched by the table's base name at that key. The control mode is
                // held for later rather than queued, and every other entry is written with its
                // requested value.
                if(data.ParamTable[param.Key].BaseName == ParamMap.SYS_CONTROL_MODE)
                {
                    desiredControlMode = (SystemControlModes)param.Value.Requested.Value;
                }
                else
                {
                    data.ParamTable.EnqueueWriteParam(param.Key, param.Value.Requested.Value,true);

                }
            }
        }

    }
}
