/*
 * Loads a parameter list from a CSV file into a grid and queues writes of the checked rows to the
 * device's parameter table, while a background timer loop closes the form once the connection
 * drops. The constructor reads the exempt names file into lsExcempt and then starts bwRefresher.
 * Open File drops the old rows, keeps lines whose first field is an address from 500 up to 999,
 * and shows them all checked. Every 500 ms the completion handler checks communication, table load
 * and access level, and closes the form if any of them fails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using ParameterManager;
using PassiveControllerData;
using PassiveControllerLogic;

namespace PassiveControllerInterface
{
    //reads a CSV parameter list and writes the checked values to flash
    //accepted rows: address,name,value or address,<ignored>,name,value
    public partial class ParameterUpload : Form
    {
        /// <summary>
        /// Maps the name PARAM_USER_CMD_REQ to 500, the same number as the lowest address the CSV
        /// import accepts.
        /// </summary>
        public enum ExemptionList
        {
            PARAM_USER_CMD_REQ = 500,
        }
        
        /// <summary>
        /// Set once by the constructor; data supplies the parameter table for writes and the
        /// connection state for the refresh loop.
        /// </summary>
        PCData data = null;
        PCLogic logic = null;

        /// <summary>
        /// PCData.appData is joined to the file name with plain concatenation, so appData must end
        /// in a path separator for the file to be looked up inside that folder.
        /// </summary>
        private string exemptFilePath = PCData.appData + "ParameterUploadROList.txt";
        /// <summary>
        /// These lists are cleared on each open, so opening a second file replaces the rows already
        /// loaded.
        /// </summary>
        List<string> list = new List<string>();
        /// <summary>
        /// lsAddress, lsName, lsValue and lsCheck are index-aligned: entry i of each one describes
        /// the same accepted CSV row.
        /// </summary>
        List<string> lsAddress = new List<string>();
        List<string> lsName = new List<string>();
        List<string> lsValue = new List<string>();
        List<bool> lsCheck = new List<bool>();
        /// <summary>
        /// Holds one parameter name per line of the exempt file; it is filled once at construction
        /// and is not cleared when a CSV file is opened.
        /// </summary>
        List<string> lsExcempt = new List<string>();

        /// <summary>
        /// Milliseconds the worker sleeps between connection checks.
        /// </summary>
        readonly int uiRefreshDelay = 500;


        /// <summary>
        /// InitializeComponent must run before bwRefresher is started because it creates the worker
        /// and wires its handlers. The exempt list is filled before the loop begins.
        /// </summary>
        public ParameterUpload(PCData data, PCLogic logic)
        {
            InitializeComponent();
            this.data = data;
            this.logic = logic;
            FillExemptTable();
            bwRefresher.RunWorkerAsync();
        }

        /// <summary>
        /// A missing file leaves lsExcempt empty, so no row is exempt. Lines are added verbatim,
        /// untrimmed, so "NAME " would not match a grid name "NAME".
        /// </summary>
        private void FillExemptTable()
        {
            //read from the file first
            if (File.Exists(exemptFilePath))
            {
                using (FileStream fs = File.OpenRead(exemptFilePath))
                {
                    using (StreamReader sr = new StreamReader(fs))
                    {
                        string s;
                        while ((s = sr.ReadLine()) != null)
                        {
                            lsExcempt.Add(s);
                        }
                    }
                }
                foreach (string tmpString in lsExcempt)
                {
                    Console.WriteLine(tmpString);
                }
            }
            else { Console.WriteLine("File doesn't exist."); }
        }

        private void openFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string fileLine = string.Empty;
            string baseName = string.Empty;
            // Accepted addresses form the half-open range [500, 1000): 500 is kept and 1000 is
            // dropped.
            const int AddressMin = 500;
            const int AddressMax = 1000;
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                //define settings on open file dialog
                openFileDialog.InitialDirectory = "c:\\";
                openFileDialog.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
                // FilterIndex is 1-based, so 2 selects "All files" as the initial filter.
                openFileDialog.FilterIndex = 2;
                openFileDialog.RestoreDirectory = true;

                //show the dialog and save the result to a variable
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {

                    string fileName = openFileDialog.FileName;
                    list.Clear();
                    lsAddress.Clear();
                    lsName.Clear();
                    lsValue.Clear();
                    lsCheck.Clear();
                    // Clearing the columns also removes the grid's rows, so the grid is rebuilt
                    // from the fresh lists below.
                    dgvParameterView.Columns.Clear();
                    using (Stream fileStream = openFileDialog.OpenFile())
                    {
                        string[] fileLines = File.ReadAllLines(fileName);

                        using (StreamReader reader = new StreamReader(fileStream))
                        {
                            string fileContent = reader.ReadToEnd();
                           
                            foreach (string s in fileLines)
                            {
                                list.Add(s);
                            }
                        }

                        const char delimiter = ',';
                        string[] addressValue = new string[list.Count];

                        for (int i = 0; i < list.Count; i++)
                        {
                            // Split has no quote handling, so a comma inside a name adds a field.
                            // With "512,Gain,10" there are three fields, giving address 512, name
                            // Gain and value 10. With "512,x,Gain,10" fields 0, 2 and 3 are used,
                            // and so are they on any longer row.
                            addressValue = list[i].Split(delimiter);
                            if(addressValue.Length >= 4)
                            {
                                int tmpAddress;

                                // A failed parse leaves tmpAddress at 0, which is below
                                // AddressMin, so a header line such as "Address,Name,Value" is
                                // dropped.
                                int.TryParse(addressValue[0], out tmpAddress);
                                if (tmpAddress >= AddressMin && tmpAddress < AddressMax)
                                {//Get parameter list from specific address limits
                                    lsAddress.Add(addressValue[0]);
                                    lsName.Add(addressValue[2]);
                                    lsValue.Add(addressValue[3]);
                                    // lsCheck entries start false, but the grid rows below start
                                    // checked; Write Flash reads the grid's column 3, not lsCheck.
                                    lsCheck.Add(false);
                                }
                            }
                            else if (addressValue.Length >= 3)
                            {
                                // A row with three fields is read as address,name,value;
                                // a row with only one or two fields is skipped.
                                int tmpAddress;

                                int.TryParse(addressValue[0], out tmpAddress);
                                if (tmpAddress >= AddressMin && tmpAddress < AddressMax)
                                {//Get parameter list from specific address limits
                                    lsAddress.Add(addressValue[0]);
                                    lsName.Add(addressValue[1]);
                                    lsValue.Add(addressValue[2]);
                                    lsCheck.Add(false);
                                }
                            }
                        }

                        // Columns are added on every open, after the earlier ones are cleared
                        // above.
                        dgvParameterView.Columns.Add("colAddress", "Address");
                        dgvParameterView.Columns.Add("colBaseName", "Base Name");
                        dgvParameterView.Columns.Add("colValue", "Value");
                        // The checkbox column lands at index 3, and the check-all, uncheck-all and
                        // write handlers address it by that index, so the column order here must
                        // stay as it is.
                        DataGridViewCheckBoxColumn c = new DataGridViewCheckBoxColumn();
                        c.Name = "UploadCheck";
                        c.HeaderText = "Upload";
                        c.ReadOnly = false;
                        dgvParameterView.Columns.Add(c);
                        for (int i = 0; i < lsAddress.Count; i++)
                        {
                            dgvParameterView.Rows.Add(new object[] { lsAddress[i], lsName[i], lsValue[i], true});
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the checkbox cell to true in every row the grid reports.
        /// </summary>
        private void checkAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvParameterView.Rows.Count; i++)
            {
                dgvParameterView[3, i].Value = true;
            }
        }

        /// <summary>
        /// Sets the checkbox cell to false in every row the grid reports.
        /// </summary>
        private void uncheckAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvParameterView.Rows.Count; i++)
            {
                dgvParameterView[3, i].Value = false;
            }
        }

        private void writeFlashToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The last grid row is the blank new-entry row that the grid shows by default, so a
            // count of 1 means there is nothing to write. The loop below stops before that row.
            if(dgvParameterView.Rows.Count - 1 > 0)
            {
                //Get Param Table only
                ParameterTable table;
                table = data.ParamTable;

                for (int i = 0; i < dgvParameterView.Rows.Count - 1; i++)
                {
                    // Only a boxed true counts; a null cell value is treated as unchecked.
                    if (true.Equals(dgvParameterView[3, i].Value))
                    {
                        // Contains<object> compares the Base Name cell with each exempt string
                        // through Equals, so only an exact, case-sensitive match skips the row.
                        if (!lsExcempt.Contains<object>(dgvParameterView[1, i].Value))
                        {
                            // A non-integer value such as "1.5" is skipped and nothing is
                            // queued.
                            if (!int.TryParse(dgvParameterView[2, i].Value.ToString(), out int tmpValue)) { continue; }
                            // Logs address, name, value and check state of each row about to be
                            // queued.
                            Console.WriteLine(string.Format("{0}|{1}|{2}|{3}", dgvParameterView[0, i].Value, dgvParameterView[1, i].Value, dgvParameterView[2, i].Value, dgvParameterView[3, i].Value));
                            // If the address cell doesn't parse, tmpParameter is 0.
                            int.TryParse(dgvParameterView[0, i].Value.ToString(), out int tmpParameter);
                            // The checkbox value passed here is always true, because only rows
                            // whose cell holds true reach this line.
                            data.ParamTable.EnqueueWriteParam(tmpParameter, tmpValue, Convert.ToBoolean(dgvParameterView[3, i].Value));
                        }

                    }
                }
            }
            
        }

        /// <summary>
        /// Runs on a worker thread and only waits; the checks run in the completion handler, which
        /// the worker raises on the form's thread, so Close can be called there.
        /// </summary>
        private void bwRefresher_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Threading.Thread.Sleep(uiRefreshDelay);
        }

        private void bwRefresher_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Short-circuit order matters: IsConnectionValid, which enqueues a read, is
                // reached only when communication is active and the table is loaded.
                if ((!data.IsCommActive()) || (!data.isTableLoaded) || (!IsConnectionValid()))
                {
                    this.Close();
                }
                
            }
            catch (Exception ex)
            {
                // An exception here is only logged; the finally block still restarts the loop.
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
            finally
            {
                // Restarting the worker from its own completion handler gives a check about every
                // 500 ms; once the form is disposed the cycle stops.
                if (!this.IsDisposed)
                {
                    bwRefresher.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Returns false when communication has expired, or when the last read of the access level
        /// succeeded (flag 1) and its value is below 2. For example, a successful read of 1 returns
        /// false and the form closes, while 2 returns true. On true it queues a fresh read, so the
        /// next cycle sees a newer value.
        /// </summary>
        public bool IsConnectionValid()
        {
            if (data.IsCommExpired()) { return (false); }
            if (data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].IsLastReadSuccessful == 1 && data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value < 2)
            {
                return (false);
            }
            else
            {
                data.ParamTable.EnqueueReadParam(ParamMap.PARAM_ACCESS_LEVEL_RO, false);
                return (true);
            }
        }

    }
}
