/*
 * Links a system id and an entry id to an account id.
 */
namespace Entity.Settings
{
    public class SystemsAccountSettings
    {
        public int System_ID { get; set; }
        public int ID { get; set; }
        public int Account_ID { get; set; }
    }
}
