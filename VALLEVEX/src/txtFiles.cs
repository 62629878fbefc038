/*
 * Writes a list of strings to FilePath, one per line, replacing any existing file; FilePath must
 * be set first.
 */
using System.Collections.Generic;
using System.Text;
using Entity;
using System.IO;

namespace VALLEVEX
{
    public class txtFiles
    {
        public string FilePath { get; set; }

        public void WriteLine(List<string> Lines)
        {
            // Encoding.Default is used, so the bytes written depend on the runtime and the
            // machine's default encoding.
            using (StreamWriter T = new StreamWriter(FilePath, false, Encoding.Default))
            {
                foreach (string Line in Lines)
                    T.WriteLine(Line);
            }
        }
    }

}
