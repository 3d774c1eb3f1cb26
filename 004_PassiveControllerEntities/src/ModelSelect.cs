/*
 * Converts between model codes, model numbers and part numbers, and supplies the choice lists for
 * model, voltage and frequency. Model numbers group by hundreds: 1 to 5, 101 to 105 and 201 to 205
 * name the same five models. The hundreds digit comes from the Mode passed to ModelIntGet, so
 * ModelStringGet returns the original model whenever ModelIntGet gives a non-zero number. Each
 * list starts with an empty entry. Every voltage and frequency offered is one that
 * ModelPartNumberBuilder accepts.
 */
namespace PassiveControllerEntities 
{
    public static class ModelSelect
    {
        /// <summary>
        /// Every access level gets the same list, as a new array on each call.
        /// </summary>
        public static string[] ModelOptionsGet(ParamAccessLevel accessLevel)
        {
            switch (accessLevel)
            {
                case (ParamAccessLevel.TECH):
                    return new string[] { "", "HGP", "HGL", "HSD", "HSL", "HSE" };
                case (ParamAccessLevel.FACTORY):
                    return new string[] { "", "HGP", "HGL", "HSD", "HSL", "HSE" };
                case (ParamAccessLevel.USER):
                default: 
                    return new string[] { "", "HGP", "HGL", "HSD", "HSL", "HSE" };
            }
        }

        /// <summary>
        /// Example: 3, 103 and 203 all give "HGP"; any other number gives "", or "-" when useDash
        /// is set.
        /// </summary>
        public static string ModelStringGet(int index, bool useDash = false)
        {
            switch (index)
            {
                case 1:
                case 101:
                case 201:
                    return "HSD";
                case 2:
                case 102:
                case 202:
                    return "HGL";
                case 3:
                case 103:
                case 203:
                    return "HGP";
                case 4:
                case 104:
                case 204:
                    return "HSL";
                case 5:
                case 105:
                case 205:
                    return "HSE";
                default:
                    if (useDash) { return "-"; }
                    return "";
            }
        }

        /// <summary>
        /// Mode's zero value is tested first and takes precedence over the other checks. An unknown
        /// model, or a mode no branch handles, returns 0, which ModelStringGet maps back to an
        /// empty name.
        /// </summary>
        public static int ModelIntGet(string model, Mode mode)
        {
            switch (model)
            {
                case "HSD":
                    if (mode == default(Mode)) { return 1; }
                    if (mode == Mode.STANDARD || mode == Mode.CUSTOM) { return 101; }
                    if (mode == Mode.KIT) { return 201;  }
                    break;
                case "HGL":
                    if (mode == default(Mode)) { return 2; }
                    if (mode == Mode.STANDARD || mode == Mode.CUSTOM) { return 102; }
                    if (mode == Mode.KIT) { return 202; }
                    break;
                case "HGP":
                    if (mode == default(Mode)) { return 3; }
                    if (mode == Mode.STANDARD || mode == Mode.CUSTOM) { return 103; }
                    if (mode == Mode.KIT) { return 203; }
                    break;
                case "HSL":
                    if (mode == default(Mode)) { return 4; }
                    if (mode == Mode.STANDARD || mode == Mode.CUSTOM) { return 104; }
                    if (mode == Mode.KIT) { return 204; }
                    break;
                case "HSE":
                    if (mode == default(Mode)) { return 5; }
                    if (mode == Mode.STANDARD || mode == Mode.CUSTOM) { return 105; }
                    if (mode == Mode.KIT) { return 205; }
                    break;
            }
            return 0;
        }

        public static string ModelPartNumberBuilder(string model, int voltage, string power, int freq = 0)
        {
            string number;
            string VoltagePart;
            string FreqPart;
            const int POWER_PADDING = 4;

            // Power is zero-padded to four characters, and longer strings are kept whole. Example:
            // "HGP", 480, "100", 60 gives "HGP0100AW", and frequency 0 drops the last letter to
            // give "HGP0100A".
            string PowerPart = power.ToString().PadLeft(POWER_PADDING, '0');

            // 400, 415 and 380 share the letter L.
            switch (voltage)
            {
                case 240:
                    VoltagePart = "B";
                    break;
                case 208:
                    VoltagePart = "D";
                    break;
                case 400:
                    VoltagePart = "L";
                    break;
                case 415:
                    VoltagePart = "L";
                    break;
                case 380:
                    VoltagePart = "L";
                    break;
                case 480:
                    VoltagePart = "A";
                    break;
                case 600:
                    VoltagePart = "C";
                    break;
                default:
                    VoltagePart = null;
                    break;
            }

            switch (freq)
            {
                case 50:
                    FreqPart = "X"; 
                    break;
                case 60:
                    FreqPart = "W";
                    break;
                default:
                    FreqPart = null;
                    break;
            }

            // An unknown voltage returns null whatever the frequency, while an unknown frequency
            // only omits its letter.
            if (VoltagePart == null) { return null; }
            else if (FreqPart == null) { number = model + PowerPart + VoltagePart; }
            else { number = model + PowerPart + VoltagePart + FreqPart; }

            return number;
        }

        /// <summary>
        /// Modes without a case return null, so callers must check before display.
        /// </summary>
        public static string SystemControlModeStringGet(SystemControlModes controlMode)
        {
            switch (controlMode)
            {
                case (SystemControlModes.FORCE_OPEN): return "FORCE OPEN";
                case (SystemControlModes.FORCE_CLOSE): return "FORCE CLOSE";
                case (SystemControlModes.AUTOMATIC_LOAD): return "AUTOMATIC_LOAD";
                case (SystemControlModes.AUTOMATIC_KVAR): return "AUTOMATIC KVAR";
                case (SystemControlModes.EXTERNAL): return "EXTERNAL";
                case (SystemControlModes.NO_CONTACTOR): return "NO_CONTACTOR";
                case (SystemControlModes.DEBUG_FORCE_CLOSE): return "DEBUG_FORCE_CLOSE";
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Unknown models get only the empty entry.
        /// </summary>
        public static string[] VoltageStringGet(string model)
        {
            switch (model)
            {
                case "HGP":
                    return new string[] { "", "208", "240", "400", "480", "600" };
                case "HGL":
                    return new string[] { "", "480", "600" };
                case "HSD":
                    return new string[] { "", "400", "480", "600" };
                case "HSL":
                    return new string[] { "", "480", "600" };
                case "HSE":
                    return new string[] { "", "480" };
                default:
                    return new string[] { "" };
            }
        }

        /// <summary>
        /// 400 is the only voltage offered 50 Hz and the other listed voltages get 60. Any other
        /// voltage, such as 415, gets only the empty entry.
        /// </summary>
        public static string[] FrequencyStringGet(int Voltage)
        {
            switch (Voltage)
            {
                case 208:
                case 240:
                case 480:
                case 600:
                    return new string[] { "", "60" };
                case 400:
                    return new string[] { "", "50" };
                default:
                    return new string[] { "" };
            }
        }
    }
}
