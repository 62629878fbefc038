/*
 * Saves and reads document lines in TransactionsDetails. Save inserts or updates one line through
 * the Cols list, and delete and Delete remove lines. The two readers return a document's lines,
 * optionally for one operation only, joined with item, unit and warehouse names and ordered by
 * INVLN, then ID.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DALHelper;

namespace DAL
{
    /// <summary>
    /// Document lines, read with the English names of the item and unit and the warehouse name.
    /// </summary>
    public class TransactionsDT
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>
        /// These are the columns written on insert and update. ID is left out because the update
        /// keys on it and the insert gets it back.
        /// </summary>
        const string Cols = "Transaction_ID,Operation_ID,ISSYEAR,ISSDAT,INVNO,INVLN,Item_ID,Item_Code,ItemDescription,UnitName,Item_Note,WH_NO,Expired,isSent,"
            + "Item_Cost,Item_Price,Item_qty,Unit_Qty,Item_Total,Item_Discount,VAT,VATAMT,bonus,Item_Min_Price,TAX1,TAX1LIN,Item_SN,Item_BN,RegisterNO,S_Date,E_Date";

        /// <summary>
        /// The unit comes through the Barcodes row that matches both Item_Code and Item_ID. All
        /// joins are left joins, so a line without a matching item, barcode or warehouse still
        /// appears, with null names.
        /// </summary>
        const string Select = "SELECT D.*, I.ItemDescription_En, U.En_UnitName, W.wh_desc AS WH_DESC FROM TransactionsDetails D"
            + " LEFT JOIN ItemsTable I ON I.Item_ID = D.Item_ID LEFT JOIN Barcodes B ON B.barcode = D.Item_Code AND B.Item_ID = D.Item_ID"
            + " LEFT JOIN UnitsTable U ON U.Unit_ID = B.Unit_ID LEFT JOIN Wherehouses W ON W.wh_no = D.WH_NO WHERE D.Transaction_ID = @ID";

        /// <summary>Inserts a line with ID 0 and returns the new ID; any other ID is updated.</summary>
        public int Save(Entity.TransactionDT dt)
        {
            if (dt.ID > 0)
            {
                helper.executeNonQuery(RowMap.Update("TransactionsDetails", Cols, "ID"), RowMap.Params(dt, Cols + ",ID"));
                return dt.ID;
            }
            // An ID of zero or below also takes this path. SCOPE_IDENTITY in the same batch
            // returns the identity just inserted; dt.ID is not set here, so the caller must keep
            // the returned value.
            return Convert.ToInt32(helper.executeScalar(RowMap.Insert("TransactionsDetails", Cols) + " SELECT SCOPE_IDENTITY()", RowMap.Params(dt, Cols)));
        }

        /// <summary>Removes the lines of one operation from a document.</summary>
        public void delete(int Transaction_ID, int Operation_ID)
        {
            helper.executeNonQuery("DELETE FROM TransactionsDetails WHERE Transaction_ID = @ID AND Operation_ID = @M",
                new List<SqlParameter> { new SqlParameter("@ID", Transaction_ID), new SqlParameter("@M", Operation_ID) });
        }

        /// <summary>Removes one line; a transfer's outgoing line (23) takes with it one incoming (24) copy of it.</summary>
        public void Delete(Entity.TransactionDT dt)
        {
            helper.executeNonQuery("DELETE FROM TransactionsDetails WHERE ID = @ID OR ID = (SELECT MIN(ID) FROM TransactionsDetails WHERE @Operation_ID = 23 AND Operation_ID = 24"
                + " AND Transaction_ID = @Transaction_ID AND INVLN = @INVLN AND Item_ID = @Item_ID AND Item_qty = @Item_qty AND Unit_Qty = @Unit_Qty)",
                RowMap.Params(dt, "ID,Operation_ID,Transaction_ID,INVLN,Item_ID,Item_qty,Unit_Qty"));
        }

        public List<Entity.TransactionDT> getTransactionDetails(int Transaction_ID)
        {
            return RowMap.ToList<Entity.TransactionDT>(helper.executeQuery(Select + " ORDER BY D.INVLN, D.ID",
                new List<SqlParameter> { new SqlParameter("@ID", Transaction_ID) }));
        }

        public List<Entity.TransactionDT> getTransactionDetails(int Transaction_ID, int Operation_ID)
        {
            return RowMap.ToList<Entity.TransactionDT>(helper.executeQuery(Select + " AND D.Operation_ID = @M ORDER BY D.INVLN, D.ID",
                new List<SqlParameter> { new SqlParameter("@ID", Transaction_ID), new SqlParameter("@M", Operation_ID) }));
        }
    }
}
