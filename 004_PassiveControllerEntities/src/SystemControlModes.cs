namespace PassiveControllerEntities
{
    /// <summary>
    /// NUM is a count, not a mode.
    /// </summary>
    public enum SystemControlModes
    {
        FORCE_OPEN,
        FORCE_CLOSE,
        AUTOMATIC_LOAD,
        AUTOMATIC_KVAR,
        EXTERNAL,
        NO_CONTACTOR,
        DEBUG_FORCE_CLOSE,
        NUM
    }
}
