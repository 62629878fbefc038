/*
 * Checks a user's sign-in against UsersTable and reads that user's rows from UserPermissions.
 * Login selects only ID, Full_Name and Box_Acc_ID, so this class's queries never return the
 * password column.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace DAL
{
    public class Users
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>
        /// The user of that name whose stored password hash is Password, or null.
        /// </summary>
        public Entity.User Login(string User_Name, string Password)
        {
            // Password is compared with User_Password exactly as passed in, so callers must supply
            // it in the form the column stores.
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@User_Name", User_Name), new SqlParameter("@Password", Password) };
            return DALHelper.RowMap.First<Entity.User>(helper.executeQuery("select ID, Full_Name, Box_Acc_ID from UsersTable where User_Name = @User_Name and User_Password = @Password", pl));
        }

        public List<Entity.UserPermissions> getPermissions(int User_ID)
        {
            List<SqlParameter> pl = new List<SqlParameter> { new SqlParameter("@User_ID", User_ID) };
            return DALHelper.RowMap.ToList<Entity.UserPermissions>(helper.executeQuery("select * from UserPermissions where User_ID = @User_ID", pl));
        }
    }
}
