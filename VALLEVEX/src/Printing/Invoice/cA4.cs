using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Invoice
{
    class cA4 : CA4Stuct
    {
        public override void Ar2(PrintPageEventArgs e)
        {

            int y = stObj.Print_Supplier_Header(3, e);
            int pages;
            // The page count is recomputed from the row count on every call. The comparison with
            // CurrentPage near the end of the method decides which footer is drawn.
            pages = prSetting.GetNumberPages(TrDt.Count);
            // This is provisional: a multi-page job keeps it true until the last page's footer
            // block sets it to false.
            if (pages > 1)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;
            e.Graphics.DrawString(TrHD.Operation_Name, new Font("Thoma", 12), Brushes.Black, 400, 160, strCenter);
            e.Graphics.DrawString(TrHD.Book_ID + "/" + TrHD.Transaction_No, new Font("Thoma", 12), Brushes.Black, 400, 205, strCenter);
            e.Graphics.DrawString(TooObj.ret_Date(TrHD.Transaction_Dates,TooObj.DataSeprator), new Font("Thoma", 12), Brushes.Black, 680, 205, strCenter);
            string paget = " صفحة : {0}";
            // The label uses CurrentPage before the increment at the end of the method, so the
            // first page after a reset shows 1.
            paget = string.Format(paget, prSetting.CurrentPage);
            e.Graphics.DrawString(paget, new Font("Thoma", 12), Brushes.Black, 192, 205, strRight);
            // Operation_ID picks the party line. 1 and 2 show Dt_Account_Name, and 4 shows
            // Cr_Account_Name. 3 and 13 show the customer, when one is loaded, above the title. 7
            // shows the customer above the title and Cr_Account_Name, and 21 shows only the title
            // and Cr_Account_Name, on the lower line. 5, 6, 8 to 12 and any unlisted value draw
            // nothing here.
            switch (TrHD.Operation_ID)
            {
                case 1:
                    e.Graphics.DrawString(TrHD.Transaction_Title + "      المورد  :" + TrHD.Dt_Account_Name,
                        new Font("Times New Roman", 11),
                        Brushes.Black, 668, 235, strRight);
                    break;
                case 2:
                    e.Graphics.DrawString(TrHD.Transaction_Title + "      الحساب  :" + TrHD.Dt_Account_Name,
                        new Font("Times New Roman", 11),
                        Brushes.Black, 668, 235, strRight);
                    break;
                case 3:
                    if (Customer != null)
                        e.Graphics.DrawString(
                            Customer.Customer_Name + " - " + Customer.Customer_Mobile,
                            new Font("Times New Roman", 11),
                            Brushes.Black, 740, 235, strRight);

                    e.Graphics.DrawString(TrHD.Transaction_Title,
                        new Font("Times New Roman", 11),
                        Brushes.Black, 740, 250, strRight);
                    break;
                case 4:
                    e.Graphics.DrawString(TrHD.Transaction_Title + "    الحساب: " + TrHD.Cr_Account_Name,
                        new Font("Times New Roman", 11),
                        Brushes.Black, 668, 235, strRight);
                    break;
                case 7:
                    if (Customer != null)
                        e.Graphics.DrawString(
                            Customer.Customer_Name + " - " + Customer.Customer_Mobile,
                            new Font("Times New Roman", 11),
                            Brushes.Black, 740, 235, strRight);

                    e.Graphics.DrawString(TrHD.Transaction_Title + "    الحساب: " + TrHD.Cr_Account_Name,
                        new Font("Times New Roman", 11),
                        Brushes.Black, 740, 250, strRight);
                    break;
                case 8:
                    break;
                case 10:
                    break;
                case 13:
                    if (Customer != null)
                        e.Graphics.DrawString(
                            Customer.Customer_Name + " - " + Customer.Customer_Mobile,
                            new Font("Times New Roman", 11),
                            Brushes.Black, 740, 235, strRight);

                    e.Graphics.DrawString(TrHD.Transaction_Title,
                        new Font("Times New Roman", 11),
                        Brushes.Black, 740, 250, strRight);
                    break;
                case 21:
                    e.Graphics.DrawString(TrHD.Transaction_Title + "    الحساب: " + TrHD.Cr_Account_Name,
                        new Font("Times New Roman", 11),
                        Brushes.Black, 740, 250, strRight);

                    break;
                case 5:
                    break;
                case 6:
                    break;
                case 9:
                    break;
                case 11:
                    break;
                case 12:
                    break;
            }

            // The table always starts at 290, whatever height the supplier header returned. The
            // column header image takes 21 pixels and each body row 20.
            y = 290;
            Image img3 = Properties.Resources.InvHeader; ;
            e.Graphics.DrawImage(img3, 0, y);
            img3 = Properties.Resources.InvBody;
            y += 21;
            // The loop always runs LinesInPage times. Once CurrentLine passes the last row, the
            // body image is already drawn before the index fails, so short pages are padded with
            // empty ruled rows and CurrentLine stops advancing.
            for (int j = 0; j < prSetting.LinesInPage; j++)
            {
                try
                {
                    e.Graphics.DrawImage(img3, 0, y);
                    e.Graphics.DrawString(TrDt[prSetting.CurrentLine].INVLN.ToString(),
                        new Font("Segoe UI", 10),
                        Brushes.Black, 752, y + 4, strCenter);
                    e.Graphics.DrawString(TrDt[prSetting.CurrentLine].Item_Code,
                    new Font("Segoe UI", 10),
                    Brushes.Black, 678, y + 4, strCenter); e.Graphics.DrawString(TrDt[prSetting.CurrentLine].ItemDescription, new Font("Thoma", 9),
                        Brushes.Black, 608, y + 4, strRight);
                    e.Graphics.DrawString(TrDt[prSetting.CurrentLine].Item_qty.ToString(),
                     new Font("Segoe UI", 10),
                     Brushes.Black, 285, y + 4, strCenter);

                    e.Graphics.DrawString(TrDt[prSetting.CurrentLine].UnitName,
                    new Font("Segoe UI", 10),
                    Brushes.Black, 225, y + 4, strCenter);
                    e.Graphics.DrawString(TrDt[prSetting.CurrentLine].Item_Price.ToString(),
                    new Font("Segoe UI", 10),
                    Brushes.Black, 173, y + 4, strCenter);
                    e.Graphics.DrawString(TrDt[prSetting.CurrentLine].Item_Total.ToString("n"),
                    new Font("Segoe UI", 10),
                    Brushes.Black, 111, y + 4, strCenter);
                    y += 20;
                    // PTotal is reset only on the last page, so it holds the sum of Item_Total
                    // over every row printed so far, not just this page. Rows of 10 and 5 on page
                    // one followed by a row of 7 on page two leave it at 15, then 22.
                    PTotal += TrDt[prSetting.CurrentLine].Item_Total;
                    // The cursor moves only after the whole row has been drawn and added to
                    // PTotal.
                    prSetting.CurrentLine++;
                }
                catch
                {
                }
            }
            StringFormat DrawItemFormat = new StringFormat();
            DrawItemFormat.Alignment = StringAlignment.Far;
            // The last page prints the header figures Transaction_Total, Transaction_Discount and
            // Transaction_Amount, not the sum of the printed rows. For example, if GetNumberPages
            // returns 2, the first call prints PTotal and moves to page 2, and the second call
            // matches and ends the job.
            if (prSetting.CurrentPage == pages)
            {
                e.Graphics.DrawString("المجموع :" + TrHD.Transaction_Total.ToString("n"),
                    new Font("Thoma", 10),
                    Brushes.Black, 110, y + 35, strCenter);
                e.Graphics.DrawString("الخصم :" + TrHD.Transaction_Discount.ToString(), new Font("Thoma", 10),
                    Brushes.Black, 110, y + 65, strCenter);
                e.Graphics.DrawString("الصافي :" + TrHD.Transaction_Amount.ToString("n"), new Font("Thoma", 10),
                    Brushes.Black, 110, y + 100, strCenter);
                e.HasMorePages = false;
                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0;
                PTotal = 0;
            }
            else
            {
                // Earlier pages print the carried subtotal with plain formatting and advance the
                // page number for the next callback.
                e.Graphics.DrawString(PTotal.ToString(),
                    new Font("Thoma", 10),
                    Brushes.Black, 110, y + 35, strCenter);
                prSetting.CurrentPage++;
            }
        }
    }
}
