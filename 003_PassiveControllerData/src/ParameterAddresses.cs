/*
 * Maps named parameters to integer addresses: settings in the 500s, readings below 60, and a
 * running flag at 204.
 */
namespace PassiveControllerData
{
    public enum ParameterAddresses
    {
        /// <summary>
        /// Members are not listed in address order; the lowest setting here is USER_STATE_REQ at
        /// 500.
        /// </summary>
        SYS_CONTROL_MODE = 502,
        USER_STATE_REQ = 500,
        RATED_CURRENT = 509,
        CNT_CLOSE_THRESHOLD = 503,
        CNT_CLOSE_DELAY = 505,
        CNT_OPEN_DELAY = 506,
        CNT_CLOSE_HYSTERESIS = 504,
        CT_RATIO = 527,

        V_LINE_AB_RMS = 30,
        V_LOAD_AB_RMS = 33,
        I_LINE_A_RMS = 39,
        I_LOAD_A_RMS = 42,

        V_LINE_AB_THD= 45,
        V_LOAD_AB_THD= 48,
        I_LINE_A_THD = 54,
        I_LOAD_A_THD = 57,

        V_THD_ADJUST = 510,
        I_THD_ADJUST = 511,

        SYS_RUNNING = 204
    }
}
