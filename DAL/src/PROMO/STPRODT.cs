/*
 * Joins promotion lines in STPRODT to their STPROHD headers and lists each line's item code and
 * promotional price.
 */
using System.Collections.Generic;
using DALHelper;

namespace DAL.PROMO
{
    public class STPRODT
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>The lines of the promotions whose dates hold the server's today.</summary>
        public List<Entity.PROMO.STPRODT> getActivePro()
        {
            // Style 112 renders today as yyyymmdd text. The highest PRONO comes first, so an item
            // in two running promotions shows its newer line first.
            return RowMap.ToList<Entity.PROMO.STPRODT>(helper.executeQuery("SELECT D.ITMCODE, D.PROPRIC FROM STPRODT D, STPROHD H WHERE D.PRONO = H.PRONO"
                + " AND CONVERT(varchar, GETDATE(), 112) BETWEEN H.FDATE AND H.TDATE ORDER BY H.PRONO DESC, D.ID"));
        }
    }
}
