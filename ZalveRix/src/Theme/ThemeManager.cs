using System.Windows.Forms;
using VALLEVEX;

namespace Theme
{
    /// <summary>
    /// Gives a window the colours and font of the program's theme (AppCustTheme).
    /// </summary>
    public static class ThemeManager
    {
        public static void Apply(Form frm)
        {
            frm.BackColor = AppCustTheme.BackgroundColor;
            frm.ForeColor = AppCustTheme.FontColor;
            frm.Font = AppCustTheme.AppFont;
        }
    }
}
