using System;

namespace ParameterManager
{
    /// <summary>
    /// One fault-history entry of 8 16-bit flash words, with the decoded fields and text formatting
    /// for a summary row. Every field accessor takes dataMutex, but a parse or format call made of
    /// several accesses does not hold the lock across them.
    /// </summary>
    public class HistoryRecord
    {
        // Each history record contains 8 16-bit words that are stored in flash memory.
        public const int HistoryRecordSize = 8;


        // Defining invalid data
        // When converting the original history data to a readable format, it is found that the original data is not valid,
        // Will be used to replace some or all of the parameters in the instance of the object's instantiation.
        public const int InvalidData = -1;


        // The base address of the record and its raw data, stored as 8 16-bit words.
        private int _baseAddress;
        private int[] _data;

        // Whether it is a null record
        private bool historyIsBlank;

        // In the history record class, the index of the record _index;
        // Power cycle count _powerCycleCount;
        // Number of seconds after the restart _seconds;
        // Millisecond _milliSeconds;
        // The individual 16-bit data value of the fault filter, the line fault, and the load fault are _filterStatusA; _filterStatusB; _lineStatus; _loadStatus;
        // Data checksum _checksum;
        // Verification result _checksumOK.
        private int _index;

        private int _powerCycleCount;

        private int _seconds;

        private int _milliSeconds;

        private int _filterStatusA;

        private int _filterStatusB;

        private int _lineStatus;

        private int _loadStatus;

        private int _checksum;

        private bool _checksumOK;

        // The type of historical data
        public readonly PassiveControllerEntities.DataCategory category;




        // baseAddress
        public int baseAddress
        {
            get
            {
                lock (dataMutex)
                {
                    return _baseAddress;
                }
            }
            set
            {
                lock (dataMutex)
                {
                    _baseAddress = value;
                }
            }
        }


        // DataSize
        // Its read-only, because our history record's array length is correlated with its backing field.
        public int size
        {
            // Reads the array currently assigned, so the size is 8 unless a different array has
            // been assigned through data.
            get { return data.Length; }
        }


        // Data
        public int[] data
        {
            get
            {
                lock (dataMutex)
                {
                    return _data;
                }
            }
            set
            {
                lock (dataMutex)
                {
                    _data = value;
                }
            }
        }

        // Index
        public int index
        {
            get
            {
                lock (dataMutex)
                {
                    return _index;
                }
            }

            set
            {
                lock (dataMutex)
                {
                    _index = value;
                }
            }
        }


        // PowerCycleCount: This parameter continues through a power cycle
        public int powerCycleCount
        {
            get
            {
                lock (dataMutex)
                {
                    return _powerCycleCount;
                }
            }

            set
            {
                lock (dataMutex)
                {
                    _powerCycleCount = value;
                }
            }
        }



        // Seconds
        public int seconds
        {
            get
            {
                lock (dataMutex)
                {
                    return _seconds;
                }
            }

            set
            {
                lock (dataMutex)
                {
                    _seconds = value;
                }
            }
        }



        // Milliseconds
        public int milliSeconds
        {
            get
            {
                lock (dataMutex)
                {
                    return _milliSeconds;
                }
            }

            set
            {
                lock (dataMutex)
                {
                    _milliSeconds = value;
                }
            }
        }


        // FilterStatusA
        public int filterStatusA
        {
            get
            {
                lock (dataMutex)
                {
                    return _filterStatusA;
                }
            }

            set
            {
                lock (dataMutex)
                {
                    _filterStatusA = value;
                }
            }
        }


        // FilterStatusB
        public int filterStatusB
        {
            get
            {
                lock (dataMutex)
                {
                    return _filterStatusB;
                }
            }

            set
            {
                lock (dataMutex)
                {
                    _filterStatusB = value;
                }
            }
        }



        // LineStatus
        public int lineStatus
        {
            get
            {
                lock (dataMutex)
                {
                    return _lineStatus;
                }
            }

            set
            {
                lock (dataMutex)
                {
                    _lineStatus = value;
                }
            }
        }


        // LoadStatus
        public int loadStatus
        {
            get
            {
                lock (dataMutex)
                {
                    return _loadStatus;
                }
            }

            set
            {
                lock (dataMutex)
                {
                    _loadStatus = value;
                }
            }
        }


        // Checksum
        public int checksum
        {
            get
            {
                lock (dataMutex)
                {
                    return _checksum;
                }
            }

            set
            {
                lock (dataMutex)
                {
                    _checksum = value;
                }
            }
        }


        // _ChecksumOk
        public bool checksumOK
        {
            get
            {
                lock (dataMutex)
                {
                    return _checksumOK;
                }
            }

            set
            {
                lock (dataMutex)
                {
                    _checksumOK = value;
                }
            }
        }




        // Take the lock object named dataMutex for, mainly to protect the parameter data.
        private object dataMutex = new object();



        // In addition to the void parameter constructor,
        //Then there are two types of constructors with parameters:
        // In the constructors of the first type, only the two parameters of base address and index are used to instantiate the parameters of an object;
        // In the constructor of the second type, all parameters of an object are given explicitly.


        //Create
        public HistoryRecord(int address, int index)
        {
            this.baseAddress = address;
            this.index = index;

            this.data = new int[HistoryRecordSize];

            // Clear resets only the decoded fields; the raw words stay as they are, which here
            // means the eight zeros of the new array.
            Clear();

            this.historyIsBlank = true;
        }



        //Empty constructor
        public HistoryRecord()
        {
            this.baseAddress = 0;
            this.index = 0;

            this.data = new int[HistoryRecordSize];

            Clear();

            this.historyIsBlank = true;
        }




        // Create
        public HistoryRecord(int address, int index, int powerCycleCount, int seconds, int milliSeconds, int filterStatusA, int filterStatusB, int lineStatus, int loadStatus, int checksum)
        {
            this.baseAddress = address;

            // The raw words stay zero in this constructor, so ChecksumCheck sums zeros and
            // checksumOK is always true here, whatever checksum argument was passed.
            this.data = new int[HistoryRecordSize];

            this.index = index;
            this.powerCycleCount = powerCycleCount;
            this.seconds = seconds;
            this.milliSeconds = milliSeconds;
            this.filterStatusA = filterStatusA;
            this.filterStatusB = filterStatusB;
            this.lineStatus = lineStatus;
            this.loadStatus = loadStatus;
            this.checksum = checksum;

            this.checksumOK = ChecksumCheck();
            BoundValues();
            // This record counts as non-blank even when its values are out of range or its
            // powerCycleCount is zero, unlike a parsed record.
            this.historyIsBlank = false;
        }



        // Parse the raw data of the record into its fields.
        public void ParseRawData()
        {
            // The first two words form the 32-bit seconds value, the second word being the high part.
            this.seconds = (data[1] << 16) + data[0];

            // Low byte is the power cycle count, high byte is the timestamp in units of 10ms;
            this.powerCycleCount = data[2] & 0xff;
            // The high byte counts 10 ms units, so 0x3C gives 600 ms; a byte above 99 gives more
            // than 999 ms, and BoundValues then marks it InvalidData.
            this.milliSeconds = ((data[2] & 0xff00) >> 8) * 10;

            // Restore the other parameters
            this.filterStatusA = data[3];
            this.filterStatusB = data[4];
            this.lineStatus = data[5];
            this.loadStatus = data[6];
            this.checksum = data[7];
            // Bounding runs before the checksum test, but the test sums the raw words only, so
            // replacing a decoded field with InvalidData does not change the result.
            BoundValues();
            this.checksumOK = ChecksumCheck();
            // A record counts only if its raw words sum to zero and its power cycle count is above
            // zero; an all-zero record sums to zero too, so without the count test an erased slot
            // would show as a real entry.
            if (checksumOK && powerCycleCount > 0)
            {
                this.historyIsBlank = false;
            }
            else
            {
                this.historyIsBlank = true;
            }
        }


        // Parse raw data given as an array of 8 words
        public void ParseRawData(int[] data)
        {
            // An array of the wrong length clears the fields and leaves the previous raw words in
            // place, so the record reads as blank.
            if (data.Length != 8) // our _data size is 8.
            {
                this.Clear();
                this.historyIsBlank = true;
                return;
            }
            // The caller's array is stored by reference, so changing it later changes this
            // record's raw words.
            this.data = data;
            ParseRawData();
        }



        //Clear the record
        public void Clear()
        {
            this.powerCycleCount = 0;
            this.seconds = 0;
            this.milliSeconds = 0;
            this.filterStatusA = 0;
            this.filterStatusB = 0;
            this.lineStatus = 0;
            this.loadStatus = 0;
            this.checksum = 0;
            this.checksumOK = false;
            this.historyIsBlank = true;
        }



        // Get the representation of the checksum status.
        public string GetFormatedChecksumString()
        {
            if (this.historyIsBlank)
            {
                return "-";
            }
            if (this.checksumOK)
            {
                return "OK";
            }
            return "ERROR";
        }


        // Obtain a representation of the hexadecimal filter fault A
        public string GetFormatedFilterAString()
        {
            if (this.historyIsBlank)
            {
                return "-";
            }
            string tuple = "";
            // The mask keeps four hex digits when the value is InvalidData or negative, so -1
            // shows as 0xFFFF.
            tuple = String.Format("0x{0:X4}", (filterStatusA & 0xFFFF));

            if (this.filterStatusA == 0)
            {
                tuple += " - " + PassiveControllerEntities.FaultManager.getStatusOK().enumName;
            }
            else
            {
                // The cast of a negative int to UInt64 sign-extends it, so every bit above bit 15
                // is set as well.
                foreach (PassiveControllerEntities.Fault fault in PassiveControllerEntities.FaultManager.getActiveFilterFaults((UInt64)(_filterStatusA)))
                {
                    if (fault.isValid)
                    {
                        tuple += " - " + fault.enumName;
                    }
                }
            }
            return tuple;
        }


        // Get the representation of the filter fault B
        public string GetFormatedFilterBString()
        {
            if (this.historyIsBlank)
            {
                return "-";
            }
            string tuple = "";

            tuple = String.Format("0x{0:X4}", (filterStatusB & 0xFFFF));

            if (this.filterStatusB == 0)
            {
                tuple += " - " + PassiveControllerEntities.FaultManager.getStatusOK().enumName;
            }
            else
            {
                foreach (PassiveControllerEntities.Fault fault in PassiveControllerEntities.FaultManager.getActiveFilterFaults((UInt64)(_filterStatusB) << 16))
                {
                    if (fault.isValid)
                    {
                        tuple += " - " + fault.enumName;
                    }
                }
            }
            return tuple;
        }


        // Get an indication of the line fault
        public string GetFormatedLineString()
        {
            if (this.historyIsBlank)
            {
                return "-";
            }
            string tuple = "";

            tuple = String.Format("0x{0:X4}", (lineStatus) & 0xFFFF);

            if (this.lineStatus == 0)
            {
                tuple += " - " + PassiveControllerEntities.FaultManager.getStatusOK().enumName;
            }
            else
            {
                // The line status is shifted left 32 bits, so it sits above the two filter fields
                // in the same 64-bit fault mask that FaultManager takes.
                foreach (PassiveControllerEntities.Fault fault in PassiveControllerEntities.FaultManager.getActiveLineFaults((UInt64)(_lineStatus) << 32))
                {
                    if (fault.isValid)
                    {
                        tuple += " - " + fault.enumName;
                    }
                }
            }
            return tuple;
        }


        // Obtain the representation of the load fault
        public string GetFormatedLoadString()
        {
            if (this.historyIsBlank)
            {
                return "-";
            }
            string tuple = "";

            tuple = String.Format("0x{0:X4}", (loadStatus) & 0xFFFF);

            if (this.loadStatus == 0)
            {
                tuple += " - " + PassiveControllerEntities.FaultManager.getStatusOK().enumName;
            }
            else
            {
                // The load status is shifted left 48 bits, into the top 16 bits of the 64-bit
                // fault mask.
                foreach (PassiveControllerEntities.Fault fault in PassiveControllerEntities.FaultManager.getActiveLoadFaults((UInt64)(_loadStatus) << 48))
                {
                    if (fault.isValid)
                    {
                        tuple += " - " + fault.enumName;
                    }
                }
            }

            return tuple;
        }


        // Get the raw status values in hexadecimal
        public string GetFormatedStatusString()
        {
            if (this.historyIsBlank)
            {
                return "-";
            }
            // This format has no mask, so a negative value prints as eight hex digits.
            return string.Format("{0:X} + {1:X} + {2:X} + {3:X}", filterStatusA, filterStatusB, lineStatus, loadStatus);
        }



        // Gets the representation of the history timestamp
        //Format: power cycle count : seconds : milliseconds
        public string GetFormatedTimestampString()
        {
            if (this.historyIsBlank)
            {
                return "-";
            }
            //format strings
            return (String.Format("{0:d3}", (powerCycleCount)) + ":" +
                String.Format("{0:d10}", (seconds)) + ":" +
                String.Format("{0:d3}", (milliSeconds)));
        }



        // Get the history summary header
        public static string GetSummaryHeaderString()
        {
            return "Record, Timestamp, Filter A Status, Filter B Status, Line Status, Load Status, Checksum";
        }



        //Get the history Summary Contents
        public string GetSummaryString()
        {
            // Each field ends with a comma, including the last one, so a row has one more column
            // than the header.
            return ("" + index.ToString() + ","
                + GetFormatedTimestampString() + ","
                + GetFormatedFilterAString() + ","
                + GetFormatedFilterBString() + ","
                + GetFormatedLineString() + ","
                + GetFormatedLoadString() + ","
                + GetFormatedChecksumString() + ",");
        }

        // This section is used to check the values in the record history.
        // For values in record history, as long as they are within a reasonable range, they are valid. If they are out of range, they are replaced by InvalidData.

        private void BoundValues()
        {
            // The power cycle count occupies 8 bits, so its range is [0, 255]
            if (powerCycleCount > 0xff)
            {
                powerCycleCount = InvalidData;
            }
            else if (powerCycleCount < 0)
            {
                powerCycleCount = InvalidData;
            }
            // The millisecond is bounded as a decimal number within the range [0,999]; power cycle count  and milliSeconds use the same word space
            if (milliSeconds > 999)
            {
                milliSeconds = InvalidData;
            }
            else if (milliSeconds < 0)
            {
                milliSeconds = InvalidData;
            }
            if (seconds < 0)
            {
                seconds = InvalidData;
            }
            // Keep the lower 16 bits of the checksum.
            checksum = checksum & 0xffff;
        }


        //Check the validity of the checksum
        private bool ChecksumCheck()
        {
            bool checksumStatus = false;

            //Calculated checksum
            int calculatedSum = 0;
            for (int i = 0; i < HistoryRecordSize; i++)
            {
                // All 8 words are summed, including the stored checksum word, so a record is valid
                // when the words sum to 0 modulo 0x10000. For example, if words 0 to 6 sum to
                // 0x1234, word 7 must be 0xEDCC.
                calculatedSum += this.data[i];
            }
            calculatedSum = calculatedSum & 0xffff;

            if (calculatedSum == 0)
            {
                checksumStatus = true;
            }

            return checksumStatus;
        }



        // testHistoryTableRecord
        public bool testHistoryRecord()
        {
            //Verify type
            if (GetType() != typeof(HistoryRecord))
            {
                return false;
            }

            // Check valid
            if (!ChecksumCheck())
            {
                return false;
            }

            return true;
        }
    }
}
