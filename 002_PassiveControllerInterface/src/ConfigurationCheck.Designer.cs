namespace PassiveControllerInterface
{
    partial class ConfigurationCheck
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
            this.gbxConfigurationReCheck = new System.Windows.Forms.GroupBox();
            this.extendedTextBoxSalesOrderNumberRecheck = new PassiveControllerInterface.ExtendedTextBox();
            this.extendedTextBoxLineNumberRecheck = new PassiveControllerInterface.ExtendedTextBox();
            this.extendedTextBoxJobNumberRecheck = new PassiveControllerInterface.ExtendedTextBox();
            this.passFailConfigCheck = new PassiveControllerInterface.PassFail();
            this.labelPresentSalesOrderRecheck = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.labelPresetModelRecheck = new System.Windows.Forms.Label();
            this.cbxModelSelectRecheck = new System.Windows.Forms.ComboBox();
            this.cbxCustomUnitSelectRecheck = new System.Windows.Forms.ComboBox();
            this.cbxUseCustomUnitTableRecheck = new System.Windows.Forms.CheckBox();
            this.labelPresentSerialNumberRecheck = new System.Windows.Forms.Label();
            this.gbxConfigurationReCheck.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxConfigurationReCheck
            // 
            this.gbxConfigurationReCheck.BackColor = System.Drawing.Color.White;
            this.gbxConfigurationReCheck.Controls.Add(this.extendedTextBoxSalesOrderNumberRecheck);
            this.gbxConfigurationReCheck.Controls.Add(this.extendedTextBoxLineNumberRecheck);
            this.gbxConfigurationReCheck.Controls.Add(this.extendedTextBoxJobNumberRecheck);
            this.gbxConfigurationReCheck.Controls.Add(this.passFailConfigCheck);
            this.gbxConfigurationReCheck.Controls.Add(this.labelPresentSalesOrderRecheck);
            this.gbxConfigurationReCheck.Controls.Add(this.label57);
            this.gbxConfigurationReCheck.Controls.Add(this.label63);
            this.gbxConfigurationReCheck.Controls.Add(this.label62);
            this.gbxConfigurationReCheck.Controls.Add(this.label58);
            this.gbxConfigurationReCheck.Controls.Add(this.labelPresetModelRecheck);
            this.gbxConfigurationReCheck.Controls.Add(this.cbxModelSelectRecheck);
            this.gbxConfigurationReCheck.Controls.Add(this.cbxCustomUnitSelectRecheck);
            this.gbxConfigurationReCheck.Controls.Add(this.cbxUseCustomUnitTableRecheck);
            this.gbxConfigurationReCheck.Controls.Add(this.labelPresentSerialNumberRecheck);
            this.gbxConfigurationReCheck.Location = new System.Drawing.Point(0, 0);
            this.gbxConfigurationReCheck.Name = "gbxConfigurationReCheck";
            this.gbxConfigurationReCheck.Size = new System.Drawing.Size(387, 163);
            this.gbxConfigurationReCheck.TabIndex = 98;
            this.gbxConfigurationReCheck.TabStop = false;
            this.gbxConfigurationReCheck.Text = "Step 5 - Configuration Re-Check";
            // 
            // extendedTextBoxSalesOrderNumberRecheck
            // 
            this.extendedTextBoxSalesOrderNumberRecheck.DelayedTextChangedTimeout = 4000;
            this.extendedTextBoxSalesOrderNumberRecheck.LinkedParameter = "USER_STATE";
            this.extendedTextBoxSalesOrderNumberRecheck.Location = new System.Drawing.Point(183, 48);
            this.extendedTextBoxSalesOrderNumberRecheck.Name = "extendedTextBoxSalesOrderNumberRecheck";
            this.extendedTextBoxSalesOrderNumberRecheck.SecondaryLinkedParameter = "USER_STATE";
            this.extendedTextBoxSalesOrderNumberRecheck.Size = new System.Drawing.Size(70, 20);
            this.extendedTextBoxSalesOrderNumberRecheck.TabIndex = 36;
            this.extendedTextBoxSalesOrderNumberRecheck.DelayedTextChanged += new System.EventHandler(this.extendedTextBoxSalesOrderNumberRecheck_DelayedTextChanged);
            // 
            // extendedTextBoxLineNumberRecheck
            // 
            this.extendedTextBoxLineNumberRecheck.DelayedTextChangedTimeout = 4000;
            this.extendedTextBoxLineNumberRecheck.LinkedParameter = "USER_STATE";
            this.extendedTextBoxLineNumberRecheck.Location = new System.Drawing.Point(271, 19);
            this.extendedTextBoxLineNumberRecheck.Name = "extendedTextBoxLineNumberRecheck";
            this.extendedTextBoxLineNumberRecheck.SecondaryLinkedParameter = "USER_STATE";
            this.extendedTextBoxLineNumberRecheck.Size = new System.Drawing.Size(27, 20);
            this.extendedTextBoxLineNumberRecheck.TabIndex = 35;
            this.extendedTextBoxLineNumberRecheck.DelayedTextChanged += new System.EventHandler(this.extendedTextBoxLineNumberRecheck_DelayedTextChanged);
            // 
            // extendedTextBoxJobNumberRecheck
            // 
            this.extendedTextBoxJobNumberRecheck.DelayedTextChangedTimeout = 4000;
            this.extendedTextBoxJobNumberRecheck.LinkedParameter = "USER_STATE";
            this.extendedTextBoxJobNumberRecheck.Location = new System.Drawing.Point(183, 18);
            this.extendedTextBoxJobNumberRecheck.Name = "extendedTextBoxJobNumberRecheck";
            this.extendedTextBoxJobNumberRecheck.SecondaryLinkedParameter = "USER_STATE";
            this.extendedTextBoxJobNumberRecheck.Size = new System.Drawing.Size(70, 20);
            this.extendedTextBoxJobNumberRecheck.TabIndex = 34;
            this.extendedTextBoxJobNumberRecheck.DelayedTextChanged += new System.EventHandler(this.extendedTextBoxJobNumberRecheck_DelayedTextChanged);
            // 
            // passFailConfigCheck
            // 
            this.passFailConfigCheck.BackColor = System.Drawing.Color.Gold;
            this.passFailConfigCheck.ForeColor = System.Drawing.Color.Black;
            this.passFailConfigCheck.Location = new System.Drawing.Point(333, 132);
            this.passFailConfigCheck.Name = "passFailConfigCheck";
            this.passFailConfigCheck.ReadOnly = true;
            this.passFailConfigCheck.Size = new System.Drawing.Size(44, 20);
            this.passFailConfigCheck.TabIndex = 101;
            this.passFailConfigCheck.TabStop = false;
            this.passFailConfigCheck.Text = "INCOMP.";
            this.passFailConfigCheck.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelPresentSalesOrderRecheck
            // 
            this.labelPresentSalesOrderRecheck.AutoSize = true;
            this.labelPresentSalesOrderRecheck.Location = new System.Drawing.Point(96, 51);
            this.labelPresentSalesOrderRecheck.Name = "labelPresentSalesOrderRecheck";
            this.labelPresentSalesOrderRecheck.Size = new System.Drawing.Size(49, 13);
            this.labelPresentSalesOrderRecheck.TabIndex = 109;
            this.labelPresentSalesOrderRecheck.Text = "0000000";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(10, 53);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(65, 13);
            this.label57.TabIndex = 108;
            this.label57.Text = "Sales Order:";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(46, 26);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(30, 13);
            this.label63.TabIndex = 92;
            this.label63.Text = "S/N:";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(255, 23);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(10, 13);
            this.label62.TabIndex = 93;
            this.label62.Text = "-";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(35, 82);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(39, 13);
            this.label58.TabIndex = 105;
            this.label58.Text = "Model:";
            // 
            // labelPresetModelRecheck
            // 
            this.labelPresetModelRecheck.AutoSize = true;
            this.labelPresetModelRecheck.Location = new System.Drawing.Point(96, 82);
            this.labelPresetModelRecheck.Name = "labelPresetModelRecheck";
            this.labelPresetModelRecheck.Size = new System.Drawing.Size(10, 13);
            this.labelPresetModelRecheck.TabIndex = 104;
            this.labelPresetModelRecheck.Text = "-";
            // 
            // cbxModelSelectRecheck
            // 
            this.cbxModelSelectRecheck.FormattingEnabled = true;
            this.cbxModelSelectRecheck.Items.AddRange(new object[] {
            "",
            "HGP",
            "HGL",
            "HSD",
            "HSL"});
            this.cbxModelSelectRecheck.Location = new System.Drawing.Point(183, 79);
            this.cbxModelSelectRecheck.Name = "cbxModelSelectRecheck";
            this.cbxModelSelectRecheck.Size = new System.Drawing.Size(70, 21);
            this.cbxModelSelectRecheck.TabIndex = 37;
            this.cbxModelSelectRecheck.SelectedIndexChanged += new System.EventHandler(this.cbxModelSelectRecheck_SelectedIndexChanged);
            // 
            // cbxCustomUnitSelectRecheck
            // 
            this.cbxCustomUnitSelectRecheck.Enabled = false;
            this.cbxCustomUnitSelectRecheck.FormattingEnabled = true;
            this.cbxCustomUnitSelectRecheck.Location = new System.Drawing.Point(266, 104);
            this.cbxCustomUnitSelectRecheck.Name = "cbxCustomUnitSelectRecheck";
            this.cbxCustomUnitSelectRecheck.Size = new System.Drawing.Size(95, 21);
            this.cbxCustomUnitSelectRecheck.TabIndex = 39;
            this.cbxCustomUnitSelectRecheck.SelectedIndexChanged += new System.EventHandler(this.cbxCustomUnitSelectRecheck_SelectedIndexChanged);
            // 
            // cbxUseCustomUnitTableRecheck
            // 
            this.cbxUseCustomUnitTableRecheck.AutoSize = true;
            this.cbxUseCustomUnitTableRecheck.Location = new System.Drawing.Point(266, 82);
            this.cbxUseCustomUnitTableRecheck.Name = "cbxUseCustomUnitTableRecheck";
            this.cbxUseCustomUnitTableRecheck.Size = new System.Drawing.Size(81, 17);
            this.cbxUseCustomUnitTableRecheck.TabIndex = 38;
            this.cbxUseCustomUnitTableRecheck.Text = "Custom unit";
            this.cbxUseCustomUnitTableRecheck.UseVisualStyleBackColor = true;
            this.cbxUseCustomUnitTableRecheck.CheckedChanged += new System.EventHandler(this.cbxUseCustomUnitTableRecheck_CheckedChanged);
            // 
            // labelPresentSerialNumberRecheck
            // 
            this.labelPresentSerialNumberRecheck.AutoSize = true;
            this.labelPresentSerialNumberRecheck.Location = new System.Drawing.Point(96, 26);
            this.labelPresentSerialNumberRecheck.Name = "labelPresentSerialNumberRecheck";
            this.labelPresentSerialNumberRecheck.Size = new System.Drawing.Size(64, 13);
            this.labelPresentSerialNumberRecheck.TabIndex = 99;
            this.labelPresentSerialNumberRecheck.Text = "0000000-00";
            // 
            // ConfigurationCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxConfigurationReCheck);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ConfigurationCheck";
            this.Size = new System.Drawing.Size(387, 163);
            this.gbxConfigurationReCheck.ResumeLayout(false);
            this.gbxConfigurationReCheck.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbxConfigurationReCheck;
        private ExtendedTextBox extendedTextBoxSalesOrderNumberRecheck;
        private ExtendedTextBox extendedTextBoxLineNumberRecheck;
        private ExtendedTextBox extendedTextBoxJobNumberRecheck;
        private PassFail passFailConfigCheck;
        private System.Windows.Forms.Label labelPresentSalesOrderRecheck;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.Label labelPresetModelRecheck;
        private System.Windows.Forms.ComboBox cbxModelSelectRecheck;
        private System.Windows.Forms.ComboBox cbxCustomUnitSelectRecheck;
        private System.Windows.Forms.CheckBox cbxUseCustomUnitTableRecheck;
        private System.Windows.Forms.Label labelPresentSerialNumberRecheck;
    }
}
