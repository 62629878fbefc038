/*
 * Reads and updates fiscal years in YearsTable, each with its SecCode and CurDt. The current year
 * is the row with the highest year number, and SecCode is the only field written back.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAL
{
    public class cYear
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>The latest year.</summary>
        public Entity.cYear geCurrentYear()
        {
            // Sorting descending with top 1 picks the highest year number, whatever order the rows
            // are stored in.
            return DALHelper.RowMap.First<Entity.cYear>(helper.executeQuery("select top 1 year, SecCode, CurDt from YearsTable order by year desc"));
        }

        public List<Entity.cYear> lstAllYears()
        {
            return DALHelper.RowMap.ToList<Entity.cYear>(helper.executeQuery("select year, SecCode, CurDt from YearsTable order by year"));
        }

        public Entity.cYear geYearData(int year)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@year", year) };
            return DALHelper.RowMap.First<Entity.cYear>(helper.executeQuery("select year, SecCode, CurDt from YearsTable where year = @year", pl));
        }

        public void UpdateSecurity(Entity.cYear yr)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@year", yr.year), new SqlParameter("@SecCode", yr.SecCode) };
            // A year with no row in YearsTable matches nothing, so nothing is changed.
            helper.executeNonQuery("update YearsTable set SecCode = @SecCode where year = @year", pl);
        }
    }
}
