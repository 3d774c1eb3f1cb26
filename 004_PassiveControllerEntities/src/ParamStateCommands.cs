/*
 * Parameter-state command codes with explicit, non-consecutive numbers, from INIT at 0 to
 * RESTORE_UNIT_CAL_DEFAULTS at 300. UserCommand_UN_CAL is another name for 300.
 */
namespace PassiveControllerEntities
{
    public enum ParamStateCommands
    {
        INIT = 0,
        STOP = 1,
        SAVE_CURRENT_VALUES = 9,
        SET_USER_ACCESS = 21,
        SET_TECH_ACCESS = 25,
        SET_FACTORY_ACCESS = 30,
        REBOOT = 42,
        CLEAR_HISTORY = 100,
        LOAD_FLASH_VALUES = 150,
        RESTORE_NON_CAL_DEFAULTS = 200,
        RESTORE_DEFAULTS = 255,
        RESTORE_UNIT_CAL_DEFAULTS = 300,
        UserCommand_UN_CAL = RESTORE_UNIT_CAL_DEFAULTS,
    }
}
