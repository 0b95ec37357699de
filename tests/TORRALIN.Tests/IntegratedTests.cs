using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TORRALIN.Tests
{
    /// <summary>The ELSi screen of a UXIM_E with the ELS2 capability, reached through the monitor's Modbus pass-through.</summary>
    public class IntegratedTests
    {
        /// <summary>
        /// Reads a field of any form by name, public or not. The lookup always goes through
        /// `INTEGRATED.MainSMBRCForm`'s type, so it fits only that form's fields. A misspelt name
        /// makes `GetField` return null, and `GetValue` then throws a `NullReferenceException`.
        /// </summary>
        static T F<T>(Form f, string field)
        {
            return (T)typeof(INTEGRATED.MainSMBRCForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(f);
        }

        /// <summary>Opens the ELSi screen as the main form does (its polling stopped, the node name handed over), then goes to a node.</summary>
        static INTEGRATED.MainSMBRCForm Open(Rig rig, string node)
        {
            rig.Connect();
            // The stop, clear and wait pass runs twice, so the second pass catches anything the
            // main form's timers or worker started while the first pass was waiting.
            for (int i = 0; i < 2; i++)
            {
                rig.Get<Timer>("StatusTimer").Stop();
                rig.Get<Timer>("RealtimeReadingTimer").Stop();
                var tl = rig.Get<object>("TORRALIN");
                tl.GetType().GetMethod("clearCommand").Invoke(tl, null);
                // Both timers must stay stopped and the worker must be idle before the screen is
                // built. Otherwise the main form's exchange and the screen's first reads would
                // share the link.
                Rig.WaitFor(() => rig.Get<bool>("bBackGroundWorkDone"));
                Rig.Pump(200);
            }
            // The screen reads the node name from the main form when it is built, so it has to be
            // set before the constructor runs.
            rig.Main.nodeName = "NodeRealtimeELS";
            var f = new INTEGRATED.MainSMBRCForm(rig.Main, true);
            f.Show();
            // One splash at a time: the page is picked once the first readings have closed the loading splash.
            Rig.WaitFor(() => Bars(F<ZedGraph.ZedGraphControl>(f, "temperatureGraph")).Length > 0);
            // Idling before `Select` means the first page's commands have ended before the tree
            // change queues new ones.
            Idle(f);
            if (node != "NodeRealtimeELS") Select(f, node);
            return f;
        }

        /// <summary>Waits until the screen's command queue is empty and no exchange runs, as a user waits for a page to settle.</summary>
        static void Idle(Form f)
        {
            var tl = F<object>(f, "TORRALIN");
            // Idle means two things at once: the background worker has reported done, and the
            // current command in the screen's own queue is `END`.
            Func<bool> idle = () => F<bool>(f, "bBackGroundWorkDone") && ((INTEGRATED.SCommand)tl.GetType().GetMethod("getCurrentCommand").Invoke(tl, null)).Command == INTEGRATED.ECommand.END;
            Rig.WaitFor(idle);
            // Pumping lets timer ticks that were already due run. They can queue new commands, so
            // idleness is checked again afterwards.
            Rig.Pump(200);
            // A splash closing can be followed by more work, so both conditions are tested
            // together in one final wait.
            Rig.WaitFor(() => idle() && !Application.OpenForms.OfType<SplashScreenForm>().Any());
        }

        /// <summary>Closes the screen as its window's close does and waits for its last exchange, before the stand-in stops.</summary>
        static void Close(Form f)
        {
            f.Close();
            // The form's close handler may still finish an exchange on the worker. Waiting here
            // keeps that exchange from reaching the rig after the test disposes it.
            Rig.WaitFor(() => F<bool>(f, "bBackGroundWorkDone") && !Application.OpenForms.OfType<SplashScreenForm>().Any());
        }

        static void Select(Form f, string node)
        {
            var tree = F<TreeView>(f, "treeView1");
            // Focus goes to the tree first so that setting `SelectedNode` runs the selection
            // handlers as a user's click would. `Find` searches all levels, and an unknown name
            // makes `[0]` throw.
            tree.Focus();
            tree.SelectedNode = tree.Nodes.Find(node, true)[0];
            // Selecting a node that belongs to the main form hides this screen, and then there is
            // no queue on this screen left to wait for.
            if (f.Visible) Idle(f);
        }

        /// <summary>Answers the next file dialog with a path and its button (Open/Save), or Cancel.</summary>
        static double[] Bars(ZedGraph.ZedGraphControl g)
        {
            // Returns the Y values of the first curve only, rounded to two places. With no curve
            // it returns an empty array, which lets callers poll until readings arrive.
            var c = g.GraphPane.CurveList;
            return c.Count == 0 ? new double[0] : Enumerable.Range(0, c[0].Points.Count).Select(i => Math.Round(c[0].Points[i].Y, 2)).ToArray();
        }

        static long Now2010()
        {
            // Counts seconds since 2010-01-01 in local time, the time base used for the alarm
            // record stamps handed to the rig below.
            return (long)(DateTime.Now - new DateTime(2010, 1, 1)).TotalSeconds;
        }

        [Fact]
        public void ElsiNodeOpensTheScreenConnectedThroughTheMonitorAndDisconnects()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                string title = null, page = null, button = null, status = null;
                bool treeOffline = true;
                // The handler runs while the screen is shown by the main form's node selection.
                // That is why it reads everything it needs first and then hides the form, which
                // lets `rig.Select` return.
                rig.When<INTEGRATED.MainSMBRCForm>(f =>
                {
                    title = f.Text;
                    Rig.WaitFor(() => Bars(F<ZedGraph.ZedGraphControl>(f, "temperatureGraph")).Length == 3);
                    page = F<TabControl>(f, "TabControlMain").TabPages[0].Name;
                    button = F<ToolStripButton>(f, "toolStripButtonConnect").Text;
                    // Clicking the connect button, whose text reads "Disconnect from Monitor"
                    // while linked, takes the screen offline. The status label and the disabled
                    // tree are read right after the click.
                    F<ToolStripButton>(f, "toolStripButtonConnect").PerformClick();
                    status = F<ToolStripStatusLabel>(f, "toolStripStatusLabel1").Text;
                    treeOffline = !F<TreeView>(f, "treeView1").Enabled;
                    Idle(f);
                    f.Hide();
                });
                // Three bars are awaited, so the first temperature read has completed before the
                // title, page and button are captured.
                rig.Select("NodeRealtimeELS");
                Assert.Equal("Integrated Configurator", title);
                Assert.Equal("tabPageRealtimeData", page);
                Assert.Equal("Disconnect from Monitor", button);
                Assert.Equal("Offline", status);
                Assert.True(treeOffline);
                // 30683 (ELSi versions, fn 4 offset 682) decides the integrated screen before it opens.
                Assert.Equal(new byte[] { 0, 4, 0x02, 0xAA, 0, 100 }, rig.Sent(0x32)[0]);
            }
        }

        [Fact]
        public void ClosingWithTheFocusOnAPageLeavesTheScreenOffline()
        {
            using (var rig = new Rig())
            {
                // The send button gets the focus inside a setup page before the close. The test
                // then checks that the close still empties the main tab control down to its root
                // page.
                rig.Connect();
                Form screen = null;
                rig.When<INTEGRATED.MainSMBRCForm>(f =>
                {
                    screen = f;
                    Idle(f);
                    Select(f, "NodeSetupELS");
                    var send = F<Button>(f, "buttonSendConfig");
                    send.Focus();
                    Rig.WaitFor(() => send.Focused);
                    f.Close();
                });
                rig.Select("NodeRealtimeELS");
                Assert.Equal(new[] { "tabPageRoot" }, F<TabControl>(screen, "TabControlMain").TabPages.Cast<TabPage>().Select(p => p.Name));
            }
        }

        [Fact]
        public void RealtimeShowsTheSensorTemperaturesAndLevels()
        {
            // Sensor temperatures are in degrees Celsius and shown in Fahrenheit, for example 25.1
            // × 1.8 + 32 = 77.18. The three levels are 0, 1 and 2.
            using (var rig = new Rig("elsi_temps = 25.1, 25.4, 26.0", "elsi_levels = 0, 1, 2"))
            {
                var f = Open(rig, "NodeRealtimeELS");
                var temps = F<ZedGraph.ZedGraphControl>(f, "temperatureGraph");
                Rig.WaitFor(() => Bars(temps).Length == 3);
                // The unit defaults to Fahrenheit (the configuration is not read in this variant).
                Assert.Equal(new[] { 77.18, 77.72, 78.8 }, Bars(temps));
                // The third sensor holds the maximum, 26.0 °C, which is 78.8 °F. The minimum of
                // 77.18 °F is shown to one decimal as "77.2F".
                Assert.Equal("Max (3):", F<Label>(f, "labelMax").Text);
                Assert.Equal("78.8F", F<Label>(f, "labelMaxValue").Text);
                Assert.Equal("77.2F", F<Label>(f, "labelMinValue").Text);
                // The level bars fall as the level rises: level 0 draws 1, level 1 draws 0.5 and
                // level 2 draws 0.
                Assert.Equal(new[] { 1, 0.5, 0 }, Bars(F<ZedGraph.ZedGraphControl>(f, "zedGraphControlLevel")));
                // Packet bytes 2 and 3 carry the input register offset: 0x0F41 = 3905 and 0x241B =
                // 9243, which are one below the register numbers in the comments.
                Assert.Contains(rig.Sent(0x32), p => p[1] == 4 && p[2] == 0x0F && p[3] == 0x41);  // 33906 temperatures
                Assert.Contains(rig.Sent(0x32), p => p[1] == 4 && p[2] == 0x24 && p[3] == 0x1B);  // 39244 levels
                Close(f);
            }
        }

        [Fact]
        public void AlarmStatusListsTheAlarmRecordsOfThisAndLastYear()
        {
            // `old` lies more than three years back, so its record falls outside this year and
            // last year and is left out of the grid, which leaves two rows.
            long now = Now2010(), old = now - 3L * 366 * 86400;
            // b15-12 id (0 reads as 2 = Level), b11 latched/type, b10-7 string, b6-0 cell (zero-based).
            using (var rig = new Rig("elsi_alarm_records = 0x0083, 0, " + now + "; 0x3805, 0, " + now + "; 0x1002, 0, " + old))
            {
                var f = Open(rig, "NodeAlarmStatusELS");
                var grid = F<DataGridView>(f, "AlarmDataGridView");
                Rig.WaitFor(() => grid.Rows.Count == 2);
                var rows = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray()).ToList();
                // In 0x0083 the top four bits are 0, which reads as Level, and the low seven bits
                // hold cell 3, shown one-based as "4".
                Assert.Equal(new[] { "1", "Level", "4", "--", "--", "--" }, rows[0].Take(6));
                // 0x3805 has 3 in its top four bits, which the grid names "Hardware Failure", and
                // its location columns show "--".
                Assert.Equal(new[] { "2", "Hardware Failure", "--", "--", "--", "--" }, rows[1].Take(6));
                Assert.Contains(rig.Sent(0x32), p => p[1] == 4 && p[2] == 0x02 && p[3] == 0x10);  // 30529
                Close(f);
            }
        }

        [Fact]
        public void AlarmThresholdsAreReadAndAppliedToRegister49073()
        {
            using (var rig = new Rig("elsi_alarm_threshold = 0x0003, 0x0001, 4500, 500"))
            {
                var f = Open(rig, "NodeSetupELS");
                var sub = F<TabControl>(f, "TabControlSubSetup");
                sub.SelectedTab = F<TabPage>(f, "tabPageSetupAlarmThreshold");
                var high = F<AlarnThreshold.AlarmThreshold>(f, "alarmThresholdHighCell");
                var low = F<AlarnThreshold.AlarmThreshold>(f, "alarmThresholdLowCell");
                // The thresholds are read in 0.01 °C: 4500 is 45 °C, which is 113 °F, and 500 is 5
                // °C, which is 41 °F.
                Rig.WaitFor(() => high.alarmThreshold == 113);
                Assert.Equal(41, low.alarmThreshold);
                // Enables 0x0003 sets both bits; latches 0x0001 sets only the high-cell bit, so
                // the low row starts unlatched.
                Assert.True(high.alarmEnable && high.alarmLatch && low.alarmEnable && !low.alarmLatch);
                Assert.Equal("High Cell Temperature (F)", high.alarmTitle);
                // The row's title starts inside the row, not cut off on the left.
                var title = Ui.Find<Label>(F<AlarnThreshold.AlarmThreshold>(f, "alarmThresholdLevel"), "Title");
                // The title's left edge, measured against the row's own left edge, must not be
                // negative.
                Assert.True(title.Parent.Left + title.Left >= 0);

                Idle(f);
                // 122 °F converts back to 50 °C, which is 5000 = 0x1388 in the register. The low
                // threshold stays at 500 = 0x01F4.
                Ui.Find<TextBox>(high, "textBoxThreshold").Text = "122";
                // Latching the low row as well raises the latch register from 0x0001 to 0x0003.
                Ui.Find<CheckBox>(low, "checkBoxLatch").Checked = true;
                F<Button>(f, "buttonApplyAlarmThreshold").PerformClick();
                Rig.WaitFor(() => rig.Sent(0x32).Any(p => p[1] == 16));
                // 49073 = holding offset 9072, 4 registers: enables, latches, high, low (0.01 °C).
                var set = rig.Sent(0x32).Single(p => p[1] == 16);
                // Function 16 writes from offset 0x2370 = 9072 for 4 registers, which is 8 data
                // bytes.
                Assert.Equal(new byte[] { 0, 16, 0x23, 0x70, 0, 4, 8 }, set.Take(7));
                // The four registers sent are 0x003B, 0x0003, 0x1388 and 0x01F4, in the order
                // given in the comment above.
                Assert.Equal(new byte[] { 0x00, 0x3B, 0x00, 0x03, 0x13, 0x88, 0x01, 0xF4 }, set.Skip(7));
                Assert.Contains("Settings sent to hardware.", rig.Messages);
                Close(f);
            }
        }

        [Fact]
        public void AlarmThresholdsWithTheHighCellBelowTheLowAreNotSent()
        {
            using (var rig = new Rig("elsi_alarm_threshold = 0x0003, 0, 4500, 500"))
            {
                var f = Open(rig, "NodeSetupELS");
                F<TabControl>(f, "TabControlSubSetup").SelectedTab = F<TabPage>(f, "tabPageSetupAlarmThreshold");
                var high = F<AlarnThreshold.AlarmThreshold>(f, "alarmThresholdHighCell");
                Rig.WaitFor(() => high.alarmThreshold == 113);
                Idle(f);
                // 40 °F lies below the 41 °F low threshold, so the apply is refused before any
                // write.
                Ui.Find<TextBox>(high, "textBoxThreshold").Text = "40";
                F<Button>(f, "buttonApplyAlarmThreshold").PerformClick();
                Rig.Pump(500);
                // The refusal is the only message, and no function 16 packet reaches the rig.
                Assert.Equal(new[] { "High cell threshold should be higher than low cell threshold." }, rig.Messages);
                Assert.DoesNotContain(rig.Sent(0x32), p => p[1] == 16);
                Close(f);
            }
        }

        [Fact]
        public void ToolsShowTheElsiDeviceAndSystemInformation()
        {
            using (var rig = new Rig())
            {
                var f = Open(rig, "NodeToolsELS");
                // The ROM version label is polled because the tools page fills it from reads that
                // arrive after the page opens.
                Rig.WaitFor(() => F<Label>(f, "LabelRomVersion").Text == "1.0.1.0");
                Assert.Equal("1.4.2.0", F<Label>(f, "LabelFlashVersion").Text);
                Assert.StartsWith("ELSi-60", F<Label>(f, "labelModelNumber").Text);
                Assert.StartsWith("ELS-0042", F<Label>(f, "labelSerialNumber").Text);
                Assert.StartsWith("Room 3 rack 1", F<Label>(f, "labelEquipmentTag").Text);
                Assert.Equal("B", F<Label>(f, "LabelPCBRevision").Text);
                Close(f);
            }
        }

        [Fact]
        public void DeviceInformationListsTheDiscoveredSensors()
        {
            // Status 0x05 is binary 101, so sensors 1 and 3 read Active and sensor 2 reads
            // Inactive. The total of 3 comes from the highest set bit.
            using (var rig = new Rig("elsi_sensor_status = 0x05"))
            {
                var f = Open(rig, "NodeToolsELS");
                var grid = F<DataGridView>(f, "dataGridViewSensorInformation");
                F<TabControl>(f, "TabControlTools").SelectedTab = F<TabPage>(f, "tabPageDeviceInformation");
                Idle(f);
                F<Button>(f, "buttonDiscoverSensor").PerformClick();
                Rig.WaitFor(() => grid.Rows.Count == 3 && F<Button>(f, "buttonDiscoverSensor").Enabled);
                Assert.Equal("3", F<Label>(f, "labelDeviceInforTotalCell").Text);
                Assert.Equal(new[] { "Active", "Inactive", "Active" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
                Close(f);
            }
        }

        [Fact]
        public void ClickingASensorShowsItsDetails()
        {
            using (var rig = new Rig("elsi_app_versions = 0x01020300, 0x01020400, 0x01020500"))
            {
                var f = Open(rig, "NodeToolsELS");
                var grid = F<DataGridView>(f, "dataGridViewSensorInformation");
                F<TabControl>(f, "TabControlTools").SelectedTab = F<TabPage>(f, "tabPageDeviceInformation");
                Rig.WaitFor(() => grid.Rows.Count == 3 && F<Label>(f, "labelELSID").Text == "1");
                Idle(f);
                // `OnCellClick` is protected, so it is invoked by reflection. Column 0, row 1 is
                // the second sensor, and its ID reads "2".
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 1) });
                Rig.WaitFor(() => F<Label>(f, "labelELSID").Text == "2");
                Assert.Equal("1.2.4.0", F<Label>(f, "labelELSApplicationVersion").Text);
                Assert.Equal("28:FF:64:1E:82:16:04:55", F<Label>(f, "labelELSMacAddress").Text);
                Assert.Equal("No presence response", F<Label>(f, "labelELSStatus").Text);  // 39031 first byte (elsi_device_status 1)
                Close(f);
            }
        }

        [Fact]
        public void ExportWritesTheRealtimeReadingsToXlsAndOpensItOnlyWhenSaved()
        {
            using (var rig = new Rig("elsi_temps = 25, 30", "elsi_levels = 0, 1"))
            {
                var f = Open(rig, "NodeRealtimeELS");
                Rig.WaitFor(() => Bars(F<ZedGraph.ZedGraphControl>(f, "temperatureGraph")).Length == 2);
                Select(f, "NodeRootELS");
                Idle(f);
                string log = Path.Combine(rig.Dir, "excel.log"), file = Path.Combine(rig.Dir, "elsi");
                // A null answer cancels the dialog, so the export must neither write the sheet nor
                // start the viewer, and the log file stays absent.
                rig.AnswerFile(null);
                F<ToolStripMenuItem>(f, "toolStripMenuItemExport2File").PerformClick();
                Rig.Pump(500);
                Assert.False(File.Exists(log));

                // The path is given without an extension, and the export appends ".xls" to it, as
                // the log line shows.
                rig.AnswerFile(file);
                F<ToolStripMenuItem>(f, "toolStripMenuItemExport2File").PerformClick();
                Rig.WaitFor(() => File.Exists(log));
                Assert.Equal(file + ".xls", File.ReadAllText(log).Trim());
                NPOI.SS.UserModel.ISheet ws;
                using (var x = File.OpenRead(file + ".xls")) ws = new NPOI.HSSF.UserModel.HSSFWorkbook(x).GetSheetAt(0);
                // Row 2 holds the second sensor: 30 °C is 86 °F.
                Assert.Equal("Cell Temperature(F) 2", ws.GetRow(2).GetCell(0).StringCellValue);
                Assert.Equal(86.0, ws.GetRow(2).GetCell(1).NumericCellValue);
                // Level 0 exports as "Normal" and level 1 as "Low".
                Assert.Equal("Normal", ws.GetRow(4).GetCell(1).StringCellValue);
                Assert.Equal("Low", ws.GetRow(5).GetCell(1).StringCellValue);
                // A file another program holds open is not written: the error is shown and the sheet is not opened again.
                using (new FileStream(file + ".xls", FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    rig.AnswerFile(file);
                    F<ToolStripMenuItem>(f, "toolStripMenuItemExport2File").PerformClick();
                    Rig.WaitFor(() => rig.Messages.Any(m => m.Contains("Sharing violation")));
                }
                Rig.Pump(500);
                // The log still has a single line, because the failed export did not open the
                // sheet a second time.
                Assert.Single(File.ReadAllLines(log));
                Close(f);
            }
        }

        /// <summary>This screen never opens its own ELSi port, so setting the names fails, and says so.</summary>
        [Fact]
        public void SystemNamesSetReportsItsOwnResultOneExchangeAtATime()
        {
            using (var rig = new Rig())
            {
                var f = Open(rig, "NodeSetupELS");
                F<TabControl>(f, "TabControlSubSetup").SelectedTab = F<TabPage>(f, "tabPageSystemNames");
                Idle(f);
                F<TextBox>(f, "textBoxLocationName").Text = "Plant B";
                // Two ticks due at once start one exchange; the second apply waits for the next tick.
                var poll = F<Timer>(f, "USBCommand");
                // With the poll timer stopped, the ticks below are the only ones, so the test
                // controls exactly when commands start.
                poll.Stop();
                F<Button>(f, "buttonSystemNameApply").PerformClick();
                F<Button>(f, "buttonSystemNameApply").PerformClick();
                // Two ticks in a row start just one exchange. The worker is still busy at the
                // second tick, so the second apply stays queued.
                Ui.Tick(f);
                Ui.Tick(f);
                Rig.WaitFor(() => F<bool>(f, "bBackGroundWorkDone"));
                var tl = F<object>(f, "TORRALIN");
                // The second apply's `SET_SITE_INFORMATION` is still the current command, and only
                // one failure has been shown so far.
                Assert.Equal(INTEGRATED.ECommand.SET_SITE_INFORMATION, ((INTEGRATED.SCommand)tl.GetType().GetMethod("getCurrentCommand").Invoke(tl, null)).Command);
                Assert.Equal(new[] { "Failed to set system names!" }, rig.Messages);
                // Restarting the poll lets the queued apply run, and it fails in the same way.
                poll.Start();
                Idle(f);
                Assert.Equal(new[] { "Failed to set system names!", "Failed to set system names!" }, rig.Messages);
                Close(f);
            }
        }

        [Fact]
        public void LoadReportFillsTheReportBoxesFromAPdf()
        {
            using (var rig = new Rig())
            {
                string pdf = Path.Combine(rig.Dir, "report.pdf");
                var doc = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, new FileStream(pdf, FileMode.Create));
                doc.Open();
                // The paragraphs read "Field i: value i". The report loader takes the value after
                // the colon of paragraph 3 for customer, 20 for equipment tag and 27 for model.
                for (int i = 0; i < 30; i++) doc.Add(new iTextSharp.text.Paragraph("Field " + i + ": value " + i));
                doc.Close();
                var f = Open(rig, "NodeReportELS");
                Idle(f);
                rig.AnswerFile(pdf);
                F<Button>(f, "buttonLoadReport").PerformClick();
                Rig.WaitFor(() => F<TextBox>(f, "textBoxReportModel").Text != "");
                Assert.Equal("value 3", F<TextBox>(f, "textBoxReportCustomer").Text);
                Assert.Equal("value 20", F<TextBox>(f, "textBoxReportEquipmentTag").Text);
                Assert.Equal("value 27", F<TextBox>(f, "textBoxReportModel").Text);
                Close(f);
            }
        }

        [Fact]
        public void CreateReportWritesTheSensorsAndLoadReportReadsItBack()
        {
            using (var rig = new Rig("elsi_app_versions = 0x01020300, 0x01020400, 0x01020500"))
            {
                var f = Open(rig, "NodeReportELS");
                F<TextBox>(f, "textBoxReportCustomer").Text = "ACME";
                F<TextBox>(f, "textBoxReportModel").Text = "M-7";
                // The create dialog is answered without an extension, and the report is written to
                // that path plus ".pdf".
                string pdf = Path.Combine(rig.Dir, "report");
                rig.AnswerFile(pdf);
                F<Button>(f, "buttonCreateReport").PerformClick();
                // `LocationTextExtractionStrategy` pulls each page's text, which is joined with
                // newlines so that the sensor count and version can be searched for.
                var reader = new iTextSharp.text.pdf.PdfReader(pdf + ".pdf");
                string text = string.Join("\n", Enumerable.Range(1, reader.NumberOfPages).Select(p => iTextSharp.text.pdf.parser.PdfTextExtractor.GetTextFromPage(reader, p, new iTextSharp.text.pdf.parser.LocationTextExtractionStrategy())));
                reader.Close();
                Assert.Contains("Total Sensors: 3", text);
                Assert.Contains("1.2.4.0", text);

                F<TextBox>(f, "textBoxReportCustomer").Text = "";
                F<TextBox>(f, "textBoxReportModel").Text = "";
                // Loading the report just written must restore the two boxes that were cleared
                // above.
                rig.AnswerFile(pdf + ".pdf");
                F<Button>(f, "buttonLoadReport").PerformClick();
                Rig.WaitFor(() => F<TextBox>(f, "textBoxReportModel").Text != "");
                Assert.Equal("ACME", F<TextBox>(f, "textBoxReportCustomer").Text);
                Assert.Equal("M-7", F<TextBox>(f, "textBoxReportModel").Text);
                Close(f);
            }
        }

        [Fact]
        public void AboutOpensTheAboutBox()
        {
            using (var rig = new Rig())
            {
                var f = Open(rig, "NodeRealtimeELS");
                Idle(f);
                bool shown = false;
                // The about box is modal, so the handler closes it before `PerformClick` returns.
                rig.When<AboutBox1>(a => { shown = true; a.Close(); });
                F<ToolStripMenuItem>(f, "aboutToolStripMenuItem").PerformClick();
                Assert.True(shown);
                Close(f);
            }
        }

        [Fact]
        public void AMainNodeHandsBackToTheMainForm()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                bool visible = true;
                rig.When<INTEGRATED.MainSMBRCForm>(f =>
                {
                    Idle(f);
                    // "NodeReport" belongs to the main form's tree. Selecting it hides the screen
                    // and hands the node name back to the main form.
                    Select(f, "NodeReport");
                    visible = f.Visible;
                });
                rig.Select("NodeRealtimeELS");
                Assert.False(visible);
                // The main form takes over the node name, its tree selection and its report page,
                // and is enabled again.
                Assert.Equal("NodeReport", rig.Main.nodeName);
                Assert.Equal("NodeReport", rig.Get<TreeView>("treeView1").SelectedNode.Name);
                Assert.Equal("tabPageReport", rig.Get<TabControl>("TabControlMain").TabPages[0].Name);
                Assert.True(rig.Main.Enabled);
            }
        }

        [Fact]
        public void ExitOnTheScreenEndsTheProgram()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                Form screen = null;
                rig.When<INTEGRATED.MainSMBRCForm>(f =>
                {
                    screen = f;
                    Idle(f);
                    F<ToolStripMenuItem>(f, "exitToolStripMenuItem").PerformClick();
                });
                // `Run` drives the main form from the given node, and the test asserts that it
                // returns true once the screen's Exit item is clicked.
                Assert.True(rig.Run("NodeRealtimeELS"));
                // Waits for the screen's worker to finish before the rig is disposed.
                Rig.WaitFor(() => F<bool>(screen, "bBackGroundWorkDone"));
            }
        }

        [Fact]
        public void AnElsiWhoseRomVersionReadsZeroOpensTheStandaloneScreen()
        {
            using (var rig = new Rig("elsi_rom_version = 0.0.0.0"))
            {
                rig.Connect();
                bool standalone = false;
                rig.When<FormConnection>(c =>
                {
                    // Choosing USB and connecting opens the standalone `UXCT60` screen. That
                    // handler is registered inside this one so that it applies only after the
                    // connection form is used.
                    Ui.Find<RadioButton>(c, "radioButtonUSB").PerformClick();
                    Ui.Find<Button>(c, "buttonConnect").PerformClick();
                    rig.When<UXCT60.MainSMBRCForm>(f => { standalone = true; f.Hide(); });
                });
                rig.Select("NodeRealtimeELS");
                Assert.True(standalone);
                // 30683 is read twice and both replies are refused before the standalone screen opens.
                Assert.Equal(2, rig.Sent(0x32).Count(p => p[2] == 0x02 && p[3] == 0xAA));
                // No integrated screen may stay open after the standalone one has been chosen.
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), x => x is INTEGRATED.MainSMBRCForm);
            }
        }
    }
}
