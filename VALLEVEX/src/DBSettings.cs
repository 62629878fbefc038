/*
 * Builds the database settings for application number 1 from the startup folder using DBCreator's
 * Tools, and returns the resulting IDataBase, or null when none was produced.
 */
using DBCreator.VALLEVEX;
using System.Windows.Forms;
using IDataBase;

namespace VALLEVEX
{
    public class DBSettings
    {
        public static IDataBase.IDataBase getDBInfo()
        {
            DBCreator.VALLEVEX.Tools dbtools = new DBCreator.VALLEVEX.Tools();
            dbtools.AppNo = 1;
            dbtools.AppPath = Application.StartupPath;
            dbtools.DataBaseSettings();
            if (dbtools.db == null)
                return null;
            else
                return dbtools.db;
        }
    }
}
