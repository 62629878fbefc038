/*
 * Prints a reservation invoice to a 320-wide thermal roll through the inherited PrintDocument.
 * Print(List) stores the detail rows in TrDt and starts the job, and pd_BeginPrint picks the
 * printer and paper. Each PrintPage call then goes through Ar. On the first page Ar draws the
 * header and logo. Every page gets up to ten item rows, and the page where the rows run out also
 * gets the total, the receipts in ReciptList, the footer lines, the company info and a barcode.
 * The fields CINX, PN and Y carry paging state from one page call to the next and are reset after
 * the last row, so the same object can print again.
 */
using BarcodeLib;
using VALLEVEX.Properties;
using Entity;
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
    public class ResInvoice : cPrintInvoice
    {
        /// <summary>
        /// Index of the next TrDt row to draw; it survives between PrintPage calls and goes back to
        /// 0 after the footer is drawn.
        /// </summary>
        int CINX = 0;
        /// <summary>
        /// 1 means the next page is the first of a job and needs the header; it becomes 2 once the
        /// header is drawn and returns to 1 at the end of the job.
        /// </summary>
        int PN = 1;
        int Y = 0;
        
        public ResInvoice() {


            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            strLift.Alignment = StringAlignment.Near;
            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(Print_Doc);

        }
        public override void Print(DataTable dt)
        {
        }

        /// <summary>
        /// Prints whatever TrDt already holds; the grid argument is not read. A copies value of 0
        /// or less leaves the printer's own copy count unchanged.
        /// </summary>
        public override void Print(DataGridView dg) {

            if (copies > 0) pd.PrinterSettings.Copies = copies;
            pd.Print();
        
        }
        /// <summary>
        /// Runs once per job, before any page. The 320 by 100000 size is in hundredths of an inch,
        /// a roll about 3.2 inches wide and long enough that pages break only where HasMorePages
        /// says so.
        /// </summary>
        void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            strCenter.Alignment = StringAlignment.Center;
            strLift.Alignment = StringAlignment.Near;
            strRight.Alignment = StringAlignment.Far;

            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
            pd.DefaultPageSettings.PaperSize = new PaperSize("Thermal 320", 320, 100000);
           
        }
        void Print_Doc(object sender, PrintPageEventArgs e)
        {
            Ar(e);
        }
        /// <summary>
        /// Draws one page. With 23 rows, page 1 gets the header and rows 0 to 9, page 2 rows 10 to
        /// 19, and page 3 rows 20 to 22 plus the footer. With exactly 10 rows the footer lands on
        /// page 1, because CINX reaches the count in the same call.
        /// </summary>
        private void Ar(PrintPageEventArgs e)
        {

            Image logoImg = Resources._320VAT4HD;



            // Decided from the cursor before drawing; the end-of-rows block below forces it to
            // false once the last row is drawn.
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
                // A row with a null ItemCode is skipped but still uses one of the ten slots. Any
                // exception while drawing a row is swallowed. Either way finally advances CINX, so
                // paging always moves forward.
                try
                {
                    if (TrDt[CINX].ItemCode != null)
                    {
                        // Columns from right to left: description right-aligned at x 240, then
                        // quantity, unit price and line amount centred at 110, 72 and 25; the
                        // amount is price times quantity, e.g. 2 x 7.5 prints 15.
                        e.Graphics.DrawString(TrDt[CINX].ItemDesc, new Font("Traditional Arabic", 9, FontStyle.Bold), Brushes.Black, 240, Y, strRight);
                        e.Graphics.DrawString((TrDt[CINX].ItemQty).ToString("0.##"), new Font("Traditional Arabic", 9), Brushes.Black, 110, Y, strCenter);
                        e.Graphics.DrawString(TrDt[CINX].ItemPrice.ToString("0.##"), new Font("Traditional Arabic", 9), Brushes.Black, 72, Y, strCenter);
                        e.Graphics.DrawString((TrDt[CINX].ItemPrice * TrDt[CINX].ItemQty).ToString("0.##"), new Font("Traditional Arabic", 9), Brushes.Black, 25, Y, strCenter);
                        Y += 20;
                    }
                }
                catch { }
                finally { CINX++; }
            }


            // Last row drawn: the totals block goes under the rows on this same page, then the
            // cursor state is reset for the next job.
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
        /// Encodes the text as Code 128 with its readable label centred under the bars and returns
        /// the bitmap.
        /// </summary>
        protected Image DrawBarcode(string value)
        {
            BarcodeLib.Barcode barcode = new BarcodeLib.Barcode();
            barcode.IncludeLabel = true;
            barcode.LabelFont = new Font("", 25, FontStyle.Bold);
            barcode.LabelPosition = LabelPositions.BOTTOMCENTER;
            barcode.Encode(TYPE.CODE128, value);
            Image img = barcode.EncodedImage;
            return img;
        }

        /// <summary>
        /// Draws the supplier header, the reservation number, the reservation date at the left and,
        /// when a customer is attached, its name and mobile. Returns the Y below the last line,
        /// where the logo and rows start.
        /// </summary>
        private int Print_Inv_HD(PrintPageEventArgs e)
        {
            int Y = stObj.Print_Supplier_Header(1, e);
            string TXT1 = string.Format("فاتورة حجز: {0} ", TrHD.Reservation_No);
            e.Graphics.DrawString(TXT1, new Font("Arial", 12, FontStyle.Bold), Brushes.Black, 270, Y, strRight);

            Y += 20;
            e.Graphics.DrawString(TrHD.Reservation_Date.ToString("yyyy-MM-dd"), new Font("Arial", 10), Brushes.Black, 10, Y, strLift);
            if (TrHD.Customer != null)
            {
                Y += 10;
                e.Graphics.DrawString(TrHD.Customer.Customer_Name + " جوال :  " + TrHD.Customer.Customer_Mobile + " ", new Font("Arial", 9, FontStyle.Bold), Brushes.Black, 270, Y, strRight);
                Y += 25;
            }
            return Y;
         

        }

        /// <summary>
        /// Starts at the Y where the rows ended. Draws the reservation total, a payment-details
        /// heading with one line per receipt (amount, currency and a date formatted from a number
        /// as ####/##/##), then the footer lines, company info and barcode.
        /// </summary>
        private void Print_Inv_Dt(PrintPageEventArgs e, int Y)
        {
            
            decimal TTLDISC = TrHD.Reservation_Discount;
            Y += 18;
            e.Graphics.DrawString(string.Format(" إجمالي الفاتورة : {0}",TrHD.Reservation_Total), new Font("Times New Roman", 10, FontStyle.Bold), Brushes.Black, 60, Y, strLift);

       
            Y += 18;

            e.Graphics.DrawString("تفاصيل السداد",new Font("Times New Roman",14, FontStyle.Bold), Brushes.Black, 170, Y, strCenter);


            Y += 18;
            foreach (TransactionsHD transactionsHD in ReciptList)
            {
                e.Graphics.DrawString(string.Format(" مبلغ  : {0:0.##} {1} بتاريخ : {2} ", transactionsHD.Transaction_Amount,CurrName , transactionsHD.Transaction_Dates.ToString("####/##/##")), new Font("Times New Roman", 11, FontStyle.Bold), Brushes.Black, 160, Y, strCenter);

                Y += 18;
            }
           
        

            Y += 25;
            // LINE1 is drawn at the current Y, and each later non-empty line first moves down 15,
            // so empty lines leave no gap.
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
            string comInfo ="";
            // Address and phone share one line; a null or blank part is left out, and if both are
            // blank the line is empty.
            if (GSingleTone.companyinfo.Compony_Address != null && GSingleTone.companyinfo.Compony_Address.Trim() != "")
                comInfo = GSingleTone.companyinfo.Compony_Address;
            if (GSingleTone.companyinfo.Compony_Phone1 != null && GSingleTone.companyinfo.Compony_Phone1.Trim()!="")
                comInfo += "تلفون:" + GSingleTone.companyinfo.Compony_Phone1;
          
            StringFormat TmpSt = new StringFormat();
            TmpSt.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(comInfo, new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 140, Y, strCenter);
            Y += 20;
            // The barcode text is the reservation number with four zeros in front, drawn 150 by 35
            // just under the company line.
            e.Graphics.DrawImage(DrawBarcode("0000" + TrHD.Reservation_No.ToString()), 75, Y + 5, 150, 35);

        }

        /// <summary>
        /// TrDt must be assigned before pd.Print, which raises BeginPrint and then PrintPage until
        /// HasMorePages is false.
        /// </summary>
        public override void Print(List<ReservationsDT> lst)
        {
            if (copies > 0) pd.PrinterSettings.Copies = copies;
            TrDt = lst;
            pd.Print();
        }
    }
}
