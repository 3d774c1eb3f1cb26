    /*
     * Keeps form controls in step with a StepStatus object: when a property whose name is a key in
     * the map changes, every mapped control is enabled or disabled to match that boolean property.
     * An enabled step also updates the status control's text and turns it gold when it is a
     * Button. The subscription is made in the constructor and never removed.
     */
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using System.Windows.Forms;
    using PassiveControllerInterface.Calibrations.Unit.Elements;
	using System.Drawing;

    namespace PassiveControllerInterface.Calibrations.Unit
    {
        public class StepStatusManager
        {
            private readonly StepStatus _stepStatus;
            private readonly Dictionary<string, Control[]> _stepToControls;
            private readonly Control _recheckGroupBox;
            private readonly Control _StepStatus;

            public StepStatusManager(StepStatus stepStatus, Dictionary<string, Control[]> stepToControls, Control recheckGroupBox, Control statusLabel)
            {
                _stepStatus = stepStatus;
                _stepToControls = stepToControls;
                _recheckGroupBox = recheckGroupBox;
                _StepStatus = statusLabel;

                _stepStatus.PropertyChanged += StepStatus_PropertyChanged;
            }

            private void StepStatus_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (_stepToControls.ContainsKey(e.PropertyName))
                {
                    // Read by reflection, so each mapped key must name a public bool property, or
                    // this throws.
                    bool isEnabled = (bool)_stepStatus.GetType().GetProperty(e.PropertyName).GetValue(_stepStatus);
                    foreach (var control in _stepToControls[e.PropertyName])
                    {
                        control.Enabled = (bool)_stepStatus.GetType().GetProperty(e.PropertyName).GetValue(_stepStatus);
                        if (isEnabled == true)
                        {
                            // Insert(4, " ") adds a space after the fourth character, e.g. "Step1"
                            // becomes "Step 1"; names shorter than four characters throw.
                            _StepStatus.Text = "Calibration In Progress - Complete " + e.PropertyName.Insert(4, " ");
                            if (_StepStatus is Button)
                                _StepStatus.BackColor = Color.Gold;
                        }
                    }
                }
            }
        }
    }
