/*
 * Drives the ELSi screen end to end against a Rig built from config lines, one test per feature:
 * connect, realtime polling, alarms, thresholds, configuration, names, tools, diagnostics, logs,
 * exports, reports, firmware and hand-back to the main form. Each test creates the Rig, then a
 * Quiet on it, then opens the form at a tree node through Open. It presses controls and reads
 * private fields by reflection through F. It then waits on the packets the rig recorded under a
 * command code and link letter, or on the messages it captured. Because the usings are nested,
 * Quiet is disposed before the rig, so the timers stop and the splash screens close while the
 * forms still exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TORRALIN.Tests
{
    /// <summary>The ELSi screens (UXCT60.MainSMBRCForm) over their own FTDI "ELSir" link.</summary>
    public class UxctTests
    {
        // ELS2 capability off, so the main form opens the standalone ELSi form; BACnet makes the unit standalone.
        const string NoEls2 = "capabilities = 0x22, 0x0C";
        const string Standalone = "elsi_config = 0, 0x0F0307, 1, 1, 0, 0";

        /// <summary>
        /// Always looks the field up on UXCT60.MainSMBRCForm, whatever form is passed. GetField
        /// returns null for a misspelled name, which then fails as a NullReferenceException, and a
        /// wrong T fails the cast.
        /// </summary>
        static T F<T>(Form form, string field)
        {
            return (T)typeof(UXCT60.MainSMBRCForm).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Registers a handler for the next FormConnection the program shows. The handler picks USB
        /// and presses Connect, so the port dialog closes without a user. It must be registered
        /// before the form that opens the dialog is created or shown.
        /// </summary>
        static void AnswerPortPicker(Rig rig)
        {
            rig.When<FormConnection>(c =>
            {
                Ui.Find<RadioButton>(c, "radioButtonUSB").PerformClick();
                Ui.Find<Button>(c, "buttonConnect").PerformClick();
            });
        }

        /// <summary>Connects the main form, then opens the ELSi form on a node as the main form does.</summary>
        static UXCT60.MainSMBRCForm Open(Rig rig, string node)
        {
            // The main form must be connected and its nodeName set before the ELSi form is built,
            // because the constructor is given rig.Main.
            rig.Connect();
            AnswerPortPicker(rig);
            rig.Main.nodeName = node;
            var f = new UXCT60.MainSMBRCForm(rig.Main);
            f.Show();
            // The form counts as open only once at least one 0x03 packet has gone out and the
            // status label shows text. Pumping 300 ms more lets the replies to the connect
            // sequence be handled before the test acts.
            Rig.WaitFor(() => rig.Sent(0x03, 'E').Count > 0 && F<ToolStripStatusLabel>(f, "toolStripSystemStatus").Text != "");
            Rig.Pump(300);
            return f;
        }

        /// <summary>Stops the main form's timers while the ELSi screen is still open, so they do not talk to the stand-in
        /// after the test, and lets the splash screens close before the rig disposes the forms.</summary>
        sealed class Quiet : IDisposable
        {
            /// <summary>
            /// Kept so Dispose can reach the main form, which may be null if the test never
            /// connected.
            /// </summary>
            readonly Rig rig;
            public Quiet(Rig rig) { this.rig = rig; }

            public void Dispose()
            {
                // Stops every field declared exactly as Timer on the main form, not subclasses, so
                // no tick fires between this test and the rig's disposal.
                if (rig.Main != null)
                    foreach (var t in typeof(MainSMBRCForm).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(x => x.FieldType == typeof(Timer)))
                        ((Timer)t.GetValue(rig.Main)).Stop();
                // Tries at most 100 times, pumping 50 ms after each close request, so waiting for
                // the splash screens ends after about five seconds even if one stays open.
                for (int i = 0; i < 100 && Application.OpenForms.OfType<SplashScreenForm>().Any(); i++)
                {
                    SplashScreen.CloseSplashScreen();
                    Rig.Pump(50);
                }
            }
        }

        /// <summary>
        /// Gives the tree the focus before selecting the node, so the selection happens with the
        /// tree focused, as when a user clicks it. The 200 ms pump lets the selection handlers and
        /// any request they queue run. Find throws IndexOutOfRangeException if no node has that
        /// name.
        /// </summary>
        static void Select(UXCT60.MainSMBRCForm f, string node)
        {
            var tree = F<TreeView>(f, "treeView1");
            tree.Focus();
            tree.SelectedNode = tree.Nodes.Find(node, true)[0];
            Rig.Pump(200);
        }

        /// <summary>
        /// Focus moves to the tree first, so no control on the old page holds it when the tab
        /// changes. The pump then lets the page's load request go out.
        /// </summary>
        static void Tab(UXCT60.MainSMBRCForm f, string tabs, string page)
        {
            F<TreeView>(f, "treeView1").Focus();
            var t = F<TabControl>(f, tabs);
            t.SelectedTab = t.TabPages[page];
            Rig.Pump(200);
        }

        /// <summary>Hardware control requests (0x04) with this function code.</summary>
        static List<byte[]> Hw(Rig rig, int fn)
        {
            // The function code is read big-endian from the first two bytes. For example, fn 12
            // matches a packet starting 0, 12. Packets shorter than two bytes are skipped rather
            // than throwing.
            return rig.Sent(0x04, 'E').Where(p => p.Length >= 2 && (p[0] << 8 | p[1]) == fn).ToList();
        }

        /// <summary>
        /// Trailing NUL characters are stripped, so a value padded with zeros compares equal to the
        /// plain string.
        /// </summary>
        static string Text(UXCT60.MainSMBRCForm f, string field)
        {
            return F<Control>(f, field).Text.TrimEnd('\0');
        }

        [Fact]
        public void ConnectsThroughThePortPickerAndDisconnects()
        {
            // The connect sequence is expected to send two 0x11 packets, one 0x07, one 0x0A, one
            // hardware request 6 and at least one hardware request 9.
            using (var rig = new Rig(NoEls2))
            using (new Quiet(rig))
            {
                var f = Open(rig, "NodeRootELS");
                Assert.Equal(2, rig.Sent(0x11, 'E').Count);
                Assert.Single(rig.Sent(0x07, 'E'));
                Assert.Single(rig.Sent(0x0A, 'E'));
                Assert.Single(Hw(rig, 6));
                Assert.NotEmpty(Hw(rig, 9));
                Assert.True(F<TreeView>(f, "treeView1").Enabled);
                Assert.Equal("tabPageRoot", F<TabControl>(f, "TabControlMain").SelectedTab.Name);
                Assert.Equal("Disconnect from Monitor", F<ToolStripButton>(f, "toolStripButtonConnect").Text);

                // The same toolbar button toggles the connection. After the click the label reads
                // Offline, the tree is disabled and the button offers Connect again, all without
                // waiting, so going offline happens synchronously in the click.
                F<ToolStripButton>(f, "toolStripButtonConnect").PerformClick();
                Assert.Equal("Offline", F<ToolStripStatusLabel>(f, "toolStripStatusLabel1").Text);
                Assert.False(F<TreeView>(f, "treeView1").Enabled);
                Assert.Equal("Connect to Monitor", F<ToolStripButton>(f, "toolStripButtonConnect").Text);
            }
        }

        [Fact]
        public void DisconnectWithTheFocusOnAPageGoesOffline()
        {
            using (var rig = new Rig(NoEls2))
            using (new Quiet(rig))
            {
                var f = Open(rig, "NodeSetupELS");
                var send = F<Button>(f, "buttonSendConfig");
                // The focus is placed on a button inside the setup page, and the test waits until
                // it is really focused. This checks that disconnecting still works while a page
                // control holds the focus.
                send.Focus();
                Rig.WaitFor(() => send.Focused);
                F<ToolStripButton>(f, "toolStripButtonConnect").PerformClick();
                // After going offline the root page is expected to be the first tab of the main
                // tab control.
                Assert.Equal("tabPageRoot", F<TabControl>(f, "TabControlMain").TabPages[0].Name);
                Assert.Equal("Connect to Monitor", F<ToolStripButton>(f, "toolStripButtonConnect").Text);
            }
        }

        [Fact]
        public void RealtimePagePollsAndDrawsTemperatureAndLevelGraphs()
        {
            using (var rig = new Rig(NoEls2))
            using (new Quiet(rig))
            {
                var f = Open(rig, "NodeRealtimeELS");
                Assert.Equal("tabPageRealtimeData", F<TabControl>(f, "TabControlMain").SelectedTab.Name);
                // Waits for two more polls after opening, so the graphs hold readings from a full
                // poll rather than only the first reply.
                int polls = rig.Sent(0x03, 'E').Count;
                Rig.WaitFor(() => rig.Sent(0x03, 'E').Count >= polls + 2);
                // With readings 25.1, 25.4 and 26.0, the maximum 26.0 is at cell 3. The average is
                // 76.5 / 3 = 25.5, as the labels expect.
                Assert.Equal("Max (3):", Text(f, "labelMax"));
                Assert.Equal("26.0C", Text(f, "labelMaxValue"));
                Assert.Equal("25.1C", Text(f, "labelMinValue"));
                Assert.Equal("25.5C", Text(f, "labelAvgValue"));
                var t = F<ZedGraph.ZedGraphControl>(f, "temperatureGraph").GraphPane.CurveList[0].Points;
                // Graph points are doubles, so each is rounded to one decimal before comparing
                // with the readings shown on the labels.
                Assert.Equal(new[] { 25.1, 25.4, 26.0 }, Enumerable.Range(0, t.Count).Select(i => Math.Round(t[i].Y, 1)));
                var l = F<ZedGraph.ZedGraphControl>(f, "zedGraphControlLevel").GraphPane.CurveList[0].Points;
                Assert.Equal(new[] { 0.5, 0.5, 0 }, Enumerable.Range(0, l.Count).Select(i => l[i].Y));
                Assert.Equal("Retrieve History Alarm (1)", F<ToolStripMenuItem>(f, "retrieveHistoryAlarmToolStripMenuItem").Text);
            }
        }

        [Fact]
        public void CurrentAlarmsOfAStandaloneUnitFillTheGridAndResetClearsThem()
        {
            // Standalone enables alarm requests. The extra line gives the rig one current alarm to
            // report.
            using (var rig = new Rig(NoEls2, Standalone, "elsi_alarms = 0, 1, 2, 1, 533990000, 0"))
            using (new Quiet(rig))
            {
                var f = Open(rig, "NodeAlarmStatusELS");
                var grid = F<DataGridView>(f, "AlarmDataGridView");
                F<Button>(f, "ButtonGetAlarm").PerformClick();
                // Two 0x0C requests are expected before the grid shows the single alarm row.
                Rig.WaitFor(() => rig.Sent(0x0C, 'E').Count == 2 && grid.Rows.Count == 1);
                // The first four cells hold the number, the alarm name, the cell and the kind.
                // Cell 5 holds the reading with its unit.
                Assert.Equal(new object[] { "1", "Cell Temperature", "3", "High" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.Value));
                Assert.Equal("26.0 C", grid.Rows[0].Cells[5].Value);

                // Reset empties the grid at once, before the hardware request 12 is seen. That
                // request carries only its function code and two zero bytes.
                F<Button>(f, "ButtonResetAlarm").PerformClick();
                Assert.Empty(grid.Rows);
                Rig.WaitFor(() => Hw(rig, 12).Count == 1);
                Assert.Equal(new byte[] { 0, 12, 0, 0 }, Hw(rig, 12)[0]);
                // After the reset, a third 0x0C request is sent, and the grid stays empty even
                // after a further 300 ms of pumping.
                F<Button>(f, "ButtonGetAlarm").PerformClick();
                Rig.WaitFor(() => rig.Sent(0x0C, 'E').Count == 3);
                Rig.Pump(300);
                Assert.Empty(grid.Rows);
            }
        }

        [Fact]
        public void AlarmsAndThresholdsAreNotRequestedFromAModbusUnit()
        {
            // Without the Standalone line the unit is not standalone, so pressing Get Alarm and
            // opening the threshold page are expected to send no 0x0C. The only 0x0A is the one
            // sent at connect.
            using (var rig = new Rig(NoEls2))
            using (new Quiet(rig))
            {
                var f = Open(rig, "NodeAlarmStatusELS");
                F<Button>(f, "ButtonGetAlarm").PerformClick();
                Select(f, "NodeSetupELS");
                Tab(f, "TabControlSubSetup", "tabPageSetupAlarmThreshold");
                Rig.Pump(500);
                Assert.Empty(rig.Sent(0x0C, 'E'));
                Assert.Single(rig.Sent(0x0A, 'E'));
            }
        }

        [Fact]
        public void AlarmThresholdsAreReadAndApplied()
        {
            using (var rig = new Rig(NoEls2, Standalone))
            using (new Quiet(rig))
            {
                var f = Open(rig, "NodeSetupELS");
                Tab(f, "TabControlSubSetup", "tabPageSetupAlarmThreshold");
                // Opening the threshold page adds a second 0x0A, after the one sent at connect.
                // The high threshold then fills in once the reply is handled.
                Rig.WaitFor(() => rig.Sent(0x0A, 'E').Count == 2);
                var high = F<AlarnThreshold.AlarmThreshold>(f, "alarmThresholdHighCell");
                Rig.WaitFor(() => high.alarmThreshold == 4.5f);
                Assert.True(high.alarmEnable);
                Assert.True(high.alarmLatch);
                Assert.Equal(0.5f, F<AlarnThreshold.AlarmThreshold>(f, "alarmThresholdLowCell").alarmThreshold);
                Assert.True(F<AlarnThreshold.AlarmThreshold>(f, "alarmThresholdLevel").alarmEnable);
                // The row's title starts inside the row, not cut off on the left.
                var title = Ui.Find<Label>(F<AlarnThreshold.AlarmThreshold>(f, "alarmThresholdLevel"), "Title");
                // The label's left edge is taken relative to its parent's parent, so a negative
                // sum means the title starts left of the row.
                Assert.True(title.Parent.Left + title.Left >= 0);

                // Thresholds are sent as whole numbers a hundred times the value. Here 5.5 becomes
                // 550, sent as 550 >> 8 = 2 and 550 & 0xFF = 38, and the low threshold 0.5 becomes
                // 50.
                high.alarmThreshold = 5.5f;
                F<Button>(f, "buttonApplyAlarmThreshold").PerformClick();
                Rig.WaitFor(() => rig.Messages.Contains("Alarm thresholds are sent to ELSi"));
                var p = rig.Sent(0x0B, 'E').Single();
                Assert.Equal(new byte[] { 3, 550 >> 8, 550 & 0xFF, 1, 0, 50 }, p.Take(6));
            }
        }

        [Fact]
        public void AlarmThresholdsWithHighBelowLowAreRefused()
        {
            using (var rig = new Rig(NoEls2, Standalone))
            using (new Quiet(rig))
            {
                var f = Open(rig, "NodeSetupELS");
                Tab(f, "TabControlSubSetup", "tabPageSetupAlarmThreshold");
                var high = F<AlarnThreshold.AlarmThreshold>(f, "alarmThresholdHighCell");
                Rig.WaitFor(() => high.alarmThreshold == 4.5f);
                // With 0.2 below the low cell threshold of 0.5, apply only shows the warning.
                // Pumping 500 ms gives a 0x0B time to appear if one were sent.
                high.alarmThreshold = 0.2f;
                F<Button>(f, "buttonApplyAlarmThreshold").PerformClick();
                Rig.Pump(500);
                Assert.Contains("High cell threshold should be higher than low cell threshold.", rig.Messages);
                Assert.Empty(rig.Sent(0x0B, 'E'));
            }
        }

        [Fact]
        public void GeneralConfigurationIsReadAndSent()
        {
            // Unlike Standalone, this config line makes the read settings show RS485 address 5,
            // MODBUS and Fahrenheit.
            using (var rig = new Rig(NoEls2, "elsi_config = 0, 0x0F0307, 0, 5, 1, 0"))
            using (new Quiet(rig))
            {
                var f = Open(rig, "NodeSetupELS");
                var address = F<TextBox>(f, "textBoxRs485Address");
                Rig.WaitFor(() => address.Text == "5");
                Assert.Equal(new DateTime(2015, 3, 7), F<DateTimePicker>(f, "InstallDatePicker").Value.Date);
                Assert.Equal("MODBUS", F<ComboBox>(f, "comboBoxRs485Protocol").Text);
                Assert.True(F<RadioButton>(f, "radioButtonTemperatureF").Checked);
                Assert.True(F<RadioButton>(f, "radioButtonLevelNormal").Checked);

                address.Text = "7";
                F<RadioButton>(f, "radioButtonTemperatureC").Checked = true;
                F<Button>(f, "buttonSendConfig").PerformClick();
                Rig.WaitFor(() => rig.Messages.Contains("Configuration is sent to ELSi"));
                var p = rig.Sent(0x06, 'E').Single();
                // The first four bytes of the 0x06 packet are skipped; only the following eight
                // are compared.
                Assert.Equal(new byte[] { 0, 0x0F, 3, 7, 0, 7, 0, 0 }, p.Skip(4));
            }
        }

        [Fact]
        public void FactoryDefaultResetsAndReloadsTheConfiguration()
        {
            using (var rig = new Rig(NoEls2))
            using (new Quiet(rig))
            {
                var f = Open(rig, "NodeSetupELS");
                // Two 0x07 requests are expected, one at connect and one for the setup page,
                // before the button is pressed. The third 0x07 is the reload after the factory
                // default.
                Rig.WaitFor(() => rig.Sent(0x07, 'E').Count == 2);
                F<Button>(f, "buttonFactoryDefault").PerformClick();
                Rig.WaitFor(() => rig.Sent(0x07, 'E').Count == 3);
                // The factory default notice is the last message shown before the reload. Hardware
                // request 3 carries only its function code.
                Assert.StartsWith("By clicking the factory default button", rig.Messages.Last());
                Assert.Equal(new byte[] { 0, 3, 0, 0 }, Hw(rig, 3).Single());
            }
        }

        [Fact]
        public void SystemNamesAreReadAndApplied()
        {
            using (var rig = new Rig(NoEls2))
            using (new Quiet(rig))
            {
                var f = Open(rig, "NodeSetupELS");
                Tab(f, "TabControlSubSetup", "tabPageSystemNames");
                Rig.WaitFor(() => Text(f, "textBoxLocationName") == "Plant A");
                Assert.Equal("Bank 1", Text(f, "textBoxBatteryName"));
                Assert.Equal("String 1", Text(f, "textBoxString1Name"));

                F<TextBox>(f, "textBoxLocationName").Text = "Plant B";
                F<Button>(f, "buttonSystemNameApply").PerformClick();
                Rig.WaitFor(() => rig.Messages.Contains("System Names are sent to ELSi"));
                var p = rig.Sent(0x10, 'E').Single();
                // The 0x10 packet is 104 bytes long. Its first 20 bytes hold the location name in
                // ASCII, padded with NULs.
                Assert.Equal(104, p.Length);
                Assert.Equal("Plant B", System.Text.Encoding.ASCII.GetString(p, 0, 20).TrimEnd('\0'));
                // Clearing the box before Refresh shows that the value comes back from the unit
                // and is not just left in the box.
                F<TextBox>(f, "textBoxLocationName").Text = "";
                F<Button>(f, "buttonSystemNameRefresh").PerformClick();
                Rig.WaitFor(() => Text(f, "textBoxLocationName") == "Plant B");

                // Two ticks due at once start one exchange; the second apply waits for the next tick.
                var poll = F<Timer>(f, "USBCommand");
                // The command list object is read through its getCurrentCommand method by
                // reflection. The form is idle when its background work is done and the current
                // command is END.
                var tl = F<object>(f, "TORRALIN");
                Func<bool> idle = () => F<bool>(f, "bBackGroundWorkDone") && ((UXCT60.SCommand)tl.GetType().GetMethod("getCurrentCommand").Invoke(tl, null)).Command == UXCT60.ECommand.END;
                Rig.WaitFor(idle);
                // With the timer stopped, only the two manual ticks run the command loop. Because
                // they fire back to back, only one more 0x10 is expected, making two in total with
                // the earlier apply.
                poll.Stop();
                F<Button>(f, "buttonSystemNameApply").PerformClick();
                F<Button>(f, "buttonSystemNameApply").PerformClick();
                Ui.Tick(f);
                Ui.Tick(f);
                Rig.WaitFor(() => F<bool>(f, "bBackGroundWorkDone"));
                Assert.Equal(2, rig.Sent(0x10, 'E').Count);
                // Restarting the timer lets the apply still waiting go out as the third 0x10. The
                // wait also needs a third confirmation and an idle form.
                poll.Start();
                // Each send is confirmed before the test ends, so no confirmation reaches the next test.
                Rig.WaitFor(() => rig.Messages.Count(m => m == "System Names are sent to ELSi") == 3 && idle());
                Assert.Equal(3, rig.Sent(0x10, 'E').Count);
            }
        }

        [Fact]
        public void ToolsShowDeviceInformationAndSetTheEquipmentTagWithSerialAndModelLocked()
        {
            using (var rig = new Rig(NoEls2))
            using (new Quiet(rig))
            {
                var f = Open(rig, "NodeToolsELS");
                // The serial, model and tag labels are filled from the device information read
                // when the Tools node opens.
                Rig.WaitFor(() => Text(f, "labelSerialNumber") == "ELS-0042");
                Assert.Equal("ELSi-60", Text(f, "labelModelNumber"));
                Assert.Equal("Room 3 rack 1", Text(f, "labelEquipmentTag"));
                Assert.Equal("Flash", Text(f, "labelCodeSpace"));
                Assert.Contains("1", Text(f, "LabelFlashVersion"));
                // With serial and model locked, the model button is hidden, the serial button is
                // disabled and the system information page is removed from the tab control.
                Assert.False(F<Button>(f, "btnSetModelNumber").Visible);
                Assert.False(F<Button>(f, "buttonSetSerialNumber").Enabled);
                Assert.DoesNotContain(F<TabPage>(f, "tabPageSetSystemInformation"), F<TabControl>(f, "TabControlTools").TabPages.Cast<TabPage>());

                F<TextBox>(f, "textBoxEquipmentTag").Text = "Rack 9";
                F<Button>(f, "buttonSetEquipmentTag").PerformClick();
                Rig.WaitFor(() => rig.Messages.Contains("System Information is sent to ELSi"));
                var p = rig.Sent(0x02, 'E').Single();
                Assert.Equal(2, p[0]);
                // The 0x02 packet starts with 2, and the rest is the tag in ASCII, padded with
                // NULs.
                Assert.Equal("Rack 9", System.Text.Encoding.ASCII.GetString(p, 1, p.Length - 1).TrimEnd('\0'));
            }
        }

        [Fact]
        public void DiscoverFillsTheSensorGridAndDetailsFollowTheClickedRow()
        {
            using (var rig = new Rig(NoEls2))
            using (new Quiet(rig))
            {
                var f = Open(rig, "NodeToolsELS");
                Tab(f, "TabControlTools", "tabPageDeviceInformation");
                // Opening the device information page sends hardware request 8 with a trailing 1.
                Assert.Equal(new byte[] { 0, 8, 1 }, Hw(rig, 8).Last());
                F<Button>(f, "buttonDiscoverSensor").PerformClick();
                // Discover disables its own button until discovery finishes, and is enabled again
                // once the grid has its three rows.
                Assert.False(F<Button>(f, "buttonDiscoverSensor").Enabled);
                var grid = F<DataGridView>(f, "dataGridViewSensorInformation");
                Rig.WaitFor(() => grid.Rows.Count == 3 && Text(f, "labelELSID") == "1");
                Assert.Equal(new byte[] { 0, 0, 0, 0 }, Hw(rig, 0).Single());
                Assert.True(F<Button>(f, "buttonDiscoverSensor").Enabled);
                Assert.Equal("3", Text(f, "labelDeviceInforTotalCell"));
                Assert.Equal("28:FF:64:1E:82:16:04:3C", Text(f, "labelELSMacAddress"));

                // DataGridViewCellEventArgs takes the column first, then the row, so this clicks
                // column 0 of the second row. The details then switch to sensor 2.
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, 1) });
                Rig.WaitFor(() => Text(f, "labelELSID") == "2");
                Assert.Equal("28:FF:64:1E:82:16:04:55", Text(f, "labelELSMacAddress"));
                // The next poll asks for the details again.
                int details = rig.Sent(0x08, 'E').Count;
                Rig.WaitFor(() => rig.Sent(0x08, 'E').Count > details);
                // The next poll's 0x08 request is expected to end with 1, and the details still
                // show sensor 2, so the poll keeps following the clicked row.
                Assert.Equal(new byte[] { 0, 1 }, rig.Sent(0x08, 'E').Last());
                Assert.Equal("2", Text(f, "labelELSID"));

                int configs = rig.Sent(0x07, 'E').Count;
                F<Button>(f, "buttonRefreshSensorStatus").PerformClick();
                Rig.WaitFor(() => rig.Sent(0x07, 'E').Count > configs);

                // Putting the sensor in standalone mode is expected to send exactly one hardware
                // request 16.
                F<Button>(f, "buttonSensorStandalone").PerformClick();
                Rig.WaitFor(() => Hw(rig, 16).Count == 1);
            }
        }

        [Fact]
        public void DiagnosticsReadButtonsAndSwitchLightsAndRelays()
        {
            using (var rig = new Rig(NoEls2, "elsi_buttons = 0, 1"))
            using (new Quiet(rig))
            {
                var f = Open(rig, "NodeToolsELS");
                Tab(f, "TabControlTools", "tabPageDiag");
                F<Button>(f, "buttonGetAddressAndResetButtonState").PerformClick();
                Rig.WaitFor(() => Text(f, "labelDiscoverAlarmButton") == "Discover and Alarm Reset: Closed");
                Assert.Equal("Remote Alarm Reset: Open", Text(f, "labelRemoteAlarmResetButton"));

                var light = F<Button>(f, "buttonDiagLight");
                // While the light request is pending, the relay button is disabled. Clicking again
                // switches back, so the first click sends request 10 and the second sends request
                // 11.
                light.PerformClick();
                Assert.False(F<Button>(f, "buttonDiagRelayApply").Enabled);
                Rig.WaitFor(() => Hw(rig, 10).Count == 1);
                light.PerformClick();
                Rig.WaitFor(() => Hw(rig, 11).Count == 1);
                // Index 2 of the sensor box appears as the last byte of request 1, giving 0, 1, 0,
                // 2. The second click sends request 2.
                F<ComboBox>(f, "comboBoxSensorID").SelectedIndex = 2;
                F<Button>(f, "buttonDiagSensorLight").PerformClick();
                Rig.WaitFor(() => Hw(rig, 1).Count == 1);
                F<Button>(f, "buttonDiagSensorLight").PerformClick();
                Rig.WaitFor(() => Hw(rig, 2).Count == 1);
                F<ComboBox>(f, "comboBoxRelay").SelectedIndex = 1;
                // Two presses of the relay button send request 4 with relay index 1, then request
                // 5. By the end the light and relay buttons are enabled again.
                F<Button>(f, "buttonDiagRelayApply").PerformClick();
                F<Button>(f, "buttonDiagRelayApply").PerformClick();
                Rig.WaitFor(() => Hw(rig, 5).Count == 1);
                Assert.Equal(new byte[] { 0, 10, 0, 0 }, Hw(rig, 10)[0]);
                Assert.Equal(new byte[] { 0, 1, 0, 2 }, Hw(rig, 1)[0]);
                Assert.Equal(new byte[] { 0, 4, 0, 1 }, Hw(rig, 4).Single());
                Assert.True(light.Enabled && F<Button>(f, "buttonDiagRelayApply").Enabled);
            }
        }

        [Fact]
        public void BootLogIsShownAndCleared()
        {
            using (var rig = new Rig(NoEls2, "elsi_boot_log = 533900000, 0, 533950000, 1, 533990000, 3"))
            using (new Quiet(rig))
            {
                var f = Open(rig, "NodeToolsELS");
                Tab(f, "TabControlTools", "tabPageBootLog");
                var grid = F<DataGridView>(f, "dataGridViewBootLog");
                Rig.WaitFor(() => grid.Rows.Count > 0);
                Rig.Pump(300);
                // Column 1 holds the reset cause. The boot log shows two rows, Power-up Reset and
                // Software Reset, for the entries the rig reports.
                Assert.Equal(new[] { "Power-up Reset", "Software Reset" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));

                // Clear empties the grid at once, then sends hardware request 7. A following
                // Refresh finds nothing and shows the no-data message.
                F<Button>(f, "buttonBootLogClear").PerformClick();
                Assert.Empty(grid.Rows);
                Rig.WaitFor(() => Hw(rig, 7).Count == 1);
                F<Button>(f, "buttonBootLogRefresh").PerformClick();
                Rig.WaitFor(() => rig.Messages.Contains("No boot log data."));
            }
        }

        [Fact]
        public void HistoryAlarmsAreSavedToASheetAndCleared()
        {
            using (var rig = new Rig(NoEls2))
            using (new Quiet(rig))
            {
                var f = Open(rig, "NodeRealtimeELS");
                // The save dialog is answered with a path without extension. The test then expects
                // the file with .xls appended.
                string file = Path.Combine(rig.Dir, "history");
                rig.AnswerFile(file);
                F<ToolStripMenuItem>(f, "retrieveHistoryAlarmToolStripMenuItem").PerformClick();
                Rig.WaitFor(() => File.Exists(file + ".xls"));
                // Retrieving the history is expected to send exactly one 0x0F packet, holding two
                // zero bytes.
                Assert.Equal(new byte[] { 0, 0 }, rig.Sent(0x0F, 'E').Single());
                using (var s = File.OpenRead(file + ".xls"))
                {
                    var sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(s).GetSheet("History Alarm");
                    Assert.Equal("Number", sheet.GetRow(0).GetCell(0).StringCellValue);
                    Assert.Equal("Cell Temperature", sheet.GetRow(1).GetCell(1).StringCellValue);
                    // Row 0 holds the headers and row 1 the only alarm, so there is no row 2.
                    Assert.Null(sheet.GetRow(2));
                }
                // The workbook is also expected to be opened afterwards, which the rig records by
                // its path in excel.log.
                Rig.WaitFor(() => File.Exists(Path.Combine(rig.Dir, "excel.log")) && File.ReadAllText(Path.Combine(rig.Dir, "excel.log")).Contains(file + ".xls"));

                F<ToolStripMenuItem>(f, "clearHistoryAlarmToolStripMenuItem").PerformClick();
                // Clearing sends hardware request 13, and the menu count drops from 1 to 0.
                Rig.WaitFor(() => F<ToolStripMenuItem>(f, "retrieveHistoryAlarmToolStripMenuItem").Text == "Retrieve History Alarm (0)");
                Assert.Equal(new byte[] { 0, 13, 0, 0 }, Hw(rig, 13).Single());
            }
        }

        [Fact]
        public void RealtimeDataIsExportedToAnXlsFileAndOpened()
        {
            using (var rig = new Rig(NoEls2, "elsi_levels = 1, 3, 2"))
            using (new Quiet(rig))
            {
                var f = Open(rig, "NodeRealtimeELS");
                string file = Path.Combine(rig.Dir, "realtime");
                rig.AnswerFile(file);
                F<ToolStripMenuItem>(f, "toolStripMenuItemExport2File").PerformClick();
                Rig.WaitFor(() => File.Exists(file + ".xls"));
                using (var s = File.OpenRead(file + ".xls"))
                {
                    var sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(s).GetSheet("Real time reading");
                    // Row 3 is cell 3 in Fahrenheit. A reading of 26.0 C gives 26.0 × 9 / 5 + 32 =
                    // 78.8, compared to one decimal.
                    Assert.Equal("Cell Temperature(F) 3", sheet.GetRow(3).GetCell(0).StringCellValue);
                    Assert.Equal(78.8, sheet.GetRow(3).GetCell(1).NumericCellValue, 1);
                    Assert.Equal("Cell Level 1", sheet.GetRow(5).GetCell(0).StringCellValue);
                    // Rows 5 and 6 are the first two cell levels. The levels line from the rig
                    // shows there as Low and Normal.
                    Assert.Equal(new[] { "Low", "Normal" }, new[] { 5, 6 }.Select(r => sheet.GetRow(r).GetCell(1).StringCellValue));
                }
                Rig.WaitFor(() => File.Exists(Path.Combine(rig.Dir, "excel.log")) && File.ReadAllText(Path.Combine(rig.Dir, "excel.log")).Contains(file + ".xls"));
                // A file another program holds open is not written: the error is shown and the sheet is not opened again.
                using (new FileStream(file + ".xls", FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    rig.AnswerFile(file);
                    F<ToolStripMenuItem>(f, "toolStripMenuItemExport2File").PerformClick();
                    Rig.WaitFor(() => rig.Messages.Any(m => m.Contains("Sharing violation")));
                }
                Rig.Pump(500);
                // The failed export does not open the sheet, so excel.log still has only the line
                // from the first export.
                Assert.Single(File.ReadAllLines(Path.Combine(rig.Dir, "excel.log")));
            }
        }

        [Fact]
        public void ReportIsCreatedAsPdfAndLoadedBack()
        {
            using (var rig = new Rig(NoEls2))
            using (new Quiet(rig))
            {
                // The Report node opens the report page directly.
                var f = Open(rig, "NodeReportELS");
                Assert.Equal("tabPageReport", F<TabControl>(f, "TabControlMain").SelectedTab.Name);
                F<TextBox>(f, "textBoxReportCustomer").Text = "ACME";
                F<TextBox>(f, "textBoxReportModel").Text = "M-7";
                string file = Path.Combine(rig.Dir, "report");
                rig.AnswerFile(file);
                F<Button>(f, "buttonCreateReport").PerformClick();
                Rig.WaitFor(() => File.Exists(file + ".pdf"));
                Rig.Pump(300);
                // Creating the report is expected to send three 0x08 requests.
                Assert.Equal(3, rig.Sent(0x08, 'E').Count);

                F<TextBox>(f, "textBoxReportCustomer").Text = "";
                F<TextBox>(f, "textBoxReportModel").Text = "";
                // The load dialog is answered with the full PDF path. The customer and model are
                // expected to come back from the file, after both boxes were cleared.
                rig.AnswerFile(file + ".pdf");
                F<Button>(f, "buttonLoadReport").PerformClick();
                Rig.WaitFor(() => F<TextBox>(f, "textBoxReportCustomer").Text == "ACME");
                Assert.Equal("M-7", F<TextBox>(f, "textBoxReportModel").Text);
            }
        }

        /// <summary>
        /// Builds one Intel HEX line: the byte count, the big-endian address, the type, then the
        /// data. The checksum is the two's complement of the byte sum. For example, Record(0, 1)
        /// sums to 1, giving the checksum FF and ":00000001FF".
        /// </summary>
        static string Record(int address, int type, params byte[] data)
        {
            var r = new[] { (byte)data.Length, (byte)(address >> 8), (byte)address, (byte)type }.Concat(data).ToArray();
            return ":" + BitConverter.ToString(r).Replace("-", "") + ((byte)-r.Sum(x => x)).ToString("X2");
        }

        [Fact]
        public void FirmwareOfTheElsiAndOfTheSensorsIsSentPageByPage()
        {
            using (var rig = new Rig(NoEls2))
            using (new Quiet(rig))
            {
                // The ELSi file puts its data behind an extended linear address record for 0x0010,
                // at offset 0x2000. The sensor file has two data records, 0x100 bytes apart,
                // followed by the end-of-file record.
                var data = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
                string elsi = Path.Combine(rig.Dir, "elsi.hex"), sensor = Path.Combine(rig.Dir, "sensor.hex");
                File.WriteAllLines(elsi, new[] { Record(0, 4, 0x00, 0x10), Record(0x2000, 0, data), Record(0, 1) });
                File.WriteAllLines(sensor, new[] { Record(0, 0, data), Record(0x100, 0, data), Record(0, 1) });
                var f = Open(rig, "NodeRootELS");

                rig.AnswerFile(elsi);
                F<ToolStripMenuItem>(f, "eLSiToolStripMenuItem").PerformClick();
                Rig.WaitFor(() => rig.Messages.Contains("Firmware upgrade completed."));
                // One 0x0D page is expected: a four-byte header of zeros, then 256 bytes, starting
                // with the 16 data bytes.
                var page = rig.Sent(0x0D, 'E').Single();
                Assert.Equal(4 + 256, page.Length);
                Assert.Equal(new byte[] { 0, 0, 0, 0 }.Concat(data), page.Take(20));

                rig.AnswerFile(sensor);
                F<ToolStripMenuItem>(f, "eLSSensorsToolStripMenuItem").PerformClick();
                Rig.WaitFor(() => rig.Messages.Count(m => m == "Firmware upgrade completed.") == 2);
                var pages = rig.Sent(0x12, 'E');
                Assert.Equal(2, pages.Count);
                // The record at 0x100 is 256 bytes in, so it lands in the second 0x12 page. That
                // page's header ends in 1.
                Assert.Equal(new byte[] { 0, 0, 0, 1 }.Concat(data), pages[1].Take(20));
            }
        }

        [Fact]
        public void AboutBoxOpensFromTheHelpMenu()
        {
            using (var rig = new Rig(NoEls2))
            using (new Quiet(rig))
            {
                var f = Open(rig, "NodeRootELS");
                bool shown = false;
                // The handler closes the About box as soon as it is shown, so the click returns.
                // Shown proves the box opened.
                rig.When<AboutBox1>(a => { shown = true; a.Close(); });
                F<ToolStripMenuItem>(f, "aboutToolStripMenuItem").PerformClick();
                Assert.True(shown);
            }
        }

        [Fact]
        public void ElsiNodeOfTheMainTreeOpensTheFormAndAMainNodeHandsBack()
        {
            using (var rig = new Rig(NoEls2))
            using (new Quiet(rig))
            {
                rig.Connect();
                // With an ELSi present, the main tree has two top-level nodes.
                Assert.Equal(2, rig.Get<TreeView>("treeView1").Nodes.Count);
                bool shown = false;
                rig.When<FormConnection>(c =>
                {
                    Ui.Find<RadioButton>(c, "radioButtonUSB").PerformClick();
                    Ui.Find<Button>(c, "buttonConnect").PerformClick();
                    // Registered inside the port handler, so it catches the ELSi form that opens
                    // after connecting. It checks the realtime page first, then selects the main
                    // tree's realtime node to hand control back.
                    rig.When<UXCT60.MainSMBRCForm>(x =>
                    {
                        var f = (UXCT60.MainSMBRCForm)x;
                        Rig.WaitFor(() => rig.Sent(0x03, 'E').Count > 0);
                        shown = F<TabControl>(f, "TabControlMain").SelectedTab.Name == "tabPageRealtimeData";
                        Select(f, "NodeRealtime");
                    });
                });
                rig.Get<TreeView>("treeView1").Focus();
                rig.Select("NodeRealtimeELS");
                Assert.True(shown);
                // After the hand-back, the main form has the node selected, shows its realtime
                // page first and is enabled again.
                Assert.Equal("NodeRealtime", rig.Main.nodeName);
                Assert.Equal("NodeRealtime", rig.Get<TreeView>("treeView1").SelectedNode.Name);
                Assert.Equal("tabPageRealtimeData", rig.Get<TabControl>("TabControlMain").TabPages[0].Name);
                Assert.True(rig.Main.Enabled);
            }
        }

        [Fact]
        public void ExitOnTheScreenEndsTheProgram()
        {
            using (var rig = new Rig(NoEls2))
            using (new Quiet(rig))
            {
                rig.Connect();
                rig.When<FormConnection>(c =>
                {
                    Ui.Find<RadioButton>(c, "radioButtonUSB").PerformClick();
                    Ui.Find<Button>(c, "buttonConnect").PerformClick();
                    rig.When<UXCT60.MainSMBRCForm>(f =>
                    {
                        Rig.WaitFor(() => rig.Sent(0x03, 'E').Count > 0);
                        F<ToolStripMenuItem>(f, "exitToolStripMenuItem").PerformClick();
                    });
                });
                // Selecting the ELSi node with Run opens the form, and its Exit item ends the
                // program. The test expects Run to return true.
                Assert.True(rig.Run("NodeRealtimeELS"));
            }
        }

        [Fact]
        public void WithoutAnElsiTheMainTreeHasNoElsiNodeAndTheFormStaysOffline()
        {
            // With the elsi line set to 0, the main tree has a single node, and the form shows the
            // two USB messages instead of connecting.
            using (var rig = new Rig(NoEls2, "elsi = 0"))
            using (new Quiet(rig))
            {
                rig.Connect();
                Assert.Single(rig.Get<TreeView>("treeView1").Nodes);
                AnswerPortPicker(rig);
                var f = new UXCT60.MainSMBRCForm(rig.Main);
                f.Show();
                Rig.WaitFor(() => rig.Messages.Count == 2);
                Assert.Equal(new[] { "Please connect USB cable to the battery monitor", "   Please unplug and plug USB cable to continue." }, rig.Messages);
                Assert.Equal("Connect to Monitor", F<ToolStripButton>(f, "toolStripButtonConnect").Text);
                // No 0x11 is sent, and the button still offers Connect, so the form stays offline.
                Assert.Empty(rig.Sent(0x11, 'E'));
            }
        }

        [Fact]
        public void AnElsiWithoutApplicationCodeStartsTheFirmwareUpgradeAtConnect()
        {
            using (var rig = new Rig(NoEls2, "elsi_code_state = 0"))
            using (new Quiet(rig))
            {
                rig.Connect();
                AnswerPortPicker(rig);
                // A null answer cancels the firmware file dialog. Answers empties once the dialog
                // has used it.
                rig.AnswerFile(null);
                var f = new UXCT60.MainSMBRCForm(rig.Main);
                f.Show();
                Rig.WaitFor(() => rig.Answers.Count == 0);   // the file dialog was shown and cancelled
                // Cancelling the upgrade leaves no configuration read and no firmware page sent.
                Assert.Empty(rig.Sent(0x07, 'E'));
                Assert.Empty(rig.Sent(0x0D, 'E'));
            }
        }

        [Fact]
        public void AReadingTheElsiCannotHoldEndsTheProgramAfterTheLostConnectionMessage()
        {
            // 241 sensors: more than the program holds, so the realtime read fails.
            using (var rig = new Rig(NoEls2, "elsi_temps = " + string.Join(",", Enumerable.Repeat("25", 241))))
            using (new Quiet(rig))
            {
                // The ELSi form is captured when it opens, so its timer can be checked after Run
                // ends the program.
                rig.Connect();
                Form f = null;
                rig.When<FormConnection>(c =>
                {
                    Ui.Find<RadioButton>(c, "radioButtonUSB").PerformClick();
                    Ui.Find<Button>(c, "buttonConnect").PerformClick();
                    rig.When<UXCT60.MainSMBRCForm>(x => f = x);
                });
                Assert.True(rig.Run("NodeRealtimeELS"));
                // The failed read shows the lost connection message and ends the program. The
                // form's USBCommand timer is left disabled.
                Assert.Contains("USB connection has been lost.\r\n\r\nPlease press OK and restart program", rig.Messages);
                Assert.False(F<Timer>(f, "USBCommand").Enabled);
            }
        }
    }
}
