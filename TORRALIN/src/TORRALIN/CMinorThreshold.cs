/*
 * Reads and writes the minor alarm thresholds over a CPort, using the same fields, request pattern
 * and reply layouts as CMajorThreshold with request bytes 43 and 44. The DischargeTrigger slot is
 * discarded on read for UXIM and UXIM_E and always sent as zero. The charger cable setup byte is
 * also discarded on read and sent as zero, so neither value can be changed through this class. For
 * config words this class reads the second group of four in the reply it shares with the major
 * class, and it sends no contact words.
 */
using System;

namespace TORRALIN
{
    class CMinorThreshold: CBaseThreshold
    {
        /// <summary>
        /// Follows the same dispatch as the major loadMonitor, with request byte 43 and the layout
        /// chosen by CMonitor.Name. For UXTM the version picks the SendCommand argument and how far
        /// the reply is parsed. Unmatched names send nothing and return false.
        /// </summary>
        public override bool loadMonitor(UInt32 version, CPort port)
        {
            bool res = false;

            this.dataReady = false;

            port.ResetTx();
            port.SetTxByte(43);//DVC_GET_MINOR_THRESHOLD
            if (CMonitor.Name == "UXTM")
            {
                // E.g. version 11250 stops after DischargeTrigger, 11300 stops after
                // highTRFloatCurrent, and 11400 reads groundFault as well.
                if (version < 11300)
                    res = port.SendCommand(43);    
                else if (version == 11300)
                    res = port.SendCommand(63);      
                else
                    res = port.SendCommand(65);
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
                    // UXTM keeps the DischargeTrigger value from the reply, unlike the UXIM and
                    // UXIM_E branches below, which discard that word.
                    DischargeTrigger = port.GetRxUInt16();
                    if (version >= 11300)
                    {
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
                // UXIM reads a fixed layout whatever the version, including all eight intertier
                // entries; the version gate that the major class applies to entries 4 to 7 is
                // absent here.
                res = port.SendCommand(69);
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
                    // Discarded word in the DischargeTrigger position; DischargeTrigger keeps its
                    // previous value, and setMonitor sends 0 in this slot.
                    port.GetRxUInt16();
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
                        port.GetRxByte();       // Charger cable setup - only for UXIM
                        // These four words fill the same inherited fields that the major read
                        // sets; only the setup byte before them is dropped.
                        chargerCablePositive = port.GetRxUInt16();
                        chargerCableNegtive = port.GetRxUInt16();
                        positiveGroundFault = port.GetRxUInt16();
                        negativeGroundFault = port.GetRxUInt16();
                    }
                    // Entries 4 to 7 follow the charger block and fill indexes 4 to 7, with tmp
                    // reused from the first loop.
                    for (int i = 4; i < 8; i++)
                    {
                        tmp.String = port.GetRxByte();
                        tmp.Cell = port.GetRxByte();
                        tmp.High = port.GetRxUInt16();
                        setIntertierSetup(i, tmp);
                    }
                    this.dataReady = true;
                }
            }
            else if (CMonitor.Name == "UXIM_E")
            {
                // UXIM_E uses exactly the UXIM request and layout in this class, again without a
                // version check.
                res = port.SendCommand(69);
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
                    port.GetRxUInt16();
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
                        port.GetRxByte();       // Charger cable setup - only for major threshold
                        chargerCablePositive = port.GetRxUInt16();
                        chargerCableNegtive = port.GetRxUInt16();
                        positiveGroundFault = port.GetRxUInt16();
                        negativeGroundFault = port.GetRxUInt16();
                    }
                    for (int i = 4; i < 8; i++)
                    {
                        tmp.String = port.GetRxByte();
                        tmp.Cell = port.GetRxByte();
                        tmp.High = port.GetRxUInt16();
                        setIntertierSetup(i, tmp);
                    }
                    this.dataReady = true;
                }
            }
            // Returns the SendCommand result; fields are assigned only when it succeeded.
            return res;
        }//loadMonitor

        /// <summary>
        /// Builds request byte 44 with the same layout as the major setMonitor, but writes fixed
        /// zeros for the DischargeTrigger word and the charger cable setup byte. UXIM and UXIM_E
        /// again get the charger, ground fault and intertier 4 to 7 fields appended. Returns
        /// SendCommand(0).
        /// </summary>
        public override bool setMonitor(CPort port)
        {
            port.ResetTx();
            port.SetTxByte(44);//DVC_SET_MINOR_THRESHOLD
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
            // Zero in the DischargeTrigger slot matches the read side, where UXIM and UXIM_E
            // discard this word; for UXTM, a DischargeTrigger value read by loadMonitor is not
            // sent back.
            port.SetTxUInt16(0);

            SIntertier tmp = new SIntertier();
            for (int i = 0; i < 4; i++)
            {
                tmp = getIntertierSetup(i);
                port.SetTxByte(tmp.String);
                port.SetTxByte(tmp.Cell);
                port.SetTxUInt16((UInt16)tmp.High);
            }
            port.SetTxUInt16((UInt16)highTRCell2Ambient);
            port.SetTxUInt16((UInt16)highTRFloatCurrent);
            port.SetTxUInt16((UInt16)groundFault);
            port.SetTxByte(0);    // Charger cable not support for minor threshold         

            // The charger cable thresholds and the positive/negative ground fault values are still
            // sent from this object's fields, even though the setup byte above is zero.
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
        /// Uses the same command byte 20 as the major class, but with second byte 11 and only the
        /// four config and latch words; no contact words are sent.
        /// </summary>
        public override bool setConfig2Monitor(CPort port)
        {
            port.ResetTx();
            port.SetTxByte(20);//DVC_SET_CONFIG_THRESHOLD
            port.SetTxByte(11);
            port.SetTxUInt16(this.highConfig);
            port.SetTxUInt16(this.highLatch);
            port.SetTxUInt16(this.lowConfig);
            port.SetTxUInt16(this.lowLatch);
            return port.SendCommand(1);
        }
        /// <summary>
        /// Shares request byte 46 and its reply with CMajorThreshold.getConfigFromMonitor, but
        /// discards the first four words and takes words 5 to 8. The UXTM, UXIM and UXIM_E branches
        /// are identical; unmatched names return false without sending.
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
                    // Words 1 to 4 hold the major set's config and latch values; they are read and
                    // dropped only to advance the reply position.
                    port.GetRxUInt16();
                    port.GetRxUInt16();
                    port.GetRxUInt16();
                    port.GetRxUInt16();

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
                    port.GetRxUInt16();
                    port.GetRxUInt16();
                    port.GetRxUInt16();
                    port.GetRxUInt16();

                    this.highConfig = port.GetRxUInt16();
                    this.highLatch = port.GetRxUInt16();
                    this.lowConfig = port.GetRxUInt16();
                    this.lowLatch = port.GetRxUInt16();

                    this.dataReady = true;

                }
            }
            else if (CMonitor.Name == "UXIM_E")
            {
                result = port.SendCommand(19);
                if (result == true)
                {
                    port.GetRxUInt16();
                    port.GetRxUInt16();
                    port.GetRxUInt16();
                    port.GetRxUInt16();

                    this.highConfig = port.GetRxUInt16();
                    this.highLatch = port.GetRxUInt16();
                    this.lowConfig = port.GetRxUInt16();
                    this.lowLatch = port.GetRxUInt16();

                    this.dataReady = true;

                }
            }
            return result;
        }
    }//class CMinorThreshold
}
