/*
 * Maps each CalibratorAverageErrorCode to a message describing how an average calibration ended.
 */
namespace PassiveControllerEntities 
{
    public static class ErrorCodeRead
    {
        public static string CalibratorAverageErrorCodeStringGet(CalibratorAverageErrorCode code)
        {
            switch(code)
            {
                case CalibratorAverageErrorCode.NO_ERROR:
                    return "Average calibration completed successfully.";
                case CalibratorAverageErrorCode.FILE_NOT_FOUND:
                    return "No Average Cal Data available for this filter.";
                case CalibratorAverageErrorCode.CURRENT_NOT_FOUND:
                    return "Current rating was not found in Average Calibration Data.";
                case CalibratorAverageErrorCode.SAMPLE_COUNT_ERROR:
                    return "Not big enough of a sample size for Average Cal to be calculated.";
                case CalibratorAverageErrorCode.MISSING_SCALAR_ERROR:
                    return "Average Calibration scalars were not found";
                case CalibratorAverageErrorCode.PARSE_ERROR:
                    return "Failed to read file.";
                // Any value without its own case, including integers cast outside the enum, gets
                // this generic text.
                default:
                    return "Average calibration failed with unknown error code.";
            }
        }
    }
}
