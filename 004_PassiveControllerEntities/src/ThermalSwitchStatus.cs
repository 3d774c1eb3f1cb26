/*
 * Values run 0 to 4 by position. ThermalSwitchOpen and ThermalSwitchClosed reuse 1 and 2, the
 * TuneReactor and LineReactor values.
 */
namespace PassiveControllerEntities
{
    public enum ThermalSwitchStatus
    {
        Disabled = 0,
        TuneReactor, 
        LineReactor,
        ResetCommand,
        ExternalControlInput,
        SwitchDisabled = Disabled,
        ThermalSwitchOpen = TuneReactor,
        ThermalSwitchClosed = LineReactor
    }
}
