/*
 * Registers every .ttf/.otf file under the AppFonts folder of the application base directory with
 * GDI as a private, non-enumerable font for this process. It also loads each file into one shared
 * PrivateFontCollection so that their family names can be listed and looked up.
 * LoadAllFromAppFonts must run before TryGetFamily or Families return anything. UnloadAll removes
 * the GDI registrations but leaves the collection intact.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace VALLEVEX
{
    /// <summary>
    /// مدير خطوط خفيف: يحمل جميع ملفات الخطوط من AppFonts\\
    /// ويوفّر قائمة مختصرة جاهزة لواجهة اختيار الخط.
    /// </summary>
    public static class AppFontManager
    {
        // تحميل خط خاص للعملية الحالية
        [DllImport("gdi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int AddFontResourceEx(string lpszFilename, uint fl, IntPtr pdv);
        /// <summary>
        /// Together these flags make the font visible only to this process and keep it out of
        /// system font enumeration.
        /// </summary>
        const uint FR_PRIVATE = 0x10;
        const uint FR_NOT_ENUM = 0x20;

        [DllImport("gdi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool RemoveFontResourceEx(string name, uint fl, IntPtr pdv);

        // تُحتفظ كمرجع قوي لمنع الـGC من إطلاق الـcollection
        private static readonly List<string> _registeredFiles = new List<string>();
        private static readonly PrivateFontCollection _pfc = new PrivateFontCollection();

        /// <summary> يحمّل جميع الخطوط من .\AppFonts ثم يعيد أسماء العائلات فقط</summary>
        public static IReadOnlyList<string> LoadAllFromAppFonts()
        {
            var baseDir = AppDomain.CurrentDomain.BaseDirectory;
            var fontsDir = Path.Combine(baseDir, "AppFonts");

            // A missing folder yields an empty list instead of an exception.
            if (!Directory.Exists(fontsDir)) return Array.Empty<string>();

            // Subfolders are searched too, and the extension check ignores case, so FONT.TTF
            // matches.
            var files = Directory.EnumerateFiles(fontsDir, "*.*", SearchOption.AllDirectories)
                                 .Where(p => p.EndsWith(".ttf", StringComparison.OrdinalIgnoreCase) ||
                                             p.EndsWith(".otf", StringComparison.OrdinalIgnoreCase));

            foreach (var file in files)
            {
                try
                {
                    // تسجيل الخط للعملية الحالية فقط
                    int r = AddFontResourceEx(file, FR_PRIVATE | FR_NOT_ENUM, IntPtr.Zero);
                    // A return of zero means GDI added no font, so the file is left out of both
                    // the tracking list and the collection.
                    if (r > 0)
                    {
                        _registeredFiles.Add(file);

                        // تحميل داخل العملية الحالية (لتعبئة Combo/Listing فقط)
                        _pfc.AddFontFile(file);
                    }
                }
                catch { /* ملف تالف أو غير مدعوم — تجاهله بصمت */ }
            }

            // A second call registers the same files again and duplicates their entries in
            // _registeredFiles.
            return _pfc.Families.Select(f => f.Name).ToList();
        }

        /// <summary> أحضر عائلة خط من قائمة الخطوط المحمّلة حسب الاسم</summary>
        public static FontFamily TryGetFamily(string name)
            => _pfc.Families.FirstOrDefault(f => f.Name.Equals(name, StringComparison.OrdinalIgnoreCase));

        /// <summary> اختياري: تنظيف الخطوط عند الخروج</summary>
        public static void UnloadAll()
        {
            // Removal passes the same flags as registration, which GDI requires to match the
            // earlier call.
            foreach (var file in _registeredFiles)
                RemoveFontResourceEx(file, FR_PRIVATE | FR_NOT_ENUM, IntPtr.Zero);
            _registeredFiles.Clear();
        }

        /// <summary>للاطلاع فقط إن احتجترادة في واجهات أخرى</summary>
        public static IReadOnlyList<FontFamily> Families => _pfc.Families;
    }
}
