namespace PassiveControllerInterface
{
    partial class DebugWaveform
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint1 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint2 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint3 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(0D, 0D);
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.Title title3 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DebugWaveform));
            this.chartLoadDXWaveform = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.comboBoxWaveformChannel = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.bwRefresher = new System.ComponentModel.BackgroundWorker();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelTrace1 = new System.Windows.Forms.Label();
            this.labelTrace2 = new System.Windows.Forms.Label();
            this.labelTrace3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelReminder = new System.Windows.Forms.Label();
            this.labelPresentSystemState = new System.Windows.Forms.Label();
            this.buttonReset = new System.Windows.Forms.Button();
            this.buttonForceClose = new System.Windows.Forms.Button();
            this.buttonForceOpen = new System.Windows.Forms.Button();
            this.buttonAutoLoad = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labelControlMode = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.buttonRestoreFaults = new System.Windows.Forms.Button();
            this.buttonDisableFaults = new System.Windows.Forms.Button();
            this.labelPresentStatusMask = new System.Windows.Forms.Label();
            this.labelStoredStatusMask = new System.Windows.Forms.Label();
            this.labelParamState = new System.Windows.Forms.Label();
            this.buttonDebugForceClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.chartLoadDXWaveform)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // chartLoadDXWaveform
            // 
            chartArea1.Name = "ChartArea1";
            this.chartLoadDXWaveform.ChartAreas.Add(chartArea1);
            this.chartLoadDXWaveform.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartLoadDXWaveform.ImeMode = System.Windows.Forms.ImeMode.Off;
            legend1.Name = "Legend1";
            this.chartLoadDXWaveform.Legends.Add(legend1);
            this.chartLoadDXWaveform.Location = new System.Drawing.Point(3, 16);
            this.chartLoadDXWaveform.Name = "chartLoadDXWaveform";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Color = System.Drawing.Color.Black;
            series1.Legend = "Legend1";
            series1.LegendText = "TraceChannel 1";
            series1.Name = "DX Phase A";
            dataPoint1.IsEmpty = true;
            series1.Points.Add(dataPoint1);
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Color = System.Drawing.Color.Red;
            series2.Legend = "Legend1";
            series2.LegendText = "TraceChannel 2";
            series2.Name = "DX Phase B";
            series2.Points.Add(dataPoint2);
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series3.Color = System.Drawing.Color.Blue;
            series3.Legend = "Legend1";
            series3.LegendText = "TraceChannel 3";
            series3.Name = "DX Phase C";
            series3.Points.Add(dataPoint3);
            this.chartLoadDXWaveform.Series.Add(series1);
            this.chartLoadDXWaveform.Series.Add(series2);
            this.chartLoadDXWaveform.Series.Add(series3);
            this.chartLoadDXWaveform.Size = new System.Drawing.Size(839, 335);
            this.chartLoadDXWaveform.TabIndex = 2;
            this.chartLoadDXWaveform.Text = "Amplitude";
            title1.Name = "Load DX Waveform";
            title1.Text = "Waveform";
            title2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Bottom;
            title2.Name = "ttlX";
            title2.Text = "Time in ms";
            title3.BackImageAlignment = System.Windows.Forms.DataVisualization.Charting.ChartImageAlignmentStyle.Top;
            title3.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Left;
            title3.Name = "ttlY";
            title3.Text = "Amplitude";
            this.chartLoadDXWaveform.Titles.Add(title1);
            this.chartLoadDXWaveform.Titles.Add(title2);
            this.chartLoadDXWaveform.Titles.Add(title3);
            // 
            // comboBoxWaveformChannel
            // 
            this.comboBoxWaveformChannel.BackColor = System.Drawing.Color.White;
            this.comboBoxWaveformChannel.FormattingEnabled = true;
            this.comboBoxWaveformChannel.Location = new System.Drawing.Point(67, 22);
            this.comboBoxWaveformChannel.Name = "comboBoxWaveformChannel";
            this.comboBoxWaveformChannel.Size = new System.Drawing.Size(260, 21);
            this.comboBoxWaveformChannel.TabIndex = 3;
            this.comboBoxWaveformChannel.SelectedIndexChanged += new System.EventHandler(this.comboBoxWaveformChannel_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 64;
            this.label1.Text = "Channel:";
            // 
            // bwRefresher
            // 
            this.bwRefresher.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRefresher_DoWork);
            this.bwRefresher.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwRefresher_RunWorkerCompleted);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Black;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(12, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 13);
            this.label2.TabIndex = 65;
            this.label2.Text = "TraceChannel 1:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Red;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(12, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 13);
            this.label3.TabIndex = 66;
            this.label3.Text = "TraceChannel 2:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Blue;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(12, 91);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 13);
            this.label4.TabIndex = 67;
            this.label4.Text = "TraceChannel 3:";
            // 
            // labelTrace1
            // 
            this.labelTrace1.AutoSize = true;
            this.labelTrace1.BackColor = System.Drawing.Color.Black;
            this.labelTrace1.ForeColor = System.Drawing.Color.White;
            this.labelTrace1.Location = new System.Drawing.Point(65, 50);
            this.labelTrace1.Name = "labelTrace1";
            this.labelTrace1.Size = new System.Drawing.Size(86, 13);
            this.labelTrace1.TabIndex = 68;
            this.labelTrace1.Text = "TraceChannel 1:";
            // 
            // labelTrace2
            // 
            this.labelTrace2.AutoSize = true;
            this.labelTrace2.BackColor = System.Drawing.Color.Red;
            this.labelTrace2.ForeColor = System.Drawing.Color.White;
            this.labelTrace2.Location = new System.Drawing.Point(65, 71);
            this.labelTrace2.Name = "labelTrace2";
            this.labelTrace2.Size = new System.Drawing.Size(86, 13);
            this.labelTrace2.TabIndex = 69;
            this.labelTrace2.Text = "TraceChannel 2:";
            // 
            // labelTrace3
            // 
            this.labelTrace3.AutoSize = true;
            this.labelTrace3.BackColor = System.Drawing.Color.Blue;
            this.labelTrace3.ForeColor = System.Drawing.Color.White;
            this.labelTrace3.Location = new System.Drawing.Point(65, 91);
            this.labelTrace3.Name = "labelTrace3";
            this.labelTrace3.Size = new System.Drawing.Size(86, 13);
            this.labelTrace3.TabIndex = 70;
            this.labelTrace3.Text = "TraceChannel 3:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelReminder);
            this.groupBox1.Controls.Add(this.labelTrace1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboBoxWaveformChannel);
            this.groupBox1.Controls.Add(this.labelTrace3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.labelTrace2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(333, 150);
            this.groupBox1.TabIndex = 71;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Waveform Setup";
            // 
            // labelReminder
            // 
            this.labelReminder.AutoSize = true;
            this.labelReminder.Location = new System.Drawing.Point(12, 113);
            this.labelReminder.Name = "labelReminder";
            this.labelReminder.Size = new System.Drawing.Size(55, 13);
            this.labelReminder.TabIndex = 78;
            this.labelReminder.Text = "Reminder:";
            this.labelReminder.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelPresentSystemState
            // 
            this.labelPresentSystemState.AutoSize = true;
            this.labelPresentSystemState.Location = new System.Drawing.Point(6, 92);
            this.labelPresentSystemState.Name = "labelPresentSystemState";
            this.labelPresentSystemState.Size = new System.Drawing.Size(72, 13);
            this.labelPresentSystemState.TabIndex = 77;
            this.labelPresentSystemState.Text = "System State:";
            // 
            // buttonReset
            // 
            this.buttonReset.Location = new System.Drawing.Point(224, 18);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(103, 23);
            this.buttonReset.TabIndex = 76;
            this.buttonReset.TabStop = false;
            this.buttonReset.Text = "Contactor Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // buttonForceClose
            // 
            this.buttonForceClose.Location = new System.Drawing.Point(6, 75);
            this.buttonForceClose.Name = "buttonForceClose";
            this.buttonForceClose.Size = new System.Drawing.Size(138, 23);
            this.buttonForceClose.TabIndex = 75;
            this.buttonForceClose.TabStop = false;
            this.buttonForceClose.Text = "Force Close Control Mode";
            this.buttonForceClose.UseVisualStyleBackColor = true;
            this.buttonForceClose.Click += new System.EventHandler(this.buttonForceClose_Click);
            // 
            // buttonForceOpen
            // 
            this.buttonForceOpen.Location = new System.Drawing.Point(6, 46);
            this.buttonForceOpen.Name = "buttonForceOpen";
            this.buttonForceOpen.Size = new System.Drawing.Size(138, 23);
            this.buttonForceOpen.TabIndex = 74;
            this.buttonForceOpen.TabStop = false;
            this.buttonForceOpen.Text = "Force Open Control Mode";
            this.buttonForceOpen.UseVisualStyleBackColor = true;
            this.buttonForceOpen.Click += new System.EventHandler(this.buttonForceOpen_Click);
            // 
            // buttonAutoLoad
            // 
            this.buttonAutoLoad.Location = new System.Drawing.Point(6, 17);
            this.buttonAutoLoad.Name = "buttonAutoLoad";
            this.buttonAutoLoad.Size = new System.Drawing.Size(138, 23);
            this.buttonAutoLoad.TabIndex = 73;
            this.buttonAutoLoad.TabStop = false;
            this.buttonAutoLoad.Text = "Auto Load Control Mode";
            this.buttonAutoLoad.UseVisualStyleBackColor = true;
            this.buttonAutoLoad.Click += new System.EventHandler(this.buttonAutoLoad_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.chartLoadDXWaveform);
            this.groupBox2.Location = new System.Drawing.Point(12, 168);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(845, 354);
            this.groupBox2.TabIndex = 72;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Waveform Display";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.buttonDebugForceClose);
            this.groupBox3.Controls.Add(this.labelControlMode);
            this.groupBox3.Controls.Add(this.buttonAutoLoad);
            this.groupBox3.Controls.Add(this.buttonForceOpen);
            this.groupBox3.Controls.Add(this.buttonForceClose);
            this.groupBox3.Location = new System.Drawing.Point(351, 13);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(166, 149);
            this.groupBox3.TabIndex = 73;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Control Modes";
            // 
            // labelControlMode
            // 
            this.labelControlMode.AutoSize = true;
            this.labelControlMode.Location = new System.Drawing.Point(6, 133);
            this.labelControlMode.Name = "labelControlMode";
            this.labelControlMode.Size = new System.Drawing.Size(55, 13);
            this.labelControlMode.TabIndex = 82;
            this.labelControlMode.Text = "Ctrl Mode:";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.buttonRestoreFaults);
            this.groupBox4.Controls.Add(this.buttonReset);
            this.groupBox4.Controls.Add(this.buttonDisableFaults);
            this.groupBox4.Controls.Add(this.labelPresentStatusMask);
            this.groupBox4.Controls.Add(this.labelStoredStatusMask);
            this.groupBox4.Controls.Add(this.labelParamState);
            this.groupBox4.Controls.Add(this.labelPresentSystemState);
            this.groupBox4.Location = new System.Drawing.Point(523, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(334, 150);
            this.groupBox4.TabIndex = 74;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "System";
            // 
            // buttonRestoreFaults
            // 
            this.buttonRestoreFaults.Enabled = false;
            this.buttonRestoreFaults.Location = new System.Drawing.Point(115, 18);
            this.buttonRestoreFaults.Name = "buttonRestoreFaults";
            this.buttonRestoreFaults.Size = new System.Drawing.Size(103, 23);
            this.buttonRestoreFaults.TabIndex = 81;
            this.buttonRestoreFaults.TabStop = false;
            this.buttonRestoreFaults.Text = "Restore Faults";
            this.buttonRestoreFaults.UseVisualStyleBackColor = true;
            this.buttonRestoreFaults.Click += new System.EventHandler(this.buttonRestoreFaults_Click);
            // 
            // buttonDisableFaults
            // 
            this.buttonDisableFaults.Location = new System.Drawing.Point(6, 19);
            this.buttonDisableFaults.Name = "buttonDisableFaults";
            this.buttonDisableFaults.Size = new System.Drawing.Size(103, 23);
            this.buttonDisableFaults.TabIndex = 76;
            this.buttonDisableFaults.TabStop = false;
            this.buttonDisableFaults.Text = "Disable All Faults";
            this.buttonDisableFaults.UseVisualStyleBackColor = true;
            this.buttonDisableFaults.Click += new System.EventHandler(this.buttonDisableFaults_Click);
            // 
            // labelPresentStatusMask
            // 
            this.labelPresentStatusMask.AutoSize = true;
            this.labelPresentStatusMask.Location = new System.Drawing.Point(6, 50);
            this.labelPresentStatusMask.Name = "labelPresentStatusMask";
            this.labelPresentStatusMask.Size = new System.Drawing.Size(108, 13);
            this.labelPresentStatusMask.TabIndex = 80;
            this.labelPresentStatusMask.Text = "Present Status Mask:";
            // 
            // labelStoredStatusMask
            // 
            this.labelStoredStatusMask.AutoSize = true;
            this.labelStoredStatusMask.Location = new System.Drawing.Point(6, 71);
            this.labelStoredStatusMask.Name = "labelStoredStatusMask";
            this.labelStoredStatusMask.Size = new System.Drawing.Size(103, 13);
            this.labelStoredStatusMask.TabIndex = 79;
            this.labelStoredStatusMask.Text = "Stored Status Mask:";
            // 
            // labelParamState
            // 
            this.labelParamState.AutoSize = true;
            this.labelParamState.Location = new System.Drawing.Point(6, 113);
            this.labelParamState.Name = "labelParamState";
            this.labelParamState.Size = new System.Drawing.Size(68, 13);
            this.labelParamState.TabIndex = 78;
            this.labelParamState.Text = "Param State:";
            // 
            // buttonDebugForceClose
            // 
            this.buttonDebugForceClose.Location = new System.Drawing.Point(6, 104);
            this.buttonDebugForceClose.Name = "buttonDebugForceClose";
            this.buttonDebugForceClose.Size = new System.Drawing.Size(138, 23);
            this.buttonDebugForceClose.TabIndex = 84;
            this.buttonDebugForceClose.TabStop = false;
            this.buttonDebugForceClose.Text = "[Debug] Force Close";
            this.buttonDebugForceClose.UseVisualStyleBackColor = true;
            this.buttonDebugForceClose.Click += new System.EventHandler(this.buttonDebugForceClose_Click);
            // 
            // DebugWaveform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(869, 534);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DebugWaveform";
            this.Text = "PQconnect Diagnostic Interface";
            ((System.ComponentModel.ISupportInitialize)(this.chartLoadDXWaveform)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataVisualization.Charting.Chart chartLoadDXWaveform;
        private System.Windows.Forms.ComboBox comboBoxWaveformChannel;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.BackgroundWorker bwRefresher;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelTrace1;
        private System.Windows.Forms.Label labelTrace2;
        private System.Windows.Forms.Label labelTrace3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonAutoLoad;
        private System.Windows.Forms.Button buttonForceClose;
        private System.Windows.Forms.Button buttonForceOpen;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.Label labelPresentSystemState;
        private System.Windows.Forms.Label labelReminder;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button buttonRestoreFaults;
        private System.Windows.Forms.Button buttonDisableFaults;
        private System.Windows.Forms.Label labelPresentStatusMask;
        private System.Windows.Forms.Label labelStoredStatusMask;
        private System.Windows.Forms.Label labelParamState;
        private System.Windows.Forms.Label labelControlMode;
        private System.Windows.Forms.Button buttonDebugForceClose;
    }
}
