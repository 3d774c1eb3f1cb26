// Stand-in for the WinFormAnimation package (not served), with only what 010's FirmwareUpdate uses:
// KnownAnimationFunctions.Liner, an easing function that CircularProgressBar steps its shown value
// with.
namespace WinFormAnimation
{
    /// <summary>Value at time of a move from beginningValue by changeInValue lasting duration.</summary>
    public delegate float AnimationFunction(float time, float beginningValue, float changeInValue, float duration);

    public static class KnownAnimationFunctions
    {
        /// <summary>Straight line from the start value to the end value.</summary>
        public static readonly AnimationFunction Liner = (time, beginningValue, changeInValue, duration) =>
            changeInValue * time / duration + beginningValue;
    }
}
