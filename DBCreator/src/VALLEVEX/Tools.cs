using System.IO;
using System.Linq;

namespace DBCreator.VALLEVEX
{
    /// <summary>
    /// Finds the program's connection file (*.xm) in AppPath and reads it into db; db stays null
    /// when there is none.
    /// </summary>
    public class Tools
    {
        public int AppNo { get; set; }
        public string AppPath { get; set; }
        public IDataBase.IDataBase db { get; private set; }

        public void DataBaseSettings()
        {
            string file = Directory.GetFiles(AppPath, "*.xm").OrderBy(f => f).FirstOrDefault();
            if (file != null)
                db = new ConnectionXml { AppPath = AppPath, FilePath = file }.readJointFile();
        }
    }
}
