using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DALHelper;

namespace DAL
{
    /// <summary>
    /// Items by the code of one of their units, with that unit's prices; stock is in base units.
    /// </summary>
    public class Item
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        // Stock sums every warehouse when @WH is 0. The unit with the fewest base units comes first.
        const string Select = "SELECT TOP 1 I.Item_ID AS ID, B.barcode AS ItemCode, I.ItemDescription, I.ItemDescription_En, U.UnitName, I.ItemBPrice, B.QtyinUnite,"
            + " B.untspric AS SalesPrice, B.untmspric AS MinPrice, B.HSPrice, I.ItemLastCost, I.ISVAT, I.isService, I.LK, I.SCALE, I.GroupID, I.ItemNote,"
            + " (SELECT ISNULL(SUM(S.Stock), 0) FROM ItemStock S WHERE S.Item_ID = I.Item_ID AND (@WH = 0 OR S.WH_NO = @WH)) AS Stock"
            + " FROM Barcodes B JOIN ItemsTable I ON I.Item_ID = B.Item_ID LEFT JOIN UnitsTable U ON U.Unit_ID = B.Unit_ID WHERE ";

        Entity.item Query(string where, object value, int WH_NO)
        {
            return RowMap.First<Entity.item>(helper.executeQuery(Select + where + " ORDER BY B.QtyinUnite",
                new List<SqlParameter> { new SqlParameter("@V", value), new SqlParameter("@WH", WH_NO) }));
        }

        public Entity.item ItemQuery(string code)
        {
            return Query("B.barcode = @V", code, 0);
        }

        /// <summary>As ItemQuery, with the stock of one warehouse.</summary>
        public Entity.item ItemQueryN(string code, int WH_NO)
        {
            return Query("B.barcode = @V", code, WH_NO);
        }

        public Entity.item getByID(int ID)
        {
            return Query("I.Item_ID = @V", ID, 0);
        }

        public decimal getItemStock(int WH_NO, int Item_ID)
        {
            return Convert.ToDecimal(helper.executeScalar("SELECT SUM(Stock) FROM ItemStock WHERE WH_NO = @WH AND Item_ID = @ID",
                new List<SqlParameter> { new SqlParameter("@WH", WH_NO), new SqlParameter("@ID", Item_ID) }));
        }

        /// <summary>The price of the item's last purchase line (1 or 26), per base unit.</summary>
        public decimal LastPrice(int Item_ID)
        {
            return Convert.ToDecimal(helper.executeScalar("SELECT TOP 1 Item_Price FROM TransactionsDetails WHERE Item_ID = @ID AND Operation_ID IN (1, 26) ORDER BY ISSDAT DESC, ID DESC",
                new List<SqlParameter> { new SqlParameter("@ID", Item_ID) }));
        }

        /// <summary>The minimum price of every unit of the items in a comma list of IDs, by unit code.</summary>
        public List<Entity.item> getItemsMinSalesPrice(string IDs)
        {
            List<SqlParameter> pl = new List<SqlParameter>();
            foreach (string s in IDs.Split(','))
                if (int.TryParse(s, out int id)) pl.Add(new SqlParameter("@i" + pl.Count, id));
            if (pl.Count == 0) return new List<Entity.item>();
            return RowMap.ToList<Entity.item>(helper.executeQuery("SELECT Item_ID AS ID, barcode AS ItemCode, untmspric AS MinPrice FROM Barcodes WHERE Item_ID IN ("
                + string.Join(",", pl.ConvertAll(p => p.ParameterName)) + ")", pl));
        }
    }
}
