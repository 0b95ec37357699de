/*
 * Holds a date and time as six bytes, with the year counted from 2000, and formats them through
 * TimeString as MM/dd/yyyy HH:mm:ss. Setters drop out-of-range values and keep the previous field.
 */
using System.Windows.Forms;
using System.IO.Ports;
using System.Management;

namespace TORRALIN
{
    public class CDateTime
    {
        private byte _Year;
        private byte _Month;
        private byte _Day;
        private byte _Hour;
        private byte _Minute;
        private byte _Second;
        /// <summary>
        /// Default reads as 01/01/2000 00:00:00.
        /// </summary>
        public CDateTime()
        {
            _Year   = 0;
            _Month  = 1;
            _Day    = 1;
            _Hour   = 0;
            _Minute = 0;
            _Second = 0;
        }
        private string _TimeString;
        /// <summary>
        /// Rebuilt on every read; Year 5 prints as 2005.
        /// </summary>
        public string TimeString { get { _TimeString = _Month.ToString("00") + "/" + _Day.ToString("00") + "/" + (_Year + 2000).ToString("0000") + " " + _Hour.ToString("00") + ":" + _Minute.ToString("00") + ":" + _Second.ToString("00"); return _TimeString; } }

        public byte Year
        {
            set { _Year = value; }
            get { return _Year; }
        }
        public byte Month
        {
            get { return _Month; }
            set { if ((value > 0) && (value < 13)) { _Month = value; } }
        }
        public byte Day
        {
            get { return _Day; }
            // Any month accepts 31, so 02/31 can be stored; 0 or 32 keeps the old day.
            set { if ((value > 0) && (value < 32)) _Day = value; }
        }
        public byte Hour
        {
            get { return _Hour; }
            // A byte is never negative, so only the upper limit filters.
            set { if ((value >= 0) && (value < 24)) { _Hour = value; } }
        }
        public byte Minute
        {
            get { return _Minute; }
            set { if ((value >= 0) && (value < 60)) { _Minute = value; } }
        }
        public byte Second
        {
            get { return _Second; }
            set { if ((value >= 0) && (value < 60)) { _Second = value; } }
        }

    }
}
