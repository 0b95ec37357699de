/*
 * Reads the monitor's major or minor alarm list over a CPort, with the constructor's type choosing
 * which command pair is used. Both public loaders go through load, which sends a one-byte command
 * and, on success, replaces the record array and parses the reply in order. GetAlarmRecord then
 * reads the records by index.
 */
using System;

namespace TORRALIN
{
    /// <summary>
    /// The major (type 0) or minor (type 1) alarm list: a u16 count, then per alarm u16 parameter,
    /// u16 value and u32 start time.
    /// </summary>
    class CAlarm
    {
        private byte _type;
        private CAlarmRecord[] _record = new CAlarmRecord[0];
        public int total { get; set; }

        public CAlarm(byte type)
        {
            _type = type;
        }

        public CAlarmRecord GetAlarmRecord(int i)
        {
            return _record[i];
        }

        public bool loadMonitor(CPort port)
        {
            // Type 0 selects the major commands; any other type value selects the minor ones.
            return load(port, _type == 0 ? ECommand.GET_MAJOR_ALARM : ECommand.GET_MINOR_ALARM);
        }

        public bool loadMonitorCurrentLatchedAlarm(CPort port)
        {
            return load(port, _type == 0 ? ECommand.GET_GET_MAJOR_CURRENT_LATCHED_ALARM : ECommand.GET_GET_MINOR_CURRENT_LATCHED_ALARM);
        }

        private bool load(CPort port, ECommand command)
        {
            port.ResetTx();
            port.SetTxByte((byte)command);
            bool b = port.SendCommand(9);
            // On failure total stays 0, while _record keeps the previous list.
            total = 0;
            if (b)
            {
                _record = new CAlarmRecord[port.GetRxUInt16()];
                for (total = 0; total < _record.Length; total++)
                {
                    _record[total] = new CAlarmRecord();
                    _record[total].Parameter = port.GetRxUInt16();
                    _record[total].Value = port.GetRxUInt16();
                    _record[total].StartTime = port.GetRxInt32();
                }
            }
            return b;
        }
    }
}
