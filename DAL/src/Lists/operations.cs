/*
 * Reads operation types from OperationsTable: one by ID, those flagged ISVAT, or all or only the
 * active ones. Every query builds on the Cols select, so each result carries the same three
 * columns.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAL
{
    public class operations
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);
        private const string Cols = "select Operation_ID, Operation_Ar_Name, Active_Account from OperationsTable";

        public Entity.operations getDetails(int Operation_ID)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@Operation_ID", Operation_ID) };
            return DALHelper.RowMap.First<Entity.operations>(helper.executeQuery(Cols + " where Operation_ID = @Operation_ID", pl));
        }

        /// <summary>The operations that carry VAT.</summary>
        public List<Entity.operations> getVATTransactions()
        {
            return DALHelper.RowMap.ToList<Entity.operations>(helper.executeQuery(Cols + " where ISVAT = 1"));
        }

        /// <summary>With Active, only the operations in use.</summary>
        public List<Entity.operations> List(bool Active)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@Active", Active) };
            // The bool goes to SQL as a bit. With Active true, @Active = 0 is false, so only rows
            // with Active = 1 pass; with false, it is true, so every row passes.
            return DALHelper.RowMap.ToList<Entity.operations>(helper.executeQuery(Cols + " where Active = 1 or @Active = 0", pl));
        }
    }
}
