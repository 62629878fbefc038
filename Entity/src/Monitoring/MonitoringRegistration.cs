/*
 * Holds only a registration code string.
 */
namespace Entity.Monitoring
{
    public class MonitoringRegistration
    {
        public string RegCode { get; set; }
    }
}
