namespace PassiveControllerInterface
{
    partial class Calibrate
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Calibrate));
            this.btnSave = new System.Windows.Forms.Button();
            this.miscGroupBox = new System.Windows.Forms.GroupBox();
            this.buttonClearHistory = new System.Windows.Forms.Button();
            this.btnDefaultNonCal = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxRatedVoltage = new System.Windows.Forms.TextBox();
            this.btnDefault = new System.Windows.Forms.Button();
            this.lblSystemState = new System.Windows.Forms.Label();
            this.labelCurrent = new System.Windows.Forms.Label();
            this.cbxRatedVoltage = new System.Windows.Forms.ComboBox();
            this.labelNew = new System.Windows.Forms.Label();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.btnSetSN = new System.Windows.Forms.Button();
            this.lblSNDash = new System.Windows.Forms.Label();
            this.tbxPCBTestNumber = new System.Windows.Forms.TextBox();
            this.tbxPCBSerialNumber = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.step3GroupBox = new System.Windows.Forms.GroupBox();
            this.lblCalibrationState = new System.Windows.Forms.Label();
            this.btnStartCal = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tmrBackgroundUpdate = new System.Windows.Forms.Timer(this.components);
            this.bwSaveSettings = new System.ComponentModel.BackgroundWorker();
            this.bwClearHistory = new System.ComponentModel.BackgroundWorker();
            this.lblSalesNumberPresentValue = new System.Windows.Forms.Label();
            this.btnSetUnitSN = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.tbxUnitLineNumber = new System.Windows.Forms.TextBox();
            this.tbxUnitJobNumber = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panelPCBSN = new System.Windows.Forms.Panel();
            this.step1GroupBox = new System.Windows.Forms.GroupBox();
            this.step2GroupBox = new System.Windows.Forms.GroupBox();
            this.PostCalgroupBox = new System.Windows.Forms.GroupBox();
            this.miscGroupBox.SuspendLayout();
            this.step3GroupBox.SuspendLayout();
            this.panelPCBSN.SuspendLayout();
            this.step1GroupBox.SuspendLayout();
            this.step2GroupBox.SuspendLayout();
            this.PostCalgroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(9, 19);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(389, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save Parameters";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // miscGroupBox
            // 
            this.miscGroupBox.Controls.Add(this.panelPCBSN);
            this.miscGroupBox.Controls.Add(this.btnDefaultNonCal);
            this.miscGroupBox.Controls.Add(this.btnLoad);
            this.miscGroupBox.Location = new System.Drawing.Point(15, 334);
            this.miscGroupBox.Name = "miscGroupBox";
            this.miscGroupBox.Size = new System.Drawing.Size(410, 75);
            this.miscGroupBox.TabIndex = 1;
            this.miscGroupBox.TabStop = false;
            this.miscGroupBox.Text = "Miscellaneous Settings";
            // 
            // buttonClearHistory
            // 
            this.buttonClearHistory.Location = new System.Drawing.Point(9, 48);
            this.buttonClearHistory.Name = "buttonClearHistory";
            this.buttonClearHistory.Size = new System.Drawing.Size(389, 23);
            this.buttonClearHistory.TabIndex = 17;
            this.buttonClearHistory.Text = "Clear History";
            this.buttonClearHistory.UseVisualStyleBackColor = true;
            this.buttonClearHistory.Click += new System.EventHandler(this.buttonClearHistory_Click);
            // 
            // btnDefaultNonCal
            // 
            this.btnDefaultNonCal.Location = new System.Drawing.Point(219, 19);
            this.btnDefaultNonCal.Name = "btnDefaultNonCal";
            this.btnDefaultNonCal.Size = new System.Drawing.Size(181, 23);
            this.btnDefaultNonCal.TabIndex = 13;
            this.btnDefaultNonCal.Text = "Default Non-Cal Parameters";
            this.btnDefaultNonCal.UseVisualStyleBackColor = true;
            this.btnDefaultNonCal.Click += new System.EventHandler(this.btnDefaultNonCal_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(11, 19);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(165, 23);
            this.btnLoad.TabIndex = 1;
            this.btnLoad.Text = "Load Parameters";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Rated Voltage:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(184, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "System Status:";
            // 
            // textBoxRatedVoltage
            // 
            this.textBoxRatedVoltage.Location = new System.Drawing.Point(344, 19);
            this.textBoxRatedVoltage.Name = "textBoxRatedVoltage";
            this.textBoxRatedVoltage.ReadOnly = true;
            this.textBoxRatedVoltage.Size = new System.Drawing.Size(55, 20);
            this.textBoxRatedVoltage.TabIndex = 16;
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(11, 19);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(162, 23);
            this.btnDefault.TabIndex = 2;
            this.btnDefault.Text = "Default All Parameters";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // lblSystemState
            // 
            this.lblSystemState.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSystemState.Location = new System.Drawing.Point(266, 24);
            this.lblSystemState.Name = "lblSystemState";
            this.lblSystemState.Size = new System.Drawing.Size(127, 13);
            this.lblSystemState.TabIndex = 6;
            // 
            // labelCurrent
            // 
            this.labelCurrent.AutoSize = true;
            this.labelCurrent.Location = new System.Drawing.Point(288, 22);
            this.labelCurrent.Name = "labelCurrent";
            this.labelCurrent.Size = new System.Drawing.Size(44, 13);
            this.labelCurrent.TabIndex = 15;
            this.labelCurrent.Text = "Current:";
            this.labelCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbxRatedVoltage
            // 
            this.cbxRatedVoltage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRatedVoltage.FormattingEnabled = true;
            this.cbxRatedVoltage.Items.AddRange(new object[] {
            "240",
            "400",
            "480",
            "600"});
            this.cbxRatedVoltage.Location = new System.Drawing.Point(219, 19);
            this.cbxRatedVoltage.Name = "cbxRatedVoltage";
            this.cbxRatedVoltage.Size = new System.Drawing.Size(53, 21);
            this.cbxRatedVoltage.TabIndex = 2;
            this.cbxRatedVoltage.SelectedIndexChanged += new System.EventHandler(this.cbxRatedVoltage_SelectedIndexChanged);
            // 
            // labelNew
            // 
            this.labelNew.AutoSize = true;
            this.labelNew.Location = new System.Drawing.Point(176, 22);
            this.labelNew.Name = "labelNew";
            this.labelNew.Size = new System.Drawing.Size(32, 13);
            this.labelNew.TabIndex = 14;
            this.labelNew.Text = "New:";
            this.labelNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.AutoSize = true;
            this.lblSerialNumber.Location = new System.Drawing.Point(70, 8);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(82, 13);
            this.lblSerialNumber.TabIndex = 12;
            this.lblSerialNumber.Text = "000000000-000";
            // 
            // btnSetSN
            // 
            this.btnSetSN.Location = new System.Drawing.Point(341, 3);
            this.btnSetSN.Name = "btnSetSN";
            this.btnSetSN.Size = new System.Drawing.Size(56, 22);
            this.btnSetSN.TabIndex = 11;
            this.btnSetSN.Text = "Set";
            this.btnSetSN.UseVisualStyleBackColor = true;
            this.btnSetSN.Visible = false;
            this.btnSetSN.Click += new System.EventHandler(this.btnPCBSerialNumberSetSN_Click);
            // 
            // lblSNDash
            // 
            this.lblSNDash.AutoSize = true;
            this.lblSNDash.Location = new System.Drawing.Point(274, 8);
            this.lblSNDash.Name = "lblSNDash";
            this.lblSNDash.Size = new System.Drawing.Size(10, 13);
            this.lblSNDash.TabIndex = 10;
            this.lblSNDash.Text = "-";
            this.lblSNDash.Visible = false;
            // 
            // tbxPCBTestNumber
            // 
            this.tbxPCBTestNumber.Location = new System.Drawing.Point(290, 5);
            this.tbxPCBTestNumber.MaxLength = 3;
            this.tbxPCBTestNumber.Name = "tbxPCBTestNumber";
            this.tbxPCBTestNumber.Size = new System.Drawing.Size(46, 20);
            this.tbxPCBTestNumber.TabIndex = 9;
            this.tbxPCBTestNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbxPCBTestNumber.Visible = false;
            // 
            // tbxPCBSerialNumber
            // 
            this.tbxPCBSerialNumber.Location = new System.Drawing.Point(178, 5);
            this.tbxPCBSerialNumber.MaxLength = 9;
            this.tbxPCBSerialNumber.Name = "tbxPCBSerialNumber";
            this.tbxPCBSerialNumber.Size = new System.Drawing.Size(90, 20);
            this.tbxPCBSerialNumber.TabIndex = 8;
            this.tbxPCBSerialNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbxPCBSerialNumber.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(54, 13);
            this.label8.TabIndex = 7;
            this.label8.Text = "PCB S/N:";
            // 
            // step3GroupBox
            // 
            this.step3GroupBox.Controls.Add(this.lblCalibrationState);
            this.step3GroupBox.Controls.Add(this.btnStartCal);
            this.step3GroupBox.Controls.Add(this.label2);
            this.step3GroupBox.Location = new System.Drawing.Point(14, 160);
            this.step3GroupBox.Name = "step3GroupBox";
            this.step3GroupBox.Size = new System.Drawing.Size(411, 75);
            this.step3GroupBox.TabIndex = 2;
            this.step3GroupBox.TabStop = false;
            this.step3GroupBox.Text = "Step 3: Calibrate";
            // 
            // lblCalibrationState
            // 
            this.lblCalibrationState.AutoSize = true;
            this.lblCalibrationState.Location = new System.Drawing.Point(104, 18);
            this.lblCalibrationState.Name = "lblCalibrationState";
            this.lblCalibrationState.Size = new System.Drawing.Size(0, 13);
            this.lblCalibrationState.TabIndex = 6;
            // 
            // btnStartCal
            // 
            this.btnStartCal.Location = new System.Drawing.Point(9, 39);
            this.btnStartCal.Name = "btnStartCal";
            this.btnStartCal.Size = new System.Drawing.Size(389, 23);
            this.btnStartCal.TabIndex = 5;
            this.btnStartCal.Text = "Start Calibration";
            this.btnStartCal.UseVisualStyleBackColor = true;
            this.btnStartCal.Click += new System.EventHandler(this.btnStartCal_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Calibration Status:";
            // 
            // tmrBackgroundUpdate
            // 
            this.tmrBackgroundUpdate.Tick += new System.EventHandler(this.tmrBackgroundUpdate_Tick);
            // 
            // bwSaveSettings
            // 
            this.bwSaveSettings.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwSaveSettings_DoWork);
            this.bwSaveSettings.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwSaveSettings_RunWorkerCompleted);
            // 
            // bwClearHistory
            // 
            this.bwClearHistory.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwClearHistory_DoWork);
            this.bwClearHistory.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwClearHistory_RunWorkerCompleted);
            // 
            // lblSalesNumberPresentValue
            // 
            this.lblSalesNumberPresentValue.AutoSize = true;
            this.lblSalesNumberPresentValue.Location = new System.Drawing.Point(92, 51);
            this.lblSalesNumberPresentValue.Name = "lblSalesNumberPresentValue";
            this.lblSalesNumberPresentValue.Size = new System.Drawing.Size(64, 13);
            this.lblSalesNumberPresentValue.TabIndex = 17;
            this.lblSalesNumberPresentValue.Text = "0000000-00";
            // 
            // btnSetUnitSN
            // 
            this.btnSetUnitSN.Location = new System.Drawing.Point(343, 46);
            this.btnSetUnitSN.Name = "btnSetUnitSN";
            this.btnSetUnitSN.Size = new System.Drawing.Size(56, 22);
            this.btnSetUnitSN.TabIndex = 16;
            this.btnSetUnitSN.Text = "Set";
            this.btnSetUnitSN.UseVisualStyleBackColor = true;
            this.btnSetUnitSN.Click += new System.EventHandler(this.btnSetUnitSN_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(275, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(10, 13);
            this.label4.TabIndex = 15;
            this.label4.Text = "-";
            // 
            // tbxUnitLineNumber
            // 
            this.tbxUnitLineNumber.Location = new System.Drawing.Point(291, 48);
            this.tbxUnitLineNumber.MaxLength = 2;
            this.tbxUnitLineNumber.Name = "tbxUnitLineNumber";
            this.tbxUnitLineNumber.Size = new System.Drawing.Size(46, 20);
            this.tbxUnitLineNumber.TabIndex = 14;
            this.tbxUnitLineNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbxUnitJobNumber
            // 
            this.tbxUnitJobNumber.Location = new System.Drawing.Point(179, 48);
            this.tbxUnitJobNumber.MaxLength = 8;
            this.tbxUnitJobNumber.Name = "tbxUnitJobNumber";
            this.tbxUnitJobNumber.Size = new System.Drawing.Size(90, 20);
            this.tbxUnitJobNumber.TabIndex = 13;
            this.tbxUnitJobNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Unit S/N: ";
            // 
            // panelPCBSN
            // 
            this.panelPCBSN.BackColor = System.Drawing.Color.Transparent;
            this.panelPCBSN.Controls.Add(this.label8);
            this.panelPCBSN.Controls.Add(this.tbxPCBSerialNumber);
            this.panelPCBSN.Controls.Add(this.tbxPCBTestNumber);
            this.panelPCBSN.Controls.Add(this.lblSNDash);
            this.panelPCBSN.Controls.Add(this.btnSetSN);
            this.panelPCBSN.Controls.Add(this.lblSerialNumber);
            this.panelPCBSN.Location = new System.Drawing.Point(0, 45);
            this.panelPCBSN.Margin = new System.Windows.Forms.Padding(0);
            this.panelPCBSN.Name = "panelPCBSN";
            this.panelPCBSN.Size = new System.Drawing.Size(410, 30);
            this.panelPCBSN.TabIndex = 4;
            // 
            // step1GroupBox
            // 
            this.step1GroupBox.Controls.Add(this.btnDefault);
            this.step1GroupBox.Controls.Add(this.label1);
            this.step1GroupBox.Controls.Add(this.lblSystemState);
            this.step1GroupBox.Location = new System.Drawing.Point(15, 12);
            this.step1GroupBox.Name = "step1GroupBox";
            this.step1GroupBox.Size = new System.Drawing.Size(410, 55);
            this.step1GroupBox.TabIndex = 5;
            this.step1GroupBox.TabStop = false;
            this.step1GroupBox.Text = "Step 1: Default Parameters";
            // 
            // step2GroupBox
            // 
            this.step2GroupBox.Controls.Add(this.lblSalesNumberPresentValue);
            this.step2GroupBox.Controls.Add(this.label3);
            this.step2GroupBox.Controls.Add(this.btnSetUnitSN);
            this.step2GroupBox.Controls.Add(this.label4);
            this.step2GroupBox.Controls.Add(this.tbxUnitLineNumber);
            this.step2GroupBox.Controls.Add(this.textBoxRatedVoltage);
            this.step2GroupBox.Controls.Add(this.tbxUnitJobNumber);
            this.step2GroupBox.Controls.Add(this.labelCurrent);
            this.step2GroupBox.Controls.Add(this.label5);
            this.step2GroupBox.Controls.Add(this.labelNew);
            this.step2GroupBox.Controls.Add(this.cbxRatedVoltage);
            this.step2GroupBox.Location = new System.Drawing.Point(15, 73);
            this.step2GroupBox.Name = "step2GroupBox";
            this.step2GroupBox.Size = new System.Drawing.Size(410, 81);
            this.step2GroupBox.TabIndex = 6;
            this.step2GroupBox.TabStop = false;
            this.step2GroupBox.Text = "Step 2: Input Information";
            // 
            // PostCalgroupBox
            // 
            this.PostCalgroupBox.Controls.Add(this.btnSave);
            this.PostCalgroupBox.Controls.Add(this.buttonClearHistory);
            this.PostCalgroupBox.Location = new System.Drawing.Point(14, 241);
            this.PostCalgroupBox.Name = "PostCalgroupBox";
            this.PostCalgroupBox.Size = new System.Drawing.Size(411, 87);
            this.PostCalgroupBox.TabIndex = 7;
            this.PostCalgroupBox.TabStop = false;
            this.PostCalgroupBox.Text = "Step 3: Post Calibration";
            // 
            // Calibrate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(441, 422);
            this.Controls.Add(this.PostCalgroupBox);
            this.Controls.Add(this.step2GroupBox);
            this.Controls.Add(this.step1GroupBox);
            this.Controls.Add(this.miscGroupBox);
            this.Controls.Add(this.step3GroupBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Calibrate";
            this.Text = "Calibrate";
            this.Load += new System.EventHandler(this.Calibrate_Load);
            this.miscGroupBox.ResumeLayout(false);
            this.step3GroupBox.ResumeLayout(false);
            this.step3GroupBox.PerformLayout();
            this.panelPCBSN.ResumeLayout(false);
            this.panelPCBSN.PerformLayout();
            this.step1GroupBox.ResumeLayout(false);
            this.step1GroupBox.PerformLayout();
            this.step2GroupBox.ResumeLayout(false);
            this.step2GroupBox.PerformLayout();
            this.PostCalgroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox miscGroupBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.GroupBox step3GroupBox;
        private System.Windows.Forms.Button btnStartCal;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Timer tmrBackgroundUpdate;
        private System.Windows.Forms.Label lblSystemState;
        private System.Windows.Forms.Label lblCalibrationState;
        private System.ComponentModel.BackgroundWorker bwSaveSettings;
        private System.Windows.Forms.Button btnSetSN;
        private System.Windows.Forms.Label lblSNDash;
        private System.Windows.Forms.TextBox tbxPCBTestNumber;
        private System.Windows.Forms.TextBox tbxPCBSerialNumber;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblSerialNumber;
        private System.Windows.Forms.Button btnDefaultNonCal;
        private System.Windows.Forms.Button buttonClearHistory;
        private System.Windows.Forms.TextBox textBoxRatedVoltage;
        private System.Windows.Forms.Label labelCurrent;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelNew;
        private System.Windows.Forms.ComboBox cbxRatedVoltage;
        private System.ComponentModel.BackgroundWorker bwClearHistory;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnSetUnitSN;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbxUnitLineNumber;
        private System.Windows.Forms.TextBox tbxUnitJobNumber;
        private System.Windows.Forms.Label lblSalesNumberPresentValue;
        private System.Windows.Forms.Panel panelPCBSN;
        private System.Windows.Forms.GroupBox step1GroupBox;
        private System.Windows.Forms.GroupBox step2GroupBox;
        private System.Windows.Forms.GroupBox PostCalgroupBox;
    }
}
