/*
 * Scope is 0, None 1 and CursorLogic 2; the other names alias Scope or None.
 */
namespace PicoScope
{
    public enum DeviceOptions
    {
        Scope,
        None,
        PicoScope = Scope,
        Dont_Reconfigure = None,
        CursorLogic = 2,
        PQ3915 = Scope
    }
}
