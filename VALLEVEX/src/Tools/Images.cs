using System.Drawing;
using System.IO;

namespace VALLEVEX.Tools
{
    public class Images
    {
        /// <summary>
        /// The picture stored as bytes (the company logo), or null when there is none.
        /// </summary>
        public Image getImage(byte[] img)
        {
            if (img == null || img.Length == 0)
                return null;
            return Image.FromStream(new MemoryStream(img));
        }
    }
}
