/*
 * Plain holder for one warning entry: category, code and message text.
 */
namespace ZATCA.API
{
    public class WarningModel
    {
        public string category { get; set; }
        public string code { get; set; }
        public string message { get; set; }
    }
}
