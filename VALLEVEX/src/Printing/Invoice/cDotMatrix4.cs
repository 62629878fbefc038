/*
 * Draws one page of a transaction printout at fixed positions, from the transaction header TrHD
 * and the rows of the dgTransactionDetails grid. The page position (prSetting.CurrentPage,
 * prSetting.CurrentLine) and the running subtotal PTotal are kept between calls, so each call
 * picks up where the previous page stopped. Each call prints up to LinesInPage rows. The page
 * whose number equals PageNo gets the gross, discount and net figures and resets all three values
 * for the next job. Earlier pages get the running subtotal instead.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using VALLEVEX.Tools;
namespace VALLEVEX.Printing.Invoice
{
    class cDotMatrix4 : cDotMatrixStruct
    {
        public override void Ar2(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // More pages are assumed whenever the job has more than one page; only the final-page
            // branch below turns this off.
            if (PageNo > 1) e.HasMorePages = true; else e.HasMorePages = false;

            StringFormat strCenter = new System.Drawing.StringFormat();
            strCenter.Alignment = System.Drawing.StringAlignment.Center;
            StringFormat strRight = new System.Drawing.StringFormat();
            strRight.Alignment = System.Drawing.StringAlignment.Far;
            // In this layout x is added to vertical positions and y to horizontal ones; for
            // example the header title lands at horizontal 433, vertical 151 (200 - 49).
            int x = -49, y = -20;
            //Header
            e.Graphics.DrawString(TrHD.Operation_Name + TrHD.Book_ID.ToString()+ "/" + TrHD.Transaction_No.ToString(), new Font("Thoma", 12), Brushes.Black, 433, 200 + x, strCenter);
           
            e.Graphics.DrawString(TooObj.ret_Date(TrHD.Transaction_Dates, TooObj.DataSeprator), new Font("Thoma", 12), Brushes.Black, (float)685 + y, 165, strRight);
            e.Graphics.DrawString(prSetting.CurrentPage.ToString(), new Font("Thoma", 12), Brushes.Black, 80, 150 + x, strCenter);
            e.Graphics.DrawString(TrHD.Transaction_Title, new Font("Segoe UI", 12), Brushes.Black, 649, 208 + x, strRight);
            e.Graphics.DrawString(TrHD.Cr_Account_NO.ToString() +":"+ TrHD.Cr_Account_Name, new Font("Segoe UI", 12), Brushes.Black, 78, 100 + x);

            int ycounter = 247;
            
            // Rows are read from CurrentLine onward with no bounds check. An index past the grid's
            // end throws into the catch, which still advances CurrentLine, so every iteration uses
            // up exactly one row.
            for (int i=0;i<prSetting.LinesInPage;i++ )
            {
                try
                {
                    
                    // Column 0 lands at horizontal 759 (779 - 20), and the other columns step left
                    // from there.
                    e.Graphics.DrawString(dgTransactionDetails[0, prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), Brushes.Black, (float)779 + y, ycounter, strCenter);
                    e.Graphics.DrawString(dgTransactionDetails["Item_Code", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), Brushes.Black, (float)728 + y, ycounter, strCenter);
                    e.Graphics.DrawString(dgTransactionDetails["Description", prSetting.CurrentLine].Value.ToString(), new Font("Thoma", 12), Brushes.Black, (float)685 + y, ycounter, strRight);

                    e.Graphics.DrawString(dgTransactionDetails["UnitName", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), Brushes.Black, (float)314 + y, ycounter, strCenter);
                    
                    e.Graphics.DrawString(dgTransactionDetails["Qty", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), Brushes.Black, (float)236 + y, ycounter, strCenter);
                    e.Graphics.DrawString(dgTransactionDetails["Price", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), Brushes.Black, 161 + y, ycounter, strCenter);
                    e.Graphics.DrawString(dgTransactionDetails["Total", prSetting.CurrentLine].Value.ToString(), new Font("Segoe UI", 12), Brushes.Black, (float)78 + y, ycounter, strCenter);
                    // Rows are spaced 25 units apart, and the first row sits at vertical 247.
                    ycounter += 25;
                    // Total is drawn before it is parsed. A blank or non-numeric Total adds
                    // nothing to PTotal, and the row still advances CurrentLine.
                    decimal rowTotal;
                    if (decimal.TryParse(dgTransactionDetails["Total", prSetting.CurrentLine].Value.ToString(), out rowTotal))
                        PTotal = PTotal + rowTotal;
                    prSetting.CurrentLine++;
                }
                catch 
                { prSetting.CurrentLine++; }
            }
            StringFormat strRightVAT = new StringFormat();
            strRightVAT.Alignment = StringAlignment.Far;
     
            // Only the page numbered PageNo prints the totals block.
            if (prSetting.CurrentPage == PageNo)
            {
                ToWord ToW = new ToWord(TrHD.Transaction_Amount, cTools.getCurrency());
                // Gross is rebuilt as Amount plus Discount, so 90 + 10 prints 100. It is stacked
                // above the discount and the net amount at vertical 845, 876 and 915.
                e.Graphics.DrawString((TrHD.Transaction_Amount + TrHD.Transaction_Discount).ToString(), new Font("Thoma", 12), Brushes.Black, 78 + y, 894 + x, strCenter);
                e.Graphics.DrawString(TrHD.Transaction_Discount.ToString(), new Font("Thoma", 12), Brushes.Black, (float)78 + y, (float)925 + x, strCenter);
                
                e.Graphics.DrawString(TrHD.Transaction_Amount.ToString(), new Font("Thoma", 12), Brushes.Black,  78 + y, (float)964 + x, strCenter);
                e.HasMorePages = false;
                // Resetting here lets the same object print the document again from page 1, row 0,
                // with an empty subtotal.
                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0;
                PTotal = 0;
            }
            else
            {
                // On earlier pages PTotal holds the sum of all rows printed so far, not just this
                // page's rows. It is drawn at a fixed point that ignores the x and y offsets.
                e.Graphics.DrawString(PTotal.ToString(), new Font("Thoma", 12), Brushes.Black, 110, 990, strCenter);
                prSetting.CurrentPage++;
            }
        }
    }
}
