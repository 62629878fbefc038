/*
 * Prints a cash-box account statement on a thermal roll from AccountReportList, all on one long
 * page. BeginPrint sets the printer and the roll size. PrintPage draws the header, a title with
 * the FDATE to TDATE period, one block per entry, then a total of ToCr minus ToDb and a signature
 * area. Every flag value except 'E' draws the Arabic layout.
 */
using System.Drawing;
using System.Drawing.Printing;
using Entity.Reports;

namespace VALLEVEX.Printing.Reports
{
   public class cThermalBoxAccountStatment : cReportPrinting
    {
       public  cThermalBoxAccountStatment()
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
           // The height is 1000 inches, so with HasMorePages never set, the single page has room
           // for a long list.
           pd.DefaultPageSettings.PaperSize = new PaperSize("Thermal 320", 320,100000);
       }
       
       void Print_Doc(object sender, PrintPageEventArgs e)
       {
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
      /// Uses the same fields and x positions as the box report's detail layout, but entries are 47
      /// apart instead of 25, which leaves space below the title line drawn at +26.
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
           int PageY =125;
           string dt = " من الفترة :" + FDATE.ToString() + " إلى الفترة :" + TDATE.ToString();
           e.Graphics.DrawString(
               " تقرير النقدية " + dt, new Font("", 8, FontStyle.Bold | FontStyle.Underline), Brushes.Black, 145.0f, PageY, strCenter);
           PageY += 15;
           Image img = VALLEVEX.Properties.Resources.BoxReport;
           // A null list makes this loop throw. With n entries, the total line sits at 170 plus
           // 47n, for example 217 for one entry.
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
               PageY +=47;
           }
           y = 280;
           PageY += 30;
           // Right-aligned to end at x 280, so ToCr 500 and ToDb 120 print 380.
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
