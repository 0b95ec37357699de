/*
 * Stores one alarm history entry as raw codes and times and renders each field as display text.
 * CHistoryAlarm.loadMonitor fills it through the setters from a monitor reply. The get*String
 * methods use the parameter code to decide which fields apply, so changes to the CControlPack.cp
 * codes change how fields render. Times are second counts converted through CDateTimeConvert, and
 * 0xFFFFFFFF shows as N/A.
 */
using System;

namespace UXCT60
{
    internal class historyAlarmRecord
    {
        byte _Parameter;
        byte _stringID;
        byte _cellNumber;
        byte _Type;
        byte _Result;
        UInt32 _startTimeSeconds;
        UInt32 _endTimeSeconds;
        UInt32 _resetTimeSeconds;
        UInt16 _peakValue;

        /// <summary>
        /// Defaults for a record that was never loaded: parameter 0xFF, result 5, and zero times
        /// and peak value.
        /// </summary>
        public historyAlarmRecord()
        {
            _Parameter = 0xff;
            _stringID = 0;
            _cellNumber = 0;
            _Type = 0;
            _Result = 0x5;
            _startTimeSeconds = 0;
            _endTimeSeconds = 0;
            _resetTimeSeconds = 0;
            _peakValue = 0;
        }

        public byte Parameter
        {
            get { return _Parameter; }
            set { _Parameter = value; }
        }

        /// <summary>
        /// The parameter code indexes six names when it is at most E_CRITICAL_ALARM; larger codes
        /// show Invalide alarm.
        /// </summary>
        public string getParameterString()
        {
            string[] parameterString ={"Cell Temperature","Cell 2 Cell","Level","Hardware Failure","Sensor Detached","Critical"};

            string parameterPrint = "";
            if (_Parameter <= (byte)(CControlPack.cp.E_CRITICAL_ALARM))
            {
                parameterPrint = parameterString[_Parameter];
            }
            else
            {
                parameterPrint = "Invalide alarm";
            }


            return parameterPrint;
        }

        public byte stringID { set { _stringID = value; } }

        /// <summary>
        /// Codes in the first group always show string 1 and those in the second show N/A; any
        /// other code shows the stored string ID plus one, so ID 0 shows 1.
        /// </summary>
        public string getStringIDString()
        {
            string idStr = "";
            switch (_Parameter)
            {
                case (byte)CControlPack.cp.E_HARDWARE_FAILURE:
                case (byte)CControlPack.cp.E_SENSOR_NETWORK_ERROR:
                case (byte)CControlPack.cp.E_SENSOR_NETWORK_NOT_DISCOVERED:
                case (byte)CControlPack.cp.E_CRITICAL_ALARM:
                case (byte)CControlPack.cp.E_UNDER_VOLTAGE_WARNING:
                case (byte)CControlPack.cp.E_BATTERY_FACTORY_INTERCONNECT_FAILURE:
                    idStr += "1";
                    break;
                case (byte)CControlPack.cp.E_INVALID_CELL_COUNT:
                case (byte)CControlPack.cp.E_BATTERY_ID_NOT_PROGRAMMED:
                case (byte)CControlPack.cp.E_RTC_VALUE_NOT_VALID:
                    idStr += "N/A";
                    break;
                default:
                    idStr += (_stringID + 1).ToString();
                    break;
            }

            return idStr;
        }


        public byte cellNumber { get { return _cellNumber; } set { _cellNumber = value; } }

        /// <summary>
        /// Returns a one-based cell number, so stored cell 4 shows 5; the three listed codes lie
        /// outside the cell matrix and always give 1.
        /// </summary>
        public int getCellNumber()
        {
            switch (_Parameter)
            {
                case (byte)CControlPack.cp.E_UNDER_VOLTAGE_WARNING:
                case (byte)CControlPack.cp.E_DenseBAR_INTERTIER_ALARM:
                case (byte)CControlPack.cp.E_BATTERY_FACTORY_INTERCONNECT_FAILURE:
                    return 1;   // out of the matrix
            }
            return _cellNumber + 1;
        }


        public byte Type { get { return _Type; } set { _Type = value; } }

        /// <summary>
        /// Type 0 is Major and 1 is Minor; a network-not-discovered parameter shows N/A whatever
        /// the type.
        /// </summary>
        public string getTypeString()
        {
            String str="";
            if (_Type == 0)
            {
                str = "Major";
            }
            else if (_Type == 1)
            {
                str = "Minor";
            }
            else
            {
                str = "Unknow";
            }

            if (_Parameter == (byte)CControlPack.cp.E_SENSOR_NETWORK_NOT_DISCOVERED)
            {
                str = "N/A";
            }
            return str;
        }
        public byte Result { get { return _Result; } set { _Result = value; } }
        /// <summary>
        /// Maps the six listed result codes to text; any other value stays Unknown Alarm Result.
        /// </summary>
        public string getResultString()
        {
            string resultString = "Unknown Alarm Result";
            switch (_Result)
            {
                case (byte)CControlPack.cp.E_HIGH_ALARM_NORMAL_END:
                    resultString = "High Alarm Normal End";
                    break;
                case (byte)CControlPack.cp.E_LOW_ALARM_NORMAL_END:
                    resultString = "Low Alarm Normal End";
                    break;
                case (byte)CControlPack.cp.E_HIGH_ALARM_NORMAL_RESET:
                    resultString = "High Alarm Normal Reset";
                    break;
                case (byte)CControlPack.cp.E_LOW_ALARM_NORMAL_RESET:
                    resultString = "Low Alarm Normal Reset";
                    break;
                case (byte)CControlPack.cp.E_HIGH_ALARM_LATCH_RESET:
                    resultString = "High Alarm Latch Reset";
                    break;
                case (byte)CControlPack.cp.E_LOW_ALARM_LATCH_RESET:
                    resultString = "Low Alarm Latch Reset";
                    break;

            }
            return resultString;
        }
        /// <summary>
        /// 0xFFFFFFFF marks a time that was not recorded and shows N/A; other values go through
        /// CDateTimeConvert.Seconds2Date and its TimeString.
        /// </summary>
        private string getTimeStringFromSeconds(UInt32 Seconds)
        {
            if (Seconds != 0xffffffff)
            {
                CDateTime tempTime = new CDateTime();
                CDateTimeConvert dateTimeConvertor = new CDateTimeConvert();
                tempTime = dateTimeConvertor.Seconds2Date(Seconds);
                return tempTime.TimeString;
            }
            return "N/A";
        }
        public UInt32 startTimeSeconds { set { _startTimeSeconds = value; } }

        public string getStartTimeString()
        {
            return getTimeStringFromSeconds(_startTimeSeconds);
        }

        public UInt32 endTimeSeconds { set { _endTimeSeconds = value; } }

        public string getEndTimeString()
        {
            return getTimeStringFromSeconds(_endTimeSeconds);
        }

        public UInt32 resetTimeSeconds { set { _resetTimeSeconds = value; } }

        public string getResetTimeString()
        {
            return getTimeStringFromSeconds(_resetTimeSeconds);
        }

        public UInt16 peakValue { set { _peakValue = value; } }

        /// <summary>
        /// Only cell temperature alarms show a peak, stored in tenths of a degree Celsius: 253
        /// shows 25.3 C, or 25.3 * 9 / 5 + 32 = 77.54 shown as 77.5 F. The .0 format drops the
        /// leading zero, so 5 shows .5 C.
        /// </summary>
        public string getPeakValueString(bool bTemperatureUnitF)
        {
            string pvString = "";
            switch (_Parameter)
            {
                case (byte)CControlPack.cp.E_CELL_TEMPERATURE:
                    if (bTemperatureUnitF)
                    {
                        pvString = (((float)_peakValue/10)*9/5+32).ToString(".0") + " F";
                    }
                    else
                    {
                        pvString = ((float)_peakValue/10).ToString(".0") + " C";
                    }
                    break;
                default:
                    pvString = "N/A";
                    break;
            }
            return pvString;
        }
    }
}
