/*
 * Runs the factory unit-calibration wizard as a Windows Forms user control. Eleven step group
 * boxes are enabled in turn through a StepStatus object. Each step's button handler calls a
 * service (device operations, validation, filter configuration, file operations or reporting). On
 * success it moves stepStatus to the next step; on failure it usually disables every step and
 * sends a crash report. ConnectPQconnect must run before any step past the first, because it
 * creates the controller and every service that needs one, and it enables the Step 3 button only
 * at its end. Scope readings arrive as MAPM snapshots and are copied into the polling service's
 * SystemParameters, where the scope-driven buttons read them. A disconnection counter escalates
 * alerts and finally shuts MAPM down and switches the current boxes to manual entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using PassiveControllerData;
using PassiveControllerLogic;
using System.Drawing;
using System.Diagnostics;
using PassiveControllerEntities;
using PassiveControllerInterface.Dashboard;
using PassiveControllerInterface.Calibrations.Unit.Elements;
using PassiveControllerInterface.Calibrations.Unit.FactoryCalibration.Elements;
using ParameterManager;
using PassiveControllerInterface.Calibrations.Unit.FactoryCalibration.Services;
namespace PassiveControllerInterface.Calibrations.Unit
{
    public partial class FactoryCalibrationStepsScreen : UserControl
    {
        private const int MODEL_POPULATION_BATCH_SIZE = 700;
        private const int MODEL_POPULATION_DELAY_MS = 10;

        /// <summary>
        /// Created in ConnectPQconnect and null until then, so every handler and service that
        /// dereferences it depends on that call having run first.
        /// </summary>
        public FixtureCalibrationController controller;
        /// <summary>
        /// Shared state for the run, passed to every service built here: tester initials, part
        /// number file name, measured values, desired control mode and the two metering recheck
        /// results.
        /// </summary>
        private Elements.SystemParameters systemParameters;
        private Elements.SystemParameterBinder systemParameterBinder;
        private Elements.LoadingWindowManager loadingWindowManager;
        private Elements.RatingTableManager ratingTableManager;
        private PassiveControllerEntities.Enter_Password frmPassword;
        private FileOperationsService fileOperationsService;
        private DeviceOperationsService deviceOperationsService;
        private CalibrationValidationService validationService;
        private CalibrationReportingService reportingService;
        private FilterConfigurationService filterConfigurationService;
        /// <summary>
        /// Built in InitializeServices. Its SystemParameters receive MAPM snapshot values in
        /// ApplySnapshotToUi and are read back by btnMeteringRecheck_Click. It raises the mag-cal
        /// and rating-table update events this control subscribes to.
        /// </summary>
        public PollingService pollingService;
        public EVDARIAWebPageLauncher webpage;
        /// <summary>
        /// Starts as an empty placeholder window; ShowAlertWindow replaces it with a new window on
        /// every alert.
        /// </summary>
        public InformationWindow CompletetionInfo = new InformationWindow("",
            "", PCData.appData + "\\alertnotice.png");
        private Elements.ScannerViewModel scannerViewModel;
        /// <summary>
        /// Maps step names to the group box holding each step, built by CreateStepToControlsMapping
        /// and handed to StepStatusManager.
        /// </summary>
        private Dictionary<string, Control[]> stepToControlsMap;
        private Elements.StepStatus stepStatus;
        /// <summary>
        /// Receives the step map, the Step 8 group box and the status banner; the handlers in this
        /// control still call stepStatus directly to move between steps.
        /// </summary>
        private StepStatusManager stepStatusManager;

        // Cal timer variable
        private DateTime calStartTime;

        /// <summary>
        /// Created only when the constructor's runMapm is true; it is started in MainForm_Load and
        /// stopped for good by CheckPicoStatus after the final scope alert.
        /// </summary>
        public MAPM.MapmHost _mapmHost;
        private bool _runMapm;
        /// <summary>
        /// Number of disconnected snapshots counted before CheckPicoStatus raises one alert
        /// attempt.
        /// </summary>
        private const int PicoFalseThreshold = 5;
        /// <summary>
        /// Attempt count at which CheckPicoStatus gives up on the scope, shuts MAPM down and
        /// unlocks manual entry; with a threshold of 5 this takes at least 15 counted disconnected
        /// snapshots.
        /// </summary>
        private const int MaxAlertAttempts = 3;
        private const int AlertCooldownMs = 60000;
        private DateTime _lastAlertUtc = DateTime.MinValue;
        private int _picoFalseCount = 0;
        private int _alertAttemptCount = 0;
        /// <summary>
        /// While true, disconnected snapshots are not counted; it is set when an alert is raised
        /// and cleared by a connected snapshot or by the cooldown timer's tick.
        /// </summary>
        private bool _alertShownUntilReconnect = false;
        /// <summary>
        /// Set after the final alert; from then on CheckPicoStatus returns at once for every
        /// snapshot.
        /// </summary>
        private bool _forcedWithoutPicoScope = false;
        private bool? _lastPico = null;

        /// <summary>
        /// Set by CheckPQConnectCompatibility; once true the compatibility check is not run again.
        /// </summary>
        public bool isPQConnectReady;
        /// <summary>
        /// Set from the employee ID validation result; once true, btnValidateID_Click skips
        /// validation.
        /// </summary>
        bool isEmployeeIdValid;
        private bool isCalRefCompleted;


        public FactoryCalibrationStepsScreen(bool runMapm = true)
        {
            // The designer controls must exist before step management, the scanner and the
            // parameter bindings refer to them.
            InitializeComponent();

            // Initialize components
            InitializeStepManagement();
            InitializeScanner();
            InitializeUIComponents();
            // Must precede the validation service built next, which takes systemParameters; that
            // first service has no controller and is replaced in InitializeServices.
            InitializeSystemParameters();

            // Initialize validation service
            validationService = new CalibrationValidationService(
                systemParameters,
                (msg, level) => Log(msg, level)
            );

            // One launcher serves the whole run: employee login, job and unit entry, metering
            // values, the log comment and the saved report all go through it.
            webpage = new EVDARIAWebPageLauncher();

            // Set CT visibility default
            SetCTOptionsVisible(false);
            // The SetCTOptionsVisible(false) call above is safe before a controller exists because
            // its false branch only hides controls and clears the combo box.
            Logger.InitLog(LogType.AutomaticUnitCal);

            // Start timer when component loads
            calStartTime = DateTime.Now;

            // With MAPM, scope values arrive through snapshot events and the boxes stay read-only;
            // the host itself is started later in MainForm_Load.
            if (runMapm)
            {
                _mapmHost = new MAPM.MapmHost(this, GetPipeNameFromArgs());
            }
            else
            {
                // Enable manual entry when MAPM isn't launching
                tbxILineCalA.ReadOnly = false;
                tbxILineCalB.ReadOnly = false;
                tbxILineCalC.ReadOnly = false;

                tbxITuneCalA.ReadOnly = false;
                tbxITuneCalB.ReadOnly = false;
                tbxITuneCalC.ReadOnly = false;

                extendedTextBoxVLineARecheck.ReadOnly = false;
                extendedTextBoxVLineBRecheck.ReadOnly = false;
                extendedTextBoxVLineCRecheck.ReadOnly = false;

                // Enable manual entry when MAPM isn't launching
                extendedTextBoxILineARecheck.ReadOnly = false;
                extendedTextBoxILineBRecheck.ReadOnly = false;
                extendedTextBoxILineCRecheck.ReadOnly = false;

                // Without MAPM there are no scope readings to copy into the line boxes, so this
                // button is hidden.
                btnWriteScopeData.Visible = false;
            }

            // Stored last; MainForm_Load reads it to decide whether to subscribe to and start the
            // host.
            _runMapm = runMapm;
        }

        /// <summary>
        /// Establishes a new connection to the PQconnect board.
        /// </summary>
        /// <param name="data">The application data.</param>
        /// <param name="logic">The application logic.</param>
        public async void ConnectPQconnect(PCData data, PCLogic logic)
        {
            // Async void, so callers cannot await it. The Step 3 button is enabled only on the
            // last line, after factory access has been requested and polling has started, so the
            // erase step cannot run before the services and controller exist.
            Log("Connecting to PQconnect board...", LogLevel.Info);

            // Must come before InitializeServices, since every service is constructed with this
            // controller.
            controller = new FixtureCalibrationController(data, logic);

            // Initialize services after controller is created
            InitializeServices();

            // Configure CT options based on PQconnect revision
            ConfigureCTOptions();

            // fileOperationsService is created inside InitializeServices, so this line has to stay
            // after that call.
            Log("Log File Path: " + fileOperationsService.GetLogFilePath(), LogLevel.Info);

            await controller.KeepFactoryAccessLevel();
            // Polling starts only after the factory access request has completed.
            await pollingService.StartPollingAsync();

            btnStartUnitCal.Enabled = true;
        }

        private void InitializeScanner()
        {
            // Barcodes reach this control only through the two valid-barcode events, whose
            // handlers ignore scans outside Step 2; the service handed back by StartMonitoring is
            // not kept.
            scannerViewModel = new Elements.ScannerViewModel();
            scannerViewModel.PropertyChanged += OnScannerPropertyChanged;
            scannerViewModel.BarcodeValidSerialNumber += UpdateBarcodeSerialNumber;
            scannerViewModel.BarcodeValidPartNumber += UpdateBarcodePartNumber;
            PQconnectFactoryService scannerService;
            scannerViewModel.StartMonitoring(out scannerService);
        }

        private void InitializeServices()
        {
            // Fixed base folder given to the file operations service, which derives the
            // calibration base path stored in systemParameters on the next line.
            string baseFolderPath = @"S:\Shop\Production Test\EngineeringReference\PQConnectUnitTesting-31434\";
            fileOperationsService = new FileOperationsService(controller.data, systemParameters, baseFolderPath);
            systemParameters.CalibrationBasePath = fileOperationsService.GetCalibrationBasePath();

            pollingService = new PollingService(controller, systemParameters);
            // The device service gets the polling service and the logging callback, so its
            // messages land in the same on-screen log.
            deviceOperationsService = new DeviceOperationsService(controller, pollingService, (msg, level) => Log(msg, level));
            // Replaces the controller-less validation service built in the constructor.
            validationService = new CalibrationValidationService(controller, systemParameters, (msg, level) => Log(msg, level));

            // The configuration service also receives ShowAndLogMessage, so it can show message
            // ids and log them itself.
            filterConfigurationService = new FilterConfigurationService(
                controller,
                systemParameters,
                deviceOperationsService,
                (msg, level) => Log(msg, level),
                ShowAndLogMessage
            );

            // Subscribe to polling service events
            pollingService.MagCalDataUpdated += async (s, e) =>
            {
                // The event may be raised off the UI thread, so the refresh is posted with
                // BeginInvoke; the grid must only be touched on the UI thread.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Action(async () => await RefreshMagCalParametersTableAsync()));
                }
                else
                {
                    await RefreshMagCalParametersTableAsync();
                }
            };
            // Must run before the reporting service below, which is constructed with
            // ratingTableManager.
            InitializeRatingTableManager();

            // Initialize reporting service AFTER ratingTableManager
            var loggerWrapper = new LoggerWrapper(Logger);
            // The LoggerWrapper lets the reporting service write into the same log text that
            // Logger.GetLog later saves to file.
            reportingService = new CalibrationReportingService(
                controller,
                systemParameters,
                ratingTableManager,
                loggerWrapper
            );
        }

        private void InitializeStepManagement()
        {
            stepStatus = new Elements.StepStatus();
            stepToControlsMap = CreateStepToControlsMapping();
            stepStatusManager = new StepStatusManager(stepStatus, stepToControlsMap, gbxRecheckRegisterUnit, lblCalibrationStatus);
            // Only step 1 is marked active at start; later handlers call a TransitionToStepN
            // method or DisableAllSteps.
            stepStatus.Step1 = true;
        }

        private Dictionary<string, Control[]> CreateStepToControlsMapping()
        {
            // Keys run from "Step1" to "Step11", each paired with the group box whose designer
            // title carries that step number.
            return new Dictionary<string, Control[]>
            {
                { "Step1", new Control[] { gbxClearUnitCalData } },
                { "Step2", new Control[] { gbxRegisterUnit } },
                { "Step3", new Control[] { gbxConnectComs } },
                { "Step4", new Control[] { gbxFilterInfo } },
                { "Step5", new Control[] { gbxCalibrate } },
                { "Step6", new Control[] { gbxCalibrationAdjustments } },
                { "Step7", new Control[] { gbxWriteFlash } },
                { "Step8", new Control[] { gbxRecheckRegisterUnit } },
                { "Step9", new Control[] { gbxMeteringRecheck } },
                { "Step10", new Control[] { gbxFaultTest } },
                { "Step11", new Control[] { gbxDumpParameters } }
            };
        }

        private void InitializeUIComponents()
        {
            // Replaced by a fresh password form in btnAllowText_Click each time that button is
            // used.
            frmPassword = new PassiveControllerEntities.Enter_Password();
            loadingWindowManager = new LoadingWindowManager(this);

            // Setup text box parameter bindings
            tbxILineCalA.LinkedParameter = ParameterManager.ParamMap.SYS_I_LINE_CAL_A;
            tbxILineCalB.LinkedParameter = ParameterManager.ParamMap.SYS_I_LINE_CAL_B;
            tbxILineCalC.LinkedParameter = ParameterManager.ParamMap.SYS_I_LINE_CAL_C;
            tbxITuneCalA.LinkedParameter = ParameterManager.ParamMap.SYS_I_TUNE_CAL_A;
            tbxITuneCalB.LinkedParameter = ParameterManager.ParamMap.SYS_I_TUNE_CAL_B;
            tbxITuneCalC.LinkedParameter = ParameterManager.ParamMap.SYS_I_TUNE_CAL_C;
        }

        private void InitializeSystemParameters()
        {
            systemParameters = new Elements.SystemParameters();
            systemParameterBinder = new Elements.SystemParameterBinder(systemParameters, this);

            // Both recheck results start Unknown; btnMeteringRecheck_Click writes to the web page
            // only once both have become Passed.
            systemParameters.OpenedContactorResult = MeteringRecheckStates.Unknown;
            systemParameters.CloseContactorResult = MeteringRecheckStates.Unknown;

            // Keeps TesterInitials in step with every keystroke, so an empty box leaves an empty
            // string that btnValidateID_Click rejects.
            tbxTesterInitials.TextChanged += OnTesterInitialsChanged;

            // Every message id used by ShowAndLogMessage and GetMessage is resolved from this JSON
            // file in the app data folder.
            MessageBoxManager.LoadMessages(PCData.appData + "ui_messages.json");
        }

        private void InitializeRatingTableManager()
        {
            ratingTableManager = new RatingTableManager(controller, dgvRatingTable);

            // Subscribe to rating table updates
            pollingService.RatingTableUpdated += (s, e) =>
            {
                // Same UI-thread marshaling as the mag-cal event; the grid view is refreshed only
                // on the UI thread.
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new Action(() => ratingTableManager.UpdateRatingTableView()));
                }
                else
                {
                    ratingTableManager.UpdateRatingTableView();
                }
            };
        }

        /// <summary>
        /// CT options are shown only for board revision C3 or later; older boards show the red note
        /// instead. On the C3 path PopulateCTRatioOptions runs twice, which is harmless because it
        /// clears the list first.
        /// </summary>
        private void ConfigureCTOptions()
        {
            // Check PQconnect revision and configure CT options
            if (controller.GetPQconnectRev() >= SoftwareRevHierarchy.CT)
            {
                SetCTOptionsVisible(true);
                PopulateCTRatioOptions();
            }
            else
            {
                SetCTOptionsVisible(false);
            }
        }

        /// <summary>
        /// True hides the note, shows the CT ratio controls and fills the ratio list from the
        /// controller. False shows the note, hides them and empties the list, and never touches the
        /// controller.
        /// </summary>
        private void SetCTOptionsVisible(bool isVisible)
        {
            lblCTNote.Visible = !isVisible;
            hideCTData(!isVisible);

            if (isVisible)
            {
                PopulateCTRatioOptions();
            }
            else
            {
                cbxCTRatio.Items.Clear();
            }
        }

        private void PopulateCTRatioOptions()
        {
            // Clearing first keeps repeated calls from listing the same ratio twice.
            cbxCTRatio.Items.Clear();
            foreach (int ratio in controller.CTsRatioOptions)
            {
                cbxCTRatio.Items.Add(ratio);
            }
        }

        private void OnTesterInitialsChanged(object sender, EventArgs e)
        {
            systemParameters.TesterInitials = tbxTesterInitials.Text;
        }

        /// <summary>
        /// Rebuilds the grid from scratch on each update. The controller's scalar, reference,
        /// measured, completed and parameter id lists are read in parallel with
        /// parameterRowNameStringList, so each must have at least as many entries. Scalar and
        /// measured values are divided by the scalar scale factor and shown to one decimal. The
        /// reference uses the current scale factor for the board's DSP software version and two
        /// decimals. Nothing is awaited, so the whole body runs synchronously.
        /// </summary>
        private async Task RefreshMagCalParametersTableAsync()
        {
            dataGridViewMags.Rows.Clear();

            for (int i = 0; i < controller.parameterRowNameStringList.Count; i++)
            {
                var scalar = controller.magCalScalarValueList[i] / DataScale.GetScaleFactor(DataCategory.Scalar);
                var falseReference = controller.magCalRefValueList[i] / DataScale.GetScaleFactor(DataCategory.Current,
                    controller.data.ParamTable[ParameterManager.ParamMap.DSP_SW_VER].Value);
                var datalog = controller.magCalMeasuredValueList[i] / DataScale.GetScaleFactor(DataCategory.Scalar);
                var confirm = controller.magCalCompletedList[i];
                // The first column is the register address looked up from the scalar parameter id,
                // not the index.
                var mAddr = controller.data.ParamTable[controller.magCalScalarParameterIDList[i]].Address;

                dataGridViewMags.Rows.Add(mAddr.ToString(),
                    controller.parameterRowNameStringList[i],
                    scalar.ToString("0.0"),
                    falseReference.ToString("0.00"),
                    datalog.ToString("0.0"),
                    confirm.ToString());
            }

            dataGridViewMags.Refresh();
        }

        /// <summary>
        /// The default true hides the filter-info sales order label and the Step 2 sales order box;
        /// false shows both again.
        /// </summary>
        private void HideSalesOrder(Boolean yesNo = true)
        {
            lblSalesOrder.Visible = !yesNo;
            tbxSalesOrderNumber.Visible = !yesNo;
        }

        /// <summary>
        /// One-argument calls bind to this overload, because C# prefers the candidate that needs no
        /// default argument. Those calls log the message but never change the status banner.
        /// </summary>
        private DialogResult ShowAndLogMessage(string messageId)
        {
            var result = MessageBoxManager.Show(messageId);

            // Get the message details for logging
            if (MessageBoxManager.GetMessage(messageId, out string message, out LogLevel level))
            {
                Log(message, level);
            }

            return result;
        }

        /// <summary>
        /// statusLevel picks the banner colour: 0 gold, 1 red, 2 lime, and any other value keeps
        /// the current colour. Text longer than 62 characters is cut to its first 61 plus "...", so
        /// a 70-character message shows as 64 characters, while one of exactly 62 is shown whole.
        /// An unknown id shows the box but leaves log and banner untouched.
        /// </summary>
        private DialogResult ShowAndLogMessage(string messageId, int statusLevel = 0)
        {
            var result = MessageBoxManager.Show(messageId);

            // Get the message details for logging
            if (MessageBoxManager.GetMessage(messageId, out string message, out LogLevel level))
            {
                Log(message, level);
                lblCalibrationStatus.Text = message.Length > 62 ? message.Substring(0, 61) + "..." : message;
                if (statusLevel == 0)
                {
                    lblCalibrationStatus.BackColor = Color.Gold;
                }
                else if (statusLevel == 1)
                {
                    lblCalibrationStatus.BackColor = Color.Red;
                }
                else if (statusLevel == 2)
                {
                    lblCalibrationStatus.BackColor = Color.Lime;
                }
            }

            return result;
        }

        /// <summary>
        /// Callable from any thread; an off-thread call blocks on Logger.Invoke until the line has
        /// been appended.
        /// </summary>
        private void Log(string message, LogLevel level = LogLevel.Info)
        {
            if (Logger.InvokeRequired)
            {
                Logger.Invoke(new Action(() => Logger.AppendLog(message, level)));
            }
            else
            {
                Logger.AppendLog(message, level);
            }
        }

        /// <summary>
        /// Runs the action synchronously on the UI thread, directly when already there.
        /// </summary>
        private void SafeInvoke(Action action)
        {
            if (this.InvokeRequired)
                this.Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Only Button senders are logged, by control name.
        /// </summary>
        private void LogButtonClick(object sender)
        {
            if (sender is Button button)
            {
                Logger.LogButtonClick(button.Name);
            }
        }

        /// <summary>
        /// Each call adds a new InformationWindow to this control's Controls and re-enables the
        /// control. The window is centred horizontally and placed a third of the way down: with
        /// this control at 1402 by 879 and a 600 by 300 window it lands at (401, 193). Math.Max
        /// pins it at 0 when the window is larger than the control. Errors go to the console only.
        /// </summary>
        private void ShowAlertWindow(string subject, string message)
        {
            CompletetionInfo = new InformationWindow(subject, message, PassiveControllerData.PCData.appData + "\\alertnotice.png");

            try
            {
                CompletetionInfo.Text = message;
                this.Enabled = true;

                this.Controls.Add(CompletetionInfo);

                // Position the window
                int x = (this.Width - CompletetionInfo.Width) / 2;
                int y = (this.Height - CompletetionInfo.Height) / 3;
                CompletetionInfo.Location = new Point(Math.Max(x, 0), Math.Max(y, 0));

                CompletetionInfo.Visible = true;
                CompletetionInfo.BringToFront();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Also passed to ConfigureFilterAsync as a callback. True hides the CT ratio label, its
        /// value, the ":5" suffix and the combo box, and disables the combo box; the CT Enable line
        /// stays visible either way.
        /// </summary>
        private void hideCTData(bool hide)
        {
            var ctControls = new Control[]
            {
                label48, lblPresentCTRatio, lblTo5, cbxCTRatio
            };

            foreach (var control in ctControls)
            {
                control.Visible = !hide;
            }

            cbxCTRatio.Enabled = !hide;
        }

        public async Task CheckPQConnectCompatibility()
        {
            // Runs the check only while the board is not yet ready; service messages are flushed
            // through UpdateLogger, and a failed check sends a critical crash report.
            if (!isPQConnectReady)
            {
                isPQConnectReady = await deviceOperationsService.CheckPQConnectCompatibilityAsync();
                UpdateLogger(controller.pQconnectFactoryService);

                if (!isPQConnectReady)
                {
                    GenerateCrashEmail(severity: CrashSeverity.Critical);
                }
            }
        }

        public async void WriteSerialNumberInfo(uint jobNumber, uint unitNumber)
        {
            await deviceOperationsService.WriteSerialNumberAsync(jobNumber, unitNumber);
        }

        public async Task<bool> ErasePreviousCalibrationData()
        {
            // The loading window is hidden before the outcome is handled. Failure shows the red
            // erase-failure banner and returns false; success logs its message without a dialog
            // and returns true.
            loadingWindowManager.Show("Erasing Previous Calibration Data...");
            var success = await deviceOperationsService.ErasePreviousCalibrationDataAsync();
            loadingWindowManager.Hide();

            if (!success)
            {
                ShowAndLogMessage("PQconnectUnitCalEraseFailure", 1);
                return false;
            }

            if (MessageBoxManager.GetMessage("PQconnectUnitCalEraseSuccess", out string message, out LogLevel level))
            {
                Log(message, level);
            }

            return true;
        }

        public async Task<bool> RunFaultTest()
        {
            loadingWindowManager.Show("Running Fault Test....");
            // The device service returns "STATUS_OK" on success, otherwise a comma-separated list
            // of fault names.
            string faultResult = await deviceOperationsService.RunFaultTest();
            loadingWindowManager.Hide();

            if (faultResult != "STATUS_OK")
            {
                // Empty pieces are dropped, so "A,,B," lists only A and B.
                string[] faultValues = faultResult.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                MessageBox.Show("The following faults occurred:\n\n" + string.Join("\n", faultValues),
                    "Faults Detected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Log("The following faults occurred:\n\n" + string.Join("\n", faultValues), LogLevel.Info);
                GenerateCrashEmail(severity: CrashSeverity.High);
                return false;
            }

            // Success
            if (MessageBoxManager.GetMessage("FaultTestPassed", out string message, out LogLevel level))
            {
                Log(message, level);
            }

            return true;
        }

        public async void PostCalibrationAdjustments()
        {
            // The contactor is closed before the adjustments run. On success the desired control
            // mode is applied and step 7 opens. On failure the steps are left unchanged and a
            // low-severity report is sent.
            deviceOperationsService.CloseContactor();
            loadingWindowManager.Show("Post Calibration Unit Configuration In Progress....");

            bool success = await deviceOperationsService.PostCalibrationAdjustmentsAsync();
            loadingWindowManager.Hide();

            if (!success)
            {
                ShowAndLogMessage("FailedPostCalibrationAdjustments",1);
                GenerateCrashEmail(severity: CrashSeverity.Low);
            }
            else
            {
                controller.SetContactor(systemParameters.DesiredControlMode);
                Log(string.Format("Set Desired Contactor Mode to {0}", systemParameters.DesiredControlMode), LogLevel.Info);
                if (MessageBoxManager.GetMessage("PostCalibrationAdjustmentsSuccessful", out string message, out LogLevel level))
                {
                    Log(message, level);
                }
                stepStatus.TransitionToStep7();
            }
        }

        public void UpdateLogger(PQconnectFactoryService service, params object[] args)
        {
            // Order matters: show the service's message box (args fill its placeholders), log each
            // logInformation entry, then replace the controller's factory service with an empty
            // one so the same entries are not shown again next time.
            ProcessFactoryServiceMessages(service, args);
            LogFactoryServiceInformation(service);
            ResetFactoryService();
        }

        private void ProcessFactoryServiceMessages(PQconnectFactoryService service, object[] args)
        {
            if (!string.IsNullOrEmpty(service.messageId))
            {
                MessageBoxManager.Show(service.messageId, args);
            }
        }

        private void LogFactoryServiceInformation(PQconnectFactoryService service)
        {
            foreach (var logInfo in service.logInformation)
            {
                // Entries may be message ids or plain text; an entry that is not a known id is
                // logged as it stands at Info level.
                if (MessageBoxManager.GetMessage(logInfo, out string message, out LogLevel level))
                {
                    Log(message, level);
                }
                else
                {
                    Log(logInfo, LogLevel.Info);
                }
            }
        }

        private void ResetFactoryService()
        {
            // Before ConnectPQconnect there is no controller, so nothing is reset.
            if (controller != null)
            {
                controller.pQconnectFactoryService = new PQconnectFactoryService();
            }
        }

        #region Event Handlers - Simplified
        private void btnValidateID_Click(object sender, EventArgs e)
        {
            LogButtonClick(sender);

            // TesterInitials mirrors the ID box through OnTesterInitialsChanged.
            if (string.IsNullOrEmpty(systemParameters.TesterInitials))
            {
                ShowAndLogMessage("MissingTesterInitials",1);
                return;
            }

            // A click after a successful validation does nothing more than log the click.
            if (!isEmployeeIdValid)
            {
                ValidateEmployeeId();
            }
        }
        public async void ValidateEmployeeId()
        {
            // The loading window shown here is hidden in ProcessEmployeeIdValidationResult, on
            // both outcomes.
            loadingWindowManager.Show("Validating Employee ID Information...");

            var result = await validationService.ValidateEmployeeIdAsync(systemParameters.TesterInitials);

            // Process the result
            ProcessEmployeeIdValidationResult(result.IsValid, result.Service);
        }
        /// <summary>
        /// The returned service is stored on the controller when one exists, so later UpdateLogger
        /// calls can reset it. A failure logs the service's messages and turns the banner red only
        /// when a service came back. Success logs the tester in to the web page with the ID and
        /// opens step 2.
        /// </summary>
        private void ProcessEmployeeIdValidationResult(bool isValid, PQconnectFactoryService service)
        {
            if (controller != null)
            {
                controller.pQconnectFactoryService = service;
            }

            if (!isValid && service != null)
            {
                UpdateLogger(service, service.logInformation);
                lblCalibrationStatus.Text = "Failed to Validate Employee ID";
                lblCalibrationStatus.BackColor = Color.Red;
            }

            loadingWindowManager.Hide();
            isEmployeeIdValid = isValid;

            if (isEmployeeIdValid)
            {
                webpage.LoginToWebpage(systemParameters.TesterInitials);
                stepStatus.TransitionToStep2();
            }
        }

        private void InputChanged(object sender, EventArgs e)
        {
            // Register Unit is enabled only while all four registration boxes hold non-blank text;
            // the handler is wired to their TextChanged events in MainForm_Load.
            btnRegisterUnit.Enabled =
                !string.IsNullOrWhiteSpace(tbxSalesOrderNumber.Text) &&
                !string.IsNullOrWhiteSpace(tbxSerialNumber.Text) &&
                !string.IsNullOrWhiteSpace(tbxUnitNumber.Text) &&
                !string.IsNullOrWhiteSpace(tbxFilterPartNumber.Text);
        }

        private async void btnRegisterUnit_Click(object sender, EventArgs e)
        {
            LogButtonClick(sender);

            // Check Validation First
            loadingWindowManager.Show("Validating registration data...");
            // Validation parses the sales order, serial and unit text and returns the job and unit
            // numbers used below. On failure either the service's own messages or a single message
            // id with a red banner are shown.
            var validation = await validationService.ValidateWriteRegisterAsync(
                tbxSalesOrderNumber.Text,
                tbxSerialNumber.Text,
                tbxUnitNumber.Text,
                systemParameters.TesterInitials
            );
            loadingWindowManager.Hide();

            if (!validation.IsValid)
            {
                if (validation.Service != null)
                {
                    UpdateLogger(validation.Service, validation.Service.logInformation);
                }
                else
                {
                    ShowAndLogMessage(validation.ErrorMessageId,1);
                }
                return;
            }

            // Perform Web Page Entry
            webpage.EnterJobNumber(validation.JobNumber.ToString());
            // Gives the web page a second between the job and unit entries.
            await Task.Delay(1000);
            webpage.EnterUnitNumber(validation.UnitNumber.ToString());

            // The part number becomes the model file name used later by model validation and
            // filter configuration in btnClearUnitData_Click.
            systemParameters.FileParameterName = tbxFilterPartNumber.Text;

            var jobInfo = webpage.GetJobInfo();
            Log("Tester Name : " + jobInfo["Name"], LogLevel.Warning);

            // The web page part number must match the entered one exactly, including case, because
            // string.Equals compares ordinally.
            if (!jobInfo["Part Number"].Equals(systemParameters.FileParameterName))
            {
                stepStatus.DisableAllSteps();
                ShowAndLogMessage("FilterPartNumberMismatch",1);
                GenerateCrashEmail(severity: CrashSeverity.Low);
                return;
            }

            // uint.Parse throws when Qty is not a whole number. The unit must lie in 1..Qty: for a
            // Qty of 4, units 0 and 5 are both rejected and unit 4 passes.
            uint qty = uint.Parse(jobInfo["Qty"]);
            if (validation.UnitNumber > qty || validation.UnitNumber < 1)
            {
                stepStatus.DisableAllSteps();
                ShowAndLogMessage("QuantityMismatch",1);
                GenerateCrashEmail(severity: CrashSeverity.Low);
                return;
            }

            // Step 3 opens before the safety reminder is shown; that one-argument call leaves the
            // banner alone.
            stepStatus.TransitionToStep3();
            ShowAndLogMessage("SafteyReminder");
        }


        private void btnWriteScopeData_Click(object sender, EventArgs e)
        {
            LogButtonClick(sender);
            // Copies the latest scope line currents rounded to one decimal, so 138.46 becomes
            // "138.5".
            tbxILineCalA.Text = systemParameters.CalibrationILineA.ToString("F1");
            tbxILineCalB.Text = systemParameters.CalibrationILineB.ToString("F1");
            tbxILineCalC.Text = systemParameters.CalibrationILineC.ToString("F1");
        }

        private async void btnStartMagCalibration_Click(object sender, EventArgs e)
        {
            // Rating table refreshes are paused during calibration and restored in finally,
            // whatever the outcome.
            pollingService.UpdateRatingTable = false;
            LogButtonClick(sender);
            btnWriteScopeData.Enabled = true;
            // Start Calibration stays disabled afterwards on every path through this handler.
            btnStartMagCalibration.Enabled = false;

            try
            {
                deviceOperationsService.CloseContactor();
                // Waits up to ten minutes for the calibration run to report a result.
                var result = await deviceOperationsService.RunCalibrationAsync(TimeSpan.FromMinutes(10));

                if (result.Success)
                {
                    if (MessageBoxManager.GetMessage("CalibrationSuccessful", out string message, out LogLevel level))
                    {
                        Log(message,level);
                    }

                    stepStatus.TransitionToStep6();
                    await Task.Delay(1000);

                    Log("Starting Post Calibration Adjustments", LogLevel.Info);
                    // Async void and not awaited: this handler reaches its finally block while the
                    // adjustments are still running, and their outcome is handled entirely inside
                    // PostCalibrationAdjustments.
                    PostCalibrationAdjustments();

                }
                else
                {
                    ShowAndLogMessage("CalibrationFailed",1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Error during calibration start: {ex.Message}");
                stepStatus.DisableAllSteps();
                GenerateCrashEmail(ex, severity: CrashSeverity.High);
            }
            finally
            {
                pollingService.UpdateRatingTable = true;
            }
        }

        private async void btnClearUnitData_Click(object sender, EventArgs e)
        {
            // Step 3 handler, wired to btnStartUnitCal in the designer.
            LogButtonClick(sender);

            await CheckPQConnectCompatibility();
            if (!isPQConnectReady) return;

            // The erase needs the operator's Yes; any other answer returns with nothing changed.
            if (ShowAndLogMessage("ConfirmPQconnectEepromUnitCalErase") != DialogResult.Yes)
            {
                return;
            }

            // Store current parameter info
            uint jobNumber = uint.Parse(tbxSerialNumber.Text.ToString());
            uint unitNumber = uint.Parse(tbxUnitNumber.Text.ToString());

            // uint.Parse needs both boxes to hold digits. Previous parameter info is stored only
            // when both the job and unit numbers are non-zero.
            if (jobNumber != 0 && unitNumber != 0)
            {
                fileOperationsService.StorePreviousParameterInfo();
            }

            // Erase previous data
            if (await ErasePreviousCalibrationData())
            {
                // The rating grid is emptied before the new filter configuration fills it.
                dgvRatingTable.Rows.Clear();

                // Model validation uses the part number saved in btnRegisterUnit_Click; a failure
                // stops here after the erase has already run.
                var modelValidation = validationService.ValidateModelSelection(systemParameters.FileParameterName);
                if (!modelValidation.IsValid)
                {
                    var msg = "Model validation failed: " + modelValidation.ErrorMessage;
                    Log(msg, LogLevel.Info);
                    MessageBox.Show(msg, "Error", MessageBoxButtons.OK);
                    return;
                }

                // hideCTData is passed so the configuration service can show or hide the CT
                // controls for this model.
                await filterConfigurationService.ConfigureFilterAsync(systemParameters.FileParameterName, hideCTData);
                WriteSerialNumberToDevice(jobNumber, unitNumber);
                stepStatus.TransitionToStep4();
            }
        }


        /// <summary>
        /// WriteSerialNumberInfo is async void, so the loading window is hidden as soon as the
        /// write has started rather than when it ends.
        /// </summary>
        private void WriteSerialNumberToDevice(uint jobNumber, uint unitNumber)
        {
            Log("Writing Serial Number Information....", LogLevel.Info);
            loadingWindowManager.Show("Writing Serial Number Information...");
            WriteSerialNumberInfo(jobNumber, unitNumber);
            loadingWindowManager.Hide();
        }

        private async void btnRunFaultTest_Click(object sender, EventArgs e)
        {
            LogButtonClick(sender);
            Log("Awaiting until contactor has been closed", LogLevel.Info);
            loadingWindowManager.Show("Awaiting until contactor has been closed");

            // A fixed 50-second wait for the contactor to close; the status is read once
            // afterwards and must be exactly "Closed".
            await Task.Delay(TimeSpan.FromSeconds(50));

            loadingWindowManager.Hide();
            if (controller.GetContactorStatus() != "Closed")
            {
                ShowAndLogMessage("ContactorFailedToClose",1);
                return;
            }
            loadingWindowManager.Show("Running Fault Test");
            bool success = await RunFaultTest();
            loadingWindowManager.Hide();
            if (success)
            {
                // On a pass the desired control mode is restored, the board is marked
                // calibration-complete and step 11 opens. On a failure all steps are disabled and
                // the log is saved without the completion alert.
                controller.SetContactor(systemParameters.DesiredControlMode);
                Log(string.Format("Set Desired Contactor Mode to {0}", systemParameters.DesiredControlMode), LogLevel.Info);
                Log("Fault Test Passed, please continue.", LogLevel.Info);

                controller.SetCalibrationCompleted();
                stepStatus.TransitionToStep11();
            }
            else
            {
                stepStatus.DisableAllSteps();
                Log("Failed Fault Test - Contact Engineering..", LogLevel.Info);
                // Waits for the log and report to be saved before the handler ends.
                await LogCalFile(showCalibrationCompleted: false);
            }
        }

        private async void btnContinue_Click(object sender, EventArgs e)
        {
            LogButtonClick(sender);

            // Filter data completeness is checked first; then a CT ratio must be picked whenever
            // the board reports CTs enabled.
            var validation = validationService.ValidateFilterDataCompleteness();
            if (!validation.IsValid)
            {
                ShowAndLogMessage(validation.ErrorMessageId,1);
                return;
            }

            if (controller.GetCTStatus() == CTStatus.Enable && string.IsNullOrEmpty(cbxCTRatio.Text.ToString()))
            {
                ShowAndLogMessage("CTsRatioNotSelected");
                return;
            }

            // Rating data is written only after the operator answers Yes to the filter information
            // prompt.
            if (ConfirmFilterInformation())
            {
                loadingWindowManager.Show("Writing Filter's Parameter Rating Data.");
                Log("Writing Filter's Parameter Rating Data.", LogLevel.Info);

                bool success = await deviceOperationsService.WriteDataToPQConnectBoardAsync();
                loadingWindowManager.Hide();

                if (success)
                {
                    // The contactor is closed right after a successful write, before step 5 opens.
                    deviceOperationsService.CloseContactor();
                    stepStatus.TransitionToStep5();
                }
                else
                {
                    Log("Writing Parameters Failed", LogLevel.Info);
                    stepStatus.DisableAllSteps();
                    GenerateCrashEmail(severity: CrashSeverity.High);
                }
            }
        }

        private bool ConfirmFilterInformation()
        {
            var result = ShowAndLogMessage("IsFilterInfoCorrect");
            return result == DialogResult.Yes;
        }

        private async void btnWriteFlash_Click(object sender, EventArgs e)
        {
            LogButtonClick(sender);
            Log("Saving Settings", LogLevel.Info);
            loadingWindowManager.Show("Saving Settings....");

            bool success = await deviceOperationsService.SaveParametersAsync();
            loadingWindowManager.Hide();

            if (!success)
            {
                ShowAndLogMessage("SaveFailed",1);
                // A failed save sends a critical report but leaves the steps unchanged.
                GenerateCrashEmail(severity: CrashSeverity.Critical);
            }
            else
            {
                if (MessageBoxManager.GetMessage("SaveSuccess", out string message, out LogLevel level))
                {
                    Log(message, level);
                }

                // After a successful save step 8 opens and the earlier sales order entry is hidden
                // while the operator types it again in the Step 8 box.
                stepStatus.TransitionToStep8();
                HideSalesOrder(true);
            }
        }

        private async void btnResetPQconnect_Click(object sender, EventArgs e)
        {
            LogButtonClick(sender);
            // The Step 8 sales order must match the stored one exactly before any reset is
            // attempted.
            if (systemParameters.SalesOrder == etbxSalesOrder.Text.ToString())
            {
                Log("Sales Order Number match, resetting PQconnect board", LogLevel.Info);

                string serialNumber = systemParameters.Serialnumber;
                loadingWindowManager.Show("Resetting PQconnect board....");

                // Resets the board and checks that it reports the stored serial number afterwards.
                bool resetSuccess = await deviceOperationsService.ResetAndVerifySerialAsync(serialNumber);

                if (resetSuccess)
                {
                    Log("Serial Number matches lets move one forward!!", LogLevel.Info);
                    HideSalesOrder(true);

                    // Only boards older than revision C3 get a contactor reset here.
                    if (controller.GetPQconnectRev() < SoftwareRevHierarchy.CT)
                    {
                        Log("Contactor was reset since PQconnect Revision is below C3", LogLevel.Warning);
                        controller.SetContactorReset(reset: true);
                    }

                    deviceOperationsService.WriteTestParameters(0, 0);
                    // In CMTune mode the code goes from step 8 straight to step 10 and enables the
                    // fault test, bypassing the metering recheck. Every other mode opens the
                    // contactor and starts step 9 with the open-contactor check.
                    if (systemParameters.DesiredControlMode == SystemControlModes.CMTune)
                    {
                        Log("Filter that is going through unit calibration does not have a contactor...skipping step 10", LogLevel.Warning);
                        stepStatus.TransitionToStep10();
                        btnRunFaultTest.Enabled = true;
                    }
                    else
                    {
                        deviceOperationsService.OpenContactor();
                        stepStatus.TransitionToStep9();
                    }
                }
                else
                {
                    ShowAndLogMessage("SerialNumberMisMatch",1);
                }
                // The loading window is hidden on both outcomes of the reset.
                loadingWindowManager.Hide();
            }
            else
            {
                ShowAndLogMessage("SalesOrderMismatch",1);
            }
        }

        private async void btnMeteringRecheck_Click(object sender, EventArgs e)
        {
            try
            {
                LogButtonClick(sender);
                Log("Starting Metering Recheck Test...", LogLevel.Info);
                btnMeteringRecheck.Enabled = false;

                // When the scope is connected its latest voltages and currents overwrite the six
                // boxes; otherwise the typed values are used as they stand.
                if (pollingService.SystemParameters.ScopeStatus)
                {
                    extendedTextBoxVLineARecheck.Text = pollingService.SystemParameters.CalibrationVLineA.ToString("F1");
                    extendedTextBoxVLineBRecheck.Text = pollingService.SystemParameters.CalibrationVLineB.ToString("F1");
                    extendedTextBoxVLineCRecheck.Text = pollingService.SystemParameters.CalibrationVLineC.ToString("F1");
                    extendedTextBoxILineARecheck.Text = pollingService.SystemParameters.CalibrationILineA.ToString("F1");
                    extendedTextBoxILineBRecheck.Text = pollingService.SystemParameters.CalibrationILineB.ToString("F1");
                    extendedTextBoxILineCRecheck.Text = pollingService.SystemParameters.CalibrationILineC.ToString("F1");
                }

                // Read current control mode
                SystemControlModes controlMode = controller.GetContactor();

                // Step 2: Validate field inputs
                await Task.Delay(TimeSpan.FromSeconds(3));

                // The contactor mode read before the three-second wait decides which recheck
                // result this run updates. Voltages and currents are validated as separate groups,
                // and only a valid group overwrites the stored measurements, so an invalid group
                // leaves the earlier values in place.
                var measurements = validationService.ValidateMeasuredValues(
                    extendedTextBoxVLineARecheck.Text.ToString(),
                    extendedTextBoxVLineBRecheck.Text.ToString(),
                    extendedTextBoxVLineCRecheck.Text.ToString(),
                    extendedTextBoxILineARecheck.Text.ToString(),
                    extendedTextBoxILineBRecheck.Text.ToString(),
                    extendedTextBoxILineCRecheck.Text.ToString()
                );

                if (measurements.VoltagesValid)
                {
                    systemParameters.MeasuredVlineAB = measurements.Voltages.PhaseA;
                    systemParameters.MeasuredVlineBC = measurements.Voltages.PhaseB;
                    systemParameters.MeasuredVlineCA = measurements.Voltages.PhaseC;
                }

                if (measurements.CurrentsValid)
                {
                    systemParameters.MeasuredIlineA = measurements.Currents.PhaseA;
                    systemParameters.MeasuredIlineB = measurements.Currents.PhaseB;
                    systemParameters.MeasuredIlineC = measurements.Currents.PhaseC;
                }
                // Pre-validate for Open State with fixed threshold per-phase checks
                bool preValid = validationService.ValidateMeteringRecheckPreConditions(controlMode, measurements);
                // Pre-conditions are checked against that same control mode; failing them ends the
                // run with a log entry only, and the finally block still disables the button.
                Log($"Metering Recheck PreValidation {(preValid ? "Passed" : "Failed")} for {controlMode}", LogLevel.Info);

                if (!preValid)
                {
                    Log("Pre-conditions not met for metering recheck", LogLevel.Warning);
                    return;
                }

                Log("Checking for Fault Codes", LogLevel.Warning);
                // Active filter and line faults are both decoded from one error code. Any fault
                // ends the run: all steps are disabled and the log is saved without the completion
                // alert. numFaults always equals faultTitles.Count.
                ulong errCode = controller.logic.getErrorCode();
                int numFaults = 0;
                List<string> faultTitles = new List<string>();

                List<Fault> filterFaults = FaultManager.getActiveFilterFaults(errCode).ToList();
                foreach (Fault filterFault in filterFaults)
                {
                    faultTitles.Add(filterFault.title);
                    numFaults++;
                }

                List<Fault> lineFaults = FaultManager.getActiveLineFaults(errCode).ToList();
                foreach (Fault lineFault in lineFaults)
                {
                    faultTitles.Add(lineFault.title);
                    numFaults++;
                }

                if (numFaults >= 1)
                {
                    string faultName = String.Join(",", faultTitles);
                    string faultMessage = "Fault - " + faultName + " occured, review wiring and Contact Engineering";
                    Log(faultMessage, LogLevel.Info);
                    lblCalibrationStatus.Text = faultMessage;
                    lblCalibrationStatus.BackColor = Color.Red;
                    MessageBox.Show(faultMessage);
                    stepStatus.DisableAllSteps();
                    GenerateCrashEmail(severity: CrashSeverity.High);
                    await LogCalFile(showCalibrationCompleted: false);
                    return;
                }
                // Step 3: Powerline Validation and Metering
                var meteringResult = deviceOperationsService.ValidateMetering(
                    systemParameters.MeasuredVlineAB,
                    systemParameters.MeasuredVlineBC,
                    systemParameters.MeasuredVlineCA,
                    systemParameters.MeasuredIlineA,
                    systemParameters.MeasuredIlineB,
                    systemParameters.MeasuredIlineC
                );

                // Records the open or closed result for this run; any other control mode changes
                // neither result.
                HandleRecheckOutcome(controlMode, meteringResult.ValidationPassed);
                // Phantom current check
                if (meteringResult.PhantomCurrentDetected && meteringResult.ValidationPassed)
                {
                    // Phantom current is acted on only when the metering validation itself passed.
                    ShowAndLogMessage("PhantomCurrentDetected",1);
                    stepStatus.DisableAllSteps();

                    GenerateCrashEmail(severity: CrashSeverity.High);
                    await LogCalFile(showCalibrationCompleted: false);
                    return;
                }

                // Web page entry happens only once both the open and closed rechecks have passed.
                // After the first, open-contactor run this block is skipped, and the operator must
                // press Set Contactor again for the closed run.
                if (systemParameters.OpenedContactorResult == MeteringRecheckStates.Passed &&
                    systemParameters.CloseContactorResult == MeteringRecheckStates.Passed)
                {
                    // The board goes back to normal test mode before the measured voltage and
                    // three line currents are written to the web page.
                    controller.SetContactor(SystemControlModes.NormalTest);
                    ShowAndLogMessage("MeteringRecheckPassed");

                    Log("Writing metering information to HG Test Log..", LogLevel.Warning);

                    webpage.EnterMeasuredVoltage(systemParameters.MeasuredVlineAB.ToString());
                    webpage.EnterCurrent1(systemParameters.MeasuredIlineA.ToString());
                    webpage.EnterCurrent2(systemParameters.MeasuredIlineB.ToString());
                    webpage.EnterCurrent3(systemParameters.MeasuredIlineC.ToString());

                    Log("Written Unit Number: " + tbxUnitNumber.Text.ToString(), LogLevel.Warning);
                    Log("Written Average Voltage: " + systemParameters.MeasuredVlineAB.ToString(), LogLevel.Warning);
                    Log("Written Phase A Line Current: " + systemParameters.MeasuredIlineA.ToString(), LogLevel.Warning);
                    Log("Written Phase B Line Current: " + systemParameters.MeasuredIlineB.ToString(), LogLevel.Warning);
                    Log("Written Phase C Line Current: " + systemParameters.MeasuredIlineC.ToString(), LogLevel.Warning);

                    string msg = "";
                    // CalculateUnit returns success together with a message to log. Failure
                    // disables all steps and saves the log without the completion alert.
                    if (webpage.CalculateUnit(out msg))
                    {
                        stepStatus.TransitionToStep10();
                        Log(msg, LogLevel.Info);
                        btnRunFaultTest.Enabled = true;
                    }
                    else
                    {
                        Log(msg, LogLevel.Error);
                        stepStatus.DisableAllSteps();
                        GenerateCrashEmail(severity: CrashSeverity.High);
                        await LogCalFile(showCalibrationCompleted: false);
                    }
                }

                // Results are logged on every run that gets past the fault and phantom current
                // checks, whether the recheck passed or failed.
                reportingService.LogMeteringRecheckResults(controlMode, meteringResult, measurements);
            }
            catch (Exception ex)
            {
                Log("Metering Recheck error: " + ex.Message, LogLevel.Error);
                MessageBox.Show("Metering Recheck error: " + ex.Message, "Error");
                GenerateCrashEmail(ex, severity: CrashSeverity.High);
            }
            finally
            {
                // The recheck button is always disabled afterwards; Set Contactor re-enables it
                // for the next run.
                btnMeteringRecheck.Enabled = false;
            }
        }

        private async void btnMeteringRecheckCnt_Click(object sender, EventArgs e)
        {
            LogButtonClick(sender);
            Log("Setting Contactor for Metering Recheck.", LogLevel.Info);
            loadingWindowManager.Show("Setting Contactor for Metering Recheck...Please wait");
            btnMeteringRecheck.Enabled = false;

            // The first result that is not Passed decides the target state: open until the open
            // check passes, then closed.
            EnsureNextContactorState();

            if (systemParameters.OpenedContactorResult == MeteringRecheckStates.Passed &&
                systemParameters.CloseContactorResult != MeteringRecheckStates.Passed)
            {
                // Only the closing step waits 50 seconds before the status is read.
                await Task.Delay(TimeSpan.FromSeconds(50));
            }
            loadingWindowManager.Hide();

            // Status must read exactly "Opened" or "Closed". When both results have already
            // passed, neither branch runs and the recheck button stays disabled.
            string status = controller.GetContactorStatus();

            if (systemParameters.OpenedContactorResult != MeteringRecheckStates.Passed)
            {
                if (status == "Opened")
                {
                    ShowAndLogMessage("MeteringRecheckContactorSettingPassed");
                    btnMeteringRecheck.Enabled = true;
                }
                else
                {
                    ShowAndLogMessage("MeteringRecheckContactorSettingFailed",1);
                    btnMeteringRecheck.Enabled = false;
                }
            }
            else if (systemParameters.CloseContactorResult != MeteringRecheckStates.Passed)
            {
                if (status == "Closed")
                {
                    ShowAndLogMessage("MeteringRecheckContactorSettingPassed");
                    btnMeteringRecheck.Enabled = true;
                }
                else
                {
                    ShowAndLogMessage("MeteringRecheckContactorSettingFailed",1);
                    btnMeteringRecheck.Enabled = false;
                }
            }
        }

        private void EnsureNextContactorState()
        {
            if (systemParameters.OpenedContactorResult != MeteringRecheckStates.Passed)
            {
                deviceOperationsService.OpenContactor();
            }
            else if (systemParameters.CloseContactorResult != MeteringRecheckStates.Passed)
            {
                deviceOperationsService.CloseContactor();
            }
        }

        /// <summary>
        /// Open mode updates OpenedContactorResult and disables the recheck button. Closed mode
        /// updates CloseContactorResult and leaves the button to the finally block in
        /// btnMeteringRecheck_Click. A failed result is stored as Failed, which is not Passed, so
        /// the next Set Contactor press retries that same contactor state.
        /// </summary>
        private void HandleRecheckOutcome(SystemControlModes mode, bool outcome)
        {
            if (mode == SystemControlModes.Open)
            {
                if (outcome)
                {
                    ShowAndLogMessage("MeteringRecheckOpenPassed");
                    systemParameters.OpenedContactorResult = MeteringRecheckStates.Passed;
                }
                else
                {
                    ShowAndLogMessage("MeteringRecheckOpenFailed",1);
                    systemParameters.OpenedContactorResult = MeteringRecheckStates.Failed;
                }
                btnMeteringRecheck.Enabled = false;
            }
            else if (mode == SystemControlModes.Closed)
            {
                if (outcome)
                {
                    ShowAndLogMessage("MeteringRecheckClosePassed");
                    systemParameters.CloseContactorResult = MeteringRecheckStates.Passed;
                }
                else
                {
                    ShowAndLogMessage("MeteringRecheckCloseFailed", 1);
                    systemParameters.CloseContactorResult = MeteringRecheckStates.Failed;
                }
            }
        }

        private async void MainForm_Load(object sender, EventArgs e)
        {
            // Setup input change events
            tbxSalesOrderNumber.TextChanged += InputChanged;
            tbxSerialNumber.TextChanged += InputChanged;
            tbxUnitNumber.TextChanged += InputChanged;
            tbxFilterPartNumber.TextChanged += InputChanged;

            // Host events and startup happen only when MAPM was requested in the constructor.
            if (_runMapm)
            {
                // Subscribe to updates
                _mapmHost.SnapshotUpdated += (MAPM.MapmSnapshot snap) =>
                {
                    // Snapshots may arrive on any thread; ApplySnapshotToUi marshals itself to the
                    // UI thread.
                    ApplySnapshotToUi(snap);
                };

                try
                {
                    System.Console.WriteLine("[CLIENT] Waiting 2 seconds for MAPM IPC server...");
                    this.Log("[CLIENT] Waiting 2 seconds for MAPM IPC server...", LogLevel.Info);
                    // Fixed two-second pause before connecting to the MAPM IPC server.
                    await Task.Delay(2000);

                    System.Console.WriteLine("[CLIENT] Starting MAPM host...");
                    this.Log("[CLIENT] Starting MAPM host...", LogLevel.Info);
                    await _mapmHost.StartAsync();

                    System.Console.WriteLine("[CLIENT] MAPM host started successfully");
                    this.Log("[CLIENT] MAPM host started successfully", LogLevel.Info);
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine($"[CLIENT] Failed to start MAPM host: {ex.Message}");
                    this.Log("[CLIENT] Failed to start MAPM host", LogLevel.Info);
                    GenerateCrashEmail(ex, severity: CrashSeverity.High);
                    MessageBox.Show("Failed to connect to MAPM: " + ex.Message, "Connection Error");
                }
            }
        }

        private void cbxCTRatio_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty or unselected box has SelectedIndex -1 and is ignored.
            if (cbxCTRatio.SelectedIndex < 0) return;

            // The ratio is written only when the text parses as an integer, CTs are enabled and
            // the board is revision C3 or later. Choosing 500, for example, writes 500 and logs
            // "500 : 5".
            if (Int32.TryParse(cbxCTRatio.Text, out int ctValue) &&
                controller.GetCTStatus() == CTStatus.Enable &&
                controller.GetPQconnectRev() >= SoftwareRevHierarchy.CT)
            {
                controller.SetCTsRatio(ctValue);
                Log($"CT ratio selection: {ctValue} : 5", LogLevel.Info);
            }
        }

        private void tbxOnlyIntegers_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits and control keys such as Backspace pass; any other key is swallowed by
            // setting Handled. char.IsDigit accepts any Unicode decimal digit.
            e.Handled = !(char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar));
        }

        private void chbxCalCurrents_CheckedChanged(object sender, EventArgs e)
        {
            if (chbxCalCurrents.Checked)
            {
                Log("User selected that ITune = ILine", LogLevel.Info);
            }
            else
            {
                Log("User selected that ITune != ILine. Independent current references.", LogLevel.Info);
            }
            ReferenceCurrentFieldSetup(chbxCalCurrents.Checked);
        }

        /// <summary>
        /// Checked disables the tune boxes and copies the line text into them once; later line
        /// edits are copied by ExtendedTextBoxDelayedTextChanged. Unchecked enables the tune boxes
        /// and keeps whatever text they hold.
        /// </summary>
        private void ReferenceCurrentFieldSetup(bool boxChecked)
        {
            if (boxChecked)
            {
                // Make Tune Read Only
                tbxITuneCalA.Enabled = false;
                tbxITuneCalB.Enabled = false;
                tbxITuneCalC.Enabled = false;

                // Copy data from Line to Tune Text Box
                tbxITuneCalA.Text = tbxILineCalA.Text;
                tbxITuneCalB.Text = tbxILineCalB.Text;
                tbxITuneCalC.Text = tbxILineCalC.Text;
            }
            else
            {
                tbxITuneCalA.Enabled = true;
                tbxITuneCalB.Enabled = true;
                tbxITuneCalC.Enabled = true;
            }
        }

        private void ExtendedTextBoxDelayedTextChanged(object sender, EventArgs e)
        {
            ExtendedTextBox textBox = (ExtendedTextBox)sender;
            // A box still showing its default text is not written to the board.
            if (textBox.TextBoxIsShowingDefaultText()) return;

            // Writes the text to the box's linked calibration parameter, which
            // InitializeUIComponents set.
            controller.ParseUserStringAndWriteReferenceCurrents(textBox.Text, textBox.LinkedParameter);

            if (chbxCalCurrents.Checked)
            {
                CopyLineCurrentsToTune(textBox);
            }

            // Recomputed after every delayed edit from all six boxes, line and tune together.
            isCalRefCompleted = validationService.ValidateCalibrationFieldsCompleteness(
                new[]
                {
                tbxILineCalA.Text, tbxILineCalB.Text, tbxILineCalC.Text,
                tbxITuneCalA.Text, tbxITuneCalB.Text, tbxITuneCalC.Text
                }
            );
        }

        private void CopyLineCurrentsToTune(ExtendedTextBox source)
        {
            // Only the matching phase is copied; an edit to a tune box copies nothing.
            if (source == tbxILineCalA) tbxITuneCalA.Text = tbxILineCalA.Text;
            else if (source == tbxILineCalB) tbxITuneCalB.Text = tbxILineCalB.Text;
            else if (source == tbxILineCalC) tbxITuneCalC.Text = tbxILineCalC.Text;
        }

        private async void btnDumpData_Click(object sender, EventArgs e)
        {
            LogButtonClick(sender);
            Log("Final validation report: CALIBRATION COMPLETED", LogLevel.Info);

            // Saves the log, records the web page comment and report, and shows the completion
            // alert through LogCalFile's default argument.
            LogCalFile();
            lblCalibrationStatus.BackColor = Color.Lime;
            lblCalibrationStatus.Text = "CALIBRATION COMPLETED";
        }

        public async Task<string> LogCalFile(bool showCalibrationCompleted = true)
        {
            // Returns the folder of the saved log, or an empty string when saving fails before the
            // path is known.
            string folderPath = string.Empty;
            try
            {
                Log("Dumping logs to network file.", LogLevel.Info);
                // Calibration time and all calibration data are logged first, so they are part of
                // the text Logger.GetLog hands to SaveCalibrationData.
                reportingService.LogCalibrationTime(calStartTime);
                LogAllCalibrationData();

                string filePath = fileOperationsService.SaveCalibrationData(Logger.GetLog());
                folderPath = Path.GetDirectoryName(filePath);
                string fileName = Path.GetFileName(filePath);
                Log("Log file name: " + fileName, LogLevel.Info);

                // Web page errors are only logged here, so the report below is still generated.
                try
                {
                    webpage.LeaveComment(filePath);
                    webpage.SaveWebpageReport();
                }
                catch (Exception ex)
                {
                    Log(ex.ToString(), LogLevel.Info);
                }

                await GenerateCalibrationReport(folderPath, fileName);

                // Show calibration completed alert
                if (showCalibrationCompleted)
                {
                    ShowCalibrationCompletionAlert();
                }
            }
            catch (Exception ex)
            {
                Log("Error during data dump: " + ex.Message, LogLevel.Error);
                GenerateCrashEmail(ex, severity: CrashSeverity.High);
                MessageBox.Show(
                "Error saving calibration data: " + ex.Message,
                "Error",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error
                );
            }
            finally
            {
                // Every path, success or failure, ends with all steps disabled.
                stepStatus.DisableAllSteps();
            }

            return folderPath;
        }

        private async Task GenerateCalibrationReport(string folderPath, string fileName)
        {
            // Only FileOperationException is caught here; any other exception propagates to
            // LogCalFile's handler.
            try
            {
                string reportPath = await fileOperationsService.GenerateReportAsync(folderPath, fileName);
                MessageBox.Show("Report created:\n" + reportPath, "Success");
            }
            catch (FileOperationException ex)
            {
                Log("Report generation failed: " + ex.Message, LogLevel.Warning);
                GenerateCrashEmail(ex, severity: CrashSeverity.High);
                MessageBox.Show(
                    "Report generation failed: " + ex.Message,
                    "Warning",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning
                );
            }
        }

        private void ShowCalibrationCompletionAlert()
        {
            // With an Ethernet module the alert names the procedure section and the testing
            // procedure PDF is opened. Otherwise a shorter alert without the PDF is shown.
            if (deviceOperationsService.GetDeviceStatus().IsEthernetModuleAvailable)
            {
                ShowAlertWindow("Filter Calibration Completed, \nrequires further validation review Section 7 of the Procedure", "The Passive Harmonic Filter has successfully passed Unit Calibration. \n Please proceed with the following steps: \n\t 1. Document the Required measurements to the HG Test App.\n\t 2. Power down the filter and after 10 seconds power the filter back up.\n\t 3. After Power Up validated that the Unit's serial number on PQvision Dashboard gets shown.\n\t   and matches to the Filter's serial number on its nameplate.\n\n⚠ **If the final validation fails, notify Engineering immediately.**");

                // Open PDF
                try
                {
                    // A PDF that cannot be opened only logs a warning and sends a low-severity
                    // report.
                    fileOperationsService.OpenPDFFile(fileOperationsService.GetTestingProcedurePDFPath());
                }
                catch (FileOperationException ex)
                {
                    GenerateCrashEmail(ex, severity: CrashSeverity.Low);
                    Log("Could not open PDF: " + ex.Message, LogLevel.Warning);
                }
            }
            else
            {
                ShowAlertWindow("Filter Calibration Completed, \n",
                "The Passive Harmonic Filter has successfully passed Unit Calibration. \n Please proceed with the following steps: \n\t 1. Document/Review the Required measurements to the HG Test App.\n\t 2. Power down the filter and after 10 seconds power the filter back up.\n\t 3. After Power Up validated that the Unit's serial number on PQvision Dashboard gets shown.\n\t   and matches to the Filter's serial number on its nameplate.\n\n⚠ **If the final validation fails, notify Engineering immediately.**");
            }
        }

        private void LogAllCalibrationData()
        {
            // Elapsed time since the constructor set calStartTime; TimeSpan.MinValue marks a start
            // time that was never set.
            TimeSpan calTime = (calStartTime > DateTime.MinValue) ? DateTime.Now - calStartTime : TimeSpan.MinValue;
            reportingService.LogCompleteCalibrationData(calTime);
        }

        private static string GetPipeNameFromArgs()
        {
            var args = Environment.GetCommandLineArgs();
            // Stops one short of the end so args[i + 1] always exists. For the arguments app.exe
            // --mapm-pipe P the result is P; a trailing --mapm-pipe with no value gives null. The
            // match ignores case.
            for (int i = 0; i < args.Length - 1; i++)
            {
                if (string.Equals(args[i], "--mapm-pipe", StringComparison.OrdinalIgnoreCase))
                    return args[i + 1];
            }
            return null;
        }

        private void ApplySnapshotToUi(MAPM.MapmSnapshot s)
        {
            // Re-posts itself to the UI thread so the scope checks, logging and dialogs always run
            // there.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => ApplySnapshotToUi(s)));
                return;
            }
            CheckPicoStatus(s.PicoConnected);

            // Snapshots that arrive before ConnectPQconnect are still checked for scope status,
            // but their values are dropped.
            if (pollingService != null)
            {
                // Voltages AB, BC and AC map to lines A, B and C in that order.
                pollingService.SystemParameters.CalibrationVLineA = s.VoltageAB;
                pollingService.SystemParameters.CalibrationVLineB = s.VoltageBC;
                pollingService.SystemParameters.CalibrationVLineC = s.VoltageAC;
                pollingService.SystemParameters.CalibrationILineA = s.CurrentA;
                pollingService.SystemParameters.CalibrationILineB = s.CurrentB;
                pollingService.SystemParameters.CalibrationILineC = s.CurrentC;
                pollingService.SystemParameters.ScopeStatus = s.PicoConnected;
            }
        }

        private void CheckPicoStatus(bool connected)
        {
            // After the final alert the scope is no longer monitored at all.
            if (_forcedWithoutPicoScope) return;

            // Track status changes
            if (!_lastPico.HasValue || _lastPico.Value != connected)
            {
                _lastPico = connected;
            }

            // Counting example: five disconnected snapshots in a row reach the threshold, raise
            // attempt 1, show an alert and block counting until a connected snapshot or the
            // cooldown tick. A connected snapshot resets the count to zero but never the attempt
            // count, so the third threshold hit is final.
            if (!connected)
            {
                if (_alertShownUntilReconnect) return;

                _picoFalseCount++;
                Log($"[ALERT] PicoScope disconnected #{_picoFalseCount}/{PicoFalseThreshold} (Attempt {_alertAttemptCount + 1}/{MaxAlertAttempts})", LogLevel.Warning);
                Console.WriteLine($"[ALERT] PicoScope disconnected #{_picoFalseCount}/{PicoFalseThreshold} (Attempt {_alertAttemptCount + 1}/{MaxAlertAttempts})");

                if (_picoFalseCount >= PicoFalseThreshold)
                {
                    _alertAttemptCount++;
                    Log($"[ALERT] Threshold reached - showing alert dialog (Attempt {_alertAttemptCount}/{MaxAlertAttempts})", LogLevel.Error);
                    Console.WriteLine($"[ALERT] Threshold reached - showing alert dialog (Attempt {_alertAttemptCount}/{MaxAlertAttempts})");

                    if (_alertAttemptCount >= MaxAlertAttempts)
                    {
                        // Final attempt reached - show alert and force continue without scope
                        _alertShownUntilReconnect = true;
                        ShowFinalPicoAlert();

                        // Stopping, disposing and killing the launcher end MAPM for the rest of
                        // the run; the boxes below then become editable for manual entry.
                        _mapmHost.Stop();
                        _mapmHost.Dispose();
                        MAPM.MapmLauncher.KillLauncher();

                        // Enable manual entry when forcing without PicoScope
                        tbxILineCalA.ReadOnly = false;
                        tbxILineCalB.ReadOnly = false;
                        tbxILineCalC.ReadOnly = false;

                        tbxITuneCalA.ReadOnly = false;
                        tbxITuneCalB.ReadOnly = false;
                        tbxITuneCalC.ReadOnly = false;

                        extendedTextBoxVLineARecheck.ReadOnly = false;
                        extendedTextBoxVLineBRecheck.ReadOnly = false;
                        extendedTextBoxVLineCRecheck.ReadOnly = false;

                        // Enable manual entry when forcing without PicoScope
                        extendedTextBoxILineARecheck.ReadOnly = false;
                        extendedTextBoxILineBRecheck.ReadOnly = false;
                        extendedTextBoxILineCRecheck.ReadOnly = false;
                    }
                    else
                    {
                        // Show alert and set cooldown
                        _alertShownUntilReconnect = true;
                        ShowPicoAlert(_picoFalseCount, _alertAttemptCount);

                        // Start cooldown timer
                        StartAlertCooldownTimer();
                    }

                    // The count restarts from zero after every threshold hit, final or not.
                    _picoFalseCount = 0; // Reset counter
                }
            }
            else
            {
                if (_picoFalseCount > 0)
                {
                    Log($"[ALERT] PicoScope reconnected - resetting counter (was {_picoFalseCount})", LogLevel.Debug);
                    Console.WriteLine($"[ALERT] PicoScope reconnected - resetting counter (was {_picoFalseCount})");
                }
                _picoFalseCount = 0;
                _alertShownUntilReconnect = false;
            }
        }

        private void StartAlertCooldownTimer()
        {
            // One-shot timer with a 10000 ms interval: on its first tick it stops and disposes
            // itself and lets CheckPicoStatus count disconnections again.
            var cooldownTimer = new System.Windows.Forms.Timer();
            cooldownTimer.Interval = 10000;
            cooldownTimer.Tick += (s, e) =>
            {
                cooldownTimer.Stop();
                cooldownTimer.Dispose();
                _alertShownUntilReconnect = false; // Allow monitoring to resume
                Console.WriteLine("[ALERT] Cooldown period ended - resuming PicoScope monitoring");
            };
            cooldownTimer.Start();
            Console.WriteLine("[ALERT] Starting 30-second cooldown before next attempt");
        }

        private void ShowPicoAlert(int count, int attemptNumber)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => ShowPicoAlert(count, attemptNumber)));
                return;
            }

            // The total shown is attempts times the threshold, so attempt 2 reports 10.
            int totalDisconnections = attemptNumber * PicoFalseThreshold;
            var msg = "PicoScope appears to be disconnected.\n" +
                      $"Seen {count} consecutive checks reporting 'Not Connected'.\n" +
                      $"This is attempt {attemptNumber} of {MaxAlertAttempts}.\n" +
                      $"Total disconnections: {totalDisconnections}\n\n" +
                      "Please verify the USB cable and power, then reconnect the PicoScope.";

            Log(msg, LogLevel.Error);

            MessageBox.Show(
                this,
                msg,
                "PicoScope Not Connected",
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation
            );

            Console.WriteLine($"[ALERT] User acknowledged PicoScope disconnection alert (attempt {attemptNumber})");
            Log($"[ALERT] User acknowledged PicoScope disconnection alert (attempt {attemptNumber})", LogLevel.Info);
        }

        private void ShowFinalPicoAlert()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => ShowFinalPicoAlert()));
                return;
            }

            // MaxAlertAttempts times the threshold gives 15.
            int totalDisconnections = MaxAlertAttempts * PicoFalseThreshold;
            var msg = "PicoScope Connection Failed\n\n" +
                      $"The PicoScope has failed to connect after {MaxAlertAttempts} attempts.\n" +
                      $"Total disconnections detected: {totalDisconnections}\n\n" +
                      "The unit calibration must now continue WITHOUT a PicoScope.\nMAPM will now close.";

            MessageBox.Show(
                this,
                msg,
                "PicoScope Connection Failed - Continuing Without Scope",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error
            );

            Log(msg, LogLevel.Error);
            Console.WriteLine($"[ALERT] Final alert shown - forcing continuation without PicoScope after {totalDisconnections} total disconnections");
            Log($"[ALERT] Final alert shown - forcing continuation without PicoScope after {totalDisconnections} total disconnections", LogLevel.Error);
            // Set only after the modal dialog closes; from then on CheckPicoStatus ignores every
            // snapshot.
            _forcedWithoutPicoScope = true;
        }

        private void GenerateCrashEmail(Exception ex = null, CrashSeverity severity = CrashSeverity.High)
        {
            // Crash reporting never throws to its caller. Log lines become the recent-actions
            // list, and a manual report is built when no exception is given. Any failure while
            // building or sending is appended to crash_report_errors.log under the user's
            // application data folder, and a final empty catch covers that write too.
            try
            {
                // Collect recent actions from logger
                List<string> recentActions = new List<string>();
                try
                {
                    // A failure while reading the log adds one error line to the recent actions
                    // instead of stopping the report.
                    string logContent = Logger.GetLog();
                    if (!string.IsNullOrEmpty(logContent))
                    {
                        // Use the log lines as recent actions
                        recentActions = logContent.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                                                  .ToList();
                    }
                }
                catch (Exception logEx)
                {
                    recentActions.Add("Error retrieving log: " + logEx.Message);
                }

                // Create crash info from exception or create manual report
                PassiveControllerInterface.Calibrations.Unit.FactoryCalibration.Services.CrashInfo crashInfo;

                // No exception means a manual report carrying the caller's severity.
                if (ex == null)
                {
                    // Manual crash report (no exception)
                    crashInfo = CreateGenericCrashInfo(severity, recentActions);
                }
                else
                {
                    // Exception-based crash report
                    crashInfo = EmailNotificationService.CreateCrashInfoFromException(
                        ex, "PQvision - Passive", severity, recentActions);
                }

                // Send notification
                var result = EmailNotificationService.SendCrashNotificationEmail(
                    crashInfo,
                    "crash-reports@company.example",
                     null
                );


                // Log the result

                if (result.Success)
                {
                    Console.WriteLine("Crash report sent successfully.");
                }
                else
                {
                    Console.WriteLine("Failed to send crash report: " + result.ErrorMessage);
                }
            }

            catch (Exception emailEx)
            {
                // Critical: If crash reporting itself fails, we need to know about it
                Console.WriteLine("Critical: Crash reporting failed - " + emailEx.Message);

                // Write to a simple local log as last resort
                try
                {
                    string emergencyLogPath = System.IO.Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                        "PQvision", "crash_report_errors.log");

                    // CreateDirectory does nothing when the folder already exists, so the append
                    // works on the first failure as well as later ones.
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(emergencyLogPath));
                    System.IO.File.AppendAllText(emergencyLogPath,
                        $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] Crash reporting failed: {emailEx.Message}\r\n" +
                        $"Original exception: {ex?.ToString() ?? "No exception provided"}\r\n\r\n");
                }
                catch
                {
                    // Final fallback - if even local logging fails, nothing more we can do
                }
            }
        }

        /// <summary>
        /// Fills the report fields by hand with fixed application, module, class and method names,
        /// plus the current user, machine and operating system.
        /// </summary>
        private PassiveControllerInterface.Calibrations.Unit.FactoryCalibration.Services.CrashInfo CreateGenericCrashInfo(CrashSeverity severity, List<string> recentActions)
        {
            return new PassiveControllerInterface.Calibrations.Unit.FactoryCalibration.Services.CrashInfo
            {
                ApplicationName = "PQvision - Passive",
                ApplicationVersion = VersionNumber.AppVersionNumber,
                CrashTime = DateTime.Now,
                ExceptionType = "ManualReport",
                ExceptionMessage = "Manual crash report generated - no specific exception occurred. This may indicate a system issue, performance problem, or other concern that requires investigation.",
                StackTrace = "No stack trace available - manual report",
                MethodName = "GenerateCrashEmail",
                ClassName = "FactoryCalibrationStepScreen.cs",
                ModuleName = "PQvision.exe",
                Severity = severity,
                UserName = Environment.UserName,
                MachineName = Environment.MachineName,
                OperatingSystem = Environment.OSVersion.ToString(),
                RecentActions = recentActions ?? new List<string>()
            };
        }
        #endregion

        #region Scanner Integration Methods

        /// <summary>
        /// Left empty; property changes from the scanner view model are not acted on.
        /// </summary>
        private void OnScannerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        private void UpdateBarcodeSerialNumber(string barcode)
        {
            // Scans outside Step 2 are ignored, as they are in UpdateBarcodePartNumber.
            if (!stepStatus.Step2) return;
            Log("User Used Barcode Scanner and Scanned - " + barcode, LogLevel.Info);

            string serial = barcode;
            string unit = string.Empty;

            // A barcode that contains a hyphen after NormalizeHyphens is split: the first part
            // fills the serial box, and a second part, when present, fills the unit box. A barcode
            // with no hyphen goes whole into the serial box.
            if (ScannerViewModel.NormalizeHyphens(barcode).Contains('-'))
            {
                List<string> barcodeData = ScannerViewModel.SplitSerialAndSuffix(barcode);
                serial = barcodeData[0];
                unit = barcodeData.Count > 1 ? barcodeData[1] : string.Empty;
            }

            // Move to UI thread since this might be called from background thread
            if (this.InvokeRequired)
            {
                // Invoke blocks the scanner thread until the boxes are set; setting them raises
                // InputChanged, which can enable Register Unit.
                this.Invoke(new Action(() =>
                {
                    tbxSerialNumber.Text = serial;
                    if (!string.IsNullOrEmpty(unit))
                    {
                        tbxUnitNumber.Text = unit;
                    }
                }));
            }
            else
            {
                tbxSerialNumber.Text = serial;
                if (!string.IsNullOrEmpty(unit))
                {
                    tbxUnitNumber.Text = unit;
                }
            }
        }

        private void UpdateBarcodePartNumber(string barcode)
        {
            if (!stepStatus.Step2) return;
            Log("User Used Barcode Scanner and Scanned - " + barcode, LogLevel.Info);

            // Move to UI thread since this might be called from background thread
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    tbxFilterPartNumber.Text = barcode;
                }));
            }
            else
            {
                tbxFilterPartNumber.Text = barcode;
            }
        }
        #endregion
        private void btnAllowText_Click(object sender, EventArgs e)
        {
            LogButtonClick(sender);
            // A new password form is created on every click and disposed once the dialog
            // returns.
            frmPassword = new Enter_Password("Enter Password - Allow Keyboard Inputs");
            bool bResult = false;
            if (frmPassword.ShowDialog() == DialogResult.OK)
            {
                // Get the password entered by the user
                if (frmPassword.ReturnValue == "<ALLOW_TEXT_PASSWORD>")
                {
                    bResult = true;
                }
                frmPassword.Dispose();
                // A correct password makes the serial, unit and part number boxes editable so they
                // can be typed instead of scanned; the sales order box is editable from the start.
                if (bResult) // Password was correct, allow user to enter updates
                {
                    Log("User entered the correct password, User can now type in Filter PN and Serial Number Info.", LogLevel.Warning);
                    tbxSerialNumber.ReadOnly = false;
                    tbxUnitNumber.ReadOnly = false;
                    tbxFilterPartNumber.ReadOnly = false;
                }
                else
                {
                    Log("Invalid Password", LogLevel.Info);
                    MessageBox.Show("Invalid Password", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                frmPassword.Dispose();
            }
        }
    }
}
