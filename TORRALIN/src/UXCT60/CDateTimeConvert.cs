namespace UXCT60
{
    class CDateTimeConvert
    {
        /// <summary>
        /// Splits a device time into fields, with Year counted as years after 2000. Every year
        /// divisible by 4 is treated as a leap year.
        /// </summary>
        public CDateTime Seconds2Date(uint Seconds)
        {
            CDateTime Temp = new CDateTime();

            //  month             jan feb   mar  apr  may  jun  jul   aug   sep   oct   nov   dec   2012 leap year
            uint[] m_DaysOn1st = { 0, 31, 59, 90, 120, 151, 181, 212, 243, 273, 304, 334, 365 };
            uint DaysSince1970, DaysSince2010;
            uint YearBegin;
            uint LeapIndex;
            uint YearDays;
            uint U;
            int i;

            DaysSince1970 = Seconds / 60;      // Total mintute since Jan 1, 1970 
            Temp.Second = (byte)(Seconds - DaysSince1970 * 60);  // remaining seconds 

            DaysSince2010 = DaysSince1970 / 60; // total hour from Jan 1, 2010 
            Temp.Minute = (byte)(DaysSince1970 - DaysSince2010 * 60); // remaining mintue 

            DaysSince1970 = DaysSince2010 / 24;     // total days from 2010 
            Temp.Hour = (byte)(DaysSince2010 - DaysSince1970 * 24);

            // Adds two years, 365 + 366 days, so four-year cycles start on a leap year. Seconds 0
            // gives day 731, which is 2010-01-01.
            DaysSince2010 = DaysSince1970 + 365 + 366; // it is better to start from Jan 1, 2009
            YearBegin = DaysSince2010 / 1461;       // total leap cycle   1461 = 365 * 4 + 1
            LeapIndex = DaysSince2010 % 1461;
            // Within a cycle, day 60 and later fall past Feb 29, so one extra day is taken off
            // before dividing by 365.
            if (LeapIndex >= 60) YearBegin++;  // smooth out feb 29

            DaysSince1970 = (DaysSince2010 - YearBegin) / 365;
            YearDays = (DaysSince2010 - DaysSince1970 * 365 - YearBegin);  // remaining days

            if ((LeapIndex <= 365) && (LeapIndex >= 60)) YearDays++;    // add feb. 29 

            // Adding 8 makes Seconds 0 come out as year 10.
            Temp.Year = (byte)(DaysSince1970 + 8);    // year 2009 is 7. start from 2008 but since DaysSince2010 only contiain 365 days of 2009. so add 1 

            i = 13;
            U = 366;                       // end the search from year end. 
            // Searches backward from December for the month whose start day is at or below
            // YearDays. After Feb in a leap year each start shifts by one.
            while (YearDays < U)
            {
                i--;                       // start from dec.
                U = m_DaysOn1st[i - 1];        // save start feb 1st of that month
                if ((i > 2) && (Temp.Year % 4 == 0)) U++; // smooth feb in leap year 
            }
            Temp.Month = (byte)i;
            Temp.Day = (byte)(YearDays - U + 1);  // calculate day of month       

            return Temp;
        }


        //=============================================================================
        //   Date2Seconds is used to convert the elapse time from year 2010 to present to the integer
        // in units of seconds.
        //
        //    Input:  Time structure.
        //-----------------------------------------------------------------------------
        //    Output: Elapse time from year 2010.
        //=============================================================================
        public uint Date2Seconds(CDateTime Temp)
        {
           // Inverse of Seconds2Date. Year is counted after 2000, and Month must be 1 to 12 or the
           // table index throws.
           uint Total = 0;
           // const used in calculation
           // month             jan feb   mar  apr  may  jun  jul   aug   sep   oct   nov   dec   2012 leap year
           uint[] m_DaysOn1st = {0,31,59,90,120,151,181,212,243,273,304,334,365} ;
           uint DaysSince2010;
           byte Year, Month , Day , Hour , Minute , Second;

           Year = Temp.Year;
           Month = Temp.Month;
           Day = Temp.Day;
           Hour = Temp.Hour;
           Minute = Temp.Minute;
           Second = Temp.Second;

           // Year below 10 underflows the unsigned arithmetic. For example, 2011-03-01 gives 365 +
           // 59 + 0 = 424.
           DaysSince2010=365*(Year-10u)+m_DaysOn1st[Month-1]+(Day-1u);
           // (Year - 9) / 4 adds one day for each leap year already passed. Year 13 gives 1,
           // covering 2012.
           DaysSince2010 = DaysSince2010 + (uint)(Year-9) / 4;   // jan 1 2008 is leap year then the next leap year is year jan 1 2012		
           if((Month>2)&&(Year%4==0))DaysSince2010++;    // take care of LEAP YEAR

           // 2010-01-01 00:00:01 gives 1.
           Total = Second+60u*Minute+3600*(Hour+24*DaysSince2010);      // convert to total seconds

           return Total;
        }
    }
}
