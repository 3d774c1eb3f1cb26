/*
 * Event handlers for the main form. Menu items open web pages or PDF documents. Password-gated
 * menu items switch the device's access level through logic.WriteAccessKeys followed by
 * logic.UnlockParameterAccess, run on bwUnlockParamAccess while a LoadingToast overlay is shown
 * and flagIsLoading is set. Buttons queue parameter writes into the shared parameter table, and a
 * timer appends usage values to a CSV file every five seconds. The snapshot flow raises access to
 * factory level and captures charts and the form on the UI thread. It then passes folder and
 * timestamp to bwTakeSnapShot, whose completion handler removes the overlay and drops access back
 * to tech-support level.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using System.Diagnostics;

using PassiveControllerLogic;
using PassiveControllerData;
using PassiveControllerEntities;
using ParameterManager;
using PassiveControllerInterface.Properties;
using System.Threading;
using WindowsAPICodePack.Dialogs;

namespace PassiveControllerInterface
{
    /// <summary>
    /// Main central file for the entire PQConnect application. Handles all 
    /// widget handling and initialization. 
    /// </summary>
    public partial class FrmInterface : Form
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components and can be null when the form has none,
            // so it is disposed only on the managed path and only when present; base.Dispose runs
            // in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //----------------------------------------
        //  Button/selection/textbox events
        //----------------------------------------
        private void mtsiManual_Click(object sender, EventArgs e)
        {
            // Taken from the original version and added PQConnect check

            try
            {
                // Model numbers of 200 and above open one product page and lower numbers open the
                // other. Any exception thrown while reading the parameter or starting the first
                // page lands in the catch, which opens the lower-model page instead.
                if (data.ParamTable[ParameterManager.ParamMap.DSP_MODEL_NUM].Value >= 200)
                {
                    // PQConnect
                    System.Diagnostics.Process.Start("https://www.vendor.example/products/kits-page/");
                }
                else
                {
                    // Classic PQVision
                    System.Diagnostics.Process.Start("https://www.vendor.example/products/pqvision-software/");
                }


            }
            catch
            {
                // Fallback to classic!
                System.Diagnostics.Process.Start("https://www.vendor.example/products/pqvision-software/");
            }
        }

        private void mtsiWebsite_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://vendor.example");
        }

        private void mtsiDiagnostic_Click(object sender, EventArgs e)
        {
            try
            {
                // A window the user has closed is disposed, so both null and IsDisposed lead to a
                // new window; an open one is reused rather than duplicated.
                if (formDebugWaveform == null || formDebugWaveform.IsDisposed)
                {
                    formDebugWaveform = new DebugWaveform(data, logic);
                    formDebugWaveform.Show();
                }
            }
            catch
            {
                // If the check or the first Show throws, a fresh window is built and shown anyway.
                formDebugWaveform = new DebugWaveform(data, logic);
                formDebugWaveform.Show();
            }
            finally
            {
                // Runs on every path, so a window that was already open is raised above the main
                // form. DxTraceSnapshot relies on this handler leaving formDebugWaveform set to a
                // shown window.
                formDebugWaveform.BringToFront();
            }
        }

        /// <summary>
        /// Toggles factory access. With the item unchecked it prompts for a password and unlocks
        /// factory settings; with it checked it drops straight to Normal. Nothing happens while
        /// communication is inactive.
        /// </summary>
        private void factoryAccessToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (data.IsCommActive())
            {
                if (!mtsiFactorySettings.Checked)
                {
                    DialogResult enterPasswordResult = DialogResult.OK;
                    bool factoryAccessGranted = false;

                    // enterPasswordResult starts as OK but is always overwritten here; a cancelled
                    // dialog leaves factoryAccessGranted false and skips the password check.
                    enterPasswordResult = frmPassword.ShowDialog();
                    if (enterPasswordResult == DialogResult.OK)
                    {
                        // Access levels are compared by enum order, so a password that verifies to
                        // any level at or above FactorySettings is enough.
                        factoryAccessGranted = PCLogic.VerifyAccessLevel(frmPassword.ReturnValue) >= PassiveControllerEntities.AccessLevel.FactorySettings;
                    }

                    // The shown form is disposed after each prompt and replaced, so frmPassword
                    // refers to a new, undisposed form for the next prompt.
                    frmPassword.Dispose();
                    frmPassword = new Enter_Password();


                    // An error is shown only when the user pressed OK with a wrong password; a
                    // cancel is silent. Unlike the tech-access handler, a failure here leaves the
                    // access level unchanged.
                    if (!factoryAccessGranted)
                    {
                        if (enterPasswordResult == DialogResult.OK)
                        {
                            MessageBox.Show("Invalid Password", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                        GetParameterAccess((int)PassiveControllerEntities.AccessLevel.FactorySettings);
                }
                else
                {
                    GetParameterAccess((int)PassiveControllerEntities.AccessLevel.Normal);
                }
            }
        }

        /// <summary>
        /// Same password flow as the factory handler, but it grants TechSupport level and the
        /// checked state drops back to Normal.
        /// </summary>
        private void mtsiTechAccess_Click(object sender, EventArgs e)
        {
            if (data.IsCommActive())
            {
                if (!mtsiTechAccess.Checked)
                {
                    DialogResult enterPasswordResult = DialogResult.OK;
                    bool techAccessGranted = false;

                    enterPasswordResult = frmPassword.ShowDialog();
                    if (enterPasswordResult == DialogResult.OK)
                    {
                        techAccessGranted = PCLogic.VerifyAccessLevel(frmPassword.ReturnValue) >= PassiveControllerEntities.AccessLevel.TechSupport;
                    }

                    frmPassword.Dispose();
                    frmPassword = new Enter_Password();


                    if (!techAccessGranted)
                    {
                        if (enterPasswordResult == DialogResult.OK)
                        {
                            MessageBox.Show("Invalid Password", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // Both a wrong password and a cancelled prompt request Normal access here.
                        GetParameterAccess((int)PassiveControllerEntities.AccessLevel.Normal);
                    }
                    else
                        GetParameterAccess((int)PassiveControllerEntities.AccessLevel.TechSupport);
                }
                else
                {
                    GetParameterAccess((int)PassiveControllerEntities.AccessLevel.Normal);
                }
            }
        }

        private void mtsiSupport_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://vendor.example/contact/");
        }

        /// <summary>
        /// Writes the keys for the requested level at once, then unlocks on bwUnlockParamAccess
        /// behind a centered loading toast. If the worker is still running, the keys are written
        /// but no second unlock is started and no toast is added.
        /// </summary>
        private void GetParameterAccess(int level)
        {
            logic.WriteAccessKeys(level);

            // If we're currently loading, do not start a new task
            // This is to bring ParamAccess in line with Dashboard
            if (!bwUnlockParamAccess.IsBusy)
            {
                // The toast says locking when the requested level is Normal and unlocking for any
                // other level.
                string message = "Unlocking Parameter Access...";
                if (level == (int)PassiveControllerEntities.AccessLevel.Normal)
                {
                    message = "Locking Parameter Access...";
                }

                ctrlUnlocking = new PassiveControllerEntities.LoadingToast(message);
                Controls.Add(ctrlUnlocking);

                // Center to the form
                int newLocationXFr = (this.Width - ctrlUnlocking.Width) / 2;
                // Centering example: a form 800 wide and a toast 300 wide give x = (800 - 300) / 2
                // = 250. A toast wider than the form gives a negative value, which Math.Max clamps
                // to 0 so the toast starts at the edge.
                int newLocationYFr = (this.Height - ctrlUnlocking.Height) / 2;
                ctrlUnlocking.Location = new Point(Math.Max(newLocationXFr, 0), Math.Max(newLocationYFr, 0));

                ctrlUnlocking.Visible = true;
                ctrlUnlocking.BringToFront();


                // flagIsLoading stays true until bwUnlockParamAccess_RunWorkerCompleted clears it;
                // bwFirmwareUpdate_RunWorkerCompleted keeps restarting its worker while it is set.
                flagIsLoading = true;
                // Create entire loading screen and block users from access until unlocked!
                bwUnlockParamAccess.RunWorkerAsync(level);
            }
        }


        /// <summary>
        /// Runs on a worker thread and makes exactly one unlock attempt for the level passed by
        /// GetParameterAccess.
        /// </summary>
        private void bwUnlockParamAccess_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            int level = (int)e.Argument;

            // Single unlock attempt; retries are handled outside the worker
            if (logic.UnlockParameterAccess(level))
            {
                // The result is -1 on success and the requested level on failure, so the
                // completion handler can tell the two apart and retry the same level.
                e.Result = -1;
                return;
            }

            //Amended code to return the attempted parameter access level for the retry.
            e.Result = level;
            return;
        }

        /// <summary>
        /// Runs on the UI thread after the worker finishes. The toast is removed and disposed and
        /// flagIsLoading is cleared before the result is checked, whether or not the unlock worked.
        /// </summary>
        private void bwUnlockParamAccess_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            flagIsLoading = false;
            Controls.Remove(ctrlUnlocking);
            ctrlUnlocking.Dispose();

            //Return Code of -1 means success, any other value indecates failure.
            if ((int)e.Result != -1)
            {
                flagIsLoading = false;
                Controls.Remove(ctrlUnlocking);

                if (data.IsCommActive())
                {
                    // Retry is offered only while communication is active. Choosing it writes the
                    // keys and calls GetParameterAccess, which writes them again and starts a new
                    // worker run with a new toast; the worker is idle by now, so the attempt
                    // starts. This repeats until it succeeds or the user cancels.
                    if (MessageBox.Show("Could not change access level.", "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                    {
                        logic.WriteAccessKeys((int)e.Result);
                        GetParameterAccess((int)e.Result);
                    }
                }
                else
                {
                    // Without communication the failure is reported once, with no retry.
                    MessageBox.Show("Could not change access level.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }


            }
        }

        // Before exit, check if we should prompt them to save parameters. (And if the comms are active, at least.)
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The prompt appears only when settings have changed and communication is active;
            // otherwise closing goes ahead. The default button is No, and answering No cancels the
            // close.
            if (PassiveControllerEntities.SaveParametersFlag.flag == true)
            {
                if (data.IsCommActive() == true)
                {
                    DialogResult saveCheck = MessageBox.Show("Are you sure you want to exit?\nSettings have been changed but not saved.\nSelect Menu -> Save Settings to save.",
                        "Exit without saving", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);

                    if (saveCheck == DialogResult.No)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        //Clicking txtRevision will lose focus and remove ability to enter PIN.
        private void txtRevision_MouseDown(object sender, MouseEventArgs e)
        {
            // Moving focus to the communication group box means a click never leaves txtRevision
            // focused.
            gbxCommunication.Select();
        }

        // These simply enqueue the write param and let the comms do their job.
        private void btnTestEnableBLE_Click(object sender, EventArgs e)
        {
            // These writes are only queued in the shared parameter table; the communication loop
            // sends them later, so the handler returns before the device sees the change. 1
            // enables and 0 disables.
            data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.BLUETOOTH_ENABLE, 1);
        }

        private void btnTestDisableBLE_Click(object sender, EventArgs e)
        {
            data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.BLUETOOTH_ENABLE, 0);
        }

        private void btnClearNoCal_Click(object sender, EventArgs e)
        {
            // Writes the same command value as btnReset_Click.
            data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.PARAM_USER_CMD_REQ, 200);
        }

        //clock to save power readings.
        private void SavePowerToLog(string path)
        {
            // Get the current date and time
            DateTime currentDateTime = DateTime.Now;

            // Format the time of day as a string
            string formattedDate = currentDateTime.ToString("HH:mm:ss");



            // Builds one CSV row holding address, name and value for the minimum, maximum and
            // average usage parameters, followed by the time of day. The row has the shape
            // address,name,value three times, then the HH:mm:ss time and a newline: ten fields in
            // all.
            string createText = "";

            createText += data.ParamTable[ParameterManager.ParamMap.SYS_USAGE_MIN].Address.ToString();
            createText += ",";
            createText += data.ParamTable[ParameterManager.ParamMap.SYS_USAGE_MIN].BaseName;
            createText += ",";
            createText += data.ParamTable[ParameterManager.ParamMap.SYS_USAGE_MIN].Value;
            createText += ",";

            createText += data.ParamTable[ParameterManager.ParamMap.SYS_USAGE_MAX].Address.ToString();
            createText += ",";

            createText += data.ParamTable[ParameterManager.ParamMap.SYS_USAGE_MAX].BaseName;
            createText += ",";
            createText += data.ParamTable[ParameterManager.ParamMap.SYS_USAGE_MAX].Value;
            createText += ",";

            createText += data.ParamTable[ParameterManager.ParamMap.SYS_USAGE_AVG].Address.ToString();
            createText += ",";

            createText += data.ParamTable[ParameterManager.ParamMap.SYS_USAGE_AVG].BaseName;
            createText += ",";
            createText += data.ParamTable[ParameterManager.ParamMap.SYS_USAGE_AVG].Value;

            createText += ",";
            createText += formattedDate;
            createText += Environment.NewLine;

            // AppendAllText creates the file if it does not exist and adds each row to the end;
            // rows carry only the time, not the date.
            File.AppendAllText(path, createText);

        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so each row is read and
        /// written off the UI thread, once every five seconds after the button is pressed.
        /// </summary>
        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Call the SavePowerToLog method
            SavePowerToLog(@"C:\ProgramData\EVDARIA\PQvision\DebugDump.csv");

        }

        /// <summary>
        /// Any earlier timer is disposed first, so pressing the button again restarts the
        /// five-second cycle instead of adding a second logger. Nothing here stops the timer once
        /// it has started.
        /// </summary>
        private void btn_PowerLog_Click(object sender, EventArgs e)
        {
            // Create a timer with a 5-second interval
            _timer?.Dispose();
            _timer = new System.Timers.Timer(5000);

            // Hook up the Elapsed event for the timer
            _timer.Elapsed += timer_Elapsed;

            // Set the timer to repeat
            _timer.AutoReset = true;

            // Start the timer
            _timer.Enabled = true;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.PARAM_USER_CMD_REQ, 200);
        }

        private void cbxPUScaling_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox maps to waveform data format 1 when checked and 0 when unchecked,
            // queued like the other parameter writes.
            if (cbxPUScaling.Checked == true)
            {
                data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.CURRENT_WAVEFORM_DATA_FORMAT, 1);
                Console.WriteLine("PU Scaling checked.");
            }
            else
            {
                data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.CURRENT_WAVEFORM_DATA_FORMAT, 0);
                Console.WriteLine("PU Scaling unchecked");
            }

        }

        private void cbxFFTFromBoard_CheckedChanged_1(object sender, EventArgs e)
        {
            // A checked box means the FFT comes from the board, so local FFT is turned off, and
            // the reverse.
            logic.doLocalFFT = !cbxFFTFromBoard.Checked;
        }

        /// <summary>
        /// Closes the settings and debug waveform windows when the fields are set. Any exception,
        /// such as closing an already disposed form, is only logged to the console.
        /// </summary>
        private void ClosePreviousWindows()
        {
            try
            {
                if (frmSettings != null)
                {
                    frmSettings.Close();
                }
                if (formDebugWaveform != null)
                {
                    formDebugWaveform.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Runs on the UI thread. It creates a timestamped subfolder, shows a blocking toast,
        /// captures charts and the dashboard directly, then hands the remaining captures to
        /// bwTakeSnapShot.
        /// </summary>
        private void TakeSnapShot(string selectedPath)
        {
            ClosePreviousWindows();

            // Get the current date and time
            DateTime currentDateTime = DateTime.Now;

            // Format the date as a string
            string formattedTimeStamp = currentDateTime.ToString("yyyyMMdd-HHmmss");

            // Combine path + timestamp
            string desiredResultPath = Path.Combine(selectedPath, "PQ Connect Snapshot " + formattedTimeStamp);

            // The process will make directory if it doesn't exist
            // however, we need to pass to that called "snapshot" function
            // why not just pass it back to ourself, a bit backwards but fine
            Directory.CreateDirectory(desiredResultPath);
            // The timestamp has the form yyyyMMdd-HHmmss (eight date digits, a dash, six time
            // digits), and the same string is suffixed to every file in the folder. From here on
            // selectedPath is the new subfolder, so every capture lands inside it.
            selectedPath = desiredResultPath;

            //Instantiate infinite wait bar
            string message = "Taking snapshots of PQ Connect state...\n" +
                "Please do not touch until complete.";
            // ctrlSnapshot is removed and disposed either below, when the worker is busy, or in
            // bwTakeSnapShot_RunWorkerCompleted.
            ctrlSnapshot = new PassiveControllerEntities.LoadingToast(message);
            Controls.Add(ctrlSnapshot);

            // Center to the form
            int newLocationXFr = (this.Width - ctrlSnapshot.Width) / 2;
            int newLocationYFr = (this.Height - ctrlSnapshot.Height) / 2;
            ctrlSnapshot.Location = new Point(Math.Max(newLocationXFr, 0), Math.Max(newLocationYFr, 0));

            ctrlSnapshot.Visible = true;
            ctrlSnapshot.BringToFront();


            // Create charts first before the background thread, the charts
            // cannot be passed through background thread

            if (!bwTakeSnapShot.IsBusy)
            {
                // The sleeps block the UI thread: 0.5 s between the chart and dashboard captures
                // and 2 s before the worker starts.
                chartSnapshot(selectedPath, formattedTimeStamp);
                System.Threading.Thread.Sleep(500);
                DashboardSnapShot(selectedPath, formattedTimeStamp);


                System.Threading.Thread.Sleep(2000);

                // The worker receives a two-element list: index 0 is the folder path and index 1
                // the timestamp.
                List<string> input = new List<string>();
                input.Add(selectedPath);
                input.Add(formattedTimeStamp);

                bwTakeSnapShot.RunWorkerAsync(input);
            }
            else
            {
                // If the background thread is busy, remove the loading screen
                Controls.Remove(ctrlSnapshot);
                ctrlSnapshot.Dispose();
            }

            // Runs again right after the worker is started, while the worker's own captures still
            // lie ahead.
            ClosePreviousWindows();
        }

        /// <summary>
        /// Asks for a folder, then raises access to factory level on the UI thread, since the
        /// snapshot needs it, and takes the snapshot. A cancelled folder dialog does nothing.
        /// </summary>
        private void mtsiSnapshot_Click(object sender, EventArgs e)
        {

            // First ask for Path of Folder
            MessageBox.Show("Select a directory to save a diagnostic snapshot of the present PQConnect state to.", "Diagnostic Snapshot");

            using (var folder = new WindowsAPICodePack.Dialogs.CommonOpenFileDialog
            {
                EnsurePathExists = true,
                EnsureFileExists = false,
                AllowNonFileSystemItems = false,
                DefaultFileName = "Select Folder",
                Title = "Select The Folder To Process",
                IsFolderPicker = true
            })
            {
                if (folder.ShowDialog() == WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok)
                {
                    string selectedPath = folder.FileName;

                    //"Unlock Factory Settings", required for Param Log/Snapshot
                    logic.WriteAccessKeys((int)PassiveControllerEntities.AccessLevel.FactorySettings);

                    // Unlike GetParameterAccess, this unlock runs synchronously and shows no
                    // toast.
                    if (logic.UnlockParameterAccess((int)PassiveControllerEntities.AccessLevel.FactorySettings))
                    {
                        TakeSnapShot(selectedPath);
                    }
                    else
                    {
                        MessageBox.Show("Could not change access level to factory. Please try again", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    //Switch it back to tech support level once no snapshot is still running
                    if (!bwTakeSnapShot.IsBusy)
                    {
                        // If the snapshot worker is not running, because the unlock failed or the
                        // worker was already busy, access drops back to tech support here;
                        // otherwise bwTakeSnapShot_RunWorkerCompleted does it. The 10 ms sleep
                        // separates writing the keys from the unlock request.
                        logic.WriteAccessKeys((int)PassiveControllerEntities.AccessLevel.TechSupport);

                        //use this funvtion to avoid race conditions
                        System.Threading.Thread.Sleep(10);
                        logic.UnlockParameterAccess((int)PassiveControllerEntities.AccessLevel.TechSupport);
                    }
                }
            }

        }


        /// <summary>
        /// For each of the four waveform types in turn it sets currentDisplay, redraws, waits about
        /// two seconds and saves the waveform and spectrum charts. That makes eight PNG files in
        /// all, after which the previous display is restored. Any exception is logged and gives
        /// false.
        /// </summary>
        private bool chartSnapshot(string path, string formattedTimestamp)
        {
            try
            {
                // Store the current display 
                PassiveControllerEntities.WaveformTypes oldDisplay = currentDisplay;

                // begin mapping all the current to their current chart
                currentDisplay = PassiveControllerEntities.WaveformTypes.Current;
                drawCharts();
                Wait();
                chartLineCurrentWaveform.SaveImage(Path.Combine(path, "LineCurrentWaveform-" + formattedTimestamp + ".png"), System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);
                chartLineCurrentSpectrum.SaveImage(Path.Combine(path, "LineCurrentSpectrum-" + formattedTimestamp + ".png"), System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);

                currentDisplay = PassiveControllerEntities.WaveformTypes.Voltage;
                drawCharts();
                Wait();
                chartLineVoltageWaveform.SaveImage(Path.Combine(path, "LineVoltageWaveform-" + formattedTimestamp + ".png"), System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);
                chartLineVoltageSpectrum.SaveImage(Path.Combine(path, "LineVoltageSpectrum-" + formattedTimestamp + ".png"), System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);

                currentDisplay = PassiveControllerEntities.WaveformTypes.LoadCurrent;
                drawCharts();
                Wait();
                chartLoadCurrentWaveform.SaveImage(Path.Combine(path, "LoadCurrentWaveform-" + formattedTimestamp + ".png"), System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);
                chartLoadCurrentSpectrum.SaveImage(Path.Combine(path, "LoadCurrentSpectrum-" + formattedTimestamp + ".png"), System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);

                currentDisplay = PassiveControllerEntities.WaveformTypes.LoadVoltage;
                drawCharts();
                Wait();
                chartLoadVoltageWaveform.SaveImage(Path.Combine(path, "LoadVoltageWaveform-" + formattedTimestamp + ".png"), System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);
                chartLoadVoltageSpectrum.SaveImage(Path.Combine(path, "LoadVoltageSpectrum-" + formattedTimestamp + ".png"), System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);

                // Reset it back to previous waveform type
                currentDisplay = oldDisplay;
                // Restores the view the user had before the snapshot.
                drawCharts();
                Wait();

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }

        }

        /// <summary>
        /// 20 × 100 ms gives about two seconds. DoEvents between the sleeps lets the queued redraws
        /// paint, which Thread.Sleep alone would block on the UI thread.
        /// </summary>
        private void Wait()
        {
            // 20 x 100 ms of waiting while pumping messages, give time for updates to load
            for (int i = 0; i < 20; ++i)
            {
                System.Threading.Thread.Sleep(100);
                System.Windows.Forms.Application.DoEvents();

            }
        }

        /// <summary>
        /// Runs on the snapshot worker thread and writes every parameter in the table as one row:
        /// address, name and value, followed by a trailing comma.
        /// </summary>
        private bool paramSnapshot(string path, string formattedTimestamp)
        {
            try
            {
                string select = "";
                ParameterManager.ConcurrentParameterTable CPT = data.ParamTable;

                // Rows follow the order that GetParamAddresses returns.
                foreach (var k in CPT.GetParamAddresses())
                {
                    var result = data.ParamTable[k];

                    string createText = "";

                    createText += CPT[k].Address.ToString();
                    createText += ",";

                    createText += CPT[k].BaseName;
                    createText += ",";
                    createText += CPT[k].Value;
                    createText += ",";
                    createText += Environment.NewLine;
                    select += createText;
                }



                uint serialMS, serialLS;
                PassiveControllerLogic.SerialNumber.ReadSerialNumberFromData(data, out serialMS, out serialLS);
                var SN = serialMS.ToString();

                if (SN.Length == 1)
                {
                    SN = "0" + SN;
                }
                string fileName = "Param_Log-" + formattedTimestamp + ".csv";
                // WriteAllText replaces any file of that name; since the name carries the
                // timestamp, the folder holds one such file.
                File.WriteAllText(Path.Combine(path, fileName), select);
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Renders the whole main form, at its current width and height, to a PNG in the folder. It
        /// returns false after logging if rendering or saving throws.
        /// </summary>
        private bool DashboardSnapShot(string path, string foramttedTimeStamp)
        {
            // Does folder exist anymore?
            if (!Directory.Exists(path))
            {
                // Recreates the folder if it was removed between TakeSnapShot creating it and this
                // capture.
                Directory.CreateDirectory(path);
            }

            try
            {
                string snapShotPath = Path.Combine(path, "DashboardImage-" + foramttedTimeStamp + ".png");
                using (Bitmap bm = new Bitmap(this.Width, this.Height))
                {
                    this.DrawToBitmap(bm, new Rectangle(Point.Empty, bm.Size));
                    bm.Save(snapShotPath, System.Drawing.Imaging.ImageFormat.Png);
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }

        }

        /// <summary>
        /// Called through Invoke from the snapshot worker, so it runs on the UI thread. It requires
        /// the read-only access-level parameter to be at least TechSupport, opens the settings
        /// window through its menu handler and screenshots five tabs.
        /// </summary>
        private bool SettingsSnapShot(string path, string formattedTimeStamp)
        {
            if (data.ParamTable[ParameterManager.ParamMap.PARAM_ACCESS_LEVEL_RO].Value < (int)PassiveControllerEntities.AccessLevel.TechSupport)
            {
                return false;
            }


            try
            {
                mtsiSettings_Click(new object(), new EventArgs());
                // Keeps the loading toast above the newly opened settings window.
                ctrlSnapshot.BringToFront();
                frmSettings.SelectAndScreenShotTab(PassiveControllerEntities.SettingTabs.Network, path, formattedTimeStamp);
                frmSettings.SelectAndScreenShotTab(PassiveControllerEntities.SettingTabs.Board, path, formattedTimeStamp);
                frmSettings.SelectAndScreenShotTab(PassiveControllerEntities.SettingTabs.Device, path, formattedTimeStamp);
                frmSettings.SelectAndScreenShotTab(PassiveControllerEntities.SettingTabs.Sync, path, formattedTimeStamp);
                frmSettings.SelectAndScreenShotTab(PassiveControllerEntities.SettingTabs.Modbus, path, formattedTimeStamp);
                // The settings window is closed after success and also after a failure, in the
                // catch.
                frmSettings.Close();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                frmSettings.Close();
                return false;
            }
        }

        /// <summary>
        /// Same access gate as the settings capture. It opens the debug waveform window through
        /// mtsiDiagnostic_Click, which leaves formDebugWaveform shown, lets it screenshot its
        /// channels and then closes it. It is called through Invoke from the worker.
        /// </summary>
        private bool DxTraceSnapshot(string path, string formattedTimeStamp)
        {
            if (data.ParamTable[ParameterManager.ParamMap.PARAM_ACCESS_LEVEL_RO].Value < (int)PassiveControllerEntities.AccessLevel.TechSupport) return false;

            mtsiDiagnostic_Click(new object(), new EventArgs());
            formDebugWaveform.SelectAndScreenshotChannels(path, formattedTimeStamp);
            formDebugWaveform.Close();
            return true;
        }

        /// <summary>
        /// Called directly on the snapshot worker thread, so the window work is marshalled to the
        /// UI thread with Invoke. The 5 s sleep stays on the worker and gives the history list time
        /// to fill before it is saved.
        /// </summary>
        private bool HistorySnapshot(string path, string formattedTimeStamp)
        {
            if (data.ParamTable[ParameterManager.ParamMap.PARAM_ACCESS_LEVEL_RO].Value < (int)PassiveControllerEntities.AccessLevel.TechSupport) return false;

            Invoke(new Action(() =>
            {
                frmHistory = new HistoryList(data, logic);
                frmHistory.Show();
                ctrlSnapshot.BringToFront();

                frmHistory.updateFullHistory();
            }));

            System.Threading.Thread.Sleep(5000);
            string fileName = "HistoryLog-" + formattedTimeStamp + ".csv";
            string selectedPath = Path.Combine(path, fileName);
            Invoke(new Action(() =>
            {
                frmHistory.SaveHistorySnapshot(selectedPath);
                frmHistory.Close();
            }));
            return true;
        }




        /// <summary>
        /// Order matters: history first, then settings, a 0.5 s pause, the parameter dump, and
        /// finally the debug traces. Each step reports success as a bool that feeds the summary
        /// string.
        /// </summary>
        private void bwTakeSnapShot_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {

            List<string> input = e.Argument as List<string>;

            // Always try to take a snapshot of history first, even if SW version isn't supported
            // Try while it's still in the same window loop location
            bool historySnapout = HistorySnapshot(input[0], input[1]);

            // Invoke blocks the worker until SettingsSnapShot finishes on the UI thread and
            // returns its bool.
            bool settingSnapshot = (bool)Invoke(new Func<bool>(() => SettingsSnapShot(input[0], input[1])));

            System.Threading.Thread.Sleep(500);
            bool paramSnapout = paramSnapshot(input[0], input[1]);

            // Support earlier versions of PQConnect
            string DSPversion = PassiveControllerLogic.PCLogic.getFormattedValue(data.ParamTable[ParameterManager.ParamMap.DSP_SW_VER].Value, PassiveControllerEntities.DataCategory.FirmwareVersion);
            bool DxTraceSnap;
            // The firmware version string is parsed as a SoftwareRevHierarchy member name.
            // Enum.Parse throws for a string that is not one, which ends DoWork and reaches the
            // completion handler as e.Error. Versions below Core_5_2 skip the debug traces and
            // count as success.
            if ((int)(Enum.Parse(typeof(PassiveControllerEntities.SoftwareRevHierarchy), DSPversion)) >= (int)PassiveControllerEntities.SoftwareRevHierarchy.Core_5_2)
            {
                DxTraceSnap = (bool)Invoke(new Func<bool>(() => DxTraceSnapshot(input[0], input[1])));
            }
            else
            {
                DxTraceSnap = true;
            }

            // Did all snapshots go through?
            string resultPath = string.Empty;
            // Each failure adds a line starting with "Unable to take", the text the completion
            // handler searches for. With no failures the empty result becomes just the folder path
            // in input[0].
            if (!paramSnapout) resultPath += "Unable to take Snapshot of ParameterSheet. \n";
            if (!settingSnapshot) resultPath += "Unable to take Snapshot of Setting Page. \n";
            if (!DxTraceSnap) resultPath += "Unable to take Snapshot of Debug Waveforms. \n";
            if (!historySnapout) resultPath += "Unable to take Snaphot of History Log.\n";
            if (resultPath == string.Empty)
            {
                resultPath += input[0];
            }
            e.Result = resultPath;
        }

        /// <summary>
        /// Removes the toast and returns access to tech support before any message, so this also
        /// happens on errors. It then shows the exception, the list of failed captures or the
        /// folder path.
        /// </summary>
        private void bwTakeSnapShot_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            Controls.Remove(ctrlSnapshot);
            ctrlSnapshot.Dispose();

            //Switch it back to tech support level
            logic.WriteAccessKeys((int)PassiveControllerEntities.AccessLevel.TechSupport);
            System.Threading.Thread.Sleep(10);
            logic.UnlockParameterAccess((int)PassiveControllerEntities.AccessLevel.TechSupport);

            if (e.Error != null)
            {
                MessageBox.Show("Error: " + e.Error.Message + ".", "Snapshot Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string result = (string)e.Result;
            if (result.Contains("Unable to take"))
            {
                MessageBox.Show("Error: " + result + ".", "Snapshot Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                MessageBox.Show("Snapshots has been saved to: \n " + result + ". \n If requested, send folder to tech support for analysis.",
                "Snapshots completed!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Runs LoadBootLoaderWorker off the UI thread and passes its bool to the completion
        /// handler.
        /// </summary>
        private void bwFirmwareUpdate_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            bool result = LoadBootLoaderWorker();
            e.Result = result;
        }

        private void bwFirmwareUpdate_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // On success the bootloader is loaded for the current model and detected revision. On
            // a false result with neither flag set, nothing else happens.
            if ((bool)e.Result)
            {
                loadBootloader(CurrentModel, detectedRev);
                return;
            }
            else if (flagIsLoading || SaveSettingsUpdateFlag)
            {
                // While the save still runs, or has just succeeded, the worker starts again from
                // its own completion handler; a failed or dropped save ends the wait.
                bwFirmwareUpdate.RunWorkerAsync();
                return;
            }
        }

        /// <summary>
        /// Opens a PDF file using the system's default PDF viewer
        /// </summary>
        /// <param name="pdfPath">Path to the PDF file</param>
        private void openPDFFile(string pdfPath)
        {
            // Check if file exists
            if (!File.Exists(pdfPath))
            {
                // A missing file is reported and nothing is launched.
                MessageBox.Show("PDF file not found at specified location.", "File Not Found",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Only these three exception types are caught; any other exception from Process.Start
            // propagates to the caller.
            try
            {
                // Launch PDF in default viewer
                System.Diagnostics.Process.Start(pdfPath);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                MessageBox.Show($"Error launching PDF viewer: {ex.Message}", "Launch Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Security.SecurityException ex)
            {
                MessageBox.Show($"Security error opening PDF file: {ex.Message}", "Security Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (UnauthorizedAccessException ex)
            {
                MessageBox.Show($"Access denied to PDF file: {ex.Message}", "Access Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void pCBCalibrationProceduteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each of these four menu handlers passes a fixed network-drive path to openPDFFile.
            openPDFFile(@"S:\Shop\_Documentation\Testing Procedures\31433 PQConnect PCB Calibration Procedure.pdf");
        }

        private void hGPWithPQConnectTestingProcedureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openPDFFile(@"S:\Shop\_Documentation\Testing Procedures\31434-HGPWithPQconnectTestingProcedure.pdf");
        }

        private void pQConnectNonStandardVoltageUnitCalProcedureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openPDFFile(@"S:\Shop\_Documentation\Testing Procedures\32167 - PQconnect Non-Standard Voltage Procedure - RevB.pdf");
        }

        private void automaticPQConnectPCBCalibrationProcedureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openPDFFile(@"S:\Shop\_Documentation\Testing Procedures\33107-AutomaticPQconnectPCBCalibrationProcedure RevA.pdf");

        }
    }
}
