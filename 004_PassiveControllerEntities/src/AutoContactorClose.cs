/*
 * Two-state auto-close setting, 0 or 1, and each upper-case alias shares one of those two values.
 */
namespace PassiveControllerEntities
{
    public enum AutoContactorClose
    {
        Disabled = 0,
        Enabled  = 1,
        AUTO_CLOSE_DISABLED = Disabled,
        AUTO_CLOSE_ENABLED  = Enabled
    }
}
