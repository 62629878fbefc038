/*
 * Prints a narrow simplified tax invoice. Ar controls paging: it draws the header once, then up to
 * ten item rows per page over a row background image, and the footer after the last item. The
 * header stacks supplier, customer, an operation-specific title, the document label and a
 * reference, and returns the Y below them. The footer computes the discount and net total, draws
 * the VAT QR code when VAT is on, then the totals, invoice lines, an optional link QR, user,
 * company contact and a barcode of the transaction number. Y, whichPart and the cursor cl persist
 * across page events and are reset after the last page.
 */
namespace VALLEVEX.Printing.Invoice
{
    using VALLEVEX.Classes;
    using VALLEVEX.Tools;
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    public class pelnemex3 : c320Struct
    {
        int whichPart = 1;
        private int Y = 0;

        private int NOTVATITMCOUT = 0;

        public override void Ar(PrintPageEventArgs e)
        {


            StringFormat strC1 = new StringFormat();
            StringFormat strR1 = new StringFormat();
            strR1.Alignment = StringAlignment.Far;
            strC1.Alignment = StringAlignment.Center;



            Image HR = Properties.Resources.valDT3;


            // HasMorePages is true while rows remain at the start of the call; the footer block
            // sets it to false.
            if (cl < TrDt.Count)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;


            // Only the first page gets the header, and inside this class the call binds to the
            // private Print_Inv_HD below. Later pages start their rows at the top edge.
            if (whichPart == 1)
            {
                Y = Print_Inv_HD(e);
                whichPart++;
            }
            else
                Y = 0;

            NOTVATITMCOUT = 0;

            for (int x = 0; x < 10; x++)
            {
                if (cl > TrDt.Count)
                {
                    break;
                }

                try
                {
                    // Rows without an Item_Code are passed over without drawing or moving Y, but
                    // they still count toward the ten iterations.
                    if (TrDt[cl].Item_Code != null)
                    {
                        e.Graphics.DrawImage(HR, 0, Y);

                        Font FontD = new Font("Traditional Arabic", 9, FontStyle.Bold);

                        // Descriptions are trimmed and cut to 45 characters. A null
                        // ItemDescription throws here and sends the row to the catch.
                        string ITMDes = TrDt[cl].ItemDescription.Trim();
                        if (ITMDes.Length >= 45)
                            ITMDes = ITMDes.Substring(0, 45);

                        Font drawFont;

                        // A description narrower than 250 pixels in 9pt bold keeps that font; a
                        // wider one falls back to 7pt Segoe UI.
                        if (TextRenderer.MeasureText(ITMDes, FontD).Width < 250)
                            drawFont = new Font("Traditional Arabic", 9, FontStyle.Bold);
                        else
                            drawFont = new Font("Segoe UI", 7); 

                        e.Graphics.DrawString(ITMDes, drawFont, Brushes.Black, 263, Y + 0, strR1);


                        e.Graphics.DrawString(TrDt[cl].Item_qty.ToString(), new Font("Traditional Arabic", 9), Brushes.Black, 114, Y + 23, strC1);
                        // The unit price shown includes the per-unit VATAMT, so price 10 with
                        // VATAMT 1.5 shows 11.50.
                        e.Graphics.DrawString((TrDt[cl].Item_Price + TrDt[cl].VATAMT).ToString("n"), new Font("Traditional Arabic", 9), Brushes.Black, 80, Y + 23, strC1);

                        string bc = "";

                        // Items with VAT 0 get an asterisk after their line total.
                        if (TrDt[cl].VAT == 0)
                            bc = "*";



                        // The line total is quantity times the VAT-inclusive unit price: qty 2 at
                        // 10 + 1.5 gives 23.00, or 23.00* when VAT is 0.
                        e.Graphics.DrawString((TrDt[cl].Item_qty * (TrDt[cl].Item_Price + TrDt[cl].VATAMT)).ToString("n") + bc, new Font("Traditional Arabic", 9), Brushes.Black, 34, Y + 23, strC1);


                        // Each printed row takes a fixed 40 units.
                        Y += 40;

                        cl++;


                    }
                    else
                        cl++;
                }
                catch
                {
                    // A row that throws is skipped by still advancing cl.
                    cl++;
                }
            }


            // Once every row is consumed, the footer is drawn below the last row, and the cursor
            // and header flag are reset for the next print run.
            if (cl >= TrDt.Count)
            {
                Print_Inv_Dt(e, (Y));
                Y = 150;


                cl = 0;
                whichPart = 1;
                e.HasMorePages = false;
            }
        }


        /// <summary>
        /// Returns the Y just below the header. It starts from the Y that
        /// stObj.Print_Supplier_Header returns and adds each optional block only when its data is
        /// present, so a missing customer, title or reference takes no space.
        /// </summary>
        private int Print_Inv_HD(PrintPageEventArgs e)
        {
            int Y = stObj.Print_Supplier_Header(2, e);

            // The customer line needs a non-null, non-blank name; the VAT number line is added
            // only when Customer_VATNO has text.
            if( TrHD.Customer_Name != null)
            {
                if (TrHD.Customer_Name.Trim() !="")
                {
                    Y += 10;
                    string Client = "";

                    Client = TrHD.Customer_Name + " - " + TrHD.Customer_Mobile;
                    e.Graphics.DrawString(Client, new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 270, Y, strRight);

                    if (!string.IsNullOrWhiteSpace(TrHD.Customer_VATNO))
                    {
                        Y += 15;
                        Client = "الرقم الضريبي : " + TrHD.Customer_VATNO.Trim();
                        e.Graphics.DrawString(Client, new Font("Arial", 8, FontStyle.Bold), Brushes.Black, 270, Y, strRight);
                    }

                    Y += 15;
                }

            }



            // Operation 3 prints its title only when non-blank, 10 above Y. Operation 7 always
            // prints the title plus the credit account name. Other operations print neither.
            switch (TrHD.Operation_ID)
            {
                case 3:
                    if (TrHD.Transaction_Title.Trim() != "")
                    {
                        e.Graphics.DrawString(TrHD.Transaction_Title, new Font("Traditional Arabic", 11, FontStyle.Bold), Brushes.Black, 150, Y - 10, strCenter);
                        Y += 15;
                    }
                    break;
                case 7:
                    e.Graphics.DrawString(TrHD.Transaction_Title + "  الحساب:" + TrHD.Cr_Account_Name, new Font("Traditional Arabic", 9), Brushes.Black, 150, Y, strCenter);
                    Y += 15;
                    break;
                default:
                    break;
            }

            string tobject = "";
            string tobjectStr = "";




            e.Graphics.DrawString("فاتورة ضريبية مبسطة", new Font("Arial", 10, FontStyle.Bold), Brushes.Black, 145, Y, strCenter);
            Y += 20;

            // The label is Operation_Name except for operations 4 and 20, which share one fixed
            // label, and operation 2, which gets another. The book and transaction number follow
            // the label.
            if (TrHD.Operation_ID != 2 && TrHD.Operation_ID != 4  && TrHD.Operation_ID != 20)
                tobject = TrHD.Operation_Name;
            else
                if (TrHD.Operation_ID == 4 || TrHD.Operation_ID == 20)
                tobject = "إشعار ضريبي دائن";
            else
                if (TrHD.Operation_ID == 2)
                tobject = "إشعار ضريبي مدين";


            tobjectStr = string.Format("{0} رقم : {1}/{2}", tobject, TrHD.Book_ID, TrHD.Transaction_No);
            e.Graphics.DrawString(tobjectStr, new Font("Arial", 9), Brushes.Black, 270, Y, strRight);
            Y += 15;

            string RF = "";

            // ourref takes priority over yorref; the reference line appears only when one of them
            // is non-blank.
            if (TrHD.ourref  != null && TrHD.ourref.Trim() != "")
                RF = TrHD.ourref;
            else
                    if (TrHD.yorref  != null && TrHD.yorref.Trim() != "")
                RF = TrHD.yorref  ; 



            if (RF.Trim() != "") 
            {
                e.Graphics.DrawString("الرقم المرجعي : " + RF, new Font("Times New Roman", 8), Brushes.Black, 170, Y, strRight);
                Y += 15;
            }

            // The header image is drawn first so the number and date/time text land on top of it;
            // Y then moves 43 past it.
            e.Graphics.DrawImage(Properties.Resources.ValHD, 0, Y);

            e.Graphics.DrawString(TrHD.Book_ID.ToString() + "/" + TrHD.Transaction_No.ToString(), new Font("Arial", 9), Brushes.Black, 263, Y + 5 , strRight);

            e.Graphics.DrawString(TooObj.ret_Date(TrHD.Transaction_Dates, TooObj.DataSeprator) + " -  " + TrHD.Tim, new Font("Arial", 8), Brushes.Black, 18, Y + 5);

            Y += 43;
            return Y;
        }

        /// <summary>
        /// Draws the footer from the given Y downward. Each block is placed by a running Y: footer
        /// image, VAT QR, totals, invoice lines, optional link QR, user, company contact and
        /// barcode.
        /// </summary>
        void Print_Inv_Dt(PrintPageEventArgs e, int Y)
        {
            e.Graphics.DrawImage(Properties.Resources.valFooter, 0, Y);

            string dctype = "";
            if (TrHD.DISCTYPE == '%')
                dctype = TrHD.DISCTYPE.ToString();

            // getDiscAmount turns the discount into an amount according to DISCTYPE. Net is total
            // minus discount plus VATLIN, e.g. 100 − 10 + 13.5 = 103.5.
            decimal DISCAMT = InvoiceTools.getDiscAmount(TrHD.DISCTYPE, TrHD.Transaction_Total, TrHD.Transaction_Discount);

            decimal NetTotal = TrHD.Transaction_Total - DISCAMT + TrHD.VATLIN;

            Y += 5;

            #region New QR
            if (VAT.VATOBJ.ISVAT)
            {
                var _date = DateLib.returnDate(TrHD.Transaction_Dates, TrHD.Tim, AppSetting.CALENDER);

                // The QR timestamp is Transaction_Dates formatted through the ####-##-## digit
                // pattern, then T, the trimmed Tim, then Z. Net total and VAT are rounded to two
                // places away from zero, so 2.345 becomes 2.35.
                e.Graphics.DrawImage(QRTool.CreateQR(TrHD.Transaction_Dates.ToString("####-##-##").Trim() + "T" + TrHD.Tim.Trim() + "Z",
                                                                    Math.Round(NetTotal, 2, MidpointRounding.AwayFromZero),
                                                                    Math.Round(TrHD.VATLIN, 2, MidpointRounding.AwayFromZero)),
                                     160, Y,
                                     100, 100
                                     );
            }



            #endregion

            Y += 10;
            // The piece count and the four totals are stacked 18 apart, centred at x 80.
            e.Graphics.DrawString(string.Format( " عدد القطع  : {0}", Items_Qty), new Font("Times New Roman", 10, FontStyle.Bold), Brushes.Black, 80, Y, strCenter);

            Y += 18;
            e.Graphics.DrawString("الإجمالي         : " + TrHD.Transaction_Total.ToString("n"), new Font("Times New Roman", 10, FontStyle.Bold), Brushes.Black, 80, Y, strCenter);

            Y += 18;
            e.Graphics.DrawString("الخصم           : " + DISCAMT.ToString("n"), new Font("Times New Roman", 10, FontStyle.Bold), Brushes.Black, 80, Y, strCenter);

            Y += 18;
            e.Graphics.DrawString("القيمة المضافة : " + TrHD.VATLIN.ToString("n"), new Font("Times New Roman", 10, FontStyle.Bold), Brushes.Black, 80, Y, strCenter);

            Y += 18;
            e.Graphics.DrawString("الإجمالي الكلي  : " + NetTotal.ToString("n"), new Font("Times New Roman", 10, FontStyle.Bold), Brushes.Black, 80, Y, strCenter);

            Y += 15;

            // Print_Invoice_Lines draws from the current Y and returns the new Y used by the rest
            // of the footer.
            Y = Print_Invoice_Lines(e, Y );


            // A link QR from SoL is added only when SoL is set; any SoD text is drawn beside it
            // and pushes Y down 10.
            if (AppSetting.SoL.Trim() != "")
            {
                if (AppSetting.SoD.Trim() != "")
                {
                    e.Graphics.DrawString(AppSetting.SoD.Trim(), new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 95, Y + 30);
                    Y += 10;
                }

                e.Graphics.DrawImage(QRTool.CreateQRLink(AppSetting.SoL.Trim()), 15, Y, 65, 65);
                Y += 65;
            }



            // With a link QR, Y is pulled back 15, so that block adds 50 in total, or 60 when SoD
            // is present.
            if (AppSetting.SoL.Trim() != "")
                Y -= 15;

            e.Graphics.DrawString(TrHD.UserFullName, new Font("Traditional Arabic", 8, FontStyle.Bold), Brushes.Black, 260, Y, str);

            Y += 15;

            string str3 = GSingleTone.companyinfo.Compony_Address + "   تلفون:" + GSingleTone.companyinfo.Compony_Phone1;

            StringFormat strR = new StringFormat();
            strR.Alignment = StringAlignment.Far;
            e.Graphics.DrawString(str3, new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, 140, Y, strCenter);

            Y += 15;
            string prStr = "";

            // Transaction numbers shorter than four digits get 0000 prefixed, so 57 becomes
            // 000057, while 1234 stays 1234.
            if (TrHD.Transaction_No.ToString().Length < 4)
                prStr = "0000" + TrHD.Transaction_No.ToString();
            else
                prStr = TrHD.Transaction_No.ToString();

            e.Graphics.DrawImage(DrawBarcode(prStr), 75, Y + 5, 150, 20);

        }

    }
}
