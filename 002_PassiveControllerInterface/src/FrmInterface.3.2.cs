/*
 * The main window's code clears its charts and readouts, runs a self-restarting background polling
 * loop, opens child windows, and saves settings before a firmware update. Each loop pass runs
 * bwUpdateTimer_DoWork on a worker thread, which fetches data and then sleeps.
 * bwUpdateTimer_RunWorkerCompleted then runs on the UI thread: it refreshes the GUI, replaces data
 * and logic together when communication fails, drives the calibration overlay, and starts the
 * worker again. backgroundLoopGate lets SuspendBackgroundProcess pause the UI part of the loop.
 * Settings are saved on bwSaveSettings, and SaveSettingsUpdateFlag reports a successful save to
 * LoadBootLoaderWorker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using PassiveControllerData;
using PassiveControllerLogic;
using PassiveControllerEntities;
using System.ComponentModel;
using PassiveControllerInterface.Scope;
using PicoScope;
using System.Net.NetworkInformation;

namespace PassiveControllerInterface
{
    public partial class FrmInterface : Form
    {
        #region cleanCharts
        /// <summary>
        /// Puts all eight charts (line and load, voltage and current, waveform and spectrum) back
        /// to an empty state and restores fixed axis ranges, so no trace from an earlier connection
        /// stays on screen. Waveform X axes run 0 to 25. Voltage Y axes run -20 to 20, current Y
        /// axes use the symmetric waveformCurrentMinMax range, and spectrum Y axes run 0 to 100
        /// with a gridline interval of 50.
        /// </summary>
        private void cleanCharts()
        {
            // DataBindXY replaces the series' points, so binding two one-element int arrays leaves
            // exactly one point at (0,0) instead of an empty series.
            chartLineVoltageWaveform.Series["LVW Phase A"].Points.DataBindXY(new int[1], new int[1]);
            chartLineVoltageWaveform.Series["LVW Phase B"].Points.DataBindXY(new int[1], new int[1]);
            chartLineVoltageWaveform.Series["LVW Phase C"].Points.DataBindXY(new int[1], new int[1]);
            // Spectrum series bind Y values only, so X is the point index and the one default
            // element gives a single zero bar.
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
            // Current charts scale from a field rather than the fixed ±20 used for voltage; for
            // example, a waveformCurrentMinMax of 30 gives a Y axis from -30 to 30.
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
        #endregion

        #region cleanForm
        /// <summary>
        /// Empties the port list, every voltage, current, THD, line and load-power text box, the
        /// fault panel and the revision box, and hides the update icon. It then resets the charts.
        /// Setting flagIsUIClean at the end tells the completion handler that the reset is done, so
        /// the handler does not repeat it each pass until communication becomes active again.
        /// </summary>
        private void cleanForm()
        {
            cbxPorts.Items.Clear();
            cbxPorts.Text = "";
            portNames = new string[0];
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
            // Cleared together with the fault panel, so no fault code from before the reset
            // carries over.
            oldFaultCode = null;
            txtRevision.Text = "";
            picUpdateIcon.Visible = false;
            cleanCharts();
            flagIsUIClean = true;
        }
        #endregion

        /// <summary>
        /// One pass of the polling loop, run on the worker thread. A pending cancellation ends the
        /// pass before any work is done. Waveforms are fetched only while the continuous-update box
        /// is checked. Once the parameter table holds DSP_SW_VER, logic.UpdateTableFromRev is
        /// called, and a false result latches flagBadSoftwareRev for the completion handler to
        /// report.
        /// </summary>
        private void bwUpdateTimer_DoWork(object sender, DoWorkEventArgs e)
        {
            if (bwUpdateTimer.CancellationPending)
            {
                // Marking the run cancelled makes e.Cancelled true in the completion handler,
                // which is the only thing that stops the loop from restarting.
                e.Cancel = true;
                return;
            }
            if(cbxContUpdate.Checked)
            {
                logic.fetchWaveforms();
            }
            if (data.ParamTable.Contains(ParameterManager.ParamMap.DSP_SW_VER))
            {
                // The flag only goes from false to true here; the completion handler clears it
                // after showing its message.
                if (!logic.UpdateTableFromRev() && !flagBadSoftwareRev)
                {
                    flagBadSoftwareRev = true;
                }
            }
            // Sleeping on the worker thread paces the loop without blocking the UI; each pass
            // lasts at least updateInterval milliseconds.
            System.Threading.Thread.Sleep(updateInterval);
        }

        /// <summary>
        /// Runs on the UI thread after each worker pass. The GUI work runs only when
        /// backgroundLoopGate.Enter() returns true. The restart at the end runs whether or not the
        /// gate was entered, so a locked gate leaves the loop idling instead of stopping it.
        /// </summary>
        private void bwUpdateTimer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if(backgroundLoopGate.Enter())
            {
                updateGUI();

                // if communication is lost or something goes wrong
                if (!flagIsUIClean)
                {
                    // Teardown happens only while the UI is not already clean. This means one loss
                    // of communication, a bad revision, or an update in progress tears down the
                    // connection once, not on every pass.
                    if (data.IsCommExpired() || flagBadSoftwareRev || UpdateInProgressFlag.flag)
                    {

                        if (flagBadSoftwareRev)
                        {
                            MessageBox.Show("The PQ Connect software needs to be updated before it can communicate with the detected device. Please run the latest version of the SolnoRo installer.", "Something went wrong", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            flagBadSoftwareRev = false;
                        }
                        // The old data object is terminated before a fresh PCData and a PCLogic
                        // built on it replace both fields, so data and logic always stay paired.
                        // Only the settings window is repointed to the new pair; the other child
                        // windows keep the objects they were opened with.
                        data.Terminate();
                        data = new PCData();
                        logic = new PCLogic(data);
                        if(frmSettings != null)
                        {
                            frmSettings.logic = logic;
                            frmSettings.data = data;
                        }
                        cleanForm();
                    }
                }

                // Clearing flagIsUIClean once communication is active re-arms the teardown above
                // for the next failure.
                if (data.IsCommActive())
                {
                    flagIsUIClean = false;
                }

                // Drives the calibration selection overlay. With the Scope option, the calibration
                // window opens only after the scope state machine reports Done and its captured
                // device is a CursorLogic type; scopeLogic is copied first so the window receives
                // it. With the Equipment option, the window opens straight away with no device.
                // ShowFrmPCBCalibration disposes the overlay, so the IsDisposed check stops it
                // from opening again on later passes.
                if (PCBCalibrationSelection != null && !PCBCalibrationSelection.IsDisposed)
                {
                    if (PCBCalibrationSelection.PcbSelection == PCBcalibrationOptions.Scope)
                    {
                        if (PCBCalibrationSelection != null && !PCBCalibrationSelection.IsDisposed)
                        {
                            ConnectedPicoScopeStateMachine.State scopeState = PCBCalibrationSelection.StateMachine.CurrentState();

                            if (scopeState == ConnectedPicoScopeStateMachine.State.Done
                                    && PCBCalibrationSelection.StateMachine.capturedDevice.deviceType == DeviceOptions.CursorLogic)
                            {
                                scopeLogic = PCBCalibrationSelection.StateMachine.scopeLogic;
                                ShowFrmPCBCalibration(PCBCalibrationSelection.StateMachine.capturedDevice);
                            }
                        }
                    }
                    else if (PCBCalibrationSelection.PcbSelection == PCBcalibrationOptions.Equipment)
                    {
                        ShowFrmPCBCalibration();
                    }
                    if (PCBCalibrationSelection.Terminate)
                    {
                        PCBCalibrationSelection.Dispose();
                    }
                }
                
                // Exit is reached only after a successful Enter, so the two calls stay paired.
                backgroundLoopGate.Exit();

            }
            // A cancelled run is the only case that ends the loop; every other pass schedules the
            // next one here.
            if (!e.Cancelled)
            {
                bwUpdateTimer.RunWorkerAsync();
            }
        }
        /// <summary>
        /// Pauses the data layer's background work and locks the gate so the completion handler
        /// skips its GUI section. The gate is locked only when it is not already locked.
        /// </summary>
        public void SuspendBackgroundProcess()
        {
            data.SuspendBackgroundProcess();
            if (!backgroundLoopGate.IsLocked) { backgroundLoopGate.Lock(); }
        }
        /// <summary>
        /// Does nothing unless the gate is locked. It unlocks repeatedly until IsLocked reports
        /// false, so any number of stacked locks are cleared in one call, and only then resumes the
        /// data layer's background work.
        /// </summary>
        public void ReleaseBackgroundProcess()
        {
            if (backgroundLoopGate.IsLocked)
            {
                do { backgroundLoopGate.Unlock(); } while (backgroundLoopGate.IsLocked);
                data.ReleaseBackgroundProcess();
            }
        }

        /// <summary>
        /// Port changes are refused with a message while a software update is running. A null or
        /// empty selection is ignored, so clearing the combo box in cleanForm does not call
        /// SetPort.
        /// </summary>
        private void cbxPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (UpdateInProgressFlag.flag)
            {
                MessageBox.Show("Software update in progress - await completion.");
                return;
            }
            if (cbxPorts.SelectedItem != null && cbxPorts.SelectedItem.ToString() != "")
            {
                data.SetPort(cbxPorts.SelectedItem.ToString());
            }
        }

        /// <summary>
        /// Tab order must match this mapping: tab 0 is line voltage, 1 is line current, 2 is
        /// distorted voltage, 3 is distorted current. Any other index keeps the previous value.
        /// currentDisplay also prefixes file names in the save handlers.
        /// </summary>
        private void tbcGraphs_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (tbcGraphs.SelectedIndex)
            {
                case 0:
                    currentDisplay = WaveformTypes.LineVoltage;
                    break;
                case 1:
                    currentDisplay = WaveformTypes.LineCurrent;
                    break;
                case 2:
                    currentDisplay = WaveformTypes.DistortedVoltage;
                    break;
                case 3:
                    currentDisplay = WaveformTypes.DistortedCurrent;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Finds the chart that was right-clicked through the context menu's SourceControl and
        /// saves it as a PNG named after the current tab and the chart's first title, for example
        /// "LineVoltage-&lt;title&gt;". Any exception, including a null from one of the as casts or
        /// a chart with no title, ends in the same error box.
        /// </summary>
        private void tsmiSave_Click(object sender, EventArgs e)
        {
            try
            {
                // get clicked chart object
                var currentChart = ((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl as System.Windows.Forms.DataVisualization.Charting.Chart;

                // create filename
                var filename = currentDisplay.ToString() + "-" + currentChart.Titles[0].Text;

                // prepare save file dialog
                sfdChartSave.Filter = "Png Image (.png)|*.png";
                sfdChartSave.FileName = filename;
                // show save file dialog
                if (sfdChartSave.ShowDialog() == DialogResult.OK)
                {
                    currentChart.SaveImage(sfdChartSave.FileName, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);
                }
            }
            catch
            {
                MessageBox.Show("Could not save image.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Exports the clicked chart as CSV. The first line is the chart title. The second line is
        /// "Time(ms)," followed by each series name with its first four characters removed, so "LVW
        /// Phase A" becomes "Phase A". Each header name is followed by a comma.
        /// </summary>
        private void tsmiSaveData_Click(object sender, EventArgs e)
        {
            try
            {
                // get clicked chart object
                var currentChart = ((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl as System.Windows.Forms.DataVisualization.Charting.Chart;

                // create filename
                var filename = currentDisplay.ToString() + "-" + currentChart.Titles[0].Text;
                
                sfdChartSave.Filter = "CSV UTF-8|*.csv";
                sfdChartSave.FileName = filename;
                if (sfdChartSave.ShowDialog() == DialogResult.OK)
                {
                    string spreadsheet = currentChart.Titles[0].Text + "\r\nTime(ms),";

                    foreach (var seriesString in currentChart.Series)
                    {
                        spreadsheet = spreadsheet + seriesString.Name.Substring(4) + ",";
                    }
                    spreadsheet += "\r\n";

                    //  Create the data rows.
                    for (int y = 0; y < currentChart.Series[0].Points.Count; y++)
                    {
                        // Spectrum rows are labelled with the point index y, because spectrum
                        // points were bound by Y only. Waveform rows use the X value of the first
                        // series.
                        if (currentChart.Name.Contains("Spectrum"))
                        {
                            spreadsheet += y.ToString();
                        }
                        else
                        {
                            spreadsheet += currentChart.Series[0].Points[y].XValue;
                        }
                        foreach (var seriesString in currentChart.Series)
                        {
                            // Since only thd graphs would not be the same length, account for that
                            if (y < seriesString.Points.Count)
                            {
                                // The row count comes from the first series. A shorter series
                                // simply leaves its cells off the end of the row, and a longer
                                // series is cut at that count.
                                spreadsheet += "," + seriesString.Points[y].YValues[0];
                            }
                        }

                        spreadsheet += "\r\n";
                    }

                    // The whole file is built in one string and written once with UTF-8 encoding,
                    // so a failure part way through writes nothing.
                    System.IO.File.WriteAllText(sfdChartSave.FileName, spreadsheet, Encoding.UTF8);
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                MessageBox.Show("Could not save spreadsheet.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cbxFFTFromBoard_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox and the logic flag have opposite meanings: checked means the FFT comes
            // from the board, so local FFT is turned off.
            logic.doLocalFFT = !cbxFFTFromBoard.Checked;
        }

        /// <summary>
        /// Reuses the existing selection overlay unless it is null or disposed, and builds a new
        /// one if that check throws. The overlay is centred on the form, with each coordinate
        /// clamped at 0. For example, a 1000-pixel-wide overlay on an 800-pixel form gives x =
        /// -100, which becomes 0, so the top-left corner stays visible.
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

            this.Controls.Add(PCBCalibrationSelection);

            // Perform the center calculation.
            int x = (this.Width - PCBCalibrationSelection.Width) / 2;
            int y = (this.Height - PCBCalibrationSelection.Height) / 2;

            // Assign the result to the Location property.
            PCBCalibrationSelection.Location = new Point(Math.Max(x, 0), Math.Max(y, 0));
            PCBCalibrationSelection.Visible = true;
            PCBCalibrationSelection.BringToFront();
        }

        /// <summary>
        /// Opens a single calibration window that receives the shared data and logic, the overlay's
        /// current selection, scopeLogic and the captured device (default for the Equipment path).
        /// PCBCalibrationSelection must not be null here, because it is read when the window is
        /// built and disposed at the end. Disposing it is what stops the completion handler from
        /// opening the window again.
        /// </summary>
        public void ShowFrmPCBCalibration(CapturedDevice device = default)
        {
            try
            {
                if (frmPCBCalibration == null || frmPCBCalibration.IsDisposed)
                {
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
                if (frmPCBCalibration != null || !frmPCBCalibration.IsDisposed)
                {
                    frmPCBCalibration.BringToFront();
                }
            }

            // Removes the selection overlay once the calibration window exists; the completion
            // handler's IsDisposed check then skips it.
            PCBCalibrationSelection.Dispose();
        }

        /// <summary>
        /// Works only while communication is active. Baud, parity as an int, slave ID, port, model
        /// and revision are joined with '#', for example "9600#0#1#COM3#Kit#&lt;rev&gt;". They must
        /// be read before data is replaced, because the fresh PCData is a new object. The
        /// connection is then closed, the background loop suspended, the updater started with that
        /// argument string, and this form closed.
        /// </summary>
        private void loadBootloader(string model, SoftwareRevUpdateHierarchy softwareRev)
        {
            if (data.IsCommActive())
            {
                string upRev = (softwareRev).ToString();
                string bootloaderStrings = string.Format("{0}#{1}#{2}#{3}#{4}#{5}", data.baud.ToString(),
                                                                            ((int)data.parity).ToString(),
                                                                            data.modbusSlaveID.ToString(),
                                                                            data.portSelected,
                                                                            model.ToString(),
                                                                            upRev.ToString());
                data.Terminate();
                data = new PCData();
                logic = new PCLogic(data);
                SuspendBackgroundProcess();

                System.Diagnostics.Process.Start(@"C:\Program Files (x86)\PQvision\PassiveSoftwareUpdate.exe", bootloaderStrings);
                Close();
            }
        }

        /// <summary>
        /// Every child-window handler follows the same pattern: one instance is kept, and it is
        /// rebuilt only when missing or disposed. A failed check also rebuilds it, and finally
        /// always brings it to the front. A new window captures whatever data and logic are current
        /// when it is opened.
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

        /// <summary>
        /// Parameter list window, built on the shared data and logic.
        /// </summary>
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

        /// <summary>
        /// Factory calibration window, using the same single-instance pattern.
        /// </summary>
        private void mtsiCalibrate_Click(object sender, EventArgs e)
        {
            try
            {
                if (frmCalibration == null || frmCalibration.IsDisposed)
                {
                    frmCalibration = new FactoryCalibration(data, logic);
                    frmCalibration.Show();
                }
            }
            catch
            {
                frmCalibration = new FactoryCalibration(data, logic);
                frmCalibration.Show();
            }
            finally
            {
                frmCalibration.BringToFront();
            }
        }

        /// <summary>
        /// Fixture calibration window, using the same single-instance pattern.
        /// </summary>
        private void mtsiCalibratePre_Click(object sender, EventArgs e)
        {
            try
            {
                if (frmFixtureCalibration == null || frmFixtureCalibration.IsDisposed)
                {
                    frmFixtureCalibration = new FixtureCalibration(data, logic);
                    frmFixtureCalibration.Show();
                }
            }
            catch
            {
                frmFixtureCalibration = new FixtureCalibration(data, logic);
                frmFixtureCalibration.Show();
            }
            finally
            {
                frmFixtureCalibration.BringToFront();
            }
        }

        /// <summary>
        /// Shows only the selection overlay; the calibration window itself is opened later by the
        /// completion handler or by ShowFrmPCBCalibration.
        /// </summary>
        private void mtsiCalibratePCB_Click(object sender, EventArgs e)
        {
            ShowPCBCalibrationSelection();
        }

        /// <summary>
        /// When the connection is rebuilt, this is the window the completion handler repoints to
        /// the new data and logic.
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

        private void mtsiUserCalibrate_Click(object sender, EventArgs e)
        {
            try
            {
                if (frmKitCalibration == null || frmKitCalibration.IsDisposed)
                {
                    frmKitCalibration = new KitCalibration(data, logic);
                    frmKitCalibration.Show();
                }
            }
            catch
            {
                frmKitCalibration = new KitCalibration(data, logic);
                frmKitCalibration.Show();
            }
            finally
            {
                frmKitCalibration.BringToFront();
            }
        }

        /// <summary>
        /// Parses the device's software revision into detectedRev; if TryParse fails, detectedRev
        /// holds its default value. The model number picks a band: 100 to 199 is "Non-Kit", 200 to
        /// 299 is "Kit", and anything else is "DataSim", so 215 gives "Kit". Only with access level
        /// 2 or higher and an idle firmware worker does it save settings and then start the
        /// firmware worker.
        /// </summary>
        private void picUpdateIcon_ClickAsync(object sender, EventArgs e)
        {
            
            Enum.TryParse(PCLogic.getRevStringFromInt(data.ParamTable[ParameterManager.ParamMap.DSP_SW_VER].Value) , out detectedRev);

            var currentModel = (Models)data.ParamTable[ParameterManager.ParamMap.DSP_MODEL_NUM_RO].Value;
            string kitOrNot = string.Empty;
            if ((int)currentModel >= 100 && (int)currentModel < 200)
            {
                kitOrNot = "Non-Kit";
            }
            else if ((int)currentModel >= 200 && (int)currentModel < 300)
            {
                kitOrNot = "Kit";
            }
            else
            {
                kitOrNot = "DataSim";
            }
            CurrentModel = kitOrNot;
            if(data.ParamTable[ParameterManager.ParamMap.PARAM_ACCESS_LEVEL_RO].Value >= 2 && !bwFirmwareUpdate.IsBusy)
            { 
                saveSettings();
                bwFirmwareUpdate.RunWorkerAsync();
            }
        }
        /// <summary>
        /// Reports a finished save exactly once. It returns true only when the save completion
        /// handler has set SaveSettingsUpdateFlag and no save is still running, and it clears the
        /// flag so later calls return false until another save succeeds.
        /// </summary>
        public bool LoadBootLoaderWorker()
        {
            if (SaveSettingsUpdateFlag && !flagIsLoading)
            {
                SaveSettingsUpdateFlag = false;
                return true;
            }
            return false;
        }

        private void mtsiSave_Click(object sender, EventArgs e)
        {
            saveSettings();
        }

        /// <summary>
        /// Cancel is the default button, so the reset is sent only on an explicit OK. The command
        /// is queued as a parameter write, not sent immediately.
        /// </summary>
        private void mtsiReset_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("PQconnect will restart. Any unsaved settings will be lost.", "Reset?", MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.PARAM_USER_CMD_REQ, 42);
            }
        }

        /// <summary>
        /// Refuses to start while the unlock worker is busy or a save is already running;
        /// flagIsLoading guards the call to bwSaveSettings.RunWorkerAsync so repeated clicks cannot
        /// start a second run. It shows a centred "Saving..." toast. It clears
        /// SaveSettingsUpdateFlag so an earlier success is not reported for this save, then starts
        /// the worker.
        /// </summary>
        private void saveSettings()
        {
            // save toast
            if (!bwUnlockParamAccess.IsBusy && !flagIsLoading)
            {
                var loadingMessage = "Saving...";//show loading circle
                ctrlSaving = new LoadingToast(loadingMessage);
                this.Controls.Add(ctrlSaving);

                // Perform toast center calculation.
                var x = (this.Width - ctrlSaving.Width) / 2;
                var y = (this.Height - ctrlSaving.Height) / 2;

                // Assign the result to the Location property.
                ctrlSaving.Location = new Point(Math.Max(x, 0), Math.Max(y, 0));
                ctrlSaving.Visible = true;
                ctrlSaving.BringToFront();

                flagIsLoading = true;
                SaveSettingsUpdateFlag = false;
                bwSaveSettings.RunWorkerAsync();
            }
        }

        private void bwSaveSettings_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; the boolean result travels to the completion handler
            // through e.Result.
            bool success = logic.SaveParameters();
            e.Result = success;
        }

        /// <summary>
        /// Runs on the UI thread. flagIsLoading is cleared before any retry, because saveSettings
        /// refuses to start while it is set. On failure with communication active, Retry starts a
        /// whole new save through saveSettings; without communication only an error is shown. On
        /// success, the flag read by LoadBootLoaderWorker is set.
        /// </summary>
        private void bwSaveSettings_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
            this.Controls.Remove(ctrlSaving);//stop loading circle
            flagIsLoading = false;
            if (!(bool)e.Result)
            {
                flagIsLoading = false;
                this.Controls.Remove(ctrlSaving);
                if (data.IsCommActive())
                {
                    if (MessageBox.Show("Could not save parameters.", "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                    {
                        saveSettings();
                    }
                }
                else
                {
                    MessageBox.Show("Could not save parameters.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else//if saves 
            {
                SaveSettingsUpdateFlag = true; //communicate with update worker
            }
            
            
        }

        /// <summary>
        /// The About window is created when the field is null, and Show is called on every click,
        /// not only when the window is first built.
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
    }
}
