/*
 * Stores alarm history records fetched one at a time from the monitor and formats their fields as
 * display strings. CHistoryAlarm owns a fixed pool of 1012 historyAlarmRecord objects created up
 * front. loadMonitor requests one record by ID, with up to three attempts, and fills the matching
 * slot from the reply. A record's Parameter code selects its label, decides which string and cell
 * fields are shown, and sets how the raw peak value is scaled and labelled. Time fields are
 * seconds values turned into text through CDateTimeConvert, with 0xFFFFFFFF shown as "N/A".
 */
using System;



namespace TORRALIN
{
    // class historyAlarmRecord
    class historyAlarmRecord
    {
        private byte _Parameter;
        private byte _stringID;
        private byte _cellNumber;
        private byte _Type;
        private byte _Result;
        private UInt32 _startTimeSeconds;
        private UInt32 _endTimeSeconds;
        private UInt32 _resetTimeSeconds;
        private UInt16 _peakValue;
        /// <summary>
        /// The default Parameter of 255 falls outside the 17-entry label table, so an unfilled
        /// record reads as "Invalide alarm" and its peak string is empty.
        /// </summary>
        public historyAlarmRecord()
        {
            _Parameter = 255;
            _stringID = 0;
            _cellNumber = 0;
            _Type = 0;
            _Result = 5;
            _startTimeSeconds = 0;
            _endTimeSeconds = 0;
            _resetTimeSeconds = 0;
            _peakValue = 0;
        }
        public byte Parameter
        {
            set
            {
                _Parameter = value;
            }
            get
            {
                return _Parameter;
            }
        }
        public String getParameterString()
        {
            // Labels are indexed by Parameter from 0 to 16; the same codes select the branches in
            // the other get...String methods.
            String[] parameters = {"Cell Voltage","Cell Temperature","Cell Resistance","Cell Intercell",
                       "Overall Voltage","String Current","Float Current","Ripple Current","Ambient temperature","Cell to ambient",
                       "Intertier","Cell to ambient thermal runaway","High float current thermal runaway","Ground fault","Charger Cable","Digital input","Load Fault"
                      };

            String s = "";
            // Codes 17 and above, including the default 255, give "Invalide alarm" instead of
            // indexing past the table.
            if (_Parameter < 17)
            {
                s = parameters[_Parameter];
                // Only code 9 on UXIM_E gets a numbered label: stringID 1 gives "Cell to ambient
                // 2", and any other stringID gives "Cell to ambient 1".
                if ((_Parameter == 9) && (CMonitor.Name == "UXIM_E"))
                {
                    if (_stringID == 1)
                        s = s + " 2";
                    else
                        s = s + " 1";
                }
            }
            else
            {
                s = "Invalide alarm";
            }

            return s;
        }

        public byte stringID
        {
            set
            {
                _stringID = value;
            }
        }
        public String getStringIDString()
        {
            String s = "";
            // Codes 4, 5, 6, 7, 9 and 13 always show string "1", and codes 8, 14 and 16 show
            // "N/A". For all other codes, the stored zero-based stringID is shown one-based, so 0
            // becomes "1".
            switch (_Parameter)
            {
                case 4: s = s + "1"; break;
                case 5: s = s + "1"; break;
                case 6: s = s + "1"; break;
                case 7: s = s + "1"; break;
                case 9: s = s + "1"; break;
                case 13: s = s + "1"; break;
                case 8: s = s + "N/A"; break;
                case 14: s = s + "N/A"; break;
                case 16: s = s + "N/A"; break;
                default: s = s + (_stringID + 1).ToString(); break;
            }

            return s;
        }

        public byte cellNumber
        {
            set
            {
                _cellNumber = value;
            }
            get
            {
                return _cellNumber;
            }
        }
        public String getCellNumberString()
        {
            String s = "";
            // Codes 4, 5, 6, 7 and 13 show "1", code 16 shows "N/A", and the rest show cellNumber
            // + 1. Unlike getStringIDString, codes 8, 9 and 14 fall through to the cell number
            // here.
            switch (_Parameter)
            {
                case 4: s = s + "1"; break;
                case 5: s = s + "1"; break;
                case 6: s = s + "1"; break;
                case 7: s = s + "1"; break;
                case 13: s = s + "1"; break;
                case 16: s = s + "N/A"; break;
                default: s = s + (_cellNumber + 1).ToString(); break;
            }

            return s;
        }
        public byte Type
        {
            set
            {
                _Type = value;
            }
            get
            {
                return _Type;
            }
        }
        public String getTypeString()
        {
            String s = "";
            // 0 is Major, 1 is Minor and any other value is "Unknow"; code 16 then overrides any
            // type with "N/A".
            if (_Type == 0)
                s = "Major";
            else  if (_Type == 1)
                s = "Minor";
            else
                s = "Unknow";
            if (_Parameter == 16)
                s = "N/A";
            return s;
        }
        public byte Result
        {
            set
            {
                _Result = value;
            }
            get
            {
                return _Result;
            }
        }
        public String getResultString()
        {
            // The fallback is set first, so any byte matching none of the listed Result_T cases
            // reads "Unknown Alarm Result".
            String s = "Unknown Alarm Result";
            switch (_Result)
            {
                case (byte)Result_T.HIGH_ALARM_NORMAL_END:
                    s = "High Alarm Normal End"; break;
                case (byte)Result_T.LOW_ALARM_NORMAL_END:
                    s = "Low Alarm Normal End"; break;
                case (byte)Result_T.HIGH_ALARM_NORMAL_RESET:
                    s = "High Alarm Normal Reset"; break;
                case (byte)Result_T.LOW_ALARM_NORMAL_RESET:
                    s = "Low Alarm Normal Reset"; break;
                case (byte)Result_T.HIGH_ALARM_LATCH_RESET:
                    s = "High Alarm Latch Reset"; break;
                case (byte)Result_T.LOW_ALARM_LATCH_RESET:
                    s = "Low Alarm Latch Reset"; break;
                case (byte)Result_T.N_A:
                    s = "N/A"; break;
            }

            return s;
        }

        private String getTimeStringFromSeconds(UInt32 Seconds)
        {
            // 0xFFFFFFFF marks an unset time and is shown as "N/A". Any other value, including 0,
            // is converted through CDateTimeConvert.Seconds2Date, and the freshly created
            // CDateTime is replaced by the converted one.
            if (Seconds != 0xFFFFFFFF)
            {
                CDateTime dt = new CDateTime();
                CDateTimeConvert cdtc = new CDateTimeConvert();
                dt = cdtc.Seconds2Date(Seconds);
                return dt.TimeString;
            }
            else
                return "N/A";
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
            return getTimeStringFromSeconds(_startTimeSeconds);
        }
        public UInt32 endTimeSeconds
        {
            set
            {
                _endTimeSeconds = value;
            }
        }
        public String getEndTimeString()
        {
            return getTimeStringFromSeconds(_endTimeSeconds);
        }
        public UInt32 resetTimeSeconds
        {
            set
            {
                _resetTimeSeconds = value;
            }
        }
        public String getResetTimeString()
        {
            // Code 16 shows "N/A" for the reset time whatever seconds value is stored.
            if (_Parameter != 16)
                return getTimeStringFromSeconds(_resetTimeSeconds);
            else
                return "N/A";
        }
        public UInt16 peakValue
        {
            set
            {
                _peakValue = value;
            }
        }
        public String getPeakValueString(bool bTemperatureUnitF)
        {
            String s = "";
            // The raw peak is scaled by parameter. Code 0 is in thousandths (2150 gives 2.150
            // Vdc), code 4 in hundredths (5400 gives 54.00 Vdc), and temperatures in 1/1024 degree
            // C (25600 gives 25.00 C or 77.00 F). Other codes print the raw integer with a unit,
            // and 15 and unlisted codes give an empty string. The ".000" and ".00" formats have no
            // digit before the point, so 500 under code 0 prints ".500 Vdc".
            switch (_Parameter)
            {
                case 0: s = (_peakValue / 1000.0f).ToString(".000") + " Vdc"; break;
                case 1:
                    if (bTemperatureUnitF)
                    {
                        s = ((_peakValue / 1024.0f) * (9.0f / 5.0f) + 32.0f).ToString(".00") + " F";
                    }
                    else
                    {
                        s = (_peakValue / 1024.0f).ToString(".00") + " C";
                    }
                    break;
                case 2: s = _peakValue.ToString() + " uohm"; break;
                case 3: s = _peakValue.ToString() + " uohm"; break;
                case 4: s = (_peakValue / 100.0f).ToString(".00") + " Vdc"; break;
                case 5: s = _peakValue.ToString() + " Adc"; break;
                case 6: s = _peakValue.ToString() + " mAdc"; break;
                case 7: s = _peakValue.ToString() + " Aac"; break;
                case 8:
                    if (bTemperatureUnitF)
                    {
                        s = ((_peakValue / 1024.0f) * (9.0f / 5.0f) + 32.0f).ToString(".00") + " F";
                    }
                    else
                    {
                        s = (_peakValue / 1024.0f).ToString(".00") + " C";
                    }
                    break;
                case 9:
                    if (bTemperatureUnitF)
                    {
                        // Code 9 converts to F by scaling by 9/5 without adding 32, unlike codes
                        // 1, 8 and 11, so raw 1024 (1.00 C) prints as 1.80 F.
                        s = ((_peakValue / 1024.0f) * (9.0f / 5.0f)).ToString(".00") + " F";
                    }
                    else
                    {
                        s = (_peakValue / 1024.0f).ToString(".00") + " C";
                    }
                    break;
                case 10: s = _peakValue.ToString() + " uohm"; break;
                case 11:
                    if (bTemperatureUnitF)
                    {
                        s = ((_peakValue / 1024.0f) * (9.0f / 5.0f) + 32.0f).ToString(".00") + " F";
                    }
                    else
                    {
                        s = (_peakValue / 1024.0f).ToString(".00") + " C";
                    }

                    break;
                case 12: s = _peakValue.ToString() + " mAdc"; break;
                case 13: s = _peakValue.ToString() + " kohm"; break;
                case 14: s = _peakValue.ToString() + " uohm"; break;
                case 15: s = ""; break;


                default: s = ""; break;
            }

            return s;
        }
    }

    // class CHistoryAlarm
    class CHistoryAlarm
    {
        private bool _dataReady;
        private UInt32 _totalRecord;
        /// <summary>
        /// A fixed pool of 1012 records is allocated once in the constructor. loadMonitor
        /// overwrites slots in place, so recordID must be below 1012 or indexing throws.
        /// </summary>
        private historyAlarmRecord[] ha = new historyAlarmRecord[1012];

        public CHistoryAlarm()
        {
            _dataReady = false;
            _totalRecord = 0;
            for (int i = 0; i < 1012; i++)
            {
                ha[i] = new historyAlarmRecord();
            }

        }
        /// <summary>
        /// Resets only the count; the records keep their old field values until a later loadMonitor
        /// overwrites each slot.
        /// </summary>
        public void Clear()
        {
            _totalRecord = 0;
        }
        // dataReady
        public bool dataReady
        {
            get
            {
                return _dataReady;
            }
        }
        // totalRecord
        public UInt32 totalRecord
        {
            get
            {
                return _totalRecord;
            }
        }
        // getRecord
        public historyAlarmRecord getRecord(uint i)
        {
            // Any index at or past totalRecord returns slot 0 rather than throwing, and that
            // includes every index when the count is 0. A miss therefore looks the same as record
            // 0 in the result.
            if (i < _totalRecord)
            {
                return ha[i];
            }
            else
            {
                return ha[0];
            }
        }

        /// <summary>
        /// These pass-through formatters index ha directly without checking totalRecord, so Record
        /// must be 0 to 1011, and an unloaded slot yields the default record's strings.
        /// </summary>
        public String getParameterString(int Record)
        {
            return ha[Record].getParameterString();
        }
        public String getStringIDString(int Record)
        {
            return ha[Record].getStringIDString();
        }
        public String getCellNumberString(int Record)
        {
            return ha[Record].getCellNumberString();
        }
        public String getTypeString(int Record)
        {
            return ha[Record].getTypeString();
        }
        public String getResultString(int Record)
        {
            return ha[Record].getResultString();
        }
        public String getStartTimeString(int Record)
        {
            return ha[Record].getStartTimeString();
        }
        public String getEndTimeString(int Record)
        {
            return ha[Record].getEndTimeString();
        }
        public String getResetString(int Record)
        {
            return ha[Record].getResetTimeString();
        }
        public String getPeakValueString(int Record, bool bTemperatureUnitF)
        {
            return ha[Record].getPeakValueString( bTemperatureUnitF );
        }
        // loadMonitor
        public bool loadMonitor(CPort port, UInt16 recordID)
        {
            byte tryTime;
            bool bResult = false;
            // The count is set to recordID + 1 before any attempt, so it follows the last
            // requested ID rather than the highest one loaded, and it stays changed even if every
            // attempt fails. Requesting 5 and then 2 leaves totalRecord at 3.
            _totalRecord = (UInt32)(recordID + 1);
            // Up to three attempts are made. The first successful exchange fills the slot and
            // returns true; three failures return false and leave the slot untouched.
            for (tryTime = 0; tryTime < 3; tryTime++)
            {
                // send command to get History Alarm
                port.ResetTx();
                // Each attempt rebuilds the request: byte 0x35, then the 16-bit recordID, sent
                // with SendCommand(0x10D).
                port.SetTxByte(0x35);
                port.SetTxUInt16(recordID);
                bResult = port.SendCommand(0x10D);
                if (bResult == true)
                {
                    // Fields are read in reply order: five single bytes, three 32-bit times, then
                    // the 16-bit peak. Reordering these reads would misassign every field after
                    // the change.
                    ha[recordID].Parameter = port.GetRxByte();
                    ha[recordID].stringID = port.GetRxByte();
                    ha[recordID].cellNumber = port.GetRxByte();
                    ha[recordID].Type = port.GetRxByte();
                    ha[recordID].Result = port.GetRxByte();
                    ha[recordID].startTimeSeconds = port.GetRxInt32();
                    ha[recordID].endTimeSeconds = port.GetRxInt32();
                    ha[recordID].resetTimeSeconds = port.GetRxInt32();
                    ha[recordID].peakValue = port.GetRxUInt16();
                    return true;
                }
            }

            return bResult;
        }
    }
}
