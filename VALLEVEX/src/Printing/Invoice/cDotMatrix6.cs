/*
 * Fills one page of a dot-matrix invoice at fixed coordinates: header fields from TrHD, then up to
 * prSetting.LinesInPage rows read by column from dgTransactionDetails, then either the final
 * totals or a running subtotal. Paging state lives in prSetting.CurrentPage, prSetting.CurrentLine
 * and PTotal, which carry between page events. CurrentPage is compared with PageNo to find the
 * last page, and all three are reset there so a later print begins again at page one.
 */
namespace VALLEVEX.Printing.Invoice
{
    using System.Drawing;
    using System.Drawing.Printing;

    class cDotMatrix6 : cDotMatrixStruct
    {
        public override void Ar2(PrintPageEventArgs e)
        {
            // With more than one page, printing continues until the last-page branch below sets
            // HasMorePages to false.
            if (PageNo > 1)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;

            StringFormat strC = new StringFormat();
            strC.Alignment = StringAlignment.Center;


            StringFormat strR = new StringFormat();
            strR.Alignment = StringAlignment.Far;


            e.Graphics.DrawString(TrHD.Operation_Name + TrHD.Book_ID + "/" + TrHD.Transaction_No, new Font("Thoma", 12), System.Drawing.Brushes.Black, 400, 150, strC);
            e.Graphics.DrawString(TooObj.ret_Date(TrHD.Transaction_Dates, TooObj.DataSeprator), new Font("Thoma", 12), System.Drawing.Brushes.Black, 635, 180, strC);
            e.Graphics.DrawString(prSetting.CurrentPage.ToString(), new Font("Thoma", 12), System.Drawing.Brushes.Black, 80, 150, strC);
            e.Graphics.DrawString(" المكرم  " + TrHD.Transaction_Title, new Font("Segoe UI", 12), System.Drawing.Brushes.Black, 755, 170,strR);
            e.Graphics.DrawString(TrHD.Cr_Account_NO.ToString() + ":" + TrHD.Cr_Account_Name, new Font("Segoe UI", 12), System.Drawing.Brushes.Black, 55, 180);



            int Y = 255;
            // CurrentLine is the grid row index shared across pages, so each page resumes at the
            // row after the previous page's last row.
            for (int i = 0; i < prSetting.LinesInPage; ++i)
            {
                try
                {
                    // The first column is read by position and the others by name. Every value
                    // goes through ToString, so a null cell throws and the row falls into the
                    // catch below.
                    e.Graphics.DrawString(dgTransactionDetails[0 , prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), System.Drawing.Brushes.Black, 755, Y ,strC) ;
                    e.Graphics.DrawString(dgTransactionDetails["Item_Code", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), System.Drawing.Brushes.Black, 705, Y ,strC) ;

                    e.Graphics.DrawString(dgTransactionDetails["Description", prSetting.CurrentLine].Value.ToString(), new Font("Thoma", 12), System.Drawing.Brushes.Black, 660, Y,strR) ;
                    e.Graphics.DrawString(dgTransactionDetails["UnitName", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), System.Drawing.Brushes.Black, 285, Y ,strC) ;
                    e.Graphics.DrawString(dgTransactionDetails["Qty", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), System.Drawing.Brushes.Black, 220, Y ,strC) ;
                    e.Graphics.DrawString(dgTransactionDetails["Price", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), System.Drawing.Brushes.Black, 145, Y ,strC) ;
                    e.Graphics.DrawString(dgTransactionDetails["Total", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), System.Drawing.Brushes.Black, 65, Y ,strC);
                    Y += 25;
                    // Running sum of line totals over all pages so far. It is reset only after the
                    // last page, and decimal.TryParse reads the cell text in the current culture.
                    decimal lineTotal;
                    if (decimal.TryParse(dgTransactionDetails["Total", prSetting.CurrentLine].Value.ToString(), out lineTotal))
                        PTotal += lineTotal;
                    prSetting.CurrentLine++;
                }
                catch
                {
                    // A row that throws is dropped but still counted: CurrentLine advances, and
                    // the row still uses one of the page's LinesInPage slots.
                    prSetting.CurrentLine++;
                }

            }
            StringFormat currency = new StringFormat();
            currency.Alignment = StringAlignment.Far;

            // The last page is the one whose CurrentPage equals PageNo.
            if (prSetting.CurrentPage == PageNo)
            {
                VALLEVEX.Tools.ToWord toWord = new VALLEVEX.Tools.ToWord( TrHD.Transaction_Amount, VALLEVEX.Tools.cTools.getCurrency());

                // The gross amount is Transaction_Amount plus Transaction_Discount in the 0.##
                // format, so 150.5 prints as 150.5 and 100.00 as 100.
                e.Graphics.DrawString((TrHD.Transaction_Amount +TrHD.Transaction_Discount ).ToString("0.##"), new Font("Thoma", 12), System.Drawing.Brushes.Black, 70, 845, strC);
                e.Graphics.DrawString(TrHD.Transaction_Discount.ToString(), new Font("Thoma", 12), System.Drawing.Brushes.Black, 70, 880, strC);
                e.Graphics.DrawString(TrHD.Transaction_Amount.ToString().ToString(), new Font("Thoma", 12), System.Drawing.Brushes.Black, 70, 905, strC);
                // The amount in words comes from ToWord.ConvertToArabic, built from
                // Transaction_Amount and the currency returned by cTools.getCurrency.
                e.Graphics.DrawString(toWord.ConvertToArabic() , new Font("Thoma", 12), System.Drawing.Brushes.Black, 700, 870,currency);

                e.Graphics.DrawString(TrHD.UserFullName, new Font("Thoma", 12), System.Drawing.Brushes.Black, 150, 990, strC);
                e.HasMorePages = false;
                // Resetting the page, the line and the running total lets the next print run start
                // again from the first grid row.
                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0;
                PTotal = 0;
            }
            else
            {
                // Pages before the last print the running sum of line totals so far at the bottom,
                // then move on to the next page number.
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 12), System.Drawing.Brushes.Black, 110, 990, strC);
                prSetting.CurrentPage++;
            }

    }
}
}
