namespace PassiveControllerInterface
{
    partial class FrmInterface
    {
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series8 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series9 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title3 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea4 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend4 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series10 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series11 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series12 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title4 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea5 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend5 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series13 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series14 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series15 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title5 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea6 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend6 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series16 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series17 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series18 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title6 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea7 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend7 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series19 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series20 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series21 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title7 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea8 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend8 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series22 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series23 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series24 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title8 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInterface));
            this.msMainMenu = new System.Windows.Forms.MenuStrip();
            this.mtsiMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.mtsiSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mtsiParams = new System.Windows.Forms.ToolStripMenuItem();
            this.mtsiCalibrate = new System.Windows.Forms.ToolStripMenuItem();
            this.mtsiAutoCalibrate = new System.Windows.Forms.ToolStripMenuItem();
            this.mtsiCalibrateEng = new System.Windows.Forms.ToolStripMenuItem();
            this.mtsiCalibratePCB = new System.Windows.Forms.ToolStripMenuItem();
            this.mtsiUserCalibrate = new System.Windows.Forms.ToolStripMenuItem();
            this.mtsiPQconnectReplacement = new System.Windows.Forms.ToolStripMenuItem();
            this.mtsiDiagnostic = new System.Windows.Forms.ToolStripMenuItem();
            this.historyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mtsiProcedures = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mtsiTechAccess = new System.Windows.Forms.ToolStripMenuItem();
            this.mtsiFactorySettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mtsiSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mtsiReset = new System.Windows.Forms.ToolStripMenuItem();
            this.mtsiSnapshot = new System.Windows.Forms.ToolStripMenuItem();
            this.pCBCalibrationProceduteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hGPWithPQConnectTestingProcedureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pQConnectNonStandardVoltageUnitCalProcedureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.automaticPQConnectPCBCalibrationProcedureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mtsiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mtsiManual = new System.Windows.Forms.ToolStripMenuItem();
            this.mtsiWebsite = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mtsiSupport = new System.Windows.Forms.ToolStripMenuItem();
            this.mtsiAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.gbxCommunication = new System.Windows.Forms.GroupBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.cbxPorts = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbxCommStatus = new System.Windows.Forms.TextBox();
            this.logoConnected = new PassiveControllerInterface.LogoCorral();
            this.gbxFaults = new System.Windows.Forms.GroupBox();
            this.flwFaults = new System.Windows.Forms.FlowLayoutPanel();
            this.gbxTestingMode = new System.Windows.Forms.GroupBox();
            this.btnTestEnableBLE = new System.Windows.Forms.Button();
            this.btnTestDisableBLE = new System.Windows.Forms.Button();
            this.btnClearNoCal = new System.Windows.Forms.Button();
            this.btnTestBoardCal = new System.Windows.Forms.Button();
            this.btnTestFactory = new System.Windows.Forms.Button();
            this.picPQCLogo = new System.Windows.Forms.PictureBox();
            this.lblSerialNum = new System.Windows.Forms.Label();
            this.txtDebugNotice = new PassiveControllerInterface.DebugDisplay();
            this.picEVDARIALogo = new System.Windows.Forms.PictureBox();
            this.gbxInfo = new System.Windows.Forms.GroupBox();
            this.pnlSummary = new System.Windows.Forms.Panel();
            this.SummaryTable = new System.Windows.Forms.TableLayoutPanel();
            this.FilterInfoTable = new System.Windows.Forms.TableLayoutPanel();
            this.label21 = new System.Windows.Forms.Label();
            this.txtRevision = new System.Windows.Forms.TextBox();
            this.picUpdateIcon = new System.Windows.Forms.PictureBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtLineVol = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.txtLineFreq = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.txtLineRot = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtTemp = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.FilterLineTable = new System.Windows.Forms.TableLayoutPanel();
            this.label11 = new System.Windows.Forms.Label();
            this.txtVALN = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtVAthdLN = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtVBLN = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtVBthdLN = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtVCLN = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtVCthdLN = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtIALN = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.txtIAthdLN = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtIBLN = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.txtIBthdLN = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtICLN = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.txtICthdLN = new System.Windows.Forms.TextBox();
            this.FilterLoadTable = new System.Windows.Forms.TableLayoutPanel();
            this.label24 = new System.Windows.Forms.Label();
            this.txtVALD = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.txtVAthdLD = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtVBLD = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.txtVBthdLD = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtVCLD = new System.Windows.Forms.TextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.txtVCthdLD = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txtIALD = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.txtIAthdLD = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.txtIBLD = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.txtIBthdLD = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.txtICLD = new System.Windows.Forms.TextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.txtICthdLD = new System.Windows.Forms.TextBox();
            this.FilterLoadPowerTable = new System.Windows.Forms.TableLayoutPanel();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.txtPAppLoad = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.txtPRealLoad = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.txtPReacLoad = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.txtPFLoad = new System.Windows.Forms.TextBox();
            this.SpectrumOptions = new System.Windows.Forms.TableLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.cbxContUpdate = new System.Windows.Forms.CheckBox();
            this.cbxFFTFromBoard = new System.Windows.Forms.CheckBox();
            this.cbxPUScaling = new System.Windows.Forms.CheckBox();
            this.tbcGraphs = new System.Windows.Forms.TabControl();
            this.tbpVLine = new System.Windows.Forms.TabPage();
            this.spcLineVoltage = new System.Windows.Forms.SplitContainer();
            this.chartLineVoltageWaveform = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartLineVoltageSpectrum = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label1 = new System.Windows.Forms.Label();
            this.trackBarLineVoltageSpectrumHarmonic = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.trackBarLineVoltageSpectrumMag = new System.Windows.Forms.TrackBar();
            this.tbpILine = new System.Windows.Forms.TabPage();
            this.spcLineCurrent = new System.Windows.Forms.SplitContainer();
            this.chartLineCurrentWaveform = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartLineCurrentSpectrum = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label3 = new System.Windows.Forms.Label();
            this.trackBarLineCurrentSpectrumHarmonic = new System.Windows.Forms.TrackBar();
            this.label4 = new System.Windows.Forms.Label();
            this.trackBarLineCurrentSpectrumMag = new System.Windows.Forms.TrackBar();
            this.tbpVLoad = new System.Windows.Forms.TabPage();
            this.spcLoadVoltage = new System.Windows.Forms.SplitContainer();
            this.chartLoadVoltageWaveform = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartLoadVoltageSpectrum = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label5 = new System.Windows.Forms.Label();
            this.trackBarLoadVoltageSpectrumHarmonic = new System.Windows.Forms.TrackBar();
            this.label6 = new System.Windows.Forms.Label();
            this.trackBarLoadVoltageSpectrumMag = new System.Windows.Forms.TrackBar();
            this.tbpILoad = new System.Windows.Forms.TabPage();
            this.spcLoadCurrent = new System.Windows.Forms.SplitContainer();
            this.chartLoadCurrentWaveform = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartLoadCurrentSpectrum = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label7 = new System.Windows.Forms.Label();
            this.trackBarLoadCurrentSpectrumHarmonic = new System.Windows.Forms.TrackBar();
            this.label8 = new System.Windows.Forms.Label();
            this.trackBarLoadCurrentSpectrumMag = new System.Windows.Forms.TrackBar();
            this.cmsSave = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSaveImage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveData = new System.Windows.Forms.ToolStripMenuItem();
            this.sfdChartSave = new System.Windows.Forms.SaveFileDialog();
            this.ttpInfo = new System.Windows.Forms.ToolTip(this.components);
            this.bwUpdateTimer = new System.ComponentModel.BackgroundWorker();
            this.bwUnlockParamAccess = new System.ComponentModel.BackgroundWorker();
            this.bwSaveSettings = new System.ComponentModel.BackgroundWorker();
            this.bwTakeSnapShot = new System.ComponentModel.BackgroundWorker();
            this.bwFirmwareUpdate = new System.ComponentModel.BackgroundWorker();
            this.bwFactoryCalibration = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.picPQCLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEVDARIALogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUpdateIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcLineVoltage)).BeginInit();
            this.spcLineVoltage.Panel1.SuspendLayout();
            this.spcLineVoltage.Panel2.SuspendLayout();
            this.spcLineVoltage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartLineVoltageWaveform)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartLineVoltageSpectrum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineVoltageSpectrumHarmonic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineVoltageSpectrumMag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcLineCurrent)).BeginInit();
            this.spcLineCurrent.Panel1.SuspendLayout();
            this.spcLineCurrent.Panel2.SuspendLayout();
            this.spcLineCurrent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartLineCurrentWaveform)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartLineCurrentSpectrum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineCurrentSpectrumHarmonic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineCurrentSpectrumMag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcLoadVoltage)).BeginInit();
            this.spcLoadVoltage.Panel1.SuspendLayout();
            this.spcLoadVoltage.Panel2.SuspendLayout();
            this.spcLoadVoltage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartLoadVoltageWaveform)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartLoadVoltageSpectrum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLoadVoltageSpectrumHarmonic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLoadVoltageSpectrumMag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcLoadCurrent)).BeginInit();
            this.spcLoadCurrent.Panel1.SuspendLayout();
            this.spcLoadCurrent.Panel2.SuspendLayout();
            this.spcLoadCurrent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartLoadCurrentWaveform)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartLoadCurrentSpectrum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLoadCurrentSpectrumHarmonic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLoadCurrentSpectrumMag)).BeginInit();
            this.msMainMenu.SuspendLayout();
            this.gbxCommunication.SuspendLayout();
            this.gbxFaults.SuspendLayout();
            this.flwFaults.SuspendLayout();
            this.gbxTestingMode.SuspendLayout();
            this.gbxInfo.SuspendLayout();
            this.pnlSummary.SuspendLayout();
            this.SummaryTable.SuspendLayout();
            this.FilterInfoTable.SuspendLayout();
            this.FilterLineTable.SuspendLayout();
            this.FilterLoadTable.SuspendLayout();
            this.FilterLoadPowerTable.SuspendLayout();
            this.SpectrumOptions.SuspendLayout();
            this.tbcGraphs.SuspendLayout();
            this.tbpVLine.SuspendLayout();
            this.tbpILine.SuspendLayout();
            this.tbpVLoad.SuspendLayout();
            this.tbpILoad.SuspendLayout();
            this.cmsSave.SuspendLayout();
            this.SuspendLayout();
            // 
            // msMainMenu
            // 
            this.msMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mtsiMenu,
            this.mtsiHelp});
            this.msMainMenu.Location = new System.Drawing.Point(0, 0);
            this.msMainMenu.Name = "msMainMenu";
            this.msMainMenu.Size = new System.Drawing.Size(1264, 24);
            this.msMainMenu.TabIndex = 0;
            // 
            // mtsiMenu
            // 
            this.mtsiMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mtsiSettings,
            this.mtsiParams,
            this.mtsiCalibrate,
            this.mtsiAutoCalibrate,
            this.mtsiCalibrateEng,
            this.mtsiCalibratePCB,
            this.mtsiUserCalibrate,
            this.mtsiPQconnectReplacement,
            this.mtsiDiagnostic,
            this.historyToolStripMenuItem,
            this.mtsiProcedures,
            this.toolStripSeparator1,
            this.mtsiTechAccess,
            this.mtsiFactorySettings,
            this.mtsiSave,
            this.mtsiReset,
            this.mtsiSnapshot});
            this.mtsiMenu.Name = "mtsiMenu";
            this.mtsiMenu.Text = "Menu";
            // 
            // mtsiSettings
            // 
            this.mtsiSettings.Name = "mtsiSettings";
            this.mtsiSettings.Text = "Settings";
            this.mtsiSettings.Click += new System.EventHandler(this.mtsiSettings_Click);
            // 
            // mtsiParams
            // 
            this.mtsiParams.Name = "mtsiParams";
            this.mtsiParams.Text = "Parameters";
            this.mtsiParams.Click += new System.EventHandler(this.mtsiParams_Click);
            // 
            // mtsiCalibrate
            // 
            this.mtsiCalibrate.Name = "mtsiCalibrate";
            this.mtsiCalibrate.Text = "Calibrate";
            this.mtsiCalibrate.Click += new System.EventHandler(this.mtsiCalibrate_Click);
            // 
            // mtsiAutoCalibrate
            // 
            this.mtsiAutoCalibrate.Name = "mtsiAutoCalibrate";
            this.mtsiAutoCalibrate.Text = "Automatic Calibration";
            this.mtsiAutoCalibrate.Click += new System.EventHandler(this.automaticCalibrationToolStripMenuItem_Click);
            // 
            // mtsiCalibrateEng
            // 
            this.mtsiCalibrateEng.Name = "mtsiCalibrateEng";
            this.mtsiCalibrateEng.Text = "Engineering Calibration";
            this.mtsiCalibrateEng.Click += new System.EventHandler(this.mtsiCalibrateEng_Click);
            // 
            // mtsiCalibratePCB
            // 
            this.mtsiCalibratePCB.Name = "mtsiCalibratePCB";
            this.mtsiCalibratePCB.Text = "PCB Calibration";
            this.mtsiCalibratePCB.Click += new System.EventHandler(this.mtsiCalibratePCB_Click);
            // 
            // mtsiUserCalibrate
            // 
            this.mtsiUserCalibrate.Name = "mtsiUserCalibrate";
            this.mtsiUserCalibrate.Text = "User Calibration";
            this.mtsiUserCalibrate.Visible = false;
            this.mtsiUserCalibrate.Click += new System.EventHandler(this.mtsiUserCalibrate_Click);
            // 
            // mtsiPQconnectReplacement
            // 
            this.mtsiPQconnectReplacement.Name = "mtsiPQconnectReplacement";
            this.mtsiPQconnectReplacement.Text = "PQconnect Replacement";
            this.mtsiPQconnectReplacement.Visible = false;
            this.mtsiPQconnectReplacement.Click += new System.EventHandler(this.PQconnectReplacementToolStripMenuItem_Click);
            // 
            // mtsiDiagnostic
            // 
            this.mtsiDiagnostic.Name = "mtsiDiagnostic";
            this.mtsiDiagnostic.Text = "Diagnostics";
            this.mtsiDiagnostic.Click += new System.EventHandler(this.mtsiDiagnostic_Click);
            // 
            // historyToolStripMenuItem
            // 
            this.historyToolStripMenuItem.Name = "historyToolStripMenuItem";
            this.historyToolStripMenuItem.Text = "History";
            this.historyToolStripMenuItem.Visible = false;
            this.historyToolStripMenuItem.Click += new System.EventHandler(this.mtsiHistory_Click);
            // 
            // mtsiProcedures
            // 
            this.mtsiProcedures.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pCBCalibrationProceduteToolStripMenuItem,
            this.hGPWithPQConnectTestingProcedureToolStripMenuItem,
            this.pQConnectNonStandardVoltageUnitCalProcedureToolStripMenuItem,
            this.automaticPQConnectPCBCalibrationProcedureToolStripMenuItem});
            this.mtsiProcedures.Name = "mtsiProcedures";
            this.mtsiProcedures.Text = "Procedures";
            this.mtsiProcedures.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // mtsiTechAccess
            // 
            this.mtsiTechAccess.Name = "mtsiTechAccess";
            this.mtsiTechAccess.Text = "Tech Access";
            this.mtsiTechAccess.Click += new System.EventHandler(this.mtsiTechAccess_Click);
            // 
            // mtsiFactorySettings
            // 
            this.mtsiFactorySettings.Name = "mtsiFactorySettings";
            this.mtsiFactorySettings.Text = "Factory Access";
            this.mtsiFactorySettings.Click += new System.EventHandler(this.factoryAccessToolStripMenuItem_Click);
            // 
            // mtsiSave
            // 
            this.mtsiSave.Name = "mtsiSave";
            this.mtsiSave.Text = "Save Settings";
            this.mtsiSave.Click += new System.EventHandler(this.mtsiSave_Click);
            // 
            // mtsiReset
            // 
            this.mtsiReset.Name = "mtsiReset";
            this.mtsiReset.Text = "Reset";
            this.mtsiReset.Click += new System.EventHandler(this.mtsiReset_Click);
            // 
            // mtsiSnapshot
            // 
            this.mtsiSnapshot.Name = "mtsiSnapshot";
            this.mtsiSnapshot.Text = "Diagnostic Snapshot";
            this.mtsiSnapshot.Click += new System.EventHandler(this.mtsiSnapshot_Click);
            // 
            // pCBCalibrationProceduteToolStripMenuItem
            // 
            this.pCBCalibrationProceduteToolStripMenuItem.Name = "pCBCalibrationProceduteToolStripMenuItem";
            this.pCBCalibrationProceduteToolStripMenuItem.Text = "PCB Calibration Procedure";
            this.pCBCalibrationProceduteToolStripMenuItem.Click += new System.EventHandler(this.pCBCalibrationProceduteToolStripMenuItem_Click);
            // 
            // hGPWithPQConnectTestingProcedureToolStripMenuItem
            // 
            this.hGPWithPQConnectTestingProcedureToolStripMenuItem.Name = "hGPWithPQConnectTestingProcedureToolStripMenuItem";
            this.hGPWithPQConnectTestingProcedureToolStripMenuItem.Text = "HGP with PQconnect Testing Procedure";
            this.hGPWithPQConnectTestingProcedureToolStripMenuItem.Click += new System.EventHandler(this.hGPWithPQConnectTestingProcedureToolStripMenuItem_Click);
            // 
            // pQConnectNonStandardVoltageUnitCalProcedureToolStripMenuItem
            // 
            this.pQConnectNonStandardVoltageUnitCalProcedureToolStripMenuItem.Name = "pQConnectNonStandardVoltageUnitCalProcedureToolStripMenuItem";
            this.pQConnectNonStandardVoltageUnitCalProcedureToolStripMenuItem.Text = "PQconnect Non-Standard Voltage Unit Cal Procedure";
            this.pQConnectNonStandardVoltageUnitCalProcedureToolStripMenuItem.Click += new System.EventHandler(this.pQConnectNonStandardVoltageUnitCalProcedureToolStripMenuItem_Click);
            // 
            // automaticPQConnectPCBCalibrationProcedureToolStripMenuItem
            // 
            this.automaticPQConnectPCBCalibrationProcedureToolStripMenuItem.Name = "automaticPQConnectPCBCalibrationProcedureToolStripMenuItem";
            this.automaticPQConnectPCBCalibrationProcedureToolStripMenuItem.Text = "Automatic PQconnect PCB Calibration Procedure";
            this.automaticPQConnectPCBCalibrationProcedureToolStripMenuItem.Click += new System.EventHandler(this.automaticPQConnectPCBCalibrationProcedureToolStripMenuItem_Click);
            // 
            // mtsiHelp
            // 
            this.mtsiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mtsiManual,
            this.mtsiWebsite,
            this.toolStripSeparator2,
            this.mtsiSupport,
            this.mtsiAbout});
            this.mtsiHelp.Name = "mtsiHelp";
            this.mtsiHelp.Text = "Help";
            // 
            // mtsiManual
            // 
            this.mtsiManual.Name = "mtsiManual";
            this.mtsiManual.Text = "Manual";
            this.mtsiManual.Click += new System.EventHandler(this.mtsiManual_Click);
            // 
            // mtsiWebsite
            // 
            this.mtsiWebsite.Name = "mtsiWebsite";
            this.mtsiWebsite.Text = "Website";
            this.mtsiWebsite.Click += new System.EventHandler(this.mtsiWebsite_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // mtsiSupport
            // 
            this.mtsiSupport.Name = "mtsiSupport";
            this.mtsiSupport.Text = "Support";
            this.mtsiSupport.Click += new System.EventHandler(this.mtsiSupport_Click);
            // 
            // mtsiAbout
            // 
            this.mtsiAbout.Name = "mtsiAbout";
            this.mtsiAbout.Text = "About";
            this.mtsiAbout.Click += new System.EventHandler(this.mtsiAbout_Click);
            // 
            // gbxCommunication
            // 
            this.gbxCommunication.Controls.Add(this.lblPort);
            this.gbxCommunication.Controls.Add(this.cbxPorts);
            this.gbxCommunication.Controls.Add(this.label9);
            this.gbxCommunication.Controls.Add(this.tbxCommStatus);
            this.gbxCommunication.Location = new System.Drawing.Point(12, 27);
            this.gbxCommunication.Name = "gbxCommunication";
            this.gbxCommunication.Size = new System.Drawing.Size(250, 75);
            this.gbxCommunication.TabIndex = 1;
            this.gbxCommunication.TabStop = false;
            this.gbxCommunication.Text = "Communication";
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(6, 22);
            this.lblPort.Name = "lblPort";
            this.lblPort.Text = "Port:";
            // 
            // cbxPorts
            // 
            this.cbxPorts.Location = new System.Drawing.Point(50, 19);
            this.cbxPorts.Name = "cbxPorts";
            this.cbxPorts.Size = new System.Drawing.Size(120, 21);
            this.cbxPorts.TabIndex = 0;
            this.cbxPorts.SelectedIndexChanged += new System.EventHandler(this.cbxPorts_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 49);
            this.label9.Name = "label9";
            this.label9.Text = "Status:";
            // 
            // tbxCommStatus
            // 
            this.tbxCommStatus.BackColor = System.Drawing.Color.Red;
            this.tbxCommStatus.ForeColor = System.Drawing.Color.White;
            this.tbxCommStatus.Location = new System.Drawing.Point(50, 46);
            this.tbxCommStatus.Name = "tbxCommStatus";
            this.tbxCommStatus.ReadOnly = true;
            this.tbxCommStatus.Size = new System.Drawing.Size(120, 20);
            this.tbxCommStatus.TabIndex = 1;
            this.tbxCommStatus.TabStop = false;
            this.tbxCommStatus.Text = "NO COM";
            this.tbxCommStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // logoConnected
            // 
            this.logoConnected.Location = new System.Drawing.Point(12, 108);
            this.logoConnected.Name = "logoConnected";
            this.logoConnected.Size = new System.Drawing.Size(250, 120);
            this.logoConnected.TabIndex = 2;
            // 
            // gbxFaults
            // 
            this.gbxFaults.Controls.Add(this.flwFaults);
            this.gbxFaults.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.gbxFaults.Location = new System.Drawing.Point(12, 234);
            this.gbxFaults.Name = "gbxFaults";
            this.gbxFaults.Size = new System.Drawing.Size(250, 345);
            this.gbxFaults.TabIndex = 3;
            this.gbxFaults.TabStop = false;
            this.gbxFaults.Text = "Status";
            // 
            // flwFaults
            // 
            this.flwFaults.AutoScroll = true;
            this.flwFaults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flwFaults.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flwFaults.Name = "flwFaults";
            this.flwFaults.TabIndex = 0;
            this.flwFaults.WrapContents = false;
            // 
            // gbxTestingMode
            // 
            this.gbxTestingMode.Controls.Add(this.btnTestEnableBLE);
            this.gbxTestingMode.Controls.Add(this.btnTestDisableBLE);
            this.gbxTestingMode.Controls.Add(this.btnClearNoCal);
            this.gbxTestingMode.Controls.Add(this.btnTestBoardCal);
            this.gbxTestingMode.Controls.Add(this.btnTestFactory);
            this.gbxTestingMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbxTestingMode.Location = new System.Drawing.Point(12, 585);
            this.gbxTestingMode.Name = "gbxTestingMode";
            this.gbxTestingMode.Size = new System.Drawing.Size(250, 110);
            this.gbxTestingMode.TabIndex = 4;
            this.gbxTestingMode.TabStop = false;
            this.gbxTestingMode.Text = "Testing Mode";
            // 
            // btnTestEnableBLE
            // 
            this.btnTestEnableBLE.Enabled = false;
            this.btnTestEnableBLE.Location = new System.Drawing.Point(6, 19);
            this.btnTestEnableBLE.Name = "btnTestEnableBLE";
            this.btnTestEnableBLE.Size = new System.Drawing.Size(115, 23);
            this.btnTestEnableBLE.TabIndex = 0;
            this.btnTestEnableBLE.Text = "Enable BLE";
            this.btnTestEnableBLE.Click += new System.EventHandler(this.btnTestEnableBLE_Click);
            // 
            // btnTestDisableBLE
            // 
            this.btnTestDisableBLE.Enabled = false;
            this.btnTestDisableBLE.Location = new System.Drawing.Point(126, 19);
            this.btnTestDisableBLE.Name = "btnTestDisableBLE";
            this.btnTestDisableBLE.Size = new System.Drawing.Size(115, 23);
            this.btnTestDisableBLE.TabIndex = 1;
            this.btnTestDisableBLE.Text = "Disable BLE";
            this.btnTestDisableBLE.Click += new System.EventHandler(this.btnTestDisableBLE_Click);
            // 
            // btnClearNoCal
            // 
            this.btnClearNoCal.Enabled = false;
            this.btnClearNoCal.Location = new System.Drawing.Point(6, 48);
            this.btnClearNoCal.Name = "btnClearNoCal";
            this.btnClearNoCal.Size = new System.Drawing.Size(115, 23);
            this.btnClearNoCal.TabIndex = 2;
            this.btnClearNoCal.Text = "Clear No Cal";
            this.btnClearNoCal.Click += new System.EventHandler(this.btnClearNoCal_Click);
            // 
            // btnTestBoardCal
            // 
            this.btnTestBoardCal.Enabled = false;
            this.btnTestBoardCal.Location = new System.Drawing.Point(126, 48);
            this.btnTestBoardCal.Name = "btnTestBoardCal";
            this.btnTestBoardCal.Size = new System.Drawing.Size(115, 23);
            this.btnTestBoardCal.TabIndex = 3;
            this.btnTestBoardCal.Text = "Board Cal";
            this.btnTestBoardCal.Visible = false;
            // 
            // btnTestFactory
            // 
            this.btnTestFactory.Location = new System.Drawing.Point(6, 77);
            this.btnTestFactory.Name = "btnTestFactory";
            this.btnTestFactory.Size = new System.Drawing.Size(115, 23);
            this.btnTestFactory.TabIndex = 4;
            this.btnTestFactory.Text = "Factory";
            this.btnTestFactory.Visible = false;
            // 
            // picPQCLogo
            // 
            this.picPQCLogo.Image = global::PassiveControllerInterface.Properties.Resources.pq_connect_logo;
            this.picPQCLogo.Location = new System.Drawing.Point(270, 27);
            this.picPQCLogo.Name = "picPQCLogo";
            this.picPQCLogo.Size = new System.Drawing.Size(200, 60);
            this.picPQCLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPQCLogo.TabIndex = 5;
            this.picPQCLogo.TabStop = false;
            // 
            // lblSerialNum
            // 
            this.lblSerialNum.AutoSize = true;
            this.lblSerialNum.Location = new System.Drawing.Point(480, 50);
            this.lblSerialNum.Name = "lblSerialNum";
            this.lblSerialNum.Size = new System.Drawing.Size(0, 13);
            // 
            // txtDebugNotice
            // 
            this.txtDebugNotice.Location = new System.Drawing.Point(760, 42);
            this.txtDebugNotice.Name = "txtDebugNotice";
            this.txtDebugNotice.Size = new System.Drawing.Size(200, 30);
            this.txtDebugNotice.TabIndex = 6;
            this.txtDebugNotice.Visible = false;
            // 
            // picEVDARIALogo
            // 
            this.picEVDARIALogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picEVDARIALogo.Image = global::PassiveControllerInterface.Properties.Resources.EVDARIA_logo_40_;
            this.picEVDARIALogo.Location = new System.Drawing.Point(1052, 27);
            this.picEVDARIALogo.Name = "picEVDARIALogo";
            this.picEVDARIALogo.Size = new System.Drawing.Size(200, 60);
            this.picEVDARIALogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picEVDARIALogo.TabIndex = 7;
            this.picEVDARIALogo.TabStop = false;
            // 
            // gbxInfo
            // 
            this.gbxInfo.Controls.Add(this.pnlSummary);
            this.gbxInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxInfo.Location = new System.Drawing.Point(270, 90);
            this.gbxInfo.Name = "gbxInfo";
            this.gbxInfo.Size = new System.Drawing.Size(982, 200);
            this.gbxInfo.TabIndex = 8;
            this.gbxInfo.TabStop = false;
            this.gbxInfo.Text = "Readings";
            // 
            // pnlSummary
            // 
            this.pnlSummary.Controls.Add(this.SummaryTable);
            this.pnlSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSummary.Name = "pnlSummary";
            this.pnlSummary.TabIndex = 0;
            // 
            // SummaryTable
            // 
            this.SummaryTable.ColumnCount = 4;
            this.SummaryTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22F));
            this.SummaryTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.SummaryTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.SummaryTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18F));
            this.SummaryTable.Controls.Add(this.FilterInfoTable, 0, 0);
            this.SummaryTable.Controls.Add(this.FilterLineTable, 1, 0);
            this.SummaryTable.Controls.Add(this.FilterLoadTable, 2, 0);
            this.SummaryTable.Controls.Add(this.FilterLoadPowerTable, 3, 0);
            this.SummaryTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SummaryTable.Name = "SummaryTable";
            this.SummaryTable.RowCount = 1;
            this.SummaryTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100.0F));
            this.SummaryTable.TabIndex = 0;
            // 
            // FilterInfoTable
            // 
            this.FilterInfoTable.ColumnCount = 3;
            this.FilterInfoTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.FilterInfoTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.FilterInfoTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.FilterInfoTable.Controls.Add(this.label21, 0, 0);
            this.FilterInfoTable.Controls.Add(this.txtRevision, 1, 0);
            this.FilterInfoTable.Controls.Add(this.picUpdateIcon, 2, 0);
            this.FilterInfoTable.Controls.Add(this.label22, 0, 1);
            this.FilterInfoTable.Controls.Add(this.txtLineVol, 1, 1);
            this.FilterInfoTable.Controls.Add(this.label34, 2, 1);
            this.FilterInfoTable.Controls.Add(this.label29, 0, 2);
            this.FilterInfoTable.Controls.Add(this.txtLineFreq, 1, 2);
            this.FilterInfoTable.Controls.Add(this.label38, 2, 2);
            this.FilterInfoTable.Controls.Add(this.label30, 0, 3);
            this.FilterInfoTable.Controls.Add(this.txtLineRot, 1, 3);
            this.FilterInfoTable.Controls.Add(this.label31, 0, 4);
            this.FilterInfoTable.Controls.Add(this.txtTemp, 1, 4);
            this.FilterInfoTable.Controls.Add(this.label39, 2, 4);
            this.FilterInfoTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FilterInfoTable.Name = "FilterInfoTable";
            this.FilterInfoTable.RowCount = 5;
            this.FilterInfoTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.FilterInfoTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.FilterInfoTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.FilterInfoTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.FilterInfoTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.FilterInfoTable.TabIndex = 0;
            // 
            // label21
            // 
            this.label21.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label21.AutoSize = true;
            this.label21.Name = "label21";
            this.label21.Text = "Revision";
            // 
            // txtRevision
            // 
            this.txtRevision.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRevision.Name = "txtRevision";
            this.txtRevision.ReadOnly = true;
            this.txtRevision.TabIndex = 0;
            this.txtRevision.TabStop = false;
            this.txtRevision.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtRevision_MouseDown);
            // 
            // picUpdateIcon
            // 
            this.picUpdateIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picUpdateIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picUpdateIcon.Image = ((System.Drawing.Image)(resources.GetObject("picUpdateIcon.Image")));
            this.picUpdateIcon.Name = "picUpdateIcon";
            this.picUpdateIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picUpdateIcon.TabIndex = 5;
            this.picUpdateIcon.TabStop = false;
            this.picUpdateIcon.Visible = false;
            this.picUpdateIcon.Click += new System.EventHandler(this.picUpdateIcon_ClickAsync);
            // 
            // label22
            // 
            this.label22.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label22.AutoSize = true;
            this.label22.Name = "label22";
            this.label22.Text = "Line Voltage";
            // 
            // txtLineVol
            // 
            this.txtLineVol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLineVol.Name = "txtLineVol";
            this.txtLineVol.ReadOnly = true;
            this.txtLineVol.TabIndex = 1;
            this.txtLineVol.TabStop = false;
            // 
            // label34
            // 
            this.label34.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label34.AutoSize = true;
            this.label34.Name = "label34";
            this.label34.Text = "V";
            // 
            // label29
            // 
            this.label29.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label29.AutoSize = true;
            this.label29.Name = "label29";
            this.label29.Text = "Frequency";
            // 
            // txtLineFreq
            // 
            this.txtLineFreq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLineFreq.Name = "txtLineFreq";
            this.txtLineFreq.ReadOnly = true;
            this.txtLineFreq.TabIndex = 2;
            this.txtLineFreq.TabStop = false;
            // 
            // label38
            // 
            this.label38.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label38.AutoSize = true;
            this.label38.Name = "label38";
            this.label38.Text = "Hz";
            // 
            // label30
            // 
            this.label30.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label30.AutoSize = true;
            this.label30.Name = "label30";
            this.label30.Text = "Rotation";
            // 
            // txtLineRot
            // 
            this.txtLineRot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLineRot.Name = "txtLineRot";
            this.txtLineRot.ReadOnly = true;
            this.txtLineRot.TabIndex = 3;
            this.txtLineRot.TabStop = false;
            // 
            // label31
            // 
            this.label31.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label31.AutoSize = true;
            this.label31.Name = "label31";
            this.label31.Text = "Temperature";
            // 
            // txtTemp
            // 
            this.txtTemp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTemp.Name = "txtTemp";
            this.txtTemp.ReadOnly = true;
            this.txtTemp.TabIndex = 4;
            this.txtTemp.TabStop = false;
            // 
            // label39
            // 
            this.label39.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label39.AutoSize = true;
            this.label39.Name = "label39";
            this.label39.Text = "°C";
            // 
            // FilterLineTable
            // 
            this.FilterLineTable.ColumnCount = 4;
            this.FilterLineTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32F));
            this.FilterLineTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18F));
            this.FilterLineTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32F));
            this.FilterLineTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18F));
            this.FilterLineTable.Controls.Add(this.label11, 0, 0);
            this.FilterLineTable.Controls.Add(this.txtVALN, 1, 0);
            this.FilterLineTable.Controls.Add(this.label17, 2, 0);
            this.FilterLineTable.Controls.Add(this.txtVAthdLN, 3, 0);
            this.FilterLineTable.Controls.Add(this.label12, 0, 1);
            this.FilterLineTable.Controls.Add(this.txtVBLN, 1, 1);
            this.FilterLineTable.Controls.Add(this.label19, 2, 1);
            this.FilterLineTable.Controls.Add(this.txtVBthdLN, 3, 1);
            this.FilterLineTable.Controls.Add(this.label13, 0, 2);
            this.FilterLineTable.Controls.Add(this.txtVCLN, 1, 2);
            this.FilterLineTable.Controls.Add(this.label20, 2, 2);
            this.FilterLineTable.Controls.Add(this.txtVCthdLN, 3, 2);
            this.FilterLineTable.Controls.Add(this.label14, 0, 3);
            this.FilterLineTable.Controls.Add(this.txtIALN, 1, 3);
            this.FilterLineTable.Controls.Add(this.label49, 2, 3);
            this.FilterLineTable.Controls.Add(this.txtIAthdLN, 3, 3);
            this.FilterLineTable.Controls.Add(this.label15, 0, 4);
            this.FilterLineTable.Controls.Add(this.txtIBLN, 1, 4);
            this.FilterLineTable.Controls.Add(this.label50, 2, 4);
            this.FilterLineTable.Controls.Add(this.txtIBthdLN, 3, 4);
            this.FilterLineTable.Controls.Add(this.label16, 0, 5);
            this.FilterLineTable.Controls.Add(this.txtICLN, 1, 5);
            this.FilterLineTable.Controls.Add(this.label51, 2, 5);
            this.FilterLineTable.Controls.Add(this.txtICthdLN, 3, 5);
            this.FilterLineTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FilterLineTable.Name = "FilterLineTable";
            this.FilterLineTable.RowCount = 6;
            this.FilterLineTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.FilterLineTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.FilterLineTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.FilterLineTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.FilterLineTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.FilterLineTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.FilterLineTable.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label11.AutoSize = true;
            this.label11.Name = "label11";
            this.label11.Text = "Line Vab (V)";
            // 
            // txtVALN
            // 
            this.txtVALN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtVALN.Name = "txtVALN";
            this.txtVALN.ReadOnly = true;
            this.txtVALN.TabIndex = 0;
            this.txtVALN.TabStop = false;
            // 
            // label17
            // 
            this.label17.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label17.AutoSize = true;
            this.label17.Name = "label17";
            this.label17.Text = "THD (%)";
            // 
            // txtVAthdLN
            // 
            this.txtVAthdLN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtVAthdLN.Name = "txtVAthdLN";
            this.txtVAthdLN.ReadOnly = true;
            this.txtVAthdLN.TabIndex = 1;
            this.txtVAthdLN.TabStop = false;
            // 
            // label12
            // 
            this.label12.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label12.AutoSize = true;
            this.label12.Name = "label12";
            this.label12.Text = "Line Vbc (V)";
            // 
            // txtVBLN
            // 
            this.txtVBLN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtVBLN.Name = "txtVBLN";
            this.txtVBLN.ReadOnly = true;
            this.txtVBLN.TabIndex = 2;
            this.txtVBLN.TabStop = false;
            // 
            // label19
            // 
            this.label19.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label19.AutoSize = true;
            this.label19.Name = "label19";
            this.label19.Text = "THD (%)";
            // 
            // txtVBthdLN
            // 
            this.txtVBthdLN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtVBthdLN.Name = "txtVBthdLN";
            this.txtVBthdLN.ReadOnly = true;
            this.txtVBthdLN.TabIndex = 3;
            this.txtVBthdLN.TabStop = false;
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label13.AutoSize = true;
            this.label13.Name = "label13";
            this.label13.Text = "Line Vca (V)";
            // 
            // txtVCLN
            // 
            this.txtVCLN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtVCLN.Name = "txtVCLN";
            this.txtVCLN.ReadOnly = true;
            this.txtVCLN.TabIndex = 4;
            this.txtVCLN.TabStop = false;
            // 
            // label20
            // 
            this.label20.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label20.AutoSize = true;
            this.label20.Name = "label20";
            this.label20.Text = "THD (%)";
            // 
            // txtVCthdLN
            // 
            this.txtVCthdLN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtVCthdLN.Name = "txtVCthdLN";
            this.txtVCthdLN.ReadOnly = true;
            this.txtVCthdLN.TabIndex = 5;
            this.txtVCthdLN.TabStop = false;
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label14.AutoSize = true;
            this.label14.Name = "label14";
            this.label14.Text = "Line Ia (A)";
            // 
            // txtIALN
            // 
            this.txtIALN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtIALN.Name = "txtIALN";
            this.txtIALN.ReadOnly = true;
            this.txtIALN.TabIndex = 6;
            this.txtIALN.TabStop = false;
            // 
            // label49
            // 
            this.label49.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label49.AutoSize = true;
            this.label49.Name = "label49";
            this.label49.Text = "THD (%)";
            // 
            // txtIAthdLN
            // 
            this.txtIAthdLN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtIAthdLN.Name = "txtIAthdLN";
            this.txtIAthdLN.ReadOnly = true;
            this.txtIAthdLN.TabIndex = 7;
            this.txtIAthdLN.TabStop = false;
            // 
            // label15
            // 
            this.label15.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label15.AutoSize = true;
            this.label15.Name = "label15";
            this.label15.Text = "Line Ib (A)";
            // 
            // txtIBLN
            // 
            this.txtIBLN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtIBLN.Name = "txtIBLN";
            this.txtIBLN.ReadOnly = true;
            this.txtIBLN.TabIndex = 8;
            this.txtIBLN.TabStop = false;
            // 
            // label50
            // 
            this.label50.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label50.AutoSize = true;
            this.label50.Name = "label50";
            this.label50.Text = "THD (%)";
            // 
            // txtIBthdLN
            // 
            this.txtIBthdLN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtIBthdLN.Name = "txtIBthdLN";
            this.txtIBthdLN.ReadOnly = true;
            this.txtIBthdLN.TabIndex = 9;
            this.txtIBthdLN.TabStop = false;
            // 
            // label16
            // 
            this.label16.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label16.AutoSize = true;
            this.label16.Name = "label16";
            this.label16.Text = "Line Ic (A)";
            // 
            // txtICLN
            // 
            this.txtICLN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtICLN.Name = "txtICLN";
            this.txtICLN.ReadOnly = true;
            this.txtICLN.TabIndex = 10;
            this.txtICLN.TabStop = false;
            // 
            // label51
            // 
            this.label51.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label51.AutoSize = true;
            this.label51.Name = "label51";
            this.label51.Text = "THD (%)";
            // 
            // txtICthdLN
            // 
            this.txtICthdLN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtICthdLN.Name = "txtICthdLN";
            this.txtICthdLN.ReadOnly = true;
            this.txtICthdLN.TabIndex = 11;
            this.txtICthdLN.TabStop = false;
            // 
            // FilterLoadTable
            // 
            this.FilterLoadTable.ColumnCount = 4;
            this.FilterLoadTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32F));
            this.FilterLoadTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18F));
            this.FilterLoadTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 32F));
            this.FilterLoadTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18F));
            this.FilterLoadTable.Controls.Add(this.label24, 0, 0);
            this.FilterLoadTable.Controls.Add(this.txtVALD, 1, 0);
            this.FilterLoadTable.Controls.Add(this.label42, 2, 0);
            this.FilterLoadTable.Controls.Add(this.txtVAthdLD, 3, 0);
            this.FilterLoadTable.Controls.Add(this.label25, 0, 1);
            this.FilterLoadTable.Controls.Add(this.txtVBLD, 1, 1);
            this.FilterLoadTable.Controls.Add(this.label52, 2, 1);
            this.FilterLoadTable.Controls.Add(this.txtVBthdLD, 3, 1);
            this.FilterLoadTable.Controls.Add(this.label26, 0, 2);
            this.FilterLoadTable.Controls.Add(this.txtVCLD, 1, 2);
            this.FilterLoadTable.Controls.Add(this.label55, 2, 2);
            this.FilterLoadTable.Controls.Add(this.txtVCthdLD, 3, 2);
            this.FilterLoadTable.Controls.Add(this.label27, 0, 3);
            this.FilterLoadTable.Controls.Add(this.txtIALD, 1, 3);
            this.FilterLoadTable.Controls.Add(this.label56, 2, 3);
            this.FilterLoadTable.Controls.Add(this.txtIAthdLD, 3, 3);
            this.FilterLoadTable.Controls.Add(this.label28, 0, 4);
            this.FilterLoadTable.Controls.Add(this.txtIBLD, 1, 4);
            this.FilterLoadTable.Controls.Add(this.label57, 2, 4);
            this.FilterLoadTable.Controls.Add(this.txtIBthdLD, 3, 4);
            this.FilterLoadTable.Controls.Add(this.label41, 0, 5);
            this.FilterLoadTable.Controls.Add(this.txtICLD, 1, 5);
            this.FilterLoadTable.Controls.Add(this.label58, 2, 5);
            this.FilterLoadTable.Controls.Add(this.txtICthdLD, 3, 5);
            this.FilterLoadTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FilterLoadTable.Name = "FilterLoadTable";
            this.FilterLoadTable.RowCount = 6;
            this.FilterLoadTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.FilterLoadTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.FilterLoadTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.FilterLoadTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.FilterLoadTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.FilterLoadTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.67F));
            this.FilterLoadTable.TabIndex = 2;
            // 
            // label24
            // 
            this.label24.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label24.AutoSize = true;
            this.label24.Name = "label24";
            this.label24.Text = "Load Vab (V)";
            // 
            // txtVALD
            // 
            this.txtVALD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtVALD.Name = "txtVALD";
            this.txtVALD.ReadOnly = true;
            this.txtVALD.TabIndex = 0;
            this.txtVALD.TabStop = false;
            // 
            // label42
            // 
            this.label42.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label42.AutoSize = true;
            this.label42.Name = "label42";
            this.label42.Text = "THD (%)";
            // 
            // txtVAthdLD
            // 
            this.txtVAthdLD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtVAthdLD.Name = "txtVAthdLD";
            this.txtVAthdLD.ReadOnly = true;
            this.txtVAthdLD.TabIndex = 1;
            this.txtVAthdLD.TabStop = false;
            // 
            // label25
            // 
            this.label25.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label25.AutoSize = true;
            this.label25.Name = "label25";
            this.label25.Text = "Load Vbc (V)";
            // 
            // txtVBLD
            // 
            this.txtVBLD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtVBLD.Name = "txtVBLD";
            this.txtVBLD.ReadOnly = true;
            this.txtVBLD.TabIndex = 2;
            this.txtVBLD.TabStop = false;
            // 
            // label52
            // 
            this.label52.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label52.AutoSize = true;
            this.label52.Name = "label52";
            this.label52.Text = "THD (%)";
            // 
            // txtVBthdLD
            // 
            this.txtVBthdLD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtVBthdLD.Name = "txtVBthdLD";
            this.txtVBthdLD.ReadOnly = true;
            this.txtVBthdLD.TabIndex = 3;
            this.txtVBthdLD.TabStop = false;
            // 
            // label26
            // 
            this.label26.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label26.AutoSize = true;
            this.label26.Name = "label26";
            this.label26.Text = "Load Vca (V)";
            // 
            // txtVCLD
            // 
            this.txtVCLD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtVCLD.Name = "txtVCLD";
            this.txtVCLD.ReadOnly = true;
            this.txtVCLD.TabIndex = 4;
            this.txtVCLD.TabStop = false;
            // 
            // label55
            // 
            this.label55.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label55.AutoSize = true;
            this.label55.Name = "label55";
            this.label55.Text = "THD (%)";
            // 
            // txtVCthdLD
            // 
            this.txtVCthdLD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtVCthdLD.Name = "txtVCthdLD";
            this.txtVCthdLD.ReadOnly = true;
            this.txtVCthdLD.TabIndex = 5;
            this.txtVCthdLD.TabStop = false;
            // 
            // label27
            // 
            this.label27.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label27.AutoSize = true;
            this.label27.Name = "label27";
            this.label27.Text = "Load Ia (A)";
            // 
            // txtIALD
            // 
            this.txtIALD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtIALD.Name = "txtIALD";
            this.txtIALD.ReadOnly = true;
            this.txtIALD.TabIndex = 6;
            this.txtIALD.TabStop = false;
            // 
            // label56
            // 
            this.label56.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label56.AutoSize = true;
            this.label56.Name = "label56";
            this.label56.Text = "THD (%)";
            // 
            // txtIAthdLD
            // 
            this.txtIAthdLD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtIAthdLD.Name = "txtIAthdLD";
            this.txtIAthdLD.ReadOnly = true;
            this.txtIAthdLD.TabIndex = 7;
            this.txtIAthdLD.TabStop = false;
            // 
            // label28
            // 
            this.label28.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label28.AutoSize = true;
            this.label28.Name = "label28";
            this.label28.Text = "Load Ib (A)";
            // 
            // txtIBLD
            // 
            this.txtIBLD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtIBLD.Name = "txtIBLD";
            this.txtIBLD.ReadOnly = true;
            this.txtIBLD.TabIndex = 8;
            this.txtIBLD.TabStop = false;
            // 
            // label57
            // 
            this.label57.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label57.AutoSize = true;
            this.label57.Name = "label57";
            this.label57.Text = "THD (%)";
            // 
            // txtIBthdLD
            // 
            this.txtIBthdLD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtIBthdLD.Name = "txtIBthdLD";
            this.txtIBthdLD.ReadOnly = true;
            this.txtIBthdLD.TabIndex = 9;
            this.txtIBthdLD.TabStop = false;
            // 
            // label41
            // 
            this.label41.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label41.AutoSize = true;
            this.label41.Name = "label41";
            this.label41.Text = "Load Ic (A)";
            // 
            // txtICLD
            // 
            this.txtICLD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtICLD.Name = "txtICLD";
            this.txtICLD.ReadOnly = true;
            this.txtICLD.TabIndex = 10;
            this.txtICLD.TabStop = false;
            // 
            // label58
            // 
            this.label58.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label58.AutoSize = true;
            this.label58.Name = "label58";
            this.label58.Text = "THD (%)";
            // 
            // txtICthdLD
            // 
            this.txtICthdLD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtICthdLD.Name = "txtICthdLD";
            this.txtICthdLD.ReadOnly = true;
            this.txtICthdLD.TabIndex = 11;
            this.txtICthdLD.TabStop = false;
            // 
            // FilterLoadPowerTable
            // 
            this.FilterLoadPowerTable.ColumnCount = 3;
            this.FilterLoadPowerTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.FilterLoadPowerTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.FilterLoadPowerTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.FilterLoadPowerTable.Controls.Add(this.label32, 0, 0);
            this.FilterLoadPowerTable.Controls.Add(this.label33, 0, 1);
            this.FilterLoadPowerTable.Controls.Add(this.txtPAppLoad, 1, 1);
            this.FilterLoadPowerTable.Controls.Add(this.label40, 2, 1);
            this.FilterLoadPowerTable.Controls.Add(this.label35, 0, 2);
            this.FilterLoadPowerTable.Controls.Add(this.txtPRealLoad, 1, 2);
            this.FilterLoadPowerTable.Controls.Add(this.label43, 2, 2);
            this.FilterLoadPowerTable.Controls.Add(this.label36, 0, 3);
            this.FilterLoadPowerTable.Controls.Add(this.txtPReacLoad, 1, 3);
            this.FilterLoadPowerTable.Controls.Add(this.label44, 2, 3);
            this.FilterLoadPowerTable.Controls.Add(this.label37, 0, 4);
            this.FilterLoadPowerTable.Controls.Add(this.txtPFLoad, 1, 4);
            this.FilterLoadPowerTable.SetColumnSpan(this.label32, 3);
            this.FilterLoadPowerTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FilterLoadPowerTable.Name = "FilterLoadPowerTable";
            this.FilterLoadPowerTable.RowCount = 5;
            this.FilterLoadPowerTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.FilterLoadPowerTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.FilterLoadPowerTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.FilterLoadPowerTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.FilterLoadPowerTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20.0F));
            this.FilterLoadPowerTable.TabIndex = 3;
            // 
            // label32
            // 
            this.label32.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label32.AutoSize = true;
            this.label32.Name = "label32";
            this.label32.Text = "Load Power";
            // 
            // label33
            // 
            this.label33.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label33.AutoSize = true;
            this.label33.Name = "label33";
            this.label33.Text = "Apparent";
            // 
            // txtPAppLoad
            // 
            this.txtPAppLoad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPAppLoad.Name = "txtPAppLoad";
            this.txtPAppLoad.ReadOnly = true;
            this.txtPAppLoad.TabIndex = 0;
            this.txtPAppLoad.TabStop = false;
            // 
            // label40
            // 
            this.label40.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label40.AutoSize = true;
            this.label40.Name = "label40";
            this.label40.Text = "kVA";
            // 
            // label35
            // 
            this.label35.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label35.AutoSize = true;
            this.label35.Name = "label35";
            this.label35.Text = "Real";
            // 
            // txtPRealLoad
            // 
            this.txtPRealLoad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPRealLoad.Name = "txtPRealLoad";
            this.txtPRealLoad.ReadOnly = true;
            this.txtPRealLoad.TabIndex = 1;
            this.txtPRealLoad.TabStop = false;
            // 
            // label43
            // 
            this.label43.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label43.AutoSize = true;
            this.label43.Name = "label43";
            this.label43.Text = "kW";
            // 
            // label36
            // 
            this.label36.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label36.AutoSize = true;
            this.label36.Name = "label36";
            this.label36.Text = "Reactive";
            // 
            // txtPReacLoad
            // 
            this.txtPReacLoad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPReacLoad.Name = "txtPReacLoad";
            this.txtPReacLoad.ReadOnly = true;
            this.txtPReacLoad.TabIndex = 2;
            this.txtPReacLoad.TabStop = false;
            // 
            // label44
            // 
            this.label44.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label44.AutoSize = true;
            this.label44.Name = "label44";
            this.label44.Text = "kVAR";
            // 
            // label37
            // 
            this.label37.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label37.AutoSize = true;
            this.label37.Name = "label37";
            this.label37.Text = "Power Factor";
            // 
            // txtPFLoad
            // 
            this.txtPFLoad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPFLoad.Name = "txtPFLoad";
            this.txtPFLoad.ReadOnly = true;
            this.txtPFLoad.TabIndex = 3;
            this.txtPFLoad.TabStop = false;
            // 
            // SpectrumOptions
            // 
            this.SpectrumOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SpectrumOptions.ColumnCount = 4;
            this.SpectrumOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.SpectrumOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.SpectrumOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.SpectrumOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.SpectrumOptions.Controls.Add(this.label10, 0, 0);
            this.SpectrumOptions.Controls.Add(this.cbxContUpdate, 1, 0);
            this.SpectrumOptions.Controls.Add(this.cbxFFTFromBoard, 2, 0);
            this.SpectrumOptions.Controls.Add(this.cbxPUScaling, 3, 0);
            this.SpectrumOptions.Location = new System.Drawing.Point(270, 296);
            this.SpectrumOptions.Name = "SpectrumOptions";
            this.SpectrumOptions.RowCount = 1;
            this.SpectrumOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.SpectrumOptions.Size = new System.Drawing.Size(982, 26);
            this.SpectrumOptions.TabIndex = 9;
            // 
            // label10
            // 
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label10.AutoSize = true;
            this.label10.Name = "label10";
            this.label10.Text = "Charts:";
            // 
            // cbxContUpdate
            // 
            this.cbxContUpdate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbxContUpdate.AutoSize = true;
            this.cbxContUpdate.Checked = true;
            this.cbxContUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxContUpdate.Name = "cbxContUpdate";
            this.cbxContUpdate.TabIndex = 0;
            this.cbxContUpdate.Text = "Continuous Update";
            this.cbxContUpdate.UseVisualStyleBackColor = true;
            // 
            // cbxFFTFromBoard
            // 
            this.cbxFFTFromBoard.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbxFFTFromBoard.AutoSize = true;
            this.cbxFFTFromBoard.Checked = true;
            this.cbxFFTFromBoard.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxFFTFromBoard.Name = "cbxFFTFromBoard";
            this.cbxFFTFromBoard.TabIndex = 1;
            this.cbxFFTFromBoard.Text = "FFT From Board";
            this.cbxFFTFromBoard.UseVisualStyleBackColor = true;
            this.cbxFFTFromBoard.CheckedChanged += new System.EventHandler(this.cbxFFTFromBoard_CheckedChanged);
            this.cbxFFTFromBoard.CheckedChanged += new System.EventHandler(this.cbxFFTFromBoard_CheckedChanged_1);
            // 
            // cbxPUScaling
            // 
            this.cbxPUScaling.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbxPUScaling.AutoSize = true;
            this.cbxPUScaling.Name = "cbxPUScaling";
            this.cbxPUScaling.TabIndex = 2;
            this.cbxPUScaling.Text = "PU Scaling";
            this.cbxPUScaling.UseVisualStyleBackColor = true;
            this.cbxPUScaling.CheckedChanged += new System.EventHandler(this.cbxPUScaling_CheckedChanged);
            // 
            // tbcGraphs
            // 
            this.tbcGraphs.Controls.Add(this.tbpVLine);
            this.tbcGraphs.Controls.Add(this.tbpILine);
            this.tbcGraphs.Controls.Add(this.tbpVLoad);
            this.tbcGraphs.Controls.Add(this.tbpILoad);
            this.tbcGraphs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbcGraphs.Location = new System.Drawing.Point(270, 326);
            this.tbcGraphs.Name = "tbcGraphs";
            this.tbcGraphs.SelectedIndex = 0;
            this.tbcGraphs.Size = new System.Drawing.Size(982, 423);
            this.tbcGraphs.TabIndex = 10;
            this.tbcGraphs.SelectedIndexChanged += new System.EventHandler(this.tbcGraphs_SelectedIndexChanged);
            // 
            // tbpVLine
            // 
            this.tbpVLine.Controls.Add(this.spcLineVoltage);
            this.tbpVLine.Name = "tbpVLine";
            this.tbpVLine.TabIndex = 0;
            this.tbpVLine.Text = "Line Voltage";
            this.tbpVLine.UseVisualStyleBackColor = true;
            // 
            // spcLineVoltage
            // 
            this.spcLineVoltage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcLineVoltage.Name = "spcLineVoltage";
            this.spcLineVoltage.Panel1.Controls.Add(this.chartLineVoltageWaveform);
            this.spcLineVoltage.Panel2.Controls.Add(this.chartLineVoltageSpectrum);
            this.spcLineVoltage.Panel2.Controls.Add(this.label1);
            this.spcLineVoltage.Panel2.Controls.Add(this.trackBarLineVoltageSpectrumHarmonic);
            this.spcLineVoltage.Panel2.Controls.Add(this.label2);
            this.spcLineVoltage.Panel2.Controls.Add(this.trackBarLineVoltageSpectrumMag);
            this.spcLineVoltage.Size = new System.Drawing.Size(974, 397);
            this.spcLineVoltage.SplitterDistance = 487;
            this.spcLineVoltage.TabIndex = 0;
            // 
            // chartLineVoltageWaveform
            // 
            chartArea1.Name = "ChartArea1";
            this.chartLineVoltageWaveform.ChartAreas.Add(chartArea1);
            this.chartLineVoltageWaveform.ContextMenuStrip = this.cmsSave;
            this.chartLineVoltageWaveform.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "Legend1";
            this.chartLineVoltageWaveform.Legends.Add(legend1);
            this.chartLineVoltageWaveform.Name = "chartLineVoltageWaveform";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Color = System.Drawing.Color.Black;
            series1.Legend = "Legend1";
            series1.LegendText = "Phase A";
            series1.Name = "LVW Phase A";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Color = System.Drawing.Color.Red;
            series2.Legend = "Legend1";
            series2.LegendText = "Phase B";
            series2.Name = "LVW Phase B";
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series3.Color = System.Drawing.Color.Blue;
            series3.Legend = "Legend1";
            series3.LegendText = "Phase C";
            series3.Name = "LVW Phase C";
            this.chartLineVoltageWaveform.Series.Add(series1);
            this.chartLineVoltageWaveform.Series.Add(series2);
            this.chartLineVoltageWaveform.Series.Add(series3);
            title1.Name = "Line Voltage Waveform";
            title1.Text = "Line Voltage Waveform";
            this.chartLineVoltageWaveform.Titles.Add(title1);
            // 
            // chartLineVoltageSpectrum
            // 
            chartArea2.Name = "ChartArea1";
            this.chartLineVoltageSpectrum.ChartAreas.Add(chartArea2);
            this.chartLineVoltageSpectrum.ContextMenuStrip = this.cmsSave;
            this.chartLineVoltageSpectrum.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.chartLineVoltageSpectrum.Location = new System.Drawing.Point(0, 0);
            this.chartLineVoltageSpectrum.Size = new System.Drawing.Size(483, 307);
            legend2.Name = "Legend1";
            this.chartLineVoltageSpectrum.Legends.Add(legend2);
            this.chartLineVoltageSpectrum.Name = "chartLineVoltageSpectrum";
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            series4.Color = System.Drawing.Color.Black;
            series4.Legend = "Legend1";
            series4.LegendText = "Phase A";
            series4.Name = "LVS Phase A";
            series5.ChartArea = "ChartArea1";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            series5.Color = System.Drawing.Color.Red;
            series5.Legend = "Legend1";
            series5.LegendText = "Phase B";
            series5.Name = "LVS Phase B";
            series6.ChartArea = "ChartArea1";
            series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            series6.Color = System.Drawing.Color.Blue;
            series6.Legend = "Legend1";
            series6.LegendText = "Phase C";
            series6.Name = "LVS Phase C";
            this.chartLineVoltageSpectrum.Series.Add(series4);
            this.chartLineVoltageSpectrum.Series.Add(series5);
            this.chartLineVoltageSpectrum.Series.Add(series6);
            title2.Name = "Line Voltage Spectrum";
            title2.Text = "Line Voltage Spectrum";
            this.chartLineVoltageSpectrum.Titles.Add(title2);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 322);
            this.label1.Name = "label1";
            this.label1.Text = "Harmonics";
            // 
            // trackBarLineVoltageSpectrumHarmonic
            // 
            this.trackBarLineVoltageSpectrumHarmonic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarLineVoltageSpectrumHarmonic.LargeChange = 10;
            this.trackBarLineVoltageSpectrumHarmonic.Location = new System.Drawing.Point(70, 310);
            this.trackBarLineVoltageSpectrumHarmonic.Maximum = 100;
            this.trackBarLineVoltageSpectrumHarmonic.Minimum = 10;
            this.trackBarLineVoltageSpectrumHarmonic.Name = "trackBarLineVoltageSpectrumHarmonic";
            this.trackBarLineVoltageSpectrumHarmonic.Size = new System.Drawing.Size(410, 45);
            this.trackBarLineVoltageSpectrumHarmonic.TabIndex = 1;
            this.trackBarLineVoltageSpectrumHarmonic.TickFrequency = 10;
            this.trackBarLineVoltageSpectrumHarmonic.Value = 100;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 367);
            this.label2.Name = "label2";
            this.label2.Text = "Magnitude";
            // 
            // trackBarLineVoltageSpectrumMag
            // 
            this.trackBarLineVoltageSpectrumMag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarLineVoltageSpectrumMag.LargeChange = 50;
            this.trackBarLineVoltageSpectrumMag.Location = new System.Drawing.Point(70, 352);
            this.trackBarLineVoltageSpectrumMag.Maximum = 1000;
            this.trackBarLineVoltageSpectrumMag.Minimum = 10;
            this.trackBarLineVoltageSpectrumMag.Name = "trackBarLineVoltageSpectrumMag";
            this.trackBarLineVoltageSpectrumMag.Size = new System.Drawing.Size(410, 45);
            this.trackBarLineVoltageSpectrumMag.TabIndex = 2;
            this.trackBarLineVoltageSpectrumMag.TickFrequency = 50;
            this.trackBarLineVoltageSpectrumMag.Value = 100;
            // 
            // tbpILine
            // 
            this.tbpILine.Controls.Add(this.spcLineCurrent);
            this.tbpILine.Name = "tbpILine";
            this.tbpILine.TabIndex = 1;
            this.tbpILine.Text = "Line Current";
            this.tbpILine.UseVisualStyleBackColor = true;
            // 
            // spcLineCurrent
            // 
            this.spcLineCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcLineCurrent.Name = "spcLineCurrent";
            this.spcLineCurrent.Panel1.Controls.Add(this.chartLineCurrentWaveform);
            this.spcLineCurrent.Panel2.Controls.Add(this.chartLineCurrentSpectrum);
            this.spcLineCurrent.Panel2.Controls.Add(this.label3);
            this.spcLineCurrent.Panel2.Controls.Add(this.trackBarLineCurrentSpectrumHarmonic);
            this.spcLineCurrent.Panel2.Controls.Add(this.label4);
            this.spcLineCurrent.Panel2.Controls.Add(this.trackBarLineCurrentSpectrumMag);
            this.spcLineCurrent.Size = new System.Drawing.Size(974, 397);
            this.spcLineCurrent.SplitterDistance = 487;
            this.spcLineCurrent.TabIndex = 0;
            // 
            // chartLineCurrentWaveform
            // 
            chartArea3.Name = "ChartArea1";
            this.chartLineCurrentWaveform.ChartAreas.Add(chartArea3);
            this.chartLineCurrentWaveform.ContextMenuStrip = this.cmsSave;
            this.chartLineCurrentWaveform.Dock = System.Windows.Forms.DockStyle.Fill;
            legend3.Name = "Legend1";
            this.chartLineCurrentWaveform.Legends.Add(legend3);
            this.chartLineCurrentWaveform.Name = "chartLineCurrentWaveform";
            series7.ChartArea = "ChartArea1";
            series7.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series7.Color = System.Drawing.Color.Black;
            series7.Legend = "Legend1";
            series7.LegendText = "Phase A";
            series7.Name = "LCW Phase A";
            series8.ChartArea = "ChartArea1";
            series8.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series8.Color = System.Drawing.Color.Red;
            series8.Legend = "Legend1";
            series8.LegendText = "Phase B";
            series8.Name = "LCW Phase B";
            series9.ChartArea = "ChartArea1";
            series9.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series9.Color = System.Drawing.Color.Blue;
            series9.Legend = "Legend1";
            series9.LegendText = "Phase C";
            series9.Name = "LCW Phase C";
            this.chartLineCurrentWaveform.Series.Add(series7);
            this.chartLineCurrentWaveform.Series.Add(series8);
            this.chartLineCurrentWaveform.Series.Add(series9);
            title3.Name = "Line Current Waveform";
            title3.Text = "Line Current Waveform";
            this.chartLineCurrentWaveform.Titles.Add(title3);
            // 
            // chartLineCurrentSpectrum
            // 
            chartArea4.Name = "ChartArea1";
            this.chartLineCurrentSpectrum.ChartAreas.Add(chartArea4);
            this.chartLineCurrentSpectrum.ContextMenuStrip = this.cmsSave;
            this.chartLineCurrentSpectrum.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.chartLineCurrentSpectrum.Location = new System.Drawing.Point(0, 0);
            this.chartLineCurrentSpectrum.Size = new System.Drawing.Size(483, 307);
            legend4.Name = "Legend1";
            this.chartLineCurrentSpectrum.Legends.Add(legend4);
            this.chartLineCurrentSpectrum.Name = "chartLineCurrentSpectrum";
            series10.ChartArea = "ChartArea1";
            series10.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            series10.Color = System.Drawing.Color.Black;
            series10.Legend = "Legend1";
            series10.LegendText = "Phase A";
            series10.Name = "LCS Phase A";
            series11.ChartArea = "ChartArea1";
            series11.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            series11.Color = System.Drawing.Color.Red;
            series11.Legend = "Legend1";
            series11.LegendText = "Phase B";
            series11.Name = "LCS Phase B";
            series12.ChartArea = "ChartArea1";
            series12.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            series12.Color = System.Drawing.Color.Blue;
            series12.Legend = "Legend1";
            series12.LegendText = "Phase C";
            series12.Name = "LCS Phase C";
            this.chartLineCurrentSpectrum.Series.Add(series10);
            this.chartLineCurrentSpectrum.Series.Add(series11);
            this.chartLineCurrentSpectrum.Series.Add(series12);
            title4.Name = "Line Current Spectrum";
            title4.Text = "Line Current Spectrum";
            this.chartLineCurrentSpectrum.Titles.Add(title4);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 322);
            this.label3.Name = "label3";
            this.label3.Text = "Harmonics";
            // 
            // trackBarLineCurrentSpectrumHarmonic
            // 
            this.trackBarLineCurrentSpectrumHarmonic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarLineCurrentSpectrumHarmonic.LargeChange = 10;
            this.trackBarLineCurrentSpectrumHarmonic.Location = new System.Drawing.Point(70, 310);
            this.trackBarLineCurrentSpectrumHarmonic.Maximum = 100;
            this.trackBarLineCurrentSpectrumHarmonic.Minimum = 10;
            this.trackBarLineCurrentSpectrumHarmonic.Name = "trackBarLineCurrentSpectrumHarmonic";
            this.trackBarLineCurrentSpectrumHarmonic.Size = new System.Drawing.Size(410, 45);
            this.trackBarLineCurrentSpectrumHarmonic.TabIndex = 1;
            this.trackBarLineCurrentSpectrumHarmonic.TickFrequency = 10;
            this.trackBarLineCurrentSpectrumHarmonic.Value = 100;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 367);
            this.label4.Name = "label4";
            this.label4.Text = "Magnitude";
            // 
            // trackBarLineCurrentSpectrumMag
            // 
            this.trackBarLineCurrentSpectrumMag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarLineCurrentSpectrumMag.LargeChange = 50;
            this.trackBarLineCurrentSpectrumMag.Location = new System.Drawing.Point(70, 352);
            this.trackBarLineCurrentSpectrumMag.Maximum = 1000;
            this.trackBarLineCurrentSpectrumMag.Minimum = 10;
            this.trackBarLineCurrentSpectrumMag.Name = "trackBarLineCurrentSpectrumMag";
            this.trackBarLineCurrentSpectrumMag.Size = new System.Drawing.Size(410, 45);
            this.trackBarLineCurrentSpectrumMag.TabIndex = 2;
            this.trackBarLineCurrentSpectrumMag.TickFrequency = 50;
            this.trackBarLineCurrentSpectrumMag.Value = 100;
            // 
            // tbpVLoad
            // 
            this.tbpVLoad.Controls.Add(this.spcLoadVoltage);
            this.tbpVLoad.Name = "tbpVLoad";
            this.tbpVLoad.TabIndex = 2;
            this.tbpVLoad.Text = "Load Voltage";
            this.tbpVLoad.UseVisualStyleBackColor = true;
            // 
            // spcLoadVoltage
            // 
            this.spcLoadVoltage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcLoadVoltage.Name = "spcLoadVoltage";
            this.spcLoadVoltage.Panel1.Controls.Add(this.chartLoadVoltageWaveform);
            this.spcLoadVoltage.Panel2.Controls.Add(this.chartLoadVoltageSpectrum);
            this.spcLoadVoltage.Panel2.Controls.Add(this.label5);
            this.spcLoadVoltage.Panel2.Controls.Add(this.trackBarLoadVoltageSpectrumHarmonic);
            this.spcLoadVoltage.Panel2.Controls.Add(this.label6);
            this.spcLoadVoltage.Panel2.Controls.Add(this.trackBarLoadVoltageSpectrumMag);
            this.spcLoadVoltage.Size = new System.Drawing.Size(974, 397);
            this.spcLoadVoltage.SplitterDistance = 487;
            this.spcLoadVoltage.TabIndex = 0;
            // 
            // chartLoadVoltageWaveform
            // 
            chartArea5.Name = "ChartArea1";
            this.chartLoadVoltageWaveform.ChartAreas.Add(chartArea5);
            this.chartLoadVoltageWaveform.ContextMenuStrip = this.cmsSave;
            this.chartLoadVoltageWaveform.Dock = System.Windows.Forms.DockStyle.Fill;
            legend5.Name = "Legend1";
            this.chartLoadVoltageWaveform.Legends.Add(legend5);
            this.chartLoadVoltageWaveform.Name = "chartLoadVoltageWaveform";
            series13.ChartArea = "ChartArea1";
            series13.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series13.Color = System.Drawing.Color.Black;
            series13.Legend = "Legend1";
            series13.LegendText = "Phase A";
            series13.Name = "DVW Phase A";
            series14.ChartArea = "ChartArea1";
            series14.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series14.Color = System.Drawing.Color.Red;
            series14.Legend = "Legend1";
            series14.LegendText = "Phase B";
            series14.Name = "DVW Phase B";
            series15.ChartArea = "ChartArea1";
            series15.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series15.Color = System.Drawing.Color.Blue;
            series15.Legend = "Legend1";
            series15.LegendText = "Phase C";
            series15.Name = "DVW Phase C";
            this.chartLoadVoltageWaveform.Series.Add(series13);
            this.chartLoadVoltageWaveform.Series.Add(series14);
            this.chartLoadVoltageWaveform.Series.Add(series15);
            title5.Name = "Load Voltage Waveform";
            title5.Text = "Load Voltage Waveform";
            this.chartLoadVoltageWaveform.Titles.Add(title5);
            // 
            // chartLoadVoltageSpectrum
            // 
            chartArea6.Name = "ChartArea1";
            this.chartLoadVoltageSpectrum.ChartAreas.Add(chartArea6);
            this.chartLoadVoltageSpectrum.ContextMenuStrip = this.cmsSave;
            this.chartLoadVoltageSpectrum.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.chartLoadVoltageSpectrum.Location = new System.Drawing.Point(0, 0);
            this.chartLoadVoltageSpectrum.Size = new System.Drawing.Size(483, 307);
            legend6.Name = "Legend1";
            this.chartLoadVoltageSpectrum.Legends.Add(legend6);
            this.chartLoadVoltageSpectrum.Name = "chartLoadVoltageSpectrum";
            series16.ChartArea = "ChartArea1";
            series16.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            series16.Color = System.Drawing.Color.Black;
            series16.Legend = "Legend1";
            series16.LegendText = "Phase A";
            series16.Name = "DVS Phase A";
            series17.ChartArea = "ChartArea1";
            series17.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            series17.Color = System.Drawing.Color.Red;
            series17.Legend = "Legend1";
            series17.LegendText = "Phase B";
            series17.Name = "DVS Phase B";
            series18.ChartArea = "ChartArea1";
            series18.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            series18.Color = System.Drawing.Color.Blue;
            series18.Legend = "Legend1";
            series18.LegendText = "Phase C";
            series18.Name = "DVS Phase C";
            this.chartLoadVoltageSpectrum.Series.Add(series16);
            this.chartLoadVoltageSpectrum.Series.Add(series17);
            this.chartLoadVoltageSpectrum.Series.Add(series18);
            title6.Name = "Load Voltage Spectrum";
            title6.Text = "Load Voltage Spectrum";
            this.chartLoadVoltageSpectrum.Titles.Add(title6);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 322);
            this.label5.Name = "label5";
            this.label5.Text = "Harmonics";
            // 
            // trackBarLoadVoltageSpectrumHarmonic
            // 
            this.trackBarLoadVoltageSpectrumHarmonic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarLoadVoltageSpectrumHarmonic.LargeChange = 10;
            this.trackBarLoadVoltageSpectrumHarmonic.Location = new System.Drawing.Point(70, 310);
            this.trackBarLoadVoltageSpectrumHarmonic.Maximum = 100;
            this.trackBarLoadVoltageSpectrumHarmonic.Minimum = 10;
            this.trackBarLoadVoltageSpectrumHarmonic.Name = "trackBarLoadVoltageSpectrumHarmonic";
            this.trackBarLoadVoltageSpectrumHarmonic.Size = new System.Drawing.Size(410, 45);
            this.trackBarLoadVoltageSpectrumHarmonic.TabIndex = 1;
            this.trackBarLoadVoltageSpectrumHarmonic.TickFrequency = 10;
            this.trackBarLoadVoltageSpectrumHarmonic.Value = 100;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 367);
            this.label6.Name = "label6";
            this.label6.Text = "Magnitude";
            // 
            // trackBarLoadVoltageSpectrumMag
            // 
            this.trackBarLoadVoltageSpectrumMag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarLoadVoltageSpectrumMag.LargeChange = 50;
            this.trackBarLoadVoltageSpectrumMag.Location = new System.Drawing.Point(70, 352);
            this.trackBarLoadVoltageSpectrumMag.Maximum = 1000;
            this.trackBarLoadVoltageSpectrumMag.Minimum = 10;
            this.trackBarLoadVoltageSpectrumMag.Name = "trackBarLoadVoltageSpectrumMag";
            this.trackBarLoadVoltageSpectrumMag.Size = new System.Drawing.Size(410, 45);
            this.trackBarLoadVoltageSpectrumMag.TabIndex = 2;
            this.trackBarLoadVoltageSpectrumMag.TickFrequency = 50;
            this.trackBarLoadVoltageSpectrumMag.Value = 100;
            // 
            // tbpILoad
            // 
            this.tbpILoad.Controls.Add(this.spcLoadCurrent);
            this.tbpILoad.Name = "tbpILoad";
            this.tbpILoad.TabIndex = 3;
            this.tbpILoad.Text = "Load Current";
            this.tbpILoad.UseVisualStyleBackColor = true;
            // 
            // spcLoadCurrent
            // 
            this.spcLoadCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcLoadCurrent.Name = "spcLoadCurrent";
            this.spcLoadCurrent.Panel1.Controls.Add(this.chartLoadCurrentWaveform);
            this.spcLoadCurrent.Panel2.Controls.Add(this.chartLoadCurrentSpectrum);
            this.spcLoadCurrent.Panel2.Controls.Add(this.label7);
            this.spcLoadCurrent.Panel2.Controls.Add(this.trackBarLoadCurrentSpectrumHarmonic);
            this.spcLoadCurrent.Panel2.Controls.Add(this.label8);
            this.spcLoadCurrent.Panel2.Controls.Add(this.trackBarLoadCurrentSpectrumMag);
            this.spcLoadCurrent.Size = new System.Drawing.Size(974, 397);
            this.spcLoadCurrent.SplitterDistance = 487;
            this.spcLoadCurrent.TabIndex = 0;
            // 
            // chartLoadCurrentWaveform
            // 
            chartArea7.Name = "ChartArea1";
            this.chartLoadCurrentWaveform.ChartAreas.Add(chartArea7);
            this.chartLoadCurrentWaveform.ContextMenuStrip = this.cmsSave;
            this.chartLoadCurrentWaveform.Dock = System.Windows.Forms.DockStyle.Fill;
            legend7.Name = "Legend1";
            this.chartLoadCurrentWaveform.Legends.Add(legend7);
            this.chartLoadCurrentWaveform.Name = "chartLoadCurrentWaveform";
            series19.ChartArea = "ChartArea1";
            series19.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series19.Color = System.Drawing.Color.Black;
            series19.Legend = "Legend1";
            series19.LegendText = "Phase A";
            series19.Name = "DCW Phase A";
            series20.ChartArea = "ChartArea1";
            series20.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series20.Color = System.Drawing.Color.Red;
            series20.Legend = "Legend1";
            series20.LegendText = "Phase B";
            series20.Name = "DCW Phase B";
            series21.ChartArea = "ChartArea1";
            series21.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series21.Color = System.Drawing.Color.Blue;
            series21.Legend = "Legend1";
            series21.LegendText = "Phase C";
            series21.Name = "DCW Phase C";
            this.chartLoadCurrentWaveform.Series.Add(series19);
            this.chartLoadCurrentWaveform.Series.Add(series20);
            this.chartLoadCurrentWaveform.Series.Add(series21);
            title7.Name = "Load Current Waveform";
            title7.Text = "Load Current Waveform";
            this.chartLoadCurrentWaveform.Titles.Add(title7);
            // 
            // chartLoadCurrentSpectrum
            // 
            chartArea8.Name = "ChartArea1";
            this.chartLoadCurrentSpectrum.ChartAreas.Add(chartArea8);
            this.chartLoadCurrentSpectrum.ContextMenuStrip = this.cmsSave;
            this.chartLoadCurrentSpectrum.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.chartLoadCurrentSpectrum.Location = new System.Drawing.Point(0, 0);
            this.chartLoadCurrentSpectrum.Size = new System.Drawing.Size(483, 307);
            legend8.Name = "Legend1";
            this.chartLoadCurrentSpectrum.Legends.Add(legend8);
            this.chartLoadCurrentSpectrum.Name = "chartLoadCurrentSpectrum";
            series22.ChartArea = "ChartArea1";
            series22.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            series22.Color = System.Drawing.Color.Black;
            series22.Legend = "Legend1";
            series22.LegendText = "Phase A";
            series22.Name = "DCS Phase A";
            series23.ChartArea = "ChartArea1";
            series23.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            series23.Color = System.Drawing.Color.Red;
            series23.Legend = "Legend1";
            series23.LegendText = "Phase B";
            series23.Name = "DCS Phase B";
            series24.ChartArea = "ChartArea1";
            series24.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            series24.Color = System.Drawing.Color.Blue;
            series24.Legend = "Legend1";
            series24.LegendText = "Phase C";
            series24.Name = "DCS Phase C";
            this.chartLoadCurrentSpectrum.Series.Add(series22);
            this.chartLoadCurrentSpectrum.Series.Add(series23);
            this.chartLoadCurrentSpectrum.Series.Add(series24);
            title8.Name = "Load Current Spectrum";
            title8.Text = "Load Current Spectrum";
            this.chartLoadCurrentSpectrum.Titles.Add(title8);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 322);
            this.label7.Name = "label7";
            this.label7.Text = "Harmonics";
            // 
            // trackBarLoadCurrentSpectrumHarmonic
            // 
            this.trackBarLoadCurrentSpectrumHarmonic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarLoadCurrentSpectrumHarmonic.LargeChange = 10;
            this.trackBarLoadCurrentSpectrumHarmonic.Location = new System.Drawing.Point(70, 310);
            this.trackBarLoadCurrentSpectrumHarmonic.Maximum = 100;
            this.trackBarLoadCurrentSpectrumHarmonic.Minimum = 10;
            this.trackBarLoadCurrentSpectrumHarmonic.Name = "trackBarLoadCurrentSpectrumHarmonic";
            this.trackBarLoadCurrentSpectrumHarmonic.Size = new System.Drawing.Size(410, 45);
            this.trackBarLoadCurrentSpectrumHarmonic.TabIndex = 1;
            this.trackBarLoadCurrentSpectrumHarmonic.TickFrequency = 10;
            this.trackBarLoadCurrentSpectrumHarmonic.Value = 100;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 367);
            this.label8.Name = "label8";
            this.label8.Text = "Magnitude";
            // 
            // trackBarLoadCurrentSpectrumMag
            // 
            this.trackBarLoadCurrentSpectrumMag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarLoadCurrentSpectrumMag.LargeChange = 50;
            this.trackBarLoadCurrentSpectrumMag.Location = new System.Drawing.Point(70, 352);
            this.trackBarLoadCurrentSpectrumMag.Maximum = 1000;
            this.trackBarLoadCurrentSpectrumMag.Minimum = 10;
            this.trackBarLoadCurrentSpectrumMag.Name = "trackBarLoadCurrentSpectrumMag";
            this.trackBarLoadCurrentSpectrumMag.Size = new System.Drawing.Size(410, 45);
            this.trackBarLoadCurrentSpectrumMag.TabIndex = 2;
            this.trackBarLoadCurrentSpectrumMag.TickFrequency = 50;
            this.trackBarLoadCurrentSpectrumMag.Value = 100;
            // 
            // cmsSave
            // 
            this.cmsSave.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSaveImage,
            this.tsmiSaveData});
            this.cmsSave.Name = "cmsSave";
            // 
            // tsmiSaveImage
            // 
            this.tsmiSaveImage.Name = "tsmiSaveImage";
            this.tsmiSaveImage.Text = "Save Image";
            this.tsmiSaveImage.Click += new System.EventHandler(this.tsmiSave_Click);
            // 
            // tsmiSaveData
            // 
            this.tsmiSaveData.Name = "tsmiSaveData";
            this.tsmiSaveData.Text = "Save Data";
            this.tsmiSaveData.Click += new System.EventHandler(this.tsmiSaveData_Click);
            // 
            // sfdChartSave
            // 
            // 
            // ttpInfo
            // 
            // 
            // bwUpdateTimer
            // 
            this.bwUpdateTimer.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwUpdateTimer_DoWork);
            this.bwUpdateTimer.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwUpdateTimer_RunWorkerCompleted);
            // 
            // bwUnlockParamAccess
            // 
            this.bwUnlockParamAccess.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwUnlockParamAccess_DoWork);
            this.bwUnlockParamAccess.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwUnlockParamAccess_RunWorkerCompleted);
            // 
            // bwSaveSettings
            // 
            this.bwSaveSettings.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwSaveSettings_DoWork);
            this.bwSaveSettings.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwSaveSettings_RunWorkerCompleted);
            // 
            // bwTakeSnapShot
            // 
            this.bwTakeSnapShot.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwTakeSnapShot_DoWork);
            this.bwTakeSnapShot.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwTakeSnapShot_RunWorkerCompleted);
            // 
            // bwFirmwareUpdate
            // 
            this.bwFirmwareUpdate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwFirmwareUpdate_DoWork);
            this.bwFirmwareUpdate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwFirmwareUpdate_RunWorkerCompleted);
            // 
            // bwFactoryCalibration
            // 
            // 
            // FrmInterface
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 761);
            this.Controls.Add(this.tbcGraphs);
            this.Controls.Add(this.SpectrumOptions);
            this.Controls.Add(this.gbxInfo);
            this.Controls.Add(this.picEVDARIALogo);
            this.Controls.Add(this.txtDebugNotice);
            this.Controls.Add(this.lblSerialNum);
            this.Controls.Add(this.picPQCLogo);
            this.Controls.Add(this.gbxTestingMode);
            this.Controls.Add(this.gbxFaults);
            this.Controls.Add(this.logoConnected);
            this.Controls.Add(this.gbxCommunication);
            this.Controls.Add(this.msMainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.msMainMenu;
            this.MinimumSize = new System.Drawing.Size(1100, 700);
            this.Name = "FrmInterface";
            this.Text = "PQvision";
            ((System.ComponentModel.ISupportInitialize)(this.picPQCLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEVDARIALogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUpdateIcon)).EndInit();
            this.spcLineVoltage.Panel1.ResumeLayout(false);
            this.spcLineVoltage.Panel2.ResumeLayout(false);
            this.spcLineVoltage.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcLineVoltage)).EndInit();
            this.spcLineVoltage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartLineVoltageWaveform)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartLineVoltageSpectrum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineVoltageSpectrumHarmonic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineVoltageSpectrumMag)).EndInit();
            this.spcLineCurrent.Panel1.ResumeLayout(false);
            this.spcLineCurrent.Panel2.ResumeLayout(false);
            this.spcLineCurrent.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcLineCurrent)).EndInit();
            this.spcLineCurrent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartLineCurrentWaveform)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartLineCurrentSpectrum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineCurrentSpectrumHarmonic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLineCurrentSpectrumMag)).EndInit();
            this.spcLoadVoltage.Panel1.ResumeLayout(false);
            this.spcLoadVoltage.Panel2.ResumeLayout(false);
            this.spcLoadVoltage.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcLoadVoltage)).EndInit();
            this.spcLoadVoltage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartLoadVoltageWaveform)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartLoadVoltageSpectrum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLoadVoltageSpectrumHarmonic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLoadVoltageSpectrumMag)).EndInit();
            this.spcLoadCurrent.Panel1.ResumeLayout(false);
            this.spcLoadCurrent.Panel2.ResumeLayout(false);
            this.spcLoadCurrent.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcLoadCurrent)).EndInit();
            this.spcLoadCurrent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartLoadCurrentWaveform)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartLoadCurrentSpectrum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLoadCurrentSpectrumHarmonic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLoadCurrentSpectrumMag)).EndInit();
            this.msMainMenu.ResumeLayout(false);
            this.msMainMenu.PerformLayout();
            this.gbxCommunication.ResumeLayout(false);
            this.gbxCommunication.PerformLayout();
            this.gbxFaults.ResumeLayout(false);
            this.gbxFaults.PerformLayout();
            this.flwFaults.ResumeLayout(false);
            this.gbxTestingMode.ResumeLayout(false);
            this.gbxTestingMode.PerformLayout();
            this.gbxInfo.ResumeLayout(false);
            this.gbxInfo.PerformLayout();
            this.pnlSummary.ResumeLayout(false);
            this.SummaryTable.ResumeLayout(false);
            this.SummaryTable.PerformLayout();
            this.FilterInfoTable.ResumeLayout(false);
            this.FilterInfoTable.PerformLayout();
            this.FilterLineTable.ResumeLayout(false);
            this.FilterLineTable.PerformLayout();
            this.FilterLoadTable.ResumeLayout(false);
            this.FilterLoadTable.PerformLayout();
            this.FilterLoadPowerTable.ResumeLayout(false);
            this.FilterLoadPowerTable.PerformLayout();
            this.SpectrumOptions.ResumeLayout(false);
            this.SpectrumOptions.PerformLayout();
            this.tbcGraphs.ResumeLayout(false);
            this.tbpVLine.ResumeLayout(false);
            this.tbpVLine.PerformLayout();
            this.tbpILine.ResumeLayout(false);
            this.tbpILine.PerformLayout();
            this.tbpVLoad.ResumeLayout(false);
            this.tbpVLoad.PerformLayout();
            this.tbpILoad.ResumeLayout(false);
            this.tbpILoad.PerformLayout();
            this.cmsSave.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
