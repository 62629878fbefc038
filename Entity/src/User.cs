/*
 * Plain settable data holder for an ID, Full_Name and Box_Acc_ID.
 */
namespace Entity
{
    public class User
    {
        public int ID { get; set; }
        public string Full_Name { get; set; }
        public int Box_Acc_ID { get; set; }
    }
}
