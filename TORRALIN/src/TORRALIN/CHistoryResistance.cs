/*
 * Holds resistance history snapshots: per-cell internal and intercell readings for up to 62 cells,
 * eight intertier readings and two charger cable readings, each with a start time.
 * CHistoryResistance preallocates 52 records. loadMonitor requests one record ID with up to three
 * attempts and copies the raw 16-bit values into that slot without scaling. Per-cell getters
 * return 0 past the record's totalCell.
 */
using System;



namespace TORRALIN
{
    // class historyResistanceRecord
    class historyResistanceRecord
    {
        private UInt32 _startTimeSeconds;
        private byte _totalCell;
        private UInt16[] _Internal = new UInt16[62];
        private UInt16[] _Intercell = new UInt16[62];
        private UInt16[] _Intertier = new UInt16[8];
        private UInt16[] _chargerCable = new UInt16[2];
        public historyResistanceRecord()
        {
            _startTimeSeconds = 0;
            _totalCell = 0;
            for (int i = 0; i < 62; i++)
            {
                _Internal[i] = 0;
                _Intercell[i] = 0;
            }
            for (int i = 0; i < 8; i++)
            {
                _Intertier[i] = 0;
            }
            _chargerCable[0] = 0;
            _chargerCable[1] = 0;
        }
        public UInt32 startTimeSeconds
        {
            set
            {
                _startTimeSeconds = value;
            }
        }
        public String getStartTimeString()
        {
            // 0xFFFFFFFF means no time and shows "N/A"; any other value is converted through
            // CDateTimeConvert.
            if (_startTimeSeconds != 0xFFFFFFFF)
            {
                CDateTime dt = new CDateTime();
                CDateTimeConvert cdtc = new CDateTimeConvert();
                dt = cdtc.Seconds2Date(_startTimeSeconds);
                return dt.TimeString;
            }
            else
                return "N/A";
        }
        public byte totalCell
        {
            set
            {
                // Counts above 62 leave the previous count in place, which keeps the per-cell
                // getters within the 62-slot arrays.
                if (value <= 62)
                {
                    _totalCell = value;
                }
            }
        }

        public String getTotalCellString()
        {
            return _totalCell.ToString();
        }


        public void setInternal(int i, UInt16 Value)
        {
            if (i < 62) _Internal[i] = Value;
        }
        /// <summary>
        /// Cells at or past totalCell give 0, so a record with 24 cells returns 0 for cell 24 even
        /// though loadMonitor filled that slot.
        /// </summary>
        public UInt16 getInternal(uint Cell)
        {
            if (Cell < _totalCell)
            {
                return _Internal[Cell];
            }
            else
            {
                return 0;

            }
        }

        public void setIntercell(int i, UInt16 Value)
        {
            if (i < 62) _Intercell[i] = Value;
        }
        public UInt16 getIntercell(uint Cell)
        {
            if (Cell < _totalCell)
            {
                return _Intercell[Cell];
            }
            else
            {
                return 0;

            }
        }
        public void setIntertier(int i, UInt16 Value)
        {
            if (i < 8) _Intertier[i] = Value;
        }
        /// <summary>
        /// Intertier is bounded by its fixed size of 8, not by totalCell.
        /// </summary>
        public UInt16 getIntertier(uint Cell)
        {
            if (Cell < 8)
            {
                return _Intertier[Cell];
            }
            else
            {
                return 0;

            }
        }

        public void setChargerCable(int i, UInt16 Value)
        {
            if (i < 2) _chargerCable[i] = Value;
        }

        /// <summary>
        /// Slot 0 is exposed as the positive cable and slot 1 as the negative, in the order
        /// loadMonitor reads them.
        /// </summary>
        public UInt16 getPositiveChargerCable()
        {
            return _chargerCable[0];
        }

        public UInt16 getNegativeChargerCable()
        {
            return _chargerCable[1];
        }
    }
    // class CHistoryResistance
    class CHistoryResistance
    {
        private bool _dataReady;
        private UInt32 _totalRecord;
        /// <summary>
        /// 52 slots are created in the constructor, so recordID and every accessor index must be
        /// below 52 or indexing throws.
        /// </summary>
        private historyResistanceRecord[] hr = new historyResistanceRecord[52];
        public CHistoryResistance()
        {
            _dataReady = false;
            _totalRecord = 0;
            for (int i = 0; i < 52; i++)
            {
                hr[i] = new historyResistanceRecord();
            }

        }
        // dataReady
        public bool dataReady
        {
            get
            {
                return _dataReady;
            }
        }
        /// <summary>
        /// Resets only the count; stored records keep their values until they are overwritten.
        /// </summary>
        public void Clear()
        {
            _totalRecord = 0;
        }
        public UInt32 totalRecord
        {
            get
            {
                return _totalRecord;
            }
        }
        public String getStartTimeString(int i)
        {
            return hr[i].getStartTimeString();
        }
        public String getTotalCellString(UInt32 Record)
        {
            return hr[Record].getTotalCellString();
        }
        public UInt16 getInternal(int i, uint Cell)
        {
            return hr[i].getInternal(Cell);
        }
        public UInt16 getIntercell(int i, uint Cell)
        {
            return hr[i].getIntercell(Cell);
        }
        public UInt16 getIntertier(int i, uint Cell)
        {
            return hr[i].getIntertier(Cell);
        }
        public UInt16 getPositiveChargerCableString(int i)
        {
            return hr[i].getPositiveChargerCable();
        }
        public UInt16 getNegativeChargerCableString(int i)
        {
            return hr[i].getNegativeChargerCable();
        }
        // loadMonitor
        public bool loadMonitor(CPort port, UInt16 recordID)
        {
            byte tryTime;
            bool bResult = false;
            // Set before the attempts, so it follows the last requested ID whether or not the
            // exchange succeeds.
            _totalRecord = (UInt32)(recordID + 1);
            for (tryTime = 0; tryTime < 3; tryTime++)
            {
                // send command to get History Resistance
                port.ResetTx();
                // The request is byte 0x36 plus the 16-bit recordID, sent with SendCommand(999);
                // up to three attempts are made, and the first success returns true.
                port.SetTxByte(0x36);
                port.SetTxUInt16(recordID);
                bResult = port.SendCommand(999);
                if (bResult == true)
                {
                    hr[recordID].startTimeSeconds = port.GetRxInt32();
                    hr[recordID].totalCell = port.GetRxByte();
                    // All 62 internal and intercell pairs are read, interleaved by cell, so later
                    // fields stay aligned when fewer cells are in use.
                    for (int j = 0; j < 62; j++)
                    {
                        hr[recordID].setInternal(j, (UInt16)port.GetRxUInt16());
                        hr[recordID].setIntercell(j, (UInt16)port.GetRxUInt16());
                    }
                    // The reply splits the intertier values around the charger cable pair:
                    // intertier 0 to 3, then the two cables, then intertier 4 to 7. The explicit
                    // indexes put each value in its own slot despite that read order.
                    hr[recordID].setIntertier(0, (UInt16)port.GetRxUInt16());
                    hr[recordID].setIntertier(1, (UInt16)port.GetRxUInt16());
                    hr[recordID].setIntertier(2, (UInt16)port.GetRxUInt16());
                    hr[recordID].setIntertier(3, (UInt16)port.GetRxUInt16());


                    hr[recordID].setChargerCable(0, (UInt16)port.GetRxUInt16());
                    hr[recordID].setChargerCable(1, (UInt16)port.GetRxUInt16());

                    hr[recordID].setIntertier(4, (UInt16)port.GetRxUInt16());
                    hr[recordID].setIntertier(5, (UInt16)port.GetRxUInt16());
                    hr[recordID].setIntertier(6, (UInt16)port.GetRxUInt16());
                    hr[recordID].setIntertier(7, (UInt16)port.GetRxUInt16());


                    return true;
                }
            }

            return bResult;
        }
    }
}
