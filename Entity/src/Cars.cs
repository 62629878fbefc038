/*
 * A car given by its number and its type.
 */
namespace Entity
{
    public class Cars
    {
        public string CarNumber { get; set; }
        public string CarType { get; set; }
    }
}
