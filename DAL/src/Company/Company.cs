/*
 * Looks up one company's CompanyTable row by Company_No, passed as a query parameter, and maps all
 * its columns to Entity.ComponyInfo.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAL
{
    public class Company
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        public Entity.ComponyInfo getCompany(int Company_No)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@Company_No", Company_No) };
            return DALHelper.RowMap.First<Entity.ComponyInfo>(helper.executeQuery("select * from CompanyTable where Company_No = @Company_No", pl));
        }
    }
}
