namespace PassiveControllerEntities
{
    /// <summary>
    /// The calibration stages below are declared in order.
    /// </summary>
    public enum CalibrationType
    {
        UnitCalibration,
        PCBCalibration
    }

    public enum CalibrationStage
    {
        PendingStart,
        AwaitingContactor,
        SelectTable,
        WriteTable,
        AutoCal,
        AveCal,
        ReadyToSave,
        Saving,
        Exit,
        Clear,

        // Other names that calibrator.cs uses for the values above.
        IDLE = PendingStart,
        WAITINGFOROPEN = AwaitingContactor,
        OPENSTATEVERIFIED = SelectTable,
        LEGACYWRITTEN = WriteTable,
        CALIBRATING = AutoCal,
        CALIBRATIONDONE = ReadyToSave,
        SAVINGEXIT = Saving,
        CALIBRATIONSAVED = Exit,
    }
}
