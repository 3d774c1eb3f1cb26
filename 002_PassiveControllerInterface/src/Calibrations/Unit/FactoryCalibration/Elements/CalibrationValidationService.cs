/*
 * Checks what an operator enters before a unit is written and calibrated, and reports each outcome
 * as a small result object rather than a thrown exception. ValidateWriteRegisterAsync chains three
 * checks: the sales order range check, the job and unit number parse and range check, and the web
 * service job lookup. It stops at the first failure and carries the parsed numbers forward. The
 * sales order check also writes the accepted or default order into the shared SystemParameters, so
 * it changes state even when it fails. The model and filter checks load and clear the controller's
 * filter data, and the measurement checks parse three-phase text into doubles and log them.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using PassiveControllerEntities;
using PassiveControllerInterface.Calibrations.Unit.Elements;

namespace PassiveControllerInterface.Calibrations.Unit.FactoryCalibration.Elements
{
    /// <summary>
    /// Service responsible for all validation operations in factory calibration.
    /// </summary>
    public class CalibrationValidationService
    {
        /// <summary>
        /// Used only by the model and filter checks. The two-argument constructor leaves it null,
        /// so those checks need an instance built with the three-argument constructor.
        /// </summary>
        private readonly FixtureCalibrationController controller;
        private readonly SystemParameters systemParameters;
        /// <summary>
        /// Every log line from this service goes through this callback. Failures are also returned
        /// in the result objects, so callers can rely on either.
        /// </summary>
        private readonly Action<string, LogLevel> logAction;
        /// <summary>
        /// Written into SystemParameters.SalesOrder whenever the sales order text fails its check,
        /// so the stored order is never left at a rejected value.
        /// </summary>
        private const string DEFAULT_SALES_ORDER = "0000000";

        #region Constructor

        /// <summary>
        /// Builds a service for the sales order, serial number, web service and measurement checks;
        /// the controller stays null here.
        /// </summary>
        public CalibrationValidationService(SystemParameters systemParameters, Action<string, LogLevel> logAction)
        {
            this.systemParameters = systemParameters ?? throw new ArgumentNullException(nameof(systemParameters));
            this.logAction = logAction ?? throw new ArgumentNullException(nameof(logAction));
        }

        /// <summary>
        /// All three arguments are required, which makes the model and filter checks usable.
        /// </summary>
        public CalibrationValidationService(FixtureCalibrationController controller, SystemParameters systemParameters, Action<string, LogLevel> logAction)
        {
            this.controller = controller ?? throw new ArgumentNullException(nameof(controller));
            this.systemParameters = systemParameters ?? throw new ArgumentNullException(nameof(systemParameters));
            this.logAction = logAction ?? throw new ArgumentNullException(nameof(logAction));
        }

        #endregion

        #region Employee and Job Number Validation

        /// <summary>
        /// Validates employee ID through the factory web service.
        /// </summary>
        /// <param name="testerInitials">The tester's initials to validate</param>
        /// <returns>Validation result with success status and service information</returns>
        public async Task<EmployeeValidationResult> ValidateEmployeeIdAsync(string testerInitials)
        {
            // Any exception from the web call, including one from reading the service log, is
            // logged and turned into an invalid result with the exception text, so callers never
            // see it thrown.
            try
            {
                logAction("Validating Employee ID Information...", LogLevel.Info);

                // Task.Run with an async lambda unwraps the inner task, so the awaited value is
                // the lookup's own tuple of validity and service object, and the lookup starts on
                // a thread pool thread.
                var (isValid, service) = await Task.Run(() =>
                {
                    return EVDARIAWebPageLauncher.OpenTestPageAsync(testerInitials);
                });

                var result = new EmployeeValidationResult
                {
                    IsValid = isValid,
                    Service = service
                };

                if (isValid)
                {
                    // The first entry of the service's log is read only on success. A valid result
                    // whose log is empty would throw here and end in the catch as an invalid
                    // result.
                    logAction(service.logInformation[0].ToString(), LogLevel.Info);
                    logAction("Tester ID: " + testerInitials, LogLevel.Info);
                }

                return result;
            }
            catch (Exception ex)
            {
                logAction("Employee ID validation error: " + ex.Message, LogLevel.Error);
                return new EmployeeValidationResult
                {
                    IsValid = false,
                    ErrorMessage = ex.Message
                };
            }
        }

        /// <summary>
        /// Validates write register data before dialog submission.
        /// </summary>
        /// <param name="salesOrderText">Sales order text from UI</param>
        /// <param name="jobNumberText">Job number text from UI</param>
        /// <param name="unitNumberText">Unit number text from UI</param>
        /// <param name="testerInitials">Tester initials from UI</param>
        /// <returns>Validation result with all validated values</returns>
        public async Task<WriteRegisterValidationResult> ValidateWriteRegisterAsync(string salesOrderText, string jobNumberText, string unitNumberText, string testerInitials)
        {
            // Validate sales order
            var salesOrderResult = ValidateSalesOrder(salesOrderText);
            // The sales order is checked first. A bad order ends the chain before any serial
            // parsing or web call, and the result carries only the message id.
            if (!salesOrderResult.IsValid)
            {
                return new WriteRegisterValidationResult
                {
                    IsValid = false,
                    ErrorMessageId = salesOrderResult.ErrorMessageId
                };
            }

            // Validate serial numbers
            var serialResult = ValidateSerialNumbers(jobNumberText, unitNumberText);
            // On a parse or range failure the serial result leaves its job and unit numbers at
            // zero, so zeros are what get copied here.
            if (!serialResult.IsValid)
            {
                return new WriteRegisterValidationResult
                {
                    IsValid = false,
                    JobNumber = serialResult.JobNumber,
                    UnitNumber = serialResult.UnitNumber,
                    ErrorMessageId = serialResult.ErrorMessageId
                };
            }

            // Validate job number with web service
            var jobResult = await ValidateJobNumberWithWebServiceAsync(testerInitials, jobNumberText);
            // When the lookup threw, Service is null and the null-conditional leaves
            // ErrorMessageId null, so callers must test IsValid rather than the message id.
            if (!jobResult.IsValid)
            {
                return new WriteRegisterValidationResult
                {
                    IsValid = false,
                    JobNumber = serialResult.JobNumber,
                    UnitNumber = serialResult.UnitNumber,
                    ErrorMessageId = jobResult.Service?.messageId,
                    Service = jobResult.Service
                };
            }

            // All three checks passed. The job and unit numbers parsed by the serial check are
            // handed back for writing to the board.
            return new WriteRegisterValidationResult
            {
                IsValid = true,
                JobNumber = serialResult.JobNumber,
                UnitNumber = serialResult.UnitNumber,
                Service = jobResult.Service,
                ErrorMessageId = jobResult.ErrorMessageId
            };
        }

        /// <summary>
        /// Validates sales order number range.
        /// </summary>
        /// <param name="salesOrderText">Sales order text to validate</param>
        /// <returns>Validation result</returns>
        public ValidationResult ValidateSalesOrder(string salesOrderText)
        {
            const int minInclusive = 100000;
            const int maxInclusive = 999999;

            // Text that is empty, non-numeric, negative or too large for uint fails the parse and
            // is treated like an out-of-range order. Example: "123456" parses and lies within
            // the two inclusive bounds, so it is accepted; "42" parses but is below the lower bound,
            // so it is rejected.
            if (!uint.TryParse(salesOrderText, out var salesOrder) || salesOrder < minInclusive || salesOrder > maxInclusive)
            {
                logAction($"Sales order number - {salesOrder} is outside of allowable range " + $"[{minInclusive}, {maxInclusive}]", LogLevel.Warning);
                // Replaces any earlier accepted order, so later steps see the default instead of a
                // stale value.
                systemParameters.SalesOrder = DEFAULT_SALES_ORDER;

                return new ValidationResult
                {
                    IsValid = false,
                    ErrorMessageId = "SaleOrderOutOfRange"
                };
            }

            logAction($"Sales order number - {salesOrder}", LogLevel.Info);
            // Stores the original text rather than the parsed number, so leading zeros or
            // surrounding whitespace that uint.TryParse accepted are kept as typed.
            systemParameters.SalesOrder = salesOrderText;

            // Value holds the parsed order boxed as a uint.
            return new ValidationResult
            {
                IsValid = true,
                Value = salesOrder
            };
        }

        /// <summary>
        /// Validates job number and unit number parse and range.
        /// </summary>
        /// <param name="jobNumberText">Job number text to validate</param>
        /// <param name="unitNumberText">Unit number text to validate</param>
        /// <returns>Validation result with parsed values</returns>
        public SerialNumberValidationResult ValidateSerialNumbers(string jobNumberText, string unitNumberText)
        {
            // Both texts are parsed before either is judged, so one combined outcome can be chosen
            // below.
            var p1 = uint.TryParse(jobNumberText, out var jobNumber);
            var p2 = uint.TryParse(unitNumberText, out var unitNumber);

            // The range rules belong to SerialNumber, and both numbers must pass them for success.
            if (p1 && p2 && PassiveControllerLogic.SerialNumber.JobNumberIsOK(jobNumber) && PassiveControllerLogic.SerialNumber.LineNumberIsOK(unitNumber))
            {
                return new SerialNumberValidationResult
                {
                    IsValid = true,
                    JobNumber = jobNumber,
                    UnitNumber = unitNumber
                };
            }

            // Parse failures get their own message id and no log line, so the UI can tell a typing
            // error from a number outside the allowed range.
            if (!p1 || !p2)
            {
                return new SerialNumberValidationResult
                {
                    IsValid = false,
                    ErrorMessageId = "SerialNumberParseFailed"
                };
            }

            // Reached only when both texts parsed but at least one number failed its range rule.
            logAction($"Serial numbers out of bounds - Job: {jobNumber}, Unit: {unitNumber}", LogLevel.Warning);
            return new SerialNumberValidationResult
            {
                IsValid = false,
                ErrorMessageId = "SerialNumberNotInRange"
            };
        }

        /// <summary>
        /// Validates job number through the factory web service.
        /// </summary>
        /// <param name="testerInitials">Tester initials</param>
        /// <param name="jobNumberText">Job number text</param>
        /// <returns>Validation result with service data</returns>
        public async Task<JobNumberValidationResult> ValidateJobNumberWithWebServiceAsync(string testerInitials, string jobNumberText)
        {
            // Exceptions from the lookup are logged and returned as an invalid result with no
            // service.
            try
            {
                // This fresh instance is only a starting value. The lookup's out parameter
                // replaces it inside the Task.Run lambda, and because the lambda assigns this
                // captured local, the replacement is visible after the await.
                PQconnectFactoryService service = new PQconnectFactoryService();

                logAction("Validating Serial Number Information...", LogLevel.Info);

                var isValid = await Task.Run(() => EVDARIAWebPageLauncher.CheckIfJobNumberExist(testerInitials, jobNumberText, out service));

                // A rejected job still returns the service object so the caller can read its
                // message id.
                if (!isValid)
                {
                    return new JobNumberValidationResult
                    {
                        IsValid = false,
                        Service = service
                    };
                }

                logAction(service.logInformation[0].ToString(), LogLevel.Info);
                logAction("Job Number: " + jobNumberText, LogLevel.Info);

                return new JobNumberValidationResult
                {
                    IsValid = true,
                    Service = service
                };
            }
            catch (Exception ex)
            {
                logAction("Job number validation error: " + ex.Message, LogLevel.Error);
                return new JobNumberValidationResult
                {
                    IsValid = false,
                    ErrorMessage = ex.Message
                };
            }
        }

        #endregion

        #region Model and Filter Validation

        /// <summary>
        /// Validates model selection and filter data availability.
        /// </summary>
        /// <param name="selectedModel">The selected model to validate</param>
        /// <returns>Validation result with model validation status</returns>
        public ModelValidationResult ValidateModelSelection(string selectedModel)
        {
            // Any exception from parsing or loading the model is logged and returned as an invalid
            // result.
            try
            {
                // A null, empty or whitespace selection is rejected before the controller is
                // touched.
                if (string.IsNullOrWhiteSpace(selectedModel))
                {
                    return new ModelValidationResult
                    {
                        IsValid = false,
                        ErrorMessage = "No model selected"
                    };
                }

                // The model string used for the rating lookup; it differs from the selection only
                // when the name does not parse.
                string effectiveModel = selectedModel;

                // Try to parse the model
                if (!((PassiveControllerLogic.FilterModel)controller.Filter).ParseModel(selectedModel))
                {
                    // For a name that does not parse, a first load with the raw name fills
                    // customParameterSheet on the filter. That sheet name then becomes the model
                    // for the rating lookup below.
                    controller.GetFilterData(selectedModel, true);
                    effectiveModel = controller.Filter.customParameterSheet;
                }

                // Validate rating data exists
                if (!controller.GetFilterData(effectiveModel, true))
                {
                    // The filter data is cleared on failure, so a half-loaded model is not carried
                    // into later steps.
                    logAction(selectedModel + " does not have rating data, contact Engineering", LogLevel.Warning);
                    ((PassiveControllerLogic.FilterModel)controller.Filter).ClearData();
                    return new ModelValidationResult
                    {
                        IsValid = false,
                        ErrorMessage = "Model does not have rating data"
                    };
                }

                logAction(selectedModel + " rated parameters loaded successfully", LogLevel.Info);

                // IsCustomFilter is read after the lookups, so it reflects the model just loaded.
                return new ModelValidationResult
                {
                    IsValid = true,
                    FileParameterName = DetermineFileParameterName(selectedModel),
                    IsCustomFilter = controller.IsCustomFilter
                };
            }
            catch (Exception ex)
            {
                logAction("Model validation error: " + ex.Message, LogLevel.Error);
                return new ModelValidationResult
                {
                    IsValid = false,
                    ErrorMessage = ex.Message
                };
            }
        }

        /// <summary>
        /// Validates filter data completeness.
        /// </summary>
        /// <returns>Validation result</returns>
        public ValidationResult ValidateFilterDataCompleteness()
        {
            // Incomplete data is cleared, as in the model check, so the model has to be loaded
            // again before a retry.
            if (!controller.Filter.IsNonCustomFilterDataComplete())
            {
                ((PassiveControllerLogic.FilterModel)controller.Filter).ClearData();
                return new ValidationResult
                {
                    IsValid = false,
                    ErrorMessageId = "FilterInfoIsMissing"
                };
            }

            return new ValidationResult { IsValid = true };
        }

        /// <summary>
        /// Validates that all mandatory fields have values.
        /// </summary>
        /// <param name="fieldValues">Collection of field values to check</param>
        /// <returns>True if all fields are valid</returns>
        public bool ValidateCalibrationFieldsCompleteness(params string[] fieldValues)
        {
            // Returns true for an empty argument list, because All holds for no items; a null
            // entry counts as missing.
            return fieldValues.All(field => !string.IsNullOrWhiteSpace(field));
        }

        #endregion

        #region Measurement Validation

        /// <summary>
        /// Validates measured voltage and current values are within acceptable ranges.
        /// </summary>
        /// <param name="vLineAText">Voltage Line A text</param>
        /// <param name="vLineBText">Voltage Line B text</param>
        /// <param name="vLineCText">Voltage Line C text</param>
        /// <param name="iLineAText">Current Line A text</param>
        /// <param name="iLineBText">Current Line B text</param>
        /// <param name="iLineCText">Current Line C text</param>
        /// <returns>Validation result with parsed values</returns>
        public MeasurementValidationResult ValidateMeasuredValues(
            string vLineAText, string vLineBText, string vLineCText,
            string iLineAText, string iLineBText, string iLineCText)
        {
            // Parse voltage values
            var voltageValidation = ParseThreePhaseValues(vLineAText, vLineBText, vLineCText);
            // Both sets are parsed and logged even when some text fails. A failed phase shows as
            // 0.0, because TryParse leaves 0 in its out value.
            var currentValidation = ParseThreePhaseValues(iLineAText, iLineBText, iLineCText);

            // Log measured values
            logAction($"Measured VLine: A={voltageValidation.PhaseA:F1} V, B={voltageValidation.PhaseB:F1} V, C={voltageValidation.PhaseC:F1} V", LogLevel.Info);
            logAction($"Measured ILine: A={currentValidation.PhaseA:F1} A, B={currentValidation.PhaseB:F1} A, C={currentValidation.PhaseC:F1} A", LogLevel.Info);

            // The two validity flags are copied out of the PhaseValues, so
            // ValidateMeteringRecheckPreConditions can test them directly.
            return new MeasurementValidationResult
            {
                VoltagesValid = voltageValidation.IsValid,
                CurrentsValid = currentValidation.IsValid,
                Voltages = voltageValidation,
                Currents = currentValidation
            };
        }

        /// <summary>
        /// Validates if metering recheck should proceed based on current status.
        /// </summary>
        /// <param name="mode">Current system control mode</param>
        /// <param name="measurements">Measurement validation result</param>
        /// <returns>True if metering recheck should proceed</returns>
        public bool ValidateMeteringRecheckPreConditions(SystemControlModes mode, MeasurementValidationResult measurements)
        {
            // A null result is rejected with an exception rather than read as invalid
            // measurements.
            if (measurements == null)
                throw new ArgumentNullException(nameof(measurements));

            // Forced open needs only valid voltages. Forced closed needs valid voltages and valid
            // currents. Every other mode returns false.
            switch (mode)
            {
                case SystemControlModes.ForceOpen:
                    return measurements.VoltagesValid; // Only fail if voltages not OK
                case SystemControlModes.ForceClose:
                    return measurements.VoltagesValid && measurements.CurrentsValid; // Fail if voltages or currents not OK
                default:
                    return false;
            }
        }

        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Builds the parameter file name from the selected model. Example: " ABC123456-XY " on a
        /// standard filter trims to "ABC123456-XY" and keeps its first nine characters,
        /// "ABC123456"; a trimmed name shorter than nine characters is returned whole.
        /// </summary>
        private string DetermineFileParameterName(string selectedModel)
        {
            // Custom filters keep the full selection as given, untrimmed.
            if (controller.IsCustomFilter)
            {
                return selectedModel;
            }

            // Return first 9 characters for non-custom filters
            return selectedModel.Trim().Length < 9 ? selectedModel.Trim() : selectedModel.Trim().Substring(0, 9);
        }

        /// <summary>
        /// Parses each phase with double.TryParse under the current culture. IsValid is true only
        /// if all three parse, and any phase that fails is left at 0.
        /// </summary>
        private PhaseValues ParseThreePhaseValues(string phaseAText, string phaseBText, string phaseCText)
        {
            var p1 = double.TryParse(phaseAText, out double phaseA);
            var p2 = double.TryParse(phaseBText, out double phaseB);
            var p3 = double.TryParse(phaseCText, out double phaseC);

            return new PhaseValues
            {
                IsValid = p1 && p2 && p3,
                PhaseA = phaseA,
                PhaseB = phaseB,
                PhaseC = phaseC
            };
        }

        #endregion
    }

    #region Validation Result Classes

    /// <summary>
    /// Base class for validation results.
    /// </summary>
    public class ValidationResult
    {
        /// <summary>
        /// Shared by the sales order and filter checks. ErrorMessageId holds a short identifier
        /// such as SaleOrderOutOfRange, while ErrorMessage holds exception text.
        /// </summary>
        public bool IsValid { get; set; }
        public string ErrorMessageId { get; set; }
        public object Value { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Result of employee ID validation.
    /// </summary>
    public class EmployeeValidationResult
    {
        /// <summary>
        /// Service is null when the web call threw.
        /// </summary>
        public bool IsValid { get; set; }
        public PQconnectFactoryService Service { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Result of write register validation.
    /// </summary>
    public class WriteRegisterValidationResult
    {
        /// <summary>
        /// JobNumber and UnitNumber are zero unless the serial check succeeded.
        /// </summary>
        public bool IsValid { get; set; }
        public string ErrorMessageId { get; set; }
        public uint JobNumber { get; set; }
        public uint UnitNumber { get; set; }
        public PQconnectFactoryService Service { get; set; }
    }

    /// <summary>
    /// Result of serial number validation.
    /// </summary>
    public class SerialNumberValidationResult
    {
        /// <summary>
        /// Both numbers are filled only when IsValid is true.
        /// </summary>
        public bool IsValid { get; set; }
        public string ErrorMessageId { get; set; }
        public uint JobNumber { get; set; }
        public uint UnitNumber { get; set; }
    }

    /// <summary>
    /// Result of job number validation.
    /// </summary>
    public class JobNumberValidationResult
    {
        /// <summary>
        /// Service is set whenever the lookup returned, valid or not; ErrorMessage is set only when
        /// it threw.
        /// </summary>
        public bool IsValid { get; set; }
        public string ErrorMessageId { get; set; }
        public PQconnectFactoryService Service { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Result of model selection validation.
    /// </summary>
    public class ModelValidationResult
    {
        /// <summary>
        /// FileParameterName and IsCustomFilter are filled only on success.
        /// </summary>
        public bool IsValid { get; set; }
        public string FileParameterName { get; set; }
        public bool IsCustomFilter { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Result of measurement validation.
    /// </summary>
    public class MeasurementValidationResult
    {
        /// <summary>
        /// VoltagesValid and CurrentsValid mirror the IsValid flags of Voltages and Currents.
        /// </summary>
        public bool VoltagesValid { get; set; }
        public bool CurrentsValid { get; set; }
        public PhaseValues Voltages { get; set; }
        public PhaseValues Currents { get; set; }
    }

    /// <summary>
    /// Result of individual phase value validation.
    /// </summary>
    public class PhaseValues
    {
        /// <summary>
        /// PhaseA to PhaseC hold 0 for any text that did not parse.
        /// </summary>
        public bool IsValid { get; set; }
        public double PhaseA { get; set; }
        public double PhaseB { get; set; }
        public double PhaseC { get; set; }
    }

    #endregion
}
