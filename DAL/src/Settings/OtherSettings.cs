using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAL
{
    public class OtherSettings
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>Stores whether quotations turn into customer orders (setting QUTORD); gives the rows written.</summary>
        public int QutationToCustomerOrder(bool Status)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@Value", Status.ToString()) };
            return helper.executeNonQuery("update AppSettings set SettingValue = @Value where SettingName = 'QUTORD'", pl);
        }
    }
}
