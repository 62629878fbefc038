/*
 * Reads the user activity log for one user and an inclusive date range, joining UserLogs with
 * UsersTable and LogActions. It splits the stored timestamp into separate date and time text
 * columns and returns one anonymous object per log entry.
 */
using System.Collections.Generic;
using System.Linq;
using DALHelper;
using System.Data;
using System.Data.SqlClient;
using Entity;

namespace DAL.Reports
{
    public class UserLog
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        public List<object> getLogReport(int User_ID, int FDate, int TDate)
        {
            List<object> ret = new List<object>();
            List<SqlParameter> pl = new List<SqlParameter>();
            pl.Add(new SqlParameter("@FDate",FDate));
            pl.Add(new SqlParameter("@TDate",TDate));
            DataTable dt = helper.executeQuery(string.Format("select L.UserID,Full_Name,L.MCNO, L.Action_ID,Action_Desc,CONVERT (varchar,DT, 23) As Dat,CONVERT (varchar,DT, 24) As Tim,LogNote,Form_Title from UserLogs L,UsersTable U,LogActions A where L.UserId = U.ID and L.Action_ID = A.ID and L.UserID = {0} and  CONVERT (varchar,DT, 112) between @FDate and @TDate", User_ID),pl);
            
            foreach (DataRow row in dt.Rows)
            {
                ret.Add(new { UserID = row["UserID"], Full_Name = row["Full_Name"], MCNO = row["MCNO"], Action_ID = row["Action_ID"], Action_Desc = row["Action_Desc"], Form_Title = row["Form_Title"], Date = row["Dat"], Time = row["Tim"], Note = row["LogNote"] });

            }

            return ret;
        }



     
    }
}
