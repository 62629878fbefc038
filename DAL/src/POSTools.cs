using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAL
{
    public class POSTools
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>The server's date as yyyyMMdd.</summary>
        public int getServerDateEn()
        {
            return Convert.ToInt32(helper.executeScalar("SELECT CONVERT(varchar, GETDATE(), 112)", null));
        }

        /// <summary>The issue date of the machine's open day, or 0.</summary>
        public int getOpenDayDate(string MCNO)
        {
            return Convert.ToInt32(helper.executeScalar("SELECT TOP 1 ISSDAT FROM POCLSDAY WHERE MCNO = @MC AND CLOSED = 0 ORDER BY shftDAY DESC",
                new List<SqlParameter> { new SqlParameter("@MC", MCNO) }));
        }
    }
}
