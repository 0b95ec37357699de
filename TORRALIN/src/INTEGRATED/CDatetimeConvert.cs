/*
 * Converts between an unsigned 32-bit count of seconds and a CDateTime holding a byte year offset,
 * month, day, hour, minute and second. Seconds2Date peels off seconds, minutes and hours by
 * division, then splits the day count into 1461-day cycles to find the year and the day of the
 * year. Date2Seconds rebuilds the count from the same days-before-month table. Both treat every
 * year divisible by 4 as a leap year, and second 0 maps to Year 10, January 1, 00:00:00 in both
 * directions.
 */
using System;


namespace INTEGRATED
{
    class CDateTimeConvert
    {
        public CDateTime Seconds2Date(UInt32 Seconds)
        {
            CDateTime Temp = new CDateTime();
            UInt32[] dayCountOfMonth = { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365 };
            UInt32 minuteSeconds = Seconds / 60;
            UInt32 hourSeconds;
            UInt32 daySeconds;
            UInt32 year400blockSeconds;
            UInt32 iDays;
            UInt32 i;
            UInt32 YearOfBlock;
            UInt32 DayofYear;

            byte Year;
            byte Month;
            byte Day;
            byte Hour;
            byte Minute;
            byte Second;

            Second = (byte)( Seconds - minuteSeconds * 60);
            hourSeconds = minuteSeconds / 60;
            Minute = (byte)(minuteSeconds - hourSeconds * 60);
            daySeconds = hourSeconds / 24;
            Hour = (byte)(hourSeconds - daySeconds * 24);
            // Holds the day count shifted by 731 (two non-leap years), so that each 1461-day cycle
            // starts with a leap year. For second 0 it is 731, giving YearOfBlock 1 after the
            // check below and a year of 10.
            year400blockSeconds = (uint)(daySeconds + 365 + 366);
            YearOfBlock = year400blockSeconds / 1461;
            iDays = year400blockSeconds % 1461;
            if (iDays >= 60)
            {
                YearOfBlock++;
            }

            DayofYear = (year400blockSeconds - YearOfBlock) / 365;
            i = year400blockSeconds - DayofYear * 365 - YearOfBlock;
            if ((iDays <= 365) && (iDays >= 60))
            {
                i++;
            }
            Year = (byte)(DayofYear + 8);

            Month = 13;

            // Walks the month table down from December until the month start is at or below the
            // day of year i. One day is added for months after February in leap years. For i = 0
            // the loop stops at Month 1 with j = 0, so Day = 1.
            UInt32 j = 366;
            while (i < j)
            {
                Month--;
                j = dayCountOfMonth[Month - 1];
                if ((Month > 2) && ((Year % 4) == 0)) j++;
            }
            Day = (byte)(i - j + 1);
            Temp.Year = Year;
            Temp.Month = Month;
            Temp.Day = Day;
            Temp.Hour = Hour;
            Temp.Minute = Minute;
            Temp.Second = Second;
            return Temp;
        }

        public uint Date2Seconds(CDateTime Temp)
        {
            uint Result;
            uint[] dayCountOfMonth = { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365 };
            uint dayCount;

            byte Year = Temp.Year;
            byte Month = Temp.Month;
            byte Day = Temp.Day;
            byte Hour = Temp.Hour;
            byte Minute = Temp.Minute;
            byte Second = Temp.Second;
            
            dayCount = (uint)(365 * (Year - 10) + dayCountOfMonth[Month - 1] + (Day - 1));          
            // Adds one day per earlier leap year, counting from Year 12: Year 13 gives (13 - 9) /
            // 4 = 1 and Year 17 gives 2. The current year's own leap day is added by the month
            // check below.
            dayCount += (uint)(Year - 9) / 4;
            if ((Month > 2) && ((Year % 4) == 0))
            {
                dayCount++;
            }

            Result = (uint)(Second + 60 * Minute + 3600 * (Hour + 24 * dayCount));
            return Result;            
        }


    }
}
