/*
 * Runs the main window's refresh cycle against a connected device. Construction creates the data
 * layer, builds the logic layer over that same instance, runs the startup checks and starts the
 * background worker last. Each call to updateGUI refreshes the port list. It then either fills
 * charts, logo, menus, text boxes and status from the loaded parameter table, or clears them and
 * hides every device-dependent menu item when the link is down or the table is not loaded. The
 * disconnected path and updateParamAccessElements share accessElementsStale and
 * PreviousAccessLevel, so menus are rebuilt only after a level change or a dropped link. The
 * static InitialCheckFlag makes the missing-firmware-files warning appear once per construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using PassiveControllerLogic;
using PassiveControllerData;
using PassiveControllerEntities;
using System.ComponentModel;
using System.Threading;
using PicoScope;
using ParameterManager;
using System.Linq;
using System.Media;
using System.Diagnostics;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace PassiveControllerInterface
{
    public partial class FrmInterface : Form
    {
        private PCLogic logic;
        private PCData data;


        private static bool debug = false;
        private PicoScopeRepo scopeLogic;
        private Gate backgroundLoopGate;
        /// <summary>
        /// Last sorted port list seen by updateGUI. It starts empty, so the first pass that finds
        /// any port fills the drop-down.
        /// </summary>
        private string[] portNames;
        private Enter_Password frmPassword;
        private ParameterList frmAdvanced;
        private FactoryCalibration frmCalibration;
        private FixtureCalibration frmFixtureCalibration;
        private PCBCalibration frmPCBCalibration;
        private KitCalibration frmKitCalibration;
        private Settings frmSettings;
        private LoadingToast ctrlUnlocking;
        private LoadingToast ctrlSaving;
        private LoadingToast ctrlSnapshot;
        private About frmAbout;
        private HistoryList frmHistory;

        private DebugWaveform formDebugWaveform;

        private PQConnctReplacement frmPQconnectReplacement; 

        private readonly double waveformTimeAxisInterval = 5;  // (ms) time duration of the y axis - FIXED
        private readonly double waveformCurrentMinMax = 5;     // (Arms)
        private readonly int updateInterval = 100;             // period (ms) of the main loop

        private string CurrentModel = string.Empty;
        private static PCBCalibrationSelection PCBCalibrationSelection;
        private WaveformTypes currentDisplay;

        private bool flagIsUIClean;                   // flag used to clear waveform and spectrum graphs on fault and comm lost
        private bool flagBadSoftwareRev = false;       // flag used to prevent advaced settings from loading because it will brick the PC
        private bool flagIsLoading = false;           // flag used to disable buttons until table is loaded after login
        private static bool SaveSettingsUpdateFlag = false;
        private SoftwareRevUpdateHierarchy detectedRev;
        private ulong? oldFaultCode;
        private const bool ignoreComTimeout = false;
        private System.Timers.Timer _timer;
        /// <summary>
        /// Static, so it is shared by every instance of the form. commonConstructor sets it, and
        /// updateUpdateIconVisibility clears it after its one-time firmware-file check.
        /// </summary>
        public static bool InitialCheckFlag;

        private IContainer components;
        private TabControl tbcGraphs;
        private TabPage tbpVLine;
        private Chart chartLineVoltageWaveform;
        private TabPage tbpILine;
        private TabPage tbpVLoad;
        private Chart chartLoadVoltageSpectrum;
        private Chart chartLineCurrentWaveform;
        private ComboBox cbxPorts;
        private Label lblPort;
        private BackgroundWorker bwUpdateTimer;
        private TabPage tbpILoad;
        private Chart chartLoadCurrentWaveform;
        private Label label3;
        private Label label2;
        private Label label7;
        private Label label9;
        private Label label5;
        private Chart chartLineVoltageSpectrum;
        private Label label4;
        private Label label10;
        private Label label8;
        private Label label6;
        private Label label1;
        private GroupBox gbxCommunication;
        private Chart chartLoadVoltageWaveform;
        private Chart chartLoadCurrentSpectrum;
        private Chart chartLineCurrentSpectrum;
        private TrackBar trackBarLoadCurrentSpectrumMag;
        private TrackBar trackBarLoadCurrentSpectrumHarmonic;
        private TrackBar trackBarLineVoltageSpectrumHarmonic;
        private TrackBar trackBarLineVoltageSpectrumMag;
        private TrackBar trackBarLineCurrentSpectrumHarmonic;
        private TrackBar trackBarLineCurrentSpectrumMag;
        private TrackBar trackBarLoadVoltageSpectrumHarmonic;
        private TrackBar trackBarLoadVoltageSpectrumMag;
        private ToolStripMenuItem tsmiSaveImage;
        private ContextMenuStrip cmsSave;
        private SaveFileDialog sfdChartSave;
        private ToolTip ttpInfo;
        private ToolStripMenuItem tsmiSaveData;
        private TextBox tbxCommStatus;
        private SplitContainer spcLineVoltage;
        private SplitContainer spcLoadVoltage;
        private SplitContainer spcLoadCurrent;
        private SplitContainer spcLineCurrent;
        private GroupBox gbxFaults;
        private FlowLayoutPanel flwFaults;
        private MenuStrip msMainMenu;
        private ToolStripMenuItem mtsiMenu;
        private ToolStripMenuItem mtsiSettings;
        private ToolStripMenuItem mtsiParams;
        private ToolStripMenuItem mtsiCalibrate;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem mtsiSave;
        private ToolStripMenuItem mtsiAbout;
        private ToolStripMenuItem mtsiHelp;
        private ToolStripMenuItem mtsiManual;
        private ToolStripMenuItem mtsiWebsite;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem mtsiSupport;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private Button button1;
        private TextBox textBox1;
        private TextBox textBox2;
        private TextBox textBox3;
        private Button button2;
        private ComboBox comboBox1;
        private ComboBox comboBox2;
        private NumericUpDown numericUpDown1;
        private TabPage tabPage2;
        private Button button3;
        private TextBox textBox4;
        private TextBox textBox5;
        private TextBox textBox6;
        private ComboBox comboBox3;
        private ComboBox comboBox4;
        private NumericUpDown numericUpDown2;
        private PictureBox picEVDARIALogo;
        private PictureBox picPQCLogo;
        private ToolStripMenuItem mtsiFactorySettings;
        private BackgroundWorker bwUnlockParamAccess;
        private ToolStripMenuItem mtsiTechAccess;
        private BackgroundWorker bwSaveSettings;
        private ToolStripMenuItem mtsiCalibratePCB;
        private ToolStripMenuItem mtsiUserCalibrate;
        private GroupBox gbxTestingMode;
        private Button btnTestEnableBLE;
        private Button btnTestBoardCal;
        private Button btnTestFactory;
        private Button btnTestDisableBLE;
        private LogoCorral logoConnected;
        private Button btnClearNoCal;
        private ToolStripMenuItem mtsiReset;
        private Button btnPowerLog;
        private Label lblSerialNum;
        private Button btnReset;
        private ToolStripMenuItem mtsiCalibratePre;
        private GroupBox gbxInfo;
        private Panel pnlSummary;
        private TableLayoutPanel SummaryTable;
        private TableLayoutPanel FilterLoadPowerTable;
        private Label label37;
        private Label label43;
        private Label label44;
        private Label label35;
        private TextBox txtPFLoad;
        private TextBox txtPReacLoad;
        private Label label36;
        private Label label33;
        private TextBox txtPRealLoad;
        private Label label40;
        private TextBox txtPAppLoad;
        private Label label32;
        private TableLayoutPanel FilterInfoTable;
        private PictureBox picUpdateIcon;
        private Label label22;
        private Label label21;
        private TextBox txtRevision;
        private Label label29;
        private Label label30;
        private Label label31;
        private Label label34;
        private TextBox txtLineVol;
        private TextBox txtLineFreq;
        private TextBox txtLineRot;
        private Label label39;
        private TextBox txtTemp;
        private Label label38;
        private TableLayoutPanel FilterLoadTable;
        private Label label24;
        private Label label25;
        private Label label26;
        private Label label27;
        private Label label28;
        private Label label41;
        private Label label42;
        private Label label55;
        private Label label56;
        private Label label57;
        private Label label58;
        private Label label52;
        private TextBox txtVALD;
        private TextBox txtVCLD;
        private TextBox txtVBLD;
        private TextBox txtVAthdLD;
        private TextBox txtVBthdLD;
        private TextBox txtIALD;
        private TextBox txtVCthdLD;
        private TextBox txtIBLD;
        private TextBox txtICLD;
        private TextBox txtIAthdLD;
        private TextBox txtICthdLD;
        private TextBox txtIBthdLD;
        private TableLayoutPanel FilterLineTable;
        private Label label49;
        private Label label11;
        private Label label50;
        private Label label51;
        private Label label19;
        private Label label14;
        private Label label16;
        private Label label12;
        private Label label20;
        private Label label15;
        private Label label17;
        private Label label13;
        private TextBox txtVCthdLN;
        private TextBox txtVBthdLN;
        private TextBox txtVAthdLN;
        private TextBox txtVALN;
        private TextBox txtIALN;
        private TextBox txtIBthdLN;
        private TextBox txtICLN;
        private TextBox txtIBLN;
        private TextBox txtIAthdLN;
        private TextBox txtICthdLN;
        private TextBox txtVBLN;
        private TextBox txtVCLN;
        private TableLayoutPanel SpectrumOptions;
        private CheckBox cbxContUpdate;
        private CheckBox cbxPUScaling;
        private CheckBox cbxFFTFromBoard;
        private ToolStripMenuItem mtsiSnapshot;
        private BackgroundWorker bwTakeSnapShot;
        private DebugDisplay txtDebugNotice;
        private ToolStripMenuItem mtsiDiagnostic;
        private ToolStripMenuItem mtsiPQconnectReplacement;
        private ToolStripMenuItem historyToolStripMenuItem;
        private BackgroundWorker bwFirmwareUpdate;
        private ToolStripMenuItem mtsiProcedures;
        private ToolStripMenuItem pCBCalibrationProceduteToolStripMenuItem;
        private ToolStripMenuItem hGPWithPQConnectTestingProcedureToolStripMenuItem;
        private ToolStripMenuItem pQConnectNonStandardVoltageUnitCalProcedureToolStripMenuItem;
        private ToolStripMenuItem automaticPQConnectPCBCalibrationProcedureToolStripMenuItem;

        /// <summary>
        /// Builds the form without passing a port to PCData.
        /// </summary>
        public FrmInterface()
        {
            commonConstructor();
        }

        /// <summary>
        /// Runs the common setup first so that data exists before SetPort is called, then shows the
        /// same port as the drop-down's text.
        /// </summary>
        public FrmInterface(string port)
        {
            commonConstructor();
            this.data.SetPort(port);
            this.cbxPorts.Text = port;
        }

        /// <summary>
        /// Order matters here. Controls must exist before cleanCharts and the worker touch them.
        /// PCData must exist before PCLogic takes it and before StartupCheck queries both. The
        /// background worker is started last so its loop sees every field already set.
        /// </summary>
        private void commonConstructor()
        {
            InitializeComponent();
            this.data = new PCData();
            this.logic = new PCLogic(this.data);
            this.scopeLogic = new PicoScopeRepo();

            // Can end the process before any of the setup below runs.
            this.StartupCheck();

            // These flags are static on their own types, so they are reset here rather than
            // relying on a fresh instance.
            UpdateInProgressFlag.flag = false;
            SaveParametersFlag.flag = false;
            this.backgroundLoopGate = new Gate();
            // An empty array makes the first scan differ from the stored list whenever at least
            // one port exists; with no ports both are empty and the drop-down is left alone.
            this.portNames = new string[0];
            this.oldFaultCode = null;
            // Charts start cleared, and flagIsUIClean records that state.
            this.cleanCharts();
            this.flagIsUIClean = true;

            flagBadSoftwareRev = false;
            flagIsLoading = false;
            this.frmPassword = new Enter_Password();

            // Arms the one-time firmware-file warning in updateUpdateIconVisibility.
            InitialCheckFlag = true;

            // Started after every field above is assigned, so the loop never sees null data, logic
            // or gate.
            this.bwUpdateTimer.RunWorkerAsync();
            this.Activate();    //  when closing the developer console the main form does not support focus, so activate it now
        }

        /// <summary>
        /// A true result from either check is treated as failure: an error box is shown and the
        /// process exits with code 0. Because of the short-circuit ||, logic.StartupCheck is not
        /// called when the data check has already returned true.
        /// </summary>
        private void StartupCheck()
        {
            if (this.data.StartupCheck() || logic.StartupCheck())
            {
                MessageBox.Show("Something went wrong during setup.\nPlease run the setup program.\n\nIf this error presists, please contact EVDARIA.", "Something went wrong", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(0);
            }
        }
        /// <summary>
        /// One refresh pass. The connected branch needs both an active link and a loaded table;
        /// anything else takes the cleanup branch. Any exception is written to the console and
        /// swallowed, so a failing pass ends early without stopping later passes.
        /// </summary>
        private void updateGUI()
        {
            try
            {
                // Sorting before comparing means the drop-down is rebuilt only when the set of
                // ports changes, not when they come back in a different order. For example, {COM3,
                // COM1} sorts to [COM1, COM3] and matches a stored [COM1, COM3], so nothing is
                // rebuilt.
                var newPortList = this.data.GetPortNames().ToList();
                newPortList.Sort();
                if (!newPortList.SequenceEqual(this.portNames))
                {
                    this.portNames = newPortList.ToArray();
                    // The items are cleared and refilled so the drop-down mirrors portNames
                    // exactly.
                    this.cbxPorts.Items.Clear();
                    foreach (var port in this.portNames)
                        this.cbxPorts.Items.Add(port);
                }
                if (this.data.IsCommActive() && data.isTableLoaded)     //  when unlocking the software rev is 0 until the DSP response is received, this would cause a crash in updateUpdateIconVisibility
                {
                    this.drawCharts();

                    // Update model logo
                    updateLogo();

                    // menu strips
                    this.mtsiParams.Visible = true;
                    this.tbxCommStatus.BackColor = Color.Green;
                    this.tbxCommStatus.Text = "CONNECTED";
                    this.mtsiFactorySettings.Visible = true;
                    this.mtsiTechAccess.Visible = true;

                    //  Software Update icon, if applicable
                    updateUpdateIconVisibility();

                    // While the calibration form exists, its IsOpend flag is consumed once here:
                    // the main menu is disabled and other forms are closed. The menu is re-enabled
                    // only in the else branch, that is, once the calibration form is null or
                    // disposed, so it stays disabled for the calibration form's whole lifetime.
                    if (   frmCalibration != null
                        && !frmCalibration.IsDisposed)
                    {
                        if (frmCalibration.IsOpend)
                        {
                            mtsiMenu.Enabled = false;
                            // Resetting the flag makes the closing of other forms run once per
                            // opening rather than on every pass.
                            frmCalibration.IsOpend = false;

                            //  Close forms that do not need to stay open
                            RemoveOpenedForms(frmFixtureCalibration);
                            RemoveOpenedForms(frmKitCalibration);
                            RemoveOpenedForms(frmSettings);
                            RemoveOpenedForms(frmHistory);
                            RemoveOpenedForms(frmPQconnectReplacement);
                            RemoveOpenedForms(frmAdvanced);
                        }
                    }
                    else
                    {
                        if (!mtsiMenu.Enabled)
                            mtsiMenu.Enabled = true;
                    }

                    // param access elementx
                    this.updateParamAccessElements();

                    // test mode
                    this.gbxTestingMode.Enabled = true;

                    // text boxes
                    this.updateTextBoxes();

                    // status window
                    this.updateStatusWindow();

                    //  disable menu items until the table is loaded
                    if (flagIsLoading)
                    {
                        // These are set on every pass, so the items follow flagIsLoading as soon
                        // as it changes.
                        this.mtsiSave.Enabled = false;
                        this.mtsiReset.Enabled = false;
                        this.mtsiTechAccess.Enabled = false;
                        this.mtsiFactorySettings.Enabled = false;
                        this.mtsiSnapshot.Enabled = false;
                    }
                    else
                    {
                        this.mtsiSave.Enabled = true;
                        this.mtsiReset.Enabled = true;
                        this.mtsiTechAccess.Enabled = true;
                        this.mtsiFactorySettings.Enabled = true;
                        this.mtsiSnapshot.Enabled = true;
                    }

                    // Re-evaluated each pass, so the notice appears only while the control-mode
                    // parameter reads 6 and hides again as soon as it changes.
                    this.txtDebugNotice.Visible = (data.ParamTable[ParameterManager.ParamMap.SYS_CONTROL_MODE_RO].Value == 6) ? true : false;

                    // History refresh in PCData is enabled only while the history form exists, is
                    // not disposed and is visible; otherwise it is cleared on each pass.
                    if (frmHistory == null ||
                        frmHistory.IsDisposed ||
                        !frmHistory.Visible)
                        data.clearHistoryRefreshEnable();
                    else
                        data.setHistoryRefreshEnable();

                }
                else
                {
                    // The link is down or the table is not loaded. The logo is set to display 0,
                    // and every device-dependent menu item and checkbox is hidden.
                    this.cleanCharts();
                    logoConnected.SetDisplay(0);

                    this.tbxCommStatus.BackColor = Color.Red;
                    this.tbxCommStatus.Text = "NO COM";
                    this.picUpdateIcon.Visible = false;
                    mtsiDiagnostic.Visible = false;
                    // Marks the access-level menus stale so the next connected pass rebuilds them,
                    // even if the reported level matches PreviousAccessLevel.
                    this.accessElementsStale = true;
                    this.mtsiCalibrate.Visible = false;
                    this.mtsiCalibratePre.Visible = false;
                    this.mtsiCalibratePCB.Visible = false;
                    this.mtsiFactorySettings.Checked = false;
                    this.mtsiParams.Visible = false;
                    this.mtsiFactorySettings.Visible = false;
                    this.mtsiSnapshot.Visible = false;
                    this.mtsiTechAccess.Visible = false;
                    this.mtsiTechAccess.Checked = false;
                    this.mtsiSave.Visible = false;
                    this.mtsiReset.Visible = false;
                    this.cbxPUScaling.Visible = false;
                    this.txtDebugNotice.Visible = false;

                    this.gbxTestingMode.Enabled = false;

                    lblSerialNum.Text = "";

                    // History refresh is cleared whenever this branch runs, whatever state the
                    // history form is in.
                    data.clearHistoryRefreshEnable();
                }

            }
            catch (Exception ex)
            {
                // Only the message and stack trace are logged. The remaining steps of this pass
                // are skipped, and the UI keeps whatever it showed before.
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// The model parameter's integer is cast straight to Models; an integer with no matching
        /// member still passes through to SetDisplay.
        /// </summary>
        private void updateLogo()
        {
            Models model = (Models)data.ParamTable[ParameterManager.ParamMap.DSP_MODEL_NUM_RO].Value;
            logoConnected.SetDisplay(model);
        }

        /// <summary>
        /// Shows picUpdateIcon only when the device reports a parsable revision that is lower than
        /// the best available for its model, the access level is Factory, and a folder for a newer
        /// revision exists under PCData.updateDirectory. Separately, the first call after
        /// construction warns if the highest newer revision has no folder.
        /// </summary>
        private void updateUpdateIconVisibility()
        {
            SoftwareRevUpdateHierarchy detectedRev;
            // The numeric model parameter is converted to the string key that
            // fetchBestAvailableSoftware takes.
            string modelNumString = PCLogic.getModelStringFromInt(data.ParamTable[ParameterManager.ParamMap.DSP_MODEL_NUM_RO].Value);
            SoftwareRevHierarchy highestLogicRev = logic.fetchBestAvailableSoftware(modelNumString);

            // When parsing fails, TryParse leaves detectedRev at the enum's zero value, and the
            // revision list and comparisons below use that value.
            SoftwareRevUpdateHierarchy.TryParse(
                PCLogic.getRevStringFromInt(data.ParamTable[ParameterManager.ParamMap.DSP_SW_VER].Value),
                out detectedRev);

            //  Get list of all versions higher than the loaded version
            List<SoftwareRevHierarchy> revList = ((SoftwareRevHierarchy[])Enum.GetValues(typeof(SoftwareRevHierarchy))).Cast<SoftwareRevHierarchy>().
                Where(s => (int)s > (int)detectedRev).ToList();
            //  Visible if update is available
            if (detectedRev != SoftwareRevUpdateHierarchy.None &&
                (int)detectedRev < (int)highestLogicRev &&
                data.ParamTable[ParameterManager.ParamMap.PARAM_ACCESS_LEVEL_RO].Value == (int)ParamAccessLevel.Factory)
            {
                // revList holds the SoftwareRevHierarchy members whose integer is above
                // detectedRev's integer, compared by number across the two enums. Enum.GetValues
                // returns members in ascending value order, so the last entry is the highest.
                if (revList.Count > 0)
                {
                    //  check if a directory exists for the highest rev available
                    string updatePath = "";
                    // Walks from the highest revision down and stops at the first one with a
                    // folder. For example, with three newer revisions where only the middle one
                    // has a folder, the loop stops on the middle one. If none has a folder,
                    // updatePath ends as the lowest entry's name.
                    for (int i = revList.Count - 1; i >= 0; i--)
                    {
                        updatePath = revList[i].ToString();
                        if (Directory.Exists(PCData.updateDirectory + updatePath))
                        {
                            break;
                        }
                    }
                    //  show update is one exists, and isn't the same as detected rev
                    if (Directory.Exists(PCData.updateDirectory + updatePath) && !updatePath.Equals(detectedRev.ToString()))
                    {
                        // The folder is checked again because the loop can finish without finding
                        // one. The name is compared with detectedRev's so that a folder for the
                        // running revision does not count as an update.
                        this.picUpdateIcon.Visible = true;
                    }

                }
                else
                {
                    // No enum member is above the detected revision, so there is nothing to offer.
                    this.picUpdateIcon.Visible = false;
                }
            }
            else
            {
                // The revision is unknown, nothing newer is available for the model, or the access
                // level is not Factory.
                this.picUpdateIcon.Visible = false;
            }

            // Runs on the first connected pass after construction, whatever the access level and
            // whatever the icon outcome above.
            if (InitialCheckFlag)
            {
                // Cleared before the check, so the modal message box cannot come back on later
                // passes.
                InitialCheckFlag = false;
                //  check if files exist to allow firmware updates
                if (revList.Count > 0 && !Directory.Exists(PCData.updateDirectory + revList[revList.Count - 1]))
                {
                    // Only the highest newer revision's folder is checked; a folder for a lower
                    // revision does not suppress this warning.
                    MessageBox.Show("The latest PQconnect Firmware Rev:"+ revList[revList.Count - 1].ToString()+" PQC files were not found.\n\nContact EVDARIA if you require a firmware update. PQvision and PQconnect will still be functional if no action is done...",
                                    "Something went wrong",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }

            }
        }

        /// <summary>
        /// Closes a form only when the link is active and the form exists and is not disposed.
        /// Exceptions from Close are logged rather than thrown, so one failing form does not stop
        /// the calls that close the rest.
        /// </summary>
        private void RemoveOpenedForms(Form form)
        {
            try
            {
                if (data.IsCommActive() && form != null && !form.IsDisposed)
                {
                    form.Close();
                    Console.WriteLine("Form Closed");
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }
        /// <summary>
        /// Level seen on the last call. It is compared with the current level to decide whether the
        /// menus need rebuilding.
        /// </summary>
        private ParamAccessLevel PreviousAccessLevel;
        /// <summary>
        /// Starts true, so the first connected pass always rebuilds. updateGUI sets it again
        /// whenever the link drops or the table is unloaded.
        /// </summary>
        private bool accessElementsStale = true;
        /// <summary>
        /// Menu visibility is rebuilt only when the reported access level changes or the link
        /// has dropped since the last rebuild, not on every pass. Any other change made between
        /// rebuilds stays in place.
        /// </summary>
        private void updateParamAccessElements()
        {
            // The read-only access parameter selects one of three branches: User, Factory, or any
            // other value.
            ParamAccessLevel level = (ParamAccessLevel)data.ParamTable[ParameterManager.ParamMap.PARAM_ACCESS_LEVEL_RO].Value;
            if (level != this.PreviousAccessLevel || this.accessElementsStale)
            {
                // At User level, calibration, procedure, replacement and scaling controls are
                // hidden, while save and snapshot stay visible. The diagnostic, history and reset
                // items depend on the device's revision.
                if (level == ParamAccessLevel.User)
                {
                    this.mtsiProcedures.Visible = false;
                    this.mtsiCalibrate.Visible = false;
                    this.mtsiCalibratePre.Visible = false;
                    this.mtsiCalibratePCB.Visible = false;
                    this.mtsiFactorySettings.Checked = false;
                    this.mtsiDiagnostic.Visible = false;
                    historyToolStripMenuItem.Visible = false;

                    this.mtsiTechAccess.Checked = true;
                    this.mtsiSave.Visible = true;
                    this.mtsiSnapshot.Visible = true;


                    this.cbxPUScaling.Enabled = false;
                    this.cbxPUScaling.Visible = false;
                    this.mtsiPQconnectReplacement.Visible = false;

                    // The revision integer is formatted as text and parsed back into
                    // SoftwareRevHierarchy, so the threshold checks below compare the enum's
                    // underlying numbers.
                    string pParamAccessSWREV = PCLogic.getFormattedValue(data.ParamTable[ParameterManager.ParamMap.DSP_SW_VER].Value, DataCategory.Misc);
                    // Text that is not a member name is treated as below Rev1F, so the reset
                    // item stays hidden.
                    SoftwareRevHierarchy parsedSwRev;
                    if (!Enum.TryParse(pParamAccessSWREV, out parsedSwRev) || parsedSwRev < SoftwareRevHierarchy.Rev1F)
                    {
                        this.mtsiReset.Visible = false;
                    }
                    else
                    {
                        this.mtsiReset.Visible = true;
                    }

                    // Diagnostics and history were hidden above and are turned on only from Rev1O
                    // up, so an older or unparsable revision leaves them hidden.
                    SoftwareRevHierarchy softwareRevNumber;
                    if (Enum.TryParse(pParamAccessSWREV, out softwareRevNumber))
                    {
                        if (softwareRevNumber >= SoftwareRevHierarchy.Rev1O)
                        {
                            this.mtsiDiagnostic.Visible = true;
                            historyToolStripMenuItem.Visible = true;
                        }
                    }

                    // Test buttons are disabled at User level even though updateGUI enables the
                    // test group itself; at this level the group is reachable but its buttons are
                    // inert.
                    btnTestEnableBLE.Enabled = false;
                    btnTestDisableBLE.Enabled = false;
                    btnTestBoardCal.Enabled = false;
                    btnClearNoCal.Enabled = false;

                    //  custom visibility for TND Power since factory settings isn't necessary for TND units. 
                    if (data.ParamTable[ParameterManager.ParamMap.DSP_MODEL_NUM_RO].Value >= 200 && data.ParamTable[ParameterManager.ParamMap.DSP_MODEL_NUM_RO].Value < 300)    //  2xx = TND
                    {
                        // Shown for model numbers 200 through 299 inclusive; for example, 250
                        // shows it and 300 hides it.
                        this.mtsiUserCalibrate.Visible = true;
                    }
                    else
                    {
                        this.mtsiUserCalibrate.Visible = false;
                    }


                }
                else if (level == ParamAccessLevel.Factory)
                {
                    // At Factory level, calibration, procedures and scaling are available and the
                    // test buttons are enabled. Diagnostic, replacement and history items start
                    // hidden here and are turned on below by revision.
                    this.mtsiProcedures.Visible = true;
                    this.mtsiCalibrate.Visible = true;
                    this.mtsiCalibratePre.Visible = true;
                    this.mtsiCalibratePCB.Visible = true;
                    this.mtsiFactorySettings.Checked = true;
                    this.mtsiDiagnostic.Visible = false;
                    this.mtsiPQconnectReplacement.Visible = false;
                    historyToolStripMenuItem.Visible = false;

                    this.mtsiTechAccess.Checked = true;
                    this.mtsiSave.Visible = true;
                    this.mtsiSnapshot.Visible = true;

                    this.cbxPUScaling.Enabled = true;
                    this.cbxPUScaling.Visible = true;

                    string pParamAccessSWREV = PCLogic.getFormattedValue(data.ParamTable[ParameterManager.ParamMap.DSP_SW_VER].Value, DataCategory.Misc);
                    SoftwareRevHierarchy parsedSwRev;
                    // Same rule as the User branch: the reset item needs a parsable revision at or
                    // above Rev1F.
                    if (!Enum.TryParse(pParamAccessSWREV, out parsedSwRev) || parsedSwRev < SoftwareRevHierarchy.Rev1F)
                    {
                        this.mtsiReset.Visible = false;
                    }
                    else
                    {
                        this.mtsiReset.Visible = true;
                    }

                    SoftwareRevHierarchy softwareRevNumber;
                    if (Enum.TryParse(pParamAccessSWREV, out softwareRevNumber))
                    {
                        if (softwareRevNumber >= SoftwareRevHierarchy.Rev1O)
                        {
                            this.mtsiDiagnostic.Visible = true;
                            historyToolStripMenuItem.Visible = true;
                        }
                        // The replacement item has its own threshold, Rev1B, separate from the
                        // Rev1O check above; an unparsable revision keeps both hidden.
                        if (softwareRevNumber >= SoftwareRevHierarchy.Rev1B)
                        {
                            this.mtsiPQconnectReplacement.Visible = true;
                        }
                    }

                    btnTestEnableBLE.Enabled = true;
                    btnTestDisableBLE.Enabled = true;
                    btnTestBoardCal.Enabled = true;
                    btnClearNoCal.Enabled = true;

                    //  custom visibility for TND Power since factory settings isn't necessary for TND units.
                    if (data.ParamTable[ParameterManager.ParamMap.DSP_MODEL_NUM_RO].Value >= 200 && data.ParamTable[ParameterManager.ParamMap.DSP_MODEL_NUM_RO].Value < 300)    //  2xx = TND
                    {
                        // Same model range rule as the User branch, 200 through 299 inclusive.
                        this.mtsiUserCalibrate.Visible = true;
                    }
                    else
                    {
                        this.mtsiUserCalibrate.Visible = false;
                    }

                }
                else
                {
                    // Any other level hides every item that the two branches above can show and
                    // disables the test buttons, so nothing from a previous level stays visible.
                    this.mtsiProcedures.Visible = false;
                    this.mtsiCalibrate.Visible = false;
                    this.mtsiDiagnostic.Visible = false;
                    this.mtsiCalibratePre.Visible = false;
                    this.mtsiCalibratePCB.Visible = false;
                    this.mtsiFactorySettings.Checked = false;
                    this.mtsiUserCalibrate.Visible = false;
                    this.mtsiTechAccess.Checked = false;
                    this.mtsiSave.Visible = false;
                    this.mtsiReset.Visible = false;
                    this.cbxPUScaling.Visible = false;
                    this.cbxPUScaling.Enabled = false;
                    this.mtsiSnapshot.Visible = false;
                    this.mtsiPQconnectReplacement.Visible = false;
                    this.mtsiDiagnostic.Visible = false;
                    this.mtsiPQconnectReplacement.Visible = false;
                    historyToolStripMenuItem.Visible = false;

                    btnTestEnableBLE.Enabled = false;
                    btnTestDisableBLE.Enabled = false;
                    btnTestBoardCal.Enabled = false;
                    btnClearNoCal.Enabled = false;
                }
            }
            // The level is stored and the stale mark cleared on every call, including calls where
            // no rebuild ran, so the next rebuild happens only after a level change or a
            // disconnect.
            this.PreviousAccessLevel = (ParamAccessLevel)data.ParamTable[ParameterManager.ParamMap.PARAM_ACCESS_LEVEL_RO].Value;
            this.accessElementsStale = false;
        }

    }
}
