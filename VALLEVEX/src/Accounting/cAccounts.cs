/*
 * Holds the chart of accounts in memory. The constructor and ReloadAccounts load all accounts
 * through DAL and append a root entry named after the company, with ID 0, number 0 and level 0.
 * The lookup methods filter that cached list. The class also proposes the next account number from
 * a parent's children or from the parent itself, and forwards balance requests to the report DAL.
 */
using DAL;
using DAL.Accounting;
using DBCreator;
using Entity.Accounting;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace VALLEVEX.Accounting
{
    public class cAccounts
    {
        List<Entity.Accounting.cAccounts> AccountsList;
        Entity.Accounting.cAccounts RootAcc;
        DAL.Accounting.Accounts dal = new DAL.Accounting.Accounts();
        DAL.Accounting.cReports Repdal = new DAL.Accounting.cReports();
        public cAccounts(string CompanyName)
        {
            // The same root object is re-added on every reload.
            RootAcc = new Entity.Accounting.cAccounts() { Account_ID = 0, Account_Number = 0, isMain = true, levelid = 0, Account_Name = CompanyName };
            AccountsList = dal.ListAll();
            AccountsList.Add(RootAcc);
        }

        public void ReloadAccounts()
        {
            AccountsList = dal.ListAll();
            AccountsList.Add(RootAcc);

        }

        public List<Entity.Accounting.cAccounts> getAccountsByLevel(int LevelID)
        {
            List<Entity.Accounting.cAccounts> tmp = new List<Entity.Accounting.cAccounts>();
            // Sorted by Account_Number; an unknown level gives an empty list.
            tmp=AccountsList.FindAll(x => x.levelid == LevelID).OrderBy(x => x.Account_Number).ToList();
            return tmp;

        }
        public List<Entity.Accounting.cAccounts> getAccountsByParent(int ParentID)
        {
            List<Entity.Accounting.cAccounts> tmp = new List<Entity.Accounting.cAccounts>();
            tmp = AccountsList.FindAll(x => x.parentid == ParentID).OrderBy(x => x.Account_Number).ToList();
            return tmp;

        }

        public Entity.Accounting.cAccounts getAccountsByID(int ID)
        {
            Entity.Accounting.cAccounts tmp = new Entity.Accounting.cAccounts();
            // The new instance above is discarded; Find returns null when no account has that ID.
            tmp = AccountsList.Find(x => x.Account_ID == ID);
            return tmp;
        }

        /// <summary>
        /// Returns the highest sibling number plus one, or 0 when the parent has no children or
        /// their highest number is not positive.
        /// </summary>
        public long GenerateAccountNumber(int ParentID,bool ISMAIN)
        {
            List<Entity.Accounting.cAccounts> tmp = getAccountsByParent(ParentID);
            long AccNo = 0;
            if (tmp != null && tmp.Count > 0) AccNo = tmp.Max(x=>x.Account_Number);
            if (AccNo > 0)
            {
                return AccNo + 1;
            }
            else return 0;


        }
         private int getIncrement(int Level)
        {
            // One followed by TrAccLn minus Level zeros: with TrAccLn 6 and Level 2 this is
            // "10000", i.e. 10000.
            string sTmp = "1"+new string('0', AppSetting.TrAccLn-Level);
            return int.Parse(sTmp);
        }

        /// <summary>
        /// Sub-accounts step by 1 and main accounts by getIncrement(Level). The step starts from
        /// the highest child number or, with no children, from the parent's own number (0 for an
        /// unknown parent). Example: parent 2100 with no children, main, increment 100 gives 2200.
        /// </summary>
        public long GenerateAccountNumber(int ParentID, bool ISMAIN,int Level)
        {
            List<Entity.Accounting.cAccounts> tmp = getAccountsByParent(ParentID);
            long AccNo = 0;
            if (tmp != null && tmp.Count > 0) AccNo= tmp.Max(x=>x.Account_Number);
            if (AccNo > 0)
            {
                if (!ISMAIN) return AccNo + 1;
                else return AccNo + getIncrement( Level);
            }
            else
            {
                Entity.Accounting.cAccounts curAcc = getAccountsByID(ParentID);
                if (curAcc == null) curAcc = new Entity.Accounting.cAccounts() { Account_Number = 0 };
                if (!ISMAIN) return curAcc.Account_Number + 1;
                else return curAcc.Account_Number + getIncrement(Level);
            }


        }

        public decimal getAccountBalance(Entity.Accounting.cAccounts Acc,int ISSYEAR)
        {
            decimal retBalance = 0;
            // Main accounts use the main-account query; both queries get 'A' and ISSYEAR, in a
            // different argument order.
            if (Acc.isMain) retBalance = Repdal.getMainAccountBalance(Acc, 'A', ISSYEAR);
            else retBalance = Repdal.getAccountBalance(Acc, ISSYEAR, 'A');
            return retBalance;
        }
    }
}
