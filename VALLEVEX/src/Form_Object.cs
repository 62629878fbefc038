using System;

namespace VALLEVEX
{
   public class Form_Object
    {
        /// <summary>
        /// Assembly Name should be like "ProjectERP50.UI"
        /// </summary>
        public string AssemblyName;
        /// <summary>
        /// Form_Name should be like "ProjectERP50.UI.frmERP"
        /// </summary>
        public string Form_Name;
        /// <summary>
        /// filter should be a filter string that apply to the form
        /// </summary>
        public string frmFilter;
        /// <summary>
        /// Option should be a list of objects that pass to the form constructor
        /// </summary>
        public object Options;
        /// <summary>
        /// Joins the trimmed names with a dot, so "A" and "B.C" give "A.B.C". Throws if either name
        /// is null.
        /// </summary>
        public string getClassName
        {
            get
            {
                return AssemblyName.Trim() + "." + Form_Name.Trim();
            }
        }
        /// <summary>
        /// False by default.
        /// </summary>
        public bool ExternalAssembly = false;
    }
}
