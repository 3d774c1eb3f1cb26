namespace PassiveControllerEntities
{
    /// <summary>
    /// Parameter access levels the program asks the controller for, lowest first: callers compare
    /// them with &gt;=. The number is the level written to PARAM_KEY_A on an unlock.
    /// </summary>
    public enum AccessLevel
    {
        Locked = 0,
        T1_Settings = 1,
        T2_Settings = 2,
        Factory_Settings = 3,
    }
}
