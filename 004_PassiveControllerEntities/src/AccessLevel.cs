namespace PassiveControllerEntities
{
    /// <summary>
    /// Parameter access levels the program asks the controller for, lowest first: callers compare
    /// them with &gt;=. The number is the level written to PARAM_KEY_A on an unlock, which the
    /// controller then reports in its access register, as ParamAccessLevel numbers it: user, tech
    /// (both tech settings levels) and factory.
    /// </summary>
    public enum AccessLevel
    {
        Locked = ParamAccessLevel.USER,
        T1_Settings = ParamAccessLevel.TECH,
        T2_Settings = ParamAccessLevel.TECH,
        Factory_Settings = ParamAccessLevel.FACTORY,
        // The engineering password's level, above factory; the program only checks it, it is
        // never written to the controller.
        Engineering = 3,
    }
}
