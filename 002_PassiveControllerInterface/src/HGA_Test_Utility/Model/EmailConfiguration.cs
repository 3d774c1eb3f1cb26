namespace HGA_Test_Utility.Model
{
    /// <summary>
    /// Configuration settings for email sending functionality
    /// </summary>
    public class EmailConfiguration
    {
        /// <summary>
        /// SMTP server for sending email notifications
        /// </summary>
        public string SmtpServer { get; set; } = "mail.smtp2go.com";
        
        /// <summary>
        /// SMTP server port (default: 2525 for SMTP2GO)
        /// </summary>
        public int Port { get; set; } = 2525;
        
        /// <summary>
        /// From address for sent emails
        /// </summary>
        public string FromAddress { get; set; } = "syslog@pqstation.example";
        
        /// <summary>
        /// Username for SMTP authentication
        /// </summary>
        public string Username { get; set; }
        
        /// <summary>
        /// Password for SMTP authentication
        /// </summary>
        public string Password { get; set; }
        
        /// <summary>
        /// Enable SSL/TLS encryption for SMTP connection
        /// </summary>
        public bool EnableSsl { get; set; } = true;
        
        /// <summary>
        /// Directory location for crash report files
        /// </summary>
        public string CrashReportDirectory { get; set; } = @"C:\PQvisionCrashLogs";
    }
}
