/*
 * Manages the files around a unit calibration: it finds the per-filter log folder, saves a
 * snapshot of the unit's parameters from before calibration, writes the final parameter CSV, runs
 * the HTML report script and opens the testing-procedure PDF. The constructor builds one
 * CalibrationFile and copies that file's log path into the shared SystemParameters, so
 * GetCalibrationBasePath and ValidateDirectories read that value later. StorePreviousParameterInfo
 * must run before calibration changes the unit, because SaveCalibrationData later writes whatever
 * snapshot it captured. File failures in the save path reach the caller. PDF launch failures are
 * shown in message boxes, and report failures are wrapped in FileOperationException.
 */
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerInterface.Calibrations.Unit.Elements;
using PassiveControllerLogic;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace PassiveControllerInterface.Calibrations.Unit.FactoryCalibration.Elements
{
    public class FileOperationsService
    {
        /// <summary>
        /// One calibration file object serves the whole service; it supplies the parameter dumps
        /// and its log folder is redirected by CreateCalibrationLogFolder.
        /// </summary>
        private readonly CalibrationFile calFile;
        private readonly SystemParameters systemParameters;
        private readonly string basePath;
        /// <summary>
        /// Filled by StorePreviousParameterInfo and read by SavePreviousParameterInfo; it stays
        /// null until the store call runs.
        /// </summary>
        private string previousParameterData;

        public FileOperationsService(PCData data, SystemParameters systemParameters, string basePath)
        {
            this.systemParameters = systemParameters ?? throw new ArgumentNullException(nameof(systemParameters));
            this.basePath = basePath ?? throw new ArgumentNullException(nameof(basePath));
            // The initial log location sits under the application data folder, in "Calibration
            // Logs" and then "Unit", before any per-filter folder is chosen.
            var logPath = Path.Combine(PCData.appData, "Calibration Logs", "Unit");
            this.calFile = new CalibrationFile(data, basePath, logPath, false);
            // This overwrites the shared base path with the calibration file's log path.
            // CreateCalibrationLogFolder does not update it later, so it keeps this starting
            // value.
            this.systemParameters.CalibrationBasePath = calFile.LogFilePath;
        }

        /// <summary>
        /// Gets the current log file path
        /// </summary>
        public string GetLogFilePath() => calFile.LogFilePath;

        /// <summary>
        /// Gets the base path for calibration files
        /// </summary>
        public string GetCalibrationBasePath() => systemParameters.CalibrationBasePath;

        /// <summary>
        /// Creates and ensures all required directories exist
        /// </summary>
        public string CreateCalibrationLogFolder()
        {
            // The folder is named after the log file name without its extension; for example
            // "12345.csv" under "D:\Logs" gives "D:\Logs\12345".
            var filterSerialNumber = Path.GetFileNameWithoutExtension(systemParameters.CalibrationlogFileName);
            var folderPath = Path.Combine(systemParameters.CalibrationlogPath, filterSerialNumber);

            if (!Directory.Exists(folderPath))
            {
                // CreateDirectory also creates any missing parent folders, so a log root that does
                // not exist yet is built here as well.
                Directory.CreateDirectory(folderPath);
            }

            // Later dumps go to the new folder because the calibration file is pointed at it here.
            calFile.SetLogFilePath(folderPath);
            return folderPath;
        }

        //capture info for filter reprogramming before the calibration
        public bool StorePreviousParameterInfo()
        {
            if (calFile != null)
            {
                // The dump is taken from the unit's current parameters, so this must run before
                // calibration writes new values.
                this.previousParameterData = calFile.DumpParameters();
                Console.WriteLine(previousParameterData);

                return true;
            }
            return false;
        }

        /// <summary>
        /// creates a file in the calibration folder that tracks information about
        /// the filter programming before the calibration
        /// </summary>
        public void SavePreviousParameterInfo(string folderPath)
        {
            if (string.IsNullOrEmpty(previousParameterData))
            {
                // A missing snapshot is replaced by fixed explanatory text, so the tracking file
                // is written on every save even when no snapshot was taken.
                previousParameterData = "PQconnect board did not have a Serial Number during start-up and therefore was not a board did not have previous calibration data or RMA request... .";
            }
            string parameterfilename = "PreviousParameterDataBeforeCalibration.csv";

            // WriteAllText overwrites any earlier copy, so saving again for the same filter keeps
            // only the latest snapshot.
            File.WriteAllText(Path.Combine(folderPath, parameterfilename), previousParameterData);
        }

        /// <summary>
        /// Saves complete calibration data to filter log and returns the generated file path
        /// </summary>
        public string SaveCalibrationData(string logText)
        {
            var csvCalibrationfileName = systemParameters.CalibrationlogFileName;
            // The folder is created or reused first, because the next two writes go into it.
            var completeFilePath = CreateCalibrationLogFolder();

            // Save previous parameter information into cal folder for data tracking purposes
            this.SavePreviousParameterInfo(completeFilePath);

            // The log text has to be set on the calibration file before the dump, so that the CSV
            // written next includes it.
            calFile.SetLogText(logText);

            // The CSV goes inside the per-filter folder under the same name the folder was taken
            // from, for example "D:\Logs\12345\12345.csv".
            var csv_FileName = Path.Combine(completeFilePath, csvCalibrationfileName);

            calFile.DumpParametersToFile(false, "SerialNumber", systemParameters.SalesOrder, systemParameters.FileParameterName, csv_FileName);

            // Return the generated file path
            return csv_FileName;
        }

        /// <summary>
        /// Opens the given PDF file using the system's default application.
        /// </summary>
        /// <param name="pdfPath">The file path to the PDF to open.</param>
        public void OpenPDFFile(string pdfPath)
        {
            // A missing file is reported and the method returns early, so the process launch is
            // never attempted for a bad path.
            if (!File.Exists(pdfPath))
            {
                MessageBox.Show("PDF file not found at specified location.",
                    "File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                // On .NET Framework, Process.Start with a bare path uses the shell, so the file
                // opens in whatever application is associated with PDFs. A Win32Exception means no
                // viewer could be started. Other exception types still reach the caller.
                Process.Start(pdfPath)?.Dispose();
            }
            catch (Win32Exception wex)
            {
                MessageBox.Show($"Error launching PDF viewer: {wex.Message}",
                    "Launch Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Security.SecurityException secEx)
            {
                MessageBox.Show($"Security error opening PDF file: {secEx.Message}",
                    "Security Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (UnauthorizedAccessException uaex)
            {
                MessageBox.Show($"Access denied to PDF file: {uaex.Message}",
                    "Access Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Generates the HTML report asynchronously
        /// </summary>
        public async Task<string> GenerateReportAsync(string reportPath, string fileName)
        {
            try
            {
                // The interpreter and the script are fixed install locations; the report
                // generation depends on both being present.
                string pythonEmbedFolder = "C:\\Program Files (x86)\\PQvision\\python-embed\\python.exe";
                string pythonScriptPath = "C:\\Program Files (x86)\\PQvision\\scripts\\generate_html_report.py";
                var htmlPath = Path.Combine(reportPath, fileName);
                var workingDir = reportPath;

                // The HTML file is named inside the report folder, and the script runs with that
                // folder as its working directory. The result is passed back unchanged from the
                // runner.
                return await ReportRunner.RunReportAsync(pythonEmbedFolder, pythonScriptPath, htmlPath, workingDir);
            }
            catch (Exception ex)
            {
                // Rethrow with context for proper error handling upstream
                throw new FileOperationException("Failed to generate report: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Validates that all necessary directories exist and are accessible
        /// </summary>
        public bool ValidateDirectories()
        {
            try
            {
                var paths = new[]
                {
                systemParameters.CalibrationBasePath,
                systemParameters.CalibrationlogPath,
            };

                foreach (var path in paths)
                {
                    // Null or empty entries are skipped, and existing folders are left untouched,
                    // so calling this again has no further effect.
                    if (!string.IsNullOrEmpty(path) && !Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                }

                return true;
            }
            catch (Exception)
            {
                // Any failure, such as a denied or invalid path, becomes false instead of an
                // exception, so callers must check the result.
                return false;
            }
        }

        /// <summary>
        /// Gets the testing procedure PDF path for current configuration
        /// </summary>
        public string GetTestingProcedurePDFPath()
        {
            // The same fixed path is returned on every call, whatever the configuration;
            // OpenPDFFile reports it if the file is absent.
            return @"S:\Shop\_Documentation\Testing Procedures\31434-HGPWithPQconnectTestingProcedure.pdf";
        }
    }

    /// <summary>
    /// Exception class for file operations with enhanced context information
    /// </summary>
    public class FileOperationException : Exception
    {
        /// <summary>
        /// Carries report-generation failures; GenerateReportAsync uses the second constructor so
        /// that the underlying exception is kept.
        /// </summary>
        public FileOperationException(string message) : base(message) { }
        public FileOperationException(string message, Exception innerException) : base(message, innerException) { }
    }


}
