/*
 * Serves as the main form's handlers for exporting per-cell voltage, resistance and baseline
 * resistance to text files, testing a fiber-optic serial port, setting correlation factors,
 * running the splash screen and saving history readings. Each export handler runs the same path:
 * it checks that the matching data has been loaded, asks for a file name, checks that the folder
 * is writable, adds an extension, calls a save routine and then opens the file in Excel. The
 * correlation handlers divide an actual value by a measured one, multiply by 1000 and send the
 * result as an unsigned integer. populateCorrelation reads those scaled values back and divides by
 * 1000 for display. The splash screen methods share the splashScreenRunning flag, so a stop only
 * acts after a start.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;


namespace TORRALIN
{
    public partial class MainSMBRCForm : Form
    {
        /// <summary>
        /// Copies both the enable and the latch setting, so the positive ground-fault alarm ends up
        /// with the same pair as the negative one whenever the negative enable changes.
        /// </summary>
        private void atMinorNegativeGroundFault_alarmEnableChanged(object sender, EventArgs e)
        {
            atMinorPositiveGroundFault.alarmEnable = atMinorNegativeGroundFault.alarmEnable;
            atMinorPositiveGroundFault.alarmLatch = atMinorNegativeGroundFault.alarmLatch;
        }

        /// <summary>
        /// Only the latch is copied here; the enable setting is left alone.
        /// </summary>
        private void atMinorNegativeGroundFault_alarmLatchChanged(object sender, EventArgs e)
        {
            atMinorPositiveGroundFault.alarmLatch = atMinorNegativeGroundFault.alarmLatch;
        }

        private void toolStripMenuItemCellVoltageExport_Click(object sender, EventArgs e)
        {
            // _loadCellReading gates the export, so readings that were never loaded are not
            // written as a file of default values.
            if (_loadCellReading)
            {
                SaveFileDialog sfdSaveAs = new SaveFileDialog();
                // The non-short-circuit & evaluates both sides, but only the result counts: a
                // cancelled dialog or an empty name skips the export.
                if ((sfdSaveAs.ShowDialog() == DialogResult.OK) & (sfdSaveAs.FileName != ""))
                {
                    string path = Path.GetDirectoryName(sfdSaveAs.FileName);
                    // When this returns false, nothing is written and Excel is not started.
                    bool exist = Utility.IsDirectoryWritable(false, path);
                    if (exist)
                    {
                        // The check looks for ".txt" anywhere in the name, so "cells" becomes
                        // "cells.txt" but "cells.txt.old" keeps its name.
                        if (!sfdSaveAs.FileName.Contains(".txt"))
                            sfdSaveAs.FileName = sfdSaveAs.FileName + ".txt";
                        try
                        {
                            saveCellVoltage2File(sfdSaveAs.FileName);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            // Returning here keeps Excel from being started on a file that failed
                            // to write.
                            return;
                        }
                        startExcelFile(sfdSaveAs.FileName);
                    }
                }
            }
            else
            {
                displayComInformation("Export Cell Voltage", "There is no cell voltage data to export." + "\r\n" + "Click tab <Voltage> to load cell values.");
            }
        }
        /// <summary>
        /// Quotes the path so that a name containing spaces reaches Excel as a single argument. The
        /// process is started by executable name alone, so excel.exe has to be found through the
        /// system's normal program lookup.
        /// </summary>
        private void startExcelFile(string fileName)
        {
            Process xlProcess = new Process();
            xlProcess.StartInfo.FileName = "excel.exe";
            xlProcess.StartInfo.Arguments = "\"" + fileName + "\"";
            xlProcess.Start();
        }

        /// <summary>
        /// Writes a one-line header followed by one voltage per cell, overwriting any existing
        /// file. Any exception is passed on to the caller, which shows it and opens no file.
        /// </summary>
        private void saveCellVoltage2File(string fileName)
        {
            try
            {
                string strLine;
                // Opening with append set to false overwrites an existing file. ASCII encoding is
                // safe for this content because every line is a number or a fixed header.
                StreamWriter sw = new StreamWriter(fileName, false, System.Text.Encoding.ASCII);

                //write column header
                strLine = "Cell Voltage (v)";
                sw.WriteLine(strLine);

                // Writes one voltage line for each cell index from 0 to TotalCell - 1. The file
                // has TotalCell + 1 lines, and only the header when TotalCell is 0.
                for (int i = 0; i < TORRALIN.configuration.TotalCell; i++)
                {
                    // ToString uses the current culture, so the decimal separator in the file
                    // follows the machine's regional settings.
                    strLine = TORRALIN.realtimeData.GetCellVoltage(i).ToString();
                    sw.WriteLine(strLine);
                }
                // Close flushes the buffered lines to disk. The empty finally adds no cleanup, so
                // any exception from the writes goes straight to the caller.
                sw.Close();
            }
            finally
            { }
        }

        private void toolStripMenuItemRExport_Click(object sender, EventArgs e)
        {
            // The same export path as the cell voltage handler, gated on _loadInternalResistance
            // and writing resistance columns instead of voltages.
            if (_loadInternalResistance)
            {
                SaveFileDialog sfdSaveAs = new SaveFileDialog();
                if ((sfdSaveAs.ShowDialog() == DialogResult.OK) & (sfdSaveAs.FileName != ""))
                {
                    string path = Path.GetDirectoryName(sfdSaveAs.FileName);
                    bool exist = Utility.IsDirectoryWritable(false, path);
                    if (exist)
                    {
                        if (!sfdSaveAs.FileName.Contains(".txt"))
                            sfdSaveAs.FileName = sfdSaveAs.FileName + ".txt";
                        try
                        {
                            saveCellResistance2File(sfdSaveAs.FileName);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            return;
                        }
                        startExcelFile(sfdSaveAs.FileName);
                    }
                }
            }
            else
            {
                displayComInformation("Export Resistance", "There is no resistance data to export." + "\r\n" + "Click tab <Internal R> to load resistance values.");
            }

        }

        /// <summary>
        /// Writes a tab-separated header and one line per cell, holding two columns: the internal
        /// value and the intercell or intertier value.
        /// </summary>
        private void saveCellResistance2File(string fileName)
        {
            try
            {
                string strLine;
                StreamWriter sw = new StreamWriter(fileName, false, System.Text.Encoding.ASCII);

                //write column header
                strLine = "Internal (uohms)\tIntercell/Intertier (uohms)";
                sw.WriteLine(strLine);

                for (int i = 0; i < TORRALIN.configuration.TotalCell; i++)
                {
                    // For example, an internal value of 1500 and an intercell value of 80 for a
                    // cell give the line "1500\t80".
                    strLine = TORRALIN.resistance.GetInternal(i).ToString() + "\t" +
                    TORRALIN.resistance.GetIntercell(i).ToString();
                    sw.WriteLine(strLine);
                }
                sw.Close();
            }
            finally
            { }
        }

        private void baselineResistanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gated on _loadBaselineData; otherwise it follows the same dialog, folder, extension
            // and Excel steps as the other exports.
            if (_loadBaselineData)
            {
                SaveFileDialog sfdSaveAs = new SaveFileDialog();
                if ((sfdSaveAs.ShowDialog() == DialogResult.OK) & (sfdSaveAs.FileName != ""))
                {
                    string path = Path.GetDirectoryName(sfdSaveAs.FileName);
                    bool exist = Utility.IsDirectoryWritable(false, path);
                    if (exist)
                    {
                        if (!sfdSaveAs.FileName.Contains(".txt"))
                            sfdSaveAs.FileName = sfdSaveAs.FileName + ".txt";
                        try
                        {
                            saveBaselineResistance2File(sfdSaveAs.FileName);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            return;
                        }
                        startExcelFile(sfdSaveAs.FileName);
                    }
                }
            }
            else
            {
                displayComInformation("Export Baseline Resistance", "There is no baseline resistance data to export." + "\r\n" + "Click tab <Baseline Resistance> to load baseline resistance values.");
            }
        }

        /// <summary>
        /// Uses the same two-column, tab-separated layout as saveCellResistance2File, but reads
        /// from TORRALIN.Baseline instead of the current resistance.
        /// </summary>
        private void saveBaselineResistance2File(string fileName)
        {
            try
            {
                string strLine;
                StreamWriter sw = new StreamWriter(fileName, false, System.Text.Encoding.ASCII);

                //write column header
                strLine = "Baseline Internal (uohms)\tBaseline Intercell/Intertier (uohms)";
                sw.WriteLine(strLine);

                for (int i = 0; i < TORRALIN.configuration.TotalCell; i++)
                {
                    strLine = TORRALIN.Baseline.GetInternal(i).ToString() + "\t" +
                    TORRALIN.Baseline.GetIntercell(i).ToString();
                    sw.WriteLine(strLine);
                }
                sw.Close();
            }
            finally
            { }
        }

        private void buttonFiberOpticTest_Click(object sender, EventArgs e)
        {
            CFiberOpticPort port = new CFiberOpticPort();
            // The result label changes only when the port opens. The port is closed after a single
            // getOperationState query, so each click opens a new connection.
            if (port.openPort((String)comboBoxFiberOpticSerialPort.SelectedItem))
            {
                if (port.getOperationState())
                    labelFiberOpticResult.Text = "Test result: successful";
                else
                    labelFiberOpticResult.Text = "Test result: Failed";
                port.closePort();
            }
            else
            {
                displayComErrorMessage("Error", "Cannot open serial port!");
            }
        }

        private void initFiberOpticTest()
        {
            // Lists the port names currently reported by the system, so ports plugged in later
            // appear only after this runs again.
            String[] Ports = SerialPort.GetPortNames();
            comboBoxFiberOpticSerialPort.Items.Clear();

            foreach (String port in Ports)
            {
                comboBoxFiberOpticSerialPort.Items.Add(port);
            }

            // Preselects the first port so the test button has a port to use. With no ports found,
            // the list and its selection stay empty.
            if (comboBoxFiberOpticSerialPort.Items.Count > 0)
                comboBoxFiberOpticSerialPort.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns the average internal resistance over all cells with a nonzero reading, after
        /// first asking TORRALIN for correlation resistance values.
        /// </summary>
        private uint avgCorrelationInternalR()
        {
            UInt32 sumInternalR = 0;
            UInt32 sumInternalRData = 0;
            UInt32 data;
            //request resistance value for correlation
            TORRALIN.correlationGetResistance();

            //get actual resistance values
            for (int i = 0; i < TORRALIN.configuration.TotalCell; i++)
            {
                data = TORRALIN.resistance.GetInternal(i);
                // Zero readings count as missing and are left out of both the sum and the count.
                // For example, readings 100, 0 and 103 give 203 / 2 = 101, because integer
                // division truncates.
                if (data != 0)
                {
                    sumInternalR = sumInternalR + data;
                    sumInternalRData++;
                }
            }

            //calculate average
            if (sumInternalRData != 0)
                return sumInternalR / sumInternalRData;
            else
                return 0;
        }

        /// <summary>
        /// Fills the correlation tab from the stored settings. Factors are stored times 1000, so a
        /// stored 1250 is shown as 1.25.
        /// </summary>
        private void populateCorrelation()
        {
            if (comboBoxIntercellReference.Items.Count != 0)
            {
                byte tmp = TORRALIN.getIntercellReference();
                // An out-of-range reference index falls back to the first item. This covers a list
                // that initIntercellReference built shorter than the stored value.
                if (tmp < comboBoxIntercellReference.Items.Count)
                    comboBoxIntercellReference.SelectedIndex = tmp;
                else
                    comboBoxIntercellReference.SelectedIndex = 0;
            }

            labelDischargeFactor.Text = "Discharge Current Factor: " + ((double)TORRALIN.getDischargeFactor() / 1000.0).ToString();
            labelFloatFactor.Text = "Float Current Factor: " + ((double)TORRALIN.getFloatFactor() / 1000.0).ToString();
            labelRippleFactor.Text = "Ripple Current Factor: " + ((double)TORRALIN.getRippleFactor() / 1000.0).ToString();
            // This call sends a resistance request each time the tab is populated. Its average
            // becomes the measured value that buttonInternalRCorrelation_Click divides by.
            textBoxInternalRMeasured.Text = avgCorrelationInternalR().ToString();
            labelInternalRFactor.Text = "Internal Resistance Factor: " + ((double)TORRALIN.getInternalRFactor() / 1000.0).ToString();

        }

        private void buttonDischargeCorrelation_Click(object sender, EventArgs e)
        {
            double DischargeActualValue, DischargeMeasureValue;
            // Rejects text that does not parse and a measured value of zero, so the division below
            // never divides by zero.
            if (!double.TryParse(textBoxDischargeActual.Text, out DischargeActualValue) ||
                !double.TryParse(labelDischargeMeasuredValue.Text, out DischargeMeasureValue) ||
                DischargeMeasureValue == 0)
            {
                displayComErrorMessage("Error", "Invalid discharge current value!");
                return;
            }
            // For example, an actual 50 against a measured 40 gives 1.25, which is shown as
            // "1.250" and sent as 1250. The cast truncates any fraction left after multiplying by
            // 1000.
            double Factor = DischargeActualValue / DischargeMeasureValue;
            labelDischargeFactor.Text = "Discharge Current Factor: " + Factor.ToString("0.000");
            TORRALIN.setDischargeFactor2Monitor((UInt32)(Factor * 1000));
            System.Windows.Forms.MessageBox.Show("Discharge Current Correlation Factor is set to monitor.",
                                             "Discharge Current Correlation Factor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void buttonDischargeCorrelation_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonDischargeCorrelation);
        }
        private void buttonDischargeCorrelation_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonDischargeCorrelation);
        }
        private void buttonDischargeCorrelation_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonDischargeCorrelation);
        }

        private void buttonFloatCorrelation_Click(object sender, EventArgs e)
        {
            double FloatActualValue, FloatMeasureValue;
            // Uses the same validation as the discharge correlation: both values must parse, and
            // the measured value must be nonzero.
            if (!double.TryParse(textBoxFloatActual.Text, out FloatActualValue) ||
                !double.TryParse(labelFloatMeasuredValue.Text, out FloatMeasureValue) ||
                FloatMeasureValue == 0)
            {
                displayComErrorMessage("Error", "Invalid float current value!");
                return;
            }
            // For example, an actual 2 against a measured 1.6 gives 1.25, which is sent as 1250.
            double Factor = FloatActualValue / FloatMeasureValue;
            labelFloatFactor.Text = "Float Current Factor: " + Factor.ToString("0.000");
            TORRALIN.setFloatFactor2Monitor((UInt32)(Factor * 1000));
            System.Windows.Forms.MessageBox.Show("Float Current Correlation Factor is set to monitor.",
                                             "Float Current Correlation Factor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void buttonRippleCorrelation_Click(object sender, EventArgs e)
        {
            Double RippleActualValue = Convert.ToDouble(textBoxRippleActual.Text);
            if (RippleActualValue < 1)
                RippleActualValue = 1;
            Double RippleMeasureValue = Convert.ToDouble(labelRippleMeasuredValue.Text);
            // Both values are clamped to at least 1, which keeps the divisor from being zero. For
            // example, an actual 5 against a measured 0.5 becomes 5 / 1 = 5 and is sent as 5000.
            if (RippleMeasureValue < 1)
                RippleMeasureValue = 1;

            Double Factor = RippleActualValue / RippleMeasureValue;
            labelRippleFactor.Text = "Ripple Current Factor: " + Factor.ToString("0.000");
            TORRALIN.setRippleFactor2Monitor((UInt32)(Factor * 1000));
            System.Windows.Forms.MessageBox.Show("Ripple Current Correlation Factor is set to monitor.",
                                             "Ripple Current Correlation Factor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }

        private void buttonFloatCorrelation_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonFloatCorrelation);
        }

        private void buttonFloatCorrelation_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonFloatCorrelation);
        }
        private void buttonFloatCorrelation_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonFloatCorrelation);
        }

        private void buttonInternalRCorrelation_Click(object sender, EventArgs e)
        {
            // The measured value is the average that populateCorrelation placed in the text box.
            // It is 0 when no cell had a nonzero reading, and that case is refused below.
            double InternalRMeasureValue = Convert.ToDouble(textBoxInternalRMeasured.Text);
            if (InternalRMeasureValue == 0)
            {
                displayComErrorMessage("Error", "No measured internal resistance value!");
                return;
            }
            // The reference value comes from textBoxInternalRCRT. For example, 1100 against a
            // measured 1000 gives 1.1, which is sent as 1100.
            double Factor = Convert.ToDouble(textBoxInternalRCRT.Text) / InternalRMeasureValue;
            labelInternalRFactor.Text = "Internal Resistance Factor: " + Factor.ToString("0.000");
            TORRALIN.setInternalRFactor2Monitor((UInt32)(Factor * 1000));
            System.Windows.Forms.MessageBox.Show("Internal Resistance Correlation Factor is Set to Monitor.",
                                             "Internal Resistance Correlation Factor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void buttonInternalRCorrelation_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonInternalRCorrelation);
        }

        private void buttonInternalRCorrelation_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonInternalRCorrelation);
        }
        private void buttonInternalRCorrelation_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonInternalRCorrelation);
        }


        private void buttonIntercellReference_Click(object sender, EventArgs e)
        {
            // Sends the zero-based combo index. The first item is labelled "Intercell 1", so the
            // value sent is the label's number minus one.
            TORRALIN.setIntercellReference2Monitor((byte)comboBoxIntercellReference.SelectedIndex);
            System.Windows.Forms.MessageBox.Show("Intercell Reference Number is Set to Monitor.",
                                             "Intercell Reference Number", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void buttonIntercellReference_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonIntercellReference);
        }
        private void buttonIntercellReference_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonIntercellReference);
        }
        private void buttonIntercellReference_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonIntercellReference);
        }

        private void buttonRippleCorrelation_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonRippleCorrelation);
        }

        private void buttonRippleCorrelation_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonRippleCorrelation);
        }

        private void buttonRippleCorrelation_MouseDown(object sender, MouseEventArgs e)
        {
            setButtonMouseDownImage(buttonRippleCorrelation);
        }

        private void initIntercellReference()
        {
            comboBoxIntercellReference.Items.Clear();
            // Builds one item fewer than TotalStringCell. For example, 24 cells per string give
            // "Intercell 1" to "Intercell 23".
            for (int i = 1; i < TORRALIN.configuration.TotalStringCell; i++)
            {
                comboBoxIntercellReference.Items.Add("Intercell " + i.ToString());
            }
        }

        private void StartSplashScreen()
        {
            if (!splashScreenRunning)
            {
                Thread SplashThread;
                // Runs the splash screen on its own background thread, so the UI thread is not
                // blocked and the splash thread does not keep the process alive on exit.
                SplashThread = new Thread(new ThreadStart(SplashScreen.ShowSplashScreen));
                SplashThread.IsBackground = true;
                SplashThread.Start();
                // The flag is set after Start, so a second call does not start another splash
                // thread while this one is running.
                splashScreenRunning = true;
            }
        }

        private void StopSplashScreen()
        {
            if (splashScreenRunning)
            {
                // CloseSplashScreen is called only when a start was recorded, and clearing the
                // flag allows a later restart.
                SplashScreen.CloseSplashScreen();
                splashScreenRunning = false;
            }
        }

        private void upDateSplashStatusText(string text)
        {
            //give the splash screen a short time to come up before updating the status text
            int waitFactor = 0;
            // Polls up to 10 times with 1 ms sleeps, and each sleep can last longer than 1 ms. The
            // text is updated even when isSplashScreenOn never becomes true.
            do
            {
                Thread.Sleep(1);
                waitFactor++;
            } while (((waitFactor < 10) && (!SplashScreen.isSplashScreenOn)));

            SplashScreen.UdpateStatusText(text);
        }

        /// <summary>
        /// Checks whether a file is in use by trying to open it for read and write and closing it
        /// at once. A successful open means the file is free.
        /// </summary>
        public bool IsFileInUse(string path)
        {
            if (string.IsNullOrEmpty(path))
                throw new ArgumentException("'path' cannot be null or empty.", "path");
            try
            {
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite))
                { }
            }
            catch (IOException)
            {
                // FileNotFoundException is an IOException, so a missing file also lands here; the
                // Exists check turns that case into false. Other exception types, such as access
                // denied, reach the caller.
                if (File.Exists(path))
                    return true;

                return false;
            }
            return false;
        }

        private void toolStripMenuItemLoadHistoryReadings_Click(object sender, EventArgs e)
        {
            // Stops the realtime timer while the dialog and save run, and clears any pending
            // command first; the timer is restarted at the end.
            RealtimeReadingTimer.Enabled = false;

            TORRALIN.clearCommand();
            SaveFileDialog sfdSaveAs = new SaveFileDialog();
            // Starts with an empty name so the empty-name check reliably detects that no file was
            // chosen.
            sfdSaveAs.FileName = "";
            if ((sfdSaveAs.ShowDialog() == DialogResult.OK) & (sfdSaveAs.FileName != ""))
            {
                string path = Path.GetDirectoryName(sfdSaveAs.FileName);
                bool exist = Utility.IsDirectoryWritable(false, path);
                if (exist)
                {
                    // A file that is open elsewhere gets an error message instead of being
                    // overwritten.
                    if (!IsFileInUse(sfdSaveAs.FileName))
                    {

                        // Adds ".xls" when the name does not contain it, and the result is then
                        // opened in Excel.
                        if (!sfdSaveAs.FileName.Contains(".xls"))
                            sfdSaveAs.FileName = sfdSaveAs.FileName + ".xls";
                        saveHistoryDataTest2File(sfdSaveAs.FileName);
                        startExcelFile(sfdSaveAs.FileName);
                    }
                    else
                    {
                        MessageBox.Show("The process cannot access the file\r\n\r\n" + sfdSaveAs.FileName + "\r\n\r\nbecause it is being used by another process.",
                                         "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }



            RealtimeReadingTimer.Enabled = true;
        }




    }
}
