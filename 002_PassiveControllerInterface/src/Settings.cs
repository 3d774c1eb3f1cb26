/*
 * Keeps a settings window in step with a device's parameter table by polling it and redrawing the
 * contactor, Modbus, fault, Bluetooth and Ethernet panels. The constructor wires both alert
 * managers to the same save and clear handlers, does one full refresh, then starts a background
 * worker whose only work is a short sleep. Each completion enables or disables controls from the
 * link state and access level, refreshes everything through updateGUI, and restarts the worker, so
 * the loop runs until the form is disposed. The trackbar fields decide when device values may
 * overwrite what the user is adjusting.
 */
using PassiveControllerLogic;
using PassiveControllerEntities;
using PassiveControllerData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace PassiveControllerInterface
{
    public partial class Settings : Form
    {
        public PCLogic logic { get; set; }
        /// <summary>
        /// The source of every value shown: the parameter table, link status, table-loaded flag and
        /// baud rate are read from it on each tick.
        /// </summary>
        public PCData data { get; set; }

        /// <summary>
        /// Milliseconds the worker sleeps per cycle, so panels refresh about ten times a second
        /// plus however long each refresh takes.
        /// </summary>
        private readonly int updateInterval = 100;
        /// <summary>
        /// Starts at 2000 and is recomputed from the baud rate on every connected contactor
        /// refresh; the formula and worked values are in UpdateContactorGUI.
        /// </summary>
        private int trackBarUpdateDelay = 2000;
        /// <summary>
        /// Guards the refresh in the completed handler: when Enter returns false, that tick's
        /// refresh is skipped but the worker is still restarted.
        /// </summary>
        private PassiveControllerEntities.Gate backgroundLoopGate;
        private bool flagTrackbarChanged = false;
        /// <summary>
        /// While true, device values are not written into the setpoint trackbars or the open/close
        /// delay text boxes, so a drag in progress is not overwritten.
        /// </summary>
        private bool flagTrackbarUserMouseDown = false;
        private bool legacyRelayMode = true;
        private bool legacyAlertMode = false;
        const int MIN_SECURITY_LEVEL = 1;
        /// <summary>
        /// Hold-off counted in ticks: while above zero, trackbar and delay-box refreshes are
        /// suppressed. It is counted down by one per tick, and only in the automatic-load and
        /// automatic-kVAR cases of updateContactorSM.
        /// </summary>
        private int countTrackbarRefreshDelay = 0;
        private int tkbActSetpointOldVal = 0;
        private int tkbActSetpointNewVal = 0;
        private int tkbLoadHysteresisOldVal;
        private int tkbLoadHysteresisNewVal;
        private int tkbKVARSetpointOldVal;
        private int tkbKVARSetpointNewVal;
        private int tkbUtilSetpointOldVal;
        private int tkbUtilSetpointNewVal;
        /// <summary>
        /// Trackbar range for the kVAR setpoint: plus and minus one and a half times the step-1
        /// kVAR value once automatic-kVAR mode is seen. Both stay 0 until then.
        /// </summary>
        private int kVARMaxTarget = 0;
        private int kVARMinTarget = 0;
        /// <summary>
        /// Created here rather than in InitializeComponent, so it already exists when the
        /// constructor subscribes to its events.
        /// </summary>
        private AlertManagerLegacy legacyAlertManager = new AlertManagerLegacy { Dock = DockStyle.Fill };
        private List<EthernetLed> ledIndicators;

        private IContainer components;
        private GroupBox groubBoxModbus;
        private Button buttonRequestForceClosed;
        private Button buttonRequestForceOpen;
        private Label labelContactorMode;
        private TextBox textboxContactorMode;
        private TrackBar trackBarActSetpoint;
        private Label labelContactorState;
        private Label labelActivateAt;
        private Button buttonRequestExternal;
        private TextBox textboxContactor;
        private Button buttonRequestAutoLoad;
        private Label labelLoadHysteresis;
        private TrackBar trackBarLoadHysteresis;
        private BackgroundWorker bwUpdateTimer;
        private Label labelTargetHyst;
        private TrackBar trackBarHystSetpoint;
        private Button buttonRequestAutoPF;
        private TrackBar trackBarKVARSetpoint;
        private Label labelTargetKVAR;
        private Label labelCloseTime;
        private ProgressBar progressBarReCloseTime;
        private Label label4;
        private Label label3;
        private Button buttonCloseDelaySet;
        private Button buttonOpenDelaySet;
        private NumericUpDown numericUpDownCloseDelay;
        private NumericUpDown numericUpDownOpenDelay;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label label5;
        private TextBox textboxCloseDelay;
        private TextBox textboxOpenDelay;
        private Panel panelAlertManager;
        private AlertManager alertManager;
        private GroupBox groubBoxRelay1Config;
        private Button buttonRelay2ConfigLineThermSw;
        private Button buttonRelay2ConfigReset;
        private Button buttonRelay2ConfigOff;
        private Button buttonRelay1ConfigExternalIn;
        private Button buttonRelay1ConfigLineThermSw;
        private Button buttonRelay1ConfigReset;
        private Button buttonRelay1ConfigOff;
        private Button buttonRelay2ConfigTuneThermSw;
        private Button buttonRelay1ConfigTuneThermSw;
        private Button buttonRelay2ConfigExternalIn;
        private TabControl tabControlMain;
        private TabPage tabPageStatus;
        private TabPage tabPageContactor;
        private TabPage tabPageModbus;
        private GroupBox groubBoxRelay2Config;
        private Button buttonResetContactor;
        private GroupBox groupBoxContactorReset;
        private GroupBox groupBoxContactorInfo;
        private GroupBox groupBoxContactorAutoMode;
        private GroupBox groupBoxContactorDelay;
        private GroupBox groupBoxContactorMode;
        private ToolTip toolTip1;
        private Button buttonEnableAutoReset;
        private Button buttonDisableAutoReset;
        private Label labelAutoResetStatus;
        private Panel panelTabContactor;
        private Panel panelTabStatus;
        private Panel panelTabModbus;
        private Label labelKVARTarget;
        private Label label1;
        private Label label2;
        private Button buttonSaveMBMaster;
        private TextBox textboxMParity;
        private TextBox textboxMBaud;
        private TextBox textboxMAddress;
        private Button buttonDefaultMBMaster;
        private Label labelMasterAddress;
        private ComboBox comboBoxMBaud;
        private Label labelMasterParity;
        private ComboBox comboBoxMParity;
        private NumericUpDown numericUpDownMBMaster;
        private Label labelMasterBaud;
        private GroupBox groupBoxModbusDevice;
        private Label labelModbusInfo;
        private Label label6;
        private Label label7;
        private Button buttonSaveMBSlave;
        private TextBox textboxSParity;
        private TextBox textboxSBaud;
        private TextBox textboxSAddress;
        private Button buttonDefaultMBSlave;
        private Label labelSlaveAddress;
        private ComboBox comboBoxSBaud;
        private Label labelSlaveSave;
        private ComboBox comboBoxSParity;
        private NumericUpDown numericUpDownMBSlave;
        private Label labelSlaveBaud;
        private TabPage tabPageBluetooth;
        private Panel panelTabBluetooth;
        private Button buttonEnableBluetooth;
        private Button buttonDisableBluetooth;
        private GroupBox groubBoxBluetoothConnectionStatus;
        private TextBox textboxBluetoothConnectionState;
        private Button buttonBluetoothDisconnect;
        private Button buttonBluetoothDeleteBonds;
        private GroupBox groubBoxBluetoothSecurity;
        private TextBox textBoxBluetoothSecurityMode;
        private Button buttonBluetoothLowSec;
        private Button buttonBluetoothHighSec;
        private GroupBox groupBoxDeviceID;
        private Button buttonBluetoothApplyDeviceID;
        private Label label15;
        private TextBox textBoxBluetoothDeviceID;
        private NumericUpDown numericUpDownBluetoothDeviceID;
        private Label label14;
        private GroupBox groubBoxHighSecSettings;
        private TextBox textBoxBluetoothPairingMode;
        private Label label21;
        private Label label17;
        private Button buttonBluetoothAllowNewConnections;
        private TextBox textBoxBluetoothPasskeyFeedback;
        private Button buttonBluetoothDenyNewConnections;
        private GroupBox groubBoxBasicSecSettings;
        private Button buttonBluetoothChangePasskey;
        private Label label19;
        private TextBox textBoxBluetoothNewPasskey;
        private TextBox textBoxBluetoothCurrentPasskeyLowSec;
        private Label label20;
        private TabPage tabPageEthernet;
        private Panel panelTabEthernet;
        private GroupBox groupBoxRadioVersion;
        private TextBox textBoxRadioVersion;
        private GroupBox groubBoxBluetoothControl;
        private GroupBox groupBoxModbus;
        private GroupBox groupBoxEthernetIP;
        private GroupBox groupBoxEthernetDiagnostics;
        private TextBox textBoxEthernetAppStatus;
        private Label labelEthernetAppStatus;
        private TextBox textBoxModuleStatus;
        private Label label11;
        private GroupBox groupBoxEthernetConfig;
        private Label labelEtherentSubNet;
        private Label labelEthernetIPAddress;
        private TextBox textBoxEthernetSubNet;
        private TextBox textBoxEthernetIPAddress;
        private GroupBox groupBoxEthernetVersion;
        private Label labelEthernetException;
        private Label labelEthernetError;
        private TextBox textBoxEthernetException;
        private TextBox textBoxEthernetError;
        private Label labelEtherentModuleStatus;
        private Label labelMACAddress;
        private TextBox textBoxEthernetMACAddress;
        private Label labelEthernetGateway;
        private TextBox textBoxEthernetGateway;
        private TextBox textBoxEthernetModuleHardwareVersion;
        private Label labelModuleHardwareVersion;
        private Label labelModuleFirmwareVersion;
        private TextBox textBoxEthernetModuleFirmware;
        private GroupBox groupBoxEthernetLEDs;
        private Label labelEthernetLED4B;
        private Label labelEthernetLED4A;
        private Label labelEthernetLED3A;
        private Label labelEthernetLED3B;
        private Label labelEthernetLED2B;
        private Label labelEthernetLED2A;
        private Label labelEthernetLED1B;
        private Label labelEthernetLED1A;
        private TextBox textBoxEthernetDCHP;
        private Label labelEthernetDCHP;
        private EthernetLed ethernetLed1A;
        private EthernetLed ethernetLed4B;
        private EthernetLed ethernetLed3B;
        private EthernetLed ethernetLed2B;
        private EthernetLed ethernetLed1B;
        private EthernetLed ethernetLed4A;
        private EthernetLed ethernetLed3A;
        private EthernetLed ethernetLed2A;
        private Label labelEthernetCom;
        private TextBox textBoxEthernetCom;
        private TextBox textBox1BGMVersion;
        private Label label12;
        private Button buttonRequestDebugForceClosed;

        public object EthernetModule { get; private set; }

        public Settings(PCData data, PCLogic logic)
        {
            // Must run first, because alertManager, the worker and every control touched below are
            // created here.
            InitializeComponent();

            // Both alert managers share one pair of handlers, so a save or clear from either
            // editor goes through the same code.
            legacyAlertManager.ApplyConfiguration += btnSaveFaultSettings_Click;
            alertManager.ApplyConfiguration += btnSaveFaultSettings_Click;
            legacyAlertManager.Clear += btnClearFaultChanges_Click;
            alertManager.Clear += btnClearFaultChanges_Click;

            // Gates
            backgroundLoopGate = new PassiveControllerEntities.Gate();

            // Assigned before the first refresh because PreloadModbusGUI and updateGUI read data
            // immediately.
            this.data = data;
            this.logic = logic;

            // The Modbus panel is preloaded using the same connection test updateGUI applies: link
            // active and table loaded.
            PreloadModbusGUI(data.IsCommActive() && data.isTableLoaded);
            updateGUI();
            this.InitEtherentLEDs();
            // Reset after the initial refresh, so the form opens with this flag false whatever
            // that refresh did.
            legacyAlertManager.userEditedFaults = false;

            // Started last, so the first timed tick follows a fully populated window. From here
            // the completed handler keeps the loop going.
            bwUpdateTimer.RunWorkerAsync();
        }

        private void updateGUI()
        {
            // An exception from any panel update ends this refresh early, and the later panels
            // keep the previous tick's contents. The error is only written to the console, so it
            // never reaches the catch blocks in the completed handler.
            try
            {
                var currentTable = data.ParamTable;
                // A board counts as connected only when the link is active and the table has
                // loaded. Otherwise every panel receives false and shows its blank state.
                bool boardIsConnected = data.IsCommActive() && data.isTableLoaded;
                // The revision is formatted once here and shared by the fault, Bluetooth and
                // Ethernet updates. If this lookup throws, no panel updates this tick.
                string formattedRev = PCLogic.getFormattedValue(currentTable[ParameterManager.ParamMap.DSP_SW_VER].Value, DataCategory.HardwareRev);

                UpdateContactorGUI(boardIsConnected);

                UpdateModbusGUI(boardIsConnected);

                UpdateFaultGUI(boardIsConnected, formattedRev);

                UpdateBluetoothGUI(boardIsConnected, formattedRev);

                UpdateEthernetGUI(boardIsConnected, formattedRev);
            }
            catch (Exception e) { Console.WriteLine(e.Message); Console.WriteLine(e.StackTrace); }
        }

        //---------------------------------------------------------------------------------------
        // Background worker implementation
        //---------------------------------------------------------------------------------------
        private void bwUpdateTimer_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so the wait does not block the UI. The worker serves only
            // as a repeating timer.
            System.Threading.Thread.Sleep(updateInterval);
        }

        /// <summary>
        /// Raised after each sleep on the thread that started the worker, which is where all the
        /// control updates happen. Restarting the worker at the end of each pass is what keeps the
        /// refresh loop alive.
        /// </summary>
        private void bwUpdateTimer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Once OnFormClosing has disposed the form, this check fails, the worker is not
                // restarted and polling stops.
                if (!this.IsDisposed)
                {
                    if(backgroundLoopGate.Enter())
                    {
                        try
                        {
                        var currentTable = data.ParamTable;
                        // Controls are disabled when the link is down or the read-only access
                        // level is below 1, for example level 0. A level of 1 or more enables
                        // them.
                        if (!data.IsCommActive() || currentTable[ParameterManager.ParamMap.PARAM_ACCESS_LEVEL_RO].Value < 1)
                        {
                            DisableControls();
                        }
                        else
                        {
                            EnableControls();
                        }

                        // Runs whether the controls were just enabled or disabled, so values stay
                        // live either way.
                        updateGUI();
                        }
                        finally
                        {
                            // In a finally block so the gate is released even when enabling,
                            // disabling or refreshing throws.
                            backgroundLoopGate.Exit();
                        }
                    }

                    // Outside the gate check, so a tick that could not enter still schedules the
                    // next one.
                    bwUpdateTimer.RunWorkerAsync();
                }
                
            }
            catch (KeyNotFoundException)
            {
                // When the table has no entry for a key read directly in this handler, such as the
                // access-level lookup, controls are disabled and polling continues instead of the
                // form closing.
                DisableControls();
                bwUpdateTimer.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                // Any other failure is treated as fatal: the user is told, details go to the
                // console, and the form closes without restarting the worker.
                MessageBox.Show("Something went wrong.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                this.Close();
            }
        }

        //---------------------------------------------------------------------------------------
        // Close form will end GUI update background worker task
        //---------------------------------------------------------------------------------------
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Disposing here sets IsDisposed, which the completed handler checks before
            // rescheduling the worker.
            Dispose();
        }

        //---------------------------------------------------------------------------------------
        // Update contactor GUI panel values
        //---------------------------------------------------------------------------------------
        private void UpdateContactorGUI(bool boardIsConnected)
        {
            // A disconnected board gets no table reads at all; the else branch shows the blank
            // state instead.
            if (boardIsConnected)
            {
                var currentTable = data.ParamTable;
                // Access level 0 always hides the debug force-close button. At higher levels,
                // visibility depends on the firmware revision.
                if (currentTable[ParameterManager.ParamMap.PARAM_ACCESS_LEVEL_RO].Value == 0)
                {
                    buttonRequestDebugForceClosed.Visible = false;
                }
                else
                {
                    string formattedRev = PCLogic.getFormattedValue(currentTable[ParameterManager.ParamMap.DSP_SW_VER].Value, DataCategory.HardwareRev);
                    // If the formatted revision is not a SoftwareRevHierarchy member, the button
                    // is hidden and the rest of this tick's update continues.
                    SoftwareRevHierarchy parsedRev;
                    // Shown only when the formatted revision names a SoftwareRevHierarchy member
                    // ordered after v1_4_32b. An equal or earlier revision hides the button.
                    if (Enum.TryParse(formattedRev, out parsedRev) && (int)parsedRev > (int)SoftwareRevHierarchy.v1_4_32b)
                    {
                        buttonRequestDebugForceClosed.Visible = true;
                    }
                    else
                    {
                        buttonRequestDebugForceClosed.Visible = false;
                    }
                }

                // Integer arithmetic evaluated as (baud * -5) / 176, truncating toward zero. At
                // 9600 baud this gives 5272 - 272 = 5000; at 115200 baud it gives 5272 - 3272 =
                // 2000. Slower links therefore get a longer delay.
                trackBarUpdateDelay = 5272 + data.baud * -5 / 176;

                updateRelayInputDisplay();

                // Runs before the delay text boxes below. On a tick where it counts
                // countTrackbarRefreshDelay down to zero with the mouse up, those boxes refresh in
                // the same tick.
                updateContactorSM();

                // Only a value of exactly 1 counts as enabled. The two buttons are kept opposite,
                // so only the action that changes the current state can be clicked.
                if (currentTable[ParameterManager.ParamMap.SYS_AUTO_CONTACTOR_CLOSE].Value == 1)
                {
                    labelAutoResetStatus.Text = "Auto Reset Enabled";
                    buttonEnableAutoReset.Enabled = false;
                    buttonDisableAutoReset.Enabled = true;
                }
                else
                {
                    labelAutoResetStatus.Text = "Auto Reset Disabled";
                    buttonEnableAutoReset.Enabled = true;
                    buttonDisableAutoReset.Enabled = false;
                }

                // update close / open delays if user has not recently interacted with trackbar
                if (!flagTrackbarUserMouseDown && countTrackbarRefreshDelay <= 0)
                {
                    var openValue = currentTable[ParameterManager.ParamMap.CNT_OPEN_DELAY].Value;
                    var closedValue = currentTable[ParameterManager.ParamMap.CNT_CLOSE_DELAY].Value;
                    textboxOpenDelay.Text = openValue.ToString();
                    textboxCloseDelay.Text = closedValue.ToString();
                }

                // Checked first so that a contactor closed under debug force close shows orange
                // instead of the normal green. Any CNT_CLOSED value other than 1 reads as OPEN.
                if (currentTable[ParameterManager.ParamMap.SYS_STATE].Value == (int)SystemState.SystemStates.DEBUG_FORCE_CLOSE && currentTable[ParameterManager.ParamMap.CNT_CLOSED].Value == 1)
                {
                    textboxContactor.Text = "CLOSED";
                    textboxContactor.BackColor = Color.DarkOrange;
                }
                else if (currentTable[ParameterManager.ParamMap.CNT_CLOSED].Value == 1)
                {
                    textboxContactor.Text = "CLOSED";
                    textboxContactor.BackColor = Color.Green;
                }
                else
                {
                    textboxContactor.Text = "OPEN";
                    textboxContactor.BackColor = Color.Red;
                }

                // Maximum is reset every tick from the device's minimum off time, so the bar's
                // scale follows changes made on the device.
                progressBarReCloseTime.Maximum = currentTable[ParameterManager.ParamMap.SYS_CNT_MIN_OFF_TIME].Value;

                // Make sure this is clamped to at most the max since we can go over the limit due to loop time
                if (currentTable[ParameterManager.ParamMap.SYS_CNT_MIN_OFF_TIMER].Value > (progressBarReCloseTime.Maximum))
                {
                    progressBarReCloseTime.Value = progressBarReCloseTime.Maximum;

                }
                else
                {
                    progressBarReCloseTime.Value = currentTable[ParameterManager.ParamMap.SYS_CNT_MIN_OFF_TIMER].Value;
                }

                // Update kVAR Maxima for potentially new PF_Step_1_kVAR
                if (currentTable[ParameterManager.ParamMap.SYS_CONTROL_MODE].Value == (int)SystemControlModes.AUTOMATIC_KVAR)
                {
                    // The range is the step kVAR plus half of it, with the half truncated by the
                    // int cast. A step of 100 gives 150 and -150; a step of 33 gives 33 + 16 = 49
                    // and -49. This test reads SYS_CONTROL_MODE, whereas updateContactorSM
                    // switches on SYS_CONTROL_MODE_RO.
                    kVARMaxTarget = currentTable[ParameterManager.ParamMap.SYS_PF_STEP_1_KVAR].Value + (int)(currentTable[ParameterManager.ParamMap.SYS_PF_STEP_1_KVAR].Value * 0.5);
                    kVARMinTarget = -(currentTable[ParameterManager.ParamMap.SYS_PF_STEP_1_KVAR].Value + (int)(currentTable[ParameterManager.ParamMap.SYS_PF_STEP_1_KVAR].Value * 0.5));
                    // updateContactorSM has already clamped the kVAR trackbar against the previous
                    // range this tick. A changed range first affects that clamping on the next
                    // tick.
                    trackBarKVARSetpoint.Maximum = kVARMaxTarget;
                    trackBarKVARSetpoint.Minimum = kVARMinTarget;
                    labelKVARTarget.Visible = true;
                }
                else
                {
                    labelKVARTarget.Visible = false;
                }
            }
            else
            {
                // Blank state: the contactor and mode boxes are cleared and greyed, and the three
                // mode buttons are disabled. The force buttons and trackbars are not touched here.
                textboxContactor.BackColor = SystemColors.ControlLight;
                textboxContactor.Text = "";
                progressBarReCloseTime.Value = 0;
                labelAutoResetStatus.Text = "Auto Reset";
                buttonRequestAutoLoad.Enabled = false;
                buttonRequestAutoPF.Enabled = false;
                buttonRequestExternal.Enabled = false;
                textboxContactorMode.BackColor = SystemColors.ControlLight;
                textboxContactorMode.Text = "";
            }
        }

        //---------------------------------------------------------------------------------------
        // Update contactor manager state machine and GUI
        //---------------------------------------------------------------------------------------
        private void updateContactorSM()
        {
            var currentTable = data.ParamTable;
            // Each mode case disables and whitens the button for the active mode and enables the
            // others in the lighter colour, so the active mode cannot be requested again. Only the
            // trackbars relevant to that mode are shown.
            switch (currentTable[ParameterManager.ParamMap.SYS_CONTROL_MODE_RO].Value)
            {
                // Automatic load shows only the activation-level and load-hysteresis trackbars.
                case (int)SystemControlModes.AUTOMATIC_LOAD:
                    buttonRequestAutoLoad.Enabled = false;
                    buttonRequestAutoPF.Enabled = true;
                    buttonRequestExternal.Enabled = true;
                    buttonRequestForceClosed.Enabled = true;
                    buttonRequestForceOpen.Enabled = true;
                    buttonRequestDebugForceClosed.Enabled = true;

                    buttonRequestAutoLoad.BackColor = Color.White;
                    buttonRequestAutoPF.BackColor = SystemColors.ControlLight;
                    buttonRequestExternal.BackColor = SystemColors.ControlLight;
                    buttonRequestForceClosed.BackColor = SystemColors.ControlLight;
                    buttonRequestForceOpen.BackColor = SystemColors.ControlLight;
                    buttonRequestDebugForceClosed.BackColor = SystemColors.ControlLight;

                    // Show only the options that are relevant for this state's control mode
                    trackBarActSetpoint.Visible = true;
                    trackBarLoadHysteresis.Visible = true;
                    trackBarKVARSetpoint.Visible = false;
                    trackBarHystSetpoint.Visible = false;
                    // Labels copy the visibility just assigned to their trackbars, so those
                    // assignments must stay above these lines.
                    labelTargetKVAR.Visible = trackBarKVARSetpoint.Visible;
                    labelTargetHyst.Visible = trackBarHystSetpoint.Visible;
                    labelLoadHysteresis.Visible = trackBarLoadHysteresis.Visible;
                    labelActivateAt.Visible = trackBarActSetpoint.Visible;

                    textboxContactorMode.BackColor = Color.White;
                    textboxContactorMode.Text = "AUTO LOAD";

                    // update trackbar values if user has not recently interacted with it
                    if (!flagTrackbarUserMouseDown && countTrackbarRefreshDelay <= 0)
                    {
                        var loadThreshold = currentTable[ParameterManager.ParamMap.CNT_CLOSE_LOAD_THRESHOLD].Value;
                        var loadHysteresis = currentTable[ParameterManager.ParamMap.CNT_CLOSE_LOAD_HYSTERESIS].Value;
                        // Clamped because TrackBar rejects a Value outside Minimum..Maximum. With
                        // a 0 to 100 range, for instance, a threshold of 150 shows as 100 and -5
                        // shows as 0.
                        if (loadThreshold <= trackBarActSetpoint.Minimum)
                        {
                            trackBarActSetpoint.Value = trackBarActSetpoint.Minimum;
                        }
                        else if (loadThreshold >= trackBarActSetpoint.Maximum)
                        {
                            trackBarActSetpoint.Value = trackBarActSetpoint.Maximum;
                        }
                        else
                        {
                            trackBarActSetpoint.Value = loadThreshold;
                        }
                        if (loadHysteresis <= trackBarLoadHysteresis.Minimum)
                        {
                            trackBarLoadHysteresis.Value = trackBarLoadHysteresis.Minimum;
                        }
                        else if (loadHysteresis >= trackBarLoadHysteresis.Maximum)
                        {
                            trackBarLoadHysteresis.Value = trackBarLoadHysteresis.Maximum;
                        }
                        else
                        {
                            trackBarLoadHysteresis.Value = loadHysteresis;
                        }
                    }
                    else if(countTrackbarRefreshDelay > 0)
                    {
                        countTrackbarRefreshDelay--;
                    }
                    break;

                // Automatic kVAR is requested through buttonRequestAutoPF, so that button is the
                // one disabled and highlighted here.
                case (int)SystemControlModes.AUTOMATIC_KVAR:
                    buttonRequestAutoLoad.Enabled = true;
                    buttonRequestAutoPF.Enabled = false;
                    buttonRequestExternal.Enabled = true;
                    buttonRequestForceClosed.Enabled = true;
                    buttonRequestForceOpen.Enabled = true;
                    buttonRequestDebugForceClosed.Enabled = true;

                    buttonRequestAutoLoad.BackColor = SystemColors.ControlLight;
                    buttonRequestAutoPF.BackColor = Color.White;
                    buttonRequestExternal.BackColor = SystemColors.ControlLight;
                    buttonRequestForceClosed.BackColor = SystemColors.ControlLight;
                    buttonRequestForceOpen.BackColor = SystemColors.ControlLight;
                    buttonRequestDebugForceClosed.BackColor = SystemColors.ControlLight;

                    // Show only the options that are relevant for this state's control mode
                    trackBarActSetpoint.Visible = false;
                    trackBarLoadHysteresis.Visible = false;
                    trackBarKVARSetpoint.Visible = true;
                    trackBarHystSetpoint.Visible = true;
                    labelTargetKVAR.Visible = trackBarKVARSetpoint.Visible;
                    labelTargetHyst.Visible = trackBarHystSetpoint.Visible;
                    labelLoadHysteresis.Visible = trackBarLoadHysteresis.Visible;
                    labelActivateAt.Visible = trackBarActSetpoint.Visible;

                    textboxContactorMode.BackColor = Color.White;
                    textboxContactorMode.Text = "AUTO kVAR";

                    // update trackbar values if user has not recently interacted with it
                    if (!flagTrackbarUserMouseDown && countTrackbarRefreshDelay == 0)
                    {
                        var kVARThreshold = currentTable[ParameterManager.ParamMap.CNT_CLOSE_KVAR_THRESHOLD].Value;
                        var kVARHysteresis = currentTable[ParameterManager.ParamMap.CNT_CLOSE_KVAR_HYSTERESIS].Value;
                        // Clamped against the range UpdateContactorGUI set on an earlier tick from
                        // the step-1 kVAR value.
                        if (kVARThreshold <= trackBarKVARSetpoint.Minimum)
                        {
                            trackBarKVARSetpoint.Value = trackBarKVARSetpoint.Minimum;
                        }
                        else if (kVARThreshold >= trackBarKVARSetpoint.Maximum)
                        {
                            trackBarKVARSetpoint.Value = trackBarKVARSetpoint.Maximum;
                        }
                        else
                        {
                            trackBarKVARSetpoint.Value = kVARThreshold;
                        }
                        if (kVARHysteresis <= trackBarHystSetpoint.Minimum)
                        {
                            trackBarHystSetpoint.Value = trackBarHystSetpoint.Minimum;
                        }
                        else if (kVARHysteresis >= trackBarHystSetpoint.Maximum)
                        {
                            trackBarHystSetpoint.Value = trackBarHystSetpoint.Maximum;
                        }
                        else
                        {
                            trackBarHystSetpoint.Value = kVARHysteresis;
                        }
                    }
                    else if(countTrackbarRefreshDelay > 0)
                    {
                        countTrackbarRefreshDelay--;
                    }
                    break;

                // External mode is labelled RELAY and shows no trackbars. This case and the force
                // cases do not count the hold-off down, so a pending hold-off stays pending until
                // an automatic mode returns.
                case (int)SystemControlModes.EXTERNAL:
                    buttonRequestAutoLoad.Enabled = true;
                    buttonRequestAutoPF.Enabled = true;
                    buttonRequestExternal.Enabled = false;
                    buttonRequestForceClosed.Enabled = true;
                    buttonRequestForceOpen.Enabled = true;
                    buttonRequestDebugForceClosed.Enabled = true;

                    buttonRequestAutoLoad.BackColor = SystemColors.ControlLight;
                    buttonRequestAutoPF.BackColor = SystemColors.ControlLight;
                    buttonRequestExternal.BackColor = Color.White;
                    buttonRequestForceClosed.BackColor = SystemColors.ControlLight;
                    buttonRequestForceOpen.BackColor = SystemColors.ControlLight;
                    buttonRequestDebugForceClosed.BackColor = SystemColors.ControlLight;

                    // Show only the options that are relevant for this state's control mode
                    trackBarActSetpoint.Visible = false;
                    trackBarLoadHysteresis.Visible = false;
                    trackBarKVARSetpoint.Visible = false;
                    trackBarHystSetpoint.Visible = false;
                    labelTargetKVAR.Visible = trackBarKVARSetpoint.Visible;
                    labelTargetHyst.Visible = trackBarHystSetpoint.Visible;
                    labelLoadHysteresis.Visible = trackBarLoadHysteresis.Visible;
                    labelActivateAt.Visible = trackBarActSetpoint.Visible;

                    textboxContactorMode.BackColor = Color.White;
                    textboxContactorMode.Text = "RELAY";

                    break;

                // Force close hides every setpoint trackbar and their labels, since no threshold
                // applies.
                case (int)SystemControlModes.FORCE_CLOSE:
                    buttonRequestAutoLoad.Enabled = true;
                    buttonRequestAutoPF.Enabled = true;
                    buttonRequestExternal.Enabled = true;
                    buttonRequestForceClosed.Enabled = false;
                    buttonRequestForceOpen.Enabled = true;
                    buttonRequestDebugForceClosed.Enabled = true;

                    buttonRequestAutoLoad.BackColor = SystemColors.ControlLight;
                    buttonRequestAutoPF.BackColor = SystemColors.ControlLight;
                    buttonRequestExternal.BackColor = SystemColors.ControlLight;
                    buttonRequestForceClosed.BackColor = Color.White;
                    buttonRequestForceOpen.BackColor = SystemColors.ControlLight;
                    buttonRequestDebugForceClosed.BackColor = SystemColors.ControlLight;

                    // Show only the options that are relevant for this state's control mode
                    trackBarActSetpoint.Visible = false;
                    trackBarLoadHysteresis.Visible = false;
                    trackBarKVARSetpoint.Visible = false;
                    trackBarHystSetpoint.Visible = false;
                    labelTargetKVAR.Visible = trackBarKVARSetpoint.Visible;
                    labelTargetHyst.Visible = trackBarHystSetpoint.Visible;
                    labelLoadHysteresis.Visible = trackBarLoadHysteresis.Visible;
                    labelActivateAt.Visible = trackBarActSetpoint.Visible;

                    textboxContactorMode.BackColor = Color.White;
                    textboxContactorMode.Text = "FORCE CLOSED";
                    break;

                case (int)SystemControlModes.FORCE_OPEN:
                    buttonRequestAutoLoad.Enabled = true;
                    buttonRequestAutoPF.Enabled = true;
                    buttonRequestExternal.Enabled = true;
                    buttonRequestForceClosed.Enabled = true;
                    buttonRequestForceOpen.Enabled = false;
                    buttonRequestDebugForceClosed.Enabled = true;

                    buttonRequestAutoLoad.BackColor = SystemColors.ControlLight;
                    buttonRequestAutoPF.BackColor = SystemColors.ControlLight;
                    buttonRequestExternal.BackColor = SystemColors.ControlLight;
                    buttonRequestForceClosed.BackColor = SystemColors.ControlLight;
                    buttonRequestForceOpen.BackColor = Color.White;
                    buttonRequestDebugForceClosed.BackColor = SystemColors.ControlLight;

                    // Show only the options that are relevant for this state's control mode
                    trackBarActSetpoint.Visible = false;
                    trackBarLoadHysteresis.Visible = false;
                    trackBarKVARSetpoint.Visible = false;
                    trackBarHystSetpoint.Visible = false;
                    labelTargetKVAR.Visible = trackBarKVARSetpoint.Visible;
                    labelTargetHyst.Visible = trackBarHystSetpoint.Visible;
                    labelLoadHysteresis.Visible = trackBarLoadHysteresis.Visible;
                    labelActivateAt.Visible = trackBarActSetpoint.Visible;

                    textboxContactorMode.BackColor = Color.White;
                    textboxContactorMode.Text = "FORCE OPEN";
                    break;

                // Debug force close shows no trackbars. Its orange contactor colour is set
                // separately in UpdateContactorGUI.
                case (int)SystemControlModes.DEBUG_FORCE_CLOSE:
                    buttonRequestAutoLoad.Enabled = true;
                    buttonRequestAutoPF.Enabled = true;
                    buttonRequestExternal.Enabled = true;
                    buttonRequestForceClosed.Enabled = true;
                    buttonRequestForceOpen.Enabled = true;
                    buttonRequestDebugForceClosed.Enabled = false;

                    buttonRequestAutoLoad.BackColor = SystemColors.ControlLight;
                    buttonRequestAutoPF.BackColor = SystemColors.ControlLight;
                    buttonRequestExternal.BackColor = SystemColors.ControlLight;
                    buttonRequestForceClosed.BackColor = SystemColors.ControlLight;
                    buttonRequestForceOpen.BackColor = SystemColors.ControlLight;
                    buttonRequestDebugForceClosed.BackColor = Color.White;

                    trackBarActSetpoint.Visible = false;
                    trackBarLoadHysteresis.Visible = false;
                    trackBarKVARSetpoint.Visible = false;
                    trackBarHystSetpoint.Visible = false;
                    labelTargetKVAR.Visible = trackBarKVARSetpoint.Visible;
                    labelTargetHyst.Visible = trackBarHystSetpoint.Visible;
                    labelLoadHysteresis.Visible = trackBarLoadHysteresis.Visible;
                    labelActivateAt.Visible = trackBarActSetpoint.Visible;

                    textboxContactorMode.BackColor = Color.White;
                    textboxContactorMode.Text = "DEBUG FORCE CLOSE";
                    break;

                // No contactor: the whole contactor tab panel is disabled, and every button,
                // colour and trackbar keeps what the last tick set.
                case (int)SystemControlModes.NO_CONTACTOR:
                    panelTabContactor.Enabled = false;
                    break;

                // Any other mode value changes nothing, so the display keeps whatever the previous
                // tick set.
                default:
                    break;
            }
        }
    }
}
