/*
 * Main window of the tool, which polls a filter controller and redraws itself from the parameters
 * that controller reports. The constructors build the data layer and the logic layer on top of it,
 * check that the required files are present, and start the background update worker. updateGUI
 * runs on each refresh. It rebuilds the port list when the available ports change, then either
 * fills the connected view or resets everything to the disconnected state. While connected, the
 * access level and firmware revision read from data.ParamTable decide which menu items and test
 * buttons are shown, and the contents of the update folder decide whether the update icon appears.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerLogic;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;

namespace PassiveControllerInterface
{
    public partial class FrmInterface : Form
    {
        /// <summary>
        /// Built once in the constructor around the same PCData instance that is held in data, so
        /// both refer to the same parameter table and port.
        /// </summary>
        private PCLogic logic;
        private PCData data;

        private static bool debug;

        private PicoScope.PicoScopeRepo scopeLogic;

        /// <summary>
        /// Created in the constructor before the background worker starts.
        /// </summary>
        private Gate backgroundLoopGate;

        private readonly double waveformTimeAxisInterval = 5.0;             // 5.0ms, or ~¼ cycle

        private readonly double waveformCurrentMinMax = 5.0;                // 5A

        private readonly int updateInterval = 100;                          // How MANY ms to wait before updating data
        /// <summary>
        /// Starts empty.
        /// </summary>
        private string CurrentModel = string.Empty;
        /// <summary>
        /// Sorted copy of the last port list shown in cbxPorts. Starts as an empty array, so the
        /// first poll that finds any port fills the combo box.
        /// </summary>
        private string[] portNames;

        /// <summary>
        /// Created once in the constructor and kept for the life of the window.
        /// </summary>
        private Enter_Password frmPassword;

        private ParameterList frmAdvanced;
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
        private static PCBCalibrationSelection PCBCalibrationSelection;
        private Calibrations.Unit.AutomaticFactoryCalibration frmAutomaticFactoryCalibration;
        private WaveformTypes currentDisplay;

        /// <summary>
        /// Set true in the constructor right after the charts are cleared. The form-closing block
        /// in updateGUI runs only while this is false.
        /// </summary>
        private bool flagIsUIClean;
        private bool flagBadSoftwareRev;
        /// <summary>
        /// While true, updateGUI disables Save, Reset, Tech Access, Factory Settings and Snapshot,
        /// even when the device is connected.
        /// </summary>
        private bool flagIsLoading;
        private static bool SaveSettingsUpdateFlag;

        // Values re-read from DSP after a PC timeout -> checks if Fault value has changed, and if so do another safety update
        private SoftwareRevUpdateHierarchy detectedRev;                     // Current software running on device
        /// <summary>
        /// Null means no fault code has been recorded yet. The constructor resets it to null.
        /// </summary>
        private UInt64? oldFaultCode = null;                                // Code indicating device hardware/software faults

        private const bool ignoreComTimeout = false;

        /// <summary>
        /// Static flag set by the constructor. The first update-icon check clears it, so the
        /// missing-firmware-files warning appears at most once per flag set.
        /// </summary>
        public static bool InitialCheckFlag = false;

        /// <summary>
        /// Gate that lets the automatic calibration hand-off in updateGUI run once. updateGUI
        /// clears it before its delay, so later refresh ticks do not start the hand-off again.
        /// </summary>
        private bool ConnectOnce = false;

        /// <summary>
        /// This field and the controls below are the designer-generated parts that
        /// InitializeComponent creates and lays out.
        /// </summary>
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
        private Label lblSerialNum;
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
        private ToolStripMenuItem mtsiAutoCalibrate;
        private ToolStripMenuItem mtsiCalibrateEng;
        private BackgroundWorker bwFactoryCalibration;

        public FrmInterface()
        {
            commonConstructor();
        }

        /// <summary>
        /// Opens with a given port preselected. commonConstructor contains no await, so it runs to
        /// completion before data.SetPort is reached and data is never null here.
        /// </summary>
        public FrmInterface(string port)
        {
            commonConstructor();
            data.SetPort(port);
            this.cbxPorts.Text = port;
        }

        /// <summary>
        /// Marked async but awaits nothing, so the whole method runs synchronously inside the
        /// constructor. An exception thrown here escapes as an async void exception rather than
        /// through the constructor.
        /// </summary>
        private async void commonConstructor()
        {
            // Must come before everything else, because cleanCharts, cbxPorts and bwUpdateTimer
            // are all designer controls that only exist after this call.
            InitializeComponent();
            data = new PCData();
            // logic takes data in its constructor, so data has to be created first.
            logic = new PCLogic(data);
            scopeLogic = new PicoScope.PicoScopeRepo();

            // Check for requried files to run application or its features
            StartupCheck();

            // Both static flags are reset here so a new window does not inherit an update or save
            // that is still marked in progress.
            UpdateInProgressFlag.flag = false;
            SaveParametersFlag.flag = false;
            backgroundLoopGate = new Gate();
            portNames = new string[0];
            oldFaultCode = null;

            // Charts are cleared and flagIsUIClean is set together, so the disconnected look and
            // the flag agree before the first refresh.
            cleanCharts();
            flagIsUIClean = true;
            flagBadSoftwareRev = false;
            flagIsLoading = false;

            ConnectOnce = false;
            frmPassword = new Enter_Password();

            // Arms the one-time firmware-files warning for the first connected refresh.
            InitialCheckFlag = true;

            // Starts the background loop last, after every field it reads has been initialised.
            bwUpdateTimer.RunWorkerAsync();
            Activate();
        }

        /// <summary>
        /// A true result from either layer means setup failed, and the process ends with exit code
        /// 0 after the user closes the message. Because || short-circuits, logic.StartupCheck is
        /// skipped when data.StartupCheck already returned true.
        /// </summary>
        private void StartupCheck()
        {
            if (data.StartupCheck() || logic.StartupCheck())
            {
                MessageBox.Show("Something went wrong during setup.\nPlease run the setup program.\n\nIf this error presists, please contact EVDARIA.", "Something went wrong", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Environment.Exit ends the whole process at once, not just this form.
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Updates the UI of the application.
        /// i.e. Line/Load basic meter readings, graphs, logos, etc.
        /// </summary>
        private async void updateGUI()
        {
            // The whole refresh sits in one try block, so any exception skips the rest of this
            // tick and is only written to the console. The next tick tries again.
            try
            {

                /** COM PORT UPDATING **/
                List<string> data_available_names = data.GetPortNames().ToList();
                // Sorting makes the comparison independent of the order the ports are reported in.
                // For example, COM3,COM1 and COM1,COM3 count as the same list, so the combo box is
                // not rebuilt.
                data_available_names.Sort();
                // SequenceEqual compares element by element. The combo box is rebuilt only when a
                // port appears, disappears or is renamed, which keeps the user's current selection
                // from being cleared on every tick.
                if (!data_available_names.SequenceEqual(portNames))
                {
                    // The list of ports may have changed, update the combo box
                    portNames = data_available_names.ToArray();

                    cbxPorts.Items.Clear();
                    foreach (string s in portNames)
                    {
                        cbxPorts.Items.Add(s);
                    }
                }

                /** MAIN GUI UPDATING **/
                if (data.IsCommActive() && data.isTableLoaded)  //If you are connected proceed
                {

                    // Update graphs
                    drawCharts();

                    // Update logo
                    updateLogo();

                    // Basic UI element updating
                    mtsiParams.Visible = true;
                    // Runs only when communication is active and the parameter table has loaded.
                    // Both are needed because the code below reads data.ParamTable directly.
                    tbxCommStatus.BackColor = Color.Green;
                    tbxCommStatus.Text = "CONNECTED";
                    mtsiFactorySettings.Visible = true;
                    mtsiTechAccess.Visible = true;
                    updateUpdateIconVisibility();
                    updateParamAccessElements();
                    gbxTestingMode.Enabled = true;

                    //Textboxes
                    updateTextBoxes();

                    //Status window (lower left corner)
                    updateStatusWindow();

                    /** MENU OPTION UPDATING **/
                    if (flagIsLoading == true)      // Disable most menu items while busy loading
                    {
                        // Busy state set by flagIsLoading. These items stay visible but greyed out
                        // until loading ends.
                        mtsiSave.Enabled = false;
                        mtsiReset.Enabled = false;
                        mtsiTechAccess.Enabled = false;
                        mtsiFactorySettings.Enabled = false;
                        mtsiSnapshot.Enabled = false;
                    }
                    else
                    {
                        mtsiSave.Enabled = true;
                        mtsiReset.Enabled = true;
                        mtsiTechAccess.Enabled = true;
                        mtsiFactorySettings.Enabled = true;
                        mtsiSnapshot.Enabled = true;
                    }

                    /** MISC LOGIC **/
                    /* primarily used to close forms */
                    if (data.IsCommActive() == true && flagIsLoading == false && flagIsUIClean == false)
                    {
                        // While the automatic factory calibration form is open, the main menu is
                        // locked and the other tool windows are closed, so nothing else changes
                        // parameters during calibration.
                        if (frmAutomaticFactoryCalibration != null && !frmAutomaticFactoryCalibration.IsDisposed)
                        {
                            // The hand-off runs only when ConnectOnce was set from outside this
                            // method.
                            if(ConnectOnce == true)
                            {
                                // Cleared before the delay. updateGUI is async void and keeps
                                // being called by the loop while this call waits, so clearing it
                                // first stops a second tick from starting another delay and
                                // hand-off.
                                ConnectOnce = false;
                                // Waits 5000 ms after the connection is seen before resuming
                                // calibration. In the meantime the rest of this method continues
                                // after the await on the UI context.
                                await Task.Delay(5000);
                                if (frmAutomaticFactoryCalibration != null && !frmAutomaticFactoryCalibration.IsDisposed && data.IsCommActive())
                                {
                                    await RunWorkerAsync();
                                }
                            }


                            // Each RemoveOpenedForms call closes its form only if it exists and is
                            // not disposed.
                            mtsiMenu.Enabled = false;
                            RemoveOpenedForms(frmKitCalibration);
                            RemoveOpenedForms(frmSettings);
                            RemoveOpenedForms(frmHistory);
                            RemoveOpenedForms(frmPQconnectReplacement);
                            RemoveOpenedForms(frmAdvanced);
                        }
                        else
                        {
                            // Re-enables the menu once the calibration form is gone, and only when
                            // it is currently disabled.
                            if (mtsiMenu.Enabled == false)
                            {
                                mtsiMenu.Enabled = true;
                            }
                        }
                    }

                    // The debug notice follows the control-mode parameter read from the device.
                    // Any value other than DEBUG hides it.
                    if (data.ParamTable[ParameterManager.ParamMap.SYS_CONTROL_MODE_RO].Value == (uint)SystemControlModes.DEBUG_FORCE_CLOSE)
                    {
                        txtDebugNotice.Visible = true;
                    }
                    else
                    {
                        txtDebugNotice.Visible = false;
                    }

                    // History refreshing in the data layer is enabled only while the history
                    // window is open and visible. Closing or hiding that window stops it on the
                    // next tick.
                    if(frmHistory != null && !frmHistory.IsDisposed && frmHistory.Visible)
                    {
                        data.setHistoryRefreshEnable();
                    }
                    else
                    {
                        data.clearHistoryRefreshEnable();
                    }
                }
                else
                {
                    // Disconnected or table not loaded: every connection-dependent item is hidden
                    // and the check marks are cleared, so nothing from the last session stays on
                    // screen. The automatic calibration is the exception: it opens only while no
                    // board is connected, and is handed the board once one connects.
                    cleanCharts();

                    logoConnected.SetDisplay(Models.Disconnected);

                    tbxCommStatus.BackColor = Color.Red;
                    tbxCommStatus.Text = "NO COM";
                    picUpdateIcon.Visible = false;
                    mtsiDiagnostic.Visible = false;
                    mtsiCalibrate.Visible = false;
                    mtsiAutoCalibrate.Visible = true;
                    mtsiCalibrateEng.Visible = false;
                    mtsiCalibratePCB.Visible = false;
                    // Unchecking here keeps the Factory Settings and Tech Access check marks from
                    // showing a level that is no longer known.
                    mtsiFactorySettings.Checked = false;
                    mtsiParams.Visible = false;
                    mtsiFactorySettings.Visible = false;
                    mtsiSnapshot.Visible = false;
                    mtsiTechAccess.Visible = false;
                    mtsiTechAccess.Checked = false;
                    mtsiSave.Visible = false;
                    mtsiReset.Visible = false;
                    // Forgets the level these items were set for, so that they are set again for
                    // the level read once the link is back.
                    PreviousAccessLevel = uint.MaxValue;
                    cbxPUScaling.Visible = false;
                    txtDebugNotice.Visible = false;
                    gbxTestingMode.Enabled = false;
                    lblSerialNum.Text = "";
                    // Stops history refreshing while there is no connection, whatever state the
                    // history window is in.
                    data.clearHistoryRefreshEnable();

                }
            }
            // Catch general problems in thread that can de-rail it.
            catch (Exception ex)
            {
                // Errors are only logged to the console, so the caller's loop keeps running after
                // a failed tick.
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
        }
        /// <summary>
        /// Contains no await, so it finishes synchronously and the returned task is already
        /// complete. Access is requested first, so the calibration form continues with level 2
        /// rights.
        /// </summary>
        private async Task RunWorkerAsync()
        {
            GetParameterAccess(2);                                              //Get lvl 2 password access
            frmAutomaticFactoryCalibration.ConnectPQconnect(data, logic);       //Continue the calibration by calling Calibration Form
        }

        /// <summary>
        /// Updates the application logo panel and link/no-link logo panel.
        /// </summary>
        private void updateLogo()
        {
            // Casts the raw model number straight to Models. In C# an undefined number also casts
            // without error and is passed on as is.
            Models modelNum = (Models)data.ParamTable[ParameterManager.ParamMap.DSP_MODEL_NUM_RO].Value;
            logoConnected.SetDisplay(modelNum);
        }


        /// <summary>
        /// Updates the visibility of the updater icon to indicate if a new software version is detected.
        /// </summary>
        private void updateUpdateIconVisibility()
        {
            // This local hides the field of the same name, so the detected revision worked out
            // here is never stored in the field.
            SoftwareRevUpdateHierarchy detectedRev;
            List<SoftwareRevHierarchy> list;

            string modelString = PCLogic.getModelStringFromInt(data.ParamTable[ParameterManager.ParamMap.DSP_MODEL_NUM_RO].Value);
            // The best available revision for this model comes from the logic layer and is used
            // only in the revision comparison below.
            SoftwareRevHierarchy bestAvailableRev = logic.fetchBestAvailableSoftware(modelString);

            // If the revision string is not a member of SoftwareRevUpdateHierarchy, TryParse sets
            // detectedRev to the enum's zero value and the return value is ignored.
            Enum.TryParse<SoftwareRevUpdateHierarchy>(PCLogic.getRevStringFromInt(data.ParamTable[ParameterManager.ParamMap.DSP_SW_VER].Value), out detectedRev);


            // Collects every SoftwareRevHierarchy value whose number is greater than the detected
            // revision's number. This compares two separate enums by their integers, so their
            // numbering must match. Enum.GetValues returns the values in ascending numeric order,
            // so the newest candidate ends up last.
            list = ((SoftwareRevHierarchy[])Enum.GetValues(typeof(SoftwareRevHierarchy))).Cast<SoftwareRevHierarchy>().Where(s => (int)s > (int)detectedRev).ToList();

            // The icon can appear only when the revision is known, a better revision exists for
            // this model, and the device reports Admin access. Every other case hides it.
            if ((detectedRev != SoftwareRevUpdateHierarchy.UNDEFINED                    // Undefined pass
                && (int)detectedRev < (int)bestAvailableRev                             // Revision check pass
                && data.ParamTable[ParameterManager.ParamMap.PARAM_ACCESS_LEVEL_RO].Value == (uint)ParamAccessLevel.Admin))  // Access level pass
            {
                // An empty list means the device already runs the newest revision in the enum.
                if (list.Count > 0)
                {
                    // Keeps the name of the last folder tried. If no folder exists, the loop ends
                    // with list[0] and the Directory.Exists check below fails, so the icon keeps
                    // whatever visibility it had before.
                    string directory_name = string.Empty;

                    // find latest rev string
                    for (int index = list.Count - 1; index >= 0; index--)
                    {
                        // Searches from the newest revision down. For example, with detected
                        // number 5 and candidates 6, 7 and 8, where only folders for 6 and 7
                        // exist, 8 is checked first and fails, then 7 matches and the loop stops.
                        directory_name = list[index].ToString();

                        // The folder path is the update directory joined directly to the
                        // revision's enum name.
                        if (Directory.Exists(PCData.updateDirectory + directory_name))
                        {
                            break;
                        }
                    }

                    // check if directory exists and is not the device's current software
                    if (Directory.Exists(PCData.updateDirectory + directory_name) && !directory_name.Equals(detectedRev.ToString()))
                    {
                        // Shown when a folder exists for a revision newer than the running one.
                        this.picUpdateIcon.Visible = true;
                    }
                }
                else
                {
                    this.picUpdateIcon.Visible = false;
                }
            }
            else
            {
                this.picUpdateIcon.Visible = false;
            }

            // at connection, after opening form, also ensure PQC files exist else throw warning
            if(InitialCheckFlag == true)
            {
                // Cleared before the check, so the warning is shown at most once even if the check
                // throws.
                InitialCheckFlag = false;
                // Warns when there is no folder for the newest revision above the running one. The
                // list is built regardless of access level, so this can warn for any user.
                if(list.Count > 0 && !Directory.Exists(PCData.updateDirectory + list[list.Count - 1]))
                {
                    MessageBox.Show("The latest PQconnect Firmware Rev:" + list[list.Count - 1].ToString() + " PQC files were not found.\n\nContact EVDARIA if you require a firmware update. PQvision and PQconnect will still be functional if no action is done...",
                        "Something went wrong",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }


        }

        /// <summary>
        /// Closes the given form only while communication is active and the form is still alive. A
        /// null or disposed form is ignored, and errors from Close are logged and swallowed.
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
            catch (Exception ex)
            {
                // Logged but not rethrown, so one failing form does not stop the others from being
                // closed in updateGUI.
                Console.WriteLine(ex.ToString());
            }

        }


        /// <summary>
        /// Updates elements (i.e. menu items) based on the user's access level and the software version that has been successfully loaded onto the board.
        /// </summary>
        uint PreviousAccessLevel;
        /// <summary>
        /// Reapplies the menu and button state only when the access level changes. Unchanged ticks
        /// do nothing. PreviousAccessLevel starts at 0, so the first call updates everything unless
        /// the level reads 0.
        /// </summary>
        private void updateParamAccessElements()
        {
            uint currentAccessLevel = (uint)data.ParamTable[ParameterManager.ParamMap.PARAM_ACCESS_LEVEL_RO].Value;

            // Update UI elements if the current access level is different
            if (currentAccessLevel != PreviousAccessLevel)
            {
                // Customer level shows Save, Snapshot and user calibration but hides the
                // calibration, procedure and replacement tools, and disables the test buttons.
                if (currentAccessLevel == (uint)ParamAccessLevel.Customer)
                {
                    mtsiProcedures.Visible = false;
                    mtsiCalibrate.Visible = false;
                    mtsiAutoCalibrate.Visible = false;
                    mtsiCalibrateEng.Visible = false;
                    mtsiCalibratePCB.Visible = false;
                    mtsiFactorySettings.Checked = false;
                    mtsiDiagnostic.Visible = false;
                    historyToolStripMenuItem.Visible = false;
                    mtsiTechAccess.Checked = true;
                    mtsiSave.Visible = true;
                    mtsiSnapshot.Visible = true;
                    cbxPUScaling.Enabled = false;
                    cbxPUScaling.Visible = false;
                    mtsiPQconnectReplacement.Visible = false;

                    // Only allow save option if the rev is high enough as some firmware is missing the needed features
                    string strSoftRev = PCLogic.getFormattedValue(data.ParamTable[ParameterManager.ParamMap.DSP_SW_VER].Value, DataCategory.VersionRev);

                    // A revision string that is not a member of SoftwareRevHierarchy hides Reset.
                    if (!Enum.TryParse(strSoftRev, out SoftwareRevHierarchy parsedRev) || (int)parsedRev < (int)SoftwareRevHierarchy.Ver_1_1_0)
                    {
                        mtsiReset.Visible = false;
                    }
                    else
                    {
                        mtsiReset.Visible = true;
                    }

                    // Only allow diagnostics and history view if the rev is high enough as some firmware is missing the needed features

                    if (Enum.TryParse(strSoftRev, out SoftwareRevHierarchy result))
                    {
                        // Relies on SoftwareRevHierarchy being numbered in release order. Below
                        // 2.5.0 these two items stay hidden, because this branch already hid them.
                        if (result >= SoftwareRevHierarchy.Ver_2_5_0)
                        {
                            mtsiDiagnostic.Visible = true;
                            historyToolStripMenuItem.Visible = true;
                        }
                    }

                    // Test-mode buttons stay disabled for customers. gbxTestingMode is enabled by
                    // updateGUI, but these buttons inside it stay off.
                    btnTestEnableBLE.Enabled = false;
                    btnTestDisableBLE.Enabled = false;
                    btnTestBoardCal.Enabled = false;
                    btnClearNoCal.Enabled = false;

                    mtsiUserCalibrate.Visible = true;
                }
                else if (currentAccessLevel == (uint)ParamAccessLevel.Admin)
                {
                    // Admin level shows every calibration entry, checks Factory Settings and Tech
                    // Access, and enables the per-unit scaling box and the test buttons.
                    mtsiProcedures.Visible = false;
                    mtsiAutoCalibrate.Visible = true;
                    mtsiCalibrate.Visible = true;
                    mtsiCalibrateEng.Visible = true;
                    mtsiCalibratePCB.Visible = true;
                    mtsiFactorySettings.Checked = true;
                    mtsiDiagnostic.Visible = false;
                    mtsiPQconnectReplacement.Visible = false;
                    historyToolStripMenuItem.Visible = false;
                    mtsiTechAccess.Checked = true;
                    mtsiSave.Visible = true;
                    mtsiSnapshot.Visible = true;
                    cbxPUScaling.Enabled = true;
                    cbxPUScaling.Visible = true;

                    // Only allow save option if the rev is high enough as some firmware is missing the needed features
                    string strSoftRev = PCLogic.getFormattedValue(data.ParamTable[ParameterManager.ParamMap.DSP_SW_VER].Value, DataCategory.VersionRev);

                    // Same check as in the customer branch: Reset is shown only from 1.1.0 on, and
                    // an unknown revision string hides it.
                    if (!Enum.TryParse(strSoftRev, out SoftwareRevHierarchy parsedRev) || (int)parsedRev < (int)SoftwareRevHierarchy.Ver_1_1_0)
                    {
                        mtsiReset.Visible = false;
                    }
                    else
                    {
                        mtsiReset.Visible = true;
                    }

                    // Only allow diagnostics and history view if the rev is high enough as some firmware is missing the needed features
                    if (Enum.TryParse(strSoftRev, out SoftwareRevHierarchy result))
                    {
                        if (result >= SoftwareRevHierarchy.Ver_2_5_0)
                        {
                            mtsiDiagnostic.Visible = true;
                            historyToolStripMenuItem.Visible = true;
                        }

                        // The replacement tool needs 2.0.0 or later, while diagnostics and history
                        // need 2.5.0. For example, a 2.1.0 device gets the replacement entry but
                        // not diagnostics.
                        if (result >= SoftwareRevHierarchy.Ver_2_0_0)
                        {
                            mtsiPQconnectReplacement.Visible = true;
                        }
                    }

                    btnTestEnableBLE.Enabled = true;
                    btnTestDisableBLE.Enabled = true;
                    btnTestBoardCal.Enabled = true;
                    btnClearNoCal.Enabled = true;

                    // User calibration is offered only for model numbers from UnitPowerQuality up
                    // to but not including PowerQuality, using the models' numeric order.
                    if (data.ParamTable[ParameterManager.ParamMap.DSP_MODEL_NUM_RO].Value >= (uint)Models.UnitPowerQuality
                        && data.ParamTable[ParameterManager.ParamMap.DSP_MODEL_NUM_RO].Value < (uint)Models.PowerQuality)
                    {
                        mtsiUserCalibrate.Visible = true;
                    }
                    else
                    {
                        mtsiUserCalibrate.Visible = false;
                    }
                }
                else
                {
                    // Every other level hides all privileged items, clears both check marks and
                    // disables the test buttons. mtsiDiagnostic is set twice with the same value.
                    mtsiProcedures.Visible = false;
                    mtsiDiagnostic.Visible = false;
                    mtsiCalibrate.Visible = false;
                    mtsiAutoCalibrate.Visible = false;
                    mtsiCalibrateEng.Visible = false;
                    mtsiCalibratePCB.Visible = false;
                    mtsiFactorySettings.Checked = false;
                    mtsiUserCalibrate.Visible = false;
                    mtsiTechAccess.Checked = false;
                    mtsiSave.Visible = false;
                    mtsiReset.Visible = false;
                    cbxPUScaling.Visible = false;
                    cbxPUScaling.Enabled = false;
                    mtsiSnapshot.Visible = false;
                    mtsiPQconnectReplacement.Visible = false;
                    mtsiDiagnostic.Visible = false;
                    historyToolStripMenuItem.Visible = false;

                    btnTestEnableBLE.Enabled = false;
                    btnTestDisableBLE.Enabled = false;
                    btnTestBoardCal.Enabled = false;
                    btnClearNoCal.Enabled = false;
                }
            }

            // Stored only after the branch has finished without throwing, so a failed update is
            // retried on the next tick. The value is read again from the table instead of reusing
            // currentAccessLevel.
            PreviousAccessLevel = (uint)data.ParamTable[ParameterManager.ParamMap.PARAM_ACCESS_LEVEL_RO].Value;

        }
    }
}
