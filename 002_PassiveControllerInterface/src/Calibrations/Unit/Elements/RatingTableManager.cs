/*
 * Fills a grid with one row per rating-table address and colours each row by whether the current
 * value matches the wanted one. Each row shows the description, default, current and wanted
 * values. UpdateRatingTableView drives the flow: each entry queues a parameter read, is turned
 * into display strings and added as a row, then its row is found by address and coloured. Current
 * values of some unsigned parameters are shown in 16-bit unsigned form so they can match the
 * wanted numbers.
 */
using ParameterManager;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PassiveControllerInterface.Calibrations.Unit.Elements
{
    public class RatingTableManager
    {
        /// <summary>
        /// Inclusive address range whose unsigned parameters get the negative-value conversion
        /// below.
        /// </summary>
        private const int RATING_TABLE_UNSIGNED_RANGE_MIN = 530;
        private const int RATING_TABLE_UNSIGNED_RANGE_MAX = 553;

        private readonly FixtureCalibrationController controller;
        private readonly DataGridView dgvRatingTable;

        public RatingTableManager(FixtureCalibrationController controller, DataGridView dgvRatingTable)
        {
            this.controller = controller;
            this.dgvRatingTable = dgvRatingTable;
        }
        public void UpdateRatingTableView()
        {
            // When the filter data is incomplete the grid is left as it was, neither cleared nor
            // refilled.
            if (controller.Filter.IsNonCustomFilterDataComplete())
            {
                var ratingTable = controller.GetRatingTable(true);
                // Clearing first keeps repeated calls from stacking duplicate rows.
                dgvRatingTable.Rows.Clear();

                foreach (var entry in ratingTable)
                {
                    ProcessRatingTableEntry(entry);
                }

                dgvRatingTable.Refresh();
            }
        }
        private void ProcessRatingTableEntry(KeyValuePair<int, int> entry)
        {
            // The row is built from the value the parameter table holds at this point, directly
            // after the read is queued.
            controller.data.ParamTable.EnqueueReadParam(entry.Key, true);
            var paramInfo = GetParameterDisplayInfo(entry);
            dgvRatingTable.Rows.Add(paramInfo.Address, paramInfo.Description, paramInfo.Default, paramInfo.CurVal, paramInfo.WantedVal);
            ApplyRowHighlighting(paramInfo, entry.Value.ToString());
        }
        public (string Address, string Description, string Default, string CurVal, string WantedVal) GetParameterDisplayInfo(KeyValuePair<int, int> entry)
        {
            Parameter param = controller.data.ParamTable[entry.Key];
            string address = entry.Key.ToString();
            string description = param.Description;
            string defaultVal = param.Default.ToString();

            // Adjust the current value if parameter is unsigned
            string curVal = AdjustCurrentValueForUnsignedParameters(entry.Key, param);
            string wantedVal = entry.Value.ToString();

            return (address, description, defaultVal, curVal, wantedVal);
        }

        private string AdjustCurrentValueForUnsignedParameters(int address, dynamic param)
        {
            dynamic curValObj = param.Value;
            string curValStr = curValObj.ToString();
            // param is dynamic, so Value and IsSigned are resolved at run time; signed parameters
            // and addresses outside 530 to 553 keep their text unchanged.
            if (address >= RATING_TABLE_UNSIGNED_RANGE_MIN && address <= RATING_TABLE_UNSIGNED_RANGE_MAX && !param.IsSigned)
            {
                if (int.TryParse(curValStr, out int curValInt))
                {
                    if (curValInt < 0)
                    {
                        Console.WriteLine($"Converting negative unsigned value: {curValInt}");
                        // Adding 0x10000 reinterprets a negative 16-bit reading as unsigned: -1
                        // becomes 65535 and -32768 becomes 32768.
                        curValInt += 0x10000;
                        curValStr = curValInt.ToString();
                        Console.WriteLine($"Converted value: {curValStr}");
                    }
                }
            }
            return curValStr;


        }

        private void ApplyRowHighlighting((string Address, string Description, string Default, string CurVal, string WantedVal) paramInfo, string wantedValue)
        {
            var param = controller.data.ParamTable[int.Parse(paramInfo.Address)];

            // Handle special case for DSP_MODEL_NUM if needed
            if (param.BaseName == ParamMap.DSP_MODEL_NUM && wantedValue != paramInfo.CurVal)
            {
                // For the DSP model number only the last digit of the wanted value is compared;
                // wanted 12 against current 2 compares "2" with "2", and the row turns green.
                wantedValue = wantedValue.Substring(wantedValue.Length - 1);
            }

            // The comparison is between strings, so both values must be formatted identically to
            // count as a match.
            if (wantedValue != paramInfo.CurVal)
            {
                HighlightMismatchedParameter(paramInfo.Address, param.BaseName);
            }
            else
            {
                HighlightMatchedParameter(paramInfo.Address);
            }
        }

        private void HighlightMismatchedParameter(string address, string baseName)
        {
            // Every row with this address is coloured, not just the row added last.
            foreach (DataGridViewRow row in dgvRatingTable.Rows)
            {
                if (row.Cells[0].Value?.ToString() == address)
                {
                    // A mismatched control-mode row is blue rather than red; every other mismatch
                    // is red.
                    var (backColor, foreColor) = baseName == ParamMap.SYS_CONTROL_MODE
                        ? (Color.Blue, Color.White)
                        : (Color.Red, Color.White);

                    HighlightDataGridRow(row, backColor, foreColor);
                }
            }
        }

        private void HighlightMatchedParameter(string address)
        {
            foreach (DataGridViewRow row in dgvRatingTable.Rows)
            {
                if (row.Cells[0].Value?.ToString() == address)
                {
                    HighlightDataGridRow(row, Color.Green, Color.White);
                }
            }
        }

        private void HighlightDataGridRow(DataGridViewRow row, Color backColor, Color foreColor)
        {
            row.DefaultCellStyle.BackColor = backColor;
            row.DefaultCellStyle.ForeColor = foreColor;
        }
    }
}
