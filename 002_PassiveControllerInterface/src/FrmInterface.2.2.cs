/*
 * Refreshes the main form from the shared `data` parameter and trace tables and from the `logic`
 * object. updateTextBoxes turns raw parameter values into display strings through
 * PCLogic.getFormattedValue, choosing a DataCategory for each box, and then shows or clears the
 * serial number label. updateStatusWindow asks logic for the current error code and rebuilds the
 * fault panel only when that code differs from `oldFaultCode`. drawCharts writes `currentDisplay`
 * into logic.activeWaveform and rebinds only the waveform and spectrum charts for that selection.
 * The trackbar positions set the spectrum axes, and `waveformTimeAxisInterval` and
 * `waveformCurrentMinMax` set the waveform axes.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Linq;

using System.Collections.Generic;

using System.Data.SqlClient;
using System.Data.SqlTypes;

using System.Windows.Forms.DataVisualization.Charting;

using ParameterManager;
using PassiveControllerData;
using PassiveControllerLogic;
using PassiveControllerEntities;
using Microsoft.WindowsAPICodePack.Dialogs;

#endregion

namespace PassiveControllerInterface
{
    /// <summary>
    /// Main form.  Serves as the UI and handles events from the UI elements.
    /// Hands off all data processing to <see cref="PCLogic"/>.
    /// </summary>
    public partial class FrmInterface : Form
    {
        /// <summary>
        /// Copies every displayed parameter into its text box. Each value is read as the raw Value
        /// from data.ParamTable by its ParamMap key, and the DataCategory passed with it decides
        /// how PCLogic formats it. Giving a box a different category changes that box's text
        /// format.
        /// </summary>
        private void updateTextBoxes()
        {
            // Value header
            txtRevision.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.DSP_SW_VER].Value, DataCategory.MISC);

            // Top Right Controls
            txtVALN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LINE_AB_RMS].Value, DataCategory.VOLTAGE_AC);
            // The line-to-line AB, BC and CA parameters fill the A, B and C boxes in that order.
            // The load voltage boxes further down follow the same pairing.
            txtVBLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LINE_BC_RMS].Value, DataCategory.VOLTAGE_AC);
            txtVCLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LINE_CA_RMS].Value, DataCategory.VOLTAGE_AC);

            // Line currents are formatted with the CURRENT category, and their THD values further
            // down use THD.
            txtIALN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LINE_A_RMS].Value, DataCategory.CURRENT);
            txtIBLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LINE_B_RMS].Value, DataCategory.CURRENT);
            txtICLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LINE_C_RMS].Value, DataCategory.CURRENT);

            // The line voltage THD boxes are formatted as THD, like the current THD boxes
            // below. Each box's text follows whatever category it is given here.
            txtVAthdLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LINE_AB_THD].Value, DataCategory.THD);
            txtVBthdLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LINE_BC_THD].Value, DataCategory.THD);
            txtVCthdLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LINE_CA_THD].Value, DataCategory.THD);

            // Current
            txtIALN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LINE_A_RMS].Value, DataCategory.CURRENT);
            txtIBLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LINE_B_RMS].Value, DataCategory.CURRENT);
            txtICLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LINE_C_RMS].Value, DataCategory.CURRENT);

            // Current THD boxes for the line side use traces of phases A, B and C directly, with
            // no line-to-line pairing.
            txtIAthdLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LINE_A_THD].Value, DataCategory.THD);
            txtIBthdLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LINE_B_THD].Value, DataCategory.THD);
            txtICthdLN.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LINE_C_THD].Value, DataCategory.THD);

            //Voltage On Load
            txtVALD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LOAD_AB_RMS].Value, DataCategory.VOLTAGE_AC);
            txtVBLD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LOAD_BC_RMS].Value, DataCategory.VOLTAGE_AC);
            txtVCLD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LOAD_CA_RMS].Value, DataCategory.VOLTAGE_AC);

            txtVAthdLD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LOAD_AB_THD].Value, DataCategory.THD);
            txtVBthdLD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LOAD_BC_THD].Value, DataCategory.THD);
            txtVCthdLD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.V_LOAD_CA_THD].Value, DataCategory.THD);

            //Current On Load
            txtIALD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LOAD_A_RMS].Value, DataCategory.CURRENT);
            txtIBLD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LOAD_B_RMS].Value, DataCategory.CURRENT);
            txtICLD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LOAD_C_RMS].Value, DataCategory.CURRENT);

            txtIAthdLD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LOAD_A_THD].Value, DataCategory.THD);
            txtIBthdLD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LOAD_B_THD].Value, DataCategory.THD);
            txtICthdLD.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.I_LOAD_C_THD].Value, DataCategory.THD);

            // General Filter Parameters
            txtLineVol.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.LINE_VOLTAGE].Value, DataCategory.VOLTAGE_AC);
            // Line rotation and temperature have their own categories, so PCLogic can render them
            // differently from the numeric electrical values.
            txtLineFreq.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.LINE_FREQ].Value, DataCategory.FREQUENCY);
            txtLineRot.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.LINE_ROT].Value, DataCategory.PHASE_ROTATION);
            txtTemp.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.T_AMBIENT].Value, DataCategory.TEMPERATURE);

            // Apparent, Real, and Reactive Power on Load
            txtPAppLoad.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.P_LOAD_APPARENT_TOTAL].Value, DataCategory.POWER_AC);
            txtPRealLoad.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.P_LOAD_REAL_TOTAL].Value, DataCategory.POWER_AC);
            txtPReacLoad.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.P_LOAD_REACTIVE_TOTAL].Value, DataCategory.POWER_AC);
            txtPFLoad.Text = PCLogic.getFormattedValue(data.ParamTable[ParamMap.P_LOAD_POWER_FACTOR].Value, DataCategory.POWER_FACTOR);

            //Serial number
            uint axy, bcd;
            // The serial number comes back as two parts through out parameters, and both parts are
            // passed on to GetSerialNumberString.
            SerialNumber.ReadSerialNumberFromData(data, out axy, out bcd);
            // A second part of zero counts as no serial number, so the label is cleared rather
            // than showing a formatted number.
            if (bcd == 0)
            {
                lblSerialNum.Text = "";
            }
            else
            {
                lblSerialNum.Text = "Filter Serial Number: " + SerialNumber.GetSerialNumberString(axy, bcd);
            }
        }

        /// <summary>
        /// Rebuilds the fault list in flwFaults from the controller's error code. The compare
        /// against oldFaultCode means that when the code is unchanged, repeated calls leave the
        /// existing controls untouched. The panel always holds three groups in the order Filter,
        /// Filter Line and Filter Load. Each group starts with a separator and lists its displayed
        /// faults, or a single status-OK row if it has none.
        /// </summary>
        private void updateStatusWindow()
        {
            ulong errorCode = logic.getErrorCode();

            if (oldFaultCode != errorCode)
            {
                // The new code is stored before the rebuild, so the next call compares against
                // what is about to be shown.
                oldFaultCode = errorCode;

                // Clearing first drops every control from the previous code, so faults that are no
                // longer active disappear.
                flwFaults.Controls.Clear();

                // count holds the number of faults actually shown in the current group. It is
                // reset before each group, so every group decides on its own whether it needs the
                // OK row.
                int count = 0;
                flwFaults.Controls.Add(new FaultSeparator("Filter"));
                foreach (Fault current in FaultManager.getActiveFilterFaults(errorCode))
                {
                    // Faults whose isDisplayed is false are left out and not counted. For example,
                    // a code whose only filter fault is hidden, plus one shown line fault,
                    // produces Filter with OK, Filter Line with that fault, and Filter Load with
                    // OK.
                    if (current.isDisplayed)
                    {
                        flwFaults.Controls.Add(new FaultDisplay(current));
                        count++;
                    }
                }

                // Without this the Filter group would show only its separator when nothing is
                // displayed.
                if (count == 0)
                {
                    flwFaults.Controls.Add(new FaultDisplay(FaultManager.getStatusOK()));
                }

                count = 0;

                flwFaults.Controls.Add(new FaultSeparator("Filter Line"));

                // The line group takes its faults from the same error code through a separate
                // FaultManager query.
                foreach (Fault current in FaultManager.getActiveLineFaults(errorCode))
                {
                    if (current.isDisplayed)
                    {
                        flwFaults.Controls.Add(new FaultDisplay(current));
                        count++;
                    }
                }

                if (count == 0)
                {
                    flwFaults.Controls.Add(new FaultDisplay(FaultManager.getStatusOK()));
                }

                count = 0;

                flwFaults.Controls.Add(new FaultSeparator("Filter Load"));

                // Load faults are the last group, so they always end up at the bottom of the flow
                // panel.
                foreach (Fault current in FaultManager.getActiveLoadFaults(errorCode))
                {
                    if (current.isDisplayed)
                    {
                        flwFaults.Controls.Add(new FaultDisplay(current));
                        count++;
                    }
                }

                if (count == 0)
                {
                    flwFaults.Controls.Add(new FaultDisplay(FaultManager.getStatusOK()));
                }
            }
        }

        /// <summary>
        /// Update the graphs with new data
        /// </summary>
        /// <returns>True always</returns>
        private bool drawCharts()
        {
            // Rebinds the charts for the waveform selected in currentDisplay and tells logic which
            // waveform is active. Charts for the other selections keep the points they were last
            // given.
            logic.activeWaveform = currentDisplay;

            if (currentDisplay == WaveformTypes.LINE_VOLTAGE)
            {
                // Update time axis to account for change in line frequency.
                // Default to 60 Hz if the line frequency is not set.
                double lineFreq = 60.0;
                // The line frequency is used only if the parameter exists and is nonzero.
                // Otherwise 60 Hz is kept, which avoids dividing by zero in the time step below.
                if (data.ParamTable.Contains(ParamMap.LINE_FREQ)
                    && data.ParamTable[ParamMap.LINE_FREQ].Value != 0)
                {
                    // Dividing the raw value by the FREQUENCY scale factor gives the frequency in
                    // hertz for the time step.
                    lineFreq = data.ParamTable[ParamMap.LINE_FREQ].Value
                        / DataScale.GetScaleFactor(DataCategory.FREQUENCY);
                }

                List<double> normalizedTime = new List<double>();
                double normalizedTimeCounter = 0.0;

                // One time value is made per sample of trace 0, and each step is 1000 / (lineFreq
                // * 128) milliseconds. At 60 Hz a step is about 0.1302 ms, so 128 samples end near
                // 16.67 ms. At 50 Hz a step is 0.15625 ms, so 128 samples end at 20 ms. The first
                // point sits at one step, not at zero.
                for (int axisIter = 0; axisIter < data.TraceTable[0].data.Length; axisIter++)
                {

                    normalizedTimeCounter = normalizedTimeCounter + ((1.0 / (lineFreq * 128.0)) * 1000.0);
                    normalizedTime.Add(normalizedTimeCounter);
                }

                chartLineVoltageWaveform.ChartAreas[0].AxisX.Minimum = 0.0;
                chartLineVoltageWaveform.ChartAreas[0].AxisX.Interval = waveformTimeAxisInterval;
                // The axis ends at the last time rounded up, for example 16.67 becomes 17. An
                // empty trace falls back to 25.
                chartLineVoltageWaveform.ChartAreas[0].AxisX.Maximum = normalizedTime.Count > 0 ? Math.Ceiling(normalizedTime.Last()) : 25.0;
                // All three phases share the time list built from trace 0, so phases B and C are
                // plotted against the sample count of phase A.
                chartLineVoltageWaveform.Series["LVW Phase A"].Points.DataBindXY(normalizedTime, data.TraceTable[0].data);
                chartLineVoltageWaveform.Series["LVW Phase B"].Points.DataBindXY(normalizedTime, data.TraceTable[1].data);
                chartLineVoltageWaveform.Series["LVW Phase C"].Points.DataBindXY(normalizedTime, data.TraceTable[2].data);
                // A fixed Y range of plus and minus waveformCurrentMinMax is used only when trace
                // 0 stays strictly inside that band and neither its maximum nor its minimum is
                // exactly zero. An all-zero trace therefore still gets the automatic range.
                if (data.TraceTable[0].Maximum() < waveformCurrentMinMax && data.TraceTable[0].Minimum() > -waveformCurrentMinMax
                    && data.TraceTable[0].Maximum() != 0.0 && data.TraceTable[0].Minimum() != 0.0)
                {
                    chartLineVoltageWaveform.ChartAreas[0].AxisY.Maximum = waveformCurrentMinMax;
                    chartLineVoltageWaveform.ChartAreas[0].AxisY.Minimum = -waveformCurrentMinMax;
                }
                else
                {
                    // Setting NaN on an axis limit lets the chart pick that limit from the data.
                    chartLineVoltageWaveform.ChartAreas[0].AxisY.Maximum = double.NaN;
                    chartLineVoltageWaveform.ChartAreas[0].AxisY.Minimum = double.NaN;
                }

                chartLineVoltageSpectrum.ChartAreas[0].AxisX.Minimum = 0.0;
                // Trackbar values are integers, so these divisions truncate. For example, a
                // harmonic value of 50 gives an X interval of 5 and a maximum of 25, and a
                // magnitude value of 9 gives a Y interval of 4.
                chartLineVoltageSpectrum.ChartAreas[0].AxisX.Interval = trackBarLineVoltageSpectrumHarmonic.Value / 10;
                chartLineVoltageSpectrum.ChartAreas[0].AxisX.Maximum = trackBarLineVoltageSpectrumHarmonic.Value / 2;
                chartLineVoltageSpectrum.ChartAreas[0].AxisY.Minimum = 0.0;
                chartLineVoltageSpectrum.ChartAreas[0].AxisY.Interval = trackBarLineVoltageSpectrumMag.Value / 2;
                chartLineVoltageSpectrum.ChartAreas[0].AxisY.Maximum = trackBarLineVoltageSpectrumMag.Value;
                // Spectra are bound by Y only, so each point's X is its index within the trace.
                // Traces 15 to 17 hold the line voltage spectra for phases A, B and C.
                chartLineVoltageSpectrum.Series["LVS Phase A"].Points.DataBindY(data.TraceTable[15].data);
                chartLineVoltageSpectrum.Series["LVS Phase B"].Points.DataBindY(data.TraceTable[16].data);
                chartLineVoltageSpectrum.Series["LVS Phase C"].Points.DataBindY(data.TraceTable[17].data);
            }

            // Line Current Waveform and Spectrum
            else if (currentDisplay == WaveformTypes.LINE_CURRENT)
            {
                // This display and the two load displays take X values from logic.Time rather than
                // building a time list from the line frequency here.
                chartLineCurrentWaveform.ChartAreas[0].AxisX.Minimum = 0.0;
                chartLineCurrentWaveform.ChartAreas[0].AxisX.Interval = waveformTimeAxisInterval;
                chartLineCurrentWaveform.ChartAreas[0].AxisX.Maximum = logic.Time.Count > 0 ? Math.Ceiling(logic.Time.Last()) : 25.0;
                chartLineCurrentWaveform.Series["LCW Phase A"].Points.DataBindXY(logic.Time, data.TraceTable[3].data);
                chartLineCurrentWaveform.Series["LCW Phase B"].Points.DataBindXY(logic.Time, data.TraceTable[4].data);
                chartLineCurrentWaveform.Series["LCW Phase C"].Points.DataBindXY(logic.Time, data.TraceTable[5].data);
                // Line current uses fixed limits instead of waveformCurrentMinMax. A phase A trace
                // between -4.1 and 4.2 gets a range of plus and minus 6. One that reaches 7 falls
                // back to the automatic range.
                if (data.TraceTable[3].Maximum() < 5.0 && data.TraceTable[3].Minimum() > -5.0
                    && data.TraceTable[3].Maximum() != 0.0 && data.TraceTable[3].Minimum() != 0.0)
                {
                    chartLineCurrentWaveform.ChartAreas[0].AxisY.Maximum = 6.0;
                    chartLineCurrentWaveform.ChartAreas[0].AxisY.Minimum = -6.0;
                }
                else
                {
                    chartLineCurrentWaveform.ChartAreas[0].AxisY.Maximum = double.NaN;
                    chartLineCurrentWaveform.ChartAreas[0].AxisY.Minimum = double.NaN;
                }

                chartLineCurrentSpectrum.ChartAreas[0].AxisX.Minimum = 0.0;
                chartLineCurrentSpectrum.ChartAreas[0].AxisX.Interval = trackBarLineCurrentSpectrumHarmonic.Value / 10;
                chartLineCurrentSpectrum.ChartAreas[0].AxisX.Maximum = trackBarLineCurrentSpectrumHarmonic.Value / 2;
                chartLineCurrentSpectrum.ChartAreas[0].AxisY.Minimum = 0.0;
                chartLineCurrentSpectrum.ChartAreas[0].AxisY.Interval = trackBarLineCurrentSpectrumMag.Value / 2;
                chartLineCurrentSpectrum.ChartAreas[0].AxisY.Maximum = trackBarLineCurrentSpectrumMag.Value;
                // Traces 18 to 20 are the line current spectra, following the same A, B, C order.
                chartLineCurrentSpectrum.Series["LCS Phase A"].Points.DataBindY(data.TraceTable[18].data);
                chartLineCurrentSpectrum.Series["LCS Phase B"].Points.DataBindY(data.TraceTable[19].data);
                chartLineCurrentSpectrum.Series["LCS Phase C"].Points.DataBindY(data.TraceTable[20].data);
            }

            // Load Voltage Waveform and Spectrum
            else if (currentDisplay == WaveformTypes.LOAD_VOLTAGE)
            {
                // Load voltage uses traces 6 to 8 and the same waveformCurrentMinMax band test as
                // line voltage, applied to trace 6.
                chartLoadVoltageWaveform.ChartAreas[0].AxisX.Minimum = 0.0;
                chartLoadVoltageWaveform.ChartAreas[0].AxisX.Interval = waveformTimeAxisInterval;
                chartLoadVoltageWaveform.ChartAreas[0].AxisX.Maximum = logic.Time.Count > 0 ? Math.Ceiling(logic.Time.Last()) : 25.0;
                chartLoadVoltageWaveform.Series["DVW Phase A"].Points.DataBindXY(logic.Time, data.TraceTable[6].data);
                chartLoadVoltageWaveform.Series["DVW Phase B"].Points.DataBindXY(logic.Time, data.TraceTable[7].data);
                chartLoadVoltageWaveform.Series["DVW Phase C"].Points.DataBindXY(logic.Time, data.TraceTable[8].data);
                if (data.TraceTable[6].Maximum() < waveformCurrentMinMax && data.TraceTable[6].Minimum() > -waveformCurrentMinMax
                    && data.TraceTable[6].Maximum() != 0.0 && data.TraceTable[6].Minimum() != 0.0)
                {
                    chartLoadVoltageWaveform.ChartAreas[0].AxisY.Maximum = waveformCurrentMinMax;
                    chartLoadVoltageWaveform.ChartAreas[0].AxisY.Minimum = -waveformCurrentMinMax;
                }
                else
                {
                    chartLoadVoltageWaveform.ChartAreas[0].AxisY.Maximum = double.NaN;
                    chartLoadVoltageWaveform.ChartAreas[0].AxisY.Minimum = double.NaN;
                }

                chartLoadVoltageSpectrum.ChartAreas[0].AxisX.Minimum = 0.0;
                chartLoadVoltageSpectrum.ChartAreas[0].AxisX.Interval = trackBarLoadVoltageSpectrumHarmonic.Value / 10;
                chartLoadVoltageSpectrum.ChartAreas[0].AxisX.Maximum = trackBarLoadVoltageSpectrumHarmonic.Value / 2;
                chartLoadVoltageSpectrum.ChartAreas[0].AxisY.Minimum = 0.0;
                chartLoadVoltageSpectrum.ChartAreas[0].AxisY.Interval = trackBarLoadVoltageSpectrumMag.Value / 2;
                chartLoadVoltageSpectrum.ChartAreas[0].AxisY.Maximum = trackBarLoadVoltageSpectrumMag.Value;
                // Traces 21 to 23 hold the load voltage spectra.
                chartLoadVoltageSpectrum.Series["DVS Phase A"].Points.DataBindY(data.TraceTable[21].data);
                chartLoadVoltageSpectrum.Series["DVS Phase B"].Points.DataBindY(data.TraceTable[22].data);
                chartLoadVoltageSpectrum.Series["DVS Phase C"].Points.DataBindY(data.TraceTable[23].data);
            }

            // Load Current Waveform and Spectrum
            else if (currentDisplay == WaveformTypes.LOAD_CURRENT)
            {
                // Load current uses traces 9 to 11 and the same fixed band of 5 with limits of 6
                // as line current, tested on trace 9.
                chartLoadCurrentWaveform.ChartAreas[0].AxisX.Minimum = 0.0;
                chartLoadCurrentWaveform.ChartAreas[0].AxisX.Interval = waveformTimeAxisInterval;
                chartLoadCurrentWaveform.ChartAreas[0].AxisX.Maximum = logic.Time.Count > 0 ? Math.Ceiling(logic.Time.Last()) : 25.0;
                chartLoadCurrentWaveform.Series["DCW Phase A"].Points.DataBindXY(logic.Time, data.TraceTable[9].data);
                chartLoadCurrentWaveform.Series["DCW Phase B"].Points.DataBindXY(logic.Time, data.TraceTable[10].data);
                chartLoadCurrentWaveform.Series["DCW Phase C"].Points.DataBindXY(logic.Time, data.TraceTable[11].data);
                if (data.TraceTable[9].Maximum() < 5.0 && data.TraceTable[9].Minimum() > -5.0
                    && data.TraceTable[9].Maximum() != 0.0 && data.TraceTable[9].Minimum() != 0.0)
                {
                    chartLoadCurrentWaveform.ChartAreas[0].AxisY.Maximum = 6.0;
                    chartLoadCurrentWaveform.ChartAreas[0].AxisY.Minimum = -6.0;
                }
                else
                {
                    chartLoadCurrentWaveform.ChartAreas[0].AxisY.Maximum = double.NaN;
                    chartLoadCurrentWaveform.ChartAreas[0].AxisY.Minimum = double.NaN;
                }

                chartLoadCurrentSpectrum.ChartAreas[0].AxisX.Minimum = 0.0;
                chartLoadCurrentSpectrum.ChartAreas[0].AxisX.Interval = trackBarLoadCurrentSpectrumHarmonic.Value / 10;
                chartLoadCurrentSpectrum.ChartAreas[0].AxisX.Maximum = trackBarLoadCurrentSpectrumHarmonic.Value / 2;
                chartLoadCurrentSpectrum.ChartAreas[0].AxisY.Minimum = 0.0;
                chartLoadCurrentSpectrum.ChartAreas[0].AxisY.Interval = trackBarLoadCurrentSpectrumMag.Value / 2;
                chartLoadCurrentSpectrum.ChartAreas[0].AxisY.Maximum = trackBarLoadCurrentSpectrumMag.Value;
                // Traces 24 to 26 hold the load current spectra.
                chartLoadCurrentSpectrum.Series["DCS Phase A"].Points.DataBindY(data.TraceTable[24].data);
                chartLoadCurrentSpectrum.Series["DCS Phase B"].Points.DataBindY(data.TraceTable[25].data);
                chartLoadCurrentSpectrum.Series["DCS Phase C"].Points.DataBindY(data.TraceTable[26].data);
            }

            // No path returns anything other than true, whichever display was selected.
            return true;
        }
    }
}
