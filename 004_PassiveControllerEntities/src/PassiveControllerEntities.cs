/*
 * Two enums number the measurement channels and waveform kinds. Each ends in a count member equal
 * to the number of entries before it, so it can size arrays or bound loops.
 */
namespace PassiveControllerEntities
{
    public enum UiChannelMap
    {
        TRACE_CHANNEL_V_LINE_AB,
        TRACE_CHANNEL_V_LINE_BC,
        TRACE_CHANNEL_V_LINE_CA,
        TRACE_CHANNEL_I_LINE_A,
        TRACE_CHANNEL_I_LINE_B,
        TRACE_CHANNEL_I_LINE_C,
        TRACE_CHANNEL_V_LOAD_AB,
        TRACE_CHANNEL_V_LOAD_BC,
        TRACE_CHANNEL_V_LOAD_CA,
        TRACE_CHANNEL_I_LOAD_A,
        TRACE_CHANNEL_I_LOAD_B,
        TRACE_CHANNEL_I_LOAD_C,
        TRACE_CHANNEL_DX_A,
        TRACE_CHANNEL_DX_B,
        TRACE_CHANNEL_DX_C,
        /// <summary>
        /// Spectrum channels start at 15 and repeat the line and load entries, but not the DX ones.
        /// </summary>
        SPECTRUM_CHANNEL_V_LINE_AB,
        SPECTRUM_CHANNEL_V_LINE_BC,
        SPECTRUM_CHANNEL_V_LINE_CA,
        SPECTRUM_CHANNEL_I_LINE_A,
        SPECTRUM_CHANNEL_I_LINE_B,
        SPECTRUM_CHANNEL_I_LINE_C,
        SPECTRUM_CHANNEL_V_LOAD_AB,
        SPECTRUM_CHANNEL_V_LOAD_BC,
        SPECTRUM_CHANNEL_V_LOAD_CA,
        SPECTRUM_CHANNEL_I_LOAD_A,
        SPECTRUM_CHANNEL_I_LOAD_B,
        SPECTRUM_CHANNEL_I_LOAD_C,
        /// <summary>
        /// Equals 27, the number of channels above.
        /// </summary>
        CHANNEL_NUM
    }

    public enum WaveformTypes
    {
        LineVoltage,
        LineCurrent,
        LoadVoltage,
        LoadCurrent,
        NumWaveforms,
        /// <summary>
        /// Aliases sit after NumWaveforms, so they reuse values 0 to 3 and NumWaveforms stays 4.
        /// </summary>
        LineVoltageWaveform = LineVoltage,
        LineCurrentWaveform = LineCurrent,
        LoadVoltageWaveform = LoadVoltage,
        LoadCurrentWaveform = LoadCurrent
    }
}
