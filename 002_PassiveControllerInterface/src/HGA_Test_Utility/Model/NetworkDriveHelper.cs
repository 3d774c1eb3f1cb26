/*
 * Decides whether a directory, typically on a network share, can be both written and read. It does
 * this by creating a uniquely named temporary file, writing a short text to it, reading it back
 * and deleting it. The public overloads reject a blank path and delegate to the private check.
 * That check maps the exception type it meets to a DriveErrorCodes value and puts the exception
 * text into errorDetails. Success means one small file was written and read back; nothing is
 * timed.
 */
using System;
using System.IO;

namespace HGA_Test_Utility.Model
{
    /// <summary>
    /// Provides utility methods for testing network drive connectivity and accessibility
    /// </summary>
    public static class NetworkDriveHelper
    {
        /// <summary>
        /// Tests whether a network drive is accessible with read/write performance testing
        /// </summary>
        /// <param name="drivePath">Path to test for network connectivity</param>
        /// <param name="errorDetails">Additional error information if connection fails</param>
        /// <returns>DriveErrorCodes indicating the result of network connectivity test</returns>
        public static DriveErrorCodes IsNetworkDriveAccessible(string drivePath, out string errorDetails)
        {
            // Assigned first because an out parameter must be set on every path, including the
            // early return below.
            errorDetails = string.Empty;
            
            if (string.IsNullOrWhiteSpace(drivePath))
            {
                errorDetails = "Drive path cannot be null or empty.";
                // An empty or whitespace path is reported with the generic Exception code rather
                // than IOException.
                return DriveErrorCodes.Exception;
            }

            try
            {
                return CheckReadWriteAccess(drivePath, out errorDetails);
            }
            catch (Exception ex)
            {
                errorDetails = ex.ToString();
                return DriveErrorCodes.Exception;
            }
        }

        /// <summary>
        /// Tests whether a network drive is accessible with read/write performance testing
        /// </summary>
        /// <param name="drivePath">Path to test for network connectivity</param>
        /// <returns>DriveErrorCodes indicating the result of network connectivity test</returns>
        public static DriveErrorCodes IsNetworkDriveAccessible(string drivePath)
        {
            // Discards the details, so callers get only the code.
            return IsNetworkDriveAccessible(drivePath, out _);
        }

        private static DriveErrorCodes CheckReadWriteAccess(string path, out string errorDetails)
        {
            errorDetails = string.Empty;
            // Stays null until the name is built, so the finally block can tell whether a file may
            // have been created.
            string filePath = null;
            
            try
            {
                // First check if we can access the directory at all
                if (!Directory.Exists(path))
                {
                    errorDetails = $"Directory does not exist: {path}";
                    // Directory.Exists also returns false when the caller lacks permission to see
                    // the path, so an unreadable share lands here too, with the IOException code.
                    return DriveErrorCodes.IOException;
                }

                // Try to create a temp file and perform basic read/write operations
                filePath = Path.Combine(path, $"testfile_{Guid.NewGuid():N}.tmp");

                // Test write access
                File.WriteAllText(filePath, "accessibility test");

                // Test read access
                File.ReadAllText(filePath);

                // All operations completed successfully
                return DriveErrorCodes.NoException;
            }
            catch (UnauthorizedAccessException ex)
            {
                // Access denied on the write or the read maps to its own code, and errorDetails
                // receives the full exception text including the stack trace.
                errorDetails = ex.ToString();
                return DriveErrorCodes.UnauthorizedAccessException;
            }
            catch (IOException ex)
            {
                // Covers I/O failures raised by the write or read, such as a lost network path or
                // a sharing violation.
                errorDetails = ex.ToString();
                return DriveErrorCodes.IOException;
            }
            catch (Exception ex)
            {
                errorDetails = ex.ToString();
                return DriveErrorCodes.Exception;
            }
            finally
            {
                // Clean up the temporary file
                if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
                {
                    // The finally runs after the return value is set, so cleanup happens on
                    // success and failure alike. Delete errors are swallowed so a leftover temp
                    // file never changes the code already chosen.
                    try
                    {
                        File.Delete(filePath);
                    }
                    catch
                    {
                        // Ignore cleanup errors since the main operation already completed
                    }
                }
            }
        }
    }
}
