/*
 * Prints a one-page VAT summary in landscape with two side-by-side sections: taxable operations
 * from dtVAT on the right half and zero-rated ones from dt0VAT on the left. Each section draws a
 * heading image and one row image per table row, showing the operation name with its Cr and Db
 * amounts. It then prints net purchase and sales figures taken from base-class fields. PrintPage
 * never sets HasMorePages, so it keeps its default of false and the job ends after this page.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using VALLEVEX.Properties;

namespace VALLEVEX.Printing.Reports
{
    public class VATSummary : cReportPrinting
    {
        public VATSummary()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(Print_Doc);
        }
        public override void Print()
        {
            pd.Print();
        }
        private void Print_Doc(object sender, PrintPageEventArgs e)
        {
            cPageDesgin ODes = new cPageDesgin();
            int yPos = ODes.Print_Supplier_Header(4, e); // print page header
            Image TLabel = Resources.sCrDbHD;
            Image TDT = Resources.sCrDbDB;
            yPos += 25;
            e.Graphics.DrawString(TTitle, new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 575, yPos, strCenter);
            yPos += 25;
            e.Graphics.DrawString("للفترة " + FDATE.ToString("####/##/##") + " - " + TDATE.ToString("####/##/##"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 575, yPos + 10, strCenter);
            yPos += 35;
            // TPos records where the first section starts, so the second section can be drawn
            // alongside it from the same height.
            int TPos = yPos;
            e.Graphics.DrawString("العمليات الخاضعة للضريبة", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 872, yPos + 10, strCenter);
            yPos += 45;
            e.Graphics.DrawImage(TLabel, 654, yPos);
            yPos += 27;
            // Every row is drawn on this single page, with no row limit or page break; each row
            // takes 28 units down.
            for (int r = 0; r < dtVAT.Rows.Count; r++)
            {
                e.Graphics.DrawImage(TDT, 654, yPos);
                decimal Cr = 0;
                decimal Db = 0;
                // Cells that fail to parse print as 0.00. Row amounts are only displayed, never
                // summed.
                decimal.TryParse(dtVAT.Rows[r]["Cr"].ToString(), out Cr);
                decimal.TryParse(dtVAT.Rows[r]["Db"].ToString(), out Db);
                e.Graphics.DrawString(dtVAT.Rows[r]["Operation_Ar_Name"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 1068, yPos, strRight);
                e.Graphics.DrawString(Cr.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 854, yPos, strCenter);
                e.Graphics.DrawString(Db.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 726, yPos, strCenter);
                yPos += 28;
            }
            yPos += 45;
            e.Graphics.DrawString("صافي العمليات الخاضعة للضريبة", new Font("Traditional Arabic", 14, FontStyle.Bold | FontStyle.Underline), Brushes.Black, 1033, yPos, strRight);
            yPos += 35;
            // The net figures come from VATPURCH and VATSALES as already set on the object, not
            // from the rows drawn above.
            string T = "صافي المشتريات : " + VATPURCH.ToString("n");
            e.Graphics.DrawString(T, new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 1033, yPos, strRight);
            yPos += 25;
            T = "صافي المبيعات : " + VATSALES.ToString("n") + " ";
            e.Graphics.DrawString(T, new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 1033, yPos, strRight);

            // Draw Second Section 
            yPos = TPos;
            e.Graphics.DrawString("العمليات الخاضعة لنسبة 0% ضريبة", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 362, yPos + 10, strCenter);
            yPos += 45;
            // Uses the same images and row spacing as the first section, shifted left by 510 units
            // (654 to 144). Every text position moves by the same amount; for example, the name
            // moves from 1068 to 558 and Cr from 854 to 344.
            e.Graphics.DrawImage(TLabel, 144, yPos);
            yPos += 27;
            for (int r = 0; r < dt0VAT.Rows.Count; r++)
            {
                e.Graphics.DrawImage(TDT, 144, yPos);
                decimal Cr = 0;
                decimal Db = 0;
                decimal.TryParse(dt0VAT.Rows[r]["Cr"].ToString(), out Cr);
                decimal.TryParse(dt0VAT.Rows[r]["Db"].ToString(), out Db);
                e.Graphics.DrawString(dt0VAT.Rows[r]["Operation_Ar_Name"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 558, yPos, strRight);
                e.Graphics.DrawString(Cr.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 344, yPos, strCenter);
                e.Graphics.DrawString(Db.ToString("n"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 216, yPos, strCenter);
                yPos += 28;
            }
            yPos += 45;
            e.Graphics.DrawString("صافي العمليات الخاضعة بنسبة 0% للضريبة", new Font("Traditional Arabic", 14, FontStyle.Bold | FontStyle.Underline), Brushes.Black, 508, yPos, strRight);
            yPos += 35;
            T = " المشتريات : " + VAT0PURCH.ToString("n");
            e.Graphics.DrawString(T, new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 508, yPos, strRight);
            yPos += 25;
            T = " المبيعات : " + VAT0SALES.ToString("n") + " ";
            e.Graphics.DrawString(T, new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 508, yPos, strRight);
        }

        /// <summary>
        /// Sets landscape and the printer before the page is produced; the text positions, reaching
        /// x 1068, are laid out for that width.
        /// </summary>
        void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            pd.DefaultPageSettings.Landscape = true;
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
        }
    }
}
