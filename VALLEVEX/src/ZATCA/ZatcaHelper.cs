/*
 * Sends a tax invoice for clearance and reports the result to the user. do_Clearance acts only on
 * headers with InvType 'T' and returns true at once for any other type. For 'T', it first checks
 * that the service can be reached. It then calls EInvoice.Clearance with the header and the built
 * invoice and, on success, marks the stored e-invoice as cleared. Every outcome shows a centred
 * toast, and the while loop never repeats, since each branch ends with break.
 */
using System;
using System.Threading.Tasks;
using Entity;
using System.Windows;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Entity.Zatca;
using ZATCA.Entity;
using ZATCA;
using DAL.ZATCA; 

namespace VALLEVEX.ZATCA
{
    public class ZatcaHelper
    {
        public static async Task<bool> do_Clearance(Entity.TransactionsHD hdObj, global::ZATCA.Entity.Invoice E_INV)
        {

            bool _ClearanceStatus = true;

            if (hdObj.InvType == 'T')
            {
                while (true)
                {
                    // When the service cannot be reached, nothing is sent and the result is false,
                    // and the toast asks the user to clear the invoice by hand.
                    if (await global::ZATCA.VALLEVEX.WebAPI.CanReachZatcaAsync())
                    {
                        EInvoice eInvType = new EInvoice();
                        global::ZATCA.Entity.Invoice _E_INV = await eInvType.Clearance(hdObj, E_INV);

                        if (_E_INV != null && _E_INV.CLEARED)
                        {
                            // Updates the row keyed by year, transaction number and the
                            // lower-cased UUID, writing status '1' and two zeros.
                            new DAL.ZATCA.EInvoice().Change_Status(hdObj.issyear, hdObj.Transaction_No, hdObj.UUID.ToLower(), '1', 0, 0);
                            _ClearanceStatus = true;
                            User_Message.Show("تمت عملية الفسح بنجاح", null, ToastV2.ToastType.Success,new ToastV2.ToastPosition?(ToastV2.ToastPosition.Center),false);
                            break;
                        }
                        else
                        {
                            string ErrMsg="";                            
                            // A returned error message is shown as it is; a null result, or one
                            // without a message, gets a generic error instead. Both give false.
                            if (_E_INV != null && !string.IsNullOrEmpty(_E_INV.ErrMsg))
                            {
                                ErrMsg = _E_INV.ErrMsg;
                                _ClearanceStatus = false ;
                                User_Message.Show(ErrMsg, null, ToastV2.ToastType.Error, new ToastV2.ToastPosition?(ToastV2.ToastPosition.Center), false);
                                break;
                            }
                            else
                            {
                                _ClearanceStatus = false;
                                User_Message.Show("لم تتم عملية الفسح  !! خطأ غير معالج", null, ToastV2.ToastType.Error, new ToastV2.ToastPosition?(ToastV2.ToastPosition.Center), false);
                                break;
                            }
                        }
                    }
                    else
                    {
                        // لم يتم التواصل مع الزاكاة الرجاء التحقق من الانترنت وإعلامذ
                        _ClearanceStatus = false;

                        User_Message.Show("الرجاء التحقق من الإنترنت ومحاولة الفسح بشكل يدوي ", null, ToastV2.ToastType.Error, new ToastV2.ToastPosition?(ToastV2.ToastPosition.Center), false);
                        break;
                    }
                }
            }

            return _ClearanceStatus;
        }
    }
}
