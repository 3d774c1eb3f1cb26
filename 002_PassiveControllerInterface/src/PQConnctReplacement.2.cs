/*
 * Runs a four-step wizard that sets up a connected board: step 1 sets the serial number and sales
 * order, step 2 selects a filter model, step 3 sets options, and step 4 verifies and saves. A
 * timer tick reads the controller's CalibrationStagesUI value, enables only the group box for that
 * stage and calls that stage's update routine. Button handlers and background-worker completion
 * handlers move the wizard forward or back by assigning that same property, and the next tick
 * redraws the form. Slow board work (writing model data, saving parameters) runs on the shared
 * asyncWorker field, which is rebuilt on each use and guarded by IsBusy, while a loading toast
 * blocks input. Messages gathered in the Log control are dumped through calFile when the user
 * saves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerLogic;
using ParameterManager;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.WindowsAPICodePack.Dialogs;
using Entities;

namespace PassiveControllerInterface
{
    public partial class PQConnctReplacement : Form
    {
        /// <summary>
        /// Controller Logic
        /// </summary>
        private PQconnectReplacementController Controller;

        /// <summary>
        /// Password form.
        /// </summary>
        private Enter_Password frmPassword;

        /// <summary>
        /// Communicating Toast
        /// </summary>
        private LoadingToast loadingToast;

        /// <summary>
        /// Determines wether the system is currently writing or not
        /// </summary>
        private bool Writing;

        /// <summary>
        /// Calibration File
        /// </summary>
        private CalibrationFile calFile;

        /// <summary>
        /// Folder for the calibration logs.
        /// </summary>
        private string logFilePath;

        /// <summary>
        /// Constructor.
        /// </summary>
        public PQConnctReplacement(PCData data, PCLogic logic)
        {

            // Initialize UI elements.
            InitializeComponent();

            // Initialize controller logic. 
            Controller = new PQconnectReplacementController(data, logic);

            // Creates a calibration logs
            logFilePath = @"S:\Shop\Production Test\EngineeringReference\PQconnectReplacement\";
            // The last argument is false here. The fallback built at save time, when the primary
            // folder is missing, passes an empty primary path and true instead.
            calFile = new CalibrationFile(data, logFilePath, PCData.appData + @"Calibration Logs\AverageCal\", false);

            // Password form.
            frmPassword = new PassiveControllerEntities.Enter_Password();

            // Communicating dot dot dot window. 
            loadingToast = new LoadingToast("Communicating...");

            // Set background color.
            cbxType.BackColor = SystemColors.Window;
            // Read-only text boxes draw with the grey control background by default. Setting
            // Window makes the four rating fields look like ordinary fields while still blocking
            // typing.
            cbxRatedVolts.BackColor = SystemColors.Window;
            cbxRatedFrequency.BackColor = SystemColors.Window;
            cbxRatedPower.BackColor = SystemColors.Window;

            // Show custom sheets button.
            AddCustomSheet.Visible = true;
            
            // Clear parameter table datagrid
            dgvRatingTable.Rows.Clear();            
                        
            // Load in lists items
            UpdateModelSelectionList();

            // Always show add custom sheets since it does not require any information from the SIM.
            AddCustomSheet.Visible = true;

            // Background Worker Writing.
            Writing = false;

            // This replaces the designer's 750 ms, so the stage machine in backgroundTimer_Tick
            // runs twice a second from here on.
            backgroundTimer.Interval = 500;
            backgroundTimer.Enabled = true; 

            // Start the background timer. 
            backgroundTimer.Start();

            // The log control is bound to the controller in unit-calibration mode. Every handler
            // below reports progress through its AppendLog.
            Log.InitLog(Controller,LogType.UnitCal);
        }


        /// <summary>
        /// Show the loading pop-up window.
        /// </summary>
        private void showLoadingWindow(string message)
        {
            // The same LoadingToast instance is reused on every call, so only its text changes
            // between the write and save operations.
            loadingToast.Text = message;

            // Disabling pnlMain blocks every wizard control while the board is busy. The toast is
            // added to the form itself, not to pnlMain, so it stays enabled and visible.
            pnlMain.Enabled = false;
           
            this.Controls.Add(loadingToast);

            // Centres the toast in the form. For example, a 599-wide form and a 200-wide toast
            // give (599 - 200) / 2 = 199. If the toast is wider than the form the result goes
            // negative and Math.Max clamps it to 0, keeping the toast's edge on screen.
            int ctrlLeft = (this.Width - loadingToast.Width) / 2;
            int ctrlTop = (this.Height - loadingToast.Height) / 2;

            loadingToast.Location = new Point(Math.Max(ctrlLeft, 0), Math.Max(ctrlTop, 0));

            loadingToast.Visible = true;

            // pnlMain was added to Controls first, so without this call the panel could paint over
            // the toast.
            loadingToast.BringToFront();
        }

        /// <summary>
        /// Hide the loading pop-up window.
        /// </summary>
        private void hideLoadingWindow()
        {
            pnlMain.Enabled = true;

            // Removing the toast rather than only hiding it lets showLoadingWindow add it again on
            // the next use without adding it twice.
            this.Controls.Remove(loadingToast);
        }

        /// <summary>
        /// Timer that updates valuse from device.
        /// </summary>
        private void backgroundTimer_Tick(object sender, EventArgs e)
        {
            /// Check the connection state.


            if (!Controller.mrmModels.IsValid)
            {
                // When the kit models failed to load, polling stops before the modal error box
                // opens, so no further ticks run against the board while the form closes.
                backgroundTimer.Stop();
                Close();
                MessageBox.Show("Kit models could not be loaded. Please run the latest version of the PQvision installer.",
                                "Error Loading File",MessageBoxButtons.OK, MessageBoxIcon.Error);                
            }

            // Ends every tick while the model list is invalid, so nothing below touches the board
            // after the close request.
            if (!Controller.mrmModels.IsValid)
            {
                return;
            }

            // A lost connection stops polling and closes the form without a message.
            if (!Controller.IsConnectionValid())
            {
                backgroundTimer.Stop();
                Close();
                return;
            }
            
            // Each case enables at most one step group box, so the user can act only in the
            // current step. The stage is changed by the step routines and button handlers, and the
            // tick after the change applies the new layout.
            switch (Controller.CalibrationStagesUI)
            {
                case PQconnectReplacementController.CalibrationUIStages.CheckingPQconnectBoard:   
                    // Everything stays disabled while the board is checked. CheckingPQconnectBoard
                    // moves the stage to PreCalSetup or InValidPQconnectBoard. In the
                    // disabled-radio case it leaves the stage unchanged, so the whole check
                    // repeats on the next tick.
                    pnlMain.Enabled = false;
                    gbxPreCal.Enabled = false;
                    gbxSelectModel.Enabled = false;
                    gbxEnableOptions.Enabled = false;
                    gbxVerifyAndSave.Enabled = false;

                    CheckingPQconnectBoard();
                    break;


                case PQconnectReplacementController.CalibrationUIStages.PreCalSetup:
                    
                    pnlMain.Enabled = true;
                    gbxPreCal.Enabled = true;
                    gbxSelectModel.Enabled = false;
                    gbxEnableOptions.Enabled = false;
                    gbxVerifyAndSave.Enabled = false;

                    // Runs on every tick in step 1, so the present serial-number label and the
                    // Next button follow the shared data.
                    UpdatePreCalValues();
                    break;

                case PQconnectReplacementController.CalibrationUIStages.SelectModel:
                    
                    pnlMain.Enabled = true;
                    gbxPreCal.Enabled = false;
                    gbxSelectModel.Enabled = true;
                    gbxEnableOptions.Enabled = false;
                    gbxVerifyAndSave.Enabled = false;

                    // Re-evaluated on every tick, so Next follows the controller's filter data as
                    // the user changes the selection.
                    UpdateSelectModel();
                    break;

                case PQconnectReplacementController.CalibrationUIStages.WritingData:

                    pnlMain.Enabled = true;
                    gbxPreCal.Enabled = false;
                    gbxSelectModel.Enabled = false;
                    gbxEnableOptions.Enabled = false;
                    gbxVerifyAndSave.Enabled = false;

                    // This call repeats on every tick while the stage is WritingData. The IsBusy
                    // and Writing guards inside let only the first call start a write. Its
                    // completion handler then moves the stage to EnableOptions on success or back
                    // to SelectModel on failure.
                    WriteDataBackgroundWoker();
                    break;


                case PQconnectReplacementController.CalibrationUIStages.EnableOptions:
                    
                    pnlMain.Enabled = true;
                    gbxPreCal.Enabled = false;
                    gbxSelectModel.Enabled = false;
                    gbxEnableOptions.Enabled = true;
                    gbxVerifyAndSave.Enabled = false;

                    // Keeps the auto-reset box tied to the contactor box on every tick in step 3.
                    UpdateEnableOptions();
                    break;

                case PQconnectReplacementController.CalibrationUIStages.VerifyAndSave:

                    pnlMain.Enabled = true;
                    gbxPreCal.Enabled = false;
                    gbxSelectModel.Enabled = false;
                    gbxEnableOptions.Enabled = false;
                    gbxVerifyAndSave.Enabled = true;

                    // Compares the grid with the controller's present values on every tick in step
                    // 4.
                    UpdateParameterTables();
                    break;

                case PQconnectReplacementController.CalibrationUIStages.InValidPQconnectBoard:

                    // The panel stays enabled but every step is locked. Nothing in this form moves
                    // the stage out of this state, so the user can only close the window.
                    pnlMain.Enabled = true;
                    gbxPreCal.Enabled = false;
                    gbxSelectModel.Enabled = false;
                    gbxEnableOptions.Enabled = false;
                    gbxVerifyAndSave.Enabled = false;
                    break;
            }
        }


        /// <summary>
        /// Re-reads each grid row's parameter and marks the rows that changed. Column 0 holds the
        /// parameter index as text, as written by StartTablesView, and the last column holds the
        /// present value. When the controller's value differs from that cell, the cell takes the
        /// new value and the row turns red with white text, replacing the green it was given when
        /// built. A row that has turned red is never set back to green here, even if the value
        /// later matches again.
        /// </summary>
        private void UpdateParameterTables()
        {
            foreach (DataGridViewRow row in dgvRatingTable.Rows)
            {
                int index;


                // Rows whose first cell does not parse as an int are skipped.
                if(int.TryParse(row.Cells[0].Value.ToString(), out index))
                {
                    string temp = Controller.GetParamterValue(index);

                    // The comparison is on text: the cell holds the Value.ToString() written at
                    // build time, and temp is whatever string GetParamterValue returns.
                    if(row.Cells[dgvRatingTable.Columns.Count - 1].Value.ToString() != temp)
                    {                        
                        row.Cells[dgvRatingTable.Columns.Count - 1].Value = temp;
                        row.DefaultCellStyle.BackColor = Color.Red;
                        row.DefaultCellStyle.ForeColor = Color.White;
                    }
                }                
            }
        }

        /// <summary>
        /// Rebuilds the part-number list with a blank entry at index 0, followed by the
        /// controller's refreshed FullList. Clearing the items resets the selection to -1, so
        /// setting index 0 afterwards always raises SelectedIndexChanged. That handler's else
        /// branch clears the controller's filter data and disables Next, so every rebuild also
        /// resets the model choice.
        /// </summary>
        private void UpdateModelSelectionList()
        {            
            // Clear Model Select
            cbxModelSelect.Items.Clear();

            // Add a blank row
            cbxModelSelect.Items.Add("");
            

            // Get and add the model list
            Controller.ModelSelectItemsUpdate();
            cbxModelSelect.Items.AddRange(Controller.FullList.ToArray());

            cbxModelSelect.SelectedIndex = 0;
        }
        
        /// <summary>
        /// Updates the UI for Select Model.
        /// </summary>
        private void UpdateSelectModel()
        {
            // Next is enabled when either check on the controller's filter passes, complete custom
            // data or complete non-custom data, and is disabled otherwise.
            if (Controller.Filter.IsFilterCustomDataComplete())
            {
                btnModelNext.Enabled = true;
            }
            else if (Controller.Filter.IsNonCustomFilterDataComplete())
            {
                btnModelNext.Enabled = true;
            }
            else
            {
                btnModelNext.Enabled = false;
            }
        }
        

        /// <summary>
        /// Update the UI for connection not being established.
        /// </summary>
        private void CheckingPQconnectBoard()
        {
            //Do Not let the system continue if Data Mode is enabled.
            if (!CheckingDataMode())
            {
                // CheckingDataMode has already marked the board invalid and shown its message, so
                // the remaining checks are skipped.
                return;
            }

            // Always enable Bluetooth first.
            Controller.EnableBluetooth();

            // Check For PCB Calibration.
            if (Controller.IsPQconnectPCBCalibrated() == false)
            {
                // An uncalibrated board ends the wizard. The stage becomes invalid, so later ticks
                // only keep every step locked.
                Log.AppendLog(string.Format("PQconnect board has not been PCB Calibrated."));
                Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.InValidPQconnectBoard;

                MessageBox.Show(string.Format("PQconnect board has not been PCB Calibrated. Please PCB Calibrated the PQconnect board.."),
                                                       "PCB Calibration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            // Only boards at or above DSP_REV_13 report a current-sensing mode, and of those only
            // Mode_2 is accepted. Older revisions go straight to the radio check.
            if (Controller.GetPQconnectRev() >= FirmwareRev.DSP_REV_13)  // first ICE revision
            {
                // Check for single phase current sense - 1-Shunt Mode
                // Check if its not set to 2-Shunt Mode
                if(Controller.GetPQconnectBoardConfigMode() != ConfigSensingMode.Mode_2)
                {
                    // The rejected mode is logged before the stage is set to invalid and the error
                    // box opens.
                    Log.AppendLog(string.Format("PQconnect Current Sensing Configuration Mode is: " + Controller.GetPQconnectBoardConfigMode().ToString()));
                    Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.InValidPQconnectBoard;

                    MessageBox.Show(string.Format("The current PQconnect board board hardware is not supported for Average Calibration. Please use a different PQconnect board.."),
                                                           "Config Mode Active Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else
                {
                    // The accepted mode is logged too, so the log records the sensing mode for
                    // every board that passes.
                    Log.AppendLog(string.Format("PQconnect Current Sensing Configuration Mode is: " + Controller.GetPQconnectBoardConfigMode().ToString()));

                    //  Checked for BGM Connection and get PCB Object
                    CheckingBGMStatus();
                }
            }
            else
            {
                //  Checked for BGM Connection and get PCB Object
                CheckingBGMStatus();
            }            
        }



        /// <summary>
        /// Returns false and marks the board invalid when GetActiveDataMode returns 1. Any other
        /// value lets the board checks continue.
        /// </summary>
        private bool CheckingDataMode()
        {
            //Do Not let the system continue if Data Mode is enabled.
            if (Controller.GetActiveDataMode() == 1)
            {
                Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.InValidPQconnectBoard;

                MessageBox.Show(string.Format("Oops. Looks like the PQconnect board has been programmed in DataSim Mode. Please use a different PQconnect board"),
                                                       "PQconnect In DataSim Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the radio's version and status and turns the status into the next stage. StandBy,
        /// AwaitingConnection and Connection all advance to PreCalSetup after logging the version.
        /// A radio that is not responding, is incompatible, or reports any other value makes the
        /// board invalid. A disabled radio is enabled again and the check is retried.
        /// </summary>
        private void CheckingBGMStatus()
        {
            // Will be used to check what the Bluetooth module is (NO MATTER WHAT)
            string ModelVer = Controller.GetBluetoothVersion();

            // Read the Bluetooth module status
            BluetoothStatus btStatus = Controller.GetBluetoothStatus();
            switch (btStatus)
            {
                case BluetoothStatus.StandBy:
                    Log.AppendLog(string.Format("BGM Model number is {0} and is Idle.", ModelVer).ToString());
                    Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.PreCalSetup;
                    break;

                case BluetoothStatus.AwaitingConnection:
                    Log.AppendLog(string.Format("BGM Model number is {0} and is Awaiting Connection.", ModelVer).ToString());                    
                    Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.PreCalSetup;
                    break;

                case BluetoothStatus.Connection:
                    Log.AppendLog(string.Format("BGM Model number is {0} and is Connection.", ModelVer).ToString());                    
                    Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.PreCalSetup;
                    break;

                case BluetoothStatus.NotResponding:
                    Log.AppendLog("BGM is not responding. Please Contact Engineering to resolve this.");
                    Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.InValidPQconnectBoard;

                    MessageBox.Show("BGM is not responding. Please Contact Engineering to resolve this.",
                                                           "Bluetooth Radio Not Responding", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;

                case BluetoothStatus.disabled:
                    Log.AppendLog("BGM was disabled, please try to check the BGM Status Again.");                    

                    // The timer is stopped while the modal box is open, because timer ticks keep
                    // firing during a message box and would rerun this check. The radio is then
                    // re-enabled and the timer restarted. The stage is still
                    // CheckingPQconnectBoard, so the next tick repeats the full board check.
                    backgroundTimer.Stop();
                    MessageBox.Show("BGM was disabled, please try to check the BGM Status Again.",
                                                           "Bluetooth Radio Disabled", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    //Try bluetooth init again as it was disabled.
                    Controller.EnableBluetooth();
                    backgroundTimer.Start();
                    break;

                case BluetoothStatus.IncompatiblePQconnect:
                    Log.AppendLog(string.Format("BGM Model number {0} is incompatible with the DSP model. Please Contact Engineering to resolve this.", ModelVer).ToString());
                    Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.InValidPQconnectBoard;

                    MessageBox.Show(string.Format("BGM Model number {0} is incompatible with the DSP model. Please Contact Engineering to resolve this.", ModelVer),
                                                                        "Bluetooth Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;

                default:

                    // Unlisted status values are logged together with the version string so the
                    // value can be identified later.
                    Log.AppendLog(string.Format("An unknown Error has occured with the BGM Module. Contact Engineering. {0}", ModelVer).ToString());
                    Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.InValidPQconnectBoard;

                    MessageBox.Show(string.Format("An unknown Error has occured with the BGM Module. Contact Engineering"),
                                                                        "Bluetooth Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    break;
            }
        }
        
        /// <summary>
        /// Update the UI for Pre Cal
        /// </summary>
        private void UpdatePreCalValues()
        {         
            // Update the serial number.
            uint LineNumber;
            uint JobNumber;
            // The serial number is taken from the controller's shared data, not typed input, so
            // the label shows the value most recently written by WriteSalesNumberClick.
            SerialNumber.ReadSerialNumberFromData(Controller.data, out LineNumber, out JobNumber);

            lblSalesNumberPresentValue.Text = SerialNumber.GetSerialNumberString(LineNumber, JobNumber);

            // Next stays disabled while the serial number is still all zeros (both spacings of the
            // formatted text are checked) or while no sales order has been accepted.
            // lblSalesOrderPresent changes only when WriteSalesOrderClick accepts a value.
            if (lblSalesNumberPresentValue.Text == "0000000-00" || lblSalesNumberPresentValue.Text == "0000000 - 00" || lblSalesOrderPresent.Text == "0000000")
            {
                btnPreCal.Enabled = false;
            }
            else
            {
                btnPreCal.Enabled = true;
            }

            // The thermal switch boxes start hidden in the designer. They are shown for DSP_REV_3
            // and newer boards, and nothing here hides them again.
            if (Controller.GetPQconnectRev() >= FirmwareRev.DSP_REV_3)
            {
                cbxTuneThermalSwitch.Visible = true;
                cbxLineThermalSwitch.Visible = true;
            }
        }
        
        /// <summary>
        /// Update the UI for enable option.
        /// </summary>
        private void UpdateEnableOptions()
        {
            // For a custom filter the contactor box is locked in its current state, which is
            // checked by default. btnOptionsMode_Click also skips writing it in that case.
            if (Controller.IsCustomFilter)
            {
                cbxEnableContactor.Enabled = false;
            }

            /// Only enable auto reset feature if switch control is enable.
            if (cbxEnableContactor.Checked)
            {
                // Auto reset depends on contactor control. Unchecking the contactor clears and
                // locks auto reset on the next tick. Checking it again only unlocks the box and
                // leaves it unchecked.
                cbxEnableAutoReset.Enabled = true;
            }
            else
            {
                cbxEnableAutoReset.Checked = false;
                cbxEnableAutoReset.Enabled = false;
            }
        }

        /// <summary>
        /// Writes the selected model's data to the UI.
        /// </summary>
        private void WriteDataToCalibration()
        {
            // Copies the ratings of the filter loaded by GetFilterData into the read-only fields.
            // The power unit label comes from the filter as well, replacing the designer's default
            // unit.
            cbxType.Text = Controller.Filter.type;
            cbxRatedFrequency.Text = Controller.Filter.ratedFrequency;
            cbxRatedVolts.Text = Controller.Filter.ratedVoltage;
            cbxRatedPower.Text = Controller.Filter.ratedPower;
            lblPowerUnit.Text = Controller.Filter.unitOfPower;

            if (cbxType.Text == "" || cbxRatedFrequency.Text == "" || cbxRatedVolts.Text == ""
                || cbxRatedPower.Text == "")
            {
                cbxType.Text = Controller.Filter.type;
                cbxRatedFrequency.Text = Controller.Filter.ratedFrequency;
                cbxRatedVolts.Text = Controller.Filter.ratedVoltage;
                cbxRatedPower.Text = Controller.Filter.ratedPower;
                lblPowerUnit.Text = Controller.Filter.unitOfPower;
            }
        }


        /// <summary>
        /// Calls parse and write on serial number from text box. (Click - Write)
        /// </summary>
        private void btnSalesNumber_Click(object sender, EventArgs e)
        {
            //Check If it has been received
            Log.AppendLog(string.Format("Serial number parse and write started."));
            // While either box still shows its default text, nothing is parsed or written and only
            // the log records the attempt.
            if (tbxJobNumber.TextBoxIsShowingDefaultText() || tbxLineNumber.TextBoxIsShowingDefaultText())
            {
                Log.AppendLog(string.Format("Serial number input still at default value."));
                return;
            }
            WriteSalesNumberClick();
        }

        /// <summary>
        /// Parse and write the serial number.
        /// </summary>
        private void WriteSalesNumberClick()
        {
            // Checks run in order: both fields must parse as unsigned integers, then each must
            // pass SerialNumber's range check. The first failure is logged and nothing is written.
            // Because the type is uint, input such as "-3" or "12a" fails at the parse step, while
            // "5" and "1234567" parse to 5 and 1234567 before the range checks.
            uint LineNumber;
            bool lineNumberValid = uint.TryParse(tbxLineNumber.Text, out LineNumber);

            uint JobNumber;
            bool jobNumberValid = uint.TryParse(tbxJobNumber.Text, out JobNumber);

            if (!lineNumberValid)
            {
                Log.AppendLog(string.Format("Serial number line number parse failed."));
                return;
            }

            if (!jobNumberValid)
            {
                Log.AppendLog(string.Format("Serial number job number parse failed."));
                return;
            }

            if (!SerialNumber.LineNumberIsOK(LineNumber))
            {
                Log.AppendLog(string.Format("Serial number line number of {0:0} is out of bounds.", LineNumber));
                return;
            }

            if (!SerialNumber.JobNumberIsOK(JobNumber))
            {
                Log.AppendLog(string.Format("Serial number job number of {0:0} is out of bounds.", JobNumber));
                return;
            }

            // The number is written to both the board and Controller.data. UpdatePreCalValues
            // reads Controller.data, so the present-value label shows the new number on the next
            // tick.
            Controller.WriteSerialNumber(LineNumber, JobNumber);
            SerialNumber.WriteSerialNumberToData(Controller.data, LineNumber, JobNumber);
            Log.AppendLog("Serial number of " + SerialNumber.GetSerialNumberString(LineNumber, JobNumber) + " written to DSP.");
        }

        /// <summary>
        /// The accepted sales order is kept only in lblSalesOrderPresent; nothing here writes it to
        /// the board. Both bounds are exclusive. If the minimum were 1000000 and the maximum
        /// 9999999, the value 1000000 would be rejected and 1000001 accepted.
        /// </summary>
        private void WriteSalesOrderClick()
        {
            uint salesOrder;
            bool parseSuccessful = uint.TryParse(tbxSalesOrder.Text, out salesOrder);

            if (parseSuccessful)
            {
                if ((salesOrder > Controller.salesOrderNumberMin) && (salesOrder < Controller.salesOrderNumberMax))
                {
                    Log.AppendLog("Sales order number set to " + salesOrder + ".");
                    lblSalesOrderPresent.Text = salesOrder.ToString();
                }
                else
                {
                    Log.AppendLog("Sales order number " + salesOrder.ToString() + " is outside the allowable range of " + Controller.salesOrderNumberMin + " to " + Controller.salesOrderNumberMax + ".");
                }
            }
            else
            {
                Log.AppendLog("Sales order number parse failed.");
            }
        }

        /// <summary>
        /// Opens the custom filter form modelessly and waits for it on a worker thread, where
        /// DoWork blocks in AreWeDone. The completion handler runs on the UI thread. It saves
        /// Controller.addedFilter to the user's custom rating XML and closes the form. On success
        /// it rebuilds the list, selects the new part number and reruns the selection handler.
        /// </summary>
        private void ShowFilterAdded()
        {
            /// Create a new box to show the user.
            CustomSheetForm FilterPartNumberBox = new CustomSheetForm(Controller.data, Controller.logic, Controller.addedFilter);
            FilterPartNumberBox.Show();
            if (!asyncWorker.IsBusy)
            {
                // A new worker is built on each use, so handlers attached on earlier uses of the
                // shared field do not run again.
                asyncWorker = new BackgroundWorker();
                asyncWorker.DoWork += delegate (object bwSender, DoWorkEventArgs bwE)
                {
                    // Wait for the user to finish the filter form.
                    bool result = FilterPartNumberBox.AreWeDone();
                    bwE.Result = result;
                };

                asyncWorker.RunWorkerCompleted += delegate (object bwS, RunWorkerCompletedEventArgs bwE)
                {
                    bool result = (bool)(bwE.Result);
                    // The save of the added filter must succeed before the list is rebuilt and the
                    // new part number is selected. Otherwise the user only gets a message and a
                    // log entry.
                    bool ifSucessWrite = CustomRatingTableRepo.UpdatedUsersCustomFiltersRatingXML(Controller.addedFilter);
                    FilterPartNumberBox.Close();

                    if (ifSucessWrite)
                    {
                        /// Update the dropdown list first           
                        Controller.ModelSelectItemsUpdate();
                        UpdateModelSelectionList();

                        // FindStringExact returns -1 if the part number is not in the list, which
                        // clears the selection. A match raises SelectedIndexChanged, which loads
                        // the filter.
                        cbxModelSelect.SelectedIndex = cbxModelSelect.FindStringExact(Controller.addedFilter.FILTER_NUMBER_VALUE);

                        string PowerUnRes = " HP";
                        // The power unit is used only for the log line. A rating of "50" Hz is
                        // logged in kW and any other frequency in HP. For example, FREQUENCY_VALUE
                        // "60" with HP_VALUE "10" logs "Rated Power: 10 HP".
                        if (Controller.addedFilter.FREQUENCY_VALUE == "50")
                        {
                            PowerUnRes = " kW";
                        }
                        Log.AppendLog("Custom Filter was added sucessfully");
                        Log.AppendLog("Part Number: " + Controller.addedFilter.FILTER_NUMBER_VALUE);
                        Log.AppendLog("Model Type: " + Controller.addedFilter.MODEL_VALUE);
                        Log.AppendLog("Rated Voltage: " + Controller.addedFilter.VOLTAGE_VALUE);
                        Log.AppendLog("Rated Frequnecy: " + Controller.addedFilter.FREQUENCY_VALUE);
                        Log.AppendLog("Rated Power: " + Controller.addedFilter.HP_VALUE + PowerUnRes);


                        // Run Model Select as if it were manually selected.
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
        /// Displays the outcome of the average cal.
        /// </summary>
        /// <param name="error"></param>
        private void AverageCalibrationDisplay(CalibratorAverageErrorCode error)
        {
            // The code is turned into text, logged, and shown for every outcome, success included.
            // btnModelNext_Click decides what happens next from the code itself.
            string ErrorStr = ErrorCodeRead.CalibratorAverageErrorCodeStringGet(error);
            Log.AppendLog(ErrorStr);

            MessageBox.Show(ErrorStr, "Average Calibration Results", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        /// <summary>
        /// Writes Filter Data to PQconnect Board.
        /// </summary>
        public void WriteDataBackgroundWoker()
        {
            // Save to user's filter model.
            string model = cbxModelSelect.Text;  
            // Both guards are needed because this method runs on every tick while the stage is
            // WritingData. The failure message box in the completion handler is modal, and ticks
            // keep firing while it is open. IsBusy is already false at that point, so Writing is
            // what stops a second write from starting.
            if (!asyncWorker.IsBusy && !Writing)
            {
                Writing = true;
                asyncWorker = new BackgroundWorker();


                // The model text is read on the UI thread before the worker starts, so DoWork
                // never touches the combo box from the background thread.
                string message = "Writing Rating Table And Average Calibration Data for " + model + "...";
                showLoadingWindow(message);

                Log.AppendLog(message);

                #region Write and Verify Baclground worker
                asyncWorker.DoWork += delegate (object bwSender, DoWorkEventArgs bwE)
                {
                    // The whole board write runs on a pool thread, and its bool result is passed
                    // to the completion handler through Result.
                    bool result = Controller.WriteToPQconnectBoard(model);
                    bwE.Result = result;
                };
                asyncWorker.RunWorkerCompleted += delegate (object bwS, RunWorkerCompletedEventArgs bwE)
                {
                    if ((bool)bwE.Result)
                    {
                        // After a good write on revisions above DSP_REV_3, both thermal switch
                        // boxes are set from the board. Any status whose integer value is above 0
                        // counts as enabled, so step 3 opens showing the board's current settings.
                        Log.AppendLog("Succesfully Wrote the selected model's parmeters and average Cal Data.");

                        // check for thermal switch stuff
                        // Check if its PQconnect Replacement
                        if (Controller.GetPQconnectRev() > FirmwareRev.DSP_REV_3)
                        {
                            // Tune Thermal switch
                            ThermalSwitchStatus TuneSwichStat = Controller.GetTuneThermalSwitchStatus();

                            // Line Thermal Switch
                            ThermalSwitchStatus LineSwichStat = Controller.GetLineThermalSwitchStatus();

                            // Check if tune switch is enabled
                            if ((int)TuneSwichStat > 0)
                            {
                                // Show the user that the switch is enabled
                                cbxTuneThermalSwitch.Checked = true;
                            }
                            else
                            {                                
                                cbxTuneThermalSwitch.Checked = false;
                            }
                            // Check if line switch is enabled
                            if ((int)LineSwichStat > 0)
                            {
                                // Show the user that the switch is enabled
                                cbxLineThermalSwitch.Checked = true;
                            }
                            else
                            {
                                cbxLineThermalSwitch.Checked = false;
                            }

                        }

                        // Go to the next step.
                        Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.EnableOptions;
                    }
                    else
                    {
                        // On failure the stage returns to SelectModel, so the user can pick a
                        // model and press Next again.
                        Log.AppendLog("Failed to Write rating table and average cal data.");
                        Log.AppendLog("Going back to Select Model Stage.");

                        // Inform the user that the write failed.
                        message = "Failed to Write rating table and average cal data. Going back to Select Model Stage.";
                        MessageBox.Show(message, "Write Results", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        

                        // Back to Model Selection State
                        Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.SelectModel;
                    }
                    // The toast is removed and Writing is cleared only after the stage has been
                    // changed, so the next tick cannot start another write.
                    hideLoadingWindow();
                    Writing = false;
                };

                // Send the busy.
                asyncWorker.RunWorkerAsync();
                #endregion
            }
        }

        /// <summary>
        /// Displays values from PQVision
        /// </summary>
        public void StartTablesView()
        {
            // Make the Dictionary.
            Dictionary<int, int> ParamTableDictionary = new Dictionary<int, int>();
            // The three controller calls build one dictionary keyed by parameter index. The rating
            // table comes first; then the enable-options and current-scalar calls each take the
            // previous dictionary and return the one used next. The text in each row comes from
            // Controller.data.ParamTable for that key.
            ParamTableDictionary = Controller.GetRatingTable(false);
            ParamTableDictionary = Controller.GetEnableOptions(ParamTableDictionary);
            ParamTableDictionary = Controller.GetCurrentScalars(ParamTableDictionary);



            /// Create a static row setup.
            foreach (KeyValuePair<int, int>  item in ParamTableDictionary)
            {
                // Get the key.
                String key = item.Key.ToString();

                // Get the description.
                String Description = Controller.data.ParamTable[item.Key].Description;

                // Get the value.
                String defaultValue = Controller.data.ParamTable[item.Key].Default.ToString();

                // The cell order must match the designer's columns: index, description, default,
                // present value. UpdateParameterTables parses column 0 as the index and compares
                // the last column against the controller.
                String presentValue = Controller.data.ParamTable[item.Key].Value.ToString();

                // Create a new row.
                dgvRatingTable.Rows.Add(new object[] { key, Description, defaultValue, presentValue });
            }

            #region Coloring

            // Every row starts green. UpdateParameterTables turns a row red when its present value
            // later changes.
            foreach (DataGridViewRow item in dgvRatingTable.Rows)
            {
                item.DefaultCellStyle.BackColor = Color.Green;
                item.DefaultCellStyle.ForeColor = Color.White;
            }


            #endregion




        }


        /// <summary>
        /// Click - Write. This button is used to write sales order.) 
        /// </summary>
        private void btnSalesOrder_Click(object sender, EventArgs e)
        {
            Log.AppendLog(string.Format("Sales Order Number and write started."));
            // A box still showing its default text is logged and ignored, and the present sales
            // order label is left unchanged.
            if (tbxSalesOrder.TextBoxIsShowingDefaultText())
            {
                Log.AppendLog(string.Format("Sales Order Number input still at default value."));
                return;
            }
            WriteSalesOrderClick();
        }

        /// <summary>
        /// Click - Next. Checks Serial and Sales Order - Moves to Model Select.
        /// </summary>
        private void btnPreCal_Click(object sender, EventArgs e)
        {
            // Only the stage changes here; the next tick disables step 1 and enables model
            // selection. UpdatePreCalValues enables this button only once both a serial number and
            // a sales order are set.
            Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.SelectModel;
            return;
        }

        /// <summary>
        /// Click - Add New Filter. Add new custom sheet.
        /// </summary>
        private void AddCustomSheet_Click(object sender, EventArgs e)
        {
            // Each click replaces the password form created in the constructor with one that has
            // its own prompt.
            frmPassword = new PassiveControllerEntities.Enter_Password("Enter Password to Add Filter");
            bool continueLogic = false;
            if (frmPassword.ShowDialog() == DialogResult.OK)
            {
                // The entered text must match the fixed value exactly. After an OK result the form
                // is disposed whether or not it matched, and cancelling the dialog does nothing at
                // all.
                if (frmPassword.ReturnValue == "CHANGE_ME_PASSWORD")
                {
                    continueLogic = true;
                }
                frmPassword.Dispose();

                if (continueLogic)
                {
                    // The using block disposes the file dialog. It starts at the drive root, lists
                    // only .txt files, and RestoreDirectory restores the process's current
                    // directory after it closes.
                    using (var fileDialog = new OpenFileDialog())
                    {
                        fileDialog.InitialDirectory = "c:\\";
                        fileDialog.Filter = "txt files (*.txt)|*.txt";
                        fileDialog.FilterIndex = 1;
                        fileDialog.RestoreDirectory = true;

                        if (fileDialog.ShowDialog() == DialogResult.OK)
                        {
                            // Read the file and confirm it has the correct format.
                            if (!Controller.ReadAddedCustomSheet(fileDialog.FileName))
                            {
                                /// Inform the user that its incorrect
                                MessageBox.Show("Selected txt file is not in the correct format or Part Number Already exist. Check the text file and contact EVDARIA.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                // ReadAddedCustomSheet returns false for a bad format or a part
                                // number that already exists. The list then tries to select
                                // Controller.addedFilter's part number, and any exception from
                                // that attempt only goes to the console.
                                Log.AppendLog("Custom test file format error or Part Number Already exists.");
                                try { cbxModelSelect.SelectedIndex = cbxModelSelect.FindStringExact(Controller.addedFilter.FILTER_NUMBER_VALUE); }
                                catch (Exception err) { Console.WriteLine(err.ToString()); }

                            }
                            else
                            {
                                // On success the filter form is shown, and the worker started in
                                // ShowFilterAdded saves the filter once the form reports it is
                                // done.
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
        /// Event - Updates the label values used for a selected model from the list.  
        /// </summary>
        private void cbxModelSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The fields are blanked first, so a failed lookup leaves them empty. This handler is
            // also called directly with null arguments after a custom filter is added, so it must
            // not use sender or e.
            cbxType.Text = "";
            cbxRatedFrequency.Text = "";
            cbxRatedVolts.Text = "";
            cbxRatedPower.Text = "";
            
            // Index 0 is the blank entry from UpdateModelSelectionList and -1 means no selection.
            // Both go to the else branch, which clears the controller's filter and disables Next.
            // A real entry loads its ratings through GetFilterData, and they are shown only if
            // that call returns true.
            if (cbxModelSelect.SelectedIndex > 0)
            {

                //User's Custom Filter is injected into custom model Tree.
                if (Controller.GetFilterData(cbxModelSelect.Text, false))
                {
                    WriteDataToCalibration();
                }
            }
            else
            {
                Controller.Filter.ClearData();
                cbxType.Text = "";
                cbxRatedFrequency.Text = "";
                cbxRatedVolts.Text = "";
                cbxRatedPower.Text = "";
                btnModelNext.Enabled = false;
            }
           
        }

        /// <summary>
        /// Click - Next. This button command moves the system after Select Model to the writing state.
        /// </summary>
        private void btnModelNext_Click(object sender, EventArgs e)
        {
            // Three checks run in order before writing. The filter loaded into the controller must
            // be for the part number shown in the list, its rating table must exist, and the
            // average calibration check must return PcbValid. Only then does the stage become
            // WritingData, where the next tick starts the background write. Any failure leaves the
            // stage at SelectModel.
            if (Controller.Filter.filterPN == cbxModelSelect.Text)
            {


                if (Controller.CheckIfFiltersRatingTableExist(cbxModelSelect.Text))
                {
                    Log.AppendLog("Filter's Rating Table Exist");

                    // check average cal Data exist
                    CalibratorAverageErrorCode Err = Controller.CheckIfAverageCalDataExist();
                    // The result box appears for every outcome, including PcbValid, before the
                    // code decides whether to continue.
                    AverageCalibrationDisplay(Err);

                    if (Err == CalibratorAverageErrorCode.PcbValid)
                    {
                        // Writes the filter data to the PQconnect board.
                        Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.WritingData;
                    }
                    else
                    {                        
                        return;
                    }
                }
                else
                {
                    Log.AppendLog("Filter's Rating Table could not be found");

                    // Inform the user that the rating table is missing
                    MessageBox.Show("Filter's Rating Table could not be found. Contact Engineering for Help.", "CheckSum Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // A missing rating table keeps the user on model selection after logging it
                    // and showing an error.
                    return;
                }
            }
            else
            {
                MessageBox.Show("Filter's part number doesnt match to the selected filter. Unknown Error.", "CheckSum Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }       

        /// <summary>
        /// Click - Next. This button command writes the options and moves the system to Verify and Save.
        /// </summary>
        private void btnOptionsMode_Click(object sender, EventArgs e)
        {
            // Check Tune Thermal Switch Option
            if(cbxTuneThermalSwitch.Checked == true)
            {
                // The checkbox states are sent to the board in a fixed order: tune switch, line
                // switch, contactor, auto reset. A checked line switch is written as LineAndTune
                // rather than Enabled, and any unchecked box is written as Disabled.
                Controller.SetTuneThermalSwitch((int)ThermalSwitchStatus.Enabled);
            }
            else
            {
                Controller.SetTuneThermalSwitch((int)ThermalSwitchStatus.Disabled);
            }

            // Check Line Thermal Switch Option
            if(cbxLineThermalSwitch.Checked == true)
            {
                Controller.SetLineThermalSwitch((int)ThermalSwitchStatus.LineAndTune);
            }
            else
            {
                Controller.SetLineThermalSwitch((int)ThermalSwitchStatus.Disabled);
            }

            // Only Write the Contactor Control if the filter is not custom.
            if (!Controller.IsCustomFilter)
            { 
                // Contactor control is skipped for custom filters, which matches
                // UpdateEnableOptions locking that box.
                Controller.SetContactorControl(cbxEnableContactor.Checked);                
            }
           
            // Set auto reset/close based on user's selection.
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

            // Both switch statuses and the control mode are logged after the writes, so the log
            // records the values reported after the options were set.
            Log.AppendLog("Tune Thermal Swtiches Status:" + Controller.GetTuneThermalSwitchStatus().ToString() );
            Log.AppendLog("Line Thermal Swtiches Status:" + Controller.GetLineThermalSwitchStatus().ToString());
            Log.AppendLog("Contactor Control Mode:" + (SystemControlModes)Controller.data.ParamTable[ParamMap.SYS_CONTROL_MODE].Value);


            // The stage changes before the table is built. Step 3 is disabled from the next tick
            // on, so StartTablesView fills the grid only once.
            Controller.CalibrationStagesUI = PQconnectReplacementController.CalibrationUIStages.VerifyAndSave;

            // Selection Next because already checked tables.
            StartTablesView();
        }

        

        /// <summary>
        /// Click - Exit.  This button command saves parameters and sales values.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Save sales and serial to set
            string serialnumber = lblSalesNumberPresentValue.Text;
            // The serial label text is read on the UI thread before the worker starts and is used
            // when writing the log file. If the shared worker is still busy, the click is ignored.
            if (!asyncWorker.IsBusy)
            {
                asyncWorker = new BackgroundWorker();

                string message = "Saving...";
                showLoadingWindow(message);

                Log.AppendLog("Saving Changes");

                #region Save Parameters Async
                asyncWorker.DoWork += delegate (object bwSender, DoWorkEventArgs bwE)
                {
                    // Call Async Save Parameters
                    // Calls SaveParameters until it returns true, at most three times; the
                    // completion handler reports a save that never succeeded.
                    int tries = 0;
                    // tries counts failures after the first call. Three failures in a row give
                    // tries values 1, 2 and 3, and the loop stops with saved false after three
                    // calls to SaveParameters.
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
                        // The toast is removed before the error box, so the panel is usable again
                        // and the user can press the button to retry.
                        Log.AppendLog("Saving changes failed.");
                        hideLoadingWindow();
                        MessageBox.Show("The changes could not be saved to the board.", "Save", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // Set Adjusts on last page. Prevents other problems from happening.
                    Controller.SetAdjustments();
                    // SetAdjustments runs only after a successful save. The log is then attached
                    // to calFile before any file is written.
                    Log.AppendLog("Dumping logs to network File");

                    /// Update the file name to dump the file.
                    calFile.SetLogText(Log.GetLog());


                    // Check to see if the Calibration logs are working!! 
                    if (!Directory.Exists(logFilePath))
                    {
                        // If the primary log folder cannot be reached, a fallback CalibrationFile
                        // is built with an empty primary path and true as its last argument. The
                        // log text is set again because the earlier call went to the replaced
                        // object.
                        calFile = new CalibrationFile(Controller.data, string.Empty, PCData.appData + @"Calibration Logs/AverageCal/" , true);
                        calFile.SetLogText(Log.GetLog());
                    }

                    /// Send in the serail number.
                    string logFileSave = calFile.DumpParametersToFile(false, "SerialNumber", serialnumber, cbxModelSelect.Text);
                    // DumpParametersToFile returns the file name, which is logged and then shown
                    // to the user.
                    Log.AppendLog("Log file name: "+ logFileSave);
                    Log.AppendLog("Log dump complete.");
                    // The toast is removed before the modal box opens, so the form is usable again
                    // when the user closes it.
                    hideLoadingWindow();

                    MessageBox.Show(logFileSave, "Log Location", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                };
                #endregion
                // Send the busy.
                asyncWorker.RunWorkerAsync();
            }
        }
    }
}
