/*
 * Finds one customer in CustomersTable, reading all of its columns.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAL
{
    public class cCuostomer
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>The customer of filter.Customer_ID, or null.</summary>
        public Entity.Customer Find(Entity.Customer filter)
        {
            // Only Customer_ID is taken from filter; any other fields set on it do not narrow the
            // search.
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@Customer_ID", filter.Customer_ID) };
            return DALHelper.RowMap.First<Entity.Customer>(helper.executeQuery("select * from CustomersTable where Customer_ID = @Customer_ID", pl));
        }
    }
}
