/*
 * Refreshes the filter's monitoring form from the shared data object: numeric readings come from
 * data.ParamTable and chart traces from data.TraceTable, and logic supplies the fault code and a
 * time axis. updateTextBoxes formats every scalar reading and the serial number into labels and
 * text boxes. updateStatusWindow rebuilds the fault list only when the error code from logic
 * changes, using oldFaultCode as the last code rendered. drawCharts redraws only the waveform and
 * spectrum chart pair for currentDisplay, after first handing that selection to logic, and leaves
 * the other three chart pairs as they were.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using PassiveControllerData;
using PassiveControllerEntities;
using PassiveControllerLogic;
using ParameterManager;

namespace PassiveControllerInterface
{
    public partial class FrmInterface : Form
    {
        /// <summary>
        /// Each value is read raw from data.ParamTable and passed through PCLogic.getFormattedValue
        /// with a DataCategory that selects its units and format. Every ParamMap key used here is
        /// read by indexer without a Contains check, so all of them must be present in ParamTable
        /// when this runs, unlike LINE_FREQ in drawCharts which is checked first.
        /// </summary>
        private void updateTextBoxes() 
        {
            txtRevision.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.DSP_SW_VER].Value, DataCategory.REVISION);
            txtVALN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LINE_AB_RMS].Value, DataCategory.VOLTAGE);
            txtVBLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LINE_BC_RMS].Value, DataCategory.VOLTAGE);
            txtVCLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LINE_CA_RMS].Value, DataCategory.VOLTAGE);
            txtIALN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LINE_A_RMS].Value, DataCategory.CURRENT);
            txtIBLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LINE_B_RMS].Value, DataCategory.CURRENT);
            txtICLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LINE_C_RMS].Value, DataCategory.CURRENT);

            txtVAthdLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LINE_AB_THD].Value, DataCategory.PERCENTAGE);
            txtVBthdLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LINE_BC_THD].Value, DataCategory.PERCENTAGE);
            txtVCthdLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LINE_CA_THD].Value, DataCategory.PERCENTAGE);
            txtIALN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LINE_A_RMS].Value, DataCategory.CURRENT);
            txtIBLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LINE_B_RMS].Value, DataCategory.CURRENT);
            txtICLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LINE_C_RMS].Value, DataCategory.CURRENT);
            txtIAthdLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LINE_A_THD].Value, DataCategory.PERCENTAGE);
            txtIBthdLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LINE_B_THD].Value, DataCategory.PERCENTAGE);
            txtICthdLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LINE_C_THD].Value, DataCategory.PERCENTAGE);

            txtVALD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LOAD_AB_RMS].Value, DataCategory.VOLTAGE);
            txtVBLD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LOAD_BC_RMS].Value, DataCategory.VOLTAGE);
            txtVCLD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LOAD_CA_RMS].Value, DataCategory.VOLTAGE);
            txtVAthdLD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LOAD_AB_THD].Value, DataCategory.PERCENTAGE);
            txtVBthdLD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LOAD_BC_THD].Value, DataCategory.PERCENTAGE);
            txtVCthdLD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LOAD_CA_THD].Value, DataCategory.PERCENTAGE);
            txtIALD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LOAD_A_RMS].Value, DataCategory.CURRENT);
            txtIBLD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LOAD_B_RMS].Value, DataCategory.CURRENT);
            txtICLD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LOAD_C_RMS].Value, DataCategory.CURRENT);
            txtIAthdLD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LOAD_A_THD].Value, DataCategory.PERCENTAGE);
            txtIBthdLD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LOAD_B_THD].Value, DataCategory.PERCENTAGE);
            txtICthdLD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LOAD_C_THD].Value, DataCategory.PERCENTAGE);

            // Line summary values follow: overall voltage, frequency, rotation and ambient
            // temperature, each with its own formatting category.
            txtLineVol.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.LINE_VOLTAGE].Value, DataCategory.VOLTAGE);
            txtLineFreq.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.LINE_FREQ].Value, DataCategory.FREQUENCY);
            txtLineRot.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.LINE_ROT].Value, DataCategory.ROTATION);
            txtTemp.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.T_AMBIENT].Value, DataCategory.TEMP);
            
            // Load power totals: apparent, real and reactive power share the POWER category, while
            // power factor has its own.
            txtPAppLoad.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.P_LOAD_APPARENT_TOTAL].Value, DataCategory.POWER);
            txtPRealLoad.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.P_LOAD_REAL_TOTAL].Value, DataCategory.POWER);
            txtPReacLoad.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.P_LOAD_REACTIVE_TOTAL].Value, DataCategory.POWER);
            txtPFLoad.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.P_LOAD_POWER_FACTOR].Value, DataCategory.POWER_FACTOR);

            // The serial number is stored as two 32-bit words, least and most significant, which
            // ReadSerialNumberFromData fills from the same data object.
            uint iSN_LSW;
            uint iSN_MSW;
            SerialNumber.ReadSerialNumberFromData(data, out iSN_LSW, out iSN_MSW);

            // A zero most-significant word blanks the label whatever the low word holds; any other
            // value is formatted by GetSerialNumberString and shown with the prefix.
            if (iSN_MSW == 0)
            {
                lblSerialNum.Text = string.Empty;
            }
            else
            {
                lblSerialNum.Text = "Filter Serial Number: " + SerialNumber.GetSerialNumberString(iSN_LSW, iSN_MSW);
            }
        }

        /// <summary>
        /// The list in flwFaults is rebuilt from scratch on each change, so every entry is a new
        /// FaultSeparator or FaultDisplay control created from the current error code.
        /// </summary>
        private void updateStatusWindow()
        {
            UInt64 errorCode = logic.getErrorCode();
            // When the code equals the last one rendered, nothing is touched, so repeated calls
            // with an unchanged code leave the list and its controls exactly as they were.
            if (oldFaultCode != errorCode)
            {
                // The code is stored before rebuilding, so the same code will not trigger another
                // rebuild on the next call.
                oldFaultCode = errorCode;
                foreach (Control oldCtrl in flwFaults.Controls.Cast<Control>().ToList())
                    oldCtrl.Dispose();
                flwFaults.Controls.Clear();
                // Counts the entries added under the current separator; it decides whether that
                // group gets an OK entry and is reset before each group.
                int nofOfFaultsAfterSeperator = 0;

                // Groups always appear in the fixed order Filter, Filter Line, Filter Load, each
                // under its own separator and each built from the same errorCode.
                flwFaults.Controls.Add(new FaultSeparator("Filter"));
                foreach (Fault faultSts in FaultManager.getActiveFilterFaults(errorCode))
                {
                    // Faults whose isDisplayed is false are skipped and not counted, so a group
                    // whose active faults are all hidden still shows the OK entry.
                    if (faultSts.isDisplayed == true)
                    {
                        flwFaults.Controls.Add(new FaultDisplay(faultSts));
                        nofOfFaultsAfterSeperator++;
                    }
                }

                // An empty group never shows up as a bare separator: it gets one entry from
                // FaultManager.getStatusOK instead.
                if (nofOfFaultsAfterSeperator == 0)
                {
                    flwFaults.Controls.Add(new FaultDisplay(FaultManager.getStatusOK()));
                }

                nofOfFaultsAfterSeperator = 0;
                flwFaults.Controls.Add(new FaultSeparator("Filter Line"));
                foreach (Fault faultSts in FaultManager.getActiveLineFaults(errorCode))
                {
                    if (faultSts.isDisplayed == true)
                    {
                        flwFaults.Controls.Add(new FaultDisplay(faultSts));
                        nofOfFaultsAfterSeperator++;
                    }
                }

                if (nofOfFaultsAfterSeperator == 0)
                {
                    flwFaults.Controls.Add(new FaultDisplay(FaultManager.getStatusOK()));
                }

                nofOfFaultsAfterSeperator = 0;
                flwFaults.Controls.Add(new FaultSeparator("Filter Load"));
                foreach (Fault faultSts in FaultManager.getActiveLoadFaults(errorCode))
                {
                    if (faultSts.isDisplayed == true)
                    {
                        flwFaults.Controls.Add(new FaultDisplay(faultSts));
                        nofOfFaultsAfterSeperator++;
                    }
                }

                if (nofOfFaultsAfterSeperator == 0)
                {
                    flwFaults.Controls.Add(new FaultDisplay(FaultManager.getStatusOK()));
                }
            }
        }

        /// <summary>
        /// Only the branch matching currentDisplay runs, and a value matching none of the four
        /// draws nothing. The method always returns true.
        /// </summary>
        private bool drawCharts()
        {
            // Written before any drawing, so logic knows which waveform is on screen at the time
            // these charts are bound.
            logic.activeWaveform = currentDisplay;

            if (currentDisplay == WaveformTypes.LineVoltage)
            {

                // 60 is used when LINE_FREQ is absent or zero; a zero frequency would make the
                // time step below infinite.
                double frequency = 60;

                if (data.ParamTable.Contains(ParamMap.LINE_FREQ) && data.ParamTable[ParamMap.LINE_FREQ].Value != 0)
                    frequency = data.ParamTable[ParamMap.LINE_FREQ].Value / PassiveControllerEntities.DataScale.GetScaleFactor(DataCategory.FREQUENCY);

                List<double> time = new List<double>();
                double timeValue = 0;
                // Builds one time point per sample of trace 0. The step is 1000 / (frequency ×
                // 128) milliseconds, so each sample is 1/128 of a cycle: at 60 Hz the step is
                // about 0.1302 ms, and 256 samples end near 33.33 ms. The first point sits one
                // step after zero, not at zero.
                for (int i = 0; i < data.TraceTable[0].data.Length; i++)
                {
                    timeValue += (1 / (frequency * 128) * 1000); ;
                    time.Add(timeValue);
                }

                chartLineVoltageWaveform.ChartAreas[0].AxisX.Minimum = 0;
                chartLineVoltageWaveform.ChartAreas[0].AxisX.Interval = waveformTimeAxisInterval;
                // The axis end is rounded up to a whole value (33.33 becomes 34), and an empty
                // trace falls back to 25.
                chartLineVoltageWaveform.ChartAreas[0].AxisX.Maximum = time.Count > 0 ?
                    Math.Ceiling(time.Last()) : 25;

                // All three phases are plotted against the single list built from trace 0's
                // length.
                chartLineVoltageWaveform.Series["LVW Phase A"].Points.DataBindXY(time, data.TraceTable[0].data);
                chartLineVoltageWaveform.Series["LVW Phase B"].Points.DataBindXY(time, data.TraceTable[1].data);
                chartLineVoltageWaveform.Series["LVW Phase C"].Points.DataBindXY(time, data.TraceTable[2].data);

                // Phase A alone decides the y-range for all three phases. Its peaks must lie
                // strictly inside ±waveformCurrentMinMax and neither may be zero. For example, an
                // all-zero trace fails the zero test and leaves the axis automatic.
                if (data.TraceTable[0].Maximum() < waveformCurrentMinMax && data.TraceTable[0].Minimum() > -waveformCurrentMinMax &&
                   data.TraceTable[0].Maximum() != 0 && data.TraceTable[0].Minimum() != 0)
                {
                    chartLineVoltageWaveform.ChartAreas[0].AxisY.Maximum = waveformCurrentMinMax;
                    chartLineVoltageWaveform.ChartAreas[0].AxisY.Minimum = -waveformCurrentMinMax;
                }
                else
                {
                    // NaN returns the axis bounds to the chart's automatic scaling.
                    chartLineVoltageWaveform.ChartAreas[0].AxisY.Maximum = Double.NaN;
                    chartLineVoltageWaveform.ChartAreas[0].AxisY.Minimum = Double.NaN;
                }


                chartLineVoltageSpectrum.ChartAreas[0].AxisX.Minimum = 0;
                // The trackbar values are integers, so these divisions truncate. A harmonic value
                // of 100 gives an interval of 10 and a maximum of 50, and a value of 55 gives 5
                // and 27.
                chartLineVoltageSpectrum.ChartAreas[0].AxisX.Interval = trackBarLineVoltageSpectrumHarmonic.Value / 10;
                chartLineVoltageSpectrum.ChartAreas[0].AxisX.Maximum = trackBarLineVoltageSpectrumHarmonic.Value / 2;
                chartLineVoltageSpectrum.ChartAreas[0].AxisY.Minimum = 0;
                // With a magnitude value of 40, the y-axis runs from 0 to 40 with gridlines every
                // 20.
                chartLineVoltageSpectrum.ChartAreas[0].AxisY.Interval = trackBarLineVoltageSpectrumMag.Value / 2;
                chartLineVoltageSpectrum.ChartAreas[0].AxisY.Maximum = trackBarLineVoltageSpectrumMag.Value;

                // Spectra are bound by y only, so each point's x position is its index in the
                // trace. Line-voltage spectra use traces 15–17, three places after each other
                // view's set.
                chartLineVoltageSpectrum.Series["LVS Phase A"].Points.DataBindY(data.TraceTable[15].data);
                chartLineVoltageSpectrum.Series["LVS Phase B"].Points.DataBindY(data.TraceTable[16].data);
                chartLineVoltageSpectrum.Series["LVS Phase C"].Points.DataBindY(data.TraceTable[17].data);
            }
            else if (currentDisplay == WaveformTypes.LineCurrent)
            {
                // The other three views plot against logic.Time instead of building a time list
                // here, with the same rounding and fallback of 25.
                chartLineCurrentWaveform.ChartAreas[0].AxisX.Minimum = 0;
                chartLineCurrentWaveform.ChartAreas[0].AxisX.Interval = waveformTimeAxisInterval;
                chartLineCurrentWaveform.ChartAreas[0].AxisX.Maximum = logic.Time.Count > 0 ?
                    Math.Ceiling(logic.Time.Last()) : 25; ;

                // Line-current waveforms use traces 3–5; line-voltage waveforms used traces 0–2.
                chartLineCurrentWaveform.Series["LCW Phase A"].Points.DataBindXY(logic.Time, data.TraceTable[3].data);
                chartLineCurrentWaveform.Series["LCW Phase B"].Points.DataBindXY(logic.Time, data.TraceTable[4].data);
                chartLineCurrentWaveform.Series["LCW Phase C"].Points.DataBindXY(logic.Time, data.TraceTable[5].data);

                // If phase A's current peaks stay strictly within ±5 and neither peak is zero, the
                // axis is fixed at ±6. For example, peaks of 4.8 and −4.7 give ±6, while a peak of
                // 5.0 lets the chart scale itself.
                if (data.TraceTable[3].Maximum() < 5 && data.TraceTable[3].Minimum() > -5 &&
                    data.TraceTable[3].Maximum() != 0 && data.TraceTable[3].Minimum() != 0)
                {
                    chartLineCurrentWaveform.ChartAreas[0].AxisY.Maximum = 6;
                    chartLineCurrentWaveform.ChartAreas[0].AxisY.Minimum = -6;
                }
                else
                {
                    chartLineCurrentWaveform.ChartAreas[0].AxisY.Maximum = Double.NaN;
                    chartLineCurrentWaveform.ChartAreas[0].AxisY.Minimum = Double.NaN;
                }

                chartLineCurrentSpectrum.ChartAreas[0].AxisX.Minimum = 0;
                chartLineCurrentSpectrum.ChartAreas[0].AxisX.Interval = trackBarLineCurrentSpectrumHarmonic.Value / 10;
                chartLineCurrentSpectrum.ChartAreas[0].AxisX.Maximum = trackBarLineCurrentSpectrumHarmonic.Value / 2;
                chartLineCurrentSpectrum.ChartAreas[0].AxisY.Minimum = 0;
                chartLineCurrentSpectrum.ChartAreas[0].AxisY.Interval = trackBarLineCurrentSpectrumMag.Value / 2;
                chartLineCurrentSpectrum.ChartAreas[0].AxisY.Maximum = trackBarLineCurrentSpectrumMag.Value;

                // Line-current spectra use traces 18–20.
                chartLineCurrentSpectrum.Series["LCS Phase A"].Points.DataBindY(data.TraceTable[18].data);
                chartLineCurrentSpectrum.Series["LCS Phase B"].Points.DataBindY(data.TraceTable[19].data);
                chartLineCurrentSpectrum.Series["LCS Phase C"].Points.DataBindY(data.TraceTable[20].data);
            }
            else if (currentDisplay == WaveformTypes.LoadVoltage)
            {
                chartLoadVoltageWaveform.ChartAreas[0].AxisX.Minimum = 0;
                chartLoadVoltageWaveform.ChartAreas[0].AxisX.Interval = waveformTimeAxisInterval;
                chartLoadVoltageWaveform.ChartAreas[0].AxisX.Maximum = logic.Time.Count > 0 ?
                    Math.Ceiling(logic.Time.Last()) : 25; ;

                // Load views read waveform traces 6–8 for voltage and 9–11 for current, and
                // spectrum traces 21–23 and 24–26.
                chartLoadVoltageWaveform.Series["DVW Phase A"].Points.DataBindXY(logic.Time, data.TraceTable[6].data);
                chartLoadVoltageWaveform.Series["DVW Phase B"].Points.DataBindXY(logic.Time, data.TraceTable[7].data);
                chartLoadVoltageWaveform.Series["DVW Phase C"].Points.DataBindXY(logic.Time, data.TraceTable[8].data);

                // The load-voltage view applies the same waveformCurrentMinMax bound and zero
                // tests as the line-voltage view, again judged on phase A only.
                if (data.TraceTable[6].Maximum() < waveformCurrentMinMax && data.TraceTable[6].Minimum() > -waveformCurrentMinMax &&
                 data.TraceTable[6].Maximum() != 0 && data.TraceTable[6].Minimum() != 0)
                {
                    chartLoadVoltageWaveform.ChartAreas[0].AxisY.Maximum = waveformCurrentMinMax;
                    chartLoadVoltageWaveform.ChartAreas[0].AxisY.Minimum = -waveformCurrentMinMax;
                }
                else
                {
                    chartLoadVoltageWaveform.ChartAreas[0].AxisY.Maximum = Double.NaN;
                    chartLoadVoltageWaveform.ChartAreas[0].AxisY.Minimum = Double.NaN;
                }

                // Load spectra take their axis ranges from their own trackbars, with the same
                // truncating division as the line spectra.
                chartLoadVoltageSpectrum.ChartAreas[0].AxisX.Minimum = 0;
                chartLoadVoltageSpectrum.ChartAreas[0].AxisX.Interval = trackBarLoadVoltageSpectrumHarmonic.Value / 10;
                chartLoadVoltageSpectrum.ChartAreas[0].AxisX.Maximum = trackBarLoadVoltageSpectrumHarmonic.Value / 2;
                chartLoadVoltageSpectrum.ChartAreas[0].AxisY.Minimum = 0;
                chartLoadVoltageSpectrum.ChartAreas[0].AxisY.Interval = trackBarLoadVoltageSpectrumMag.Value / 2;
                chartLoadVoltageSpectrum.ChartAreas[0].AxisY.Maximum = trackBarLoadVoltageSpectrumMag.Value;

                chartLoadVoltageSpectrum.Series["DVS Phase A"].Points.DataBindY(data.TraceTable[21].data);
                chartLoadVoltageSpectrum.Series["DVS Phase B"].Points.DataBindY(data.TraceTable[22].data);
                chartLoadVoltageSpectrum.Series["DVS Phase C"].Points.DataBindY(data.TraceTable[23].data);

            }
            else if (currentDisplay == WaveformTypes.LoadCurrent)
            {
                chartLoadCurrentWaveform.ChartAreas[0].AxisX.Minimum = 0;
                chartLoadCurrentWaveform.ChartAreas[0].AxisX.Interval = waveformTimeAxisInterval;
                chartLoadCurrentWaveform.ChartAreas[0].AxisX.Maximum = logic.Time.Count > 0 ?
                    Math.Ceiling(logic.Time.Last()) : 25; ;

                chartLoadCurrentWaveform.Series["DCW Phase A"].Points.DataBindXY(logic.Time, data.TraceTable[9].data);
                chartLoadCurrentWaveform.Series["DCW Phase B"].Points.DataBindXY(logic.Time, data.TraceTable[10].data);
                chartLoadCurrentWaveform.Series["DCW Phase C"].Points.DataBindXY(logic.Time, data.TraceTable[11].data);



                // The load-current range uses the same ±5 test and ±6 fixed axis as line current,
                // based only on trace 9.
                if (data.TraceTable[9].Maximum() < 5 && data.TraceTable[9].Minimum() > -5 &&
                    data.TraceTable[9].Maximum() != 0 && data.TraceTable[9].Minimum() != 0)
                {
                    chartLoadCurrentWaveform.ChartAreas[0].AxisY.Maximum = 6;
                    chartLoadCurrentWaveform.ChartAreas[0].AxisY.Minimum = -6;
                }
                else
                {
                    chartLoadCurrentWaveform.ChartAreas[0].AxisY.Maximum = Double.NaN;
                    chartLoadCurrentWaveform.ChartAreas[0].AxisY.Minimum = Double.NaN;
                }

                chartLoadCurrentSpectrum.ChartAreas[0].AxisX.Minimum = 0;
                chartLoadCurrentSpectrum.ChartAreas[0].AxisX.Interval = trackBarLoadCurrentSpectrumHarmonic.Value / 10;
                chartLoadCurrentSpectrum.ChartAreas[0].AxisX.Maximum = trackBarLoadCurrentSpectrumHarmonic.Value / 2;
                chartLoadCurrentSpectrum.ChartAreas[0].AxisY.Minimum = 0;
                chartLoadCurrentSpectrum.ChartAreas[0].AxisY.Interval = trackBarLoadCurrentSpectrumMag.Value / 2;
                chartLoadCurrentSpectrum.ChartAreas[0].AxisY.Maximum = trackBarLoadCurrentSpectrumMag.Value;

                chartLoadCurrentSpectrum.Series["DCS Phase A"].Points.DataBindY(data.TraceTable[24].data);
                chartLoadCurrentSpectrum.Series["DCS Phase B"].Points.DataBindY(data.TraceTable[25].data);
                chartLoadCurrentSpectrum.Series["DCS Phase C"].Points.DataBindY(data.TraceTable[26].data);
            }

            // There is no failure path, so callers always receive true.
            return true;
        }
    }
}
