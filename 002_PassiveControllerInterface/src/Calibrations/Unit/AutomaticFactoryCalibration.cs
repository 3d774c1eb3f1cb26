/*
 * Shows either the calibration steps screen or the part search in one shared docked panel and
 * resizes the window to sit below a reserved top strip of MAPM_SIZE pixels. ConnectPQconnect links
 * the steps screen to the board and routes its polling service's close request into the same
 * shutdown path as a user close. Closing takes two passes: the first cancels, awaits driver and
 * polling shutdown, stops the launcher, unhooks itself and calls Close again. A snapshot saves a
 * window image on the UI thread and then runs a BackgroundWorker for waveform capture, whose
 * result string picks the completion message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Threading.Tasks;
using System.Windows.Forms;
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerLogic;
using ParameterManager;
using PassiveControllerInterface.Calibrations.Unit.Elements;
using static System.Net.Mime.MediaTypeNames;

namespace PassiveControllerInterface.Calibrations.Unit
{
    public partial class AutomaticFactoryCalibration : Form
    {

        /// <summary>
        /// Its pollingService, webpage and _mapmHost are torn down on close, and its controller
        /// supplies the data and logic for waveforms and snapshots.
        /// </summary>
        public FactoryCalibrationStepsScreen Process;
        FilterPartSearch filterPartSearch;
        /// <summary>
        /// Loading toast shown during a snapshot; removed by the completion handler, or straight
        /// away when the worker is busy.
        /// </summary>
        private LoadingToast ctrlSnapshot;
        /// <summary>
        /// Kept so repeated clicks reuse an open waveform window; it is recreated only when null or
        /// disposed.
        /// </summary>
        private DebugWaveform formDebugWaveform;
        /// <summary>
        /// Set only by ConnectPQconnect and never cleared; gates the waveform and snapshot buttons.
        /// </summary>
        bool PQconnectConnected;
        /// <summary>
        /// Pixel height reserved at the top of the working area; both sizing methods place the
        /// window just below it.
        /// </summary>
        private int MAPM_SIZE = 300; 
        public AutomaticFactoryCalibration(PCData data, PCLogic logic, bool runMapm = true)
        {
            InitializeComponent();

            // With runMapm false the reserve is 0, so the window starts at the top and takes the
            // full working height.
            if (runMapm == false)
            {
                this.MAPM_SIZE = 0;
            }
            else
            { 
                this.MAPM_SIZE = 300;
            }

            Process = new FactoryCalibrationStepsScreen(runMapm);
            filterPartSearch = new FilterPartSearch();

            // Ensure the new FactoryCalibrationStepsScreen is added to the form
            pnlMainDocked.Controls.Add(Process);
            Process.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Process.BackColor = System.Drawing.Color.White;
            Process.Dock = DockStyle.Fill;
            Process.Font = new System.Drawing.Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Process.Location = new System.Drawing.Point(0, 0);
            Process.Name = "factoryCalibrationStepsScreen1";
            Process.Size = new System.Drawing.Size(1338, 770);
            Process.TabIndex = 0;
            Process.Visible = true;

            // Ensure filterPartSearch is also added to the form
            pnlMainDocked.Controls.Add(filterPartSearch);
            filterPartSearch.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            filterPartSearch.BackColor = System.Drawing.Color.White;
            filterPartSearch.Dock = DockStyle.Fill;
            filterPartSearch.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            filterPartSearch.Location = new System.Drawing.Point(0, 0);
            filterPartSearch.Name = "filterPartSearch";
            filterPartSearch.TabIndex = 1;
            filterPartSearch.Visible = false;

            // Must follow the MAPM_SIZE assignment above, because the sizing reads it.
            SetFormToLeftHalf();
            this.KeyPreview = true; // Ensure the form receives key events before controls
            this.KeyDown += MainForm_KeyDown;
            PQconnectConnected = false;
        }

        public void ConnectPQconnect(PCData data, PCLogic logic)
        {
            this.Process.ConnectPQconnect(data, logic);
            this.PQconnectConnected = true;
            // Invoking the closing handler directly, with a null sender and Cancel false, runs the
            // same two-pass shutdown as a user close.
            this.Process.pollingService.CloseForm += async (s, e) =>
            {
                Console.WriteLine($"[CloseForm] Requested close at {DateTime.Now}");

                if (this.InvokeRequired) // safe cross-thread call
                {
                    await this.InvokeAsync(async () =>
                    {
                        AutomaticFactoryCalibration_FormClosing(null, new FormClosingEventArgs(CloseReason.UserClosing, false));
                    });
                }
                else
                {
                    AutomaticFactoryCalibration_FormClosing(null, new FormClosingEventArgs(CloseReason.UserClosing, false));
                }
            };
        }

        /// <summary>
        /// Despite its name, this button shows the part search and widens the window to the full
        /// working width.
        /// </summary>
        private void btnDebugWindow_Click(object sender, EventArgs e)
        {
            Process.Visible = false;
            filterPartSearch.Visible = true;
            SetFormToLargeScreen();
        }

        /// <summary>
        /// Returns to the calibration steps view at 80% width.
        /// </summary>
        private void btnReport_Click(object sender, EventArgs e)
        {
            Process.Visible = true;
            filterPartSearch.Visible = false;
            SetFormToLeftHalf();
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // W and S zoom only when the part search is the active control and a part is loaded;
            // in every other case the key passes on untouched.
            if (this.ActiveControl is FilterPartSearch focusedForm)
            {
                if (focusedForm.PartLoaded)
                {
                    if (e.KeyCode == Keys.W)
                    {
                        focusedForm.ZoomIn();
                    }
                    else if (e.KeyCode == Keys.S)
                    {
                        focusedForm.ZoomOut();
                    }
                }
                
            }
        }

        private void SetFormToLargeScreen()
        {
            var screen = Screen.PrimaryScreen.WorkingArea;

            int width = screen.Width;
            // Example: a working area of 1920x1040 with MAPM_SIZE 300 gives 1920x740 at (0,300);
            // with 0 it gives 1920x1040 at (0,0).
            int height = screen.Height - MAPM_SIZE;

            this.StartPosition = FormStartPosition.Manual;
            this.Size = new Size(width, height);
            this.Location = new Point(0, MAPM_SIZE);
        }

        private void SetFormToLeftHalf()
        {
            // Make this form take up the left part of the screen
            var screen = Screen.PrimaryScreen.WorkingArea; // workable area
            // Multiplying before dividing keeps integer precision: 1920 * 8 / 10 = 1536.
            int width = screen.Width * 8 / 10;  // 80% of the screen's width
            int height = screen.Height - MAPM_SIZE;       // Working area height below the MAPM area

            // Set the form size and position
            this.StartPosition = FormStartPosition.Manual;
            this.Size = new Size(width, height);
            this.Location = new Point(0, MAPM_SIZE); // Start at the left edge, below the MAPM area
        }

        public async Task ClosingTaskAndDriverAsync()
        {
            if (Process != null)
            {
                // The driver is closed before polling stops; only the polling stop is guarded, and
                // its failure is logged so the close can continue.
                Process.webpage.CloseDriver();
                try
                {
                    await Process.pollingService.StopPollingAsync();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                }
            }
        }

        /// <summary>
        /// The first pass cancels the close and does the async cleanup; the second pass, after
        /// unhooking, lets the window actually close.
        /// </summary>
        private async void AutomaticFactoryCalibration_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling first keeps the form alive while the awaits below finish.
            e.Cancel = true;

            await ClosingTaskAndDriverAsync();

            try
            {
                // Failures while stopping the host or the launcher are only logged, so the window
                // still closes.
                Process._mapmHost.Stop();
                Process._mapmHost.Dispose();
                MAPM.MapmLauncher.KillLauncher();
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.ToString());
            }
            // Without unhooking, the Close below would re-enter this handler, cancel again and
            // never finish.
            this.FormClosing -= AutomaticFactoryCalibration_FormClosing;
            this.Close();
            
        }

        private void btnDebugWaveforms_Click(object sender, EventArgs e)
        {
            if (!PQconnectConnected)
            {
                MessageBox.Show("Requires a PQconnect board to be connected.");
                return;
            }

            try
            {
                // An open waveform window is reused. If the check or the creation throws, the
                // catch builds a fresh one, and finally raises whichever window exists.
                if (formDebugWaveform == null || formDebugWaveform.IsDisposed)
                {
                    formDebugWaveform = new DebugWaveform(Process.controller.data, Process.controller.logic);
                    formDebugWaveform.Show();
                }
            }
            catch
            {
                formDebugWaveform = new DebugWaveform(Process.controller.data, Process.controller.logic);
                formDebugWaveform.Show();
            }
            finally
            {
                formDebugWaveform.BringToFront();
            }
        }

        /// <summary>
        /// Runs after DoWork; the result is either error text or the snapshot folder path, and the
        /// toast is removed before the message box opens.
        /// </summary>
        private void bwTakeSnapShot_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Controls.Remove(ctrlSnapshot);
            ctrlSnapshot.Dispose();
            if (e.Error != null)
            {
                MessageBox.Show("Error: " + e.Error.Message + ".", "Snapshot Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            var resultString = (String)e.Result;
            // Failure is detected by matching the exact text DoWork appends, so the two strings
            // must stay in step.
            if (resultString.Contains("Unable to take Snapshot"))
            {
                MessageBox.Show("Error: " + resultString + ".", "Snapshot Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show("Snapshots has been saved to: \n " + resultString + ". \n If requested, send folder to tech support for analysis.", "Snapshots completed!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private async void btnScreenshot_Click(object sender, EventArgs e)
        {
            if (PQconnectConnected)
            {
                // The awaited string from LogCalFile becomes the base folder under which the
                // timestamped snapshot folder is made.
                TakeSnapShot(await Process.LogCalFile(false));
                
            }
            else
            {
                MessageBox.Show("Requires a PQconnect board to be connected.");
            }
        }

        private bool DxTraceSnapshot(string path, string formattedTimeStamp)
        {            
            // Below access level 1 nothing is captured and false is returned, which DoWork reports
            // as a failed waveform snapshot.
            if (Process.controller.data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value >= 1)
            {
                // Reuses the button handler to open or raise the waveform window, then captures
                // into the snapshot folder and closes it.
                this.Invoke((MethodInvoker)(() =>
                {
                    btnDebugWaveforms_Click(new Object(), new EventArgs());
                    formDebugWaveform.SelectAndScreenshotChannels(path, formattedTimeStamp);
                    formDebugWaveform.Close();
                }));
                return true;
            }
            return false;
        }

        private void bwTakeSnapShot_DoWork(object sender, DoWorkEventArgs e)
        {
            //appends different data based on PQC's software version to resulting snapshot folder
            List<string> pathAndFormattedTimeStamp = e.Argument as List<string>;
            // The formatted version string is parsed as a SoftwareRevHierarchy member name;
            // versions below PRIMARY_33 skip waveform capture and count as success.
            String rev = PCLogic.getFormattedValue((double)Process.controller.data.ParamTable[ParamMap.DSP_SW_VER].Value, DataCategory.SW_SLOT);
            bool successful;
            if ((SoftwareRevHierarchy)Enum.Parse(typeof(SoftwareRevHierarchy), rev) >= SoftwareRevHierarchy.PRIMARY_33)
            {

                successful = DxTraceSnapshot(pathAndFormattedTimeStamp[0], pathAndFormattedTimeStamp[1]);
            }
            else
            {
                successful = true;
            }
            var resultString = string.Empty;
                
            if (successful == false)
            {
                resultString += "Unable to take Snapshot of Debug Waveforms. \n";
            }

            // The folder path is returned only when no error text was added.
            if (resultString == string.Empty)
            {
                resultString += pathAndFormattedTimeStamp[0];
            }

            e.Result = resultString;
        }

        private void TakeSnapShot(string selectedPath)
        {
            //makes new directory
            DateTime now = DateTime.Now;
            // Year-month-day-hour-minute-second with no separators, so folder names sort by time
            // and differ for each second.
            string formattedTimeStamp = now.ToString("yyyyMMdd-HHmmss");
            string subDirectory = Path.Combine(selectedPath, "UnitCalibration PQConnect Snapshot " + formattedTimeStamp);
            Directory.CreateDirectory(subDirectory);
            // The dashboard image and waveform files all go into this new subfolder.
            selectedPath = subDirectory;

            string loadingMessage = $"Taking snapshots of PQ Connect state...\nPlease do not touch until complete.";
            ctrlSnapshot = new LoadingToast(loadingMessage);
            Controls.Add(ctrlSnapshot);
            // Example: a 1394-wide form and a 400-wide toast give X = 497; a toast wider than the
            // form gives a negative value, clamped to 0.
            int CenterX = (Width - ctrlSnapshot.Width) / 2;
            int CenterY = (Height - ctrlSnapshot.Height) / 2;
            ctrlSnapshot.Location = new Point(Math.Max(CenterX, 0), Math.Max(CenterY, 0));
            ctrlSnapshot.Visible = true;
            ctrlSnapshot.BringToFront();

            //starts the background worker bwTakeSnapShot
            if (!bwTakeSnapShot.IsBusy)
            {
                //image dependent on visibility
                DashboardSnapShot(selectedPath, formattedTimeStamp);

                // Blocks the UI thread for two seconds between the dashboard image and the worker
                // start; the window handles no messages meanwhile.
                System.Threading.Thread.Sleep(2000);
                //Debug Waveforms
                List<String> pathAndFormattedTimeStamp = new List<String>();
                pathAndFormattedTimeStamp.Add(selectedPath);
                pathAndFormattedTimeStamp.Add(formattedTimeStamp);
                bwTakeSnapShot.RunWorkerAsync(pathAndFormattedTimeStamp);
            }
            else
            {
                // When the worker is busy, no capture is made, but the empty timestamped folder
                // made above stays on disk.
                Controls.Remove(ctrlSnapshot);
            }
        }

        /// <summary>
        /// Draws the whole window as it looks now, including the toast that TakeSnapShot already
        /// brought to the front.
        /// </summary>
        private bool DashboardSnapShot(String path, String foramttedTimeStamp)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            try
            {
                var FilePath = Path.Combine(path, "UnitCalibrationImage-" + foramttedTimeStamp + ".png");
                // The bitmap uses the form's outer Width and Height, so the border and title area
                // are included in the size.
                using (Bitmap bmp = new Bitmap(this.Width, this.Height))
                {
                    this.DrawToBitmap(bmp, new Rectangle(System.Drawing.Point.Empty, bmp.Size));
                    bmp.Save(FilePath, System.Drawing.Imaging.ImageFormat.Png);
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }
        }
    }
}
