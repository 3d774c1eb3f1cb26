/*
 * Drives a device calibration screen through a shared parameter table. A timer checks the comm
 * link on each tick, refreshes the status labels and serial numbers, and shows or enables controls
 * by access level and by whether a null is running. Button clicks queue parameter writes through
 * data.ParamTable.EnqueueWriteParam: null start, load and restore commands, rated voltage and
 * serial numbers. Save and clear-history run logic calls on BackgroundWorkers behind a toast
 * overlay, and the shared flagIsLoading lets only one of them run at a time. suspendWriteEvents
 * stays true from construction until updateFeedbacks first reaches its end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PassiveControllerEntities;
using PassiveControllerLogic;

using ParameterManager;
using System.ComponentModel;

namespace PassiveControllerInterface
{
    public partial class Calibrate : Form
    {
        ////  Definitions   //////////////////////////////////////////////////
        #region Definitions
        PassiveControllerLogic.PCLogic logic;
        /// <summary>
        /// Source of every parameter value read here and the queue that every write from this form
        /// goes into.
        /// </summary>
        PassiveControllerData.PCData data;

        // Loading Animation
        PassiveControllerEntities.LoadingToast ctrlSaving;
        PassiveControllerEntities.LoadingToast ctrlClearing;
        /// <summary>
        /// Set when a save or clear starts and cleared in its completion handler; both operations
        /// check it, so either one blocks the other.
        /// </summary>
        bool flagIsLoading;

        /// <summary>
        /// Suspends write events while the onscreen values are being set up or refreshed.
        /// </summary>
        private bool suspendWriteEvents;

        // Handshaking

        /// <summary>
        /// Display'd software revision of the DSP.
        /// </summary>
        private SoftwareRevHierarchy dspRev;

        /// <summary>
        /// Security levels at a minimum of this value will allow the user to access the system ID.
        /// </summary>
        private const Int32 MIN_SECURITY_LEVEL = 1;

        // ParamIDs
        private const int ratedVoltageParamID = 521;



        #endregion

        ////  Initialization Routines  ///////////////////////////////////////
        #region Initialization Routines

        /// <summary>
        /// Constructor
        /// </summary>
        public Calibrate(PassiveControllerData.PCData data, PassiveControllerLogic.PCLogic logic)
        {
            // Store the logic object locally
            this.logic = logic;
            // Must be assigned before GetPQconnectRev below, which reads data.ParamTable.
            this.data = data;

            // Set before the controls exist, so load and default clicks are ignored until
            // updateFeedbacks first finishes.
            suspendWriteEvents = true;

            // Initialize the components
            InitializeComponent();
            // No Interval is set in the designer, so the Windows Forms default of 100 ms applies.
            tmrBackgroundUpdate.Start();
            // If the revision text does not parse, the value is 0, so the PCB serial panel is
            // hidden and disabled.
            SoftwareRevHierarchy pqConnectRev = GetPQconnectRev();

            // Enabled matters as well as Visible, because updateFeedbacks reads the PCB serial
            // only when both are true.
            panelPCBSN.Enabled = (int)pqConnectRev > 3;
            panelPCBSN.Visible = (int)pqConnectRev > 3; // Only version 4 and higher actually have this setting
        }

        /// <summary>
        /// Formats the raw DSP_SW_VER value with no category and parses the text as an enum name or
        /// number. On failure Enum.TryParse leaves the default 0, which is still cached in dspRev
        /// and returned.
        /// </summary>
        public SoftwareRevHierarchy GetPQconnectRev()
        {
            // Display the revisions
            var val = PCLogic.getFormattedValue(data.ParamTable[ParamMap.DSP_SW_VER].Value, DataCategory.NONE);
            SoftwareRevHierarchy foundValue;
            Enum.TryParse(val, out foundValue);
            dspRev = foundValue;
            return dspRev;
        }
        #endregion

        /// <summary>
        /// Calibration Control - Starts the Null.
        /// </summary>
        private void btnStartCal_Click(object sender, EventArgs e)
        {
            // Null each value
            data.ParamTable.EnqueueWriteParam(ParamMap.SYS_NULL_EN, (int)GatingMode.START_GATING);
        }

        /// <summary>
        /// The value from the serial box is held as lineNumber and the value from the test box as
        /// jobNumber. Text that does not parse leaves 0, which then goes through the bounds checks.
        /// </summary>
        private void btnPCBSerialNumberSetSN_Click(object sender, EventArgs e)
        {
            UInt32 lineNumber = 0;
            UInt32.TryParse(tbxPCBSerialNumber.Text, out lineNumber);
            UInt32 jobNumber = 0;
            UInt32.TryParse(tbxPCBTestNumber.Text, out jobNumber);
            // Each part is checked before writing, and nothing is written if either part is out of
            // range.
            if (!PassiveControllerLogic.PCBSerialNumber.PCBSerialNumberIsOK(lineNumber))
            {
                MessageBox.Show("PCB Serial Line Number is out of bounds");
                Console.WriteLine(String.Format("Serial number line number of {0:0} is out of bounds.", lineNumber));
                return;
            }
            if (!PassiveControllerLogic.PCBSerialNumber.TestNumberIsOK(jobNumber))
            {
                MessageBox.Show("PCB Serial Job Number is out of bounds");
                Console.WriteLine(String.Format("Serial number job number of {0:0} is out of bounds.", jobNumber));
                return;
            }
            PassiveControllerLogic.PCBSerialNumber.WritePCBSerialNumberToData(data, lineNumber, jobNumber);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            saveSettings();
        }

        /// <summary>
        /// Load and both default buttons write command codes to the same PARAM_USER_CMD_REQ
        /// parameter. They are ignored while a refresh is in progress.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            if (!suspendWriteEvents)
            {
                data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, (int)ParamStateCommands.LOAD_FLASH_VALUES);
            }
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            if (!suspendWriteEvents)
            {
                data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, (int)ParamStateCommands.RESTORE_DEFAULTS);
            }
        }

        private void btnDefaultNonCal_Click(object sender, EventArgs e)
        {
            if (!suspendWriteEvents)
            {
                data.ParamTable.EnqueueWriteParam(ParamMap.PARAM_USER_CMD_REQ, (int)ParamStateCommands.RESTORE_NON_CAL_DEFAULTS);
            }
        }

        /// <summary>
        /// Runs on the UI thread. setUIEnableDisable runs after either branch, including the one
        /// that closes the form.
        /// </summary>
        private void tmrBackgroundUpdate_Tick(object sender, EventArgs e)
        {
            // Assure that we still have communcations connection
            if (!data.IsCommActive())
            {
                // Close the form and return home
                Close();
            }
            // Make sure we are initialized
            else if (data.isTableLoaded)
            {
                // Only called once the table is loaded, because every label it sets reads from
                // ParamTable.
                updateFeedbacks();
            }
            // enable or disable buttons/box values depending if table loaded
            setUIEnableDisable();
        }

        /// <summary>
        /// Update values onscreen to reflect online values.
        /// </summary>
        private void updateFeedbacks()
        {
            // Keeps the load and default handlers from queuing writes while the screen is being
            // refreshed. The flag is released at the end of the method.
            suspendWriteEvents = true;

            try
            {
                // Skipped when the panel was hidden or disabled because the DSP revision is 3 or
                // lower.
                if (panelPCBSN.Visible && panelPCBSN.Enabled)
                {
                    UInt32 lineNumber;
                    UInt32 testNumber;
                    PassiveControllerLogic.PCBSerialNumber.ReadPCBSerialNumberFromData(data, out lineNumber, out testNumber);
                    lblSerialNumber.Text = PassiveControllerLogic.PCBSerialNumber.GetPCBSerialNumberString(lineNumber, testNumber);
                }
            }
            catch (Exception e)
            {
                // A read failure is only logged, and the label keeps its previous text.
                Console.WriteLine(e.ToString());
            }

            // Status Updates
            lblSystemState.Text = getSystemStateMessage();
            lblCalibrationState.Text = getCalibrationMessage();
            // The read-only rated voltage is formatted with the line-to-neutral voltage category.
            textBoxRatedVoltage.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.RATED_VOLTAGE_RO].Value, DataCategory.VOLTAGE_L_N);

            // Retrieve Software Serial number
            UInt32 jobNumberRaw;
            UInt32 lineNumberRaw;
            try
            {
                // Kept in its own try, so a serial read failure does not stop the status labels
                // above from updating.
                SerialNumber.ReadSerialNumberFromData(data, out lineNumberRaw, out jobNumberRaw);
                lblSalesNumberPresentValue.Text = SerialNumber.GetSerialNumberString(lineNumberRaw, jobNumberRaw);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
            suspendWriteEvents = false;
        }

        /// <summary>
        /// set the enable/disable of all buttons and box values based on the stauts of teh table load.
        /// </summary>
        private void setUIEnableDisable()
        {
            // Three tiers. Everything is locked when the table is not loaded, a null is counting
            // down (SYS_NULL_TMR > 0) or the access level is below 1. Level 1 gets calibrate,
            // save, load, non-cal defaults, rated voltage and clear history. Level 2 and up also
            // get PCB serial entry and full defaults. Short-circuiting means ParamTable is not
            // read when the table is not loaded. The unit serial controls are never changed here.
            if (!data.isTableLoaded
                || data.ParamTable[ParamMap.SYS_NULL_TMR].Value > 0
                || data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value < MIN_SECURITY_LEVEL)
            {
                tbxPCBSerialNumber.Visible = false;
                lblSNDash.Visible = false;
                tbxPCBTestNumber.Visible = false;
                btnSetSN.Visible = false;
                btnStartCal.Enabled = false;
                btnSave.Enabled = false;
                btnLoad.Enabled = false;
                btnDefault.Visible = false;
                btnDefaultNonCal.Visible = false;
                labelNew.Visible = false;
                cbxRatedVoltage.Visible = false;
                labelCurrent.Visible = false;
                buttonClearHistory.Visible = false;
            }
            else if (data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value < 2)
            {
                tbxPCBSerialNumber.Visible = false;
                lblSNDash.Visible = false;
                tbxPCBTestNumber.Visible = false;
                btnSetSN.Visible = false;
                btnStartCal.Enabled = true;
                btnSave.Enabled = true;
                btnLoad.Enabled = true;
                btnDefault.Visible = false;
                btnDefaultNonCal.Visible = true;


                labelNew.Visible = true;
                cbxRatedVoltage.Visible = true;
                labelCurrent.Visible = true;
                buttonClearHistory.Visible = true;
            }
            else
            {
                tbxPCBSerialNumber.Visible = true;
                lblSNDash.Visible = true;
                tbxPCBTestNumber.Visible = true;
                btnSetSN.Visible = true;
                btnStartCal.Enabled = true;
                btnSave.Enabled = true;
                btnLoad.Enabled = true;
                btnDefault.Visible = true;
                btnDefaultNonCal.Visible = true;

                labelNew.Visible = true;
                cbxRatedVoltage.Visible = true;
                labelCurrent.Visible = true;

                buttonClearHistory.Visible = true;
            }

        }

        /// <summary>
        /// Get the current calibration status message.
        /// </summary>
        /// <returns>string message received SYS_NULL_STATUS</returns>
        private string getCalibrationMessage()
        {
            // The remaining seconds come from SYS_NULL_TMR / 100, truncated. For example, 4550
            // shows as "45s remaining".
            if (data.ParamTable[ParamMap.SYS_NULL_TMR].Value > 0)
            {
                return "Calibrating...     " + (int)(data.ParamTable[ParamMap.SYS_NULL_TMR].Value / 100) + "s remaining";
            }
            else if (data.ParamTable[ParamMap.SYS_NULL_EN].Value == 0)
            {
                if (data.ParamTable[ParamMap.SYS_NULL_STAT].Value == 1) // SYSTEM_NULL_COMPLETE
                {
                    return "Calibration Complete";
                }
                else
                {
                    return "Not Calibrated";
                }
            }

            return "";
        }

        /// <summary>
        /// Get the current system state as part of the SYS_STATE parameter.
        /// </summary>
        /// <returns>string of the present system state.</returns>
        private string getSystemStateMessage()
        {
            // The enum name has its prefix removed and underscores turned into spaces;
            // SYSTEM_STATE_A_B would show as "A B". A value with no matching member prints as its
            // number.
            int s = data.ParamTable[ParamMap.SYS_STATE].Value;
            return ((SystemStates)s).ToString().Replace("SYSTEM_STATE_", "").Replace("_", " ");
        }


        ////  Save Button  ///////////////////////////////////////////////////
        #region Save Settings
        /// <summary>
        /// This function saves the PQconnect parameters.
        /// </summary>
        private void saveSettings()
        {
            // A click while a save or clear is running is ignored.
            if (flagIsLoading == false)
            {
                logic.setSaveSettingsInProgress();
                string text = "Saving...";
                ctrlSaving = new LoadingToast(text);
                Controls.Add(ctrlSaving);
                // Centres the toast on the form. Math.Max clamps to 0 when the toast is larger;
                // for example, a 441-wide form and a 500-wide toast give x = -29, so x becomes 0.
                int x = (this.Width - ctrlSaving.Width) / 2;
                int y = (this.Height - ctrlSaving.Height) / 2;

                ctrlSaving.Location = new Point(Math.Max(x, 0), Math.Max(y, 0));

                ctrlSaving.Visible = true;

                ctrlSaving.BringToFront();

                flagIsLoading = true;
                // DoWork runs on a thread-pool thread and must not touch controls; the completion
                // handler comes back on the UI thread.
                bwSaveSettings.RunWorkerAsync();
            }
        }

        private void bwSaveSettings_DoWork(object sender, DoWorkEventArgs e)
        {
            // The boolean result is boxed into e.Result and unboxed in the completion handler.
            bool retVal = logic.SaveParameters();
            e.Result = retVal;
        }

        /// <summary>
        /// The flag is cleared and the toast removed before any retry, so the retried saveSettings
        /// passes its guard and builds a new toast. If DoWork threw, reading e.Result rethrows
        /// instead of returning false.
        /// </summary>
        private void bwSaveSettings_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            flagIsLoading = false;
            Controls.Remove(ctrlSaving);
            ctrlSaving.Dispose();
            if (!(bool)e.Result)
            {
                flagIsLoading = false;
                Controls.Remove(ctrlSaving);
                // Retry is offered only while the comm link is up; otherwise only an OK box is
                // shown.
                if (data.IsCommActive())
                {
                    if (MessageBox.Show("Could not save parameters.", "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                    {
                        saveSettings();
                    }
                }
                else
                {
                    MessageBox.Show("Could not save parameters.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region Clear History

        /// <summary>
        /// Works like saveSettings, with the logic's clear-history calls and its own toast. It
        /// shares flagIsLoading, so it cannot start while a save is running.
        /// </summary>
        private void clearHistory()
        {
            if (flagIsLoading == false)
            {
                logic.setClearHistoryInProgress();
                string text = "Clearing...";
                ctrlClearing = new LoadingToast(text);
                Controls.Add(ctrlClearing);
                int x = (this.Width - ctrlClearing.Width) / 2;
                int y = (this.Height - ctrlClearing.Height) / 2;

                ctrlClearing.Location = new Point(Math.Max(x, 0), Math.Max(y, 0));

                ctrlClearing.Visible = true;

                ctrlClearing.BringToFront();

                flagIsLoading = true;
                bwClearHistory.RunWorkerAsync();
            }
        }

        private void buttonClearHistory_Click(object sender, EventArgs e)
        {
            clearHistory();
        }

        private void bwClearHistory_DoWork(object sender, DoWorkEventArgs e)
        {
            bool retVal = logic.ClearHistory();
            e.Result = retVal;
        }

        /// <summary>
        /// Cleans up the same way as the save completion handler, including the retry path through
        /// clearHistory.
        /// </summary>
        private void bwClearHistory_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            flagIsLoading = false;
            Controls.Remove(ctrlClearing);
            ctrlClearing.Dispose();
            if (!(bool)e.Result)
            {
                flagIsLoading = false;
                Controls.Remove(ctrlClearing);
                if (data.IsCommActive())
                {
                    if (MessageBox.Show("Could not clear history.", "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                    {
                        clearHistory();
                    }
                }
                else
                {
                    MessageBox.Show("Could not clear history.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion

        #region Rated Voltage

        /// <summary>
        /// Maps the combo index, in item order 240, 400, 480, 600, to the scaled enum. For example,
        /// index 2 ("480") writes 4800 to parameter 521. This handler is not gated by
        /// suspendWriteEvents.
        /// </summary>
        private void cbxRatedVoltage_SelectedIndexChanged(object sender, EventArgs e)
        {
            int data2Send = 0;
            if (cbxRatedVoltage.SelectedIndex == 0)
            {
                data2Send = (int)RatedVoltageEnums.VAC_240;
            }
            else if (cbxRatedVoltage.SelectedIndex == 1)
            {
                data2Send = (int)RatedVoltageEnums.VAC_400;
            }
            else if (cbxRatedVoltage.SelectedIndex == 2)
            {
                data2Send = (int)RatedVoltageEnums.VAC_480;
            }
            else if (cbxRatedVoltage.SelectedIndex == 3)
            {
                data2Send = (int)RatedVoltageEnums.VAC_600;
            }

            // No selection (index -1), or any index past 3, leaves 0, so nothing is queued and an
            // error box is shown.
            if (data2Send != 0)
            {
                data.ParamTable.EnqueueWriteParam(ratedVoltageParamID, data2Send);
            }
            else
            {
                MessageBox.Show("Could not updated rated voltage (selected index not supported).", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion



        #region Serial Number


        /// <summary>
        /// Checks run in a fixed order: line parse, job parse, line bounds, job bounds. Only the
        /// first failure is reported. The serial number is written only when all four pass.
        /// </summary>
        private void btnSetUnitSN_Click(object sender, EventArgs e)
        {
            Boolean jobNumberParsedOk;
            UInt32 jobNumber;
            jobNumberParsedOk = UInt32.TryParse(tbxUnitJobNumber.Text, out jobNumber);
            UInt32 lineNumber;
            if (!UInt32.TryParse(tbxUnitLineNumber.Text, out lineNumber))
            {
                MessageBox.Show("Unit Line Number was not parsed correctly");
            }
            else if (!jobNumberParsedOk)
            {
                MessageBox.Show("Unit Job Number was not parsed correctly");
            }
            else if (!SerialNumber.LineNumberIsOK(lineNumber))
            {
                MessageBox.Show("Unit Line Number of " + lineNumber + " is out of bounds");
            }
            else if (!SerialNumber.JobNumberIsOK(jobNumber))
            {
                MessageBox.Show("Unit Job Number of " + jobNumber + " is out of bounds");
            }
            else
            {
                SerialNumber.WriteSerialNumberToData(data, lineNumber, jobNumber);
            }
        }



        #endregion

        /// <summary>
        /// Sets only visibility again; Enabled keeps the value set in the constructor.
        /// </summary>
        private void Calibrate_Load(object sender, EventArgs e)
        {
            SoftwareRevHierarchy pqConnectRev = GetPQconnectRev();
            panelPCBSN.Visible = (int)pqConnectRev > 3; // Only version 4 and higher actually have this setting
        }
    }

    /// <summary>
    /// Values written to the rated voltage parameter: volts times the voltage scale of 10, as
    /// RATED_VOLTAGE_RO is read back.
    /// </summary>
    public enum RatedVoltageEnums
    {
        VAC_240 = 2400,
        VAC_400 = 4000,
        VAC_480 = 4800,
        VAC_600 = 6000
    }

    /// <summary>
    /// SYS_NULL_EN values: any nonzero value starts the null (0 is read as not running).
    /// </summary>
    public enum GatingMode
    {
        START_GATING = 1
    }
}
