namespace PassiveControllerInterface
{
    partial class ParameterList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterList));
            this.dgvSetpoints = new System.Windows.Forms.DataGridView();
            this.clmName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmRequested = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmReadButtons = new System.Windows.Forms.DataGridViewButtonColumn();
            this.clmWriteButtons = new System.Windows.Forms.DataGridViewButtonColumn();
            this.clmSPPinned = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tclAdvanced = new System.Windows.Forms.TabControl();
            this.tpgSetpoints = new System.Windows.Forms.TabPage();
            this.tpgFeedbacks = new System.Windows.Forms.TabPage();
            this.dgvFeedbacks = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.clmFBPinned = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tpgPinned = new System.Windows.Forms.TabPage();
            this.spcPinned = new System.Windows.Forms.SplitContainer();
            this.gbxPinnedSetpoints = new System.Windows.Forms.GroupBox();
            this.dgvPinnedSP = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewButtonColumn3 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dataGridViewButtonColumn4 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.clmPinnedSP = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.gbxPinnedFeedbacks = new System.Windows.Forms.GroupBox();
            this.dgvPinnedFB = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewButtonColumn2 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.clmPinnedFB = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.bwRefresher = new System.ComponentModel.BackgroundWorker();
            this.pnlAllControls = new System.Windows.Forms.Panel();
            this.pnlAdvancedControls = new System.Windows.Forms.Panel();
            this.labelContactorCode = new System.Windows.Forms.Label();
            this.labelSystemState = new System.Windows.Forms.Label();
            this.labelParamState = new System.Windows.Forms.Label();
            this.buttonReadFlash = new System.Windows.Forms.Button();
            this.tbxTableLocation = new System.Windows.Forms.TextBox();
            this.buttonDefaultFlash = new System.Windows.Forms.Button();
            this.btnReadAll = new System.Windows.Forms.Button();
            this.buttonWriteFlash = new System.Windows.Forms.Button();
            this.btnWriteAll = new System.Windows.Forms.Button();
            this.btnTableCheck = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnOpenTableLocation = new System.Windows.Forms.Button();
            this.cbxRating = new System.Windows.Forms.ComboBox();
            this.lblTableLocation = new System.Windows.Forms.Label();
            this.lblRating = new System.Windows.Forms.Label();
            this.tbxSoftwareRev = new System.Windows.Forms.TextBox();
            this.lblFrequency = new System.Windows.Forms.Label();
            this.tbxModel = new System.Windows.Forms.TextBox();
            this.tbxFrequency = new System.Windows.Forms.TextBox();
            this.tbxVoltage = new System.Windows.Forms.TextBox();
            this.lblVoltage = new System.Windows.Forms.Label();
            this.lblSoftwareRev = new System.Windows.Forms.Label();
            this.lblModel = new System.Windows.Forms.Label();
            this.pnlUserControls = new System.Windows.Forms.Panel();
            this.btnLoadParamList = new System.Windows.Forms.Button();
            this.btnSaveParameterList = new System.Windows.Forms.Button();
            this.tbxSaveFileLocation = new System.Windows.Forms.TextBox();
            this.lblSaveFileLocation = new System.Windows.Forms.Label();
            this.toolTipContactorCode = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSetpoints)).BeginInit();
            this.tclAdvanced.SuspendLayout();
            this.tpgSetpoints.SuspendLayout();
            this.tpgFeedbacks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFeedbacks)).BeginInit();
            this.tpgPinned.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcPinned)).BeginInit();
            this.spcPinned.Panel1.SuspendLayout();
            this.spcPinned.Panel2.SuspendLayout();
            this.spcPinned.SuspendLayout();
            this.gbxPinnedSetpoints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPinnedSP)).BeginInit();
            this.gbxPinnedFeedbacks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPinnedFB)).BeginInit();
            this.pnlAllControls.SuspendLayout();
            this.pnlAdvancedControls.SuspendLayout();
            this.pnlUserControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvSetpoints
            // 
            this.dgvSetpoints.AllowUserToAddRows = false;
            this.dgvSetpoints.AllowUserToDeleteRows = false;
            this.dgvSetpoints.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSetpoints.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmName,
            this.clmAddress,
            this.clmRequested,
            this.clmValue,
            this.clmReadButtons,
            this.clmWriteButtons,
            this.clmSPPinned});
            this.dgvSetpoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSetpoints.Location = new System.Drawing.Point(4, 4);
            this.dgvSetpoints.Margin = new System.Windows.Forms.Padding(4);
            this.dgvSetpoints.Name = "dgvSetpoints";
            this.dgvSetpoints.RowHeadersWidth = 51;
            this.dgvSetpoints.Size = new System.Drawing.Size(1000, 678);
            this.dgvSetpoints.TabIndex = 0;
            this.dgvSetpoints.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.btnReadWritePin_Click);
            this.dgvSetpoints.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.RequestedVal_CellEndEdit);
            // 
            // clmName
            // 
            this.clmName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmName.HeaderText = "Name";
            this.clmName.MinimumWidth = 6;
            this.clmName.Name = "clmName";
            this.clmName.ReadOnly = true;
            this.clmName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // clmAddress
            // 
            this.clmAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmAddress.HeaderText = "Address";
            this.clmAddress.MinimumWidth = 6;
            this.clmAddress.Name = "clmAddress";
            this.clmAddress.ReadOnly = true;
            this.clmAddress.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmAddress.Width = 87;
            // 
            // clmRequested
            // 
            this.clmRequested.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmRequested.HeaderText = "Requested";
            this.clmRequested.MinimumWidth = 6;
            this.clmRequested.Name = "clmRequested";
            this.clmRequested.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmRequested.Width = 103;
            // 
            // clmValue
            // 
            this.clmValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmValue.HeaderText = "Value";
            this.clmValue.MinimumWidth = 6;
            this.clmValue.Name = "clmValue";
            this.clmValue.ReadOnly = true;
            this.clmValue.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmValue.Width = 71;
            // 
            // clmReadButtons
            // 
            this.clmReadButtons.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmReadButtons.HeaderText = "";
            this.clmReadButtons.MinimumWidth = 6;
            this.clmReadButtons.Name = "clmReadButtons";
            this.clmReadButtons.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmReadButtons.Text = "read";
            this.clmReadButtons.Width = 6;
            // 
            // clmWriteButtons
            // 
            this.clmWriteButtons.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmWriteButtons.HeaderText = "";
            this.clmWriteButtons.MinimumWidth = 6;
            this.clmWriteButtons.Name = "clmWriteButtons";
            this.clmWriteButtons.ReadOnly = true;
            this.clmWriteButtons.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmWriteButtons.Width = 6;
            // 
            // clmSPPinned
            // 
            this.clmSPPinned.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmSPPinned.FalseValue = "0";
            this.clmSPPinned.HeaderText = "Pin";
            this.clmSPPinned.MinimumWidth = 6;
            this.clmSPPinned.Name = "clmSPPinned";
            this.clmSPPinned.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmSPPinned.ToolTipText = "Pin setpoint";
            this.clmSPPinned.TrueValue = "1";
            this.clmSPPinned.Width = 32;
            // 
            // tclAdvanced
            // 
            this.tclAdvanced.Controls.Add(this.tpgSetpoints);
            this.tclAdvanced.Controls.Add(this.tpgFeedbacks);
            this.tclAdvanced.Controls.Add(this.tpgPinned);
            this.tclAdvanced.Dock = System.Windows.Forms.DockStyle.Top;
            this.tclAdvanced.Location = new System.Drawing.Point(0, 0);
            this.tclAdvanced.Margin = new System.Windows.Forms.Padding(4);
            this.tclAdvanced.Name = "tclAdvanced";
            this.tclAdvanced.SelectedIndex = 0;
            this.tclAdvanced.Size = new System.Drawing.Size(1016, 715);
            this.tclAdvanced.TabIndex = 1;
            // 
            // tpgSetpoints
            // 
            this.tpgSetpoints.Controls.Add(this.dgvSetpoints);
            this.tpgSetpoints.Location = new System.Drawing.Point(4, 25);
            this.tpgSetpoints.Margin = new System.Windows.Forms.Padding(4);
            this.tpgSetpoints.Name = "tpgSetpoints";
            this.tpgSetpoints.Padding = new System.Windows.Forms.Padding(4);
            this.tpgSetpoints.Size = new System.Drawing.Size(1008, 686);
            this.tpgSetpoints.TabIndex = 0;
            this.tpgSetpoints.Text = "Setpoints";
            this.tpgSetpoints.UseVisualStyleBackColor = true;
            // 
            // tpgFeedbacks
            // 
            this.tpgFeedbacks.Controls.Add(this.dgvFeedbacks);
            this.tpgFeedbacks.Location = new System.Drawing.Point(4, 25);
            this.tpgFeedbacks.Margin = new System.Windows.Forms.Padding(4);
            this.tpgFeedbacks.Name = "tpgFeedbacks";
            this.tpgFeedbacks.Padding = new System.Windows.Forms.Padding(4);
            this.tpgFeedbacks.Size = new System.Drawing.Size(1008, 713);
            this.tpgFeedbacks.TabIndex = 1;
            this.tpgFeedbacks.Text = "Feedbacks";
            this.tpgFeedbacks.UseVisualStyleBackColor = true;
            // 
            // dgvFeedbacks
            // 
            this.dgvFeedbacks.AllowUserToAddRows = false;
            this.dgvFeedbacks.AllowUserToDeleteRows = false;
            this.dgvFeedbacks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFeedbacks.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewButtonColumn1,
            this.clmFBPinned});
            this.dgvFeedbacks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFeedbacks.Location = new System.Drawing.Point(4, 4);
            this.dgvFeedbacks.Margin = new System.Windows.Forms.Padding(4);
            this.dgvFeedbacks.Name = "dgvFeedbacks";
            this.dgvFeedbacks.RowHeadersWidth = 51;
            this.dgvFeedbacks.Size = new System.Drawing.Size(1000, 705);
            this.dgvFeedbacks.TabIndex = 1;
            this.dgvFeedbacks.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.btnReadWritePin_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "Name";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Address";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.Width = 125;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Value";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn4.Width = 125;
            // 
            // dataGridViewButtonColumn1
            // 
            this.dataGridViewButtonColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.dataGridViewButtonColumn1.HeaderText = "";
            this.dataGridViewButtonColumn1.MinimumWidth = 6;
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewButtonColumn1.Text = "read";
            this.dataGridViewButtonColumn1.Width = 6;
            // 
            // clmFBPinned
            // 
            this.clmFBPinned.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.clmFBPinned.FalseValue = "0";
            this.clmFBPinned.HeaderText = "Pin";
            this.clmFBPinned.MinimumWidth = 6;
            this.clmFBPinned.Name = "clmFBPinned";
            this.clmFBPinned.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmFBPinned.TrueValue = "1";
            this.clmFBPinned.Width = 32;
            // 
            // tpgPinned
            // 
            this.tpgPinned.Controls.Add(this.spcPinned);
            this.tpgPinned.Location = new System.Drawing.Point(4, 25);
            this.tpgPinned.Margin = new System.Windows.Forms.Padding(4);
            this.tpgPinned.Name = "tpgPinned";
            this.tpgPinned.Padding = new System.Windows.Forms.Padding(4);
            this.tpgPinned.Size = new System.Drawing.Size(1008, 713);
            this.tpgPinned.TabIndex = 2;
            this.tpgPinned.Text = "Pinned";
            this.tpgPinned.UseVisualStyleBackColor = true;
            // 
            // spcPinned
            // 
            this.spcPinned.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcPinned.Location = new System.Drawing.Point(4, 4);
            this.spcPinned.Margin = new System.Windows.Forms.Padding(4);
            this.spcPinned.Name = "spcPinned";
            this.spcPinned.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcPinned.Panel1
            // 
            this.spcPinned.Panel1.Controls.Add(this.gbxPinnedSetpoints);
            // 
            // spcPinned.Panel2
            // 
            this.spcPinned.Panel2.Controls.Add(this.gbxPinnedFeedbacks);
            this.spcPinned.Size = new System.Drawing.Size(1000, 705);
            this.spcPinned.SplitterDistance = 344;
            this.spcPinned.SplitterWidth = 5;
            this.spcPinned.TabIndex = 2;
            // 
            // gbxPinnedSetpoints
            // 
            this.gbxPinnedSetpoints.Controls.Add(this.dgvPinnedSP);
            this.gbxPinnedSetpoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxPinnedSetpoints.Location = new System.Drawing.Point(0, 0);
            this.gbxPinnedSetpoints.Margin = new System.Windows.Forms.Padding(4);
            this.gbxPinnedSetpoints.Name = "gbxPinnedSetpoints";
            this.gbxPinnedSetpoints.Padding = new System.Windows.Forms.Padding(4);
            this.gbxPinnedSetpoints.Size = new System.Drawing.Size(1000, 344);
            this.gbxPinnedSetpoints.TabIndex = 1;
            this.gbxPinnedSetpoints.TabStop = false;
            this.gbxPinnedSetpoints.Text = "Setpoints";
            // 
            // dgvPinnedSP
            // 
            this.dgvPinnedSP.AllowUserToAddRows = false;
            this.dgvPinnedSP.AllowUserToDeleteRows = false;
            this.dgvPinnedSP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPinnedSP.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn12,
            this.dataGridViewButtonColumn3,
            this.dataGridViewButtonColumn4,
            this.clmPinnedSP});
            this.dgvPinnedSP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPinnedSP.Location = new System.Drawing.Point(4, 19);
            this.dgvPinnedSP.Margin = new System.Windows.Forms.Padding(4);
            this.dgvPinnedSP.Name = "dgvPinnedSP";
            this.dgvPinnedSP.RowHeadersWidth = 51;
            this.dgvPinnedSP.Size = new System.Drawing.Size(992, 321);
            this.dgvPinnedSP.TabIndex = 1;
            this.dgvPinnedSP.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.btnReadWritePin_Click);
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn9.HeaderText = "Name";
            this.dataGridViewTextBoxColumn9.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn10.HeaderText = "Address";
            this.dataGridViewTextBoxColumn10.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn10.Width = 87;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn11.HeaderText = "Requested";
            this.dataGridViewTextBoxColumn11.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn11.Width = 103;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn12.HeaderText = "Value";
            this.dataGridViewTextBoxColumn12.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn12.Width = 71;
            // 
            // dataGridViewButtonColumn3
            // 
            this.dataGridViewButtonColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.dataGridViewButtonColumn3.HeaderText = "";
            this.dataGridViewButtonColumn3.MinimumWidth = 6;
            this.dataGridViewButtonColumn3.Name = "dataGridViewButtonColumn3";
            this.dataGridViewButtonColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewButtonColumn3.Text = "read";
            this.dataGridViewButtonColumn3.Width = 6;
            // 
            // dataGridViewButtonColumn4
            // 
            this.dataGridViewButtonColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.dataGridViewButtonColumn4.HeaderText = "";
            this.dataGridViewButtonColumn4.MinimumWidth = 6;
            this.dataGridViewButtonColumn4.Name = "dataGridViewButtonColumn4";
            this.dataGridViewButtonColumn4.ReadOnly = true;
            this.dataGridViewButtonColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewButtonColumn4.Width = 6;
            // 
            // clmPinnedSP
            // 
            this.clmPinnedSP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.clmPinnedSP.FalseValue = "0";
            this.clmPinnedSP.HeaderText = "Pin";
            this.clmPinnedSP.MinimumWidth = 6;
            this.clmPinnedSP.Name = "clmPinnedSP";
            this.clmPinnedSP.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmPinnedSP.TrueValue = "1";
            this.clmPinnedSP.Width = 32;
            // 
            // gbxPinnedFeedbacks
            // 
            this.gbxPinnedFeedbacks.Controls.Add(this.dgvPinnedFB);
            this.gbxPinnedFeedbacks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxPinnedFeedbacks.Location = new System.Drawing.Point(0, 0);
            this.gbxPinnedFeedbacks.Margin = new System.Windows.Forms.Padding(4);
            this.gbxPinnedFeedbacks.Name = "gbxPinnedFeedbacks";
            this.gbxPinnedFeedbacks.Padding = new System.Windows.Forms.Padding(4);
            this.gbxPinnedFeedbacks.Size = new System.Drawing.Size(1000, 356);
            this.gbxPinnedFeedbacks.TabIndex = 0;
            this.gbxPinnedFeedbacks.TabStop = false;
            this.gbxPinnedFeedbacks.Text = "Feedbacks";
            // 
            // dgvPinnedFB
            // 
            this.dgvPinnedFB.AllowUserToAddRows = false;
            this.dgvPinnedFB.AllowUserToDeleteRows = false;
            this.dgvPinnedFB.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPinnedFB.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewButtonColumn2,
            this.clmPinnedFB});
            this.dgvPinnedFB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPinnedFB.Location = new System.Drawing.Point(4, 19);
            this.dgvPinnedFB.Margin = new System.Windows.Forms.Padding(4);
            this.dgvPinnedFB.Name = "dgvPinnedFB";
            this.dgvPinnedFB.RowHeadersWidth = 51;
            this.dgvPinnedFB.Size = new System.Drawing.Size(992, 333);
            this.dgvPinnedFB.TabIndex = 2;
            this.dgvPinnedFB.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.btnReadWritePin_Click);
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn5.HeaderText = "Name";
            this.dataGridViewTextBoxColumn5.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn6.HeaderText = "Address";
            this.dataGridViewTextBoxColumn6.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn6.Width = 87;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn8.HeaderText = "Value";
            this.dataGridViewTextBoxColumn8.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn8.Width = 71;
            // 
            // dataGridViewButtonColumn2
            // 
            this.dataGridViewButtonColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.dataGridViewButtonColumn2.HeaderText = "";
            this.dataGridViewButtonColumn2.MinimumWidth = 6;
            this.dataGridViewButtonColumn2.Name = "dataGridViewButtonColumn2";
            this.dataGridViewButtonColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewButtonColumn2.Text = "read";
            this.dataGridViewButtonColumn2.Width = 6;
            // 
            // clmPinnedFB
            // 
            this.clmPinnedFB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.clmPinnedFB.FalseValue = "0";
            this.clmPinnedFB.HeaderText = "Pin";
            this.clmPinnedFB.MinimumWidth = 6;
            this.clmPinnedFB.Name = "clmPinnedFB";
            this.clmPinnedFB.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmPinnedFB.TrueValue = "1";
            this.clmPinnedFB.Width = 32;
            // 
            // bwRefresher
            // 
            this.bwRefresher.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRefresher_DoWork);
            this.bwRefresher.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwRefresher_RunWorkerCompleted);
            // 
            // pnlAllControls
            // 
            this.pnlAllControls.BackColor = System.Drawing.SystemColors.Window;
            this.pnlAllControls.Controls.Add(this.pnlAdvancedControls);
            this.pnlAllControls.Controls.Add(this.pnlUserControls);
            this.pnlAllControls.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlAllControls.Location = new System.Drawing.Point(0, 729);
            this.pnlAllControls.Margin = new System.Windows.Forms.Padding(4);
            this.pnlAllControls.MaximumSize = new System.Drawing.Size(1016, 178);
            this.pnlAllControls.Name = "pnlAllControls";
            this.pnlAllControls.Size = new System.Drawing.Size(1016, 178);
            this.pnlAllControls.TabIndex = 45;
            // 
            // pnlAdvancedControls
            // 
            this.pnlAdvancedControls.BackColor = System.Drawing.SystemColors.Window;
            this.pnlAdvancedControls.Controls.Add(this.buttonReadFlash);
            this.pnlAdvancedControls.Controls.Add(this.tbxTableLocation);
            this.pnlAdvancedControls.Controls.Add(this.buttonDefaultFlash);
            this.pnlAdvancedControls.Controls.Add(this.btnReadAll);
            this.pnlAdvancedControls.Controls.Add(this.buttonWriteFlash);
            this.pnlAdvancedControls.Controls.Add(this.btnWriteAll);
            this.pnlAdvancedControls.Controls.Add(this.btnTableCheck);
            this.pnlAdvancedControls.Controls.Add(this.btnLoad);
            this.pnlAdvancedControls.Controls.Add(this.btnOpenTableLocation);
            this.pnlAdvancedControls.Controls.Add(this.cbxRating);
            this.pnlAdvancedControls.Controls.Add(this.lblTableLocation);
            this.pnlAdvancedControls.Controls.Add(this.lblRating);
            this.pnlAdvancedControls.Controls.Add(this.tbxSoftwareRev);
            this.pnlAdvancedControls.Controls.Add(this.lblFrequency);
            this.pnlAdvancedControls.Controls.Add(this.tbxModel);
            this.pnlAdvancedControls.Controls.Add(this.tbxFrequency);
            this.pnlAdvancedControls.Controls.Add(this.tbxVoltage);
            this.pnlAdvancedControls.Controls.Add(this.lblVoltage);
            this.pnlAdvancedControls.Controls.Add(this.lblSoftwareRev);
            this.pnlAdvancedControls.Controls.Add(this.lblModel);
            this.pnlAdvancedControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAdvancedControls.Location = new System.Drawing.Point(0, 0);
            this.pnlAdvancedControls.Margin = new System.Windows.Forms.Padding(4);
            this.pnlAdvancedControls.MaximumSize = new System.Drawing.Size(1016, 123);
            this.pnlAdvancedControls.MinimumSize = new System.Drawing.Size(1016, 123);
            this.pnlAdvancedControls.Name = "pnlAdvancedControls";
            this.pnlAdvancedControls.Size = new System.Drawing.Size(1016, 123);
            this.pnlAdvancedControls.TabIndex = 0;
            // 
            // labelContactorCode
            // 
            this.labelContactorCode.AutoSize = true;
            this.labelContactorCode.Location = new System.Drawing.Point(609, 6);
            this.labelContactorCode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelContactorCode.Name = "labelContactorCode";
            this.labelContactorCode.Size = new System.Drawing.Size(103, 16);
            this.labelContactorCode.TabIndex = 44;
            this.labelContactorCode.Text = "Contactor Code:";
            this.labelContactorCode.MouseHover += new System.EventHandler(this.labelContactorCode_MouseHover);
            // 
            // labelSystemState
            // 
            this.labelSystemState.AutoSize = true;
            this.labelSystemState.Location = new System.Drawing.Point(408, 6);
            this.labelSystemState.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelSystemState.Name = "labelSystemState";
            this.labelSystemState.Size = new System.Drawing.Size(89, 16);
            this.labelSystemState.TabIndex = 43;
            this.labelSystemState.Text = "System State:";
            // 
            // labelParamState
            // 
            this.labelParamState.AutoSize = true;
            this.labelParamState.Location = new System.Drawing.Point(165, 6);
            this.labelParamState.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelParamState.Name = "labelParamState";
            this.labelParamState.Size = new System.Drawing.Size(84, 16);
            this.labelParamState.TabIndex = 42;
            this.labelParamState.Text = "Param State:";
            // 
            // buttonReadFlash
            // 
            this.buttonReadFlash.Location = new System.Drawing.Point(847, 87);
            this.buttonReadFlash.Margin = new System.Windows.Forms.Padding(4);
            this.buttonReadFlash.Name = "buttonReadFlash";
            this.buttonReadFlash.Size = new System.Drawing.Size(141, 28);
            this.buttonReadFlash.TabIndex = 39;
            this.buttonReadFlash.Text = "Read Flash";
            this.buttonReadFlash.UseVisualStyleBackColor = true;
            this.buttonReadFlash.Click += new System.EventHandler(this.buttonReadFlash_Click);
            // 
            // tbxTableLocation
            // 
            this.tbxTableLocation.Location = new System.Drawing.Point(272, 90);
            this.tbxTableLocation.Margin = new System.Windows.Forms.Padding(4);
            this.tbxTableLocation.Name = "tbxTableLocation";
            this.tbxTableLocation.ReadOnly = true;
            this.tbxTableLocation.Size = new System.Drawing.Size(437, 22);
            this.tbxTableLocation.TabIndex = 34;
            this.tbxTableLocation.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonDefaultFlash
            // 
            this.buttonDefaultFlash.Location = new System.Drawing.Point(847, 16);
            this.buttonDefaultFlash.Margin = new System.Windows.Forms.Padding(4);
            this.buttonDefaultFlash.Name = "buttonDefaultFlash";
            this.buttonDefaultFlash.Size = new System.Drawing.Size(141, 28);
            this.buttonDefaultFlash.TabIndex = 38;
            this.buttonDefaultFlash.Text = "Default Flash";
            this.buttonDefaultFlash.UseVisualStyleBackColor = true;
            this.buttonDefaultFlash.Click += new System.EventHandler(this.buttonDefaultFlash_Click);
            // 
            // btnReadAll
            // 
            this.btnReadAll.Location = new System.Drawing.Point(8, 16);
            this.btnReadAll.Margin = new System.Windows.Forms.Padding(4);
            this.btnReadAll.MaximumSize = new System.Drawing.Size(140, 28);
            this.btnReadAll.MinimumSize = new System.Drawing.Size(140, 28);
            this.btnReadAll.Name = "btnReadAll";
            this.btnReadAll.Size = new System.Drawing.Size(140, 28);
            this.btnReadAll.TabIndex = 20;
            this.btnReadAll.Text = "Table Read All";
            this.btnReadAll.UseVisualStyleBackColor = true;
            this.btnReadAll.Click += new System.EventHandler(this.btnReadAll_Click);
            // 
            // buttonWriteFlash
            // 
            this.buttonWriteFlash.Location = new System.Drawing.Point(847, 52);
            this.buttonWriteFlash.Margin = new System.Windows.Forms.Padding(4);
            this.buttonWriteFlash.Name = "buttonWriteFlash";
            this.buttonWriteFlash.Size = new System.Drawing.Size(141, 28);
            this.buttonWriteFlash.TabIndex = 37;
            this.buttonWriteFlash.Text = "Write Flash";
            this.buttonWriteFlash.UseVisualStyleBackColor = true;
            this.buttonWriteFlash.Click += new System.EventHandler(this.buttonWriteFlash_Click);
            // 
            // btnWriteAll
            // 
            this.btnWriteAll.Location = new System.Drawing.Point(8, 52);
            this.btnWriteAll.Margin = new System.Windows.Forms.Padding(4);
            this.btnWriteAll.MaximumSize = new System.Drawing.Size(140, 28);
            this.btnWriteAll.MinimumSize = new System.Drawing.Size(140, 28);
            this.btnWriteAll.Name = "btnWriteAll";
            this.btnWriteAll.Size = new System.Drawing.Size(140, 28);
            this.btnWriteAll.TabIndex = 21;
            this.btnWriteAll.Text = "Table Write All";
            this.btnWriteAll.UseVisualStyleBackColor = true;
            this.btnWriteAll.Click += new System.EventHandler(this.btnWriteAll_Click);
            // 
            // btnTableCheck
            // 
            this.btnTableCheck.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnTableCheck.Location = new System.Drawing.Point(9, 87);
            this.btnTableCheck.Margin = new System.Windows.Forms.Padding(4);
            this.btnTableCheck.MaximumSize = new System.Drawing.Size(140, 28);
            this.btnTableCheck.MinimumSize = new System.Drawing.Size(140, 28);
            this.btnTableCheck.Name = "btnTableCheck";
            this.btnTableCheck.Size = new System.Drawing.Size(140, 28);
            this.btnTableCheck.TabIndex = 41;
            this.btnTableCheck.Text = "Table Check";
            this.btnTableCheck.UseVisualStyleBackColor = true;
            this.btnTableCheck.Click += new System.EventHandler(this.btnTableCheck_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(718, 36);
            this.btnLoad.Margin = new System.Windows.Forms.Padding(4);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(121, 27);
            this.btnLoad.TabIndex = 22;
            this.btnLoad.Text = "Load Table";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnOpenTableLocation
            // 
            this.btnOpenTableLocation.Location = new System.Drawing.Point(719, 87);
            this.btnOpenTableLocation.Margin = new System.Windows.Forms.Padding(4);
            this.btnOpenTableLocation.Name = "btnOpenTableLocation";
            this.btnOpenTableLocation.Size = new System.Drawing.Size(120, 27);
            this.btnOpenTableLocation.TabIndex = 36;
            this.btnOpenTableLocation.Text = "Open";
            this.btnOpenTableLocation.UseVisualStyleBackColor = true;
            this.btnOpenTableLocation.Click += new System.EventHandler(this.btnOpenTableLocation_Click);
            // 
            // cbxRating
            // 
            this.cbxRating.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRating.FormattingEnabled = true;
            this.cbxRating.Location = new System.Drawing.Point(507, 38);
            this.cbxRating.Margin = new System.Windows.Forms.Padding(4);
            this.cbxRating.Name = "cbxRating";
            this.cbxRating.Size = new System.Drawing.Size(202, 24);
            this.cbxRating.TabIndex = 23;
            this.cbxRating.MouseEnter += new System.EventHandler(this.cbxLoadParameterTable_MouseEnter);
            // 
            // lblTableLocation
            // 
            this.lblTableLocation.AutoSize = true;
            this.lblTableLocation.Location = new System.Drawing.Point(165, 93);
            this.lblTableLocation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTableLocation.Name = "lblTableLocation";
            this.lblTableLocation.Size = new System.Drawing.Size(91, 16);
            this.lblTableLocation.TabIndex = 35;
            this.lblTableLocation.Text = "Current Table:";
            // 
            // lblRating
            // 
            this.lblRating.AutoSize = true;
            this.lblRating.Location = new System.Drawing.Point(503, 19);
            this.lblRating.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRating.Name = "lblRating";
            this.lblRating.Size = new System.Drawing.Size(131, 16);
            this.lblRating.TabIndex = 24;
            this.lblRating.Text = "Rating (Horsepower)";
            // 
            // tbxSoftwareRev
            // 
            this.tbxSoftwareRev.Location = new System.Drawing.Point(169, 38);
            this.tbxSoftwareRev.Margin = new System.Windows.Forms.Padding(4);
            this.tbxSoftwareRev.Name = "tbxSoftwareRev";
            this.tbxSoftwareRev.ReadOnly = true;
            this.tbxSoftwareRev.Size = new System.Drawing.Size(75, 22);
            this.tbxSoftwareRev.TabIndex = 25;
            this.tbxSoftwareRev.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblFrequency
            // 
            this.lblFrequency.AutoSize = true;
            this.lblFrequency.Location = new System.Drawing.Point(413, 19);
            this.lblFrequency.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Size = new System.Drawing.Size(71, 16);
            this.lblFrequency.TabIndex = 32;
            this.lblFrequency.Text = "Frequency";
            // 
            // tbxModel
            // 
            this.tbxModel.Location = new System.Drawing.Point(253, 38);
            this.tbxModel.Margin = new System.Windows.Forms.Padding(4);
            this.tbxModel.Name = "tbxModel";
            this.tbxModel.ReadOnly = true;
            this.tbxModel.Size = new System.Drawing.Size(73, 22);
            this.tbxModel.TabIndex = 26;
            this.tbxModel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbxFrequency
            // 
            this.tbxFrequency.Location = new System.Drawing.Point(417, 38);
            this.tbxFrequency.Margin = new System.Windows.Forms.Padding(4);
            this.tbxFrequency.Name = "tbxFrequency";
            this.tbxFrequency.ReadOnly = true;
            this.tbxFrequency.Size = new System.Drawing.Size(80, 22);
            this.tbxFrequency.TabIndex = 31;
            this.tbxFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbxVoltage
            // 
            this.tbxVoltage.Location = new System.Drawing.Point(336, 38);
            this.tbxVoltage.Margin = new System.Windows.Forms.Padding(4);
            this.tbxVoltage.Name = "tbxVoltage";
            this.tbxVoltage.ReadOnly = true;
            this.tbxVoltage.Size = new System.Drawing.Size(72, 22);
            this.tbxVoltage.TabIndex = 27;
            this.tbxVoltage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblVoltage
            // 
            this.lblVoltage.AutoSize = true;
            this.lblVoltage.Location = new System.Drawing.Point(332, 19);
            this.lblVoltage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblVoltage.Name = "lblVoltage";
            this.lblVoltage.Size = new System.Drawing.Size(54, 16);
            this.lblVoltage.TabIndex = 30;
            this.lblVoltage.Text = "Voltage";
            // 
            // lblSoftwareRev
            // 
            this.lblSoftwareRev.AutoSize = true;
            this.lblSoftwareRev.Location = new System.Drawing.Point(165, 19);
            this.lblSoftwareRev.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSoftwareRev.Name = "lblSoftwareRev";
            this.lblSoftwareRev.Size = new System.Drawing.Size(59, 16);
            this.lblSoftwareRev.TabIndex = 28;
            this.lblSoftwareRev.Text = "Software";
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new System.Drawing.Point(249, 19);
            this.lblModel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(45, 16);
            this.lblModel.TabIndex = 29;
            this.lblModel.Text = "Model";
            // 
            // pnlUserControls
            // 
            this.pnlUserControls.BackColor = System.Drawing.SystemColors.Window;
            this.pnlUserControls.Controls.Add(this.labelContactorCode);
            this.pnlUserControls.Controls.Add(this.btnLoadParamList);
            this.pnlUserControls.Controls.Add(this.labelSystemState);
            this.pnlUserControls.Controls.Add(this.btnSaveParameterList);
            this.pnlUserControls.Controls.Add(this.labelParamState);
            this.pnlUserControls.Controls.Add(this.tbxSaveFileLocation);
            this.pnlUserControls.Controls.Add(this.lblSaveFileLocation);
            this.pnlUserControls.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlUserControls.Location = new System.Drawing.Point(0, 123);
            this.pnlUserControls.Margin = new System.Windows.Forms.Padding(4);
            this.pnlUserControls.Name = "pnlUserControls";
            this.pnlUserControls.Size = new System.Drawing.Size(1016, 55);
            this.pnlUserControls.TabIndex = 1;
            // 
            // btnLoadParamList
            // 
            this.btnLoadParamList.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnLoadParamList.Location = new System.Drawing.Point(840, 25);
            this.btnLoadParamList.Margin = new System.Windows.Forms.Padding(4);
            this.btnLoadParamList.MaximumSize = new System.Drawing.Size(148, 26);
            this.btnLoadParamList.MinimumSize = new System.Drawing.Size(148, 26);
            this.btnLoadParamList.Name = "btnLoadParamList";
            this.btnLoadParamList.Size = new System.Drawing.Size(148, 26);
            this.btnLoadParamList.TabIndex = 39;
            this.btnLoadParamList.Text = "Load Parameter List";
            this.btnLoadParamList.UseVisualStyleBackColor = true;
            this.btnLoadParamList.Click += new System.EventHandler(this.btnLoadParamList_Click);
            // 
            // btnSaveParameterList
            // 
            this.btnSaveParameterList.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnSaveParameterList.Location = new System.Drawing.Point(9, 25);
            this.btnSaveParameterList.Margin = new System.Windows.Forms.Padding(4);
            this.btnSaveParameterList.MaximumSize = new System.Drawing.Size(148, 26);
            this.btnSaveParameterList.MinimumSize = new System.Drawing.Size(148, 26);
            this.btnSaveParameterList.Name = "btnSaveParameterList";
            this.btnSaveParameterList.Size = new System.Drawing.Size(148, 26);
            this.btnSaveParameterList.TabIndex = 40;
            this.btnSaveParameterList.Text = "Save to File";
            this.btnSaveParameterList.UseVisualStyleBackColor = true;
            this.btnSaveParameterList.Click += new System.EventHandler(this.btnSaveParameterList_Click);
            // 
            // tbxSaveFileLocation
            // 
            this.tbxSaveFileLocation.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbxSaveFileLocation.BackColor = System.Drawing.SystemColors.Control;
            this.tbxSaveFileLocation.Location = new System.Drawing.Point(272, 27);
            this.tbxSaveFileLocation.Margin = new System.Windows.Forms.Padding(4);
            this.tbxSaveFileLocation.Name = "tbxSaveFileLocation";
            this.tbxSaveFileLocation.ReadOnly = true;
            this.tbxSaveFileLocation.Size = new System.Drawing.Size(527, 22);
            this.tbxSaveFileLocation.TabIndex = 43;
            // 
            // lblSaveFileLocation
            // 
            this.lblSaveFileLocation.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblSaveFileLocation.AutoSize = true;
            this.lblSaveFileLocation.BackColor = System.Drawing.SystemColors.Window;
            this.lblSaveFileLocation.Location = new System.Drawing.Point(188, 31);
            this.lblSaveFileLocation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSaveFileLocation.Name = "lblSaveFileLocation";
            this.lblSaveFileLocation.Size = new System.Drawing.Size(62, 16);
            this.lblSaveFileLocation.TabIndex = 44;
            this.lblSaveFileLocation.Text = "File Path:";
            // 
            // ParameterList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1016, 907);
            this.Controls.Add(this.pnlAllControls);
            this.Controls.Add(this.tclAdvanced);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimumSize = new System.Drawing.Size(941, 173);
            this.Name = "ParameterList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Parameter List";
            ((System.ComponentModel.ISupportInitialize)(this.dgvSetpoints)).EndInit();
            this.tclAdvanced.ResumeLayout(false);
            this.tpgSetpoints.ResumeLayout(false);
            this.tpgFeedbacks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFeedbacks)).EndInit();
            this.tpgPinned.ResumeLayout(false);
            this.spcPinned.Panel1.ResumeLayout(false);
            this.spcPinned.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcPinned)).EndInit();
            this.spcPinned.ResumeLayout(false);
            this.gbxPinnedSetpoints.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPinnedSP)).EndInit();
            this.gbxPinnedFeedbacks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPinnedFB)).EndInit();
            this.pnlAllControls.ResumeLayout(false);
            this.pnlAdvancedControls.ResumeLayout(false);
            this.pnlAdvancedControls.PerformLayout();
            this.pnlUserControls.ResumeLayout(false);
            this.pnlUserControls.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvSetpoints;
        private System.Windows.Forms.TabControl tclAdvanced;
        private System.Windows.Forms.TabPage tpgSetpoints;
        private System.Windows.Forms.TabPage tpgFeedbacks;
        private System.ComponentModel.BackgroundWorker bwRefresher;
        private System.Windows.Forms.DataGridView dgvFeedbacks;
        private System.Windows.Forms.TabPage tpgPinned;
        private System.Windows.Forms.GroupBox gbxPinnedFeedbacks;
        private System.Windows.Forms.GroupBox gbxPinnedSetpoints;
        private System.Windows.Forms.DataGridView dgvPinnedFB;
        private System.Windows.Forms.DataGridView dgvPinnedSP;
        private System.Windows.Forms.SplitContainer spcPinned;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmRequested;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmValue;
        private System.Windows.Forms.DataGridViewButtonColumn clmReadButtons;
        private System.Windows.Forms.DataGridViewButtonColumn clmWriteButtons;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmSPPinned;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmFBPinned;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn3;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn4;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmPinnedSP;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmPinnedFB;
        private System.Windows.Forms.Panel pnlAllControls;
        private System.Windows.Forms.Button btnSaveParameterList;
        private System.Windows.Forms.Button btnLoadParamList;
        private System.Windows.Forms.TextBox tbxSaveFileLocation;
        private System.Windows.Forms.Label lblSaveFileLocation;
        private System.Windows.Forms.Button buttonReadFlash;
        private System.Windows.Forms.Button buttonDefaultFlash;
        private System.Windows.Forms.Button buttonWriteFlash;
        private System.Windows.Forms.Button btnTableCheck;
        private System.Windows.Forms.Button btnOpenTableLocation;
        private System.Windows.Forms.Label lblTableLocation;
        private System.Windows.Forms.TextBox tbxTableLocation;
        private System.Windows.Forms.Label lblFrequency;
        private System.Windows.Forms.TextBox tbxFrequency;
        private System.Windows.Forms.Label lblVoltage;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.Label lblSoftwareRev;
        private System.Windows.Forms.TextBox tbxVoltage;
        private System.Windows.Forms.TextBox tbxModel;
        private System.Windows.Forms.TextBox tbxSoftwareRev;
        private System.Windows.Forms.Label lblRating;
        private System.Windows.Forms.ComboBox cbxRating;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnWriteAll;
        private System.Windows.Forms.Button btnReadAll;
        private System.Windows.Forms.Panel pnlAdvancedControls;
        private System.Windows.Forms.Panel pnlUserControls;
        private System.Windows.Forms.Label labelContactorCode;
        private System.Windows.Forms.Label labelSystemState;
        private System.Windows.Forms.Label labelParamState;
        private System.Windows.Forms.ToolTip toolTipContactorCode;
    }
}
