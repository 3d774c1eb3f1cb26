/*
 * Shared harmonic constants: 51 slots, a grid frequency of 60, and zero-based indices where slot 0
 * is the fundamental, so the 5th harmonic sits at 4.
 */
using System.Diagnostics.CodeAnalysis;

namespace PicoScope
{
    [ExcludeFromCodeCoverage]
    public static class Constants
    {
        public const int totalHarmonics = 51;
        public const int gridFrequency = 60;

        public const int harmonic5thIndex = 4;
        public const int harmonic7thIndex = 6;
        public const int harmonic11thIndex = 10;
        public const int harmonic13thIndex = 12;
    }
}
