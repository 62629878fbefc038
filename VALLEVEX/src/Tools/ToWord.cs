using System;
using System.Collections.Generic;
using VALLEVEX.Data;

namespace VALLEVEX.Tools
{
    /// <summary>
    /// An amount in Arabic words: "فقط مائة وخمسة وعشرون ريالاً سعودياً وخمسون هللة لا غير".
    /// The amount is rounded to the currency's part and its sign is dropped.
    /// </summary>
    public class ToWord
    {
        decimal Number;
        CurrencyInfo Currency;

        static readonly string[] Units = ",واحد,اثنان,ثلاثة,أربعة,خمسة,ستة,سبعة,ثمانية,تسعة".Split(',');
        static readonly string[] FUnits = ",واحدة,اثنتان,ثلاث,أربع,خمس,ست,سبع,ثماني,تسع".Split(',');
        static readonly string[] Tens = ",عشرة,عشرون,ثلاثون,أربعون,خمسون,ستون,سبعون,ثمانون,تسعون".Split(',');
        static readonly string[] Hundreds = ",مائة,مائتان,ثلاثمائة,أربعمائة,خمسمائة,ستمائة,سبعمائة,ثمانمائة,تسعمائة".Split(',');
        static readonly string[][] Scales =
        {
            "ألف|ألفان|آلاف|ألف".Split('|'), "مليون|مليونان|ملايين|مليون".Split('|'), "مليار|ملياران|مليارات|مليار".Split('|')
        };

        public ToWord(decimal Number, CurrencyInfo Currency)
        {
            this.Number = Number;
            this.Currency = Currency;
        }

        public string ConvertToArabic()
        {
            decimal n = Math.Abs(Math.Round(Number, Currency.PartPrecision, MidpointRounding.AwayFromZero));
            long whole = (long)Math.Truncate(n);
            long part = (long)((n - whole) * (decimal)Math.Pow(10, Currency.PartPrecision));

            string s = whole > 0 ? Count(whole, Currency.Name, false) : part == 0 ? "صفر " + Currency.Name[0] : "";
            if (part > 0)
                s += (s == "" ? "" : " و") + Count(part, Currency.PartName, Currency.IsPartFeminine);
            return "فقط " + s + " لا غير";
        }

        // n followed by its counted noun: 1 and 2 are the noun alone (مائة وريال), 3-10 take the
        // plural, 11-99 the accusative singular, and round numbers the plain singular.
        static string Count(long n, string[] noun, bool fem)
        {
            int r = (int)(n % 100);
            if (r == 1 || r == 2)
                return (n > 100 ? Words(n - r, fem) + " و" : "") + noun[r - 1];
            return Words(n, fem) + " " + noun[r == 0 ? 0 : r <= 10 ? 2 : 3];
        }

        static string Words(long n, bool fem)
        {
            List<string> lst = new List<string>();
            for (int i = 3; i > 0; i--)
            {
                long g = n / (long)Math.Pow(1000, i) % 1000;
                if (g > 0)
                    lst.Add(Count(g, Scales[i - 1], false));
            }
            if (n % 1000 > 0)
                lst.Add(Group((int)(n % 1000), fem));
            return string.Join(" و", lst);
        }

        // 1-999; fem when the counted noun is feminine (ثلاث هللات, ثلاثة ريالات).
        static string Group(int g, bool fem)
        {
            int r = g % 100, u = r % 10;
            string s;
            if (r == 0) s = "";
            else if (r < 10) s = fem ? FUnits[u] : Units[u];
            else if (r == 10) s = fem ? "عشر" : "عشرة";
            else if (r == 11) s = fem ? "إحدى عشرة" : "أحد عشر";
            else if (r == 12) s = fem ? "اثنتا عشرة" : "اثنا عشر";
            else if (r < 20) s = (fem ? FUnits[u] : Units[u]) + (fem ? " عشرة" : " عشر");
            else s = (u == 0 ? "" : (fem && u == 1 ? "إحدى" : fem ? FUnits[u] : Units[u]) + " و") + Tens[r / 10];
            string h = Hundreds[g / 100];
            return h == "" ? s : s == "" ? h : h + " و" + s;
        }
    }
}
