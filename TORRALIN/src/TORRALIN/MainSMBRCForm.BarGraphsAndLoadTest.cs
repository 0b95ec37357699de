/*
 * Draws per-cell readings as bar graphs on a ZedGraph control and fills the per-string summary
 * panels, then drives the load-test tab. The two bar-graph methods walk the reading array string
 * by string. Each string's bars are followed by a blank separator slot, and each bar is coloured
 * against its thresholds. Before calling displayStringSummary for each string, they leave that
 * string's extremes, their cell positions and its average in the form's Max, Min, MaxCell, MinCell
 * and avg fields. The display*StringSummary helpers copy values for one string into a
 * StringSummary control. On the load-test side, a button requests a test and radio buttons replot
 * one of three 1024-sample series with its statistics; export writes those series to a
 * tab-separated text file.
 */
using StringSummary;
using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using ZedGraph;

namespace TORRALIN
{
    public partial class MainSMBRCForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads y string by string, TotalStringCell entries per string, and plots totalCell +
        /// totalString - 1 slots: each string's cells, then one empty slot between strings. Each
        /// slot's colour code is 1 below Low, 2 in range and 3 above High; these map to yellow,
        /// green and red through the Z gradient below. type is only passed on to
        /// displayStringSummary.
        /// </summary>
        private void DrawCellReadingBargraph(ZedGraphControl Graph, string Title, string YTitle, double[] y, float High, float Low, byte type)
        {
            ///	Draw bar graph depend on graph type

            bool bIntercell = Title.Contains("Intercell");

            GraphPane MyPane = Graph.GraphPane;

            MyPane.CurveList.Clear();
            MyPane.Title.Text = Title; // set title
            MyPane.XAxis.Title.Text = "Cell"; // set x label
            MyPane.YAxis.Title.Text = YTitle; // set y label


            uint s, i;

            uint totalCell = TORRALIN.configuration.TotalCell;
            uint totalString = TORRALIN.configuration.TotalString;
            uint c = TORRALIN.configuration.TotalStringCell;

            // Intercell readings sit between neighbouring cells, so a string has one fewer of them
            // than cells. The c != 0 guard keeps the unsigned count from wrapping.
            if (Title.Contains("Intercell") && c != 0)
            {
                c--;
            }

            enableStringSummary(totalString);
            double stringAvg = this.getCalnorixAverageReading(totalCell, y);
            // Example: 3 strings of 4 cells gives 12 + 3 - 1 = 14 slots, laid out as 4 bars, gap,
            // 4 bars, gap, 4 bars.
            double[] szPlot = new double[totalCell + totalString - 1];
            double[] colorPlot = new double[totalCell + totalString - 1];
            string[] label = new string[totalCell + totalString - 1];

            double v;
            // c1 indexes the input array and c2 indexes plot slots. They drift apart because
            // separators advance only c2, while the skipped intercell entry advances only c1.
            uint c1 = 0;
            uint c2 = 0;
            // 100000 is the "no nonzero reading seen" sentinel, both here and for the per-string
            // Min; it is tested again after the loop.
            double allMax = 0, allMin = 100000;

            for (s = 0; s < totalString; s++)
            {
                double sum = 0;
                // The shared Max and Min fields are reset for every string, so each string's
                // summary covers only its own cells.
                Max = 0f;
                Min = 100000f;
                int readingCount = 0;
                for (i = 0; i < c; i++)
                {
                    szPlot[c2] = v = y[c1];


                    // A zero reading counts as missing: it is left out of the average and of Min,
                    // but it is still plotted and coloured.
                    if (v != 0f)
                    {
                        sum += v;
                        readingCount++;
                    }



                    // The lookup uses the plot slot index, not the input index; 255 means the slot
                    // is not an intertier link. Intertier links are judged only against their own
                    // setup's High, so they are never coloured yellow.
                    byte intertier = isIntertier(c2);
                    if (bIntercell && intertier != 255)
                    {
                        SIntertier setup = new SIntertier();
                        setup = TORRALIN.majorThreshold.getIntertierSetup(intertier);
                        if (v > setup.High)
                        {
                            colorPlot[c2] = 3;
                            // For the exact title "Cell Voltage", when the high-cell alarm is
                            // disabled, over-limit bars stay green.
                            if ((Title == "Cell Voltage" && !TORRALIN.majorThreshold.enableHighCell))
                                colorPlot[c2] = 2;
                        }
                        else
                        {
                            colorPlot[c2] = 2;
                        }
                    }
                    else
                    {
                        if (v > High)
                        {
                            colorPlot[c2] = 3;
                            if ((Title == "Cell Voltage" && !TORRALIN.majorThreshold.enableHighCell))
                                colorPlot[c2] = 2;
                        }
                        else if (v < Low)
                        {
                            // With Low above zero, a missing (zero) reading lands here and shows
                            // yellow.
                            colorPlot[c2] = 1;
                        }
                        else
                        {
                            colorPlot[c2] = 2;
                        }

                    }

                    if (v > Max)
                    {
                        Max = v;
                        // MaxCell and MinCell hold the 0-based position within the string, not the
                        // plot slot.
                        MaxCell = i;
                    }

                    if (v < Min && v != 0)
                    {
                        Min = v;
                        MinCell = i;
                    }

                    // Labels are 1-based and restart at 1 for every string.
                    label[c2] = "" + (i + 1);
                    c2++;
                    c1++;
                }

                if (bIntercell)
                {
                    // The input holds TotalStringCell entries per string even for intercell data,
                    // but only c = TotalStringCell - 1 of them are read. This skips the last entry
                    // so the next string starts aligned.
                    c1++;
                }

                if (s + 1 < totalString)
                {
                    // Separator: a zero-height green bar with a blank label. None is added after
                    // the last string.
                    szPlot[c2] = 0;
                    colorPlot[c2] = 2;
                    label[c2] = "";
                    c2++;
                }

                if (readingCount != 0)
                {
                    // The string average covers nonzero readings only, and is 0 when the string
                    // has none.
                    avg = (float)(sum / readingCount);
                }
                else
                {
                    avg = 0;
                }

                // allMax and allMin are taken before the reset below, so an empty string leaves
                // allMin untouched instead of pulling it to 0.
                if (Max > allMax)
                    allMax = Max;
                if (Min < allMin)
                    allMin = Min;
                // A string with no nonzero readings reports 0 for both extremes and both cell
                // positions.
                if (Min == 100000)
                {
                    Max = Min = 0;
                    MaxCell = MinCell = 0;
                }
                displayStringSummary(type, (int)s);
            }

            PointPairList pplList1 = new PointPairList();
            uint a;
            if (!bIntercell)
            {
                // a always equals the final c2. For intercell with 3 strings of 4 cells: 3 × 3
                // bars + 2 gaps = 11 = 12 - 1.
                a = totalCell + totalString - 1;
            }
            else
            {
                a = totalCell - 1;
            }
            string[] xLabels = new string[a];
            for (i = 0; i < a; i++)
            {
                // X is 0 because the text axis places bars by their order. Z carries the colour
                // code for the GradientByZ fill.
                pplList1.Add(0, szPlot[i], colorPlot[i]);
                xLabels[i] = label[i];
            }

            Color[] colors = new Color[3] { Color.Yellow, Color.Green, Color.Red };
            Fill blendFill1 = new Fill(colors);
            // Z values from 1 to 3 are spread over the three colours, so codes 1, 2 and 3 pick
            // yellow, green and red.
            blendFill1.Type = FillType.GradientByZ;
            blendFill1.RangeMin = 1;
            blendFill1.RangeMax = 3;
            //add a bar to the graph
            BarItem simBar = MyPane.AddBar("", pplList1, Color.Green);
            simBar.Bar.Fill = blendFill1;

            MyPane.Chart.Fill = new Fill(Color.Black, Color.FromArgb(220, 220, 255), 45.0f);
            MyPane.XAxis.Scale.TextLabels = xLabels;
            MyPane.XAxis.Type = AxisType.Text;

            // Max and Min are set to the extremes across all strings. Widening them to
            // the thresholds puts both alarm lines inside the padded scale.
            this.Max = allMax;
            this.Min = (allMin == 100000) ? 0 : allMin;
            if (High > this.Max)
                this.Max = High;

            if (Low < this.Min)
                this.Min = Low;

            // The padding is 20% of the span on each side. Example: Max 2.3 and Min 1.9 give a
            // span of 0.4, so the axis runs from 1.82 to 2.38.
            double ymax = this.Max + (this.Max - this.Min) * 0.2;
            double ymin = this.Min - (this.Max - this.Min) * 0.2;

            if (ymax < 0 && this.Max >= 0)
                ymax = 0;

            // This keeps an axis whose lowest value is non-negative from dipping below zero.
            // Example: Max 10 and Min 1 would give -0.8, which is clamped to 0.
            if (ymin < 0 && this.Min >= 0)
                ymin = 0;

            MyPane.YAxis.Scale.Max = ymax;
            MyPane.YAxis.Scale.Min = ymin;

            // AxisChange recomputes the X scale, so the Scale.Min and Scale.Max used for the
            // full-width threshold lines are current.
            Graph.AxisChange();

            MyPane.GraphObjList.Clear();
            LineObj line1 = new LineObj(Color.Red, (float)MyPane.XAxis.Scale.Min, High, (float)MyPane.XAxis.Scale.Max, High);
            // A threshold line is drawn only inside the visible range. Because High was folded
            // into Max, this fails only when the data span is zero and no padding was added. For
            // "Cell Voltage", each line also needs its alarm to be enabled.
            if (High < MyPane.YAxis.Scale.Max)
            {
                if ((Title != "Cell Voltage" || TORRALIN.majorThreshold.enableHighCell))
                    MyPane.GraphObjList.Add(line1);
            }
            LineObj line2 = new LineObj(Color.Yellow, (float)MyPane.XAxis.Scale.Min, Low, (float)MyPane.XAxis.Scale.Max, Low);

            if (Low > MyPane.YAxis.Scale.Min)
            {
                if ((Title != "Cell Voltage" || TORRALIN.majorThreshold.enableLowCell))
                    MyPane.GraphObjList.Add(line2);
            }

            Graph.Invalidate();
        }

        /// <summary>
        /// Same layout, colouring and per-string summary as DrawCellReadingBargraph, but High holds
        /// one threshold per plot slot, indexed by c2 with separator slots included. It must
        /// therefore have at least as many entries as there are slots. The high threshold is drawn
        /// as a chain of segments that follows each slot's value instead of one flat line.
        /// </summary>
        private void DrawCellReadingBargraphIndividual(ZedGraphControl Graph, string Title, string YTitle, double[] y, float[] High, float Low, byte type)
        {
            ///	Draw bar graph depend on graph type

            bool bIntercell = Title.Contains("Intercell");

            GraphPane MyPane = Graph.GraphPane;

            MyPane.CurveList.Clear();
            MyPane.Title.Text = Title; // set title
            MyPane.XAxis.Title.Text = "Cell"; // set x label
            MyPane.YAxis.Title.Text = YTitle; // set y label


            uint s, i;

            uint totalCell = TORRALIN.configuration.TotalCell;
            uint totalString = TORRALIN.configuration.TotalString;
            uint c = TORRALIN.configuration.TotalStringCell;

            if (Title.Contains("Intercell") && c != 0)
            {
                c--;
            }

            enableStringSummary(totalString);
            double stringAvg = this.getCalnorixAverageReading(totalCell, y);
            double[] szPlot = new double[totalCell + totalString - 1];
            double[] colorPlot = new double[totalCell + totalString - 1];
            string[] label = new string[totalCell + totalString - 1];

            double v;
            uint c1 = 0;
            uint c2 = 0;
            double allMax = 0, allMin = 100000;

            for (s = 0; s < totalString; s++)
            {
                double sum = 0;
                Max = 0f;
                Min = 100000f;
                int readingCount = 0;
                for (i = 0; i < c; i++)
                {
                    szPlot[c2] = v = y[c1];


                    if (v != 0f)
                    {
                        sum += v;
                        readingCount++;
                    }



                    byte intertier = isIntertier(c2);
                    if (bIntercell && intertier != 255)
                    {
                        SIntertier setup = new SIntertier();
                        setup = TORRALIN.majorThreshold.getIntertierSetup(intertier);
                        if (v > setup.High)
                        {
                            colorPlot[c2] = 3;
                            if ((Title == "Cell Voltage" && !TORRALIN.majorThreshold.enableHighCell))
                                colorPlot[c2] = 2;
                        }
                        else
                        {
                            colorPlot[c2] = 2;
                        }
                    }
                    else
                    {
                        // The per-slot threshold is looked up by plot slot, not by input index.
                        if (v > High[c2])
                        {
                            colorPlot[c2] = 3;
                            if ((Title == "Cell Voltage" && !TORRALIN.majorThreshold.enableHighCell))
                                colorPlot[c2] = 2;
                        }
                        else if (v < Low)
                        {
                            colorPlot[c2] = 1;
                        }
                        else
                        {
                            colorPlot[c2] = 2;
                        }

                    }

                    if (v > Max)
                    {
                        Max = v;
                        MaxCell = i;
                    }

                    if (v < Min && v != 0)
                    {
                        Min = v;
                        MinCell = i;
                    }

                    label[c2] = "" + (i + 1);
                    c2++;
                    c1++;
                }

                if (bIntercell)
                {
                    c1++;
                }

                if (s + 1 < totalString)
                {
                    szPlot[c2] = 0;
                    colorPlot[c2] = 2;
                    label[c2] = "";
                    c2++;
                }

                if (readingCount != 0)
                {
                    avg = (float)(sum / readingCount);
                }
                else
                {
                    avg = 0;
                }

                if (Max > allMax)
                    allMax = Max;
                if (Min < allMin)
                    allMin = Min;
                if (Min == 100000)
                {
                    Max = Min = 0;
                    MaxCell = MinCell = 0;
                }
                displayStringSummary(type, (int)s);
            }

            PointPairList pplList1 = new PointPairList();
            uint a;
            if (!bIntercell)
            {
                a = totalCell + totalString - 1;
            }
            else
            {
                a = totalCell - 1;
            }
            string[] xLabels = new string[a];
            for (i = 0; i < a; i++)
            {
                pplList1.Add(0, szPlot[i], colorPlot[i]);
                xLabels[i] = label[i];
            }

            Color[] colors = new Color[3] { Color.Yellow, Color.Green, Color.Red };
            Fill blendFill1 = new Fill(colors);
            blendFill1.Type = FillType.GradientByZ;
            blendFill1.RangeMin = 1;
            blendFill1.RangeMax = 3;
            //add a bar to the graph
            BarItem simBar = MyPane.AddBar("", pplList1, Color.Green);
            simBar.Bar.Fill = blendFill1;

            MyPane.Chart.Fill = new Fill(Color.Black, Color.FromArgb(220, 220, 255), 45.0f);
            MyPane.XAxis.Scale.TextLabels = xLabels;
            MyPane.XAxis.Type = AxisType.Text;

            // The scale covers every string's readings and every slot's threshold.
            this.Max = allMax;
            this.Min = (allMin == 100000) ? 0 : allMin;
            for (int j = 0; j < c2; j++)
                if (High[j] > this.Max)
                    this.Max = High[j];

            if (Low < this.Min)
                this.Min = Low;

            double ymax = this.Max + (this.Max - this.Min) * 0.2;
            double ymin = this.Min - (this.Max - this.Min) * 0.2;

            if (ymax < 0 && this.Max >= 0)
                ymax = 0;

            if (ymin < 0 && this.Min >= 0)
                ymin = 0;

            MyPane.YAxis.Scale.Max = ymax;
            MyPane.YAxis.Scale.Min = ymin;

            Graph.AxisChange();

            MyPane.GraphObjList.Clear();

            // Each slot gets an equal share of the X range. Example: an axis from 0 to 14 with 14
            // slots gives width 1, and slot j spans j to j+1.
            double width = (MyPane.XAxis.Scale.Max - MyPane.XAxis.Scale.Min) / (c2);

            double x = MyPane.XAxis.Scale.Min;

            // Each slot draws two half-width segments. The left half rises from the midpoint with
            // the previous slot's threshold to this slot's High at its centre. The right half runs
            // on to the midpoint with the next slot's threshold. Example: thresholds 2.4 then 2.6
            // meet at 2.5 on the shared edge. The first slot starts flat and the last ends flat.
            for (int j = 0; j < c2; j++)
            {
                if (j == 0)
                {
                    LineObj line1 = new LineObj(Color.Red, (float)x, High[j], (float)(x + width/2), High[j]);
                    // Each segment is kept only when this slot's High is below the top of the
                    // axis, with the same "Cell Voltage" alarm rule as the flat line.
                    if (High[j] < MyPane.YAxis.Scale.Max)
                    {
                        if ((Title != "Cell Voltage" || TORRALIN.majorThreshold.enableHighCell))
                            MyPane.GraphObjList.Add(line1);
                    }
                    line1 = new LineObj(Color.Red, (float)(x + width / 2), High[j], (float)(x + width), High[j] + (High[j + 1] - High[j])/2);
                    if (High[j] < MyPane.YAxis.Scale.Max)
                    {
                        if ((Title != "Cell Voltage" || TORRALIN.majorThreshold.enableHighCell))
                            MyPane.GraphObjList.Add(line1);
                    }
                }
                else if (j == c2 - 1)
                {
                    LineObj line1 = new LineObj(Color.Red, (float)x, High[j - 1] + (High[j] - High[j - 1])/2, (float)(x + width / 2), High[j]);
                    if (High[j] < MyPane.YAxis.Scale.Max)
                    {
                        if ((Title != "Cell Voltage" || TORRALIN.majorThreshold.enableHighCell))
                            MyPane.GraphObjList.Add(line1);
                    }
                    line1 = new LineObj(Color.Red, (float)(x + width / 2), High[j], (float)(x + width), High[j]);
                    if (High[j] < MyPane.YAxis.Scale.Max)
                    {
                        if ((Title != "Cell Voltage" || TORRALIN.majorThreshold.enableHighCell))
                            MyPane.GraphObjList.Add(line1);
                    }
                }
                else
                {
                    LineObj line1 = new LineObj(Color.Red, (float)x, High[j - 1] + (High[j] - High[j - 1])/2, (float)(x + width / 2), High[j]);
                    if (High[j] < MyPane.YAxis.Scale.Max)
                    {
                        if ((Title != "Cell Voltage" || TORRALIN.majorThreshold.enableHighCell))
                            MyPane.GraphObjList.Add(line1);
                    }
                    line1 = new LineObj(Color.Red, (float)(x + width / 2), High[j], (float)(x + width), High[j] + (High[j + 1] - High[j])/2);
                    if (High[j] < MyPane.YAxis.Scale.Max)
                    {
                        if ((Title != "Cell Voltage" || TORRALIN.majorThreshold.enableHighCell))
                            MyPane.GraphObjList.Add(line1);
                    }
                }

                x += width;
            }


            // The low threshold is still a single value, so it stays one full-width line.
            LineObj line2 = new LineObj(Color.Yellow, (float)MyPane.XAxis.Scale.Min, Low, (float)MyPane.XAxis.Scale.Max, Low);

            if (Low > MyPane.YAxis.Scale.Min)
            {
                if ((Title != "Cell Voltage" || TORRALIN.majorThreshold.enableLowCell))
                    MyPane.GraphObjList.Add(line2);
            }

            Graph.Invalidate();
        }

        /// <summary>
        /// Loads one string's cell-voltage summary: extremes, average, a per-string value from
        /// GetOv, string current and ripple current. Ground-fault values are added only in the mode
        /// shown below.
        /// </summary>
        private void displayCellStringSummary(int String, StringSummary.StringSummary ss, byte maxCell, float maxValue, byte minCell, float minValue, float avg)
        {
            ss.Type = StringSummary.StringSummary.stringSummaryType.ST_CELL_VOLTAGE;
            ss.setMaxCell(maxCell, maxValue);
            ss.setMinCell(minCell, minValue);
            ss.setAvgCell(avg);

            ss.ov = TORRALIN.realtimeData.GetOv(String);
            ss.stringCurrent = TORRALIN.realtimeData.GetStringCurrent(String);
            // On "UXIM_E", the ripple current is read only when hardwareStatus reports a baseline.
            // Without one, 65535 is stored instead of the reading.
            if (CMonitor.Name != "UXIM_E")
            {
                ss.rippleCurrent = (ushort)TORRALIN.realtimeData.GetRippleCurrent(String);
            }
            else
            {
                if (TORRALIN.hardwareStatus.baselineExists == true)
                    ss.rippleCurrent = (ushort)TORRALIN.realtimeData.GetRippleCurrent(String);
                else
                    ss.rippleCurrent = 65535;
            }

            // "UXTM" sets no ground-fault values. Other monitors set them only while the mode
            // button reads "Switch to Maintenance Mode".
            if (CMonitor.Name == "UXTM")
            {
            }
            else if (btnMode.Text == "Switch to Maintenance Mode")
            {
                ss.setPGroundFault(TORRALIN.realtimeData.positiveGroundFault, TORRALIN.realtimeData.positiveGroundFaultV);
                ss.setMGroundFault(TORRALIN.realtimeData.negativeGroundFault, TORRALIN.realtimeData.negativeGroundFaultV);
            }
        }

        //Display Temperature string summary
        private void displayTemperatureStringSummary(int String, StringSummary.StringSummary ss, byte maxCell, float maxValue, byte minCell, float minValue, float avg)
        {
            // The summary type follows the configured temperature unit; the values are passed
            // through unchanged.
            if (TORRALIN.configuration.bTemperatureUnitF)
            {
                ss.Type = StringSummary.StringSummary.stringSummaryType.ST_TEMPERATURE_F;
            }
            else
            {
                ss.Type = StringSummary.StringSummary.stringSummaryType.ST_TEMPERATURE_C;
            }

            ss.setMaxTemperature(maxCell, maxValue);
            ss.setMinTemperature(minCell, minValue);
            ss.setAvgTemperature(avg);
        }

        private void displayInternalRStringSummary(int String, StringSummary.StringSummary ss, byte maxCell, float maxValue, byte minCell, float minValue, float avg, float chargerCable1, float chargerCable2)
        {
            ss.Type = StringSummary.StringSummary.stringSummaryType.ST_RESISTANCE;
            ss.setMaxInternal(maxCell, maxValue);
            ss.setMinInternal(minCell, minValue);
            ss.setAvgInternal(avg);
            // Charger cable values are set for every monitor except "UXTM".
            if (CMonitor.Name == "UXTM")
            {
            }
            else
            {
                ss.setChargerCable(chargerCable1, chargerCable2);
            }
        }

        private void displayIntercellRStringSummary(int String, StringSummary.StringSummary ss, byte maxCell, float maxValue, byte minCell, float minValue, float avg)
        {
            ss.Type = StringSummary.StringSummary.stringSummaryType.ST_INTERCELL_RESISTANCE;
            ss.setMaxIntercell(maxCell, maxValue);
            ss.setMinIntercell(minCell, minValue);
            ss.setAvgIntercell(avg);

            SIntertier tier;
            tier = new SIntertier();
            int c = 0;
            // Scans all 8 intertier setups and lists the ones belonging to this string, in order,
            // under a compact index c starting at 0. The resistance is read at the flat index
            // string × TotalStringCell + cell. For example, string 1, cell 3 with 24 cells per
            // string reads index 27. The value is cast to ushort.
            for (int i = 0; i < 8; i++)
            {
                tier = TORRALIN.majorThreshold.getIntertierSetup(i);
                if (tier.String == String)
                {
                    ss.setIntertier((byte)c, tier.Cell, (ushort)TORRALIN.resistance.GetIntercell(tier.String * TORRALIN.configuration.TotalStringCell + tier.Cell));
                    c++;
                }


            }
        }

        /// <summary>
        /// Adds a line break only between lines, so the box never starts with a blank line.
        /// </summary>
        private void AppendTextBoxLine(TextBox tb, string myStr)
        {
            if (tb.Text.Length > 0)
            {
                tb.AppendText(Environment.NewLine);
            }
            tb.AppendText(myStr);
        }

        /// <summary>
        /// Two-pass average over the first totalcell entries. The first pass takes the mean of the
        /// nonzero readings. The second pass drops any reading at or above 1.25 × that mean and
        /// averages the rest. Example: 2, 2, 2, 10 gives a mean of 4 and a cutoff of 5, so the
        /// result is 2. It returns 0 when no reading is nonzero or none stays under the cutoff.
        /// </summary>
        private double getCalnorixAverageReading(uint totalcell, double[] y)
        {
            int readingCount = 0;
            double sum = 0;
            double avg;

            for (int i = 0; i < totalcell; i++)
            {
                if (y[i] != 0)
                {
                    sum += y[i];
                    readingCount++;
                }
            }

            if (readingCount != 0)
            {
                avg = sum / readingCount;

                readingCount = 0;
                sum = 0;

                for (int i = 0; i < totalcell; i++)
                {
                    double v = y[i];
                    if (v != 0f && v < (avg * 1.25))
                    {
                        sum += v;
                        readingCount++;
                    }
                }
                if (readingCount != 0)
                {
                    avg = sum / readingCount;
                }
                else
                {
                    avg = 0;
                }
            }
            else
            {
                avg = 0;
            }
            return avg;
        }

        private void initializeLoadTest()
        {
            // Both combo boxes start on their first entry. buttonLoadTest_Click sends these
            // indexes as the load step and cell channel.
            comboBoxLTCellChannal.SelectedIndex = 0;
            comboBoxLTLoadStep.SelectedIndex = 0;
        }

        /// <summary>
        /// Plots whichever series is checked, then undoes the lock set by buttonLoadTest_Click by
        /// re-enabling both buttons and clearing the wait cursor. If no radio button is checked,
        /// nothing is plotted but the buttons are still released.
        /// </summary>
        private void uiPopulateLoadTest()
        {
            if (radioButtonLTTestI.Checked)
            {
                plotLoadTestGraph("Test I");
            }
            else if (radioButtonLTLoaded.Checked)
            {
                plotLoadTestGraph("Cell Loaded Voltage");
            }
            else if (radioButtonLTUnloaded.Checked)
            {
                plotLoadTestGraph("Cell Unloaded Voltage");
            }

            buttonLoadTest.Enabled = true;
            buttonLoadTestExport.Enabled = true;
            Application.UseWaitCursor = false;

        }

        /// <summary>
        /// The titles must match those used by plotLoadTestGraph; any other title leaves the labels
        /// unchanged. Rms is shown with no decimals, Std with four, and Min, Max and Avg in their
        /// default format.
        /// </summary>
        private void displayDataAnalysis(string title)
        {
            switch (title)
            {
                case "Test I":
                    groupBoxLoadTestDataAnalysis.Text = "Test Current";
                    labelLTMin.Text = "Min: " + TORRALIN.loadTest.minTestI.ToString();
                    labelLTMax.Text = "Max: " + TORRALIN.loadTest.maxTestI.ToString();
                    labelLTAvg.Text = "Avg: " + TORRALIN.loadTest.avgTestI.ToString();
                    labelLTRms.Text = "Rms: " + TORRALIN.loadTest.rmsTesI.ToString("0");
                    labelLTStd.Text = "Std: " + TORRALIN.loadTest.stdTestI.ToString("0.0000");
                    break;
                case "Cell Loaded Voltage":
                    groupBoxLoadTestDataAnalysis.Text = "Loaded Cell Voltage";
                    labelLTMin.Text = "Min: " + TORRALIN.loadTest.minLoaded.ToString();
                    labelLTMax.Text = "Max: " + TORRALIN.loadTest.maxLoaded.ToString();
                    labelLTAvg.Text = "Avg: " + TORRALIN.loadTest.avgLoaded.ToString();
                    labelLTRms.Text = "Rms: " + TORRALIN.loadTest.rmsLoaded.ToString("0");
                    labelLTStd.Text = "Std: " + TORRALIN.loadTest.stdLoaded.ToString("0.0000");
                    break;
                case "Cell Unloaded Voltage":
                    groupBoxLoadTestDataAnalysis.Text = "Unloaded Cell Voltage";
                    labelLTMin.Text = "Min: " + TORRALIN.loadTest.minUnloaded.ToString();
                    labelLTMax.Text = "Max: " + TORRALIN.loadTest.maxUnloaded.ToString();
                    labelLTAvg.Text = "Avg: " + TORRALIN.loadTest.avgUnloaded.ToString();
                    labelLTRms.Text = "Rms: " + TORRALIN.loadTest.rmsUnloaded.ToString("0");
                    labelLTStd.Text = "Std: " + TORRALIN.loadTest.stdUnloaded.ToString("0.0000");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// CheckedChanged fires both for the button losing the check and for the one gaining it.
        /// Both calls plot whichever button is checked at that moment.
        /// </summary>
        private void radioButtonLTTestI_CheckedChanged(object sender, EventArgs e)
        {
            uiPopulateLoadTest();
        }

        private void radioButtonLTLoaded_CheckedChanged(object sender, EventArgs e)
        {
            uiPopulateLoadTest();
        }

        private void radioButtonLTUnloaded_CheckedChanged(object sender, EventArgs e)
        {
            uiPopulateLoadTest();
        }

        /// <summary>
        /// Always plots samples 0 to 1023 from loadTest, using the sample index as X. A title that
        /// matches none of the three series gives an empty curve. The line fill is a five-colour
        /// gradient across X.
        /// </summary>
        private void plotLoadTestGraph(string title)
        {
            zedGraphControlLT.GraphPane.CurveList.Clear();
            zedGraphControlLT.GraphPane.XAxis.Title.Text = "Sample"; // set x label
            zedGraphControlLT.GraphPane.YAxis.Title.Text = "Counts"; // set y label
            zedGraphControlLT.GraphPane.Title.Text = title; // set title

            //Fill graph
            ushort i;
            ZedGraph.PointPairList ppList = new ZedGraph.PointPairList();
            if (title == "Test I")
            {
                for (i = 0; i < 1024; i++)
                {
                    ppList.Add(i, TORRALIN.loadTest.getTestI(i));
                }
            }
            else if (title == "Cell Loaded Voltage")
            {
                for (i = 0; i < 1024; i++)
                {
                    ppList.Add(i, TORRALIN.loadTest.getLoaded(i));
                }
            }
            else if (title == "Cell Unloaded Voltage")
            {
                for (i = 0; i < 1024; i++)
                {
                    ppList.Add(i, TORRALIN.loadTest.getUnloaded(i));
                }
            }

            LineItem myCurve = zedGraphControlLT.GraphPane.AddCurve(zedGraphControlLT.GraphPane.Title.Text, ppList, Color.Black, SymbolType.Circle);
            Color[] clist = new Color[5] { Color.Red, Color.Yellow, Color.Green, Color.Blue, Color.Purple };
            myCurve.Line.Fill = new Fill(clist);
            myCurve.Line.Fill.Type = FillType.GradientByX;
            myCurve.Symbol.Fill = new Fill(Color.Black);
            zedGraphControlLT.GraphPane.Chart.Fill = new Fill(Color.White, Color.FromArgb(220, 220, 255), 45.0f);
            zedGraphControlLT.AxisChange();
            zedGraphControlLT.Invalidate();

            displayDataAnalysis(title);
        }

        private void ButtonLoadRRawCounts_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonLoadTest);
        }

        private void ButtonLoadRRawCounts_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonLoadTest);
        }

        private void ButtonLoadRRawCounts_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonLoadTest);
        }

        private void buttonLoadTest_Click(object sender, EventArgs e)
        {
            radioButtonLTTestI.Checked = true;
            buttonLoadTest.Enabled = false;
            buttonLoadTestExport.Enabled = false;
            Application.UseWaitCursor = true;
            // The combo indexes are sent as bytes for the load step and the cell channel.
            TORRALIN.getLoadTest((byte)comboBoxLTLoadStep.SelectedIndex, (byte)comboBoxLTCellChannal.SelectedIndex);
        }

        private void buttonLoadTestExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();
            // Export needs OK and a non-empty file name. Nothing is written unless
            // Utility.IsDirectoryWritable accepts the chosen folder.
            if (fileDialog.ShowDialog() == DialogResult.OK && (fileDialog.FileName != ""))
            {
                string directory = Path.GetDirectoryName(fileDialog.FileName);
                if (Utility.IsDirectoryWritable(false, directory))
                {
                    // ".txt" is appended only when it appears nowhere in the name; "data.txt.bak"
                    // is left as it is.
                    if (!fileDialog.FileName.Contains(".txt"))
                    {
                        fileDialog.FileName += ".txt";
                    }
                    try
                    {
                        saveLoadTest2File(fileDialog.FileName);
                    }
                    catch (Exception ex)
                    {
                        // A failed write shows the message and returns, so startExcelFile is
                        // called only after a complete write.
                        MessageBox.Show(ex.Message);
                        return;
                    }
                    startExcelFile(fileDialog.FileName);
                }
            }
        }

        private void buttonLoadTestExport_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonLoadTestExport);
        }

        private void buttonLoadTestExport_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonLoadTestExport);
        }

        private void buttonLoadTestExport_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonLoadTestExport);
        }

        /// <summary>
        /// Overwrites the file in ASCII with one header line followed by 1024 tab-separated rows.
        /// Each row holds test current, loaded voltage and unloaded voltage for the same sample, in
        /// the same order as the header.
        /// </summary>
        private void saveLoadTest2File(string fileName)
        {
            // Any exception ends the write here and is passed on to the caller.
            try
            {
                //Open the file
                StreamWriter fileOut = new StreamWriter(fileName, false, Encoding.ASCII);
                string lineOut;

                //Write header
                lineOut = "Test Current" + "\t" + "Loaded Cell Voltage" + "\t" + "Unloaded Cell Voltage";

                fileOut.WriteLine(lineOut);

                //Save other data
                int a;
                for (a = 0; a < 1024; a++)
                {
                    lineOut = TORRALIN.loadTest.getTestI((ushort) a).ToString() + "\t" + TORRALIN.loadTest.getLoaded((ushort)a).ToString() + "\t" + TORRALIN.loadTest.getUnloaded((ushort)a).ToString();
                    fileOut.WriteLine(lineOut);
                }
                fileOut.Close();
            }
            finally
            { }
        }
    }
}
