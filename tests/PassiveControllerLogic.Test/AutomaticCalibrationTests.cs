using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ParameterManager;
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerInterface;
using PassiveControllerInterface.Calibrations.Unit;
using PassiveControllerInterface.Calibrations.Unit.Elements;
using PassiveControllerInterface.Calibrations.Unit.FactoryCalibration.Elements;
using Xunit;

namespace PassiveControllerLogic.Test
{
    /// <summary>
    /// The automatic unit calibration wizard (FactoryCalibrationStepsScreen) and the rules its steps
    /// rest on. The wizard runs against the stand-ins: the controller (DeviceFixture), the barcode
    /// scanner (stubs/ScannerStandIn) and, where app.json points, the parts test-log site and the BOM
    /// database (stubs/start-services.sh); MAPM is off. Needs setup.sh, the pty shim preloaded and
    /// the X display; message boxes are answered by pressing their buttons, as the tester would.
    /// </summary>
    public class AutomaticCalibrationTests : IClassFixture<DeviceFixture>
    {
        readonly DeviceFixture device;
        readonly SystemParameters parameters = new SystemParameters();
        readonly List<string> log = new List<string>();
        readonly CalibrationValidationService validation;

        public AutomaticCalibrationTests(DeviceFixture device)
        {
            this.device = device;
            validation = new CalibrationValidationService(parameters, (message, level) => log.Add(level + " " + message));
        }

        [Fact]
        public void ElevenStepsTakeAScannedUnitFromTesterIdToItsHtmlReport() => UiThread.Run(() =>
        {
                PCData data = device.Data;
                var logic = new PCLogic(data);
                // As the program starts: the settings point the outside services at the stand-ins.
                ConfigService.LoadConfig();
                DeviceTests.Until(() => data.ParamTable[ParamMap.DSP_SW_VER].Value != 0);
                Assert.True(logic.UpdateTableFromRev());
                DeviceTests.Until(() => data.isTableLoaded);

                // The menu opens the wizard while no board is handed over; once the board is there the
                // main window raises access to the factory level and hands it over.
                using (var wizard = new Wizard(new AutomaticFactoryCalibration(data, logic, false), data))
                {
                    // The board as it comes to this station, where the stand-in's table lacks it: a
                    // current-sensing mode and a radio firmware version.
                    wizard.Write(ParamMap.CONFIG_MODE_ACTIVE, (int)ConfigSensingMode.CurrentTransformerMode);
                    wizard.Write(ParamMap.BGM_SW_VER, '1' << 8 | '5');
                    logic.WriteAccessKeys((int)AccessLevel.Factory_Settings);
                    Assert.True(logic.UnlockParameterAccess((int)AccessLevel.Factory_Settings));
                    wizard.Form.ConnectPQconnect(data, logic);
                    wizard.Until(() => wizard.Screen.pollingService?.SystemParameters.SystemState != null, 30);

                    // 1. Tester id: an empty one is refused.
                    wizard.Type("tbxTesterInitials", "");
                    wizard.Click("btnValidateID");
                    wizard.Until(() => wizard.Said("Enter the tester's initials."));
                    wizard.Type("tbxTesterInitials", "1001");
                    wizard.Click("btnValidateID");
                    wizard.UntilStep(2, 240);

                    // 2. The unit's serial and part number from the scanner, registered on the test log.
                    wizard.Type("tbxSalesOrderNumber", "123456");
                    Scan("12347-1");
                    Scan("HGP0100AW3C1000");
                    wizard.Until(() => wizard.Get<TextBox>("tbxFilterPartNumber").Text == "HGP0100AW3C1000" && wizard.Get<TextBox>("tbxUnitNumber").Text == "1");
                    wizard.Click("btnRegisterUnit");
                    wizard.UntilStep(3, 240);

                    // 3. Erase and configure; 4. write the ratings; 5. calibrate; 6. adjustments.
                    wizard.Click("btnStartUnitCal");
                    wizard.UntilStep(4, 60);
                    // The BOM lists dual contactors: CT is enabled and the tester picks the order's CT ratio.
                    Assert.True(wizard.Said("The filter's BOM lists dual contactors."));
                    wizard.Get<ComboBox>("cbxCTRatio").SelectedItem = 500;
                    wizard.Click("btnContinue");
                    wizard.UntilStep(5, 120);
                    wizard.Click("btnStartMagCalibration");
                    wizard.UntilStep(7, 120);
                    Assert.Contains("Info, Calibration completed successfully.", wizard.Log);

                    // 7. Flash; 8. reset and serial check, after a mistyped sales order is refused.
                    wizard.Click("btnWriteFlash");
                    wizard.UntilStep(8, 60);
                    wizard.Type("etbxSalesOrder", "123465");
                    wizard.Click("btnResetPQconnect");
                    wizard.Until(() => wizard.Said("The sales order number does not match."));
                    wizard.Type("etbxSalesOrder", "123456");
                    wizard.Click("btnResetPQconnect");
                    wizard.UntilStep(9, 60);

                    // 9. Metering re-check with the contactor open, then closed: the readings as the
                    // tester's meter shows them, the board's own.
                    var results = wizard.Screen.pollingService.SystemParameters;
                    foreach (bool open in new[] { true, false })
                    {
                        wizard.Pump(3000);
                        wizard.Click("btnMeteringRecheckCnt");
                        wizard.Until(() => wizard.Get<Button>("btnMeteringRecheck").Enabled, 90);
                        wizard.Meter();
                        wizard.Click("btnMeteringRecheck");
                        wizard.Until(() => (open ? results.OpenedContactorResult : results.CloseContactorResult) == MeteringRecheckStates.Passed, 30);
                    }
                    wizard.UntilStep(10, 60);

                    // 10. Fault test; 11. the log dumped and the HTML report written.
                    wizard.Click("btnRunFaultTest");
                    wizard.UntilStep(11, 300);
                    wizard.Pump(3000);
                    wizard.Click("btnDumpData");
                    wizard.Until(() => wizard.Said("Report created:"), 240);
                    string report = wizard.Messages.Last(m => m.Contains("Report created:")).Split('\n').Single(l => l.EndsWith(".html"));
                    string html = File.ReadAllText(report);
                    Assert.Contains("<td>Tester Id</td><td>1001</td>", html);
                    Assert.Contains("<td>Contactor Open Check</td><td>Current</td><td>Phase C</td>", html);
                    Assert.Contains("<td>Contactor Close Check</td><td>Voltage</td><td>Phase A</td>", html);
                    Assert.True(File.Exists(Path.ChangeExtension(report, ".csv")));
                    string records = new WebClient().DownloadString(new Uri(new Uri(ConfigService.LoadConfig().PartsTestingUrl), "../PartTest/Records"));
                    Assert.Contains("<td>12347</td><td>HGP0100AW3C1000</td><td>1</td>", records);
                    // The record's comment names the dumped log.
                    Assert.Contains(Path.GetFileNameWithoutExtension(report) + ".csv</td>", records);
                }
        });

        static void Scan(string barcode)
        {
            Process.Start(new ProcessStartInfo("bash", $"\"{UpdaterTests.Root}/stubs/ScannerStandIn/scan.sh\" {barcode}") { UseShellExecute = false }).WaitForExit();
        }

        [Fact]
        public void ASalesOrderOutsideSixDigitsIsRefusedAndTheDefaultOrderKept() => UiThread.Run(() =>
        {
                Assert.True(validation.ValidateSalesOrder("123456").IsValid);
                Assert.Equal("123456", parameters.SalesOrder);

                ValidationResult refused = validation.ValidateSalesOrder("99999");
                Assert.False(refused.IsValid);
                Assert.Equal("SaleOrderOutOfRange", refused.ErrorMessageId);
                Assert.Equal("0000000", parameters.SalesOrder);
        });

        [Fact]
        public void ASerialThatIsNoNumberOrOutOfRangeIsRefusedWithItsMessage() => UiThread.Run(() =>
        {
                SerialNumberValidationResult serial = validation.ValidateSerialNumbers("12345", "7");
                Assert.True(serial.IsValid);
                Assert.Equal((12345u, 7u), (serial.JobNumber, serial.UnitNumber));

                Assert.Equal("SerialNumberParseFailed", validation.ValidateSerialNumbers("12345", "7A").ErrorMessageId);
                Assert.Equal("SerialNumberNotInRange", validation.ValidateSerialNumbers("0", "7").ErrorMessageId);
        });

        [Fact]
        public void TheOpenContactorRecheckNeedsTheVoltagesAndTheClosedOneTheCurrentsToo() => UiThread.Run(() =>
        {
                MeasurementValidationResult noCurrents = validation.ValidateMeasuredValues("480.1", "479.8", "480.3", "", "", "");
                Assert.True(noCurrents.VoltagesValid);
                Assert.Equal(479.8, noCurrents.Voltages.PhaseB);

                Assert.True(validation.ValidateMeteringRecheckPreConditions(SystemControlModes.Open, noCurrents));
                Assert.False(validation.ValidateMeteringRecheckPreConditions(SystemControlModes.Closed, noCurrents));
                MeasurementValidationResult all = validation.ValidateMeasuredValues("480.1", "479.8", "480.3", "30.2", "30.0", "29.9");
                Assert.True(validation.ValidateMeteringRecheckPreConditions(SystemControlModes.Closed, all));
                // Only the two contactor checks are rechecked.
                Assert.False(validation.ValidateMeteringRecheckPreConditions(SystemControlModes.NormalTest, all));
        });

        [Fact]
        public void OnlyTheCurrentStepsControlsAreEnabledAndTheBannerNamesIt() => UiThread.Run(() =>
        {
                var step = new StepStatus();
                var boxes = new[] { new GroupBox { Enabled = false }, new GroupBox { Enabled = false }, new GroupBox { Enabled = false } };
                var banner = new Button();
                new StepStatusManager(step, new Dictionary<string, Control[]>
                {
                    { "Step1", new Control[] { boxes[0] } },
                    { "Step2", new Control[] { boxes[1] } },
                    { "Step10", new Control[] { boxes[2] } },
                }, new GroupBox(), banner);

                step.Step1 = true;
                step.TransitionToStep2();
                Assert.Equal(new[] { false, true, false }, Array.ConvertAll(boxes, b => b.Enabled));
                Assert.Equal("Calibration In Progress - Complete Step 2", banner.Text);
                Assert.Equal(Color.Gold, banner.BackColor);

                step.Step10 = true;
                Assert.True(boxes[2].Enabled);
                Assert.Equal("Calibration In Progress - Complete Step 10", banner.Text);
                step.DisableAllSteps();
                Assert.Equal(new[] { false, false, false }, Array.ConvertAll(boxes, b => b.Enabled));
        });
    }

    /// <summary>
    /// The shown wizard, its message loop pumped while waiting. Its message boxes are answered Yes
    /// or OK and their text kept. It also stands for the test bench, which the controller stand-in
    /// does not model: with the contactor closed, the line carries the filter's no-load capacitor
    /// current.
    /// </summary>
    sealed class Wizard : IDisposable
    {
        public readonly AutomaticFactoryCalibration Form;
        public FactoryCalibrationStepsScreen Screen => Form.Process;
        public readonly List<string> Messages = new List<string>();
        readonly HashSet<Form> answered = new HashSet<Form>();
        readonly PCData data;
        readonly System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 200 };
        readonly System.Windows.Forms.Timer bench = new System.Windows.Forms.Timer { Interval = 500 };
        readonly SynchronizationContext runner = SynchronizationContext.Current;

        /// <summary>
        /// The wizard's awaits come back to this thread, whose messages the test pumps.
        /// </summary>
        public Wizard(AutomaticFactoryCalibration form, PCData data)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Form = form;
            this.data = data;
            answer.Tick += (s, e) => Answer();
            bench.Tick += (s, e) => Bench();
            answer.Start();
            bench.Start();
            Form.Show();
        }

        void Answer()
        {
            // A box the wizard shows from a worker thread runs that thread's own loop: it is
            // pressed there.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible && answered.Add(f)).ToList())
            {
                Messages.Add(string.Join("\n", box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                    .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)).Where(t => !string.IsNullOrEmpty(t))));
                Button[] buttons = Controls(box).OfType<Button>().ToArray();
                Button press = buttons.FirstOrDefault(b => b.Text.Replace("&", "") == "Yes") ?? buttons.FirstOrDefault(b => b.Text.Replace("&", "") == "OK") ?? buttons[0];
                if (box.InvokeRequired)
                    box.BeginInvoke((Action)press.PerformClick);
                else
                    press.PerformClick();
            }
        }

        void Bench()
        {
            int current = Read(ParamMap.CNT_CLOSED) == 1 ? Read(ParamMap.NO_LOAD_CAP_CURRENT) : 0;
            if (Read(ParamMap.I_LINE_C_RMS) != current)
            {
                foreach (string line in new[] { ParamMap.I_LINE_A_RMS, ParamMap.I_LINE_B_RMS, ParamMap.I_LINE_C_RMS })
                    data.ParamTable.EnqueueWriteParam(line, current);
            }
        }

        int Read(string name)
        {
            data.ParamTable.EnqueueReadParam(name, true);
            return data.ParamTable[name].Value;
        }

        public void Write(string name, int value)
        {
            data.ParamTable.EnqueueWriteParam(name, value);
            DeviceTests.Until(() => data.ParamTable[name].IsWriteSuccessful == 1);
        }

        /// <summary>The six re-check boxes get the board's line voltages and currents.</summary>
        public void Meter()
        {
            var boxes = new[] { ("VLineA", ParamMap.V_LINE_AB_RMS), ("VLineB", ParamMap.V_LINE_BC_RMS), ("VLineC", ParamMap.V_LINE_CA_RMS),
                ("ILineA", ParamMap.I_LINE_A_RMS), ("ILineB", ParamMap.I_LINE_B_RMS), ("ILineC", ParamMap.I_LINE_C_RMS) };
            foreach (var (box, reading) in boxes)
                Type("extendedTextBox" + box + "Recheck", (Read(reading) / 10.0).ToString("F1"));
        }

        public bool Said(string message) => Messages.Any(m => m.Contains(message));

        public string Log => Get<Log>("Logger").GetLog();

        public T Get<T>(string name) =>
            (T)typeof(FactoryCalibrationStepsScreen).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Screen);

        public void Type(string box, string text) => Get<TextBox>(box).Text = text;

        /// <summary>Clicks the button once the tester could: shown, enabled and no dialog open.</summary>
        public void Click(string button)
        {
            Button b = Get<Button>(button);
            Until(() => b.CanSelect, 30);
            b.PerformClick();
        }

        public void UntilStep(int step, int seconds)
        {
            var status = Get<StepStatus>("stepStatus");
            Until(() => (bool)typeof(StepStatus).GetProperty("Step" + step).GetValue(status), seconds);
        }

        public void Until(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
                Pump(50);
            Assert.True(condition(), string.Join(" | ", Messages) + "\n" + Log);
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

        static IEnumerable<Control> Controls(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));

        public void Dispose()
        {
            // As the window's close does: the browser driver is ended and the polling stopped.
            // Stopping may show a message ("Refresh was canceled."): the loop is waited for, so it
            // is answered here and not left open for the next window test. Whatever the wait
            // gives, the answering and bench timers stop and the thread gets its context back.
            try
            {
                Task closing = Form.ClosingTaskAndDriverAsync();
                Until(() => closing.IsCompleted, 30);
            }
            finally
            {
                answer.Stop();
                bench.Stop();
                Form.Dispose();
                SynchronizationContext.SetSynchronizationContext(runner);
            }
        }
    }
}
