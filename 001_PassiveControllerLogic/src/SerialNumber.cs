/*
 * Handles a system serial number made of a line number and a job number. The line number is one
 * parameter (SYS_SERIAL_NUM_0), and the job number is split into two 16-bit parameters
 * (SYS_SERIAL_NUM_1 lower, SYS_SERIAL_NUM_2 upper). Values are read from and validated against the
 * table, queued for writing, formatted as "jjjjjjj - ll", and parsed back from that text. Parsing
 * relies on the string size from GetSerialNumberStringSize and on the same IsOK range checks used
 * for validation.
 */
using System;
using ParameterManager;
using PassiveControllerData;

namespace PassiveControllerLogic
{
    public static class SerialNumber
    {
        /// <summary>
        /// The job number uses 7 digits and the line number 2, matching the widths in
        /// GetSerialNumberString.
        /// </summary>
        const uint maxJobNumber = (uint)9999999;
        const uint maxLineNumber = (uint)99;

        public static uint MergeJobNumber(uint upperJobNumber, uint lowerJobNumber)
        {
            return (((0xFFFF & upperJobNumber) << 16) | lowerJobNumber) & 0xFFFFFFFF;
        }

        public static void SplitJobNumber(uint jobNumber, out uint upperJobNumber, out uint lowerJobNumber)
        {
            upperJobNumber = (jobNumber >> 16) & 0x0000FFFF;
            lowerJobNumber = (jobNumber & 0x0000FFFF);
        }

        /// <summary>
        /// Outputs stay 0 when data is null or an id is missing. The lower job half comes from
        /// SYS_SERIAL_NUM_1 and the upper half from SYS_SERIAL_NUM_2, with each half masked to 16
        /// bits.
        /// </summary>
        public static void ReadSerialNumberFromData(PCData data, out uint lineNumber, out uint jobNumber)
        {
            lineNumber = 0;
            jobNumber = 0;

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
                if(paramId == ParamMap.SYS_SERIAL_NUM_0_RO)
                {
                    lineNumber = (uint) paramTable[paramId].Value; 
                }

                if (paramId == ParamMap.SYS_SERIAL_NUM_1_RO)
                {
                    tempLower = (uint)(65535 & paramTable[paramId].Value);  
                }

                if(paramId == ParamMap.SYS_SERIAL_NUM_2_RO)
                {
                    tempUpper = (uint) (65535 & paramTable[paramId].Value);
                }

                jobNumber = MergeJobNumber(tempUpper, tempLower);
            }
        }

        /// <summary>
        /// Returns true only when the merged job number is in 1..9999999 and the line number is in
        /// 1..99. A null table or any missing parameter leaves a zero, so the result is false.
        /// </summary>
        public static bool ValidateSerialNumberFromData(PCData data)
        {
            bool fileCurrent = false;

            if(data == null)
            {
                return fileCurrent;
            }
            //read line and job number
            ConcurrentParameterTable paramTable = data.ParamTable;
            uint lineNumber = 0;
            uint jobNumberUpper = 0;
            uint jobNumberLower = 0;
            foreach (string paramId in paramTable.GetParamIDs())
            {
                if (paramId == ParamMap.SYS_SERIAL_NUM_0_RO)
                {
                    lineNumber = (uint)paramTable[paramId].Value;
                }

                if (paramId == ParamMap.SYS_SERIAL_NUM_1_RO)
                {
                    jobNumberLower = (uint)(65535 & paramTable[paramId].Value);
                }

                if (paramId == ParamMap.SYS_SERIAL_NUM_2_RO)
                {
                    jobNumberUpper = (uint)(65535 & paramTable[paramId].Value);
                }
            }

            if(JobNumberIsOK(MergeJobNumber(jobNumberUpper, jobNumberLower))
                && LineNumberIsOK(lineNumber))
            {
                fileCurrent = true;
            }

            return fileCurrent;
        }

        public static void WriteSerialNumberToData(PCData data, uint lineNumber, uint jobNumber)
        {
            uint tempUpper;
            uint tempLower;
            SplitJobNumber(jobNumber, out tempUpper, out tempLower);

            data.ParamTable.EnqueueWriteParam(ParamMap.SYS_SERIAL_NUM_0, (int)lineNumber); 
            data.ParamTable.EnqueueWriteParam(ParamMap.SYS_SERIAL_NUM_1, (int)tempLower);
            data.ParamTable.EnqueueWriteParam(ParamMap.SYS_SERIAL_NUM_2, (int)tempUpper);
        }

        public static string GetSerialNumberString(uint lineNumber, uint jobNumber)
        {    
            // The job number is printed first even though it is the second argument, e.g. (5,
            // 1234) gives "0001234 - 05", which is 12 characters.
            return string.Format("{0:0000000} - {1:00}", jobNumber, lineNumber);
        }
        public static string GetJobNumberSubString(uint jobNumber)
        {        
            return string.Format("{0:0000000}", jobNumber);       
        }
        public static string GetLineNumberSubString(uint lineNumber)
        {
            return string.Format("{0:00}", lineNumber);
        }

        public static int GetSerialNumberStringSize()
        {        
            // This fixed width of 12 is what ParseSerialNumberString and
            // CalibrationFile.FindDefaultFileNumber rely on.
            return GetSerialNumberString(0, 0).Length;
        }

        public static bool JobNumberIsOK(uint jobNumber)
        {
            bool jobNumberOk = false;  // We like our serial number != 0 only because of muscle memory.
            
            // Zero is rejected, and so is anything above 9999999.
            if((0 < jobNumber && jobNumber <= maxJobNumber))
            {
                jobNumberOk = true;
            }

            return jobNumberOk;
        }

        public static bool LineNumberIsOK(uint lineNumber)
        {
            bool lineNumberOk = false;
            // Accepts 1 through 99 inclusive.
            if((0 < lineNumber && lineNumber <= maxLineNumber))
            {
                lineNumberOk = true;
            }

            return lineNumberOk;
        }

        /// <summary>
        /// Reverses GetSerialNumberString. Both outputs end up 0 on any rejection, so 0 works as
        /// the failure signal.
        /// </summary>
        public static void ParseSerialNumberString(string s, out uint lineNumber, out uint jobNumber)
        {
            //initializes the return value of the parse, the case uint.Parse fails to convert a string into a number 
            lineNumber = 0;
            jobNumber = 0;

            //First check we have a valid serial number by checking string size
            if (s.Length != GetSerialNumberStringSize())
            {
                return ;
            }

            // Check we have valid serial number by checking the existance of the separator '-'
            if (s.IndexOf('-') != 8)
            {
                return;
            }
            
            //Since we have a valid serialNumber, split the string and convert to number
            string lineNumberString = s.Substring(10, 2);
            bool retJ = uint.TryParse(s.Substring(0, 7), out jobNumber);
            bool retL = uint.TryParse(lineNumberString, out lineNumber);

            //see if there was any failure, since we are setting both numbers at the same place here.
            if (retJ == false || retL == false)
            {
                jobNumber = 0;
                lineNumber = 0;
            }

            //This check is to make sure we can not write serial numbers made of invalid numbers,
            // such as zeros
            if(!JobNumberIsOK(jobNumber) || !LineNumberIsOK(lineNumber))
            {
                jobNumber = 0;
                lineNumber = 0;
            }
        }
    }
}
