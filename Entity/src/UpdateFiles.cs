/*
 * An update file id with its version string.
 */
namespace Entity
{
    public class UpdateFiles
    {
        public int ID { get; set; }
        public string Ver { get; set; }
    }
}
