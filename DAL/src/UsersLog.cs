using DALHelper;

namespace DAL
{
    public class UsersLog
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>Writes one action of a user, stamped with the server's time.</summary>
        public void FSave(Entity.UserLogs log)
        {
            helper.executeNonQuery("INSERT INTO UserLogs (UserID, MCNO, Action_ID, DT, LogNote, Form_Title) VALUES (@UserID, @MCNO, @Action_ID, GETDATE(), @LogNote, @Form_Title)",
                RowMap.Params(log, "UserID,MCNO,Action_ID,LogNote,Form_Title"));
        }
    }
}
