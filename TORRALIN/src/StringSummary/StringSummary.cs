/*
 * Shows a summary panel for one string of cells: Max and Min values with the one-based cell each
 * came from, an Avg value, and up to eight name/value rows below them. Setting Type picks the unit
 * suffix and number format, and it wipes every label and row, so it must come before any value
 * setter; values set before it are lost. Every public setter passes its work to setMax, setMin,
 * setAvg or setRow. setRow writes into the parallel rowName and rowValue arrays, and showRows then
 * rebuilds both multi-line labels from those arrays.
 */
using System.Windows.Forms;

namespace StringSummary
{
    public partial class StringSummary : UserControl
    {
        /// <summary>
        /// ST_RESISTANCE and ST_INTERCELL_RESISTANCE both fall to the default branch of Type, so
        /// they share the µΩ unit and the whole-number format; a new member added here lands in
        /// that branch too unless it gets its own case.
        /// </summary>
        public enum stringSummaryType { ST_CELL_VOLTAGE, ST_TEMPERATURE_F, ST_TEMPERATURE_C, ST_RESISTANCE, ST_INTERCELL_RESISTANCE }

        // Unit and number format of Max/Min/Avg; the rows below them depend on the type too.
        private string unit = "V";
        /// <summary>
        /// A custom .NET numeric format applied to Max, Min and Avg. For example, 3.14159 with
        /// "0.000" shows as 3.142.
        /// </summary>
        private string format = "0.000";
        /// <summary>
        /// Indexed by row slot 0 to 7, with the name and value of a row at the same index so the
        /// lines of the two labels stay aligned. A row index of 8 or more throws
        /// IndexOutOfRangeException in setRow.
        /// </summary>
        private string[] rowName = new string[8];
        private string[] rowValue = new string[8];

        public StringSummary()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set first by every caller: picks the unit and clears all values and rows.
        /// </summary>
        public stringSummaryType Type
        {
            set
            {
                switch (value)
                {
                    case stringSummaryType.ST_CELL_VOLTAGE:
                        unit = "V";
                        format = "0.000";
                        break;
                    case stringSummaryType.ST_TEMPERATURE_F:
                        unit = "°F";
                        // ".0" has no digit placeholder before the point, so 0.5 shows as ".5"
                        // while 25.34 shows as "25.3".
                        format = ".0";
                        break;
                    case stringSummaryType.ST_TEMPERATURE_C:
                        unit = "°C";
                        format = ".0";
                        break;
                    default:
                        // Example: with Type set to ST_RESISTANCE, a reading of 412.6 shows as
                        // "413µΩ".
                        unit = "µΩ";
                        format = "0";
                        break;
                }
                labelMax.Text = "Max:";
                labelMin.Text = "Min:";
                labelAvg.Text = "Avg:";
                labelMaxValue.Text = labelMinValue.Text = labelAvgValue.Text = "";
                for (int i = 0; i < 8; i++)
                {
                    rowName[i] = rowValue[i] = "";
                }
                // Pushes the emptied arrays to the screen; without this call, rows from the
                // previous type would stay visible.
                showRows();
            }
        }

        // Cells come zero-based within the string and are shown one-based.
        public void setMaxCell(byte cell, float v) { setMax(cell, v); }
        public void setMinCell(byte cell, float v) { setMin(cell, v); }
        public void setAvgCell(float v) { setAvg(v); }
        public void setMaxTemperature(byte cell, float v) { setMax(cell, v); }
        public void setMinTemperature(byte cell, float v) { setMin(cell, v); }
        public void setAvgTemperature(float v) { setAvg(v); }
        public void setMaxInternal(byte cell, float v) { setMax(cell, v); }
        public void setMinInternal(byte cell, float v) { setMin(cell, v); }
        public void setAvgInternal(float v) { setAvg(v); }
        public void setMaxIntercell(byte cell, float v) { setMax(cell, v); }
        public void setMinIntercell(byte cell, float v) { setMin(cell, v); }
        public void setAvgIntercell(float v) { setAvg(v); }

        public float ov
        {
            // Example: 54.126 shows as "54.13V". This shares row 0 with "Cable +" from
            // setChargerCable, and whichever call runs last wins.
            set { setRow(0, "OV:", value.ToString("0.00") + "V"); }
        }

        // Raw reading; the monitor sends it in amps, as the report and the history export show it.
        public float stringCurrent
        {
            set { setRow(1, "Current:", value.ToString("0") + "A"); }
        }

        // 65535 means no reading, and the row stays empty.
        public ushort rippleCurrent
        {
            set
            {
                if (value == 65535)
                    setRow(2, "", "");
                else
                    setRow(2, "Ripple:", value.ToString() + "A");
            }
        }

        public void setPGroundFault(uint resistance, float volts)
        {
            // Example: resistance 1500 and volts 12.06 give "1500kohm 12.1V" in row 3.
            setRow(3, "+GF:", resistance.ToString() + "kohm " + volts.ToString("0.0") + "V");
        }

        public void setMGroundFault(uint resistance, float volts)
        {
            setRow(4, "-GF:", resistance.ToString() + "kohm " + volts.ToString("0.0") + "V");
        }

        public void setChargerCable(float positive, float negative)
        {
            // The suffix comes from whatever Type was last set, not from a fixed unit. These two
            // rows overwrite the OV and Current rows at indexes 0 and 1.
            setRow(0, "Cable +:", positive.ToString("0") + unit);
            setRow(1, "Cable -:", negative.ToString("0") + unit);
        }

        // Intercell "cell" links cell+1 to cell+2 (one-based).
        public void setIntertier(byte slot, byte cell, ushort value)
        {
            // Example: with slot 5, cell 11, value 240 and an intercell Type, row 5 reads "IT
            // (12):" with value "240µΩ". A slot above 7 throws.
            setRow(slot, "IT (" + (cell + 1).ToString() + "):", value.ToString() + unit);
        }

        private void setMax(byte cell, float v)
        {
            // cell + 1 is computed as int, so byte 255 shows as 256 rather than wrapping. Example:
            // cell 0 gives "Max (1):".
            labelMax.Text = "Max (" + (cell + 1).ToString() + "):";
            labelMaxValue.Text = v.ToString(format) + unit;
        }

        private void setMin(byte cell, float v)
        {
            labelMin.Text = "Min (" + (cell + 1).ToString() + "):";
            labelMinValue.Text = v.ToString(format) + unit;
        }

        private void setAvg(float v)
        {
            // The Avg label keeps the "Avg:" set by Type, because an average has no single cell to
            // name.
            labelAvgValue.Text = v.ToString(format) + unit;
        }

        private void setRow(int row, string name, string value)
        {
            rowName[row] = name;
            rowValue[row] = value;
            // Every row change redraws both labels, so setting several rows redraws once per row.
            showRows();
        }

        private void showRows()
        {
            // Example: with only rows 0 and 2 set, the join gives "OV:\n\nRipple:" plus five
            // trailing newlines, which TrimEnd removes; the blank middle line is kept so names
            // still line up with values.
            labelRows.Text = string.Join("\n", rowName).TrimEnd('\n');
            labelRowValues.Text = string.Join("\n", rowValue).TrimEnd('\n');
        }
    }
}
