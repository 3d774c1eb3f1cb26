using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using PassiveControllerEntities;

namespace ParameterManager
{
    /// <summary>
    /// A thread safe Parameter Table for storing and managing Firmware Parameters.
    /// </summary>
    public class ConcurrentParameterTable
    {
        private const Boolean enableFastQueue = false;

        private object paramMutex;
        private object infoMutex;

        private ConcurrentDictionary<int, Parameter> ParametersInt;
        private ConcurrentDictionary<string, Parameter> ParametersString;

        /// <summary>
        /// Queues for handling reading parameters from flash
        /// </summary>
        private ConcurrentQueue<int> ParamsToReadSlow;
        private ConcurrentQueue<int> ParamsToReadFast;

        /// <summary>
        /// Queues for handling writing parameters to flash
        /// </summary>
        private ConcurrentQueue<int> ParamsToWrite;

        /// <summary>
        /// Dictionary for storing a flag in the parameter object for if it is waiting to be read. 
        /// The flags are used to manage the queues.
        /// </summary>
        private ConcurrentDictionary<int, bool> ParamsPendingRead;

        /// <summary>
        /// Implementation of the chain list of Parameter objects.
        /// </summary>
        private ConcurrentBag<Parameter> _chainHeads = new ConcurrentBag<Parameter>();
        public List<Parameter> ChainHeads
        {
            get
            {
                var chainHeads = new List<Parameter>(_chainHeads);
                // The bag has no order, so the heads are copied into a new list and sorted by
                // address on every read.
                chainHeads.Sort((Parameter a, Parameter b) => { return a.Address.CompareTo(b.Address); });
                return chainHeads;
            }
        }

        /// <summary>
        /// Contains the names of all the available lookuptable ratings
        /// </summary>
        public string[] RatingNames
        {
            get { lock (paramMutex) return _ratingNames; }
            set { lock (paramMutex) _ratingNames = value; }
        }


        /// <summary>
        /// Contains of the lookup table of parameter values corresponding to a setpoint rating
        /// </summary>
        private LookUpTable lookUpTable;
        private string[] _ratingNames;

        /// <summary>
        /// Contains the name of the currently loaded parameter table
        /// </summary>
        private string _currentTable;
        public string CurrentTable
        {
            get { lock (infoMutex) return _currentTable; }
            set{ lock(infoMutex) _currentTable = value; }
        }

        /// <summary>
        /// The folder the parameter table was loaded from
        /// </summary>
        private string path;

        /// <summary>
        /// True once a rating table has been loaded
        /// </summary>
        public bool IsRatingTableLoaded;

        public int Length
        {
            // Count is the number of address keys; the name dictionary can differ in size when two
            // parameters share a BaseName.
            get { return ParametersInt.Count; }
        }

        public int PendingReadCount
        {
            get { return ParamsPendingRead.Count; }
        }


        /// <summary>
        /// Default constructor
        /// </summary>
        public ConcurrentParameterTable()
        {
            paramMutex = new object();
            infoMutex = new object();

        

            this.CurrentTable = "";
            ParametersInt = new ConcurrentDictionary<int, Parameter>();
            ParametersString = new ConcurrentDictionary<string, Parameter>();
            ParamsToReadSlow = new ConcurrentQueue<int>();
            ParamsToReadFast = new ConcurrentQueue<int>();
            ParamsToWrite = new ConcurrentQueue<int>();
            ParamsPendingRead = new ConcurrentDictionary<int, bool>();
            lookUpTable = new LookUpTable();
            RatingNames = new string[0];
        }


        /// <summary>
        /// Parameter constructor that calls loadParameterTable()
        /// </summary>
        /// <param name="path">location of xml parameter table</param>
        public ConcurrentParameterTable(string path)
        {
            paramMutex = new object();
            infoMutex = new object();
            
            CurrentTable = "";
            ParametersInt = new ConcurrentDictionary<int, Parameter>();
            ParametersString = new ConcurrentDictionary<string, Parameter>();
            ParamsToReadSlow = new ConcurrentQueue<int>();
            ParamsToReadFast = new ConcurrentQueue<int>();
            ParamsToWrite = new ConcurrentQueue<int>();
            ParamsPendingRead = new ConcurrentDictionary<int, bool>();
            RatingNames = new string[0];
            
            // The file name is appended straight onto path, so path must end with a directory
            // separator. If loading fails, the error is swallowed and the table stays empty.
            loadParameterTable(path + @"ParameterTable.xml");
            // This constructor starts with an empty lookUpTable until a rating table has been loaded.
            lookUpTable = new LookUpTable();
            this.path = path;
        }


        /// <summary>
        /// Make the ConcurrentParameterTable an indexable data type in its own right, can index with Int or String.
        /// </summary>
        /// <param name="address">Parameter to be read</param>
        public Parameter this[int address]
        {
            get { return ParametersInt[address]; } 
            // The setter changes only the address dictionary; the name index and the pending-read
            // flags are not updated.
            set { ParametersInt[address] = value; }
        }


        /// <summary>
        /// Make the ConcurrentParameterTable an indexable data type in its own right, can index with Int or String
        /// </summary>
        /// <param name="baseName">The baseName of the parameter to be read</param>
        public Parameter this[string baseName]
        {
            get { return ParametersString[baseName]; }
            set { ParametersString[baseName] = value; }
        }


        /// <summary>
        /// Returns the number of params which do not require higher access level to access
        /// </summary>
        /// <param name="AccessLevel"></param>
        /// <returns></returns>
        public int AccessibleCount(int AccessLevel)
        {
            var count = 0;
            //The list of parameters from ParametersInt.Values will contain all values.

            foreach (Parameter param in ParametersInt.Values)
            {
                if (param.AccessLevel <= AccessLevel)
                {
                    count++;
                }
            }
            return count;
        }


        #region BasicParameterControl

        /// <summary>
        /// Loads the parameter table from an XML file
        /// </summary>
        /// <param name="path"></param>
        public void loadParameterTable(string path)
        {
            try
            {
                // Store the name of the table that was opened (not best practice to store state, but it's convenient)
                CurrentTable = Path.GetFullPath(path);

                XmlDocument doc = new XmlDocument();
                XmlSerializer XmlSer = new XmlSerializer(typeof(List<Parameter>));
                List<Parameter> paramList;
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    XmlReader reader = XmlReader.Create(fs);
                    paramList = (List<Parameter>)XmlSer.Deserialize(reader);
                }


                //Add each param to the ConcurrentDictionary
                //Only adds if not already present
                foreach (Parameter p in paramList)
                {
                    // The first parameter seen for an address or BaseName wins, and later
                    // duplicates are ignored without an error. Because formChains reads the
                    // address keys, the duplicate check there never fires for a loaded table.
                    GetOrAdd(p);
                }

                formChains();
            }
            catch (System.Exception ex)
            {
                // Any failure, including an XML error or a duplicate-address exception from
                // formChains, is printed and swallowed. Parameters already added stay in the
                // table.
                System.Console.WriteLine(ex.StackTrace);
                // Reset the open table
                CurrentTable = "";
            }
        }



        /// <summary>
        /// Writes the parameter table, ordered by address, to an XML file
        /// </summary>
        /// <param name="path"></param>
        public void writeParameterTable(string path)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlSerializer XmlSer = new XmlSerializer(typeof(List<Parameter>));
                using (MemoryStream ms = new MemoryStream())
                {
                    XmlSer.Serialize(ms,
                        ParametersInt.Values.OrderBy(p => p.Address).ToList()
                    );
                    // The stream is rewound so the document loads what was just serialized and
                    // then saves it to the target file.
                    ms.Position = 0;
                    doc.Load(ms);
                    doc.Save(path);
                }
            }
            catch (IOException ex)
            {
                System.Console.WriteLine(ex.StackTrace);
                // Only IO errors are printed and rethrown; any other exception from the serializer
                // passes through without the print.
                throw;
            }
        }
        #endregion

        #region Lookup Table Control

        /// <summary>
        /// Loads the lookup table from an XML file
        /// </summary>
        /// <param name="path"></param>
        public void LoadLookUpTable(string path)
        {

            try
            {

                XmlDocument doc = new XmlDocument();
                XmlSerializer XmlSer = new XmlSerializer(typeof(List<SerializableKVP<string, List<SerializableKVP<int, int>>>>));
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    XmlReader reader = XmlReader.Create(fs);

                    LookUpTable newTable = new LookUpTable();
                    // The new table replaces the old one only once it is filled, so if
                    // deserialization fails, the old ratings and RatingNames stay together.
                    newTable.RestoreTablesFromList((List<SerializableKVP<string, List<SerializableKVP<int, int>>>>)XmlSer.Deserialize(reader));
                    lookUpTable = newTable;

                }
                
                RatingNames = lookUpTable.getAllRatings();
                //ratings loaded
                IsRatingTableLoaded = true;
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.StackTrace);
            }
        }


        /// <summary>
        /// Load by voltage and frequency
        /// </summary>
        /// <param name="voltage"></param>
        /// <param name="frequency"></param>
        public string LoadLookUpTable(int voltage, int frequency)
        {

            string re = "Load lookup table failed.";

            try
            {
                // The path is built as folder + frequency + "HZ" + voltage + "V", so 60 Hz at 480
                // V reads <folder>60HZ480V\Rating.xml. The folder needs a trailing separator, and
                // path must have been set by the path constructor.
                string _ratingpath = Path.GetFullPath(path) + frequency + "HZ" + voltage + "V" + "\\" + "Rating.xml";
                string _newTablePath = Path.GetFullPath(_ratingpath);
                re = "Load lookup table on path" + _newTablePath;
                System.Console.WriteLine(_newTablePath);

                if (!System.IO.File.Exists(_newTablePath))
                {
                    // A missing file clears the rating names but keeps the previous lookUpTable
                    // and leaves IsRatingTableLoaded as it was.
                    RatingNames = new string[0];
                    re += " failed. File does not exist.";
                    return re;
                }
                System.Console.WriteLine("File Exist" + _ratingpath.ToString());

                XmlDocument doc = new XmlDocument();
                XmlSerializer XmlSer = new XmlSerializer(typeof(List<SerializableKVP<string, List<SerializableKVP<int, int>>>>));
              
                using (FileStream fs = new FileStream(_ratingpath, FileMode.Open, FileAccess.Read))
                {
                    XmlReader reader = XmlReader.Create(fs);

                    LookUpTable newTable = new LookUpTable();
                    newTable.RestoreTablesFromList((List<SerializableKVP<string, List<SerializableKVP<int, int>>>>)XmlSer.Deserialize(reader));
                    lookUpTable = newTable;

                }


                RatingNames = lookUpTable.getAllRatings();
                //ratings loaded
                IsRatingTableLoaded = true;
                re += " successful. A total of " + RatingNames.Count().ToString() + " ratings loaded";
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.StackTrace);
                re += " failed.";
            }

            // After an exception, the message ends with "failed".
            return re;
        }

        /// <summary>
        /// Reads every rating table under a board revision folder, laid out as
        /// boardcfg\TYPE\{frequency}HZ{voltage}V\Rating.xml, so callers can test many models
        /// without reading files each time. A missing folder gives an empty list.
        /// </summary>
        public List<RatingTable> GetAllLookUpTables(string boardcfg)
        {
            List<RatingTable> tables = new List<RatingTable>();
            if (!Directory.Exists(boardcfg))
            {
                return tables;
            }
            XmlSerializer XmlSer = new XmlSerializer(typeof(List<SerializableKVP<string, List<SerializableKVP<int, int>>>>));
            foreach (string typeFolder in Directory.GetDirectories(boardcfg))
            {
                foreach (string ratingFolder in Directory.GetDirectories(typeFolder))
                {
                    System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(Path.GetFileName(ratingFolder), "^([0-9]+)HZ([0-9]+)V$");
                    string ratingFile = Path.Combine(ratingFolder, "Rating.xml");
                    if (!m.Success || !File.Exists(ratingFile))
                    {
                        continue;
                    }
                    LookUpTable table = new LookUpTable();
                    using (FileStream fs = new FileStream(ratingFile, FileMode.Open, FileAccess.Read))
                    {
                        table.RestoreTablesFromList((List<SerializableKVP<string, List<SerializableKVP<int, int>>>>)XmlSer.Deserialize(XmlReader.Create(fs)));
                    }
                    tables.Add(new RatingTable
                    {
                        filterType = Path.GetFileName(typeFolder),
                        filterFrequency = m.Groups[1].Value,
                        filterVoltage = m.Groups[2].Value,
                        ratingNames = table.getAllRatings()
                    });
                }
            }
            return tables;
        }

        /// <summary>
        /// Load by Table Object
        /// </summary>
        /// <param name="lookUpTable"></param>
        public void LoadLookUpTable(LookUpTable lookUpTable)
        {
            // The table is stored by reference, and RatingNames is refreshed from it.
            this.lookUpTable = lookUpTable;
            RatingNames = lookUpTable.getAllRatings();
            IsRatingTableLoaded = true;

        }


        /// <summary>
        /// Writes an XML document containing a serialized list of parameters from a collection of Setpoint Ratings.
        /// </summary>
        /// <param name="path"> path to the ratings destination </param>
        public void WriteLookUpTable(string path)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlSerializer XmlSer = new XmlSerializer(typeof(List<SerializableKVP<string, List<SerializableKVP<int, int>>>>));
                using (MemoryStream ms = new MemoryStream())
                {
                    XmlSer.Serialize(ms,
                        lookUpTable.GetXMLSerializableData()
                    );
                    ms.Position = 0;
                    doc.Load(ms);
                    doc.Save(path);
                }
            }
            catch (IOException ex)
            {
                System.Console.WriteLine(ex.StackTrace);
                throw;
            }
        }

        /// <summary>
        /// Sets the requested values of the parameters from the given rating of the lookup table.
        /// </summary>
        /// <param name="rating"></param>
        public Dictionary<int, int> LoadWriteValueSet(string rating)
        {
            try
            {
                Dictionary<int, int> returnDict = new Dictionary<int, int>();

                foreach (int paramAddress in ParametersInt.Keys)
                {
                    if (lookUpTable.Contains(rating, paramAddress))
                    {
                        int value = lookUpTable.GetParameter(rating, paramAddress);
                        // Values are written into the parameters as the loop goes, so a
                        // KeyNotFoundException partway keeps the earlier changes but returns an
                        // empty dictionary.
                        ParametersInt[paramAddress].Requested = value;
                        returnDict.Add(paramAddress, value);
                    }
                }
                return returnDict;
            }
            catch (KeyNotFoundException ex)
            {
                System.Console.WriteLine(ex.StackTrace);
                return new Dictionary<int, int>();
            }
        }
        #endregion

        #region Custom Rating Functions

        /// <summary>
        /// Loads in a dictionary from a rating file within a model array. This 
        /// dictionary is used to manually modify parameters indicated in the rating.
        /// </summary>
        /// <param name="model"> The model array</param>
        /// <param name="customTable"> The custom table used </param>
        /// <returns> Dictionary of address, value of the modified parameters </returns>
        public Dictionary<int, int> LoadCustomWriteValueSet(string model, LookUpTable customTable)
        {
            try
            {
                Dictionary<int, int> returnDict = new Dictionary<int, int>();

                foreach (int paramAddress in ParametersInt.Keys)
                {
                    // If the customTable contains a value for the given parameter, we can overwrite it into the parameterTable.
                    if (customTable.Contains(model, paramAddress))
                    {
                        int value = customTable.GetParameter(model, paramAddress);
                        ParametersInt[paramAddress].Requested = value;
                        returnDict.Add(paramAddress, value);
                    }
                }
                return returnDict;
            }
            catch (KeyNotFoundException ex)
            {
                System.Console.WriteLine(ex.StackTrace);
                return new Dictionary<int, int>();
            }
        }


        public Dictionary<int, Parameter> LoadCustomWriteValueSet(string model, string rawTableText)
        {
            // Rows are split on '\n' only, so with "\r\n" line endings the last cell keeps its
            // '\r'. Int32.TryParse still accepts that cell because it allows trailing whitespace.
            List<string> lines = rawTableText.Split('\n').ToList();
            List<List<string>> cells = new List<List<string>>();
            foreach (var l in lines)
            {
                cells.Add(l.Split('\t').ToList());
            }
            //this is the list of whole rows

            Dictionary<int, Parameter> customParams = new Dictionary<int, Parameter>();
            foreach (var row in cells)
            {
                // Only rows of exactly 4 tab-separated cells are used: address, description,
                // default and write value. Other rows, including headers with a different cell
                // count, are skipped.
                if (row.Count == 4)
                {
                    int address;
                    // A row whose address cell fails to parse is skipped; other cells that fail
                    // to parse give 0 without an error.
                    if (!Int32.TryParse(row[0], out address))
                        continue;
                    int defVal;
                    Int32.TryParse(row[2], out defVal);
                    int writeVal;
                    Int32.TryParse(row[3], out writeVal);

                    Parameter p = new Parameter();
                    p.Address = address;
                    p.Description = row[1];
                    p.Default = defVal;
                    p.Requested = writeVal;

                    // A repeated address replaces the earlier row.
                    customParams[address] = p;
                }
            }
            return customParams;
        }

        #endregion

        #region Manipulate the Params

        /// <summary>
        /// Get the list of addresses, in arbitrary order
        /// </summary>
        /// <returns></returns>
        public List<int> GetParamAddresses()
        {
            return ParametersInt.Keys.ToList();
        }


        /// <summary>
        /// Get the list of baseNames, in arbitrary order
        /// </summary>
        /// <returns></returns>
        public List<string> GetParamIDs()
        {
            return ParametersString.Keys.ToList();
        }



        /// <summary>
        /// Check if a Parameter is known by address
        /// </summary>
        /// <param name="address">param address</param>
        public Boolean Contains(int address)
        {
            return ParametersInt.Keys.Contains(address);
        }



        /// <summary>
        /// Check if a Parameter is known by id
        /// </summary>
        /// <param name="baseName">param baseName</param>
        /// <returns></returns>
        public bool Contains(string baseName)
        {
            return ParametersString.Keys.Contains(baseName);
        }


        /// <summary>
        /// Insert a new Parameter
        /// </summary>
        /// <param name="param"></param>
        public void GetOrAdd(Parameter param)
        {
            ParametersInt.GetOrAdd(param.Address, param);
            // The pending flag is keyed by address only, so a parameter that lost the BaseName
            // slot to another one is still tracked for reading.
            ParametersString.GetOrAdd(param.BaseName, param);

            // Only adds the pending read flag if not already present
            ParamsPendingRead.GetOrAdd(param.Address, false);
        }



        //I-O

        //Reads

        /// <summary>
        /// Enqueue all parameters in the ParameterManager to be read
        /// </summary>
        public void EnqueueReadAllParams(int accessLevel)
        {
            foreach (int paramAddress in ParametersInt.Keys)
            {
                if (ParametersInt[paramAddress].AccessLevel <= accessLevel)
                {
                    EnqueueReadParam(paramAddress, false);
                }
            }
        }



        /// <summary>
        /// Enqueue a specific parameter to be read by address
        /// </summary>
        /// <param name="address"></param>
        /// <param name="fastRead"></param>
        public void EnqueueReadParam(int address, Boolean fastRead = false)
        {
            if (ParametersInt.Keys.Contains(address))
            {
                // The fast queue is disabled, fastRead = false for now.
                fastRead = fastRead && enableFastQueue;

                // Contains scans the whole queue, so the duplicate check costs linear time per
                // enqueue and is not atomic with the Enqueue below; two threads can both add the
                // same address.
                if(fastRead == true && ParamsToReadFast.Contains(ParametersInt[address].Address) || 
                    fastRead == false && ParamsToReadSlow.Contains(ParametersInt[address].Address))
                {
                    return;
                }

                // The read status is reset only when a new entry goes into the queue; a repeated
                // request leaves the status of the pending read alone.
                ParametersInt[address].IsLastReadSuccessful = 0;

                if(fastRead == true)
                {
                    ParamsToReadFast.Enqueue(ParametersInt[address].Address);
                }
                else 
                {
                    ParamsToReadSlow.Enqueue(ParametersInt[address].Address);
                }

            }
        }


        /// <summary>
        /// Enqueue a specific parameter to be read by ID, an alphanumeric name for the parameter.
        /// </summary>
        /// <param name="baseName">The baseName for the parameter</param>
        public void EnqueueReadParam(string baseName, Boolean fastRead = false)
        {
            if (ParametersString.Keys.Contains(baseName))
            {
                // The fast queue is disabled, fastRead = false for now.
                fastRead = fastRead && enableFastQueue;

                if (fastRead == true && ParamsToReadFast.Contains(ParametersString[baseName].Address) ||
                    fastRead == false && ParamsToReadSlow.Contains(ParametersString[baseName].Address))
                {
                    return;
                }

                ParametersString[baseName].IsLastReadSuccessful = 0;

                if (fastRead == true)
                {
                    ParamsToReadFast.Enqueue(ParametersString[baseName].Address);
                }
                else
                {
                    ParamsToReadSlow.Enqueue(ParametersString[baseName].Address);
                }
            }
        }



        /// <summary>
        /// Reads a parameter object off of the front of the queue.
        /// </summary>
        /// <returns> Parameter dequeued from the queue.</returns>
        public Parameter DequeueReadParam()
        {
            int Address =-1;
            bool dequeued = false;

            if (!ParamsToReadFast.IsEmpty)
                dequeued = ParamsToReadFast.TryDequeue(out Address);
            else if (!ParamsToReadSlow.IsEmpty)
                dequeued = ParamsToReadSlow.TryDequeue(out Address);

            // Only a successful dequeue returns a parameter, so address 0 is returned too. The
            // same applies in DequeueWriteParam.
            if (dequeued)
                return ParametersInt[Address];

            return null;
        }



        /// <summary>
        /// Return true if there are params to read in the queue
        /// </summary>
        /// <returns></returns>
        public bool HasParamsToRead()
        {
            return !(ParamsToReadSlow.IsEmpty && ParamsToReadFast.IsEmpty);
        }



        //Writes 

        /// <summary>
        /// Enqueues the requested parameter to be writter. Parameter address, value, and flag to enable writing are passed.
        /// </summary>
        /// <param name="address"> the parameter address </param>
        /// <param name="value"> the value to be written to the parameter </param>
        /// <param name="writeFlag"> indicates the region of the param table the param is located. Writes only parameters in the relevant regions (default true) </param>
        public void EnqueueWriteParam(int address, int value, Boolean writeFlag = true)
        {
            // Should make an override for this sort of thing...
            if(!ParametersInt.Keys.Contains(address))
            {
                //nothing is written 
                return;
            }

            if(writeFlag == false)
            {
               return;
            }

            if (ParametersInt.ContainsKey(address))
            {
                // Requested is updated even when the address is already queued, so the write that
                // runs uses the latest value.
                ParametersInt[address].Requested = value;

                if(ParamsToWrite.Contains(address))
                {
                    return;
                }

                ParametersInt[address].IsWriteSuccessful = 0;
                ParamsToWrite.Enqueue(address);
            }
            else
                System.Console.WriteLine("Attempted to write the address {0}, but the parameter could not be found.", address);
        }


        /// <summary>
        /// Enqueues the requested parameter to be writter. Parameter ID and value are passed.
        /// </summary>
        /// <param name="baseName"> the parameter ID </param>
        /// <param name="value"> the value to be written to the parameter </param>
        public void EnqueueWriteParam(string baseName, int value)
        {
            // Should make an override for this sort of thing...
            if (!ParametersString.Keys.Contains(baseName))
            {
                //nothing is written 
                return;
            }

            if (ParametersString.ContainsKey(baseName))
            {

                var param = ParametersString[baseName];
                param.Requested = value;

                if (ParamsToWrite.Contains(param.Address))
                {
                    return;
                }
                
                param.IsWriteSuccessful = 0;
                ParamsToWrite.Enqueue(param.Address);
            }
            else
                System.Console.WriteLine("Attempted to write the address {0}, but the parameter could not be found.", baseName);
        }



        /// <summary>
        /// Enqueues the requested parameter to be written if it has been modified in the force param write issue. Parameter ID and value are passed.
        /// </summary>
        /// <param name="baseName"> the parameter ID </param>
        /// <param name="value"> the value to be written to the parameter </param>
        public void EnqueueWriteFlaggedParam(string baseName, int value, Boolean writeFlag)
        {
            // Should make an override for this sort of thing...
            if (!ParametersString.Keys.Contains(baseName))
            {
                //nothing is written 
                return;
            }

            if(writeFlag == false)
            {
                return;
            }

            if (ParametersString.ContainsKey(baseName))
            {

                var param = ParametersString[baseName];
                param.Requested = value;

                if (ParamsToWrite.Contains(param.Address))
                {
                    return;
                }


                param.IsWriteSuccessful = 0;
                ParamsToWrite.Enqueue(param.Address);
            }
            else
                System.Console.WriteLine("Attempted to write the address {0}, but the parameter could not be found.", baseName);
        }



        /// <summary>
        /// Enqueue all parameters to be written to Flash, writable ones will be written.
        /// </summary>
        public void EnqueueWriteAllParams()
        {
            foreach (var address in ParametersInt.Keys)
            {
                // Only write writable params
                if (ParametersInt[address].IsWritable == false)
                    continue;

                // Only write if a requested value has been set
                if (ParametersInt[address].Requested == null)
                    continue;

                // We're only interested in writing values that differ from the requested one.
                if (ParametersInt[address].Value == ParametersInt[address].Requested)
                    continue;

                // Like the single-parameter enqueue, an address already queued is not added again.
                if (ParamsToWrite.Contains(address))
                    continue;

                ParametersInt[address].IsWriteSuccessful = 0;
                ParamsToWrite.Enqueue(address);
            }
        }



        /// <summary>
        /// Reads a parameter object off of the front of the queue.
        /// </summary>
        /// <returns> Parameter dequeued from the queue.</returns>
        public Parameter DequeueWriteParam()
        {
            if (ParamsToWrite.TryDequeue(out var Address))
                return ParametersInt[Address];

            return null;
        }


        /// <summary>
        /// Return true if there are params to write in the queue
        /// </summary>
        /// <returns></returns>
        public bool HasParamsToWrite()
        {
            return !ParamsToWrite.IsEmpty;
        }


        //Reads and Writes


        /// <summary>
        /// Marks the parameter as waiting to be read
        /// </summary>
        /// <param name="address"></param>
        public void MarkParamPendingRead(int address)
        {
            ParamsPendingRead[address] = true;
        }



        /// <summary>
        /// Marks the parameter as no longer waiting to be read
        /// </summary>
        /// <param name="address"></param>
        public void UnMarkParamPendingRead(int address)
        {
            ParamsPendingRead[address] = false;
        }

        /// <summary>
        /// Increments the cycle count of the tracked parameters
        /// </summary>
        public void IncrementCycleCount()
        {
            foreach (var address in ParamsPendingRead.Keys)
            {
                // Only addresses whose pending flag is set are incremented.
                if (ParamsPendingRead[address])
                    ParametersInt[address].CycleCount++;
            }
        }



        /// <summary>
        /// Returns a copy of the whole table by address
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, Parameter> ExportTable()
        {
            // This copies the dictionary only; the Parameter objects are shared with the table.
            return ParametersInt.ToDictionary(kv => kv.Key, kv => kv.Value);
        }


        /// <summary>
        /// Returns the parameters that are not writable
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, Parameter> ExportFeedbacks()
        {
            Dictionary<int, Parameter> export = new Dictionary<int, Parameter>();

            foreach (var p in ParametersInt.Values)
            {
                if (p.IsWritable == false)
                {
                    export.Add(p.Address, p);
                }
            }

            return export;
        }



        /// <summary>
        /// Returns the parameters that are writable
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, Parameter> ExportSetpoints()
        {
            Dictionary<int, Parameter> export = new Dictionary<int, Parameter>();

            foreach (var p in ParametersInt.Values)
            {
                if (p.IsWritable)
                {
                    export.Add(p.Address, p);
                }
            }

            return export;
        }

        #endregion


        #region Chainhead Stuff

        /// <summary>
        /// Function for calculating and storing the chainheads in a parameter table.
        /// </summary>
        void formChains()
        {
            List<int> addrList = GetParamAddresses();
            _chainHeads = new ConcurrentBag<Parameter>();
            // The chain walk depends on ascending order: a chain is a run of consecutive
            // addresses. For example, 10, 11, 12 and 20 give heads 10 (length 3) and 20 (length
            // 1).
            addrList.Sort();

            int lastAddr = -2;
            int sizeCount = 0;
            int chainStart = -1;

            // Instead of being lazy and having the RP return how many param Actually exist
            // Actually search through the param list for all existing params (in order) and
            // see if any of them have the next exisitng memory address, if so, add them to the chain
            // else, this is the end of the chain and save the memory location of the chain (size and head addr)
            foreach (int currAddr in addrList)
            {
                // Keys come from a dictionary and are unique, so this check can never fire here.
                if (currAddr == lastAddr)
                {
                    throw new Exception("Multiple parameters with same address");
                }
                if (lastAddr + 1 == currAddr)
                {
                    // Current param was directly behind last param
                    // Just increment the size counter
                    sizeCount++;
                }
                else
                {
                    // Found the last element of the last chain, need to update size variables for all the chain
                    // Add the last chain to the chain head list
                    for (int j = chainStart; j < (chainStart + sizeCount); j++)
                    {
                        // Each chain member is looked up by consecutive integers from the head,
                        // which depends on every address in the run existing.
                        ParametersInt[j].ChainLength = sizeCount;
                    }

                    // Start a new chain, this is the new chain head and update the chain head list
                    chainStart = currAddr;
                    // The head is added when its chain opens, but lengths are filled in only when
                    // the next gap or the final loop closes the chain.
                    this._chainHeads.Add(ParametersInt[chainStart]);
                    sizeCount = 1;
                }
                // update the chainhead attribute
                this.ParametersInt[currAddr].ChainHead = chainStart;

                lastAddr = currAddr;
            }

            // This is for the last chain
            for (int j = chainStart; j < (chainStart + sizeCount); j++)
            {
                // The last chain is never followed by a gap, so it is closed here. With no
                // addresses at all, chainStart is -1 and the count is 0, so nothing runs.
                ParametersInt[j].ChainLength = sizeCount;
            }
        }
        #endregion // Chainhead Stuff

    }
}
