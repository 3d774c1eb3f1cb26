namespace PassiveControllerInterface
{
    partial class VoltageCalibration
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.btnStartAutoCal = new System.Windows.Forms.Button();
            this.lblSetCount = new System.Windows.Forms.Label();
            this.gbxVoltages = new System.Windows.Forms.GroupBox();
            this.pnlVoltages = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txt24V = new System.Windows.Forms.TextBox();
            this.txt3V3B = new System.Windows.Forms.TextBox();
            this.txt3V3A = new System.Windows.Forms.TextBox();
            this.txt5V = new System.Windows.Forms.TextBox();
            this.txtNeg15 = new System.Windows.Forms.TextBox();
            this.txtPos15 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtCVolts = new System.Windows.Forms.TextBox();
            this.txtBVolts = new System.Windows.Forms.TextBox();
            this.txtAVolts = new System.Windows.Forms.TextBox();
            this.numericUpDownVTuneCA = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownVTuneAB = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownVLoadCA = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownVLoadAB = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownVLineCA = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownVLineBC = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownVLineAB = new System.Windows.Forms.NumericUpDown();
            this.labelVTuneCA = new System.Windows.Forms.Label();
            this.labelVTuneBC = new System.Windows.Forms.Label();
            this.labelVTuneAB = new System.Windows.Forms.Label();
            this.labelVLoadCA = new System.Windows.Forms.Label();
            this.labelVLoadBC = new System.Windows.Forms.Label();
            this.labelVLoadAB = new System.Windows.Forms.Label();
            this.labelVLineCA = new System.Windows.Forms.Label();
            this.labelVLineBC = new System.Windows.Forms.Label();
            this.labelVLineAB = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.groupBox9.SuspendLayout();
            this.gbxVoltages.SuspendLayout();
            this.pnlVoltages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVTuneCA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVTuneAB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVLoadCA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVLoadAB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVLineCA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVLineBC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVLineAB)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox9
            // 
            this.groupBox9.BackColor = System.Drawing.Color.White;
            this.groupBox9.Controls.Add(this.btnStartAutoCal);
            this.groupBox9.Controls.Add(this.lblSetCount);
            this.groupBox9.Controls.Add(this.gbxVoltages);
            this.groupBox9.Controls.Add(this.label10);
            this.groupBox9.Controls.Add(this.txtCVolts);
            this.groupBox9.Controls.Add(this.txtBVolts);
            this.groupBox9.Controls.Add(this.txtAVolts);
            this.groupBox9.Controls.Add(this.numericUpDownVTuneCA);
            this.groupBox9.Controls.Add(this.numericUpDownVTuneAB);
            this.groupBox9.Controls.Add(this.numericUpDownVLoadCA);
            this.groupBox9.Controls.Add(this.numericUpDownVLoadAB);
            this.groupBox9.Controls.Add(this.numericUpDownVLineCA);
            this.groupBox9.Controls.Add(this.numericUpDownVLineBC);
            this.groupBox9.Controls.Add(this.numericUpDownVLineAB);
            this.groupBox9.Controls.Add(this.labelVTuneCA);
            this.groupBox9.Controls.Add(this.labelVTuneBC);
            this.groupBox9.Controls.Add(this.labelVTuneAB);
            this.groupBox9.Controls.Add(this.labelVLoadCA);
            this.groupBox9.Controls.Add(this.labelVLoadBC);
            this.groupBox9.Controls.Add(this.labelVLoadAB);
            this.groupBox9.Controls.Add(this.labelVLineCA);
            this.groupBox9.Controls.Add(this.labelVLineBC);
            this.groupBox9.Controls.Add(this.labelVLineAB);
            this.groupBox9.Controls.Add(this.label7);
            this.groupBox9.Controls.Add(this.label6);
            this.groupBox9.Controls.Add(this.label5);
            this.groupBox9.Controls.Add(this.label4);
            this.groupBox9.Controls.Add(this.label3);
            this.groupBox9.Controls.Add(this.label2);
            this.groupBox9.Location = new System.Drawing.Point(3, 0);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(382, 212);
            this.groupBox9.TabIndex = 9;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "Voltage Calibration";
            // 
            // btnStartAutoCal
            // 
            this.btnStartAutoCal.Location = new System.Drawing.Point(282, 184);
            this.btnStartAutoCal.Name = "btnStartAutoCal";
            this.btnStartAutoCal.Size = new System.Drawing.Size(53, 21);
            this.btnStartAutoCal.TabIndex = 37;
            this.btnStartAutoCal.Text = "Set";
            this.btnStartAutoCal.UseVisualStyleBackColor = true;
            this.btnStartAutoCal.Click += new System.EventHandler(this.btnStartAutoCal_Click);
            // 
            // lblSetCount
            // 
            this.lblSetCount.AutoSize = true;
            this.lblSetCount.Location = new System.Drawing.Point(348, 190);
            this.lblSetCount.Name = "lblSetCount";
            this.lblSetCount.Size = new System.Drawing.Size(0, 13);
            this.lblSetCount.TabIndex = 83;
            // 
            // gbxVoltages
            // 
            this.gbxVoltages.Controls.Add(this.pnlVoltages);
            this.gbxVoltages.Location = new System.Drawing.Point(275, 8);
            this.gbxVoltages.Name = "gbxVoltages";
            this.gbxVoltages.Size = new System.Drawing.Size(101, 167);
            this.gbxVoltages.TabIndex = 82;
            this.gbxVoltages.TabStop = false;
            // 
            // pnlVoltages
            // 
            this.pnlVoltages.Controls.Add(this.label16);
            this.pnlVoltages.Controls.Add(this.label15);
            this.pnlVoltages.Controls.Add(this.label14);
            this.pnlVoltages.Controls.Add(this.label13);
            this.pnlVoltages.Controls.Add(this.txt24V);
            this.pnlVoltages.Controls.Add(this.txt3V3B);
            this.pnlVoltages.Controls.Add(this.txt3V3A);
            this.pnlVoltages.Controls.Add(this.txt5V);
            this.pnlVoltages.Controls.Add(this.txtNeg15);
            this.pnlVoltages.Controls.Add(this.txtPos15);
            this.pnlVoltages.Controls.Add(this.label12);
            this.pnlVoltages.Controls.Add(this.label11);
            this.pnlVoltages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVoltages.Location = new System.Drawing.Point(3, 16);
            this.pnlVoltages.Name = "pnlVoltages";
            this.pnlVoltages.Size = new System.Drawing.Size(95, 148);
            this.pnlVoltages.TabIndex = 0;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(3, 126);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(42, 13);
            this.label16.TabIndex = 20;
            this.label16.Text = "3V3 (B)";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(3, 102);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(42, 13);
            this.label15.TabIndex = 19;
            this.label15.Text = "3V3 (A)";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(3, 78);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(20, 13);
            this.label14.TabIndex = 18;
            this.label14.Text = "5V";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 54);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 13);
            this.label13.TabIndex = 17;
            this.label13.Text = "-15V";
            // 
            // txt24V
            // 
            this.txt24V.Location = new System.Drawing.Point(50, 3);
            this.txt24V.MaxLength = 5;
            this.txt24V.Name = "txt24V";
            this.txt24V.Size = new System.Drawing.Size(42, 20);
            this.txt24V.TabIndex = 11;
            this.txt24V.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PCBVoltagesTextbox_KeyPress);
            // 
            // txt3V3B
            // 
            this.txt3V3B.Location = new System.Drawing.Point(50, 123);
            this.txt3V3B.MaxLength = 5;
            this.txt3V3B.Name = "txt3V3B";
            this.txt3V3B.Size = new System.Drawing.Size(42, 20);
            this.txt3V3B.TabIndex = 16;
            this.txt3V3B.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PCBVoltagesTextbox_KeyPress);
            // 
            // txt3V3A
            // 
            this.txt3V3A.Location = new System.Drawing.Point(50, 99);
            this.txt3V3A.MaxLength = 5;
            this.txt3V3A.Name = "txt3V3A";
            this.txt3V3A.Size = new System.Drawing.Size(42, 20);
            this.txt3V3A.TabIndex = 15;
            this.txt3V3A.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PCBVoltagesTextbox_KeyPress);
            // 
            // txt5V
            // 
            this.txt5V.Location = new System.Drawing.Point(50, 75);
            this.txt5V.MaxLength = 5;
            this.txt5V.Name = "txt5V";
            this.txt5V.Size = new System.Drawing.Size(42, 20);
            this.txt5V.TabIndex = 14;
            this.txt5V.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PCBVoltagesTextbox_KeyPress);
            // 
            // txtNeg15
            // 
            this.txtNeg15.Location = new System.Drawing.Point(50, 51);
            this.txtNeg15.MaxLength = 5;
            this.txtNeg15.Name = "txtNeg15";
            this.txtNeg15.Size = new System.Drawing.Size(42, 20);
            this.txtNeg15.TabIndex = 13;
            this.txtNeg15.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PCBVoltagesTextbox_KeyPress);
            // 
            // txtPos15
            // 
            this.txtPos15.Location = new System.Drawing.Point(50, 27);
            this.txtPos15.MaxLength = 5;
            this.txtPos15.Name = "txtPos15";
            this.txtPos15.Size = new System.Drawing.Size(42, 20);
            this.txtPos15.TabIndex = 12;
            this.txtPos15.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PCBVoltagesTextbox_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 30);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(26, 13);
            this.label12.TabIndex = 11;
            this.label12.Text = "15V";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 6);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(26, 13);
            this.label11.TabIndex = 10;
            this.label11.Text = "24V";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(8, 189);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(38, 13);
            this.label10.TabIndex = 42;
            this.label10.Text = "Target";
            // 
            // txtCVolts
            // 
            this.txtCVolts.Location = new System.Drawing.Point(202, 186);
            this.txtCVolts.MaxLength = 10;
            this.txtCVolts.Name = "txtCVolts";
            this.txtCVolts.Size = new System.Drawing.Size(67, 20);
            this.txtCVolts.TabIndex = 41;
            this.txtCVolts.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PCBVoltagesTextbox_KeyPress);
            // 
            // txtBVolts
            // 
            this.txtBVolts.Location = new System.Drawing.Point(128, 187);
            this.txtBVolts.MaxLength = 10;
            this.txtBVolts.Name = "txtBVolts";
            this.txtBVolts.Size = new System.Drawing.Size(62, 20);
            this.txtBVolts.TabIndex = 40;
            this.txtBVolts.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PCBVoltagesTextbox_KeyPress);
            // 
            // txtAVolts
            // 
            this.txtAVolts.Location = new System.Drawing.Point(49, 187);
            this.txtAVolts.MaxLength = 10;
            this.txtAVolts.Name = "txtAVolts";
            this.txtAVolts.Size = new System.Drawing.Size(67, 20);
            this.txtAVolts.TabIndex = 39;
            this.txtAVolts.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PCBVoltagesTextbox_KeyPress);
            // 
            // numericUpDownVTuneCA
            // 
            this.numericUpDownVTuneCA.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownVTuneCA.Location = new System.Drawing.Point(202, 155);
            this.numericUpDownVTuneCA.Maximum = new decimal(new int[] {
            15000,
            0,
            0,
            0});
            this.numericUpDownVTuneCA.Minimum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownVTuneCA.Name = "numericUpDownVTuneCA";
            this.numericUpDownVTuneCA.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownVTuneCA.TabIndex = 36;
            this.numericUpDownVTuneCA.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownVTuneCA.ValueChanged += new System.EventHandler(this.numericUpDownVTuneCA_ValueChanged);
            // 
            // numericUpDownVTuneAB
            // 
            this.numericUpDownVTuneAB.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownVTuneAB.Location = new System.Drawing.Point(48, 155);
            this.numericUpDownVTuneAB.Maximum = new decimal(new int[] {
            15000,
            0,
            0,
            0});
            this.numericUpDownVTuneAB.Minimum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownVTuneAB.Name = "numericUpDownVTuneAB";
            this.numericUpDownVTuneAB.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownVTuneAB.TabIndex = 35;
            this.numericUpDownVTuneAB.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownVTuneAB.ValueChanged += new System.EventHandler(this.numericUpDownVTuneAB_ValueChanged);
            // 
            // numericUpDownVLoadCA
            // 
            this.numericUpDownVLoadCA.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownVLoadCA.Location = new System.Drawing.Point(202, 102);
            this.numericUpDownVLoadCA.Maximum = new decimal(new int[] {
            15000,
            0,
            0,
            0});
            this.numericUpDownVLoadCA.Minimum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownVLoadCA.Name = "numericUpDownVLoadCA";
            this.numericUpDownVLoadCA.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownVLoadCA.TabIndex = 34;
            this.numericUpDownVLoadCA.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownVLoadCA.ValueChanged += new System.EventHandler(this.numericUpDownVLoadCA_ValueChanged);
            // 
            // numericUpDownVLoadAB
            // 
            this.numericUpDownVLoadAB.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownVLoadAB.Location = new System.Drawing.Point(48, 102);
            this.numericUpDownVLoadAB.Maximum = new decimal(new int[] {
            15000,
            0,
            0,
            0});
            this.numericUpDownVLoadAB.Minimum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownVLoadAB.Name = "numericUpDownVLoadAB";
            this.numericUpDownVLoadAB.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownVLoadAB.TabIndex = 33;
            this.numericUpDownVLoadAB.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownVLoadAB.ValueChanged += new System.EventHandler(this.numericUpDownVLoadAB_ValueChanged);
            // 
            // numericUpDownVLineCA
            // 
            this.numericUpDownVLineCA.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownVLineCA.Location = new System.Drawing.Point(202, 49);
            this.numericUpDownVLineCA.Maximum = new decimal(new int[] {
            15000,
            0,
            0,
            0});
            this.numericUpDownVLineCA.Minimum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownVLineCA.Name = "numericUpDownVLineCA";
            this.numericUpDownVLineCA.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownVLineCA.TabIndex = 32;
            this.numericUpDownVLineCA.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownVLineCA.ValueChanged += new System.EventHandler(this.numericUpDownVLineCA_ValueChanged);
            // 
            // numericUpDownVLineBC
            // 
            this.numericUpDownVLineBC.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownVLineBC.Location = new System.Drawing.Point(125, 49);
            this.numericUpDownVLineBC.Maximum = new decimal(new int[] {
            15000,
            0,
            0,
            0});
            this.numericUpDownVLineBC.Minimum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownVLineBC.Name = "numericUpDownVLineBC";
            this.numericUpDownVLineBC.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownVLineBC.TabIndex = 31;
            this.numericUpDownVLineBC.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownVLineBC.ValueChanged += new System.EventHandler(this.numericUpDownVLineBC_ValueChanged);
            // 
            // numericUpDownVLineAB
            // 
            this.numericUpDownVLineAB.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownVLineAB.Location = new System.Drawing.Point(48, 49);
            this.numericUpDownVLineAB.Maximum = new decimal(new int[] {
            15000,
            0,
            0,
            0});
            this.numericUpDownVLineAB.Minimum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownVLineAB.Name = "numericUpDownVLineAB";
            this.numericUpDownVLineAB.Size = new System.Drawing.Size(67, 20);
            this.numericUpDownVLineAB.TabIndex = 30;
            this.numericUpDownVLineAB.Value = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numericUpDownVLineAB.ValueChanged += new System.EventHandler(this.numericUpDownVLineAB_ValueChanged);
            // 
            // labelVTuneCA
            // 
            this.labelVTuneCA.AutoSize = true;
            this.labelVTuneCA.Location = new System.Drawing.Point(223, 139);
            this.labelVTuneCA.Name = "labelVTuneCA";
            this.labelVTuneCA.Size = new System.Drawing.Size(25, 13);
            this.labelVTuneCA.TabIndex = 20;
            this.labelVTuneCA.Text = "480";
            // 
            // labelVTuneBC
            // 
            this.labelVTuneBC.AutoSize = true;
            this.labelVTuneBC.Location = new System.Drawing.Point(142, 139);
            this.labelVTuneBC.Name = "labelVTuneBC";
            this.labelVTuneBC.Size = new System.Drawing.Size(25, 13);
            this.labelVTuneBC.TabIndex = 19;
            this.labelVTuneBC.Text = "480";
            // 
            // labelVTuneAB
            // 
            this.labelVTuneAB.AutoSize = true;
            this.labelVTuneAB.Location = new System.Drawing.Point(61, 139);
            this.labelVTuneAB.Name = "labelVTuneAB";
            this.labelVTuneAB.Size = new System.Drawing.Size(25, 13);
            this.labelVTuneAB.TabIndex = 18;
            this.labelVTuneAB.Text = "480";
            // 
            // labelVLoadCA
            // 
            this.labelVLoadCA.AutoSize = true;
            this.labelVLoadCA.Location = new System.Drawing.Point(223, 86);
            this.labelVLoadCA.Name = "labelVLoadCA";
            this.labelVLoadCA.Size = new System.Drawing.Size(25, 13);
            this.labelVLoadCA.TabIndex = 17;
            this.labelVLoadCA.Text = "480";
            // 
            // labelVLoadBC
            // 
            this.labelVLoadBC.AutoSize = true;
            this.labelVLoadBC.Location = new System.Drawing.Point(142, 86);
            this.labelVLoadBC.Name = "labelVLoadBC";
            this.labelVLoadBC.Size = new System.Drawing.Size(25, 13);
            this.labelVLoadBC.TabIndex = 16;
            this.labelVLoadBC.Text = "480";
            // 
            // labelVLoadAB
            // 
            this.labelVLoadAB.AutoSize = true;
            this.labelVLoadAB.Location = new System.Drawing.Point(61, 86);
            this.labelVLoadAB.Name = "labelVLoadAB";
            this.labelVLoadAB.Size = new System.Drawing.Size(25, 13);
            this.labelVLoadAB.TabIndex = 15;
            this.labelVLoadAB.Text = "480";
            // 
            // labelVLineCA
            // 
            this.labelVLineCA.AutoSize = true;
            this.labelVLineCA.Location = new System.Drawing.Point(223, 33);
            this.labelVLineCA.Name = "labelVLineCA";
            this.labelVLineCA.Size = new System.Drawing.Size(25, 13);
            this.labelVLineCA.TabIndex = 14;
            this.labelVLineCA.Text = "480";
            // 
            // labelVLineBC
            // 
            this.labelVLineBC.AutoSize = true;
            this.labelVLineBC.Location = new System.Drawing.Point(142, 34);
            this.labelVLineBC.Name = "labelVLineBC";
            this.labelVLineBC.Size = new System.Drawing.Size(25, 13);
            this.labelVLineBC.TabIndex = 13;
            this.labelVLineBC.Text = "480";
            // 
            // labelVLineAB
            // 
            this.labelVLineAB.AutoSize = true;
            this.labelVLineAB.Location = new System.Drawing.Point(61, 33);
            this.labelVLineAB.Name = "labelVLineAB";
            this.labelVLineAB.Size = new System.Drawing.Size(25, 13);
            this.labelVLineAB.TabIndex = 12;
            this.labelVLineAB.Text = "480";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(227, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(21, 13);
            this.label7.TabIndex = 11;
            this.label7.Text = "CA";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(146, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(21, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "BC";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(65, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(21, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "AB";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 139);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "VTune";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "VLoad";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "VLine";
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 500;
            // 
            // VoltageCalibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox9);
            this.Name = "VoltageCalibration";
            this.Size = new System.Drawing.Size(387, 216);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.gbxVoltages.ResumeLayout(false);
            this.pnlVoltages.ResumeLayout(false);
            this.pnlVoltages.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVTuneCA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVTuneAB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVLoadCA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVLoadAB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVLineCA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVLineBC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVLineAB)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Button btnStartAutoCal;
        private System.Windows.Forms.Label lblSetCount;
        private System.Windows.Forms.GroupBox gbxVoltages;
        private System.Windows.Forms.Panel pnlVoltages;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txt24V;
        private System.Windows.Forms.TextBox txt3V3B;
        private System.Windows.Forms.TextBox txt3V3A;
        private System.Windows.Forms.TextBox txt5V;
        private System.Windows.Forms.TextBox txtNeg15;
        private System.Windows.Forms.TextBox txtPos15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtCVolts;
        private System.Windows.Forms.TextBox txtBVolts;
        private System.Windows.Forms.TextBox txtAVolts;
        private System.Windows.Forms.NumericUpDown numericUpDownVTuneCA;
        private System.Windows.Forms.NumericUpDown numericUpDownVTuneAB;
        private System.Windows.Forms.NumericUpDown numericUpDownVLoadCA;
        private System.Windows.Forms.NumericUpDown numericUpDownVLoadAB;
        private System.Windows.Forms.NumericUpDown numericUpDownVLineCA;
        private System.Windows.Forms.NumericUpDown numericUpDownVLineBC;
        private System.Windows.Forms.NumericUpDown numericUpDownVLineAB;
        private System.Windows.Forms.Label labelVTuneCA;
        private System.Windows.Forms.Label labelVTuneBC;
        private System.Windows.Forms.Label labelVTuneAB;
        private System.Windows.Forms.Label labelVLoadCA;
        private System.Windows.Forms.Label labelVLoadBC;
        private System.Windows.Forms.Label labelVLoadAB;
        private System.Windows.Forms.Label labelVLineCA;
        private System.Windows.Forms.Label labelVLineBC;
        private System.Windows.Forms.Label labelVLineAB;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Timer refreshTimer;
    }
}
