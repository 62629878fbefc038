/*
 * Prints the visible columns of a DataGridView as a bordered table, page by page.
 * getDataGridRowsCount must run first to set RealDataGridRowCount. Print_Header then lays out
 * column positions into TSpec and draws the header, and Print_Body draws rows from CINX using that
 * layout. CINX carries over between calls, so each page continues where the previous one stopped.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
namespace VALLEVEX
{
    using Printing.TablePrinting;
    public class PrintTable
    {

        protected PrintDocument pd = new PrintDocument();
        public DataGridView dg;
        public bool LANDSCAPE { get; set; } = false;
        public bool HORIZON { get; set; } = false;
        public int ROWSPERPAGE { get; set; } = 25;



        protected StringFormat strCenter = new StringFormat();
        protected StringFormat strRight = new StringFormat();
        protected StringFormat strRightAr = new StringFormat();

        protected int RightMargin = 80;
        protected int LeftMargin = 80;

        protected int CINX = 0; // Current row index
        protected int PgW = 0; //Page Width
        protected int PgH = 0; //Page hieght
        protected int dgW = 0; //DataGrid Width
        protected int CanvW = 0;
        public int Raping_Column_INX { get; set; }
        /// <summary>
        /// Column layout rebuilt by each Print_Header call, holding the x position, scaled width
        /// and grid column index of each visible column.
        /// </summary>
        private List<TableSpec> TSpec;


        protected Font RepTitle1Font, RepTitle2Font, HederFont, BodyFont;

        protected int RealDataGridRowCount = 0;




        protected int Print_Header(PrintPageEventArgs e, int _y)
        {

            int _x = 0;
            decimal WidthPerc = 1;

            // check tfit in 
            int remind = PgW - (RightMargin + LeftMargin) - dgW;
            // There are three cases by spare width: 100 or more scales the columns up to fill the
            // margins, 1 to 99 keeps the widths and centres the table, and 0 or less shrinks it.
            // For a page 850 wide with margins of 80 the printable width is 690: a grid 500 wide
            // scales by 1.38, one 650 wide is centred at x 100, and one 900 wide shrinks by
            // 690/900, about 0.767.
            if (remind >= 100)
            {
                WidthPerc = (PgW - (RightMargin + LeftMargin)) / ((decimal)dgW);
                _x = RightMargin;
            }
            else
                if (remind > 0)
            {
                WidthPerc = 1;
                _x = (PgW - dgW) / 2;

            }
            else
            {
                _x = RightMargin;
                WidthPerc = 1 - (dgW - ((decimal)(PgW - (RightMargin + LeftMargin)))) / dgW;
                // A factor of 0 only arises when the printable width is 0; it is then reset to 1
                // so the columns keep their grid widths.
                if (WidthPerc == 0)
                    WidthPerc = 1;

            };
            int strHeight = 0;
            TSpec = new List<TableSpec>();
            // Columns are walked from last to first while x grows, so the grid's first column ends
            // up rightmost, matching right-to-left reading.
            for (int i = dg.Columns.Count - 1; i >= 0; i--)
            {
                if (dg.Columns[i].Visible)
                {
                    decimal _Width = decimal.Round(dg.Columns[i].Width * WidthPerc, 0, MidpointRounding.AwayFromZero);
                    TSpec.Add(new TableSpec() { X = _x, Width = (int)_Width, INX = dg.Columns[i].Index });
                    strHeight = (int)e.Graphics.MeasureString(dg.Columns[i].HeaderText, HederFont).Height;
                    e.Graphics.FillRectangle(Brushes.LightGray, new Rectangle(_x, _y, (int)_Width, strHeight + 5));
                    e.Graphics.DrawRectangle(Pens.Black, new Rectangle(_x, _y, (int)_Width, strHeight + 5));
                    e.Graphics.DrawString(dg.Columns[i].HeaderText, HederFont, Brushes.Black, _x + (int)_Width / 2, _y, strCenter);
                    _x += (int)_Width;
                }

            }
            // The header row advances by the height measured for the last drawn column, plus 5;
            // with no visible columns it advances by 5 only.
            _y += strHeight + 5;
            return _y;

        }


        protected int Print_Body(PrintPageEventArgs e, int _y)
        {
            // Empty rows are skipped but still use up one of the ROWSPERPAGE slots and advance
            // CINX.
            for (int i = 0; i < ROWSPERPAGE && CINX < RealDataGridRowCount; i++)
            {
                if (!isEmptyFild(dg.Rows[CINX]))


                    _y += DrawRow(e, TSpec, _y, dg.Rows[CINX], BodyFont);
                CINX += 1;
                if (CINX >= RealDataGridRowCount)
                {

                    break;

                }
                // The bottom check runs after a row is drawn, so the last row on a page can run
                // past the bottom margin.
                if (_y >= (PgH - e.PageSettings.Margins.Bottom))
                {

                    break;

                }


            }
            return _y;
        }
        /// <summary>
        /// The tallest overflowing cell sets the row height, and the last column whose text is wider
        /// than its cell is right-aligned. For example, text 250 wide in a cell 100 wide needs
        /// ceil(2.5) = 3 lines.
        /// </summary>
        private int DrawRow(PrintPageEventArgs e, List<TableSpec> sp, int Y, DataGridViewRow row, Font fnt)
        {
            // Among overflowing cells, INXCOL ends up as the last one in TSpec order, which is the
            // lowest grid column index because TSpec runs right to left.
            int hg = 0;
            int INXCOL = -1;

            // Calculate Max Height Need for Row
            foreach (TableSpec s in sp)
            {
                string strValue = row.Cells[s.INX].FormattedValue.ToString();
                SizeF mySize = e.Graphics.MeasureString(strValue, fnt);
                if (mySize.Width > s.Width)
                {
                    // If One Cell Value More And Width than Row Width 
                    // Increase Row Hight
                    INXCOL = s.INX;

                    int strLines = (int)Math.Ceiling((double)(mySize.Width / s.Width));
                    hg = Math.Max(hg, (int)mySize.Height * strLines);

                }
            }
            // With no overflow, the height is measured from the row's last cell, even if that cell
            // is hidden, and from a fixed sample string if that text measures 0.
            if (hg == 0)
                hg = (int)e.Graphics.MeasureString(row.Cells[row.Cells.Count - 1].FormattedValue.ToString(), fnt).Height;
            if (hg == 0)
                hg = (int)e.Graphics.MeasureString("تحديد الإرتفاع", fnt).Height;
            foreach (TableSpec s in sp)
            {
                string strValue = row.Cells[s.INX].FormattedValue.ToString().Trim();

                Rectangle rectInv = new Rectangle(s.X, Y, s.Width, hg + 5);
                e.Graphics.DrawRectangle(Pens.Black, rectInv);
                int _x = s.X;
                StringFormat sf = new StringFormat();
                if (INXCOL == -1)
                {
                    sf.Alignment = StringAlignment.Center;
                    _x = s.X + s.Width / 2;
                }
                else
                {
                    if (s.INX == INXCOL)
                    {
                        sf.Alignment = StringAlignment.Far;
                        _x = s.X + s.Width;
                    }
                    else
                    {
                        sf.Alignment = StringAlignment.Center;
                        _x = s.X + s.Width / 2;
                    }
                }

                rectInv.Y += 5;
                e.Graphics.DrawString(strValue, fnt, Brushes.Black, rectInv, sf);

            }
            return hg + 5;
        }

        protected SizeF getLineSize(Graphics g, Font font, string str)
        {
            return g.MeasureString(str, font);
        }

        protected bool isEmptyFild(DataGridViewRow dgVr)
        {
            bool retVal = true;
            for (int i = 0; i < dgVr.Cells.Count; i++)
            {
                object cell = dgVr.Cells[i].Value;
                if (cell != null && cell.ToString().Trim() != "")
                {
                    retVal = false;
                    break;
                }


            }
            return retVal;
        }

        protected int getDataGridRowsCount(DataGridView dg)
        {
            int cnt = 0;
            foreach (DataGridViewRow dr in dg.Rows)
                if (!isEmptyFild(dr)) cnt = dr.Index + 1;
            RealDataGridRowCount = cnt;
            return cnt;
        }
    }


}
