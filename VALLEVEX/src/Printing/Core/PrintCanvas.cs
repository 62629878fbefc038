using System;
using System.Drawing;
using VALLEVEX.Printing.Core.Application.Printing.Core;

namespace VALLEVEX.Printing.Core
{
    /// <summary>
    /// Draws a report on one page, from the top of the margins down; Y is the next free line.
    /// When a block does not fit, NewPageRequired is raised and the block is left for the next page.
    /// Tables run right to left: the first column is at the right.
    /// </summary>
    public class PrintCanvas
    {
        readonly Graphics g;
        public Rectangle Bounds { get; }
        public PrintTheme Theme { get; }
        public float Y { get; set; }
        public event Action NewPageRequired;

        public PrintCanvas(Graphics graphics, Rectangle marginBounds, PrintTheme theme)
        {
            g = graphics; Bounds = marginBounds; Theme = theme; Y = marginBounds.Top;
        }

        public void DrawText(string text, RectangleF rect, PrintAlignment alignment, Font font = null)
        {
            var sf = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = alignment == PrintAlignment.Left ? StringAlignment.Near : alignment == PrintAlignment.Center ? StringAlignment.Center : StringAlignment.Far };
            g.DrawString(text ?? "", font ?? Theme.NormalFont, Theme.TextBrush, rect, sf);
        }

        public bool EnsureSpaceForBlock(float height)
        {
            if (Y + height <= Bounds.Bottom) return true;
            NewPageRequired?.Invoke();
            return false;
        }

        public void DrawLine(float x1, float y1, float x2, float y2) => g.DrawLine(Theme.BorderPen, x1, y1, x2, y2);

        public void DrawLabelValue(string caption, object value, RectangleF rect)
        {
            DrawText(caption, rect, PrintAlignment.Right, Theme.HeaderFont);
            DrawText(Convert.ToString(value), rect, PrintAlignment.Left);
        }

        /// <summary>
        /// Header row, then rows from CurrentRow while they fit. Widths are scaled to the margins.
        /// </summary>
        public void DrawTable(PrintTable table, bool showHeader)
        {
            if (table.CurrentRow > 0 && table.CurrentRow >= table.Rows.Count) return;
            float total = 0;
            foreach (float w in table.ColumnWidths) total += w;
            float k = total > 0 ? Bounds.Width / total : 0;
            if (showHeader)
            {
                if (!EnsureSpaceForBlock(Theme.HeaderHeight + Theme.RowHeight)) return;
                DrawRow(table.Columns.ConvertAll(c => (object)c), table, k, Theme.HeaderHeight, Theme.HeaderFont, Theme.HeaderBrush);
            }
            while (table.CurrentRow < table.Rows.Count && EnsureSpaceForBlock(Theme.RowHeight))
                DrawRow(table.Rows[table.CurrentRow++], table, k, Theme.RowHeight, Theme.NormalFont, null);
        }

        void DrawRow(System.Collections.Generic.List<object> cells, PrintTable table, float k, float h, Font font, Brush back)
        {
            float x = Bounds.Right;
            for (int i = 0; i < table.ColumnWidths.Count && i < cells.Count; i++)
            {
                float w = table.ColumnWidths[i] * k;
                x -= w;
                var r = new RectangleF(x, Y, w, h);
                if (back != null) g.FillRectangle(back, r);
                g.DrawRectangle(Theme.LightBorderPen, r.X, r.Y, r.Width, r.Height);
                DrawText(Convert.ToString(cells[i]), r, PrintAlignment.Center, font);
            }
            Y += h;
        }
    }
}
