using TORRALIN;
using Microsoft.Win32;
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Management;
using System.Data.OleDb;
using System.Net.NetworkInformation;
using System.Deployment.Application;
using System.Data.SqlClient;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace TORRALIN
{
       public partial class MainSMBRCForm : Form
	{
        #region Init TabControlTool event handler
        private void buttonDischargeDetail_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonDischargeDetail);
        }

        private void buttonDischargeDetail_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonDischargeDetail);
        }

        private void buttonDischargeDetail_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonDischargeDetail);
        }

        /// <summary>
        /// The row index is used directly as the discharge number, so grid rows must stay in
        /// discharge order. The UInt16 cast wraps at 65536.
        /// </summary>
        private void DischargeDataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            dischargeNumber = (UInt16)e.RowIndex;
            if (DischargeDataGridView.RowCount > 0 && isEnableDischargeDetail())
            {
                buttonDischargeDetail.Enabled = true;
            }
            else
            {
                buttonDischargeDetail.Enabled = false;
            }
        }
        #endregion

        #region Init diagnostic tab
        private void enableDiagnosticTab()
        {
            // The Contains check stops the page from being added twice.
            if (!(TabControlTools.TabPages.Contains(tabPageDiagnostic)))
            {
                TabControlTools.TabPages.Add(tabPageDiagnostic);
            }
        }
        private void disableDiagnosticTab()
        {
            // Removing when the page is absent is skipped, so this can be called in any state.
            if (TabControlTools.TabPages.Contains(tabPageDiagnostic))
            {
                TabControlTools.TabPages.Remove(tabPageDiagnostic);
            }
        }
        /// <summary>
        /// Each combo box needs at least one item, or setting SelectedIndex to 0 throws.
        /// </summary>
        private void initDiagnosticDropDownList()
        {
            comboBoxDiagAlarmContact.SelectedIndex = 0;
            comboBoxDiagVoltage.SelectedIndex = 0;
            comboBoxDiagTestI.SelectedIndex = 0;
            comboBoxDiagIntertier.SelectedIndex = 0;
            comboBoxDiagLight.SelectedIndex = 0;
            comboBoxDiagLightColor.SelectedIndex = 0;
        }


        private void populateDiagReading()
        {
            // cellVoltage is in mV, so 3456 shows 3.456 V. Test current and intercell are shown
            // unscaled.
            labelDiagVoltage.Text = "Cell Voltage: " + (((float)TORRALIN.Diagnostic.cellVoltage) / 1000.0).ToString("0.000") + " V";
            labelDiagTestI.Text = "Test Current: " + TORRALIN.Diagnostic.testCurrent.ToString() + " A";
            labelDiagIntertier.Text = "Intercell: " + TORRALIN.Diagnostic.Intercell.ToString() + " uv";
        }

        private void buttonDiagAlarmContact_Click(object sender, EventArgs e)
        {
            // The button text is the on/off state. The next click sends the opposite command, so
            // changing "Turn on" in the designer breaks the toggle. Index 0 drives the alarm
            // contact and index 1 the HW contact. Any other index sends nothing but still flips
            // the text.
            if (buttonDiagAlarmContact.Text == "Turn on")
            {
                switch (comboBoxDiagAlarmContact.SelectedIndex)
                {
                    case 0:
                        TORRALIN.HardwareControl(EHardwareControlFunction.CLOSE_ALARM_CONTACT);
                        break;
                    case 1:
                        TORRALIN.HardwareControl(EHardwareControlFunction.CLOSE_HW_CONTACT);
                        break;
                }
                buttonDiagAlarmContact.Text = "Turn off";
            }
            else
            {
                switch (comboBoxDiagAlarmContact.SelectedIndex)
                {
                    case 0:
                        TORRALIN.HardwareControl(EHardwareControlFunction.OPEN_ALARM_CONTACT);
                        break;
                    case 1:
                        TORRALIN.HardwareControl(EHardwareControlFunction.OPEN_HW_CONTACT);
                        break;
                }
                buttonDiagAlarmContact.Text = "Turn on";
            }
        }

        private void buttonDiagVoltage_Click(object sender, EventArgs e)
        {
            // The first argument picks the reading: 0 voltage, 1 test current, 2 intercell. With
            // no selection, -1 casts to 255.
            TORRALIN.getDiagReading((byte)0, (byte)comboBoxDiagVoltage.SelectedIndex);
        }

        private void buttonDiagTestI_Click(object sender, EventArgs e)
        {
            TORRALIN.getDiagReading((byte)1, (byte)comboBoxDiagTestI.SelectedIndex);
        }

        private void buttonDiagIntertier_Click(object sender, EventArgs e)
        {
            TORRALIN.getDiagReading((byte)2, (byte)comboBoxDiagIntertier.SelectedIndex);
        }

        private void buttonDiagRs485_Click(object sender, EventArgs e)
        {
            // As with the alarm contact, the text is the state. It flips before the command is
            // sent.
            if (buttonDiagRs485.Text == "Start Rs485 Test")
            {
                buttonDiagRs485.Text = "Stop Rs485 Test";
                TORRALIN.HardwareControl(EHardwareControlFunction.START_RS485_TEST);
            }
            else
            {
                buttonDiagRs485.Text = "Start Rs485 Test";
                TORRALIN.HardwareControl(EHardwareControlFunction.STOP_RS485_TEST);
            }

        }

        private void buttonDiagPNGFTest_Click(object sender, EventArgs e)
        {
            UInt32 ov;
            // Empty, negative or non-numeric input does nothing, with no message.
            if (!UInt32.TryParse(textBoxGFOv.Text, out ov)) return;
            TORRALIN.getPNGroundFaultDiagnostic(ov);
        }

        private void populatePNGFTest()
        {
            // Only 0 counts as a failure. Any other value reads as passed.
            if (TORRALIN.Diagnostic.pnGroundFaultResult == 0)
            {
                 labelPNGFResult.Text = "Ground Fault Test Result: Failed";
            }
            else
            {
                labelPNGFResult.Text = "Ground Fault Test Result: Passed";
            }
        }
        #endregion

        #region Button mouse event handler
        private void buttonDiagVoltage_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonDiagVoltage);
        }

        private void buttonDiagVoltage_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonDiagVoltage);
        }

        private void buttonDiagVoltage_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonDiagVoltage);
        }

        private void buttonDiagTestI_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonDiagTestI);
        }

        private void buttonDiagTestI_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonDiagTestI);
        }

        private void buttonDiagTestI_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonDiagTestI);
        }

        private void buttonDiagIntertier_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonDiagIntertier);
        }

        private void buttonDiagIntertier_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonDiagIntertier);
        }

        private void buttonDiagIntertier_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonDiagIntertier);
        }



        private void buttonDiagPNGFTest_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonDiagPNGFTest);
        }

        private void buttonDiagPNGFTest_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonDiagPNGFTest);
        }

        private void buttonDiagPNGFTest_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonDiagPNGFTest);
        }

        private void buttonDiagRs485_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonDiagRs485);
        }

        private void buttonDiagRs485_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonDiagRs485);
        }

        private void buttonDiagRs485_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonDiagRs485);
        }



        private void buttonDiagAlarmContact_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonDiagAlarmContact);
        }

        private void buttonDiagAlarmContact_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonDiagAlarmContact);
        }

        private void buttonDiagAlarmContact_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonDiagAlarmContact);
        }
        #endregion

        #region UXTM diagnostic page
        private void buttonDiagLight_Click(object sender, EventArgs e)
        {
            TORRALIN.setDiagLight((byte)comboBoxDiagLight.SelectedIndex, (byte)comboBoxDiagLightColor.SelectedIndex);
        }
        private void buttonDiagLight_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonDiagLight);
        }
        private void buttonDiagLight_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonDiagLight);
        }
        private void buttonDiagLight_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonDiagLight);
        }
        #endregion
		private void checkBoxtestFixture_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking leaves the selection as it is. One monitor name picks entry 3, which
			// needs at least four items. Every other name picks entry 0.
			if ( checkBoxtestFixture.Checked) {
				if (CMonitor.Name == "UXTM") {
					SystemConfigurationComBox.SelectedIndex = 3;
				}
				else {
					SystemConfigurationComBox.SelectedIndex = 0;
				}
			}
			
		}
		
		private void buttonLoadReport_Click(object sender, EventArgs e)
		{
			openFileDialogReport.Filter="PDF Files (*.pdf)|*.pdf";
			if (openFileDialogReport.ShowDialog() == DialogResult.OK) {
				populatePdfReport(openFileDialogReport.FileName);
            }
			
		}
		private void buttonCreateReport_Click(object sender, EventArgs e)
		{
            // Resistance and baseline are requested before the save dialog, and the report then
            // reads TORRALIN.resistance.
            TORRALIN.GetResistance();
            TORRALIN.getBaseline();
            getReportCurrentAlarms();
            // This only shows a message. The report is still created either way.
            if ((treeView1.Nodes.Count > 1) && (treeView1.Nodes[1].Text == "Battery ELSi Module"))  MessageBox.Show("To view and ELSi integrated report, please go to ELS Reports on the left menu.");
            if (saveFileDialogReport.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDialogReport.FileName;
                string path = Path.GetDirectoryName(fileName);
                // If the directory is not writable, nothing is written and no message is shown
                // here.
                if (Utility.IsDirectoryWritable(false, path))
                {
                    // A name containing ".pdf" anywhere, even mid-name, is kept unchanged.
                    if (!fileName.Contains(".pdf"))
                    {
                        fileName = fileName + ".pdf";
                    }

                     // The document must close before its stream, so the writer finishes the file.
                     // Closing reportStream first would cut the PDF short.
                     Document doc = createPdfReport(fileName);
                     doc.Close();
                     reportStream.Close();
                    try
                    {
                        // Opens the file in the default viewer. Any failure to start one is
                        // ignored, and the saved file stays.
                        System.Diagnostics.Process.Start(fileName);
                        
                    }
                    catch
                    {
                    }

                    
                }
                
                
            }		
		}
		
		/// <summary>
		/// Returns the text after the last ':' with its first character dropped, taken to be the
		/// space after "Label: ". Example: "Customer: North site" gives "North site". A value that
		/// itself holds a colon keeps only its last part. A line with no colon loses its first
		/// character.
		/// </summary>
		private String getStringAfterSemiColon(string s)
		{
		    char[] delimiterChars = { ':' };
		    string[] str = s.Split(delimiterChars);
		    string sy = str[str.Length - 1];
		    return sy.Length > 0 ? sy.Substring(1) : sy;
		}//get the text after the last colon, to input in report
		
		//called after choosing the file in buttonLoadReport_Click
		private void populatePdfReport(string fileName)
		{
            string str = string.Empty;
            // Fields are read back by line position. The indexes assume the line order written by
            // createPdfReport plus its page header, so adding or moving a paragraph there shifts
            // every field here.
            PdfReader reader = new PdfReader(fileName);
            for (int page = 1; page <= reader.NumberOfPages; page++)
            {
                iTextSharp.text.pdf.parser.ITextExtractionStrategy its = new iTextSharp.text.pdf.parser.LocationTextExtractionStrategy();
                string s = iTextSharp.text.pdf.parser.PdfTextExtractor.GetTextFromPage(reader, page, its);
                s = Encoding.UTF8.GetString(Encoding.Convert(Encoding.Default, Encoding.UTF8, Encoding.Default.GetBytes(s)));
                str = str + s;
            }
            reader.Close();
            
            char[] delimiterChars = { '\n' };
            String[] strArray = str.Split(delimiterChars);
            // Fewer than 31 lines means index 30 does not exist, so every box is left untouched.
            if (strArray.Length < 31) return;
            textBoxReportCustomer.Text= getStringAfterSemiColon(strArray[3]);
			textBoxReportLocation.Text= getStringAfterSemiColon(strArray[4]);
			textBoxReportBattery.Text= getStringAfterSemiColon(strArray[5]);
			textBoxReportString.Text= getStringAfterSemiColon(strArray[6]);
			textBoxReportOwnerCompanyName.Text= getStringAfterSemiColon(strArray[9]);
			textBoxReportSiteContact.Text= getStringAfterSemiColon(strArray[10]);
			textBoxReportOwnerAddress.Text= getStringAfterSemiColon(strArray[11]);
			textBoxReportOwnerPhone.Text= getStringAfterSemiColon(strArray[12]);
			textBoxReportOwnerEmail.Text= getStringAfterSemiColon(strArray[13]);
			textBoxReportTechnicianName.Text= getStringAfterSemiColon(strArray[16]);
			textBoxReportAgentCompanyName.Text= getStringAfterSemiColon(strArray[17]);
			textBoxReportRef.Text= getStringAfterSemiColon(strArray[18]);
			textBoxReportSiteID.Text= getStringAfterSemiColon(strArray[19]);
			textBoxReportEquipmentTag.Text= getStringAfterSemiColon(strArray[20]);
			textBoxReportAgentAddress.Text= getStringAfterSemiColon(strArray[21]);
			textBoxReportAgentPhone.Text= getStringAfterSemiColon(strArray[22]);
			textBoxReportAgentEmail.Text= getStringAfterSemiColon(strArray[23]);
			textBoxReportManufacture.Text= getStringAfterSemiColon(strArray[26]);
			textBoxReportModel.Text= getStringAfterSemiColon(strArray[27]);
			textBoxReportInstallDate.Text= getStringAfterSemiColon(strArray[28]);
			textBoxReportCapacity.Text= getStringAfterSemiColon(strArray[29]);
			textBoxReportAverageCellR.Text= getStringAfterSemiColon(strArray[30]);
			
		}

        private void createLogo(Document doc)
        {
            iTextSharp.text.Image gif = iTextSharp.text.Image.GetInstance(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CalnorixStandard.jpg"));
            doc.Add(gif);
        }

        private void addRegularParagraph(Document doc, string s)
        {
            doc.Add(new Paragraph(s, timesRegular));
        }

        // The iTextSharp port's doc.Close() leaves the file open, so the caller closes it.
        public FileStream reportStream;

        private Document createPdfReport(string fileName)
        {
            iTextSharp.text.Font f = new iTextSharp.text.Font(MainSMBRCForm.bfTimes, 24, 1, BaseColor.Black);

            // The stream is kept in reportStream so the caller can close it after doc.Close.
            // Create overwrites an existing file. FileShare.None makes this fail while another
            // program holds the file open.
            FileStream fs = reportStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
            // Margins are left 50, right 10, top 100, bottom 50 points on A4.
            Document doc = new Document(PageSize.A4, 50, 10, 100, 50);
            PdfWriter writer = PdfWriter.GetInstance(doc, fs);
            HeaderFooter head = new HeaderFooter();
            // The page event is attached before Open so the first page gets it as well.
            writer.PageEvent = head;
            doc.Open();
            Paragraph paragraph;

            DateTime dt = DateTime.Now;
            doc.Add(new Paragraph("General", times));
            addRegularParagraph(doc, "Customer: " + textBoxReportCustomer.Text);
            addRegularParagraph(doc, "Location: " + textBoxReportLocation.Text);
            addRegularParagraph(doc, "Battery: " + textBoxReportBattery.Text);
            addRegularParagraph(doc, "String: " + textBoxReportString.Text);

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
            addRegularParagraph(doc, "Install Date: " + textBoxReportInstallDate.Text);
            addRegularParagraph(doc, "Capacity: " + textBoxReportCapacity.Text);
            addRegularParagraph(doc, "Average Cell R: " + textBoxReportAverageCellR.Text);
            doc.Add(new Paragraph("        "));
            doc.Add(new Paragraph("Monitor Information", times));


            addRegularParagraph(doc, "Serial Number: " + TORRALIN.systemNumber.SerialNumber);
            addRegularParagraph(doc, "Model Number: " + TORRALIN.systemNumber.ModelNumber);
            addRegularParagraph(doc, "Software Version: " + string.Format("{0}", Application.ProductVersion));
            addRegularParagraph(doc, "Firmware Version: " + TORRALIN.systemNumber.ApplicationVersion);
            addRegularParagraph(doc, "Bootloader Version: " + TORRALIN.systemNumber.BootloaderVersion);
            // The modulo keeps the index inside the list. A systemNumber equal to the item count
            // wraps to entry 0.
            addRegularParagraph(doc, "System Configuration: " + SystemConfigurationComBox.Items[TORRALIN.configuration.systemNumber % SystemConfigurationComBox.Items.Count].ToString());

            //---------------------------page2
            doc.Add(new Paragraph("        "));
            // These blank paragraphs are spacing only, not a page break. Where the table lands
            // depends on how long page 1 runs.
            doc.Add(new Paragraph("        "));
            doc.Add(new Paragraph("        "));
            doc.Add(new Paragraph("        "));
            doc.Add(new Paragraph("        "));
            doc.Add(new Paragraph("        "));

            // Five columns with relative widths 95:65:85:200:40. Every row must add exactly five
            // cells, or later cells shift into the wrong columns.
            PdfPTable table = new PdfPTable(new float[] { 95f, 65f, 85f, 200f, 40f });

            PdfPCell cell = new PdfPCell(new Phrase("UXIM/UXIMe/UXTM Startup Acceptance Report, Page 2 of 2"));
            cell.Colspan = 5;
            cell.Border = PdfPCell.TOP_BORDER | PdfPCell.LEFT_BORDER;
            cell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
            cell.VerticalAlignment = 1;
            cell.BackgroundColor = BaseColor.LightGray;
            table.AddCell(cell);

            // The same cell object is reused with Colspan reset to 1. Every header and "N/A" cell
            // added through it keeps its top/left border, centring and gray background.
            cell.Colspan = 1;
            cell.Phrase = new Phrase("Parameter");
            table.AddCell(cell);
            cell.Phrase = new Phrase("Actual\nMeasured\nValue");
            table.AddCell(cell);
            cell.Phrase = new Phrase("UXIM/UXIMe\n/UXTM\nMeasured\nValue");
            table.AddCell(cell);
            cell.Phrase = new Phrase("Tolerance");
            table.AddCell(cell);
            cell.Phrase = new Phrase("Pass/\nFail");
            table.AddCell(cell);

            table.AddCell(new Phrase("Cell Voltage 1"));
            table.AddCell(new Phrase(""));
            table.AddCell(new Phrase("" + TORRALIN.realtimeData.GetCellVoltage(0) + " V"));

            // The nested three-column table fills the single Tolerance cell of this row.
            PdfPTable tableInner = new PdfPTable(new float[] { 70f, 45f, 85f });
            PdfPCell cell2 = new PdfPCell();
            cell2.Border = PdfPCell.TOP_BORDER | PdfPCell.LEFT_BORDER;
            cell2.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
            cell2.VerticalAlignment = 1;
            cell2.Phrase = new Phrase("1V range\n2V range\n4V range\n6V range\n8V range\n12V range\n16V range");
            tableInner.AddCell(cell2);
            cell2.Phrase = new Phrase("0–4V\n0–4V\n0–6V\n0–9V\n0–12V\n0–18V\n0–24V");
            tableInner.AddCell(cell2);
            cell2.Phrase = new Phrase("0.1% ±1mV\n0.1% ±2mV\n0.1% ±4mV\n0.1% ±6mV\n0.1% ±8mV\n0.1% ±12mV\n0.1% ±16mV");
            tableInner.AddCell(cell2);
            table.AddCell(tableInner);
            table.AddCell(new Phrase(""));

            table.AddCell(new Phrase("Overall Voltage"));
            table.AddCell(new Phrase(""));
            table.AddCell(new Phrase("" + TORRALIN.realtimeData.GetOv(0) + " V"));
            table.AddCell(new Phrase("0.5% ±100mv"));
            table.AddCell(new Phrase(""));

            table.AddCell(new Phrase("Ambient Temperature"));
            table.AddCell(new Phrase(""));
            // Label Enabled states decide how many ambient readings are listed. The second is
            // shown only alongside the first.
            if (labelAmbient2.Enabled)
                table.AddCell(new Phrase(LabelAmbient1Value.Text + ", " + LabelAmbient2Value.Text));
            else if (labelAmbient1.Enabled)
                table.AddCell(new Phrase(LabelAmbient1Value.Text));
            else
                table.AddCell(new Phrase(""));
            table.AddCell(new Phrase("±0.5°F"));
            table.AddCell(new Phrase(""));

            table.AddCell(new Phrase("Cell Temperature 1"));
            cell.Phrase = new Phrase("N/A");
            table.AddCell(cell);
            // The reading is in degrees C. The F form maps 25 to 77.0.
            if (TORRALIN.configuration.bTemperatureUnitF)
                table.AddCell(new Phrase((TORRALIN.realtimeData.GetCellTemperature(0) * 9 / 5 + 32).ToString(".0") + " F"));
            else
                table.AddCell(new Phrase((TORRALIN.realtimeData.GetCellTemperature(0)).ToString(".0") + " C"));
            cell.Phrase = new Phrase("N/A");
            table.AddCell(cell);
            cell.Phrase = new Phrase("N/A");
            table.AddCell(cell);

            table.AddCell(new Phrase("Float Current"));
            cell.Phrase = new Phrase("N/A");
            table.AddCell(cell);
            table.AddCell(new Phrase("" + TORRALIN.realtimeData.PowerCurrent + " mAmps"));
            cell.Phrase = new Phrase("N/A");
            table.AddCell(cell);
            cell.Phrase = new Phrase("N/A");
            table.AddCell(cell);

            table.AddCell(new Phrase("Ripple Current"));
            cell.Phrase = new Phrase("N/A");
            table.AddCell(cell);
            table.AddCell(new Phrase("" + TORRALIN.realtimeData.GetRippleCurrent(0) + " Amps"));
            cell.Phrase = new Phrase("N/A");
            table.AddCell(cell);
            cell.Phrase = new Phrase("N/A");
            table.AddCell(cell);

            table.AddCell(new Phrase("String Current"));
            cell.Phrase = new Phrase("N/A");
            table.AddCell(cell);
            table.AddCell(new Phrase("" + TORRALIN.realtimeData.GetStringCurrent(0) + " Amps"));
            cell.Phrase = new Phrase("N/A");
            table.AddCell(cell);
            cell.Phrase = new Phrase("N/A");
            table.AddCell(cell);

            // Both averages come from the live R reading, not from whichever graph was drawn last.
            // The last intercell entry of each string is no link and stays 0, which the average
            // leaves out, as the Intercell tab does.
            double[] internalR = new double[TORRALIN.configuration.TotalCell];
            double[] intercellR = new double[TORRALIN.configuration.TotalCell];
            for (int i = 0; i < internalR.Length; i++)
            {
                internalR[i] = TORRALIN.resistance.GetInternal(i);
                // TotalStringCell must be nonzero here. Example: with 24 cells per string, indexes
                // 23 and 47 close a string and stay 0.
                if ((i + 1) % TORRALIN.configuration.TotalStringCell != 0)
                    intercellR[i] = TORRALIN.resistance.GetIntercell(i);
            }
            table.AddCell(new Phrase("Average Internal Resistance"));
            cell.Phrase = new Phrase("N/A");
            table.AddCell(cell);
            // The float cast shortens the number of digits printed.
            table.AddCell(new Phrase("" + (float)getCalnorixAverageReading(TORRALIN.configuration.TotalCell, internalR) + " uOhms"));
            cell.Phrase = new Phrase("N/A");
            table.AddCell(cell);
            cell.Phrase = new Phrase("N/A");
            table.AddCell(cell);

            table.AddCell(new Phrase("Average Intercell Resistance"));
            cell.Phrase = new Phrase("N/A");
            table.AddCell(cell);
            table.AddCell(new Phrase("" + (float)getCalnorixAverageReading(TORRALIN.configuration.TotalCell, intercellR) + " uOhms"));
            cell.Phrase = new Phrase("N/A");
            table.AddCell(cell);
            cell.Phrase = new Phrase("N/A");
            table.AddCell(cell);
            doc.Add(table);
            doc.Add(new Paragraph("        "));
            doc.Add(new Paragraph("        "));
            // Two blank signature lines, each with a date.
            addRegularParagraph(doc, "                                                ______________________________________   Date: ___________");

            doc.Add(new Paragraph("        "));
            doc.Add(new Paragraph("        "));
            addRegularParagraph(doc, "                                                ______________________________________   Date: ___________");
            return doc;

        }

        /// <summary>
        /// Fills the report boxes from the twenty arguments in page order, then builds the PDF.
        /// Capacity and Average Cell R are not set, so they keep whatever text the boxes already
        /// hold.
        /// </summary>
        public Document CreatePdfReportELS(string fileName, string p1, string p2, string p3, string p4, string p5, string p6, string p7, string p8, string p9, string p10, string p11, string p12, string p13, string p14, string p15, string p16, string p17, string p18, string p19, string p20)
        {
            textBoxReportCustomer.Text = p1;
            textBoxReportLocation.Text = p2;
            textBoxReportBattery.Text = p3;
            textBoxReportString.Text = p4;
            textBoxReportOwnerCompanyName.Text = p5;
            textBoxReportSiteContact.Text = p6;
            textBoxReportOwnerAddress.Text = p7;
            textBoxReportOwnerPhone.Text = p8;
            textBoxReportOwnerEmail.Text = p9;
            textBoxReportTechnicianName.Text = p10;
            textBoxReportAgentCompanyName.Text = p11;
            textBoxReportRef.Text = p12;
            textBoxReportSiteID.Text = p13;
            textBoxReportEquipmentTag.Text = p14;
            textBoxReportAgentAddress.Text = p15;
            textBoxReportAgentPhone.Text = p16;
            textBoxReportAgentEmail.Text = p17;
            textBoxReportManufacture.Text = p18;
            textBoxReportModel.Text = p19;
            textBoxReportInstallDate.Text = p20;
           

            //create doc
            Document doc = createPdfReport(fileName);
            // The document is still open. The caller must Close it and then close reportStream.
            return doc;
        }
        
	}
}
