namespace PassiveControllerEntities
{
    /// <summary>
    /// Values the updaters write to BOOTLOADER_START: the controller resets into its bootloader (1,
    /// the value the sine-wave updater writes) or into recovery.
    /// </summary>
    public enum PRODUCT_MODES
    {
        BOOTLOADER = 1,
        RECOVERY = 2,
    }
}
