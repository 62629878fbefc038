/*
 * Prints a voucher whose rows come from the inherited grid dg, on A4 or thermal paper, over as
 * many pages as the rows need. Pd_BeginPrint runs once per job to set page width and height, the
 * visible grid width and the row count. Each Pd_PrintPage call then draws the header, title,
 * number and date, the column headers and the body from CINX. Once CINX reaches
 * RealDataGridRowCount, the summary lines and signature labels are added and CINX returns to 0;
 * otherwise another page is requested.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace VALLEVEX.Printing.Vouchers
{
    public class VoucherStruct : PrintTable
    {
        private cPageDesgin PageDesign = new cPageDesgin();
        public bool SummaryBox { get; set; } = false;
        public string MOVMNT { get; set; }
		public string TRNO { get; set; }
		private float tmpW = 0;
		public int ISSDAT { get; set; }
        protected bool VoA4Ftr = false;
        protected bool VoA4FtAdd =false;
        protected bool VoA4FtPh = false;
        protected bool VoA4FtRg = false;
        protected bool VoA4FtEm = false;
        protected int VoA4FtrY;
        protected  int VoA4PHD;
        protected int VoA4TPMRG;
        private PrintDialog ptrDg = new PrintDialog();
		private PrintPreviewDialog ptrPrDg = new PrintPreviewDialog();
		public string PrinterName { get; set; }
		public List<VALLEVEX.Printing.TablePrinting.SummaryLine> SummaryLines { get; set; }
		public bool IsThermal { get; set; }
	
		public VoucherStruct()
		{
			pd.BeginPrint += Pd_BeginPrint;
			pd.PrintPage += Pd_PrintPage;
			strCenter.Alignment = StringAlignment.Center;
			strRight.Alignment = StringAlignment.Far;
		}

		protected void Pd_PrintPage(object sender, PrintPageEventArgs e)
		{
			if (CINX >= RealDataGridRowCount)
			{
				e.HasMorePages = false;

			}
			int cy = 0;
			if (!IsThermal)
			{
				// For A4, VoA4PHD 0, 1 and 3 select header variants 5, 3 and 7. A value of 2 skips
				// the header and starts at the fixed offset VoA4TPMRG, and any other value starts
				// at 0.
				switch (VoA4PHD)
				{
					case 0:
						cy = PageDesign.Print_Supplier_Header(5, e); break;
					case 1:
						cy = PageDesign.Print_Supplier_Header(3, e); break;
					case 2:
						cy = VoA4TPMRG; break;
					case 3:
						cy = PageDesign.Print_Supplier_Header(7, e); break;
				}
			}
			else cy = PageDesign.Print_Supplier_Header(1, e);
			///// عنوان الصفحة 
			e.Graphics.DrawString(MOVMNT, RepTitle1Font, Brushes.Black, PgW / 2, cy, strCenter);
			cy += (int)getLineSize(e.Graphics, RepTitle1Font, MOVMNT).Height + 5;
			e.Graphics.DrawString("(" + TRNO + ")", RepTitle1Font, Brushes.Black, PgW / 2, cy, strCenter);

			// The custom format splits the integer's digits with dashes, so 12345678 prints as
			// 1234-56-78.
			e.Graphics.DrawString("التاريخ : " + ISSDAT.ToString("####-##-##"), RepTitle2Font, Brushes.Black, LeftMargin + 15, cy);
			cy += (int)getLineSize(e.Graphics, RepTitle1Font, MOVMNT).Height + 5;

			float gScaleFactor = 0;
			if (!LANDSCAPE)
				gScaleFactor = (e.PageSettings.PaperSize.Width - (RightMargin + LeftMargin)) / tmpW;
			else gScaleFactor = (e.PageSettings.PaperSize.Height - (RightMargin + LeftMargin)) / tmpW;

			//// عناوين الأعمدة
			cy = Print_Header(e, cy);
			///// تفاصيل المستند
			cy = Print_Body(e, cy);
			cy += 15;
			// The summary and signatures go only on the page where the body has reached the last
			// row.
			if (CINX >=  RealDataGridRowCount)
			{
				int yy = cy - 5;
				int yyy = 0;
				if (SummaryLines != null)
				{
					// The box height is the sum of all summary line heights plus 5 each, measured
					// before drawing so the gray fill lies under the text; it starts 5 units above
					// the first line.
					if (SummaryBox)
					{
						foreach (VALLEVEX.Printing.TablePrinting.SummaryLine sl in SummaryLines)
						{
							SizeF SummarySize = getLineSize(e.Graphics, sl.fnt, sl.Line);
							yyy = yyy + (int)SummarySize.Height + 5;
						}
						e.Graphics.FillRectangle(Brushes.LightGray, new Rectangle(LeftMargin, yy, PgW - LeftMargin - RightMargin, yyy));
						e.Graphics.DrawRectangle(Pens.Black, new Rectangle(LeftMargin, yy, PgW - LeftMargin - RightMargin, yyy));
					}
					foreach (VALLEVEX.Printing.TablePrinting.SummaryLine sll in SummaryLines)
					{
						SizeF SSize = getLineSize(e.Graphics, sll.fnt, sll.Line);
						// A Location.X of 0 means the position comes from Alignment; any other X
						// is used as given. Every line uses strRight, so X is where the text ends:
						// for Near it is LeftMargin + 10 + the text width, which starts the text
						// at LeftMargin + 10.
						if (sll.Location.X == 0)
						{
							if (sll.Alignment == StringAlignment.Near)
								e.Graphics.DrawString(sll.Line, sll.fnt, Brushes.Black, LeftMargin + 10 + SSize.Width, cy, strRight);
							else if (sll.Alignment == StringAlignment.Far)
								e.Graphics.DrawString(sll.Line, sll.fnt, Brushes.Black, PgW - RightMargin - 10, cy, strRight);
							else if (sll.Alignment == StringAlignment.Center)
								e.Graphics.DrawString(sll.Line, sll.fnt, Brushes.Black, (PgW / 2) - (RightMargin + LeftMargin), cy, strRight);
						}
						else e.Graphics.DrawString(sll.Line, sll.fnt, Brushes.Black, sll.Location.X, cy, strRight);
						cy = cy + (int)SSize.Height + 5;
					}
				}
				cy = cy + 15;
				// Integer halves put the two labels near three quarters and one quarter of PgW:
				// for PgW 827, at 413 + 206 = 619 and 413 - 206 = 207.
				e.Graphics.DrawString("المدير المالي", new Font("", 12, FontStyle.Bold), Brushes.Black, (PgW / 2) + (PgW / 2 / 2), cy, strCenter);
				e.Graphics.DrawString("المحـــاسب", new Font("", 12, FontStyle.Bold), Brushes.Black, (PgW / 2) - (PgW / 2 / 2), cy, strCenter);

				e.HasMorePages = false;
				// Resetting CINX lets the same document run again, for example printing from the
				// preview after the preview has rendered every page.
				CINX = 0;
			}
			else
			{
				e.HasMorePages = true;

			}

			// The footer is drawn on every page at its own fixed y, independent of cy.
			Print_A4_Footer(e);
		}
		protected void Pd_BeginPrint(object sender, PrintEventArgs e)
		{
			// A landscape PaperSize keeps portrait values, so Height becomes the page width PgW
			// and Width becomes PgH.
			if (LANDSCAPE)
			{
				pd.DefaultPageSettings.Landscape = true;
				{
					PgW = pd.DefaultPageSettings.PaperSize.Height;
					PgH = pd.DefaultPageSettings.PaperSize.Width;
				}
			}
			else
			{
				PgW = pd.DefaultPageSettings.PaperSize.Width;
				PgH = pd.DefaultPageSettings.PaperSize.Height;
			}


			// dgW sums the widths of visible columns only.
			dgW = System.Linq.Enumerable.Sum(System.Linq.Enumerable.Cast<DataGridViewColumn>(dg.Columns), c => c.Visible ? c.Width : 0);
			CanvW = PgW - RightMargin - LeftMargin;
			getDataGridRowsCount(dg);
		}
		public void Print()
		{
			// The preview appears only when AppSetting.prtdlg is on and the paper is not thermal;
			// otherwise the job goes straight to the printer.
			if ((AppSetting.prtdlg) && (!IsThermal))
			{
				ptrPrDg.Document = pd;
				// Replaces the preview's first toolbar button with one that opens a printer dialog
				// first. This relies on Controls[1] of the preview dialog being its ToolStrip.
				ToolStripButton prprint = new ToolStripButton();
				prprint.Image = VALLEVEX.Properties.Resources.Print16;
				prprint.DisplayStyle = ToolStripItemDisplayStyle.Image;
				prprint.Click += new EventHandler(printPreview_PrintClick);
				((ToolStrip)ptrPrDg.Controls[1]).Items.RemoveAt(0);
				((ToolStrip)ptrPrDg.Controls[1]).Items.Insert(0, prprint);
				ptrPrDg.ShowDialog();
			}
			else
				pd.Print();
		}
		private void printPreview_PrintClick(object sender, EventArgs e)
		{
			try
			{
				ptrDg.Document = pd;
				// Prints only when the dialog returns OK. Any exception is shown in a message box
				// captioned with this object's ToString().
				if (ptrDg.ShowDialog() == DialogResult.OK)
				{
					pd.Print();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, ToString());
			}

		}
        public void Print_A4_Footer(PrintPageEventArgs e)
        {
            // VoA4Ftr gates the whole footer, and each item also needs its own flag and a
            // non-empty value.
            if (VoA4Ftr)
            {
                Font noteBodyFnt = new Font("Traditional Arabic", 10, FontStyle.Bold);

                int cy = VoA4FtrY;
                Pen nP = new Pen(Brushes.Black, 2);
                e.Graphics.DrawLine(nP, 0, cy, PgW, cy);
                cy += 20;

                // Items run right to left: each is far-aligned at X, so X is its right edge, and X
                // then moves left by the item's width plus 10.
                int X = PgW - LeftMargin;
                string movedesc = "";

                if (VoA4FtAdd && GSingleTone.companyinfo.Compony_Address != null && GSingleTone.companyinfo.Compony_Address != "")
                {
                    movedesc = " " + GSingleTone.companyinfo.Compony_Address.Trim() + " ";
                    e.Graphics.DrawString(movedesc, noteBodyFnt, Brushes.Black, X, cy, strRight);
                    SizeF sg = e.Graphics.MeasureString(movedesc, noteBodyFnt);
                    X = X - (int)sg.Width - 10;
                }
                if (VoA4FtPh && GSingleTone.companyinfo.Compony_Phone1 != null && GSingleTone.companyinfo.Compony_Phone1 != "")
                {
                    movedesc = GSingleTone.companyinfo.Compony_Phone1.Trim() + "  الإتصال ";
                    if (GSingleTone.companyinfo.Compony_Phone2 != null && GSingleTone.companyinfo.Compony_Phone2.Trim() != "")
                        movedesc = movedesc + "- " + GSingleTone.companyinfo.Compony_Phone2.Trim();
                    e.Graphics.DrawString(movedesc, noteBodyFnt, Brushes.Black, X, cy, strRight);
                    SizeF sg1 = e.Graphics.MeasureString(movedesc, noteBodyFnt);
                    X = X - (int)sg1.Width - 10;

                }
                if (VoA4FtRg && GSingleTone.companyinfo.RegisterNo != null && GSingleTone.companyinfo.RegisterNo.Trim() != "")
                {
                    movedesc = " " + GSingleTone.companyinfo.RegisterNo.Trim() + " : السجل التجاري  ";


                    e.Graphics.DrawString(movedesc, noteBodyFnt, Brushes.Black, X, cy, strRight);
                    SizeF sg1 = e.Graphics.MeasureString(movedesc, noteBodyFnt);
                    X = X - (int)sg1.Width - 10;
                }

                if (VoA4FtEm && GSingleTone.companyinfo.Email != null && GSingleTone.companyinfo.Email != "")
                {
                    movedesc = "Email : " + GSingleTone.companyinfo.Email.Trim();
                    e.Graphics.DrawString(movedesc, noteBodyFnt, Brushes.Black, X, cy, strRight);
                    SizeF sg1 = e.Graphics.MeasureString(movedesc, noteBodyFnt);
                    X = X - (int)sg1.Width - 10;
                }
                // The website uses VoA4FtEm, the same flag as the email.
                if (VoA4FtEm && GSingleTone.companyinfo.WebSite != null && GSingleTone.companyinfo.WebSite != "")
                {
                    movedesc = "WebSite : " + GSingleTone.companyinfo.WebSite.Trim();
                    e.Graphics.DrawString(movedesc, noteBodyFnt, Brushes.Black, X, cy, strRight);
                    SizeF sg1 = e.Graphics.MeasureString(movedesc, noteBodyFnt);
                    X = X - (int)sg1.Width - 10;
                }
                // A 65 × 65 QR image of AppSetting.SoL sits at the left edge, and AppSetting.SoD
                // is printed beside it only when SoL is set.
                if (AppSetting.SoL.Trim() != "")
                {
                    e.Graphics.DrawImage(QRTool.CreateQRLink(AppSetting.SoL.Trim()), 15, cy - 15, 65, 65);

                    if (AppSetting.SoD.Trim() != "")
                    {
                        e.Graphics.DrawString(AppSetting.SoD.Trim(), noteBodyFnt, Brushes.Black, 85, cy);
                    }
                }
            }
        }
    }
}
