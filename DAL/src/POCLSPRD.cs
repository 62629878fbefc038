/*
 * Tracks POS shifts in POCLSPRD, keyed by machine, year, day and shift number. A new shift takes
 * its number from getNewShift and is stored with Save; ChangeStatus later rewrites only its
 * Status. Every lookup goes through Find, which appends one condition to the shared Select.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DALHelper;

namespace DAL
{
    /// <summary>
    /// POS shifts: numbered per machine and business day; Status -1 is open, 0 closed.
    /// </summary>
    public class POCLSPRD
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>
        /// The trailing space lets Find append a condition that starts with AND, and TOP 1 makes
        /// each lookup yield a single row.
        /// </summary>
        const string Select = "SELECT TOP 1 MCNO, Shift, shftYEAR, shftDAY, Status, ISSDAT FROM POCLSPRD WHERE MCNO = @MC ";

        Entity.POCLSPRD Find(string where, int MCNO, int shftYEAR, int shftDAY, int n)
        {
            return RowMap.First<Entity.POCLSPRD>(helper.executeQuery(Select + where, new List<SqlParameter> {
                new SqlParameter("@MC", MCNO), new SqlParameter("@Y", shftYEAR), new SqlParameter("@D", shftDAY), new SqlParameter("@N", n) }));
        }

        public Entity.POCLSPRD getShiftStatus(int shftYEAR, int shftDAY, int MCNO, int Shift)
        {
            return Find("AND shftYEAR = @Y AND shftDAY = @D AND Shift = @N", MCNO, shftYEAR, shftDAY, Shift);
        }

        public Entity.POCLSPRD getShift(int shftYEAR, int shftDAY, int MCNO, int Status)
        {
            return Find("AND shftYEAR = @Y AND shftDAY = @D AND Status = @N ORDER BY Shift DESC", MCNO, shftYEAR, shftDAY, Status);
        }

        /// <summary>The machine's newest open shift, or null.</summary>
        public Entity.POCLSPRD GetOpenShift(int MCNO)
        {
            // Find always binds @MC, @Y, @D and @N, so these zeros only fill the unused ones; the
            // search spans every day on the machine.
            return Find("AND Status = -1 ORDER BY ID DESC", MCNO, 0, 0, 0);
        }

        public int getNewShift(int shftYEAR, int shftDAY, int MCNO)
        {
            // Numbers restart per machine and day: the first shift gets 1, and after shifts 1 and
            // 2 the next is 3.
            return Convert.ToInt32(helper.executeScalar("SELECT ISNULL(MAX(Shift), 0) + 1 FROM POCLSPRD WHERE MCNO = @MC AND shftYEAR = @Y AND shftDAY = @D",
                new List<SqlParameter> { new SqlParameter("@MC", MCNO), new SqlParameter("@Y", shftYEAR), new SqlParameter("@D", shftDAY) }));
        }

        public void Save(Entity.POCLSPRD s)
        {
            helper.executeNonQuery(RowMap.Insert("POCLSPRD", "MCNO,Shift,shftYEAR,shftDAY,Status,ISSDAT"), RowMap.Params(s, "MCNO,Shift,shftYEAR,shftDAY,Status,ISSDAT"));
        }

        public void ChangeStatus(Entity.POCLSPRD s)
        {
            helper.executeNonQuery("UPDATE POCLSPRD SET Status = @Status WHERE MCNO = @MCNO AND Shift = @Shift AND shftYEAR = @shftYEAR AND shftDAY = @shftDAY",
                RowMap.Params(s, "Status,MCNO,Shift,shftYEAR,shftDAY"));
        }
    }
}
