/*
 * Runs startup in a fixed order where each step feeds the next. The database object goes into
 * every holder first, then the API settings and the machine name that later screens read from
 * cUserCookie. Next come this machine's settings, whose company number and language drive the
 * company lookup. The login dialog must return OK before frmMain is run; closing it ends the
 * program.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using VALLEVEX;

namespace ZalveRix
{
    static class Program
    {
        /// <summary>
        /// The shortest start: the connection file, the state holders, the settings, the company,
        /// the licence as the code reads it, the login, then the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            IDataBase.IDataBase db = DBSettings.getDBInfo();
            // Without a connection file the program stops after the message, before any holder is
            // set.
            if (db == null)
            {
                MessageBox.Show("لا يوجد ملف اتصال بقاعدة البيانات");
                return;
            }
            DAL.cSingletone.db = GSingleTone.db = DBCreator.cSingltone.db = cUserCookie.db = db;
            DBCreator.cSingltone.AppNO = cUserCookie.AppNO;
            cUserCookie.APIURL = ConfigurationManager.AppSettings["APIURL"];
            cUserCookie.APIID = ConfigurationManager.AppSettings["APIID"];
            cUserCookie.APIKey = ConfigurationManager.AppSettings["APIKEY"];
            // The machine name is the only machine id: frmLogin looks the machine up by it and
            // frmRegistration sends it to the API.
            cUserCookie.PCID = cUserCookie.PCNO = SettingsAPI.PCID = Environment.MachineName;
            AppSetting.Load_Settings();
            MCSetting.LoadSetting(cUserCookie.PCID);
            GSingleTone.Company_NO = MCSetting.Company_NO;
            GSingleTone.LANG = MCSetting.LANG;
            GSingleTone.getCompanyInfo();
            cUserCookie.componyInfo = GSingleTone.companyinfo;
            cUserCookie.CopyType = AFS.Current_Copy_Tpye = AFS.Get_Copy_Type(cUserCookie.PCNO);
            AFS.getForsmLevels();
            new Fix().FixYearSec();
            if (new frmLogin().ShowDialog() != DialogResult.OK)
                return;
            Application.Run(new frmMain());
        }
    }
}
