/*
 * Drives the main window end to end as a user would, against a device served on its own port. Each
 * test shows FrmInterface, reads its private controls by reflection and waits for connection
 * status, live readings, charts, access levels, device commands and closing to behave. Window
 * holds the shared mechanics: Pump and Until keep the message loop running while polling, Click
 * waits for a menu item to become usable, Written waits for a register write to be acknowledged,
 * and Answering presses modal-dialog buttons from a timer. Dispose ends the link before closing
 * the form.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ParameterManager;
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerInterface;
using Xunit;

namespace PassiveControllerLogic.Test
{
    /// <summary>
    /// The main window (FrmInterface) as a user drives it, against the controller stand-in
    /// (stubs/start-device.sh, model 103 HGP_FACTORY, revision CT) on a /dev/ttyUSB<n> of its own.
    /// Needs setup.sh, the pty shim preloaded (LD_PRELOAD) and the X display (xvfb-run).
    /// Modal dialogs are answered as the user would, by pressing their buttons.
    /// </summary>
    public class MainWindowTests
    {
        [Fact]
        public void StartsDisconnectedThenConnectsOnThePortChosenAndFollowsTheDevice() => UiThread.Run(() =>
        {
                // Built without a port, the window starts unconnected. Choosing the device's port
                // from the list is what starts the link.
                using (var device = new Device())
                using (var window = new Window(new FrmInterface()))
                {
                    window.Until(() => window.Get<ComboBox>("cbxPorts").Items.Contains(device.Port), "port listed");
                    Assert.Equal("NO COM", window.Get<TextBox>("tbxCommStatus").Text);
                    Assert.False(window.Get<GroupBox>("gbxTestingMode").Enabled);

                    window.Get<ComboBox>("cbxPorts").SelectedItem = device.Port;
                    window.Until(() => window.Get<TextBox>("tbxCommStatus").Text == "CONNECTED" && window.Get<TextBox>("txtRevision").Text == "CT", "connected");
                    window.Until(() => window.Get<TextBox>("txtLineVol").Text == "480.0", "line voltage");
                    window.Until(() => window.Get<Label>("lblSerialNum").Text.StartsWith("Filter Serial Number: "), "serial number");
                    Assert.True(window.Get<PictureBox>(window.Get<LogoCorral>("logoConnected"), "picHGP").Visible);
                    // The six controls are three fault groups, each a FaultDisplay followed by its
                    // status text. With no active faults, every status reads Status OK.
                    window.Until(() => window.Get<FlowLayoutPanel>("flwFaults").Controls.Count == 6, "faults");
                    Assert.Equal(new[] { "Filter", "Status OK", "Filter Line", "Status OK", "Filter Load", "Status OK" },
                        window.Get<FlowLayoutPanel>("flwFaults").Controls.Cast<Control>().Select(c => c is FaultDisplay f ? f.FaultName : c.Text));

                    // The device enters the debug control mode: the notice appears.
                    window.Data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, (int)SystemControlModes.DEBUG_FORCE_CLOSE);
                    // The write goes out through the window's own parameter table, like any other
                    // write.
                    window.Until(() => window.Get<DebugDisplay>("txtDebugNotice").Visible, "debug notice");
                }
        });

        [Fact]
        public void ChartsDrawEachTabFollowTheBoxesAndSaveAnImageAndData() => UiThread.Run(() =>
        {
                using (var device = new Device())
                using (var window = new Window(new FrmInterface(device.Port)))
                {
                    window.Until(() => window.Get<TextBox>("tbxCommStatus").Text == "CONNECTED");
                    TabControl tabs = window.Get<TabControl>("tbcGraphs");

                    // Without continuous update the load current is never fetched; with it, it is.
                    window.Get<CheckBox>("cbxContUpdate").Checked = false;
                    tabs.SelectedIndex = 3;
                    window.Pump(1000);
                    // After a second on the load-current tab with continuous update off, every
                    // phase A point is still 0, so nothing was drawn from the device.
                    Assert.All(window.Get<Chart>("chartLoadCurrentWaveform").Series["DCW Phase A"].Points, p => Assert.Equal(0, p.YValues[0]));
                    window.Get<CheckBox>("cbxContUpdate").Checked = true;

                    // The board's spectra give the fundamental at point 0, in percent of itself.
                    var charts = new[] { ("LineVoltage", "LVW", "LVS"), ("LineCurrent", "LCW", "LCS"), ("LoadVoltage", "DVW", "DVS"), ("LoadCurrent", "DCW", "DCS") };
                    // Tabs are visited from 3 down to 0. For each one, phase C's waveform must
                    // peak above 90 and its spectrum must start at 100. The lambda reads tab while
                    // Until runs, before the loop moves on.
                    for (int tab = 3; tab >= 0; tab--)
                    {
                        tabs.SelectedIndex = tab;
                        Chart waveform = window.Get<Chart>("chart" + charts[tab].Item1 + "Waveform");
                        Chart spectrum = window.Get<Chart>("chart" + charts[tab].Item1 + "Spectrum");
                        window.Until(() => waveform.Series[charts[tab].Item2 + " Phase C"].Points.Max(p => p.YValues[0]) > 90
                            && spectrum.Series[charts[tab].Item3 + " Phase C"].Points[0].YValues[0] == 100);
                    }

                    // The local FFT gives the harmonics in percent of the fundamental.
                    window.Get<CheckBox>("cbxFFTFromBoard").Checked = false;
                    // Turning the board FFT off switches to the local FFT, whose point 0 is also
                    // 100.
                    window.Until(() => window.Get<Chart>("chartLineVoltageSpectrum").Series["LVS Phase A"].Points[0].YValues[0] == 100);

                    // Each run gets a fresh folder, removed with its files afterwards.
                    string folder = Path.Combine(Path.GetTempPath(), "MainWindowTests-" + Guid.NewGuid());
                    Directory.CreateDirectory(folder);
                    try
                    {
                        // The CSV starts with the chart title, then a header row, then the first
                        // point: 0 with 100 on all three phases.
                        window.SaveFromChartMenu("chartLineVoltageSpectrum", "tsmiSaveData", Path.Combine(folder, "spectrum.csv"));
                        string[] lines = File.ReadAllLines(Path.Combine(folder, "spectrum.csv"));
                        Assert.Equal(new[] { "Line Voltage Spectrum", "Time(ms),Phase A,Phase B,Phase C,", "0,100,100,100" }, lines.Take(3));
                        window.SaveFromChartMenu("chartLineVoltageWaveform", "tsmiSaveImage", Path.Combine(folder, "waveform.png"));
                        // The image is checked only by the PNG file signature.
                        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(Path.Combine(folder, "waveform.png")).Take(4));
                    }
                    finally { Directory.Delete(folder, true); }
                }
        });

        [Fact]
        public void TechAndFactoryUnlockWithTheirPasswordsShowTheirMenusAndLock() => UiThread.Run(() =>
        {
                using (var device = new Device())
                using (var window = new Window(new FrmInterface(device.Port)))
                {
                    window.Until(() => window.Get<TextBox>("tbxCommStatus").Text == "CONNECTED");
                    var tech = window.Get<ToolStripMenuItem>("mtsiTechAccess");
                    var factory = window.Get<ToolStripMenuItem>("mtsiFactorySettings");

                    // A wrong password brings two dialogs: the prompt, answered OK with the wrong
                    // text, and then a message box, answered OK. Skip(1) drops the prompt's text
                    // so only the refusal is compared.
                    Assert.Equal(new[] { "Invalid Password" }, window.Answering(() => window.Click("mtsiTechAccess"), ("OK", "wrong"), ("OK", null)).Skip(1));
                    window.Pump(500);
                    Assert.False(window.Get<ToolStripMenuItem>("mtsiSave").Available);

                    window.Answering(() => window.Click("mtsiTechAccess"), ("OK", "<tech-password>"));
                    // The tech level shows Save but not the factory-only PCB calibration.
                    window.Until(() => tech.Checked && window.Get<ToolStripMenuItem>("mtsiSave").Available);
                    Assert.False(window.Get<ToolStripMenuItem>("mtsiCalibratePCB").Available);

                    window.Answering(() => window.Click("mtsiFactorySettings"), ("OK", "<factory-password>"));
                    window.Until(() => factory.Checked && window.Get<ToolStripMenuItem>("mtsiCalibratePCB").Available && window.Get<Button>("btnClearNoCal").Enabled);

                    // Clicking the checked factory item again locks. Both levels drop, Save hides,
                    // and the access level register reads 0.
                    window.Click("mtsiFactorySettings");
                    window.Until(() => !tech.Checked && !window.Get<ToolStripMenuItem>("mtsiSave").Available);
                    Assert.Equal(0, window.Data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value);
                }
        });

        [Fact]
        public void TestButtonsStayOffAtLevelZeroAndSaveComesBackWithTheLink() => UiThread.Run(() =>
        {
                using (var device = new Device())
                using (var window = new Window(new FrmInterface(device.Port)))
                {
                    var status = window.Get<TextBox>("tbxCommStatus");
                    var save = window.Get<ToolStripMenuItem>("mtsiSave");
                    window.Until(() => status.Text == "CONNECTED");
                    window.Pump(500);
                    // At level zero the test buttons stay disabled even after the window has had
                    // time to refresh.
                    Assert.False(window.Get<Button>("btnTestEnableBLE").Enabled);
                    Assert.False(window.Get<Button>("btnClearNoCal").Enabled);

                    window.Answering(() => window.Click("mtsiTechAccess"), ("OK", "<tech-password>"));
                    window.Until(() => save.Available);
                    // Pausing the device drops the link, which hides Save. Resuming brings back
                    // both the connection and Save.
                    device.Pause(true);
                    window.Until(() => status.Text == "NO COM" && !save.Available);
                    device.Pause(false);
                    window.Until(() => status.Text == "CONNECTED" && save.Available);
                    // With no failure box ("Could not save parameters.").
                    Assert.Empty(window.Answering(() =>
                    {
                        // Answering with no answers expects no dialog at all. Written waits until
                        // the save command's write is acknowledged.
                        window.Click("mtsiSave");
                        window.Written(ParamMap.PARAM_USER_CMD_REQ, (int)ParamStateCommands.SAVE_CURRENT_VALUES);
                    }));
                }
        });

        [Fact]
        public void CommandsReachTheDeviceRegisters() => UiThread.Run(() =>
        {
                using (var device = new Device())
                using (var window = new Window(new FrmInterface(device.Port)))
                {
                    window.Until(() => window.Get<TextBox>("tbxCommStatus").Text == "CONNECTED");
                    window.Answering(() => window.Click("mtsiFactorySettings"), ("OK", "<factory-password>"));
                    window.Until(() => window.Get<Button>("btnTestEnableBLE").Enabled);

                    // Each control action is followed by Written, so every command is confirmed on
                    // the device before the next is sent.
                    window.Get<Button>("btnTestEnableBLE").PerformClick();
                    window.Written(ParamMap.BLUETOOTH_ENABLE, 1);
                    window.Get<Button>("btnTestDisableBLE").PerformClick();
                    window.Written(ParamMap.BLUETOOTH_ENABLE, 0);
                    window.Get<CheckBox>("cbxPUScaling").Checked = true;
                    window.Written(ParamMap.CURRENT_WAVEFORM_DATA_FORMAT, 1);
                    window.Get<Button>("btnClearNoCal").PerformClick();
                    window.Written(ParamMap.PARAM_USER_CMD_REQ, (int)ParamStateCommands.RESTORE_NON_CAL_DEFAULTS);
                    window.Click("mtsiSave");
                    window.Written(ParamMap.PARAM_USER_CMD_REQ, (int)ParamStateCommands.SAVE_CURRENT_VALUES);

                    // Reset asks first; the device restarts and drops the access level.
                    window.Answering(() => window.Click("mtsiReset"), ("OK", null));
                    window.Written(ParamMap.PARAM_USER_CMD_REQ, (int)ParamStateCommands.REBOOT);
                    window.Until(() => !window.Get<Button>("btnTestEnableBLE").Enabled);
                }
        });

        [Fact]
        public void HelpMenuOpensAboutAgainAfterItWasClosed() => UiThread.Run(() =>
        {
                using (var window = new Window(new FrmInterface()))
                {
                    // The loop runs twice, so closing About must leave the menu able to open a new
                    // one. Single also proves that only one About is open.
                    for (int i = 0; i < 2; i++)
                    {
                        window.Click("mtsiAbout");
                        Form about = Application.OpenForms.OfType<About>().Single();
                        Assert.Equal("About PQvision", about.Text);
                        about.Close();
                        // Pumping lets the close finish before the next click.
                        window.Pump(100);
                    }
                }
        });

        [Fact]
        public void ClosingWithUnsavedChangesAsksFirst() => UiThread.Run(() =>
        {
                using (var device = new Device())
                using (var window = new Window(new FrmInterface(device.Port)))
                {
                    window.Until(() => window.Get<TextBox>("tbxCommStatus").Text == "CONNECTED");
                    // The unsaved flag is static and shared by every window, so the finally resets
                    // it whatever the outcome.
                    SaveParametersFlag.flag = true;
                    try
                    {
                        // No cancels the close and keeps the form; Yes lets it close and dispose.
                        List<string> asked = window.Answering(() => window.Form.Close(), ("No", null));
                        Assert.Contains("Settings have been changed but not saved.", asked.Single());
                        Assert.False(window.Form.IsDisposed);
                        window.Answering(() => window.Form.Close(), ("Yes", null));
                        Assert.True(window.Form.IsDisposed);
                    }
                    finally { SaveParametersFlag.flag = false; }
                }
        });

        /// <summary>
        /// The shown window, its message loop pumped while waiting, and its link ended on dispose.
        /// </summary>
        sealed class Window : IDisposable
        {
            public readonly FrmInterface Form;

            /// <summary>
            /// Shows the form at once; the tests then follow its state through Until.
            /// </summary>
            public Window(FrmInterface form)
            {
                Form = form;
                Form.Show();
            }

            public PCData Data => Get<PCData>("data");

            public T Get<T>(string name) => Get<T>(Form, name);

            /// <summary>
            /// Reads a private instance field by name. A wrong name makes GetField return null, so
            /// the call throws instead of returning a default.
            /// </summary>
            public T Get<T>(object owner, string name) =>
                (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

            /// <summary>
            /// Runs the message loop on this thread every 10 ms for the given time, so timers, link
            /// updates and dialogs keep working while the test waits.
            /// </summary>
            public void Pump(int milliseconds)
            {
                DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
                while (DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }

            /// <summary>
            /// Polls every 50 ms for up to 30 s. The condition is checked once more for the assert,
            /// so one that turns true right at the deadline still passes, and what names it in the
            /// failure.
            /// </summary>
            public void Until(Func<bool> condition, string what = null)
            {
                DateTime end = DateTime.Now.AddSeconds(30);
                while (!condition() && DateTime.Now < end)
                    Pump(50);
                Assert.True(condition(), what);
            }

            /// <summary>
            /// Clicks the menu item once the user could: shown and not greyed out.
            /// </summary>
            public void Click(string item)
            {
                var menuItem = Get<ToolStripMenuItem>(item);
                Until(() => menuItem.Available && menuItem.Enabled, item);
                menuItem.PerformClick();
            }

            /// <summary>
            /// Waits for the requested value together with a write result of 1. The parameter is
            /// looked up once, in the table current at the time of the call.
            /// </summary>
            public void Written(string name, int value)
            {
                Parameter parameter = Data.ParamTable[name];
                Until(() => parameter.Requested == value && parameter.IsWriteSuccessful == 1, name + "=" + value);
            }

            /// <summary>
            /// Runs the action, pressing for each modal dialog it opens the button named by the next
            /// answer, after typing the answer's text, if any, into the dialog's text box. Returns
            /// each dialog's message.
            /// </summary>
            public List<string> Answering(Action action, params (string button, string text)[] answers)
            {
                // The timer ticks on the UI message loop, so it keeps firing inside any modal loop
                // the action opens and can answer dialogs while the action is still blocked on
                // them.
                var asked = new List<string>();
                var pending = new Queue<(string button, string text)>(answers);
                Form answered = null, seen = null;
                DateTime seenAt = DateTime.Now;
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    // Takes the newest modal form other than the one just answered, which can
                    // still be listed while it closes. seen and seenAt time how long the current
                    // form has been open.
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f != answered);
                    if (dialog != seen)
                    {
                        seen = dialog;
                        seenAt = DateTime.Now;
                    }
                    // Answered after a second, as a user would: Mono's file dialog deadlocks when
                    // its Save is pressed while it is still listing the folder.
                    if (dialog == null || DateTime.Now < seenAt.AddSeconds(1))
                        return;
                    // Mono's message box keeps its text in a private msgbox_text field; other
                    // dialogs report their title instead.
                    FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    asked.Add(message != null ? (string)message.GetValue(dialog) : dialog.Text);
                    answered = dialog;
                    if (pending.Count == 0)
                    {
                        // A dialog the test did not expect: closed, and the test fails below.
                        dialog.Close();
                        return;
                    }
                    (string button, string text) = pending.Dequeue();
                    // Text goes into the first text box or editable combo box found depth-first.
                    // Then the button whose caption matches is pressed.
                    if (text != null)
                        All(dialog).First(c => c is TextBox || (c is ComboBox box && box.DropDownStyle != ComboBoxStyle.DropDownList)).Text = text;
                    All(dialog).OfType<Button>().First(b => b.Text == button).PerformClick();
                };
                timer.Start();
                try
                {
                    action();
                    // Waits until every answer has been used, then pumps 200 ms so the last dialog
                    // closes and any unexpected one is still caught and counted.
                    Until(() => pending.Count == 0, "dialogs answered");
                    Pump(200);
                }
                finally { timer.Dispose(); }
                // An unexpected or missing dialog changes the count, and the failure message lists
                // every dialog text seen.
                Assert.True(asked.Count == answers.Length, string.Join(" | ", asked));
                return asked;
            }

            /// <summary>
            /// Right-clicks the chart, picks the menu item and saves to the file. The dialog opens
            /// in the file's folder: Mono's file dialog otherwise lists the last folder any program
            /// used, and its thumbnail thread can deadlock with Save while it lists images.
            /// </summary>
            public void SaveFromChartMenu(string chart, string item, string file)
            {
                Get<SaveFileDialog>("sfdChartSave").InitialDirectory = Path.GetDirectoryName(file);
                const int WM_RBUTTONUP = 0x0205;
                Chart target = Get<Chart>(chart);
                // Builds WM_RBUTTONUP with lParam packing y in the high word and x in the low, for
                // the point (20, 20). It is sent straight to the protected WndProc through
                // reflection, so the chart's context menu opens as it would on a right click.
                object[] click = { Message.Create(target.Handle, WM_RBUTTONUP, IntPtr.Zero, (IntPtr)(20 << 16 | 20)) };
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, click);
                // The save dialog's file box gets the full path and Save is pressed. The wait ends
                // once the file exists.
                Answering(() => Get<ToolStripMenuItem>(item).PerformClick(), ("Save", file));
                Until(() => File.Exists(file));
            }

            /// <summary>
            /// Walks depth-first, yielding each control before its children.
            /// </summary>
            static IEnumerable<Control> All(Control parent) =>
                parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

            public void Dispose()
            {
                // The link ends first. Clearing the unsaved flag keeps Close from asking, and a
                // form the test already closed is left alone.
                Data.Terminate();
                if (!Form.IsDisposed)
                {
                    SaveParametersFlag.flag = false;
                    Form.Close();
                    Form.Dispose();
                }
            }
        }
    }
}
