/*
 * Shared enumerations for the Modbus packet layer and for the channel indexing used by the trace
 * and spectrum tables.
 */
namespace PassiveControllerData
{
    /// <summary>
    /// Exception variants are the request code with the high bit set, as in the Modbus standard;
    /// for example, 0x03 becomes 0x83.
    /// </summary>
    public enum FunctionCodes
    {
        UNKNOWN = 0x00,
        READ_OUTPUT_COILS = 0x01,
        READ_INPUT_COILS = 0x02,
        READ_HOLDING_REGS = 0x03,
        READ_ANALOG_INPUT = 0x04,
        FORCE_SINGLE_COIL = 0x05,
        WRITE_HOLDING_REGS = 0x06,
        READ_OUTPUT_COILS_EXCEPTION = 0x81,
        READ_INPUT_COILS_EXCEPTION = 0x82,
        READ_HOLDING_REGS_EXCEPTION = 0x83,
        READ_ANALOG_INPUT_EXCEPTION = 0x84,
        FORCE_SINGLE_COIL_EXCEPTION = 0x85,
        WRITE_HOLDING_REGS_EXCEPTION = 0x86,
    }

    /// <summary>
    /// Codes 0x01 to 0x0B follow the Modbus exception codes; NO_ERROR is the value the polling code
    /// checks to accept a response that carries no exception.
    /// </summary>
    public enum ExceptionResponses
    {
        UNKNOWN = 0x00,
        ILLEGAL_FUNCTION = 0x01,
        ILLEGAL_DATA_ADDRESS = 0x02,
        ILLEGAL_DATA_VALUE = 0x03,
        SLAVE_DEVICE_FAILURE = 0x04,
        ACKNOWLEDGE = 0x05,
        SLAVE_DEVICE_BUSY = 0x06,
        NEGATIVE_ACKNOWLEDGE = 0x07,
        MEMORY_PARITY_ERROR = 0x08,
        GATEWAY_PATH_UNAVAILABLE = 0x0A,
        GATEWAY_TARGET_DEVICE_FAILED_TO_RESPOND = 0x0B,
        NO_ERROR = 0x0C,
    }

    public enum PacketStatus
    {
        STATUS_VALID,
        STATUS_FAILURE_TO_SEND,
        STATUS_NO_RESPONSE, 
        STATUS_BAD_FORM,
    }

    public enum PacketType
    {
        UNKNOWN,
        COMMAND,
        RESPONSE,
    }
    /// <summary>
    /// Twelve spectrum channels in four groups of three: line voltages, line currents, load
    /// voltages and load currents. FFT_CHANNEL_NUM is the count, and it is also the TraceTable
    /// index where the spectrum traces begin.
    /// </summary>
    public enum SpectrumChannels
    {

        FFT_CHANNEL_V_LINE_AB = 0,
        FFT_CHANNEL_V_LINE_BC = 1,
        FFT_CHANNEL_V_LINE_CA = 2,

        FFT_CHANNEL_I_LINE_A = 3,
        FFT_CHANNEL_I_LINE_B = 4,
        FFT_CHANNEL_I_LINE_C = 5,

        FFT_CHANNEL_V_LOAD_AB = 6,
        FFT_CHANNEL_V_LOAD_BC = 7,
        FFT_CHANNEL_V_LOAD_CA = 8,

        FFT_CHANNEL_I_LOAD_A = 9,
        FFT_CHANNEL_I_LOAD_B = 10,
        FFT_CHANNEL_I_LOAD_C = 11,
        FFT_CHANNEL_NUM = 12,
    }
    
    // User to be able to access trace and fft channel vars
    public enum TraceChannels
    {
        /// <summary>
        /// Two entries per signal, suffixed _1 and _2, in the same group order, giving 24 entries;
        /// TRACE_CHANNEL_NUM is that count.
        /// </summary>
        TRACE_CHANNEL_V_LINE_AB_1 = 0,
        TRACE_CHANNEL_V_LINE_AB_2,
        TRACE_CHANNEL_V_LINE_BC_1,
        TRACE_CHANNEL_V_LINE_BC_2,
        TRACE_CHANNEL_V_LINE_CA_1,
        TRACE_CHANNEL_V_LINE_CA_2,

        TRACE_CHANNEL_I_LINE_A_1,
        TRACE_CHANNEL_I_LINE_A_2,
        TRACE_CHANNEL_I_LINE_B_1,
        TRACE_CHANNEL_I_LINE_B_2,
        TRACE_CHANNEL_I_LINE_C_1,
        TRACE_CHANNEL_I_LINE_C_2,

        TRACE_CHANNEL_V_LOAD_AB_1,
        TRACE_CHANNEL_V_LOAD_AB_2,
        TRACE_CHANNEL_V_LOAD_BC_1,
        TRACE_CHANNEL_V_LOAD_BC_2,
        TRACE_CHANNEL_V_LOAD_CA_1,
        TRACE_CHANNEL_V_LOAD_CA_2,

        TRACE_CHANNEL_I_LOAD_A_1,
        TRACE_CHANNEL_I_LOAD_A_2,
        TRACE_CHANNEL_I_LOAD_B_1,
        TRACE_CHANNEL_I_LOAD_B_2,
        TRACE_CHANNEL_I_LOAD_C_1,
        TRACE_CHANNEL_I_LOAD_C_2,
        TRACE_CHANNEL_NUM,
    }
}
