/*
 * Lays out one notes page for an item: an optional centered title from Item_Desc, then each line
 * of ItemNotes right-to-left. Ar is called from the base class's PrintPage handler and moves the
 * shared Y cursor down after every block, adding the configured line spacing through getY. Lines
 * wider than the printable width are drawn into a rectangle tall enough for the estimated number
 * of wrapped lines.
 */
using BarcodeLib;
using VALLEVEX.Tools;
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.ItemNotes
{
    public class Custom : cPrintNotes
    {
        /// <summary>
        /// Near alignment combined with DirectionRightToLeft in the constructor puts each line's
        /// right end at the X anchor, so text grows leftward.
        /// </summary>
        StringFormat strCenter = new StringFormat();
        StringFormat strRight = new StringFormat();
        public Custom()
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Near;
            strRight.FormatFlags = StringFormatFlags.DirectionRightToLeft;
        }

        public override void Ar(PrintPageEventArgs e)
        {
            Y = AppSetting.LDscTPMRG;
            // X is the right-hand anchor: paper width minus the right margin, using the paper size
            // that Pd_BeginPrint set from getSize.
            X = pd.DefaultPageSettings.PaperSize.Width -AppSetting.LDscRMRG;

            // Printable width between the left and right margins, used both to test fit and to
            // size wrap rectangles.
            int lablewidth =
                getSize().Width - AppSetting.LDscRMRG - AppSetting.LDscLMRG;

            int lableheight=
                getSize().Height - AppSetting.LDscTPMRG;
            if (AppSetting.LDscName)
            {
                SizeF titleSize = e.Graphics.MeasureString(Item_Desc, FontTools.getFont(AppSetting.LDscNmFt));
                if (titleSize.Width <= lablewidth)
                    {
                    // The title is centered on x = lablewidth / 2, not on the paper's midpoint.
                    e.Graphics.DrawString(Item_Desc, FontTools.getFont(AppSetting.LDscNmFt), Brushes.Black, lablewidth/ 2, Y, strCenter);
                    Y += (int)(titleSize.Height);
                    Y = getY(Y);
                }
                else
                {
                    // A too-wide title gets a box two title lines high; text beyond two lines is
                    // clipped by the rectangle.
                    RectangleF leftRect =
                        new RectangleF(AppSetting.LDscLMRG, Y, lablewidth, titleSize.Height * 2);
                    e.Graphics.DrawString(Item_Desc, FontTools.getFont(AppSetting.LDscNmFt), Brushes.Black, leftRect, strCenter);
                    Y += (int)leftRect.Height;
                    Y = getY(Y);
                }

            }
            // Only "\r\n" separates lines, and empty entries are kept, so blank lines still move Y
            // down by at least the line spacing. A null ItemNotes throws here.
            string[] text = ItemNotes.Split(new string[] { "\r\n" }, StringSplitOptions.None);

            foreach (string str in text)
            {
                SizeF s = e.Graphics.MeasureString(str, FontTools.getFont(AppSetting.LDscFt));
                int widthDif = (int)s.Width - lablewidth;
                if (widthDif <= 0)
                {
                    //Print one line only
                    e.Graphics.DrawString(str, FontTools.getFont(AppSetting.LDscFt), Brushes.Black, X, Y, strRight);
                    Y += (int)(s.Height);
                    Y = getY(Y);
                }

                else
                {

                    // Estimates the wrapped line count; decimal division keeps the fraction for
                    // Ceiling. For example, width 200 and measured 450 give widthDif 250, ceiling
                    // of 1.25 = 2, so 3 lines.
                    int lines = 1 + (int)Math.Ceiling(widthDif / (decimal)lablewidth);
                    RectangleF leftRect =
                        new RectangleF(AppSetting.LDscLMRG, Y, lablewidth, s.Height * lines);
                    e.Graphics.DrawString(str, FontTools.getFont(AppSetting.LDscFt), Brushes.Black, leftRect, strRight);
                    Y+=(int)leftRect.Height;
                    Y = getY(Y);
                }
            }

        }
    }
}
