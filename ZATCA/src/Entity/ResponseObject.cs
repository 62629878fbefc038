/*
 * Holds a request ID, disposition message, token and secret; Certificate.Load2 reads
 * binarySecurityToken as base64 certificate data.
 */
namespace ZATCA.Entity
{
    public class ResponseObject
    {
        public ulong requestID { get; set; }
        public string dispositionMessage { get; set; }
        public string binarySecurityToken { get; set; }
        public string secret { get; set; }
    }
}
