/*
 * Loads a machine's stored certificate, secret and private key for one API_ID from ZatcaCert, as
 * text.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAL.ZATCA
{
    public class ZatcaCert
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>
        /// The machine's last certificate for the environment, or null when it has none.
        /// </summary>
        public Entity.Zatca.ZatcaCert LoadCerificate(string MCNO, int API_ID)
        {
            List<SqlParameter> pl = new List<SqlParameter>();
            pl.Add(new SqlParameter("@MCNO", MCNO));
            pl.Add(new SqlParameter("@API_ID", API_ID));
            // Ordering by ID descending with top 1 picks the newest row, so a newer certificate
            // takes precedence on read. Null columns come back as empty strings through ToString.
            DataTable dt = helper.executeQuery("select top 1 CERTIFICATE,SECRET,PRIVATEKEY from ZatcaCert where MCNO = @MCNO and API_ID = @API_ID order by ID desc", pl);
            if (dt.Rows.Count == 0) return null;
            DataRow row = dt.Rows[0];
            return new Entity.Zatca.ZatcaCert() { CERTIFICATE = row["CERTIFICATE"].ToString(), SECRET = row["SECRET"].ToString(), PRIVATEKEY = row["PRIVATEKEY"].ToString() };
        }
    }
}
