/*
 * Prints a label whose layout comes from app settings: the company name, a Code 128 barcode scaled
 * to the label, the description, and a bottom row with the price at the left and a VAT note at the
 * right. The base field Y starts at the top margin and grows with the company name and the
 * barcode. The price and VAT note are anchored to the bottom edge with their own measurements, so
 * they don't depend on Y. The description is drawn at Y without advancing it.
 */
using BarcodeLib;
using VALLEVEX.Tools;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Lables
{
    public class Custom : cPrintLable
    {
        StringFormat strCenter = new StringFormat();
        StringFormat strRight = new StringFormat();
        public Custom()
        {
            strCenter.Alignment = StringAlignment.Center;
            // Far alignment makes the x given to DrawString the text's right edge.
            strRight.Alignment = StringAlignment.Far;
        }
        public override void Print(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price, bool Print_Desc, bool Print_Price)
        {
            Y = AppSetting.LBLTPMRG;
            // Barcode box is 75% of label width and 45% of label height; a 196 x 98 label gives
            // 147 x 44.1.
            BarcodeSize = new SizeF(getSize().Width * 0.75f, (getSize().Height * 0.45f));

            // Center line taken from the document's current paper size, while the barcode is
            // centered using getSize.
            int Xcentar = pd.DefaultPageSettings.PaperSize.Width / 2;
            if (PrintCompanyName)
            {
                e.Graphics.DrawString(GSingleTone.companyinfo.Compony_Name, FontTools.getFont(AppSetting.LBTF), Brushes.Black, Xcentar, Y, strCenter);
                SizeF Title = e.Graphics.MeasureString(GSingleTone.companyinfo.Compony_Name, FontTools.getFont(AppSetting.LBTF));
                Y += (int)Title.Height ;

            }

            // Centers the barcode horizontally: (196 - 147) / 2 = 24.5 for a 196-wide label.
            e.Graphics.DrawImage(DrawBarcode(barcode), (getSize().Width - BarcodeSize.Width) / 2, Y, BarcodeSize.Width, BarcodeSize.Height);
            Y+= (int)BarcodeSize.Height;
            if (Print_Desc)
                e.Graphics.DrawString(Desc, FontTools.getFont(AppSetting.LBDF), Brushes.Black, Xcentar, Y, strCenter);
            if (Print_Price)
            {
                // "0.##" drops trailing zeros: 12.50 prints as "12.5 SR" and 12 as "12 SR".
                string vSrice = string.Format("{0:0.##} SR", Price);

                // Baseline from the bottom: paper height minus text height minus bottom margin,
                // for example 98 - 14 - 3 = 81.
                int CDY = pd.DefaultPageSettings.PaperSize.Height - (int)e.Graphics.MeasureString(vSrice, FontTools.getFont(AppSetting.LBPF)).Height  - AppSetting.LBLDNMRG;

                e.Graphics.DrawString(vSrice, FontTools.getFont(AppSetting.LBPF), Brushes.Black, AppSetting.LBLLMRG, CDY);
            }
            if(AppSetting.LBLVATTXT)
            {
                // The fixed Arabic note meaning "including tax".
                string vat = "شامل الضريبة";
                int CDY = pd.DefaultPageSettings.PaperSize.Height - (int)e.Graphics.MeasureString(vat, FontTools.getFont(AppSetting.LBPF)).Height - AppSetting.LBLDNMRG;
                // Right edge of the note sits at label width minus the right margin, on the same
                // bottom row as the price.
                e.Graphics.DrawString(vat, FontTools.getFont(AppSetting.LBPF), Brushes.Black, getSize().Width - AppSetting.LBLRMRG, CDY, strRight);
            }

        }

        public override PaperSize getSize()
        {

            // Same conversion as the notes page: setting times 0.393700787, truncated, in
            // hundredths of an inch.
            return new PaperSize("Barcode",
                    (int)(AppSetting.LBW * 0.393700787),
               (int)(AppSetting.LBH * 0.393700787));

        }

        public override void PrintValidity(PrintPageEventArgs e, PrintDocument pd, string barcode, string Desc, decimal Price,int ValidityDays, bool Print_Desc, bool Print_Price)
        {
        }

    }
}
