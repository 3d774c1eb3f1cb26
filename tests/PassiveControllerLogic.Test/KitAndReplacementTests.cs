using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ParameterManager;
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerInterface;
using Xunit;
using Stage = PassiveControllerInterface.KitCalibrationController.CalibrationStage;
using Step = PassiveControllerInterface.PQconnectReplacementController.CalibrationUIStages;

namespace PassiveControllerLogic.Test
{
    /// <summary>
    /// The kit calibration window (factory and user), its add-filter step, the board-replacement
    /// wizard and their controllers, on the controller stand-in (DeviceFixture). What the device
    /// saved is read back by reloading its saved values. Needs the X display (xvfb-run).
    /// </summary>
    public class KitAndReplacementTests : IClassFixture<DeviceFixture>
    {
        readonly PCData data;
        readonly PCLogic logic;

        /// <summary>
        /// The first wait needs the reported firmware version before a table can be chosen by
        /// revision. The second wait needs both the loaded flag and a non-zero version again, so a
        /// test starts only once the table in use holds the device's version.
        /// </summary>
        public KitAndReplacementTests(DeviceFixture device)
        {
            data = device.Data;
            logic = new PCLogic(data);
            DeviceTests.Until(() => data.ParamTable[ParamMap.DSP_SW_VER].Value != 0);
            Assert.True(logic.UpdateTableFromRev());
            DeviceTests.Until(() => data.isTableLoaded && data.ParamTable[ParamMap.DSP_SW_VER].Value != 0);
        }

        [Fact]
        public void FactoryKitCalibrationEndsSavedOnTheDevice() => UiThread.Run(() =>
        {
                Unlock(AccessLevel.Factory_Settings);
                // The factory run chooses HGP0075AW and turns on both the contactor and auto
                // reset; the expected saved values follow from that: mode Closed, auto-close 1,
                // and a rated current of 96.
                Calibrate(true, "HGP0075AW", contactor: true, autoReset: true);
                Assert.Equal(new[] { (int)SystemControlModes.Closed, 1, 63, 96 },
                    Saved(ParamMap.SYS_CONTROL_MODE, ParamMap.SYS_AUTO_CONTACTOR_CLOSE, ParamMap.SYS_MAG_CAL_STATUS, ParamMap.RATED_CURRENT));
        });

        [Fact]
        public void UserCalibrationRunsAtTheTechnicianLevelAndSavesItsChoices() => UiThread.Run(() =>
        {
                Unlock(AccessLevel.T1_Settings);
                // The technician run chooses HGP0100AW and leaves both boxes clear, so the saved
                // mode is Kit, auto-close is 0 and the rated current is 124.
                Calibrate(false, "HGP0100AW", contactor: false, autoReset: false);
                Assert.Equal(new[] { (int)SystemControlModes.Kit, 0, 63, 124 },
                    Saved(ParamMap.SYS_CONTROL_MODE, ParamMap.SYS_AUTO_CONTACTOR_CLOSE, ParamMap.SYS_MAG_CAL_STATUS, ParamMap.RATED_CURRENT));
        });

        [Fact]
        public void AddedFilterTakesThePasswordAndItsSheetThenIsListed() => UiThread.Run(() =>
        {
                Unlock(AccessLevel.Factory_Settings);
                string sheet = Path.Combine(Path.GetTempPath(), "CKIT1.txt");
                // Tab-separated lines: the first four hold four fields ending in a value (for
                // example 520, RATED_CURRENT, 0, 124), and the last two are name and value pairs
                // for the power and the part number.
                File.WriteAllText(sheet, "520\tRATED_CURRENT\t0\t124\n521\tRATED_VOLTAGE\t0\t4800\n522\tRATED_FREQUENCY\t0\t60\n"
                    + "902\tDSP_MODEL_NUM\t0\t103\nRATED_POWER\t100\nPART_NUMBER\tCKIT1\n");
                string added = PCData.appData + CustomRatingTableRepo.CustomAddedXMLPath;
                // The added-filters file lives in the shared data folder, so its text is kept here
                // and written back in finally; without that, CKIT1 would stay listed for later
                // runs.
                string before = File.ReadAllText(added);
                try
                {
                    // The password prompt and the file dialog both open from the AddCustomSheet
                    // click, and the timer-driven Dialogs answers them with these two values.
                    using (var dialogs = new Dialogs { Password = "<ADD_FILTER_PASSWORD>", File = sheet })
                    using (KitCalibration form = OpenAtModelSelection(true))
                    {
                        Click(form, "AddCustomSheet");
                        CustomSheetForm sheetForm = null;
                        // The sheet form opens on its own after the dialogs are answered, so it is
                        // looked up among the open forms; the assignment inside the condition
                        // keeps the found form.
                        Until(() => (sheetForm = Application.OpenForms.OfType<CustomSheetForm>().FirstOrDefault()) != null);
                        Assert.Equal("CKIT1", Get<TextBox>(sheetForm, "tbxSheet").Text);
                        Get<TextBox>(sheetForm, "tbxPower").Text = "125";   // the user's correction
                        Click(sheetForm, "btnDone");
                        // Once the sheet form closes, the calibration window selects the new
                        // filter and shows the power the user corrected, not the 100 from the
                        // sheet.
                        Until(() => Get<ComboBox>(form, "cbxModelSelect").Text == "CKIT1" && Get<TextBox>(form, "cbxRatedPower").Text == "125");
                    }
                    CustomFilterModel listed = CustomRatingTableRepo.GetFilterData(added, "CKIT1");
                    // Expected list entry: the sheet name, the type HGP, 480 from the sheet's 4800
                    // (volts held in tenths), and the corrected 125.
                    Assert.Equal(new[] { "CKIT1", "HGP", "480", "125" }, new[] { listed.customParameterSheet, listed.type, listed.ratedVoltage, listed.ratedPower });
                }
                finally
                {
                    // Restores the list file and removes the copied and temporary sheets even if
                    // an assertion failed.
                    File.WriteAllText(added, before);
                    File.Delete(CustomParameterSheetRepo.CustomParameterSheetFilePath + @"\CKIT1.txt");
                    File.Delete(sheet);
                }
        });

        [Fact]
        public void WrongAddFilterPasswordIsRefused() => UiThread.Run(() =>
        {
                Unlock(AccessLevel.Factory_Settings);
                using (var dialogs = new Dialogs { Password = "wrong password" })
                using (KitCalibration form = OpenAtModelSelection(true))
                {
                    Click(form, "AddCustomSheet");
                    // A wrong password gives exactly one message box and stops there: the file
                    // dialog is never opened.
                    Assert.Equal(new[] { "Invalid Password" }, dialogs.Messages);
                    Assert.False(dialogs.FileAsked);
                }
        });

        [Fact]
        public void ClosedContactorAtTheStartWaitsAndSaysSo() => UiThread.Run(() =>
        {
                Unlock(AccessLevel.Factory_Settings);
                // With the contactor closed when the window opens, the controller stops at
                // AwaitingContactor instead of moving on to table selection.
                Write(ParamMap.SYS_CONTROL_MODE, (int)SystemControlModes.Closed);
                using (KitCalibration form = Open(true))
                {
                    KitCalibrationController controller = Get<KitCalibrationController>(form, "Controller");
                    Until(() => controller.CalibrationStageUI == Stage.AwaitingContactor);
                    // After about a second of handled messages the stage is checked again, to show
                    // it stays put rather than passing through.
                    Pump();
                    Assert.Equal(Stage.AwaitingContactor, controller.CalibrationStageUI);
                    Assert.False(Get<GroupBox>(form, "gbxSelectModel").Enabled);
                    Assert.StartsWith("Step 1 - Waiting for the contactor to open", Get<GroupBox>(form, "gbxForceCloseContactor").Text);

                    // Forcing the close releases the wait: the stage moves to SelectTable and
                    // model selection is enabled.
                    Click(form, "btnForceClose");
                    Until(() => controller.CalibrationStageUI == Stage.SelectTable && Get<GroupBox>(form, "gbxSelectModel").Enabled);
                }
        });

        [Fact]
        public void KitStagesGateTheContactorAndCalibrationSteps() => UiThread.Run(() =>
        {
                Unlock(AccessLevel.Factory_Settings);
                Write(ParamMap.SYS_CONTROL_MODE, (int)SystemControlModes.Open);
                // Built without a window, so the stage can be set directly and each check is
                // called by hand.
                var controller = new KitCalibrationController(data, logic, true);

                controller.CalibrationStageUI = Stage.SelectTable;
                // Outside PendingStart both contactor checks give UndefinedError, and no
                // auto-calibration thread is started.
                Assert.Equal(CalibratorErrorCode.UndefinedError, controller.CheckingContactorState());
                Assert.Equal(CalibratorErrorCode.UndefinedError, controller.CheckingContactorRecloseTimer());
                Assert.Null(controller.AutoCalLoopThread);

                controller.CalibrationStageUI = Stage.PendingStart;
                // At PendingStart, with the contactor open (written above), the check succeeds and
                // advances the stage to SelectTable.
                Assert.Equal(CalibratorErrorCode.OK, controller.CheckingContactorState());
                Assert.Equal(Stage.SelectTable, controller.CalibrationStageUI);
        });

        [Fact]
        public void FactoryCalibrationNeedsTheFactoryLevelUserCalibrationTheTechnicianLevel() => UiThread.Run(() =>
        {
                // At the technician level only the user calibration (false) accepts the
                // connection; the factory one (true) does not.
                Unlock(AccessLevel.T1_Settings);
                Assert.False(new KitCalibrationController(data, logic, true).IsConnectionValid());
                Assert.True(new KitCalibrationController(data, logic, false).IsConnectionValid());
        });

        [Theory]
        [InlineData("HGP0075AW")]
        [InlineData("C10001")]   // the shipped custom filter: its table comes from its sheet
        public void ReplacementWizardWritesTheTableAndAverageCalSavesAndLogs(string model) => UiThread.Run(() =>
        {
                Unlock(AccessLevel.Factory_Settings);
                // Values that the wizard must overwrite, so the final read proves the save: rated
                // current 1 becomes 96, the scalar 1234 becomes 1000.
                Write(ParamMap.RATED_CURRENT, 1);
                Write(ParamMap.I_LINE_EST_A_SCALAR, 1234);
                using (var dialogs = new Dialogs())
                using (PQConnctReplacement form = OpenWizard())
                {
                    ToVerifyAndSave(form, model);
                    Click(form, "btnExit");
                    // Two message boxes follow the exit: the average-calibration confirmation,
                    // then one whose whole text is the path of the parameter dump.
                    Until(() => dialogs.Messages.Count == 2);

                    Assert.Equal("Average calibration completed successfully.", dialogs.Messages[0]);
                    Assert.Contains(" SO 0054321 - 02 PN " + model + " ", dialogs.Messages[1]);
                    // The log section holds the session's log.
                    Assert.Contains("log," + Environment.NewLine, File.ReadAllText(dialogs.Messages[1]));
                    Assert.Contains("Dumping logs to network File", File.ReadAllText(dialogs.Messages[1]));
                    // The dump file is removed once its content has been checked.
                    File.Delete(dialogs.Messages[1]);
                }
                Assert.Equal(new[] { 96, 4800, 1000, 1 }, Saved(ParamMap.RATED_CURRENT, ParamMap.RATED_VOLTAGE, ParamMap.I_LINE_EST_A_SCALAR, ParamMap.SYS_AUTO_CONTACTOR_CLOSE));
        });

        /// <summary>A save the board never takes (the link lost at each of its three tries) is reported.</summary>
        [Fact]
        public void ReplacementSaveThatNeverTakesIsReported() => UiThread.Run(() =>
        {
                Unlock(AccessLevel.Factory_Settings);
                using (var dialogs = new Dialogs())
                using (PQConnctReplacement form = OpenWizard())
                {
                    ToVerifyAndSave(form, "HGP0075AW");
                    // With the background process suspended, the save's queued writes are not
                    // sent, and the link is treated as lost for each try.
                    data.SuspendBackgroundProcess();
                    try
                    {
                        Click(form, "btnExit");
                        for (int i = 0; i < 3; i++)
                        {
                            // Each of the three tries queues its writes; the default table is
                            // loaded while they wait, and the next try is awaited after that.
                            Until(() => data.ParamTable.HasParamsToWrite());
                            data.loadDefaultTable();
                        }
                        Until(() => dialogs.Messages.Count == 2);
                    }
                    finally
                    {
                        data.ReleaseBackgroundProcess();
                    }
                    // The second message is the failure notice that the third failed try leads to.
                    Assert.Equal("The changes could not be saved to the board.", dialogs.Messages[1]);
                }
        });

        /// <summary>Serial number, sales order, model and options, up to the save.</summary>
        void ToVerifyAndSave(PQConnctReplacement form, string model)
        {
            PQconnectReplacementController controller = Get<PQconnectReplacementController>(form, "Controller");
            Get<TextBox>(form, "tbxLineNumber").Text = "2";
            Get<TextBox>(form, "tbxJobNumber").Text = "54321";
            Click(form, "btnSalesNumber");
            Get<TextBox>(form, "tbxSalesOrder").Text = "123456";
            Click(form, "btnSalesOrder");
            // The board may still hold an earlier serial number: wait for the one written.
            Until(() => Get<Button>(form, "btnPreCal").Enabled && Get<Label>(form, "lblSalesNumberPresentValue").Text == "0054321 - 02");
            Click(form, "btnPreCal");

            Until(() => controller.CalibrationStagesUI == Step.SelectModel);
            ComboBox models = Get<ComboBox>(form, "cbxModelSelect");
            // FindStringExact gives the index of the exact model text; a model not listed gives -1
            // and the Next button never enables.
            models.SelectedIndex = models.FindStringExact(model);
            Until(() => Get<Button>(form, "btnModelNext").Enabled);
            Click(form, "btnModelNext");
            Until(() => controller.CalibrationStagesUI == Step.EnableOptions && Get<GroupBox>(form, "gbxEnableOptions").Enabled);
            Click(form, "btnOptionsMode");
            Until(() => Get<GroupBox>(form, "gbxVerifyAndSave").Enabled);
        }

        [Fact]
        public void EmptySalesOrderIsLoggedAndTheWizardWaits() => UiThread.Run(() =>
        {
                Unlock(AccessLevel.Factory_Settings);
                using (PQConnctReplacement form = OpenWizard())
                {
                    // The sales order box is left empty, so the click only logs that it is still
                    // at its default value.
                    Click(form, "btnSalesOrder");
                    Pump();
                    // The log must end with that line, which shows it was the last thing written.
                    Assert.EndsWith("Sales Order Number input still at default value." + Environment.NewLine, Get<Log>(form, "Log").GetLog());
                    Assert.False(Get<Button>(form, "btnPreCal").Enabled);
                }
        });

        [Fact]
        public void ReplacementWritesTheBoardOnlyAtItsWritingStage() => UiThread.Run(() =>
        {
                Unlock(AccessLevel.Factory_Settings);
                Write(ParamMap.RATED_CURRENT, 1);
                var controller = new PQconnectReplacementController(data, logic);
                controller.CalibrationStagesUI = Step.SelectModel;
                // At SelectModel the controller refuses to write, and the rated current keeps the
                // 1 written before.
                Assert.False(controller.WriteToPQconnectBoard("HGP0075AW"));
                Assert.Equal(1, Read(ParamMap.RATED_CURRENT));
        });

        [Fact]
        public void ParameterDumpGoesToTheGivenFileElseToTheSerialNumbersFile() => UiThread.Run(() =>
        {
                // The folder ends in a slash because file names are appended to it directly.
                string folder = Path.Combine(Path.GetTempPath(), "calfile" + Guid.NewGuid().ToString("N")) + "/";
                var calFile = new CalibrationFile(data, folder, folder, true);
                calFile.SetLogText("the log");
                string given = folder + "given.csv";
                // A given file name is used as it stands and returned.
                Assert.Equal(given, calFile.DumpParametersToFile(false, "SerialNumber", "1", "PN", given));
                // With an empty name, the file is named after the serial and sales numbers inside
                // the folder, as in " SO 1 PN PN ".
                string named = calFile.DumpParametersToFile(false, "SerialNumber", "1", "PN", "");
                Assert.StartsWith(folder, named);
                Assert.Contains(" SO 1 PN PN ", named);
                // The log text is written last, after a "log," line.
                Assert.EndsWith("log," + Environment.NewLine + "the log", File.ReadAllText(given));
                Directory.Delete(folder, true);
        });

        /// <summary>
        /// The kit calibration as the user runs it, from the open window to the save that closes it.
        /// </summary>
        void Calibrate(bool factory, string model, bool contactor, bool autoReset)
        {
            using (KitCalibration form = OpenAtModelSelection(factory))
            {
                KitCalibrationController controller = Get<KitCalibrationController>(form, "Controller");
                ComboBox models = Get<ComboBox>(form, "cbxModelSelect");
                models.SelectedIndex = models.FindStringExact(model);
                Click(form, "btnModelNext");
                Until(() => controller.CalibrationStageUI == Stage.EnterCalibrationMode && Get<GroupBox>(form, "gbxCalibrationMode").Enabled);
                // After the model step the device already holds the kit model number for HGP and
                // 60 Hz, before calibration starts.
                Assert.Equal(new[] { ModelSelect.ModelIntGet("HGP", Mode.Kit), 60 }, new[] { Read(ParamMap.DSP_MODEL_NUM), Read(ParamMap.RATED_FREQUENCY) });

                Click(form, "btnCalibrationMode");
                // Waiting for AutoCal first shows that ReadyToSave was reached through the
                // automatic calibration, not skipped.
                Until(() => controller.CalibrationStageUI == Stage.AutoCal);
                Until(() => controller.CalibrationStageUI == Stage.ReadyToSave && Get<GroupBox>(form, "gbxFinalization").Enabled);
                Assert.Equal("Status: Done", Get<Label>(form, "lblCalibrationStatus").Text);

                Get<CheckBox>(form, "cbxEnableContactor").Checked = contactor;
                Get<CheckBox>(form, "cbxEnableAutoReset").Checked = autoReset;
                // Exit saves the chosen options to the device and closes the window; the wait ends
                // when the form is disposed.
                Click(form, "btnExit");
                Until(() => form.IsDisposed);
            }
        }

        PQConnctReplacement OpenWizard()
        {
            // A board with current transformers reports that sensing mode, and its radio a
            // two-character firmware version; the stand-in's table has 0 for both.
            Write(ParamMap.CONFIG_MODE_ACTIVE, (int)ConfigSensingMode.CurrentTransformerMode);
            // Two ASCII characters packed into one 16-bit value, high byte first: '1' is 0x31 and
            // '5' is 0x35, giving 0x3135, which is 12597.
            Write(ParamMap.BGM_SW_VER, '1' << 8 | '5');
            var form = new PQConnctReplacement(data, logic);
            form.Show();
            // The wizard opens at PreCalSetup; its first group is enabled only once the controller
            // has reached that stage.
            Until(() => Get<PQconnectReplacementController>(form, "Controller").CalibrationStagesUI == Step.PreCalSetup && Get<GroupBox>(form, "gbxPreCal").Enabled);
            return form;
        }

        KitCalibration OpenAtModelSelection(bool factory)
        {
            // An open contactor lets the window go straight to table selection instead of stopping
            // at AwaitingContactor.
            Write(ParamMap.SYS_CONTROL_MODE, (int)SystemControlModes.Open);
            KitCalibration form = Open(factory);
            Until(() => Get<KitCalibrationController>(form, "Controller").CalibrationStageUI == Stage.SelectTable && Get<GroupBox>(form, "gbxSelectModel").Enabled);
            return form;
        }

        KitCalibration Open(bool factory)
        {
            var form = new KitCalibration(data, logic, factory);
            form.Show();
            return form;
        }

        void Unlock(AccessLevel level)
        {
            // The keys for the level are written first; then unlocking must succeed, or the test
            // stops here.
            logic.WriteAccessKeys((int)level);
            Assert.True(logic.UnlockParameterAccess((int)level));
        }

        /// <summary>
        /// The device's saved values: a change is made, then the saved values are reloaded.
        /// </summary>
        int[] Saved(params string[] names)
        {
            // The mode write is a change that only the reload below undoes, so a value read
            // afterwards is the saved one and not merely the last one written.
            Write(ParamMap.SYS_CONTROL_MODE, (int)SystemControlModes.AUTOMATIC_KVAR);
            Write(ParamMap.PARAM_USER_CMD_REQ, (int)ParamStateCommands.LOAD_FLASH_VALUES);
            // Each read is queued after both writes and waits for its own reply, so values come
            // back in the order of the names given.
            return names.Select(Read).ToArray();
        }

        void Write(string name, int value)
        {
            data.ParamTable.EnqueueWriteParam(name, value);
            // Waits for a success code of 1; any other non-zero code means the write failed, and
            // the wait then runs to its timeout and fails.
            DeviceTests.Until(() => data.ParamTable[name].IsWriteSuccessful == 1);
        }

        int Read(string name)
        {
            data.ParamTable.EnqueueReadParam(name, false);
            DeviceTests.Until(() => data.ParamTable[name].IsLastReadSuccessful == 1);
            // The value is taken only after a read that succeeded, so an earlier cached value is
            // not returned.
            return data.ParamTable[name].Value;
        }

        /// <summary>
        /// Like DeviceTests.Until, with the windows' messages handled meanwhile.
        /// </summary>
        static void Until(Func<bool> condition)
        {
            // Sixty seconds, with each round handling messages ten times (about 100 ms), so forms
            // keep working while the test waits.
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!condition() && DateTime.Now < end)
                Pump(10);
            // Checked once more after the loop, so a condition met just at the deadline still
            // passes.
            Assert.True(condition());
        }

        static void Pump(int times = 100)
        {
            // The default of 100 rounds gives about one second of handled messages.
            for (int i = 0; i < times; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// As the user: only an enabled, visible button can be clicked.
        /// </summary>
        static void Click(Control owner, string button)
        {
            // Pending messages are handled first so enabled and visible states are current;
            // PerformClick raises the click only when the button can be selected.
            Application.DoEvents();
            Get<Button>(owner, button).PerformClick();
        }

        static T Get<T>(object owner, string name)
        {
            Type type = owner.GetType();
            // GetField with NonPublic finds no private fields declared by a base class, so the
            // walk goes up the hierarchy until a type declares the name; a name that no type
            // declares ends in a NullReferenceException once the walk runs past object.
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
                type = type.BaseType;
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Answers the modal dialogs the windows open, as the user would: each message box is read
        /// and closed, the password dialog gets Password and Mono's open-file dialog gets File.
        /// </summary>
        internal sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, so it also fires while a modal dialog
            /// runs its own message loop, which is when answers are needed.
            /// </summary>
            readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            public readonly List<string> Messages = new List<string>();
            public string Password, File;
            public bool FileAsked;

            public Dialogs()
            {
                timer.Tick += delegate { Answer(); };
                timer.Start();
            }

            void Answer()
            {
                // The open forms are copied to a list because closing a message box changes that
                // collection while it is being looped over.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Mono's message box and file dialog forms are not public types, so they are
                    // matched by type name; visibility keeps one being set up or closed from being
                    // answered.
                    if (form.GetType().Name == "MessageBoxForm" && form.Visible)
                    {
                        Messages.Add(Get<string>(form, "msgbox_text"));
                        form.Close();
                    }
                    else if (form is Enter_Password && form.Visible)
                    {
                        Get<TextBox>(form, "txtPassword").Text = Password;
                        Get<Button>(form, "btnAccept").PerformClick();
                    }
                    else if (form.GetType().Name == "DialogForm" && form.Visible)
                    {
                        FileAsked = true;
                        // The dialog form's owner field holds the FileDialog, whose own controls
                        // take the file name and the open button.
                        var dialog = Get<FileDialog>(form, "owner");
                        Get<ComboBox>(dialog, "fileNameComboBox").Text = File;
                        Get<Button>(dialog, "openSaveButton").PerformClick();
                    }
                }
            }

            public void Dispose()
            {
                // Stopping the timer ends the answers; a dialog opened later stays until something
                // else closes it.
                timer.Dispose();
            }
        }
    }
}
