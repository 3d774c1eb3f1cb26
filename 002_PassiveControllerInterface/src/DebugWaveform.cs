/*
 * Shows a three-trace diagnostic chart, sets which signal group the controller streams into those
 * traces, and queues control-mode, reset and fault-mask writes to the parameter table. The
 * constructor fills the channel list, selects channel 0 and then starts the background worker. The
 * worker only sleeps. Its completion handler runs on the UI thread: it closes the form when
 * communication, the parameter table or the access level is missing, otherwise it redraws the
 * chart and the status labels, then restarts the worker, which makes a polling loop. The disable
 * and restore fault buttons share the stored mask fields, which are copied from the present masks
 * the loop keeps polling.
 */
using PassiveControllerEntities;
using PassiveControllerLogic;
using PassiveControllerData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ParameterManager;

namespace PassiveControllerInterface
{
    public partial class DebugWaveform : Form
    {
        private PCData data;
        private PCLogic logic;

        /// <summary>
        /// Each value is used in three ways: as the row in channelDescriptions, as the combo box
        /// index, and as the number written to SYS_POKE_0. So the order must match all three. NUM
        /// is the count (16) and is not a selectable channel.
        /// </summary>
        public enum DebugWaveformChannels
        {
            I_LOAD_A_B_C,
            I_TUNE_A_B_C,
            V_DIFF_LINE_A_B_C,
            V_DIFF_TUNE_A_B_C,
            V_LINE_LN_A_B_C,
            V_LOAD_LN_A_B_C,
            V_TUNE_LN_A_B_C,
            V_LINE_LOAD_TUNE_A,
            V_LINE_LOAD_TUNE_B,
            V_LINE_LOAD_TUNE_C,
            I_LINE_TUNE_LOAD_A,
            I_LINE_TUNE_LOAD_B,
            I_LINE_TUNE_LOAD_C,
            V_TUNE_LL_AB_BC_CA,
            I_TUNE_SCALE_PU_COMP,
            I_TUNE_SCALE_PHY_COMP,
            NUM
        }

        /// <summary>
        /// The lowest PARAM_ACCESS_LEVEL_RO value that keeps the form open. Below it, the next poll
        /// closes the form.
        /// </summary>
        private const int MIN_SECURITY_LEVEL = 1;

        LoadingToast dxToast;

        /// <summary>
        /// Milliseconds the worker sleeps per cycle. With drawing time added, the chart and labels
        /// refresh a little less than twice a second.
        /// </summary>
        private readonly int uiRefreshDelay = 500;
        /// <summary>
        /// Spacing in milliseconds between X-axis grid marks. Both InitChart and DrawChart use it.
        /// </summary>
        private readonly Double waveformTimeAxisInterval = 5.0;

        /// <summary>
        /// Row index is the channel enum value. The three columns feed the three trace labels and
        /// the three series legends in series order. There must be exactly NUM rows.
        /// </summary>
        private static readonly String[,] channelDescriptions =
        {
            {"ILoadA", "ILoadB", "ILoadC"},
            {"ITuneA", "ITuneB", "ITuneC"},
            {"VDiffLineA", "VDiffLineB", "VDiffLineC"},
            {"VDiffTuneA", "VDiffTuneB", "VDiffTuneC"},
            {"VLineAN", "VLineBN", "VLineCN"},
            {"VLoadAN", "VLoadBN", "VLoadCN"},
            {"VTuneAN", "VTuneBN", "VTuneCN"},
            {"VLineAN", "VLoadAN", "VTuneAN"},
            {"VLineBN", "VLoadBN", "VTuneBN"},
            {"VLineCN", "VLoadCN", "VTuneCN"},
            {"ILineA", "ITuneA", "ILoadA"},
            {"ILineB", "ITuneB", "ILoadB"},
            {"ILineC", "ITuneC", "ILoadC"},
            {"VTuneAB", "VTuneBC", "VTuneCA"},
            {"ITuneA_Est", "ITuneA_CT", "ITuneC_CT"},
            {"ITuneA_Est", "ITuneA_CT", "ITuneC_CT"}
        };

        /// <summary>
        /// The order of calls matters. InitGui must fill the combo box before SetChannel sets
        /// SelectedIndex, because setting an index on an empty list throws. The worker starts last,
        /// so the first poll sees a finished chart.
        /// </summary>
        public DebugWaveform(PCData data, PCLogic logic)
        {
            this.data = data;
            this.logic = logic;

            InitializeComponent();
            InitGui();
            SetChannel(0);
            InitChart();
            bwRefresher.RunWorkerAsync();
        }

        /// <summary>
        /// Stays true from the first Disable click until Restore. This stops a second Disable from
        /// overwriting the saved masks with the zeros the first click already wrote.
        /// </summary>
        private bool storedStatusEnablesSet = false;

        private uint storedStatusEnableFilterA = 0;
        private uint storedStatusEnableFilterB = 0;
        private uint storedStatusEnableLine = 0;
        private uint storedStatusEnableLoad = 0;

        /// <summary>
        /// The low 16 bits of each action mask, read on the last poll. A value keeps its old
        /// reading if its parameter ID is absent from the table.
        /// </summary>
        private uint presentStatusEnableFilterA = 0;
        private uint presentStatusEnableFilterB = 0;
        private uint presentStatusEnableLine = 0;
        private uint presentStatusEnableLoad = 0;

        /// <summary>
        /// Runs on a thread-pool thread and only adds delay. All control access happens in the
        /// completion handler.
        /// </summary>
        private void bwRefresher_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Threading.Thread.Sleep(uiRefreshDelay);
        }

        /// <summary>
        /// Exceptions are written to the console and do not stop polling, because the finally block
        /// still restarts the worker.
        /// </summary>
        private void bwRefresher_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (!data.IsCommActive() || !data.isTableLoaded || data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value < MIN_SECURITY_LEVEL)
                {
                    // If Close disposes the form, the IsDisposed checks below skip drawing and do
                    // not restart the worker, so the loop ends.
                    this.Close();
                }

                if(!IsDisposed)
                {
                    DrawChart();
                    UpdateStatus();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
            finally
            {
                if (!IsDisposed)
                {
                    // Restarting here, instead of using a timer, means a refresh never overlaps
                    // the one before it.
                    bwRefresher.RunWorkerAsync();
                }
            }
        }

        private void InitChart()
        {

            chartLoadDXWaveform.ChartAreas[0].AxisX.Minimum = 0;
            chartLoadDXWaveform.ChartAreas[0].AxisX.Interval = waveformTimeAxisInterval;
            // A starting range of 0 to 25 ms. DrawChart replaces the maximum from the data size on
            // the first poll.
            chartLoadDXWaveform.ChartAreas[0].AxisX.Maximum = 25;
        }

        private void InitGui()
        {
            labelReminder.Text = "Reminder: Set main dashboard waveform to ILoad" + Environment.NewLine + "in order to make this waveform refresh.";

            // Items are added in enum order, so SelectedIndex equals the enum value that
            // SetChannel expects.
            for (int i = 0; i < (int)DebugWaveformChannels.NUM; i++)
            {
                string str = ((DebugWaveformChannels)i).ToString();
                comboBoxWaveformChannel.Items.Add(str);
            }
        }

        /// <summary>
        /// Scans every parameter ID and acts only on the ones it knows. The mask 0xffff keeps the
        /// low 16 bits, so a value of 0x12345 is stored as 0x2345 and printed with X4 as 2345.
        /// </summary>
        private void UpdateStatus()
        {
            /**
                * @brief Update Form labels
                */
            ConcurrentParameterTable params_ = data.ParamTable;

            foreach (String paramID in params_.GetParamIDs())
            {
                if (paramID == ParamMap.SYS_STATE)
                {
                    labelPresentSystemState.Text = "System State: " + SystemState.GetSystemStateFullString(params_[paramID].Value);
                }

                if (paramID == ParamMap.PARAM_STATE)
                {
                    ParamStates paramState = (ParamStates)params_[paramID].Value;
                    labelParamState.Text = "Param State: " + paramState.ToString();
                }

                if (paramID == ParamMap.STATUS_FILTER_A_CNT_ACTION_RO)
                {
                    presentStatusEnableFilterA = (uint)((int)0xffff & params_[paramID].Value);
                }

                if (paramID == ParamMap.STATUS_FILTER_B_CNT_ACTION_RO)
                {
                    presentStatusEnableFilterB = (uint)((int)0xffff & params_[paramID].Value);
                }

                if (paramID == ParamMap.STATUS_LINE_CNT_ACTION_RO)
                {
                    presentStatusEnableLine = (uint)((int)0xffff & params_[paramID].Value);
                }

                if (paramID == ParamMap.STATUS_FILTER_LOAD_CNT_ACTION_RO)
                {
                    presentStatusEnableLoad = (uint)((int)0xffff & params_[paramID].Value);
                }

                if (paramID == ParamMap.SYS_CONTROL_MODE_RO)
                {
                    SystemControlModes mode = (SystemControlModes)params_[paramID].Value;
                    labelControlMode.Text = "Ctrl Mode: " + mode.ToString();
                }
            }

            labelPresentStatusMask.Text = String.Format("Present Status Mask: 0x{0:X4} 0x{1:X4} 0x{2:X4} 0x{3:X4}", presentStatusEnableFilterA, presentStatusEnableFilterB, presentStatusEnableLine, presentStatusEnableLoad);
        }


        private void DrawChart()
        {
            /**
                * @brief Refresh data on plotting chart
                */

            chartLoadDXWaveform.ChartAreas[0].AxisX.Minimum = 0;
            chartLoadDXWaveform.ChartAreas[0].AxisX.Interval = waveformTimeAxisInterval;
            // The axis maximum is points × (1000/60 ms ÷ points per cycle), truncated by the int
            // cast. For example, 256 points at 128 points per cycle gives 256 × 0.1302 = 33.33, so
            // the maximum is 33.
            chartLoadDXWaveform.ChartAreas[0].AxisX.Maximum = (int)(data.getWaveformDataSize() * (16.666666666666668 / data.getWaveformPointsPerCycle()));

            // Trace table entries 12, 13 and 14 feed series A, B and C, all plotted against
            // logic.Time. DataBindXY replaces the old points on every refresh.
            chartLoadDXWaveform.Series["DX Phase A"].Points.DataBindXY(logic.Time, data.TraceTable[12].data);
            chartLoadDXWaveform.Series["DX Phase B"].Points.DataBindXY(logic.Time, data.TraceTable[13].data);
            chartLoadDXWaveform.Series["DX Phase C"].Points.DataBindXY(logic.Time, data.TraceTable[14].data);
        }

        /// <summary>
        /// Setting SelectedIndex to a new value fires SelectedIndexChanged, which calls this method
        /// once more. The second assignment leaves the index unchanged, so the recursion stops
        /// there, but SYS_POKE_0 is queued twice.
        /// </summary>
        private void SetChannel(int channel)
        {
            /**
                * @brief Set the channel for the debug waveform.
                */

            if (channel < (int)DebugWaveformChannels.NUM)
            {
                data.ParamTable.EnqueueWriteParam(ParamMap.SYS_POKE_0, (int)channel);
                labelTrace1.Text = channelDescriptions[channel, 0];
                labelTrace2.Text = channelDescriptions[channel, 1];
                labelTrace3.Text = channelDescriptions[channel, 2];
                chartLoadDXWaveform.Series[0].LegendText = channelDescriptions[channel, 0];
                chartLoadDXWaveform.Series[1].LegendText = channelDescriptions[channel, 1];
                chartLoadDXWaveform.Series[2].LegendText = channelDescriptions[channel, 2];

                comboBoxWaveformChannel.SelectedIndex = (int)channel;
            }
        }

        private void comboBoxWaveformChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetChannel(comboBoxWaveformChannel.SelectedIndex);
        }

        private void buttonAutoLoad_Click(object sender, EventArgs e)
        {
            // Each mode button only queues the write. The change takes effect when the queue is
            // sent, and Ctrl Mode shows it on a later poll.
            data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, (int)SystemControlModes.AUTO_LOAD);
        }

        private void buttonForceOpen_Click(object sender, EventArgs e)
        {
            data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, (int)SystemControlModes.FORCE_OPEN);
        }

        private void buttonForceClose_Click(object sender, EventArgs e)
        {
            data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, (int)SystemControlModes.FORCE_CLOSE);
        }

        private void buttonDebugForceClose_Click(object sender, EventArgs e)
        {
            // The message box opens after the write is queued, so closing it does not cancel the
            // mode change.
            data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, (int)SystemControlModes.DEBUG_FORCE_CLOSE);
            MessageBox.Show("Entering Debug Mode: Contactor will remain closed through all faults untill 15 minutes have elapsed, or until another mode is selected.");
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            // Queues a 1 to SYS_RESET. The same write follows the mask clearing in the Disable All
            // Faults handler.
            data.ParamTable.EnqueueWriteParam(ParamMap.SYS_RESET, 1);
        }

        /// <summary>
        /// Example: on the first click the present masks are 0x00FF, 0x00FF, 0x000F and 0x0003.
        /// These are saved. A second click before Restore keeps those saved values, even though the
        /// polled masks now read zero.
        /// </summary>
        private void buttonDisableFaults_Click(object sender, EventArgs e)
        {
            /**
                * buttonDisableFaults
                * Disable all faults by writing "0" to all "enable" masks to fault parameters.
                */

            if (!storedStatusEnablesSet)
            {
                storedStatusEnableFilterA = presentStatusEnableFilterA;
                storedStatusEnableFilterB = presentStatusEnableFilterB;
                storedStatusEnableLine = presentStatusEnableLine;
                storedStatusEnableLoad = presentStatusEnableLoad;
            }
            storedStatusEnablesSet = true;
            buttonRestoreFaults.Enabled = true;

            data.ParamTable.EnqueueWriteParam(ParamMap.STATUS_FILTER_A_CNT_ACTION, 0);
            data.ParamTable.EnqueueWriteParam(ParamMap.STATUS_FILTER_B_CNT_ACTION, 0);
            data.ParamTable.EnqueueWriteParam(ParamMap.STATUS_LINE_CNT_ACTION, 0);
            data.ParamTable.EnqueueWriteParam(ParamMap.STATUS_FILTER_LOAD_CNT_ACTION, 0);
            data.ParamTable.EnqueueWriteParam(ParamMap.SYS_RESET, 1);

            labelStoredStatusMask.Text = String.Format("Stored Status Mask: 0x{0:X4} 0x{1:X4} 0x{2:X4} 0x{3:X4}", storedStatusEnableFilterA, storedStatusEnableFilterB, storedStatusEnableLine, storedStatusEnableLoad);
        }

        /// <summary>
        /// Writes the saved masks back and clears the flag, so the next Disable click captures
        /// fresh values. If nothing is saved, the click does nothing.
        /// </summary>
        private void buttonRestoreFaults_Click(object sender, EventArgs e)
        {
            if (storedStatusEnablesSet == true)
            {
                data.ParamTable.EnqueueWriteParam(ParamMap.STATUS_FILTER_A_CNT_ACTION, (int)storedStatusEnableFilterA);
                data.ParamTable.EnqueueWriteParam(ParamMap.STATUS_FILTER_B_CNT_ACTION, (int)storedStatusEnableFilterB);
                data.ParamTable.EnqueueWriteParam(ParamMap.STATUS_LINE_CNT_ACTION, (int)storedStatusEnableLine);
                data.ParamTable.EnqueueWriteParam(ParamMap.STATUS_FILTER_LOAD_CNT_ACTION, (int)storedStatusEnableLoad);
                storedStatusEnablesSet = false;
            }
        }

        /// <summary>
        /// Cycles through every channel and saves a PNG of the whole form for each one. It works on
        /// the UI thread, with a toast control on top.
        /// </summary>
        public void SelectAndScreenshotChannels(String path, String formattedTimeStamp)
        {
            dxToast = new LoadingToast("Saving DX Traces...\nPlease do not touch until complete.");

            this.Controls.Add(dxToast);

            // Centers the toast. Example: a form 885 wide and a toast 300 wide give x = 292. The
            // Math.Max below clamps this to 0 when the toast is wider than the form.
            int x = (this.Width - dxToast.Width) / 2;
            int y = (this.Height - dxToast.Height) / 2;

            dxToast.Location = new Point(Math.Max(x, 0), Math.Max(y, 0));
            dxToast.Visible = true;
            dxToast.BringToFront();

     

            // Images go into a DxTraces subfolder, which is created on demand. An existing folder
            // is reused, and files with the same name are overwritten.
            path = System.IO.Path.Combine(path, "DxTraces");

            if(!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }


            // Changing SelectedIndex calls SetChannel through the event. The wait loop then runs
            // DoEvents for 50 × 100 ms = 5 s, which lets the polling loop's completion handler
            // redraw. So 16 channels take at least 80 s.
            for (int i = 0; i < (int)DebugWaveformChannels.NUM; i++)
            {
                comboBoxWaveformChannel.SelectedIndex = i;

                // Wait for DX Chart to refresh
                for (int j = 0; j < 50; j++)
                {
                    System.Threading.Thread.Sleep(100);
                    Application.DoEvents();
                }

                try
                {
                    // Channels 14 and 15 share the same descriptions, so the channel name is added
                    // to keep each file name distinct.
                    string fname = System.IO.Path.Combine(path, (((DebugWaveformChannels)i).ToString() + "_" + channelDescriptions[i, 0] + channelDescriptions[i, 1] + channelDescriptions[i, 2] + ".png"));
                    using (Bitmap bm = new Bitmap(this.Width, this.Height))
                    {
                        this.DrawToBitmap(bm, new Rectangle(Point.Empty, bm.Size));
                        bm.Save(fname, System.Drawing.Imaging.ImageFormat.Png);
                    }
                }
                catch (Exception e) {
                    // A failed save is logged and the loop moves on to the next channel.
                    Console.WriteLine(e.ToString());
                }
            }

            // The toast is removed only after all channels are done.
            this.Controls.Remove(dxToast);

        }
    }
}
