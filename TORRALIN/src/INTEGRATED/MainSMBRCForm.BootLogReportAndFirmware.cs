/*
 * Fills the boot log grid from the monitor's record slots, writes and reads back PDF reports, and
 * sends firmware to the ELSi from a background worker. Creating a report first refreshes the
 * system number and each sensor's information from the device, then passes the report boxes to the
 * parent form's PDF builder and appends an ELSi section and a sensor table. Loading a report pulls
 * the text out of a saved PDF and splits it into lines at fixed positions to refill the same
 * boxes. The firmware worker fills TORRALIN's code buffer one page at a time, sends each page and
 * reports percent done to the progress handler.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace INTEGRATED
{
    public partial class MainSMBRCForm : Form
    {
        /// <summary>
        /// Walks the 10 record slots. Slots with a Reason of 6 or more hold no record, and Reason 1
        /// is skipped. j counts only the rows shown, so numbering has no gaps.
        /// </summary>
        private void populateBootLog()
        {
            if (TORRALIN.bComOK)
            {
                string[] row = new string[3];
                int j = 1;
                // The grid is cleared first, so each call shows only the slots read this time.
                // Adding rows by the user is switched off again after the loop, which leaves no
                // blank entry row under the records.
                dataGridViewBootLog.Rows.Clear();
                dataGridViewBootLog.AllowUserToAddRows = true;
                for (byte i = 0; i < 10; i++)
                {
                    SBootLog rd = TORRALIN.bootLog.getRecord(i);

                    if (rd.Reason >= 6)    //no record
                    {
                        continue;
                    }
                    if (rd.Reason == 1)    //ignore read watchdog type
                    {
                        continue;
                    }
                    row[0] = j.ToString();

                    switch (rd.Reason)
                    {
                        case 0:
                            row[1] = "Power-up Reset";
                            break;
                        case 2:
                            row[1] = "Watchdog Reset";
                            break;
                        case 3:
                            row[1] = "Software Reset";
                            break;
                        case 4:
                            row[1] = "Power Cycle";
                            break;
                        case 5:
                            row[1] = "Brownout Reset";
                            break;
                        default:
                            row[1] = "--";
                            break;
                    }
                    CDateTime d = new CDateTime();
                    d = TORRALIN.Seconds2Date(rd.Time);
                    row[2] = d.TimeString;

                    dataGridViewBootLog.Rows.Add(row);
                    j++;
                }
                dataGridViewBootLog.AllowUserToAddRows = false;

                // j starts at 1 and grows once per shown row, so it is still 1 only when all ten
                // slots were skipped, for example when every slot holds Reason 1 or a Reason of 6
                // or more.
                if (j == 1)
                {
                    MessageBox.Show("No boot log data.", "Boot Log", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                displayComErrorMessage("Boot log", "Monitor is not responding!");
            }
            // Runs on both the connected and the error path, so the splash screen is closed either
            // way.
            StopSplashScreen();
        }

        /// <summary>
        /// Substring(1) drops the first character after the colon, which is expected to be a space:
        /// "Customer: North yard" gives "North yard". A value that itself holds a colon keeps only
        /// what follows its last colon. A line ending in a colon leaves an empty last piece, and
        /// Substring(1) then throws ArgumentOutOfRangeException.
        /// </summary>
        private String getStringAfterSemiColon(string s)
        {
            char[] delimiterChars = { ':' };
            string[] str = s.Split(delimiterChars);
            string sy = str[str.Length - 1];
            return sy.Substring(1);
        }//get the text after the last colon, to input in report

        /// <summary>
        /// The main form writes the monitor's report from this screen's boxes; the ELSi and its
        /// sensors, read from the ELSi first, follow as in the standalone screen's report.
        /// </summary>
        private void buttonCreateReport_Click(object sender, EventArgs e)
        {
            if (saveFileDialogReport.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDialogReport.FileName;
                // Checks for ".pdf" anywhere in the path, not only at the end: "report" becomes
                // "report.pdf", while a name already holding ".pdf" is left as it is.
                if (!fileName.Contains(".pdf"))
                {
                    fileName = fileName + ".pdf";
                }
                // These device reads come before the PDF is built, so that systemNumber and
                // elsInformation hold current values when the ELSi section reads them below. The
                // loop reads one entry per sensor, from 0 to totalCellSensor - 1.
                TORRALIN.clearCommand();
                TORRALIN.downloadSystemNumber();
                for (byte i = 0; i < TORRALIN.realtimeData.totalCellSensor; i++)
                {
                    TORRALIN.loadSensorInformation(i);
                }

                // The title is set only while this report is built and is reset to empty once the
                // file is closed.
                mParent.ELSReportTitle = "ELSi Report";
                Document doc = mParent.CreatePdfReportELS(fileName, textBoxReportCustomer.Text, textBoxReportLocation.Text,
                    textBoxReportBattery.Text, textBoxReportString.Text, textBoxReportOwnerCompanyName.Text, textBoxReportSiteContact.Text,
                    textBoxReportOwnerAddress.Text, textBoxReportOwnerPhone.Text, textBoxReportOwnerEmail.Text, textBoxReportTechnicianName.Text,
                    textBoxReportAgentCompanyName.Text, textBoxReportRef.Text, textBoxReportSiteID.Text, textBoxReportEquipmentTag.Text,
                    textBoxReportAgentAddress.Text, textBoxReportAgentPhone.Text, textBoxReportAgentEmail.Text, textBoxReportManufacture.Text,
                    textBoxReportModel.Text, "");
                doc.Add(new Paragraph("        "));
                doc.Add(new Paragraph("ELSi Information", times));
                doc.Add(new Paragraph("Serial Number: " + TORRALIN.systemNumber.SerialNumber, timesRegular));
                doc.Add(new Paragraph("Model Number: " + TORRALIN.systemNumber.ModelNumber, timesRegular));
                doc.Add(new Paragraph("Software Version: " + Application.ProductVersion, timesRegular));
                doc.Add(new Paragraph("Firmware Version: " + TORRALIN.systemNumber.flashVersion, timesRegular));
                doc.Add(new Paragraph("Total Sensors: " + TORRALIN.realtimeData.totalCellSensor.ToString(), timesRegular));
                doc.Add(new Paragraph("        "));

                // Relative column widths in iTextSharp: out of 320 units the Sensor column gets
                // 40, one eighth of the table width.
                PdfPTable table = new PdfPTable(new float[] { 40f, 120f, 80f, 80f });
                foreach (string s in new string[] { "Sensor", "Serial Number", "Application Version", "Bootloader Version" })
                {
                    table.AddCell(new Phrase(s, timesTabulate));
                }
                // Each pass adds four cells, which is one full row of the four-column table.
                // Sensors are shown numbered from 1, while i starts at 0.
                for (uint i = 0; i < TORRALIN.realtimeData.totalCellSensor; i++)
                {
                    table.AddCell(new Phrase((i + 1).ToString(), timesRegular));
                    table.AddCell(new Phrase(TORRALIN.elsInformation.getSensorReportSerialNumber(i), timesRegular));
                    table.AddCell(new Phrase(TORRALIN.elsInformation.getSensorReportAppVersion(i), timesRegular));
                    table.AddCell(new Phrase(TORRALIN.elsInformation.getSensorReportBootVersion(i), timesRegular));
                }
                doc.Add(table);
                // Closing the document lets iTextSharp finish writing the PDF; only after that is
                // the parent form's report stream closed.
                doc.Close();
                mParent.reportStream.Close();
                mParent.ELSReportTitle = "";
            }
        }

        //called after choosing the file in buttonLoadReport_Click
        private void populatePdfReport(string fileName)
        {
            string str = string.Empty;
            PdfReader reader = new PdfReader(fileName);
            // iTextSharp numbers pages from 1, so the loop runs from 1 to NumberOfPages inclusive.
            for (int page = 1; page <= reader.NumberOfPages; page++)
            {
                // The location strategy orders text by its place on the page, so the lines come
                // out from top to bottom.
                iTextSharp.text.pdf.parser.ITextExtractionStrategy its = new iTextSharp.text.pdf.parser.LocationTextExtractionStrategy();
                string s = iTextSharp.text.pdf.parser.PdfTextExtractor.GetTextFromPage(reader, page, its);
                s = Encoding.UTF8.GetString(Encoding.Convert(Encoding.Default, Encoding.UTF8, Encoding.Default.GetBytes(s)));
                str = str + s;
            }
            reader.Close();

            char[] delimiterChars = { '\n' };
            // Each text line becomes one array entry. The text is split on '\n' only, so a '\r'
            // left before a line break stays at the end of a value.
            String[] strArray = str.Split(delimiterChars);
            // Fixed line indices: 3-6, 9-13, 16-23 and 26-27 are read, and the lines in between
            // are not used. The box order matches the order of the arguments passed to
            // CreatePdfReportELS. A file with fewer than 28 lines throws IndexOutOfRangeException
            // at the first index it lacks, after the boxes before it have already been filled.
            textBoxReportCustomer.Text = getStringAfterSemiColon(strArray[3]);
            textBoxReportLocation.Text = getStringAfterSemiColon(strArray[4]);
            textBoxReportBattery.Text = getStringAfterSemiColon(strArray[5]);
            textBoxReportString.Text = getStringAfterSemiColon(strArray[6]);
            textBoxReportOwnerCompanyName.Text = getStringAfterSemiColon(strArray[9]);
            textBoxReportSiteContact.Text = getStringAfterSemiColon(strArray[10]);
            textBoxReportOwnerAddress.Text = getStringAfterSemiColon(strArray[11]);
            textBoxReportOwnerPhone.Text = getStringAfterSemiColon(strArray[12]);
            textBoxReportOwnerEmail.Text = getStringAfterSemiColon(strArray[13]);
            textBoxReportTechnicianName.Text = getStringAfterSemiColon(strArray[16]);
            textBoxReportAgentCompanyName.Text = getStringAfterSemiColon(strArray[17]);
            textBoxReportRef.Text = getStringAfterSemiColon(strArray[18]);
            textBoxReportSiteID.Text = getStringAfterSemiColon(strArray[19]);
            textBoxReportEquipmentTag.Text = getStringAfterSemiColon(strArray[20]);
            textBoxReportAgentAddress.Text = getStringAfterSemiColon(strArray[21]);
            textBoxReportAgentPhone.Text = getStringAfterSemiColon(strArray[22]);
            textBoxReportAgentEmail.Text = getStringAfterSemiColon(strArray[23]);
            textBoxReportManufacture.Text = getStringAfterSemiColon(strArray[26]);
            textBoxReportModel.Text = getStringAfterSemiColon(strArray[27]);
        }

        /// <summary>
        /// Sends the .hex file named in FileNameBox to the ELSi, one 256-byte page at a time,
        /// until done, a page fails or the worker is cancelled.
        /// </summary>
        private void backgroundWorkerFirmwareUpgrade_DoWork(object sender, DoWorkEventArgs e)
        {
            CHex2Bin hex = new CHex2Bin();
            // If the hex file cannot be turned into a code image, the worker ends without sending
            // anything or reporting any progress.
            if (!hex.createCodeImage(FileNameBox.Text))
                return;
            // Cancellation is checked only between pages, so a page whose bytes are being loaded
            // or sent is always finished first.
            for (UInt16 page = 0; page < hex.totalPage && !backgroundWorkerFirmwareUpgrade.CancellationPending; page++)
            {
                for (int i = 0; i < CHex2Bin.FLASH_PAGE_SIZE_BYTES; i++)
                {
                    TORRALIN.setELSiCodeByte(i, hex.getCodeByte(page, i));
                }
                // A page that fails stops the loop; the pages sent before it are not undone.
                if (!TORRALIN.sendELSiCodePage(page))
                    break;
                // Integer percent of the pages done. With 40 pages, after page index 9 this gives
                // 10 * 100 / 40 = 25, and the last page gives 100.
                backgroundWorkerFirmwareUpgrade.ReportProgress((page + 1) * 100 / hex.totalPage);
            }
        }

        private void backgroundWorkerFirmwareUpgrade_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The label shows the same value as the bar, for example "25%". Values range from 0 to
            // 100, which fits the bar's default Maximum of 100.
            FirmwareUpgradeStatusProgressBar.Value = e.ProgressPercentage;
            FirmwareUpgradeStatusLabel.Text = e.ProgressPercentage.ToString() + "%";
        }
    }
}
