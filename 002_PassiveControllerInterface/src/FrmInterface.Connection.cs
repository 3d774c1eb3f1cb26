/*
 * Drives the main window of a serial service tool. A BackgroundWorker polls the controller in a
 * loop. Its completion handler, on the UI thread, refreshes the display. It tears down and
 * rebuilds the connection when communication expires, the firmware revision is unsupported or an
 * update is running, and then restarts the worker unless the cycle was cancelled. The data and
 * logic objects are always replaced together. The settings window is the only child window
 * repointed to the new pair. A gate object lets other code pause the UI side of the loop. Other
 * handlers reset fields and charts, export a chart as PNG or CSV, track the shown tab, open
 * single-instance child windows and hand off to an external firmware updater.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Collections.Concurrent;
using PassiveControllerData;
using PassiveControllerLogic;
using PassiveControllerEntities;
using PassiveControllerInterface.Scope;
using PicoScope;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

namespace PassiveControllerInterface
{
    using static WaveformTypes;
    public partial class FrmInterface : Form
    {
        /// <summary>
        /// Binds every series to a single point at zero rather than emptying it, so each chart
        /// keeps one point per series. Waveform series bind X and Y; spectrum series bind only Y
        /// and take the point index as X. Every chart gets X from 0 to 25. Voltage waveforms get Y
        /// from -20 to 20, spectra get 0 to 100 with a tick every 50, and current waveforms get a
        /// symmetric range.
        /// </summary>
        void cleanCharts()
        {
            chartLineVoltageWaveform.Series["LVW Phase A"].Points.DataBindXY(new int[1], new int[1]);
            chartLineVoltageWaveform.Series["LVW Phase B"].Points.DataBindXY(new int[1], new int[1]);
            chartLineVoltageWaveform.Series["LVW Phase C"].Points.DataBindXY(new int[1], new int[1]);
            chartLineVoltageSpectrum.Series["LVS Phase A"].Points.DataBindY(new int[1]);
            chartLineVoltageSpectrum.Series["LVS Phase B"].Points.DataBindY(new int[1]);
            chartLineVoltageSpectrum.Series["LVS Phase C"].Points.DataBindY(new int[1]);
            chartLineVoltageWaveform.ChartAreas[0].AxisX.Maximum = 25;
            chartLineVoltageWaveform.ChartAreas[0].AxisX.Minimum = 0;
            chartLineVoltageWaveform.ChartAreas[0].AxisY.Maximum = 20;
            chartLineVoltageWaveform.ChartAreas[0].AxisY.Minimum = -20;

            chartLineVoltageSpectrum.ChartAreas[0].AxisX.Maximum = 25;
            chartLineVoltageSpectrum.ChartAreas[0].AxisX.Minimum = 0;
            chartLineVoltageSpectrum.ChartAreas[0].AxisY.Maximum = 100;
            chartLineVoltageSpectrum.ChartAreas[0].AxisY.Minimum = 0;
            chartLineVoltageSpectrum.ChartAreas[0].AxisY.Interval = 50;

            chartLineCurrentWaveform.Series["LCW Phase A"].Points.DataBindXY(new int[1], new int[1]);
            chartLineCurrentWaveform.Series["LCW Phase B"].Points.DataBindXY(new int[1], new int[1]);
            chartLineCurrentWaveform.Series["LCW Phase C"].Points.DataBindXY(new int[1], new int[1]);
            chartLineCurrentSpectrum.Series["LCS Phase A"].Points.DataBindY(new int[1]);
            chartLineCurrentSpectrum.Series["LCS Phase B"].Points.DataBindY(new int[1]);
            chartLineCurrentSpectrum.Series["LCS Phase C"].Points.DataBindY(new int[1]);
            chartLineCurrentWaveform.ChartAreas[0].AxisX.Maximum = 25;
            chartLineCurrentWaveform.ChartAreas[0].AxisX.Minimum = 0;
            // The current waveform range comes from waveformCurrentMinMax when the reset runs. A
            // value of 30, for example, gives Y from -30 to 30 on both line and load current
            // charts.
            chartLineCurrentWaveform.ChartAreas[0].AxisY.Maximum = waveformCurrentMinMax;
            chartLineCurrentWaveform.ChartAreas[0].AxisY.Minimum = -waveformCurrentMinMax;

            chartLineCurrentSpectrum.ChartAreas[0].AxisX.Maximum = 25;
            chartLineCurrentSpectrum.ChartAreas[0].AxisX.Minimum = 0;
            chartLineCurrentSpectrum.ChartAreas[0].AxisY.Maximum = 100;
            chartLineCurrentSpectrum.ChartAreas[0].AxisY.Minimum = 0;
            chartLineCurrentSpectrum.ChartAreas[0].AxisY.Interval = 50;

            chartLoadVoltageWaveform.Series["DVW Phase A"].Points.DataBindXY(new int[1], new int[1]);
            chartLoadVoltageWaveform.Series["DVW Phase B"].Points.DataBindXY(new int[1], new int[1]);
            chartLoadVoltageWaveform.Series["DVW Phase C"].Points.DataBindXY(new int[1], new int[1]);
            chartLoadVoltageSpectrum.Series["DVS Phase A"].Points.DataBindY(new int[1]);
            chartLoadVoltageSpectrum.Series["DVS Phase B"].Points.DataBindY(new int[1]);
            chartLoadVoltageSpectrum.Series["DVS Phase C"].Points.DataBindY(new int[1]);
            chartLoadVoltageWaveform.ChartAreas[0].AxisX.Maximum = 25;
            chartLoadVoltageWaveform.ChartAreas[0].AxisX.Minimum = 0;
            chartLoadVoltageWaveform.ChartAreas[0].AxisY.Maximum = 20;
            chartLoadVoltageWaveform.ChartAreas[0].AxisY.Minimum = -20;

            chartLoadVoltageSpectrum.ChartAreas[0].AxisX.Maximum = 25;
            chartLoadVoltageSpectrum.ChartAreas[0].AxisX.Minimum = 0;
            chartLoadVoltageSpectrum.ChartAreas[0].AxisY.Maximum = 100;
            chartLoadVoltageSpectrum.ChartAreas[0].AxisY.Minimum = 0;
            chartLoadVoltageSpectrum.ChartAreas[0].AxisY.Interval = 50;

            chartLoadCurrentWaveform.Series["DCW Phase A"].Points.DataBindXY(new int[1], new int[1]);
            chartLoadCurrentWaveform.Series["DCW Phase B"].Points.DataBindXY(new int[1], new int[1]);
            chartLoadCurrentWaveform.Series["DCW Phase C"].Points.DataBindXY(new int[1], new int[1]);
            chartLoadCurrentSpectrum.Series["DCS Phase A"].Points.DataBindY(new int[1]);
            chartLoadCurrentSpectrum.Series["DCS Phase B"].Points.DataBindY(new int[1]);
            chartLoadCurrentSpectrum.Series["DCS Phase C"].Points.DataBindY(new int[1]);
            chartLoadCurrentWaveform.ChartAreas[0].AxisX.Maximum = 25;
            chartLoadCurrentWaveform.ChartAreas[0].AxisX.Minimum = 0;
            chartLoadCurrentWaveform.ChartAreas[0].AxisY.Maximum = waveformCurrentMinMax;
            chartLoadCurrentWaveform.ChartAreas[0].AxisY.Minimum = -waveformCurrentMinMax;

            chartLoadCurrentSpectrum.ChartAreas[0].AxisX.Maximum = 25;
            chartLoadCurrentSpectrum.ChartAreas[0].AxisX.Minimum = 0;
            chartLoadCurrentSpectrum.ChartAreas[0].AxisY.Maximum = 100;
            chartLoadCurrentSpectrum.ChartAreas[0].AxisY.Minimum = 0;
            chartLoadCurrentSpectrum.ChartAreas[0].AxisY.Interval = 50;
        }
        /// <summary>
        /// Returns the window to its disconnected state. It empties the port list and portNames,
        /// blanks every measurement box, removes the fault tiles, hides the update icon and resets
        /// the charts. Setting flagIsUIClean last tells the completion handler that the reset is
        /// done. The handler then skips further resets until communication becomes active again.
        /// </summary>
        void cleanForm()
        {
            cbxPorts.Items.Clear();
            cbxPorts.Text = "";
            portNames = new string[0];
            //Line values
            txtVALN.Text = "";
            txtVBLN.Text = "";
            txtVCLN.Text = "";
            txtIALN.Text = "";
            txtIBLN.Text = "";
            txtICLN.Text = "";
            txtVAthdLN.Text = "";
            txtVBthdLN.Text = "";
            txtVCthdLN.Text = "";
            txtIALN.Text = "";
            txtIBLN.Text = "";
            txtICLN.Text = "";            
            txtIAthdLN.Text = "";
            txtIBthdLN.Text = "";
            txtICthdLN.Text = "";
            //Load Values 
            txtVALD.Text = "";
            txtVBLD.Text = "";
            txtVCLD.Text = "";
            txtVAthdLD.Text = "";
            txtVBthdLD.Text = "";
            txtVCthdLD.Text = "";
            txtIALD.Text = "";
            txtIBLD.Text = "";
            txtICLD.Text = "";
            txtIAthdLD.Text = "";
            txtIBthdLD.Text = "";
            txtICthdLD.Text = "";

            txtLineVol.Text = "";
            txtLineFreq.Text = "";
            txtLineRot.Text = "";
            txtTemp.Text = "";
            txtPAppLoad.Text = "";
            txtPRealLoad.Text = "";
            txtPReacLoad.Text = "";
            txtPFLoad.Text = "";

            flwFaults.Controls.Clear();
            // Forgetting the last fault code goes together with clearing the fault panel, so the
            // stored code and the shown tiles stay in step.
            oldFaultCode = null;
            txtRevision.Text = "";

            picUpdateIcon.Visible = false;

            cleanCharts();
            flagIsUIClean = true;
        }

        /// <summary>
        /// Runs one poll cycle on the worker thread. With continuous update checked it fetches
        /// waveforms. Once the parameter table holds the DSP software version, it asks the logic to
        /// switch tables by revision. A failed switch latches flagBadSoftwareRev for the UI thread
        /// to report. The sleep at the end paces the loop, because the completion handler starts
        /// the next cycle at once; an updateInterval of 500 gives at most about two cycles a
        /// second.
        /// </summary>
        private void bwUpdateTimer_DoWork(object sender, DoWorkEventArgs e)
        {
            // Setting e.Cancel makes the completion handler see Cancelled, which is the only way
            // the restart at its end is skipped.
            if (bwUpdateTimer.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                if (cbxContUpdate.Checked)
                {
                    logic.fetchWaveforms();
                }
                if (data.ParamTable.Contains(ParameterManager.ParamMap.DSP_SW_VER))
                {
                    bool res = logic.UpdateTableFromRev();
                    // The flag is only ever set here. It is cleared on the UI thread once the
                    // message has been shown.
                    if (!res && !flagBadSoftwareRev)
                    {
                        flagBadSoftwareRev = true;
                    }
                }
                
                Thread.Sleep(updateInterval);
            }            
        }

        /// <summary>
        /// Runs on the UI thread after every poll cycle and forms the loop by restarting the worker
        /// at its end. All UI work is inside a successful backgroundLoopGate.Enter(). When Enter
        /// refuses, for example while SuspendBackgroundProcess holds the gate, the cycle skips its
        /// UI work and goes straight to the restart.
        /// </summary>
        private void bwUpdateTimer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (backgroundLoopGate.Enter())
            {
                updateGUI();
                if (!flagIsUIClean)
                {
                    // This reset runs only while the UI is not already clean, so a lost link is
                    // torn down once rather than on every cycle. Expired communication, an
                    // unsupported revision or a running firmware update all trigger it.
                    if (data.IsCommExpired() || flagBadSoftwareRev || PassiveControllerEntities.UpdateInProgressFlag.flag)
                    {
                        if (flagBadSoftwareRev)
                        {
                            MessageBox.Show("The PQ Connect software needs to be updated before it can communicate with the detected device. Please run the latest version of the PQvision installer.", "Something went wrong", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            flagBadSoftwareRev = false;
                        }
                        // The old data object is terminated before being replaced, and the new
                        // logic is built on the new data. The settings window holds its own
                        // references, so it gets both new objects. Other open child windows keep
                        // the objects they were built with.
                        data.Terminate();
                        data = new PCData();
                        logic = new PCLogic(data);
                        if (frmSettings != null)
                        {
                            frmSettings.logic = logic;
                            frmSettings.data = data;
                        }

                        cleanForm();
                    }
                }

                // Clearing flagIsUIClean only once communication is active re-arms the reset above
                // for the next loss of link.
                if (data.IsCommActive())
                {
                    flagIsUIClean = false;
                }

                // Polls the calibration selection panel every cycle while it exists. In scope
                // mode, the calibration form opens only after the panel's state machine reaches
                // Done with a captured device of the one device type checked, and it takes the
                // state machine's scope logic. In board mode the form opens at once.
                if ((PCBCalibrationSelection != null) && (PCBCalibrationSelection.IsDisposed == false))
                {
                    if (PCBCalibrationSelection.PcbSelection == PicoScope.PCBcalibrationOptions.scope)
                    {
                        if ((PCBCalibrationSelection != null) && PCBCalibrationSelection.IsDisposed == false)
                        {
                            var state = PCBCalibrationSelection.StateMachine.CurrentState();
                            if (state == Scope.ConnectedPicoScopeStateMachine.State.Done)
                            {
                                if (PCBCalibrationSelection.StateMachine.capturedDevice.deviceType == PicoScope.DeviceOptions.PQ3915)
                                {
                                    scopeLogic = PCBCalibrationSelection.StateMachine.scopeLogic;
                                    ShowFrmPCBCalibration(PCBCalibrationSelection.StateMachine.capturedDevice);
                                }
                            }
                        }
                    }
                    else if (PCBCalibrationSelection.PcbSelection == PicoScope.PCBcalibrationOptions.pbcMode)
                    {
                        ShowFrmPCBCalibration();
                    }

                    // Disposing the panel makes the null and IsDisposed check above false, which
                    // ends this polling. ShowFrmPCBCalibration disposes it as well.
                    if (PCBCalibrationSelection.Terminate)
                    {
                        PCBCalibrationSelection.Dispose();
                    }
                }

                // Exit sits inside the if, so it is called only after an Enter that succeeded.
                backgroundLoopGate.Exit();
            }
            
            // Only Cancelled is checked. A cycle that skipped its UI work, or whose DoWork ended
            // in an exception, still starts the next one.
            if (!e.Cancelled)
            {
                bwUpdateTimer.RunWorkerAsync();
                return;
            }

        }

        /// <summary>
        /// Pauses work in two places: the data layer's background process, and the UI-side gate
        /// that makes completion cycles skip their work. The gate is locked only when it is not
        /// already locked, so a second call does not lock it again.
        /// </summary>
        public void SuspendBackgroundProcess()
        {
            data.SuspendBackgroundProcess();
            if (!backgroundLoopGate.IsLocked)
            {
                backgroundLoopGate.Lock();
            }        
        }

        /// <summary>
        /// If the gate is not locked, this returns without resuming the data layer. Otherwise it
        /// unlocks until the gate reports unlocked, undoing any number of earlier locks, and then
        /// resumes the data layer.
        /// </summary>
        public void ReleaseBackgroundProcess()
        {
            if (!backgroundLoopGate.IsLocked) return;
            while (backgroundLoopGate.IsLocked) { backgroundLoopGate.Unlock(); }
            data.ReleaseBackgroundProcess();
        }

        /// <summary>
        /// A port change is refused, with a message, while the update flag is set. Otherwise a
        /// non-empty selection is passed to the data layer and ConnectOnce is set.
        /// </summary>
        private void cbxPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PassiveControllerEntities.UpdateInProgressFlag.flag == true)
            {
                MessageBox.Show("Software update in progress - await completion.");                
                return;
            }

            if (cbxPorts.SelectedItem != null && cbxPorts.SelectedItem.ToString() != "")
            {
                data.SetPort(cbxPorts.SelectedItem.ToString());
                ConnectOnce = true;
                return;
            }
        }

        /// <summary>
        /// The chosen tab decides which waveform type the export handlers put at the start of the
        /// file name. An index outside 0 to 3 leaves currentDisplay as it was.
        /// </summary>
        private void tbcGraphs_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tbcGraphs.SelectedIndex)
            {
                case 0:
                    currentDisplay = LineVoltage;
                    break;
                case 1:
                    currentDisplay = LineCurrent;
                    break;
                case 2:
                    currentDisplay = LoadVoltage;
                    break;
                case 3:
                    currentDisplay = LoadCurrent;
                    break;
            }
        }

        /// <summary>
        /// Finds the chart by walking from the clicked menu item to its owner strip and then to the
        /// strip's SourceControl. The suggested name joins the display type and the chart's first
        /// title, such as Line_Current- followed by the title. A failure anywhere, including a
        /// chart with no title or a failed save, ends in the same error message.
        /// </summary>
        private void tsmiSave_Click(object sender, EventArgs e)
        {
            try
            {
                var senderItem = sender as ToolStripMenuItem;
                var senderContextMenuStrip = senderItem.Owner as ContextMenuStrip;
                var chart = senderContextMenuStrip.SourceControl as Chart;

                string fileName = currentDisplay.ToString() + "-" + chart.Titles[0].Text;

                sfdChartSave.Filter = "Png Image (.png)|*.png";
                sfdChartSave.FileName = fileName;
                if (sfdChartSave.ShowDialog() == DialogResult.OK)
                {
                    chart.SaveImage(sfdChartSave.FileName, ChartImageFormat.Png);
                }
            }
            catch
            {
                MessageBox.Show("Could not save image.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Builds the CSV text in memory. The first line is the chart title and the second is a
        /// header of Time(ms) followed by one column per series. Then comes one row per point of
        /// the first series. The dialog, file name and error handling are the same as for the image
        /// export.
        /// </summary>
        private void tsmiSaveData_Click(object sender, EventArgs e)
        {
            try
            {
                var senderItem = sender as ToolStripMenuItem;
                var senderContextMenuStrip = senderItem.Owner as ContextMenuStrip;
                var chart = senderContextMenuStrip.SourceControl as Chart;

                string fileName = currentDisplay.ToString() + "-" + chart.Titles[0].Text;

                sfdChartSave.Filter = "CSV UTF-8|*.csv";
                sfdChartSave.FileName = fileName;
                if (sfdChartSave.ShowDialog() == DialogResult.OK)
                {
                    string saveString = chart.Titles[0].Text + "\r\nTime(ms),";
                    foreach (var series in chart.Series)
                    {
                        // Dropping the first four characters turns a name such as "LVW Phase A"
                        // into "Phase A". A name shorter than four characters throws and ends in
                        // the catch.
                        saveString += series.Name.Substring(4) + ",";
                    }
                    saveString += "\r\n";

                    // The row count comes from the first series. The first cell is the point index
                    // on charts whose Name contains "Spectrum", and the first series' X value on
                    // the others.
                    for (int index = 0; index < chart.Series[0].Points.Count; index++)
                    {
                        if (chart.Name.Contains("Spectrum"))
                        {
                            saveString += index;
                        }
                        else
                        {
                            saveString += chart.Series[0].Points[index].XValue;
                        }

                        foreach (var series in chart.Series)
                        {
                            // A series with fewer points than the first series adds no cell to the
                            // rows it lacks.
                            if (index < series.Points.Count)
                            {
                                    saveString += "," + series.Points[index].YValues[0];
                            }                            
                        }
                        saveString += "\r\n";

                    }

                    // Encoding.UTF8 writes a byte-order mark at the start of the file.
                    File.WriteAllText(sfdChartSave.FileName, saveString, System.Text.Encoding.UTF8);
                }
            }
            catch(Exception ex)
            {
                // The exception details go only to the console; the user sees the generic message.
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                MessageBox.Show("Could not save spreadsheet.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Checked means the board supplies the spectrum, so the local FFT is off. Unchecked turns
        /// the local FFT on.
        /// </summary>
        private void cbxFFTFromBoard_CheckedChanged(object sender, EventArgs e)
        {
            logic.doLocalFFT = !cbxFFTFromBoard.Checked;
        }

        /// <summary>
        /// Reuses the selection panel unless it is null or disposed. It adds the panel to this
        /// form, raises it above the other controls and centres it using integer division. For
        /// example, a form width of 800 and a panel width of 300 give x = 250. A panel width of 900
        /// gives -50, which Math.Max clamps to 0, so an oversized panel sits at the top-left edge.
        /// </summary>
        private void ShowPCBCalibrationSelection()
        {
            try
            {
                if (PCBCalibrationSelection == null || PCBCalibrationSelection.IsDisposed)
                {
                    PCBCalibrationSelection = new PCBCalibrationSelection();
                }
            }
            catch
            {
                PCBCalibrationSelection = new PCBCalibrationSelection();
            }

            Controls.Add(PCBCalibrationSelection);
            PCBCalibrationSelection.BringToFront();
            int x_centered = (this.Width - PCBCalibrationSelection.Width) / 2;
            int y_centered = (this.Height - PCBCalibrationSelection.Height) / 2;

            PCBCalibrationSelection.Location = new Point(Math.Max(x_centered,0), Math.Max(y_centered,0));
            PCBCalibrationSelection.Visible = true;
        }

        /// <summary>
        /// Opens at most one calibration form. It passes the panel's selection, scopeLogic and the
        /// captured device, which is the default value when called for board mode. If the form is
        /// already open it is only brought forward. The selection panel is disposed in every case,
        /// which stops the completion handler from calling here again for the same selection.
        /// </summary>
        public void ShowFrmPCBCalibration(CapturedDevice device = default)
        {
            try
            {
                if (frmPCBCalibration == null || frmPCBCalibration.IsDisposed)
                {
                    // The selection panel must exist at this point, since its PcbSelection is read
                    // for the constructor.
                    frmPCBCalibration = new PCBCalibration(data, logic, PCBCalibrationSelection.PcbSelection, scopeLogic, device);
                    frmPCBCalibration.Show();
                }
            }
            catch
            {
                frmPCBCalibration = new PCBCalibration(data, logic, PCBCalibrationSelection.PcbSelection, scopeLogic, device);
                frmPCBCalibration.Show();
            }
            finally
            {
                if (frmPCBCalibration != null && !frmPCBCalibration.IsDisposed)
                {
                    frmPCBCalibration.BringToFront();
                }
            }
            PCBCalibrationSelection.Dispose();
        }
        /// <summary>
        /// Acts only while communication is active. It joins baud, parity as an integer, slave ID,
        /// port name, model and version with '#', for example 9600#0#1#COM3#Kit# followed by the
        /// version. It then terminates the connection and replaces data and logic. Background work
        /// is suspended on the new objects before the external updater starts with that string, and
        /// finally this window closes.
        /// </summary>
        private void loadBootloader(string model, SoftwareRevUpdateHierarchy softwareRev)
        {
            if (data.IsCommActive())
            {
                var version = softwareRev.ToString();
                string arguments = string.Format
                    (
                    "{0}#{1}#{2}#{3}#{4}#{5}",
                    data.baud.ToString(),
                    ((int)data.parity).ToString(),
                    data.modbusSlaveID.ToString(),
                    data.portSelected,
                    model.ToString(),
                    version.ToString()
                    );
                data.Terminate();
                data = new PCData();
                logic = new PCLogic(data);
                SuspendBackgroundProcess();

                // Process.Start returns once the process is launched, so Close runs without
                // waiting for the update to finish.
                Process.Start("C:\\Program Files (x86)\\PQvision\\PassiveSoftwareUpdate.exe", arguments);
                Close();
            }
        }

        /// <summary>
        /// Each menu handler below opens its child window the same way. A new instance is created
        /// and shown only when none is alive; otherwise the existing one is brought forward. The
        /// window receives the data and logic current at creation time.
        /// </summary>
        private void mtsiHistory_Click(object sender, EventArgs e)
        {
            try
            {
                if (frmHistory == null || frmHistory.IsDisposed)
                {
                    frmHistory = new HistoryList(data, logic);
                    frmHistory.Show();
                }
            }
            catch
            {
                frmHistory = new HistoryList(data, logic);
                frmHistory.Show();
            }
            finally
            {
                frmHistory.BringToFront();
            }
        }

        private void mtsiParams_Click(object sender, EventArgs e)
        {
            try
            {
                if (frmAdvanced == null || frmAdvanced.IsDisposed)
                {
                    frmAdvanced = new ParameterList(data, logic);
                    frmAdvanced.Show();
                }
            }
            catch
            {
                frmAdvanced = new ParameterList(data, logic);
                frmAdvanced.Show();
            }
            finally
            {
                frmAdvanced.BringToFront();
            }
        }

        private void mtsiCalibrate_Click(object sender, EventArgs e)
        {                        
            try
            {
                if (frmKitCalibration == null || frmKitCalibration.IsDisposed)
                {
                    frmKitCalibration = new KitCalibration(data, logic, true);
                    frmKitCalibration.Show();
                }
            }
            catch
            {
                frmKitCalibration = new KitCalibration(data, logic, true);
                frmKitCalibration.Show();
            }
            finally
            {
                frmKitCalibration.BringToFront();
            }
        }

        private void mtsiCalibratePCB_Click(object sender, EventArgs e)
        {
            ShowPCBCalibrationSelection();
        }

        /// <summary>
        /// Compares the newest revision the logic offers with the device's revision. The device
        /// value is read as an integer from the parameter table, turned into a string and parsed as
        /// the enum. On a mismatch it shows the PCB or unit calibration message and returns false.
        /// A failed parse leaves detectedRev at the enum's default value, and that value is then
        /// compared.
        /// </summary>
        private bool IsSoftwareAtTheHighestRevision(bool isPCBOption = false)
        {            
            var revision = logic.fetchHighestAvailableSoftwareRev();
            SoftwareRevHierarchy detectedRev;
            //Parse the dsp sw verison string into its enum type so the comparison can be made, detected minus the major and minor 
            //bypasses the need to enum referance major and minor
            Enum.TryParse(PCLogic.getRevStringFromInt(data.ParamTable[ParameterManager.ParamMap.DSP_SW_VER].Value), out detectedRev);

            if (revision != detectedRev)
            {
                if (isPCBOption)
                {
                    MessageBox.Show("PQconnect firmware is not at the latest revision. The PCB Calibration process requires the PQconnect board to be at the highest software revision. If this PQconnect board is a 30738-04 pqconnect board please contact Engineering for assistance or reproogram this device to custom 33334 firmware and utilize the Engineering PCB Calibration Option."
                   , "PQconnect Firmware Revision", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show("PQconnect firmware is not at the latest revision. The Calibration process cannot be continued until PQconnect firmware is updated or replaced with the latest firmare. IF the unit in question is an HSE unit please contact Engineering for assistance"
                   , "PQconnect Firmware Revision", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// Warns and returns false when the executable is absent from its fixed install path;
        /// otherwise returns true.
        /// </summary>
        public bool CheckIfMapmExists()
        {
            //Test if the file exists on the machine.
            bool exists = File.Exists(@"C:\Program Files (x86)\MAPM\MAPM.exe");

            if (!exists)
            {
                DialogResult result = MessageBox.Show($"MAPM.exe could not be found. To utilize Unit Calibration for Production, MAPM must be installed.\n\n",
                       "MAPM Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return (false);
            }
            return (true);
        }

        /// <summary>
        /// Shows the password dialog. Only OK together with an access level of at least 3 returns
        /// true. Cancelling returns false without a message, and a rejected password shows "Invalid
        /// Password". The dialog is disposed and replaced with a new instance on every call.
        /// </summary>
        private bool EngineeringPassword()
        {
            DialogResult result = DialogResult.OK;
            bool isValid = false;
            result = frmPassword.ShowDialog();
            if (result == DialogResult.OK)
            {
                isValid = (int)PCLogic.VerifyEngineeringAccessLevel(frmPassword.ReturnValue) >= 3;
             }
            frmPassword.Dispose();
            frmPassword = new Enter_Password();
            if (!isValid)
            {
                if (result == DialogResult.OK)
                {
                    MessageBox.Show("Invalid Password", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// The settings window is the only child window that the completion handler repoints to new
        /// data and logic after a reset.
        /// </summary>
        private void mtsiSettings_Click(object sender, EventArgs e)
        {
            try
            {
                if (frmSettings == null || frmSettings.IsDisposed)
                {
                    frmSettings = new Settings(data, logic);
                    frmSettings.Show();
                }
            }
            catch
            {
                frmSettings = new Settings(data, logic);
                frmSettings.Show();
            }
            finally
            {
                frmSettings.BringToFront();
            }
        }

        private void PQconnectReplacementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (frmPQconnectReplacement == null || frmPQconnectReplacement.IsDisposed)
                {
                    frmPQconnectReplacement = new PQConnctReplacement(data, logic);
                    frmPQconnectReplacement.Show();
                }
            }
            catch
            {
                frmPQconnectReplacement = new PQConnctReplacement(data, logic);
                frmPQconnectReplacement.Show();
            }
            finally
            {
                frmPQconnectReplacement.BringToFront();
            }
        }

        /// <summary>
        /// Shares the frmKitCalibration field with mtsiCalibrate_Click, which passes true as the
        /// third constructor argument where this passes false. While either window is open, both
        /// menu items only bring that window forward, whatever mode it was opened in.
        /// </summary>
        private void mtsiUserCalibrate_Click(object sender, EventArgs e)
        {
            try
            {
                if (frmKitCalibration == null || frmKitCalibration.IsDisposed)
                {
                    frmKitCalibration = new KitCalibration(data, logic, false);
                    frmKitCalibration.Show();
                }
            }
            catch
            {
                frmKitCalibration = new KitCalibration(data, logic, false);
                frmKitCalibration.Show();
            }
            finally
            {
                frmKitCalibration.BringToFront();
            }
        }

        /// <summary>
        /// When the user agrees, this refreshes detectedRev and maps the model number to a type.
        /// The ranges are 100 to 199 for Non-Kit, 200 to 299 for Kit and anything else for DataSim;
        /// for example, 215 gives Kit and 300 gives DataSim. The type is stored in CurrentModel.
        /// Settings are saved and the update worker started only when the access level parameter is
        /// at least 2. RunWorkerAsync throws if the worker is still busy.
        /// </summary>
        void picUpdateIcon_ClickAsync(Object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("A new PQconnect fimrware revision is available. Would you like to update it now?",
           "Update PQconnect Firmware?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                //Parse the string rev back to its enum format
                Enum.TryParse(PCLogic.getRevStringFromInt(data.ParamTable[ParameterManager.ParamMap.DSP_SW_VER].Value), out detectedRev);
                Models model = (Models)data.ParamTable[ParameterManager.ParamMap.DSP_MODEL_NUM_RO].Value;

                string modelType = string.Empty;

                if (((int)model >= 100) && ((int)model < 200))
                {
                    modelType = "Non-Kit";
                }
                else if (((int)model >= 200) && ((int)model < 300))
                {
                    modelType = "Kit";
                }
                else { modelType = "DataSim"; }
                CurrentModel = modelType;

                if (data.ParamTable[ParameterManager.ParamMap.PARAM_ACCESS_LEVEL_RO].Value >= 2 && !bwFirmwareUpdate.IsBusy)
                {
                    saveSettings();                    
                    bwFirmwareUpdate.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Returns true at most once for each time SaveSettingsUpdateFlag is raised, and only while
        /// flagIsLoading is false. It clears the flag when it does, so the next call returns false
        /// until the flag is set again.
        /// </summary>
        public bool LoadBootLoaderWorker()
        {
            if ((flagIsLoading == false) && SaveSettingsUpdateFlag)
            {
                SaveSettingsUpdateFlag = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Makes the same save call that the firmware-update prompt makes before starting its
        /// worker.
        /// </summary>
        private void mtsiSave_Click(object sender, EventArgs e)
        {
            saveSettings();
        }

        /// <summary>
        /// Opens the unit calibration once the engineering password is given; while one is open it
        /// is brought to the front instead of opening another.
        /// </summary>
        private void mtsiCalibrateEng_Click(object sender, EventArgs e)
        {
            if (!EngineeringPassword())
            {
                return;
            }
            FactoryCalibration frmCalibration = Application.OpenForms.OfType<FactoryCalibration>().FirstOrDefault();
            if (frmCalibration == null)
            {
                frmCalibration = new FactoryCalibration(data, logic);
                frmCalibration.Show();
            }
            frmCalibration.BringToFront();
        }
    }
}
