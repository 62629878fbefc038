/*
 * Fills a receipt or payment note header with its debit and credit accounts and, for receipts, the
 * cash, card and transfer split. Set_Account_PaymentMethod stores the method id and dispatches on
 * Operation_ID, 5 to receipts and 6 to payments; other operations only get the method id.
 * Selectable_Account, IS_Simple_Form and Default_User_BOX must be set beforehand, since both
 * handlers read them along with AppSetting's box and bank accounts.
 */
using System.Windows.Forms;
using DAL;
using DAL.Accounting;
namespace VALLEVEX
{
    public class NotesTool
    {
        public static Entity.Accounting.cAccounts Selectable_Account { get; set; }
        public static bool IS_Simple_Form { get; set; }

        public static int Default_User_BOX { get; set; }


        public static void Set_Account_PaymentMethod(Entity.TransactionsHD TrHD  ,Entity.PaymentMethods.cPaymentMethods Py)
        {

            TrHD.Method_ID = Py.Method_ID;
            switch (TrHD.Operation_ID)
            {
                case 5:
                    Receipt_Note(TrHD, Py);

                    break;
                case 6:
                    Payment_Note(TrHD, Py);

                    break;
            }

        }
        static void Receipt_Note(Entity.TransactionsHD TrHD, Entity.PaymentMethods.cPaymentMethods Py)
        {

            // The credit side starts as the cash box and is replaced below by a bank account for
            // method 4, or by the user's box on the simple form.
            TrHD.Cr_Account_ID = AppSetting.BOXACC.Account_ID;
            TrHD.Dt_Account_ID = Selectable_Account.Account_ID;
            // Relies on Method_ID already being set by Set_Account_PaymentMethod, since the split
            // depends on it.
            Fill_Amount_ByPaymentType(TrHD);
          
         
            if (TrHD.Method_ID == 4)
            {
              int  BankID= 0;
                // The null-conditional makes a missing transfer account compare as false, so
                // BANKACC is used instead.
                if (AppSetting.BANKTRACC?.Account_ID > 0)
                    BankID = AppSetting.BANKTRACC.Account_ID;
                else 
                    BankID = AppSetting.BANKACC.Account_ID;
              
                 
                TrHD.Cr_Account_ID = BankID;

            } else
            {
                if (IS_Simple_Form)
                {
                   
                    if (Default_User_BOX > 0)
                    {
                        Accounts Acc_DAO = new Accounts();
                    
                        Entity.Accounting.cAccounts UserBox =
                            new Accounts().getAccount(Default_User_BOX);
                        TrHD.Cr_Account_ID = UserBox.Account_ID;
                    }
                }
            }
         

        }
        static void Payment_Note(Entity.TransactionsHD TrHD, Entity.PaymentMethods.cPaymentMethods Py)
        {
            // Payment mirrors the receipt with the sides swapped and no bank branch, and it leaves
            // the amount split untouched.
            TrHD.Cr_Account_ID = Selectable_Account.Account_ID;
            TrHD.Dt_Account_ID = AppSetting.BOXACC.Account_ID;
            if (IS_Simple_Form)
            {
                if (Default_User_BOX > 0)
                {
                    Accounts Acc_DAO = new Accounts();
                    
                    Entity.Accounting.cAccounts UserBox =
                      new Accounts().getAccount(Default_User_BOX);
                    
                    TrHD.Dt_Account_ID = UserBox.Account_ID;
                   
                }
            }
        }
        public static void Fill_Amount_ByPaymentType(Entity.TransactionsHD TrHD)
        {
            // Puts the whole Transaction_Amount into one bucket and zeroes the others: method 2
            // with 500 gives Card_Amount 500 and cash and transfer 0; any method other than 2 or 4
            // goes to cash.
            switch (TrHD.Method_ID)
            {
                case 1:
                    TrHD.Cash_Amount = TrHD.Transaction_Amount;
                    TrHD.Card_Amount = 0;
                    TrHD.Transfare_Amount = 0;

                    break;
                case 2:
                    TrHD.Card_Amount = TrHD.Transaction_Amount;
                    TrHD.Cash_Amount = 0;
                    TrHD.Transfare_Amount = 0;
                    break;
                case 4:
                    TrHD.Card_Amount = 0;
                    TrHD.Cash_Amount =0;
                    TrHD.Transfare_Amount = TrHD.Transaction_Amount;
                    break;
                default:
                    TrHD.Cash_Amount = TrHD.Transaction_Amount;
                    TrHD.Card_Amount = 0;
                    TrHD.Transfare_Amount = 0;
                    break;
            }

        }
    }
}
