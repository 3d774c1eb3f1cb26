namespace PassiveControllerEntities
{
    /// <summary>
    /// NUM is a count, not a level.
    /// </summary>
    public enum ParamAccessLevel
    {
        USER,
        TECH,
        FACTORY,
        NUM,
        Customer = TECH,
        AccessLevelField = TECH,
        Admin = FACTORY,
        adminpassword = FACTORY,
        // The model list is the same for every level.
        NO_FILTER = FACTORY,
        // The sine-wave updater unlocks this level; it then needs at least 1, as 005 does.
        Bootloader = TECH,
    }
}
