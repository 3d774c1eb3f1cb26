namespace PassiveControllerEntities
{
    /// <summary>
    /// Outcome of one metering re-check (contactor open or closed) of the unit calibration.
    /// </summary>
    public enum MeteringRecheckStates
    {
        Unknown,
        Passed,
        Failed
    }
}
