/*
 * Prints a landscape journal of the vouchers in lst as an eight-column table laid right to left,
 * over as many pages as needed. BeginPrint resets CINX to 0 and MINX to lst.Count. Each PrintPage
 * call draws the supplier header, title line and column headers, then rows from CINX onward;
 * because CINX is a field, the next page resumes where the last one stopped. A row's height comes
 * from a measuring pass (getLineHight) run before the drawing pass (DrawWrappedStringAr), and both
 * use the same space-based wrapping loop.
 */
using VALLEVEX.Printing.TablePrinting;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Windows.Forms;


namespace VALLEVEX.Printing.Notice
{
    /// <summary>
    /// Landscape VAT expense journal. Rows of lst that do not fit above the bottom margin continue
    /// on the next page, from CINX.
    /// </summary>
    internal class cVATExpsNote : cNoticePrinting
    {
        /// <summary>
        /// One table column: its width in page units, its header text and the StringFormat for the
        /// header. Columns are placed from the right margin leftwards in list order.
        /// </summary>
        public class ColSpec
        {
            public int  INX { get; set; }
            public int Width { get; set; }
            public string Header { get; set; }
            public StringFormat strAlignment { get; set; }
        }
        /// <summary>
        /// Index of the next lst row to print; it persists between PrintPage calls and is reset in
        /// pd_BeginPrint, so each job starts at row 0.
        /// </summary>
        private int CINX = 0;
        /// <summary>
        /// Row count captured at BeginPrint; the page loop stops here rather than at lst.Count.
        /// </summary>
        private int MINX = 0;


        private int RMargin = 50;
        private int LMargin = 50;
        public cVATExpsNote() : base()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            pd.BeginPrint += pd_BeginPrint;
            pd.PrintPage += Print_Doc;
        }
        public override void Print()
        {
            if (copies > 0)
                pd.PrinterSettings.Copies = copies;
            pd.Print();
        }

        private void pd_BeginPrint(object sender, PrintEventArgs e)
        {

            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
            // The table helpers test e.PageSettings.Landscape and then use PaperSize.Height as the
            // page width.
            pd.DefaultPageSettings.Landscape = true;
            MINX = lst.Count;
            CINX = 0;
        }
        private void Print_Doc(object sender, PrintPageEventArgs e)
        {
            // Every LANG value, 'E' included, draws the same Ar layout.
            switch (GSingleTone.LANG)
            {
                case 'A':
                    Ar(e);
                    break;
                case 'E':
                    Ar(e);
                    break;
                default:
                    Ar(e);
                    break;
            }
        }

        private void Ar(PrintPageEventArgs e)
        {
            int cy = stObj.Print_Supplier_Header(4, e);
            cy += 30;
            string TDate = ("التاريخ :" + DATE.ToString());
            string BNO = ("رقم المستند :" + BOOKNO.ToString() + "/" + INVNO.ToString());
            // The date, document number and title use fixed x positions (50, 970 and a centre of
            // 581) chosen for the landscape page, not derived from its size.
            e.Graphics.DrawString(TDate, new Font("", 8, FontStyle.Regular), Brushes.Black, 50, cy);
            e.Graphics.DrawString(BNO, new Font("", 8, FontStyle.Regular), Brushes.Black, 970, cy);
            e.Graphics.DrawString(TTitle, new Font("", 12, FontStyle.Bold), Brushes.Black, 581, cy, strCenter);
            cy += 20;

            List<ColSpec> cols = new List<ColSpec>();
            cols.Add(new ColSpec() { INX = 0,Width = 80, Header = "مدين", strAlignment= strCenter });
            cols.Add(new ColSpec() { INX = 1, Width = 80, Header = "دائن", strAlignment = strCenter });
            cols.Add(new ColSpec() { INX = 2, Width = 60, Header = "الرقــم", strAlignment = strCenter });
            cols.Add(new ColSpec() { INX = 3, Width = 170, Header = "الحســـاب", strAlignment = strCenter });
            cols.Add(new ColSpec() { INX = 4, Width = 250, Header = "البيــــان", strAlignment = strCenter });
            cols.Add(new ColSpec() { INX = 5, Width = 85, Header = "المرجع", strAlignment = strCenter });
            cols.Add(new ColSpec() { INX = 6, Width = 130, Header = "VATNO", strAlignment = strCenter });
            cols.Add(new ColSpec() { INX = 7, Width = 220, Header = "VATNAME", strAlignment = strCenter });

           
            cy = DrawTableHeader(e, cy, cols, 26);
            List<object> tdt;
            // first records the row this page starts at. The break test skips that row, so each
            // page prints at least one row, and an oversized row cannot produce an endless run of
            // empty pages.
            for (int first = CINX; CINX < MINX; CINX++)
            {
                // The fit test uses 26, the header row height, because a row's own height is known
                // only once it is drawn. When the row does not fit, CINX stays on it and
                // HasMorePages requests a page, where Ar redraws the headers.
                if (CINX > first && cy + 26 > e.MarginBounds.Bottom)
                {
                    e.HasMorePages = true;
                    return;
                }
                Entity.AccVoucher _item = lst[CINX];
                tdt = new List<object>();
                // Values must follow the order of cols, since DrawTableBody pairs Data[i] with
                // cols[i] by position.
                tdt.Add(_item.Credit.ToString("n"));
                tdt.Add(_item.Debit.ToString("n"));
                tdt.Add(_item.Account_Numbber);
                tdt.Add(_item.Account_Name);
                tdt.Add(_item.Transaction_Desc);
                tdt.Add(_item.REF);
                tdt.Add(_item.VATNO);
                tdt.Add(_item.VATNAME);
                cy += DrawTableBody(e, cy, cols, tdt);
            }
            // Reached only after the last row; CINX stays at MINX until the next BeginPrint resets
            // it.
            e.HasMorePages = false;
        }

        /// <summary>
        /// Draws the header band and returns the y just below it. cx starts at DevWidth - RMargin,
        /// and each column's width is subtracted before its left divider is drawn. For landscape A4
        /// (PaperSize.Height 1169), the first divider is at 1169 - 50 - 80 = 1039 and its header is
        /// centred at 1079.
        /// </summary>
        private int DrawTableHeader(PrintPageEventArgs e,int Y, List<ColSpec> cols, int Hight)
        {
            int DevWidth = 0;
            // PaperSize keeps portrait dimensions on a landscape page, so the longer side, Height,
            // is the usable width.
            if (e.PageSettings.Landscape)
                DevWidth = e.PageSettings.PaperSize.Height;
            else
                DevWidth = e.PageSettings.PaperSize.Width;

            e.Graphics.DrawRectangle(Pens.Black, new Rectangle(LMargin, Y, DevWidth - LMargin - RMargin, Hight));
            int cx = DevWidth - RMargin;
            for(int i = 0; i < cols.Count; i++)
            {
                cx = cx - cols[i].Width;
                e.Graphics.DrawLine(Pens.Black, new Point(cx, Y), new Point(cx, Y + Hight));
                e.Graphics.DrawString(cols[i].Header, new Font("", 10,FontStyle.Bold), Brushes.Black, cx + (cols[i].Width/2), Y + 5, cols[i].strAlignment);

            }
            return Y + Hight;
        }
        private int DrawTableBody(PrintPageEventArgs e, int Y, List<ColSpec> cols, int Hight)
        {
            int DevWidth = e.PageSettings.PaperSize.Width;
              e.Graphics.DrawRectangle(Pens.Black, new Rectangle(LMargin, Y, DevWidth - LMargin - RMargin, Hight));
            int cx = DevWidth - RMargin;
            for (int i = 0; i < cols.Count; i++)
            {
                cx = cx - cols[i].Width;
                e.Graphics.DrawLine(Pens.Black, new Point(cx, Y), new Point(cx, Y + Hight));
            
            }
            return Hight;
        }
        
        /// <summary>
        /// Draws one data row at Y and returns its height, which the caller adds to cy. The first
        /// pass measures every cell's wrapped height and keeps the largest as TSize. The second
        /// pass draws the row box at that height, then each cell right to left with a divider at
        /// its left edge.
        /// </summary>
        private int DrawTableBody(PrintPageEventArgs e, int Y, List<ColSpec> cols, List<object> Data)
        {
            Font f = new Font("Thoma", 9);
            int DevWidth = 0;
            if (e.PageSettings.Landscape)
                DevWidth = e.PageSettings.PaperSize.Height;
            else
                DevWidth = e.PageSettings.PaperSize.Width;

            int Wi = DevWidth - RMargin;
            float TSize = 0;
            int colNO = 0;

            // m sets the wrap width for every cell. With cols[4].Width 250, m is 220, and in both
            // helpers the break test reduces to position.X - maxWidth = m - 5, so a line may break
            // after 215 units of text.
            int m = cols[4].Width - 30;
            foreach (object _item in Data)
            {
                int W = cols[colNO].Width - RMargin;
                PointF POs = new PointF(W - 5, Y);
                float wt = 0;
                string sT = "";
                // Empty or null cells are measured with a placeholder text, so the row still gets
                // the height of one line.
                if (_item != null && _item.ToString() != "")
                    sT = _item.ToString();
                else
                    sT = "سطر للمعايرة فقط";

                wt = e.Graphics.MeasureString(sT, f).Width;
                float t = getLineHight(e.Graphics, f, sT, W - m, Brushes.Black,
                    POs, 0, 0);

                if (t > TSize)
                    TSize = t;
                colNO++;
            }
            e.Graphics.DrawRectangle(Pens.Black, new Rectangle(LMargin, Y, DevWidth - LMargin - RMargin, (int)TSize));

            for (int i = 0; i < cols.Count; i++)
            {
                float wp = 0;
                string ELM = "";
                if (Data[i] != null && Data[i].ToString().Trim() != "")
                {
                    wp = e.Graphics.MeasureString(Data[i].ToString(), f).Width;
                    ELM = Data[i].ToString();
                }
                else
                {
                    wp = e.Graphics.MeasureString("Demo Text", f).Width;
                    ELM = "";
                }
                PointF POs = new PointF(Wi - 5, Y);

                // Text up to 185 units wide is drawn as one line centred in its column. Wider text
                // goes through the wrapper, right-aligned at Wi - 5 so it ends 5 units inside the
                // column's right edge.
                if (wp <= 185)
                    e.Graphics.DrawString(ELM, f, Brushes.Black, Wi - (cols[i].Width / 2), Y + 2, strCenter);

                else
                    DrawWrappedStringAr(e.Graphics, f, ELM, Wi - m, Brushes.Black,
                        POs, 0, 0);
                // Wi moves to this column's left edge, where the divider is drawn at the full row
                // height.
                Wi = Wi - cols[i].Width;
                e.Graphics.DrawLine(Pens.Black, new Point(Wi, Y), new Point(Wi, Y + (int)TSize));

            }


            return (int)TSize;
        }


        private void DrawWrappedString(Graphics g, Font font, string str, int maxWidth, Brush brush,
            PointF position, int rightMargin, int lineSpacing)
        {

            StringFormat ls = new StringFormat();
            ls.Alignment = StringAlignment.Far;
            // Measure the string.
            SizeF str_size = g.MeasureString(str, font);

            // Start a line.
            string line = "";
            float Hight = str_size.Height;
            float nLine = position.Y;
            PointF nPo = new PointF(0, 0);
                foreach (char ch in str)
                {
                    str_size = g.MeasureString(line, font);

                    if ((str_size.Width >= maxWidth + position.X + rightMargin) && (ch == ' '))
                    {
                        nPo = new PointF(position.X, nLine);
                        g.DrawString(line.Trim(), font, brush, nPo, ls);
                        nLine += Hight + lineSpacing;
                        line = "";
                    }
                    line += ch.ToString();
                }

            nPo = new PointF(position.X, nLine);
            g.DrawString(line.Trim(), font, brush, nPo, ls);

        }
        /// <summary>
        /// Draws str right-aligned at position.X, breaking only at spaces. A line is drawn once the
        /// text gathered so far is at least position.X - maxWidth - rightMargin wide and the next
        /// character is a space; that space starts the new line and Trim removes it. Text with no
        /// later space never breaks. Returns lines × (Hight + lineSpacing) + 5.
        /// </summary>
        private float DrawWrappedStringAr(Graphics g, Font font, string str, int maxWidth, Brush brush,
      PointF position, int rightMargin, int lineSpacing)
        {

            StringFormat ls = new StringFormat();
            ls.Alignment = StringAlignment.Far;
            // Measure the string.
            SizeF str_size = g.MeasureString(str, font);

            // Start a line.
            string line = "";
            // Each line advances by the height of the whole string measured without a width limit,
            // that is, one line of this font.
            float Hight = str_size.Height;
            float nLine = position.Y;
            PointF nPo = new PointF(0, 0);
            float RetHight = 0;
                foreach (char ch in str)
                {
                    str_size = g.MeasureString(line, font);

                    if ((str_size.Width >= position.X - maxWidth - rightMargin) && (ch == ' '))
                    {
                        nPo = new PointF(position.X, nLine);
                        g.DrawString(line.Trim(), font, brush, nPo, ls);
                        nLine += Hight + lineSpacing;
                        RetHight = RetHight + Hight + lineSpacing;

                        line = "";
                    }
                    line += ch.ToString();
                }
            nPo = new PointF(position.X, nLine);
            g.DrawString(line.Trim(), font, brush, nPo, ls);
            RetHight = RetHight + Hight + lineSpacing + 5;
            return RetHight;
        }

        /// <summary>
        /// Runs the same loop as DrawWrappedStringAr without drawing and returns the same height,
        /// so a row can be sized before any cell is drawn; the two break rules must stay identical.
        /// A cell that breaks twice with lineSpacing 0 gives 3 × Hight + 5.
        /// </summary>
        private float getLineHight(Graphics g, Font font, string str, int maxWidth, Brush brush,
      PointF position, int rightMargin, int lineSpacing)
        {

            StringFormat ls = new StringFormat();
            ls.Alignment = StringAlignment.Far;
            // Measure the string.
            SizeF str_size = g.MeasureString(str, font);

            // Start a line.
            string line = "";
            float Hight = str_size.Height;
            float nLine = position.Y;
            PointF nPo = new PointF(0, 0);
            float RetHight = 0;
                foreach (char ch in str)
                {
                    str_size = g.MeasureString(line, font);

                    if ((str_size.Width >= position.X - maxWidth - rightMargin) && (ch == ' '))
                    {
                        nPo = new PointF(position.X, nLine);
                        nLine += Hight + lineSpacing;
                        RetHight = RetHight + Hight + lineSpacing;

                        line = "";
                    }
                    line += ch.ToString();
                }
            nPo = new PointF(position.X, nLine);
            RetHight = RetHight + Hight + lineSpacing + 5;

            return RetHight;
        }



    }

}
