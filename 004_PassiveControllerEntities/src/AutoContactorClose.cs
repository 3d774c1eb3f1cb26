namespace PassiveControllerEntities
{
    /// <summary>
    /// The numeric values are fixed, so do not renumber.
    /// </summary>
    public enum AutoContactorClose
    {
        Disabled = 0,
        Enabled  = 1
    }
}
