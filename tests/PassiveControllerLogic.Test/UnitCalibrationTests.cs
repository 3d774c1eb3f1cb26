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

namespace PassiveControllerLogic.Test
{
    /// <summary>
    /// The unit calibration form (FactoryCalibration) and the rules of its re-checks. The form runs
    /// against the controller stand-in (DeviceFixture) and needs the X display (xvfb-run); modal
    /// dialogs are answered by pressing their buttons, as the tester would.
    /// </summary>
    public class UnitCalibrationTests
    {
        [Fact]
        public void SevenStepsReachTheirPassMarksAndTheLogIsDumped() => UiThread.Run(() =>
        {
                using (var device = new DeviceFixture())
                {
                    PCData data = device.Data;
                    DeviceTests.Until(() => data.ParamTable[ParamMap.DSP_SW_VER].Value != 0 && data.ParamTable[ParamMap.DSP_MODEL_NUM_RO].Value != 0);
                    var logic = new PCLogic(data);
                    Assert.True(logic.UpdateTableFromRev());
                    using (var form = new Screen(new FactoryCalibration(data, logic)))
                    {
                        StepsOneToThree(form, data);

                        // Step 4: the unit reports a scalar out of the average range; the tester is told
                        // and goes on with the engineering override. The save is then seen.
                        data.ParamTable.EnqueueWriteParam(ParamMap.I_LINE_EST_A_SCALAR, 1500);
                        form.Until(() => data.ParamTable[ParamMap.I_LINE_EST_A_SCALAR].Value == 1500);
                        List<string> asked = form.Answering(() => form.Click("btnWriteFlash"), ("Yes", null), ("OK", "<engineering-password>"));
                        Assert.StartsWith("The Calculated Magnitude Current Scalars are out of the acceptable range.", asked[0]);
                        form.Until(() => form.Text("passFailSave") == "PASS" && form.Get<Button>("buttonCheckConfig").Enabled);

                        // Step 5: a wrong serial fails the configuration re-check; the right one passes.
                        ConfigurationCheck recheck = form.Get<ConfigurationCheck>("gbxConfigurationReCheck");
                        form.Select(recheck, "cbxModelSelectRecheck", "HGP");
                        form.Type(recheck, "extendedTextBoxSalesOrderNumberRecheck", "123456");
                        form.Type(recheck, "extendedTextBoxLineNumberRecheck", "01");
                        form.Type(recheck, "extendedTextBoxJobNumberRecheck", "7654321");
                        form.Until(() => recheck.jobNumberRecheck == 7654321 && recheck.salesOrderNumberRecheck == 123456);
                        asked = form.Answering(() => form.Click("buttonCheckConfig"), ("OK", null));
                        Assert.StartsWith("Fail Detected", asked[0]);
                        form.Until(() => form.Text(recheck, "passFailConfigCheck") == "FAIL");
                        form.Select(recheck, "cbxModelSelectRecheck", "HGP");
                        form.Type(recheck, "extendedTextBoxSalesOrderNumberRecheck", "123456");
                        form.Type(recheck, "extendedTextBoxLineNumberRecheck", "01");
                        form.Type(recheck, "extendedTextBoxJobNumberRecheck", "1234567");
                        form.Until(() => recheck.jobNumberRecheck == 1234567 && recheck.lineNumberRecheck == 1 && recheck.salesOrderNumberRecheck == 123456);
                        form.Click("buttonCheckConfig");
                        form.Until(() => form.Text(recheck, "passFailConfigCheck") == "PASS" && form.Get<GroupBox>("gbxMeteringReCheck").Enabled);

                        // Step 6: test ratings, then the readings with the contactor forced open and
                        // forced closed.
                        form.Type("extendedTextBoxTestVoltage", "480");
                        form.Type("extendedTextBoxTestFrequency", "60");
                        form.Click("buttonSetTest");
                        form.Until(() => form.Text("passFailSetTest") == "PASS" && form.Get<Button>("btnForceOpen").Enabled);
                        // The tester reads the board's currents once they follow the contactor.
                        string[] lineCurrents = { ParamMap.I_LINE_A_RMS, ParamMap.I_LINE_B_RMS, ParamMap.I_LINE_C_RMS };
                        // A mistyped voltage fails the open check; corrected, it passes with no
                        // failure left to report.
                        form.Click("btnForceOpen");
                        form.Until(() => lineCurrents.All(i => data.ParamTable[i].Value == 0));
                        form.TypeReadings("400", "0");
                        asked = form.Answering(() => form.Click("btnCheckForceOpen"), ("OK", null));
                        Assert.StartsWith("Fail Detected", asked.Single());
                        form.Until(() => form.Text("passFailMeteringCheck") == "FAIL");
                        form.Click("btnForceOpen");
                        form.Until(() => lineCurrents.All(i => data.ParamTable[i].Value == 0));
                        form.TypeReadings("480", "0");
                        Assert.Empty(form.Answering(() => form.Click("btnCheckForceOpen")));
                        form.Until(() => form.Text("passFailForceOpen") == "PASS" && form.Get<Button>("btnForceClose").Enabled);
                        form.Click("btnForceClose");
                        form.Until(() => lineCurrents.All(i => data.ParamTable[i].Value > 0));
                        form.TypeReadings("480", "30");
                        form.Click("btnCheckForceClose");
                        form.Until(() => form.Text("passFailMeteringCheck") == "PASS" && form.Get<GroupBox>("gbxDumpParameters").Enabled);

                        // Step 7: the log goes to the calibration logs; the procedure's PDF is on the
                        // shared drive, which this machine lacks.
                        string logs = PCData.appData + "Calibration Logs\\Unit\\";
                        DateTime start = DateTime.Now;
                        asked = form.Answering(() => form.Click("buttonDumpData"), ("OK", null));
                        Assert.Equal("PDF file not found at specified location.", asked[0]);
                        Assert.Equal("CAL DONE, GO TO SECTION 7 OF PROCEDURE", form.Text("tbxDone"));
                        string file = Directory.GetFiles(logs, "1234567 - 01 SO 123456 *.csv").Single(f => File.GetLastWriteTime(f) >= start.AddSeconds(-1));
                        Assert.Contains("Final validation report: CALIBRATION COMPLETED", File.ReadAllText(file));
                    }
                }
        });

        /// <summary>
        /// Steps 1 to 3 as the tester goes through them: setup, the magnitude calibration and the
        /// post-calibration check, after which the save (step 4) is open.
        /// </summary>
        static void StepsOneToThree(Screen form, PCData data)
        {
            // Step 1: tester, model and rating, serial and sales order, force close.
            form.Type("tbxTesterInitials", "AB");
            form.Click("btnTesterInitials");
            form.Select("cbxModelSelect", "HGP");
            form.Select("cbxRatedVoltage", "480");
            form.Select("cbxRatedFrequency", "60");
            form.Select("cbxRatedPower", "100");
            form.Type("tbxJobNumber", "1234567");
            form.Type("tbxLineNumber", "01");
            form.Click("btnWriteSerialNumber");
            form.Type("tbxSalesOrderNumber", "123456");
            form.Click("btnWriteSalesOrder");
            form.Click("btnRequestForceClose");
            form.Until(() => form.Text("passFailUnitSetup") == "PASS" && form.Text("labelPresentSerialNumber") == "1234567 - 01");
            form.Until(() => data.ParamTable[ParamMap.RATED_CURRENT].Value == 124 && data.ParamTable[ParamMap.DSP_MODEL_NUM_RO].Value == 103);

            // Step 2: the reference currents (tune follows line), then the magnitude
            // calibration, which passes when the unit reports all six channels done.
            form.Type("tbxILineCalA", "12.4");
            form.Type("tbxILineCalB", "12.4");
            form.Type("tbxILineCalC", "12.4");
            form.Until(() => form.Get<TextBox>("tbxITuneCalC").Text == "12.4" && data.ParamTable[ParamMap.SYS_I_TUNE_CAL_C].Value > 0);
            form.Click("buttonStartMagCalibration");
            form.Until(() => form.Text("passFailStartCal") == "PASS", "calibration", 60);

            // Step 3: the rating's control mode, then the post-calibration check.
            form.Click("btnWriteControlMode");
            form.Until(() => form.Text("labelPresentControlMode") == "AUTOMATIC_LOAD");
            form.Click("PostUnitCalCheck");
            form.Until(() => form.Text("passFailPostCal") == "PASS" && form.Get<GroupBox>("gbxWriteFlash").Enabled);
        }

        [Fact]
        public void RefusedOutOfRangeScalarsEraseTheCalibrationAndNoSaveIsSeen() => UiThread.Run(() =>
        {
                using (var device = new DeviceFixture())
                {
                    PCData data = device.Data;
                    DeviceTests.Until(() => data.ParamTable[ParamMap.DSP_SW_VER].Value != 0 && data.ParamTable[ParamMap.DSP_MODEL_NUM_RO].Value != 0);
                    var logic = new PCLogic(data);
                    Assert.True(logic.UpdateTableFromRev());
                    // An earlier save, as from the main window, leaves its command in the register.
                    Assert.True(logic.SaveParameters());
                    using (var form = new Screen(new FactoryCalibration(data, logic)))
                    {
                        StepsOneToThree(form, data);
                        data.ParamTable.EnqueueWriteParam(ParamMap.I_LINE_EST_A_SCALAR, 1500);
                        form.Until(() => data.ParamTable[ParamMap.I_LINE_EST_A_SCALAR].Value == 1500);
                        List<string> asked = form.Answering(() => form.Click("btnWriteFlash"), ("No", null), ("OK", null));
                        Assert.Equal("Erasing Unit Calibration Data....", asked[1]);
                        Parameter command = data.ParamTable[ParamMap.PARAM_USER_CMD_REQ];
                        form.Until(() => command.Requested == 300 && command.IsWriteSuccessful == 1);
                        form.Pump(2000);
                        Assert.NotEqual("PASS", form.Text("passFailSave"));
                        Assert.DoesNotContain("Calibration data saved to flash.", form.Get<Log>("Log").GetLog());
                    }
                }
        });

        [Fact]
        public void MeteringRecheckHoldsReadingsToTheirTolerancesAndFlagsCurrentWithTheContactorOpen() => UiThread.Run(() =>
        {
                var data = new PCData();
                try
                {
                    MeteringRecheckRules(new FixtureCalibrationController(data, new PCLogic(data)), data.ParamTable);
                }
                finally { data.Terminate(); }
        });

        static void MeteringRecheckRules(FixtureCalibrationController controller, ConcurrentParameterTable table)
        {
            foreach (string v in new[] { ParamMap.V_LINE_AB_RMS, ParamMap.V_LINE_BC_RMS, ParamMap.V_LINE_CA_RMS })
                table[v].Value = 4800;
            table[ParamMap.NO_LOAD_CAP_CURRENT].Value = 300;
            table[ParamMap.RATED_CURRENT].Value = 1240;
            foreach (string i in new[] { ParamMap.I_LINE_A_RMS, ParamMap.I_LINE_B_RMS, ParamMap.I_LINE_C_RMS })
                table[i].Value = 330;

            // Closed: the voltages within 5 % of the readings, the currents within 15 % of the
            // no-load capacitor current.
            table[ParamMap.SYS_CONTROL_MODE_RO].Value = (int)SystemControlModes.FORCE_CLOSE;
            Assert.True(controller.MeteringRecheckValidation(480, 470, 500, 0, 0, 0, out bool current, out _));
            Assert.False(current);
            Assert.False(controller.MeteringRecheckValidation(480, 480, 510, 0, 0, 0, out current, out _));
            table[ParamMap.I_LINE_C_RMS].Value = 350;
            Assert.False(controller.MeteringRecheckValidation(480, 480, 480, 0, 0, 0, out current, out _));

            // Open: any line current above 1 % of the rated current (at least 2 A) is current
            // that should not be there.
            table[ParamMap.SYS_CONTROL_MODE_RO].Value = (int)SystemControlModes.FORCE_OPEN;
            Assert.False(controller.MeteringRecheckValidation(480, 480, 480, 0, 0, 0, out current, out _));
            Assert.True(current);
            foreach (string i in new[] { ParamMap.I_LINE_A_RMS, ParamMap.I_LINE_B_RMS, ParamMap.I_LINE_C_RMS })
                table[i].Value = 12;
            Assert.True(controller.MeteringRecheckValidation(480, 480, 480, 0, 0, 0, out current, out _));
            Assert.False(current);
        }

        /// <summary>
        /// The shown form, its message loop pumped while waiting; closed on dispose.
        /// </summary>
        sealed class Screen : IDisposable
        {
            readonly Form form;
            readonly Queue<(string button, string text)> answers = new Queue<(string button, string text)>();
            readonly List<string> asked = new List<string>();
            readonly System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer { Interval = 100 };
            Form answered;

            public Screen(Form form)
            {
                this.form = form;
                form.Show();
                dialogs.Tick += AnswerDialog;
                dialogs.Start();
            }

            public T Get<T>(string name) => Get<T>(form, name);

            public T Get<T>(object owner, string name) =>
                (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

            public string Text(string name) => Get<Control>(name).Text;

            public string Text(object owner, string name) => Get<Control>(owner, name).Text;

            public void Type(string name, string text) => Type(form, name, text);

            public void Type(object owner, string name, string text)
            {
                Get<TextBox>(owner, name).Text = text;
                Pump(100);
            }

            public void Select(string name, string item) => Select(form, name, item);

            public void Select(object owner, string name, string item)
            {
                Until(() => Get<ComboBox>(owner, name).Items.Contains(item), name + " offers " + item);
                Get<ComboBox>(owner, name).SelectedItem = item;
                Pump(100);
            }

            public void Click(string name)
            {
                Get<Button>(name).PerformClick();
                Pump(100);
            }

            /// <summary>
            /// The three line voltages and currents of the metering re-check.
            /// </summary>
            public void TypeReadings(string voltage, string current)
            {
                foreach (string phase in new[] { "A", "B", "C" })
                {
                    Type("extendedTextBoxVLine" + phase + "Recheck", voltage);
                    Type("extendedTextBoxILine" + phase + "Recheck", current);
                }
            }

            public void Pump(int milliseconds)
            {
                DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
                while (DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }

            public void Until(Func<bool> condition, string what = null, int seconds = 30)
            {
                DateTime end = DateTime.Now.AddSeconds(seconds);
                while (!condition() && DateTime.Now < end)
                    Pump(50);
                Assert.True(condition(), what + " " + string.Join(" | ", asked));
            }

            /// <summary>
            /// Answers the newest modal dialog with the next answer given: the text typed into its
            /// text box, if any, then the button pressed. A dialog no answer was given for is closed
            /// with its first button, and the step waited for then fails with its message.
            /// </summary>
            void AnswerDialog(object sender, EventArgs e)
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f != answered);
                if (dialog == null)
                    return;
                FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                asked.Add(message != null ? (string)message.GetValue(dialog) : dialog.Text);
                (string button, string text) = answers.Count > 0 ? answers.Dequeue() : (null, null);
                if (text != null)
                    All(dialog).OfType<TextBox>().First().Text = text;
                answered = dialog;
                All(dialog).OfType<Button>().First(b => button == null || b.Text == button).PerformClick();
            }

            /// <summary>
            /// Runs the action with the answers for the dialogs it opens; returns their messages.
            /// </summary>
            public List<string> Answering(Action action, params (string button, string text)[] given)
            {
                asked.Clear();
                foreach (var answer in given)
                    answers.Enqueue(answer);
                action();
                Until(() => answers.Count == 0);
                Pump(200);
                return new List<string>(asked);
            }

            static IEnumerable<Control> All(Control parent) =>
                parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

            public void Dispose()
            {
                dialogs.Dispose();
                form.Dispose();
            }
        }
    }
}
