using System;

namespace TORRALIN
{
    /// <summary>
    /// The discharge summary list: a u16 count, then per discharge u8 string, u32 start, u32 end,
    /// u16 lowest overall voltage, u16 highest string current and u16 ambient at the end.
    /// </summary>
    class CDischargeSum
    {
        private CDischargeSumRecord[] _record = new CDischargeSumRecord[0];
        public uint total;

        public CDischargeSumRecord GetRecord(uint i)
        {
            return _record[i];
        }

        public bool loadMonitor(CPort port)
        {
            port.ResetTx();
            port.SetTxByte((byte)ECommand.GET_DISCHARGE);
            bool b = port.SendCommand(9);
            total = 0;
            if (b)
            {
                _record = new CDischargeSumRecord[port.GetRxUInt16()];
                for (total = 0; total < _record.Length; total++)
                {
                    CDischargeSumRecord r = _record[total] = new CDischargeSumRecord();
                    r.String = port.GetRxByte();
                    r.StartTime = port.GetRxInt32();
                    r.EndTime = port.GetRxInt32();
                    r.LowOv = port.GetRxUInt16();
                    r.HighStringCurrent = port.GetRxUInt16();
                    r.EndAmbient = port.GetRxUInt16();
                }
            }
            return b;
        }
    }
}
