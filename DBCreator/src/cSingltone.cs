namespace DBCreator
{
    /// <summary>
    /// DBCreator's application number and connection, set once at the start.
    /// </summary>
    public static class cSingltone
    {
        public static int AppNO { get; set; }
        public static IDataBase.IDataBase db { get; set; }
    }
}
