using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace DBCreator.DAL
{
    /// <summary>
    /// Runs update scripts on db. Connect opens the connection that executeCommand uses; a script
    /// is split into batches at the lines that are only GO.
    /// </summary>
    public class Operations
    {
        private SqlConnection con;

        public IDataBase.IDataBase db { get; set; }

        public bool Connect()
        {
            try
            {
                con = new SqlConnection(db.ConnectionString);
                con.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool executeCommand(string sql)
        {
            try
            {
                foreach (string batch in Regex.Split(sql, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    if (batch.Trim() != "")
                        using (SqlCommand cmd = new SqlCommand(batch, con))
                            cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
