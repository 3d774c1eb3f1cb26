/*
 * Runs a background loop that reads status, ratings and live line, tune and load values from a
 * FixtureCalibrationController into a shared SystemParameters object about every half second. In
 * each six-pass cycle, pass four also copies mag-cal parameter values into the controller's lists
 * and decodes the completion bits. Pass six, when UpdateRatingTable is true, checks the access
 * level and raises RatingTableUpdated. Failed passes feed a connection check, and either check
 * raises CloseForm after five strikes. StopPollingAsync cancels and awaits the loop, then clears
 * its state so StartPollingAsync can run it again.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using PassiveControllerInterface.Calibrations.Unit.Elements;
using System.Collections.Generic;
using PassiveControllerLogic;
using ParameterManager;
using PassiveControllerEntities;
using System.Windows.Forms;
using System.IO;

namespace PassiveControllerInterface.Calibrations.Unit
{
    public class PollingService
    {
        private readonly FixtureCalibrationController _controller;
        public readonly SystemParameters SystemParameters;
        /// <summary>
        /// When false, pass six skips both the access-level check and RatingTableUpdated, so the
        /// low-access count neither grows nor resets.
        /// </summary>
        public bool UpdateRatingTable { get; set; } = true;

        /// <summary>
        /// Non-null from StartPollingAsync until StopPollingAsync finishes; both methods use it as
        /// the running flag.
        /// </summary>
        private CancellationTokenSource _pollingTokenSource;
        private Task _pollLoopTask;
        /// <summary>
        /// Counts passes within a cycle: it runs 1 to 6 and is reset to 0 after pass 6, so the
        /// checks for 4 and 6 each fire once per cycle.
        /// </summary>
        private int _pollCount;
        /// <summary>
        /// Number of rating checks in a row that found access below factory level; cleared by any
        /// check that finds it adequate.
        /// </summary>
        private int _lowAccessCounter = 0;
        /// <summary>
        /// Number of failed passes that found communication inactive; cleared only by a failed pass
        /// that finds it active, not by a successful pass.
        /// </summary>
        private int _connectionCheck = 0;
        public event EventHandler MagCalDataUpdated;
        public event EventHandler RatingTableUpdated;
        public event EventHandler CloseForm;
        public PollingService(FixtureCalibrationController controller, SystemParameters systemParameters)
        {
            _controller = controller ?? throw new ArgumentNullException(nameof(controller));
            SystemParameters = systemParameters ?? throw new ArgumentNullException(nameof(systemParameters));
        }
        // Start polling in a loop
        public Task StartPollingAsync()
        {
            if (_pollingTokenSource != null) return Task.CompletedTask; // Already polling
            _pollingTokenSource = new CancellationTokenSource();
            // The task is stored, not awaited, so this returns at once, but PollLoop runs
            // synchronously up to the first delay, so the first round of controller reads happens
            // inside this call.
            _pollLoopTask = PollLoop(_pollingTokenSource.Token);
            return Task.CompletedTask;
        }

        // Stop polling if already running
        public async Task StopPollingAsync()
        {
            if (_pollingTokenSource == null) return;
            // Cancellation makes the pending Task.Delay throw; during PollOnceAsync the outer
            // handler breaks the loop, while during a mag-cal refresh the inner handler shows a
            // message and the while condition then ends the loop.
            _pollingTokenSource.Cancel();
            try
            {
                if (_pollLoopTask != null)
                    await _pollLoopTask; // Wait for the loop to exit
            }
            catch (OperationCanceledException)
            {
                // Expected
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error stopping polling: " + ex.Message);
            }
            finally
            {
                _pollingTokenSource.Dispose();
                _pollingTokenSource = null;
                _pollLoopTask = null;
            }
        }
        // The polling loop
        private async Task PollLoop(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    await PollOnceAsync(token);  // polls and updates controller.*Value
                    // Counted only after a pass succeeds; a failed pass skips the counter and the
                    // periodic refreshes.
                    _pollCount++;
                    try
                    {

                        // Fires on the fourth pass of each six-pass cycle, not every fourth pass:
                        // the count goes 1, 2, 3, 4 (refresh), 5, 6, then resets, so the next
                        // refresh comes six passes later.
                        if (_pollCount % 4 == 0)
                        {
                            await RefreshMagCalParametersTableAsync(token);
                            _controller.calTimerSecondsOld = _controller.calTimerSeconds;
                        }
                        // With at least 0.5 s per pass, this runs about every three seconds or
                        // more.
                        if ((_pollCount % 6 == 0) && UpdateRatingTable)
                        {
                            // The access check does not stop the pass, so RatingTableUpdated is
                            // still raised even after CloseForm.
                            CheckAccessLevel();
                            RatingTableUpdated?.Invoke(this, EventArgs.Empty); // Notify UI to refresh
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        // Handle cancellation
                        MessageBox.Show("Refresh was canceled.");
                    }
                    catch (Exception ex)
                    {
                        // Handle other exceptions
                        MessageBox.Show("Error: " + ex.Message);
                    }
                    if (_pollCount >= 6)
                    {
                        _pollCount = 0;
                    }
                }
                catch (OperationCanceledException)
                {
                    // Expected, loop will exit
                    break;
                }
                catch(Exception)
                {
                   // Any other failure in PollOnceAsync, such as a read error or a missing status
                   // key, lands here and counts toward the connection check.
                   CheckIfStillConnected();
                   try
                   {
                       await Task.Delay(500, token);
                   }
                   catch (OperationCanceledException)
                   {
                       break;
                   }
                }
            }
        }
        private void CheckIfStillConnected()
        {
            if (_controller == null || !_controller.data.IsCommActive())
            {
                _connectionCheck++;
                // Five failed passes with the link down trigger the close; for example four such
                // failures followed by one failure with the link up reset the count to zero.
                if (_connectionCheck >= 5)
                {
                    MessageBox.Show("PQconnect is not connected or is not responding to PQvision.\nThe form will now close and the Unit Calibration process will need to be restarted.\nPlease try again if this occurs again contact Engineering for assistance", "Comm Loss Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    CloseForm?.Invoke(this, EventArgs.Empty); // Notify UI to close
                    return;
                }
            }
            else
            {
                _connectionCheck = 0; // Reset if connection is established
            }
        }
        private void CheckAccessLevel()
        {
            // Compares the enum values, so any level ordered below ACCESS_FACTORY counts as too
            // low.
            if (_controller.GetAccessLevel() < FixtureCalibrationController.PQconnectAccessLevel.ACCESS_FACTORY)
            {
                _lowAccessCounter++;
                // Because checks happen only on pass six, five low readings in a row span about
                // thirty successful passes, at least fifteen seconds.
                if (_lowAccessCounter >= 5)
                {
                    MessageBox.Show("PQconnect access level is not set to Factory.\nThe form will now close  and the Unit Calibration process will need to be restarted.\nPlease try again if this occurs again contact Engineering for assistance", "Access Level Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    CloseForm?.Invoke(this, EventArgs.Empty); // Notify UI to close
                    return;
                }
            }
            else
            {
                _lowAccessCounter = 0; // Reset if access level is satisfactory
            }
        }

        // Where the actual polling + parsing happens
        private async Task PollOnceAsync(CancellationToken token)
        {
            // 1) Retrieve data from FixtureCalibrationController (this updates controller.*Value fields)
            Dictionary<string, string> stringTypeparameters = _controller.RefreshStatusParameters();
            string systemITHDOffsets = _controller.GetCurrentTHDOffsets();
            string systemVTHDOffsets = _controller.GetVoltageTHDOffsets();
            string contactorMode = _controller.GetContactor().ToString();
            string contactorState = _controller.GetContactorStatus().ToString();
            SerialNumber.ReadSerialNumberFromData(_controller.data, out uint manufacturer, out uint unit);
            var serialNumber = SerialNumber.GetSerialNumberString(manufacturer, unit);
            // Keeps the Models enum name up to its first underscore, or the whole name when it has
            // none.
            var modelType = ((PassiveControllerEntities.Models)_controller.data.ParamTable[ParameterManager.ParamMap.DSP_MODEL_NUM].Value).ToString().Split('_')[0];
            // Raw table values are divided by the voltage or current scale factor to give
            // engineering units; frequency is used unscaled.
            double ratedVoltage = _controller.data.ParamTable[ParameterManager.ParamMap.RATED_VOLTAGE].Value / DataScale.GetScaleFactor(DataCategory.VOLTAGE);
            double ratedFreq = (double)(_controller.data.ParamTable[ParameterManager.ParamMap.RATED_FREQUENCY].Value);
            double ratedCurrent = _controller.data.ParamTable[ParameterManager.ParamMap.RATED_CURRENT].Value / DataScale.GetScaleFactor(DataCategory.CURRENT);
            // Rated kVAR is the raw sum of the step 1 and step 2 values, with no scale factor
            // applied.
            int ratedReactivePower = _controller.data.ParamTable[ParameterManager.ParamMap.SYS_PF_STEP_1_KVAR].Value + _controller.data.ParamTable[ParameterManager.ParamMap.SYS_PF_STEP_2_KVAR].Value;
            ThermalSwitchStatus lineThermalSwitchStatusResult = _controller.GetLineThermalSwitchStatus();
            ThermalSwitchStatus tuneThermalSwitchStatusResult = _controller.GetTuneThermalSwitchStatus();
            CTStatus CTsEnabled = CTStatus.CT_DISABLE;
            HighDistortionStatus highTHVD = HighDistortionStatus.DISABLED;
            int CTRatios = 0;
            if (_controller.GetPQconnectRev() >= SoftwareRevHierarchy.THVD)
            {
                CTsEnabled = _controller.GetCTStatus();
                highTHVD = _controller.GetHighThvdStatus();
                CTRatios = _controller.GetCTsRatio();
            }
            string subFolderFilePath = _controller.LogFilePathSelection(_controller.GetCalibrationCompleted());
            // The timestamp uses dots because colons are not allowed in Windows file names; it is
            // rebuilt every pass, so the published file name carries the latest pass's time.
            string calibratonLogFileName = DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss") + ".csv";
            // 2) Update SystemParameters class
            SystemParameters.ParamState = stringTypeparameters[ParameterManager.ParamMap.PARAM_STATE];
            // Indexing throws KeyNotFoundException if RefreshStatusParameters omits a key, and the
            // pass then counts as failed.
            SystemParameters.SystemState = stringTypeparameters[ParameterManager.ParamMap.SYS_STATE];
            SystemParameters.CalTimer = stringTypeparameters[ParameterManager.ParamMap.SYS_NULL_TMR];
            SystemParameters.ITHDAdj = systemITHDOffsets;
            SystemParameters.VTHDAdj = systemVTHDOffsets;
            SystemParameters.ContactorMode = contactorMode;
            SystemParameters.ContactorState = contactorState;
            SystemParameters.Serialnumber = serialNumber;
            SystemParameters.ModelType = modelType;
            // One decimal place, e.g. a rated voltage of 480 becomes "480.0"; the integer kVAR sum
            // below is shown the same way.
            SystemParameters.RatedVoltage = string.Format("{0:0.0}", ratedVoltage);
            SystemParameters.RatedFreq = string.Format("{0:0.0}", ratedFreq);
            SystemParameters.RatedHorsePower = string.Format("{0:0.0}", _controller.Filter.ratedPower);
            SystemParameters.RatedkVAR = string.Format("{0:0.0}", ratedReactivePower);
            SystemParameters.RatedCurrent = string.Format("{0:0.0}", ratedCurrent);
            SystemParameters.TuneThermalSwitch = tuneThermalSwitchStatusResult.ToString();
            SystemParameters.LineThermalSwitch = lineThermalSwitchStatusResult.ToString();
            SystemParameters.HighTHVD = highTHVD.ToString();
            SystemParameters.CtsEnabled = CTsEnabled.ToString();
            SystemParameters.CtRatios = string.Format("{0:0}", CTRatios);
            SystemParameters.CustomSheet = _controller.Filter.customParameterSheet;
            SystemParameters.CalibrationlogPath = Path.Combine(SystemParameters.CalibrationBasePath, subFolderFilePath);
            // The name joins serial number, sales order after "SO", parameter file name after "PN"
            // and the timestamp with its .csv extension.
            SystemParameters.CalibrationlogFileName = $"{SystemParameters.Serialnumber} SO {SystemParameters.SalesOrder} PN {SystemParameters.FileParameterName} {calibratonLogFileName}";
            SystemParameters.VlineAB = "A: " + PCLogic.getFormattedValue(_controller.data.ParamTable[ParameterManager.ParamMap.V_LINE_AB_RMS].Value, DataCategory.VOLTAGE);
            SystemParameters.VlineBC = "B: " + PCLogic.getFormattedValue(_controller.data.ParamTable[ParameterManager.ParamMap.V_LINE_BC_RMS].Value, DataCategory.VOLTAGE);
            SystemParameters.VlineCA = "C: " + PCLogic.getFormattedValue(_controller.data.ParamTable[ParameterManager.ParamMap.V_LINE_CA_RMS].Value, DataCategory.VOLTAGE);
            SystemParameters.ILineA = "A: " + PCLogic.getFormattedValue(_controller.data.ParamTable[ParameterManager.ParamMap.I_LINE_A_RMS].Value, DataCategory.CURRENT);
            SystemParameters.ILineB = "B: " + PCLogic.getFormattedValue(_controller.data.ParamTable[ParameterManager.ParamMap.I_LINE_B_RMS].Value, DataCategory.CURRENT);
            SystemParameters.ILineC = "C: " + PCLogic.getFormattedValue(_controller.data.ParamTable[ParameterManager.ParamMap.I_LINE_C_RMS].Value, DataCategory.CURRENT);
            SystemParameters.ITuneA =   "A: " + PCLogic.getFormattedValue(_controller.data.ParamTable[ParameterManager.ParamMap.I_TUNE_A_RMS].Value, DataCategory.CURRENT);
            SystemParameters.ITuneB =   "B: " + PCLogic.getFormattedValue(_controller.data.ParamTable[ParameterManager.ParamMap.I_TUNE_B_RMS].Value, DataCategory.CURRENT);
            SystemParameters.ITuneC =   "C: " + PCLogic.getFormattedValue(_controller.data.ParamTable[ParameterManager.ParamMap.I_TUNE_C_RMS].Value, DataCategory.CURRENT);
            SystemParameters.ILoadA =   "A: " + PCLogic.getFormattedValue(_controller.data.ParamTable[ParameterManager.ParamMap.I_LOAD_A_RMS].Value, DataCategory.CURRENT);
            SystemParameters.ILoadB =   "B: " + PCLogic.getFormattedValue(_controller.data.ParamTable[ParameterManager.ParamMap.I_LOAD_B_RMS].Value, DataCategory.CURRENT);
            SystemParameters.ILoadC =   "C: " + PCLogic.getFormattedValue(_controller.data.ParamTable[ParameterManager.ParamMap.I_LOAD_C_RMS].Value, DataCategory.CURRENT);
            await Task.Delay(500, token);
        }
        private async Task RefreshMagCalParametersTableAsync(CancellationToken cancellationToken)
        {
           // The three ID lists are read in turn into their paired value lists before the status
           // bits are decoded.
           await UpdateParameterValuesAsync(_controller.magCalScalarParameterIDList, _controller.magCalScalarValueList, cancellationToken);
           await UpdateParameterValuesAsync(_controller.magCalRefParameterIDList, _controller.magCalRefValueList, cancellationToken);
           await UpdateParameterValuesAsync(_controller.magCalMeasuredParameterIDList, _controller.magCalMeasuredValueList, cancellationToken);
           int systemMagCalStatus = _controller.data.ParamTable[ParameterManager.ParamMap.SYS_MAG_CAL_STATUS].Value;
           for (int i = 0; i < _controller.magCalCompletedList.Count; i++)
           {
                // Bit i of the status marks entry i complete; for example status 5 (binary 101)
                // sets entries 0 and 2 true and entry 1 false. Bits beyond the list's length are
                // ignored.
                _controller.magCalCompletedList[i] = (systemMagCalStatus & (1 << i)) != 0;
           }
           MagCalDataUpdated?.Invoke(this, EventArgs.Empty); // Notify UI to refresh
        }
        private async Task UpdateParameterValuesAsync(List<string> paramIDs, List<int> valueList, CancellationToken cancellationToken)
        {
            // The lists are paired by index, so valueList must be at least as long as paramIDs or
            // the assignment throws ArgumentOutOfRangeException.
            for (int i = 0; i < paramIDs.Count; i++)
            {
                string paramID = paramIDs[i];
                valueList[i] = _controller.data.ParamTable[paramID].Value;
                // Each parameter adds 10 ms, so a refresh of n parameters takes at least n times
                // 10 ms; the delay also lets cancellation stop the refresh mid-list.
                await Task.Delay(10, cancellationToken); // Delay between parameters
            }
        }
    }
}  
