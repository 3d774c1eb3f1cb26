using System;
using System.IO;
using PassiveControllerData;
using System.Diagnostics;
using PassiveControllerEntities;
using ParameterManager;

namespace PassiveControllerInterface.Calibrations.Unit
{
    partial class FactoryCalibrationStepsScreen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FactoryCalibrationStepsScreen));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlPhase1Steps = new System.Windows.Forms.Panel();
            this.gbxFaultTest = new System.Windows.Forms.GroupBox();
            this.label61 = new System.Windows.Forms.Label();
            this.btnRunFaultTest = new System.Windows.Forms.Button();
            this.gbxConnectComs = new System.Windows.Forms.GroupBox();
            this.label70 = new System.Windows.Forms.Label();
            this.btnStartUnitCal = new System.Windows.Forms.Button();
            this.gbxClearUnitCalData = new System.Windows.Forms.GroupBox();
            this.btnValidateID = new System.Windows.Forms.Button();
            this.tbxTesterInitials = new PassiveControllerInterface.ExtendedTextBox();
            this.lblTester = new System.Windows.Forms.Label();
            this.gbxRegisterUnit = new System.Windows.Forms.GroupBox();
            this.btnAllowText = new System.Windows.Forms.Button();
            this.tbxFilterPartNumber = new PassiveControllerInterface.ExtendedTextBox();
            this.tbxSalesOrderNumber = new PassiveControllerInterface.ExtendedTextBox();
            this.btnRegisterUnit = new System.Windows.Forms.Button();
            this.tbxUnitNumber = new PassiveControllerInterface.ExtendedTextBox();
            this.lblSalesOrderText = new System.Windows.Forms.Label();
            this.tbxSerialNumber = new PassiveControllerInterface.ExtendedTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblSerialNumberText = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.gbxFilterInfo = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.lblParam = new System.Windows.Forms.Label();
            this.lblCTNote = new System.Windows.Forms.Label();
            this.lblSalesOrder = new System.Windows.Forms.Label();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.lblFilterPartNumber = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.labelParam = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.lblCustomSheet = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.cbxCTRatio = new System.Windows.Forms.ComboBox();
            this.label44 = new System.Windows.Forms.Label();
            this.lblHighTHVD = new System.Windows.Forms.Label();
            this.lblTo5 = new System.Windows.Forms.Label();
            this.lblPresentCTRatio = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.lblPresentCT = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblLineThermalSwitch = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblTuneThermalSwitch = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblRatedKvar = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblRatedCurrent = new System.Windows.Forms.Label();
            this.btnContinue = new System.Windows.Forms.Button();
            this.label27 = new System.Windows.Forms.Label();
            this.lblRatedHpUnits = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.lblRatedHp = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblRatedFreq = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.lblRatedVolts = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblRatedType = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.gbxCalibrate = new System.Windows.Forms.GroupBox();
            this.btnWriteScopeData = new System.Windows.Forms.Button();
            this.label47 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelPresentSystemState = new System.Windows.Forms.Label();
            this.chbxCalCurrents = new System.Windows.Forms.CheckBox();
            this.label29 = new System.Windows.Forms.Label();
            this.lblCalTimer = new System.Windows.Forms.Label();
            this.tbxITuneCalC = new PassiveControllerInterface.ExtendedTextBox();
            this.btnStartMagCalibration = new System.Windows.Forms.Button();
            this.tbxITuneCalB = new PassiveControllerInterface.ExtendedTextBox();
            this.tbxITuneCalA = new PassiveControllerInterface.ExtendedTextBox();
            this.tbxILineCalC = new PassiveControllerInterface.ExtendedTextBox();
            this.tbxILineCalB = new PassiveControllerInterface.ExtendedTextBox();
            this.tbxILineCalA = new PassiveControllerInterface.ExtendedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.gbxCalibrationAdjustments = new System.Windows.Forms.GroupBox();
            this.lblPresentVTHDAdjust = new System.Windows.Forms.Label();
            this.lblPresentITHDAdjust = new System.Windows.Forms.Label();
            this.lblPresentControlMode = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.gbxWriteFlash = new System.Windows.Forms.GroupBox();
            this.btnWriteFlash = new System.Windows.Forms.Button();
            this.labelParamState = new System.Windows.Forms.Label();
            this.gbxRecheckRegisterUnit = new System.Windows.Forms.GroupBox();
            this.label39 = new System.Windows.Forms.Label();
            this.btnResetPQconnect = new System.Windows.Forms.Button();
            this.etbxSalesOrder = new PassiveControllerInterface.ExtendedTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.gbxMeteringRecheck = new System.Windows.Forms.GroupBox();
            this.btnMeteringRecheckCnt = new System.Windows.Forms.Button();
            this.lblOpenMeteringCheckStatus = new System.Windows.Forms.Label();
            this.lblCloseMeteringCheckStatus = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.extendedTextBoxILineCRecheck = new PassiveControllerInterface.ExtendedTextBox();
            this.extendedTextBoxILineBRecheck = new PassiveControllerInterface.ExtendedTextBox();
            this.extendedTextBoxVLineCRecheck = new PassiveControllerInterface.ExtendedTextBox();
            this.extendedTextBoxVLineBRecheck = new PassiveControllerInterface.ExtendedTextBox();
            this.btnMeteringRecheck = new System.Windows.Forms.Button();
            this.extendedTextBoxILineARecheck = new PassiveControllerInterface.ExtendedTextBox();
            this.extendedTextBoxVLineARecheck = new PassiveControllerInterface.ExtendedTextBox();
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
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.lblContactorState = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.labelPresentTestFrequency = new System.Windows.Forms.Label();
            this.labelPresentTestVoltage = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.gbxDumpParameters = new System.Windows.Forms.GroupBox();
            this.lblLogFilePath = new System.Windows.Forms.RichTextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxSaveLocally = new System.Windows.Forms.CheckBox();
            this.lblLogFile = new System.Windows.Forms.Label();
            this.btnDumpData = new System.Windows.Forms.Button();
            this.pnlTables = new System.Windows.Forms.Panel();
            this.gbxCalibrationStatus = new System.Windows.Forms.GroupBox();
            this.lblCalibrationStatus = new System.Windows.Forms.Button();
            this.gbxScalarValues = new System.Windows.Forms.GroupBox();
            this.dataGridViewMags = new System.Windows.Forms.DataGridView();
            this.ModbusAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbxRatingTable = new System.Windows.Forms.GroupBox();
            this.dgvRatingTable = new System.Windows.Forms.DataGridView();
            this.clmAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDefault = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Current = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmNew = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Logger = new PassiveControllerInterface.Log();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlPhase1Steps.SuspendLayout();
            this.gbxFaultTest.SuspendLayout();
            this.gbxConnectComs.SuspendLayout();
            this.gbxClearUnitCalData.SuspendLayout();
            this.gbxRegisterUnit.SuspendLayout();
            this.gbxFilterInfo.SuspendLayout();
            this.gbxCalibrate.SuspendLayout();
            this.gbxCalibrationAdjustments.SuspendLayout();
            this.gbxWriteFlash.SuspendLayout();
            this.gbxRecheckRegisterUnit.SuspendLayout();
            this.gbxMeteringRecheck.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gbxDumpParameters.SuspendLayout();
            this.pnlTables.SuspendLayout();
            this.gbxCalibrationStatus.SuspendLayout();
            this.gbxScalarValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMags)).BeginInit();
            this.gbxRatingTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRatingTable)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.pnlPhase1Steps);
            this.flowLayoutPanel1.Controls.Add(this.pnlTables);
            this.flowLayoutPanel1.Controls.Add(this.Logger);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1402, 879);
            this.flowLayoutPanel1.TabIndex = 0;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // pnlPhase1Steps
            // 
            this.pnlPhase1Steps.AutoScroll = true;
            this.pnlPhase1Steps.AutoSize = true;
            this.pnlPhase1Steps.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlPhase1Steps.Controls.Add(this.gbxFaultTest);
            this.pnlPhase1Steps.Controls.Add(this.gbxConnectComs);
            this.pnlPhase1Steps.Controls.Add(this.gbxClearUnitCalData);
            this.pnlPhase1Steps.Controls.Add(this.gbxRegisterUnit);
            this.pnlPhase1Steps.Controls.Add(this.gbxFilterInfo);
            this.pnlPhase1Steps.Controls.Add(this.gbxCalibrate);
            this.pnlPhase1Steps.Controls.Add(this.gbxCalibrationAdjustments);
            this.pnlPhase1Steps.Controls.Add(this.gbxWriteFlash);
            this.pnlPhase1Steps.Controls.Add(this.gbxRecheckRegisterUnit);
            this.pnlPhase1Steps.Controls.Add(this.gbxMeteringRecheck);
            this.pnlPhase1Steps.Controls.Add(this.gbxDumpParameters);
            this.pnlPhase1Steps.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPanel1.SetFlowBreak(this.pnlPhase1Steps, true);
            this.pnlPhase1Steps.Location = new System.Drawing.Point(6, 3);
            this.pnlPhase1Steps.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.pnlPhase1Steps.Name = "pnlPhase1Steps";
            this.pnlPhase1Steps.Size = new System.Drawing.Size(455, 2267);
            this.pnlPhase1Steps.TabIndex = 120;
            // 
            // gbxFaultTest
            // 
            this.gbxFaultTest.Controls.Add(this.label61);
            this.gbxFaultTest.Controls.Add(this.btnRunFaultTest);
            this.gbxFaultTest.Enabled = false;
            this.gbxFaultTest.Location = new System.Drawing.Point(4, 1968);
            this.gbxFaultTest.Name = "gbxFaultTest";
            this.gbxFaultTest.Size = new System.Drawing.Size(446, 111);
            this.gbxFaultTest.TabIndex = 119;
            this.gbxFaultTest.TabStop = false;
            this.gbxFaultTest.Text = "Step 10 - Fault Test";
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(6, 20);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(278, 26);
            this.label61.TabIndex = 56;
            this.label61.Text = "Filter will close the contactor and\r\nrun for 3 minutes to check if any Faults hav" +
    "e occured";
            // 
            // btnRunFaultTest
            // 
            this.btnRunFaultTest.Enabled = false;
            this.btnRunFaultTest.Location = new System.Drawing.Point(9, 72);
            this.btnRunFaultTest.Name = "btnRunFaultTest";
            this.btnRunFaultTest.Size = new System.Drawing.Size(424, 29);
            this.btnRunFaultTest.TabIndex = 53;
            this.btnRunFaultTest.Text = "Run Fault Test";
            this.btnRunFaultTest.UseVisualStyleBackColor = true;
            this.btnRunFaultTest.Click += new System.EventHandler(this.btnRunFaultTest_Click);
            // 
            // gbxConnectComs
            // 
            this.gbxConnectComs.AutoSize = true;
            this.gbxConnectComs.Controls.Add(this.label70);
            this.gbxConnectComs.Controls.Add(this.btnStartUnitCal);
            this.gbxConnectComs.Enabled = false;
            this.gbxConnectComs.Location = new System.Drawing.Point(12, 276);
            this.gbxConnectComs.Margin = new System.Windows.Forms.Padding(1);
            this.gbxConnectComs.Name = "gbxConnectComs";
            this.gbxConnectComs.Size = new System.Drawing.Size(439, 150);
            this.gbxConnectComs.TabIndex = 115;
            this.gbxConnectComs.TabStop = false;
            this.gbxConnectComs.Text = "Step 3 - Connect Coms";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(17, 24);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(292, 52);
            this.label70.TabIndex = 107;
            this.label70.Text = "1. Check Connections, Serial Number Info, and Filter PN\r\n2. Connect Coms Cable to" +
    " PQconnnect board \r\n3. Power On Filter with 480V\r\n4. Connect Coms to PQvision o" +
    "n Dashboard\r\n";
            // 
            // btnStartUnitCal
            // 
            this.btnStartUnitCal.Enabled = false;
            this.btnStartUnitCal.Location = new System.Drawing.Point(4, 103);
            this.btnStartUnitCal.Margin = new System.Windows.Forms.Padding(2);
            this.btnStartUnitCal.Name = "btnStartUnitCal";
            this.btnStartUnitCal.Size = new System.Drawing.Size(419, 23);
            this.btnStartUnitCal.TabIndex = 1;
            this.btnStartUnitCal.Text = "Start Calibration Process - Erase Previous Cal Data";
            this.btnStartUnitCal.UseVisualStyleBackColor = true;
            this.btnStartUnitCal.Click += new System.EventHandler(this.btnClearUnitData_Click);
            // 
            // gbxClearUnitCalData
            // 
            this.gbxClearUnitCalData.AutoSize = true;
            this.gbxClearUnitCalData.Controls.Add(this.btnValidateID);
            this.gbxClearUnitCalData.Controls.Add(this.tbxTesterInitials);
            this.gbxClearUnitCalData.Controls.Add(this.lblTester);
            this.gbxClearUnitCalData.Location = new System.Drawing.Point(9, 5);
            this.gbxClearUnitCalData.Margin = new System.Windows.Forms.Padding(1);
            this.gbxClearUnitCalData.Name = "gbxClearUnitCalData";
            this.gbxClearUnitCalData.Padding = new System.Windows.Forms.Padding(2);
            this.gbxClearUnitCalData.Size = new System.Drawing.Size(440, 69);
            this.gbxClearUnitCalData.TabIndex = 107;
            this.gbxClearUnitCalData.TabStop = false;
            this.gbxClearUnitCalData.Text = "Step 1 - Enter Employee ID";
            // 
            // btnValidateID
            // 
            this.btnValidateID.Location = new System.Drawing.Point(264, 20);
            this.btnValidateID.Margin = new System.Windows.Forms.Padding(2);
            this.btnValidateID.Name = "btnValidateID";
            this.btnValidateID.Size = new System.Drawing.Size(161, 23);
            this.btnValidateID.TabIndex = 111;
            this.btnValidateID.Text = "Validate ID";
            this.btnValidateID.UseVisualStyleBackColor = true;
            this.btnValidateID.Click += new System.EventHandler(this.btnValidateID_Click);
            // 
            // tbxTesterInitials
            // 
            this.tbxTesterInitials.DelayedTextChangedTimeout = 4000;
            this.tbxTesterInitials.LinkedParameter = "USER_STATE";
            this.tbxTesterInitials.Location = new System.Drawing.Point(115, 19);
            this.tbxTesterInitials.MaxLength = 25;
            this.tbxTesterInitials.Name = "tbxTesterInitials";
            this.tbxTesterInitials.SecondaryLinkedParameter = "USER_STATE";
            this.tbxTesterInitials.Size = new System.Drawing.Size(140, 22);
            this.tbxTesterInitials.TabIndex = 108;
            this.tbxTesterInitials.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxOnlyIntegers_KeyPress);
            // 
            // lblTester
            // 
            this.lblTester.AutoSize = true;
            this.lblTester.Location = new System.Drawing.Point(20, 26);
            this.lblTester.Name = "lblTester";
            this.lblTester.Size = new System.Drawing.Size(73, 13);
            this.lblTester.TabIndex = 110;
            this.lblTester.Text = "Employee ID:";
            // 
            // gbxRegisterUnit
            // 
            this.gbxRegisterUnit.AutoSize = true;
            this.gbxRegisterUnit.Controls.Add(this.btnAllowText);
            this.gbxRegisterUnit.Controls.Add(this.tbxFilterPartNumber);
            this.gbxRegisterUnit.Controls.Add(this.tbxSalesOrderNumber);
            this.gbxRegisterUnit.Controls.Add(this.btnRegisterUnit);
            this.gbxRegisterUnit.Controls.Add(this.tbxUnitNumber);
            this.gbxRegisterUnit.Controls.Add(this.lblSalesOrderText);
            this.gbxRegisterUnit.Controls.Add(this.tbxSerialNumber);
            this.gbxRegisterUnit.Controls.Add(this.label4);
            this.gbxRegisterUnit.Controls.Add(this.label7);
            this.gbxRegisterUnit.Controls.Add(this.lblSerialNumberText);
            this.gbxRegisterUnit.Controls.Add(this.label13);
            this.gbxRegisterUnit.Controls.Add(this.label21);
            this.gbxRegisterUnit.Enabled = false;
            this.gbxRegisterUnit.Location = new System.Drawing.Point(10, 82);
            this.gbxRegisterUnit.Margin = new System.Windows.Forms.Padding(1);
            this.gbxRegisterUnit.Name = "gbxRegisterUnit";
            this.gbxRegisterUnit.Size = new System.Drawing.Size(439, 184);
            this.gbxRegisterUnit.TabIndex = 113;
            this.gbxRegisterUnit.TabStop = false;
            this.gbxRegisterUnit.Text = "Step 2 - Register Unit";
            // 
            // btnAllowText
            // 
            this.btnAllowText.Location = new System.Drawing.Point(390, 12);
            this.btnAllowText.Margin = new System.Windows.Forms.Padding(3, 0, 0, 3);
            this.btnAllowText.Name = "btnAllowText";
            this.btnAllowText.Size = new System.Drawing.Size(46, 23);
            this.btnAllowText.TabIndex = 107;
            this.btnAllowText.Text = "[T]";
            this.btnAllowText.UseVisualStyleBackColor = true;
            this.btnAllowText.Click += new System.EventHandler(this.btnAllowText_Click);
            // 
            // tbxFilterPartNumber
            // 
            this.tbxFilterPartNumber.DelayedTextChangedTimeout = 4000;
            this.tbxFilterPartNumber.LinkedParameter = "USER_STATE";
            this.tbxFilterPartNumber.Location = new System.Drawing.Point(192, 104);
            this.tbxFilterPartNumber.MaxLength = 20;
            this.tbxFilterPartNumber.Name = "tbxFilterPartNumber";
            this.tbxFilterPartNumber.ReadOnly = true;
            this.tbxFilterPartNumber.SecondaryLinkedParameter = "USER_STATE";
            this.tbxFilterPartNumber.Size = new System.Drawing.Size(184, 22);
            this.tbxFilterPartNumber.TabIndex = 106;
            // 
            // tbxSalesOrderNumber
            // 
            this.tbxSalesOrderNumber.DelayedTextChangedTimeout = 4000;
            this.tbxSalesOrderNumber.LinkedParameter = "USER_STATE";
            this.tbxSalesOrderNumber.Location = new System.Drawing.Point(192, 46);
            this.tbxSalesOrderNumber.MaxLength = 10;
            this.tbxSalesOrderNumber.Name = "tbxSalesOrderNumber";
            this.tbxSalesOrderNumber.SecondaryLinkedParameter = "USER_STATE";
            this.tbxSalesOrderNumber.Size = new System.Drawing.Size(183, 22);
            this.tbxSalesOrderNumber.TabIndex = 96;
            this.tbxSalesOrderNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxOnlyIntegers_KeyPress);
            // 
            // btnRegisterUnit
            // 
            this.btnRegisterUnit.Enabled = false;
            this.btnRegisterUnit.Location = new System.Drawing.Point(7, 136);
            this.btnRegisterUnit.Margin = new System.Windows.Forms.Padding(3, 0, 0, 3);
            this.btnRegisterUnit.Name = "btnRegisterUnit";
            this.btnRegisterUnit.Size = new System.Drawing.Size(419, 23);
            this.btnRegisterUnit.TabIndex = 105;
            this.btnRegisterUnit.Text = "Register Unit";
            this.btnRegisterUnit.UseVisualStyleBackColor = true;
            this.btnRegisterUnit.Click += new System.EventHandler(this.btnRegisterUnit_Click);
            // 
            // tbxUnitNumber
            // 
            this.tbxUnitNumber.DelayedTextChangedTimeout = 4000;
            this.tbxUnitNumber.LinkedParameter = "USER_STATE";
            this.tbxUnitNumber.Location = new System.Drawing.Point(341, 75);
            this.tbxUnitNumber.MaxLength = 2;
            this.tbxUnitNumber.Name = "tbxUnitNumber";
            this.tbxUnitNumber.ReadOnly = true;
            this.tbxUnitNumber.SecondaryLinkedParameter = "USER_STATE";
            this.tbxUnitNumber.Size = new System.Drawing.Size(34, 22);
            this.tbxUnitNumber.TabIndex = 94;
            this.tbxUnitNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxOnlyIntegers_KeyPress);
            // 
            // lblSalesOrderText
            // 
            this.lblSalesOrderText.AutoSize = true;
            this.lblSalesOrderText.Location = new System.Drawing.Point(19, 55);
            this.lblSalesOrderText.Name = "lblSalesOrderText";
            this.lblSalesOrderText.Size = new System.Drawing.Size(69, 13);
            this.lblSalesOrderText.TabIndex = 105;
            this.lblSalesOrderText.Text = "Sales Order:";
            // 
            // tbxSerialNumber
            // 
            this.tbxSerialNumber.DelayedTextChangedTimeout = 4000;
            this.tbxSerialNumber.LinkedParameter = "USER_STATE";
            this.tbxSerialNumber.Location = new System.Drawing.Point(192, 75);
            this.tbxSerialNumber.MaxLength = 8;
            this.tbxSerialNumber.Name = "tbxSerialNumber";
            this.tbxSerialNumber.ReadOnly = true;
            this.tbxSerialNumber.SecondaryLinkedParameter = "USER_STATE";
            this.tbxSerialNumber.Size = new System.Drawing.Size(107, 22);
            this.tbxSerialNumber.TabIndex = 93;
            this.tbxSerialNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxOnlyIntegers_KeyPress);
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Location = new System.Drawing.Point(4, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(372, 2);
            this.label4.TabIndex = 104;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(19, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(187, 13);
            this.label7.TabIndex = 102;
            this.label7.Text = "Scan the Born label to register unit";
            // 
            // lblSerialNumberText
            // 
            this.lblSerialNumberText.AutoSize = true;
            this.lblSerialNumberText.Location = new System.Drawing.Point(19, 84);
            this.lblSerialNumberText.Name = "lblSerialNumberText";
            this.lblSerialNumberText.Size = new System.Drawing.Size(82, 13);
            this.lblSerialNumberText.TabIndex = 98;
            this.lblSerialNumberText.Text = "Serial Number:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(315, 80);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(11, 13);
            this.label13.TabIndex = 99;
            this.label13.Text = "-";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(19, 113);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(103, 13);
            this.label21.TabIndex = 74;
            this.label21.Text = "Filter Part Number:";
            // 
            // gbxFilterInfo
            // 
            this.gbxFilterInfo.AutoSize = true;
            this.gbxFilterInfo.Controls.Add(this.label16);
            this.gbxFilterInfo.Controls.Add(this.label40);
            this.gbxFilterInfo.Controls.Add(this.lblParam);
            this.gbxFilterInfo.Controls.Add(this.lblCTNote);
            this.gbxFilterInfo.Controls.Add(this.lblSalesOrder);
            this.gbxFilterInfo.Controls.Add(this.lblSerialNumber);
            this.gbxFilterInfo.Controls.Add(this.lblFilterPartNumber);
            this.gbxFilterInfo.Controls.Add(this.label12);
            this.gbxFilterInfo.Controls.Add(this.label11);
            this.gbxFilterInfo.Controls.Add(this.label65);
            this.gbxFilterInfo.Controls.Add(this.labelParam);
            this.gbxFilterInfo.Controls.Add(this.label64);
            this.gbxFilterInfo.Controls.Add(this.lblCustomSheet);
            this.gbxFilterInfo.Controls.Add(this.label45);
            this.gbxFilterInfo.Controls.Add(this.cbxCTRatio);
            this.gbxFilterInfo.Controls.Add(this.label44);
            this.gbxFilterInfo.Controls.Add(this.lblHighTHVD);
            this.gbxFilterInfo.Controls.Add(this.lblTo5);
            this.gbxFilterInfo.Controls.Add(this.lblPresentCTRatio);
            this.gbxFilterInfo.Controls.Add(this.label48);
            this.gbxFilterInfo.Controls.Add(this.label26);
            this.gbxFilterInfo.Controls.Add(this.label25);
            this.gbxFilterInfo.Controls.Add(this.label46);
            this.gbxFilterInfo.Controls.Add(this.lblPresentCT);
            this.gbxFilterInfo.Controls.Add(this.label22);
            this.gbxFilterInfo.Controls.Add(this.lblLineThermalSwitch);
            this.gbxFilterInfo.Controls.Add(this.label10);
            this.gbxFilterInfo.Controls.Add(this.lblTuneThermalSwitch);
            this.gbxFilterInfo.Controls.Add(this.label15);
            this.gbxFilterInfo.Controls.Add(this.lblRatedKvar);
            this.gbxFilterInfo.Controls.Add(this.label5);
            this.gbxFilterInfo.Controls.Add(this.lblRatedCurrent);
            this.gbxFilterInfo.Controls.Add(this.btnContinue);
            this.gbxFilterInfo.Controls.Add(this.label27);
            this.gbxFilterInfo.Controls.Add(this.lblRatedHpUnits);
            this.gbxFilterInfo.Controls.Add(this.label24);
            this.gbxFilterInfo.Controls.Add(this.lblRatedHp);
            this.gbxFilterInfo.Controls.Add(this.label17);
            this.gbxFilterInfo.Controls.Add(this.lblRatedFreq);
            this.gbxFilterInfo.Controls.Add(this.label23);
            this.gbxFilterInfo.Controls.Add(this.lblRatedVolts);
            this.gbxFilterInfo.Controls.Add(this.label14);
            this.gbxFilterInfo.Controls.Add(this.lblRatedType);
            this.gbxFilterInfo.Controls.Add(this.label8);
            this.gbxFilterInfo.Controls.Add(this.label9);
            this.gbxFilterInfo.Enabled = false;
            this.gbxFilterInfo.Location = new System.Drawing.Point(10, 433);
            this.gbxFilterInfo.Margin = new System.Windows.Forms.Padding(1);
            this.gbxFilterInfo.Name = "gbxFilterInfo";
            this.gbxFilterInfo.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.gbxFilterInfo.Size = new System.Drawing.Size(439, 388);
            this.gbxFilterInfo.TabIndex = 115;
            this.gbxFilterInfo.TabStop = false;
            this.gbxFilterInfo.Text = "Step 4 - Verify Filter Info";
            // 
            // label16
            // 
            this.label16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label16.Location = new System.Drawing.Point(16, 157);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(372, 2);
            this.label16.TabIndex = 146;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(13, 139);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(66, 13);
            this.label40.TabIndex = 145;
            this.label40.Text = "Filter Info : ";
            // 
            // lblParam
            // 
            this.lblParam.AutoSize = true;
            this.lblParam.Location = new System.Drawing.Point(236, 112);
            this.lblParam.Name = "lblParam";
            this.lblParam.Size = new System.Drawing.Size(25, 13);
            this.lblParam.TabIndex = 144;
            this.lblParam.Text = "XXX";
            // 
            // lblCTNote
            // 
            this.lblCTNote.AutoSize = true;
            this.lblCTNote.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCTNote.ForeColor = System.Drawing.Color.Red;
            this.lblCTNote.Location = new System.Drawing.Point(7, 18);
            this.lblCTNote.Name = "lblCTNote";
            this.lblCTNote.Size = new System.Drawing.Size(320, 13);
            this.lblCTNote.TabIndex = 139;
            this.lblCTNote.Text = "CT/High VTHD is not configurable for PQconnect firmware rev\r\n";
            // 
            // lblSalesOrder
            // 
            this.lblSalesOrder.AutoSize = true;
            this.lblSalesOrder.Location = new System.Drawing.Point(236, 91);
            this.lblSalesOrder.Name = "lblSalesOrder";
            this.lblSalesOrder.Size = new System.Drawing.Size(49, 13);
            this.lblSalesOrder.TabIndex = 106;
            this.lblSalesOrder.Text = "0000000";
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.AutoSize = true;
            this.lblSerialNumber.Location = new System.Drawing.Point(236, 68);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(65, 13);
            this.lblSerialNumber.TabIndex = 103;
            this.lblSerialNumber.Text = "0000000-00";
            // 
            // lblFilterPartNumber
            // 
            this.lblFilterPartNumber.AutoSize = true;
            this.lblFilterPartNumber.Location = new System.Drawing.Point(125, 138);
            this.lblFilterPartNumber.Name = "lblFilterPartNumber";
            this.lblFilterPartNumber.Size = new System.Drawing.Size(25, 13);
            this.lblFilterPartNumber.TabIndex = 143;
            this.lblFilterPartNumber.Text = "XXX";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(14, 68);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(82, 13);
            this.label12.TabIndex = 106;
            this.label12.Text = "Serial Number:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(14, 91);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(69, 13);
            this.label11.TabIndex = 107;
            this.label11.Text = "Sales Order:";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(14, 40);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(58, 13);
            this.label65.TabIndex = 107;
            this.label65.Text = "Parameter";
            // 
            // labelParam
            // 
            this.labelParam.AutoSize = true;
            this.labelParam.Location = new System.Drawing.Point(14, 112);
            this.labelParam.Name = "labelParam";
            this.labelParam.Size = new System.Drawing.Size(41, 13);
            this.labelParam.TabIndex = 101;
            this.labelParam.Text = "Param:";
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(232, 40);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(76, 13);
            this.label64.TabIndex = 108;
            this.label64.Text = "Present Value";
            // 
            // lblCustomSheet
            // 
            this.lblCustomSheet.AutoSize = true;
            this.lblCustomSheet.Location = new System.Drawing.Point(124, 204);
            this.lblCustomSheet.Name = "lblCustomSheet";
            this.lblCustomSheet.Size = new System.Drawing.Size(22, 13);
            this.lblCustomSheet.TabIndex = 141;
            this.lblCustomSheet.Text = "NA";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(14, 204);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(81, 13);
            this.label45.TabIndex = 140;
            this.label45.Text = "Custom Sheet:";
            // 
            // cbxCTRatio
            // 
            this.cbxCTRatio.Enabled = false;
            this.cbxCTRatio.FormattingEnabled = true;
            this.cbxCTRatio.Location = new System.Drawing.Point(239, 305);
            this.cbxCTRatio.Name = "cbxCTRatio";
            this.cbxCTRatio.Size = new System.Drawing.Size(128, 21);
            this.cbxCTRatio.TabIndex = 138;
            this.cbxCTRatio.SelectedIndexChanged += new System.EventHandler(this.cbxCTRatio_SelectedIndexChanged);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(14, 307);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(69, 13);
            this.label44.TabIndex = 137;
            this.label44.Text = "High VTHD :";
            // 
            // lblHighTHVD
            // 
            this.lblHighTHVD.AutoSize = true;
            this.lblHighTHVD.Location = new System.Drawing.Point(123, 307);
            this.lblHighTHVD.Name = "lblHighTHVD";
            this.lblHighTHVD.Size = new System.Drawing.Size(52, 13);
            this.lblHighTHVD.TabIndex = 136;
            this.lblHighTHVD.Text = "Disabled";
            // 
            // lblTo5
            // 
            this.lblTo5.AutoSize = true;
            this.lblTo5.Location = new System.Drawing.Point(349, 286);
            this.lblTo5.Name = "lblTo5";
            this.lblTo5.Size = new System.Drawing.Size(16, 13);
            this.lblTo5.TabIndex = 135;
            this.lblTo5.Text = ":5";
            // 
            // lblPresentCTRatio
            // 
            this.lblPresentCTRatio.AutoSize = true;
            this.lblPresentCTRatio.Location = new System.Drawing.Point(315, 286);
            this.lblPresentCTRatio.Name = "lblPresentCTRatio";
            this.lblPresentCTRatio.Size = new System.Drawing.Size(25, 13);
            this.lblPresentCTRatio.TabIndex = 134;
            this.lblPresentCTRatio.Text = "500";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(236, 287);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(52, 13);
            this.label48.TabIndex = 133;
            this.label48.Text = "CT Ratio:";
            // 
            // label26
            // 
            this.label26.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label26.Location = new System.Drawing.Point(17, 260);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(372, 2);
            this.label26.TabIndex = 131;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(14, 243);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(134, 13);
            this.label25.TabIndex = 130;
            this.label25.Text = "Optional Configurations";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(236, 267);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(63, 13);
            this.label46.TabIndex = 128;
            this.label46.Text = "CT Enable: ";
            // 
            // lblPresentCT
            // 
            this.lblPresentCT.AutoSize = true;
            this.lblPresentCT.Location = new System.Drawing.Point(315, 267);
            this.lblPresentCT.Name = "lblPresentCT";
            this.lblPresentCT.Size = new System.Drawing.Size(52, 13);
            this.lblPresentCT.TabIndex = 129;
            this.lblPresentCT.Text = "Disabled";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(14, 287);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(85, 13);
            this.label22.TabIndex = 125;
            this.label22.Text = "Line Therm SW:";
            // 
            // lblLineThermalSwitch
            // 
            this.lblLineThermalSwitch.AutoSize = true;
            this.lblLineThermalSwitch.Location = new System.Drawing.Point(123, 287);
            this.lblLineThermalSwitch.Name = "lblLineThermalSwitch";
            this.lblLineThermalSwitch.Size = new System.Drawing.Size(52, 13);
            this.lblLineThermalSwitch.TabIndex = 124;
            this.lblLineThermalSwitch.Text = "Disabled";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(14, 267);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 13);
            this.label10.TabIndex = 123;
            this.label10.Text = "Tune Therm SW:";
            // 
            // lblTuneThermalSwitch
            // 
            this.lblTuneThermalSwitch.AutoSize = true;
            this.lblTuneThermalSwitch.Location = new System.Drawing.Point(123, 267);
            this.lblTuneThermalSwitch.Name = "lblTuneThermalSwitch";
            this.lblTuneThermalSwitch.Size = new System.Drawing.Size(52, 13);
            this.lblTuneThermalSwitch.TabIndex = 122;
            this.lblTuneThermalSwitch.Text = "Disabled";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(355, 218);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(33, 13);
            this.label15.TabIndex = 121;
            this.label15.Text = "kVAR";
            // 
            // lblRatedKvar
            // 
            this.lblRatedKvar.AutoSize = true;
            this.lblRatedKvar.Location = new System.Drawing.Point(316, 218);
            this.lblRatedKvar.Name = "lblRatedKvar";
            this.lblRatedKvar.Size = new System.Drawing.Size(28, 13);
            this.lblRatedKvar.TabIndex = 120;
            this.lblRatedKvar.Text = "12.5";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(355, 200);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 119;
            this.label5.Text = "Amps";
            // 
            // lblRatedCurrent
            // 
            this.lblRatedCurrent.AutoSize = true;
            this.lblRatedCurrent.Location = new System.Drawing.Point(316, 200);
            this.lblRatedCurrent.Name = "lblRatedCurrent";
            this.lblRatedCurrent.Size = new System.Drawing.Size(28, 13);
            this.lblRatedCurrent.TabIndex = 118;
            this.lblRatedCurrent.Text = "12.5";
            // 
            // btnContinue
            // 
            this.btnContinue.Location = new System.Drawing.Point(7, 346);
            this.btnContinue.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(419, 23);
            this.btnContinue.TabIndex = 116;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(157, 183);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(20, 13);
            this.label27.TabIndex = 115;
            this.label27.Text = "Hz";
            // 
            // lblRatedHpUnits
            // 
            this.lblRatedHpUnits.AutoSize = true;
            this.lblRatedHpUnits.Location = new System.Drawing.Point(354, 183);
            this.lblRatedHpUnits.Name = "lblRatedHpUnits";
            this.lblRatedHpUnits.Size = new System.Drawing.Size(21, 13);
            this.lblRatedHpUnits.TabIndex = 114;
            this.lblRatedHpUnits.Text = "HP";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(354, 163);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(32, 13);
            this.label24.TabIndex = 113;
            this.label24.Text = "Vrms";
            // 
            // lblRatedHp
            // 
            this.lblRatedHp.AutoSize = true;
            this.lblRatedHp.Location = new System.Drawing.Point(315, 183);
            this.lblRatedHp.Name = "lblRatedHp";
            this.lblRatedHp.Size = new System.Drawing.Size(28, 13);
            this.lblRatedHp.TabIndex = 112;
            this.lblRatedHp.Text = "12.5";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(236, 183);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(75, 13);
            this.label17.TabIndex = 111;
            this.label17.Text = "Rated Power:";
            // 
            // lblRatedFreq
            // 
            this.lblRatedFreq.AutoSize = true;
            this.lblRatedFreq.Location = new System.Drawing.Point(123, 183);
            this.lblRatedFreq.Name = "lblRatedFreq";
            this.lblRatedFreq.Size = new System.Drawing.Size(28, 13);
            this.lblRatedFreq.TabIndex = 110;
            this.lblRatedFreq.Text = "60.0";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(14, 183);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(66, 13);
            this.label23.TabIndex = 109;
            this.label23.Text = "Rated Freq:";
            // 
            // lblRatedVolts
            // 
            this.lblRatedVolts.AutoSize = true;
            this.lblRatedVolts.Location = new System.Drawing.Point(315, 163);
            this.lblRatedVolts.Name = "lblRatedVolts";
            this.lblRatedVolts.Size = new System.Drawing.Size(34, 13);
            this.lblRatedVolts.TabIndex = 108;
            this.lblRatedVolts.Text = "480.0";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(236, 163);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(68, 13);
            this.label14.TabIndex = 107;
            this.label14.Text = "Rated Volts:";
            // 
            // lblRatedType
            // 
            this.lblRatedType.AutoSize = true;
            this.lblRatedType.Location = new System.Drawing.Point(124, 163);
            this.lblRatedType.Name = "lblRatedType";
            this.lblRatedType.Size = new System.Drawing.Size(25, 13);
            this.lblRatedType.TabIndex = 106;
            this.lblRatedType.Text = "XXX";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 163);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 13);
            this.label8.TabIndex = 105;
            this.label8.Text = "Rated Type:";
            // 
            // label9
            // 
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label9.Location = new System.Drawing.Point(14, 62);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(372, 2);
            this.label9.TabIndex = 104;
            // 
            // gbxCalibrate
            // 
            this.gbxCalibrate.AutoSize = true;
            this.gbxCalibrate.Controls.Add(this.btnWriteScopeData);
            this.gbxCalibrate.Controls.Add(this.label47);
            this.gbxCalibrate.Controls.Add(this.label2);
            this.gbxCalibrate.Controls.Add(this.labelPresentSystemState);
            this.gbxCalibrate.Controls.Add(this.chbxCalCurrents);
            this.gbxCalibrate.Controls.Add(this.label29);
            this.gbxCalibrate.Controls.Add(this.lblCalTimer);
            this.gbxCalibrate.Controls.Add(this.tbxITuneCalC);
            this.gbxCalibrate.Controls.Add(this.btnStartMagCalibration);
            this.gbxCalibrate.Controls.Add(this.tbxITuneCalB);
            this.gbxCalibrate.Controls.Add(this.tbxITuneCalA);
            this.gbxCalibrate.Controls.Add(this.tbxILineCalC);
            this.gbxCalibrate.Controls.Add(this.tbxILineCalB);
            this.gbxCalibrate.Controls.Add(this.tbxILineCalA);
            this.gbxCalibrate.Controls.Add(this.label1);
            this.gbxCalibrate.Controls.Add(this.label18);
            this.gbxCalibrate.Controls.Add(this.label19);
            this.gbxCalibrate.Controls.Add(this.label20);
            this.gbxCalibrate.Controls.Add(this.label28);
            this.gbxCalibrate.Enabled = false;
            this.gbxCalibrate.Location = new System.Drawing.Point(9, 829);
            this.gbxCalibrate.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.gbxCalibrate.Name = "gbxCalibrate";
            this.gbxCalibrate.Size = new System.Drawing.Size(440, 266);
            this.gbxCalibrate.TabIndex = 116;
            this.gbxCalibrate.TabStop = false;
            this.gbxCalibrate.Text = "Step 5 - Calibrate";
            // 
            // btnWriteScopeData
            // 
            this.btnWriteScopeData.BackColor = System.Drawing.Color.RoyalBlue;
            this.btnWriteScopeData.Enabled = false;
            this.btnWriteScopeData.ForeColor = System.Drawing.Color.White;
            this.btnWriteScopeData.Location = new System.Drawing.Point(279, 19);
            this.btnWriteScopeData.Name = "btnWriteScopeData";
            this.btnWriteScopeData.Size = new System.Drawing.Size(148, 30);
            this.btnWriteScopeData.TabIndex = 141;
            this.btnWriteScopeData.Text = "Write Scope Data";
            this.btnWriteScopeData.UseVisualStyleBackColor = false;
            this.btnWriteScopeData.Click += new System.EventHandler(this.btnWriteScopeData_Click);
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.ForeColor = System.Drawing.Color.Red;
            this.label47.Location = new System.Drawing.Point(8, 225);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(287, 13);
            this.label47.TabIndex = 140;
            this.label47.Text = "Reference Currents can have a decimal point , Ex - 138.5";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(206, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 120;
            this.label2.Text = "System State:";
            // 
            // labelPresentSystemState
            // 
            this.labelPresentSystemState.AutoSize = true;
            this.labelPresentSystemState.Location = new System.Drawing.Point(302, 93);
            this.labelPresentSystemState.Name = "labelPresentSystemState";
            this.labelPresentSystemState.Size = new System.Drawing.Size(11, 13);
            this.labelPresentSystemState.TabIndex = 119;
            this.labelPresentSystemState.Text = "-";
            // 
            // chbxCalCurrents
            // 
            this.chbxCalCurrents.AutoSize = true;
            this.chbxCalCurrents.Checked = true;
            this.chbxCalCurrents.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbxCalCurrents.Location = new System.Drawing.Point(11, 19);
            this.chbxCalCurrents.Name = "chbxCalCurrents";
            this.chbxCalCurrents.Size = new System.Drawing.Size(111, 17);
            this.chbxCalCurrents.TabIndex = 28;
            this.chbxCalCurrents.TabStop = false;
            this.chbxCalCurrents.Text = "Set ITune = ILine";
            this.chbxCalCurrents.UseVisualStyleBackColor = true;
            this.chbxCalCurrents.CheckedChanged += new System.EventHandler(this.chbxCalCurrents_CheckedChanged);
            // 
            // label29
            // 
            this.label29.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label29.Location = new System.Drawing.Point(21, 134);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(325, 2);
            this.label29.TabIndex = 117;
            // 
            // lblCalTimer
            // 
            this.lblCalTimer.AutoSize = true;
            this.lblCalTimer.Location = new System.Drawing.Point(15, 91);
            this.lblCalTimer.Name = "lblCalTimer";
            this.lblCalTimer.Size = new System.Drawing.Size(56, 13);
            this.lblCalTimer.TabIndex = 5;
            this.lblCalTimer.Text = "Cal Timer:";
            // 
            // tbxITuneCalC
            // 
            this.tbxITuneCalC.DelayedTextChangedTimeout = 4000;
            this.tbxITuneCalC.Enabled = false;
            this.tbxITuneCalC.LinkedParameter = "USER_STATE";
            this.tbxITuneCalC.Location = new System.Drawing.Point(212, 193);
            this.tbxITuneCalC.Name = "tbxITuneCalC";
            this.tbxITuneCalC.ReadOnly = true;
            this.tbxITuneCalC.SecondaryLinkedParameter = "USER_STATE";
            this.tbxITuneCalC.Size = new System.Drawing.Size(74, 22);
            this.tbxITuneCalC.TabIndex = 31;
            this.tbxITuneCalC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbxITuneCalC.DelayedTextChanged += new System.EventHandler(this.ExtendedTextBoxDelayedTextChanged);
            // 
            // btnStartMagCalibration
            // 
            this.btnStartMagCalibration.Location = new System.Drawing.Point(11, 57);
            this.btnStartMagCalibration.Name = "btnStartMagCalibration";
            this.btnStartMagCalibration.Size = new System.Drawing.Size(419, 23);
            this.btnStartMagCalibration.TabIndex = 25;
            this.btnStartMagCalibration.Text = "Start Calibration";
            this.btnStartMagCalibration.UseVisualStyleBackColor = true;
            this.btnStartMagCalibration.Click += new System.EventHandler(this.btnStartMagCalibration_Click);
            // 
            // tbxITuneCalB
            // 
            this.tbxITuneCalB.DelayedTextChangedTimeout = 4000;
            this.tbxITuneCalB.Enabled = false;
            this.tbxITuneCalB.LinkedParameter = "USER_STATE";
            this.tbxITuneCalB.Location = new System.Drawing.Point(212, 166);
            this.tbxITuneCalB.Name = "tbxITuneCalB";
            this.tbxITuneCalB.ReadOnly = true;
            this.tbxITuneCalB.SecondaryLinkedParameter = "USER_STATE";
            this.tbxITuneCalB.Size = new System.Drawing.Size(74, 22);
            this.tbxITuneCalB.TabIndex = 30;
            this.tbxITuneCalB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbxITuneCalB.DelayedTextChanged += new System.EventHandler(this.ExtendedTextBoxDelayedTextChanged);
            // 
            // tbxITuneCalA
            // 
            this.tbxITuneCalA.DelayedTextChangedTimeout = 4000;
            this.tbxITuneCalA.Enabled = false;
            this.tbxITuneCalA.LinkedParameter = "USER_STATE";
            this.tbxITuneCalA.Location = new System.Drawing.Point(212, 138);
            this.tbxITuneCalA.Name = "tbxITuneCalA";
            this.tbxITuneCalA.ReadOnly = true;
            this.tbxITuneCalA.SecondaryLinkedParameter = "USER_STATE";
            this.tbxITuneCalA.Size = new System.Drawing.Size(74, 22);
            this.tbxITuneCalA.TabIndex = 29;
            this.tbxITuneCalA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbxITuneCalA.DelayedTextChanged += new System.EventHandler(this.ExtendedTextBoxDelayedTextChanged);
            // 
            // tbxILineCalC
            // 
            this.tbxILineCalC.DelayedTextChangedTimeout = 4000;
            this.tbxILineCalC.LinkedParameter = "USER_STATE";
            this.tbxILineCalC.Location = new System.Drawing.Point(48, 193);
            this.tbxILineCalC.Name = "tbxILineCalC";
            this.tbxILineCalC.ReadOnly = true;
            this.tbxILineCalC.SecondaryLinkedParameter = "USER_STATE";
            this.tbxILineCalC.Size = new System.Drawing.Size(74, 22);
            this.tbxILineCalC.TabIndex = 28;
            this.tbxILineCalC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbxILineCalC.DelayedTextChanged += new System.EventHandler(this.ExtendedTextBoxDelayedTextChanged);
            // 
            // tbxILineCalB
            // 
            this.tbxILineCalB.DelayedTextChangedTimeout = 4000;
            this.tbxILineCalB.LinkedParameter = "USER_STATE";
            this.tbxILineCalB.Location = new System.Drawing.Point(48, 166);
            this.tbxILineCalB.Name = "tbxILineCalB";
            this.tbxILineCalB.ReadOnly = true;
            this.tbxILineCalB.SecondaryLinkedParameter = "USER_STATE";
            this.tbxILineCalB.Size = new System.Drawing.Size(74, 22);
            this.tbxILineCalB.TabIndex = 27;
            this.tbxILineCalB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbxILineCalB.DelayedTextChanged += new System.EventHandler(this.ExtendedTextBoxDelayedTextChanged);
            // 
            // tbxILineCalA
            // 
            this.tbxILineCalA.DelayedTextChangedTimeout = 4000;
            this.tbxILineCalA.LinkedParameter = "USER_STATE";
            this.tbxILineCalA.Location = new System.Drawing.Point(48, 138);
            this.tbxILineCalA.Name = "tbxILineCalA";
            this.tbxILineCalA.ReadOnly = true;
            this.tbxILineCalA.SecondaryLinkedParameter = "USER_STATE";
            this.tbxILineCalA.Size = new System.Drawing.Size(74, 22);
            this.tbxILineCalA.TabIndex = 26;
            this.tbxILineCalA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbxILineCalA.DelayedTextChanged += new System.EventHandler(this.ExtendedTextBoxDelayedTextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 141);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "A:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(221, 114);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(51, 13);
            this.label18.TabIndex = 20;
            this.label18.Text = "ITuneCal";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(20, 169);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(17, 13);
            this.label19.TabIndex = 6;
            this.label19.Text = "B:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(20, 196);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(17, 13);
            this.label20.TabIndex = 7;
            this.label20.Text = "C:";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(59, 114);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(47, 13);
            this.label28.TabIndex = 13;
            this.label28.Text = "ILineCal";
            // 
            // gbxCalibrationAdjustments
            // 
            this.gbxCalibrationAdjustments.Controls.Add(this.lblPresentVTHDAdjust);
            this.gbxCalibrationAdjustments.Controls.Add(this.lblPresentITHDAdjust);
            this.gbxCalibrationAdjustments.Controls.Add(this.lblPresentControlMode);
            this.gbxCalibrationAdjustments.Controls.Add(this.label30);
            this.gbxCalibrationAdjustments.Controls.Add(this.label32);
            this.gbxCalibrationAdjustments.Controls.Add(this.label33);
            this.gbxCalibrationAdjustments.Controls.Add(this.label35);
            this.gbxCalibrationAdjustments.Controls.Add(this.label36);
            this.gbxCalibrationAdjustments.Controls.Add(this.label37);
            this.gbxCalibrationAdjustments.Controls.Add(this.label38);
            this.gbxCalibrationAdjustments.Enabled = false;
            this.gbxCalibrationAdjustments.Location = new System.Drawing.Point(8, 1110);
            this.gbxCalibrationAdjustments.Name = "gbxCalibrationAdjustments";
            this.gbxCalibrationAdjustments.Size = new System.Drawing.Size(441, 135);
            this.gbxCalibrationAdjustments.TabIndex = 117;
            this.gbxCalibrationAdjustments.TabStop = false;
            this.gbxCalibrationAdjustments.Text = "Step 6 - Calibration Adjustments";
            // 
            // lblPresentVTHDAdjust
            // 
            this.lblPresentVTHDAdjust.AutoSize = true;
            this.lblPresentVTHDAdjust.Location = new System.Drawing.Point(127, 102);
            this.lblPresentVTHDAdjust.Name = "lblPresentVTHDAdjust";
            this.lblPresentVTHDAdjust.Size = new System.Drawing.Size(23, 13);
            this.lblPresentVTHDAdjust.TabIndex = 78;
            this.lblPresentVTHDAdjust.Text = "- %";
            // 
            // lblPresentITHDAdjust
            // 
            this.lblPresentITHDAdjust.AutoSize = true;
            this.lblPresentITHDAdjust.Location = new System.Drawing.Point(127, 73);
            this.lblPresentITHDAdjust.Name = "lblPresentITHDAdjust";
            this.lblPresentITHDAdjust.Size = new System.Drawing.Size(23, 13);
            this.lblPresentITHDAdjust.TabIndex = 77;
            this.lblPresentITHDAdjust.Text = "- %";
            // 
            // lblPresentControlMode
            // 
            this.lblPresentControlMode.AutoSize = true;
            this.lblPresentControlMode.Location = new System.Drawing.Point(130, 48);
            this.lblPresentControlMode.Name = "lblPresentControlMode";
            this.lblPresentControlMode.Size = new System.Drawing.Size(11, 13);
            this.lblPresentControlMode.TabIndex = 31;
            this.lblPresentControlMode.Text = "-";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(11, 48);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(61, 13);
            this.label30.TabIndex = 69;
            this.label30.Text = "Ctrl Mode:";
            // 
            // label32
            // 
            this.label32.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label32.Location = new System.Drawing.Point(119, 19);
            this.label32.MaximumSize = new System.Drawing.Size(2, 1000);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(2, 110);
            this.label32.TabIndex = 70;
            // 
            // label33
            // 
            this.label33.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label33.Location = new System.Drawing.Point(9, 38);
            this.label33.MaximumSize = new System.Drawing.Size(1000, 2);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(262, 2);
            this.label33.TabIndex = 70;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(125, 19);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(76, 13);
            this.label35.TabIndex = 70;
            this.label35.Text = "Present Value";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(18, 19);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(58, 13);
            this.label36.TabIndex = 69;
            this.label36.Text = "Parameter";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(15, 71);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(54, 13);
            this.label37.TabIndex = 44;
            this.label37.Text = "iTHD Adj:";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(15, 96);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(56, 13);
            this.label38.TabIndex = 30;
            this.label38.Text = "vTHD Adj:";
            // 
            // gbxWriteFlash
            // 
            this.gbxWriteFlash.AutoSize = true;
            this.gbxWriteFlash.Controls.Add(this.btnWriteFlash);
            this.gbxWriteFlash.Controls.Add(this.labelParamState);
            this.gbxWriteFlash.Enabled = false;
            this.gbxWriteFlash.Location = new System.Drawing.Point(7, 1261);
            this.gbxWriteFlash.Name = "gbxWriteFlash";
            this.gbxWriteFlash.Size = new System.Drawing.Size(442, 69);
            this.gbxWriteFlash.TabIndex = 118;
            this.gbxWriteFlash.TabStop = false;
            this.gbxWriteFlash.Text = "Step 7 - Save Calibration Data To PQconnect";
            // 
            // btnWriteFlash
            // 
            this.btnWriteFlash.Location = new System.Drawing.Point(232, 20);
            this.btnWriteFlash.Name = "btnWriteFlash";
            this.btnWriteFlash.Size = new System.Drawing.Size(200, 24);
            this.btnWriteFlash.TabIndex = 34;
            this.btnWriteFlash.Text = "Save Calibration Data";
            this.btnWriteFlash.UseVisualStyleBackColor = true;
            this.btnWriteFlash.Click += new System.EventHandler(this.btnWriteFlash_Click);
            // 
            // labelParamState
            // 
            this.labelParamState.AutoSize = true;
            this.labelParamState.Location = new System.Drawing.Point(15, 24);
            this.labelParamState.Name = "labelParamState";
            this.labelParamState.Size = new System.Drawing.Size(41, 13);
            this.labelParamState.TabIndex = 3;
            this.labelParamState.Text = "Param:";
            // 
            // gbxRecheckRegisterUnit
            // 
            this.gbxRecheckRegisterUnit.AutoSize = true;
            this.gbxRecheckRegisterUnit.Controls.Add(this.label39);
            this.gbxRecheckRegisterUnit.Controls.Add(this.btnResetPQconnect);
            this.gbxRecheckRegisterUnit.Controls.Add(this.etbxSalesOrder);
            this.gbxRecheckRegisterUnit.Controls.Add(this.label6);
            this.gbxRecheckRegisterUnit.Enabled = false;
            this.gbxRecheckRegisterUnit.Location = new System.Drawing.Point(6, 1342);
            this.gbxRecheckRegisterUnit.Margin = new System.Windows.Forms.Padding(1);
            this.gbxRecheckRegisterUnit.Name = "gbxRecheckRegisterUnit";
            this.gbxRecheckRegisterUnit.Size = new System.Drawing.Size(443, 129);
            this.gbxRecheckRegisterUnit.TabIndex = 108;
            this.gbxRecheckRegisterUnit.TabStop = false;
            this.gbxRecheckRegisterUnit.Text = "Step 8 - Recheck Register Unit";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(6, 20);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(257, 13);
            this.label39.TabIndex = 112;
            this.label39.Text = "After Reset will confirm if Serial Number Matches\r\n";
            // 
            // btnResetPQconnect
            // 
            this.btnResetPQconnect.Location = new System.Drawing.Point(14, 81);
            this.btnResetPQconnect.Name = "btnResetPQconnect";
            this.btnResetPQconnect.Size = new System.Drawing.Size(419, 23);
            this.btnResetPQconnect.TabIndex = 110;
            this.btnResetPQconnect.Text = "Reset PQconnect";
            this.btnResetPQconnect.UseVisualStyleBackColor = true;
            this.btnResetPQconnect.Click += new System.EventHandler(this.btnResetPQconnect_Click);
            // 
            // etbxSalesOrder
            // 
            this.etbxSalesOrder.DelayedTextChangedTimeout = 4000;
            this.etbxSalesOrder.LinkedParameter = "USER_STATE";
            this.etbxSalesOrder.Location = new System.Drawing.Point(90, 42);
            this.etbxSalesOrder.MaxLength = 10;
            this.etbxSalesOrder.Name = "etbxSalesOrder";
            this.etbxSalesOrder.SecondaryLinkedParameter = "USER_STATE";
            this.etbxSalesOrder.Size = new System.Drawing.Size(215, 22);
            this.etbxSalesOrder.TabIndex = 111;
            this.etbxSalesOrder.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxOnlyIntegers_KeyPress);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 46);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 13);
            this.label6.TabIndex = 112;
            this.label6.Text = "Sales Order:";
            // 
            // gbxMeteringRecheck
            // 
            this.gbxMeteringRecheck.Controls.Add(this.btnMeteringRecheckCnt);
            this.gbxMeteringRecheck.Controls.Add(this.lblOpenMeteringCheckStatus);
            this.gbxMeteringRecheck.Controls.Add(this.lblCloseMeteringCheckStatus);
            this.gbxMeteringRecheck.Controls.Add(this.label63);
            this.gbxMeteringRecheck.Controls.Add(this.label60);
            this.gbxMeteringRecheck.Controls.Add(this.extendedTextBoxILineCRecheck);
            this.gbxMeteringRecheck.Controls.Add(this.extendedTextBoxILineBRecheck);
            this.gbxMeteringRecheck.Controls.Add(this.extendedTextBoxVLineCRecheck);
            this.gbxMeteringRecheck.Controls.Add(this.extendedTextBoxVLineBRecheck);
            this.gbxMeteringRecheck.Controls.Add(this.btnMeteringRecheck);
            this.gbxMeteringRecheck.Controls.Add(this.extendedTextBoxILineARecheck);
            this.gbxMeteringRecheck.Controls.Add(this.extendedTextBoxVLineARecheck);
            this.gbxMeteringRecheck.Controls.Add(this.labelILoadA);
            this.gbxMeteringRecheck.Controls.Add(this.labelILoadB);
            this.gbxMeteringRecheck.Controls.Add(this.labelILoadC);
            this.gbxMeteringRecheck.Controls.Add(this.labelITuneA);
            this.gbxMeteringRecheck.Controls.Add(this.labelITuneB);
            this.gbxMeteringRecheck.Controls.Add(this.labelITuneC);
            this.gbxMeteringRecheck.Controls.Add(this.labelILineA);
            this.gbxMeteringRecheck.Controls.Add(this.labelILineB);
            this.gbxMeteringRecheck.Controls.Add(this.labelILineC);
            this.gbxMeteringRecheck.Controls.Add(this.labelVLineA);
            this.gbxMeteringRecheck.Controls.Add(this.labelVLineB);
            this.gbxMeteringRecheck.Controls.Add(this.labelVLineC);
            this.gbxMeteringRecheck.Controls.Add(this.label49);
            this.gbxMeteringRecheck.Controls.Add(this.label50);
            this.gbxMeteringRecheck.Controls.Add(this.label51);
            this.gbxMeteringRecheck.Controls.Add(this.label52);
            this.gbxMeteringRecheck.Controls.Add(this.label53);
            this.gbxMeteringRecheck.Controls.Add(this.label54);
            this.gbxMeteringRecheck.Controls.Add(this.label55);
            this.gbxMeteringRecheck.Controls.Add(this.label56);
            this.gbxMeteringRecheck.Controls.Add(this.label57);
            this.gbxMeteringRecheck.Controls.Add(this.label58);
            this.gbxMeteringRecheck.Controls.Add(this.label59);
            this.gbxMeteringRecheck.Controls.Add(this.lblContactorState);
            this.gbxMeteringRecheck.Controls.Add(this.label42);
            this.gbxMeteringRecheck.Controls.Add(this.panel2);
            this.gbxMeteringRecheck.Controls.Add(this.labelPresentTestFrequency);
            this.gbxMeteringRecheck.Controls.Add(this.labelPresentTestVoltage);
            this.gbxMeteringRecheck.Controls.Add(this.label41);
            this.gbxMeteringRecheck.Controls.Add(this.label34);
            this.gbxMeteringRecheck.Enabled = false;
            this.gbxMeteringRecheck.Location = new System.Drawing.Point(6, 1481);
            this.gbxMeteringRecheck.Margin = new System.Windows.Forms.Padding(1);
            this.gbxMeteringRecheck.Name = "gbxMeteringRecheck";
            this.gbxMeteringRecheck.Size = new System.Drawing.Size(443, 476);
            this.gbxMeteringRecheck.TabIndex = 109;
            this.gbxMeteringRecheck.TabStop = false;
            this.gbxMeteringRecheck.Text = "Step 9 - Metering Recheck";
            // 
            // btnMeteringRecheckCnt
            // 
            this.btnMeteringRecheckCnt.Location = new System.Drawing.Point(6, 175);
            this.btnMeteringRecheckCnt.Name = "btnMeteringRecheckCnt";
            this.btnMeteringRecheckCnt.Size = new System.Drawing.Size(427, 23);
            this.btnMeteringRecheckCnt.TabIndex = 153;
            this.btnMeteringRecheckCnt.Text = "Set Contactor";
            this.btnMeteringRecheckCnt.UseVisualStyleBackColor = true;
            this.btnMeteringRecheckCnt.Click += new System.EventHandler(this.btnMeteringRecheckCnt_Click);
            // 
            // lblOpenMeteringCheckStatus
            // 
            this.lblOpenMeteringCheckStatus.AutoSize = true;
            this.lblOpenMeteringCheckStatus.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpenMeteringCheckStatus.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblOpenMeteringCheckStatus.Location = new System.Drawing.Point(127, 244);
            this.lblOpenMeteringCheckStatus.Name = "lblOpenMeteringCheckStatus";
            this.lblOpenMeteringCheckStatus.Size = new System.Drawing.Size(65, 13);
            this.lblOpenMeteringCheckStatus.TabIndex = 152;
            this.lblOpenMeteringCheckStatus.Text = "Incomplete";
            // 
            // lblCloseMeteringCheckStatus
            // 
            this.lblCloseMeteringCheckStatus.AutoSize = true;
            this.lblCloseMeteringCheckStatus.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCloseMeteringCheckStatus.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblCloseMeteringCheckStatus.Location = new System.Drawing.Point(128, 274);
            this.lblCloseMeteringCheckStatus.Name = "lblCloseMeteringCheckStatus";
            this.lblCloseMeteringCheckStatus.Size = new System.Drawing.Size(65, 13);
            this.lblCloseMeteringCheckStatus.TabIndex = 151;
            this.lblCloseMeteringCheckStatus.Text = "Incomplete";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(15, 273);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(92, 13);
            this.label63.TabIndex = 150;
            this.label63.Text = "Close Contactor:";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(14, 243);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(93, 13);
            this.label60.TabIndex = 148;
            this.label60.Text = "Open Contactor:";
            // 
            // extendedTextBoxILineCRecheck
            // 
            this.extendedTextBoxILineCRecheck.DelayedTextChangedTimeout = 4000;
            this.extendedTextBoxILineCRecheck.LinkedParameter = "USER_STATE";
            this.extendedTextBoxILineCRecheck.Location = new System.Drawing.Point(135, 389);
            this.extendedTextBoxILineCRecheck.Name = "extendedTextBoxILineCRecheck";
            this.extendedTextBoxILineCRecheck.ReadOnly = true;
            this.extendedTextBoxILineCRecheck.SecondaryLinkedParameter = "USER_STATE";
            this.extendedTextBoxILineCRecheck.Size = new System.Drawing.Size(54, 22);
            this.extendedTextBoxILineCRecheck.TabIndex = 131;
            // 
            // extendedTextBoxILineBRecheck
            // 
            this.extendedTextBoxILineBRecheck.DelayedTextChangedTimeout = 4000;
            this.extendedTextBoxILineBRecheck.LinkedParameter = "USER_STATE";
            this.extendedTextBoxILineBRecheck.Location = new System.Drawing.Point(135, 363);
            this.extendedTextBoxILineBRecheck.Name = "extendedTextBoxILineBRecheck";
            this.extendedTextBoxILineBRecheck.ReadOnly = true;
            this.extendedTextBoxILineBRecheck.SecondaryLinkedParameter = "USER_STATE";
            this.extendedTextBoxILineBRecheck.Size = new System.Drawing.Size(54, 22);
            this.extendedTextBoxILineBRecheck.TabIndex = 130;
            // 
            // extendedTextBoxVLineCRecheck
            // 
            this.extendedTextBoxVLineCRecheck.DelayedTextChangedTimeout = 4000;
            this.extendedTextBoxVLineCRecheck.LinkedParameter = "USER_STATE";
            this.extendedTextBoxVLineCRecheck.Location = new System.Drawing.Point(67, 389);
            this.extendedTextBoxVLineCRecheck.Name = "extendedTextBoxVLineCRecheck";
            this.extendedTextBoxVLineCRecheck.ReadOnly = true;
            this.extendedTextBoxVLineCRecheck.SecondaryLinkedParameter = "USER_STATE";
            this.extendedTextBoxVLineCRecheck.Size = new System.Drawing.Size(54, 22);
            this.extendedTextBoxVLineCRecheck.TabIndex = 128;
            // 
            // extendedTextBoxVLineBRecheck
            // 
            this.extendedTextBoxVLineBRecheck.DelayedTextChangedTimeout = 4000;
            this.extendedTextBoxVLineBRecheck.LinkedParameter = "USER_STATE";
            this.extendedTextBoxVLineBRecheck.Location = new System.Drawing.Point(67, 363);
            this.extendedTextBoxVLineBRecheck.Name = "extendedTextBoxVLineBRecheck";
            this.extendedTextBoxVLineBRecheck.ReadOnly = true;
            this.extendedTextBoxVLineBRecheck.SecondaryLinkedParameter = "USER_STATE";
            this.extendedTextBoxVLineBRecheck.Size = new System.Drawing.Size(54, 22);
            this.extendedTextBoxVLineBRecheck.TabIndex = 127;
            // 
            // btnMeteringRecheck
            // 
            this.btnMeteringRecheck.Enabled = false;
            this.btnMeteringRecheck.Location = new System.Drawing.Point(6, 431);
            this.btnMeteringRecheck.Name = "btnMeteringRecheck";
            this.btnMeteringRecheck.Size = new System.Drawing.Size(427, 29);
            this.btnMeteringRecheck.TabIndex = 117;
            this.btnMeteringRecheck.Text = "Check Metering Data";
            this.btnMeteringRecheck.UseVisualStyleBackColor = true;
            this.btnMeteringRecheck.Click += new System.EventHandler(this.btnMeteringRecheck_Click);
            // 
            // extendedTextBoxILineARecheck
            // 
            this.extendedTextBoxILineARecheck.DelayedTextChangedTimeout = 4000;
            this.extendedTextBoxILineARecheck.LinkedParameter = "USER_STATE";
            this.extendedTextBoxILineARecheck.Location = new System.Drawing.Point(135, 337);
            this.extendedTextBoxILineARecheck.Name = "extendedTextBoxILineARecheck";
            this.extendedTextBoxILineARecheck.ReadOnly = true;
            this.extendedTextBoxILineARecheck.SecondaryLinkedParameter = "USER_STATE";
            this.extendedTextBoxILineARecheck.Size = new System.Drawing.Size(54, 22);
            this.extendedTextBoxILineARecheck.TabIndex = 129;
            // 
            // extendedTextBoxVLineARecheck
            // 
            this.extendedTextBoxVLineARecheck.DelayedTextChangedTimeout = 4000;
            this.extendedTextBoxVLineARecheck.LinkedParameter = "USER_STATE";
            this.extendedTextBoxVLineARecheck.Location = new System.Drawing.Point(67, 337);
            this.extendedTextBoxVLineARecheck.Name = "extendedTextBoxVLineARecheck";
            this.extendedTextBoxVLineARecheck.ReadOnly = true;
            this.extendedTextBoxVLineARecheck.SecondaryLinkedParameter = "USER_STATE";
            this.extendedTextBoxVLineARecheck.Size = new System.Drawing.Size(54, 22);
            this.extendedTextBoxVLineARecheck.TabIndex = 126;
            // 
            // labelILoadA
            // 
            this.labelILoadA.AutoSize = true;
            this.labelILoadA.Location = new System.Drawing.Point(375, 344);
            this.labelILoadA.Name = "labelILoadA";
            this.labelILoadA.Size = new System.Drawing.Size(17, 13);
            this.labelILoadA.TabIndex = 145;
            this.labelILoadA.Text = "A:";
            // 
            // labelILoadB
            // 
            this.labelILoadB.AutoSize = true;
            this.labelILoadB.Location = new System.Drawing.Point(375, 370);
            this.labelILoadB.Name = "labelILoadB";
            this.labelILoadB.Size = new System.Drawing.Size(17, 13);
            this.labelILoadB.TabIndex = 146;
            this.labelILoadB.Text = "B:";
            // 
            // labelILoadC
            // 
            this.labelILoadC.AutoSize = true;
            this.labelILoadC.Location = new System.Drawing.Point(375, 396);
            this.labelILoadC.Name = "labelILoadC";
            this.labelILoadC.Size = new System.Drawing.Size(17, 13);
            this.labelILoadC.TabIndex = 147;
            this.labelILoadC.Text = "C:";
            // 
            // labelITuneA
            // 
            this.labelITuneA.AutoSize = true;
            this.labelITuneA.Location = new System.Drawing.Point(316, 344);
            this.labelITuneA.Name = "labelITuneA";
            this.labelITuneA.Size = new System.Drawing.Size(17, 13);
            this.labelITuneA.TabIndex = 142;
            this.labelITuneA.Text = "A:";
            // 
            // labelITuneB
            // 
            this.labelITuneB.AutoSize = true;
            this.labelITuneB.Location = new System.Drawing.Point(316, 370);
            this.labelITuneB.Name = "labelITuneB";
            this.labelITuneB.Size = new System.Drawing.Size(17, 13);
            this.labelITuneB.TabIndex = 143;
            this.labelITuneB.Text = "B:";
            // 
            // labelITuneC
            // 
            this.labelITuneC.AutoSize = true;
            this.labelITuneC.Location = new System.Drawing.Point(316, 396);
            this.labelITuneC.Name = "labelITuneC";
            this.labelITuneC.Size = new System.Drawing.Size(17, 13);
            this.labelITuneC.TabIndex = 144;
            this.labelITuneC.Text = "C:";
            // 
            // labelILineA
            // 
            this.labelILineA.AutoSize = true;
            this.labelILineA.Location = new System.Drawing.Point(263, 344);
            this.labelILineA.Name = "labelILineA";
            this.labelILineA.Size = new System.Drawing.Size(17, 13);
            this.labelILineA.TabIndex = 139;
            this.labelILineA.Text = "A:";
            // 
            // labelILineB
            // 
            this.labelILineB.AutoSize = true;
            this.labelILineB.Location = new System.Drawing.Point(263, 370);
            this.labelILineB.Name = "labelILineB";
            this.labelILineB.Size = new System.Drawing.Size(17, 13);
            this.labelILineB.TabIndex = 140;
            this.labelILineB.Text = "B:";
            // 
            // labelILineC
            // 
            this.labelILineC.AutoSize = true;
            this.labelILineC.Location = new System.Drawing.Point(263, 396);
            this.labelILineC.Name = "labelILineC";
            this.labelILineC.Size = new System.Drawing.Size(17, 13);
            this.labelILineC.TabIndex = 141;
            this.labelILineC.Text = "C:";
            // 
            // labelVLineA
            // 
            this.labelVLineA.AutoSize = true;
            this.labelVLineA.Location = new System.Drawing.Point(209, 344);
            this.labelVLineA.Name = "labelVLineA";
            this.labelVLineA.Size = new System.Drawing.Size(17, 13);
            this.labelVLineA.TabIndex = 136;
            this.labelVLineA.Text = "A:";
            // 
            // labelVLineB
            // 
            this.labelVLineB.AutoSize = true;
            this.labelVLineB.Location = new System.Drawing.Point(209, 370);
            this.labelVLineB.Name = "labelVLineB";
            this.labelVLineB.Size = new System.Drawing.Size(17, 13);
            this.labelVLineB.TabIndex = 137;
            this.labelVLineB.Text = "B:";
            // 
            // labelVLineC
            // 
            this.labelVLineC.AutoSize = true;
            this.labelVLineC.Location = new System.Drawing.Point(209, 396);
            this.labelVLineC.Name = "labelVLineC";
            this.labelVLineC.Size = new System.Drawing.Size(17, 13);
            this.labelVLineC.TabIndex = 138;
            this.labelVLineC.Text = "C:";
            // 
            // label49
            // 
            this.label49.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label49.Location = new System.Drawing.Point(35, 324);
            this.label49.MaximumSize = new System.Drawing.Size(1000, 2);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(375, 2);
            this.label49.TabIndex = 132;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(215, 307);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(35, 13);
            this.label50.TabIndex = 135;
            this.label50.Text = "VLine";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(371, 307);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(35, 13);
            this.label51.TabIndex = 134;
            this.label51.Text = "ILoad";
            // 
            // label52
            // 
            this.label52.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label52.Location = new System.Drawing.Point(194, 306);
            this.label52.MaximumSize = new System.Drawing.Size(2, 1000);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(2, 118);
            this.label52.TabIndex = 133;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(318, 307);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(35, 13);
            this.label53.TabIndex = 125;
            this.label53.Text = "ITune";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(71, 307);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(35, 13);
            this.label54.TabIndex = 124;
            this.label54.Text = "VLine";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(39, 340);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(17, 13);
            this.label55.TabIndex = 119;
            this.label55.Text = "A:";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(265, 307);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(31, 13);
            this.label56.TabIndex = 123;
            this.label56.Text = "ILine";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(39, 366);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(17, 13);
            this.label57.TabIndex = 120;
            this.label57.Text = "B:";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(39, 392);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(17, 13);
            this.label58.TabIndex = 121;
            this.label58.Text = "C:";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(141, 307);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(31, 13);
            this.label59.TabIndex = 122;
            this.label59.Text = "ILine";
            // 
            // lblContactorState
            // 
            this.lblContactorState.AutoSize = true;
            this.lblContactorState.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContactorState.Location = new System.Drawing.Point(181, 213);
            this.lblContactorState.Name = "lblContactorState";
            this.lblContactorState.Size = new System.Drawing.Size(35, 13);
            this.lblContactorState.TabIndex = 110;
            this.lblContactorState.Text = "Open";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(14, 213);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(135, 13);
            this.label42.TabIndex = 118;
            this.label42.Text = "Contactor Recheck State:";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.richTextBox1);
            this.panel2.Location = new System.Drawing.Point(9, 44);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(409, 115);
            this.panel2.TabIndex = 114;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(204)))));
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(14, 115);
            this.panel3.TabIndex = 115;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(249)))));
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Cursor = System.Windows.Forms.Cursors.No;
            this.richTextBox1.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox1.Location = new System.Drawing.Point(14, 0);
            this.richTextBox1.Margin = new System.Windows.Forms.Padding(0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBox1.Size = new System.Drawing.Size(395, 115);
            this.richTextBox1.TabIndex = 110;
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
            // 
            // labelPresentTestFrequency
            // 
            this.labelPresentTestFrequency.AutoSize = true;
            this.labelPresentTestFrequency.Location = new System.Drawing.Point(368, 23);
            this.labelPresentTestFrequency.Name = "labelPresentTestFrequency";
            this.labelPresentTestFrequency.Size = new System.Drawing.Size(50, 13);
            this.labelPresentTestFrequency.TabIndex = 113;
            this.labelPresentTestFrequency.Text = "60.0   Hz";
            // 
            // labelPresentTestVoltage
            // 
            this.labelPresentTestVoltage.AutoSize = true;
            this.labelPresentTestVoltage.Location = new System.Drawing.Point(85, 23);
            this.labelPresentTestVoltage.Name = "labelPresentTestVoltage";
            this.labelPresentTestVoltage.Size = new System.Drawing.Size(62, 13);
            this.labelPresentTestVoltage.TabIndex = 112;
            this.labelPresentTestVoltage.Text = "480.0 Vrms";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(8, 23);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(71, 13);
            this.label41.TabIndex = 110;
            this.label41.Text = "Test Voltage:";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(277, 23);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(85, 13);
            this.label34.TabIndex = 111;
            this.label34.Text = "Test Frequency:";
            // 
            // gbxDumpParameters
            // 
            this.gbxDumpParameters.Controls.Add(this.lblLogFilePath);
            this.gbxDumpParameters.Controls.Add(this.label43);
            this.gbxDumpParameters.Controls.Add(this.label3);
            this.gbxDumpParameters.Controls.Add(this.cbxSaveLocally);
            this.gbxDumpParameters.Controls.Add(this.lblLogFile);
            this.gbxDumpParameters.Controls.Add(this.btnDumpData);
            this.gbxDumpParameters.Enabled = false;
            this.gbxDumpParameters.Location = new System.Drawing.Point(6, 2086);
            this.gbxDumpParameters.Name = "gbxDumpParameters";
            this.gbxDumpParameters.Size = new System.Drawing.Size(446, 143);
            this.gbxDumpParameters.TabIndex = 110;
            this.gbxDumpParameters.TabStop = false;
            this.gbxDumpParameters.Text = "Step 11 - Dump Calibration Log To EVDARIA Network";
            // 
            // lblLogFilePath
            // 
            this.lblLogFilePath.BackColor = System.Drawing.Color.White;
            this.lblLogFilePath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblLogFilePath.Cursor = System.Windows.Forms.Cursors.No;
            this.lblLogFilePath.Font = new System.Drawing.Font("Segoe UI Semibold", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogFilePath.Location = new System.Drawing.Point(42, 66);
            this.lblLogFilePath.Margin = new System.Windows.Forms.Padding(0);
            this.lblLogFilePath.Name = "lblLogFilePath";
            this.lblLogFilePath.ReadOnly = true;
            this.lblLogFilePath.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.lblLogFilePath.Size = new System.Drawing.Size(395, 39);
            this.lblLogFilePath.TabIndex = 111;
            this.lblLogFilePath.Text = "NA";
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(7, 46);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(28, 13);
            this.label43.TabIndex = 56;
            this.label43.Text = "File:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 55;
            this.label3.Text = "Path:";
            // 
            // cbxSaveLocally
            // 
            this.cbxSaveLocally.AutoSize = true;
            this.cbxSaveLocally.Checked = true;
            this.cbxSaveLocally.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxSaveLocally.Location = new System.Drawing.Point(11, 21);
            this.cbxSaveLocally.Name = "cbxSaveLocally";
            this.cbxSaveLocally.Size = new System.Drawing.Size(86, 17);
            this.cbxSaveLocally.TabIndex = 54;
            this.cbxSaveLocally.Text = "Save Locally";
            this.cbxSaveLocally.UseVisualStyleBackColor = true;
            this.cbxSaveLocally.Visible = false;
            // 
            // lblLogFile
            // 
            this.lblLogFile.Location = new System.Drawing.Point(41, 46);
            this.lblLogFile.Name = "lblLogFile";
            this.lblLogFile.Size = new System.Drawing.Size(387, 19);
            this.lblLogFile.TabIndex = 7;
            this.lblLogFile.Text = "NA";
            // 
            // btnDumpData
            // 
            this.btnDumpData.Location = new System.Drawing.Point(9, 104);
            this.btnDumpData.Name = "btnDumpData";
            this.btnDumpData.Size = new System.Drawing.Size(424, 29);
            this.btnDumpData.TabIndex = 53;
            this.btnDumpData.Text = "Save log file";
            this.btnDumpData.UseVisualStyleBackColor = true;
            this.btnDumpData.Click += new System.EventHandler(this.btnDumpData_Click);
            // 
            // pnlTables
            // 
            this.pnlTables.AutoSize = true;
            this.pnlTables.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlTables.Controls.Add(this.gbxCalibrationStatus);
            this.pnlTables.Controls.Add(this.gbxScalarValues);
            this.pnlTables.Controls.Add(this.gbxRatingTable);
            this.pnlTables.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTables.Location = new System.Drawing.Point(467, 3);
            this.pnlTables.Name = "pnlTables";
            this.pnlTables.Size = new System.Drawing.Size(493, 2267);
            this.pnlTables.TabIndex = 124;
            // 
            // gbxCalibrationStatus
            // 
            this.gbxCalibrationStatus.Controls.Add(this.lblCalibrationStatus);
            this.gbxCalibrationStatus.Location = new System.Drawing.Point(10, 5);
            this.gbxCalibrationStatus.MaximumSize = new System.Drawing.Size(483, 214);
            this.gbxCalibrationStatus.Name = "gbxCalibrationStatus";
            this.gbxCalibrationStatus.Size = new System.Drawing.Size(480, 86);
            this.gbxCalibrationStatus.TabIndex = 124;
            this.gbxCalibrationStatus.TabStop = false;
            this.gbxCalibrationStatus.Text = "Cakibration Status";
            // 
            // lblCalibrationStatus
            // 
            this.lblCalibrationStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.lblCalibrationStatus.BackColor = System.Drawing.Color.Gold;
            this.lblCalibrationStatus.Enabled = false;
            this.lblCalibrationStatus.Font = new System.Drawing.Font("Segoe UI", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCalibrationStatus.ForeColor = System.Drawing.Color.Black;
            this.lblCalibrationStatus.Location = new System.Drawing.Point(7, 26);
            this.lblCalibrationStatus.Margin = new System.Windows.Forms.Padding(4);
            this.lblCalibrationStatus.Name = "lblCalibrationStatus";
            this.lblCalibrationStatus.Size = new System.Drawing.Size(464, 47);
            this.lblCalibrationStatus.TabIndex = 22;
            this.lblCalibrationStatus.Text = "In Progress - Complete Step 1";
            this.lblCalibrationStatus.UseVisualStyleBackColor = false;
            // 
            // gbxScalarValues
            // 
            this.gbxScalarValues.Controls.Add(this.dataGridViewMags);
            this.gbxScalarValues.Location = new System.Drawing.Point(4, 97);
            this.gbxScalarValues.MaximumSize = new System.Drawing.Size(483, 214);
            this.gbxScalarValues.MinimumSize = new System.Drawing.Size(483, 214);
            this.gbxScalarValues.Name = "gbxScalarValues";
            this.gbxScalarValues.Size = new System.Drawing.Size(483, 214);
            this.gbxScalarValues.TabIndex = 123;
            this.gbxScalarValues.TabStop = false;
            this.gbxScalarValues.Text = "Filter Calibration Data";
            // 
            // dataGridViewMags
            // 
            this.dataGridViewMags.AllowUserToAddRows = false;
            this.dataGridViewMags.AllowUserToDeleteRows = false;
            this.dataGridViewMags.AllowUserToResizeColumns = false;
            this.dataGridViewMags.AllowUserToResizeRows = false;
            this.dataGridViewMags.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMags.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ModbusAddress,
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5});
            this.dataGridViewMags.Location = new System.Drawing.Point(3, 16);
            this.dataGridViewMags.Name = "dataGridViewMags";
            this.dataGridViewMags.RowHeadersVisible = false;
            this.dataGridViewMags.RowHeadersWidth = 51;
            this.dataGridViewMags.Size = new System.Drawing.Size(474, 192);
            this.dataGridViewMags.TabIndex = 5;
            // 
            // ModbusAddress
            // 
            this.ModbusAddress.HeaderText = "Parameter Address";
            this.ModbusAddress.MinimumWidth = 6;
            this.ModbusAddress.Name = "ModbusAddress";
            this.ModbusAddress.ReadOnly = true;
            this.ModbusAddress.ToolTipText = "Address location of parameter being referenced";
            this.ModbusAddress.Width = 70;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.HeaderText = "Parameter Name";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 80;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn2.HeaderText = "Current Value";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 80;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn3.HeaderText = "Reference Current Value";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.ToolTipText = "Scalar reference value measured from PicoScope";
            this.dataGridViewTextBoxColumn3.Width = 80;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn4.HeaderText = "Measured Current Value";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 80;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn5.HeaderText = "Cal Completed?";
            this.dataGridViewTextBoxColumn5.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // gbxRatingTable
            // 
            this.gbxRatingTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.gbxRatingTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbxRatingTable.Controls.Add(this.dgvRatingTable);
            this.gbxRatingTable.Location = new System.Drawing.Point(4, 321);
            this.gbxRatingTable.Name = "gbxRatingTable";
            this.gbxRatingTable.Size = new System.Drawing.Size(486, 1421);
            this.gbxRatingTable.TabIndex = 122;
            this.gbxRatingTable.TabStop = false;
            this.gbxRatingTable.Text = "Filter Programming Data";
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
            this.Current,
            this.clmNew});
            this.dgvRatingTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRatingTable.Location = new System.Drawing.Point(3, 18);
            this.dgvRatingTable.Name = "dgvRatingTable";
            this.dgvRatingTable.ReadOnly = true;
            this.dgvRatingTable.RowHeadersWidth = 51;
            this.dgvRatingTable.Size = new System.Drawing.Size(480, 1400);
            this.dgvRatingTable.TabIndex = 5;
            // 
            // clmAddress
            // 
            this.clmAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmAddress.HeaderText = "Address";
            this.clmAddress.MinimumWidth = 6;
            this.clmAddress.Name = "clmAddress";
            this.clmAddress.ReadOnly = true;
            this.clmAddress.Width = 73;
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
            this.clmDefault.ReadOnly = true;
            this.clmDefault.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmDefault.Width = 70;
            // 
            // Current
            // 
            this.Current.HeaderText = "Current";
            this.Current.MinimumWidth = 6;
            this.Current.Name = "Current";
            this.Current.ReadOnly = true;
            this.Current.Width = 55;
            // 
            // clmNew
            // 
            this.clmNew.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.clmNew.HeaderText = "New";
            this.clmNew.MinimumWidth = 6;
            this.clmNew.Name = "clmNew";
            this.clmNew.ReadOnly = true;
            this.clmNew.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmNew.Width = 55;
            // 
            // Logger
            // 
            this.Logger.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Logger.Dock = System.Windows.Forms.DockStyle.Left;
            this.Logger.Location = new System.Drawing.Point(967, 4);
            this.Logger.Margin = new System.Windows.Forms.Padding(4);
            this.Logger.Name = "Logger";
            this.Logger.Size = new System.Drawing.Size(418, 2265);
            this.Logger.TabIndex = 127;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // FactoryCalibrationStepsScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FactoryCalibrationStepsScreen";
            this.Size = new System.Drawing.Size(1402, 879);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.pnlPhase1Steps.ResumeLayout(false);
            this.pnlPhase1Steps.PerformLayout();
            this.gbxFaultTest.ResumeLayout(false);
            this.gbxFaultTest.PerformLayout();
            this.gbxConnectComs.ResumeLayout(false);
            this.gbxConnectComs.PerformLayout();
            this.gbxClearUnitCalData.ResumeLayout(false);
            this.gbxClearUnitCalData.PerformLayout();
            this.gbxRegisterUnit.ResumeLayout(false);
            this.gbxRegisterUnit.PerformLayout();
            this.gbxFilterInfo.ResumeLayout(false);
            this.gbxFilterInfo.PerformLayout();
            this.gbxCalibrate.ResumeLayout(false);
            this.gbxCalibrate.PerformLayout();
            this.gbxCalibrationAdjustments.ResumeLayout(false);
            this.gbxCalibrationAdjustments.PerformLayout();
            this.gbxWriteFlash.ResumeLayout(false);
            this.gbxWriteFlash.PerformLayout();
            this.gbxRecheckRegisterUnit.ResumeLayout(false);
            this.gbxRecheckRegisterUnit.PerformLayout();
            this.gbxMeteringRecheck.ResumeLayout(false);
            this.gbxMeteringRecheck.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.gbxDumpParameters.ResumeLayout(false);
            this.gbxDumpParameters.PerformLayout();
            this.pnlTables.ResumeLayout(false);
            this.gbxCalibrationStatus.ResumeLayout(false);
            this.gbxScalarValues.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMags)).EndInit();
            this.gbxRatingTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRatingTable)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel pnlPhase1Steps;
        private System.Windows.Forms.GroupBox gbxClearUnitCalData;
        private ExtendedTextBox tbxTesterInitials;
        private System.Windows.Forms.Label labelParam;
        private System.Windows.Forms.Label lblTester;
        private System.Windows.Forms.Button btnStartUnitCal;
        private System.Windows.Forms.GroupBox gbxRegisterUnit;
        private ExtendedTextBox tbxUnitNumber;
        private ExtendedTextBox tbxSalesOrderNumber;
        private ExtendedTextBox tbxSerialNumber;
        private System.Windows.Forms.Label lblSalesOrder;
        private System.Windows.Forms.Label lblSalesOrderText;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblSerialNumber;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblSerialNumberText;
        private System.Windows.Forms.GroupBox gbxFilterInfo;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label lblRatedHpUnits;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label lblRatedHp;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblRatedFreq;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label lblRatedVolts;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblRatedType;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.GroupBox gbxCalibrate;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label lblCalTimer;
        private ExtendedTextBox tbxITuneCalC;
        private System.Windows.Forms.Button btnStartMagCalibration;
        private ExtendedTextBox tbxITuneCalB;
        private ExtendedTextBox tbxITuneCalA;
        private System.Windows.Forms.CheckBox chbxCalCurrents;
        private ExtendedTextBox tbxILineCalC;
        private ExtendedTextBox tbxILineCalB;
        private ExtendedTextBox tbxILineCalA;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelPresentSystemState;
        private System.Windows.Forms.Label lblRatedCurrent;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblRatedKvar;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox gbxCalibrationAdjustments;
        private System.Windows.Forms.Label lblPresentVTHDAdjust;
        private System.Windows.Forms.Label lblPresentITHDAdjust;
        private System.Windows.Forms.Label lblPresentControlMode;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.GroupBox gbxWriteFlash;
        private System.Windows.Forms.Button btnWriteFlash;
        private System.Windows.Forms.Label labelParamState;
        private System.Windows.Forms.GroupBox gbxRecheckRegisterUnit;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Button btnResetPQconnect;
        private ExtendedTextBox etbxSalesOrder;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox gbxMeteringRecheck;
        private System.Windows.Forms.Label lblContactorState;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Button btnMeteringRecheck;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Label labelPresentTestFrequency;
        private System.Windows.Forms.Label labelPresentTestVoltage;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.GroupBox gbxDumpParameters;
        private System.Windows.Forms.CheckBox cbxSaveLocally;
        private System.Windows.Forms.Button btnDumpData;
        private System.Windows.Forms.GroupBox gbxRatingTable;
        private System.Windows.Forms.DataGridView dgvRatingTable;
        private System.Windows.Forms.Panel pnlTables;
        private System.Windows.Forms.GroupBox gbxScalarValues;
        private System.Windows.Forms.DataGridView dataGridViewMags;
        private System.Windows.Forms.DataGridViewTextBoxColumn ModbusAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblTuneThermalSwitch;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblLineThermalSwitch;
        private Log Logger;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label lblPresentCT;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label lblHighTHVD;
        private System.Windows.Forms.Label lblTo5;
        private System.Windows.Forms.Label lblPresentCTRatio;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.ComboBox cbxCTRatio;
        private System.Windows.Forms.Label lblCTNote;
        private System.Windows.Forms.Label lblCustomSheet;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDefault;
        private System.Windows.Forms.DataGridViewTextBoxColumn Current;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmNew;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label lblLogFile;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.RichTextBox lblLogFilePath;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private ExtendedTextBox extendedTextBoxILineCRecheck;
        private ExtendedTextBox extendedTextBoxILineBRecheck;
        private ExtendedTextBox extendedTextBoxVLineCRecheck;
        private ExtendedTextBox extendedTextBoxVLineBRecheck;
        private ExtendedTextBox extendedTextBoxILineARecheck;
        private ExtendedTextBox extendedTextBoxVLineARecheck;
        private System.Windows.Forms.Label labelILoadA;
        private System.Windows.Forms.Label labelILoadB;
        private System.Windows.Forms.Label labelILoadC;
        private System.Windows.Forms.Label labelITuneA;
        private System.Windows.Forms.Label labelITuneB;
        private System.Windows.Forms.Label labelITuneC;
        private System.Windows.Forms.Label labelILineA;
        private System.Windows.Forms.Label labelILineB;
        private System.Windows.Forms.Label labelILineC;
        private System.Windows.Forms.Label labelVLineA;
        private System.Windows.Forms.Label labelVLineB;
        private System.Windows.Forms.Label labelVLineC;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label lblCloseMeteringCheckStatus;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label lblOpenMeteringCheckStatus;
        private System.Windows.Forms.Button btnMeteringRecheckCnt;
        private System.Windows.Forms.Button btnWriteScopeData;
        private System.Windows.Forms.Button btnValidateID;
        private System.Windows.Forms.Button btnRegisterUnit;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.GroupBox gbxConnectComs;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblFilterPartNumber;
        private System.Windows.Forms.Label lblParam;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label40;
        private ExtendedTextBox tbxFilterPartNumber;
        private System.Windows.Forms.GroupBox gbxFaultTest;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Button btnRunFaultTest;
        private System.Windows.Forms.Button btnAllowText;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.GroupBox gbxCalibrationStatus;
        private System.Windows.Forms.Button lblCalibrationStatus;
    }
}
