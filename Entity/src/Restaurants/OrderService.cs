/*
 * Service details of a restaurant order: the service type, Arabic and English names of the worker,
 * section, seat and district, and the customer's mobile and address.
 */
namespace Entity.Restaurants
{
    public class OrderService
    {
        public int Service_Type { get; set; }
        public string Worker_Name_Ar { get; set; }
        public string Worker_Name_En { get; set; }
        public string Section_Name_Ar { get; set; }
        public string Section_Name_En { get; set; }
        public string Seat_Desc_Ar { get; set; }
        public string Seat_Desc_En { get; set; }
        public string District_Name_Ar { get; set; }
        public string District_Name_En { get; set; }
        public string Customer_Mobile { get; set; }
        public string Customer_Address { get; set; }
    }
}
