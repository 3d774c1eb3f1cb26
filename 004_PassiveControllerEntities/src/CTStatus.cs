/*
 * Disabled/enabled flag, 0 or 1; the three aliases all share Enabled's value 1.
 */
namespace PassiveControllerEntities
{
    public enum CTStatus
    {
        Disabled = 0,
        Enabled = 1,
        CT_DISABLE = Disabled,
        CT_Enabled = Enabled,
        Enable = Enabled,
        LINE_CT = Enabled
    }
}
