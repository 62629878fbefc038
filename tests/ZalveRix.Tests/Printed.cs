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
        static Printed()
        {
            string dir = Path.Combine(DatabaseFixture.Root, ".run", "pdf");
            Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(DatabaseFixture.Root, "stubs", "cups", "up") + "\" \"" + dir + "\"") { UseShellExecute = false }).WaitForExit();
        }

        /// <summary>The folder cups-pdf writes into now (another checkout's start may have moved it).</summary>
        static string Out => File.ReadAllLines("/etc/cups/cups-pdf.conf").Last(l => l.StartsWith("Out ")).Substring(4).Trim();

        /// <summary>Runs the job and returns the text (pdftotext -layout) of the PDF it made.</summary>
        public static string Pdf(Action job)
        {
            Idle();
            string[] before = Directory.GetFiles(Out, "*.pdf");
            job();
            Idle();
            // Every PDF made meanwhile: on a shared machine another checkout's jobs may land here too.
            return string.Concat(Directory.GetFiles(Out, "*.pdf").Except(before).OrderBy(File.GetLastWriteTimeUtc).Select(f => Run("pdftotext", "-layout \"" + f + "\" -")));
        }

        /// <summary>Waits until the queue has no job left and cups-pdf has written its file.</summary>
        static void Idle()
        {
            for (int i = 0; i < 300 && (Run("lpstat", "-o PDF") != "" || Process.GetProcessesByName("gs").Length > 0); i++)
                Thread.Sleep(100);
        }

        static string Run(string exe, string args)
        {
            Process p = Process.Start(new ProcessStartInfo(exe, args) { UseShellExecute = false, RedirectStandardOutput = true });
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return text;
        }

        /// <summary>The template's PrintDocument (its field pd), set to render into pages in memory.</summary>
        public static PreviewPrintController Preview(object template)
        {
            var c = new PreviewPrintController();
            Doc(template).PrintController = c;
            return c;
        }

        /// <summary>The template's job still goes to its printer, but throws past 10 pages instead of never ending.</summary>
        public static void Bounded(object template) => Doc(template).PrintController = new PageLimit();

        class PageLimit : StandardPrintController
        {
            int pages;
            public override void OnStartPrint(PrintDocument d, PrintEventArgs e) { pages = 0; base.OnStartPrint(d, e); }
            public override System.Drawing.Graphics OnStartPage(PrintDocument d, PrintPageEventArgs e) =>
                ++pages > 10 ? throw new InvalidOperationException("the job goes past 10 pages") : base.OnStartPage(d, e);
        }

        static PrintDocument Doc(object template)
        {
            FieldInfo f = null;
            for (Type t = template.GetType(); f == null && t != null; t = t.BaseType)
                f = t.GetField("pd", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return (PrintDocument)f.GetValue(template);
        }
    }
}
