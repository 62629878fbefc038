/*
 * Sends the next PDF printout to a chosen file by writing its full path as the "output" key of the
 * "PDF Printer" section in a Settings.ini under the current user's roaming application-data
 * folder. PdfTool.Print names the file with a fresh GUID inside PdfPath and writes that setting
 * before starting pd.Print, so the path is in place before the job begins.
 */
using VALLEVEX.INI;
using System;
using System.Drawing.Printing;
using System.IO;

namespace VALLEVEX.Printing.Pdf
{
    public static class PdfAutomation
    {
        /// <summary>
        /// Change PDF output path in Bullzip settings to force custom filename
        /// </summary>
        public static void PrintToPdfWithCustomFilename(string outputPdfPath)
        {
            string bullzipConfigPath = Path.Combine(
                 Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), // Access C:\Users\[Username]\AppData\Roaming
                 @"PDF Writer\Bullzip PDF Printer\Settings.ini" // Navigate to the desired subfolders
             );

            IniManager writer = new IniManager(bullzipConfigPath);
            writer.Write("PDF Printer", "output", outputPdfPath);
        }


    }


    public class PdfTool
    {
        public string PdfPath { get; set; }
        public string DocName { get; set; }

        public void Print(System.Drawing.Printing.PrintDocument pd)
        {
            // DocName keeps the generated name after the call, so the caller can find the file in
            // PdfPath.
            DocName = System.Guid.NewGuid().ToString();
            PdfAutomation.PrintToPdfWithCustomFilename(PdfPath + "\\" + DocName + ".pdf");
            pd.Print();
        }
    }
}
