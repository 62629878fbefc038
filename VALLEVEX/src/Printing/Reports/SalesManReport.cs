/*
 * Attaches a begin-print handler that sets the printer name and a page handler to the inherited
 * print document. The page handler draws only the header from pageDesign.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;

namespace VALLEVEX.Printing.Reports
{
    class SalesManReport : PrintReport
    {
        public override void Print() { }

        public SalesManReport()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;

            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(Print_Doc);
        }
        int CINX = 0;
        private void Print_Doc(object sender, PrintPageEventArgs e)
        {
            if (CINX < dtReport.Rows.Count)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;

            int Pointer = pageDesign.Print_Supplier_Header(3, e);



            // Once CINX has reached the row count, it is put back to zero so that a later run
            // starts from the first row.
            if (CINX >= dtReport.Rows.Count)
            {
                CINX = 0;
                e.HasMorePages = false;
            }

             
        }

        private void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;

        }
    }
}
