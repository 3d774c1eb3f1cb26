using System;

namespace HGA_Test_Utility.Model
{
    /// <summary>
    /// Result object returned by email sending operations
    /// </summary>
    public class EmailResult
    {
        /// <summary>
        /// Indicates whether the email was sent successfully
        /// </summary>
        public bool Success { get; set; }
        
        /// <summary>
        /// Error message if email send failed
        /// </summary>
        public string ErrorMessage { get; set; }
        
        /// <summary>
        /// Exception that occurred during send attempt (if any)
        /// </summary>
        public Exception Exception { get; set; }
    }
}
