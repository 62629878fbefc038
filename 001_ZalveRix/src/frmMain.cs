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
            mnuMain.Items.Add(new ToolStripMenuItem("النظام", null,
                new ToolStripMenuItem("تحديث قاعدة البيانات", null, (s, e) => new DBCreator.GUI.frmUpdate { MdiParent = this }.Show())));
            mnuMain.Items.Add(new ToolStripMenuItem("خروج", null, (s, e) => Close()));
            MainMenuStrip = mnuMain;
            Controls.Add(mnuMain);
        }
    }
}
