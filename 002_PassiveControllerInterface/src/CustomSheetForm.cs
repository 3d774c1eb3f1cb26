/*
 * Shows a customer-added filter read from its custom parameter sheet, lets the user check and
 * correct the filter's data, and reports when the user is done. The callers show it without
 * blocking and wait on AreWeDone from a background worker; they then save the filter and close
 * the form.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using PassiveControllerData;
using PassiveControllerLogic;

namespace PassiveControllerInterface
{
    public class CustomSheetForm : Form
    {
        private PCData data;
        private PCLogic logic;
        private CustomerAddedFilter filter;
        /// <summary>
        /// Set by Done or by closing the form. Once set it stays set, so any later AreWeDone call
        /// returns at once with the same answer.
        /// </summary>
        private ManualResetEvent finished = new ManualResetEvent(false);
        /// <summary>
        /// Tells Done apart from a plain close, since both set the same event; it stays false
        /// unless Done was pressed.
        /// </summary>
        private bool userDone;

        public CustomSheetForm(PCData data, PCLogic logic, CustomerAddedFilter filter)
        {
            InitializeComponent();
            this.data = data;
            this.logic = logic;
            this.filter = filter;

            tbxFilterNumber.Text = filter.FILTER_NUMBER_VALUE;
            tbxSheet.Text = filter.PART_NUMBER_VALUE;
            tbxParameterRev.Text = filter.PARAMETER_REV_VALUE;
            tbxModel.Text = filter.MODEL_VALUE;
            tbxFrequency.Text = filter.FREQUENCY_VALUE;
            tbxVoltage.Text = filter.VOLTAGE_VALUE;
            tbxCurrent.Text = filter.CURRENT_VALUE;
            tbxPower.Text = filter.HP_VALUE;

            // The sheet's rows as they will be written to the board: address, parameter name and value.
            foreach (KeyValuePair<int, int> row in CustomParameterSheetRepo.GetCustomParameterSheet(filter.PART_NUMBER_VALUE))
            {
                // An address the parameter table does not hold gets an empty name rather than an
                // indexed lookup.
                string name = data.ParamTable.GetParamAddresses().Contains(row.Key) ? data.ParamTable[row.Key].BaseName : "";
                lvwSheet.Items.Add(new ListViewItem(new[] { row.Key.ToString(), name, row.Value.ToString() }));
            }
        }

        /// <summary>
        /// Blocks until the user presses Done (true) or closes the form (false). Called from a
        /// background worker, never from the UI thread.
        /// </summary>
        public bool AreWeDone()
        {
            finished.WaitOne();
            return userDone;
        }

        private void btnDone_Click(object sender, EventArgs e)
        {
            // The filter is updated before the event is set, so the waiting worker reads the
            // corrected values. The sheet box is read-only and is not copied back.
            filter.FILTER_NUMBER_VALUE = tbxFilterNumber.Text.Trim();
            filter.PARAMETER_REV_VALUE = tbxParameterRev.Text.Trim();
            filter.MODEL_VALUE = tbxModel.Text.Trim();
            filter.FREQUENCY_VALUE = tbxFrequency.Text.Trim();
            filter.VOLTAGE_VALUE = tbxVoltage.Text.Trim();
            filter.CURRENT_VALUE = tbxCurrent.Text.Trim();
            filter.HP_VALUE = tbxPower.Text.Trim();
            // Set before finished.Set(), so AreWeDone already sees true when the worker wakes.
            userDone = true;
            // Blocks a second press; the form stays open until the caller closes it.
            btnDone.Enabled = false;
            finished.Set();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Closing without Done releases the waiting worker with userDone still false. After
            // Done, this second Set changes nothing.
            finished.Set();
            base.OnFormClosed(e);
        }

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.tlpFields = new TableLayoutPanel();
            this.tbxFilterNumber = new TextBox();
            this.tbxSheet = new TextBox();
            this.tbxParameterRev = new TextBox();
            this.tbxModel = new TextBox();
            this.tbxFrequency = new TextBox();
            this.tbxVoltage = new TextBox();
            this.tbxCurrent = new TextBox();
            this.tbxPower = new TextBox();
            this.lvwSheet = new ListView();
            this.btnDone = new Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 9);
            this.lblInfo.Size = new System.Drawing.Size(420, 32);
            this.lblInfo.Text = "Check the new filter's data read from its parameter sheet, correct it if needed, then press Done to add the filter.";
            // 
            // tlpFields
            // 
            this.tlpFields.ColumnCount = 2;
            this.tlpFields.Location = new System.Drawing.Point(12, 44);
            this.tlpFields.Size = new System.Drawing.Size(420, 216);
            this.tlpFields.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.tlpFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            AddField("Filter Part Number:", this.tbxFilterNumber);
            AddField("Parameter Sheet:", this.tbxSheet);
            AddField("Parameter Rev:", this.tbxParameterRev);
            AddField("Model:", this.tbxModel);
            AddField("Rated Frequency:", this.tbxFrequency);
            AddField("Rated Voltage:", this.tbxVoltage);
            AddField("Rated Current:", this.tbxCurrent);
            AddField("Rated Power:", this.tbxPower);
            this.tbxFilterNumber.Name = "tbxFilterNumber";
            this.tbxSheet.ReadOnly = true;
            // 
            // lvwSheet
            // 
            this.lvwSheet.Location = new System.Drawing.Point(12, 266);
            this.lvwSheet.Size = new System.Drawing.Size(420, 150);
            this.lvwSheet.View = View.Details;
            this.lvwSheet.FullRowSelect = true;
            this.lvwSheet.Columns.Add("Address", 70);
            this.lvwSheet.Columns.Add("Parameter", 240);
            this.lvwSheet.Columns.Add("Value", 80);
            // 
            // btnDone
            // 
            this.btnDone.Location = new System.Drawing.Point(12, 424);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(420, 30);
            this.btnDone.Text = "Done";
            this.btnDone.Click += new EventHandler(this.btnDone_Click);
            // 
            // CustomSheetForm
            // 
            this.ClientSize = new System.Drawing.Size(444, 464);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.tlpFields);
            this.Controls.Add(this.lvwSheet);
            this.Controls.Add(this.btnDone);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "CustomSheetForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Add Filter";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The panel has two columns and fills its cells in the order they are added, so each call
        /// makes one label-and-box row, and the call order sets the row order.
        /// </summary>
        private void AddField(string label, TextBox box)
        {
            box.Dock = DockStyle.Fill;
            this.tlpFields.Controls.Add(new Label { Text = label, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft });
            this.tlpFields.Controls.Add(box);
        }

        private Label lblInfo;
        private TableLayoutPanel tlpFields;
        private TextBox tbxFilterNumber;
        private TextBox tbxSheet;
        private TextBox tbxParameterRev;
        private TextBox tbxModel;
        private TextBox tbxFrequency;
        private TextBox tbxVoltage;
        private TextBox tbxCurrent;
        private TextBox tbxPower;
        private ListView lvwSheet;
        private Button btnDone;
    }
}
