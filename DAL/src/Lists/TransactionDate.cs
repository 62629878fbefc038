using System;

namespace DAL
{
    public class TransactionDate
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>When the latest transaction was stored; DateTime.MinValue with none.</summary>
        public DateTime getMaxDate()
        {
            return (DateTime?)helper.executeScalar("select max(Curr_DT) from TransactionsTable", null) ?? DateTime.MinValue;
        }
    }
}
