/*
 * Shows the About dialog and reflects the licence state from cUserCookie.Activation_Status. On
 * load, an activated copy reads its certificate by PCID, shows the registered label text and
 * reveals the contract link. An unactivated copy keeps the contract link hidden and shows the
 * register text. Registration dialogs open modally from the registration label or the button.
 * ChangeLayout switches texts, positions and right-to-left layout by cUserCookie.Lang.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveRix
{
    public partial class frmAbout : BaseForm
    {
        private string stRegisted;
        private string stRegister;
        /// <summary>
        /// This copies the language once, when the form is constructed. Later changes to
        /// cUserCookie.Lang do not update it.
        /// </summary>
        private char Lang = cUserCookie.Lang;
        private Entity.Certificates Certif;

        public frmAbout()
        {
            InitializeComponent();
        }


        private void lblRegistration_Click(object sender, EventArgs e)
        {
            // Clicking the label does nothing on an activated copy. The dialog is shown without
            // the theme that button1_Click applies.
            if (!cUserCookie.Activation_Status)
            {
                AppSecurity.GUI.frmRegistration x = new AppSecurity.GUI.frmRegistration ();
                x.ShowDialog();
            }
        }

        private void frmAbout_Load(object sender, EventArgs e)
        {
            // The contract link is only visible when activated. That keeps
            // lblContract_LinkClicked, which needs Certif, from running before the certificate is
            // loaded.
            lblContract.Visible = cUserCookie.Activation_Status;
            if (cUserCookie.Activation_Status)
            {
                DAL.Certificates d = new DAL.Certificates();
                Certif = d.Load(cUserCookie.PCID);

                lblRegistration.Text = stRegisted;
                lblContract.Visible = true;
            }
            else
                lblRegistration.Text = "تسجيل النسخة";
        }

        private void ChangeLayout(char Lang)
        {
            ChangeLanguage(Lang);
            // The branch comes from cUserCookie.Lang, not the Lang argument. Values other than 'A'
            // and 'E' leave the layout unchanged.
            switch (cUserCookie.Lang)
            {
                case 'A':
                    RightToLeftLayout = true;
                    this.RightToLeft = RightToLeft.Yes;
                    break;
                case 'E':
                    RightToLeftLayout = false;
                    this.RightToLeft = RightToLeft.No;
                    break;
            }
        }

        private void lblContract_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This opens the contract page with the PCID and the customer ID from the certificate
            // loaded in frmAbout_Load.
            System.Diagnostics.Process.Start(string.Format("https://localhost:7041/contract/getContract?PCID={0}&CustID={1}", cUserCookie.PCID, Certif.CustID));
        }

        private void button1_Click(object sender, EventArgs e)
        {
           AppSecurity.GUI.frmRegistration f = new AppSecurity.GUI.frmRegistration();
            // The theme is applied before ShowDialog, so the dialog is styled when it first
            // appears.
            Theme.ThemeManager.Apply(f);
            f.ShowDialog();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://support.contoso.example/");
        }

        private void ChangeLanguage(char Lang)
        {
            // Like ChangeLayout, this selects by cUserCookie.Lang. It also fills stRegisted and
            // stRegister, which frmAbout_Load reads for the registration label.
            switch (cUserCookie.Lang)
            {
                case 'A':
                    this.Text = "كونتوسو ،، للتقنية عنوان";

                    lblVersion.Text = "الإصدار 3.5";

                    lblCopyRight.Text = "جميع الحقوق محفوظلة لكونتوسو  2006 - 2015";

                    stRegisted = "مسجل";
                    stRegister = "تسجيل المنتج";

                    lblVersion.Location = new Point(134, 93);
                    lblCopyRight.Location = new Point(50, 146);
                    lblRegistration.Location = new Point(141, 201);
                    break;
                case 'E':
                     this.Text = "Contoso ,, there is a title for Technology";
                     lblVersion.Text = "Version 3.5";
                     lblCopyRight.Text = "All Copy Reserved for Contoso 2006 - 2015";
                     stRegisted = "Registed";
                     stRegister = "Register Software";
                     lblVersion.Location = new Point(134, 93);
                     lblCopyRight.Location = new Point(50, 146);
                     lblRegistration.Location = new Point(118, 205);
                    break;
            }
        }
    }
}
