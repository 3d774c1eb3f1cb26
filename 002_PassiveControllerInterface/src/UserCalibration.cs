/*
 * Windows Forms window that walks a technician through calibrating a filter kit on a connected
 * board in five steps. The steps are: force the contactor open, pick a part number and write its
 * ratings, enter calibration mode, enter reference currents while calibration runs, then save. A
 * KitCalibrationController holds the current CalibrationStage and does the board reads and writes;
 * the form reads and sets that stage, and each timer tick (refreshGUI) enables the group box that
 * matches it and keeps the contactor and progress displays current. Button handlers run the slow
 * controller calls on the shared BackgroundWorker asyncWorker behind a loading toast, then move
 * the stage forward or back from the result. Board parameters go through data.ParamTable's read
 * and write queues, and several helpers spin until a queued write reports success before going on.
 */
using PassiveControllerData;
using PassiveControllerLogic;
using PassiveControllerEntities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Linq;

namespace PassiveControllerInterface
{
    public class KitCalibration : Form
    {
        /// <summary>
        /// Password prompt used by the add-filter button. After each use the handler disposes it
        /// and creates a new one, so a dialog object is never shown twice.
        /// </summary>
        private Enter_Password frmPassword = new Enter_Password();
        /// <summary>
        /// Owns the calibration stage (CalibrationStageUI), the model lists, the filter being added
        /// and the board I/O. It is created only after UIInit, so nothing that runs before that
        /// line may use it.
        /// </summary>
        private KitCalibrationController Controller;
        private PCData data;
        private PCLogic logic;
        /// <summary>
        /// Both access-level fields are read from the read-only access parameter at construction
        /// and again on every tick of the table selection stages; the two always end up equal.
        /// </summary>
        private ParamAccessLevel CurrentAccessLevel;
        private ParamAccessLevel NewAccessLevel;
        /// <summary>
        /// A single toast instance is reused by every background operation; showLoadingWindow adds
        /// it to the form's controls and hideLoadingWindow removes it again.
        /// </summary>
        private LoadingToast loadingToast = new LoadingToast("Communicating...");
        /// <summary>
        /// Last non-empty type text seen by cbxType_TextChanged. Comparing against it tells a real
        /// change of type from the same type being set again.
        /// </summary>
        private string oldModel;
        private bool isCustom;
        /// <summary>
        /// Relative folder under PCData.appData. AddCustomSheet_Click does nothing at all, and
        /// shows no message, unless the combined folder already exists.
        /// </summary>
        private string CustomXMLPath = @"\User Average Calibration Tables\CUSTOM_PARAMETER_TABLES";
        private int calTimerSeconds;
        /// <summary>
        /// Set only when the board's software revision parses to exactly 3.
        /// UpdatePQconnectParameters then writes the thermal switch relay configs instead of the
        /// fixed RMS scalars.
        /// </summary>
        private bool A3CalMode = false;
        private bool StartAutoCallThread;
        private Thread AutoCalLoopThread;

        /// <summary>
        /// factoryCalibration is true from the factory Calibrate menu and false from User
        /// Calibration; the controller then accepts the factory or the technician access level.
        /// </summary>
        public KitCalibration(PCData data, PCLogic logic, bool factoryCalibration)
        {

            // Runs first because UIInit below changes the visibility of the thermal switch check
            // boxes that it creates.
            InitializeComponent();
            this.data = data;
            this.logic = logic;
            // UIInit blocks the constructor while it waits for a queued write and then sleeps, so
            // the window appears only after that.
            UIInit();
             
            CurrentAccessLevel = (ParamAccessLevel)data.ParamTable[ParameterManager.ParamMap.PARAM_ACCESS_LEVEL_RO].Value;
            // Starts equal to the current level; GUIAccessLevelUpdate keeps the two in step later.
            NewAccessLevel = CurrentAccessLevel;

            // The controller starts at the board check and drives the steps below.
            Controller = new KitCalibrationController(data, logic, factoryCalibration);
            // Needs Controller, because it asks the controller to rebuild FullList before filling
            // the drop-down.
            ModelSelectItemsUpdate();
            // The rating boxes are read-only TextBoxes, which draw with a grey background by
            // default; the Window colour makes them look like normal fields.
            cbxType.BackColor = System.Drawing.SystemColors.Window;
            cbxRatedVolts.BackColor = System.Drawing.SystemColors.Window;
            cbxRatedFrequency.BackColor = System.Drawing.SystemColors.Window;
            cbxRatedPower.BackColor = System.Drawing.SystemColors.Window;
            AddCustomSheet.Visible = true;
            // From here refreshGUI drives the step enabling until the window closes or a save
            // succeeds.
            tmrBackgroundLoop.Start();

        }

        #region Main Update Loop Handler

        /// <summary>
        /// Main update loop, use to update information and state on GUI elements.
        /// </summary>
        /// <param name="sender">Event Type</param>
        /// <param name="e">Event Data</param>
        private void refreshGUI(object sender, EventArgs e)
        {
            // Without the kit model list the window is unusable, so polling stops and the form
            // closes before the error is shown.
            if(!Controller.mrmModels.IsValid)
            {
                tmrBackgroundLoop.Stop();
                Close();
                MessageBox.Show("Kit models could not be loaded. Please run the latest version of the PQvision installer.", "Error Loading File", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // A lost connection stops polling before the window closes; closing ends the
            // calibration loop.
            if(!Controller.IsConnectionValid())
            {
                tmrBackgroundLoop.Stop();
                Close();
            }


            // Each stage maps to the step group box the user may work in, and the others are
            // disabled. The board check, saving and invalid board stages leave every step closed.
            switch (Controller.CalibrationStageUI)
            {
                case KitCalibrationController.CalibrationStage.CheckingPQconnectBoard:
                    gbxForceCloseContactor.Enabled = false;
                    gbxSelectModel.Enabled = false;
                    gbxCalibrationMode.Enabled = false;
                    gbxAutomaticCalibration.Enabled = false;
                    gbxFinalization.Enabled = false;
                    // The check sets the stage before it shows any message. Later ticks, including
                    // those that run while its modal message box is open, therefore fall into a
                    // different case and do not repeat it.
                    CheckingPQconnectBoard();
                    break;
                case KitCalibrationController.CalibrationStage.PendingStart:
                case KitCalibrationController.CalibrationStage.AwaitingContactor:
                    gbxForceCloseContactor.Enabled = true;
                    gbxSelectModel.Enabled = false;
                    gbxCalibrationMode.Enabled = false;
                    gbxAutomaticCalibration.Enabled = false;
                    gbxFinalization.Enabled = false;
                    break;
                case KitCalibrationController.CalibrationStage.SelectTable:
                case KitCalibrationController.CalibrationStage.WriteTable:
                    gbxForceCloseContactor.Enabled = false;
                    gbxSelectModel.Enabled = true;
                    gbxCalibrationMode.Enabled = false;
                    gbxAutomaticCalibration.Enabled = false;
                    gbxFinalization.Enabled = false;
                    // Refreshes both access-level fields on every tick while a table is being
                    // chosen or written.
                    GUIAccessLevelUpdate();
                    break;
                case KitCalibrationController.CalibrationStage.EnterCalibrationMode:
                    // Step 3 opens only once the board reports the contactor in Closed mode.
                    // ForceContactorCloseUIUpdate queues the write of Closed at this stage, and
                    // the else branch keeps queuing read-backs until the cached value shows it.
                    if (data.ParamTable[ParameterManager.ParamMap.SYS_CONTROL_MODE].Value == (int)SystemControlModes.Closed)
                    {
                        gbxForceCloseContactor.Enabled = false;
                        gbxSelectModel.Enabled = false;
                        gbxCalibrationMode.Enabled = true;
                        gbxAutomaticCalibration.Enabled = false;
                        gbxFinalization.Enabled = false;
                    }
                    else
                    {
                        gbxCalibrationMode.Enabled = false;
                        // The second argument is the same true flag every read-back in this form
                        // passes.
                        data.ParamTable.EnqueueReadParam(ParameterManager.ParamMap.SYS_CONTROL_MODE, true);
                    }
                    break;
                case KitCalibrationController.CalibrationStage.AutoCal:
                case KitCalibrationController.CalibrationStage.AveCal:
                    gbxForceCloseContactor.Enabled = false;
                    gbxSelectModel.Enabled = false;
                    gbxCalibrationMode.Enabled = false;
                    gbxAutomaticCalibration.Enabled = true;
                    gbxFinalization.Enabled = false;

                    // While the board's SYS_NULL_TMR value is above zero, any nonzero
                    // SYS_MAG_CAL_ENABLE is written back to 0. The condition is tested again on
                    // every tick against the cached values.
                    if (data.ParamTable[ParameterManager.ParamMap.SYS_MAG_CAL_ENABLE].Value != 0 && data.ParamTable[ParameterManager.ParamMap.SYS_NULL_TMR].Value > 0)
                    {
                        data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.SYS_MAG_CAL_ENABLE, 0);
                    }
                    break;
                case KitCalibrationController.CalibrationStage.ReadyToSave:
                    gbxForceCloseContactor.Enabled = false;
                    gbxSelectModel.Enabled = false;
                    gbxCalibrationMode.Enabled = false;
                    gbxAutomaticCalibration.Enabled = false;
                    gbxFinalization.Enabled = true;
                    break;
                // While saving, and on a board that cannot be calibrated, no step is open. The save
                // closes the window when it is done.
                case KitCalibrationController.CalibrationStage.Saving:
                case KitCalibrationController.CalibrationStage.InValidPQconnectBoard:
                    gbxForceCloseContactor.Enabled = false;
                    gbxSelectModel.Enabled = false;
                    gbxCalibrationMode.Enabled = false;
                    gbxAutomaticCalibration.Enabled = false;
                    gbxFinalization.Enabled = false;
                    break;
            }



            // Both updates run on every tick whatever the stage. ForceContactorCloseUIUpdate can
            // itself change the stage, and the switch above shows that change on the next tick.
            UIProgressBarUpdate();
            ForceContactorCloseUIUpdate();
            
        }

        #endregion


        #region GUI Event Handlers


        /// <summary>
        /// Button event button to handle a user click to add a new filter into PQvision. 
        /// A file dialog will open and the user selects a txt file that follows a specefic format.
        /// If the file contains the a part number parent model that already exist a pop-up will occur the user will be taken to that model defualt.
        /// </summary>
        /// <param name="sender">button that handle event</param>
        /// <param name="e">Generated event handler.</param>
        private void AddCustomSheet_Click(object sender, EventArgs e)
        {
            // The combined folder is checked for existence below before any sheet is read.
            string customPath = PCData.appData + CustomXMLPath;
            // Clears the shared addedFilter so that fields from an earlier import do not carry
            // into this one.
            Controller.addedFilter.Clear();
            string filePath = string.Empty;
            string fileName = string.Empty;
            bool passwordCorrect = false;

            // The dialog must return OK and the entered text must match. Cancel and a wrong entry
            // both lead to the Invalid Password message at the end.
            if (frmPassword.ShowDialog() == DialogResult.OK && frmPassword.ReturnValue == "<ADD_FILTER_PASSWORD>")
            {
                passwordCorrect = true;
            }
            // Disposing the dialog after every attempt means the next click needs a fresh
            // instance. From the second attempt on, the prompt carries the add-filter caption.
            frmPassword.Dispose();
            frmPassword = new Enter_Password("Enter Password to Add Filter");

            if (passwordCorrect)
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    // RestoreDirectory brings the process's current directory back after the
                    // dialog closes, so browsing here does not move it for other file code.
                    openFileDialog.InitialDirectory = @"c:\";
                    openFileDialog.Filter = "txt files (*.txt)|*.txt";
                    openFileDialog.FilterIndex = 1;
                    openFileDialog.RestoreDirectory = true;


                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        filePath = openFileDialog.FileName;

                        // A missing file or a missing custom tables folder ends the handler
                        // quietly, with no message.
                        if (File.Exists(filePath) && filePath != null && Directory.Exists(customPath))
                        {
                            string file = Path.GetFileName(filePath);

                           
                            // The controller names the part number after the file (without its
                            // ".txt") and copies the sheet into the custom tables folder unless
                            // the model list already holds its filter number.
                            bool readtxt = Controller.ReadAddedCustomSheet(filePath);
                            if (readtxt)
                            {
                                // A part number already in FullList is not added twice. The
                                // existing entry is selected and loaded through PartSelect
                                // instead, and the import stops.
                                if (Controller.FullList.Contains(Controller.addedFilter.FILTER_NUMBER_VALUE))
                                {
                                    MessageBox.Show("The part number contained in the selected text file already exist in PQvision.\n", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    // FindStringExact matches the whole item text. It returns -1
                                    // when nothing matches, which leaves no item selected.
                                    cbxModelSelect.SelectedIndex = cbxModelSelect.FindStringExact(Controller.addedFilter.FILTER_NUMBER_VALUE);
                                    PartSelect();
                                    return;
                                }
                            }
                            else
                            {
                                MessageBox.Show("Selected txt file is not in the correct format. Check the text file and contact Contoso.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }


                            // Always true here, because a false read returned above.
                            if (readtxt)
                            {
                                // The sheet form is shown modeless and gets the same addedFilter
                                // object, so what it edits is what the completion handler saves.
                                CustomSheetForm FilterPartNumberBox = new CustomSheetForm(data, logic, Controller.addedFilter);
                                FilterPartNumberBox.Show();

                                // If the shared worker is already busy the sheet form still opens,
                                // but no save runs when it is done.
                                if (!asyncWorker.IsBusy)
                                {
                                    // create new BackgroundWorker thread
                                    asyncWorker = new BackgroundWorker();

                                    //thread background work (what the thread actually does)
                                    asyncWorker.DoWork += delegate (object bwSender, DoWorkEventArgs bwE)
                                    {
                                        // AreWeDone runs on the worker thread. The completion
                                        // handler below runs only after it returns.
                                        bool stageDone = FilterPartNumberBox.AreWeDone();
                                        bwE.Result = stageDone;
                                    };


                                    //thread background work completed work
                                    asyncWorker.RunWorkerCompleted += delegate (object bwS, RunWorkerCompletedEventArgs bwE)
                                    {
                                        bool userDone = (bool)bwE.Result;
                                        // The rating XML is written on the UI thread in the
                                        // completion handler, whatever AreWeDone returned. On
                                        // success the list is rebuilt before the search, so the
                                        // new part number can be found and selected.
                                        bool done = CustomRatingTableRepo.UpdatedUsersCustomFiltersRatingXML(Controller.addedFilter);
                                        FilterPartNumberBox.Close();
                                        if (done)
                                        {
                                            ModelSelectItemsUpdate();
                                            cbxModelSelect.SelectedIndex = cbxModelSelect.FindStringExact(Controller.addedFilter.FILTER_NUMBER_VALUE);
                                            // PartSelect loads the ratings even if the index did
                                            // not change and no SelectedIndexChanged event fired.
                                            PartSelect();
                                        }
                                        else
                                        {
                                            MessageBox.Show("Filter Data could not be added, please try again.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }

                                    };

                                    // now start the thread
                                    asyncWorker.RunWorkerAsync();
                                }
                            }

                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("Invalid Password", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Button handler that sets the contactor into a manaul mode. 
        /// The kit calibration starts with the contactor in the manual "force open" mode, so the
        /// rating table is written with the contactor open.
        /// </summary>
        /// <param name="sender">button that handle event</param>
        /// <param name="e">Generated event handler.</param>
        private void btnForceClose_Click(object sender, EventArgs e)
        {
            // Writes Open, then queues a read-back so that the cached SYS_CONTROL_MODE follows the
            // board. ForceContactorCloseUIUpdate compares that cached value on every tick.
            data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.SYS_CONTROL_MODE, (int)SystemControlModes.Open);
            data.ParamTable.EnqueueReadParam(ParameterManager.ParamMap.SYS_CONTROL_MODE, true);

            // Only one background job runs at a time. If the shared worker is busy, the click only
            // queues the mode write and its read-back.
            if (!asyncWorker.IsBusy)
            {
                // create new BackgroundWorker thread
                asyncWorker = new BackgroundWorker();
                showLoadingWindow("Awaiting the Contactor Open Command...");
                //thread background work (what the thread actually does)
                asyncWorker.DoWork += delegate (object bwSender, DoWorkEventArgs bwE)
                {
                    // The check runs off the UI thread so the window keeps painting while it waits
                    // for the contactor to open.
                    CalibratorErrorCode result = Controller.CheckingContactorState();
                    bwE.Result = result;
                };


                //thread background work completed work
                asyncWorker.RunWorkerCompleted += delegate (object bwS, RunWorkerCompletedEventArgs bwE)
                {
                    CalibratorErrorCode result = (CalibratorErrorCode)bwE.Result;
                    // Only UndefinedError produces a message. Other codes just hide the toast and
                    // leave the stage to the timer loop.
                    if (result == CalibratorErrorCode.UndefinedError)
                    {
                        MessageBox.Show("There seems to be an error that is unknown please close PQvision and try again.", "Invalid State", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    hideLoadingWindow();
                };
                // now start the thread
                asyncWorker.RunWorkerAsync();
            }
        }


        /// <summary>
        /// Generates the proper model number after base part data and calibration has been set into the PQconnect memory. 
        /// Any error that occur will be reported back to user as a pop up message.
        /// Essentially, the button locks in the filter selected and writes data to PQconnect.
        /// </summary>
        /// <param name="sender">button that handle event</param>
        /// <param name="e">Generated event handler.</param>
        private void btnModelNext_Click(object sender, EventArgs e)
        {
            string model = "";
            // The parameter writes in UpdatePQconnectParameters happen before the part number is
            // checked. An empty or null model then stops this handler, with those writes already
            // queued.
            model = UpdatePQconnectParameters(model);

            if (model == null || model == "")
            {
                return;
            }
            // The selected part number's rating table must be found before anything is written.
            string partNumber = cbxModelSelect.Text;
            if (!Controller.CheckIfFiltersRatingTableExist(partNumber))
            {
                MessageBox.Show("Failed to Load PQvision Ratings Table Restart PQvision and Try again,", "Parameter Table Loading Failure", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The controller's flag from the last lookup decides the write mode: custom filters
            // use Mode.CUSTOM and every other part uses Mode.Kit.
            Mode mode = Controller.IsCustomFilter ? Mode.CUSTOM : Mode.Kit;

            if (!asyncWorker.IsBusy)
            {
                // create new BackgroundWorker thread
                asyncWorker = new BackgroundWorker();
                showLoadingWindow("Writing and verifying the select model parameters...");
                // The stage changes before the work starts. refreshGUI keeps step 2 enabled in
                // WriteTable, but the toast has already disabled the whole panel.
                Controller.CalibrationStageUI = KitCalibrationController.CalibrationStage.WriteTable;
                //thread background work (what the thread actually does)
                asyncWorker.DoWork += delegate (object bwSender, DoWorkEventArgs bwE)
                {
                    // Model number, ratings and the rating table are written; the unit calibration
                    // that follows measures the scalars, so no average calibration data is written.
                    bwE.Result = Controller.WriteDataToPQconnectBoard(partNumber, mode, false);
                };


                //thread background work completed work
                asyncWorker.RunWorkerCompleted += delegate (object bwS, RunWorkerCompletedEventArgs bwE)
                {
                    // On success the next ticks force the contactor closed and open step 3 once
                    // the board reports it. On failure the stage returns to SelectTable so the
                    // user can write again.
                    if ((bool)bwE.Result)
                    {
                        Controller.CalibrationStageUI = KitCalibrationController.CalibrationStage.EnterCalibrationMode;
                    }
                    else
                    {
                        Controller.CalibrationStageUI = KitCalibrationController.CalibrationStage.SelectTable;
                        MessageBox.Show("Communication Error Please Try again,", "COM ERROR", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    hideLoadingWindow();
                };
                // now start the thread
                asyncWorker.RunWorkerAsync();
            }

        }


        /// <summary>
        /// Enters the calibration mode before starting the actual calibration process.  
        /// Must select a filter and write it's reaiting data first.
        /// If user is not correctly, a pop-up error will appear. 
        /// </summary>
        /// <param name="sender">button that handle event</param>
        /// <param name="e">Generated event handler.</param>
        private void btnEnterCalibration_Click(object sender, EventArgs e)
        {
            showLoadingWindow("Starting Calibration...");

            if (!asyncWorker.IsBusy)
            {
                // create new BackgroundWorker thread
                asyncWorker = new BackgroundWorker();

                //thread background work (what the thread actually does)
                asyncWorker.DoWork += delegate (object bwSender, DoWorkEventArgs bwE)
                {
                    // Returns once the board is calibrating, and starts the controller's watch loop.
                    CalibratorErrorCode result = Controller.CheckingContactorRecloseTimer();
                    bwE.Result = result;
                };


                //thread background work completed work
                asyncWorker.RunWorkerCompleted += delegate (object bwS, RunWorkerCompletedEventArgs bwE)
                {
                    // SafeState, CalibrationFailed and BadState show a message and leave the stage
                    // where it is. OK moves on to AutoCal. Any other code restarts the same
                    // worker, which calls CheckingContactorRecloseTimer again.
                    switch ((CalibratorErrorCode)bwE.Result)
                    {
                        case CalibratorErrorCode.SafeState:
                            MessageBox.Show(@"The contactor has been opened due to a detected status condition. Please try again.", "Contactor in Open Mode", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                            hideLoadingWindow();
                            break;
                        case CalibratorErrorCode.CalibrationFailed:
                            MessageBox.Show(@"Unit Calibration mode cannot be started. Your PQconnect board may have not beeen PCB Calibrated. Please notify Contoso Tech-Support for additional support. Call: 555-010-0100 or email tech-support@contoso.example ", "Invalid Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            hideLoadingWindow();
                            break;

                        case CalibratorErrorCode.BadState:
                            MessageBox.Show("Oops PQvision is having some troubles. Please restart PQvision and try again.", "Oops", MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                            hideLoadingWindow();
                            break;
                        case CalibratorErrorCode.OK:
                            Controller.CalibrationStageUI = KitCalibrationController.CalibrationStage.AutoCal;
                            hideLoadingWindow();
                            break;
                        default:
                            asyncWorker.RunWorkerAsync();
                            break;
                    }
                    hideLoadingWindow();
                };
            }
            // now start the thread
            asyncWorker.RunWorkerAsync();
        }


        /// <summary>
        /// Writes the current's reference values that is entered into the GUI to the PQconnect memory. 
        /// If there is an error writing the reference currents user will have to try again. 
        /// </summary>
        /// <param name="sender">button that handle event</param>
        /// <param name="e">Generated event handler.</param>
        private void btnReferenceNext_Click(object sender, EventArgs e)
        {

            if (!asyncWorker.IsBusy)
            {
                // create new BackgroundWorker thread
                asyncWorker = new BackgroundWorker();
                showLoadingWindow("Writing Reference Currents...");
                //thread background work (what the thread actually does)
                asyncWorker.DoWork += delegate (object bwSender, DoWorkEventArgs bwE)
                {
                    // The three texts are passed exactly as typed. The worker returns no result,
                    // so the stage does not change here.
                    Controller.SetRMSCurrentValues(txtIRMSA.Text, txtIRMSB.Text, txtIRMSC.Text);
                };


                //thread background work completed work
                asyncWorker.RunWorkerCompleted += delegate (object bwS, RunWorkerCompletedEventArgs bwE)
                {
                    hideLoadingWindow();
                };

                // now start the thread
                asyncWorker.RunWorkerAsync();
            }

        }


        /// <summary>
        /// Saves the configuration and exits the calibration sequence.
        /// Passes the selected contactor control and auto reset settings to the calibrator.
        /// </summary>
        /// <param name="sender">button that handle event</param>
        /// <param name="e">Generated event handler.</param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // The check box states are read on the UI thread before the worker starts, because the
            // worker must not touch the controls.
            bool contactor = cbxEnableContactor.Checked;
            bool autoReset = cbxEnableAutoReset.Checked;

            if (!asyncWorker.IsBusy)
            {
                // create new BackgroundWorker thread
                asyncWorker = new BackgroundWorker();
                showLoadingWindow("Saving...");
                // In the Saving stage refreshGUI disables every step, so nothing can be edited
                // while the save runs.
                Controller.CalibrationStageUI = KitCalibrationController.CalibrationStage.Saving;
                //thread background work (what the thread actually does)
                asyncWorker.DoWork += delegate (object bwSender, DoWorkEventArgs bwE)
                {
                    bwE.Result = Controller.SaveSettings(contactor, autoReset);
                };


                //thread background work completed work
                asyncWorker.RunWorkerCompleted += delegate (object bwS, RunWorkerCompletedEventArgs bwE)
                {
                    hideLoadingWindow();
                    // A finished save ends the calibration: the timer stops so that no further
                    // ticks touch the closed form.
                    if ((bool)bwE.Result)
                    {
                        tmrBackgroundLoop.Stop();
                        this.Close();
                    }
                };
                // now start the thread
                asyncWorker.RunWorkerAsync();
            }
        }


        /// <summary>
        /// Event that handles changes of the model type.
        /// Clears the rated volts, frequency and power when the type differs from the previous one.
        /// </summary>
        /// <param name="sender">drop down box that generated the event</param>
        /// <param name="e">Generated event handler.</param>
        private void cbxType_TextChanged(object sender, EventArgs e)
        {
            // An empty text, such as the clear done at the start of model selection, returns
            // before oldModel is updated. The comparison below therefore runs against the last
            // real type.
            if(cbxType.Text == null || cbxType.Text == "")
            {
                return;
            }
            int model = ModelSelect.ModelIntGet(cbxType.Text.ToString(), Mode.Hybrid);
            cbxVoltageSelectionGUIUpdate(model);

            // For example, if the last type was A and the new one is B, volts, frequency and power
            // are cleared. WriteDataToCalibration sets type first and the other three after it, so
            // the cleared fields are refilled straight away.
            if (cbxType.Text != oldModel)
            {
                cbxRatedVolts.Text = "";
                cbxRatedFrequency.Text = "";
                cbxRatedPower.Text = "";
            }
            oldModel = cbxType.Text;
        }


        /// <summary>
        /// Event that handles changes in rated frequency. 
        /// Updates the values of the text label. 
        /// </summary>
        /// <param name="sender">drop down box that generated the event</param>
        /// <param name="e">Generated event handler.</param>
        private void cbxRatedFrequency_TextChanged(object sender, EventArgs e)
        {
            // An empty frequency leaves the unit label as it was.
            if (cbxRatedFrequency.Text == "")
            {
                return;
            }
            UpdateUnitofPowerUI();
        }


        /// <summary>
        /// Event that handles changes in rated power and enables the next button when all ratings are filled in.
        /// </summary>
        /// <param name="sender">drop down box that generated the event</param>
        /// <param name="e">Generated event handler.</param>
        private void cbxRatedPower_TextChanged(object sender, EventArgs e)
        {
            // Next is enabled only when all four rating fields are non-empty. This runs only on a
            // change of the power text, and power is the last field that WriteDataToCalibration
            // sets.
            bool t = true;
            if (cbxType.Text == "")
            {
                t = false;
            }
            else if (cbxRatedVolts.Text == "")
            {
                t = false;
            }
            else if (cbxRatedFrequency.Text == "")
            {
                t = false;
            }
            else if (cbxRatedPower.Text == "")
            {
                t = false;
            }

            if (t)
            {
                btnModelNext.Enabled = true;
            }
            else
            {
                btnModelNext.Enabled = false;
            }
        }

        /// <summary>
        /// /// Event that handles changes in drop down box modelselect.
        /// </summary>
        /// <param name="sender">drop down box that generated the event</param>
        /// <param name="e">Generated event handler.</param>
        private void cbxModelSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the four fields fires their TextChanged handlers. The power handler then
            // disables Next until new values arrive.
            cbxType.Text = "";
            cbxRatedFrequency.Text = "";
            cbxRatedVolts.Text = "";
            cbxRatedPower.Text = "";
            // Index 0 is the blank first entry and -1 means no item; both clear the fields and
            // disable Next.
            if (cbxModelSelect.SelectedIndex > 0)
            {
                // The controller looks the part number up in the custom filter lists first, then
                // parses it as a standard model.
                if (Controller.GetFilterData(cbxModelSelect.SelectedItem.ToString()))
                {
                    CustomFilterModel filter = Controller.Filter;
                    // The fields are filled in the order type, frequency, volts, power, so the
                    // type handler's clearing comes before the other values are written.
                    WriteDataToCalibration(filter.type, filter.ratedFrequency, filter.ratedVoltage, filter.ratedPower);
                    cbxRatedPower.Text = filter.ratedPower;
                    // Remembers whether the selected part came from the custom lists.
                    if (Controller.IsCustomFilter)
                    {
                        isCustom = true;
                    }
                    else
                    {
                        isCustom = false;
                    }
                }
                // The unit label is updated even when the lookup fails, from whatever frequency
                // text is present. An empty frequency fails to parse and leaves the label as it
                // was.
                UpdateUnitofPowerUI();
            }
            else
            {
                cbxType.Text = "";
                cbxRatedFrequency.Text = "";
                cbxRatedVolts.Text = "";
                cbxRatedPower.Text = "";
                btnModelNext.Enabled = false;
            }
        }
        /// <summary>
        /// Same steps as the selection handler, but callable directly. This reloads a part whose
        /// index is already selected, where setting SelectedIndex raises no SelectedIndexChanged
        /// event.
        /// </summary>
        private void PartSelect()
        {
            cbxType.Text = "";
            cbxRatedFrequency.Text = "";
            cbxRatedVolts.Text = "";
            cbxRatedPower.Text = "";
            if (cbxModelSelect.SelectedIndex > 0)
            {
                // The controller looks the part number up in the custom filter lists first, then
                // parses it as a standard model.
                if (Controller.GetFilterData(cbxModelSelect.SelectedItem.ToString()))
                {
                    CustomFilterModel filter = Controller.Filter;
                    WriteDataToCalibration(filter.type, filter.ratedFrequency, filter.ratedVoltage, filter.ratedPower);
                    cbxRatedPower.Text = filter.ratedPower;
                    if (Controller.IsCustomFilter)
                    {
                        isCustom = true;
                    }
                    else
                    {
                        isCustom = false;
                    }
                }
                UpdateUnitofPowerUI();
            }
            else
            {
                cbxType.Text = "";
                cbxRatedFrequency.Text = "";
                cbxRatedVolts.Text = "";
                cbxRatedPower.Text = "";
                btnModelNext.Enabled = false;
            }
        }

        #endregion


        #region GUI Elements, Diplay and Logic 

        /// <summary>
        /// Loading toast display window for the middle of the screen. 
        /// </summary>
        /// <param name="message"></param>
        private void showLoadingWindow(string message)
        {
            // Disabling pnlMain blocks every step while the toast is up. The toast is added to the
            // form itself rather than the panel, so it is not disabled with it.
            loadingToast.Text = message;
            pnlMain.Enabled = false;
            Controls.Add(loadingToast);
            // Centres the toast in the form. For example, a form width of 600 and a toast width of
            // 200 give x = 200. Math.Max keeps the position at 0 or more when the toast is larger
            // than the form.
            var xLoc = (Width - loadingToast.Width) / 2;
            var yLoc = (Height - loadingToast.Height) / 2;
            loadingToast.Location = new Point(Math.Max(xLoc, 0), Math.Max(yLoc, 0));
            loadingToast.Visible = true;
            loadingToast.BringToFront();
        }


        /// <summary>
        /// Removes the loading toast display messages after button events are handled and completed. 
        /// </summary>
        private void hideLoadingWindow()
        {
            // Re-enables the panel and detaches the toast. The toast object itself is kept for the
            // next operation.
            pnlMain.Enabled = true;
            Controls.Remove(loadingToast);
        }


        /// <summary>
        /// Event that occurs when form/window aka calibration window is closed. 
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing by any route ends the controller's calibration watch loop and stops the
            // timer.
            Controller.AutoCalLoopThread?.Abort();
            tmrBackgroundLoop.Stop();
        }


        #endregion



        /// <summary>
        /// Cemtonizes the option of if CT are enabled on the PQconnect.
        /// </summary>
        /// <param name="sender">drop down box that generated the event</param>
        /// <param name="e">Generated event handler.</param>
        private void cbxCTEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxCTEnable.Enabled == true)
            {
                data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.CT_ENABLE, 1);
            }
            else
            {
                data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.CT_ENABLE, 0);
            }

        }





        #region Model Selection GUI Logic

        /// <summary>
        /// Updates the drop down box modelselect with the standard xml's and the user defined xml's. 
        /// </summary>
        private void ModelSelectItemsUpdate()
        {
            // The blank entry at index 0 stands for no part selected. The selection handlers treat
            // index 0 the same as no selection.
            cbxModelSelect.Items.Clear();
            cbxModelSelect.Items.Add("");
            // Built-in models come first, then the custom and user-added part numbers. FullList is
            // also used for the duplicate check during import.
            Controller.ModelSelectItemsUpdate();

            // Built-in and custom part numbers follow the blank entry, in FullList's order.
            cbxModelSelect.Items.AddRange(Controller.FullList.ToArray());

            // Selecting index 0 raises SelectedIndexChanged when the index actually changes. That
            // clears the rating fields and disables Next.
            cbxModelSelect.SelectedIndex = 0;

            AddCustomSheet.Visible = true;
        }


        /// <summary>
        /// update the UI which will allow user to select a model to write to PQvision loading. 
        /// </summary>
        private void ModelSelectGUIUpdate()
        {
            //Update the drop down boxes
            cbxModelSelect.Enabled = true;
            cbxTuneThermalSwitch.Checked = false;
            cbxLineThermalSwitch.Checked = false;
            cbxType.Enabled = false;
            cbxRatedVolts.Enabled = false;
            cbxRatedFrequency.Enabled = false;
            cbxRatedPower.Enabled = false;
            // -1 leaves no item selected, which SelectedModelChecksum rejects with a message.
            cbxModelSelect.SelectedIndex = -1;
            cbxType.Text = "";
            cbxRatedVolts.Text = "";
            cbxRatedFrequency.Text = "";
            cbxRatedPower.Text = "";
            cbxType.Enabled = false;
            cbxRatedVolts.Enabled = false;
            cbxRatedFrequency.Enabled = false;
            cbxRatedPower.Enabled = false;
        }

        #endregion



        #region Force Close Contactor GUI Logic

        /// <summary>
        /// Event driven ui updates based on if the fc contactor is set into fc mode. 
        /// Updates UI and calibration states if the contractor control mode changes unexpectantly. 
        /// </summary>
        private void ForceContactorCloseUIUpdate()
        {
            // contactorOpen comes from the cached parameter value, not from a fresh read. It
            // follows the board only as quickly as the queued read-backs complete.
            KitCalibrationController.CalibrationStage calState = Controller.CalibrationStageUI;
            bool contactorOpen = data.ParamTable[ParameterManager.ParamMap.SYS_CONTROL_MODE].Value == (int)SystemControlModes.Open;
            //Update UI for contactor
            if (calState == KitCalibrationController.CalibrationStage.PendingStart || calState == KitCalibrationController.CalibrationStage.AwaitingContactor
                || calState == KitCalibrationController.CalibrationStage.SelectTable)
            {
                // If the contactor isn't set to force open
                if (!contactorOpen)
                {
                    //Disable the the calibration button
                    btnCalibrationMode.Enabled = false;
                    //Enable the force open button
                    btnForceClose.Enabled = true;
                }
                else
                {
                    //Enable the the calibration button
                    btnCalibrationMode.Enabled = true;
                    //Disable the force open button
                    btnForceClose.Enabled = false;
                    // Puts back the normal step 1 caption after the waiting text set further down.
                    gbxForceCloseContactor.Text = "Step 1 - Force Contactor Open";

                    // With the contactor open the controller's check returns at once and moves the
                    // stage on to the table selection.
                    if (calState != KitCalibrationController.CalibrationStage.SelectTable)
                    {
                        // This runs on the UI thread during the tick. SelectTable is skipped so
                        // that the stage is not pushed forward again once the table is being
                        // chosen.
                        Controller.CheckingContactorState();
                    }
                }
            }

            //Force the calibration process to begin again if the contactor control mode changes.
            if (!contactorOpen)
            {
                // Read again, because CheckingContactorState above may already have moved the
                // stage.
                calState = Controller.CalibrationStageUI;
                if (calState == KitCalibrationController.CalibrationStage.PendingStart || calState == KitCalibrationController.CalibrationStage.AwaitingContactor)
                {
                    // Step 1 waits, and says so, until the contactor reports open; the mode is
                    // read again on every tick.
                    Controller.CalibrationStageUI = KitCalibrationController.CalibrationStage.AwaitingContactor;
                    // PendingStart becomes AwaitingContactor, and the stage stays there while the
                    // cached mode is not Open.
                    gbxForceCloseContactor.Text = "Step 1 - Waiting for the contactor to open: set it to Force Open";
                    // A read-back is queued on every tick while waiting, so the cached mode
                    // catches up once the contactor is switched.
                    data.ParamTable.EnqueueReadParam(ParameterManager.ParamMap.SYS_CONTROL_MODE, true);
                }
                // If the contactor leaves Open during table selection, calibration restarts from
                // step 1. The stage goes back to PendingStart and the buttons return to their step
                // 1 state.
                if (calState == KitCalibrationController.CalibrationStage.SelectTable)
                {
                    btnCalibrationMode.Enabled = false;
                    btnForceClose.Enabled = true;
                    Controller.CalibrationStageUI = KitCalibrationController.CalibrationStage.PendingStart;
                    MessageBox.Show(@"Contactor Mode was changed while selecting model. Make sure the contactor mode is Force Open, Restarting Calibration Procedure.", "Contactor Closed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            // The calibration itself runs with the contactor forced closed.
            if (calState == KitCalibrationController.CalibrationStage.EnterCalibrationMode
                && data.ParamTable[ParameterManager.ParamMap.SYS_CONTROL_MODE].Value != (int)SystemControlModes.Closed)
            {
                // In EnterCalibrationMode, Closed is written and read back on every tick until the
                // cached mode shows it. refreshGUI then enables step 3.
                data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.SYS_CONTROL_MODE, (int)SystemControlModes.Closed);
                data.ParamTable.EnqueueReadParam(ParameterManager.ParamMap.SYS_CONTROL_MODE, true);
            }
        }


        #endregion



        /// <summary>
        /// Event driven UI updates for progress bar. 
        /// Handles Marquee stype, int style, and timer.
        /// </summary>
        private void UIProgressBarUpdate()
        {
            // The comparisons rely on the order of the CalibrationStage values: stages before
            // AutoCal show an empty bar, and stages after it show a full one.
            KitCalibrationController.CalibrationStage stage = Controller.CalibrationStageUI;
            // For example, AutoCal and AveCal give a marquee bar, stages after them give a full
            // bar, and stages before give an empty bar. InValidPQconnectBoard is excluded
            // explicitly, so an invalid board shows an empty bar and an empty status.
            bool started = stage >= KitCalibrationController.CalibrationStage.AutoCal && stage != KitCalibrationController.CalibrationStage.InValidPQconnectBoard;
            string stateString = "";
            double calTimer = 0;

            // The board's state and calibration timer are read only once the calibration runs.
            if (started)
            {
                // Returns the calibration timer in seconds and passes the board's state text back
                // through the out parameter.
                calTimer = Controller.UpdateProgressUI(out stateString);
            }

            if (!started)
            {
                prgCalProgress.Style = ProgressBarStyle.Continuous;
                prgCalProgress.Value = 0;
            }
            else if (stage == KitCalibrationController.CalibrationStage.AutoCal || stage == KitCalibrationController.CalibrationStage.AveCal)
            {
                prgCalProgress.Style = ProgressBarStyle.Marquee;
            }
            else
            {
                prgCalProgress.Style = ProgressBarStyle.Continuous;
                prgCalProgress.Value = 100;
            }


            if (started)
            {
                lblCalibrationStatus.Text = "Status: " + stateString;
            }
            else
            {
                lblCalibrationStatus.Text = "Status: ";
            }

            // For example, a calTimer of 12.6 shows "Cal Timer: 13 Seconds". Math.Round's default
            // rounds 12.5 to the even 12, and before calibration starts the label shows 0.
            labelCalTimer.Text = $"Cal Timer: {(int)Math.Round(calTimer)}" + " Seconds";
        }


        /// <summary>
        /// Updates the GUI with the current access level.
        /// </summary>
        private void GUIAccessLevelUpdate()
        {
            // Called on every tick in the SelectTable and WriteTable stages.
            NewAccessLevel = (ParamAccessLevel)data.ParamTable[ParameterManager.ParamMap.PARAM_ACCESS_LEVEL_RO].Value;
            CurrentAccessLevel = NewAccessLevel;
        }


        /// <summary>
        /// The board check of the first stage: a board programmed in data simulation mode, or one
        /// without its PCB calibration, cannot be kit calibrated. Otherwise the calibration waits
        /// for step 1.
        /// </summary>
        private void CheckingPQconnectBoard()
        {
            // The data mode is checked first, so a board in data simulation mode never reaches the
            // PCB calibration check.
            if (Controller.GetActiveDataMode() == DataDigitizerMode.DataSimulationMode)
            {
                Controller.CalibrationStageUI = KitCalibrationController.CalibrationStage.InValidPQconnectBoard;
                MessageBox.Show("Oops. Looks like the PQconnect board has been programmed in DataSim Mode. Please use a different PQconnect board",
                    "PQconnect In DataSim Mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (!Controller.IsPQconnectPCBCalibrated())
            {
                Controller.CalibrationStageUI = KitCalibrationController.CalibrationStage.InValidPQconnectBoard;
                MessageBox.Show("PQconnect board has not been PCB Calibrated. Please PCB Calibrate the PQconnect board.",
                    "PCB Calibration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                Controller.CalibrationStageUI = KitCalibrationController.CalibrationStage.PendingStart;
            }
        }


        /// <summary>
        /// Handler used when the calibration sequence is started. 
        /// Enables/Disables and elements visable on the screen. 
        /// Used to check AXXXXXXX IDs for A3 version so that thermal switch features are not 
        /// built into A4 version.
        /// </summary>
        private void UIInit()
        {
            // The formatted version string must name a member of SoftwareRevHierarchy. Enum.Parse
            // throws on any other text, and that would fail the constructor.
            string softwareVersion = PCLogic.getFormattedValue(data.ParamTable[ParameterManager.ParamMap.DSP_SW_VER].Value, DataCategory.DSP_SW_VER);
            // For example, a revision that parses to 3 shows both switches and sets A3CalMode. One
            // that parses to 4 shows the switches but leaves A3CalMode false.
            if ((int)Enum.Parse(typeof(SoftwareRevHierarchy), softwareVersion) >= 3)
            {
                cbxTuneThermalSwitch.Visible = true;
                cbxLineThermalSwitch.Visible = true;
            }
            if ((int)Enum.Parse(typeof(SoftwareRevHierarchy), softwareVersion) == 3)
            {
                A3CalMode = true;
            }
            // Queues the command request write, then spins on the UI thread until the table
            // reports the write succeeded. If it never does, the constructor does not return.
            data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.PARAM_USER_CMD_REQ, 300);

            while (data.ParamTable[ParameterManager.ParamMap.PARAM_USER_CMD_REQ].IsWriteSuccessful == 0)
            {
            }
            // A fixed pause of 2000 ms after the write before the form finishes building.
            Thread.Sleep(2000);
        }


        #region Editing Controls via Code

        /// <summary>
        /// Writes the parsed model data into the rating fields of the GUI.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="frequency"></param>
        /// <param name="voltage"></param>
        /// <param name="horsepower"></param>
        private void WriteDataToCalibration(string type, string frequency, string voltage, string horsepower)
        {
            //write these data to the calibration form
            cbxType.Text = type.ToString();
            cbxRatedFrequency.Text = frequency.ToString();
            cbxRatedVolts.Text = voltage.ToString();
            cbxRatedPower.Text = horsepower.ToString();
            if (cbxType.Text == "" || cbxRatedFrequency.Text == "" || cbxRatedVolts.Text == "" || cbxRatedPower.Text == "")
            {
                cbxType.Text = type.ToString();
                cbxRatedFrequency.Text = frequency.ToString();
                cbxRatedVolts.Text = voltage.ToString();
                cbxRatedPower.Text = horsepower.ToString();
            }

            //un-gray the model select button
            btnModelNext.Enabled = true;
        }

        /// <summary>
        /// does a logic operation to display  and update the horse power unit on the GUI. 
        /// </summary>
        private void UpdateUnitofPowerUI()
        {
            // For example, "60" shows HP and "50" or any other number shows kW. Text that is not a
            // whole number leaves the label unchanged.
            bool result = Int32.TryParse(cbxRatedFrequency.Text, out int output);
            if (result)
            {
                if (output == 60)
                {
                    lblPowerUnit.Text = "HP";
                }
                else
                {
                    lblPowerUnit.Text = "kW";
                }
            }
        }


        /// <summary>
        /// Ensures the drop down box modelselect is not at a negative index.
        /// Shows an error message when no part number is selected.
        /// </summary>
        /// <returns></returns>
        private bool SelectedModelChecksum()
        {
            // Only -1 is rejected. The blank entry at index 0 passes this check.
            if (cbxModelSelect.SelectedIndex < 0)
            {
                MessageBox.Show(@"Please select a valid part number before continuing.", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        #endregion


        #region Update and Write to PQconnect Memory

        /// <summary>
        /// Writes the thermal switch or scalar settings to the PQconnect and builds the model part number.
        /// </summary>
        private string UpdatePQconnectParameters(string model)
        {
            // A3 boards get the two thermal switch relay inputs set to 1 or 0 from the check
            // boxes. Other boards get fixed RMS scalar values written instead.
            if (A3CalMode)
            {
                if (cbxTuneThermalSwitch.Checked)
                {
                    data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.RELAY_INPUT_2_CONFIG, 1);
                    // Each write is awaited before the next is queued, so the values reach the
                    // table in this order. The loops run on the UI thread when called from
                    // btnModelNext_Click, so the window does not repaint while they spin.
                    while (data.ParamTable[ParameterManager.ParamMap.RELAY_INPUT_2_CONFIG].IsWriteSuccessful == 0)
                    {
                    }
                }
                else
                {
                    data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.RELAY_INPUT_2_CONFIG, 0);
                    while (data.ParamTable[ParameterManager.ParamMap.RELAY_INPUT_2_CONFIG].IsWriteSuccessful == 0)
                    {
                    }
                }

                if (cbxLineThermalSwitch.Checked)
                {
                    data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.RELAY_INPUT_1_CONFIG, 1);
                    while (data.ParamTable[ParameterManager.ParamMap.RELAY_INPUT_1_CONFIG].IsWriteSuccessful == 0)
                    {
                    }
                }
                else
                {
                    data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.RELAY_INPUT_1_CONFIG, 0);
                    while (data.ParamTable[ParameterManager.ParamMap.RELAY_INPUT_1_CONFIG].IsWriteSuccessful == 0)
                    {
                    }
                }
            }
            else
            {
                // The two voltage scalars share one fixed value and the two current scalars share
                // another.
                data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.V_LINE_RMS_SCALAR, 0x1B5);
                while (data.ParamTable[ParameterManager.ParamMap.V_LINE_RMS_SCALAR].IsWriteSuccessful == 0)
                {
                }

                data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.V_LOAD_RMS_SCALAR, 0x1B5);
                while (data.ParamTable[ParameterManager.ParamMap.V_LOAD_RMS_SCALAR].IsWriteSuccessful == 0)
                {
                }

                data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.I_LINE_RMS_SCALAR, 0x80);
                while (data.ParamTable[ParameterManager.ParamMap.I_LINE_RMS_SCALAR].IsWriteSuccessful == 0)
                {
                }

                data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.I_LOAD_RMS_SCALAR, 0x80);
                while (data.ParamTable[ParameterManager.ParamMap.I_LOAD_RMS_SCALAR].IsWriteSuccessful == 0)
                {
                }
            }

            // Volts or frequency text that does not parse becomes 0 in the part number built by
            // ModelSelect.ModelPartNumberBuilder. Without a selection the model stays as passed
            // in.
            if (SelectedModelChecksum())
            {
                string type = cbxType.Text;
                string horsepower = cbxRatedPower.Text;
                int.TryParse(cbxRatedVolts.Text, out int voltage);
                int.TryParse(cbxRatedFrequency.Text, out int frequency);
                model = ModelSelect.ModelPartNumberBuilder(type, voltage, horsepower, frequency);
            }
            return model;
        }


        /// <summary>
        /// This will apply the specific part number for the selected filter
        /// </summary>
        private void WriteFiltersInfo()
        {
            string type = cbxType.Text;
            string horsepower = cbxRatedPower.Text;
            int.TryParse(cbxRatedVolts.Text, out int voltage);
            int.TryParse(cbxRatedFrequency.Text, out int frequency);

            // The model number written to DSP_MODEL_NUM comes from the type text looked up with
            // Mode.Hybrid, the same lookup cbxType_TextChanged uses.
            var modelNum = ModelSelect.ModelIntGet(type, Mode.Hybrid);
            data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.DSP_MODEL_NUM, modelNum);
            while (data.ParamTable[ParameterManager.ParamMap.DSP_MODEL_NUM].IsWriteSuccessful == 0)
            {
            }

            data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.RATED_FREQUENCY, frequency);
            while (data.ParamTable[ParameterManager.ParamMap.RATED_FREQUENCY].IsWriteSuccessful == 0)
            {
            }

            // Volts are multiplied by the RATED_VOLTAGE scale factor before writing. Text that
            // does not parse writes 0.
            data.ParamTable.EnqueueWriteParam(ParameterManager.ParamMap.RATED_VOLTAGE, voltage * DataScale.GetScaleFactor(DataCategory.RATED_VOLTAGE));
            while (data.ParamTable[ParameterManager.ParamMap.RATED_VOLTAGE].IsWriteSuccessful == 0)
            {
            }

        }

        #endregion


        #region Misc

        private void cbxVoltageSelectionGUIUpdate(int model)
        {

        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, and with it the timer and tool tip registered
            // there.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KitCalibration));
            this.gbxSelectModel = new System.Windows.Forms.GroupBox();
            this.cbxRatedPower = new System.Windows.Forms.TextBox();
            this.cbxRatedFrequency = new System.Windows.Forms.TextBox();
            this.cbxRatedVolts = new System.Windows.Forms.TextBox();
            this.cbxType = new System.Windows.Forms.TextBox();
            this.cbxLineThermalSwitch = new System.Windows.Forms.CheckBox();
            this.cbxCTEnable = new System.Windows.Forms.CheckBox();
            this.label34 = new System.Windows.Forms.Label();
            this.lblPowerUnit = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.btnModelNext = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.AddCustomSheet = new System.Windows.Forms.Button();
            this.cbxModelSelect = new System.Windows.Forms.ComboBox();
            this.cbxTuneThermalSwitch = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.gbxCalibrationMode = new System.Windows.Forms.GroupBox();
            this.UnitCalibrationBox = new System.Windows.Forms.CheckBox();
            this.cbxAveCal = new System.Windows.Forms.CheckBox();
            this.btnCalibrationMode = new System.Windows.Forms.Button();
            this.btnReferenceNext = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtIRMSC = new System.Windows.Forms.TextBox();
            this.txtIRMSB = new System.Windows.Forms.TextBox();
            this.txtIRMSA = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.gbxAutomaticCalibration = new System.Windows.Forms.GroupBox();
            this.labelCalTimer = new System.Windows.Forms.Label();
            this.lblCalibrationStatus = new System.Windows.Forms.Label();
            this.lblCalPercent = new System.Windows.Forms.Label();
            this.prgCalProgress = new System.Windows.Forms.ProgressBar();
            this.gbxFinalization = new System.Windows.Forms.GroupBox();
            this.cbxEnableAutoReset = new System.Windows.Forms.CheckBox();
            this.cbxEnableContactor = new System.Windows.Forms.CheckBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.tmrBackgroundLoop = new System.Windows.Forms.Timer(this.components);
            this.pnlMain = new System.Windows.Forms.Panel();
            this.gbxForceCloseContactor = new System.Windows.Forms.GroupBox();
            this.btnForceClose = new System.Windows.Forms.Button();
            this.asyncWorker = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gbxSelectModel.SuspendLayout();
            this.gbxCalibrationMode.SuspendLayout();
            this.gbxAutomaticCalibration.SuspendLayout();
            this.gbxFinalization.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.gbxForceCloseContactor.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxSelectModel
            // 
            this.gbxSelectModel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxSelectModel.BackColor = System.Drawing.Color.White;
            this.gbxSelectModel.Controls.Add(this.cbxRatedPower);
            this.gbxSelectModel.Controls.Add(this.cbxRatedFrequency);
            this.gbxSelectModel.Controls.Add(this.cbxRatedVolts);
            this.gbxSelectModel.Controls.Add(this.cbxType);
            this.gbxSelectModel.Controls.Add(this.cbxLineThermalSwitch);
            this.gbxSelectModel.Controls.Add(this.cbxCTEnable);
            this.gbxSelectModel.Controls.Add(this.label34);
            this.gbxSelectModel.Controls.Add(this.lblPowerUnit);
            this.gbxSelectModel.Controls.Add(this.label31);
            this.gbxSelectModel.Controls.Add(this.label20);
            this.gbxSelectModel.Controls.Add(this.btnModelNext);
            this.gbxSelectModel.Controls.Add(this.label21);
            this.gbxSelectModel.Controls.Add(this.label30);
            this.gbxSelectModel.Controls.Add(this.label1);
            this.gbxSelectModel.Controls.Add(this.label18);
            this.gbxSelectModel.Controls.Add(this.AddCustomSheet);
            this.gbxSelectModel.Controls.Add(this.cbxModelSelect);
            this.gbxSelectModel.Controls.Add(this.cbxTuneThermalSwitch);
            this.gbxSelectModel.Controls.Add(this.label19);
            this.gbxSelectModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxSelectModel.Location = new System.Drawing.Point(12, 62);
            this.gbxSelectModel.Name = "gbxSelectModel";
            this.gbxSelectModel.Size = new System.Drawing.Size(558, 202);
            this.gbxSelectModel.TabIndex = 0;
            this.gbxSelectModel.TabStop = false;
            this.gbxSelectModel.Text = "Step 2 - Select Model";
            // 
            // cbxRatedPower
            // 
            this.cbxRatedPower.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cbxRatedPower.Location = new System.Drawing.Point(355, 170);
            this.cbxRatedPower.Name = "cbxRatedPower";
            this.cbxRatedPower.ReadOnly = true;
            this.cbxRatedPower.Size = new System.Drawing.Size(56, 22);
            this.cbxRatedPower.TabIndex = 102;
            this.cbxRatedPower.TextChanged += new System.EventHandler(this.cbxRatedPower_TextChanged);
            // 
            // cbxRatedFrequency
            // 
            this.cbxRatedFrequency.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cbxRatedFrequency.Location = new System.Drawing.Point(355, 138);
            this.cbxRatedFrequency.Name = "cbxRatedFrequency";
            this.cbxRatedFrequency.ReadOnly = true;
            this.cbxRatedFrequency.Size = new System.Drawing.Size(56, 22);
            this.cbxRatedFrequency.TabIndex = 101;
            this.cbxRatedFrequency.TextChanged += new System.EventHandler(this.cbxRatedFrequency_TextChanged);
            // 
            // cbxRatedVolts
            // 
            this.cbxRatedVolts.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cbxRatedVolts.Location = new System.Drawing.Point(118, 168);
            this.cbxRatedVolts.Name = "cbxRatedVolts";
            this.cbxRatedVolts.ReadOnly = true;
            this.cbxRatedVolts.Size = new System.Drawing.Size(56, 22);
            this.cbxRatedVolts.TabIndex = 100;
            // 
            // cbxType
            // 
            this.cbxType.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cbxType.Location = new System.Drawing.Point(118, 136);
            this.cbxType.Name = "cbxType";
            this.cbxType.ReadOnly = true;
            this.cbxType.Size = new System.Drawing.Size(56, 22);
            this.cbxType.TabIndex = 99;
            this.cbxType.TextChanged += new System.EventHandler(this.cbxType_TextChanged);
            // 
            // cbxLineThermalSwitch
            // 
            this.cbxLineThermalSwitch.AutoSize = true;
            this.cbxLineThermalSwitch.Location = new System.Drawing.Point(216, 79);
            this.cbxLineThermalSwitch.Name = "cbxLineThermalSwitch";
            this.cbxLineThermalSwitch.Size = new System.Drawing.Size(192, 20);
            this.cbxLineThermalSwitch.TabIndex = 98;
            this.cbxLineThermalSwitch.Text = "Enable Line Thermal Switch";
            this.toolTip1.SetToolTip(this.cbxLineThermalSwitch, "Option should be enabled if line reactor has a thermal switch installed. \r\nThermal" +
        " switches should be connected to J7 on the PQconnect board");
            this.cbxLineThermalSwitch.UseVisualStyleBackColor = true;
            this.cbxLineThermalSwitch.Visible = false;
            // 
            // cbxCTEnable
            // 
            this.cbxCTEnable.AutoSize = true;
            this.cbxCTEnable.Location = new System.Drawing.Point(419, 79);
            this.cbxCTEnable.Name = "cbxCTEnable";
            this.cbxCTEnable.Size = new System.Drawing.Size(101, 20);
            this.cbxCTEnable.TabIndex = 96;
            this.cbxCTEnable.Text = "Enable CT\'s";
            this.toolTip1.SetToolTip(this.cbxCTEnable, "Enable if CTs are installed. ");
            this.cbxCTEnable.UseVisualStyleBackColor = true;
            this.cbxCTEnable.Visible = false;
            this.cbxCTEnable.CheckedChanged += new System.EventHandler(this.cbxCTEnable_CheckedChanged);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(31, 142);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(43, 16);
            this.label34.TabIndex = 86;
            this.label34.Text = "Type:";
            // 
            // lblPowerUnit
            // 
            this.lblPowerUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPowerUnit.AutoSize = true;
            this.lblPowerUnit.Location = new System.Drawing.Point(419, 170);
            this.lblPowerUnit.Name = "lblPowerUnit";
            this.lblPowerUnit.Size = new System.Drawing.Size(27, 16);
            this.lblPowerUnit.TabIndex = 84;
            this.lblPowerUnit.Text = "HP";
            // 
            // label31
            // 
            this.label31.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(419, 142);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(24, 16);
            this.label31.TabIndex = 83;
            this.label31.Text = "Hz";
            // 
            // label20
            // 
            this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(178, 170);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(39, 16);
            this.label20.TabIndex = 82;
            this.label20.Text = "Vrms";
            // 
            // btnModelNext
            // 
            this.btnModelNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModelNext.Enabled = false;
            this.btnModelNext.Location = new System.Drawing.Point(481, 158);
            this.btnModelNext.Name = "btnModelNext";
            this.btnModelNext.Size = new System.Drawing.Size(74, 28);
            this.btnModelNext.TabIndex = 76;
            this.btnModelNext.Text = "Next >";
            this.toolTip1.SetToolTip(this.btnModelNext, "Once filter selection completed, move on to current entry.");
            this.btnModelNext.UseVisualStyleBackColor = true;
            this.btnModelNext.Click += new System.EventHandler(this.btnModelNext_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(12, 46);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(118, 16);
            this.label21.TabIndex = 74;
            this.label21.Text = "Filter Part Number:";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(12, 20);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(332, 16);
            this.label30.TabIndex = 78;
            this.label30.Text = "Select the filter\'s part\u2009 number and confirm filter\'s rating. ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(31, 170);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Rated Volts:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(226, 142);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(115, 16);
            this.label18.TabIndex = 7;
            this.label18.Text = "Rated Frequency:";
            // 
            // AddCustomSheet
            // 
            this.AddCustomSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.AddCustomSheet.Location = new System.Drawing.Point(440, 7);
            this.AddCustomSheet.Name = "AddCustomSheet";
            this.AddCustomSheet.Size = new System.Drawing.Size(115, 24);
            this.AddCustomSheet.TabIndex = 4;
            this.AddCustomSheet.Text = "Add New Filter";
            this.toolTip1.SetToolTip(this.AddCustomSheet, "Allows to add cusom parameter sheets into PQvision");
            this.AddCustomSheet.UseVisualStyleBackColor = true;
            this.AddCustomSheet.Click += new System.EventHandler(this.AddCustomSheet_Click);
            // 
            // cbxModelSelect
            // 
            this.cbxModelSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxModelSelect.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbxModelSelect.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbxModelSelect.FormattingEnabled = true;
            this.cbxModelSelect.Location = new System.Drawing.Point(136, 42);
            this.cbxModelSelect.Name = "cbxModelSelect";
            this.cbxModelSelect.Size = new System.Drawing.Size(272, 24);
            this.cbxModelSelect.TabIndex = 75;
            this.cbxModelSelect.SelectedIndexChanged += new System.EventHandler(this.cbxModelSelect_SelectedIndexChanged);
            // 
            // cbxTuneThermalSwitch
            // 
            this.cbxTuneThermalSwitch.AutoSize = true;
            this.cbxTuneThermalSwitch.Location = new System.Drawing.Point(15, 79);
            this.cbxTuneThermalSwitch.Name = "cbxTuneThermalSwitch";
            this.cbxTuneThermalSwitch.Size = new System.Drawing.Size(198, 20);
            this.cbxTuneThermalSwitch.TabIndex = 72;
            this.cbxTuneThermalSwitch.Text = "Enable Tune Thermal Switch";
            this.toolTip1.SetToolTip(this.cbxTuneThermalSwitch, "Option should be enabled if tuning reactor has a thermal switch installed. \r\nTherm" +
        "al switches should be connected to J8 on the PQconnect board ");
            this.cbxTuneThermalSwitch.UseVisualStyleBackColor = true;
            this.cbxTuneThermalSwitch.Visible = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(226, 170);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(89, 16);
            this.label19.TabIndex = 9;
            this.label19.Text = "Rated Power:";
            // 
            // gbxCalibrationMode
            // 
            this.gbxCalibrationMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxCalibrationMode.BackColor = System.Drawing.Color.White;
            this.gbxCalibrationMode.Controls.Add(this.UnitCalibrationBox);
            this.gbxCalibrationMode.Controls.Add(this.cbxAveCal);
            this.gbxCalibrationMode.Controls.Add(this.btnCalibrationMode);
            this.gbxCalibrationMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxCalibrationMode.Location = new System.Drawing.Point(12, 270);
            this.gbxCalibrationMode.Name = "gbxCalibrationMode";
            this.gbxCalibrationMode.Size = new System.Drawing.Size(558, 87);
            this.gbxCalibrationMode.TabIndex = 1;
            this.gbxCalibrationMode.TabStop = false;
            this.gbxCalibrationMode.Text = "Step 3 - Enter Calibration Mode";
            // 
            // UnitCalibrationBox
            // 
            this.UnitCalibrationBox.AutoSize = true;
            this.UnitCalibrationBox.Location = new System.Drawing.Point(242, 14);
            this.UnitCalibrationBox.Name = "UnitCalibrationBox";
            this.UnitCalibrationBox.Size = new System.Drawing.Size(117, 20);
            this.UnitCalibrationBox.TabIndex = 100;
            this.UnitCalibrationBox.Text = "Unit Calibration";
            this.UnitCalibrationBox.UseVisualStyleBackColor = true;
            this.UnitCalibrationBox.Visible = false;
            // 
            // cbxAveCal
            // 
            this.cbxAveCal.AutoSize = true;
            this.cbxAveCal.Location = new System.Drawing.Point(388, 14);
            this.cbxAveCal.Margin = new System.Windows.Forms.Padding(2);
            this.cbxAveCal.Name = "cbxAveCal";
            this.cbxAveCal.Size = new System.Drawing.Size(146, 20);
            this.cbxAveCal.TabIndex = 99;
            this.cbxAveCal.Text = "Average Calibration";
            this.cbxAveCal.UseVisualStyleBackColor = true;
            this.cbxAveCal.Visible = false;
            // 
            // btnCalibrationMode
            // 
            this.btnCalibrationMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCalibrationMode.Location = new System.Drawing.Point(9, 41);
            this.btnCalibrationMode.Name = "btnCalibrationMode";
            this.btnCalibrationMode.Size = new System.Drawing.Size(546, 30);
            this.btnCalibrationMode.TabIndex = 10;
            this.btnCalibrationMode.TabStop = false;
            this.btnCalibrationMode.Text = "Enter Calibration Mode";
            this.toolTip1.SetToolTip(this.btnCalibrationMode, "Click to begin calibration sequence. ");
            this.btnCalibrationMode.UseVisualStyleBackColor = true;
            this.btnCalibrationMode.Click += new System.EventHandler(this.btnEnterCalibration_Click);
            // 
            // btnReferenceNext
            // 
            this.btnReferenceNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReferenceNext.Location = new System.Drawing.Point(479, 42);
            this.btnReferenceNext.Name = "btnReferenceNext";
            this.btnReferenceNext.Size = new System.Drawing.Size(73, 28);
            this.btnReferenceNext.TabIndex = 24;
            this.btnReferenceNext.Text = "Apply >";
            this.toolTip1.SetToolTip(this.btnReferenceNext, "Write the reference currents to the PQconnect.");
            this.btnReferenceNext.UseVisualStyleBackColor = true;
            this.btnReferenceNext.Click += new System.EventHandler(this.btnReferenceNext_Click);
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(404, 67);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 16);
            this.label12.TabIndex = 20;
            this.label12.Text = "C";
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(331, 67);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(17, 16);
            this.label13.TabIndex = 19;
            this.label13.Text = "B";
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(258, 67);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(17, 16);
            this.label14.TabIndex = 18;
            this.label14.Text = "A";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(302, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(83, 16);
            this.label7.TabIndex = 10;
            this.label7.Text = "RMS Current";
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(441, 45);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 16);
            this.label6.TabIndex = 9;
            this.label6.Text = "A";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(368, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 16);
            this.label5.TabIndex = 8;
            this.label5.Text = "A";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(295, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 16);
            this.label4.TabIndex = 7;
            this.label4.Text = "A";
            // 
            // txtIRMSC
            // 
            this.txtIRMSC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIRMSC.Location = new System.Drawing.Point(388, 42);
            this.txtIRMSC.Name = "txtIRMSC";
            this.txtIRMSC.Size = new System.Drawing.Size(47, 22);
            this.txtIRMSC.TabIndex = 6;
            // 
            // txtIRMSB
            // 
            this.txtIRMSB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIRMSB.Location = new System.Drawing.Point(315, 42);
            this.txtIRMSB.Name = "txtIRMSB";
            this.txtIRMSB.Size = new System.Drawing.Size(47, 22);
            this.txtIRMSB.TabIndex = 5;
            // 
            // txtIRMSA
            // 
            this.txtIRMSA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIRMSA.Location = new System.Drawing.Point(242, 42);
            this.txtIRMSA.Name = "txtIRMSA";
            this.txtIRMSA.Size = new System.Drawing.Size(47, 22);
            this.txtIRMSA.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Location = new System.Drawing.Point(6, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(230, 52);
            this.label3.TabIndex = 2;
            this.label3.Text = "Enter the current as measured by a calibrated power quality meter.";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbxAutomaticCalibration
            // 
            this.gbxAutomaticCalibration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxAutomaticCalibration.BackColor = System.Drawing.Color.White;
            this.gbxAutomaticCalibration.Controls.Add(this.labelCalTimer);
            this.gbxAutomaticCalibration.Controls.Add(this.lblCalibrationStatus);
            this.gbxAutomaticCalibration.Controls.Add(this.btnReferenceNext);
            this.gbxAutomaticCalibration.Controls.Add(this.lblCalPercent);
            this.gbxAutomaticCalibration.Controls.Add(this.label12);
            this.gbxAutomaticCalibration.Controls.Add(this.prgCalProgress);
            this.gbxAutomaticCalibration.Controls.Add(this.label13);
            this.gbxAutomaticCalibration.Controls.Add(this.label14);
            this.gbxAutomaticCalibration.Controls.Add(this.label3);
            this.gbxAutomaticCalibration.Controls.Add(this.label7);
            this.gbxAutomaticCalibration.Controls.Add(this.txtIRMSA);
            this.gbxAutomaticCalibration.Controls.Add(this.label6);
            this.gbxAutomaticCalibration.Controls.Add(this.txtIRMSB);
            this.gbxAutomaticCalibration.Controls.Add(this.label5);
            this.gbxAutomaticCalibration.Controls.Add(this.txtIRMSC);
            this.gbxAutomaticCalibration.Controls.Add(this.label4);
            this.gbxAutomaticCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxAutomaticCalibration.Location = new System.Drawing.Point(12, 363);
            this.gbxAutomaticCalibration.Name = "gbxAutomaticCalibration";
            this.gbxAutomaticCalibration.Size = new System.Drawing.Size(558, 158);
            this.gbxAutomaticCalibration.TabIndex = 3;
            this.gbxAutomaticCalibration.TabStop = false;
            this.gbxAutomaticCalibration.Text = "Step 4 - Start Automatic Calibration";
            // 
            // labelCalTimer
            // 
            this.labelCalTimer.AutoSize = true;
            this.labelCalTimer.Location = new System.Drawing.Point(6, 76);
            this.labelCalTimer.Name = "labelCalTimer";
            this.labelCalTimer.Size = new System.Drawing.Size(69, 16);
            this.labelCalTimer.TabIndex = 29;
            this.labelCalTimer.Text = "Cal Timer:";
            // 
            // lblCalibrationStatus
            // 
            this.lblCalibrationStatus.AutoSize = true;
            this.lblCalibrationStatus.Location = new System.Drawing.Point(6, 129);
            this.lblCalibrationStatus.Name = "lblCalibrationStatus";
            this.lblCalibrationStatus.Size = new System.Drawing.Size(51, 16);
            this.lblCalibrationStatus.TabIndex = 28;
            this.lblCalibrationStatus.Text = "Status: ";
            // 
            // lblCalPercent
            // 
            this.lblCalPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCalPercent.Location = new System.Drawing.Point(511, 103);
            this.lblCalPercent.Name = "lblCalPercent";
            this.lblCalPercent.Size = new System.Drawing.Size(41, 23);
            this.lblCalPercent.TabIndex = 27;
            this.lblCalPercent.Text = "0%";
            this.lblCalPercent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCalPercent.Visible = false;
            // 
            // prgCalProgress
            // 
            this.prgCalProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.prgCalProgress.Location = new System.Drawing.Point(7, 103);
            this.prgCalProgress.MarqueeAnimationSpeed = 10;
            this.prgCalProgress.Name = "prgCalProgress";
            this.prgCalProgress.Size = new System.Drawing.Size(544, 23);
            this.prgCalProgress.TabIndex = 26;
            // 
            // gbxFinalization
            // 
            this.gbxFinalization.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxFinalization.BackColor = System.Drawing.Color.White;
            this.gbxFinalization.Controls.Add(this.cbxEnableAutoReset);
            this.gbxFinalization.Controls.Add(this.cbxEnableContactor);
            this.gbxFinalization.Controls.Add(this.btnExit);
            this.gbxFinalization.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxFinalization.Location = new System.Drawing.Point(12, 536);
            this.gbxFinalization.Name = "gbxFinalization";
            this.gbxFinalization.Size = new System.Drawing.Size(558, 93);
            this.gbxFinalization.TabIndex = 4;
            this.gbxFinalization.TabStop = false;
            this.gbxFinalization.Text = "Step 5 - Finalization";
            // 
            // cbxEnableAutoReset
            // 
            this.cbxEnableAutoReset.AutoSize = true;
            this.cbxEnableAutoReset.Checked = true;
            this.cbxEnableAutoReset.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxEnableAutoReset.Location = new System.Drawing.Point(226, 21);
            this.cbxEnableAutoReset.Name = "cbxEnableAutoReset";
            this.cbxEnableAutoReset.Size = new System.Drawing.Size(139, 20);
            this.cbxEnableAutoReset.TabIndex = 74;
            this.cbxEnableAutoReset.Text = "Enable Auto Reset";
            this.cbxEnableAutoReset.UseVisualStyleBackColor = true;
            // 
            // cbxEnableContactor
            // 
            this.cbxEnableContactor.AutoSize = true;
            this.cbxEnableContactor.Checked = true;
            this.cbxEnableContactor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxEnableContactor.Location = new System.Drawing.Point(373, 21);
            this.cbxEnableContactor.Name = "cbxEnableContactor";
            this.cbxEnableContactor.Size = new System.Drawing.Size(175, 20);
            this.cbxEnableContactor.TabIndex = 73;
            this.cbxEnableContactor.Text = "Enable Contactor Control";
            this.cbxEnableContactor.UseVisualStyleBackColor = true;
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.Location = new System.Drawing.Point(9, 47);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(546, 34);
            this.btnExit.TabIndex = 0;
            this.btnExit.Text = "Save and Exit";
            this.toolTip1.SetToolTip(this.btnExit, "Save settings and exit calibration screen.");
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // tmrBackgroundLoop
            // 
            this.tmrBackgroundLoop.Tick += new System.EventHandler(this.refreshGUI);
            // 
            // pnlMain
            // 
            this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlMain.Controls.Add(this.gbxForceCloseContactor);
            this.pnlMain.Controls.Add(this.gbxSelectModel);
            this.pnlMain.Controls.Add(this.gbxCalibrationMode);
            this.pnlMain.Controls.Add(this.gbxFinalization);
            this.pnlMain.Controls.Add(this.gbxAutomaticCalibration);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(582, 641);
            this.pnlMain.TabIndex = 6;
            // 
            // gbxForceCloseContactor
            // 
            this.gbxForceCloseContactor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxForceCloseContactor.BackColor = System.Drawing.Color.White;
            this.gbxForceCloseContactor.Controls.Add(this.btnForceClose);
            this.gbxForceCloseContactor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxForceCloseContactor.Location = new System.Drawing.Point(12, 3);
            this.gbxForceCloseContactor.Name = "gbxForceCloseContactor";
            this.gbxForceCloseContactor.Size = new System.Drawing.Size(558, 60);
            this.gbxForceCloseContactor.TabIndex = 5;
            this.gbxForceCloseContactor.TabStop = false;
            this.gbxForceCloseContactor.Text = "Step 1 - Force Contactor Open";
            // 
            // btnForceClose
            // 
            this.btnForceClose.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnForceClose.Location = new System.Drawing.Point(6, 19);
            this.btnForceClose.Name = "btnForceClose";
            this.btnForceClose.Size = new System.Drawing.Size(546, 33);
            this.btnForceClose.TabIndex = 1;
            this.btnForceClose.Text = "Set Contactor to Force Open";
            this.toolTip1.SetToolTip(this.btnForceClose, "Set contactor control mode to force open before beginning calibration sequence." +
        "");
            this.btnForceClose.UseVisualStyleBackColor = true;
            this.btnForceClose.Click += new System.EventHandler(this.btnForceClose_Click);
            // 
            // KitCalibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(584, 647);
            this.Controls.Add(this.pnlMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(600, 686);
            this.MinimumSize = new System.Drawing.Size(600, 686);
            this.Name = "KitCalibration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Calibration";
            this.gbxSelectModel.ResumeLayout(false);
            this.gbxSelectModel.PerformLayout();
            this.gbxCalibrationMode.ResumeLayout(false);
            this.gbxCalibrationMode.PerformLayout();
            this.gbxAutomaticCalibration.ResumeLayout(false);
            this.gbxAutomaticCalibration.PerformLayout();
            this.gbxFinalization.ResumeLayout(false);
            this.gbxFinalization.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.gbxForceCloseContactor.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
        private GroupBox gbxSelectModel;
        private Button AddCustomSheet;
        private GroupBox gbxCalibrationMode;
        private Button btnCalibrationMode;
        private Button btnReferenceNext;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private TextBox txtIRMSC;
        private TextBox txtIRMSB;
        private TextBox txtIRMSA;
        private Label label3;
        private GroupBox gbxAutomaticCalibration;
        private Label lblCalPercent;
        private ProgressBar prgCalProgress;
        private GroupBox gbxFinalization;
        private Button btnExit;
        /// <summary>
        /// Its Tick runs refreshGUI on the UI thread. The designer sets no interval, so it ticks at
        /// the Timer's default rate.
        /// </summary>
        private System.Windows.Forms.Timer tmrBackgroundLoop;
        private Label label19;
        private CheckBox cbxTuneThermalSwitch;
        private Label label21;
        /// <summary>
        /// Filled by ModelSelectItemsUpdate, with a blank entry at index 0; its autocomplete
        /// suggests from those items.
        /// </summary>
        private ComboBox cbxModelSelect;
        private Label label30;
        private Panel pnlMain;
        /// <summary>
        /// The one worker shared by all the button handlers. Each handler checks IsBusy, then
        /// replaces it with a new BackgroundWorker before wiring up handlers, so old handlers are
        /// not attached twice.
        /// </summary>
        private BackgroundWorker asyncWorker;
        private Button btnModelNext;
        private Label lblPowerUnit;
        private Label label31;
        private Label label20;
        private Label lblCalibrationStatus;
        private CheckBox cbxEnableAutoReset;
        private CheckBox cbxEnableContactor;
        private GroupBox gbxForceCloseContactor;
        private Button btnForceClose;
        private CheckBox cbxCTEnable;
        private ToolTip toolTip1;
        private CheckBox cbxLineThermalSwitch;        
        private Label labelCalTimer;
        private Label label34;
        private Label label1;
        private Label label18;
        private CheckBox UnitCalibrationBox;
        private CheckBox cbxAveCal;
        /// <summary>
        /// The rating fields are read-only TextBoxes despite the cbx prefix. Only code fills them,
        /// from the selected part's data.
        /// </summary>
        private TextBox cbxType;
        private TextBox cbxRatedVolts;
        private TextBox cbxRatedPower;
        private TextBox cbxRatedFrequency;
    }
}
