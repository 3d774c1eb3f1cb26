namespace PicoScope
{
    /// <summary>
    /// Device options: a scope or none.
    /// </summary>
    public enum DeviceOptions
    {
        Scope,
        None
    }
}
