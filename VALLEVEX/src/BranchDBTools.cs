/*
 * Turns a branch record into a database connection object that logs in with SQL credentials, so
 * callers can reach that branch's database.
 */
using System;

namespace VALLEVEX
{
    public class BranchDBTools
    {
        public BranchDBTools() { }
        public static IDataBase.IDataBase getDB(Entity.BranchDB.BranchDB Obj)
        {
            DBCreator.VALLEVEX.database _DB=new DBCreator.VALLEVEX.database();
            _DB.ConType = 'S';
            _DB.username = Obj.DB_USER;
            _DB.password = Obj.DB_PASSWORD;
            // With a named instance the server becomes address\instance. Otherwise the trimmed
            // address alone targets the default instance.
            if(!string.IsNullOrEmpty(Obj.SQLIns))
                _DB.serverName = Obj.IP_Adr.Trim() + "\\" + Obj.SQLIns.Trim();
            else
                _DB.serverName = Obj.IP_Adr.Trim();

            _DB.databaseName = Obj.DB_NAME;

            return _DB;
        }
    }
}
