using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TORRALIN.Tests
{
    /// <summary>Network setup, site information, correlation, discharge records, versions and boot log.</summary>
    public class RecordsTests
    {
        /// <summary>Waits until no queue exchange runs: direct sends share the link with the queue's worker.</summary>
        static void Idle(Rig rig)
        {
            Rig.WaitFor(() => rig.Get<bool>("bBackGroundWorkDone"));
        }

        /// <summary>
        /// Waits for the worker to go idle, then selects the node; Rig.Select pumps messages for
        /// 300 ms afterwards so the node's own reads can start.
        /// </summary>
        static void Select(Rig rig, string node)
        {
            Idle(rig);
            rig.Select(node);
        }

        static void Tab(Rig rig, string node, string control, string page)
        {
            Select(rig, node);
            // The node selection may itself start reads, so the worker is awaited again before
            // switching the tab starts more.
            Idle(rig);
            rig.Get<TabControl>(control).SelectedTab = rig.Get<TabPage>(page);
        }

        static void Click(Rig rig, string button)
        {
            // PerformClick runs the handler at once, and the Rig's dialog timer answers any
            // message box the handler raises, so callers can check Rig.Messages right after this
            // returns.
            Idle(rig);
            rig.Get<Button>(button).PerformClick();
        }

        /// <summary>The discharge guard reads the status that the status timer loads 2 s after connecting.</summary>
        static DataGridView Discharges(Rig rig)
        {
            // 0x15 is the status timer's request; waiting for it here and then for idle inside
            // Select means its reply was handled before the node checks for a running discharge.
            Rig.WaitFor(() => rig.Sent(0x15).Count > 0);
            Select(rig, "NodeDischargeEvent");
            return rig.Get<DataGridView>("DischargeDataGridView");
        }

        static string[] Row(DataGridView grid, int i)
        {
            // Every cell's Value is turned into a string, so a row with an empty cell would throw
            // here rather than compare.
            return grid.Rows[i].Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()).ToArray();
        }

        static string Hex(byte[] p)
        {
            // For example the bytes 0x0A, 0x27, 0x12 give "0A 27 12".
            return string.Join(" ", p.Select(x => x.ToString("X2")));
        }

        [Fact]
        public void NetworkSetupIsShownAndSentOverUsb()
        {
            // The reading gives the IP's four numbers, the gateway's four, a host-bit count of 10
            // and port 10001.
            using (var rig = new Rig("network = 192, 168, 1, 50, 192, 168, 1, 1, 10, 10001"))
            {
                rig.Open();
                rig.When<FormConnection>(f =>
                {
                    // Picks USB in the connect dialog, where Rig.Connect would use the network
                    // list.
                    Ui.Find<RadioButton>(f, "radioButtonUSB").PerformClick();
                    Ui.Find<Button>(f, "buttonConnect").PerformClick();
                });
                rig.Get<ToolStripButton>("toolStripButtonConnect").PerformClick();
                Rig.WaitFor(() => rig.Get<bool>("bUXTMConnected"));
                Tab(rig, "NodeSetup", "TabControlSubSetup", "tabPageSetupNetwork");
                var port = rig.Get<TextBox>("textBoxPortNumber");
                // The port text arriving shows the network page is loaded; the other fields are
                // asserted after it.
                Rig.WaitFor(() => port.Text == "10001");
                Assert.Equal("192.168.1.50", rig.Get<Control>("ipAddressControlNetworkIP").Text);
                Assert.Equal("192.168.1.1", rig.Get<Control>("ipAddressControlNetworkGateway").Text);
                // 10 host bits leave 32 - 10 = 22 mask bits, which is the mask asserted here.
                Assert.Equal("255.255.252.0", rig.Get<ComboBox>("comboBoxNetworkNetMask").Text);
                port.Text = "10002";
                Click(rig, "buttonNetworkApply");
                // Over USB the request travels on link 'U', so Sent is asked for that link, not
                // the default 'T'.
                Rig.WaitFor(() => rig.Messages.Contains("Network setup has been sent to monitor.") && rig.Sent(0x21, 'U').Count > 0);
                // The payload holds the IP's four bytes, the gateway's four and the host-bit count
                // 0x0A = 10. Then comes the new port 10002 = 0x2712, high byte first.
                Assert.Equal("C0 A8 01 32 C0 A8 01 01 0A 27 12", Hex(rig.Sent(0x21, 'U').Single()));
                // Changing the network over USB leaves the main form open, unlike the LAN case
                // below.
                Assert.False(rig.Main.IsDisposed);
            }
        }

        [Fact]
        public void NetworkSetupWithHostBitsBelowTheListKeepsTheMaskShown()
        {
            // Same reading as above, but with a host-bit count of 2.
            using (var rig = new Rig("network = 192, 168, 1, 50, 192, 168, 1, 1, 2, 10001"))
            {
                rig.Connect();
                Tab(rig, "NodeSetup", "TabControlSubSetup", "tabPageSetupNetwork");
                Rig.WaitFor(() => rig.Get<TextBox>("textBoxPortNumber").Text == "10001");
                // A count of 2 is below the masks the list offers, and the combo is expected to
                // show this mask rather than one built from 2 bits.
                Assert.Equal("255.255.255.0", rig.Get<ComboBox>("comboBoxNetworkNetMask").Text);
            }
        }

        /// <summary>Over LAN the program closes its main form after the warning (Program.Main would then end).</summary>
        [Fact]
        public void NetworkApplyRefusesABadPortAndOverLanWarnsAndCloses()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                Tab(rig, "NodeSetup", "TabControlSubSetup", "tabPageSetupNetwork");
                var port = rig.Get<TextBox>("textBoxPortNumber");
                Rig.WaitFor(() => port.Text == "10001");
                Assert.Equal("255.0.0.0", rig.Get<ComboBox>("comboBoxNetworkNetMask").Text);   // 24 host bits, the list's last mask
                // 70000 is above 65535, the largest TCP port.
                port.Text = "70000";
                Click(rig, "buttonNetworkApply");
                Rig.Pump(300);
                Assert.Equal(new[] { "Port number is out of range." }, rig.Messages);
                Assert.Empty(rig.Sent(0x21));
                port.Text = "10001";
                // With a valid port over the network link, the program warns that the card will
                // drop and disposes the main form before the click returns.
                Click(rig, "buttonNetworkApply");
                Assert.Contains(rig.Messages, m => m.StartsWith("Network card will be disconnected"));
                Assert.True(rig.Main.IsDisposed);
            }
        }

        [Fact]
        public void SiteInformationAndPasswordAreShownAndSent()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                Tab(rig, "NodeSetup", "TabControlSubSetup", "tabPageSiteInformation");
                var password = rig.Get<TextBox>("textBoxRemotePassword");
                // Both fields are awaited, since the password and the names can fill at different
                // moments.
                Rig.WaitFor(() => password.Text == "123456" && rig.Get<TextBox>("textBoxLocationName").Text != "");
                // The name fields come back space padded to their fixed width, hence TrimEnd.
                Assert.Equal("Plant A", rig.Get<TextBox>("textBoxLocationName").Text.TrimEnd());
                Assert.Equal("String 4", rig.Get<TextBox>("textBoxString4Name").Text.TrimEnd());
                rig.Get<TextBox>("textBoxLocationName").Text = "Plant B";
                Click(rig, "buttonUpdateSiteInformation");
                Rig.WaitFor(() => rig.Messages.Contains("Site information has been sent to monitor.") && rig.Sent(0x1D).Count > 0);
                var site = rig.Sent(0x1D).Single();
                // The site record is 231 bytes long; its first 20 bytes hold the location name
                // padded with spaces.
                Assert.Equal(231, site.Length);
                Assert.Equal("Plant B".PadRight(20), new string(site.Take(20).Select(b => (char)b).ToArray()));
                Assert.Equal(4, site[62]);
                // Two ticks due at once start one exchange; the second send waits for the next tick.
                foreach (var t in new[] { "StatusTimer", "RealtimeReadingTimer", "USBCommand" }) rig.Get<Timer>(t).Stop();
                // With every timer stopped, only the two hand-driven ticks below can start
                // exchanges. clearCommand is invoked by reflection on the object in the TORRALIN
                // field before the two clicks.
                Idle(rig);
                var tl = rig.Get<object>("TORRALIN");
                tl.GetType().GetMethod("clearCommand").Invoke(tl, null);
                rig.Get<Button>("buttonUpdateSiteInformation").PerformClick();
                rig.Get<Button>("buttonUpdateSiteInformation").PerformClick();
                Ui.Tick(rig.Main);
                Ui.Tick(rig.Main);
                Idle(rig);
                Rig.Pump(500);
                // One request is from the earlier click, one from the two ticks: the second
                // click's request has not gone out yet.
                Assert.Equal(2, rig.Sent(0x1D).Count);
                rig.Get<Timer>("USBCommand").Start();
                // Restarting the USBCommand timer lets the waiting request go out, giving the
                // third.
                Rig.WaitFor(() => rig.Sent(0x1D).Count == 3);
                password.Text = "98";
                Click(rig, "buttonUpdateRemotePassword");
                Rig.WaitFor(() => rig.Messages.Contains("Password has been sent to monitor.") && rig.Sent(0x1F).Count > 0);
                // "98" is sent as its ASCII codes 0x39 0x38, followed by zero bytes up to six.
                Assert.Equal("39 38 00 00 00 00", Hex(rig.Sent(0x1F).Single()));
            }
        }

        [Fact]
        public void CorrelationFactorsAreShownAndEachSetIsSent()
        {
            // The factors are read in thousandths (1250 shows as 1.25, 1000 as 1), and the 2
            // between them is the intercell reference index.
            using (var rig = new Rig("correlation = 1250, 1500, 2, 1000, 1200"))
            {
                rig.Connect();
                Tab(rig, "NodeSetup", "TabControlSubSetup", "tabPageCorrelation");
                Rig.WaitFor(() => rig.Get<Label>("labelDischargeFactor").Text == "Discharge Current Factor: 1.25");
                Assert.Equal("Internal Resistance Factor: 1.5", rig.Get<Label>("labelInternalRFactor").Text);
                Assert.Equal("Float Current Factor: 1", rig.Get<Label>("labelFloatFactor").Text);
                Assert.Equal("Ripple Current Factor: 1.2", rig.Get<Label>("labelRippleFactor").Text);
                Assert.Equal(2, rig.Get<ComboBox>("comboBoxIntercellReference").SelectedIndex);
                Assert.Equal("352", rig.Get<TextBox>("textBoxInternalRMeasured").Text);
                Rig.WaitFor(() => rig.Get<Label>("labelDischargeMeasuredValue").Text == "0.012");
                Assert.Equal("12", rig.Get<Label>("labelFloatMeasuredValue").Text);
                Assert.Equal("3", rig.Get<Label>("labelRippleMeasuredValue").Text);

                // Each new factor is actual / measured: 0.024 / 0.012 = 2.000, 30 / 12 = 2.5, 1 /
                // 3 = 0.333 and 528 / 352 = 1.5.
                rig.Get<TextBox>("textBoxDischargeActual").Text = "0.024";
                rig.Get<TextBox>("textBoxFloatActual").Text = "30";
                rig.Get<TextBox>("textBoxRippleActual").Text = "0.5";   // below 1 counts as 1
                rig.Get<TextBox>("textBoxInternalRCRT").Text = "528";
                rig.Get<ComboBox>("comboBoxIntercellReference").SelectedIndex = 1;
                foreach (var b in new[] { "buttonDischargeCorrelation", "buttonFloatCorrelation", "buttonRippleCorrelation", "buttonInternalRCorrelation", "buttonIntercellReference" })
                    Click(rig, b);
                Assert.Equal("Discharge Current Factor: 2.000", rig.Get<Label>("labelDischargeFactor").Text);
                Assert.Equal("Ripple Current Factor: 0.333", rig.Get<Label>("labelRippleFactor").Text);
                // Each 0x14 request starts with a byte that differs per setting, in click order.
                // Then comes the factor times 1000 as four bytes, high byte first: 0x7D0 = 2000,
                // 0x9C4 = 2500, 0x14D = 333 and 0x5DC = 1500. The intercell reference goes as the
                // one index byte 1.
                Assert.Equal(new[] { "0C 00 00 07 D0", "0F 00 00 09 C4", "10 00 00 01 4D", "0D 00 00 05 DC", "0E 01" }, rig.Sent(0x14).Select(Hex));
                Assert.Equal(new[] { "Discharge Current Correlation Factor is set to monitor.", "Float Current Correlation Factor is set to monitor.",
                    "Ripple Current Correlation Factor is set to monitor.", "Internal Resistance Correlation Factor is Set to Monitor.",
                    "Intercell Reference Number is Set to Monitor." }, rig.Messages);

                // With no measured value there is nothing to correlate: no factor is sent.
                rig.Get<TextBox>("textBoxInternalRMeasured").Text = "0";
                Click(rig, "buttonInternalRCorrelation");
                // The count stays at the five requests sent above.
                Assert.Equal(5, rig.Sent(0x14).Count);
            }
        }

        [Fact]
        public void DischargeNodeListsTheDischarges()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                var grid = Discharges(rig);
                Rig.WaitFor(() => grid.Rows.Count == 1);
                // One discharge record, shown with its number, two times, then voltage, current
                // and temperature with their units.
                Assert.Equal(new[] { "1", "12/02/2026 23:26:40", "12/03/2026 00:26:40", "08.800 Vdc", "12 Adc", "23 C" }, Row(grid, 0));
            }
        }

        /// <summary>21 records: page 0 is full, page 1 holds one record and then the end marker.</summary>
        [Fact]
        public void DischargeDetailListsEveryPageUpToTheEndMarker()
        {
            // The first record has type 0 and value 2100, then 19 records of type 1 with 25088,
            // then a type 4 record with 880, 600 s later: 21 records in all.
            var detail = "discharge_detail = 0, 2, 533950000, 2100" + string.Concat(Enumerable.Range(1, 19).Select(i => "; 1, " + i + ", 533950000, 25088")) + "; 4, 1, 533950600, 880";
            using (var rig = new Rig(detail))
            {
                rig.Connect();
                var grid = Discharges(rig);
                Rig.WaitFor(() => grid.Rows.Count == 1);
                string[][] rows = null;
                rig.When<FormDischargeDetail>(f =>
                {
                    var g = Ui.Find<DataGridView>(f, "dataGridViewDetail");
                    rows = Enumerable.Range(0, g.Rows.Count).Select(i => Row(g, i)).ToArray();
                    f.Close();
                });
                Click(rig, "buttonDischargeDetail");
                // Both pages are in the grid, so the detail form read page 1 before it was shown.
                Assert.Equal(21, rows.Length);
                // 2100 shows as 2.100 V.
                Assert.Equal(new[] { "Cell Voltage", "1", "3", "12/02/2026 23:26:40", "2.100 V" }, rows[0]);
                // 25088 / 1024 = 24.5, shown as 24.5 C.
                Assert.Equal(new[] { "Cell Temperature", "1", "2", "12/02/2026 23:26:40", "24.5 C" }, rows[1]);
                // 880 shows as 8.80 V, timed 600 s after the other records.
                Assert.Equal(new[] { "Overall Voltage", "2", "", "12/02/2026 23:36:40", "8.80 V" }, rows[20]);
                // One 0x27 request per page, each carrying the page number as four bytes; nothing
                // is asked for after the page holding the end marker.
                Assert.Equal(new[] { "00 00 00 00", "00 00 00 01" }, rig.Sent(0x27).Select(Hex));
            }
        }

        [Fact]
        public void DeletingDischargesAsksThenClearsTheListAndTheMonitor()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                var grid = Discharges(rig);
                Rig.WaitFor(() => grid.Rows.Count == 1);
                Click(rig, "ButtonClearDischarge");
                // The Rig answers the question Yes, so the grid empties at once and a 0x0C request
                // with the single byte 09 follows.
                Assert.StartsWith("Are you sure you want to delete all discharge data in monitor?", rig.Messages.Single());
                Assert.Equal(0, grid.Rows.Count);
                Rig.WaitFor(() => rig.Sent(0x0C).Any(p => Hex(p) == "09"));
            }
        }

        [Fact]
        public void RefreshWithoutDischargesSaysSoAndAsksNothing()
        {
            using (var rig = new Rig("discharges ="))
            {
                rig.Connect();
                Discharges(rig);
                Click(rig, "ButtonRefreshDischarge");
                Assert.Equal(new[] { "No Discharge record found in hardware!" }, rig.Messages);
                Rig.Pump(300);
                Assert.Empty(rig.Sent(0x18));
            }
        }

        [Fact]
        public void DuringADischargeRefreshAndDeleteAreRefused()
        {
            using (var rig = new Rig("status = 0x45, 0, 0, 1, 0x01, 0, 0, 3, 2, 1, 1, 0"))
            {
                rig.Connect();
                Discharges(rig);
                Assert.Equal(" Discharge in progress", rig.Get<ToolStripStatusLabel>("StatusRunningMode").Text);
                Click(rig, "ButtonRefreshDischarge");
                Click(rig, "ButtonClearDischarge");
                // Each button gives its own refusal, in click order.
                Assert.Equal(new[] { "Discharge cannot be refreshed during discharge.", "Discharge data cannot be deleted during discharge.\n\r" }, rig.Messages);
                Rig.Pump(300);
                // The 0x0C request with 09 that a delete sends never goes out.
                Assert.DoesNotContain(rig.Sent(0x0C), p => Hex(p) == "09");
            }
        }

        [Fact]
        public void ToolsGeneralShowsVersionsAndSerial()
        {
            // Adds revision byte 0x32 and a serial number to the readings.
            using (var rig = new Rig("revision = 0x32", "serial = SN-7A4B9C2D"))
            {
                rig.Connect();
                Select(rig, "NodeTools");
                Rig.WaitFor(() => rig.Get<Label>("LabelApplicationVersion").Text == "02.02.00");
                Assert.Equal("01.00.02", rig.Get<Label>("LabelBootloaderVersion").Text);
                Assert.Equal("SN-7A4B9C2D", rig.Get<Label>("labelSerialNumber").Text);
                // The serial label's right edge must lie inside its group box, so the text is not
                // cut.
                Assert.InRange(rig.Get<Label>("labelSerialNumber").Right, 0, rig.Get<GroupBox>("groupBox9").ClientSize.Width);
                Assert.Equal("UXIM-E-62", rig.Get<Label>("labelModelNumber").Text);
                // 0x32 is the ASCII code of '2'.
                Assert.Equal("2", rig.Get<Label>("LabelPCBRevision").Text);
            }
        }

        [Fact]
        public void OldUxtmShowsThePcbRevisionAsALetter()
        {
            using (var rig = new Rig("model = UXTM", "firmware = 01.07.00", "revision = 0x41", "capabilities = 0x10"))
            {
                rig.Connect();
                Select(rig, "NodeTools");
                Rig.WaitFor(() => rig.Get<Label>("LabelApplicationVersion").Text == "01.07.00");
                // 0x41 is the ASCII code of 'A', which is what this UXTM model shows.
                Assert.Equal("A", rig.Get<Label>("LabelPCBRevision").Text);
            }
        }

        [Fact]
        public void BootLogListsResetsAndClears()
        {
            // Three entries of code and seconds, of which only the first two are expected as rows.
            using (var rig = new Rig("boot_log = 1, 533900000, 2, 533990000, 4, 533995000"))
            {
                rig.Connect();
                Tab(rig, "NodeTools", "TabControlTools", "TabPageToolBootLog");
                var grid = rig.Get<DataGridView>("dataGridViewBootLog");
                Rig.WaitFor(() => grid.Rows.Count == 2);
                Assert.Equal(new[] { "1", "Watchdog Reset", "12/03/2026 10:33:20" }, Row(grid, 0));
                Assert.Equal(new[] { "2", "Power Cycle", "12/03/2026 11:56:40" }, Row(grid, 1));
                Click(rig, "buttonBootLogClear");
                // The Yes-answered clear empties the grid at once; the monitor then gets a 0x0C
                // request with the single byte 0A.
                Assert.Equal(0, grid.Rows.Count);
                Rig.WaitFor(() => rig.Sent(0x0C).Any(p => Hex(p) == "0A"));
                Click(rig, "buttonBootLogRefresh");
                // Once cleared, a refresh finds no entries and reports so.
                Rig.WaitFor(() => rig.Messages.Contains("No boot log data."));
                Assert.Equal(0, grid.Rows.Count);
            }
        }
    }
}
