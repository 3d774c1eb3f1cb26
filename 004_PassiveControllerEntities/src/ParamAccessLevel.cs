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
    }
}
