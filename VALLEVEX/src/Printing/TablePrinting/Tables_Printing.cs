namespace VALLEVEX.Printing.TablePrinting
{
    using System;
    using System.Collections.Generic;
    using System.Drawing.Printing;
    using System.Drawing;

    /// <summary>
    /// Base for drawing bordered tables on a print page: a header row of column captions and body
    /// rows whose height grows when a cell's text is wider than its column.
    /// </summary>
    public class PrintTable
    {
        #region "ColomnsSettings"
        int PgW=0,dgW=0,CanvW=0;
       
        protected Font RepTitle1Font,RepTitle2Font,HederFont,BodyFont;
        Font HF= new Font("",10, FontStyle.Bold);
        StringFormat strCenter = new StringFormat();
        protected int  Raping_Column_INX =2;
        protected int  RMargin = 80;
        protected int LMargin = 80;
        List<ColSpec> TSpec;
        public bool LANDSCAPE { get; set; } 
        /// <summary>
        /// Columns are centred across the page width (the paper height in landscape), so the first
        /// left edge is (width - dgW) / 2; e.g. paper 826 wide and columns totalling 600 start at
        /// 113. The return value adds the caller's Hight to Y, not the measured caption height.
        /// </summary>
        protected  int DrawTableHeader(PrintPageEventArgs e, int Y, List<ColSpec> cols, int  Hight)
        {
            // Must run first, because it refreshes dgW, which the start offset below is computed
            // from.
            Set_PageSetting(e, cols);
            int TotHight = 0;
            if (LANDSCAPE == false)  TotHight = e.PageSettings.PaperSize.Width;
            else TotHight = e.PageSettings.PaperSize.Height;
            int  nHighr= 0;

            int nCurrWidth = (TotHight - dgW) / 2;
            foreach (ColSpec s in cols)
            {
                nHighr = (int)e.Graphics.MeasureString(s.Header, HF).Height;
                e.Graphics.DrawRectangle(Pens.Black,
                    new  Rectangle(nCurrWidth, Y, s.Width, nHighr + 5));
                e.Graphics.DrawString(s.Header, HF, System.Drawing.Brushes.Black,
                     nCurrWidth + s.Width / 2, Y, s.strAlignment);
                nCurrWidth += s.Width;
            }
            return Y + Hight;
        }
        /// <summary>
        /// Draws one row. Data is indexed by each column's INX, so it needs an entry for every INX
        /// in sp. If a cell is wider than its column, the row height is line height ×
        /// ceil(textWidth / colWidth), and the tallest overflowing column decides. E.g. text 250 wide
        /// in a 100 column with 14-high lines gives 3 lines, 42. The returned height includes 5 of
        /// padding.
        /// </summary>
        protected  int DrawBody(PrintPageEventArgs e, List<ColSpec> sp, int Y, List<Object> Data, Font fnt)
        {
            int Hight = 0;
            // This local hides the field of the same name; -1 means no cell overflows.
            int Raping_Column_INX = -1;
            foreach (ColSpec col in sp)
            {
                string s = Data[col.INX].ToString();
                SizeF size = e.Graphics.MeasureString(s, fnt);
                if (size.Width > col.Width)
                {
                    Raping_Column_INX = col.INX;
                    int RokeNo = (int)Math.Ceiling((double)((size.Width / col.Width)));
                    Hight = Math.Max(Hight, (int)size.Height * RokeNo);
                }
            }
            // When no cell overflows, the row is one line high, measured from the first cell.
            if (Hight == 0)
                Hight = (int)e.Graphics.MeasureString(Data[0].ToString(), fnt).Height;

            Rectangle rect;
            foreach (ColSpec col in sp)
            {
                string s = Data[col.INX].ToString();
                rect = new Rectangle(col.X, Y, col.Width, Hight + 5);
                e.Graphics.DrawRectangle(Pens.Black, rect);

                int nCurrWidth = col.X;
                StringFormat strF = new StringFormat();
                // Only the overflowing column is right-aligned in its rectangle; all other cells
                // are centred.
                if (Raping_Column_INX == -1)
                {
                    strF.Alignment = StringAlignment.Center;
                    nCurrWidth = col.X + col.Width / 2;
                }
                else
                {
                    if (col.INX == Raping_Column_INX)
                    {
                        strF.Alignment = StringAlignment.Far;
                        nCurrWidth = col.X + col.Width;
                    }
                    else
                    {
                        strF.Alignment = StringAlignment.Center;
                        nCurrWidth = col.X + col.Width / 2;
                    }
                }
                e.Graphics.DrawString(s, fnt, System.Drawing.Brushes.Black, rect, strF);
            }
            return Hight + 5;
        }
        /// <summary>
        /// Recomputes the total table width from the column widths and reads the page width from
        /// the paper size; CanvW is the page width less both margins.
        /// </summary>
        private void Set_PageSetting(PrintPageEventArgs e, List<ColSpec> cols)
        {
            dgW = 0;
            foreach (ColSpec col in cols)
            {
                dgW += col.Width;
            }

            PgW = e  .PageSettings.PaperSize.Width;
            CanvW = PgW - RMargin - LMargin;
        } 
        public SizeF getLineSize(Graphics g, Font font, string str){  return g.MeasureString(str, font);}
        #endregion
    }



    public class SummaryLine 
    { 
        public Font fnt {get;set;}
        public string Line 	    	   {get;set;  }
        public Point  Location { get; set; }
        public StringAlignment Alignment { get; set; }
    }


    public class TableSpec
    {
       public  int X { get; set; }
        public int Width { get; set; }
        public int INX { get; set; }
    }



}
