/*
 * Names five system states, valued 0 through 4 in declaration order.
 */
namespace PassiveControllerEntities
{
    public enum SystemStates
    {
        SYSTEM_STATE_INIT,
        SYSTEM_STATE_INIT_PARAMS,
        SYSTEM_STATE_CALIBRATE_OFFSETS,
        SYSTEM_STATE_CALIBRATE_CHECK,
        SYSTEM_STATE_RUN
    }

}
