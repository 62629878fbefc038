using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DALHelper
{
    /// <summary>
    /// Moves values between rows and models by name: a column fills the property of its name, and
    /// a property gives the parameter @name.
    /// </summary>
    internal static class RowMap
    {
        public static List<T> ToList<T>(DataTable dt) where T : new()
        {
            List<T> lst = new List<T>();
            foreach (DataRow r in dt.Rows)
            {
                T o = new T();
                foreach (DataColumn c in dt.Columns)
                {
                    var p = typeof(T).GetProperty(c.ColumnName);
                    if (p == null || r.IsNull(c)) continue;
                    object v = r[c];
                    if (p.PropertyType == typeof(char)) v = v.ToString().Length > 0 ? v.ToString()[0] : '\0';
                    p.SetValue(o, Convert.ChangeType(v, p.PropertyType));
                }
                lst.Add(o);
            }
            return lst;
        }

        /// <summary>The first row as a model, or null when there is none.</summary>
        public static T First<T>(DataTable dt) where T : class, new()
        {
            List<T> lst = ToList<T>(dt);
            return lst.Count > 0 ? lst[0] : null;
        }

        /// <summary>@name for each comma-separated property; '\0' and an unset date go as NULL.</summary>
        public static List<SqlParameter> Params(object o, string names)
        {
            List<SqlParameter> pl = new List<SqlParameter>();
            foreach (string n in names.Split(','))
            {
                object v = o.GetType().GetProperty(n).GetValue(o);
                if (v is char) v = (char)v == '\0' ? null : v.ToString();
                if (v is DateTime && (DateTime)v == DateTime.MinValue) v = null;
                pl.Add(new SqlParameter("@" + n, v ?? DBNull.Value));
            }
            return pl;
        }

        public static string Insert(string table, string names)
        {
            return "INSERT INTO " + table + " (" + names + ") VALUES (@" + names.Replace(",", ",@") + ")";
        }

        public static string Update(string table, string names, string key)
        {
            return "UPDATE " + table + " SET " + string.Join(",", Array.ConvertAll(names.Split(','), n => n + "=@" + n)) + " WHERE " + key + "=@" + key;
        }
    }
}
