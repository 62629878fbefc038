using System;
using System.Windows.Forms;

namespace ZalveRix
{
    static class Program
    {
        /// <summary>
        /// The shortest start: the main window and nothing before it.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
