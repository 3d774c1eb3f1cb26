/*
 * Turns a numeric contactor status code into its enum name or into a sentence explaining why the
 * contactor is in that state. Both methods cast the integer to ContactorCodes, so their meanings
 * follow the enum values below.
 */
using System;

namespace PassiveControllerEntities 
{
    public static class ContactorCode
    {
        public enum ContactorCodes
        {
            NULL = 0x00,
            CLOSED = 0x01,
            FORCE_OPEN = 0x02,
            AUTO_LOAD_OPEN = 0x03,
            AUTO_KVAR_OPEN = 0x04,
            EXT_OPEN = 0x05,
            NO_CNT = 0x06,
            STATUS_OPEN = 0x07,
            PARAM_INHIBIT = 0x08,
            POWER_ON_DELAY = 0x09,
            CAL_INHIBIT = 0x0A,
            MIN_RECLOSE = 0x0B,
            CLOSE_DELAY = 0x0C,
            AUTO_CLOSE_DELAY = 0x0D,
            AUTO_RECLOSE_LIMIT = 0x0E,
            NUM = 0x0F
        }

        public static string GetContactorCodeString(int code) 
        {
            string codeString = "";

            // Only codes 1 to 14 are named. NULL (0), NUM (15) and anything out of range give an
            // empty string. Example: 11 (0x0B) gives "MIN_RECLOSE".
            if (1 <= code && code < 0xF)
            {
                codeString = ((ContactorCodes)(code)).ToString();
            }

            return codeString;
        }

        public static string GetContactorCodeDescriptionString(int code)
        {
            string description = "";
            // An integer outside the enum still casts and simply falls to the default case.
            switch ((ContactorCodes)code)
            {
                case ContactorCodes.CLOSED: description = "Contactor is already commanded closed."; break;
                case ContactorCodes.FORCE_OPEN: description = "Contactor is open due to a Force Open control mode."; break;
                case ContactorCodes.AUTO_LOAD_OPEN: description = "Contactor is open due to an automatic load control mode and insufficient load Amps to close the contactor."; break;
                case ContactorCodes.AUTO_KVAR_OPEN: description = "Contactor is open due to an automatic kVAR control mode where closing contactor would result in KVAR exceeding the max leading KVAR allowable."; break;
                case ContactorCodes.EXT_OPEN: description = "Contactor is open due to an external contactor open command."; break;
                case ContactorCodes.NO_CNT: description = "Contactor is open because the PQconnect has been configured without a contactor."; break;
                case ContactorCodes.STATUS_OPEN: description = "Contactor is open due status detection."; break;
                case ContactorCodes.PARAM_INHIBIT: description = "Contactor is open due to a parameter inhibit condition."; break;
                case ContactorCodes.POWER_ON_DELAY: description = "Contactor is open due to a unit power on delay."; break;
                case ContactorCodes.CAL_INHIBIT: description = "Contactor is open due to a calibration inhibit."; break;
                case ContactorCodes.MIN_RECLOSE: description = "Contactor is being held open due to the minimum reclose timer."; break;
                case ContactorCodes.CLOSE_DELAY: description = "Contactor is being held open due to close delay timer."; break;
                case ContactorCodes.AUTO_CLOSE_DELAY: description = "Contactor is being held open due to the auto reclose delay."; break;
                case ContactorCodes.AUTO_RECLOSE_LIMIT: description = "Contactor is being held open due to auto reclose limit being reached."; break;
                default: description = ""; break;
            }

            // The manual reference is appended even when no case matched, so code 0, 15 or an
            // out-of-range code returns just a newline and this sentence.
            description = description + Environment.NewLine + "Please see Table 40-42 in the product Installation, Operation, and Maintenance Manual.";
            return description;
        }

    }
}
