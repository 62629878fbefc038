/*
 * Works out invoice totals and spreads an invoice-level discount across lines, rounding to
 * cCookies.rounding decimals. Fill_Invoice_Totals runs Method1 or Method2. Both round each PRIC in
 * place and build rounded line amounts, then let RecalculateDiscount split the header discount
 * into whole smallest units before summing the net values. Results go into the static properties
 * and into hd.VATAMT, and each call overwrites the previous figures. Fill_Items_Discount is a
 * separate path that spreads the discount per unit by proportion, without the whole-unit split.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZATCA.VALLEVEX
{
    public static class InvTool
    {
        /// <summary>
        /// Ends up holding the rounded net value of lines whose VAT is above zero, a taxable base
        /// rather than a tax figure; the same value is copied to hd.VATAMT.
        /// </summary>
        public static decimal VATAMT { get; set; }
        public static decimal LINESTOTAL { get; set; }
        public static decimal LineExtensionAmount { get; set; }
        public static decimal TaxExclusiveAmount { get; set; }
        public static decimal TaxInclusiveAmount { get; set; }
        public static decimal TaxAmount { get; set; }

        
        public static void Fill_Items_Discount(Entity.Shared.TrHD hd, List<Entity.Shared.TrDT> dt)
        {
            VATAMT = 0.00m;
            LINESTOTAL = 0.00m;
            foreach (Entity.Shared.TrDT V in dt)
            {
                // Math.Round without a mode uses banker's rounding, unlike Method1 and Method2: at
                // 2 decimals 2.345 becomes 2.34 here but 2.35 there.
                V.PRIC = Math.Round(V.PRIC, cCookies.rounding);
                Decimal QTY_DISAMT = 0.00m;
                // In 'F' mode a line's share of hd.DISAMT follows its gross value and then becomes
                // a per-unit amount. For example, PRIC 10, ITMQTY 2, TOTAL 100 and DISAMT 5 give
                // 20/100*5 = 1, then 0.5 per unit. A zero TOTAL or ITMQTY throws
                // DivideByZeroException.
                if (cCookies.ISystem == 'F')
                {
                    //توزيع الخصم على الأصناف
                    QTY_DISAMT = (V.PRIC * V.ITMQTY / hd.TOTAL) * hd.DISAMT; //البند من الفاتورة X الخصم ÷ اجمالي الفاتورة 
                    QTY_DISAMT /= V.ITMQTY; // الخصم على السعر
                }
                if (V.VAT > 0)
                    VATAMT += (V.PRIC - QTY_DISAMT) * V.ITMQTY;
                LINESTOTAL += (V.PRIC - QTY_DISAMT) * V.ITMQTY;
            }
            hd.VATAMT = Math.Round(VATAMT, cCookies.rounding);
        }
        public static void Fill_Invoice_Totals(int MethodNo, Entity.Shared.TrHD hd, List<Entity.Shared.TrDT> dt)
        {
            // Any other MethodNo does nothing, leaving the statics from the previous call.
            switch (MethodNo)
            {
                case 1:
                    Method1(hd, dt);
                    break;
                case 2:
                    Method2(hd, dt);
                    break;
            }
        }
        /// <summary>
        /// Splits the discount the same way as Method2, but takes the extension, tax and
        /// tax-exclusive amounts from the header's TOTAL, VATLIN and DISAMT, so these can differ
        /// from the line figures.
        /// </summary>
        private static void Method1(Entity.Shared.TrHD hd, List<Entity.Shared.TrDT> dt)
        {
            int rounding = cCookies.rounding;
            // 1. Rounded Line Amounts
            decimal[] lineAmounts = new decimal[dt.Count];
            for (int i = 0; i < dt.Count; i++)
            {
                dt[i].PRIC = Math.Round(dt[i].PRIC, rounding, MidpointRounding.AwayFromZero);
                lineAmounts[i] = Math.Round(dt[i].PRIC * dt[i].ITMQTY, rounding, MidpointRounding.AwayFromZero);
            }

            // Rounded first so that RecalculateDiscount can scale it to a whole number of smallest
            // units.
            decimal rawDiscount = Math.Round(hd.DISAMT, rounding, MidpointRounding.AwayFromZero);

            // 2. Redistribute Discount and get final discount amounts
            decimal[] lineDiscounts = RecalculateDiscount(dt, lineAmounts, rawDiscount, rounding);

            // 3. VAT calculations (use rounded per-line totals)
            VATAMT = 0.00m; LINESTOTAL = 0.00m;
            for (int i = 0; i < dt.Count; i++)
            {
                decimal valueExclDiscount = lineAmounts[i] - lineDiscounts[i];
                LINESTOTAL += valueExclDiscount;
                if (dt[i].VAT > 0) VATAMT += valueExclDiscount;

            }
            // For a positive discount the allocations sum exactly to rawDiscount, so LINESTOTAL
            // equals the line amount sum minus that discount.
            LINESTOTAL = Math.Round(LINESTOTAL, rounding, MidpointRounding.AwayFromZero);
            VATAMT = Math.Round(VATAMT, rounding, MidpointRounding.AwayFromZero);
            //
            hd.VATAMT = VATAMT;

            LineExtensionAmount = Math.Round(hd.TOTAL, rounding, MidpointRounding.AwayFromZero);
            TaxAmount = Math.Round(hd.VATLIN, rounding, MidpointRounding.AwayFromZero);
            TaxExclusiveAmount = Math.Round(hd.TOTAL - hd.DISAMT, rounding, MidpointRounding.AwayFromZero);
            TaxInclusiveAmount = Math.Round(TaxExclusiveAmount + TaxAmount, rounding, MidpointRounding.AwayFromZero);
        }
        private static void Method2(Entity.Shared.TrHD hd, List<Entity.Shared.TrDT> dt)
        {
            int rounding = cCookies.rounding;
            // 1. Rounded Line Amounts
            decimal[] lineAmounts = new decimal[dt.Count];
            for (int i = 0; i < dt.Count; i++)
            {
                dt[i].PRIC = Math.Round(dt[i].PRIC, rounding, MidpointRounding.AwayFromZero);
                lineAmounts[i] = Math.Round(dt[i].PRIC * dt[i].ITMQTY, rounding, MidpointRounding.AwayFromZero);
            }
            LineExtensionAmount = Math.Round(lineAmounts.Sum(), rounding, MidpointRounding.AwayFromZero);

            decimal rawDiscount = Math.Round(hd.DISAMT, rounding, MidpointRounding.AwayFromZero);

            // 2. Redistribute Discount and get final discount amounts
            decimal[] lineDiscounts = RecalculateDiscount(dt, lineAmounts, rawDiscount, rounding);

            // 3. VAT calculations (use rounded per-line totals)

            TaxAmount = 0.00m;
            // Tax is rounded once for each distinct VAT percentage. For example, two lines at VAT
            // 15 with net 10.03 each give 20.06 * 15 / 100 = 3.009, rounded to 3.01, where
            // rounding each 1.5045 alone would give 3.00.
            foreach (var grp in Enumerable.Range(0, dt.Count)
                 .GroupBy(i => dt[i].VAT))
            {
                decimal taxableSum = grp.Sum(i => lineAmounts[i] - lineDiscounts[i]);
                taxableSum = Math.Round(taxableSum, rounding,MidpointRounding.AwayFromZero);
                decimal taxAmount = grp.Key > 0
                 ? Math.Round(taxableSum * grp.Key / 100m, rounding, MidpointRounding.AwayFromZero)
                 : 0.00m;
                TaxAmount += taxAmount;
            }

            // For a positive rawDiscount this equals the LINESTOTAL computed below, since the line
            // discounts sum to it.
            TaxExclusiveAmount = Math.Round(LineExtensionAmount - rawDiscount, rounding, MidpointRounding.AwayFromZero);
            TaxInclusiveAmount = Math.Round(TaxExclusiveAmount + TaxAmount, rounding, MidpointRounding.AwayFromZero);

            VATAMT = 0.00m; LINESTOTAL = 0.00m;
            for (int i = 0; i < dt.Count; i++)
            {
                decimal valueExclDiscount = lineAmounts[i] - lineDiscounts[i];
                LINESTOTAL += valueExclDiscount;
                if (dt[i].VAT > 0) VATAMT += valueExclDiscount;
            }
            LINESTOTAL = Math.Round(LINESTOTAL, rounding, MidpointRounding.AwayFromZero);
            VATAMT = Math.Round(VATAMT, rounding, MidpointRounding.AwayFromZero);
            hd.VATAMT = VATAMT;
        }
        /// <summary>
        /// Splits invoiceDiscount over the lines by largest remainder in units of 10^decimals. For
        /// a positive discount the returned array, aligned with dt, sums exactly to it. Each line's
        /// per-unit share goes to DISAMT, and ineligible lines get zero.
        /// </summary>
        private static decimal[] RecalculateDiscount(
        List<Entity.Shared.TrDT> dt,
        decimal[] lineAmounts, decimal invoiceDiscount, int decimals)
        {
            // Reset each line's DISAMT
            foreach (var line in dt)
                line.DISAMT = 0.00m;
            decimal[] lineDiscountsRounded = new decimal[dt.Count];

            // 2) If no invoice-level discount, return zeros
            if (invoiceDiscount <= 0)
                return lineDiscountsRounded;

            // 3) Compute total line amount (fallback safe)
            decimal totalLineAmounts = lineAmounts.Sum();
            // Throws InvalidOperationException, with an Arabic message, when the lines total zero
            // or less or when the discount exceeds that total.
            if (totalLineAmounts <= 0)
                throw new InvalidOperationException("لا يمكن توزيع الخصم لأن إجمالي البنود يساوي صفرًا أو أقل.");
            if (invoiceDiscount > totalLineAmounts)
                throw new InvalidOperationException("خصم الفاتورة أكبر من إجمالي البنود.");

            // 4) Identify eligible indices (quantity and base amount > 0)
            int[] eligibleIndices = Enumerable.Range(0, dt.Count)
                .Where(i => dt[i].ITMQTY > 0 && lineAmounts[i] > 0)
                .ToArray();

            // Lines whose quantity or amount is zero or less take no share; if none are left the
            // call throws.
            if (eligibleIndices.Length == 0)
                throw new InvalidOperationException("لا توجد بنود صالحة لتوزيع الخصم عليها.");
            decimal eligibleTotal = eligibleIndices.Sum(i => lineAmounts[i]);
            // 5) Scale invoice discount into "cents" (10^decimals units)
            decimal scale = 1.00m; // 10^decimals
            for (int i = 0; i < decimals; i++) scale *= 10;
            // A discount already rounded to decimals makes this a whole number: 1.00 at 2 decimals
            // gives 100.
            decimal invoiceDiscountCents = invoiceDiscount * scale;

            // 6) First pass: allocate floor shares & track fractional parts
            decimal[] flooredAllocations = new decimal[dt.Count];
            decimal[] fractionalParts = new decimal[dt.Count];

            foreach (int idx in eligibleIndices)
            {

                decimal share = invoiceDiscountCents
                   * lineAmounts[idx] / eligibleTotal;

                flooredAllocations[idx] = Math.Floor(share);
                fractionalParts[idx] = share - flooredAllocations[idx];
            }

            // 7) How many cents remain to fill?
            int cents = (int)Math.Round((invoiceDiscountCents - flooredAllocations.Sum()));

            // 8) Sort eligible items by largest fractionalPart (ties → lower index)
            int[] sortedByFraction = eligibleIndices
                .OrderByDescending(i => fractionalParts[i])
                .ThenBy(i => i)
                .ToArray();

            // 9) Second pass: distribute each remainder cent to the top remaining fractional
            for (int i = 0; i < cents; i++)
            {
                // The floored shares leave fewer units than there are eligible lines, since each
                // fraction is under 1, so this index stays in range; the remainder was rounded
                // because decimal division is inexact. For example, 100 units over three lines of
                // 10.00 floor to 33 each, and the leftover 1 goes to the lowest index on the tie,
                // giving 0.34, 0.33 and 0.33.
                int chosenIndex = sortedByFraction[i];
                flooredAllocations[chosenIndex] += 1;
            }

            // 10) Assign back allocations & compute each line’s per‐unit discount
            foreach (int idx in eligibleIndices)
            {
                lineDiscountsRounded[idx] = flooredAllocations[idx] / scale;
                // Left unrounded: 0.34 over 3 units gives 0.1133….
                dt[idx].DISAMT = (lineDiscountsRounded[idx] / dt[idx].ITMQTY);
            }

            return lineDiscountsRounded;
        }
    }
}
