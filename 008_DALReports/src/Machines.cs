using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAL
{
    /// <summary>
    /// The registered workstations, each with its machine number.
    /// </summary>
    public class Machines
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>
        /// The workstation's registration, or null when it is not registered.
        /// </summary>
        public Entity.Machines getMachineInfo(string PC_NO)
        {
            List<SqlParameter> pl = new List<SqlParameter>();
            pl.Add(new SqlParameter("@PC_NO", PC_NO));
            DataTable dt = helper.executeQuery("select MCNO,PC_NO from Machines where PC_NO = @PC_NO", pl);
            if (dt.Rows.Count == 0) return null;
            return new Entity.Machines() { MCNO = (int)dt.Rows[0]["MCNO"], PC_NO = dt.Rows[0]["PC_NO"].ToString() };
        }

        public void FSave(Entity.Machines obj)
        {
            List<SqlParameter> pl = new List<SqlParameter>();
            pl.Add(new SqlParameter("@MCNO", obj.MCNO));
            pl.Add(new SqlParameter("@PC_NO", obj.PC_NO));
            helper.executeNonQuery("insert into Machines (MCNO,PC_NO) values (@MCNO,@PC_NO)", pl);
        }

        public int getNewMCNO()
        {
            return Convert.ToInt32(helper.executeScalar("select ISNULL(max(MCNO),0) + 1 from Machines", null));
        }
    }
}
