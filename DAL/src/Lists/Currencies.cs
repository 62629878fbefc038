/*
 * Reads one currency's full Currencies row by Currency_ID, passed as a query parameter, and maps
 * it to Entity.Currencies.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAL
{
    public class Currencies
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        public Entity.Currencies getCurrancy(int Currency_ID)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@Currency_ID", Currency_ID) };
            return DALHelper.RowMap.First<Entity.Currencies>(helper.executeQuery("select * from Currencies where Currency_ID = @Currency_ID", pl));
        }
    }
}
