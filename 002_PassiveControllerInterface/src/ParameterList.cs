using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using PassiveControllerLogic;
using PassiveControllerData;
using PassiveControllerEntities;
using ParameterManager;
using System.Xml;

namespace PassiveControllerInterface
{
    public partial class ParameterList : Form
    {
        private Gate backgroundLoopGate;

        private readonly string[] ValidPasswords = new string[] { "PASSWORD_PLACEHOLDER"};
        private PCLogic logic;
        private PCData data;
        private const int uiRefreshDelay = 200; //ms

        /// <summary>
        /// This lock guards the pin updates and the grid refresh. flagMutex guards overwriteReqVal.
        /// </summary>
        private object tableMutex;
        private object flagMutex;
        private bool overwriteReqVal;

        private const int MIN_SECURITY_LEVEL = 0;
        

        /// <summary>
        /// Each queued pair holds a parameter address and whether it should now be pinned. The UI
        /// thread enqueues, and the refresh pass drains the queue.
        /// </summary>
        private ConcurrentQueue<KeyValuePair<int, bool>> pinEventQueue;

        #region Constructor

        /// <summary>
        /// Basic constructor, called once when the form is created.
        /// </summary>
        public ParameterList(PCData data, PCLogic logic)
        {
            InitializeComponent();
            backgroundLoopGate = new Gate();

            lblTableLocation.Visible = false;
            tbxTableLocation.Visible = false;
            btnOpenTableLocation.Visible = false;
            tbxTableLocation.Enabled = false;
            btnOpenTableLocation.Enabled = false;
            btnTableCheck.Visible = false;

            // This runs before data and logic are stored in fields, so it uses the constructor
            // arguments.
            updateGUI(data, logic);

            this.data = data;
            this.logic = logic;

            tableMutex = new object();
            flagMutex = new object();
            overwriteReqVal = false;
            pinEventQueue = new ConcurrentQueue<KeyValuePair<int, bool>>();

            // Starts the background thread that will process commands off the queue and refresh 
            bwRefresher.RunWorkerAsync();
        }

        #endregion

        #region GUI Management Methods

        /// <summary>
        /// Updates GUI visibility/size to access level
        /// </summary>
        /// <param name="data"></param>
        /// <param name="logic"></param>
        private void updateGUI(PCData data, PCLogic logic)
        {
            // Access level 2 shows both control panels and sizes the outer panel to hold them, and
            // 1 shows only the user panel. Any other value hides every panel and lets the tab
            // control fill the form.
            if (data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value == 2) //factory mode
            {
                pnlAdvancedControls.Visible = true;
                pnlUserControls.Visible = true;
                pnlAllControls.Visible = true;
                pnlAllControls.Height = pnlAdvancedControls.Height + pnlUserControls.Height;
                tclAdvanced.Height = 603;
                tclAdvanced.Dock = DockStyle.Top;

                btnLoadParamList.Visible = true;
            }
            else if (data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value == 1) //expert or user mode
            {
                pnlAdvancedControls.Visible = false;
                pnlAllControls.Visible = true;
                pnlUserControls.Visible = true;
                pnlAllControls.Height = pnlUserControls.Height;
                tclAdvanced.Height = 705;
                tclAdvanced.Dock = DockStyle.Top;
                btnLoadParamList.Visible = true;
            }
            else //undetermined access level
            {
                pnlAdvancedControls.Visible = false;
                pnlAllControls.Visible = false;
                pnlUserControls.Visible = false;
                pnlAllControls.Height = 0;
                tclAdvanced.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Prepares the cbxLoadParameterTable combobox to have the available rating files loaded in when the
        /// mouse hovers over it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbxLoadParameterTable_MouseEnter(object sender, EventArgs e)
        {
            // The rating lookup uses the rated voltage and frequency, and it is loaded only once.
            // The list of names is rebuilt on every hover.
            if (!data.ParamTable.IsRatingTableLoaded)
            {
                data.ParamTable.LoadLookUpTable(data.ParamTable[ParamMap.RATED_VOLTAGE_RO].Value / DataScale.GetScaleFactor(DataCategory.RatedUnits), data.ParamTable[ParamMap.RATED_FREQUENCY].Value);
            }

            cbxRating.Items.Clear();

            foreach (string s in data.ParamTable.RatingNames)
            {
                cbxRating.Items.Add(s);
            }
        }


        /// <summary>
        /// Loads the values of the selected rating as the requested values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            if (cbxRating.SelectedIndex >= 0)
            {
                if (!data.ParamTable.IsRatingTableLoaded)
                {
                    data.ParamTable.LoadLookUpTable(data.ParamTable[ParamMap.RATED_VOLTAGE_RO].Value / DataScale.GetScaleFactor(DataCategory.RatedUnits), data.ParamTable[ParamMap.RATED_FREQUENCY].Value);
                }

                // The preset fills the requested values in the table. The flag makes the next
                // refresh copy them into the grid cells.
                data.ParamTable.LoadWriteValueSet(cbxRating.SelectedItem.ToString());

                lock (flagMutex)
                {
                    overwriteReqVal = true;
                }
            }
        }

        /// <summary>
        /// Opens the currently displayed table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenTableLocation_Click(object sender, EventArgs e)
        {
            
            if (File.Exists(tbxTableLocation.Text))
            {
                // This opens the folder that holds the table file, meaning the path up to and
                // including its last backslash, not the file itself.
                Process.Start(tbxTableLocation.Text.Substring(0, tbxTableLocation.Text.LastIndexOf(@"\") + 1));
            }
        }

        /// <summary>
        /// initiates the write all protocol
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnWriteAll_Click(object sender, EventArgs e)
        {
            data.ParamTable.EnqueueWriteAllParams();
        }

        /// <summary>
        /// initiates the read all protocol
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReadAll_Click(object sender, EventArgs e)
        {
            if (data.ParamTable.Contains(ParamMap.PARAM_ACCESS_LEVEL_RO))
            {
                // Read All is limited to the current access level. If the table has no
                // access-level entry, level 0 is used.
                data.ParamTable.EnqueueReadAllParams(data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value);
            }
            else
            {
                data.ParamTable.EnqueueReadAllParams(0);
            }
        }


        /// <summary>
        /// Enqueues a read request for the target parameter.
        /// This event handler is attached to several different DGVs (check sender to see which DGV).
        /// </summary>
        /// <param name="sender">The object that sent the event, usually a DataGridView.</param>
        /// <param name="e">Event arguments for the cell that triggered the event, this will always be a read/write or toggle.</param>
        private void btnReadWritePin_Click(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView dgvSender = (DataGridView)sender;

                if (e.RowIndex >= 0)
                {
                    //check to make sure this is not an off-bounds click
                    if (e.RowIndex <= dgvSetpoints.Rows.Count || e.RowIndex <= dgvFeedbacks.Rows.Count)
                    {
                        if (!(dgvSender.Columns[e.ColumnIndex] is DataGridViewTextBoxColumn))
                        {
                            //Get the address from the correct column of the table
                            int DGVAddress = -1;

                            if (dgvSender == dgvSetpoints)
                            {
                                // Column 1 holds the parameter address in all four grids.
                                DGVAddress = (int)dgvSetpoints[1, e.RowIndex].Value;
                            }
                            else if (dgvSender == dgvFeedbacks)
                            {
                                DGVAddress = (int)dgvFeedbacks[1, e.RowIndex].Value;
                            }
                            else if (dgvSender == dgvPinnedSP)
                            {
                                DGVAddress = (int)dgvPinnedSP[1, e.RowIndex].Value;
                            }
                            else if (dgvSender == dgvPinnedFB)
                            {
                                DGVAddress = (int)dgvPinnedFB[1, e.RowIndex].Value;
                            }

                            //Start by figuring out what column is being updated
                            if (dgvSender.Columns[e.ColumnIndex] is DataGridViewButtonColumn)
                            {
                                // In setpoint grids, column 4 is the Read button and column 5 is
                                // the Write button.
                                if (e.ColumnIndex == 4) //read button
                                {
                                    data.ParamTable.EnqueueReadParam(DGVAddress, true);
                                }
                                else if (e.ColumnIndex == 5) //write button
                                {
                                    int val = -1;
                                    // The write sends the text of the Requested cell. If that text
                                    // is not an integer, nothing is sent.
                                    if (int.TryParse(dgvSender.Rows[e.RowIndex].Cells[2].Value.ToString(), out val))
                                    {
                                        data.ParamTable.EnqueueWriteParam(DGVAddress, val, true);
                                    }
                                }
                            }
                            else if (dgvSender.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
                            {
                                dgvSender.EndEdit();

                                // The pin columns use the strings "1" and "0" as their true and
                                // false values (Mono commits a tick as a bool instead), so the
                                // formatted value is read. EndEdit commits the click first, so the
                                // cell already holds the new state.
                                if ((bool)dgvSender.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue)//if clicked to be pinned
                                {
                                    // Pin changes are only queued here. The refresh loop applies
                                    // them under the table lock, together with the grid updates.
                                    this.pinEventQueue.Enqueue(new KeyValuePair<int, bool>(DGVAddress, true));
                                }
                                else//if unpinning
                                {
                                    this.pinEventQueue.Enqueue(new KeyValuePair<int, bool>(DGVAddress, false));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// detects if the user has changed the text of requested numeric textbox
        /// changes the requested value of the parameter to what the textbox says
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RequestedVal_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                //set value of request box
                if (e.ColumnIndex == dgvSetpoints.Columns["clmRequested"].Index && e.RowIndex >= 0)
                {
                    //check to make sure this is not an off-bounds click
                    if (e.RowIndex <= dgvSetpoints.Rows.Count || e.RowIndex <= dgvFeedbacks.Rows.Count)
                    {
                        DataGridView dgvSender = (DataGridView)sender;
                        int DGVAddress = -1;
                        int requestedVal = -1;

                        if (dgvSender == dgvSetpoints)
                        {
                            DGVAddress = int.Parse(dgvSetpoints[1, e.RowIndex].Value.ToString());
                            requestedVal = int.Parse(dgvSetpoints[e.ColumnIndex, e.RowIndex].Value.ToString());
                        }
                        else if (dgvSender == dgvPinnedSP)
                        {
                            DGVAddress = int.Parse(dgvPinnedSP[1, e.RowIndex].Value.ToString());
                            requestedVal = int.Parse(dgvPinnedSP[e.ColumnIndex, e.RowIndex].Value.ToString());
                        }

                        // Only setpoint rows are edited here. The typed value becomes the
                        // parameter's Requested value, and nothing is sent until Write is pressed.
                        data.ParamTable[DGVAddress].Requested = requestedVal;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// updates the parameter tables so that anything new is added
        /// based on access level
        /// </summary>
        private void updateParamTables()
        {
            int numParamsInLists = data.ParamTable.AccessibleCount(data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value);
            Dictionary<int, Parameter> paramsToDisplay = data.ParamTable.ExportTable();
            
            try
            {
                // If the grid rows no longer match the number of parameters visible at this access
                // level, the grids are rebuilt from scratch. This happens, for example, after the
                // level changes.
                if (numParamsInLists != dgvSetpoints.Rows.Count + dgvFeedbacks.Rows.Count)
                {
                    throw new ParamListsOutOfDateException("Number of rows in grids does not match number of parameters.");
                }

                foreach (DataGridViewRow row in dgvSetpoints.Rows)
                {
                    int rowAddress;
                    int.TryParse(row.Cells["clmAddress"].Value.ToString(), out rowAddress);

                    updateRow(row, paramsToDisplay[rowAddress]);
                }

                foreach (DataGridViewRow row in dgvFeedbacks.Rows)
                {
                    int rowAddress;
                    int.TryParse(row.Cells[1].Value.ToString(), out rowAddress);
                    updateRow(row, paramsToDisplay[rowAddress]);
                }

                foreach (DataGridViewRow row in dgvPinnedSP.Rows)
                {
                    int rowAddress;
                    int.TryParse(row.Cells[1].Value.ToString(), out rowAddress);
                    updateRow(row, paramsToDisplay[rowAddress]);
                }

                foreach (DataGridViewRow row in dgvPinnedFB.Rows)
                {
                    int rowAddress;
                    int.TryParse(row.Cells[1].Value.ToString(), out rowAddress);
                    updateRow(row, paramsToDisplay[rowAddress]);
                }
            }
            catch (KeyNotFoundException ex)
            {
                Console.WriteLine("Unknown parameter in grid. " + ex.Message + " Reloading grids.");
                reloadParamTables();
            }
            catch (ParamListsOutOfDateException ex)
            {
                Console.WriteLine(ex.Message + " Reloading grids.");
                reloadParamTables();
            }
        }

        /// <summary>
        /// Completely reloads all of the DGVs based on the current datatable
        /// </summary>
        private void reloadParamTables()
        {
            // Rows are added in ascending address order.
            List<Parameter> paramsToDisplay = (from entry in data.ParamTable.ExportTable().Values orderby entry.Address select entry).ToList();

            dgvSetpoints.Rows.Clear();
            dgvFeedbacks.Rows.Clear();
            dgvPinnedSP.Rows.Clear();
            dgvPinnedFB.Rows.Clear();

            // Rows are added only once the grid columns exist. Otherwise Rows.Add would have no
            // cells to fill.
            if (dgvSetpoints.Columns.Count != 0 && dgvFeedbacks.Columns.Count != 0)
            {
                foreach (Parameter param in paramsToDisplay)
                {
                    addRows(param);
                }
            }
            
        }

        /// <summary>
        /// Adds a row to the appropriate DGVs for the parameter.
        /// </summary>
        /// <param name="param">Parameter to create the new rows for.</param>
        private void addRows(Parameter param)
        {
            int paramValue;
            if (param.IsSigned)
                paramValue = param.Value;
            else
                paramValue = (ushort)param.Value;

            // A parameter gets a row only if its access level is at or below the current one.
            // Writable ones go to Setpoints and the rest to Feedbacks. Pinned ones also get a row
            // in the matching pinned grid.
            if (param.IsWritable && param.AccessLevel <= data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value)
            {
                //if its writeable and pinned, add to setpoints and pinned grids
                if (param.IsPinned)
                {
                    this.dgvSetpoints.Rows.Add(param.Description, param.Address, param.Requested, (paramValue), "Read", "Write",true);
                    dgvPinnedSP.Rows.Add(param.Description, param.Address, param.Requested, (paramValue), "Read", "Write",true);
                }
                else
                {
                    this.dgvSetpoints.Rows.Add(param.Description, param.Address, param.Requested, (paramValue), "Read", "Write", false);
                }
            }
            else
            {
                //if its read only and accessible for this level, add to feedbacks and pinned grids if necessary
                if (param.AccessLevel <= data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value)
                {
                    if (param.IsPinned)
                    {
                        this.dgvFeedbacks.Rows.Add(param.Description, param.Address, (paramValue), "Read", true);
                        dgvPinnedFB.Rows.Add(param.Description, param.Address, (paramValue), "Read", true);
                    }
                    else
                    {
                        this.dgvFeedbacks.Rows.Add(param.Description, param.Address, (paramValue), "Read", false);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the table with logic for the Requested, Value, IsPinned cells
        /// </summary>
        /// <param name="dgvrToUpdate">The table row being updated</param>
        /// <param name="param">The parameter based on the address on the row</param>
        private void updateRow(DataGridViewRow dgvrToUpdate, Parameter param)
        {
            // Unsigned parameters are shown through a 16-bit unsigned cast, so a stored -1
            // displays as 65535. Signed parameters show the value as it is.
            int paramValue;
            if (param.IsSigned)
                paramValue = param.Value;
            else
                paramValue = (ushort)param.Value;

            if (param.IsWritable)
            {
                // The Requested cell is overwritten from the table only on the refresh pass right
                // after a rating preset is loaded. On every other pass the cell keeps what the
                // user typed, so refreshing never discards an unsent edit.
                if (overwriteReqVal)
                {
                    dgvrToUpdate.Cells[2].Value = param.Requested;
                }

                // In setpoint grids, column 2 is Requested, 3 is Value and 6 is the pin box.
                // Feedback grids have no Requested column, so there the value is in column 2 and
                // the pin box in column 4.
                dgvrToUpdate.Cells[3].Value = paramValue;
                dgvrToUpdate.Cells[6].Value = param.IsPinned;

                int paramReqVal;
                // The two sides are compared on their low 16 bits, so a signed request of -1
                // matches a stored 65535. An empty cell keeps the normal colour. Text that is not
                // a number, or any other difference, marks the Value cell orange-red.
                if (dgvrToUpdate.Cells[2].Value != null &&
                    !(int.TryParse(dgvrToUpdate.Cells[2].Value.ToString(), out paramReqVal) &&
                    ((ushort)paramValue) == ((ushort)paramReqVal)))
                {
                    // The colour is set only when it changes, so the 200 ms refresh does not
                    // restyle every cell on every pass.
                    if (dgvrToUpdate.Cells[3].Style.BackColor != Color.OrangeRed)
                    {
                        dgvrToUpdate.Cells[3].Style.BackColor = Color.OrangeRed;
                    }
                }
                else if (dgvrToUpdate.Cells[3].Style.BackColor != Color.White)
                {
                    dgvrToUpdate.Cells[3].Style.BackColor = Color.White;
                }
            }
            else
            {
                dgvrToUpdate.Cells[2].Value = paramValue;
                dgvrToUpdate.Cells[4].Value = param.IsPinned;
            }
        }

        /// <summary>
        /// Handles updates to the pinned tabs.
        /// </summary>
        private void managePinEvents()
        {
            // The set gathers each address whose pin state changed, once per address, however many
            // clicks were queued.
            HashSet<int> pinEvents = new HashSet<int>();

            KeyValuePair<int, bool> kvpToProcess;
            while (this.pinEventQueue.TryDequeue(out kvpToProcess))
            {
                Parameter paramToPin = data.ParamTable[kvpToProcess.Key];
                paramToPin.IsPinned = kvpToProcess.Value;

                if (!pinEvents.Contains(paramToPin.Address))
                    pinEvents.Add(paramToPin.Address);
            }

            foreach (DataGridViewRow row in dgvPinnedSP.Rows.Cast<DataGridViewRow>().ToList())
            {
                int rowAddress = (int)row.Cells[1].Value;

                // An address already shown in a pinned grid is dropped from the set, so the loop
                // at the end adds rows only for newly pinned parameters.
                if (pinEvents.Contains(rowAddress))
                {
                    pinEvents.Remove(rowAddress);
                }

                if (!data.ParamTable[rowAddress].IsPinned)
                {
                    dgvPinnedSP.Rows.RemoveAt(row.Index);
                }
            }

            foreach (DataGridViewRow row in dgvPinnedFB.Rows.Cast<DataGridViewRow>().ToList())
            {
                int rowAddress = (int)row.Cells[1].Value;

                if (pinEvents.Contains(rowAddress))
                {
                    pinEvents.Remove(rowAddress);
                }

                if (!data.ParamTable[rowAddress].IsPinned)
                {
                    dgvPinnedFB.Rows.RemoveAt(row.Index);
                }
            }

            // Only parameters that are now pinned and visible at the current access level get a
            // row. Writable ones go to the pinned setpoints grid and read-only ones to the pinned
            // feedbacks grid.
            foreach (int address in pinEvents)
            {
                Parameter param = data.ParamTable[address];
                int paramValue;
                if (param.IsSigned)
                {
                    paramValue = param.Value;
                }
                else
                {
                    paramValue = (ushort)param.Value;
                }

                if (param.IsPinned && param.IsWritable && param.AccessLevel <= data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value)
                {
                    dgvPinnedSP.Rows.Add(param.Description, param.Address, param.Requested, paramValue, "Read", "Write", true);
                }

                if (param.IsPinned && (!param.IsWritable) && param.AccessLevel <= data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value)
                {
                    dgvPinnedFB.Rows.Add(param.Description, param.Address, paramValue, "Read", true);
                }
            }
        }
        #endregion

        #region BackgroundWorker

        private void bwRefresher_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(uiRefreshDelay);
        }

        private void bwRefresher_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // When the gate cannot be entered, this pass skips all UI work. The finally block
                // still schedules the next pass, so the loop keeps polling while suspended.
                if (backgroundLoopGate.Enter())
                {
                    // The window closes itself once communication stops, the table is unloaded, or
                    // the access level reads negative.
                    if (!(data.IsCommActive() && data.isTableLoaded && data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value >= 0))
                    {
                        Close();
                    }

                    tbxTableLocation.Text = data.ParamTable.CurrentTable;
                    
                    updateGUI(data, logic);

                    // Pin changes are applied before the grids are refreshed. The refresh then
                    // finds the pinned grids already holding the rows it looks up by address.
                    lock (tableMutex)
                    {
                        managePinEvents();
                    }

                    lock (tableMutex)
                    {
                        updateParamTables();
                    }

                    // This clears the preset flag only after one refresh has copied the preset's
                    // requested values into the grids.
                    lock (flagMutex)
                    {
                        overwriteReqVal = false;
                    }
                    #region display software version
                    // The 32-bit value is shown as its bytes read as ASCII text, low byte first,
                    // with NUL padding removed. A value with only three text bytes therefore shows
                    // three characters.
                    byte[] bytes = BitConverter.GetBytes(data.ParamTable[ParamMap.DSP_SW_VER].Value);
                    tbxSoftwareRev.Text = Encoding.ASCII.GetString(bytes).Replace("\0", "");

                    // Only the part of the model enum name before the first underscore is shown.
                    string[] dspMod = ((Models)data.ParamTable[ParamMap.DSP_MODEL_NUM].Value).ToString().Split('_'); // remove user defined from terminal display
                    tbxModel.Text = dspMod[0];
                    #endregion
                    ParamStates state = (ParamStates)data.ParamTable[ParamMap.PARAM_STATE].Value;
                    labelParamState.Text = "Param: " + state.ToString();
                    labelSystemState.Text = "Sys: " + SystemState.GetSystemStateAbbreviatedString(data.ParamTable[ParamMap.SYS_STATE].Value);
                    labelContactorCode.Text = "Cnt: " + ContactorCode.GetContactorCodeString(data.ParamTable[ParamMap.CNT_STATUS].Value);

                    backgroundLoopGate.Exit();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                backgroundLoopGate.Exit();
            }
            finally
            {
                // The worker sleeps 200 ms, then this handler runs on the UI thread and restarts
                // it. The loop ends only once the form is disposed.
                if (!this.IsDisposed)
                {
                    bwRefresher.RunWorkerAsync();
                }
            }
        }

        #region Public method for control by another process
        /// <summary>
        /// Locking is skipped if the gate is already locked, so repeated suspend calls are
        /// harmless.
        /// </summary>
        public void SuspendBackgroundProcess()
        {
            if (backgroundLoopGate.IsLocked)
                return;
            backgroundLoopGate.Lock();
        }

        public void ReleaseBackgroundProcess()
        {
            if (!backgroundLoopGate.IsLocked)
                return;
            // This unlocks repeatedly until the gate reports unlocked, so one release call undoes
            // any number of locks.
            while (backgroundLoopGate.IsLocked)
            {
                backgroundLoopGate.Unlock();
            }
        }

        #endregion


        #endregion

        private void buttonWriteFlash_Click(object sender, EventArgs e)
        {
            data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, 9);
        }

        private void buttonDefaultFlash_Click(object sender, EventArgs e)
        {
            data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, 255);
        }

        private void buttonReadFlash_Click(object sender, EventArgs e)
        {
            data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, 150);
        }
        /// <summary>
        /// Opens a MessageBox to let the user know what parameter table is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTableCheck_Click(object sender, EventArgs e)
        {
            MessageBox.Show(data.ParamTable.CurrentTable ?? "", "Currently Viewing the Following Table:");
        }
        /// <summary>
        /// button on "Home" screen, controls the press of the save button
        /// when pressed saves the current Param List file to the computer
        /// a SN, file title, as well as the current date are also saved
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveParameterList_Click(object sender, EventArgs e)
        {
            string stringToSaveA = "";
            string stringToSaveB = "";//used only if ethernetIp is detected
            ConcurrentParameterTable Save = data.ParamTable;

            #region determine ethernet
            string version = PCLogic.getFormattedValue(data.ParamTable[ParamMap.DSP_SW_VER].Value, DataCategory.NUM_32);//needs to know what version this param table is
            // The EtherNet/IP list is offered only when a map file exists for this software
            // version. Otherwise the second file is still written, but empty.
            if(File.Exists(PCData.paramTables + version + @"\EthernetIP\EthernetIpMapTable.xml") && MessageBox.Show("Do you want you also want a EtherNet/IP Parameter List File?","EtherNet/IP Parameter List",MessageBoxButtons.YesNo)==DialogResult.Yes)
            {
                foreach (int key in Save.GetParamAddresses())
                {
                    // A parameter goes into the EtherNet/IP list only if it is visible at the
                    // current access level and has an enabled instance in the map.
                    if (data.ParamTable[key].AccessLevel <= data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value && ReadEthernetInstanceXmlFile(Save[key].BaseName) == true)
                    {
                        string Searchr = "";
                        Searchr += Save[key].Address.ToString();
                        Searchr += ",";
                        Searchr += ReadEthernetNameXmlFile(Save[key].BaseName);
                        Searchr += ",";
                        Searchr += Save[key].Value.ToString();
                        Searchr += ",";
                        Searchr += Environment.NewLine;

                        stringToSaveB += Searchr;
                    }
                }
            }
            #endregion

            foreach (int key in Save.GetParamAddresses())
            {
                string inter = "";

                // Each CSV line is "address,name,value," with a trailing comma. Parameters above
                // the current access level are left out.
                if (data.ParamTable[key].AccessLevel <= data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value)
                {
                    inter += Save[key].Address.ToString();
                    inter += ",";
                    inter += Save[key].BaseName;
                    inter += ",";
                    inter += Save[key].Value.ToString();
                    inter += ",";
                    inter += Environment.NewLine;

                    stringToSaveA += inter;
                }
            }
            FolderBrowserDialog Folder = new FolderBrowserDialog();
            Folder.ShowDialog();
            string SaveFilePath = Folder.SelectedPath;
            #region Pick file name
            UInt32 SN, Type;
            string temp;
            SerialNumber.ReadSerialNumberFromData(data, out SN, out Type);
            // A one-digit serial number is padded to two digits, so 7 becomes "07".
            temp = SN.ToString(); if (temp.Length == 1) temp = "0" + temp;
            DateTime Time = DateTime.Now;
            // The quoted parts are literal text, so a save at 14:30:05 gives " t143005" in the
            // file name.
            string Time2 = Time.ToString(" 't'HH''mm''ss");
            string FilePath_A = "Param_Log_SN_" + Type.ToString() + "-" + temp + Time2 + ".csv";
            string FilePath_B = "EthernetIP_Param_Log_SN_" + Type.ToString() + "-" + temp + Time2 + ".csv";

            #endregion
            // If the folder dialog was cancelled or the path is invalid, the selected path is
            // empty or missing and the files go to the application data folder instead.
            if (!Directory.Exists(SaveFilePath))//tests for a correct path
            {
                SaveFilePath = PCData.appData;
            }
            string Path_A = Path.Combine(SaveFilePath, FilePath_A);//save file to path
            tbxSaveFileLocation.Text = Path_A;
            string Path_B = Path.Combine(SaveFilePath, FilePath_B);

            File.WriteAllText(Path_A, stringToSaveA);//save file to path
            File.WriteAllText(Path_B, stringToSaveB);//save file to path
            MessageBox.Show("Parameters have been saved to " + SaveFilePath, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// "Home" screen controls the press of the Load Parameter List button
        /// access is based on "level"
        /// Level 0 Denied
        /// Level 1 OK
        /// Level 2 OK 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLoadParamList_Click(object sender, EventArgs e)
        {
            // Level 0 and any negative level cannot open the upload window.
            if(data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value < 1)
            {
                return;//no access, no dialog, nothing
            }
            ParameterUpload pw = new ParameterUpload(data,logic);
            pw.Show();
        }
        /// <summary>
        /// Show the ContactorCode description in a ToolTip when the Contactor Code Label is hovered.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void labelContactorCode_MouseHover(object sender, EventArgs e)
        {
            string description = ContactorCode.GetContactorCodeDescriptionString( data.ParamTable[ParamMap.CNT_STATUS].Value);
            // The tooltip is set only when the code has a description, so an unknown code keeps
            // the previous tooltip.
            if (!description.Equals(""))
            {
                toolTipContactorCode.SetToolTip(labelContactorCode, description);
            }
        }
        /// <summary>
        /// For creating the EthernetIP file, this parses through the EthernetMap file and connects a basename with its corresponding Name
        /// </summary>
        /// <param name="basename">basename as shown from LoadSave</param>
        /// <returns>name that its asssociated with, or "NOT ENABLED".</returns>
        private string ReadEthernetNameXmlFile(string basename)
        {
            string version = PCLogic.getFormattedValue(data.ParamTable[ParamMap.DSP_SW_VER].Value, DataCategory.NUM_32);
            string file = PCData.paramTables + version + @"\EthernetIP\EthernetIpMapTable.xml";

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(file);//loads document
            }
            catch (Exception e)
            {
                Console.WriteLine("ERROR FOUND COULD NOT LOAD XMLPATH \n ERROR CODE: {0}", e.ToString());
            }

            foreach (XmlNode child in doc.DocumentElement.ChildNodes)
            {
                // A BASE_NAME node has its base name as its first child. The remaining children
                // are searched from index 1 onward.
                if (child.Name == "BASE_NAME" && child.FirstChild.InnerText == basename)//we found the correct node
                {
                    for (int i = 1; i < child.ChildNodes.Count; i++)
                    {
                        if (child.ChildNodes[i].Name == "COMM_NAMES")
                        {
                            return child.ChildNodes[i].InnerText;//return the name
                        }
                    }
                }
            }

            // This is returned when no matching node has a COMM_NAMES child.
            return "NOT ENABLED";//name not found (or ethernetIP disabled) so return default value
        }
        /// <summary>
        /// For inside the Save button, This method performs a check to make sure the current basename shows us as enabled in the current version of Passive Control Software
        /// </summary>
        /// <param name="basename">Given basename to check</param>
        /// <returns>Returns true if the basename is found, returns false if the basename is not found</returns>
        private bool ReadEthernetInstanceXmlFile(string basename)
        {
            string version = PCLogic.getFormattedValue(data.ParamTable[ParamMap.DSP_SW_VER].Value, DataCategory.NUM_32);
            string file = PCData.paramTables + version + @"\EthernetIP\EthernetIpMapTable.xml";

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            bool ret = false;
            try
            {
                doc.Load(file);//loads document
            }
            catch (Exception e)
            {
                Console.WriteLine("ERROR FOUND COULD NOT LOAD XMLPATH \n ERROR CODE: {0}", e.ToString());
            }

            foreach (XmlNode child in doc.DocumentElement.ChildNodes)
            {
                if (child.Name == "BASE_NAME" && child.FirstChild.InnerText == basename)//we found the correct node
                {
                    for (int i = 1; i < child.ChildNodes.Count; i++)
                    {
                        // The result is true if any ETHERNET_INSTANCE child of a matching node
                        // holds text other than "ERRPR".
                        if (child.ChildNodes[i].Name == "ETHERNET_INSTANCE" && child.ChildNodes[i].InnerText != "ERRPR")
                        {
                            ret = true;
                        }
                    }
                }
            }
            return ret;
        }
    }
}
