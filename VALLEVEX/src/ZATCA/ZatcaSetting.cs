/*
 * Checks that the e-invoicing setup is usable before invoices are sent, collects Arabic messages
 * in Errs, and returns true only when none was raised. Check is the full test: the folders under
 * Cookies.AppPath plus the commercial registration and VAT numbers. CheckTerminal tests only the
 * invoice folder and the length of the VAT number. Both read Cookies.CompInfo and VATOBJ, so
 * Cookies.Load_Zatca_Setting should run first. Errs is replaced on every call and holds only the
 * last call's messages.
 */
using System;
using System.Collections.Generic;
using Entity;
using System.Windows;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using Entity.Zatca;
using ZATCA.Entity;
using ZATCA;
using DAL.ZATCA;

namespace VALLEVEX.ZATCA
{
    public static class ZatcaSetting
    {
        public static List<string> Errs { get; set; }

        public static bool Check()
        {
            Errs = new List<string>();

            int CNT = 0;

            if (string.IsNullOrEmpty(Cookies.AppPath))
            {
                CNT++;
                Errs.Add("النظام يحتاج لإعادة تشغيل");
            }
            else
            {
                // A missing EINV folder is created but still counted as a failure, so the first
                // call returns false and a repeat call passes this step.
                if (!Directory.Exists(Cookies.AppPath + "\\EINV"))
                {
                    Directory.CreateDirectory(Cookies.AppPath + "\\EINV");
                    Errs.Add("تم إنشاء مجلد الفواتير بنجاح");
                    CNT++;
                }

                if (!Directory.Exists(Cookies.AppPath + "\\ONBOARDING"))
                {

                    // ONBOARDING is only checked, never created.
                    Errs.Add("الرجاء التأكد من مجلد الشهادات الأساسي");
                    CNT++;
                }
            }

            // A CheckIdentification result above 0 counts as invalid; Trim means leading and
            // trailing spaces are ignored.
            if (Tools.Validations.CheckIdentification(Cookies.CompInfo.RegisterNo.Trim(), "CRN") > 0)
            {
                Errs.Add("الرجاء التحقق من السجل التجاري");
                CNT++;
            }


            if (Tools.Validations.CheckIdentification(Cookies.VATOBJ.VATNO.Trim(), "TIN") > 0)
            {
                Errs.Add("الرجاء التحقق من إدخال رقم ضريبي صحيحح");
                CNT++;
            }


            if (CNT == 0)
                return true;
            else
                return false;
        }

        public static bool CheckTerminal()
        {

            Errs = new List<string>();

            int CNT = 0;

            if (string.IsNullOrEmpty(Cookies.AppPath))
            {
                CNT++;
                Errs.Add("النظام يحتاج لإعادة تشغيل");
            }
            else
            {
                if (!Directory.Exists(Cookies.AppPath + "\\EINV"))
                {
                    Directory.CreateDirectory(Cookies.AppPath + "\\EINV");
                    Errs.Add("تم إنشاء مجلد الفواتير بنجاح");
                    CNT++;
                }
            }



            // Accepts any 15-character VAT number; the null test runs first, so a missing VATOBJ
            // is reported instead of being read.
            if (Cookies.VATOBJ == null || Cookies.VATOBJ.VATNO == string.Empty || Cookies.VATOBJ.VATNO.Length != 15)
            {

                Errs.Add("الرجاء التحقق من  الرقم الضريبي");
                CNT++;
            }

            if (CNT == 0)
                return true;
            else
                return false;
        }
    }
}
