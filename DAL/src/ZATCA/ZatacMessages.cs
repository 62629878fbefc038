/*
 * Records one message from the tax authority about an invoice, identified by year, date, machine,
 * number and operation, as a new ZatacMessages row.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAL.ZATCA
{
    public class ZatacMessages
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        public void Save(Entity.Zatca.ZatacMessages obj)
        {
            List<SqlParameter> pl = new List<SqlParameter>();
            pl.Add(new SqlParameter("@ISSYEAR", obj.ISSYEAR));
            pl.Add(new SqlParameter("@ISSDAT", obj.ISSDAT));
            pl.Add(new SqlParameter("@MCNO", obj.MCNO));
            pl.Add(new SqlParameter("@INVNO", obj.INVNO));
            pl.Add(new SqlParameter("@MOVMNT", obj.MOVMNT));
            pl.Add(new SqlParameter("@category", obj.category));
            pl.Add(new SqlParameter("@code", obj.code));
            pl.Add(new SqlParameter("@message", obj.message));
            // MType is written as its ToString text.
            pl.Add(new SqlParameter("@MType", obj.MType.ToString()));
            // Each call inserts a new row, so repeated messages for the same invoice are kept side
            // by side.
            helper.executeNonQuery("insert into ZatacMessages (ISSYEAR,ISSDAT,MCNO,INVNO,MOVMNT,category,code,message,MType) values (@ISSYEAR,@ISSDAT,@MCNO,@INVNO,@MOVMNT,@category,@code,@message,@MType)", pl);
        }
    }
}
