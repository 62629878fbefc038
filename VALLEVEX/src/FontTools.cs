using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Drawing.Text;
using System.Drawing;

namespace VALLEVEX
{
    public class FontTools
    {
        [DllImport("gdi32.dll", EntryPoint = "AddFontResourceW", SetLastError = true)]
        public static extern int AddFontResource([In][MarshalAs(UnmanagedType.LPWStr)] string lpFileName);

        [DllImport("gdi32.dll", EntryPoint = "RemoveFontResourceW", SetLastError = true)]
        public static extern int RemoveFontResource([In][MarshalAs(UnmanagedType.LPWStr)] string lpFileName);

        /// <summary>
        /// Expects exactly three comma-separated parts; for example, "Tahoma,10,true" gives Tahoma
        /// 10pt bold. Null, empty or any other part count returns Segoe UI 9, and an unreadable
        /// bold flag counts as false.
        /// </summary>
        public static Font getFont(string FontInfo)
        {
            if (string.IsNullOrEmpty(FontInfo))
                return new System.Drawing.Font("Segoe UI", 9);
            char[] delim = new char[] { ',' };
            Font font;
            string[] fonts = FontInfo.Split(delim);
            if (fonts != null && fonts.Length == 3)
            {
                bool b = false;
                float f = 8;
                float.TryParse(fonts[1], out  f);
                bool.TryParse(fonts[2], out  b);
                if (b)
                  font  = new System.Drawing.Font(fonts[0], f, FontStyle.Bold);
                else
                    font = new System.Drawing.Font(fonts[0], f);
            }
            else
                return new System.Drawing.Font("Segoe UI", 9);
            return font;
        }

        public static string getUnicodeString(string str)
        {
            string unicodeString = str;
            if (str.Contains("\\u"))
                unicodeString = System.Text.RegularExpressions.Regex.Unescape(str);
            return unicodeString;
        }
        
        
        /// <summary>
        /// Loads the file into a private collection and, if that yields a font family, adds the
        /// same bytes again from unmanaged memory. Returns true only when that second load
        /// succeeds; an exception from it is caught and gives false.
        /// </summary>
        public static bool Install(string FontPath)
        {
            PrivateFontCollection pfcFont = new PrivateFontCollection();
            var fontFile = FontPath;
            pfcFont.AddFontFile(fontFile);

            bool retResult = false;
            // A file that yields no font family returns false without its bytes being read.
            if (pfcFont.Families.Length > 0)
            {
                //read the contents of the font file
                var fontData = File.ReadAllBytes(fontFile);
                //copy the font data into unmanaged memory
                var fontPtr = Marshal.AllocCoTaskMem(fontData.Length);
                Marshal.Copy(fontData, 0, fontPtr, fontData.Length);
                try
                {
                    pfcFont.AddMemoryFont(fontPtr, fontData.Length);
                    Marshal.FreeCoTaskMem(fontPtr);
                    retResult = true;
                }
                catch (Exception e1)
                {
                    var aa = e1.ToString();
                }
            }
            else
                retResult = false;
            return retResult;
        }
    }
}
