using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DAL
{
    /// <summary>
    /// The extra logos printed on A4 invoices (LogosTable).
    /// </summary>
    public class Logo
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        public List<Entity.Logo> List()
        {
            List<Entity.Logo> ret = new List<Entity.Logo>();
            foreach (DataRow row in helper.executeQuery("select Logo_Files from LogosTable order by ID").Rows)
                ret.Add(new Entity.Logo { Logo_Files = (byte[])row["Logo_Files"] });
            return ret;
        }
    }

    public class Cars
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>
        /// Null when there is no car of that ID.
        /// </summary>
        public Entity.Cars getCar(int CarID)
        {
            DataTable dt = helper.executeQuery("select CarNumber, CarType from CarsTable where CarID = @ID", new List<SqlParameter> { new SqlParameter("@ID", CarID) });
            if (dt.Rows.Count == 0) return null;
            return new Entity.Cars { CarNumber = dt.Rows[0]["CarNumber"].ToString(), CarType = dt.Rows[0]["CarType"].ToString() };
        }
    }

    public class Drivers
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>
        /// Null when there is no driver of that ID.
        /// </summary>
        public Entity.Drivers getDriver(int DriverID)
        {
            DataTable dt = helper.executeQuery("select DriverName, Phone from DriversTable where DriverID = @ID", new List<SqlParameter> { new SqlParameter("@ID", DriverID) });
            if (dt.Rows.Count == 0) return null;
            return new Entity.Drivers { DriverName = dt.Rows[0]["DriverName"].ToString(), Phone = dt.Rows[0]["Phone"].ToString() };
        }
    }
}
