using System;

namespace ParameterManager
{
    public class ConcurrentHistoryTable
    {
        // The upper limit of the flash history event array is 100 items
        public const int HistoryListSize = 100;


        // Defining the start address of the flash history event array as 2904
        //The length of each record is 8 words, and the record of index i is 8i words after the base address.
        public const int HistoryBaseAddress = 2904;

        public int Length
        {
            get { return HistoryList.Length; }
        }

        // Initialize the flash history event array
        private HistoryRecord[] HistoryList = new HistoryRecord[HistoryListSize];

        // Constructor
        public ConcurrentHistoryTable()
        {
            LoadHistoryTable();
        }


        // Loads records into the history table by first allocating specific memory addresses for them
        public void LoadHistoryTable()
        {
            for (int i = 0; i < HistoryListSize; i++)
            {
                // Record i starts 8i words after the base, so index 0 is at 2904, index 1 at 2912
                // and index 99 at 3696.
                int address = HistoryBaseAddress + i * 8;
                // Each slot gets a fresh blank record, so reloading drops any parsed data the slot
                // held.
                HistoryList[i] = new HistoryRecord(address, i);
            }
        }


        // Make the HistoryTable an indexable data type in its own right
        public HistoryRecord this[int address]
        {
            // The argument is the array index 0 to 99, not a flash address; anything outside that
            // range throws IndexOutOfRangeException.
            get { return HistoryList[address]; }
            set { HistoryList[address] = value; }
        }





        //test concurrent table
        public bool testConcurrentHistoryTable()
        {
            if (GetType() != typeof(ConcurrentHistoryTable))
            {
                return false;
            }
            if (HistoryList.Length != HistoryListSize)
            {
                return false;
            }
            for (int i = 0; i < HistoryList.Length; i++)
            {
                // A freshly loaded table holds only blank records, and each blank record formats
                // its checksum as "-".
                if (!HistoryList[i].GetFormatedChecksumString().Equals("-"))
                {
                    return false;
                }
            }

            if (HistoryList == null) { return false; }

            return true;
        }



    }
}
