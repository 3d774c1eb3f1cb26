/*
 * Declares the enums for restoring defaults, offset calibration status, log levels and log kinds.
 */
namespace PassiveControllerInterface
{
    public enum ParameterDefaults { RESTORE_DEFAULTS, RESTORE_FACTORY_DEFAULTS, WRITE_CUSTOM_DEFAULTS }
    public enum OffsetStatus { NOT_CAL, CAL_OK, CAL_ERROR }

    public enum LogLevel { Info, Warning, Error, Summary, Debug }
    public enum LogType { AutomaticUnitCal, UnitCal, PCBCal, PQvision = UnitCal }


}
