/*
 * Runs a repeating background check for e-invoices not yet sent or cleared, and shows a warning
 * toast that counts them. StartZatcaBackgroundCheck runs each check on a thread-pool thread, then
 * waits RepPeriod minutes before the next one, so each wait starts after a check ends.
 * Check_Report_Background passes its toast to the UI thread through the first open form.
 */
using System.Threading.Tasks;
using System.Windows.Forms;

namespace VALLEVEX.ZATCA
{
    public class Notifications
    {
        public static async Task StartZatcaBackgroundCheck(
       int currentYear,
       int currentInvcDate,
       int RepPeriod)
        {
            while (true)
            {
                // المهمة الخلفية (غير متزامنة)
                await Task.Run(() =>
                {
                    // The same year and date are used for every round; they are not refreshed
                    // between checks. For example, a RepPeriod of 15 checks once, waits 15 minutes
                    // and checks again; 0 or less checks once and stops.
                    Check_Report_Background(currentYear, currentInvcDate);
                });

                // إذا كانت القيمة 0 → إيقاف فعلي
                if (RepPeriod <= 0)
                    break;

                // تحويل الدقائق إلى TimeSpan
                await Task.Delay(System.TimeSpan.FromMinutes(RepPeriod));
            }
        }


        private static void Check_Report_Background(int Year, int ISSDAT)
        {
            // Nothing is queried when the ZATCA setting is off.
            if (AppSetting.ZATCA == false) return;

            DAL.ZATCA.EInvoice _DAL = new DAL.ZATCA.EInvoice();
            System.Collections.Generic.List<Entity.Zatca.EInvoice> _Lst = _DAL.NotSentAlart(Year, ISSDAT);
            if (_Lst == null || _Lst.Count == 0) return;

            // Type 'S' is counted as simplified invoices not sent and 'T' as tax invoices not
            // cleared; rows of any other type are ignored.
            int _CntS = _Lst.FindAll(x => x.INVTYPE == 'S').Count;
            int _CntP = _Lst.FindAll(x => x.INVTYPE == 'T').Count;

            string Msg = "";

            if(_CntS> 0)
                Msg += string.Format("يوجد عدد {0} من الفواتير المبسطة غيرة مرسلة للزكاه", _CntS);

            if (_CntP > 0)
                Msg += (Msg.Length > 0 ? "\n\r" : "") + string.Format("يوجد عدد {0} من الفواتير الضريبية لم تفسح من الزكاه", _CntP);


            if (!string.IsNullOrEmpty(Msg))
            {
                // Invoke is needed because this runs off the UI thread; with no open form, the
                // warning is dropped.
                if (Application.OpenForms.Count > 0)
                {
                    Form _Form = Application.OpenForms[0];

                    _Form.Invoke(new System.Action(() =>
                    {
                        User_Message.Show(Msg,
                            null,
                            ToastV2.ToastType.Warning, ToastV2.ToastPosition.Center, false);
                    }));
                }

            }



        }
    }
}
