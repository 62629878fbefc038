/*
 * Prints a shelf price tag sized from settings. It draws a border, then an optional logo and
 * company name in the top band, both starting at the same Y. The description is placed at
 * mid-height and wrapped by DrawWrappedStringAr when too wide. The barcode digits are drawn as
 * text at the bottom and the price just above them. A VAT note goes on the price row. CDY links
 * the bottom elements: it is set by the barcode text and then reused for the price and the VAT
 * note.
 */
using BarcodeLib;
using VALLEVEX.Tools;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Lables
{
    public class cShelfPrice:cPrintLable
    {
        StringFormat strCenter = new StringFormat();
        StringFormat strRight = new StringFormat();
        public cShelfPrice()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
        }
        public override void Print(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price, bool Print_Desc, bool Print_Price)
        {
            // Y starts at the top margin and only the company name advances it; the logo is drawn
            // at the same Y.
            Y = AppSetting.SFTM;
            // Outline of the whole tag, using the size from getSize.
            e.Graphics.DrawRectangle(new Pen(Color.Black), 0, 0, getSize().Width, getSize().Height);
            Images i = new Images();

            Image logo = i.getImage(GSingleTone.companyinfo.imgLogo);
            if (AppSetting.SPLOGO)
            {
                Size imgSize;
                // A custom logo size is used only when both width and height are positive;
                // otherwise 45 x 45.
                if (AppSetting.SFLGW > 0 && AppSetting.SFLGH > 0) imgSize = new Size(AppSetting.SFLGW, AppSetting.SFLGH);
                else imgSize = new Size(45, 45);
                // With the company name shown, the logo sits at the right edge; without it, the
                // logo is centered.
                if (AppSetting.SFCMPNME)
                    e.Graphics.DrawImage(logo, getSize().Width - imgSize.Width, Y, imgSize.Width, imgSize.Height);
                else
                    e.Graphics.DrawImage(logo, getSize().Width / 2 - imgSize.Width / 2, Y, imgSize.Width, imgSize.Height);
            }

            int Xcentar = pd.DefaultPageSettings.PaperSize.Width /2;
            if (AppSetting.SFCMPNME)
            {
                
                e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Name, FontTools.getFont(AppSetting.SFTFT), Brushes.Black, Xcentar, Y, strCenter);
                SizeF Title = e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Name, FontTools.getFont(AppSetting.SFTFT));
                Y += (int)Title.Height ;

            }


            if (Print_Desc)
            {


                // Anchor for wrapped text: x is the right edge of the tag, y is 5 above
                // mid-height.
                Point p = new Point(getSize().Width, getSize().Height / 2 - 5);
                float s = e.Graphics.MeasureString(Desc, FontTools.getFont(AppSetting.SFDSCFT)).Width;
                // Wraps once the description reaches width - 30; on a 393-wide tag that is 363.
                // With maxWidth 20 and rightMargin 45, lines then break at the first space after
                // 393 - 65 = 328 units of text.
                if (s >= getSize().Width - 30)
                    DrawWrappedStringAr(e.Graphics, FontTools.getFont(AppSetting.SFDSCFT), Desc, 20, Brushes.Black, p, 45, 10);
                else
                    e.Graphics.DrawString(Desc, FontTools.getFont(AppSetting.SFDSCFT), Brushes.Black, getSize().Width, getSize().Height / 2, strRight);
            }

            // 0 means no barcode text was drawn; the price block below relies on this.
            int CDY = 0;
            if (AppSetting.SFCOD)
            {
                // Bottom-anchored: height minus text height minus bottom margin, e.g. 196 - 15 - 5
                // = 176.
                CDY = pd.DefaultPageSettings.PaperSize.Height - (int)e.Graphics.MeasureString(barcode, FontTools.getFont(AppSetting.SFCDFT)).Height - AppSetting.SFBM;
                e.Graphics.DrawString(barcode, FontTools.getFont(AppSetting.SFCDFT), Brushes.Black, getSize().Width / 2, CDY, strCenter);
            }
            if (Print_Price)
            {
                string vSrice = string.Format("{0:n} SR", Price);
                // When the barcode text is present, the price goes 15 above it; otherwise the
                // price is placed against the bottom margin, measured with the barcode string in
                // the price font.
                if (CDY > 0)
                    CDY -=15;
                else
                    CDY =  CDY= pd.DefaultPageSettings.PaperSize.Height - (int)e.Graphics.MeasureString(barcode, FontTools.getFont(AppSetting.SFPRFT)).Height - AppSetting.SFBM;

                // Price left-aligned at x = 10.
                e.Graphics.DrawString(vSrice, FontTools.getFont(AppSetting.SFPRFT), Brushes.Black, 10, CDY);
            }
            // Drawn on the price row right-aligned at width - 10. If neither barcode text nor
            // price was printed, CDY is still 0 and the note lands at the top.
            if(VAT.VATOBJ.ISVAT && (AppSetting.VATLABLE || AppSetting.SalesPriceIncVAT))
                e.Graphics.DrawString("شامل الضريبة", new Font("", 9, FontStyle.Bold), Brushes.Black,getSize().Width-10, CDY, strRight);
        }

        public override PaperSize getSize()
        {

            // Setting times 0.393700787, truncated, read by PaperSize as hundredths of an inch.
            return new PaperSize("Barcode",
                (int)(AppSetting.SFW * 0.393700787),
                (int)(AppSetting.SFH * 0.393700787)
                );
        }


        /// <summary>
        /// Right-aligned word wrap. A line is cut only at a space, once the text gathered so far is
        /// at least position.X - maxWidth - rightMargin wide, so a longer word is never split.
        /// </summary>
        void DrawWrappedStringAr(Graphics g, Font font, string str, int maxWidth, Brush brush, PointF position, int rightMargin, int lineSpacing)

        {

            StringFormat sFormat = new StringFormat();

            sFormat.Alignment = StringAlignment.Far;

            // The whole-string measurement is used only for its height, which sets the step
            // between lines.
            SizeF tSizeF = g.MeasureString(str, font);

            string s = "";
            float strHeight = tSizeF.Height;
            float Y = position.Y;
            PointF drawAt = new PointF(0f, 0f);

            // s is measured before the current character is added, so the width test covers only
            // the text already gathered. The space that triggers a break starts the next line and
            // is trimmed away when drawn.
            foreach (char c in str)
            {
                tSizeF = g.MeasureString(s, font);

                if (tSizeF.Width >= position.X - maxWidth - rightMargin && c == ' ')
                {
                    // Far alignment makes position.X the right edge of each line.
                    drawAt = new PointF(position.X, Y);
                    g.DrawString(s.Trim(), font, brush, drawAt, sFormat);
                    // Each line moves down by the full text height plus lineSpacing.
                    Y = Y + strHeight + lineSpacing;
                    s = "";
                }
                s += c;
            }
            // Draws whatever is left after the last break, which is the whole string when no break
            // occurred.
            drawAt = new PointF(position.X, Y);
            g.DrawString(s.Trim(), font, brush, drawAt, sFormat);
        }

        public override void PrintValidity(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price, int ValidityDays, bool Print_Desc, bool Print_Price)
        {
        }

    }
}
