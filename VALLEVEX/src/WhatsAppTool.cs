/*
 * Wraps one shared WhatsApp.Baileys client for checking the link and sending text or files, and
 * reports each outcome as a toast through User_Message. The static constructor builds the client
 * once from the waAPI, waClientID and waSecKey settings, so those must be loaded before the class
 * is first used. Check records the last status in LCode and LMsg. The methods are async void, so
 * callers cannot await them and the toast is the only sign of the result.
 */
using System;
using Entity;
using Tulpep.NotificationWindow;
using Newtonsoft.Json;
using WhatsApp;
using System.Windows.Forms;
using VALLEVEX.ToastV2;

namespace VALLEVEX
{
    public static class WhatsAppTool
    {
        public static WhatsApp.Baileys _whats;
        private static PopupNotifier notifier = new PopupNotifier();
        public static int LCode { get; set; }
        public static string LMsg { get; set; }

        static WhatsAppTool()
        {
            // Settings changed after first use do not reach the client, since it is created only
            // here.
            if (_whats == null)
                _whats = new WhatsApp.Baileys(AppSetting.waAPI,AppSetting.waClientID,AppSetting.waSecKey);
        }
      

        public static async void Check()
        {

            // Without all three settings, LCode is set to 0, a message is shown, and the service
            // is not called.
            if (!Check_Configration())
            {
                LCode = 0;
                LMsg = "لم يتم تجهيز الإعدادات الساسية للربط";
                User_Message.Show(LMsg);
                return;
            }

            Newtonsoft.Json.Linq.JObject _Msg = await _whats.Check();

            // When the service returns null, LCode and LMsg keep their previous values and nothing
            // is shown.
            if (_Msg != null)
            {
                // A missing Code gives 0; Msg may be null and is passed on as it is.
                LCode = _Msg["Code"] != null ? Convert.ToInt32(_Msg["Code"]) : 0;
                LMsg = _Msg["Msg"]?.ToString();
                User_Message.Show(LMsg);
            }            
        }
        /// <summary>
        /// إرسال رسالة نصية للواتس اب
        /// </summary>
        /// <param name="Mobile">رقم الجوال</param>
        /// <param name="Msg">نص الرسالة</param>
        /// <returns></returns>
        public static async void SendMsg(string Mobile, string Msg)
        {
            if (!Can_Use_WhatsApp())
            {
                ShowPopInfo("واتس اب", "الخدمة غير متاحة على هذا الجهاز");
                return;
            }

            // SendMessage's boolean chooses between the success and the error pop-up.
            if (await _whats.SendMessage(Mobile, Msg))
                ShowPopInfo("واتس اب", "تمت عملية الإرسال بنجاح");
            else
                ShowPopInfo("واتس اب", "عفوا حدث خطأ ..");
            
        }
        /// <summary>
        /// إرسال ملف للواتس اب
        /// </summary>
        /// <param name="Mobile">رقم الجوال</param>
        /// <param name="Path">مسار الملف</param>
        /// <param name="Caption">تعلق في حال ارسال ملف اكسل</param>
        /// <returns></returns>
        public static async  void SendFile(string Mobile, string Path, string Caption)
        {
            if (!Can_Use_WhatsApp())
            {
                ShowPopInfo("واتس اب", "الخدمة غير متاحة على هذا الجهاز");
                return;
            }
            

            if (await _whats.SendFile(Mobile, Path, Caption))
                ShowPopInfo("واتس اب", "تمت عملية الإرسال بنجاح");            
            else
                ShowPopInfo("واتس اب", "عفوا حدث خطأ ..");
        }

        public static bool Check_Configration()
        {
            // Returns false if any of the three settings is null or empty.
            if (string.IsNullOrEmpty(AppSetting.waAPI) ||
                string.IsNullOrEmpty(AppSetting.waClientID) ||
                string.IsNullOrEmpty(AppSetting.waSecKey))
                return false;
            else
                return true;
        }

        public static void ShowPopInfo(string Title, string Message)
        {
             // Uses User_Message.Show's defaults, so the toast type is Error and the position
             // comes from AlertPos.
             User_Message.Show(Message, Title );
        }

        public static bool Can_Use_WhatsApp()
        {
            // Returns true unconditionally, so SendMsg and SendFile always go on to the send.
            return true;
        }
    }
}
