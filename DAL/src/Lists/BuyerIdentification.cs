using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAL
{
    /// <summary>
    /// The kinds of buyer identification of the e-invoice (code, Arabic and English names).
    /// </summary>
    public class BuyerIdentification
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>With Active, only the kinds in use.</summary>
        public List<Entity.BuyerIdentification> List(bool Active)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@Active", Active) };
            return DALHelper.RowMap.ToList<Entity.BuyerIdentification>(helper.executeQuery("select code, DescAr, DescEn from BuyerIdentification where Active = 1 or @Active = 0", pl));
        }

        /// <summary>The kind of that code; an unknown code gives one with no names.</summary>
        public Entity.BuyerIdentification getIdentification(string code)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@code", code) };
            return DALHelper.RowMap.First<Entity.BuyerIdentification>(helper.executeQuery("select code, DescAr, DescEn from BuyerIdentification where code = @code", pl)) ?? new Entity.BuyerIdentification();
        }
    }
}
