/*
 * Numbers error outcomes from 0 (unknown) to 12 (no error).
 */
namespace PassiveControllerData
{
    public enum ExceptionResponses
    {
        UNKNOWN = 0,
        ILLEGAL_FUNCTION = 1,
        ILLEGAL_DATA_ADDRESS = 2,
        ILLEGAL_DATA_VALUE = 3,
        SLAVE_DEVICE_FAILURE = 4,
        ACKNOWLEDGE = 5,
        SLAVE_DEVICE_BUSY = 6,
        NEGATIVE_ACKNOWLEDGE = 7,
        MEMORY_PARITY_ERROR = 8,
        GATEWAY_PATH_UNAVAILBLE = 10,
        GATEWAY_TARGET_DEVICE_FAILED_TO_RESPOND = 11,
        NO_ERROR = 12,
        /// <summary>
        /// Success is another name for NO_ERROR, so both parse to 12, and ToString of 12 may return
        /// either name.
        /// </summary>
        Success = NO_ERROR
    }
}
