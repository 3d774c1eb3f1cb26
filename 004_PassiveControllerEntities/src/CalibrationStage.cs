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
        Clear
    }
}
