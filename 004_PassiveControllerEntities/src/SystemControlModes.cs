/*
 * Control modes numbered by position, from FORCE_OPEN at 0 to DEBUG_FORCE_CLOSE at 6, with NUM at
 * 7 counting them. Every alias reuses FORCE_OPEN, FORCE_CLOSE, AUTOMATIC_LOAD or NO_CONTACTOR, so
 * turning one of those values into text may give any of its names.
 */
namespace PassiveControllerEntities
{
    public enum SystemControlModes
    {
        FORCE_OPEN,
        FORCE_CLOSE,
        AUTOMATIC_LOAD,
        AUTOMATIC_KVAR,
        EXTERNAL,
        NO_CONTACTOR,
        DEBUG_FORCE_CLOSE,
        NUM,
        ForceOpen = FORCE_OPEN,
        Manual_Open = FORCE_OPEN,
        Open = FORCE_OPEN,
        OPEN = FORCE_OPEN,
        OFF = FORCE_OPEN,
        ForceClose = FORCE_CLOSE,
        Manual_Close = FORCE_CLOSE,
        Closed = FORCE_CLOSE,
        AUTO = AUTOMATIC_LOAD,
        AUTO_LOAD = AUTOMATIC_LOAD,
        AUTOLOAD_ACTIVEFILTER = AUTOMATIC_LOAD,
        NORMAL = AUTOMATIC_LOAD,
        NormalTest = AUTOMATIC_LOAD,
        CNT_IsSinewave = AUTOMATIC_LOAD,
        Kit = NO_CONTACTOR,
        CT_BYPASS = NO_CONTACTOR,
        CMTune = NO_CONTACTOR,
        NO_CNT_InterruptHVUV = NO_CONTACTOR,
    }
}
