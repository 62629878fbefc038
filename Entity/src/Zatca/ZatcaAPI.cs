/*
 * Holds only an API id.
 */
namespace Entity.Zatca
{
    public class ZatcaAPI
    {
        public int API_ID { get; set; }
    }
}
