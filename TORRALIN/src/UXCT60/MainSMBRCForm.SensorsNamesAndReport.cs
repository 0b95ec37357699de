/*
 * Lets the main form show the sensors on the device information tab, edit the system names, show
 * and clear the boot log, export history alarms to an Excel sheet, upgrade firmware, and write and
 * reload a PDF report. Handlers call into TORRALIN, which exchanges commands with the monitor and
 * holds the replies in members such as realtimeData, siteInformation, bootLog, historyAlarm,
 * systemNumber and elsInformation; the populate methods then copy those into controls. The history
 * alarm export and the firmware upgrades pause RealtimeReadingTimer and call clearCommand before
 * their own exchanges. Progress appears on a splash screen run on a background thread and tracked
 * by splashScreenRunning. The PDF report is written as labelled lines that populatePdfReport
 * parses back, so both must keep the same labels and order.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using TORRALIN;
using Excel = ExcelLibrary.SpreadSheet;

namespace UXCT60
{
    public partial class MainSMBRCForm : Form
    {
        /// <summary>
        /// Acts only while the device information tab is shown and the last exchange succeeded.
        /// </summary>
        private void populateSensorDeviceInformation()
        {
            // The tab is matched by its Name string, so renaming the tab page in the designer
            // makes this method do nothing.
            if (TabControlTools.SelectedTab.Name == "tabPageDeviceInformation")
            {
                if (TORRALIN.bComOK)
                {
                    // The splash is closed and the discover buttons are re-enabled before the
                    // sensor reload starts.
                    StopSplashScreen();
                    enableDiscoverButtons();
                    // This refreshes totalCellSensor and the sensor status the loop below reads,
                    // so it must come before the rows are built.
                    TORRALIN.realtimeData.loadMonitorCellTemperatureAndLevel(TORRALIN.Port);
                    dataGridViewSensorInformation.Rows.Clear();
                    // The flag is set back to false once the rows are in, so the grid ends with no
                    // blank new-row line for the user.
                    dataGridViewSensorInformation.AllowUserToAddRows = true;
                    // Each row index equals the sensor number. With zero sensors the grid stays
                    // empty and the details lookup below is skipped.
                    for (byte i = 0; i < TORRALIN.realtimeData.totalCellSensor; ++i)
                    {
                        dataGridViewSensorInformation.Rows.Add(TORRALIN.realtimeData.getSensorStatusString(i));
                    }
                    dataGridViewSensorInformation.AllowUserToAddRows = false;

                    // Rows are still added for every detected sensor, so 64 sensors give 64 rows
                    // and also this notice.
                    if (TORRALIN.realtimeData.totalCellSensor > 62)
                    {
                        MessageBox.Show("Number of sensor detected exceeds maximum limit. The system supports up to 62 sensors.",
                            "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // The details follow the sensor last clicked; the tab starts them at the first.
                    if (dataGridViewSensorInformation.Rows.Count > 0)
                    {
                        getCellSensorInformation();
                    }

                    labelDeviceInforTotalCell.Text = TORRALIN.realtimeData.totalCellSensor.ToString();
                }
            }
        }

        /// <summary>
        /// This only reports the send through displayComInformation and sends nothing itself.
        /// </summary>
        private void uiConfirmSetSiteInformation()
        {
            displayComInformation("Set System Names", "System Names are sent to ELSi");
        }

        private void buttonSystemNameRefresh_Click(object sender, EventArgs e)
        {
            getSiteInformation();
        }

        private void buttonSystemNameApply_Click(object sender, EventArgs e)
        {
            TORRALIN.siteInformation.locationName = textBoxLocationName.Text;
            TORRALIN.siteInformation.batteryName = textBoxBatteryName.Text;
            TORRALIN.siteInformation.stringName = textBoxString1Name.Text;
            // setSiteInformation is called only after all three fields are assigned, so it sees
            // the edited names together.
            TORRALIN.setSiteInformation();
        }

        /// <summary>
        /// Copies the names the other way, from siteInformation into the boxes, re-enables the
        /// string box and closes any running splash.
        /// </summary>
        private void populateSystemNames()
        {
            textBoxLocationName.Text = TORRALIN.siteInformation.locationName;
            textBoxBatteryName.Text = TORRALIN.siteInformation.batteryName;
            textBoxString1Name.Text = TORRALIN.siteInformation.stringName;
            textBoxString1Name.Enabled = true;
            StopSplashScreen();
        }

        private void getCellSensorInformation()
        {
            // currentCellSensorSelected is a zero-based row index. bDisplayCellSensorInformation
            // is raised only after the request has been issued.
            TORRALIN.getCellSensorInformation(currentCellSensorSelected);
            bDisplayCellSensorInformation = true;
        }

        private void dataGridViewSensorInformation_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The row index stands for the sensor number because populateSensorDeviceInformation
            // adds the rows in sensor order starting at 0. clearCommand runs before the new
            // request.
            currentCellSensorSelected = (UInt16)e.RowIndex;
            TORRALIN.clearCommand();
            getCellSensorInformation();
        }

        private void StartSplashScreen()
        {
            // After StopSplashScreen the flag is always false, so the check below always passes
            // and only one splash thread runs at a time.
            StopSplashScreen();  //force stop splash screen before call it.
            if (splashScreenRunning == false)
            {
                Thread ssThread = new Thread(new ThreadStart(SplashScreen.ShowSplashScreen));
                // As a background thread the splash does not keep the process alive when the form
                // exits.
                ssThread.IsBackground = true;
                ssThread.Start();
                splashScreenRunning = true;
            }
        }

        private void StopSplashScreen()
        {
            if (splashScreenRunning == true)
            {
                SplashScreen.CloseSplashScreen();
                splashScreenRunning = false;
            }
        }

        private void upDateSplashStatusText(string text)
        {
            // Polls up to ten times with 1 ms sleeps for the splash to come up, then sends the
            // text whether or not it is up yet.
            int i = 0;
            do
            {
                Thread.Sleep(1);
                i++;
            } while (!SplashScreen.isSplashScreenOn && i < 10);
            SplashScreen.UdpateStatusText(text);
        }

        /// <summary>
        /// Slots with a Reason of 6 or more hold no record; Reason 1 (read watchdog) is skipped.
        /// </summary>
        private void populateBootLog()
        {
            if (TORRALIN.bComOK)
            {
                // The same array is reused for every row. Rows.Add takes its values at the call,
                // and the next record overwrites them.
                string[] row = new string[3];
                // j numbers the shown records from 1. If it is still 1 after the loop, nothing was
                // shown.
                int j = 1;
                dataGridViewBootLog.Rows.Clear();
                dataGridViewBootLog.AllowUserToAddRows = true;
                for (byte i = 0; i < 10; i++)
                {
                    SBootLog rd = TORRALIN.bootLog.getRecord(i);
                    // The filter also keeps the index into the six-entry name table in range. For
                    // example, Reason 4 shows "Power Cycle", and Reason 7 is skipped.
                    if (rd.Reason >= 6 || rd.Reason == 1)
                    {
                        continue;
                    }
                    row[0] = j.ToString();
                    row[1] = new string[] { "Power-up Reset", "", "Watchdog Reset", "Software Reset", "Power Cycle", "Brownout Reset" }[rd.Reason];
                    // The record's Time is turned into a displayable date through Seconds2Date.
                    row[2] = TORRALIN.Seconds2Date(rd.Time).TimeString;
                    dataGridViewBootLog.Rows.Add(row);
                    j++;
                }
                dataGridViewBootLog.AllowUserToAddRows = false;
                // j is still 1 only when every one of the ten slots was filtered out.
                if (j == 1)
                {
                    MessageBox.Show("No boot log data.", "Boot Log", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                displayComErrorMessage("Boot log", "Monitor is not responding!");
            }
            // Runs on both branches, so the splash closes whether or not the monitor answered.
            StopSplashScreen();
        }

        private void buttonBootLogRefresh_Click(object sender, EventArgs e)
        {
            // The grid is emptied before GetBootLog is called, so old rows do not stay on screen.
            dataGridViewBootLog.Rows.Clear();
            GetBootLog();
        }

        private void buttonBootLogClear_Click(object sender, EventArgs e)
        {
            dataGridViewBootLog.Rows.Clear();
            // The grid is cleared locally at once; the log itself is cleared through clearBootLog.
            TORRALIN.clearBootLog();
        }

        private void buttonSensorStandalone_Click(object sender, EventArgs e)
        {
            TORRALIN.startSensorStandalone();
        }

        private void clearHistoryAlarmToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TORRALIN.HardwareControl(EHardwareControlFunction.CLEAR_HISTORY_ALARM, 0);
        }

        /// <summary>
        /// Downloads every history alarm the last realtime reading counted, one record at a time,
        /// and writes them to a "History Alarm" sheet.
        /// </summary>
        private void retrieveHistoryAlarmToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            // A cancelled dialog or an empty name returns before the timer or the splash is
            // touched.
            if (dialog.ShowDialog() != DialogResult.OK || dialog.FileName == "")
            {
                return;
            }
            // The test is Contains, not an extension check. "alarms" becomes "alarms.xls", while
            // "a.xls.bak" is kept as it is.
            string fileName = dialog.FileName.Contains(".xls") ? dialog.FileName : dialog.FileName + ".xls";
            // Pausing the timer keeps realtime polling from interleaving with the record downloads
            // below. It is re-enabled only after the file is saved.
            RealtimeReadingTimer.Enabled = false;
            TORRALIN.clearCommand();
            StartSplashScreen();
            TORRALIN.historyAlarm.Clear();
            // The count comes from the last realtime reading. Records 0 through total-1 are
            // requested, one loadHistoryAlarm call each.
            ushort total = TORRALIN.realtimeData.totalHistoryAlarm;
            for (UInt16 i = 0; i < total; i++)
            {
                upDateSplashStatusText("Downloading history alarm   " + (i + 1).ToString() + " of " + total.ToString());
                TORRALIN.loadHistoryAlarm(i);
            }
            Excel.Workbook workbook = new Excel.Workbook();
            Excel.Worksheet sheet = new Excel.Worksheet("History Alarm");
            string[] title = { "Number", "Parameter", "String ID", "Cell Number", "Type", "Result", "Start Time", "End Time", "Reset Time", "Peak Value" };
            for (int c = 0; c < title.Length; c++)
            {
                sheet.Cells[0, c] = new Excel.Cell(title[c]);
            }
            // Rows are driven by historyAlarm.totalRecord, not by total. Record i goes to sheet
            // row i+1 because row 0 holds the titles.
            for (int i = 0; i < TORRALIN.historyAlarm.totalRecord; i++)
            {
                sheet.Cells[i + 1, 0] = new Excel.Cell(i + 1);
                sheet.Cells[i + 1, 1] = new Excel.Cell(TORRALIN.historyAlarm.getParameterString(i));
                sheet.Cells[i + 1, 2] = new Excel.Cell(TORRALIN.historyAlarm.getStringIDString(i));
                sheet.Cells[i + 1, 3] = new Excel.Cell(TORRALIN.historyAlarm.getCellNumber(i));
                sheet.Cells[i + 1, 4] = new Excel.Cell(TORRALIN.historyAlarm.getTypeString(i));
                sheet.Cells[i + 1, 5] = new Excel.Cell(TORRALIN.historyAlarm.getResultString(i));
                sheet.Cells[i + 1, 6] = new Excel.Cell(TORRALIN.historyAlarm.getStartTimeString(i));
                sheet.Cells[i + 1, 7] = new Excel.Cell(TORRALIN.historyAlarm.getEndTimeString(i));
                sheet.Cells[i + 1, 8] = new Excel.Cell(TORRALIN.historyAlarm.getResetString(i));
                // The peak is formatted in °F or °C according to configuration.bTemperatureUnitF.
                sheet.Cells[i + 1, 9] = new Excel.Cell(TORRALIN.historyAlarm.getPeakValueString(i, TORRALIN.configuration.bTemperatureUnitF));
            }
            if (total == 0)
            {
                // With no records the message sits in row 1, directly under the title row.
                sheet.Cells[1, 0] = new Excel.Cell("There are no history alarm records");
            }
            workbook.Worksheets.Add(sheet);
            workbook.Save(fileName);
            StopSplashScreen();
            RealtimeReadingTimer.Enabled = true;
            // The file is opened only after it is saved and polling has resumed.
            startExcelFile(fileName);
        }

        private void eLSiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RealtimeReadingTimer.Enabled = false;
            TORRALIN.clearCommand();
            // Without an argument the ELSi image is parsed and sent; the sensor menu passes true
            // instead.
            elsiFirmwareUpgrade();
            RealtimeReadingTimer.Enabled = true;
        }

        private void eLSSensorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RealtimeReadingTimer.Enabled = false;
            TORRALIN.clearCommand();
            elsiFirmwareUpgrade(true);
            RealtimeReadingTimer.Enabled = true;
        }

        /// <summary>
        /// Converts the chosen .hex file into 256-byte pages and sends them one by one, page 0
        /// first (0x0D for the ELSi, 0x12 for the sensors).
        /// </summary>
        private void elsiFirmwareUpgrade(bool sensor = false)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Hex Files (*.hex)|*.hex";
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            CHex2Bin hex = new CHex2Bin();
            // A file that fails to parse aborts before bFirmwareUpgrade is set or any page is
            // sent.
            if (!(sensor ? hex.createSensorCodeImage(dialog.FileName) : hex.createCodeImage(dialog.FileName)))
            {
                MessageBox.Show("Invalid firmware file.", "Firmware Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // bFirmwareUpgrade stays true for the whole page loop and is cleared afterwards,
            // whether the upgrade succeeded or failed.
            bFirmwareUpgrade = true;
            StartSplashScreen();
            bool ok = true;
            // The loop stops at the first failed page. For example, if page 3 fails, pages 4
            // onward are never sent and the failure message is shown.
            for (UInt16 page = 0; page < hex.totalPage && ok; page++)
            {
                upDateSplashStatusText("Upgrading firmware   page " + (page + 1).ToString() + " of " + hex.totalPage.ToString());
                // The 256-byte buffer is filled through setELSiCodeByte for both targets before
                // the page is sent.
                for (int i = 0; i < 256; i++)
                {
                    TORRALIN.setELSiCodeByte(i, hex.getCodeByte(page, i));
                }
                ok = sensor ? TORRALIN.sendSensorCodePage(page) : TORRALIN.sendELSiCodePage(page);
            }
            StopSplashScreen();
            bFirmwareUpgrade = false;
            MessageBox.Show(ok ? "Firmware upgrade completed." : "Firmware upgrade failed.", "Firmware Upgrade", MessageBoxButtons.OK,
                ok ? MessageBoxIcon.Information : MessageBoxIcon.Error);
        }

        private void buttonLoadReport_Click(object sender, EventArgs e)
        {
            openFileDialogReport.Filter = "PDF Files (*.pdf)|*.pdf";
            if (openFileDialogReport.ShowDialog() == DialogResult.OK)
            {
                populatePdfReport(openFileDialogReport.FileName);
            }
        }

        /// <summary>
        /// Reads back the text fields of a report made by createPdfReport, in the order they were written.
        /// </summary>
        private void populatePdfReport(string fileName)
        {
            string str = string.Empty;
            PdfReader reader = new PdfReader(fileName);
            // iText numbers pages from 1, so the loop runs up to and including NumberOfPages.
            for (int page = 1; page <= reader.NumberOfPages; page++)
            {
                // A fresh strategy is made for each page, and the page texts are joined into one
                // string.
                iTextSharp.text.pdf.parser.ITextExtractionStrategy its = new iTextSharp.text.pdf.parser.LocationTextExtractionStrategy();
                str = str + iTextSharp.text.pdf.parser.PdfTextExtractor.GetTextFromPage(reader, page, its);
            }
            reader.Close();

            // boxes and labels are parallel arrays in the order createPdfReport writes its lines.
            // The entry at each index pairs with the same index in the other array.
            TextBox[] boxes = { textBoxReportCustomer, textBoxReportLocation, textBoxReportBattery, textBoxReportString,
                textBoxReportOwnerCompanyName, textBoxReportSiteContact, textBoxReportOwnerAddress, textBoxReportOwnerPhone, textBoxReportOwnerEmail,
                textBoxReportTechnicianName, textBoxReportAgentCompanyName, textBoxReportRef, textBoxReportSiteID, textBoxReportEquipmentTag,
                textBoxReportAgentAddress, textBoxReportAgentPhone, textBoxReportAgentEmail, textBoxReportManufacture, textBoxReportModel };
            string[] labels = { "Customer:", "Location:", "Battery:", "String:", "Company Name:", "Site Contact(s):", "Address:",
                "Phone Number:", "Email Address:", "Technician(s) name:", "Company Name:", "Ref/PO/Ticket:", "Site ID:", "Equipment Tag:", "Address:",
                "Phone Number:", "Email Address:", "Manufacturer:", "Model:" };
            int k = 0;
            // k advances only on a match, so each label is looked for after the previous one was
            // found. This is how the repeated labels are told apart: the first "Company Name:"
            // fills the owner box and the second fills the agent box. If one label is missing, no
            // later box is filled.
            foreach (string line in str.Split('\n'))
            {
                if (k < boxes.Length && line.StartsWith(labels[k]))
                {
                    // The text after the label is trimmed, which removes the space createPdfReport
                    // puts after each colon.
                    boxes[k].Text = line.Substring(labels[k].Length).Trim();
                    k++;
                }
            }
        }

        private void addRegularParagraph(Document doc, string s)
        {
            // Every body line uses the timesRegular font; section headings use times.
            doc.Add(new Paragraph(s, timesRegular));
        }

        private void buttonCreateReport_Click(object sender, EventArgs e)
        {
            if (saveFileDialogReport.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDialogReport.FileName;
                if (!fileName.Contains(".pdf"))
                {
                    fileName = fileName + ".pdf";
                }
                createPdfReport(fileName);
                // Process.Start opens the file with its associated viewer. Any failure to open it
                // is ignored, and the PDF is kept.
                try
                {
                    System.Diagnostics.Process.Start(fileName);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same layout as the monitor's startup report, with the ELSi and its sensors in place of
        /// the battery readings. Sensor details are read from the ELSi before the table is built.
        /// </summary>
        private void createPdfReport(string fileName)
        {
            StartSplashScreen();
            // All sensor details are read before the document is built, because the table below
            // reads them from elsInformation.
            upDateSplashStatusText("Loading sensor information from monitor");
            TORRALIN.clearCommand();
            TORRALIN.downloadSystemNumber();
            for (byte i = 0; i < TORRALIN.realtimeData.totalCellSensor; i++)
            {
                // One loadSensorInformation call is made per sensor index, 0 through
                // totalCellSensor-1.
                TORRALIN.loadSensorInformation(i);
            }
            StopSplashScreen();

            // ELSReportTitle is set on the parent while the document is built and emptied again at
            // the end.
            mParent.ELSReportTitle = "ELSi Report";
            // The margins are left 50, right 10, top 100 and bottom 50 points on an A4 page.
            Document doc = new Document(PageSize.A4, 50, 10, 100, 50);
            FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
            PdfWriter writer = PdfWriter.GetInstance(doc, fs);
            // The page event is attached before doc.Open, so it applies from the first page on.
            writer.PageEvent = new global::TORRALIN.HeaderFooter();
            doc.Open();

            doc.Add(new Paragraph("General", times));
            // Each "Label: value" line must match the labels array in populatePdfReport, or
            // reloading the report stops at this field.
            addRegularParagraph(doc, "Customer: " + textBoxReportCustomer.Text);
            addRegularParagraph(doc, "Location: " + textBoxReportLocation.Text);
            addRegularParagraph(doc, "Battery: " + textBoxReportBattery.Text);
            addRegularParagraph(doc, "String: " + textBoxReportString.Text);
            // A whitespace-only paragraph serves as a blank line between sections.
            doc.Add(new Paragraph("        "));
            doc.Add(new Paragraph("Equipment Owner", times));
            addRegularParagraph(doc, "Company Name: " + textBoxReportOwnerCompanyName.Text);
            addRegularParagraph(doc, "Site Contact(s): " + textBoxReportSiteContact.Text);
            addRegularParagraph(doc, "Address: " + textBoxReportOwnerAddress.Text);
            addRegularParagraph(doc, "Phone Number: " + textBoxReportOwnerPhone.Text);
            addRegularParagraph(doc, "Email Address: " + textBoxReportOwnerEmail.Text);
            doc.Add(new Paragraph("        "));
            doc.Add(new Paragraph("Commissioning Agent", times));
            addRegularParagraph(doc, "Technician(s) name: " + textBoxReportTechnicianName.Text);
            addRegularParagraph(doc, "Company Name: " + textBoxReportAgentCompanyName.Text);
            addRegularParagraph(doc, "Ref/PO/Ticket: " + textBoxReportRef.Text);
            addRegularParagraph(doc, "Site ID: " + textBoxReportSiteID.Text);
            addRegularParagraph(doc, "Equipment Tag: " + textBoxReportEquipmentTag.Text);
            addRegularParagraph(doc, "Address: " + textBoxReportAgentAddress.Text);
            addRegularParagraph(doc, "Phone Number: " + textBoxReportAgentPhone.Text);
            addRegularParagraph(doc, "Email Address: " + textBoxReportAgentEmail.Text);
            doc.Add(new Paragraph("        "));
            doc.Add(new Paragraph("Battery Information", times));
            addRegularParagraph(doc, "Manufacturer: " + textBoxReportManufacture.Text);
            addRegularParagraph(doc, "Model: " + textBoxReportModel.Text);
            doc.Add(new Paragraph("        "));
            doc.Add(new Paragraph("ELSi Information", times));
            addRegularParagraph(doc, "Serial Number: " + TORRALIN.systemNumber.SerialNumber);
            addRegularParagraph(doc, "Model Number: " + TORRALIN.systemNumber.ModelNumber);
            addRegularParagraph(doc, "Software Version: " + Application.ProductVersion);
            addRegularParagraph(doc, "Firmware Version: " + TORRALIN.systemNumber.flashVersion);
            addRegularParagraph(doc, "Total Sensors: " + TORRALIN.realtimeData.totalCellSensor.ToString());
            doc.Add(new Paragraph("        "));

            // There are four columns with relative widths 40:120:80:80; the header row uses
            // timesTabulate.
            PdfPTable table = new PdfPTable(new float[] { 40f, 120f, 80f, 80f });
            foreach (string s in new string[] { "Sensor", "Serial Number", "Application Version", "Bootloader Version" })
            {
                table.AddCell(new Phrase(s, timesTabulate));
            }
            for (uint i = 0; i < TORRALIN.realtimeData.totalCellSensor; i++)
            {
                // Sensors are numbered from 1 in the report, while the lookups use the zero-based
                // index i.
                table.AddCell(new Phrase((i + 1).ToString(), timesRegular));
                table.AddCell(new Phrase(TORRALIN.elsInformation.getSensorReportSerialNumber(i), timesRegular));
                table.AddCell(new Phrase(TORRALIN.elsInformation.getSensorReportAppVersion(i), timesRegular));
                table.AddCell(new Phrase(TORRALIN.elsInformation.getSensorReportBootVersion(i), timesRegular));
            }
            doc.Add(table);
            // The document is closed before the stream so iText can finish writing the PDF first.
            doc.Close();
            fs.Close();
            mParent.ELSReportTitle = "";
        }
    }
}
