/*
 * Looks up the Arabic name forms of a currency and of its part by enum value. Each '|' list is
 * split into a four-entry array, and the part's gender and decimal precision are set along the
 * way.
 */
namespace VALLEVEX.Data
{
    /// <summary>
    /// The Arabic names of a currency and of its part, each as "one|two|three to ten|eleven and up"
    /// (ريال|ريالان|ريالات|ريالاً). PartPrecision is the number of decimal places of the part.
    /// </summary>
    public class CurrencyInfo
    {
        public enum Currencies
        {
            SaudiArabia = 0,
            UAE = 1,
            Kuwait = 2,
            USA = 3,
        }

        public Currencies CurrencyID { get; }
        public string[] Name { get; }
        public string[] PartName { get; }
        public bool IsPartFeminine { get; }
        /// <summary>
        /// Two decimal places unless the constructor changes it; only Kuwait sets 3, so 1.250
        /// dinars has a part of 250.
        /// </summary>
        public int PartPrecision { get; } = 2;

        public CurrencyInfo(Currencies Currency)
        {
            CurrencyID = Currency;
            string n, p;
            switch (Currency)
            {
                case Currencies.UAE:
                    n = "درهم إماراتي|درهمان إماراتيان|دراهم إماراتية|درهماً إماراتياً";
                    p = "فلس|فلسان|فلوس|فلساً";
                    break;
                case Currencies.Kuwait:
                    n = "دينار كويتي|ديناران كويتيان|دنانير كويتية|ديناراً كويتياً";
                    p = "فلس|فلسان|فلوس|فلساً";
                    PartPrecision = 3;
                    break;
                case Currencies.USA:
                    n = "دولار أمريكي|دولاران أمريكيان|دولارات أمريكية|دولاراً أمريكياً";
                    p = "سنت|سنتان|سنتات|سنتاً";
                    break;
                // SaudiArabia and any undefined enum value cast to Currencies fall here.
                default:
                    n = "ريال سعودي|ريالان سعوديان|ريالات سعودية|ريالاً سعودياً";
                    p = "هللة|هللتان|هللات|هللة";
                    // Only this case marks the part as feminine; the other cases leave it false.
                    IsPartFeminine = true;
                    break;
            }
            // Each split yields four entries, in the order given in the class summary.
            Name = n.Split('|');
            PartName = p.Split('|');
        }
    }
}
