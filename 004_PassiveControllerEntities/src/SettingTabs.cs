namespace PassiveControllerEntities
{
    /// <summary>
    /// Tabs used for the Setting forms
    /// </summary>
    public enum SettingTabs
    {
        ContactorControl,
        RelayAndStatusAlerts,
        Modbus,
        Bluetooth,
        Ethernet
    }
}
