/*
 * Holds a calendar date and time as six bytes, with the year kept as an offset that TimeString
 * adds to 2000, and formats them as month/day/year hour:minute:second. Setters for month, day,
 * hour, minute and second drop out-of-range values and keep the previous one, while the year is
 * stored as given.
 */
using System;

namespace UXCT60
{
    class CDateTime
    {
        private Byte _Year;
        private Byte _Month;
        private Byte _Day;
        private Byte _Hour;
        private Byte _Minute;
        private Byte _Second;

        private String _TimeString;

        /// <summary>
        /// Starts as 01/01/2000 00:00:00 when printed by TimeString.
        /// </summary>
        public CDateTime()
        {
            _Year = 0;
            _Month = 1;
            _Day = 1;
            _Hour = 0;
            _Minute = 0;
            _Second = 0;
        }

        public String TimeString
        {
            get
            {
                // Rebuilt on every read. For example, Year 10, Month 3, Day 1 and 9:05:07 give
                // "03/01/2010 09:05:07".
                _TimeString = _Month.ToString("00") + "/"
                    + _Day.ToString("00") + "/"
                    + (_Year + 2000).ToString("0000") + " "
                    + _Hour.ToString("00") + ":"
                    + _Minute.ToString("00") + ":"
                    + _Second.ToString("00");

                return _TimeString;
            }
        }



        public Byte Year
        {
            get
            {
                return _Year;
            }
            set
            {
                _Year = value;
            }
        }
        public Byte Month
        {
            get
            {
                return _Month;
            }
            set
            {
                // Only 1 to 12 is kept, which lets TorraLin.Date2Seconds index its month table
                // with Month - 1 and stay in range.
                if ((value > 0) && (value < 13))
                {
                    _Month = value;
                }
            }
        }
        public Byte Day
        {
            get
            {
                return _Day;
            }
            set
            {
                // The bound of 31 does not depend on Month.
                if (value > 0 && value < 32) _Day = value;
            }
        }
        public Byte Hour
        {
            get
            {
                return _Hour;
            }
            set
            {
                // Only the upper bound matters for a byte; Minute and Second follow the same
                // pattern with 60.
                if ((value >= 0) && (value < 24))
                {
                    _Hour = value;
                }
            }
        }
        public Byte Minute
        {
            get
            {
                return _Minute;
            }
            set
            {
                if ((value >= 0) && (value < 60))
                {
                    _Minute = value;
                }
            }
        }
        public Byte Second
        {
            get
            {
                return _Second;
            }
            set
            {
                if ((value >= 0) && (value < 60))
                {
                    _Second = value;
                }
            }
        }
    }
}
