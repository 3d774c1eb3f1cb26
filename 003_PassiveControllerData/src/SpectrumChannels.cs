/*
 * Numbers twelve spectrum channels 0 to 11: line voltages, line currents, load voltages and load
 * currents, three of each.
 */
namespace PassiveControllerData
{
    public enum SpectrumChannels
    { 
        FFT_CHANNEL_V_LINE_AB = 0,
        FFT_CHANNEL_V_LINE_BC = 1,
        FFT_CHANNEL_V_LINE_CA = 2,
        FFT_CHANNEL_I_LINE_A = 3,
        FFT_CHANNEL_I_LINE_B = 4,
        FFT_CHANNEL_I_LINE_C = 5,
        FFT_CHANNEL_V_LOAD_AB = 6,
        FFT_CHANNEL_V_LOAD_BC = 7,
        FFT_CHANNEL_V_LOAD_CA = 8,
        FFT_CHANNEL_I_LOAD_A = 9,
        FFT_CHANNEL_I_LOAD_B = 10,
        FFT_CHANNEL_I_LOAD_C = 11,
        /// <summary>
        /// 12 is the channel count, one past the last index.
        /// </summary>
        FFT_CHANNEL_NUM = 12
    }
}
