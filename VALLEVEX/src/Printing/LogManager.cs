namespace VALLEVEX.Printing
{
    /// <summary>
    /// Categories written by LogWriter.
    /// </summary>
    public class LogManager
    {
        public enum Categories { Info, Error }
    }
}
