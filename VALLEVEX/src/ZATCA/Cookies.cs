/*
 * Loads the e-invoicing setup for one machine and keeps it in static properties that other
 * classes, such as ZatcaSetting, read afterwards. Load_Zatca_Setting runs only when
 * AppSetting.ZATCA is on. It takes the active API environment and pushes its ID, AppPath and other
 * values into cCookies. Then it loads the certificate stored for the given MCNO and environment.
 * AppPath must be set before the call, because it is copied into cCookies there.
 */
using System.Security.Cryptography.X509Certificates;
using ZATCA.Entity;
using ZATCA;

namespace VALLEVEX.ZATCA
{
    public static class Cookies
    {
        /// <summary>
        /// مسار حفظ الملفات 
        /// </summary>
        public static string AppPath { get; set; }

        /// <summary>
        /// بيئة الاربط التكويني أو انتاج أو محاكاة
        /// </summary>
        public static Entity.Zatca.ZatcaAPI zatcaAPI { get; set; }

        /// <summary>
        ///  شهادة الربط الخاصة بالفرع
        /// </summary>
        public static Entity.Zatca.ZatcaCert ZCertificate { get; set; }

        /// <summary>
        /// معلومات شركة أو منشأة / الفرع
        /// </summary>
        public static Entity.ComponyInfo CompInfo { get; set; }

        /// <summary>
        /// معلومات ضريبية
        /// </summary>
        public static Entity.VAT VATOBJ { get; set; }
        /// <summary>
        /// الشهادة البرمجية
        /// </summary>
        public static X509Certificate2 Load_Zatca_Setting(string MCNO)
        {
            X509Certificate2 _X509 = null;


            // When the feature is off, no API is active or no certificate is stored, the method
            // returns null and leaves the certificate, company and VAT properties unchanged.
            if (AppSetting.ZATCA)
            {

                DAL.ZATCA.ZatcaAPI _APIDAL = new DAL.ZATCA.ZatcaAPI();
                zatcaAPI = _APIDAL.getActiveAPI();
                if (zatcaAPI != null)
                {
                    cCookies.ZatcaAPI = zatcaAPI.API_ID;

                    cCookies.UnLookChilkat();
                    cCookies.AppPath = AppPath;
                    cCookies.ISystem = 'F';

                    DAL.ZATCA.ZatcaCert _CertDAL = new DAL.ZATCA.ZatcaCert();
                    Entity.Zatca.ZatcaCert zcert = _CertDAL.LoadCerificate(MCNO, zatcaAPI.API_ID);

                    // A null or empty CERTIFICATE stops here; CompInfo and VATOBJ are copied only
                    // once a certificate is found.
                    if (zcert != null && zcert.CERTIFICATE != "")
                    {
                        ZCertificate = zcert;
                        CompInfo = GSingleTone.companyinfo;
                        VATOBJ = VAT.VATOBJ;

                        // cCookies.CCSID gets the secret and the certificate text only when a
                        // secret is stored.
                        if (zcert != null && zcert.SECRET != "")
                        {
                            cCookies.CCSID = new global::ZATCA.Entity.ResponseObject()
                            {
                                secret = ZCertificate.SECRET,
                                binarySecurityToken = ZCertificate.CERTIFICATE
                            };
                        }

                        _X509 = new X509Certificate2();
                        // The stored certificate is Base64 text; text that is not valid Base64
                        // throws FormatException here.
                        byte[] bytescert = System.Convert.FromBase64String(zcert.CERTIFICATE);
                        _X509.Import(bytescert);
                    }
                }

            }



            return _X509;
        }


        

    }
}
