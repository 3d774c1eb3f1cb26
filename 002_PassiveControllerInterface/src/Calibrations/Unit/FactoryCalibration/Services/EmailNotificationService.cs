/*
 * Turns an exception into a crash report and emails it as HTML. CreateCrashInfoFromException
 * gathers the exception details, the assembly version, the environment, and a method, class and
 * module parsed from the first usable stack-trace entry. SendCrashNotificationEmail then builds a
 * subject tagged with the severity and a styled HTML body from that CrashInfo and passes both to
 * the mail helper. A null crash record is reported through the returned EmailResult, not thrown.
 * Sections with no data are left out of the body.
 */
using HGA_Test_Utility.Model;
using PassiveControllerLogic;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace PassiveControllerInterface.Calibrations.Unit.FactoryCalibration.Services
{
    /// <summary>
    /// Service for sending crash notifications via email
    /// </summary>
    public static class EmailNotificationService
    {
        /// <summary>
        /// Sends a crash notification email to the development team
        /// </summary>
        /// <param name="crashInfo">Crash information</param>
        /// <param name="recipientEmail">Email address to send notification to</param>
        /// <param name="config">Email configuration (uses default if not provided)</param>
        /// <returns>EmailResult indicating success or failure</returns>
        public static EmailResult SendCrashNotificationEmail(CrashInfo crashInfo, string recipientEmail, EmailConfiguration config = null)
        {
            // A missing crash record becomes a failed result with a message, so callers only ever
            // need to check the returned result.
            if (crashInfo == null)
            {
                return new EmailResult
                {
                    Success = false,
                    ErrorMessage = "Crash information cannot be null."
                };
            }

            // Generate email subject and body
            string subject = GenerateCrashEmailSubject(crashInfo);
            // The body is full HTML, which the helper always sends as HTML; the call below passes
            // no CC and no attachment. With no config given, the Email setting (app.json) is used.
            string body = GenerateCrashEmailBody(crashInfo);

            // Use OutlookHelper to send the email with HTML body
            var result = OutlookHelper.SendEmail(
                toAddress: recipientEmail,
                subject: subject,
                body: body,
                ccAddresses: null,
                includeCrashReports: false,
                config: config ?? ConfigService.LoadConfig().Email ?? new EmailConfiguration());

            // The helper's result is returned as it is, so send failures show up only in this
            // value.
            return result;
        }

        /// <summary>
        /// Creates CrashInfo from an exception and application context
        /// </summary>
        /// <param name="exception">The exception that caused the crash</param>
        /// <param name="applicationName">Name of the application</param>
        /// <param name="severity">Crash severity level</param>
        /// <param name="recentActions">List of recent user actions</param>
        /// <returns>CrashInfo object populated with exception details</returns>
        public static CrashInfo CreateCrashInfoFromException(
            Exception exception,
            string applicationName,
            CrashSeverity severity = CrashSeverity.High,
            List<string> recentActions = null)
        {
            // "Unknown" stays as the version if the lookup throws or the version is null.
            string appVersion = "Unknown";
            try
            {
                // The executing assembly is the one that contains this service, so its version is
                // reported even when another assembly started the app.
                var assembly = System.Reflection.Assembly.GetExecutingAssembly();
                if (assembly.GetName().Version != null)
                {
                    appVersion = assembly.GetName().Version.ToString();
                }
            }
            catch
            {
                // If we can't get version, continue with "Unknown"
            }

            // A null exception throws at the first use of its members here; every other missing
            // value gets a fallback text.
            return new CrashInfo
            {
                ApplicationName = applicationName,
                ApplicationVersion = appVersion,
                CrashTime = DateTime.Now,
                ExceptionType = exception.GetType().Name,
                ExceptionMessage = exception.Message,
                StackTrace = exception.StackTrace ?? "No stack trace available",
                MethodName = ExtractMethodFromStackTrace(exception.StackTrace),
                ClassName = ExtractClassFromStackTrace(exception.StackTrace),
                ModuleName = ExtractModuleFromStackTrace(exception.StackTrace),
                Severity = severity,
                UserName = Environment.UserName,
                MachineName = Environment.MachineName,
                OperatingSystem = Environment.OSVersion.ToString(),
                RecentActions = recentActions ?? new List<string>(),
                AdditionalData = new Dictionary<string, string>
                {
                    { "InnerException", exception.InnerException?.Message ?? "None" },
                    { "Source", exception.Source ?? "Unknown" },
                    { "HelpLink", exception.HelpLink ?? "None" }
                }
            };
        }

        #region Private Helper Methods

        private static string GenerateCrashEmailSubject(CrashInfo crashInfo)
        {
            // Severities without a named arm fall to the generic ALERT tag, so the subject always
            // has a prefix.
            string severityPrefix = crashInfo.Severity switch
            {
                CrashSeverity.Critical => "[CRITICAL]",
                CrashSeverity.High => "[HIGH]",
                CrashSeverity.Medium => "[MEDIUM]",
                CrashSeverity.Low => "[LOW]",
                _ => "[ALERT]"
            };

            // Example: High severity, an application named "App", a NullReferenceException and ID
            // 1a2b3c4d give "[HIGH] Crash Alert - App | NullReferenceException | ID: 1a2b3c4d".
            return $"{severityPrefix} Crash Alert - {crashInfo.ApplicationName} | {crashInfo.ExceptionType} | ID: {crashInfo.CrashId}";
        }

        private static string GenerateCrashEmailBody(CrashInfo crashInfo)
        {
            var htmlBody = new StringBuilder();

            htmlBody.AppendLine("<!DOCTYPE html>");
            htmlBody.AppendLine("<html><head>");
            htmlBody.AppendLine("<style>");
            // The styles are embedded in the document because the body is sent as a self-contained
            // HTML message.
            htmlBody.AppendLine("body { font-family: 'Segoe UI', Tahoma, Geneva, Verdana, sans-serif; margin: 0; padding: 20px; background-color: #f5f5f5; }");
            htmlBody.AppendLine(".container { max-width: 800px; margin: 0 auto; background-color: white; border-radius: 8px; box-shadow: 0 2px 10px rgba(0,0,0,0.1); overflow: hidden; }");
            htmlBody.AppendLine(".header { background: linear-gradient(135deg, #667eea 0%, #764ba2 100%); color: white; padding: 30px; text-align: center; }");
            // The severity rules follow the .header rule and have the same specificity, so their
            // gradient replaces the default header background when both classes are on the header.
            htmlBody.AppendLine(".severity-critical { background: linear-gradient(135deg, #ff416c 0%, #ff4b2b 100%); }");
            htmlBody.AppendLine(".severity-high { background: linear-gradient(135deg, #ff9a9e 0%, #fecfef 100%); }");
            htmlBody.AppendLine(".severity-medium { background: linear-gradient(135deg, #ffecd2 0%, #fcb69f 100%); }");
            htmlBody.AppendLine(".severity-low { background: linear-gradient(135deg, #a8edea 0%, #fed6e3 100%); }");
            htmlBody.AppendLine(".content { padding: 30px; }");
            htmlBody.AppendLine(".section { margin-bottom: 25px; }");
            htmlBody.AppendLine(".section-title { font-size: 18px; font-weight: bold; color: #333; margin-bottom: 10px; border-bottom: 2px solid #667eea; padding-bottom: 5px; }");
            htmlBody.AppendLine(".info-table { width: 100%; border-collapse: collapse; margin-bottom: 20px; }");
            htmlBody.AppendLine(".info-table td { padding: 12px; border: 1px solid #ddd; vertical-align: top; }");
            htmlBody.AppendLine(".info-table .label { font-weight: bold; background-color: #f8f9fa; width: 30%; }");
            htmlBody.AppendLine(".info-table .value { word-break: break-all; }");
            htmlBody.AppendLine(".code-block { background-color: #f8f8f8; border: 1px solid #ddd; border-radius: 5px; padding: 15px; font-family: 'Consolas', monospace; font-size: 12px; overflow-x: auto; white-space: pre-wrap; }");
            htmlBody.AppendLine(".footer { background-color: #f8f9fa; padding: 20px; text-align: center; color: #666; font-size: 12px; }");
            htmlBody.AppendLine("</style>");
            htmlBody.AppendLine("</head><body>");

            // The class name is built from the enum name in lower case, so High becomes
            // "severity-high" and matches a rule above. A name with no matching rule keeps the
            // default header gradient.
            string severityClass = $"severity-{crashInfo.Severity.ToString().ToLower()}";

            htmlBody.AppendLine("<div class=\"container\">");
            htmlBody.AppendLine($"<div class=\"header {severityClass}\">");
            htmlBody.AppendLine("<h1>Application Crash Alert</h1>");
            htmlBody.AppendLine($"<h2>{crashInfo.ApplicationName}</h2>");
            htmlBody.AppendLine($"<p>Crash ID: {crashInfo.CrashId} | Severity: {crashInfo.Severity}</p>");
            htmlBody.AppendLine("</div>");

            htmlBody.AppendLine("<div class=\"content\">");

            // Crash Summary
            htmlBody.AppendLine("<div class=\"section\">");
            htmlBody.AppendLine("<div class=\"section-title\">Crash Summary</div>");
            htmlBody.AppendLine("<table class=\"info-table\">");
            htmlBody.AppendLine($"<tr><td class=\"label\">Application:</td><td class=\"value\">{crashInfo.ApplicationName}</td></tr>");
            htmlBody.AppendLine($"<tr><td class=\"label\">Version:</td><td class=\"value\">{crashInfo.ApplicationVersion}</td></tr>");
            // Crash time is the local time recorded when the CrashInfo was created, and is shown
            // in 24-hour format.
            htmlBody.AppendLine($"<tr><td class=\"label\">Crash Time:</td><td class=\"value\">{crashInfo.CrashTime:yyyy-MM-dd HH:mm:ss}</td></tr>");
            htmlBody.AppendLine($"<tr><td class=\"label\">Exception Type:</td><td class=\"value\">{crashInfo.ExceptionType}</td></tr>");
            htmlBody.AppendLine($"<tr><td class=\"label\">Method:</td><td class=\"value\">{crashInfo.MethodName}</td></tr>");
            htmlBody.AppendLine($"<tr><td class=\"label\">Class:</td><td class=\"value\">{crashInfo.ClassName}</td></tr>");
            htmlBody.AppendLine("</table>");
            htmlBody.AppendLine("</div>");

            // Environment Details
            htmlBody.AppendLine("<div class=\"section\">");
            htmlBody.AppendLine("<div class=\"section-title\">Environment Details</div>");
            htmlBody.AppendLine("<table class=\"info-table\">");
            htmlBody.AppendLine($"<tr><td class=\"label\">User:</td><td class=\"value\">{crashInfo.UserName}</td></tr>");
            htmlBody.AppendLine($"<tr><td class=\"label\">Machine:</td><td class=\"value\">{crashInfo.MachineName}</td></tr>");
            htmlBody.AppendLine($"<tr><td class=\"label\">OS:</td><td class=\"value\">{crashInfo.OperatingSystem}</td></tr>");
            htmlBody.AppendLine($"<tr><td class=\"label\">Module:</td><td class=\"value\">{crashInfo.ModuleName}</td></tr>");
            htmlBody.AppendLine("</table>");
            htmlBody.AppendLine("</div>");

            // Exception Message
            htmlBody.AppendLine("<div class=\"section\">");
            htmlBody.AppendLine("<div class=\"section-title\">Exception Message</div>");
            // The message and stack trace are HTML-encoded, so angle brackets in generic type
            // names show as text and do not break the markup.
            htmlBody.AppendLine($"<div class=\"code-block\">{System.Net.WebUtility.HtmlEncode(crashInfo.ExceptionMessage)}</div>");
            htmlBody.AppendLine("</div>");

            // Stack Trace
            htmlBody.AppendLine("<div class=\"section\">");
            htmlBody.AppendLine("<div class=\"section-title\">Stack Trace</div>");
            htmlBody.AppendLine($"<div class=\"code-block\">{System.Net.WebUtility.HtmlEncode(crashInfo.StackTrace)}</div>");
            htmlBody.AppendLine("</div>");

            // Recent Actions (if available)
            if (crashInfo.RecentActions.Any())
            {
                htmlBody.AppendLine("<div class=\"section\">");
                htmlBody.AppendLine("<div class=\"section-title\">Recent User Actions</div>");
                htmlBody.AppendLine("<ul>");
                foreach (var action in crashInfo.RecentActions)
                {
                    // Each action is encoded on its own and shown as a bullet in the order it was
                    // recorded.
                    htmlBody.AppendLine($"<li>{System.Net.WebUtility.HtmlEncode(action)}</li>");
                }
                htmlBody.AppendLine("</ul>");
                htmlBody.AppendLine("</div>");
            }

            // Additional Data
            if (crashInfo.AdditionalData.Any())
            {
                htmlBody.AppendLine("<div class=\"section\">");
                htmlBody.AppendLine("<div class=\"section-title\">Additional Information</div>");
                htmlBody.AppendLine("<table class=\"info-table\">");
                foreach (var data in crashInfo.AdditionalData)
                {
                    // Both key and value are encoded; entries appear in the dictionary's
                    // enumeration order.
                    htmlBody.AppendLine($"<tr><td class=\"label\">{System.Net.WebUtility.HtmlEncode(data.Key)}:</td><td class=\"value\">{System.Net.WebUtility.HtmlEncode(data.Value)}</td></tr>");
                }
                htmlBody.AppendLine("</table>");
                htmlBody.AppendLine("</div>");
            }

            // This closes the content div, so the footer after it sits outside the padded area but
            // inside the container.
            htmlBody.AppendLine("</div>");

            htmlBody.AppendLine("<div class=\"footer\">");
            // This timestamp is taken when the body is built, so it can differ from the crash time
            // shown above.
            htmlBody.AppendLine($"<p>This crash report was generated automatically at {DateTime.Now:yyyy-MM-dd HH:mm:ss}</p>");
            htmlBody.AppendLine("<p>Please investigate this issue promptly to ensure application stability.</p>");
            htmlBody.AppendLine("</div>");
            htmlBody.AppendLine("</div>");

            htmlBody.AppendLine("</body></html>");

            return htmlBody.ToString();
        }

        private static string ExtractMethodFromStackTrace(string stackTrace)
        {
            // Null or empty input returns the same "Unknown" used when no entry can be parsed.
            if (string.IsNullOrEmpty(stackTrace)) return "Unknown";

            // Splitting on '\n' alone leaves a trailing '\r' on Windows lines. That does not
            // matter here, because only the text before the first parenthesis is used.
            var lines = stackTrace.Split('\n');
            foreach (var line in lines)
            {
                // Only the first entry that starts with "at " and has a parenthesis after it is
                // used; that entry is usually the innermost frame where the exception was thrown.
                if (line.Trim().StartsWith("at "))
                {
                    // Extract method name from stack trace line
                    // Format: "at ClassName.MethodName(parameters)"
                    int atIndex = line.IndexOf("at ") + 3;
                    int parenIndex = line.IndexOf('(');
                    if (parenIndex > atIndex)
                    {
                        // Example: "   at Ns.Cls.Run(Int32 x)" gives "Ns.Cls.Run", and the text
                        // after the last dot is "Run".
                        string methodWithClass = line.Substring(atIndex, parenIndex - atIndex);
                        int lastDotIndex = methodWithClass.LastIndexOf('.');
                        if (lastDotIndex > 0 && methodWithClass[lastDotIndex - 1] == '.') lastDotIndex--;
                        if (lastDotIndex > 0)
                        {
                            return methodWithClass.Substring(lastDotIndex + 1);
                        }
                        // With no dot before the parenthesis, the whole text is returned as the
                        // method name.
                        return methodWithClass;
                    }
                }
            }

            return "Unknown";
        }

        private static string ExtractClassFromStackTrace(string stackTrace)
        {
            if (string.IsNullOrEmpty(stackTrace)) return "Unknown";

            var lines = stackTrace.Split('\n');
            foreach (var line in lines)
            {
                if (line.Trim().StartsWith("at "))
                {
                    // Extract class name from stack trace line
                    // Format: "at ClassName.MethodName(parameters)"
                    int atIndex = line.IndexOf("at ") + 3;
                    int parenIndex = line.IndexOf('(');
                    if (parenIndex > atIndex)
                    {
                        string methodWithClass = line.Substring(atIndex, parenIndex - atIndex);
                        int lastDotIndex = methodWithClass.LastIndexOf('.');
                        if (lastDotIndex > 0 && methodWithClass[lastDotIndex - 1] == '.') lastDotIndex--;
                        if (lastDotIndex > 0)
                        {
                            // Using the same example, cutting at the last dot leaves "Ns.Cls", and
                            // the text after that result's last dot gives the class "Cls".
                            string className = methodWithClass.Substring(0, lastDotIndex);
                            int classLastDotIndex = className.LastIndexOf('.');
                            if (classLastDotIndex > 0)
                            {
                                return className.Substring(classLastDotIndex + 1);
                            }
                            // A name with no namespace, such as "Cls.Run", returns "Cls" directly.
                            return className;
                        }
                    }
                }
            }

            return "Unknown";
        }

        private static string ExtractModuleFromStackTrace(string stackTrace)
        {
            if (string.IsNullOrEmpty(stackTrace)) return "Unknown";

            var lines = stackTrace.Split('\n');
            foreach (var line in lines)
            {
                // Only an entry that has both " in " and ".dll" is considered; entries that only
                // give a source-file path are skipped.
                if (line.Contains(" in ") && line.Contains(".dll"))
                {
                    // Extract module name from the last " in " segment ending in .dll
                    int startIndex = line.LastIndexOf(" in ");
                    if (startIndex > 0)
                    {
                        int moduleStart = startIndex + 4; // Skip " in "
                        // If ".dll" does not occur after the last " in ", IndexOf returns -1, so
                        // dllEnd becomes 3. That fails the check below, and the search moves on to
                        // the next entry.
                        int dllEnd = line.IndexOf(".dll", moduleStart) + 4; // Include .dll
                        if (dllEnd > moduleStart)
                        {
                            // Any folder part is removed; for example " in C:\libs\Lib.dll" gives
                            // "Lib.dll".
                            return Path.GetFileName(line.Substring(moduleStart, dllEnd - moduleStart));
                        }
                    }
                }
            }

            return "Unknown";
        }

        #endregion
    }
}
