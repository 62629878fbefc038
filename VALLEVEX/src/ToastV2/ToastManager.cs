/*
 * Builds and shows one non-modal notification form per call and returns at once. The form's
 * colour, text, corner and way of closing all come from the arguments, and a label filling the
 * form carries the text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VALLEVEX.ToastV2
{
    /// <summary>
    /// A small borderless top-most window in the type's colour, placed in a corner (or the centre)
    /// of the screen's working area. A click closes it; in Auto mode a timer also closes it after
    /// duration milliseconds (4 seconds by default).
    /// </summary>
    public static class ToastManager
    {
        public static void Show(string title, string message, ToastType type, int? duration, bool rtl,
                                ToastPosition? position, ToastCloseMode closeMode)
        {
            // Indexed by the numeric value of type, so that value must be 0 to 3. The enum's order
            // decides which colour each type gets.
            Color[] colors = { Color.SteelBlue, Color.SeaGreen, Color.DarkOrange, Color.Firebrick };
            Form frm = new Form
            {
                FormBorderStyle = FormBorderStyle.None, TopMost = true, ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual, Size = new Size(320, 90),
                BackColor = colors[(int)type], ForeColor = Color.White,
                RightToLeft = rtl ? RightToLeft.Yes : RightToLeft.No
            };
            Label lbl = new Label
            {
                Dock = DockStyle.Fill, Padding = new Padding(10), Font = new Font("Tahoma", 10),
                Text = string.IsNullOrEmpty(title) ? message : title + Environment.NewLine + message
            };
            frm.Controls.Add(lbl);
            // The label fills the whole form, so both handlers are needed for a click anywhere to
            // close it.
            lbl.Click += (s, e) => frm.Close();
            frm.Click += (s, e) => frm.Close();

            Rectangle wa = Screen.PrimaryScreen.WorkingArea;
            // Corners keep a 10-pixel gap. On a 1920 by 1040 working area at the origin, r is 1590
            // and b is 940, and Center gives (800, 475), which centres the 320 by 90 window.
            int l = wa.Left + 10, r = wa.Right - frm.Width - 10, t = wa.Top + 10, b = wa.Bottom - frm.Height - 10;
            switch (position ?? ToastPosition.BottomRight)
            {
                case ToastPosition.BottomLeft: frm.Location = new Point(l, b); break;
                case ToastPosition.TopRight: frm.Location = new Point(r, t); break;
                case ToastPosition.TopLeft: frm.Location = new Point(l, t); break;
                case ToastPosition.Center: frm.Location = new Point((l + r) / 2, (t + b) / 2); break;
                default: frm.Location = new Point(r, b); break;
            }

            if (closeMode == ToastCloseMode.Auto)
            {
                Timer tmr = new Timer { Interval = duration ?? 4000 };
                // This Windows Forms timer ticks on the UI thread and is disposed on its first
                // tick, so it closes the form once.
                tmr.Tick += (s, e) => { tmr.Dispose(); frm.Close(); };
                tmr.Start();
            }
            frm.Show();
        }
    }
}
