/*
 * Writes the current user's regional settings in the registry so that the calendar is Gregorian
 * and the short date pattern is yyyy/MM/dd.
 */
using Microsoft.Win32;

namespace VALLEVEX
{
    public class CalenderTool
    {
        public static void Method1()
        {
            //Setting du calandar en Gregorien
            string path = "";
            path = "Control Panel\\International\\🌎🌏🌍";
            // The true argument asks for write access. OpenSubKey returns null when the key is
            // absent, so the SetValue that follows would throw and the later writes would not run.
            RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path, true);
            key.SetValue("Calendar", "Gregorian");
            key.Close();

            //Setting du calandar en Gregorien
            path = "Control Panel\\International\\";
            key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path, true);
            key.SetValue("sCalendar", "GregorianCalendar");
            key.Close();


            //Setting du ShortDate
            path = "Control Panel\\International\\";
            key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path, true);
            key.SetValue("sShortDate", "yyyy/MM/dd");
            key.Close();            

        }
    }
}
