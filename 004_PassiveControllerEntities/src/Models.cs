namespace PassiveControllerEntities
{
    /// <summary>
    /// Groups of 100 by firmware kind: 1-5 datasim, 100-105 factory and 200-205 kit. The last digit
    /// gives the product family, and 0 is the blank build.
    /// </summary>
    public enum Models
    {
        /// <summary>
        /// Initial State
        /// </summary>
        __,

        /// <summary>
        /// Datasim Firmware
        /// </summary>
        HSD_DATASIM   = 1,
        HGL_DATASIM   = 2,
        HGP_DATASIM   = 3,
        HSL_DATASIM   = 4,
        HSE_DATASIM   = 5,

        /// <summary>
        /// Factory Firmware
        /// </summary>
        BLANK_FACTORY = 100, 
        HSD_FACTORY   = 101,
        HGL_FACTORY   = 102,
        HGP_FACTORY   = 103,
        HSL_FACTORY   = 104,
        HSE_FACTORY   = 105,

        /// <summary>
        /// Kit Firmware
        /// </summary>
        BLANK_KIT     = 200, 
        HSD_KIT       = 201,
        HGL_KIT       = 202,
        HGP_KIT       = 203,
        HSL_KIT       = 204,
        HSE_KIT       = 205,

        /// <summary>
        /// Invalid Type
        /// </summary>
        INVALID      = 300,

        /// <summary>
        /// Names the program uses: _UNREGISTERED is a family's kit number and _LEGACY its datasim
        /// number. HGM and HST are families 6 and 7 of each group.
        /// </summary>
        NONE             = __,
        Disconnected     = __,
        HSD_UNREGISTERED = HSD_KIT,
        HSD_LEGACY       = HSD_DATASIM,
        HGL_UNREGISTERED = HGL_KIT,
        HGL_LEGACY       = HGL_DATASIM,
        HGP_UNREGISTERED = HGP_KIT,
        HGP_LEGACY       = HGP_DATASIM,
        HSL_UNREGISTERED = HSL_KIT,
        HSL_LEGACY       = HSL_DATASIM,
        HSE_UNREGISTERED = HSE_KIT,
        HSE_LEGACY       = HSE_DATASIM,
        HGM_LEGACY       = 6,
        HGM              = 106,
        HGM_UNREGISTERED = 206,
        HST              = 107,
        HST_UNREGISTERED = 207,

        /// <summary>
        /// User calibration is for the kit group: UnitPowerQuality up to, not including, PowerQuality.
        /// </summary>
        UnitPowerQuality = BLANK_KIT,
        PowerQuality     = INVALID,

        /// <summary>
        /// The sine-wave updater's bounds: the slave model is the kit group's blank number, models
        /// after it up to, not including, Software_Simulator are its SWF models.
        /// </summary>
        PQcSine_150_Slave  = BLANK_KIT,
        Software_Simulator = INVALID
    }
}
