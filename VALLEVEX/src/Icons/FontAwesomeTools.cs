/*
 * Renders a Font Awesome glyph into a square transparent bitmap of the requested size. The icon's
 * code point is turned into a vector outline with an installed Font Awesome family, then scaled to
 * fit inside a small padding and centred before it is filled with the colour. If no such family
 * can be found, the icon is drawn by an IconPictureBox control instead, and the white background
 * is keyed out to transparency.
 */
using FontAwesome.Sharp;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;

namespace VALLEVEX.Icons
{
    public class FontAwesomeTools
    {
        /// <summary>
        /// Tries the family names in order; the first one that yields a non-null family wins. If
        /// none is found it returns null, which sends the caller to the control-based fallback.
        /// </summary>
        private static System.Drawing.FontFamily FindFaFamily()
        {
            // جرّب عائلات شائعة
            System.Drawing.FontFamily ff =
                AppFontManager.TryGetFamily("Font Awesome 6 Free Solid") ??
                AppFontManager.TryGetFamily("Font Awesome 6 Free") ??
                AppFontManager.TryGetFamily("Font Awesome 5 Free Solid") ??
                AppFontManager.TryGetFamily("Font Awesome 5 Free");

            // إن ما انوجدت، الأفضل ما نسقط على فونت ثاني (لأن صورك ستصير حروف)
            return ff;
        }
        public Image GetFaIconImageDarkSafe(IconChar icon, Color color, int size = 24, string faFamily = null)
        {
            // Premultiplied ARGB keeps the anti-aliased edges right when the result is composited
            // over dark backgrounds.
            var bmp = new Bitmap(size, size, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Transparent);

                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor; // سطح قوي

                // حروف FA العملية عادة داخل Private Use Area
                string txt = char.ConvertFromUtf32((int)icon);

                // The glyph is added at em size equal to the bitmap size. Its real bounds are then
                // measured, because font metrics leave the glyph's size and offset unknown until
                // it is drawn.
                using (var path = new GraphicsPath())
                using (var sf = new StringFormat(StringFormat.GenericTypographic))
                {
                    // إذا ما لقينا العائلة نرسم عبر fallback
                    var ff = FindFaFamily();
                    if (ff == null)
                    {
                        // لا تغيّر العائلة العامة هنا؛ استخدم fallback IconPictureBox (أدناه)
                        bmp.Dispose();
                        // The unused bitmap is released first, because the fallback builds its
                        // own.
                        return GetIconImageFallback(icon, color, size);
                    }

                    // نبني Glyph كـ Path بنمط عادي - نحسب الحجم لاحقاً
                    path.AddString(txt, ff, 0, size, new Point(0, 0), sf);

                    var b = path.GetBounds();
                    // A glyph with no visible outline gives back the blank transparent bitmap.
                    if (b.Width <= 0 || b.Height <= 0)
                        return bmp;

                    // خطوة مبكرة: تصغير بسيط
                    float pad = Math.Max(1f, size * 0.08f); // <=2px غالباً
                    // The glyph keeps its aspect ratio and its larger side fills the padded box.
                    // For size 24 the pad is 1.92 and the box is 20.16. A 30×20 glyph gives scale
                    // min(0.672, 1.008) = 0.672.
                    float scale = Math.Min((size - 2 * pad) / b.Width, (size - 2 * pad) / b.Height);

                    // تحويل: نخلي الشكل داخل الحدود
                    Matrix m = new Matrix();
                    m.Translate(-b.X, -b.Y, MatrixOrder.Append);
                    m.Scale(scale, scale, MatrixOrder.Append);

                    // نفهم موقعه بعد scale
                    var path2 = (GraphicsPath)path.Clone();
                    path2.Transform(m);

                    var b2 = path2.GetBounds();

                    // توسيط
                    float tx = (float)Math.Round(((size - b2.Width) / 2f) - b2.X);
                    float ty = (float)Math.Round(((size - b2.Height) / 2f) - b2.Y);

                    // Append order matters here: first move to the origin, then scale, then
                    // centre.
                    m.Translate(tx, ty, MatrixOrder.Append);

                    // ارسم بعد التحويل على الDC الأصلي
                    path.Transform(m);

                    using (var brush = new SolidBrush(color))
                    {
                        g.FillPath(brush, path);
                    }
                }
            }

            return bmp;
        }


        private Image GetIconImageFallback(IconChar icon, Color color, int size = 24)
        {
            using (var pb = new IconPictureBox())
            {
                pb.IconChar = icon;
                pb.IconColor = color;
                pb.IconSize = size;
                pb.BackColor = Color.White;

                // Non-premultiplied ARGB is used here because MakeTransparent rewrites the pixels
                // afterwards.
                var bmp = new Bitmap(size, size, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                pb.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                // Every pure-white pixel, the control background included, becomes fully
                // transparent.
                bmp.MakeTransparent(Color.White);

                return bmp;
            }
        }
    }
}
