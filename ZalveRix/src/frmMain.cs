/*
 * Builds the MDI main window in code. Each menu handler creates a new child form with this window
 * as MdiParent and shows it, so repeated clicks open more copies. The status strip copies the
 * company name, user, year and date from cUserCookie once, when the window is built, so it needs
 * the session that frmLogin fills.
 */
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
            mnuMain.Items.Add(new ToolStripMenuItem("المخزون", null,
                new ToolStripMenuItem("تحويل داخلي", null, (s, e) => new GUI.Transactions.frmTransfare { MdiParent = this }.Show())));
            // The menu pairs frmDayReport(2) with the day report and frmDayReport(1) with the
            // shift report; rptPOS likewise uses RType 1 for the shift and its default for the
            // day.
            mnuMain.Items.Add(new ToolStripMenuItem("نقاط البيع", null,
                new ToolStripMenuItem("تقرير اليوم", null, (s, e) => new POS.Reports.frmDayReport(2) { MdiParent = this }.Show()),
                new ToolStripMenuItem("تقرير الشفت", null, (s, e) => new POS.Reports.frmDayReport(1) { MdiParent = this }.Show()),
                new ToolStripMenuItem("ملخص الكاشير - اليوم", null, (s, e) => new GUIPOS.GUI.Reports.rptPOS { MdiParent = this }.Show()),
                new ToolStripMenuItem("ملخص الكاشير - الشفت", null, (s, e) => new GUIPOS.GUI.Reports.rptPOS { RType = 1, MdiParent = this }.Show())));
            mnuMain.Items.Add(new ToolStripMenuItem("النظام", null,
                new ToolStripMenuItem("تحديث قاعدة البيانات", null, (s, e) => new DBCreator.GUI.frmUpdate { MdiParent = this }.Show()),
                new ToolStripMenuItem("حول البرنامج", null, (s, e) => new frmAbout { MdiParent = this }.Show())));
            mnuMain.Items.Add(new ToolStripMenuItem("خروج", null, (s, e) => Close()));
            // Setting MainMenuStrip lets the menus of MDI child windows merge into this strip.
            MainMenuStrip = mnuMain;
            // The ?. keeps a missing company or user object from throwing here.
            stsMain.Items.Add(cUserCookie.componyInfo?.Compony_Name);
            stsMain.Items.Add("المستخدم: " + cUserCookie.UserObj?.Full_Name);
            stsMain.Items.Add("السنة: " + cUserCookie.Year);
            stsMain.Items.Add("التاريخ: " + cUserCookie.CurrDate);
            Controls.Add(mnuMain);
            Controls.Add(stsMain);
        }
    }
}
