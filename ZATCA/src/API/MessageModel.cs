/*
 * Plain holder for one validation message: type, code, category, message and status strings.
 */
namespace ZATCA.API
{
    public class MessageModel
    {
        public string type { get; set; }
        public string code { get; set; }
        public string category { get; set; }
        public string message { get; set; }
        public string status { get; set; }
    }
}
