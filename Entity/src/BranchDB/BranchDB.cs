/*
 * Database connection details: user, password, SQL instance, IP address and database name.
 */
namespace Entity.BranchDB
{
    public class BranchDB
    {
        public string DB_USER { get; set; }
        public string DB_PASSWORD { get; set; }
        public string SQLIns { get; set; }
        public string IP_Adr { get; set; }
        public string DB_NAME { get; set; }
    }
}
