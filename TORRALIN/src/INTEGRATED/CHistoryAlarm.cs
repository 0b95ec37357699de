/*
 * Keeps a table of alarm history records read one at a time from the monitor, and turns their raw
 * codes into display strings. CHistoryAlarm.loadMonitor requests a record by ID through CPort and
 * stores the reply fields in the slot with that ID. The forwarding getters then format that slot
 * through historyAlarmRecord. Times are formatted by CDateTimeConvert.Seconds2Date, and the peak
 * value is shown only for parameter code 0, as a temperature in tenths of a degree.
 */
using System;

namespace INTEGRATED
{
    class CHistoryAlarm
    {
        // Local variables for reading data from the monitor
        private Boolean _dataReady;
        private uint _totalRecord;
        /// <summary>
        /// There are 0x3f4 (1012) preallocated slots, indexed directly by record ID. Loading never
        /// allocates; it overwrites the slot.
        /// </summary>
        historyAlarmRecord[] ha = new historyAlarmRecord[0x3f4];


        public CHistoryAlarm()
        {
            //yhe Local variables
            _dataReady = false;
            _totalRecord = 0;

            for (int i = 0; i < 0x3f4; i++)
            {
                ha[i] = new historyAlarmRecord();
            }
        }

        /// <summary>
        /// Only the count is reset. The stored record contents remain until records are loaded
        /// again.
        /// </summary>
        public void Clear()
        {
            _totalRecord = 0;
        }

        /// <summary>
        /// Public properties
        /// </summary>

        ///  Reading data from the monitor
        public Boolean dataReady
        {
            get
            {
                return _dataReady;
            }
        }

        public uint totalRecord
        {
            get
            {
                return _totalRecord;
            }
        }

        public historyAlarmRecord getRecord(uint i)
        {
            // An index at or beyond totalRecord returns slot 0 instead of null, so callers always
            // get an object.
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
        /// The forwarding getters index ha directly without checking totalRecord, so Record must be
        /// from 0 to 1011.
        /// </summary>
        public String getParameterString(int Record)
        {
            return ha[Record].getParameterString();
        }

        public String getStringIDString(int Record)
        {
            return ha[Record].getStringIDString();
        }


        public int getCellNumber(int Record)
        {
            return ha[Record].getCellNumber();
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

        public String getPeakValueString(Int32 Record, bool bTemperatureUnitF)
        {
            return ha[Record].getPeakValueString(bTemperatureUnitF);
        }

        public bool loadMonitor(CPort port, UInt16 recordID)
        {
            Byte ni;
            Boolean bRet = false;
            // The count is set from recordID before the request and stays set even if every
            // attempt fails. recordID must be below 1012, or the slot access below throws.
            _totalRecord = recordID + 1u;   

            // Up to three attempts are made. The header is rebuilt each time because sendCommand
            // appends the checksum and end marker to whatever the header started.
            for (ni = 0; ni < 3; ni++)
            {
                // Set the Tx Frame Header 
                port.setTxHeader(0x0f);
                port.setTxUInt16(recordID);

                // Send the command
                bRet = port.sendCommand(1);                
                if (bRet == true)
                {
                    // Three reply bytes precede the record fields and are skipped. The fields must
                    // then be read in this exact order: five single bytes, three 32-bit times and
                    // a 16-bit peak value, all big-endian.
                    port.getCmdUInt8();
                    port.getCmdUInt8();
                    port.getCmdUInt8();

                    ha[recordID].Parameter = port.getCmdUInt8();
                    ha[recordID].stringID = port.getCmdUInt8();
                    ha[recordID].cellNumber = port.getCmdUInt8();                    
                    ha[recordID].Type = port.getCmdUInt8();                    
                    ha[recordID].Result = port.getCmdUInt8();
                    ha[recordID].startTimeSeconds = port.getCmdUInt32();
                    ha[recordID].endTimeSeconds = port.getCmdUInt32();
                    ha[recordID].resetTimeSeconds = port.getCmdUInt32();
                    ha[recordID].peakValue = port.getCmdUInt16();

                    return true;
                }
            }
            return bRet;
        }

    }


    /// <summary>
    /// Holds one alarm history entry. Several setters are write-only, so times, string ID and peak
    /// value can be read back only through the formatting methods.
    /// </summary>
    class historyAlarmRecord
    {
        private Byte _stringID;
        private Byte _cellNumber;
        private Byte _Type;
        private Byte _Result;
        private UInt32 _startTimeSeconds;
        private UInt32 _endTimeSeconds;
        private UInt32 _resetTimeSeconds;
        private UInt16 _peakValue;

        public historyAlarmRecord()
        {
            // Parameter 0xFF makes a blank record read as "Invalide alarm", and Result 5 makes it
            // read as "High Alarm Normal End".
            _Parameter = 0xff;
            _stringID = 0x00;
            _cellNumber = 0x00;
             
            _Type = 0x00;
            _Result = 0x05;
            _startTimeSeconds = 0;
            _endTimeSeconds = 0;
            _resetTimeSeconds = 0;
            _peakValue = 0;
        }

        private  Byte _Parameter;
        public  Byte Parameter
        {
            get
            {
                return _Parameter; 
            }
            set
            {
                _Parameter = value; 
            }
        }
        public String getParameterString()
        {
            String[] parameterString = { "Cell Temperature", "Cell 2 Cell", "Level", "Hardware Failure", "Sensor Detached", "Critical" };
            String Result = "";
            // Codes 0 to 5 index the name table. Any higher code, including the default 0xFF,
            // gives the invalid text.
            if (_Parameter <= 5)
            {
                Result = parameterString[_Parameter];
            }
            else
            {
                Result = "Invalide alarm";
            }

            return Result;
        }

        public Byte stringID
        {
            set
            {
                _stringID = value;
            }
        }
        public String getStringIDString()
        {
            String Result = "";
            // The shown string ID depends on the parameter code. Codes 4-7, 9 and 13 always show
            // "1", and codes 3, 8 and 14 show "N/A". All other codes show the stored zero-based ID
            // plus one, so 0 shows "1".
            switch (_Parameter)
            {
                case 4:
                case 5:
                case 6:
                case 7:
                case 9:
                case 13:
                    Result += "1";
                    break;
                case 3:
                case 8:
                case 14:
                    Result += "N/A";
                    break;
                default:
                    Result += (_stringID + 1).ToString();
                    break;
            }
            return Result;
        }

        public Byte cellNumber
        {
            get
            {
                return _cellNumber;
            }
            set
            {
                _cellNumber = value;
            }
        }
        public int getCellNumber()
        {
            // Codes 6, 7 and 13 always report cell 1. Otherwise the zero-based cell number is
            // returned one-based, so 0 gives 1.
            if ((_Parameter == 6) || (_Parameter == 7) || (_Parameter == 13))
            {
                return 1;
            }
            return _cellNumber + 1;
        }

        public Byte Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }
        public String getTypeString()
        {
            String Result = "";
            if (_Type == 0)
            {
                Result = "Major";
            }
            else if (_Type == 1)
            {
                Result = "Minor";
            }
            else
            {
                Result = "Unknow";
            }
            // Parameter code 3 overrides whatever the type byte says.
            if (_Parameter == 3)
            {
                Result = "N/A";
            }
            return Result;
        }

        public Byte Result
        {
            get
            {
                return _Result;
            }
            set
            {
                _Result = value;
            }
        }
        public String getResultString()
        {
            String Result = "Unknown Alarm Result";
            // Only result codes 5 to 10 have names; any other value keeps the default text.
            switch (_Result)
            {
                case 5:
                    Result = "High Alarm Normal End";
                    break;
                case 6:
                    Result = "Low Alarm Normal End";
                    break;
                case 7:
                    Result = "High Alarm Normal Reset";
                    break;
                case 8:
                    Result = "Low Alarm Normal Reset";
                    break;
                case 9:
                    Result = "High Alarm Latch Reset";
                    break;
                case 10:
                    Result = "Low Alarm Latch Reset";
                    break;
            }
            return Result;
        }

        private String getTimeStringFromSeconds(UInt32 Seconds)
        {
            // 0xFFFFFFFF marks a time with no value, and it is shown as "N/A" without conversion.
            if (Seconds == 0xFFFFFFFF)
            {
                return "N/A";
            }
            CDateTime Temp = new CDateTime();
            CDateTimeConvert dateConvert = new CDateTimeConvert();
            Temp = dateConvert.Seconds2Date(Seconds);
            return Temp.TimeString;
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
            return getTimeStringFromSeconds(_resetTimeSeconds);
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
            String Result = "";
            // Peak values are tenths of a degree Celsius: 253 gives "25.3 C" or, in Fahrenheit,
            // 25.3 * 9 / 5 + 32 = 77.54, shown as "77.5 F".
            if (_Parameter == 0)
            {
                if (bTemperatureUnitF)
                {
                    Result = (_peakValue / 10f * 9f / 5f + 32f).ToString(".0") + " F";
                }
                else
                {
                    Result = (_peakValue / 10f).ToString(".0") + " C";
                }
            }
            else
            {
                Result = "N/A";
            }
            return Result;
        }
    }
}
