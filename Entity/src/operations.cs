/*
 * An operation id with its Arabic name and active account text.
 */
namespace Entity
{
    public class operations
    {
        public int Operation_ID { get; set; }
        public string Operation_Ar_Name { get; set; }
        public string Active_Account { get; set; }
    }
}
