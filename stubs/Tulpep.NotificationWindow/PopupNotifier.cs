// Stand-in for Tulpep.NotificationWindow (not on NuGet for net48 here): Popup() shows a small
// borderless window at the bottom right of the screen with the title and content text,
// and closes it after Delay (3 s, the library's default).
using System.Drawing;
using System.Windows.Forms;

namespace Tulpep.NotificationWindow
{
    public class PopupNotifier
    {
        public Color BodyColor { get; set; } = SystemColors.Control;
        public Size Size { get; set; } = new Size(400, 100);
        public bool IsRightToLeft { get; set; }
        public Font ContentFont { get; set; } = SystemFonts.DefaultFont;
        public string TitleText { get; set; }
        public string ContentText { get; set; }
        const int Delay = 3000;

        public void Popup()
        {
            var area = Screen.PrimaryScreen.WorkingArea;
            var frm = new Form
            {
                FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, TopMost = true,
                StartPosition = FormStartPosition.Manual, BackColor = BodyColor, Size = Size,
                Location = new Point(area.Right - Size.Width - 10, area.Bottom - Size.Height - 10),
                RightToLeft = IsRightToLeft ? RightToLeft.Yes : RightToLeft.No
            };
            var content = new Label { Text = ContentText, Font = ContentFont, Dock = DockStyle.Fill };
            var title = new Label { Text = TitleText, Font = new Font(frm.Font, FontStyle.Bold), Dock = DockStyle.Top };
            frm.Controls.Add(content);
            frm.Controls.Add(title);
            var tm = new Timer { Interval = Delay };
            tm.Tick += (s, e) => { tm.Dispose(); frm.Close(); };
            frm.Show();
            tm.Start();
        }
    }
}
