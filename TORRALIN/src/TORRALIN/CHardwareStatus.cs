/*
 * Holds a snapshot of the monitor's run state, fetched in one request by loadMonitor and then read
 * through properties. loadMonitor clears dataReady, sends a one-byte request, and on success reads
 * the reply fields in a fixed order, decoding a packed status byte into eight flags and deriving
 * LatchAlarm from the top bit of the active alarm byte. The reply layout depends on CMonitor.Name:
 * only "UXIM_E" carries a two-byte alarm total, the three history counts and the baseline byte,
 * plus the maintenance timer when MainSMBRCForm.Capability_MaintenanceModeAutoRevert is set.
 * Callers should check dataReady or the returned bool before trusting the values.
 */
using System;

namespace TORRALIN
{
    public class CHardwareStatus
    {
        private bool _dataReady;
        private bool _MonitorMode;
        private bool _RTestInProgress;
        private bool _DischargeInProgress;
        private bool _CalibrationInProgress;
        private bool _DiagnosticInProgress;
        private bool _MaintenanceMode;
        private bool _AlarmInProgress;
        private bool _loadHardwareFailure;
        private byte _RTestResult;
        private byte _RTestCell;
        private byte _ActiveDischarge;
        private byte _ActiveAlarm;
        private bool _LatchAlarm = false;
        private UInt32 _DischargeAlarmDisableTimer;
        private UInt32 _RTestAlarmDisableTimer;
        private UInt32 _MaintenanceModeDisableTimer;
        private UInt16 _TotalAlarm;
        private UInt16 _TotalDischarge;
        private UInt32 _RealtimeClock;
        private UInt16 _totalHistoryData;
        private UInt16 _totalHistoryAlarm;
        private UInt16 _totalHistoryResistance;
        private byte _baselineExists;
        /// <summary>
        /// Only dataReady, the history counts and the baseline byte are set here; the other fields
        /// keep their default zero or false. Non-UXIM_E replies never overwrite the history counts,
        /// the baseline byte or the maintenance timer, so those stay at these values.
        /// </summary>
        public CHardwareStatus()
        {
            _dataReady = false;
            _totalHistoryData = 0;
            _totalHistoryAlarm = 0;
            _totalHistoryResistance = 0;
            _baselineExists = 0;
        }
        // dataReady
        public bool dataReady
        {
            get
            {
                return _dataReady;
            }
            set
            {
                _dataReady = value;
            }
        }

        /// <summary>
        /// The history counts are read-only and change only inside loadMonitor, for a UXIM_E reply.
        /// </summary>
        public UInt16 totalHistoryData
        {
            get
            {
                return _totalHistoryData;
            }
        }
        public UInt16 totalHistoryAlarm
        {
            get
            {
                return _totalHistoryAlarm;
            }
        }
        public UInt16 totalHistoryResistance
        {
            get
            {
                return _totalHistoryResistance;
            }
        }

        // MonitorMode
        public bool MonitorMode
        {
            get
            {
                return _MonitorMode;
            }
            // Setters on the status flags change only the local copy; the next successful
            // loadMonitor overwrites every flag from the status byte.
            set
            {
                _MonitorMode = value;
            }
        }
        // RTestInProgress
        public bool RTestInProgress
        {
            get
            {
                return _RTestInProgress;
            }
            set
            {
                _RTestInProgress = value;
            }
        }
        // DischargeInProgress
        public bool DischargeInProgress
        {
            get
            {
                return _DischargeInProgress;
            }
            set
            {
                _DischargeInProgress = value;
            }
        }
        // CalibrationInProgress
        public bool CalibrationInProgress
        {
            get
            {
                return _CalibrationInProgress;
            }
            set
            {
                _CalibrationInProgress = value;
            }
        }
        // DiagnosticInPrograss
        public bool DiagnosticInPrograss
        {
            get
            {
                return _DiagnosticInProgress;
            }
            set
            {
                _DiagnosticInProgress = value;
            }
        }
        // MaintenanceMode
        public bool MaintenanceMode
        {
            get
            {
                return _MaintenanceMode;
            }
            set
            {
                _MaintenanceMode = value;
            }
        }
        // AlarmInProgress
        public bool AlarmInProgress
        {
            get
            {
                return _AlarmInProgress;
            }
            set
            {
                _AlarmInProgress = value;
            }
        }
        /// <summary>
        /// Bit 0x80 of the status byte; like the other flags, its setter changes only the local
        /// copy.
        /// </summary>
        public bool loadHardwareFailure
        {
            get
            {
                return _loadHardwareFailure;
            }
            set
            {
                _loadHardwareFailure = value;
            }
        }
        // RTestResult
        public byte RTestResult
        {
            get
            {
                return _RTestResult;
            }
            set
            {
                _RTestResult = value;
            }
        }

        // RTestCell
        public byte RTestCell
        {
            get
            {
                return _RTestCell;
            }
            set
            {
                _RTestCell = value;
            }
        }
        // ActiveDischarge
        public byte ActiveDischarge
        {
            get
            {
                return _ActiveDischarge;
            }
            set
            {
                _ActiveDischarge = value;
            }
        }
        // ActiveAlarm
        public byte ActiveAlarm
        {
            get
            {
                return _ActiveAlarm;
            }
            set
            {
                _ActiveAlarm = value;
                // Bit 7 of the alarm byte drives LatchAlarm, so assigning through this setter
                // keeps the two consistent: 0x83 sets LatchAlarm true and 0x03 sets it false.
                // LatchAlarm has no setter of its own.
                if ((_ActiveAlarm & 0x80) == 0x80)
                {
                    _LatchAlarm = true;
                }
                else
                {
                    _LatchAlarm = false;
                }
            }
        }
        //LatchAlarm
        public bool LatchAlarm
        {
            get
            {
                return _LatchAlarm;
            }
        }
        // DischargeAlarmDisableTimer
        public UInt32 DischargeAlarmDisableTimer
        {
            get
            {
                return _DischargeAlarmDisableTimer;
            }
            set
            {
                _DischargeAlarmDisableTimer = value;
            }
        }
        // RTestAlarmDisableTimer
        public UInt32 RTestAalrmDisableTimer
        {
            get
            {
                return _RTestAlarmDisableTimer;
            }
            set
            {
                _RTestAlarmDisableTimer = value;
            }
        }
        /// <summary>
        /// Updated only when the monitor is UXIM_E and
        /// MainSMBRCForm.Capability_MaintenanceModeAutoRevert is true; otherwise it keeps its last
        /// value.
        /// </summary>
        public UInt32 MaintenanceModeDisableTimer
        {
            get
            {
                return _MaintenanceModeDisableTimer;
            }
            set
            {
                _MaintenanceModeDisableTimer = value;
            }
        }
        /// <summary>
        /// Holds a one-byte count (0 to 255) from non-UXIM_E replies and a two-byte count from
        /// UXIM_E replies.
        /// </summary>
        public UInt16 TotalAlarm
        {
            get
            {
                return _TotalAlarm;
            }
            set
            {
                _TotalAlarm = value;
            }
        }
        public UInt16 TotalDischarge
        {
            get
            {
                return _TotalDischarge;
            }
            set
            {
                _TotalDischarge = value;
            }
        }
        public UInt32 RealtimeClock
        {
            get
            {
                return _RealtimeClock;
            }
            set
            {
                _RealtimeClock = value;
            }
        }
        public bool baselineExists
        {
            get
            {
                // Only the exact value 1 counts as present; 0 and any other byte, such as 2, give
                // false.
                if (_baselineExists == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        // loadMonitor
        public bool loadMonitor(CPort port)
        {
            // Cleared first, so a failed exchange leaves dataReady false while the other fields
            // keep their previous values.
            _dataReady = false;
            port.ResetTx();
            port.SetTxByte(0x15);
            // The request is the single byte 0x15 in a freshly reset transmit buffer, sent with
            // SendCommand(0x1E); reply fields are read only when it returns true.
            bool Result = port.SendCommand(0x1E);
            if (Result == true)
            {

                byte temp;
                // The first reply byte is the packed status flags. It is held in temp and decoded
                // after the other fields, because the GetRx calls step through the reply in
                // sequence and the fields must be read in exactly this order.
                temp = port.GetRxByte();
                _RTestResult = port.GetRxByte();
                _RTestCell = port.GetRxByte();
                _ActiveDischarge = port.GetRxByte();
                _ActiveAlarm = port.GetRxByte();
                _DischargeAlarmDisableTimer = port.GetRxInt32();
                _RTestAlarmDisableTimer = port.GetRxInt32();
                // TotalAlarm is one byte wide on non-UXIM_E monitors and two bytes on UXIM_E.
                // Choosing the wrong width would misalign TotalDischarge and every field after it.
                if (CMonitor.Name != "UXIM_E") _TotalAlarm = port.GetRxByte();
                else _TotalAlarm = port.GetRxUInt16();
                _TotalDischarge = port.GetRxUInt16();
                _RealtimeClock = port.GetRxInt32();
                // Only UXIM_E replies carry the history counts and the baseline flag. The
                // maintenance timer is read only when the auto-revert capability is also on, so
                // that flag must match what the monitor sends.
                if (CMonitor.Name == "UXIM_E")
                {
                    _totalHistoryData = port.GetRxUInt16();
                    _totalHistoryAlarm = port.GetRxUInt16();
                    _totalHistoryResistance = port.GetRxUInt16();
                    _baselineExists = port.GetRxByte();
                    if (MainSMBRCForm.Capability_MaintenanceModeAutoRevert) _MaintenanceModeDisableTimer = port.GetRxInt32();
                }

                // Each status bit maps to one flag: 0x01 MonitorMode, 0x02 RTestInProgress, 0x04
                // DischargeInProgress, 0x08 CalibrationInProgress, 0x10 DiagnosticInPrograss, 0x20
                // MaintenanceMode, 0x40 AlarmInProgress, 0x80 loadHardwareFailure. For example,
                // 0x41 sets MonitorMode and AlarmInProgress and clears the rest.
                if ((temp & 0x01) == 0x01) { _MonitorMode = true; }
                else { _MonitorMode = false; }
                if ((temp & 0x02) == 0x02) { _RTestInProgress = true; }
                else { _RTestInProgress = false; }
                if ((temp & 0x04) == 0x04) { _DischargeInProgress = true; }
                else { _DischargeInProgress = false; }
                if ((temp & 0x08) == 0x08) { _CalibrationInProgress = true; }
                else { _CalibrationInProgress = false; }
                if ((temp & 0x10) == 0x10) { _DiagnosticInProgress = true; }
                else { _DiagnosticInProgress = false; }
                if ((temp & 0x20) == 0x20) { _MaintenanceMode = true; }
                else { _MaintenanceMode = false; }
                if ((temp & 0x40) == 0x40) { _AlarmInProgress = true; }
                else { _AlarmInProgress = false; }
                if ((temp & 0x80) == 0x80) { _loadHardwareFailure = true; }
                else { _loadHardwareFailure = false; }

                // _ActiveAlarm was written directly above, bypassing the ActiveAlarm setter, so
                // the latch bit is derived here in the same way.
                if ((_ActiveAlarm & 0x80) == 0x80) { _LatchAlarm = true; }
                else { _LatchAlarm = false; }

                // Set only after every field is decoded, so a true dataReady means the whole
                // snapshot came from one reply.
                _dataReady = true;

            }
            return Result;
        }
    }

}
