using System.Data;

namespace DBCreator.DAL
{
    /// <summary>
    /// A request for the update scripts of one type and application; File holds them (column SQL_File).
    /// </summary>
    public class Sql
    {
        public string Type { get; set; }
        public int App_NO { get; set; }
        public DataTable File { get; set; }
    }
}
