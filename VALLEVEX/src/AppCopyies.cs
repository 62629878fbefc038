/*
 * Builds a fixed list of three edition entries that pair numeric IDs with labels; the IDs are not
 * consecutive, and the top entry uses 100.
 */
using System.Collections.Generic;
using Entity;

namespace VALLEVEX
{
    public class AppCopyies
    {
      public  List<Entity.AppCopyies> getList()
        {
            // A new list is built on every call, so callers may change it freely.
            List<Entity.AppCopyies> lst = new List<Entity.AppCopyies>();
            lst.Add(new Entity.AppCopyies() { Copy_ID = 0, Copy_Desc = "Light" });
            lst.Add(new Entity.AppCopyies() { Copy_ID = 1, Copy_Desc = "Basic" });
            lst.Add(new Entity.AppCopyies() { Copy_ID = 100, Copy_Desc = "Pro" });

            return lst;
        }
    }
}
