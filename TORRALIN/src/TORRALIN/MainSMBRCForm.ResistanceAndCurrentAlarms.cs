/*
 * Fills the resistance and intercell bar graphs, the ground-fault label and the current-alarm grid
 * of the main form, and turns alarm thresholds into display text. Each graph method reads per-cell
 * values from the shared TORRALIN state (live resistance data or the baseline). It sizes its
 * arrays by monitor model, 24 for UXTM and 62 otherwise, builds a title from the reading's start
 * time, and passes everything to DrawCellReadingBargraph or DrawCellReadingBargraphIndividual. The
 * two radio buttons redraw the intercell graph in one of two modes through PopulateCellIntercellR.
 * The alarm methods clear the grid and then ask TORRALIN for major and then minor alarms. The two
 * threshold-string methods map a parameter code, a major or minor type and a high or low choice to
 * one threshold field, scaled and followed by its unit.
 */
using System;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using FTD2XX_NET;
using ZedGraph;
using TORRALIN.Properties;
using System.Resources;



namespace TORRALIN
{
    public partial class MainSMBRCForm : Form
    {

        /// <summary>
        /// Redraws InternalRGraph from the live resistance readings when TORRALIN.bComOK is true.
        /// When it is false, the graph is not touched and only the status bar changes.
        /// </summary>
        void PopulateCellInternalR() {
            if (TORRALIN.bComOK) {
                double[] resistanceValue;
                // The monitor name decides how many readings are fetched: 24 for UXTM and 62 for
                // every other name. The array index is passed straight to GetInternal, so readings
                // past the configured TotalCell are still fetched and graphed.
                if (CMonitor.Name == "UXTM"){
                    resistanceValue = new double[24];
                    for (int i = 0; i < 24; i++) {
                        resistanceValue[i] = TORRALIN.resistance.GetInternal(i);
                    }
                }
                else{
                    resistanceValue = new double[62];
                    for (int i = 0; i < 62; i++) {
                        resistanceValue[i] = TORRALIN.resistance.GetInternal(i);
                    }
                }

                // One threshold per graph slot: each string's cells, then the gap slot before the
                // next string. The major high-resistance thresholds take precedence over the minor
                // ones. If neither is active the array stays all zeros, but it is then not used,
                // because the uniform-threshold graph is drawn instead.
                float[] highResistanceThresholds = new float[62 + TORRALIN.configuration.TotalString];
                // Cell i goes to slot i + i / TotalStringCell, so each finished string pushes
                // later cells one slot right. Example: with 12 cells per string, cell 11 lands in
                // slot 11 and cell 12 in slot 13, which leaves slot 12 as the gap. TotalStringCell
                // must be nonzero or the integer division throws.
                if (TORRALIN.configuration.majorAlarmThresholdActive_HighResistance) {
                    for(int i=0;i<TORRALIN.configuration.TotalCell;i++)
                        highResistanceThresholds[i + i / TORRALIN.configuration.TotalStringCell] = (float) majorHighResistanceThresholds[i];
                } else if (TORRALIN.configuration.minorAlarmThresholdActive_HighResistance) {
                    // Uses the same slot placement as the major branch, but with the minor
                    // thresholds. This branch runs only when the major high-resistance alarm is
                    // off.
                    for (int i = 0; i < TORRALIN.configuration.TotalCell; i++)
                        highResistanceThresholds[i + i / TORRALIN.configuration.TotalStringCell] = (float) minorHighResistanceThresholds[i];
                }

                // StartTime has three meanings here. uint.MaxValue is handled as a test still in
                // progress, 0 as no stored reading, and any other value as the time of the reading
                // named in the title.
                if (TORRALIN.resistance.StartTime != uint.MaxValue) {
                    // With no stored reading, every value is zeroed before drawing, so the graph
                    // shows empty bars whatever GetInternal returned.
                    if (TORRALIN.resistance.StartTime == 0){
                        for (int i = 0; i < resistanceValue.Length; i++)
                            resistanceValue[i] = 0;
                        // Both draw calls take the major LowResistance as the low limit. Only the
                        // high side switches between the per-slot array and the single major
                        // HighResistance. The trailing 2 is passed by every resistance draw in
                        // this file, while the intercell draws pass 3.
                        if (TORRALIN.configuration.majorAlarmThresholdActive_HighResistance ||
                            TORRALIN.configuration.minorAlarmThresholdActive_HighResistance)
                            DrawCellReadingBargraphIndividual(InternalRGraph, "No Resistance Reading Found in Monitor", "Resistance (uohm)",
                                resistanceValue, highResistanceThresholds, (float) TORRALIN.majorThreshold.LowResistance, 2);
                        else
                            DrawCellReadingBargraph(InternalRGraph, "No Resistance Reading Found in Monitor", "Resistance (uohm)",
                                resistanceValue, (float) TORRALIN.majorThreshold.HighResistance, (float) TORRALIN.majorThreshold.LowResistance, 2);
                    }
                    else{
                        // Seconds2Date turns the stored StartTime into a CDateTime whose
                        // TimeString is used in the title. The freshly constructed object is
                        // replaced at once.
                        CDateTime allUpdateTime = new CDateTime();
                        allUpdateTime = TORRALIN.Seconds2Date(TORRALIN.resistance.StartTime);
                        // Makes the same threshold choice as the no-reading branch; only the title
                        // and the unzeroed readings differ.
                        if (TORRALIN.configuration.majorAlarmThresholdActive_HighResistance ||
                            TORRALIN.configuration.minorAlarmThresholdActive_HighResistance)
                            DrawCellReadingBargraphIndividual(InternalRGraph, "Cell Internal Resistance on " + allUpdateTime.TimeString, "Resistance (uohm)",
                                resistanceValue, highResistanceThresholds, (float) TORRALIN.majorThreshold.LowResistance, 2);
                        else
                            DrawCellReadingBargraph(InternalRGraph, "Cell Internal Resistance on " + allUpdateTime.TimeString, "Resistance (uohm)",
                                resistanceValue, (float) TORRALIN.majorThreshold.HighResistance,
                                (float) TORRALIN.majorThreshold.LowResistance, 2);
                        // Point values are turned on only after a completed reading and turned off
                        // during a running test. The no-reading branch leaves the setting as it
                        // was.
                        InternalRGraph.IsShowPointValues = true;
                    }
                }
                else{
                    // While the test runs, the raw GetInternal values are drawn unchanged under an
                    // in-progress title.
                    if (TORRALIN.configuration.majorAlarmThresholdActive_HighResistance ||
                        TORRALIN.configuration.minorAlarmThresholdActive_HighResistance)
                        DrawCellReadingBargraphIndividual(InternalRGraph, "Resistance test in progress ", "Resistance (uohm)",
                            resistanceValue, highResistanceThresholds, (float) TORRALIN.majorThreshold.LowResistance, 2);
                    else
                        DrawCellReadingBargraph(InternalRGraph, "Resistance test in progress ", "Resistance (uohm)",
                            resistanceValue, (float) TORRALIN.majorThreshold.HighResistance,
                            (float) TORRALIN.majorThreshold.LowResistance, 2);
                    InternalRGraph.IsShowPointValues = false;
                }
            }
            else{
                // When the link is down, the graph keeps its previous content and only the status
                // bar reports the problem.
                toolStripStatusLabel1.Text = "Not responding!";
            }
            // Set after both branches, so the flag is raised even when the communication check
            // failed and nothing was drawn.
            _loadInternalResistance = true;
        }
        
        /// <summary>
        /// Redraws graphBaselineR from TORRALIN.Baseline with the same 24/62 sizing as the live
        /// graph. It has no zeroing or in-progress case: whenever communication is up, the title is
        /// built from Baseline.StartTime.
        /// </summary>
        void PopulateBaselineCellInternalR() {
            if (TORRALIN.bComOK){
                double[] resistanceValue;
                if (CMonitor.Name == "UXTM"){
                    resistanceValue = new double[24];
                    for (int i = 0; i < 24; i++) {
                        resistanceValue[i] = TORRALIN.Baseline.GetInternal(i);
                    }
                }
                else{
                    // Indexes 0..61 are read from the baseline whatever the configured cell count
                    // is, matching the live resistance graph.
                    resistanceValue = new double[62];
                    for (int i = 0; i < 62; i++) {
                        resistanceValue[i] = TORRALIN.Baseline.GetInternal(i);
                    }
                }

                CDateTime allUpdateTime = new CDateTime();
                allUpdateTime = TORRALIN.Seconds2Date(TORRALIN.Baseline.StartTime);
                // Only the uniform major HighResistance and LowResistance limits are drawn. The
                // per-cell high-resistance thresholds used on the live graph are not applied to
                // the baseline.
                DrawCellReadingBargraph(graphBaselineR, "Baseline Resistance (uohm) on " + allUpdateTime.TimeString, "Baseline Resistance (uohm)", resistanceValue,
                        (float) TORRALIN.majorThreshold.HighResistance,
                        (float) TORRALIN.majorThreshold.LowResistance, 2);
                // _loadBaselineData is raised only on the success path here, unlike
                // _loadInternalResistance, which is set on both paths.
                _loadBaselineData = true;
            }
            else{
                // A failed link leaves graphBaselineR and _loadBaselineData unchanged.
                toolStripStatusLabel1.Text = "Not responding!";
            }
        }



        /// <summary>
        /// Checked selects the plain intercell view (type 0); unchecked selects the intertier view
        /// (type 1).
        /// </summary>
        void radioButtonIntercellScale_CheckedChanged(object sender, EventArgs e) {
            if (radioButtonIntercellScale.Checked){
                PopulateCellIntercellR(0);
            }
            else{
                PopulateCellIntercellR(1);
            }
        }

        /// <summary>
        /// Mirrors the intercell handler with the opposite mapping: checked selects type 1 and
        /// unchecked selects type 0.
        /// </summary>
        void radioButtonIntertierScale_CheckedChanged(object sender, EventArgs e) { 
            if (radioButtonIntertierScale.Checked) { 
                PopulateCellIntercellR(1); 
            } 
            else{    
                PopulateCellIntercellR(0); 
            } 
        }

        /// <summary>
        /// Draws IntercellRGraph in one of two modes. Type 0 plots every GetIntercell reading
        /// against the uniform major intercell limits. Type 1 keeps only the readings at configured
        /// jump links and, when intertier thresholds are enabled, builds a per-slot threshold line.
        /// Any other type value fills no readings, so they stay 0. Unlike the resistance graphs,
        /// this method does not check bComOK.
        /// </summary>
        void PopulateCellIntercellR(byte type) {
            int i;
            SIntertier intertierSetup = new SIntertier();
            int intertier;
            int totalCell;
            // A UXTM monitor has 24 cells and every other model has 62. The readings are sized to
            // match; the thresholds have a slot per cell plus the gaps between strings, as graphed.
            if (CMonitor.Name == "UXTM"){
                totalCell = 24;
            }
            else{
                totalCell = 62;
            }
            // A new double array starts all zeros, so any slot not written below stays 0.
            double[] intercell = new double[totalCell];
            // Sized totalCell + TotalString - 1, one slot less than the resistance threshold
            // array, which uses 62 + TotalString whatever the model.
            float[] intertierResistanceThresholds = new float[totalCell + TORRALIN.configuration.TotalString - 1];
            // In type 0 the threshold array is never filled, and the draw below does not use it.
            if (type == 0){
                for (i = 0; i < totalCell; i++) {
                    intercell[i] = TORRALIN.resistance.GetIntercell(i);

                }
            }
            else if (type == 1){
                // prevValue and prevPos carry the end of the last ramp from one jump link to the
                // next. The outer loop walks cells in rising order, so links are reached by rising
                // cell index and each ramp starts where the previous one ended.
                float prevValue = 0;
                int prevPos = 0;
                for (i = 0; i < totalCell; i++) {             
                    // For each cell, the eight link setups are searched in index order. The first
                    // match fetches the reading and ends the search with break, so a cell claimed
                    // by two links uses only the lower-numbered link.
                    for (int j = 0; j < 8; j++) {
                        intertierSetup = TORRALIN.majorThreshold.getIntertierSetup(j);
                        // A jump link's reading is at its string index times the cells per string,
                        // plus its cell index; its graph slot is one further per string before it.
                        // Only the eight configured links are checked. A slot that matches none of
                        // them keeps intercell 0. Its threshold also stays 0 unless a later link's
                        // ramp fills it.
                        intertier = intertierSetup.String * TORRALIN.configuration.TotalStringCell + intertierSetup.Cell; //cell number (jump links)
                        // Example: with 12 cells per string, a link at String 1, Cell 3 gives
                        // intertier 15. Only reading 15 is fetched for it, and its threshold goes
                        // to slot 16.
                        if (intertier == i){
                            intercell[i] = TORRALIN.resistance.GetIntercell(i);
                            // With intertier thresholds disabled, the matching readings are still
                            // collected but no threshold slots are filled. The draw then uses
                            // getIntertierHigh(0) as a single limit.
                            if (TORRALIN.majorThreshold.enableIntertier) {
                                int slot = i + intertierSetup.String;
                                // The link's threshold is stored at its slot before the ramp loop
                                // runs, because the loop reads that slot back as the ramp's end
                                // value.
                                intertierResistanceThresholds[slot] = TORRALIN.majorThreshold.getIntertierHigh(j);
                                // Slots prevPos..slot-1 are filled with a straight ramp from
                                // prevValue up to this jump link's threshold. The link's slot keeps
                                // the exact threshold. Example: prevPos 0, prevValue 0, slot 3,
                                // threshold 400 gives all = 4, slots 0..2 = 100, 200, 300, and
                                // slot 3 = 400. The next link at slot 7 with threshold 600 gives
                                // all = 4 and slots 4..6 = 450, 500, 550.
                                for (int ci = prevPos + 1; ci < slot + 1; ci++) {
                                    int all = slot + 1 - prevPos;
                                    // The float division happens before the multiply, so each step
                                    // is (threshold - prevValue) / all times the distance from
                                    // prevPos. all does not change inside the loop.
                                    intertierResistanceThresholds[ci - 1] = prevValue + ((intertierResistanceThresholds[slot] - prevValue) /
                                                                                        all * (ci - prevPos));
                                }
                                // The next ramp starts two slots on from this link's slot, so it
                                // writes from slot + 1 onward and never overwrites this link's own
                                // threshold.
                                prevValue = intertierResistanceThresholds[slot];
                                prevPos = slot + 1;
                            }
                            break;
                        }
                        else{
                            intercell[i] = 0;
                        }
                    }
                }
            }

            // Only StartTime 0 is treated as a missing reading here; uint.MaxValue is converted to
            // a date like any other time. In the missing case, both types use the uniform major
            // intercell limits, and the readings already collected are drawn as they are.
            if (TORRALIN.resistance.StartTime == 0){
                DrawCellReadingBargraph(IntercellRGraph, "No Intercell Reading Found in Monitor", "Resistance (uohm)",
                    intercell, (float) TORRALIN.majorThreshold.HighIntercell, (float) TORRALIN.majorThreshold.LowIntercell, 3);
            }
            else{
                CDateTime allUpdateTime = new CDateTime();
                // The title date comes from the live resistance StartTime for both intercell and
                // intertier views.
                allUpdateTime = TORRALIN.Seconds2Date(TORRALIN.resistance.StartTime);
                // Only type 0 gets the intercell title and uniform limits. Every other value,
                // including ones that filled no readings, is drawn as intertier.
                if(type == 0){
                    DrawCellReadingBargraph(IntercellRGraph, "Cell Intercell on " + allUpdateTime.TimeString, "Intercell (uohm)",
                        intercell, (float) TORRALIN.majorThreshold.HighIntercell, (float) TORRALIN.majorThreshold.LowIntercell, 3);
                }
                else{
                    // Both intertier draws pass 0 as the low limit. The uniform fallback takes the
                    // first jump link's threshold as its high limit.
                    if(TORRALIN.majorThreshold.enableIntertier)
                        DrawCellReadingBargraphIndividual(IntercellRGraph, "Cell Intertier on " + allUpdateTime.TimeString, "Intertier (uohm)",
                            intercell, intertierResistanceThresholds, 0, 3);
                    else
                        DrawCellReadingBargraph(IntercellRGraph, "Cell Intertier on " + allUpdateTime.TimeString, "Intertier (uohm)",
                            intercell, TORRALIN.majorThreshold.getIntertierHigh(0), 0, 3);
                }
            }
            return;

        }

        /// <summary>
        /// Draws graphBaselineIntercell from TORRALIN.Baseline with the same 24/62 sizing and the
        /// uniform major intercell limits. It reads no communication flag and has no
        /// missing-reading case, and it sets _loadBaselineData after drawing.
        /// </summary>
        void PopulateBaselineIntercell() {
            int i;
            int totalCell;
            if (CMonitor.Name == "UXTM"){
                totalCell = 24;
            }
            else{
                totalCell = 62;
            }
            double[] intercell = new double[totalCell];
            for (i = 0; i < totalCell; i++) {
                intercell[i] = TORRALIN.Baseline.GetIntercell(i);
            }
            CDateTime allUpdateTime = new CDateTime();
            // The title uses Baseline.StartTime as stored, with no special handling of 0 or
            // uint.MaxValue.
            allUpdateTime = TORRALIN.Seconds2Date(TORRALIN.Baseline.StartTime);

            DrawCellReadingBargraph(graphBaselineIntercell, "Baseline Intercell (uohm) on " + allUpdateTime.TimeString, "Baseline Intercell (uohm)", intercell,
                        (float) TORRALIN.majorThreshold.HighIntercell, (float) TORRALIN.majorThreshold.LowIntercell, 3);
            _loadBaselineData = true;
        }

        /// <summary>
        /// A pnGroundFaultResult of 0 is shown as failed, and any other value as passed.
        /// </summary>
        void populateDiagnosticPNGroundFault() {
            if (TORRALIN.Diagnostic.pnGroundFaultResult == 0) {
                labelPNGFResult.Text = "Ground Fault Test Result: Failed";
            } else {
                labelPNGFResult.Text = "Ground Fault Test Result: Passed";
            }
        }

        /// <summary>
        /// The button and the other callers share getCurrentAlarms, so the wait cursor and the
        /// empty-list message box appear on every call path.
        /// </summary>
        void ButtonGetAlarm_Click(object sender, EventArgs e) {
            getCurrentAlarms();
        }

        /// <summary>
        /// Fetches alarms only when hardwareStatus.TotalAlarm is nonzero; otherwise it shows a
        /// message box. UXIM_E monitors use the current-latched calls and other models the plain
        /// calls, in both cases major before minor. This method only sets Application.UseWaitCursor
        /// to true.
        /// </summary>
        void getCurrentAlarms() {
            Application.UseWaitCursor = true;
            // The grid is cleared before the count check, so it is also emptied when the hardware
            // reports no alarms.
            AlarmDataGridView.Rows.Clear();
            if (TORRALIN.hardwareStatus.TotalAlarm != 0) {
                // The model name is compared exactly, so only the name UXIM_E selects the latched
                // calls.
                if (CMonitor.Name == "UXIM_E") {
                    TORRALIN.GetMajorCurrentLatchedAlarm();
                    TORRALIN.GetMinorCurrentLatchedAlarm();
                } else {
                    TORRALIN.GetMajorAlarm();
                    TORRALIN.GetMinorAlarm();
                }
            } else {
                MessageBox.Show("No alarm record found in hardware!", "Alarm data", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Report variant of getCurrentAlarms. It clears the grid and checks the count in the same
        /// way, but shows no message and no wait cursor, and uses the plain major and minor calls
        /// for every model, including UXIM_E.
        /// </summary>
        void getReportCurrentAlarms() {
            AlarmDataGridView.Rows.Clear();
            if (TORRALIN.hardwareStatus.TotalAlarm != 0) {
                TORRALIN.GetMajorAlarm();
                TORRALIN.GetMinorAlarm();
            }
        }

        /// <summary>
        /// The three mouse handlers only swap ButtonGetAlarm's image for hover, leave and press.
        /// </summary>
        void ButtonGetAlarm_MouseHover(object sender, EventArgs e) {
            setButtonMouseHoverImage(ButtonGetAlarm);
        }

        void ButtonGetAlarm_MouseLeave(object sender, EventArgs e) {
            setButtonMouseLeaveImage(ButtonGetAlarm);
        }

        void ButtonGetAlarm_MouseDown(object sender, MouseEventArgs e) {
            setButtonMouseDownImage(ButtonGetAlarm);
        }
        /// <summary>
        /// Returns the threshold text for a history alarm. Result 5, 7 or 9 selects the high
        /// threshold and 6, 8 or 10 the low one. Any other Result returns an empty string at once,
        /// without looking at Parameter. cellNumber picks the link for parameter 10 and the side
        /// for parameters 13 and 14.
        /// </summary>
        string getParameterHistoryAlarmThresholdString(byte Parameter, byte alarmType, byte Result, byte cellNumber) {
            bool highOrLow = true;
            string str = "";
            // Example: Result 7, Parameter 0 and alarmType 0 give majorThreshold.HighCell / 1000
            // with two decimals and Vdc. Result 4 gives an empty string, and Parameter 20 with a
            // valid Result gives N/A.
            switch (Result) {
                case 5:
                case 7:
                case 9:
                    highOrLow = true;
                    break;

                case 6:
                case 8:
                case 10:
                    highOrLow = false;
                    break;

                default:
                    return str;
            }
            // After this increment the checks compare with 1, the value
            // getParameterAlarmThresholdString takes directly, so history callers pass the type
            // one lower. alarmType 0 becomes 1 and reads majorThreshold, while any other value
            // reads minorThreshold; 255 wraps to 0 and so also reads minor.
            alarmType++;
            switch (Parameter) {
                case 0://Cell
                    if (alarmType == 1) {
                        //major
                        if (highOrLow) {
                            // Cell voltage thresholds are divided by 1000 and printed with two
                            // decimals, so a stored 2250 shows as 2.25.
                            str = ((float)TORRALIN.majorThreshold.HighCell / 1000f).ToString("0.00");
                        } else {
                            str = ((float)TORRALIN.majorThreshold.LowCell / 1000f).ToString("0.00");
                        }
                    } else {
                        //minor
                        if (highOrLow) {
                            str = ((float)TORRALIN.minorThreshold.HighCell / 1000f).ToString("0.00");
                        } else {
                            str = ((float)TORRALIN.minorThreshold.LowCell / 1000f).ToString("0.00");
                        }
                    }
                    // Vdc is appended after either branch, so every cell-voltage result carries
                    // the unit.
                    str += " Vdc";
                    break;
                case 1://Temperature
                    if (alarmType == 1) {
                        //major
                        if (TORRALIN.configuration.bTemperatureUnitF) {
                            if (highOrLow) {
                                // Temperature thresholds are divided by 1024 and, in Fahrenheit
                                // mode, passed through convertC2F. Example: a stored 25600 gives
                                // 25.0 C, or 77.0 F.
                                str = convertC2F((float) TORRALIN.majorThreshold.HighTemperature / 1024).ToString
                                          ("0.0") + " F";
                            } else {
                                str = convertC2F((float) TORRALIN.majorThreshold.LowTemperature / 1024).ToString
                                          ("0.0") + " F";
                            }
                        } else {
                            if (highOrLow) {
                                str = ((float)TORRALIN.majorThreshold.HighTemperature / 1024).ToString
                                          ("0.0") + " C";
                            } else {
                                str = ((float)TORRALIN.majorThreshold.LowTemperature / 1024).ToString
                                          ("0.0") + " C";
                            }
                        }
                    } else {
                        //minor
                        if (TORRALIN.configuration.bTemperatureUnitF) {
                            if (highOrLow) {
                                str = convertC2F((float) TORRALIN.minorThreshold.HighTemperature / 1024).ToString
                                          ("0.0") + " F";
                            } else {
                                str = convertC2F((float) TORRALIN.minorThreshold.LowTemperature / 1024).ToString
                                          ("0.0") + " F";
                            }
                        } else {
                            if (highOrLow) {
                                str = ((float)TORRALIN.minorThreshold.HighTemperature / 1024).ToString
                                          ("0.0") + " C";
                            } else {
                                str = ((float)TORRALIN.minorThreshold.LowTemperature / 1024).ToString
                                          ("0.0") + " C";
                            }
                        }
                    }
                    break;
                // Resistance thresholds are printed as stored, with no scaling, in the default
                // number format, followed by uohm.
                case 2://Resistance
                    if (alarmType == 1) {
                        //major
                        if (highOrLow) {
                            str = TORRALIN.majorThreshold.HighResistance.ToString();
                        } else {
                            str = TORRALIN.majorThreshold.LowResistance.ToString();
                        }
                    } else {
                        //minor
                        if (highOrLow) {
                            str = TORRALIN.minorThreshold.HighResistance.ToString();
                        } else {
                            str = TORRALIN.minorThreshold.LowResistance.ToString();
                        }
                    }
                    str += " uohm";
                    break;
                // Intercell thresholds are printed unscaled like resistance, also in uohm.
                case 3://Intercell
                    if (alarmType == 1) {
                        //major
                        if (highOrLow) {
                            str = TORRALIN.majorThreshold.HighIntercell.ToString();
                        } else {
                            str = TORRALIN.majorThreshold.LowIntercell.ToString();
                        }
                    } else {
                        //minor
                        if (highOrLow) {
                            str = TORRALIN.minorThreshold.HighIntercell.ToString();
                        } else {
                            str = TORRALIN.minorThreshold.LowIntercell.ToString();
                        }
                    }
                    str += " uohm";
                    break;
                case 4: //Cell2Cell voltage
                    if (alarmType == 1) {
                        //major
                        if (highOrLow) {
                            // Divided by 100 and printed with the format .00, which drops the
                            // leading zero below 1: a stored 50 shows as .50 and 1250 as 12.50.
                            str = (((float)TORRALIN.majorThreshold.HighOv / 100)).ToString(".00");
                        } else {
                            str = ((float)TORRALIN.minorThreshold.LowOv / 100).ToString(".00");
                        }
                    } else {
                        //minor
                        if (highOrLow) {
                            str = (((float)TORRALIN.majorThreshold.HighOv / 100)).ToString(".00");
                        } else {
                            str = ((float)TORRALIN.minorThreshold.LowOv / 100).ToString(".00");
                        }
                    }
                    str += " Vdc";
                    break;
                case 5: //String current
                    if (alarmType == 1) {
                        //major
                        if (highOrLow) {
                            str = TORRALIN.majorThreshold.HighString.ToString();
                        } else {
                        }
                    } else {
                        //minor
                        if (highOrLow) {
                            str = TORRALIN.minorThreshold.HighString.ToString();
                        } else {
                        }
                    }
                    str += " Adc";
                    break;
                // Float current thresholds, high and low, are printed unscaled in mAdc.
                case 6: //Float current
                    if (alarmType == 1) {
                        //major
                        if (highOrLow) {
                            str = TORRALIN.majorThreshold.HighFloat.ToString();
                        } else {
                            str = TORRALIN.majorThreshold.LowFloat.ToString();
                        }
                    } else {
                        //minor
                        if (highOrLow) {
                            str = TORRALIN.minorThreshold.HighFloat.ToString();
                        } else {
                            str = TORRALIN.minorThreshold.LowFloat.ToString();
                        }
                    }
                    str += " mAdc";
                    break;
                case 7:// Ripple cuurent
                    if (alarmType == 1) {
                        //major
                        if (highOrLow) {
                            str = TORRALIN.majorThreshold.HighRipple.ToString();
                        } else {

                        }
                    } else {
                        //minor
                        if (highOrLow) {
                            str = TORRALIN.minorThreshold.HighRipple.ToString();
                        } else {

                        }
                    }
                    str += " Adc";
                    break;
                // Ambient 1 uses the same 1024 scaling and Celsius/Fahrenheit choice as cell
                // temperature, with HighAmbient and LowAmbient.
                case 8://Ambient 1 temperature
                    if (alarmType == 1) {
                        //major
                        if (TORRALIN.configuration.bTemperatureUnitF) {
                            if (highOrLow) {
                                str = convertC2F((float) TORRALIN.majorThreshold.HighAmbient / 1024).ToString
                                          ("0.0") + " F";
                            } else {
                                str = convertC2F((float) TORRALIN.majorThreshold.LowAmbient / 1024).ToString
                                          ("0.0") + " F";
                            }
                        } else {
                            if (highOrLow) {
                                str = ((float)TORRALIN.majorThreshold.HighAmbient / 1024).ToString
                                          ("0.0") + " C";
                            } else {
                                str = ((float)TORRALIN.majorThreshold.LowAmbient / 1024).ToString
                                          ("0.0") + " C";
                            }
                        }
                    } else {
                        //minor
                        if (TORRALIN.configuration.bTemperatureUnitF) {
                            if (highOrLow) {
                                str = convertC2F((float) TORRALIN.minorThreshold.HighAmbient / 1024).ToString
                                          ("0.0") + " F";
                            } else {
                                str = convertC2F((float) TORRALIN.minorThreshold.LowAmbient / 1024).ToString
                                          ("0.0") + " F";
                            }
                        } else {
                            if (highOrLow) {
                                str = ((float)TORRALIN.minorThreshold.HighAmbient / 1024).ToString
                                          ("0.0") + " C";
                            } else {
                                str = ((float)TORRALIN.minorThreshold.LowAmbient / 1024).ToString
                                          ("0.0") + " C";
                            }
                        }
                    }
                    break;
                case 9: // Ambient 2 temperature
                    if (alarmType == 1) {
                        //major
                        if (TORRALIN.configuration.bTemperatureUnitF) {
                            if (highOrLow) {
                                str = (((float) TORRALIN.majorThreshold.HighCell2Ambient / 1024) / 5 * 9).ToString
                                          ("0.0") + " F";
                            } else {
                            }
                        } else {
                            if (highOrLow) {
                                str = ((float)TORRALIN.majorThreshold.HighCell2Ambient / 1024).ToString
                                          ("0.0") + " C";
                            } else {
                            }
                        }
                    } else {
                        //minor
                        if (TORRALIN.configuration.bTemperatureUnitF) {
                            if (highOrLow) {
                                str = (((float)TORRALIN.minorThreshold.HighCell2Ambient / 1024) / 5 * 9).ToString
                                          ("0.0") + " F";
                            } else {
                            }
                        } else {
                            if (highOrLow) {
                                str = ((float)TORRALIN.minorThreshold.HighCell2Ambient / 1024).ToString
                                          ("0.0") + " C";
                            } else {
                            }
                        }
                    }
                    break;
                // cellNumber is passed straight to getIntertierHigh as the link index, for major
                // and minor alike.
                case 10:// Intercell threshold
                    if (alarmType == 1) {
                        //major
                        if (highOrLow) {
                            str = TORRALIN.majorThreshold.getIntertierHigh(cellNumber).ToString();
                        } else {
                        }
                    } else {
                        //minor
                        if (highOrLow) {
                            str = TORRALIN.minorThreshold.getIntertierHigh(cellNumber).ToString();
                        } else {
                        }
                    }
                    str += " uohm";
                    break;
                case 11://BTR temperature
                    if (alarmType == 1) {
                        //major
                        if (TORRALIN.configuration.bTemperatureUnitF) {
                            if (highOrLow) {
                                str = (((float)TORRALIN.majorThreshold.highTRCell2Ambient / 1024) / 5 * 9).ToString
                                          ("0.0") + " F";
                            } else {
                            }
                        } else {
                            if (highOrLow) {
                                str = ((float)TORRALIN.majorThreshold.highTRCell2Ambient / 1024).ToString
                                          ("0.0") + " C";
                            } else {
                            }
                        }
                    } else {
                        //minor
                        if (TORRALIN.configuration.bTemperatureUnitF) {
                            if (highOrLow) {
                                str = (((float)TORRALIN.minorThreshold.highTRCell2Ambient / 1024) / 5 * 9).ToString
                                          ("0.0") + " F";
                            } else {
                            }
                        } else {
                            if (highOrLow) {
                                str = ((float)TORRALIN.minorThreshold.highTRCell2Ambient / 1024).ToString
                                          ("0.0") + " C";
                            } else {
                            }
                        }
                    }
                    break;
                case 12://Float TR detection vs. string current
                    if (alarmType == 1) {
                        //major
                        if (highOrLow) {
                            str = TORRALIN.majorThreshold.highTRFloatCurrent.ToString();
                        } else {
                        }
                    } else {
                        //minor
                        if (highOrLow) {
                            str = TORRALIN.minorThreshold.highTRFloatCurrent.ToString();
                        } else {
                        }
                    }
                    str += " mAdc";
                    break;
                // For ground fault and charger cable, cellNumber 0 selects the positive threshold
                // and any other value the negative one, whatever Result said about high or low.
                case 13://Ground Fault
                    if (alarmType == 1) {
                        //major
                        if (cellNumber == 0) {//positive
                            str = TORRALIN.majorThreshold.positiveGroundFault.ToString();
                        } else {
                            str = TORRALIN.majorThreshold.negativeGroundFault.ToString();
                        }
                    } else {
                        //minor
                        if (cellNumber == 0) {//positive
                            str = TORRALIN.minorThreshold.positiveGroundFault.ToString();
                        } else {
                            str = TORRALIN.minorThreshold.negativeGroundFault.ToString();
                        }
                    }
                    // Ground-fault thresholds are printed unscaled in kohm; the charger-cable
                    // thresholds below use uohm.
                    str += " kohm";
                    break;
                case 14: //Charger cable
                    if (alarmType == 1) {
                        //major
                        if (cellNumber == 0) {//positive
                            str = TORRALIN.majorThreshold.chargerCablePositive.ToString();
                        } else {
                            str = TORRALIN.majorThreshold.chargerCableNegtive.ToString();
                        }
                    } else {
                        //minor
                        if (cellNumber == 0) {//positive
                            str = TORRALIN.minorThreshold.chargerCablePositive.ToString();
                        } else {
                            str = TORRALIN.minorThreshold.chargerCableNegtive.ToString();
                        }
                    }
                    str += " uohm";
                    break;
                // Parameters above 14 give N/A. An unrecognised Result gives an empty string
                // instead, because of the early return above.
                default:
                    str = "N/A";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Find the alarm threshold with given alarm parameter, such as cell voltage, temperature, etc.
        /// </summary>
        /// <param name="Parameter"> alarm parameter </param>
        /// <param name="alarmType"> major or minor alarm </param>
        /// <param name="CA"> after decode, individual alarm</param>
        /// <returns> alarm threshold string </returns>
        string getParameterAlarmThresholdString(byte Parameter, byte alarmType, CAlarmRecord CA) {
            // Live-alarm counterpart of the history method with the same parameter table. High or
            // low comes from bit 11 of CA.Parameter, alarmType is compared with 1 directly, and
            // the side for parameters 13 and 14 is read from bit 0 of CA.Parameter. It never
            // returns early, so any Parameter 0..14 yields text with its unit.
            bool highOrLow = true; //true = High, false = low
            string str = "";
            // Example: CA.Parameter 0x0801 has bit 11 set, so the high threshold is chosen. Its
            // bit 0 is also set, so parameter 13 or 14 shows the negative side.
            if ((CA.Parameter & (1 << 11)) == ((1 << 11))) {

            } else {
                highOrLow = false;
            }

            // The switch uses the separate Parameter argument, not CA.Parameter; only the flag
            // bits are taken from the record.
            switch (Parameter) {
                case 0://Cell
                    if (alarmType == 1) {
                        //major
                        if (highOrLow) {
                            // Same scaling as the history table: divide by 1000 and print two
                            // decimals, so 2250 shows as 2.25.
                            str = ((float)TORRALIN.majorThreshold.HighCell / 1000f).ToString("0.00");
                        } else {
                            str = ((float)TORRALIN.majorThreshold.LowCell / 1000f).ToString("0.00");
                        }
                    } else {
                        //minor
                        if (highOrLow) {
                            str = ((float)TORRALIN.minorThreshold.HighCell / 1000f).ToString("0.00");
                        } else {
                            str = ((float)TORRALIN.minorThreshold.LowCell / 1000f).ToString("0.00");
                        }
                    }
                    str += " Vdc";
                    break;
                // Temperature follows the history method: divide by 1024, and convert with
                // convertC2F when bTemperatureUnitF is set.
                case 1://Temperature
                    if (alarmType == 1) {
                        //major
                        if (TORRALIN.configuration.bTemperatureUnitF) {
                            if (highOrLow) {
                                str = convertC2F((float) TORRALIN.majorThreshold.HighTemperature / 1024).ToString
                                          ("0.0") + " F";
                            } else {
                                str = convertC2F((float) TORRALIN.majorThreshold.LowTemperature / 1024).ToString
                                          ("0.0") + " F";
                            }
                        } else {
                            if (highOrLow) {
                                str = ((float)TORRALIN.majorThreshold.HighTemperature / 1024).ToString
                                          ("0.0") + " C";
                            } else {
                                str = ((float)TORRALIN.majorThreshold.LowTemperature / 1024).ToString
                                          ("0.0") + " C";
                            }
                        }
                    } else {
                        //minor
                        if (TORRALIN.configuration.bTemperatureUnitF) {
                            if (highOrLow) {
                                str = convertC2F((float) TORRALIN.minorThreshold.HighTemperature / 1024).ToString
                                          ("0.0") + " F";
                            } else {
                                str = convertC2F((float) TORRALIN.minorThreshold.LowTemperature / 1024).ToString
                                          ("0.0") + " F";
                            }
                        } else {
                            if (highOrLow) {
                                str = ((float)TORRALIN.minorThreshold.HighTemperature / 1024).ToString
                                          ("0.0") + " C";
                            } else {
                                str = ((float)TORRALIN.minorThreshold.LowTemperature / 1024).ToString
                                          ("0.0") + " C";
                            }
                        }
                    }
                    break;
                // Resistance and intercell thresholds print unscaled in uohm, as in the history
                // method.
                case 2://Resistance
                    if (alarmType == 1) {
                        //major
                        if (highOrLow) {
                            str = TORRALIN.majorThreshold.HighResistance.ToString();
                        } else {
                            str = TORRALIN.majorThreshold.LowResistance.ToString();
                        }
                    } else {
                        //minor
                        if (highOrLow) {
                            str = TORRALIN.minorThreshold.HighResistance.ToString();
                        } else {
                            str = TORRALIN.minorThreshold.LowResistance.ToString();
                        }
                    }
                    str += " uohm";
                    break;
                case 3://Intercell
                    if (alarmType == 1) {
                        //major
                        if (highOrLow) {
                            str = TORRALIN.majorThreshold.HighIntercell.ToString();
                        } else {
                            str = TORRALIN.majorThreshold.LowIntercell.ToString();
                        }
                    } else {
                        //minor
                        if (highOrLow) {
                            str = TORRALIN.minorThreshold.HighIntercell.ToString();
                        } else {
                            str = TORRALIN.minorThreshold.LowIntercell.ToString();
                        }
                    }
                    str += " uohm";
                    break;
                case 4: //Cell2Cell voltage
                    if (alarmType == 1) {
                        //major
                        if (highOrLow) {
                            // Divided by 100 with the .00 format, so values below 1 print without
                            // a leading zero.
                            str = (((float)TORRALIN.majorThreshold.HighOv / 100)).ToString(".00");
                        } else {
                            str = ((float)TORRALIN.minorThreshold.LowOv / 100).ToString(".00");
                        }
                    } else {
                        //minor
                        if (highOrLow) {
                            str = (((float)TORRALIN.majorThreshold.HighOv / 100)).ToString(".00");
                        } else {
                            str = ((float)TORRALIN.minorThreshold.LowOv / 100).ToString(".00");
                        }
                    }
                    str += " Vdc";
                    break;
                case 5: //String current
                    if (alarmType == 1) {
                        //major
                        if (highOrLow) {
                            str = TORRALIN.majorThreshold.HighString.ToString();
                        } else {
                        }
                    } else {
                        //minor
                        if (highOrLow) {
                            str = TORRALIN.minorThreshold.HighString.ToString();
                        } else {
                        }
                    }
                    str += " Adc";
                    break;
                case 6: //Float current
                    if (alarmType == 1) {
                        //major
                        if (highOrLow) {
                            str = TORRALIN.majorThreshold.HighFloat.ToString();
                        } else {
                            str = TORRALIN.majorThreshold.LowFloat.ToString();
                        }
                    } else {
                        //minor
                        if (highOrLow) {
                            str = TORRALIN.minorThreshold.HighFloat.ToString();
                        } else {
                            str = TORRALIN.minorThreshold.LowFloat.ToString();
                        }
                    }
                    str += " mAdc";
                    break;
                case 7:// Ripple cuurent
                    if (alarmType == 1) {
                        //major
                        if (highOrLow) {
                            str = TORRALIN.majorThreshold.HighRipple.ToString();
                        } else {

                        }
                    } else {
                        //minor
                        if (highOrLow) {
                            str = TORRALIN.minorThreshold.HighRipple.ToString();
                        } else {

                        }
                    }
                    str += " Adc";
                    break;
                // Ambient 1 uses HighAmbient and LowAmbient with the same 1024 scaling and unit
                // choice as cell temperature.
                case 8://Ambient 1 temperature
                    if (alarmType == 1) {
                        //major
                        if (TORRALIN.configuration.bTemperatureUnitF) {
                            if (highOrLow) {
                                str = convertC2F((float) TORRALIN.majorThreshold.HighAmbient / 1024).ToString
                                          ("0.0") + " F";
                            } else {
                                str = convertC2F((float) TORRALIN.majorThreshold.LowAmbient / 1024).ToString
                                          ("0.0") + " F";
                            }
                        } else {
                            if (highOrLow) {
                                str = ((float)TORRALIN.majorThreshold.HighAmbient / 1024).ToString
                                          ("0.0") + " C";
                            } else {
                                str = ((float)TORRALIN.majorThreshold.LowAmbient / 1024).ToString
                                          ("0.0") + " C";
                            }
                        }
                    } else {
                        //minor
                        if (TORRALIN.configuration.bTemperatureUnitF) {
                            if (highOrLow) {
                                str = convertC2F((float) TORRALIN.minorThreshold.HighAmbient / 1024).ToString
                                          ("0.0") + " F";
                            } else {
                                str = convertC2F((float) TORRALIN.minorThreshold.LowAmbient / 1024).ToString
                                          ("0.0") + " F";
                            }
                        } else {
                            if (highOrLow) {
                                str = ((float)TORRALIN.minorThreshold.HighAmbient / 1024).ToString
                                          ("0.0") + " C";
                            } else {
                                str = ((float)TORRALIN.minorThreshold.LowAmbient / 1024).ToString
                                          ("0.0") + " C";
                            }
                        }
                    }
                    break;
                case 9: // Ambient 2 temperature
                    if (alarmType == 1) {
                        //major
                        if (TORRALIN.configuration.bTemperatureUnitF) {
                            if (highOrLow) {
                                str = (((float) TORRALIN.majorThreshold.HighCell2Ambient / 1024) / 5 * 9).ToString
                                          ("0.0") + " F";
                            } else {
                            }
                        } else {
                            if (highOrLow) {
                                str = ((float)TORRALIN.majorThreshold.HighCell2Ambient / 1024).ToString
                                          ("0.0") + " C";
                            } else {
                            }
                        }
                    } else {
                        //minor
                        if (TORRALIN.configuration.bTemperatureUnitF) {
                            if (highOrLow) {
                                str = (((float)TORRALIN.minorThreshold.HighCell2Ambient / 1024) / 5 * 9).ToString
                                          ("0.0") + " F";
                            } else {
                            }
                        } else {
                            if (highOrLow) {
                                str = ((float)TORRALIN.minorThreshold.HighCell2Ambient / 1024).ToString
                                          ("0.0") + " C";
                            } else {
                            }
                        }
                    }
                    break;
                case 10:// Intercell threshold
                    if (alarmType == 1) {
                        //major
                        if (highOrLow) {
                            int cellNumber = (CA.Parameter & 2);
                            str = TORRALIN.majorThreshold.getIntertierHigh(cellNumber).ToString();
                        } else {
                        }
                    } else {
                        //minor
                        if (highOrLow) {
                            int cellNumber = (CA.Parameter & 2);
                            str = TORRALIN.minorThreshold.getIntertierHigh(cellNumber).ToString();
                        } else {
                        }
                    }
                    str += " uohm";
                    break;
                case 11://BTR temperature
                    if (alarmType == 1) {
                        //major
                        if (TORRALIN.configuration.bTemperatureUnitF) {
                            if (highOrLow) {
                                str = (((float)TORRALIN.majorThreshold.highTRCell2Ambient / 1024) / 5 * 9).ToString
                                          ("0.0") + " F";
                            } else {
                            }
                        } else {
                            if (highOrLow) {
                                str = ((float)TORRALIN.majorThreshold.highTRCell2Ambient / 1024).ToString
                                          ("0.0") + " C";
                            } else {
                            }
                        }
                    } else {
                        //minor
                        if (TORRALIN.configuration.bTemperatureUnitF) {
                            if (highOrLow) {
                                str = (((float)TORRALIN.minorThreshold.highTRCell2Ambient / 1024) / 5 * 9).ToString
                                          ("0.0") + " F";
                            } else {
                            }
                        } else {
                            if (highOrLow) {
                                str = ((float)TORRALIN.minorThreshold.highTRCell2Ambient / 1024).ToString
                                          ("0.0") + " C";
                            } else {
                            }
                        }
                    }
                    break;
                case 12://Float TR detection vs. string current
                    if (alarmType == 1) {
                        //major
                        if (highOrLow) {
                            str = TORRALIN.majorThreshold.highTRFloatCurrent.ToString();
                        } else {
                        }
                    } else {
                        //minor
                        if (highOrLow) {
                            str = TORRALIN.minorThreshold.highTRFloatCurrent.ToString();
                        } else {
                        }
                    }
                    str += " mAdc";
                    break;
                case 13://Ground Fault
                    if (alarmType == 1) {
                        //major
                        if ((CA.Parameter & 0x01) == 0) {//positive
                            str = TORRALIN.majorThreshold.positiveGroundFault.ToString();
                        } else {
                            str = TORRALIN.majorThreshold.negativeGroundFault.ToString();
                        }
                    } else {
                        //minor
                        if ((CA.Parameter & 0x01) == 0) {//positive
                            str = TORRALIN.minorThreshold.positiveGroundFault.ToString();
                        } else {
                            str = TORRALIN.minorThreshold.negativeGroundFault.ToString();
                        }
                    }
                    str += " kohm";
                    break;
                case 14: //Charger cable
                    if (alarmType == 1) {
                        //major
                        if ((CA.Parameter & 0x01) == 0) {//positive
                            str = TORRALIN.majorThreshold.chargerCablePositive.ToString();
                        } else {
                            str = TORRALIN.majorThreshold.chargerCableNegtive.ToString();
                        }
                    } else {
                        //minor
                        if ((CA.Parameter & 0x01) == 0) {//positive
                            str = TORRALIN.minorThreshold.chargerCablePositive.ToString();
                        } else {
                            str = TORRALIN.minorThreshold.chargerCableNegtive.ToString();
                        }
                    }
                    str += " uohm";
                    break;
                default:
                    // Parameters above 14 give N/A.
                    str = "N/A";
                    break;
            }

            return str;
        }

        /// <summary>
        /// Converts Celsius to Fahrenheit by multiplying by 9, dividing by 5 and adding 32,
        /// evaluated left to right in float. 0 gives 32 and 100 gives 212.
        /// </summary>
        float convertC2F(float c) {
            return c * 9 / 5 + 32;
        }
    }
}
