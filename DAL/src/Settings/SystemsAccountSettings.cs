using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAL.Settings
{
    /// <summary>
    /// The accounts that a system (System_ID) posts to, each under its own ID.
    /// </summary>
    public class SystemsAccountSettings
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        public List<Entity.Settings.SystemsAccountSettings> List(Entity.Settings.SystemsAccountSettings filter)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@System_ID", filter.System_ID) };
            return DALHelper.RowMap.ToList<Entity.Settings.SystemsAccountSettings>(helper.executeQuery("select System_ID, ID, Account_ID from SystemsAccountSettings where System_ID = @System_ID", pl));
        }
    }
}
