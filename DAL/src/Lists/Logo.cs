using System.Collections.Generic;

namespace DAL
{
    /// <summary>
    /// The extra logos printed on invoices.
    /// </summary>
    public class Logo
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        public List<Entity.Logo> List()
        {
            return DALHelper.RowMap.ToList<Entity.Logo>(helper.executeQuery("select Logo_Files from Logo order by ID"));
        }
    }
}
