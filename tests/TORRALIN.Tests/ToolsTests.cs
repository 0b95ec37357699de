/*
 * Drives the tools pages of a connected Rig and checks what the form sends. Record and Bytes build
 * Intel HEX lines that the firmware tests write to a file in rig.Dir. OpenTab selects the tools
 * node and one tools tab, then waits for the 0x0C send that the switch produces. Each test
 * therefore calls Connect, then OpenTab, and only then works the page.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TORRALIN.Tests
{
    public class ToolsTests
    {
        /// <summary>
        /// Builds the record as length, big-endian address, type and data, then adds a checksum
        /// that makes all bytes sum to zero modulo 256; Record(0, 4, 0x00, 0x10) gives
        /// :020000040010EA.
        /// </summary>
        static string Record(int address, int type, params byte[] data)
        {
            var r = new[] { (byte)data.Length, (byte)(address >> 8), (byte)address, (byte)type }.Concat(data).ToArray();
            return ":" + BitConverter.ToString(r).Replace("-", "") + ((byte)-r.Sum(x => x)).ToString("X2");
        }

        static byte[] Bytes(int first, int count)
        {
            // Counts up from first, so Bytes(1, 16) is 0x01 to 0x10 and each record's data can be
            // found where it lands.
            return Enumerable.Range(first, count).Select(i => (byte)i).ToArray();
        }

        static void OpenTab(Rig rig, string tab)
        {
            rig.Select("NodeTools");
            var tools = rig.Get<TabControl>("TabControlTools");
            // Taking the count before the switch lets WaitFor notice the new 0x0C send rather than
            // an earlier one.
            int stops = rig.Sent(0x0C).Count;
            tools.SelectedTab = tools.TabPages[tab];
            Rig.WaitFor(() => rig.Sent(0x0C).Count > stops);
        }

        [Fact]
        public void FirmwareUpgradeSendsTheBrowsedHexFilePageByPage()
        {
            using (var rig = new Rig())
            {
                string hex = Path.Combine(rig.Dir, "fw.hex");
                // Extended address 0x0010 → flash page 32 (0x102000); the second record crosses into page 33.
                File.WriteAllLines(hex, new[] { Record(0, 4, 0x00, 0x10), Record(0x2000, 0, Bytes(1, 16)), Record(0x20F8, 0, Bytes(0x41, 16)), Record(0, 1) });
                rig.Connect();
                OpenTab(rig, "TabToolsFirmwareUpload");
                // Set before the click, so the browse click puts this path into FileNameBox.
                rig.AnswerFile(hex);
                rig.Get<Button>("FileBrowserButton").PerformClick();
                Assert.Equal(hex, rig.Get<TextBox>("FileNameBox").Text);

                rig.Get<Button>("UpgradeButton").PerformClick();
                rig.Select("NodeRealtime");
                // Selecting another node before completion is expected to leave the tools page as
                // the first main tab.
                Assert.Equal("tabPageTools", rig.Get<TabControl>("TabControlMain").TabPages[0].Name);
                Rig.WaitFor(() => rig.Get<Label>("FirmwareUpgradeStatusLabel").Text == "Firmware upgrade completed.");

                var pages = rig.Sent(0x13);
                Assert.Equal(2, pages.Count);
                // Each page is a four-byte big-endian address, here 0x00102000 and then
                // 0x00102100, followed by 256 data bytes.
                Assert.Equal(new byte[] { 0x00, 0x10, 0x20, 0x00 }, pages[0].Take(4));
                Assert.Equal(new byte[] { 0x00, 0x10, 0x21, 0x00 }, pages[1].Take(4));
                Assert.All(pages, p => Assert.Equal(4 + 256, p.Length));
                Assert.Equal(Bytes(1, 16), pages[0].Skip(4).Take(16));
                // The record at 0x20F8 splits: 0x41 to 0x48 fill offsets 0xF8 to 0xFF, and 0x49 to
                // 0x50 open the next page.
                Assert.Equal(Bytes(0x41, 8), pages[0].Skip(4 + 0xF8));
                Assert.Equal(Bytes(0x49, 8), pages[1].Skip(4).Take(8));
                Assert.All(pages[1].Skip(4 + 8), b => Assert.Equal(0, b));   // nothing of page 32 is left in page 33
                Assert.Equal(100, rig.Get<ProgressBar>("FirmwareUpgradeStatusProgressBar").Value);
                Assert.True(rig.Get<Button>("UpgradeButton").Enabled);
            }
        }

        [Fact]
        public void FirmwareUpgradeFailsWithoutSendingForAFileOutsideTheApplicationPagesOrNoFile()
        {
            using (var rig = new Rig())
            {
                string hex = Path.Combine(rig.Dir, "boot.hex");
                // No extended address: data at 0x0000 lies below the flash base, where the bootloader is.
                File.WriteAllLines(hex, new[] { Record(0x0000, 0, Bytes(1, 16)), Record(0x0100, 0, Bytes(1, 16)), Record(0, 1) });
                rig.Connect();
                OpenTab(rig, "TabToolsFirmwareUpload");
                var label = rig.Get<Label>("FirmwareUpgradeStatusLabel");
                foreach (string file in new[] { hex, "" })
                {
                    // Clearing first makes WaitFor wait for this attempt's message instead of
                    // passing on the previous failure.
                    label.Text = "";
                    rig.Get<TextBox>("FileNameBox").Text = file;
                    rig.Get<Button>("UpgradeButton").PerformClick();
                    Rig.WaitFor(() => label.Text != "");
                    Assert.Equal("Firmware upgrade failed.", label.Text);
                }
                Assert.Empty(rig.Sent(0x13));
                Assert.True(rig.Get<Button>("UpgradeButton").Enabled);
            }
        }

        [Fact]
        public void GainCalibrationTabShowsTheMonitorsConstantsWithCaptureGated()
        {
            // Nine comma-separated pairs give nine grid rows, numbered from 1, each holding its
            // pair's two values as strings.
            using (var rig = new Rig("gain_calibration = 1.5,-2, 0.25,3, 1,0, 1,0, 1,0, 1,0, 1,0, 1,0, 2,7.5"))
            {
                rig.Connect();
                OpenTab(rig, "TabToolGainCalibration");
                var grid = rig.Get<DataGridView>("dataGridViewGainCalibration");
                Rig.WaitFor(() => rig.Sent(0x19).Count > 0 && grid.Rows.Count == 9);
                Assert.Equal(new object[] { "1", "1.5", "-2" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Assert.Equal(new object[] { "2", "0.25", "3" }, grid.Rows[1].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Assert.Equal(new object[] { "9", "2", "7.5" }, grid.Rows[8].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Assert.False(rig.Get<Button>("buttonGetGainInputRawCounts1").Enabled);
                Assert.False(rig.Get<Button>("buttonUpdateCalibration").Enabled);
            }
        }
    }
}
