/*
 * Certificate, secret and private key, each stored as a string.
 */
namespace Entity.Zatca
{
    public class ZatcaCert
    {
        public string CERTIFICATE { get; set; }
        public string SECRET { get; set; }
        public string PRIVATEKEY { get; set; }
    }
}
