using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAL
{
    public class AppSettings
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        public List<Entity.AppSetting> List()
        {
            return DALHelper.RowMap.ToList<Entity.AppSetting>(helper.executeQuery("select SettingName, SettingValue from AppSettings"));
        }

        /// <summary>
        /// Returns the filter with the value of its SettingName, null when there is no such row.
        /// </summary>
        public Entity.AppSetting getValue(Entity.AppSetting filter)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@Name", filter.SettingName) };
            filter.SettingValue = helper.executeScalar("select SettingValue from AppSettings where SettingName = @Name", pl) as string;
            return filter;
        }
    }
}
