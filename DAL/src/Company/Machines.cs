/*
 * Registers workstations in the Machines table and finds a workstation's machine number by its
 * PC_NO. getNewMCNO supplies the next number, which FSave can then store together with a PC_NO.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAL
{
    /// <summary>
    /// The registered workstations and their machine numbers.
    /// </summary>
    public class Machines
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        public Entity.Machines getMachineInfo(string PC_NO)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@PC_NO", PC_NO) };
            return DALHelper.RowMap.First<Entity.Machines>(helper.executeQuery("select MCNO, PC_NO from Machines where PC_NO = @PC_NO", pl));
        }

        public void FSave(Entity.Machines obj)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@MCNO", obj.MCNO), new SqlParameter("@PC_NO", obj.PC_NO) };
            helper.executeNonQuery("insert into Machines (MCNO, PC_NO) values (@MCNO, @PC_NO)", pl);
        }

        public int getNewMCNO()
        {
            // An empty table gives isnull(null, 0) + 1 = 1; a highest MCNO of 7 gives 8.
            return System.Convert.ToInt32(helper.executeScalar("select isnull(max(MCNO), 0) + 1 from Machines", null));
        }
    }
}
