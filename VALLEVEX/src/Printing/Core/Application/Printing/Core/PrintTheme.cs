/*
 * Groups the fonts, pens, brushes and row sizes that printing code draws with. Fonts and pens are
 * new per instance. The brushes are the shared static Brushes objects, so they are not owned here.
 */
using System.Drawing;

namespace VALLEVEX.Printing.Core.Application.Printing.Core
{
    public class PrintTheme
    {
        public Font TitleFont { get; private set; }
        public Font HeaderFont { get; private set; }
        public Font NormalFont { get; private set; }
        public Font SmallFont { get; private set; }

        public Pen BorderPen { get; private set; }
        public Pen LightBorderPen { get; private set; }

        public Brush TextBrush { get; private set; }
        public Brush HeaderBrush { get; private set; }

        /// <summary>
        /// Default 24, in whatever units the drawing code uses. It can be changed after
        /// construction, unlike the drawing objects.
        /// </summary>
        public float RowHeight { get; set; }
        /// <summary>
        /// Default 30; like RowHeight, it can be set by callers.
        /// </summary>
        public float HeaderHeight { get; set; }

        public PrintTheme()
        {
            TitleFont = new Font("Segoe UI", 16, FontStyle.Bold);
            HeaderFont = new Font("Segoe UI", 10, FontStyle.Bold);
            NormalFont = new Font("Segoe UI", 9);
            SmallFont = new Font("Segoe UI", 8);

            BorderPen = new Pen(Color.Black, 1);
            LightBorderPen = new Pen(Color.Silver, 1);

            TextBrush = Brushes.Black;
            HeaderBrush = Brushes.LightGray;

            RowHeight = 24;
            HeaderHeight = 30;
        }
    }
}
