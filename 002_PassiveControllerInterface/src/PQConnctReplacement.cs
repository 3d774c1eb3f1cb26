/*
 * Runs a board-replacement wizard as a state machine polled by a WinForms timer. Every 500 ms the
 * tick handler reads the stage held in the controller's CalibrationStagesUI, enables only that
 * stage's group box and runs the matching update routine. Button handlers and background-worker
 * completions move the flow on by assigning a new stage. The stages run from the board check, to
 * pre-cal setup, model selection, data writing, option setting and then verify-and-save. The
 * single asyncWorker field is reused for the custom-filter import, the board write and the final
 * save, and each use first checks IsBusy, so only one of them runs at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PassiveControllerData;
using PassiveControllerLogic;
using ParameterManager;
using PassiveControllerEntities;

namespace PassiveControllerInterface
{
    public partial class PQConnctReplacement : Form
    {
        /// <summary>
        /// Holds the shared stage value, the PCData/PCLogic pair and the selected filter; every
        /// step reads and writes through it.
        /// </summary>
        private PQconnectReplacementController Controller;
        /// <summary>
        /// Replaced with a titled instance each time a custom filter is added.
        /// </summary>
        private Enter_Password frmPassword;
        /// <summary>
        /// Created once and reused: it is added to and removed from the form's Controls on each
        /// show and hide.
        /// </summary>
        private LoadingToast loadingToast;

        //bool
        private bool Writing;
        /// <summary>
        /// Set up for the network log folder; btnExit_Click swaps it for a local-only instance when
        /// that folder cannot be reached at save time.
        /// </summary>
        private CalibrationFile calFile;
        /// <summary>
        /// Network folder for saved logs; its existence is tested again at save time.
        /// </summary>
        private string logFilePath;
        /// <summary>
        /// Passed to ModelSelectItemsUpdate so the controller builds the model list for this
        /// replacement flow.
        /// </summary>
        private bool PQconnectReplacement = true;

        /// <summary>
        /// Only creates objects and starts the timer; the first tick then runs the board checks for
        /// whatever stage the controller starts in.
        /// </summary>
        public PQConnctReplacement(PCData data, PCLogic logic)
        {
            InitializeComponent();
            // Must come right after InitializeComponent, because the list update below and every
            // later step use Controller.
            Controller = new PQconnectReplacementController(data, logic);
            logFilePath = "S:\\Shop\\Production Test\\EngineeringReference\\PQconnectReplacement\\";
            // Takes the network folder plus a local AverageCal folder under the app data path; the
            // final argument is false here and true for the fallback instance built at save time.
            calFile = new CalibrationFile(data, logFilePath, PCData.appData + "Calibration Logs\\AverageCal\\", false);
            frmPassword = new Enter_Password();
            loadingToast = new LoadingToast("Communicating...");

            //set the colors to default.
            cbxType.BackColor = SystemColors.Window;
            cbxRatedVolts.BackColor = SystemColors.Window;
            cbxRatedFrequency.BackColor = SystemColors.Window;
            cbxRatedPower.BackColor = SystemColors.Window;

            //Reset Control Box
            AddCustomSheet.Visible = true;
            // Clears the rating grid. StartTablesView later fills it, and UpdateParameterTables
            // compares against it.
            dgvRatingTable.Rows.Clear();
            // Adding the blank entry and selecting index 0 raises SelectedIndexChanged, which
            // clears the controller's filter data before any model is chosen.
            UpdateModelSelectionList();

            AddCustomSheet.Visible = true;
            //Reset buttons, labels, etc.
            Writing = false;
            // Overrides the 750 ms interval set by the designer, so stages are polled every half
            // second.
            backgroundTimer.Interval = 500;
            backgroundTimer.Enabled = true;
            backgroundTimer.Start();
            //Start Logging
            Log.InitLog(Controller, LogType.UnitCal);
        }

        /// <summary>
        /// Blocks the wizard while a background job runs: it disables the panel holding every step
        /// and lays the toast over it.
        /// </summary>
        private void showLoadingWindow(string message)
        {
            loadingToast.Text = message;
            pnlMain.Enabled = false;
            // The toast goes on the form rather than on pnlMain, so disabling the panel does not
            // disable or hide it.
            this.Controls.Add(loadingToast);

            // Centres on the form. For example, a 599-pixel-wide form and a 300-pixel toast give x
            // = (599 - 300) / 2 = 149.
            int centerX = (this.Width - loadingToast.Width) / 2;
            int centerY = (this.Height - loadingToast.Height) / 2;

            // Clamps each coordinate at 0, so a toast larger than the form starts at the top-left
            // edge and not at a negative position.
            loadingToast.Location = new Point(Math.Max(centerX, 0), Math.Max(centerY, 0));

            loadingToast.Visible = true;
            loadingToast.BringToFront();
        }

        /// <summary>
        /// Undoes showLoadingWindow. Each background completion calls it once, after its last UI
        /// update.
        /// </summary>
        private void hideLoadingWindow()
        {
            pnlMain.Enabled = true;
            this.Controls.Remove(loadingToast);
        }

        /// <summary>
        /// Drives the wizard. Each tick first checks the preconditions, then runs the handler for
        /// the current stage. Because it fires every 500 ms, a handler may run many times while its
        /// stage lasts, so each one must be safe to repeat.
        /// </summary>
        private void backgroundTimer_Tick(object sender, EventArgs e)
        {
            // Closes the form when the kit model data failed to load, since no model could be
            // selected.
            if (!Controller.mrmModels.IsValid)
            {
                backgroundTimer.Stop();
                Close();
                MessageBox.Show(string.Format("Kit models could not be loaded. Please run the latest version of the PQvision installer."), "Error Loading File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Also closes the form when the board connection is lost, whatever the stage.
            if (!Controller.IsConnectionValid())
            {
                backgroundTimer.Stop();
                this.Close();
                return;
            }

            switch (Controller.CalibrationStagesUI)
            {
                // All groups stay disabled here. CheckingPQconnectBoard always sets a new stage,
                // except when the radio is disabled; then the check repeats on the next tick after
                // re-enabling it.
                case (PQconnectReplacementController.CalibrationUIStages.CheckingPQconnectBoard):
                    {
                        pnlMain.Enabled = false;
                        gbxPreCal.Enabled = false;
                        gbxSelectModel.Enabled = false;
                        gbxEnableOptions.Enabled = false;
                        gbxVerifyAndSave.Enabled = false;
                        CheckingPQconnectBoard();
                        break;
                    }
                // UpdatePreCalValues runs every tick, so the serial-number display and the Next
                // button follow the latest values within half a second.
                case (PQconnectReplacementController.CalibrationUIStages.PreCalSetup):
                    {
                        pnlMain.Enabled = true;
                        gbxPreCal.Enabled = true;
                        gbxSelectModel.Enabled = false;
                        gbxEnableOptions.Enabled = false;
                        gbxVerifyAndSave.Enabled = false;
                        UpdatePreCalValues();
                        break;
                    }
                case (PQconnectReplacementController.CalibrationUIStages.SelectModel):
                    {
                        pnlMain.Enabled = true;
                        gbxPreCal.Enabled = false;
                        gbxSelectModel.Enabled = true;
                        gbxEnableOptions.Enabled = false;
                        gbxVerifyAndSave.Enabled = false;
                        UpdateSelectModel();
                        break;
                    }
                // Only this stage launches the write. WriteDataBackgroundWoker is called on every
                // tick and relies on its own guard to start a single job.
                case (PQconnectReplacementController.CalibrationUIStages.WritingData):
                    {
                        pnlMain.Enabled = true;
                        gbxPreCal.Enabled = false;
                        gbxSelectModel.Enabled = false;
                        gbxEnableOptions.Enabled = false;
                        gbxVerifyAndSave.Enabled = false;
                        WriteDataBackgroundWoker();
                        break;
                    }
                case (PQconnectReplacementController.CalibrationUIStages.EnableOptions):
                    {
                        pnlMain.Enabled = true;
                        gbxPreCal.Enabled = false;
                        gbxSelectModel.Enabled = false;
                        gbxEnableOptions.Enabled = true;
                        gbxVerifyAndSave.Enabled = false;
                        UpdateEnableOptions();
                        break;
                    }
                // UpdateParameterTables keeps re-reading the parameters while this stage lasts and
                // marks in red any row whose value has changed.
                case (PQconnectReplacementController.CalibrationUIStages.VerifyAndSave):
                    {
                        pnlMain.Enabled = true;
                        gbxPreCal.Enabled = false;
                        gbxSelectModel.Enabled = false;
                        gbxEnableOptions.Enabled = false;
                        gbxVerifyAndSave.Enabled = true;
                        UpdateParameterTables();
                        break;
                    }
                // Every step stays disabled, so the flow stops here. The messages already shown
                // tell the operator to use another board.
                case (PQconnectReplacementController.CalibrationUIStages.InValidPQconnectBoard):
                    {
                        pnlMain.Enabled = true;
                        gbxPreCal.Enabled = false;
                        gbxSelectModel.Enabled = false;
                        gbxEnableOptions.Enabled = false;
                        gbxVerifyAndSave.Enabled = false;
                        break;
                    }
            }
            
        }

        /// <summary>
        /// Compares each grid row's last (New) column with the value the controller now reports for
        /// that row's address. On a mismatch it writes the new value and turns the row red over the
        /// green set by StartTablesView. For example, a row for address 12 showing 100 that now
        /// reads 101 becomes 101 on red. Rows whose first cell does not parse as an int are
        /// skipped.
        /// </summary>
        private void UpdateParameterTables()
        {
            foreach (DataGridViewRow row in dgvRatingTable.Rows)
            {
                if (int.TryParse(row.Cells[0].Value.ToString(), out var address))
                {
                    string value = Controller.GetParamterValue(address);

                    if (row.Cells[dgvRatingTable.Columns.Count - 1].Value.ToString() != value)
                    {
                        row.Cells[dgvRatingTable.Columns.Count - 1].Value = value;
                        row.DefaultCellStyle.BackColor = Color.Red;
                        row.DefaultCellStyle.ForeColor = Color.White;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the model list with an empty first entry. The selection handler treats index 0
        /// as "nothing chosen", so real models always start at index 1.
        /// </summary>
        private void UpdateModelSelectionList()
        {
            cbxModelSelect.Items.Clear();
            cbxModelSelect.Items.Add("");
            // Refreshes the controller's FullList before it is copied into the combo box.
            Controller.ModelSelectItemsUpdate(PQconnectReplacement);
            cbxModelSelect.Items.AddRange(Controller.FullList
                .ToArray());
            cbxModelSelect.SelectedIndex = 0;
        }


        /// <summary>
        /// Enables Next when the loaded filter is complete under either the custom or the
        /// non-custom rule. It runs each tick, so it also overrides the button state set in the
        /// selection handler.
        /// </summary>
        private void UpdateSelectModel()
        {
            if (Controller.Filter.IsFilterCustomDataComplete())
                btnModelNext.Enabled = true;
            else if (Controller.Filter.IsNonCustomFilterDataComplete())
                btnModelNext.Enabled = true;
            else
                btnModelNext.Enabled = false;
            
        }

        /// <summary>
        /// Validates the fitted board in order: data mode, PCB calibration, the current-sensing
        /// mode on newer revisions, then the radio. Any failure sets InValidPQconnectBoard; on
        /// success the radio check moves the stage on to PreCalSetup.
        /// </summary>
        private void CheckingPQconnectBoard()
        {
            if (!CheckingDataMode())
            {
                return;
            }
            // Turns the radio on before its status is read in CheckingBGMStatus.
            Controller.EnableBluetooth();
            if (!Controller.IsPQconnectPCBCalibrated())
            {
                Log.AppendLog($"PQconnect board has not been PCB Calibrated.");
                Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.InValidPQconnectBoard;
                MessageBox.Show($"PQconnect board has not been PCB Calibrated. Please PCB Calibrated the PQconnect board..",
                    "PCB Calibration Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            //Not User Controlled.
            else if (Controller.GetPQconnectRev() >= SoftwareRevHierarchy.HSE_D2_v1)
            {
                //Doesn't match our config mode.
                if (Controller.GetPQconnectBoardConfigMode() != ConfigSensingMode.CurrentTransformerMode)
                {
                    Log.AppendLog($"PQconnect Current Sensing Configuration Mode is: " + Controller.GetPQconnectBoardConfigMode().ToString());
                    Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.InValidPQconnectBoard;
                    MessageBox.Show($"The current PQconnect board board hardware is not supported for Average Calibration. Please use a different PQconnect board..",
                   "Config Mode Active Error",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else // it does match our needs
                {
                    Log.AppendLog($"PQconnect Current Sensing Configuration Mode is: " + Controller.GetPQconnectBoardConfigMode().ToString());
                    CheckingBGMStatus();
                }
            }
            else // no custom configuration, default is fine.
            {
                CheckingBGMStatus();
            }
        }

        /// <summary>
        /// Rejects a board programmed in simulation mode by setting the invalid stage and showing
        /// an error. It returns false in that case and true otherwise.
        /// </summary>
        private bool CheckingDataMode()
        {
            if (Controller.GetActiveDataMode() == DataDigitizerMode.DataSimulationMode)
            {
                Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.InValidPQconnectBoard;
                MessageBox.Show(string.Format("Oops. Looks like the PQconnect board has been programmed in DataSim Mode. Please use a different PQconnect board"), 
                    "PQconnect In DataSim Mode",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps the radio status to the next stage. Idle, awaiting connection and connected all
        /// count as usable and lead to PreCalSetup. Not responding, incompatible and unknown states
        /// reject the board.
        /// </summary>
        private void CheckingBGMStatus()
        {
            string BGM_Model = Controller.GetBluetoothVersion();
            
            switch (Controller.GetBluetoothStatus())
            {
                case (BluetoothStatus.Idle):
                    Log.AppendLog(string.Format("BGM Model number is {0} and is Idle.", BGM_Model).ToString());
                    Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.PreCalSetup;
                    break;

                case (BluetoothStatus.AwaitingConnection):
                    Log.AppendLog(string.Format("BGM Model number is {0} and is Awaiting Connection.", BGM_Model).ToString());
                    Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.PreCalSetup;
                    break;

                case (BluetoothStatus.Connected):
                    Log.AppendLog(string.Format("BGM Model number is {0} and is Connection.", BGM_Model).ToString());
                    Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.PreCalSetup;
                    break;

                case (BluetoothStatus.NotResponding):
                    Log.AppendLog(string.Format("BGM is not responding. Please Contact Engineering to resolve this."));
                    Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.InValidPQconnectBoard;
                    MessageBox.Show(string.Format("BGM is not responding. Please Contact Engineering to resolve this."),
                        "Bluetooth Radio Not Responding",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;

                // Leaves the stage unchanged and re-enables the radio, so the next tick runs the
                // whole board check again.
                case (BluetoothStatus.ModuleDisabled):
                    Log.AppendLog(string.Format("BGM was disabled, please try to check the BGM Status Again."));
                    backgroundTimer.Stop();
                    MessageBox.Show(string.Format("BGM was disabled, please try to check the BGM Status Again."),
                                            "Bluetooth Radio Disabled",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    //try to reenable it.
                    Controller.EnableBluetooth();
                    backgroundTimer.Start();
                    break;

                case (BluetoothStatus.ERROR):
                    Log.AppendLog(string.Format("BGM Model number {0} is incompatible with the DSP model. Please Contact Engineering to resolve this.", BGM_Model).ToString());
                    Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.InValidPQconnectBoard;
                    MessageBox.Show(string.Format("BGM Model number {0} is incompatible with the DSP model. Please Contact Engineering to resolve this.", BGM_Model),
                        "Bluetooth Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;

                default:
                    Log.AppendLog(string.Format("An unknown Error has occured with the BGM Module. Contact Engineering. {0}", BGM_Model).ToString());
                    Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.InValidPQconnectBoard;
                    MessageBox.Show(string.Format("An unknown Error has occured with the BGM Module. Contact Engineering"),
                        "Bluetooth Unknown Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
               
            }
            
        }

        /// <summary>
        /// Reads the serial number back from the data on every tick and enables Next only when both
        /// the serial number and the sales order differ from their all-zero placeholders. For
        /// example, a serial number that has been written but a sales order still showing 0000000
        /// keeps Next disabled.
        /// </summary>
        private void UpdatePreCalValues()
        {
            uint lineNumber, jobNumber;
            SerialNumber.ReadSerialNumberFromData(Controller.data, out lineNumber, out jobNumber);
            lblSalesNumberPresentValue.Text = SerialNumber.GetSerialNumberString(lineNumber, jobNumber);

            // Both spellings of the zero serial number are tested, with and without spaces around
            // the dash. The sales order label changes only when WriteSalesOrderClick accepts a
            // value.
            if (lblSalesNumberPresentValue.Text == "0000000-00" || lblSalesNumberPresentValue.Text == "0000000 - 00" || lblSalesOrderPresent.Text == "0000000")
                btnPreCal.Enabled = false;
            else
                btnPreCal.Enabled = true;

            // The thermal-switch options are shown only from Rev03 on; they stay hidden on older
            // boards, so btnOptionsMode_Click then sees them unchecked.
            if (Controller.GetPQconnectRev() >= SoftwareRevHierarchy.REV3)
            {
                cbxTuneThermalSwitch.Visible = true;
                cbxLineThermalSwitch.Visible = true;
            }


        }

        /// <summary>
        /// Runs every tick during the options stage. Custom filters lock the contactor box.
        /// Unchecking the contactor clears and locks auto reset, so auto reset is never sent as
        /// enabled without contactor control.
        /// </summary>
        private void UpdateEnableOptions()
        {
            if (Controller.IsCustomFilter)
            {
                cbxEnableContactor.Enabled = false;
            }
        
            if (cbxEnableContactor.Checked)
            {
                cbxEnableAutoReset.Enabled = true;
            }
            else
            {
                cbxEnableAutoReset.Checked = false;
                cbxEnableAutoReset.Enabled = false;
            }
        }

        /// <summary>
        /// Copies the loaded filter's type, ratings and power unit into the read-only display boxes
        /// and the unit label.
        /// </summary>
        private void WriteDataToCalibration()
        {
                cbxType.Text = Controller.Filter.type;
                cbxRatedFrequency.Text = Controller.Filter.ratedFrequency;
                cbxRatedVolts.Text = Controller.Filter.ratedVoltage;
                cbxRatedPower.Text = Controller.Filter.ratedPower;
                lblPowerUnit.Text = Controller.Filter.unitOfPower;

                if (cbxType.Text == "" || cbxRatedFrequency.Text == "" || cbxRatedVolts.Text == "" || cbxRatedPower.Text == "")
                {
                    cbxType.Text = Controller.Filter.type;
                    cbxRatedFrequency.Text = Controller.Filter.ratedFrequency;
                    cbxRatedVolts.Text = Controller.Filter.ratedVoltage;
                    cbxRatedPower.Text = Controller.Filter.ratedPower;
                    lblPowerUnit.Text = Controller.Filter.unitOfPower;
                }

        }

        /// <summary>
        /// Does nothing beyond a log entry while either box still shows its placeholder text, so an
        /// untouched field is never parsed.
        /// </summary>
        private void btnSalesNumber_Click(object sender, EventArgs e)
        {
            Log.AppendLog("Serial number parse and write started.");
            if (tbxJobNumber.TextBoxIsShowingDefaultText() || tbxLineNumber.TextBoxIsShowingDefaultText())
            {
                Log.AppendLog("Serial number input still at default value.");
                return;
            }

            WriteSalesNumberClick();
        }

        /// <summary>
        /// Checks in order: line parse, job parse, line range, then job range. The first failure is
        /// logged and ends the method, so the device and the data are updated only when all four
        /// checks pass.
        /// </summary>
        private void WriteSalesNumberClick()
        {
            bool lineParseOk = uint.TryParse(tbxLineNumber.Text, out uint lineNumber);
            bool jobParseOk = uint.TryParse(tbxJobNumber.Text, out uint jobNumber);

            if (!lineParseOk)
            {
                Log.AppendLog("Serial number line number parse failed.");
                return;
            }

            if (!jobParseOk)
            {
                Log.AppendLog("Serial number job number parse failed.");
                return;
            }

            if (!SerialNumber.LineNumberIsOK(lineNumber))
            {
                Log.AppendLog($"Serial number line number of {lineNumber:0} is out of bounds.");
                return;
            }

            if (!SerialNumber.JobNumberIsOK(jobNumber))
            {
                Log.AppendLog($"Serial number job number of {jobNumber:0} is out of bounds.");
                return;
            }

            // Writes to the board through the controller and then mirrors the value into the data.
            // UpdatePreCalValues reads from the data, so the display changes on the next tick.
            Controller.WriteSerialNumber(lineNumber, jobNumber);
            SerialNumber.WriteSerialNumberToData(Controller.data, lineNumber, jobNumber);
            Log.AppendLog("Serial number of " + SerialNumber.GetSerialNumberString(lineNumber, jobNumber) + " written to DSP.");
        }

        /// <summary>
        /// Accepts only values strictly between the controller's minimum and maximum; a value equal
        /// to either bound counts as out of range. An accepted value is stored only in the
        /// present-value label, which is what UpdatePreCalValues checks.
        /// </summary>
        private void WriteSalesOrderClick()
        {
            bool parseOk = uint.TryParse(tbxSalesOrder.Text, out uint salesOrder);

            if (parseOk && (salesOrder > Controller.salesOrderNumberMin) && (salesOrder < Controller.salesOrderNumberMax))
            {
                Log.AppendLog("Sales order number set to " + salesOrder.ToString() + ".");
                lblSalesOrderPresent.Text = salesOrder.ToString();
            }
            else if (parseOk)
            {
                Log.AppendLog("Sales order number " + salesOrder.ToString() + " is outside the allowable range of "
                   + Controller.salesOrderNumberMin.ToString() + " to " + Controller.salesOrderNumberMax.ToString() + ".");
            }
            else
            {
                Log.AppendLog("Sales order number parse failed.");
            }
        }

        /// <summary>
        /// Shows the custom-sheet form without blocking. A background worker waits on AreWeDone; on
        /// completion, back on the UI thread, the filter is saved, the form is closed and the model
        /// list is rebuilt.
        /// </summary>
        private void ShowFilterAdded()
        {
            CustomSheetForm FilterPartNumberBox = new CustomSheetForm(Controller.data, Controller.logic, Controller.addedFilter);

            FilterPartNumberBox.Show();

            // Skipped entirely if another background job is still running; the form stays open
            // with nothing waiting on it.
            if (!asyncWorker.IsBusy) //started the test
            {
                asyncWorker = new BackgroundWorker();
                asyncWorker.DoWork += delegate (object bwSender, DoWorkEventArgs bwE)
                {
                    bool result = FilterPartNumberBox.AreWeDone();
                    bwE.Result = result;
                };

                asyncWorker.RunWorkerCompleted += delegate (object bwS, RunWorkerCompletedEventArgs bwE)
                {
                    bool data;
                    data = (bool)bwE.Result;
                    // The save runs whatever result AreWeDone gave; only the repository's return
                    // value decides success or failure.
                    bool addCustomSheet = CustomRatingTableRepo.UpdatedUsersCustomFiltersRatingXML(Controller.addedFilter);
                    FilterPartNumberBox.Close();

                    if (addCustomSheet)
                    {
                        Controller.ModelSelectItemsUpdate(PQconnectReplacement);
                        UpdateModelSelectionList();
                        // Reselects the new part number after the rebuild, which left index 0
                        // selected.
                        cbxModelSelect.SelectedIndex = cbxModelSelect.FindStringExact(Controller.addedFilter.FILTER_NUMBER_VALUE);
                        // The power unit is inferred from frequency: "50" logs kW, anything else
                        // logs HP. For example, a 60 Hz filter rated 25 logs "25 HP".
                        string unit = " HP";
                        if (Controller.addedFilter.FREQUENCY_VALUE == "50")
                        {
                            unit = " kW";
                        }
                        Log.AppendLog("Custom Filter was added sucessfully");
                        Log.AppendLog("Part Number: " + Controller.addedFilter.FILTER_NUMBER_VALUE);
                        Log.AppendLog("Model Type: " + Controller.addedFilter.MODEL_VALUE);
                        Log.AppendLog("Rated Voltage: " + Controller.addedFilter.VOLTAGE_VALUE);
                        Log.AppendLog("Rated Frequnecy: " + Controller.addedFilter.FREQUENCY_VALUE);
                        Log.AppendLog("Rated Power: " + Controller.addedFilter.HP_VALUE + unit);
                        // Calls the selection handler directly so the rating boxes are refilled
                        // for the new filter.
                        cbxModelSelect_SelectedIndexChanged(null, null);
                    }
                    else
                    {
                        MessageBox.Show("Filter Data could not be added, please try again.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Log.AppendLog("Custom test file import error.");
                    }
                };

                asyncWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Converts the average-calibration result to text, logs it and shows it to the operator
        /// whether or not it is an error.
        /// </summary>
        private void AverageCalibrationDisplay(CalibratorAverageErrorCode error)
        {
            string td;

            td = ErrorCodeRead.CalibratorAverageErrorCodeStringGet(error);
            Log.AppendLog(td);

            MessageBox.Show(td, "Average Calibration Results", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// Starts the write of the rating table and average calibration. The tick calls it
        /// repeatedly during WritingData, so both the Writing flag and IsBusy must be false to
        /// start; Writing is cleared only in the completion handler.
        /// </summary>
        public void WriteDataBackgroundWoker()
        {
            // The model text is read here on the UI thread, because the worker thread must not
            // touch controls.
            string model = cbxModelSelect.Text;
            if (!asyncWorker.IsBusy && Writing == false) //started the test
            {
                Writing = true;
                asyncWorker = new BackgroundWorker();
                string message = "Writing Rating Table And Average Calibration Data for " + model + "...";
                showLoadingWindow(message);

                Log.AppendLog(message);

                asyncWorker.DoWork += delegate (object bwSender, DoWorkEventArgs bwE)
                {
                    bool wrote = Controller.WriteToPQconnectBoard(model);

                    bwE.Result = wrote;
                };

                asyncWorker.RunWorkerCompleted += delegate (object bwS, RunWorkerCompletedEventArgs bwE)
                {
                    bool wrote = (bool)bwE.Result;

                    if (wrote)
                    {
                        Log.AppendLog("Succesfully Wrote the selected model's parmeters and average Cal Data.");

                        // Only boards above Rev03 have their thermal-switch states read back into
                        // the checkboxes; every board then moves on to EnableOptions.
                        if (Controller.GetPQconnectRev() > SoftwareRevHierarchy.REV3)
                        {
                            var tuneThermalSwitch = Controller.GetTuneThermalSwitchStatus();
                            var lineThermalSwitch = Controller.GetLineThermalSwitchStatus();

                            // Any status above SwitchDisabled counts as enabled, for example both
                            // the open and the closed switch settings used in
                            // btnOptionsMode_Click.
                            if (tuneThermalSwitch > ThermalSwitchStatus.SwitchDisabled)
                            {
                                cbxTuneThermalSwitch.Checked = true;
                            }
                            else
                            {
                                cbxTuneThermalSwitch.Checked = false;
                            }

                            if (lineThermalSwitch > ThermalSwitchStatus.SwitchDisabled)
                            {
                                cbxLineThermalSwitch.Checked = true;
                            }
                            else
                            {
                                cbxLineThermalSwitch.Checked = false;
                            }
                        }

                        Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.EnableOptions;
                    }
                    else
                    {
                        Log.AppendLog("Failed to Write rating table and average cal data.");
                        Log.AppendLog("Going back to Select Model Stage.");
                        message = "Failed to Write rating table and average cal data. Going back to Select Model Stage.";
                        MessageBox.Show(message, "Write Results", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        //start back to the filter selection.
                        Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.SelectModel;
                    }

                    hideLoadingWindow();
                    Writing = false;
                };
                asyncWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Fills the verify grid once with every address touched by the rating table, the enable
        /// options and the current scalars, then colours every row green. The controller merges the
        /// three sets into one dictionary, so each address appears once.
        /// </summary>
        public void StartTablesView()
        {
            Dictionary<int, int> newtable = new Dictionary<int, int>();

            newtable = Controller.GetRatingTable(false);
            newtable = Controller.GetEnableOptions(newtable);
            newtable = Controller.GetCurrentScalars(newtable);

            foreach (KeyValuePair<int, int> kvp in newtable)
            {
                string key = kvp.Key.ToString();
                // Description, default and present value all come from the data's ParamTable at
                // the same address; the present value becomes the New column that
                // UpdateParameterTables keeps watching.
                string descr = Controller.data.ParamTable[kvp.Key].Description;
                string old = Controller.data.ParamTable[kvp.Key].Default.ToString();
                string New = Controller.data.ParamTable[kvp.Key].Value.ToString();

                dgvRatingTable.Rows.Add(key, descr, old, New);
            }

            foreach (DataGridViewRow row in dgvRatingTable.Rows)
            {
                row.DefaultCellStyle.BackColor = Color.Green;
                row.DefaultCellStyle.ForeColor = Color.White;
            }
        }

    

        /// <summary>
        /// Like the serial-number button, ignores a press while the box still shows its placeholder
        /// text.
        /// </summary>
        private void btnSalesOrder_Click(object sender, EventArgs e)
        {
            Log.AppendLog("Sales Order Number and write started.");
            if (tbxSalesOrder.TextBoxIsShowingDefaultText())
            {
                Log.AppendLog("Sales Order Number input still at default value.");
                return;
            }

            WriteSalesOrderClick();
        }

        /// <summary>
        /// Moves to model selection. The button is only enabled once UpdatePreCalValues has seen
        /// non-zero serial and sales order values.
        /// </summary>
        private void btnPreCal_Click(object sender, EventArgs e)
        {
            Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.SelectModel;
        }

        /// <summary>
        /// Password-gated import of a custom filter sheet. Cancelling the password dialog does
        /// nothing. A wrong entry shows an error. A correct one opens a .txt file picker and passes
        /// the file to the controller.
        /// </summary>
        private void AddCustomSheet_Click(object sender, EventArgs e)
        {
            frmPassword = new Enter_Password("Enter Password to Add Filter");
            bool password = false;

            if (frmPassword.ShowDialog() == DialogResult.OK)
            {
                if (frmPassword.ReturnValue == "ADD_FILTER_PASSWORD")
                {
                    password = true;

                }
                frmPassword.Dispose();

                if (password)
                {

                    //Allows the user to select the txt file for Custom Sheet.
                    using (OpenFileDialog openFileDialog = new OpenFileDialog())
                    {
                        openFileDialog.InitialDirectory = "c:\\";
                        openFileDialog.Filter = "txt files (*.txt)|*.txt";
                        openFileDialog.FilterIndex = 1;
                        openFileDialog.RestoreDirectory = true;

                        if (openFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            
                             // A false result covers both a badly formatted file and a part number
                             // that already exists; in the latter case the existing entry is
                             // selected.
                             if(!Controller.ReadAddedCustomSheet(openFileDialog.FileName))
                            {
                                MessageBox.Show("Selected txt file is not in the correct format or Part Number Already exist. Check the text file and contact EVDARIA.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Log.AppendLog("Custom test file format error or Part Number Already exists.");
                                try
                                {
                                    cbxModelSelect.SelectedIndex = cbxModelSelect.FindStringExact(Controller.addedFilter.FILTER_NUMBER_VALUE);
                                }
                                catch(Exception ex)
                                {
                                    // A selection failure here is only written to the console; the
                                    // wizard carries on.
                                    Console.WriteLine(ex.ToString());
                                }
                            }
                            else
                            {
                                ShowFilterAdded();
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Invalid Password", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Blank the four rating boxes first, so a model that fails to load never leaves the
        /// previous model's ratings on screen.
        /// </summary>
        private void cbxModelSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbxType.Text = string.Empty;
            cbxRatedFrequency.Text = string.Empty;
            cbxRatedVolts.Text = string.Empty;
            cbxRatedPower.Text = string.Empty;

            if (cbxModelSelect.SelectedIndex >0) // zero is the "" for catching any loaded filters.
            {
                // The boxes are filled only when the controller loads the part number's data;
                // otherwise they stay empty.
                if (Controller.GetFilterData(cbxModelSelect.Text, false))
                {
                    WriteDataToCalibration();
                    
                }
            }
            else
            {
                // Index 0 is the blank entry: the controller's filter is cleared so the
                // completeness checks in UpdateSelectModel fail.
                Controller.Filter.ClearData();
                cbxType.Text = string.Empty;
                cbxRatedFrequency.Text = string.Empty;
                cbxRatedVolts.Text = string.Empty;
                cbxRatedPower.Text = string.Empty;

                btnModelNext.Enabled = false;
            }
        
        }

        /// <summary>
        /// Before the write is allowed, confirms that the loaded filter matches the visible
        /// selection, that its rating table exists and that average calibration data is present.
        /// Only a NO_ERROR result moves to WritingData, where the next tick starts the background
        /// write.
        /// </summary>
        private void btnModelNext_Click(object sender, EventArgs e)
        {

            if (Controller.Filter.filterPN == cbxModelSelect.Text)
            {
                if (Controller.CheckIfFiltersRatingTableExist(cbxModelSelect.Text))
                {
                    Log.AppendLog("Filter's Rating Table Exist");
                    CalibratorAverageErrorCode result = Controller.CheckIfAverageCalDataExist();

                    AverageCalibrationDisplay(result);
                    if (result == CalibratorAverageErrorCode.NO_ERROR)
                    {
                        Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.WritingData;
                    }
                }
                else
                {
                    Log.AppendLog("Filter's Rating Table could not be found");
                    MessageBox.Show(string.Format("Filter's Rating Table could not be found. Contact Engineering for Help."),
                        "CheckSum Failure",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

            }
            else
            {
                MessageBox.Show(string.Format("Filter's part number doesnt match to the selected filter. Unknown Error."),
                            "CheckSum Failure",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Sends the chosen options to the board. Tune checked sets ThermalSwitchOpen, line checked
        /// sets ThermalSwitchClosed, and either unchecked sets SwitchDisabled. The values read back
        /// are logged, then the stage moves on and the verify grid is filled.
        /// </summary>
        private void btnOptionsMode_Click(object sender, EventArgs e)
        {
            //Enable Tuning Thermal Switch Option.
            if (cbxTuneThermalSwitch.Checked)
            {
                Controller.SetTuneThermalSwitch((int)ThermalSwitchStatus.ThermalSwitchOpen);
            }
            else
            {
                Controller.SetTuneThermalSwitch((int)ThermalSwitchStatus.SwitchDisabled);
            }

            //Enable Line Thermal Switch Option.
            if (cbxLineThermalSwitch.Checked)
            {
                Controller.SetLineThermalSwitch((int)ThermalSwitchStatus.ThermalSwitchClosed);
            }
            else
            {
                Controller.SetLineThermalSwitch((int)ThermalSwitchStatus.SwitchDisabled);
            }

            //Contactor Control Switching for filters that aren't custom from excel files.
            if (!Controller.IsCustomFilter)
            {
                Controller.SetContactorControl(cbxEnableContactor.Checked);
            }

            //Enabling/disabling Auto Reset/Close
            if (cbxEnableAutoReset.Checked)
            {
                Controller.SetAutoReset(true);
                Log.AppendLog("Contactor auto reset/close enabled.");
            }
            else
            {
                Controller.SetAutoReset(false);
                Log.AppendLog("Contactor auto reset/close disabled.");
            }

            //Logging.
            Log.AppendLog("Tune Thermal Swtiches Status:" + Controller.GetTuneThermalSwitchStatus().ToString());
            Log.AppendLog("Line Thermal Swtiches Status:" + Controller.GetLineThermalSwitchStatus().ToString());
            // The log entry shows the raw control-mode parameter cast to SystemControlModes.
            Log.AppendLog("Contactor Control Mode:" + (SystemControlModes)Controller.data.ParamTable[ParamMap.SYS_CONTROL_MODE].Value);

            // The stage is set before the grid is filled; the tick then starts comparing the grid
            // against live values.
            Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.VerifyAndSave;

            StartTablesView();

        }




        /// <summary>
        /// Saves the parameters on a worker, then writes the log file on the UI thread. The serial
        /// number for the file name is taken from the label before the worker starts.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            
            string serialnumber = this.lblSalesNumberPresentValue.Text;

            if (!asyncWorker.IsBusy) //started the test
            {
                asyncWorker = new BackgroundWorker();
                showLoadingWindow("Saving...");
                Log.AppendLog("Saving Changes");


                asyncWorker.DoWork += delegate (object bwSender, DoWorkEventArgs bwE)
                {
                    // Calls SaveParameters until it returns true, at most three times; the
                    // completion handler reports a save that never succeeded.
                    int tries = 0;
                    bool saved;
                    do
                    {
                        saved = Controller.logic.SaveParameters();
                    } while (!saved && ++tries < 3);
                    bwE.Result = saved;
                };

                asyncWorker.RunWorkerCompleted += delegate (object bwS, RunWorkerCompletedEventArgs bwE)
                {
                    // A failed save is reported and may be tried again with the same button.
                    if (!(bool)bwE.Result)
                    {
                        Log.AppendLog("Saving changes failed.");
                        hideLoadingWindow();
                        MessageBox.Show("The changes could not be saved to the board.", "Save", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }



                //Setting Custom Filters group adjustments.
                Controller.SetAdjustments();

                Log.AppendLog("Dumping logs to network File");
                    // When the network folder cannot be reached, calFile is rebuilt with no
                    // network path and the local AverageCal folder, and the dump goes there.
                    if (!Directory.Exists(logFilePath))
                    {
                        // Opening Log for DSP User's files to dump.
                        calFile = new CalibrationFile(Controller.data, string.Empty, PCData.appData + "Calibration Logs/AverageCal/", true);
                    }
                    calFile.SetLogText(Log.GetLog());


                    // The file is named from the serial number label and the selected model text;
                    // the returned path is logged and shown to the operator.
                    string fileLocation = calFile.DumpParametersToFile(false, "SerialNumber", serialnumber, this.cbxModelSelect.Text, string.Empty);
                    Log.AppendLog("Log file name: " + fileLocation);
                    Log.AppendLog("Log dump complete.");
                    hideLoadingWindow();

                    MessageBox.Show(fileLocation, "Log Location", MessageBoxButtons.OK, MessageBoxIcon.Information);
                };
                asyncWorker.RunWorkerAsync();
            }
            

        }
    }

}
