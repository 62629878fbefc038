/*
 * Helpers for building and checking invoices that branch on an integer movement code. They choose
 * a line price and default account per movement, turn discounts between amounts and percentages,
 * check credit limits and stock before lines are added or the invoice is saved, and copy grid rows
 * into TransactionDT lines. Most helpers are static and read AppSetting switches and DAL classes
 * directly. The instance part keeps shared state: set invdt and InvItmQty before calling
 * Recalcolate, which then fills Total, VATLIN and VATABLEAMT.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
namespace VALLEVEX
{
    public class InvoiceTools
    {
        DAL.Item ITMDAL = new DAL.Item();
        public List<Entity.TransactionDT> invdt { get; set; }
        public decimal InvItmQty { get; set; }
        /// <summary>
        /// Builds a comma-joined ID list such as "5,9,12" for one DAL query. For each line it
        /// matches the result by trimmed item code, runs PROMO.getPromo on it and adds MinPrice
        /// times quantity. Every line's code must appear in the result, or itm is null when its
        /// MinPrice is read.
        /// </summary>
        public decimal getMinItemsPrice(List<Entity.TransactionDT> invdt)
        {
            string ITMCODE = "";
            DAL.Item ITMDAL = new DAL.Item();
            for (int i = 0; i < invdt.Count; i++)
            {

                ITMCODE += invdt[i].Item_ID.ToString();
                if (i + 1 != invdt.Count)
                    ITMCODE += ",";
            }
            List<Entity.item> ITMLST = ITMDAL.getItemsMinSalesPrice(ITMCODE);
            decimal Total = 0;
            foreach (Entity.TransactionDT lst in invdt)
            {
                Entity.item itm= ITMLST.Find(x => x.ItemCode.Trim() == lst.Item_Code.Trim());
                PROMO.getPromo(itm);
                Total += (itm.MinPrice * lst.Item_qty);
            }
            return Total;
        }
        public decimal Total { get; set; }
        public decimal VATLIN { get; set; }
        public decimal VATABLEAMT { get; set; }
        /// <summary>
        /// Spreads the discount evenly over all units: Discount 10 with InvItmQty 4 takes 2.5 off
        /// each unit price. A line of 2 units at 20 with VAT 15 then adds 35 to Total and
        /// VATABLEAMT and 5.25 to VATLIN. An InvItmQty of 0 throws DivideByZeroException.
        /// </summary>
        public void Recalcolate(decimal Discount)
        {
            decimal Vat = 0;
            Total = 0;
            VATLIN = 0;
            VATABLEAMT = 0;
            decimal disPerLn = Discount / InvItmQty;
            foreach (Entity.TransactionDT _Line in invdt)
            {
                // Lines with no VAT still count in Total but not in VATABLEAMT.
                if (_Line.VAT > 0)
                {
                    Vat = _Line.Item_qty * ((_Line.Item_Price - disPerLn) * _Line.VAT) / 100;
                    VATABLEAMT += (_Line.Item_qty * (_Line.Item_Price - disPerLn));
                }
                else
                    Vat = 0;
                Total += (_Line.Item_qty * (_Line.Item_Price - disPerLn));
                VATLIN += Vat;

            }
        }
        #region OpertionTools
        /// <summary>
        /// Codes 1, 2, 14, 26 and 27 use the last purchase price scaled to the unit size. Codes 3,
        /// 4, 7, 13, 20 and 21 use the book's price field, or SalesPrice when no field is set. Code
        /// 8 uses ItemBPrice, and any other code gives 0.
        /// </summary>
        public decimal getInvoicePirce(Entity.item ITM, int MOVMNT, string BOOKPRICFIELD)
        {
            decimal Price = 0;
            if (MOVMNT == 1 || MOVMNT == 2 || MOVMNT == 14 || MOVMNT == 26 || MOVMNT == 27)
            {
                Price = ITMDAL.LastPrice(ITM.ID) * ITM.QtyinUnite;

            }
            else if (MOVMNT == 3 || MOVMNT == 4 || MOVMNT == 7 || MOVMNT == 13 || MOVMNT == 20 || MOVMNT == 21)
            {
                if (BOOKPRICFIELD ==null| BOOKPRICFIELD == "")
                    Price = ITM.SalesPrice;
                else
                    Price = getPriceOnFieldName(ITM, BOOKPRICFIELD);
            }
            else if (MOVMNT == 8)
            {
                Price = (ITM.ItemBPrice);
            }
            return Price;
        }
        /// <summary>
        /// Field names are matched exactly and case-sensitively; an unknown name gives 0.
        /// </summary>
        public decimal getPriceOnFieldName(Entity.item ITM, string FNAME)
        {
            decimal FieldPrice = 0;
            switch (FNAME)
            {
                case "PurchasePrice":
                    FieldPrice = (ITMDAL.LastPrice(ITM.ID) * ITM.QtyinUnite);
                    break;
                case "SalesPrice":
                    FieldPrice = (ITM.SalesPrice);
                    break;
                case "HSPrice":
                    FieldPrice = (ITM.HSPrice);
                    break;

            }
            return FieldPrice;
        }
        /// <summary>
        /// Fills the account from the debit or credit side of the book's accounts, depending on the
        /// code. If that side's ID is 0 or less, or the code has no case, an empty cAccounts is
        /// returned. AllowToChange is true except for code 13, and for code 3 when chgacsiv is off.
        /// </summary>
        public Entity.Accounting.cAccounts getDefaultAccount(Entity.Book.BooksAccount ACCS, int MOVMNT, out bool AllowToChange)
        {
            AllowToChange = true;
            Entity.Accounting.cAccounts Account = new Entity.Accounting.cAccounts();
            switch (MOVMNT)
            {
                case 1: //شراء
                    if (ACCS.Db_ID > 0)
                    {
                        Account.Account_ID = ACCS.Db_ID;

                        Account.Account_Number = ACCS.Db_Acc_No;
                        Account.Account_Name = ACCS.Db_Acc_Name;
                    }
                    AllowToChange = true;
                    break;
                case 2: //مرتجع
                    if (ACCS.Cr_ID > 0)
                    {
                        Account.Account_ID = ACCS.Cr_ID;

                        Account.Account_Number = ACCS.Cr_Acc_No;
                        Account.Account_Name = ACCS.Cr_Acc_Name;
                    }
                    AllowToChange = true;
                    break;
                case 3: //مبيعات
                    if (ACCS.Cr_ID > 0)
                    {
                        Account.Account_ID = ACCS.Cr_ID;

                        Account.Account_Number = ACCS.Cr_Acc_No;
                        Account.Account_Name = ACCS.Cr_Acc_Name;
                    }
                    if (AppSetting.chgacsiv == false)
                        AllowToChange = false;
                    else AllowToChange = true;
                    break;
                case 4: //مرتجع مبيعات
                    if (ACCS.Db_ID > 0)
                    {
                        Account.Account_ID = ACCS.Db_ID;

                        Account.Account_Number = ACCS.Db_Acc_No;
                        Account.Account_Name = ACCS.Db_Acc_Name;
                    }
                    AllowToChange = true;
                    break;
                case 7:  //طلب
                    if (ACCS.Cr_ID > 0)
                    {
                        Account.Account_ID = ACCS.Cr_ID;

                        Account.Account_Number = ACCS.Cr_Acc_No;
                        Account.Account_Name = ACCS.Cr_Acc_Name;
                    }
                    AllowToChange = true;
                    break;
                case 13: // تسليم طلبيات

                    AllowToChange = false;
                    break;
                case 20: // فاتورة مبيعات خدمات

                    if (ACCS.Db_ID > 0)
                    {
                        Account.Account_ID = ACCS.Db_ID;

                        Account.Account_Number = ACCS.Db_Acc_No;
                        Account.Account_Name = ACCS.Db_Acc_Name;
                    }
                    AllowToChange = true;
                    break;

                case 26: // فاتورة شراء خدمات
                    if (ACCS.Db_ID > 0)
                    {
                        Account.Account_ID = ACCS.Db_ID;

                        Account.Account_Number = ACCS.Db_Acc_No;
                        Account.Account_Name = ACCS.Db_Acc_Name;
                    }
                    AllowToChange = true;
                    break;
                case 27: // مرتجع فاتورة شراء خدمات
                    if (ACCS.Cr_ID > 0)
                    {
                        Account.Account_ID = ACCS.Cr_ID;

                        Account.Account_Number = ACCS.Cr_Acc_No;
                        Account.Account_Name = ACCS.Cr_Acc_Name;
                    }
                    AllowToChange = true;
                    break;


            }

            return Account;
        }
        #endregion
        /// <summary>
        /// '=' and any unknown type return Amount unchanged. '%' returns that share of Total, so
        /// Total 200 at 10 gives 20. A percentage of 100 or more gives 0. When both values are
        /// negative the sign is flipped: -200 at -10 gives -20 instead of 20.
        /// </summary>
        public static decimal getDiscAmount(char DiscType,decimal Total, decimal Amount)
        {
            decimal discAmt = 0;
            switch (DiscType)
            {
                case '=':
                    discAmt = Amount;
                    break;
                case '%':
                    if (Amount < 100)
                    {
                        discAmt = (Total * Amount) / 100;
                        if (Amount < 0 && Total < 0)
                            discAmt = discAmt * (-1);
                    }
                    else
                        discAmt = 0;
                    break;
                default:
                    discAmt = Amount;
                    break;
           
            }
            return discAmt;
        }
        /// <summary>
        /// Inverse of getDiscAmount for '%': 20 off 200 gives 10. A Total of 0 or less gives 0, so
        /// no division by zero can happen. Other types pass the amount through.
        /// </summary>
        public static decimal getDiscPerc(char DiscType,decimal Total,decimal DiscountAmount)
        {
            decimal discPer = 0;
            switch (DiscType)
            {
                case '=':
                    discPer = DiscountAmount;
                    break;
                case '%':
                    if (Total > 0)
                      discPer = (DiscountAmount / Total) * 100;                        
                    break;
                default:
                    discPer = DiscountAmount;
                    break;

            }
            return discPer;
        }
        public static bool ISBranchTransfare(int MOVMNT)
        {
            if (MOVMNT == 21 || MOVMNT == 28)
                return true;
            else
                return false;
        }
        public static bool ISSALESINVOICE(int MOVMNT)
        {
            // Code 35 counts as a sales invoice here but falls outside every group in
            // getInvoicePirce, so its price is 0 there.
            if (MOVMNT == 3 || MOVMNT == 4 || MOVMNT == 7 || MOVMNT == 13 ||MOVMNT==20|| MOVMNT==21||MOVMNT==35)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Returns one of two fixed labels for the listed codes and an empty string for all others.
        /// </summary>
        public static string GetPaymentType(int MOVMNT)
        {
            switch (MOVMNT)
            {
                case 1:
                case 2:
                case 7:
                case 20:
                    return "آجــــــل";
                case 3:
                case 4:
                case 26:
                case 27:
                    return "نـــــقدي";
                default:
                    return "";
            }
        }

        public static bool ISVATTRANSACTION(int MOVMNT)
        {
            // Same set as ISSALESINVOICE without 13 and 21.
            if (MOVMNT == 3 || MOVMNT == 4 || MOVMNT == 7 || MOVMNT == 20 || MOVMNT == 35)
                return true;
            else
                return false;
        }
        public static bool ISPURCHASEINVOICE(int MOVMNT)
        {
            // Code 28 is also in ISBranchTransfare, so it counts as both a purchase and a branch
            // transfer.
            if (MOVMNT == 1 || MOVMNT == 2 || MOVMNT == 8 || MOVMNT == 26 || MOVMNT == 27 || MOVMNT == 28)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Reads the accounts of book 1 for operation 3 in the current company and takes the credit
        /// side. The empty cAccounts is returned when no book is found or its credit ID is 0.
        /// </summary>
        public static Entity.Accounting.cAccounts getBOXACCOUNT()
        {

            Entity.Accounting.cAccounts ACC = new Entity.Accounting.cAccounts();
            DAL.Books BooksDAL = new DAL.Books();
            Entity.Books BOOKSDETAIL = new
              Entity.Books()
              {
                  Operation_ID = 3,
                  Book_ID = 1,
                  Company_NO = MCSetting.Company_NO
              };
            Entity.Book.BooksAccount ACCINFO = BooksDAL.getBookAccount(BOOKSDETAIL);
            if (ACCINFO != null && ACCINFO.Cr_ID > 0)
            {
                ACC.Account_ID = ACCINFO.Cr_ID;
                ACC.Account_Name = ACCINFO.Cr_Acc_Name;
                ACC.Account_Number = ACCINFO.Cr_Acc_No;

            }
            return ACC;
        }

        /// <summary>
        /// Only rows with a non-blank Item_ID become lines. The grid needs every column named
        /// below. A cell that is null or will not parse leaves its field at 0.
        /// </summary>
        public static List<Entity.TransactionDT> getObjectList(DataGridView dg)
        {
            List<Entity.TransactionDT> lst = new
           List<Entity.TransactionDT>();

            for (int i = 0; i < dg.Rows.Count; i++)
            {

                Entity.TransactionDT _Line = new
           Entity.TransactionDT();

                if (dg["Item_ID", i].Value != null && dg["Item_ID", i].Value.ToString().Trim() != "")
                {

                    int ITEMID = 0;
                    int TRAID = 0;
                    int LN = 0;
                    decimal ItemQty = 0;
                    decimal Qty = 0;
                    decimal vatamt = 0;
                    decimal vatper = 0;
                    decimal total = 0;
                    decimal totalvat = 0;

                    if (dg["Tra_ID", i].Value != null)
                        int.TryParse(dg["Tra_ID", i].Value.ToString(), out TRAID);

                    if (dg["Item_ID", i].Value != null)
                        int.TryParse(dg["Item_ID", i].Value.ToString(), out ITEMID);

                    if (dg["NO", i].Value != null)
                        int.TryParse(dg["NO", i].Value.ToString(), out LN);

                    if (dg["Qty", i].Value != null)
                        decimal.TryParse(dg["Qty", i].Value.ToString(), out ItemQty);

                    // The "Price" cell goes to Item_Price and the "Total" cell to Item_Total; the
                    // names of the locals are swapped.
                    if (dg["Price", i].Value != null)
                        decimal.TryParse(dg["Price", i].Value.ToString(), out total);


                    if (dg["VATAMT", i].Value != null)
                        decimal.TryParse(dg["VATAMT", i].Value.ToString(), out vatamt);

                    if (dg["Total", i].Value != null)
                        decimal.TryParse(dg["Total", i].Value.ToString(), out totalvat);


                    if (dg["VAT", i].Value != null)
                        decimal.TryParse(dg["VAT", i].Value.ToString(), out vatper);

                    if (dg["Units", i].Value != null)
                        decimal.TryParse(dg["Units", i].Value.ToString(), out Qty);


                    _Line.INVLN = LN;
                    _Line.Item_ID = ITEMID;
                    _Line.Item_qty = ItemQty;
                    _Line.Item_Total = totalvat;
                    _Line.Item_Price = total;
                    _Line.VAT = vatper;

                    _Line.VATAMT = vatamt;

                    // Code, description and unit name stay unset when their cells are null, while
                    // Note and RegisterNO fall back to "".
                    if (dg["Item_Code", i].Value != null)
                        _Line.Item_Code = dg["Item_Code", i].Value.ToString().Trim();

                    if (dg["Description", i].Value != null)
                        _Line.ItemDescription = dg["Description", i].Value.ToString().Trim();

                    if (dg["UnitName", i].Value != null)
                        _Line.UnitName = dg["UnitName", i].Value.ToString().Trim();

                    _Line.Unit_Qty = Qty;

                    if (dg["Note", i].Value != null)
                        _Line.Item_Note = dg["Note", i].Value.ToString().Trim();
                    else
                        _Line.Item_Note ="";

                    if (dg["RegisterNO", i].Value != null)
                        _Line.RegisterNO = dg["RegisterNO", i].Value.ToString().Trim();
                    else
                        _Line.RegisterNO = "";
                    lst.Add(_Line);

                }


            }
            return lst;
        }
        /// <summary>
        /// Purchase codes follow ENTERASTABIN and all others follow ENTERASTABOUT.
        /// </summary>
        public static bool ENTERASTAB(int MOVMNT)
        {
            bool EnterastabActive = false;
            if (InvoiceTools.ISPURCHASEINVOICE(MOVMNT) && AppSetting.ENTERASTABIN)
                EnterastabActive = true;
            else if (!InvoiceTools.ISPURCHASEINVOICE(MOVMNT) && AppSetting.ENTERASTABOUT)
                EnterastabActive = true;

            return EnterastabActive;
        }
        /// <summary>
        /// Only code 7 is checked, and only when CRBLC is on. Without credit, the account passes
        /// only if its balance exists and debit exceeds credit. With credit, a limit of 0 passes. A
        /// positive limit blocks when debit minus credit is nonzero and at or below minus the
        /// limit: limit 1000 with debit 200 and credit 1300 gives -1100, which is blocked. A
        /// negative limit leaves the result false.
        /// </summary>
        public static bool Can_Select_Account(Entity.Accounting.cAccounts Acc,int MOVMNT,char System_Type,int ISSYEAR)
        {
           bool Active=false;
            if (MOVMNT == 7)//طلب
            {
                if (AppSetting.CRBLC)
                {
                    decimal Amt = 0;
                    DAL.Accounting.cReports RDAL = new DAL.Accounting.cReports();
                    Entity.Accounting.cAccounts ACCBLC = RDAL.getAccountBalance(ISSYEAR,
                        Acc.Account_ID, System_Type);
                    if (Acc.CR_ALLOW == false)
                    {
                        if (ACCBLC != null)
                        {
                            if (ACCBLC.Debit > ACCBLC.Credit)
                                Active = true;
                        }
                        else
                            Active = false;
                    }
                    else
                    {
                        if (Acc.CR_LMT == 0)
                            Active = true;
                        else if (Acc.CR_LMT > 0)//ليمت عميل
                        {
                            if (ACCBLC != null) //رصيد العميل
                                Amt = ACCBLC.Debit - ACCBLC.Credit;
                            if (Amt != 0 && (Acc.CR_LMT * -1) >= Amt)
                                Active = false;
                            else
                                Active = true;

                        }
                    }
                }
                else
                    Active = true;
            }
            else
                Active = true;
            return Active;
        }
        /// <summary>
        /// Unlike Can_Select_Account, this ignores CRBLC and refuses every account without credit
        /// without reading its balance. A negative limit also refuses.
        /// </summary>
        public static bool Check_Account_Balance_BeforeSave(Entity.Accounting.cAccounts Acc, int MOVMNT, char System_Type, int ISSYEAR,decimal InvTotal)
        {
            bool Active = false;
            if (MOVMNT == 7)//طلب
            {
 
                    if (Acc.CR_ALLOW == false)
                        Active = false;
                    else
                    {
                        if (Acc.CR_LMT == 0)
                            Active = true;
                        else if (Acc.CR_LMT > 0)//ليمت عميل
                        {
                            DAL.Accounting.cReports RDAL = new DAL.Accounting.cReports();
                            Entity.Accounting.cAccounts ACCBLC = RDAL.getAccountBalance(ISSYEAR,
                                Acc.Account_ID, System_Type);
                            decimal Amt = 0;
                            if (ACCBLC != null) //رصيد العميل
                                Amt = ACCBLC.Debit - ACCBLC.Credit;
                            // The check uses the balance after this invoice. With limit 1000, a
                            // balance of -800 less InvTotal 300 gives -1100, which is refused.
                            Amt = Amt - InvTotal;
                            if (Amt != 0 && (Acc.CR_LMT * -1) >= Amt)
                                Active = false;
                            else
                                Active = true;

                        }
                    }
            }
            else
                Active = true;
            return Active;
        }
     
        /// <summary>
        /// لتغير كل الاسعار بعد إضافة سعر الضريبة المبدئي
        /// </summary>
        /// <param name="dg"></param>
        public static void ChangePriceToVAT(DataGridView dg)
        {
            // Each row with an item must have non-null Price and Qty cells, because their ToString
            // is called unchecked. Price 100 with quantity 3 becomes 115 and a Total of 345,
            // rounded to AppSetting.ROUNDING places. Rows priced at 0 or less are left as they
            // are.
            for (int i = 0; i < dg.Rows.Count; i++)
            {

                if (dg["Item_ID", i].Value != null && dg["Item_ID", i].Value.ToString().Trim() != "")
                {
                    decimal price = 0;
                    decimal qty = 0;
                    decimal.TryParse(dg["Price", i].Value.ToString(), out price);
                    decimal.TryParse(dg["Qty", i].Value.ToString(), out qty);
                    if (price > 0)
                    {
                        dg["Price", i].Value = price + (price * 15) / 100;
                        dg["Total", i].Value = Math.Round((price + (price * 15) / 100) * qty, AppSetting.ROUNDING);
                    }
                }
            }
        }

        /// <summary>
        /// This overload tests only Stock &gt; 0 and ignores the quantity asked for. It shows a
        /// message box when it refuses.
        /// </summary>
        public static bool CheckStock(int MOVMNT, Entity.item itm)
        {
            bool Active = true;
            if ((MOVMNT == 3 || MOVMNT == 7) && AppSetting.ZEROSTOCK)
            {
                if (itm.Stock > 0)
                    Active = true;
                else
                {
                    Active = false;
                    MessageBox.Show("عفوا لا يوجد رصيد كافي");
                }
                    
            }
            else
                Active = true;
            return Active;
        }
        /// <summary>
        /// Codes 3, 7 and 21 follow ZEROSTOCK, and codes 2 and 27 follow PURRETSTK. A true result
        /// means stock must be checked.
        /// </summary>
        public static bool CheckStockByMOVMNT(int MOVMNT)
        {
            bool Active = false;
            if (MOVMNT == 3 || MOVMNT == 7 || MOVMNT == 21)
                Active = AppSetting.ZEROSTOCK;
            else if (MOVMNT == 2 || MOVMNT == 27)
                Active = AppSetting.PURRETSTK;
            return Active;
        }
        public static bool CheckStock(int MOVMNT, Entity.item itm, decimal CurQty)
        {
            bool Active = CheckStockByMOVMNT(MOVMNT);
            if (Active == false)
                return true;
            else if (itm.isService == true)
                return true;
            else
            {
                // Stock 5 passes a request for 5 but refuses 6. Zero stock refuses even a request
                // for 0.
                if (itm.Stock > 0 && itm.Stock >= CurQty)
                    return true;
                else
                {

                    User_Message.Show("عفوا لا يوجد رصيد كافي", null, ToastV2.ToastType.Warning);
                    return false;

                }
            }

        }

        /// <summary>
        /// Reads the item and its warehouse stock from the database instead of a loaded item. It
        /// refuses only when the quantity exceeds stock, so a request for 0 passes even at zero
        /// stock.
        /// </summary>
        public static bool CheckStock(int MOVMNT, int ITMID, int WHNO, decimal InvItemQty)
        {
            bool Active = CheckStockByMOVMNT(MOVMNT);
            if(Active == false)
              return true;
            else if (new DAL.Item().getByID(ITMID).isService == true)
                return true;
            else
            {

                decimal ItemStock = 0;
                ItemStock = new DAL.Item().getItemStock(WHNO, ITMID);
                if (InvItemQty > ItemStock)
                {
                    User_Message.Show("عفوا لا يوجد رصيد كافي", null, ToastV2.ToastType.Warning);
                    return false;
                }
                else
                    return true;

            }
        }
        public static bool CheckItemSaleStatus(Entity.item itm)
        {
            bool Active = true;
            // A locked item (LK) cannot be sold; the user sees a message box and false is
            // returned.
            if (itm.LK)
            {
                Active = false;
                MessageBox.Show("لا يمكن بيع هذا الصنف");
            }
            else
                Active = true;
            return Active;
        }
        /// <summary>
        /// Works out the discount that brings the VAT-inclusive total down to its whole part. With
        /// VATPER 15, VATTotal 116.73 and TOTAL 101.50, the whole part 116 divided by 1.15 is
        /// 100.87. '=' then returns 101.50 - 100.87 = 0.63, and '%' returns 0.62, the same amount
        /// as a percentage of TOTAL. A total with no fraction, or another type, gives 0.
        /// Convert.ToInt32 throws OverflowException beyond the int range.
        /// </summary>
        public static decimal AutoFractionRemove(decimal VATTotal, decimal TOTAL, char DICTYPE)
        {
            int IntVATTotal = System.Convert.ToInt32(Math.Floor(VATTotal));
          decimal VATFraction = VATTotal - IntVATTotal;
            if (VATFraction > 0)
            {
                if (DICTYPE == '=')
                {
                    decimal CheckedVal = (IntVATTotal / (1 + (VAT.VATOBJ.VATPER / 100)));
                    return Math.Round(TOTAL - CheckedVal,2, MidpointRounding.AwayFromZero);
                }
                else if(DICTYPE == '%')
                {
                    decimal CheckedVal = (IntVATTotal / (1 + (VAT.VATOBJ.VATPER / 100)));
                    return Math.Round(((TOTAL - CheckedVal) / TOTAL) * 100, 2, MidpointRounding.AwayFromZero);
                }
                else
                    return 0;
            }
            else
                return 0;
        }
        /// <summary>
        /// The '%' case returns only the extra percentage on top of the discount already in TOTAL.
        /// With original 110, TOTAL 101.50 and VATTotal 116.73, the existing discount is 7.73
        /// percent and the target discount is 8.30 percent, so 0.57 is returned. An OriganlTotal of
        /// 0 throws DivideByZeroException in this case.
        /// </summary>
        public static decimal AutoFractionRemove(decimal OriganlTotal, decimal VATTotal, decimal TOTAL, char DICTYPE)
        {
            int IntVATTotal = System.Convert.ToInt32(Math.Floor(VATTotal));
            decimal VATFraction = VATTotal - IntVATTotal;
            if (VATFraction > 0)
            {
                if (DICTYPE == '=')
                {
                    decimal CheckedVal = (IntVATTotal / (1 + (VAT.VATOBJ.VATPER / 100)));
                    return Math.Round(TOTAL - CheckedVal, 2, MidpointRounding.AwayFromZero);
                }
                else if (DICTYPE == '%')
                {
                    decimal DisVal = ((OriganlTotal - TOTAL) / OriganlTotal) * 100;
                    decimal Stay = (OriganlTotal - (IntVATTotal / (1 + (VAT.VATOBJ.VATPER / 100))));
                    decimal StayPer = (Stay / OriganlTotal) *100;
                    return Math.Round(StayPer - DisVal, 2, MidpointRounding.AwayFromZero);
                }
                else
                    return 0;
            }
            else
                return 0;
        }
        /// <summary>
        /// Cancelling the dialog leaves FileName empty, so an empty list is returned. The table
        /// from ReadFile must have BARCODE, Qty, Price and Expire columns; values that will not
        /// parse become 0.
        /// </summary>
        public static List<Entity.item> Import_Items_From_File()
        {
            VALLEVEX.Tools.cTools tool = new VALLEVEX.Tools.cTools();
            OpenFileDialog open = new OpenFileDialog();
            open.Multiselect = false;
            open.Filter = "txt|*.txt";
            open.ShowDialog();
            List<Entity.item> lst = new List<Entity.item>();
            if (open.FileName != "")
            {
                DataTable dt = tool.ReadFile(open.FileName);
              foreach(DataRow r in  dt.Rows)
                {

                    decimal Qty = 0;
                    decimal Price = 0;
                    int Expire = 0;
                    decimal.TryParse(r["Qty"].ToString(), out Qty);
                    decimal.TryParse(r["Price"].ToString(), out Price);
                    int.TryParse(r["Expire"].ToString(), out Expire);
                    Entity.item itm = new Entity.item();
                    itm.ItemCode = r["BARCODE"].ToString().Trim();
                    itm.ITMQTY = Qty;
                    itm.ItemPrice = Price;
                    itm.Expired = Expire;
                    lst.Add(itm);
                }


            }

            return lst;
        }

        /// <summary>
        /// Multiplies by both Unit_Qty and Item_qty: price 10, 12 units per pack and 2 packs give
        /// 240.
        /// </summary>
        public static decimal getInvoiceTotal(List<Entity.TransactionDT> lst)
        {
            decimal Total = 0;
            foreach (Entity.TransactionDT L in lst)
                Total+= L.Item_Price* L.Unit_Qty* L.Item_qty;
            return Total;
        }

        public static decimal getInvoiceVATTotal(List<Entity.TransactionDT> lst)
        {
            decimal Total = 0;
            foreach (Entity.TransactionDT L in lst)
                Total+= L.VATAMT;
            return Total;
        }

        /// <summary>
        /// With frcan on, a total that rounds to a whole number at TotalRounding places is shown
        /// bare: 125.004 at 2 places gives "125.00", which becomes "125". Otherwise the unrounded
        /// total is shown in "n" format. The split looks for '.', so under a culture whose decimal
        /// separator differs, the plain ToString result is returned. Whole parts beyond the int
        /// range make Int32.Parse throw.
        /// </summary>
        public static string DisplyNetTotal(decimal Total)
        {
            string strformat = "n";
            if (AppSetting.frcan)
            {
                string NetAfterRounding = Math.Round(Total, AppSetting.TotalRounding).ToString();
                string[] points = NetAfterRounding.Split('.');
                if (points.Length > 1)
                {
                    int round = 0;
                    int.TryParse(points[1], out round);
                    if (round == 0)//حذف الفواصل لان القيمة صحيحة
                    {
                      return
                         Int32.Parse(points[0]).ToString();
                    }
                    return Total.ToString(strformat);

                }
                else
                    return Total.ToString();
            }
            else
                return Total.ToString(strformat);
        }

        public static void  ShowPopInfo(string Title,string Message)
        {

            string MSG = Message;
            User_Message.Show(MSG, Title, ToastV2.ToastType.Info);
        }
        /// <summary>
        /// Shows nothing unless POPCOST is on and the code finds an item with a positive ID. Users
        /// without CanSeeCost see only the minimum price.
        /// </summary>
        public static void ShowPopCost(string ITMCODE,bool CanSeeCost)
        {
            if (AppSetting.POPCOST)
            {
                DAL.Item ItemDAL = new DAL.Item();
                Entity.item ITM = ItemDAL.ItemQuery(ITMCODE);
                if (ITM != null && ITM.ID > 0)
                {

                    string MSG = "";

                    if (CanSeeCost)
                    {
                        MSG = string.Format("أقل سعر  : {0:n} \n", ITM.MinPrice);
                        MSG += string.Format("متوسط التكلفة  : {0:n} \n", ITM.ItemBPrice * ITM.QtyinUnite);
                        MSG += string.Format("آخر شراء       : {0}", ITM.ItemLastCost);
                    }
                    else
                    {
                        MSG = string.Format("أقل سعر  : {0:n} \n", ITM.MinPrice);
                    }

                    User_Message.Show(MSG, null,ToastV2.ToastType.Info);
                }
            }
        }

        /// <summary>
        /// For VAT items, prices already stored with VAT are shown as they are, and the rest pass
        /// through VAT.getVATPRIC. The customer's last sales price always passes through it for
        /// such items. The VAT note is added only when both the global VAT object and the item have
        /// VAT on.
        /// </summary>
        public static void ShowPopCost(string ITMCODE,decimal QtyCnt, int CustomerID, int Account_ID, bool CanSeeCost)
        {
            if (AppSetting.POPCOST)
            {
                DAL.Item ItemDAL = new DAL.Item();
                Entity.item ITM = ItemDAL.ItemQuery(ITMCODE);
                if (ITM != null && ITM.ID > 0)
                {
                    DAL.GQuery gDAL = new DAL.GQuery();
                    decimal MinPrice = 0;
                    decimal BasePrice = 0;
                    decimal LastCost = 0;
                    decimal LastPrice = gDAL.getLastSalesPrice(CustomerID, Account_ID, ITMCODE, QtyCnt);
                    if (ITM.ISVAT)
                    {
                        if (AppSetting.SalesPriceIncVAT)
                        {
                            MinPrice = ITM.MinPrice;
                            BasePrice = ITM.ItemBPrice * ITM.QtyinUnite;
                            LastCost = ITM.ItemLastCost;
                        }
                        else
                        {
                            MinPrice = VAT.getVATPRIC(ITM.MinPrice);
                            BasePrice = VAT.getVATPRIC(ITM.ItemBPrice * ITM.QtyinUnite);
                            LastCost = VAT.getVATPRIC(ITM.ItemLastCost);
                        }
                        LastPrice = VAT.getVATPRIC(LastPrice);
                    }
                    else
                    {
                        MinPrice = ITM.MinPrice;
                        BasePrice = ITM.ItemBPrice * ITM.QtyinUnite;
                        LastCost = ITM.ItemLastCost;
                    }
                    string MSG = "";
                    if (CanSeeCost)
                    {
                        MSG = string.Format("أقل سعر  : {0:n} \n", MinPrice);
                        MSG += string.Format("متوسط التكلفة  : {0:n} \n", BasePrice);
                        MSG += string.Format("آخر شراء       : {0:n} \n", LastCost);
                    }
                    else
                    {
                        MSG = string.Format("أقل سعر  : {0:n} \n", MinPrice);
                  
                    }
                    MSG += string.Format("آخر سعر بيع       : {0:n} \n", LastPrice);

                    if (VAT.VATOBJ.ISVAT && ITM.ISVAT)
                        MSG += string.Format(" بنسبة {0} الأسعار شاملة للضريبة", VAT.VATOBJ.VATPER);

                    User_Message.Show(MSG, null,ToastV2.ToastType.Info,null,true);
                }
            }
        }


        /// <summary>
        /// Shown only when both POPCOST and CanSeeCost are set, with at most one decimal place.
        /// </summary>
        public static void ShowPopTotalCost(decimal TSales, decimal TCost, bool CanSeeCost)
        {
            if (AppSetting.POPCOST)
            {

                if (CanSeeCost)
                {
                    string MSG = string.Format("إجمالي البيع : {0:0.#} \n", TSales);
                    MSG += string.Format("إجمالي التكلفة : {0:0.#} \n", TCost);
                    MSG += string.Format("إجمالي الربح       : {0:0.#}", TSales - TCost);
                    User_Message.Show(MSG, "إجمالي الفاتورة", ToastV2.ToastType.Info,null,true);
                }
            }
        }

        /// <summary>
        /// لفحص الاصناف التي سيتم ارجاعها
        /// </summary>
        /// <param name="Soure">الفاتورة التي يوجد فيها تحويل مرتجع</param>
        /// <param name="Returend">المفروتجع التي تحمل هذلك تحويل</param>
        /// <param name="CurrentReturn">المرتجع الحالي</param>
        /// <returns></returns>
        public static List<Entity.TransactionDT> CheckItemsToReturn(List<Entity.TransactionDT> Soure, List<Entity.TransactionsReturns>
            Returend, List<Entity.TransactionDT> CurrentReturn)
        {
            // Compares quantities in base units (quantity times units per pack), summed for each
            // item over every matching line. Source 2 packs of 6 with 5 already returned leaves 7,
            // so returning 8 is flagged. Items absent from the source are flagged too. Only the
            // first offending line of each item is kept, and an empty list means every item can be
            // returned.
            List<Entity.TransactionDT> NotFind = new List<Entity.TransactionDT>();
            foreach (Entity.TransactionDT _Line in CurrentReturn)
            {
                List<Entity.TransactionDT> FindTransactionInSource
                    = Soure.FindAll(x => x.Item_ID == _Line.Item_ID);
                List<Entity.TransactionDT> FindInCurrent
                    = CurrentReturn.FindAll(x => x.Item_ID == _Line.Item_ID);
                List<Entity.TransactionsReturns> FindInPrevious
                    = Returend.FindAll(x => x.Item_ID == _Line.Item_ID);
                if(FindTransactionInSource.Count==0)
                {
                    if (NotFind.FindAll(x => x.Item_ID == _Line.Item_ID).Count == 0)
                        NotFind.Add(_Line);
                }
                else
                {
                    decimal FoundQty = FindTransactionInSource.Sum(x => x.Item_qty * x.Unit_Qty);
                    decimal CurreentQty = FindInCurrent.Sum(x => x.Item_qty * x.Unit_Qty);
                    decimal PreviousQty = FindInPrevious.Sum(x => x.Qty * x.QtyCnt);
                    if(CurreentQty> FoundQty-PreviousQty)//لم يسترجع سابقا الكمية كاملة
                    {
                        if (NotFind.FindAll(x => x.Item_ID == _Line.Item_ID).Count == 0)
                            NotFind.Add(_Line);
                    }
                }

            }
            return NotFind;
        }

     

    }
}
