using System;
using System.Windows.Forms;
using VALLEVEX;

namespace ZalveRix
{
    static class Program
    {
        /// <summary>
        /// The shortest start: the connection file, the state holders, then the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            IDataBase.IDataBase db = DBSettings.getDBInfo();
            if (db == null)
            {
                MessageBox.Show("لا يوجد ملف اتصال بقاعدة البيانات");
                return;
            }
            DAL.cSingletone.db = db;
            Application.Run(new frmMain());
        }
    }
}
