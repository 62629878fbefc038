/*
 * Customer with id, name, mobile and free-text address, VAT number, identification code, and the
 * address split into building, street, plot, city subdivision, postal zone and city.
 */
namespace Entity
{
    public class Customer
    {
        public int Customer_ID { get; set; }
        public string Customer_Name { get; set; }
        public string Customer_Mobile { get; set; }
        public string Customer_Address { get; set; }
        public string VATNO { get; set; }
        public string IdentificationCode { get; set; }
        public string BuildingNumber { get; set; }
        public string StreetName { get; set; }
        public string PlotIdentification { get; set; }
        public string CitySubdivisionName { get; set; }
        public string PostalZone { get; set; }
        public string CityName { get; set; }
    }
}
