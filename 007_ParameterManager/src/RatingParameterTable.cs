/*
 * Maps integer addresses to integer values for one rating. It refuses duplicate addresses and
 * exports its pairs as a SerializableKVP list for XML storage.
 */
using PassiveControllerEntities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ParameterManager
{
    [Serializable]
    public class RatingParameterTable
    {
        private Dictionary<int, int> paramVals;

        public RatingParameterTable()
        {
            paramVals = new Dictionary<int, int>();
        }

        /// <summary>
        /// The first value wins: a second add for the same address returns false and leaves the
        /// original value in place.
        /// </summary>
        public bool AddParameter(int address, int value)
        {
            if (paramVals.ContainsKey(address))
                return false;
            paramVals.Add(address, value);
            return true;
        }
        /// <summary>
        /// Throws KeyNotFoundException for an unknown address rather than returning a default of 0.
        /// </summary>
        public int GetParameter(int address)
        {
            if (!paramVals.ContainsKey(address))
                throw new KeyNotFoundException("The address " + address +" was not found in the dictionary");
            int temp;
            paramVals.TryGetValue(address, out temp);
            return temp;
        }
        public bool Contains(int address)
        {
            if (paramVals.ContainsKey(address))
                return true;
            return false;
        }
        /// <summary>
        /// Copies each pair into a new list, so later changes to the table don't alter the returned
        /// data.
        /// </summary>
        public List<SerializableKVP<int, int>> GetXMLSerializableData()
        {
            List<SerializableKVP<int, int>> writableFormat = new List<SerializableKVP<int,int>>();
            List<KeyValuePair<int, int>> readableFormat = this.paramVals.ToList();
            
            foreach(KeyValuePair<int, int> a in readableFormat)
            {
                writableFormat.Add(new SerializableKVP<int, int>(a));
            }
            return writableFormat;
        }
    }
}
