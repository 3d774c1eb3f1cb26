/*
 * Numbers drive operation outcomes: one code per exception kind, plus NoException as 3.
 */
using System;

namespace HGA_Test_Utility.Model
{
    #region Enums/enumerations

    public enum DriveErrorCodes
    {
        UnauthorizedAccessException = 0,
        IOException = 1,
        Exception = 2,
        NoException = 3
    }

    #endregion
}
