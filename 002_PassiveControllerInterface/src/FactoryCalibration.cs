/*
 * Drives the factory calibration form, from choosing a unit rating or custom parameter sheet,
 * through starting magnetic calibration, to range-checking the resulting scalars and writing the
 * calibration to flash. Handlers turn UI actions into reads and writes that are queued on
 * Controller.data.ParamTable, or into calls on Controller, and they log each step with
 * Log.AppendLog. Each stage records its outcome in a PassFailState field. CheckForFailCondition
 * sums those fields, and buttonCheckConfig is enabled only when none of them is fail. The expected
 * order is setup and pre-calibration validation, then calibration, then the range check and
 * post-calibration validation before the flash-save command is queued.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ParameterManager;
using PassiveControllerEntities;
using PassiveControllerInterface;
using PassiveControllerLogic;
using static PassiveControllerInterface.PassFail;

namespace PassiveControllerInterface
{
    public partial class FactoryCalibration : Form
    {
        #region event handlers
        private void cbxCustomUnitSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection (index -1) does nothing, so no custom data is loaded or written.
            if (cbxCustomUnitSelect.SelectedIndex >= 0)
            {
                string customSheet = cbxCustomUnitSelect.SelectedItem.ToString();
                // Clearing the box fires tbxCustomPartNum_DelayedTextChanged, which ignores empty
                // text, so lblCustomPartNumber and filterPN keep their earlier values until a new
                // part number is typed.
                tbxCustomPartNum.Text = string.Empty;
                chxHighTHVD.Enabled = true;
                // The block below runs only if the named sheet loads into Controller.Filter and
                // customRatingTable; otherwise only the failure is logged.
                if (Controller.GetFilterData(customSheet, true))
                {
                    // Each call queues the whole set of table writes and read-backs again, so
                    // three calls queue the set three times.
                    WriteCustomParameters();
                    WriteCustomParameters();
                    WriteCustomParameters();

                    // A frequency that fails to parse leaves ratedFrequency at 0, and
                    // RatedFrequencyCheck then decides whether 0 is accepted.
                    Int32.TryParse(Controller.Filter.ratedFrequency, out var ratedFrequency);
                    if (Controller.RatedFrequencyCheck(ratedFrequency))
                    {
                        // unitOfPower is refreshed here so that the label below shows the unit
                        // that matches the new frequency.
                        Controller.Filter.UpdateUnitofPower();
                        Console.WriteLine("Writing Rated Frequency:" + ratedFrequency);
                        Controller.data.ParamTable.EnqueueWriteParam(ParamMap.RATED_FREQUENCY, ratedFrequency);

                        lblRatedHpKvar.Text = Controller.Filter.unitOfPower;

                        unitSetupModelRatedFrequencyPassFailState = PassFailState.pass;

                        Log.AppendLog("Rated frequency set to " + ratedFrequency.ToString() + "Hz.");
                    }
                    else
                    {
                        unitSetupModelRatedFrequencyPassFailState = PassFailState.fail;
                        Log.AppendLog("Rated frequency set failed.");
                    }
                    // As with frequency, a voltage that fails to parse is checked as 0.
                    Int32.TryParse(Controller.Filter.ratedVoltage, out var ratedVoltage);
                    if (Controller.RatedVoltageCheck(ratedVoltage))
                    {
                        // The value written is the filter's own conversion of the voltage string,
                        // not ratedVoltage, which is used only for the check and the log.
                        int voltageWriteValue = Controller.Filter.VoltageInt(Controller.Filter.ratedVoltage);
                        Controller.data.ParamTable.EnqueueWriteParam(ParamMap.RATED_VOLTAGE, voltageWriteValue);
                        unitSetupModelRatedVoltagePassFailState = PassFailState.pass;
                        Log.AppendLog("Rated voltage set to " + ratedVoltage.ToString() + "V.");
                    }
                    else
                    {
                        unitSetupModelRatedVoltagePassFailState = PassFailState.fail;
                        Log.AppendLog("Rated voltage set of " + ratedVoltage.ToString() + "V failed.");
                    }
                    // The model-number stage passes whenever the sheet loaded, even if the
                    // frequency or voltage check failed above.
                    unitSetupModelNumberPassFailState = PassFailState.pass;
                    Controller.Filter.customParameterSheet = customSheet;
                    Controller.UpdateRMSGains();
                    // PreCalInputValidationOK requires lblPresentRatedPower to match this "CUSTOM"
                    // value before calibration can start.
                    Controller.Filter.ratedPower = "CUSTOM";
                }
                else
                {
                    Log.AppendLog("Custom parameter sheet selection not set.");
                }
            }
        }

        private void tbxCustomPartNum_DelayedTextChanged(object sender, EventArgs e)
        {
            // An empty box is ignored, so the label and filterPN are never set back to empty by
            // this handler.
            if (tbxCustomPartNum.Text != "")
            {
                lblCustomPartNumber.Text = tbxCustomPartNum.Text;
                Controller.Filter.filterPN = tbxCustomPartNum.Text;
                Log.AppendLog("Custom filter part number set to: " + tbxCustomPartNum.Text);
                // Typing a part number marks the rating as CUSTOM, just as choosing a custom sheet
                // does.
                Controller.Filter.ratedPower = "CUSTOM";
            }
        }

        /// <summary>
        /// Queues every entry of customRatingTable to the device, then syncs the model, voltage,
        /// frequency and power selectors with Controller.Filter.
        /// </summary>
        private void WriteCustomParameters()
        {
            foreach (KeyValuePair<int, Parameter> entry in Controller.customRatingTable)
            {
                // The control-mode entry is not written here. It is only kept in
                // desiredControlMode, which btnWriteControlMode_Click writes and
                // buttonWriteFlash_Click applies for custom filters.
                if (Controller.data.ParamTable[entry.Key].BaseName == ParamMap.SYS_CONTROL_MODE)
                {
                    Controller.desiredControlMode = (SystemControlModes)entry.Value.Requested.Value;
                    Console.WriteLine("Contactor Mode that was discovered was: " + Controller.desiredControlMode.ToString());
                }
                else
                {
                    // Each written value is followed by a queued read of the same address, so the
                    // table gets the device's value back after the write.
                    Controller.data.ParamTable.EnqueueWriteParam(entry.Key, entry.Value.Requested.Value, true);
                    Console.WriteLine("Entry.Key: " + entry.Key + "\t Requested Value: " + entry.Value.Requested);
                    Controller.data.ParamTable.EnqueueReadParam(entry.Key, true);
                }
            }

            cbxModelSelect.SelectedItem = Controller.Filter.type;

            // Exceptions from the selector assignments are written to the console and not
            // rethrown, so parameter writes already queued above still go out.
            try
            {
                cbxRatedVoltage.SelectedItem = Controller.Filter.ratedVoltage;
                cbxRatedFrequency.SelectedItem = Controller.Filter.ratedFrequency;
                cbxRatedPower.SelectedItem = Controller.Filter.ratedPower;
            }
            catch (Exception ce)
            {
                Console.WriteLine(ce.ToString());
            }
        }

        private void btnEnableDisableAutoReset_OnClick(object sender, EventArgs e)
        {
            // One handler serves both auto-reset buttons, and the sender's identity chooses the
            // action. Any other sender does nothing.
            ButtonBase button = (ButtonBase)sender;
            if (button == btnEnableAutoReset)
            {
                Controller.SetAutoReset(true);
                Log.AppendLog("Contactor auto reset/close enabled.");
            }
            else if (button == btnDisableAutoReset)
            {
                Controller.SetAutoReset(false);
                Log.AppendLog("Contactor auto reset/close disabled.");
            }
        }

        private void btnThermalSwitchEnableDisable_OnClick(object sender, EventArgs e)
        {
            ButtonBase button = (ButtonBase)sender;
            // The tune pair and the line pair are tested in separate if chains. Tune enable passes
            // 1 and line enable passes 2, and both disable with 0.
            if (button == btnTuneThermEnable)
            {
                Controller.SetTuneThermalSwitch(1);
                Log.AppendLog("Tune reactor thermal switch input enabled.");
            }
            else if (button == btnTuneThermDisable)
            {
                Controller.SetTuneThermalSwitch(0);
                Log.AppendLog("Tune reactor thermal switch input disabled.");
            }
            if (button == btnLineThermEnable)
            {
                Controller.SetLineThermalSwitch(2);
                Log.AppendLog("Line reactor thermal switch input enabled.");
            }
            else if (button == btnLineThermDisable)
            {
                Controller.SetLineThermalSwitch(0);
                Log.AppendLog("Line reactor thermal switch input disabled.");
            }
        }

        private void btnCTEnableDisable_OnClick(object sender, EventArgs e)
        {
            ButtonBase button = (ButtonBase)sender;
            if (button == btnCTEnable)
            {
                // Enabling the CT only unlocks the ratio selector. No ratio is sent until
                // cbxCTRatio_SelectedIndexChanged runs with a valid choice.
                Controller.SetCT(true);
                cbxCTRatio.Enabled = true;
                Log.AppendLog("Current transformer (CT) enabled.");

                Log.AppendLog("CT selection required.");
            }
            else if (button == btnCTDisable)
            {
                Controller.SetCT(false);
                // Resetting to -1 raises SelectedIndexChanged, which its index guard ignores, so
                // no ratio is sent while disabling.
                cbxCTRatio.SelectedIndex = -1;
                cbxCTRatio.Enabled = false;
                Log.AppendLog("Current transformer (CT) disabled.");
            }
        }

        private void cbxCTRatio_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxCTRatio.SelectedIndex >= 0)
            {
                // The ratio is sent only when the text parses as an integer and the controller
                // reports LINE_CT. For example, "500" is sent as 500 and logged as 500:5.
                if (int.TryParse(cbxCTRatio.Text, out var ctRatio) && Controller.GetCTStatus() == CTStatus.LINE_CT)
                {
                    Controller.SetCTsRatio(ctRatio);
                    Log.AppendLog($"CT ratio selection: {ctRatio}:5");
                }
            }
        }

        private void chxHighTHVD_CheckedChanged(object sender, EventArgs e)
        {
            string msg;
            if (chxHighTHVD.Checked)
            {
                // The current gain is saved before it is zeroed, so that unchecking restores it.
                // buttonWriteFlash_Click treats a zero gain with this box checked as a case to
                // skip the range check.
                Controller.PreviousTapCouplingGain = Controller.GetTapGain();
                Controller.SetNewTapGain(0);
                msg = string.Format("Gain was set to 0\n This is meant for High VTHD models or models where the tune is not wired to tap but to the finish. If this not the case then check it again to revert.");
                MessageBox.Show(msg, "Gain Was Modified", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Log.AppendLog(msg);
            }
            else
            {
                Controller.SetNewTapGain(Controller.PreviousTapCouplingGain);
                msg = "Gain was set to " + Controller.PreviousTapCouplingGain;
                MessageBox.Show(msg, "Gain Was Modified", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Log.AppendLog(msg);
            }
        }

        private void btnRequestForceClose_Click(object sender, EventArgs e)
        {
            // PreCalInputValidationOK accepts FORCE_CLOSE, FORCE_CLOSE_PENDING or FORCE_OPEN as
            // states in which calibration may start.
            Controller.SetContactor(SystemControlModes.FORCE_CLOSE);
            Log.AppendLog("Control mode set to FORCE CLOSE.");
        }

        /// <summary>
        /// Clears the rating grid, the power choices and customRatingTable. It refills the power
        /// choices from the lookup table only for a valid voltage and frequency pair.
        /// </summary>
        private void reloadRatedPowerComboBox()
        {
            // Clear out the table and the power rating selections.
            dgvRatingTable.Rows.Clear();
            cbxRatedPower.Items.Clear();
            Controller.customRatingTable.Clear();
            cbxRatedPower.SelectedIndex = -1;

            bool isVoltage = Int32.TryParse(cbxRatedVoltage.Text, out var cbxRatedVoltageInt);
            bool isFreq = Int32.TryParse(cbxRatedFrequency.Text, out var cbxRatedFreqInt);
            // The voltage must parse and lie within ratedVoltageMin..ratedVoltageMax inclusive,
            // and the frequency must be exactly 50 or 60. For example, "60" passes but "55" leaves
            // the list empty.
            if (isVoltage && (Controller.ratedVoltageMin <= cbxRatedVoltageInt && cbxRatedVoltageInt <= Controller.ratedVoltageMax) && isFreq &&
                 (cbxRatedFreqInt == 60 || cbxRatedFreqInt == 50))
            {
                var status = Controller.data.ParamTable.LoadLookUpTable(cbxRatedVoltageInt, cbxRatedFreqInt);

                foreach (string entry in Controller.data.ParamTable.RatingNames)
                {
                    cbxRatedPower.Items.Add(entry);
                }
                Log.AppendLog("Cleared power rating selections and attempted reload. " + status);
            }
            else
            {
                Log.AppendLog("Cleared power rating selections without reload");
            }
            // The rated-power stage returns to incomplete whether or not the list was reloaded,
            // because any earlier choice has been cleared.
            unitSetupModelRatedPowerPassFailState = PassFailState.incomplete;
        }

        private void cbxVoltageSelectionGUIUpdate(int model)
        {
            cbxRatedVoltage.Items.Clear();
            // The model index is first turned into its model string, and the voltages offered come
            // from that string.
            var modelSelectString = ModelSelect.ModelStringGet(model, false);
            cbxRatedVoltage.Items.AddRange(ModelSelect.VoltageStringGet(modelSelectString));
        }

        private void cbxFrequencySelectGUIUpdate(int voltage)
        {
            cbxRatedFrequency.Items.Clear();
            cbxRatedFrequency.Items.AddRange(ModelSelect.FrequencyStringGet(voltage));
        }

        private void btnStartMagCalibration_Click(object sender, EventArgs e)
        {
            // The calibration-start stage is reset before validation, so an earlier result does
            // not carry over to this attempt.
            calStartPassFailState = PassFailState.incomplete;

            if (PreCalInputValidationOK())
            {
                // The calibration command is sent only after PreCalInputValidationOK passes, and
                // it is queued twice.
                Controller.SetSystemMagCallibration(1);
                Controller.SetSystemMagCallibration(1);
                Log.AppendLog("Calibration command sent.");
            }
        }

        /// <summary>
        /// The checks form an else-if chain. Only the first failing check sets
        /// unitSetupPassFailState to fail and logs or shows its reason.
        /// </summary>
        private bool PreCalInputValidationOK()
        {
            if (!SerialNumber.ValidateSerialNumberFromData(Controller.data))
            {
                MessageBox.Show("Cannot start calibration. Serial Number Invalid.");
                unitSetupPassFailState = PassFailState.fail;
            }
            else if (string.Equals(lblPresentRatedPower.Text, Controller.defaultPowerRatingString) ||
                    (lblPresentRatedPower.Text != Controller.Filter.ratedPower))
            {
                unitSetupPassFailState = PassFailState.fail;
                Log.AppendLog("PreCal Validation Fail - Power Rating still set to default value.");
            }
            else if (!SalesNumberCheckOk())
            {
                string msg = $"PreCal Validation Fail - The entered value of the sales order number {Controller.salesOrderNumber} is out side the valid range of {Controller.salesOrderNumberMin} to {Controller.salesOrderNumberMax}.";
                Log.AppendLog(msg);
                unitSetupPassFailState = PassFailState.fail;
            }
            else if (Controller.sysState != SystemState.SystemStates.FORCE_CLOSE && Controller.sysState != SystemState.SystemStates.FORCE_CLOSE_PENDING &&
                Controller.sysState != SystemState.SystemStates.FORCE_OPEN)
            {
                MessageBox.Show("Cannot start calibration. System is not FORCE_CLOSE.");
                unitSetupPassFailState = PassFailState.fail;
            }
            else if (Controller.IsCustomFilter)
            {

                // A custom filter also needs a chosen sheet, a label other than "-", and a
                // non-empty filterPN.
                if (cbxCustomUnitSelect.SelectedIndex < 0 || lblCustomPartNumber.Text == "-" || string.IsNullOrEmpty(Controller.Filter.filterPN))
                {
                    Log.AppendLog("PreCal Validation Fail - Custom unit checkbox selected, but no custom parameter/filter was entered.");
                    unitSetupPassFailState = PassFailState.fail;
                }
            }
            // This method only ever sets the state to fail, so a true result depends on
            // unitSetupPassFailState already being pass when it was called.
            if (unitSetupPassFailState == PassFailState.pass)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool SalesNumberCheckOk()
        {
            // The sales-order stage is reset first, so each call decides it again from the current
            // text.
            unitSetupSalesOrderNumberPassFailState = PassFailState.incomplete;

            // Parsing as UInt32 rejects text, negative numbers and values above UInt32.MaxValue,
            // and all of these fail.
            bool isValid = UInt32.TryParse(tbxSalesOrderNumber.Text, out var salesNum);
            if (!isValid)
            {
                Log.AppendLog("Sales order number parse failed.");
                unitSetupSalesOrderNumberPassFailState = PassFailState.fail;
            }
            else if (salesNum < Controller.salesOrderNumberMin || salesNum > Controller.salesOrderNumberMax)
            {
                Log.AppendLog("Sales order number " + salesNum.ToString() + " is outside the allowable range of "
                    + Controller.salesOrderNumberMin.ToString() + " to "
                    + Controller.salesOrderNumberMax.ToString() + ".");
                isValid = false;
                unitSetupSalesOrderNumberPassFailState = PassFailState.fail;
            }
            else
            {
                Log.AppendLog("Sales order number set to " + salesNum.ToString() + ".");
                unitSetupSalesOrderNumberPassFailState = PassFailState.pass;
                // The number reaches the controller only on success, so a failed entry leaves the
                // previous salesOrderNumber in place.
                Controller.salesOrderNumber = (uint)salesNum;
            }
            return isValid;
        }

        private void chbxCopyCalCurrents_CheckedChanged(object sender, EventArgs e)
        {
            if (chbxCalCurrents.Checked)
            {
                ReferenceCurrentFieldSetup(true);
                Log.AppendLog("Tune currents set equal to line current.");
            }
            else
            {
                ReferenceCurrentFieldSetup(false);
                Log.AppendLog("Independent tune current reference enabled.");
            }
        }

        /// <summary>
        /// When the box is checked, the line values are copied into the tune fields once and the
        /// fields are locked. Later line edits are mirrored by ExtendedTextBoxDelayedTextChanged.
        /// Unchecking unlocks the fields but keeps the copied text.
        /// </summary>
        private void ReferenceCurrentFieldSetup(bool boxChecked)
        {
            if (boxChecked)
            {
                tbxITuneCalA.Enabled = false;
                tbxITuneCalB.Enabled = false;
                tbxITuneCalC.Enabled = false;
                tbxITuneCalA.Text = tbxILineCalA.Text;
                tbxITuneCalB.Text = tbxILineCalB.Text;
                tbxITuneCalC.Text = tbxILineCalC.Text;
            }
            else
            {
                tbxITuneCalA.Enabled = true;
                tbxITuneCalB.Enabled = true;
                tbxITuneCalC.Enabled = true;
            }
        }

        private void ExtendedTextBoxDelayedTextChanged(object sender, EventArgs e)
        {
            // Any edit sets the reference stage back to incomplete until all six fields are
            // checked again below.
            calRefPassFailState = PassFailState.incomplete;
            ExtendedTextBox textbox = (ExtendedTextBox)sender;

            // A box still showing its placeholder text is not parsed or written, and the stage
            // stays incomplete.
            if (textbox.TextBoxIsShowingDefaultText())
            {
                return;
            }

            // The text is parsed and written to the box's LinkedParameter before mirroring, so the
            // line box's own value is sent first.
            Controller.ParseUserStringAndWriteReferenceCurrents(textbox.Text, textbox.LinkedParameter);
            // This next section is needed in the case that one field changes and the other field is linked.
            if (chbxCalCurrents.Checked)
            {
                if (textbox == tbxILineCalA)
                {
                    tbxITuneCalA.Text = tbxILineCalA.Text;
                }
                if (textbox == tbxILineCalB)
                {
                    tbxITuneCalB.Text = tbxILineCalB.Text;
                }
                if (textbox == tbxILineCalC)
                {
                    tbxITuneCalC.Text = tbxILineCalC.Text;
                }
            }

            // Check to see if we have everything we need
            if (tbxITuneCalA.Text == "" || tbxITuneCalB.Text == "" || tbxITuneCalC.Text == "" ||
                tbxILineCalA.Text == "" || tbxILineCalB.Text == "" || tbxILineCalC.Text == "")
            {
                calRefPassFailState = PassFailState.incomplete;
            }
            else
            {
                calRefPassFailState = PassFailState.pass;
            }
        }

        /// <summary>
        /// Writes the stored desiredControlMode and sets NoContactorSel to match, which
        /// buttonWriteFlash_Click uses for non-custom filters.
        /// </summary>
        private void btnWriteControlMode_Click(object sender, EventArgs e)
        {
            Controller.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, (int)Controller.desiredControlMode);
            if (Controller.desiredControlMode != SystemControlModes.NO_CONTACTOR)
            {
                NoContactorSel = false;
            }
            else
            {
                NoContactorSel = true;
            }
            foreach (DataGridViewRow rating in dgvRatingTable.Rows)
            {
                // The grid row whose first cell holds the control-mode address as a string is
                // shown in blue, to mark that its value has been written.
                if (Controller.data.ParamTable[ParamMap.SYS_CONTROL_MODE].Address.ToString() == (string)rating.Cells[0].Value)
                {
                    rating.DefaultCellStyle.BackColor = Color.Blue;
                    rating.DefaultCellStyle.ForeColor = Color.White;
                }

            }
            Log.AppendLog("Contactor Mode Written: " + Controller.desiredControlMode.ToString());
        }

        private void btnITHDAdjust(object sender, EventArgs e)
        {
            // The sender picks the direction, and the resulting offsets are logged whichever
            // button was pressed.
            ButtonBase button = (ButtonBase)sender;
            if (button == btnDecreaseITHDAdjust)
            {
                Controller.AdjustITHD(false);
            }
            else if (button == btnIncreaseITHDAdjust)
            {
                Controller.AdjustITHD(true);
            }
            Log.AppendLog("ITHD adjust factor paramater set to " + Controller.GetCurrentTHDOffsets());
        }

        private void btnVTHDAdjust_Click(object sender, EventArgs e)
        {
            ButtonBase button = (ButtonBase)sender;
            if (button == btnDecreaseVTHDAdjust)
            {
                Controller.AdjustVTHD(false);
            }
            else if (button == btnIncreaseVTHDAdjust)
            {
                Controller.AdjustVTHD(true);
            }
            Log.AppendLog("VTHD adjust factor paramater set to " + Controller.GetVoltageTHDOffsets());
        }

        private void btnNoContactor_Click(object sender, EventArgs e)
        {
            // The write happens only on Yes, so closing or answering No leaves the control mode
            // and NoContactorSel as they were.
            DialogResult result = MessageBox.Show("Set control mode to NO CONTACTOR?", "Only set NO CONTACTOR mode if there is no contactor in the filter",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            //confirm writing command
            if (result == DialogResult.Yes)
            {
                Controller.data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, (int)SystemControlModes.NO_CONTACTOR);
                NoContactorSel = true;
                Log.AppendLog("Control mode set to NO CONTACTOR.");
            }
        }
        #endregion

        /// <summary>
        /// Averages the three V_LOAD_*_THD values and the three V_LINE_*_THD values after dividing
        /// each raw value by 10. Both averages must be at most 1.0 to pass. For example, raw 8, 10
        /// and 12 give 0.8, 1.0 and 1.2, whose average of 1.0 passes.
        /// </summary>
        private PassFailState PostCalValidationCheck()
        {
            double lineVoltageAThd = Controller.data.ParamTable[ParamMap.V_LOAD_AB_THD].Value / 10.0;
            double lineVoltageBThd = Controller.data.ParamTable[ParamMap.V_LOAD_BC_THD].Value / 10.0;
            double lineVoltageCThd = Controller.data.ParamTable[ParamMap.V_LOAD_CA_THD].Value / 10.0;
            double lineVoltageThdAvg = (lineVoltageAThd + lineVoltageBThd + lineVoltageCThd) / 3;

            double loadVoltageAThd = Controller.data.ParamTable[ParamMap.V_LINE_AB_THD].Value / 10.0;
            double loadVoltageBThd = Controller.data.ParamTable[ParamMap.V_LINE_BC_THD].Value / 10.0;
            double loadVoltageCThd = Controller.data.ParamTable[ParamMap.V_LINE_CA_THD].Value / 10.0;
            double loadVoltageThdAvg = (loadVoltageAThd + loadVoltageBThd + loadVoltageCThd) / 3;

            if (lineVoltageThdAvg <= 1.0 && loadVoltageThdAvg <= 1.0)
            {
                return PassFailState.pass;
            }
            else
            {
                return PassFailState.fail;
            }
        }

        /// <summary>
        /// Check the the average values of the scalars with reference to already calibrated
        /// values from previous units, factring in the average cal XML file for the current
        /// and tap coupling
        /// </summary>
        /// <returns>whether out current calibration is OK</returns>
        private bool CheckRange()
        {
            // The average calibration data is loaded, and the rated current and power are
            // refreshed, before RangeCheckCalibrationData runs, because the range check works from
            // these values.
            Controller.ReadAverageCalData();
            Controller.Filter.ratedCurrent = Controller.data.ParamTable[ParamMap.RATED_CURRENT].Value.ToString();
            Controller.WriteFiltersRatedPower(Controller.Filter.ratedPower);

            CalibratorAverageErrorCode returnCode;
            List<AverageCalibrationRange> returnList;
            returnCode = Controller.RangeCheckCalibrationData(out returnList);

            // Only the GOOD result can make this false. Every other return code is logged and
            // leaves it true, so the range check is skipped rather than failed.
            bool checkRanges = true;
            if (returnCode == CalibratorAverageErrorCode.GOOD)
            {
                Log.AppendLog("Estimated Line & Tune Scalars Captured...");
                Log.AppendLog("I_LINE_EST_A_SCALAR : " + Controller.data.ParamTable[ParamMap.I_LINE_EST_A_SCALAR].Value);
                Log.AppendLog("I_LINE_EST_B_SCALAR : " + Controller.data.ParamTable[ParamMap.I_LINE_EST_B_SCALAR].Value);
                Log.AppendLog("I_LINE_EST_C_SCALAR : " + Controller.data.ParamTable[ParamMap.I_LINE_EST_C_SCALAR].Value);
                Log.AppendLog("I_TUNE_EST_A_SCALAR : " + Controller.data.ParamTable[ParamMap.I_TUNE_EST_A_SCALAR].Value);
                Log.AppendLog("I_TUNE_EST_B_SCALAR : " + Controller.data.ParamTable[ParamMap.I_TUNE_EST_B_SCALAR].Value);
                Log.AppendLog("I_TUNE_EST_C_SCALAR : " + Controller.data.ParamTable[ParamMap.I_TUNE_EST_C_SCALAR].Value);
                foreach (AverageCalibrationRange parameter in returnList)
                {
                    string s;
                    // Every parameter is logged, and one that is out of range does not stop the
                    // loop, so the log lists all out-of-range scalars.
                    if (parameter.CheckRange())
                    {
                        s = parameter.parameterString + " is within Range, Min:" + parameter.min + " Max:" + parameter.max;
                        Log.AppendLog(s);
                    }
                    else
                    {
                        s = parameter.parameterString + " is out of Range, Min:" + parameter.min + " Max:" + parameter.max;
                        Log.AppendLog(s);
                        checkRanges = false;
                    }
                }
            }
            else if (returnCode == CalibratorAverageErrorCode.NOT_ENOUGH_DATA)
            {
                Log.AppendLog($"Could not use Average Cal Data to do Range Check of Scalar Values, not enough data.".ToString());
            }
            else if (returnCode == CalibratorAverageErrorCode.PARSE_FAILED)
            {
                Log.AppendLog($"Program Failed to Parse the users filter for Average Cal. Failed to load XML File".ToString());
            }
            else if (returnCode == CalibratorAverageErrorCode.NO_DATA)
            {
                Log.AppendLog($"No Average Cal Data available for this filter, cannot do range check.".ToString());
            }
            else if (returnCode == CalibratorAverageErrorCode.NOT_FOUND)
            {
                Log.AppendLog($"Estimated Current Scalars could not be found in XML file.".ToString());
            }
            else if (returnCode == CalibratorAverageErrorCode.NULL_INPUT)
            {
                Log.AppendLog($"Estimated Current Scalars could not be found in XML file.".ToString());
            }
            else
            {
                Log.AppendLog($"Unkown Error has occured: {returnCode.ToString()}.".ToString());
            }

            if (!checkRanges)
            {
                string message = "The Calculated Magnitude Current Scalars are out of the acceptable range.";
                if (chxHighTHVD.Checked)
                {
                    message += "High THVD Option was selected, when this error was found verify the filter is wired properly or contact Engineering.";
                }
                // A CT_ENABLE value of 1 picks the CT wording. Any other value gives the general
                // wiring advice.
                if (Controller.data.ParamTable[ParamMap.CT_ENABLE].Value == 1)
                {
                    message += "Dual Current CT option was enabled, verify CT polarity and connections or contact Engineering.";
                }
                else
                {
                    message += "Check filter wiring and connections before continuing.";
                }
                message += "Please notify Engineering. Do you want to continue with Calibration?";
                // Yes leads to the password flow. No queues command value 300 with the erase
                // message and calls ToggleWindows(false), and the method returns false.
                if (MessageBox.Show(message, "Magnitude Current Scalars Error", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    // A second password attempt is allowed after the first invalid one.
                    int invalidPassword = EngineeringOverWriteFeature();
                    // A first invalid password gets exactly one more try. A cancel on either
                    // dialog returns 2 and so does not trigger the second erase below.
                    if (invalidPassword == 1)
                    {
                        invalidPassword = EngineeringOverWriteFeature();
                    }

                    // Only a second invalid password reaches this erase. Only a valid password
                    // reaches the override branch; a cancel has already queued an erase.
                    if (invalidPassword == 1)
                    {
                        MessageBox.Show("You have tied the invalid password 2 times now. Erasing Unit Calibration Data....", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        // This is the same command value and window toggle used on the No path and
                        // on a password cancel.
                        Controller.data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, 300);
                        ToggleWindows(false);
                    }
                    else if (invalidPassword == 0)
                    {
                        // A valid password makes the method return true and sets
                        // EngineeringScalarsOverride, which makes buttonWriteFlash_Click skip the
                        // range check on later clicks.
                        checkRanges = true;
                        Log.AppendLog("Engineering Override of Out of Range Estimated Scalar Values.");
                        Controller.EngineeringScalarsOverride = true;
                    }
                }
                else
                {
                    MessageBox.Show("Erasing Unit Calibration Data....", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    Controller.data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, 300);
                    ToggleWindows(false);
                }
            }

            return checkRanges;
        }

        /// <summary>
        /// Called Whenever the current average cal data is out of range.
        /// This will offer the option to X out of the window and start over the calibration 
        /// or to press okay which will prompt the user for a password.
        /// </summary>
        /// <returns>1 if an invalid password was entered, 2 if canceled, otherwise 0</returns>
        private int EngineeringOverWriteFeature()
        {
            // Shows the password dialog modally. Every path below disposes it and creates a new
            // Enter_Password, so the next call starts with a fresh dialog.
            if (frmPassword.ShowDialog() == DialogResult.OK)
            {
                // Compares the dialog's return value with the engineering password. Only an OK
                // click with a wrong value counts as an invalid attempt (returns 1). Cancel queues
                // the erase itself and returns 2.
                if (frmPassword.ReturnValue != "<engineering-password>")
                {
                    // A wrong entry is reported to the user before returning 1, and the caller
                    // then decides whether to allow another try or to erase.
                    MessageBox.Show("Invalid Password. Please try again", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    frmPassword.Dispose();
                    frmPassword = new Enter_Password();
                    return 1;
                }
            }
            else
            {
                MessageBox.Show("You have canceled the over-wrtiing process. Erasing Unit Calibration Data....", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                Controller.data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, 300);
                ToggleWindows(false);
                frmPassword.Dispose();
                frmPassword = new Enter_Password();
                return 2;
            }
            // Reached only when OK was clicked with a matching value.
            frmPassword.Dispose();
            frmPassword = new Enter_Password();
            return 0;
        }

        private void buttonWriteFlash_Click(object sender, EventArgs e)
        {
            // The first matching branch decides whether the range check runs. The order is: an
            // earlier engineering override, then a zero tap gain with High THVD checked, then the
            // CT status.
            bool checkRange = false;

            if (Controller.EngineeringScalarsOverride)
            {
                checkRange = true;
            }
            else if (Controller.GetTapGain() == 0 && chxHighTHVD.Checked)
            {
                checkRange = true;
                Log.AppendLog("Not enough data to do a range check for a filter with High THVD enabled");
            }
            else if (Controller.GetCTStatus() != CTStatus.LINE_CT)
            {
                // The scalar range check runs only when the CT is not LINE_CT. CheckRange can
                // itself lead to the password dialogs or queue an erase.
                checkRange = CheckRange();
            }
            else if (Controller.GetCTStatus() == CTStatus.LINE_CT)
            {
                Log.AppendLog("Not enough data to do a range check for a filter with CTs enabled");
                checkRange = true;
            }
            else if (Controller.GetTapGain() != 0 || !chxHighTHVD.Checked)
            {
                checkRange = CheckRange();
            }
            else
            {
                checkRange = true;
            }

            // When the range check fails and is not overridden, nothing more happens here: no save
            // is attempted and CheckForFailCondition is not called.
            if (checkRange)
            {
                Console.WriteLine("Check range is true");
                // The save stage is reset before validation, so an earlier failure does not remain
                // if this attempt passes.
                savePassFailState = PassFailState.incomplete;
                if (PostCalInputValidationOK())
                {
                    Console.WriteLine("Post Cal Input validation has passed");
                    // Reset power metering before starting flash.
                    Controller.WriteTestParameters(0, 0);

                    // A custom filter gets the control mode loaded from its sheet. Otherwise the
                    // mode is NO_CONTACTOR if it was chosen or already read back, and
                    // AUTOLOAD_ACTIVEFILTER if not.
                    if (Controller.IsCustomFilter)
                    {
                        Controller.SetContactor(Controller.desiredControlMode);
                        Log.AppendLog("Desired Contactor Option: " + Controller.desiredControlMode.ToString());
                    }
                    else
                    {
                        if (NoContactorSel || Controller.data.ParamTable[ParamMap.SYS_CONTROL_MODE_RO].Value == (int)SystemControlModes.NO_CONTACTOR)
                        {
                            Controller.SetContactor(SystemControlModes.NO_CONTACTOR);
                        }
                        else
                        {
                            Controller.SetContactor(SystemControlModes.AUTOLOAD_ACTIVEFILTER);
                        }
                    }
                    // saveCommandSent and ConfigRecheckGUIUpdate(true) follow the first queued
                    // save command, and the same command value is queued two more times after the
                    // status refresh.
                    Controller.data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, 9);
                    saveCommandSent = true;
                    ConfigRecheckGUIUpdate(true);
                    Log.AppendLog("Flash write started.");

                    //attempt to update the status registers so that the input states and such will be updated with the poll loops.
                    RefreshStatusParametersUI();

                    Controller.data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, 9);
                    Controller.data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, 9);
                }
                else
                {
                    savePassFailState = PassFailState.fail;
                }
                // The fail count runs after both a successful and a rejected save, so a rejected
                // save shows the failure warning.
                CheckForFailCondition();
            }
        }

        private bool PostCalInputValidationOK()
        {
            // These else-if checks stop at the first failure and show its message box, so only one
            // reason is shown per attempt.
            bool isValid = true;
            if (!SerialNumber.ValidateSerialNumberFromData(Controller.data))
            {
                MessageBox.Show("Cannot save calibration. Serial Number Invalid.");
                isValid = false;
            }
            else if (string.Equals(lblPresentRatedPower.Text, Controller.defaultPowerRatingString))
            {
                MessageBox.Show("Cannot save calibration. Unit rating not selected");
                isValid = false;
            }
            // Check if custom unit is checked. If so the following filter control mode check not required.
            else if (cbxUseCustomUnitTable.Checked && Controller.desiredControlMode != Controller.GetContactor())
            {
                MessageBox.Show("Custom Unit Desired Control mode is not correct. Write control mode before saving calibration.");
                isValid = false;
            }
            // check if no custom unit and filter control mode is not correct.
            else if (!cbxUseCustomUnitTable.Checked && Controller.GetContactor() != SystemControlModes.AUTOLOAD_ACTIVEFILTER
                && Controller.GetContactor() != SystemControlModes.NO_CONTACTOR)
            {
                MessageBox.Show("Make sure Filter's Contactor Mode is set to AUTO_LOAD control mode before saving calibration (or if unit has no contactor set NO_CONTACOR mode).");
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Counts the stage fields that are fail. Stages left incomplete do not count, so a pass
        /// here does not require every stage to have passed.
        /// </summary>
        private void CheckForFailCondition()
        {
            int result = 0;
            // The metering states are refreshed first, so the three metering checks below use
            // current values.
            UpdateMeteringCheckState();

            if (unitSetupPassFailState == PassFailState.fail)
            {
                result++;
            }
            if (testSetupPassFailState == PassFailState.fail)
            {
                result++;
            }
            if (calStartPassFailState == PassFailState.fail)
            {
                result++;
            }
            if (calRefPassFailState == PassFailState.fail)
            {
                result++;
            }
            if (postCalPassFailState == PassFailState.fail)
            {
                result++;
            }
            if (savePassFailState == PassFailState.fail)
            {
                result++;
            }
            if (configCheckPassFailState == PassFailState.fail)
            {
                result++;
            }
            if (meteringForceOpenPassFailState == PassFailState.fail)
            {
                result++;
            }
            if (meteringForceClosePassFailState == PassFailState.fail)
            {
                result++;
            }
            if (meteringCheckPassFailState == PassFailState.fail)
            {
                result++;
            }

            // Any failure only shows the warning. The config-check button is enabled only when the
            // count is zero, and nothing here disables it again.
            if (result != 0)
            {
                MessageBox.Show("Fail Detected - Check Input.\nIf issue could not be corrected, click 'Save log file' " +
                    "and report failure to Engineering.", "Unit Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                buttonCheckConfig.Enabled = true;
            }
        }
    }
}
