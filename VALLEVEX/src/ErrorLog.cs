/*
 * Appends an error message to a daily text file under the common application data folder in
 * ZalveRix\Log, writing a timestamp, the message and a dashed separator for each entry.
 */
using System;
using System.IO;

namespace VALLEVEX
{
    public static class ErrorLog
    {
        public static void ErrLog(string Err)
        {
           
            // Every failure is swallowed, so logging never throws back into the caller's own error
            // handling.
            try
            {
                // تحديد المسار
                string commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                string folderPath = Path.Combine(commonAppData, "ZalveRix", "Log");

                // التأكد من وجود المجلد
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                // اسم الملف بتاريخ اليوم بصيغة yyyymmdd
                string fileName = DateTime.Now.ToString("yyyyMMdd") + ".txt";
                string fullPath = Path.Combine(folderPath, fileName);

                // كتابة اللوج
                using (StreamWriter writer = new StreamWriter(fullPath, true))
                {
                    writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    writer.WriteLine(Err);
                    writer.WriteLine(new string('-', 40));  // فاصل
                }
            }
            catch
            {
                // خلي الخطأ الداخلي صامت لتجنب التوقف الأساسي
            }
        }
    }
}
