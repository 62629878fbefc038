namespace DAL
{
    /// <summary>
    /// The data layer's connection, set once at the start.
    /// </summary>
    public static class cSingletone
    {
        public static IDataBase.IDataBase db { get; set; }
    }
}
