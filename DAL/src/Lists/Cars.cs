/*
 * Holds two small lookups by ID. Cars returns a car's number and type, and Drivers returns a
 * driver's name and phone, each read as one row from its own table.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAL
{
    public class Cars
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        public Entity.Cars getCar(int ID)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@ID", ID) };
            // Only CarNumber and CarType are selected; the ID is not read back.
            return DALHelper.RowMap.First<Entity.Cars>(helper.executeQuery("select CarNumber, CarType from Cars where ID = @ID", pl));
        }
    }

    public class Drivers
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        public Entity.Drivers getDriver(int ID)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@ID", ID) };
            return DALHelper.RowMap.First<Entity.Drivers>(helper.executeQuery("select DriverName, Phone from Drivers where ID = @ID", pl));
        }
    }
}
