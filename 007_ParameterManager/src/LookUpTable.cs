/*
 * Stores integer parameter values grouped by rating name, keeping one RatingParameterTable of
 * address-to-value pairs per rating. Writes go through AddParameter, which creates a missing
 * rating on demand, and reads go through GetParameter or Contains. For persistence the nested
 * dictionaries are flattened into lists of SerializableKVP pairs, which XmlSerializer can handle
 * where a Dictionary cannot. LoadLookUpTable reads that list back from a file and rebuilds the
 * tables by replaying AddParameter for every pair.
 */
using PassiveControllerEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace ParameterManager
{
    [Serializable]
    public class LookUpTable
    {
        private Dictionary<string, RatingParameterTable> ratingTables;

        public LookUpTable()
        {
            ratingTables = new Dictionary<string, RatingParameterTable>();
        }
        /// <summary>
        /// Returns false and changes nothing when the rating already exists, so an existing
        /// rating's parameters are never reset here.
        /// </summary>
        public bool AddRating(string ratingName)
        {
            if (ratingTables.ContainsKey(ratingName))
                return false;
            else
                ratingTables.Add(ratingName, new RatingParameterTable());
            return true;
        }
        /// <summary>
        /// Returns false when the address already exists in that rating. In that case the stored
        /// value is kept, not overwritten.
        /// </summary>
        public bool AddParameter(string ratingName, int address, int value)
        {
            // If the rating is not in this instance's private ratingTable, then add it
            if (!ratingTables.ContainsKey(ratingName))
            {
                this.AddRating(ratingName);
            }
            RatingParameterTable temp;
            ratingTables.TryGetValue(ratingName, out temp);

            return temp.AddParameter(address, value);
        }
        /// <summary>
        /// Throws KeyNotFoundException when the rating is missing here, or when the address is
        /// missing inside RatingParameterTable. Call Contains first to avoid the exception.
        /// </summary>
        public int GetParameter(string ratingName, int address)
        {
            if (!ratingTables.ContainsKey(ratingName))
                throw new KeyNotFoundException("The rating " + ratingName + " was not found in the dictionary");
            RatingParameterTable temp;
            ratingTables.TryGetValue(ratingName, out temp);
            return temp.GetParameter(address);
        }
        /// <summary>
        /// Returns false for an unknown rating instead of throwing.
        /// </summary>
        public bool Contains(string ratingName, int address)
        {
            if (ratingTables.ContainsKey(ratingName))
            {
                RatingParameterTable temp;
                ratingTables.TryGetValue(ratingName, out temp);
                if (temp.Contains(address))
                    return true;
            }
            return false;
        }
        public string[] getAllRatings()
        {
            return this.ratingTables.Keys.ToArray();
        }
        /// <summary>
        /// Each rating becomes one pair whose value is that rating's own list of address/value
        /// pairs. The result is a two-level list that mirrors the two dictionaries.
        /// </summary>
        public List<SerializableKVP<string, List<SerializableKVP<int, int>>>> GetXMLSerializableData()
        {
            List<SerializableKVP<string, List<SerializableKVP<int, int>>>> writableFormat =
                new List<SerializableKVP<string, List<SerializableKVP<int, int>>>>();
            List<KeyValuePair<string, RatingParameterTable>> readableFormat = this.ratingTables.ToList();

            foreach (KeyValuePair<string, RatingParameterTable> a in readableFormat)
            {
                SerializableKVP<string, List<SerializableKVP<int, int>>> subList =
                    new SerializableKVP<string, List<SerializableKVP<int, int>>>(a.Key, a.Value.GetXMLSerializableData());
                writableFormat.Add(subList);
            }
            return writableFormat;
        }
        /// <summary>
        /// Clears existing ratings first, so the result holds only what the list contains. A rating
        /// whose inner list is empty is not recreated, because ratings are only added through
        /// AddParameter. A repeated address keeps its first value.
        /// </summary>
        public void RestoreTablesFromList(List<SerializableKVP<string, List<SerializableKVP<int, int>>>> tables)
        {
            ratingTables.Clear();

            foreach (SerializableKVP<string, List<SerializableKVP<int, int>>> a in tables)
            {
                foreach (SerializableKVP<int, int> b in a.Value)
                {
                    this.AddParameter(a.Key, b.Key, b.Value);
                }
            }
        }

        public static LookUpTable LoadLookUpTable(string path)
        {
            try
            {
                LookUpTable recoveredParamaterData = new LookUpTable();
                XmlSerializer reader = new XmlSerializer(typeof(List<SerializableKVP<string, List<SerializableKVP<int, int>>>>));
                using (var fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    XmlReader reader1 = XmlReader.Create(fs);
                    var deserialized = (List<SerializableKVP<string, List<SerializableKVP<int, int>>>>)reader.Deserialize(reader1);
                    recoveredParamaterData.RestoreTablesFromList(deserialized);
                }
                return recoveredParamaterData;
            }
            catch (Exception e)
            {
                // Any failure, such as a missing file or malformed XML, is printed and turned into
                // an empty table. Callers therefore cannot tell a failed load from a file with no
                // ratings.
                Console.WriteLine(e.StackTrace);
                return new LookUpTable();
            }
        }
    }
}
