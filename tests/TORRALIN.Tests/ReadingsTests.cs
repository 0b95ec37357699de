using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace TORRALIN.Tests
{
    /// <summary>Realtime readings, resistance graphs, current alarms, resistance test.</summary>
    public class ReadingsTests
    {
        /// <summary>
        /// Takes the first curve's first n Y values, rounded to three places so floating values
        /// compare exactly with literals.
        /// </summary>
        static double[] Bars(Rig rig, string graph, int n)
        {
            var c = rig.Get<ZedGraphControl>(graph).GraphPane.CurveList[0];
            return Enumerable.Range(0, n).Select(i => System.Math.Round(c.Points[i].Y, 3)).ToArray();
        }

        static string Title(Rig rig, string graph)
        {
            return rig.Get<ZedGraphControl>(graph).GraphPane.Title.Text;
        }

        /// <summary>
        /// Summary labels are found by name inside the first string summary control.
        /// </summary>
        static string Summary(Rig rig, string label)
        {
            return Ui.Find<Control>(rig.Get<Control>("stringSummary1"), label).Text;
        }

        static string Text(Rig rig, string field)
        {
            return rig.Get<Control>(field).Text;
        }

        /// <summary>Connects, opens the realtime node and selects a reading tab as a click on it does.</summary>
        static void Tab(Rig rig, string page)
        {
            // Only the first call connects, so a later call just switches tabs on the already open
            // realtime node.
            if (rig.Main == null)
            {
                rig.Connect();
                rig.Select("NodeRealtime");
            }
            // Setting SelectedTab raises the tab control's selection events, which is what makes
            // the page send its request.
            rig.Get<TabControl>("TabControlCellReading").SelectedTab = rig.Get<TabPage>(page);
        }

        [Fact]
        public void VoltagePageDrawsCellBarsSummaryAmbientAndInputs()
        {
            using (var rig = new Rig("cell_voltages = 2.251, 2.5, 2.0, 2.239", "di = 0x84",
                "config = 0, 1, 0x0A0C0E, 30, 0, 0x0B, 0, 0, 228, 30, 2, 0, 3, 0, 8"))
            {
                Tab(rig, "TabVoltage");
                // The ambient labels and the curve fill at different times from replies, so both
                // are awaited before any check.
                Rig.WaitFor(() => Text(rig, "LabelAmbient1Value") != "" && rig.Get<ZedGraphControl>("CellVoltageGraph").GraphPane.CurveList.Count > 0);
                var bars = rig.Get<ZedGraphControl>("CellVoltageGraph").GraphPane.CurveList[0].Points;
                // The fifth point, past the four configured cells, is 0.
                Assert.Equal(new[] { 2.251, 2.5, 2.0, 2.239, 0 }, Bars(rig, "CellVoltageGraph", 5));
                // Z holds each bar's colour class. The 2.5 V high reads 3, the 2.0 V low reads 1,
                // and the in-range 2.251 V reads 2.
                Assert.Equal(new double[] { 2, 3, 1 }, new[] { bars[0].Z, bars[1].Z, bars[2].Z });
                // The maximum 2.5 V is the second reading, hence "(2)", counted from one.
                Assert.Equal("Max (2):", Summary(rig, "labelMax"));
                Assert.Equal("2.500V", Summary(rig, "labelMaxValue"));
                Assert.Equal("2.000V", Summary(rig, "labelMinValue"));
                // (2.251 + 2.5 + 2.0 + 2.239) / 4 = 2.2475, shown as 2.248V.
                Assert.Equal("2.248V", Summary(rig, "labelAvgValue"));
                Assert.StartsWith("9.00V\n-12A\n", Summary(rig, "labelRowValues"));
                Assert.Equal("74.3 F", Text(rig, "LabelAmbient1Value"));
                Assert.Equal("73.4 F", Text(rig, "LabelAmbient2Value"));
                Assert.True(rig.Get<Control>("LabelAmbient2Value").Enabled);
                Assert.Equal(new[] { "Closed", "Opened", "Opened", "B" },
                    new[] { "LabelDin1", "LabelDin2", "LabelDin3", "labelPowerSelect" }.Select(n => Text(rig, n)));
            }
        }

        [Fact]
        public void ThreeStringsOfThreeCellsAreAllDrawnWithinTheScale()
        {
            using (var rig = new Rig("model = UXTM", "config = 35, 1, 0x0A0C0E, 30, 0, 0x0B, 0",
                "cell_voltages = 2.9, 2.2, 2.2, 2.1, 2.2, 2.2, 2.1, 2.2, 2.2"))
            {
                Tab(rig, "TabVoltage");
                Rig.WaitFor(() => rig.Get<ZedGraphControl>("CellVoltageGraph").GraphPane.CurveList.Count > 0);
                // A zero bar follows each string's three cells, so the nine readings take eleven
                // slots.
                Assert.Equal(new[] { 2.9, 2.2, 2.2, 0, 2.1, 2.2, 2.2, 0, 2.1, 2.2, 2.2 }, Bars(rig, "CellVoltageGraph", 11));
                // The first string's 2.9 V lies above the last string's readings and the 2.4 V threshold.
                Assert.True(rig.Get<ZedGraphControl>("CellVoltageGraph").GraphPane.YAxis.Scale.Max > 2.9);
            }
        }

        [Fact]
        public void TemperatureTabDrawsFahrenheitOrCelsiusPerConfiguration()
        {
            // Each unit value gets a fresh Rig. 0x03 yields Fahrenheit and 0x02 Celsius, as the
            // branches below check.
            foreach (var unit in new[] { "0x03", "0x02" })
                using (var rig = new Rig("model = UXTM", "config = 0, 1, 0x0A0C0E, 30, 0, " + unit + ", 0"))
                {
                    Tab(rig, "TabTemperature");
                    Rig.WaitFor(() => Title(rig, "TemperatureGraph") == "Cell Temperature");
                    string yTitle = rig.Get<ZedGraphControl>("TemperatureGraph").GraphPane.YAxis.Title.Text;
                    if (unit == "0x03")
                    {
                        Assert.Equal("Temperature (F)", yTitle);
                        // Fahrenheit is C × 1.8 + 32: 24.5 → 76.1, 24.8 → 76.64, 25.1 → 77.18. The
                        // extra rounding to two places drops floating noise.
                        Assert.Equal(new[] { 76.1, 76.64, 77.18 }, Bars(rig, "TemperatureGraph", 3).Select(x => System.Math.Round(x, 2)));
                        Assert.Equal("77.2°F", Summary(rig, "labelMaxValue"));
                    }
                    else
                    {
                        Assert.Equal("Temperature (C)", yTitle);
                        Assert.Equal(new[] { 24.5, 24.8, 25.1 }, Bars(rig, "TemperatureGraph", 3).Select(x => System.Math.Round(x, 1)));
                    }
                }
        }

        [Fact]
        public void TemperatureTabWithCellTemperatureOffSaysSoAndReturnsToVoltage()
        {
            using (var rig = new Rig("model = UXTM", "config = 0, 1, 0x0A0C0E, 30, 0, 0x01, 0"))
            {
                Tab(rig, "TabTemperature");
                // The refusal arrives as a message box, which the Rig records and answers.
                Rig.WaitFor(() => rig.Messages.Contains("Cell temperature is not available!"));
                // The switch back to the voltage tab happens after the box closes, so the loop is
                // pumped before checking.
                Rig.Pump(200);
                Assert.Equal("TabVoltage", rig.Get<TabControl>("TabControlCellReading").SelectedTab.Name);
                Assert.Empty(rig.Get<ZedGraphControl>("TemperatureGraph").GraphPane.CurveList);
            }
        }

        [Fact]
        public void InternalResistanceTabRequestsAndDrawsMicroOhmBars()
        {
            using (var rig = new Rig())
            {
                Tab(rig, "TabInternalR");
                Rig.WaitFor(() => Title(rig, "InternalRGraph").StartsWith("Cell Internal Resistance on "));
                // Selecting the tab must send exactly one 0x12 reading request.
                Assert.Single(rig.Sent(0x12));
                Assert.Equal(new double[] { 350, 362, 341, 355, 0 }, Bars(rig, "InternalRGraph", 5));
                Assert.Equal("Max (2):", Summary(rig, "labelMax"));
                Assert.Equal("362µΩ", Summary(rig, "labelMaxValue"));
                Assert.Equal("341µΩ", Summary(rig, "labelMinValue"));
                // The row values label holds two lines, joined by a newline.
                Assert.Equal("120µΩ\n118µΩ", Summary(rig, "labelRowValues"));
            }
        }

        [Fact]
        public void WithoutAStoredResistanceReadingTheGraphSaysSoWithNoBars()
        {
            using (var rig = new Rig("rtest_start = 0"))
            {
                Tab(rig, "TabInternalR");
                Rig.WaitFor(() => Title(rig, "InternalRGraph") == "No Resistance Reading Found in Monitor");
                // With no stored reading every one of the 58 slots stays at zero.
                Assert.All(Bars(rig, "InternalRGraph", 58), y => Assert.Equal(0, y));
            }
        }

        [Fact]
        public void IntercellAndIntertierRadiosRedrawFromTheLastReading()
        {
            // Intertier links: string 0 cell 2 (high 80), the other three at string 0 cell 0.
            using (var rig = new Rig("major_thresholds = 2400, 2100, 500, 0, 40, 5, 100, 0, 40, 5, 1000, 800, 100, 10, 500, 0, 15, 5, 0, 2, 80"))
            {
                // The resistance tab is opened first so its single 0x12 reply is already held when
                // the intercell tab is shown.
                Tab(rig, "TabInternalR");
                Rig.WaitFor(() => rig.Sent(0x12).Count == 1 && Title(rig, "InternalRGraph").StartsWith("Cell"));
                Tab(rig, "TabIntercellR");
                Rig.Pump(300);
                Assert.StartsWith("Cell Intercell on ", Title(rig, "IntercellRGraph"));
                Assert.Equal(new double[] { 40, 42, 39, 41 }, Bars(rig, "IntercellRGraph", 4));
                rig.Get<RadioButton>("radioButtonIntertierScale").PerformClick();
                Assert.StartsWith("Cell Intertier on ", Title(rig, "IntercellRGraph"));
                // Under intertier only slots 0 and 2, where the thresholds place links, keep their
                // values. The 42 and 41 readings drop to 0.
                Assert.Equal(new double[] { 40, 0, 39, 0 }, Bars(rig, "IntercellRGraph", 4));
                rig.Get<RadioButton>("radioButtonIntercellScale").PerformClick();
                Assert.Equal(new double[] { 40, 42, 39, 41 }, Bars(rig, "IntercellRGraph", 4));
                // Both radio switches redraw from the held reading; no second 0x12 request is
                // sent.
                Assert.Single(rig.Sent(0x12));
            }
        }

        [Fact]
        public void IntertierOnAMultiStringMonitorDrawsEachLinkAtItsSlotAndInItsStringsSummary()
        {
            // 4 strings of 6 cells; links (zero-based) at string 1 cell 3 (high 80) and string 2 cell 4 (high 100).
            using (var rig = new Rig("model = UXTM", "config = 24, 1, 0x0A0C0E, 30, 0, 0x02, 0, 0, 228, 30, 2, 0, 3, 0, 8",
                "intercell_r = 40, 40, 40, 30, 40, 40, 40, 40, 40, 88, 40, 40, 40, 40, 40, 40, 95",
                "major_thresholds = 2400, 2100, 500, 0, 40, 5, 100, 0, 40, 5, 1000, 800, 100, 10, 500, 0, 15, 5, 1, 3, 80, 2, 4, 100, 255, 0, 0, 255, 0, 0"))
            {
                Tab(rig, "TabInternalR");
                Rig.WaitFor(() => rig.Sent(0x12).Count == 1 && Title(rig, "InternalRGraph").StartsWith("Cell"));
                Tab(rig, "TabIntercellR");
                rig.Get<RadioButton>("radioButtonIntertierScale").PerformClick();
                Assert.StartsWith("Cell Intertier on ", Title(rig, "IntercellRGraph"));
                var bars = Bars(rig, "IntercellRGraph", 27);
                // Seven slots per string (six cells plus a gap) put string 1 cell 3 at 1×7+3 = 10
                // and string 2 cell 4 at 2×7+4 = 18. These slots hold intercell_r entries 9 (88)
                // and 16 (95), i.e. string × 6 + cell.
                Assert.Equal(new double[] { 88, 95 }, new[] { bars[10], bars[18] });
                // Four strings of seven slots less the trailing gap give the 27 slots read above.
                // Only the two link slots are non-zero.
                Assert.Equal(2, bars.Count(y => y != 0));
                var points = rig.Get<ZedGraphControl>("IntercellRGraph").GraphPane.CurveList[0].Points;
                Assert.Equal(new double[] { 3, 2 }, new[] { points[10].Z, points[18].Z });   // 88 > 80 red, 95 < 100 green
                // Joins a string summary's row name and row value labels.
                string It(string ss) => Ui.Find<Control>(rig.Get<Control>(ss), "labelRows").Text + " " + Ui.Find<Control>(rig.Get<Control>(ss), "labelRowValues").Text;
                // Summaries and the row cell numbers count from one: string 1 cell 3 shows in
                // stringSummary2 as IT (4), and string 2 cell 4 in stringSummary3 as IT (5).
                Assert.Equal("IT (4): 88µΩ", It("stringSummary2"));
                Assert.Equal("IT (5): 95µΩ", It("stringSummary3"));
            }
        }

        [Fact]
        public void PerCellThresholdsOnAMultiStringMonitorHoldEachCellToItsOwn()
        {
            // 4 strings of 6 cells, per-cell major thresholds active: string 2's first cell (7) reads 400 against its own 300.
            using (var rig = new Rig("model = UXTM", "config = 24, 1, 0x0A0C0E, 30, 0, 0x02, 0, 0, 228, 30, 2, 0, 3, 1, 8",
                "internal_r = 350, 350, 350, 350, 350, 350, 400", "major_r_thresholds = 500, 500, 500, 500, 500, 500, 300, 500"))
            {
                Tab(rig, "TabInternalR");
                Rig.WaitFor(() => rig.Sent(0x12).Count == 1 && Title(rig, "InternalRGraph").StartsWith("Cell Internal Resistance on "));
                var points = rig.Get<ZedGraphControl>("InternalRGraph").GraphPane.CurveList[0].Points;
                // The seventh reading (cell index 6) is string 1's first cell, drawn at slot 1×7+0
                // = 7.
                Assert.Equal(400, points[7].Y);
                // Its own threshold, the seventh entry, is 300, so 400 is marked 3. Slot 5's 350
                // stays under its 500 and is marked 2.
                Assert.Equal(3, points[7].Z);
                Assert.Equal(2, points[5].Z);
            }
        }

        [Fact]
        public void BaselineTabsRequestAndDrawTheBaseline()
        {
            using (var rig = new Rig())
            {
                Tab(rig, "tabPageRBaseLine");
                // The resistance baseline page must send one 0x2F request before drawing.
                Rig.WaitFor(() => rig.Sent(0x2F).Count == 1 && Title(rig, "graphBaselineR").StartsWith("Baseline Resistance (uohm) on "));
                Rig.Pump(200);
                Assert.Equal(new double[] { 340, 350, 335, 345 }, Bars(rig, "graphBaselineR", 4));
                Assert.Equal("350µΩ", Summary(rig, "labelMaxValue"));
                Tab(rig, "tabPageIntercellBaseline");
                // The intercell baseline is checked with no wait, so it must already be drawn when
                // its tab is selected.
                Assert.StartsWith("Baseline Intercell (uohm) on ", Title(rig, "graphBaselineIntercell"));
                Assert.Equal(new double[] { 40, 41, 39, 40 }, Bars(rig, "graphBaselineIntercell", 4));
            }
        }

        static string[] Row(DataGridView grid, int r)
        {
            // An empty cell becomes "" rather than null, keeping the rows comparable as strings.
            return grid.Rows[r].Cells.Cast<DataGridViewCell>().Select(c => "" + c.Value).ToArray();
        }

        [Fact]
        public void AlarmNodeListsCurrentMajorAndMinorAlarmsAndBlinks()
        {
            // Major: cell voltage (code 0), high, string 1, cell 3; minor: overall voltage (code 4), low, string 1.
            using (var rig = new Rig("major_alarms = 0x0802, 2410, 533990000", "minor_alarms = 0x4000, 5200, 533985000"))
            {
                rig.Connect();
                // Waiting for a second status poll makes sure the first status reply has been
                // handled before the alarm node is opened.
                Rig.WaitFor(() => rig.Sent(0x15).Count > 1); // the first status reply has been shown
                rig.Select("NodeAlarmStatus");
                var grid = rig.Get<DataGridView>("AlarmDataGridView");
                Rig.WaitFor(() => grid.Rows.Count == 2);
                // This model reads its alarms through 0x37 and 0x38, once each.
                Assert.Single(rig.Sent(0x37));
                Assert.Single(rig.Sent(0x38));
                Assert.Equal(new[] { "1", "Major Cell Voltage", "1", "3", "High" }, Row(grid, 0).Take(5));
                Assert.Equal(new[] { "2", "Minor Overall Voltage", "1" }, Row(grid, 1).Take(3));
                // The minor alarm's 5200 appears as 52.00 Vdc, i.e. divided by 100.
                Assert.Equal("52.00 Vdc", Row(grid, 1)[6]);
                var node = rig.Get<TreeView>("treeView1").Nodes[0].Nodes["NodeAlarmStatus"];
                // Active alarms make the node's image alternate between 4 and 1, so both indexes
                // must be seen in turn.
                Rig.WaitFor(() => node.ImageIndex == 4);
                Rig.WaitFor(() => node.ImageIndex == 1);
            }
        }

        [Fact]
        public void OtherModelsReadThePlainAlarmLists()
        {
            using (var rig = new Rig("model = UXIM"))
            {
                rig.Connect();
                Rig.WaitFor(() => rig.Sent(0x15).Count > 1); // the first status reply has been shown
                rig.Select("NodeAlarmStatus");
                Rig.WaitFor(() => rig.Get<DataGridView>("AlarmDataGridView").Rows.Count == 2);
                // A UXIM reads the plain lists through 0x16 and 0x2A and never sends 0x37.
                Assert.Single(rig.Sent(0x16));
                Assert.Single(rig.Sent(0x2A));
                Assert.Empty(rig.Sent(0x37));
            }
        }

        [Fact]
        public void WithoutAlarmsTheGridStaysEmptyWithAMessageAndTheNodeDoesNotBlink()
        {
            using (var rig = new Rig("major_alarms = ", "minor_alarms = "))
            {
                rig.Connect();
                Rig.WaitFor(() => rig.Sent(0x15).Count > 1); // the first status reply has been shown
                rig.Select("NodeAlarmStatus");
                // The message is already recorded after Select's pump, with no wait.
                Assert.Contains("No alarm record found in hardware!", rig.Messages);
                Assert.Empty(rig.Get<DataGridView>("AlarmDataGridView").Rows.Cast<DataGridViewRow>());
                Assert.Empty(rig.Sent(0x37));
                int polls = rig.Sent(0x15).Count;
                // Two more status polls pass without alarms, and the node must still show image 1,
                // i.e. no blink.
                Rig.WaitFor(() => rig.Sent(0x15).Count > polls + 1);
                Assert.Equal(1, rig.Get<TreeView>("treeView1").Nodes[0].Nodes["NodeAlarmStatus"].ImageIndex);
            }
        }

        [Fact]
        public void ResistanceTestRunsWithProgressAndEndsWithDoneMessage()
        {
            using (var rig = new Rig("status = 0x41, 0, 7, 0, 0x01"))
            {
                Tab(rig, "TabInternalR");
                Rig.WaitFor(() => rig.Sent(0x12).Count > 0);
                var button = rig.Get<Button>("ButtonRTest");
                button.PerformClick();
                // The button turns to Stop at once on the click, before any reply.
                Assert.Equal("Stop", button.Text);
                Rig.WaitFor(() => rig.Sent(0x08).Count > 0);
                // Starting sends exactly one 0x08 request, whose payload is FF FF.
                Assert.Equal(new byte[] { 0xFF, 0xFF }, rig.Sent(0x08).Single());
                // Progress comes from the status reply: the running cell number appears both in
                // the label and as the progress bar value.
                Rig.WaitFor(() => Text(rig, "LabelRTestCell") == "Testing cell 7");
                Assert.Equal(7, rig.Get<ProgressBar>("RTestProgressBar").Value);
                Rig.WaitFor(() => rig.Messages.Contains("Resistance test is done."));
                Assert.Equal("Start", button.Text);
                // When the test ends the reading is requested again, so a second 0x12 request
                // follows.
                Rig.WaitFor(() => rig.Sent(0x12).Count >= 2);
            }
        }

        [Fact]
        public void ShuntUpdateIsConfirmedAndSentAndTheToolbarStopsTheTest()
        {
            using (var rig = new Rig())
            {
                Tab(rig, "TabInternalR");
                Rig.Pump(300);
                rig.Get<CheckBox>("checkBoxUpdateShunt").Checked = true;
                // Checking the box alone raises one message box, answered Yes/OK by the Rig.
                Assert.StartsWith("Checking this box enables baseline setup.", rig.Messages.Single());
                rig.Get<Button>("ButtonRTest").PerformClick();
                Assert.Equal("Stop Resistance", rig.Get<ToolStripButton>("btnStartStopResistance").Text);
                rig.Get<ToolStripButton>("btnStartStopResistance").PerformClick();
                Rig.WaitFor(() => rig.Sent(0x08).Count == 2);
                // With the shunt box checked, start sends FF FE instead of FF FF. The toolbar stop
                // then sends 00 FF.
                Assert.Equal(new byte[] { 0xFF, 0xFE }, rig.Sent(0x08)[0]);
                Assert.Equal(new byte[] { 0x00, 0xFF }, rig.Sent(0x08)[1]);
                Assert.Equal("Start", rig.Get<Button>("ButtonRTest").Text);
                // Stopping resets both the button text and the shunt box.
                Assert.False(rig.Get<CheckBox>("checkBoxUpdateShunt").Checked);
            }
        }

        [Fact]
        public void ToolbarStartsTheResistanceTestWhileABoxOnAPageHasTheFocus()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                rig.Select("NodeSetup");
                // Focus is retried until the box really takes the focus, so the toolbar click
                // happens while a setup box holds it.
                Rig.WaitFor(() => rig.Get<TextBox>("Rs485AddressBox").Focus());
                rig.Get<ToolStripButton>("btnStartStopResistance").PerformClick();
                Rig.WaitFor(() => rig.Sent(0x08).Count > 0);
                Assert.Equal(new byte[] { 0xFF, 0xFF }, rig.Sent(0x08).Single());
                // The toolbar start switches to the resistance tab and puts the realtime page
                // first in the main tab control.
                Assert.Equal("TabInternalR", rig.Get<TabControl>("TabControlCellReading").SelectedTab.Name);
                Assert.Equal("tabPageRealtimeData", rig.Get<TabControl>("TabControlMain").TabPages[0].Name);
            }
        }

        [Fact]
        public void ResistanceTestIsRefusedDuringDischargeOrARunningTest()
        {
            // Each status gets a fresh Rig. 0x45 is refused as a discharge and 0x43 as a running
            // test, with different messages.
            foreach (var s in new[] { "0x45", "0x43" })
                using (var rig = new Rig("status = " + s))
                {
                    Tab(rig, "TabInternalR");
                    // The status bar must show the running mode before the click, or the refusal
                    // could not yet be known.
                    Rig.WaitFor(() => rig.Get<ToolStripItem>("StatusRunningMode").Text.EndsWith("in progress"));
                    rig.Get<Button>("ButtonRTest").PerformClick();
                    Assert.Equal(s == "0x45" ? "Resistance test cannot be started during discharge!"
                        : "Cannot start a new resistance test while hardware is doing resistance test", rig.Messages.Single());
                    Assert.Equal("Start", rig.Get<Button>("ButtonRTest").Text);
                    // A refused start sends no 0x08 request.
                    Assert.Empty(rig.Sent(0x08));
                }
        }

        static void OpenGeneralSetup(Rig rig)
        {
            rig.Connect();
            rig.Select("NodeSetup");
            // A filled time box shows the configuration has been read back into the setup page.
            Rig.WaitFor(() => rig.Get<TextBox>("txtAutoRTestTime").Text != "");
        }

        [Fact]
        public void ScheduledTestIsReadBackAndSentWithTheConfiguration()
        {
            using (var rig = new Rig())
            {
                OpenGeneralSetup(rig);
                Assert.True(rig.Get<CheckBox>("checkBoxEnableAutoRTest").Checked);
                Assert.True(rig.Get<RadioButton>("radioButtonAutoRTestDayInterval").Checked);
                Assert.Equal("30", rig.Get<ComboBox>("comboBoxAutoRTestValue").Text);
                Assert.Equal("02:00", rig.Get<TextBox>("txtAutoRTestTime").Text);
                // Counting the earlier 0x03 requests lets the check pick out the one sent by this
                // click.
                int sent = rig.Sent(0x03).Count;
                rig.Get<RadioButton>("radioButtonAutoRTestWeekDay").PerformClick();
                rig.Get<ComboBox>("comboBoxAutoRTestValue").SelectedIndex = 2;
                rig.Get<TextBox>("txtAutoRTestTime").Text = "03:15";
                rig.Get<Button>("buttonSendConfig").PerformClick();
                Rig.WaitFor(() => rig.Messages.Contains("Configuration has been sent to monitor."));
                var p = rig.Sent(0x03)[sent];
                // Payload bytes 16 and 17 carry 03:15 as 3 and 15, and byte 15 matches the
                // selected index 2.
                Assert.Equal(new byte[] { 230, 2, 3, 15 }, p.Skip(14).Take(4));
            }
        }

        [Fact]
        public void ScheduledTestWithoutATimeIsRefusedAndUncheckedSendsDisabled()
        {
            using (var rig = new Rig())
            {
                OpenGeneralSetup(rig);
                int sent = rig.Sent(0x03).Count;
                rig.Get<TextBox>("txtAutoRTestTime").Text = "";
                rig.Get<Button>("buttonSendConfig").PerformClick();
                // An empty time is refused with this single message.
                Assert.Equal("Please select the resistance test day and enter the time as hh:mm.", rig.Messages.Single());
                rig.Get<CheckBox>("checkBoxEnableAutoRTest").Checked = false;
                // Unchecking the box disables the day choice, and the send then goes through
                // without a time.
                Assert.False(rig.Get<ComboBox>("comboBoxAutoRTestValue").Enabled);
                rig.Get<Button>("buttonSendConfig").PerformClick();
                Rig.WaitFor(() => rig.Sent(0x03).Count > sent);
                // With the scheduled test disabled, payload byte 14 is 216 instead of the 230 sent
                // when it is enabled.
                Assert.Equal(216, rig.Sent(0x03)[sent][14]);
            }
        }
    }
}
