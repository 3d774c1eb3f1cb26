/*
 * Numbers 24 trace channels 0 to 23, two per signal, for the same twelve voltages and currents as
 * SpectrumChannels, in the same order.
 */
namespace PassiveControllerData
{
    public enum TraceChannels
    {
        /// <summary>
        /// Each signal takes an adjacent pair, _1 then _2, so the signal at spectrum index k maps
        /// to 2k and 2k+1. For example, I_LINE_A is spectrum 3 and traces 6 and 7.
        /// </summary>
        TRACE_CHANNEL_V_LINE_AB_1 = 0,
        TRACE_CHANNEL_V_LINE_AB_2 = 1,
        TRACE_CHANNEL_V_LINE_BC_1 = 2,
        TRACE_CHANNEL_V_LINE_BC_2 = 3,
        TRACE_CHANNEL_V_LINE_CA_1 = 4,
        TRACE_CHANNEL_V_LINE_CA_2 = 5,
        TRACE_CHANNEL_I_LINE_A_1 = 6,
        TRACE_CHANNEL_I_LINE_A_2 = 7,
        TRACE_CHANNEL_I_LINE_B_1 = 8,
        TRACE_CHANNEL_I_LINE_B_2 = 9,
        TRACE_CHANNEL_I_LINE_C_1 = 10,
        TRACE_CHANNEL_I_LINE_C_2 = 11,
        TRACE_CHANNEL_V_LOAD_AB_1 = 12,
        TRACE_CHANNEL_V_LOAD_AB_2 = 13,
        TRACE_CHANNEL_V_LOAD_BC_1 = 14,
        TRACE_CHANNEL_V_LOAD_BC_2 = 15,
        TRACE_CHANNEL_V_LOAD_CA_1 = 16,
        TRACE_CHANNEL_V_LOAD_CA_2 = 17,
        TRACE_CHANNEL_I_LOAD_A_1 = 18,
        TRACE_CHANNEL_I_LOAD_A_2 = 19,
        TRACE_CHANNEL_I_LOAD_B_1 = 20,
        TRACE_CHANNEL_I_LOAD_B_2 = 21,
        TRACE_CHANNEL_I_LOAD_C_1 = 22,
        TRACE_CHANNEL_I_LOAD_C_2 = 23,
        /// <summary>
        /// 24 counts the channels, twice the spectrum count.
        /// </summary>
        TRACE_CHANNEL_NUM = 24
    }
}
