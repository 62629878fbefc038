namespace IDataBase
{
    /// <summary>
    /// A database the program connects to. The data layer opens its SqlConnection from
    /// ConnectionString.
    /// </summary>
    public interface IDataBase
    {
        string ConnectionString { get; }
    }
}
