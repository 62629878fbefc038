/*
 * Prints one receipt or payment notice on an A4 page. The constructor wires pd's BeginPrint and
 * PrintPage handlers, Print sets the copy count and starts the job, and BeginPrint fixes the
 * printer and paper. Ar then draws each line at a running y position and frames everything.
 */
using System.Drawing;
using System.Drawing.Printing;
using VALLEVEX.Tools;

namespace VALLEVEX.Printing.Notice
{
    /// <summary>
    /// A4 receipt (MOVMNT 5) or payment (6) notice on the top half of the page: header, title,
    /// number and date, the party, the amount in figures and in words, the note and signatures.
    /// </summary>
    public class HA4RePyNotice : cNoticePrinting
    {
        public HA4RePyNotice() : base()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            pd.BeginPrint += pd_BeginPrint;
            pd.PrintPage += Ar;
        }
        public override void Print()
        {
            CurrancyTools.setCurrSymbole();
            // A count of zero leaves the printer's own copy setting in place.
            if (copies > 0)
                pd.PrinterSettings.Copies = copies;
            pd.Print();
        }

        private void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
            // 826 by 1169 hundredths of an inch is A4. PgW repeats the width so that the title
            // centres at 413.
            pd.DefaultPageSettings.PaperSize = new PaperSize("A4", 826, 1169);
            PgW = 826;
        }

        private void Ar(object sender, PrintPageEventArgs e)
        {
            Font f = new Font("Traditional Arabic", 14, FontStyle.Bold);
            // Text lines are right-aligned at x2 (766) for the right-to-left layout, and the date
            // is left-aligned at x1 (60). The value Print_Supplier_Header returns, plus 10,
            // becomes the frame's top.
            int x1 = 60, x2 = PgW - 60, top = stObj.Print_Supplier_Header(3, e) + 10, cy = top + 10;
            e.Graphics.DrawString(MOVMNT == 5 ? "سند قبض" : "سند صرف", new Font("Traditional Arabic", 20, FontStyle.Bold), Brushes.Black, PgW / 2, cy, strCenter);
            cy += 45;
            e.Graphics.DrawString("رقم السند : " + BOOKNO + "/" + INVNO, f, Brushes.Black, x2, cy, strRight);
            e.Graphics.DrawString("التاريخ : " + TooObj.ret_Date(DATE, TooObj.DataSeprator), f, Brushes.Black, x1, cy);
            cy += 40;
            // A customer with a name takes precedence over the debit account name, and only the
            // receipt text uses it.
            string party = Customer != null && !string.IsNullOrEmpty(Customer.Customer_Name) ? Customer.Customer_Name : DbAccName;
            e.Graphics.DrawString(MOVMNT == 5 ? " استلمنا من  " + party : " دفعنا إلى  " + CrAccName, f, Brushes.Black, x2, cy, strRight);
            cy += 35;
            e.Graphics.DrawString("المبلغ : " + InvoiceTools.DisplyNetTotal(Amount) + " " + Currency.printCurrency(), f, Brushes.Black, x2, cy, strRight);
            cy += 35;
            e.Graphics.DrawString(new ToWord(Amount, cTools.getCurrency()).ConvertToArabic(), f, Brushes.Black, x2, cy, strRight);
            cy += 35;
            // PaymentMethod defaults to "", so this line and its 35-unit step are skipped unless
            // it is set.
            if (PaymentMethod != "")
            {
                e.Graphics.DrawString("طريقة الدفع : " + PaymentMethod.Trim(), f, Brushes.Black, x2, cy, strRight);
                cy += 35;
            }
            // The note wraps inside a box 60 high, and the cursor then moves down 90, leaving room
            // below it.
            e.Graphics.DrawString(" " + DescriptionStart + " " + Note, f, Brushes.Black, new RectangleF(x1, cy, x2 - x1, 60), strRight);
            cy += 90;
            e.Graphics.DrawString("المستلم", f, Brushes.Black, x2 - 100, cy, strCenter);
            e.Graphics.DrawString("المحاسب", f, Brushes.Black, x1 + 100, cy, strCenter);
            e.Graphics.DrawString(UserFullName, f, Brushes.Black, x1 + 100, cy + 30, strCenter);
            // With top at 200 and no payment method, cy runs 210, 255, 295, 330, 365, 400, 490.
            // The frame therefore spans y 200 to 560 and x 40 to 786.
            e.Graphics.DrawRectangle(Pens.Black, x1 - 20, top, x2 - x1 + 40, cy + 70 - top);
        }
    }
}
