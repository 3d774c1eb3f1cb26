namespace PassiveControllerEntities
{
    /// <summary>
    /// Enumeration of controller systems states used to interpret controller system state responses
    /// </summary>
    public static class SystemState
    {
        public enum SystemStates
        {
            INIT,
            INIT_PARAMS,
            POWER_ON_DELAY,
            FAULT_INHIBIT_DEPRECIATED,
            RESET,
            FORCE_OPEN,
            FORCE_CLOSE,
            AUTO_LOAD_OPEN,
            AUTO_LOAD_CLOSE,
            AUTO_PF_OPEN,
            AUTO_PF_CLOSE,
            EXTERNAL_OPEN,
            EXTERNAL_CLOSE,
            NO_CONTACTOR,
            STATUS_OPEN,
            CALIBRATE_OFFSETS,
            CALIBRATE_MAG,
            NO_COM_DEPRECIATED,
            COM_CONFIG_DEPRECIATED,
            CALIBRATE_PCB_CHECK,
            CALIBRATE_UNIT_CHECK,
            PRE_CAL,
            DEBUG_FORCE_CLOSE,
            /// <summary>
            /// NUM is a count, not a state. It bounds the range check below.
            /// </summary>
            NUM,

            // Other names that calibrator.cs uses for the states above.
            READY_CAL = CALIBRATE_OFFSETS,
            READY_CAL_MAG = CALIBRATE_MAG,
            WAITING_FOR_MAGCAL_ENABLE = PRE_CAL,
            // States calibrator.cs reads that have no number above: the next free ones, for the
            // device stand-in.
            ACTIVE = 24,
            CAL_CONTACTOR_RECLOSING = 25,
            MAGCAL_PROGRESS = 26,
            WAITING_FOR_CURRENT_REFERENCE = 27,

            // Names KitCalibrationController uses for the states above; CalFail has no number
            // above, so it takes the next free one.
            Default = INIT,
            EnterCAL = PRE_CAL,
            CalActive = CALIBRATE_OFFSETS,
            NeedRefCurrents = CALIBRATE_MAG,
            WaitForRefReset = WAITING_FOR_CURRENT_REFERENCE,
            SafetyError = STATUS_OPEN,
            CalFail = 28,

            // Names PCBCalibrationController uses: the power-up delay, the PCB check before the
            // null and the null itself; the two flash states have no number above, so they take
            // the next free ones.
            PowerUpState = POWER_ON_DELAY,
            ManualCalibration = CALIBRATE_PCB_CHECK,
            PCBCalibration = CALIBRATE_OFFSETS,
            EraseFlash = 29,
            Flashing = 30,
            // Names FixtureCalibrationController uses with no number above: the next free ones
            // (DISCONNECTED is its own mark for "no state read yet").
            DISCONNECTED = 31,
            MAG_CAL_CLOSE_CONTACTOR_CHECK = 32,
            MAG_CAL_OPEN_CONTACTOR_CHECK = 33,
            // Name the unit calibration form uses for force close waiting on the calibration enable.
            FORCE_CLOSE_PENDING = PRE_CAL,
        };

        public static string GetSystemStateFullString(int state)
        {
            string stateString = "";

            // Out-of-range codes return an empty string instead of a bare number.
            if (state >= 0 && state < (int)SystemStates.NUM)
            {
                stateString = ((SystemStates)state).ToString();
            }

            return stateString;
        }

        /// <summary>
        /// Abbreviated state string for to display while committing a new model
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static string GetSystemStateAbbreviatedString(int state)
        {
            // Unlike the full string, unknown codes, DEBUG_FORCE_CLOSE and NUM fall to "Default".
            string strReturn = "";

            switch ((SystemStates)state)
            {
                case SystemStates.INIT:
                case SystemStates.INIT_PARAMS:
                case SystemStates.POWER_ON_DELAY:
                    strReturn = "Init";
                    break;
                case SystemStates.RESET:
                    strReturn = "Reset";
                    break;
                case SystemStates.FORCE_OPEN:
                    strReturn = "Force Open";
                    break;
                case SystemStates.FORCE_CLOSE:
                    strReturn = "Force Close";
                    break;
                case SystemStates.AUTO_LOAD_OPEN:
                case SystemStates.AUTO_LOAD_CLOSE:
                    strReturn = "Auto Load";
                    break;
                case SystemStates.AUTO_PF_OPEN:
                case SystemStates.AUTO_PF_CLOSE:
                    strReturn = "Auto PF";
                    break;
                case SystemStates.EXTERNAL_OPEN:
                case SystemStates.EXTERNAL_CLOSE:
                    strReturn = "External";
                    break;
                case SystemStates.NO_CONTACTOR:
                    strReturn = "No Contactor";
                    break;
                case SystemStates.STATUS_OPEN:
                    strReturn = "Status Open";
                    break;
                case SystemStates.CALIBRATE_OFFSETS:
                case SystemStates.CALIBRATE_MAG:
                case SystemStates.CALIBRATE_PCB_CHECK:
                case SystemStates.CALIBRATE_UNIT_CHECK:
                case SystemStates.PRE_CAL:
                    strReturn = "Calibrate";
                    break;
                case SystemStates.FAULT_INHIBIT_DEPRECIATED:
                case SystemStates.NO_COM_DEPRECIATED:
                case SystemStates.COM_CONFIG_DEPRECIATED:
                    strReturn = "Deprec";
                    break;
                default:
                    strReturn = "Default";
                    break;
            }

            return strReturn;
        }
    }
}
