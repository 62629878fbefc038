using System.Drawing;

namespace VALLEVEX.Tools
{
    /// <summary>
    /// Colours of an input box: as it is when valid, and when its value is rejected.
    /// </summary>
    public static class AppTheme
    {
        public static Color MutedBack = SystemColors.Window;
        public static Color Text = SystemColors.WindowText;
        public static Color ErrorBg = Color.MistyRose;
        public static Color ErrorText = Color.DarkRed;
    }
}
