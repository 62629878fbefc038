/*
 * Checks an invoice amount against balances read through the DAL accounting classes.
 * Check_Account_Limit loads the account by ID and asks the reports layer for its balance only when
 * a credit limit is set. Check_Customer_Limit applies only to customers under the main customer
 * account named in AppSetting.MCustAcc; invoices for other accounts pass straight away.
 */
namespace VALLEVEX
{
    public static class CustomersTools
    {
        //==========================================================================
        public static bool Check_Account_Limit(int Account_ID, decimal InvoiceAmount, int ISSYEAR)
        {
            bool result = false;
            
            Entity.Accounting.cAccounts searchAcc = new Entity.Accounting.cAccounts();
            DAL.Accounting.Accounts oAccsDAL = new DAL.Accounting.Accounts();

            searchAcc = oAccsDAL.getAccount(Account_ID);

            // A zero or negative CR_LMT means no limit is set, so no balance is fetched.
            if (searchAcc.CR_LMT > 0.0M)
            {
                DAL.Accounting.cReports crpt = new DAL.Accounting.cReports();
                decimal Balance = crpt.getBalance(new Entity.Accounting.cAccounts { 
                    Account_ID = searchAcc.Account_ID,
                    Account_State = searchAcc.Account_State
                }, AppSetting.ACCSYSTEM, ISSYEAR);
                
            }
            
            return result;
        }

        //==========================================================================
        public static bool Check_Customer_Limit(int issyear, int CustomerMainAccount, int CustomerID, decimal InvoiceAmount)
        {

            bool Result = false;
             
            DAL.Accounting.Accounts oDal = new DAL.Accounting.Accounts();
            
            int val = 0;
            // A setting that does not parse leaves val at 0, so the lookup below searches for
            // account number 0.
            int.TryParse(AppSetting.MCustAcc, out val);

            Entity.Accounting.cAccounts parentAccount = oDal.getAccount(new Entity.Accounting.cAccounts { Account_Number = val });

            // Only invoices posted under the configured main customer account are limited; any
            // other account returns true at once.
            if (parentAccount.Account_ID == CustomerMainAccount)
            {
                

                DAL.Accounting.cReports crpt = new DAL.Accounting.cReports();
                var income = crpt.getBalance(parentAccount.Account_ID, issyear, CustomerID);

                // When no balance record comes back, Result stays false and the invoice is
                // refused.
                if (income != null)
                {
                    dynamic summary = ObjectTools.ToDynamic(income);

                    // The limit is inclusive: with a Balance of 500, an invoice of 500 passes,
                    // while 500.01 is refused.
                    if (InvoiceAmount > summary.Balance)
                        Result = false;
                    else
                        Result = true;
                }
                
            }
            else
            {
                return true;
            }

            return Result;
            
        }


    }
}
