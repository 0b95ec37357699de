/*
 * Keeps a start time and up to 62 ground-fault readings. loadMonitor fills them from a CPort
 * request, and CMonitor.Name decides which command is sent and how many readings are read back.
 * Callers then read single entries through getGroundFault, and any entry never loaded reads as
 * zero.
 */
using System;
using System.IO.Ports;

namespace TORRALIN
{
    class CGroundFault
    {
        private Byte _control;
        private UInt32 _startTime;
        public Byte control 
        {
            get { return _control; }
            set { _control = value; }
        }
        public UInt32 startTime 
        { 
            get { return _startTime; }
            set { _startTime = value; } 
        }
        /// <summary>
        /// Has 62 slots, but a load writes at most 61, so the last slot stays zero.
        /// </summary>
        UInt16[] _groundFault = new UInt16[62];

        public CGroundFault()
        {
            for (int i = 0; i < 62; ++i)
            {
                _groundFault[i] = 0;
            }
        }

        public UInt16 getGroundFault(int i)
        {
            // Indices of 62 or more return 0 instead of throwing.
            if (i < 62)
            {
                return _groundFault[i];
            }
            else
            {
                return 0;
            }
        }

        public bool loadMonitor(CPort port)       
        {
            bool result = false;

            // Clears the transmit buffer before queuing byte 37, so nothing left from an earlier
            // request is sent along.
            port.ResetTx();
            port.SetTxByte(37);

            // For any other monitor name nothing is sent, the result is false, and the stored
            // values are left unchanged.
            if ("UXTM" == CMonitor.Name)
            {
                result = port.SendCommand(0x0039);

                if (result)
                {
                    port.GetRxByte(); // header
                    _startTime = port.GetRxInt32();

                    // UXTM returns 23 readings, so slots 23 and up keep whatever they held before.
                    for (int i = 0; i < 23; ++i)
                    {
                        _groundFault[i] = port.GetRxUInt16();
                    }
                }
            }
            else if ("UXIM" == CMonitor.Name)
            {
                result = port.SendCommand(0x0085);

                if (result)
                {
                    port.GetRxByte(); // header
                    _startTime = port.GetRxInt32();

                    for (int i = 0; i < 61; ++i)
                    {
                        _groundFault[i] = port.GetRxUInt16();
                    }
                }
            }

            return result;
        }
    }
}
