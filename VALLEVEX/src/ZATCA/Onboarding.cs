/*
 * Produces lists of signed invoices from stored transactions or from generated sample data, using
 * one shared EInvoice instance; the signed invoices are not saved here. Each loader first copies
 * VATObj and compony into that instance. Then, for each header, it resolves the buyer into
 * CustInfo, reads the previous stored invoice to chain hash and counter, and calls SignInvoice.
 * CustInfo is only replaced when a branch assigns it, so a header with no customer and no matching
 * account keeps the buyer of the header before it. The three batch loaders sign with an empty
 * ZatcaCert, while CreateEInvoice loads the real certificate for the header's machine number.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZATCA;
using ZATCA.VALLEVEX;
using ZATCA.Entity;
using ZATCA.Entity.API;
using ZATCA.Entity.Shared;

namespace VALLEVEX.ZATCA
{
    public class Onboarding
    {

        #region Load invoiceto Compliance 
        public Entity.ComponyInfo compony { get; set; }
        public Entity.VAT VATObj { get; set; }
        /// <summary>
        /// Shared by all loaders, so CustInfo and CalTotalMethod set by one call carry into the
        /// next.
        /// </summary>
        EInvoice _zInv = new EInvoice();


        DAL.ZATCA.EInvoice _EInvDAL = new DAL.ZATCA.EInvoice();
        /// <summary>
        /// For each of the operations 3 and 4 and each requested invoice type, takes the highest
        /// transaction number that getMaxTrans reports for the company and signs that header. With
        /// types ['S','T'] this gives up to four headers, plus a second copy for each return. A
        /// pair for which getMaxTrans finds no positive maximum adds nothing.
        /// </summary>
        public List<global::ZATCA.Entity.Invoice> Load_Invoice_Form_Complance(int Year, string MCNO, List<char> InvType)
        {
            List<global::ZATCA.Entity.Invoice> _LstInv = new List<global::ZATCA.Entity.Invoice>();
            _zInv.VATOBJ = this.VATObj;
            _zInv.CompInfo = this.compony;

            Entity.TransactionsHD _Hd;
            List<Entity.TransactionDT> _lstDt;
            DAL.TransactionsHD _thd = new DAL.TransactionsHD();
            DAL.TransactionsDT _dt = new DAL.TransactionsDT();
            int[] _InvTypes = new int[] { 3, 4 };


            foreach (int _InvType in _InvTypes)
            {
                foreach (char x in InvType)
                {
                    // The header is loaded with the operation and machine number that getMaxTrans
                    // returns, which can differ from the loop's operation.
                    Entity.MaxMin _Mx = _thd.getMaxTrans(Year, _InvType, 1, compony.Company_No, x);
                    if (_Mx != null && _Mx.Max > 0)
                    {
                        _Hd = _thd.getByNumber(new Entity.TransactionsHD() { issyear = Year, Operation_ID = _Mx.MOVMNT, MCNO = _Mx.MCNO.ToString(), Transaction_No = _Mx.Max });
                        if (_Hd != null && _Hd.Transaction_ID > 0)
                        {
                            // A linked customer takes precedence. Otherwise only operations 7 and
                            // 20 look up the buyer from an account: the credit account for 7 and
                            // the debit account for 20.
                            if (_Hd.Customer_ID > 0)
                                _zInv.CustInfo = new DAL.cCuostomer().Find(new Entity.Customer() { Customer_ID = _Hd.Customer_ID });
                            else if (_Hd.Operation_ID == 7 || _Hd.Operation_ID == 20)
                            {
                                DAL.Accounting.Accounts _DalAcc = new DAL.Accounting.Accounts();
                                Entity.Accounting.cAccounts _Acc = null;
                                switch (_Hd.Operation_ID)
                                {
                                    case 7:
                                        _Acc = _DalAcc.getAccount(_Hd.Cr_Account_ID);
                                        break;
                                    case 20:
                                        _Acc = _DalAcc.getAccount(_Hd.Dt_Account_ID);
                                        break;
                                }

                                if (_Acc != null && _Acc.Account_ID > 0)
                                {
                                    // Empty account codes default to "TIN", so for these buyers
                                    // getHDObject does not call Trim on a null code.
                                    if (String.IsNullOrEmpty(_Acc.IdentificationCode))
                                        _Acc.IdentificationCode = "TIN";
                                    _zInv.CustInfo = new Entity.Customer()
                                    { Customer_Name = _Acc.Account_Name, VATNO = _Acc.VATNO, BuildingNumber = _Acc.BuildingNumber, CityName = _Acc.CityName, CitySubdivisionName = _Acc.CitySubdivisionName, IdentificationCode = _Acc.IdentificationCode, PlotIdentification = _Acc.PlotIdentification, PostalZone = _Acc.PostalZone, StreetName = _Acc.StreetName };
                                }
                            }
                            _lstDt = _dt.getTransactionDetails(_Hd.Transaction_ID);
                            // Date 0 is passed instead of the header date, and the operation is
                            // the loop value _InvType rather than the header's.
                            Entity.Zatca.EInvoice _Pre = _EInvDAL.getPreviceInvoice(Year, 0, MCNO, _InvType.ToString());
                            _LstInv.Add(_zInv.SignInvoice(_Hd, _lstDt, _Pre, new Entity.Zatca.ZatcaCert()));
                            // For MOVMNT 4 or 20 the same header and lines are signed again as
                            // operation 35. Both copies use the same _Pre, so they carry the same
                            // previous hash and counter. _Hd and its lines are left with
                            // Operation_ID 35.
                            if (_Mx.MOVMNT == 4 || _Mx.MOVMNT == 20) //return sales and purshase
                            {
                                _Hd.Operation_ID = 35;
                                foreach (var _Dy in _lstDt)
                                    _Dy.Operation_ID = 35;
                                _LstInv.Add(_zInv.SignInvoice(_Hd, _lstDt, _Pre, new Entity.Zatca.ZatcaCert()));
                            } //end if return
                        }
                    }
                }
            }
            return _LstInv;
        }

        /// <summary>
        /// Signs synthetic invoices: one header for each pair of operation (3 or 4) and requested
        /// type, each with two lines at price 5 and quantity 1. The lines add up to the header
        /// total 10, and 10 plus VATLIN 1.5 gives the cash and paid amount 11.5. TAX1 is 0, so
        /// SignInvoice skips ReCalTotals.
        /// </summary>
        public List<global::ZATCA.Entity.Invoice> CreateMockInvoice(List<char> InvType, int Year, int ISSDAT)
        {
            List<global::ZATCA.Entity.Invoice> _LstInv = new List<global::ZATCA.Entity.Invoice>();
            _zInv.VATOBJ = this.VATObj;
            _zInv.CompInfo = this.compony;

            Entity.TransactionsHD _Hd;
            List<Entity.TransactionDT> _lstDt;
            DAL.TransactionsHD _thd = new DAL.TransactionsHD();
            DAL.TransactionsDT _dt = new DAL.TransactionsDT();
            int[] _InvTypes = new int[] { 3, 4 };
            // K is incremented before each header, so numbers start at 1000001 and rise by one
            // across both operations. For example, types ['S','T'] give 1000001 and 1000002 for
            // operation 3, and 1000003 and 1000004 for operation 4.
            int K = 1000000;

            foreach (int type in _InvTypes)
            {
                foreach (char x in InvType)
                {
                    K = K + 1;
                    _Hd = new Entity.TransactionsHD()
                    {
                        Operation_ID = type,
                        Transaction_No = K,
                        Transaction_Dates = int.Parse(DateTime.Now.ToString("yyyyMMdd")),
                        issyear = Year,
                        Transaction_Title = "",
                        Transaction_Total = 10,
                        Transaction_Discount = 0,
                        Transaction_Amount = 10,
                        User_ID = 1,
                        Book_ID = 1,
                        Br_ID = 1,
                        IsPosted = true,
                        Tim = DateTime.Now.ToString("HH:mm:ss"),
                        Customer_ID = 0,
                        Method_ID = 0,
                        Ref_ID = 0,
                        MCNO = "1",
                        Cash_Amount = (decimal)11.5,
                        Card_Amount = 0,
                        PAID = (decimal)11.5,
                        VATLIN = (decimal)1.5,
                        DISCTYPE = '=',
                        SALCODE = 0,
                        SALNAME = "",
                        shift = 0,
                        Company_No = 1,
                        UUID = Guid.NewGuid().ToString(),
                        ourref = "",
                        yorref = "",
                        shiftDAY = int.Parse(DateTime.Now.ToString("MMdd")),
                        VATAMT = 10,
                        TAX1 = 0,
                        TAX1AMT = 0,
                        CostCenterNo = 0,
                        InvType = x
                    };
                    // A return points ourref at the number just before it. For the first type this
                    // is the last operation 3 header; for later types it is the preceding
                    // operation 4 header, e.g. 1000004 refers to 1000003.
                    if (type == 4)
                        _Hd.ourref = (K - 1).ToString();
                    List<Entity.TransactionDT> _dts = new List<Entity.TransactionDT>();
                    _dts.Add(new Entity.TransactionDT()
                    {
                        Operation_ID = type,
                        INVNO = K,
                        INVLN = 1,
                        Item_ID = 1,
                        Item_Code = "1001",
                        Unit_Qty = 1,
                        Item_qty = 1,
                        Item_Discount = 0,
                        Item_Price = 5
                        ,
                        Item_Cost = 0,
                        Item_Note = "",
                        isSent = 0,
                        VAT = 15,
                        bonus = 0,
                        Expired = 0,
                        ISSYEAR = Year,
                        ISSDAT = ISSDAT,
                        ItemDescription = "صنف عام رقم 1",
                        UnitName = "حبة",
                        Item_Min_Price = 0,
                        WH_NO = 1,
                        WH_DESC = "م افتراضي",
                        TAX1 = 0,
                        TAX1LIN = 0,
                        Item_SN = "",
                        Item_BN = "",
                        RegisterNO = ""

                    });
                    _dts.Add(new Entity.TransactionDT()
                    {
                        Operation_ID = type,
                        INVNO = K,
                        INVLN = 2,
                        Item_ID = 2,
                        Item_Code = "1002",
                        Unit_Qty = 1,
                        Item_qty = 1,
                        Item_Discount = 0,
                        Item_Price = 5,
                        Item_Cost = 0,
                        Item_Note = "",
                        isSent = 0,
                        VAT = 15,
                        bonus = 0,
                        Expired = 0,
                        ISSYEAR = Year,
                        ISSDAT = ISSDAT,
                        ItemDescription = "صنف عام رقم 2",
                        UnitName = "حبة",
                        Item_Min_Price = 0,
                        WH_NO = 1,
                        WH_DESC = "م افتراضي",
                        TAX1 = 0,
                        TAX1LIN = 0,
                        Item_SN = "",
                        Item_BN = "",
                        RegisterNO = ""
                    });
                    // Only type 'T' gets the fixed sample buyer. For 'S', CustInfo keeps whatever
                    // was set before, and getHDObject does not read it for 'S'.
                    if (x == 'T')
                        _zInv.CustInfo = new Entity.Customer() { Customer_Name = "شركة نماذج فاتورة المحدودة", VATNO = "399999999800003", BuildingNumber = "1111", CityName = "الرياض", CitySubdivisionName = "حي العارضة", IdentificationCode = "TIN", PlotIdentification = "8118", PostalZone = "12222", StreetName = "صلاح الدين" };

                    // The machine number for the lookup is "01", while the headers carry "1".
                    Entity.Zatca.EInvoice _Pre = _EInvDAL.getPreviceInvoice(Year, 0, "01", type.ToString());
                    _LstInv.Add(_zInv.SignInvoice(_Hd, _dts, _Pre, new Entity.Zatca.ZatcaCert()));
                    // Operation 4 samples are signed a second time as operation 35 with the same
                    // _Pre, as in Load_Invoice_Form_Complance.
                    if (type == 4) //return sales and purshase
                    {
                        _Hd.Operation_ID = 35;
                        foreach (var _Dy in _dts)
                            _Dy.Operation_ID = 35;
                        _LstInv.Add(_zInv.SignInvoice(_Hd, _dts, _Pre, new Entity.Zatca.ZatcaCert()));
                    } //end if return
                }
            }
            return _LstInv;
        }
        #endregion 

        #region Report Invocie to FTA for Checking 
        /// <summary>
        /// Signs every header that ListSalesInvoice returns between FDate and TDate for the machine
        /// number, which must parse as an int. Nothing is saved between iterations, so each invoice
        /// is chained to whatever the store already holds, not to the invoices signed earlier in
        /// this loop.
        /// </summary>
        public List<global::ZATCA.Entity.Invoice> LoadInvoiceToCheck(int FDate, int TDate, string MCNO, string MOVMNT)
        {
            // Sets the shared cCookies.ISystem flag to 'F' before signing; CreateEInvoice does the
            // same.
            cCookies.ISystem = 'F';
            List<global::ZATCA.Entity.Invoice> _LstInv = new List<global::ZATCA.Entity.Invoice>();
            _zInv.VATOBJ = this.VATObj;
            _zInv.CompInfo = this.compony;
            _zInv.CalTotalMethod =AppSetting.ZTCCALMTD;

            List<Entity.TransactionDT> _lstDt;
            DAL.TransactionsHD _thd = new DAL.TransactionsHD();
            DAL.TransactionsDT _dt = new DAL.TransactionsDT();
            List<Entity.TransactionsHD> _hds = _thd.ListSalesInvoice(FDate, TDate, int.Parse(MCNO), MOVMNT);
            foreach (var _Hd in _hds)
            {
                if (_Hd.Customer_ID > 0)
                    _zInv.CustInfo = new DAL.cCuostomer().Find(new Entity.Customer() { Customer_ID = _Hd.Customer_ID });
                else if (_Hd.InvType == 'T')
                {
                    Entity.Accounting.cAccounts _acc = new Entity.Accounting.cAccounts();
                    if (_Hd.Operation_ID == 7)
                        _acc = new DAL.Accounting.Accounts().getAccount(_Hd.Cr_Account_ID);
                    if (_Hd.Operation_ID == 20)
                        _acc = new DAL.Accounting.Accounts().getAccount(_Hd.Dt_Account_ID);

                    _zInv.CustInfo = new Entity.Customer() { Customer_Name = _acc.Account_Name, BuildingNumber = _acc.BuildingNumber, CityName = _acc.CityName, CitySubdivisionName = _acc.CitySubdivisionName, IdentificationCode = _acc.IdentificationCode, PostalZone = _acc.PostalZone, VATNO = _acc.VATNO };
                }
                _lstDt = _dt.getTransactionDetails(_Hd.Transaction_ID);
                // A header with no type set ('\0') is signed as type 'S'.
                if (_Hd.InvType == '\x0')
                    _Hd.InvType = 'S';
                Entity.Zatca.EInvoice _Pre = _EInvDAL.getPreviceInvoice(_Hd.issyear, 0, MCNO, _Hd.Operation_ID.ToString());
                _LstInv.Add(_zInv.SignInvoice(_Hd, _lstDt, _Pre, new Entity.Zatca.ZatcaCert()));
            }

            return _LstInv;
        }

        #endregion     

        #region Load E-Invoice
        /// <summary>
        /// Rebuilds and signs one stored transaction found by year, operation, book and number. It
        /// returns null when no header with a positive Transaction_ID exists. Unlike the batch
        /// loaders, it signs with the certificate loaded for the header's machine number and the
        /// current API. It also reads the previous invoice by the header's own date.
        /// </summary>
        public Invoice CreateEInvoice(int YEAR, int MOVMNT, int BOOK, int INVNO)
        {
            cCookies.ISystem = 'F';
            List<global::ZATCA.Entity.Invoice> _LstInv = new List<global::ZATCA.Entity.Invoice>();
            _zInv.VATOBJ = this.VATObj;
            _zInv.CompInfo = this.compony;
            _zInv.CalTotalMethod = AppSetting.ZTCCALMTD;

            Entity.TransactionsHD _Hd;
            List<Entity.TransactionDT> _lstDt;
            DAL.TransactionsHD _thd = new DAL.TransactionsHD();
            DAL.TransactionsDT _dt = new DAL.TransactionsDT();
            _Hd = _thd.getHD(YEAR, MOVMNT, BOOK, INVNO);

            global::ZATCA.Entity.Invoice _Inv = null;
            if (_Hd != null && _Hd.Transaction_ID > 0)
            {
                DAL.ZATCA.ZatcaCert _zc = new DAL.ZATCA.ZatcaCert();
                // Cookies.zatcaAPI must be non-null here, since its API_ID is read directly.
                Entity.Zatca.ZatcaCert _Cert = _zc.LoadCerificate(_Hd.MCNO, Cookies.zatcaAPI.API_ID);
                if (_Hd.Customer_ID > 0)
                    _zInv.CustInfo = new DAL.cCuostomer().Find(new Entity.Customer() { Customer_ID = _Hd.Customer_ID });
                else if (_Hd.InvType == 'T')
                {
                    Entity.Accounting.cAccounts _acc = new Entity.Accounting.cAccounts();
                    if (_Hd.Operation_ID == 7)
                        _acc = new DAL.Accounting.Accounts().getAccount(_Hd.Cr_Account_ID);
                    if (_Hd.Operation_ID == 20)
                        _acc = new DAL.Accounting.Accounts().getAccount(_Hd.Dt_Account_ID);

                    _zInv.CustInfo = new Entity.Customer() { Customer_Name = _acc.Account_Name, BuildingNumber = _acc.BuildingNumber, CityName = _acc.CityName, CitySubdivisionName = _acc.CitySubdivisionName, IdentificationCode = _acc.IdentificationCode, PostalZone = _acc.PostalZone, VATNO = _acc.VATNO, StreetName = _acc.StreetName };
                }
                _lstDt = _dt.getTransactionDetails(_Hd.Transaction_ID);
                if (_Hd.InvType == '\x0')
                    _Hd.InvType = 'S';
                Entity.Zatca.EInvoice _Pre = _EInvDAL.getPreviceInvoice(_Hd.issyear, _Hd.Transaction_Dates, _Hd.MCNO, _Hd.Operation_ID.ToString());
                _Inv = _zInv.SignInvoice(_Hd, _lstDt, _Pre, _Cert);

            }

            return _Inv;
        }

        #endregion

    }
}
