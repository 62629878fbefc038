/*
 * Lists each item group with the name of its printer, mapping the rows by hand rather than through
 * RowMap.
 */
using System.Collections.Generic;
using System.Data;

namespace DAL
{
    /// <summary>
    /// The kitchen printer of each item group.
    /// </summary>
    public class GroupsPrinter
    {
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        public List<Entity.GroupsPrinter> lst()
        {
            List<Entity.GroupsPrinter> ret = new List<Entity.GroupsPrinter>();
            // The (int) unboxing needs Group_ID to be a non-null int column; a null Printer_Name
            // becomes an empty string through DBNull.ToString.
            foreach (DataRow row in helper.executeQuery("select Group_ID,Printer_Name from GroupsPrinter").Rows)
                ret.Add(new Entity.GroupsPrinter() { Group_ID = (int)row["Group_ID"], Printer_Name = row["Printer_Name"].ToString() });
            return ret;
        }
    }
}
