/*
 * Date helpers that format with the current culture, build dates in a Gregorian or Umm al-Qura
 * calendar, and convert dates to and from yyyyMMdd integers.
 */
using System;
using System.Globalization;

namespace VALLEVEX
{
    public static class DateLogic
    {
        public static CultureInfo AppCulture
        {
            get { return System.Globalization.CultureInfo.CurrentCulture; }
        }

        public static Calendar GetCalendar(CalendarType type)
        {
            return type == CalendarType.Hijri ? new UmAlQuraCalendar() : new GregorianCalendar(GregorianCalendarTypes.USEnglish);
        }

        public static string Format(DateTime date, string format)
        {
            return date.ToString(format, AppCulture);
        }

        public static DateTime BuildDate(int year, int month, int day, CalendarType type)
        {
            // The parts are read in the chosen calendar, so Hijri parts are converted into the
            // matching DateTime. Parts outside that calendar's range throw.
            return new DateTime(year, month, day, GetCalendar(type));
        }

        public static DateTime Today()
        {
            return DateTime.Now;
        }

        public static int ToInt(DateTime date)
        {
            // The invariant culture keeps the digits Gregorian whatever the user culture is: year
            // 2025, month 7, day 9 becomes 20250709.
            return int.Parse(date.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
        }

        public static DateTime FromInt(int value)
        {
            // This expects the eight-digit form that ToInt produces: 20250709 splits into 2025, 07
            // and 09. Shorter values make Substring throw.
            string text = value.ToString();
            return new DateTime(
                int.Parse(text.Substring(0, 4)),
                int.Parse(text.Substring(4, 2)),
                int.Parse(text.Substring(6, 2)));
        }
    }
}
