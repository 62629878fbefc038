/*
 * Returns the credit account for movement 3 or 7, the debit account for movement 4 or 20, and null
 * for any other movement.
 */
using DAL.Accounting;
using Entity.Accounting;

namespace VALLEVEX.Accounting
{
   public class AccountsTool
    {
        DAL.Accounting.Accounts _AccDAL = new DAL.Accounting.Accounts();
        public Entity.Accounting.cAccounts getActiveAccount(int MOVMNT, int CrAccID,int DbAccID)
        {
            if (MOVMNT==3||MOVMNT==7) return _AccDAL.getAccount(CrAccID);
            else if (MOVMNT == 4 || MOVMNT == 20) return _AccDAL.getAccount(DbAccID);
            else return null;
        }

    }
}
