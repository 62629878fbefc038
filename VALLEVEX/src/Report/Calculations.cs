/*
 * Totals the cash, card and transfer amounts of POS summary rows into one cashier summary. Rows
 * with BOX_Affect "+" are added, those with "-" are subtracted, and any other value is ignored.
 */
using Entity.DTO.POS;
using Entity.DTO.Reports;
using Entity.Reports;

using System;
using System.Collections.Generic;

namespace VALLEVEX.Report
{
    public class Calculations
    {
        

        public static CasherSummary CalculatePaymentSummary(List<POSSummary> RepList)
        {
            CasherSummary cs = new CasherSummary();
            foreach (POSSummary x in RepList)
            {
                bool IsCashMonParsed = (x.BOX_Affect == "+" || x.BOX_Affect == "-");

                bool ChkAmt = x.Cash_Amount == 0 && x.Card_Amount == 0 && x.Transfare_Amount == 0;
                // A "+" or "-" row with all three amounts zero is treated as cash of |Net|, so Net
                // −50 becomes Cash_Amount 50. This writes back into the caller's list item.
                if (IsCashMonParsed && ChkAmt == true)
                    x.Cash_Amount = Math.Abs(x.Net);


                switch (x.BOX_Affect)
                {
                    case "+":
                        cs.Cash += x.Cash_Amount;
                        cs.Card += x.Card_Amount;
                        cs.Transfer += x.Transfare_Amount;
                        
                        break;
                    case "-":
                        cs.Cash -= x.Cash_Amount;
                        cs.Card -= x.Card_Amount;
                        cs.Transfer -= x.Transfare_Amount;
                        break;
                }
            }
            return cs;
        }
    }
}
