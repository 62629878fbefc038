/*
 * Prints one receipt or payment notice on a 320-wide thermal roll through the inherited
 * PrintDocument pd. The constructor sets the paper size and hooks pd's BeginPrint and PrintPage
 * events, so Print only sets copies and starts the job. BeginPrint then copies the paper width
 * into PgW and applies PrinterName before the page renders. Print_Doc picks a layout from
 * GSingleTone.LANG, and Ar draws the notice top to bottom, passing the running y position cy from
 * block to block and choosing texts by MOVMNT.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using VALLEVEX.Tools;


namespace VALLEVEX.Printing.Notice
{
    public class C320Notice : cNoticePrinting
    {


        public C320Notice() : base()
		{
			// PaperSize is in hundredths of an inch, so this is 3.2 in wide and 100 in tall; the
			// tall page holds the whole notice, and Ar never sets HasMorePages.
			pd.DefaultPageSettings.PaperSize = new PaperSize("Thermal", 320, 10000);
			strCenter.Alignment = StringAlignment.Center;
			strRight.Alignment = StringAlignment.Far;
			pd.BeginPrint += pd_BeginPrint;
			pd.PrintPage += Print_Doc;
		}
		public override void Print()
		{
            CurrancyTools.setCurrSymbole();
            // A copies value of 0 or less keeps the count the printer settings already hold.
            if (copies > 0)
                pd.PrinterSettings.Copies = copies;
			pd.Print();
		}

		private void pd_BeginPrint(object sender, PrintEventArgs e)
		{
			PgW = pd.DefaultPageSettings.PaperSize.Width;
			pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;

		}

		private void Print_Doc(object sender, PrintPageEventArgs e)
		{
			switch (GSingleTone.LANG)
			{
				case 'A':
					Ar(e);
					break;
				case 'E':
					En(e);
					break;
				default:
					Ar(e);
					break;
			}

		}
		private void Ar(PrintPageEventArgs e)
		{
			stObj.M_DrawBorder = false;
			int cy = 0;
			// TIHS 1 and 2 select header variants 1 and 6; any other value prints no header and
			// starts at y 0.
			if (AppSetting.TIHS == 1)
				cy = stObj.Print_Supplier_Header(1, e);
			else if(AppSetting.TIHS == 2)
				cy = stObj.Print_Supplier_Header(6, e);

			Image img = null;
			if (MOVMNT == 5)
				img = Properties.Resources.ReceptTitle;
			else
				img = Properties.Resources.PaymentTitle;

			// Centres the title image shifted left by 50: with PgW 320 and margins summing to 20,
			// Cx = 300 / 2 - 50 = 100.
			int Cx = (PgW - (LeftMargin + RightMargin)) / 2 - 50;
			e.Graphics.DrawImage(img, Cx, cy);
			StringFormat tsF = new StringFormat();
			tsF.Alignment = StringAlignment.Center;

			StringFormat rsF = new StringFormat();
			rsF.Alignment = StringAlignment.Far;


			cy += img.Height / 2;

			int x2 = PgW - RightMargin - 10;
			int x1 = LeftMargin + 20;
			// rsF is far-aligned, so the number text ends at x2 on the right while the date starts
			// at x1 on the left.
			e.Graphics.DrawString("رقم السند     : " + BOOKNO.ToString() + "/" + INVNO.ToString(), new Font("Thoma", 11), Brushes.Black, x2, cy, rsF);
			e.Graphics.DrawString("التاريخ : " + TooObj.ret_Date(DATE, TooObj.DataSeprator), new Font("Thoma", 11), Brushes.Black, x1, cy);
			cy = cy + 20;
			if (MOVMNT == 5)
                if (PaymentMethod != "")
                    e.Graphics.DrawString("طريقة الدفع :   " + PaymentMethod.Trim(), NoteBodyFont, Brushes.Black, LeftMargin + 25, cy);
            cy = cy + 25;
			

			string prs1 = "";
			string prs2 = "";
			string prs3 = "";
			ToWord tw = new ToWord(decimal.Parse(Amount.ToString()), cTools.getCurrency());
			if (MOVMNT == 5)
			{
				// When a customer with a name is set, its name (plus mobile if present) replaces
				// DbAccName; otherwise the DbAccName already held is used.
				if (Customer != null && Customer.Customer_Name != null && Customer.Customer_Name != "")
                {
					if (Customer.Customer_Mobile != null && Customer.Customer_Mobile.ToString() != "")
						DbAccName = " " + Customer.Customer_Name + " - " + Customer.Customer_Mobile + " ";
					else DbAccName = Customer.Customer_Name;
                }
				prs1 = " استلمنا من  " + DbAccName;
			}

			// MOVMNT 6 names the credit account instead; for any MOVMNT other than 5 or 6, prs1
			// stays empty and an empty line is drawn.
			if (MOVMNT == 6)
				prs1 = " دفعنا إلى  " + CrAccName;


			cy = cy + 25;
			e.Graphics.DrawString(prs1, NoteBodyFont, Brushes.Black, x2 + 10, cy, rsF);
			cy = cy + 10;
			cy = cy + 25;

			prs3 = "المبلغ : " + InvoiceTools.DisplyNetTotal( Amount) + " " + Currency.printCurrency() + " ";
			e.Graphics.DrawString(prs3, NoteBodyFont, Brushes.Black, x2 + 10, cy, rsF);
			cy = cy + 25;
			SizeF sz1 = e.Graphics.MeasureString(prs1, NoteBodyFont);
			cy += (int)sz1.Height + 10;
			prs3 = " " + DescriptionStart + " " + Note;

			if (prs3 != "")
			{
				int rW = PgW - RightMargin - 20;
				SizeF sz2 = e.Graphics.MeasureString(prs3, NoteBodyFont);
				// Row count of the box = ceil(text width / (rW - 30)), the box width. For example,
				// 500 px of text with rW 290 gives 2 rows, each as tall as the first line's height.
				int register = 1;
				if (sz2.Width > rW - 30)
					register = (int)Math.Ceiling((double)(sz2.Width / (rW - 30)));


				RectangleF nrct = new RectangleF(LeftMargin + 20, cy, rW - 30, register * sz1.Height);
				e.Graphics.FillRectangle(Brushes.LightGray, nrct.X, nrct.Y, nrct.Width, nrct.Height);
				e.Graphics.DrawRectangle(new Pen(Brushes.Black, 1), nrct.X, nrct.Y, nrct.Width, nrct.Height);
				e.Graphics.DrawString(prs3, NoteBodyFont, Brushes.Black, nrct, strRight);
				cy = cy + (int)nrct.Height + 25;
			}

			if (MOVMNT == 5)
			{
				// With AppSetting.zerbal set, the balance line prints even when the balance is
				// zero.
				if (Account_Balance != 0 || AppSetting.zerbal)
				{
					string AccSate = "";
					// The description is taken while the balance still has its sign; the field is
					// then replaced by its absolute value, so only AccSate carries the direction.
					AccSate = Tools.Accounting.getBalanceDesc(AccountState, Account_Balance);

					if (Account_Balance < 0)
						Account_Balance = Account_Balance * -1;

					string tStr = "الرصيد الحالي  :";
					if (AppSetting.CusA4St2)
                    {
						
						tStr = "الرصيد المتبقي : ";
					}
					e.Graphics.DrawString(tStr + " " + InvoiceTools.DisplyNetTotal(Account_Balance) + " " + AccSate, NoteBodyFont, Brushes.Black, x1 + 35, cy);
				}
			}
			cy = cy + 60;
			e.Graphics.DrawString("المستلم", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, PgW / 2, cy, tsF);
			if (MOVMNT == 5)
				e.Graphics.DrawString(UserFullName, new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, PgW / 2, cy + 20, tsF);
			cy += 60;
			e.Graphics.DrawString("تاريخ الطباعة : " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), new Font("Traditional Arabic", 10, FontStyle.Bold), Brushes.Black, e.PageSettings.PaperSize.Width / 2, cy - 15, tsF);
			// The frame runs from the top margin down to the final cy, so its height grows with
			// everything drawn above.
			e.Graphics.DrawRectangle(Pens.Black, new Rectangle(LeftMargin, topMargin, PgW - RightMargin, cy));
		}

		private void En(PrintPageEventArgs e)
		{
		}
	}
}
