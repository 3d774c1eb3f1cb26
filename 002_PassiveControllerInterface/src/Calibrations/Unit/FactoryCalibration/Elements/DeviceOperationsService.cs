/*
 * Wraps the fixture controller's calls to the unit's board with logging, and turns exceptions into
 * false, "FAILED" or result objects so a calibration sequence can branch on plain values. The
 * methods cover a board reset with a check that the serial number survived, fault capture,
 * contactor switching, the calibration command and its wait, and writes of serial, test and filter
 * parameters. They also cover the metering recheck and a device status snapshot; the order of
 * these steps is left to the caller. The polling service is shared with the rest of the fixture,
 * so a reset stops it first and starts it again before waiting for communication to return.
 * Reference readings come from the controller's parameter table.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PassiveControllerEntities;
using ParameterManager;

namespace PassiveControllerInterface.Calibrations.Unit.FactoryCalibration.Elements
{
    /// <summary>
    /// Service responsible for all hardware device operations in factory calibration.
    /// </summary>
    public class DeviceOperationsService
    {
        private readonly FixtureCalibrationController controller;
        /// <summary>
        /// Stopped before a board reset and started again before the online wait.
        /// </summary>
        private readonly PollingService pollingService;
        private readonly Action<string, LogLevel> logAction;

        #region Constructor

        /// <summary>
        /// All three dependencies are required; a null argument throws here rather than at first
        /// use.
        /// </summary>
        public DeviceOperationsService(FixtureCalibrationController controller, PollingService pollingService, Action<string, LogLevel> logAction)
        {
            this.controller = controller ?? throw new ArgumentNullException(nameof(controller));
            this.pollingService = pollingService ?? throw new ArgumentNullException(nameof(pollingService));
            this.logAction = logAction ?? throw new ArgumentNullException(nameof(logAction));
        }

        #endregion

        #region Device Reset and Serial Management

        /// <summary>
        /// Performs device reset and verifies serial number persistence.
        /// </summary>
        /// <param name="previousSerial">Expected serial number after reset</param>
        /// <param name="resetDelayMs">Delay between reset operations</param>
        /// <returns>True if reset successful and serial number matches</returns>
        public async Task<bool> ResetAndVerifySerialAsync(string previousSerial, int resetDelayMs = 5000)
        {
            // Returns false at once when communication is down, before polling is touched, so a
            // reset is only tried on a board that is answering.
            if (controller == null || !controller.data.IsCommActive())
            {
                return false;
            }

            bool pollingStopped = false;
            try
            {
                // Stop polling before reset
                logAction("Stopping polling service for device reset", LogLevel.Info);
                // Polling is stopped before the delay and the reset command.
                await pollingService.StopPollingAsync();
                pollingStopped = true;

                // Delay before reset
                await Task.Delay(resetDelayMs);

                logAction("Resetting PQConnect board", LogLevel.Info);
                // With the default 5000 ms, the method waits 5 s before the reset and 2.5 s
                // between the two factory access calls, so about 7.5 s pass before polling
                // restarts, plus the time the calls themselves take.
                controller.ResetBoard();

                // Keep factory access during reset
                await controller.KeepFactoryAccessLevel();
                await Task.Delay(resetDelayMs / 2);
                // The factory access level is asserted again after half the delay. Integer
                // division rounds an odd delay down, so 5001 gives 2500 ms.
                await controller.KeepFactoryAccessLevel();

                // Restart polling
                logAction("Restarting polling service", LogLevel.Info);
                // Polling is restarted before the online wait, which only reads the controller's
                // communication flag.
                await pollingService.StartPollingAsync();
                pollingStopped = false;

                // Wait for device to come back online
                if (!await WaitForDeviceOnline(maxRetries: 10, retryDelayMs: 500))
                {
                    logAction("Device failed to come back online after reset", LogLevel.Error);
                    return false;
                }

                // Verify serial number persisted
                string currentSerial = ReadCurrentSerialNumber();
                // The comparison is between formatted strings, so previousSerial must be in the
                // format that SerialNumber.GetSerialNumberString produces to match.
                bool serialMatches = currentSerial == previousSerial;

                logAction($"Serial verification: Expected={previousSerial}, Current={currentSerial}, Match={serialMatches}",
                         serialMatches ? LogLevel.Info : LogLevel.Warning);

                // false covers a mismatch, an offline board and an exception alike; the log lines
                // tell them apart.
                return serialMatches;
            }
            catch (Exception ex)
            {
                // An exception at any step is logged and reported as a failed reset.
                logAction($"Device reset failed: {ex.Message}", LogLevel.Error);
                if (pollingStopped)
                {
                    try
                    {
                        await pollingService.StartPollingAsync();
                    }
                    catch (Exception restartEx)
                    {
                        logAction($"Failed to restart polling service: {restartEx.Message}", LogLevel.Error);
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Performs fault test by monitoring system for faults.
        /// </summary>
        /// <param name="TaskDelayMs">Monitoring period in milliseconds</param>
        /// <returns>Test result string</returns>
        public async Task<string> RunFaultTest(int TaskDelayMs = 30000)
        {
            // Returns one of three kinds of string: "FAILED" when communication is down or a call
            // throws, "STATUS_OK" when no fault is active, and otherwise the fault titles.
            if (controller == null || !controller.data.IsCommActive())
            {
                return "FAILED";
            }

            try
            {
                logAction($"Idling for {TaskDelayMs / 1000.0} seconds and capturing faults",
                         LogLevel.Info);
                // The whole monitoring period is a single wait. Faults are read once at its end
                // from the error code, not sampled during it.
                await Task.Delay(TaskDelayMs);

                logAction("Capturing Fault Codes", LogLevel.Info);

                // Get active faults
                var errorCode = controller.logic.getErrorCode();
                int errorCount = 0;
                List<string> errorDescriptions = new List<string>();

                // Filter faults are listed before line faults, each in the order FaultManager
                // returns them. Both lists come from the one error code read above.
                foreach (var fault in FaultManager.getActiveFilterFaults(errorCode))
                {
                    errorDescriptions.Add(fault.title);
                    errorCount++;
                }

                foreach (var fault in FaultManager.getActiveLineFaults(errorCode))
                {
                    errorDescriptions.Add(fault.title);
                    errorCount++;
                }

                // errorCount always equals the number of collected titles, so this tests for an
                // empty list.
                if (errorCount < 1)
                {
                    return "STATUS_OK";
                }

                // Titles are joined with a comma and no space, so two active faults titled X and Y
                // give "X,Y".
                return String.Join(",", errorDescriptions);
            }
            catch (Exception ex)
            {
                logAction($"Device Fault Test failed: {ex.Message}", LogLevel.Error);
                return "FAILED";
            }
        }

        #endregion

        #region Contactor Control

        /// <summary>
        /// Sets contactor control mode with operation message.
        /// </summary>
        /// <param name="mode">Desired system control mode</param>
        /// <param name="operation">Operation description for logging</param>
        public void SetContactor(SystemControlModes mode, string operation = null)
        {
            // A null operation falls back to a message built from the enum name, for example "Set
            // Contactor Control Mode to ForceClose".
            var operationMessage = operation ?? $"Set Contactor Control Mode to {mode}";
            logAction(operationMessage, LogLevel.Info);
            // The message is logged before the mode is sent, so the log shows the attempt even if
            // the controller call throws.
            controller.SetContactor(mode);
        }

        /// <summary>
        /// Closes the contactor for metering operations.
        /// </summary>
        public void CloseContactor()
        {
            // Passes its own wording, so the log reads "Force Close" with a space instead of the
            // enum name.
            SetContactor(SystemControlModes.ForceClose, "Set Contactor Control Mode to Force Close");
        }

        /// <summary>
        /// Opens the contactor.
        /// </summary>
        public void OpenContactor()
        {
            SetContactor(SystemControlModes.ForceOpen, "Set Contactor Control Mode to Force Open");
        }

        #endregion

        #region PQConnect Operations

        /// <summary>
        /// Checks PQConnect setup for Factory Calibration compatibility.
        /// </summary>
        /// <returns>True if PQConnect setup is compatible</returns>
        public async Task<bool> CheckPQConnectCompatibilityAsync()
        {
            logAction("Checking PQConnect Setup for Factory Calibration compatibility.", LogLevel.Info);

            // The check result is logged and returned unchanged; exceptions are not caught here.
            bool isCompatible = await controller.RunPQconnectCheckAsync();
            logAction($"PQConnect compatibility check result: {isCompatible}", LogLevel.Info);

            return isCompatible;
        }

        /// <summary>
        /// Sends a calibration command to the PQConnect board.
        /// </summary>
        public void SendCalibrationCommand()
        {
            logAction("Unit Calibration command sent.", LogLevel.Info);
            // Writes 1 to the board's calibration flag. RunCalibrationAsync calls this twice in a
            // row.
            controller.SetSystemMagCallibration(1);
        }

        /// <summary>
        /// Clears a calibration command on the PQConnect board.
        /// </summary>
        public void ClearCalibrationCommand()
        {
            // The flag is written back to 0 only when it reads as set and the calibration timer is
            // above zero. In every other case nothing is written, but the cleared message is still
            // logged.
            if (controller.GetSystemMagCallibration() && controller.GetCalibrationTimer() > 0)
            {
                controller.SetSystemMagCallibration(0);
            }
            logAction("Unit Calibration command cleared.", LogLevel.Info);
        }

        /// <summary>
        /// Writes serial number to PQConnect board.
        /// </summary>
        /// <param name="jobNumber">Job number</param>
        /// <param name="unitNumber">Unit number</param>
        /// <returns>True if serial number written successfully</returns>
        public async Task<bool> WriteSerialNumberAsync(uint jobNumber, uint unitNumber)
        {
            try
            {
                // The controller's own success flag is returned, and an exception becomes false.
                bool result = await controller.WriteSerialNumberAsync(jobNumber, unitNumber);
                logAction($"Serial Number : {jobNumber} - {unitNumber} written to PQConnect", LogLevel.Info);
                return result;
            }
            catch (Exception ex)
            {
                logAction($"Failed to write serial number: {ex.Message}", LogLevel.Error);
                return false;
            }
        }

        /// <summary>
        /// Erases previous calibration data from EEPROM.
        /// </summary>
        /// <returns>True if erasure successful</returns>
        public async Task<bool> ErasePreviousCalibrationDataAsync()
        {
            try
            {
                logAction("Erasing Previous Calibration Data...", LogLevel.Info);
                // The controller's result decides which message is logged and is returned as is.
                bool result = await controller.EraseUnitCalibrationEeprom();

                if (result)
                {
                    logAction("Previous calibration data erased successfully", LogLevel.Info);
                }
                else
                {
                    logAction("Failed to erase previous calibration data", LogLevel.Error);
                }

                return result;
            }
            catch (Exception ex)
            {
                logAction($"Error during calibration data erasure: {ex.Message}", LogLevel.Error);
                return false;
            }
        }

        /// <summary>
        /// Performs post-calibration adjustments.
        /// </summary>
        /// <returns>True if adjustments successful</returns>
        public async Task<bool> PostCalibrationAdjustmentsAsync()
        {
            try
            {
                logAction("Starting Post Calibration Adjustments", LogLevel.Info);

                // There is no await in this method, so SetAdjustments runs on the calling thread
                // and the returned task is already complete.
                bool result = controller.SetAdjustments();
                if (result)
                {
                    // The VTHD offsets are logged only after the adjustments succeed.
                    logAction("VTHD offset: " + controller.GetVoltageTHDOffsets(), LogLevel.Info);
                    logAction("Post calibration adjustments completed successfully", LogLevel.Info);
                }
                else
                {
                    logAction("Post calibration adjustments failed", LogLevel.Error);
                }

                return result;
            }
            catch (Exception ex)
            {
                logAction($"Error during post calibration adjustments: {ex.Message}", LogLevel.Error);
                return false;
            }
        }

        #endregion

        #region Calibration Operations

        /// <summary>
        /// Sends calibration command and monitors calibration process.
        /// </summary>
        /// <param name="timeout">Calibration timeout</param>
        /// <returns>Calibration result</returns>
        public async Task<CalibrationResult> RunCalibrationAsync(TimeSpan timeout)
        {
            try
            {
                // The calibration command is sent two times back to back, before any state wait.
                SendCalibrationCommand();
                SendCalibrationCommand();

                // Wait for valid state
                if (!await controller.WaitForValidSystemStateAsync(TimeSpan.FromMinutes(2)))
                {
                    // If a valid state is not reached within two minutes, the run ends here with a
                    // fixed message.
                    return new CalibrationResult
                    {
                        Success = false,
                        ErrorMessage = "Cannot start calibration - invalid system state"
                    };
                }

                // Wait for calibration to start
                await controller.HasCalibrationStarted(TimeSpan.FromMinutes(5));

                // Only this wait decides Success. The timeout passed in covers just this last
                // wait, which comes after the two-minute state wait and the five-minute start
                // wait.
                bool calibrationComplete = await controller.IsUnitCalibrated(timeout);

                return new CalibrationResult
                {
                    Success = calibrationComplete,
                    ErrorMessage = calibrationComplete ? null : "Calibration process timed out or failed"
                };
            }
            catch (Exception ex)
            {
                // Exceptions are returned as a failed result carrying the exception text, not
                // logged here.
                return new CalibrationResult
                {
                    Success = false,
                    ErrorMessage = ex.Message
                };
            }
        }

        #endregion

        #region Filter Parameter Operations

        /// <summary>
        /// Writes filter parameters to PQConnect board.
        /// </summary>
        /// <returns>True if parameters written successfully</returns>
        public async Task<bool> WriteFilterParametersAsync()
        {
            try
            {
                // Rated parameters are written and awaited before the RMS gains are updated. True
                // means neither call threw, since neither result is checked.
                await controller.WriteRatedFilterParams();
                controller.UpdateRMSGains();
                logAction("Writing voltage & Line rms gains to the PQConnect board", LogLevel.Info);
                return true;
            }
            catch (Exception ex)
            {
                logAction($"Failed to write filter parameters: {ex.Message}", LogLevel.Error);
                return false;
            }
        }

        /// <summary>
        /// Writes complete filter data to PQConnect board.
        /// </summary>
        /// <returns>True if data written successfully</returns>
        public async Task<bool> WriteDataToPQConnectBoardAsync()
        {
            try
            {
                // The controller's success flag picks the log message and is returned.
                bool success = await controller.WriteDataToPQconnectBoardAsync();

                if (success)
                {
                    logAction("Filter data written successfully", LogLevel.Info);
                }
                else
                {
                    logAction("Writing Parameters Failed take a screenshot and send it over to Engineering", LogLevel.Error);
                }

                return success;
            }
            catch (Exception ex)
            {
                logAction($"Error writing data to PQConnect board: {ex.Message}", LogLevel.Error);
                return false;
            }
        }

        /// <summary>
        /// Saves parameters to board's internal storage.
        /// </summary>
        /// <returns>True if save operation successful</returns>
        public async Task<bool> SaveParametersAsync()
        {
            try
            {
                logAction("Saving Settings", LogLevel.Info);
                // Runs the save on a thread pool thread and returns its result. An exception from
                // it surfaces through the await into the catch.
                return await Task.Run(() => controller.logic.SaveParameters());
            }
            catch (Exception ex)
            {
                logAction($"Failed to save parameters: {ex.Message}", LogLevel.Error);
                return false;
            }
        }

        #endregion

        #region Test Parameter Operations

        /// <summary>
        /// Writes test voltage and frequency parameters.
        /// </summary>
        /// <param name="voltage">Test voltage in volts</param>
        /// <param name="frequency">Test frequency in Hz</param>
        public void WriteTestParameters(double voltage, double frequency)
        {
            try
            {
                // Casting to uint drops the fractional part, so 479.9 V is written as 479 and
                // 59.94 Hz as 59, while the log still shows the original doubles.
                controller.WriteTestParameters((uint)voltage, (uint)frequency);
                logAction($"Test Voltage : {voltage} V     Test Frequency :  {frequency} Hz.", LogLevel.Info);
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, and the method returns normally.
                logAction($"Failed to write test parameters: {ex.Message}", LogLevel.Error);
            }
        }

        #endregion

        #region Metering Validation

        /// <summary>
        /// Validates metering readings against reference values.
        /// </summary>
        /// <param name="vLineAB">Voltage Line AB</param>
        /// <param name="vLineBC">Voltage Line BC</param>
        /// <param name="vLineCA">Voltage Line CA</param>
        /// <param name="iLineA">Current Line A</param>
        /// <param name="iLineB">Current Line B</param>
        /// <param name="iLineC">Current Line C</param>
        /// <returns>Validation result</returns>
        public MeteringValidationResult ValidateMetering(double vLineAB, double vLineBC, double vLineCA,
            double iLineA, double iLineB, double iLineC)
        {
            try
            {
                bool preFlagSet;
                List<string> validationMessages;

                // The controller decides pass or fail, and also reports a pre flag, exposed below
                // as PhantomCurrentDetected, plus messages to log.
                bool passed = controller.MeteringRecheckValidation(
                    vLineAB, vLineBC, vLineCA, iLineA, iLineB, iLineC,
                    out preFlagSet, out validationMessages);

                // Log validation messages
                foreach (var message in validationMessages)
                {
                    // Null messages are logged as empty lines.
                    logAction(message ?? "", LogLevel.Info);
                }

                // Reference values are read from the parameter table after the check, so they show
                // the readings as of this call.
                return new MeteringValidationResult
                {
                    ValidationPassed = passed,
                    PhantomCurrentDetected = preFlagSet,
                    ReferenceVoltages = GetReferenceVoltages(),
                    ReferenceCurrents = GetReferenceCurrents()
                };
            }
            catch (Exception ex)
            {
                logAction($"Metering validation error: {ex.Message}", LogLevel.Error);
                // On an exception the reference tuples stay at their default of zeros, and
                // PhantomCurrentDetected stays false.
                return new MeteringValidationResult
                {
                    ValidationPassed = false,
                    ErrorMessage = ex.Message
                };
            }
        }

        #endregion

        #region Device Status

        /// <summary>
        /// Gets current device status information.
        /// </summary>
        /// <returns>Device status information</returns>
        public DeviceStatus GetDeviceStatus()
        {
            // Each value is a separate controller call made at this moment; nothing is cached.
            return new DeviceStatus
            {
                IsOnline = controller.data.IsCommActive(),
                ContactorStatus = controller.GetContactorStatus(),
                ContactorMode = controller.GetContactor(),
                PQConnectRevision = controller.GetPQconnectRev(),
                IsEthernetModuleAvailable = controller.IsEthernetModuleAvailable()
            };
        }

        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Waits for device to come back online after reset.
        /// </summary>
        private async Task<bool> WaitForDeviceOnline(int maxRetries, int retryDelayMs)
        {
            // Checks the flag before each wait and once more after the loop. With 10 retries of
            // 500 ms it waits about 5 s at most, and returns true as soon as communication is
            // active, including on the final check.
            int retries = 0;
            while (!controller.data.IsCommActive() && retries < maxRetries)
            {
                await Task.Delay(retryDelayMs);
                retries++;
            }

            return controller.data.IsCommActive();
        }

        /// <summary>
        /// Reads current serial number from device.
        /// </summary>
        private string ReadCurrentSerialNumber()
        {
            // Decodes the job and unit numbers from the controller's data, then formats them into
            // the string that ResetAndVerifySerialAsync compares.
            PassiveControllerLogic.SerialNumber.ReadSerialNumberFromData(controller.data,
                out uint jobNumber, out uint unitNumber);
            return PassiveControllerLogic.SerialNumber.GetSerialNumberString(jobNumber, unitNumber);
        }

        /// <summary>
        /// Gets reference voltage values from device.
        /// </summary>
        private (double A, double B, double C) GetReferenceVoltages()
        {
            // Each raw RMS value is divided by the voltage scale factor; for example, a raw 4800
            // with a factor of 10 gives 480.0 V. The tuple names A, B and C hold the line pairs
            // AB, BC and CA.
            var paramTable = controller.data.ParamTable;
            return (
                (double)paramTable[ParamMap.V_LINE_AB_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.Voltage),
                (double)paramTable[ParamMap.V_LINE_BC_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.Voltage),
                (double)paramTable[ParamMap.V_LINE_CA_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.Voltage)
            );
        }

        /// <summary>
        /// Gets reference current values from device.
        /// </summary>
        private (double A, double B, double C) GetReferenceCurrents()
        {
            // Each raw RMS line current is divided by the current scale factor; for example, a raw
            // 125 with a factor of 10 gives 12.5 A.
            var paramTable = controller.data.ParamTable;
            return (
                (double)paramTable[ParamMap.I_LINE_A_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.Current),
                (double)paramTable[ParamMap.I_LINE_B_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.Current),
                (double)paramTable[ParamMap.I_LINE_C_RMS].Value / (double)DataScale.GetScaleFactor(DataCategory.Current)
            );
        }

        #endregion
    }

    #region Result Classes

    /// <summary>
    /// Result of calibration operation.
    /// </summary>
    public class CalibrationResult
    {
        /// <summary>
        /// ErrorMessage is null when Success is true.
        /// </summary>
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Result of metering validation.
    /// </summary>
    public class MeteringValidationResult
    {
        /// <summary>
        /// PhantomCurrentDetected carries the controller's pre flag. The reference tuples are zero
        /// when validation threw.
        /// </summary>
        public bool ValidationPassed { get; set; }
        public bool PhantomCurrentDetected { get; set; }
        public (double A, double B, double C) ReferenceVoltages { get; set; }
        public (double A, double B, double C) ReferenceCurrents { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Device status information.
    /// </summary>
    public class DeviceStatus
    {
        /// <summary>
        /// Filled by GetDeviceStatus from live controller calls.
        /// </summary>
        public bool IsOnline { get; set; }
        public string ContactorStatus { get; set; }
        public SystemControlModes ContactorMode { get; set; }
        public SoftwareRevHierarchy PQConnectRevision { get; set; }
        public bool IsEthernetModuleAvailable { get; set; }
    }

    #endregion
}
