/*
 * Holds measurement snapshots from the monitor's data history, each with string-level readings and
 * up to 62 per-cell voltage and temperature values. CHistoryData preallocates 418
 * historyDataRecord objects. loadMonitor requests one record ID, retrying up to three times, and
 * decodes the reply into floats using fixed scale factors. Cell getters return 0 past the record's
 * totalCell, and temperatures are stored in C and converted to F on read when asked.
 */
using System;



namespace TORRALIN 
{
    // class historyDataRecord
    class historyDataRecord
    {
        private UInt32 _startTimeSeconds;
        private byte _totalCell;
        private float _Ov;
        private float _stringCurrent;
        private float _floatCurrent;
        private float _rippleCurrent;
        private float[] _Ambient = new float[2];
        private UInt32 _positiveGroundFault;
        private UInt32 _negativeGroundFault;
        private float[] _cellVoltage = new float[62];
        private float[] _cellTemperature = new float[62];
        public historyDataRecord()
        {
            _startTimeSeconds = 0;
            _totalCell = 0;
            _Ov = 0;
            _stringCurrent = 0;
            _floatCurrent = 0;
            _rippleCurrent = 0;
            _Ambient[0] = 0;
            _Ambient[1] = 0;
            _positiveGroundFault = 0;
            _negativeGroundFault = 0;
            for (int i = 0; i < 62; i++)
            {
                _cellVoltage[i] = 0;
                _cellTemperature[i] = 0;

            }
        }
        public UInt32 startTimeSeconds
        {
            set
            {
                _startTimeSeconds = value;
            }
        }
        public byte totalCell
        {
            set
            {
                // Counts above 62 are ignored and the previous count kept, so per-cell getters
                // never index past the 62-slot arrays through this value.
                if (value <= 62)
                {
                    _totalCell = value;
                }
            }
        }
        public float Ov
        {
            set
            {
                _Ov = value;
            }
            get
            {
                return _Ov;
            }
        }
        public float stringCurrent
        {
            set
            {
                _stringCurrent = value;
            }
            get
            {
                return _stringCurrent;
            }
        }
        public float floatCurrent
        {
            set
            {
                _floatCurrent = value;
            }
            get
            {
                return _floatCurrent;
            }
        }
        public float rippleCurrent
        {
            set
            {
                _rippleCurrent = value;
            }
            get
            {
                return _rippleCurrent;
            }
        }
        public UInt32 positiveGroundFault
        {
            set
            {
                _positiveGroundFault = value;
            }
            get
            {
                return _positiveGroundFault;
            }
        }
        public UInt32 negativeGroundFault
        {
            set
            {
                _negativeGroundFault = value;
            }
            get
            {
                return _negativeGroundFault;
            }
        }
        /// <summary>
        /// Ambient must be 0 or 1, otherwise the array index throws. F is computed as C * 9/5 + 32,
        /// so 25.00 C reads as 77.00 F.
        /// </summary>
        public float getAmbient(byte Ambient, bool bTemperatureUnitF )
        {
            if (bTemperatureUnitF)
            {
                return _Ambient[Ambient] * (9.0f / 5.0f) + 32.0f;
            }
            else
            {
                return _Ambient[Ambient];
            }
 
        }
        public void setAmbient(int i, float Value)
        {
            if (i < 2) _Ambient[i] = Value;
        }


        /// <summary>
        /// Cells at or past totalCell read as 0 even though loadMonitor fills all 62 slots; with
        /// totalCell 24, cell 24 returns 0.
        /// </summary>
        public float getCellVoltage(uint Cell)
        {
            if (Cell < _totalCell)
            {
                return _cellVoltage[Cell];
            }
            else
            {
                return 0;
            }
        }
        public void setCellVoltage(int i, float Value)
        {
            if (i < 62) _cellVoltage[i] = Value;
        }

        /// <summary>
        /// Uses the same bound as getCellVoltage, checked in each unit branch, so an out-of-range
        /// cell gives 0 in both C and F rather than 32.
        /// </summary>
        public float getCellTemperature(uint Cell, bool bTemperatureUnitF)
        {
            if (bTemperatureUnitF)
            {
                if (Cell < _totalCell)
                {
                    return (_cellTemperature[Cell] * (9.0f / 5.0f) + 32.0f);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                if (Cell < _totalCell)
                {
                    return _cellTemperature[Cell];
                }
                else
                {
                    return 0;
                }
            }
        }
        public void setCellTemperature(int i, float Value)
        {
            if (i < 62) _cellTemperature[i] = Value;
        }
        public String getStartTimeString()
        {
            // 0xFFFFFFFF means no time and shows "N/A"; any other value goes through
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
        public String getTotalCellString()
        {
            return _totalCell.ToString();
        }

    }
    // class CHistoryData
    class CHistoryData
    {
        private bool _dataReady;
        private UInt32 _totalRecord;
        /// <summary>
        /// 418 slots are created in the constructor. The recordID passed to loadMonitor and the
        /// index passed to the getters must be below 418 or indexing throws.
        /// </summary>
        private historyDataRecord[] hd = new historyDataRecord[418];
        public CHistoryData()
        {
            _dataReady = false;
            _totalRecord = 0;
            for (int i = 0; i < 418; i++)
            {
                hd[i] = new historyDataRecord();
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
        /// Resets only the count; slot contents remain until they are overwritten.
        /// </summary>
        public void Clear()
        {
            _totalRecord = 0;
        }
        // totalRecord
        public UInt32 totalRecord
        {
            get
            {
                return _totalRecord;
            }
        }
        /// <summary>
        /// These accessors index hd directly with no check against totalRecord.
        /// </summary>
        public String getStartTimeString(int i)
        {
            return hd[i].getStartTimeString();
        }
        public float getOv(int i)
        {
            return hd[i].Ov;
        }
        public float getStringCurrent(int i)
        {
            return hd[i].stringCurrent;
        }
        public float getFloatCurrentString(int i)
        {
            return hd[i].floatCurrent;
        }
        public float getRippleCurrentString(int i)
        {
            return hd[i].rippleCurrent;
        }
        public UInt32 getPGroundString(int i)
        {
            return hd[i].positiveGroundFault;
        }
        public UInt32 getNGroundString(int i)
        {
            return hd[i].negativeGroundFault;
        }
        public float getCellVoltage(int i, uint Cell)
        {
            return hd[i].getCellVoltage(Cell);
        }

        public float getCellTemperature(int i, uint Cell, bool bTemperatureUnitF)
        {
            return hd[i].getCellTemperature(Cell, bTemperatureUnitF);
        }

        public float getAmbient(int i, byte Ambient, bool bTemperatureUnitF)
        {
            return hd[i].getAmbient(Ambient, bTemperatureUnitF);
        }

        // loadMonitor
        public bool loadMonitor(CPort port, UInt16 recordID)
        {
            byte tryTime;
            bool bResult = false;
            // The count follows the last requested ID and is set even when every attempt fails.
            _totalRecord = (UInt32)(recordID + 1);
            for (tryTime = 0; tryTime < 3; tryTime++)
            {
                // send command to get History Data
                port.ResetTx();
                // The request is byte 0x34 plus the 16-bit recordID, sent with SendCommand(0x10D);
                // the reply is decoded only on success.
                port.SetTxByte(0x34);
                port.SetTxUInt16(recordID);
                bResult = port.SendCommand(0x10D);
                if (bResult == true)
                {
                    hd[recordID].startTimeSeconds = port.GetRxInt32();
                    hd[recordID].totalCell = port.GetRxByte();
                    // Overall voltage arrives in hundredths, so raw 5400 becomes 54.00.
                    hd[recordID].Ov = (float)((float)((UInt16)port.GetRxUInt16()) / 100.0f);
                    UInt16 Current = port.GetRxUInt16();
                    // String current is sign-magnitude, with bit 15 set meaning positive: 0x8005
                    // gives 5 and 0x0005 gives -5. The value is kept in whole units, with no
                    // scaling.
                    if ((Current & 0x8000) == 0x8000)
                    {
                        Current = (UInt16)(Current & 0x7FFF);
                        hd[recordID].stringCurrent = (float)((float)Current);
                    }
                    else
                    {
                        hd[recordID].stringCurrent = (float)((float)Current * -1);
                    }
                    // Float and ripple currents are stored as raw integers. The two ambients are
                    // in 1/1024 degree, so 25600 becomes 25.0.
                    hd[recordID].floatCurrent = (UInt16)port.GetRxUInt16();
                    hd[recordID].rippleCurrent = (UInt16)port.GetRxUInt16();
                    hd[recordID].setAmbient(0, ((float)((UInt16)port.GetRxUInt16()) / 1024.0f));
                    hd[recordID].setAmbient(1, ((float)((UInt16)port.GetRxUInt16()) / 1024.0f));
                    hd[recordID].positiveGroundFault = port.GetRxInt32();
                    hd[recordID].negativeGroundFault = port.GetRxInt32();

                    // All 62 voltage and temperature pairs are read, interleaved per cell,
                    // regardless of totalCell, which keeps the reply aligned. Voltage is in
                    // thousandths (2150 gives 2.150) and temperature in 1/1024 degree C.
                    for (int j = 0; j < 62; j++)
                    {
                        hd[recordID].setCellVoltage(j, ((float)((UInt16)port.GetRxUInt16()) / 1000.0f));
                        hd[recordID].setCellTemperature(j, ((float)((UInt16)port.GetRxUInt16()) / 1024.0f));
                    }

                    return true;
                }
            }

            return bResult;
        }
    }

}
