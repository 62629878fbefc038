/*
 * Reads operation rows from the data layer, builds a one-product request from each row and sends
 * it through an RSDLib.RSD client chosen by the row's MOVMNT code. It then stores any returned
 * notification id back through the data layer. The two SyncData overloads differ only in which
 * rows they request, and SendData does the per-row work. Client credentials are loaded once, in
 * the constructor.
 */
using DAL;
using Entity;
using Newtonsoft.Json;
using RSDLib;
using VALLEVEX;
using RSDLib.Entity;
using System;
using System.Collections.Generic;

namespace VALLEVEX.RSD
{
    public class Services
    {
        private RSDLib.RSD rsdServices = new RSDLib.RSD();
        private DAL.RSD.Services rsdDAL = new DAL.RSD.Services();

        public Services()
        {
            // The client's credentials come from app settings here, not from this class's own
            // UserName and Password properties.
            rsdServices.UserName = SettingsAPI.getAppSettingValue("rsd_usr");
            rsdServices.Password = SettingsAPI.getAppSettingValue("rsd_psrd");
        }

        public string UserName { get; set; }
        public string Password { get; set; }

        public void SyncData()
        {
            SendData(rsdDAL.ListOperations());
        }
        public void SyncData(int ISSYEAR, int MOVMNT, int INVNO)
        {
            SendData(rsdDAL.ListOperations(ISSYEAR, MOVMNT, INVNO));
        }

        private void SendData(List<object> lst)
        {
            RSDLib.VALLEVEX.Tools _RSDTools = new RSDLib.VALLEVEX.Tools();
            foreach (var obj in lst)
            {
                // Rows arrive as plain objects, and converting them to dynamic lets fields such as
                // MOVMNT and GTIN be read by name, resolved only at run time.
                dynamic p = ObjectTools.ToDynamic(obj);
                int op = p.MOVMNT;
                List<PRODUCT> products = new List<RSDLib.Entity.PRODUCT>();
                string d1 = p.XD.ToString();
                string GLN = p.GLN.ToString();
                string d3 = p.Prescription.ToString();
                // Rows whose XD text is "0" are skipped entirely, so nothing is sent and nothing
                // is recorded for them.
                if (d1 != "0")
                {
                    products.Add(new PRODUCT
                    {
                        GTIN = p.GTIN,
                        BN = p.BN,
                        SN = p.SN,
                        XD = _RSDTools.getGS1Date(d1)
                    });
                    
                    ResponseMsg resMsg = new ResponseMsg();
                    // MOVMNT values 1 to 4 pick the call: 2 passes GLN, while 3 and 4 pass the
                    // Prescription text. Any other value sends nothing and leaves resMsg as the
                    // instance built above.
                    switch (op)
                    {
                        case 1:
                            resMsg = rsdServices.Accept(products);
                            break;
                        case 2:
                            resMsg = rsdServices.Return(GLN, products);
                            break;
                        case 3:
                            resMsg = rsdServices.PharmacySale("0000000000000", "", "", DateTime.Now, d3, products);
                            break;
                        case 4:
                            resMsg = rsdServices.PharmacySaleCancel("0000000000000", d3, products);
                            break;
                        default:
                            break;
                    }
                    if (resMsg.NOTIFICATIONID != null && resMsg.NOTIFICATIONID != "")
                    {
                        // Each request carries exactly one product, so the first PRODUCTLIST entry
                        // is taken as that product's result code and saved with the row's TrID.
                        rsdDAL.Add_Notification(p.TrID, resMsg.NOTIFICATIONID, resMsg.PRODUCTLIST[0].RC);
                    }
                }
            }
        }
    }
}
