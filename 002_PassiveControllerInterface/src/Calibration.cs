/*
 * Runs part of a calibration form. It covers the debug waveform window, where the log file goes,
 * custom unit rating tables loaded from text files, configuration and metering rechecks, force
 * open/close contactor tests, test parameter writes, and fail warnings. Values are read from the
 * unit by indexing data.ParamTable and sent to it with data.ParamTable.EnqueueWriteParam. Handlers
 * set pass/fail state fields, and CheckForFailCondition then scans them and warns when any is
 * fail. The force open/close buttons save the unit's control mode in storedControlMode before
 * forcing it, and the matching check buttons write that saved value back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using PassiveControllerData;
using PassiveControllerLogic;
using PassiveControllerEntities;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;
using ParameterManager;

namespace PassiveControllerInterface
{
    public partial class Calibration : Form
    {
        #region View

        #region Debug Buttons
        /// <summary>
        /// Creates and shows a new debug waveform window only when none exists or the last one was
        /// disposed. Otherwise the existing window is reused, and finally brings it to the front.
        /// </summary>
        private void buttonDebugScreen_Click(object sender, EventArgs e)
        {
            try
            {
                if (formDebugWaveform == null || formDebugWaveform.IsDisposed)
                {
                    formDebugWaveform = new DebugWaveform(data, logic);
                    formDebugWaveform.Show();
                }
            }
            catch
            {
                // If the null/disposed check or the first creation throws, a fresh window is built
                // here so the finally block still has a window to bring forward.
                formDebugWaveform = new DebugWaveform(data, logic);
                formDebugWaveform.Show();
            }
            finally
            {
                //unhides the debug screen if it is already open, brings it to the forefront
                formDebugWaveform.BringToFront();
            }
        }
        #endregion


        /// <summary>
        /// The stored setting is the inverse of the checkbox: saving locally means not using the
        /// network. Save() keeps the choice across runs, and setupLogFile then rebuilds the log
        /// target with the new choice.
        /// </summary>
        private void cbxSaveLocally_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.AccessNetwork = !cbxSaveLocally.Checked;
            Properties.Settings.Default.Save();
            setupLogFile();
        }
        /// <summary>
        /// Replaces any previous CalibrationFile with one built from the network path, the local
        /// path and the current local-save choice.
        /// </summary>
        private void setupLogFile()
        {
            calFile = new CalibrationFile(data, logFilePath, localLogFilePath, cbxSaveLocally.Checked);

            // With no network and local saving off, the box is checked for the user. Changing
            // Checked raises the box's CheckedChanged event, and the return skips showing the
            // network path in the label.
            if ((!calFile.IsNetworkAvailable) && (!cbxSaveLocally.Checked))
            {
                MessageBox.Show("Network not available.");
                cbxSaveLocally.Checked = true;
                return;
            }

            labelLogFilePath.Text = "Path: " + calFile.LogFilePath;
        }
        /// <summary>
        /// Builds a relative folder: "Pass\" or "Fail\", then a folder chosen from the model number
        /// and rated voltage read back from the unit. For example, model 103 with rated voltage
        /// 6000 gives "Pass\HGP\600\", and an unlisted model gives just "Pass\" or "Fail\".
        /// </summary>
        private string LogFilePathSel(bool FinalValPass)
        {
            string l_Passfail;

            if (FinalValPass)
            {
                l_Passfail = "Pass" + @"\";
            }
            else
            {
                l_Passfail = "Fail" + @"\";
            }

            string l_logfilepath;

            // Each model has its own list of known voltages. A voltage not listed falls back to
            // the model's top folder, so model 102 at 2400 gives "HGL\".
            if (data.ParamTable[ParamMap.DSP_MODEL_NUM_RO].Value == 103)
            {
                if (data.ParamTable[ParamMap.RATED_VOLTAGE_RO].Value == 4800)
                {
                    l_logfilepath = LogFilePathSelCases("HGP_480");
                }
                else if (data.ParamTable[ParamMap.RATED_VOLTAGE_RO].Value == 6000)
                {
                    l_logfilepath = LogFilePathSelCases("HGP_600");
                }
                else if (data.ParamTable[ParamMap.RATED_VOLTAGE_RO].Value == 2400)
                {
                    l_logfilepath = LogFilePathSelCases("HGP_240");
                }
                else if (data.ParamTable[ParamMap.RATED_VOLTAGE_RO].Value == 2080)
                {
                    l_logfilepath = LogFilePathSelCases("HGP_208");
                }
                else if (data.ParamTable[ParamMap.RATED_VOLTAGE_RO].Value == 4000)
                {
                    l_logfilepath = LogFilePathSelCases("HGP_400");
                }
                else
                    l_logfilepath = LogFilePathSelCases("HGP");
            }
            else if (data.ParamTable[ParamMap.DSP_MODEL_NUM_RO].Value == 102)
            {
                if (data.ParamTable[ParamMap.RATED_VOLTAGE_RO].Value == 4800)
                {
                    l_logfilepath = LogFilePathSelCases("HGL_480");
                }
                else if (data.ParamTable[ParamMap.RATED_VOLTAGE_RO].Value == 6000)
                {
                    l_logfilepath = LogFilePathSelCases("HGL_600");
                }
                else if (data.ParamTable[ParamMap.RATED_VOLTAGE_RO].Value == 4000)
                {
                    l_logfilepath = LogFilePathSelCases("HGL_400");
                }
                else l_logfilepath = LogFilePathSelCases("HGL");
            }
            else if ((data.ParamTable[ParamMap.DSP_MODEL_NUM_RO].Value >= 200) && (data.ParamTable[ParamMap.DSP_MODEL_NUM_RO].Value <= 203)) //Kits
            {
                // The switch matches exact values, so a voltage such as 4801 lands in default and
                // gives "Kits\".
                switch (data.ParamTable[ParamMap.RATED_VOLTAGE_RO].Value)
                {
                    case 4800:
                        {
                            l_logfilepath = LogFilePathSelCases("KIT_480");
                            break;
                        }
                    case 6000:
                        {
                            l_logfilepath = LogFilePathSelCases("KIT_600");
                            break;
                        }
                    case 2400:
                        {
                            l_logfilepath = LogFilePathSelCases("KIT_240");
                            break;
                        }
                    case 2080:
                        {
                            l_logfilepath = LogFilePathSelCases("KIT_208");
                            break;
                        }
                    case 4000:
                        {
                            l_logfilepath = LogFilePathSelCases("KIT_400");
                            break;
                        }
                    default:
                        {
                            l_logfilepath = LogFilePathSelCases("KIT");
                            break;
                        }
                }//end switch
            }
            else l_logfilepath = LogFilePathSelCases("");

            return l_Passfail + l_logfilepath;
        }
        /// <summary>
        /// Turns a key into a folder ending in a backslash. Keys must match the strings passed in
        /// LogFilePathSel exactly; any other key, including "", returns "" so the path stops at the
        /// Pass/Fail level.
        /// </summary>
        private string LogFilePathSelCases(string fileloc)
        {
            switch (fileloc)
            {
                case "HGP_480":
                    {
                        return @"HGP\480\";
                    }
                case "HGP_600":
                    {
                        return @"HGP\600\";
                    }
                case "HGP_240":
                    {
                        return @"HGP\240\";
                    }
                case "HGP_208":
                    {
                        return @"HGP\208\";
                    }
                case "HGP_400":
                    {
                        return @"HGP\400\";
                    }
                case "HGP":
                    {
                        return @"HGP\";
                    }
                case "HGL_480":
                    {
                        return @"HGL\480\";
                    }
                case "HGL_600":
                    {
                        return @"HGL\600\";
                    }
                case "HGL_400":
                    {
                        return @"HGL\400\";
                    }
                case "HGL":
                    {
                        return @"HGL\";
                    }
                case "KIT_480":
                    {
                        return @"Kits\480\";
                    }
                case "KIT_600":
                    {
                        return @"Kits\600\";
                    }
                case "KIT_240":
                    {
                        return @"Kits\240\";
                    }
                case "KIT_208":
                    {
                        return @"Kits\208\";
                    }
                case "KIT_400":
                    {
                        return @"Kits\400\";
                    }
                case "KIT":
                    {
                        return @"Kits\";
                    }
                default:
                    return "";
            }
        }

        #region Custom Unit Table
        /// <summary>
        /// Switches between a custom rating table and the standard model/voltage/frequency/power
        /// selection. Turning custom on enables the custom picker and part number box, disables and
        /// clears the standard combos, reloads the custom file list and shows the control mode
        /// write button. Turning it off reverses this and clears the custom pick.
        /// </summary>
        private void cbxUseCustomUnitTable_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxUseCustomUnitTable.Checked == true)
            {
                cbxCustomUnitSelect.Enabled = true;
                cbxModelSelect.Enabled = false;
                comboBoxRatedVoltage.Enabled = false;
                comboBoxRatedFrequency.Enabled = false;
                comboBoxRatedPower.Enabled = false;
                extendedTextBoxCustomPartNum.Enabled = true;
                useCustomPartNumber = true;

                // Setting SelectedIndex to -1 clears the standard picks so no earlier model rating
                // stays selected next to the custom table.
                cbxModelSelect.SelectedIndex = -1;
                comboBoxRatedVoltage.SelectedIndex = -1;
                comboBoxRatedFrequency.SelectedIndex = -1;
                comboBoxRatedPower.SelectedIndex = -1;

                loadCustomRatingTable();
                btnWriteControlMode.Visible = true;
            }
            else
            {
                cbxCustomUnitSelect.Enabled = false;
                cbxModelSelect.Enabled = true;
                comboBoxRatedVoltage.Enabled = true;
                comboBoxRatedFrequency.Enabled = true;
                comboBoxRatedPower.Enabled = true;

                extendedTextBoxCustomPartNum.Enabled = false;

                useCustomPartNumber = false;

                cbxCustomUnitSelect.SelectedIndex = -1;
                btnWriteControlMode.Visible = false;
            }
            // Runs in both branches, so switching modes never leaves rows or parameters from an
            // earlier custom file.
            dgvRatingTable.Rows.Clear();
            customRatingTable.Clear();
        }

        /// <summary>
        /// Lists the custom unit files by name without extension. The selection handler adds ".txt"
        /// back to rebuild the path, so only .txt files can actually be loaded. If the folder does
        /// not exist, the list stays empty.
        /// </summary>
        private void loadCustomRatingTable()
        {
            cbxCustomUnitSelect.Items.Clear();

            if (Directory.Exists(customUnitNetworkLocation))
            {
                foreach (string file in Directory.GetFiles(customUnitNetworkLocation))
                {
                    cbxCustomUnitSelect.Items.Add(Path.GetFileNameWithoutExtension(file));
                }
            }
        }

        /// <summary>
        /// Loads the chosen custom file. The text is shown in the grid (only tab-separated rows of
        /// exactly four fields) and separately parsed into customRatingTable. Every parsed
        /// parameter except the control mode is queued for writing. Grid rows whose first cell
        /// matches a parsed key turn green; the rest stay red.
        /// </summary>
        private void cbxCustomUnitSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stays 0 when the file has no rated frequency entry, which later gives kW mode at
            // isHpMode.
            int frequency = 0;

            if (cbxCustomUnitSelect.SelectedIndex >= 0)
            {
                cbxCustomUnitSelect.SelectedItem.ToString();

                // The path is folder + name + ".txt" with nothing in between, so
                // customUnitNetworkLocation must end with a path separator.
                string filePath = customUnitNetworkLocation + cbxCustomUnitSelect.SelectedItem.ToString() + ".txt";


                if (File.Exists(filePath))
                {
                    string allText = File.ReadAllText(filePath);

                    dgvRatingTable.Rows.Clear();

                    // Collapsing a double tab lets rows padded with two tabs still split into four
                    // fields. For example, "a\t\tb\tc\td" becomes "a\tb\tc\td", which gives 4
                    // fields. It is a single pass, so three tabs in a row become two, not one.
                    foreach (string line in allText.Split('\n'))
                    {
                        string cleanedLine = line.Replace("\t\t", "\t");
                        string[] rowData = cleanedLine.Split('\t');
                        if (rowData.Length == 4)
                        {
                            dgvRatingTable.Rows.Add(rowData);
                        }
                    }

                    // The parameter table is parsed from the full text on its own, not from the
                    // grid. That is why the grid is coloured by comparing the table's keys with
                    // each row's first cell.
                    customRatingTable = data.ParamTable.LoadCustomWriteValueSet(cbxCustomUnitSelect.SelectedItem.ToString(), allText);

                    //set row color to red on all rows
                    foreach (DataGridViewRow row in dgvRatingTable.Rows)
                    {
                        row.DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
                    }

                    foreach (KeyValuePair<int, ParameterManager.Parameter> item in customRatingTable)
                    {
                        if (data.ParamTable[item.Key].BaseName != ParamMap.SYS_CONTROL_MODE)
                        {

                            data.ParamTable.EnqueueWriteParam(item.Key, item.Value.Requested.Value); //set the value of the parameter
                            

                            //set row color to green for rows that are in the custom rating table.
                            foreach (DataGridViewRow row in dgvRatingTable.Rows)
                            {
                                // The key is compared as a decimal string with the first cell. The
                                // cells hold strings because the rows were added from string
                                // arrays.
                                if (item.Key.ToString() == (string)row.Cells[0].Value)
                                {
                                    row.DefaultCellStyle.BackColor = System.Drawing.Color.Green;
                                    row.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
                                }
                            }

                            // A rated frequency of 60 switches the power label to Hp. Any other
                            // frequency that passes RatedFrequencyCheck uses kW.
                            if (data.ParamTable[item.Key].BaseName == ParamMap.RATED_FREQUENCY)
                            {
                                frequency = item.Value.Requested.Value;
                                if (RatedFrequencyCheck(frequency))
                                {
                                    if (frequency == 60)
                                    {
                                        lblRatedHpKvar.Text = ("Rated Hp");
                                        isHpMode = true;
                                    }
                                    else
                                    {
                                        lblRatedHpKvar.Text = ("Rated kW");
                                        isHpMode = false;
                                    }

                                    unitSetupModelRatedFrequencyPassFailState = PassFail.PassFailState.pass;
                                    AppendLog("Rated frequency set to " + frequency.ToString() + "Hz.");
                                }
                                else
                                {
                                    unitSetupModelRatedFrequencyPassFailState = PassFail.PassFailState.fail;
                                    AppendLog("Rated frequency set of " + frequency.ToString() + "Hz failed.");
                                }
                            }

                            if (data.ParamTable[item.Key].BaseName == ParamMap.RATED_VOLTAGE)
                            {
                                // The requested voltage is divided by the RAW scale factor to get
                                // the value that is checked and logged. Integer division drops any
                                // remainder.
                                int voltage = item.Value.Requested.Value / DataScale.GetScaleFactor(DataCategory.RAW);
                                if (RatedVoltageCheck(voltage))
                                {
                                    unitSetupModelRatedVoltagePassFailState = PassFail.PassFailState.pass;
                                    AppendLog("Rated voltage set to " + voltage.ToString() + "V.");
                                }
                                else
                                {
                                    unitSetupModelRatedVoltagePassFailState = PassFail.PassFailState.fail;
                                    AppendLog("Rated voltage set of " + voltage.ToString() + "V failed.");
                                }
                            }
                        }
                        else
                        {
                            // The control mode is kept in desiredControlMode instead of being
                            // queued with the other writes.
                            desiredControlMode = (SystemControlModes)item.Value.Requested.Value;
                        }
                    }

                    // The model number stage passes whenever the file was found. Frequency and
                    // voltage results are recorded in their own states.
                    unitSetupModelNumberPassFailState = PassFail.PassFailState.pass;


                }

                // This step and the scalar writes below run whenever an entry is selected, whether
                // or not its file was found.
                labelPresentRatedPower.Text = ("Custom");
                unitSetupModelRatedPowerPassFailState = PassFail.PassFailState.pass;

                // Recomputed from the last rated frequency seen. It is only true for 60, so a file
                // with no frequency entry leaves frequency 0 and kW mode.
                isHpMode = (frequency == 60);

                // Fixed line and load voltage/current scalars are queued for every custom
                // selection.
                data.ParamTable.EnqueueWriteParam(ParamMap.V_LINE_RMS_SCALAR, 437);
                data.ParamTable.EnqueueWriteParam(ParamMap.V_LOAD_RMS_SCALAR, 437);
                data.ParamTable.EnqueueWriteParam(ParamMap.I_LINE_RMS_SCALAR, 128);
                data.ParamTable.EnqueueWriteParam(ParamMap.I_LOAD_RMS_SCALAR, 128);

                AppendLog("Unit power rating selected as " + labelPresentRatedPower.Text + (isHpMode ? ("Hp.") : ("kW.")));


            }
            else AppendLog("Custom parameter sheet selection not set.");


            // Runs whether or not an entry was selected, so any fail state set here or earlier
            // raises the warning.
            CheckForFailCondition();

        }
        #endregion

        #region Recheck
        /// <summary>
        /// Recheck version of the custom table switch. Turning it on disables and clears the
        /// standard model combo and lists the custom files. Turning it off re-enables the combo and
        /// resets modelRecheck to 0, but modelRecheckCustom keeps its last value.
        /// </summary>
        private void cbxUseCustomUnitTableRecheck_CheckedChanged(object sender, EventArgs e)
        {

            if (cbxUseCustomUnitTableRecheck.Checked == true)
            {
                cbxCustomUnitSelectRecheck.Enabled = true;
                cbxModelSelectRecheck.Enabled = false;
                modelRecheckUseCustom = true;
                cbxModelSelectRecheck.SelectedIndex = -1;

                loadCustomRatingTableRecheck();
            }
            else
            {
                cbxCustomUnitSelectRecheck.Enabled = false;
                cbxModelSelectRecheck.Enabled = true;
                cbxModelSelectRecheck.SelectedIndex = -1;
                modelRecheck = 0;

                modelRecheckUseCustom = false;

            }

        }

        /// <summary>
        /// Same listing as loadCustomRatingTable, but fills the recheck picker.
        /// </summary>
        private void loadCustomRatingTableRecheck()
        {
            cbxCustomUnitSelectRecheck.Items.Clear();

            if (Directory.Exists(customUnitNetworkLocation))
            {
                foreach (string file in Directory.GetFiles(customUnitNetworkLocation))
                {
                    cbxCustomUnitSelectRecheck.Items.Add(Path.GetFileNameWithoutExtension(file));
                }
            }
        }

        /// <summary>
        /// Parses the selected recheck file and takes the requested DSP_MODEL_NUM value as
        /// modelRecheckCustom. If several entries carry that base name, the last one wins.
        /// </summary>
        private void cbxCustomUnitSelectRecheck_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxCustomUnitSelectRecheck.SelectedIndex < 0) return;
            string filePath = customUnitNetworkLocation + cbxCustomUnitSelectRecheck.SelectedItem.ToString() + ".txt";


            if (File.Exists(filePath))
            {
                string allText = File.ReadAllText(filePath);

                customRatingTableRecheck = data.ParamTable.LoadCustomWriteValueSet(cbxCustomUnitSelectRecheck.SelectedItem.ToString(), allText);

                foreach (KeyValuePair<int, ParameterManager.Parameter> item in customRatingTableRecheck)
                {
                    if (data.ParamTable[item.Key].BaseName == ParamMap.DSP_MODEL_NUM)
                    {
                        modelRecheckCustom = item.Value.Requested.Value; //get the model number from the custom param table
                    }
                }
            }
            // Logged even when the file was missing, in which case it reports the previous
            // modelRecheckCustom value.
            AppendLog("Configuration recheck: model set to " + ModelSelect.ModelStringGet(modelRecheckCustom));
        }

        private void buttonWriteSalesOrder_Click(object sender, EventArgs e)
        {
            // If the text is not a valid unsigned number, TryParse sets salesOrderNumber to 0, and
            // that 0 is logged.
            UInt32.TryParse(extendedTextBoxSalesOrderNumber.Text, out salesOrderNumber);
            AppendLog(String.Format("Sales Order written as {0}.", salesOrderNumber));
        }

        /// <summary>
        /// Moves on to the metering checks only when TestRatingsValidation passes. When no
        /// contactor is selected, or the unit reads back Drive control mode, the force open check
        /// is bypassed and the GUI starts at the force close stage.
        /// </summary>
        private void buttonSetTest_Click(object sender, EventArgs e)
        {
            if (TestRatingsValidation())
            {
                MeteringRecheckInitialized = true;

                if (NoContactorSel || data.ParamTable[ParamMap.SYS_CONTROL_MODE_RO].Value == PCEvents.SystemControlMode_Drive)
                {
                    ForceOpenCheckBypass = true;

                    AppendLog("Filter has no contactor - force open check will be bypassed.");
                    MeteringCheckGUIUpdate(false, true, false, false);
                }
                else
                {
                    ForceOpenCheckBypass = false;

                    MeteringCheckGUIUpdate(true, false, false, false);
                }
            }
        }
        #endregion

        /// <summary>
        /// ConfigurationValidation decides the recheck state. A pass also updates the recheck GUI;
        /// a fail leaves the inputs available so they can be corrected and rechecked.
        /// </summary>
        private void buttonCheckConfig_Click(object sender, EventArgs e)
        {
            AppendLog("Performining configuration recheck.");
            if (ConfigurationValidation())
            {
                configCheckPassFailState = PassFail.PassFailState.pass;

                AppendLog("Configuration recheck parse success.");
                ConfigRecheckGUIUpdate(false);
            }
            else
            {
                configCheckPassFailState = PassFail.PassFailState.fail;
                AppendLog("Configuration recheck parse unsuccessful - Recheck inputs.");
            }

            CheckForFailCondition();
        }

        /// <summary>
        /// A cleared selection (-1) is ignored. Otherwise the combo text is turned into a model
        /// number in RUN mode.
        /// </summary>
        private void cbxModelSelectRecheck_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxModelSelectRecheck.SelectedIndex < 0) return;

            modelRecheck = ModelSelect.ModelIntGet(cbxModelSelectRecheck.SelectedItem.ToString(), Mode.RUN);

            AppendLog("Configuration recheck: model set to " + ModelSelect.ModelStringGet(modelRecheck));
        }

        /// <summary>
        /// A reset needs the engineering password. Cancel returns quietly, and OK with a string
        /// that does not match the fixed one shows an error and returns.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            Enter_Engineering_Password passwordDialog = new Enter_Engineering_Password();
            passwordDialog.ShowDialog("Engineering password required to reset the calibration.");
            if (passwordDialog.DialogResult == DialogResult.OK)
            {
                if (passwordDialog.ReturnValue != "13210611")
                {
                    MessageBox.Show("Cannot reset calibration sequence; incorrect password was entered.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else if (passwordDialog.DialogResult == DialogResult.Cancel)
                return;

            // The reset command is queued before the form is disposed, so the request is already
            // in the parameter queue when the form goes away.
            data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, PCEvents.UserCmdMap.SYS_RESET);

            // Disposing the form closes it and releases its components through the Dispose
            // override below.
            Dispose();
        }


        #region Param Writes
        /// <summary>
        /// These delayed text handlers parse their box into a field. Text that is not a number
        /// leaves the field at 0, because TryParse sets its output to 0 on failure.
        /// </summary>
        private void extendedTextBoxJobNumberRecheck_DelayedTextChanged(object sender, EventArgs e)
        {
            UInt32.TryParse(extendedTextBoxJobNumberRecheck.Text, out jobNumberRecheck);
        }

        private void extendedTextBoxLineNumberRecheck_DelayedTextChanged(object sender, EventArgs e)
        {
            UInt32.TryParse(extendedTextBoxLineNumberRecheck.Text, out lineNumberRecheck);

            // Logged only when nonzero. The job number shown is whatever was parsed earlier, or 0
            // if the job box is still empty.
            if (lineNumberRecheck != 0) AppendLog(String.Format("Configuration recheck: serial number set to {0} - {1}", jobNumberRecheck, lineNumberRecheck));
        }

        private void extendedTextBoxSalesOrderNumberRecheck_DelayedTextChanged(object sender, EventArgs e)
        {
            // A value of 0, from empty or invalid text, is stored but not logged.
            UInt32.TryParse(extendedTextBoxSalesOrderNumberRecheck.Text, out salesOrderNumberRecheck);
            if (salesOrderNumberRecheck != 0) AppendLog(String.Format("Configuration recheck: sales order number set to {0}", salesOrderNumberRecheck));
        }

        private void extendedTextBoxCustomPartNum_DelayedTextChanged(object sender, EventArgs e)
        {
            // Empty text is ignored, so the last part number entered stays in effect.
            if (extendedTextBoxCustomPartNum.Text == "") return;

            customPartNumber = extendedTextBoxCustomPartNum.Text;

            lblCustomPartNumber.Text = customPartNumber;
            AppendLog("Custom filter part number set to: " + customPartNumber);
        }

        private void btnTesterInitials_Click(object sender, EventArgs e)
        {
            // Empty initials are refused before anything is stored or logged.
            if(extendedTextBoxTesterInitials.Text == "")
            {
                MessageBox.Show("Please enter initials before writing.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            testInitials = extendedTextBoxTesterInitials.Text;
            AppendLog("Tester initials: " + testInitials);
            lblTesterInitials.Text = testInitials;
        }


        /// <summary>
        /// Refuses to run until the test setup state is neither incomplete nor fail. It saves the
        /// control mode read back from the unit, queues FORCE OPEN, and sets
        /// MeteringRecheckInProcess, which stays true until a check handler clears it.
        /// </summary>
        private void btnForceOpen_Click(object sender, EventArgs e)
        {

            if (testSetupPassFailState == PassFail.PassFailState.incomplete || testSetupPassFailState == PassFail.PassFailState.fail)
            {
                MessageBox.Show("Please set the test setup voltage and frequency.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MeteringRecheckInProcess = true;

            // This saved mode is what btnCheckForceOpen_Click and btnCheckForceClose_Click write
            // back. A second force click before a check replaces it with whatever the unit reports
            // at that moment.
            storedControlMode = data.ParamTable[ParamMap.SYS_CONTROL_MODE_RO].Value;

            AppendLog(String.Format("Stored control mode = {0}", storedControlMode));
            data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, PCEvents.SystemControlMode_FORCE_OPEN);
            AppendLog("Control mode set to FORCE OPEN.");
            MeteringRecheckGUIUpdate((SystemControlModes)PCEvents.SystemControlMode_FORCE_OPEN, true);



            MeteringCheckGUIUpdate(true, false, true, false);
        }

        /// <summary>
        /// Mirror of btnForceOpen_Click for FORCE CLOSE, with the same setup gate and the same
        /// saving of the current control mode.
        /// </summary>
        private void btnForceClose_Click(object sender, EventArgs e)
        {

            if (testSetupPassFailState == PassFail.PassFailState.incomplete || testSetupPassFailState == PassFail.PassFailState.fail)
            {
                MessageBox.Show("Please set the test setup voltage and frequency.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MeteringRecheckInProcess = true;

            storedControlMode = data.ParamTable[ParamMap.SYS_CONTROL_MODE_RO].Value;

            AppendLog(String.Format("Stored control mode = {0}", storedControlMode));
            data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, PCEvents.SystemControlMode_FORCE_CLOSE);
            AppendLog("Control mode set to FORCE CLOSE.");
            MeteringRecheckGUIUpdate((SystemControlModes)PCEvents.SystemControlMode_FORCE_CLOSE, true);



            MeteringCheckGUIUpdate(false, true, false, true);
        }

        /// <summary>
        /// Resets the force open state to incomplete, then validates the metering in FORCE OPEN. On
        /// pass the GUI moves on to the force close stage; on fail it stays on the force open stage
        /// for a retry.
        /// </summary>
        private void btnCheckForceOpen_Click(object sender, EventArgs e)
        {
            meteringForceOpenPassFailState = PassFail.PassFailState.incomplete;



            if (MeteringRecheckValidation((SystemControlModes)PCEvents.SystemControlMode_FORCE_OPEN))
            {
                meteringForceOpenPassFailState = PassFail.PassFailState.pass;
                AppendLog("Metering recheck validation passed.");
                MeteringCheckGUIUpdate(false, true, false, false);
            }
            else
            {
                meteringForceOpenPassFailState = PassFail.PassFailState.fail;
                AppendLog("Metering recheck validation failed.");
                MeteringCheckGUIUpdate(true, false, true, false);
            }

            // The saved control mode is restored whether validation passed or failed, so the unit
            // does not stay forced open.
            data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, storedControlMode);
            MeteringRecheckGUIUpdate((SystemControlModes)PCEvents.SystemControlMode_FORCE_OPEN, false);
            AppendLog("FO: Contactor control mode set to " + ModelSelect.SystemControlModeStringGet((SystemControlModes)storedControlMode) + ".");

            MeteringRecheckInProcess = false;
            CheckForFailCondition();
        }

        /// <summary>
        /// Validates the metering in FORCE CLOSE. On pass every GUI flag is cleared; on fail the
        /// force close stage stays available. Either way the saved mode is restored and the force
        /// open check button is disabled.
        /// </summary>
        private void btnCheckForceClose_Click(object sender, EventArgs e)
        {
            meteringForceClosePassFailState = PassFail.PassFailState.incomplete;

            if (MeteringRecheckValidation((SystemControlModes)PCEvents.SystemControlMode_FORCE_CLOSE))
                {
                meteringForceClosePassFailState = PassFail.PassFailState.pass;
                AppendLog("Metering recheck validation passed.");
                MeteringCheckGUIUpdate(false, false, false, false);
            }
            else
            {
                meteringForceClosePassFailState = PassFail.PassFailState.fail;
                AppendLog("Metering recheck validation failed.");
                MeteringCheckGUIUpdate(false, true, false, true);
            }

            data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, storedControlMode);
            MeteringRecheckGUIUpdate((SystemControlModes)PCEvents.SystemControlMode_FORCE_OPEN, false);
            AppendLog("FC: Contactor control mode set to " + ModelSelect.SystemControlModeStringGet((SystemControlModes)storedControlMode) + ".");

            MeteringRecheckInProcess = false;

            btnCheckForceOpen.Enabled = false;
            CheckForFailCondition();
        }

        private void btnWriteTestParams_Click(object sender, EventArgs e)
        {

            // Both values must parse as unsigned numbers before anything is written. If either
            // fails, nothing is sent and no message appears, although the parsed fields are still
            // updated.
            bool validvoltage, validfrequency;

            validvoltage = UInt32.TryParse(extendedTextBoxTestVoltage.Text, out testVoltage);
            validfrequency = UInt32.TryParse(extendedTextBoxTestFrequency.Text, out testFrequency);

            if (validvoltage && validfrequency)
                TestParameterWrite(testVoltage, testFrequency);

            return;
        }

        /// <summary>
        /// The selected number is written as CT_RATIO and logged against 5. Text that is not a
        /// number writes 0.
        /// </summary>
        private void cbxCTRatio_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxCTRatio.SelectedIndex < 0) return;

            int ctValue;
            Int32.TryParse(cbxCTRatio.Text, out ctValue);

            data.ParamTable.EnqueueWriteParam(ParamMap.CT_RATIO, ctValue);
            AppendLog(String.Format("CT ratio selection: {0}:5", ctValue));
        }
        #endregion

        #region Pass/Fail Handling
        /// <summary>
        /// Counts how many stage states equal fail; incomplete and pass states are ignored. One
        /// warning is shown no matter how many fail: two failing stages still give a single message
        /// box.
        /// </summary>
        private void CheckForFailCondition()
        {
            int failCount = 0;

            if (unitSetupPassFailState == PassFail.PassFailState.fail) failCount++;
            if (testSetupPassFailState == PassFail.PassFailState.fail) failCount++;
            if (calStartPassFailState == PassFail.PassFailState.fail) failCount++;
            if (calRefPassFailState == PassFail.PassFailState.fail) failCount++;
            if (postCalPassFailState == PassFail.PassFailState.fail) failCount++;
            if (savePassFailState == PassFail.PassFailState.fail) failCount++;
            if (configCheckPassFailState == PassFail.PassFailState.fail) failCount++;
            if (meteringForceOpenPassFailState == PassFail.PassFailState.fail) failCount++;
            if (meteringForceClosePassFailState == PassFail.PassFailState.fail) failCount++;
            if (meteringCheckPassFailState == PassFail.PassFailState.fail) failCount++;

            if(failCount > 0)
            {
                ErrorMessageBox();
            }
        }
        private void ErrorMessageBox()
        {
            MessageBox.Show("Fail Detected - Check Input.\nIf issue could not be corrected, click 'Save log file' and report failure to Engineering.", "Unit Failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// Disposes the designer's components container when called with disposing true, then lets
        /// the base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }





        #endregion
        #endregion
    }
}
