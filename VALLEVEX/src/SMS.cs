/*
 * Builds the shared SMS provider once, and reads the tax setup from application settings. SMS's
 * static constructor picks the provider class by name at run time and hands it the credentials
 * from AppSetting; smsProvider is left null when that type cannot be created. TAX.get reads four
 * named settings through SettingsAPI.getAppSettingValue and packs them into an Entity.TAX.
 */
using System;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using Entity.Settings;
using Entity;


namespace VALLEVEX
{
    public static class SMS
    {
       public static global::SMS.Provider smsProvider;

        /// <summary>
        /// Runs once, on first use of SMS. Assembly.Load sits outside the try, so a missing SMS
        /// assembly surfaces from the type initializer, while an unknown or unconstructible type
        /// name only leaves smsProvider null.
        /// </summary>
        static SMS()
        {
                     

            System.Reflection.Assembly assem = System.Reflection.Assembly.Load("SMS");
            object objt = null;
            try
            {               
                // AppSetting.SMSPVD holds the full type name inside the SMS assembly; Trim drops
                // surrounding spaces that would make GetType return null.
                objt = Activator.CreateInstance(assem.GetType(AppSetting.SMSPVD.Trim()));
            }
            catch
            {
            }
            
            if (objt != null)
            {
                smsProvider = (global::SMS.Provider)objt;

                
                smsProvider.USERNAME = AppSetting.SMSUSR;
                smsProvider.PASSWORD = AppSetting.SMSPWD;
                smsProvider.SenderMobile = AppSetting.SMSSNDR;
            }
            else
                smsProvider = null;
        }
    }

    public static class TAX
    {
        /// <summary>
        /// The percentage, account and description are read only when ISTAX1 parses as true.
        /// bool.TryParse takes "true" in any letter case but not "1", so "1" leaves tax off. A
        /// TAX1PER value of "15" gives Percentage 15, and any unparsable value leaves 0.
        /// </summary>
        public static Entity.TAX get()
        {
            Entity.TAX _TAX = new Entity.TAX();

            bool _ISTAX = false;
            int _ACCNO = 0;
            decimal _PERC = 0;
            string _Desc = "";
            string _value;
            


            _value = SettingsAPI.getAppSettingValue("ISTAX1");
            if (_value != null && _value.ToString() != "")
                bool.TryParse(_value.ToString(), out _ISTAX);

            if (_ISTAX)
            {
                _value = SettingsAPI.getAppSettingValue("TAX1PER");
                if (_value != null && _value.ToString() != "")
                    decimal.TryParse(_value.ToString(), out _PERC);

                _value = SettingsAPI.getAppSettingValue("TAX1ACC");
                if (_value != null && _value.ToString() != "")
                    int.TryParse(_value.ToString(), out _ACCNO);

                _value = SettingsAPI.getAppSettingValue("TAX1DESC");
                if (_value != null && _value.ToString() != "")
                    _Desc = _value.ToString();

               _TAX = new Entity.TAX();
                _TAX.ISTAX = _ISTAX;
                _TAX.Percentage = _PERC;
                _TAX.Desc = _Desc;
                _TAX.ACCNO = _ACCNO;
            }
            else
            {
                // When tax is off, only ISTAX is set; the other fields keep the defaults of a new
                // Entity.TAX.
                _TAX.ISTAX = false;
            }

            return _TAX;
        }
    }

}
