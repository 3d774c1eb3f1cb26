namespace PassiveControllerInterface
{
    partial class PCBCalibration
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
            this.gbxBoard = new System.Windows.Forms.GroupBox();
            this.lblStageTitle = new System.Windows.Forms.Label();
            this.lblStage = new System.Windows.Forms.Label();
            this.lblEquipmentTitle = new System.Windows.Forms.Label();
            this.lblEquipment = new System.Windows.Forms.Label();
            this.lblPCBSerialTitle = new System.Windows.Forms.Label();
            this.lblPCBSerial = new System.Windows.Forms.Label();
            this.gbxOffsets = new System.Windows.Forms.GroupBox();
            this.btnStartOffsetCal = new System.Windows.Forms.Button();
            this.lblOffsetStatus = new System.Windows.Forms.Label();
            this.dgvOffsets = new System.Windows.Forms.DataGridView();
            this.colOffset = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.voltageCalibration = new PassiveControllerInterface.VoltageCalibration();
            this.gbxScope = new System.Windows.Forms.GroupBox();
            this.btnReadScope = new System.Windows.Forms.Button();
            this.lblScope = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblResult = new System.Windows.Forms.Label();
            this.log = new PassiveControllerInterface.Log();
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            this.gbxBoard.SuspendLayout();
            this.gbxOffsets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOffsets)).BeginInit();
            this.gbxScope.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxBoard
            // 
            this.gbxBoard.Controls.Add(this.lblStageTitle);
            this.gbxBoard.Controls.Add(this.lblStage);
            this.gbxBoard.Controls.Add(this.lblEquipmentTitle);
            this.gbxBoard.Controls.Add(this.lblEquipment);
            this.gbxBoard.Controls.Add(this.lblPCBSerialTitle);
            this.gbxBoard.Controls.Add(this.lblPCBSerial);
            this.gbxBoard.Location = new System.Drawing.Point(12, 12);
            this.gbxBoard.Name = "gbxBoard";
            this.gbxBoard.Size = new System.Drawing.Size(420, 90);
            this.gbxBoard.TabIndex = 0;
            this.gbxBoard.TabStop = false;
            this.gbxBoard.Text = "Board";
            // 
            // lblStageTitle
            // 
            this.lblStageTitle.AutoSize = true;
            this.lblStageTitle.Location = new System.Drawing.Point(10, 22);
            this.lblStageTitle.Name = "lblStageTitle";
            this.lblStageTitle.Text = "Step:";
            // 
            // lblStage
            // 
            this.lblStage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblStage.Location = new System.Drawing.Point(110, 22);
            this.lblStage.Name = "lblStage";
            this.lblStage.Size = new System.Drawing.Size(300, 15);
            // 
            // lblEquipmentTitle
            // 
            this.lblEquipmentTitle.AutoSize = true;
            this.lblEquipmentTitle.Location = new System.Drawing.Point(10, 44);
            this.lblEquipmentTitle.Name = "lblEquipmentTitle";
            this.lblEquipmentTitle.Text = "Measured by:";
            // 
            // lblEquipment
            // 
            this.lblEquipment.Location = new System.Drawing.Point(110, 44);
            this.lblEquipment.Name = "lblEquipment";
            this.lblEquipment.Size = new System.Drawing.Size(300, 15);
            // 
            // lblPCBSerialTitle
            // 
            this.lblPCBSerialTitle.AutoSize = true;
            this.lblPCBSerialTitle.Location = new System.Drawing.Point(10, 66);
            this.lblPCBSerialTitle.Name = "lblPCBSerialTitle";
            this.lblPCBSerialTitle.Text = "PCB serial:";
            // 
            // lblPCBSerial
            // 
            this.lblPCBSerial.Location = new System.Drawing.Point(110, 66);
            this.lblPCBSerial.Name = "lblPCBSerial";
            this.lblPCBSerial.Size = new System.Drawing.Size(300, 15);
            // 
            // gbxOffsets
            // 
            this.gbxOffsets.Controls.Add(this.btnStartOffsetCal);
            this.gbxOffsets.Controls.Add(this.lblOffsetStatus);
            this.gbxOffsets.Controls.Add(this.dgvOffsets);
            this.gbxOffsets.Location = new System.Drawing.Point(12, 108);
            this.gbxOffsets.Name = "gbxOffsets";
            this.gbxOffsets.Size = new System.Drawing.Size(420, 420);
            this.gbxOffsets.TabIndex = 1;
            this.gbxOffsets.TabStop = false;
            this.gbxOffsets.Text = "Offset Calibration";
            // 
            // btnStartOffsetCal
            // 
            this.btnStartOffsetCal.Location = new System.Drawing.Point(10, 20);
            this.btnStartOffsetCal.Name = "btnStartOffsetCal";
            this.btnStartOffsetCal.Size = new System.Drawing.Size(180, 30);
            this.btnStartOffsetCal.TabIndex = 0;
            this.btnStartOffsetCal.Text = "Start Offset Calibration";
            this.btnStartOffsetCal.UseVisualStyleBackColor = true;
            this.btnStartOffsetCal.Click += new System.EventHandler(this.btnStartOffsetCal_Click);
            // 
            // lblOffsetStatus
            // 
            this.lblOffsetStatus.Location = new System.Drawing.Point(200, 20);
            this.lblOffsetStatus.Name = "lblOffsetStatus";
            this.lblOffsetStatus.Size = new System.Drawing.Size(210, 32);
            // 
            // dgvOffsets
            // 
            this.dgvOffsets.AllowUserToAddRows = false;
            this.dgvOffsets.AllowUserToDeleteRows = false;
            this.dgvOffsets.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvOffsets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colOffset,
            this.colChange,
            this.colStatus});
            this.dgvOffsets.Location = new System.Drawing.Point(10, 58);
            this.dgvOffsets.Name = "dgvOffsets";
            this.dgvOffsets.ReadOnly = true;
            this.dgvOffsets.RowHeadersVisible = false;
            this.dgvOffsets.Size = new System.Drawing.Size(400, 352);
            this.dgvOffsets.TabIndex = 2;
            // 
            // colOffset
            // 
            this.colOffset.HeaderText = "Offset";
            this.colOffset.FillWeight = 200F;
            this.colOffset.Name = "colOffset";
            // 
            // colChange
            // 
            this.colChange.HeaderText = "Change (%)";
            this.colChange.FillWeight = 80F;
            this.colChange.Name = "colChange";
            // 
            // colStatus
            // 
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "colStatus";
            // 
            // voltageCalibration
            // 
            this.voltageCalibration.AutoSize = true;
            this.voltageCalibration.Location = new System.Drawing.Point(444, 12);
            this.voltageCalibration.Name = "voltageCalibration";
            this.voltageCalibration.Size = new System.Drawing.Size(387, 216);
            this.voltageCalibration.TabIndex = 2;
            // 
            // gbxScope
            // 
            this.gbxScope.Controls.Add(this.btnReadScope);
            this.gbxScope.Controls.Add(this.lblScope);
            this.gbxScope.Location = new System.Drawing.Point(444, 234);
            this.gbxScope.Name = "gbxScope";
            this.gbxScope.Size = new System.Drawing.Size(400, 90);
            this.gbxScope.TabIndex = 3;
            this.gbxScope.TabStop = false;
            this.gbxScope.Text = "Voltage Targets";
            // 
            // btnReadScope
            // 
            this.btnReadScope.Location = new System.Drawing.Point(10, 20);
            this.btnReadScope.Name = "btnReadScope";
            this.btnReadScope.Size = new System.Drawing.Size(110, 30);
            this.btnReadScope.TabIndex = 0;
            this.btnReadScope.Text = "Read Scope";
            this.btnReadScope.UseVisualStyleBackColor = true;
            this.btnReadScope.Click += new System.EventHandler(this.btnReadScope_Click);
            // 
            // lblScope
            // 
            this.lblScope.Location = new System.Drawing.Point(130, 20);
            this.lblScope.Name = "lblScope";
            this.lblScope.Size = new System.Drawing.Size(260, 62);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(444, 334);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(180, 35);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save to Board";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblResult
            // 
            this.lblResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lblResult.Location = new System.Drawing.Point(444, 380);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(400, 35);
            this.lblResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // log
            // 
            this.log.Location = new System.Drawing.Point(12, 536);
            this.log.Name = "log";
            this.log.Size = new System.Drawing.Size(832, 90);
            this.log.TabIndex = 5;
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Interval = 500;
            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
            // 
            // PCBCalibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(856, 638);
            this.Controls.Add(this.gbxBoard);
            this.Controls.Add(this.gbxOffsets);
            this.Controls.Add(this.voltageCalibration);
            this.Controls.Add(this.gbxScope);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.log);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PCBCalibration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PCB Calibration";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PCBCalibration_FormClosed);
            this.gbxBoard.ResumeLayout(false);
            this.gbxBoard.PerformLayout();
            this.gbxOffsets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOffsets)).EndInit();
            this.gbxScope.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbxBoard;
        private System.Windows.Forms.Label lblStageTitle;
        private System.Windows.Forms.Label lblStage;
        private System.Windows.Forms.Label lblEquipmentTitle;
        private System.Windows.Forms.Label lblEquipment;
        private System.Windows.Forms.Label lblPCBSerialTitle;
        private System.Windows.Forms.Label lblPCBSerial;
        private System.Windows.Forms.GroupBox gbxOffsets;
        private System.Windows.Forms.Button btnStartOffsetCal;
        private System.Windows.Forms.Label lblOffsetStatus;
        private System.Windows.Forms.DataGridView dgvOffsets;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOffset;
        private System.Windows.Forms.DataGridViewTextBoxColumn colChange;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private VoltageCalibration voltageCalibration;
        private System.Windows.Forms.GroupBox gbxScope;
        private System.Windows.Forms.Button btnReadScope;
        private System.Windows.Forms.Label lblScope;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblResult;
        private Log log;
        private System.Windows.Forms.Timer tmrUpdate;
    }
}
