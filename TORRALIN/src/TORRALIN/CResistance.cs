/*
 * Keeps per-cell internal and intercell readings for up to 62 cells, along with a start time, the
 * cell under test and two charger-cable values, and refreshes them from a CPort reply. loadMonitor
 * sends request code 18 and decodes the reply according to CMonitor.Name. UXTM replies carry 24
 * cells and no cable values; UXIM and UXIM_E replies carry 62 cells followed by both cable values.
 * RTestControl sends a separate control request and only reports whether the send succeeded.
 */
using System;
using System.Linq;

namespace TORRALIN
{
    class CResistance
    {
        private UInt32 _StartTime;
        private byte _CurrentCellInTest;
        private ushort[] _Internal = new ushort[62];
        private ushort[] _Intercell = new ushort[62];
        private ushort _chargerCablePositive;
        private ushort _chargerCableNegtive;

        public CResistance()
        {
            for (int i = 0; i < 62; i++)
            {
                _Internal[i] = 0;
                _Intercell[i] = 0;
            }
            _chargerCablePositive = 0;
            _chargerCableNegtive = 0;
            // UInt32.MaxValue is the value until a successful reply supplies one; failed loads do
            // not reset it.
            _StartTime = UInt32.MaxValue;
        }
        public UInt32 StartTime
        {
            get
            {
                return _StartTime;
            }
        }
    
        public byte CurrentCellInTest
        {
            get
            {
                return _CurrentCellInTest;
            }
        }
        /// <summary>
        /// An index of 62 or more returns 0 here and in GetIntercell.
        /// </summary>
        public uint GetInternal(int Cell)
        {
            if (Cell < 62)
                return _Internal[Cell];
                else
                    return 0;
        }
        public uint GetIntercell(int Cell)
        {
            if( Cell < 62)
                    return _Intercell[Cell];
                else
                    return 0;
        }
        public ushort chargerCablePositive
        {
            get
            {
                return _chargerCablePositive;
            }
        }
        public ushort chargerCableNegtive
        {
            get
            {
                return _chargerCableNegtive;
            }
        }

        public bool loadMonitor( CPort port)
        {
            //from user unit

            bool b = false;

            port.ResetTx();
            port.SetTxByte(18);
            if (CMonitor.Name == "UXTM")
            {
                b = port.SendCommand(109);

                if (b)
                {
                    // Reads a discarded byte, the start time, the cell number and then one
                    // internal/intercell pair per cell; reading a pair in the other order would
                    // swap the two arrays.
                    port.GetRxByte(); //Function Code
                    _StartTime = port.GetRxInt32();
                    _CurrentCellInTest = port.GetRxByte();
                    // Only 24 cells are read; the cable fields are absent from this reply and keep
                    // their previous values on success.
                    for (int k = 0; k < 24; k++)
                    {
                        _Internal[k] = port.GetRxUInt16();
                        _Intercell[k] = port.GetRxUInt16();
                    }
                }

                else
                {
                    // On failure the 24 cells and both cable values are zeroed, while the start
                    // time and current cell keep their old values.
                    for (int k = 0; k < 24; k++)
                    {
                        _Internal[k] = 0;
                        _Intercell[k] = 0;
                    }
                    _chargerCablePositive = 0;
                    _chargerCableNegtive = 0;
                }
            }
            else if (CMonitor.Name == "UXIM")
            {
                b = port.SendCommand(265);

                if (b)
                {
                    port.GetRxByte(); //Function Code
                    _StartTime = port.GetRxInt32();
                    _CurrentCellInTest = port.GetRxByte();
                    for (int k = 0; k < 62; k++)
                    {
                        _Internal[k] = port.GetRxUInt16();
                        _Intercell[k] = port.GetRxUInt16();
                    }
                    _chargerCablePositive = port.GetRxUInt16();
                    _chargerCableNegtive = port.GetRxUInt16();
                }

                else
                {
                    for (int k = 0; k < 62; k++)
                    {
                        _Internal[k] = 0;
                        _Intercell[k] = 0;
                    }
                    _chargerCablePositive = 0;
                    _chargerCableNegtive = 0;
                }
            }
            else if (CMonitor.Name == "UXIM_E")
            {
                b = port.SendCommand(265);

                if (b)
                {
                    port.GetRxByte(); //Function Code
                    _StartTime = port.GetRxInt32();
                    _CurrentCellInTest = port.GetRxByte();
                    for (int k = 0; k < 62; k++)
                    {
                        _Internal[k] = port.GetRxUInt16();
                        _Intercell[k] = port.GetRxUInt16();
                    }
                    _chargerCablePositive = port.GetRxUInt16();
                    _chargerCableNegtive = port.GetRxUInt16();
                }

                else
                {
                    for (int k = 0; k < 62; k++)
                    {
                        _Internal[k] = 0;
                        _Intercell[k] = 0;
                    }
                    _chargerCablePositive = 0;
                    _chargerCableNegtive = 0;
                }
            }

            return b;
        }

        /// <summary>
        /// Sends code 8 followed by the function and cell bytes and returns SendCommand's result;
        /// no reply is read and no stored value changes.
        /// </summary>
        public bool RTestControl(byte Function, byte CellNumber, CPort port)
        {
            port.ResetTx();
            port.SetTxByte(8); //funciton Code
            port.SetTxByte(Function);
            port.SetTxByte(CellNumber);
            return port.SendCommand(0);
        }
    }
}
