using PassiveControllerEntities;
using System;
using System.Collections.Generic;

namespace ParameterManager
{
    /// <summary>
    /// Represents a channel for storing and managing trace data, including communication addresses and data values.
    /// </summary>
    public class TraceChannel
    {
        /// <summary>
        /// Controls maximal amount of data for one modbus reading
        /// </summary>
        private const int maxModbusData = 120;

        public readonly DataCategory category;

        /// <summary>
        /// Communication address of the trace data
        /// </summary>
        private int _baseAddress;

        public int baseAddress
        {
            get
            {
                lock(dataMutex)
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

        /// <summary>
        /// Reads data through its locked getter, so it reflects any array assigned after
        /// construction, not the original length.
        /// </summary>
        public int size => data.Length;

        /// <summary>
        /// Array of doubles storing the trace data values
        /// </summary>
        private double[] _data;
        /// <summary>
        /// The lock guards only the reference swap; callers receive the same array and its elements
        /// are read and written without the lock.
        /// </summary>
        public double[] data
        {
            get
            {
                lock(dataMutex)
                {
                    return _data;
                }
            }
            set
            {
                lock(dataMutex)
                {
                    _data = value;
                }
            }
        }

        /// <summary>
        /// Description of a given channel
        /// </summary>
        private string _description;
        public string description
        {
            get
            {
                lock(dataMutex)
                {
                    return _description;
                }
            }
            set
            {
                lock(dataMutex)
                {
                    _description = value;
                }
            }
        }

        /// <summary>
        /// Allows division of reading of data with amount of data in each reading greater than capabilities of the modbus
        /// </summary>
        public int[] splitAddresses { get; private set; }

        /// <summary>
        /// Allows division of reading of data with amount of data in each reading greater than capabilities of the modbus
        /// Required under condition that trace size exceeds modbus packet size
        /// </summary>
        public int[] splitLengths { get; private set; }

        public double Minimum()
        {
            // On an empty trace no value is lower, so double.MaxValue is returned.
            double min = double.MaxValue;

            foreach (double item in data)
            {
                if (item < min)
                {
                    min = item;
                }
            }

            return min;
        }
        public double Maximum()
        {
            // On an empty trace double.MinValue is returned. A NaN never passes either comparison,
            // so it is skipped.
            double max = double.MinValue;

            foreach (double item in data)
            {
                if (item > max)
                {
                    max = item;
                }
            }

            return max;
        }

        private object dataMutex = new object();

        /// <summary>
        /// Split addresses are computed once from the address given here; setting baseAddress later
        /// does not recompute them.
        /// </summary>
        public TraceChannel(int address, int length, string description, DataCategory category) 
        {
            this.baseAddress = address;
            this.description = description;
            this.data = new double[length];
            this.category = category;

            // A trace of up to 120 values, including zero, is read in one pass from the base
            // address.
            if(length > maxModbusData) 
            {
                // Number of reads is length / 120 rounded up: 250 values give 2.083..., which
                // becomes 3 reads.
                double amountPass = ((double)length) / maxModbusData;

                if (amountPass % 1 != 0) 
                {
                    amountPass += 1;
                }

                int amountPassInt = ((int)amountPass);

                // Reads are balanced rather than filled to 120: 250 over 3 reads gives a base of
                // 83 with remainder 1, so lengths are 84, 83, 83.
                int lengthDivisionFactor = length / amountPassInt;
                int lengthDivisionFactorPlusOneNeeded = length - (lengthDivisionFactor * amountPassInt);
                List<int> splitAddresses = new List<int>();
                List<int> splitLengths = new List<int>();
                int currentAddress = address;

                for( int i = 0; i < amountPassInt; i++)
                {
                    // The first remainder reads take one extra value so the lengths sum exactly to
                    // length and no read exceeds 120.
                    if (i < lengthDivisionFactorPlusOneNeeded) 
                    { 
                        splitAddresses.Add(currentAddress);
                        splitLengths.Add(lengthDivisionFactor + 1);
                        // Each read starts right after the previous one, so the reads cover the
                        // address range without gaps or overlap.
                        currentAddress += (lengthDivisionFactor + 1);
                    }
                    else
                    {
                        splitAddresses.Add(currentAddress);
                        splitLengths.Add(lengthDivisionFactor);
                        currentAddress += (lengthDivisionFactor);
                    }
                }

                this.splitAddresses = splitAddresses.ToArray();
                this.splitLengths = splitLengths.ToArray();

                if(this.splitAddresses.Length != this.splitLengths.Length)
                {
                    throw new DataMisalignedException("Error in initializing trace channel");
                }
            }
            else
            {
                this.splitAddresses = new int[]{ address };
                this.splitLengths = new int[] { length };
            }
        }
    }
}
