/*
 * Reads and writes the major alarm thresholds of a monitor over a CPort. Each exchange follows the
 * same steps: ResetTx, SetTx* calls to build the request, SendCommand, then GetRx* calls in the
 * exact order the reply lays out its fields. Which reply layout is parsed depends on the static
 * CMonitor.Name and, for some names, on the firmware version passed to loadMonitor. Each read
 * clears dataReady first and sets it only after a whole reply is parsed. The byte
 * _chargerCableSetup is shared by the two flag properties, the UXIM/UXIM_E parse and setMonitor,
 * which sends it back as one byte.
 */
using System;

namespace TORRALIN
{
    class CMajorThreshold : CBaseThreshold
    {
        #region Charger Cable monitoring setup
        /// <summary>
        /// Backing store for the two flag properties below and also a raw byte of the wire format.
        /// loadMonitor overwrites it whole from the reply for UXIM and UXIM_E, and setMonitor sends
        /// it as one byte. Bit 0 backs enableChargerCableMeasurement and bit 1 backs
        /// enablePNGroundFaultMeasurement; other bits are kept as received.
        /// </summary>
        private byte _chargerCableSetup;
        public bool enableChargerCableMeasurement
        {
            get
            {
                // Tests bit 0 only, so other bits in the byte do not affect the result; e.g. 0x02
                // reads false and 0x03 reads true.
                if ((_chargerCableSetup & 0x01) == 0x01)
                    return true;
                else
                    return false;
            }
            set
            {
                // Setting ORs in 0x01 and clearing ANDs with 0xFE, so bit 1 and any other received
                // bits are preserved; e.g. 0x03 cleared becomes 0x02.
                if (value == true)
                    _chargerCableSetup |= 0x01;
                else
                    _chargerCableSetup &= 0xFE;
            }
        }
        public bool enablePNGroundFaultMeasurement
        {
            get
            {
                // Same pattern for bit 1: the mask 0x02 reads it.
                if ((_chargerCableSetup & 0x02) == 0x02)
                    return true;
                else
                    return false;
            }
            set
            {
                // Clearing ANDs with 0xFD, which leaves bit 0 alone; e.g. 0x03 cleared becomes
                // 0x01.
                if (value == true)
                    _chargerCableSetup |= 0x02;
                else
                    _chargerCableSetup &= 0xFD;
            }
        }
        #endregion


        /// <summary>
        /// Requests the major thresholds with the single byte 4 and fills the inherited fields from
        /// the reply. Every field is read in a fixed order, so one extra or missing GetRx call
        /// would shift every later value. Returns the SendCommand result; for a monitor name not
        /// matched below nothing is sent and false is returned.
        /// </summary>
        public override bool loadMonitor(UInt32 version, CPort port)
        {
            bool res = false;

            // Cleared before any exchange, so a failed or unmatched call leaves the object marked
            // as not loaded even if it still holds earlier values.
            this.dataReady = false;


            port.ResetTx();
            port.SetTxByte(4);//DVC_GET_MAJOR_THRESHOLD
            if (CMonitor.Name == "UXTM")
            {
                // The SendCommand argument is chosen per version range, matching the three reply
                // layouts parsed below: before 11300 only the eighteen base words; at exactly
                // 11300 the intertier and TR words as well; above 11300 groundFault too.
                if (version < 11300)
                    res = port.SendCommand(43);
                else if (version == 11300)
                    res = port.SendCommand(63);
                else
                    res = port.SendCommand(65);

                if (res == true)
                {
                    // Eighteen 16-bit words in fixed order; setMonitor writes the same eighteen in
                    // the same order, so the two lists must be changed together.
                    HighCell = port.GetRxUInt16();
                    LowCell = port.GetRxUInt16();
                    HighResistance = port.GetRxUInt16();
                    LowResistance = port.GetRxUInt16();
                    HighTemperature = port.GetRxUInt16();
                    LowTemperature = port.GetRxUInt16();
                    HighIntercell = port.GetRxUInt16();
                    LowIntercell = port.GetRxUInt16();
                    HighAmbient = port.GetRxUInt16();
                    LowAmbient = port.GetRxUInt16();
                    HighOv = port.GetRxUInt16();
                    LowOv = port.GetRxUInt16();
                    HighString = port.GetRxUInt16();
                    HighRipple = port.GetRxUInt16();
                    HighFloat = port.GetRxUInt16();
                    LowFloat = port.GetRxUInt16();
                    HighCell2Ambient = port.GetRxUInt16();
                    DischargeTrigger = port.GetRxUInt16();
                    if (version >= 11300)
                    {
                        SIntertier tmp = new SIntertier();
                        // Four intertier entries, each a String byte, a Cell byte and a 16-bit
                        // High, stored at indexes 0 to 3; tmp is refilled on every pass before
                        // setIntertierSetup is called.
                        for (int i = 0; i < 4; i++)
                        {
                            tmp.String = port.GetRxByte();
                            tmp.Cell = port.GetRxByte();
                            tmp.High = port.GetRxUInt16();
                            setIntertierSetup(i, tmp);
                        }
                        highTRCell2Ambient = port.GetRxUInt16();
                        highTRFloatCurrent = port.GetRxUInt16();
                        // Trace: version 11300 reads the intertier entries and both TR words but
                        // leaves groundFault unchanged, while 11301 and later also read
                        // groundFault.
                        if (version > 11300)
                        {
                            groundFault = port.GetRxUInt16();
                        }
                    }
                    this.dataReady = true;
                }
            }
            else if (CMonitor.Name == "UXIM")
            {
                // The UXIM base layout does not depend on version: after the same eighteen words
                // and four intertier entries, groundFault and the charger cable block are always
                // read. Only entries 4 to 7 depend on version 11302 or later.
                res = port.SendCommand(70);
                if (res == true)
                {
                    HighCell = port.GetRxUInt16();
                    LowCell = port.GetRxUInt16();
                    HighResistance = port.GetRxUInt16();
                    LowResistance = port.GetRxUInt16();
                    HighTemperature = port.GetRxUInt16();
                    LowTemperature = port.GetRxUInt16();
                    HighIntercell = port.GetRxUInt16();
                    LowIntercell = port.GetRxUInt16();
                    HighAmbient = port.GetRxUInt16();
                    LowAmbient = port.GetRxUInt16();
                    HighOv = port.GetRxUInt16();
                    LowOv = port.GetRxUInt16();
                    HighString = port.GetRxUInt16();
                    HighRipple = port.GetRxUInt16();
                    HighFloat = port.GetRxUInt16();
                    LowFloat = port.GetRxUInt16();
                    HighCell2Ambient = port.GetRxUInt16();
                    DischargeTrigger = port.GetRxUInt16();
                    SIntertier tmp = new SIntertier();
                    for (int i = 0; i < 4; i++)
                    {
                        tmp.String = port.GetRxByte();
                        tmp.Cell = port.GetRxByte();
                        tmp.High = port.GetRxUInt16();
                        setIntertierSetup(i, tmp);
                    }
                    highTRCell2Ambient = port.GetRxUInt16();
                    highTRFloatCurrent = port.GetRxUInt16();
                    groundFault = port.GetRxUInt16();
                    {
                        // The whole setup byte is replaced here, so both flag properties reflect
                        // the monitor afterwards, and any bits they do not expose are kept for
                        // setMonitor to send back.
                        _chargerCableSetup = port.GetRxByte();
                        chargerCablePositive = port.GetRxUInt16();
                        chargerCableNegtive = port.GetRxUInt16();
                        positiveGroundFault = port.GetRxUInt16();
                        negativeGroundFault = port.GetRxUInt16();
                    }
                    // Below 11302, entries 4 to 7 are not read and keep their prior values;
                    // setMonitor for UXIM sends those entries regardless of version.
                    if (version >= 11302)
                    {
                        for (int i = 4; i < 8; i++)
                        {
                            tmp.String = port.GetRxByte();
                            tmp.Cell = port.GetRxByte();
                            tmp.High = port.GetRxUInt16();
                            setIntertierSetup(i, tmp);
                        }
                    }
                    this.dataReady = true;
                }
            }
            else if (CMonitor.Name == "UXIM_E")
            {
                // UXIM_E uses the same request and layout as UXIM; only the version gate for
                // entries 4 to 7 differs, 20200 instead of 11302.
                res = port.SendCommand(70);
                if (res == true)
                {
                    HighCell = port.GetRxUInt16();
                    LowCell = port.GetRxUInt16();
                    HighResistance = port.GetRxUInt16();
                    LowResistance = port.GetRxUInt16();
                    HighTemperature = port.GetRxUInt16();
                    LowTemperature = port.GetRxUInt16();
                    HighIntercell = port.GetRxUInt16();
                    LowIntercell = port.GetRxUInt16();
                    HighAmbient = port.GetRxUInt16();
                    LowAmbient = port.GetRxUInt16();
                    HighOv = port.GetRxUInt16();
                    LowOv = port.GetRxUInt16();
                    HighString = port.GetRxUInt16();
                    HighRipple = port.GetRxUInt16();
                    HighFloat = port.GetRxUInt16();
                    LowFloat = port.GetRxUInt16();
                    HighCell2Ambient = port.GetRxUInt16();
                    DischargeTrigger = port.GetRxUInt16();
                    SIntertier tmp = new SIntertier();
                    for (int i = 0; i < 4; i++)
                    {
                        tmp.String = port.GetRxByte();
                        tmp.Cell = port.GetRxByte();
                        tmp.High = port.GetRxUInt16();
                        setIntertierSetup(i, tmp);
                    }
                    highTRCell2Ambient = port.GetRxUInt16();
                    highTRFloatCurrent = port.GetRxUInt16();
                    groundFault = port.GetRxUInt16();
                    {
                        _chargerCableSetup = port.GetRxByte();
                        chargerCablePositive = port.GetRxUInt16();
                        chargerCableNegtive = port.GetRxUInt16();
                        positiveGroundFault = port.GetRxUInt16();
                        negativeGroundFault = port.GetRxUInt16();
                    }
                    if (version >= 20200)
                    {
                        for (int i = 4; i < 8; i++)
                        {
                            tmp.String = port.GetRxByte();
                            tmp.Cell = port.GetRxByte();
                            tmp.High = port.GetRxUInt16();
                            setIntertierSetup(i, tmp);
                        }
                    }
                    this.dataReady = true;
                }
            }
            // True only when SendCommand succeeded; the parsing itself has no failure path here.
            return res;
        }//loadMonitor

        /// <summary>
        /// Builds request byte 5 followed by the threshold values in the same order loadMonitor
        /// reads them, and returns the result of SendCommand(0). Unlike loadMonitor, this method
        /// checks no version, and the common part is sent for every monitor name: eighteen words,
        /// four intertier entries, the two TR words, groundFault and the setup byte.
        /// </summary>
        public override bool setMonitor(CPort port)
        {
            port.ResetTx();
            port.SetTxByte(5);//DVC_C_SET_MAJOR_THRESHOLD
            // The UInt16 cast fixes each value at two bytes in the request.
            port.SetTxUInt16((UInt16)HighCell);
            port.SetTxUInt16((UInt16)LowCell);
            port.SetTxUInt16((UInt16)HighResistance);
            port.SetTxUInt16((UInt16)LowResistance);
            port.SetTxUInt16((UInt16)HighTemperature);
            port.SetTxUInt16((UInt16)LowTemperature);
            port.SetTxUInt16((UInt16)HighIntercell);
            port.SetTxUInt16((UInt16)LowIntercell);
            port.SetTxUInt16((UInt16)HighAmbient);
            port.SetTxUInt16((UInt16)LowAmbient);
            port.SetTxUInt16((UInt16)HighOv);
            port.SetTxUInt16((UInt16)LowOv);
            port.SetTxUInt16((UInt16)HighString);
            port.SetTxUInt16((UInt16)HighRipple);
            port.SetTxUInt16((UInt16)HighFloat);
            port.SetTxUInt16((UInt16)LowFloat);
            port.SetTxUInt16((UInt16)HighCell2Ambient);
            port.SetTxUInt16((UInt16)DischargeTrigger);

            SIntertier tmp = new SIntertier();
            for (int i = 0; i < 4; i++)
            {
                // getIntertierSetup overwrites tmp on every pass, so the initial new SIntertier()
                // is never sent.
                tmp = getIntertierSetup(i);
                port.SetTxByte(tmp.String);
                port.SetTxByte(tmp.Cell);
                port.SetTxUInt16((UInt16)tmp.High);
            }

            port.SetTxUInt16((UInt16)highTRCell2Ambient);
            port.SetTxUInt16((UInt16)highTRFloatCurrent);
            port.SetTxUInt16((UInt16)groundFault);

            port.SetTxByte(_chargerCableSetup);
            // Only UXIM and UXIM_E get the charger cable words, the positive/negative ground fault
            // words and intertier entries 4 to 7 appended, matching what loadMonitor parses for
            // them.
            if (CMonitor.Name == "UXIM")
            {
                port.SetTxUInt16((UInt16)chargerCablePositive);
                port.SetTxUInt16((UInt16)chargerCableNegtive);
                port.SetTxUInt16((UInt16)positiveGroundFault);
                port.SetTxUInt16((UInt16)negativeGroundFault);
                for (int i = 4; i < 8; i++)
                {
                    tmp = getIntertierSetup(i);
                    port.SetTxByte(tmp.String);
                    port.SetTxByte(tmp.Cell);
                    port.SetTxUInt16((UInt16)tmp.High);
                }
            }
            else if (CMonitor.Name == "UXIM_E")
            {
                port.SetTxUInt16((UInt16)chargerCablePositive);
                port.SetTxUInt16((UInt16)chargerCableNegtive);
                port.SetTxUInt16((UInt16)positiveGroundFault);
                port.SetTxUInt16((UInt16)negativeGroundFault);
                for (int i = 4; i < 8; i++)
                {
                    tmp = getIntertierSetup(i);
                    port.SetTxByte(tmp.String);
                    port.SetTxByte(tmp.Cell);
                    port.SetTxUInt16((UInt16)tmp.High);
                }
            }
            return port.SendCommand(0);
        }//setMonitor

        /// <summary>
        /// Reads only positiveGroundFault and negativeGroundFault, using request byte 13, and
        /// leaves all other fields alone. For UXTM it returns false at once without sending, and
        /// dataReady stays cleared; unmatched names also return false.
        /// </summary>
        public bool loadPNGroundFaultThreshold(CPort port)
        {
            bool res = false;

            this.dataReady = false;

            port.ResetTx();
            port.SetTxByte(13);//DVC_GET_PN_GROUNDFAULT_THRESHOLD
            if (CMonitor.Name == "UXTM")
            {
                return false;
            }
            else if (CMonitor.Name == "UXIM")
            {
                res = port.SendCommand(19);
                if (res == true)
                {
                    positiveGroundFault = port.GetRxUInt16();
                    negativeGroundFault = port.GetRxUInt16();

                    // The two 32-bit values are discarded; these reads only advance past the rest
                    // of the reply.
                    port.GetRxInt32();      //future_config1    - UINT32
                    port.GetRxInt32();      //future_config2    - UINT32
                    this.dataReady = true;
                }
            }
            else if (CMonitor.Name == "UXIM_E")
            {
                res = port.SendCommand(19);
                if (res == true)
                {
                    positiveGroundFault = port.GetRxUInt16();
                    negativeGroundFault = port.GetRxUInt16();

                    port.GetRxInt32();      //future_config1    - UINT32
                    port.GetRxInt32();      //future_config2    - UINT32
                    this.dataReady = true;
                }
            }
            return res;
        }
        /// <summary>
        /// Sends request byte 14 with the two ground fault words and two zero 32-bit values. It
        /// does this for any monitor name, with no name check like the one in
        /// loadPNGroundFaultThreshold.
        /// </summary>
        public bool setPNGroundFaultThreshold(CPort port)
        {
            port.ResetTx();
            port.SetTxByte(14);//DVC_SET_PNGroundFault_THRESHOLD
            port.SetTxUInt16((UInt16)positiveGroundFault);
            port.SetTxUInt16((UInt16)negativeGroundFault);
            port.SetTxInt32(0); //future_config1('UINT32'),
            port.SetTxInt32(0); //future_config2('UINT32')
            return port.SendCommand(0);
        }

        /// <summary>
        /// Writes the config words under command byte 20, which both threshold classes share. The
        /// second byte differs between them: 7 here and 11 in CMinorThreshold. This class also
        /// appends highContact and lowContact for every name, though getConfigFromMonitor reads
        /// them back only for UXIM and UXIM_E.
        /// </summary>
        public override bool setConfig2Monitor(CPort port)
        {
            port.ResetTx();
            port.SetTxByte(20);//DVC_SET_CONFIG_THRESHOLD
            port.SetTxByte(7);
            port.SetTxUInt16(this.highConfig);
            port.SetTxUInt16(this.highLatch);
            port.SetTxUInt16(this.lowConfig);
            port.SetTxUInt16(this.lowLatch);
            port.SetTxUInt16(this.highContact);
            port.SetTxUInt16(this.lowContact);
            return port.SendCommand(1);
        }
        /// <summary>
        /// Both threshold classes send request byte 46 and parse the same reply. This class takes
        /// its config and latch values from the first four words, while CMinorThreshold skips those
        /// four and reads the next four, so the word order here must match that class as well.
        /// </summary>
        public override bool getConfigFromMonitor(CPort port)
        {
            bool result = false;
            this.dataReady = false;
            port.ResetTx();
            port.SetTxByte(46);//DVC_GET_CONFIG_THRESHOLD
            if (CMonitor.Name == "UXTM")
            {
                result = port.SendCommand(19);
                if (result == true)
                {
                    this.highConfig = port.GetRxUInt16();
                    this.highLatch = port.GetRxUInt16();
                    this.lowConfig = port.GetRxUInt16();
                    this.lowLatch = port.GetRxUInt16();

                    this.dataReady = true;
                }
            }
            else if (CMonitor.Name == "UXIM")
            {
                result = port.SendCommand(19);
                if (result == true)
                {
                    this.highConfig = port.GetRxUInt16();
                    this.highLatch = port.GetRxUInt16();
                    this.lowConfig = port.GetRxUInt16();
                    this.lowLatch = port.GetRxUInt16();
                    // Words 5 to 8 of the reply are the ones CMinorThreshold reads, so they are
                    // skipped here; the contact words follow as words 9 and 10.
                    port.GetRxUInt16();
                    port.GetRxUInt16();
                    port.GetRxUInt16();
                    port.GetRxUInt16();
                    this.highContact = port.GetRxUInt16();
                    this.lowContact = port.GetRxUInt16();

                    this.dataReady = true;

                }
            }
            else if (CMonitor.Name == "UXIM_E")
            {
                result = port.SendCommand(19);
                if (result == true)
                {
                    this.highConfig = port.GetRxUInt16();
                    this.highLatch = port.GetRxUInt16();
                    this.lowConfig = port.GetRxUInt16();
                    this.lowLatch = port.GetRxUInt16();
                    port.GetRxUInt16();
                    port.GetRxUInt16();
                    port.GetRxUInt16();
                    port.GetRxUInt16();
                    this.highContact = port.GetRxUInt16();
                    this.lowContact = port.GetRxUInt16();

                    this.dataReady = true;

                }
            }
            return result;
        }
    }//class CMajorThreshold
}
