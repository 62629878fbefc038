/*
 * Prints a reservation count table on a narrow roll: the pageDesign header, the title, the ISSDAT
 * value and column captions. Then one line per TimeTableList item shows its date, its weekday name
 * and its ResCount. BeginPrint sets the paper size and turns lstReport into the typed list lst,
 * which the page handler walks. Everything is drawn in a single PrintPage call.
 */
using VALLEVEX.Printing.Reports;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using Entity.Reservations;

namespace VALLEVEX.Printing.Reports
{
    public class rptTheResTimeTable : PrintReport
    {
        /// <summary>
        /// Filled in BeginPrint before the first page is drawn, and the page handler reads it.
        /// </summary>
        List<TimeTableList> lst;
        public override void Print()
        {
            pd.Print();
        }
        public rptTheResTimeTable()
        {
            pd.BeginPrint += Pd_BeginPrint;
            pd.PrintPage += Pd_PrintPage;
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
        }
        private void Pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            int Pointer = pageDesign.Print_Supplier_Header(1, e);
            e.Graphics.DrawString(ReportTitleLIN1, new Font("Traditional Arabic", 14), Brushes.Black, 150, Pointer, strCenter);
            Pointer += 20;
            e.Graphics.DrawString(string.Format("التاريخ : {0:####/##/##} .", ISSDAT), new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 19, Pointer);
            Pointer += 25;
            e.Graphics.DrawString("التاريخ", new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 200, Pointer, strCenter);
            e.Graphics.DrawString("اليوم", new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 110, Pointer, strCenter);
            e.Graphics.DrawString("العدد", new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 50, Pointer, strCenter);
            Pointer += 25;
            foreach (var item in lst)
            {
                e.Graphics.DrawString(item.Dat.ToString("yyyy-MM-dd"), new Font("Traditional Arabic", 10), Brushes.Black, 200, Pointer, strCenter);
                // The ar-AE culture makes the dddd format produce the weekday name in Arabic.
                e.Graphics.DrawString(item.Dat.ToString("dddd", new CultureInfo("ar-AE")), new Font("Traditional Arabic", 10), Brushes.Black, 110, Pointer, strCenter);
                e.Graphics.DrawString(item.ResCount.ToString(), new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 50, Pointer, strCenter);
                // A separator line is drawn 25 units below the row's top, from x = 0 to 370, and
                // each row then takes 30 units.
                e.Graphics.DrawLine(new Pen(Color.Black), new Point(0, Pointer + 25), new Point(370, Pointer + 25));
                Pointer += 30;

            }
            e.Graphics.DrawString("---------------------- End ------------------", new Font("Traditional Arabic", 10), Brushes.Black, 0, Pointer);


        }
        private void Pd_BeginPrint(object sender, PrintEventArgs e)
        {
            // PaperSize takes hundredths of an inch, so the page is 3.2 inches wide and 1000
            // inches long.
            pd.DefaultPageSettings.PaperSize = new PaperSize("Thermal 320", 320, 100000);
            // Cast throws if any item is not a TimeTableList, and a null lstReport throws here
            // before any page is drawn.
            lst = lstReport.Cast<TimeTableList>().ToList();
        }
    }
}
