/*
 * Holds what a handler needs to draw one grid cell while printing: the graphics surface, the
 * target rectangle, the cell style, the row and column indexes, and a Handled flag.
 */
using System;

using System.Drawing;
using System.Windows.Forms;


namespace VALLEVEX.Printing
{
    public class DGVCellDrawingEventArgs : EventArgs 
    {
        public Graphics g;
        public RectangleF DrawingBounds;
        public DataGridViewCellStyle CellStyle;
        public int row;
        public int column;
        public bool Handled;
        


        public DGVCellDrawingEventArgs(Graphics g, RectangleF bounds, DataGridViewCellStyle style, int row, int column) 
        {
            this.g = g;
            this.DrawingBounds = bounds;
            this.CellStyle = style;
            this.row = row;
            this.column = column;
            this.Handled = false;
        }
    }
}
