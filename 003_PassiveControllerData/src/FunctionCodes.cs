/*
 * Numbers six request codes 1 to 6 and their exception forms.
 */
namespace PassiveControllerData
{
    public enum FunctionCodes
    {
        UNKNOWN = 0,
        READ_OUTPUT_COILS = 1,
        READ_INPUT_COILS = 2,
        READ_HOLDING_REGS = 3,
        READ_ANALOG_INPUT = 4,
        FORCE_SINGLE_COIL = 5,
        WRITE_HOLDING_REGS = 6,

        /// <summary>
        /// Each exception code is its base code plus 128 (high bit set). For example,
        /// READ_OUTPUT_COILS at 1 becomes 129.
        /// </summary>
        READ_OUTPUT_COILS_EXCEPTION = 129,
        READ_INPUT_COILS_EXCEPTION = 130,
        READ_HOLDING_REGS_EXCEPTION = 131,
        READ_ANALOG_INPUT_EXCEPTION = 132,
        FORCE_SINGLE_COIL_EXCEPTION = 133,
        WRITE_HOLDING_REGS_EXCEPTION = 134
    }
}
