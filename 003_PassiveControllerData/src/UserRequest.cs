namespace PassiveControllerData
{
    /// <summary>
    /// Values are codes sent to the slave, so they are not consecutive and must not be renumbered.
    /// </summary>
    public enum UserRequest
    {
        INIT = 0,                   // Starts the machine in its initial state
        STOP = 1,                   // Stops the FPGA from working
        RUN = 2,                    // Allows the FPGA to output data again
        SAVE_CURRENT_VALUES = 9,    // Tells the slave to save the current values as the default
        LOAD_FLASH_VALUES = 0x96,   // Tells the slave to load the values from the flash
        RESTORE_DEFAULTS = 0xFF,    // Tells the slave to restore the factory default values
    }
}
