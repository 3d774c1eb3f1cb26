namespace PassiveControllerInterface
{
    partial class PQConnctReplacement
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PQConnctReplacement));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.Log = new PassiveControllerInterface.Log();
            this.gbxPreCal = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnPreCal = new System.Windows.Forms.Button();
            this.lblParameter = new System.Windows.Forms.Label();
            this.lblPresentValue = new System.Windows.Forms.Label();
            this.lblInputValue = new System.Windows.Forms.Label();
            this.tbxSalesOrder = new PassiveControllerInterface.ExtendedTextBox();
            this.btnSalesOrder = new System.Windows.Forms.Button();
            this.lblSalesOrderPresent = new System.Windows.Forms.Label();
            this.lblSalesOrder = new System.Windows.Forms.Label();
            this.btnSalesNumber = new System.Windows.Forms.Button();
            this.tbxLineNumber = new PassiveControllerInterface.ExtendedTextBox();
            this.tbxJobNumber = new PassiveControllerInterface.ExtendedTextBox();
            this.lblSalesNumberPresentValue = new System.Windows.Forms.Label();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.gbxSelectModel = new System.Windows.Forms.GroupBox();
            this.cbxRatedPower = new System.Windows.Forms.TextBox();
            this.cbxRatedFrequency = new System.Windows.Forms.TextBox();
            this.cbxRatedVolts = new System.Windows.Forms.TextBox();
            this.cbxType = new System.Windows.Forms.TextBox();
            this.lblUnitType = new System.Windows.Forms.Label();
            this.lblPowerUnit = new System.Windows.Forms.Label();
            this.blFreqUnit = new System.Windows.Forms.Label();
            this.lblVoltUnit = new System.Windows.Forms.Label();
            this.btnModelNext = new System.Windows.Forms.Button();
            this.lblFilterPN = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblUnitVoltage = new System.Windows.Forms.Label();
            this.lblUnitFreq = new System.Windows.Forms.Label();
            this.AddCustomSheet = new System.Windows.Forms.Button();
            this.cbxModelSelect = new System.Windows.Forms.ComboBox();
            this.lblUnitPower = new System.Windows.Forms.Label();
            this.gbxEnableOptions = new System.Windows.Forms.GroupBox();
            this.cbxTuneThermalSwitch = new System.Windows.Forms.CheckBox();
            this.cbxEnableContactor = new System.Windows.Forms.CheckBox();
            this.cbxLineThermalSwitch = new System.Windows.Forms.CheckBox();
            this.cbxEnableAutoReset = new System.Windows.Forms.CheckBox();
            this.btnOptionsMode = new System.Windows.Forms.Button();
            this.gbxVerifyAndSave = new System.Windows.Forms.GroupBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.gbxRatingTable = new System.Windows.Forms.GroupBox();
            this.dgvRatingTable = new System.Windows.Forms.DataGridView();
            this.clmAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDefault = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmNew = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.backgroundTimer = new System.Windows.Forms.Timer(this.components);
            this.asyncWorker = new System.ComponentModel.BackgroundWorker();
            this.pnlMain.SuspendLayout();
            this.gbxPreCal.SuspendLayout();
            this.gbxSelectModel.SuspendLayout();
            this.gbxEnableOptions.SuspendLayout();
            this.gbxVerifyAndSave.SuspendLayout();
            this.gbxRatingTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRatingTable)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.Controls.Add(this.Log);
            this.pnlMain.Controls.Add(this.gbxPreCal);
            this.pnlMain.Controls.Add(this.gbxSelectModel);
            this.pnlMain.Controls.Add(this.gbxEnableOptions);
            this.pnlMain.Controls.Add(this.gbxVerifyAndSave);
            this.pnlMain.Location = new System.Drawing.Point(2, 3);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(577, 818);
            this.pnlMain.TabIndex = 8;
            // 
            // Log
            // 
            this.Log.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Log.BackColor = System.Drawing.Color.White;
            this.Log.Location = new System.Drawing.Point(12, 6);
            this.Log.Name = "Log";
            this.Log.Size = new System.Drawing.Size(553, 90);
            this.Log.TabIndex = 11;
            // 
            // gbxPreCal
            // 
            this.gbxPreCal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxPreCal.BackColor = System.Drawing.Color.White;
            this.gbxPreCal.Controls.Add(this.label1);
            this.gbxPreCal.Controls.Add(this.label68);
            this.gbxPreCal.Controls.Add(this.label61);
            this.gbxPreCal.Controls.Add(this.label5);
            this.gbxPreCal.Controls.Add(this.btnPreCal);
            this.gbxPreCal.Controls.Add(this.lblParameter);
            this.gbxPreCal.Controls.Add(this.lblPresentValue);
            this.gbxPreCal.Controls.Add(this.lblInputValue);
            this.gbxPreCal.Controls.Add(this.tbxSalesOrder);
            this.gbxPreCal.Controls.Add(this.btnSalesOrder);
            this.gbxPreCal.Controls.Add(this.lblSalesOrderPresent);
            this.gbxPreCal.Controls.Add(this.lblSalesOrder);
            this.gbxPreCal.Controls.Add(this.btnSalesNumber);
            this.gbxPreCal.Controls.Add(this.tbxLineNumber);
            this.gbxPreCal.Controls.Add(this.tbxJobNumber);
            this.gbxPreCal.Controls.Add(this.lblSalesNumberPresentValue);
            this.gbxPreCal.Controls.Add(this.lblSerialNumber);
            this.gbxPreCal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxPreCal.Location = new System.Drawing.Point(12, 103);
            this.gbxPreCal.Name = "gbxPreCal";
            this.gbxPreCal.Size = new System.Drawing.Size(553, 116);
            this.gbxPreCal.TabIndex = 10;
            this.gbxPreCal.TabStop = false;
            this.gbxPreCal.Text = "Step 1 - Pre Cal Setup";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(123, 23);
            this.label1.MaximumSize = new System.Drawing.Size(2, 1000);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(2, 77);
            this.label1.TabIndex = 116;
            // 
            // label68
            // 
            this.label68.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label68.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label68.Location = new System.Drawing.Point(257, 23);
            this.label68.MaximumSize = new System.Drawing.Size(2, 1000);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(2, 77);
            this.label68.TabIndex = 115;
            // 
            // label61
            // 
            this.label61.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label61.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label61.Location = new System.Drawing.Point(9, 38);
            this.label61.MaximumSize = new System.Drawing.Size(1000, 2);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(438, 2);
            this.label61.TabIndex = 114;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(344, 52);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(12, 16);
            this.label5.TabIndex = 113;
            this.label5.Text = "-";
            // 
            // btnPreCal
            // 
            this.btnPreCal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreCal.Enabled = false;
            this.btnPreCal.Location = new System.Drawing.Point(474, 77);
            this.btnPreCal.Name = "btnPreCal";
            this.btnPreCal.Size = new System.Drawing.Size(74, 28);
            this.btnPreCal.TabIndex = 112;
            this.btnPreCal.Text = "Next ";
            this.btnPreCal.UseVisualStyleBackColor = true;
            this.btnPreCal.Click += new System.EventHandler(this.btnPreCal_Click);
            // 
            // lblParameter
            // 
            this.lblParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblParameter.AutoSize = true;
            this.lblParameter.Location = new System.Drawing.Point(34, 22);
            this.lblParameter.Name = "lblParameter";
            this.lblParameter.Size = new System.Drawing.Size(71, 16);
            this.lblParameter.TabIndex = 111;
            this.lblParameter.Text = "Parameter";
            // 
            // lblPresentValue
            // 
            this.lblPresentValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPresentValue.AutoSize = true;
            this.lblPresentValue.Location = new System.Drawing.Point(149, 22);
            this.lblPresentValue.Name = "lblPresentValue";
            this.lblPresentValue.Size = new System.Drawing.Size(92, 16);
            this.lblPresentValue.TabIndex = 110;
            this.lblPresentValue.Text = "Present Value";
            // 
            // lblInputValue
            // 
            this.lblInputValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInputValue.AutoSize = true;
            this.lblInputValue.Location = new System.Drawing.Point(274, 22);
            this.lblInputValue.Name = "lblInputValue";
            this.lblInputValue.Size = new System.Drawing.Size(106, 16);
            this.lblInputValue.TabIndex = 109;
            this.lblInputValue.Text = "User Input Value";
            // 
            // tbxSalesOrder
            // 
            this.tbxSalesOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxSalesOrder.DelayedTextChangedTimeout = 4000;
            this.tbxSalesOrder.LinkedParameter = "USER_STATE";
            this.tbxSalesOrder.Location = new System.Drawing.Point(277, 77);
            this.tbxSalesOrder.MaxLength = 10;
            this.tbxSalesOrder.Name = "tbxSalesOrder";
            this.tbxSalesOrder.SecondaryLinkedParameter = "USER_STATE";
            this.tbxSalesOrder.Size = new System.Drawing.Size(103, 22);
            this.tbxSalesOrder.TabIndex = 107;
            // 
            // btnSalesOrder
            // 
            this.btnSalesOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSalesOrder.Location = new System.Drawing.Point(389, 77);
            this.btnSalesOrder.Name = "btnSalesOrder";
            this.btnSalesOrder.Size = new System.Drawing.Size(57, 23);
            this.btnSalesOrder.TabIndex = 108;
            this.btnSalesOrder.TabStop = false;
            this.btnSalesOrder.Text = "Write";
            this.btnSalesOrder.UseVisualStyleBackColor = true;
            this.btnSalesOrder.Click += new System.EventHandler(this.btnSalesOrder_Click);
            // 
            // lblSalesOrderPresent
            // 
            this.lblSalesOrderPresent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSalesOrderPresent.AutoSize = true;
            this.lblSalesOrderPresent.Location = new System.Drawing.Point(149, 80);
            this.lblSalesOrderPresent.Name = "lblSalesOrderPresent";
            this.lblSalesOrderPresent.Size = new System.Drawing.Size(57, 16);
            this.lblSalesOrderPresent.TabIndex = 106;
            this.lblSalesOrderPresent.Text = "0000000";
            // 
            // lblSalesOrder
            // 
            this.lblSalesOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSalesOrder.AutoSize = true;
            this.lblSalesOrder.Location = new System.Drawing.Point(22, 80);
            this.lblSalesOrder.Name = "lblSalesOrder";
            this.lblSalesOrder.Size = new System.Drawing.Size(83, 16);
            this.lblSalesOrder.TabIndex = 105;
            this.lblSalesOrder.Text = "Sales Order:";
            // 
            // btnSalesNumber
            // 
            this.btnSalesNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSalesNumber.Location = new System.Drawing.Point(389, 48);
            this.btnSalesNumber.Name = "btnSalesNumber";
            this.btnSalesNumber.Size = new System.Drawing.Size(57, 23);
            this.btnSalesNumber.TabIndex = 104;
            this.btnSalesNumber.TabStop = false;
            this.btnSalesNumber.Text = "Write";
            this.btnSalesNumber.UseVisualStyleBackColor = true;
            this.btnSalesNumber.Click += new System.EventHandler(this.btnSalesNumber_Click);
            // 
            // tbxLineNumber
            // 
            this.tbxLineNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxLineNumber.DelayedTextChangedTimeout = 4000;
            this.tbxLineNumber.LinkedParameter = "USER_STATE";
            this.tbxLineNumber.Location = new System.Drawing.Point(359, 49);
            this.tbxLineNumber.Name = "tbxLineNumber";
            this.tbxLineNumber.SecondaryLinkedParameter = "USER_STATE";
            this.tbxLineNumber.Size = new System.Drawing.Size(21, 22);
            this.tbxLineNumber.TabIndex = 102;
            // 
            // tbxJobNumber
            // 
            this.tbxJobNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxJobNumber.DelayedTextChangedTimeout = 4000;
            this.tbxJobNumber.LinkedParameter = "USER_STATE";
            this.tbxJobNumber.Location = new System.Drawing.Point(277, 49);
            this.tbxJobNumber.MaxLength = 10;
            this.tbxJobNumber.Name = "tbxJobNumber";
            this.tbxJobNumber.SecondaryLinkedParameter = "USER_STATE";
            this.tbxJobNumber.Size = new System.Drawing.Size(66, 22);
            this.tbxJobNumber.TabIndex = 101;
            // 
            // lblSalesNumberPresentValue
            // 
            this.lblSalesNumberPresentValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSalesNumberPresentValue.AutoSize = true;
            this.lblSalesNumberPresentValue.Location = new System.Drawing.Point(149, 52);
            this.lblSalesNumberPresentValue.Name = "lblSalesNumberPresentValue";
            this.lblSalesNumberPresentValue.Size = new System.Drawing.Size(75, 16);
            this.lblSalesNumberPresentValue.TabIndex = 100;
            this.lblSalesNumberPresentValue.Text = "0000000-00";
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSerialNumber.AutoSize = true;
            this.lblSerialNumber.Location = new System.Drawing.Point(8, 52);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(97, 16);
            this.lblSerialNumber.TabIndex = 99;
            this.lblSerialNumber.Text = "Serial Number:";
            // 
            // gbxSelectModel
            // 
            this.gbxSelectModel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxSelectModel.BackColor = System.Drawing.Color.White;
            this.gbxSelectModel.Controls.Add(this.cbxRatedPower);
            this.gbxSelectModel.Controls.Add(this.cbxRatedFrequency);
            this.gbxSelectModel.Controls.Add(this.cbxRatedVolts);
            this.gbxSelectModel.Controls.Add(this.cbxType);
            this.gbxSelectModel.Controls.Add(this.lblUnitType);
            this.gbxSelectModel.Controls.Add(this.lblPowerUnit);
            this.gbxSelectModel.Controls.Add(this.blFreqUnit);
            this.gbxSelectModel.Controls.Add(this.lblVoltUnit);
            this.gbxSelectModel.Controls.Add(this.btnModelNext);
            this.gbxSelectModel.Controls.Add(this.lblFilterPN);
            this.gbxSelectModel.Controls.Add(this.lblDescription);
            this.gbxSelectModel.Controls.Add(this.lblUnitVoltage);
            this.gbxSelectModel.Controls.Add(this.lblUnitFreq);
            this.gbxSelectModel.Controls.Add(this.AddCustomSheet);
            this.gbxSelectModel.Controls.Add(this.cbxModelSelect);
            this.gbxSelectModel.Controls.Add(this.lblUnitPower);
            this.gbxSelectModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxSelectModel.Location = new System.Drawing.Point(14, 225);
            this.gbxSelectModel.Name = "gbxSelectModel";
            this.gbxSelectModel.Size = new System.Drawing.Size(553, 152);
            this.gbxSelectModel.TabIndex = 0;
            this.gbxSelectModel.TabStop = false;
            this.gbxSelectModel.Text = "Step 2 - Select Model";
            // 
            // cbxRatedPower
            // 
            this.cbxRatedPower.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxRatedPower.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cbxRatedPower.Location = new System.Drawing.Point(358, 117);
            this.cbxRatedPower.Name = "cbxRatedPower";
            this.cbxRatedPower.ReadOnly = true;
            this.cbxRatedPower.Size = new System.Drawing.Size(56, 22);
            this.cbxRatedPower.TabIndex = 102;
            // 
            // cbxRatedFrequency
            // 
            this.cbxRatedFrequency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxRatedFrequency.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cbxRatedFrequency.Location = new System.Drawing.Point(358, 85);
            this.cbxRatedFrequency.Name = "cbxRatedFrequency";
            this.cbxRatedFrequency.ReadOnly = true;
            this.cbxRatedFrequency.Size = new System.Drawing.Size(56, 22);
            this.cbxRatedFrequency.TabIndex = 101;
            // 
            // cbxRatedVolts
            // 
            this.cbxRatedVolts.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cbxRatedVolts.Location = new System.Drawing.Point(121, 115);
            this.cbxRatedVolts.Name = "cbxRatedVolts";
            this.cbxRatedVolts.ReadOnly = true;
            this.cbxRatedVolts.Size = new System.Drawing.Size(56, 22);
            this.cbxRatedVolts.TabIndex = 100;
            // 
            // cbxType
            // 
            this.cbxType.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cbxType.Location = new System.Drawing.Point(121, 83);
            this.cbxType.Name = "cbxType";
            this.cbxType.ReadOnly = true;
            this.cbxType.Size = new System.Drawing.Size(56, 22);
            this.cbxType.TabIndex = 99;
            // 
            // lblUnitType
            // 
            this.lblUnitType.AutoSize = true;
            this.lblUnitType.Location = new System.Drawing.Point(34, 89);
            this.lblUnitType.Name = "lblUnitType";
            this.lblUnitType.Size = new System.Drawing.Size(43, 16);
            this.lblUnitType.TabIndex = 86;
            this.lblUnitType.Text = "Type:";
            // 
            // lblPowerUnit
            // 
            this.lblPowerUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPowerUnit.AutoSize = true;
            this.lblPowerUnit.Location = new System.Drawing.Point(417, 117);
            this.lblPowerUnit.Name = "lblPowerUnit";
            this.lblPowerUnit.Size = new System.Drawing.Size(27, 16);
            this.lblPowerUnit.TabIndex = 84;
            this.lblPowerUnit.Text = "HP";
            // 
            // blFreqUnit
            // 
            this.blFreqUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.blFreqUnit.AutoSize = true;
            this.blFreqUnit.Location = new System.Drawing.Point(417, 89);
            this.blFreqUnit.Name = "blFreqUnit";
            this.blFreqUnit.Size = new System.Drawing.Size(24, 16);
            this.blFreqUnit.TabIndex = 83;
            this.blFreqUnit.Text = "Hz";
            // 
            // lblVoltUnit
            // 
            this.lblVoltUnit.AutoSize = true;
            this.lblVoltUnit.Location = new System.Drawing.Point(176, 117);
            this.lblVoltUnit.Name = "lblVoltUnit";
            this.lblVoltUnit.Size = new System.Drawing.Size(39, 16);
            this.lblVoltUnit.TabIndex = 82;
            this.lblVoltUnit.Text = "Vrms";
            // 
            // btnModelNext
            // 
            this.btnModelNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModelNext.Enabled = false;
            this.btnModelNext.Location = new System.Drawing.Point(472, 112);
            this.btnModelNext.Name = "btnModelNext";
            this.btnModelNext.Size = new System.Drawing.Size(74, 28);
            this.btnModelNext.TabIndex = 76;
            this.btnModelNext.Text = "Next ";
            this.btnModelNext.UseVisualStyleBackColor = true;
            this.btnModelNext.Click += new System.EventHandler(this.btnModelNext_Click);
            // 
            // lblFilterPN
            // 
            this.lblFilterPN.AutoSize = true;
            this.lblFilterPN.Location = new System.Drawing.Point(12, 46);
            this.lblFilterPN.Name = "lblFilterPN";
            this.lblFilterPN.Size = new System.Drawing.Size(118, 16);
            this.lblFilterPN.TabIndex = 74;
            this.lblFilterPN.Text = "Filter Part Number:";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(12, 20);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(332, 16);
            this.lblDescription.TabIndex = 78;
            this.lblDescription.Text = "Select the filter\'s part  number and confirm filter\'s rating. ";
            // 
            // lblUnitVoltage
            // 
            this.lblUnitVoltage.AutoSize = true;
            this.lblUnitVoltage.Location = new System.Drawing.Point(34, 117);
            this.lblUnitVoltage.Name = "lblUnitVoltage";
            this.lblUnitVoltage.Size = new System.Drawing.Size(81, 16);
            this.lblUnitVoltage.TabIndex = 0;
            this.lblUnitVoltage.Text = "Rated Volts:";
            // 
            // lblUnitFreq
            // 
            this.lblUnitFreq.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnitFreq.AutoSize = true;
            this.lblUnitFreq.Location = new System.Drawing.Point(229, 89);
            this.lblUnitFreq.Name = "lblUnitFreq";
            this.lblUnitFreq.Size = new System.Drawing.Size(115, 16);
            this.lblUnitFreq.TabIndex = 7;
            this.lblUnitFreq.Text = "Rated Frequency:";
            // 
            // AddCustomSheet
            // 
            this.AddCustomSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.AddCustomSheet.Location = new System.Drawing.Point(432, 12);
            this.AddCustomSheet.Name = "AddCustomSheet";
            this.AddCustomSheet.Size = new System.Drawing.Size(115, 24);
            this.AddCustomSheet.TabIndex = 4;
            this.AddCustomSheet.Text = "Add New Filter";
            this.AddCustomSheet.UseVisualStyleBackColor = true;
            this.AddCustomSheet.Click += new System.EventHandler(this.AddCustomSheet_Click);
            // 
            // cbxModelSelect
            // 
            this.cbxModelSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxModelSelect.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbxModelSelect.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbxModelSelect.FormattingEnabled = true;
            this.cbxModelSelect.Location = new System.Drawing.Point(136, 42);
            this.cbxModelSelect.Name = "cbxModelSelect";
            this.cbxModelSelect.Size = new System.Drawing.Size(277, 24);
            this.cbxModelSelect.TabIndex = 75;
            this.cbxModelSelect.SelectedIndexChanged += new System.EventHandler(this.cbxModelSelect_SelectedIndexChanged);
            // 
            // lblUnitPower
            // 
            this.lblUnitPower.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnitPower.AutoSize = true;
            this.lblUnitPower.Location = new System.Drawing.Point(229, 117);
            this.lblUnitPower.Name = "lblUnitPower";
            this.lblUnitPower.Size = new System.Drawing.Size(89, 16);
            this.lblUnitPower.TabIndex = 9;
            this.lblUnitPower.Text = "Rated Power:";
            // 
            // gbxEnableOptions
            // 
            this.gbxEnableOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxEnableOptions.BackColor = System.Drawing.Color.White;
            this.gbxEnableOptions.Controls.Add(this.cbxTuneThermalSwitch);
            this.gbxEnableOptions.Controls.Add(this.cbxEnableContactor);
            this.gbxEnableOptions.Controls.Add(this.cbxLineThermalSwitch);
            this.gbxEnableOptions.Controls.Add(this.cbxEnableAutoReset);
            this.gbxEnableOptions.Controls.Add(this.btnOptionsMode);
            this.gbxEnableOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxEnableOptions.Location = new System.Drawing.Point(12, 383);
            this.gbxEnableOptions.Name = "gbxEnableOptions";
            this.gbxEnableOptions.Size = new System.Drawing.Size(553, 126);
            this.gbxEnableOptions.TabIndex = 1;
            this.gbxEnableOptions.TabStop = false;
            this.gbxEnableOptions.Text = "Step 3 - Enable Options";
            // 
            // cbxTuneThermalSwitch
            // 
            this.cbxTuneThermalSwitch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxTuneThermalSwitch.AutoSize = true;
            this.cbxTuneThermalSwitch.Location = new System.Drawing.Point(37, 40);
            this.cbxTuneThermalSwitch.Name = "cbxTuneThermalSwitch";
            this.cbxTuneThermalSwitch.Size = new System.Drawing.Size(198, 20);
            this.cbxTuneThermalSwitch.TabIndex = 72;
            this.cbxTuneThermalSwitch.Text = "Enable Tune Thermal Switch";
            this.cbxTuneThermalSwitch.UseVisualStyleBackColor = true;
            this.cbxTuneThermalSwitch.Visible = false;
            // 
            // cbxEnableContactor
            // 
            this.cbxEnableContactor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxEnableContactor.AutoSize = true;
            this.cbxEnableContactor.Checked = true;
            this.cbxEnableContactor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxEnableContactor.Location = new System.Drawing.Point(368, 40);
            this.cbxEnableContactor.Name = "cbxEnableContactor";
            this.cbxEnableContactor.Size = new System.Drawing.Size(175, 20);
            this.cbxEnableContactor.TabIndex = 73;
            this.cbxEnableContactor.Text = "Enable Contactor Control";
            this.cbxEnableContactor.UseVisualStyleBackColor = true;
            // 
            // cbxLineThermalSwitch
            // 
            this.cbxLineThermalSwitch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxLineThermalSwitch.AutoSize = true;
            this.cbxLineThermalSwitch.Location = new System.Drawing.Point(37, 63);
            this.cbxLineThermalSwitch.Name = "cbxLineThermalSwitch";
            this.cbxLineThermalSwitch.Size = new System.Drawing.Size(192, 20);
            this.cbxLineThermalSwitch.TabIndex = 98;
            this.cbxLineThermalSwitch.Text = "Enable Line Thermal Switch";
            this.cbxLineThermalSwitch.UseVisualStyleBackColor = true;
            this.cbxLineThermalSwitch.Visible = false;
            // 
            // cbxEnableAutoReset
            // 
            this.cbxEnableAutoReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxEnableAutoReset.AutoSize = true;
            this.cbxEnableAutoReset.Checked = true;
            this.cbxEnableAutoReset.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxEnableAutoReset.Location = new System.Drawing.Point(37, 21);
            this.cbxEnableAutoReset.Name = "cbxEnableAutoReset";
            this.cbxEnableAutoReset.Size = new System.Drawing.Size(139, 20);
            this.cbxEnableAutoReset.TabIndex = 74;
            this.cbxEnableAutoReset.Text = "Enable Auto Reset";
            this.cbxEnableAutoReset.UseVisualStyleBackColor = true;
            // 
            // btnOptionsMode
            // 
            this.btnOptionsMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOptionsMode.Location = new System.Drawing.Point(12, 89);
            this.btnOptionsMode.Name = "btnOptionsMode";
            this.btnOptionsMode.Size = new System.Drawing.Size(531, 30);
            this.btnOptionsMode.TabIndex = 10;
            this.btnOptionsMode.TabStop = false;
            this.btnOptionsMode.Text = "Next";
            this.btnOptionsMode.UseVisualStyleBackColor = true;
            this.btnOptionsMode.Click += new System.EventHandler(this.btnOptionsMode_Click);
            // 
            // gbxVerifyAndSave
            // 
            this.gbxVerifyAndSave.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxVerifyAndSave.BackColor = System.Drawing.Color.White;
            this.gbxVerifyAndSave.Controls.Add(this.btnExit);
            this.gbxVerifyAndSave.Controls.Add(this.gbxRatingTable);
            this.gbxVerifyAndSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxVerifyAndSave.Location = new System.Drawing.Point(12, 515);
            this.gbxVerifyAndSave.Name = "gbxVerifyAndSave";
            this.gbxVerifyAndSave.Size = new System.Drawing.Size(553, 299);
            this.gbxVerifyAndSave.TabIndex = 4;
            this.gbxVerifyAndSave.TabStop = false;
            this.gbxVerifyAndSave.Text = "Step 4 - Verify and Save";
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.Location = new System.Drawing.Point(12, 259);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(531, 34);
            this.btnExit.TabIndex = 34;
            this.btnExit.Text = "Save and Log";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // gbxRatingTable
            // 
            this.gbxRatingTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxRatingTable.Controls.Add(this.dgvRatingTable);
            this.gbxRatingTable.Location = new System.Drawing.Point(9, 21);
            this.gbxRatingTable.Name = "gbxRatingTable";
            this.gbxRatingTable.Size = new System.Drawing.Size(537, 232);
            this.gbxRatingTable.TabIndex = 33;
            this.gbxRatingTable.TabStop = false;
            this.gbxRatingTable.Text = "Calibration Data";
            // 
            // dgvRatingTable
            // 
            this.dgvRatingTable.AllowUserToAddRows = false;
            this.dgvRatingTable.AllowUserToDeleteRows = false;
            this.dgvRatingTable.AllowUserToOrderColumns = true;
            this.dgvRatingTable.AllowUserToResizeColumns = false;
            this.dgvRatingTable.AllowUserToResizeRows = false;
            this.dgvRatingTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRatingTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmAddress,
            this.clmDescription,
            this.clmDefault,
            this.clmNew});
            this.dgvRatingTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRatingTable.Location = new System.Drawing.Point(3, 18);
            this.dgvRatingTable.Name = "dgvRatingTable";
            this.dgvRatingTable.RowHeadersWidth = 51;
            this.dgvRatingTable.Size = new System.Drawing.Size(531, 211);
            this.dgvRatingTable.TabIndex = 5;
            // 
            // clmAddress
            // 
            this.clmAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmAddress.HeaderText = "Address";
            this.clmAddress.MinimumWidth = 6;
            this.clmAddress.Name = "clmAddress";
            this.clmAddress.ReadOnly = true;
            this.clmAddress.Width = 84;
            // 
            // clmDescription
            // 
            this.clmDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmDescription.HeaderText = "Description";
            this.clmDescription.MinimumWidth = 6;
            this.clmDescription.Name = "clmDescription";
            this.clmDescription.ReadOnly = true;
            this.clmDescription.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // clmDefault
            // 
            this.clmDefault.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmDefault.HeaderText = "Default";
            this.clmDefault.MinimumWidth = 6;
            this.clmDefault.Name = "clmDefault";
            this.clmDefault.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.clmDefault.Width = 75;
            // 
            // clmNew
            // 
            this.clmNew.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmNew.HeaderText = "New";
            this.clmNew.MinimumWidth = 6;
            this.clmNew.Name = "clmNew";
            this.clmNew.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmNew.Width = 60;
            // 
            // backgroundTimer
            // 
            this.backgroundTimer.Interval = 750;
            this.backgroundTimer.Tick += new System.EventHandler(this.backgroundTimer_Tick);
            // 
            // PQConnctReplacement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(583, 822);
            this.Controls.Add(this.pnlMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(699, 861);
            this.MinimumSize = new System.Drawing.Size(599, 861);
            this.Name = "PQConnctReplacement";
            this.Text = "PQconnect Replacement";
            this.pnlMain.ResumeLayout(false);
            this.gbxPreCal.ResumeLayout(false);
            this.gbxPreCal.PerformLayout();
            this.gbxSelectModel.ResumeLayout(false);
            this.gbxSelectModel.PerformLayout();
            this.gbxEnableOptions.ResumeLayout(false);
            this.gbxEnableOptions.PerformLayout();
            this.gbxVerifyAndSave.ResumeLayout(false);
            this.gbxRatingTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRatingTable)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.GroupBox gbxSelectModel;
        private System.Windows.Forms.TextBox cbxRatedPower;
        private System.Windows.Forms.TextBox cbxRatedFrequency;
        private System.Windows.Forms.TextBox cbxRatedVolts;
        private System.Windows.Forms.TextBox cbxType;
        private System.Windows.Forms.Label lblUnitType;
        private System.Windows.Forms.Label lblPowerUnit;
        private System.Windows.Forms.Label blFreqUnit;
        private System.Windows.Forms.Label lblVoltUnit;
        private System.Windows.Forms.Button btnModelNext;
        private System.Windows.Forms.Label lblFilterPN;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblUnitVoltage;
        private System.Windows.Forms.Label lblUnitFreq;
        private System.Windows.Forms.Button AddCustomSheet;
        private System.Windows.Forms.ComboBox cbxModelSelect;
        private System.Windows.Forms.Label lblUnitPower;
        private System.Windows.Forms.GroupBox gbxEnableOptions;
        private System.Windows.Forms.Button btnOptionsMode;
        private System.Windows.Forms.CheckBox cbxTuneThermalSwitch;
        private System.Windows.Forms.CheckBox cbxEnableAutoReset;
        private System.Windows.Forms.CheckBox cbxEnableContactor;
        private System.Windows.Forms.CheckBox cbxLineThermalSwitch;
        private System.Windows.Forms.GroupBox gbxVerifyAndSave;
        private System.Windows.Forms.GroupBox gbxRatingTable;
        private System.Windows.Forms.DataGridView dgvRatingTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDefault;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmNew;
        private System.Windows.Forms.GroupBox gbxPreCal;
        private System.Windows.Forms.Button btnPreCal;
        private System.Windows.Forms.Label lblParameter;
        private System.Windows.Forms.Label lblPresentValue;
        private System.Windows.Forms.Label lblInputValue;
        private ExtendedTextBox tbxSalesOrder;
        private System.Windows.Forms.Button btnSalesOrder;
        private System.Windows.Forms.Label lblSalesOrderPresent;
        private System.Windows.Forms.Label lblSalesOrder;
        private System.Windows.Forms.Button btnSalesNumber;
        private ExtendedTextBox tbxLineNumber;
        private ExtendedTextBox tbxJobNumber;
        private System.Windows.Forms.Label lblSalesNumberPresentValue;
        private System.Windows.Forms.Label lblSerialNumber;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Timer backgroundTimer;
        private System.ComponentModel.BackgroundWorker asyncWorker;
        private System.Windows.Forms.Button btnExit;
        private Log Log;
    }
}
