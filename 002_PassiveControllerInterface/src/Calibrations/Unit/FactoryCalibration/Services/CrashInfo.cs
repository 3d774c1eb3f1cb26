/*
 * Holds the data gathered about one crash: exception details, the location parsed from the stack
 * trace, the machine and user, recent actions and extra key/value data. The email service fills it
 * and turns it into a report.
 */
using System;
using System.Collections.Generic;

namespace PassiveControllerInterface.Calibrations.Unit.FactoryCalibration.Services
{
    /// <summary>
    /// Enhanced crash information for calibration engine failures
    /// </summary>
    public class CrashInfo
    {
        public string ApplicationName { get; set; }
        public string ApplicationVersion { get; set; }
        public DateTime CrashTime { get; set; }
        public string ExceptionType { get; set; }
        public string ExceptionMessage { get; set; }
        public string StackTrace { get; set; }
        public string MethodName { get; set; }
        public string ClassName { get; set; }
        public string ModuleName { get; set; }
        public CrashSeverity Severity { get; set; }
        public string UserName { get; set; }
        public string MachineName { get; set; }
        public string OperatingSystem { get; set; }
        public Dictionary<string, string> AdditionalData { get; set; }
        public List<string> RecentActions { get; set; }
        public string CrashId { get; set; }

        public CrashInfo()
        {
            // The collections start empty rather than null, so report code can enumerate them
            // without checks.
            AdditionalData = new Dictionary<string, string>();
            RecentActions = new List<string>();
            // The short ID is the first 8 of the GUID's 32 hex digits without hyphens, for example
            // "1a2b3c4d". It is quick to quote in an email subject, though it is not guaranteed
            // unique.
            CrashId = Guid.NewGuid().ToString("N").Substring(0, 8);
        }
    }
}
