using System;
using System.IO;
using System.Linq;
using ParameterManager;
using PassiveControllerData;
using System.Windows.Forms;

namespace PassiveControllerLogic
{
    /// <summary>
    /// Writes the controller parameter dump and the log text to a CSV file named after a serial
    /// number, in either the network folder or a local backup folder.
    /// </summary>
    public class CalibrationFile
    {
        // fields
        PCData data;
        string logText;
        bool pathValid;

        /// <summary>
        /// Gets the full path to file in which parameter and logging data will be written.
        /// </summary>
        public string LogFilePath { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the network is available.
        /// </summary>
        public bool IsNetworkAvailable { get; private set; } // true = network folder; false = local backup

        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrationFile"/> class.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="logFileFolderPath">The log file folder path.</param>
        /// <param name="localBackupFolderPath">The local backup folder path.</param>
        /// <param name="saveLocally">if set to <c>true</c> [save locally].</param>
        public CalibrationFile(PCData data, string logFileFolderPath, string localBackupFolderPath, bool saveLocally)
        {
            this.data = data;
            logText = "";

            LogFilePath = logFileFolderPath;

            // The network folder is used only when it exists and saveLocally is false. Otherwise
            // the local backup folder is used and created if it is missing.
            if (!saveLocally && Directory.Exists(LogFilePath))
            {
                IsNetworkAvailable = true;
                pathValid = true;
            }
            else
            {
                IsNetworkAvailable = false;

                // pathValid is true on both branches, so only the default constructor produces an
                // instance that refuses to write.
                pathValid = true;

                LogFilePath = localBackupFolderPath;
                if (!Directory.Exists(LogFilePath))
                {
                    Directory.CreateDirectory(LogFilePath);
                }
                else
                {
                    // Changes the process-wide working directory, which affects every relative
                    // path in the application.
                    Directory.SetCurrentDirectory(LogFilePath);
                }
            }
        }

        // for use when we want to create a default object
            /// <summary>
            /// Initializes a new instance of the <see cref="CalibrationFile"/> class.
            /// </summary>
        public CalibrationFile()
        {
            logText = "";

            this.data = null;
            this.LogFilePath = null;
            pathValid = false;
        }

        // this method allows for additional log text to be attached to file
            /// <summary>
            /// Sets the log text.
            /// </summary>
            /// <param name="extraLogText">The extra log text.</param>
        public void SetLogText(string extraLogText)
        {
            logText = extraLogText;
        }

        // dumps parameter data from passive controller memory into a string
            /// <summary>
            /// Dumps the parameters.
            /// </summary>
            /// <returns></returns>
        public string DumpParameters()
        {
            // Writes one "address,name,value," row per parameter, in the order GetParamAddresses
            // returns them.
            string result = "";

            ConcurrentParameterTable table = data.ParamTable;
            foreach(int elemKey in table.GetParamAddresses())
            {
                string line = "";
                line += table[elemKey].Address.ToString();
                line += ",";
                line += table[elemKey].BaseName;
                line += ",";
                line += table[elemKey].Value;
                line += ",";
                line += Environment.NewLine;
                result += line;
            }

            // return the result
            return result;
        }

        // dumps parameter data from passive controller memory into a file
        // will also append log file data if log file data was set
            /// <summary>
            /// Dumps the parameters to file.
            /// </summary>
            /// <param name="updateSerialNumber">if set to <c>true</c> [update serial number].</param>
            /// <param name="SerialType">Type of the serial.</param>
            /// <param name="salesOrder">The sales order.</param>
            /// <param name="partNumber">The part number.</param>
            /// <param name="filePath">The file to write; when empty, the serial number's file in LogFilePath.</param>
            /// <returns></returns>
        public string DumpParametersToFile(bool updateSerialNumber, String SerialType, string salesOrder = "", string partNumber = "", string filePath = "")
        {
            try
            {
                if (!pathValid)
                    return "File path not valid.";
                // When updateSerialNumber is set, this call can raise the job number and write it
                // back to the parameter data before the file is written.
                if (string.IsNullOrEmpty(filePath))
                    filePath = GetFilePath(updateSerialNumber, SerialType, salesOrder, partNumber);
                // The file is the parameter rows, then a "log," row, then the free log text.
                string fileContents = DumpParameters() + "log," + Environment.NewLine + logText;
                File.WriteAllText(filePath, fileContents);
                return filePath;
            }
            catch (Exception err)
            {
                Console.WriteLine(err.Message);
                Console.WriteLine(err.StackTrace);
                // Every exception is caught here, shown in a dialog and turned into an empty
                // string, which callers get instead of a path.
                MessageBox.Show("Could not save locally. Exception message: " + err.Message);
                return "";
            }
        }

        // returns a created filename string
            /// <summary>
            /// Creates the name of the file.
            /// </summary>
            /// <param name="lineNumber">The line number.</param>
            /// <param name="jobNumber">The job number.</param>
            /// <param name="SerialType">Type of the serial.</param>
            /// <param name="salesOrder">The sales order.</param>
            /// <param name="partNumber">The part number.</param>
            /// <returns></returns>
        private string CreateFileName(uint lineNumber, uint jobNumber, String SerialType, string salesOrder = "", string partNumber = "")
        {
            string result = "";

            // An unrecognised SerialType gives an empty string, and that empty path then fails
            // when the file is written.
            if (SerialType == "PCBSerialNumber")
                result = LogFilePath + GetFileName(lineNumber, jobNumber, SerialType);
            else if (SerialType == "SerialNumber")
                result = LogFilePath + GetFileName(lineNumber, jobNumber, SerialType, salesOrder, partNumber);
            else if (SerialType == "FixturePCBSerialNumber")
                result = LogFilePath + GetFileName(lineNumber, jobNumber, SerialType);

            return result;
        }

        // Gets the serial number filename without the entire path
            /// <summary>
            /// Gets the name of the file.
            /// </summary>
            /// <param name="lineNumber">The line number.</param>
            /// <param name="jobNumber">The job number.</param>
            /// <param name="SerialType">Type of the serial.</param>
            /// <param name="salesOrder">The sales order.</param>
            /// <param name="partNumber">The part number.</param>
            /// <returns></returns>
        public string GetFileName(uint lineNumber, uint jobNumber, String SerialType, string salesOrder = "", string partNumber = "")
        {
            string returnString = "";
            if (SerialType == "PCBSerialNumber")
            {
                returnString = PCBSerialNumber.GetPCBSerialNumberString(jobNumber, lineNumber) + ".csv";

            }
            else if (SerialType == "SerialNumber")
            {
                // The second-resolution timestamp keeps repeated saves of one serial number in
                // separate files.
                string now = DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss");

                returnString = SerialNumber.GetSerialNumberString(lineNumber, jobNumber) + " SO " + salesOrder + " PN " + partNumber + " "
                    + now + ".csv";

            }
            else if (SerialType == "FixturePCBSerialNumber")
            {
                string now = DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss");
                returnString = PCBSerialNumber.GetPCBSerialNumberString(jobNumber, lineNumber) + " " + now + ".csv";
            }

            return returnString;
        }

        // finds the correct log file number to write
            /// <summary>
            /// Finds the default file number.
            /// </summary>
            /// <returns></returns>
        public uint FindDefaultFileNumber()
        {
            // Returns the highest job number found in existing CSV names plus one. It returns 1
            // when none is found and 0 when the path is not valid.
            if (!pathValid)
                return 0;
            Directory.CreateDirectory(LogFilePath);
            string[] filePaths = Directory.GetFiles(LogFilePath, "*.csv");
            uint maxVal = 0;

            foreach (string filePath in filePaths)
            {
                // Parses the fixed-width serial string that ends right before ".csv". Names that
                // end in a timestamp still parse that fixed-width tail, whatever it contains.
                int dotCsvIndex = filePath.IndexOf(".csv");
                if (dotCsvIndex > SerialNumber.GetSerialNumberStringSize())
                {
                    uint lineNumber;
                    uint jobNumber;
                    SerialNumber.ParseSerialNumberString(filePath.Substring(dotCsvIndex - SerialNumber.GetSerialNumberStringSize(), SerialNumber.GetSerialNumberStringSize()), out lineNumber, out jobNumber);
                    if (jobNumber > maxVal)
                        maxVal = jobNumber;
                }
            }

            return maxVal + 1;
        }

        // sets the log file path
            /// <summary>
            /// Sets the log file path.
            /// </summary>
            /// <param name="path">The path.</param>
        public void SetLogFilePath(string path)
        {
            LogFilePath = path;
        }

        // updates the serial number file path and returns it
            /// <summary>
            /// Gets the file path.
            /// </summary>
            /// <param name="updateSerialNumber">if set to <c>true</c> [update serial number].</param>
            /// <param name="SerialType">Type of the serial.</param>
            /// <param name="salesOrder">The sales order.</param>
            /// <param name="partNumber">The part number.</param>
            /// <param name="includeTimeStamp">if set to <c>true</c> [include time stamp].</param>
            /// <returns></returns>
        public string GetFilePath(bool updateSerialNumber, String SerialType, string salesOrder = "", string partNumber = "", bool includeTimeStamp = false)
        {
            string returnPath = "";

            if (SerialType == "PCBSerialNumber")
            {
                uint lineNumber;
                uint jobNumber;
                PCBSerialNumber.ReadPCBSerialNumberFromData(data, out lineNumber, out jobNumber);
                // The PCB branches pass jobNumber and lineNumber in swapped order compared with
                // the SerialNumber branch, and GetFileName swaps them again.
                returnPath = CreateFileName(jobNumber, lineNumber, SerialType);

            }
            else if (SerialType == "SerialNumber")
            {
                uint lineNumber;
                uint jobNumber;

                // read from data table to fill line number and job number
                SerialNumber.ReadSerialNumberFromData(data, out lineNumber, out jobNumber);

                // jobNumber is auxiliary - used to tie together files with the same unit serial number.
                // in case the file already exists increment the job number to create a new file
                if (updateSerialNumber)
                {
                    // A zero serial number means none has been assigned, so the next free job
                    // number is taken from the folder.
                    if (lineNumber == 0 && jobNumber == 0)
                    {
                        jobNumber = FindDefaultFileNumber();
                    }

                    returnPath = CreateFileName(lineNumber, jobNumber, SerialType, salesOrder, partNumber);
                    // Raises the job number until the name is unused and stores each new value
                    // back into the controller data. The timestamp in the name makes a clash
                    // unlikely.
                    while (File.Exists(returnPath))
                    {
                        jobNumber += 1;
                        returnPath = CreateFileName(lineNumber, jobNumber, SerialType, salesOrder, partNumber);
                        SerialNumber.WriteSerialNumberToData(data, lineNumber, jobNumber);
                    }
                }
                else
                {
                    returnPath = CreateFileName(lineNumber, jobNumber, SerialType, salesOrder, partNumber);
                }

            }
            else if (SerialType == "FixturePCBSerialNumber")
            {
                uint lineNumber;
                uint jobNumber;
                PCBSerialNumber.ReadPCBSerialNumberFromData(data, out lineNumber, out jobNumber);
                returnPath = CreateFileName(jobNumber, lineNumber, SerialType);

            }

            return returnPath;
        }

        // check if file path is valid
            /// <summary>
            /// Haves the valid path.
            /// </summary>
            /// <returns></returns>
        public bool HaveValidPath()
        {
            return pathValid;
        }

        // Gets all numbers from string
            /// <summary>
            /// Extracts the number.
            /// </summary>
            /// <param name="original">The original.</param>
            /// <returns></returns>
        private string ExtractNumber(string original)
        {
            return new string(original.Where(c => char.IsDigit(c)).ToArray());
        }
    }
}
