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
        Ethernet,
        // The snapshot's five tab names, one per tab, so each tab is captured.
        tabMeasurements = ContactorControl,
        tabAlarms = RelayAndStatusAlerts,
        tabCommunications = Modbus,
        tabTest = Bluetooth,
        tabFactory = Ethernet
    }
}
