/*
 * Wiring check outcomes for three groups tagged J1, J2 and J3, each with an all-lines code and AB,
 * BC and AC pair codes, followed by ALL_WIRING_BAD (12) and WIRING_OKAY (13).
 */
namespace PicoScope
{
    public enum PQconnectFeedbackWiringErrorCodes
    {
        VLINE_ALL_CHECK_J1,
        VLINE_AB_CHECK_J1,
        VLINE_BC_CHECK_J1,
        VLINE_AC_CHECK_J1,

        VLOAD_ALL_CHECK_J2,
        VLOAD_AB_CHECK_J2,
        VLOAD_BC_CHECK_J2,
        VLOAD_AC_CHECK_J2,

        VTUNE_ALL_CHECK_J3,
        VTUNE_AB_CHECK_J3,
        VTUNE_BC_CHECK_J3,
        VTUNE_AC_CHECK_J3,
        ALL_WIRING_BAD,
        WIRING_OKAY,

        /// <summary>
        /// The descriptive aliases share the values above one-to-one, so either name compares
        /// equal; ALL_WIRING_BAD has no alias and Valid equals WIRING_OKAY.
        /// </summary>
        AllVLineWiringLow = VLINE_ALL_CHECK_J1,
        VLineROPhaseWiringError = VLINE_AB_CHECK_J1,
        VLineYOPhaseWiringError = VLINE_BC_CHECK_J1,
        VLineBOPhaseWiringError = VLINE_AC_CHECK_J1,
        AllVLoadWiringLow = VLOAD_ALL_CHECK_J2,
        VLoadROPhaseWiringError = VLOAD_AB_CHECK_J2,
        VLoadYOPhaseWiringError = VLOAD_BC_CHECK_J2,
        VLoadBOPhaseWiringError = VLOAD_AC_CHECK_J2,
        AllVTuneWiringLow = VTUNE_ALL_CHECK_J3,
        VTuneROPhaseWiringError = VTUNE_AB_CHECK_J3,
        VTuneYOPhaseWiringError = VTUNE_BC_CHECK_J3,
        VTuneBOPhaseWiringError = VTUNE_AC_CHECK_J3,
        Valid = WIRING_OKAY

    }
}
