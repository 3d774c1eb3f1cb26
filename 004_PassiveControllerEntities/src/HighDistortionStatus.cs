namespace PassiveControllerEntities
{
    /// <summary>
    /// Whether the high voltage-distortion mode is on; the controller shows it as a tap gain of 0.
    /// </summary>
    public enum HighDistortionStatus
    {
        HIGH_DISTORTION_DISABLED = 0,
        HIGH_DISTORTION_ENABLED = 1,
        DISABLED = HIGH_DISTORTION_DISABLED,
    }
}
