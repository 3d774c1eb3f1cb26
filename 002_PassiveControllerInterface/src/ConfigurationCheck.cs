using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using PassiveControllerEntities;
using PassiveControllerLogic;


namespace PassiveControllerInterface
{
    /// <summary>
    /// Implements configuration check user control.
    /// </summary>
    public partial class ConfigurationCheck : UserControl
    {

        // Intialise configuration check parameters

        /// <summary>
        /// Sales order number selected during configuration recheck.
        /// </summary>
        public uint salesOrderNumberRecheck;

        /// <summary>
        /// Job number selected during configuration recheck.
        /// </summary>
        public uint jobNumberRecheck;

        /// <summary>
        /// Line number selected during configuration recheck.
        /// </summary>
        public uint lineNumberRecheck;

        /// <summary>
        /// Count variable used for recording if modelRecheck has been set.
        /// </summary>
        public int modelRecheck;

        /// <summary>
        /// Count variable used for recording if modelRecheckCustom has been set.
        /// </summary>
        public int modelRecheckCustom;

        /// <summary>
        /// Flag recording whether a custom model is used for the configuration recheck.
        /// </summary>
        public bool modelRecheckUseCustom;

        /// <summary>
        /// Name of custom part number selected for configuration recheck.
        /// </summary>
        public string customParamPartNum = String.Empty;

        /// <summary>
        /// Constructor for configuration check.
        /// </summary>
        public ConfigurationCheck()
        {
            InitializeComponent();
            salesOrderNumberRecheck = 0;
            jobNumberRecheck = 0;
            lineNumberRecheck = 0;
            modelRecheck = 0;
            modelRecheckCustom = 0;
            modelRecheckUseCustom = false;

            // Clear and populate dropdown list with standard models
            cbxCustomUnitSelectRecheck.Items.Clear();
            cbxModelSelectRecheck.Items.Clear();
            // This replaces the designer's fixed entries, so the list shown always comes from
            // ModelSelect with no access-level filter.
            cbxModelSelectRecheck.Items.AddRange(ModelSelect.ModelOptionsGet(ParamAccessLevel.NO_FILTER));

            // Populate list of custom models
            foreach (string customPartNum in CustomRatingTableRepo.GetCustomPartNumbers(true))
            {
                // Only the file name without its extension is listed, so the text of the selected
                // item is a bare part number.
                cbxCustomUnitSelectRecheck.Items.Add(Path.GetFileNameWithoutExtension(customPartNum));
            }
        }


        /// <summary>
        /// Sets value of jobNumberRecheck.
        /// </summary>
        private void extendedTextBoxJobNumberRecheck_DelayedTextChanged(object sender, EventArgs e)
        {
            // If jobNumberRecheck is the right length, convert it to a uint and save it, otherwise just set it to zero.
            if (extendedTextBoxJobNumberRecheck.Text.Length > 6 && extendedTextBoxJobNumberRecheck.Text.Length < 8)
            {
                uint outputNumber;
                // The length test above accepts exactly 7 characters. If the text does not parse,
                // for example because it holds a letter, TryParse leaves outputNumber at 0, so the
                // job number reads as unset rather than keeping its old value.
                uint.TryParse((String)extendedTextBoxJobNumberRecheck.Text, out outputNumber);
                jobNumberRecheck = outputNumber;
            }
            else
            {
                jobNumberRecheck = 0;
            }
        }

        /// <summary>
        /// Sets value of lineNumberRecheck.
        /// </summary>
        private void extendedTextBoxLineNumberRecheck_DelayedTextChanged(object sender, EventArgs e)
        {
            // A line number is used only when exactly two characters are entered. With any other
            // length it stays 0 until the text is corrected.
            if (extendedTextBoxLineNumberRecheck.Text.Length == 2)
            {
                uint outputNumber;
                uint.TryParse((String)extendedTextBoxLineNumberRecheck.Text, out outputNumber);
                lineNumberRecheck = outputNumber;
            }
            else
            {
                lineNumberRecheck = 0;
            }
        }

        /// <summary>
        /// Sets value of salesOrderNumberRecheck.
        /// </summary>
        private void extendedTextBoxSalesOrderNumberRecheck_DelayedTextChanged(object sender, EventArgs e)
        {
            Console.WriteLine(extendedTextBoxSalesOrderNumberRecheck.Text);
            uint outputNumber;
            // Sales order text has no length check. Empty or non-numeric text gives 0, and a value
            // above uint.MaxValue also fails to parse and gives 0.
            uint.TryParse((String)extendedTextBoxSalesOrderNumberRecheck.Text, out outputNumber);
            salesOrderNumberRecheck = outputNumber;
        }


        /// <summary>
        /// Sets modelRecheck variable.
        /// </summary>
        private void cbxModelSelectRecheck_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If index is out or range, just exit the function.
            if (cbxModelSelectRecheck.SelectedIndex < 0)
            {
                return;
            }

            // Mode.STANDARD is passed because this list holds only standard models. Custom part
            // numbers are handled separately through customParamPartNum.
            modelRecheck = ModelSelect.ModelIntGet(cbxModelSelectRecheck.SelectedItem.ToString(), Mode.STANDARD);
            Console.WriteLine(modelRecheck);
        }

        /// <summary>
        /// Sets whether to use a custom model in a configuration recheck or not.
        /// </summary>
        private void cbxUseCustomUnitTableRecheck_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxUseCustomUnitTableRecheck.Checked)
            {
                cbxCustomUnitSelectRecheck.Enabled = true;
                cbxModelSelectRecheck.Enabled = false;
                modelRecheckUseCustom = true;

                // Clear the entries in cbxModelSelect
                cbxModelSelectRecheck.SelectedIndex = -1;

                // Clear and populate dropdown list with custom models
                cbxCustomUnitSelectRecheck.Items.Clear();

                foreach (string customPartNum in CustomRatingTableRepo.GetCustomPartNumbers(true))
                {
                    cbxCustomUnitSelectRecheck.Items.Add(Path.GetFileNameWithoutExtension(customPartNum));
                }
            }
            else
            {
                cbxCustomUnitSelectRecheck.Enabled = false;
                cbxModelSelectRecheck.Enabled = true;

                // Clear the entries in cbxModelSelect
                cbxModelSelectRecheck.SelectedIndex = -1;
                // Unlike the checked branch, this branch resets modelRecheck to 0, so the operator
                // must pick a standard model again.
                modelRecheck = 0;
                modelRecheckUseCustom = false;
            }
        }

        /// <summary>
        /// Sets the selected custom part number
        /// </summary>
        private void cbxCustomUnitSelectRecheck_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If there is a selection
            if (cbxCustomUnitSelectRecheck.SelectedIndex >= 0)
            {
                // Get the selection text (which is the custom part number)
                string custPartNum = cbxCustomUnitSelectRecheck.SelectedItem.ToString();

                // Save it to variable
                customParamPartNum = custPartNum;
            }
            else
            {
                // No selection, so clear the selected item string
                customParamPartNum = String.Empty;
            }
        }

        /// <summary>
        /// Updates configuration check pass/fail state, according to passed state.
        /// </summary>
        public void UpdatePasFailConfigCheck(PassFail.PassFailState configCheckPassFailState)
        {
            // This forwards the state to the PassFail indicator, which starts out showing
            // "INCOMP.".
            passFailConfigCheck.Set(configCheckPassFailState);
        }

        /// <summary>
        /// Update configuration check window with serial number, sales order and model information.
        /// </summary>
        public void ConfiguratioReCheckPoll()
        {
            // Update serial number to live serial number
            labelPresentSerialNumberRecheck.Text = SerialNumber.GetSerialNumberString(lineNumberRecheck, jobNumberRecheck);

            // Update sales order to live sales order
            labelPresentSalesOrderRecheck.Text = salesOrderNumberRecheck.ToString();

            // If using a custom unit
            int modelIndex;
            if (modelRecheckUseCustom)
            {
                modelIndex = modelRecheckCustom;
            }
            // else we are using a standard model
            else
            {
                // Both branches fall back to 0 when nothing has been picked, because the checkbox
                // handler and ConfigurationClearOptions reset these fields to 0.
                modelIndex = modelRecheck;
            }

            // Update model rating to live model rating
            labelPresetModelRecheck.Text = ModelSelect.ModelStringGet(modelIndex, true);
        }

        /// <summary>
        /// Clear all fields in configuration check panel.
        /// </summary>
        public void ConfigurationClearOptions()
        {
            // Clear all config parameters
            salesOrderNumberRecheck = 0;
            // The fields are reset before the inputs are cleared. Clearing a text box may later
            // raise DelayedTextChanged, which sets the same fields to 0 again.
            jobNumberRecheck = 0;
            lineNumberRecheck = 0;
            modelRecheck = 0;
            modelRecheckCustom = 0;
            modelRecheckUseCustom = false;

            // Clear input boxes and returm enables for input boxes and dropdown menus back to their default state,
            // according to which workflow is being followed (custom or standard).
            extendedTextBoxJobNumberRecheck.Clear();

            extendedTextBoxLineNumberRecheck.Clear();

            extendedTextBoxSalesOrderNumberRecheck.Clear();

            // Unticking the box runs the CheckedChanged handler, which puts the enables back to
            // the standard workflow, but only if the box was ticked. The next line then clears any
            // standard model selection either way.
            cbxUseCustomUnitTableRecheck.Checked = false;
            cbxModelSelectRecheck.SelectedIndex = -1;
        }

        /// <summary>
        /// Returns text in serialNo field.
        /// </summary>
        public string SerialNumberGet()
        {
            // This returns the text last written by ConfiguratioReCheckPoll, not a freshly
            // computed serial number, so it is stale until the next poll.
            return labelPresentSerialNumberRecheck.Text;
        }

        /// <summary>
        /// Returns SO no.
        /// </summary>
        public string SalesOrderGet()
        {
            // This is the text form of salesOrderNumberRecheck from the last poll, so it reads "0"
            // when no valid number was entered.
            return labelPresentSalesOrderRecheck.Text;
        }
    }
}
