using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PassiveControllerLogic
{
    /// <summary>
    /// Reads and writes tab-separated custom parameter sheets. It keeps two shared filter objects
    /// that every call returns and changes.
    /// </summary>
    public static class CustomParameterSheetRepo
    {
        private const string RATED_CURRENT_ADDRESS = "520";
        private const string RATED_VOLTAGE_ADDRESS = "521";
        private const string RATED_GRID_FREQUENCY_ADDRESS = "522";
        private const string DSP_MODEL_NUM_ADDRESS = "902";

        private const string RATED_POWER = "RATED_POWER";
        private const string PART_NUMBER = "PART_NUMBER";

        private static CustomerAddedFilter Filter = new CustomerAddedFilter();
        private static CustomerAddedFilter FilterAdder = new CustomerAddedFilter();

        /// <summary>
        /// appData is followed by a backslash here, while AverageCalReader puts the folder name
        /// straight after appData.
        /// </summary>
        public static string CustomParameterSheetFilePath = PassiveControllerData.PCData.appData + @"\User Average Calibration Tables\CUSTOM_PARAMETER_TABLES";

        /// <summary>
        /// Gets the parameter sheet of custom units.  2 key value pairs per row of the text file
        /// first address value is parameter address and second value is the paramet value
        /// </summary>
        /// <param name="customSheetName"></param>
        /// <param name="FromEVDARIANetwork"></param>
        /// <returns></returns>
        public static Dictionary<int, int> GetCustomParameterSheet(string customSheetName, bool FromEVDARIANetwork = false)
        {
            var dict = new Dictionary<int, int>();

            string filepath;
            if (FromEVDARIANetwork)
            {
                filepath = @"S:\CAD_Drawings\Custom Parameter Tables\" + customSheetName + ".txt";
            }
            else{
                filepath = CustomParameterSheetFilePath + @"\" + customSheetName + ".txt";
            }
            Console.WriteLine(filepath);
            if (File.Exists(filepath))
            {
                // Each line is split on '\n', so a '\r' can remain at the end. The value column is
                // the last field after splitting on tabs, so a trailing '\r' goes into
                // Convert.ToInt32.
                string[] lines = File.ReadAllText(filepath).Split('\n');
                foreach (string line in lines)
                {
                    // Replace returns a new string and the result is dropped, so double tabs are
                    // not collapsed. Fields are still split on every tab.
                    line.Replace("\t\t", "\t");
                    string[] splitRow = line.Split('\t');
                    // Skips short lines and lines that start with a space. Any other line must
                    // have integer first and last fields, or Convert throws. A repeated address
                    // makes Add throw.
                    if (line != null && line.Length > 1 && (line.StartsWith(" ") == false))
                    {
                        int addr = Convert.ToInt32(splitRow[0]);
                        int value = Convert.ToInt32(splitRow[splitRow.Length - 1]);
                        dict.Add(addr, value);


                    }
                }


            }
            return dict;
        }

        /// <summary>
        /// Reads a text found from a file path.  Checks to see if each line 
        /// is associated with either rated current voltage frequency, DSP model address,
        /// rated power, or part number.  Returns a custom added filter which contains all
        /// of the necessary values from the text file.
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static CustomerAddedFilter ReadCustomParameterSheet(string filepath)
        {
            Filter.Clear();
            string filename = Path.GetFileName(filepath);
            // The part number is the file name minus its last four characters. This assumes a
            // ".txt" style extension.
            Filter.PART_NUMBER_VALUE = filename.Substring(0, filename.Length - 4);

            // No fields are filled when the file or the custom sheet folder is missing. The filter
            // then holds only the part number.
            if (File.Exists(filepath) && Directory.Exists(CustomParameterSheetFilePath))
            {
                string[] lines = File.ReadAllText(filepath).Split('\n');
                foreach (string line in lines)
                {
                    line.Replace("\t\t", "\t");
                    string[] splitRow = line.Split('\t');
                    ParameterSheetLUT(splitRow);
                   
                }
            }

            return Filter;
        }

        /// <summary>
        /// Same as read custom parameter sheet but takes in a boolean to determine if it
        /// can read all of the apropriate values.  Returns an object with customer added
        /// filter values and the boolean.  If the boolean is false then return a default
        /// made filter object.
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static CustomerAddedFilter ReadAddedCustomSheet(string filepath, out bool result)
        {
            result = false;
            if (File.Exists(filepath) && Directory.Exists(CustomParameterSheetFilePath))
            {
                string curVal = "";
                string voltVal = "";
                string freqVal = "";
                string modelVal = "";
                string partNumVal = "";
                string powerVal = "";
                string filename = Path.GetFileName(filepath);
                string[] lines = File.ReadAllText(filepath).Split('\n');
                foreach (string line in lines)
                {
                    line.Replace("\t\t", "\t");
                    string[] splitRow = line.Split('\t');
                    // Address rows keep the value in the fourth column and the RATED_POWER and
                    // PART_NUMBER rows keep it in the second. A shorter matching row throws
                    // IndexOutOfRange.
                    if (splitRow[0] == RATED_CURRENT_ADDRESS)
                    {
                        curVal = splitRow[3].Replace("\r",string.Empty);
                    }

                    if(splitRow[0] ==  RATED_VOLTAGE_ADDRESS)
                    {
                        voltVal = splitRow[3].Replace("\r", string.Empty);
                    }
                    if (splitRow[0] == RATED_GRID_FREQUENCY_ADDRESS)
                    {
                        freqVal = splitRow[3].Replace("\r", string.Empty);
                    }
                    if (splitRow[0] == DSP_MODEL_NUM_ADDRESS)
                    {
                        modelVal = splitRow[3].Replace("\r", string.Empty);
                    }
                    if(splitRow[0] == RATED_POWER)
                    {
                        powerVal = splitRow[1].Replace("\r", string.Empty);
                    }
                    if(splitRow[0] == PART_NUMBER)
                    {
                        partNumVal = splitRow[1].Replace("\r", string.Empty);
                    }
                   
                    
                }
                // When a field is missing, result is false and FilterAdder still holds the values
                // from the previous successful read.
                if (curVal == "" || voltVal == "" || partNumVal == "" || freqVal == "" || modelVal == "" || powerVal == "")
                {
                    result = false;
                }
                else
                {
                    FilterAdder.CURRENT_VALUE = curVal;
                    FilterAdder.VOLTAGE_VALUE = voltVal;
                    FilterAdder.FREQUENCY_VALUE = freqVal;
                    FilterAdder.HP_VALUE = powerVal;
                    // The model is stored as the model string looked up from the numeric code, not
                    // the raw number. int.Parse throws on text that is not a number.
                    FilterAdder.MODEL_VALUE = PassiveControllerEntities.ModelSelect.ModelStringGet(int.Parse(modelVal), false);
                    FilterAdder.FILTER_NUMBER_VALUE = partNumVal;
                    result = true;
                }
               
                
            }
            
            return FilterAdder;
        }

        /// <summary>
        /// Takes in a file path for a location text file, and the place in which to put it.
        /// Rewrites the contents of the location text file without the power values and part numbers
        /// </summary>
        /// <param name="filelocpath"></param>
        /// <param name="filedestpath"></param>
        public static void WriteCustomParameterSheet(string filelocpath, string filedestpath)
        {
            if (File.Exists(filelocpath))
            {
                // Copies the sheet without the RATED_POWER and PART_NUMBER rows. Only the last
                // line that contains each key is removed.
                List<string> allLines = File.ReadAllLines(filelocpath).ToList();
                int powerLine = -1;
                int partLine = -1;
                int i = 0;
                foreach(string line in allLines)
                {
                    if (line.Contains(RATED_POWER))
                    {
                        powerLine = i;
                    }
                    if (line.Contains(PART_NUMBER))
                    {
                        partLine = i;
                    }
                    i += 1;
                }
                // A key that is not found keeps its index at -1 and nothing is removed for it.
                if (powerLine >= 0)
                {
                    allLines.RemoveAt(powerLine);
                }
                if (partLine >= 0 && partLine != powerLine){
                    // The part number index shifts down by one when the power line came before it.
                    allLines.RemoveAt(powerLine >= 0 && partLine > powerLine ? partLine - 1 : partLine);
                }
                File.WriteAllLines(filedestpath, allLines.ToArray());
            }
        }

        /// <summary>
        /// Takes in a string array of size 4, matches the string of the first element to one of our 7 values we are
        /// checking for, and whether it is RATED_POWER or PART_NUMBER those are at the bottom of the text file and
        /// are slightly different to read.
        /// </summary>
        /// <param name="splitRow"></param>
        private static void ParameterSheetLUT(string[] splitRow)
        {
             // Sets one field of the shared Filter when the first column matches. Address rows
             // read column four and the key rows read column two.
             switch (splitRow[0])
             {
                 case "520":

                    Filter.CURRENT_VALUE = splitRow[3].Replace("\r", string.Empty);
                     break;
                 case "521":

                    Filter.VOLTAGE_VALUE = splitRow[3].Replace("\r", string.Empty);
                     break;
                 case "522":

                    Filter.FREQUENCY_VALUE = splitRow[3].Replace("\r", string.Empty);
                     break;
                 case "902":

                     string val = splitRow[3].Replace("\r", string.Empty);
                     Filter.MODEL_VALUE = PassiveControllerEntities.ModelSelect.ModelStringGet(int.Parse(val), false);
                     break;

                case RATED_POWER:
                    Filter.HP_VALUE = splitRow[1].Replace("\r", string.Empty);
                    break;
                case PART_NUMBER:
                    Filter.FILTER_NUMBER_VALUE = splitRow[1].Replace("\r", string.Empty);
                    break;
                default:
                     break;
             }
        }


    }

}
