/*
 * Prints a narrow invoice across PrintPage callbacks, up to ten item rows per page, with prices
 * shown including each row's VAT amount. The fields i, flage and Y carry the row cursor, the
 * first-page flag and the pen position between calls. The first page starts below the block
 * returned by Print_Inv_HD and later pages start at the top. Once every row is visited,
 * Print_Inv_Dt draws totals, an optional QR code and a barcode, and the fields are reset for the
 * next job.
 */
using System;
using VALLEVEX.Properties;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using ZATCA;
using System.Windows.Forms;

namespace VALLEVEX.Printing.Invoice
{
    public class pelnemex : c320Struct
    {
        int i = 0, flage = 1, Y = 0;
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
            // Only the first page of a job gets the customer and document header; the following
            // pages start at Y = 0.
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
                    // i advances past each row, drawn or skipped, so the next page resumes at the first
                    // row not yet visited.
                    if (TrDt[i].Item_Code != null)
                    {
                        e.Graphics.DrawImage(img3, 0, Y);
                        Font _itmfnt = new Font("Traditional Arabic", 9, FontStyle.Bold);
                        // The description is trimmed, cut to 45 characters and measured in bold
                        // 9-point Traditional Arabic. If it is 250 pixels wide or more, it falls
                        // back to 7-point Segoe UI so it fits the row.
                        String itmdsc = TrDt[i].ItemDescription.Trim();
                        if (itmdsc.Length >= 45) itmdsc = itmdsc.Substring(0, 45);
                        if (TextRenderer.MeasureText(itmdsc, _itmfnt).Width < 250)
                            _itmfnt = new Font("Traditional Arabic", 9, FontStyle.Bold);
                        else
                            _itmfnt = new Font("Segoe UI", 7);
                        e.Graphics.DrawString(itmdsc, _itmfnt, Brushes.Black, 263, Y + 23, DrawItemDescriptionFormat);
                        e.Graphics.DrawString(TrDt[i].Item_qty.ToString(),
                            new Font("Traditional Arabic", 9),
                            Brushes.Black, 114, Y, DrawItemFormat);
                        // The unit price and line total both add VATAMT to Item_Price: price 50,
                        // VATAMT 7.5 and quantity 4 print 57.50 and 230.00.
                        e.Graphics.DrawString((TrDt[i].Item_Price + TrDt[i].VATAMT).ToString("n"),
                            new Font("Traditional Arabic", 9),
                            Brushes.Black, 80, Y, DrawItemFormat);
                        string zeroVatMark = "";
                        // The asterisk marks any row whose VAT is 0, whatever the VAT setting.
                        if (TrDt[i].VAT == 0) zeroVatMark = "*";
                        e.Graphics.DrawString(
                            (TrDt[i].Item_qty * (TrDt[i].Item_Price + TrDt[i].VATAMT)).ToString("n") + zeroVatMark,
                            new Font("Traditional Arabic", 9),
                            Brushes.Black, 34, Y, DrawItemFormat);
                        // Rows are 40 pixels high, and only drawn rows move the pen.
                        Y += 40;
                        i++;
                    }
                    else
                        i++;
                }
                catch
                {
                    // A row that throws while drawing still counts as visited, so the loop moves
                    // on to the next index.
                    i++;
                }
            }
            // When the cursor reaches the row count, the footer is drawn directly under the last
            // row. The state is then reset so the next job starts with the header again.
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
        /// Draws the supplier header (style 2), an optional customer block, an operation-specific
        /// title, and the table header image with document number and date. It returns the y at
        /// which item rows begin.
        /// </summary>
        private int Print_Inv_HD(PrintPageEventArgs e)
        {
            strL.Alignment = StringAlignment.Far;
            str.Alignment = StringAlignment.Center;
            int y;
            y = stObj.Print_Supplier_Header(2, e);
            // The customer block is drawn only for a non-blank name. The VAT number adds a
            // 15-pixel line only when present, and a final 15 pixels separate the block from what
            // follows.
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
            // Operation 3 draws the title only when it is non-blank, placed 10 pixels higher.
            // Operation 7 always draws the title with Cr_Account_Name. Other operations add
            // nothing.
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
            // The 43-pixel step clears the table header image so the first row starts below it.
            y += 43;

            return y;
        }

        /// <summary>
        /// Draws the footer downward from Y2, which is the pen position after the last item row.
        /// </summary>
        private void Print_Inv_Dt(PrintPageEventArgs e, int Y2)
        {

            e.Graphics.DrawImage(Resources.valFooter, 0, Y2);
            string discT = "";
            if (TrHD.DISCTYPE == '%') discT = TrHD.DISCTYPE.ToString();
            // itmdisc is the discount amount that InvoiceTools.getDiscAmount derives from the
            // type, total and discount value. totalbefvat then adds VATLIN to the discounted
            // total: total 200, discount 20 and VATLIN 27 give 207.
            decimal itmdisc = InvoiceTools.getDiscAmount(TrHD.DISCTYPE,
                TrHD.Transaction_Total, TrHD.Transaction_Discount);
            decimal totalbefvat = TrHD.Transaction_Total - itmdisc + TrHD.VATLIN;
            Y2 += 10;
            // The QR code is drawn only when the VAT setting is on. The format "####-##-##" puts
            // dashes between the digits of Transaction_Dates, and Tim is joined to it with "T" and
            // "Z". Both amounts are rounded to two places away from zero, so 12.345 becomes 12.35.
            if (VAT.VATOBJ.ISVAT)

            {
                e.Graphics.DrawImage(
                    QRTool.CreateQR(
                        TrHD.Transaction_Dates.ToString("####-##-##").Trim() + "T" + TrHD.Tim.Trim() + "Z",
                        Math.Round(totalbefvat, 2, MidpointRounding.AwayFromZero),
                        Math.Round(TrHD.VATLIN, 2, MidpointRounding.AwayFromZero)), 160, Y2, 100, 100);
            }

            Y2 += 10;
            // Four total lines, 18 pixels apart: gross total, discount, VAT, and the grand total
            // computed above.
            e.Graphics.DrawString("الإجمالي         : " + TrHD.Transaction_Total.ToString("n"), new Font("Times New Roman", 10, FontStyle.Bold),
                Brushes.Black, 80, Y2, str);
            Y2 += 18;
            e.Graphics.DrawString("الخصم           : " + itmdisc.ToString("n"), new Font("Times New Roman", 10, FontStyle.Bold),
              Brushes.Black, 80, Y2, str);
            Y2 += 18;
            e.Graphics.DrawString("القيمة المضافة : " + TrHD.VATLIN.ToString("n"), new Font("Times New Roman", 10, FontStyle.Bold),
                Brushes.Black, 80, Y2, str);
            Y2 += 18;
            e.Graphics.DrawString("الإجمالي الكلي  : " + totalbefvat.ToString("n"), new Font("Times New Roman", 10, FontStyle.Bold),
                Brushes.Black, 80, Y2, str);
            Y2 += 25;
            // The optional footer lines use the configured invoice-line font. LINE2 adds its own
            // 15-pixel step only when it is present.
            if (LINE1 != "") e.Graphics.DrawString(LINE1, FontTools.getFont(AppSetting.INVLNFNT),
                Brushes.Black, 140, Y2, str);
            if (LINE2 != "")
            {
                Y2 += 15;
                e.Graphics.DrawString(LINE2, FontTools.getFont(AppSetting.INVLNFNT),
                  Brushes.Black, 140, Y2, str);
            }
            Y2 += 15;
            String _LINE = GSingleTone.companyinfo.Compony_Address + "   تلفون:" + GSingleTone.companyinfo.Compony_Phone1;
            StringFormat DrawItemDescriptionFormat = new StringFormat();
            DrawItemDescriptionFormat.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(_LINE, new Font("Traditional Arabic", 10, FontStyle.Bold),
    Brushes.Black, 140, Y2, strCenter);
            Y2 += 15;
            e.Graphics.DrawString(TrHD.UserFullName, new Font("Traditional Arabic", 10, FontStyle.Bold),
                Brushes.Black, 170, Y2, DrawItemDescriptionFormat);
            Y2 += 35;
            // The barcode encodes the transaction number prefixed with "0000", scaled into a 150
            // by 35 box.
            e.Graphics.DrawImage(DrawBarcode("0000" + TrHD.Transaction_No),
                 75, Y2 + 5, 150, 35);
        }
    }
}
