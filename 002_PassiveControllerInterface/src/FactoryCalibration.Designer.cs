using PassiveControllerData;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PassiveControllerInterface
{
    public partial class FactoryCalibration
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FactoryCalibration));
            this.labelParamState = new System.Windows.Forms.Label();
            this.labelPresentSystemState = new System.Windows.Forms.Label();
            this.bwRefresher = new System.ComponentModel.BackgroundWorker();
            this.btnWriteControlMode = new System.Windows.Forms.Button();
            this.chbxCalCurrents = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dataGridViewMags = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.gbxCalibrateSetup = new System.Windows.Forms.GroupBox();
            this.passFailStartCal = new PassFail();
            this.labelCalTimer = new System.Windows.Forms.Label();
            this.tbxITuneCalC = new ExtendedTextBox();
            this.buttonStartMagCalibration = new System.Windows.Forms.Button();
            this.tbxITuneCalB = new ExtendedTextBox();
            this.tbxITuneCalA = new ExtendedTextBox();
            this.tbxILineCalC = new ExtendedTextBox();
            this.tbxILineCalB = new ExtendedTextBox();
            this.tbxILineCalA = new ExtendedTextBox();
            this.passFailCalRef = new PassFail();
            this.btnRequestForceClose = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbxPostCalUnitSetup = new System.Windows.Forms.GroupBox();
            this.PostUnitCalCheck = new System.Windows.Forms.Button();
            this.btnNoContactor = new System.Windows.Forms.Button();
            this.passFailPostCal = new PassFail();
            this.labelPresentVTHDAdjust = new System.Windows.Forms.Label();
            this.labelPresentITHDAdjust = new System.Windows.Forms.Label();
            this.btnDecreaseVTHDAdjust = new System.Windows.Forms.Button();
            this.btnIncreaseVTHDAdjust = new System.Windows.Forms.Button();
            this.btnDecreaseITHDAdjust = new System.Windows.Forms.Button();
            this.btnIncreaseITHDAdjust = new System.Windows.Forms.Button();
            this.labelPresentControlMode = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.gbxDumpParameters = new System.Windows.Forms.GroupBox();
            this.passFailFinal = new PassFail();
            this.cbxSaveLocally = new System.Windows.Forms.CheckBox();
            this.labelLogFilePath = new System.Windows.Forms.Label();
            this.labelLogFile = new System.Windows.Forms.Label();
            this.buttonDumpData = new System.Windows.Forms.Button();
            this.gbxWriteFlash = new System.Windows.Forms.GroupBox();
            this.passFailSave = new PassFail();
            this.btnWriteFlash = new System.Windows.Forms.Button();
            this.gbxPreCalSetup = new System.Windows.Forms.GroupBox();
            this.chxHighTHVD = new System.Windows.Forms.CheckBox();
            this.lblCustomPartNumber = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.tbxCustomPartNum = new ExtendedTextBox();
            this.tbxLineNumber = new ExtendedTextBox();
            this.tbxSalesOrderNumber = new ExtendedTextBox();
            this.tbxJobNumber = new ExtendedTextBox();
            this.passFailUnitSetup = new PassFail();
            this.btnWriteSalesOrder = new System.Windows.Forms.Button();
            this.lblSalesOrderPresent = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.lblPresetModel = new System.Windows.Forms.Label();
            this.cbxModelSelect = new System.Windows.Forms.ComboBox();
            this.cbxCustomUnitSelect = new System.Windows.Forms.ComboBox();
            this.cbxUseCustomUnitTable = new System.Windows.Forms.CheckBox();
            this.btnLineThermDisable = new System.Windows.Forms.Button();
            this.btnLineThermEnable = new System.Windows.Forms.Button();
            this.btnTuneThermDisable = new System.Windows.Forms.Button();
            this.btnTuneThermEnable = new System.Windows.Forms.Button();
            this.btnDisableAutoReset = new System.Windows.Forms.Button();
            this.btnEnableAutoReset = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.labelPresentLineThermalSwitch = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.lblPresentRatedPower = new System.Windows.Forms.Label();
            this.lblPresentRatedCurrent = new System.Windows.Forms.Label();
            this.lblPresentKVAR = new System.Windows.Forms.Label();
            this.btnWriteSerialNumber = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lblRatedHpKvar = new System.Windows.Forms.Label();
            this.labelkVAR = new System.Windows.Forms.Label();
            this.labelRatedAmps = new System.Windows.Forms.Label();
            this.labelPresentSerialNumber = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.labelPresentTuneThermalSwitch = new System.Windows.Forms.Label();
            this.labelPresentAutoReset = new System.Windows.Forms.Label();
            this.lblPresentRatedFrequency = new System.Windows.Forms.Label();
            this.lblPresentRatedVoltage = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.cbxRatedPower = new System.Windows.Forms.ComboBox();
            this.cbxRatedFrequency = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cbxRatedVoltage = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.gbxCT = new System.Windows.Forms.GroupBox();
            this.label46 = new System.Windows.Forms.Label();
            this.cbxCTRatio = new System.Windows.Forms.ComboBox();
            this.lblTo5 = new System.Windows.Forms.Label();
            this.btnCTEnable = new System.Windows.Forms.Button();
            this.btnCTDisable = new System.Windows.Forms.Button();
            this.lblPresentCTRatio = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.labelPresentCT = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.buttonDebugScreen = new System.Windows.Forms.Button();
            this.gbxRatingTable = new System.Windows.Forms.GroupBox();
            this.dgvRatingTable = new System.Windows.Forms.DataGridView();
            this.clmAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDefault = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmNew = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonCheckConfig = new System.Windows.Forms.Button();
            this.gbxMeteringReCheck = new System.Windows.Forms.GroupBox();
            this.labelPresentTestFrequency = new System.Windows.Forms.Label();
            this.labelPresentTestVoltage = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.btnCheckForceClose = new System.Windows.Forms.Button();
            this.label68 = new System.Windows.Forms.Label();
            this.passFailForceClose = new PassFail();
            this.label67 = new System.Windows.Forms.Label();
            this.passFailForceOpen = new PassFail();
            this.label64 = new System.Windows.Forms.Label();
            this.btnForceClose = new System.Windows.Forms.Button();
            this.label65 = new System.Windows.Forms.Label();
            this.btnForceOpen = new System.Windows.Forms.Button();
            this.label66 = new System.Windows.Forms.Label();
            this.extendedTextBoxTestFrequency = new ExtendedTextBox();
            this.extendedTextBoxILineCRecheck = new ExtendedTextBox();
            this.extendedTextBoxTestVoltage = new ExtendedTextBox();
            this.extendedTextBoxILineBRecheck = new ExtendedTextBox();
            this.passFailSetTest = new PassFail();
            this.extendedTextBoxVLineCRecheck = new ExtendedTextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.extendedTextBoxVLineBRecheck = new ExtendedTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.extendedTextBoxILineARecheck = new ExtendedTextBox();
            this.buttonSetTest = new System.Windows.Forms.Button();
            this.extendedTextBoxVLineARecheck = new ExtendedTextBox();
            this.passFailMeteringCheck = new PassFail();
            this.btnCheckForceOpen = new System.Windows.Forms.Button();
            this.labelILoadA = new System.Windows.Forms.Label();
            this.labelILoadB = new System.Windows.Forms.Label();
            this.labelILoadC = new System.Windows.Forms.Label();
            this.labelITuneA = new System.Windows.Forms.Label();
            this.labelITuneB = new System.Windows.Forms.Label();
            this.labelITuneC = new System.Windows.Forms.Label();
            this.labelILineA = new System.Windows.Forms.Label();
            this.labelILineB = new System.Windows.Forms.Label();
            this.labelILineC = new System.Windows.Forms.Label();
            this.labelVLineA = new System.Windows.Forms.Label();
            this.labelVLineB = new System.Windows.Forms.Label();
            this.labelVLineC = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnTesterInitials = new System.Windows.Forms.Button();
            this.tbxTesterInitials = new ExtendedTextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.lblTesterInitials = new System.Windows.Forms.Label();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip3 = new System.Windows.Forms.ToolTip(this.components);
            this.asyncWorker = new System.ComponentModel.BackgroundWorker();
            this.txtDebugNotice = new DebugDisplay();
            this.gbxConfigurationReCheck = new ConfigurationCheck();
            this.Log = new Log();
            this.tbxDone = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMags)).BeginInit();
            this.gbxCalibrateSetup.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbxPostCalUnitSetup.SuspendLayout();
            this.gbxDumpParameters.SuspendLayout();
            this.gbxWriteFlash.SuspendLayout();
            this.gbxPreCalSetup.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.gbxCT.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.gbxRatingTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRatingTable)).BeginInit();
            this.gbxMeteringReCheck.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelParamState
            // 
            this.labelParamState.AutoSize = true;
            this.labelParamState.Location = new System.Drawing.Point(127, 22);
            this.labelParamState.Name = "labelParamState";
            this.labelParamState.Size = new System.Drawing.Size(40, 13);
            this.labelParamState.TabIndex = 3;
            this.labelParamState.Text = "Param:";
            // 
            // labelPresentSystemState
            // 
            this.labelPresentSystemState.AutoSize = true;
            this.labelPresentSystemState.Location = new System.Drawing.Point(104, 466);
            this.labelPresentSystemState.Name = "labelPresentSystemState";
            this.labelPresentSystemState.Size = new System.Drawing.Size(10, 13);
            this.labelPresentSystemState.TabIndex = 0;
            this.labelPresentSystemState.Text = "-";
            // 
            // bwRefresher
            // 
            this.bwRefresher.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRefresher_DoWork);
            this.bwRefresher.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwRefresher_RunWorkerCompleted);
            // 
            // btnWriteControlMode
            // 
            this.btnWriteControlMode.Location = new System.Drawing.Point(200, 41);
            this.btnWriteControlMode.Name = "btnWriteControlMode";
            this.btnWriteControlMode.Size = new System.Drawing.Size(182, 22);
            this.btnWriteControlMode.TabIndex = 32;
            this.btnWriteControlMode.Text = "Write Control Mode";
            this.btnWriteControlMode.UseVisualStyleBackColor = true;
            this.btnWriteControlMode.Click += new System.EventHandler(this.btnWriteControlMode_Click);
            // 
            // chbxCalCurrents
            // 
            this.chbxCalCurrents.AutoSize = true;
            this.chbxCalCurrents.Checked = true;
            this.chbxCalCurrents.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbxCalCurrents.Location = new System.Drawing.Point(230, 117);
            this.chbxCalCurrents.Name = "chbxCalCurrents";
            this.chbxCalCurrents.Size = new System.Drawing.Size(108, 17);
            this.chbxCalCurrents.TabIndex = 28;
            this.chbxCalCurrents.TabStop = false;
            this.chbxCalCurrents.Text = "Set ITune = ILine";
            this.chbxCalCurrents.UseVisualStyleBackColor = true;
            this.chbxCalCurrents.CheckedChanged += new System.EventHandler(this.chbxCopyCalCurrents_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(136, 76);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 13);
            this.label7.TabIndex = 20;
            this.label7.Text = "ITuneCal";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(42, 76);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "ILineCal";
            // 
            // dataGridViewMags
            // 
            this.dataGridViewMags.AllowUserToAddRows = false;
            this.dataGridViewMags.AllowUserToDeleteRows = false;
            this.dataGridViewMags.AllowUserToResizeColumns = false;
            this.dataGridViewMags.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewMags.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewMags.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMags.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewMags.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewMags.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewMags.Location = new System.Drawing.Point(3, 16);
            this.dataGridViewMags.Name = "dataGridViewMags";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewMags.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewMags.RowHeadersVisible = false;
            this.dataGridViewMags.RowHeadersWidth = 51;
            this.dataGridViewMags.Size = new System.Drawing.Size(351, 195);
            this.dataGridViewMags.TabIndex = 5;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn1.HeaderText = "Name";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 60;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn2.HeaderText = "Scalar";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 62;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn3.HeaderText = "Ref";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Width = 49;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn4.HeaderText = "Measured";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Width = 79;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn5.HeaderText = "Cal Complete";
            this.dataGridViewTextBoxColumn5.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Width = 94;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 147);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "C:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 121);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "B:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 95);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "A:";
            // 
            // gbxCalibrateSetup
            // 
            this.gbxCalibrateSetup.Controls.Add(this.passFailStartCal);
            this.gbxCalibrateSetup.Controls.Add(this.labelCalTimer);
            this.gbxCalibrateSetup.Controls.Add(this.tbxITuneCalC);
            this.gbxCalibrateSetup.Controls.Add(this.buttonStartMagCalibration);
            this.gbxCalibrateSetup.Controls.Add(this.tbxITuneCalB);
            this.gbxCalibrateSetup.Controls.Add(this.tbxITuneCalA);
            this.gbxCalibrateSetup.Controls.Add(this.tbxILineCalC);
            this.gbxCalibrateSetup.Controls.Add(this.tbxILineCalB);
            this.gbxCalibrateSetup.Controls.Add(this.tbxILineCalA);
            this.gbxCalibrateSetup.Controls.Add(this.passFailCalRef);
            this.gbxCalibrateSetup.Controls.Add(this.chbxCalCurrents);
            this.gbxCalibrateSetup.Controls.Add(this.label2);
            this.gbxCalibrateSetup.Controls.Add(this.label7);
            this.gbxCalibrateSetup.Controls.Add(this.label3);
            this.gbxCalibrateSetup.Controls.Add(this.label4);
            this.gbxCalibrateSetup.Controls.Add(this.label6);
            this.gbxCalibrateSetup.Location = new System.Drawing.Point(4, 535);
            this.gbxCalibrateSetup.Name = "gbxCalibrateSetup";
            this.gbxCalibrateSetup.Size = new System.Drawing.Size(387, 175);
            this.gbxCalibrateSetup.TabIndex = 7;
            this.gbxCalibrateSetup.TabStop = false;
            this.gbxCalibrateSetup.Text = "Step 2 - Calibrate";
            // 
            // passFailStartCal
            // 
            this.passFailStartCal.BackColor = System.Drawing.Color.Gold;
            this.passFailStartCal.ForeColor = System.Drawing.Color.Black;
            this.passFailStartCal.Location = new System.Drawing.Point(331, 22);
            this.passFailStartCal.Name = "passFailStartCal";
            this.passFailStartCal.ReadOnly = true;
            this.passFailStartCal.Size = new System.Drawing.Size(44, 20);
            this.passFailStartCal.TabIndex = 97;
            this.passFailStartCal.TabStop = false;
            this.passFailStartCal.Text = "INCOMP.";
            this.passFailStartCal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelCalTimer
            // 
            this.labelCalTimer.AutoSize = true;
            this.labelCalTimer.Location = new System.Drawing.Point(118, 31);
            this.labelCalTimer.Name = "labelCalTimer";
            this.labelCalTimer.Size = new System.Drawing.Size(54, 13);
            this.labelCalTimer.TabIndex = 5;
            this.labelCalTimer.Text = "Cal Timer:";
            // 
            // tbxITuneCalC
            // 
            this.tbxITuneCalC.DelayedTextChangedTimeout = 4000;
            this.tbxITuneCalC.LinkedParameter = "USER_STATE";
            this.tbxITuneCalC.Location = new System.Drawing.Point(132, 144);
            this.tbxITuneCalC.Name = "tbxITuneCalC";
            this.tbxITuneCalC.SecondaryLinkedParameter = "USER_STATE";
            this.tbxITuneCalC.Size = new System.Drawing.Size(74, 20);
            this.tbxITuneCalC.TabIndex = 31;
            this.tbxITuneCalC.DelayedTextChanged += new System.EventHandler(this.ExtendedTextBoxDelayedTextChanged);
            // 
            // buttonStartMagCalibration
            // 
            this.buttonStartMagCalibration.Location = new System.Drawing.Point(9, 26);
            this.buttonStartMagCalibration.Name = "buttonStartMagCalibration";
            this.buttonStartMagCalibration.Size = new System.Drawing.Size(103, 23);
            this.buttonStartMagCalibration.TabIndex = 25;
            this.buttonStartMagCalibration.Text = "Start Mag Cal";
            this.toolTip1.SetToolTip(this.buttonStartMagCalibration, "Click to begin the calibration sequence. Note depending on system state contacto " +
        "will wait to close until start of mag cal.");
            this.buttonStartMagCalibration.UseVisualStyleBackColor = true;
            this.buttonStartMagCalibration.Click += new System.EventHandler(this.btnStartMagCalibration_Click);
            // 
            // tbxITuneCalB
            // 
            this.tbxITuneCalB.DelayedTextChangedTimeout = 4000;
            this.tbxITuneCalB.LinkedParameter = "USER_STATE";
            this.tbxITuneCalB.Location = new System.Drawing.Point(132, 118);
            this.tbxITuneCalB.Name = "tbxITuneCalB";
            this.tbxITuneCalB.SecondaryLinkedParameter = "USER_STATE";
            this.tbxITuneCalB.Size = new System.Drawing.Size(74, 20);
            this.tbxITuneCalB.TabIndex = 30;
            this.tbxITuneCalB.DelayedTextChanged += new System.EventHandler(this.ExtendedTextBoxDelayedTextChanged);
            // 
            // tbxITuneCalA
            // 
            this.tbxITuneCalA.DelayedTextChangedTimeout = 4000;
            this.tbxITuneCalA.LinkedParameter = "USER_STATE";
            this.tbxITuneCalA.Location = new System.Drawing.Point(132, 92);
            this.tbxITuneCalA.Name = "tbxITuneCalA";
            this.tbxITuneCalA.SecondaryLinkedParameter = "USER_STATE";
            this.tbxITuneCalA.Size = new System.Drawing.Size(74, 20);
            this.tbxITuneCalA.TabIndex = 29;
            this.tbxITuneCalA.DelayedTextChanged += new System.EventHandler(this.ExtendedTextBoxDelayedTextChanged);
            // 
            // tbxILineCalC
            // 
            this.tbxILineCalC.DelayedTextChangedTimeout = 4000;
            this.tbxILineCalC.LinkedParameter = "USER_STATE";
            this.tbxILineCalC.Location = new System.Drawing.Point(40, 144);
            this.tbxILineCalC.Name = "tbxILineCalC";
            this.tbxILineCalC.SecondaryLinkedParameter = "USER_STATE";
            this.tbxILineCalC.Size = new System.Drawing.Size(74, 20);
            this.tbxILineCalC.TabIndex = 28;
            this.tbxILineCalC.DelayedTextChanged += new System.EventHandler(this.ExtendedTextBoxDelayedTextChanged);
            // 
            // tbxILineCalB
            // 
            this.tbxILineCalB.DelayedTextChangedTimeout = 4000;
            this.tbxILineCalB.LinkedParameter = "USER_STATE";
            this.tbxILineCalB.Location = new System.Drawing.Point(40, 118);
            this.tbxILineCalB.Name = "tbxILineCalB";
            this.tbxILineCalB.SecondaryLinkedParameter = "USER_STATE";
            this.tbxILineCalB.Size = new System.Drawing.Size(74, 20);
            this.tbxILineCalB.TabIndex = 27;
            this.tbxILineCalB.DelayedTextChanged += new System.EventHandler(this.ExtendedTextBoxDelayedTextChanged);
            // 
            // tbxILineCalA
            // 
            this.tbxILineCalA.DelayedTextChangedTimeout = 4000;
            this.tbxILineCalA.LinkedParameter = "USER_STATE";
            this.tbxILineCalA.Location = new System.Drawing.Point(40, 92);
            this.tbxILineCalA.Name = "tbxILineCalA";
            this.tbxILineCalA.SecondaryLinkedParameter = "USER_STATE";
            this.tbxILineCalA.Size = new System.Drawing.Size(74, 20);
            this.tbxILineCalA.TabIndex = 26;
            this.tbxILineCalA.DelayedTextChanged += new System.EventHandler(this.ExtendedTextBoxDelayedTextChanged);
            // 
            // passFailCalRef
            // 
            this.passFailCalRef.BackColor = System.Drawing.Color.Gold;
            this.passFailCalRef.ForeColor = System.Drawing.Color.Black;
            this.passFailCalRef.Location = new System.Drawing.Point(329, 147);
            this.passFailCalRef.Name = "passFailCalRef";
            this.passFailCalRef.ReadOnly = true;
            this.passFailCalRef.Size = new System.Drawing.Size(44, 20);
            this.passFailCalRef.TabIndex = 98;
            this.passFailCalRef.TabStop = false;
            this.passFailCalRef.Text = "INCOMP.";
            this.passFailCalRef.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.passFailCalRef.Visible = false;
            // 
            // btnRequestForceClose
            // 
            this.btnRequestForceClose.Location = new System.Drawing.Point(194, 458);
            this.btnRequestForceClose.Name = "btnRequestForceClose";
            this.btnRequestForceClose.Size = new System.Drawing.Size(178, 23);
            this.btnRequestForceClose.TabIndex = 24;
            this.btnRequestForceClose.Text = "Write Ctrl Mode - Force Close";
            this.toolTip1.SetToolTip(this.btnRequestForceClose, "Set contactor control mode to Force Close. Note depending on system state contacto" +
        " will wait to close until start of mag cal.");
            this.btnRequestForceClose.UseVisualStyleBackColor = true;
            this.btnRequestForceClose.Click += new System.EventHandler(this.btnRequestForceClose_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.dataGridViewMags);
            this.groupBox1.Location = new System.Drawing.Point(793, 37);
            this.groupBox1.MaximumSize = new System.Drawing.Size(357, 214);
            this.groupBox1.MinimumSize = new System.Drawing.Size(357, 214);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(357, 214);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Calibration Data";
            // 
            // gbxPostCalUnitSetup
            // 
            this.gbxPostCalUnitSetup.Controls.Add(this.PostUnitCalCheck);
            this.gbxPostCalUnitSetup.Controls.Add(this.btnNoContactor);
            this.gbxPostCalUnitSetup.Controls.Add(this.passFailPostCal);
            this.gbxPostCalUnitSetup.Controls.Add(this.btnWriteControlMode);
            this.gbxPostCalUnitSetup.Controls.Add(this.labelPresentVTHDAdjust);
            this.gbxPostCalUnitSetup.Controls.Add(this.labelPresentITHDAdjust);
            this.gbxPostCalUnitSetup.Controls.Add(this.btnDecreaseVTHDAdjust);
            this.gbxPostCalUnitSetup.Controls.Add(this.btnIncreaseVTHDAdjust);
            this.gbxPostCalUnitSetup.Controls.Add(this.btnDecreaseITHDAdjust);
            this.gbxPostCalUnitSetup.Controls.Add(this.btnIncreaseITHDAdjust);
            this.gbxPostCalUnitSetup.Controls.Add(this.labelPresentControlMode);
            this.gbxPostCalUnitSetup.Controls.Add(this.label30);
            this.gbxPostCalUnitSetup.Controls.Add(this.label28);
            this.gbxPostCalUnitSetup.Controls.Add(this.label27);
            this.gbxPostCalUnitSetup.Controls.Add(this.label26);
            this.gbxPostCalUnitSetup.Controls.Add(this.label22);
            this.gbxPostCalUnitSetup.Controls.Add(this.label23);
            this.gbxPostCalUnitSetup.Controls.Add(this.label24);
            this.gbxPostCalUnitSetup.Controls.Add(this.label13);
            this.gbxPostCalUnitSetup.Controls.Add(this.label12);
            this.gbxPostCalUnitSetup.Location = new System.Drawing.Point(4, 716);
            this.gbxPostCalUnitSetup.Name = "gbxPostCalUnitSetup";
            this.gbxPostCalUnitSetup.Size = new System.Drawing.Size(387, 183);
            this.gbxPostCalUnitSetup.TabIndex = 9;
            this.gbxPostCalUnitSetup.TabStop = false;
            this.gbxPostCalUnitSetup.Text = "Step 3 - Post Cal Unit Setup";
            // 
            // PostUnitCalCheck
            // 
            this.PostUnitCalCheck.Location = new System.Drawing.Point(200, 155);
            this.PostUnitCalCheck.Name = "PostUnitCalCheck";
            this.PostUnitCalCheck.Size = new System.Drawing.Size(178, 23);
            this.PostUnitCalCheck.TabIndex = 100;
            this.PostUnitCalCheck.Text = "Check";
            this.PostUnitCalCheck.UseVisualStyleBackColor = true;
            this.PostUnitCalCheck.Click += new System.EventHandler(this.PostUnitCalCheck_Click);
            // 
            // btnNoContactor
            // 
            this.btnNoContactor.Location = new System.Drawing.Point(200, 69);
            this.btnNoContactor.Name = "btnNoContactor";
            this.btnNoContactor.Size = new System.Drawing.Size(182, 22);
            this.btnNoContactor.TabIndex = 33;
            this.btnNoContactor.Text = "No Contactor Mode";
            this.btnNoContactor.UseVisualStyleBackColor = true;
            this.btnNoContactor.Click += new System.EventHandler(this.btnNoContactor_Click);
            // 
            // passFailPostCal
            // 
            this.passFailPostCal.BackColor = System.Drawing.Color.Gold;
            this.passFailPostCal.ForeColor = System.Drawing.Color.Black;
            this.passFailPostCal.Location = new System.Drawing.Point(331, 9);
            this.passFailPostCal.Name = "passFailPostCal";
            this.passFailPostCal.ReadOnly = true;
            this.passFailPostCal.Size = new System.Drawing.Size(44, 20);
            this.passFailPostCal.TabIndex = 99;
            this.passFailPostCal.TabStop = false;
            this.passFailPostCal.Text = "INCOMP.";
            this.passFailPostCal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelPresentVTHDAdjust
            // 
            this.labelPresentVTHDAdjust.AutoSize = true;
            this.labelPresentVTHDAdjust.Location = new System.Drawing.Point(96, 130);
            this.labelPresentVTHDAdjust.Name = "labelPresentVTHDAdjust";
            this.labelPresentVTHDAdjust.Size = new System.Drawing.Size(21, 13);
            this.labelPresentVTHDAdjust.TabIndex = 78;
            this.labelPresentVTHDAdjust.Text = "- %";
            // 
            // labelPresentITHDAdjust
            // 
            this.labelPresentITHDAdjust.AutoSize = true;
            this.labelPresentITHDAdjust.Location = new System.Drawing.Point(96, 101);
            this.labelPresentITHDAdjust.Name = "labelPresentITHDAdjust";
            this.labelPresentITHDAdjust.Size = new System.Drawing.Size(21, 13);
            this.labelPresentITHDAdjust.TabIndex = 77;
            this.labelPresentITHDAdjust.Text = "- %";
            // 
            // btnDecreaseVTHDAdjust
            // 
            this.btnDecreaseVTHDAdjust.Location = new System.Drawing.Point(200, 126);
            this.btnDecreaseVTHDAdjust.Name = "btnDecreaseVTHDAdjust";
            this.btnDecreaseVTHDAdjust.Size = new System.Drawing.Size(82, 23);
            this.btnDecreaseVTHDAdjust.TabIndex = 31;
            this.btnDecreaseVTHDAdjust.Text = "Decrease";
            this.btnDecreaseVTHDAdjust.UseVisualStyleBackColor = true;
            this.btnDecreaseVTHDAdjust.Click += new System.EventHandler(this.btnVTHDAdjust_Click);
            // 
            // btnIncreaseVTHDAdjust
            // 
            this.btnIncreaseVTHDAdjust.Location = new System.Drawing.Point(296, 126);
            this.btnIncreaseVTHDAdjust.Name = "btnIncreaseVTHDAdjust";
            this.btnIncreaseVTHDAdjust.Size = new System.Drawing.Size(82, 23);
            this.btnIncreaseVTHDAdjust.TabIndex = 32;
            this.btnIncreaseVTHDAdjust.Text = "Increase";
            this.btnIncreaseVTHDAdjust.UseVisualStyleBackColor = true;
            this.btnIncreaseVTHDAdjust.Click += new System.EventHandler(this.btnVTHDAdjust_Click);
            // 
            // btnDecreaseITHDAdjust
            // 
            this.btnDecreaseITHDAdjust.Location = new System.Drawing.Point(200, 96);
            this.btnDecreaseITHDAdjust.Name = "btnDecreaseITHDAdjust";
            this.btnDecreaseITHDAdjust.Size = new System.Drawing.Size(82, 23);
            this.btnDecreaseITHDAdjust.TabIndex = 29;
            this.btnDecreaseITHDAdjust.Text = "Decrease";
            this.btnDecreaseITHDAdjust.UseVisualStyleBackColor = true;
            this.btnDecreaseITHDAdjust.Click += new System.EventHandler(this.btnITHDAdjust);
            // 
            // btnIncreaseITHDAdjust
            // 
            this.btnIncreaseITHDAdjust.Location = new System.Drawing.Point(296, 96);
            this.btnIncreaseITHDAdjust.Name = "btnIncreaseITHDAdjust";
            this.btnIncreaseITHDAdjust.Size = new System.Drawing.Size(82, 23);
            this.btnIncreaseITHDAdjust.TabIndex = 30;
            this.btnIncreaseITHDAdjust.Text = "Increase";
            this.btnIncreaseITHDAdjust.UseVisualStyleBackColor = true;
            this.btnIncreaseITHDAdjust.Click += new System.EventHandler(this.btnITHDAdjust);
            // 
            // labelPresentControlMode
            // 
            this.labelPresentControlMode.AutoSize = true;
            this.labelPresentControlMode.Location = new System.Drawing.Point(89, 46);
            this.labelPresentControlMode.Name = "labelPresentControlMode";
            this.labelPresentControlMode.Size = new System.Drawing.Size(10, 13);
            this.labelPresentControlMode.TabIndex = 31;
            this.labelPresentControlMode.Text = "-";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(10, 47);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(73, 13);
            this.label30.TabIndex = 69;
            this.label30.Text = "Control Mode:";
            // 
            // label28
            // 
            this.label28.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label28.Location = new System.Drawing.Point(194, 15);
            this.label28.MaximumSize = new System.Drawing.Size(2, 1000);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(2, 130);
            this.label28.TabIndex = 72;
            // 
            // label27
            // 
            this.label27.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label27.Location = new System.Drawing.Point(88, 16);
            this.label27.MaximumSize = new System.Drawing.Size(2, 1000);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(2, 130);
            this.label27.TabIndex = 70;
            // 
            // label26
            // 
            this.label26.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label26.Location = new System.Drawing.Point(9, 31);
            this.label26.MaximumSize = new System.Drawing.Size(1000, 2);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(393, 2);
            this.label26.TabIndex = 70;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(197, 16);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(59, 13);
            this.label22.TabIndex = 71;
            this.label22.Text = "New Value";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(94, 16);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(73, 13);
            this.label23.TabIndex = 70;
            this.label23.Text = "Present Value";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(18, 16);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(55, 13);
            this.label24.TabIndex = 69;
            this.label24.Text = "Parameter";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(29, 101);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 13);
            this.label13.TabIndex = 44;
            this.label13.Text = "iTHD Adj:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(25, 129);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(57, 13);
            this.label12.TabIndex = 30;
            this.label12.Text = "vTHD Adj:";
            // 
            // gbxDumpParameters
            // 
            this.gbxDumpParameters.Controls.Add(this.passFailFinal);
            this.gbxDumpParameters.Controls.Add(this.cbxSaveLocally);
            this.gbxDumpParameters.Controls.Add(this.labelLogFilePath);
            this.gbxDumpParameters.Controls.Add(this.labelLogFile);
            this.gbxDumpParameters.Controls.Add(this.buttonDumpData);
            this.gbxDumpParameters.Location = new System.Drawing.Point(396, 644);
            this.gbxDumpParameters.Name = "gbxDumpParameters";
            this.gbxDumpParameters.Size = new System.Drawing.Size(394, 119);
            this.gbxDumpParameters.TabIndex = 11;
            this.gbxDumpParameters.TabStop = false;
            this.gbxDumpParameters.Text = "Step 7 - Dump Calibration Log To EVDARIA Network";
            // 
            // passFailFinal
            // 
            this.passFailFinal.BackColor = System.Drawing.Color.Gold;
            this.passFailFinal.ForeColor = System.Drawing.Color.Black;
            this.passFailFinal.Location = new System.Drawing.Point(330, 88);
            this.passFailFinal.Name = "passFailFinal";
            this.passFailFinal.ReadOnly = true;
            this.passFailFinal.Size = new System.Drawing.Size(44, 20);
            this.passFailFinal.TabIndex = 111;
            this.passFailFinal.TabStop = false;
            this.passFailFinal.Text = "INCOMP.";
            this.passFailFinal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cbxSaveLocally
            // 
            this.cbxSaveLocally.AutoSize = true;
            this.cbxSaveLocally.Checked = true;
            this.cbxSaveLocally.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxSaveLocally.Location = new System.Drawing.Point(273, 16);
            this.cbxSaveLocally.Name = "cbxSaveLocally";
            this.cbxSaveLocally.Size = new System.Drawing.Size(87, 17);
            this.cbxSaveLocally.TabIndex = 54;
            this.cbxSaveLocally.Text = "Save Locally";
            this.cbxSaveLocally.UseVisualStyleBackColor = true;
            this.cbxSaveLocally.Visible = false;
            this.cbxSaveLocally.CheckedChanged += new System.EventHandler(this.cbxSaveLocally_CheckedChanged);
            // 
            // labelLogFilePath
            // 
            this.labelLogFilePath.Location = new System.Drawing.Point(6, 65);
            this.labelLogFilePath.Name = "labelLogFilePath";
            this.labelLogFilePath.Size = new System.Drawing.Size(374, 25);
            this.labelLogFilePath.TabIndex = 8;
            this.labelLogFilePath.Text = "Path:";
            // 
            // labelLogFile
            // 
            this.labelLogFile.Location = new System.Drawing.Point(6, 46);
            this.labelLogFile.Name = "labelLogFile";
            this.labelLogFile.Size = new System.Drawing.Size(370, 19);
            this.labelLogFile.TabIndex = 7;
            this.labelLogFile.Text = "File:";
            // 
            // buttonDumpData
            // 
            this.buttonDumpData.Location = new System.Drawing.Point(3, 14);
            this.buttonDumpData.Name = "buttonDumpData";
            this.buttonDumpData.Size = new System.Drawing.Size(103, 23);
            this.buttonDumpData.TabIndex = 53;
            this.buttonDumpData.Text = "Save log file";
            this.buttonDumpData.UseVisualStyleBackColor = true;
            this.buttonDumpData.Click += new System.EventHandler(this.btnDumpData_Click);
            // 
            // gbxWriteFlash
            // 
            this.gbxWriteFlash.Controls.Add(this.passFailSave);
            this.gbxWriteFlash.Controls.Add(this.btnWriteFlash);
            this.gbxWriteFlash.Controls.Add(this.labelParamState);
            this.gbxWriteFlash.Location = new System.Drawing.Point(396, 38);
            this.gbxWriteFlash.Name = "gbxWriteFlash";
            this.gbxWriteFlash.Size = new System.Drawing.Size(394, 60);
            this.gbxWriteFlash.TabIndex = 10;
            this.gbxWriteFlash.TabStop = false;
            this.gbxWriteFlash.Text = "Step 4 - Save Calibration Data To PQconnect";
            // 
            // passFailSave
            // 
            this.passFailSave.BackColor = System.Drawing.Color.Gold;
            this.passFailSave.ForeColor = System.Drawing.Color.Black;
            this.passFailSave.Location = new System.Drawing.Point(334, 15);
            this.passFailSave.Name = "passFailSave";
            this.passFailSave.ReadOnly = true;
            this.passFailSave.Size = new System.Drawing.Size(44, 20);
            this.passFailSave.TabIndex = 100;
            this.passFailSave.TabStop = false;
            this.passFailSave.Text = "INCOMP.";
            this.passFailSave.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnWriteFlash
            // 
            this.btnWriteFlash.Location = new System.Drawing.Point(6, 17);
            this.btnWriteFlash.Name = "btnWriteFlash";
            this.btnWriteFlash.Size = new System.Drawing.Size(106, 23);
            this.btnWriteFlash.TabIndex = 34;
            this.btnWriteFlash.Text = "Save Cal Data";
            this.btnWriteFlash.UseVisualStyleBackColor = true;
            this.btnWriteFlash.Click += new System.EventHandler(this.buttonWriteFlash_Click);
            // 
            // gbxPreCalSetup
            // 
            this.gbxPreCalSetup.Controls.Add(this.chxHighTHVD);
            this.gbxPreCalSetup.Controls.Add(this.lblCustomPartNumber);
            this.gbxPreCalSetup.Controls.Add(this.label44);
            this.gbxPreCalSetup.Controls.Add(this.label43);
            this.gbxPreCalSetup.Controls.Add(this.tbxCustomPartNum);
            this.gbxPreCalSetup.Controls.Add(this.tbxLineNumber);
            this.gbxPreCalSetup.Controls.Add(this.tbxSalesOrderNumber);
            this.gbxPreCalSetup.Controls.Add(this.tbxJobNumber);
            this.gbxPreCalSetup.Controls.Add(this.passFailUnitSetup);
            this.gbxPreCalSetup.Controls.Add(this.btnWriteSalesOrder);
            this.gbxPreCalSetup.Controls.Add(this.lblSalesOrderPresent);
            this.gbxPreCalSetup.Controls.Add(this.label55);
            this.gbxPreCalSetup.Controls.Add(this.label29);
            this.gbxPreCalSetup.Controls.Add(this.lblPresetModel);
            this.gbxPreCalSetup.Controls.Add(this.cbxModelSelect);
            this.gbxPreCalSetup.Controls.Add(this.cbxCustomUnitSelect);
            this.gbxPreCalSetup.Controls.Add(this.cbxUseCustomUnitTable);
            this.gbxPreCalSetup.Controls.Add(this.btnLineThermDisable);
            this.gbxPreCalSetup.Controls.Add(this.btnLineThermEnable);
            this.gbxPreCalSetup.Controls.Add(this.btnTuneThermDisable);
            this.gbxPreCalSetup.Controls.Add(this.btnTuneThermEnable);
            this.gbxPreCalSetup.Controls.Add(this.btnDisableAutoReset);
            this.gbxPreCalSetup.Controls.Add(this.btnEnableAutoReset);
            this.gbxPreCalSetup.Controls.Add(this.label8);
            this.gbxPreCalSetup.Controls.Add(this.labelPresentLineThermalSwitch);
            this.gbxPreCalSetup.Controls.Add(this.label25);
            this.gbxPreCalSetup.Controls.Add(this.label21);
            this.gbxPreCalSetup.Controls.Add(this.groupBox7);
            this.gbxPreCalSetup.Controls.Add(this.labelPresentSystemState);
            this.gbxPreCalSetup.Controls.Add(this.btnRequestForceClose);
            this.gbxPreCalSetup.Controls.Add(this.btnWriteSerialNumber);
            this.gbxPreCalSetup.Controls.Add(this.groupBox5);
            this.gbxPreCalSetup.Controls.Add(this.labelPresentSerialNumber);
            this.gbxPreCalSetup.Controls.Add(this.label20);
            this.gbxPreCalSetup.Controls.Add(this.label19);
            this.gbxPreCalSetup.Controls.Add(this.labelPresentTuneThermalSwitch);
            this.gbxPreCalSetup.Controls.Add(this.labelPresentAutoReset);
            this.gbxPreCalSetup.Controls.Add(this.lblPresentRatedFrequency);
            this.gbxPreCalSetup.Controls.Add(this.lblPresentRatedVoltage);
            this.gbxPreCalSetup.Controls.Add(this.label18);
            this.gbxPreCalSetup.Controls.Add(this.label17);
            this.gbxPreCalSetup.Controls.Add(this.label16);
            this.gbxPreCalSetup.Controls.Add(this.label15);
            this.gbxPreCalSetup.Controls.Add(this.label14);
            this.gbxPreCalSetup.Controls.Add(this.cbxRatedPower);
            this.gbxPreCalSetup.Controls.Add(this.cbxRatedFrequency);
            this.gbxPreCalSetup.Controls.Add(this.label10);
            this.gbxPreCalSetup.Controls.Add(this.cbxRatedVoltage);
            this.gbxPreCalSetup.Controls.Add(this.label5);
            this.gbxPreCalSetup.Controls.Add(this.label1);
            this.gbxPreCalSetup.Controls.Add(this.label9);
            this.gbxPreCalSetup.Controls.Add(this.gbxCT);
            this.gbxPreCalSetup.Location = new System.Drawing.Point(4, 42);
            this.gbxPreCalSetup.Name = "gbxPreCalSetup";
            this.gbxPreCalSetup.Size = new System.Drawing.Size(387, 487);
            this.gbxPreCalSetup.TabIndex = 1;
            this.gbxPreCalSetup.TabStop = false;
            this.gbxPreCalSetup.Text = "Step 1 - Pre Cal Unit Setup";
            // 
            // chxHighTHVD
            // 
            this.chxHighTHVD.AutoSize = true;
            this.chxHighTHVD.Location = new System.Drawing.Point(197, 438);
            this.chxHighTHVD.Name = "chxHighTHVD";
            this.chxHighTHVD.Size = new System.Drawing.Size(81, 17);
            this.chxHighTHVD.TabIndex = 23;
            this.chxHighTHVD.Text = "High VTHD";
            this.toolTip1.SetToolTip(this.chxHighTHVD, "Enable if tune is wired to finish, not tap.");
            this.chxHighTHVD.UseVisualStyleBackColor = true;
            this.chxHighTHVD.CheckedChanged += new System.EventHandler(this.chxHighTHVD_CheckedChanged);
            // 
            // lblCustomPartNumber
            // 
            this.lblCustomPartNumber.AutoSize = true;
            this.lblCustomPartNumber.Location = new System.Drawing.Point(110, 265);
            this.lblCustomPartNumber.Name = "lblCustomPartNumber";
            this.lblCustomPartNumber.Size = new System.Drawing.Size(10, 13);
            this.lblCustomPartNumber.TabIndex = 55;
            this.lblCustomPartNumber.Text = "-";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(277, 261);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(92, 13);
            this.label44.TabIndex = 98;
            this.label44.Text = "Custom units only.";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(35, 265);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(55, 13);
            this.label43.TabIndex = 97;
            this.label43.Text = "Filter P/N:";
            // 
            // tbxCustomPartNum
            // 
            this.tbxCustomPartNum.DelayedTextChangedTimeout = 4000;
            this.tbxCustomPartNum.Enabled = false;
            this.tbxCustomPartNum.LinkedParameter = "USER_STATE";
            this.tbxCustomPartNum.Location = new System.Drawing.Point(197, 258);
            this.tbxCustomPartNum.Name = "tbxCustomPartNum";
            this.tbxCustomPartNum.SecondaryLinkedParameter = "USER_STATE";
            this.tbxCustomPartNum.Size = new System.Drawing.Size(70, 20);
            this.tbxCustomPartNum.TabIndex = 13;
            this.toolTip3.SetToolTip(this.tbxCustomPartNum, "Enter the custom unit filter part number.");
            this.tbxCustomPartNum.DelayedTextChanged += new System.EventHandler(this.tbxCustomPartNum_DelayedTextChanged);
            // 
            // tbxLineNumber
            // 
            this.tbxLineNumber.DelayedTextChangedTimeout = 4000;
            this.tbxLineNumber.LinkedParameter = "USER_STATE";
            this.tbxLineNumber.Location = new System.Drawing.Point(283, 40);
            this.tbxLineNumber.MaxLength = 2;
            this.tbxLineNumber.Name = "tbxLineNumber";
            this.tbxLineNumber.SecondaryLinkedParameter = "USER_STATE";
            this.tbxLineNumber.Size = new System.Drawing.Size(27, 20);
            this.tbxLineNumber.TabIndex = 3;
            // 
            // tbxSalesOrderNumber
            // 
            this.tbxSalesOrderNumber.DelayedTextChangedTimeout = 4000;
            this.tbxSalesOrderNumber.LinkedParameter = "USER_STATE";
            this.tbxSalesOrderNumber.Location = new System.Drawing.Point(197, 68);
            this.tbxSalesOrderNumber.MaxLength = 10;
            this.tbxSalesOrderNumber.Name = "tbxSalesOrderNumber";
            this.tbxSalesOrderNumber.SecondaryLinkedParameter = "USER_STATE";
            this.tbxSalesOrderNumber.Size = new System.Drawing.Size(70, 20);
            this.tbxSalesOrderNumber.TabIndex = 5;
            this.toolTip1.SetToolTip(this.tbxSalesOrderNumber, "Enter the sales order number listed for the job.");
            // 
            // tbxJobNumber
            // 
            this.tbxJobNumber.DelayedTextChangedTimeout = 4000;
            this.tbxJobNumber.LinkedParameter = "USER_STATE";
            this.tbxJobNumber.Location = new System.Drawing.Point(197, 40);
            this.tbxJobNumber.MaxLength = 8;
            this.tbxJobNumber.Name = "tbxJobNumber";
            this.tbxJobNumber.SecondaryLinkedParameter = "USER_STATE";
            this.tbxJobNumber.Size = new System.Drawing.Size(70, 20);
            this.tbxJobNumber.TabIndex = 2;
            this.toolTip1.SetToolTip(this.tbxJobNumber, "Enter unit serial number from nameplate sticker.");
            // 
            // passFailUnitSetup
            // 
            this.passFailUnitSetup.BackColor = System.Drawing.Color.Gold;
            this.passFailUnitSetup.ForeColor = System.Drawing.Color.Black;
            this.passFailUnitSetup.Location = new System.Drawing.Point(331, 190);
            this.passFailUnitSetup.Name = "passFailUnitSetup";
            this.passFailUnitSetup.ReadOnly = true;
            this.passFailUnitSetup.Size = new System.Drawing.Size(44, 20);
            this.passFailUnitSetup.TabIndex = 95;
            this.passFailUnitSetup.TabStop = false;
            this.passFailUnitSetup.Text = "INCOMP.";
            this.passFailUnitSetup.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnWriteSalesOrder
            // 
            this.btnWriteSalesOrder.Location = new System.Drawing.Point(318, 68);
            this.btnWriteSalesOrder.Name = "btnWriteSalesOrder";
            this.btnWriteSalesOrder.Size = new System.Drawing.Size(57, 23);
            this.btnWriteSalesOrder.TabIndex = 6;
            this.btnWriteSalesOrder.Text = "Write";
            this.btnWriteSalesOrder.UseVisualStyleBackColor = true;
            this.btnWriteSalesOrder.Click += new System.EventHandler(this.btnWriteSalesOrder_Click);
            // 
            // lblSalesOrderPresent
            // 
            this.lblSalesOrderPresent.AutoSize = true;
            this.lblSalesOrderPresent.Location = new System.Drawing.Point(110, 70);
            this.lblSalesOrderPresent.Name = "lblSalesOrderPresent";
            this.lblSalesOrderPresent.Size = new System.Drawing.Size(49, 13);
            this.lblSalesOrderPresent.TabIndex = 92;
            this.lblSalesOrderPresent.Text = "0000000";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(24, 72);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(65, 13);
            this.label55.TabIndex = 91;
            this.label55.Text = "Sales Order:";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(49, 101);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(39, 13);
            this.label29.TabIndex = 87;
            this.label29.Text = "Model:";
            // 
            // lblPresetModel
            // 
            this.lblPresetModel.AutoSize = true;
            this.lblPresetModel.Location = new System.Drawing.Point(110, 101);
            this.lblPresetModel.Name = "lblPresetModel";
            this.lblPresetModel.Size = new System.Drawing.Size(10, 13);
            this.lblPresetModel.TabIndex = 86;
            this.lblPresetModel.Text = "-";
            // 
            // cbxModelSelect
            // 
            this.cbxModelSelect.FormattingEnabled = true;
            this.cbxModelSelect.Location = new System.Drawing.Point(197, 98);
            this.cbxModelSelect.Name = "cbxModelSelect";
            this.cbxModelSelect.Size = new System.Drawing.Size(70, 21);
            this.cbxModelSelect.TabIndex = 7;
            this.cbxModelSelect.SelectedIndexChanged += new System.EventHandler(this.cbxModelSelect_SelectedIndexChanged);
            this.cbxModelSelect.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxModelSelect_KeyDown);
            // 
            // cbxCustomUnitSelect
            // 
            this.cbxCustomUnitSelect.Enabled = false;
            this.cbxCustomUnitSelect.FormattingEnabled = true;
            this.cbxCustomUnitSelect.Location = new System.Drawing.Point(280, 123);
            this.cbxCustomUnitSelect.Name = "cbxCustomUnitSelect";
            this.cbxCustomUnitSelect.Size = new System.Drawing.Size(95, 21);
            this.cbxCustomUnitSelect.TabIndex = 12;
            this.toolTip2.SetToolTip(this.cbxCustomUnitSelect, "Select the custom parameter sheet part number.");
            this.cbxCustomUnitSelect.SelectedIndexChanged += new System.EventHandler(this.cbxCustomUnitSelect_SelectedIndexChanged);
            this.cbxCustomUnitSelect.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxCustomUnitSelect_KeyDown);
            // 
            // cbxUseCustomUnitTable
            // 
            this.cbxUseCustomUnitTable.AutoSize = true;
            this.cbxUseCustomUnitTable.Location = new System.Drawing.Point(280, 100);
            this.cbxUseCustomUnitTable.Name = "cbxUseCustomUnitTable";
            this.cbxUseCustomUnitTable.Size = new System.Drawing.Size(81, 17);
            this.cbxUseCustomUnitTable.TabIndex = 11;
            this.cbxUseCustomUnitTable.Text = "Custom unit";
            this.cbxUseCustomUnitTable.UseVisualStyleBackColor = true;
            this.cbxUseCustomUnitTable.CheckedChanged += new System.EventHandler(this.cbxUseCustomUnitTable_CheckedChanged);
            // 
            // btnLineThermDisable
            // 
            this.btnLineThermDisable.Location = new System.Drawing.Point(260, 344);
            this.btnLineThermDisable.Name = "btnLineThermDisable";
            this.btnLineThermDisable.Size = new System.Drawing.Size(57, 23);
            this.btnLineThermDisable.TabIndex = 19;
            this.btnLineThermDisable.Text = "Disable";
            this.btnLineThermDisable.UseVisualStyleBackColor = true;
            this.btnLineThermDisable.Click += new System.EventHandler(this.btnThermalSwitchEnableDisable_OnClick);
            // 
            // btnLineThermEnable
            // 
            this.btnLineThermEnable.Location = new System.Drawing.Point(197, 344);
            this.btnLineThermEnable.Name = "btnLineThermEnable";
            this.btnLineThermEnable.Size = new System.Drawing.Size(57, 23);
            this.btnLineThermEnable.TabIndex = 18;
            this.btnLineThermEnable.Text = "Enable";
            this.toolTip1.SetToolTip(this.btnLineThermEnable, "Enable if BOM lists line thermal switch.");
            this.btnLineThermEnable.UseVisualStyleBackColor = true;
            this.btnLineThermEnable.Click += new System.EventHandler(this.btnThermalSwitchEnableDisable_OnClick);
            // 
            // btnTuneThermDisable
            // 
            this.btnTuneThermDisable.Location = new System.Drawing.Point(260, 315);
            this.btnTuneThermDisable.Name = "btnTuneThermDisable";
            this.btnTuneThermDisable.Size = new System.Drawing.Size(57, 23);
            this.btnTuneThermDisable.TabIndex = 17;
            this.btnTuneThermDisable.Text = "Disable";
            this.btnTuneThermDisable.UseVisualStyleBackColor = true;
            this.btnTuneThermDisable.Click += new System.EventHandler(this.btnThermalSwitchEnableDisable_OnClick);
            // 
            // btnTuneThermEnable
            // 
            this.btnTuneThermEnable.Location = new System.Drawing.Point(197, 315);
            this.btnTuneThermEnable.Name = "btnTuneThermEnable";
            this.btnTuneThermEnable.Size = new System.Drawing.Size(57, 23);
            this.btnTuneThermEnable.TabIndex = 16;
            this.btnTuneThermEnable.Text = "Enable";
            this.toolTip1.SetToolTip(this.btnTuneThermEnable, "Enable if BOM lists tune thermal switch.");
            this.btnTuneThermEnable.UseVisualStyleBackColor = true;
            this.btnTuneThermEnable.Click += new System.EventHandler(this.btnThermalSwitchEnableDisable_OnClick);
            // 
            // btnDisableAutoReset
            // 
            this.btnDisableAutoReset.Location = new System.Drawing.Point(260, 285);
            this.btnDisableAutoReset.Name = "btnDisableAutoReset";
            this.btnDisableAutoReset.Size = new System.Drawing.Size(57, 23);
            this.btnDisableAutoReset.TabIndex = 15;
            this.btnDisableAutoReset.Text = "Disable";
            this.btnDisableAutoReset.UseVisualStyleBackColor = true;
            this.btnDisableAutoReset.Click += new System.EventHandler(this.btnEnableDisableAutoReset_OnClick);
            // 
            // btnEnableAutoReset
            // 
            this.btnEnableAutoReset.Location = new System.Drawing.Point(197, 285);
            this.btnEnableAutoReset.Name = "btnEnableAutoReset";
            this.btnEnableAutoReset.Size = new System.Drawing.Size(57, 23);
            this.btnEnableAutoReset.TabIndex = 14;
            this.btnEnableAutoReset.Text = "Enable";
            this.btnEnableAutoReset.UseVisualStyleBackColor = true;
            this.btnEnableAutoReset.Click += new System.EventHandler(this.btnEnableDisableAutoReset_OnClick);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 351);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 13);
            this.label8.TabIndex = 74;
            this.label8.Text = "Line Therm SW:";
            // 
            // labelPresentLineThermalSwitch
            // 
            this.labelPresentLineThermalSwitch.AutoSize = true;
            this.labelPresentLineThermalSwitch.Location = new System.Drawing.Point(106, 351);
            this.labelPresentLineThermalSwitch.Name = "labelPresentLineThermalSwitch";
            this.labelPresentLineThermalSwitch.Size = new System.Drawing.Size(48, 13);
            this.labelPresentLineThermalSwitch.TabIndex = 73;
            this.labelPresentLineThermalSwitch.Text = "Disabled";
            // 
            // label25
            // 
            this.label25.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label25.Location = new System.Drawing.Point(9, 32);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(372, 2);
            this.label25.TabIndex = 69;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(15, 466);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(72, 13);
            this.label21.TabIndex = 68;
            this.label21.Text = "System State:";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.lblPresentRatedPower);
            this.groupBox7.Controls.Add(this.lblPresentRatedCurrent);
            this.groupBox7.Controls.Add(this.lblPresentKVAR);
            this.groupBox7.Location = new System.Drawing.Point(105, 177);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(66, 75);
            this.groupBox7.TabIndex = 31;
            this.groupBox7.TabStop = false;
            // 
            // lblPresentRatedPower
            // 
            this.lblPresentRatedPower.AutoSize = true;
            this.lblPresentRatedPower.Location = new System.Drawing.Point(2, 12);
            this.lblPresentRatedPower.Name = "lblPresentRatedPower";
            this.lblPresentRatedPower.Size = new System.Drawing.Size(10, 13);
            this.lblPresentRatedPower.TabIndex = 53;
            this.lblPresentRatedPower.Text = "-";
            // 
            // lblPresentRatedCurrent
            // 
            this.lblPresentRatedCurrent.AutoSize = true;
            this.lblPresentRatedCurrent.Location = new System.Drawing.Point(2, 34);
            this.lblPresentRatedCurrent.Name = "lblPresentRatedCurrent";
            this.lblPresentRatedCurrent.Size = new System.Drawing.Size(10, 13);
            this.lblPresentRatedCurrent.TabIndex = 51;
            this.lblPresentRatedCurrent.Text = "-";
            // 
            // lblPresentKVAR
            // 
            this.lblPresentKVAR.AutoSize = true;
            this.lblPresentKVAR.Location = new System.Drawing.Point(4, 57);
            this.lblPresentKVAR.Name = "lblPresentKVAR";
            this.lblPresentKVAR.Size = new System.Drawing.Size(10, 13);
            this.lblPresentKVAR.TabIndex = 54;
            this.lblPresentKVAR.Text = "-";
            // 
            // btnWriteSerialNumber
            // 
            this.btnWriteSerialNumber.Location = new System.Drawing.Point(318, 37);
            this.btnWriteSerialNumber.Name = "btnWriteSerialNumber";
            this.btnWriteSerialNumber.Size = new System.Drawing.Size(57, 23);
            this.btnWriteSerialNumber.TabIndex = 4;
            this.btnWriteSerialNumber.Text = "Write";
            this.btnWriteSerialNumber.UseVisualStyleBackColor = true;
            this.btnWriteSerialNumber.Click += new System.EventHandler(this.btnSalesNumber_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.lblRatedHpKvar);
            this.groupBox5.Controls.Add(this.labelkVAR);
            this.groupBox5.Controls.Add(this.labelRatedAmps);
            this.groupBox5.Location = new System.Drawing.Point(26, 177);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(63, 75);
            this.groupBox5.TabIndex = 60;
            this.groupBox5.TabStop = false;
            // 
            // lblRatedHpKvar
            // 
            this.lblRatedHpKvar.AutoSize = true;
            this.lblRatedHpKvar.Location = new System.Drawing.Point(6, 10);
            this.lblRatedHpKvar.Name = "lblRatedHpKvar";
            this.lblRatedHpKvar.Size = new System.Drawing.Size(56, 13);
            this.lblRatedHpKvar.TabIndex = 37;
            this.lblRatedHpKvar.Text = "Rated Hp:";
            // 
            // labelkVAR
            // 
            this.labelkVAR.AutoSize = true;
            this.labelkVAR.Location = new System.Drawing.Point(24, 56);
            this.labelkVAR.Name = "labelkVAR";
            this.labelkVAR.Size = new System.Drawing.Size(38, 13);
            this.labelkVAR.TabIndex = 41;
            this.labelkVAR.Text = "kVAR:";
            // 
            // labelRatedAmps
            // 
            this.labelRatedAmps.AutoSize = true;
            this.labelRatedAmps.Location = new System.Drawing.Point(26, 32);
            this.labelRatedAmps.Name = "labelRatedAmps";
            this.labelRatedAmps.Size = new System.Drawing.Size(36, 13);
            this.labelRatedAmps.TabIndex = 30;
            this.labelRatedAmps.Text = "Amps:";
            // 
            // labelPresentSerialNumber
            // 
            this.labelPresentSerialNumber.AutoSize = true;
            this.labelPresentSerialNumber.Location = new System.Drawing.Point(110, 45);
            this.labelPresentSerialNumber.Name = "labelPresentSerialNumber";
            this.labelPresentSerialNumber.Size = new System.Drawing.Size(64, 13);
            this.labelPresentSerialNumber.TabIndex = 59;
            this.labelPresentSerialNumber.Text = "0000000-00";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(1, 323);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(89, 13);
            this.label20.TabIndex = 58;
            this.label20.Text = "Tune Therm SW:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(27, 293);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(63, 13);
            this.label19.TabIndex = 57;
            this.label19.Text = "Auto Reset:";
            // 
            // labelPresentTuneThermalSwitch
            // 
            this.labelPresentTuneThermalSwitch.AutoSize = true;
            this.labelPresentTuneThermalSwitch.Location = new System.Drawing.Point(106, 321);
            this.labelPresentTuneThermalSwitch.Name = "labelPresentTuneThermalSwitch";
            this.labelPresentTuneThermalSwitch.Size = new System.Drawing.Size(48, 13);
            this.labelPresentTuneThermalSwitch.TabIndex = 56;
            this.labelPresentTuneThermalSwitch.Text = "Disabled";
            // 
            // labelPresentAutoReset
            // 
            this.labelPresentAutoReset.AutoSize = true;
            this.labelPresentAutoReset.Location = new System.Drawing.Point(107, 293);
            this.labelPresentAutoReset.Name = "labelPresentAutoReset";
            this.labelPresentAutoReset.Size = new System.Drawing.Size(48, 13);
            this.labelPresentAutoReset.TabIndex = 55;
            this.labelPresentAutoReset.Text = "Disabled";
            // 
            // lblPresentRatedFrequency
            // 
            this.lblPresentRatedFrequency.AutoSize = true;
            this.lblPresentRatedFrequency.Location = new System.Drawing.Point(111, 159);
            this.lblPresentRatedFrequency.Name = "lblPresentRatedFrequency";
            this.lblPresentRatedFrequency.Size = new System.Drawing.Size(10, 13);
            this.lblPresentRatedFrequency.TabIndex = 52;
            this.lblPresentRatedFrequency.Text = "-";
            // 
            // lblPresentRatedVoltage
            // 
            this.lblPresentRatedVoltage.AutoSize = true;
            this.lblPresentRatedVoltage.Location = new System.Drawing.Point(110, 131);
            this.lblPresentRatedVoltage.Name = "lblPresentRatedVoltage";
            this.lblPresentRatedVoltage.Size = new System.Drawing.Size(10, 13);
            this.lblPresentRatedVoltage.TabIndex = 50;
            this.lblPresentRatedVoltage.Text = "-";
            // 
            // label18
            // 
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.label18.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label18.Location = new System.Drawing.Point(181, 19);
            this.label18.MaximumSize = new System.Drawing.Size(1, 500);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(1, 465);
            this.label18.TabIndex = 49;
            // 
            // label17
            // 
            this.label17.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.label17.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label17.Location = new System.Drawing.Point(95, 19);
            this.label17.MaximumSize = new System.Drawing.Size(1, 500);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(1, 465);
            this.label17.TabIndex = 48;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(201, 15);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(59, 13);
            this.label16.TabIndex = 46;
            this.label16.Text = "New Value";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(103, 16);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(73, 13);
            this.label15.TabIndex = 45;
            this.label15.Text = "Present Value";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(23, 16);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(55, 13);
            this.label14.TabIndex = 44;
            this.label14.Text = "Parameter";
            // 
            // cbxRatedPower
            // 
            this.cbxRatedPower.FormattingEnabled = true;
            this.cbxRatedPower.Location = new System.Drawing.Point(197, 189);
            this.cbxRatedPower.Name = "cbxRatedPower";
            this.cbxRatedPower.Size = new System.Drawing.Size(70, 21);
            this.cbxRatedPower.TabIndex = 10;
            this.cbxRatedPower.SelectedIndexChanged += new System.EventHandler(this.comboBoxRatedPower_SelectedIndexChanged);
            this.cbxRatedPower.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxRatedPower_KeyDown);
            // 
            // cbxRatedFrequency
            // 
            this.cbxRatedFrequency.FormattingEnabled = true;
            this.cbxRatedFrequency.Location = new System.Drawing.Point(197, 158);
            this.cbxRatedFrequency.Name = "cbxRatedFrequency";
            this.cbxRatedFrequency.Size = new System.Drawing.Size(70, 21);
            this.cbxRatedFrequency.TabIndex = 9;
            this.cbxRatedFrequency.SelectedIndexChanged += new System.EventHandler(this.cbxRatedFrequency_SelectedIndexChanged);
            this.cbxRatedFrequency.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxRatedFrequency_KeyDown);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(27, 159);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(63, 13);
            this.label10.TabIndex = 36;
            this.label10.Text = "Rated Freq:";
            // 
            // cbxRatedVoltage
            // 
            this.cbxRatedVoltage.FormattingEnabled = true;
            this.cbxRatedVoltage.Location = new System.Drawing.Point(197, 128);
            this.cbxRatedVoltage.Name = "cbxRatedVoltage";
            this.cbxRatedVoltage.Size = new System.Drawing.Size(70, 21);
            this.cbxRatedVoltage.TabIndex = 8;
            this.cbxRatedVoltage.SelectedIndexChanged += new System.EventHandler(this.cbxVoltage_SelectedIndexChanged);
            this.cbxRatedVoltage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxRatedVoltage_KeyDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(269, 42);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(10, 13);
            this.label5.TabIndex = 32;
            this.label5.Text = "-";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(60, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 30;
            this.label1.Text = "S/N:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(25, 131);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 13);
            this.label9.TabIndex = 35;
            this.label9.Text = "Rated Volts:";
            // 
            // gbxCT
            // 
            this.gbxCT.Controls.Add(this.label46);
            this.gbxCT.Controls.Add(this.cbxCTRatio);
            this.gbxCT.Controls.Add(this.lblTo5);
            this.gbxCT.Controls.Add(this.btnCTEnable);
            this.gbxCT.Controls.Add(this.btnCTDisable);
            this.gbxCT.Controls.Add(this.lblPresentCTRatio);
            this.gbxCT.Controls.Add(this.label48);
            this.gbxCT.Controls.Add(this.labelPresentCT);
            this.gbxCT.Location = new System.Drawing.Point(6, 367);
            this.gbxCT.Name = "gbxCT";
            this.gbxCT.Size = new System.Drawing.Size(369, 68);
            this.gbxCT.TabIndex = 107;
            this.gbxCT.TabStop = false;
            this.toolTip1.SetToolTip(this.gbxCT, "CT is only available for PQconnect with ABC Current Sensing.");
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(19, 14);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(63, 13);
            this.label46.TabIndex = 99;
            this.label46.Text = "CT Enable: ";
            // 
            // cbxCTRatio
            // 
            this.cbxCTRatio.Enabled = false;
            this.cbxCTRatio.FormattingEnabled = true;
            this.cbxCTRatio.Location = new System.Drawing.Point(191, 42);
            this.cbxCTRatio.Name = "cbxCTRatio";
            this.cbxCTRatio.Size = new System.Drawing.Size(120, 21);
            this.cbxCTRatio.TabIndex = 22;
            this.toolTip2.SetToolTip(this.cbxCTRatio, "Select the custom parameter sheet part number.");
            this.cbxCTRatio.SelectedIndexChanged += new System.EventHandler(this.cbxCTRatio_SelectedIndexChanged);
            this.cbxCTRatio.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbxCTRatio_KeyDown);
            // 
            // lblTo5
            // 
            this.lblTo5.AutoSize = true;
            this.lblTo5.Location = new System.Drawing.Point(132, 45);
            this.lblTo5.Name = "lblTo5";
            this.lblTo5.Size = new System.Drawing.Size(16, 13);
            this.lblTo5.TabIndex = 106;
            this.lblTo5.Text = ":5";
            // 
            // btnCTEnable
            // 
            this.btnCTEnable.Location = new System.Drawing.Point(191, 10);
            this.btnCTEnable.Name = "btnCTEnable";
            this.btnCTEnable.Size = new System.Drawing.Size(57, 23);
            this.btnCTEnable.TabIndex = 20;
            this.btnCTEnable.Text = "Enable";
            this.toolTip1.SetToolTip(this.btnCTEnable, "Enable if BOM lists line for CT Configuration.");
            this.btnCTEnable.UseVisualStyleBackColor = true;
            this.btnCTEnable.Click += new System.EventHandler(this.btnCTEnableDisable_OnClick);
            // 
            // btnCTDisable
            // 
            this.btnCTDisable.Location = new System.Drawing.Point(254, 10);
            this.btnCTDisable.Name = "btnCTDisable";
            this.btnCTDisable.Size = new System.Drawing.Size(57, 23);
            this.btnCTDisable.TabIndex = 21;
            this.btnCTDisable.Text = "Disable";
            this.btnCTDisable.UseVisualStyleBackColor = true;
            this.btnCTDisable.Click += new System.EventHandler(this.btnCTEnableDisable_OnClick);
            // 
            // lblPresentCTRatio
            // 
            this.lblPresentCTRatio.AutoSize = true;
            this.lblPresentCTRatio.Location = new System.Drawing.Point(101, 45);
            this.lblPresentCTRatio.Name = "lblPresentCTRatio";
            this.lblPresentCTRatio.Size = new System.Drawing.Size(10, 13);
            this.lblPresentCTRatio.TabIndex = 104;
            this.lblPresentCTRatio.Text = "-";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(30, 45);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(52, 13);
            this.label48.TabIndex = 103;
            this.label48.Text = "CT Ratio:";
            // 
            // labelPresentCT
            // 
            this.labelPresentCT.AutoSize = true;
            this.labelPresentCT.Location = new System.Drawing.Point(101, 14);
            this.labelPresentCT.Name = "labelPresentCT";
            this.labelPresentCT.Size = new System.Drawing.Size(48, 13);
            this.labelPresentCT.TabIndex = 100;
            this.labelPresentCT.Text = "Disabled";
            // 
            // groupBox8
            // 
            this.groupBox8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox8.AutoSize = true;
            this.groupBox8.Controls.Add(this.btnReset);
            this.groupBox8.Controls.Add(this.buttonDebugScreen);
            this.groupBox8.Location = new System.Drawing.Point(1153, 759);
            this.groupBox8.MaximumSize = new System.Drawing.Size(330, 46);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(330, 46);
            this.groupBox8.TabIndex = 31;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Debug";
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.Location = new System.Drawing.Point(212, 12);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(115, 31);
            this.btnReset.TabIndex = 2;
            this.btnReset.TabStop = false;
            this.btnReset.Text = "Reset";
            this.toolTip1.SetToolTip(this.btnReset, "Cancels calibration, resets parameters, closes Unit Calibration.");
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // buttonDebugScreen
            // 
            this.buttonDebugScreen.Location = new System.Drawing.Point(3, 12);
            this.buttonDebugScreen.Name = "buttonDebugScreen";
            this.buttonDebugScreen.Size = new System.Drawing.Size(203, 31);
            this.buttonDebugScreen.TabIndex = 1;
            this.buttonDebugScreen.TabStop = false;
            this.buttonDebugScreen.Text = "Open Debug Screen";
            this.buttonDebugScreen.UseVisualStyleBackColor = true;
            this.buttonDebugScreen.Click += new System.EventHandler(this.buttonDebugScreen_Click);
            // 
            // gbxRatingTable
            // 
            this.gbxRatingTable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxRatingTable.Controls.Add(this.dgvRatingTable);
            this.gbxRatingTable.Location = new System.Drawing.Point(793, 257);
            this.gbxRatingTable.MaximumSize = new System.Drawing.Size(357, 552);
            this.gbxRatingTable.MinimumSize = new System.Drawing.Size(357, 552);
            this.gbxRatingTable.Name = "gbxRatingTable";
            this.gbxRatingTable.Size = new System.Drawing.Size(357, 552);
            this.gbxRatingTable.TabIndex = 32;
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
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRatingTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvRatingTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRatingTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmAddress,
            this.clmDescription,
            this.clmDefault,
            this.clmNew});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRatingTable.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvRatingTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRatingTable.Location = new System.Drawing.Point(3, 16);
            this.dgvRatingTable.Name = "dgvRatingTable";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRatingTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvRatingTable.RowHeadersWidth = 51;
            this.dgvRatingTable.Size = new System.Drawing.Size(351, 533);
            this.dgvRatingTable.TabIndex = 5;
            // 
            // clmAddress
            // 
            this.clmAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmAddress.HeaderText = "Address";
            this.clmAddress.MinimumWidth = 6;
            this.clmAddress.Name = "clmAddress";
            this.clmAddress.Width = 70;
            // 
            // clmDescription
            // 
            this.clmDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmDescription.HeaderText = "Description";
            this.clmDescription.MinimumWidth = 6;
            this.clmDescription.Name = "clmDescription";
            this.clmDescription.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // clmDefault
            // 
            this.clmDefault.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmDefault.HeaderText = "Default";
            this.clmDefault.MinimumWidth = 6;
            this.clmDefault.Name = "clmDefault";
            this.clmDefault.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmDefault.Width = 66;
            // 
            // clmNew
            // 
            this.clmNew.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmNew.HeaderText = "New";
            this.clmNew.MinimumWidth = 6;
            this.clmNew.Name = "clmNew";
            this.clmNew.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmNew.Width = 54;
            // 
            // buttonCheckConfig
            // 
            this.buttonCheckConfig.Location = new System.Drawing.Point(402, 217);
            this.buttonCheckConfig.Name = "buttonCheckConfig";
            this.buttonCheckConfig.Size = new System.Drawing.Size(106, 23);
            this.buttonCheckConfig.TabIndex = 36;
            this.buttonCheckConfig.Text = "Check";
            this.buttonCheckConfig.UseVisualStyleBackColor = true;
            this.buttonCheckConfig.Click += new System.EventHandler(this.buttonCheckConfig_Click);
            // 
            // gbxMeteringReCheck
            // 
            this.gbxMeteringReCheck.Controls.Add(this.labelPresentTestFrequency);
            this.gbxMeteringReCheck.Controls.Add(this.labelPresentTestVoltage);
            this.gbxMeteringReCheck.Controls.Add(this.label61);
            this.gbxMeteringReCheck.Controls.Add(this.btnCheckForceClose);
            this.gbxMeteringReCheck.Controls.Add(this.label68);
            this.gbxMeteringReCheck.Controls.Add(this.passFailForceClose);
            this.gbxMeteringReCheck.Controls.Add(this.label67);
            this.gbxMeteringReCheck.Controls.Add(this.passFailForceOpen);
            this.gbxMeteringReCheck.Controls.Add(this.label64);
            this.gbxMeteringReCheck.Controls.Add(this.btnForceClose);
            this.gbxMeteringReCheck.Controls.Add(this.label65);
            this.gbxMeteringReCheck.Controls.Add(this.btnForceOpen);
            this.gbxMeteringReCheck.Controls.Add(this.label66);
            this.gbxMeteringReCheck.Controls.Add(this.extendedTextBoxTestFrequency);
            this.gbxMeteringReCheck.Controls.Add(this.extendedTextBoxILineCRecheck);
            this.gbxMeteringReCheck.Controls.Add(this.extendedTextBoxTestVoltage);
            this.gbxMeteringReCheck.Controls.Add(this.extendedTextBoxILineBRecheck);
            this.gbxMeteringReCheck.Controls.Add(this.passFailSetTest);
            this.gbxMeteringReCheck.Controls.Add(this.extendedTextBoxVLineCRecheck);
            this.gbxMeteringReCheck.Controls.Add(this.label31);
            this.gbxMeteringReCheck.Controls.Add(this.extendedTextBoxVLineBRecheck);
            this.gbxMeteringReCheck.Controls.Add(this.label11);
            this.gbxMeteringReCheck.Controls.Add(this.extendedTextBoxILineARecheck);
            this.gbxMeteringReCheck.Controls.Add(this.buttonSetTest);
            this.gbxMeteringReCheck.Controls.Add(this.extendedTextBoxVLineARecheck);
            this.gbxMeteringReCheck.Controls.Add(this.passFailMeteringCheck);
            this.gbxMeteringReCheck.Controls.Add(this.btnCheckForceOpen);
            this.gbxMeteringReCheck.Controls.Add(this.labelILoadA);
            this.gbxMeteringReCheck.Controls.Add(this.labelILoadB);
            this.gbxMeteringReCheck.Controls.Add(this.labelILoadC);
            this.gbxMeteringReCheck.Controls.Add(this.labelITuneA);
            this.gbxMeteringReCheck.Controls.Add(this.labelITuneB);
            this.gbxMeteringReCheck.Controls.Add(this.labelITuneC);
            this.gbxMeteringReCheck.Controls.Add(this.labelILineA);
            this.gbxMeteringReCheck.Controls.Add(this.labelILineB);
            this.gbxMeteringReCheck.Controls.Add(this.labelILineC);
            this.gbxMeteringReCheck.Controls.Add(this.labelVLineA);
            this.gbxMeteringReCheck.Controls.Add(this.labelVLineB);
            this.gbxMeteringReCheck.Controls.Add(this.labelVLineC);
            this.gbxMeteringReCheck.Controls.Add(this.label42);
            this.gbxMeteringReCheck.Controls.Add(this.label41);
            this.gbxMeteringReCheck.Controls.Add(this.label40);
            this.gbxMeteringReCheck.Controls.Add(this.label39);
            this.gbxMeteringReCheck.Controls.Add(this.label38);
            this.gbxMeteringReCheck.Controls.Add(this.label37);
            this.gbxMeteringReCheck.Controls.Add(this.label32);
            this.gbxMeteringReCheck.Controls.Add(this.label33);
            this.gbxMeteringReCheck.Controls.Add(this.label34);
            this.gbxMeteringReCheck.Controls.Add(this.label35);
            this.gbxMeteringReCheck.Controls.Add(this.label36);
            this.gbxMeteringReCheck.Location = new System.Drawing.Point(396, 273);
            this.gbxMeteringReCheck.Name = "gbxMeteringReCheck";
            this.gbxMeteringReCheck.Size = new System.Drawing.Size(394, 365);
            this.gbxMeteringReCheck.TabIndex = 97;
            this.gbxMeteringReCheck.TabStop = false;
            this.gbxMeteringReCheck.Text = "Step 6 - Metering Re-Check";
            // 
            // labelPresentTestFrequency
            // 
            this.labelPresentTestFrequency.AutoSize = true;
            this.labelPresentTestFrequency.Location = new System.Drawing.Point(120, 75);
            this.labelPresentTestFrequency.Name = "labelPresentTestFrequency";
            this.labelPresentTestFrequency.Size = new System.Drawing.Size(10, 13);
            this.labelPresentTestFrequency.TabIndex = 105;
            this.labelPresentTestFrequency.Text = "-";
            // 
            // labelPresentTestVoltage
            // 
            this.labelPresentTestVoltage.AutoSize = true;
            this.labelPresentTestVoltage.Location = new System.Drawing.Point(119, 54);
            this.labelPresentTestVoltage.Name = "labelPresentTestVoltage";
            this.labelPresentTestVoltage.Size = new System.Drawing.Size(10, 13);
            this.labelPresentTestVoltage.TabIndex = 104;
            this.labelPresentTestVoltage.Text = "-";
            // 
            // label61
            // 
            this.label61.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label61.Location = new System.Drawing.Point(15, 41);
            this.label61.MaximumSize = new System.Drawing.Size(1000, 2);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(307, 2);
            this.label61.TabIndex = 103;
            // 
            // btnCheckForceClose
            // 
            this.btnCheckForceClose.Location = new System.Drawing.Point(4, 335);
            this.btnCheckForceClose.Name = "btnCheckForceClose";
            this.btnCheckForceClose.Size = new System.Drawing.Size(106, 23);
            this.btnCheckForceClose.TabIndex = 52;
            this.btnCheckForceClose.Text = "Check Force Close";
            this.btnCheckForceClose.UseVisualStyleBackColor = true;
            this.btnCheckForceClose.Click += new System.EventHandler(this.btnCheckForceClose_Click);
            // 
            // label68
            // 
            this.label68.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label68.Location = new System.Drawing.Point(207, 28);
            this.label68.MaximumSize = new System.Drawing.Size(2, 1000);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(2, 77);
            this.label68.TabIndex = 102;
            // 
            // passFailForceClose
            // 
            this.passFailForceClose.BackColor = System.Drawing.Color.Gold;
            this.passFailForceClose.ForeColor = System.Drawing.Color.Black;
            this.passFailForceClose.Location = new System.Drawing.Point(330, 184);
            this.passFailForceClose.Name = "passFailForceClose";
            this.passFailForceClose.ReadOnly = true;
            this.passFailForceClose.Size = new System.Drawing.Size(44, 20);
            this.passFailForceClose.TabIndex = 114;
            this.passFailForceClose.TabStop = false;
            this.passFailForceClose.Text = "INCOMP.";
            this.passFailForceClose.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label67
            // 
            this.label67.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label67.Location = new System.Drawing.Point(104, 30);
            this.label67.MaximumSize = new System.Drawing.Size(2, 1000);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(2, 77);
            this.label67.TabIndex = 101;
            // 
            // passFailForceOpen
            // 
            this.passFailForceOpen.BackColor = System.Drawing.Color.Gold;
            this.passFailForceOpen.ForeColor = System.Drawing.Color.Black;
            this.passFailForceOpen.Location = new System.Drawing.Point(330, 155);
            this.passFailForceOpen.Name = "passFailForceOpen";
            this.passFailForceOpen.ReadOnly = true;
            this.passFailForceOpen.Size = new System.Drawing.Size(44, 20);
            this.passFailForceOpen.TabIndex = 113;
            this.passFailForceOpen.TabStop = false;
            this.passFailForceOpen.Text = "INCOMP.";
            this.passFailForceOpen.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(215, 26);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(59, 13);
            this.label64.TabIndex = 99;
            this.label64.Text = "New Value";
            // 
            // btnForceClose
            // 
            this.btnForceClose.Location = new System.Drawing.Point(7, 184);
            this.btnForceClose.Name = "btnForceClose";
            this.btnForceClose.Size = new System.Drawing.Size(106, 23);
            this.btnForceClose.TabIndex = 45;
            this.btnForceClose.Text = "Force Close";
            this.btnForceClose.UseVisualStyleBackColor = true;
            this.btnForceClose.Click += new System.EventHandler(this.btnContactorModeRecheck);
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(112, 26);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(73, 13);
            this.label65.TabIndex = 98;
            this.label65.Text = "Present Value";
            // 
            // btnForceOpen
            // 
            this.btnForceOpen.Location = new System.Drawing.Point(6, 155);
            this.btnForceOpen.Name = "btnForceOpen";
            this.btnForceOpen.Size = new System.Drawing.Size(106, 23);
            this.btnForceOpen.TabIndex = 44;
            this.btnForceOpen.Text = "Force Open";
            this.btnForceOpen.UseVisualStyleBackColor = true;
            this.btnForceOpen.Click += new System.EventHandler(this.btnContactorModeRecheck);
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(32, 26);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(55, 13);
            this.label66.TabIndex = 97;
            this.label66.Text = "Parameter";
            // 
            // extendedTextBoxTestFrequency
            // 
            this.extendedTextBoxTestFrequency.DelayedTextChangedTimeout = 4000;
            this.extendedTextBoxTestFrequency.LinkedParameter = "USER_STATE";
            this.extendedTextBoxTestFrequency.Location = new System.Drawing.Point(217, 74);
            this.extendedTextBoxTestFrequency.Name = "extendedTextBoxTestFrequency";
            this.extendedTextBoxTestFrequency.SecondaryLinkedParameter = "USER_STATE";
            this.extendedTextBoxTestFrequency.Size = new System.Drawing.Size(70, 20);
            this.extendedTextBoxTestFrequency.TabIndex = 42;
            this.toolTip1.SetToolTip(this.extendedTextBoxTestFrequency, "Test frequency  should be what is being supplied to filter.");
            // 
            // extendedTextBoxILineCRecheck
            // 
            this.extendedTextBoxILineCRecheck.DelayedTextChangedTimeout = 4000;
            this.extendedTextBoxILineCRecheck.LinkedParameter = "USER_STATE";
            this.extendedTextBoxILineCRecheck.Location = new System.Drawing.Point(104, 303);
            this.extendedTextBoxILineCRecheck.Name = "extendedTextBoxILineCRecheck";
            this.extendedTextBoxILineCRecheck.SecondaryLinkedParameter = "USER_STATE";
            this.extendedTextBoxILineCRecheck.Size = new System.Drawing.Size(54, 20);
            this.extendedTextBoxILineCRecheck.TabIndex = 51;
            // 
            // extendedTextBoxTestVoltage
            // 
            this.extendedTextBoxTestVoltage.DelayedTextChangedTimeout = 4000;
            this.extendedTextBoxTestVoltage.LinkedParameter = "USER_STATE";
            this.extendedTextBoxTestVoltage.Location = new System.Drawing.Point(217, 48);
            this.extendedTextBoxTestVoltage.Name = "extendedTextBoxTestVoltage";
            this.extendedTextBoxTestVoltage.SecondaryLinkedParameter = "USER_STATE";
            this.extendedTextBoxTestVoltage.Size = new System.Drawing.Size(70, 20);
            this.extendedTextBoxTestVoltage.TabIndex = 41;
            this.toolTip1.SetToolTip(this.extendedTextBoxTestVoltage, "Test voltage should be what is being supplied to filter.");
            // 
            // extendedTextBoxILineBRecheck
            // 
            this.extendedTextBoxILineBRecheck.DelayedTextChangedTimeout = 4000;
            this.extendedTextBoxILineBRecheck.LinkedParameter = "USER_STATE";
            this.extendedTextBoxILineBRecheck.Location = new System.Drawing.Point(104, 277);
            this.extendedTextBoxILineBRecheck.Name = "extendedTextBoxILineBRecheck";
            this.extendedTextBoxILineBRecheck.SecondaryLinkedParameter = "USER_STATE";
            this.extendedTextBoxILineBRecheck.Size = new System.Drawing.Size(54, 20);
            this.extendedTextBoxILineBRecheck.TabIndex = 50;
            // 
            // passFailSetTest
            // 
            this.passFailSetTest.BackColor = System.Drawing.Color.Gold;
            this.passFailSetTest.ForeColor = System.Drawing.Color.Black;
            this.passFailSetTest.Location = new System.Drawing.Point(330, 126);
            this.passFailSetTest.Name = "passFailSetTest";
            this.passFailSetTest.ReadOnly = true;
            this.passFailSetTest.Size = new System.Drawing.Size(44, 20);
            this.passFailSetTest.TabIndex = 96;
            this.passFailSetTest.TabStop = false;
            this.passFailSetTest.Text = "INCOMP.";
            this.passFailSetTest.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // extendedTextBoxVLineCRecheck
            // 
            this.extendedTextBoxVLineCRecheck.DelayedTextChangedTimeout = 4000;
            this.extendedTextBoxVLineCRecheck.LinkedParameter = "USER_STATE";
            this.extendedTextBoxVLineCRecheck.Location = new System.Drawing.Point(36, 303);
            this.extendedTextBoxVLineCRecheck.Name = "extendedTextBoxVLineCRecheck";
            this.extendedTextBoxVLineCRecheck.SecondaryLinkedParameter = "USER_STATE";
            this.extendedTextBoxVLineCRecheck.Size = new System.Drawing.Size(54, 20);
            this.extendedTextBoxVLineCRecheck.TabIndex = 48;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(13, 74);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(84, 13);
            this.label31.TabIndex = 38;
            this.label31.Text = "Test Frequency:";
            // 
            // extendedTextBoxVLineBRecheck
            // 
            this.extendedTextBoxVLineBRecheck.DelayedTextChangedTimeout = 4000;
            this.extendedTextBoxVLineBRecheck.LinkedParameter = "USER_STATE";
            this.extendedTextBoxVLineBRecheck.Location = new System.Drawing.Point(36, 277);
            this.extendedTextBoxVLineBRecheck.Name = "extendedTextBoxVLineBRecheck";
            this.extendedTextBoxVLineBRecheck.SecondaryLinkedParameter = "USER_STATE";
            this.extendedTextBoxVLineBRecheck.Size = new System.Drawing.Size(54, 20);
            this.extendedTextBoxVLineBRecheck.TabIndex = 47;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(27, 52);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(70, 13);
            this.label11.TabIndex = 36;
            this.label11.Text = "Test Voltage:";
            // 
            // extendedTextBoxILineARecheck
            // 
            this.extendedTextBoxILineARecheck.DelayedTextChangedTimeout = 4000;
            this.extendedTextBoxILineARecheck.LinkedParameter = "USER_STATE";
            this.extendedTextBoxILineARecheck.Location = new System.Drawing.Point(104, 251);
            this.extendedTextBoxILineARecheck.Name = "extendedTextBoxILineARecheck";
            this.extendedTextBoxILineARecheck.SecondaryLinkedParameter = "USER_STATE";
            this.extendedTextBoxILineARecheck.Size = new System.Drawing.Size(54, 20);
            this.extendedTextBoxILineARecheck.TabIndex = 49;
            // 
            // buttonSetTest
            // 
            this.buttonSetTest.Location = new System.Drawing.Point(6, 126);
            this.buttonSetTest.Name = "buttonSetTest";
            this.buttonSetTest.Size = new System.Drawing.Size(106, 23);
            this.buttonSetTest.TabIndex = 43;
            this.buttonSetTest.Text = "Write Test Setup";
            this.buttonSetTest.UseVisualStyleBackColor = true;
            this.buttonSetTest.Click += new System.EventHandler(this.btnSetTest_Click);
            // 
            // extendedTextBoxVLineARecheck
            // 
            this.extendedTextBoxVLineARecheck.DelayedTextChangedTimeout = 4000;
            this.extendedTextBoxVLineARecheck.LinkedParameter = "USER_STATE";
            this.extendedTextBoxVLineARecheck.Location = new System.Drawing.Point(36, 251);
            this.extendedTextBoxVLineARecheck.Name = "extendedTextBoxVLineARecheck";
            this.extendedTextBoxVLineARecheck.SecondaryLinkedParameter = "USER_STATE";
            this.extendedTextBoxVLineARecheck.Size = new System.Drawing.Size(54, 20);
            this.extendedTextBoxVLineARecheck.TabIndex = 46;
            // 
            // passFailMeteringCheck
            // 
            this.passFailMeteringCheck.BackColor = System.Drawing.Color.Gold;
            this.passFailMeteringCheck.ForeColor = System.Drawing.Color.Black;
            this.passFailMeteringCheck.Location = new System.Drawing.Point(330, 338);
            this.passFailMeteringCheck.Name = "passFailMeteringCheck";
            this.passFailMeteringCheck.ReadOnly = true;
            this.passFailMeteringCheck.Size = new System.Drawing.Size(44, 20);
            this.passFailMeteringCheck.TabIndex = 110;
            this.passFailMeteringCheck.TabStop = false;
            this.passFailMeteringCheck.Text = "INCOMP.";
            this.passFailMeteringCheck.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnCheckForceOpen
            // 
            this.btnCheckForceOpen.Location = new System.Drawing.Point(3, 336);
            this.btnCheckForceOpen.Name = "btnCheckForceOpen";
            this.btnCheckForceOpen.Size = new System.Drawing.Size(106, 23);
            this.btnCheckForceOpen.TabIndex = 52;
            this.btnCheckForceOpen.Text = "Check Force Open";
            this.btnCheckForceOpen.UseVisualStyleBackColor = true;
            this.btnCheckForceOpen.Click += new System.EventHandler(this.btnCheckForceOpen_Click);
            // 
            // labelILoadA
            // 
            this.labelILoadA.AutoSize = true;
            this.labelILoadA.Location = new System.Drawing.Point(341, 258);
            this.labelILoadA.Name = "labelILoadA";
            this.labelILoadA.Size = new System.Drawing.Size(17, 13);
            this.labelILoadA.TabIndex = 92;
            this.labelILoadA.Text = "A:";
            // 
            // labelILoadB
            // 
            this.labelILoadB.AutoSize = true;
            this.labelILoadB.Location = new System.Drawing.Point(341, 284);
            this.labelILoadB.Name = "labelILoadB";
            this.labelILoadB.Size = new System.Drawing.Size(17, 13);
            this.labelILoadB.TabIndex = 93;
            this.labelILoadB.Text = "B:";
            // 
            // labelILoadC
            // 
            this.labelILoadC.AutoSize = true;
            this.labelILoadC.Location = new System.Drawing.Point(341, 310);
            this.labelILoadC.Name = "labelILoadC";
            this.labelILoadC.Size = new System.Drawing.Size(17, 13);
            this.labelILoadC.TabIndex = 94;
            this.labelILoadC.Text = "C:";
            // 
            // labelITuneA
            // 
            this.labelITuneA.AutoSize = true;
            this.labelITuneA.Location = new System.Drawing.Point(287, 258);
            this.labelITuneA.Name = "labelITuneA";
            this.labelITuneA.Size = new System.Drawing.Size(17, 13);
            this.labelITuneA.TabIndex = 89;
            this.labelITuneA.Text = "A:";
            // 
            // labelITuneB
            // 
            this.labelITuneB.AutoSize = true;
            this.labelITuneB.Location = new System.Drawing.Point(287, 284);
            this.labelITuneB.Name = "labelITuneB";
            this.labelITuneB.Size = new System.Drawing.Size(17, 13);
            this.labelITuneB.TabIndex = 90;
            this.labelITuneB.Text = "B:";
            // 
            // labelITuneC
            // 
            this.labelITuneC.AutoSize = true;
            this.labelITuneC.Location = new System.Drawing.Point(287, 310);
            this.labelITuneC.Name = "labelITuneC";
            this.labelITuneC.Size = new System.Drawing.Size(17, 13);
            this.labelITuneC.TabIndex = 91;
            this.labelITuneC.Text = "C:";
            // 
            // labelILineA
            // 
            this.labelILineA.AutoSize = true;
            this.labelILineA.Location = new System.Drawing.Point(234, 258);
            this.labelILineA.Name = "labelILineA";
            this.labelILineA.Size = new System.Drawing.Size(17, 13);
            this.labelILineA.TabIndex = 86;
            this.labelILineA.Text = "A:";
            // 
            // labelILineB
            // 
            this.labelILineB.AutoSize = true;
            this.labelILineB.Location = new System.Drawing.Point(234, 284);
            this.labelILineB.Name = "labelILineB";
            this.labelILineB.Size = new System.Drawing.Size(17, 13);
            this.labelILineB.TabIndex = 87;
            this.labelILineB.Text = "B:";
            // 
            // labelILineC
            // 
            this.labelILineC.AutoSize = true;
            this.labelILineC.Location = new System.Drawing.Point(234, 310);
            this.labelILineC.Name = "labelILineC";
            this.labelILineC.Size = new System.Drawing.Size(17, 13);
            this.labelILineC.TabIndex = 88;
            this.labelILineC.Text = "C:";
            // 
            // labelVLineA
            // 
            this.labelVLineA.AutoSize = true;
            this.labelVLineA.Location = new System.Drawing.Point(184, 258);
            this.labelVLineA.Name = "labelVLineA";
            this.labelVLineA.Size = new System.Drawing.Size(17, 13);
            this.labelVLineA.TabIndex = 83;
            this.labelVLineA.Text = "A:";
            // 
            // labelVLineB
            // 
            this.labelVLineB.AutoSize = true;
            this.labelVLineB.Location = new System.Drawing.Point(184, 284);
            this.labelVLineB.Name = "labelVLineB";
            this.labelVLineB.Size = new System.Drawing.Size(17, 13);
            this.labelVLineB.TabIndex = 84;
            this.labelVLineB.Text = "B:";
            // 
            // labelVLineC
            // 
            this.labelVLineC.AutoSize = true;
            this.labelVLineC.Location = new System.Drawing.Point(184, 310);
            this.labelVLineC.Name = "labelVLineC";
            this.labelVLineC.Size = new System.Drawing.Size(17, 13);
            this.labelVLineC.TabIndex = 85;
            this.labelVLineC.Text = "C:";
            // 
            // label42
            // 
            this.label42.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label42.Location = new System.Drawing.Point(4, 238);
            this.label42.MaximumSize = new System.Drawing.Size(1000, 2);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(375, 2);
            this.label42.TabIndex = 80;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(184, 221);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(34, 13);
            this.label41.TabIndex = 82;
            this.label41.Text = "VLine";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(340, 221);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(34, 13);
            this.label40.TabIndex = 81;
            this.label40.Text = "ILoad";
            // 
            // label39
            // 
            this.label39.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label39.Location = new System.Drawing.Point(163, 220);
            this.label39.MaximumSize = new System.Drawing.Size(2, 1000);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(2, 118);
            this.label39.TabIndex = 80;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(287, 221);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(35, 13);
            this.label38.TabIndex = 40;
            this.label38.Text = "ITune";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(40, 221);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(34, 13);
            this.label37.TabIndex = 36;
            this.label37.Text = "VLine";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(8, 254);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(17, 13);
            this.label32.TabIndex = 5;
            this.label32.Text = "A:";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(234, 221);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(30, 13);
            this.label33.TabIndex = 20;
            this.label33.Text = "ILine";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(8, 280);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(17, 13);
            this.label34.TabIndex = 6;
            this.label34.Text = "B:";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(8, 306);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(17, 13);
            this.label35.TabIndex = 7;
            this.label35.Text = "C:";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(110, 221);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(30, 13);
            this.label36.TabIndex = 13;
            this.label36.Text = "ILine";
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnTesterInitials);
            this.groupBox2.Controls.Add(this.tbxTesterInitials);
            this.groupBox2.Controls.Add(this.label45);
            this.groupBox2.Controls.Add(this.lblTesterInitials);
            this.groupBox2.Location = new System.Drawing.Point(5, 0);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(386, 41);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.toolTip1.SetToolTip(this.groupBox2, "CT is only available for PQconnect with ABC Current Sensing.");
            // 
            // btnTesterInitials
            // 
            this.btnTesterInitials.Location = new System.Drawing.Point(307, 12);
            this.btnTesterInitials.Name = "btnTesterInitials";
            this.btnTesterInitials.Size = new System.Drawing.Size(57, 23);
            this.btnTesterInitials.TabIndex = 1;
            this.btnTesterInitials.Text = "Write";
            this.btnTesterInitials.UseVisualStyleBackColor = true;
            this.btnTesterInitials.Click += new System.EventHandler(this.btnTesterInitials_Click);
            this.btnTesterInitials.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnTesterInitials_KeyDown);
            // 
            // tbxTesterInitials
            // 
            this.tbxTesterInitials.DelayedTextChangedTimeout = 4000;
            this.tbxTesterInitials.LinkedParameter = "USER_STATE";
            this.tbxTesterInitials.Location = new System.Drawing.Point(186, 14);
            this.tbxTesterInitials.MaxLength = 10;
            this.tbxTesterInitials.Name = "tbxTesterInitials";
            this.tbxTesterInitials.SecondaryLinkedParameter = "USER_STATE";
            this.tbxTesterInitials.Size = new System.Drawing.Size(70, 20);
            this.tbxTesterInitials.TabIndex = 0;
            this.toolTip1.SetToolTip(this.tbxTesterInitials, "Enter initials, then click Write");
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(5, 14);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(72, 13);
            this.label45.TabIndex = 99;
            this.label45.Text = "Tester Initials:";
            // 
            // lblTesterInitials
            // 
            this.lblTesterInitials.AutoSize = true;
            this.lblTesterInitials.Location = new System.Drawing.Point(100, 14);
            this.lblTesterInitials.Name = "lblTesterInitials";
            this.lblTesterInitials.Size = new System.Drawing.Size(10, 13);
            this.lblTesterInitials.TabIndex = 100;
            this.lblTesterInitials.Text = "-";
            // 
            // toolTip2
            // 
            this.toolTip2.IsBalloon = true;
            // 
            // toolTip3
            // 
            this.toolTip3.IsBalloon = true;
            // 
            // txtDebugNotice
            // 
            this.txtDebugNotice.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.txtDebugNotice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDebugNotice.Location = new System.Drawing.Point(412, 769);
            this.txtDebugNotice.MaximumSize = new System.Drawing.Size(350, 25);
            this.txtDebugNotice.MinimumSize = new System.Drawing.Size(350, 25);
            this.txtDebugNotice.Name = "txtDebugNotice";
            this.txtDebugNotice.Size = new System.Drawing.Size(350, 25);
            this.txtDebugNotice.TabIndex = 104;
            this.txtDebugNotice.Visible = false;
            // 
            // gbxConfigurationReCheck
            // 
            this.gbxConfigurationReCheck.Location = new System.Drawing.Point(400, 100);
            this.gbxConfigurationReCheck.Margin = new System.Windows.Forms.Padding(2);
            this.gbxConfigurationReCheck.Name = "gbxConfigurationReCheck";
            this.gbxConfigurationReCheck.Size = new System.Drawing.Size(391, 163);
            this.gbxConfigurationReCheck.TabIndex = 35;
            // 
            // Log
            // 
            this.Log.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Log.Location = new System.Drawing.Point(1153, 39);
            this.Log.Margin = new System.Windows.Forms.Padding(4);
            this.Log.MaximumSize = new System.Drawing.Size(350, 713);
            this.Log.MinimumSize = new System.Drawing.Size(334, 713);
            this.Log.Name = "Log";
            this.Log.Size = new System.Drawing.Size(334, 713);
            this.Log.TabIndex = 102;
            // 
            // tbxDone
            // 
            this.tbxDone.BackColor = System.Drawing.Color.Gold;
            this.tbxDone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxDone.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbxDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxDone.ForeColor = System.Drawing.Color.Black;
            this.tbxDone.Location = new System.Drawing.Point(400, 815);
            this.tbxDone.Multiline = true;
            this.tbxDone.Name = "tbxDone";
            this.tbxDone.ReadOnly = true;
            this.tbxDone.ShortcutsEnabled = false;
            this.tbxDone.Size = new System.Drawing.Size(747, 30);
            this.tbxDone.TabIndex = 105;
            this.tbxDone.Text = "In Process";
            this.tbxDone.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FactoryCalibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(1500, 0);
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1517, 941);
            this.Controls.Add(this.tbxDone);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.txtDebugNotice);
            this.Controls.Add(this.buttonCheckConfig);
            this.Controls.Add(this.gbxConfigurationReCheck);
            this.Controls.Add(this.Log);
            this.Controls.Add(this.gbxMeteringReCheck);
            this.Controls.Add(this.gbxRatingTable);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.gbxPreCalSetup);
            this.Controls.Add(this.gbxDumpParameters);
            this.Controls.Add(this.gbxWriteFlash);
            this.Controls.Add(this.gbxPostCalUnitSetup);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbxCalibrateSetup);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FactoryCalibration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Unit Calibration";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMags)).EndInit();
            this.gbxCalibrateSetup.ResumeLayout(false);
            this.gbxCalibrateSetup.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.gbxPostCalUnitSetup.ResumeLayout(false);
            this.gbxPostCalUnitSetup.PerformLayout();
            this.gbxDumpParameters.ResumeLayout(false);
            this.gbxDumpParameters.PerformLayout();
            this.gbxWriteFlash.ResumeLayout(false);
            this.gbxWriteFlash.PerformLayout();
            this.gbxPreCalSetup.ResumeLayout(false);
            this.gbxPreCalSetup.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.gbxCT.ResumeLayout(false);
            this.gbxCT.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.gbxRatingTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRatingTable)).EndInit();
            this.gbxMeteringReCheck.ResumeLayout(false);
            this.gbxMeteringReCheck.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
