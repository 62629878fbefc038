/*
 * Saves a user log entry by handing it straight to DAL.UsersLog.FSave, with a new DAL object for
 * each call.
 */
using DAL;
using System.Windows.Forms;

namespace VALLEVEX
{
    public static class UserLog
    {
        public static void Create( Entity.UserLogs log)
        {
            DAL.UsersLog _DAL = new DAL.UsersLog();
            _DAL.FSave(log);
        }
    }
}
