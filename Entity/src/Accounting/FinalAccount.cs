/*
 * Pairs a numeric ID with a type name as a plain data holder.
 */
using System.ComponentModel.DataAnnotations;

namespace Entity.Accounting
{
    public class FinalAccount
    {
        public int ID { get; set; }

        public string TypeName { get; set; }
    }
}
