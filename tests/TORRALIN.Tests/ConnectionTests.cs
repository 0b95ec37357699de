/*
 * Drives the main window through connecting, disconnecting and toolbar actions, and checks what
 * the user sees (title, tabs, tree, timers, status text) together with what Rig.Sent reports was
 * sent. Each test builds its own Rig from setting strings and disposes it at the end. Dialogs are
 * handled by registering a When callback for the form type before the click that opens it, since
 * the assertions right after that click already expect the callback's effects. Entries listed
 * under 0x0C are read by their first element, which HW wraps.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TORRALIN.Tests
{
    public class ConnectionTests
    {
        /// <summary>
        /// True once any entry of Rig.Sent(0x0C) has the given function as its first element; the
        /// Length check keeps an empty entry from throwing.
        /// </summary>
        static bool HW(Rig rig, int function)
        {
            return rig.Sent(0x0C).Any(p => p.Length > 0 && p[0] == function);
        }

        [Fact]
        public void ConnectsOverUsbThroughTheFtdiLink()
        {
            // The menu item opens FormConnection, whose callback picks USB and connects; the test
            // then waits for the connected flag before checking the labels.
            using (var rig = new Rig("model = UXTM"))
            {
                rig.Open();
                rig.When<FormConnection>(f =>
                {
                    Ui.Find<RadioButton>(f, "radioButtonUSB").PerformClick();
                    Ui.Find<Button>(f, "buttonConnect").PerformClick();
                });
                rig.Get<ToolStripMenuItem>("connectionToolStripMenuItem").PerformClick();
                Rig.WaitFor(() => rig.Get<bool>("bUXTMConnected"));
                Rig.Pump(300);
                // Together these require some 0x09 entry matched with 'U' and none matched with
                // 'T' after the USB connect.
                Assert.NotEmpty(rig.Sent(0x09, 'U'));
                Assert.Empty(rig.Sent(0x09, 'T'));
                Assert.Equal("Disconnect from Monitor", rig.Get<ToolStripButton>("toolStripButtonConnect").Text);
                Assert.Equal("UXTM Configurator", rig.Main.Text);
                Assert.True(rig.Get<TreeView>("treeView1").Enabled);
            }
        }

        /// <summary>
        /// Each row maps the model setting to the window title, whether the temperature tab is
        /// kept, and whether the history menu is enabled; for example UXIM_E gives "UXIMe
        /// Configurator", no temperature tab and an enabled history item.
        /// </summary>
        [Theory]
        [InlineData("UXTM", "UXTM Configurator", true, false)]
        [InlineData("UXIM", "UXIM Configurator", false, false)]
        [InlineData("UXIM_E", "UXIMe Configurator", false, true)]
        public void ModelFromTheIdentifyReplyShapesTheScreens(string model, string title, bool temperatureTab, bool history)
        {
            using (var rig = new Rig("model = " + model))
            {
                rig.Connect();
                Assert.Equal(title, rig.Main.Text);
                Assert.Equal(temperatureTab, rig.Get<TabControl>("TabControlCellReading").TabPages.Contains(rig.Get<TabPage>("TabTemperature")));
                Assert.Equal(history, rig.Get<ToolStripMenuItem>("toolStripMenuItemHistoryReadings").Enabled);
            }
        }

        [Fact]
        public void UnansweredIdentifyLetsTheUserPickTheModel()
        {
            // With the garble setting on 0x09, the configured UXIM_E does not decide the screens:
            // the UXTM pick in MonitorConnectionTypeSelection does, as the title and the
            // temperature tab show.
            using (var rig = new Rig("model = UXIM_E", "garble = 0x09"))
            {
                rig.When<MonitorConnectionTypeSelection>(f =>
                {
                    Ui.Find<RadioButton>(f, "radioButtonUXTM").Checked = true;
                    Ui.Find<Button>(f, "buttonMonitorSelect").PerformClick();
                });
                rig.Connect();
                Assert.Equal("UXTM Configurator", rig.Main.Text);
                Assert.Contains(rig.Get<TabPage>("TabTemperature"), rig.Get<TabControl>("TabControlCellReading").TabPages.Cast<TabPage>());
                Assert.True(rig.Get<TreeView>("treeView1").Enabled);
            }
        }

        [Fact]
        public void UnknownModelPickGoesOffline()
        {
            using (var rig = new Rig("garble = 0x09"))
            {
                rig.Open();
                // The select button is clicked without touching the model radios, and with that
                // choice the connection ends offline, as the asserts show.
                rig.When<MonitorConnectionTypeSelection>(f => Ui.Find<Button>(f, "buttonMonitorSelect").PerformClick());
                rig.When<FormConnection>(f =>
                {
                    Ui.Find<RadioButton>(f, "radioButtonNetwork").PerformClick();
                    Ui.Find<DataGridView>(f, "dataGridViewAvaliableUXTM").Rows[0].Selected = true;
                    Ui.Find<Button>(f, "buttonConnect").PerformClick();
                });
                rig.Get<ToolStripButton>("toolStripButtonConnect").PerformClick();
                // The closing splash marks the end of the attempt here, since the connected flag
                // stays false and cannot be waited for.
                Rig.WaitFor(() => !Application.OpenForms.OfType<SplashScreenForm>().Any());
                Assert.NotEmpty(rig.Sent(0x09));
                Assert.False(rig.Get<bool>("bUXTMConnected"));
                Assert.Equal("Offline", rig.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text);
                Assert.False(rig.Get<TreeView>("treeView1").Enabled);
            }
        }

        [Fact]
        public void DisconnectShowsTheOfflineScreenAndStopsPolling()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                rig.Select("NodeRealtime");
                // Waiting until RealtimeReadingTimer runs makes the later check prove that
                // disconnecting stops a running timer rather than one that never started.
                Rig.WaitFor(() => rig.Get<Timer>("RealtimeReadingTimer").Enabled);
                Rig.WaitFor(() => rig.Get<TabControl>("TabControlCellReading").Focus()); // a click on the page; the toolbar takes no focus
                rig.Get<ToolStripButton>("toolStripButtonConnect").PerformClick();
                Assert.Equal("Offline", rig.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text);
                Assert.Single(rig.Get<TabControl>("TabControlMain").TabPages);
                Assert.False(rig.Get<TreeView>("treeView1").Enabled);
                Assert.Equal("&Connect to Monitor", rig.Get<ToolStripMenuItem>("connectionToolStripMenuItem").Text);
                Assert.False(rig.Get<Timer>("StatusTimer").Enabled);
                Assert.False(rig.Get<Timer>("RealtimeReadingTimer").Enabled);
                Assert.False(rig.Get<Timer>("RTestTimer").Enabled);
            }
        }

        [Fact]
        public void AddressBookEntryIsListedOnTheAdvancedTabAndConnects()
        {
            using (var rig = new Rig())
            {
                // The grid's edits reach this file only through buttonSave, which the Contains
                // check on the file text confirms; the next test writes the same path to empty the
                // book.
                string book = Utility.configuratorFilePath + "\\AddressBook.xml";
                rig.Open();
                rig.When<FormAddressBook>(f =>
                {
                    var grid = Ui.Find<DataGridView>(f, "dataGridViewAddressBook");
                    grid.CurrentCell = grid.Rows[0].Cells[0];
                    grid.Rows[0].Cells[0].Value = "Plant B";
                    grid.Rows[0].Cells[1].Value = "127.0.0.1";
                    // Name, loopback address and the device's own TCP port, so the later Advanced
                    // connect reaches rig.Device.
                    grid.Rows[0].Cells[2].Value = rig.Device.TcpPort.ToString();
                    Ui.Find<Button>(f, "buttonSave").PerformClick();
                });
                rig.Get<ToolStripMenuItem>("toolStripMenuItemAddressBook").PerformClick();
                Assert.Contains("Plant B", File.ReadAllText(book));

                // Captured inside the callback because the combo box belongs to FormConnection,
                // which is only reachable there.
                string listed = null;
                rig.When<FormConnection>(f =>
                {
                    Ui.Find<RadioButton>(f, "radioButtonAdvanced").PerformClick();
                    listed = (string)Ui.Find<ComboBox>(f, "comboBoxAddressName").SelectedItem;
                    Ui.Find<Button>(f, "buttonConnect").PerformClick();
                });
                rig.Get<ToolStripButton>("toolStripButtonConnect").PerformClick();
                Rig.WaitFor(() => rig.Get<bool>("bUXTMConnected"));
                Assert.Equal("Plant B", listed);
                Assert.Equal("Disconnect from Monitor", rig.Get<ToolStripButton>("toolStripButtonConnect").Text);
            }
        }

        [Fact]
        public void EmptyAddressBookWarnsOnTheAdvancedTab()
        {
            using (var rig = new Rig())
            {
                // An empty NewDataSet leaves the address book with no entries, the case that
                // raises the warning.
                File.WriteAllText(Utility.configuratorFilePath + "\\AddressBook.xml", "<NewDataSet />");
                rig.Open();
                rig.When<FormConnection>(f =>
                {
                    // BeginInvoke posts the Advanced click and the Close to the form's message
                    // queue, so they run after the callback returns; Close ends the dialog without
                    // connecting.
                    f.BeginInvoke((MethodInvoker)(() => { Ui.Find<RadioButton>(f, "radioButtonAdvanced").PerformClick(); f.Close(); }));
                });
                rig.Get<ToolStripButton>("toolStripButtonConnect").PerformClick();
                Assert.Contains(rig.Messages, m => m.StartsWith("There is no monitor setup in address book."));
                Assert.False(rig.Get<bool>("bUXTMConnected"));
            }
        }

        [Fact]
        public void StatusStripFollowsTheMonitorAndOpensItsDialogs()
        {
            // The status setting drives both labels; its 60 shows up as the discharge alarm
            // disable timer in both HardwareStatus and AlarmDisableStatus.
            using (var rig = new Rig("status = 0x21, 0, 0, 0, 0, 60, 0"))
            {
                rig.Connect();
                var mode = rig.Get<ToolStripStatusLabel>("StatusRunningMode");
                var timers = rig.Get<ToolStripStatusLabel>("StatusAlarmDisableTimer");
                // The mode label changes only once the status is read, so it is awaited before the
                // timer label is checked.
                Rig.WaitFor(() => mode.Text == " Maintenance mode");
                Assert.Equal(" Alarms partially disabled", timers.Text);

                string shown = null;
                rig.When<HardwareStatus>(f => { shown = Ui.Find<TextBox>(f, "textBoxStatus").Text; f.Close(); });
                mode.PerformClick();
                Assert.Contains("Maintenance mode: True", shown);
                Assert.Contains("Discharge alarm disable timer: 60", shown);

                string timer = null;
                // buttonClear must send function 20, which HW then finds; the next test closes the
                // same dialog instead and expects none.
                rig.When<AlarmDisableStatus>(f => { timer = Ui.Find<Label>(f, "labelDischargeTimerValue").Text; Ui.Find<Button>(f, "buttonClear").PerformClick(); });
                timers.PerformClick();
                Assert.Equal("60", timer);
                Rig.WaitFor(() => HW(rig, 20));
            }
        }

        [Fact]
        public void ClosingTheAlarmTimersDialogClearsNothing()
        {
            using (var rig = new Rig("status = 0x01, 0, 0, 0, 0, 0, 30"))
            {
                rig.Connect();
                var timers = rig.Get<ToolStripStatusLabel>("StatusAlarmDisableTimer");
                Rig.WaitFor(() => timers.Text == " Alarms partially disabled");
                bool shown = false;
                rig.When<AlarmDisableStatus>(f => { shown = true; Ui.Find<Button>(f, "buttonClose").PerformClick(); });
                timers.PerformClick();
                // Pumps 500 so that a late function 20 would already be recorded before HW is
                // checked.
                Rig.Pump(500);
                Assert.True(shown);
                Assert.False(HW(rig, 20));
            }
        }

        [Fact]
        public void ModeButtonFollowsTheMonitorAndSwitchesItsMode()
        {
            using (var rig = new Rig("status = 0x21"))
            {
                rig.Connect();
                var btn = rig.Get<ToolStripButton>("btnMode");
                var mode = rig.Get<ToolStripStatusLabel>("StatusRunningMode");
                Rig.WaitFor(() => mode.Text == " Maintenance mode");
                // The button names the mode it switches to, the opposite of the monitor's current
                // one.
                Assert.Equal("Switch to Monitor Mode", btn.Text);
                btn.PerformClick();
                Assert.Equal("Switch to Maintenance Mode", btn.Text);
                // Leaving maintenance sends functions 8 and 5 and entering it sends 7 and 0; the
                // button text flips at once, while the status label follows only when the monitor
                // reports the new mode.
                Rig.WaitFor(() => HW(rig, 8) && HW(rig, 5));
                Rig.WaitFor(() => mode.Text == " Monitor mode");
                btn.PerformClick();
                Assert.Equal("Switch to Monitor Mode", btn.Text);
                Rig.WaitFor(() => HW(rig, 7) && HW(rig, 0));
                Rig.WaitFor(() => mode.Text == " Maintenance mode");
            }
        }

        [Fact]
        public void ResetAlarmClearsTheGridAndTheNodeIcon()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                rig.Select("NodeAlarmStatus");
                // Waiting for 0x15 traffic and pumping 300 lets the alarm page finish loading
                // before ButtonGetAlarm is clicked.
                Rig.WaitFor(() => rig.Sent(0x15).Count > 0);
                Rig.Pump(300);
                rig.Get<Button>("ButtonGetAlarm").PerformClick();
                var grid = rig.Get<DataGridView>("AlarmDataGridView");
                Rig.WaitFor(() => grid.Rows.Count == 2);
                Rig.Pump(500);
                Assert.Equal(2, grid.Rows.Count);
                var node = rig.Get<TreeView>("treeView1").Nodes[0].Nodes["NodeAlarmStatus"];
                // The icon is forced to 4 by hand so the reset can be seen setting it back to 1.
                node.ImageIndex = 4;
                rig.Get<Button>("ButtonResetAlarm").PerformClick();
                Assert.Equal(0, grid.Rows.Count);
                Assert.Equal(1, node.ImageIndex);
                Rig.WaitFor(() => HW(rig, 0));
                rig.Get<ToolStripButton>("btnResetAlarm").PerformClick();
                // ButtonResetAlarm already sent function 0 once, so the toolbar reset must add a
                // second entry, bringing the count to 2.
                Rig.WaitFor(() => rig.Sent(0x0C).Count(p => p[0] == 0) == 2);
            }
        }

        [Fact]
        public void AlarmContactButtonTogglesTheContact()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                rig.Select("NodeAlarmStatus");
                var btn = rig.Get<Button>("btnAlarmContact");
                Assert.Equal("Activate Alarm Contact", btn.Text);
                // Each click flips the caption at once and sends function 1 to activate or 2 to
                // de-activate.
                btn.PerformClick();
                Assert.Equal("De-activate Alarm Contact", btn.Text);
                Rig.WaitFor(() => HW(rig, 1));
                btn.PerformClick();
                Assert.Equal("Activate Alarm Contact", btn.Text);
                Rig.WaitFor(() => HW(rig, 2));
            }
        }

        [Fact]
        public void HideTreeButtonHidesAndShowsTheTree()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                var btn = rig.Get<ToolStripButton>("btnHideTree");
                var split = rig.Get<SplitContainer>("MainSplitControl");
                // The tree is hidden by collapsing Panel1 of MainSplitControl, and the caption
                // then offers the opposite action.
                btn.PerformClick();
                Assert.True(split.Panel1Collapsed);
                Assert.Equal("Display Tree", btn.Text);
                btn.PerformClick();
                Assert.False(split.Panel1Collapsed);
                Assert.Equal("Hide Tree", btn.Text);
            }
        }

        [Fact]
        public void AboutMenuOpensTheAboutBox()
        {
            using (var rig = new Rig())
            {
                rig.Open();
                string title = null;
                // The callback records the title and closes the box, so title is set by the time
                // PerformClick returns.
                rig.When<AboutBox1>(f => { title = f.Text; f.Close(); });
                rig.Get<ToolStripMenuItem>("aboutToolStripMenuItem").PerformClick();
                Assert.StartsWith("About ", title);
            }
        }
    }
}
