namespace PassiveControllerEntities
{
    /// <summary>
    /// Firmware revisions in release order: callers compare them with &lt; and &gt;=, so a new
    /// revision goes after the last one. A revision string read from the controller is parsed as
    /// a member name. The default (0) is the oldest revision.
    /// </summary>
    public enum SoftwareRevHierarchy
    {
        Rev1B,
        Rev1F,
        Rev1O,
        REV3,
        REV14,
        Ver_1_1_0,
        V1_2_0,
        v1_4_32b,
        Ver_2_0_0,
        Ver_2_5_0,
        Core_5_2,
        sw_rev_LEDCore_ControlCore,
        sw_rev_PhaseMatching,
        HSE_D2_v1,
        E,
        PRIMARY_33,
        THVD,
        CT,
    }
}
