/*
 * Keeps named controls on a form in step with a SystemParameters object. At construction it builds
 * a table from property name to one or more update actions, then subscribes to the object's
 * PropertyChanged event. Each change looks up its actions and runs them on the control's UI
 * thread. An action finds its target by Name anywhere under the root control and writes the new
 * value as text; the metering check labels are also recoloured. Properties with no entry in the
 * table raise events that are ignored here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace PassiveControllerInterface.Calibrations.Unit.Elements
{
    public class SystemParameterBinder
    {
        /// <summary>
        /// The source of all values; its setters may be called off the UI thread, which the change
        /// handler allows for.
        /// </summary>
        private readonly SystemParameters systemParameters;
        /// <summary>
        /// Root of the search for target controls, and the control whose thread receives marshalled
        /// updates.
        /// </summary>
        private readonly Control control;
        /// <summary>
        /// One property can feed several controls, so each key holds a list of actions, run in the
        /// order they were added.
        /// </summary>
        private Dictionary<string, List<Action>> propertyMap;

        public SystemParameterBinder(SystemParameters parameters, Control control)
        {
            systemParameters = parameters;
            this.control = control;
            // The table is built before subscribing, so no event can reach the handler while
            // propertyMap is still null.
            InitializeBindings();
            systemParameters.PropertyChanged += Parameters_PropertyChanged;
        }

        private void InitializeBindings()
        {
            propertyMap = new Dictionary<string, List<Action>>();
            // ParamState is registered twice, so one change updates both lblParam and
            // labelParamState.
            AddBinding(nameof(systemParameters.ParamState), () => UpdateLabel("lblParam", systemParameters.ParamState.ToString()));
            AddBinding(nameof(systemParameters.ParamState), () => UpdateLabel("labelParamState", systemParameters.ParamState.ToString()));
            AddBinding(nameof(systemParameters.SystemState), () => UpdateLabel("labelPresentSystemState", systemParameters.SystemState.ToString()));
            AddBinding(nameof(systemParameters.ContactorMode), () => UpdateLabel("lblPresentControlMode", systemParameters.ContactorMode.ToString()));
            AddBinding(nameof(systemParameters.ContactorState), () => UpdateLabel("lblContactorState", systemParameters.ContactorState.ToString()));
            AddBinding(nameof(systemParameters.SalesOrder), () => UpdateLabel("lblSalesOrder", systemParameters.SalesOrder.ToString()));
            AddBinding(nameof(systemParameters.Serialnumber), () => UpdateLabel("lblSerialNumber", systemParameters.Serialnumber.ToString()));
            AddBinding(nameof(systemParameters.CalTimer), () => UpdateLabel("lblCalTimer", systemParameters.CalTimer.ToString()));
            AddBinding(nameof(systemParameters.ITHDAdj), () => UpdateLabel("lblPresentITHDAdjust", systemParameters.ITHDAdj.ToString()));
            AddBinding(nameof(systemParameters.VTHDAdj), () => UpdateLabel("lblPresentVTHDAdjust", systemParameters.VTHDAdj.ToString()));
            AddBinding(nameof(systemParameters.ModelType), () => UpdateLabel("lblRatedType", systemParameters.ModelType.ToString()));
            AddBinding(nameof(systemParameters.RatedCurrent), () => UpdateLabel("lblRatedCurrent", systemParameters.RatedCurrent.ToString()));
            AddBinding(nameof(systemParameters.RatedHorsePower), () => UpdateLabel("lblRatedHp", systemParameters.RatedHorsePower.ToString()));
            AddBinding(nameof(systemParameters.RatedkVAR), () => UpdateLabel("lblRatedKvar", systemParameters.RatedkVAR.ToString()));
            AddBinding(nameof(systemParameters.RatedFreq), () => UpdateLabel("lblRatedFreq", systemParameters.RatedFreq.ToString()));
            AddBinding(nameof(systemParameters.RatedVoltage), () => UpdateLabel("lblRatedVolts", systemParameters.RatedVoltage.ToString()));
            AddBinding(nameof(systemParameters.HighTHVD), () => UpdateLabel("lblHighTHVD", systemParameters.HighTHVD.ToString()));
            AddBinding(nameof(systemParameters.CtsEnabled), () => UpdateLabel("lblPresentCT", systemParameters.CtsEnabled.ToString()));
            AddBinding(nameof(systemParameters.CtRatios), () => UpdateLabel("lblPresentCTRatio", systemParameters.CtRatios.ToString()));
            AddBinding(nameof(systemParameters.CustomSheet), () => UpdateLabel("lblCustomSheet", systemParameters.CustomSheet.ToString()));
            AddBinding(nameof(systemParameters.TuneThermalSwitch), () => UpdateLabel("lblTuneThermalSwitch", systemParameters.TuneThermalSwitch.ToString()));
            AddBinding(nameof(systemParameters.LineThermalSwitch), () => UpdateLabel("lblLineThermalSwitch", systemParameters.LineThermalSwitch.ToString()));
            AddBinding(nameof(systemParameters.CalibrationlogFileName), () => UpdateLabel("lblLogFile", systemParameters.CalibrationlogFileName.ToString()));
            // The log path goes to a RichTextBox, not a Label, so it uses the other update method.
            AddBinding(nameof(systemParameters.CalibrationlogPath), () => updateRichTextbox("lblLogFilePath", systemParameters.CalibrationlogPath.ToString()));
            // The two metering check results are enums; their ToString text is what UpdateLabel
            // matches to pick a colour.
            AddBinding(nameof(systemParameters.OpenedContactorResult), () => UpdateLabel("lblOpenMeteringCheckStatus", systemParameters.OpenedContactorResult.ToString()));
            AddBinding(nameof(systemParameters.CloseContactorResult), () => UpdateLabel("lblCloseMeteringCheckStatus", systemParameters.CloseContactorResult.ToString()));
            AddBinding(nameof(systemParameters.FileParameterName), () => UpdateLabel("lblFilterPartNumber", systemParameters.FileParameterName.ToString()));
            AddBinding(nameof(systemParameters.ILineA), () => UpdateLabel("labelILineA", systemParameters.ILineA.ToString()));
            AddBinding(nameof(systemParameters.ILineB), () => UpdateLabel("labelILineB", systemParameters.ILineB.ToString()));
            AddBinding(nameof(systemParameters.ILineC), () => UpdateLabel("labelILineC", systemParameters.ILineC.ToString()));
            AddBinding(nameof(systemParameters.ILoadA), () => UpdateLabel("labelILoadA", systemParameters.ILoadA.ToString()));
            AddBinding(nameof(systemParameters.ILoadB), () => UpdateLabel("labelILoadB", systemParameters.ILoadB.ToString()));
            AddBinding(nameof(systemParameters.ILoadC), () => UpdateLabel("labelILoadC", systemParameters.ILoadC.ToString()));
            AddBinding(nameof(systemParameters.ITuneA), () => UpdateLabel("labelITuneA", systemParameters.ITuneA.ToString()));
            AddBinding(nameof(systemParameters.ITuneB), () => UpdateLabel("labelITuneB", systemParameters.ITuneB.ToString()));
            AddBinding(nameof(systemParameters.ITuneC), () => UpdateLabel("labelITuneC", systemParameters.ITuneC.ToString()));
            AddBinding(nameof(systemParameters.VlineAB), () => UpdateLabel("labelVLineA", systemParameters.VlineAB.ToString()));
            AddBinding(nameof(systemParameters.VlineBC), () => UpdateLabel("labelVLineB", systemParameters.VlineBC.ToString()));
            AddBinding(nameof(systemParameters.VlineCA), () => UpdateLabel("labelVLineC", systemParameters.VlineCA.ToString()));
        }

        /// <summary>
        /// Creates the list the first time a name is seen and appends after that, so repeated names
        /// add actions rather than replace them.
        /// </summary>
        private void AddBinding(string propertyName, Action action)
        {
            if (!propertyMap.TryGetValue(propertyName, out var actions))
            {
                actions = new List<Action>();
                propertyMap[propertyName] = actions;
            }

            actions.Add(action);
        }

        private void Parameters_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Names not in the table, such as TesterInitials or the measured doubles, fall through
            // with no work.
            if (propertyMap.TryGetValue(e.PropertyName, out var actions))
            {
                foreach (var action in actions)
                {
                    // InvokeRequired is checked for each action. Control.Invoke blocks the calling
                    // thread until the UI thread has run the action, so a background setter does
                    // not return before the label shows its value.
                    if (control.InvokeRequired)
                    {
                        control.Invoke(action);
                    }
                    else
                    {
                        action();
                    }
                }
            }
        }

        private void UpdateLabel(string labelName, string text)
        {
            // The control is searched for on every update. A missing name, or a control of another
            // type, yields null, and the update is skipped without notice.
            var label = FindControlRecursive(control, labelName) as Label;
            if (label != null)
            {
                label.Text = text;

                // Apply color changes based on state
                if (labelName == "lblOpenMeteringCheckStatus" || labelName == "lblCloseMeteringCheckStatus")
                {
                    // Any text other than these three leaves the label's current ForeColor
                    // unchanged.
                    switch (text.ToUpper())
                    {
                        case "INCOMPLETE":
                            label.ForeColor = System.Drawing.Color.DarkOrange;
                            break;
                        case "PASSED":
                            label.ForeColor = System.Drawing.Color.DarkGreen;
                            break;
                        case "FAILED":
                            label.ForeColor = System.Drawing.Color.DarkRed;
                            break;
                    }
                }
            }
        }

        private void updateRichTextbox(string labelName, string text)
        {
            // Same lookup as UpdateLabel but cast to RichTextBox, so a Label with this name would
            // be skipped.
            var richTextBox = FindControlRecursive(control, labelName) as RichTextBox;
            if (richTextBox != null)
            {
                richTextBox.Text = text;
            }
        }

        /// <summary>
        /// Depth-first search over Controls in collection order, checking each child before
        /// descending into it. The first match wins, so a duplicate name deeper or later in the
        /// tree is never reached. The root itself is never compared.
        /// </summary>
        private Control FindControlRecursive(Control parent, string name)
        {
            foreach (Control control in parent.Controls)
            {
                if (control.Name == name)
                    return control;

                var foundControl = FindControlRecursive(control, name);
                if (foundControl != null)
                    return foundControl;
            }

            return null;
        }
    }
}
