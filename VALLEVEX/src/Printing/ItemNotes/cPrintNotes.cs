/*
 * Base for notes printing that owns a PrintDocument. The constructor hooks its events, BeginPrint
 * applies the paper size and printer name, and each page is handed to the subclass's Ar.
 * ItemNotes, Item_Desc, Copies and PrinterName must be set before Print.
 */
using System.Drawing.Printing;

namespace VALLEVEX.Printing.ItemNotes
{
    public abstract class cPrintNotes
    {
        public string ItemNotes { get; set; }
        public string Item_Desc { get; set; }
        public short Copies { get; set; }
        public string PrinterName { get; set; }
        public void Print() 
        {
            pd.PrinterSettings.Copies = Copies;
            pd.Print();
        }

        protected int Y = 0;
        protected int X = 0;
        protected int Lines_Space {get;set;}=0;
        public PrintDocument pd = new PrintDocument();
        public cPrintNotes()
        {

            // PrintPage never sets HasMorePages, so each Print call produces a single page.
            pd.PrintPage += Pd_PrintPage;
            pd.BeginPrint += Pd_BeginPrint;
        }

        private void Pd_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            // Applied at BeginPrint so the size and printer come from the current settings at
            // print time, not from construction time.
            pd.DefaultPageSettings.PaperSize = getSize();
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
        }

        private void Pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            Ar(e);
        }

        public PaperSize getSize()
        {

            // Multiplies each setting by 0.393700787 and truncates; PaperSize reads the result in
            // hundredths of an inch. A setting of 500 becomes 196.
            return new PaperSize("Notes",
                  (int)(AppSetting.LDscW * 0.393700787),
               (int)(AppSetting.LDscH * 0.393700787));
        }

        public abstract void Ar(PrintPageEventArgs e);

        /// <summary>
        /// Returns Y plus the configured line spacing; the argument itself is not changed.
        /// </summary>
        protected int getY(int Y)
        {
            int Ny = Y;
            Ny += AppSetting.LDscLSP;

            return Ny;
        }
    }
}
