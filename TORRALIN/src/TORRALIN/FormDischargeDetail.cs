/*
 * Shows one discharge's detail records in a read-only grid. On Load it has CDischargeDetail fetch
 * the records through the port. It then turns each record into a row of five text columns: type
 * label, string, cell, time, and a scaled value with its unit. Finally it binds the grid to that
 * table.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TORRALIN
{
    /// <summary>
    /// Loads one discharge's detail log from the monitor when opened and lists its records.
    /// </summary>
    public partial class FormDischargeDetail : Form
    {
        private ushort dischargeNumber;
        private CPort port;
        private bool tempUnitF;
        private byte totalStringCell;
        private CDischargeDetail dischargeDetail = new CDischargeDetail();

        public FormDischargeDetail(ushort dischargeNumber, CPort port, bool tempUnitF, byte TotalCell, byte TotalStringCell, byte TotalString)
        {
            InitializeComponent();
            this.dischargeNumber = dischargeNumber;
            this.port = port;
            this.tempUnitF = tempUnitF;
            this.totalStringCell = TotalStringCell;
            // Titles count from 1 while the 0-based number goes to loadMonitor, so number 0 shows
            // as Discharge 1.
            this.Text = "Discharge " + (dischargeNumber + 1).ToString() + " Detail";
        }

        private void FormDischargeDetail_Load(object sender, EventArgs e)
        {
            dischargeDetail.loadMonitor(dischargeNumber, port);

            CDateTimeConvert cdtc = new CDateTimeConvert();
            DataTable table = new DataTable();
            table.Columns.Add("Type");
            table.Columns.Add("String");
            table.Columns.Add("Cell");
            table.Columns.Add("Time");
            table.Columns.Add("Value");
            for (uint i = 0; i < dischargeDetail.totalRecord; i++)
            {
                SDischargeDetailRecord r = dischargeDetail.getRecord(i);
                string type, value;
                // Cells are numbered across the strings from 0 and shown from 1.
                string String = (r.cell / Math.Max(1, (int)totalStringCell) + 1).ToString();
                string cell = (r.cell + 1).ToString();
                // Same scales as the realtime data: mV, 1/1024 degree C, 0.01 V.
                switch (r.type)
                {
                    case (byte)EDischargeType.CELL_VOLTAGE:
                        type = "Cell Voltage";
                        // A value of 3350 shows as 3.350 V.
                        value = ((float)r.value / 1000.0F).ToString("0.000") + " V";
                        break;
                    case (byte)EDischargeType.CELL_TEMPERATURE:
                        type = "Cell Temperature";
                        if (tempUnitF)
                            value = ((float)r.value / 1024.0F * 9 / 5 + 32).ToString(".0") + " F";
                        else
                            value = ((float)r.value / 1024.0F).ToString(".0") + " C";
                        break;
                    case (byte)EDischargeType.OV:
                        type = "Overall Voltage";
                        // A value of 5432 shows as 54.32 V; overall readings put the record's cell
                        // number plus 1 in the String column and leave Cell blank.
                        value = ((float)r.value / 100.0F).ToString("0.00") + " V";
                        String = cell;
                        cell = "";
                        break;
                    case (byte)EDischargeType.DISCHARGE_CURRENT:
                        type = "Discharge Current";
                        value = r.value.ToString() + " A";
                        String = cell;
                        cell = "";
                        break;
                    default:
                        // Unknown types show the raw type number and the raw value.
                        type = r.type.ToString();
                        value = r.value.ToString();
                        break;
                }
                table.Rows.Add(type, String, cell, cdtc.Seconds2Date(r.time).TimeString, value);
            }
            dataGridViewDetail.DataSource = table;
        }
    }
}
