using System;
using  System.Reflection;
namespace VALLEVEX
{
    /* How To Use .
     * 1- Distrebue your project DLLs into Diffrant Folders .
     * 2- No Need to Add Reference but Use using statement
     * 3- Create Instance to your Class By : 
     *     Type typ=Type.GetType("SMS.Sms");
     *     object obj = Activator.CreateInstance(typ);
     *     (((SMS.Sms)obj).SendSMS();
     *     Example
     */
    public class LoadDll
    {
        /// <summary>
        /// Returns null on any failure, including an unknown assembly or type name, and the
        /// exception is swallowed. The type needs a public parameterless constructor.
        /// </summary>
        public static object Load(string DLL_NAME, string Class_Name)
        {
            object instance = null;
            try { 
            Assembly assembly = System.Reflection.Assembly.Load(DLL_NAME.Trim());
            instance = Activator.CreateInstance(assembly.GetType(Class_Name.Trim()));
             
            }
            catch (Exception ex)
            {
                string msg = ex.ToString();
            }
            return instance;
        }
        /// <summary>
        /// Prefixes the namespace and resolves without an assembly name, so Type.GetType searches
        /// only this assembly and mscorlib. Returns null otherwise.
        /// </summary>
        public static object Load(string Class_Name)
        {
            object instance = null;
            try
            {
                Class_Name = "ZalveRix." + Class_Name.Trim();
                instance=Activator.CreateInstance(System.Type.GetType(Class_Name));

            }
            catch (Exception ex)
            {
                string msg = ex.ToString();
            }
            return instance;
        }

    }
}
