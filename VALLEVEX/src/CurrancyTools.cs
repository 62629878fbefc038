/*
 * Provides currency display helpers. One removes the currency symbol from the current thread's
 * culture, and Currency lazily loads and caches the default currency that its print, font and info
 * methods read. Reset clears the cache so the next call reloads it.
 */
using System.Threading;
using System.Globalization;

namespace VALLEVEX
{
    public class CurrancyTools
    {
        public static void setCurrSymbole()
        {
            CultureInfo _Cul;
            // The culture is cloned because the current culture can be read-only. The change
            // affects only this thread, so currency-formatted numbers on it print without a
            // symbol.
            _Cul = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            _Cul.NumberFormat.CurrencySymbol = string.Empty;
            Thread.CurrentThread.CurrentCulture = _Cul;
        }
    }

    

    public static class Currency
    {
        static Entity.Currencies DefCurr;
                
        public static Entity.Currencies getDefault(){

            if (DefCurr != null)
                return DefCurr;
            else
            {

                // A positive configured id loads that currency from the database. If that returns
                // null, the cache stays empty and the next call queries again. Otherwise a
                // built-in default is used.
                if (AppSetting.DefCur > 0)
                    DefCurr = new DAL.Currencies().getCurrancy(AppSetting.DefCur);
                else
                    DefCurr = new Entity.Currencies()
                    {
                        Currency_Name = "ريال سعودي",
                        Currency_Name_En = "Saudi Riyal",
                        Currency_Symbol = "⃀"
                        ,Ex_Rate=0,CurrInfoID=0
                        ,curFont="Claudion,8.25,False"
                    }; 
            }

            return DefCurr;
        }

        public static string printCurrency() {
            getDefault();

            if (AppSetting.dCurrSyb)
                return DefCurr.Currency_Symbol;
            else
                return DefCurr.Currency_Name;
        }

        public static System.Drawing.Font getCurrancyFont() {
            getDefault();
            if (!string.IsNullOrEmpty(DefCurr.curFont))
                return FontTools.getFont(DefCurr.curFont);
            else
                return new System.Drawing.Font("Claudion", 8F);
        }

        public static int getCurrancyInfo() {
            getDefault();
            return DefCurr.CurrInfoID;
        }

        public static void Reset() {
            DefCurr = null;
        }
    }

}
