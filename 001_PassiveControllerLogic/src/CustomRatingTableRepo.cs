/*
 * Collects custom filter part numbers and reads or writes their ratings as XML.
 * GetCustomPartNumbers has two paths. It either lists the file names in a network folder, or it
 * merges the FILTER entries of a bundled ratings file with those of a user-added ratings file,
 * first creating an empty user file when none exists. GetFilterData and GetFilterDataLocally both
 * fill the single static Filter, then rescale its voltage and set its power unit, so every caller
 * gets the same object. GetFilterData first empties the fields it reads; in GetFilterDataLocally
 * fields a call does not set keep their earlier values.
 * UpdatedUsersCustomFiltersRatingXML appends one entry to the user file, creating the folder and
 * file when needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using PassiveControllerEntities;
using PassiveControllerData;

namespace PassiveControllerLogic
{
    public static class CustomRatingTableRepo
    {
        /// <summary>
        /// Folder whose file names, without extension, become the part numbers when the network
        /// path is chosen.
        /// </summary>
        public const string CustomUnitNetworkLocation = @"S:\CAD_Drawings\Custom Parameter Tables\";
        /// <summary>
        /// Appended to PCData.appData, or to the current directory as a fallback, to locate the
        /// bundled custom ratings file.
        /// </summary>
        public const string CustomXMLPath = @"\User Average Calibration Tables\CUSTOMS\Ratings.xml";
        /// <summary>
        /// Appended to PCData.appData to locate the user-added ratings file that
        /// UpdatedUsersCustomFiltersRatingXML writes and GetCustomPartNumbers reads.
        /// </summary>
        public const string CustomAddedXMLPath = @"\User Average Calibration Tables\CUSTOMS\USER_ADDED_CUSTOM_FILTERS\Ratings.xml";
        public const string CustomAddedXML_Directory = @"\User Average Calibration Tables\CUSTOMS\USER_ADDED_CUSTOM_FILTERS\";
        
        
        /// <summary>
        /// Document reused by every GetFilterData call; each Load replaces whatever the previous
        /// call read.
        /// </summary>
        static XmlDocument XmlDCustomDoc = new XmlDocument();
        /// <summary>
        /// The one model instance that GetFilterData and GetFilterDataLocally fill and return, so a
        /// reference kept by one caller changes on the next load.
        /// </summary>
        public static CustomFilterModel Filter = new CustomFilterModel();
        /// <summary>
        /// Gets the part numbers for the custom filters.  Option to check network or the executable directory for the xml file.
        /// </summary>
        /// <param name="CheckNetwork">true / false check the network </param>
        /// <returns></returns>
        public static string[] GetCustomPartNumbers(bool CheckNetwork = false)
        {
            
            List<string> partnumbers = new List<string>();
                string CustomXMLFullPath = PCData.appData + CustomXMLPath;
                string CustomXMLFullPath2 = PCData.appData + CustomAddedXMLPath;
                // The network folder is used only when it exists and CheckNetwork is true; in
                // every other case the two XML files are read instead.
                if (Directory.Exists(CustomUnitNetworkLocation)&CheckNetwork)
                {
                    // Every file in the folder counts, whatever its type; for example, a file
                    // named ABC.xml contributes ABC.
                    foreach (var file in Directory.GetFiles(CustomUnitNetworkLocation))
                    {
                        partnumbers.Add(Path.GetFileNameWithoutExtension(file));
                    }
                }
                else
                {
                    // When the bundled file is missing under appData, the same relative path under
                    // the current working directory is tried before giving up.
                    if(!File.Exists(CustomXMLFullPath))
                    {
                    //try to do a relative path.
                        string CustomXMLFullPath1 = Path.GetFullPath(Path.Combine(new string[] { System.Environment.CurrentDirectory })) + CustomXMLPath;
                        if (File.Exists(CustomXMLFullPath1))
                        {
                        CustomXMLFullPath = CustomXMLFullPath1;
                        }
                    }

                    // The bundled file is a precondition of this branch and its absence throws,
                    // while a missing user file is created below instead.
                    if (!File.Exists(CustomXMLFullPath))
                    {
                        throw new InvalidOperationException("The required xml file does not exist: " + CustomXMLFullPath);
                    }

                    // A missing user file is written as a document holding only an empty ROOT
                    // element, so later reads find a valid file with no entries.
                    if(!File.Exists(CustomXMLFullPath2))
                    {

                    string CustomUserAddedDirectory = PCData.appData + CustomAddedXML_Directory;

                    if (!Directory.Exists(CustomUserAddedDirectory))
                    {
                        Directory.CreateDirectory(CustomUserAddedDirectory);
                    }

                     XmlDocument xmldoc = new XmlDocument();
                     xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                     XmlNode docNode = xmldoc.CreateElement("ROOT");
                     xmldoc.AppendChild(docNode);
                     xmldoc.Save(CustomXMLFullPath2);
                     xmldoc.Load(CustomXMLFullPath2);
                     xmldoc.Save(Console.Out);
                    }
                    // Bundled numbers come first and user numbers second, each list sorted on its
                    // own by GetPartNumers.
                    partnumbers.AddRange(GetPartNumers(CustomXMLFullPath));
                    partnumbers.AddRange(GetPartNumers(CustomXMLFullPath2));
                }
            

            // Distinct drops a number found in both files, keeping its first occurrence, so the
            // result is not sorted as a whole.
            return partnumbers.Distinct().ToArray();
        }
        

        /// <summary>
        /// Connects to the xml path to gather and bind data to properties of the selected Custom Filter.
        /// </summary>
        /// <param name="file">The custom file, normally is a path to xml file. </param>
        /// <param name="filterPN">The part number of the desired by customer for filter to roll off the assembley line.</param>
        /// <returns></returns>
        public static CustomFilterModel GetFilterData(string file, string filterPN)
        {
            // When the file is missing, nothing is read or rescaled and the Filter is returned as
            // it stands.
            if (File.Exists(file))
            {
               


                // The requested number is stored even when no entry in the file matches it.
                Filter.filterPN = filterPN;
                Filter.customParameterSheet = string.Empty;
                Filter.type = string.Empty;
                Filter.ratedFrequency = string.Empty;
                Filter.ratedVoltage = string.Empty;
                Filter.ratedPower = string.Empty;
                Filter.ratedCurrent = string.Empty;
                XmlDCustomDoc.Load(file);

                // Only direct children of the root named FILTER are examined, and each is matched
                // by the text of its first child.
                foreach (XmlNode node in XmlDCustomDoc.DocumentElement.ChildNodes)
                {
                    if (node.Name == "FILTER")
                    {
                        if (node.FirstChild.InnerText == filterPN)
                        {
                                // Every child of a matching entry goes to SaveLocNodeData; if
                                // several entries match, the later ones overwrite earlier values.
                                foreach (XmlNode locNode in node)
                                {
                                    SaveLocNodeData(locNode);
                                }
                  
                        }
                    }
                }




                // Stored voltages are expected in tenfold form, for example "4800" becomes "480";
                // any other text, including "480" itself, leaves ratedVoltage empty.
                Filter.VoltageRescaledDown(Filter.ratedVoltage);
                // Must follow the frequency being set, since "60" gives HP, "50" gives kW and
                // anything else gives an empty unit.
                Filter.UpdateUnitofPower();
            }
            return Filter;
        }
        /// <summary>
        /// Gets the filter data from a local ConcurrentParmaterTable.
        /// </summary>
        /// <param name="customRatingTable">Key Value pair of Address Name and Parameter.  Created from the Prototype Data base.</param>
        /// <returns></returns>
        public static CustomFilterModel GetFilterDataLocally(Dictionary<int, ParameterManager.Parameter> customRatingTable, ParameterManager.ConcurrentParameterTable ParamTable)
        {
                // Each key is looked up in ParamTable to learn which named parameter it holds.
                // Only the model number, current, voltage and frequency are used, and every other
                // entry is skipped.
                foreach (var item in customRatingTable)
                {
                    if (ParamTable[item.Key].BaseName == ParameterManager.ParamMap.DSP_MODEL_NUM)
                    {
                        // The type text comes from ModelSelect.ModelStringGet applied to the
                        // requested value, not from the value's own text.
                        Filter.type = ModelSelect.ModelStringGet(item.Value.Requested.Value, false);
                    }
                    if (ParamTable[item.Key].BaseName == ParameterManager.ParamMap.RATED_CURRENT)
                    {
                        Filter.ratedCurrent = item.Value.Requested.ToString();
                    }
                    if (ParamTable[item.Key].BaseName == ParameterManager.ParamMap.RATED_VOLTAGE)
                    {
                        Filter.ratedVoltage = item.Value.Requested.ToString();
                    }
                    if (ParamTable[item.Key].BaseName == ParameterManager.ParamMap.RATED_FREQUENCY)
                    {
                        Filter.ratedFrequency = item.Value.Requested.ToString();
                    }
                }
            

            // As in GetFilterData, the voltage survives only in tenfold form. ratedPower is not
            // set here and keeps whatever the shared Filter held.
            Filter.VoltageRescaledDown(Filter.ratedVoltage);
            Filter.UpdateUnitofPower();

            return Filter;

        }
        /// <summary>
        /// Copies one child element of a matched entry into Filter by element name, reading the
        /// element's first child; names not listed below are ignored.
        /// </summary>
        private static void SaveLocNodeData(XmlNode locNode)
        {
            switch (locNode.Name)
            {
                case "PART_NUMBER":
                    // The entry's part number goes to customParameterSheet, so filterPN keeps the
                    // number that was requested.
                    Filter.customParameterSheet = locNode.FirstChild.InnerText;
                    break;
                case "MODEL":
                    Filter.type = locNode.FirstChild.InnerText;
                    break;
                case "FREQUENCY":
                    Filter.ratedFrequency = locNode.FirstChild.InnerText;
                    break;
                case "VOLTAGE":
                    Filter.ratedVoltage = locNode.FirstChild.InnerText;
                    break;
                case "HP":
                    Filter.ratedPower = locNode.FirstChild.InnerText;
                    break;
                case "CURRENT":
                    Filter.ratedCurrent = locNode.FirstChild.InnerText;
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// Reads data from the xml in file path, to obtain the part numbers. The Xml node at FILTER and its Value contains info of Part Number
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        private static List<string> GetPartNumers(string filepath)
        { 
            // Writes a console message and returns an empty list when the file is missing or fails
            // to load, so a bad file never stops the caller.
            XmlDocument nodeDoc = new XmlDocument();
            List<string> numbers = new List<string>();
            if (File.Exists(filepath))
            {
                         try
                { 
                nodeDoc.Load(filepath);
                }
                catch (Exception error)
                {
                    Console.WriteLine("ERROR FOUND COULD NOT LOAD XMLPATH \n ERROR CODE: {0}", error.ToString());
                    return numbers;
                }
                // Each FILTER child of the root contributes the text of its first child, and every
                // other root child is ignored.
                foreach (XmlNode node in nodeDoc.DocumentElement.ChildNodes)
                {
                    if (node.Name == "FILTER")
                    {
                        numbers.Add(node.FirstChild.InnerText);
                    }
                }
            }
            else
            {
                Console.WriteLine("File could not be found: " + filepath);
            }
            // Sorted with the default string comparison, so the result does not depend on the
            // order of entries in the file.
            numbers.Sort();
            return numbers;
            
        }
        /// <summary>
        /// Returns false without touching the disk when DataCompleted reports missing data. Element
        /// names come from the filter's name properties and their texts from the matching value
        /// properties.
        /// </summary>
        public static bool UpdatedUsersCustomFiltersRatingXML(CustomerAddedFilter newfilter)
        {
            if (!newfilter.DataCompleted())
            {
                return false;
            }

            if (!Directory.Exists(PCData.appData + CustomAddedXML_Directory))
            {
                Directory.CreateDirectory(PCData.appData + CustomAddedXML_Directory);
            }

            XmlDocument xmldoc = new XmlDocument();

            // An existing file is loaded and the new entry appended under its root, so earlier
            // user entries are kept.
            if (File.Exists(PCData.appData + CustomAddedXMLPath))
            {
                xmldoc.Load(PCData.appData + CustomAddedXMLPath);

                // document already has nodes from the user already. Just Add to the element and append to document element.
                XmlNode filterNumberNode = xmldoc.CreateElement(newfilter.FILTER_NUMBER);
                // This text is set before WriteXMLNodes adds child elements, so it stays the
                // entry's first child, which GetPartNumers and GetFilterData read back as the
                // entry's number.
                filterNumberNode.InnerText = newfilter.FILTER_NUMBER_VALUE;
                xmldoc.DocumentElement.AppendChild(filterNumberNode); 

                // Now Write all the Xml Nodes.
                xmldoc = WriteXMLNodes(xmldoc, filterNumberNode, newfilter);


            }
            else
            {
                // Create a header 
                xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);

                // Root element
                XmlNode docNode = xmldoc.CreateElement("ROOT");
                // With no file yet, a fresh document with a ROOT element is built, matching the
                // empty file that GetCustomPartNumbers creates.
                xmldoc.AppendChild(docNode);
                // Filter Number

                XmlNode filterNumberNode = xmldoc.CreateElement(newfilter.FILTER_NUMBER);
                filterNumberNode.InnerText = newfilter.FILTER_NUMBER_VALUE;
                docNode.AppendChild(filterNumberNode);

                // Now Write all the Xml Nodes.
                xmldoc = WriteXMLNodes(xmldoc, filterNumberNode, newfilter);



            }
            // Save doc load doc and save out put to console 
            xmldoc.Save(PCData.appData + CustomAddedXMLPath);
            // The save above rewrites the whole file; it is then reloaded and echoed to the
            // console.
            xmldoc.Load(PCData.appData + CustomAddedXMLPath);
            xmldoc.Save(Console.Out);
            return true;
        }

        /// <summary>
        /// Adds the part number, model, frequency, voltage, current and power elements under
        /// locNode in that order, and returns the same document it was given.
        /// </summary>
        private static XmlDocument WriteXMLNodes(XmlDocument doc, XmlNode locNode, CustomerAddedFilter filterdata)
        {
            

            //part number

            XmlNode partnumber = doc.CreateElement(filterdata.PART_NUMBER);
            partnumber.InnerText = filterdata.PART_NUMBER_VALUE;
            locNode.AppendChild(partnumber);
            //param Rev
            XmlNode paramRev = doc.CreateElement(filterdata.PARAMETER_REV);
            paramRev.InnerText = filterdata.PARAMETER_REV_VALUE;
            // Appended after the part-number text is set, so that text stays the element's first
            // child, which SaveLocNodeData reads.
            partnumber.AppendChild(paramRev);

            //Model
            XmlNode model = doc.CreateElement(filterdata.MODEL);
            model.InnerText = filterdata.MODEL_VALUE;
            locNode.AppendChild(model);

            //frequency
            XmlNode frequency = doc.CreateElement(filterdata.FREQUENCY);
            frequency.InnerText = filterdata.FREQUENCY_VALUE;
            locNode.AppendChild(frequency);

            // Volatage
            XmlNode voltage = doc.CreateElement(filterdata.VOLTAGE);
            voltage.InnerText = filterdata.VOLTAGE_VALUE;
            locNode.AppendChild(voltage);

            // Current
            XmlNode current = doc.CreateElement(filterdata.CURRENT);
            current.InnerText = filterdata.CURRENT_VALUE;
            locNode.AppendChild(current);

            // HP

            XmlNode hp = doc.CreateElement(filterdata.HP);
            hp.InnerText = filterdata.HP_VALUE;
            locNode.AppendChild(hp);


            return doc;
        }

       
    }
}
