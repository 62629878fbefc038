/*
 * Reads config.txt and AppThemes.txt from the startup folder as untyped JSON objects, and writes a
 * theme object back to AppThemes.txt.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace VALLEVEX
{
    public class ApplictionConfig
    {
        public static dynamic get()
        {
            string path = Application.StartupPath + "\\" + "config.txt";
            // A missing file throws here; only malformed JSON is absorbed, and in that case the
            // result stays null.
            string txt = File.ReadAllText(path);
            dynamic obj = null;

            if (txt != null)
            {
                try
                {
                    // With no target type, the result is a JToken tree, so dynamic member access
                    // resolves against the JSON properties.
                    obj = JsonConvert.DeserializeObject(txt);
                }
                catch (Exception ex)
                {
                   
                }
            }

            return obj;
        }
        public static dynamic getThemes()
        {
            string path = Application.StartupPath + "\\" + "AppThemes.txt";
            string txt = File.ReadAllText(path);
            dynamic obj = null;

            if (txt != null)
            {
                try
                {
                    obj = JsonConvert.DeserializeObject(txt);
                }
                catch (Exception ex)
                {

                }
            }

            return obj;
        }
        public static void setTheme(dynamic obj)
        {
            string path = Application.StartupPath + "\\" + "AppThemes.txt";
            // The whole theme file is overwritten with the serialized object; nothing is merged
            // with its existing content.
            string json = JsonConvert.SerializeObject(obj);
            File.WriteAllText(path, json);

        }
        
    }
}
