/*
 * Prints the narrow invoice layout across PrintPage callbacks, ten item rows at most per call,
 * with unit prices and line totals taken from Item_Price alone, without the row VAT amount. The
 * row cursor i, the first-page flag flage and the pen position Y persist between calls.
 * Print_Inv_HD supplies the starting height on the first page only. After the last row,
 * Print_Inv_Dt adds totals, the QR code when VAT is on, and a barcode, and the fields return to
 * their starting values.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ZATCA;
using VALLEVEX.Properties;

namespace VALLEVEX.Printing.Invoice
{
    public class pelnemex2 : c320Struct
    {
        /// <summary>
        /// i indexes the next row to visit across pages, and flage is 1 while the header is still
        /// due.
        /// </summary>
        int i = 0, flage = 1;
        private int Y = 0;
        private int NOTVATITMCOUT = 0;
        public override void Ar(PrintPageEventArgs e)
        {

            StringFormat DrawItemFormat = new StringFormat();
            StringFormat DrawItemDescriptionFormat = new StringFormat();
            DrawItemDescriptionFormat.Alignment = StringAlignment.Far;
            DrawItemFormat.Alignment = StringAlignment.Center;
            Image img3 = Resources.valDT2;
            if ((i) < (TrDt.Count))
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
            // The header is drawn only on the first call of a job; every later page begins at Y =
            // 0.
            if (flage == 1)
            {
                Y = Print_Inv_HD(e);
                flage++;
            }
            else
                Y = 0;
            NOTVATITMCOUT = 0;
            for (int h = 0; h < 10; h++)
            {
                if (i > (TrDt.Count)) break;
                try
                {
                    // i advances past each row, drawn or skipped, so the next page resumes at the
                    // first row not yet visited.
                    if (TrDt[i].Item_Code != null)
                    {
                        e.Graphics.DrawImage(img3, 0, Y);
                        Font _itmfnt = new Font("Traditional Arabic", 9, FontStyle.Bold);
                        // The text is trimmed and cut to 45 characters. If it measures 250 pixels
                        // or wider in bold 9-point Traditional Arabic, it is drawn in 7-point
                        // Segoe UI instead.
                        String itmdsc = TrDt[i].ItemDescription.Trim();
                        if (itmdsc.Length >= 45) itmdsc = itmdsc.Substring(0, 45);
                        if (TextRenderer.MeasureText(itmdsc, _itmfnt).Width < 250)
                            _itmfnt = new Font("Traditional Arabic", 9, FontStyle.Bold);
                        else
                            _itmfnt = new Font("Segoe UI", 7);
                        e.Graphics.DrawString(itmdsc, _itmfnt, Brushes.Black,
                            263, Y + 23, DrawItemDescriptionFormat);
                        e.Graphics.DrawString(TrDt[i].Item_qty.ToString(),
                            new Font("Traditional Arabic", 9),
                            Brushes.Black, 114, Y, DrawItemFormat);
                        // The price is shown without VATAMT; quantity 3 at 10.5 prints 10.50 and a
                        // line total of 31.50.
                        e.Graphics.DrawString(TrDt[i].Item_Price.ToString("n"),
                            new Font("Traditional Arabic", 9),
                            Brushes.Black, 80, Y, DrawItemFormat);
                        string zeroVatMark = "";
                        // Any row with a VAT rate of 0 gets the asterisk, independent of the VAT
                        // setting.
                        if (TrDt[i].VAT == 0) zeroVatMark = "*";
                        e.Graphics.DrawString((TrDt[i].Item_qty * TrDt[i].Item_Price).ToString("n") + zeroVatMark,
                            new Font("Traditional Arabic", 9),
                            Brushes.Black, 34, Y, DrawItemFormat);
                        // Each drawn row takes 40 pixels; skipped rows take none.
                        Y += 40;
                        i++;
                    }
                    else
                        i++;
                }
                catch
                {
                    // A row that fails while drawing is still counted, so the cursor never stays
                    // on it.
                    i++;
                }
            }
            // Reaching the row count puts the footer right under the last row. Resetting i, flage
            // and HasMorePages readies the object for a fresh print.
            if (!(i < TrDt.Count))
            {
                Print_Inv_Dt(e, Y);
                Y = 150;
                i = 0;
                flage = 1;
                e.HasMorePages = false;
            }

        }

        /// <summary>
        /// Lays out the supplier header, the optional customer lines, the title for operations 3
        /// and 7, and the table header with document number and date. It returns the y at which
        /// item rows start.
        /// </summary>
        private int Print_Inv_HD(PrintPageEventArgs e)
        {
            strL.Alignment = StringAlignment.Far;
            str.Alignment = StringAlignment.Center;
            int y;
            y = stObj.Print_Supplier_Header(2, e);
            // A blank or null customer name skips the whole block. Otherwise, the name and mobile
            // take one line, the VAT number a second line when given, and a 15-pixel gap follows.
            if (TrHD.Customer_Name != null && TrHD.Customer_Name.Trim() != "")
            {
                y += 10;
                string lables = "";

                lables = TrHD.Customer_Name + " - " + TrHD.Customer_Mobile;
                e.Graphics.DrawString(lables, new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 270, y, strL);
                if (!string.IsNullOrWhiteSpace(TrHD.Customer_VATNO))
                {
                    y += 15;
                    lables = "الرقم الضريبي : " + TrHD.Customer_VATNO.Trim();
                    e.Graphics.DrawString(lables, new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 270, y, strL);
                }
                y += 15;
            }
            // Operation 3 prints a non-blank title 10 pixels above y. Operation 7 prints the title
            // plus Cr_Account_Name. Any other operation adds no line.
            switch (TrHD.Operation_ID)
            {
                case 3:
                    if (TrHD.Transaction_Title.Trim() != "")
                    {
                        e.Graphics.DrawString(TrHD.Transaction_Title, new Font("Traditional Arabic", 11, FontStyle.Bold),
                            Brushes.Black, 150, y - 10, str);
                        y += 15;
                    }
                    break;
                case 7:
                    e.Graphics.DrawString(TrHD.Transaction_Title + "  الحساب:" + TrHD.Cr_Account_Name,
                        new Font("Traditional Arabic", 9),
                        Brushes.Black, 150, y, str);
                    y += 15;
                    break;
            }
            e.Graphics.DrawImage(Resources.ValHD, 0, y);

            e.Graphics.DrawString(TrHD.Book_ID + "/" + TrHD.Operation_Name + " رقم : " + TrHD.Transaction_No.ToString(),
                new Font("Arial", 9),
                Brushes.Black, 263, y + 5, strL);
            e.Graphics.DrawString(TooObj.ret_Date(TrHD.Transaction_Dates, TooObj.DataSeprator),
            new Font("Arial", 8),
            Brushes.Black, 18, y + 5);
            // The extra 43 pixels account for the table header image.
            y += 43;

            return y;
        }

        /// <summary>
        /// Draws the footer starting at Y, which is where the item rows ended.
        /// </summary>
        private void Print_Inv_Dt(PrintPageEventArgs e, int Y)
        {

            e.Graphics.DrawImage(Resources.valFooter, 0, Y);
            string discT = "";
            if (TrHD.DISCTYPE == '%') discT = TrHD.DISCTYPE.ToString();
            // The discount amount is resolved from DISCTYPE, the total and the discount value.
            // totalbefvat is that discounted total plus VATLIN: 500 with a 50 discount and 67.5
            // VAT gives 517.50.
            decimal itmdisc = InvoiceTools.getDiscAmount(TrHD.DISCTYPE, TrHD.Transaction_Total, TrHD.Transaction_Discount);
            decimal totalbefvat = TrHD.Transaction_Total - itmdisc + TrHD.VATLIN;
            Y += 10;
            // The QR code appears only with VAT on. Its timestamp is Transaction_Dates formatted
            // with dashes as "####-##-##", then "T", Tim and "Z". The amounts are rounded to two
            // decimals away from zero, so 0.125 becomes 0.13.
            if (VAT.VATOBJ.ISVAT)

            {
                e.Graphics.DrawImage(
                    QRTool.CreateQR(
                        TrHD.Transaction_Dates.ToString("####-##-##").Trim() + "T" + TrHD.Tim.Trim() + "Z",
                        Math.Round(totalbefvat, 2, MidpointRounding.AwayFromZero),
                        Math.Round(TrHD.VATLIN, 2, MidpointRounding.AwayFromZero)), 160, Y, 100, 100);
            }

            Y += 10;
            // The gross total, discount, VAT and grand total lines step down 18 pixels each.
            e.Graphics.DrawString("الإجمالي         : " + TrHD.Transaction_Total.ToString("n"), new Font("Times New Roman", 10, FontStyle.Bold),
                Brushes.Black, 80, Y, str);
            Y += 18;
            e.Graphics.DrawString("الخصم           : " + itmdisc.ToString("n"), new Font("Times New Roman", 10, FontStyle.Bold),
              Brushes.Black, 80, Y, str);
            Y += 18;
            e.Graphics.DrawString("القيمة المضافة : " + TrHD.VATLIN.ToString("n"), new Font("Times New Roman", 10, FontStyle.Bold),
                Brushes.Black, 80, Y, str);
            Y += 18;
            e.Graphics.DrawString("الإجمالي الكلي  : " + totalbefvat.ToString("n"), new Font("Times New Roman", 10, FontStyle.Bold),
                Brushes.Black, 80, Y, str);
            Y += 25;
            // LINE1 and LINE2 are printed only when non-empty, in the font from
            // AppSetting.INVLNFNT; only LINE2 moves the pen first.
            if (LINE1 != "") e.Graphics.DrawString(LINE1, FontTools.getFont(AppSetting.INVLNFNT),
                Brushes.Black, 140, Y, str);
            if (LINE2 != "")
            {
                Y += 15;
                e.Graphics.DrawString(LINE2, FontTools.getFont(AppSetting.INVLNFNT),
                  Brushes.Black, 140, Y, str);
            }
            Y += 15;
            String _LINE = GSingleTone.companyinfo.Compony_Address + "   تلفون:" + GSingleTone.companyinfo.Compony_Phone1;
            StringFormat DrawItemDescriptionFormat = new StringFormat();
            DrawItemDescriptionFormat.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(_LINE, new Font("Traditional Arabic", 10, FontStyle.Bold),
    Brushes.Black, 140, Y, strCenter);
            Y += 15;
            e.Graphics.DrawString(TrHD.UserFullName, new Font("Traditional Arabic", 10, FontStyle.Bold),
                Brushes.Black, 170, Y, DrawItemDescriptionFormat);
            Y += 35;
            // The transaction number padded with a "0000" prefix is drawn as a barcode in a 150 by
            // 35 area.
            e.Graphics.DrawImage(DrawBarcode("0000" + TrHD.Transaction_No),
                 75, Y + 5, 150, 35);
        }
    }
}
