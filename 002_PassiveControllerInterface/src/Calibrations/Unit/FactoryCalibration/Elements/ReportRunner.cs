/*
 * Runs the HTML report script with the given Python interpreter and waits for it. The script reads
 * the calibration log file named by htmlPath, in the report folder it runs in, and writes the
 * report beside it under the same name with the .html extension; that path is returned. A script
 * that fails (non-zero exit code) throws, with the code in the message.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace PassiveControllerInterface.Calibrations.Unit.FactoryCalibration.Elements
{
    public static class ReportRunner
    {
        public static Task<string> RunReportAsync(string pythonExe, string script, string htmlPath, string workDir)
        {
            return Task.Run(() =>
            {
                var startInfo = new ProcessStartInfo(pythonExe, "\"" + script + "\" \"" + htmlPath + "\"")
                {
                    WorkingDirectory = workDir,
                    WindowStyle = ProcessWindowStyle.Hidden
                };
                using (Process process = Process.Start(startInfo))
                {
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                    {
                        throw new InvalidOperationException(Path.GetFileName(script) + " failed with exit code " + process.ExitCode);
                    }
                }
                return Path.ChangeExtension(htmlPath, ".html");
            });
        }
    }
}
