// Stand-in for FontAwesome.Sharp (not on NuGet). The icon font isn't here, so the box draws
// the icon's code point centred in a system sans-serif font, in IconColor, IconSize pixels square.
using System.Drawing;
using System.Windows.Forms;

namespace FontAwesome.Sharp
{
    public enum IconChar
    {
        None = 0
    }

    public class IconPictureBox : PictureBox
    {
        public IconChar IconChar { get; set; }
        public Color IconColor { get; set; }
        public int IconSize
        {
            get { return Width; }
            set { Size = new Size(value, value); }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            using (var f = new Font(FontFamily.GenericSansSerif, IconSize * 0.75f, GraphicsUnit.Pixel))
            using (var b = new SolidBrush(IconColor))
            using (var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                pe.Graphics.DrawString(char.ConvertFromUtf32((int)IconChar), f, b, ClientRectangle, sf);
        }
    }
}
