using System.Runtime.InteropServices;
using System.Text;

namespace VALLEVEX.INI
{
    /// <summary>
    /// Reads and writes one INI file through the Win32 profile-string functions.
    /// </summary>
    class IniManager
    {
        // Import the WritePrivateProfileString function from kernel32.dll
        [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        // Import the GetPrivateProfileString function from kernel32.dll
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public string IniFilePath { get; private set; }

        public IniManager(string iniFilePath)
        {
            IniFilePath = iniFilePath;
        }

        // Method to write a value to the INI file
        public void Write(string section, string key, string value)
        { 
            // Under Win32 rules a null value deletes the key, and a null key deletes the whole
            // section.
            WritePrivateProfileString(section, key, value, IniFilePath); 
        }

        // Method to read a value from the INI file
        public string Read(string section, string key, string defaultValue = "")
        {
            // Values longer than 254 characters come back truncated, because the 255-char buffer
            // includes the terminator.
            StringBuilder retVal = new StringBuilder(255);
            GetPrivateProfileString(section, key, defaultValue, retVal, 255, IniFilePath);
            return retVal.ToString();
        }
    }

}
