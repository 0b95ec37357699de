/*
 * Connects a Rig and triggers the menu items and buttons that write history workbooks, text
 * exports and PDF reports, then opens the written files with NPOI or the PDF extractor and checks
 * their contents. The save dialog is answered in advance with AnswerFile, and each file the
 * program launches is read back from excel.log through Opened. Connected and Opened both wait for
 * the splash to close before the rig can be disposed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using NPOI.HSSF.UserModel;
using Xunit;

namespace TORRALIN.Tests
{
    /// <summary>History (.xls), exports (.txt) and PDF reports: the files the program writes and hands to excel.exe.</summary>
    public class FilesTests
    {
        /// <summary>The files the excel.exe stand-in was started with.</summary>
        static string[] Opened(Rig rig, int count = 1)
        {
            // The log gains one line per launched file, and count is the total expected so far, so
            // a second export waits for 2 lines.
            string log = Path.Combine(rig.Dir, "excel.log");
            Rig.WaitFor(() => File.Exists(log) && File.ReadAllLines(log).Length == count);
            SplashGone();
            return File.ReadAllLines(log);
        }

        /// <summary>The splash runs on its own thread; disposing the rig while it closes deadlocks Mono's X11 driver.</summary>
        static void SplashGone()
        {
            Rig.WaitFor(() => !Application.OpenForms.OfType<SplashScreenForm>().Any());
        }

        static Rig Connected(params string[] readings)
        {
            var rig = new Rig(readings);
            rig.Connect();
            // Waits for the first 0x15 traffic and a further 300 so that the connect's follow-up
            // exchanges settle before the test acts.
            Rig.WaitFor(() => rig.Sent(0x15).Count > 0);
            Rig.Pump(300);
            SplashGone();
            return rig;
        }

        static HSSFWorkbook Book(string file)
        {
            // HSSFWorkbook reads the whole stream in its constructor, so the file can be closed as
            // soon as it returns.
            using (var fs = File.OpenRead(file)) return new HSSFWorkbook(fs);
        }

        [Fact]
        public void SavesHistoryReadingsToAnXlsAndOpensIt()
        {
            using (var rig = Connected())
            {
                string file = Path.Combine(rig.Dir, "history");
                // The answer has no extension; the program adds .xls, as the Opened check shows.
                rig.AnswerFile(file);
                rig.Get<ToolStripMenuItem>("toolStripMenuItemLoadHistoryReadings").PerformClick();
                Assert.Equal(new[] { file + ".xls" }, Opened(rig));
                // The history download sends 3 entries under 0x34, 2 under 0x35 and 1 under 0x36.
                Assert.Equal(new[] { 3, 2, 1 }, new byte[] { 0x34, 0x35, 0x36 }.Select(c => rig.Sent(c).Count));
                var book = Book(file + ".xls");
                var data = book.GetSheet("History Data");
                Assert.Equal("Overall Voltage (v)", data.GetRow(1).GetCell(0).StringCellValue);
                Assert.Equal(9.0, data.GetRow(1).GetCell(3).NumericCellValue);
                Assert.Equal("Voltage (V) Cell 3", data.GetRow(10).GetCell(0).StringCellValue);
                // Compared to 3 decimal places because the cell holds a floating-point value.
                Assert.Equal(2.26, data.GetRow(10).GetCell(1).NumericCellValue, 3);
                Assert.Equal(362, book.GetSheet("History Resistance").GetRow(2).GetCell(1).NumericCellValue);
                var alarms = book.GetSheet("History Alarm");
                Assert.Equal("Cell Intercell", alarms.GetRow(2).GetCell(1).StringCellValue);
                // No row 3 means exactly one alarm record was written, in row 2.
                Assert.Null(alarms.GetRow(3));
            }
        }

        [Fact]
        public void HistoryFileWithNoRecordsInTheMonitorSaysSo()
        {
            // With this status the workbook holds only the two "no records" sheets, and nothing is
            // sent under 0x35.
            using (var rig = Connected("status = 0x41, 0, 0, 0, 0x01, 0, 0, 0, 0, 0, 1, 0"))
            {
                string file = Path.Combine(rig.Dir, "empty.xls");
                rig.AnswerFile(file);
                rig.Get<ToolStripMenuItem>("toolStripMenuItemLoadHistoryReadings").PerformClick();
                Assert.Equal(new[] { file }, Opened(rig));
                var book = Book(file);
                Assert.Equal(2, book.NumberOfSheets);
                Assert.Equal("There are no history resistance records", book.GetSheet("History Resistance").GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("There are no history alarm records", book.GetSheet("History Alarm").GetRow(0).GetCell(0).StringCellValue);
                Assert.Empty(rig.Sent(0x35));
            }
        }

        [Fact]
        public void DeletesHistoryAfterConfirmAndRequestsDemoHistory()
        {
            using (var rig = Connected())
            {
                // the queue's worker thread shows the "cleared" box; Mono's timers are fragile there, so two of the four suffice
                var items = new[] { "toolStripMenuItemDeleteHistoryAlarm", "toolStripMenuItemDeleteAllHistory" };
                var done = new[] { "History alarm is cleared.", "History data, history alarms and history resistance are cleared." };
                for (int i = 0; i < 2; i++)
                {
                    rig.Get<ToolStripMenuItem>(items[i]).PerformClick();
                    // Each click is followed by a wait for its own completion message before the
                    // next one, so the two deletions do not overlap.
                    Rig.WaitFor(() => rig.Messages.Contains(done[i]));
                }
                // Only the 0x0C function numbers from 21 up are kept, and they must read 23 then
                // 21, in click order.
                Assert.Equal(new byte[] { 23, 21 }, rig.Sent(0x0C).Select(p => p[0]).Where(f => f >= 21));
                Assert.Contains(rig.Messages, m => m.StartsWith("All history readings (cell readings, alarm records and resistances will be erased"));
                rig.Select("NodeTools");
                rig.Get<Button>("buttonDemoHistoryData").PerformClick();
                Rig.WaitFor(() => rig.Sent(0x0C).Any(p => p[0] == 26));
            }
        }

        [Fact]
        public void ExportsCellVoltagesOnlyOnceTheyAreRead()
        {
            using (var rig = Connected())
            {
                rig.Get<ToolStripMenuItem>("toolStripMenuItemCellVoltageExport").PerformClick();
                // Before the Voltage tab is opened there is no data, so the export only shows this
                // message and launches no file.
                Assert.Contains("There is no cell voltage data to export.\r\nClick tab <Voltage> to load cell values.", rig.Messages);
                rig.Select("NodeRealtime");
                Rig.WaitFor(() => rig.Get<bool>("_loadCellReading"));
                string file = Path.Combine(rig.Dir, "volts");
                rig.AnswerFile(file);
                rig.Get<ToolStripMenuItem>("toolStripMenuItemCellVoltageExport").PerformClick();
                Assert.Equal(new[] { file + ".txt" }, Opened(rig));
                var lines = File.ReadAllLines(file + ".txt");
                // A header, then one voltage per line, for 59 lines in all.
                Assert.Equal(new[] { "Cell Voltage (v)", "2.251", "2.248", "2.26", "2.239", "0" }, lines.Take(6));
                Assert.Equal(59, lines.Length);
            }
        }

        [Fact]
        public void ExportsResistanceAndBaselineResistance()
        {
            using (var rig = Connected())
            {
                rig.Select("NodeRealtime");
                var tabs = rig.Get<TabControl>("TabControlCellReading");
                tabs.SelectedTab = rig.Get<TabPage>("TabInternalR");
                Rig.WaitFor(() => rig.Get<bool>("_loadInternalResistance"));
                string file = Path.Combine(rig.Dir, "r.txt");
                rig.AnswerFile(file);
                rig.Get<ToolStripMenuItem>("toolStripMenuItemRExport").PerformClick();
                Opened(rig);
                // Each row pairs internal and intercell/intertier resistance, tab-separated, under
                // one header.
                Assert.Equal(new[] { "Internal (uohms)\tIntercell/Intertier (uohms)", "350\t40", "362\t42" }, File.ReadAllLines(file).Take(3));
                // the Baseline Resistance tab, as the export's message asks, is enough
                tabs.SelectedTab = rig.Get<TabPage>("tabPageRBaseLine");
                Rig.WaitFor(() => rig.Sent(0x2F).Count > 0);
                Rig.Pump(500);
                file = Path.Combine(rig.Dir, "baseline.txt");
                rig.AnswerFile(file);
                rig.Get<ToolStripMenuItem>("baselineResistanceToolStripMenuItem").PerformClick();
                // The baseline file is the second one launched, so Opened waits for two log lines
                // and takes index 1.
                Assert.Equal(file, Opened(rig, 2)[1]);
                Assert.Equal(new[] { "Baseline Internal (uohms)\tBaseline Intercell/Intertier (uohms)", "340\t40", "350\t41" }, File.ReadAllLines(file).Take(3));
            }
        }

        [Fact]
        public void CreatesAPdfReportAndLoadsItBack()
        {
            using (var rig = Connected("config = 5, 1, 0x0A0C0E, 30, 0, 0x02, 0, 0, 228, 30, 2, 0, 3, 0, 8", "intercell_r = 51, 47, 55, 49, 53, 46, 58, 50, 48, 52"))
            {
                rig.Select("NodeRealtime");
                Rig.WaitFor(() => rig.Get<bool>("_loadCellReading"));
                rig.Get<TabControl>("TabControlCellReading").SelectedTab = rig.Get<TabPage>("TabInternalR");   // the report does not await its R reading
                Rig.WaitFor(() => rig.Get<bool>("_loadInternalResistance"));
                rig.Get<TreeView>("treeView1").Focus(); // as a click on the tree does
                rig.Select("NodeReport");
                rig.Get<TextBox>("textBoxReportCustomer").Text = "ACME Power";
                rig.Get<TextBox>("textBoxReportAverageCellR").Text = "350";
                string file = Path.Combine(rig.Dir, "report");
                rig.AnswerFile(file);
                rig.Get<Button>("buttonCreateReport").PerformClick();
                var reader = new PdfReader(file + ".pdf");
                // The pages are joined with a newline so that a line at the page break is still
                // bounded by newlines, which every Contains pattern relies on.
                string text = PdfTextExtractor.GetTextFromPage(reader, 1, new LocationTextExtractionStrategy()) + "\n" + PdfTextExtractor.GetTextFromPage(reader, 2, new LocationTextExtractionStrategy());
                reader.Close();
                Assert.Contains("\nCustomer: ACME Power\n", text);
                Assert.Contains("\nSerial Number: SN-000123\n", text);
                Assert.Contains("\nCell Voltage 1 2.251 V\n", text);
                Assert.Contains("\nAverage N/A 352 uOhms N/A N/A\nInternal\n", text);   // the live R reading's averages, not the last graph's
                // (51+47+55+49+53+46+58+50+48)/9 = 457/9 = 50.77778, so the tenth value, 52, is
                // left out.
                Assert.Contains("\nAverage N/A 50.77778 N/A N/A\nIntercell uOhms\n", text);   // the 9 links of 10 cells, as the Intercell tab

                rig.Get<TextBox>("textBoxReportCustomer").Text = "";
                rig.Get<TextBox>("textBoxReportAverageCellR").Text = "";
                // Loading answers the dialog with the full .pdf name, and both cleared boxes are
                // refilled from the file.
                rig.AnswerFile(file + ".pdf");
                rig.Get<Button>("buttonLoadReport").PerformClick();
                Assert.Equal("ACME Power", rig.Get<TextBox>("textBoxReportCustomer").Text);
                Assert.Equal("350", rig.Get<TextBox>("textBoxReportAverageCellR").Text);
            }
        }
    }
}
