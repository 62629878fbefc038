using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DALHelper;

namespace DAL
{
    /// <summary>
    /// POS business days of a machine; a stored day is open (CLOSED 0) or closed (1).
    /// </summary>
    public class POCLSDAY
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>
        /// Sets CLOSED: 1 when the day is closed, 0 when another day of the machine is still open,
        /// else -1 (a new day, or this day open).
        /// </summary>
        public void DayCheck(Entity.PODAY day)
        {
            DataRow r = helper.executeQuery("SELECT (SELECT COUNT(*) FROM POCLSDAY WHERE MCNO = @MCNO AND shftDAY = @shftDAY AND CLOSED = 1) AS C,"
                + " (SELECT COUNT(*) FROM POCLSDAY WHERE MCNO = @MCNO AND shftDAY <> @shftDAY AND CLOSED = 0) AS O", RowMap.Params(day, "MCNO,shftDAY")).Rows[0];
            day.CLOSED = Convert.ToInt32(r["C"]) > 0 ? 1 : Convert.ToInt32(r["O"]) > 0 ? 0 : -1;
        }

        /// <summary>Opens the day unless it is already stored.</summary>
        public void PPOCLSDAY(Entity.PODAY day)
        {
            helper.executeNonQuery("INSERT INTO POCLSDAY (MCNO, shftYEAR, shftDAY, ISSDAT, CLOSED) SELECT @MCNO, @shftYEAR, @shftDAY, @ISSDAT, 0"
                + " WHERE NOT EXISTS (SELECT ID FROM POCLSDAY WHERE MCNO = @MCNO AND shftDAY = @shftDAY)", RowMap.Params(day, "MCNO,shftYEAR,shftDAY,ISSDAT"));
        }
    }
}
