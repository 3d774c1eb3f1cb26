/*
 * Runs a passive controller through a staged calibration and manages the custom filter files used
 * to pick its rating table. The CalStage property gates each public step, so callers are expected
 * to go in this order: CheckingContactorState, WriteRatingTableFromModel,
 * CheckingContactorRecloseTimer (which calls EnterCalibrationMode and starts AutoCalLoop on a new
 * thread), SetRMSCurrentValues, and finally SaveAndExit. Every controller exchange goes through
 * data.ParamTable: a read or write is enqueued, then the code spins while the status is 0 and
 * treats -1 as failure. ParseCustomUnit stores part numbers in fields that
 * WriteRatingTableFromModel reads later, loadLocalParamTable sets cptLocalSelection, and the XML
 * helpers share one XmlDocument.
 */
using System.IO;
using System;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using PassiveControllerData;
using PassiveControllerEntities;
using ParameterManager;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using Param = ParameterManager.ParamMap;


namespace PassiveControllerLogic
{
    /// <summary>
    /// Calibration Class that prepares Passive Controller run mode
    /// as well as enters run mode. Once the controller is in run
    /// mode it will start the autocal routine which will asctually
    /// calibrate the unit. 
    /// </summary>
    public class Calibrator
    {
        /// <summary>
        /// Relative to PCData.appData. GetCustomModels reads this file when customlocation is 1,
        /// and ParseCustomUnit always reads it first.
        /// </summary>
        private const string CustomXMLPath = "\\User Average Calibration Tables\\CUSTOMS\\Ratings.xml";
        /// <summary>
        /// Relative to PCData.appData. ParseCustomUnit reads this file after the base file, so a
        /// matching entry here overrides base values field by field.
        /// </summary>
        private const string CustomAddedXMLPath = "\\User Average Calibration Tables\\CUSTOMS\\USER_ADDED_CUSTOM_FILTERS\\Ratings.xml";
        /// <summary>
        /// Display text written only by AutoCalLoop on its own thread. It stays null until the
        /// first successful state poll.
        /// </summary>
        public string AutoCalStatus;

        /// <summary>
        /// Null until loadLocalParamTable succeeds, and set back to null when that method gets
        /// empty inputs or catches an exception. getAvailableRatings and the non-custom branch of
        /// WriteRatingTableFromModel both depend on it.
        /// </summary>
        ParameterManager.ConcurrentParameterTable cptLocalSelection = null;
        /// <summary>
        /// Replaced with a freshly built map on every GetModelRatingMap call.
        /// </summary>
        PassiveControllerEntities.ModelRatingMap mrmModels;
        ParameterManager.LookUpTable customUnitLookupTable;

        /// <summary>
        /// ReadAddedCustomSheet fills the *_VALUE members. The name members become XML element
        /// names in GenerateAddedFilter, which writes only when DataCompleted returns true.
        /// </summary>
        public CustomerAddedFilter FilterAdder = new CustomerAddedFilter();
        /// <summary>
        /// Set together with Custom_Part_Number, and only when ParseCustomUnit succeeds. A failed
        /// parse leaves the previous values in place.
        /// </summary>
        public string Custom_Filter_Part_Number;
        /// <summary>
        /// Names the .txt parameter file that WriteRatingTableFromModel loads for a custom unit. A
        /// null or empty value makes that method reject the custom path.
        /// </summary>
        public string Custom_Part_Number;
        PassiveControllerData.PCData data;
        /// <summary>
        /// In this class it is used only for SaveParameters at the end of SaveAndExit.
        /// </summary>
        PCLogic logic;
        /// <summary>
        /// AutoCalLoop assigns indexes 0 to 5 by position, so the six entries added in the
        /// constructor must exist before that loop runs.
        /// </summary>
        List<bool> magCalCompletedList = new List<bool>();
        /// <summary>
        /// Set by Termintate and checked only in AutoCalLoop's loop condition. Nothing in this
        /// class clears it, so once it is set any later AutoCalLoop run exits at its first check.
        /// </summary>
        bool terminate = false;
        /// <summary>
        /// Shared by GetCustomModels and ParseCustomUnit. Each Load replaces the whole content, so
        /// neither method can rely on what the other loaded.
        /// </summary>
        XmlDocument xmlDCustomDoc = new XmlDocument();

        //Stage Logic

        /// <summary>
        /// Enum value that tracks that the state of the
        /// calibration process. 
        /// </summary>
        public PassiveControllerEntities.CalibrationStage CalStage { get; private set; }

        /// <summary>
        /// Tracks progress of the auto calibration process.
        /// Value is assessed in terms of percent compeletion (i.e 100 = 100% done)
        /// </summary>
        public int CalibrationProgress { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data"></param>
        public Calibrator(PCData data, PCLogic logic)
        {
            this.logic = logic;
            this.data = data;
            // IDLE is one of the two stages from which CheckingContactorState starts polling.
            this.CalStage = PassiveControllerEntities.CalibrationStage.IDLE;

            // One slot for each of bits 0 to 5 of SYS_MAG_CAL_STATUS, which AutoCalLoop decodes.
            for (int count = 0; count < 6; count++)
                magCalCompletedList.Add(false);
        }



        /// <summary>
        /// Only stops AutoCalLoop, and only when it next checks its loop condition. A poll already
        /// in progress, including its 2 s sleep and read wait, finishes first.
        /// </summary>
        public void Termintate() { terminate = true; }

        /// <summary>
        /// Tests if unit is online
        /// </summary>
        /// <returns>true if connected</returns>
        public bool IsConnectionValid()
        {
            // An expired link returns false at once, without queuing a new read.
            if (data.IsCommExpired())
                return false;

            //Verfify that we are connected with a supervisory level password
            //or we can't access the controller at all.
            if (data.ParamTable[Param.PARAM_ACCESS_LEVEL_RO].IsLastReadSuccessful == 1 &&
                data.ParamTable[Param.PARAM_ACCESS_LEVEL_RO].Value < 1)
                return false;

            // The check above uses the last stored read. For example, a successful read of 0
            // returns false. A fresh read is queued so the next call sees the current level. If
            // the last read did not succeed, the value test is skipped and the method returns
            // true.
            data.ParamTable.EnqueueReadParam(Param.PARAM_ACCESS_LEVEL_RO);
            return true;
        }

        /// <summary>
        /// Acquires Model Rating Map that has data pertaining
        /// to user average rating tables and the storage paths
        /// for the files.
        /// </summary>
        /// <returns>Model Rating Map</returns>
        public PassiveControllerEntities.ModelRatingMap GetModelRatingMap()
        {
            // The map is rebuilt from "Model List.mrm" under appData on every call and cached in
            // mrmModels.
            mrmModels = new PassiveControllerEntities.ModelRatingMap(PCData.appData + @"Model List.mrm");
            return mrmModels;
        }

        /// <summary>
        /// options for retrieving the custom filter list:
        /// * 1: retrieve from the custom filter ratings file
        /// * any other value: retrieve from the user added custom filter ratings file
        /// </summary>
        /// <param name="customlocation"> * 1: custom filter ratings
        ///  * any other value: user added custom filter ratings
        /// </param>
        /// <returns></returns>

        public string[] GetCustomModels(int customlocation)
        {
            // Any customlocation other than 1, including 0 or negative values, selects the
            // user-added file.
            string customXMLPath = "";
            if(customlocation == 1)
            {
                customXMLPath = PCData.appData + CustomXMLPath;
            }
            else
            {
                customXMLPath = PCData.appData + CustomAddedXMLPath;
            }

            List<string> customfiltersnamestemp = new List<string>();

            // A missing file produces an empty array. A file that fails to load produces null.
            // Callers must handle both results.
            if (File.Exists(customXMLPath))
            {
                try
                {
                    // Loading replaces whatever ParseCustomUnit last put in the shared document.
                    xmlDCustomDoc.Load(customXMLPath);
                }
                
                catch(Exception ex)
                {
                    Console.WriteLine("ERROR FOUND COULD NOT LOAD XMLPATH \n ERROR CODE: {0}",ex.ToString());
                    return null;
                }
                

                // Only direct children of the root named FILTER count. The text of each entry's
                // first child is taken as its name, which is the same value ParseCustomUnit
                // compares against a part number.
                foreach (XmlNode node in xmlDCustomDoc.DocumentElement.ChildNodes)
                {
                    if (node.Name == "FILTER")
                        customfiltersnamestemp.Add(node.FirstChild.InnerText);
                }
            }

            // Sorts with the default string comparer, so the result is alphabetical no matter what
            // order the file uses.
            customfiltersnamestemp.Sort();

            return customfiltersnamestemp.ToArray();
        }

       

        /// <summary>
        /// Returns false without touching the disk when FilterAdder is incomplete. Otherwise it
        /// appends one entry to directorypath\Ratings.xml, creating the file if needed, and returns
        /// true.
        /// </summary>
        public bool GenerateAddedFilter(string directorypath)
        {
            if(FilterAdder.DataCompleted())
            {
                // Creates the folder first so the Save calls below have somewhere to write.
                if (!Directory.Exists(directorypath))
                    System.IO.Directory.CreateDirectory(directorypath);
                // An existing file keeps its entries, and the new entry is appended as the last
                // child of its root element.
                if (File.Exists(directorypath + "\\Ratings.xml"))
                {
                    XmlDocument xmlDocument = new XmlDocument();

                    //  LOAD XML DOCUMENT  //  
                    xmlDocument.Load(directorypath + "\\Ratings.xml");

                    // InnerText is set before any child is appended, so the text node becomes the
                    // entry's first child. GetCustomModels and ParseCustomUnit read that first
                    // child's text as the entry's identifier.
                    XmlElement elem = xmlDocument.CreateElement(FilterAdder.FILTER_NUMBER);
                    elem.InnerText = FilterAdder.FILTER_NUMBER_VALUE;
                    xmlDocument.DocumentElement.AppendChild(elem);

                    // The part number child holds its own text as its first child, which
                    // ParseCustomUnit reads as the parameter sheet name.
                    XmlNode node1 = xmlDocument.CreateElement(FilterAdder.PART_NUMBER);
                    node1.InnerText = FilterAdder.PART_NUMBER_VALUE;
                    elem.AppendChild(node1);

                    // This element is nested inside the part number child, not the entry itself.
                    // ParseCustomUnit looks only at direct children of an entry, so it never
                    // reaches this one.
                    XmlNode node2 = xmlDocument.CreateElement(FilterAdder.PARAMETER_REV);
                    node2.InnerText = FilterAdder.PARAMETER_REV_VALUE;
                    node1.AppendChild(node2);

                    // The model, frequency, voltage, current and power children are direct
                    // children of the entry, which is the level ParseCustomUnit switches on by
                    // element name.
                    XmlNode node3 = xmlDocument.CreateElement(FilterAdder.MODEL);
                    node3.InnerText = FilterAdder.MODEL_VALUE;
                    elem.AppendChild(node3);

                    XmlNode node4 = xmlDocument.CreateElement(FilterAdder.FREQUENCY);
                    node4.InnerText = FilterAdder.FREQUENCY_VALUE;
                    elem.AppendChild(node4);

                    XmlNode node5 = xmlDocument.CreateElement(FilterAdder.VOLTAGE);
                    node5.InnerText = FilterAdder.VOLTAGE_VALUE;
                    elem.AppendChild(node5);

                    XmlNode node6 = xmlDocument.CreateElement(FilterAdder.CURRENT);
                    node6.InnerText = FilterAdder.CURRENT_VALUE;
                    elem.AppendChild(node6);

                    XmlNode node7 = xmlDocument.CreateElement(FilterAdder.HP);
                    node7.InnerText = FilterAdder.HP_VALUE;
                    elem.AppendChild(node7);

                    // Writes the whole document back over the same file.
                    xmlDocument.Save(directorypath + "\\Ratings.xml");
                }
                else
                {
                    // A fresh document is built when no Ratings.xml exists yet in directorypath.
                    XmlDocument xmlDocument = new XmlDocument();
                    xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
                    // Entries go directly under this root, which is the DocumentElement that
                    // GetCustomModels and ParseCustomUnit iterate.
                    XmlNode newRoot = xmlDocument.CreateElement("ROOT");
                    xmlDocument.AppendChild(newRoot);

                    // Same entry layout as the append branch: identifier text first, then the
                    // children.
                    XmlNode bas = xmlDocument.CreateElement(FilterAdder.FILTER_NUMBER);
                    bas.InnerText = FilterAdder.FILTER_NUMBER_VALUE;
                    newRoot.AppendChild(bas);

                    XmlNode node1 = xmlDocument.CreateElement(FilterAdder.PART_NUMBER);
                    node1.InnerText = FilterAdder.PART_NUMBER_VALUE;
                    bas.AppendChild(node1);

                    XmlNode node2 = xmlDocument.CreateElement(FilterAdder.PARAMETER_REV);
                    node2.InnerText = FilterAdder.PARAMETER_REV_VALUE;
                    node1.AppendChild(node2);

                    XmlNode node3 = xmlDocument.CreateElement(FilterAdder.MODEL);
                    node3.InnerText = FilterAdder.MODEL_VALUE;
                    bas.AppendChild(node3);

                    XmlNode node4 = xmlDocument.CreateElement(FilterAdder.FREQUENCY);
                    node4.InnerText = FilterAdder.FREQUENCY_VALUE;
                    bas.AppendChild(node4);

                    XmlNode node5 = xmlDocument.CreateElement(FilterAdder.VOLTAGE);
                    node5.InnerText = FilterAdder.VOLTAGE_VALUE;
                    bas.AppendChild(node5);

                    XmlNode node6 = xmlDocument.CreateElement(FilterAdder.CURRENT);
                    node6.InnerText = FilterAdder.CURRENT_VALUE;
                    bas.AppendChild(node6);

                    XmlNode node7 = xmlDocument.CreateElement(FilterAdder.HP);
                    node7.InnerText = FilterAdder.HP_VALUE;
                    bas.AppendChild(node7);


                    // Creates the file on first save.
                    xmlDocument.Save(directorypath + "\\Ratings.xml");


                    // The saved file is read back and echoed to console output, so the console
                    // shows what was actually written.
                    xmlDocument.Load(directorypath + "\\Ratings.xml");
                    xmlDocument.Save(Console.Out);
                }
                // Both the append branch and the create branch report success.
                return true;
            }
            else
                return false;
        }

            /// <summary>
            /// Reads a tab-separated sheet in which the first field of each line is the key. Keys
            /// 520, 521, 522 and 902 take their value from the fourth field, and RATED_POWER and
            /// PART_NUMBER take theirs from the second. For example, the line "521\ta\tb\t480\r"
            /// gives voltage "480". A line whose key matches must have enough fields, or indexing
            /// throws.
            /// </summary>
            public bool ReadAddedCustomSheet(string filepath)
        {
            // All fields start empty. If the file is missing they stay empty and the method
            // returns false.
            string current = "", voltage = "", frequency = "", modelnumberstring = "", partnumber = "", horsepower = "";

            if (File.Exists(filepath))
            {
                string txtLine = File.ReadAllText(filepath);
                // The text is split on '\n' only. The '\r' from CRLF files is stripped from each
                // value separately below.
                string[] split = txtLine.Split('\n');
                foreach (string i in split)
                {
                    i.Replace("\t\t", "\t");
                    string[] map = (i.Split('\t'));
                    // The checks are independent ifs, so when a key appears more than once the
                    // last line with that key wins.
                    if(map[0] == "520")
                    {
                        current = map[3].Replace("\r", String.Empty);
                    }
                    if (map[0] == "521")
                    {
                        voltage = (map[3].Replace("\r", String.Empty));
                    }
                    if (map[0] == "522")
                    {
                        frequency = (map[3].Replace("\r", String.Empty));
                    }
                    if (map[0] == "902")
                    {
                        modelnumberstring = map[3].Replace("\r", String.Empty);
                    }
                    if (map[0] == "RATED_POWER")
                    {
                        horsepower = map[1].Replace("\r", String.Empty);
                    }
                    if (map[0] == "PART_NUMBER")
                    {
                        partnumber = map[1].Replace("\r", String.Empty);
                    }
                }
            }

            // Any missing field returns false before FilterAdder is changed, so a partial sheet
            // never half-fills it.
            if((current == "" || voltage == "" || partnumber == "" || modelnumberstring == "" || horsepower == "" || frequency == ""))
                return false;


            FilterAdder.CURRENT_VALUE = current;
            FilterAdder.VOLTAGE_VALUE = voltage;
            FilterAdder.FREQUENCY_VALUE = frequency;
            FilterAdder.HP_VALUE = horsepower;
            // int.Parse throws on a non-integer model field. The number is turned into a model
            // string by ModelSelect.ModelStringGet.
            FilterAdder.MODEL_VALUE = ModelSelect.ModelStringGet(int.Parse(modelnumberstring), false);
            // The sheet's part number becomes the entry identifier that GenerateAddedFilter writes
            // as the first text of the new XML element.
            FilterAdder.FILTER_NUMBER_VALUE = partnumber;

            return true;
        }

        /// <summary>
        /// Copies a text file, dropping the line that holds RATED_POWER and the line that holds
        /// PART_NUMBER. If the source is missing, nothing is written. Example: lines [a,
        /// RATED_POWER x, b, PART_NUMBER y] give indexes 1 and 3. Index 3 is removed first, then
        /// index 1, which leaves [a, b].
        /// </summary>
        public void CopyCustomSheetToPQvision(string filelocpath, string filedestpath)
        {
            if (File.Exists(filelocpath))
            {
                List<string> fileLines = File.ReadAllLines(filelocpath).ToList();
                int indexoflineratedpower = -1;
                int indexofpartnumber = -1;
                int count = 0;

                // Contains matches anywhere in a line. A later matching line overwrites the stored
                // index, so only the last line per keyword is removed.
                foreach (string i in fileLines)
                {
                    if (i.Contains("RATED_POWER"))
                        indexoflineratedpower = count;
                    if (i.Contains("PART_NUMBER"))
                        indexofpartnumber = count;
                    count++;
                }


                // A line that is not found keeps index -1 and nothing is removed for it. The later
                // line is removed first so the earlier index stays valid, in either order.
                int higherindex = Math.Max(indexoflineratedpower, indexofpartnumber);
                int lowerindex = Math.Min(indexoflineratedpower, indexofpartnumber);
                if (higherindex >= 0)
                    fileLines.RemoveAt(higherindex);
                // When one line holds both keywords the two indexes are equal, and that line is
                // removed only once.
                if (lowerindex >= 0 && lowerindex != higherindex)
                    fileLines.RemoveAt(lowerindex);

                // Creates the destination or overwrites it.
                File.WriteAllLines(filedestpath, fileLines.ToArray());





            }
        }


        /// <summary>
        /// Loads a Concurrent Parameter Table that is stored on the local machine. It is recommended
        /// that tables be stored in sub-folders corresponding to their dsp verions, then into the following
        /// sub-folders: HSD, HGP, HGL.
        /// </summary>
        /// <param name="type">"HSD", "HGP", or "HGL"</param>
        /// <param name="frequency">"50" or "60"</param>
        /// <param name="voltage">voltage string</param>
        /// <returns></returns>
        public bool loadLocalParamTable(string type, string frequency, string voltage)
        {
            // Frequency and voltage are only checked for being non-empty here; they do not affect
            // the folder. The path is paramTables\<DSP revision string>\<type>\. Any exception
            // from building the path or the table is caught, logged, and turned into a null
            // selection and false.
            try
            {
                if (type == String.Empty || frequency == String.Empty || voltage == String.Empty)
                {
                    cptLocalSelection = null;
                    return false;
                }

                // Replaces any earlier selection, so a rating lookup loaded for the old table is
                // not carried over.
                cptLocalSelection = new ParameterManager.ConcurrentParameterTable(
                    PCData.paramTables + @"\" + PCLogic.getRevStringFromInt(data.ParamTable[Param.DSP_SW_VER].Value)
                    + @"\" + type + @"\");
                
                Console.WriteLine(("Local Parameter Table")+cptLocalSelection.ToString());
                return true;
            }
            catch (Exception E)
            {
                Console.WriteLine(E);
                cptLocalSelection = null;
                return false;

            }


        }

        /// <summary>
        /// Loads available ratings out of a rating table as a list of strings.
        /// </summary>
        /// <param name="frequecy">"60" or "50"</param>
        /// <param name="voltage">voltage string</param>
        /// <returns>List of avaiable ratings.</returns>
        public string[] getAvailableRatings(string frequecy, string voltage)
        {
            // Loads the lookup once per selection. Once it is loaded, calls with a different
            // voltage or frequency return the same names until loadLocalParamTable replaces the
            // table. TryParse turns unparseable text into 0, so "480" and "60" give
            // LoadLookUpTable(480, 60), while "" gives 0.
            if (cptLocalSelection != null && !cptLocalSelection.IsRatingTableLoaded)
            {
                int v;
                int f;
                int.TryParse(voltage, out v);
                int.TryParse(frequecy, out f);
                cptLocalSelection.LoadLookUpTable(v, f);
            }

            // No selection gives an empty array, so WriteRatingTableFromModel's Contains check
            // fails and reports an invalid rating name.
            if (cptLocalSelection != null)
                return cptLocalSelection.RatingNames;
                
            else
                return new string[0];
        }

        /// <summary>
        /// Parses user input model string to four parameters used to load a param table
        /// and one string to identify exact model for table build.
        /// </summary>
        /// <param name="model">model string or custom filter part number</param>
        /// <param name="type"></param>
        /// <param name="frequency"></param>
        /// <param name="voltage"></param>
        /// <param name="horsepower"></param>
        /// <param name="isCustom">true for the custom units, false for noncustom units</param>
        /// <returns>Success of operation</returns>
        public bool ParseModel(string model, out string type, out string frequency, out string voltage, out string horsepower, out bool isCustom)
        {
            // All outputs are cleared first, so a false result leaves them empty. Custom part
            // numbers are tried before the fixed model patterns.
            type = "";
            frequency = "";
            voltage = "";
            horsepower = "";
            isCustom = false;

            string customtype, customfrequency, customvoltage, customhorsepower, customparametersheet = "";
            if (ParseCustomUnit(model, out customtype, out customfrequency, out customvoltage, out customhorsepower, out customparametersheet))
            {

                if (customvoltage != "")
                {

                    type = customtype;
                    frequency = customfrequency;
                    // Only the first three characters are kept, so "480V" becomes "480". The
                    // custom voltage text must therefore be at least three characters long.
                    voltage = customvoltage.Substring(0, 3);
                    horsepower = customhorsepower;
                    isCustom = true;

                }

            }
            else if (Regex.IsMatch(model, @"^HGP\d{4}(A|B|C|D|L)(W|X)"))
            {
                type = "HGP";
                // Leading zeros are removed from the four digits, so "0075" becomes "75". The
                // digits "0000" would become an empty string.
                horsepower = model.Substring(3, 4).TrimStart(new Char[] { '0' });
                switch (model[7])
                {
                    case 'A':
                        voltage = "480"; break;
                    case 'B':
                        voltage = "240"; break;
                    case 'C':
                        voltage = "600"; break;
                    case 'D':
                        voltage = "208"; break;
                    case 'L':
                        voltage = "400"; break;
                    default: voltage = ""; break;
                }
                // The regex allows only W or X here, so X always maps to "50".
                frequency = model[8] == 'W' ? "60" : "50";
            }
            else if (Regex.IsMatch(model, @"^HGL\d{4}((A|C)W|LX)"))
            {
                type = "HGL";
                horsepower = model.Substring(3, 4).TrimStart(new Char[] { '0' });
                switch (model[7])
                {
                    case 'A':
                        voltage = "480"; break;
                    case 'C':
                        voltage = "600"; break;
                    case 'L':
                        voltage = "400"; break;
                    default: voltage = ""; break;
                }
                frequency = model[8] == 'W' ? "60" : "50";
            }
            else if (Regex.IsMatch(model, @"^HSD\d{4}(A|C)(W)"))
            {
                // Only A or C followed by W match, so anything other than 'A' at index 7 means
                // 'C', and frequency is always 60.
                type = "HSD";
                horsepower = model.Substring(3, 4).TrimStart(new Char[] { '0' });
                voltage = model[7] == 'A' ? "480" : "600";
                frequency = "60";
            }
            else if (Regex.IsMatch(model, @"^HGP01P5(A|B|C|D|L)(W|X)"))
            {
                type = "HGP";
                horsepower = "1.5";
                // In this 1.5 hp HGP branch the voltage and frequency letters are decoded as they
                // are in the four-digit branch.
                switch (model[7])
                {
                    case 'A':
                        voltage = "480"; break;
                    case 'B':
                        voltage = "240"; break;
                    case 'C':
                        voltage = "600"; break;
                    case 'D':
                        voltage = "208"; break;
                    case 'L':
                        voltage = "400"; break;
                    default: voltage = ""; break;
                }
                frequency = model[8] == 'W' ? "60" : "50";
            }
            else if (Regex.IsMatch(model, @"^HGL01P5(A|C)(W)"))
            {
                type = "HGL";
                horsepower = "1.5";
                switch (model[7])
                {
                    case 'A':
                        voltage = "480"; break;
                    case 'C':
                        voltage = "600"; break;
                    default: voltage = ""; break;
                }
                frequency = "60";
            }
            else if (Regex.IsMatch(model, @"^HSD01P5(A|C)(W)"))
            {
                // Mirrors the four-digit HSD branch with a literal 1.5 hp rating.
                type = "HSD";
                horsepower = "1.5";
                voltage = model[7] == 'A' ? "480" : "600";
                frequency = "60";
            }
            else
            {
                // Unrecognised strings return false with every output left empty.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Searches both custom XML files for the entry whose identifier equals filterpartnumber
        /// and returns its model, frequency, voltage, horsepower and parameter sheet name. Succeeds
        /// only when all five are found, and in that case also records both part numbers for
        /// WriteRatingTableFromModel.
        /// </summary>
        public bool ParseCustomUnit(string filterpartnumber, out string type, out string frequency, out string voltage, out string horsepower, out string customparametersheet)
        {
            type = "";
            frequency = "";
            voltage = "";
            horsepower = "";
            customparametersheet = "";
            string xmldfilepath = "";

            xmldfilepath = PCData.appData + CustomXMLPath;


            // The base custom file is read only if it exists. The added file is
            // read second, so its fields overwrite those of a matching base entry. A missing child
            // text node throws on FirstChild.
            if (File.Exists(xmldfilepath))
            {
            xmlDCustomDoc.Load(xmldfilepath);



            foreach (XmlNode node in xmlDCustomDoc.DocumentElement.ChildNodes)
            {
                if (node.Name == "FILTER")
                {
                    // The identifier match is exact and case-sensitive. If several entries match,
                    // each later one overwrites the fields found so far.
                    if (node.FirstChild.InnerText == filterpartnumber)
                    {
                        foreach (XmlNode child in node)
                        {
                            // Children with other names are ignored. That includes any element
                            // nested inside PART_NUMBER, because only direct children are visited.
                            switch (child.Name)
                            {
                                case "PART_NUMBER":
                                    customparametersheet = child.FirstChild.InnerText;
                                    break;
                                case "MODEL":
                                    type = child.FirstChild.InnerText;
                                    break;
                                case "FREQUENCY":
                                    frequency = child.FirstChild.InnerText;
                                    break;
                                case "VOLTAGE":
                                    voltage = child.FirstChild.InnerText;
                                    break;
                                case "HP":
                                    horsepower = child.FirstChild.InnerText;
                                    break;
                            }
                        }
                    }
                }
            }


            }
            xmldfilepath = PCData.appData + CustomAddedXMLPath;
            if (File.Exists(xmldfilepath))
            {
                xmlDCustomDoc.Load(xmldfilepath);



                foreach (XmlNode node in xmlDCustomDoc.DocumentElement.ChildNodes)
                {
                    if (node.Name == "FILTER")
                    {
                        if (node.FirstChild.InnerText == filterpartnumber)
                        {
                            foreach (XmlNode child in node)
                            {
                                switch (child.Name)
                                {
                                    case "PART_NUMBER":
                                        customparametersheet = child.FirstChild.InnerText;
                                        break;
                                    case "MODEL":
                                        type = child.FirstChild.InnerText;
                                        break;
                                    case "FREQUENCY":
                                        frequency = child.FirstChild.InnerText;
                                        break;
                                    case "VOLTAGE":
                                        voltage = child.FirstChild.InnerText;
                                        break;
                                    case "HP":
                                        horsepower = child.FirstChild.InnerText;
                                        break;
                                }
                            }
                        }
                    }
                }
            }

            // A single missing field returns false, and the stored part number fields are left
            // unchanged.
            if(type == "" || frequency == "" || voltage == "" || horsepower == "" || customparametersheet == "")
            {
                return false;
            }

            Custom_Filter_Part_Number = filterpartnumber;
            Custom_Part_Number = customparametersheet;

            return true;

        }

        /// <summary>
        /// First step in the calibration process. We must verify that the user has opened the
        /// main contactor and verify the contactors state before we can proceed into legacy. 
        /// Once the controler is in legacy we can write our new rating table in and prepare
        /// for entering run mode.
        /// </summary>
        /// <returns>See error codes under Entities.cs</returns>
        public PassiveControllerEntities.CalibratorErrorCode CheckingContactorState(bool overrideStatusOpen)
        {
            // Blocks the calling thread until SYS_CONTROL_MODE reads 1, re-checking the stored
            // value on every pass. Nothing is enqueued here, so the value must be refreshed by
            // other reads. For example, starting from IDLE with a value of 3 moves the stage to
            // WAITINGFOROPEN and keeps looping.
            while (CalStage == PassiveControllerEntities.CalibrationStage.IDLE ||
                    CalStage == PassiveControllerEntities.CalibrationStage.WAITINGFOROPEN)
            {
                if (data.ParamTable[Param.SYS_CONTROL_MODE].Value != 1)
                {
                    CalStage = PassiveControllerEntities.CalibrationStage.WAITINGFOROPEN;
                }
                else
                {
                    CalStage = PassiveControllerEntities.CalibrationStage.OPENSTATEVERIFIED;
                    return PassiveControllerEntities.CalibratorErrorCode.ERROR_NONE;
                }
            }

            // Reached only when the method is entered in a stage other than IDLE or
            // WAITINGFOROPEN.
            return PassiveControllerEntities.CalibratorErrorCode.ERROR_INPUTCONTACTOR_NOT_OPENED;
        }


        /// <summary>
        /// Resets only the stage. The terminate flag, custom part numbers and loaded tables are
        /// kept.
        /// </summary>
        public void ResetCalStage()
        {
            CalStage = PassiveControllerEntities.CalibrationStage.IDLE;
        }

        /// <summary>
        /// A single, non-blocking version of the check in CheckingContactorState, using the same
        /// rule that 1 means OPENSTATEVERIFIED.
        /// </summary>
        public void ContactorClosedCheck()
        {
            if(data.ParamTable[Param.SYS_CONTROL_MODE].Value==1)
                CalStage = PassiveControllerEntities.CalibrationStage.OPENSTATEVERIFIED;
            else
                CalStage = PassiveControllerEntities.CalibrationStage.WAITINGFOROPEN;
        }

        ///<summary>
        /// Prepare for Run mode by writing in a new rating table. Parameters are sent to the
        /// controller to change into run mode. This will either enter run mode and end calibration
        /// or proceed into the Auto Calibration
        ///</summary>
        ///<param name="model">Model Selection</param>
        ///<param name="isPreloaded">Is this table preloaded from filemanager?</param>
        /// <returns>See error codes under Entities.cs</returns>
        public PassiveControllerEntities.CalibratorErrorCode WriteRatingTableFromModel(string model, bool isPreloaded, bool isCustomUnit)
        {

            // The stage moves to LEGACYWRITTEN before any work is done, and every failure path
            // puts it back to OPENSTATEVERIFIED so the caller can retry. When the stage is not
            // OPENSTATEVERIFIED, this block is skipped and execution continues with the control
            // mode write below.
            if (CalStage == PassiveControllerEntities.CalibrationStage.OPENSTATEVERIFIED)
            {
                CalStage = PassiveControllerEntities.CalibrationStage.LEGACYWRITTEN;
                // The formatted DSP version must be a name defined in SoftwareRevHierarchy,
                // otherwise Enum.Parse throws.
                String dspVersion = PCLogic.getFormattedValue(data.ParamTable[Param.DSP_SW_VER].Value, DataCategory.DSP_VER);
                int rev;
                SoftwareRevHierarchy temp = (SoftwareRevHierarchy)(Enum.Parse(typeof(SoftwareRevHierarchy), dspVersion));
                rev = (int)temp;
                string type = "", frequency = "", voltage = "", ratingName = "";

                Thread.Sleep(100);
                Dictionary<int, int> writevaluelist;
                if (!isCustomUnit)
                {
                    bool isCustomSelction;

                    //Parse User's input model string to identify which parameter table to write in
                    if (!ParseModel(model, out type, out frequency, out voltage, out ratingName, out isCustomSelction))
                    {
                        CalStage = PassiveControllerEntities.CalibrationStage.OPENSTATEVERIFIED;
                        return PassiveControllerEntities.CalibratorErrorCode.ERROR_INVALID_INPUTMODEL;
                    }
                    Console.WriteLine("Parse Model was succesful\n");
                    //Try to load Parameter Table that corresponds to the parsed user model string
                    if (!loadLocalParamTable(type, frequency, voltage))
                    {
                        CalStage = PassiveControllerEntities.CalibrationStage.OPENSTATEVERIFIED;
                        return PassiveControllerEntities.CalibratorErrorCode.ERROR_CONCURRENT_PARAMETER_TABLE_NOT_LOADED;
                    }
                    Console.WriteLine("Parameter Table were loaded succesfully\n");
                    //Perform a quick sanity check. If the user input string can be found somewhere
                    //in this param table then we know that it is a valid input string. If it is
                    //not found then that means it does not exist in this param table and a critical
                    //config error could occur in the unit. 
                    if (!(getAvailableRatings(frequency, voltage)).Contains(ratingName))
                    {
                        CalStage = PassiveControllerEntities.CalibrationStage.OPENSTATEVERIFIED;
                        return PassiveControllerEntities.CalibratorErrorCode.ERROR_INVALID_RATING_NAME;
                    }



                    Console.WriteLine("Sanity Check Succesfull\n");
                    Console.WriteLine("Loading Rating Tables\n");
                    //Load the Rating Tables
                    if (!data.ParamTable.IsRatingTableLoaded)
                    {
                        data.ParamTable.LoadLookUpTable(data.ParamTable[Param.RATED_VOLTAGE_RO].Value, data.ParamTable[Param.RATED_FREQUENCY].Value);
                    }
                    Console.WriteLine("Writing Rating Tables into DSP\n");

                }
                else
                {
                    // The custom path depends on an earlier successful ParseCustomUnit having
                    // filled both part number fields.
                    if (Custom_Filter_Part_Number == null || Custom_Filter_Part_Number == "" || Custom_Part_Number == null || Custom_Part_Number == "")
                    {
                        CalStage = PassiveControllerEntities.CalibrationStage.OPENSTATEVERIFIED;
                        return PassiveControllerEntities.CalibratorErrorCode.ERROR_INVALID_INPUTMODEL;
                    }
                    Console.WriteLine("Custom Filter Part Number and Text file exist\n");
                }
                //Write the entire rating table into our DSP
                writevaluelist = new Dictionary<int, int>();
                if (isCustomUnit)
                {
                    Console.WriteLine("Loading Custom Parameter Tables checkbox checked");
                    // The file is appData\User Average Calibration
                    // Tables\CUSTOM_PARAMETER_TABLES\<Custom_Part_Number>.txt.
                    string txtFile = PCData.appData + @"\User Average Calibration Tables\CUSTOM_PARAMETER_TABLES\" + Custom_Part_Number + ".txt";
                    Console.WriteLine(txtFile);
                    if (System.IO.File.Exists(txtFile))
                    {
                        // Lines of length 1 or less, and lines starting with a space, are skipped.
                        // The first field is the key and the last field is the value. Example:
                        // "520\tname\t\t150\r" gives key 520 and value 150, because
                        // Convert.ToInt32 accepts the trailing '\r' as whitespace. Non-numeric
                        // fields throw FormatException.
                        foreach (string i in File.ReadAllText(txtFile).Split('\n'))
                        {
                            i.Replace("\t\t", "\t");
                            var arr = i.Split('\t');
                            if (i != null && i.Length > 1 && !i.StartsWith(" "))
                            {
                                int key = Convert.ToInt32(arr[0]);
                                int value = Convert.ToInt32(arr[arr.Length - 1]);

                                // A key that appears twice in the file makes Dictionary.Add throw.
                                writevaluelist.Add(key, value);
                            }
                        }
                    }
                    else
                    {
                        CalStage = PassiveControllerEntities.CalibrationStage.OPENSTATEVERIFIED;
                        return PassiveControllerEntities.CalibratorErrorCode.ERROR_CONCURRENT_PARAMETER_TABLE_NOT_LOADED;
                    }
                }
                else
                    writevaluelist = cptLocalSelection.LoadWriteValueSet(ratingName);

                // Parameters are written one at a time, each waiting for its status to leave 0.
                // The first failure stops the remaining writes and returns an error, but values
                // already written to the controller are not undone.
                foreach (var i in writevaluelist)
                {
                    data.ParamTable.EnqueueWriteParam(i.Key, i.Value);
                    do { } while (data.ParamTable[i.Key].IsWriteSuccessful == 0);

                    Console.WriteLine(i.Key + "\t" + i.Value + "\n");
                    if (data.ParamTable[i.Key].IsWriteSuccessful == -1)
                    {
                        Console.WriteLine("Looks like something failed");
                        CalStage = PassiveControllerEntities.CalibrationStage.OPENSTATEVERIFIED;
                        return PassiveControllerEntities.CalibratorErrorCode.ERROR_WRITING_RATING_TABLE;
                    }
                }

                Thread.Sleep(100);
            }
            Thread.Sleep(2000); //2000

            // The write of 1 and the follow-up read are only queued; this method returns before
            // either completes.
            data.ParamTable.EnqueueWriteParam(Param.SYS_CONTROL_MODE,1);
            data.ParamTable.EnqueueReadParam(Param.SYS_CONTROL_MODE, true);
            
            
            return PassiveControllerEntities.CalibratorErrorCode.ERROR_NONE;

        }

        /// <summary>
        /// Idle while the unit tries to enter calibration mode. If the contactor
        /// recloses a second time the calibration is stopped.
        /// </summary>
        /// <returns></returns>
        public PassiveControllerEntities.CalibratorErrorCode EnterCalibrationMode()
        {
            // Allows one CAL_CONTACTOR_RECLOSING: the first one waits about 2 s, and a second one
            // at any later poll returns a timeout and resets the stage to IDLE. For example, the
            // sequence RECLOSING, ACTIVE, RECLOSING ends at the third poll.
            bool alreadytried = false;
            if (CalStage == PassiveControllerEntities.CalibrationStage.LEGACYWRITTEN)
            {

                // Starts from a state that is neither ready state, so the polling loop runs at
                // least once.
                PassiveControllerEntities.SystemState.SystemStates systemstate = PassiveControllerEntities.SystemState.SystemStates.ACTIVE;



                while (systemstate != PassiveControllerEntities.SystemState.SystemStates.READY_CAL && systemstate != PassiveControllerEntities.SystemState.SystemStates.READY_CAL_MAG)
                {
                    data.ParamTable.EnqueueReadParam(Param.SYS_STATE);
                    do { } while (data.ParamTable[Param.SYS_STATE].IsLastReadSuccessful == 0);
                    systemstate = (PassiveControllerEntities.SystemState.SystemStates)(data.ParamTable[Param.SYS_STATE].Value);
                    Console.Write("System State: " + "\t" + systemstate + "\n");



                    switch (systemstate)
                    {
                        // Recloses are counted across the whole wait, not only back to back.
                        case PassiveControllerEntities.SystemState.SystemStates.CAL_CONTACTOR_RECLOSING:

                            if (alreadytried)
                            {
                                CalStage = PassiveControllerEntities.CalibrationStage.IDLE;
                                return PassiveControllerEntities.CalibratorErrorCode.ERROR_TIMEOUT_REENTERING_RUNMODE;
                            }
                            else
                            {
                                Thread.Sleep(1000);
                                alreadytried = true;
                            }
                            Thread.Sleep(1000);
                            break;
                        // The controller is waiting for the mag cal enable flag, so it is written
                        // here and polling continues after a 1 s pause.
                        case PassiveControllerEntities.SystemState.SystemStates.WAITING_FOR_MAGCAL_ENABLE:
                            {
                                data.ParamTable.EnqueueWriteParam(Param.SYS_MAG_CAL_ENABLE, 1);
                                do { } while (data.ParamTable[Param.SYS_MAG_CAL_ENABLE].IsWriteSuccessful == 0);
                                Thread.Sleep(1000);
                                break;
                            }
                        // Returns at once and keeps LEGACYWRITTEN, so a later call can poll again.
                        case PassiveControllerEntities.SystemState.SystemStates.MAGCAL_PROGRESS:
                            CalStage = PassiveControllerEntities.CalibrationStage.LEGACYWRITTEN;
                            return PassiveControllerEntities.CalibratorErrorCode.ERROR_CANNOT_ENTER_CALMODEFROMSUS;

                        default:
                            {
                                Thread.Sleep(1000);
                                break;
                            }
                    }
                }

                // The state is read again after the loop exits. If it is no longer a ready state,
                // the method falls through to ERROR_NOT_IN_CORRECT_STAGE with the stage still
                // LEGACYWRITTEN.
                data.ParamTable.EnqueueReadParam(Param.SYS_STATE);
                do { } while (data.ParamTable[Param.SYS_STATE].IsLastReadSuccessful == 0);
                systemstate = (PassiveControllerEntities.SystemState.SystemStates)(data.ParamTable[Param.SYS_STATE].Value);

                if (systemstate == PassiveControllerEntities.SystemState.SystemStates.READY_CAL || systemstate == PassiveControllerEntities.SystemState.SystemStates.READY_CAL_MAG)
                {
                    // The enable flag is written again and confirmed before the stage moves to
                    // CALIBRATING.
                    data.ParamTable.EnqueueWriteParam(Param.SYS_MAG_CAL_ENABLE, 1);
                    do { } while (data.ParamTable[Param.SYS_MAG_CAL_ENABLE].IsWriteSuccessful == 0);
                    CalStage = PassiveControllerEntities.CalibrationStage.CALIBRATING;
                    return PassiveControllerEntities.CalibratorErrorCode.ERROR_NONE;
                }
            }
            return PassiveControllerEntities.CalibratorErrorCode.ERROR_NOT_IN_CORRECT_STAGE;

        }



        /// <summary>
        /// Enters calibration mode and, on success, starts the auto calibration thread.
        /// </summary>
        /// <returns></returns>
        public PassiveControllerEntities.CalibratorErrorCode CheckingContactorRecloseTimer(bool overrideStatusOpen)
        {

            // The only place that starts AutoCalLoop. Error codes from EnterCalibrationMode are
            // passed straight through.
            if (CalStage == PassiveControllerEntities.CalibrationStage.LEGACYWRITTEN)
            {
                switch (EnterCalibrationMode())
                {
                    case PassiveControllerEntities.CalibratorErrorCode.ERROR_CANNOT_ENTER_CALMODEFROMSUS:
                        return PassiveControllerEntities.CalibratorErrorCode.ERROR_CANNOT_ENTER_CALMODEFROMSUS;
                    case PassiveControllerEntities.CalibratorErrorCode.ERROR_TIMEOUT_REENTERING_RUNMODE:
                        return PassiveControllerEntities.CalibratorErrorCode.ERROR_TIMEOUT_REENTERING_RUNMODE;
                    case PassiveControllerEntities.CalibratorErrorCode.ERROR_INVALID_RATING_NAME:
                        return PassiveControllerEntities.CalibratorErrorCode.ERROR_INVALID_RATING_NAME;
                    case PassiveControllerEntities.CalibratorErrorCode.ERROR_NOT_IN_CORRECT_STAGE:
                        return PassiveControllerEntities.CalibratorErrorCode.ERROR_NOT_IN_CORRECT_STAGE;
                    case PassiveControllerEntities.CalibratorErrorCode.ERROR_INPUTCONTACTOR_NOT_OPENED:
                        return PassiveControllerEntities.CalibratorErrorCode.ERROR_INPUTCONTACTOR_NOT_OPENED;
                    case PassiveControllerEntities.CalibratorErrorCode.ERROR_NONE:
                        Console.WriteLine("Entering AutoCal stage\n");
                        CalStage = PassiveControllerEntities.CalibrationStage.CALIBRATING;

                        // Threads are foreground by default, so this one keeps the process alive
                        // until AutoCalLoop's loop ends. Each successful call starts another
                        // thread.
                        Thread ac = new Thread(AutoCalLoop);
                        ac.Start();

                        
                        break;

                }



                return PassiveControllerEntities.CalibratorErrorCode.ERROR_NONE;
            }
            else
                return PassiveControllerEntities.CalibratorErrorCode.ERROR_NOT_IN_CORRECT_STAGE;

        }

        /// <summary>
        /// Function that is called by a calibration thread. Monitors the progress
        /// of the automatic calibration routine. Updates the progress monitoring variables.
        /// To monitor progress utilize the Calibration Progress property.
        /// </summary>
        public void AutoCalLoop()
        {
            Thread.Sleep(1000);
            Console.WriteLine("Inside Autocal loop\n");
            PassiveControllerEntities.SystemState.SystemStates systemstate = PassiveControllerEntities.SystemState.SystemStates.READY_CAL;

            // The loop ends when the stage leaves CALIBRATING, for example when it reaches
            // CALIBRATIONDONE, when comms drop, or when Termintate is called. Each pass waits 2 s,
            // then reads SYS_STATE and waits for that read to finish.
            while (CalStage == PassiveControllerEntities.CalibrationStage.CALIBRATING && data.IsCommActive() && !terminate)
            {
                Thread.Sleep(2000);
                data.ParamTable.EnqueueReadParam(Param.SYS_STATE);
                do
                { } while (data.ParamTable[Param.SYS_STATE].IsLastReadSuccessful == 0);

                // A failed read (-1) skips this cycle's update and leaves the status text and
                // progress unchanged.
                if (data.ParamTable[Param.SYS_STATE].IsLastReadSuccessful != -1)
                {
                    systemstate = (PassiveControllerEntities.SystemState.SystemStates)data.ParamTable[Param.SYS_STATE].Value;
                    Console.WriteLine("System State when inside autocal loop" + systemstate + "\n");
                    if (systemstate == PassiveControllerEntities.SystemState.SystemStates.READY_CAL)
                    {
                        // Uses the timer's current table value; no read of it is queued here.
                        // Examples: 600 gives 0%, 300 gives 50%, 0 gives 100%.
                        double timerValue = data.ParamTable[Param.SYS_NULL_TMR].Value;
                        CalibrationProgress = (ushort)(((1 - (timerValue / 600)) * 100));
                        if (CalibrationProgress > 0)
                        {
                            AutoCalStatus = "Calibrating - This may take up to 2 minutes";
                        }
                        else
                        {
                            AutoCalStatus = "Initializing";
                        }
                        
                    }
                    else if (systemstate == PassiveControllerEntities.SystemState.SystemStates.WAITING_FOR_CURRENT_REFERENCE)
                    {
                        AutoCalStatus = "Awaiting Current References";
                    }
                    else
                    {
                        // Each of bits 0 to 5 is one completion flag. For example, 43 (binary
                        // 101011) marks slots 0, 1, 3 and 5 as done.
                        int magcalvalue = data.ParamTable[Param.SYS_MAG_CAL_STATUS].Value;
                        //AA
                        magCalCompletedList[0] = (((magcalvalue) & 1) == 1);
                        //AB
                        magCalCompletedList[1] = (((magcalvalue) & 2) == 2);
                        //AC
                        magCalCompletedList[2] = (((magcalvalue) & 4) == 4);
                        //AD
                        magCalCompletedList[3] = (((magcalvalue) & 8) == 8);
                        //AE
                        magCalCompletedList[4] = (((magcalvalue) & 16) == 16);
                        //AF
                        magCalCompletedList[5] = (((magcalvalue) & 32) == 32);

                        // 63 means all six bits are set. The stage change ends this loop and is
                        // the stage SaveAndExit requires.
                        if (magcalvalue == 63)
                        {
                            AutoCalStatus = "Done";
                            CalStage = PassiveControllerEntities.CalibrationStage.CALIBRATIONDONE;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Once user input has been give to the program we can send
        /// that data to the calibrator so that they can be written
        /// into the controller using double input strings.
        /// </summary>
        /// <param name="aRaw">Measured line current of phase A</param>
        /// <param name="bRaw">Measured line current of phase B</param>
        /// <param name="cRaw">Measured line current of phase C</param>
        /// <returns>True if successful, false otherwise</returns>
        public bool SetRMSCurrentValues(string aRaw, string bRaw, string cRaw)
        {

            // Works only during CALIBRATING. The && chain short-circuits, so a string that fails
            // to parse skips the rest of the parsing and nothing is written.
            if (CalStage == PassiveControllerEntities.CalibrationStage.CALIBRATING)
            {
                bool success = true;
                int a = -1;
                int b = -1;
                int c = -1;
                success = success && TryScaleCurrent(aRaw, out a);
                success = success && TryScaleCurrent(bRaw, out b);
                success = success && TryScaleCurrent(cRaw, out c);
                if (success)
                {
                    // Writes A, B and C to the line calibration parameters, then the same values
                    // to the tune parameters, waiting for each write to finish. A failed write
                    // does not stop the later ones; it only makes the result false.
                    data.ParamTable.EnqueueWriteParam(Param.SYS_I_LINE_CAL_A, a);
                    do { } while (data.ParamTable[Param.SYS_I_LINE_CAL_A].IsWriteSuccessful == 0);
                    success = success && (data.ParamTable[Param.SYS_I_LINE_CAL_A].IsWriteSuccessful == 1);
                    data.ParamTable.EnqueueWriteParam(Param.SYS_I_LINE_CAL_B, b);
                    do { } while (data.ParamTable[Param.SYS_I_LINE_CAL_B].IsWriteSuccessful == 0);
                    success = success && (data.ParamTable[Param.SYS_I_LINE_CAL_B].IsWriteSuccessful == 1);
                    data.ParamTable.EnqueueWriteParam(Param.SYS_I_LINE_CAL_C, c);
                    do { } while (data.ParamTable[Param.SYS_I_LINE_CAL_C].IsWriteSuccessful == 0);
                    success = success && (data.ParamTable[Param.SYS_I_LINE_CAL_C].IsWriteSuccessful == 1);

                    //Write new values to tune tables for fundamental current amplitude
                    data.ParamTable.EnqueueWriteParam(Param.SYS_I_TUNE_CAL_A, a);
                    do { } while (data.ParamTable[Param.SYS_I_TUNE_CAL_A].IsWriteSuccessful == 0);
                    success = success && (data.ParamTable[Param.SYS_I_TUNE_CAL_A].IsWriteSuccessful == 1);
                    data.ParamTable.EnqueueWriteParam(Param.SYS_I_TUNE_CAL_B, b);
                    do { } while (data.ParamTable[Param.SYS_I_TUNE_CAL_B].IsWriteSuccessful == 0);
                    success = success && (data.ParamTable[Param.SYS_I_TUNE_CAL_B].IsWriteSuccessful == 1);
                    data.ParamTable.EnqueueWriteParam(Param.SYS_I_TUNE_CAL_C, c);
                    do { } while (data.ParamTable[Param.SYS_I_TUNE_CAL_C].IsWriteSuccessful == 0);
                    success = success && (data.ParamTable[Param.SYS_I_TUNE_CAL_C].IsWriteSuccessful == 1);
                }
                if (!success)
                {
                    return false;
                }
                return true;

            }

            return false;
        }

        public bool SaveAndExit(bool enableContactor, bool enableAutoReset)
        {

            // Works only after AutoCalLoop has reached CALIBRATIONDONE; in any other stage it
            // returns false and changes nothing.
            if (CalStage == PassiveControllerEntities.CalibrationStage.CALIBRATIONDONE)
            {
                // SAVINGEXIT must be set before SetAdjustments, because that method checks for
                // this stage.
                CalStage = PassiveControllerEntities.CalibrationStage.SAVINGEXIT;


                SetAdjustments();

                // enableContactor selects control mode 2, otherwise mode 5. A failed write resets
                // the stage to IDLE and returns false.
                if (enableContactor)
                    data.ParamTable.EnqueueWriteParam(Param.SYS_CONTROL_MODE, 2);
                else
                    data.ParamTable.EnqueueWriteParam(Param.SYS_CONTROL_MODE, 5);



                do { } while (data.ParamTable[Param.SYS_CONTROL_MODE].IsWriteSuccessful == 0);
                if (data.ParamTable[Param.SYS_CONTROL_MODE].IsWriteSuccessful == -1)
                {

                    CalStage = PassiveControllerEntities.CalibrationStage.IDLE;
                    return false;
                }
                // The auto close flag is written as 1 or 0 and confirmed before parameters are
                // saved. A failure resets the stage to IDLE.
                if (enableAutoReset)
                    data.ParamTable.EnqueueWriteParam(Param.SYS_AUTO_CONTACTOR_CLOSE, 1);
                else
                    data.ParamTable.EnqueueWriteParam(Param.SYS_AUTO_CONTACTOR_CLOSE, 0);




                do { } while (data.ParamTable[Param.SYS_AUTO_CONTACTOR_CLOSE].IsWriteSuccessful == 0);
                if (data.ParamTable[Param.SYS_AUTO_CONTACTOR_CLOSE].IsWriteSuccessful == -1)
                {
                    CalStage = PassiveControllerEntities.CalibrationStage.IDLE;
                    return false;
                }

                // Parameters are saved only after both writes succeed, and only then does the
                // stage become CALIBRATIONSAVED.
                logic.SaveParameters();
                CalStage = PassiveControllerEntities.CalibrationStage.CALIBRATIONSAVED;
                return true;
            }

            return false;
        }

        private bool SetAdjustments()
        {
            // Writes fixed offsets scaled by the PERCENT factor and truncated to int, stopping at
            // the first failed write. With a factor of 100, the values would be 0 and 30.
            if (CalStage == PassiveControllerEntities.CalibrationStage.SAVINGEXIT)
            {
                #region Backup

                data.ParamTable.EnqueueWriteParam(Param.I_THD_OFFSET, (int)(0.0 * DataScale.GetScaleFactor(DataCategory.PERCENT)));

                do { } while (data.ParamTable[Param.I_THD_OFFSET].IsWriteSuccessful == 0);
                if (data.ParamTable[Param.I_THD_OFFSET].IsWriteSuccessful == -1)
                {
                    return false;
                }

                data.ParamTable.EnqueueWriteParam(Param.V_THD_OFFSET, (int)(0.3 * DataScale.GetScaleFactor(DataCategory.PERCENT)));

                do { } while (data.ParamTable[Param.V_THD_OFFSET].IsWriteSuccessful == 0);
                if (data.ParamTable[Param.V_THD_OFFSET].IsWriteSuccessful == -1)
                {
                    return false;
                }
                #endregion

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Converts a current value string to a scaled int.
        /// </summary>
        /// <param name="str">a value in X.XXX format</param>
        /// <param name="result">scaled value</param>
        /// <returns>Success of conversion</returns>
        private bool TryScaleCurrent(string str, out int result)
        {
            result = -1;
            double result1;
            // The invariant culture makes '.' the decimal point. NumberStyles.Number also allows a
            // sign and thousands separators, so "12,5" parses as 125.
            if (!double.TryParse(str, System.Globalization.NumberStyles.Number,
                    CultureInfo.InvariantCulture, out result1))
                return false;

            // The scale factor depends on the DSP software version. With a factor of 1000,
            // "12.345" becomes 12344.999…, which rounds to 12345. Math.Round uses
            // round-half-to-even at exact midpoints.
            result1 *= DataScale.GetScaleFactor(DataCategory.F_PAC_CURRENT_PRESCALER, data.ParamTable[Param.DSP_SW_VER].Value);
            result = (int)Math.Round(result1);

            return true;
        }



    }
}
