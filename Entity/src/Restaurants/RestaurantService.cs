/*
 * A restaurant service with Arabic and English descriptions.
 */
namespace Entity.Restaurants
{
    public class RestaurantService
    {
        public string Service_Desc_Ar { get; set; }
        public string Service_Desc_En { get; set; }
    }
}
