namespace DBCreator.VALLEVEX
{
    /// <summary>
    /// One SQL Server database as the .xm connection file holds it. ConType 'S' logs in with
    /// username and password; any other type uses integrated security.
    /// </summary>
    public class database : IDataBase.IDataBase
    {
        public string desc { get; set; }
        public char ConType { get; set; }
        public string serverName { get; set; }
        public string databaseName { get; set; }
        public string username { get; set; }
        public string password { get; set; }

        public string ConnectionString
        {
            get
            {
                if (ConType == 'S')
                    return string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}", serverName, databaseName, username, password);
                return string.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", serverName, databaseName);
            }
        }
    }
}
