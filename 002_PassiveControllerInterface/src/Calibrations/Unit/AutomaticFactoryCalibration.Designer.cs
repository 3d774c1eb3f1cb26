namespace PassiveControllerInterface.Calibrations.Unit
{
    partial class AutomaticFactoryCalibration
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutomaticFactoryCalibration));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnDebugWaveforms = new System.Windows.Forms.PictureBox();
            this.btnReport = new System.Windows.Forms.PictureBox();
            this.btnDebugWindow = new System.Windows.Forms.PictureBox();
            this.pnlButtonLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlMainLeft = new System.Windows.Forms.Panel();
            this.pnlMainDocked = new System.Windows.Forms.Panel();
            this.btnScreenshot = new System.Windows.Forms.PictureBox();
            this.bwTakeSnapShot = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.btnDebugWaveforms)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDebugWindow)).BeginInit();
            this.pnlButtonLayout.SuspendLayout();
            this.pnlMainLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnScreenshot)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDebugWaveforms
            // 
            this.btnDebugWaveforms.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnDebugWaveforms.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDebugWaveforms.ErrorImage = null;
            this.btnDebugWaveforms.Image = ((System.Drawing.Image)(resources.GetObject("btnDebugWaveforms.Image")));
            this.btnDebugWaveforms.InitialImage = null;
            this.btnDebugWaveforms.Location = new System.Drawing.Point(4, 98);
            this.btnDebugWaveforms.Margin = new System.Windows.Forms.Padding(2);
            this.btnDebugWaveforms.Name = "btnDebugWaveforms";
            this.btnDebugWaveforms.Size = new System.Drawing.Size(47, 43);
            this.btnDebugWaveforms.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnDebugWaveforms.TabIndex = 127;
            this.btnDebugWaveforms.TabStop = false;
            this.toolTip1.SetToolTip(this.btnDebugWaveforms, "Debug Waveforms");
            this.btnDebugWaveforms.Click += new System.EventHandler(this.btnDebugWaveforms_Click);
            // 
            // btnReport
            // 
            this.btnReport.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnReport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnReport.Image = ((System.Drawing.Image)(resources.GetObject("btnReport.Image")));
            this.btnReport.Location = new System.Drawing.Point(4, 4);
            this.btnReport.Margin = new System.Windows.Forms.Padding(2);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(47, 43);
            this.btnReport.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnReport.TabIndex = 125;
            this.btnReport.TabStop = false;
            this.toolTip1.SetToolTip(this.btnReport, "Show Unit Calibration ");
            this.btnReport.Click += new System.EventHandler(this.btnReport_Click);
            // 
            // btnDebugWindow
            // 
            this.btnDebugWindow.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnDebugWindow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDebugWindow.ErrorImage = null;
            this.btnDebugWindow.Image = ((System.Drawing.Image)(resources.GetObject("btnDebugWindow.Image")));
            this.btnDebugWindow.InitialImage = null;
            this.btnDebugWindow.Location = new System.Drawing.Point(4, 51);
            this.btnDebugWindow.Margin = new System.Windows.Forms.Padding(2);
            this.btnDebugWindow.Name = "btnDebugWindow";
            this.btnDebugWindow.Size = new System.Drawing.Size(47, 43);
            this.btnDebugWindow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnDebugWindow.TabIndex = 126;
            this.btnDebugWindow.TabStop = false;
            this.toolTip1.SetToolTip(this.btnDebugWindow, "BOM Part Search");
            this.btnDebugWindow.Click += new System.EventHandler(this.btnDebugWindow_Click);
            // 
            // pnlButtonLayout
            // 
            this.pnlButtonLayout.AutoScroll = true;
            this.pnlButtonLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlButtonLayout.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlButtonLayout.Controls.Add(this.btnReport);
            this.pnlButtonLayout.Controls.Add(this.btnDebugWindow);
            this.pnlButtonLayout.Controls.Add(this.btnDebugWaveforms);
            this.pnlButtonLayout.Controls.Add(this.btnScreenshot);
            this.pnlButtonLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtonLayout.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pnlButtonLayout.Location = new System.Drawing.Point(0, 0);
            this.pnlButtonLayout.Margin = new System.Windows.Forms.Padding(5);
            this.pnlButtonLayout.Name = "pnlButtonLayout";
            this.pnlButtonLayout.Padding = new System.Windows.Forms.Padding(2);
            this.pnlButtonLayout.Size = new System.Drawing.Size(56, 770);
            this.pnlButtonLayout.TabIndex = 124;
            this.pnlButtonLayout.WrapContents = false;
            // 
            // pnlMainLeft
            // 
            this.pnlMainLeft.Controls.Add(this.pnlButtonLayout);
            this.pnlMainLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMainLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlMainLeft.Margin = new System.Windows.Forms.Padding(3, 8, 8, 3);
            this.pnlMainLeft.Name = "pnlMainLeft";
            this.pnlMainLeft.Size = new System.Drawing.Size(56, 770);
            this.pnlMainLeft.TabIndex = 125;
            // 
            // pnlMainDocked
            // 
            this.pnlMainDocked.AutoScroll = true;
            this.pnlMainDocked.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlMainDocked.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainDocked.Location = new System.Drawing.Point(56, 0);
            this.pnlMainDocked.Name = "pnlMainDocked";
            this.pnlMainDocked.Size = new System.Drawing.Size(1338, 770);
            this.pnlMainDocked.TabIndex = 126;
            // 
            // btnScreenshot
            // 
            this.btnScreenshot.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnScreenshot.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnScreenshot.ErrorImage = null;
            this.btnScreenshot.Image = ((System.Drawing.Image)(resources.GetObject("btnScreenshot.Image")));
            this.btnScreenshot.InitialImage = null;
            this.btnScreenshot.Location = new System.Drawing.Point(4, 145);
            this.btnScreenshot.Margin = new System.Windows.Forms.Padding(2);
            this.btnScreenshot.Name = "btnScreenshot";
            this.btnScreenshot.Size = new System.Drawing.Size(47, 43);
            this.btnScreenshot.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnScreenshot.TabIndex = 128;
            this.btnScreenshot.TabStop = false;
            this.toolTip1.SetToolTip(this.btnScreenshot, "ScreenShot");
            this.btnScreenshot.Click += new System.EventHandler(this.btnScreenshot_Click);
            // 
            // bwTakeSnapShot
            // 
            this.bwTakeSnapShot.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwTakeSnapShot_DoWork);
            this.bwTakeSnapShot.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwTakeSnapShot_RunWorkerCompleted);
            // 
            // AutomaticFactoryCalibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1394, 770);
            this.Controls.Add(this.pnlMainDocked);
            this.Controls.Add(this.pnlMainLeft);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AutomaticFactoryCalibration";
            this.Text = "Unit Calibration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AutomaticFactoryCalibration_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.btnDebugWaveforms)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDebugWindow)).EndInit();
            this.pnlButtonLayout.ResumeLayout(false);
            this.pnlMainLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnScreenshot)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.FlowLayoutPanel pnlButtonLayout;
        private System.Windows.Forms.Panel pnlMainLeft;
        private System.Windows.Forms.Panel pnlMainDocked;
        private System.Windows.Forms.PictureBox btnReport;
        private System.Windows.Forms.PictureBox btnDebugWindow;
        private System.Windows.Forms.PictureBox btnDebugWaveforms;
        private System.Windows.Forms.PictureBox btnScreenshot;
        private System.ComponentModel.BackgroundWorker bwTakeSnapShot;
    }
}
