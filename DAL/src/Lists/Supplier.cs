/*
 * Reads one supplier's full SuppliersTable row by supplier_id, passed as a query parameter, and
 * maps it to Entity.Supplier.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAL
{
    public class Supplier
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        public Entity.Supplier getSupplier(int supplier_id)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@supplier_id", supplier_id) };
            return DALHelper.RowMap.First<Entity.Supplier>(helper.executeQuery("select * from SuppliersTable where supplier_id = @supplier_id", pl));
        }
    }
}
