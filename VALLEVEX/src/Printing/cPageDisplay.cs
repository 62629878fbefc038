/*
 * Draws the bilingual company letterhead at the top of a printed page and keeps pagination
 * counters for the caller. PageHeader and NotesHeader both read company details from
 * GSingleTone.companyinfo and the VAT object. Each puts English text on the left and right-aligned
 * Arabic text on the right at fixed coordinates, with the logo between them. NotesHeader returns
 * the y position below its last line so content can start there. GetNumberPages works out a page
 * count from LinesInPage and stores it for PageNo.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using VALLEVEX.Tools;

namespace VALLEVEX.Printing
{
    public class cPageDisplay
    {
        /// <summary>
        /// Page counter starts at 1; only the caller changes it, through CurrentPage.
        /// </summary>
        int LCurrentPage = 1;
        int LPageNo = 0;
        /// <summary>
        /// Rows per page used by GetNumberPages; 20 unless LinesInPage is set first.
        /// </summary>
        int LLinesInPage = 20;
        int LCurrentLine = 0;
        /// <summary>
        /// The logo is scaled to 110 by 75 whatever its own size.
        /// </summary>
        Size LogoSize = new Size(110, 75);

    


        /// <summary>
        /// Uses fixed coordinates and returns nothing, so the caller must know where the header
        /// ends.
        /// </summary>
        public void PageHeader(PrintPageEventArgs e)
        {
            StringFormat fmt = new StringFormat();
            fmt.Alignment = StringAlignment.Center;

            StringFormat fmt1 = new StringFormat();
            // Far alignment makes the given x the right edge, so the Arabic strings end at x=780
            // or 786 and extend leftward.
            fmt1.Alignment = StringAlignment.Far;

            StringFormat fmt2 = new StringFormat();
            fmt2.Alignment = StringAlignment.Near;
            e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Eng_Name, new Font("Rockwell Extra Bold", 20), Brushes.Black, 10, 10, fmt2);
            e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Name, new Font("Al-Mothnna", 20), Brushes.Black, 780, 10, fmt1);
            // The addresses use the centered format, so x=690 and x=146 are the midpoints of their
            // text.
            e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Address, new Font("Hesham Gornata", 15), Brushes.Black, 690, 55, fmt);
            e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Eng_Address, new Font("georgia", 15, FontStyle.Bold), Brushes.Black, 146, 55, fmt);
            e.Graphics.DrawString("Tel:" + GSingleTone.companyinfo.Compony_Phone1, new Font("Segoe UI", 8), Brushes.Black, 47, 85, fmt2);
            e.Graphics.DrawString("ван :" + GSingleTone.companyinfo.Compony_Phone1, new Font("Segoe UI", 8), Brushes.Black, 786, 85, fmt1);
            e.Graphics.DrawString("Fax:" + GSingleTone.companyinfo.Compony_Fax, new Font("Segoe UI", 8), Brushes.Black, 47, 110, fmt2);
            e.Graphics.DrawString("ТЕС :" + GSingleTone.companyinfo.Compony_Fax, new Font("Segoe UI", 8), Brushes.Black, 786, 110, fmt1);

            // VAT

            if (VAT.VATOBJ != null )
            {
                // The VAT line needs both a VAT object and ISVAT set; NotesHeader instead checks
                // only that VATNO is non-empty.
                if (VAT.VATOBJ.ISVAT)
                {
                    e.Graphics.DrawString("VAT No:" + VAT.VATOBJ.VATNO.Trim(), new Font("Segoe UI", 8), Brushes.Black, 47, 135, fmt2);
                    e.Graphics.DrawString("СЧФН ЧНЪСЕЕ :" + VAT.VATOBJ.VATNO.Trim(), new Font("Segoe UI", 8), Brushes.Black, 786, 135, fmt1);
                }

            }
           Image lImage = (new Images()).getImage(GSingleTone.companyinfo.imgLogo);
            // When getImage returns null the logo is skipped and the rest of the header still
            // prints.
            if (lImage != null) e.Graphics.DrawImage(lImage, 360, 10, LogoSize.Width, LogoSize.Height); 


        }
        /// <summary>
        /// Stacks lines downward from y=45 in 20-unit steps and returns the y where following
        /// content may begin.
        /// </summary>
        public int NotesHeader(PrintPageEventArgs e)
        {
            // Printing Header For Salse And Pursches Notes
            StringFormat fmt = new StringFormat();
            fmt.Alignment = StringAlignment.Center;

            StringFormat fmt1 = new StringFormat();
            fmt1.Alignment = StringAlignment.Far;

            StringFormat fmt2 = new StringFormat();
            fmt2.Alignment = StringAlignment.Near;
            int y = 45;
            e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Eng_Name, new Font("Rockwell Extra Bold", 14), Brushes.Black, 65, y, fmt2);
                     e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Name, new Font("Al-Mothnna", 14), Brushes.Black, 750, y, fmt1);
            y += 20;
            // ay and ey track the Arabic and English columns separately, because either address
            // may take several lines.
            int ay = y;
            int ey = y;
            // Arabic Address
            if (string.IsNullOrEmpty(GSingleTone.companyinfo.Compony_Address))
            {
                // The national address list is used only when the single Arabic address is empty;
                // each entry gets its own line.
                foreach (string LInnerAddress in GSingleTone.CompanyNationalAddressAr)
                {
                    e.Graphics.DrawString(LInnerAddress, new Font("Hesham Gornata", 12), Brushes.Black, 777, ay, fmt1);
                    ay += 20;
                }
            }
            else
            {
                e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Address, new Font("Hesham Gornata", 12), Brushes.Black, 777, ay, fmt1);
                ay += 20;
            }
            // English Address
            if (string.IsNullOrEmpty(GSingleTone.companyinfo.Compony_Eng_Address))
            {
                foreach (string LInnerAddress in GSingleTone.CompanyNationalAddressEn)
                {
                    e.Graphics.DrawString(LInnerAddress, new Font("georgia", 12), Brushes.Black, 52, ey);
                    ey += 20;
                }
            }
            else
            {
                e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Eng_Address, new Font("georgia", 12), Brushes.Black, 52, ey);
                ey += 20;
            }
            // Continues below the taller column: three Arabic lines give ay=65+60=125 and one
            // English line gives ey=85, so y=125.
            y = Math.Max(ay, ey);
            // Phone, fax, VAT and C.R. lines are drawn only when their value is non-empty, and
            // only then advance y, so an absent item leaves no gap.
            if (!string.IsNullOrEmpty(GSingleTone.companyinfo.Compony_Phone1))
            {
                e.Graphics.DrawString("Tel:" + GSingleTone.companyinfo.Compony_Phone1, new Font("Segoe UI", 8), Brushes.Black, 60, y, fmt2);
                e.Graphics.DrawString("ван :" + GSingleTone.companyinfo.Compony_Phone1, new Font("Segoe UI", 8), Brushes.Black, 778, y, fmt1);
                y += 20;
            }
            if (!string.IsNullOrEmpty(GSingleTone.companyinfo.Compony_Fax))
            {
                e.Graphics.DrawString("Fax:" + GSingleTone.companyinfo.Compony_Fax, new Font("Segoe UI", 8), Brushes.Black, 60, y, fmt2);
                e.Graphics.DrawString("ТЕС :" + GSingleTone.companyinfo.Compony_Fax, new Font("Segoe UI", 8), Brushes.Black, 778, y, fmt1);
                y += 20;
            }
            // VAT
            
            if (VAT.VATOBJ != null && !string.IsNullOrEmpty(VAT.VATOBJ.VATNO))
            {
                e.Graphics.DrawString("VAT No :" + VAT.VATOBJ.VATNO, new Font("Segoe UI", 10), Brushes.Black, 60, y, fmt2);
                e.Graphics.DrawString("الرقم الضريبي :" + VAT.VATOBJ.VATNO, new Font("Segoe UI", 10), Brushes.Black, 778, y, fmt1);
                y += 20;
            }

            // Register No.
            if (!string.IsNullOrEmpty(GSingleTone.companyinfo.RegisterNo))
            {
                e.Graphics.DrawString("C.R :" + GSingleTone.companyinfo.RegisterNo, new Font("Segoe UI", 10), Brushes.Black, 60, y, fmt2);
                e.Graphics.DrawString("س . ت :" + GSingleTone.companyinfo.RegisterNo, new Font("Segoe UI", 10), Brushes.Black, 778, y, fmt1);
                y += 20;
            }


            // Draw Logo
            Image lImage = (new Images()).getImage(GSingleTone.companyinfo.imgLogo);
            // The logo sits at a fixed y of 35 to 110 and is not counted in the returned y.
            if (lImage != null) e.Graphics.DrawImage(lImage, 360, 35, LogoSize.Width, LogoSize.Height);

            return (y);
        }

        /// <summary>
        /// Rounds up: 45 rows at 20 per page leave remainder 5, giving 2+1=3 pages; 40 rows give 2;
        /// 0 rows give 0. A LinesInPage of 0 throws DivideByZeroException. The result is also
        /// stored for PageNo.
        /// </summary>
        public int GetNumberPages(int RowCount)
        {
            int Remindor = 0;
            Math.DivRem(RowCount, LLinesInPage, out Remindor);
            if (Remindor > 0)
                LPageNo = (RowCount / LLinesInPage) + 1;
            else
                LPageNo = RowCount / LLinesInPage;
            return LPageNo;
        }

        public int CurrentPage
        {
            get { return LCurrentPage; }
            set { LCurrentPage = value; }
        }
        /// <summary>
        /// Read-only; it stays 0 until GetNumberPages runs.
        /// </summary>
        public int PageNo
        {
            get { return LPageNo; }
        }

        /// <summary>
        /// Changing this does not update PageNo until GetNumberPages is called again.
        /// </summary>
        public int LinesInPage
        {
            get { return LLinesInPage; }
            set { LLinesInPage = value; }
        }
        public int CurrentLine
        {
            get { return LCurrentLine; }
            set { LCurrentLine = value; }
        }
    }

}
