/*
 * Shows a Windows Forms dialog that reads a controller's model and software version over Modbus,
 * then replaces its firmware with the newest matching encrypted image from the update directory. A
 * background worker started by the constructor reads the device info and loads a parameter table
 * for that model and version, and only its success enables Start. Starting checks the parameter
 * access level, asking for a password and unlocking through a second worker until field access is
 * granted. It then picks and decrypts the image, commands the device into its bootloader and hands
 * the serial port to a HexFlashUtility running on its own thread. A third worker polls the
 * flasher's state and reports it back so setUIState can step the group boxes from erasing through
 * rebooting to done.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerLogic;
using ParameterManager;

namespace Hex_Flash_Utility
{
    public class FirmwareUpdate : Form
    {

        /// <summary>
        /// States of getDeviceInfo's read loop; the loop moves from requestModel to requestSoftware
        /// and ends after a valid version reply.
        /// </summary>
        private enum DeviceInfoUpdateState
        {
            requestModel,
            awaitModel,
            requestSoftware,
            awaitSoftware
        }

        /// <summary>
        /// Flasher for the current run; created in bwStartUpdateAsync and stopped in OnFormClosing
        /// if it was ever set.
        /// </summary>
        private HexFlashUtility hfuUpdater;
        private SerialInterface serialInterface;
        /// <summary>
        /// Image path for the flasher; when set it takes priority over hexLines in
        /// bwStartUpdateAsync, so a retry keeps using it.
        /// </summary>
        private string hexFile;
        private List<string> hexLines;
        private int modbusSlaveID;
        /// <summary>
        /// Raw model number read from the device; cast to the Models enum to get the displayed
        /// model and the parameter-table folder.
        /// </summary>
        private int detectedModelNum;
        private string detectedModel;
        private string detectedSoftware;
        /// <summary>
        /// Revision of the chosen image, set by readBestUpdateFile and shown in the installed label
        /// once flashing succeeds.
        /// </summary>
        protected string targetRev;

        private LoadingToast ctrlUnlocking;
        /// <summary>
        /// Maps ParamMap keys to the register entries used for every Modbus read and write here;
        /// starts as the Default table and is replaced once model and version are known.
        /// </summary>
        private ConcurrentParameterTable ParamTable;

        private IContainer components;
        private GroupBox gbxStartUpdate;
        private GroupBox gbxErasing;
        private Label label2;
        private ProgressBar prgErasing;
        private GroupBox gbxProgramming;
        private Label lblProgramPercent;
        private Label label4;
        private ProgressBar prgProgramming;
        private GroupBox gbxConnecting;
        private Label label3;
        private ProgressBar prgConnecting;
        private GroupBox gbxDone;
        private Button btnExit;
        private Label lblDone;
        private BackgroundWorker bwUpdate;
        private Button btnStartUpdate;
        private GroupBox gbxDeviceInfo;
        private Label lblModel;
        private Label lblGatherDeviceInfo;
        private ProgressBar prgDeviceInfo;
        private BackgroundWorker bwDeviceInfo;
        private Label lblSoftware;
        private Label lblVersionInstalled;
        private TextBox txtModel;
        private TextBox txtSoftware;
        private BackgroundWorker bwUnlockParamAccess;

        public FirmwareUpdate(SerialInterface serialInterface, int modbusSlaveID)
        {
            InitializeComponent();
            this.serialInterface = serialInterface;
            this.modbusSlaveID = modbusSlaveID;

            //keep the update area inactive until Model and Software are read in
            gbxStartUpdate.Enabled       = false;
            gbxDeviceInfo.Enabled        = true;
            prgDeviceInfo.Style          = ProgressBarStyle.Marquee;
            prgDeviceInfo.Visible        = true;
            // The Default table supplies the register addresses needed to read model and version
            // before the device-specific table can be chosen.
            ParamTable                   = new ConcurrentParameterTable(PCData.paramTables + @"Default\");
            bwDeviceInfo.RunWorkerAsync();

            btnExit.Enabled = true;
            Activate();
        }

        #region DeviceInfo
        /// <summary>
        /// Runs on a worker thread; any exception, including the timeout from getDeviceInfo,
        /// reaches bwDeviceInfo_RunWorkerCompleted through e.Error. The finally block closes the
        /// port even when a read fails.
        /// </summary>
        private void bwDeviceInfo_DoWork(object sender, DoWorkEventArgs e)
        {
            serialInterface.openComs();
            try
            {
                getDeviceInfo();
            }
            finally
            {
                serialInterface.closeComs();
            }
            // The model enum name must split into exactly two parts on '_'; the first part names
            // the table folder, so a name like A_B loads paramTables + version + \A\.
            string[] modelTokens = ((Models)detectedModelNum).ToString().Split('_');
            if (modelTokens.Length != 2)
            {
                throw new Exception("Detected model type not valid."); 
            }
            string tableDirectory = PCData.paramTables + detectedSoftware + @"\" + modelTokens[0] + @"\";
            ParamTable = new ConcurrentParameterTable(tableDirectory); 
        }
        /// <summary>
        /// Reads the model register, then the software version register, taking addresses from the
        /// current ParamTable. A reply that is not error-free, valid and successful just repeats
        /// the same read on the next pass with no delay. Callers must open the port first; it runs
        /// on bwDeviceInfo and also on the UI thread from verifyParamAccessLevel.
        /// </summary>
        private void getDeviceInfo()
        {
            DeviceInfoUpdateState updateState = DeviceInfoUpdateState.requestModel;
            bool running = true;
            // Counts attempts across both states: if the model answers on read 4, the version read
            // has reads 5 to 10 left before the timeout.
            int reads = 0;
            while (!bwDeviceInfo.CancellationPending && running)
            {
                // A device that gives no valid answer to ten reads is reported as unreadable.
                if (++reads > 10)
                {
                    throw new TimeoutException("The device did not answer.");
                }
                switch (updateState)
                {
                    case DeviceInfoUpdateState.requestModel:
                        ModbusPacket responsePacket1 =
                            ModbusInterface.ReadModbus(serialInterface, modbusSlaveID,
                                ParamTable[ParamMap.DSP_MODEL_NUM_RO]);
                        if (responsePacket1.Status == PacketStatus.NoError && responsePacket1.isValid &&
                            responsePacket1.exception == ExceptionResponses.Success)
                        {
                            // A successful reply carrying no data is a hard failure rather than
                            // another retry.
                            if (responsePacket1.dataLength < 1)
                            {
                                throw new InvalidDataException("Received packet contains less data than expected");
                            }
                            detectedModelNum = (int) responsePacket1.data[0];
                            // Keeps the part of the enum name before the first underscore as the
                            // displayed model.
                            detectedModel = ((Models) detectedModelNum).ToString().Split('_')[0];
                            updateState = DeviceInfoUpdateState.requestSoftware;
                        }
                        break;
                    case DeviceInfoUpdateState.requestSoftware:
                        ModbusPacket responsePacket =
                            ModbusInterface.ReadModbus(serialInterface, modbusSlaveID,
                                ParamTable[ParamMap.DSP_SW_VER]);
                        if (responsePacket.Status == PacketStatus.NoError && responsePacket.isValid &&
                            responsePacket.exception == ExceptionResponses.Success)
                        {
                            if (responsePacket.dataLength < 1)
                            {
                                throw new InvalidDataException("Received packet contains less data than expected");
                            }
                            // The register value's bytes, in BitConverter's machine byte order,
                            // are read as ASCII and NUL padding is dropped, giving the version
                            // string used for folder and image selection.
                            byte[] version = BitConverter.GetBytes(responsePacket.data[0]);
                            detectedSoftware = Encoding.ASCII.GetString(version).Replace("\0", "");
                            running = false;
                        }
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
        /// <summary>
        /// Runs on the UI thread. On error the Start group stays disabled, so no update can begin
        /// from this dialog; on success the values are shown and Start is enabled.
        /// </summary>
        private void bwDeviceInfo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            prgDeviceInfo.Style = ProgressBarStyle.Continuous;
            prgDeviceInfo.Value = 100;
            prgDeviceInfo.Visible = false;
            if (e.Error != null)
            {
                Console.WriteLine(e.Error);
                MessageBox.Show("Unable to read device information.", "Device Information", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }
            txtModel.Visible = true;
            lblModel.Visible = true;
            lblSoftware.Visible = true;
            txtSoftware.Visible = true;
            
            txtModel.Text = detectedModel;
            txtSoftware.Text = detectedSoftware;

            gbxStartUpdate.Enabled = true;
        }

        #endregion

        #region UpdateFirmware
        /// <summary>
        /// Worker body for bwUpdate: builds the flasher, starts it on its own thread and polls its
        /// CommandState every 200 ms, forwarding each state to the UI through ReportProgress. Every
        /// path sets e.Result to Done or Faulted, which onComplete casts without a null check.
        /// </summary>
        private void bwStartUpdateAsync(object sender, DoWorkEventArgs e)
        {
            try
            {
                //serial port must be released so that the HexFlashUtility can access it
                if (serialInterface.isOpen())
                {
                    serialInterface.closeComs();
                }

                //create DFU object
                if (hexFile == null && hexLines != null)
                {
                    hfuUpdater = new HexFlashUtility(serialInterface.portName, hexLines);
                }
                else if (hexFile != null)
                {
                    hfuUpdater = new HexFlashUtility(serialInterface.portName, hexFile);
                }
                else
                {
                    throw new ArgumentException("Hex file and hex lines are invalid. Impossible state.");
                }

                Thread hexLoaderThread = new Thread(hfuUpdater.RunHexUpdate); //setup thread method
                hexLoaderThread.Start(); //start recovery thread

                //track the progress of the recovery thread
                COMMAND_STATE progress = hfuUpdater.CommandState;
                while (progress != COMMAND_STATE.Done) //end this loop when recovery thread is done
                {
                    progress = hfuUpdater.CommandState;
                    //report progress to GUI thread
                    if (progress == COMMAND_STATE.Program)
                    {
                        // Programming percent is offset by 100 so reportProgress can tell it from
                        // plain state numbers: 40% is sent as 140 and decoded back to 40.
                        bwUpdate.ReportProgress(hfuUpdater.GetProgrammingProgress() + 100);
                    }
                    else if (progress == COMMAND_STATE.Faulted)
                    {
                        // A faulted flasher ends the poll at once without waiting for Done.
                        e.Result = COMMAND_STATE.Faulted;
                        return;
                    }
                    else
                    {
                        // Other states, Done included on the final pass, are sent as their enum
                        // number and cast back in reportProgress.
                        bwUpdate.ReportProgress((int) progress);
                    }
                    //pause
                    Thread.Sleep(200);
                } //end while

                //indicate success
                e.Result = COMMAND_STATE.Done; //the return value
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc);
                e.Result = COMMAND_STATE.Faulted;
            }
        }
        /// <summary>
        /// Writes the bootloader mode value to the BOOTLOADER_START register, then waits 1.2 s with
        /// the port open before closing it. If the write fails it returns with the port still open;
        /// bwStartUpdateAsync closes an open port before the flasher starts.
        /// </summary>
        private void branchToBootloader()
        {
            //reopen the serial port so recovery thread can't access it
            serialInterface.openComs();
            bool success = ModbusInterface.WriteModbusSingle(serialInterface, modbusSlaveID, 
                ParamTable[ParamMap.BOOTLOADER_START], (int) PRODUCT_MODES.BOOTLOADER);
            if (!success)
            {
                return;
            }
            Thread.Sleep(1200);
            serialInterface.closeComs();
        }
        private bool branchToRecovery()
        {
            //reopen the serial port so recovery thread can't access it
            serialInterface.openComs();
            bool success = ModbusInterface.WriteModbusSingle(serialInterface, modbusSlaveID,
                ParamTable[ParamMap.BOOTLOADER_START], (int) PRODUCT_MODES.RECOVERY);
            if (!success)
            {
                return false;
            }
            serialInterface.closeComs();
            return true;
        }
        /// <summary>
        /// Runs on the UI thread and decodes the value sent by bwStartUpdateAsync: above 100 means
        /// Program with percent = value − 100, anything else is a COMMAND_STATE cast back from its
        /// number.
        /// </summary>
        private void reportProgress(object sender, ProgressChangedEventArgs e)
        {
            COMMAND_STATE progress;
            int programmingProgress = 0;
            if (e.ProgressPercentage > 100)
            {
                progress = COMMAND_STATE.Program;
                programmingProgress = e.ProgressPercentage - 100;
            }
            else
            {
                progress = (COMMAND_STATE) e.ProgressPercentage;
            }
            setUIState(progress, programmingProgress);
        }
        /// <summary>
        /// A fault offers Retry or Cancel; Cancel asks again with a warning, and Retry on either
        /// dialog reruns bwUpdate with the same hexLines, though a set hexFile still wins. Any
        /// other answer ends the whole process through Environment.Exit.
        /// </summary>
        private void onComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((COMMAND_STATE) e.Result == COMMAND_STATE.Faulted)
            {
                DialogResult result = MessageBox.Show(
                    "Update process has failed. Check communication cable, and confirm the PQconnect is powered on. ",
                    "Update Failed", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
                if (result == DialogResult.Cancel)
                {
                    result = MessageBox.Show(
                        "If the update process is cancelled, the PQconnect will be left in an inoperable state.",
                        "Confirm Cancel", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
                }
                if (result == DialogResult.Retry)
                {
                    startUpdateRoutine(hexLines);
                }
                else
                {
                    Environment.Exit(0);
                }
            }
            else
            {
                //indicate error free version uploaded to processor
                prgProgramming.Value = 100;
                lblProgramPercent.Text = "100%";
                //enable all GUI elements
                gbxProgramming.Enabled = true;
                gbxConnecting.Enabled = true;
                gbxErasing.Enabled = true;
                prgErasing.Style = ProgressBarStyle.Continuous;
                prgErasing.Value = 100;
                gbxDone.Enabled = true;
                //done updating, enable exit button
                prgConnecting.Visible = false;
                lblVersionInstalled.Visible = true;
                // targetRev was set by readBestUpdateFile when the image was chosen.
                lblVersionInstalled.Text = "Software " + targetRev + " installed";
                lblDone.Visible = true;
                btnExit.Enabled = true;
            }
        }

        /// <summary>
        /// Both overloads store the image source, lock Start and Exit so the dialog cannot be left
        /// mid-flash, and start bwUpdate; RunWorkerAsync throws if bwUpdate is still busy.
        /// </summary>
        private void startUpdateRoutine(string hexFile)
        {
            this.hexFile = hexFile;

            btnStartUpdate.Enabled = false;
            btnExit.Enabled = false;
            bwUpdate.RunWorkerAsync();
        }
        private void startUpdateRoutine(List<string> hexLines)
        {
            this.hexLines = hexLines;

            btnStartUpdate.Enabled = false;
            btnExit.Enabled = false;
            bwUpdate.RunWorkerAsync();
        }

        /// <summary>
        /// Clears the shared UpdateInProgressFlag before closing; the OnFormClosing override then
        /// stops any flasher.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            UpdateInProgressFlag.flag = false;
            Close();
        }
        /// <summary>
        /// Calls the flasher's Terminate and then ClosePort whenever an update was started in this
        /// dialog, whatever the reason for closing.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (hfuUpdater != null)
            {
                hfuUpdater.Terminate();
                hfuUpdater.ClosePort();
            }
            base.OnFormClosing(e);
        }
        #endregion

        #region Config0
        private void btnRecovery_Click(object sender, EventArgs e)
        {
            branchToRecovery();
            startUpdateRoutine("Bootloader.hex");
        }
        /// <summary>
        /// Entry point of an update: after the user confirms, Start is disabled and a toast stays
        /// up while verifyParamAccessLevel checks the access level.
        /// </summary>
        private void btnStartUpdate_Click(object sender, EventArgs e)
        {
            DialogResult warning = MessageBox.Show("The contactor will disengage during the update process.", "Warning!", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            //abort update routine
            if (warning != DialogResult.OK)
            {
                return; //abort
            }

            //isolate button interaction while parameter access is being verified
            btnStartUpdate.Enabled = false;

            //create toast to show while unlocking software update
            const string infoMessage = "Verifying Parameter Access...";
            ctrlUnlocking  = new LoadingToast(infoMessage);
            Controls.Add(ctrlUnlocking);

            // Centers the toast and clamps at 0: a form 400 wide with a 300-wide toast gives x =
            // 50, and a toast wider than the form sits at x = 0 instead of past the left edge.
            int x = (Width - ctrlUnlocking.Width) / 2;
            int y = (Height - ctrlUnlocking.Height) / 2;
            ctrlUnlocking.Location = new Point(System.Math.Max(x, 0), System.Math.Max(y, 0));
            ctrlUnlocking.Visible = true;
            ctrlUnlocking.BringToFront();

            //Try to unlock the software update
            verifyParamAccessLevel();
        }
        /// <summary>
        /// Runs on the UI thread and is re-entered from bwUnlockParamAccess_RunWorkerCompleted
        /// after each unlock attempt, so it loops until the level reaches field access, the user
        /// cancels the password prompt or the read fails. Each exit path removes the toast; only
        /// the granted path starts flashing.
        /// </summary>
        private void verifyParamAccessLevel()
        {
            serialInterface.openComs();
            ModbusPacket responsePacket = ModbusInterface.ReadModbus(serialInterface, modbusSlaveID, 
                ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO]);
            serialInterface.closeComs();

            if (responsePacket.Status == PacketStatus.NoError && responsePacket.isValid &&
            responsePacket.exception == ExceptionResponses.Success)
            {
                // Levels below AccessLevelField need a password; the unlock runs on a worker so
                // the UI stays responsive.
                if (responsePacket.data[0] < (int)ParamAccessLevel.AccessLevelField)
                {
                    Enter_Password enterPassword = new Enter_Password();
                    if (enterPassword.ShowDialog() == DialogResult.OK)
                    {
                        string password = enterPassword.ReturnValue;
                        bwUnlockParamAccess.RunWorkerAsync(password);
                    }
                    else
                    {
                        btnStartUpdate.Enabled = true;
                        Controls.Remove(ctrlUnlocking);
                    }
                }
                else
                {
                    Controls.Remove(ctrlUnlocking);
                    //open port for modbus communication
                    serialInterface.openComs();
                    // Device info is read again here, refreshing detectedModel and
                    // detectedSoftware right before image selection.
                    getDeviceInfo();
                    //close port so the DFU can take it over.
                    serialInterface.closeComs();
                    // The image is chosen before the device is sent to its bootloader;
                    // readBestUpdateFile ends the process when no image is found, so that exit
                    // happens while the device still runs its firmware. Only the first word of the
                    // model name is matched against file names.
                    List<string> updateFile = readBestUpdateFile(detectedModel.Split(' ')[0], detectedSoftware);
                    //allow firmware to branch to bootloader and await further commands
                    branchToBootloader();
                    //feed the .hex file to the DFU object to update the firmware
                    startUpdateRoutine(updateFile);
                }
            }
            else
            {
                // A failed access-level read re-enables Start so the user can try again.
                MessageBox.Show("Error");
                btnStartUpdate.Enabled = true;
                Controls.Remove(ctrlUnlocking);
            }
        }
        /// <summary>
        /// Passes the password and the access-level, key and command register addresses from
        /// ParamTable to PCLogic.UnlockParameterAccess; success is judged by the next access-level
        /// read in verifyParamAccessLevel, not by this worker's result.
        /// </summary>
        private void bwUnlockParamAccess_DoWork(object sender, DoWorkEventArgs e)
        {
            PCLogic.UnlockParameterAccess(serialInterface, modbusSlaveID, (string) e.Argument, ParamAccessLevel.AccessLevelField,
                this.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Address,
                this.ParamTable[ParamMap.PARAM_KEY_A].Address, this.ParamTable[ParamMap.PARAM_KEY_B].Address,
                    this.ParamTable[ParamMap.PARAM_USER_CMD_REQ].Address);
        }
        private void bwUnlockParamAccess_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            verifyParamAccessLevel();
        }
        /// <summary>
        /// Picks the highest-ranked .pqc image in the update directory for the model, decrypts it
        /// with AES in CBC mode and returns its lines after the header line. Being virtual, a
        /// subclass can supply the lines another way.
        /// </summary>
        protected virtual List<string> readBestUpdateFile(string model, string revision)
        {
            try
            {
                var files = Directory.GetFiles(PCData.updateDirectory, "*.pqc");

                // Starting from the installed revision means only a strictly higher-ranked image
                // is chosen: with the installed rank 3 and files ranked 2, 5 and 4, the 2 is
                // skipped, 5 is taken and becomes the bar, and 4 is then skipped.
                string selectedRevision = revision;
                string selectedFile = "";
                foreach (string s in files.Where(s => s.Contains(model)))
                {
                    string cipher = s.Replace(".pqc", "");
                    // The revision is the text after the last underscore of the path once the
                    // extension is removed.
                    cipher = cipher.Split('_').Last();
                    SoftwareRevUpdateHierarchy currVal;
                    SoftwareRevUpdateHierarchy rev;

                    // A name that fails to parse leaves the enum's zero value; a negative value
                    // aborts the search through the catch below.
                    Enum.TryParse(cipher, out currVal);
                    Enum.TryParse(selectedRevision, out rev);
                    if ((int)currVal < 0 || (int)rev < 0)
                    {
                        throw new Exception("Unknown software rev");
                    }
                    
                    if ((int) currVal > (int) rev)
                    {
                        selectedFile = s;
                        selectedRevision = cipher;
                    }
                }
                // When no file ranks higher, selectedFile stays empty, the FileStream constructor
                // throws and the catch reports a missing image.
                targetRev = selectedRevision;
                using (FileStream input = new FileStream(selectedFile, FileMode.Open))
                {
                    byte[] aesKey = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
                    byte[] aesIV = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

                    AesManaged aes = new AesManaged();
                    aes.Padding = PaddingMode.PKCS7;
                    aes.Mode = CipherMode.CBC;

                    // The file is decrypted as it is read, and each decrypted byte is widened to
                    // one char.
                    CryptoStream fileStream = new CryptoStream(input, aes.CreateDecryptor(aesKey, aesIV), CryptoStreamMode.Read);
                    List<char> decryptedFile = new List<char>();

                    int data;
                    while ((data = fileStream.ReadByte()) != -1)
                    {
                        decryptedFile.Add((char)data);
                    }
                    
                    // Appending '-' after each CRLF and splitting on '-' keeps the line endings:
                    // H\r\n:A\r\n becomes H\r\n, :A\r\n and an empty last entry.
                    string[] lines = new string(decryptedFile.ToArray()).Replace("\r\n", "\r\n-").Split('-');

                    // The first line is a header that must name both the model and the selected
                    // revision, or an empty list is returned.
                    if (!lines[0].Contains(model) || !lines[0].Contains(selectedRevision))
                    {
                        return new List<string>();
                    }
                    // Everything after the header goes to the flasher, including the empty last
                    // entry when the text ends with CRLF.
                    return lines.ToList().GetRange(1, lines.Length - 1);
                }
            }
            catch (Exception e)
            {
                // Any failure here shows one message and ends the process, so callers never
                // receive this return value.
                Console.WriteLine(e);
                MessageBox.Show("Update image missing.", "Unable to Update", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                Environment.Exit(0);
                return new List<string>();
            }
        }
        #endregion 

        #region SetUIState_COMMAND_STATE
        /// <summary>
        /// Sets the progress group boxes for a flasher state: Handshake resets both bars to 0,
        /// Erase stages animate the erase bar, Program fills the programming bar with
        /// progressPercentage, Reset marks erase and programming complete and animates the reboot
        /// bar, and Done shows the finished labels. Resend leaves the display as it is.
        /// </summary>
        private void setUIState(COMMAND_STATE state, int progressPercentage)
        {
            switch (state)
            {
                case COMMAND_STATE.Handshake:
                    btnStartUpdate.Enabled = false;

                    gbxErasing.Enabled = false;
                    prgErasing.Value = 0;

                    lblProgramPercent.Text = "0%";
                    gbxProgramming.Enabled = false;
                    prgProgramming.Value = 0;

                    lblVersionInstalled.Visible = false;
                    prgConnecting.Visible = true;
                    gbxConnecting.Enabled = false;
                    lblDone.Visible = false;
                    break;
                case COMMAND_STATE.Erase:
                case COMMAND_STATE.PollEraseComplete:
                    btnStartUpdate.Enabled = false;

                    gbxErasing.Enabled = true;
                    prgErasing.Style = ProgressBarStyle.Marquee;
                    prgErasing.Visible = true;

                    lblProgramPercent.Text = "0%";
                    gbxProgramming.Enabled = false;
                    prgProgramming.Value = 0;

                    lblVersionInstalled.Visible = false;
                    prgConnecting.Visible = true;
                    gbxConnecting.Enabled = false;
                    lblDone.Visible = false;
                    break;
                case COMMAND_STATE.Program:
                    btnStartUpdate.Enabled = false;

                    gbxErasing.Enabled = true;
                    prgErasing.Style = ProgressBarStyle.Continuous;
                    prgErasing.Value = 100;

                    gbxProgramming.Enabled = true;
                    prgErasing.Style = ProgressBarStyle.Continuous;
                    prgProgramming.Value = progressPercentage;
                    lblProgramPercent.Text = prgProgramming.Value + "%";

                    lblVersionInstalled.Visible = false;
                    prgConnecting.Visible = true;
                    gbxConnecting.Enabled = false;
                    lblDone.Visible = false;
                    break;
                case COMMAND_STATE.Reset:
                    btnStartUpdate.Enabled = false;
                    gbxErasing.Enabled = true;
                    prgErasing.Style = ProgressBarStyle.Continuous;
                    prgErasing.Value = 100;

                    lblProgramPercent.Text = "100%";
                    prgProgramming.Value = 100;
                    gbxProgramming.Enabled = true;

                    gbxConnecting.Enabled = true;
                    lblVersionInstalled.Visible = false;
                    prgConnecting.Visible = true;
                    prgConnecting.Style = ProgressBarStyle.Marquee;

                    lblDone.Visible = false;
                    break;
                case COMMAND_STATE.Done:
                    btnStartUpdate.Enabled = false;

                    gbxErasing.Enabled = true;
                    prgErasing.Style = ProgressBarStyle.Continuous;
                    prgErasing.Value = 100;

                    lblProgramPercent.Text = "100%";
                    prgProgramming.Value = 100;
                    gbxProgramming.Enabled = true;

                    lblVersionInstalled.Visible = true;
                    prgConnecting.Visible = false;
                    gbxConnecting.Enabled = true;
                    lblDone.Visible = true;
                    break;
                case COMMAND_STATE.Resend:
                    break;
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// Disposes the designer's component container when called through Dispose().
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the Start and Exit clicks and the three workers; bwUpdate
        /// reports progress, and bwDeviceInfo accepts cancellation, which getDeviceInfo checks on
        /// each pass.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FirmwareUpdate));
            gbxStartUpdate = new GroupBox();
            btnStartUpdate = new Button();
            gbxErasing = new GroupBox();
            label2 = new Label();
            prgErasing = new ProgressBar();
            gbxProgramming = new GroupBox();
            lblProgramPercent = new Label();
            label4 = new Label();
            prgProgramming = new ProgressBar();
            gbxConnecting = new GroupBox();
            lblVersionInstalled = new Label();
            label3 = new Label();
            prgConnecting = new ProgressBar();
            gbxDone = new GroupBox();
            btnExit = new Button();
            lblDone = new Label();
            bwUpdate = new BackgroundWorker();
            gbxDeviceInfo = new GroupBox();
            txtModel = new TextBox();
            txtSoftware = new TextBox();
            lblSoftware = new Label();
            lblModel = new Label();
            prgDeviceInfo = new ProgressBar();
            lblGatherDeviceInfo = new Label();
            bwDeviceInfo = new BackgroundWorker();
            bwUnlockParamAccess = new BackgroundWorker();
            gbxStartUpdate.SuspendLayout();
            gbxErasing.SuspendLayout();
            gbxProgramming.SuspendLayout();
            gbxConnecting.SuspendLayout();
            gbxDone.SuspendLayout();
            gbxDeviceInfo.SuspendLayout();
            SuspendLayout();

            // gbxStartUpdate
            gbxStartUpdate.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            gbxStartUpdate.Controls.Add(btnStartUpdate);
            gbxStartUpdate.Location = new Point(12, 100);
            gbxStartUpdate.Name = "gbxStartUpdate";
            gbxStartUpdate.Size = new Size(399, 85);
            gbxStartUpdate.TabIndex = 0;
            gbxStartUpdate.TabStop = false;

            // btnStartUpdate
            btnStartUpdate.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnStartUpdate.Location = new Point(6, 19);
            btnStartUpdate.Name = "btnStartUpdate";
            btnStartUpdate.Size = new Size(387, 60);
            btnStartUpdate.TabIndex = 3;
            btnStartUpdate.Text = "Start Software Update";
            btnStartUpdate.UseVisualStyleBackColor = true;
            btnStartUpdate.Click += btnStartUpdate_Click;

            // gbxErasing
            gbxErasing.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            gbxErasing.Controls.Add(label2);
            gbxErasing.Controls.Add(prgErasing);
            gbxErasing.Enabled = false;
            gbxErasing.Location = new Point(12, 188);
            gbxErasing.Name = "gbxErasing";
            gbxErasing.Size = new Size(399, 85);
            gbxErasing.TabIndex = 1;
            gbxErasing.TabStop = false;

            // label2
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.Location = new Point(168, 16);
            label2.Name = "label2";
            label2.Size = new Size(63, 20);
            label2.TabIndex = 1;
            label2.Text = "Erasing";

            // prgErasing
            prgErasing.Location = new Point(6, 54);
            prgErasing.MarqueeAnimationSpeed = 10;
            prgErasing.Name = "prgErasing";
            prgErasing.Size = new Size(387, 23);
            prgErasing.Style = ProgressBarStyle.Continuous;
            prgErasing.TabIndex = 0;

            // gbxProgramming
            gbxProgramming.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            gbxProgramming.Controls.Add(lblProgramPercent);
            gbxProgramming.Controls.Add(label4);
            gbxProgramming.Controls.Add(prgProgramming);
            gbxProgramming.Enabled = false;
            gbxProgramming.Location = new Point(12, 276);
            gbxProgramming.Name = "gbxProgramming";
            gbxProgramming.Size = new Size(399, 85);
            gbxProgramming.TabIndex = 1;
            gbxProgramming.TabStop = false;

            // lblProgramPercent
            lblProgramPercent.AutoSize = true;
            lblProgramPercent.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblProgramPercent.Location = new Point(342, 16);
            lblProgramPercent.Name = "lblProgramPercent";
            lblProgramPercent.Size = new Size(32, 20);
            lblProgramPercent.TabIndex = 4;
            lblProgramPercent.Text = "0%";

            // label4
            label4.AutoSize = true;
            label4.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label4.Location = new Point(6, 16);
            label4.Name = "label4";
            label4.Size = new Size(103, 20);
            label4.TabIndex = 3;
            label4.Text = "Programming";

            // prgProgramming
            prgProgramming.Location = new Point(6, 54);
            prgProgramming.Name = "prgProgramming";
            prgProgramming.Size = new Size(387, 23);
            prgProgramming.Style = ProgressBarStyle.Continuous;
            prgProgramming.TabIndex = 1;

            // gbxConnecting
            gbxConnecting.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            gbxConnecting.Controls.Add(lblVersionInstalled);
            gbxConnecting.Controls.Add(label3);
            gbxConnecting.Controls.Add(prgConnecting);
            gbxConnecting.Enabled = false;
            gbxConnecting.Location = new Point(12, 364);
            gbxConnecting.Name = "gbxConnecting";
            gbxConnecting.Size = new Size(399, 85);
            gbxConnecting.TabIndex = 1;
            gbxConnecting.TabStop = false;

            // lblVersionInstalled
            lblVersionInstalled.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblVersionInstalled.Location = new Point(123, 59);
            lblVersionInstalled.Name = "lblVersionInstalled";
            lblVersionInstalled.Size = new Size(152, 18);
            lblVersionInstalled.TabIndex = 8;
            lblVersionInstalled.Text = "Software DM Installed";
            lblVersionInstalled.Visible = false;

            // label3
            label3.AutoSize = true;
            label3.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label3.Location = new Point(158, 16);
            label3.Name = "label3";
            label3.Size = new Size(83, 20);
            label3.TabIndex = 4;
            label3.Text = "Rebooting";

            // prgConnecting
            prgConnecting.Location = new Point(6, 54);
            prgConnecting.MarqueeAnimationSpeed = 10;
            prgConnecting.Name = "prgConnecting";
            prgConnecting.Size = new Size(387, 23);
            prgConnecting.Style = ProgressBarStyle.Continuous;
            prgConnecting.TabIndex = 1;

            // gbxDone
            gbxDone.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            gbxDone.Controls.Add(btnExit);
            gbxDone.Controls.Add(lblDone);
            gbxDone.Location = new Point(12, 452);
            gbxDone.Name = "gbxDone";
            gbxDone.Size = new Size(399, 85);
            gbxDone.TabIndex = 1;
            gbxDone.TabStop = false;

            // btnExit
            btnExit.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnExit.Location = new Point(6, 48);
            btnExit.Name = "btnExit";
            btnExit.Size = new Size(387, 29);
            btnExit.TabIndex = 1;
            btnExit.Text = "Exit";
            btnExit.UseVisualStyleBackColor = true;
            btnExit.Click += btnExit_Click;

            // lblDone
            lblDone.AutoSize = true;
            lblDone.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblDone.Location = new Point(173, 16);
            lblDone.Name = "lblDone";
            lblDone.Size = new Size(52, 20);
            lblDone.TabIndex = 2;
            lblDone.Text = "Done!";
            lblDone.Visible = false;

            // bwUpdate
            bwUpdate.WorkerReportsProgress = true;
            bwUpdate.DoWork += bwStartUpdateAsync;
            bwUpdate.ProgressChanged += reportProgress;
            bwUpdate.RunWorkerCompleted += onComplete;

            // gbxDeviceInfo
            gbxDeviceInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            gbxDeviceInfo.Controls.Add(txtModel);
            gbxDeviceInfo.Controls.Add(txtSoftware);
            gbxDeviceInfo.Controls.Add(lblSoftware);
            gbxDeviceInfo.Controls.Add(lblModel);
            gbxDeviceInfo.Controls.Add(prgDeviceInfo);
            gbxDeviceInfo.Controls.Add(lblGatherDeviceInfo);
            gbxDeviceInfo.Location = new Point(12, 12);
            gbxDeviceInfo.Name = "gbxDeviceInfo";
            gbxDeviceInfo.Size = new Size(399, 85);
            gbxDeviceInfo.TabIndex = 2;
            gbxDeviceInfo.TabStop = false;

            // txtModel
            txtModel.BackColor = SystemColors.Window;
            txtModel.BorderStyle = BorderStyle.None;
            txtModel.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtModel.Location = new Point(70, 58);
            txtModel.Name = "txtModel";
            txtModel.ReadOnly = true;
            txtModel.Size = new Size(204, 17);
            txtModel.TabIndex = 49;
            txtModel.TabStop = false;
            txtModel.Visible = false;

            // txtSoftware
            txtSoftware.BackColor = SystemColors.Window;
            txtSoftware.BorderStyle = BorderStyle.None;
            txtSoftware.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtSoftware.Location = new Point(357, 58);
            txtSoftware.Name = "txtSoftware";
            txtSoftware.ReadOnly = true;
            txtSoftware.Size = new Size(36, 17);
            txtSoftware.TabIndex = 48;
            txtSoftware.TabStop = false;
            txtSoftware.Visible = false;

            // lblSoftware
            lblSoftware.AutoSize = true;
            lblSoftware.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblSoftware.Location = new Point(280, 58);
            lblSoftware.Name = "lblSoftware";
            lblSoftware.Size = new Size(71, 18);
            lblSoftware.TabIndex = 7;
            lblSoftware.Text = "Software:";
            lblSoftware.Visible = false;

            // lblModel
            lblModel.AutoSize = true;
            lblModel.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblModel.Location = new Point(7, 58);
            lblModel.Name = "lblModel";
            lblModel.Size = new Size(57, 18);
            lblModel.TabIndex = 5;
            lblModel.Text = "Model: ";
            lblModel.Visible = false;

            // prgDeviceInfo
            prgDeviceInfo.Location = new Point(6, 56);
            prgDeviceInfo.MarqueeAnimationSpeed = 10;
            prgDeviceInfo.Name = "prgDeviceInfo";
            prgDeviceInfo.Size = new Size(387, 23);
            prgDeviceInfo.Style = ProgressBarStyle.Continuous;
            prgDeviceInfo.TabIndex = 1;

            // lblGatherDeviceInfo
            lblGatherDeviceInfo.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblGatherDeviceInfo.Location = new Point(3, 16);
            lblGatherDeviceInfo.Margin = new Padding(0);
            lblGatherDeviceInfo.Name = "lblGatherDeviceInfo";
            lblGatherDeviceInfo.Size = new Size(390, 20);
            lblGatherDeviceInfo.TabIndex = 4;
            lblGatherDeviceInfo.Text = "Device Information";
            lblGatherDeviceInfo.TextAlign = ContentAlignment.TopCenter;

            // bwDeviceInfo
            bwDeviceInfo.WorkerSupportsCancellation = true;
            bwDeviceInfo.DoWork += bwDeviceInfo_DoWork;
            bwDeviceInfo.RunWorkerCompleted += bwDeviceInfo_RunWorkerCompleted;

            // bwUnlockParamAccess
            bwUnlockParamAccess.DoWork += bwUnlockParamAccess_DoWork;
            bwUnlockParamAccess.RunWorkerCompleted += bwUnlockParamAccess_RunWorkerCompleted;

            // FirmwareUpdate
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(423, 551);
            Controls.Add(gbxDeviceInfo);
            Controls.Add(gbxDone);
            Controls.Add(gbxConnecting);
            Controls.Add(gbxProgramming);
            Controls.Add(gbxErasing);
            Controls.Add(gbxStartUpdate);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(439, 499);
            Name = "FirmwareUpdate";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Firmware Update";
            gbxStartUpdate.ResumeLayout(false);
            gbxErasing.ResumeLayout(false);
            gbxErasing.PerformLayout();
            gbxProgramming.ResumeLayout(false);
            gbxProgramming.PerformLayout();
            gbxConnecting.ResumeLayout(false);
            gbxConnecting.PerformLayout();
            gbxDone.ResumeLayout(false);
            gbxDone.PerformLayout();
            gbxDeviceInfo.ResumeLayout(false);
            gbxDeviceInfo.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
