/*
 * Builds the form in code and fills the read-only box with the machine id from cUserCookie. On the
 * button it posts that id, the application number and the typed code to AppCopy/Register, using
 * the API address, id and key that Program.Main stored in cUserCookie, so those must be set before
 * the button is used.
 */
using System;
using System.Drawing;
using System.Net.Http;
using System.Windows.Forms;
using ZalveRix;

namespace AppSecurity.GUI
{
    /// <summary>
    /// Registration of this copy: the machine number and the customer's registration code go to
    /// the maker's API, and its answer is shown. Nothing here activates the copy.
    /// </summary>
    public class frmRegistration : Form
    {
        TextBox txtPCID = new TextBox { Location = new Point(12, 12), Width = 260, ReadOnly = true };
        TextBox txtRegCode = new TextBox { Location = new Point(12, 42), Width = 260 };
        Button btnRegister = new Button { Location = new Point(12, 72), Size = new Size(100, 28), Text = "تسجيل" };
        Label lblStatus = new Label { Location = new Point(12, 108), Size = new Size(360, 40) };

        public frmRegistration()
        {
            Text = "تسجيل النسخة";
            RightToLeft = RightToLeft.Yes;
            ClientSize = new Size(384, 156);
            txtPCID.Text = cUserCookie.PCID;
            btnRegister.Click += btnRegister_Click;
            Controls.AddRange(new Control[] { txtPCID, txtRegCode, btnRegister, lblStatus });
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            ApiClient.AppClient api = new ApiClient.AppClient(cUserCookie.APIID, cUserCookie.APIKey) { URI = cUserCookie.APIURL };
            // The machine id is read from cUserCookie.PCID, not from txtPCID, and only the
            // registration code is trimmed.
            HttpResponseMessage res = api.Post("AppCopy/Register", new { cUserCookie.PCID, cUserCookie.AppNO, RegCode = txtRegCode.Text.Trim() }).Result;
            // The body text is shown only for a success status; a null reply or any other status
            // shows the fixed refusal message.
            lblStatus.Text = res != null && res.IsSuccessStatusCode ? res.Content.ReadAsStringAsync().Result : "عفوا لم يقبل الخادم بيانات التسجيل";
        }
    }
}
