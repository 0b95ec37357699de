using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TORRALIN.Tests
{
    /// <summary>The setup node: general configuration, alarm thresholds (old, major, minor, per cell) and the system tab.</summary>
    public class SetupTests
    {
        static void Page(Rig rig, string page)
        {
            var tabs = rig.Get<TabControl>("TabControlSubSetup");
            // First throws when the tab is absent, which is the case for a tab the model does not
            // offer.
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(p => p.Name == page);
            // 100 ms lets the newly selected tab start its own reads.
            Rig.Pump(100);
        }

        /// <summary>
        /// For example, the bytes 0x09 0x92 give 2450.
        /// </summary>
        static int Word(byte[] p, int at) { return p[at] << 8 | p[at + 1]; }

        /// <summary>
        /// Threshold rows are user controls; the high box is the default, and textBoxLowThreshold
        /// or another name reaches the others.
        /// </summary>
        static TextBox Box(Rig rig, string row, string box = "textBoxHighThreshold") { return Ui.Find<TextBox>(rig.Get<Control>(row), box); }

        /// <summary>Waits for the acknowledgement and for the stand-in to have read what was sent without a reply.</summary>
        static void Applied(Rig rig, int before, byte sent, int count = 1)
        {
            // before is how many acknowledgements were already seen, so a new one is required;
            // count lets a test wait for the nth request with that command byte.
            Rig.WaitFor(() => rig.Messages.Count(m => m == "Settings Applied.") > before && rig.Sent(sent).Count >= count);
        }

        /// <summary>Lets an exchange the worker has in flight end while the stand-in still answers.</summary>
        static void Idle(Rig rig)
        {
            Rig.WaitFor(() => rig.Get<bool>("bBackGroundWorkDone"));
        }

        [Fact]
        public void ReadsTheGeneralConfigurationIntoItsFields()
        {
            // 0x180307 packs one byte each for year past 2000 (0x18 = 24), month 3 and day 7; 14
            // is the test interval, and 22, 45 the test time.
            using (var rig = new Rig("config = 0, 12, 0x180307, 14, 0, 0x06, 0, 1, 230, 3, 22, 45, 3, 0, 8"))
            {
                rig.Connect();
                // Connecting already read the configuration once, so only a later request shows
                // the node read it again.
                int n = rig.Sent(0x02).Count;
                rig.Select("NodeSetup");
                Rig.WaitFor(() => rig.Sent(0x02).Count > n && rig.Get<TextBox>("Rs485AddressBox").Text == "12");
                Assert.Equal(new DateTime(2024, 3, 7), rig.Get<DateTimePicker>("InstallDatePicker").Value.Date);
                Assert.Equal("14", rig.Get<TextBox>("ResistanceTestIntervalBox").Text);
                Assert.True(rig.Get<CheckBox>("checkBoxEnableCellTemperature").Checked);
                Assert.Equal(1, rig.Get<ComboBox>("comboBoxAmbientTemperature").SelectedIndex);
                Assert.Equal(1, rig.Get<ComboBox>("comboBoxModbusMap").SelectedIndex);
                Assert.True(rig.Get<CheckBox>("checkBoxEnableAutoRTest").Checked);
                Assert.True(rig.Get<RadioButton>("radioButtonAutoRTestWeekDay").Checked);
                Assert.Equal(3, rig.Get<ComboBox>("comboBoxAutoRTestValue").SelectedIndex);
                // The hour 22 and minute 45 are joined as hh:mm.
                Assert.Equal("22:45", rig.Get<TextBox>("txtAutoRTestTime").Text);
                Assert.True(rig.Get<Control>("tableLayoutPanelSetupGeneral").Enabled);
            }
        }

        [Fact]
        public void AScheduleChangeNotSentGivesWayToTheMonitorsOnReturnAndTheQueueGoesOn()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                rig.Select("NodeSetup");
                Rig.WaitFor(() => rig.Get<TextBox>("txtAutoRTestTime").Text == "02:00");
                rig.Get<RadioButton>("radioButtonAutoRTestWeekDay").Checked = true;   // day names, not sent
                Idle(rig);
                // Counted after the worker is idle, so the next read must come from the tab
                // switches below.
                int n = rig.Sent(0x02).Count;
                // Leaving General and coming back reads the configuration again, and the unsent
                // weekday choice gives way to what the monitor holds.
                Page(rig, "tabPageSiteInformation");
                Page(rig, "TabPageSetupGeneral");
                Rig.WaitFor(() => rig.Sent(0x02).Count > n && rig.Get<Control>("tableLayoutPanelSetupGeneral").Enabled);
                Assert.True(rig.Get<RadioButton>("radioButtonAutoRTestDayInterval").Checked);
                Assert.Equal("30", rig.Get<ComboBox>("comboBoxAutoRTestValue").Text);
                // A later status request (0x15) shows the queue still runs after the re-read.
                int s = rig.Sent(0x15).Count;
                Rig.WaitFor(() => rig.Sent(0x15).Count > s);
            }
        }

        [Fact]
        public void SendsTheConfigurationAndClockWithTheValuesTypedAndRefusesBadOnes()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                rig.Select("NodeSetup");
                Rig.WaitFor(() => rig.Get<TextBox>("txtAutoRTestTime").Text == "02:00");
                int n = rig.Sent(0x03).Count;
                rig.Messages.Clear();   // the connect's own send may have been acknowledged here
                var send = rig.Get<Button>("buttonSendConfig");

                // Each bad value stops the send with a message box and no request: first an
                // address of 300, then a time that is not hh:mm.
                rig.Get<TextBox>("Rs485AddressBox").Text = "300";
                send.PerformClick();
                rig.Get<TextBox>("Rs485AddressBox").Text = "7";
                rig.Get<TextBox>("txtAutoRTestTime").Text = "later";
                send.PerformClick();
                Assert.Equal(new[] { "RS-485 address is out of range.", "Please select the resistance test day and enter the time as hh:mm." }, rig.Messages);

                rig.Get<TextBox>("ResistanceTestIntervalBox").Text = "21";
                rig.Get<TextBox>("txtAutoRTestTime").Text = "03:15";
                send.PerformClick();
                // Exactly one new 0x03 request, so the refused clicks sent nothing.
                Rig.WaitFor(() => rig.Messages.Contains("Configuration has been sent to monitor.") && rig.Sent(0x03).Count > n);
                Assert.Equal(n + 1, rig.Sent(0x03).Count);
                byte[] p = rig.Sent(0x03).Last();
                // Byte 1 is the typed address 7 and byte 5 the typed interval 21.
                Assert.Equal(new byte[] { 0, 7, 0x0A, 0x0C, 0x0E, 21 }, p.Take(6));
                // Bytes 6 to 9 carry the clock as seconds since the DateTime on this line, high
                // byte first; the range allows for the time between the send and this check.
                double now = (DateTime.Now - new DateTime(2010, 1, 1)).TotalSeconds;
                Assert.InRange((uint)(p[6] << 24 | p[7] << 16 | p[8] << 8 | p[9]), now - 120, now + 5);
                // mode 228 (day interval), value 30, hour 3, minute 15, threshold active, auto-revert hours
                Assert.Equal(new byte[] { 228, 30, 3, 15, 0, 8 }, p.Skip(14));
            }
        }

        [Fact]
        public void OnAUximApplySendsTheMonitorsOwnMapAndTheMonitorIsStillPolled()
        {
            // A UXIM model with firmware 01.04.00, where the schedule controls are absent.
            using (var rig = new Rig("model = UXIM", "firmware = 01.04.00"))
            {
                rig.Connect();
                rig.Select("NodeSetup");
                Rig.WaitFor(() => rig.Get<TextBox>("Rs485AddressBox").Text == "1" && rig.Get<Control>("tableLayoutPanelSetupGeneral").Enabled);
                int n = rig.Sent(0x03).Count;
                rig.Get<TextBox>("Rs485AddressBox").Text = "7";
                Assert.True(rig.Get<TextBox>("ResistanceTestIntervalBox").Enabled);   // no schedule here, so the interval is typed
                rig.Get<TextBox>("ResistanceTestIntervalBox").Text = "300";
                rig.Get<Button>("buttonSendConfig").PerformClick();
                // An interval of 300 is refused and no 0x03 request goes out.
                Assert.Contains("Resistance test interval is out of range.", rig.Messages);
                Assert.Equal(n, rig.Sent(0x03).Count);
                rig.Get<TextBox>("ResistanceTestIntervalBox").Text = "14";
                rig.Get<Button>("buttonSendConfig").PerformClick();
                Rig.WaitFor(() => rig.Sent(0x03).Count > n);
                Assert.Equal(0, rig.Sent(0x03).Last()[13]);   // the map (none on this model) as loaded, not "no selection"
                Page(rig, "tabPageSiteInformation");
                rig.Select("NodeRealtime");
                int c = rig.Sent(0x02).Count;
                rig.Select("NodeSetup");   // from another page the node and the General tab each read the configuration
                Rig.WaitFor(() => rig.Sent(0x02).Count > c + 1 && rig.Get<TextBox>("Rs485AddressBox").Text == "7");
                int s = rig.Sent(0x15).Count;
                // The status poll still runs after the re-reads.
                Rig.WaitFor(() => rig.Sent(0x15).Count > s);
            }
        }

        [Fact]
        public void FactoryDefaultAsksThenResetsTheMonitorAndReadsItBack()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                rig.Select("NodeSetup");
                Rig.WaitFor(() => rig.Get<TextBox>("Rs485AddressBox").Text == "1");
                int n = rig.Sent(0x02).Count;
                // The Rig answers the question Yes; the reset request is followed by a fresh
                // configuration read.
                rig.Get<Button>("buttonFactoryDefault").PerformClick();
                Rig.WaitFor(() => rig.Sent(0x02).Count > n);
                // Single proves that no other message box appeared.
                Assert.StartsWith("By clicking the factory default button", Assert.Single(rig.Messages));
                // The reset goes as a 0x0C request with the single byte 17, and it is the only
                // 0x0C request.
                Assert.Equal(new byte[] { 17 }, Assert.Single(rig.Sent(0x0C)));
            }
        }

        [Fact]
        public void OldThresholdTabSendsTheBoxesAndKeepsTheAlarmConfigRead()
        {
            // An older UXTM firmware, where the setup has no major tab and the old threshold tab
            // is used.
            using (var rig = new Rig("model = UXTM", "firmware = 01.21.00", "alarm_config = 0x0F0F, 0x0101, 0x0303, 0x0001, 0, 0, 0, 0, 0, 0"))
            {
                rig.Connect();
                rig.Select("NodeSetup");
                var tabs = rig.Get<TabControl>("TabControlSubSetup").TabPages.Cast<TabPage>().Select(t => t.Name).ToList();
                Assert.DoesNotContain("tabPageSetupMajorAlarmThreshold", tabs);
                Page(rig, "TabPageSetupAlarmThreshold");
                Rig.WaitFor(() => rig.Get<TextBox>("HighCellBox").Text == "2.400" && rig.Get<TextBox>("textBoxPositiveGroundFault").Text != "");
                rig.Get<TextBox>("HighCellBox").Text = "2.450";
                rig.Get<Button>("ButtonSendThreshold").PerformClick();
                // 0x0E is awaited as the last request of the apply's batch.
                Applied(rig, 0, 0x0E);
                byte[] t = Assert.Single(rig.Sent(0x05));
                Assert.Equal(2450, Word(t, 0));
                // The typed high cell 2450 is sent with the low cell 2100 as read.
                Assert.Equal(2100, Word(t, 2));
                // The alarm config goes back as read: the prefix 7, then the words 0x0F0F, 0x0101,
                // 0x0303 and 0x0001 high byte first, then zero bytes.
                Assert.Equal(new byte[] { 7, 0x0F, 0x0F, 0x01, 0x01, 0x03, 0x03, 0, 1, 0, 0, 0, 0 }, Assert.Single(rig.Sent(0x14)));
            }
        }

        [Fact]
        public void MajorApplySendsTheThresholdsAlarmConfigAndGroundFault()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                rig.Select("NodeSetup");
                Page(rig, "tabPageSetupMajorAlarmThreshold");
                // The Apply button must be enabled as well, since it stays off until the tab's
                // reads end.
                Rig.WaitFor(() => Box(rig, "atMajorCellThreshold").Text == "2.400" && rig.Get<Button>("buttonMajorApply").Enabled);
                Assert.Equal("2.100", Box(rig, "atMajorCellThreshold", "textBoxLowThreshold").Text);
                Assert.Equal("500", Box(rig, "atMajorResistanceThreshold").Text);
                Assert.Equal(0, Ui.Find<Control>(rig.Get<Control>("atMajorHighString"), "tableLayoutPanel2").Left); // the row's title is not cut
                Box(rig, "atMajorCellThreshold").Text = "2.450";
                Box(rig, "atMajorResistanceThreshold").Text = "600";
                rig.Get<Button>("buttonMajorApply").PerformClick();
                Applied(rig, 0, 0x0E);
                byte[] t = Assert.Single(rig.Sent(0x05));
                // The words at bytes 0, 2 and 4 are the high cell, low cell and resistance
                // thresholds.
                Assert.Equal(new[] { 2450, 2100, 600 }, new[] { Word(t, 0), Word(t, 2), Word(t, 4) });
                byte[] c = Assert.Single(rig.Sent(0x14));
                Assert.Equal(7, c[0]);
                // Bit 0 of the config word after the prefix stays set.
                Assert.NotEqual(0, Word(c, 1) & 0x0001);
            }
        }

        [Fact]
        public void GlobalClearAndSetSwitchEveryAlarmOffAndOn()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                rig.Select("NodeSetup");
                Page(rig, "tabPageSetupMajorAlarmThreshold");
                Rig.WaitFor(() => rig.Get<Button>("buttonMajorApply").Enabled && Box(rig, "atMajorCellThreshold").Text == "2.400");
                // With global index 1, Clear switches off every alarm it covers: after the prefix
                // 7 all six bytes are zero.
                rig.Get<ComboBox>("comboBoxGlobalMajor").SelectedIndex = 1;
                rig.Get<Button>("buttonGlobalMajorClear").PerformClick();
                rig.Get<Button>("buttonMajorApply").PerformClick();
                Applied(rig, 0, 0x14);
                Assert.Equal(new byte[] { 7, 0, 0, 0, 0, 0, 0 }, rig.Sent(0x14).Last().Take(7));
                // Set switches them back on, so bit 0 is set in the words at bytes 1 and 5.
                rig.Get<Button>("buttonGlobalMajorSet").PerformClick();
                rig.Get<Button>("buttonMajorApply").PerformClick();
                // The second acknowledgement and the second 0x14 request.
                Applied(rig, 1, 0x14, 2);
                byte[] c = rig.Sent(0x14).Last();
                Assert.NotEqual(0, Word(c, 1) & 0x0001);
                Assert.NotEqual(0, Word(c, 5) & 0x0001);

                Page(rig, "tabPageSetupMinorAlarmThreshold");
                Rig.WaitFor(() => rig.Get<Button>("buttonMinorApply").Enabled && Box(rig, "atMinorCellThreshold").Text == "2.350");
                rig.Get<ComboBox>("comboBoxGlobalMinor").SelectedIndex = 0;
                rig.Get<Button>("buttonGlobalMinorClear").PerformClick();
                rig.Get<Button>("buttonMinorApply").PerformClick();
                Applied(rig, 2, 0x14, 3);
                // The minor config goes with prefix 0x0B, and all eight bytes after it are zero.
                Assert.Equal(new byte[] { 0x0B, 0, 0, 0, 0, 0, 0, 0, 0 }, rig.Sent(0x14).Last());
            }
        }

        [Fact]
        public void ThresholdsTheCheckRefusesAreMarkedRedAndNotSentWhenTheUserSaysNo()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                rig.Select("NodeSetup");
                Page(rig, "tabPageSetupMajorAlarmThreshold");
                Rig.WaitFor(() => rig.Get<Button>("buttonMajorApply").Enabled && Box(rig, "atMajorCellThreshold").Text == "2.400");
                string asked = null;
                // When<Form> matches the next visible dialog of any type, so the check's question
                // reaches this handler instead of being answered Yes.
                rig.When<Form>(f =>
                {
                    asked = f.Text;
                    f.Controls.OfType<Button>().First(b => b.Text.Contains("No")).PerformClick();
                });
                Box(rig, "atMajorCellThreshold").Text = "2.000";   // below the low threshold 2.100
                rig.Get<Button>("buttonMajorApply").PerformClick();
                Assert.Equal("Major Alarm Threshold Setup", asked);
                // The refused box is marked red even though nothing is sent.
                Assert.Equal(Color.Red, Box(rig, "atMajorCellThreshold").BackColor);
                Rig.Pump(300);
                Assert.Empty(rig.Sent(0x05));
                Assert.Empty(rig.Sent(0x14));
            }
        }

        [Fact]
        public void AReversedPairIsSwappedOnLeaveAndPairedRowsFollowEachOther()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                rig.Select("NodeSetup");
                Page(rig, "tabPageSetupMajorAlarmThreshold");
                Rig.WaitFor(() => rig.Get<Button>("buttonMajorApply").Enabled && Box(rig, "atMajorCellThreshold").Text == "2.400");
                Box(rig, "atMajorCellThreshold").Text = "2.000";
                // On leave, a high value of 2.000 below the low value of 2.100 raises one message
                // and the two values are swapped.
                Ui.Leave(rig.Get<Control>("atMajorCellThreshold"));
                Assert.StartsWith("High alarm threshold should be higher than low alarm threshold.", Assert.Single(rig.Messages));
                Assert.Equal("2.100", Box(rig, "atMajorCellThreshold").Text);
                Assert.Equal("2.000", Box(rig, "atMajorCellThreshold", "textBoxLowThreshold").Text);

                var plus = Ui.Find<CheckBox>(rig.Get<Control>("atMajorChargerCablePositive"), "checkBoxEnable");
                var minus = Ui.Find<CheckBox>(rig.Get<Control>("atMajorChargerCableNegative"), "checkBoxEnable");
                // The positive and negative charger cable enables follow each other in both
                // directions.
                bool was = plus.Checked;
                plus.Checked = !was;
                Assert.Equal(!was, minus.Checked);
                minus.Checked = was;
                Assert.Equal(was, plus.Checked);
            }
        }

        [Fact]
        public void MinorApplySendsTheMinorThresholdsAlarmConfigAndTheLinksAsRead()
        {
            // Links (string, cell) 1: 0, 9; 2: 0, 4; 5: 0, 2; the others unused; the System tab is not opened.
            using (var rig = new Rig("major_thresholds = 2400, 2100, 500, 0, 40, 5, 100, 0, 40, 5, 1000, 800, 100, 10, 500, 0, 15, 5, 0, 9, 80, 0, 4, 70, 255, 0, 0, 255, 0, 0, 0, 0, 0, 1, 10, 10, 50, 50, 0, 2, 60, 255, 0, 0, 255, 0, 0, 255, 0, 0",
                "minor_thresholds = 2350, 2150, 450, 0, 35, 10, 90, 0, 35, 10, 950, 850, 90, 8, 450, 0, 12, 0, 0, 9, 70, 0, 4, 60, 255, 0, 0, 255, 0, 0, 0, 0, 0, 1, 10, 10, 50, 50, 0, 2, 50, 255, 0, 0, 255, 0, 0, 255, 0, 0"))
            {
                rig.Connect();
                rig.Select("NodeSetup");
                Page(rig, "tabPageSetupMinorAlarmThreshold");
                Rig.WaitFor(() => rig.Get<Button>("buttonMinorApply").Enabled && Box(rig, "atMinorCellThreshold").Text == "2.350");
                Assert.Equal("2.150", Box(rig, "atMinorCellThreshold", "textBoxLowThreshold").Text);
                Box(rig, "atMinorCellThreshold").Text = "2.300";
                rig.Get<Button>("buttonMinorApply").PerformClick();
                Applied(rig, 0, 0x2C);
                byte[] t = Assert.Single(rig.Sent(0x2C));
                Assert.Equal(new[] { 2300, 2150, 450 }, new[] { Word(t, 0), Word(t, 2), Word(t, 4) });
                // Each link's string and cell bytes sit at these offsets and go out as read;
                // unused links read 255, 0.
                Assert.Equal(new byte[] { 0, 9, 0, 4, 255, 0, 255, 0, 0, 2, 255, 0, 255, 0, 255, 0 }, new[] { 36, 40, 44, 48, 67, 71, 75, 79 }.SelectMany(i => t.Skip(i).Take(2)));
                byte[] c = Assert.Single(rig.Sent(0x14));
                // The minor config starts with prefix 0x0B.
                Assert.Equal(new byte[] { 0x0B, 0x00, 0xFF }, c.Take(3));
            }
        }

        [Fact]
        public void PerCellHighResistanceEditorSendsTheValuesAndActiveIsSentWithTheConfiguration()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                rig.Select("NodeSetup");
                Page(rig, "tabPageSetupMajorAlarmThreshold");
                Rig.WaitFor(() => rig.Get<Button>("buttonMajorApply").Enabled && Box(rig, "atMajorCellThreshold").Text == "2.400");
                // Idle first, so the editor's send is not queued behind an exchange in flight.
                Idle(rig);
                string shown = null;
                bool fits = false;
                rig.When<Form>(f =>
                {
                    var g = f.Controls.OfType<DataGridView>().Single();
                    // The editor's row headers and columns must fit its client width.
                    fits = g.RowHeadersWidth + g.Columns.Cast<DataGridViewColumn>().Sum(c => c.Width) <= g.ClientSize.Width;
                    // The value cell of row 1 starts at the row's resistance threshold of 500.
                    shown = f.Text + ":" + g.Rows[1].Cells[2].Value;
                    g.Rows[1].Cells[2].Value = "777";
                    // The editor's only button closes it and sends the values.
                    f.Controls.OfType<Button>().Single().PerformClick();
                });
                var row = rig.Get<Control>("atMajorResistanceThreshold");
                Ui.Find<Button>(row, "btnHighIndivThreshold").PerformClick();
                Assert.Equal("Major individual high resistance thresholds (uOhm):500", shown);
                Assert.True(fits);
                Rig.WaitFor(() => rig.Sent(0x3F).Count > 0);
                byte[] p = Assert.Single(rig.Sent(0x3F));
                // The 0x3F request holds a leading 1, then one word per row: 500, 777, 500, 500.
                Assert.Equal(new[] { 1, 500, 777, 500, 500 }, new[] { p[0], Word(p, 1), Word(p, 3), Word(p, 5), Word(p, 7) });

                int n = rig.Sent(0x03).Count;
                // The active flag is not part of the thresholds; it goes with the configuration,
                // as byte 18 of the 0x03 request.
                Ui.Find<CheckBox>(row, "highActive").Checked = true;
                rig.Get<Button>("buttonMajorApply").PerformClick();
                Applied(rig, 0, 0x0E);
                Assert.Equal(n + 1, rig.Sent(0x03).Count);
                Assert.Equal(1, rig.Sent(0x03).Last()[18]);
                Idle(rig);
            }
        }

        [Fact]
        public void ActiveIndividualThresholdsNeedThresholdsFirst()
        {
            // A value of 0 leaves the monitor with no individual resistance thresholds.
            using (var rig = new Rig("major_r_thresholds = 0"))
            {
                rig.Connect();
                rig.Select("NodeSetup");
                Page(rig, "tabPageSetupMajorAlarmThreshold");
                Rig.WaitFor(() => rig.Get<Button>("buttonMajorApply").Enabled && Box(rig, "atMajorCellThreshold").Text == "2.400");
                int n = rig.Sent(0x03).Count;
                Ui.Find<CheckBox>(rig.Get<Control>("atMajorResistanceThreshold"), "highActive").Checked = true;
                rig.Get<Button>("buttonMajorApply").PerformClick();
                // The thresholds are still applied, but the configuration is held back with a
                // message.
                Applied(rig, 0, 0x0E);
                Assert.Contains("Individual Thresholds Checkbox can only be set after specifing the thresholds by clicking the button next to it.", rig.Messages);
                Assert.Equal(n, rig.Sent(0x03).Count);
            }
        }

        [Fact]
        public void SystemTabSendsDigitalInputsEnablesDischargeTriggerAndIntertierLinks()
        {
            using (var rig = new Rig("major_thresholds = 2400, 2100, 500, 0, 40, 5, 100, 0, 40, 5, 1000, 800, 100, 10, 500, 0, 15, 5, 0, 5, 80, 255, 0, 0, 255, 0, 0, 255, 0, 0, 0, 0, 0, 1, 10, 50, 0, 200, 200"))
            {
                rig.Connect();
                rig.Select("NodeSetup");
                Page(rig, "tabPageSystem");
                var di1 = rig.Get<Control>("digitalInput1");
                var di2 = rig.Get<Control>("digitalInput2");
                var di3 = rig.Get<Control>("digitalInput3");
                // The digital input names come from a separate read, so both the name and the
                // enabled panel are awaited.
                Rig.WaitFor(() => Ui.Find<TextBox>(di1, "textBoxName").Text == "Door" && rig.Get<Control>("tableLayoutPanelSetupSystem").Enabled);
                Rig.WaitFor(() => rig.Get<TextBox>("textBoxmajorDischargeTrigger").Text == "5");
                Assert.True(Ui.Find<CheckBox>(di1, "checkBoxMajorEnable").Checked);
                Assert.True(rig.Get<CheckBox>("checkBoxChargerCableEnable").Checked);
                var it1 = rig.Get<Control>("it1Enable");
                // String and cell show one higher than read: the readings' 0 and 5 show as "1" and
                // "6".
                Assert.Equal("1", Ui.Find<ComboBox>(it1, "comboBoxString").Text);
                Assert.Equal("6", Ui.Find<ComboBox>(it1, "comboBoxCell").Text);
                Idle(rig);

                // Two maintenance inputs are refused before anything is sent.
                Ui.Find<CheckBox>(di1, "checkBoxMaintenance").Checked = true;
                Ui.Find<CheckBox>(di3, "checkBoxMaintenance").Checked = true;
                rig.Get<Button>("buttonDigitalInputApply").PerformClick();
                Assert.Equal(new[] { "Maintenance Switch can only be enabled on one Digital Input at a time." }, rig.Messages);
                Assert.Empty(rig.Sent(0x14));
                Assert.Empty(rig.Sent(0x31));

                Ui.Find<CheckBox>(di1, "checkBoxMaintenance").Checked = false;
                Ui.Find<TextBox>(di2, "textBoxName").Text = "Pump";
                Ui.Find<CheckBox>(di3, "checkBoxMinorEnable").Checked = true;
                rig.Get<CheckBox>("checkBoxChargerCableEnable").Checked = false;
                rig.Get<TextBox>("textBoxmajorDischargeTrigger").Text = "7";
                // Index 9 is sent as the cell byte 9.
                Ui.Find<ComboBox>(it1, "comboBoxCell").SelectedIndex = 9;
                rig.Get<Button>("buttonDigitalInputApply").PerformClick();
                Applied(rig, 0, 0x05);
                // The first 0x14 request is the digital input config, with prefix 0x0A.
                Assert.Equal(new byte[] { 0x0A, 0, 1, 0, 0, 0, 4, 0, 0, 0, 0, 4 }, rig.Sent(0x14).First());
                // The three names go in one 0x31 request as 20-byte ASCII fields padded with NUL.
                Assert.Equal("Door|Pump|Charger", string.Join("|", Enumerable.Range(0, 3).Select(i => System.Text.Encoding.ASCII.GetString(Assert.Single(rig.Sent(0x31)), 20 * i, 20).TrimEnd('\0'))));
                // The last 0x14 request is the major alarm config, with prefix 7.
                Assert.Equal(7, rig.Sent(0x14).Last()[0]);
                byte[] t = Assert.Single(rig.Sent(0x05));
                Assert.Equal(7, Word(t, 34));                                   // discharge trigger
                Assert.Equal(new byte[] { 0, 9, 0, 80 }, t.Skip(36).Take(4));  // intertier 1: string, cell, high
                Assert.Equal(0, t[58] & 1);                                     // charger cable measurement off
                Idle(rig);
            }
        }
    }
}
