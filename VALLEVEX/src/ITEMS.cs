/*
 * Turns a scanned or typed code into an item record. getItem fetches the item from
 * DAL.Item.ItemQueryN for a warehouse; a 13-character code starting with the scale section is read
 * as a label carrying an amount, and the quantity is derived from that amount and the item's
 * price. Any other code is looked up as typed with quantity 1. ExtratBarcode parses the same label
 * layout with no lookup.
 */
using System;

namespace VALLEVEX
{
   public class ITEMS
    {
        DAL.Item itmDAL = new DAL.Item();
        public Entity.item getItem(string code, int WH_NO)
        {
            Entity.item itm = null;
            Entity.SCALECODE scale =VALLEVEX.Scale.Tools.getCodeStructure();

            // Characters 7-9 give the whole part and 10-11 the hundredths, so "012" and "50" make
            // 12.50; the item code is cut out at the scale structure's start and length.
            if (code.Trim().Length == 13 && code.Substring(0, 2) == scale.SECTION)
            {
                decimal d =0;
                decimal c =0;
                d = decimal.Parse(code.Substring(7, 3));
                c = decimal.Parse(code.Substring(10, 2));
                decimal Total = Math.Round(d + (c / 100), 2);
                string ITMCODE = code.Substring(scale.CodeStart, scale.CODECLENTH);
                itm = itmDAL.ItemQueryN(ITMCODE, WH_NO);
                // A missing item, or one with ID 0, is returned without a computed quantity.
                if (itm != null && itm.ID > 0)
                {
                    if (AppSetting.VATSCALE)
                    {
                        if (AppSetting.SalesPriceIncVAT)
                        {
                            // Quantity is amount over unit price to four places: 12.50 over 5.00
                            // gives 2.5. A zero price throws DivideByZeroException.
                            itm.ITMQTY = Math.Round(Total / itm.SalesPrice, 4, MidpointRounding.AwayFromZero);
                        }
                        else
                        {
                            itm.ITMQTY = Math.Round(Total / VAT.getVATPRIC(itm.SalesPrice), 4, MidpointRounding.AwayFromZero);
                        }
                    }
                    else
                        itm.ITMQTY = Math.Round(Total / itm.SalesPrice, 4, MidpointRounding.AwayFromZero);
                }
            }
            else
            {
                itm = itmDAL.ItemQueryN(code.Trim(), WH_NO);
                if (itm != null)
                    itm.ITMQTY = 1;
            }
            return itm;
        }

        public Entity.item ExtratBarcode(string code)
        {
            Entity.item itm = new Entity.item();
            // Uses a fixed prefix and item code position 2-5 instead of the scale structure, and
            // stores the amount in SalesPrice; other codes keep the untrimmed input with price 0.
            if (code.Trim().Length == 13 && code.Substring(0, 2) == "55")
            {
                decimal d =0;
                decimal c =0;
                d = decimal.Parse(code.Substring(7, 3));
                c = decimal.Parse(code.Substring(10, 2));
                decimal Total = Math.Round(d + (c / 100), 2);
                string ITMCODE = code.Substring(2, 4);
                itm.SCALE = true;
                itm.ItemCode = ITMCODE;
                itm.SalesPrice = Total;

            }
            else
            {
                itm.SCALE = false;
                itm.ItemCode = code;
                itm.SalesPrice = 0;
            }
            return itm;
        }

    }

}
