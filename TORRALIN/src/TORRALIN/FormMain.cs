/*
 * Builds the running header and footer of PDF reports and starts the application. HeaderFooter
 * draws a logo, a title and a print timestamp on each page, plus a "Page N of" footer whose total
 * is written once the document closes. The title is chosen from static fields on MainSMBRCForm and
 * from CMonitor.Name. Program runs the main form. Utility tests whether a folder is writable and
 * creates the configurator folder under the user's documents.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Data;
using IPAddressControlLib;
using ZedGraph;
using System.Linq;
using StringSummary;
using intertierAlarmThreshold;
using AlarnThreshold;
using DataTable = System.Data.DataTable;
using System.Management;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Linq.Expressions;
using static TORRALIN.MainSMBRCForm;

namespace TORRALIN
{
    /// <summary>
    /// iTextSharp calls OnOpenDocument once, OnEndPage after each page and OnCloseDocument at the
    /// end. The later two use fields that only OnOpenDocument sets.
    /// </summary>
    public class HeaderFooter : PdfPageEventHelper
    {
        /// <summary>
        /// cb, bf and the templates are assigned only in OnOpenDocument. If font creation fails
        /// there, they stay null when OnEndPage uses them.
        /// </summary>
        PdfContentByte cb;
        BaseFont bf = null;
        /// <summary>
        /// footerTemplate is stamped blank on every page and filled with the page total at close,
        /// which updates every page that shows it.
        /// </summary>
        PdfTemplate headerTemplate, footerTemplate;
        /// <summary>
        /// Reset at open so that every page of one document shows the same timestamp.
        /// </summary>
        DateTime PrintTime = DateTime.Now;
        private string _header;
        /// <summary>
        /// Loaded when the helper is constructed, from the application's base folder rather than
        /// the working directory.
        /// </summary>
        iTextSharp.text.Image calnorixLogo = iTextSharp.text.Image.GetInstance(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CalnorixStandard.jpg"));

        
        public string Header
        {
            get { return _header; }
            set { _header = value; }
        }

        /// <summary>
        /// A DocumentException or IOException is swallowed here, which leaves bf, cb and the
        /// templates unset.
        /// </summary>
        public override void OnOpenDocument(PdfWriter writer, iTextSharp.text.Document document)
        {
            try
            {
                PrintTime = DateTime.Now;

                // Uses built-in Helvetica with the CP1252 encoding, not embedded, for the
                // page-number text.
                bf = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);
                cb = writer.DirectContent;
                // Template sizes are in PDF points.
                headerTemplate = cb.CreateTemplate(100, 100);
                footerTemplate = cb.CreateTemplate(50, 50);

            }
            catch (DocumentException)
            {
            }
            catch (IOException)
            {
            }
        }

        public override void OnEndPage(PdfWriter writer, iTextSharp.text.Document document)
        {
            base.OnEndPage(writer, document);

            // Fonts are rebuilt on every page call: 12-point text for the timestamp and 16-point
            // bold for most titles.
            iTextSharp.text.Font baseFont = new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 12, iTextSharp.text.Font.NORMAL, BaseColor.Black);
            iTextSharp.text.Font h1Font = new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 16, iTextSharp.text.Font.BOLD, BaseColor.Black);
            Phrase p1Header = new Phrase();
            // Title priority runs from the ELS title, to UXTM or UXIM, to ReportTitle in 10-point
            // bold, to UXIM_E, to a generic title. For example, a UXIM_E monitor with ReportTitle
            // set gets ReportTitle, because that field is tested first.
            Phrase p2Header = new Phrase();


            // work out the title string depending on what's been defined at power-up
            if (MainSMBRCForm._ELSReportTitle != "")
                p1Header = new Phrase(MainSMBRCForm._ELSReportTitle, h1Font);
            else if (CMonitor.Name == "UXTM")
                p1Header = new Phrase("UXTM Report ", h1Font);
            else if (CMonitor.Name == "UXIM")
                p1Header = new Phrase("UXIM Report ", h1Font);
            else if (MainSMBRCForm.ReportTitle != "")
                p1Header = new Phrase(MainSMBRCForm.ReportTitle, new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.BOLD, BaseColor.Black));
            else if (CMonitor.Name == "UXIM_E")
                p1Header = new Phrase("UXIMe Report ", h1Font);
            else
                p1Header = new Phrase("Battery Monitor Report", h1Font);

            // Month/day/year with a 24-hour clock, taken from the time captured at open.
            p2Header = new Phrase(PrintTime.ToString("MM/dd/yyyy HH:mm:ss"), baseFont);
            // Three columns: logo, title and timestamp.
            PdfPTable table = new PdfPTable(3);
            PdfPCell leftCell2 = new PdfPCell();
            PdfPCell centreCell1 = new PdfPCell(p1Header);
            PdfPCell rightCell3 = new PdfPCell(p2Header);
            // The total is unknown while pages are written, so the text ends at "of " and the
            // number comes from footerTemplate.
            string text = "Page " + writer.PageNumber + " of ";
            leftCell2.Image = calnorixLogo;

            //Add paging to footer
            cb.BeginText();
            cb.SetFontAndSize(bf, 8);
            // Text starts 90 points in from the right edge and 20 points above the bottom.
            cb.SetTextMatrix(document.PageSize.GetRight(90), document.PageSize.GetBottom(20));
            cb.ShowText(text);
            cb.EndText();
            // Measuring the 8-point text width puts the template right after "of "; on page 3 it
            // follows "Page 3 of ".
            float len = bf.GetWidthPoint(text, 8);
            cb.AddTemplate(footerTemplate, document.PageSize.GetRight(90) + len, document.PageSize.GetBottom(20));

            // The logo is centred, and the title and timestamp are right-aligned. The vertical
            // value 5 is iTextSharp's middle alignment.
            leftCell2.HorizontalAlignment = 1;
            centreCell1.HorizontalAlignment = 2;           ///0=Left, 1=Centre, 2=Right
            rightCell3.HorizontalAlignment = 2;
            centreCell1.VerticalAlignment = 5;
            rightCell3.VerticalAlignment = 5;

            leftCell2.Border = PdfPCell.NO_BORDER;
            centreCell1.Border = PdfPCell.NO_BORDER;
            rightCell3.Border = PdfPCell.NO_BORDER;

            table.AddCell(leftCell2);
            table.AddCell(centreCell1);
            table.AddCell(rightCell3);
            // The absolute width is needed because WriteSelectedRows places the table at a fixed
            // position. Subtracting 80 leaves 40-point margins, matching the x of 40.
            table.TotalWidth = document.PageSize.Width-80;
            table.WidthPercentage = 70;

            // Rows 0 to -1 write all rows, with the table's top edge 30 points below the top of
            // the page.
            table.WriteSelectedRows(0, -1, 40, document.PageSize.Height - 30, writer.DirectContent);

            //3) add a line separation the header from the rest of page
            cb.MoveTo(40, document.PageSize.Height - 90);
            // The header rule sits 90 points below the top, between the 40-point margins.
            cb.LineTo(document.PageSize.Width - 40, document.PageSize.Height - 90);
            cb.Stroke();

            // Move the pointer and draw line to separate footer section from rest of page.
            cb.MoveTo(40, document.PageSize.GetBottom(40));
            // The footer rule sits 40 points above the bottom, above the page number at 20.
            cb.LineTo(document.PageSize.Width - 40, document.PageSize.GetBottom(40));
            cb.Stroke();
        }

        /// <summary>
        /// At close, the writer's page number is one past the last page, so PageNumber - 1 is the
        /// total. That value fills the templates already placed on every page.
        /// </summary>
        public override void OnCloseDocument(PdfWriter writer, iTextSharp.text.Document document)
        {
            base.OnCloseDocument(writer, document);

            headerTemplate.BeginText();
            headerTemplate.SetFontAndSize(bf, 8);
            headerTemplate.SetTextMatrix(0, 0);
            headerTemplate.ShowText((writer.PageNumber - 1).ToString());
            headerTemplate.EndText();

            footerTemplate.BeginText();
            footerTemplate.SetFontAndSize(bf, 8);
            footerTemplate.SetTextMatrix(0, 0);
            footerTemplate.ShowText((writer.PageNumber - 1).ToString());
            footerTemplate.EndText();
        }

    }

    public partial class MainSMBRCForm : Form
    {
        /// <summary>
        /// Static capability flags shared across the application; each starts false.
        /// </summary>
        public static bool Capability_ELS2 = false;
        public static bool Capability_ResistanceTestScheduling = false;
        public static bool Capability_IndividualThresholds_HighResistance = false;
        public static bool Capability_FirmwareUpdate_New = false;
        public static bool Capability_FirmwareUpdate_ELS2 = false;
        public static bool Capability_MLC = false;
        public static bool Capability_MaintenanceModeAutoRevert = false;//force maintenance mode when device restart
        public static bool Capability_MaintenanceModeSwitching = false;

        /// <summary>
        /// Data is an array reference, so copies of this struct share the same bytes.
        /// </summary>
        public struct SLineData
        {
            public byte DataLength;
            public uint Address;
            public byte DataType;
            public byte[] Data;
        }

        private delegate void uiUpdateDelegate();

        /// <summary>
        /// Read by HeaderFooter.OnEndPage, where an empty string means no custom title and passes
        /// to the next choice.
        /// </summary>
        public static string _ELSReportTitle = "";
        /// <summary>
        /// Standard Times fonts created once, when the type is first used.
        /// </summary>
        internal static BaseFont bfTimes = BaseFont.CreateFont("Times-Bold", BaseFont.CP1252, false);
        internal static BaseFont bfTimesRegular = BaseFont.CreateFont("Times-Roman", BaseFont.CP1252, false);


        public static string ReportTitle = "";

    }//MainSMBRCForm Class

    /// <summary>
    /// The main class, created first when the application starts.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles and text rendering must be set before any form exists; Run blocks
            // until the main form closes.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainSMBRCForm());
        }
    }

    public static class Utility
    {
        /// <summary>
        /// Built from the user's Personal (Documents) folder with a backslash separator.
        /// </summary>
        public static string configuratorFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Alber\UXTM_UXIM_UXIMe_Configurator";
        /// <summary>
        /// This is a helper method that will determine if the given directoy is writable.
        /// </summary>
        /// <param name="currentFolder">Pass a boolean indicating if this is the current folder for the application.</param>
        /// <param name="appPath">Pass the string value for the directory being checked.</param>
        /// <returns>True or false depending if the directory is writable or not.</returns>
        public static bool IsDirectoryWritable(bool currentFolder, string appPath)
        {
                // When currentFolder is true, the passed appPath is ignored and the executable's
                // folder is tested instead.
                if (currentFolder)// if the current directory, retrieve the physical directory
                {
                    appPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
                }

                // Writability is proven by appending a file and deleting it. Only
                // UnauthorizedAccessException is caught, so other IO errors reach the caller.
                try
                {
                    // attempt to write a small text file to the directory
                    string filename = System.IO.Path.Combine(appPath, "__TESTFILE__.txt");
                    System.IO.TextWriter Tex = new System.IO.StreamWriter(filename, true);
                    Tex.WriteLine(filename);
                    Tex.Close();
                    System.IO.File.Delete(filename);
                    return true;
                }
                catch (UnauthorizedAccessException)
                {
                    MessageBox.Show("Cannot save file to '" + appPath + "'" + Environment.NewLine
                        + Environment.NewLine + "Check file and folder permissions and try again.", "File Save Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

        }
        /// <summary>
        /// CreateDirectory does nothing if the folder exists, and throws rather than returning on
        /// failure, so Exists mainly confirms the result.
        /// </summary>
        public static bool isConfiguratorDirectoryExit() {

            System.IO.Directory.CreateDirectory(configuratorFilePath);
            return System.IO.Directory.Exists(configuratorFilePath);
        }

    }

}//Namespace TORRALIN
