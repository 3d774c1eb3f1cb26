/*
 * None, Manual and Automated are 0 to 2; scope aliases Automated and pbcMode aliases Manual.
 */
namespace PicoScope
{
    public enum PCBcalibrationOptions
    {
        None,
        Manual,
        Automated,
        scope = Automated,
        pbcMode = Manual
    }
}
