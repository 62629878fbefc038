/*
 * A named application setting stored as a pair of strings.
 */
namespace Entity
{
    public class AppSetting
    {
        public string SettingName { get; set; }
        public string SettingValue { get; set; }
    }
}
