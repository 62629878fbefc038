/*
 * Keeps the active promotions loaded by LoadPromo and applies them: a matching item or barcode has
 * its sales and minimum price set to the promotion price and gets a fixed Arabic promotion note.
 * LoadPromo must run first, because getPromo on a null list throws.
 */
using System;
using System.Collections.Generic;
namespace VALLEVEX
{
    public static class PROMO
    {
        public static List<Entity.PROMO.STPRODT> ActivePromoList { get; set; }

        public static void LoadPromo()
        {

            DAL.PROMO.STPRODT StProductDAL = new DAL.PROMO.STPRODT();
            ActivePromoList = StProductDAL.getActivePro();


        }
        public static void getPromo(Entity.item ITM)
        {
            Entity.PROMO.STPRODT PR = ActivePromoList.Find(x => x.ITMCODE == ITM.ItemCode);
            if (PR != null && PR.ITMCODE != "")
            {
                ITM.SalesPrice = PR.PROPRIC;
                ITM.MinPrice = PR.PROPRIC;
                ITM.ItemNote2 = "عرض";
            }
            
        }
        public static void getPromo(Entity.Barcode BARCODE)
        {
            // Barcodes are matched trimmed on both sides while items are matched exactly; in both
            // cases the first match wins.
            Entity.PROMO.STPRODT PR = ActivePromoList.Find(x => x.ITMCODE.Trim() == BARCODE.barcode.Trim());
            if (PR != null && PR.ITMCODE != "")
            {
                BARCODE.untspric = PR.PROPRIC;
                BARCODE.untmspric = PR.PROPRIC;
                BARCODE.ItemNote2 = "عرض";
            }
        }
    }
}
