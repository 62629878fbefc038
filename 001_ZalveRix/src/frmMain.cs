using System.Windows.Forms;

namespace ZalveRix
{
    /// <summary>
    /// The main window: a menu that opens each screen of the program, and a status line with the
    /// company, the user, the year and the date.
    /// </summary>
    public class frmMain : Form
    {
        public MenuStrip mnuMain = new MenuStrip();
        public StatusStrip stsMain = new StatusStrip();

        public frmMain()
        {
            Text = "ZalveRix Software";
            Size = new System.Drawing.Size(1000, 700);
            WindowState = FormWindowState.Maximized;
            IsMdiContainer = true;
            mnuMain.Items.Add(new ToolStripMenuItem("النظام", null,
                new ToolStripMenuItem("تحديث قاعدة البيانات", null, (s, e) => new DBCreator.GUI.frmUpdate { MdiParent = this }.Show())));
            mnuMain.Items.Add(new ToolStripMenuItem("خروج", null, (s, e) => Close()));
            MainMenuStrip = mnuMain;
            stsMain.Items.Add(cUserCookie.componyInfo?.Compony_Name);
            stsMain.Items.Add("المستخدم: " + cUserCookie.UserObj?.Full_Name);
            stsMain.Items.Add("السنة: " + cUserCookie.Year);
            stsMain.Items.Add("التاريخ: " + cUserCookie.CurrDate);
            Controls.Add(mnuMain);
            Controls.Add(stsMain);
        }
    }
}
