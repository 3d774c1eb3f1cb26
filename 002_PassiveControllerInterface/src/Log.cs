/*
 * A WinForms user control that keeps a read-only, scrolling text log for a calibration session.
 * Every entry goes through the single-string AppendLog, which adds the current time and a line
 * break, and the leveled overload puts the level name in front of the text. Both InitLog variants
 * replace the whole text with a "Log cleared." header before appending version details. The report
 * helpers each add a section name and join all fields into one Summary-level entry. GetLog hands
 * back the accumulated text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PassiveControllerInterface
{
    public partial class Log : UserControl
    {
        private IContainer components;

        private GroupBox gbxLog;
        private TextBox tbxLog;
        private ColorDialog colorDialog1;
        private ColorDialog colorDialog2;

        public Log()
        {
            InitializeComponent();
        }

        public void AppendLog(string s)
        {
            // The time uses DateTime's default string form for the current culture, so entries
            // look different on machines with different regional settings.
            tbxLog.AppendText(DateTime.Now + ", " + s + Environment.NewLine);
        }

        /// <summary>
        /// An entry with its level after the time: "time, Warning, text".
        /// </summary>
        public void AppendLog(string s, LogLevel level)
        {
            // The level is turned into text through its enum name, giving entries such as "time,
            // Info, Button clicked: Save".
            AppendLog(level + ", " + s);
        }

        /// <summary>
        /// Starts a new session log before any board is connected.
        /// </summary>
        public void InitLog(LogType type)
        {
            // Assigning Text discards every earlier entry, so anything logged before this call is
            // lost from the control.
            tbxLog.Text = DateTime.Now + ", Log cleared." + Environment.NewLine;
            AppendLog("PQvision version number: " + PassiveControllerEntities.VersionNumber.GetVersionNumber());
            AppendLog("Log type: " + type);
        }

        public void LogButtonClick(string buttonName)
        {
            // Button clicks are always recorded at Info level, with the caller's name passed
            // through unchanged.
            AppendLog("Button clicked: " + buttonName, LogLevel.Info);
        }

        // The calibration report's rows: a Summary entry whose text is the section name and its
        // fields joined by " | ", which scripts\generate_html_report.py reads back.
        public void LogSummaryPair(string key, string value)
        {
            LogReportRow("Summary", key, value);
        }

        public void LogFilterInfoSubgroup(string subgroup, string key, string value)
        {
            LogReportRow("Filter Info", subgroup, key, value);
        }

        public void LogFilterCalibrationData(int address, string name, string value)
        {
            LogReportRow("Calibration Data", address.ToString(), name, value);
        }

        public void LogProgrammingData(string address, string description, string defaultValue, string currentValue, string newValue)
        {
            LogReportRow("Programming Data", address, description, defaultValue, currentValue, newValue);
        }

        public void LogMeteringRecheck(string subGroup, string measuredGroup, string phase, string measured, string reference, string difference, string result)
        {
            LogReportRow("Metering Recheck", subGroup, measuredGroup, phase, measured, reference, difference, result);
        }

        /// <summary>
        /// Fields are joined in argument order. For example, LogFilterCalibrationData(12, "Gain",
        /// "300") yields "time, Summary, Calibration Data | 12 | Gain | 300".
        /// </summary>
        private void LogReportRow(params string[] fields)
        {
            AppendLog(string.Join(" | ", fields), LogLevel.Summary);
        }

        /// <summary>
        /// Both branches overwrite all earlier text first. The PQvision branch also reads the PCB
        /// serial number from the controller's data and says that PCB calibration data was kept,
        /// while the other branch says that PCB calibration data was cleared as well.
        /// </summary>
        public void InitLog(CommonCalibrationController Controller, LogType type)
        {
            if (type == LogType.PQvision)
            {
                tbxLog.Text = DateTime.Now + ", Log cleared." + Environment.NewLine;
                AppendLog("PQvision version number: " + PassiveControllerEntities.VersionNumber.GetVersionNumber());
                AppendLog("PQconnect software revision: " + Controller.GetPQconnectRev().ToString());
                uint serialPrefix, serialNumber;
                // The prefix and number come out of the controller's data as two out values and
                // are logged as "prefix - number".
                PassiveControllerLogic.PCBSerialNumber.ReadPCBSerialNumberFromData(Controller.data, out serialPrefix, out serialNumber);
                AppendLog(string.Format("Detected PCB Serial Number: {0} - {1}", serialPrefix, serialNumber));
                AppendLog("Cleared all parameter data, including Unit Calibration Data, but not PCB Calibration data.");
                AppendLog("Board may not be functional unless unit calibration is performed.");
            }
            else
            {
                tbxLog.Text = DateTime.Now + ", Log cleared." + Environment.NewLine;
                AppendLog("PQvision version number: " + PassiveControllerEntities.VersionNumber.GetVersionNumber());
                AppendLog("PQconnect software revision: " + Controller.GetPQconnectRev().ToString());
                AppendLog("Cleared all parameter data, including Unit & PCB Calibration Data.");
                AppendLog("Board may not be functional unless PCB & Unit calibration is performed.");
            }
        }

        /// <summary>
        /// Returns everything since the last InitLog, including its header lines, as one string
        /// with a line break after each entry.
        /// </summary>
        public string GetLog()
        {
            return tbxLog.Text;
        }

        protected override void Dispose(bool disposing)
        {
            // Only disposes the container when called from Dispose rather than from a finalizer
            // and when it has been assigned.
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
            gbxLog = new GroupBox();
            tbxLog = new TextBox();
            colorDialog1 = new ColorDialog();
            colorDialog2 = new ColorDialog();
            gbxLog.SuspendLayout();
            SuspendLayout();
            // 
            // gbxLog
            // 
            gbxLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gbxLog.BackColor = Color.White;
            gbxLog.Controls.Add(tbxLog);
            gbxLog.Location = new Point(0, 0);
            gbxLog.Margin = new Padding(2);
            gbxLog.Name = "gbxLog";
            gbxLog.Padding = new Padding(2);
            gbxLog.Size = new Size(554, 90);
            gbxLog.TabIndex = 9;
            gbxLog.TabStop = false;
            gbxLog.Text = "Log";
            // 
            // tbxLog
            // 
            tbxLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tbxLog.Cursor = Cursors.Arrow;
            tbxLog.Location = new Point(2, 15);
            tbxLog.Margin = new Padding(2);
            tbxLog.Multiline = true;
            tbxLog.Name = "tbxLog";
            tbxLog.ReadOnly = true;
            tbxLog.ScrollBars = ScrollBars.Vertical;
            tbxLog.Size = new Size(550, 73);
            tbxLog.TabIndex = 0;
            // 
            // Log
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(gbxLog);
            Name = "Log";
            Size = new Size(554, 90);
            gbxLog.ResumeLayout(false);
            gbxLog.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
