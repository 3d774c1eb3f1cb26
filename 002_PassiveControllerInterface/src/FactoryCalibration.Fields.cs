/*
 * The rest of the unit calibration form: its state, its constructor, the status refresh that
 * drives the pass marks, the handlers the designer wires that the other two pieces lack, and the
 * controls InitializeComponent creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ParameterManager;
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerLogic;
using static PassiveControllerInterface.PassFail;

namespace PassiveControllerInterface
{
    public partial class FactoryCalibration
    {
        /// <summary>
        /// Milliseconds the refresh worker sleeps between status refreshes. Each refresh follows
        /// one sleep, so the form polls about twice a second, plus the time the refresh itself
        /// takes.
        /// </summary>
        private const int uiRefreshDelay = 500;

        /// <summary>
        /// Built in the constructor from the data and logic it is given. The refresh and every
        /// handler below reach the parameter table, the filter choices and the calibration lists
        /// through it.
        /// </summary>
        private FactoryCalibrationController Controller;
        private Enter_Password frmPassword;
        private DebugWaveform formDebugWaveform;
        private Dashboard.InformationWindow CompletetionInfo;

        /// <summary>
        /// Cleared by the main window once it has acted on the opening of this form.
        /// </summary>
        public bool IsOpend;

        // One state per step and sub-step; the refresh copies them to the pass/fail boxes.
        private PassFailState unitSetupPassFailState;
        /// <summary>
        /// These five sub-step states are the ones the refresh folds into unitSetupPassFailState.
        /// The model, voltage, frequency and power handlers below set the first four as their
        /// selections are made.
        /// </summary>
        private PassFailState unitSetupModelNumberPassFailState;
        private PassFailState unitSetupModelRatedVoltagePassFailState;
        private PassFailState unitSetupModelRatedFrequencyPassFailState;
        private PassFailState unitSetupModelRatedPowerPassFailState;
        private PassFailState unitSetupSalesOrderNumberPassFailState;
        /// <summary>
        /// Moved only by the refresh, from incomplete to pass, once a calibration has been seen
        /// starting and then finishing.
        /// </summary>
        private PassFailState calStartPassFailState;
        private PassFailState calRefPassFailState;
        private PassFailState postCalPassFailState;
        /// <summary>
        /// Passed by the refresh once saveCommandSent is set and the unit reports that it took the
        /// save command.
        /// </summary>
        private PassFailState savePassFailState;
        private PassFailState configCheckPassFailState;
        private PassFailState testSetupPassFailState;
        private PassFailState meteringForceOpenPassFailState;
        private PassFailState meteringForceClosePassFailState;
        /// <summary>
        /// Not set by any handler. UpdateMeteringCheckState recomputes it from the two contactor
        /// states on every refresh.
        /// </summary>
        private PassFailState meteringCheckPassFailState;
        private PassFailState summaryPassFailState;

        private bool NoContactorSel;
        /// <summary>
        /// Set when step 3 passes; step 4 is judged by saveCommandSent, so nothing reads it.
        /// </summary>
        private bool SaveParameters;
        /// <summary>
        /// Set when step 4 sends the save command; the refresh passes the step once it is taken.
        /// </summary>
        private bool saveCommandSent;
        private bool ForceOpenCheckBypass;
        private bool MeteringRecheckInProcess;
        private uint testVoltage;
        private uint testFrequency;
        /// <summary>
        /// Set when the unit is first seen calibrating; MinValue while no calibration has been seen.
        /// </summary>
        private DateTime calStartTime = DateTime.MinValue;

        /// <summary>
        /// The order matters here. InitializeComponent creates the controls that every later line
        /// fills, and the controller must exist before its option and ID lists are read. The
        /// refresh worker starts last, so its first pass finds the form fully set up.
        /// </summary>
        public FactoryCalibration(PCData data, PCLogic logic)
        {
            InitializeComponent();
            Controller = new FactoryCalibrationController(data, logic);
            frmPassword = new Enter_Password();

            // Every step and sub-step starts incomplete. The refresh then pushes these states to
            // the pass/fail boxes on its first pass.
            unitSetupPassFailState = PassFailState.incomplete;
            unitSetupModelNumberPassFailState = PassFailState.incomplete;
            unitSetupModelRatedVoltagePassFailState = PassFailState.incomplete;
            unitSetupModelRatedFrequencyPassFailState = PassFailState.incomplete;
            unitSetupModelRatedPowerPassFailState = PassFailState.incomplete;
            unitSetupSalesOrderNumberPassFailState = PassFailState.incomplete;
            calStartPassFailState = PassFailState.incomplete;
            calRefPassFailState = PassFailState.incomplete;
            postCalPassFailState = PassFailState.incomplete;
            savePassFailState = PassFailState.incomplete;
            configCheckPassFailState = PassFailState.incomplete;
            testSetupPassFailState = PassFailState.incomplete;
            meteringForceOpenPassFailState = PassFailState.incomplete;
            meteringForceClosePassFailState = PassFailState.incomplete;
            meteringCheckPassFailState = PassFailState.incomplete;
            summaryPassFailState = PassFailState.incomplete;

            // The model list holds only the options offered at factory access level.
            cbxModelSelect.Items.AddRange(ModelSelect.ModelOptionsGet(ParamAccessLevel.FACTORY));
            // CT ratios are listed as text, so anything that reads the choice back reads a string.
            foreach (int ratio in Controller.CTsRatioOptions)
            {
                cbxCTRatio.Items.Add(ratio.ToString());
            }

            // The reference current boxes write the six calibration references, in the
            // controller's channel order.
            tbxILineCalA.LinkedParameter = Controller.magCalRefParameterIDList[0];
            tbxILineCalB.LinkedParameter = Controller.magCalRefParameterIDList[1];
            tbxILineCalC.LinkedParameter = Controller.magCalRefParameterIDList[2];
            tbxITuneCalA.LinkedParameter = Controller.magCalRefParameterIDList[3];
            tbxITuneCalB.LinkedParameter = Controller.magCalRefParameterIDList[4];
            tbxITuneCalC.LinkedParameter = Controller.magCalRefParameterIDList[5];
            // Applies the calibrate-currents checkbox's designer state to the reference current
            // fields once, before any user change.
            ReferenceCurrentFieldSetup(chbxCalCurrents.Checked);
            // Adds one row per channel, holding the name and four empty cells. The refresh later
            // fills cells 1 to 4 by row index, so the row count here must equal the controller's
            // name list count.
            foreach (string channel in Controller.parameterRowNameStringList)
            {
                dataGridViewMags.Rows.Add(channel, "", "", "", "");
            }

            // Steps 4 to 7 open one after the other as the earlier steps pass.
            gbxWriteFlash.Enabled = false;
            buttonCheckConfig.Enabled = false;
            gbxMeteringReCheck.Enabled = false;
            gbxDumpParameters.Enabled = false;
            // Both metering group updates run once here, so those groups match their starting
            // state before the first refresh.
            MeteringCheckGUIUpdate();
            MeteringRecheckGUIUpdate();

            // The log is bound to the controller as a unit-calibration log before the log file is
            // set up and before any handler can append to it.
            Log.InitLog(Controller, LogType.UnitCal);
            // The local-save checkbox picks where the log goes. The path label changes only when
            // setup reports success; otherwise it keeps its designer text.
            if (Controller.SetupLogFile(cbxSaveLocally.Checked, true))
            {
                labelLogFilePath.Text = "Path: " + Controller.calFile.LogFilePath;
            }
            // Raised here and cleared by the main window once it has acted on the opening.
            IsOpend = true;
            // Starts the polling loop. The first refresh comes after one uiRefreshDelay sleep.
            bwRefresher.RunWorkerAsync();
        }

        /// <summary>
        /// Enables or disables the set-up and calibration steps (1 to 4) together.
        /// </summary>
        private void ToggleWindows(bool enable)
        {
            gbxPreCalSetup.Enabled = enable;
            gbxCalibrateSetup.Enabled = enable;
            gbxPostCalUnitSetup.Enabled = enable;
            gbxWriteFlash.Enabled = enable;
        }

        /// <summary>
        /// Runs on a worker thread and only sleeps. All control updates wait for
        /// RunWorkerCompleted, which BackgroundWorker raises on the thread that started it, here
        /// the UI thread.
        /// </summary>
        private void bwRefresher_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.Sleep(uiRefreshDelay);
        }

        /// <summary>
        /// Each completion refreshes the form and then restarts the worker, which gives a steady
        /// loop of sleep, refresh, sleep. The restart sits in finally, so a refresh that throws
        /// still schedules the next one.
        /// </summary>
        private void bwRefresher_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Once the form is disposed, this pass skips the refresh and the restart, and the
                // loop ends.
                if (!IsDisposed)
                {
                    RefreshStatusParametersUI();
                }
            }
            catch (Exception ex)
            {
                // Failures are written only to the console. The form stays open, and the step
                // marks keep the values from the last pass that completed.
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
            finally
            {
                if (!IsDisposed)
                {
                    // The restart happens only after the previous run has completed, so
                    // RunWorkerAsync is never called while the worker is busy.
                    bwRefresher.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Shows what the unit reports and moves the steps that finish on the unit's side: the
        /// calibration (started, then all six channels done), the save (the save command taken)
        /// and the summaries of the unit setup and the metering re-check.
        /// </summary>
        private void RefreshStatusParametersUI()
        {
            // The parameter table this pass reads. Every label below shows that table's value for
            // its parameter at the moment of the read.
            ConcurrentParameterTable table = Controller.data.ParamTable;
            // The status values come back keyed by ParamMap names. A key missing from the
            // dictionary throws here, and the caller's catch then skips the rest of this pass,
            // including the step marks.
            Dictionary<string, string> status = Controller.RefreshStatusParameters();
            labelPresentSystemState.Text = status[ParamMap.SYS_STATE];
            labelParamState.Text = "Param: " + status[ParamMap.PARAM_STATE];
            labelCalTimer.Text = status[ParamMap.SYS_NULL_TMR];

            // The serial number shown is read back from the local data copy, which the serial
            // number handler also writes. A write therefore shows on the next refresh.
            SerialNumber.ReadSerialNumberFromData(Controller.data, out uint lineNumber, out uint jobNumber);
            labelPresentSerialNumber.Text = SerialNumber.GetSerialNumberString(lineNumber, jobNumber);
            lblPresetModel.Text = ModelSelect.ModelStringGet(table[ParamMap.DSP_MODEL_NUM_RO].Value, true);
            lblPresentRatedVoltage.Text = PCLogic.getFormattedValue(table[ParamMap.RATED_VOLTAGE_RO].Value, DataCategory.VOLTAGE);
            lblPresentRatedFrequency.Text = table[ParamMap.RATED_FREQUENCY].Value.ToString();
            lblPresentRatedCurrent.Text = PCLogic.getFormattedValue(table[ParamMap.RATED_CURRENT].Value, DataCategory.CURRENT);
            // Shows the sum of the two kVAR step values. For example, step values of 50 and 25
            // display as 75.
            lblPresentKVAR.Text = (table[ParamMap.SYS_PF_STEP_1_KVAR].Value + table[ParamMap.SYS_PF_STEP_2_KVAR].Value).ToString();
            // Shows the filter's chosen rated power, or the controller's default string while that
            // choice is null or empty.
            lblPresentRatedPower.Text = string.IsNullOrEmpty(Controller.Filter.ratedPower) ? Controller.defaultPowerRatingString : Controller.Filter.ratedPower;
            labelPresentTuneThermalSwitch.Text = Controller.GetTuneThermalSwitchStatus().ToString();
            labelPresentLineThermalSwitch.Text = Controller.GetLineThermalSwitchStatus().ToString();
            labelPresentAutoReset.Text = Controller.GetAutoReset().ToString();
            labelPresentCT.Text = Controller.GetCTStatus().ToString();
            lblPresentCTRatio.Text = Controller.GetCTsRatio().ToString();
            // The raw read-only control mode value is cast straight to the enum. It decides both
            // the mode label and whether the debug notice shows.
            SystemControlModes controlMode = (SystemControlModes)table[ParamMap.SYS_CONTROL_MODE_RO].Value;
            labelPresentControlMode.Text = ModelSelect.SystemControlModeStringGet(controlMode);
            // The debug notice is visible only while the unit is in DEBUG_FORCE_CLOSE mode, and is
            // hidden in every other mode.
            txtDebugNotice.Visible = controlMode == SystemControlModes.DEBUG_FORCE_CLOSE;
            labelPresentITHDAdjust.Text = Controller.GetCurrentTHDOffsets();
            labelPresentVTHDAdjust.Text = Controller.GetVoltageTHDOffsets();
            labelPresentTestVoltage.Text = Controller.GetTestVoltage();
            labelPresentTestFrequency.Text = Controller.GetTestFrequency();

            // The A, B and C voltage labels show the line-to-line readings AB, BC and CA in turn.
            labelVLineA.Text = "A: " + PCLogic.getFormattedValue(table[ParamMap.V_LINE_AB_RMS].Value, DataCategory.VOLTAGE);
            labelVLineB.Text = "B: " + PCLogic.getFormattedValue(table[ParamMap.V_LINE_BC_RMS].Value, DataCategory.VOLTAGE);
            labelVLineC.Text = "C: " + PCLogic.getFormattedValue(table[ParamMap.V_LINE_CA_RMS].Value, DataCategory.VOLTAGE);
            labelILineA.Text = "A: " + PCLogic.getFormattedValue(table[ParamMap.I_LINE_A_RMS].Value, DataCategory.CURRENT);
            labelILineB.Text = "B: " + PCLogic.getFormattedValue(table[ParamMap.I_LINE_B_RMS].Value, DataCategory.CURRENT);
            labelILineC.Text = "C: " + PCLogic.getFormattedValue(table[ParamMap.I_LINE_C_RMS].Value, DataCategory.CURRENT);
            labelITuneA.Text = "A: " + PCLogic.getFormattedValue(table[ParamMap.I_TUNE_A_RMS].Value, DataCategory.CURRENT);
            labelITuneB.Text = "B: " + PCLogic.getFormattedValue(table[ParamMap.I_TUNE_B_RMS].Value, DataCategory.CURRENT);
            labelITuneC.Text = "C: " + PCLogic.getFormattedValue(table[ParamMap.I_TUNE_C_RMS].Value, DataCategory.CURRENT);
            labelILoadA.Text = "A: " + PCLogic.getFormattedValue(table[ParamMap.I_LOAD_A_RMS].Value, DataCategory.CURRENT);
            labelILoadB.Text = "B: " + PCLogic.getFormattedValue(table[ParamMap.I_LOAD_B_RMS].Value, DataCategory.CURRENT);
            labelILoadC.Text = "C: " + PCLogic.getFormattedValue(table[ParamMap.I_LOAD_C_RMS].Value, DataCategory.CURRENT);

            // Reloads the controller's calibration lists, which the loop below copies. The loop
            // indexes the four value lists by row number, so each list must be at least as long as
            // the channel name list.
            Controller.RefreshMagCalParameters();
            for (int i = 0; i < Controller.parameterRowNameStringList.Count; i++)
            {
                DataGridViewRow row = dataGridViewMags.Rows[i];
                row.Cells[1].Value = Controller.magCalScalarValueList[i];
                row.Cells[2].Value = Controller.magCalRefValueList[i];
                row.Cells[3].Value = Controller.magCalMeasuredValueList[i];
                row.Cells[4].Value = Controller.magCalCompletedList[i];
            }

            // Step 1 passes once every one of its choices has passed; any failed choice fails it.
            PassFailState[] unitSetupStates = { unitSetupModelNumberPassFailState, unitSetupModelRatedVoltagePassFailState,
                unitSetupModelRatedFrequencyPassFailState, unitSetupModelRatedPowerPassFailState, unitSetupSalesOrderNumberPassFailState };
            // When every sub-step has passed, step 1 passes. Otherwise any failed sub-step fails
            // it. If neither holds, the step keeps its last state, so a step that has passed stays
            // passed until a sub-step fails.
            if (Array.TrueForAll(unitSetupStates, s => s == PassFailState.pass))
            {
                unitSetupPassFailState = PassFailState.pass;
            }
            else if (Array.Exists(unitSetupStates, s => s == PassFailState.fail))
            {
                unitSetupPassFailState = PassFailState.fail;
            }

            // Step 2: the unit takes the start command by raising its calibration flag with the
            // timer running; the flag is answered so it does not calibrate again. A new
            // calibration gets a new scalar range check. The step passes when all six channels
            // report done.
            if (calStartPassFailState == PassFailState.incomplete)
            {
                // calStartTime at MinValue means no start has been seen yet, and a raised flag
                // counts only while the calibration timer is above zero. Because the two branches
                // are joined by else-if, a start and its completion are never recognised in the
                // same pass, so at least one refresh interval lies between them. Within this
                // method calStartTime is never cleared, so only the first start is recognised.
                if (calStartTime == DateTime.MinValue && Controller.GetSystemMagCallibration() && Controller.calTimerSeconds > 0)
                {
                    calStartTime = DateTime.Now;
                    // The scalar override is cleared at the start, which puts the new
                    // calibration's scalars through the range check again.
                    Controller.EngineeringScalarsOverride = false;
                    // Answers the unit's calibration flag, as the step comment describes, so the
                    // same start is not taken twice.
                    Controller.PollSystemMagCalibration();
                    Log.AppendLog("Magnitude calibration started.");
                }
                else if (calStartTime != DateTime.MinValue && Controller.IsBoardUnitCalibrated())
                {
                    // Once this is set, the outer incomplete check stops any further start or
                    // completion checks on later passes.
                    calStartPassFailState = PassFailState.pass;
                    Log.AppendLog("Magnitude calibration complete.");
                }
            }

            // Step 4: the save is seen once the unit has taken the save command that this step
            // sent, and no other command has been written to the command register since.
            if (saveCommandSent && savePassFailState == PassFailState.incomplete
                && table[ParamMap.PARAM_USER_CMD_REQ].IsWriteSuccessful == 1
                && table[ParamMap.PARAM_USER_CMD_REQ].Requested == (int)ParamStateCommands.SAVE_CURRENT_VALUES)
            {
                savePassFailState = PassFailState.pass;
                // Cleared so that a later save needs a new send from step 4. The save state has
                // also left incomplete, so this block will not pass again.
                saveCommandSent = false;
                Log.AppendLog("Calibration data saved to flash.");
            }

            // Step 6 is recomputed before the marks are pushed, so this pass shows the contactor
            // results it has just seen.
            UpdateMeteringCheckState();

            // All step marks are pushed together at the end. A state changed by a handler
            // therefore appears on the next pass, up to about one refresh interval later.
            passFailUnitSetup.Set(unitSetupPassFailState);
            passFailStartCal.Set(calStartPassFailState);
            passFailCalRef.Set(calRefPassFailState);
            passFailPostCal.Set(postCalPassFailState);
            passFailSave.Set(savePassFailState);
            // The configuration check group sets its own mark from the state it is given.
            gbxConfigurationReCheck.UpdatePasFailConfigCheck(configCheckPassFailState);
            passFailSetTest.Set(testSetupPassFailState);
            passFailForceOpen.Set(meteringForceOpenPassFailState);
            passFailForceClose.Set(meteringForceClosePassFailState);
            passFailMeteringCheck.Set(meteringCheckPassFailState);
            passFailFinal.Set(summaryPassFailState);
        }

        /// <summary>
        /// Step 6 passes when both contactor checks pass, and fails when either fails.
        /// </summary>
        private void UpdateMeteringCheckState()
        {
            // Both passing comes first and yields pass. Either failing yields fail. Unlike step 1,
            // every other mix, such as open passed with close still incomplete, returns step 6 to
            // incomplete.
            if (meteringForceOpenPassFailState == PassFailState.pass && meteringForceClosePassFailState == PassFailState.pass)
            {
                meteringCheckPassFailState = PassFailState.pass;
            }
            else if (meteringForceOpenPassFailState == PassFailState.fail || meteringForceClosePassFailState == PassFailState.fail)
            {
                meteringCheckPassFailState = PassFailState.fail;
            }
            else
            {
                meteringCheckPassFailState = PassFailState.incomplete;
            }
        }

        private void btnTesterInitials_Click(object sender, EventArgs e)
        {
            // Only an exactly empty box is refused, with an error message and nothing stored.
            // Otherwise the initials are kept on the controller, logged and echoed into the label.
            if (tbxTesterInitials.Text == "")
            {
                MessageBox.Show("Please enter initials before writing.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Controller.testInitials = tbxTesterInitials.Text;
            Log.AppendLog("Tester initials: " + Controller.testInitials);
            lblTesterInitials.Text = Controller.testInitials;
        }

        private void btnSalesNumber_Click(object sender, EventArgs e)
        {
            // Text that does not parse leaves the number at 0, and the two range checks then
            // decide whether that 0 is accepted. The line number is parsed the same way.
            uint.TryParse(tbxJobNumber.Text, out uint jobNumber);
            uint.TryParse(tbxLineNumber.Text, out uint lineNumber);
            if (SerialNumber.JobNumberIsOK(jobNumber) && SerialNumber.LineNumberIsOK(lineNumber))
            {
                // The number is written to the unit through the controller and to the local data
                // copy. The refresh reads the local copy back into the serial number label.
                Controller.WriteSerialNumber(lineNumber, jobNumber);
                SerialNumber.WriteSerialNumberToData(Controller.data, lineNumber, jobNumber);
                Log.AppendLog("Serial number set to " + SerialNumber.GetSerialNumberString(lineNumber, jobNumber) + ".");
            }
            else
            {
                // A number that fails the range check is only logged. Neither the unit nor the
                // local copy is changed.
                Log.AppendLog("Serial number parse failed.");
            }
        }

        private void btnWriteSalesOrder_Click(object sender, EventArgs e)
        {
            // The sales order number is checked and, when accepted, echoed into the present-value
            // label. A refused number leaves the label unchanged.
            if (SalesNumberCheckOk())
            {
                lblSalesOrderPresent.Text = Controller.salesOrderNumber.ToString();
            }
        }

        private void cbxModelSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty selection is ignored. That happens while the list is cleared or when no
            // item is chosen.
            if (cbxModelSelect.SelectedIndex < 0 || cbxModelSelect.Text == "")
            {
                return;
            }
            // The model ID returned from the filter update decides which rated voltages are
            // offered next.
            int model = Controller.UpdateFilterModel(cbxModelSelect.Text, Mode.STANDARD);
            cbxVoltageSelectionGUIUpdate(model);
            // The model sub-step passes on any non-empty choice. There is no failing case for it
            // here.
            unitSetupModelNumberPassFailState = PassFailState.pass;
            Log.AppendLog("Model set to " + cbxModelSelect.Text + ".");
        }

        private void cbxVoltage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxRatedVoltage.SelectedIndex < 0)
            {
                return;
            }
            // Text that does not parse becomes 0 and goes to the rated voltage check. The
            // frequency list is rebuilt from this voltage before the check, so it is rebuilt
            // whether or not the check passes.
            Int32.TryParse(cbxRatedVoltage.Text, out var ratedVoltage);
            cbxFrequencySelectGUIUpdate(ratedVoltage);
            if (Controller.RatedVoltageCheck(ratedVoltage))
            {
                Controller.UpdateFiltersVoltage(cbxRatedVoltage.Text);
                unitSetupModelRatedVoltagePassFailState = PassFailState.pass;
                Log.AppendLog("Rated voltage set to " + ratedVoltage.ToString() + "V.");
            }
            else
            {
                unitSetupModelRatedVoltagePassFailState = PassFailState.fail;
                Log.AppendLog("Rated voltage set of " + ratedVoltage.ToString() + "V failed.");
            }
            // The rated power list depends on both voltage and frequency, so it is reloaded after
            // a passed check as well as after a failed one.
            reloadRatedPowerComboBox();
        }

        private void cbxRatedFrequency_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxRatedFrequency.SelectedIndex < 0)
            {
                return;
            }
            // Text that does not parse becomes 0 and goes to the frequency check. The
            // unit-of-power label changes only on a passed check.
            Int32.TryParse(cbxRatedFrequency.Text, out var ratedFrequency);
            if (Controller.RatedFrequencyCheck(ratedFrequency))
            {
                Controller.UpdateFiltersFrequency(cbxRatedFrequency.Text);
                lblRatedHpKvar.Text = Controller.Filter.unitOfPower;
                unitSetupModelRatedFrequencyPassFailState = PassFailState.pass;
                Log.AppendLog("Rated frequency set to " + ratedFrequency.ToString() + "Hz.");
            }
            else
            {
                unitSetupModelRatedFrequencyPassFailState = PassFailState.fail;
                Log.AppendLog("Rated frequency set failed.");
            }
            reloadRatedPowerComboBox();
        }

        /// <summary>
        /// Writes the selected rating's row of the lookup table and lists it in the rating table.
        /// As for a custom sheet, the row's control mode is only kept as the desired mode.
        /// </summary>
        private void comboBoxRatedPower_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing is done while no rating is selected, for example while the list is being
            // reloaded.
            if (cbxRatedPower.SelectedIndex < 0)
            {
                return;
            }
            string ratedPower = cbxRatedPower.Text;
            // The rating text selects a set that maps parameter IDs to the values to write. An
            // unknown rating gives an empty set.
            Dictionary<int, int> writeValueSet = Controller.data.ParamTable.LoadWriteValueSet(ratedPower);
            // The grid is rebuilt on every selection, so it shows only the current rating's rows.
            dgvRatingTable.Rows.Clear();
            foreach (KeyValuePair<int, int> kvp in writeValueSet)
            {
                Parameter parameter = Controller.data.ParamTable[kvp.Key];
                // Each row shows the ID, description, table default and new value. The control
                // mode row is listed like the rest, even though it is not written to the unit.
                dgvRatingTable.Rows.Add(kvp.Key.ToString(), parameter.Description, parameter.Default.ToString(), kvp.Value.ToString());
                // Checked by base name. Every other parameter in the set is queued for writing,
                // one queue entry per row. For example, a set of three entries that includes the
                // control mode gives three rows and two queued writes.
                if (parameter.BaseName == ParamMap.SYS_CONTROL_MODE)
                {
                    Controller.desiredControlMode = (SystemControlModes)kvp.Value;
                }
                else
                {
                    Controller.data.ParamTable.EnqueueWriteParam(kvp.Key, kvp.Value, true);
                }
            }
            // An empty set fails the power sub-step, leaves the grid empty and queues nothing. A
            // non-empty set updates the filter's rated power, which the refresh then shows.
            if (writeValueSet.Count > 0)
            {
                Controller.UpdateFiltersRatedPower(ratedPower);
                unitSetupModelRatedPowerPassFailState = PassFailState.pass;
                Log.AppendLog("Unit power rating selected as " + ratedPower + Controller.Filter.unitOfPower + ".");
            }
            else
            {
                unitSetupModelRatedPowerPassFailState = PassFailState.fail;
                Log.AppendLog("Unit power rating " + ratedPower + " not found in the rating table.");
            }
        }

        /// <summary>
        /// Custom units take model, ratings and control mode from a custom parameter sheet instead
        /// of the model and rating choices.
        /// </summary>
        private void cbxUseCustomUnitTable_CheckedChanged(object sender, EventArgs e)
        {
            // Custom mode swaps which inputs are usable. The custom part choices turn on, and the
            // four model and rating choices turn off.
            bool custom = cbxUseCustomUnitTable.Checked;
            cbxCustomUnitSelect.Enabled = custom;
            tbxCustomPartNum.Enabled = custom;
            cbxModelSelect.Enabled = !custom;
            cbxRatedVoltage.Enabled = !custom;
            cbxRatedFrequency.Enabled = !custom;
            cbxRatedPower.Enabled = !custom;
            // The selection is reset before the items are cleared, so the custom choice never
            // points at a removed item.
            cbxCustomUnitSelect.SelectedIndex = -1;
            cbxCustomUnitSelect.Items.Clear();
            if (custom)
            {
                foreach (string customPartNum in CustomRatingTableRepo.GetCustomPartNumbers(true))
                {
                    // Each custom sheet is listed by its file name without folder or extension.
                    // For example, a path ending in ABC.csv lists as ABC.
                    cbxCustomUnitSelect.Items.Add(Path.GetFileNameWithoutExtension(customPartNum));
                }
            }
            else
            {
                // Leaving custom mode clears the controller's data through ClearData.
                Controller.ClearData();
            }
            // In both modes the rating grid and the controller's custom table are emptied, so no
            // rows from the previous mode remain.
            dgvRatingTable.Rows.Clear();
            Controller.customRatingTable.Clear();
        }

        #region controls
        private System.Windows.Forms.Label labelParamState;
        private System.Windows.Forms.Label labelPresentSystemState;
        /// <summary>
        /// Drives the polling loop. The constructor starts it, and each completion restarts it
        /// until the form is disposed.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bwRefresher;
        private System.Windows.Forms.Button btnWriteControlMode;
        private System.Windows.Forms.CheckBox chbxCalCurrents;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// The refresh fills this grid by cell index. Column 0 holds the channel name, then come
        /// the scalar, the reference, the measured value and the completed flag.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewMags;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox gbxCalibrateSetup;
        private PassFail passFailStartCal;
        private System.Windows.Forms.Label labelCalTimer;
        /// <summary>
        /// The six reference current boxes are linked to the controller's calibration reference IDs
        /// in the constructor, in channel order.
        /// </summary>
        private ExtendedTextBox tbxITuneCalC;
        private System.Windows.Forms.Button buttonStartMagCalibration;
        private ExtendedTextBox tbxITuneCalB;
        private ExtendedTextBox tbxITuneCalA;
        private ExtendedTextBox tbxILineCalC;
        private ExtendedTextBox tbxILineCalB;
        private ExtendedTextBox tbxILineCalA;
        private PassFail passFailCalRef;
        private System.Windows.Forms.Button btnRequestForceClose;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox gbxPostCalUnitSetup;
        private System.Windows.Forms.Button PostUnitCalCheck;
        private System.Windows.Forms.Button btnNoContactor;
        private PassFail passFailPostCal;
        private System.Windows.Forms.Label labelPresentVTHDAdjust;
        private System.Windows.Forms.Label labelPresentITHDAdjust;
        private System.Windows.Forms.Button btnDecreaseVTHDAdjust;
        private System.Windows.Forms.Button btnIncreaseVTHDAdjust;
        private System.Windows.Forms.Button btnDecreaseITHDAdjust;
        private System.Windows.Forms.Button btnIncreaseITHDAdjust;
        private System.Windows.Forms.Label labelPresentControlMode;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox gbxDumpParameters;
        /// <summary>
        /// Shows summaryPassFailState. Nothing shown here moves that state past incomplete.
        /// </summary>
        private PassFail passFailFinal;
        private System.Windows.Forms.CheckBox cbxSaveLocally;
        private System.Windows.Forms.Label labelLogFilePath;
        private System.Windows.Forms.Label labelLogFile;
        private System.Windows.Forms.Button buttonDumpData;
        private System.Windows.Forms.GroupBox gbxWriteFlash;
        private PassFail passFailSave;
        private System.Windows.Forms.Button btnWriteFlash;
        private System.Windows.Forms.GroupBox gbxPreCalSetup;
        private System.Windows.Forms.CheckBox chxHighTHVD;
        private System.Windows.Forms.Label lblCustomPartNumber;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label43;
        private ExtendedTextBox tbxCustomPartNum;
        private ExtendedTextBox tbxLineNumber;
        private ExtendedTextBox tbxSalesOrderNumber;
        private ExtendedTextBox tbxJobNumber;
        private PassFail passFailUnitSetup;
        private System.Windows.Forms.Button btnWriteSalesOrder;
        private System.Windows.Forms.Label lblSalesOrderPresent;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label lblPresetModel;
        private System.Windows.Forms.ComboBox cbxModelSelect;
        private System.Windows.Forms.ComboBox cbxCustomUnitSelect;
        private System.Windows.Forms.CheckBox cbxUseCustomUnitTable;
        private System.Windows.Forms.Button btnLineThermDisable;
        private System.Windows.Forms.Button btnLineThermEnable;
        private System.Windows.Forms.Button btnTuneThermDisable;
        private System.Windows.Forms.Button btnTuneThermEnable;
        private System.Windows.Forms.Button btnDisableAutoReset;
        private System.Windows.Forms.Button btnEnableAutoReset;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labelPresentLineThermalSwitch;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label lblPresentRatedPower;
        private System.Windows.Forms.Label lblPresentRatedCurrent;
        private System.Windows.Forms.Label lblPresentKVAR;
        private System.Windows.Forms.Button btnWriteSerialNumber;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label lblRatedHpKvar;
        private System.Windows.Forms.Label labelkVAR;
        private System.Windows.Forms.Label labelRatedAmps;
        private System.Windows.Forms.Label labelPresentSerialNumber;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label labelPresentTuneThermalSwitch;
        private System.Windows.Forms.Label labelPresentAutoReset;
        private System.Windows.Forms.Label lblPresentRatedFrequency;
        private System.Windows.Forms.Label lblPresentRatedVoltage;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cbxRatedPower;
        private System.Windows.Forms.ComboBox cbxRatedFrequency;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cbxRatedVoltage;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox gbxCT;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.ComboBox cbxCTRatio;
        private System.Windows.Forms.Label lblTo5;
        private System.Windows.Forms.Button btnCTEnable;
        private System.Windows.Forms.Button btnCTDisable;
        private System.Windows.Forms.Label lblPresentCTRatio;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label labelPresentCT;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button buttonDebugScreen;
        private System.Windows.Forms.GroupBox gbxRatingTable;
        private System.Windows.Forms.DataGridView dgvRatingTable;
        /// <summary>
        /// The rating handler adds four values per row in this order: parameter ID, description,
        /// default and new value.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn clmAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmDefault;
        private System.Windows.Forms.DataGridViewTextBoxColumn clmNew;
        private System.Windows.Forms.Button buttonCheckConfig;
        private System.Windows.Forms.GroupBox gbxMeteringReCheck;
        private System.Windows.Forms.Label labelPresentTestFrequency;
        private System.Windows.Forms.Label labelPresentTestVoltage;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Button btnCheckForceClose;
        private System.Windows.Forms.Label label68;
        private PassFail passFailForceClose;
        private System.Windows.Forms.Label label67;
        private PassFail passFailForceOpen;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Button btnForceClose;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Button btnForceOpen;
        private System.Windows.Forms.Label label66;
        private ExtendedTextBox extendedTextBoxTestFrequency;
        private ExtendedTextBox extendedTextBoxILineCRecheck;
        private ExtendedTextBox extendedTextBoxTestVoltage;
        private ExtendedTextBox extendedTextBoxILineBRecheck;
        private PassFail passFailSetTest;
        private ExtendedTextBox extendedTextBoxVLineCRecheck;
        private System.Windows.Forms.Label label31;
        private ExtendedTextBox extendedTextBoxVLineBRecheck;
        private System.Windows.Forms.Label label11;
        private ExtendedTextBox extendedTextBoxILineARecheck;
        private System.Windows.Forms.Button buttonSetTest;
        private ExtendedTextBox extendedTextBoxVLineARecheck;
        private PassFail passFailMeteringCheck;
        private System.Windows.Forms.Button btnCheckForceOpen;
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
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnTesterInitials;
        private ExtendedTextBox tbxTesterInitials;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label lblTesterInitials;
        private System.Windows.Forms.ToolTip toolTip2;
        private System.Windows.Forms.ToolTip toolTip3;
        private System.ComponentModel.BackgroundWorker asyncWorker;
        /// <summary>
        /// Made visible by the refresh only while the unit reports the DEBUG_FORCE_CLOSE control
        /// mode.
        /// </summary>
        private DebugDisplay txtDebugNotice;
        /// <summary>
        /// Receives configCheckPassFailState on every refresh through its own update method.
        /// </summary>
        private ConfigurationCheck gbxConfigurationReCheck;
        /// <summary>
        /// Bound to the controller as the unit-calibration log in the constructor. The handlers and
        /// the refresh append their step results to it.
        /// </summary>
        private Log Log;
        private System.Windows.Forms.TextBox tbxDone;
        #endregion
    }
}
