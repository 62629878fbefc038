/*
 * Prints a landscape price change log: the pageDesign header, the title, a period line built from
 * FDATE and TDATE, and a header image. Below these come up to 20 rows per page with a running row
 * number, item code, description, the oldpric/newpric and oldmpric/newmprc pairs, Full_Name,
 * moddat and modtime. The CINX field keeps the next row between PrintPage calls. The block after
 * the loop decides whether another page follows and resets CINX after the last row. BeginPrint
 * only sets the landscape orientation.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using DAL;


namespace VALLEVEX.Printing.Reports
{
    public class rptPricLog : cReportPrinting
    {
        public override void Print() { pd.Print(); }

        public rptPricLog()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;

            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(Print_Doc);
        }

        int CINX = 0;
        private void Print_Doc(object sender, PrintPageEventArgs e)
        {

            if (CINX <= dt.Rows.Count)
                e.HasMorePages = true;

            cPageDesgin pageDesign = new cPageDesgin();

            int Pointer = pageDesign.Print_Supplier_Header(4, e);
            Image imgHD = Properties.Resources.prcloghd;
            Image imgDT = Properties.Resources.prclogdt;
            Pointer += 15;

            e.Graphics.DrawString(TTitle, new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 585, Pointer, strCenter);
            // Both values use the slash digit-group format, so 12345678 appears as 1234/56/78 in
            // the period line.
            string d = ("الفترة " + FDATE.ToString("####/##/##") + " - " + TDATE.ToString("####/##/##") );
            Pointer += 25;
            e.Graphics.DrawString(d, new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 585, Pointer, strCenter);

            Pointer += 27;

            e.Graphics.DrawImage(imgHD, 0, Pointer);
            Pointer += 54;
            // Each page holds 20 rows of 19 units each, so 41 rows give pages of 20, 20 and 1.
            for (int i = 0; i < 20; i++)
            {
                if (CINX >= dt.Rows.Count)
                    break;

                e.Graphics.DrawImage(imgDT, 0, Pointer);
                // The number comes from CINX, so numbering continues across pages and the second
                // page starts at 21. It is drawn without a StringFormat, so x = 1059 is its left
                // edge.
                e.Graphics.DrawString((CINX + 1).ToString(), new Font("", 8), Brushes.Black, 1059, (Pointer + 5));
                e.Graphics.DrawString(dt.Rows[CINX]["itmcode"].ToString(), new Font("", 8), Brushes.Black, 973, Pointer + 5, strCenter);
                e.Graphics.DrawString(dt.Rows[CINX]["ItemDescription"].ToString(), new Font("", 8), Brushes.Black, 903, Pointer + 5, strRight);
                e.Graphics.DrawString(dt.Rows[CINX]["oldpric"].ToString(), new Font("", 8), Brushes.Black, 555, Pointer + 5, strCenter);
                e.Graphics.DrawString(dt.Rows[CINX]["newpric"].ToString(), new Font("", 8), Brushes.Black, 499, Pointer + 5, strCenter);
                e.Graphics.DrawString(dt.Rows[CINX]["oldmpric"].ToString(), new Font("", 8), Brushes.Black, 449, Pointer + 5, strCenter);
                e.Graphics.DrawString(dt.Rows[CINX]["newmprc"].ToString(), new Font("", 8), Brushes.Black, 391, Pointer + 5, strCenter);
                e.Graphics.DrawString(dt.Rows[CINX]["Full_Name"].ToString(), new Font("", 8), Brushes.Black, 311, Pointer + 5, strCenter);
                e.Graphics.DrawString(dt.Rows[CINX]["moddat"].ToString(), new Font("", 8), Brushes.Black, 205, Pointer + 5, strCenter);
                e.Graphics.DrawString(dt.Rows[CINX]["modtime"].ToString(), new Font("", 8), Brushes.Black, 111, Pointer + 5, strCenter);

                Pointer += 19;
                CINX++;
            }

            // When every row has been drawn, the run stops and CINX is reset so the next Print
            // starts from row 0. Otherwise another page is requested.
            if (CINX >= dt.Rows.Count)
            {
                e.HasMorePages = false;
                CINX = 0;
            }
            else e.HasMorePages = true;

        }

        private void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            pd.DefaultPageSettings.Landscape = true;
        }
    }
}
