/*
 * Holds the application-wide theme colors and fonts as mutable statics that start from built-in
 * defaults, and Load_App_Theams overwrites them from the configured theme values. Each setting is
 * applied on its own, so a missing or empty entry keeps its current value while the others still
 * change. Code that reads these fields before loading sees the defaults, and code that reads them
 * after sees the configured values.
 */
using System.Drawing;

namespace VALLEVEX
{
    public static class AppCustTheme
    {
        public static Color BackgroundColor = Color.FromArgb(-1909039);
        public static Color pnlControl = Color.FromArgb(-1909039);
        public static Color ControlsColor = Color.FromArgb(-11645104);
        public static Color ButtonControl = Color.FromArgb(-9145232);
        public static Color FontColor = Color.FromArgb(-16777216);
        public static Font AppFont = new Font("Segoe UI", 8F);
        public static Font BaseFont= new Font("Segoe UI", 8F);

        /// <summary>
        /// Call this before building themed UI, because it only reassigns fields and controls
        /// painted earlier keep their old colors. BaseFont is never replaced here and keeps its
        /// initial font.
        /// </summary>
        public static void Load_App_Theams()
        {
            dynamic _Theams = ApplictionConfig.getThemes();
            if (!(_Theams.apBG== null))
            {
                if (!string.IsNullOrEmpty(_Theams.apBG.ToString()))
                {
                    // If the stored text is not a valid integer, TryParse leaves _C at 0 and
                    // Color.FromArgb(0) gives fully transparent black, not the default color. The
                    // four color blocks below behave the same way.
                    int _C=0;
                    int.TryParse(_Theams.apBG.ToString(), out _C);
                    BackgroundColor = Color.FromArgb(_C);
                }
            }

            if (!(_Theams.apBtnBG == null))
            {
                if (!string.IsNullOrEmpty(_Theams.apBtnBG.ToString()))
                {
                    int _C = 0;
                    int.TryParse(_Theams.apBtnBG.ToString(), out _C);
                    ButtonControl = Color.FromArgb(_C);
                }
            }

            if (!(_Theams.apCntBG == null))
            {
                if (!string.IsNullOrEmpty(_Theams.apCntBG.ToString()))
                {
                    int _C = 0;
                    int.TryParse(_Theams.apCntBG.ToString(), out _C);
                    ControlsColor = Color.FromArgb(_C);
                }
            }

            if (!(_Theams.appnlBG == null))
            {
                if (!string.IsNullOrEmpty(_Theams.appnlBG.ToString()))
                {
                    int _C = 0;
                    int.TryParse(_Theams.appnlBG.ToString(), out _C);
                    pnlControl = Color.FromArgb(_C);
                }
            }

            if (!(_Theams.apfntcolor == null))
            {
                if (!string.IsNullOrEmpty(_Theams.apfntcolor.ToString()))
                {
                    int _C = 0;
                    int.TryParse(_Theams.apfntcolor.ToString(), out _C);
                    FontColor = Color.FromArgb(_C);
                }
            }

            if (!(_Theams.AppFont == null))
            {
                if (!string.IsNullOrEmpty(_Theams.AppFont.ToString()))
                {
                    // The accepted font text is whatever FontTools.getFont parses. An empty value
                    // skips this block and keeps the current AppFont.
                    Font _F = FontTools.getFont(_Theams.AppFont.ToString());
                    AppFont = _F;
                }
            }
        }

        
    }
}
