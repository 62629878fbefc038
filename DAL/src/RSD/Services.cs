/*
 * Reads drug movements from RSDTransactions that still have no NOTIFICATIONID, either all of them
 * or those of one year, movement and invoice number, ordered by TrID. Add_Notification stores the
 * service's NOTIFICATIONID and RC on a row found by its TrID. Once a non-null ID is stored there,
 * the row no longer appears in later lists.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAL.RSD
{
    /// <summary>
    /// Drug movements waiting for the track-and-trace service. MOVMNT: 1 accept, 2 return, 3 sale,
    /// 4 sale cancel.
    /// </summary>
    public class Services
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        public List<object> ListOperations()
        {
            return List("", new List<SqlParameter>());
        }

        public List<object> ListOperations(int ISSYEAR, int MOVMNT, int INVNO)
        {
            List<SqlParameter> pl = new List<SqlParameter>();
            pl.Add(new SqlParameter("@ISSYEAR", ISSYEAR));
            pl.Add(new SqlParameter("@MOVMNT", MOVMNT));
            pl.Add(new SqlParameter("@INVNO", INVNO));
            // The filter begins with " and" because List appends it after its own NOTIFICATIONID
            // condition.
            return List(" and ISSYEAR = @ISSYEAR and MOVMNT = @MOVMNT and INVNO = @INVNO", pl);
        }

        public void Add_Notification(int TrID, string NOTIFICATIONID, string RC)
        {
            List<SqlParameter> pl = new List<SqlParameter>();
            pl.Add(new SqlParameter("@NOTIFICATIONID", NOTIFICATIONID));
            pl.Add(new SqlParameter("@RC", RC));
            pl.Add(new SqlParameter("@TrID", TrID));
            // A TrID that matches no row changes nothing and raises no error.
            helper.executeNonQuery("update RSDTransactions set NOTIFICATIONID = @NOTIFICATIONID, RC = @RC where TrID = @TrID", pl);
        }

        /// <summary>
        /// Rows with no notification yet.
        /// </summary>
        private List<object> List(string Filter, List<SqlParameter> pl)
        {
            List<object> ret = new List<object>();
            DataTable dt = helper.executeQuery("select TrID,MOVMNT,XD,GLN,Prescription,GTIN,BN,SN from RSDTransactions where NOTIFICATIONID is null" + Filter + " order by TrID", pl);
            foreach (DataRow row in dt.Rows)
                ret.Add(new { TrID = (int)row["TrID"], MOVMNT = (int)row["MOVMNT"], XD = row["XD"].ToString(), GLN = row["GLN"].ToString(), Prescription = row["Prescription"].ToString(), GTIN = row["GTIN"].ToString(), BN = row["BN"].ToString(), SN = row["SN"].ToString() });
            return ret;
        }
    }
}
