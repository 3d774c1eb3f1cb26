/*
 * Shows nine RMS voltage readings and seven voltage scalars, and writes scalar changes back to the
 * parameter table held by the PCData passed in. InitDataAndLogic must be called after
 * construction: it starts the refresh timer, and the tick handler reads data.ParamTable, which is
 * null before then. Each tick converts the raw readings to volts, shows them, flags those above
 * 195 V, and reloads the scalar spinners from the table once the voltageGainTimer countdown has
 * reached zero. Editing a spinner enqueues a write and restarts that countdown. The Set button and
 * WriteAutomaticVoltageRms rescale the scalars toward target voltages.
 */
using ParameterManager;
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerLogic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PassiveControllerInterface
{
    public partial class VoltageCalibration : UserControl
    {
        /// <summary>
        /// Countdown in refresh ticks. The spinners are reloaded from the parameter table only
        /// while it is zero.
        /// </summary>
        public int voltageGainTimer;

        /// <summary>
        /// One flag per VoltageRms entry, matched by position in the dictionary's enumeration.
        /// </summary>
        public List<bool> voltageFeedbackOKList;
        public bool voltageFeedbackAllOK;

        private PCData data;
        private PCLogic logic;

        /// <summary>
        /// Starts as DateTime.MinValue, so the first Set click always passes the three-second
        /// check.
        /// </summary>
        private DateTime timeStamp;
        /// <summary>
        /// Ten ticks of the 500 ms refresh timer, about five seconds.
        /// </summary>
        private readonly int voltageGainTimerTimer = 10;

        /// <summary>
        /// Compared against readings after they are divided by the voltage scale factor.
        /// </summary>
        private int MIN_VOLTAGE_FEEDBACK_IN_VOLTS = 195; // minimum value that the voltage feedback needs to exceed


        private Dictionary<string, Label> VoltageRms;
        /// <summary>
        /// Only seven scalars exist: load and tune have no B entry.
        /// </summary>
        private Dictionary<string, NumericUpDown> VoltageRmsScalars;

        public VoltageCalibration()
        {
            InitializeComponent();

            InitVoltageRms();
            InitVoltageRmsScalars();

            // The countdown runs from 10 down to 0 over ten ticks, so the first reload from the
            // table happens on the eleventh tick.
            voltageGainTimer = voltageGainTimerTimer;
        }

        public void InitDataAndLogic(PCData data, PCLogic logic)
        {
            this.data = data;
            this.logic = logic;

            // Setting Enabled already starts the timer. The handler is attached here rather than
            // in the designer, so each call of this method adds another subscription.
            refreshTimer.Enabled = true;
            refreshTimer.Tick += refreshTimer_Tick;
            refreshTimer.Start();
        }

        private void InitVoltageRms()
        {
            this.VoltageRms = new Dictionary<string, Label>
            {
                { ParamMap.V_LINE_AB_RMS, labelVLineAB },
                { ParamMap.V_LINE_BC_RMS, labelVLineBC },
                { ParamMap.V_LINE_CA_RMS, labelVLineCA },
                { ParamMap.V_LOAD_AB_RMS, labelVLoadAB },
                { ParamMap.V_LOAD_BC_RMS, labelVLoadBC },
                { ParamMap.V_LOAD_CA_RMS, labelVLoadCA },
                { ParamMap.V_TUNE_A_RMS, labelVTuneAB },
                { ParamMap.V_TUNE_B_RMS, labelVTuneBC },
                { ParamMap.V_TUNE_C_RMS, labelVTuneCA }
            };

            this.voltageFeedbackOKList = new List<bool>();
            // The list is sized to the dictionary (nine entries) so that index i lines up with
            // ElementAt(i) in the tick handler.
            for (int i = 0; i < this.VoltageRms.Count; i++)
            {
                this.voltageFeedbackOKList.Add(false);
            }
        }

        private void InitVoltageRmsScalars()
        {
            this.VoltageRmsScalars = new Dictionary<string, NumericUpDown>
            {
                { ParamMap.V_LINE_SCALAR_A, numericUpDownVLineAB },
                { ParamMap.V_LINE_SCALAR_B, numericUpDownVLineBC },
                { ParamMap.V_LINE_SCALAR_C, numericUpDownVLineCA },
                { ParamMap.V_LOAD_SCALAR_A, numericUpDownVLoadAB },
                { ParamMap.V_LOAD_SCALAR_C, numericUpDownVLoadCA },
                { ParamMap.V_TUNE_SCALAR_A, numericUpDownVTuneAB },
                { ParamMap.V_TUNE_SCALAR_C, numericUpDownVTuneCA }
            };
        }

        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            for (int i = 0; i < this.VoltageRms.Count; i++)
            {
                // ElementAt re-enumerates the dictionary on each call. The index i is what pairs
                // this label with voltageFeedbackOKList[i].
                KeyValuePair<string, Label> item = this.VoltageRms.ElementAt(i);
                string key = item.Key;
                Label value = item.Value;

                // With a scale factor of 10, for instance, a raw 4805 would show as 480.5.
                double paramValueInVolts = (double)data.ParamTable[key].Value / (double)DataScale.GetScaleFactor(PassiveControllerEntities.DataCategory.VOLTAGE);
                // The label keeps one decimal. UpdateDSPValuesAndSetScalars parses this rounded
                // text back, so the rescaling uses the displayed value.
                value.Text = String.Format("{0:0.0}", paramValueInVolts);

                // The test is strict: a reading of exactly 195.0 is flagged as not OK.
                if (paramValueInVolts > MIN_VOLTAGE_FEEDBACK_IN_VOLTS)
                {
                    this.voltageFeedbackOKList[i] = true;
                } else
                {
                    this.voltageFeedbackOKList[i] = false;
                }
               
                if (this.voltageGainTimer == 0)
                {
                    // This loop sits inside the per-reading loop, so when the countdown is zero
                    // the scalars are reloaded once per reading.
                    for (int j = 0; j < this.VoltageRmsScalars.Count; j++)
                    {
                        KeyValuePair<string, NumericUpDown> item2 = this.VoltageRmsScalars.ElementAt(j);
                        string key2 = item2.Key;
                        NumericUpDown value2 = item2.Value;
                        // A table value outside the spinner's range of 5000 to 15000 throws
                        // ArgumentOutOfRangeException. A value that differs from the current one
                        // raises ValueChanged, which enqueues a write and resets the countdown to
                        // 10.
                        value2.Value = (decimal)data.ParamTable[key2].Value;
                    }
                }
            }
            // The count stops at zero. From then on, reloads repeat on every tick until a spinner
            // change resets it.
            if (this.voltageGainTimer > 0)
            {
                this.voltageGainTimer--;
            }
            this.voltageFeedbackAllOK = true;
            for (int i = 0; i < this.VoltageRms.Count; i++)
            {
                if (!this.voltageFeedbackOKList[i])
                {
                    this.voltageFeedbackAllOK = false;
                }
            }
        }

        private void PCBVoltagesTextbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts control keys such as backspace, digits, a minus sign at any position, and at
            // most one dot. Pasted text does not pass through KeyPress.
            if (Char.IsControl(e.KeyChar) || Char.IsDigit(e.KeyChar) || e.KeyChar == '-' || ((e.KeyChar == '.') && !((TextBox)sender).Text.Contains(".")))
            {
                return;
            }
            e.Handled = true;
        }

        private void UpdateVoltageScalar(string paramID, decimal newValue)
        {
            // The cast truncates toward zero. The spinners step by 10 with no decimal places, so
            // the value is normally whole already.
            data.ParamTable.EnqueueWriteParam(paramID, (int)newValue);
            // Holds off the tick handler's reload for ten ticks, so the spinner is not overwritten
            // with the table's value before the queued write lands.
            this.voltageGainTimer = voltageGainTimerTimer;
        }

        private void numericUpDownVLineAB_ValueChanged(object sender, EventArgs e)
        {
            UpdateVoltageScalar(ParamMap.V_LINE_SCALAR_A, this.numericUpDownVLineAB.Value);
        }

        private void numericUpDownVLineBC_ValueChanged(object sender, EventArgs e)
        {
            UpdateVoltageScalar(ParamMap.V_LINE_SCALAR_B, this.numericUpDownVLineBC.Value);
        }

        private void numericUpDownVLineCA_ValueChanged(object sender, EventArgs e)
        {
            UpdateVoltageScalar(ParamMap.V_LINE_SCALAR_C, this.numericUpDownVLineCA.Value);
        }

        private void numericUpDownVLoadAB_ValueChanged(object sender, EventArgs e)
        {
            UpdateVoltageScalar(ParamMap.V_LOAD_SCALAR_A, this.numericUpDownVLoadAB.Value);
        }

        private void numericUpDownVLoadCA_ValueChanged(object sender, EventArgs e)
        {
            UpdateVoltageScalar(ParamMap.V_LOAD_SCALAR_C, this.numericUpDownVLoadCA.Value);
        }

        private void numericUpDownVTuneAB_ValueChanged(object sender, EventArgs e)
        {
            UpdateVoltageScalar(ParamMap.V_TUNE_SCALAR_A, this.numericUpDownVTuneAB.Value);
        }

        private void numericUpDownVTuneCA_ValueChanged(object sender, EventArgs e)
        {
            UpdateVoltageScalar(ParamMap.V_TUNE_SCALAR_C, this.numericUpDownVTuneCA.Value);
        }

        private void btnStartAutoCal_Click(object sender, EventArgs e)
        {
            // 30,000,000 ticks of 100 ns each is 3 seconds. The stamp is set before the work is
            // done, so a failed attempt also starts the wait.
            if ((DateTime.Now - this.timeStamp).Ticks < 30000000)
            {
                return;
            }
            this.timeStamp = DateTime.Now;

            try
            {
                double targetA;
                // Unparsable or empty text leaves 0. A zero target yields a scalar of 0, which is
                // below the spinner minimum of 5000, so the assignment throws and the catch shows
                // the message.
                double.TryParse(txtAVolts.Text, out targetA);
                double targetB;
                double.TryParse(txtBVolts.Text, out targetB);
                double targetC;
                double.TryParse(txtCVolts.Text, out targetC);

                // targetB feeds only the line BC scalar. Load and tune use A and C.
                this.UpdateDSPValuesAndSetScalars(targetA, targetB, targetC);
            }
            catch (Exception e2)
            {
                Console.WriteLine(e2.ToString());
                MessageBox.Show(e2.Message, "Auto calibration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Rescales the voltage scalars by the ratio of the user set target voltage to the currently
        // displayed measured voltage; the new scalars are then written to the DSP.
        private void UpdateDSPValuesAndSetScalars(double targetA, double targetB, double targetC)
        {
            double VLineABoldVal;
            double.TryParse(labelVLineAB.Text, out VLineABoldVal);
            
            double VLineBColdVal;
            double.TryParse(labelVLineBC.Text, out VLineBColdVal);
            
            double VLineCAoldVal;
            double.TryParse(labelVLineCA.Text, out VLineCAoldVal);
            
            double VLoadABoldVal;
            double.TryParse(labelVLoadAB.Text, out VLoadABoldVal);
            
            double VLoadCAoldVal;
            double.TryParse(labelVLoadCA.Text, out VLoadCAoldVal);
            
            double VTuneABoldVal;
            double.TryParse(labelVTuneAB.Text, out VTuneABoldVal);
            
            double VTuneCAoldVal;
            double.TryParse(labelVTuneCA.Text, out VTuneCAoldVal);

            // Example: scalar 10000, target 480 and reading 470.0 give 10000 × 480 / 470 =
            // 10212.77, truncated to 10212. Each assignment that changes the value raises
            // ValueChanged, which writes the new scalar. A result outside 5000 to 15000 throws,
            // while the assignments made before it stay applied and enqueued.
            this.numericUpDownVLineAB.Value = (int)((int)numericUpDownVLineAB.Value * targetA / VLineABoldVal);
            this.numericUpDownVLineBC.Value = (int)((int)numericUpDownVLineBC.Value * targetB / VLineBColdVal);
            this.numericUpDownVLineCA.Value = (int)((int)numericUpDownVLineCA.Value * targetC / VLineCAoldVal);
            this.numericUpDownVLoadAB.Value = (int)((int)numericUpDownVLoadAB.Value * targetA / VLoadABoldVal);
            this.numericUpDownVLoadCA.Value = (int)((int)numericUpDownVLoadCA.Value * targetC / VLoadCAoldVal);
            this.numericUpDownVTuneAB.Value = (int)((int)numericUpDownVTuneAB.Value * targetA / VTuneABoldVal);
            this.numericUpDownVTuneCA.Value = (int)((int)numericUpDownVTuneCA.Value * targetC / VTuneCAoldVal);
        }

        public void WriteAutomaticVoltageRms(double targetA, double targetB, double targetC)
        {
            // The boxes get the same one-decimal values that are passed on, so a later Set click
            // repeats this calibration.
            this.txtAVolts.Text = Math.Round(targetA, 1).ToString();
            this.txtBVolts.Text = Math.Round(targetB, 1).ToString();
            this.txtCVolts.Text = Math.Round(targetC, 1).ToString();

            try
            {
                this.UpdateDSPValuesAndSetScalars(Math.Round(targetA, 1), Math.Round(targetB, 1), Math.Round(targetC, 1));
            }
            catch (Exception e2)
            {
                Console.WriteLine(e2.ToString());
                // Unlike the button handler, the error is rethrown, so the caller must handle a
                // failed calibration.
                throw;
            }
        }

        public string Get24VoltSupply()
        {
            // This and the other supply getters return the raw, unparsed text of their boxes.
            return this.txt24V.Text;
        }

        public string Get15PositiveVoltSupply()
        {
            return this.txtPos15.Text;
        }

        public string Get15NegativeVoltSupply()
        {
            return this.txtNeg15.Text;
        }

        public string Get5VoltSupply()
        {
            return this.txt5V.Text;
        }

        public string Get3V3AVoltSupply()
        {
            return this.txt3V3A.Text;
        }

        public string Get3V3BVoltSupply()
        {
            return this.txt3V3B.Text;
        }
    }
}
