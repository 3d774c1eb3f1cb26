/*
 * Import and validation outcomes that WaveformTable and WaveformRepo gather in lists. Values are
 * implicit, so inserting a member renumbers those after it; NoError is last, and WaveformRepo
 * treats a list ending in NoError as valid.
 */
namespace PicoScope
{
    public enum WaveformErrorCodes
    {
        TooManyChannels,
        TwoChannelsAreMissing,
        FailedToImport,

        XAxisWasNotFound,
        Ch1WasNotFound,
        Ch2WasNotFound,
        Ch3WasNotFound,

        Ch1LabelWasNotFound,
        Ch2LabelWasNotFound,
        Ch3LabelWasNotFound,

        NotEnoughData, 
         SamplingError ,

        Ch1NotEnoughData,
        Ch2NotEnoughData,
        Ch3NotEnoughData,

        FailedToComputeData,

        VoltageImbalanceFound,

        Ch1VoltageNotWithinRange,
        Ch2VoltageNotWithinRange,
        Ch3VoltageNotWithinRange,

        Ch1VoltageHasAlotOfHarmonics,
        Ch2VoltageHasAlotOfHarmonics,
        Ch3VoltageHasAlotOfHarmonics,

        NoError,
    }
}
