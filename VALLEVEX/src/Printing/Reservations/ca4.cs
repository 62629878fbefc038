/*
 * Prints one reservation, with header TrHD and item lines TrDt, as an A4 invoice. The Print
 * overloads set the copy count, store their input and call pd.Print. BeginPrint selects the
 * printer, A4 paper and 30 lines per page, and the PrintPage handler always calls Ar. Ar draws the
 * heading, the reservation and customer details, an optional wrapped note and up to 30 item rows,
 * using prSetting's CurrentLine and CurrentPage as its place across pages. On the last page it
 * adds totals and a barcode, then resets that state and PTotal.
 */
namespace VALLEVEX.Printing.Reservations
{
    using VALLEVEX.Properties;
    using VALLEVEX.Tools;
    using Entity;
    using Entity.Reservations;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Drawing.Text;
    using System.Windows.Forms;

    public class cA4 : cPrintInvoice
    {
        
        public cA4() :base()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(Print_Doc);
        }
        public override void Print(DataGridView dg)
        {
            if (copies > 0) pd.PrinterSettings.Copies = copies;
            dgTransactionDetails = dg;
            pd.Print();
        }
        /// <summary>
        /// Ar reads only TrHD and TrDt, so TrDt must already be set when printing through this
        /// overload or the DataGridView one.
        /// </summary>
        public override void Print(DataTable dtRow)
        {
            if (copies > 0) pd.PrinterSettings.Copies = copies;
            dt = dtRow;
            pd.Print();
        }
        void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
            // Paper size is in hundredths of an inch, so 826 × 1169 is about 210 × 297 mm.
            pd.DefaultPageSettings.PaperSize = new PaperSize("A4", 826, 1169);
            // LinesInPage drives both the page count from GetNumberPages and the row loop in Ar.
            prSetting.LinesInPage =30;
        }
        void Print_Doc(object sender, PrintPageEventArgs e)
        {
            switch (GSingleTone.LANG)
            {
                case 'A':     Ar(e);         break;
                case 'E':     Ar(e);         break;
                default:     Ar(e);        break;
            }
        }
        private void Ar(PrintPageEventArgs e)
        {
            stObj.Print_Supplier_Header(3, e);
            int t = TrDt.Count;
            int n = prSetting.GetNumberPages(t);
            // When the invoice spans several pages this is true on every page; the last-page
            // branch below sets it back to false.
            if (n > 1) e.HasMorePages = true;
            else e.HasMorePages = false;
            // These locals hide the inherited strCenter and strRight fields within Ar.
            StringFormat strCenter = new StringFormat();
            strCenter.Alignment = StringAlignment.Center;
            StringFormat strRight = new StringFormat();
            strRight.Alignment = StringAlignment.Far;
            int y = 160;
            e.Graphics.DrawString("حجوزات", new Font("Sultan bold", 14), Brushes.Black, 400, 160, strCenter);

            string str = " صفحة : {0}";
            string str2 = string.Format(str, prSetting.CurrentPage.ToString());
            e.Graphics.DrawString(str2, new Font("Thoma", 12), Brushes.Black, 192, y - 10, strRight);
            y += 45;

            e.Graphics.DrawString(TrHD.Reservation_No.ToString(), new Font("Thoma", 12), Brushes.Black, 400, y, strCenter);
            // Both dates are formatted with cTools._Cult after switching calendars, so this call
            // order decides which calendar each date is shown in: English for the reservation date
            // and Arabic for the delivery date.
            cTools.useEnglishCalender();
            e.Graphics.DrawString(TrHD.Reservation_Date.ToString("yyyy/MM/dd hh:mm", cTools._Cult), new Font("Thoma", 10), 
                Brushes.Black, 680, y, strCenter);
            cTools.useArabicCalender();
            e.Graphics.DrawString("الموعد :" + TrHD.Reservation_Delivery.ToString("yyyy/MM/dd hh:mm", cTools._Cult)
                , new Font("Thoma", 10), Brushes.Black, 300, y, strRight);
            y += 15;
           
            if (TrHD.Customer != null)
            {
                y += 10;
                e.Graphics.DrawString(TrHD.Customer.Customer_Name+" جوال :  " + TrHD.Customer.Customer_Mobile +" ", new 
                    Font("Arial", 9,FontStyle.Bold),
                    Brushes.Black, 270, y, strRight);
                y += 25;
            }
            // The note is wrapped into ceil(textWidth / PW) lines. E.g. with paper 826 wide PW is
            // 781, so a note 1600 wide needs 3 lines; with 15-high lines the block is 45 high and
            // y moves 45 + 25 = 70 past its top.
            if (TrHD.Reservation_Note != "")
            {
                y += 10;
                int PW = e.PageSettings.PaperSize.Width - 45;
                Font DFont = new Font("Arial", 9, FontStyle.Bold);
                SizeF size = e.Graphics.MeasureString(TrHD.Reservation_Note, DFont);
                int roke = 1;
                if (size.Width > PW)
                    roke = (int)Math.Ceiling((double)(size.Width / PW));
                RectangleF DescribeRect = new RectangleF(30, y, PW - 30, roke * size.Height);
                e.Graphics.DrawString(TrHD.Reservation_Note, DFont, Brushes.Black, DescribeRect, strRight);
                y += (int)DescribeRect.Height + 25;
            }

            Image Inv1 = Resources.InvHeader;
            e.Graphics.DrawImage(Inv1, 0, y);
            Image Inv2 = Resources.InvBody;
            y += 21;
            // Once CurrentLine reaches TrDt.Count the indexer throws and the empty catch absorbs
            // it, so y and CurrentLine stay where they are for the remaining iterations.
            for (int i = 0; (i < prSetting.LinesInPage); i++)
            {
                try
                {
                    e.Graphics.DrawImage(Inv2, 0, y);
                    e.Graphics.DrawString((prSetting.CurrentLine + 1).ToString(), new Font("Segoe UI", 10),
                        Brushes.Black, 752, y + 4, strCenter);
                    e.Graphics.DrawString(TrDt[prSetting.CurrentLine].ItemCode.ToString(), new Font("Segoe UI", 10),
                        Brushes.Black, 678, y + 4, strCenter);
                    e.Graphics.DrawString(TrDt[prSetting.CurrentLine].ItemDesc.ToString(), new Font("Thoma", 9),
                        Brushes.Black, 608, y + 4, strRight);
                    decimal q=TrDt[prSetting.CurrentLine].ItemQty;
                    e.Graphics.DrawString(TrDt[prSetting.CurrentLine].ItemQty.ToString(), new Font("Segoe UI", 10),
                        Brushes.Black, 285, y + 4, strCenter);
                    e.Graphics.DrawString(TrDt[prSetting.CurrentLine].ItemUnit.ToString(), new Font("Segoe UI", 10),
                        Brushes.Black, 225, y + 4, strCenter);
                    decimal pr= TrDt[prSetting.CurrentLine].ItemPrice;
                    // With VAT active and the rsinvvp setting on, the unit price shown comes from
                    // getVATPRIC with the item's VAT. The line total is that price times the
                    // quantity, e.g. 2 × 10 gives 20.00.
                    if (VALLEVEX.VAT.VATOBJ.ISVAT && VALLEVEX.AppSetting.rsinvvp) pr= VALLEVEX.VAT.getVATPRIC(pr,TrDt[prSetting.CurrentLine].VAT);
                    else pr= TrDt[prSetting.CurrentLine].ItemPrice;
                    e.Graphics.DrawString(pr.ToString("n"), new Font("Segoe UI", 10),
                        Brushes.Black, 173, y + 4, strCenter);
                    e.Graphics.DrawString((pr* q).ToString("n"), new Font("Segoe UI", 10),
                        Brushes.Black, 111, y + 4, strCenter);
                    y += 20;
                    // PTotal sums the printed line totals and is shown as a subtotal at the foot
                    // of every page except the last.
                    PTotal += pr* q;
                    prSetting.CurrentLine++;
                }
                catch
                {
                }
            }
            StringFormat strRtange = new StringFormat();
            strRtange.Alignment = StringAlignment.Far;
            // Only the last page carries the totals block, the barcode and the reset of paging
            // state.
            if (prSetting.CurrentPage == (n))
            {
                y += 20;
                e.Graphics.DrawString("المجموع : " + TrHD.Reservation_Total.ToString("n"),
                    new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 600, y, strRight);
                string sm = "";
                // A percentage discount gets a '%' after the amount; other discount types show the
                // bare number.
                if (TrHD.DISC_TYPE == '%')
                    sm = TrHD.DISC_TYPE.ToString();
                e.Graphics.DrawString("الخصم : " + TrHD.Reservation_Discount.ToString("n") + " " + sm + " ",
                    new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 400, y, strRight);
                e.Graphics.DrawString("الإجمالي : " + TrHD.Reservation_Amount.ToString("n"),
                    new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 200, y, strRight);

                y += 20;

                e.Graphics.DrawString("الضريبة : " + TrHD.VATLIN.ToString("n"),
                    new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 400, y, strRight);
                // Net is Reservation_Amount plus VATLIN, and the remaining balance subtracts
                // Reservation_Earnest; e.g. amount 500, VAT 75 and earnest 200 print 575 and 375.
                e.Graphics.DrawString("الصافي :" + (TrHD.Reservation_Amount + TrHD.VATLIN).ToString("n"),
                    new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 200, y, strRight);
                y += 20;
                e.Graphics.DrawString("العربون :" + TrHD.Reservation_Earnest.ToString("n"),
                    new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 400, y, strRight);
                e.Graphics.DrawString("المتبقي  : " +
                    (TrHD.Reservation_Amount + TrHD.VATLIN - TrHD.Reservation_Earnest).ToString("n"),
                    new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 200, y, strRight);
                // Reservation number 42 becomes the Code128 value "000042", drawn 150 × 35 below
                // the totals.
                e.Graphics.DrawImage(DrawBarcode("0000" + TrHD.Reservation_No.ToString()), 385, y + 35, 150, 35);
                e.HasMorePages = false;
                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0;
                PTotal = 0;
            }
            else
            {
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 10),
                    Brushes.Black, 110, y + 35, strCenter);
                prSetting.CurrentPage++;
            }
        }
        
        /// <summary>
        /// Builds a Code128 image with its text label centred underneath.
        /// </summary>
        protected Image DrawBarcode(string value)
        {
            BarcodeLib.Barcode b = new BarcodeLib.Barcode();
            b.IncludeLabel = true;
            b.LabelFont = new System.Drawing.Font("", 25, System.Drawing.FontStyle.Bold);
            b.LabelPosition = BarcodeLib.LabelPositions.BOTTOMCENTER;
            b.Encode(BarcodeLib.TYPE.CODE128, value);
            Image bi = b.EncodedImage;
            return bi;
        }

        /// <summary>
        /// Stores the items as TrDt; TrHD must be set before this call because Ar reads it.
        /// </summary>
        public override void Print(List<ReservationsDT> lst)
        {
            if (copies > 0) pd.PrinterSettings.Copies = copies;
            TrDt = lst;
            pd.Print();
        }
    }
}
