/*
 * Compares the installed application's file version with the newest version in the update records.
 * When the installed one is older, it warns the user, starts the updater beside the executable and
 * exits. getCurrVertion sets the shared CurVer field, so CheckAppVerstion calls it first.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
namespace VALLEVEX
{
    public static class LANUpdater
    {
        static string ZalveRixAppPath = Application.StartupPath + "\\ZalveRix Software.exe";
        static Version CurVer;
        public static void UpdateSystem()
        {
            string startFile = Application.StartupPath + "\\LAN_Updater.exe";
            Process.Start(@startFile);
            Application.Exit();
        }
        public static void CheckAppVerstion()
        {
            getCurrVertion();
            DAL.UpdateFiles UpDat = new DAL.UpdateFiles();
            Entity.UpdateFiles UpATT = UpDat.getLast();
            if (UpATT != null)
                if (UpATT.ID > 0)
                    if (CurVer < new Version(UpATT.Ver))
                    {
                        MessageBox.Show("قم بإغلاق الشاشة الحالية لفتح المحدث"
                          , "Please Update the Copy - الرجاء تحديث النسخه ");
                        UpdateSystem();
                    }
        }
        public static string getCurrVertion()
        {
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(ZalveRixAppPath);
            CurVer = new Version(fvi.FileVersion);
            return CurVer.ToString();
        }
    }
}
