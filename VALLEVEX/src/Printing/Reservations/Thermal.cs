/*
 * Prints a reservation ticket to a 320-wide thermal roll, paging like ResInvoice but with a fuller
 * header and totals block. Print(List) stores the rows in TrDt and starts the job, and each
 * PrintPage call enters Ar. On the first page Ar draws the header (number, delivery date, hour and
 * weekday, customer, wrapped note) and the logo. Every page gets up to ten rows, and after the
 * last row come the totals, a QR code when VAT is on, the payment split, the footer lines and a
 * barcode. When VAT is on, unit prices can be shown VAT-inclusive and the totals gain a tax line.
 * CINX, PN and Y keep paging state between page calls and are reset after the footer.
 */
using BarcodeLib;
using VALLEVEX.Properties;
using Entity.Reservations;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;

using System.Windows.Forms;


namespace VALLEVEX.Printing.Reservations
{
    public class Thermal : cPrintInvoice
    {
        /// <summary>
        /// Row cursor into TrDt, kept across PrintPage calls and reset to 0 once the footer is
        /// drawn; PN says whether the header is still due.
        /// </summary>
        int CINX = 0;
        int PN = 1;
        int Y = 0;

        public Thermal()
        {


            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(Print_Doc);

        }
        public override void Print(DataTable dt)
        {
        }

        public override void Print(DataGridView dg)
        {

            if (copies > 0) pd.PrinterSettings.Copies = copies;
            pd.Print();

        }
        /// <summary>
        /// Per job, sets the printer and a page 3.2 inches wide and 1000 inches long in hundredths
        /// of an inch, so pages break only through HasMorePages.
        /// </summary>
        void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
            pd.DefaultPageSettings.PaperSize = new PaperSize("Thermal 320", 320, 100000);

        }
        void Print_Doc(object sender, PrintPageEventArgs e)
        {
            Ar(e);
        }
        /// <summary>
        /// Same page loop as ResInvoice: the header only while PN is 1, at most ten row slots per
        /// page, and the footer on the page where CINX reaches the row count.
        /// </summary>
        private void Ar(PrintPageEventArgs e)
        {

            Image logoImg = Resources._320VAT4HD;



            if (CINX < TrDt.Count) e.HasMorePages = true; else e.HasMorePages = false;
            if (PN == 1)
            {
                Y = Print_Inv_HD(e);

                e.Graphics.DrawImage(logoImg, 0, Y);
                Y += 15;
                PN = 2;
            }
            else
                Y = 10;
            for (int i = 0; i < 10; i++)
            {
                if (CINX >= TrDt.Count) break;
                // Rows with a null ItemCode and rows that throw are skipped but still take a slot;
                // finally advances CINX every time.
                try
                {
                    if (TrDt[CINX].ItemCode != null)
                    {
                        e.Graphics.DrawString(TrDt[CINX].ItemDesc, new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 240, Y, strRight);
                        e.Graphics.DrawString((TrDt[CINX].ItemQty).ToString("0.##"), new Font("Traditional Arabic", 9), Brushes.Black, 110, Y, strCenter);
                        decimal itemprice = 0;
                        // The unit price is shown VAT-inclusive only when VAT is on and rsinvvp is
                        // set. The line amount uses that same shown price times quantity.
                        if (VAT.VATOBJ.ISVAT && AppSetting.rsinvvp) itemprice = VAT.getVATPRIC(TrDt[CINX].ItemPrice, TrDt[CINX].VAT); else itemprice = TrDt[CINX].ItemPrice;
                        e.Graphics.DrawString((itemprice).ToString("0.##"), new Font("Traditional Arabic", 9), Brushes.Black, 72, Y, strCenter);
                        e.Graphics.DrawString((itemprice * TrDt[CINX].ItemQty).ToString("0.##"), new Font("Traditional Arabic", 9), Brushes.Black, 25, Y, strCenter);
                        Y += 20;
                    }
                }
                catch { }
                finally { CINX++; }
            }


            // Last page: the totals block goes under the rows, then state is reset so the next job
            // starts with a header.
            if (CINX >= TrDt.Count)
            {

                Print_Inv_Dt(e, Y);

                Y = 150;
                CINX = 0;
                PN = 1;


                e.HasMorePages = false;
            }
        }

        /// <summary>
        /// Same Code 128 helper as ResInvoice: label centred under the bars, bitmap returned.
        /// </summary>
        protected Image DrawBarcode(string value)
        {
            Barcode barcode = new Barcode();
            barcode.IncludeLabel = true;
            barcode.LabelFont = new Font("", 25, FontStyle.Bold);
            barcode.LabelPosition = LabelPositions.BOTTOMCENTER;
            barcode.Encode(TYPE.CODE128, value);
            Image img = barcode.EncodedImage;
            return img;
        }

        /// <summary>
        /// Builds the first-page header and returns the Y where the logo is drawn.
        /// </summary>
        private int Print_Inv_HD(PrintPageEventArgs e)
        {
            int Y = stObj.Print_Supplier_Header(1, e);
            System.Globalization.CultureInfo culture = null;
            // The delivery date uses en-US when ResDT is "E" and ar-AE otherwise. The weekday name
            // below is always ar-AE, and the hour uses the current culture.
            if (AppSetting.ResDT == "E")
                culture = new System.Globalization.CultureInfo("en-US");
            else
                culture = new System.Globalization.CultureInfo("ar-AE");
            string TXT1 = string.Format("رقم الحجز: {0}   الموعد : {1}", TrHD.Reservation_No, TrHD.Reservation_Delivery.ToString("yyyy-MM-dd",culture));
            e.Graphics.DrawString(TXT1, new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 270, Y, strRight);

            Y += 20;
            string TXT2 = "الساعة : " + TrHD.Reservation_Delivery.ToString("hh:mm tt") + "      اليوم : " + TrHD.Reservation_Delivery.ToString("dddd", new System.Globalization.CultureInfo("ar-AE"));
            e.Graphics.DrawString(TXT2, new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 270, Y, strRight);

            Y += 30;
            e.Graphics.DrawString(TrHD.Reservation_Date.ToString("yyyy-MM-dd", DateLib.Cult), new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 10, Y, strLift);
            if (TrHD.Customer != null)
            {
                Y += 10;
                e.Graphics.DrawString(TrHD.Customer.Customer_Name + " جوال :  " + TrHD.Customer.Customer_Mobile + " ", new Font("Arial", 9, FontStyle.Bold), Brushes.Black, 270, Y, strRight);
                Y += 25;
            }
            // A note is drawn wrapped inside a box whose height comes from a line-count estimate;
            // Y then moves past the box plus 10.
            if (TrHD.Reservation_Note != "")
            {
                Y += 10;
                int width = e.PageSettings.PaperSize.Width - 45;
                Font arial = new Font("Arial", 9, FontStyle.Bold);
                SizeF notestringwidth = e.Graphics.MeasureString(TrHD.Reservation_Note, arial);
                // Example on the 320-wide paper: width is 275, and a note measuring 600 across
                // gives ceil(600/275) = 3 lines, plus one spare = 4 line heights. The box runs
                // from x 30 to 275, only 245 wide, so the spare line gives the wrapped text room.
                int totlines = 1;
                if (notestringwidth.Width > width)
                {
                    totlines = (int)Math.Ceiling(notestringwidth.Width / width);
                }
                totlines = totlines + 1;
                RectangleF r1 = new RectangleF(30, Y, width - 30, totlines * notestringwidth.Height);
                e.Graphics.DrawString(TrHD.Reservation_Note, arial, Brushes.Black, r1, strRight);

                Y += ((int)r1.Height) + 10;
            }
            return Y;

        }

        /// <summary>
        /// Draws the totals column, the QR code beside it when VAT is on, the VAT note, the payment
        /// split, the footer lines, company info and barcode.
        /// </summary>
        private void Print_Inv_Dt(PrintPageEventArgs e, int Y)
        {
            int paperWidth = e.PageSettings.PaperSize.Width;
            Y += 18;
            List<string> Lst = new List<string>();
            Lst.Add("المجموع : " + TrHD.Reservation_Total.ToString("n") + " " + CurrName);
            Lst.Add("الخصم : " + TrHD.Reservation_Discount.ToString("n") + " " + CurrName);
            if (VAT.VATOBJ.ISVAT)
            {
                Lst.Add("الضريبة : " + TrHD.VATLIN.ToString("n") + " " + CurrName);
            }
            // Net is Reservation_Amount plus VATLIN, and remaining is net minus the deposit.
            // Amount 100, VAT 15 and deposit 50 print net 115.00 and remaining 65.00.
            Lst.Add("الصافي : " + (TrHD.Reservation_Amount + TrHD.VATLIN).ToString("n") + " " + CurrName);
            Lst.Add("العربون : " + TrHD.Reservation_Earnest.ToString("n") + " " + CurrName);
            Lst.Add("المتبقي : " + ((TrHD.Reservation_Amount + TrHD.VATLIN) - TrHD.Reservation_Earnest).ToString("n") + "  " + CurrName);

            int width = 0;
            int width2 = 0;
            int height = 0;
            // width ends as the widest measured label. height is the last label's height and
            // serves as the line step, since every label uses TotalsFont.
            foreach (string ss in Lst)
            {

                var strwidth = e.Graphics.MeasureString(ss, TotalsFont);
                int tempWidth = (int)strwidth.Width;
                if (tempWidth > width) width = tempWidth;
                height = (int)strwidth.Height;
            }
            // YBack tracks the bottom of the QR column and starts level with the first total.
            int YBack = Y;
            if (VAT.VATOBJ.ISVAT)
            {
                // The QR's left edge is the midpoint between the totals' right edge and the last x
                // where the QR still fits. With LMargin 10, width 150, RMargin 10 and QRWidth 100:
                // start 160, end 210, image at x 185.
                int startCord = width + LMargin;
                int endCord = paperWidth - RMargin - QRWidth;
                int imagePlace = ((endCord - startCord) / 2);
                // The QR gets the booking date as yyyy-MM-dd, a T, HHmmss and a Z, plus the net
                // and VAT amounts rounded to two places away from zero.
                Bitmap qrCode = QRTool.CreateQR(TrHD.Reservation_Date.ToString("yyyy-MM-dd").Trim() + "T" + TrHD.Reservation_Date.ToString("HHmmss").Trim() + "Z", System.Math.Round(TrHD.Reservation_Amount + TrHD.VATLIN, 2, MidpointRounding.AwayFromZero), System.Math.Round(TrHD.VATLIN, 2, MidpointRounding.AwayFromZero));
                e.Graphics.DrawImage(qrCode, endCord - imagePlace, Y, QRWidth, QRHigth);
                YBack += (QRHigth + 5);
            }
            foreach (string ss in Lst)
            {
                // Labels are right-aligned on x LMargin + width, so their right edges line up to
                // the left of the QR.
                e.Graphics.DrawString(ss, TotalsFont, Brushes.Black, LMargin + width, Y, strRight);
                Y += height;

            }
            // If the totals reach or pass the QR's bottom (always so without VAT), 18 more is
            // added below them. Otherwise the next line starts under the QR.
            if (YBack <= Y)
            {
                Y += 18;
                YBack = Y;
            }


            // With VAT, the VAT-percentage note sits at YBack, and Y follows it.
            if (VAT.VATOBJ.ISVAT)
            {
                e.Graphics.DrawString(string.Format(string.Format("يشمل ضريبة القيمة المضافة {0}%  : {1}", VAT.VATOBJ.VATPER, TrHD.VATLIN.ToString("n"))), new Font("Times New Roman", 9, FontStyle.Bold), Brushes.Black, 150, YBack, strCenter);
                Y = YBack;
            }
            // The payment line appears only when cash, card and transfer add up to more than zero.
            // Any transfer amount is shown with its reference instead of the cash and card split.
            if (TrHD.Cash_Amount + TrHD.Card_Amount + TrHD.Transfare_Amount > 0)
            {
                Y += 25;
                string msg;
                if (TrHD.Transfare_Amount > 0)
                    msg = string.Format(" مبلغ التحويل :  {0:0.##} {1} - {2}", TrHD.Transfare_Amount, CurrName, TrHD.Transfare_Ref);
                else
                    msg = string.Format("النقدي : {0:0.##} {1}  الشبكة  : {2:0.##} {3}", TrHD.Cash_Amount, CurrName, TrHD.Card_Amount, CurrName);

                e.Graphics.DrawString(msg, new Font("Times New Roman", 10, FontStyle.Bold), Brushes.Black, paperWidth / 2, Y, strCenter);
                Y += 15;
            }

            Y += 25;
            // Non-empty footer lines stack 15 apart, and LINE1 takes the current Y.
            if (LINE1 != "") e.Graphics.DrawString(LINE1, FontTools.getFont(AppSetting.INVLNFNT), Brushes.Black, 140, Y, strCenter);
            if (LINE2 != "")
            {
                Y += 15;
                e.Graphics.DrawString(LINE2, FontTools.getFont(AppSetting.INVLNFNT), Brushes.Black, 140, Y, strCenter);
            }
            if (LINE3 != "")
            {
                Y += 15;
                e.Graphics.DrawString(LINE3, FontTools.getFont(AppSetting.INVLNFNT), Brushes.Black, 140, Y, strCenter);
            }
            if (LINE4 != "")
            {
                Y += 15;
                e.Graphics.DrawString(LINE4, FontTools.getFont(AppSetting.INVLNFNT), Brushes.Black, 140, Y, strCenter);
            }
            if (LINE5 != "")
            {
                Y += 15;
                e.Graphics.DrawString(LINE5, FontTools.getFont(AppSetting.INVLNFNT), Brushes.Black, 140, Y, strCenter);
            }
            Y += 15;
            string comInfo = "";
            // Address and phone share one line; a null or blank part is dropped.
            if (GSingleTone.companyinfo.Compony_Address != null && GSingleTone.companyinfo.Compony_Address.Trim() != "")
                comInfo = GSingleTone.companyinfo.Compony_Address;
            if (GSingleTone.companyinfo.Compony_Phone1 != null && GSingleTone.companyinfo.Compony_Phone1.Trim() != "")
                comInfo += "تلفون:" + GSingleTone.companyinfo.Compony_Phone1;
            e.Graphics.DrawString(comInfo, new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 140, Y, strCenter);
            Y += 20;
            // Code 128 of the reservation number with four leading zeros, drawn 150 by 35 under
            // the company line.
            e.Graphics.DrawImage(DrawBarcode("0000" + TrHD.Reservation_No.ToString()), 75, Y + 5, 150, 35);

        }

        /// <summary>
        /// TrDt must be set before pd.Print starts paging.
        /// </summary>
        public override void Print(List<ReservationsDT> lst)
        {
            if (copies > 0) pd.PrinterSettings.Copies = copies;
            TrDt = lst;
            pd.Print();
        }
    }
}
