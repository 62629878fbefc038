/*
 * Catalog item: codes, Arabic and English descriptions, unit, purchase, selling, minimum and other
 * prices, quantities, stock, last cost, group and two notes.
 */
namespace Entity
{
    public class item
    {
        public int ID { get; set; }
        public string ItemCode { get; set; }
        public string ItemDescription { get; set; }
        public string ItemDescription_En { get; set; }
        public string UnitName { get; set; }
        public decimal ItemBPrice { get; set; }
        public int Expired { get; set; }
        public decimal QtyinUnite { get; set; }
        public decimal ItemPrice { get; set; }
        public decimal ITMQTY { get; set; }
        public decimal SalesPrice { get; set; }
        public bool ISVAT { get; set; }
        public string ItemNote { get; set; }
        public int GroupID { get; set; }
        public decimal MinPrice { get; set; }
        public decimal HSPrice { get; set; }
        public decimal Stock { get; set; }
        public decimal ItemLastCost { get; set; }
        /// <summary>
        /// isService, LK and SCALE are independent flags, and nothing in this class stops more than
        /// one of them being true.
        /// </summary>
        public bool isService { get; set; }
        public bool LK { get; set; }
        public bool SCALE { get; set; }
        public string ItemNote2 { get; set; }
    }
}
