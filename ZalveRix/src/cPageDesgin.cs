/*
 * Draws the company header at the top of a printed page, inside a PrintPage handler, using the
 * Graphics and page settings in the event args. Print_Supplier_Header is the entry point: it picks
 * one of three private layouts (thermal, A4 portrait, A4 landscape) from a paper type code. Each
 * layout reads the company name, address and logo from cUserCookie.componyInfo, so that must be
 * set before printing starts. The A4 layouts also read the VAT flag and number from
 * VALLEVEX.VAT.VATOBJ. They pair Arabic text right-aligned to a fixed right edge with English text
 * starting at x=52, on fixed rows.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZalveRix
{
    /// <summary>
    /// Draws the company header at the top of a printed page. All text and the logo come from
    /// cUserCookie.componyInfo and VALLEVEX.VAT.VATOBJ.
    /// </summary>
    internal class cPageDesgin
    {
        /// <summary>
        /// Logo box in page units (hundredths of an inch). Every layout stretches the logo to this
        /// size and uses half its width (55) to centre it.
        /// </summary>
        private Size LogoSize=new Size(110, 75);
        public void Print_Supplier_Header(int Paper_Type ,System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The codes are 1 for thermal, 3 for A4 portrait and 4 for A4 landscape. Code 2 and
            // any unknown code return without drawing anything, so the page body is printed with
            // no header.
            switch (Paper_Type)
            {
                case 1:
                    Print_Thermal_Header(e);
                    return;
                case 2:
                    return;
                case 3:
                    Print_A4_Header(e);
                    return;
                case 4:
                    Print_A4_Header_Landscap(e);
                    return;
                default:
                    return;
            }
        }

        private void Print_Thermal_Header(System.Drawing.Printing.PrintPageEventArgs e)
        {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;

            StringFormat RightAlignformat = new StringFormat();
            RightAlignformat.Alignment = StringAlignment.Far;

          


            
            // The image is rebuilt from the stored logo on every call. A null result skips only
            // the logo; the text is still drawn below it.
            Image LogoImage = new VALLEVEX.Tools.Images().getImage( cUserCookie.componyInfo.imgLogo);
            int intY = 10;

            if (LogoImage != null)
            {
                try
                {
                    // This centres the logo on the paper width. For example, A4 is 827 wide, so
                    // LogoX = 413 - 55 = 358.
                    int LogoX = e.PageSettings.PaperSize.Width / 2 - LogoSize.Width / 2;
                    e.Graphics.DrawImage(LogoImage, LogoX, intY, LogoSize.Width, LogoSize.Height);
                }
                catch { }
            }

            // The text starts below the logo box plus a 15-unit gap: 10 + 75 + 15 = 100. This is
            // the same whether or not a logo was drawn.
            intY = intY + LogoSize.Height + 15;

            // Centre alignment at x=140 places the name centred on that point, not on the paper
            // width.
            e.Graphics.DrawString(cUserCookie.componyInfo.Compony_Name, new System.Drawing.Font("Sultan bold", 12), System.Drawing.Brushes.Black, 140, intY, format);
            intY = intY + 20;

            intY = intY + 20;
            

        }

        private void Print_A4_Header(System.Drawing.Printing.PrintPageEventArgs e)
        {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;

            StringFormat RightAlignformat = new StringFormat();
            RightAlignformat.Alignment = StringAlignment.Far;



            // Arabic text uses the Far alignment anchored at x=766, so it ends at that point and
            // grows leftward. English text starts at x=52 and grows rightward. Rows are at y = 28,
            // 55, 75 and 95.
            e.Graphics.DrawString(cUserCookie.componyInfo.Compony_Name, new System.Drawing.Font("Sultan bold", 12), System.Drawing.Brushes.Black, 766, 28,RightAlignformat);
            e.Graphics.DrawString(cUserCookie.componyInfo.Compony_Eng_Name, new System.Drawing.Font("Times New Roman", 14, FontStyle.Bold), System.Drawing.Brushes.Black, 52, 28);


            e.Graphics.DrawString(cUserCookie.componyInfo.Compony_Address, new System.Drawing.Font("Traditional Arabic", 11), System.Drawing.Brushes.Black, 766, 55, RightAlignformat);
            e.Graphics.DrawString(cUserCookie.componyInfo.Compony_Eng_Address, new System.Drawing.Font("Traditional Arabic", 11), System.Drawing.Brushes.Black, 52, 55);

            // The phone/fax row is skipped when Phone1 is an empty string. The landscape layout
            // draws it unconditionally.
            if (cUserCookie.componyInfo.Compony_Phone1 != "")
            {
                string f_arabic, f_Eng;

                f_arabic = string.Format("تلفون  {0}   - فاكس : {1}", cUserCookie.componyInfo.Compony_Phone1, cUserCookie.componyInfo.Compony_Fax);
                f_Eng = string.Format("Phone : {0} - Fax : {1}", cUserCookie.componyInfo.Compony_Phone1, cUserCookie.componyInfo.Compony_Fax);

                e.Graphics.DrawString(f_arabic, new System.Drawing.Font("Traditional Arabic", 11), System.Drawing.Brushes.Black, 766, 75, RightAlignformat);
                e.Graphics.DrawString(f_Eng, new System.Drawing.Font("Traditional Arabic", 11), System.Drawing.Brushes.Black, 52, 75);
            }
                

            Image LogoImage = new VALLEVEX.Tools.Images().getImage(cUserCookie.componyInfo.imgLogo);

            if (LogoImage != null)
            {
                try
                {
                    // The logo sits at y=20, between the two text columns, centred on the portrait
                    // paper width.
                    int LogoX = e.PageSettings.PaperSize.Width / 2 - LogoSize.Width / 2;
                    e.Graphics.DrawImage(LogoImage, LogoX, 20, LogoSize.Width, LogoSize.Height);
                }
                catch { }
            }


            // The VAT number row at y=95 is only drawn when VAT is enabled. Both language variants
            // show the same VATNO value.
            if (VALLEVEX.VAT.VATOBJ.ISVAT)
            {
                string vat_AR = "الرقم الضريبي : " + VALLEVEX.VAT.VATOBJ.VATNO;
                string vat_EN = "VAT NO : " + VALLEVEX.VAT.VATOBJ.VATNO;

                e.Graphics.DrawString(vat_AR, new System.Drawing.Font("Traditional Arabic", 11), System.Drawing.Brushes.Black, 766, 95, RightAlignformat);
                e.Graphics.DrawString(vat_EN, new System.Drawing.Font("Traditional Arabic", 11), System.Drawing.Brushes.Black, 52, 95);
            }
           
            
        }

        private void Print_A4_Header_Landscap(System.Drawing.Printing.PrintPageEventArgs e)
        {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;

            StringFormat RightAlignformat = new StringFormat();
            RightAlignformat.Alignment = StringAlignment.Far;


            // This matches the portrait layout except the Arabic right edge is x=1015, to use the
            // wider landscape page. The company name is also one point larger.
            e.Graphics.DrawString(cUserCookie.componyInfo.Compony_Name, new System.Drawing.Font("Sultan bold", 13), System.Drawing.Brushes.Black, 1015, 28, RightAlignformat);
            e.Graphics.DrawString(cUserCookie.componyInfo.Compony_Eng_Name, new System.Drawing.Font("Times New Roman", 14, FontStyle.Bold), System.Drawing.Brushes.Black, 52, 28);


            e.Graphics.DrawString(cUserCookie.componyInfo.Compony_Address, new System.Drawing.Font("Traditional Arabic", 11), System.Drawing.Brushes.Black, 1015, 55, RightAlignformat);
            e.Graphics.DrawString(cUserCookie.componyInfo.Compony_Eng_Address, new System.Drawing.Font("Traditional Arabic", 11), System.Drawing.Brushes.Black, 52, 55);

            string f_arabic, f_Eng;

            f_arabic = string.Format("تلفون  {0}   - فاكس : {1}",  cUserCookie.componyInfo.Compony_Phone1, cUserCookie.componyInfo.Compony_Fax);
            f_Eng = string.Format("Phone : {0} - Fax : {1}",  cUserCookie.componyInfo.Compony_Phone1, cUserCookie.componyInfo.Compony_Fax);

            e.Graphics.DrawString(f_arabic, new System.Drawing.Font("Traditional Arabic", 11), System.Drawing.Brushes.Black, 1015, 75, RightAlignformat);
            e.Graphics.DrawString(f_Eng, new System.Drawing.Font("Traditional Arabic", 11), System.Drawing.Brushes.Black,52, 75);


            Image LogoImage = new VALLEVEX.Tools.Images().getImage(cUserCookie.componyInfo.imgLogo);

            if (LogoImage != null)
            {
                try
                {
                    // Landscape centring uses PaperSize.Height, because the paper size reports
                    // portrait dimensions. For example, A4 gives 1169 / 2 - 55 = 529.
                    int LogoX = e.PageSettings.PaperSize.Height / 2 - LogoSize.Width / 2;
                    e.Graphics.DrawImage(LogoImage, LogoX, 20, LogoSize.Width, LogoSize.Height);
                }
                catch { }
            }


            if (VALLEVEX.VAT.VATOBJ.ISVAT)
            {
                string vat_AR = "الرقم الضريبي : " + VALLEVEX.VAT.VATOBJ.VATNO;
                string vat_EN = "VAT NO : " + VALLEVEX.VAT.VATOBJ.VATNO;

                e.Graphics.DrawString(vat_AR, new System.Drawing.Font("Traditional Arabic", 11), System.Drawing.Brushes.Black, 1015, 95, RightAlignformat);
                e.Graphics.DrawString(vat_EN, new System.Drawing.Font("Traditional Arabic", 11), System.Drawing.Brushes.Black, 52, 95);
            }

        }

    }
}
