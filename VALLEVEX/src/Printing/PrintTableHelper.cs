/*
 * Draws ruled report tables with GDI+ during a PrintPage event, laying columns out from the right
 * margin towards the left. DrawTableHeader paints a shaded header row and returns the Y for the
 * next row. The DrawTableBody overloads frame a row and return only its height. The data overload
 * first measures every cell with getLineHight to size the row by its tallest cell, then draws each
 * value, either centred or wrapped through DrawWrappedStringAr. Fonts, margins, the LANDSCAPE flag
 * and the wrap-column index are fields read during drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DAL.Reports;
using Entity.DTO.Reports;
using Entity;
using VALLEVEX.Printing.TablePrinting;
using VALLEVEX.Printing.Pdf;


namespace VALLEVEX.Printing
{
    public class PrintTableHelper
    {

     

        protected Font RepTitle1Font  ;
        protected Font RepTitle2Font ;
        protected Font HederFont ;
        protected Font BodyFont;
        StringFormat strCenter = new StringFormat();
        protected bool LANDSCAPE = false;
        /// <summary>
        /// Index of the column whose width, less 30, sets the wrap width for every cell in the data
        /// overload of DrawTableBody, so cols must hold more entries than this index.
        /// </summary>
        protected int Raping_Column_INX = 2;
        protected int RMargin = 80;
        protected int LMargin = 80;
        public PrintTableHelper()
        {
            strCenter.Alignment = StringAlignment.Center;
        }


        protected int DrawTableHeader(PrintPageEventArgs e, int Y, List<ColSpec> cols, int Hight)
        {

            int Rx;
            if (!LANDSCAPE)
                Rx = e.PageSettings.PaperSize.Width;
            else
                Rx = e.PageSettings.PaperSize.Height;

            e.Graphics.FillRectangle(Brushes.LightGray, new Rectangle(LMargin, Y, Rx - LMargin - RMargin, Hight));
            e.Graphics.DrawRectangle(Pens.Black, new Rectangle(LMargin, Y, Rx - LMargin - RMargin, Hight));


            // HX walks leftwards from the right margin, and after a column's width is subtracted
            // it is that column's left edge. Example: width 830, RMargin 80 and columns 100 and
            // 200 wide give the first column 650 to 750, with its header centred at 700, and the
            // second column 450 to 650.
            int HX = Rx - RMargin;

            for (int i = 0 ;  i< cols.Count ; i++)
            {

                HX = HX - cols[i].Width;
                
                e.Graphics.DrawString(cols[i].Header, HederFont, Brushes.Black, HX + (cols[i].Width / 2), Y + 5, cols[i].strAlignment);

                if (i < cols.Count - 1)
                    e.Graphics.DrawLine(Pens.Black, new Point(HX, Y), new Point(HX, Y + Hight));
            }

            // Returns the Y where the next row starts, unlike the DrawTableBody overloads, which
            // return only the row height.
            return Y + Hight;
        }
        protected int DrawTableBody(PrintPageEventArgs e, int Y, List<ColSpec> cols, int Hight)
        {

            int Rx = LANDSCAPE ? e.PageSettings.PaperSize.Height : e.PageSettings.PaperSize.Width;

            e.Graphics.DrawRectangle(Pens.Black, new Rectangle(LMargin, Y, Rx - LMargin - RMargin, Hight));

            int HX = Rx - RMargin;

            for (int i = 0; i < cols.Count; i++)
            {

                HX = HX - cols[i].Width;

                if (i < cols.Count - 1)
                    e.Graphics.DrawLine(Pens.Black, new Point(HX, Y), new Point(HX, Y + Hight));
            }

            return Hight;
        }
        protected int DrawTableBody(PrintPageEventArgs e, int Y, List<ColSpec> cols, List<object> Data)
        {

            int Rx;
            if (!LANDSCAPE)
                Rx = e.PageSettings.PaperSize.Width;
            else
                Rx = e.PageSettings.PaperSize.Height;

            int HX = Rx - RMargin;
            float L_hight = 0;
            int i = 0;
            // Both passes wrap at cor_wid - 5 pixels: getLineHight breaks at position.X - maxWidth
            // = (w - 5) - (w - cor_wid), and DrawWrappedStringAr breaks at (HX - 5) - (HX -
            // cor_wid). Example: a wrap column 130 wide gives cor_wid 100 and lines of about 95
            // pixels, so the measured height matches the drawn text.
            int cor_wid = cols[Raping_Column_INX].Width - 30;
            // Data item i is paired with cols[i], so Data must not hold more items than cols; the
            // tallest cell becomes the row height L_hight.
            foreach (object O in Data)
            {
                int w = cols[i].Width - RMargin;
                PointF cor = new PointF(w - 5, Y);

                float cur_hight = getLineHight(e.Graphics, BodyFont, O.ToString(), w - cor_wid, Brushes.Black, cor, 0, 0);


                if (cur_hight > L_hight)
                    L_hight = cur_hight;

                i++;

            }


            e.Graphics.DrawRectangle(Pens.Black, new Rectangle(LMargin, Y, Rx - LMargin - RMargin, (int)L_hight));

            // Data[i1] is read for every column, so Data needs at least cols.Count items. HX is
            // still the column's right edge here, so HX - Width / 2 is its centre; HX moves to the
            // left edge only after drawing.
            for (int i1 = 0; i1 < cols.Count; i1++)
            {
                float w = e.Graphics.MeasureString(Data[i1].ToString(), BodyFont).Width;
                PointF cor = new PointF(HX - 5, Y);

                // Values at most 185 pixels wide go on one centred line; wider ones wrap,
                // right-aligned 5 pixels inside the column's right edge.
                if (w <= 185)
                    e.Graphics.DrawString(Data[i1].ToString(), BodyFont, Brushes.Black, HX - (cols[i1].Width / 2), Y + 2, strCenter);
                else
                    DrawWrappedStringAr(e.Graphics, BodyFont, Data[i1].ToString(), (HX - cor_wid), Brushes.Black, cor, 0, 0);


                HX = HX - cols[i1].Width;

                if (i1 < cols.Count - 1)
                    e.Graphics.DrawLine(Pens.Black, new Point(HX, Y), new Point(HX, Y + (int)L_hight));
            }

            return (int)L_hight;   
        }

         /// <summary>
         /// Breaks only at a space, once the text gathered so far reaches maxWidth + position.X +
         /// rightMargin, so a line can overrun until the next space and a word without spaces never
         /// breaks. Each line ends at position.X, and Trim drops the space that opens the next
         /// line.
         /// </summary>
         protected void DrawWrappedString(Graphics g, Font font, string str, int maxWidth, Brush brush, PointF position, int rightMargin, int lineSpacing)
         {
             StringFormat strF = new StringFormat();
             strF.Alignment = StringAlignment.Far;
             SizeF strSize = g.MeasureString(str, font);
             string tmpStr = "";
             float lineHeight = strSize.Height;
             float rY = position.Y;
             PointF line_position = new PointF(0, 0);
             foreach (char c in str)
             {
                 strSize = g.MeasureString(tmpStr, font);
                 
                 if (strSize.Width >= (maxWidth + position.X + rightMargin) && c == ' ')
                 {
                     line_position = new PointF(position.X, rY);
                     g.DrawString(tmpStr.Trim(), font, brush, line_position, strF);
                     rY += lineHeight + lineSpacing;
                     tmpStr = "";
                 }
                 tmpStr += c;
             }
             line_position = new PointF(position.X, rY);
             g.DrawString(tmpStr.Trim(), font, brush, line_position, strF);

         }
         /// <summary>
         /// Same loop as DrawWrappedString, but here maxWidth works as an X position: a line breaks
         /// at width position.X - maxWidth - rightMargin. Returns lineHeight + lineSpacing per line
         /// plus 5, so a single-line string returns lineHeight + lineSpacing + 5.
         /// </summary>
         protected float DrawWrappedStringAr(Graphics g, Font font, string str, int maxWidth, Brush brush, PointF position, int rightMargin, int lineSpacing)
         {
             StringFormat strF = new StringFormat();
             strF.Alignment = StringAlignment.Far;
             SizeF strSize = g.MeasureString(str, font);
             string tmpStr = "";
             float lineHeight = strSize.Height;
             float rY = position.Y;
             PointF line_position = new PointF(0, 0);
             float lineshight =0;
             foreach (char c in str)
             {
                 strSize = g.MeasureString(tmpStr, font);
                 
                 if (strSize.Width >= ( position.X - maxWidth - rightMargin) && c == ' ')
                 {
                     line_position = new PointF(position.X, rY);
                     g.DrawString(tmpStr.Trim(), font, brush, line_position, strF);
                     rY += lineHeight + lineSpacing;
                     lineshight += lineHeight + lineSpacing;
                     tmpStr = "";
                 }
                 tmpStr += c;
             }
             line_position = new PointF(position.X, rY);
             g.DrawString(tmpStr.Trim(), font, brush, line_position, strF);
             lineshight += lineHeight + lineSpacing + 5;
             return lineshight;
         }


         /// <summary>
         /// Runs the same break test as DrawWrappedStringAr without drawing, so for equal arguments
         /// both return the same height.
         /// </summary>
         protected float getLineHight(Graphics g, Font font, string str, int maxWidth, Brush brush, PointF position, int rightMargin, int lineSpacing)
         {
             StringFormat strF = new StringFormat();
             strF.Alignment = StringAlignment.Far;
             SizeF strSize = g.MeasureString(str, font);
             string tmpStr = "";
             float lineHeight = strSize.Height;
             float rY = position.Y;
             PointF line_position = new PointF(0, 0);
             float totHight = 0;
             foreach (char c in str)
             {
                 strSize = g.MeasureString(tmpStr, font);
                 

                 if (strSize.Width >= (position.X - maxWidth - rightMargin) && c == ' ')
                 {
                     line_position = new PointF(position.X, rY);
                     rY += lineHeight + lineSpacing;
                     totHight += lineHeight + lineSpacing;
                     tmpStr = "";
                 }
                 tmpStr += c;
             }
             line_position = new PointF(position.X, rY);
             totHight += lineHeight + lineSpacing + 5;

             return totHight;
         }
         public SizeF getLineSize(Graphics g, Font font, string str)
         {
             return g.MeasureString(str, font);
         }

    }
}
