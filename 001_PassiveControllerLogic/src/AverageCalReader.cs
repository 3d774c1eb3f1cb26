using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace PassiveControllerLogic
{
    /// <summary>
    /// Class <c>AverageCalReader</c> is read the xml file using the a filename based on the selected frequency, line voltage, 
    /// and unit type, and determine if the averages on the xml file are least or equal to 5
    /// <para>
    /// Responsibilities: Read the calibration values from the xml file.
    /// </para>
    /// </summary>
    public static class AverageCalReader
    {
        private static XmlDocument xmlDoc = new XmlDocument();

        private static IDictionary<string, int> AverageCalData = new Dictionary<string, int>();
        private static IDictionary<string, int> StdCalData = new Dictionary<string, int>();

        private static string XMLPath;

        // XML keys used to find the value pair inside the xml file
        private const string RATED_CURRENT_KEY = "RATED_CURRENT";
        private const string SAMPLE_COUNT_KEY = "SAMPLE_COUNT";
        private const string AVERAGE_KEY = "AVERAGE";
        private const string STANDARD_DEVIATION = "STANDARD_DEVIATION";
        private const int MIN_SAMPLE_COUNT = 5;


        /// <summary>
        /// Builds "&lt;appData&gt;User Average Calibration
        /// Tables\&lt;type&gt;\&lt;frequency&gt;Hz&lt;voltage&gt;\Ratings.xml". For example type
        /// "A", voltage "480" and frequency "60" give "...\A\60Hz480\Ratings.xml".
        /// </summary>
        public static bool CheckFile(string type, string voltage, string frequency, out string filePath)
        {
            string new_filepath = $@"{PassiveControllerData.PCData.appData}User Average Calibration Tables\";
            string model = type + @"\";
            filePath = "";
            string frequencyTable = $"{frequency}Hz";
            string voltageTable = $"{voltage}";
            string unitPath = $@"{frequencyTable}{voltageTable}\";

            new_filepath += model + unitPath;
            // On a false return filePath still holds the folder path, and it only ends in
            // Ratings.xml when the folder exists. Callers should use it only after a true return.
            filePath = new_filepath;
            if (Directory.Exists(new_filepath))
            {
                filePath += @"Ratings.xml";
                if (File.Exists(filePath))
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Loads the ratings file and checks the RATED_CURRENT block whose first child equals
        /// RatedCurrent. It fills the average and standard deviation tables from that block. The
        /// status returned is the last problem set, or OK if none was found.
        /// </summary>
        public static PassiveControllerEntities.CalibratorAverageErrorCode CheckSumXMLFile(string filepath, string RatedCurrent)
        {
            XMLPath = filepath;
            int iter = 0;
            var CheckStatus = PassiveControllerEntities.CalibratorAverageErrorCode.OK;

            try
            {
                xmlDoc.Load(XMLPath);
            }
            catch (Exception e)
            {
                Console.WriteLine("ERROR FOUND COULD NOT LOAD XMLPATH \n ERROR CODE: {0}", e.ToString());
                return PassiveControllerEntities.CalibratorAverageErrorCode.XMLError;
            }

            Console.WriteLine(RatedCurrent);
            // Clears the tables only after a successful load, so a failed load leaves the data
            // from the previous call in place.
            ClearParameterDict();

            foreach (XmlNode parentNode in xmlDoc.DocumentElement.ChildNodes)
            {
                // Check each node and determine if it is based off the Rated Current
                if (parentNode.Name == RATED_CURRENT_KEY && parentNode.FirstChild.InnerText == RatedCurrent)
                {
                    // iter counts the matching rating blocks. When it stays at zero the result is
                    // RatingDoesNotExist, which overrides any earlier status.
                    iter += 1;
                    // Use an integer to store the sample count value
                    // This will be compared with the min sample count variable and determine if the number of samples
                    // in the file reach the minimum sample requirement
                    int iterSampleCount = 0;

                    // run one level down and check for subnodes and check for Sample count and average
                    foreach (XmlNode childNode in parentNode.ChildNodes)
                    {
                        if (childNode.Name == SAMPLE_COUNT_KEY)
                        {
                            iterSampleCount = Convert.ToInt32(childNode.FirstChild.InnerText);
                        }

                        // The test runs on each child in document order, so SAMPLE_COUNT must come
                        // before AVERAGE and STANDARD_DEVIATION or those blocks are skipped. A
                        // count of exactly 5 does not pass.
                        if (iterSampleCount > MIN_SAMPLE_COUNT)
                        {
                            // Loop to update the calibration values
                            if (childNode.Name == AVERAGE_KEY)
                            {
                                Console.WriteLine("SAMPLE COUNT: {0}", iterSampleCount);
                                Console.WriteLine("{0}", AVERAGE_KEY);

                                for (int i = 0; i < childNode.ChildNodes.Count; i++)
                                {
                                    XmlNode node = childNode.ChildNodes[i];
                                    Console.WriteLine("Name: {0}, Value: {1}", node.Name, node.InnerText);
                                    // update the dictionary with the calibration file

                                    AverageCalData.Add(node.Name, Convert.ToInt32(node.InnerText));

                                    // A negative average marks the data as missing, but the value
                                    // is still kept in the table.
                                    if (Convert.ToInt32(node.InnerText) < 0)
                                    {
                                        CheckStatus = PassiveControllerEntities.CalibratorAverageErrorCode.MissingCalibrationData;
                                    }

                                }
                            }
                            else if (childNode.Name == STANDARD_DEVIATION)
                            {
                                Console.WriteLine(STANDARD_DEVIATION);
                                for (int i = 0; i < childNode.ChildNodes.Count; i++)
                                {

                                    XmlNode node = childNode.ChildNodes[i];
                                    Console.WriteLine("Name: {0}, Value: {1}", node.Name, node.InnerText);

                                    StdCalData.Add(node.Name, Convert.ToInt32(node.InnerText));

                                }

                            }
                        }
                    }

                    // This runs for each matching block, so a low sample count in any one of them
                    // sets this status.
                    if (iterSampleCount <= MIN_SAMPLE_COUNT)
                    {
                        CheckStatus = PassiveControllerEntities.CalibratorAverageErrorCode.WrongCalibrationSampleCount; 
                    }

                }
            }

            //
            // Check is the rating in the xml file exists
            //
            if (iter < 1)
            {
                CheckStatus = PassiveControllerEntities.CalibratorAverageErrorCode.RatingDoesNotExist;
            }
            
            return CheckStatus;
        }

        /// <summary>
        /// Scans the averages loaded by CheckSumXMLFile. If any value is negative it empties the
        /// average table and leaves the standard deviation table as it is.
        /// </summary>
        public static PassiveControllerEntities.CalibratorAverageErrorCode CheckParameterScalars()
        {
            var CheckStatus = PassiveControllerEntities.CalibratorAverageErrorCode.OK;
   
            foreach(var item in AverageCalData)
            {
                if(item.Value < 0 || item.Key == null)
                {
                    CheckStatus = PassiveControllerEntities.CalibratorAverageErrorCode.MissingCalibrationData;
                }
            }
            
            if (CheckStatus != PassiveControllerEntities.CalibratorAverageErrorCode.OK)
            {
                AverageCalData.Clear();
            }
            return CheckStatus;
        }

        /// <summary>
        /// Returns the live shared dictionary, not a copy. A later load or clear changes what
        /// callers already hold.
        /// </summary>
        public static IDictionary<string, int> GetAverageCalData()
        {
            return AverageCalData;
        }

        public static IDictionary<string, int> GetStdCalData()
        {
            return StdCalData;
        }

        public static void ClearParameterDict()
        {
            AverageCalData.Clear();
            StdCalData.Clear();
        }



    }
}
