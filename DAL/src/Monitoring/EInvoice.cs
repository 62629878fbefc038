using System;
using System.Data;

namespace DAL.Monitoring
{
    /// <summary>
    /// E-invoice counts for the monitoring heartbeat.
    /// </summary>
    public class EInvoice
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        public string LastError { get; private set; }

        /// <summary>
        /// Counts the sent ('1') and pending ('0') e-invoices. A failed read gives false and the
        /// cause in LastError.
        /// </summary>
        public bool TryGetInvoiceCounts(out long sentCount, out long pendingCount)
        {
            sentCount = 0;
            pendingCount = 0;
            try
            {
                DataRow row = helper.executeQuery("select ISNULL(sum(case when STATUS = '1' then 1 else 0 end),0) As Sent,ISNULL(sum(case when STATUS = '0' then 1 else 0 end),0) As Pending from EInvoice").Rows[0];
                sentCount = Convert.ToInt64(row["Sent"]);
                pendingCount = Convert.ToInt64(row["Pending"]);
                return true;
            }
            catch (Exception ex)
            {
                LastError = ex.Message;
                return false;
            }
        }
    }
}
