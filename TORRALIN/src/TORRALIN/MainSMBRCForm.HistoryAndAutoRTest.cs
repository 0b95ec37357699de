/*
 * Exports the monitor's history readings, resistance records and alarm records into an Excel
 * workbook, and handles the form's history-delete, demo-data, alarm-threshold and auto R test
 * schedule controls. The export path starts in saveHistoryDataTest2File, which requests every
 * alarm, reading and resistance record by index through TORRALIN while a splash screen reports
 * progress. It then calls generateExcelFile4HistoryReading to lay the TORRALIN collections out as
 * worksheets and save them. The export and the delete handlers share the same TORRALIN collections
 * (historyData, historyResistance, historyAlarm), and both use TORRALIN.configuration for cell
 * counts and temperature settings. Each delete handler asks for confirmation, sends one hardware
 * command, then clears the matching local collections. The auto R test handlers enable the
 * schedule controls and refill one shared value list to suit the selected mode.
 */
using System;
using System.IO.Ports;
using System.Management;
using System.Threading;
using System.Windows.Forms;
using ZedGraph;
using ExcelLibrary.SpreadSheet;

namespace TORRALIN
{
    public partial class MainSMBRCForm : System.Windows.Forms.Form
        {
            // ********************************
            // History Data Related Function
            // *********************************

        private void generateExcelFile4HistoryReading(String fileName)
        {
            // Every sheet puts records in columns and parameters in rows: column 0 holds the row
            // labels, row 0 holds each record's start time, and record i lands in column i + 1.
            // The workbook gets the history data sheet or sheets first, then History Resistance,
            // then History Alarm, and it is saved to fileName only at the end. The variables row
            // and i are shared by all three sections, so each section sets row again before it
            // uses it.
            int row, i;

            // New excel workbook
            Workbook excelFile = new Workbook();

            // New excel worksheet
            Worksheet sheetHistoryResistance = new Worksheet("History Resistance");
            // These two sheets are added to the workbook in every case; when their collections are
            // empty, each holds a single message cell instead of data.
            Worksheet sheetHistoryAlarm = new Worksheet("History Alarm");

            // With zero history data records no data sheet is created at all, so the saved
            // workbook then holds only the resistance and alarm sheets.
            if (TORRALIN.historyData.totalRecord != 0)
            {
                // A single sheet takes at most 209 records, in columns 1 to 209 beside the label
                // column; 210 or more records go to the two-sheet branch below.
                if (TORRALIN.historyData.totalRecord <= 209)
                {
                    Worksheet sheetHistoryData = new Worksheet("History Data");

                    // Row 0 is the time header. The fixed parameters take rows 1 to 6, from
                    // overall voltage down to negative ground fault, and the temperature rows
                    // follow them.
                    row = 1;

                   // Record Time
                    sheetHistoryData.Cells[0, 0] = new Cell("Starting Time (mm/dd/yyyy,hh:mm:ss)");
                    for (i = 0; i < TORRALIN.historyData.totalRecord; i++)
                    {
                        sheetHistoryData.Cells[0, i + 1] = new Cell(TORRALIN.historyData.getStartTimeString(i));
                    }

                    // Overall Voltage
                    sheetHistoryData.Cells[row, 0] = new Cell("Overall Voltage (v)");
                    for (i = 0; i < TORRALIN.historyData.totalRecord; i++)
                    {
                        // Overall voltage is written with one decimal place; the ambient
                        // temperature rows use the same "0.0" format.
                        sheetHistoryData.Cells[row, i + 1] = new Cell((Decimal)TORRALIN.historyData.getOv(i), "0.0");
                    }

                    // String Current
                    row++;
                    sheetHistoryData.Cells[row, 0] = new Cell("String Current (A)");
                    for (i = 0; i < TORRALIN.historyData.totalRecord; i++)
                    {
                        // String, float and ripple currents are cast to Decimal and written
                        // without a format string, unlike the voltage and temperature rows.
                        sheetHistoryData.Cells[row, i + 1] = new Cell((Decimal)TORRALIN.historyData.getStringCurrent(i));
                    }

                    // Float Current
                    row++;
                    sheetHistoryData.Cells[row, 0] = new Cell("Float Current (mA)");
                    for (i = 0; i < TORRALIN.historyData.totalRecord; i++)
                    {
                        sheetHistoryData.Cells[row, i + 1] = new Cell((Decimal)TORRALIN.historyData.getFloatCurrentString(i));
                    }

                    // Ripple Current
                    row++;
                    sheetHistoryData.Cells[row, 0] = new Cell("Ripple Current (A)");
                    for (i = 0; i < TORRALIN.historyData.totalRecord; i++)
                    {
                        sheetHistoryData.Cells[row, i + 1] = new Cell((Decimal)TORRALIN.historyData.getRippleCurrentString(i));
                    }

                    // Positive Ground Fault
                    row++;
                    sheetHistoryData.Cells[row, 0] = new Cell("Positive Ground Fault (ohms)");
                    for (i = 0; i < TORRALIN.historyData.totalRecord; i++)
                    {
                        // Positive and negative ground fault values are cast to int before they
                        // are written.
                        sheetHistoryData.Cells[row, i + 1] = new Cell((int)TORRALIN.historyData.getPGroundString(i));
                    }

                    // Negative Ground Fault
                    row++;
                    sheetHistoryData.Cells[row, 0] = new Cell("Negative Ground Fault (ohms)");
                    for (i = 0; i < TORRALIN.historyData.totalRecord; i++)
                    {
                        sheetHistoryData.Cells[row, i + 1] = new Cell((int)TORRALIN.historyData.getNGroundString(i));
                    }

                    // Ambient Temperature 1 and 2
                    row++;
                    // Temperature rows start at row 7. Disabled writes nothing and leaves row at
                    // 7; one ambient writes row 7 and moves to 8; two ambients write rows 7 and 8
                    // and move to 9. A config value that matches no case behaves like disabled.
                    switch (TORRALIN.configuration.ambientTemperatureConfig)
                    {
                        case (byte)ETemperatureConfig.TEMPERATURE_DIABLED:
                            break;
                        case (byte)ETemperatureConfig.TEMPERATURE_NUMBER_1:
                            // Only the label text is chosen here; the same bTemperatureUnitF flag
                            // is passed to getAmbient for every value, so the label and the values
                            // follow one flag.
                            if (TORRALIN.configuration.bTemperatureUnitF == true)
                                sheetHistoryData.Cells[row, 0] = new Cell("Temperature (F) Ambient 1");
                            else
                                sheetHistoryData.Cells[row, 0] = new Cell("Temperature (C) Ambient 1");
                            for (i = 0; i < TORRALIN.historyData.totalRecord; i++)
                            {
                                // With one ambient configured, only AMBIENT_TEMPERATURE_1 is read,
                                // and the unit flag is passed through for each record.
                                sheetHistoryData.Cells[row, i + 1] = new Cell((Decimal)TORRALIN.historyData.getAmbient(i, (int)EAmbientTemperatureIndex.AMBIENT_TEMPERATURE_1, TORRALIN.configuration.bTemperatureUnitF), "0.0");
                            }
                            row++;
                            break;
                        case (byte)ETemperatureConfig.TEMPERATURE_NUMBER_2:
                            if (TORRALIN.configuration.bTemperatureUnitF == true)
                            {
                                sheetHistoryData.Cells[row, 0] = new Cell("Temperature (F) Ambient 1");
                                sheetHistoryData.Cells[row + 1, 0] = new Cell("Temperature (F) Ambient 2");
                            }
                            else
                            {
                                sheetHistoryData.Cells[row, 0] = new Cell("Temperature (C) Ambient 1");
                                sheetHistoryData.Cells[row + 1, 0] = new Cell("Temperature (C) Ambient 2");
                            }
                            for (i = 0; i < TORRALIN.historyData.totalRecord; i++)
                            {
                                sheetHistoryData.Cells[row, i + 1] = new Cell((Decimal)TORRALIN.historyData.getAmbient(i, (int)EAmbientTemperatureIndex.AMBIENT_TEMPERATURE_1, TORRALIN.configuration.bTemperatureUnitF), "0.0");
                                // Both sensors are filled in one pass over the records, with
                                // sensor 2 one row below sensor 1.
                                sheetHistoryData.Cells[row + 1, i + 1] = new Cell((Decimal)TORRALIN.historyData.getAmbient(i, (int)EAmbientTemperatureIndex.AMBIENT_TEMPERATURE_2, TORRALIN.configuration.bTemperatureUnitF), "0.0");
                            }
                            row++;
                            row++;
                            break;
                    }

                    // Cell Voltage
                    row++;
                    // The row++ just above always leaves one empty row between the last
                    // temperature row and the cell voltages. Example: with one ambient sensor, row
                    // is 8 after the switch, so row 8 stays empty and cell 1 starts at row 9. With
                    // TotalCell 24 the cells fill rows 9 to 32 and row ends at 33.
                    for (i = 0; i < TORRALIN.configuration.TotalCell; i++)
                    {
                        sheetHistoryData.Cells[row, 0] = new Cell("Voltage (V) Cell " + (i+1).ToString());
                        for (int j = 0; j < TORRALIN.historyData.totalRecord; j++)
                        {
                            // Values are indexed by record j and zero-based cell i, while the
                            // label shows i + 1. They are written with three decimal places.
                            sheetHistoryData.Cells[row, j + 1] = new Cell((Decimal)TORRALIN.historyData.getCellVoltage(j, (UInt32)i), "0.000");
                        }
                        row++;
                    }

                    // Pads column 0 with single-space cells up to row 100. Continuing the example,
                    // row 33 gives spareRow 101 - 33 = 68, which fills rows 33 to 100 and leaves
                    // row at 101. When row is already 100 or more, no padding is written.
                    if (row <100)
                    {
                        int spareRow = 101 - (int)row;

                        for (i = 0; i < spareRow; i++)
                        {
                            sheetHistoryData.Cells[row, 0] = new Cell(" ");
                            row++;
                        }
                    }


                    excelFile.Worksheets.Add(sheetHistoryData);
                }
                else
                {
                    // Splits the records between two sheets that share one row layout. Records 0
                    // to 208 go to sheet 1 at column i + 1, and records from 209 onward go to
                    // sheet 2 at column i - 208. So record 209 becomes column 1 of sheet 2, and
                    // record 300 becomes column 92.
                    Worksheet sheetHistoryData1 = new Worksheet("History Data 1");
                    Worksheet sheetHistoryData2 = new Worksheet("History Data 2");
                    row = 1;

                    // Record Time
                    sheetHistoryData1.Cells[0, 0] = new Cell("Starting Time (mm/dd/yyyy,hh:mm:ss)");
                    // Every label is written to both sheets, so each sheet reads on its own with
                    // the same rows in the same places.
                    sheetHistoryData2.Cells[0, 0] = new Cell("Starting Time (mm/dd/yyyy,hh:mm:ss)");

                    for (i = 0; i < TORRALIN.historyData.totalRecord; i++)
                    {
                        // Index 208 is the last record on sheet 1, in column 209; index 209 is the
                        // first on sheet 2. Every loop below repeats this same i < 209 test, so
                        // each record's values stay in one column of one sheet.
                        if (i < 209)
                        {
                            sheetHistoryData1.Cells[0, i + 1] = new Cell(TORRALIN.historyData.getStartTimeString(i));
                        }
                        else
                        {
                            sheetHistoryData2.Cells[0, (i - 208)] = new Cell(TORRALIN.historyData.getStartTimeString(i));
                        }
                    }

                    // Overall Voltage
                    sheetHistoryData1.Cells[row, 0] = new Cell("Overall Voltage (v)");
                    sheetHistoryData2.Cells[row, 0] = new Cell("Overall Voltage (v)");
                    for (i = 0; i < TORRALIN.historyData.totalRecord; i++)
                    {
                        if (i < 209)
                        {
                            sheetHistoryData1.Cells[row, i + 1] = new Cell((Decimal)TORRALIN.historyData.getOv(i), "0.0");
                        }
                        else
                        {
                            sheetHistoryData2.Cells[row, (i - 208)] = new Cell((Decimal)TORRALIN.historyData.getOv(i), "0.0");
                        }
                    }

                    // String Current
                    row++;
                    sheetHistoryData1.Cells[row, 0] = new Cell("String Current (A)");
                    sheetHistoryData2.Cells[row, 0] = new Cell("String Current (A)");
                    for (i = 0; i < TORRALIN.historyData.totalRecord; i++)
                    {
                        if (i < 209)
                        {
                            sheetHistoryData1.Cells[row, i + 1] = new Cell((Decimal)TORRALIN.historyData.getStringCurrent(i));
                        }
                        else
                        {
                            sheetHistoryData2.Cells[row, (i - 208)] = new Cell((Decimal)TORRALIN.historyData.getStringCurrent(i));
                        }
                    }

                    // Float Current
                    row++;
                    sheetHistoryData1.Cells[row, 0] = new Cell("Float Current (mA)");
                    sheetHistoryData2.Cells[row, 0] = new Cell("Float Current (mA)");
                    for (i = 0; i < TORRALIN.historyData.totalRecord; i++)
                    {
                        if (i < 209)
                        {
                            sheetHistoryData1.Cells[row, i + 1] = new Cell((Decimal)TORRALIN.historyData.getFloatCurrentString(i));
                        }
                        else
                        {
                            sheetHistoryData2.Cells[row, (i - 208)] = new Cell((Decimal)TORRALIN.historyData.getFloatCurrentString(i));
                        }
                    }

                    // Ripple Current
                    row++;
                    sheetHistoryData1.Cells[row, 0] = new Cell("Ripple Current (A)");
                    sheetHistoryData2.Cells[row, 0] = new Cell("Ripple Current (A)");
                    for (i = 0; i < TORRALIN.historyData.totalRecord; i++)
                    {
                        if (i < 209)
                        {
                            sheetHistoryData1.Cells[row, i + 1] = new Cell((Decimal)TORRALIN.historyData.getRippleCurrentString(i));
                        }
                        else
                        {
                            sheetHistoryData2.Cells[row, (i - 208)] = new Cell((Decimal)TORRALIN.historyData.getRippleCurrentString(i));
                        }
                    }


                    // Positive Ground Fault
                    row++;
                    sheetHistoryData1.Cells[row, 0] = new Cell("Positive Ground Fault (ohms)");
                    sheetHistoryData2.Cells[row, 0] = new Cell("Positive Ground Fault (ohms)");
                    for (i = 0; i < TORRALIN.historyData.totalRecord; i++)
                    {
                        if (i < 209)
                        {
                            sheetHistoryData1.Cells[row, i + 1] = new Cell((int)TORRALIN.historyData.getPGroundString(i));
                        }
                        else
                        {
                            sheetHistoryData2.Cells[row, (i - 208)] = new Cell((int)TORRALIN.historyData.getPGroundString(i));
                        }
                    }

                    // Negative Ground Fault
                    row++;
                    sheetHistoryData1.Cells[row, 0] = new Cell("Negative Ground Fault (ohms)");
                    sheetHistoryData2.Cells[row, 0] = new Cell("Negative Ground Fault (ohms)");
                    for (i = 0; i < TORRALIN.historyData.totalRecord; i++)
                    {
                        if (i < 209)
                        {
                            sheetHistoryData1.Cells[row, i + 1] = new Cell((int)TORRALIN.historyData.getNGroundString(i));
                        }
                        else
                        {
                            sheetHistoryData2.Cells[row, (i - 208)] = new Cell((int)TORRALIN.historyData.getNGroundString(i));
                        }
                    }

                    // Ambient Temperature 1 and 2
                    row++;
                    // The same row arithmetic as the single-sheet case, applied to both sheets at
                    // once so their row positions stay aligned.
                    switch (TORRALIN.configuration.ambientTemperatureConfig)
                    {
                        case (byte)ETemperatureConfig.TEMPERATURE_DIABLED:
                            break;
                        case (byte)ETemperatureConfig.TEMPERATURE_NUMBER_1:
                            if (TORRALIN.configuration.bTemperatureUnitF == true)
                            {
                                sheetHistoryData1.Cells[row, 0] = new Cell("Temperature (F) Ambient 1");
                                sheetHistoryData2.Cells[row, 0] = new Cell("Temperature (F) Ambient 1");
                            }
                            else
                            {
                                sheetHistoryData1.Cells[row, 0] = new Cell("Temperature (C) Ambient 1");
                                sheetHistoryData2.Cells[row, 0] = new Cell("Temperature (C) Ambient 1");
                            }
                            for (i = 0; i < TORRALIN.historyData.totalRecord; i++)
                            {
                                if (i < 209)
                                {
                                    sheetHistoryData1.Cells[row, i + 1] = new Cell((Decimal)TORRALIN.historyData.getAmbient(i, (int)EAmbientTemperatureIndex.AMBIENT_TEMPERATURE_1, TORRALIN.configuration.bTemperatureUnitF), "0.0");
                                }
                                else
                                {
                                    sheetHistoryData2.Cells[row, (i - 208)] = new Cell((Decimal)TORRALIN.historyData.getAmbient(i, (int)EAmbientTemperatureIndex.AMBIENT_TEMPERATURE_1, TORRALIN.configuration.bTemperatureUnitF), "0.0");
                                }

                            }
                            row++;
                            break;
                        case (byte)ETemperatureConfig.TEMPERATURE_NUMBER_2:
                            if (TORRALIN.configuration.bTemperatureUnitF == true)
                            {
                                sheetHistoryData1.Cells[row, 0] = new Cell("Temperature (F) Ambient 1");
                                sheetHistoryData1.Cells[row + 1, 0] = new Cell("Temperature (F) Ambient 2");
                                sheetHistoryData2.Cells[row, 0] = new Cell("Temperature (F) Ambient 1");
                                sheetHistoryData2.Cells[row + 1, 0] = new Cell("Temperature (F) Ambient 2");
                            }
                            else
                            {
                                sheetHistoryData1.Cells[row, 0] = new Cell("Temperature (C) Ambient 1");
                                sheetHistoryData1.Cells[row + 1, 0] = new Cell("Temperature (C) Ambient 2");
                                sheetHistoryData2.Cells[row, 0] = new Cell("Temperature (C) Ambient 1");
                                sheetHistoryData2.Cells[row + 1, 0] = new Cell("Temperature (C) Ambient 2");
                            }
                            for (i = 0; i < TORRALIN.historyData.totalRecord; i++)
                            {
                                if (i < 209)
                                {
                                    sheetHistoryData1.Cells[row, i + 1] = new Cell((Decimal)TORRALIN.historyData.getAmbient(i, (int)EAmbientTemperatureIndex.AMBIENT_TEMPERATURE_1, TORRALIN.configuration.bTemperatureUnitF), "0.0");
                                    sheetHistoryData1.Cells[row + 1, i + 1] = new Cell((Decimal)TORRALIN.historyData.getAmbient(i, (int)EAmbientTemperatureIndex.AMBIENT_TEMPERATURE_2, TORRALIN.configuration.bTemperatureUnitF), "0.0");
                                }
                                else
                                {
                                    sheetHistoryData2.Cells[row, (i - 208)] = new Cell((Decimal)TORRALIN.historyData.getAmbient(i, (int)EAmbientTemperatureIndex.AMBIENT_TEMPERATURE_1, TORRALIN.configuration.bTemperatureUnitF), "0.0");
                                    sheetHistoryData2.Cells[row + 1, (i - 208)] = new Cell((Decimal)TORRALIN.historyData.getAmbient(i, (int)EAmbientTemperatureIndex.AMBIENT_TEMPERATURE_2, TORRALIN.configuration.bTemperatureUnitF), "0.0");
                                }

                            }
                            row++;
                            row++;
                            break;
                    }

                    // Cell Voltage
                    row++;
                    for (i = 0; i < TORRALIN.configuration.TotalCell; i++)
                    {
                        sheetHistoryData1.Cells[row, 0] = new Cell("Voltage (V) Cell " + (i+1).ToString());
                        sheetHistoryData2.Cells[row, 0] = new Cell("Voltage (V) Cell " + (i+1).ToString());
                        // The split is by record index j, not by cell, so every cell row appears
                        // on both sheets, each holding its own share of the records.
                        for (int j = 0; j < TORRALIN.historyData.totalRecord; j++)
                        {
                            if (j < 209)
                            {
                                sheetHistoryData1.Cells[row, j + 1] = new Cell((Decimal)TORRALIN.historyData.getCellVoltage(j, (UInt32)i), "0.000");
                            }
                            else
                            {
                                sheetHistoryData2.Cells[row, (j - 208)] = new Cell((Decimal)TORRALIN.historyData.getCellVoltage(j, (UInt32)i), "0.000");
                            }
                        }
                        row++;
                    }
                    // Padding works as in the single-sheet case and is written to both sheets.
                    if (row < 100)
                    {
                        int spareRow = 101 - (int)row;

                        for (i = 0; i < spareRow; i++)
                        {
                            sheetHistoryData1.Cells[row, 0] = new Cell(" ");
                            sheetHistoryData2.Cells[row, 0] = new Cell(" ");
                            row++;
                        }
                    }

                    // Sheet 1 is added before sheet 2, so the lower-indexed records come first in
                    // the workbook.
                    excelFile.Worksheets.Add(sheetHistoryData1);
                    excelFile.Worksheets.Add(sheetHistoryData2);
                }
            }
            else
            {
                // No data records
            }


            // Resistance layout, with TotalCell 24 as an example: internal values in rows 1 to 24,
            // then empty row 25. Intercell values fill rows 26 to 48 (one fewer than the cell
            // count), then empty row 49. Eight intertier rows fill 50 to 57, then empty row 58,
            // and the charger cable rows are 59 and 60.
            if (TORRALIN.historyResistance.totalRecord != 0)
            {
                // Record Time
                sheetHistoryResistance.Cells[0, 0] = new Cell("Starting Time (mm/dd/yyyy,hh:mm:ss)");

                for (i = 0; i < TORRALIN.historyResistance.totalRecord; i++)
                {
                    sheetHistoryResistance.Cells[0, i + 1] = new Cell(TORRALIN.historyResistance.getStartTimeString(i));
                }

                row = 1;

                // Internal
                for (i = 0; i < TORRALIN.configuration.TotalCell; i++)
                {
                    sheetHistoryResistance.Cells[row, 0] = new Cell("Internal (uohms) Cell " + (i+1).ToString());

                    for (int j = 0; j < TORRALIN.historyResistance.totalRecord; j++)
                    {
                        // Internal values are indexed by record j and zero-based cell i, and are
                        // written as int.
                        sheetHistoryResistance.Cells[row, j + 1] = new Cell((int)TORRALIN.historyResistance.getInternal(j, (UInt32)i));
                    }
                    row++;
                }

                row++;

                // Intercell
                for (i = 0; i < TORRALIN.configuration.TotalCell-1; i++)
                {
                    // The loop runs TotalCell - 1 times, and label i + 1 goes with intercell index
                    // i.
                    sheetHistoryResistance.Cells[row, 0] = new Cell("Intercell (uohms) Cell " + (i + 1).ToString());

                    for (int j = 0; j < TORRALIN.historyResistance.totalRecord; j++)
                    {
                        sheetHistoryResistance.Cells[row, j + 1] = new Cell((int)TORRALIN.historyResistance.getIntercell(j, (UInt32)i));
                    }
                    row++;
                }

                row++;

                // INTERTIER
                for (i = 0; i < 8; i++)
                {
                    // This new SIntertier is replaced by the getIntertierSetup result on the next
                    // line; only the returned String and Cell fields are used.
                    SIntertier intertierSetup = new SIntertier();
                    UInt32 cell;
                    intertierSetup = TORRALIN.majorThreshold.getIntertierSetup((int)i);
                    // Turns the setup's String and Cell into one flat index: String *
                    // TotalStringCell + Cell. Example: String 1, TotalStringCell 12 and Cell 5
                    // give 12 + 5 = 17.
                    cell = (UInt32)intertierSetup.String * (UInt32)TORRALIN.configuration.TotalStringCell + intertierSetup.Cell;
                    // The label numbers the eight setups 1 to 8 from the loop index, not from the
                    // computed cell index.
                    sheetHistoryResistance.Cells[row, 0] = new Cell("Intertier (uohms) Cell " + (i + 1).ToString());

                    for (int j = 0; j < TORRALIN.historyResistance.totalRecord; j++)
                    {
                        // Intertier values are read at the computed index through the same
                        // getIntercell getter as the intercell rows above.
                        sheetHistoryResistance.Cells[row, j + 1] = new Cell((int)TORRALIN.historyResistance.getIntercell(j, cell));
                    }
                    row++;
                }

                row++;

                // CHARGER CABLE
                sheetHistoryResistance.Cells[row, 0] = new Cell("Positive Charger Cable (uohms)");
                // The positive cable takes row and the negative cable takes row + 1; row is not
                // advanced afterwards because nothing follows on this sheet.
                sheetHistoryResistance.Cells[row + 1, 0] = new Cell("Negative Charger Cable (uohms)");
                for (int j = 0; j < TORRALIN.historyResistance.totalRecord; j++)
                {
                    sheetHistoryResistance.Cells[row, j + 1] = new Cell((int)TORRALIN.historyResistance.getPositiveChargerCableString(j));
                    sheetHistoryResistance.Cells[row+1, j+1] = new Cell((int)TORRALIN.historyResistance.getNegativeChargerCableString(j));
                }
            }
            else
            {
                // No data records
                sheetHistoryResistance.Cells[0, 0] = new Cell("There are no history resistance records");
            }


            // Alarm sheet: a header in row 0 across columns 0 to 10, then one row per record, with
            // record i in row i + 1.
            if (TORRALIN.historyAlarm.totalRecord != 0)
            {
                historyAlarmRecord recordItem = new historyAlarmRecord();
                
                // The loop below writes to these same column numbers, 0 to 10, so a new column
                // needs both a header here and a write there.
                sheetHistoryAlarm.Cells[0, 0] = new Cell("Number");
                sheetHistoryAlarm.Cells[0, 1] = new Cell("Parameter");
                sheetHistoryAlarm.Cells[0, 2] = new Cell("String ID");
                sheetHistoryAlarm.Cells[0, 3] = new Cell("Cell Number");
                sheetHistoryAlarm.Cells[0, 4] = new Cell("Type (Major/Minor)");
                sheetHistoryAlarm.Cells[0, 5] = new Cell("Result");
                sheetHistoryAlarm.Cells[0, 6] = new Cell("Start Time (mm/dd/yyyy,hh:mm)");
                sheetHistoryAlarm.Cells[0, 7] = new Cell("End Time (mm/dd/yyyy,hh:mm)");
                sheetHistoryAlarm.Cells[0, 8] = new Cell("Reset Time (mm/dd/yyyy,hh:mm)");
                sheetHistoryAlarm.Cells[0, 9] = new Cell("Peak Value");

                sheetHistoryAlarm.Cells[0, 10] = new Cell("Threshold");
                
                row = 1;
                // Write History Alarm
                for (i = 0; i < TORRALIN.historyAlarm.totalRecord; i++)
                {
                    // The raw record is fetched only for the threshold column; the other columns
                    // come from the per-index string getters.
                    recordItem = TORRALIN.historyAlarm.getRecord((UInt32)i);

                    // Number is 1-based and follows record order, so it always equals the row
                    // index.
                    sheetHistoryAlarm.Cells[row, 0] = new Cell(i + 1);
                    sheetHistoryAlarm.Cells[row, 1] = new Cell(TORRALIN.historyAlarm.getParameterString(i));
                    sheetHistoryAlarm.Cells[row, 2] = new Cell(TORRALIN.historyAlarm.getStringIDString(i));
                    sheetHistoryAlarm.Cells[row, 3] = new Cell(TORRALIN.historyAlarm.getCellNumberString(i));
                    sheetHistoryAlarm.Cells[row, 4] = new Cell(TORRALIN.historyAlarm.getTypeString(i));
                    sheetHistoryAlarm.Cells[row, 5] = new Cell(TORRALIN.historyAlarm.getResultString(i));
                    sheetHistoryAlarm.Cells[row, 6] = new Cell(TORRALIN.historyAlarm.getStartTimeString(i));
                    sheetHistoryAlarm.Cells[row, 7] = new Cell(TORRALIN.historyAlarm.getEndTimeString(i));
                    sheetHistoryAlarm.Cells[row, 8] = new Cell(TORRALIN.historyAlarm.getResetString(i));
                    // The peak value string gets the same bTemperatureUnitF flag used for the data
                    // sheet's temperature rows.
                    sheetHistoryAlarm.Cells[row, 9] = new Cell(TORRALIN.historyAlarm.getPeakValueString(i, TORRALIN.configuration.bTemperatureUnitF));
                    // The threshold text comes from this form's
                    // getParameterHistoryAlarmThresholdString, built from the record's Parameter,
                    // Type, Result and cellNumber.
                    sheetHistoryAlarm.Cells[row, 10] = new Cell(getParameterHistoryAlarmThresholdString(recordItem.Parameter, recordItem.Type, recordItem.Result, recordItem.cellNumber));

                    row++;
                }
            }
            else
            {
                // With no alarm records, this sheet holds only this message in cell 0,0.
                sheetHistoryAlarm.Cells[0, 0] = new Cell("There are no history alarm records");
            }

            // The data sheet or sheets were added above, so resistance and alarm follow them in
            // sheet order.
            excelFile.Worksheets.Add(sheetHistoryResistance);
            excelFile.Worksheets.Add(sheetHistoryAlarm);

            // Nothing in this method catches exceptions, so a failure here or in any getter above
            // reaches the caller. In saveHistoryDataTest2File, that means the error message box.
            excelFile.Save(fileName);
        }

        /// <summary>
        /// Requests all history from the monitor, then writes it to fileName. The order is alarms,
        /// readings, resistance, then the workbook; the workbook is built only after all three
        /// download loops finish.
        /// </summary>
        private void saveHistoryDataTest2File(String fileName)
        {
            try
            {
                StartSplashScreen();
                // Pauses the calling thread for 200 ms after the splash screen starts and before
                // the first download request.
                Thread.Sleep(200);

                // History Alarm
                for (UInt16 i = 0; i < TORRALIN.hardwareStatus.totalHistoryAlarm; i++)
                {
                    // The count shown is i + 1, so with 5 alarms, index 4 shows as "5 of 5".
                    upDateSplashStatusText("Downloading history alarm   " + (i + 1).ToString() + " of " + TORRALIN.hardwareStatus.totalHistoryAlarm.ToString());
                    // Each record is requested by its zero-based index, one call per record.
                    TORRALIN.loadHistoryAlarm(i);
                }

                // History Readings
                for (UInt16 i = 0; i < TORRALIN.hardwareStatus.totalHistoryData; i++)
                {
                    upDateSplashStatusText("Downoading history reading   " + (i + 1).ToString() + " of " + TORRALIN.hardwareStatus.totalHistoryData.ToString());
                    TORRALIN.loadHistoryData(i);
                }

                // History Resistance
                for (UInt16 i = 0; i < TORRALIN.hardwareStatus.totalHistoryResistance; i++)
                {
                    upDateSplashStatusText("Downloading history resistance   " + (i + 1).ToString() + " of " + TORRALIN.hardwareStatus.totalHistoryResistance.ToString());
                    TORRALIN.loadHistoryResistance(i);
                }

                upDateSplashStatusText("Creating history data file");
                // Save is the last step of the export, so an exception while building the sheets
                // leaves no file written.
                generateExcelFile4HistoryReading(fileName);
                // StopSplashScreen is reached here and again in finally on success, and in catch
                // and finally on failure. Each path calls it twice, so it must cope with a splash
                // screen that is already closed.
                StopSplashScreen();
            }
            catch (Exception ex)
            {
                // Any exception ends the download without writing the file and shows a message.
                // The splash screen is still closed.
                StopSplashScreen();
                // ex.Message follows a blank line so the cause shows below the fixed text.
                MessageBox.Show("The history data file was not created.\n\r\n\r" + ex.Message,
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                StopSplashScreen();
            }
        }

        // *******************   Delete History Data Function *******************
        private void toolStripMenuItemDeleteHisotryData_Click(object sender, EventArgs e)
        {
            // The Yes default is overwritten by the dialog's answer. Only an explicit Yes erases
            // anything; No leaves both the monitor and the local records as they are.
            DialogResult confirm = DialogResult.Yes;

            confirm = MessageBox.Show("The following history data will be erased in monitor. \n\r\n\r     - Overall voltage\n\r     - String current\n\r     - Float Current\n\r     - Ripple Current\n\r     - Cell Voltage\n\r     - Cell and Ambient Temperature\n\r     - Ground Faults\n\r     - Temperature Scale\n\r\n\rAre you sure you want to continue?\n\r",
                    "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (confirm == DialogResult.Yes)
            {
                // clearCommand runs before the erase command is sent. The local collection is
                // cleared only after HardwareControl returns, so if HardwareControl throws, the
                // local records stay in place.
                TORRALIN.clearCommand();
                TORRALIN.HardwareControl(EHardwareControlFunction.CLEAR_HISTORY_DATA);
                TORRALIN.historyData.Clear();
            }
        }

        // *******************   Delete History Alarm Function *******************
        private void toolStripMenuItemDeleteHistoryAlarm_Click(object sender, EventArgs e)
        {
            DialogResult confirm = DialogResult.Yes;

            confirm = MessageBox.Show("All alarm history records will be erased in monitor \n\r\n\r\n\rAre you sure you want to continue?\n\r",
                                      "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (confirm == DialogResult.Yes)
            {
                TORRALIN.clearCommand();
                // The same sequence as deleting history data, aimed at the alarm records only.
                TORRALIN.HardwareControl(EHardwareControlFunction.CLEAR_HISTORY_ALARM);
                TORRALIN.historyAlarm.Clear();
            }

        }

        // *******************   Delete History Resistance Function *******************
        private void toolStripMenuItemDeleteHistoryResistance_Click(object sender, EventArgs e)
        {
            DialogResult confirm = DialogResult.Yes;

            confirm = MessageBox.Show("All resistance history records will be erased in monitor \n\r\n\r\n\rAre you sure you want to continue?\n\r",
                                      "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (confirm == DialogResult.Yes)
            {
                TORRALIN.clearCommand();
                // The same sequence, aimed at the resistance records only.
                TORRALIN.HardwareControl(EHardwareControlFunction.CLEAR_HISTORY_RESISTANCE);
                TORRALIN.historyResistance.Clear();
            }
        }

        // *******************   Delete All History Function *******************
        private void toolStripMenuItemDeleteAllHistory_Click(object sender, EventArgs e)
        {
            DialogResult confirm = DialogResult.Yes;

            confirm = MessageBox.Show("All history readings (cell readings, alarm records and resistances will be erased in monitor \n\r\n\r\n\rAre you sure you want to continue?\n\r",
                                      "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (confirm == DialogResult.Yes)
            {
                TORRALIN.clearCommand();
                // One CLEAR_ALL_HISTORY_READING command covers the monitor, and the three local
                // collections are then cleared in turn.
                TORRALIN.HardwareControl(EHardwareControlFunction.CLEAR_ALL_HISTORY_READING);
                TORRALIN.historyAlarm.Clear();
                TORRALIN.historyData.Clear();
                TORRALIN.historyResistance.Clear();
            }
        }


        // ********************************
        // Demo History Data Related Function
        // ********************************
        private void buttonDemoHistoryData_Click(object sender, EventArgs e)
        {
            // Sends the demo-data command with no confirmation, and clears or reloads no local
            // collection.
            TORRALIN.HardwareControl(EHardwareControlFunction.GENERATE_DEMO_HISTORY_DATA);  
        }

        private void buttonDemoHistoryData_MouseDown(object sender, MouseEventArgs e)
        {
            // The three mouse handlers only swap the button image for the pressed, hover and leave
            // states.
            setButtonMouseDownImage(buttonDemoHistoryData);
        }

        private void buttonDemoHistoryData_MouseHover(object sender, EventArgs e)
        {
            setButtonMouseHoverImage(buttonDemoHistoryData);
        }

        private void buttonDemoHistoryData_MouseLeave(object sender, EventArgs e)
        {
            setButtonMouseLeaveImage(buttonDemoHistoryData);   
        }
          

        // ********************************
        // Alarm Setting Related Function
        // ********************************
        private void highLowAmbientThreshold_Leave(object sender, EventArgs e)
        {
            // Each Leave handler below runs checkHighLowReversed on one threshold control when
            // focus leaves. This handler's name differs from its control: it acts on
            // atMajorAmbientThreshold.
            atMajorAmbientThreshold.checkHighLowReversed();
        }

        private void highLowOvThreshold_Leave(object sender, EventArgs e)
        {
            // Likewise, this handler acts on atMajorOvThreshold.
            atMajorOvThreshold.checkHighLowReversed();  
        }

        private void atMajorCellThreshold_Leave(object sender, EventArgs e)
        {
            atMajorCellThreshold.checkHighLowReversed();
        }

        private void atMajorResistanceThreshold_Leave(object sender, EventArgs e)
        {
            atMajorResistanceThreshold.checkHighLowReversed();
        }

        private void atMinorCellThreshold_Leave(object sender, EventArgs e)
        {
            atMinorCellThreshold.checkHighLowReversed();  
        }

        private void atMinorResistanceThreshold_Leave(object sender, EventArgs e)
        {
            atMinorResistanceThreshold.checkHighLowReversed();  
        }

        private void atMinorTemperatureThreshold_Leave(object sender, EventArgs e)
        {
            atMinorTemperatureThreshold.checkHighLowReversed();  
        }

        private void atMinorAmbientThreshold_Leave(object sender, EventArgs e)
        {
            atMinorAmbientThreshold.checkHighLowReversed();  
        }

        private void atMinorOvThreshold_Leave(object sender, EventArgs e)
        {
            atMinorOvThreshold.checkHighLowReversed();
        }

        private void atMinorFloatThreshold_Leave(object sender, EventArgs e)
        {
            atMinorFloatThreshold.checkHighLowReversed();
        }

        private void atMajorFloatThreshold_Leave(object sender, EventArgs e)
        {
            atMajorFloatThreshold.checkHighLowReversed();
        }


        //  Address book
        private void toolStripMenuItemAddressBook_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until the address book is closed, so the main form cannot be used
            // in the meantime.
            FormAddressBook formAddressBook = new FormAddressBook();
            formAddressBook.ShowDialog();
        }

        private void checkBoxEnableAutoRTest_CheckedChanged(object sender, EventArgs e)
        {
			// Checking enables the five schedule controls and unchecking disables them; the
			// selected mode and value are left unchanged.
			if (checkBoxEnableAutoRTest.Checked == true)
			{
                enableAutoRTestSetting();
			}
			else
			{
                disableAutoRTestSetting();
			}
        }

        private void radioButtonAutoRTestDayInterval_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the button losing its check as well as the one gaining it.
            // This test lets only the newly checked mode rebuild the value list, and switching
            // modes resets the value to index 0, here "1".
            if (radioButtonAutoRTestDayInterval.Checked == true)
            {
                initAutoRTestValueDayInterval(0);
            }

        }

        private void radioButtonAutoRTestAbsoluteDay_CheckedChanged(object sender, EventArgs e)
        {
            // Switching to absolute day resets the value to index 0, which is "1".
            if (radioButtonAutoRTestAbsoluteDay.Checked == true)
            {
                initAutoRTestValueAbsoluteDay(0);
            }

        }

        private void radioButtonAutoRTestWeekDay_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonAutoRTestWeekDay.Checked == true)
            {
                // Switching to weekday resets the value to index 0, the first invariant day name,
                // Sunday.
                initAutoRTestValueWeekDay(0);
            }

        }

        private void enableAutoRTestSetting()
        {
            // The three mode buttons, the value list and the time box are toggled together;
            // disableAutoRTestSetting sets the same five controls back to false.
            radioButtonAutoRTestDayInterval.Enabled = true;
            radioButtonAutoRTestAbsoluteDay.Enabled = true;
            radioButtonAutoRTestWeekDay.Enabled = true;
            comboBoxAutoRTestValue.Enabled = true;
            txtAutoRTestTime.Enabled = true;
        }

        private void disableAutoRTestSetting()
        {
            radioButtonAutoRTestDayInterval.Enabled = false;
            radioButtonAutoRTestAbsoluteDay.Enabled = false;
            radioButtonAutoRTestWeekDay.Enabled = false;
            comboBoxAutoRTestValue.Enabled = false;
            txtAutoRTestTime.Enabled = false;
        }

        /// <summary>
        /// The init methods fill the value list for their mode and select the given index; -1
        /// leaves nothing selected.
        /// </summary>
        private void initAutoRTestValueDayInterval(int index)
        {
            // Clearing the items also drops the old selection, so the index applies to the new
            // list. Day interval offers 1 to 99, and index n selects n + 1, so index 6 gives 7. An
            // index below -1 or past the end makes the SelectedIndex setter throw
            // ArgumentOutOfRangeException.
            comboBoxAutoRTestValue.Items.Clear();
            for (int i = 1; i < 100; i++)
                comboBoxAutoRTestValue.Items.Add(i.ToString());
            comboBoxAutoRTestValue.SelectedIndex = index;
        }

        private void initAutoRTestValueAbsoluteDay(int index)
        {
            comboBoxAutoRTestValue.Items.Clear();
            // Absolute day offers 1 to 31, and again index n selects n + 1; valid indexes run from
            // -1 to 30.
            for (int i = 1; i < 32; i++)
                comboBoxAutoRTestValue.Items.Add(i.ToString());
            comboBoxAutoRTestValue.SelectedIndex = index;
        }

        private void initAutoRTestValueWeekDay(int index)
        {
            comboBoxAutoRTestValue.Items.Clear();
            // Uses the invariant-culture day names, Sunday to Saturday in English, so the list
            // does not follow the user's locale. Index 0 is Sunday, and valid indexes run from -1
            // to 6.
            comboBoxAutoRTestValue.Items.AddRange(System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat.DayNames);
            comboBoxAutoRTestValue.SelectedIndex = index;
        }
    }
}
