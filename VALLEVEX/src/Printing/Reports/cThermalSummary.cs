/*
 * Prints a cash-box report on a thermal roll from AccountReportList, with a tighter top margin
 * than the other thermal reports. BeginPrint sets the printer and the long roll size before the
 * single PrintPage call. That call dispatches on the language flag and draws the header and the
 * period title. It then draws one 47-unit block per entry, followed by the total of ToCr minus
 * ToDb and the signature area.
 */
using System.Drawing;
using System.Drawing.Printing;
using Entity.Reports;

namespace VALLEVEX.Printing.Reports
{
   /// <summary>
   /// Arabic cash-box report using the same row layout as the detailed statement. Everything is
   /// drawn on one long roll page because HasMorePages is never set.
   /// </summary>
   public class cThermalSummary : cReportPrinting
    {
       public  cThermalSummary()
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

       void pd_BeginPrint(object sender, PrintEventArgs e)
       {
           pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
           // The roll is 320 wide and 1000 in long, so the whole list fits on the single page.
           pd.DefaultPageSettings.PaperSize = new PaperSize("Thermal 320", 320,100000);
       }
       void Print_Doc(object sender, PrintPageEventArgs e)
       {
           // Only 'E' goes elsewhere; 'A' and every other value draw the Arabic layout.
           switch (GSingleTone.LANG)
           {
               case 'A':
                   Ar(e);
                    break;
               case 'E':
                   En(e);
                   break;
               default:
                   Ar(e);
                   break;
           }
       }
      /// <summary>
      /// Draws everything on the one page. The period bounds FDATE and TDATE are printed as plain
      /// integers in the title.
      /// </summary>
      private void Ar(PrintPageEventArgs e)
       {           
           //******** start build signature to resue  *******//
           StringFormat strCenter = new StringFormat();
           strCenter.Alignment = StringAlignment.Center;
           StringFormat strRight = new StringFormat();
           strRight.Alignment = StringAlignment.Far;
           //***********************************************//
           stObj.Print_Supplier_Header(1, e);
           int y ;
           // The body starts at a fixed 75 and ignores the header's returned position; the other
           // thermal reports start at 125.
           int PageY =75;
           string dt = " من الفترة :" + FDATE.ToString() + " إلى الفترة :" + TDATE.ToString();
           e.Graphics.DrawString(
               " تقرير النقدية " + dt, new Font("", 8, FontStyle.Bold | FontStyle.Underline), Brushes.Black, 145.0f, PageY, strCenter);
           // Moves down by the title font's line height in pixels instead of a fixed 15, so the
           // first entry starts just below the title whatever size that font resolves to.
           PageY += new Font("", 8, FontStyle.Bold | FontStyle.Underline).Height;
           Image img = VALLEVEX.Properties.Resources.BoxReport;
           // Each entry takes 47 units: the image at its top, the main line at +15 and the title
           // line at +26. A null list makes this loop throw.
           foreach (AccountReport AC in AccountReportList)
           {
               e.Graphics.DrawImage(img, 0,PageY);
               e.Graphics.DrawString(
                           AC.Transaction_Dates.ToString(), new Font("Traditional Arabic", 8), Brushes.Black, 233, PageY+15, strCenter);
               e.Graphics.DrawString(
                           AC.Operation_Ar_Name + " " + AC.Book_ID.ToString() + "/" + AC.Transaction_No.ToString(), new Font("", 7), Brushes.Black, 203, PageY+15, strRight);            
               e.Graphics.DrawString(
                           AC.Cr.ToString(), new Font("Traditional Arabic", 8), Brushes.Black, 127, PageY+15, strCenter);               
               e.Graphics.DrawString(
                           AC.Db.ToString(), new Font("Traditional Arabic", 8), Brushes.Black, 83, PageY+15, strCenter);
               e.Graphics.DrawString(
                           AC.Method_Type.ToString(), new Font("Traditional Arabic", 8), Brushes.Black, 57, PageY+15, strRight);      
               e.Graphics.DrawString(
                           AC.Transaction_Title.ToString(), new Font("Traditional Arabic", 8), Brushes.Black, 255, PageY+26, strRight);      
               PageY += 47;
           }
           y = 280;
           PageY += 30;
           // The total is ToCr minus ToDb as set by the caller, right-aligned to end at x 280, so
           // 500 and 120 give 380.
           e.Graphics.DrawString(
               " الإجمالي :" + (ToCr - ToDb).ToString(), new Font("", 8, FontStyle.Regular), Brushes.Black, y, PageY, strRight);
           PageY += 50;
           e.Graphics.DrawString(
               " التوقيع", new Font("", 8, FontStyle.Regular), Brushes.Black, 50, PageY);
           PageY += 50;
           e.Graphics.DrawString(
               " ...........", new Font("", 8, FontStyle.Regular), Brushes.Black,  50, PageY);
       }
       private void En(PrintPageEventArgs e)
       {
       }
     
    }
}
