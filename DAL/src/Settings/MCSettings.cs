using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAL
{
    /// <summary>
    /// The settings of a workstation (PCID).
    /// </summary>
    public class MCSettings
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);
        /// <summary>The workstation listed last; Save writes for it.</summary>
        private static string PCID;

        public List<Entity.MCSettings> ListSetting(string PCID)
        {
            MCSettings.PCID = PCID;
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@PCID", PCID) };
            return DALHelper.RowMap.ToList<Entity.MCSettings>(helper.executeQuery("select SettingName, SettingValue from MCSettings where PCID = @PCID", pl));
        }

        /// <summary>Updates the setting, or adds it when the workstation has none of that name.</summary>
        public bool Save(Entity.MCSettings setting)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@PCID", PCID), new SqlParameter("@Name", setting.SettingName), new SqlParameter("@Value", setting.SettingValue) };
            return helper.executeNonQuery("update MCSettings set SettingValue = @Value where PCID = @PCID and SettingName = @Name", pl) > 0
                || helper.executeNonQuery("insert into MCSettings (PCID, SettingName, SettingValue) values (@PCID, @Name, @Value)", pl) > 0;
        }
    }
}
