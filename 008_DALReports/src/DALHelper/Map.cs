using System;
using System.Collections.Generic;
using System.Data;

namespace DAL
{
    /// <summary>
    /// Fills entities from query rows: each column sets the property of its name, and NULL leaves
    /// the property's default.
    /// </summary>
    internal static class Map
    {
        public static List<T> List<T>(DataTable dt) where T : new()
        {
            List<T> ret = new List<T>();
            foreach (DataRow row in dt.Rows)
                ret.Add(One<T>(row));
            return ret;
        }

        /// <summary>The first row, or null when there is none.</summary>
        public static T First<T>(DataTable dt) where T : class, new()
        {
            return dt.Rows.Count == 0 ? null : One<T>(dt.Rows[0]);
        }

        private static T One<T>(DataRow row) where T : new()
        {
            T obj = new T();
            foreach (DataColumn c in row.Table.Columns)
            {
                var p = typeof(T).GetProperty(c.ColumnName);
                if (p != null && !row.IsNull(c))
                    p.SetValue(obj, Convert.ChangeType(row[c], p.PropertyType));
            }
            return obj;
        }
    }
}
