/*
 * Turns the application's transaction records into signed e-invoices, stores each signed result,
 * sends tax invoices for clearance and reads stored results back. Create fills CompInfo, VATOBJ
 * and the buyer from Cookies and settings. It then reads the previous stored invoice to chain its
 * hash and counter, and calls SignInvoice. SignInvoice maps header, lines and seller into a cUBL
 * object through getHDObject, ReCalTotals, getDetail and getCompanyObject. Clearance posts one
 * signed invoice and records either the cleared XML or the returned errors. SignInvoice reads the
 * public properties as shared state, so they must be set before it runs.
 */
using ClosedXML.Excel;
using DAL;
using DAL.Accounting;
using DAL.ZATCA;
using VALLEVEX.ZATCA;
using Entity.Zatca;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZATCA;
using ZATCA.VALLEVEX;
using ZATCA.Entity;
using ZATCA.Entity.API;

namespace VALLEVEX.ZATCA
{
    public class EInvoice
    {
        public Entity.ComponyInfo CompInfo { get; set; }
        public Entity.VAT VATOBJ { get; set; }
        public Entity.Customer CustInfo { get; set; }
        public int CalTotalMethod { get; set; } = 1;
        public char INVTYPE { get; set; } = 'S';

        private DAL.ZATCA.EInvoice EInvDAL = new DAL.ZATCA.EInvoice();
        #region Start Invoice 
        /// <summary>
        /// Returns the signed invoice without storing it. The chain comes from PreInvice, which
        /// must not be null: its INVHASH becomes the previous hash and ICV + 1 the counter, e.g. a
        /// previous ICV of 41 signs this invoice as 42.
        /// </summary>
        public global::ZATCA.Entity.Invoice SignInvoice(Entity.TransactionsHD hd, List<Entity.TransactionDT> lst, Entity.Zatca.EInvoice PreInvice, Entity.Zatca.ZatcaCert CerData)
        {
            cUBL cubl = new cUBL();
            // getHDObject runs before ReCalTotals, which overwrites its TOTAL and DISAMT; for type
            // 'T' it reads CustInfo.
            cubl.hd = getHDObject(hd);

            if (hd.TAX1 > 0)
                ReCalTotals(hd, lst, cubl.hd);

            // getDetail must follow ReCalTotals, because it adds TAX1LIN into each Item_Price in
            // place and ReCalTotals needs the prices without it.
            cubl.dt = getDetail(lst);
            cubl.CompInfo = getCompanyObject();
            cubl.TotalCalMethod = this.CalTotalMethod;

            global::ZATCA.Entity.CSR cs = new global::ZATCA.Entity.CSR()
            {
                Cer = CerData.CERTIFICATE,
                pk = CerData.PRIVATEKEY
            };

            return cubl.CreateEInvoice(hd.issyear, hd.Operation_ID, 1, hd.Transaction_No, PreInvice.INVHASH, PreInvice.ICV + 1, hd.InvType, cs);
        }
        #endregion

        #region Create E_Invoice
        /// <summary>
        /// Returns null and saves nothing unless ZATCA is enabled, the operation is a VAT
        /// transaction and a certificate is loaded in Cookies. Without a positive Cust.Customer_ID
        /// the buyer is built from CutomerAccount, which must then be non-null.
        /// </summary>
        public global::ZATCA.Entity.Invoice Create(Entity.TransactionsHD hdObj, List<Entity.TransactionDT> TrDts, Entity.Accounting.cAccounts CutomerAccount, Entity.Customer Cust)
        {
            global::ZATCA.Entity.Invoice _E_INV = null;
            if (AppSetting.ZATCA && InvoiceTools.ISVATTRANSACTION(hdObj.Operation_ID) && Cookies.ZCertificate != null)
            {
                _E_INV = new global::ZATCA.Entity.Invoice();
                CompInfo = Cookies.CompInfo;
                VATOBJ = Cookies.VATOBJ;
                INVTYPE = hdObj.InvType;
                this.CalTotalMethod = AppSetting.ZTCCALMTD;
                if (Cust != null && Cust.Customer_ID > 0)
                    CustInfo = Cust;
                else
                    CustInfo = new Entity.Customer()
                    { Customer_Name = CutomerAccount.Account_Name, VATNO = CutomerAccount.VATNO, BuildingNumber = CutomerAccount.BuildingNumber, StreetName = CutomerAccount.StreetName, PlotIdentification = CutomerAccount.PlotIdentification, CitySubdivisionName = CutomerAccount.CitySubdivisionName, PostalZone = CutomerAccount.PostalZone, CityName = CutomerAccount.CityName, IdentificationCode = CutomerAccount.IdentificationCode };

                // An empty or null buyer code becomes "TIN" because getHDObject only replaces an
                // exactly empty code and calls Trim on any other.
                if (CustInfo != null && string.IsNullOrEmpty(CustInfo.IdentificationCode))
                    CustInfo.IdentificationCode = "TIN";

                // _Pre is matched by year, date, machine number and operation. It must not be
                // null, since SignInvoice and the saved row read its ICV and INVHASH directly.
                Entity.Zatca.EInvoice _Pre = EInvDAL.getPreviceInvoice(hdObj.issyear, hdObj.Transaction_Dates, hdObj.MCNO, hdObj.Operation_ID.ToString());
                _E_INV = SignInvoice(hdObj, TrDts, _Pre, Cookies.ZCertificate);


                // The row stores ICV as _Pre.ICV + 1, the same counter that was signed into the
                // XML.
                EInvDAL.Save(new Entity.Zatca.EInvoice()
                {
                    ISSYEAR = hdObj.issyear,
                    ISSDAT = hdObj.Transaction_Dates,
                    MOVMNT = hdObj.Operation_ID.ToString(),
                    INVNO = hdObj.Transaction_No,
                    MCNO = hdObj.MCNO,
                    UIID = hdObj.UUID,
                    INVHASH = _E_INV.invoiceHash,
                    ICV = _Pre.ICV + 1,
                    QR = _E_INV.QR,
                    INVOICE = _E_INV.invoice,
                    INVTYPE = hdObj.InvType
                });
            }
            return _E_INV;
        }
        /// <summary>
        /// On "CLEARED" the stored hash and QR are read from the returned cleared XML, not the
        /// local one. Otherwise errors come from the static WebAPI.ValidationResult, not from
        /// _Rest. With no error messages there the method returns null; with errors it returns
        /// E_INV carrying ErrMsg.
        /// </summary>
        public async System.Threading.Tasks.Task<global::ZATCA.Entity.Invoice> Clearance(Entity.TransactionsHD hdObj, global::ZATCA.Entity.Invoice E_INV)
        {
            ClearedInvoiceResultModel _Rest = await global::ZATCA.VALLEVEX.WebAPI.ClearanceAsync2(E_INV);
            DAL.ZATCA.ClearedInvoice ClEInvDAL = new DAL.ZATCA.ClearedInvoice();
            if (_Rest != null && _Rest.clearanceStatus == "CLEARED")
            {
                XInvoiceTool _to = new XInvoiceTool("");                
                string QR = _to.getQR(_Rest.clearedInvoice);
                string InvHas = _to.getInvoiceHash(_Rest.clearedInvoice);
                string status = "";
                // status stays empty unless at least one info message came back; then the first
                // message's status is kept.
                if (_Rest.validationResults != null && _Rest.validationResults.infoMessages.Count > 0)
                    status = _Rest.validationResults.infoMessages[0].status;
                // int.Parse needs a numeric hdObj.MCNO; otherwise FormatException is thrown before
                // anything is saved.
                ClEInvDAL.Save(hdObj.issyear, hdObj.Operation_ID, int.Parse(hdObj.MCNO), hdObj.Transaction_Dates, hdObj.Transaction_No, InvHas, _Rest.clearedInvoice, status, QR);

                new DAL.ZATCA.EInvoice().Change_Status(hdObj.issyear, hdObj.Transaction_No, hdObj.UUID, '1', 0, 0);
                E_INV.CLEARED = true;
                E_INV.ErrMsg = "";
                // An empty QR from the cleared XML keeps the locally generated QR.
                if (QR != "")
                    E_INV.QR = QR;

            }
            else
            {
                if (WebAPI.ValidationResult != null && WebAPI.ValidationResult.validationResults.errorMessages.Count > 0)
                {
                    string _Err = "";
                    // A rejected invoice is still set to status '1', with its error and warning
                    // counts recorded.
                    new DAL.ZATCA.EInvoice().Change_Status(hdObj.issyear, hdObj.Transaction_No, hdObj.UUID.ToLower(), '1', WebAPI.ValidationResult.validationResults.errorMessages.Count, WebAPI.ValidationResult.validationResults.warningMessages.Count);
                    DAL.ZATCA.ZatacMessages _msgDAL = new DAL.ZATCA.ZatacMessages();
                    // Each error becomes a message row with MType 'E' and is appended to _Err with
                    // a trailing space, e.g. errors "A" and "B" give "A B ".
                    foreach (var x in WebAPI.ValidationResult.validationResults.errorMessages)
                    {
                        _msgDAL.Save(new Entity.Zatca.ZatacMessages()
                        {
                            INVNO = hdObj.Transaction_No,
                            MCNO = int.Parse(hdObj.MCNO),
                            ISSDAT = hdObj.Transaction_Dates,
                            ISSYEAR = hdObj.issyear,
                            MOVMNT = hdObj.Operation_ID,
                            category = x.category,
                            code = x.code,
                            message = x.message,
                            MType = 'E'
                        });
                        _Err += x.message + " ";


                    }
                    E_INV.ErrMsg = _Err;
                }
                else
                    E_INV = null;

            }
            return E_INV;
        }
        #endregion

        #region Convert Business to EInvoice Object  
        /// <summary>
        /// The stored discount is turned into an amount through getDiscAmount according to
        /// DISCTYPE. Buyer fields are filled only for type 'T'; any other type keeps
        /// IdentificationCode "TIN" and no buyer.
        /// </summary>
        private global::ZATCA.Entity.Shared.TrHD getHDObject(Entity.TransactionsHD _hd)
        {
            decimal discamt = InvoiceTools.getDiscAmount(_hd.DISCTYPE, _hd.Transaction_Total, _hd.Transaction_Discount);
            global::ZATCA.Entity.Shared.TrHD _NewHD = new global::ZATCA.Entity.Shared.TrHD()
            {
                MOVMNT = _hd.Operation_ID,
                INVNO = _hd.Transaction_No,
                ISSDAT = _hd.Transaction_Dates,
                TOTAL = _hd.Transaction_Total,
                DISAMT = discamt,
                VATLIN = _hd.VATLIN,
                CARDAMT = _hd.Card_Amount,
                CASHAMT = _hd.Cash_Amount,
                ourref = _hd.ourref,
                TIM = _hd.Tim,
                UUID = _hd.UUID,
                InvType = _hd.InvType,
                IdentificationCode = "TIN"

            };
            if (_NewHD.InvType == 'T')
            {
                _NewHD.Customer_Name = CustInfo.Customer_Name;
                if (CustInfo.IdentificationCode != "")
                    _NewHD.IdentificationCode = CustInfo.IdentificationCode.Trim();
                else
                    _NewHD.IdentificationCode = "TIN";
                _NewHD.Customer_VATNO = CustInfo.VATNO;
                _NewHD.StreetName = CustInfo.StreetName;
                _NewHD.BuildingNumber = CustInfo.BuildingNumber;
                _NewHD.CitySubdivisionName = CustInfo.CitySubdivisionName;
                _NewHD.PlotIdentification = CustInfo.PlotIdentification;
                _NewHD.PostalZone = CustInfo.PostalZone;
                _NewHD.CityName = CustInfo.CityName;
            }
            return _NewHD;
        }
        /// <summary>
        /// Item_ID becomes the item code and Item_Code the barcode. A positive TAX1LIN is added to
        /// the caller's Item_Price in place, so a second pass over the same list adds it again,
        /// e.g. price 10 with TAX1LIN 2 becomes 12, then 14.
        /// </summary>
        private List<global::ZATCA.Entity.Shared.TrDT> getDetail(List<Entity.TransactionDT> _dts)
        {
            List<global::ZATCA.Entity.Shared.TrDT> _NewDT = new List<global::ZATCA.Entity.Shared.TrDT>();
            foreach (var x in _dts)
            {
                if (x.TAX1LIN > 0)
                    x.Item_Price = x.Item_Price + x.TAX1LIN;
                _NewDT.Add(new global::ZATCA.Entity.Shared.TrDT()
                {
                    INVLN = x.INVLN,
                    ITMCODE = x.Item_ID.ToString(),
                    BARCODE = x.Item_Code,
                    ITMNAME = x.ItemDescription,
                    ITMQTY = x.Item_qty,
                    PRIC = x.Item_Price,
                    VAT = x.VAT,
                    DISAMT = x.Item_Discount,

                });
            }
            return _NewDT;
        }
        /// <summary>
        /// The seller VAT number comes from VATOBJ and every other field from CompInfo, so both
        /// must be set.
        /// </summary>
        private global::ZATCA.Entity.Shared.CompanyInfo getCompanyObject()
        {
            global::ZATCA.Entity.Shared.CompanyInfo _Comp = new global::ZATCA.Entity.Shared.CompanyInfo()
            {
                VATNO = VATOBJ.VATNO,
                CityName = CompInfo.CityName,
                BuildingNumber = CompInfo.BuildingNumber,
                CitySubdivisionName = CompInfo.CitySubdivisionName,
                Compony_Name = CompInfo.Compony_Name,
                PlotIdentification = CompInfo.PlotIdentification,
                PostalZone = CompInfo.PostalZone,
                RegisterNo = CompInfo.RegisterNo,
                StreetName = CompInfo.StreetName
            };
            return _Comp;
        }
        #endregion

        #region Get E_Invoice 
        /// <summary>
        /// Type 'S' reads only the stored-invoice table. Type 'T' tries the cleared table first and
        /// counts a hit as cleared. Otherwise it falls back to the stored-invoice table and marks
        /// the result not cleared only when that row's STATUS is false. Any other type returns
        /// null.
        /// </summary>
        public global::ZATCA.Entity.Invoice getEInvoice(char InvType, int Year, int MOVMNT, int ISSDAT, int MCNO, int INVNO)
        {
            Entity.Zatca.EInvoice _EI = null;
            bool _Cleared = false;
            if (InvType == 'S')
                _EI = EInvDAL.getEInvoice(Year, MOVMNT, ISSDAT, MCNO, INVNO);
            else if (InvType == 'T')
            {
                _EI = new DAL.ZATCA.ClearedInvoice().getEInvoice(Year, MOVMNT, ISSDAT, MCNO, INVNO);
                if (_EI == null)
                {
                    _EI = EInvDAL.getEInvoice(Year, MOVMNT, ISSDAT, MCNO, INVNO);
                    if (_EI != null && _EI.STATUS == false)
                        _Cleared = false;
                    else
                        _Cleared = true;
                }
                else
                    _Cleared = true;
            }
            if (_EI != null)
            {
                return new global::ZATCA.Entity.Invoice
                {
                    invoice = _EI.INVOICE,
                    QR = _EI.QR,
                    invoiceHash = _EI.INVHASH,
                    uuid = _EI.UIID,
                    CLEARED = _Cleared
                };
            }
            return null;
        }
        /// <summary>
        /// Reads the cleared table and marks a hit as cleared.
        /// </summary>
        public global::ZATCA.Entity.Invoice getCleardEInvoice(int Year, int MOVMNT, int ISSDAT, int MCNO, int INVNO)
        {
            var _EI = new DAL.ZATCA.ClearedInvoice().getEInvoice(Year, MOVMNT, ISSDAT, MCNO, INVNO);
            if (_EI != null)
            {
                return new global::ZATCA.Entity.Invoice
                {
                    invoice = _EI.INVOICE,
                    QR = _EI.QR,
                    invoiceHash = _EI.INVHASH,
                    uuid = _EI.UIID,
                    CLEARED = true
                };
            }
            return null;
        }
        #endregion

        #region Recalculate Totals 
        /// <summary>
        /// Spreads the header discount over the lines by the ratio discamt / Transaction_Total,
        /// which must be non-zero because decimal division by zero throws. Lines with TAX1 of 0
        /// count once and the others twice. Example: discount 10 on total 100 gives 0.1; a TAX1 = 0
        /// line of 2 × 20 adds 40 and 4, and a taxed line of 2 × 30 adds 60 and 12. So TOTAL = 40 +
        /// 60 × 2 = 160 and DISAMT = 16. Only EInvHD changes.
        /// </summary>
        public void ReCalTotals(Entity.TransactionsHD hd, List<Entity.TransactionDT> dt, global::ZATCA.Entity.Shared.TrHD EInvHD)
        {
            decimal discamt = InvoiceTools.getDiscAmount(hd.DISCTYPE, hd.Transaction_Total, hd.Transaction_Discount);
            decimal _PrePercentum = discamt / hd.Transaction_Total;
            decimal TTotal;
            decimal tdisc, TZTotal, Tdist, TNotZTotal, TNotZdist;
            TNotZTotal = 0;
            TNotZdist = 0;
            TZTotal = 0;
            Tdist = 0;
            foreach (var x in dt)
            {
                TTotal = 0;
                TTotal = x.Item_qty * x.Item_Price;
                if (x.TAX1 == 0)
                {//Disc
                    TNotZTotal = TNotZTotal + (x.Item_Price * x.Item_qty);
                    TNotZdist = TNotZdist + (x.Item_Price * _PrePercentum * x.Item_qty);
                }
                else
                {//Disc
                    TZTotal = TZTotal + (x.Item_Price * x.Item_qty);
                    Tdist = Tdist + (x.Item_Price * _PrePercentum * x.Item_qty) * 2;
                }
            }
            EInvHD.TOTAL = TNotZTotal + (TZTotal * 2);
            EInvHD.DISAMT = TNotZdist + Tdist;
        }
        #endregion

        #region Return Variables 
        /// <summary>
        /// Builds a sales header with Operation_ID 7 and type 'S', with the date as a yyyyMMdd int
        /// and the time as HH:mm:ss. Transaction_Discount already holds the amount from
        /// getDiscAmount, while DISCTYPE keeps its default. Each call makes a new UUID, so two
        /// calls for one reservation give different identifiers.
        /// </summary>
        public Entity.TransactionsHD getObject(Entity.Reservations.cReservationsHD Rhd)
        {
            Entity.TransactionsHD _Trhd = new Entity.TransactionsHD()
            {
                Operation_ID = 7,
                Transaction_No = Rhd.Reservation_No,
                Transaction_Dates = int.Parse(Rhd.Reservation_Date.ToString("yyyyMMdd")),
                Transaction_Total = Rhd.Reservation_Total,
                Transaction_Discount = InvoiceTools.getDiscAmount(Rhd.DISC_TYPE, Rhd.Reservation_Total, Rhd.Reservation_Discount),
                VATLIN = Rhd.VATLIN,
                Cash_Amount = Rhd.Cash_Amount,
                Card_Amount = Rhd.Card_Amount,
                ourref = "",
                Tim = Rhd.Reservation_Date.ToString("HH:mm:ss"),
                UUID = Guid.NewGuid().ToString(),
                InvType = 'S'
            };

            return _Trhd;
        }
        /// <summary>
        /// Lines are copied one to one with Item_Discount 0; Item_ID is not set, so getDetail
        /// writes its default as the item code.
        /// </summary>
        public List<Entity.TransactionDT> getList(List<Entity.Reservations.ReservationsDT> RDds)
        {
            List<Entity.TransactionDT> _LTrDt = new List<Entity.TransactionDT>();
            foreach (Entity.Reservations.ReservationsDT TDD in RDds)
            {
                _LTrDt.Add(new Entity.TransactionDT()
                {
                    INVLN = TDD.LNNO,
                    Item_Code = TDD.ItemCode.ToString(),
                    ItemDescription = TDD.ItemDesc,
                    Item_qty = TDD.ItemQty,
                    Item_Price = TDD.ItemPrice,
                    VAT = TDD.VAT,
                    Item_Discount = 0
                });
            }
            return _LTrDt;
        }
        #endregion
    }
}
