using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace ZalveRix.Tests
{
    /// <summary>
    /// What a print job gives: the text of the PDF that the CUPS queue PDF writes (stubs/cups/up,
    /// started here when it is not running), or the pages of a template's PrintDocument previewed.
    /// </summary>
    public static class Printed
    {
        public static readonly string Out = Up();

        static string Up()
        {
            string dir = Path.Combine(DatabaseFixture.Root, ".run", "pdf");
            Process p = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(DatabaseFixture.Root, "stubs", "cups", "up") + "\" \"" + dir + "\"") { UseShellExecute = false });
            p.WaitForExit();
            return dir;
        }

        /// <summary>Runs the job and returns the text (pdftotext -layout) of the PDF it made.</summary>
        public static string Pdf(Action job)
        {
            string[] before = Directory.GetFiles(Out, "*.pdf");
            job();
            for (int i = 0; i < 300; i++, Thread.Sleep(100))
            {
                string f = Directory.GetFiles(Out, "*.pdf").Except(before).FirstOrDefault();
                if (f == null || Process.GetProcessesByName("gs").Length > 0) continue;
                Process p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + f + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                string text = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode == 0) return text;
            }
            throw new TimeoutException("no PDF in " + Out);
        }

        /// <summary>The template's PrintDocument (its field pd), set to render into pages in memory.</summary>
        public static PreviewPrintController Preview(object template)
        {
            FieldInfo f = null;
            for (Type t = template.GetType(); f == null && t != null; t = t.BaseType)
                f = t.GetField("pd", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            var c = new PreviewPrintController();
            ((PrintDocument)f.GetValue(template)).PrintController = c;
            return c;
        }
    }
}
