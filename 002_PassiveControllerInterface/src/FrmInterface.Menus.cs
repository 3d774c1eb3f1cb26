/*
 * Runs the main window's save, access-level, diagnostic-snapshot and help-menu flows. Saving and
 * access changes each show a centred LoadingToast, set flagIsLoading and hand the slow controller
 * call to a BackgroundWorker. That worker's completion handler removes the toast and offers a
 * retry while communication is active. The password menus check an entered password's level before
 * calling GetParameterAccess, which writes access keys and then unlocks on a worker. Snapshots
 * raise access to factory level, capture the charts and the window on the UI thread, then let a
 * worker collect history, settings tabs, parameters and debug waveforms into a timestamped folder.
 * Other handlers open child windows once, queue parameter writes and launch manuals or procedure
 * PDFs.
 */
using ParameterManager;
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerInterface;
using PassiveControllerInterface.Calibrations;
using PassiveControllerInterface.Calibrations.Unit;
using PassiveControllerLogic;
using PicoScope;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.WindowsAPICodePack.Dialogs;
using static PassiveControllerLogic.PCLogic;
using System.Threading;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Xml.Linq;
using System.Diagnostics.Eventing.Reader;
using Application = System.Windows.Forms.Application;
using Control = System.Windows.Forms.Control;
using Graph = System.Windows.Forms.DataVisualization.Charting.Chart;
using Image = System.Drawing.Image;
using Point = System.Drawing.Point;


namespace PassiveControllerInterface
{
    public partial class FrmInterface : Form
    {
        // Setting Tab WorkerThreads

        #region Save Settings

        private void saveSettings()
        {
            // A save is dropped silently while an access change is running or flagIsLoading is
            // set. The unlock flow shares that flag, so only one toast-backed operation starts at
            // a time.
            if (!bwUnlockParamAccess.IsBusy && !flagIsLoading)
            {
                //Display LoadingToast
                string txt = "Saving...";
                ctrlSaving = new LoadingToast(txt);
                Controls.Add(ctrlSaving);
                // Centres the toast on the form. For example, a form 800 wide and a toast 300 wide
                // give x = 250. A toast wider than the form gives a negative x, which Math.Max
                // clamps to 0.
                int x = (this.Width - ctrlSaving.Width) / 2;
                int y = (this.Height - ctrlSaving.Height) / 2;
                ctrlSaving.Location = new Point(Math.Max(x, 0), Math.Max(y, 0));
                ctrlSaving.Visible = true;
                ctrlSaving.BringToFront();

                flagIsLoading = true;
                // SaveSettingsUpdateFlag is cleared before the worker starts and set back to true
                // only when the completion handler sees a successful save.
                SaveSettingsUpdateFlag = false;
                bwSaveSettings.RunWorkerAsync();
            }
        }

        private void bwSaveSettings_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. The bool is boxed into e.Result and cast back in the
            // completion handler.
            bool saved = logic.SaveParameters();
            e.Result = saved;
        }

        private void bwSaveSettings_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Controls.Remove(ctrlSaving);
            ctrlSaving.Dispose();
            flagIsLoading = false;
            // On failure the user may retry only while communication is active. Because
            // flagIsLoading was cleared just above, the guard in saveSettings passes again on
            // Retry.
            if (!(bool)e.Result)
            {
                flagIsLoading = false;
                Controls.Remove(ctrlSaving);
                if (data.IsCommActive())
                {
                    DialogResult result = MessageBox.Show("Could not save parameters.", "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                    if (result == DialogResult.Retry)
                    {
                        // A retry starts the whole flow again with a new toast and a new worker
                        // run.
                        saveSettings();
                    }
                }
                else
                {
                    MessageBox.Show("Could not save parameters.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
            }
            else
            {
                // Only a successful save sets this flag true again.
                SaveSettingsUpdateFlag = true;
            }
        }
        #endregion

        #region Diagnostic Menu

        /// <summary>
        /// Reuses one About window. If Show throws, for example on a window that was closed and
        /// disposed, a fresh one is created. The finally block brings whichever instance exists to
        /// the front.
        /// </summary>
        private void mtsiAbout_Click(object sender, EventArgs e)
        {
            try
            {
                if (frmAbout == null)
                {
                    frmAbout = new About();
                }
                frmAbout.Show();
            }
            catch
            {
                frmAbout = new About();
                frmAbout.Show();
            }
            finally
            {
                frmAbout.BringToFront();
            }
        }
        private void mtsiManual_Click(object sender, EventArgs e)
        {
            //open manual
            try
            {
                // Picks the manual page by model number: values of 200 or more open one page and
                // lower values the other. Any failure reading the parameter falls back to the
                // second page.
                if (data.ParamTable[ParamMap.DSP_MODEL_NUM].Value >= 200)
                {
                    Process.Start("https://www.vendor.example/products/kits-page/");
                }
                else
                {
                    Process.Start("https://www.vendor.example/products/pqvision-software/");
                }
            }
            catch
            {
                Process.Start("https://www.vendor.example/products/pqvision-software/");
            }
        }
        private void mtsiWebsite_Click(object sender, EventArgs e)
        {
            Process.Start("https://vendor.example");
        }
        #endregion

        #region Help Menu

        private void mtsiDiagnostic_Click(object sender, EventArgs e)
        {
            try
            {
                // A new debug window is made only when none exists or the old one is disposed.
                // Otherwise the finally block just brings the open one to the front.
                if (formDebugWaveform == null || formDebugWaveform.IsDisposed)
                {
                    formDebugWaveform = new DebugWaveform(data, logic);
                    formDebugWaveform.Show();
                }
            }
            catch
            {
                formDebugWaveform = new DebugWaveform(data, logic);
                formDebugWaveform.Show();
            }
            finally
            {
                formDebugWaveform.BringToFront();
            }
        }

        /// <summary>
        /// Does nothing unless communication is active. A checked menu item means factory access is
        /// held, so the click locks instead of prompting.
        /// </summary>
        private void factoryAccessToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (data.IsCommActive())
            {
                if (!mtsiFactorySettings.Checked)
                {//unlock
                    DialogResult result = DialogResult.OK;
                    bool validPassword = false;
                    result = frmPassword.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // The password is accepted when the level it maps to is at least
                        // Factory_Settings. Higher levels also qualify.
                        validPassword = VerifyAccessLevel(frmPassword.ReturnValue) >= AccessLevel.Factory_Settings;
                    }

                    // The dialog is disposed after every use and replaced, so each later
                    // ShowDialog works on a new instance.
                    frmPassword.Dispose();
                    frmPassword = new Enter_Password();

                    if (!validPassword)
                    {
                        // A cancelled dialog shows no error, only a rejected password does.
                        if (result == DialogResult.OK)
                        {
                            MessageBox.Show("Invalid Password", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        GetParameterAccess((int)AccessLevel.Factory_Settings);
                    }
                }
                else
                {
                    GetParameterAccess((int)AccessLevel.Locked);
                }
            }

        }

        /// <summary>
        /// Mirrors the factory handler at T2_Settings level. The difference is that a cancelled or
        /// rejected attempt here also requests the Locked level.
        /// </summary>
        private void mtsiTechAccess_Click(object sender, EventArgs e)
        {
            if (data.IsCommActive())
            {
                if (!mtsiTechAccess.Checked)
                {//unlock

                    DialogResult result = DialogResult.OK;
                    bool validPassword = false;
                    result = frmPassword.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        validPassword = VerifyAccessLevel(frmPassword.ReturnValue) >= AccessLevel.T2_Settings;
                    }

                    frmPassword.Dispose();
                    frmPassword = new Enter_Password();

                    if (!validPassword)
                    {
                        if (result == DialogResult.OK)
                        {
                            MessageBox.Show("Invalid Password", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // Drops access to Locked whenever tech unlock fails or is cancelled.
                        this.GetParameterAccess((int)AccessLevel.Locked);
                    }
                    else
                    {
                        GetParameterAccess((int)AccessLevel.T2_Settings);
                    }
                }
                else//lock
                {
                    GetParameterAccess((int)AccessLevel.Locked);
                }
            }
        }

        private void mtsiSupport_Click(object sender, EventArgs e)
        {
            Process.Start("https://vendor.example/contact/");
        }
        #endregion

        #region Security Access Levels

        /// <summary>
        /// Access keys are written first, then the unlock runs on the worker. If the worker is
        /// already busy, the keys are still written but no unlock starts, so that request is
        /// dropped.
        /// </summary>
        private void GetParameterAccess(int level)
        {
            logic.WriteAccessKeys(level, 0);
            Console.WriteLine("Inside Get Parameter Access");

            if (!bwUnlockParamAccess.IsBusy)
            {
                //Display LoadingToast
                string txt = "Unlocking Parameter Access...";
                // The toast text depends on whether the target is Locked or a higher level.
                if (level == (int)AccessLevel.Locked)
                {
                    txt = "Locking Parameter Access...";
                }
                ctrlUnlocking = new LoadingToast(txt);
                Controls.Add(ctrlUnlocking);
                int x = (this.Width - ctrlUnlocking.Width) / 2;
                int y = (this.Height - ctrlUnlocking.Height) / 2;
                ctrlUnlocking.Location = new Point(Math.Max(x, 0), Math.Max(y, 0));
                ctrlUnlocking.Visible = true;
                ctrlUnlocking.BringToFront();

                flagIsLoading = true;
                // The requested level travels to DoWork as the worker argument.
                bwUnlockParamAccess.RunWorkerAsync(level);
            }
        }

        private void bwUnlockParamAccess_DoWork(object sender, DoWorkEventArgs e)
        {
            int level = (int)e.Argument;

            // -1 is the success marker. On failure the requested level comes back so the
            // completion handler can retry with the same value.
            if (logic.UnlockParameterAccess(level))
            {
                e.Result = -1;
            }
            else
            {
                e.Result = level;
            }
        }

        private void bwUnlockParamAccess_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            flagIsLoading = false;
            Controls.Remove(ctrlUnlocking);
            ctrlUnlocking.Dispose();
            // A result other than -1 carries the level that failed.
            if ((int)e.Result != -1)
            {
                //Couldn't change access levels 

                flagIsLoading = false;
                Controls.Remove(ctrlUnlocking);
                if (data.IsCommActive())
                {
                    DialogResult result = MessageBox.Show("Could not change access level.", "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
                    if (result == DialogResult.Retry)
                    {
                        //set the WriteAccessKeys again just in case
                        logic.WriteAccessKeys((int)e.Result, 0);

                        // Rewrites the keys, then calls GetParameterAccess, which writes them
                        // again before restarting the worker.
                        GetParameterAccess((int)e.Result);
                    }
                }
                else
                {
                    MessageBox.Show("Could not change access level.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // After a successful change, an open calibration form is connected once. Clearing
                // ConnectOnce stops later unlocks from connecting it again.
                if (ConnectOnce && frmAutomaticFactoryCalibration != null) { frmAutomaticFactoryCalibration.Process.ConnectPQconnect(data, logic); ConnectOnce = false; }

            }
        }

        #endregion

        /// <summary>
        /// Asks for confirmation only when SaveParametersFlag.flag is set and communication is
        /// active. Answering No cancels the close.
        /// </summary>
        protected override async void OnFormClosing(FormClosingEventArgs  e)
        {
            if (SaveParametersFlag.flag && data.IsCommActive())
            {
                if (MessageBox.Show("Are you sure you want to exit?\nSettings have been changed but not saved.\nSelect Menu -> Save Settings to save.", "Exit without saving", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    e.Cancel = true;
                }
            }

            
            try
            {
                // The calibration form's task and driver are shut down whether or not closing was
                // cancelled above. Failures are only written to the console.
                if (frmAutomaticFactoryCalibration != null && !frmAutomaticFactoryCalibration.IsDisposed)
                {
                    await frmAutomaticFactoryCalibration.ClosingTaskAndDriverAsync(); 
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        private void txtRevision_MouseDown(object sender, MouseEventArgs e)
        {
            // Moving focus to the communication group box keeps the revision text box from holding
            // focus or a caret after a click.
            gbxCommunication.Select();
        }


        #region TEST BUTTONS/HANDLERS
        private void btnTestEnableBLE_Click(object sender, EventArgs e)
        {
            // These test handlers only queue writes; the parameter table sends them later. Here 1
            // is written to BLUETOOTH_ENABLE, and the next handler writes 0.
            data.ParamTable.EnqueueWriteParam(ParamMap.BLUETOOTH_ENABLE, 1);
        }

        private void btnTestDisableBLE_Click(object sender, EventArgs e)
        {
            data.ParamTable.EnqueueWriteParam(ParamMap.BLUETOOTH_ENABLE, 0);
        }
        private void btnClearNoCal_Click(object sender, EventArgs e)
        {
            // Queues the command value 200 to the user command request parameter.
            data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, 200);
        }

        private void cbxPUScaling_CheckedChanged(object sender, EventArgs e)
        {
            // Checked writes data format 1 and unchecked writes 0.
            if (cbxPUScaling.Checked)
            {
                data.ParamTable.EnqueueWriteParam(ParamMap.CURRENT_WAVEFORM_DATA_FORMAT, 1);
                Console.WriteLine("PU Scaling checked.");
            }
            else
            {
                data.ParamTable.EnqueueWriteParam(ParamMap.CURRENT_WAVEFORM_DATA_FORMAT, 0);
                Console.WriteLine("PU Scaling unchecked");
            }
        }

        private void cbxFFTFromBoard_CheckedChanged_1(object sender, EventArgs e)
        {
            // Checked means the FFT comes from the board, so local FFT is turned off, and the
            // reverse when unchecked.
            logic.doLocalFFT = !cbxFFTFromBoard.Checked;
        }
        #endregion

        #region Snapshot System
        /// <summary>
        /// Closes the settings and debug windows when references to them exist. Any exception from
        /// Close is logged and ignored.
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
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Called both before and after capture so the snapshots show only this form's state.
        /// </summary>
        private void TakeSnapShot(string selectedPath)
        {
            //closes debug and frmSettings because screenshots data and screenshots from the present frmInterface state for diagnostics.
            ClosePreviousWindows();
            
            DateTime timestamp = DateTime.Now;
            // The folder name has one-second resolution. Two snapshots in the same second share a
            // folder and their files overwrite each other.
            string formattedTimestamp = timestamp.ToString("yyyyMMdd-HHmmss");
            string subFolderPath = Path.Combine(selectedPath, "PQ Connect Snapshot " + formattedTimestamp);
            // CreateDirectory succeeds without change if the folder already exists.
            Directory.CreateDirectory(subFolderPath);
            selectedPath = subFolderPath;

            //Display LoadingToast
            string txt = "Taking snapshots of PQ Connect state...\nPlease do not touch until complete.";
            ctrlSnapshot = new LoadingToast(txt);
            Controls.Add(ctrlSnapshot);
            int x = (this.Width - ctrlSnapshot.Width) / 2;
            int y = (this.Height - ctrlSnapshot.Height) / 2;
            ctrlSnapshot.Location = new Point(Math.Max(x, 0), Math.Max(y, 0));
            ctrlSnapshot.Visible = true;
            ctrlSnapshot.BringToFront();

            // When the worker is busy, nothing is captured and the toast is removed, but the empty
            // folder created above remains.
            if (!bwTakeSnapShot.IsBusy)
            {
                // chart snapshot MUST be on main thread.
                chartSnapshot(selectedPath, formattedTimestamp);
                Thread.Sleep(500);
                DashboardSnapShot(selectedPath, formattedTimestamp);
                Thread.Sleep(2000);
                List<string> input = new List<string>();
                input.Add(selectedPath);
                input.Add(formattedTimestamp);
                // The worker receives the folder as the first list item and the timestamp as the
                // second.
                bwTakeSnapShot.RunWorkerAsync(input);
            }
            else
            {
                Controls.Remove(ctrlSnapshot);
                ctrlSnapshot.Dispose();
            }

            // Runs right after the worker starts, not after it finishes.
            ClosePreviousWindows();
        }

        private void mtsiSnapshot_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Select a directory to save a diagnostic snapshot of the present PQConnect state to.", "Diagnostic Snapshot");
            // A folder picker; only an Ok result continues.
            CommonOpenFileDialog folderDialog = new CommonOpenFileDialog()
            {
                EnsurePathExists = true,
                EnsureFileExists = false,
                IsFolderPicker = true,
                AllowNonFileSystemItems = false,
                DefaultFileName = "Select Folder",
                Title = "Select The Folder To Process"
            };

            using (folderDialog)
            {
                if (folderDialog.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    string selectedPath = folderDialog.FileName;
                    // Factory access is taken synchronously on the UI thread before capture,
                    // because the later snapshot steps check the read-only access-level parameter.
                    logic.WriteAccessKeys((int)AccessLevel.Factory_Settings, 0);
                    if (logic.UnlockParameterAccess((int)AccessLevel.Factory_Settings))
                    {
                        TakeSnapShot(selectedPath);
                    }
                    else
                    {
                        MessageBox.Show("Could not change access level to factory. Please try again", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // Access is set to T1 whether the factory unlock worked or not; while the
                    // snapshot worker runs, its completion handler does this instead.
                    if (!bwTakeSnapShot.IsBusy)
                    {
                        logic.WriteAccessKeys((int)AccessLevel.T1_Settings, 0);
                        Thread.Sleep(10);
                        logic.UnlockParameterAccess((int)AccessLevel.T1_Settings);
                    }
                }
            }
        }

        /// <summary>
        /// For each of four waveform types, the code sets currentDisplay, redraws, waits about two
        /// seconds for the charts to paint, then saves the waveform and spectrum charts. That gives
        /// eight PNGs, after which the original display is restored.
        /// </summary>
        private bool chartSnapshot(string path, string formattedTimestamp)
        {
            //needs to run on main thread 
            //use chart.SaveImage, which requires a path and the file ending. 
            // Saved so the user's chosen view returns once all four captures are done.
            WaveformTypes original = currentDisplay;
            try
            {
                // line current chart
                currentDisplay = WaveformTypes.LineCurrentWaveform;
                drawCharts();
                Wait();
                chartLineCurrentWaveform.SaveImage(Path.Combine(path, "LineCurrentWaveform-" + formattedTimestamp + ".png"), ChartImageFormat.Png);
                chartLineCurrentSpectrum.SaveImage(Path.Combine(path, "LineCurrentSpectrum-" + formattedTimestamp + ".png"), ChartImageFormat.Png);

                // line voltage chart
                currentDisplay = WaveformTypes.LineVoltageWaveform;
                drawCharts();
                Wait();
                chartLineVoltageWaveform.SaveImage(Path.Combine(path, "LineVoltageWaveform-" + formattedTimestamp + ".png"), ChartImageFormat.Png);
                chartLineVoltageSpectrum.SaveImage(Path.Combine(path, "LineVoltageSpectrum-" + formattedTimestamp + ".png"), ChartImageFormat.Png);

                // load current chart
                currentDisplay = WaveformTypes.LoadCurrentWaveform;
                drawCharts();
                Wait();
                chartLoadCurrentWaveform.SaveImage(Path.Combine(path, "LoadCurrentWaveform-" + formattedTimestamp + ".png"), ChartImageFormat.Png);
                chartLoadCurrentSpectrum.SaveImage(Path.Combine(path, "LoadCurrentSpectrum-" + formattedTimestamp + ".png"), ChartImageFormat.Png);

                // load voltage chart
                currentDisplay = WaveformTypes.LoadVoltageWaveform;
                drawCharts();
                Wait();
                chartLoadVoltageWaveform.SaveImage(Path.Combine(path, "LoadVoltageWaveform-" + formattedTimestamp + ".png"), ChartImageFormat.Png);
                chartLoadVoltageSpectrum.SaveImage(Path.Combine(path, "LoadVoltageSpectrum-" + formattedTimestamp + ".png"), ChartImageFormat.Png);

                currentDisplay = original;
                drawCharts();
                Wait();
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                currentDisplay = original;
                drawCharts();
                return false;
            }
        }

        /// <summary>
        /// Twenty 100 ms sleeps give about two seconds. DoEvents pumps messages on each pass, so
        /// chart redraws are painted while the caller stays blocked.
        /// </summary>
        private void Wait()
        {
            for (int i = 0; i < 20; i++)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Writes one CSV row per parameter address in the form "address,name,value,". For example,
        /// address 12, name X and value 5 become the row "12,X,5,".
        /// </summary>
        private bool paramSnapshot(string path, string formattedTimestamp)
        {
            try
            {
                string txt = "";
                ConcurrentParameterTable pTable = data.ParamTable;
                // Rows are built by string concatenation in the order GetParamAddresses returns
                // them. There is no header row.
                foreach (int paramKey in pTable.GetParamAddresses())
                {
                    ParameterManager.Parameter param = data.ParamTable[paramKey];

                    string paramInfo = "";
                    paramInfo += pTable[paramKey].Address.ToString();
                    paramInfo += ",";
                    paramInfo += pTable[paramKey].BaseName;
                    paramInfo += ",";
                    paramInfo += pTable[paramKey].Value;
                    paramInfo += ",";
                    paramInfo += Environment.NewLine;
                    txt += paramInfo;
                }

                uint num1, num2;
                SerialNumber.ReadSerialNumberFromData(data, out num1, out num2);
                string s1 = num1.ToString();
                if (s1.Length == 1)
                {
                    s1 = "0" + s1;
                }
                string fileName = "Param_Log-" + formattedTimestamp + ".csv";
                // WriteAllText replaces any existing file with the same name.
                File.WriteAllText(Path.Combine(path, fileName), txt);

                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// The directory is created if missing, since this public method can be called without
        /// TakeSnapShot. DrawToBitmap renders the whole form at its current width and height into a
        /// PNG.
        /// </summary>
        public bool DashboardSnapShot(string path, string foramttedTimeStamp)
        {
            //in this case path is still a directory
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            try
            {
                string fileName = Path.Combine(path, "DashboardImage-"+ foramttedTimeStamp + ".png"); 

                using (var bitmap = new Bitmap(this.Width, this.Height))
                {
                    this.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                    bitmap.Save(fileName, ImageFormat.Png);
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return false;
            }  
        }

        /// <summary>
        /// Runs only when the read-only access-level parameter is at least T1_Settings. It opens
        /// settings through the menu handler, captures five tabs in a fixed order, then closes the
        /// window.
        /// </summary>
        private bool SettingsSnapShot(string path, string formattedTimeStamp)
        {

            if (data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value >= (ushort)AccessLevel.T1_Settings)
            {
                try
                {
                    //Open Settings
                    mtsiSettings_Click(new object(), new EventArgs());
                    // Keeps the toast above the newly opened settings window.
                    ctrlSnapshot.BringToFront();

                    //Select tab, screenshot
                    frmSettings.SelectAndScreenShotTab(SettingTabs.tabCommunications, path, formattedTimeStamp);
                    frmSettings.SelectAndScreenShotTab(SettingTabs.tabMeasurements, path, formattedTimeStamp);
                    frmSettings.SelectAndScreenShotTab(SettingTabs.tabTest, path, formattedTimeStamp);
                    frmSettings.SelectAndScreenShotTab(SettingTabs.tabAlarms, path, formattedTimeStamp);
                    frmSettings.SelectAndScreenShotTab(SettingTabs.tabFactory, path, formattedTimeStamp);

                    //Return To original settings and close
                    frmSettings.Close();
                    return true;
                }
 
                catch (Exception e)
                {
                    // On any failure the settings window is still closed and false is returned, so
                    // the summary reports this step.
                    Console.WriteLine(e.ToString());
                    frmSettings.Close();
                    return false;
                }
                
            }
            else { return false;} 

        }

        /// <summary>
        /// Uses the same access check as the settings step. Opening through the menu handler
        /// creates the debug window if needed, and the window is closed after its channels are
        /// captured.
        /// </summary>
        private bool DxTraceSnapshot(string path, string formattedTimeStamp)
        {
            if (data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value >= (ushort)AccessLevel.T1_Settings)
            {
                //Debug window snapshot
                mtsiDiagnostic_Click(new object(), new EventArgs());
                formDebugWaveform.SelectAndScreenshotChannels(path, formattedTimeStamp);
                formDebugWaveform.Close();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates a fresh history window every time and requests the full history. A fixed
        /// five-second sleep then allows it to fill before the CSV is saved and the window closed.
        /// </summary>
        private bool HistorySnapshot(string path, string formattedTimeStamp)
        {
            if (data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value >= (ushort)AccessLevel.T1_Settings)
            {
                this.Invoke((MethodInvoker)(() =>
                {
                    frmHistory = new HistoryList(data, logic);
                    frmHistory.Show();
                    ctrlSnapshot.BringToFront();
                    frmHistory.updateFullHistory();
                }));
                Thread.Sleep(5000);
                string fileName = "HistoryLog-" + formattedTimeStamp + ".csv";
                string filePath = Path.Combine(path, fileName);
                this.Invoke((MethodInvoker)(() =>
                {
                    frmHistory.SaveHistorySnapshot(filePath);
                    frmHistory.Close();
                }));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Steps run in order: history, settings, parameters, then debug waveforms if the revision
        /// allows. Each step reports its own bool, and one failure does not stop the others.
        /// </summary>
        private void bwTakeSnapShot_DoWork(object sender, DoWorkEventArgs e)
        {
            //Take History, Setting, Parameter, and DxTrace snapshots
            List<string> input = e.Argument as List<string>;

            bool histSC = HistorySnapshot(input[0], input[1]);
            bool settingSC = (bool)Invoke(new Func<bool>(() => SettingsSnapShot(input[0], input[1])));
            Thread.Sleep(500); 
            bool eventSC = paramSnapshot(input[0], input[1]);

            // The formatted revision string is parsed as a SoftwareRevHierarchy name. Enum.Parse
            // throws when no name matches.
            string rev = PCLogic.getFormattedValue(data.ParamTable[ParamMap.DSP_SW_VER].Value, DataCategory.SoftwareRev);
            bool dxSC;
            // Revisions below V1_2_0 skip the debug-waveform capture and count it as success.
            if ((int)Enum.Parse(typeof(SoftwareRevHierarchy), rev) >= (int)SoftwareRevHierarchy.V1_2_0)
            {
                dxSC = (bool)Invoke(new Func<bool>(() => DxTraceSnapshot(input[0], input[1])));
            }
            else
            {
                dxSC = true;
            }

            // The result holds either the accumulated error lines or, if every step succeeded,
            // only the folder path.
            string result = string.Empty;

            if (!eventSC) { result += "Unable to take Snapshot of ParameterSheet. \n"; }
            if (!settingSC) { result += "Unable to take Snapshot of Setting Page. \n";}
            if (!dxSC) { result += "Unable to take Snapshot of Debug Waveforms. \n"; }
            if (!histSC) { result += "Unable to take Snaphot of History Log.\n"; }
            if (result == string.Empty) { result += input[0]; }
            e.Result = result;
        }

        private void bwTakeSnapShot_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Controls.Remove(ctrlSnapshot);
            ctrlSnapshot.Dispose();
            logic.WriteAccessKeys((int)AccessLevel.T1_Settings, 0);
            Thread.Sleep(10);
            logic.UnlockParameterAccess((int)AccessLevel.T1_Settings);
            if (e.Error != null)
            {
                MessageBox.Show("Error: " + e.Error.Message + ".", "Snapshot Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string result = (string)e.Result;

            // Errors are detected by the shared prefix "Unable to take Snap". That prefix matches
            // both the "Snapshot" and "Snaphot" spellings used in the worker's messages.
            if (result.Contains("Unable to take Snap"))
            {
                MessageBox.Show("Error: " + result + ".", "Snapshot Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            else
            {
                MessageBox.Show("Snapshots has been saved to: \n " + result + ". \n If requested, send folder to tech support for analysis.", "Snapshots completed!", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }

        #endregion

        /// <summary>
        /// The worker's bool result decides the next step in the completion handler.
        /// </summary>
        private void bwFirmwareUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            bool success = LoadBootLoaderWorker();
            e.Result = success;
        }

        private void bwFirmwareUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // True continues with loadBootloader for CurrentModel and detectedRev. False starts
            // the worker again while the save still runs or has just succeeded, so it repeats
            // until LoadBootLoaderWorker returns true; a failed or dropped save ends the wait.
            if ((bool)e.Result == true)
            {
                loadBootloader(CurrentModel, detectedRev);
            }
            else if (flagIsLoading || SaveSettingsUpdateFlag)
            {
                bwFirmwareUpdate.RunWorkerAsync();
            }
        }

        #region helpFunctions

        /// <summary>
        /// Checks that the file exists before launching. Process.Start opens the file with its
        /// associated application. Only the three exception types below are caught; any other
        /// propagates.
        /// </summary>
        private void openPDFFile(string pdfPath)
        {
            // Check if file exists first
            if (!File.Exists(pdfPath))
            {
                MessageBox.Show("PDF file not found at specified location.", "File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                Process.Start(pdfPath);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                MessageBox.Show("Error launching PDF viewer: " + ex.Message, "Launch Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.Security.SecurityException ex)
            {
                MessageBox.Show("Security error opening PDF file: " + ex.Message, "Security Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (UnauthorizedAccessException ex)
            {
                MessageBox.Show("Access denied to PDF file: " + ex.Message, "Access Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion
        private void pCBCalibrationProceduteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The procedure menu items each pass a fixed document path to openPDFFile, which
            // reports a missing file itself.
            string pdfPath = @"S:\Shop\_Documentation\Testing Procedures\31433 PQConnect PCB Calibration Procedure.pdf";
            openPDFFile(pdfPath); 
        }

        private void hGPWithPQConnectTestingProcedureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string pdfPath = @"S:\Shop\_Documentation\Testing Procedures\31434-HGPWithPQconnectTestingProcedure.pdf";
            openPDFFile(pdfPath);
        }

        private void pQConnectNonStandardVoltageUnitCalProcedureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string pdfPath = @"S:\Shop\_Documentation\Testing Procedures\32167 - PQconnect Non-Standard Voltage Procedure - RevB.pdf";
            openPDFFile(pdfPath);
        }

        private void automaticPQConnectPCBCalibrationProcedureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string pdfPath = @"S:\Shop\_Documentation\Testing Procedures\33107-AutomaticPQconnectPCBCalibrationProcedure RevA.pdf";
            openPDFFile(pdfPath);
        }

        /// <summary>
        /// Opens only when communication is not active and CheckIfMapmExists returns true.
        /// Otherwise the warning below is shown, or nothing happens when the check fails.
        /// </summary>
        private void automaticCalibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!data.IsCommActive())
            {

                if (CheckIfMapmExists())
                {
                    try
                    {
                        if (frmAutomaticFactoryCalibration == null || frmAutomaticFactoryCalibration.IsDisposed)
                        {
                            // The UseMAPM app setting chooses the bool passed to the calibration
                            // form's constructor. An existing open form is only brought to the
                            // front.
                            if (PassiveControllerInterface.Program.AppSettings.UseMAPM)
                            {
                                frmAutomaticFactoryCalibration = new AutomaticFactoryCalibration(data, logic, true);
                            }
                            else
                            {
                                frmAutomaticFactoryCalibration = new AutomaticFactoryCalibration(data, logic, false);
                            }

                            frmAutomaticFactoryCalibration.Show();
                        }

                    }
                    catch
                    {
                        if (PassiveControllerInterface.Program.AppSettings.UseMAPM)
                        {
                            frmAutomaticFactoryCalibration = new AutomaticFactoryCalibration(data, logic, true);
                        }
                        else
                        {
                            frmAutomaticFactoryCalibration = new AutomaticFactoryCalibration(data, logic, false);
                        }
                        frmAutomaticFactoryCalibration.Show();
                    }
                    finally
                    {
                        frmAutomaticFactoryCalibration.BringToFront();
                    }
                }
            }
            else
            {
                MessageBox.Show("Production Unit Calibration requires the user to not have a PQconnect board connect when starting. Please close and re-open the application and do not connect the PQconnect board when attempting to open the Calibration Screen.\n\n", "Cannot Open Calibration Screen ", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }

        }

        #region 2/3 Debug Option
        private void mtsiReset_Click(object sender, EventArgs e)
        {
            // The confirmation defaults to Cancel. OK queues the command value 42 to the user
            // command request parameter.
            if (MessageBox.Show("PQconnect will restart. Any unsaved settings will be lost.", "Reset?", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, 42);
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer components container when disposing, then lets the base Form
        /// release the rest.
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
