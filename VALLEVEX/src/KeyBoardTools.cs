/*
 * Switches the keyboard input language, and the current thread's culture, to the first installed
 * language whose English name starts with the given text. It does so only when autxtLng is on. If
 * no installed language matches, nothing changes.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Threading;
namespace VALLEVEX
{
   public static class KeyBoardTools
    {
        public static void ChangeKeyBoard(string Lang)
        {
            if (AppSetting.autxtLng)
            {
                InputLanguage OldLang = GetInputLanguageByName(Lang);
                if (OldLang == null)
                    return;
                CultureInfo ci = OldLang.Culture;
                // Sets only the calling thread's culture, which changes how that thread formats
                // and parses numbers and dates.
                Thread.CurrentThread.CurrentCulture = ci;
                InputLanguage il = InputLanguage.FromCulture(ci);
                InputLanguage.CurrentInputLanguage = il;
            }
        }

        // To find an installed input language by its language name...
        public static InputLanguage GetInputLanguageByName(string inputName)
        {
            foreach (InputLanguage inputLanguage in InputLanguage.InstalledInputLanguages)
            {
                // Only the installed name is lowercased, so inputName must be lowercase to match:
                // "arabic" matches, "Arabic" does not.
                if (inputLanguage.Culture.EnglishName.ToLower().StartsWith(inputName))
                    return inputLanguage;
            }

            return null;
        }
    }
}
