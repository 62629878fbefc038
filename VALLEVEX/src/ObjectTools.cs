/*
 * Extension that copies each public property of an object, read once at call time, into a new
 * ExpandoObject under the same name; a null value throws.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;

namespace VALLEVEX
{
    public static class ObjectTools {
        public static dynamic ToDynamic(this object value)
        {
            IDictionary<string, object> expando = new ExpandoObject();
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(value.GetType()))
                expando.Add(property.Name, property.GetValue(value));

            return expando as ExpandoObject;
        }
    }
}
