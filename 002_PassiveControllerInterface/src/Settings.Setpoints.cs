/*
 * Handles the Settings form's controls for contactor setpoints, control mode, fault alert masks,
 * relay input configuration, Modbus link settings and Bluetooth commands, turning user actions
 * into writes queued on data.ParamTable. Four trackbars share one commit pattern: ValueChanged
 * raises the shared flagTrackbarChanged, a mouse press marks the bar as held, and a release or a
 * rising scroll enqueues one write and starts countTrackbarRefreshDelay. Many of the writes that
 * change stored settings also raise SaveParametersFlag.flag. Fault alerts are shown in one of two
 * grids, picked from the board's software revision. Each grid is filled from logic's bit codes and
 * saved back by rebuilding those codes from the ticked rows. The display methods read values back
 * from ParamTable to decide which buttons are enabled and highlighted.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Timer = System.Windows.Forms.Timer;
using PassiveControllerData;
using PassiveControllerInterface.Properties;
using System.Drawing;
using System.IO.Ports;
using System.Security.Cryptography;
using PassiveControllerEntities;
using PassiveControllerLogic;
using System.Threading;
using System.Security.Policy;
using ParameterManager;
using System.Data.SqlClient;

namespace PassiveControllerInterface
{
    public partial class Settings : Form
    {
        #region Activation_Setpoints
        /// <summary>
        /// A press only marks the bar as held (flagTrackbarUserMouseDown), so nothing is written
        /// while the user drags. The write waits for the matching MouseUp.
        /// </summary>
        private void tkbActSetpoint_MouseDown(object sender, MouseEventArgs e)
        {
            tkbActSetpointAdjust(false);
        }
        private void tkbActSetpoint_MouseUp(object sender, MouseEventArgs e)
        {
            tkbActSetpointAdjust(true);
        }
        /// <summary>
        /// Scroll also fires for keyboard and wheel moves, which have no mouse press or release.
        /// The direction of the move since the last Scroll is used to pick between the commit path
        /// and the held path.
        /// </summary>
        private void tkbActSetpoint_Scroll(object sender, EventArgs e)
        {
            tkbActSetpointNewVal = trackBarActSetpoint.Value;

			// A rise commits at once. A fall or an unchanged value only marks the bar as held, so
			// the write is left to a later MouseUp or rising Scroll. For example, going 40 to 45
			// writes 45 now, while going 45 to 40 writes nothing yet.
			if (tkbActSetpointNewVal > tkbActSetpointOldVal)
			{
                tkbActSetpointAdjust(true);
			}
			else
			{
                tkbActSetpointAdjust(false);
			}

            tkbActSetpointOldVal = tkbActSetpointNewVal;

		}
        /// <summary>
        /// This is the commit step shared by the press, release and scroll handlers. true means the
        /// bar was let go: if ValueChanged has run since the last commit, the flag is cleared so
        /// the value is sent once, a save is requested, the current bar value is queued, and the
        /// refresh countdown is restarted. false just records that the user is holding the bar.
        /// </summary>
        private void tkbActSetpointAdjust(bool AdjustUp)
        {
            if (AdjustUp)
            {
                // flagTrackbarChanged is one field shared by all four setpoint bars. A change on
                // one bar that has not been committed yet will let the next release of any bar
                // commit. That release writes the released bar's own parameter.
                if (flagTrackbarChanged)
                {
                    flagTrackbarChanged = false;
                    SaveParametersFlag.flag = true;
                    data.ParamTable.EnqueueWriteParam(ParamMap.CNT_CLOSE_LOAD_THRESHOLD, trackBarActSetpoint.Value);
                    // Integer division gives the countdown as a number of update ticks. For
                    // example, a delay of 1000 and an interval of 250 gives 4, while 900 and 250
                    // gives 3. A zero updateInterval would throw here.
                    countTrackbarRefreshDelay = trackBarUpdateDelay / updateInterval;
                }
                flagTrackbarUserMouseDown = false;
            }
            else
            {
                flagTrackbarUserMouseDown = true;
            }
        }
        /// <summary>
        /// Keeps the label in step with every value change, including programmatic ones. It also
        /// raises flagTrackbarChanged, which the next release turns into a parameter write.
        /// </summary>
        private void tkbActSetpoint_ValueChanged(object sender, EventArgs e)
        {
            labelActivateAt.Text = "Close at: " + trackBarActSetpoint.Value.ToString() + "%";
            flagTrackbarChanged = true;
        }

        #endregion Activation_Setpoints
        #region Hysteresis

        /// <summary>
        /// Same held/commit pattern as the activation setpoint, applied to the load hysteresis bar
        /// and CNT_CLOSE_LOAD_HYSTERESIS.
        /// </summary>
        private void tkbLoadHysteresis_MouseDown(object sender, MouseEventArgs e)
        {
            tkbLoadHysteresisAdjust(false);
        }
        private void tkbLoadHysteresis_MouseUp(object sender, MouseEventArgs e)
        {
            tkbLoadHysteresisAdjust(true);
        }
        /// <summary>
        /// A rise commits the new hysteresis at once. A fall only marks the bar as held until a
        /// release or a later rise.
        /// </summary>
        private void tkbLoadHysteresis_Scroll(object sender, EventArgs e)
        {
            tkbLoadHysteresisNewVal = trackBarLoadHysteresis.Value;

            if (tkbLoadHysteresisNewVal > tkbLoadHysteresisOldVal)
            {
                tkbLoadHysteresisAdjust(true);
            }
            else
            {
                tkbLoadHysteresisAdjust(false);
            }

            tkbLoadHysteresisOldVal = tkbLoadHysteresisNewVal;

        } 
        /// <summary>
        /// Commits trackBarLoadHysteresis.Value when a change is pending. It uses the same shared
        /// flagTrackbarChanged and refresh countdown as the other setpoint bars.
        /// </summary>
        private void tkbLoadHysteresisAdjust(bool AdjustUp)
        {
            if (AdjustUp)
            {
                if (flagTrackbarChanged)
                {
                    flagTrackbarChanged = false;
                    SaveParametersFlag.flag = true;
                    data.ParamTable.EnqueueWriteParam(ParamMap.CNT_CLOSE_LOAD_HYSTERESIS, trackBarLoadHysteresis.Value);
                    countTrackbarRefreshDelay = trackBarUpdateDelay / updateInterval;
                }
                flagTrackbarUserMouseDown = false;
            }
            else
            {
                flagTrackbarUserMouseDown = true;
            }
        }
        private void tkbLoadHysteresis_ValueChanged(object sender, EventArgs e)
        {
            labelLoadHysteresis.Text = "Auto Load Hysteresis: " + trackBarLoadHysteresis.Value;
            flagTrackbarChanged = true;
        }


        #endregion Load_Hysteresis
        #region PowerFactor_Close_Setpoint
        /// <summary>
        /// These handlers are named for a PF setpoint, but they read and write the kVAR bar
        /// (trackBarKVARSetpoint) and CNT_CLOSE_KVAR_THRESHOLD. The label shows the value with no
        /// decimals.
        /// </summary>
        private void tkbPFSetpoint_ValueChanged(object sender, EventArgs e)
        {
            double tmp = trackBarKVARSetpoint.Value;
            labelTargetKVAR.Text = string.Format("Target kVAR: {0:0}", tmp);
            flagTrackbarChanged = true;
        }
        private void tkbPFSetpoint_MouseDown(object sender, MouseEventArgs e)
        {
            tkbPFSetpointAdjust(false);
        }
        private void tkbPFSetpoint_MouseUp(object sender, MouseEventArgs e)
        {
            tkbPFSetpointAdjust(true);
        }
        /// <summary>
        /// A rise commits through tkbPFSetpointAdjust at once. A fall or an unchanged value only
        /// marks the bar as held.
        /// </summary>
        private void tkbKVARSetpoint_Scroll(object sender, EventArgs e)
        {
            tkbKVARSetpointNewVal = trackBarKVARSetpoint.Value;

            if (tkbKVARSetpointNewVal > tkbKVARSetpointOldVal)
            {
                tkbPFSetpointAdjust(true);
            }
            else
            {
                tkbPFSetpointAdjust(false);
            }
            tkbKVARSetpointOldVal = tkbKVARSetpointNewVal;

        }


        /// <summary>
        /// Commits the kVAR threshold when a change is pending. The value is read once into tmpVal
        /// and that same number is queued.
        /// </summary>
        private void tkbPFSetpointAdjust(bool AdjustUp)
        {
            if (AdjustUp)
            {
                if (flagTrackbarChanged)
                {
                    flagTrackbarChanged = false;
                    int tmpVal = trackBarKVARSetpoint.Value;
                    SaveParametersFlag.flag = true;
                    data.ParamTable.EnqueueWriteParam(ParamMap.CNT_CLOSE_KVAR_THRESHOLD, tmpVal);
                    countTrackbarRefreshDelay = trackBarUpdateDelay / updateInterval;
                }
                flagTrackbarUserMouseDown = false;
            }
            else
            {
                flagTrackbarUserMouseDown = true;
            }
        }

        // Util Close Hysteresis

        private void tkbUtilSetpoint_ValueChanged(object sender, EventArgs e)
        {
            // The label and the write both use trackBarHystSetpoint, even though the handlers are
            // named Util.
            labelTargetHyst.Text = "Target kVAR Hysteresis: " + trackBarHystSetpoint.Value;
            flagTrackbarChanged = true;
        }
        private void tkbUtilSetpoint_MouseDown(object sender, MouseEventArgs e)
        {
            tkbUtilSetpointAdjust(false);
        }
        private void tkbUtilSetpoint_MouseUp(object sender, MouseEventArgs e)
        {
            tkbUtilSetpointAdjust(true);
        }
        /// <summary>
        /// Follows the same direction rule as the other bars and keeps its own old value in
        /// tkbUtilSetpointOldVal.
        /// </summary>
        private void tkbHystSetpoint_Scroll(object sender, EventArgs e)
        {
            tkbUtilSetpointNewVal = trackBarHystSetpoint.Value;

            if (tkbUtilSetpointNewVal > tkbUtilSetpointOldVal)
            {
                tkbUtilSetpointAdjust(true);

            }
            else
            {
                tkbUtilSetpointAdjust(false);

            }
            tkbUtilSetpointOldVal = tkbUtilSetpointNewVal;
        }


        /// <summary>
        /// Commits trackBarHystSetpoint.Value to CNT_CLOSE_KVAR_HYSTERESIS when a change is
        /// pending. The commit steps are the same as for the other three bars.
        /// </summary>
        private void tkbUtilSetpointAdjust(bool AdjustUp)
        {
            if (AdjustUp)
            {
                if (flagTrackbarChanged)
                {
                    flagTrackbarChanged = false;
                    SaveParametersFlag.flag = true;
                    data.ParamTable.EnqueueWriteParam(ParamMap.CNT_CLOSE_KVAR_HYSTERESIS, trackBarHystSetpoint.Value);
                    countTrackbarRefreshDelay = trackBarUpdateDelay / updateInterval;
                }
                flagTrackbarUserMouseDown = false;
            }
            else
            {
                flagTrackbarUserMouseDown = true;
            }
        }
        #endregion PowerFactor_Close_Setpoint  

        /// <summary>
        /// One handler is shared by all the mode buttons. The sender picks the SYS_CONTROL_MODE
        /// value, and the clicked button is disabled at once. A sender that matches none of the
        /// buttons still sets the save flag but queues no write.
        /// </summary>
        private void modeSelectChanged(object sender, EventArgs e)
        {
            SaveParametersFlag.flag = true;
            // The values written are 2 for AutoLoad, 3 for AutoPF, 4 for External, 0 for
            // ForceOpen, 1 for ForceClosed and 6 for DebugForceClosed.
            if (sender.Equals(buttonRequestAutoLoad))
            {
                buttonRequestAutoLoad.Enabled = false;
                data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, 2);
            }
            else if (sender.Equals(buttonRequestAutoPF))
            {
                buttonRequestAutoPF.Enabled = false;
                data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, 3);
            }
            else if (sender.Equals(buttonRequestExternal))
            {
                buttonRequestExternal.Enabled = false;
                data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, 4);
            }
            else if (sender.Equals(buttonRequestForceOpen))
            {
                buttonRequestForceOpen.Enabled = false;
                data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, 0);
            }
            else if (sender.Equals(buttonRequestForceClosed))
            {
                buttonRequestForceClosed.Enabled = false;
                data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, 1);
            }
            else if(sender.Equals(buttonRequestDebugForceClosed))
            {
                buttonRequestDebugForceClosed.Enabled = false;
                data.ParamTable.EnqueueWriteParam(ParamMap.SYS_CONTROL_MODE, 6);
                // The message is shown only after the write has been queued, so the mode request
                // has already been made when the dialog appears.
                MessageBox.Show("Entering Debug Mode: Contactor will remain closed through all faults untill 15 minutes have elapsed, or another mode is selected.");
            }
        }

		/// <summary>
		/// The decimal from the up-down control is cast to int, which drops any fraction. Unlike
		/// the setpoint writes, these delay writes do not set SaveParametersFlag.flag.
		/// </summary>
		private void btnOpenDelaySet_Click(object sender, EventArgs e)
		{
            data.ParamTable.EnqueueWriteParam(ParamMap.CNT_OPEN_DELAY, (int)numericUpDownOpenDelay.Value);
		}
        private void btnCloseDelaySet_Click(object sender, EventArgs e)
        {
            data.ParamTable.EnqueueWriteParam(ParamMap.CNT_CLOSE_DELAY, (int)numericUpDownCloseDelay.Value);
        }

        /// <summary>
        /// These writes use the address overload: the parameter's Address is looked up in
        /// ParamTable and passed with a third argument of true. The reset write does not set the
        /// save flag, while the two auto-reset buttons do.
        /// </summary>
        private void btnResetContactor_Click(object sender, EventArgs e)
		{
            data.ParamTable.EnqueueWriteParam(data.ParamTable[ParamMap.SYS_RESET].Address, 1, true);
        }
        private void btnEnableAutoReset_Click(object sender, EventArgs e)
        {
            SaveParametersFlag.flag = true;
            data.ParamTable.EnqueueWriteParam(data.ParamTable[ParamMap.SYS_AUTO_CONTACTOR_CLOSE].Address, 1, true);
        }
        private void btnDisableAutoReset_Click(object sender, EventArgs e)
        {
            SaveParametersFlag.flag = true;
            data.ParamTable.EnqueueWriteParam(data.ParamTable[ParamMap.SYS_AUTO_CONTACTOR_CLOSE].Address, 0, true);
        }

        /// <summary>
        /// rev must be the name of a SoftwareRevHierarchy member, because Enum.Parse throws on any
        /// other text. The comparisons depend on the order of the enum's values.
        /// </summary>
        private void UpdateFaultGUI(bool boardIsConnected, string rev)
        {
            //If PassiveController Board is present and has a valid eeprom version.
            if (boardIsConnected)
            {
                // Revisions before sw_rev_LEDCore_ControlCore get the legacy alert grid, which has
                // an extra enable column. Later revisions get the newer grid.
                updateAlertManagement((SoftwareRevHierarchy)System.Enum.Parse(typeof(SoftwareRevHierarchy), rev) < SoftwareRevHierarchy.sw_rev_LEDCore_ControlCore);
                // legacyRelayMode is read by EnableControls, which disables both relay input group
                // boxes for revisions before sw_rev_PhaseMatching.
                legacyRelayMode = (SoftwareRevHierarchy)System.Enum.Parse(typeof(SoftwareRevHierarchy), rev) < SoftwareRevHierarchy.sw_rev_PhaseMatching;
            }
            else
            {
                // When no board is connected, the grid that is currently showing is emptied, so
                // the next connection rebuilds its rows.
                clearAlertDisplay();
            }

        }
        /// <summary>
        /// Adds one row per displayed fault, with every box ticked and labelled ENABLED. These
        /// defaults stay until updateFaultControls overwrites them with the controller's codes.
        /// </summary>
        private void initializeFaultControls()
        {
            if (legacyAlertMode)
            {
                foreach (Fault fault in FaultManager.faultTable)
                {
                    if (fault.isDisplayed)
                    {
                        legacyAlertManager.AddRow(fault.faultNumber.ToString(), fault.title, true, "ENABLED", true, "ENABLED", true, "ENABLED");
                    }
                }
            }

            else // New alert management. 
            {
                foreach (Fault fault in FaultManager.faultTable)
                {
                    if (fault.isDisplayed)
                    {
                        alertManager.AddRow(fault.faultNumber.ToString(), fault.title, true, "ENABLED", true, "ENABLED");
                    }
                }
            }
        }
        /// <summary>
        /// Pushes logic's three bit codes into FaultManager, then copies each fault's flags into
        /// its grid row. The fault number in column 0 is used as the position in
        /// FaultManager.faultTable.
        /// </summary>
        private void updateFaultControls()
        {

            if (legacyAlertMode)
            {
                // This must run before the loop, because the rows read isEnabled, isRelayOutput
                // and isActionable from faultTable right after this call sets them.
                FaultManager.setFaultEnabled(logic.getEnableCode(), logic.getRelayOutputCode(), logic.getActionableCode());

                foreach (DataGridViewRow row in legacyAlertManager.getRows())
                {
                    int Index;
                    // If column 0 does not parse, TryParse leaves Index at 0, and the row then
                    // shows fault 0's flags.
                    int.TryParse((string)row.Cells[0].Value, out Index);
                    // Legacy column layout: 2 and 3 hold enable, 4 and 5 hold relay output, 6 and
                    // 7 hold actionable. Each tick box is followed by its text label.
                    row.Cells[2].Value = FaultManager.faultTable[Index].isEnabled;
                    row.Cells[3].Value = FaultManager.faultTable[Index].isEnabled ? "ENABLED" : "DISABLED";
                    row.Cells[4].Value = FaultManager.faultTable[Index].isRelayOutput;
                    row.Cells[5].Value = FaultManager.faultTable[Index].isRelayOutput ? "ENABLED" : "DISABLED";
                    row.Cells[6].Value = FaultManager.faultTable[Index].isActionable;
                    row.Cells[7].Value = FaultManager.faultTable[Index].isActionable ? "ENABLED" : "DISABLED";
                }
            }

            else
            {
                FaultManager.setFaultEnabled(logic.getEnableCode(), logic.getRelayOutputCode(), logic.getActionableCode());

                foreach (DataGridViewRow row in alertManager.getRows())
                {
                    int Index;
                    int.TryParse((string)row.Cells[0].Value, out Index);
                    // In the newer grid, columns 2 and 3 hold relay output and columns 4 and 5
                    // hold actionable. Enable is not shown.
                    row.Cells[2].Value = FaultManager.faultTable[Index].isRelayOutput;
                    row.Cells[3].Value = FaultManager.faultTable[Index].isRelayOutput ? "ENABLED" : "DISABLED";
                    row.Cells[4].Value = FaultManager.faultTable[Index].isActionable;
                    row.Cells[5].Value = FaultManager.faultTable[Index].isActionable ? "ENABLED" : "DISABLED";
                }
            }

        }

        /// <summary>
        /// Rebuilds each bit code from the grid by adding 2^faultNumber for every ticked row. Each
        /// code is sent to logic only if its column is editable. For example, ticks on faults 0 and
        /// 3 give 1 + 8 = 9.
        /// </summary>
        private void btnSaveFaultSettings_Click(object sender, EventArgs e)
        {
            if (legacyAlertMode)
			{
                SaveParametersFlag.flag = true;
                // EndEdit is called first so that a tick box still being edited is counted in the
                // values read below.
                legacyAlertManager.EndEdit();

                ulong enableCode = 0;
                ulong relayOutputCode = 0;
                ulong actionableCode = 0;

                foreach (DataGridViewRow row in legacyAlertManager.getRows())
                {
                    int Index;
                    // An unparsable fault number becomes 0, so its tick sets bit 0. Math.Pow gives
                    // a double that is cast to ulong, and adding assumes each fault number appears
                    // on only one row.
                    int.TryParse((string)row.Cells[0].Value, out Index);

                    if ((bool)row.Cells[2].Value)
                        enableCode = enableCode + (ulong)Math.Pow(2, Index);

                    if ((bool)row.Cells[4].Value)
                        relayOutputCode = relayOutputCode + (ulong)Math.Pow(2, Index);

                    if ((bool)row.Cells[6].Value)
                        actionableCode = actionableCode + (ulong)Math.Pow(2, Index);
                }

                // A column that EnableAlertConrols left switched off keeps its current code in
                // logic. The value built here is then dropped.
                if (legacyAlertManager.EnableEn)
                    logic.setEnableCode(enableCode);

                if (legacyAlertManager.RelayEn)
                    logic.setRelayOutputCode(relayOutputCode);

                if (legacyAlertManager.ContactorEn)
                    logic.setActionableCode(actionableCode);

                // Clearing userEditedFaults lets updateAlertManagement refresh this grid from the
                // controller again.
                legacyAlertManager.userEditedFaults = false;
                legacyAlertManager.ClearButtonEn = false;
                legacyAlertManager.SaveButtonEn = false;
            }
            else
			{
                SaveParametersFlag.flag = true;
                // Does the same as the legacy branch, but without an enable code. Relay output is
                // read from column 2 and actionable from column 4.
                alertManager.EndEdit();

                ulong relayOutputCode = 0;
                ulong actionableCode = 0;

                foreach (DataGridViewRow row in alertManager.getRows())
                {
                    int Index;
                    int.TryParse((string)row.Cells[0].Value, out Index);

                    if ((bool)row.Cells[2].Value)
                        relayOutputCode = relayOutputCode + (ulong)Math.Pow(2, Index);

                    if ((bool)row.Cells[4].Value)
                        actionableCode = actionableCode + (ulong)Math.Pow(2, Index);
                }

                if (alertManager.RelayEn)
                    logic.setRelayOutputCode(relayOutputCode);

                if (alertManager.ContactorEn)
                    logic.setActionableCode(actionableCode);

                alertManager.userEditedFaults = false;
                alertManager.ClearButtonEn = false;
                alertManager.SaveButtonEn = false;
            }
            
        }
        /// <summary>
        /// Clearing userEditedFaults drops the hold on refreshes, so the next updateAlertManagement
        /// call overwrites the unsaved ticks with the controller's values.
        /// </summary>
        private void btnClearFaultChanges_Click(object sender, EventArgs e)
        {
            if (legacyAlertMode)
			{
                legacyAlertManager.userEditedFaults = false;
                legacyAlertManager.ClearButtonEn = false;
            }
			else
			{
                alertManager.userEditedFaults = false;
                alertManager.ClearButtonEn = false;
            }
        }
        /// <summary>
        /// Acts only on the grid for the current legacyAlertMode. Every editable column is switched
        /// off and made read-only, and the save and clear buttons are disabled.
        /// </summary>
        private void DisableAlertControls()
        {
            if (legacyAlertMode)
            {
                legacyAlertManager.SaveButtonEn = false;
                legacyAlertManager.ClearButtonEn = false;
                legacyAlertManager.EnableEn = false;
                legacyAlertManager.RelayEn = false;
                legacyAlertManager.ContactorEn = false;
                legacyAlertManager.EnableEnRO = true;
                legacyAlertManager.RelayEnRO = true;
                legacyAlertManager.ContactorEnRO = true;
            }
			else
			{
                alertManager.SaveButtonEn = false;
                alertManager.ClearButtonEn = false;
                alertManager.RelayEn = false;
                alertManager.ContactorEn = false;
                alertManager.RelayEnRO = true;
                alertManager.ContactorEnRO = true;
            }
            
        }
        /// <summary>
        /// Turns editing back on for the current grid. The contactor (actionable) column also
        /// depends on the access level read from PARAM_ACCESS_LEVEL_RO.
        /// </summary>
        private void EnableAlertConrols()
        {
            if (legacyAlertMode)
            {
                legacyAlertManager.SaveButtonEn = true;
                if (data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value >= 2)
                {
                    legacyAlertManager.ContactorEn = true;
                    legacyAlertManager.ContactorEnRO = false;
                }
                else
                {
                    legacyAlertManager.ContactorEn = false;
                    legacyAlertManager.ContactorEnRO = true;
                }
                legacyAlertManager.EnableEn = true;
                legacyAlertManager.RelayEn = true;

                legacyAlertManager.EnableEnRO = false;
                legacyAlertManager.RelayEnRO = false;
            }

            else
            {
                alertManager.SaveButtonEn = true;
                if (data.ParamTable[ParamMap.PARAM_ACCESS_LEVEL_RO].Value >= 1)
                {
                    alertManager.ContactorEn = true;
                    alertManager.ContactorEnRO = false;
                }
                else
                {
                    alertManager.ContactorEn = false;
                    alertManager.ContactorEnRO = true;
                }
                alertManager.RelayEn = true;

                alertManager.RelayEnRO = false;
            }
        }
        /// <summary>
        /// Called on each board update. It swaps the panel to the grid that matches the revision
        /// when the mode changes, refreshes that grid unless the user has unsaved edits, and fills
        /// it with rows when it is empty.
        /// </summary>
        private void updateAlertManagement(bool legacyMode)
        {
            if (legacyMode)
            {
                // The panel is cleared and refilled only when the mode actually flips. This keeps
                // the grid control, with its rows and edit state, in place between calls.
                if (legacyMode != legacyAlertMode)
                {
                    legacyAlertMode = true;
                    panelAlertManager.Controls.Clear();
                    panelAlertManager.Controls.Add(legacyAlertManager);
                }
                // Unsaved user edits are protected. No refresh happens until they are saved or
                // cleared.
                if (!legacyAlertManager.userEditedFaults)
                {
                    updateFaultControls();
                }
                // This check runs after the refresh. On an empty grid the refresh has no rows to
                // update, so rows added here keep their ENABLED defaults until a later call
                // refreshes them.
                if (legacyAlertManager.RowCount == 0)
                {
                    initializeFaultControls();
                }
            }

			else
			{
                if (legacyMode != legacyAlertMode)
                {
                    legacyAlertMode = false;
                    panelAlertManager.Controls.Clear();
                    panelAlertManager.Controls.Add(alertManager);
                }

                if (!alertManager.userEditedFaults)
                {
                    updateFaultControls();
                }
                if (alertManager.RowCount == 0)
                {
                    initializeFaultControls();
                }
            }
                                
        }
        /// <summary>
        /// Empties the rows of the current grid and clears its edit flag. On the next connection,
        /// updateAlertManagement sees zero rows and rebuilds the grid.
        /// </summary>
        private void clearAlertDisplay()
        {
            if (legacyAlertMode)
			{
                legacyAlertManager.ClearRows();
                legacyAlertManager.userEditedFaults = false;
            }

			else
			{
                alertManager.ClearRows();
                alertManager.userEditedFaults = false;
            }
             
        }

        /// <summary>
        /// Shows each relay input's current configuration, values 0 to 4, read from ParamTable. The
        /// active choice is disabled and highlighted white, and the others stay clickable in
        /// ControlLight.
        /// </summary>
        private void updateRelayInputDisplay()
		{
            int relay1Mode = data.ParamTable[ParamMap.RELAY_INPUT_1_CONFIG].Value;

            // This also re-enables a button disabled by relay1InputConfigChanged once the
            // read-back value differs from it. A value outside 0 to 4 leaves all five buttons
            // enabled and none highlighted.
            buttonRelay1ConfigOff.Enabled = relay1Mode != 0;
            buttonRelay1ConfigTuneThermSw.Enabled = relay1Mode != 1;
            buttonRelay1ConfigLineThermSw.Enabled = relay1Mode != 2;
            buttonRelay1ConfigReset.Enabled = relay1Mode != 3;
            buttonRelay1ConfigExternalIn.Enabled = relay1Mode != 4;

            buttonRelay1ConfigOff.BackColor = relay1Mode == 0 ? Color.White : SystemColors.ControlLight;
            buttonRelay1ConfigTuneThermSw.BackColor = relay1Mode == 1 ? Color.White : SystemColors.ControlLight;
            buttonRelay1ConfigLineThermSw.BackColor = relay1Mode == 2 ? Color.White : SystemColors.ControlLight;
            buttonRelay1ConfigReset.BackColor = relay1Mode == 3 ? Color.White : SystemColors.ControlLight;
            buttonRelay1ConfigExternalIn.BackColor = relay1Mode == 4 ? Color.White : SystemColors.ControlLight;

            int relay2Mode = data.ParamTable[ParamMap.RELAY_INPUT_2_CONFIG].Value;

            buttonRelay2ConfigOff.Enabled = relay2Mode != 0;
            buttonRelay2ConfigTuneThermSw.Enabled = relay2Mode != 1;
            buttonRelay2ConfigLineThermSw.Enabled = relay2Mode != 2;
            buttonRelay2ConfigReset.Enabled = relay2Mode != 3;
            buttonRelay2ConfigExternalIn.Enabled = relay2Mode != 4;

            buttonRelay2ConfigOff.BackColor = relay2Mode == 0 ? Color.White : SystemColors.ControlLight;
            buttonRelay2ConfigTuneThermSw.BackColor = relay2Mode == 1 ? Color.White : SystemColors.ControlLight;
            buttonRelay2ConfigLineThermSw.BackColor = relay2Mode == 2 ? Color.White : SystemColors.ControlLight;
            buttonRelay2ConfigReset.BackColor = relay2Mode == 3 ? Color.White : SystemColors.ControlLight;
            buttonRelay2ConfigExternalIn.BackColor = relay2Mode == 4 ? Color.White : SystemColors.ControlLight;
        }

        /// <summary>
        /// Shared by the five relay 1 buttons. The clicked button is disabled straight away, and
        /// its value from 0 to 4 is queued for RELAY_INPUT_1_CONFIG. The final state comes from
        /// updateRelayInputDisplay once the value is read back.
        /// </summary>
        private void relay1InputConfigChanged(object sender, EventArgs e)
        {
            SaveParametersFlag.flag = true;
            if (sender.Equals(buttonRelay1ConfigOff))
			{
                buttonRelay1ConfigOff.Enabled = false;
                data.ParamTable.EnqueueWriteParam(ParamMap.RELAY_INPUT_1_CONFIG, 0);
            }
            else if (sender.Equals(buttonRelay1ConfigTuneThermSw))
            {
                buttonRelay1ConfigTuneThermSw.Enabled = false;
                data.ParamTable.EnqueueWriteParam(ParamMap.RELAY_INPUT_1_CONFIG, 1);
            }
            else if (sender.Equals(buttonRelay1ConfigLineThermSw))
            {
                buttonRelay1ConfigLineThermSw.Enabled = false;
                data.ParamTable.EnqueueWriteParam(ParamMap.RELAY_INPUT_1_CONFIG, 2);
            }
            else if (sender.Equals(buttonRelay1ConfigReset))
            {
                buttonRelay1ConfigReset.Enabled = false;
                data.ParamTable.EnqueueWriteParam(ParamMap.RELAY_INPUT_1_CONFIG, 3);
            }
            else if (sender.Equals(buttonRelay1ConfigExternalIn))
            {
                buttonRelay1ConfigExternalIn.Enabled = false;
                data.ParamTable.EnqueueWriteParam(ParamMap.RELAY_INPUT_1_CONFIG, 4);
            }
        }
        /// <summary>
        /// This is the relay 2 version of the handler above, with the same button-to-value mapping
        /// (Off 0, TuneThermSw 1, LineThermSw 2, Reset 3, ExternalIn 4).
        /// </summary>
        private void relay2InputConfigChanged(object sender, EventArgs e)
        {
            SaveParametersFlag.flag = true;
            if (sender.Equals(buttonRelay2ConfigOff))
            {
                buttonRelay2ConfigOff.Enabled = false;
                data.ParamTable.EnqueueWriteParam(ParamMap.RELAY_INPUT_2_CONFIG, 0);
            }
            else if (sender.Equals(buttonRelay2ConfigTuneThermSw))
            {
                buttonRelay2ConfigTuneThermSw.Enabled = false;
                data.ParamTable.EnqueueWriteParam(ParamMap.RELAY_INPUT_2_CONFIG, 1);
            }
            else if (sender.Equals(buttonRelay2ConfigLineThermSw))
            {
                buttonRelay2ConfigLineThermSw.Enabled = false;
                data.ParamTable.EnqueueWriteParam(ParamMap.RELAY_INPUT_2_CONFIG, 2);
            }
            else if (sender.Equals(buttonRelay2ConfigReset))
            {
                buttonRelay2ConfigReset.Enabled = false;
                data.ParamTable.EnqueueWriteParam(ParamMap.RELAY_INPUT_2_CONFIG, 3);
            }
            else if (sender.Equals(buttonRelay2ConfigExternalIn))
            {
                buttonRelay2ConfigExternalIn.Enabled = false;
                data.ParamTable.EnqueueWriteParam(ParamMap.RELAY_INPUT_2_CONFIG, 4);
            }
        }

        /// <summary>
        /// The master text boxes show the local data settings. The slave boxes show device
        /// parameters and are filled only while a board is connected. Otherwise the device group
        /// box is disabled, and EnableControls enables it again.
        /// </summary>
        private void UpdateModbusGUI(bool boardIsConnected)
		{
            textboxMAddress.Text = data.modbusSlaveID.ToString();
            textboxMBaud.Text = data.baud.ToString();
            textboxMParity.Text = data.parity.ToString();

            if (boardIsConnected)
			{
                textboxSAddress.Text = data.ParamTable[ParamMap.MB_SLAVE_ADDRESS].Value.ToString();
                textboxSBaud.Text = logic.getScaledValue(data.ParamTable[ParamMap.MB_BAUD_RATE].Value, DataCategory.BAUD).ToString();
                // The baud is scaled through logic.getScaledValue. The parity number is cast to
                // System.IO.Ports.Parity and shown by name, for example 2 shows as Even.
                textboxSParity.Text = ((Parity)data.ParamTable[ParamMap.MB_PARITY].Value).ToString();
            }
            else
			{
                groupBoxModbusDevice.Enabled = false;
            }
        }
        /// <summary>
        /// Fills the editable Modbus controls, as opposed to the read-only text boxes filled in
        /// UpdateModbusGUI. The slave values are loaded only when a board is connected.
        /// </summary>
        private void PreloadModbusGUI(bool boardIsConnected)
		{
            numericUpDownMBMaster.Value = (Decimal)data.modbusSlaveID;
            comboBoxMBaud.Text = data.baud.ToString();
            comboBoxMParity.Text = data.parity.ToString();

            if (boardIsConnected)
            {
                numericUpDownMBSlave.Value = (Decimal)data.ParamTable[ParamMap.MB_SLAVE_ADDRESS].Value;
                // The baud is shown scaled as in UpdateModbusGUI, while the parity is shown as
                // its raw stored number.
                comboBoxSBaud.Text = logic.getScaledValue(data.ParamTable[ParamMap.MB_BAUD_RATE].Value, DataCategory.BAUD).ToString();
                comboBoxSParity.Text = data.ParamTable[ParamMap.MB_PARITY].Value.ToString();
            }
        }
        /// <summary>
        /// Validates the master settings and stores them in the local data fields. No device
        /// parameter is written.
        /// </summary>
        private void btnSaveMBMaster_Click(object sender, EventArgs e)
        {
            int Address = (int)numericUpDownMBMaster.Value;
            int Baud;
            int.TryParse(comboBoxMBaud.Text, out Baud);
            // SelectedIndex is later cast straight to Parity, so the combo's item positions are
            // treated as Parity values. The default buttons rely on the same mapping.
            int Parity = comboBoxMParity.SelectedIndex;

            // -1 means no parity is chosen. A baud of 0 means the text was empty or not a number,
            // because TryParse yields 0 on failure.
            if (Parity == -1 || Baud == 0 || Address < 0 || Address > 255)
            {
                System.Windows.Forms.MessageBox.Show("Please specify all communication settings.", "Unable to update modbus settings.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            numericUpDownMBMaster.Value = Address;
            data.parity = (Parity)Parity;
            data.baud = Baud;
            data.modbusSlaveID = Address;
        }
        /// <summary>
        /// Validates the slave settings like the master save, then queues the three device writes
        /// and a read-back of each. The read-back lets the displays reflect what the device holds.
        /// </summary>
        private void btnSaveMBSlave_Click(object sender, EventArgs e)
        {
            int Address = (int)numericUpDownMBSlave.Value;
            int Baud;
            int.TryParse(comboBoxSBaud.Text, out Baud);
            int Parity = comboBoxSParity.SelectedIndex;

            if (Parity == -1 || Baud == 0 || Address < 0 || Address > 255)
            {
                System.Windows.Forms.MessageBox.Show("Please specify all communication settings.", "Unable to update modbus settings.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }

            numericUpDownMBSlave.Value = Address;

            SaveParametersFlag.flag = true;
            data.ParamTable.EnqueueWriteParam(ParamMap.MB_SLAVE_ADDRESS, Address);
            // For example, 115200 is stored as 11520. Integer division drops any remainder, so a
            // baud that is not a multiple of 10 is rounded down.
            data.ParamTable.EnqueueWriteParam(ParamMap.MB_BAUD_RATE, Baud / 10); // divide by 10 to scale representable range.
            data.ParamTable.EnqueueWriteParam(ParamMap.MB_PARITY, Parity);

            // The reads are queued after the writes, so each one returns the value that follows
            // the write.
            data.ParamTable.EnqueueReadParam(ParamMap.MB_SLAVE_ADDRESS, true);
            data.ParamTable.EnqueueReadParam(ParamMap.MB_BAUD_RATE, true);
            data.ParamTable.EnqueueReadParam(ParamMap.MB_PARITY, true);
        }
        /// <summary>
        /// FindString returns the first item that starts with "115200", or -1 if there is none. -1
        /// leaves the combo with no selection.
        /// </summary>
        private void btnDefaultMBMaster_Click(object sender, EventArgs e)
        {
            numericUpDownMBMaster.Value = 0;//Force a value change
            numericUpDownMBMaster.Value = 10;
            comboBoxMBaud.SelectedIndex = comboBoxMBaud.FindString("115200");
            // Even is selected by its enum number as an index, which matches the cast used when
            // the settings are saved.
            comboBoxMParity.SelectedIndex = (int)System.IO.Ports.Parity.Even;
        }
        private void btnDefaultMBSlave_Click(object sender, EventArgs e)
        {
            numericUpDownMBSlave.Value = 0;//Force a value change
            numericUpDownMBSlave.Value = 10;
            comboBoxSBaud.SelectedIndex = comboBoxSBaud.FindString("115200");
            comboBoxSParity.SelectedIndex = (int)System.IO.Ports.Parity.Even;
        }

        // Disable/Enable controls on form.
        private void DisableControls()
		{
            // Locks the alert grid along with the contactor, relay and Modbus controls. The kVAR
            // target label is hidden here, and EnableControls does not show it again.
            DisableAlertControls();
            panelTabContactor.Enabled = false;
            groubBoxRelay1Config.Enabled = false;
            groubBoxRelay2Config.Enabled = false;

            labelKVARTarget.Visible = false;

            groupBoxModbusDevice.Enabled = false;
        }
        private void EnableControls()
        {
            //Enable alert control buttons based on adminstrative level.
            EnableAlertConrols();

            // Relay input configuration is left disabled for boards below sw_rev_PhaseMatching, as
            // set in UpdateFaultGUI.
            groubBoxRelay1Config.Enabled = !legacyRelayMode;
            groubBoxRelay2Config.Enabled = !legacyRelayMode;

            // The contactor panel stays disabled while USER_STATE reads 13 or SYS_CONTROL_MODE_RO
            // reads 5. Note that 5 is not one of the values the mode buttons write.
            if (data.ParamTable[ParamMap.USER_STATE].Value == 13 || data.ParamTable[ParamMap.SYS_CONTROL_MODE_RO].Value == 5)
            {
                panelTabContactor.Enabled = false;
            }
            else
            {
                panelTabContactor.Enabled = true;
            }
            groupBoxModbusDevice.Enabled = true;
        }

        /// <summary>
        /// BGM_COMMAND takes 2 here and 1 for deleting bonds. Command writes do not set the save
        /// flag, while the security and pairing writes below do.
        /// </summary>
        private void btnBluetoothDisconnect_Click(object sender, EventArgs e)
        {
            data.ParamTable.EnqueueWriteParam(ParamMap.BGM_COMMAND,2);
        }
        /// <summary>
        /// BGM_SECUIRTY_LEVEL gets 0 from the low-security button and 1 from the high-security
        /// button.
        /// </summary>
        private void btnBluetoothLowSec_Click(object sender, EventArgs e)
        {
            SaveParametersFlag.flag = true;
            data.ParamTable.EnqueueWriteParam(ParamMap.BGM_SECUIRTY_LEVEL, 0);
        }
        private void btnBluetoothHighSec_Click(object sender, EventArgs e)
        {
            SaveParametersFlag.flag = true;
            data.ParamTable.EnqueueWriteParam(ParamMap.BGM_SECUIRTY_LEVEL, 1);
        }
        /// <summary>
        /// BGM_PAIRING_MODE gets 1 to allow new connections and 0 to deny them.
        /// </summary>
        private void btnBluetoothAllowNewConnections_Click(object sender, EventArgs e)
        {
            SaveParametersFlag.flag = true;
            data.ParamTable.EnqueueWriteParam(ParamMap.BGM_PAIRING_MODE, 1);
        }
        private void btnBluetoothDenyNewConnections_Click(object sender, EventArgs e)
        {
            SaveParametersFlag.flag = true;
            data.ParamTable.EnqueueWriteParam(ParamMap.BGM_PAIRING_MODE, 0);
        }
        private void btnBluetoothDeleteBonds_Click(object sender, EventArgs e)
        {
            data.ParamTable.EnqueueWriteParam(ParamMap.BGM_COMMAND, 1);
        }
    }
}
