/*
 * Keeps the tax authority's response for each cleared invoice in ClearedInvoice and reads it back.
 * Save writes a new row on every call. getEInvoice finds a row by year, operation, date, machine
 * and number, and joins the matching EInvoice row for its UIID.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAL.ZATCA
{
    /// <summary>
    /// Standard invoices as the tax authority returned them on clearance.
    /// </summary>
    public class ClearedInvoice
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        public void Save(int ISSYEAR, int MOVMNT, int MCNO, int ISSDAT, int INVNO, string INVHASH, string INVOICE, string STATUS, string QR)
        {
            List<SqlParameter> pl = new List<SqlParameter>();
            pl.Add(new SqlParameter("@ISSYEAR", ISSYEAR));
            pl.Add(new SqlParameter("@MOVMNT", MOVMNT));
            pl.Add(new SqlParameter("@MCNO", MCNO));
            pl.Add(new SqlParameter("@ISSDAT", ISSDAT));
            pl.Add(new SqlParameter("@INVNO", INVNO));
            pl.Add(new SqlParameter("@INVHASH", INVHASH));
            pl.Add(new SqlParameter("@INVOICE", INVOICE));
            pl.Add(new SqlParameter("@STATUS", STATUS));
            pl.Add(new SqlParameter("@QR", QR));
            helper.executeNonQuery("insert into ClearedInvoice (ISSYEAR,MOVMNT,MCNO,ISSDAT,INVNO,INVHASH,INVOICE,STATUS,QR) values (@ISSYEAR,@MOVMNT,@MCNO,@ISSDAT,@INVNO,@INVHASH,@INVOICE,@STATUS,@QR)", pl);
        }

        /// <summary>
        /// The cleared invoice with the UUID of the e-invoice it was made from, or null.
        /// </summary>
        public Entity.Zatca.EInvoice getEInvoice(int Year, int MOVMNT, int ISSDAT, int MCNO, int INVNO)
        {
            List<SqlParameter> pl = new List<SqlParameter>();
            pl.Add(new SqlParameter("@Year", Year));
            pl.Add(new SqlParameter("@MOVMNT", MOVMNT));
            pl.Add(new SqlParameter("@ISSDAT", ISSDAT));
            pl.Add(new SqlParameter("@MCNO", MCNO));
            pl.Add(new SqlParameter("@INVNO", INVNO));
            // The join to EInvoice matches year, operation, number and machine, but not ISSDAT.
            // Being a left join, it keeps the cleared invoice when no EInvoice row exists, and
            // UIID then reads as an empty string.
            DataTable dt = helper.executeQuery("select C.INVOICE,C.QR,C.INVHASH,E.UIID from ClearedInvoice C left join EInvoice E on E.ISSYEAR = C.ISSYEAR and E.MOVMNT = C.MOVMNT and E.INVNO = C.INVNO and E.MCNO = C.MCNO"
                + " where C.ISSYEAR = @Year and C.MOVMNT = @MOVMNT and C.ISSDAT = @ISSDAT and C.MCNO = @MCNO and C.INVNO = @INVNO", pl);
            // No cleared row gives null. When rows are found, only the first is used and STATUS is
            // always set to true.
            if (dt.Rows.Count == 0) return null;
            DataRow row = dt.Rows[0];
            return new Entity.Zatca.EInvoice() { INVOICE = row["INVOICE"].ToString(), QR = row["QR"].ToString(), INVHASH = row["INVHASH"].ToString(), UIID = row["UIID"].ToString(), STATUS = true };
        }
    }
}
