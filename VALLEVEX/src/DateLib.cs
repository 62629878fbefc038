/*
 * Sets the thread culture and calendar (Um Al-Qura Arabic or Gregorian English) from
 * AppSetting.CALENDER, and converts between DateTime and integer dates written as yyyyMMdd digits.
 * setCalender fills Cult; the getCurr*BySysFormat methods format with Cult, so Hijri years come
 * out once the Arabic calendar is chosen.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;


namespace VALLEVEX
{
    public static class DateLib
    {
        /// <summary>
        /// Stays null until setCalender picks 'A' or 'E'; formatting with a null provider falls
        /// back to the current thread culture.
        /// </summary>
        public static CultureInfo Cult { get; set; }

        static void useArabicCalender()
        {
            Cult = new CultureInfo("ar-SA");
            UmAlQuraCalendar MyCal1 = new UmAlQuraCalendar();
            Cult.DateTimeFormat.Calendar = MyCal1;
            // Both culture and UI culture change for the calling thread only, so other threads
            // keep their own formatting.
            System.Threading.Thread.CurrentThread.CurrentCulture = Cult;
            System.Threading.Thread.CurrentThread.CurrentUICulture = Cult;
        }

        static void useEnglishCalender()
        {
            Cult = new CultureInfo("en-US");
            GregorianCalendar MyCal1 = new GregorianCalendar();
            Cult.DateTimeFormat.Calendar = MyCal1;
            System.Threading.Thread.CurrentThread.CurrentCulture = Cult;
            System.Threading.Thread.CurrentThread.CurrentUICulture = Cult;
        }

        public static void setCalender()
        {
            // Any value other than 'A' or 'E' leaves Cult and the thread cultures unchanged.
            switch (AppSetting.CALENDER)
            {
                case 'A':
                    useArabicCalender();
                    break;
                case 'E':
                    useEnglishCalender();
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// The digits are read as yyyyMMdd in the chosen calendar: 14450915 with 'A' gives Hijri
        /// year 1445, month 9, day 15, converted to a normal DateTime. An unknown calendar char
        /// falls back to Gregorian, and a number shorter than eight digits makes Substring throw.
        /// </summary>
        public static DateTime returnDate(int _Dat, char Calender)
        {
            Calendar Cal1 = new GregorianCalendar();
            switch (Calender)
            {
                case 'A':
                    Cal1 = new UmAlQuraCalendar();
                    break;
                case 'E':
                    Cal1 = new GregorianCalendar();
                    break;
                default:
                    break;
            }

            int year = 0, month = 0, day = 0;
            year = int.Parse(_Dat.ToString().Substring(0, 4));
            month = int.Parse(_Dat.ToString().Substring(4, 2));
            day = int.Parse(_Dat.ToString().Substring(6, 2));

            return new DateTime(year, month, day, Cal1);
        }

        //==============================================================================
        public static DateTime returnDate(int _Dat, string Time, char Calender)
        {
            Calendar Cal1 = new GregorianCalendar();
            switch (Calender)
            {
                case 'A':
                    Cal1 = new UmAlQuraCalendar();
                    break;
                case 'E':
                    Cal1 = new GregorianCalendar();
                    break;
                default:
                    break;
            }

            int year = 0, month = 0, day = 0, hours = 0, miute = 0, second = 0;
            year = int.Parse(_Dat.ToString().Substring(0, 4));
            month = int.Parse(_Dat.ToString().Substring(4, 2));
            day = int.Parse(_Dat.ToString().Substring(6, 2));

            // "14:30" gives hours 14, minutes 30 and seconds 0; parts that are missing or not
            // numeric stay 0.
            string[] x = Time.Split(':');
            if (x.Length > 0)
            {
                int.TryParse(x[0], out hours);
                if (x.Length > 1)
                    int.TryParse(x[1], out miute);
                if (x.Length > 2)
                    int.TryParse(x[2], out second);
            }
            return new DateTime(year, month, day, hours,miute, second, Cal1);
        }

        //==============================================================================
        public static string getTime()
        {
            return DateTime.Now.ToShortTimeString();
        }

        //==============================================================================
        public static bool CheckCurrDate()
        {
            DAL.TransactionDate objTDate = new DAL.TransactionDate();
            DateTime maxDate = objTDate.getMaxDate();
            // True when the latest stored transaction date is not later than the current time.
            if (maxDate <= DateTime.Now)
                return true;
            else
                return false;
        }
        
        public static int getCurrDateBySysFormat()
        {
            int RetDat = 0;
            // The format must produce digits only, for example yyyyMMdd; otherwise TryParse fails
            // and 0 is returned.
            int.TryParse(DateTime.Now.ToString(AppSetting.DatFT, DateLib.Cult), out RetDat);
            return RetDat;
        }
        
        public static int getCurrYearBySysFormat()
        {
            int RetDat = 0;
            int.TryParse(DateTime.Now.ToString("yyyy", DateLib.Cult), out RetDat);
            return RetDat;
        }

        public static string getCurrTimeBySysFormat()
        {
            // No provider is passed, so the current thread culture applies, which setCalender may
            // have changed.
            return DateTime.Now.ToString(AppSetting.TimFT);
        }

    }
}
