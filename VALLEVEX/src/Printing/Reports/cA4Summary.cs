/*
 * Prints a one-page A4 summary for the FDATE–TDATE range. It draws six totals taken from the first
 * row of the inherited table dt, then two columns of voucher entries split by a vertical line at
 * x=400. The right column lists dtRecept rows followed by dtPurchase rows, and the left column
 * lists dtPayment rows followed by dtPurReturn rows. HasMorePages is never set, so each PrintPage
 * call draws everything on a single page. Pd_BeginPrint applies PrinterName before printing, and
 * Print_Doc routes 'A' and any non-'E' language to Ar.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Reports
{
    class cA4Summary : cReportPrinting
    {
        public cA4Summary()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            pd.BeginPrint += Pd_BeginPrint;
            pd.PrintPage += Print_Doc;
        }
        public override void Print() => pd.Print();
        private void Pd_BeginPrint(object sender, PrintEventArgs e)
        {
            // Raised once per job before the first page, so PrinterName takes effect before
            // anything is drawn.
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
        }
        private void Print_Doc(object sender, PrintPageEventArgs e)
        {
            switch (GSingleTone.LANG)
            {
                case 'A': Ar(e); break;
                case 'E': En(e); break;
                default: Ar(e); break;
            }
        }
        private void Ar(PrintPageEventArgs e)
        {
            cPageDesgin PageDesgin = new cPageDesgin();
            PageDesgin.Print_Supplier_Header(3, e);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;

            StringFormat sLeft = new StringFormat();
            sLeft.Alignment = StringAlignment.Far;

            // Vertical offset applied to the header image, title and totals row: image at 115,
            // title at 130, totals at 210.
            int Ydif = 15;

            Image HD = Properties.Resources.TRepHD;
            e.Graphics.DrawImage(HD, 0, 100 + Ydif);
            // If FDATE and TDATE are numeric, each is printed with slashes between digit groups,
            // e.g. 12345678 as 1234/56/78.
            string title = string.Format("التقرير الإجمالي من {0:####/##/##} إلى {1:####/##/##}", FDATE, TDATE);
            e.Graphics.DrawString(title, new Font("Traditional Arabic", 14, FontStyle.Bold | FontStyle.Underline), Brushes.Black, 410, 115 + Ydif, format);


            // dt must contain at least one row, since Rows[0] is read directly. For each total, a
            // cell whose text does not parse, including an empty string from a null cell, leaves
            // the out value at 0, so that figure prints as 0 instead of failing.
            decimal Total_Sales;
            decimal.TryParse(dt.Rows[0]["Total_Sales"].ToString(), out Total_Sales);

            decimal Total_Sales_Return;
            decimal.TryParse(dt.Rows[0]["Total_Sales_Return"].ToString(), out Total_Sales_Return);

            decimal Total_Credit_Sales;
            decimal.TryParse(dt.Rows[0]["Total_Credit_Sales"].ToString(), out Total_Credit_Sales);

            decimal Total_Recept;
            decimal.TryParse(dt.Rows[0]["Total_Recept"].ToString(), out Total_Recept);

            decimal Total_Payment;
            decimal.TryParse(dt.Rows[0]["Total_Payment"].ToString(), out Total_Payment);

            decimal Total_Cash;
            decimal.TryParse(dt.Rows[0]["Total_Cash"].ToString(), out Total_Cash);


            // The "0.##" format shows at most two decimals and drops trailing zeros: 12.3456
            // prints as 12.35 and 7.00 as 7.
            e.Graphics.DrawString(Total_Sales.ToString("0.##"), new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 719, 195 + Ydif, format);
            e.Graphics.DrawString(Total_Sales_Return.ToString("0.##"), new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 618, 195 + Ydif, format);
            e.Graphics.DrawString(Total_Credit_Sales.ToString("0.##"), new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 511, 195 + Ydif, format);
            e.Graphics.DrawString(Total_Recept.ToString("0.##"), new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 390, 195 + Ydif, format);
            e.Graphics.DrawString(Total_Payment.ToString("0.##"), new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 265, 195 + Ydif, format);
            e.Graphics.DrawString(Total_Cash.ToString("0.##"), new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 138, 195 + Ydif, format);



            e.Graphics.DrawString("سندات القبض", new Font("Traditional Arabic", 14, FontStyle.Bold | FontStyle.Underline), Brushes.Black, 599, 250, format);
            // Divider between the right column (receipts, purchases) and the left column
            // (payments, purchase returns), drawn from y=275 to 900.
            e.Graphics.DrawLine(Pens.Black, 400, 275, 400, 900);
            e.Graphics.DrawString("سندات القبض", new Font("Traditional Arabic", 14, FontStyle.Bold | FontStyle.Underline), Brushes.Black, 599, 250, format);
            // Right column starts at 285. Each receipt takes four 15-unit lines: number/book with
            // amount, account, title, then a separator, i.e. 60 units per entry.
            int Y = 285;
            for (int i = 0; i < dtRecept.Rows.Count; i++)
            {
                // Voucher number and book ID share one line, joined by a slash; the amount sits on
                // the same line further left.
                e.Graphics.DrawString("رقم السند : " + dtRecept.Rows[i]["Transaction_No"].ToString() + "/" + dtRecept.Rows[i]["Book_ID"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 780, Y, sLeft);
                decimal Transaction_Amount = 0;
                decimal.TryParse(dtRecept.Rows[i]["Transaction_Amount"].ToString(), out Transaction_Amount);

                e.Graphics.DrawString("المبلغ   : " + Transaction_Amount.ToString("0.##"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 560, Y, sLeft);
                Y += 15;
                e.Graphics.DrawString("الحساب : " + dtRecept.Rows[i]["Db_Acc_Name"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 780, Y, sLeft);
                Y += 15;
                e.Graphics.DrawString(dtRecept.Rows[i]["Transaction_Title"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 620, Y, format);
                Y += 15;
                e.Graphics.DrawString("----------------------------", new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 620, Y, format);
                Y += 15;
            }

            // The purchase section continues below the receipts, so its start depends on the
            // receipt count. Example: 3 receipts end at 285+3*60=465, the heading lands at 550 and
            // the first purchase at 575.
            Y += 85;
            e.Graphics.DrawString("فواتير الشراء", new Font("Traditional Arabic", 14, FontStyle.Bold | FontStyle.Underline), Brushes.Black, 599, Y, format);
            Y += 25;
            for (int i = 0; i < dtPurchase.Rows.Count; i++)
            {
                e.Graphics.DrawString("رقم السند : " + dtPurchase.Rows[i]["Transaction_No"].ToString() + "/" + dtPurchase.Rows[i]["Book_ID"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 780, Y, sLeft);
                decimal Transaction_Amount = 0;

                decimal.TryParse(dtPurchase.Rows[i]["Transaction_Amount"].ToString(), out Transaction_Amount);
                decimal VATAmt = 0;
                // VATLIN is parsed like the amount; a missing or non-numeric value prints as 0
                // tax.
                decimal.TryParse(dtPurchase.Rows[i]["VATLIN"].ToString(), out VATAmt);

                e.Graphics.DrawString("المبلغ :" + Transaction_Amount.ToString("0.##") + " الضريبة : " + VATAmt.ToString("0.##"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 650, Y, sLeft);
                Y += 15;
                // Purchases read the account from the Db column, whereas receipts use Db_Acc_Name.
                e.Graphics.DrawString("الحساب : " + dtPurchase.Rows[i]["Db"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 780, Y, sLeft);
                Y += 15;
                e.Graphics.DrawString(dtPurchase.Rows[i]["Transaction_Title"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 620, Y, format);
                Y += 15;
                e.Graphics.DrawString("----------------------------", new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 620, Y, format);
                Y += 15;
            }



            // Left-column heading is placed at the same y=250 as the right one, so the two columns
            // start level.
            e.Graphics.DrawString("سندات الصرف", new Font("Traditional Arabic", 14, FontStyle.Bold | FontStyle.Underline), Brushes.Black, 200, 250, format);
            // Y is reset here because the left column is laid out independently of however far the
            // right column grew.
            Y = 285;
            for (int i = 0; i < dtPayment.Rows.Count; i++)
            {
                e.Graphics.DrawString("رقم السند : " + dtPayment.Rows[i]["Transaction_No"].ToString() + "/" + dtPayment.Rows[i]["Book_ID"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 380, Y, sLeft);
                decimal Transaction_Amount = 0;

                decimal.TryParse(dtPayment.Rows[i]["Transaction_Amount"].ToString(), out Transaction_Amount);
                e.Graphics.DrawString("المبلغ   : " + Transaction_Amount.ToString("0.##"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 149, Y, sLeft);
                Y += 15;
                // Payments show the credit-side account name from Cr_Acc_Name.
                e.Graphics.DrawString("الحساب : " + dtPayment.Rows[i]["Cr_Acc_Name"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 380, Y, sLeft);
                Y += 15;
                e.Graphics.DrawString(dtPayment.Rows[i]["Transaction_Title"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 250, Y, format);
                Y += 15;
                e.Graphics.DrawString("----------------------------", new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 250, Y, format);
                Y += 15;
            }
            // Purchase returns follow the payments with the same 85-unit gap and 25-unit heading
            // step. For example, 2 payments end at 405, so the heading sits at 490 and the first
            // return at 515.
            Y += 85;
            e.Graphics.DrawString("مرتجعات  الشراء", new Font("Traditional Arabic", 14, FontStyle.Bold | FontStyle.Underline), Brushes.Black, 200, Y, format);
            Y += 25;
            for (int i = 0; i < dtPurReturn.Rows.Count; i++)
            {
                e.Graphics.DrawString("رقم السند : " + dtPurReturn.Rows[i]["Transaction_No"].ToString() + "/" + dtPurReturn.Rows[i]["Book_ID"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 380, Y, sLeft);
                decimal Transaction_Amount = 0;

                decimal.TryParse(dtPurReturn.Rows[i]["Transaction_Amount"].ToString(), out Transaction_Amount);
                decimal VATAmt = 0;
                decimal.TryParse(dtPurReturn.Rows[i]["VATLIN"].ToString(), out VATAmt);

                // Amount and tax share one line; with the far-aligned format the text ends at
                // x=185.
                e.Graphics.DrawString("المبلغ :" + Transaction_Amount.ToString("0.##") + " الضريبة : " + VATAmt.ToString("0.##"), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 185, Y, sLeft);

                Y += 15;
                // Returns take the account from the Cr column, matching the credit side used for
                // payments.
                e.Graphics.DrawString("الحساب : " + dtPurReturn.Rows[i]["Cr"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 380, Y, sLeft);
                Y += 15;
                e.Graphics.DrawString(dtPurReturn.Rows[i]["Transaction_Title"].ToString(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 250, Y, format);
                Y += 15;
                e.Graphics.DrawString("----------------------------", new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 250, Y, format);
                Y += 15;
            }
        }
        private void En(PrintPageEventArgs e) { }
    }
}
