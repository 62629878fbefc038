using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAL
{
    public class Certificates
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>Set by Load: the workstation's row marks a copy from before the certificates.</summary>
        public bool IS_OLD_COPY { get; set; }

        /// <summary>The certificate of the workstation, or null.</summary>
        public Entity.Certificates Load(string PC_NO)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@PC_NO", PC_NO) };
            DataTable dt = helper.executeQuery("select * from Certificates where PC_NO = @PC_NO", pl);
            IS_OLD_COPY = dt.Rows.Count > 0 && (bool)dt.Rows[0]["OLD_COPY"];
            return DALHelper.RowMap.First<Entity.Certificates>(dt);
        }
    }
}
