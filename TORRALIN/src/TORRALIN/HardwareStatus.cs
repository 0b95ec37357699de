/*
 * Shows a CHardwareStatus snapshot as read-only text, one label and value per line, built once
 * when the form is constructed.
 */
using System.Windows.Forms;

namespace TORRALIN
{
    /// <summary>
    /// Read-only view of the last hardware status read from the monitor.
    /// </summary>
    public partial class HardwareStatus : Form
    {
        /// <summary>
        /// Fills the text box after InitializeComponent has created it, so the form needs no Load
        /// handler.
        /// </summary>
        public HardwareStatus(CHardwareStatus hs)
        {
            InitializeComponent();

            // Only the monitor clock is converted, from its seconds count to a time string; every
            // other field appears in its own string form through concatenation.
            CDateTimeConvert cdtc = new CDateTimeConvert();
            // The line order is fixed here, so showing a new field means adding a line to this
            // array.
            textBoxStatus.Lines = new string[] {
                "Monitor mode: " + hs.MonitorMode,
                "Maintenance mode: " + hs.MaintenanceMode,
                "Resistance test in progress: " + hs.RTestInProgress,
                "Discharge in progress: " + hs.DischargeInProgress,
                "Calibration in progress: " + hs.CalibrationInProgress,
                "Diagnostic in progress: " + hs.DiagnosticInPrograss,
                "Alarm in progress: " + hs.AlarmInProgress,
                "Hardware failure: " + hs.loadHardwareFailure,
                "Resistance test result: " + hs.RTestResult,
                "Resistance test cell: " + hs.RTestCell,
                "Active discharge: " + hs.ActiveDischarge,
                "Active alarm: " + hs.ActiveAlarm,
                "Latched alarm: " + hs.LatchAlarm,
                "Discharge alarm disable timer: " + hs.DischargeAlarmDisableTimer,
                "Resistance test alarm disable timer: " + hs.RTestAalrmDisableTimer,
                "Maintenance mode timer: " + hs.MaintenanceModeDisableTimer,
                "Total alarms: " + hs.TotalAlarm,
                "Total discharges: " + hs.TotalDischarge,
                "Monitor clock: " + cdtc.Seconds2Date(hs.RealtimeClock).TimeString,
                "History data records: " + hs.totalHistoryData,
                "History alarm records: " + hs.totalHistoryAlarm,
                "History resistance records: " + hs.totalHistoryResistance,
                "Baseline exists: " + hs.baselineExists
            };
        }
    }
}
