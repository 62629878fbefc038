/*
 * A driver given by name and phone number.
 */
namespace Entity
{
    public class Drivers
    {
        public string DriverName { get; set; }
        public string Phone { get; set; }
    }
}
