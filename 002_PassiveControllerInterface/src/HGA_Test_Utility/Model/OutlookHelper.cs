/*
 * Sends HTML email through SmtpClient using the server, port, sender, credentials and SSL flag
 * from an EmailConfiguration, and separately probes Outlook through COM. The short SendEmail
 * overload and SendEmailAsync fill in a default EmailConfiguration and hand off to the full
 * overload. That overload validates input, builds the message, optionally attaches a crash report,
 * sends it, and turns every failure into an EmailResult instead of throwing. The two Outlook
 * checks share no state with sending: one creates the Outlook class from a fixed CLSID, the other
 * attaches to a running instance and counts its accounts. Every COM object they obtain is released
 * in a finally block.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Application = Microsoft.Office.Interop.Outlook.Application;
using NameSpace = Microsoft.Office.Interop.Outlook.NameSpace;

namespace HGA_Test_Utility.Model
{
    /// <summary>
    /// Helper class for Outlook email functionality using System.Net.Mail with SMTP.
    /// Provides methods for checking Outlook installation, signed-in status, and sending emails.
    /// </summary>
    public static class OutlookHelper
    {
        /// <summary>
        /// Fixed COM class ID that IsOutlookInstalled turns into a type and instantiates.
        /// </summary>
        private const string OUTLOOK_APPLICATION_CLSID = "0006F03A-0000-0000-C000-000000000046";
        /// <summary>
        /// Process name without the .exe extension, which is the form Process.GetProcessesByName
        /// expects.
        /// </summary>
        private const string OUTLOOK_PROCESS_NAME = "OUTLOOK";
        /// <summary>
        /// Namespace type requested from the running Outlook application in IsOutlookSignedIn.
        /// </summary>
        private const string MAPI_NAMESPACE = "MAPI";

        /// <summary>
        /// Checks if Microsoft Outlook is installed on the system by attempting to instantiate the Outlook COM object.
        /// This method is safe to call even if Outlook is not running as it uses the COM registration to check for installation.
        /// </summary>
        /// <returns>True if Outlook is installed and accessible; otherwise, false.</returns>
        public static bool IsOutlookInstalled()
        {
            // Declared outside the try so the finally block can release whatever instance was
            // created, even after the return value has been chosen.
            object outlookApp = null;
            try
            {
                var outlookType = Type.GetTypeFromCLSID(new Guid(OUTLOOK_APPLICATION_CLSID));
                if (outlookType == null) return false;
                
                // Creating an instance is the actual test; any failure here lands in the catch
                // blocks and yields false.
                outlookApp = Activator.CreateInstance(outlookType);
                return true;
            }
            catch (COMException)
            {
                // Both catches give the same answer: any error means Outlook is reported as not
                // installed.
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Only a created instance is released, and the COM reference is dropped before the
                // method returns, whether the result is true or false.
                if (outlookApp != null)
                {
                    Marshal.ReleaseComObject(outlookApp);
                }
            }
        }

        /// <summary>
        /// Checks if Outlook is currently running and has an active signed-in session.
        /// This method verifies both the Outlook process is running and that there are active accounts configured.
        /// </summary>
        /// <returns>True if Outlook is running and has an active session; otherwise, false.</returns>
        public static bool IsOutlookSignedIn()
        {
            // This cheap process check runs first. When no Outlook process is running there is no
            // active object to attach to, so the COM call is skipped.
            if (!Process.GetProcessesByName(OUTLOOK_PROCESS_NAME).Any()) return false;
            
            Application outlookApp = null;
            NameSpace outlookSession = null;
            try
            {
                // Attaches to the already running instance through the running object table rather
                // than starting a new one; this throws COMException if no instance is registered
                // there.
                outlookApp = (Application)Marshal.GetActiveObject("Outlook.Application");
                outlookSession = outlookApp.GetNamespace(MAPI_NAMESPACE);
                // Signed in means at least one account exists in the session, so a profile with
                // zero accounts gives false.
                return outlookApp.Session.Accounts.Count > 0;
            }
            catch (COMException)
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Released in reverse order of acquisition: the namespace before the application.
                if (outlookSession != null)
                {
                    Marshal.ReleaseComObject(outlookSession);
                }
                if (outlookApp != null)
                {
                    Marshal.ReleaseComObject(outlookApp);
                }
            }
        }

        /// <summary>
        /// Uses a freshly built EmailConfiguration, so the defaults from its property initializers
        /// apply and no credentials are set.
        /// </summary>
        public static EmailResult SendEmail(string toAddress, string subject, string body, 
                                          string ccAddresses = null, bool includeCrashReports = false)
        {
            var config = new EmailConfiguration();
            return SendEmail(toAddress, subject, body, ccAddresses, includeCrashReports, config);
        }

        public static EmailResult SendEmail(string toAddress, string subject, string body, 
                                          string ccAddresses, bool includeCrashReports, EmailConfiguration config)
        {
            // Validation failures come back as an EmailResult with Success false and no Exception,
            // rather than as thrown exceptions.
            if (string.IsNullOrWhiteSpace(toAddress))
            {
                return new EmailResult 
                { 
                    Success = false, 
                    ErrorMessage = "Recipient address cannot be null or empty." 
                };
            }
            
            if (config == null)
            {
                return new EmailResult 
                { 
                    Success = false, 
                    ErrorMessage = "Email configuration cannot be null." 
                };
            }
            
            try
            {
                // Both the client and the message are disposed when the using blocks end, whether
                // Send returns or throws.
                using (var smtpClient = new SmtpClient(config.SmtpServer, config.Port))
                {
                    smtpClient.EnableSsl = config.EnableSsl;
                    
                    // Apply authentication if credentials provided
                    if (!string.IsNullOrEmpty(config.Username) && !string.IsNullOrEmpty(config.Password))
                    {
                        // Credentials are set only when both username and password are non-empty;
                        // if either is missing, the client keeps its default and sends without
                        // them.
                        smtpClient.Credentials = new NetworkCredential(config.Username, config.Password);
                    }
                    
                    using (var mailMessage = new MailMessage())
                    {
                        // An invalid FromAddress throws FormatException here, which ends up as a
                        // General Error result.
                        mailMessage.From = new MailAddress(config.FromAddress);
                        mailMessage.Subject = subject ?? string.Empty;
                        mailMessage.Body = body ?? string.Empty;
                        // The body is sent as HTML, so callers must supply markup for formatting
                        // such as line breaks.
                        mailMessage.IsBodyHtml = true;
                        // MailAddressCollection.Add accepts a comma-separated list, so one string
                        // can name several recipients.
                        mailMessage.To.Add(toAddress);

                        // CC addresses are separated by semicolons
                        if (!string.IsNullOrWhiteSpace(ccAddresses))
                        {
                            var ccList = ccAddresses.Split(';')
                                                    .Where(address => !string.IsNullOrWhiteSpace(address))
                                                    .Select(address => address.Trim());
                            foreach (var ccAddress in ccList)
                            {
                                mailMessage.CC.Add(ccAddress);
                            }
                        }

                        if (includeCrashReports)
                        {
                            // Attachments are added before sending, and a missing file or bad
                            // directory never stops the send.
                            AddCrashReportAttachments(mailMessage, config.CrashReportDirectory);
                        }

                        smtpClient.Send(mailMessage);
                    }
                }

                // Reached only after Send returned without throwing.
                return new EmailResult { Success = true };
            }
            catch (SmtpException ex)
            {
                // An SmtpException from Send is set apart from other failures by its SMTP Error
                // prefix, and the exception object is returned for the caller to inspect.
                return new EmailResult
                {
                    Success = false,
                    ErrorMessage = "SMTP Error: " + ex.Message,
                    Exception = ex
                };
            }
            catch (Exception ex)
            {
                // Everything else, such as a malformed To or CC address, gets the General Error
                // prefix.
                return new EmailResult
                {
                    Success = false,
                    ErrorMessage = "General Error: " + ex.Message,
                    Exception = ex
                };
            }
        }

        /// <summary>
        /// Runs the synchronous send on a thread pool thread so the calling thread is not blocked.
        /// A null config becomes the default EmailConfiguration here, whereas the full overload
        /// rejects null.
        /// </summary>
        public static async Task<EmailResult> SendEmailAsync(string toAddress, string subject, string body,
                                                           string ccAddresses = null, bool includeCrashReports = false,
                                                           EmailConfiguration config = null)
        {
            return await Task.Run(() => SendEmail(toAddress, subject, body, ccAddresses, 
                                                includeCrashReports, config ?? new EmailConfiguration()));
        }

        /// <summary>
        /// Add crash report files as email attachments
        /// </summary>
        /// <param name="mailMessage">MailMessage to add attachments to</param>
        /// <param name="crashReportDirectory">Directory containing crash report files</param>
        private static void AddCrashReportAttachments(MailMessage mailMessage, string crashReportDirectory)
        {
            // A null or invalid directory makes Path.Combine throw, and the catch below absorbs
            // it.
            try
            {
                // Look for CrashReport.html in the configured directory
                var crashReportHtmlPath = System.IO.Path.Combine(crashReportDirectory, "CrashReport.html");
                
                // Only a file named CrashReport.html is attached. Other files in the directory are
                // ignored, and a missing file adds nothing.
                if (System.IO.File.Exists(crashReportHtmlPath))
                {
                    // The Attachment keeps the file open until the MailMessage is disposed by the
                    // caller's using block.
                    mailMessage.Attachments.Add(new Attachment(crashReportHtmlPath));
                }
            }
            catch (Exception)
            {
                // Missing or unreadable crash reports do not stop the email
            }
        }
    }
}
