/*
 * Holds a date and time as six byte fields, with the year counted from 2000, and renders them as
 * text. The month, day, hour, minute and second setters ignore out-of-range values and keep the
 * old one, while the year takes any byte. The constructor starts at 01/01/2000 00:00:00.
 */
namespace INTEGRATED
{
    class CDateTime
    {
        /// <summary>
        /// Years after 2000, so 0..255 covers 2000..2255; TimeString adds 2000 before printing.
        /// </summary>
        private byte _Year;
        private byte _Month;
        private byte _Day;
        private byte _Hour;
        private byte _Minute;
        private byte _Second;

        /// <summary>
        /// Rebuilt on every read of TimeString, so it only holds the last string returned.
        /// </summary>
        string _TimeString;
        public CDateTime()
        {
            _Year = 0;
            _Month = 1;
            _Day = 1;
            _Hour = 0;
            _Minute = 0;
            _Second = 0;
        }
        public string TimeString
        {
            get
            {
                // Example: Year 24, Month 3, Day 5 at 7:08:09 gives "03/05/2024 07:08:09"; the
                // year is padded to four digits and every other part to two.
                _TimeString = _Month.ToString("00") + "/" + _Day.ToString("00") + "/" + (_Year + 2000).ToString("0000") + " " + _Hour.ToString("00") + ":" + _Minute.ToString("00") + ":" + _Second.ToString("00");
                return (_TimeString);
            }
        }
        public byte Year
        {
            get
            {
                return (_Year);
            }
            set
            {
                _Year = value;
            }
        }
        public byte Month
        {
            get
            {
                return (_Month);
            }
            set
            {
                // A value such as 0 or 13 is dropped without error and the previous month stays.
                if ((value > 0) && (value < 13))
                {
                    _Month = value;
                }
            }
        }
        public byte Day
        {
            get
            {
                return (_Day);
            }
            set
            {
                // Only 1..31 is checked, so day 31 is kept even for a 30-day month.
                if ((value > 0) && (value < 32))
                    _Day = value;
            }
        }

        public byte Hour
        {
            get
            {
                return (_Hour);
            }
            set
            {
                if ((value >= 0) && (value < 24))
                {
                    _Hour = value;
                }
            }
        }
        public byte Minute
        {
            get
            {
                return (_Minute);
            }
            set
            {
                if ((value >= 0) && (value < 60))
                {
                    _Minute = value;
                }
            }
        }
        public byte Second
        {
            get
            {
                return (_Second);
            }
            set
            {
                if ((value >= 0) && (value < 60))
                {
                    _Second = value;
                }
            }
        }
    };
}
