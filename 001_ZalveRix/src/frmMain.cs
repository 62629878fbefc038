using System.Windows.Forms;

namespace ZalveRix
{
    /// <summary>
    /// The main window: a menu that opens each screen of the program.
    /// </summary>
    public class frmMain : Form
    {
        public MenuStrip mnuMain = new MenuStrip();

        public frmMain()
        {
            Text = "ZalveRix Software";
            WindowState = FormWindowState.Maximized;
            IsMdiContainer = true;
            mnuMain.Items.Add(new ToolStripMenuItem("خروج", null, (s, e) => Close()));
            MainMenuStrip = mnuMain;
            Controls.Add(mnuMain);
        }
    }
}
