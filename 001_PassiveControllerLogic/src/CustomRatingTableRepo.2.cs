using ParameterManager;
using PassiveControllerEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Windows.Forms;


namespace PassiveControllerLogic
{
    public static class CustomRatingTableRepo
    {
        /// <summary>
        /// A shared document and a shared Filter mean that calls overwrite each other's results.
        /// </summary>
        private static XmlDocument XmlDCustomDoc = new XmlDocument();

        /// <summary>
        /// Inner Class to store the filter Model
        /// </summary>
        public static CustomFilterModel Filter = new CustomFilterModel();

        public const string CustomUnitNetworkLocation = @"S:\CAD_Drawings\Custom Parameter Tables\";

        public const string CustomXMLPath = @"\User Average Calibration Tables\CUSTOMS\Ratings.xml";
        public const string CustomAddedXMLPath = @"\User Average Calibration Tables\CUSTOMS\USER_ADDED_CUSTOM_FILTERS\Ratings.xml";
        public const string CustomAddedXML_Directory = @"\User Average Calibration Tables\CUSTOMS\USER_ADDED_CUSTOM_FILTERS\";

        /// <summary>  /// Get the parameter table values based on unique file path names... P or G sequences of the customer filters.
        /// Returns an array of strings containing all of the filter nodes such as P1001G, P116, etc.
        /// If the CheckNetwork flag is set to true, then the returned string array will include files from the customer filter network/.
        /// </summary>
        /// <param name="CheckNetwork"></param>
        /// <returns></returns>
        public static string[] GetCustomPartNumbers(bool CheckNetwork = false)
        {
            // This is the updated part number fetch.  It parses through the existing files names from the directory
            // and returns the values of the file names.
            var customsUnitValues = new List<string> { };


            string customRatingsFilepath = PassiveControllerData.PCData.appData + CustomXMLPath;
            string customAddedRatingsFilepath = PassiveControllerData.PCData.appData + CustomAddedXMLPath;

            // With CheckNetwork set and the share reachable, only the file names on the share are
            // listed. The local XML files are skipped.
            if (Directory.Exists(CustomUnitNetworkLocation) & CheckNetwork)
            {
                foreach (String file in Directory.GetFiles(CustomUnitNetworkLocation))
                {
                    customsUnitValues.Add(Path.GetFileNameWithoutExtension(file));
                }
            }
            else
            {
                if (!File.Exists(customRatingsFilepath))
                {
                    // Falls back to the Ratings.xml under the working directory when the appData
                    // copy is missing.
                    var newfilepath = Path.GetFullPath(Path.Combine(new string[] {Environment.CurrentDirectory})) + CustomXMLPath;
                    if (File.Exists(newfilepath))
                    {
                        customRatingsFilepath = newfilepath;
                    }
     
                }
                if (!File.Exists(customRatingsFilepath))
                {
                    throw new InvalidOperationException("The required xml file does not exist: " + customRatingsFilepath);
                }

                 // Create the user's custom filter xml ratings file and look up table
                if (!File.Exists(customAddedRatingsFilepath))
                {

                    // create the directory
                    string directory = PassiveControllerData.PCData.appData + CustomAddedXML_Directory;
                    if (!Directory.Exists(directory))
                    {

                        Directory.CreateDirectory(directory);
                    }

                    XmlDocument doc = new XmlDocument();
                    // The declaration is created but never appended to the document, so the saved
                    // file has only the root element.
                    doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                    var root = doc.CreateElement("ROOT");
                    doc.AppendChild(root);
                    doc.Save(customAddedRatingsFilepath);
                    doc.Load(customAddedRatingsFilepath);
                    doc.Save(Console.Out);

                }

                customsUnitValues.AddRange(GetPartNumers(customRatingsFilepath));
                customsUnitValues.AddRange(GetPartNumers(customAddedRatingsFilepath));

            }
  
            // Removes part numbers that appear in both the base file and the user-added file.
            return customsUnitValues.Distinct().ToArray();
        }

        /// <summary>
        /// Looks through each of the children in an xml file.  Looks at the children of each child.  If child[0].Value == filterPN
        /// we found a match and we can run each of the child nodes and use a switch statement to assign the child.FirstChild.Value
        /// to the property of the Filter.variable.  
        /// Returns a filter.
        /// </summary>
        /// <param name="file"></param>
        /// <param name="filterPN"></param>
        /// <returns></returns>
        public static CustomFilterModel GetFilterData(string file, string filterPN)
        {
            if (File.Exists(file))
            {
                // filterPN is set even when no node matches; the other fields start from defaults.
                Filter = new CustomFilterModel();
                Filter.filterPN = filterPN;
                XmlDCustomDoc.Load(file);

                foreach (XmlNode parentNode in XmlDCustomDoc.DocumentElement.ChildNodes)
                {
                    // Matches only FILTER nodes whose first child's text equals filterPN, in the
                    // same layout that WriteXMLNodes writes.
                    if (parentNode.Name == "FILTER" && parentNode.FirstChild.InnerText == filterPN)
                    {
                        foreach (var childnode in parentNode)
                        {
                            SaveLocNodeData((XmlNode)childnode);
                        }
                    }
                }
                // These run on every call that finds the file, including calls where no node
                // matched.
                Filter.VoltageRescaledDown(Filter.ratedVoltage);
                Filter.UpdateUnitofPower();
            }

            return Filter;
        }

        /// <summary>
        /// Fills the shared Filter from the requested values in the rating table, matched by the
        /// parameter's base name. Parameters with other names are ignored.
        /// </summary>
        public static CustomFilterModel GetFilterDataLocally(Dictionary<int, Parameter> customRatingTable, ConcurrentParameterTable ParamTable)
        {
            // Needs to go through all of the dictionary items associated
            // with the part number/filter family that was
            // tied to the custom parameter sheet

            foreach (KeyValuePair<int, Parameter> parameter in customRatingTable)
            {
                if (ParamTable[parameter.Key].BaseName == ParamMap.DSP_MODEL_NUM)
                {
                    Filter.type = ModelSelect.ModelStringGet(parameter.Value.Requested.Value, false);
                }
                if (ParamTable[parameter.Key].BaseName == ParamMap.RATED_CURRENT)
                {
                    Filter.ratedCurrent = parameter.Value.Requested.ToString();
                }
                if (ParamTable[parameter.Key].BaseName == ParamMap.RATED_VOLTAGE)
                {
                    Filter.ratedVoltage = parameter.Value.Requested.ToString();
                }
                if (ParamTable[parameter.Key].BaseName == ParamMap.RATED_FREQUENCY)
                {
                    Filter.ratedFrequency = parameter.Value.Requested.ToString();
                }
            }
            Filter.VoltageRescaledDown(Filter.ratedVoltage);
            Filter.UpdateUnitofPower();
            return Filter;
        }


        /// <summary>
        /// Created the a custom filter objcect the loop through the nodes of the relevant
        /// filter and assigns the relevant values to the fields in the class
        /// </summary>
        /// <param name="locNode"></param>
        private static void SaveLocNodeData(XmlNode locNode)
        {
            switch (locNode.Name)
            {
                case "PART_NUMBER":
                    // The PART_NUMBER node holds the sheet name. PARAMETER_REV is nested inside
                    // it, so InnerText of the first child still reads only the sheet name's text
                    // node.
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
        /// Opens the passed in xmlpath and gathers the node values of the parent node to store them in a list 
        /// if the filter node is found
        /// Returns a list of strings of the part numbers.  
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        private static List<string> GetPartNumers(string filepath)
        {

            XmlDocument xmlDoc = new XmlDocument();
            List<string> partnumbers = new List<string>();
            if (!File.Exists(filepath))
            {
                Console.WriteLine("File could not be found: " + filepath);
            }
            else
            {
                try
                {
                    xmlDoc.Load(filepath);
                }
                catch (Exception err)
                {
                    Console.WriteLine("ERROR FOUND COULD NOT LOAD XMLPATH \n ERROR CODE: {0}", err.ToString());
                    return partnumbers;
                }

                foreach (XmlNode parentNode in xmlDoc.DocumentElement.ChildNodes)
                {
                    if (parentNode.Name == "FILTER")
                    {
                        // The part number is the filter node's first child, which is its text node
                        // when the node was written by this class.
                        partnumbers.Add(parentNode.FirstChild.InnerText);
                    }
                }
            }
            partnumbers.Sort();
            return partnumbers;
        }

        /// <summary>
        /// Calls to add the signifigant UI xml nodes to the node being passed in
        /// and saves the user's custom filter ratings file
        /// </summary>
        /// <param name="newfilter"></param>
        /// <returns></returns>
        public static bool UpdatedUsersCustomFiltersRatingXML(CustomerAddedFilter newfilter)
        {
            if (newfilter.DataCompleted() == false)
            {
                return false;
            }
            // Check if the directory exists so we can avoid redunant exceptions from using File.Exists
            if (!Directory.Exists(PassiveControllerData.PCData.appData + CustomAddedXML_Directory))
                Directory.CreateDirectory(PassiveControllerData.PCData.appData + CustomAddedXML_Directory);
           
               

            XmlDocument doc = new XmlDocument();
            if (File.Exists(PassiveControllerData.PCData.appData + CustomAddedXMLPath))
            {

                doc.Load(PassiveControllerData.PCData.appData + CustomAddedXMLPath);
                     
                // The filter element's text is the filter number and the field elements are
                // appended after that text. Readers use the first child to get the number.
                XmlElement newfilterNode = doc.CreateElement(newfilter.FILTER_NUMBER);
                newfilterNode.InnerText = newfilter.FILTER_NUMBER_VALUE;

                // Now need to append the child to the new root element
                doc.DocumentElement.AppendChild(newfilterNode);


                // Appends a new FILTER every time, even when that filter number is already in the
                // file.
                doc = WriteXMLNodes(doc, newfilterNode, newfilter);

            }
            else
            {
                // create the root element
                doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                var root = doc.CreateElement("ROOT");
                doc.AppendChild(root);
                // Need to create a filter node
                var filternode = doc.CreateElement(newfilter.FILTER_NUMBER);
                filternode.InnerText = newfilter.FILTER_NUMBER_VALUE;
                root.AppendChild(filternode);

                doc = WriteXMLNodes(doc, filternode, newfilter);
                

            }
            doc.Save(PassiveControllerData.PCData.appData + CustomAddedXMLPath);
            doc.Load(PassiveControllerData.PCData.appData + CustomAddedXMLPath);
            doc.Save(Console.Out);
            

            return true;

        }

        /// <summary>
        /// This function allows us to write the 7 fields to an xmlnode to an element only node specified by
        /// the locNode parameters 
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="locNode"></param>
        /// <param name="filterdata"></param>
        /// <returns></returns>
        private static XmlDocument WriteXMLNodes(XmlDocument doc, XmlNode locNode, CustomerAddedFilter filterdata)
        {
            // PARAMETER_REV is nested under PART_NUMBER, not under the filter node, so it reads as
            // part of the part number element.
            XmlNode part_number = doc.CreateElement(filterdata.PART_NUMBER);
            part_number.InnerText = filterdata.PART_NUMBER_VALUE;
            locNode.AppendChild(part_number);

            XmlNode parameterRev = doc.CreateElement(filterdata.PARAMETER_REV);
            parameterRev.InnerText = filterdata.PARAMETER_REV_VALUE;
            part_number.AppendChild(parameterRev);

            XmlNode model = doc.CreateElement(filterdata.MODEL);
            model.InnerText = filterdata.MODEL_VALUE;
            locNode.AppendChild(model);

            XmlNode frequency = doc.CreateElement(filterdata.FREQUENCY);
            frequency.InnerText = filterdata.FREQUENCY_VALUE;
            locNode.AppendChild(frequency);

            XmlNode voltage = doc.CreateElement(filterdata.VOLTAGE);
            voltage.InnerText = filterdata.VOLTAGE_VALUE;
            locNode.AppendChild(voltage);

            XmlNode current = doc.CreateElement(filterdata.CURRENT);
            current.InnerText = filterdata.CURRENT_VALUE;
            locNode.AppendChild(current);


            XmlNode hp = doc.CreateElement(filterdata.HP);
            hp.InnerText = filterdata.HP_VALUE;
            locNode.AppendChild(hp);


            return doc;

        }


    }

}
