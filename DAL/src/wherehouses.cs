using System.Collections.Generic;
using System.Data.SqlClient;
using DALHelper;

namespace DAL
{
    public class wherehouses
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>An unknown number gives an empty warehouse (number 0), never null.</summary>
        public Entity.wherehouses getWherehouse(int wh_no)
        {
            return RowMap.First<Entity.wherehouses>(helper.executeQuery("SELECT wh_no, wh_desc FROM Wherehouses WHERE wh_no = @N",
                new List<SqlParameter> { new SqlParameter("@N", wh_no) })) ?? new Entity.wherehouses();
        }

        /// <summary>The warehouse of a document's lines of one operation, or null when it has none.</summary>
        public Entity.wherehouses getWHFromTransaction(int Transaction_ID, int Operation_ID)
        {
            return RowMap.First<Entity.wherehouses>(helper.executeQuery("SELECT TOP 1 W.wh_no, W.wh_desc FROM TransactionsDetails D, Wherehouses W"
                + " WHERE D.WH_NO = W.wh_no AND D.Transaction_ID = @ID AND D.Operation_ID = @M",
                new List<SqlParameter> { new SqlParameter("@ID", Transaction_ID), new SqlParameter("@M", Operation_ID) }));
        }
    }
}
