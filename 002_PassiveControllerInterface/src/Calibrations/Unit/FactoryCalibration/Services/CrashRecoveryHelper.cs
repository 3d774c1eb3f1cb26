/*
 * Declares a crash severity scale and the logging contract that calibration code writes through.
 * Implementers receive formatted strings; only the calibration address arrives as a number.
 */
using PassiveControllerLogic.Epicor;

namespace PassiveControllerInterface.Calibrations.Unit.FactoryCalibration.Services
{
    /// <summary>
    /// Critical is 0 and Low is 3, so a smaller numeric value means a more severe crash.
    /// </summary>
    public enum CrashSeverity
    {
        Critical,
        High,
        Medium,
        Low
    }

    /// <summary>
    /// Simple interface for calibration logging - abstracts away complex crash recovery
    /// </summary>
    public interface ICalibrationLogger
    {
        /// <summary>
        /// Simple log method - replaces complex crash-prone logging
        /// </summary>
        void Log(string message);

        void LogSummaryPair(string key, string value);
        void LogFilterInfoSubgroup(string subgroup, string key, string value);
        void LogFilterCalibrationData(int address, string name, string value);
        void LogProgrammingData(string address, string description, string defaultValue, 
                               string currentValue, string newValue);
        void LogMeteringRecheck(string subGroup, string measuredGroup, string phase, 
                              string measured, string reference, string difference, string result);
    }
}
