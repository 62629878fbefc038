using System.Diagnostics;
using System.Text;

namespace VALLEVEX
{
    public static class RawPrinterHelper
    {
        /// <summary>
        /// Hands the text, one byte per character, unfiltered to the CUPS queue of that name
        /// (lp -o raw). True when lp accepted the job.
        /// </summary>
        public static bool SendStringToPrinter(string szPrinterName, string szString)
        {
            ProcessStartInfo psi = new ProcessStartInfo("lp", "-s -o raw -d \"" + szPrinterName + "\"")
            {
                UseShellExecute = false, RedirectStandardInput = true
            };
            using (Process p = Process.Start(psi))
            {
                byte[] data = Encoding.GetEncoding(28591).GetBytes(szString);
                p.StandardInput.BaseStream.Write(data, 0, data.Length);
                p.StandardInput.Close();
                p.WaitForExit();
                return p.ExitCode == 0;
            }
        }
    }
}
