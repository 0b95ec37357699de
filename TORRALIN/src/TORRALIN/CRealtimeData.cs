/*
 * Caches one monitor's live values and refreshes them from a CPort: each load resets the transmit
 * buffer, writes a function code and request bytes, sends, and decodes the reply in a fixed field
 * order while scaling raw integers. The values are per-string readings, per-cell readings, ambient
 * values, a digital-input byte and ground-fault figures. The request and reply layout are chosen
 * from the static CMonitor.Name; methods that branch on it send nothing and return false when it
 * matches none of "UXTM", "UXIM" and "UXIM_E". The _dataReady flag is cleared when a load starts
 * and set once a reply is decoded. Both Modbus methods first wait up to about two seconds for that
 * flag, so a load still running delays them. A failed realtime load writes -1 into the cell
 * arrays.
 */
using System;

namespace TORRALIN
{
    class CRealtimeData
    {
        /// <summary>
        /// Cleared at the start of each load and set again only after a reply has been decoded;
        /// sendModbusData and loadModbusData poll it before building their own request.
        /// </summary>
        private bool _dataReady;
        /// <summary>
        /// Stored and returned through the property only; none of the load methods read or write
        /// it.
        /// </summary>
        private byte _totalCell;
        /// <summary>
        /// One slot per string, indices 0 to 3; the UXIM and UXIM_E replies fill only slot 0, so
        /// slots 1 to 3 keep whatever was there before.
        /// </summary>
        private float[] _Ov = new float[4];
        private float[] _StringCurrent = new float[4];
        private float[] _RippleCurrent = new float[4];
        /// <summary>
        /// Sized for 62 cells; a UXTM reply fills only indices 0 to 23 and the remaining entries
        /// keep their earlier values.
        /// </summary>
        private float[] _CellVoltage = new float[62];
        private float[] _CellTemperature = new float[62];
        private float _Ambient;
        private float _Ambient_1;
        private float _PowerCurrent;
        private byte _DigitalInputAndPowerSelection;
        /// <summary>
        /// Raw ground-fault values as received; the matching ...V fields come from the same reply
        /// divided by 1000.
        /// </summary>
        private UInt32 _positiveGroundFault;
        private UInt32 _negativeGroundFault;
        private float _positiveGroundFaultV;
        private float _negativeGroundFaultV;
        public CRealtimeData()
        {
            _dataReady = false;
            for (int i = 0; i < 4; i++)
            {
                _Ov[i] = 0.0F;
                _StringCurrent[i] = 0.0F;
                _RippleCurrent[i] = 0.0F;
            }
            for (int i = 0; i < 62; i++)
            {
                _CellVoltage[i] = 0.0F;
                _CellTemperature[i] = 0.0F;
            }
            _Ambient = 0.0F;
            _PowerCurrent = 0;
            _DigitalInputAndPowerSelection = 0;
            _positiveGroundFault = 0;
            _negativeGroundFault = 0;
        }
        public bool dataReady
        {
            get
            {
                return _dataReady;
            }
        }
        public byte totalCell
        {
            get
            {
                return _totalCell;
            }
            set
            {
                _totalCell = value;
            }
        }
        /// <summary>
        /// An index of 4 or more returns 0 instead of throwing; the same rule, with 62 as the
        /// limit, holds for the cell getters below.
        /// </summary>
        public float GetOv(int String)
        {
            if( String < 4)
                return _Ov[String];
            else
                return 0.0F;
        }
        public float GetStringCurrent(int String)
        {
            if (String < 4)
                return _StringCurrent[String];
            else
                return 0.0F;
        }
        public float GetRippleCurrent(int String)
        {
            if (String < 4)
                return _RippleCurrent[String];
            else
                return 0.0F;
        }
        /// <summary>
        /// After a failed realtime load the entries written by that load read -1, which differs
        /// from the 0 they hold after construction.
        /// </summary>
        public float GetCellVoltage(int Cell)
        {
            if( Cell < 62)
                return _CellVoltage[Cell];
            else
                return 0.0F;
        }
        public float GetCellTemperature(int Cell)
        {
            if (Cell < 62)
                return _CellTemperature[Cell];
            else
                return 0.0F;
        }
        public float Ambient
        {
            get
            {
                return _Ambient;
            }
        }
        public float Ambient_1
        {
            get
            {
                return _Ambient_1;
            }
        }
        public float PowerCurrent
        {
            get
            {
                return _PowerCurrent;
            }
        }
        public byte DigitalInputAndPowerSelection
        {
            get
            {
                return _DigitalInputAndPowerSelection;
            }
        }
        public UInt32 positiveGroundFault
        {
            get
            {
                return _positiveGroundFault;
            }
        }
        public UInt32 negativeGroundFault
        {
            get
            {
                return _negativeGroundFault;
            }
        }
        public float positiveGroundFaultV
        {
            get
            {
                return _positiveGroundFaultV;
            }
        }
        public float negativeGroundFaultV
        {
            get
            {
                return _negativeGroundFaultV;
            }
        }
        /// <summary>
        /// A hardware value of 0xFF takes the path that talks to the port. Any other value returns
        /// true at once without sending anything, so the stored readings and dataReady stay exactly
        /// as they were.
        /// </summary>
        public bool loadMonitor(byte hardware, CPort port)
        {
            if (hardware == 0xFF)
                return loadUXTMRealtimeData( port);
            else
                return loadUXIMRealtimeData(port);
        }
        private bool loadUXIMRealtimeData( CPort port)
        {
            return true;
        }
        private bool loadUXTMRealtimeData(CPort port)
        {
            // Stays false when CMonitor.Name matches none of the three branches, so that case
            // returns false with nothing sent.
            bool b = false;

            // Cleared before sending so anyone checking dataReady during the exchange sees the
            // readings as not current.
            _dataReady = false;

            // The buffer is reset first so the function-code byte is the first byte of the
            // request.
            port.ResetTx();
            port.SetTxByte(17); //function code
            if (CMonitor.Name == "UXTM")
            {
                b = port.SendCommand(141);

                if (b)
                {
                    byte xx;
                    UInt32 u;
                    // The fields are read in one fixed sequence, so the order of these Get calls
                    // fixes how the reply is decoded; moving or dropping one read shifts every
                    // value after it.
                    xx = port.GetRxByte(); //Function Code
                    for (int i = 0; i < 4; i++)
                    {
                        // Ov arrives in hundredths, e.g. raw 5432 becomes 54.32.
                        _Ov[i] = (float)(port.GetRxUInt16() / 100.0F);
                        u = port.GetRxInt32();
                        // Current is a magnitude with a flag in the top bit: set means the masked
                        // value is kept positive, clear means the value is negated, so 0x80000005
                        // gives 5.0 and 0x00000005 gives -5.0.
                        if ((u & 0x80000000) == 0x80000000)
                        {
                            u = (UInt32)(u & ~0x80000000);
                            _StringCurrent[i] = (float)u;
                        }
                        else
                            _StringCurrent[i] = (float)u * (-1.0F);

                        _RippleCurrent[i] = (float)port.GetRxUInt16();

                    }
                    // This reply carries only the first 24 cells; indices 24 to 61 are not
                    // touched.
                    for (int i = 0; i < 24; i++)
                    {
                        // Voltage is in thousandths (2150 becomes 2.15) and temperature in steps
                        // of 1/1024 (25600 becomes 25.0).
                        _CellVoltage[i] = (float)port.GetRxUInt16() / 1000.0F;
                        _CellTemperature[i] = (float)port.GetRxUInt16() / 1024.0F;
                    }
                    _Ambient = (float)port.GetRxUInt16() / 1024.0F;
                    _PowerCurrent = (float)port.GetRxUInt16();
                    _DigitalInputAndPowerSelection = port.GetRxByte();
                    _dataReady = true;
                }
                else
                {
                    // On a failed send only these 24 cell entries are marked -1; strings, ambient
                    // and the other fields keep their previous values.
                    for (int i = 0; i < 24; i++)
                    {
                        _CellVoltage[i] = (float)(-1.0F);
                        _CellTemperature[i] = (float)(-1.0F);
                    }
                }
            }
            else if (CMonitor.Name == "UXIM")
            {
                // Same request bytes as UXTM with a different SendCommand argument; the reply
                // holds one string, all 62 cells and a second ambient value.
                b = port.SendCommand(269);

                if (b)
                {
                    byte xx;
                    UInt32 u;
                    xx = port.GetRxByte(); //Function Code
                    // Uses the same hundredths scaling and the same top-bit sign rule as the UXTM
                    // branch, applied to slot 0 only.
                    _Ov[0] = (float)(port.GetRxUInt16() / 100.0F);
                    u = port.GetRxInt32();
                    if ((u & 0x80000000) == 0x80000000)
                    {
                        u = (UInt32)(u & ~0x80000000);
                        _StringCurrent[0] = (float)u;
                    }
                    else
                        _StringCurrent[0] = (float)u * (-1.0F);

                    _RippleCurrent[0] = (float)port.GetRxUInt16();

                    for (int i = 0; i < 62; i++)
                    {
                        _CellVoltage[i] = (float)port.GetRxUInt16() / 1000.0F;
                        _CellTemperature[i] = (float)port.GetRxUInt16() / 1024.0F;
                    }
                    _Ambient = (float)port.GetRxUInt16() / 1024.0F;
                    // Same 1/1024 scaling as the first ambient value; the power-current field is
                    // absent from this reply and keeps its previous value.
                    _Ambient_1 = (float)port.GetRxUInt16() / 1024.0F;
                    _DigitalInputAndPowerSelection = port.GetRxByte();
                    _dataReady = true;
                }
                else
                {
                    // All 62 cells are marked -1 on failure.
                    for (int i = 0; i < 62; i++)
                    {
                        _CellVoltage[i] = (float)(-1.0F);
                        _CellTemperature[i] = (float)(-1.0F);
                    }
                }
            }
            else if (CMonitor.Name == "UXIM_E")
            {
                // Decodes exactly like the UXIM branch, except that four ground-fault values
                // follow the digital-input byte.
                b = port.SendCommand(269);

                if (b)
                {
                    byte xx;
                    UInt32 u;
                    xx = port.GetRxByte(); //Function Code
                    _Ov[0] = (float)(port.GetRxUInt16() / 100.0F);
                    u = port.GetRxInt32();
                    if ((u & 0x80000000) == 0x80000000)
                    {
                        u = (UInt32)(u & ~0x80000000);
                        _StringCurrent[0] = (float)u;
                    }
                    else
                        _StringCurrent[0] = (float)u * (-1.0F);

                    _RippleCurrent[0] = (float)port.GetRxUInt16();

                    for (int i = 0; i < 62; i++)
                    {
                        _CellVoltage[i] = (float)port.GetRxUInt16() / 1000.0F;
                        _CellTemperature[i] = (float)port.GetRxUInt16() / 1024.0F;
                    }
                    _Ambient = (float)port.GetRxUInt16() / 1024.0F;
                    _Ambient_1 = (float)port.GetRxUInt16() / 1024.0F;
                    _DigitalInputAndPowerSelection = port.GetRxByte();
                    // The voltages are divided by 1000 through a double, e.g. 12345 becomes
                    // 12.345.
                    _positiveGroundFault = port.GetRxInt32();
                    _negativeGroundFault = port.GetRxInt32();
                    _positiveGroundFaultV = (float)((float)port.GetRxInt32() / 1000.0);
                    _negativeGroundFaultV = (float)((float)port.GetRxInt32() / 1000.0);
                    _dataReady = true;
                }
                else
                {
                    for (int i = 0; i < 62; i++)
                    {
                        _CellVoltage[i] = (float)(-1.0F);
                        _CellTemperature[i] = (float)(-1.0F);
                    }
                    // Unlike the UXIM branch, a failed UXIM_E load also zeroes the four
                    // ground-fault values.
                    _positiveGroundFault = 0;
                    _negativeGroundFault = 0;
                    _positiveGroundFaultV = 0.0F;
                    _negativeGroundFaultV = 0.0F;
                }
            }
            // False for a failed send or an unrecognised name; true means every field of that
            // branch's layout was read.
            return b;
        }
        /// <summary>
        /// Requests only the four ground-fault values. For UXTM it returns true without sending
        /// anything, and both the fields and the cleared dataReady stay as they are.
        /// </summary>
        public bool loadPNGroundFault(CPort port)
        {
            bool b = false;

            _dataReady = false;
            port.ResetTx();
            port.SetTxByte(41); //function code
            if (CMonitor.Name == "UXTM")
            {
                b = true;
            }
            else if (CMonitor.Name == "UXIM")
            {
                // UXIM and UXIM_E are handled identically here; the four values are read from the
                // start of the reply with no leading byte skipped.
                b = port.SendCommand(15);
                if (b)
                {
                    _positiveGroundFault = port.GetRxInt32();
                    _negativeGroundFault = port.GetRxInt32();
                    _positiveGroundFaultV = (float)((float)port.GetRxInt32() / 1000.0);
                    _negativeGroundFaultV = (float)((float)port.GetRxInt32() / 1000.0);
                    _dataReady = true;
                }
                else
                {
                    // A failed send zeroes the values rather than leaving old ones in place.
                    _positiveGroundFault = 0;
                    _negativeGroundFault = 0;
                    _positiveGroundFaultV = 0.0F;
                    _negativeGroundFaultV = 0.0F;
                }
            }
            else if (CMonitor.Name =="UXIM_E")
            {
                b = port.SendCommand(15);
                if (b)
                {
                    _positiveGroundFault = port.GetRxInt32();
                    _negativeGroundFault = port.GetRxInt32();
                    _positiveGroundFaultV = (float)((float)port.GetRxInt32() / 1000.0);
                    _negativeGroundFaultV = (float)((float)port.GetRxInt32() / 1000.0);
                    _dataReady = true;
                }
                else
                {
                    _positiveGroundFault = 0;
                    _negativeGroundFault = 0;
                    _positiveGroundFaultV = 0.0F;
                    _negativeGroundFaultV = 0.0F;
                }
            }
            return b;
        }
        /// <summary>
        /// The request has the same shape as the read built in loadModbusData: a 0 byte, the value
        /// 4, a start value and a second 16-bit value. The reply is decoded with the same
        /// four-value ground-fault layout as loadPNGroundFault.
        /// </summary>
        public bool loadModbusCellVoltage(CPort port)
        {
            bool b = false;

            _dataReady = false;
            port.ResetTx();
            port.SetTxByte(50); //function code
            port.SetTxByte(0);
            port.SetTxByte(4);
            port.SetTxUInt16(0x8332);
            port.SetTxUInt16(0x64);

            if (CMonitor.Name == "UXTM")
            {
                // UXTM returns true without sending, and dataReady stays false afterwards.
                b = true;
            }
            else if (CMonitor.Name == "UXIM")
            {
                b = port.SendCommand(210);
                if (b)
                {
                    _positiveGroundFault = port.GetRxInt32();
                    _negativeGroundFault = port.GetRxInt32();
                    _positiveGroundFaultV = (float)((float)port.GetRxInt32() / 1000.0);
                    _negativeGroundFaultV = (float)((float)port.GetRxInt32() / 1000.0);
                    _dataReady = true;
                }
                else
                {
                    _positiveGroundFault = 0;
                    _negativeGroundFault = 0;
                    _positiveGroundFaultV = 0.0F;
                    _negativeGroundFaultV = 0.0F;
                }
            }
            else if (CMonitor.Name == "UXIM_E")
            {
                b = port.SendCommand(210);
                if (b)
                {
                    _positiveGroundFault = port.GetRxInt32();
                    _negativeGroundFault = port.GetRxInt32();
                    _positiveGroundFaultV = (float)((float)port.GetRxInt32() / 1000.0);
                    _negativeGroundFaultV = (float)((float)port.GetRxInt32() / 1000.0);
                    _dataReady = true;
                }
                else
                {
                    _positiveGroundFault = 0;
                    _negativeGroundFault = 0;
                    _positiveGroundFaultV = 0.0F;
                    _negativeGroundFaultV = 0.0F;
                }
            }
            return b;
        }
        /// <summary>
        /// Writes howManyRegs values from u starting at inreg; only inreg values of 40000 and above
        /// lead to a request.
        /// </summary>
        public bool sendModbusData(CPort port, UInt16 inreg, UInt16 howManyRegs, UInt16[] u)
        {

            bool b = false;
            UInt16 uu = inreg;
            int retry = 0;

            // Waits for a load in progress with up to 20 polls of 100 ms (about 2 s), then
            // continues whether or not the flag was set.
            while ((_dataReady == false) && (retry < 20))
            {
                System.Threading.Thread.Sleep(100);
                retry++;
            }


            // The flag stays false when this method returns, including on the early return below.
            // It is set again only by a later successful load or by loadModbusData.
            _dataReady = false;
            port.ResetTx();
            port.SetTxByte(50); //function code
            port.SetTxByte(0);
            // An inreg value from 40000 up becomes an offset from 40001, e.g. 40270 becomes 269,
            // and is sent with code 16. A lower value returns false before anything is sent.
            if (uu >= 40000)
            {
                port.SetTxByte(16);
                uu -= 40001;
            }
            else
                return b;

            port.SetTxUInt16(uu);
            port.SetTxUInt16(howManyRegs);
            // The byte count is twice the register count and the cast keeps only the low 8 bits,
            // so 3 registers give 6 but 200 would give 144.
            port.SetTxByte((Byte)(howManyRegs*2));
            // u must hold at least howManyRegs entries or the indexing throws.
            for(UInt16 i=0; i<howManyRegs; i++)
                port.SetTxUInt16(u[i]);


            // The request goes out only for UXIM_E; the other two names report success with
            // nothing transmitted.
            if ((CMonitor.Name == "UXTM") || 
                (CMonitor.Name == "UXIM"))
            {
                b = true;
            }
            else if (CMonitor.Name == "UXIM_E")
            {
                b = port.SendCommand(210);
            }
            return b;
        }

        /// <summary>
        /// Reads starting at inreg and decodes the reply into str, u or i32 according to inreg. All
        /// three arrays are allocated before anything else, so callers get zero or null entries for
        /// whatever the chosen layout does not fill.
        /// </summary>
        public bool loadModbusData(CPort port, UInt16 inreg, out string[] str, out UInt16[] u, out int[] i32)
        {
            bool b = false;
            UInt16 uu = inreg;
            str = new string[200];
            u = new UInt16[496];
            i32 = new int[200];
            Byte[] bb = new Byte[200];
            UInt32[] d = new UInt32[200];

            Byte x, xx, xxx;
            int retry = 0;

            // Same bounded wait for dataReady as in sendModbusData.
            while ((_dataReady == false) && (retry < 20))
            {
                System.Threading.Thread.Sleep(100);
                retry++;
            }


            _dataReady = false;
            port.ResetTx();
            port.SetTxByte(50); //function code
            port.SetTxByte(0);
            // This follows the Modbus read conventions. An address from 40000 up uses code 3 and
            // an offset from 40001 (40270 gives 269); a lower one uses code 4 and an offset from
            // 30001 (30688 gives 687).
            if (uu >= 40000)
            {
                port.SetTxByte(3);
                uu -= 40001;
            }
            else
            {
                port.SetTxByte(4);
                uu -= 30001;
            }

            port.SetTxUInt16(uu);
            // The value 100 follows the start offset for every address; each case below reads only
            // as many bytes as its layout needs.
            port.SetTxUInt16(100);

            // Only UXIM_E sends; for UXTM and UXIM the method returns true with the freshly
            // allocated, empty output arrays.
            if ((CMonitor.Name == "UXTM") ||
                (CMonitor.Name == "UXIM"))
            {
                b = true;
            }
            else if (CMonitor.Name == "UXIM_E")
            {
                b = port.SendCommand(210);
                if (b)
                {
                    // Three leading reply bytes are consumed before the payload and not used.
                    x = port.GetRxByte();
                    xx = port.GetRxByte();
                    xxx = port.GetRxByte();
                    // The switch uses the caller's inreg, not the offset; an address with no case
                    // leaves the outputs empty and still returns true.
                    switch (inreg)
                    {
                        case 30688:
                            u[0] = port.GetRxUInt16();
                            break;
                        case 30529:
                            // Reads 32 records, each a packed word, a 16-bit value and a 32-bit
                            // seconds count. Each record fills six i32 slots starting at i*6, so
                            // record 3 occupies i32[18] to i32[23].
                            for (int i = 0; i < 32; i++)
                            {
                                u[i] = port.GetRxUInt16();
                                // The packed word splits into the top 4 bits (0 is replaced with
                                // 2), bit 11, bits 7 to 10 and bits 0 to 6, so 0x1A85 gives 1, 1,
                                // 5 and 5.
                                i32[i * 6 + 0] = u[i] >> 12;
                                if (i32[i * 6 + 0] == 0)
                                    i32[i * 6 + 0] = 2;
                                i32[i * 6 + 1] = (int)((u[i] >> 11) & 0x01);
                                i32[i * 6 + 2] = (int)((u[i] >> 7) & 0x0F);
                                i32[i * 6 + 3] = (int)u[i] & 0x7F;
                                i32[i * 6 + 4] = (int)port.GetRxUInt16();
                                i32[i * 6 + 5] = (int)port.GetRxInt32();
                                // The seconds value passes through int and back to uint unchanged,
                                // so an all-ones reply still reaches the 0xFFFFFFFF check and
                                // becomes "N/A".
                                str[i] = getTimeStringFromSeconds((uint)i32[i * 6 + 5]);
                            }
                            break;
                        case 30683:
                            // Two groups of four bytes, each joined with dots in read order, are
                            // followed by a skipped byte, a byte mapped to a letter and a 16-bit
                            // value.
                            str[0] = port.GetRxByte().ToString();
                            str[0] = str[0] + "." + port.GetRxByte().ToString();
                            str[0] = str[0] + "." + port.GetRxByte().ToString();
                            str[0] = str[0] + "." + port.GetRxByte().ToString();
                            str[1] = port.GetRxByte().ToString();
                            str[1] = str[1] + "." + port.GetRxByte().ToString();
                            str[1] = str[1] + "." + port.GetRxByte().ToString();
                            str[1] = str[1] + "." + port.GetRxByte().ToString();
                            xx = port.GetRxByte();
                            u[0] = (UInt16)port.GetRxByte();
                            // Values 0 to 7 map to A to H; any other value leaves str[2] null.
                            switch (u[0])
                            {
                                case 0:
                                    str[2] = "A";
                                    break;
                                case 1:
                                    str[2] = "B";
                                    break;
                                case 2:
                                    str[2] = "C";
                                    break;
                                case 3:
                                    str[2] = "D";
                                    break;
                                case 4:
                                    str[2] = "E";
                                    break;
                                case 5:
                                    str[2] = "F";
                                    break;
                                case 6:
                                    str[2] = "G";
                                    break;
                                case 7:
                                    str[2] = "H";
                                    break;
                            }
                            u[1] = port.GetRxUInt16();
                            // An all-zero second group makes the call return false even though the
                            // reply was fully read.
                            if ((str[1] == "0.0.0.0") || (str[1] == ""))
                                b = false;
                            break;
                        case 30685:
                            str[0] = port.GetRxByte().ToString();
                            str[0] = str[0] + "." + port.GetRxByte().ToString();
                            str[0] = str[0] + "." + port.GetRxByte().ToString();
                            str[0] = str[0] + "." + port.GetRxByte().ToString();
                            break;
                        case 30687:
                            xx = port.GetRxByte();
                            // Uses the same skipped byte and 0 to 7 letter mapping as above,
                            // stored in str[0].
                            u[0] = (UInt16)port.GetRxByte();
                            switch (u[0])
                            {
                                case 0:
                                    str[0] = "A";
                                    break;
                                case 1:
                                    str[0] = "B";
                                    break;
                                case 2:
                                    str[0] = "C";
                                    break;
                                case 3:
                                    str[0] = "D";
                                    break;
                                case 4:
                                    str[0] = "E";
                                    break;
                                case 5:
                                    str[0] = "F";
                                    break;
                                case 6:
                                    str[0] = "G";
                                    break;
                                case 7:
                                    str[0] = "H";
                                    break;
                            }
                            break;
                        case 30697:
                        case 39033:
                            for (int i = 0; i < 62; i++)
                            {
                                i32[i] = (int)port.GetRxInt32();
                            }
                            break;
                        case 30821:
                            str[0] = port.GetRxUInt16().ToString();
                            break;

                        //read output coils (0xxxx)
                        case 33906:
                            for (int i = 0; i < 62; i++)
                            {
                                u[i] = port.GetRxUInt16();
                            }
                            break;

                        //read input discretes (0xxxx)
                        case 39224:
                            bb = new Byte[8] { 0x01, 0x02, 0x04, 0x08, 0x10, 0x20, 0x40, 0x80 };
                            // Builds 30 entries from 8 bytes each, consuming 240 bytes; bit j of
                            // entry i comes from bit j of byte j, so bytes 0x01, 0x03 and six 0x00
                            // give 3.
                            for (int i = 0; i < 30; i++)
                            {
                                for (int j = 0; j < 8; j++)
                                    u[i] |= (Byte)(port.GetRxByte() & bb[j]);
                            }
                            break;

                        //read input discretes (0xxxx)
                        case 39244:
                            for (int i = 0; i < 62; i++)
                                u[i] = port.GetRxUInt16();
                            break;

                        case 39704:
                            for (int i = 0; i < 200; i++)
                            {
                                u[i] = port.GetRxUInt16();
                            }
                            break;

                        //read holding register
                        case 35376:
                            // Each of the 496 u slots receives one byte, not a 16-bit value.
                            for (int i = 0; i < 496; i++)
                                u[i] = port.GetRxByte();
                            break;

                        //read device information
                        case 39031:
                            u[0] = port.GetRxByte();
                            u[1] = port.GetRxByte();
                            break;

                        //read UX internal model name
                        case 40270:
                            // str[0] starts null and concatenation treats that as empty, so it
                            // ends as exactly the 16 received characters, one per byte.
                            for (int i = 0; i < 16; i++)
                            {
                                bb[i] = port.GetRxByte();
                                str[0] += ((char)(bb[i])).ToString();
                                str[0].Trim();
                            }
                            break;
                        case 30657:
                            for (int i = 0; i < 13; i++)
                            {
                                bb[i] = port.GetRxByte();
                                str[0] += ((char)(bb[i])).ToString();
                                str[0].Trim();
                            }
                            break;
                        case 30670:
                            for (int i = 0; i < 13; i++)
                            {
                                bb[i] = port.GetRxByte();
                                str[0] += ((char)(bb[i])).ToString();
                                str[0].Trim();
                            }
                            break;

                        //read UX comm options
                        case 40386:
                            for (int i = 0; i < 21; i++)
                            {
                                bb[i] = port.GetRxByte();
                                str[0] += ((char)(bb[i])).ToString();
                                str[0].Trim();
                            }
                            break;
                        case 41250:
                            for (int i = 0; i < 84; i++)
                            {
                                bb[i] = port.GetRxByte();
                                str[0] += ((char)(bb[i])).ToString();
                                str[0].Trim();
                            }
                            // str[0] holds exactly 84 characters here, so each 21-character
                            // Substring slice is in range.
                            string str1 = str[0].Substring(0, 21).Trim();
                            string str2 = str[0].Substring(21, 21).Trim();
                            string str3 = str[0].Substring(42, 21).Trim();
                            string str4 = str[0].Substring(63, 21).Trim();
                            break;

                        //read global controls - enable alarm messages
                        case 42786:
                            u[0] = port.GetRxByte();
                            break;
                        //read global controls - enable alarm output
                        case 42850:
                            u[0] = port.GetRxByte();
                            break;
                        //read Intertier Slave Info
                        case 49073:
                            u[0] = port.GetRxUInt16();
                            u[1] = port.GetRxUInt16();
                            u[2] = port.GetRxUInt16();
                            u[3] = port.GetRxUInt16();
                            break;
                        //Round Robin Info
                        case 49075:
                            u[0] = port.GetRxUInt16();
                            u[1] = port.GetRxUInt16();
                            break;
                        //Manually removed Info
                        case 49076:
                            u[0] = port.GetRxUInt16();
                            break;
                    }
                }
            }

            // Set on every path, failures included, so a caller waiting in either Modbus method
            // can go ahead.
            _dataReady = true;
            return b;
        }

        /// <summary>
        /// 0xFFFFFFFF marks no time and returns "N/A"; any other count is converted through
        /// CDateTimeConvert.Seconds2Date and its TimeString is returned.
        /// </summary>
        private string getTimeStringFromSeconds(UInt32 Seconds)
        {
            if (Seconds != 0xFFFFFFFF)
            {
                CDateTime DateTime;
                CDateTimeConvert DateTimeConvert = new CDateTimeConvert();

                DateTime = DateTimeConvert.Seconds2Date(Seconds);
                return DateTime.TimeString;
            }
            else
                return "N/A";
        }
    }
}
