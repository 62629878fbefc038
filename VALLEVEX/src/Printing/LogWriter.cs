/*
 * Appends one timestamped, comma-separated line per call to a dated log file in the given folder,
 * opening and closing the file on each call.
 */
using System;
using System.Text;
using System.IO;

namespace VALLEVEX.Printing
{
    class LogWriter
    {
        private static string LogFileName(string name)
        {
            // The yyyyMMdd date in the name starts a new file each calendar day.
            return string.Format("{0}_{1:yyyyMMdd}.Log",name, System.DateTime.Now);
        }
        public static void Write(string from, LogManager.Categories category, string msg,string path,string name)
        {

            //////Open this FIle With in Main Log FIle To saving Data With in main File
            StringBuilder sb = new StringBuilder();
            sb.Append(DateTime.Now.ToShortDateString().ToString());
            sb.Append("-");
            sb.Append(DateTime.Now.ToLongTimeString().ToString());
            sb.Append(", ");
            // Padding to 6 and 13 characters keeps the columns aligned; longer values are written
            // in full, not cut.
            sb.Append(category.ToString().PadRight(6, ' '));
            sb.Append(",");
            sb.Append(from.PadRight(13, ' '));
       
            sb.Append(",");
            sb.Append(msg);
            StreamWriter sw;
            // The true argument opens the file in append mode, so earlier lines stay; the folder
            // path is joined with a backslash.
            sw = new StreamWriter(path+"\\"+LogFileName(name), true);
            sw.WriteLine(sb.ToString());
            sw.Flush();
            sw.Close();
        }
    }
}
