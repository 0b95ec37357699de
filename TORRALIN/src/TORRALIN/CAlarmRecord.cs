using System;

namespace TORRALIN
{
    /// <summary>
    /// One alarm. Parameter: bits 12 and up the code (en_Parameter), bit 11 high (clear = low),
    /// bit 10 latched, bits 7-9 string, bits 0-6 cell (both zero-based). Value is in the unit of
    /// the parameter.
    /// </summary>
    class CAlarmRecord
    {
        public UInt16 Parameter;
        public UInt16 Value;
        public UInt32 StartTime;
    }
}
