/*
 * Shows and edits a connected board's Bluetooth and Ethernet settings, reading every displayed
 * value from data.ParamTable. Changes are never written directly: each click handler sets
 * SaveParametersFlag.flag and queues a parameter write with EnqueueWriteParam, and the existing
 * comments say a USB thread performs the writes. The two refresh methods take a connection flag
 * and a revision string, which is parsed into SoftwareRevHierarchy to gate features. Bluetooth
 * needs REV3 or later and Ethernet needs REV14 or later. Values wider than 16 bits are stored as
 * several parameter words and rebuilt here for display. The file also saves a screenshot of a
 * chosen tab and disposes the form's components.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace PassiveControllerInterface
{
    using ParameterManager;
    using PassiveControllerData;
    using PassiveControllerEntities;
    using System.Collections.Generic;
    using System.Linq;

    public partial class Settings : Form
    {
        private void btnBluetoothChangePasskey_Click(object sender, EventArgs e)
        {
            int newKey;
            int.TryParse(textBoxBluetoothNewPasskey.Text, out newKey);
            // A failed parse leaves newKey at 0, so non-numeric text and an entered 0 are both
            // refused here. A negative number or a value above 999,999 is refused
            // as well.
            if(newKey < 1 || newKey > 999999)
            {
                // Nothing is queued in this branch, so the board keeps its current passkey.
                MessageBox.Show("The entered password is invalid. \nEnter a number between 1 and 999,999.", "Cannot Set Password", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                //tell USB thread to perform writes
                SaveParametersFlag.flag = true;
                // The passkey is split across two 16-bit words, with the high part in A and the
                // low 16 bits in B. For example, 123456 (0x1E240) is written as A = 1 and B =
                // 0xE240 = 57920. The display code rebuilds a passkey the same way, as A * 65536 +
                // B, but it reads BGM_PASSKEY_A/B rather than the STATIC parameters written here.
                data.ParamTable.EnqueueWriteParam(ParamMap.BGM_STATIC_PASSKEY_A, newKey >> 16);
                data.ParamTable.EnqueueWriteParam(ParamMap.BGM_STATIC_PASSKEY_B, newKey & 0x0000ffff);
            }
        }

        /// <summary>
        /// Sets which Bluetooth group boxes are usable. Enum.Parse throws if rev is not a
        /// SoftwareRevHierarchy name; rev is parsed only when a board is connected. For REV3 and
        /// later, updateBluetoothControls runs before the groups are enabled or disabled, so text
        /// and buttons are refreshed even when the groups end up greyed out.
        /// </summary>
        void UpdateBluetoothGUI(bool boardIsConnected, string rev)
        {
            if (boardIsConnected)
            {
                if ((SoftwareRevHierarchy)Enum.Parse(typeof(SoftwareRevHierarchy), rev) >= SoftwareRevHierarchy.REV3)
                    updateBluetoothControls();
                if ((SoftwareRevHierarchy)Enum.Parse(typeof(SoftwareRevHierarchy), rev) < SoftwareRevHierarchy.REV3)
                {
                    // Firmware older than REV3 gets every Bluetooth group disabled, and
                    // updateBluetoothControls is not called.
                    groubBoxBluetoothControl.Enabled = false;
                    groubBoxBluetoothConnectionStatus.Enabled = false;
                    groupBoxDeviceID.Enabled = false;
                    groupBoxRadioVersion.Enabled = false;
                    groubBoxBluetoothSecurity.Enabled = false;
                }
                else
                {
                    // An access level of at least 1 is required before any Bluetooth group is
                    // enabled. Below that, the groups are disabled even though their contents were
                    // refreshed above.
                    if(data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value >= 1)
                    {
                        // When the radio should be on but the module is not responding, only the
                        // control and connection-status groups stay usable. In that state
                        // updateBluetoothControls enables both the Enable and Disable buttons, so
                        // the user can still toggle Bluetooth while the security, ID and version
                        // groups are locked.
                        if((data.ParamTable[ParamMap.BGM_MODULE_STATUS].Value == (int)BluetoothStatus.NotResponding) && (data.ParamTable[ParamMap.BLUETOOTH_ENABLE].Value == 0x01))
                        {
                            groubBoxBluetoothSecurity.Enabled = false;
                            groubBoxHighSecSettings.Enabled = false;
                            groubBoxBasicSecSettings.Enabled = false;
                            groupBoxDeviceID.Enabled = false;
                            groupBoxRadioVersion.Enabled = false;
                            groubBoxBluetoothControl.Enabled = true;
                            groubBoxBluetoothConnectionStatus.Enabled = true;
                        }
                        else
                        {
                            groubBoxBluetoothControl.Enabled = true;
                            groubBoxBluetoothConnectionStatus.Enabled = true;
                            groupBoxDeviceID.Enabled = true;
                            groupBoxRadioVersion.Enabled = true;
                            groubBoxBluetoothSecurity.Enabled = true;
                            groubBoxHighSecSettings.Enabled = true;
                            groubBoxBasicSecSettings.Enabled = true;
                            groupBoxRadioVersion.Enabled = true;
                        }
                    }
                    else
                    {
                        groubBoxBluetoothControl.Enabled = false;
                        groubBoxBluetoothConnectionStatus.Enabled = false;
                        groupBoxDeviceID.Enabled = false;
                        groupBoxRadioVersion.Enabled = false;
                        groubBoxBluetoothSecurity.Enabled = false;
                    }
                }
            }
            //else no board is connected
            else
            {
                //blank all items
                textboxBluetoothConnectionState.Text = "";
                textBoxBluetoothSecurityMode.Text = "";
                textBoxBluetoothCurrentPasskeyLowSec.Text = "";
                textBoxBluetoothPasskeyFeedback.Text = "";
                textBoxBluetoothNewPasskey.Text = "";
                textBoxBluetoothPairingMode.Text = "";

                // Both security panels are hidden when the board disconnects.
                // updateBluetoothControls shows one of them again, based on the security level,
                // the next time a REV3+ board is refreshed.
                groubBoxHighSecSettings.Visible = false;
                groubBoxBasicSecSettings.Visible = false;
                //disable/grey out the user specific group boxes
                groubBoxBluetoothControl.Enabled = false;
                groubBoxBluetoothConnectionStatus.Enabled = false;
                groupBoxDeviceID.Enabled = false;
                groupBoxRadioVersion.Enabled = false;
                groubBoxBluetoothSecurity.Enabled = false;
            }
        }

        /// <summary>
        /// Sets button states, status text and colour from BGM_MODULE_STATUS and BLUETOOTH_ENABLE.
        /// It then fills the security mode, passkeys, pairing mode, device ID, radio version and
        /// model fields. The branches are checked in order, so the first matching status wins.
        /// </summary>
        private void updateBluetoothControls()
        {
            //Bluetooth controls comes before all other groupboxes
            //       inthe code and gets executed first to make sure that 
            //       only valid buttons are being enabled/disabled
            //allow user to enable and disable Bluetooth
            int bgmModuleStatus = data.ParamTable[ParamMap.BGM_MODULE_STATUS].Value;
 #region updateBluetoothControls
           // The enable parameter being 0 is checked first, so a disabled radio shows "Disabled"
           // whatever status the module reports. In this state only the Enable button is offered.
           if (data.ParamTable[ParamMap.BLUETOOTH_ENABLE].Value == 0x00 ||
                bgmModuleStatus == (int)BluetoothStatus.RadioDisabled)
            {
                buttonBluetoothDisconnect.Enabled = false;
                buttonBluetoothDeleteBonds.Enabled = false;
                buttonDisableBluetooth.Enabled = false;
                buttonEnableBluetooth.Enabled = true;
                textboxBluetoothConnectionState.Text = "Disabled";
                textboxBluetoothConnectionState.ForeColor = System.Drawing.Color.Black;
            }
            else if (bgmModuleStatus == (int)BluetoothStatus.Idle)
            {
                buttonBluetoothDisconnect.Enabled = false;
                buttonBluetoothDeleteBonds.Enabled = true;
                buttonDisableBluetooth.Enabled = true;
                buttonEnableBluetooth.Enabled = false;
                textboxBluetoothConnectionState.Text = "Idle";
                textboxBluetoothConnectionState.ForeColor = System.Drawing.Color.Black;
            }
            else if (bgmModuleStatus == (int)BluetoothStatus.AwaitingConnection)
            {
                buttonBluetoothDisconnect.Enabled = false;
                buttonBluetoothDeleteBonds.Enabled = true;
                buttonDisableBluetooth.Enabled = true;
                buttonEnableBluetooth.Enabled = false;
                textboxBluetoothConnectionState.Text = "Awaiting Connection";
                textboxBluetoothConnectionState.ForeColor = System.Drawing.Color.Black;
            }
            else if (bgmModuleStatus == (int)BluetoothStatus.Connection)
            {
                buttonBluetoothDisconnect.Enabled = true;
                buttonBluetoothDeleteBonds.Enabled = true;
                buttonDisableBluetooth.Enabled = true;
                buttonEnableBluetooth.Enabled = false;
                textboxBluetoothConnectionState.Text = "Connected";
                textboxBluetoothConnectionState.ForeColor = System.Drawing.Color.Black;
            }
            else if (bgmModuleStatus == (int)BluetoothStatus.NotResponding)
            {
                // Not Responding is the only state in which both Enable and Disable are available,
                // which lets the user retry either way.
                buttonBluetoothDisconnect.Enabled = false;
                buttonBluetoothDeleteBonds.Enabled = false;
                buttonDisableBluetooth.Enabled = true;
                buttonEnableBluetooth.Enabled = true;
                textboxBluetoothConnectionState.Text = "Not Responding";
                textboxBluetoothConnectionState.ForeColor = System.Drawing.Color.Red;
            }
            else if (bgmModuleStatus == (int)BluetoothStatus.FirmwareMisMatch)
            {
                buttonBluetoothDisconnect.Enabled = true;
                buttonBluetoothDeleteBonds.Enabled = true;
                buttonDisableBluetooth.Enabled = true;
                buttonEnableBluetooth.Enabled = false;
                textboxBluetoothConnectionState.Text = "Firmware MisMatch";
                textboxBluetoothConnectionState.ForeColor = System.Drawing.Color.DarkRed;
            }
            else
            {
                // Any status value not listed above clears the state text. ForeColor is not set
                // here, so it keeps the colour from the previous refresh.
                buttonBluetoothDisconnect.Enabled = false;
                buttonBluetoothDeleteBonds.Enabled = true;
                buttonDisableBluetooth.Enabled = true;
                buttonEnableBluetooth.Enabled = false;
                textboxBluetoothConnectionState.Text = "";
            }
#endregion updateBluetoothControls
            //Security Mode also comes near the top since we need to show/hide the Passkeys
            if (data.ParamTable[ParamMap.BGM_SECUIRTY_LEVEL_RO].Value == 0x00)
            {
                //show the basic security groupbox
                groubBoxBasicSecSettings.Visible = true;
                // Only a security level of exactly 0 counts as basic. Every other value shows the
                // high-security panel and offers the switch back to basic.
                groubBoxHighSecSettings.Visible = false;
                buttonBluetoothHighSec.Enabled = true;
                buttonBluetoothLowSec.Enabled = false;
                textBoxBluetoothSecurityMode.Text = "Basic Security Mode";
            }
            else //High Security
            {
                //show the high security groupbox
                groubBoxBasicSecSettings.Visible = false;
                groubBoxHighSecSettings.Visible = true;
                buttonBluetoothHighSec.Enabled = false;
                buttonBluetoothLowSec.Enabled = true;
                textBoxBluetoothSecurityMode.Text = "High Security Mode";
            }

            //Show Current Passkey for Basic security settings and the PasskeyFeedback box
            int passKeyVal = ((ushort)data.ParamTable[ParamMap.BGM_PASSKEY_A].Value) * 65536 + ((ushort)data.ParamTable[ParamMap.BGM_PASSKEY_B].Value);
            // The two passkey words are each cast to ushort before being combined, so a word
            // stored as a negative int still counts as 0..65535. PadLeft pads short values to six
            // digits; for example, 42 shows as "000042".
            textBoxBluetoothCurrentPasskeyLowSec.Text = passKeyVal.ToString().PadLeft(6, '0');
            textBoxBluetoothPasskeyFeedback.Text = passKeyVal.ToString().PadLeft(6, '0');

            //Display Pairing Mode info
            int pairingMode = data.ParamTable[ParamMap.BGM_PAIRING_MODE_RO].Value;
            // The text shows the current mode, and the only button enabled is the one that
            // switches to the other mode. A value of 0 means connections are denied, so Allow is
            // offered.
            if (pairingMode == 0x00)
            {
                //Allow "Allow New Connections" and block "Deny New Connections"
                buttonBluetoothAllowNewConnections.Enabled = true;
                buttonBluetoothDenyNewConnections.Enabled = false;
                textBoxBluetoothPairingMode.Text = "Deny New Connections";
            }
            else if (pairingMode == 0x01)
            {
                //Allow "Deny New Connections" and block "Allow New Connections"
                buttonBluetoothAllowNewConnections.Enabled = false;
                buttonBluetoothDenyNewConnections.Enabled = true;
                textBoxBluetoothPairingMode.Text = "Allow New Connections";
            }
            else //Then the pairing mode is not defined....
            {
                //Keep the connect Buttons enabled
                buttonBluetoothAllowNewConnections.Enabled = true;
                // For a pairing value other than 0 or 1, both buttons stay enabled so either mode
                // can be set.
                buttonBluetoothDenyNewConnections.Enabled = true;
                textBoxBluetoothPairingMode.Text = "";
            }

            //Show the BT42 Device ID
            textBoxBluetoothDeviceID.Text = data.ParamTable[ParamMap.BGM_NUMERIC_ID].Value.ToString();

            //Show the BT42 Radio Version
            try
            {
                //Convert int radio version into ASCII that can be read
                char[] temp = PassiveControllerLogic.PCLogic.getFormattedValue((double)data.ParamTable[ParamMap.BGM_SW_VER].Value, DataCategory.STRING).ToArray();
                // The characters returned by getFormattedValue for the STRING category are
                // reversed before they are shown.
                System.Array.Reverse(temp);
                textBoxRadioVersion.Text = new string(temp);
                // Display BGM Model
                int bgm_model_index = data.ParamTable[ParamMap.BGM_MODEL_NUM_RO].Value;
                // The model number is turned into text by decodeBGMModel, which handles an unknown
                // number itself rather than throwing.
                string bgm_model = decodeBGMModel(bgm_model_index);
                textBox1BGMVersion.Text = bgm_model;
            }
            catch
            {
                // Any exception in the version or model display is only logged. The version and
                // model boxes keep their previous text, and the refresh continues normally.
                Console.WriteLine("Could not write the BGM Software Version Number");
            }
        }

        private void btnBluetoothApplyDeviceID_Click(object sender, EventArgs e)
        {
            //tell USB thread to perform writes
            SaveParametersFlag.flag = true;
            // NumericUpDown.Value is a decimal, so the cast to int drops any fractional part. The
            // allowed range comes from the control's own minimum and maximum.
            data.ParamTable.EnqueueWriteParam(ParamMap.BGM_NUMERIC_ID, (int)numericUpDownBluetoothDeviceID.Value);
        }

        private void btnDisableBluetooth_Click(object sender, EventArgs e)
        {
            //tell USB thread to perform writes
            SaveParametersFlag.flag = true;
            // 0x00 is the same value that updateBluetoothControls treats as "Disabled" on the next
            // refresh.
            data.ParamTable.EnqueueWriteParam(ParamMap.BLUETOOTH_ENABLE, 0x00);
        }

        private void btnEnableBluetooth_Click(object sender, EventArgs e)
        {
            //tell USB thread to perform writes
            SaveParametersFlag.flag = true;
            // 0x01 is the value UpdateBluetoothGUI compares against when it detects a radio that
            // should be on but is not responding.
            data.ParamTable.EnqueueWriteParam(ParamMap.BLUETOOTH_ENABLE, 0x01);
        }

        #region Ethernet
        /// <summary>
        /// Fills the Ethernet tab from the fieldbus parameters. Because &amp;&amp; short-circuits,
        /// rev is only parsed when a board is connected. A board older than REV14 is treated the
        /// same as no board.
        /// </summary>
        void UpdateEthernetGUI(bool boardIsConnected, string rev)
        {
            if ((boardIsConnected) &&((SoftwareRevHierarchy)Enum.Parse(typeof(SoftwareRevHierarchy),rev) >= SoftwareRevHierarchy.REV14))
            {
                groupBoxEthernetIP.Enabled = true;

                // Each address word is cast to ushort so it stays within 0..65535 before
                // EthernetModule joins the words into text. The A word is passed first and B
                // second; the subnet, gateway and MAC below follow the same pattern.
                int ipAddrAlow = (ushort)data.ParamTable[ParamMap.ETH_IP_ADDR_A].Value;
                int ipAddrBhigh = (ushort)data.ParamTable[ParamMap.ETH_IP_ADDR_B].Value;
                textBoxEthernetIPAddress.Text = Entities.EthernetModule.GetIPAddressStringFromWords(ipAddrAlow, ipAddrBhigh);

                int subnetAlow = (ushort)data.ParamTable[ParamMap.ETH_SUB_NET_A].Value;
                int subnetBhigh = (ushort)data.ParamTable[ParamMap.ETH_SUB_NET_B].Value;
                textBoxEthernetSubNet.Text = Entities.EthernetModule.GetIPAddressStringFromWords(subnetAlow, subnetBhigh);

                int gatewayAlow = (ushort)data.ParamTable[ParamMap.ETH_DEF_GATEWAY_A].Value;
                int gatewayBhigh = (ushort)data.ParamTable[ParamMap.ETH_DEF_GATEWAY_B].Value;
                textBoxEthernetGateway.Text = Entities.EthernetModule.GetIPAddressStringFromWords(gatewayAlow, gatewayBhigh);

                int macAlow = (ushort)data.ParamTable[ParamMap.ETH_MAC_ADDR_A].Value;
                int macBhigh = (ushort)data.ParamTable[ParamMap.ETH_MAC_ADDR_B].Value;
                int macChigh = (ushort)data.ParamTable[ParamMap.ETH_MAC_ADDR_C].Value;
                textBoxEthernetMACAddress.Text = Entities.EthernetModule.GetMacAddressStringFromWords(macAlow, macBhigh, macChigh);

                int fbConfig = data.ParamTable[ParamMap.FB_CONFIG].Value;
                // DHCP and the COM timeout are separate flags read from the one FB_CONFIG word. A
                // set DisableCOMTimeout flag is shown as "Timeout", and a clear flag as "OK".
                if (Entities.EthernetModule.GetConfigBit(Entities.EthernetModule.ConfigBits.EnableDHCP, fbConfig))
                {
                    textBoxEthernetDCHP.Text = "Enabled";
                }
                else
                {
                    textBoxEthernetDCHP.Text = "Disabled";
                }
                if (Entities.EthernetModule.GetConfigBit(Entities.EthernetModule.ConfigBits.DisableCOMTimeout, fbConfig))
                {
                    textBoxEthernetCom.Text = "Timeout";
                }
                else
                {
                    textBoxEthernetCom.Text = "OK";
                }

                // The LED indicators and their tooltips are refreshed from FB_LED on each update.
                UpdateEthernetLEDs();

                int moduleFirmwareVersionWord = (ushort)data.ParamTable[ParamMap.HMS_SW_VER].Value;
                textBoxEthernetModuleFirmware.Text = Entities.EthernetModule.GetModuleFirmwareVersionString(moduleFirmwareVersionWord);

                int moduleHardwareWord = (ushort)data.ParamTable[ParamMap.HMS_MODEL_NUM_RO].Value;
                textBoxEthernetModuleHardwareVersion.Text = Entities.EthernetModule.GetModuleHardwareType(moduleHardwareWord);

                Entities.EthernetModule.ApplicationStatus appstatus;
                int modstatus;
                // Status word A gives both the application status and the module status through
                // out parameters. Each is then turned into display text separately.
                Entities.EthernetModule.ParseStatusA((ushort)data.ParamTable[ParamMap.FIELDBUS_STATUS_A].Value, out appstatus, out modstatus);

                textBoxEthernetAppStatus.Text = Entities.EthernetModule.GetApplicationStatusString(appstatus);
                textBoxModuleStatus.Text = Entities.EthernetModule.GetModuleStatusString(modstatus);

                Entities.EthernetModule.ModuleError moduleError;
                Entities.EthernetModule.ModuleException moduleException;
                Entities.EthernetModule.ParseStatusB((ushort)data.ParamTable[ParamMap.FIELDBUS_STATUS_B].Value, out moduleError, out moduleException);

                textBoxEthernetError.Text = Entities.EthernetModule.GetModuleErrorString(moduleError);
                textBoxEthernetException.Text = Entities.EthernetModule.GetModuleExceptionString(moduleException);

                // The diagnostics group is shown only at access level 1 or higher, the same
                // threshold the Bluetooth tab uses.
                if (data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value >= 1)
                {
                    groupBoxEthernetDiagnostics.Visible = true;
                }
                else
                {
                    groupBoxEthernetDiagnostics.Visible = false;
                }
            }
            else
            {
                // Only these fields are cleared and the IP group disabled. The other Ethernet
                // boxes keep whatever text they last showed.
                textBoxEthernetIPAddress.Text = "";
                textBoxEthernetSubNet.Text = "";
                textBoxEthernetAppStatus.Text = "";
                textBoxModuleStatus.Text = "";
                textBoxEthernetError.Text = "";
                textBoxEthernetException.Text = "";
                groupBoxEthernetIP.Enabled = false;
            }
        }

        /// <summary>
        /// Names the eight LED controls and puts them in a list ordered 1A, 1B, 2A and so on up to
        /// 4B. The order matters because UpdateEthernetLEDs assigns bit pairs from FB_LED in list
        /// order.
        /// </summary>
        private void InitEtherentLEDs()
        {
            ledIndicators = new List<EthernetLed>();

            ethernetLed1A.SetName(EthernetLed.LEDNames.LED1A);
            ethernetLed1B.SetName(EthernetLed.LEDNames.LED1B);
            ethernetLed2A.SetName(EthernetLed.LEDNames.LED2A);
            ethernetLed2B.SetName(EthernetLed.LEDNames.LED2B);
            ethernetLed3A.SetName(EthernetLed.LEDNames.LED3A);
            ethernetLed3B.SetName(EthernetLed.LEDNames.LED3B);
            ethernetLed4A.SetName(EthernetLed.LEDNames.LED4A);
            ethernetLed4B.SetName(EthernetLed.LEDNames.LED4B);

            ledIndicators.Add(ethernetLed1A);
            ledIndicators.Add(ethernetLed1B);
            ledIndicators.Add(ethernetLed2A);
            ledIndicators.Add(ethernetLed2B);
            ledIndicators.Add(ethernetLed3A);
            ledIndicators.Add(ethernetLed3B);
            ledIndicators.Add(ethernetLed4A);
            ledIndicators.Add(ethernetLed4B);
        }

        private void UpdateEthernetLEDs()
        {
            // The ushort cast limits the word to 16 bits, which is exactly two bits for each of
            // the eight LEDs.
            int ledValues = (ushort)data.ParamTable[ParamMap.FB_LED].Value;

            // The list is built on first use, so later refreshes reuse the same eight controls.
            if (ledIndicators == null)
            {
                InitEtherentLEDs();
            }

            foreach(EthernetLed led in ledIndicators)
            {
                // Each LED takes the lowest two bits, and the word is then shifted right by two
                // for the next one. For example, 0x0006 gives LED1A the value 2 and LED1B the
                // value 1, and the other six LEDs get 0.
                int b2 = ledValues & 0x03;
                led.Update(b2);
                ledValues = ledValues >> 2;
            }


            // Each LED's tooltip is attached to both its text label and the LED control, so
            // hovering over either one shows the same text.
            toolTip1.SetToolTip(labelEthernetLED1A, ethernetLed1A.GetToolTip());
            toolTip1.SetToolTip(labelEthernetLED1B, ethernetLed1B.GetToolTip());
            toolTip1.SetToolTip(labelEthernetLED2A, ethernetLed2A.GetToolTip());
            toolTip1.SetToolTip(labelEthernetLED2B, ethernetLed2B.GetToolTip());
            toolTip1.SetToolTip(labelEthernetLED3A, ethernetLed3A.GetToolTip());
            toolTip1.SetToolTip(labelEthernetLED3B, ethernetLed3B.GetToolTip());
            toolTip1.SetToolTip(labelEthernetLED4A, ethernetLed4A.GetToolTip());
            toolTip1.SetToolTip(labelEthernetLED4B, ethernetLed4B.GetToolTip());

            toolTip1.SetToolTip(ethernetLed1A, ethernetLed1A.GetToolTip());
            toolTip1.SetToolTip(ethernetLed1B, ethernetLed1B.GetToolTip());
            toolTip1.SetToolTip(ethernetLed2A, ethernetLed2A.GetToolTip());
            toolTip1.SetToolTip(ethernetLed2B, ethernetLed2B.GetToolTip());
            toolTip1.SetToolTip(ethernetLed3A, ethernetLed3A.GetToolTip());
            toolTip1.SetToolTip(ethernetLed3B, ethernetLed3B.GetToolTip());
            toolTip1.SetToolTip(ethernetLed4A, ethernetLed4A.GetToolTip());
            toolTip1.SetToolTip(ethernetLed4B, ethernetLed4B.GetToolTip());
        }
        #endregion
        /// <summary>
        /// Maps model numbers 1, 2 and 3 to "BGM111", "BGM210" and "BGM220". Any other value,
        /// including 0 or a negative number, returns "BGM MODEL INVALID".
        /// </summary>
        private string decodeBGMModel(int BGM_ver)
        {
            string models;
            switch (BGM_ver)
            {
                case 1:
                    models = "BGM111";
                    break;
                case 2:
                    models = "BGM210";
                    break;
                case 3:
                    models = "BGM220";
                    break;
                default:
                    models = "BGM MODEL INVALID";
                    break;
            }
            return models;
        }
        /// <summary>
        /// Change Setting page and save a Screen Shot into a directory
        /// </summary>
        /// <param name="tabindex">Tab index</param>
        /// <param name="path">File path to save</param>
        /// <param name="formattedTimeStamp">File name</param>
        public void SelectAndScreenShotTab(SettingTabs tabindex, string path, string formattedTimeStamp)
        {
            // The settings are refreshed first, so the screenshot shows current values.
            updateGUI();

            // Wait for tab windows refreshed
            for (int i=0; i < 20; i++)
            {
                // Twenty 100 ms sleeps, with DoEvents pumping messages in between, give about two
                // seconds for the refresh to paint. The calling thread is blocked during that
                // time.
                System.Threading.Thread.Sleep(100);
                System.Windows.Forms.Application.DoEvents();
            }

            // The cast compares the enum value with the number of tabs. An index at or beyond
            // TabCount does nothing: no tab change and no file.
            if (tabindex < (SettingTabs)this.tabControlMain.TabCount)
            {
                this.tabControlMain.SelectedIndex = (int)tabindex;
                // Check the directory
                if (!System.IO.Directory.Exists(path))
                {
                    // Directory creation sits outside the try below, so a failure here goes back
                    // to the caller instead of being logged.
                    System.IO.Directory.CreateDirectory(path);
                }

                try
                {
                    // The file name is "SettingPage", then the enum name of the tab, a dash, the
                    // supplied time stamp and ".png", placed in path.
                    string fileName = (System.IO.Path.Combine(path, "SettingPage" + tabindex.ToString() + "-" + formattedTimeStamp + ".png"));                   
                    // The bitmap is the size of the whole form, so DrawToBitmap captures the form
                    // as drawn rather than just the tab page. The using block releases the bitmap
                    // even if saving fails.
                    using (Bitmap bmp = new Bitmap(this.Width, this.Height))
                    {
                        this.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));

                        bmp.Save(fileName, System.Drawing.Imaging.ImageFormat.Png);
                    }
                }
                catch (Exception e)
                {
                    // Any failure while drawing or saving the image is written to the console, and
                    // the method returns normally.
                    Console.WriteLine(e.ToString());
                }
            }
        }

        /// <summary>
        /// Disposes the components container, when it exists, only during an explicit dispose, and
        /// then lets the Form base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
