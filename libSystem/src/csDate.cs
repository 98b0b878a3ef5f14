/*
 * Returns a date's week number from the en-US calendar, counting weeks from Sunday, with week 1
 * being the first week that has at least four days.
 */
using System;
using System.Globalization;

namespace libSystem
{
    public class csDate
    {
        public static int WeekOfYear(DateTime date)
        {
            CultureInfo myCultureInfo = new CultureInfo("en-US");
            Calendar myCal = myCultureInfo.Calendar;
            CalendarWeekRule myCWR = CalendarWeekRule.FirstFourDayWeek;
            DayOfWeek myFirstDOW = DayOfWeek.Sunday;
            return myCal.GetWeekOfYear(date, myCWR, myFirstDOW);
        }
    }
}
