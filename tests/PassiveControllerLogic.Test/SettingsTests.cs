using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ParameterManager;
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerInterface;
using Xunit;

namespace PassiveControllerLogic.Test
{
    /// <summary>
    /// The Settings window on the controller stand-in (DeviceFixture), unlocked to the technician
    /// level as the main window does. What reaches the device is read back from its registers by
    /// the polling PCData. Needs the X display (xvfb-run).
    /// </summary>
    public class SettingsTests : IClassFixture<DeviceFixture>
    {
        readonly PCData data;
        readonly PCLogic logic;

        /// <summary>
        /// xunit builds one DeviceFixture for the whole class, so register values written by one
        /// test are still there in the next.
        /// </summary>
        public SettingsTests(DeviceFixture device)
        {
            data = device.Data;
            logic = Screens.Connect(data, AccessLevel.T1_Settings);
        }

        [Fact]
        public void ShowsTheDeviceValuesAndSendsTheUsersChanges() => UiThread.Run(() =>
        {
                ConcurrentParameterTable table = data.ParamTable;
                using (Settings form = Open())
                {
                    AlertManager alerts = Get<AlertManager>(form, "alertManager");
                    DataGridViewRow[] rows = alerts.getRows().Cast<DataGridViewRow>().ToArray();
                    // The current delay is read first so that delay + 1 is a change whatever
                    // earlier tests left behind.
                    int delay = table[ParamMap.CNT_OPEN_DELAY].Value;
                    Assert.Equal(delay.ToString(), Get<TextBox>(form, "textboxOpenDelay").Text);
                    Assert.Equal(table[ParamMap.MB_SLAVE_ADDRESS].Value.ToString(), Get<TextBox>(form, "textboxSAddress").Text);
                    Assert.Equal("Basic Security Mode", Get<TextBox>(form, "textBoxBluetoothSecurityMode").Text);

                    Click(form, SettingTabs.ContactorControl, "buttonRequestAutoPF");
                    // The test waits until the device reports the automatic kvar mode and the
                    // hysteresis trackbar is visible before moving it.
                    Until(() => table[ParamMap.SYS_CONTROL_MODE_RO].Value == (int)SystemControlModes.AUTOMATIC_KVAR && Get<TrackBar>(form, "trackBarHystSetpoint").Visible);
                    Get<TrackBar>(form, "trackBarHystSetpoint").Value = 25;
                    Handler(form, "tkbUtilSetpoint_MouseUp");
                    Get<NumericUpDown>(form, "numericUpDownOpenDelay").Value = delay + 1;
                    Click(form, SettingTabs.ContactorControl, "buttonOpenDelaySet");

                    Get<NumericUpDown>(form, "numericUpDownMBSlave").Value = 12;
                    // The 115200 baud choice is expected back in the register as 11520, and Even
                    // parity as 2.
                    Get<ComboBox>(form, "comboBoxSBaud").SelectedItem = "115200";
                    Get<ComboBox>(form, "comboBoxSParity").SelectedItem = "Even";
                    Click(form, SettingTabs.Modbus, "buttonSaveMBSlave");
                    Click(form, SettingTabs.Bluetooth, "buttonBluetoothHighSec");

                    // An unsaved edit stays until "Clear Changes" brings back the device's flags.
                    alerts.userEditedFaults = true;
                    // Column 2 holds a row's relay flag; with userEditedFaults set, the tick is
                    // expected to survive the pumped polls.
                    rows[1].Cells[2].Value = true;
                    Pump();
                    Assert.Equal(true, rows[1].Cells[2].Value);
                    Click(alerts, SettingTabs.RelayAndStatusAlerts, "btnClearFaultChanges");
                    Until(() => false.Equals(rows[1].Cells[2].Value));
                    alerts.userEditedFaults = true;
                    rows[2].Cells[2].Value = true;
                    Click(alerts, SettingTabs.RelayAndStatusAlerts, "btnSaveFaultSettings");

                    // The mask checks only bits 1 and 2 of the relay output code, expecting bit 2
                    // set and bit 1 clear.
                    Until(() => table[ParamMap.CNT_CLOSE_KVAR_HYSTERESIS].Value == 25 && table[ParamMap.CNT_OPEN_DELAY].Value == delay + 1
                        && table[ParamMap.MB_SLAVE_ADDRESS].Value == 12 && table[ParamMap.MB_BAUD_RATE].Value == 11520 && table[ParamMap.MB_PARITY].Value == 2
                        && table[ParamMap.BGM_SECUIRTY_LEVEL_RO].Value == 1 && (logic.getRelayOutputCode() & 0b110) == 0b100);
                    // The form shows the new values only once it has read them back from the
                    // device.
                    Until(() => Get<TextBox>(form, "textboxOpenDelay").Text == (delay + 1).ToString()
                        && Get<TextBox>(form, "textBoxBluetoothSecurityMode").Text == "High Security Mode");
                }
        });

        [Fact]
        public void DraggingUpWritesAtOnceAndDraggingDownOnRelease() => UiThread.Run(() =>
        {
                ConcurrentParameterTable table = data.ParamTable;
                using (Settings form = Open())
                {
                    TrackBar bar = Get<TrackBar>(form, "trackBarActSetpoint");
                    Click(form, SettingTabs.ContactorControl, "buttonRequestAutoLoad");
                    Until(() => table[ParamMap.SYS_CONTROL_MODE_RO].Value == (int)SystemControlModes.AUTOMATIC_LOAD && bar.Visible);

                    bar.Value = 45;
                    Handler(form, "tkbActSetpoint_Scroll");
                    // Raising the setpoint during a scroll reaches the device at once.
                    Until(() => table[ParamMap.CNT_CLOSE_LOAD_THRESHOLD].Value == 45);

                    bar.Value = 42;
                    Handler(form, "tkbActSetpoint_Scroll");
                    // About a second of pumping shows the lower value is not written during the
                    // scroll; only the MouseUp handler sends it.
                    Pump();
                    Assert.Equal(45, table[ParamMap.CNT_CLOSE_LOAD_THRESHOLD].Value);
                    Handler(form, "tkbActSetpoint_MouseUp");
                    Until(() => table[ParamMap.CNT_CLOSE_LOAD_THRESHOLD].Value == 42);
                }
        });

        [Fact]
        public void FaultFlagsTravelAsFourWordsOneBitPerFault() => UiThread.Run(() =>
        {
                var relay = new[] { "0", "19", "35" };
                var contactor = new[] { "48", "53" };
                using (Settings form = Open())
                {
                    AlertManager alerts = Get<AlertManager>(form, "alertManager");
                    alerts.userEditedFaults = true;
                    foreach (DataGridViewRow row in alerts.getRows())
                    {
                        // Column 0 holds the fault number, column 2 the relay flag and column 4
                        // the contactor flag.
                        row.Cells[2].Value = relay.Contains((string)row.Cells[0].Value);
                        row.Cells[4].Value = contactor.Contains((string)row.Cells[0].Value);
                    }
                    Click(alerts, SettingTabs.RelayAndStatusAlerts, "btnSaveFaultSettings");

                    // Fault n sets bit n % 16 of word n / 16: relay faults 0, 19 and 35 give words
                    // 1, 8, 8 and 0, and contactor faults 48 and 53 give 1 + 32 = 33 in the fourth
                    // word.
                    Until(() => Words(UiParameterMap.STATUS_FILTER_A_RELAY_ACTION_RO).SequenceEqual(new[] { 1, 8, 8, 0 })
                        && Words(UiParameterMap.STATUS_FILTER_A_CNT_ACTION_RO).SequenceEqual(new[] { 0, 0, 0, 33 }));
                }
                // A second window loads its flags from the device, so its ticked rows must equal
                // the saved fault numbers in row order.
                using (Settings form = Open())
                {
                    DataGridViewRow[] rows = Get<AlertManager>(form, "alertManager").getRows().Cast<DataGridViewRow>().ToArray();
                    Assert.Equal(relay, rows.Where(r => (bool)r.Cells[2].Value).Select(r => (string)r.Cells[0].Value));
                    Assert.Equal(contactor, rows.Where(r => (bool)r.Cells[4].Value).Select(r => (string)r.Cells[0].Value));
                }
        });

        IEnumerable<int> Words(UiParameterMap first)
        {
            // Reads four consecutive addresses, starting at first.
            return Enumerable.Range((int)first, 4).Select(address => data.ParamTable[address].Value);
        }

        Settings Open()
        {
            var form = new Settings(data, logic);
            form.Show();
            // A poll tick has run: it enables the editable fault columns for the access level.
            Until(() => Get<AlertManager>(form, "alertManager").RelayEn && Get<TextBox>(form, "textboxContactorMode").Text != "");
            return form;
        }

        /// <summary>
        /// Like DeviceTests.Until, with the window's messages handled meanwhile.
        /// </summary>
        static void Until(Func<bool> condition)
        {
            // Gives up after 20 seconds and checks about every 100 ms; the final Assert evaluates
            // the condition again, so success just before the deadline still passes.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < end)
                Pump(10);
            Assert.True(condition());
        }

        static void Pump(int times = 100)
        {
            // With the default of 100 passes, messages are handled for about one second.
            for (int i = 0; i < times; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Selects the tab first: only the shown tab's buttons can be clicked, as for the user.
        /// </summary>
        static void Click(Control owner, SettingTabs tab, string button)
        {
            // The SettingTabs value is used as the tab index, so its order must follow the tab
            // order; FindForm lets a control inside the window, such as an AlertManager, serve as
            // the owner.
            Get<TabControl>(owner.FindForm(), "tabControlMain").SelectedIndex = (int)tab;
            // Lets the tab switch be processed before the button is pressed.
            Application.DoEvents();
            Get<Button>(owner, button).PerformClick();
        }

        static T Get<T>(Control owner, string name)
        {
            Type type = owner.GetType();
            // Walks up the base types, because GetField with these flags does not return private
            // fields declared on a base class.
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
                type = type.BaseType;
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Trackbar scroll and mouse events come only from the user, so their handlers are called.
        /// </summary>
        static void Handler(Settings form, string name)
        {
            // The form is passed as the sender and null as the event arguments.
            typeof(Settings).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, null });
        }
    }
}
