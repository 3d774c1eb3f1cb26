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

    /// <summary>
    /// The revisions an update can move to, numbered as SoftwareRevHierarchy so the two compare by
    /// number; UNDEFINED marks a revision string that names no revision.
    /// </summary>
    public enum SoftwareRevUpdateHierarchy
    {
        UNDEFINED = -1,
        None = UNDEFINED,
        Rev1B = SoftwareRevHierarchy.Rev1B,
        Rev1F = SoftwareRevHierarchy.Rev1F,
        Rev1O = SoftwareRevHierarchy.Rev1O,
        REV3 = SoftwareRevHierarchy.REV3,
        REV14 = SoftwareRevHierarchy.REV14,
        Ver_1_1_0 = SoftwareRevHierarchy.Ver_1_1_0,
        V1_2_0 = SoftwareRevHierarchy.V1_2_0,
        v1_4_32b = SoftwareRevHierarchy.v1_4_32b,
        Ver_2_0_0 = SoftwareRevHierarchy.Ver_2_0_0,
        Ver_2_5_0 = SoftwareRevHierarchy.Ver_2_5_0,
        Core_5_2 = SoftwareRevHierarchy.Core_5_2,
        sw_rev_LEDCore_ControlCore = SoftwareRevHierarchy.sw_rev_LEDCore_ControlCore,
        sw_rev_PhaseMatching = SoftwareRevHierarchy.sw_rev_PhaseMatching,
        HSE_D2_v1 = SoftwareRevHierarchy.HSE_D2_v1,
        E = SoftwareRevHierarchy.E,
        PRIMARY_33 = SoftwareRevHierarchy.PRIMARY_33,
        THVD = SoftwareRevHierarchy.THVD,
        CT = SoftwareRevHierarchy.CT,
    }
}
