/*
 * Plain holder pairing a description string with a message string.
 */
namespace ZATCA.API
{
    public class InfoModel
    {
        public string description { get; set; }
        public string message { get; set; }
    }
}
