/*
 * Writes a finished calibration into the structured calibration log: summary identifiers, filter
 * ratings, optional configuration, calibrated scalars from the parameter table, rating-table
 * programming rows and metering recheck rows. Every value goes through ICalibrationLogger, so
 * LoggerWrapper can adapt the application's Log class and other implementations can be
 * substituted. Values come from three sources: the fixture controller and its parameter table, the
 * shared SystemParameters, and the rating table manager, which formats programming rows.
 * LogCompleteCalibrationData fixes the order of the sections; the metering and timing methods are
 * called on their own at their calibration steps.
 */
using HGA_Test_Utility;
using ParameterManager;
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerInterface.Calibrations.Unit.Elements;
using PassiveControllerInterface.Calibrations.Unit.FactoryCalibration.Elements;
using PassiveControllerLogic;
using System;

namespace PassiveControllerInterface.Calibrations.Unit.FactoryCalibration.Services
{
    public class CalibrationReportingService
    {
        private readonly FixtureCalibrationController controller;
        private readonly SystemParameters systemParameters;
        private readonly RatingTableManager ratingTableManager;
        private readonly ICalibrationLogger logger;

        public CalibrationReportingService(
            FixtureCalibrationController controller,
            SystemParameters systemParameters,
            RatingTableManager ratingTableManager,
            ICalibrationLogger logger)
        {
            // All four dependencies are required; checking them here keeps the logging methods
            // free of null checks.
            this.controller = controller ?? throw new ArgumentNullException(nameof(controller));
            this.systemParameters = systemParameters ?? throw new ArgumentNullException(nameof(systemParameters));
            this.ratingTableManager = ratingTableManager ?? throw new ArgumentNullException(nameof(ratingTableManager));
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        // ========================================================================
        // MAIN LOGGING METHODS
        // ========================================================================

        public void LogCompleteCalibrationData(TimeSpan calibrationTime)
        {
            // The calls run in this fixed order, so the sections appear in the log in the same
            // order.
            LogSummaryData(calibrationTime);
            LogFilterInfoRatingData();
            LogFilterInfoOptionalConfigurationData();
            LogFilterInfoCalibrationData();
            LogFilterProgrammingData();
        }

        public void LogSummaryData(TimeSpan calibrationTime)
        {
            // Software versions and serial numbers
            logger.LogSummaryPair("PQvision", VersionNumber.GetVersionNumber());
            logger.LogSummaryPair("PQconnect Firmware Rev", controller.GetPQconnectRev().ToString());
            logger.LogSummaryPair("BGM Firmware Rev", controller.GetBluetoothVersion());
            // The board serial number is read as two numbers from the controller data and logged
            // as prefix-suffix, for example 12 and 345 give "12-345".
            PCBSerialNumber.ReadPCBSerialNumberFromData(controller.data, out uint serialPrefix, out uint serialSuffix);
            logger.LogSummaryPair("PCB Serial Number", $"{serialPrefix}-{serialSuffix}");

            // Filter and tester information
            logger.LogSummaryPair("Tester Id", systemParameters.TesterInitials);
            logger.LogSummaryPair("Filter Serial Number", systemParameters.Serialnumber);
            logger.LogSummaryPair("Sales Order", systemParameters.SalesOrder);

            // Calibration completion time
            logger.LogSummaryPair("Total Calibration Time", $"{Math.Round(calibrationTime.TotalSeconds)} seconds");
        }

        public void LogFilterInfoRatingData()
        {
            string sub = "Ratings";
            // Filter ratings
            logger.LogFilterInfoSubgroup(sub, "Filter Part Number", systemParameters.FileParameterName);
            // A null model type is logged as an empty string; the other text fields are passed
            // through without a check.
            logger.LogFilterInfoSubgroup(sub, "Rated Type", systemParameters.ModelType ?? "");
            // Numbers are logged with their unit added, for example a rated voltage of 480 becomes
            // "480 V".
            logger.LogFilterInfoSubgroup(sub, "Rated Voltage", systemParameters.RatedVoltage.ToString() + " V");
            logger.LogFilterInfoSubgroup(sub, "Rated Freq", systemParameters.RatedFreq.ToString() + " Hz");
            logger.LogFilterInfoSubgroup(sub, "Rated Power", systemParameters.RatedHorsePower.ToString() + " Hp");
            logger.LogFilterInfoSubgroup(sub, "Rated Current", systemParameters.RatedCurrent.ToString() + " A");
            logger.LogFilterInfoSubgroup(sub, "Filter kVAR", systemParameters.RatedkVAR.ToString() + " kVAR");
            logger.LogFilterInfoSubgroup(sub, "Custom Parameter Sheet", systemParameters.CustomSheet);
        }


        public void LogFilterInfoOptionalConfigurationData()
        {
            string sub = "Optional Configuration";
            {
                // Thermal switches
                logger.LogFilterInfoSubgroup(sub, "Tune Thermal Switches", systemParameters.TuneThermalSwitch);
                logger.LogFilterInfoSubgroup(sub, "Line Thermal Switches", systemParameters.LineThermalSwitch);
                logger.LogFilterInfoSubgroup(sub, "High VTHD", systemParameters.HighTHVD);

                // CT settings
                logger.LogFilterInfoSubgroup(sub, "CT Enabled", systemParameters.CtsEnabled);
                // Only the exact text "Disabled" (case-sensitive) gives "NA"; any other value
                // shows the ratio against 5, for example 400 gives "400 : 5".
                string ctRatio = systemParameters.CtsEnabled == "Disabled" ? "NA" : $"{systemParameters.CtRatios} : 5";
                logger.LogFilterInfoSubgroup(sub, "CT Ratio", ctRatio);
            }
        }
        public void LogFilterInfoCalibrationData()
        {
            // The scalars are read from the controller's parameter table as it stands now, so they
            // reflect whatever values calibration last stored there.
            var table = controller.data.ParamTable;

            LogCalibrationScalar(table, ParamMap.I_LINE_EST_A_SCALAR);
            LogCalibrationScalar(table, ParamMap.I_LINE_EST_B_SCALAR);
            LogCalibrationScalar(table, ParamMap.I_LINE_EST_C_SCALAR);
            LogCalibrationScalar(table, ParamMap.I_TUNE_EST_A_SCALAR);
            LogCalibrationScalar(table, ParamMap.I_TUNE_EST_B_SCALAR);
            LogCalibrationScalar(table, ParamMap.I_TUNE_EST_C_SCALAR);
        }

        public void LogFilterProgrammingData()
        {
            // Rating table parameters
            var dict = controller.GetRatingTable(true);
            foreach (var pair in dict)
            {
                var key = pair.Key;
                // A read of each key is queued on the parameter table, while the logged values
                // come from the rating table manager's display info for the same entry.
                controller.data.ParamTable.EnqueueReadParam(key, true);
                var (address, description, defaultValue, currentValue, newValue) =
                    ratingTableManager.GetParameterDisplayInfo(pair);

                logger.LogProgrammingData(address, description, defaultValue, currentValue, newValue);
            }
        }

        // ========================================================================
        // SPECIALIZED LOGGING METHODS - For specific calibration steps
        // ========================================================================

        public void LogMeteringRecheckResults(SystemControlModes controlMode,
            MeteringValidationResult meteringResult, MeasurementValidationResult measurements)
        {
            // One pass/fail text is used for all six rows; single phases are not judged
            // separately.
            string result = meteringResult.ValidationPassed ? "Pass" : "Failed";
            // Control mode OFF is logged as the contactor-open check, and every other mode as the
            // contactor-close check.
            string subGroup = controlMode == SystemControlModes.OFF ?
                "Contactor Open Check" : "Contactor Close Check";

            LogThreePhaseRecheck(subGroup, "Voltage",
                measurements.Voltages.PhaseA, measurements.Voltages.PhaseB, measurements.Voltages.PhaseC,
                meteringResult.ReferenceVoltages.Item1, meteringResult.ReferenceVoltages.Item2, meteringResult.ReferenceVoltages.Item3, result);

            LogThreePhaseRecheck(subGroup, "Current",
                measurements.Currents.PhaseA, measurements.Currents.PhaseB, measurements.Currents.PhaseC,
                meteringResult.ReferenceCurrents.Item1, meteringResult.ReferenceCurrents.Item2, meteringResult.ReferenceCurrents.Item3, result);
        }

        public void LogThreePhaseRecheck(string subGroup, string measuredGroup,
            double measuredA, double measuredB, double measuredC,
            double referenceA, double referenceB, double referenceC,
            string result)
        {
            // Values are shown to one decimal, and the difference is measured minus reference
            // before rounding; for example 480.26 against 480.0 logs "480.3", "480.0" and "0.3".
            logger.LogMeteringRecheck(subGroup, measuredGroup, "Phase A",
                $"{measuredA:0.0}", $"{referenceA:0.0}", $"{measuredA - referenceA:0.0}", result);

            logger.LogMeteringRecheck(subGroup, measuredGroup, "Phase B",
                $"{measuredB:0.0}", $"{referenceB:0.0}", $"{measuredB - referenceB:0.0}", result);

            logger.LogMeteringRecheck(subGroup, measuredGroup, "Phase C",
                $"{measuredC:0.0}", $"{referenceC:0.0}", $"{measuredC - referenceC:0.0}", result);
        }

        public void LogCalibrationTime(DateTime startTime)
        {
            // A start time left at DateTime.MinValue, the default, gives TimeSpan.MinValue as a
            // marker, and the failure message is logged. DateTime.Now is local time, so the start
            // time must be local as well.
            TimeSpan time = startTime > DateTime.MinValue ? DateTime.Now - startTime : TimeSpan.MinValue;
            if (time > TimeSpan.MinValue)
            {
                logger.Log($"Total cal time was roughly {Math.Round(time.TotalSeconds)} seconds.");
            }
            else
            {
                logger.Log($"Unable to calculate total cal time.");
            }
        }

        // ========================================================================
        // PRIVATE HELPER METHODS
        // ========================================================================

        private void LogCalibrationScalar(ConcurrentParameterTable table, string parameterKey)
        {
            // The table indexer is looked up by parameter key, and address, base name and value
            // are logged in that order.
            var parameter = table[parameterKey];
            logger.LogFilterCalibrationData(parameter.Address, parameter.BaseName, parameter.Value.ToString());
        }
    }

    // ========================================================================
    // LOGGER WRAPPER - Adapts Log class to ICalibrationLogger interface
    // ========================================================================

    public class LoggerWrapper : ICalibrationLogger
    {
        /// <summary>
        /// The wrapped application log; each interface method forwards to the member of the same
        /// kind.
        /// </summary>
        private readonly Log logger;

        public LoggerWrapper(Log logger)
        {
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public void Log(string message)
        {
            // Plain messages are always logged at Info level.
            logger.AppendLog(message, LogLevel.Info);
        }

        public void LogSummaryPair(string key, string value)
        {
            logger.LogSummaryPair(key, value);
        }

        public void LogFilterInfoSubgroup(string subgroup, string key, string value)
        {
            logger.LogFilterInfoSubgroup(subgroup, key, value);
        }

        public void LogFilterCalibrationData(int address, string name, string value)
        {
            logger.LogFilterCalibrationData(address, name, value);
        }

        public void LogProgrammingData(string address, string description, string defaultValue, string currentValue, string newValue)
        {
            logger.LogProgrammingData(address.ToString(), description, defaultValue, currentValue, newValue);
        }

        public void LogMeteringRecheck(string subGroup, string measuredGroup, string phase, string measured, string reference, string difference, string result)
        {
            logger.LogMeteringRecheck(subGroup, measuredGroup, phase, measured, reference, difference, result);
        }
    }
}
