/*
 * Forces one en-US culture, with a Gregorian calendar, year/month/day short dates and Latin
 * digits, onto the calling thread and as the default for threads that take the default culture.
 */
using System.Globalization;

namespace VALLEVEX
{
    /// <summary>
    /// قاعدة واحدة للنظام كله (عربي/إنجليزي = سنة ميلادية)
    /// </summary>
    public static class AppCulture
    {
        /// <summary>
        /// Call this early, before forms are built, because only the calling thread is changed
        /// directly.
        /// </summary>
        public static void Apply()
        {
            // نثبت التقويم الميلادي + تصريح ShortDatePattern = سنة/شهر/يوم
            var c = new CultureInfo("en-US");
            c.DateTimeFormat.Calendar = new GregorianCalendar(GregorianCalendarTypes.USEnglish);
            c.DateTimeFormat.ShortDatePattern = "yyyy/MM/dd";
            // Digits 0–9 are set explicitly so number formatting keeps Latin digits.
            c.NumberFormat.NativeDigits = new[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };

            // بعض الأحداث تعمل مع Current... وبعضها مع Default...Culture
            System.Threading.Thread.CurrentThread.CurrentCulture = c;
            System.Threading.Thread.CurrentThread.CurrentUICulture = c;

            // نفس الإعداد للخيوط الجديدة
            CultureInfo.DefaultThreadCurrentCulture = c;
            CultureInfo.DefaultThreadCurrentUICulture = c;
        }

       
    }
}
