using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAL.Fitness
{
    /// <summary>
    /// A member's freezes: each holds the membership from S_Date to E_Date and adds Days to it.
    /// </summary>
    public class MembersFreez
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>
        /// Days left of the freeze found by the last isStoped, 0 when none.
        /// </summary>
        public int StopReminig { get; private set; }

        /// <summary>
        /// The days of the member's freezes that start on or after S_Date.
        /// </summary>
        public int getSumDays(int Member_ID, DateTime S_Date)
        {
            List<SqlParameter> pl = new List<SqlParameter>();
            pl.Add(new SqlParameter("@Member_ID", Member_ID));
            pl.Add(new SqlParameter("@S_Date", S_Date.Date));
            return Convert.ToInt32(helper.executeScalar("select ISNULL(sum(Days),0) from MembersFreez where Member_ID = @Member_ID and S_Date >= @S_Date", pl));
        }

        /// <summary>
        /// True when a freeze covers today; StopReminig then counts its days left after today.
        /// </summary>
        public bool isStoped(int Member_ID)
        {
            List<SqlParameter> pl = new List<SqlParameter>();
            pl.Add(new SqlParameter("@Member_ID", Member_ID));
            pl.Add(new SqlParameter("@Today", DateTime.Today));
            object E_Date = helper.executeScalar("select top 1 E_Date from MembersFreez where Member_ID = @Member_ID and S_Date <= @Today and E_Date >= @Today order by E_Date desc", pl);
            StopReminig = E_Date == null ? 0 : (((DateTime)E_Date).Date - DateTime.Today).Days;
            return E_Date != null;
        }
    }
}
