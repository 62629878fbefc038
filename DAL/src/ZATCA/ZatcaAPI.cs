using System.Data;

namespace DAL.ZATCA
{
    public class ZatcaAPI
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>
        /// The environment marked active (0 Developer, 1 Simulation, 2 Core), or null when none is.
        /// </summary>
        public Entity.Zatca.ZatcaAPI getActiveAPI()
        {
            DataTable dt = helper.executeQuery("select top 1 API_ID from ZatcaAPI where ISACTIVE = 1");
            if (dt.Rows.Count == 0) return null;
            return new Entity.Zatca.ZatcaAPI() { API_ID = (int)dt.Rows[0]["API_ID"] };
        }
    }
}
