/*
 * Prints a cash-box report on a thermal roll from AccountReportList, in a summary or a detailed
 * layout. BeginPrint sets the printer and a 320 by 100000 paper size, which is 3.2 by 1000 inches.
 * Because HasMorePages is never set, PrintPage runs once and every row goes on one long page. The
 * total line uses ToCr and ToDb as set by the caller, not sums of the listed rows.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Reports
{
   public class cBoxReportThermalPeper : cReportPrinting
    {
       public  cBoxReportThermalPeper()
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
           pd.DefaultPageSettings.PaperSize = new PaperSize("Thermal 320", 320,100000);
       }
       void Print_Doc(object sender, PrintPageEventArgs e)
       {
           // The language flag picks the layout. 'A' defers to ReportType, where 0 gives the
           // summary and any other value the detail. Any character other than 'A' or 'E' falls to
           // the summary regardless of ReportType.
           switch (GSingleTone.LANG)
           {
               case 'A':
                   if (ReportType == 0)
                       ArSum(e);
                   else
                       ArDet(e);
                   break;
               case 'E':
                   En(e);
                   break;
               default:
                   ArSum(e);
                   break;
           }
       }
       private void ArDet(PrintPageEventArgs e)
       {           
           //******** start build signature to resue  *******//
           StringFormat strCenter = new StringFormat();
           strCenter.Alignment = StringAlignment.Center;
           StringFormat strRight = new StringFormat();
           strRight.Alignment = StringAlignment.Far;
           //***********************************************//
           stObj.Print_Supplier_Header(1, e);
           int y ;
           // The header's return value is not used, so the body starts at a fixed y of 125
           // whatever height the header takes.
           int PageY =125;
           // The period bounds are integers and are printed as they are, with no date formatting.
           string dt = " من الفترة :" + FDATE.ToString() + " إلى الفترة :" + TDATE.ToString();
           e.Graphics.DrawString(
               " تقرير النقدية " + dt, new Font("", 8, FontStyle.Bold | FontStyle.Underline), Brushes.Black, 145.0f, PageY, strCenter);
         PageY += 15;
           Image img = VALLEVEX.Properties.Resources.BoxReport;
           // A null list makes this foreach throw. An empty one prints only the title, total and
           // signature lines.
           foreach (Entity.Reports.AccountReport AC in AccountReportList)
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
               PageY += 25;
           }
           y = 280;
           PageY += 30;
           // Right-aligned so the text ends at x 280. The figure is credit minus debit, so ToCr
           // 500 and ToDb 120 print 380.
           e.Graphics.DrawString(
               " الإجمالي :" + (ToCr - ToDb).ToString(), new Font("", 8, FontStyle.Regular), Brushes.Black, y, PageY, strRight);
           // The signature label and the dotted line below it sit 50 apart at x 50.
           PageY += 50;
           e.Graphics.DrawString(
               " التوقيع", new Font("", 8, FontStyle.Regular), Brushes.Black, 50, PageY);
           PageY += 50;
           e.Graphics.DrawString(
               " ...........", new Font("", 8, FontStyle.Regular), Brushes.Black,  50, PageY);
           


       }
       /// <summary>
       /// Summary layout: same title, total and signature as the detail, but drawn over the summary
       /// image. The method goes in the first column, the user id in the last, and there is no
       /// title line. Rows are 25 apart.
       /// </summary>
       private void ArSum(PrintPageEventArgs e)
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
           Image img = VALLEVEX.Properties.Resources.BoxReportSummary;
           foreach (Entity.Reports.AccountReport AC in AccountReportList)
           {
               e.Graphics.DrawImage(img, 0,PageY);
               e.Graphics.DrawString(
                           AC.Method_Type.ToString(), new Font("Traditional Arabic", 8), Brushes.Black, 233, PageY+15, strCenter);
               e.Graphics.DrawString( 
                           AC.Operation_Ar_Name+" " +AC.Book_ID.ToString()+"/"+AC.Transaction_No.ToString(), new Font("", 7), Brushes.Black, 203, PageY+15, strRight);            
               e.Graphics.DrawString( 
                           AC.Cr.ToString(), new Font("Traditional Arabic", 8), Brushes.Black, 127, PageY+15, strCenter);               
               e.Graphics.DrawString(
                           AC.Db.ToString(), new Font("Traditional Arabic", 8), Brushes.Black, 83, PageY+15, strCenter);
               e.Graphics.DrawString(
                           AC.User_ID.ToString(), new Font("Traditional Arabic", 8), Brushes.Black, 57, PageY+15, strRight);      
               PageY += 25;
           }
           y = 280;
           PageY += 30;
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
