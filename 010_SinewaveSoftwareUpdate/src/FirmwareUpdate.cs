/*
 * Reads a connected device's model, software revision and MCU module over Modbus, checks and if
 * needed unlocks parameter access, picks an update image and reflashes the device while showing
 * progress. The constructor starts bwDeviceInfo, which reads the device and then reloads
 * ParamTable from a directory chosen by the detected revision and model. The start button checks
 * the access level, asks for a key and unlocks through bwUnlockParamAccess if needed, then
 * AccessLevelIsValid loads the hex lines, sends the bootloader request and starts bwUpdate.
 * bwUpdate polls a FirmwareUpdateLogic running on its own thread and packs its state into progress
 * reports for the UI. The serial port is opened and closed around each exchange, and
 * SoftwareUpdateRunning blocks closing the form while a reflash is under way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerLogic;
using Microsoft.Win32;
using System.Drawing;
using System.Xml.Linq;
using ParameterManager;

namespace SinewaveSoftwareUpdate
{
    public partial class FirmwareUpdate : Form
    {
        /// <summary>
        /// Root folder for parameter tables and update images under the common application data
        /// folder; it ends in a backslash so subfolder names are appended directly.
        /// </summary>
        public static readonly string appData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\EVDARIA\\PQvision Sine Wave\\";


        /// <summary>
        /// Toast shown while parameter access is being checked; it is removed once access is valid
        /// or when the key prompt is cancelled, and stays up if the access read fails.
        /// </summary>
        private LoadingToast ctrlUnlocking;
        private SerialInterface serialInterface;
        /// <summary>
        /// Slave address passed to every Modbus read and write made by this form.
        /// </summary>
        private int modbusSlaveID;
        /// <summary>
        /// Indexed by ParamMap entries to get register descriptors; it starts as the default table
        /// and is replaced in bwDeviceInfo_DoWork once the revision and model are known, so later
        /// reads use that table.
        /// </summary>
        private ConcurrentParameterTable ParamTable;

        /// <summary>
        /// getDeviceInfo handles only requestModel and requestSoftware; the two await states fall
        /// to its default branch and throw.
        /// </summary>
        private enum DeviceInfoUpdateState
        {
            requestModel,
            awaitModel,
            requestSoftware,
            awaitSoftware
        }

        /// <summary>
        /// The string model argument is stored in detectedModel, not in the integer
        /// detectedModelNum, which stays 0 until getDeviceInfo reads the model register.
        /// </summary>
        public FirmwareUpdate(SerialInterface serialInterface, int modbusSlaveID, string detectedModelNum, string detectedSoftware)
        {
            InitializeComponent();
            this.tbxStatus.Text = "Update PQconnect Firmware ";
            this.circularProgressBar1.Value = 0;
            this.circularProgressBar1.Text = this.circularProgressBar1.Value.ToString() + "%";
            this.serialInterface = serialInterface;
            this.modbusSlaveID = modbusSlaveID;
        
            this.detectedModel = detectedModelNum;
         
            this.detectedSoftware = detectedSoftware;


            // The default table is loaded first because getDeviceInfo needs register addresses
            // before the revision is known.
            ParamTable = new ConcurrentParameterTable(appData + "Parameter Tables\\Default\\");
            System.Console.WriteLine("Parameter Table:" + appData+"Parameter Tables\\Default\\");
            SoftwareUpdateRunning = false;
            // Device detection starts at once; btnStartUpdate_Click ignores clicks while this
            // worker is busy.
            bwDeviceInfo.RunWorkerAsync();

            this.Activate();
        }

        /// <summary>
        /// Raw model register value, later cast to Models.
        /// </summary>
        private int detectedModelNum;
        /// <summary>
        /// Model category "Kit", "SWF" or "DataSim" set by getDeviceInfo; shown to the user and
        /// passed to ReadBestUpdateFile.
        /// </summary>
        private string detectedModel;
        /// <summary>
        /// Revision text decoded from the software register; it must match a SoftwareRevHierarchy
        /// name for bwDeviceInfo_DoWork to succeed.
        /// </summary>
        private string detectedSoftware;
        /// <summary>
        /// MCU module name passed to ReadBestUpdateFile: "F" followed by the register value, or
        /// "F2809" when the register is not read or the read fails.
        /// </summary>
        private string detectedMCUModule;
        /// <summary>
        /// Set true just before the first update run starts and false on success or Exit;
        /// FirmwareUpdate_FormClosing cancels closing while it is true.
        /// </summary>
        private Boolean SoftwareUpdateRunning;
        /// <summary>
        /// Hex lines of the chosen image; startUpdateRoutine stores them and bwStartUpdateAsync
        /// hands them to the update logic.
        /// </summary>
        private List<string> hexLines;
        /// <summary>
        /// Created anew for each update run in bwStartUpdateAsync; its CommandState is polled from
        /// the worker thread.
        /// </summary>
        FirmwareUpdateLogic FirmwareUpdateLogic;

        /// <summary>
        /// Runs on the worker thread; any exception thrown here reaches
        /// bwDeviceInfo_RunWorkerCompleted as e.Error.
        /// </summary>
        private void bwDeviceInfo_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Console.WriteLine("Device Info Getting work done.....");
            serialInterface.openComs();
            getDeviceInfo();
            serialInterface.closeComs();

            // The Models name must split on '_' into exactly two parts, and the first part names
            // the table folder; a value that is not a defined Models member converts to digits,
            // which have no underscore and so fail this check.
            String[] deviceNum = ((Models)detectedModelNum).ToString().Split('_');


            if (deviceNum.Length != 2)
            {
                throw new Exception("Detected model type not valid.");
            }


            // For revision "E" and model prefix "X" this gives appData + "Parameter Tables\E\X\".
            string newDefaultParamTableDirectory = appData + "Parameter Tables\\" + detectedSoftware + "\\" + deviceNum[0] + "\\";
            System.Console.WriteLine("New Directory: {0}", newDefaultParamTableDirectory);

            ParamTable = new ConcurrentParameterTable(newDefaultParamTableDirectory);


            // Enum.Parse throws on revision text that is not a SoftwareRevHierarchy name; only
            // revisions whose enum value is at least that of E are asked for the MCU register.
            if ((int)(SoftwareRevHierarchy)Enum.Parse(typeof(SoftwareRevHierarchy), detectedSoftware) >= (int)SoftwareRevHierarchy.E)
            {
                serialInterface.openComs();
                System.Console.WriteLine("Modbus changes....");
                var MCUDetect = ModbusInterface.ReadModbus(serialInterface, modbusSlaveID, ParamTable[ParamMap.DSP_MCU_NUM_RO]);

                System.Console.WriteLine(string.Format("Received {0}", MCUDetect.exception));
                if(MCUDetect.Status == PacketStatus.NONE && MCUDetect.isValid && MCUDetect.exception == ExceptionResponses.Success)
                {
                    System.Console.WriteLine(string.Format("Received {0}", MCUDetect.dataLength));
                    if (MCUDetect.dataLength < 1)
                    {
                        throw new System.IO.InvalidDataException("Received packet contains less data than expected");
                    }
                    // A register value of 123 gives "F123".
                    detectedMCUModule = "F" + MCUDetect.data[0];
                }
                else
                {
                    // A failed or refused read falls back to the default module rather than
                    // failing detection.
                    detectedMCUModule = "F2809";
                }
                serialInterface.closeComs();
            }
            else
            {
                detectedMCUModule = "F2809";
            }
            System.Console.WriteLine("MCU: " +  this.detectedMCUModule);
           
        }

        /// <summary>
        /// Small state machine that reads the model, then the software version. A failed read
        /// leaves the state unchanged and is retried at once. The loop ends on success or
        /// cancellation; a device that gives no valid answer to ten reads is reported as
        /// unreadable. The caller must have the port open.
        /// </summary>
        private void getDeviceInfo()
        {
            DeviceInfoUpdateState state = DeviceInfoUpdateState.requestModel;
            bool completed = false;
            int reads = 0;
            // Each pass makes one read; the state advances only on a valid reply, so a failed
            // model read repeats the model read rather than going on to the software read.
            while (!bwDeviceInfo.CancellationPending && !completed)
            {
                if (++reads > 10)
                {
                    throw new TimeoutException("The device did not answer.");
                }
                PassiveControllerData.ModbusPacket resp;
                switch (state)
                {
                    case DeviceInfoUpdateState.requestModel:
                        resp = ModbusInterface.ReadModbus(serialInterface, modbusSlaveID, ParamTable[ParamMap.DSP_MODEL_NUM]);

                        if (resp.Status == PacketStatus.NONE && resp.isValid && resp.exception == ExceptionResponses.Success)
                        {
                            if (resp.dataLength < 1)
                            {
                                throw new System.IO.InvalidDataException("Received packet contains less data than expected");
                            }
                            this.detectedModelNum = resp.data[0];
                            // Models equal to PQcSine_150_Slave map to "Kit", values strictly
                            // between it and Software_Simulator map to "SWF", and all others,
                            // including Software_Simulator itself and anything below the slave
                            // value, map to "DataSim".
                            Models modelEnum = (Models)this.detectedModelNum;
                            if (modelEnum == Models.PQcSine_150_Slave)
                            {
                                this.detectedModel = "Kit";
                            }
                            else if (modelEnum > Models.PQcSine_150_Slave && modelEnum < Models.Software_Simulator)
                            {
                                this.detectedModel = "SWF";
                            }
                            else
                            {
                                this.detectedModel = "DataSim";
                            }
                            state = DeviceInfoUpdateState.requestSoftware;
                        }
                        break;
                    case DeviceInfoUpdateState.requestSoftware:
                        resp = ModbusInterface.ReadModbus(serialInterface, modbusSlaveID, ParamTable[ParamMap.DSP_SW_VER]);

                        if (resp.Status == PacketStatus.NONE && resp.isValid && resp.exception == ExceptionResponses.Success)
                        {
                            if (resp.dataLength < 1)
                            {
                                throw new System.IO.InvalidDataException("Received packet contains less data than expected");
                            }
                            // The register value's bytes, in the platform's byte order, are read
                            // as ASCII and zero bytes are stripped, so a value whose low byte is a
                            // letter and whose other bytes are zero gives a one-letter revision.
                            byte[] value = BitConverter.GetBytes(resp.data[0]);
                            this.detectedSoftware = (Encoding.ASCII.GetString(value)).Replace("\0", "");

                            completed = true;
                        }
                        
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread after detection, whether it started from the constructor or after
        /// a finished update.
        /// </summary>
        private void bwDeviceInfo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.tbxStatus.Text = "Device information could not be read";
                // Before any update the button text is not "Exit", so a failed read leaves it
                // disabled; after a finished update it stays enabled so the user can still leave.
                this.btnStartUpdate.Enabled = this.btnStartUpdate.Text == "Exit";
                MessageBox.Show(e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Device fields are shown only after a read that succeeded.
            this.txtModel.Visible = true;
            this.lblModel.Visible = true;
            this.lblSoftware.Visible = true;
            this.txtSoftware.Visible = true;

            this.txtModel.Text = this.detectedModel;
            this.txtSoftware.Text = this.detectedSoftware;
        }

       
        /// <summary>
        /// The same button starts the update and, after a successful run, closes the form once its
        /// text has become "Exit".
        /// </summary>
        private void btnStartUpdate_Click(object sender, EventArgs e)
        {
            if(this.btnStartUpdate.Text == "Exit")
            {
                SoftwareUpdateRunning = false;
                this.Close();

            }
            else
            {
                // Detection shares the serial port and ParamTable, so a click during it is
                // dropped.
                if (bwDeviceInfo.IsBusy)
                    return;
                if (MessageBox.Show("PQconnect board may require the user to recalibrated the board to the Unit. Please proceed with caution",
                "Warning!", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                    return;

                serialInterface.openComs();
                var param_access_level = ModbusInterface.ReadModbus(serialInterface, modbusSlaveID, ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO]);
                serialInterface.closeComs();
                if (param_access_level.Status == PacketStatus.NONE && param_access_level.isValid && param_access_level.exception == ExceptionResponses.Success)
                {
                    // An access level of 2 goes straight to the update; any other value, or a
                    // failed read, goes through the toast path, which reads the level again.
                    if (param_access_level.data[0] == 2)
                    {
                        AccessLevelIsValid();
                    }
                    else
                    {
                        ShowLoadingWindowForParameterAccess();
                    }
                }
                else
                {
                    ShowLoadingWindowForParameterAccess();
                }
            }
            

        }

        /// <summary>
        /// Writes 1 to the bootloader start register; the port is closed before the IOException is
        /// thrown so a later open can succeed.
        /// </summary>
        private void branchToBootloader()
        {
            serialInterface.openComs();
            bool result = ModbusInterface.WriteModbusSingle(serialInterface, modbusSlaveID, ParamTable[ParamMap.BOOTLOADER_START], 1);
            if (!result)
            {
                serialInterface.closeComs();
                throw new IOException("Device did not accept the bootloader request.");
            }
            // The 2400 ms pause runs before the port closes and before the update logic opens the
            // port again.
            Thread.Sleep(2400);
            serialInterface.closeComs();
        }

        /// <summary>
        /// Runs on bwUpdate's worker thread; its e.Result is always a COMMAND_STATE, which
        /// onComplete casts without checking.
        /// </summary>
        private void bwStartUpdateAsync(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (serialInterface.isOpen()) //this is to close the serialinterface for FINAL logic
                {
                    serialInterface.closeComs();
                }
                
                if (this.hexLines != null)
                {
                    // The port is passed by name because the update logic opens its own
                    // connection, which is why the form's port is closed first.
                    this.FirmwareUpdateLogic = new FirmwareUpdateLogic(serialInterface.portName, this.hexLines);
                }
                else
                {
                   throw new ArgumentException("Hex file and hex lines are invalid. Impossible state.");
                }

                this.FirmwareUpdateLogic.Connection.SerialPortInit(serialInterface.portName);  //this opens the serial port for Update logic

                //start program
                Thread updateThread = new Thread(this.FirmwareUpdateLogic.RunHexUpdate);
                updateThread.Start();
                FirmwareUpdateLogic.COMMAND_STATE state = this.FirmwareUpdateLogic.CommandState;
                while (state != FirmwareUpdateLogic.COMMAND_STATE.Done)
                {
                    state = this.FirmwareUpdateLogic.CommandState;
              
                    if (state == FirmwareUpdateLogic.COMMAND_STATE.Program)
                    {
                        // Programming progress is sent with 100 added, so 37% is reported as 137
                        // and bwUpdate_ProgressChanged can tell it apart from plain state values.
                        this.bwUpdate.ReportProgress(this.FirmwareUpdateLogic.GetProgrammingProgress() + 100);

                    }
                    else if (state == FirmwareUpdateLogic.COMMAND_STATE.Faulted)
                    {
                        e.Result = FirmwareUpdateLogic.COMMAND_STATE.Faulted;
                        return;
                    }
                    else
                    {
                        // Other states are sent as their integer value, which the handler casts
                        // back to COMMAND_STATE.
                        this.bwUpdate.ReportProgress((int)state);
                    }

                    // Polls every 500 ms until the state reads Done or Faulted.
                    Thread.Sleep(500);
                }
                e.Result = FirmwareUpdateLogic.COMMAND_STATE.Done;
            }
            catch(Exception ex)
            {
                // Any exception, including a failed port open, is turned into a Faulted result so
                // onComplete offers a retry.
                Console.WriteLine(ex);
                e.Result = FirmwareUpdateLogic.COMMAND_STATE.Faulted;
            }
         
        }


        private void onComplete(object sender, RunWorkerCompletedEventArgs e)
        {

            // On failure the user can retry, or cancel and confirm; the second dialog's Retry also
            // retries, and its Cancel ends the process with Environment.Exit.
            if ((FirmwareUpdateLogic.COMMAND_STATE)e.Result == FirmwareUpdateLogic.COMMAND_STATE.Faulted)
            {
                DialogResult Updateresult = MessageBox.Show("Update process has failed. Check communication cable, and confirm the PQconnect is powered on. ",
                    "Update Failed", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
                if (Updateresult == DialogResult.Cancel)
                {
                    Updateresult = MessageBox.Show("If the update process is cancelled, the PQconnect will be left in an inoperable state.", "Confirm Cancel",
                        MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
                }
                if (Updateresult == DialogResult.Retry)
                {
                    string filePath = appData + "Update Images\\";
                    // A retry reloads the image with the stored model, revision and MCU values and
                    // restarts bwUpdate without sending the bootloader request again.
                    FirmwareUpdateLogic.ReadBestUpdateFile(this.detectedModel, this.detectedSoftware, this.detectedMCUModule, filePath, out this.hexLines);
                    this.startUpdateRoutine(this.hexLines);
                   
                }
                else
                {
                 
                    Environment.Exit(0);
                  
                }
            }
            else
            {
                // On success the bar is set to 100%, the button becomes Exit, and detection runs
                // again so the fields show the newly installed revision.
                this.circularProgressBar1.Value = 100;
                this.circularProgressBar1.Text = this.circularProgressBar1.Value.ToString() + "%";
                this.tbxStatus.Text = "Software " + FirmwareUpdateLogic.targetRev + " installed";
                this.btnStartUpdate.Enabled = true;

                this.SoftwareUpdateRunning = false; //set this to false once everything is done
                this.btnStartUpdate.Text = "Exit";
                this.bwDeviceInfo.RunWorkerAsync();
            }

           
            
        }

        /// <summary>
        /// Reference value for the change check in bwUpdate_ProgressChanged. It starts at 15 and
        /// changes only when a programming report is shown.
        /// </summary>
        int OldProgress = 15;
        /// <summary>
        /// Decodes the packing used in bwStartUpdateAsync: values above 100 are programming
        /// progress plus 100, and other values are COMMAND_STATE numbers.
        /// </summary>
        private void bwUpdate_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            FirmwareUpdateLogic.COMMAND_STATE progressState;
            int progress = 0;
            
            if(e.ProgressPercentage>100)
            {
                progressState = FirmwareUpdateLogic.COMMAND_STATE.Program;
                progress = e.ProgressPercentage - 100;
            }
            else
            {
                progressState = (FirmwareUpdateLogic.COMMAND_STATE)e.ProgressPercentage;
            }
            switch(progressState)
            {
                case FirmwareUpdateLogic.COMMAND_STATE.Program:
                    // A programming report of 100% shows the AwaitingResponse name instead of
                    // moving the bar.
                    if(progress == 100)
                    {
                        this.tbxStatus.Text = FirmwareUpdateLogic.COMMAND_STATE.AwaitingResponse.ToString();
                    }
                    else
                    {
                        
                        // The bar moves whenever the new value differs from OldProgress. Starting
                        // from 15, a report of 18 or 25 is shown and becomes the new OldProgress.
                        if(OldProgress != progress)
                        {
                            this.circularProgressBar1.Value = progress;
                            this.circularProgressBar1.Text = this.circularProgressBar1.Value.ToString() + "%";
                            this.tbxStatus.Text = "Software Update InProgress";
                            OldProgress = progress;
                        }
                        
                    }
                    
                    //append onto the numerical value to display in percent

                    break;
                // Every state other than Program resets the bar to 2% and shows the state's name
                // as the status.
                default:
                    this.circularProgressBar1.Value = 2;
                    this.circularProgressBar1.Text = this.circularProgressBar1.Value.ToString() + "%";
                    this.tbxStatus.Text = progressState.ToString();
                    break;
            }
            
        }

        /// <summary>
        /// Used both for the first run and for retries; the button is disabled so no click can
        /// interrupt the run, and it is enabled again only in onComplete's success branch.
        /// </summary>
        private void startUpdateRoutine(List<string> hexLines)
        {
            this.hexLines = hexLines;
            this.btnStartUpdate.Enabled = false;
            this.btnStartUpdate.Text = "Update Now";
            this.bwUpdate.RunWorkerAsync();
        }

        /// <summary>
        /// Centers the toast and clamps it to zero: a 564-wide form and a 200-wide toast give x =
        /// 182, while a toast wider than the form gives 0.
        /// </summary>
        private void ShowLoadingWindowForParameterAccess()
        {
            string message = "Verifying Parameter Access...";
            ctrlUnlocking = new LoadingToast(message);
            this.Controls.Add(ctrlUnlocking);
            int x = (this.Width - ctrlUnlocking.Width) / 2;
            int y = (this.Height - ctrlUnlocking.Height) / 2;
            ctrlUnlocking.Location = new System.Drawing.Point(Math.Max(x, 0), Math.Max(y, 0));
            ctrlUnlocking.Visible = true;
            ctrlUnlocking.BringToFront();


            // The check then runs on the UI thread while the toast is shown.
            verifyParamAccessLevel();
        }


        /// <summary>
        /// A level below 1 asks for a key and unlocks on bwUnlockParamAccess, whose completion
        /// calls this method again, so the check repeats until the level is at least 1 or the
        /// prompt is cancelled.
        /// </summary>
        private void verifyParamAccessLevel()
        {
            serialInterface.openComs();
            var param_access_level = ModbusInterface.ReadModbus(serialInterface, modbusSlaveID, ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO]);
            serialInterface.closeComs();
            if (param_access_level.Status == PacketStatus.NONE && param_access_level.isValid && param_access_level.exception == ExceptionResponses.Success)
            {

                if (param_access_level.data[0] < 1)
                {

                    Enter_Password enter_Password = new Enter_Password();
                    if (enter_Password.ShowDialog() == DialogResult.OK)
                    {

                        string key = enter_Password.ReturnValue;
                        this.bwUnlockParamAccess.RunWorkerAsync(key);

                        tbxStatus.Text = "Verifying Factory Access Level";

                    }
                    else
                    {
                        this.btnStartUpdate.Enabled = true;
                        this.Controls.Remove(ctrlUnlocking);
                    }
                }
                else
                {
                    #region access level is valid or begin update now
                    // The toast is removed before the one-second pause and the update path, both
                    // of which run on the UI thread.
                    this.Controls.Remove(ctrlUnlocking);

                    System.Threading.Thread.Sleep(1000);

                    AccessLevelIsValid();

                    #endregion
                }
            }
            else
            {
                MessageBox.Show("Error");
            }
        }

        /// <summary>
        /// Reads the device info again on the UI thread before picking the image, so the choice
        /// uses the device's current values; getDeviceInfo's cancellation check refers to
        /// bwDeviceInfo, which is not running here.
        /// </summary>
        private void AccessLevelIsValid()
        {

            tbxStatus.Text = "Verifying Setup";
            serialInterface.openComs();
            getDeviceInfo();
            serialInterface.closeComs();

            string filePath = appData + "Update Images\\";
            List<string> hexLinesFetched = new List<string>();
            FirmwareUpdateLogic.FirmwareUpdateFileException result = FirmwareUpdateLogic.ReadBestUpdateFile(this.detectedModel, this.detectedSoftware, this.detectedMCUModule, filePath, out hexLinesFetched);

            if (result == FirmwareUpdateLogic.FirmwareUpdateFileException.noError)
            {


                tbxStatus.Text = "Branching To Bootloader";
                try
                {
                    // A refused bootloader request is shown in the status box and the update is
                    // not started, so SoftwareUpdateRunning stays false.
                    branchToBootloader();
                }
                catch (IOException ex)
                {
                    tbxStatus.Text = ex.Message;
                    return;
                }
                tbxStatus.Text = "Software Update InProgress";
                this.SoftwareUpdateRunning = true;
                startUpdateRoutine(hexLinesFetched);
            }
            else
            {
                ShowReadPQcFileException(result);
            }
        }


            /// <summary>
            /// Of the four named results, three end the process with Environment.Exit;
            /// noSoftwareNeeded starts another executable by a path relative to the current
            /// directory and closes this form, and any other value does nothing.
            /// </summary>
            private void ShowReadPQcFileException(FirmwareUpdateLogic.FirmwareUpdateFileException error)
        {

            switch(error)
            {
                case FirmwareUpdateLogic.FirmwareUpdateFileException.unknownSoftware:
                    System.Windows.Forms.MessageBox.Show("Error: Unknown software revision detected. If you believe you have reached this in error, please ensure that you're using the latest version of PQ Vision.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    System.Environment.Exit(0);
                    break;
                case FirmwareUpdateLogic.FirmwareUpdateFileException.noSoftwareNeeded:
                    System.Windows.Forms.MessageBox.Show("Present Software: " + this.detectedSoftware.ToString() + " is the latest PQconnect software.\nNo update needed!", "No Software Update Needed");
                    Process.Start(".\\PQVision.exe");
                    this.Close();
                    break;
                case FirmwareUpdateLogic.FirmwareUpdateFileException.noPqcFileFound:
                    System.Windows.Forms.MessageBox.Show("Error: no valid update files were found within the PQVision Update Images folder. Please contact engineering department.", "No files found!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    System.Environment.Exit(0);
                    break;
                case FirmwareUpdateLogic.FirmwareUpdateFileException.exceptionFound:
                    System.Windows.Forms.MessageBox.Show("Unknown Exception Found, Contact EVDARIA for help", "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    System.Environment.Exit(0);
                    break;
                default:
                    break;
            }
        }



        /// <summary>
        /// The key comes from e.Argument and the target level is Bootloader; the register addresses
        /// are taken from ParamTable. Completion calls verifyParamAccessLevel, which reads the
        /// level again.
        /// </summary>
        private void bwUnlockParamAccess_DoWork(object sender, DoWorkEventArgs e)
        {
            PCLogic.UnlockParameterAccess(this.serialInterface, this.modbusSlaveID, (string)e.Argument, ParamAccessLevel.Bootloader, ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Address, ParamTable[ParamMap.PARAM_KEY_A].Address, ParamTable[ParamMap.PARAM_KEY_B].Address, ParamTable[ParamMap.PARAM_USER_CMD_REQ].Address);
        }

        private void bwUnlockParamAccess_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            verifyParamAccessLevel();
        }

        /// <summary>
        /// While SoftwareUpdateRunning is true, closing is cancelled and a warning is shown
        /// instead.
        /// </summary>
        private void FirmwareUpdate_FormClosing(object sender, FormClosingEventArgs e)
        {
            Console.WriteLine(String.Format("Current software running tatus: {0}", this.SoftwareUpdateRunning));

            if
            (this.SoftwareUpdateRunning == true)
            {
                e.Cancel = true;
                MessageBox.Show("PQconnect board is currently being reflashed with the new firmware Update. You cannot close out of this window until this is completed",
                   "Cannot Close Window", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
               
        }

   




     
        #region private members
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

  
        #region Windows Form Designer generated code



        /// <summary>
        /// Designer layout; the progress bar value and status text set here are replaced by the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareUpdate));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtModel = new System.Windows.Forms.TextBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.lblSoftware = new System.Windows.Forms.Label();
            this.txtSoftware = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.circularProgressBar1 = new CircularProgressBar.CircularProgressBar();
            this.tbxStatus = new System.Windows.Forms.TextBox();
            this.btnStartUpdate = new System.Windows.Forms.Button();
            this.bwUnlockParamAccess = new System.ComponentModel.BackgroundWorker();
            this.bwDeviceInfo = new System.ComponentModel.BackgroundWorker();
            this.bwUpdate = new System.ComponentModel.BackgroundWorker();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.txtModel);
            this.panel1.Controls.Add(this.lblModel);
            this.panel1.Controls.Add(this.lblSoftware);
            this.panel1.Controls.Add(this.txtSoftware);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(548, 259);
            this.panel1.TabIndex = 57;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(173, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(199, 173);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 56;
            this.pictureBox1.TabStop = false;
            // 
            // txtModel
            // 
            this.txtModel.BackColor = System.Drawing.SystemColors.Window;
            this.txtModel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtModel.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtModel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtModel.Location = new System.Drawing.Point(129, 223);
            this.txtModel.Name = "txtModel";
            this.txtModel.ReadOnly = true;
            this.txtModel.Size = new System.Drawing.Size(197, 28);
            this.txtModel.TabIndex = 55;
            this.txtModel.TabStop = false;
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Font = new System.Drawing.Font("Segoe UI", 15.75F);
            this.lblModel.Location = new System.Drawing.Point(49, 221);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(83, 30);
            this.lblModel.TabIndex = 52;
            this.lblModel.Text = "Model: ";
            // 
            // lblSoftware
            // 
            this.lblSoftware.AutoSize = true;
            this.lblSoftware.Font = new System.Drawing.Font("Segoe UI", 15.75F);
            this.lblSoftware.Location = new System.Drawing.Point(332, 221);
            this.lblSoftware.Name = "lblSoftware";
            this.lblSoftware.Size = new System.Drawing.Size(99, 30);
            this.lblSoftware.TabIndex = 53;
            this.lblSoftware.Text = "Software:";
            // 
            // txtSoftware
            // 
            this.txtSoftware.BackColor = System.Drawing.SystemColors.Window;
            this.txtSoftware.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSoftware.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSoftware.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtSoftware.Location = new System.Drawing.Point(437, 223);
            this.txtSoftware.Name = "txtSoftware";
            this.txtSoftware.ReadOnly = true;
            this.txtSoftware.Size = new System.Drawing.Size(66, 28);
            this.txtSoftware.TabIndex = 54;
            this.txtSoftware.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI Semibold", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(176, 187);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(196, 30);
            this.label1.TabIndex = 51;
            this.label1.Text = "Device Information";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // circularProgressBar1
            // 
            this.circularProgressBar1.AnimationFunction = WinFormAnimation.KnownAnimationFunctions.Liner;
            this.circularProgressBar1.AnimationSpeed = 500;
            this.circularProgressBar1.BackColor = System.Drawing.Color.Transparent;
            this.circularProgressBar1.Font = new System.Drawing.Font("Segoe UI", 32.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.circularProgressBar1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.circularProgressBar1.InnerColor = System.Drawing.Color.Transparent;
            this.circularProgressBar1.InnerMargin = 2;
            this.circularProgressBar1.InnerWidth = -1;
            this.circularProgressBar1.Location = new System.Drawing.Point(173, 265);
            this.circularProgressBar1.MarqueeAnimationSpeed = 2000;
            this.circularProgressBar1.Name = "circularProgressBar1";
            this.circularProgressBar1.OuterColor = System.Drawing.Color.Gray;
            this.circularProgressBar1.OuterMargin = -25;
            this.circularProgressBar1.OuterWidth = 25;
            this.circularProgressBar1.ProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(160)))), ((int)(((byte)(71)))));
            this.circularProgressBar1.ProgressWidth = 20;
            this.circularProgressBar1.SecondaryFont = new System.Drawing.Font("Segoe UI", 48F);
            this.circularProgressBar1.Size = new System.Drawing.Size(199, 172);
            this.circularProgressBar1.StartAngle = 270;
            this.circularProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.circularProgressBar1.SubscriptColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(166)))), ((int)(((byte)(166)))));
            this.circularProgressBar1.SubscriptMargin = new System.Windows.Forms.Padding(10, -35, 0, 0);
            this.circularProgressBar1.SubscriptText = "";
            this.circularProgressBar1.SuperscriptColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(166)))), ((int)(((byte)(166)))));
            this.circularProgressBar1.SuperscriptMargin = new System.Windows.Forms.Padding(10, 35, 0, 0);
            this.circularProgressBar1.SuperscriptText = "";
            this.circularProgressBar1.TabIndex = 64;
            this.circularProgressBar1.Text = "100%";
            this.circularProgressBar1.TextMargin = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.circularProgressBar1.Value = 50;
            // 
            // tbxStatus
            // 
            this.tbxStatus.BackColor = System.Drawing.SystemColors.Window;
            this.tbxStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxStatus.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxStatus.Location = new System.Drawing.Point(143, 444);
            this.tbxStatus.Name = "tbxStatus";
            this.tbxStatus.ReadOnly = true;
            this.tbxStatus.Size = new System.Drawing.Size(322, 28);
            this.tbxStatus.TabIndex = 63;
            this.tbxStatus.TabStop = false;
            this.tbxStatus.Text = "Update PQconnect Firmware To C3";
            // 
            // btnStartUpdate
            // 
            this.btnStartUpdate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(88)))), ((int)(((byte)(98)))));
            this.btnStartUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStartUpdate.Font = new System.Drawing.Font("Segoe UI", 14.25F);
            this.btnStartUpdate.ForeColor = System.Drawing.Color.White;
            this.btnStartUpdate.Location = new System.Drawing.Point(78, 488);
            this.btnStartUpdate.Name = "btnStartUpdate";
            this.btnStartUpdate.Size = new System.Drawing.Size(387, 52);
            this.btnStartUpdate.TabIndex = 62;
            this.btnStartUpdate.Text = "Update Now\r\n";
            this.btnStartUpdate.UseVisualStyleBackColor = false;
            this.btnStartUpdate.Click += new System.EventHandler(this.btnStartUpdate_Click);
            // 
            // bwUnlockParamAccess
            // 
            this.bwUnlockParamAccess.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwUnlockParamAccess_DoWork);
            this.bwUnlockParamAccess.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwUnlockParamAccess_RunWorkerCompleted);
            // 
            // bwDeviceInfo
            // 
            this.bwDeviceInfo.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwDeviceInfo_DoWork);
            this.bwDeviceInfo.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwDeviceInfo_RunWorkerCompleted);
            // 
            // bwUpdate
            // 
            this.bwUpdate.WorkerReportsProgress = true;
            this.bwUpdate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwStartUpdateAsync);
            this.bwUpdate.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwUpdate_ProgressChanged);
            this.bwUpdate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.onComplete);
            // 
            // FirmwareUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(548, 549);
            this.Controls.Add(this.circularProgressBar1);
            this.Controls.Add(this.tbxStatus);
            this.Controls.Add(this.btnStartUpdate);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(564, 588);
            this.MinimumSize = new System.Drawing.Size(564, 588);
            this.Name = "FirmwareUpdate";
            this.Text = "PQconnect Firmware Update";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FirmwareUpdate_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox txtModel;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.Label lblSoftware;
        private System.Windows.Forms.TextBox txtSoftware;
        private System.Windows.Forms.Label label1;
        private CircularProgressBar.CircularProgressBar circularProgressBar1;
        private System.Windows.Forms.TextBox tbxStatus;
        private System.Windows.Forms.Button btnStartUpdate;
        private System.ComponentModel.BackgroundWorker bwUnlockParamAccess;
        private System.ComponentModel.BackgroundWorker bwDeviceInfo;
        /// <summary>
        /// Worker that polls the update; it is the only one of the three workers that reports
        /// progress.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bwUpdate;


        #endregion
    }
}
