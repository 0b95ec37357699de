/*
 * Converts between a count of seconds and a CDateTime whose year is stored as an offset from 2000.
 * Zero seconds maps to 2010-01-01 00:00:00 in both directions, and every year divisible by four is
 * treated as a leap year.
 */
namespace TORRALIN
{
    class CDateTimeConvert
    {
        public CDateTime Seconds2Date(uint Seconds)
        {
            CDateTime Out = new CDateTime();
            uint[] MonthDay = new uint[] { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365 };
            uint Second;
            uint Minute;
            uint Hour;
            uint Days;
            uint A;
            uint B;
            uint C;
            uint D;
            uint X;
            uint Y;
            uint R; 
            byte ToYear;
            byte ToMonth;
            byte ToDay;
            byte ToHour;
            byte ToMinute;
            byte ToSecond;

            Minute = (uint)(Seconds / 60);
            Second = (byte)((Seconds) - (60 * Minute));
            Hour = (uint)(Minute / 60);
            ToMinute = (byte)(Minute - (60 * Hour));
            Days = (uint)(Hour / 24);
            ToHour = (byte)(Hour - (24 * Days));
            // Adding 731 days moves the origin to 2008-01-01, the start of a four-year block led
            // by a leap year; A counts leap days passed, counting the current block's one only
            // from block day 60, after 29 February.
            Days += 365 + 366;
            A = (uint)(Days / 1461);
            B = (uint)(Days % 1461);
            if (B >= 60) A ++;
            C = (uint)(((Days - A) / 365));
            D = (uint)(Days - (C * 365) - A);
            if ((B <= 365) && (B >= 60)) D++;
            // Example, 59 days in: Days 790, B 790 so A 1, C 2, D 59, year 2010; the month loop
            // stops at March (R 59), giving day 59 - 59 + 1 = 1.
            X = (uint)(C + 2008);
            ToYear = (byte)(X - 2000);
            Y = 13;
            R = 366;
            while (D < R)
            {
                Y--;
                R = MonthDay[Y - 1];
                if ((Y > 2) && ((X % 4) == 0)) R ++;
            }
            ToMonth = (byte)Y;
            ToDay = (byte)(D - (R) + 1);
            ToSecond = (byte)Second;
            Out.Year = ToYear;
            Out.Month = ToMonth;
            Out.Day = ToDay;
            Out.Hour = ToHour;
            Out.Minute = ToMinute;
            Out.Second = ToSecond;
            return Out;
        }

        public uint Date2Seconds(CDateTime Temp)
        {
            uint Outah;
            uint[] MonthDay = new uint[] { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365 };
            uint OfYear;
            byte Years;
            byte Months;
            byte Days;
            byte Hour;
            byte Min;
            byte Sec;
            Years = Temp.Year;
            Months = Temp.Month;
            Days = Temp.Day;
            Hour = Temp.Hour;
            Min = Temp.Minute;
            Sec = Temp.Second;
            // Whole years since 2010 at 365 days, plus (Years - 9) / 4 earlier leap days, e.g. 1
            // for Years 13; the next lines add the current year's own leap day after February.
            OfYear = (uint)(365 * (Years-10) + (MonthDay[Months - 1]) + (Days-1));
            OfYear += (uint)(Years - 9) / 4;
            if ((Months > 2) && ((Years % 4) == 0)) OfYear++;
            Outah = (uint)(Sec + (60*Min) + (3600*(Hour + (24 * OfYear))));
            return Outah;
        }
    }
}
