namespace PassiveControllerInterface
{
    partial class AlertManagerLegacy
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gbxFaultControl = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgvFaultControl = new System.Windows.Forms.DataGridView();
            this.clmNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmEnableRO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmRelay = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmRelayRO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmContactor = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmContactorRO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlFaultControls = new System.Windows.Forms.Panel();
            this.btnClearFaultChanges = new System.Windows.Forms.Button();
            this.btnSaveFaultSettings = new System.Windows.Forms.Button();
            this.gbxFaultControl.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFaultControl)).BeginInit();
            this.pnlFaultControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxFaultControl
            // 
            this.gbxFaultControl.Controls.Add(this.panel2);
            this.gbxFaultControl.Controls.Add(this.pnlFaultControls);
            this.gbxFaultControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxFaultControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxFaultControl.Location = new System.Drawing.Point(0, 0);
            this.gbxFaultControl.Name = "gbxFaultControl";
            this.gbxFaultControl.Size = new System.Drawing.Size(531, 456);
            this.gbxFaultControl.TabIndex = 11;
            this.gbxFaultControl.TabStop = false;
            this.gbxFaultControl.Text = "Alert Management";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgvFaultControl);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel2.Location = new System.Drawing.Point(3, 18);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(525, 401);
            this.panel2.TabIndex = 2;
            // 
            // dgvFaultControl
            // 
            this.dgvFaultControl.AllowUserToAddRows = false;
            this.dgvFaultControl.AllowUserToDeleteRows = false;
            this.dgvFaultControl.AllowUserToResizeColumns = false;
            this.dgvFaultControl.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFaultControl.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFaultControl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFaultControl.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmNumber,
            this.clmName,
            this.clmEnabled,
            this.clmEnableRO,
            this.clmRelay,
            this.clmRelayRO,
            this.clmContactor,
            this.clmContactorRO});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFaultControl.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFaultControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFaultControl.EnableHeadersVisualStyles = false;
            this.dgvFaultControl.Location = new System.Drawing.Point(0, 0);
            this.dgvFaultControl.Name = "dgvFaultControl";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFaultControl.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFaultControl.Size = new System.Drawing.Size(525, 401);
            this.dgvFaultControl.TabIndex = 0;
            this.dgvFaultControl.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFaultControl_CellEndEdit);
            // 
            // clmNumber
            // 
            this.clmNumber.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmNumber.HeaderText = "Number";
            this.clmNumber.Name = "clmNumber";
            this.clmNumber.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmNumber.Width = 50;
            // 
            // clmName
            // 
            this.clmName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmName.HeaderText = "Name";
            this.clmName.Name = "clmName";
            this.clmName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // clmEnabled
            // 
            this.clmEnabled.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clmEnabled.HeaderText = "Enable";
            this.clmEnabled.Name = "clmEnabled";
            this.clmEnabled.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmEnabled.Visible = false;
            this.clmEnabled.Width = 62;
            // 
            // clmEnableRO
            // 
            this.clmEnableRO.HeaderText = "Enable";
            this.clmEnableRO.Name = "clmEnableRO";
            this.clmEnableRO.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmEnableRO.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmEnableRO.Width = 62;
            // 
            // clmRelay
            // 
            this.clmRelay.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.clmRelay.HeaderText = "Relay";
            this.clmRelay.Name = "clmRelay";
            this.clmRelay.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmRelay.Visible = false;
            this.clmRelay.Width = 62;
            // 
            // clmRelayRO
            // 
            this.clmRelayRO.HeaderText = "Relay";
            this.clmRelayRO.Name = "clmRelayRO";
            this.clmRelayRO.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmRelayRO.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmRelayRO.Width = 62;
            // 
            // clmContactor
            // 
            this.clmContactor.HeaderText = "Contactor";
            this.clmContactor.Name = "clmContactor";
            this.clmContactor.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmContactor.Visible = false;
            this.clmContactor.Width = 62;
            // 
            // clmContactorRO
            // 
            this.clmContactorRO.HeaderText = "Contactor";
            this.clmContactorRO.Name = "clmContactorRO";
            this.clmContactorRO.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmContactorRO.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmContactorRO.Width = 62;
            // 
            // pnlFaultControls
            // 
            this.pnlFaultControls.Controls.Add(this.btnClearFaultChanges);
            this.pnlFaultControls.Controls.Add(this.btnSaveFaultSettings);
            this.pnlFaultControls.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFaultControls.Location = new System.Drawing.Point(3, 419);
            this.pnlFaultControls.Name = "pnlFaultControls";
            this.pnlFaultControls.Size = new System.Drawing.Size(525, 34);
            this.pnlFaultControls.TabIndex = 1;
            // 
            // btnClearFaultChanges
            // 
            this.btnClearFaultChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearFaultChanges.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClearFaultChanges.Location = new System.Drawing.Point(276, 3);
            this.btnClearFaultChanges.Name = "btnClearFaultChanges";
            this.btnClearFaultChanges.Size = new System.Drawing.Size(86, 27);
            this.btnClearFaultChanges.TabIndex = 1;
            this.btnClearFaultChanges.Text = "Clear Changes";
            this.btnClearFaultChanges.UseVisualStyleBackColor = true;
            this.btnClearFaultChanges.Click += new System.EventHandler(this.btnClearFaultChanges_Click);
            // 
            // btnSaveFaultSettings
            // 
            this.btnSaveFaultSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveFaultSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveFaultSettings.Location = new System.Drawing.Point(364, 3);
            this.btnSaveFaultSettings.Name = "btnSaveFaultSettings";
            this.btnSaveFaultSettings.Size = new System.Drawing.Size(158, 27);
            this.btnSaveFaultSettings.TabIndex = 0;
            this.btnSaveFaultSettings.Text = "Apply Configuration";
            this.btnSaveFaultSettings.UseVisualStyleBackColor = true;
            this.btnSaveFaultSettings.Click += new System.EventHandler(this.btnSaveFaultSettings_Click);
            // 
            // AlertManagerLegacy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxFaultControl);
            this.Name = "AlertManagerLegacy";
            this.Size = new System.Drawing.Size(531, 456);
            this.gbxFaultControl.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFaultControl)).EndInit();
            this.pnlFaultControls.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbxFaultControl;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmEnabled;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmEnableRO;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmRelay;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmRelayRO;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmContactor;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmContactorRO;
        private System.Windows.Forms.Panel pnlFaultControls;
        private System.Windows.Forms.Button btnClearFaultChanges;
        private System.Windows.Forms.Button btnSaveFaultSettings;
        private System.Windows.Forms.DataGridView dgvFaultControl;
    }
}
