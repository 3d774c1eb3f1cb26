namespace PassiveControllerEntities
{
    /// <summary>
    /// The calibration stages below are declared in order.
    /// </summary>
    public enum CalibrationType
    {
        UnitCalibration,
        PCBCalibration,
        // Names the calibration controllers use: the kit calibration is a unit calibration; the
        // board replacement has no value above, so it takes the next free one.
        HardwareSoftwareCalibration = UnitCalibration,
        Replacement = 2,
        PCB = PCBCalibration,
        // The fixture (production) calibration of FixtureCalibrationController is a unit calibration.
        PRODUCTION = UnitCalibration,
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
