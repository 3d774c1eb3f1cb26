namespace PassiveControllerInterface
{
    partial class Settings
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageContactor = new System.Windows.Forms.TabPage();
            this.panelTabContactor = new System.Windows.Forms.Panel();
            this.tabPageStatus = new System.Windows.Forms.TabPage();
            this.panelTabStatus = new System.Windows.Forms.Panel();
            this.tabPageModbus = new System.Windows.Forms.TabPage();
            this.panelTabModbus = new System.Windows.Forms.Panel();
            this.tabPageBluetooth = new System.Windows.Forms.TabPage();
            this.panelTabBluetooth = new System.Windows.Forms.Panel();
            this.tabPageEthernet = new System.Windows.Forms.TabPage();
            this.panelTabEthernet = new System.Windows.Forms.Panel();
            this.groupBoxContactorMode = new System.Windows.Forms.GroupBox();
            this.buttonRequestAutoLoad = new System.Windows.Forms.Button();
            this.buttonRequestAutoPF = new System.Windows.Forms.Button();
            this.buttonRequestExternal = new System.Windows.Forms.Button();
            this.buttonRequestForceOpen = new System.Windows.Forms.Button();
            this.buttonRequestForceClosed = new System.Windows.Forms.Button();
            this.buttonRequestDebugForceClosed = new System.Windows.Forms.Button();
            this.labelContactorMode = new System.Windows.Forms.Label();
            this.textboxContactorMode = new System.Windows.Forms.TextBox();
            this.groupBoxContactorAutoMode = new System.Windows.Forms.GroupBox();
            this.labelActivateAt = new System.Windows.Forms.Label();
            this.trackBarActSetpoint = new System.Windows.Forms.TrackBar();
            this.labelLoadHysteresis = new System.Windows.Forms.Label();
            this.trackBarLoadHysteresis = new System.Windows.Forms.TrackBar();
            this.labelTargetKVAR = new System.Windows.Forms.Label();
            this.trackBarKVARSetpoint = new System.Windows.Forms.TrackBar();
            this.labelTargetHyst = new System.Windows.Forms.Label();
            this.trackBarHystSetpoint = new System.Windows.Forms.TrackBar();
            this.labelKVARTarget = new System.Windows.Forms.Label();
            this.groupBoxContactorDelay = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textboxOpenDelay = new System.Windows.Forms.TextBox();
            this.numericUpDownOpenDelay = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonOpenDelaySet = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.textboxCloseDelay = new System.Windows.Forms.TextBox();
            this.numericUpDownCloseDelay = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonCloseDelaySet = new System.Windows.Forms.Button();
            this.groupBoxContactorInfo = new System.Windows.Forms.GroupBox();
            this.labelContactorState = new System.Windows.Forms.Label();
            this.textboxContactor = new System.Windows.Forms.TextBox();
            this.labelCloseTime = new System.Windows.Forms.Label();
            this.progressBarReCloseTime = new System.Windows.Forms.ProgressBar();
            this.groupBoxContactorReset = new System.Windows.Forms.GroupBox();
            this.buttonResetContactor = new System.Windows.Forms.Button();
            this.labelAutoResetStatus = new System.Windows.Forms.Label();
            this.buttonEnableAutoReset = new System.Windows.Forms.Button();
            this.buttonDisableAutoReset = new System.Windows.Forms.Button();
            this.panelAlertManager = new System.Windows.Forms.Panel();
            this.alertManager = new AlertManager();
            this.groubBoxRelay1Config = new System.Windows.Forms.GroupBox();
            this.buttonRelay1ConfigOff = new System.Windows.Forms.Button();
            this.buttonRelay1ConfigTuneThermSw = new System.Windows.Forms.Button();
            this.buttonRelay1ConfigLineThermSw = new System.Windows.Forms.Button();
            this.buttonRelay1ConfigReset = new System.Windows.Forms.Button();
            this.buttonRelay1ConfigExternalIn = new System.Windows.Forms.Button();
            this.groubBoxRelay2Config = new System.Windows.Forms.GroupBox();
            this.buttonRelay2ConfigOff = new System.Windows.Forms.Button();
            this.buttonRelay2ConfigTuneThermSw = new System.Windows.Forms.Button();
            this.buttonRelay2ConfigLineThermSw = new System.Windows.Forms.Button();
            this.buttonRelay2ConfigReset = new System.Windows.Forms.Button();
            this.buttonRelay2ConfigExternalIn = new System.Windows.Forms.Button();
            this.groubBoxModbus = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelMasterAddress = new System.Windows.Forms.Label();
            this.textboxMAddress = new System.Windows.Forms.TextBox();
            this.numericUpDownMBMaster = new System.Windows.Forms.NumericUpDown();
            this.labelMasterBaud = new System.Windows.Forms.Label();
            this.textboxMBaud = new System.Windows.Forms.TextBox();
            this.comboBoxMBaud = new System.Windows.Forms.ComboBox();
            this.labelMasterParity = new System.Windows.Forms.Label();
            this.textboxMParity = new System.Windows.Forms.TextBox();
            this.comboBoxMParity = new System.Windows.Forms.ComboBox();
            this.buttonDefaultMBMaster = new System.Windows.Forms.Button();
            this.buttonSaveMBMaster = new System.Windows.Forms.Button();
            this.groupBoxModbusDevice = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelSlaveAddress = new System.Windows.Forms.Label();
            this.textboxSAddress = new System.Windows.Forms.TextBox();
            this.numericUpDownMBSlave = new System.Windows.Forms.NumericUpDown();
            this.labelSlaveBaud = new System.Windows.Forms.Label();
            this.textboxSBaud = new System.Windows.Forms.TextBox();
            this.comboBoxSBaud = new System.Windows.Forms.ComboBox();
            this.labelSlaveSave = new System.Windows.Forms.Label();
            this.textboxSParity = new System.Windows.Forms.TextBox();
            this.comboBoxSParity = new System.Windows.Forms.ComboBox();
            this.buttonDefaultMBSlave = new System.Windows.Forms.Button();
            this.buttonSaveMBSlave = new System.Windows.Forms.Button();
            this.groupBoxModbus = new System.Windows.Forms.GroupBox();
            this.labelModbusInfo = new System.Windows.Forms.Label();
            this.groubBoxBluetoothControl = new System.Windows.Forms.GroupBox();
            this.buttonEnableBluetooth = new System.Windows.Forms.Button();
            this.buttonDisableBluetooth = new System.Windows.Forms.Button();
            this.groubBoxBluetoothConnectionStatus = new System.Windows.Forms.GroupBox();
            this.textboxBluetoothConnectionState = new System.Windows.Forms.TextBox();
            this.buttonBluetoothDisconnect = new System.Windows.Forms.Button();
            this.buttonBluetoothDeleteBonds = new System.Windows.Forms.Button();
            this.groupBoxRadioVersion = new System.Windows.Forms.GroupBox();
            this.textBoxRadioVersion = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBox1BGMVersion = new System.Windows.Forms.TextBox();
            this.groupBoxDeviceID = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxBluetoothDeviceID = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.numericUpDownBluetoothDeviceID = new System.Windows.Forms.NumericUpDown();
            this.buttonBluetoothApplyDeviceID = new System.Windows.Forms.Button();
            this.groubBoxBluetoothSecurity = new System.Windows.Forms.GroupBox();
            this.textBoxBluetoothSecurityMode = new System.Windows.Forms.TextBox();
            this.buttonBluetoothLowSec = new System.Windows.Forms.Button();
            this.buttonBluetoothHighSec = new System.Windows.Forms.Button();
            this.groubBoxBasicSecSettings = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.textBoxBluetoothCurrentPasskeyLowSec = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textBoxBluetoothNewPasskey = new System.Windows.Forms.TextBox();
            this.buttonBluetoothChangePasskey = new System.Windows.Forms.Button();
            this.groubBoxHighSecSettings = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxBluetoothPairingMode = new System.Windows.Forms.TextBox();
            this.buttonBluetoothAllowNewConnections = new System.Windows.Forms.Button();
            this.buttonBluetoothDenyNewConnections = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxBluetoothPasskeyFeedback = new System.Windows.Forms.TextBox();
            this.groupBoxEthernetIP = new System.Windows.Forms.GroupBox();
            this.groupBoxEthernetConfig = new System.Windows.Forms.GroupBox();
            this.labelEthernetIPAddress = new System.Windows.Forms.Label();
            this.textBoxEthernetIPAddress = new System.Windows.Forms.TextBox();
            this.labelEtherentSubNet = new System.Windows.Forms.Label();
            this.textBoxEthernetSubNet = new System.Windows.Forms.TextBox();
            this.labelEthernetGateway = new System.Windows.Forms.Label();
            this.textBoxEthernetGateway = new System.Windows.Forms.TextBox();
            this.labelMACAddress = new System.Windows.Forms.Label();
            this.textBoxEthernetMACAddress = new System.Windows.Forms.TextBox();
            this.labelEthernetDCHP = new System.Windows.Forms.Label();
            this.textBoxEthernetDCHP = new System.Windows.Forms.TextBox();
            this.labelEthernetCom = new System.Windows.Forms.Label();
            this.textBoxEthernetCom = new System.Windows.Forms.TextBox();
            this.groupBoxEthernetVersion = new System.Windows.Forms.GroupBox();
            this.labelModuleHardwareVersion = new System.Windows.Forms.Label();
            this.textBoxEthernetModuleHardwareVersion = new System.Windows.Forms.TextBox();
            this.labelModuleFirmwareVersion = new System.Windows.Forms.Label();
            this.textBoxEthernetModuleFirmware = new System.Windows.Forms.TextBox();
            this.groupBoxEthernetLEDs = new System.Windows.Forms.GroupBox();
            this.labelEthernetLED1A = new System.Windows.Forms.Label();
            this.ethernetLed1A = new EthernetLed();
            this.labelEthernetLED1B = new System.Windows.Forms.Label();
            this.ethernetLed1B = new EthernetLed();
            this.labelEthernetLED2A = new System.Windows.Forms.Label();
            this.ethernetLed2A = new EthernetLed();
            this.labelEthernetLED2B = new System.Windows.Forms.Label();
            this.ethernetLed2B = new EthernetLed();
            this.labelEthernetLED3A = new System.Windows.Forms.Label();
            this.ethernetLed3A = new EthernetLed();
            this.labelEthernetLED3B = new System.Windows.Forms.Label();
            this.ethernetLed3B = new EthernetLed();
            this.labelEthernetLED4A = new System.Windows.Forms.Label();
            this.ethernetLed4A = new EthernetLed();
            this.labelEthernetLED4B = new System.Windows.Forms.Label();
            this.ethernetLed4B = new EthernetLed();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBoxEthernetDiagnostics = new System.Windows.Forms.GroupBox();
            this.labelEthernetAppStatus = new System.Windows.Forms.Label();
            this.textBoxEthernetAppStatus = new System.Windows.Forms.TextBox();
            this.labelEtherentModuleStatus = new System.Windows.Forms.Label();
            this.textBoxModuleStatus = new System.Windows.Forms.TextBox();
            this.labelEthernetError = new System.Windows.Forms.Label();
            this.textBoxEthernetError = new System.Windows.Forms.TextBox();
            this.labelEthernetException = new System.Windows.Forms.Label();
            this.textBoxEthernetException = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bwUpdateTimer = new System.ComponentModel.BackgroundWorker();
            this.tabControlMain.SuspendLayout();
            this.tabPageContactor.SuspendLayout();
            this.panelTabContactor.SuspendLayout();
            this.tabPageStatus.SuspendLayout();
            this.panelTabStatus.SuspendLayout();
            this.tabPageModbus.SuspendLayout();
            this.panelTabModbus.SuspendLayout();
            this.tabPageBluetooth.SuspendLayout();
            this.panelTabBluetooth.SuspendLayout();
            this.tabPageEthernet.SuspendLayout();
            this.panelTabEthernet.SuspendLayout();
            this.groupBoxContactorMode.SuspendLayout();
            this.groupBoxContactorAutoMode.SuspendLayout();
            this.groupBoxContactorDelay.SuspendLayout();
            this.groupBoxContactorInfo.SuspendLayout();
            this.groupBoxContactorReset.SuspendLayout();
            this.panelAlertManager.SuspendLayout();
            this.groubBoxRelay1Config.SuspendLayout();
            this.groubBoxRelay2Config.SuspendLayout();
            this.groubBoxModbus.SuspendLayout();
            this.groupBoxModbusDevice.SuspendLayout();
            this.groupBoxModbus.SuspendLayout();
            this.groubBoxBluetoothControl.SuspendLayout();
            this.groubBoxBluetoothConnectionStatus.SuspendLayout();
            this.groupBoxRadioVersion.SuspendLayout();
            this.groupBoxDeviceID.SuspendLayout();
            this.groubBoxBluetoothSecurity.SuspendLayout();
            this.groubBoxBasicSecSettings.SuspendLayout();
            this.groubBoxHighSecSettings.SuspendLayout();
            this.groupBoxEthernetIP.SuspendLayout();
            this.groupBoxEthernetConfig.SuspendLayout();
            this.groupBoxEthernetVersion.SuspendLayout();
            this.groupBoxEthernetLEDs.SuspendLayout();
            this.groupBoxEthernetDiagnostics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarActSetpoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLoadHysteresis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarKVARSetpoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarHystSetpoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOpenDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCloseDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMBMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMBSlave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBluetoothDeviceID)).BeginInit();
            this.SuspendLayout();
            // tabControlMain
            this.tabControlMain.Controls.Add(this.tabPageContactor);
            this.tabControlMain.Controls.Add(this.tabPageStatus);
            this.tabControlMain.Controls.Add(this.tabPageModbus);
            this.tabControlMain.Controls.Add(this.tabPageBluetooth);
            this.tabControlMain.Controls.Add(this.tabPageEthernet);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.Size = new System.Drawing.Size(620, 560);
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.TabIndex = 0;
            // tabPageContactor
            this.tabPageContactor.Controls.Add(this.panelTabContactor);
            this.tabPageContactor.Location = new System.Drawing.Point(4, 22);
            this.tabPageContactor.Name = "tabPageContactor";
            this.tabPageContactor.Size = new System.Drawing.Size(612, 534);
            this.tabPageContactor.TabIndex = 0;
            this.tabPageContactor.Text = "Contactor Control";
            this.tabPageContactor.UseVisualStyleBackColor = true;
            // panelTabContactor
            this.panelTabContactor.Controls.Add(this.groupBoxContactorMode);
            this.panelTabContactor.Controls.Add(this.groupBoxContactorAutoMode);
            this.panelTabContactor.Controls.Add(this.groupBoxContactorDelay);
            this.panelTabContactor.Controls.Add(this.groupBoxContactorInfo);
            this.panelTabContactor.Controls.Add(this.groupBoxContactorReset);
            this.panelTabContactor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTabContactor.Location = new System.Drawing.Point(0, 0);
            this.panelTabContactor.Name = "panelTabContactor";
            this.panelTabContactor.Size = new System.Drawing.Size(612, 534);
            this.panelTabContactor.TabIndex = 0;
            // tabPageStatus
            this.tabPageStatus.Controls.Add(this.panelTabStatus);
            this.tabPageStatus.Location = new System.Drawing.Point(4, 22);
            this.tabPageStatus.Name = "tabPageStatus";
            this.tabPageStatus.Size = new System.Drawing.Size(612, 534);
            this.tabPageStatus.TabIndex = 1;
            this.tabPageStatus.Text = "Relay and Status Alerts";
            this.tabPageStatus.UseVisualStyleBackColor = true;
            // panelTabStatus
            this.panelTabStatus.Controls.Add(this.panelAlertManager);
            this.panelTabStatus.Controls.Add(this.groubBoxRelay1Config);
            this.panelTabStatus.Controls.Add(this.groubBoxRelay2Config);
            this.panelTabStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTabStatus.Location = new System.Drawing.Point(0, 0);
            this.panelTabStatus.Name = "panelTabStatus";
            this.panelTabStatus.Size = new System.Drawing.Size(612, 534);
            this.panelTabStatus.TabIndex = 0;
            // tabPageModbus
            this.tabPageModbus.Controls.Add(this.panelTabModbus);
            this.tabPageModbus.Location = new System.Drawing.Point(4, 22);
            this.tabPageModbus.Name = "tabPageModbus";
            this.tabPageModbus.Size = new System.Drawing.Size(612, 534);
            this.tabPageModbus.TabIndex = 2;
            this.tabPageModbus.Text = "Modbus";
            this.tabPageModbus.UseVisualStyleBackColor = true;
            // panelTabModbus
            this.panelTabModbus.Controls.Add(this.groubBoxModbus);
            this.panelTabModbus.Controls.Add(this.groupBoxModbusDevice);
            this.panelTabModbus.Controls.Add(this.groupBoxModbus);
            this.panelTabModbus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTabModbus.Location = new System.Drawing.Point(0, 0);
            this.panelTabModbus.Name = "panelTabModbus";
            this.panelTabModbus.Size = new System.Drawing.Size(612, 534);
            this.panelTabModbus.TabIndex = 0;
            // tabPageBluetooth
            this.tabPageBluetooth.Controls.Add(this.panelTabBluetooth);
            this.tabPageBluetooth.Location = new System.Drawing.Point(4, 22);
            this.tabPageBluetooth.Name = "tabPageBluetooth";
            this.tabPageBluetooth.Size = new System.Drawing.Size(612, 534);
            this.tabPageBluetooth.TabIndex = 3;
            this.tabPageBluetooth.Text = "Bluetooth";
            this.tabPageBluetooth.UseVisualStyleBackColor = true;
            // panelTabBluetooth
            this.panelTabBluetooth.Controls.Add(this.groubBoxBluetoothControl);
            this.panelTabBluetooth.Controls.Add(this.groubBoxBluetoothConnectionStatus);
            this.panelTabBluetooth.Controls.Add(this.groupBoxRadioVersion);
            this.panelTabBluetooth.Controls.Add(this.groupBoxDeviceID);
            this.panelTabBluetooth.Controls.Add(this.groubBoxBluetoothSecurity);
            this.panelTabBluetooth.Controls.Add(this.groubBoxBasicSecSettings);
            this.panelTabBluetooth.Controls.Add(this.groubBoxHighSecSettings);
            this.panelTabBluetooth.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTabBluetooth.Location = new System.Drawing.Point(0, 0);
            this.panelTabBluetooth.Name = "panelTabBluetooth";
            this.panelTabBluetooth.Size = new System.Drawing.Size(612, 534);
            this.panelTabBluetooth.TabIndex = 0;
            // tabPageEthernet
            this.tabPageEthernet.Controls.Add(this.panelTabEthernet);
            this.tabPageEthernet.Location = new System.Drawing.Point(4, 22);
            this.tabPageEthernet.Name = "tabPageEthernet";
            this.tabPageEthernet.Size = new System.Drawing.Size(612, 534);
            this.tabPageEthernet.TabIndex = 4;
            this.tabPageEthernet.Text = "Ethernet";
            this.tabPageEthernet.UseVisualStyleBackColor = true;
            // panelTabEthernet
            this.panelTabEthernet.Controls.Add(this.groupBoxEthernetIP);
            this.panelTabEthernet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTabEthernet.Location = new System.Drawing.Point(0, 0);
            this.panelTabEthernet.Name = "panelTabEthernet";
            this.panelTabEthernet.Size = new System.Drawing.Size(612, 534);
            this.panelTabEthernet.TabIndex = 0;
            // groupBoxContactorMode
            this.groupBoxContactorMode.Controls.Add(this.buttonRequestAutoLoad);
            this.groupBoxContactorMode.Controls.Add(this.buttonRequestAutoPF);
            this.groupBoxContactorMode.Controls.Add(this.buttonRequestExternal);
            this.groupBoxContactorMode.Controls.Add(this.buttonRequestForceOpen);
            this.groupBoxContactorMode.Controls.Add(this.buttonRequestForceClosed);
            this.groupBoxContactorMode.Controls.Add(this.buttonRequestDebugForceClosed);
            this.groupBoxContactorMode.Controls.Add(this.labelContactorMode);
            this.groupBoxContactorMode.Controls.Add(this.textboxContactorMode);
            this.groupBoxContactorMode.Location = new System.Drawing.Point(8, 6);
            this.groupBoxContactorMode.Name = "groupBoxContactorMode";
            this.groupBoxContactorMode.Size = new System.Drawing.Size(596, 100);
            this.groupBoxContactorMode.TabIndex = 0;
            this.groupBoxContactorMode.TabStop = false;
            this.groupBoxContactorMode.Text = "Contactor Mode";
            // buttonRequestAutoLoad
            this.buttonRequestAutoLoad.Location = new System.Drawing.Point(10, 20);
            this.buttonRequestAutoLoad.Name = "buttonRequestAutoLoad";
            this.buttonRequestAutoLoad.Size = new System.Drawing.Size(90, 40);
            this.buttonRequestAutoLoad.TabIndex = 0;
            this.buttonRequestAutoLoad.Text = "Auto Load";
            this.buttonRequestAutoLoad.UseVisualStyleBackColor = true;
            this.buttonRequestAutoLoad.Click += new System.EventHandler(this.modeSelectChanged);
            // buttonRequestAutoPF
            this.buttonRequestAutoPF.Location = new System.Drawing.Point(106, 20);
            this.buttonRequestAutoPF.Name = "buttonRequestAutoPF";
            this.buttonRequestAutoPF.Size = new System.Drawing.Size(90, 40);
            this.buttonRequestAutoPF.TabIndex = 1;
            this.buttonRequestAutoPF.Text = "Auto kVAR";
            this.buttonRequestAutoPF.UseVisualStyleBackColor = true;
            this.buttonRequestAutoPF.Click += new System.EventHandler(this.modeSelectChanged);
            // buttonRequestExternal
            this.buttonRequestExternal.Location = new System.Drawing.Point(202, 20);
            this.buttonRequestExternal.Name = "buttonRequestExternal";
            this.buttonRequestExternal.Size = new System.Drawing.Size(90, 40);
            this.buttonRequestExternal.TabIndex = 2;
            this.buttonRequestExternal.Text = "Relay";
            this.buttonRequestExternal.UseVisualStyleBackColor = true;
            this.buttonRequestExternal.Click += new System.EventHandler(this.modeSelectChanged);
            // buttonRequestForceOpen
            this.buttonRequestForceOpen.Location = new System.Drawing.Point(298, 20);
            this.buttonRequestForceOpen.Name = "buttonRequestForceOpen";
            this.buttonRequestForceOpen.Size = new System.Drawing.Size(90, 40);
            this.buttonRequestForceOpen.TabIndex = 3;
            this.buttonRequestForceOpen.Text = "Force Open";
            this.buttonRequestForceOpen.UseVisualStyleBackColor = true;
            this.buttonRequestForceOpen.Click += new System.EventHandler(this.modeSelectChanged);
            // buttonRequestForceClosed
            this.buttonRequestForceClosed.Location = new System.Drawing.Point(394, 20);
            this.buttonRequestForceClosed.Name = "buttonRequestForceClosed";
            this.buttonRequestForceClosed.Size = new System.Drawing.Size(90, 40);
            this.buttonRequestForceClosed.TabIndex = 4;
            this.buttonRequestForceClosed.Text = "Force Closed";
            this.buttonRequestForceClosed.UseVisualStyleBackColor = true;
            this.buttonRequestForceClosed.Click += new System.EventHandler(this.modeSelectChanged);
            // buttonRequestDebugForceClosed
            this.buttonRequestDebugForceClosed.Location = new System.Drawing.Point(490, 20);
            this.buttonRequestDebugForceClosed.Name = "buttonRequestDebugForceClosed";
            this.buttonRequestDebugForceClosed.Size = new System.Drawing.Size(90, 40);
            this.buttonRequestDebugForceClosed.TabIndex = 5;
            this.buttonRequestDebugForceClosed.Text = "Debug Force Close";
            this.buttonRequestDebugForceClosed.UseVisualStyleBackColor = true;
            this.buttonRequestDebugForceClosed.Visible = false;
            this.buttonRequestDebugForceClosed.Click += new System.EventHandler(this.modeSelectChanged);
            // labelContactorMode
            this.labelContactorMode.Location = new System.Drawing.Point(10, 72);
            this.labelContactorMode.Name = "labelContactorMode";
            this.labelContactorMode.Size = new System.Drawing.Size(80, 20);
            this.labelContactorMode.TabIndex = 6;
            this.labelContactorMode.Text = "Mode:";
            // textboxContactorMode
            this.textboxContactorMode.Location = new System.Drawing.Point(106, 69);
            this.textboxContactorMode.Name = "textboxContactorMode";
            this.textboxContactorMode.ReadOnly = true;
            this.textboxContactorMode.Size = new System.Drawing.Size(186, 22);
            this.textboxContactorMode.TabIndex = 7;
            // groupBoxContactorAutoMode
            this.groupBoxContactorAutoMode.Controls.Add(this.labelActivateAt);
            this.groupBoxContactorAutoMode.Controls.Add(this.trackBarActSetpoint);
            this.groupBoxContactorAutoMode.Controls.Add(this.labelLoadHysteresis);
            this.groupBoxContactorAutoMode.Controls.Add(this.trackBarLoadHysteresis);
            this.groupBoxContactorAutoMode.Controls.Add(this.labelTargetKVAR);
            this.groupBoxContactorAutoMode.Controls.Add(this.trackBarKVARSetpoint);
            this.groupBoxContactorAutoMode.Controls.Add(this.labelTargetHyst);
            this.groupBoxContactorAutoMode.Controls.Add(this.trackBarHystSetpoint);
            this.groupBoxContactorAutoMode.Controls.Add(this.labelKVARTarget);
            this.groupBoxContactorAutoMode.Location = new System.Drawing.Point(8, 110);
            this.groupBoxContactorAutoMode.Name = "groupBoxContactorAutoMode";
            this.groupBoxContactorAutoMode.Size = new System.Drawing.Size(596, 160);
            this.groupBoxContactorAutoMode.TabIndex = 1;
            this.groupBoxContactorAutoMode.TabStop = false;
            this.groupBoxContactorAutoMode.Text = "Auto Mode Setpoints";
            // labelActivateAt
            this.labelActivateAt.Location = new System.Drawing.Point(10, 22);
            this.labelActivateAt.Name = "labelActivateAt";
            this.labelActivateAt.Size = new System.Drawing.Size(280, 18);
            this.labelActivateAt.TabIndex = 0;
            this.labelActivateAt.Text = "Close at: 0%";
            // trackBarActSetpoint
            this.trackBarActSetpoint.Location = new System.Drawing.Point(10, 42);
            this.trackBarActSetpoint.Maximum = 100;
            this.trackBarActSetpoint.Name = "trackBarActSetpoint";
            this.trackBarActSetpoint.Size = new System.Drawing.Size(280, 45);
            this.trackBarActSetpoint.TabIndex = 1;
            this.trackBarActSetpoint.TickFrequency = 10;
            this.trackBarActSetpoint.Scroll += new System.EventHandler(this.tkbActSetpoint_Scroll);
            this.trackBarActSetpoint.ValueChanged += new System.EventHandler(this.tkbActSetpoint_ValueChanged);
            this.trackBarActSetpoint.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tkbActSetpoint_MouseDown);
            this.trackBarActSetpoint.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tkbActSetpoint_MouseUp);
            // labelLoadHysteresis
            this.labelLoadHysteresis.Location = new System.Drawing.Point(305, 22);
            this.labelLoadHysteresis.Name = "labelLoadHysteresis";
            this.labelLoadHysteresis.Size = new System.Drawing.Size(280, 18);
            this.labelLoadHysteresis.TabIndex = 2;
            this.labelLoadHysteresis.Text = "Auto Load Hysteresis: 0";
            // trackBarLoadHysteresis
            this.trackBarLoadHysteresis.Location = new System.Drawing.Point(305, 42);
            this.trackBarLoadHysteresis.Maximum = 100;
            this.trackBarLoadHysteresis.Name = "trackBarLoadHysteresis";
            this.trackBarLoadHysteresis.Size = new System.Drawing.Size(280, 45);
            this.trackBarLoadHysteresis.TabIndex = 3;
            this.trackBarLoadHysteresis.TickFrequency = 10;
            this.trackBarLoadHysteresis.Scroll += new System.EventHandler(this.tkbLoadHysteresis_Scroll);
            this.trackBarLoadHysteresis.ValueChanged += new System.EventHandler(this.tkbLoadHysteresis_ValueChanged);
            this.trackBarLoadHysteresis.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tkbLoadHysteresis_MouseDown);
            this.trackBarLoadHysteresis.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tkbLoadHysteresis_MouseUp);
            // labelTargetKVAR
            this.labelTargetKVAR.Location = new System.Drawing.Point(10, 22);
            this.labelTargetKVAR.Name = "labelTargetKVAR";
            this.labelTargetKVAR.Size = new System.Drawing.Size(280, 18);
            this.labelTargetKVAR.TabIndex = 4;
            this.labelTargetKVAR.Text = "Target kVAR: 0";
            this.labelTargetKVAR.Visible = false;
            // trackBarKVARSetpoint
            this.trackBarKVARSetpoint.Location = new System.Drawing.Point(10, 42);
            this.trackBarKVARSetpoint.Name = "trackBarKVARSetpoint";
            this.trackBarKVARSetpoint.Size = new System.Drawing.Size(280, 45);
            this.trackBarKVARSetpoint.TabIndex = 5;
            this.trackBarKVARSetpoint.Visible = false;
            this.trackBarKVARSetpoint.Scroll += new System.EventHandler(this.tkbKVARSetpoint_Scroll);
            this.trackBarKVARSetpoint.ValueChanged += new System.EventHandler(this.tkbPFSetpoint_ValueChanged);
            this.trackBarKVARSetpoint.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tkbPFSetpoint_MouseDown);
            this.trackBarKVARSetpoint.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tkbPFSetpoint_MouseUp);
            // labelTargetHyst
            this.labelTargetHyst.Location = new System.Drawing.Point(305, 22);
            this.labelTargetHyst.Name = "labelTargetHyst";
            this.labelTargetHyst.Size = new System.Drawing.Size(280, 18);
            this.labelTargetHyst.TabIndex = 6;
            this.labelTargetHyst.Text = "Target kVAR Hysteresis: 0";
            this.labelTargetHyst.Visible = false;
            // trackBarHystSetpoint
            this.trackBarHystSetpoint.Location = new System.Drawing.Point(305, 42);
            this.trackBarHystSetpoint.Maximum = 100;
            this.trackBarHystSetpoint.Name = "trackBarHystSetpoint";
            this.trackBarHystSetpoint.Size = new System.Drawing.Size(280, 45);
            this.trackBarHystSetpoint.TabIndex = 7;
            this.trackBarHystSetpoint.TickFrequency = 10;
            this.trackBarHystSetpoint.Visible = false;
            this.trackBarHystSetpoint.Scroll += new System.EventHandler(this.tkbHystSetpoint_Scroll);
            this.trackBarHystSetpoint.ValueChanged += new System.EventHandler(this.tkbUtilSetpoint_ValueChanged);
            this.trackBarHystSetpoint.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tkbUtilSetpoint_MouseDown);
            this.trackBarHystSetpoint.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tkbUtilSetpoint_MouseUp);
            // labelKVARTarget
            this.labelKVARTarget.Location = new System.Drawing.Point(10, 100);
            this.labelKVARTarget.Name = "labelKVARTarget";
            this.labelKVARTarget.Size = new System.Drawing.Size(575, 36);
            this.labelKVARTarget.TabIndex = 8;
            this.labelKVARTarget.Text = "The target kVAR range is 1.5 times the step 1 kVAR either side of zero.";
            this.labelKVARTarget.Visible = false;
            // groupBoxContactorDelay
            this.groupBoxContactorDelay.Controls.Add(this.label9);
            this.groupBoxContactorDelay.Controls.Add(this.label10);
            this.groupBoxContactorDelay.Controls.Add(this.label3);
            this.groupBoxContactorDelay.Controls.Add(this.textboxOpenDelay);
            this.groupBoxContactorDelay.Controls.Add(this.numericUpDownOpenDelay);
            this.groupBoxContactorDelay.Controls.Add(this.label5);
            this.groupBoxContactorDelay.Controls.Add(this.buttonOpenDelaySet);
            this.groupBoxContactorDelay.Controls.Add(this.label4);
            this.groupBoxContactorDelay.Controls.Add(this.textboxCloseDelay);
            this.groupBoxContactorDelay.Controls.Add(this.numericUpDownCloseDelay);
            this.groupBoxContactorDelay.Controls.Add(this.label8);
            this.groupBoxContactorDelay.Controls.Add(this.buttonCloseDelaySet);
            this.groupBoxContactorDelay.Location = new System.Drawing.Point(8, 274);
            this.groupBoxContactorDelay.Name = "groupBoxContactorDelay";
            this.groupBoxContactorDelay.Size = new System.Drawing.Size(350, 120);
            this.groupBoxContactorDelay.TabIndex = 2;
            this.groupBoxContactorDelay.TabStop = false;
            this.groupBoxContactorDelay.Text = "Contactor Delays";
            // label9
            this.label9.Location = new System.Drawing.Point(110, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(60, 18);
            this.label9.TabIndex = 0;
            this.label9.Text = "Device";
            // label10
            this.label10.Location = new System.Drawing.Point(180, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(70, 18);
            this.label10.TabIndex = 1;
            this.label10.Text = "New";
            // label3
            this.label3.Location = new System.Drawing.Point(10, 46);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 18);
            this.label3.TabIndex = 2;
            this.label3.Text = "Open Delay:";
            // textboxOpenDelay
            this.textboxOpenDelay.Location = new System.Drawing.Point(110, 43);
            this.textboxOpenDelay.Name = "textboxOpenDelay";
            this.textboxOpenDelay.ReadOnly = true;
            this.textboxOpenDelay.Size = new System.Drawing.Size(60, 22);
            this.textboxOpenDelay.TabIndex = 3;
            // numericUpDownOpenDelay
            this.numericUpDownOpenDelay.Location = new System.Drawing.Point(180, 43);
            this.numericUpDownOpenDelay.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownOpenDelay.Name = "numericUpDownOpenDelay";
            this.numericUpDownOpenDelay.Size = new System.Drawing.Size(70, 22);
            this.numericUpDownOpenDelay.TabIndex = 4;
            // label5
            this.label5.Location = new System.Drawing.Point(252, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(20, 18);
            this.label5.TabIndex = 5;
            this.label5.Text = "s";
            // buttonOpenDelaySet
            this.buttonOpenDelaySet.Location = new System.Drawing.Point(275, 40);
            this.buttonOpenDelaySet.Name = "buttonOpenDelaySet";
            this.buttonOpenDelaySet.Size = new System.Drawing.Size(65, 28);
            this.buttonOpenDelaySet.TabIndex = 6;
            this.buttonOpenDelaySet.Text = "Set";
            this.buttonOpenDelaySet.UseVisualStyleBackColor = true;
            this.buttonOpenDelaySet.Click += new System.EventHandler(this.btnOpenDelaySet_Click);
            // label4
            this.label4.Location = new System.Drawing.Point(10, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 18);
            this.label4.TabIndex = 7;
            this.label4.Text = "Close Delay:";
            // textboxCloseDelay
            this.textboxCloseDelay.Location = new System.Drawing.Point(110, 79);
            this.textboxCloseDelay.Name = "textboxCloseDelay";
            this.textboxCloseDelay.ReadOnly = true;
            this.textboxCloseDelay.Size = new System.Drawing.Size(60, 22);
            this.textboxCloseDelay.TabIndex = 8;
            // numericUpDownCloseDelay
            this.numericUpDownCloseDelay.Location = new System.Drawing.Point(180, 79);
            this.numericUpDownCloseDelay.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownCloseDelay.Name = "numericUpDownCloseDelay";
            this.numericUpDownCloseDelay.Size = new System.Drawing.Size(70, 22);
            this.numericUpDownCloseDelay.TabIndex = 9;
            // label8
            this.label8.Location = new System.Drawing.Point(252, 82);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(20, 18);
            this.label8.TabIndex = 10;
            this.label8.Text = "s";
            // buttonCloseDelaySet
            this.buttonCloseDelaySet.Location = new System.Drawing.Point(275, 76);
            this.buttonCloseDelaySet.Name = "buttonCloseDelaySet";
            this.buttonCloseDelaySet.Size = new System.Drawing.Size(65, 28);
            this.buttonCloseDelaySet.TabIndex = 11;
            this.buttonCloseDelaySet.Text = "Set";
            this.buttonCloseDelaySet.UseVisualStyleBackColor = true;
            this.buttonCloseDelaySet.Click += new System.EventHandler(this.btnCloseDelaySet_Click);
            // groupBoxContactorInfo
            this.groupBoxContactorInfo.Controls.Add(this.labelContactorState);
            this.groupBoxContactorInfo.Controls.Add(this.textboxContactor);
            this.groupBoxContactorInfo.Controls.Add(this.labelCloseTime);
            this.groupBoxContactorInfo.Controls.Add(this.progressBarReCloseTime);
            this.groupBoxContactorInfo.Location = new System.Drawing.Point(366, 274);
            this.groupBoxContactorInfo.Name = "groupBoxContactorInfo";
            this.groupBoxContactorInfo.Size = new System.Drawing.Size(238, 120);
            this.groupBoxContactorInfo.TabIndex = 3;
            this.groupBoxContactorInfo.TabStop = false;
            this.groupBoxContactorInfo.Text = "Contactor";
            // labelContactorState
            this.labelContactorState.Location = new System.Drawing.Point(10, 28);
            this.labelContactorState.Name = "labelContactorState";
            this.labelContactorState.Size = new System.Drawing.Size(90, 18);
            this.labelContactorState.TabIndex = 0;
            this.labelContactorState.Text = "State:";
            // textboxContactor
            this.textboxContactor.Location = new System.Drawing.Point(110, 25);
            this.textboxContactor.Name = "textboxContactor";
            this.textboxContactor.ReadOnly = true;
            this.textboxContactor.Size = new System.Drawing.Size(118, 22);
            this.textboxContactor.TabIndex = 1;
            // labelCloseTime
            this.labelCloseTime.Location = new System.Drawing.Point(10, 60);
            this.labelCloseTime.Name = "labelCloseTime";
            this.labelCloseTime.Size = new System.Drawing.Size(200, 18);
            this.labelCloseTime.TabIndex = 2;
            this.labelCloseTime.Text = "Re-close time:";
            // progressBarReCloseTime
            this.progressBarReCloseTime.Location = new System.Drawing.Point(10, 82);
            this.progressBarReCloseTime.Name = "progressBarReCloseTime";
            this.progressBarReCloseTime.Size = new System.Drawing.Size(218, 20);
            this.progressBarReCloseTime.TabIndex = 3;
            // groupBoxContactorReset
            this.groupBoxContactorReset.Controls.Add(this.buttonResetContactor);
            this.groupBoxContactorReset.Controls.Add(this.labelAutoResetStatus);
            this.groupBoxContactorReset.Controls.Add(this.buttonEnableAutoReset);
            this.groupBoxContactorReset.Controls.Add(this.buttonDisableAutoReset);
            this.groupBoxContactorReset.Location = new System.Drawing.Point(8, 398);
            this.groupBoxContactorReset.Name = "groupBoxContactorReset";
            this.groupBoxContactorReset.Size = new System.Drawing.Size(596, 64);
            this.groupBoxContactorReset.TabIndex = 4;
            this.groupBoxContactorReset.TabStop = false;
            this.groupBoxContactorReset.Text = "Contactor Reset";
            // buttonResetContactor
            this.buttonResetContactor.Location = new System.Drawing.Point(10, 22);
            this.buttonResetContactor.Name = "buttonResetContactor";
            this.buttonResetContactor.Size = new System.Drawing.Size(130, 32);
            this.buttonResetContactor.TabIndex = 0;
            this.buttonResetContactor.Text = "Reset Contactor";
            this.buttonResetContactor.UseVisualStyleBackColor = true;
            this.buttonResetContactor.Click += new System.EventHandler(this.btnResetContactor_Click);
            // labelAutoResetStatus
            this.labelAutoResetStatus.Location = new System.Drawing.Point(160, 30);
            this.labelAutoResetStatus.Name = "labelAutoResetStatus";
            this.labelAutoResetStatus.Size = new System.Drawing.Size(200, 18);
            this.labelAutoResetStatus.TabIndex = 1;
            this.labelAutoResetStatus.Text = "Auto Reset";
            // buttonEnableAutoReset
            this.buttonEnableAutoReset.Location = new System.Drawing.Point(380, 22);
            this.buttonEnableAutoReset.Name = "buttonEnableAutoReset";
            this.buttonEnableAutoReset.Size = new System.Drawing.Size(100, 32);
            this.buttonEnableAutoReset.TabIndex = 2;
            this.buttonEnableAutoReset.Text = "Enable Auto Reset";
            this.buttonEnableAutoReset.UseVisualStyleBackColor = true;
            this.buttonEnableAutoReset.Click += new System.EventHandler(this.btnEnableAutoReset_Click);
            // buttonDisableAutoReset
            this.buttonDisableAutoReset.Location = new System.Drawing.Point(486, 22);
            this.buttonDisableAutoReset.Name = "buttonDisableAutoReset";
            this.buttonDisableAutoReset.Size = new System.Drawing.Size(100, 32);
            this.buttonDisableAutoReset.TabIndex = 3;
            this.buttonDisableAutoReset.Text = "Disable Auto Reset";
            this.buttonDisableAutoReset.UseVisualStyleBackColor = true;
            this.buttonDisableAutoReset.Click += new System.EventHandler(this.btnDisableAutoReset_Click);
            // panelAlertManager
            this.panelAlertManager.Controls.Add(this.alertManager);
            this.panelAlertManager.Location = new System.Drawing.Point(8, 6);
            this.panelAlertManager.Name = "panelAlertManager";
            this.panelAlertManager.Size = new System.Drawing.Size(596, 300);
            this.panelAlertManager.TabIndex = 0;
            // alertManager
            this.alertManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alertManager.Location = new System.Drawing.Point(0, 0);
            this.alertManager.Name = "alertManager";
            this.alertManager.Size = new System.Drawing.Size(596, 300);
            this.alertManager.TabIndex = 0;
            // groubBoxRelay1Config
            this.groubBoxRelay1Config.Controls.Add(this.buttonRelay1ConfigOff);
            this.groubBoxRelay1Config.Controls.Add(this.buttonRelay1ConfigTuneThermSw);
            this.groubBoxRelay1Config.Controls.Add(this.buttonRelay1ConfigLineThermSw);
            this.groubBoxRelay1Config.Controls.Add(this.buttonRelay1ConfigReset);
            this.groubBoxRelay1Config.Controls.Add(this.buttonRelay1ConfigExternalIn);
            this.groubBoxRelay1Config.Location = new System.Drawing.Point(8, 310);
            this.groubBoxRelay1Config.Name = "groubBoxRelay1Config";
            this.groubBoxRelay1Config.Size = new System.Drawing.Size(294, 196);
            this.groubBoxRelay1Config.TabIndex = 1;
            this.groubBoxRelay1Config.TabStop = false;
            this.groubBoxRelay1Config.Text = "Relay Input 1";
            // buttonRelay1ConfigOff
            this.buttonRelay1ConfigOff.Location = new System.Drawing.Point(10, 22);
            this.buttonRelay1ConfigOff.Name = "buttonRelay1ConfigOff";
            this.buttonRelay1ConfigOff.Size = new System.Drawing.Size(274, 30);
            this.buttonRelay1ConfigOff.TabIndex = 0;
            this.buttonRelay1ConfigOff.Text = "Off";
            this.buttonRelay1ConfigOff.UseVisualStyleBackColor = true;
            this.buttonRelay1ConfigOff.Click += new System.EventHandler(this.relay1InputConfigChanged);
            // buttonRelay1ConfigTuneThermSw
            this.buttonRelay1ConfigTuneThermSw.Location = new System.Drawing.Point(10, 56);
            this.buttonRelay1ConfigTuneThermSw.Name = "buttonRelay1ConfigTuneThermSw";
            this.buttonRelay1ConfigTuneThermSw.Size = new System.Drawing.Size(274, 30);
            this.buttonRelay1ConfigTuneThermSw.TabIndex = 1;
            this.buttonRelay1ConfigTuneThermSw.Text = "Tune Reactor Thermal Switch";
            this.buttonRelay1ConfigTuneThermSw.UseVisualStyleBackColor = true;
            this.buttonRelay1ConfigTuneThermSw.Click += new System.EventHandler(this.relay1InputConfigChanged);
            // buttonRelay1ConfigLineThermSw
            this.buttonRelay1ConfigLineThermSw.Location = new System.Drawing.Point(10, 90);
            this.buttonRelay1ConfigLineThermSw.Name = "buttonRelay1ConfigLineThermSw";
            this.buttonRelay1ConfigLineThermSw.Size = new System.Drawing.Size(274, 30);
            this.buttonRelay1ConfigLineThermSw.TabIndex = 2;
            this.buttonRelay1ConfigLineThermSw.Text = "Line Reactor Thermal Switch";
            this.buttonRelay1ConfigLineThermSw.UseVisualStyleBackColor = true;
            this.buttonRelay1ConfigLineThermSw.Click += new System.EventHandler(this.relay1InputConfigChanged);
            // buttonRelay1ConfigReset
            this.buttonRelay1ConfigReset.Location = new System.Drawing.Point(10, 124);
            this.buttonRelay1ConfigReset.Name = "buttonRelay1ConfigReset";
            this.buttonRelay1ConfigReset.Size = new System.Drawing.Size(274, 30);
            this.buttonRelay1ConfigReset.TabIndex = 3;
            this.buttonRelay1ConfigReset.Text = "Reset";
            this.buttonRelay1ConfigReset.UseVisualStyleBackColor = true;
            this.buttonRelay1ConfigReset.Click += new System.EventHandler(this.relay1InputConfigChanged);
            // buttonRelay1ConfigExternalIn
            this.buttonRelay1ConfigExternalIn.Location = new System.Drawing.Point(10, 158);
            this.buttonRelay1ConfigExternalIn.Name = "buttonRelay1ConfigExternalIn";
            this.buttonRelay1ConfigExternalIn.Size = new System.Drawing.Size(274, 30);
            this.buttonRelay1ConfigExternalIn.TabIndex = 4;
            this.buttonRelay1ConfigExternalIn.Text = "External Input";
            this.buttonRelay1ConfigExternalIn.UseVisualStyleBackColor = true;
            this.buttonRelay1ConfigExternalIn.Click += new System.EventHandler(this.relay1InputConfigChanged);
            // groubBoxRelay2Config
            this.groubBoxRelay2Config.Controls.Add(this.buttonRelay2ConfigOff);
            this.groubBoxRelay2Config.Controls.Add(this.buttonRelay2ConfigTuneThermSw);
            this.groubBoxRelay2Config.Controls.Add(this.buttonRelay2ConfigLineThermSw);
            this.groubBoxRelay2Config.Controls.Add(this.buttonRelay2ConfigReset);
            this.groubBoxRelay2Config.Controls.Add(this.buttonRelay2ConfigExternalIn);
            this.groubBoxRelay2Config.Location = new System.Drawing.Point(310, 310);
            this.groubBoxRelay2Config.Name = "groubBoxRelay2Config";
            this.groubBoxRelay2Config.Size = new System.Drawing.Size(294, 196);
            this.groubBoxRelay2Config.TabIndex = 2;
            this.groubBoxRelay2Config.TabStop = false;
            this.groubBoxRelay2Config.Text = "Relay Input 2";
            // buttonRelay2ConfigOff
            this.buttonRelay2ConfigOff.Location = new System.Drawing.Point(10, 22);
            this.buttonRelay2ConfigOff.Name = "buttonRelay2ConfigOff";
            this.buttonRelay2ConfigOff.Size = new System.Drawing.Size(274, 30);
            this.buttonRelay2ConfigOff.TabIndex = 0;
            this.buttonRelay2ConfigOff.Text = "Off";
            this.buttonRelay2ConfigOff.UseVisualStyleBackColor = true;
            this.buttonRelay2ConfigOff.Click += new System.EventHandler(this.relay2InputConfigChanged);
            // buttonRelay2ConfigTuneThermSw
            this.buttonRelay2ConfigTuneThermSw.Location = new System.Drawing.Point(10, 56);
            this.buttonRelay2ConfigTuneThermSw.Name = "buttonRelay2ConfigTuneThermSw";
            this.buttonRelay2ConfigTuneThermSw.Size = new System.Drawing.Size(274, 30);
            this.buttonRelay2ConfigTuneThermSw.TabIndex = 1;
            this.buttonRelay2ConfigTuneThermSw.Text = "Tune Reactor Thermal Switch";
            this.buttonRelay2ConfigTuneThermSw.UseVisualStyleBackColor = true;
            this.buttonRelay2ConfigTuneThermSw.Click += new System.EventHandler(this.relay2InputConfigChanged);
            // buttonRelay2ConfigLineThermSw
            this.buttonRelay2ConfigLineThermSw.Location = new System.Drawing.Point(10, 90);
            this.buttonRelay2ConfigLineThermSw.Name = "buttonRelay2ConfigLineThermSw";
            this.buttonRelay2ConfigLineThermSw.Size = new System.Drawing.Size(274, 30);
            this.buttonRelay2ConfigLineThermSw.TabIndex = 2;
            this.buttonRelay2ConfigLineThermSw.Text = "Line Reactor Thermal Switch";
            this.buttonRelay2ConfigLineThermSw.UseVisualStyleBackColor = true;
            this.buttonRelay2ConfigLineThermSw.Click += new System.EventHandler(this.relay2InputConfigChanged);
            // buttonRelay2ConfigReset
            this.buttonRelay2ConfigReset.Location = new System.Drawing.Point(10, 124);
            this.buttonRelay2ConfigReset.Name = "buttonRelay2ConfigReset";
            this.buttonRelay2ConfigReset.Size = new System.Drawing.Size(274, 30);
            this.buttonRelay2ConfigReset.TabIndex = 3;
            this.buttonRelay2ConfigReset.Text = "Reset";
            this.buttonRelay2ConfigReset.UseVisualStyleBackColor = true;
            this.buttonRelay2ConfigReset.Click += new System.EventHandler(this.relay2InputConfigChanged);
            // buttonRelay2ConfigExternalIn
            this.buttonRelay2ConfigExternalIn.Location = new System.Drawing.Point(10, 158);
            this.buttonRelay2ConfigExternalIn.Name = "buttonRelay2ConfigExternalIn";
            this.buttonRelay2ConfigExternalIn.Size = new System.Drawing.Size(274, 30);
            this.buttonRelay2ConfigExternalIn.TabIndex = 4;
            this.buttonRelay2ConfigExternalIn.Text = "External Input";
            this.buttonRelay2ConfigExternalIn.UseVisualStyleBackColor = true;
            this.buttonRelay2ConfigExternalIn.Click += new System.EventHandler(this.relay2InputConfigChanged);
            // groubBoxModbus
            this.groubBoxModbus.Controls.Add(this.label1);
            this.groubBoxModbus.Controls.Add(this.label2);
            this.groubBoxModbus.Controls.Add(this.labelMasterAddress);
            this.groubBoxModbus.Controls.Add(this.textboxMAddress);
            this.groubBoxModbus.Controls.Add(this.numericUpDownMBMaster);
            this.groubBoxModbus.Controls.Add(this.labelMasterBaud);
            this.groubBoxModbus.Controls.Add(this.textboxMBaud);
            this.groubBoxModbus.Controls.Add(this.comboBoxMBaud);
            this.groubBoxModbus.Controls.Add(this.labelMasterParity);
            this.groubBoxModbus.Controls.Add(this.textboxMParity);
            this.groubBoxModbus.Controls.Add(this.comboBoxMParity);
            this.groubBoxModbus.Controls.Add(this.buttonDefaultMBMaster);
            this.groubBoxModbus.Controls.Add(this.buttonSaveMBMaster);
            this.groubBoxModbus.Location = new System.Drawing.Point(8, 6);
            this.groubBoxModbus.Name = "groubBoxModbus";
            this.groubBoxModbus.Size = new System.Drawing.Size(294, 210);
            this.groubBoxModbus.TabIndex = 0;
            this.groubBoxModbus.TabStop = false;
            this.groubBoxModbus.Text = "Modbus Master (this program)";
            // label1
            this.label1.Location = new System.Drawing.Point(90, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Current";
            // label2
            this.label2.Location = new System.Drawing.Point(170, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "New";
            // labelMasterAddress
            this.labelMasterAddress.Location = new System.Drawing.Point(10, 46);
            this.labelMasterAddress.Name = "labelMasterAddress";
            this.labelMasterAddress.Size = new System.Drawing.Size(75, 18);
            this.labelMasterAddress.TabIndex = 2;
            this.labelMasterAddress.Text = "Address:";
            // textboxMAddress
            this.textboxMAddress.Location = new System.Drawing.Point(90, 43);
            this.textboxMAddress.Name = "textboxMAddress";
            this.textboxMAddress.ReadOnly = true;
            this.textboxMAddress.Size = new System.Drawing.Size(70, 22);
            this.textboxMAddress.TabIndex = 3;
            // numericUpDownMBMaster
            this.numericUpDownMBMaster.Location = new System.Drawing.Point(170, 43);
            this.numericUpDownMBMaster.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownMBMaster.Name = "numericUpDownMBMaster";
            this.numericUpDownMBMaster.Size = new System.Drawing.Size(110, 22);
            this.numericUpDownMBMaster.TabIndex = 4;
            // labelMasterBaud
            this.labelMasterBaud.Location = new System.Drawing.Point(10, 82);
            this.labelMasterBaud.Name = "labelMasterBaud";
            this.labelMasterBaud.Size = new System.Drawing.Size(75, 18);
            this.labelMasterBaud.TabIndex = 5;
            this.labelMasterBaud.Text = "Baud:";
            // textboxMBaud
            this.textboxMBaud.Location = new System.Drawing.Point(90, 79);
            this.textboxMBaud.Name = "textboxMBaud";
            this.textboxMBaud.ReadOnly = true;
            this.textboxMBaud.Size = new System.Drawing.Size(70, 22);
            this.textboxMBaud.TabIndex = 6;
            // comboBoxMBaud
            this.comboBoxMBaud.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.comboBoxMBaud.Location = new System.Drawing.Point(170, 79);
            this.comboBoxMBaud.Name = "comboBoxMBaud";
            this.comboBoxMBaud.Size = new System.Drawing.Size(110, 22);
            this.comboBoxMBaud.TabIndex = 7;
            // labelMasterParity
            this.labelMasterParity.Location = new System.Drawing.Point(10, 118);
            this.labelMasterParity.Name = "labelMasterParity";
            this.labelMasterParity.Size = new System.Drawing.Size(75, 18);
            this.labelMasterParity.TabIndex = 8;
            this.labelMasterParity.Text = "Parity:";
            // textboxMParity
            this.textboxMParity.Location = new System.Drawing.Point(90, 115);
            this.textboxMParity.Name = "textboxMParity";
            this.textboxMParity.ReadOnly = true;
            this.textboxMParity.Size = new System.Drawing.Size(70, 22);
            this.textboxMParity.TabIndex = 9;
            // comboBoxMParity
            this.comboBoxMParity.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even",
            "Mark",
            "Space"});
            this.comboBoxMParity.Location = new System.Drawing.Point(170, 115);
            this.comboBoxMParity.Name = "comboBoxMParity";
            this.comboBoxMParity.Size = new System.Drawing.Size(110, 22);
            this.comboBoxMParity.TabIndex = 10;
            // buttonDefaultMBMaster
            this.buttonDefaultMBMaster.Location = new System.Drawing.Point(90, 160);
            this.buttonDefaultMBMaster.Name = "buttonDefaultMBMaster";
            this.buttonDefaultMBMaster.Size = new System.Drawing.Size(90, 32);
            this.buttonDefaultMBMaster.TabIndex = 11;
            this.buttonDefaultMBMaster.Text = "Default";
            this.buttonDefaultMBMaster.UseVisualStyleBackColor = true;
            this.buttonDefaultMBMaster.Click += new System.EventHandler(this.btnDefaultMBMaster_Click);
            // buttonSaveMBMaster
            this.buttonSaveMBMaster.Location = new System.Drawing.Point(190, 160);
            this.buttonSaveMBMaster.Name = "buttonSaveMBMaster";
            this.buttonSaveMBMaster.Size = new System.Drawing.Size(90, 32);
            this.buttonSaveMBMaster.TabIndex = 12;
            this.buttonSaveMBMaster.Text = "Save";
            this.buttonSaveMBMaster.UseVisualStyleBackColor = true;
            this.buttonSaveMBMaster.Click += new System.EventHandler(this.btnSaveMBMaster_Click);
            // groupBoxModbusDevice
            this.groupBoxModbusDevice.Controls.Add(this.label6);
            this.groupBoxModbusDevice.Controls.Add(this.label7);
            this.groupBoxModbusDevice.Controls.Add(this.labelSlaveAddress);
            this.groupBoxModbusDevice.Controls.Add(this.textboxSAddress);
            this.groupBoxModbusDevice.Controls.Add(this.numericUpDownMBSlave);
            this.groupBoxModbusDevice.Controls.Add(this.labelSlaveBaud);
            this.groupBoxModbusDevice.Controls.Add(this.textboxSBaud);
            this.groupBoxModbusDevice.Controls.Add(this.comboBoxSBaud);
            this.groupBoxModbusDevice.Controls.Add(this.labelSlaveSave);
            this.groupBoxModbusDevice.Controls.Add(this.textboxSParity);
            this.groupBoxModbusDevice.Controls.Add(this.comboBoxSParity);
            this.groupBoxModbusDevice.Controls.Add(this.buttonDefaultMBSlave);
            this.groupBoxModbusDevice.Controls.Add(this.buttonSaveMBSlave);
            this.groupBoxModbusDevice.Location = new System.Drawing.Point(310, 6);
            this.groupBoxModbusDevice.Name = "groupBoxModbusDevice";
            this.groupBoxModbusDevice.Size = new System.Drawing.Size(294, 210);
            this.groupBoxModbusDevice.TabIndex = 1;
            this.groupBoxModbusDevice.TabStop = false;
            this.groupBoxModbusDevice.Text = "Modbus Slave (controller)";
            // label6
            this.label6.Location = new System.Drawing.Point(90, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(70, 18);
            this.label6.TabIndex = 0;
            this.label6.Text = "Current";
            // label7
            this.label7.Location = new System.Drawing.Point(170, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(70, 18);
            this.label7.TabIndex = 1;
            this.label7.Text = "New";
            // labelSlaveAddress
            this.labelSlaveAddress.Location = new System.Drawing.Point(10, 46);
            this.labelSlaveAddress.Name = "labelSlaveAddress";
            this.labelSlaveAddress.Size = new System.Drawing.Size(75, 18);
            this.labelSlaveAddress.TabIndex = 2;
            this.labelSlaveAddress.Text = "Address:";
            // textboxSAddress
            this.textboxSAddress.Location = new System.Drawing.Point(90, 43);
            this.textboxSAddress.Name = "textboxSAddress";
            this.textboxSAddress.ReadOnly = true;
            this.textboxSAddress.Size = new System.Drawing.Size(70, 22);
            this.textboxSAddress.TabIndex = 3;
            // numericUpDownMBSlave
            this.numericUpDownMBSlave.Location = new System.Drawing.Point(170, 43);
            this.numericUpDownMBSlave.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownMBSlave.Name = "numericUpDownMBSlave";
            this.numericUpDownMBSlave.Size = new System.Drawing.Size(110, 22);
            this.numericUpDownMBSlave.TabIndex = 4;
            // labelSlaveBaud
            this.labelSlaveBaud.Location = new System.Drawing.Point(10, 82);
            this.labelSlaveBaud.Name = "labelSlaveBaud";
            this.labelSlaveBaud.Size = new System.Drawing.Size(75, 18);
            this.labelSlaveBaud.TabIndex = 5;
            this.labelSlaveBaud.Text = "Baud:";
            // textboxSBaud
            this.textboxSBaud.Location = new System.Drawing.Point(90, 79);
            this.textboxSBaud.Name = "textboxSBaud";
            this.textboxSBaud.ReadOnly = true;
            this.textboxSBaud.Size = new System.Drawing.Size(70, 22);
            this.textboxSBaud.TabIndex = 6;
            // comboBoxSBaud
            this.comboBoxSBaud.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.comboBoxSBaud.Location = new System.Drawing.Point(170, 79);
            this.comboBoxSBaud.Name = "comboBoxSBaud";
            this.comboBoxSBaud.Size = new System.Drawing.Size(110, 22);
            this.comboBoxSBaud.TabIndex = 7;
            // labelSlaveSave
            this.labelSlaveSave.Location = new System.Drawing.Point(10, 118);
            this.labelSlaveSave.Name = "labelSlaveSave";
            this.labelSlaveSave.Size = new System.Drawing.Size(75, 18);
            this.labelSlaveSave.TabIndex = 8;
            this.labelSlaveSave.Text = "Parity:";
            // textboxSParity
            this.textboxSParity.Location = new System.Drawing.Point(90, 115);
            this.textboxSParity.Name = "textboxSParity";
            this.textboxSParity.ReadOnly = true;
            this.textboxSParity.Size = new System.Drawing.Size(70, 22);
            this.textboxSParity.TabIndex = 9;
            // comboBoxSParity
            this.comboBoxSParity.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even",
            "Mark",
            "Space"});
            this.comboBoxSParity.Location = new System.Drawing.Point(170, 115);
            this.comboBoxSParity.Name = "comboBoxSParity";
            this.comboBoxSParity.Size = new System.Drawing.Size(110, 22);
            this.comboBoxSParity.TabIndex = 10;
            // buttonDefaultMBSlave
            this.buttonDefaultMBSlave.Location = new System.Drawing.Point(90, 160);
            this.buttonDefaultMBSlave.Name = "buttonDefaultMBSlave";
            this.buttonDefaultMBSlave.Size = new System.Drawing.Size(90, 32);
            this.buttonDefaultMBSlave.TabIndex = 11;
            this.buttonDefaultMBSlave.Text = "Default";
            this.buttonDefaultMBSlave.UseVisualStyleBackColor = true;
            this.buttonDefaultMBSlave.Click += new System.EventHandler(this.btnDefaultMBSlave_Click);
            // buttonSaveMBSlave
            this.buttonSaveMBSlave.Location = new System.Drawing.Point(190, 160);
            this.buttonSaveMBSlave.Name = "buttonSaveMBSlave";
            this.buttonSaveMBSlave.Size = new System.Drawing.Size(90, 32);
            this.buttonSaveMBSlave.TabIndex = 12;
            this.buttonSaveMBSlave.Text = "Save";
            this.buttonSaveMBSlave.UseVisualStyleBackColor = true;
            this.buttonSaveMBSlave.Click += new System.EventHandler(this.btnSaveMBSlave_Click);
            // groupBoxModbus
            this.groupBoxModbus.Controls.Add(this.labelModbusInfo);
            this.groupBoxModbus.Location = new System.Drawing.Point(8, 222);
            this.groupBoxModbus.Name = "groupBoxModbus";
            this.groupBoxModbus.Size = new System.Drawing.Size(596, 80);
            this.groupBoxModbus.TabIndex = 2;
            this.groupBoxModbus.TabStop = false;
            this.groupBoxModbus.Text = "About these settings";
            // labelModbusInfo
            this.labelModbusInfo.Location = new System.Drawing.Point(10, 22);
            this.labelModbusInfo.Name = "labelModbusInfo";
            this.labelModbusInfo.Size = new System.Drawing.Size(576, 50);
            this.labelModbusInfo.TabIndex = 0;
            this.labelModbusInfo.Text = "Master settings change only the serial link this program uses. Slave settings are written to the controller and read back from it.";
            // groubBoxBluetoothControl
            this.groubBoxBluetoothControl.Controls.Add(this.buttonEnableBluetooth);
            this.groubBoxBluetoothControl.Controls.Add(this.buttonDisableBluetooth);
            this.groubBoxBluetoothControl.Location = new System.Drawing.Point(8, 6);
            this.groubBoxBluetoothControl.Name = "groubBoxBluetoothControl";
            this.groubBoxBluetoothControl.Size = new System.Drawing.Size(294, 100);
            this.groubBoxBluetoothControl.TabIndex = 0;
            this.groubBoxBluetoothControl.TabStop = false;
            this.groubBoxBluetoothControl.Text = "Bluetooth Radio";
            // buttonEnableBluetooth
            this.buttonEnableBluetooth.Location = new System.Drawing.Point(10, 40);
            this.buttonEnableBluetooth.Name = "buttonEnableBluetooth";
            this.buttonEnableBluetooth.Size = new System.Drawing.Size(130, 32);
            this.buttonEnableBluetooth.TabIndex = 0;
            this.buttonEnableBluetooth.Text = "Enable";
            this.buttonEnableBluetooth.UseVisualStyleBackColor = true;
            this.buttonEnableBluetooth.Click += new System.EventHandler(this.btnEnableBluetooth_Click);
            // buttonDisableBluetooth
            this.buttonDisableBluetooth.Location = new System.Drawing.Point(150, 40);
            this.buttonDisableBluetooth.Name = "buttonDisableBluetooth";
            this.buttonDisableBluetooth.Size = new System.Drawing.Size(134, 32);
            this.buttonDisableBluetooth.TabIndex = 1;
            this.buttonDisableBluetooth.Text = "Disable";
            this.buttonDisableBluetooth.UseVisualStyleBackColor = true;
            this.buttonDisableBluetooth.Click += new System.EventHandler(this.btnDisableBluetooth_Click);
            // groubBoxBluetoothConnectionStatus
            this.groubBoxBluetoothConnectionStatus.Controls.Add(this.textboxBluetoothConnectionState);
            this.groubBoxBluetoothConnectionStatus.Controls.Add(this.buttonBluetoothDisconnect);
            this.groubBoxBluetoothConnectionStatus.Controls.Add(this.buttonBluetoothDeleteBonds);
            this.groubBoxBluetoothConnectionStatus.Location = new System.Drawing.Point(310, 6);
            this.groubBoxBluetoothConnectionStatus.Name = "groubBoxBluetoothConnectionStatus";
            this.groubBoxBluetoothConnectionStatus.Size = new System.Drawing.Size(294, 100);
            this.groubBoxBluetoothConnectionStatus.TabIndex = 1;
            this.groubBoxBluetoothConnectionStatus.TabStop = false;
            this.groubBoxBluetoothConnectionStatus.Text = "Connection";
            // textboxBluetoothConnectionState
            this.textboxBluetoothConnectionState.Location = new System.Drawing.Point(10, 24);
            this.textboxBluetoothConnectionState.Name = "textboxBluetoothConnectionState";
            this.textboxBluetoothConnectionState.ReadOnly = true;
            this.textboxBluetoothConnectionState.Size = new System.Drawing.Size(274, 22);
            this.textboxBluetoothConnectionState.TabIndex = 0;
            // buttonBluetoothDisconnect
            this.buttonBluetoothDisconnect.Location = new System.Drawing.Point(10, 58);
            this.buttonBluetoothDisconnect.Name = "buttonBluetoothDisconnect";
            this.buttonBluetoothDisconnect.Size = new System.Drawing.Size(130, 32);
            this.buttonBluetoothDisconnect.TabIndex = 1;
            this.buttonBluetoothDisconnect.Text = "Disconnect";
            this.buttonBluetoothDisconnect.UseVisualStyleBackColor = true;
            this.buttonBluetoothDisconnect.Click += new System.EventHandler(this.btnBluetoothDisconnect_Click);
            // buttonBluetoothDeleteBonds
            this.buttonBluetoothDeleteBonds.Location = new System.Drawing.Point(150, 58);
            this.buttonBluetoothDeleteBonds.Name = "buttonBluetoothDeleteBonds";
            this.buttonBluetoothDeleteBonds.Size = new System.Drawing.Size(134, 32);
            this.buttonBluetoothDeleteBonds.TabIndex = 2;
            this.buttonBluetoothDeleteBonds.Text = "Delete Bonds";
            this.buttonBluetoothDeleteBonds.UseVisualStyleBackColor = true;
            this.buttonBluetoothDeleteBonds.Click += new System.EventHandler(this.btnBluetoothDeleteBonds_Click);
            // groupBoxRadioVersion
            this.groupBoxRadioVersion.Controls.Add(this.textBoxRadioVersion);
            this.groupBoxRadioVersion.Controls.Add(this.label12);
            this.groupBoxRadioVersion.Controls.Add(this.textBox1BGMVersion);
            this.groupBoxRadioVersion.Location = new System.Drawing.Point(8, 110);
            this.groupBoxRadioVersion.Name = "groupBoxRadioVersion";
            this.groupBoxRadioVersion.Size = new System.Drawing.Size(294, 94);
            this.groupBoxRadioVersion.TabIndex = 2;
            this.groupBoxRadioVersion.TabStop = false;
            this.groupBoxRadioVersion.Text = "Radio Version";
            // textBoxRadioVersion
            this.textBoxRadioVersion.Location = new System.Drawing.Point(10, 24);
            this.textBoxRadioVersion.Name = "textBoxRadioVersion";
            this.textBoxRadioVersion.ReadOnly = true;
            this.textBoxRadioVersion.Size = new System.Drawing.Size(274, 22);
            this.textBoxRadioVersion.TabIndex = 0;
            // label12
            this.label12.Location = new System.Drawing.Point(10, 62);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(75, 18);
            this.label12.TabIndex = 1;
            this.label12.Text = "Model:";
            // textBox1BGMVersion
            this.textBox1BGMVersion.Location = new System.Drawing.Point(90, 59);
            this.textBox1BGMVersion.Name = "textBox1BGMVersion";
            this.textBox1BGMVersion.ReadOnly = true;
            this.textBox1BGMVersion.Size = new System.Drawing.Size(194, 22);
            this.textBox1BGMVersion.TabIndex = 2;
            // groupBoxDeviceID
            this.groupBoxDeviceID.Controls.Add(this.label14);
            this.groupBoxDeviceID.Controls.Add(this.textBoxBluetoothDeviceID);
            this.groupBoxDeviceID.Controls.Add(this.label15);
            this.groupBoxDeviceID.Controls.Add(this.numericUpDownBluetoothDeviceID);
            this.groupBoxDeviceID.Controls.Add(this.buttonBluetoothApplyDeviceID);
            this.groupBoxDeviceID.Location = new System.Drawing.Point(310, 110);
            this.groupBoxDeviceID.Name = "groupBoxDeviceID";
            this.groupBoxDeviceID.Size = new System.Drawing.Size(294, 94);
            this.groupBoxDeviceID.TabIndex = 3;
            this.groupBoxDeviceID.TabStop = false;
            this.groupBoxDeviceID.Text = "Device ID";
            // label14
            this.label14.Location = new System.Drawing.Point(10, 27);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(85, 18);
            this.label14.TabIndex = 0;
            this.label14.Text = "Current ID:";
            // textBoxBluetoothDeviceID
            this.textBoxBluetoothDeviceID.Location = new System.Drawing.Point(100, 24);
            this.textBoxBluetoothDeviceID.Name = "textBoxBluetoothDeviceID";
            this.textBoxBluetoothDeviceID.ReadOnly = true;
            this.textBoxBluetoothDeviceID.Size = new System.Drawing.Size(184, 22);
            this.textBoxBluetoothDeviceID.TabIndex = 1;
            // label15
            this.label15.Location = new System.Drawing.Point(10, 62);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(85, 18);
            this.label15.TabIndex = 2;
            this.label15.Text = "New ID:";
            // numericUpDownBluetoothDeviceID
            this.numericUpDownBluetoothDeviceID.Location = new System.Drawing.Point(100, 59);
            this.numericUpDownBluetoothDeviceID.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericUpDownBluetoothDeviceID.Name = "numericUpDownBluetoothDeviceID";
            this.numericUpDownBluetoothDeviceID.Size = new System.Drawing.Size(100, 22);
            this.numericUpDownBluetoothDeviceID.TabIndex = 3;
            // buttonBluetoothApplyDeviceID
            this.buttonBluetoothApplyDeviceID.Location = new System.Drawing.Point(206, 56);
            this.buttonBluetoothApplyDeviceID.Name = "buttonBluetoothApplyDeviceID";
            this.buttonBluetoothApplyDeviceID.Size = new System.Drawing.Size(78, 28);
            this.buttonBluetoothApplyDeviceID.TabIndex = 4;
            this.buttonBluetoothApplyDeviceID.Text = "Apply";
            this.buttonBluetoothApplyDeviceID.UseVisualStyleBackColor = true;
            this.buttonBluetoothApplyDeviceID.Click += new System.EventHandler(this.btnBluetoothApplyDeviceID_Click);
            // groubBoxBluetoothSecurity
            this.groubBoxBluetoothSecurity.Controls.Add(this.textBoxBluetoothSecurityMode);
            this.groubBoxBluetoothSecurity.Controls.Add(this.buttonBluetoothLowSec);
            this.groubBoxBluetoothSecurity.Controls.Add(this.buttonBluetoothHighSec);
            this.groubBoxBluetoothSecurity.Location = new System.Drawing.Point(8, 208);
            this.groubBoxBluetoothSecurity.Name = "groubBoxBluetoothSecurity";
            this.groubBoxBluetoothSecurity.Size = new System.Drawing.Size(596, 64);
            this.groubBoxBluetoothSecurity.TabIndex = 4;
            this.groubBoxBluetoothSecurity.TabStop = false;
            this.groubBoxBluetoothSecurity.Text = "Security";
            // textBoxBluetoothSecurityMode
            this.textBoxBluetoothSecurityMode.Location = new System.Drawing.Point(10, 27);
            this.textBoxBluetoothSecurityMode.Name = "textBoxBluetoothSecurityMode";
            this.textBoxBluetoothSecurityMode.ReadOnly = true;
            this.textBoxBluetoothSecurityMode.Size = new System.Drawing.Size(250, 22);
            this.textBoxBluetoothSecurityMode.TabIndex = 0;
            // buttonBluetoothLowSec
            this.buttonBluetoothLowSec.Location = new System.Drawing.Point(300, 22);
            this.buttonBluetoothLowSec.Name = "buttonBluetoothLowSec";
            this.buttonBluetoothLowSec.Size = new System.Drawing.Size(140, 32);
            this.buttonBluetoothLowSec.TabIndex = 1;
            this.buttonBluetoothLowSec.Text = "Basic Security";
            this.buttonBluetoothLowSec.UseVisualStyleBackColor = true;
            this.buttonBluetoothLowSec.Click += new System.EventHandler(this.btnBluetoothLowSec_Click);
            // buttonBluetoothHighSec
            this.buttonBluetoothHighSec.Location = new System.Drawing.Point(446, 22);
            this.buttonBluetoothHighSec.Name = "buttonBluetoothHighSec";
            this.buttonBluetoothHighSec.Size = new System.Drawing.Size(140, 32);
            this.buttonBluetoothHighSec.TabIndex = 2;
            this.buttonBluetoothHighSec.Text = "High Security";
            this.buttonBluetoothHighSec.UseVisualStyleBackColor = true;
            this.buttonBluetoothHighSec.Click += new System.EventHandler(this.btnBluetoothHighSec_Click);
            // groubBoxBasicSecSettings
            this.groubBoxBasicSecSettings.Controls.Add(this.label20);
            this.groubBoxBasicSecSettings.Controls.Add(this.textBoxBluetoothCurrentPasskeyLowSec);
            this.groubBoxBasicSecSettings.Controls.Add(this.label19);
            this.groubBoxBasicSecSettings.Controls.Add(this.textBoxBluetoothNewPasskey);
            this.groubBoxBasicSecSettings.Controls.Add(this.buttonBluetoothChangePasskey);
            this.groubBoxBasicSecSettings.Location = new System.Drawing.Point(8, 276);
            this.groubBoxBasicSecSettings.Name = "groubBoxBasicSecSettings";
            this.groubBoxBasicSecSettings.Size = new System.Drawing.Size(596, 100);
            this.groubBoxBasicSecSettings.TabIndex = 5;
            this.groubBoxBasicSecSettings.TabStop = false;
            this.groubBoxBasicSecSettings.Text = "Basic Security Settings";
            // label20
            this.label20.Location = new System.Drawing.Point(10, 28);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(115, 18);
            this.label20.TabIndex = 0;
            this.label20.Text = "Current Passkey:";
            // textBoxBluetoothCurrentPasskeyLowSec
            this.textBoxBluetoothCurrentPasskeyLowSec.Location = new System.Drawing.Point(130, 25);
            this.textBoxBluetoothCurrentPasskeyLowSec.Name = "textBoxBluetoothCurrentPasskeyLowSec";
            this.textBoxBluetoothCurrentPasskeyLowSec.ReadOnly = true;
            this.textBoxBluetoothCurrentPasskeyLowSec.Size = new System.Drawing.Size(120, 22);
            this.textBoxBluetoothCurrentPasskeyLowSec.TabIndex = 1;
            // label19
            this.label19.Location = new System.Drawing.Point(10, 64);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(115, 18);
            this.label19.TabIndex = 2;
            this.label19.Text = "New Passkey:";
            // textBoxBluetoothNewPasskey
            this.textBoxBluetoothNewPasskey.Location = new System.Drawing.Point(130, 61);
            this.textBoxBluetoothNewPasskey.Name = "textBoxBluetoothNewPasskey";
            this.textBoxBluetoothNewPasskey.Size = new System.Drawing.Size(120, 22);
            this.textBoxBluetoothNewPasskey.TabIndex = 3;
            // buttonBluetoothChangePasskey
            this.buttonBluetoothChangePasskey.Location = new System.Drawing.Point(260, 57);
            this.buttonBluetoothChangePasskey.Name = "buttonBluetoothChangePasskey";
            this.buttonBluetoothChangePasskey.Size = new System.Drawing.Size(140, 30);
            this.buttonBluetoothChangePasskey.TabIndex = 4;
            this.buttonBluetoothChangePasskey.Text = "Change Passkey";
            this.buttonBluetoothChangePasskey.UseVisualStyleBackColor = true;
            this.buttonBluetoothChangePasskey.Click += new System.EventHandler(this.btnBluetoothChangePasskey_Click);
            // groubBoxHighSecSettings
            this.groubBoxHighSecSettings.Controls.Add(this.label21);
            this.groubBoxHighSecSettings.Controls.Add(this.textBoxBluetoothPairingMode);
            this.groubBoxHighSecSettings.Controls.Add(this.buttonBluetoothAllowNewConnections);
            this.groubBoxHighSecSettings.Controls.Add(this.buttonBluetoothDenyNewConnections);
            this.groubBoxHighSecSettings.Controls.Add(this.label17);
            this.groubBoxHighSecSettings.Controls.Add(this.textBoxBluetoothPasskeyFeedback);
            this.groubBoxHighSecSettings.Location = new System.Drawing.Point(8, 276);
            this.groubBoxHighSecSettings.Name = "groubBoxHighSecSettings";
            this.groubBoxHighSecSettings.Size = new System.Drawing.Size(596, 100);
            this.groubBoxHighSecSettings.TabIndex = 6;
            this.groubBoxHighSecSettings.TabStop = false;
            this.groubBoxHighSecSettings.Text = "High Security Settings";
            this.groubBoxHighSecSettings.Visible = false;
            // label21
            this.label21.Location = new System.Drawing.Point(10, 28);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(115, 18);
            this.label21.TabIndex = 0;
            this.label21.Text = "Pairing Mode:";
            // textBoxBluetoothPairingMode
            this.textBoxBluetoothPairingMode.Location = new System.Drawing.Point(130, 25);
            this.textBoxBluetoothPairingMode.Name = "textBoxBluetoothPairingMode";
            this.textBoxBluetoothPairingMode.ReadOnly = true;
            this.textBoxBluetoothPairingMode.Size = new System.Drawing.Size(200, 22);
            this.textBoxBluetoothPairingMode.TabIndex = 1;
            // buttonBluetoothAllowNewConnections
            this.buttonBluetoothAllowNewConnections.Location = new System.Drawing.Point(340, 18);
            this.buttonBluetoothAllowNewConnections.Name = "buttonBluetoothAllowNewConnections";
            this.buttonBluetoothAllowNewConnections.Size = new System.Drawing.Size(120, 34);
            this.buttonBluetoothAllowNewConnections.TabIndex = 2;
            this.buttonBluetoothAllowNewConnections.Text = "Allow New Connections";
            this.buttonBluetoothAllowNewConnections.UseVisualStyleBackColor = true;
            this.buttonBluetoothAllowNewConnections.Click += new System.EventHandler(this.btnBluetoothAllowNewConnections_Click);
            // buttonBluetoothDenyNewConnections
            this.buttonBluetoothDenyNewConnections.Location = new System.Drawing.Point(466, 18);
            this.buttonBluetoothDenyNewConnections.Name = "buttonBluetoothDenyNewConnections";
            this.buttonBluetoothDenyNewConnections.Size = new System.Drawing.Size(120, 34);
            this.buttonBluetoothDenyNewConnections.TabIndex = 3;
            this.buttonBluetoothDenyNewConnections.Text = "Deny New Connections";
            this.buttonBluetoothDenyNewConnections.UseVisualStyleBackColor = true;
            this.buttonBluetoothDenyNewConnections.Click += new System.EventHandler(this.btnBluetoothDenyNewConnections_Click);
            // label17
            this.label17.Location = new System.Drawing.Point(10, 64);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(115, 18);
            this.label17.TabIndex = 4;
            this.label17.Text = "Passkey:";
            // textBoxBluetoothPasskeyFeedback
            this.textBoxBluetoothPasskeyFeedback.Location = new System.Drawing.Point(130, 61);
            this.textBoxBluetoothPasskeyFeedback.Name = "textBoxBluetoothPasskeyFeedback";
            this.textBoxBluetoothPasskeyFeedback.ReadOnly = true;
            this.textBoxBluetoothPasskeyFeedback.Size = new System.Drawing.Size(120, 22);
            this.textBoxBluetoothPasskeyFeedback.TabIndex = 5;
            // groupBoxEthernetIP
            this.groupBoxEthernetIP.Controls.Add(this.groupBoxEthernetConfig);
            this.groupBoxEthernetIP.Controls.Add(this.groupBoxEthernetVersion);
            this.groupBoxEthernetIP.Controls.Add(this.groupBoxEthernetLEDs);
            this.groupBoxEthernetIP.Controls.Add(this.groupBoxEthernetDiagnostics);
            this.groupBoxEthernetIP.Location = new System.Drawing.Point(8, 6);
            this.groupBoxEthernetIP.Name = "groupBoxEthernetIP";
            this.groupBoxEthernetIP.Size = new System.Drawing.Size(596, 420);
            this.groupBoxEthernetIP.TabIndex = 0;
            this.groupBoxEthernetIP.TabStop = false;
            this.groupBoxEthernetIP.Text = "Ethernet Module";
            // groupBoxEthernetConfig
            this.groupBoxEthernetConfig.Controls.Add(this.labelEthernetIPAddress);
            this.groupBoxEthernetConfig.Controls.Add(this.textBoxEthernetIPAddress);
            this.groupBoxEthernetConfig.Controls.Add(this.labelEtherentSubNet);
            this.groupBoxEthernetConfig.Controls.Add(this.textBoxEthernetSubNet);
            this.groupBoxEthernetConfig.Controls.Add(this.labelEthernetGateway);
            this.groupBoxEthernetConfig.Controls.Add(this.textBoxEthernetGateway);
            this.groupBoxEthernetConfig.Controls.Add(this.labelMACAddress);
            this.groupBoxEthernetConfig.Controls.Add(this.textBoxEthernetMACAddress);
            this.groupBoxEthernetConfig.Controls.Add(this.labelEthernetDCHP);
            this.groupBoxEthernetConfig.Controls.Add(this.textBoxEthernetDCHP);
            this.groupBoxEthernetConfig.Controls.Add(this.labelEthernetCom);
            this.groupBoxEthernetConfig.Controls.Add(this.textBoxEthernetCom);
            this.groupBoxEthernetConfig.Location = new System.Drawing.Point(10, 20);
            this.groupBoxEthernetConfig.Name = "groupBoxEthernetConfig";
            this.groupBoxEthernetConfig.Size = new System.Drawing.Size(290, 222);
            this.groupBoxEthernetConfig.TabIndex = 0;
            this.groupBoxEthernetConfig.TabStop = false;
            this.groupBoxEthernetConfig.Text = "Configuration";
            // labelEthernetIPAddress
            this.labelEthernetIPAddress.Location = new System.Drawing.Point(10, 28);
            this.labelEthernetIPAddress.Name = "labelEthernetIPAddress";
            this.labelEthernetIPAddress.Size = new System.Drawing.Size(100, 18);
            this.labelEthernetIPAddress.TabIndex = 0;
            this.labelEthernetIPAddress.Text = "IP Address:";
            // textBoxEthernetIPAddress
            this.textBoxEthernetIPAddress.Location = new System.Drawing.Point(115, 25);
            this.textBoxEthernetIPAddress.Name = "textBoxEthernetIPAddress";
            this.textBoxEthernetIPAddress.ReadOnly = true;
            this.textBoxEthernetIPAddress.Size = new System.Drawing.Size(165, 22);
            this.textBoxEthernetIPAddress.TabIndex = 1;
            // labelEtherentSubNet
            this.labelEtherentSubNet.Location = new System.Drawing.Point(10, 60);
            this.labelEtherentSubNet.Name = "labelEtherentSubNet";
            this.labelEtherentSubNet.Size = new System.Drawing.Size(100, 18);
            this.labelEtherentSubNet.TabIndex = 2;
            this.labelEtherentSubNet.Text = "Subnet Mask:";
            // textBoxEthernetSubNet
            this.textBoxEthernetSubNet.Location = new System.Drawing.Point(115, 57);
            this.textBoxEthernetSubNet.Name = "textBoxEthernetSubNet";
            this.textBoxEthernetSubNet.ReadOnly = true;
            this.textBoxEthernetSubNet.Size = new System.Drawing.Size(165, 22);
            this.textBoxEthernetSubNet.TabIndex = 3;
            // labelEthernetGateway
            this.labelEthernetGateway.Location = new System.Drawing.Point(10, 92);
            this.labelEthernetGateway.Name = "labelEthernetGateway";
            this.labelEthernetGateway.Size = new System.Drawing.Size(100, 18);
            this.labelEthernetGateway.TabIndex = 4;
            this.labelEthernetGateway.Text = "Gateway:";
            // textBoxEthernetGateway
            this.textBoxEthernetGateway.Location = new System.Drawing.Point(115, 89);
            this.textBoxEthernetGateway.Name = "textBoxEthernetGateway";
            this.textBoxEthernetGateway.ReadOnly = true;
            this.textBoxEthernetGateway.Size = new System.Drawing.Size(165, 22);
            this.textBoxEthernetGateway.TabIndex = 5;
            // labelMACAddress
            this.labelMACAddress.Location = new System.Drawing.Point(10, 124);
            this.labelMACAddress.Name = "labelMACAddress";
            this.labelMACAddress.Size = new System.Drawing.Size(100, 18);
            this.labelMACAddress.TabIndex = 6;
            this.labelMACAddress.Text = "MAC Address:";
            // textBoxEthernetMACAddress
            this.textBoxEthernetMACAddress.Location = new System.Drawing.Point(115, 121);
            this.textBoxEthernetMACAddress.Name = "textBoxEthernetMACAddress";
            this.textBoxEthernetMACAddress.ReadOnly = true;
            this.textBoxEthernetMACAddress.Size = new System.Drawing.Size(165, 22);
            this.textBoxEthernetMACAddress.TabIndex = 7;
            // labelEthernetDCHP
            this.labelEthernetDCHP.Location = new System.Drawing.Point(10, 156);
            this.labelEthernetDCHP.Name = "labelEthernetDCHP";
            this.labelEthernetDCHP.Size = new System.Drawing.Size(100, 18);
            this.labelEthernetDCHP.TabIndex = 8;
            this.labelEthernetDCHP.Text = "DHCP:";
            // textBoxEthernetDCHP
            this.textBoxEthernetDCHP.Location = new System.Drawing.Point(115, 153);
            this.textBoxEthernetDCHP.Name = "textBoxEthernetDCHP";
            this.textBoxEthernetDCHP.ReadOnly = true;
            this.textBoxEthernetDCHP.Size = new System.Drawing.Size(165, 22);
            this.textBoxEthernetDCHP.TabIndex = 9;
            // labelEthernetCom
            this.labelEthernetCom.Location = new System.Drawing.Point(10, 188);
            this.labelEthernetCom.Name = "labelEthernetCom";
            this.labelEthernetCom.Size = new System.Drawing.Size(100, 18);
            this.labelEthernetCom.TabIndex = 10;
            this.labelEthernetCom.Text = "Communication:";
            // textBoxEthernetCom
            this.textBoxEthernetCom.Location = new System.Drawing.Point(115, 185);
            this.textBoxEthernetCom.Name = "textBoxEthernetCom";
            this.textBoxEthernetCom.ReadOnly = true;
            this.textBoxEthernetCom.Size = new System.Drawing.Size(165, 22);
            this.textBoxEthernetCom.TabIndex = 11;
            // groupBoxEthernetVersion
            this.groupBoxEthernetVersion.Controls.Add(this.labelModuleHardwareVersion);
            this.groupBoxEthernetVersion.Controls.Add(this.textBoxEthernetModuleHardwareVersion);
            this.groupBoxEthernetVersion.Controls.Add(this.labelModuleFirmwareVersion);
            this.groupBoxEthernetVersion.Controls.Add(this.textBoxEthernetModuleFirmware);
            this.groupBoxEthernetVersion.Location = new System.Drawing.Point(306, 20);
            this.groupBoxEthernetVersion.Name = "groupBoxEthernetVersion";
            this.groupBoxEthernetVersion.Size = new System.Drawing.Size(280, 92);
            this.groupBoxEthernetVersion.TabIndex = 1;
            this.groupBoxEthernetVersion.TabStop = false;
            this.groupBoxEthernetVersion.Text = "Module";
            // labelModuleHardwareVersion
            this.labelModuleHardwareVersion.Location = new System.Drawing.Point(10, 28);
            this.labelModuleHardwareVersion.Name = "labelModuleHardwareVersion";
            this.labelModuleHardwareVersion.Size = new System.Drawing.Size(75, 18);
            this.labelModuleHardwareVersion.TabIndex = 0;
            this.labelModuleHardwareVersion.Text = "Type:";
            // textBoxEthernetModuleHardwareVersion
            this.textBoxEthernetModuleHardwareVersion.Location = new System.Drawing.Point(90, 25);
            this.textBoxEthernetModuleHardwareVersion.Name = "textBoxEthernetModuleHardwareVersion";
            this.textBoxEthernetModuleHardwareVersion.ReadOnly = true;
            this.textBoxEthernetModuleHardwareVersion.Size = new System.Drawing.Size(180, 22);
            this.textBoxEthernetModuleHardwareVersion.TabIndex = 1;
            // labelModuleFirmwareVersion
            this.labelModuleFirmwareVersion.Location = new System.Drawing.Point(10, 60);
            this.labelModuleFirmwareVersion.Name = "labelModuleFirmwareVersion";
            this.labelModuleFirmwareVersion.Size = new System.Drawing.Size(75, 18);
            this.labelModuleFirmwareVersion.TabIndex = 2;
            this.labelModuleFirmwareVersion.Text = "Firmware:";
            // textBoxEthernetModuleFirmware
            this.textBoxEthernetModuleFirmware.Location = new System.Drawing.Point(90, 57);
            this.textBoxEthernetModuleFirmware.Name = "textBoxEthernetModuleFirmware";
            this.textBoxEthernetModuleFirmware.ReadOnly = true;
            this.textBoxEthernetModuleFirmware.Size = new System.Drawing.Size(180, 22);
            this.textBoxEthernetModuleFirmware.TabIndex = 3;
            // groupBoxEthernetLEDs
            this.groupBoxEthernetLEDs.Controls.Add(this.labelEthernetLED1A);
            this.groupBoxEthernetLEDs.Controls.Add(this.ethernetLed1A);
            this.groupBoxEthernetLEDs.Controls.Add(this.labelEthernetLED1B);
            this.groupBoxEthernetLEDs.Controls.Add(this.ethernetLed1B);
            this.groupBoxEthernetLEDs.Controls.Add(this.labelEthernetLED2A);
            this.groupBoxEthernetLEDs.Controls.Add(this.ethernetLed2A);
            this.groupBoxEthernetLEDs.Controls.Add(this.labelEthernetLED2B);
            this.groupBoxEthernetLEDs.Controls.Add(this.ethernetLed2B);
            this.groupBoxEthernetLEDs.Controls.Add(this.labelEthernetLED3A);
            this.groupBoxEthernetLEDs.Controls.Add(this.ethernetLed3A);
            this.groupBoxEthernetLEDs.Controls.Add(this.labelEthernetLED3B);
            this.groupBoxEthernetLEDs.Controls.Add(this.ethernetLed3B);
            this.groupBoxEthernetLEDs.Controls.Add(this.labelEthernetLED4A);
            this.groupBoxEthernetLEDs.Controls.Add(this.ethernetLed4A);
            this.groupBoxEthernetLEDs.Controls.Add(this.labelEthernetLED4B);
            this.groupBoxEthernetLEDs.Controls.Add(this.ethernetLed4B);
            this.groupBoxEthernetLEDs.Controls.Add(this.label11);
            this.groupBoxEthernetLEDs.Location = new System.Drawing.Point(306, 116);
            this.groupBoxEthernetLEDs.Name = "groupBoxEthernetLEDs";
            this.groupBoxEthernetLEDs.Size = new System.Drawing.Size(280, 126);
            this.groupBoxEthernetLEDs.TabIndex = 2;
            this.groupBoxEthernetLEDs.TabStop = false;
            this.groupBoxEthernetLEDs.Text = "LEDs";
            // labelEthernetLED1A
            this.labelEthernetLED1A.Location = new System.Drawing.Point(10, 24);
            this.labelEthernetLED1A.Name = "labelEthernetLED1A";
            this.labelEthernetLED1A.Size = new System.Drawing.Size(28, 18);
            this.labelEthernetLED1A.TabIndex = 0;
            this.labelEthernetLED1A.Text = "1A";
            // ethernetLed1A
            this.ethernetLed1A.Location = new System.Drawing.Point(40, 22);
            this.ethernetLed1A.Name = "ethernetLed1A";
            this.ethernetLed1A.Size = new System.Drawing.Size(20, 20);
            this.ethernetLed1A.TabStop = false;
            // labelEthernetLED1B
            this.labelEthernetLED1B.Location = new System.Drawing.Point(80, 24);
            this.labelEthernetLED1B.Name = "labelEthernetLED1B";
            this.labelEthernetLED1B.Size = new System.Drawing.Size(28, 18);
            this.labelEthernetLED1B.TabIndex = 1;
            this.labelEthernetLED1B.Text = "1B";
            // ethernetLed1B
            this.ethernetLed1B.Location = new System.Drawing.Point(110, 22);
            this.ethernetLed1B.Name = "ethernetLed1B";
            this.ethernetLed1B.Size = new System.Drawing.Size(20, 20);
            this.ethernetLed1B.TabStop = false;
            // labelEthernetLED2A
            this.labelEthernetLED2A.Location = new System.Drawing.Point(10, 49);
            this.labelEthernetLED2A.Name = "labelEthernetLED2A";
            this.labelEthernetLED2A.Size = new System.Drawing.Size(28, 18);
            this.labelEthernetLED2A.TabIndex = 2;
            this.labelEthernetLED2A.Text = "2A";
            // ethernetLed2A
            this.ethernetLed2A.Location = new System.Drawing.Point(40, 47);
            this.ethernetLed2A.Name = "ethernetLed2A";
            this.ethernetLed2A.Size = new System.Drawing.Size(20, 20);
            this.ethernetLed2A.TabStop = false;
            // labelEthernetLED2B
            this.labelEthernetLED2B.Location = new System.Drawing.Point(80, 49);
            this.labelEthernetLED2B.Name = "labelEthernetLED2B";
            this.labelEthernetLED2B.Size = new System.Drawing.Size(28, 18);
            this.labelEthernetLED2B.TabIndex = 3;
            this.labelEthernetLED2B.Text = "2B";
            // ethernetLed2B
            this.ethernetLed2B.Location = new System.Drawing.Point(110, 47);
            this.ethernetLed2B.Name = "ethernetLed2B";
            this.ethernetLed2B.Size = new System.Drawing.Size(20, 20);
            this.ethernetLed2B.TabStop = false;
            // labelEthernetLED3A
            this.labelEthernetLED3A.Location = new System.Drawing.Point(10, 74);
            this.labelEthernetLED3A.Name = "labelEthernetLED3A";
            this.labelEthernetLED3A.Size = new System.Drawing.Size(28, 18);
            this.labelEthernetLED3A.TabIndex = 4;
            this.labelEthernetLED3A.Text = "3A";
            // ethernetLed3A
            this.ethernetLed3A.Location = new System.Drawing.Point(40, 72);
            this.ethernetLed3A.Name = "ethernetLed3A";
            this.ethernetLed3A.Size = new System.Drawing.Size(20, 20);
            this.ethernetLed3A.TabStop = false;
            // labelEthernetLED3B
            this.labelEthernetLED3B.Location = new System.Drawing.Point(80, 74);
            this.labelEthernetLED3B.Name = "labelEthernetLED3B";
            this.labelEthernetLED3B.Size = new System.Drawing.Size(28, 18);
            this.labelEthernetLED3B.TabIndex = 5;
            this.labelEthernetLED3B.Text = "3B";
            // ethernetLed3B
            this.ethernetLed3B.Location = new System.Drawing.Point(110, 72);
            this.ethernetLed3B.Name = "ethernetLed3B";
            this.ethernetLed3B.Size = new System.Drawing.Size(20, 20);
            this.ethernetLed3B.TabStop = false;
            // labelEthernetLED4A
            this.labelEthernetLED4A.Location = new System.Drawing.Point(10, 99);
            this.labelEthernetLED4A.Name = "labelEthernetLED4A";
            this.labelEthernetLED4A.Size = new System.Drawing.Size(28, 18);
            this.labelEthernetLED4A.TabIndex = 6;
            this.labelEthernetLED4A.Text = "4A";
            // ethernetLed4A
            this.ethernetLed4A.Location = new System.Drawing.Point(40, 97);
            this.ethernetLed4A.Name = "ethernetLed4A";
            this.ethernetLed4A.Size = new System.Drawing.Size(20, 20);
            this.ethernetLed4A.TabStop = false;
            // labelEthernetLED4B
            this.labelEthernetLED4B.Location = new System.Drawing.Point(80, 99);
            this.labelEthernetLED4B.Name = "labelEthernetLED4B";
            this.labelEthernetLED4B.Size = new System.Drawing.Size(28, 18);
            this.labelEthernetLED4B.TabIndex = 7;
            this.labelEthernetLED4B.Text = "4B";
            // ethernetLed4B
            this.ethernetLed4B.Location = new System.Drawing.Point(110, 97);
            this.ethernetLed4B.Name = "ethernetLed4B";
            this.ethernetLed4B.Size = new System.Drawing.Size(20, 20);
            this.ethernetLed4B.TabStop = false;
            // label11
            this.label11.Location = new System.Drawing.Point(150, 24);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(120, 90);
            this.label11.TabIndex = 8;
            this.label11.Text = "Hover over an LED or its name to see what it shows.";
            // groupBoxEthernetDiagnostics
            this.groupBoxEthernetDiagnostics.Controls.Add(this.labelEthernetAppStatus);
            this.groupBoxEthernetDiagnostics.Controls.Add(this.textBoxEthernetAppStatus);
            this.groupBoxEthernetDiagnostics.Controls.Add(this.labelEtherentModuleStatus);
            this.groupBoxEthernetDiagnostics.Controls.Add(this.textBoxModuleStatus);
            this.groupBoxEthernetDiagnostics.Controls.Add(this.labelEthernetError);
            this.groupBoxEthernetDiagnostics.Controls.Add(this.textBoxEthernetError);
            this.groupBoxEthernetDiagnostics.Controls.Add(this.labelEthernetException);
            this.groupBoxEthernetDiagnostics.Controls.Add(this.textBoxEthernetException);
            this.groupBoxEthernetDiagnostics.Location = new System.Drawing.Point(10, 248);
            this.groupBoxEthernetDiagnostics.Name = "groupBoxEthernetDiagnostics";
            this.groupBoxEthernetDiagnostics.Size = new System.Drawing.Size(576, 160);
            this.groupBoxEthernetDiagnostics.TabIndex = 3;
            this.groupBoxEthernetDiagnostics.TabStop = false;
            this.groupBoxEthernetDiagnostics.Text = "Diagnostics";
            // labelEthernetAppStatus
            this.labelEthernetAppStatus.Location = new System.Drawing.Point(10, 28);
            this.labelEthernetAppStatus.Name = "labelEthernetAppStatus";
            this.labelEthernetAppStatus.Size = new System.Drawing.Size(130, 18);
            this.labelEthernetAppStatus.TabIndex = 0;
            this.labelEthernetAppStatus.Text = "Application Status:";
            // textBoxEthernetAppStatus
            this.textBoxEthernetAppStatus.Location = new System.Drawing.Point(145, 25);
            this.textBoxEthernetAppStatus.Name = "textBoxEthernetAppStatus";
            this.textBoxEthernetAppStatus.ReadOnly = true;
            this.textBoxEthernetAppStatus.Size = new System.Drawing.Size(420, 22);
            this.textBoxEthernetAppStatus.TabIndex = 1;
            // labelEtherentModuleStatus
            this.labelEtherentModuleStatus.Location = new System.Drawing.Point(10, 60);
            this.labelEtherentModuleStatus.Name = "labelEtherentModuleStatus";
            this.labelEtherentModuleStatus.Size = new System.Drawing.Size(130, 18);
            this.labelEtherentModuleStatus.TabIndex = 2;
            this.labelEtherentModuleStatus.Text = "Module Status:";
            // textBoxModuleStatus
            this.textBoxModuleStatus.Location = new System.Drawing.Point(145, 57);
            this.textBoxModuleStatus.Name = "textBoxModuleStatus";
            this.textBoxModuleStatus.ReadOnly = true;
            this.textBoxModuleStatus.Size = new System.Drawing.Size(420, 22);
            this.textBoxModuleStatus.TabIndex = 3;
            // labelEthernetError
            this.labelEthernetError.Location = new System.Drawing.Point(10, 92);
            this.labelEthernetError.Name = "labelEthernetError";
            this.labelEthernetError.Size = new System.Drawing.Size(130, 18);
            this.labelEthernetError.TabIndex = 4;
            this.labelEthernetError.Text = "Error:";
            // textBoxEthernetError
            this.textBoxEthernetError.Location = new System.Drawing.Point(145, 89);
            this.textBoxEthernetError.Name = "textBoxEthernetError";
            this.textBoxEthernetError.ReadOnly = true;
            this.textBoxEthernetError.Size = new System.Drawing.Size(420, 22);
            this.textBoxEthernetError.TabIndex = 5;
            // labelEthernetException
            this.labelEthernetException.Location = new System.Drawing.Point(10, 124);
            this.labelEthernetException.Name = "labelEthernetException";
            this.labelEthernetException.Size = new System.Drawing.Size(130, 18);
            this.labelEthernetException.TabIndex = 6;
            this.labelEthernetException.Text = "Exception:";
            // textBoxEthernetException
            this.textBoxEthernetException.Location = new System.Drawing.Point(145, 121);
            this.textBoxEthernetException.Name = "textBoxEthernetException";
            this.textBoxEthernetException.ReadOnly = true;
            this.textBoxEthernetException.Size = new System.Drawing.Size(420, 22);
            this.textBoxEthernetException.TabIndex = 7;
            // 
            // bwUpdateTimer
            // 
            this.bwUpdateTimer.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwUpdateTimer_DoWork);
            this.bwUpdateTimer.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwUpdateTimer_RunWorkerCompleted);
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 560);
            this.Controls.Add(this.tabControlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Settings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBluetoothDeviceID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMBSlave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMBMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCloseDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOpenDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarHystSetpoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarKVARSetpoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLoadHysteresis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarActSetpoint)).EndInit();
            this.groupBoxEthernetDiagnostics.ResumeLayout(false);
            this.groupBoxEthernetDiagnostics.PerformLayout();
            this.groupBoxEthernetLEDs.ResumeLayout(false);
            this.groupBoxEthernetLEDs.PerformLayout();
            this.groupBoxEthernetVersion.ResumeLayout(false);
            this.groupBoxEthernetVersion.PerformLayout();
            this.groupBoxEthernetConfig.ResumeLayout(false);
            this.groupBoxEthernetConfig.PerformLayout();
            this.groupBoxEthernetIP.ResumeLayout(false);
            this.groupBoxEthernetIP.PerformLayout();
            this.groubBoxHighSecSettings.ResumeLayout(false);
            this.groubBoxHighSecSettings.PerformLayout();
            this.groubBoxBasicSecSettings.ResumeLayout(false);
            this.groubBoxBasicSecSettings.PerformLayout();
            this.groubBoxBluetoothSecurity.ResumeLayout(false);
            this.groubBoxBluetoothSecurity.PerformLayout();
            this.groupBoxDeviceID.ResumeLayout(false);
            this.groupBoxDeviceID.PerformLayout();
            this.groupBoxRadioVersion.ResumeLayout(false);
            this.groupBoxRadioVersion.PerformLayout();
            this.groubBoxBluetoothConnectionStatus.ResumeLayout(false);
            this.groubBoxBluetoothConnectionStatus.PerformLayout();
            this.groubBoxBluetoothControl.ResumeLayout(false);
            this.groubBoxBluetoothControl.PerformLayout();
            this.groupBoxModbus.ResumeLayout(false);
            this.groupBoxModbus.PerformLayout();
            this.groupBoxModbusDevice.ResumeLayout(false);
            this.groupBoxModbusDevice.PerformLayout();
            this.groubBoxModbus.ResumeLayout(false);
            this.groubBoxModbus.PerformLayout();
            this.groubBoxRelay2Config.ResumeLayout(false);
            this.groubBoxRelay2Config.PerformLayout();
            this.groubBoxRelay1Config.ResumeLayout(false);
            this.groubBoxRelay1Config.PerformLayout();
            this.panelAlertManager.ResumeLayout(false);
            this.groupBoxContactorReset.ResumeLayout(false);
            this.groupBoxContactorReset.PerformLayout();
            this.groupBoxContactorInfo.ResumeLayout(false);
            this.groupBoxContactorInfo.PerformLayout();
            this.groupBoxContactorDelay.ResumeLayout(false);
            this.groupBoxContactorDelay.PerformLayout();
            this.groupBoxContactorAutoMode.ResumeLayout(false);
            this.groupBoxContactorAutoMode.PerformLayout();
            this.groupBoxContactorMode.ResumeLayout(false);
            this.groupBoxContactorMode.PerformLayout();
            this.panelTabEthernet.ResumeLayout(false);
            this.tabPageEthernet.ResumeLayout(false);
            this.panelTabBluetooth.ResumeLayout(false);
            this.tabPageBluetooth.ResumeLayout(false);
            this.panelTabModbus.ResumeLayout(false);
            this.tabPageModbus.ResumeLayout(false);
            this.panelTabStatus.ResumeLayout(false);
            this.tabPageStatus.ResumeLayout(false);
            this.panelTabContactor.ResumeLayout(false);
            this.tabPageContactor.ResumeLayout(false);
            this.tabControlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
