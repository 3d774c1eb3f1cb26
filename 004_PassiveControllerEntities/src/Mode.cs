namespace PassiveControllerEntities
{
    /// <summary>
    /// The order gives the values 0 to 3.
    /// </summary>
    public enum Mode
    {
        DATA_SIM,
        STANDARD,
        CUSTOM,
        KIT,
        DataSim = DATA_SIM,
        Null = DATA_SIM,
        Kit = KIT,
        Hybrid = KIT,
        // A replacement board goes into a standard unit (model numbers 101-105).
        Replacement = STANDARD
    }
}
