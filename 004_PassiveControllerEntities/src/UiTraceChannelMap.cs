/*
 * Numbers the trace channels implicitly from 0 in declaration order, so inserting a member
 * renumbers every member after it.
 */
namespace PassiveControllerEntities
{
    public enum UiTraceChannelMap
    {
        TRACE_CHANNEL_V_LINE_AB, //0
        TRACE_CHANNEL_V_LINE_BC, //1
        TRACE_CHANNEL_V_LINE_CA, //2
        TRACE_CHANNEL_I_LINE_A, //3
        TRACE_CHANNEL_I_LINE_B, //4
        TRACE_CHANNEL_I_LINE_C, //5
        TRACE_CHANNEL_V_LOAD_AB, //6
        TRACE_CHANNEL_V_LOAD_BC, //7
        TRACE_CHANNEL_V_LOAD_CA, //8
        TRACE_CHANNEL_I_LOAD_A, //9
        TRACE_CHANNEL_I_LOAD_B, //10
        TRACE_CHANNEL_I_LOAD_C, //11
        /// <summary>
        /// Equals the channel count, 12, and can serve as an array length.
        /// </summary>
        TRACE_CHANNEL_NUM //12
    };
}
