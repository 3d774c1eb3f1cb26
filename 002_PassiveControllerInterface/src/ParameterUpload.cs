/*
 * Loads parameter rows from a CSV file and keeps those whose address falls in a fixed range. The
 * user ticks which rows to send, and the ticked values are queued as writes on the controller's
 * parameter table. Base names listed in a text file in the app data folder are never queued. A
 * background worker sleeps half a second, then on the UI thread it closes the form once
 * communication stops, the table is not loaded or the access-level check fails. It then restarts
 * itself, so the check repeats about every 500 ms while the form lives.
 */
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerInterface.Properties;
using PassiveControllerLogic;
using ParameterManager;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace PassiveControllerInterface
{
    public partial class ParameterUpload : Form
    {
        /// <summary>
        /// Milliseconds the background worker waits between connection checks.
        /// </summary>
        readonly int uiRefreshDelay = 500;
        PCData data;
        PCLogic logic;
        /// <summary>
        /// Read once at construction, one exempt base name per line.
        /// </summary>
        string exemptFilePath = (PCData.appData + "ParameterUploadROList.txt");
        /// <summary>
        /// Raw CSV lines; this list and the parallel lists below are refilled on each file
        /// open.
        /// </summary>
        List<string> list = new List<string>();
        /// <summary>
        /// Parallel lists: index i in lsAddress, lsName and lsValue describes the same parsed row.
        /// </summary>
        List<string> lsAddress = new List<string>();
        List<string> lsName = new List<string>();
        List<string> lsValue = new List<string>();
        List<bool> lsCheck = new List<bool>();

        List<string> lsExcempt = new List<string>();
        /// <summary>
        /// A row is kept when AddressMin &lt;= address &lt; AddressMax, so address 500 is kept and
        /// 1000 is not.
        /// </summary>
        int AddressMin = 500;
        int AddressMax = 1000; //limits displayed parameters to RO
        public enum ExemptionList
        {
            PARAM_USER_CMD_REQ = 500
        }

        /// <summary>
        /// Exempt names are loaded before the first refresh cycle starts, and starting the worker
        /// here begins the self-restarting check loop.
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
        /// Each line is stored as it stands and later compared with the Base Name cell. A missing
        /// file leaves the list empty, so no row is exempt. The loaded names are echoed to the
        /// console.
        /// </summary>
        private void FillExemptTable()
        {
            if (File.Exists(exemptFilePath))
            {
                using (Stream stream = File.OpenRead(exemptFilePath))
                using (StreamReader reader = new StreamReader(stream))
                {
                    string thisLine;
                    while ((thisLine = reader.ReadLine()) != null)
                    {
                        lsExcempt.Add(thisLine);
                    }

                }
                foreach (string s in lsExcempt)
                {
                    Console.WriteLine(s);
                }

            }
            else
            {
                Console.WriteLine("File doesn't exist.");
            }
        }
        /// <summary>
        /// Splits each line of the chosen file on commas. Lines with four or more fields take the
        /// name and value from fields 2 and 3, and shorter lines take them from fields 1 and 2. For
        /// example, "510,x,SPEED,30" and "510,SPEED,30" both give address 510, name SPEED and value
        /// 30.
        /// </summary>
        private void openFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string fileContent = string.Empty;
            string filePath = string.Empty;
            using (OpenFileDialog open = new OpenFileDialog())
            {
                open.InitialDirectory = "c:\\";
                open.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
                // FilterIndex is 1-based, so 2 preselects the "All files" filter.
                open.FilterIndex = 2;
                open.RestoreDirectory = true;

                if (open.ShowDialog() == DialogResult.OK)
                {
                    //Get the path of specified file
                    filePath = open.FileName;

                    //Read the contents of the file into a stream
                    var fileStream = open.OpenFile();

                    var lines = File.ReadAllLines(filePath);

                    list.Clear();
                    lsAddress.Clear();
                    lsName.Clear();
                    lsValue.Clear();
                    lsCheck.Clear();
                    dgvParameterView.Columns.Clear();

                    using (StreamReader reader = new StreamReader(fileStream))
                    {
                        fileContent = reader.ReadToEnd();

                        foreach (string line in lines)
                        {
                            list.Add(line);
                        }
                        
                    }
                    

                    char split = ',';

                    string[] pbcArr = new string[list.Count];
                    for (int i = 0; i < list.Count; i++)
                    {
                        string[] final = list[i].Split(split);
                        
                        if(final.Length >= 4)
                        {
                            int conversion;
                            // A non-numeric first field, such as a header, fails TryParse and
                            // leaves conversion at 0, which is below AddressMin, so the line is
                            // dropped.
                            bool checker = Int32.TryParse(final[0], out conversion);  

                            if (conversion >= AddressMin && conversion < AddressMax)
                            {
                                lsAddress.Add(final[0]);
                                lsName.Add(final[2]);
                                lsValue.Add(final[3]);
                                lsCheck.Add(false);
                            }
                        }
                        else if (final.Length >= 3)
                        {
                            int conversion;
                            bool checker = Int32.TryParse(final[0], out conversion);

                            if(conversion >= AddressMin && conversion < AddressMax)
                            {
                                lsAddress.Add(final[0]);
                                lsName.Add(final[1]);
                                lsValue.Add(final[2]);
                                lsCheck.Add(false);
                            }
                        }                  
                    }

                    //add the columns to the dgv
                    dgvParameterView.Columns.Add("colAddress", "Address");
                    dgvParameterView.Columns.Add("colBaseName", "Base Name");
                    dgvParameterView.Columns.Add("colValue", "Value");
                    // This checkbox becomes column index 3, the index the check, uncheck and write
                    // handlers use.
                    DataGridViewCheckBoxColumn chkUpload = new DataGridViewCheckBoxColumn();
                    chkUpload.Name = "UploadCheck";
                    chkUpload.HeaderText = "Upload";
                    chkUpload.ReadOnly = false;
                    dgvParameterView.Columns.Add(chkUpload);

                    //fill datagridview
                    for (int i = 0; i< lsAddress.Count; i++ )
                    {
                        // Every row starts ticked for upload.
                        dgvParameterView.Rows.Add(lsAddress[i], lsName[i], lsValue[i], true);
                    }                   
                }
            }
        }
        /// <summary>
        /// Sets the Upload checkbox, column 3, on every grid row.
        /// </summary>
        private void checkAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvParameterView.Rows.Count; i++)
            {
                dgvParameterView[3, i].Value = true;
            }
        }
        private void uncheckAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvParameterView.Rows.Count; i++)
            {
                dgvParameterView[3, i].Value = false;
            }
        }
        private void writeFlashToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Rows.Count - 1 skips the grid's trailing new-row placeholder, which exists because
            // adding rows is left enabled. With only that row present, nothing is written.
            if (dgvParameterView.Rows.Count - 1 > 0)
            {
                ConcurrentParameterTable pt = data.ParamTable;

                for (int i = 0; i < dgvParameterView.Rows.Count - 1; i++)
                {
                    // Only ticked rows whose Base Name cell equals no exempt name are queued;
                    // Contains<object> compares the cell object with each string by equality.
                    if (dgvParameterView[3, i].Value.Equals(true) && !lsExcempt.Contains<object>(dgvParameterView[1, i].Value))
                    {
                        int update;
                        // A row whose value fails to parse is not queued.
                        if (!Int32.TryParse(dgvParameterView[2, i].Value.ToString(), out update)) continue; //parse value of uploadable parmater
                        Console.WriteLine(dgvParameterView[0, i].Value + "|" + dgvParameterView[1, i].Value + "|" + dgvParameterView[2, i].Value + "|" + dgvParameterView[3, i].Value);

                        int address;
                        if (!Int32.TryParse(dgvParameterView[0, i].Value.ToString(), out address)) continue;
                        // The write is queued on the shared parameter table rather than sent here;
                        // the third argument is the tick, which is always true at this point.
                        data.ParamTable.EnqueueWriteParam(address, update, (bool)dgvParameterView[3, i].Value);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on a pool thread and only waits; every check happens in the completion handler,
        /// which runs on the UI thread.
        /// </summary>
        private void bwRefresher_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(uiRefreshDelay);
        }

        private void bwRefresher_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Any one of the three failing closes the form, which ends the upload window once
                // the link or table is lost.
                if (!data.IsCommActive() || !data.isTableLoaded || !IsConnectionValid())
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, so one failed check does not stop the loop.
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
            finally
            {
                // Restarting in finally keeps the loop going even after an exception, and the
                // IsDisposed check ends it once the form has been disposed.
                if (!IsDisposed) bwRefresher.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Returns false when communication has expired, or when the last read of the RO access
        /// level succeeded and gave a value below 2. Otherwise it queues a fresh read of that
        /// level, so each tick judges the result of a read queued on an earlier tick. For example,
        /// a successful read of 1 returns false and closes the form, while a failed read returns
        /// true.
        /// </summary>
        public bool IsConnectionValid()
        {
            if (data.IsCommExpired()) return false;

            if((data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].IsLastReadSuccessful == 1) && (data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value < 2)) return false;

            data.ParamTable.EnqueueReadParam(ParamMap.PARAM_ACCESS_LEVEL_RO, fastRead: false);

            return true;
        }
    }
}
