namespace PassiveControllerEntities
{
    /// <summary>
    /// NOT_SET is 0, so it is distinct from NO_ERROR.
    /// </summary>
    public enum CalibratorAverageErrorCode
    {
        NOT_SET,
        NO_ERROR,
        INCORRECT_STAGE,
        FILE_NOT_FOUND,
        CURRENT_NOT_FOUND,
        SAMPLE_COUNT_ERROR,
        MISSING_SCALAR_ERROR,
        PARSE_ERROR,

        // Other names that AverageCalReader uses for the values above.
        OK = NO_ERROR,
        XMLError = PARSE_ERROR,
        MissingCalibrationData = MISSING_SCALAR_ERROR,
        WrongCalibrationSampleCount = SAMPLE_COUNT_ERROR,
        RatingDoesNotExist = CURRENT_NOT_FOUND,
        // Names CommonCalibrationController uses.
        NONE = NO_ERROR,
        AVERAGE_CAL_FILE_MISSING = FILE_NOT_FOUND,
        // Names the unit calibration form's scalar range check uses.
        GOOD = NO_ERROR,
        NOT_ENOUGH_DATA = SAMPLE_COUNT_ERROR,
        PARSE_FAILED = PARSE_ERROR,
        NO_DATA = FILE_NOT_FOUND,
        NOT_FOUND = MISSING_SCALAR_ERROR,
        NULL_INPUT = CURRENT_NOT_FOUND,
    }

    /// <summary>
    /// NO_ERROR is 0.
    /// </summary>
    public enum CalibratorErrorCode
    {
        NO_ERROR,
        COM_ERROR,
        COMMAND_TIMEOUT,
        STATUS_OPEN_MODE,
        INVALID_STATE_BRANCH,
        NO_PCB_CAL,
        UNSPECIFIED_ERROR,
        INVALID_MODEL_PARSE,
        FAILED_PARAMETER_TABLE_LOAD,
        NOT_DONE_WRITE_RATINGS_TABLES,
        /// <summary>
        /// The chosen rating is not in the loaded parameter table (calibrator).
        /// </summary>
        ERROR_INVALID_RATING_NAME = 10,
        /// <summary>
        /// The controller reports a magnetics calibration already running (calibrator).
        /// </summary>
        ERROR_CANNOT_ENTER_CALMODEFROMSUS = 11,

        // Other names that calibrator.cs uses for the values above.
        ERROR_NONE = NO_ERROR,
        ERROR_TIMEOUT_REENTERING_RUNMODE = COMMAND_TIMEOUT,
        ERROR_INPUTCONTACTOR_NOT_OPENED = STATUS_OPEN_MODE,
        ERROR_NOT_IN_CORRECT_STAGE = INVALID_STATE_BRANCH,
        ERROR_INVALID_INPUTMODEL = INVALID_MODEL_PARSE,
        ERROR_CONCURRENT_PARAMETER_TABLE_NOT_LOADED = FAILED_PARAMETER_TABLE_LOAD,
        ERROR_WRITING_RATING_TABLE = NOT_DONE_WRITE_RATINGS_TABLES,

        // Names KitCalibrationController uses for the values above.
        OK = NO_ERROR,
        UndefinedError = UNSPECIFIED_ERROR,
        CalibrationFailed = NO_PCB_CAL,
        SafeState = STATUS_OPEN_MODE,
        BadState = INVALID_STATE_BRANCH,
    }
}
