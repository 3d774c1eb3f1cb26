/*
 * Shows the unit's 100-entry status-detection history in a grid and keeps it in step with
 * data.HistoryTable through a self-restarting loop. bwRefresher sleeps on a worker thread, then
 * its completed handler runs on the UI thread, closes the form if communication or the parameter
 * table is gone, redraws the grid under tableMutex, and restarts the worker unless the form is
 * disposed. A timer separately watches the communication link and shows the Clear History button
 * only at access level 1 or higher. Clearing runs logic.ClearHistory on bwClearHistory behind a
 * toast, and flagIsLoading blocks a second clear while one is running. Saving writes a CSV with a
 * serial-number and software-version header.
 */
namespace PassiveControllerInterface
{
    using ParameterManager;
    using PassiveControllerData;
    using PassiveControllerEntities;
    using PassiveControllerLogic;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// HistoryList Class
    /// </summary>
    public class HistoryList : Form
    {
        /// <summary>
        /// Owns the timer, so disposing it in Dispose also releases the timer.
        /// </summary>
        private IContainer components;
        private DataGridView dgvFullHistory;
        private TabControl tclFullHistory;
        private TabPage tpgFullHistory;
        private GroupBox gbxAdvancedControls;
        private BackgroundWorker bwRefresher;
        private Button btnClearHistory;
        private BackgroundWorker bwClearHistory;
        private System.Windows.Forms.Timer tmrBackgroundUpdate;
        private SaveFileDialog sfdHistorySave;
        private Button button1;
        private DataGridViewTextBoxColumn clmIndex;
        private DataGridViewTextBoxColumn clmTimestamp;
        private DataGridViewTextBoxColumn clmFltA;
        private DataGridViewTextBoxColumn clmFltB;
        private DataGridViewTextBoxColumn clmLin;
        private DataGridViewTextBoxColumn clmLod;
        private DataGridViewTextBoxColumn clmFiltA;
        private DataGridViewTextBoxColumn clmFiltB;

        /// <summary>
        /// Index 2 is the Filter A Status column in the designer's column order; updateFullHistory
        /// reapplies fill sizing and wrapping to it on every refresh.
        /// </summary>
        private const int StatusDetectionColumnIndex = 2;
        private PCLogic logic;
        private PCData data;
        private LoadingToast ctrlClearing;
        /// <summary>
        /// True from the start of a clear until its completed handler runs. Starting a
        /// BackgroundWorker that is still busy throws, so clearHistory does nothing while this is
        /// set.
        /// </summary>
        private bool flagIsLoading;
        /// <summary>
        /// Milliseconds bwRefresher sleeps per cycle, so the grid redraws at most about five times
        /// a second.
        /// </summary>
        private const int uiRefreshDelay = 200;
        private object tableMutex;
        private object flagMutex;
        private const int MIN_SECURITY_LEVEL = 0;

        public HistoryList(PCData data, PCLogic logic)
        {
            // Must run first so the grid, timer and workers exist before the code below uses them.
            this.InitializeComponent();
            // The icon file is read from the PCData.appData folder; if it is missing, the
            // constructor throws.
            this.Icon = Icon.ExtractAssociatedIcon(PCData.appData + @"\tci_logo.ico");
            // DoubleBuffered is protected on DataGridView, so it is set through reflection; this
            // cuts flicker when all cells are rewritten each cycle.
            typeof(DataGridView).InvokeMember (
                "DoubleBuffered",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty,
                null,
                this.dgvFullHistory,
                new object[] { true }
            );
            this.data = data;
            this.logic = logic;
            this.tableMutex = new object();
            this.flagMutex = new object();
            // Both loops start only after data and logic are assigned, because their handlers
            // dereference them at once.
            this.tmrBackgroundUpdate.Start();
            this.bwRefresher.RunWorkerAsync();
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HistoryList));
            this.dgvFullHistory = new DataGridView();
            this.clmIndex = new DataGridViewTextBoxColumn();
            this.clmTimestamp = new DataGridViewTextBoxColumn();
            this.clmFiltA = new DataGridViewTextBoxColumn();
            this.clmFiltB = new DataGridViewTextBoxColumn();
            this.clmLin = new DataGridViewTextBoxColumn();
            this.clmLod = new DataGridViewTextBoxColumn();
            this.tclFullHistory = new TabControl();
            this.tpgFullHistory = new TabPage();
            this.gbxAdvancedControls = new GroupBox();
            this.button1 = new Button();
            this.btnClearHistory = new Button();
            this.bwRefresher = new BackgroundWorker();
            this.bwClearHistory = new BackgroundWorker();
            this.tmrBackgroundUpdate = new System.Windows.Forms.Timer(this.components);
            this.sfdHistorySave = new SaveFileDialog();
            ((ISupportInitialize)(this.dgvFullHistory)).BeginInit();
            this.tclFullHistory.SuspendLayout();
            this.tpgFullHistory.SuspendLayout();
            this.gbxAdvancedControls.SuspendLayout();
            this.SuspendLayout();
            //
            // dgvFullHistory
            //
            this.dgvFullHistory.AllowUserToAddRows = false;
            this.dgvFullHistory.AllowUserToDeleteRows = false;
            this.dgvFullHistory.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFullHistory.Columns.AddRange(new DataGridViewColumn[] {
                this.clmIndex,
                this.clmTimestamp,
                this.clmFiltA,
                this.clmFiltB,
                this.clmLin,
                this.clmLod});
            this.dgvFullHistory.Dock = DockStyle.Fill;
            this.dgvFullHistory.Location = new Point(3, 3);
            this.dgvFullHistory.Name = "dgvFullHistory";
            this.dgvFullHistory.RowHeadersVisible = false;
            this.dgvFullHistory.Size = new Size(970, 518);
            this.dgvFullHistory.TabIndex = 0;
            //
            // clmIndex
            //
            this.clmIndex.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle1.Font = new Font("Consolas", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.clmIndex.DefaultCellStyle = dataGridViewCellStyle1;
            this.clmIndex.HeaderText = "Index";
            this.clmIndex.MinimumWidth = 50;
            this.clmIndex.Name = "clmIndex";
            this.clmIndex.Width = 50;
            //
            // clmTimestamp
            //
            this.clmTimestamp.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.clmTimestamp.HeaderText = "Timestamp (pc:sec:msec)";
            this.clmTimestamp.MinimumWidth = 180;
            this.clmTimestamp.Name = "clmTimestamp";
            this.clmTimestamp.ReadOnly = true;
            this.clmTimestamp.Resizable = DataGridViewTriState.False;
            this.clmTimestamp.Width = 180;
            //
            // clmFiltA
            //
            this.clmFiltA.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.clmFiltA.DefaultCellStyle = dataGridViewCellStyle2;
            this.clmFiltA.HeaderText = "Filter A Status";
            this.clmFiltA.MinimumWidth = 100;
            this.clmFiltA.Name = "clmFiltA";
            this.clmFiltA.ReadOnly = true;
            this.clmFiltA.Resizable = DataGridViewTriState.False;
            //
            // clmFiltB
            //
            this.clmFiltB.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.clmFiltB.DefaultCellStyle = dataGridViewCellStyle3;
            this.clmFiltB.HeaderText = "Filter B Status";
            this.clmFiltB.MinimumWidth = 100;
            this.clmFiltB.Name = "clmFiltB";
            this.clmFiltB.ReadOnly = true;
            this.clmFiltB.Resizable = DataGridViewTriState.False;
            //
            // clmLin
            //
            this.clmLin.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.clmLin.DefaultCellStyle = dataGridViewCellStyle4;
            this.clmLin.HeaderText = "LineStatus";
            this.clmLin.MinimumWidth = 100;
            this.clmLin.Name = "clmLin";
            this.clmLin.ReadOnly = true;
            this.clmLin.Resizable = DataGridViewTriState.False;
            //
            // clmLod
            //
            this.clmLod.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
            this.clmLod.DefaultCellStyle = dataGridViewCellStyle5;
            this.clmLod.HeaderText = "Load Status";
            this.clmLod.MinimumWidth = 100;
            this.clmLod.Name = "clmLod";
            this.clmLod.ReadOnly = true;
            this.clmLod.Resizable = DataGridViewTriState.False;
            //
            // tclFullHistory
            //
            this.tclFullHistory.Controls.Add(this.tpgFullHistory);
            this.tclFullHistory.Dock = DockStyle.Fill;
            this.tclFullHistory.Location = new Point(0, 0);
            this.tclFullHistory.Name = "tclFullHistory";
            this.tclFullHistory.SelectedIndex = 0;
            this.tclFullHistory.Size = new Size(984, 550);
            this.tclFullHistory.TabIndex = 1;
            //
            // tpgFullHistory
            //
            this.tpgFullHistory.Controls.Add(this.dgvFullHistory);
            this.tpgFullHistory.Location = new Point(4, 22);
            this.tpgFullHistory.Name = "tpgFullHistory";
            this.tpgFullHistory.Padding = new Padding(3);
            this.tpgFullHistory.Size = new Size(976, 524);
            this.tpgFullHistory.TabIndex = 0;
            this.tpgFullHistory.Text = "Full History";
            this.tpgFullHistory.UseVisualStyleBackColor = true;
            //
            // gbxAdvancedControls
            //
            this.gbxAdvancedControls.Controls.Add(this.button1);
            this.gbxAdvancedControls.Controls.Add(this.btnClearHistory);
            this.gbxAdvancedControls.Dock = DockStyle.Bottom;
            this.gbxAdvancedControls.Location = new Point(0, 550);
            this.gbxAdvancedControls.Name = "gbxAdvancedControls";
            this.gbxAdvancedControls.Size = new Size(984, 41);
            this.gbxAdvancedControls.TabIndex = 2;
            this.gbxAdvancedControls.TabStop = false;
            //
            // button1
            //
            this.button1.Location = new Point(12, 12);
            this.button1.Name = "button1";
            this.button1.Size = new Size(115, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Save History to File";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.btnSaveData_Click);
            //
            // btnClearHistory
            //
            this.btnClearHistory.Location = new Point(133, 12);
            this.btnClearHistory.Name = "btnClearHistory";
            this.btnClearHistory.Size = new Size(115, 23);
            this.btnClearHistory.TabIndex = 1;
            this.btnClearHistory.Text = "Clear History";
            this.btnClearHistory.UseVisualStyleBackColor = true;
            this.btnClearHistory.Click += new EventHandler(this.btnClearHistory_Click);
            //
            // bwRefresher
            //
            this.bwRefresher.DoWork += new DoWorkEventHandler(this.bwRefresher_DoWork);
            this.bwRefresher.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwRefresher_RunWorkerCompleted);
            //
            // bwClearHistory
            //
            this.bwClearHistory.DoWork += new DoWorkEventHandler(this.bwClearHistory_DoWork);
            this.bwClearHistory.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwClearHistory_RunWorkerCompleted);
            //
            // tmrBackgroundUpdate
            //
            this.tmrBackgroundUpdate.Tick += new EventHandler(this.tmrBackgroundUpdate_Tick);
            //
            // HistoryList
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(984, 591);
            this.Controls.Add(this.tclFullHistory);
            this.Controls.Add(this.gbxAdvancedControls);
            this.DoubleBuffered = true;
            this.MinimumSize = new Size(900, 150);
            this.Name = "HistoryList";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Status Detection History";
            ((ISupportInitialize)(this.dgvFullHistory)).EndInit();
            this.tclFullHistory.ResumeLayout(false);
            this.tpgFullHistory.ResumeLayout(false);
            this.gbxAdvancedControls.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Designer

        /// <summary>
        /// Updates the Full Measurement History
        /// </summary>
        public void updateFullHistory()
        {
            // Guards the column index used below, so an empty column set skips the refresh
            // entirely.
            if (this.dgvFullHistory.Columns.Count > StatusDetectionColumnIndex)
            {
                this.dgvFullHistory.Columns[StatusDetectionColumnIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.dgvFullHistory.Columns[StatusDetectionColumnIndex].DefaultCellStyle.WrapMode = DataGridViewTriState.True;

                // Rows grow to fit the wrapped multi-line status text.
                this.dgvFullHistory.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                this.dgvFullHistory.DefaultCellStyle.Font = new Font("Consolas", 10);
                // Once the grid holds 100 rows, cells are rewritten in place instead of being
                // rebuilt. On the first call the grid has 0 rows, so reloadHistoryTables adds all
                // 100; later calls take this branch.
                if (dgvFullHistory.Rows.Count == 100)
                {
                    int i = 0;
                    foreach (DataGridViewRow row in dgvFullHistory.Rows)
                    {
                        // Row i is paired with HistoryTable[i], so the table must hold at least as
                        // many entries as the grid has rows.
                        this.updateRow(row, data.HistoryTable[i]);
                        i++;
                    }
                }
                else
                    reloadHistoryTables();
            }
        }

        private void reloadHistoryTables()
        {
            // Rebuilds the grid from scratch, giving exactly 100 rows so the next refresh can
            // update them in place.
            this.dgvFullHistory.Rows.Clear();
            if (this.dgvFullHistory.Columns.Count != 0)
            {
                for (int i = 0; i < 100; i++)
                    addRows(data.HistoryTable[i]);
            }
        }

        private void addRows(HistoryRecord record)
        {
            // Value order must match the designer column order: Index, Timestamp, Filter A, Filter
            // B, Line, Load.
            this.dgvFullHistory.Rows.Add(new object[] { record.index, record.GetFormatedTimestampString(), record.GetFormatedFilterAString(), record.GetFormatedFilterBString(), record.GetFormatedLineString(), record.GetFormatedLoadString() });
        }

        private void updateRow(DataGridViewRow dgvrToUpdate, HistoryRecord record)
        {
            // Cell indices follow the same column order that addRows uses.
            dgvrToUpdate.Cells[0].Value = record.index;
            dgvrToUpdate.Cells[1].Value = record.GetFormatedTimestampString();
            dgvrToUpdate.Cells[2].Value = record.GetFormatedFilterAString();
            dgvrToUpdate.Cells[3].Value = record.GetFormatedFilterBString();
            dgvrToUpdate.Cells[4].Value = record.GetFormatedLineString();
            dgvrToUpdate.Cells[5].Value = record.GetFormatedLoadString();
        }

        private void setUIEnableDisable()
        {
            // The button is hidden, not just disabled, while the parameter table is not loaded or
            // the read-only access level is 0 or lower.
            if (!data.isTableLoaded || data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value < 1)
            {
                btnClearHistory.Enabled = false;
                btnClearHistory.Visible = false;
                return;
            }
            else
            {
                btnClearHistory.Enabled = true;
                btnClearHistory.Visible = true;
            }

        }
        #region Update UI

        /// <summary>
        /// Checks to see if Comm is still active for Data Refresh
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrBackgroundUpdate_Tick(object sender, EventArgs e)
        {
            // Polls on the UI thread, so losing communication closes the form even between grid
            // refreshes; button visibility is re-evaluated on every tick.
            if (!data.IsCommActive())
                this.Close();

            setUIEnableDisable();
        }

        /// <summary>
        /// Creates UI Refresh Delay
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bwRefresher_DoWork(object sender, DoWorkEventArgs e)
        {
            // Only waits; all grid work happens in the completed handler, which runs on the UI
            // thread.
            Thread.Sleep(uiRefreshDelay);
        }

        /// <summary>
        /// Polls Unit after UI Refresh Delay to update form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bwRefresher_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Closing here does not stop the loop by itself; the finally block restarts the
                // worker only while the form is not disposed.
                if (!data.IsCommActive() || !data.isTableLoaded)
                    this.Close();

                lock (this.tableMutex)
                    updateFullHistory();
            }
            catch (Exception ex)
            {
                // Exceptions are logged to the console and swallowed, so a single bad refresh does
                // not end the refresh loop.
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
            finally
            {
                // Restarts the loop after every cycle, whether or not the refresh succeeded.
                if (!IsDisposed)
                    this.bwRefresher.RunWorkerAsync();
            }
        }
        #endregion Update UI

        #region Clear History

        /// <summary>
        /// Resets Table to base configuration
        /// </summary>
        private void clearHistory()
        {
            if (!flagIsLoading)
            {
                // Logic is told a clear is in progress before the worker starts.
                logic.setClearHistoryInProgress();

                //Show Toast during writes
                String loadingMessage = "Clearing...";
                ctrlClearing = new LoadingToast(loadingMessage);
                this.Controls.Add(ctrlClearing);

                //Update Display
                int left = (this.Width - ctrlClearing.Width) / 2;
                // Centres the toast on the form; Math.Max clamps it to 0 when the form is smaller.
                // For example, a form 150 wide with a 200-wide toast gives left -25, clamped to 0.
                int top = (this.Height - ctrlClearing.Height) / 2;
                ctrlClearing.Location = new Point(Math.Max(left, 0), Math.Max(top, 0));
                ctrlClearing.Visible = true;
                ctrlClearing.BringToFront();

                // Set before RunWorkerAsync so a click that arrives while the worker runs is
                // ignored.
                flagIsLoading = true;
                bwClearHistory.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Clear History on button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClearHistory_Click(object sender, EventArgs e)
        {
            clearHistory();
        }

        /// <summary>
        /// Clear History before UI is Refreshed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bwClearHistory_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; the bool success flag reaches the completed handler
            // through e.Result.
            bool temp = logic.ClearHistory();

            e.Result = temp;
        }

        /// <summary>
        /// Toggles UI Refresh after History is Cleared
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bwClearHistory_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The toast is removed and disposed on every outcome, before any error dialog is
            // shown.
            this.flagIsLoading = false;
            this.Controls.Remove(ctrlClearing);
            ctrlClearing.Dispose();

            // An exception in DoWork and a false result both count as failure; the || check stops
            // e.Result from being read when Error is set.
            if (e.Error != null || !(bool)e.Result)
            {
                this.flagIsLoading = false;
                this.Controls.Remove(ctrlClearing);
                // Retry is offered only while communication is up; it calls clearHistory again,
                // which is allowed because flagIsLoading was already reset.
                if (data.IsCommActive())
                {
                    // Error case when write unsuccessful
                    if (MessageBox.Show("Could not clear history.", "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                    {
                        this.clearHistory();
                    }
                }
                else
                {
                    MessageBox.Show("Could not clear history.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion Clear History

        #region Save History
        /// <summary>
        /// Save History on Button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveData_Click(object sender, EventArgs e)
        {
            try
            {
                //File and Filename selection
                uint serialMsb, serialLsb;
                SerialNumber.ReadSerialNumberFromData(data, out serialMsb, out serialLsb);
                // The serial number is read as two halves and joined into one string, used in both
                // the file name and the header.
                string unitSerialNumber = SerialNumber.GetSerialNumberString(serialMsb, serialLsb); //concatenate SN as a single string
                // The default name ends with the current local time in month, day, year, hour,
                // minute, second order, with no separators.
                string saveFile = "PQconnectHistory-SN" + unitSerialNumber + "-" + DateTime.Now.ToString("MMddyyyyHHmmss");

                sfdHistorySave.Filter = "CSV UTF-8|*.csv";
                sfdHistorySave.FileName = saveFile;

                // Cancelling the dialog writes nothing.
                if (sfdHistorySave.ShowDialog() == DialogResult.OK)
                {
                    // Prepend Header blocks
                    string historyString = "";
                    historyString += "Serial Number, " + unitSerialNumber + "\r\n";
                    historyString += "Software Version, " + PCLogic.getFormattedValue(data.ParamTable[ParamMap.DSP_SW_VER].Value, DataCategory.Version) + "\r\n";
                    historyString += "\r\n";

                    // Layout is: serial line, version line, a blank line, the HistoryRecord column
                    // header, then one summary line per record, all ending in CRLF.
                    historyString += HistoryRecord.GetSummaryHeaderString();
                    historyString += "\r\n";

                    // append all History Records
                    for (int i = 0; i < 100; i++)
                    {
                        historyString += data.HistoryTable[i].GetSummaryString();
                        historyString += "\r\n";
                    }

                    // Overwrites any existing file and writes the text as UTF-8.
                    File.WriteAllText(sfdHistorySave.FileName, historyString, Encoding.UTF8);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);

                // Any failure in this method, from reading the serial number to writing the file,
                // ends here with the same message.
                MessageBox.Show("Could not save spreadsheet.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Save History to filePath
        /// </summary>
        /// <param name="filePath"></param>
        public void SaveHistorySnapshot(string filePath)
        {
            // Has no dialog and no exception handling, so I/O errors reach the caller. It
            // overwrites the file and uses its own header and formatted fields, with no serial or
            // version block.
            using (var writer = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                writer.WriteLine("Index,Timestamp,FilterA,FilterB,Line,Load");

                // append all History Records
                for (int i = 0; i < 100; i++)
                {
                    HistoryRecord record = data.HistoryTable[i];
                    string row = string.Join(",",
                        record.index,
                        record.GetFormatedTimestampString(),
                        record.GetFormatedFilterAString(),
                        record.GetFormatedFilterBString(),
                        record.GetFormatedLineString(),
                        record.GetFormatedLoadString());
                    writer.WriteLine(row);
                }
            }
        }
        #endregion Save History
        private void HistoryList_Load(object sender, EventArgs e)
        {
        }
    }
}
