/*
 * Converts a board serial number and test number between the parameter table and 32-bit integers,
 * strings and validity checks. The serial number is stored as two 16-bit parameters
 * (PCB_SERIAL_NUM_1 upper, PCB_SERIAL_NUM_0 lower), so reads mask each half and merge them, and
 * writes split the value first. Reads use the _RO parameter ids while writes queue values on the
 * ids without that suffix. The string helpers use fixed widths of 9 and 3 digits, and the IsOK
 * checks bound values to those widths.
 */
using ParameterManager;
using PassiveControllerData;

namespace PassiveControllerLogic
{
    public static class PCBSerialNumber
    {
        /// <summary>
        /// Largest values that fit the 9-digit and 3-digit fields printed by
        /// GetPCBSerialNumberString.
        /// </summary>
        const uint maxPCBSerialNum = 999999999;
        const uint maxPCBTestNumber = 999;

        /// <summary>
        /// Shifts the low 16 bits of the upper half into bits 16–31 and ORs in the lower half, e.g.
        /// upper 1 and lower 0x86A0 (34464) give 0x000186A0 = 100000.
        /// </summary>
        public static uint MergePCBSerialNumber(uint upperPCBSerial, uint lowerPCBSerial)
        {
            return (((0xFFFF & upperPCBSerial) << 16) | lowerPCBSerial) & 0xFFFFFFFF;
        }

        /// <summary>
        /// Inverse of MergePCBSerialNumber: 100000 (0x000186A0) splits into upper 1 and lower
        /// 34464.
        /// </summary>
        public static void SplitPCBSerialNumber(uint pcbSerialNumber, out uint upperPCBSerial, out uint lowerPCBSerial)
        {
            upperPCBSerial = (pcbSerialNumber >> 16) & 0x0000FFFF;
            lowerPCBSerial = (pcbSerialNumber & 0x0000FFFF);
        }

        /// <summary>
        /// Both outputs start at 0 and stay 0 when data is null or a parameter id is absent from
        /// the table. Only the low 16 bits of each serial half are kept.
        /// </summary>
        public static void ReadPCBSerialNumberFromData(PCData data, out uint pcbSerialNumber, out uint pcbTestNumber)
        {
            pcbSerialNumber = 0;
            pcbTestNumber = 0;

            if(data == null)
            {
                return;
            }

            //read line and job number
            ConcurrentParameterTable paramTable = data.ParamTable;

            uint tempUpper = 0;
            uint tempLower = 0;

            foreach (string paramId in paramTable.GetParamIDs())
            {
                if (paramId == ParamMap.PCB_TEST_NUM_RO)
                {
                    pcbTestNumber = (uint)paramTable[paramId].Value;
                }

                if (paramId == ParamMap.PCB_SERIAL_NUM_1_RO)
                {
                    tempUpper = (uint)(65535 & paramTable[paramId].Value);
                }

                if (paramId == ParamMap.PCB_SERIAL_NUM_0_RO)
                {
                    tempLower = (uint)(65535 & paramTable[paramId].Value);
                }
                
                // Re-merged on every pass, so after the loop it holds both halves whatever order
                // the ids come in.
                pcbSerialNumber = MergePCBSerialNumber(tempUpper, tempLower);
            }
        }

        public static bool ValidatePCBSerialNumberFromData(PCData data)
        {
            bool fileCurrent = false;

            if(data == null)
            {
                return fileCurrent;
            }

            //read line and job number
            ConcurrentParameterTable paramTable = data.ParamTable;
            uint pcbTestNumber = 0;
            uint pcbSerialNumberUpper = 0;
            uint pcbSerialNumberLower = 0;
            foreach (string paramId in paramTable.GetParamIDs())
            {
                if (paramId == ParamMap.PCB_TEST_NUM_RO)
                {
                    pcbTestNumber = (uint)paramTable[paramId].Value;
                }

                if (paramId == ParamMap.PCB_SERIAL_NUM_1_RO)
                {
                    pcbSerialNumberUpper = (uint)(65535 & paramTable[paramId].Value);
                }

                if (paramId == ParamMap.PCB_SERIAL_NUM_0_RO)
                {
                    pcbSerialNumberLower = (uint)(65535 & paramTable[paramId].Value);
                }
            }

            if(PCBSerialNumberIsOK(MergePCBSerialNumber(pcbSerialNumberUpper, pcbSerialNumberLower))
                && TestNumberIsOK(pcbTestNumber))
            {
                fileCurrent = true;
            }

            return fileCurrent;
        }  

        /// <summary>
        /// data must be non-null. The serial number is split before queuing, so 100000 is written
        /// as PCB_SERIAL_NUM_1 = 1 and PCB_SERIAL_NUM_0 = 34464.
        /// </summary>
        public static void WritePCBSerialNumberToData(PCData data, uint pcbSerialNumber, uint pcbTestNumber)
        {
            uint tempUpper;
            uint tempLower;
            SplitPCBSerialNumber(pcbSerialNumber, out tempUpper, out tempLower);

            data.ParamTable.EnqueueWriteParam(ParamMap.PCB_TEST_NUM, (int)pcbTestNumber);
            data.ParamTable.EnqueueWriteParam(ParamMap.PCB_SERIAL_NUM_1, (int)tempUpper);
            data.ParamTable.EnqueueWriteParam(ParamMap.PCB_SERIAL_NUM_0, (int)tempLower);
        }

        /// <summary>
        /// Zero-pads to 9 and 3 digits, e.g. (42, 7) gives "000000042 - 007", which is 15
        /// characters.
        /// </summary>
        public static string GetPCBSerialNumberString(uint pcbSerialNumber, uint pcbTestNumber)
        {
            return string.Format("{0:000000000} - {1:000}", pcbSerialNumber, pcbTestNumber);
        }
        public static string GetPCBSerialNumberSubString(uint pcbSerialNumber)
        {
            return string.Format("{0:000000000}", pcbSerialNumber);
        }
        public static string GetPCBTestNumberSubString(uint pcbTestNumber)
        {
            return string.Format("{0:000}", pcbTestNumber);
        }

        /// <summary>
        /// Length of the fixed-width text, 15 for values within the IsOK ranges.
        /// </summary>
        public static int GetPCBSerialNumberStringSize()
        {
            return GetPCBSerialNumberString(0, 0).Length;
        }

        /// <summary>
        /// Accepts 0 through 999999999 inclusive, so a serial number of zero passes.
        /// </summary>
        public static bool PCBSerialNumberIsOK(uint pcbSerialNum)
        {
            bool lineNumberOk = false;

            if ((0x00000000 <= pcbSerialNum && pcbSerialNum <= maxPCBSerialNum))
            {
                lineNumberOk = true;
            }

            return lineNumberOk;
        }

        /// <summary>
        /// Accepts 0 through 999 inclusive.
        /// </summary>
        public static bool TestNumberIsOK(uint pcbTestNumber)
        {
            bool jobNumberOk = false;

            if((0x0000000 <= pcbTestNumber && pcbTestNumber <= maxPCBTestNumber))
            {
                jobNumberOk = true;
            }

            return jobNumberOk;
        }
    }
}
