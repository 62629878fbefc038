/*
 * Builds the login form in code with OK as the AcceptButton, so Enter submits. The click handler
 * works in a fixed order: credentials, the machine record, language and calendar, year and date,
 * then the POS shift. A failed step writes to lblMsg and returns without setting DialogResult, so
 * the dialog stays open for another try. Only the last line sets OK, which Program.Main waits for
 * before it opens frmMain.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VALLEVEX;

namespace ZalveRix
{
    /// <summary>
    /// The login: the user name and the password's hash are checked against the users table, then
    /// the session (cUserCookie) gets the user, year, date, machine, branch, language, the POS
    /// shift and the permissions that the edition allows.
    /// </summary>
    public class frmLogin : Form
    {
        public TextBox txtUser = new TextBox { Location = new Point(20, 20), Width = 200 };
        public TextBox txtPassword = new TextBox { Location = new Point(20, 55), Width = 200, UseSystemPasswordChar = true };
        public Button btnOK = new Button { Location = new Point(20, 90), Text = "دخول" };
        public Label lblMsg = new Label { Location = new Point(20, 125), Width = 300, ForeColor = Color.Red };

        public frmLogin()
        {
            Text = "تسجيل الدخول";
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(340, 160);
            Controls.AddRange(new Control[] { txtUser, txtPassword, btnOK, lblMsg,
                new Label { Location = new Point(230, 23), Text = "المستخدم" }, new Label { Location = new Point(230, 58), Text = "كلمة المرور" } });
            AcceptButton = btnOK;
            btnOK.Click += btnOK_Click;
        }

        public void btnOK_Click(object sender, EventArgs e)
        {
            VALLEVEX.Security.Hash hash = new VALLEVEX.Security.Hash();
            DAL.Users users = new DAL.Users();
            // Only the user name is trimmed, so spaces in the password count; the stored password
            // must equal the SHA-256 hash in the text form ByteArrayToString gives.
            Entity.User user = users.Login(txtUser.Text.Trim(), hash.ByteArrayToString(hash.getSHA256Hash(txtPassword.Text)));
            if (user == null)
            {
                lblMsg.Text = "اسم المستخدم أو كلمة المرور غير صحيحة";
                return;
            }
            Entity.Machines mc = Machines.getMachineInfo(cUserCookie.PCID);
            if (mc == null)
                Machines.Register(mc = new Entity.Machines { MCNO = Machines.GenerateMCNO(), PC_NO = cUserCookie.PCID });
            POSTools.Lang = cUserCookie.Lang = MCSetting.LANG;
            POSTools.CALENDER = AppSetting.CALENDER;
            cUserCookie.Year = new Year().getCurrYear().year;
            cUserCookie.CurrDate = DateLib.getCurrDateBySysFormat();
            // Year and CurrDate are set just above because the shift is prepared from them.
            POSShiftResolution sh = POSShiftManager.PrepareLoginShift(mc.MCNO, cUserCookie.CurrDate, cUserCookie.Year, DateTime.Now);
            // A refused shift leaves the session without a user, though a new machine has already
            // been registered by then.
            if (!sh.Success)
            {
                lblMsg.Text = sh.Message;
                return;
            }
            cUserCookie.Shift = new Entity.POCLSPRD { MCNO = mc.MCNO, Shift = sh.Shift, shftDAY = sh.ShiftDay, shftYEAR = sh.ShiftYear, ISSDAT = sh.ShiftIssueDate, Status = -1 };
            cUserCookie.UserObj = user;
            cUserCookie.Authorized = true;
            cUserCookie.MCNO = mc.MCNO.ToString();
            cUserCookie.BR_ID = AppSetting.BR_ID;
            // The permissions pass through AFS.FilterApplication, and the same filtered list is
            // stored in both cPermissionsTool and cUserCookie.
            cPermissionsTool.UserPermissionList = cUserCookie.UserPermissions2 = AFS.FilterApplication(users.getPermissions(user.ID));
            DialogResult = DialogResult.OK;
        }
    }
}
