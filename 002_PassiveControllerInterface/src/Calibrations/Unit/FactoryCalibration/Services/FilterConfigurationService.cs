/*
 * Applies a filter's part-number-driven options to the shared controller during factory
 * calibration, then reports or checks what was set. ConfigureFilterAsync is the entry point and
 * runs three steps in order. First it writes the rated parameters and hides the CT data. Next it
 * applies standard or custom settings: thermal switches, control mode and auto reset. Last it runs
 * the bill-of-materials lookup and asks the operator whether to enable CT. Settings land in the
 * controller and in DesiredControlMode on the shared SystemParameters, which
 * GetConfigurationSummary and ValidateConfiguration later read back.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using PassiveControllerEntities;
using PassiveControllerInterface;
using PassiveControllerInterface.Calibrations.Unit.Elements;
using PassiveControllerInterface.Calibrations.Unit.FactoryCalibration.Elements;
using PassiveControllerLogic;
using PassiveControllerLogic.Epicor;

namespace PassiveControllerInterface.Calibrations.Unit.FactoryCalibration.Services
{
    /// <summary>
    /// Keeps no state of its own beyond the five injected dependencies; every setting it makes
    /// lands in controller or systemParameters.
    /// </summary>
    public class FilterConfigurationService
    {
        /// <summary>
        /// Source of the filter model, the custom flag and the firmware revision, and target of the
        /// thermal switch, auto reset and CT writes.
        /// </summary>
        private readonly FixtureCalibrationController controller;
        /// <summary>
        /// Its DesiredControlMode is written during configuration and read back by the summary and
        /// the validation.
        /// </summary>
        private readonly SystemParameters systemParameters;
        private readonly DeviceOperationsService deviceOperationsService;
        private readonly Action<string, LogLevel> logAction;
        /// <summary>
        /// Shows a message and returns the operator's answer; only DialogResult.Yes after a
        /// successful lookup enables CT.
        /// </summary>
        private readonly Func<string, DialogResult> showMessageFunc;

        /// <summary>
        /// Every dependency is required, so a null one throws ArgumentNullException here instead of
        /// failing partway through a calibration.
        /// </summary>
        public FilterConfigurationService(
            FixtureCalibrationController controller,
            SystemParameters systemParameters,
            DeviceOperationsService deviceOperationsService,
            Action<string, LogLevel> logAction,
            Func<string, DialogResult> showMessageFunc)
        {
            this.controller = controller ?? throw new ArgumentNullException(nameof(controller));
            this.systemParameters = systemParameters ?? throw new ArgumentNullException(nameof(systemParameters));
            this.deviceOperationsService = deviceOperationsService ?? throw new ArgumentNullException(nameof(deviceOperationsService));
            this.logAction = logAction ?? throw new ArgumentNullException(nameof(logAction));
            this.showMessageFunc = showMessageFunc ?? throw new ArgumentNullException(nameof(showMessageFunc));
        }

        /// <summary>
        /// Keep this order: the rated write hides the CT data, and only the last step may show it
        /// again. On firmware below the CT revision, the CT data stays hidden whatever the lookup
        /// finds.
        /// </summary>
        public async Task ConfigureFilterAsync(string filterPartNumber, Action<bool> hideCTDataAction)
        {
            await WriteRatedFilterParameters(hideCTDataAction);
            ConfigureFilterSpecificSettings(filterPartNumber);
            await ConfigureDualContactorSettings(filterPartNumber, hideCTDataAction);
        }

        /// <summary>
        /// The CT data is hidden only after the awaited device write returns without throwing.
        /// </summary>
        private async Task WriteRatedFilterParameters(Action<bool> hideCTDataAction)
        {
            await deviceOperationsService.WriteFilterParametersAsync();
            hideCTDataAction(true);
        }

        /// <summary>
        /// Custom filters take their control mode from the controller and skip the distortion and
        /// thermal switch checks that standard part numbers get.
        /// </summary>
        private void ConfigureFilterSpecificSettings(string filterPartNumber)
        {
            if (!controller.IsCustomFilter)
            {
                ConfigureStandardFilterSettings(filterPartNumber);
            }
            else
            {
                ConfigureCustomFilterSettings(filterPartNumber);
            }
        }

        private void ConfigureStandardFilterSettings(string filterPartNumber)
        {
            ConfigureHighVoltageDistortion(filterPartNumber);
            ConfigureThermalSwitches(filterPartNumber);
            ConfigureContactorSettings(filterPartNumber);
        }

        /// <summary>
        /// Reads the firmware revision first; below THVD only a notice is logged and the part
        /// number is never examined.
        /// </summary>
        private void ConfigureHighVoltageDistortion(string filterPartNumber)
        {
            SoftwareRevHierarchy rev = controller.GetPQconnectRev();
            if (rev >= SoftwareRevHierarchy.THVD)
            {
                bool isHighVoltageDistortion = controller.IsHighVoltageDistortion(filterPartNumber);
                if (isHighVoltageDistortion)
                {
                    logAction($"{filterPartNumber} has HighTHVD Option was Selected, this option is only available for HGP Filters...", LogLevel.Info);
                }
            }
            else
            {
                logAction("High THVD Option cannot be selected since the PQconnect Firmware revision does not support it", LogLevel.Info);
            }
        }

        /// <summary>
        /// Casting controller.Filter to FilterModel throws InvalidCastException for any other type.
        /// Shield-type filters always get thermal switches, guard-type filters get them only when
        /// part number and type qualify, and any other type leaves the switches untouched.
        /// </summary>
        private void ConfigureThermalSwitches(string filterPartNumber)
        {
            if (FixtureCalibrationController.IsFilterHarmonicShieldProductType(((FilterModel)controller.Filter).type))
            {
                EnableThermalSwitches(filterPartNumber, "Harmonic Shield Product Family");
            }
            else if (FixtureCalibrationController.IsFilterHarmonicGuardProductType(((FilterModel)controller.Filter).type))
            {
                if (FixtureCalibrationController.HasThermalSwitchesEnabled(filterPartNumber, ((FilterModel)controller.Filter).type))
                {
                    EnableThermalSwitches(filterPartNumber, "Harmonic Guard Product Family");
                }
            }
        }

        private void EnableThermalSwitches(string filterPartNumber, string productFamily)
        {
            logAction($"{filterPartNumber} is within the {productFamily} and contains thermal switches", LogLevel.Info);
            logAction("Enabling Line And Tune Thermal Switches", LogLevel.Info);
            controller.SetLineThermalSwitch(2);
            controller.SetTuneThermalSwitch(1);
        }

        /// <summary>
        /// The part number and type choose between the no-contactor mode with auto reset off and
        /// the sinewave contactor mode with auto reset on; the chosen mode is logged after it is
        /// set.
        /// </summary>
        private void ConfigureContactorSettings(string filterPartNumber)
        {
            if (FixtureCalibrationController.IsContactorModeDisabled(filterPartNumber, ((FilterModel)controller.Filter).type))
            {
                SetContactorMode(SystemControlModes.NO_CNT_InterruptHVUV, false, "has no contactor");
            }
            else
            {
                SetContactorMode(SystemControlModes.CNT_IsSinewave, true, "has a contactor");
            }

            logAction($"{filterPartNumber} desired contactor Mode Option: {systemParameters.DesiredControlMode}", LogLevel.Info);
        }

        /// <summary>
        /// The mode is stored before the controller call, so a throw from SetAutoReset leaves the
        /// new mode already in systemParameters.
        /// </summary>
        private void SetContactorMode(SystemControlModes mode, bool autoReset, string reason)
        {
            systemParameters.DesiredControlMode = mode;
            controller.SetAutoReset(autoReset);
            string autoResetStatus = autoReset ? "enabled" : "disabled";
            logAction($"Filter {reason} so contactor auto reset/close was {autoResetStatus}.", LogLevel.Info);
        }

        /// <summary>
        /// Any mode other than NO_CNT_InterruptHVUV counts as having a contactor and turns auto
        /// reset on, the same rule the standard path applies.
        /// </summary>
        private void ConfigureCustomFilterSettings(string filterPartNumber)
        {
            logAction($"{filterPartNumber} was found to be custom.", LogLevel.Info);
            
            systemParameters.DesiredControlMode = controller.GetCustomFilterSysControlMode();
            bool hasContactor = systemParameters.DesiredControlMode != SystemControlModes.NO_CNT_InterruptHVUV;
            controller.SetAutoReset(hasContactor);
            
            string contactorStatus = hasContactor ? "has a contactor" : "has no contactor";
            string autoResetStatus = hasContactor ? "enabled" : "disabled";
            logAction($"{filterPartNumber} {contactorStatus} so contactor auto reset/close was {autoResetStatus}.", LogLevel.Info);
            logAction($"{filterPartNumber} desired contactor Mode Option: {systemParameters.DesiredControlMode}", LogLevel.Info);
        }

        /// <summary>
        /// Lookup progress goes only to the console. After a successful lookup the operator is
        /// asked using the result's message id. Yes enables CT; any other answer, or a failed
        /// lookup, takes the disable path.
        /// </summary>
        private async Task ConfigureDualContactorSettings(string filterPartNumber, Action<bool> hideCTDataAction)
        {
            var progress = new Progress<string>(Console.WriteLine);
            BomDatabaseReader.BomReadResult result = await BomDatabaseReader.TryReadBomWithFiltersAsync(filterPartNumber, progress);

            if (result.Success)
            {
                DialogResult dr = showMessageFunc(result.ErrorCodeMessageId);
                if (dr == DialogResult.Yes)
                {
                    EnableCTConfiguration(filterPartNumber, hideCTDataAction);
                }
                else
                {
                    DisableCTConfiguration(filterPartNumber, result);
                }
            }
            else
            {
                DisableCTConfiguration(filterPartNumber, result);
            }
        }

        /// <summary>
        /// CT is turned on and its data shown only on firmware at or above the CT revision, but the
        /// operator prompts are logged either way.
        /// </summary>
        private void EnableCTConfiguration(string filterPartNumber, Action<bool> hideCTDataAction)
        {
            SoftwareRevHierarchy rev = controller.GetPQconnectRev();
            if (rev >= SoftwareRevHierarchy.CT)
            {
                controller.SetCT(true);
                hideCTDataAction(false);
            }
            logAction($"{filterPartNumber} was found to have dual contactors which means Current transformer (CT) must be enabled.", LogLevel.Info);
            logAction("Please select the filter's CT ratio which is listed as per the order.", LogLevel.Info);
        }

        /// <summary>
        /// Shows the lookup's message unless it is the ordinary fewer-than-two-contactors result.
        /// CT is cleared only on firmware at or above the CT revision, yet the log line is always
        /// written.
        /// </summary>
        private void DisableCTConfiguration(string filterPartNumber, BomDatabaseReader.BomReadResult result)
        {
            if (result.ErrorCodeMessageId != "PartNumberFoundContactorQuantityLessThan2")
            {
                showMessageFunc(result.ErrorCodeMessageId);
            }
            SoftwareRevHierarchy rev = controller.GetPQconnectRev();
            if (rev >= SoftwareRevHierarchy.CT)
            {
                controller.SetCT(false);
            }
            logAction($"{filterPartNumber} was found to not have dual contactors which means Current transformer (CT) must be disabled.", LogLevel.Info);
        }

        /// <summary>
        /// Builds a fresh snapshot on every call; the thermal switch flag is recomputed from the
        /// filter type rather than read from the device.
        /// </summary>
        public FilterConfigurationSummary GetConfigurationSummary()
        {
            return new FilterConfigurationSummary
            {
                IsCustomFilter = controller.IsCustomFilter,
                DesiredControlMode = systemParameters.DesiredControlMode,
                PQConnectRevision = controller.GetPQconnectRev(),
                FilterType = ((FilterModel)controller.Filter).type,
                CTEnabled = controller.GetCTStatus() == CTStatus.CT_Enabled,
                ThermalSwitchesEnabled = HasThermalSwitchesEnabled()
            };
        }

        /// <summary>
        /// Incomplete filter data returns at once with IsValid false and both Requires flags left
        /// at false.
        /// </summary>
        public FilterConfigurationValidationResult ValidateConfiguration()
        {
            var result = new FilterConfigurationValidationResult { IsValid = true };

            if (!controller.Filter.IsNonCustomFilterDataComplete())
            {
                result.IsValid = false;
                result.ErrorMessage = "Filter data is incomplete";
                return result;
            }

            // Every control mode except NO_CNT_InterruptHVUV requires the contactor test.
            if (systemParameters.DesiredControlMode == SystemControlModes.NO_CNT_InterruptHVUV)
            {
                result.RequiresContactorTest = false;
            }
            else
            {
                result.RequiresContactorTest = true;
            }

            // This flag is only ever set true; when CT is not enabled it keeps its default of
            // false.
            if (controller.GetCTStatus() == CTStatus.CT_Enabled)
            {
                result.RequiresCTRatioSelection = true;
            }

            return result;
        }

        /// <summary>
        /// Applies the same shield-or-qualified-guard rule as ConfigureThermalSwitches, with
        /// systemParameters.FileParameterName as the name it checks.
        /// </summary>
        private bool HasThermalSwitchesEnabled()
        {
            return FixtureCalibrationController.IsFilterHarmonicShieldProductType(((FilterModel)controller.Filter).type) ||
                   (FixtureCalibrationController.IsFilterHarmonicGuardProductType(((FilterModel)controller.Filter).type) &&
                    FixtureCalibrationController.HasThermalSwitchesEnabled(systemParameters.FileParameterName, ((FilterModel)controller.Filter).type));
        }
    }

    /// <summary>
    /// Plain snapshot filled by GetConfigurationSummary; it holds no reference back to the
    /// controller.
    /// </summary>
    public class FilterConfigurationSummary
    {
        public bool IsCustomFilter { get; set; }
        public SystemControlModes DesiredControlMode { get; set; }
        public SoftwareRevHierarchy PQConnectRevision { get; set; }
        public string FilterType { get; set; }
        public bool CTEnabled { get; set; }
        public bool ThermalSwitchesEnabled { get; set; }
    }

    /// <summary>
    /// Filled by ValidateConfiguration; ErrorMessage is set only when IsValid is false.
    /// </summary>
    public class FilterConfigurationValidationResult
    {
        public bool IsValid { get; set; }
        public string ErrorMessage { get; set; }
        public bool RequiresContactorTest { get; set; }
        public bool RequiresCTRatioSelection { get; set; }
    }
}
