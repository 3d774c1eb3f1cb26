namespace PassiveControllerEntities
{
    /// <summary>
    /// Implicit values run from 0, so entries must not be inserted or reordered, or the state codes
    /// shift.
    /// </summary>
    public enum ParamStates
    {
        /// <summary>
        /// << IDLE STATE >>
        /// From here move to any other state
        /// </summary>
        INIT_START,

        /// <summary>
        /// Delay to allow other modules to init
        /// </summary>
        INIT_DELAY,

        /// <summary>
        /// Start up the flash
        /// </summary>
        INIT_E2_CHIP,

        /// <summary>
        /// Test the flash
        /// </summary>
        INIT_FLASH_TEST,

        /// <summary>
        /// Write the test value
        /// </summary>
        WRITE_FLASH_TEST,

        /// <summary>
        /// Critical IO for setting up the program flash,
        /// must happen before reading ratings map and parameters
        /// </summary>
        SETUP_FLASH,

        /// <summary>
        /// Setup the non-calibration flash
        /// </summary>
        SETUP_NON_CAL_FLASH,

        /// <summary>
        /// Save the current values to flash mimic (must happen before INIT_FROM_FLASH)
        /// </summary>
        SAVE_CURRENT_VALUES,

        /// <summary>
        /// Update this boolean in the table to save the current values without a reset
        /// (used with the prog_para.edb)
        /// </summary>
        STAMP_EE,

        /// <summary>
        /// ALTERNATIVE INIT BRANCH (A)
        /// Holds the default control word values in a table
        /// </summary>
        INIT_FROM_DEFAULT,

        /// <summary>
        /// ALTERNATIVE INIT BRANCH (B)
        /// Holds the flash values in a table
        /// </summary>
        INIT_FROM_FLASH,

        /// <summary>
        /// Execute the wrapped functions of the parameters in the "code" table
        /// </summary>
        EXECUTE_PARAM_FUNCTIONS,

        /// <summary>
        /// Done Initializing
        /// </summary>
        PARAM_INIT_FINISH,

        /// <summary>
        /// WRITE FLASH FROM TABLE DEFAULTS
        /// Resets all parameter values to defaults in flash mimic and EEPROM
        /// </summary>
        RESTORE_DEFAULTS,

        /// <summary>
        /// WRITE FLASH FROM TABLE NON CAL DEFAULTS
        /// Resets only the non-calibration parameter values to defaults in flash mimic and EEPROM
        /// </summary>
        RESTORE_NON_CAL_DEFAULTS,

        /// <summary>
        /// SAVE CURRENT VALUES (System States and Unit Calibration Parameters)
        /// Saves current values in both the flash/EEPROM
        /// </summary>
        INIT_SAVE_CURRENT_VALUES,

        /// <summary>
        /// Reset the computer
        /// </summary>
        REBOOT,

        /// <summary>
        /// Critical IO for setting up the unit calibration parameter flash,
        /// must happen before reading ratings map and parameters
        /// </summary>
        SETUP_UNIT_CAL_FLASH,

        /// <summary>
        /// RESTORE UNIT CALIBRATION DEFAULTS
        /// Resets the unit calibration parameters to defaults in flash mimic and EEPROM
        /// </summary>
        RESTORE_UNIT_CAL_DEFAULTS,

        UPDATE_EEPROM,

        UNPROTECT_EEPROM,

        PROTECT_EEPROM,

        /// <summary>
        /// The program's own value before any state has been read; the controller never reports it.
        /// </summary>
        DISCONNECTED,

        Write = INIT_START,
        SelfTest = INIT_FLASH_TEST,
        SetDefault = INIT_FROM_DEFAULT,
        SetDefaultAndWriteFlash = RESTORE_DEFAULTS,
        WriteFlash = INIT_SAVE_CURRENT_VALUES
    };
}
