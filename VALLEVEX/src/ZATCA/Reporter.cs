/*
 * Reports stored invoices for one machine number in an endless timed loop, or once for every
 * machine number listed by the store. Before each batch, that machine's certificate and secret are
 * placed in the shared static cCookies.CCSID, which the constructor that takes a certificate also
 * sets. Each invoice is then sent in turn, its warnings are saved, and its stored status is
 * changed to '1'.
 */
using ClosedXML.Excel;
using DAL;
using DAL.ZATCA;
using Entity.Zatca;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using ZATCA;
using ZATCA.VALLEVEX;

namespace VALLEVEX.ZATCA
{
    /// <summary>
    /// Sends stored simplified invoices with status '0' for reporting and keeps a running count in InvCount.
    /// </summary>
    public class Reporter
    {

        public int InvCount { get; set; }
        private DAL.ZATCA.EInvoice EDAL = new DAL.ZATCA.EInvoice();
        private DAL.ZATCA.ZatacMessages zkMsgDAL = new DAL.ZATCA.ZatacMessages();
        private string MCNO = "";

        public Reporter(Entity.Zatca.ZatcaCert Cert, string MCNO)
        {
            global::ZATCA.cCookies.CCSID = new global::ZATCA.Entity.ResponseObject()
            {
                binarySecurityToken = Cert.CERTIFICATE,
                secret = Cert.SECRET

            };
            this.MCNO = MCNO;

        }
        public Reporter()
        {

        }

        /// <summary>
        /// Blocks on each report call in turn. A null result leaves the record untouched, yet the
        /// return value is the size of the list, so the count reflects listed invoices, not
        /// accepted ones. Only warnings are stored as message rows with MType 'W'; errors
        /// contribute only their count to Change_Status.
        /// </summary>
        private int Report(List<Entity.Zatca.EInvoice> lst)
        {
            foreach (var x in lst)
            {
                global::ZATCA.Entity.Invoice _Inv = new global::ZATCA.Entity.Invoice();
                _Inv.uuid = x.UIID;
                _Inv.invoiceHash = x.INVHASH;
                _Inv.invoice = x.INVOICE;
                global::ZATCA.API.InvoiceResultModel2.Root result = WebAPI.ReportAsync2(_Inv).Result;
                if (result != null)
                {
                    global::ZATCA.API.validationModel model = WebAPI.Msg;
                    int ERR = 0;
                    int Wgrn = 0;
                    if (result.validationResults.errorMessages == null)
                        ERR = 0;
                    else
                        ERR = result.validationResults.errorMessages.Count;

                    if (result.validationResults.warningMessages == null)
                        Wgrn = 0;
                    else
                    {
                        Wgrn = result.validationResults.warningMessages.Count;
                        foreach (var x1 in result.validationResults.warningMessages)
                            zkMsgDAL.Save(new Entity.Zatca.ZatacMessages()
                            {
                                ISSYEAR = x.ISSYEAR,
                                ISSDAT = x.ISSDAT,
                                MCNO = int.Parse(x.MCNO),
                                INVNO = x.INVNO,
                                MOVMNT = int.Parse(x.MOVMNT),
                                category = x1.category,
                                code = x1.code,
                                message = x1.message,
                                MType = 'W'
                            });
                    }

                    EDAL.Change_Status(x.ISSYEAR, x.INVNO, x.UIID, '1', ERR, Wgrn);
                }
            }
            return lst.Count;
        }

        /// <summary>
        /// Never returns. After each pass it blocks the thread with Thread.Sleep for Interval
        /// minutes, e.g. 5 gives 300000 ms. When the service cannot be reached, that pass is
        /// skipped.
        /// </summary>
        public async Task Run(int Interval)
        {
            while (true)
            {

                if (await WebAPI.CanReachZatcaAsync())
                {
                    this.InvCount += Report(EDAL.ListVATINVOICE(this.MCNO, '0'));
                }
                Thread.Sleep(Interval * 60000);
            }
        }
        /// <summary>
        /// Machine numbers whose certificate is missing or empty are skipped. The listing uses the
        /// trimmed number, while the certificate lookup uses the number as returned.
        /// </summary>
        public async Task<int> Run()
        {
            if (await WebAPI.CanReachZatcaAsync())
            {
                foreach (string MCNO in EDAL.ListMC())
                {
                    Entity.Zatca.ZatcaCert Cert = new DAL.ZATCA.ZatcaCert().LoadCerificate(MCNO, Cookies.zatcaAPI.API_ID);
                    if (Cert != null && Cert.CERTIFICATE != "")
                    {
                        global::ZATCA.cCookies.CCSID = new global::ZATCA.Entity.ResponseObject()
                        {
                            binarySecurityToken = Cert.CERTIFICATE,
                            secret = Cert.SECRET
                        };             
                        this.InvCount += Report(EDAL.ListVATINVOICE(MCNO.Trim(), '0'));
                    }
                }
            }
            return InvCount;
        }
    }
}
