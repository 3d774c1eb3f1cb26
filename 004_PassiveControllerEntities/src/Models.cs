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
        INVALID      = 300
    }
}
