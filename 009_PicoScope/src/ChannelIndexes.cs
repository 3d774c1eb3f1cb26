/*
 * Named integer positions into index-based lists and arrays; each group restarts at zero, so a
 * constant only means something for the collection its group addresses. WaveformRepo.GetChannelRMS
 * switches on channel1 to channel3.
 */
using System.Diagnostics.CodeAnalysis;

namespace PicoScope
{
    [ExcludeFromCodeCoverage]
    public static class ChannelIndexes
    {
        // scope signals
        public const int time = 0;

        // fft frequency indices
        public const int fft = 0;

        // voltage signals
        public const int channel1 = 0;
        public const int channel2 = 1;
        public const int channel3 = 2;
        public const int channel4 = 3;

        // harmonic fft frequency
        public const int IDutAF = 0;
        public const int IHarmLoad = 1;
        public const int ISource = 2;

        // scope settings
        public const int Attenutation = 0;

        // power calculations
        public const int ch1ch2 = 0;
        public const int ch1ch3 = 1;
        public const int ch1ch4 = 2;
    }
}
