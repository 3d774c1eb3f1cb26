/*
 * Device lookup result: -1 failed to open, 0 not found, 1 connected.
 */
namespace PicoScope
{
    public enum PicoScopeErrorCode
    {
        FailedToOpen = -1,
        NotFound = 0,
        Connected = 1,
    }
}
