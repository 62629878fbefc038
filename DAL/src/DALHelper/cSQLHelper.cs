using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DALHelper
{
    /// <summary>
    /// Runs SQL on the database's SQL Server through a connection opened for each call.
    /// </summary>
    public class cSQLHelper
    {
        private readonly IDataBase.IDataBase db;

        public cSQLHelper(IDataBase.IDataBase db)
        {
            this.db = db;
        }

        public DataTable executeQuery(string sql)
        {
            return executeQuery(sql, null);
        }

        public DataTable executeQuery(string sql, List<SqlParameter> parameters)
        {
            return Fill(sql, parameters, CommandType.Text);
        }

        public DataTable executeReportProcedure(string name, List<SqlParameter> parameters)
        {
            return Fill(name, parameters, CommandType.StoredProcedure);
        }

        /// <summary>Runs an insert, update or delete and returns the rows it touched.</summary>
        public int executeNonQuery(string sql, List<SqlParameter> parameters)
        {
            using (SqlConnection con = new SqlConnection(db.ConnectionString))
            using (SqlCommand cmd = new SqlCommand(sql, con))
            {
                if (parameters != null)
                    cmd.Parameters.AddRange(parameters.ToArray());
                con.Open();
                int n = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return n;
            }
        }

        /// <summary>The first column of the first row, or null; an insert ending in
        /// SELECT SCOPE_IDENTITY() gives the new ID.</summary>
        public object executeScalar(string sql, List<SqlParameter> parameters)
        {
            DataTable dt = executeQuery(sql, parameters);
            return dt.Rows.Count == 0 || dt.Rows[0].IsNull(0) ? null : dt.Rows[0][0];
        }

        private DataTable Fill(string text, List<SqlParameter> parameters, CommandType type)
        {
            using (SqlConnection con = new SqlConnection(db.ConnectionString))
            using (SqlCommand cmd = new SqlCommand(text, con) { CommandType = type })
            {
                if (parameters != null)
                    cmd.Parameters.AddRange(parameters.ToArray());
                DataTable dt = new DataTable();
                new SqlDataAdapter(cmd).Fill(dt);
                cmd.Parameters.Clear();
                return dt;
            }
        }
    }
}
