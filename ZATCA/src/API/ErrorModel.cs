/*
 * Plain holder for one error entry: category, code and message text.
 */
namespace ZATCA.API
{
    public class ErrorModel
    {
        public string category { get; set; }
        public string code { get; set; }
        public string message { get; set; }
    }
}
