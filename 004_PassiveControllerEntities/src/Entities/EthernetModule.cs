/*
 * Decodes packed integer words describing a network module into enums and display strings. Each
 * status word carries one field in its low byte and another in its high byte. ParseStatusA and
 * ParseStatusB substitute the matching Undef member and return false whenever a byte is not a
 * defined enum value. The other helpers are pure formatters for module status bits, IP and MAC
 * address words, firmware version, hardware type code and configuration bits.
 */
using System;

namespace Entities
{
    public static class EthernetModule
    {
        public static bool ParseStatusA(int statusAParam, 
                                        out EthernetModule.ApplicationStatus applicationStatus, 
                                        out int moduleStatus)
        {
            bool success = true;

            applicationStatus = ApplicationStatus.StatusUndef;

            // Enum.TryParse accepts any numeric string, so IsDefined is what rejects bytes 8 to
            // 255. Example: 0x0305 gives Shutdown (5) and moduleStatus 3, while 0x0009 gives
            // StatusUndef and false.
            if (!Enum.TryParse<ApplicationStatus>((statusAParam & 0xFF).ToString(), out applicationStatus)
                || !Enum.IsDefined(typeof(ApplicationStatus), applicationStatus))
            {
                applicationStatus = ApplicationStatus.StatusUndef;
                success = false;
            }

            moduleStatus = ((statusAParam >> 0x08) & 0xFF);

            return success;
        }

        /// <summary>
        /// Error comes from the low byte and exception from the high byte. Each falls back to its
        /// Undef member separately, so one bad byte still lets the other decode, but the result is
        /// false.
        /// </summary>
        public static bool ParseStatusB(int statusBParam, 
                                        out ModuleError moduleError, 
                                        out ModuleException moduleException)
        {
            bool success = true;

            int rawError = statusBParam & 0xFF;
            int rawException = (statusBParam >> 0x08) & 0xFF;

            if (!Enum.TryParse<ModuleError>(rawError.ToString(), out moduleError)
                || !Enum.IsDefined(typeof(ModuleError), moduleError))
            {
                moduleError = ModuleError.ErrorUndef;
                success = false;
            }

            if(!Enum.TryParse<ModuleException>(rawException.ToString(), out moduleException)
                || !Enum.IsDefined(typeof(ModuleException), moduleException))
            {
                moduleException = ModuleException.ExcpUndef;
                success = false;
            }

            return success;
        }

        public static string GetModuleStatusString(int rawModStatus)
        {
            string statusString = "";

            // Bit 0 chooses WM-F or WM-E, and bits 1 to 4 give a buffer count. Example: 0x07 gives
            // "WM-F BUF-3", and 0x20 gives "WM-E BUF-0" because bit 5 lies outside the mask.
            if ((rawModStatus & 0x01) == 0x01) 
            { 
                statusString += "WM-F "; 
            }
            else 
            { 
                statusString += "WM-E "; 
            }

            int tempMod = ((rawModStatus >> 0x01) & 0x0F);

            statusString += string.Format("BUF-{0:0}", tempMod);

            return statusString;
        }

        public static string GetApplicationStatusString(ApplicationStatus status)
        {
            return status.ToString();
        }

        public static string GetModuleErrorString(ModuleError error)
        {
            return error.ToString();
        }

        public static string GetModuleExceptionString(ModuleException exception)
        {
            return exception.ToString();
        }

        public static string GetIPAddressStringFromWords(int wordA, int wordB)
        {
            int byte1 = wordA & 0xFF;
            int byte2 = (wordA >> 8) & 0xFF;
            int byte3 = wordB & 0xFF;
            int byte4 = (wordB >> 8) & 0xFF;

            return string.Format("{0:D}.{1:D}.{2:D}.{3:D}", byte1, byte2, byte3, byte4);
        }

        /// <summary>
        /// Same low-byte-first order, printed as six two-digit upper-case hex bytes separated by
        /// spaces.
        /// </summary>
        public static string GetMacAddressStringFromWords(int wordA, int wordB, int wordC)
        {
            int byte1 = wordA & 0xFF;
            int byte2 = (wordA >> 8) & 0xFF;
            int byte3 = wordB & 0xFF;
            int byte4 = (wordB >> 8) & 0xFF;
            int byte5 = wordC & 0xFF;
            int byte6 = (wordC >> 8) & 0xFF;

            return string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2}", byte1, byte2, byte3, byte4, byte5, byte6);
        }

        private static readonly System.Collections.Generic.Dictionary<int, string> ModuleTypeCodes = new System.Collections.Generic.Dictionary<int, string>()
        {
            {5, "PROFIBUS DP-V1"}, 
            {37, "DeviceNet"}, 
            {135, "EtherCAT"}, 
            {137, "PROFINET IRT"}, 
            {144, "CC-Link"}, 
            {147, "Modbus TCP"}, 
            {155, "EtherNet/IP"}, 
            {157, "PROFINET IRT Fiber Optic"}, 
            {158, "CC-Link IE Field"}, 
            {159, "Ethernet POWERLINK"}, 
            {163, "Common Ethernet"}
        };

        /// <summary>
        /// Scans the whole table and returns "NA" for unlisted codes; 155 gives "EtherNet/IP".
        /// </summary>
        public static string GetModuleHardwareType(int moduleCode)
        {
            string type = "NA";

            foreach (System.Collections.Generic.KeyValuePair<int, string> pair in EthernetModule.ModuleTypeCodes)
            {
                if (pair.Key == moduleCode)
                {
                    type = pair.Value;
                }
            }

            return type;
        }

        /// <summary>
        /// The high byte is printed before the dot and the low byte after it: 0x0203 gives "2.3".
        /// </summary>
        public static string GetModuleFirmwareVersionString(int firmwareVersion)
        {
            string version = "";
            version += string.Format("{0:D}.{1:D}", ((firmwareVersion >> 8) & 0xFF), (firmwareVersion & 0xFF));
            return version;
        }

        /// <summary>
        /// EnableDHCP and DisableCOMTimeout share the values of DHCPEnable and ComTimeout, so they
        /// hit the same cases in GetConfigBit.
        /// </summary>
        public enum ConfigBits { Null = 0, DHCPEnable = 1, ComTimeout = 2, EnableDHCP = DHCPEnable, DisableCOMTimeout = ComTimeout };

        /// <summary>
        /// Returns true when the tested bit is 1: bit 0 for DHCPEnable and bit 1 for ComTimeout.
        /// Null gives false. Example: configValue 2 gives false for DHCPEnable and true for
        /// ComTimeout.
        /// </summary>
        public static bool GetConfigBit(ConfigBits bitPosition, int configValue)
        {
            bool bitClear = false;

            switch (bitPosition)
            {
                case ConfigBits.DHCPEnable:
                    if (((int)(configValue & 0x01)) == (int)0x01)
                    {
                        bitClear = true;
                    }
                    break;

                case ConfigBits.ComTimeout:
                    if (((int)(configValue & 0x02)) == (int)0x02)
                    {
                        bitClear = true;
                    }
                    break;
            }

            return bitClear;
        }

        /// <summary>
        /// StatusUndef is ParseStatusA's fallback; ErrorUndef and ExcpUndef play the same role in
        /// ParseStatusB.
        /// </summary>
        public enum ApplicationStatus 
        { 
            NoError = 0, 
            NotDetected = 1, 
            NotSupported = 2, 
            NotAnswering = 3, 
            Reset = 4, 
            Shutdown = 5, 
            InternalError = 6,
            StatusUndef = 7
        };

        public enum ModuleError
        { 
            NoError = 0, 
            PDReadError = 1, 
            PDWriteError = 2, 
            ReadMapCount = 3,
            WriteMapCount = 4,
            ADIUndef = 5,
            ErrorUndef = 6
        };

        public enum ModuleException 
        { 
            ModuleOK = 0, 
            AppTimeout = 1, 
            InvalidDeviceAddr = 2, 
            InvalidComCfg = 3, 
            UnrecAppEv = 4, 
            WaitReset = 5,
            InvalidPDCfg = 6, 
            InvalidAppRsp = 7, 
            MemoryCheck = 8, 
            ASMComErr = 9, 
            AppErr = 10, 
            SNErr = 11,
            FSErr = 12, 
            SecErr = 13, 
            CfgErr = 14,
            ExcpUndef = 15
        };

        public enum ModuleCommand { Null = 0, Reset = 3, Restart = 4, Shutdown = 5 };
    }
}
