namespace PassiveControllerInterface
{
    partial class FaultDisplay
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tbxFaultStatus = new System.Windows.Forms.TextBox();
            this.ttpHoverText = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // tbxFaultStatus
            // 
            this.tbxFaultStatus.BackColor = System.Drawing.Color.Red;
            this.tbxFaultStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxFaultStatus.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbxFaultStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxFaultStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbxFaultStatus.ForeColor = System.Drawing.Color.White;
            this.tbxFaultStatus.Location = new System.Drawing.Point(0, 0);
            this.tbxFaultStatus.Multiline = true;
            this.tbxFaultStatus.Name = "tbxFaultStatus";
            this.tbxFaultStatus.ReadOnly = true;
            this.tbxFaultStatus.ShortcutsEnabled = false;
            this.tbxFaultStatus.Size = new System.Drawing.Size(217, 25);
            this.tbxFaultStatus.TabIndex = 4;
            this.tbxFaultStatus.Text = "FAULTED";
            this.tbxFaultStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ttpHoverText
            // 
            this.ttpHoverText.AutomaticDelay = 50;
            this.ttpHoverText.AutoPopDelay = 32000;
            this.ttpHoverText.InitialDelay = 50;
            this.ttpHoverText.IsBalloon = true;
            this.ttpHoverText.ReshowDelay = 10;
            this.ttpHoverText.Tag = "";
            this.ttpHoverText.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.ttpHoverText.ToolTipTitle = "Description:";
            // 
            // FaultDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbxFaultStatus);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximumSize = new System.Drawing.Size(217, 25);
            this.MinimumSize = new System.Drawing.Size(217, 25);
            this.Name = "FaultDisplay";
            this.Size = new System.Drawing.Size(217, 25);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbxFaultStatus;
        private System.Windows.Forms.ToolTip ttpHoverText;
    }
}
