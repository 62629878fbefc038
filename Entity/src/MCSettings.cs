/*
 * A named machine setting stored as a pair of strings.
 */
namespace Entity
{
    public class MCSettings
    {
        public string SettingName { get; set; }
        public string SettingValue { get; set; }
    }
}
