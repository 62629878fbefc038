/*
 * Plain holder for an error code and its message text.
 */
namespace ZATCA.API
{
    public class InternalError
    {
        public string code { get; set; }
        public string message { get; set; }
    }
}
