/*
 * Writes the parameter table as a CSV file with an appended log section. The file goes into a
 * network folder or, when saving locally or when that folder is missing, a local backup folder.
 * The file name is built from either the system serial number or the board serial number read from
 * PCData, according to a SerialType string. For "SerialNumber", it can pick a job number from
 * existing files and step it until the name is unused, writing each new number back to the data.
 * The parameterless constructor leaves pathValid false, which makes the saving and numbering
 * methods return early.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PassiveControllerData;
using ParameterManager;

namespace PassiveControllerInterface
{
    // This class deals with saving the csv file
    class CalibrationFile
    {
        private PCData data;
        private string logText;
        /// <summary>
        /// True after the main constructor in both branches and false after the parameterless one.
        /// Saving and FindDefaultFileNumber check it first.
        /// </summary>
        private bool pathValid;

        public string LogFilePath { get; private set; }

        public bool IsNetworkAvailable { get; private set; }

        /// <summary>
        /// The network folder is used only when saveLocally is false and the folder exists.
        /// Otherwise the local backup folder is used and created if missing.
        /// </summary>
        public CalibrationFile(PCData data, string logFileFolderPath, string localBackupFolderPath, bool saveLocally)
        {
            this.data = data;
            logText = "";
            LogFilePath = logFileFolderPath;

            //Determine which file path to use, if network is not available select local path
            if(!saveLocally && Directory.Exists(LogFilePath))
            {
                IsNetworkAvailable = true;
                pathValid = true;
                return;
            }
            
            //Change to Local Path
            IsNetworkAvailable = false;
            pathValid = true;
            LogFilePath = localBackupFolderPath;
            if (!Directory.Exists(LogFilePath))
            {
                Directory.CreateDirectory(LogFilePath);
            }
            else
            {
                // Only reached when the backup folder already exists. It changes the process-wide
                // current directory.
                Directory.SetCurrentDirectory(LogFilePath);
            }
        }

        /// <summary>
        /// Leaves data null, so any method that reads the parameter table needs the other
        /// constructor.
        /// </summary>
        public CalibrationFile()
        {
            logText = "";
            data = null;
            LogFilePath = null;
            pathValid = false;
        }

        public void SetLogText(string extraLogText)
        {
            this.logText = extraLogText;
        }

        /// <summary>
        /// Emits one line per parameter address as "address,BaseName,Value," followed by a newline,
        /// with no header row.
        /// </summary>
        private string DumpParameters()
        {
            string parameterText = "";
            ConcurrentParameterTable pTable = data.ParamTable;
            foreach (int address in pTable.GetParamAddresses())
            {
                string currParamText = "";
                currParamText += pTable[address].Address.ToString();
                currParamText += ",";
                currParamText += pTable[address].BaseName;
                currParamText += ",";
                currParamText += pTable[address].Value;
                currParamText += ",";
                currParamText += Environment.NewLine;
                parameterText += currParamText;
            }
            return parameterText;
        }

        //returns filename if successful, otherwise returns empty string
        public string DumpParametersToFile(bool updateSerialNumber, string SerialType, string salesOrder = "", string partNumber = "")
        {
            // When the path is not valid, this returns a message text rather than a file name. An
            // exception from building the name or writing the file shows a message box and returns
            // "".
            try
            {
                if (!pathValid)
                {
                    return "File path not valid.";
                }

                string fileName = GetFilePath(updateSerialNumber, SerialType, salesOrder, partNumber);

                string fileText = DumpParameters();
                // A "log," row separates the parameter rows from the free text set by SetLogText.
                fileText += "log," + Environment.NewLine;
                fileText += logText;

                File.WriteAllText(fileName, fileText);

                return fileName;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);

                MessageBox.Show("Could not save locally. Exception message: " + e.Message);

                return "";
            }
        }

        /// <summary>
        /// The folder path and name are joined by plain concatenation with no separator inserted.
        /// An unrecognised SerialType yields "".
        /// </summary>
        private string CreateFileName(uint lineNumber, uint jobNumber, string SerialType, string salesOrder = "", string partNumber = "")
        {
            string fileName = "";
            if(SerialType == "PCBSerialNumber")
            {
                fileName = LogFilePath + GetFileName(lineNumber, jobNumber, SerialType);
            }
            else if(SerialType == "SerialNumber")
            {
                fileName = LogFilePath + GetFileName(lineNumber, jobNumber, SerialType, salesOrder, partNumber);
            }
            else if (SerialType == "FixturePCBSerialNumber")
            {
                fileName = LogFilePath + GetFileName(lineNumber, jobNumber, SerialType);
            }
            
            return fileName;
        }

        public string GetFileName(uint lineNumber, uint jobNumber, string SerialType, string salesOrder = "", string partNumber = "")
        {
            string fileName = "";
            if(SerialType == "PCBSerialNumber")
            {
                fileName = PCBSerialNumber.GetPCBSerialNumberString(jobNumber, lineNumber) + ".csv"; // We use testNumber as lineNumber and pcbSerialNumber as jobNumber
            }
            else if(SerialType == "SerialNumber")
            {
                // Uses dots between the time fields because colons are not allowed in Windows file
                // names.
                string dateTime = DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss");

                fileName = SerialNumber.GetSerialNumberString(lineNumber, jobNumber) + " SO " + salesOrder + " PN " + partNumber + " " + dateTime + ".csv";
            }
            else if(SerialType == "FixturePCBSerialNumber") // says when the Fixture PCB pcs file was generated. lineNumber = testNumber. jobId = pcbSerialNumber
            {
                string dateTime = DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss");

                fileName = PCBSerialNumber.GetPCBSerialNumberString(jobNumber, lineNumber) + " " + dateTime + ".csv";
            }

            return fileName;
        }

        /// <summary>
        /// Scans the folder's .csv files, takes the 12 characters just before ".csv", and parses
        /// them as a serial string. For "...\0001234 - 05.csv", the parse puts 1234 into
        /// currLineNumber, so the result is 1235. Names that fail to parse contribute 0.
        /// </summary>
        public uint FindDefaultFileNumber()
        {
            if (!pathValid)
            {
                return 0;
            }

            // Creating the folder first keeps GetFiles from failing on a missing folder.
            Directory.CreateDirectory(LogFilePath);
            string[] filePaths = Directory.GetFiles(LogFilePath, "*.csv");

            uint maxLineNumber = 0;
            foreach(string filePath in filePaths)
            {
                int indexEnd = filePath.IndexOf(".csv");
                // Skips paths too short to hold a 12-character serial string before the extension.
                if(indexEnd > SerialNumber.GetSerialNumberStringSize())
                {
                    uint currJobNumber;
                    uint currLineNumber;
                    SerialNumber.ParseSerialNumberString(filePath.Substring(indexEnd - SerialNumber.GetSerialNumberStringSize(), SerialNumber.GetSerialNumberStringSize()), out currJobNumber, out currLineNumber);
                    if (currLineNumber > maxLineNumber)
                    {
                        maxLineNumber = currLineNumber;
                    }
                }
            }

            // Returns 1 when no file parses to a nonzero number.
            return maxLineNumber + 1;
        }

        /// <summary>
        /// Board serial types build the name directly from the stored values. For "SerialNumber"
        /// with updateSerialNumber set, a default job number is chosen and bumped until no file
        /// with that name exists.
        /// </summary>
        public string GetFilePath(bool updateSerialNumber, string SerialType, string salesOrder = "", string partNumber = "", bool includeTimeStamp = false)
        {
            string fileName = "";

            if(SerialType == "PCBSerialNumber")
            {
                uint pcbSerialNumber;
                uint pcbTestNumber;
                PCBSerialNumber.ReadPCBSerialNumberFromData(this.data, out pcbSerialNumber, out pcbTestNumber);

                fileName = CreateFileName(pcbTestNumber, pcbSerialNumber, SerialType);
            }
            else if(SerialType == "SerialNumber") 
            {
                uint lineNumber;
                uint jobNumber;
                SerialNumber.ReadSerialNumberFromData(this.data, out lineNumber, out jobNumber);

                if(updateSerialNumber)
                {
                    // Only when both parts are zero is the job number taken from the existing
                    // files.
                    if (lineNumber == 0 && jobNumber == 0)
                    {
                        jobNumber = FindDefaultFileNumber();
                    }

                    fileName = CreateFileName(lineNumber, jobNumber, SerialType, salesOrder, partNumber);
                    // Each increment is queued back to the data, so the stored job number matches
                    // the name that was finally chosen.
                    while (File.Exists(fileName))
                    {
                        jobNumber++;
                        fileName = CreateFileName(lineNumber, jobNumber, SerialType, salesOrder, partNumber);

                        SerialNumber.WriteSerialNumberToData(this.data, lineNumber, jobNumber);
                    }
                }
                else
                {
                    fileName = CreateFileName(lineNumber, jobNumber, SerialType, salesOrder, partNumber);
                }
            }
            else if(SerialType == "FixturePCBSerialNumber")
            {
                //lineNumber = testNumber, jobNumber = pcbSerialNumber
                uint pcbSerialNumber;
                uint pcbTestNumber;
                PCBSerialNumber.ReadPCBSerialNumberFromData(this.data, out pcbSerialNumber, out pcbTestNumber);

                fileName = CreateFileName(pcbTestNumber, pcbSerialNumber, SerialType);
            }

            return fileName;
        }

        public bool HaveValidPath()
        {
            return pathValid;
        }

        private string ExtractNumber(string original)
        {
            return new string(original.Where(c => Char.IsDigit(c)).ToArray());
        }
    }
}
