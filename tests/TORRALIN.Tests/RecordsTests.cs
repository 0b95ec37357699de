using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TORRALIN.Tests
{
    /// <summary>Network setup, site information, correlation, discharge records, versions and boot log.</summary>
    public class RecordsTests
    {
        static void ConnectUsb(Rig rig)
        {
            rig.Open();
            rig.When<FormConnection>(f =>
            {
                Ui.Find<RadioButton>(f, "radioButtonUSB").PerformClick();
                Ui.Find<Button>(f, "buttonConnect").PerformClick();
            });
            rig.Get<ToolStripButton>("toolStripButtonConnect").PerformClick();
            Rig.WaitFor(() => rig.Get<bool>("bUXTMConnected"));
            Rig.Pump(500);
        }

        static void SetupTab(Rig rig, string page)
        {
            rig.Select("NodeSetup");
            rig.Get<TabControl>("TabControlSubSetup").SelectedTab = rig.Get<TabPage>(page);
        }

        static void ToolsTab(Rig rig, string page)
        {
            rig.Select("NodeTools");
            rig.Get<TabControl>("TabControlTools").SelectedTab = rig.Get<TabPage>(page);
        }

        /// <summary>Direct sends share the link with the queue's worker: click when no exchange runs.</summary>
        static void Idle(Rig rig)
        {
            Rig.WaitFor(() => rig.Get<bool>("bBackGroundWorkDone") && Sleep() && rig.Get<bool>("bBackGroundWorkDone"));
        }

        static bool Sleep() { Thread.Sleep(30); return true; }

        /// <summary>The discharge guard reads the status the status timer loads (2 s after connecting).</summary>
        static void Discharges(Rig rig)
        {
            Rig.WaitFor(() => rig.Sent(0x15).Count > 0);
            Idle(rig);
            rig.Select("NodeDischargeEvent");
        }

        static string[] Row(DataGridView grid, int i)
        {
            return grid.Rows[i].Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()).ToArray();
        }

        [Fact]
        public void NetworkSetupIsShownAndSentOverUsb()
        {
            using (var rig = new Rig("network = 192, 168, 1, 50, 192, 168, 1, 1, 10, 10001"))
            {
                ConnectUsb(rig);
                SetupTab(rig, "tabPageSetupNetwork");
                var port = rig.Get<TextBox>("textBoxPortNumber");
                Rig.WaitFor(() => port.Text == "10001");
                Assert.Equal("192.168.1.50", rig.Get<Control>("ipAddressControlNetworkIP").Text);
                Assert.Equal("192.168.1.1", rig.Get<Control>("ipAddressControlNetworkGateway").Text);
                Assert.Equal("255.255.252.0", rig.Get<ComboBox>("comboBoxNetworkNetMask").Text);
                port.Text = "10002";
                rig.Get<Button>("buttonNetworkApply").PerformClick();
                Rig.WaitFor(() => rig.Messages.Contains("Network setup has been sent to monitor."));
                Assert.Equal(new byte[] { 192, 168, 1, 50, 192, 168, 1, 1, 10, 0x27, 0x12 }, rig.Sent(0x21, 'U').Single());
                Assert.False(rig.Main.IsDisposed);
            }
        }

        [Fact]
        public void NetworkApplyRefusesABadPortAndOverLanWarnsAndCloses()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                SetupTab(rig, "tabPageSetupNetwork");
                var port = rig.Get<TextBox>("textBoxPortNumber");
                Rig.WaitFor(() => port.Text == "10001");
                port.Text = "70000";
                rig.Get<Button>("buttonNetworkApply").PerformClick();
                Rig.Pump(300);
                Assert.Equal(new[] { "Port number is out of range." }, rig.Messages);
                Assert.Empty(rig.Sent(0x21));
                port.Text = "10001";
                rig.Get<Button>("buttonNetworkApply").PerformClick();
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
                SetupTab(rig, "tabPageSiteInformation");
                var password = rig.Get<TextBox>("textBoxRemotePassword");
                Rig.WaitFor(() => password.Text == "123456");
                Assert.Equal("Plant A", rig.Get<TextBox>("textBoxLocationName").Text.TrimEnd());
                Assert.Equal("String 4", rig.Get<TextBox>("textBoxString4Name").Text.TrimEnd());
                rig.Get<TextBox>("textBoxLocationName").Text = "Plant B";
                rig.Get<Button>("buttonUpdateSiteInformation").PerformClick();
                Rig.WaitFor(() => rig.Messages.Contains("Site information has been sent to monitor."));
                var site = rig.Sent(0x1D).Single();
                Assert.Equal(231, site.Length);
                Assert.Equal("Plant B".PadRight(20), new string(site.Take(20).Select(b => (char)b).ToArray()));
                Assert.Equal(4, site[62]);
                password.Text = "98";
                rig.Get<Button>("buttonUpdateRemotePassword").PerformClick();
                Rig.WaitFor(() => rig.Messages.Contains("Password has been sent to monitor."));
                Assert.Equal(new byte[] { (byte)'9', (byte)'8', 0, 0, 0, 0 }, rig.Sent(0x1F).Single());
            }
        }

        [Fact]
        public void CorrelationFactorsAreShownAndEachSetIsSent()
        {
            using (var rig = new Rig("correlation = 1250, 1500, 2, 1000, 1000"))
            {
                rig.Connect();
                SetupTab(rig, "tabPageCorrelation");
                Rig.WaitFor(() => rig.Get<Label>("labelDischargeFactor").Text == "Discharge Current Factor: 1.25");
                Assert.Equal("Internal Resistance Factor: 1.5", rig.Get<Label>("labelInternalRFactor").Text);
                Assert.Equal("Float Current Factor: 1", rig.Get<Label>("labelFloatFactor").Text);
                Assert.Equal(2, rig.Get<ComboBox>("comboBoxIntercellReference").SelectedIndex);
                Assert.Equal("352", rig.Get<TextBox>("textBoxInternalRMeasured").Text);
                Rig.WaitFor(() => rig.Get<Label>("labelDischargeMeasuredValue").Text == "0.012");
                Assert.Equal("12", rig.Get<Label>("labelFloatMeasuredValue").Text);
                Assert.Equal("3", rig.Get<Label>("labelRippleMeasuredValue").Text);

                rig.Get<TextBox>("textBoxDischargeActual").Text = "0.024";
                rig.Get<TextBox>("textBoxFloatActual").Text = "30";
                rig.Get<TextBox>("textBoxRippleActual").Text = "0.5";   // below 1 counts as 1
                rig.Get<TextBox>("textBoxInternalRCRT").Text = "528";
                rig.Get<ComboBox>("comboBoxIntercellReference").SelectedIndex = 1;
                foreach (var b in new[] { "buttonDischargeCorrelation", "buttonFloatCorrelation", "buttonRippleCorrelation", "buttonInternalRCorrelation", "buttonIntercellReference" })
                {
                    Idle(rig);
                    rig.Get<Button>(b).PerformClick();
                }
                Assert.Equal("Discharge Current Factor: 2.000", rig.Get<Label>("labelDischargeFactor").Text);
                Assert.Equal("Ripple Current Factor: 0.333", rig.Get<Label>("labelRippleFactor").Text);
                var sent = rig.Sent(0x14).Select(p => string.Join(" ", p.Select(x => x.ToString("X2")))).ToList();
                Assert.Equal(new[] { "0C 00 00 07 D0", "0F 00 00 09 C4", "10 00 00 01 4D", "0D 00 00 05 DC", "0E 01" }, sent);
                Assert.Equal(new[] { "Discharge Current Correlation Factor is set to monitor.", "Float Current Correlation Factor is set to monitor.",
                    "Ripple Current Correlation Factor is set to monitor.", "Internal Resistance Correlation Factor is Set to Monitor.",
                    "Intercell Reference Number is Set to Monitor." }, rig.Messages);
            }
        }

        [Fact]
        public void DischargeNodeListsTheDischarges()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                Discharges(rig);
                var grid = rig.Get<DataGridView>("DischargeDataGridView");
                try { Rig.WaitFor(() => grid.Rows.Count == 1); }
                catch { lock (rig.Device.Received) System.Console.WriteLine("DIAG " + string.Join(",", rig.Device.Received.Select(r => r[0].ToString("X2"))) + " msgs=" + string.Join(";", rig.Messages) + " status=" + rig.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text); throw; }
                System.Console.WriteLine(string.Join("|", Row(grid, 0)));
                Assert.Equal(new[] { "1", "08.800 Vdc", "12 Adc", "23 C" }, Row(grid, 0).Where((c, i) => i == 0 || i >= 3));
            }
        }

        [Fact]
        public void DischargeDetailListsEveryPageUpToTheEndMarker()
        {
            var detail = "discharge_detail = 0, 2, 533950000, 2100" + string.Concat(Enumerable.Range(1, 19).Select(i => "; 1, " + i + ", 533950000, 25088")) + "; 4, 1, 533950600, 880";
            using (var rig = new Rig(detail))
            {
                rig.Connect();
                Discharges(rig);
                var grid = rig.Get<DataGridView>("DischargeDataGridView");
                Rig.WaitFor(() => grid.Rows.Count == 1);
                string[][] rows = null;
                rig.When<FormDischargeDetail>(f =>
                {
                    var g = Ui.Find<DataGridView>(f, "dataGridViewDetail");
                    rows = Enumerable.Range(0, g.Rows.Count).Select(i => Row(g, i)).ToArray();
                    f.Close();
                });
                Idle(rig);
                rig.Get<Button>("buttonDischargeDetail").PerformClick();
                Assert.Equal(21, rows.Length);
                System.Console.WriteLine(string.Join("|", rows[0]) + "\n" + string.Join("|", rows[1]) + "\n" + string.Join("|", rows[20]));
                Assert.Equal(new[] { "Cell Voltage", "3", "2.100 V" }, rows[0].Where((c, i) => i == 0 || i == 2 || i == 4));
                Assert.Equal(new[] { "Cell Temperature", "2", "24.5 C" }, rows[1].Where((c, i) => i == 0 || i == 2 || i == 4));
                Assert.Equal(new[] { "Overall Voltage", "2", "", "8.80 V" }, rows[20].Where((c, i) => i != 3));
                Assert.Equal(new[] { "0 0 0 0", "0 0 0 1" }, rig.Sent(0x27).Select(p => string.Join(" ", p)));
            }
        }

        [Fact]
        public void DeletingDischargesAsksThenClearsTheListAndTheMonitor()
        {
            using (var rig = new Rig())
            {
                rig.Connect();
                Discharges(rig);
                var grid = rig.Get<DataGridView>("DischargeDataGridView");
                try { Rig.WaitFor(() => grid.Rows.Count == 1); }
                catch { lock (rig.Device.Received) System.Console.WriteLine("DIAG " + string.Join(",", rig.Device.Received.Select(r => r[0].ToString("X2"))) + " msgs=" + string.Join(";", rig.Messages)); throw; }
                rig.Get<Button>("ButtonClearDischarge").PerformClick();
                Assert.StartsWith("Are you sure you want to delete all discharge data in monitor?", rig.Messages.Single());
                Assert.Equal(0, grid.Rows.Count);
                Rig.WaitFor(() => rig.Sent(0x0C).Any(p => p.SequenceEqual(new byte[] { 9 })));
            }
        }

        [Fact]
        public void RefreshWithoutDischargesSaysSoAndAsksNothing()
        {
            using (var rig = new Rig("discharges ="))
            {
                rig.Connect();
                Discharges(rig);
                rig.Get<Button>("ButtonRefreshDischarge").PerformClick();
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
                rig.Get<Button>("ButtonRefreshDischarge").PerformClick();
                rig.Get<Button>("ButtonClearDischarge").PerformClick();
                Assert.Equal(new[] { "Discharge cannot be refreshed during discharge.", "Discharge data cannot be deleted during discharge.\n\r" }, rig.Messages);
                Rig.Pump(300);
                Assert.DoesNotContain(rig.Sent(0x0C), p => p[0] == 9);
            }
        }

        [Fact]
        public void ToolsGeneralShowsVersionsAndSerial()
        {
            using (var rig = new Rig("revision = 0x32"))
            {
                rig.Connect();
                rig.Select("NodeTools");
                Rig.WaitFor(() => rig.Get<Label>("LabelApplicationVersion").Text == "02.02.00");
                Assert.Equal("01.00.02", rig.Get<Label>("LabelBootloaderVersion").Text);
                Assert.Equal("SN-000123", rig.Get<Label>("labelSerialNumber").Text);
                Assert.Equal("UXIM-E-62", rig.Get<Label>("labelModelNumber").Text);
                Assert.Equal("2", rig.Get<Label>("LabelPCBRevision").Text);
            }
        }

        [Fact]
        public void OldUxtmShowsThePcbRevisionAsALetter()
        {
            using (var rig = new Rig("model = UXTM", "firmware = 01.07.00", "revision = 0x41", "capabilities = 0x10"))
            {
                rig.Connect();
                rig.Select("NodeTools");
                Rig.WaitFor(() => rig.Get<Label>("LabelApplicationVersion").Text == "01.07.00");
                Assert.Equal("A", rig.Get<Label>("LabelPCBRevision").Text);
            }
        }

        [Fact]
        public void BootLogListsResetsAndClears()
        {
            using (var rig = new Rig("boot_log = 1, 533900000, 2, 533990000, 4, 533995000"))
            {
                rig.Connect();
                ToolsTab(rig, "TabPageToolBootLog");
                var grid = rig.Get<DataGridView>("dataGridViewBootLog");
                Rig.WaitFor(() => grid.Rows.Count == 2);
                Assert.Equal(new[] { "1", "Watchdog Reset" }, Row(grid, 0).Take(2));
                Assert.Equal(new[] { "2", "Power Cycle" }, Row(grid, 1).Take(2));
                Idle(rig);
                rig.Get<Button>("buttonBootLogClear").PerformClick();
                Assert.Equal(0, grid.Rows.Count);
                Rig.WaitFor(() => rig.Sent(0x0C).Any(p => p.SequenceEqual(new byte[] { 0x0A })));
                rig.Get<Button>("buttonBootLogRefresh").PerformClick();
                Rig.WaitFor(() => rig.Messages.Contains("No boot log data."));
                Assert.Equal(0, grid.Rows.Count);
            }
        }
    }
}
