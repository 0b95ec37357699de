using System;

namespace TORRALIN
{
    /// <summary>
    /// Baseline internal and intercell resistance of 62 cells with the time they were taken, and
    /// the 62 per-cell high resistance thresholds (major or minor).
    /// </summary>
    class CBaseline
    {
        private UInt32 _StartTime = UInt32.MaxValue;
        private UInt16[] _Internal = new UInt16[62];
        private UInt16[] _Intercell = new UInt16[62];
        public UInt16[] _ResistanceThreshold = new UInt16[62];

        public UInt32 StartTime { get { return _StartTime; } }
        public uint GetInternal(int Cell) { return _Internal[Cell]; }
        public uint GetIntercell(int Cell) { return _Intercell[Cell]; }
        public UInt16 ResistanceThreshold(int Cell) { return _ResistanceThreshold[Cell]; }
        public void SetResistanceThreshold(int Cell, UInt16 Value) { _ResistanceThreshold[Cell] = Value; }

        /// <summary>
        /// The reply is the same for every firmware: u32 start time, then 62 × {u16 internal,
        /// u16 intercell}.
        /// </summary>
        public bool loadMonitor(UInt32 firmwareVersion, CPort port)
        {
            port.ResetTx();
            port.SetTxByte((byte)ECommand.GET_R_BASELINE_VALUE);
            bool b = port.SendCommand(259);
            if (b)
            {
                _StartTime = port.GetRxInt32();
                for (int k = 0; k < 62; k++)
                {
                    _Internal[k] = port.GetRxUInt16();
                    _Intercell[k] = port.GetRxUInt16();
                }
            }
            return b;
        }

        /// <summary>
        /// majorminor true asks for the major thresholds (1), false for the minor ones (0).
        /// </summary>
        public bool loadResistanceThresholds(CPort port, bool majorminor)
        {
            port.ResetTx();
            port.SetTxByte((byte)ECommand.CMD_GET_RESISTANCE_THRESHOLDS);
            port.SetTxByte((byte)(majorminor ? 1 : 0));
            bool b = port.SendCommand(131);
            if (b)
            {
                for (int k = 0; k < 62; k++)
                    _ResistanceThreshold[k] = port.GetRxUInt16();
            }
            return b;
        }

        public bool sendResistanceThresholds(CPort port, bool majorminor)
        {
            port.ResetTx();
            port.SetTxByte((byte)ECommand.CMD_SET_RESISTANCE_THRESHOLDS);
            port.SetTxByte((byte)(majorminor ? 1 : 0));
            for (int k = 0; k < 62; k++)
                port.SetTxUInt16(_ResistanceThreshold[k]);
            return port.SendCommand(0);
        }
    }
}
