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
        PARSE_ERROR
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
        NOT_DONE_WRITE_RATINGS_TABLES
    }
}
