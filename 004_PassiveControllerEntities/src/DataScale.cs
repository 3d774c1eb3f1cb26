/*
 * Maps a data category to an integer scale factor. The int overload turns the raw DSP revision
 * into a SoftwareRevHierarchy member: it reads the revision's bytes as ASCII text and parses that
 * text as a member name, then hands off to the revision overload. Of all categories, only
 * REF_CURRENT depends on the revision. The one-argument overload gives the same factors as the
 * revision overload at or above HSE_D2_v1. SOFTWARE, ROTATION and any unlisted value give 0.
 */
using System;
using System.Text;

namespace PassiveControllerEntities
{
    public enum DataCategory
    {
        VOLTAGE = 0,
        CURRENT = 1,
        REF_CURRENT = 2,
        THD = 3,
        SOFTWARE = 4,
        BAUD = 5,
        POWER_FACTOR = 6,
        DETECTED_FREQUENCY = 7,
        SPECTRUM = 8,
        POWER = 9,
        ROTATION = 10,
        TEMPERATURE = 11,
        /// <summary>
        /// A magnitude-calibration scalar.
        /// </summary>
        Scalar = 12,

        // Other names that callers use for the values above.
        Voltage = VOLTAGE,
        V = VOLTAGE,
        VOLTAGE_AC = VOLTAGE,
        VOLTAGE_L_N = VOLTAGE,
        RATED_VOLTAGE = VOLTAGE,
        RatedUnits = VOLTAGE,
        VWaveform = VOLTAGE,
        Current = CURRENT,
        IWaveform = CURRENT,
        I = REF_CURRENT,
        RefCurrents = REF_CURRENT,
        REFERENCE_CURRENT = REF_CURRENT,
        F_PAC_CURRENT_PRESCALER = REF_CURRENT,
        U = THD,
        PERCENT = THD,
        PERCENTAGE = THD,
        NONE = SOFTWARE,
        MISC = SOFTWARE,
        Misc = SOFTWARE,
        STRING = SOFTWARE,
        NUM_32 = SOFTWARE,
        REVISION = SOFTWARE,
        Version = SOFTWARE,
        VersionRev = SOFTWARE,
        SoftwareRev = SOFTWARE,
        SW_VERSION = SOFTWARE,
        SW_SLOT = SOFTWARE,
        DSP_VER = SOFTWARE,
        DSP_SW_VER = SOFTWARE,
        FirmwareVersion = SOFTWARE,
        HardwareRev = SOFTWARE,
        FREQUENCY = DETECTED_FREQUENCY,
        VSpectrum = SPECTRUM,
        POWER_AC = POWER,
        PHASE_ROTATION = ROTATION,
        TEMP = TEMPERATURE,
    }

    /// <summary>
    /// Utility to get the data category scale enums
    /// </summary>
    public static class DataScale
    {
        /// <summary>
        /// Gets the scale factor from the given data category
        /// </summary>
        /// <param name="dataCategory">Data category specifying which data scale factor to look up</param>
        /// <param name="dspRev">The DSP revcode as the raw uint received from the controller</param>
        /// <returns></returns>
        public static int GetScaleFactor(DataCategory dataCategory, int dspRev)
        {
            string revCodeStr = "";
            // BitConverter lays the int out in the machine's byte order, which puts the low byte
            // first on little-endian hardware.
            byte[] bytes = BitConverter.GetBytes(dspRev);
            // Only the first two bytes are checked, and both must be nonzero for any text to be
            // read. On little-endian hardware, 0x00003241 gives bytes 41 32 00 00 and passes the
            // check. By contrast, 5 gives 05 00 00 00, so the string stays empty.
            if (bytes[0] != 0 && bytes[1] != 0)
            {
                // Zero bytes are removed wherever they sit, so 41 32 00 00 becomes a two-character
                // string.
                revCodeStr = Encoding.ASCII.GetString(bytes).Replace("\0", "");
            }

            SoftwareRevHierarchy revHiercharchy;
            // The return value is ignored. On failure, TryParse sets the result to the enum's
            // default (zero) value, so an unknown revision is scaled as that member. This overload
            // is case-sensitive and also accepts numeric text.
            Enum.TryParse(revCodeStr, out revHiercharchy);

            return DataScale.GetScaleFactor(dataCategory, revHiercharchy);
        }

        public static int GetScaleFactor(DataCategory dataCategory, SoftwareRevHierarchy dspRev)
        {
            switch (dataCategory)
            {
                case DataCategory.VOLTAGE:
                    return 10;
                case DataCategory.CURRENT:
                    return 10;
                case DataCategory.REF_CURRENT:
                    // Enum members compare by their underlying numbers, so any revision valued
                    // below HSE_D2_v1 gets 10 and every other revision gets 100.
                    if (dspRev < SoftwareRevHierarchy.HSE_D2_v1)
                    {
                        return 10;
                    }
                    else
                    {
                        return 100;
                    }
                case DataCategory.THD:
                    return 10;
                case DataCategory.SOFTWARE:
                    return 0;
                case DataCategory.BAUD:
                    return 10;
                case DataCategory.POWER_FACTOR:
                    return 1000;
                case DataCategory.DETECTED_FREQUENCY:
                    return 10;
                case DataCategory.SPECTRUM:
                    return 10;
                case DataCategory.POWER:
                    return 1;
                case DataCategory.ROTATION:
                    return 0;
                case DataCategory.TEMPERATURE:
                    return 10;
                case DataCategory.Scalar:
                    return 10;
                // Reached by any number outside the listed categories, for example an int above 12
                // cast to DataCategory. It gives 0, as SOFTWARE and ROTATION do.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Returns the scale factor for interpreting the latest version of the ratings tables
        /// </summary>
        /// <param name="dataCategory"></param>
        /// <returns></returns>
        public static int GetScaleFactor(DataCategory dataCategory)
        {
            // This switch matches the revision overload except that REF_CURRENT is fixed at 100,
            // which is the value that overload gives at or above HSE_D2_v1. Change both switches
            // together to keep them in step.
            switch(dataCategory)
            {
                case DataCategory.VOLTAGE:
                    return 10;
                case DataCategory.CURRENT:
                    return 10;
                case DataCategory.REF_CURRENT:
                    return 100;
                case DataCategory.THD:
                    return 10;
                case DataCategory.SOFTWARE:
                    return 0;
                case DataCategory.BAUD:
                    return 10;
                case DataCategory.POWER_FACTOR:
                    return 1000;
                case DataCategory.DETECTED_FREQUENCY:
                    return 10;
                case DataCategory.SPECTRUM:
                    return 10;
                case DataCategory.POWER:
                    return 1;
                case DataCategory.ROTATION:
                    return 0;
                case DataCategory.TEMPERATURE:
                    return 10;
                case DataCategory.Scalar:
                    return 10;
                default:
                    return 0;
            }
        }
    }
}
