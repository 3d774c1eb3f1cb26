/*
 * Each test opens one of the parameter list, parameter upload, history or diagnostic waveform
 * forms on the data of a DeviceFixture and drives it as a user would; the last test runs the main
 * window's snapshot. The static Screens helpers do the shared work. Connect readies the parameter
 * table and unlocks an access level. Get and Click reach private fields and handlers by
 * reflection. Until pumps the message queue while polling a condition. Answering replies to modal
 * dialogs from a timer. xUnit builds each class's fixture once for all its tests, so later tests
 * see values that earlier tests wrote.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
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
    /// The parameter list, parameter upload, history and diagnostic windows on the controller
    /// stand-in (DeviceFixture: one fresh stand-in per test class), opened as the main window
    /// opens them, and the main window's snapshot. Needs setup.sh, the pty shim preloaded and the
    /// X display (xvfb-run).
    /// </summary>
    static class Screens
    {
        /// <summary>
        /// Returns logic on which the table matches the device's revision and the given level is
        /// unlocked. Callers get a fresh PCLogic over the shared data each time.
        /// </summary>
        public static PCLogic Connect(PCData data, AccessLevel level)
        {
            var logic = new PCLogic(data);
            // The DSP software version must have been read before UpdateTableFromRev runs, which
            // the next line asserts succeeds.
            DeviceTests.Until(() => data.ParamTable[ParamMap.DSP_SW_VER].Value != 0);
            Assert.True(logic.UpdateTableFromRev());
            // Rebuilding the table means waiting again, until it is marked loaded and the version
            // has been read back into it.
            DeviceTests.Until(() => data.isTableLoaded && data.ParamTable[ParamMap.DSP_SW_VER].Value != 0);
            // The keys are written before the unlock, and the unlock is asserted to succeed at
            // that level.
            logic.WriteAccessKeys((int)level);
            Assert.True(logic.UnlockParameterAccess((int)level));
            return logic;
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt field name fails here with a
        /// NullReferenceException, and a wrong T fails with an InvalidCastException.
        /// </summary>
        public static T Get<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        /// <summary>Runs the form's own event handler, as the control it is wired to does.</summary>
        public static void Click(object owner, string handler) =>
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { owner, EventArgs.Empty });

        /// <summary>
        /// Polls about every 20 ms until the condition holds or the time runs out. The default is
        /// 30 seconds.
        /// </summary>
        public static void Until(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                // DoEvents lets the forms, their timers and the Answering timer run on this thread
                // while the test waits.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // The condition is checked once more after the loop, so a timeout fails as an
            // assertion and a late success still passes.
            Assert.True(condition());
        }

        /// <summary>
        /// Runs the action and answers each modal dialog it opens in turn: types the text, if any,
        /// into the dialog's text box and presses the named button. Returns the dialogs' messages.
        /// </summary>
        public static List<string> Answering(Action action, int seconds, params (string button, string text)[] answers)
        {
            // Answers are used in the order given, so their order must match the order in which
            // the dialogs open. A dialog with no answer left stays open.
            var asked = new List<string>();
            var pending = new Queue<(string button, string text)>(answers);
            Form answered = null;
            // This is a WinForms timer, so Tick runs on the UI thread. That includes the nested
            // message loop of a ShowDialog call that is blocking action().
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The last open modal form is taken, skipping the one just answered while it may
                // still be closing, so no dialog gets two answers.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f != answered);
                if (dialog == null || pending.Count == 0)
                    return;
                (string button, string text) = pending.Dequeue();
                // The program's own message boxes keep their text in the private field
                // msgbox_text. For any other dialog, its title is recorded.
                FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                asked.Add(message != null ? (string)message.GetValue(dialog) : dialog.Text);
                // Only the first TextBox, or editable ComboBox, found depth-first gets the text.
                // DropDownList combo boxes are skipped.
                if (text != null)
                    All(dialog).First(c => c is TextBox || (c is ComboBox box && box.DropDownStyle != ComboBoxStyle.DropDownList)).Text = text;
                // Noted before the click, because PerformClick can start the next dialog before
                // this handler returns.
                answered = dialog;
                // First throws if no button's text equals the name exactly.
                All(dialog).OfType<Button>().First(b => b.Text == button).PerformClick();
            };
            timer.Start();
            try
            {
                action();
                // Returns only once every answer has been used, and fails after the given number
                // of seconds.
                Until(() => pending.Count == 0, seconds);
            }
            finally { timer.Dispose(); }
            return asked;
        }

        /// <summary>
        /// Depth-first: each control comes before its children, so the order matches the order of
        /// the form's Controls collections.
        /// </summary>
        static IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>
        /// Column 1 holds the parameter address. First throws if no row has that address.
        /// </summary>
        public static DataGridViewRow Row(DataGridView grid, int address) =>
            grid.Rows.Cast<DataGridViewRow>().First(r => (int)r.Cells[1].Value == address);

        /// <summary>
        /// The GUID prefix keeps names unique between tests and runs. The name is appended
        /// directly, so "snapshot" gives "&lt;guid&gt;snapshot".
        /// </summary>
        public static string TempFile(string name) => Path.Combine(Path.GetTempPath(), Guid.NewGuid() + name);
    }

    /// <summary>
    /// The constructor unlocks Factory_Settings before each test in the class.
    /// </summary>
    public class ParameterListTests : IClassFixture<DeviceFixture>
    {
        readonly PCData data;
        readonly PCLogic logic;

        public ParameterListTests(DeviceFixture device)
        {
            data = device.Data;
            logic = Screens.Connect(data, AccessLevel.Factory_Settings);
        }

        [Fact]
        public void ShowsWritesPinsLoadsARatingRunsTheFlashCommandsAndSavesTheLists() => UiThread.Run(() =>
        {
                ConcurrentParameterTable table = data.ParamTable;
                using (var form = new ParameterList(data, logic))
                {
                    form.Show();
                    DataGridView setpoints = Screens.Get<DataGridView>(form, "dgvSetpoints");
                    // Filled means both grids together hold every parameter accessible at level 2,
                    // and row 521's current value in column 3 has arrived as 4800.
                    Screens.Until(() => setpoints.Rows.Count + Screens.Get<DataGridView>(form, "dgvFeedbacks").Rows.Count == table.AccessibleCount(2)
                        && Screens.Row(setpoints, 521).Cells[3].Value.Equals(4800));

                    // The user types a value in the Requested cell and presses Write.
                    DataGridViewRow ctRatio = Screens.Row(setpoints, 505);
                    // Column 2 is Requested. The handler is then called for column 5 of the same
                    // row, as a click on that cell would do.
                    ctRatio.Cells[2].Value = 250;
                    Invoke(form, setpoints, 5, ctRatio.Index);
                    // Done once the table marks the write successful and reads back 250.
                    Screens.Until(() => table[505].IsWriteSuccessful == 1 && table[505].Value == 250);

                    // Ticking the pin box (Mono commits a tick as true) pins the row.
                    ctRatio.Cells[6].Value = true;
                    // The handler is called for column 6 after the cell is set, just as a
                    // committed tick would call it.
                    Invoke(form, setpoints, 6, ctRatio.Index);
                    Screens.Until(() => table[505].IsPinned && Screens.Get<DataGridView>(form, "dgvPinnedSP").Rows.Cast<DataGridViewRow>().Any(r => (int)r.Cells[1].Value == 505));

                    // A rating set fills the requested values; Write All sends them.
                    Screens.Click(form, "cbxLoadParameterTable_MouseEnter");
                    ComboBox rating = Screens.Get<ComboBox>(form, "cbxRating");
                    // Entering the combo box fills it with the two rating sets, 75 and 100.
                    Assert.Equal(new object[] { "75", "100" }, rating.Items.Cast<object>());
                    rating.SelectedItem = "100";
                    Screens.Click(form, "btnLoad_Click");
                    // Loading rating 100 only fills Requested, with 124 for address 520. The table
                    // value changes only after Write All.
                    Screens.Until(() => 124.Equals(Screens.Row(setpoints, 520).Cells[2].Value));
                    Screens.Click(form, "btnWriteAll_Click");
                    Screens.Until(() => table[ParamMap.RATED_CURRENT].Value == 124);

                    // Write Flash saves, Read Flash brings the saved value back, Default Flash the defaults.
                    Screens.Click(form, "buttonWriteFlash_Click");
                    // After the flash save of 250, a direct write of 300 gives Read Flash a
                    // visible change to undo.
                    table.EnqueueWriteParam(505, 300);
                    Screens.Until(() => table[505].Value == 300);
                    Screens.Click(form, "buttonReadFlash_Click");
                    Screens.Until(() => table[505].Value == 250);
                    Screens.Click(form, "buttonDefaultFlash_Click");
                    // Default Flash resets address 505 to 0 and the rated current to 96.
                    Screens.Until(() => table[505].Value == 0 && table[ParamMap.RATED_CURRENT].Value == 96);
                    // The defaults force the contactor open; closed again, the line carries its current.
                    table.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, (int)SystemControlModes.AUTOMATIC_KVAR);
                    // 960 here is also the LineCurrentA value expected in the EtherNet/IP list
                    // below.
                    Screens.Until(() => table[ParamMap.I_LINE_A_RMS].Value == 960);

                    // Save: also the EtherNet/IP list; the folder dialog cancelled saves to the data folder.
                    Screens.Answering(() => Screens.Click(form, "btnSaveParameterList_Click"), 30, ("Yes", null), ("Cancel", null), ("OK", null));
                    string list = Screens.Get<TextBox>(form, "tbxSaveFileLocation").Text;
                    // The EtherNet/IP list shares the folder and serial part of the parameter
                    // list's path and differs only in the prefix.
                    string ethernet = list.Replace("Param_Log_SN_", "EthernetIP_Param_Log_SN_");
                    try
                    {
                        // Separators are normalised so the check holds whichever separator the
                        // path uses.
                        Assert.StartsWith(PCData.appData.Replace('\\', '/'), list.Replace('\\', '/'));
                        Assert.Contains("505,CT_RATIO,0,", File.ReadAllLines(list));
                        Assert.Equal(new[] { "20,LineVoltage,4800,", "21,LineFrequency,600,", "36,LineCurrentA,960," }, File.ReadAllLines(ethernet));
                    }
                    finally
                    {
                        // The finally block deletes both files even when an assertion fails.
                        File.Delete(list);
                        File.Delete(ethernet);
                    }
                }
        });

        /// <summary>
        /// Calls the grid's cell-click handler with the grid as sender and the given cell. The same
        /// handler serves both the Write and the pin columns.
        /// </summary>
        static void Invoke(ParameterList form, DataGridView grid, int column, int row) =>
            typeof(ParameterList).GetMethod("btnReadWritePin_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(column, row) });
    }

    public class ParameterUploadTests : IClassFixture<DeviceFixture>
    {
        readonly PCData data;
        readonly PCLogic logic;

        public ParameterUploadTests(DeviceFixture device)
        {
            data = device.Data;
            logic = Screens.Connect(data, AccessLevel.Factory_Settings);
        }

        /// <summary>
        /// Writes the lines to a temporary CSV and opens it through the menu, answering the file
        /// dialog with Open and the path. It then returns each grid row's first three cells as
        /// strings, leaving out the new-row placeholder.
        /// </summary>
        static string[][] Load(ParameterUpload upload, params string[] lines)
        {
            string csv = Screens.TempFile(".csv");
            File.WriteAllLines(csv, lines);
            try
            {
                Screens.Answering(() => Screens.Click(upload, "openFileToolStripMenuItem_Click"), 30, ("Open", csv));
            }
            finally { File.Delete(csv); }
            return Screens.Get<DataGridView>(upload, "dgvParameterView").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => new[] { r.Cells[0].Value, r.Cells[1].Value, r.Cells[2].Value }.Cast<string>().ToArray()).ToArray();
        }

        [Fact]
        public void OpensFromTheListAndQueuesTheRowsInRangeExceptTheExemptNames() => UiThread.Run(() =>
        {
                ConcurrentParameterTable table = data.ParamTable;
                using (var list = new ParameterList(data, logic))
                {
                    list.Show();
                    Screens.Click(list, "btnLoadParamList_Click");
                    // Single requires exactly one upload form to be open, the one the list's
                    // button opened.
                    using (ParameterUpload upload = Application.OpenForms.OfType<ParameterUpload>().Single())
                    {
                        // Address 20 is dropped because it is below 500. Addresses 505, 520 and
                        // 500 stay in the grid, even though 500 is not written.
                        Assert.Equal(3, Load(upload, "505,CT_RATIO,150", "520,RATED_CURRENT,110", "20,LINE_VOLTAGE,1", "500,PARAM_USER_CMD_REQ,9").Length);
                        Screens.Click(upload, "writeFlashToolStripMenuItem_Click");
                        Screens.Until(() => table[505].Value == 150 && table[ParamMap.RATED_CURRENT].Value == 110);
                        // PARAM_USER_CMD_REQ is in ParameterUploadROList.txt: never queued.
                        Assert.NotEqual(9, table[ParamMap.PARAM_USER_CMD_REQ].Requested);
                    }
                }
        });

        /// <summary>
        /// Uses its own upload form, not one opened from the list.
        /// </summary>
        [Fact]
        public void KeepsAddresses500To999AndReadsNameAndValueFromThreeOrFourFields() => UiThread.Run(() =>
        {
                using (var upload = new ParameterUpload(data, logic))
                {
                    upload.Show();
                    // The header, 499 and 1000 are dropped. The four-field line for 999 takes its
                    // name and value from the last two fields, C and 3, and skips x.
                    string[][] rows = Load(upload, "Address,Name,Value", "499,A,1", "500,B,2", "999,x,C,3", "1000,D,4");
                    Assert.Equal(new[] { new[] { "500", "B", "2" }, new[] { "999", "C", "3" } }, rows);
                }
        });
    }

    public class HistoryListTests : IClassFixture<DeviceFixture>
    {
        readonly PCData data;

        public HistoryListTests(DeviceFixture device)
        {
            data = device.Data;
        }

        [Fact]
        public void ShowsTheDecodedRecordsSavesThemAndClearsAtAccessLevelOne() => UiThread.Run(() =>
        {
                // At Locked, the clear button starts hidden, and this test later raises the level
                // to show it.
                PCLogic logic = Screens.Connect(data, AccessLevel.Locked);
                using (var form = new HistoryList(data, logic))
                {
                    form.Show();
                    // The main window has the history read while this window is shown.
                    data.setHistoryRefreshEnable();
                    DataGridView grid = Screens.Get<DataGridView>(form, "dgvFullHistory");
                    // The wait is up to 60 seconds, until all 100 rows exist and the last one has
                    // a timestamp other than "-".
                    Screens.Until(() => grid.Rows.Count == 100 && (string)grid[1, 99].Value != "-", 60);
                    // The timestamp reads cycle:seconds:milliseconds, so row 0 was written 3600 s
                    // into power cycle 1. Each fault column shows its code and name.
                    Assert.Equal(new object[] { 0, "001:0000003600:000", "0x0001 - TUN_A", "0x0000 - OK", "0x0002 - LINE_LPHASE_B", "0x0000 - OK" },
                        grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                    // 36000 s needs the low word unsigned.
                    Assert.Equal("001:0000036000:090", grid[1, 9].Value);
                    Button clear = Screens.Get<Button>(form, "btnClearHistory");
                    // Still Locked, so the button must be hidden.
                    Screens.Until(() => !clear.Visible);

                    string file = Screens.TempFile(".csv");
                    try
                    {
                        // Pressing button1 opens a save dialog, which is answered with the
                        // temporary path.
                        Screens.Answering(() => Screens.Get<Button>(form, "button1").PerformClick(), 30, ("Save", file));
                        string[] lines = File.ReadAllLines(file);
                        // After the first line, there are three fixed header lines. The third is
                        // the record summary header.
                        Assert.Equal(new[] { "Software Version, CT", "", HistoryRecord.GetSummaryHeaderString() }, lines.Skip(1).Take(3));
                        Assert.Equal("9,001:0000036000:090,0x0000 - OK,0x0000 - OK,0x0000 - OK,0x0000 - OK,OK,", lines[13]);
                        Assert.Equal(104, lines.Length);
                    }
                    finally { File.Delete(file); }

                    // Raising the level to T1_Settings makes the clear button visible.
                    logic.WriteAccessKeys((int)AccessLevel.T1_Settings);
                    Assert.True(logic.UnlockParameterAccess((int)AccessLevel.T1_Settings));
                    Screens.Until(() => clear.Visible);
                    clear.PerformClick();
                    // Clearing blanks every timestamp to "-". The request is also left in
                    // PARAM_USER_CMD_REQ as CLEAR_HISTORY.
                    Screens.Until(() => grid.Rows.Cast<DataGridViewRow>().All(r => (string)r.Cells[1].Value == "-"), 60);
                    Assert.Equal((int)ParamStateCommands.CLEAR_HISTORY, data.ParamTable[ParamMap.PARAM_USER_CMD_REQ].Requested);
                }
        });

        [Fact]
        public void RecordReadsItsWordsAndIsBlankUnlessTheChecksumHoldsAndPowerCycled() => UiThread.Run(() =>
        {
                // 70000 s, 250 ms in power cycle 2, filter A TUN_A, line LINE_LPHASE_B.
                int[] words = { 70000 & 0xFFFF, 1, 25 << 8 | 2, 1, 0, 2, 0, 0 };
                // The checksum makes all eight words sum to 0 mod 0x10000. The first seven sum to
                // 10870, so word 7 = 65536 − 10870 = 54666. The outer % turns 0x10000 into 0 when
                // the sum is already a multiple.
                words[7] = (0x10000 - words.Sum() % 0x10000) % 0x10000;
                var record = new HistoryRecord(2904, 3);
                record.ParseRawData(words);
                Assert.Equal("3,002:0000070000:250,0x0001 - TUN_A,0x0000 - OK,0x0002 - LINE_LPHASE_B,0x0000 - OK,OK,", record.GetSummaryString());

                // One more makes the checksum fail, and every field after the index 3 becomes "-".
                words[7]++;
                record.ParseRawData(words);
                Assert.Equal("3,-,-,-,-,-,-,", record.GetSummaryString());
                // Eight zero words sum to a valid checksum, yet with power cycle 0 the timestamp
                // still reads "-".
                record.ParseRawData(new int[8]);
                Assert.Equal("-", record.GetFormatedTimestampString());
        });
    }

    public class DebugWaveformTests : IClassFixture<DeviceFixture>
    {
        readonly PCData data;

        public DebugWaveformTests(DeviceFixture device)
        {
            data = device.Data;
        }

        [Fact]
        public void DrawsTheDiagnosticWaveformSetsModesAndMasksAndClosesBelowLevelOne() => UiThread.Run(() =>
        {
                // T1_Settings is unlocked first. Dropping to Locked at the end makes the form
                // close itself.
                PCLogic logic = Screens.Connect(data, AccessLevel.T1_Settings);
                ConcurrentParameterTable table = data.ParamTable;
                string[] masks = { ParamMap.STATUS_FILTER_A_CNT_ACTION, ParamMap.STATUS_FILTER_B_CNT_ACTION, ParamMap.STATUS_LINE_CNT_ACTION, ParamMap.STATUS_FILTER_LOAD_CNT_ACTION };
                // The masks are 0x0101, 0x0202, 0x0404 and 0x0808, written before the form opens
                // so that its Present label can show them.
                for (int i = 0; i < 4; i++)
                    table.EnqueueWriteParam(masks[i], 0x0101 << i);
                using (var form = new DebugWaveform(data, logic))
                {
                    form.Show();
                    // Waveforms are requested once here. The wait then needs more than 100 points
                    // on DX Phase A and a peak above 100.
                    logic.fetchWaveforms();
                    Chart chart = Screens.Get<Chart>(form, "chartLoadDXWaveform");
                    Screens.Until(() => chart.Series["DX Phase A"].Points.Count > 100 && chart.Series["DX Phase A"].Points.Max(p => p.YValues[0]) > 100);
                    Screens.Until(() => Screens.Get<Label>(form, "labelPresentStatusMask").Text == "Present Status Mask: 0x0101 0x0202 0x0404 0x0808");
                    Assert.Equal("System State: " + SystemState.GetSystemStateFullString(table[ParamMap.SYS_STATE].Value), Screens.Get<Label>(form, "labelPresentSystemState").Text);
                    Assert.Equal("Param State: " + (ParamStates)table[ParamMap.PARAM_STATE].Value, Screens.Get<Label>(form, "labelParamState").Text);

                    // The mode buttons are checked through the read-only control mode parameter
                    // that the device reports back.
                    Screens.Click(form, "buttonAutoLoad_Click");
                    Screens.Until(() => table[ParamMap.SYS_CONTROL_MODE_RO].Value == (int)SystemControlModes.AUTO_LOAD
                        && Screens.Get<Label>(form, "labelControlMode").Text == "Ctrl Mode: " + (SystemControlModes)(int)SystemControlModes.AUTO_LOAD);
                    Screens.Click(form, "buttonForceOpen_Click");
                    Screens.Until(() => table[ParamMap.SYS_CONTROL_MODE_RO].Value == (int)SystemControlModes.FORCE_OPEN);

                    // Disable Faults copies the present masks to the Stored label at once, with no
                    // wait needed. It then zeroes all four masks and writes SYS_RESET.
                    Screens.Click(form, "buttonDisableFaults_Click");
                    Assert.Equal("Stored Status Mask: 0x0101 0x0202 0x0404 0x0808", Screens.Get<Label>(form, "labelStoredStatusMask").Text);
                    Screens.Until(() => masks.All(m => table[m].Value == 0) && table[ParamMap.SYS_RESET].IsWriteSuccessful == 1);
                    // Restore writes the stored values back, so each mask again reads 0x0101 << i.
                    Screens.Click(form, "buttonRestoreFaults_Click");
                    Screens.Until(() => Enumerable.Range(0, 4).All(i => table[masks[i]].Value == 0x0101 << i));

                    logic.WriteAccessKeys((int)AccessLevel.Locked);
                    Assert.True(logic.UnlockParameterAccess((int)AccessLevel.Locked));
                    // No close call is made here. The form disposes itself once the level is
                    // Locked.
                    Screens.Until(() => form.IsDisposed);
                }
        });
    }

    /// <summary>
    /// Uses no class fixture. It makes its own Device and opens the main window on that device's
    /// port.
    /// </summary>
    public class SnapshotTests
    {
        [Fact]
        public void SnapshotWritesChartsDashboardHistorySettingsParametersAndEveryDiagnosticChannel() => UiThread.Run(() =>
        {
                string folder = Screens.TempFile("snapshot");
                Directory.CreateDirectory(folder);
                try
                {
                    using (var device = new Device())
                    using (var window = new FrmInterface(device.Port))
                    {
                        window.Show();
                        // The snapshot is taken only once the main window shows CONNECTED.
                        Screens.Until(() => Screens.Get<TextBox>(window, "tbxCommStatus").Text == "CONNECTED");
                        // As mtsiSnapshot_Click does once a folder is chosen: factory access, then the snapshot.
                        PCLogic logic = Screens.Get<PCLogic>(window, "logic");
                        logic.WriteAccessKeys((int)AccessLevel.Factory_Settings, 0);
                        Assert.True(logic.UnlockParameterAccess((int)AccessLevel.Factory_Settings));
                        MethodInfo take = typeof(FrmInterface).GetMethod("TakeSnapShot", BindingFlags.NonPublic | BindingFlags.Instance);
                        // Allows up to 300 seconds. Only the closing message box opens, and it is
                        // answered OK.
                        List<string> asked = Screens.Answering(() => take.Invoke(window, new object[] { folder }), 300, ("OK", null));
                        Assert.StartsWith("Snapshots has been saved", asked.Single());
                        Screens.Get<PCData>(window, "data").Terminate();
                        SaveParametersFlag.flag = false;
                        window.Close();
                    }

                    // The folder is unique, so exactly one snapshot folder is expected inside it.
                    string snapshot = Directory.GetDirectories(folder, "PQ Connect Snapshot *").Single();
                    // Each file name is cut at its first '-' and the results are sorted, so the
                    // comparison below ignores the rest of the name.
                    string[] files = Directory.GetFiles(snapshot).Select(f => Path.GetFileName(f).Split('-')[0]).OrderBy(f => f).ToArray();
                    Assert.Equal(new[] { "DashboardImage", "HistoryLog", "LineCurrentSpectrum", "LineCurrentWaveform", "LineVoltageSpectrum", "LineVoltageWaveform",
                        "LoadCurrentSpectrum", "LoadCurrentWaveform", "LoadVoltageSpectrum", "LoadVoltageWaveform", "Param_Log" }, files.Where(f => !f.StartsWith("SettingPage")));
                    // Five SettingPage files are expected alongside the eleven fixed names.
                    Assert.Equal(5, files.Count(f => f.StartsWith("SettingPage")));
                    // The history log has 101 lines.
                    Assert.Equal(101, File.ReadAllLines(Directory.GetFiles(snapshot, "HistoryLog-*").Single()).Length);
                    // 16 channels, each in a file of its own.
                    Assert.Equal(16, Directory.GetFiles(Path.Combine(snapshot, "DxTraces"), "*.png").Length);
                }
                finally
                {
                    // Deleted recursively, even when the test fails.
                    Directory.Delete(folder, true);
                }
        });
    }
}
