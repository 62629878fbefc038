/*
 * Holds one logo as raw bytes, null until assigned.
 */
namespace Entity
{
    public class Logo
    {
        public byte[] Logo_Files { get; set; }
    }
}
