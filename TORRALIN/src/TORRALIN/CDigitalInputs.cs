/*
 * Holds the settings of three digital inputs as bit masks plus a name for each, and moves them to
 * and from a monitor through a CPort. There is one maintenance byte and five 16-bit words:
 * majorConfig, majorLatch, minorConfig, minorLatch and openClose. In each mask, bits 0, 1 and 2
 * belong to D1, D2 and D3, and the bool properties test or change one bit without touching the
 * others. loadConfigAndnameFromMonitor fills masks and names from a single reply.
 * setConfig2Monitor and setName2Monitor write them back with two separate commands. The
 * maintenance byte travels only when MainSMBRCForm.Capability_MaintenanceModeSwitching is set.
 */
using System;

namespace TORRALIN
{
    class CDigitalInputs
    {
        /// <summary>
        /// Bits 0 to 2 are reached through the enableMaintenanceSwitchD* properties. Any higher
        /// bits set through maintenanceSwitch are kept and sent unchanged by setConfig2Monitor.
        /// </summary>
        byte _maintenanceSwitch;
        /// <summary>
        /// Only bits 0 to 2 of these five words have bool properties. The whole word is read from
        /// and written to the monitor, so bits 3 to 15 set through a raw property survive a round
        /// trip.
        /// </summary>
        UInt16 _majorConfig;
        UInt16 _majorLatch;
        UInt16 _minorConfig;
        UInt16 _minorLatch;
        UInt16 _openClose;
        /// <summary>
        /// Each name starts as a fixed label until a successful load replaces it. After a load it
        /// holds exactly 20 characters, because nothing is trimmed: zero bytes in the reply stay as
        /// '\0' characters.
        /// </summary>
        string _Name1;
        string _Name2;
        string _Name3;

        public CDigitalInputs()
        {
            _maintenanceSwitch = 0;
            _majorConfig = (UInt16) 0;
            _majorLatch = (UInt16) 0;
            _minorConfig = (UInt16)0;
            _minorLatch = (UInt16)0;
            _Name1 = "Digital Input 1";
            _Name2 = "Digital Input 2";
            _Name3 = "Digital Input 3";
            _openClose = (UInt16)0;
        }

        /// <summary>
        /// Assigning the raw byte overwrites all three D flags at once. For example, 6 sets D2 and
        /// D3 and clears D1.
        /// </summary>
        public byte maintenanceSwitch
        {
            get { return _maintenanceSwitch; }
            set { _maintenanceSwitch = value; }
        }
        /// <summary>
        /// Bit 0 of the maintenance byte. Setting ORs in 1, and clearing ANDs with 254 (0xFE), so
        /// the other bits are untouched: 7 becomes 6.
        /// </summary>
        public bool enableMaintenanceSwitchD1
        {
            get
            {
                if ((_maintenanceSwitch & 1) == 1)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    _maintenanceSwitch |= 1;
                }
                else
                    _maintenanceSwitch &= 254;
            }
        }
        /// <summary>
        /// Bit 1 of the maintenance byte, cleared with 253 (0xFD): 7 becomes 5.
        /// </summary>
        public bool enableMaintenanceSwitchD2
        {
            get
            {
                if ((_maintenanceSwitch & 2) == 2)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    _maintenanceSwitch |= 2;
                }
                else
                    _maintenanceSwitch &= 253;
            }
        }
        /// <summary>
        /// Bit 2 of the maintenance byte, cleared with 251 (0xFB): 7 becomes 3.
        /// </summary>
        public bool enableMaintenanceSwitchD3
        {
            get
            {
                if ((_maintenanceSwitch & 4) == 4)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    _maintenanceSwitch |= 4;
                }
                else
                    _maintenanceSwitch &= 251;
            }
        }

        /// <summary>
        /// Raw word behind enableMajorD1 to D3. Assigning it replaces all three flags together with
        /// any higher bits.
        /// </summary>
        public UInt16 majorConfig
        {
            get { return _majorConfig; }
            set { _majorConfig = value; }
        }
        /// <summary>
        /// Bit 0 of _majorConfig. Clearing ANDs with 65534 (0xFFFE), so only this bit changes. With
        /// _majorConfig = 5, this reads true, enableMajorD2 reads false and enableMajorD3 reads
        /// true.
        /// </summary>
        public bool enableMajorD1
        {
            get
            {
               if((_majorConfig & 1) == 1)
                  return true;
               else
                  return false;
            }
            set
            {
                if (value == true)
                {
                    _majorConfig |= 1;
                }
                else
                    _majorConfig &= 65534;
            }
        }
        /// <summary>
        /// Bit 1 of _majorConfig, cleared with 65533 (0xFFFD).
        /// </summary>
        public bool enableMajorD2
        {
            get 
            {
                if ((_majorConfig & 2) == 2)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    _majorConfig |= 2;
                }
                else
                    _majorConfig &= 65533;
            }
        }
        /// <summary>
        /// Bit 2 of _majorConfig, cleared with 65531 (0xFFFB). Starting from 5, setting this false
        /// leaves 1.
        /// </summary>
        public bool enableMajorD3
        {
            get 
            {
                if ((_majorConfig & 4) == 4)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    _majorConfig |= 4;
                }
                else
                    _majorConfig &= 65531;
            }
        }
        /// <summary>
        /// Raw word behind latchMajorD1 to D3. It uses the same bit layout as majorConfig.
        /// </summary>
        public UInt16 majorLatch
        {
            get { return _majorLatch; }
            set { _majorLatch = value; }
        }
        /// <summary>
        /// The latch flags use the same pattern: masks 1, 2 and 4 to test or set, and 65534, 65533
        /// and 65531 to clear.
        /// </summary>
        public bool latchMajorD1
        {
            get 
            {
                if ((_majorLatch & 1) == 1)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    _majorLatch |= 1;
                }
                else
                    _majorLatch &= 65534;
            }
        }
        public bool latchMajorD2
        {
            get 
            {
                if ((_majorLatch & 2) == 2)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    _majorLatch |= 2;
                }
                else
                    _majorLatch &= 65533;
            }
            
        }
        public bool latchMajorD3
        {
            get 
            {
                if ((_majorLatch & 4) == 4)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    _majorLatch |= 4;
                }
                else
                    _majorLatch &= 65531;
            }
        }
        /// <summary>
        /// Raw word behind enableMinorD1 to D3, with the same layout as majorConfig.
        /// </summary>
        public UInt16 minorConfig
        {
            get { return _minorConfig; }
            set { _minorConfig = value; }
        }
        public bool enableMinorD1
        {
            get
            {
                if ((_minorConfig & 1) == 1)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    _minorConfig |= 1;
                }
                else
                    _minorConfig &= 65534;
            }
        }
        public bool enableMinorD2
        {
            get
            {
                if ((_minorConfig & 2) == 2)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    _minorConfig |= 2;
                }
                else
                    _minorConfig &= 65533;
            }
        }
        public bool enableMinorD3
        {
            get
            {
                if ((_minorConfig & 4) == 4)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    _minorConfig |= 4;
                }
                else
                    _minorConfig &= 65531;
            }
        }
        /// <summary>
        /// Raw word behind latchMinorD1 to D3. It reads and writes _minorLatch.
        /// </summary>
        public UInt16 latchMinor
        {
            get { return _minorLatch; }
            set { _minorLatch = value; }
        }
        public bool latchMinorD1
        {
            get
            {
                if ((_minorLatch & 1) == 1)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    _minorLatch |= 1;
                }
                else
                    _minorLatch &= 65534;
            }
        }
        public bool latchMinorD2
        {
            get
            {
                if ((_minorLatch & 2) == 2)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    _minorLatch |= 2;
                }
                else
                    _minorLatch &= 65533;
            }

        }
        public bool latchMinorD3
        {
            get
            {
                if ((_minorLatch & 4) == 4)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    _minorLatch |= 4;
                }
                else
                    _minorLatch &= 65531;
            }
        }
        /// <summary>
        /// Raw word behind openD1 to D3. Like the other masks, setConfig2Monitor sends it whole.
        /// </summary>
        public UInt16 openClose
        {
            get { return _openClose; }
            set { _openClose = value; }
        }
        public bool openD1
        {
            get
            {
                if ((_openClose & 1) == 1)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    _openClose |= 1;
                }
                else
                    _openClose &= 65534;
            }
        }
        public bool openD2
        {
            get
            {
                if ((_openClose & 2) == 2)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    _openClose |= 2;
                }
                else
                    _openClose &= 65533;
            }

        }
        public bool openD3
        {
            get
            {
                if ((_openClose & 4) == 4)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    _openClose |= 4;
                }
                else
                    _openClose &= 65531;
            }
        }

        public string Name1
        {
            get { return _Name1; }
            set { _Name1 = value; }
        }
        public string Name2
        {
            get { return _Name2; }
            set { _Name2 = value; }
        }
        public string Name3
        {
            get { return _Name3; }
            set { _Name3 = value; }
        }
        /// <summary>
        /// Acts only when CMonitor.Name is UXTM, UXIM or UXIM_E. For any other name nothing is
        /// sent, and false is returned with every field unchanged. On success the reply is taken in
        /// a fixed order: five UInt16 words, three 20-byte names, and for UXIM_E with the
        /// capability flag on, one maintenance byte. If SendCommand fails, the fields keep their
        /// previous values.
        /// </summary>
        public bool loadConfigAndnameFromMonitor(CPort port)
        {
            bool b = false;

            port.ResetTx();
            port.SetTxByte((byte)0x30);

            if (CMonitor.Name == "UXTM")
            {
                b = port.SendCommand(19);

                if (b == true)
                {
                    // The order of these reads defines the reply layout. Reordering them would
                    // shift every later field, including the names.
                    _majorConfig = port.GetRxUInt16();
                    _majorLatch  = port.GetRxUInt16();
                    _minorConfig = port.GetRxUInt16();
                    _minorLatch  = port.GetRxUInt16();
                    _openClose = port.GetRxUInt16();
                    // Each name is rebuilt from exactly 20 bytes, each byte becoming the char with
                    // the same code.
                    _Name1 = "";
                    for (int i = 0; i < 20; i++)
                    {
                        _Name1 += ((char)port.GetRxByte()).ToString();
                    }
                    _Name2 = "";
                    for (int i = 0; i < 20; i++)
                    {
                        _Name2 += ((char)port.GetRxByte()).ToString();
                    }
                    _Name3 = "";
                    for (int i = 0; i < 20; i++)
                    {
                        _Name3 += ((char)port.GetRxByte()).ToString();
                    }
                }
            }
            else if (CMonitor.Name == "UXIM")
            {
                // The reads here and in the UXIM_E branch match the UXTM branch one for one. A
                // change to the layout has to be made in all three branches to keep them matching.
                b = port.SendCommand(19);

                if (b == true)
                {
                    _majorConfig = port.GetRxUInt16();
                    _majorLatch = port.GetRxUInt16();
                    _minorConfig = port.GetRxUInt16();
                    _minorLatch = port.GetRxUInt16();
                    _openClose = port.GetRxUInt16();
                    _Name1 = "";
                    for (int i = 0; i < 20; i++)
                    {
                        _Name1 += ((char)port.GetRxByte()).ToString();
                    }
                    _Name2 = "";
                    for (int i = 0; i < 20; i++)
                    {
                        _Name2 += ((char)port.GetRxByte()).ToString();
                    }
                    _Name3 = "";
                    for (int i = 0; i < 20; i++)
                    {
                        _Name3 += ((char)port.GetRxByte()).ToString();
                    }
                }
            }
            else if (CMonitor.Name == "UXIM_E")
            {
                b = port.SendCommand(19);

                if (b == true)
                {
                    _majorConfig = port.GetRxUInt16();
                    _majorLatch = port.GetRxUInt16();
                    _minorConfig = port.GetRxUInt16();
                    _minorLatch = port.GetRxUInt16();
                    _openClose = port.GetRxUInt16();
                    _Name1 = "";
                    for (int i = 0; i < 20; i++)
                    {
                        _Name1 += ((char)port.GetRxByte()).ToString();
                    }
                    _Name2 = "";
                    for (int i = 0; i < 20; i++)
                    {
                        _Name2 += ((char)port.GetRxByte()).ToString();
                    }
                    _Name3 = "";
                    for (int i = 0; i < 20; i++)
                    {
                        _Name3 += ((char)port.GetRxByte()).ToString();
                    }
                    // The extra byte is read only under the same flag that makes setConfig2Monitor
                    // write it, so both directions agree on the reply length.
                    if (MainSMBRCForm.Capability_MaintenanceModeSwitching)
                        _maintenanceSwitch = port.GetRxByte();
                }
            }          
            return b;
        }
        /// <summary>
        /// Builds a zero-filled byte field of exactly Length bytes from p. Each char is narrowed to
        /// its low 8 bits, shorter strings are padded with 0, and longer ones are cut. For example,
        /// "Door" with Length 20 gives D, o, o, r followed by 16 zero bytes.
        /// </summary>
        private byte[] padString(string p, byte Length)
        {
            byte[] tspack = new byte[Length];
            byte i;

            for (i = 0; i < Length; i++)
                {
                    tspack[i] = 0;
                }

            if (p.Length <= Length)
            {
                for (i = 0; i < p.Length; i++)
                {
                    tspack[i] = (byte)p[i];
                }
                while (i < Length)
                {
                    tspack[i] = 0;
                    i++;
                }
            }
            else
            {
                // Only the first Length characters are kept, so a 25-character name sent with
                // Length 20 loses its last 5.
                for (i = 0; i < Length; i++)
                {
                    tspack[i] = (byte)p[i];
                }

            }

            return tspack;
        }
        /// <summary>
        /// Sends the two command bytes, then the five masks in the same order
        /// loadConfigAndnameFromMonitor reads them, then the maintenance byte when the capability
        /// flag is set. Names are not included; they go through setName2Monitor. The result is the
        /// success flag from SendCommand.
        /// </summary>
        public bool setConfig2Monitor(CPort port)
        {
            port.ResetTx();
            port.SetTxByte((byte)0x14);
            port.SetTxByte((byte)0x0A);
            port.SetTxUInt16(_majorConfig);
            port.SetTxUInt16(_majorLatch);
            port.SetTxUInt16(_minorConfig);
            port.SetTxUInt16(_minorLatch);
            port.SetTxUInt16(_openClose);
            if (MainSMBRCForm.Capability_MaintenanceModeSwitching)
                port.SetTxByte(_maintenanceSwitch);
            return port.SendCommand(1);
        }
        /// <summary>
        /// Writes the three names after command byte 0x31 as 20-byte zero-padded fields, 60 bytes
        /// in all. They go in the order Name1, Name2, Name3, the order the load reads them back.
        /// </summary>
        public bool setName2Monitor(CPort port)
        {
            port.ResetTx();
            port.SetTxByte((byte)0x31);
            byte[] tspack = new byte[20];

            tspack = padString(_Name1, 20);
            for (int i = 0; i < 20; i++)
            {
                port.SetTxByte(tspack[i]);
            }

            tspack = padString(_Name2, 20);
            for (int i = 0; i < 20; i++)
            {
                port.SetTxByte(tspack[i]);
            }
            tspack = padString(_Name3, 20);
                 for (int i = 0; i < 20; i++)
                 {
                     port.SetTxByte(tspack[i]);
                 }

            return port.SendCommand(1);
        }

    }
}
