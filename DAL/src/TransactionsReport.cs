/*
 * Builds SQL reports over TransactionsTable, AccountsTable, OperationsTable and several query
 * views, runs them through one cSQLHelper per instance, and returns either the raw DataTable or
 * rows reshaped into anonymous objects or DaySummaryTrans. Dates and business days are integers
 * compared with between or =, and where a year filter applies it is taken from the first four
 * digits of the start date. Numeric columns are read with decimal.TryParse, so DBNull or
 * unparsable text becomes 0, and rows marked "-" have their amounts negated before nets and totals
 * are formed. Caller-supplied comma-separated operation lists pass through SafeIdList before being
 * spliced into IN clauses. The methods share only the helper and need no particular call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALHelper;
using System.Data;								
using System.Data.SqlClient;
using Entity;


namespace DAL.Reports
{
    public class TransactionsReport
    {
        /// <summary>
        /// Every report method runs its query through this instance, which is built from
        /// cSingletone.db when the report object is created.
        /// </summary>
        private DALHelper.cSQLHelper helper = new DALHelper.cSQLHelper(cSingletone.db);

        /// <summary>
        /// Keeps only the comma-separated parts that parse as integers once spaces and single
        /// quotes are stripped, and rebuilds the list from the parsed values. For example, "'3',
        /// 4,x,,5" becomes "3,4,5". A null input is treated as empty, and an input with no valid
        /// parts returns an empty string.
        /// </summary>
        private static string SafeIdList(string ids)
        {
            List<string> parts = new List<string>();
            foreach (string part in (ids ?? "").Split(','))
            {
                int id;
                if (int.TryParse(part.Trim().Trim('\'').Trim(), out id))
                    parts.Add(id.ToString());
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// Returns each transaction of one operation in the date range twice: the first half of the
        /// union gives the debit account's name with the amount under Db, and the second gives the
        /// credit account's name with the amount under Cr. Discount is repeated on both rows, and
        /// the between bounds are inclusive.
        /// </summary>
        public DataTable getReport(int OPERATION, int FDATE, int TDATE)
        {
            string Query = string.Format("select transaction_Dates,Transaction_No,a.account_Name,t.Transaction_Amount As Db,0 as Cr,Transaction_Discount As Discount"
                + " from TransactionsTable t,AccountsTable a where t.dt_account_id = a.Account_ID and t.operation_id = {0} and"
                + "  transaction_Dates between {1} and {2}"
                + " union all select transaction_Dates, Transaction_No, a.account_Name,0 As Db, t.Transaction_Amount as Cr,Transaction_Discount As Discount "
                + " from TransactionsTable t,AccountsTable a where t.cr_account_id = a.Account_ID and t.operation_id = {3} and transaction_Dates between {4} and {5}", 
                OPERATION, FDATE, TDATE, OPERATION, FDATE, TDATE);

            return helper.executeQuery(Query);
        }

        /// <summary>
        /// Runs the same debit/credit union as getReport but grouped by account name, giving at
        /// most one Db row and one Cr row per account. The sum(0) columns keep both halves of the
        /// union in the same column shape.
        /// </summary>
        public DataTable getSummaryReport(int OPERATION, int FDATE, int TDATE)
        {
            string Query = string.Format("select a.account_Name,sum(t.Transaction_Amount) As Db,sum(0) as Cr,sum(Transaction_Discount) As Discount"
             + " from TransactionsTable t,AccountsTable a where t.dt_account_id = a.Account_ID and t.operation_id = {0} and"
             + "  transaction_Dates between {1} and {2} group by a.account_Name"
             + " union all select a.account_Name,sum(0) As Db, sum(t.Transaction_Amount) as Cr,sum(Transaction_Discount) As Discount "
             + " from TransactionsTable t,AccountsTable a where t.cr_account_id = a.Account_ID and t.operation_id = {3} and transaction_Dates between {4} and {5} group by a.account_Name",
             OPERATION, FDATE, TDATE, OPERATION, FDATE, TDATE);

            return helper.executeQuery(Query);
        }


        /// <summary>
        /// Totals Cr and Db from QAccountTransactions for a single exact date, with one row per
        /// account number, account name and operation name.
        /// </summary>
        public DataTable getDailyNote(int ISSDAT)
        {
            string Query = string.Format("select sum(Cr) As Cr,sum(Db) as Db,Q.Account_Number,Account_Name,Operation_Ar_Name As Notes "
            + "from QAccountTransactions Q,AccountsTable A where Q.Account_Number = A.Account_Number and "
            + "Transaction_Dates = {0} group by Q.Account_Number,Account_Name,Operation_Ar_Name", ISSDAT);

            return helper.executeQuery(Query);

        }

        /// <summary>
        /// Works like getDailyNote but for one account, and it groups on operation name plus
        /// transaction title. Transactions with different titles on that day therefore stay on
        /// separate rows.
        /// </summary>
        public DataTable getDalyAccountNote(int ISSDAT, int AccountNO)
        {
            string Query = string.Format("select sum(Cr) As Cr,sum(Db) as Db,Q.Account_Number,Account_Name,Operation_Ar_Name + ' ' + Transaction_Title As Notes "
                + "from QAccountTransactions Q,AccountsTable A where Q.Account_Number = A.Account_Number and "
                + "Transaction_Dates = {0} and A.Account_Number = {1} group by Q.Account_Number,Account_Name,Operation_Ar_Name + ' ' + Transaction_Title ", ISSDAT, AccountNO );

            return helper.executeQuery(Query);

        }

        /// <summary>
        /// Sums Cr and Db for rows strictly before ISSDAT. This gives the balance brought forward
        /// up to that date. Only SystemType 'A' also restricts the sum to the given issue year, and
        /// any other value sums across all years. SQL SUM over no rows yields NULL, so the single
        /// returned row can hold nulls.
        /// </summary>
        public DataTable getAccountBalance(int Account, int ISSDAT, int YEAR, char SystemType)
        {
            string Query = "";
            if (SystemType == 'A')
                 Query = string.Format("select sum(Cr) As Cr,sum(Db) As Db from QAcountsReport where issyear = {0} and Transaction_Dates < {1} and Account_Number = {2}", YEAR,ISSDAT,Account);
            else
                 Query = string.Format("select sum(Cr) As Cr,sum(Db) As Db from QAcountsReport where Transaction_Dates < {0} and Account_Number = {1}", ISSDAT, Account);

            return helper.executeQuery(Query);

        }
        /// <summary>
        /// Lists a customer's transactions in the date range, excluding operation 13. Amount, VAT
        /// and TAX1AMT are parsed, and Net is their sum. When BOX_Affect is "-", all four values
        /// are negated, so Net is negated together with its parts.
        /// </summary>
        public List<object> getCustomerTransaction(int Cust_ID, int FDATE, int TDATE)
        {
            string Query = string.Format("select t.operation_id,Operation_Ar_Name,Transaction_No,Transaction_Dates,Transaction_Amount,TAX1AMT,VATLIN,BOX_Affect,Customer_ID from TransactionsTable T,OperationsTable O where t.Operation_ID = o.Operation_ID and o.Operation_ID <> 13 and Transaction_Dates between {0} and {1} and Customer_ID = {2}", FDATE, TDATE, Cust_ID);
            DataTable _dt = helper.executeQuery(Query);

            List<object> lst = new List<object>();
            foreach (DataRow dr in _dt.Rows)
            {
                decimal Amount = 0;
                decimal VAT = 0;
                decimal VATRET = 0;
                decimal Tax1 = 0;
                decimal Net = 0;

                decimal.TryParse(dr["Transaction_Amount"].ToString(), out Amount);
                decimal.TryParse(dr["VATLIN"].ToString(), out VAT);
                decimal.TryParse(dr["TAX1AMT"].ToString(), out Tax1);

               Net = Amount + VAT + Tax1;
               // char.TryParse writes '\0' on failure, so this '+' does not survive an empty or
               // multi-character value. Only a value of exactly "-" triggers the negation.
               char box= '+';
               char.TryParse(dr["BOX_Affect"].ToString(), out box);
                if (box =='-')
                {
                    Amount *= -1;
                    VAT *= -1;
                    Tax1 *= -1;
                    Net *= -1;
                }
          
                // The Discount property carries the TAX1AMT value.
                lst.Add(new { Operation = dr["Operation_Ar_Name"], Number = dr["Transaction_No"], Date = dr["Transaction_Dates"], Amount = Amount, Discount = Tax1,VAT = VAT, NetCost = Net,});

            }

            return lst;
        }

        /// <summary>
        /// Totals per user and operation for an integer date range. When both business-day bounds
        /// are nonzero, the filter switches to the shiftDAY column with those bounds and the
        /// issyear filter is dropped. Otherwise Transaction_Dates is used and the year comes from
        /// FDATE, so 20310409 gives issyear 2031. UserID 0 means all users.
        /// </summary>
        public List<object> getUsersTransactions(string Operations, int UserID, int FDATE, int TDATE, int FBusinessDay = 0, int TBusinessDay = 0)
        {
            List<object> list = new List<object>();
            // FDATE needs at least four digits, or Substring throws. The year is read before FDATE
            // may be replaced by a business day.
            int Year = int.Parse(FDATE.ToString().Substring(0, 4));
            string Date = "Transaction_Dates";
            string Syear = "";
            if (FBusinessDay != 0 && TBusinessDay != 0)
            {
                Date = "shiftDAY";
                FDATE = FBusinessDay;
                TDATE = TBusinessDay;
                Syear = "";
            }
            else
                Syear = string.Format(" and t.issyear = {0}", Year);

            string Query = "";
            if (UserID != 0)
                Query = string.Format("select Full_Name,Operation_Ar_Name,Operation_Type,sum(Transaction_Amount) as Total,Sum(TAX1AMT) as TAX1AMT, Sum(VATLIN) As VATLIN"
                                         + " from TransactionsTable t,OperationsTable O ,UsersTable u where t.Operation_ID =o.Operation_ID and t.user_id = u.ID {0} and "
                                        + "  t.operation_id in ({1}) and User_ID = {2} and {3} between {4}  and {5} group by Operation_Ar_Name,Operation_Type,Full_Name order by Full_Name",
                                        Syear, SafeIdList(Operations), UserID, Date, FDATE, TDATE);
            else
                Query = string.Format("select Full_Name,Operation_Ar_Name,Operation_Type,sum(Transaction_Amount) as Total,Sum(TAX1AMT) as TAX1AMT,Sum(VATLIN) As VATLIN"
                                        + " from TransactionsTable t,OperationsTable O ,UsersTable u where t.Operation_ID =o.Operation_ID and t.user_id = u.ID {0} and "
                                       + "  t.operation_id in ({1})  and {2} between {3}  and {4} group by Operation_Ar_Name,Operation_Type,Full_Name order by Full_Name",
                                       Syear, SafeIdList(Operations), Date, FDATE, TDATE);

            DataTable dt = helper.executeQuery(Query);
            foreach (DataRow dr in dt.Rows)
            {
                decimal Total = 0;
                decimal VAT = 0;
                decimal TAX = 0;
                decimal Net = 0;


                decimal.TryParse(dr["Total"].ToString(), out Total);
                decimal.TryParse(dr["VATLIN"].ToString(), out VAT);
                decimal.TryParse(dr["TAX1AMT"].ToString(), out TAX);

                // For "-" operations, Total and VAT are negated, and TAX is negated when nonzero.
                // The negation happens before Net, so Net = Total + VAT + TAX already carries the
                // sign, e.g. 100, 15, 0 gives -115.
                if (dr["Operation_Type"].ToString() == "-")
                {
                    Total *= -1;
                    VAT *= -1;
                    if (TAX != 0)
                        TAX *= -1;
                }

                   Net = Total + VAT + TAX;
                   list.Add(new { Tile = dr["Full_Name"], OperName = dr["Operation_Ar_Name"], TotalAmt = Total, TAX = TAX, VAT = VAT, Net = Net });
            }

            return list;
        }

        /// <summary>
        /// Works like the integer overload but filters the Curr_DT column between DateTime bounds
        /// passed as SqlParameters. No year or business-day handling is done here.
        /// </summary>
        public List<object> getUsersTransactions(string Operations, int UserID, DateTime FDATE, DateTime TDATE)
        {
            List<object> list = new List<object>();
            string Date = "Curr_DT";

            List<SqlParameter> plist = new List<SqlParameter>();
            plist.Add(new SqlParameter("@FDATE", FDATE));
            plist.Add(new SqlParameter("@TDATE", TDATE));

            string Query = "";
            if (UserID != 0)
                Query = string.Format("select Full_Name,Operation_Ar_Name,Operation_Type,sum(Transaction_Amount) as Total,Sum(TAX1AMT) as TAX1AMT, Sum(VATLIN) As VATLIN"
                                        + " from TransactionsTable t,OperationsTable O ,UsersTable u where t.Operation_ID =o.Operation_ID and t.user_id = u.ID and "
                                       + "  t.operation_id in ({0}) and User_ID = {1} and {2} between @FDATE  and @TDATE group by Operation_Ar_Name,Operation_Type,Full_Name order by Full_Name",
                                       SafeIdList(Operations), UserID, Date);
            else
                Query = "select Full_Name,Operation_Ar_Name,Operation_Type,sum(Transaction_Amount) as Total,Sum(TAX1AMT) as TAX1AMT,Sum(VATLIN) As VATLIN"
                                        + " from TransactionsTable t,OperationsTable O ,UsersTable u where t.Operation_ID =o.Operation_ID and t.user_id = u.ID and "
                                       + "  t.operation_id in (" + SafeIdList(Operations) + ")  and " + Date + " between @FDATE  and @TDATE group by Operation_Ar_Name,Operation_Type,Full_Name order by Full_Name";

            DataTable dt = helper.executeQuery(Query, plist);
            foreach (DataRow dr in dt.Rows)
            {
                decimal Total = 0;
                decimal VAT = 0;
                decimal TAX = 0;
                decimal Net = 0;


                decimal.TryParse(dr["Total"].ToString(), out Total);
                decimal.TryParse(dr["VATLIN"].ToString(), out VAT);
                decimal.TryParse(dr["TAX1AMT"].ToString(), out TAX);

                if (dr["Operation_Type"].ToString() == "-")
                {
                    Total *= -1;
                    VAT *= -1;
                    TAX *= -1;

                }

                Net = Total + VAT + TAX;
                list.Add(new { Tile = dr["Full_Name"], OperName = dr["Operation_Ar_Name"], TotalAmt = Total, TAX = TAX, VAT = VAT, Net = Net });
            }

            return list;
        }

        /// <summary>
        /// Totals per user and operation for one exact day. A positive BusinessDay filters shiftDAY
        /// equal to that value without an issyear filter. BusinessDay 0 filters Transaction_Dates
        /// equal to FDATE within the year taken from its first four digits.
        /// </summary>
        public List<object> getDayTransactions(string Operations,int FDATE,int BusinessDay = 0)
        {
            int Year = int.Parse(FDATE.ToString().Substring(0, 4));
            List<object> list = new List<object>();
            string Date = "Transaction_Dates";
            if (BusinessDay > 0)
            {
                Date = "shiftDAY";
                FDATE = BusinessDay;
            }
            string Query = "";
            // A negative BusinessDay leaves the column as Transaction_Dates but still takes this
            // branch's else side, so no year filter is applied.
            if(BusinessDay == 0)
                 Query = string.Format("select Full_Name,Operation_Ar_Name,Operation_Type,sum(Transaction_Amount) as Total,Sum(TAX1AMT) AS TAX1,Sum(VATLIN) As VATLIN from TransactionsTable t,OperationsTable O ,UsersTable u where t.Operation_ID =o.Operation_ID and t.user_id = u.ID and "
                                       + "  t.operation_id in ({0})  and {1} = {2} and issyear = {3} group by Operation_Ar_Name,Operation_Type,Full_Name order by Full_Name",
                                       SafeIdList(Operations), Date, FDATE, Year);
            else


                 Query = string.Format("select Full_Name,Operation_Ar_Name,Operation_Type,sum(Transaction_Amount) as Total,Sum(TAX1AMT) AS TAX1,Sum(VATLIN) As VATLIN from TransactionsTable t,OperationsTable O ,UsersTable u where t.Operation_ID =o.Operation_ID and t.user_id = u.ID and "
                                       + "  t.operation_id in ({0})  and {1} = {2} group by Operation_Ar_Name,Operation_Type,Full_Name order by Full_Name",
                                       SafeIdList(Operations), Date, FDATE);

            DataTable dt = helper.executeQuery(Query);
            foreach (DataRow dr in dt.Rows)
            {
                decimal Total = 0;
                decimal VAT = 0;
                decimal TAX = 0;
                decimal Net = 0;


                decimal.TryParse(dr["Total"].ToString(), out Total);
                // The tax column is aliased TAX1 in this query, unlike the other reports that read
                // TAX1AMT.
                decimal.TryParse(dr["TAX1"].ToString(), out TAX);
                decimal.TryParse(dr["VATLIN"].ToString(), out VAT);

                if (dr["Operation_Type"].ToString() == "-")
                {
                    Total *= -1;
                    VAT *= -1;
                    TAX *= -1;
                }

                Net = Total + VAT + TAX;
                list.Add(new { Tile = dr["Full_Name"], OperName = dr["Operation_Ar_Name"], TotalAmt = Total, TAX = TAX, VAT = VAT, Net = Net });
            }

            return list;
        }

        /// <summary>
        /// Summarises per operation the movements that touch BoxAccountID on either the debit or
        /// the credit side. Each row's signed total is Amount + VAT + TAX, and a closing row with
        /// the running box total is appended. The year filter uses FDATE's first four digits even
        /// when ShiftDay is true.
        /// </summary>
        public List<object> getTransactionsSummary(int BoxAccountID, string Operations, bool ShiftDay, int FDATE, int TDate)
        {
            List<object> list = new List<object>();
            int Year = int.Parse(FDATE.ToString().Substring(0, 4));
            string Date = "Transaction_Dates";
            if (ShiftDay)
            {
                Date = "shiftDAY";
                // FDATE keeps only its last six digits to match the shiftDAY form (yyMMdd);
                // 20310409 becomes 310409. TDate is not cut, so callers pass it in that form already. Year
                // still comes from the first four digits.
                FDATE = int.Parse(FDATE.ToString().Substring(2, 6));
            }
            string Query = "";

                 Query = string.Format("select o.Operation_ID,Operation_Ar_Name,BOX_Affect,sum(Transaction_Amount) as Total,Sum(TAX1AMT) as TAX1AMT,Sum(VATLIN) As VATLIN from TransactionsTable t,OperationsTable O "
                                       + "  where t.Operation_ID =o.Operation_ID and ( Dt_Account_ID = {0} or Cr_Account_ID = {1}) and  t.operation_id in ({2})  and {3} between {4} and {5} and issyear = {6} group by o.Operation_ID,Operation_Ar_Name,BOX_Affect",
                                       BoxAccountID, BoxAccountID, SafeIdList(Operations), Date, FDATE, TDate, Year);

            DataTable dt = helper.executeQuery(Query);
            decimal TotalBox = 0;
            foreach (DataRow dr in dt.Rows)
            {
                decimal Total = 0;
                decimal VAT = 0;
                decimal TAX = 0;


                decimal.TryParse(dr["Total"].ToString(), out Total);
                decimal.TryParse(dr["VATLIN"].ToString(), out VAT);
                decimal.TryParse(dr["TAX1AMT"].ToString(), out TAX);

                int oper = 0;
                int.TryParse(dr["Operation_ID"].ToString(), out oper);

                // For operations 1 and 2, the BOX_Affect value in the in-memory row is overwritten
                // whatever the table holds, forcing "-" and "+" respectively before the sign logic
                // runs.
                if (oper == 1)
                    dr["BOX_Affect"] = "-";
                else if (oper == 2)
                    dr["BOX_Affect"] = "+";

                // A "-" row becomes -(Total + VAT + TAX), e.g. 100, 15, 5 gives -120, and a "+"
                // row becomes +120. Any other BOX_Affect keeps the bare Total without VAT or tax.
                // Such a row is still listed but left out of TotalBox.
                if (dr["BOX_Affect"].ToString() == "-")
                {
                    Total = (Total + VAT + TAX) * -1;
                }
                else if (dr["BOX_Affect"].ToString() == "+")
                 Total = Total + VAT + TAX;

                if (dr["BOX_Affect"].ToString() == "-" || dr["BOX_Affect"].ToString() == "+")
                {
                    TotalBox += Total;
                }

                list.Add(new { Tile = dr["Operation_Ar_Name"].ToString(), Total = Total });
            }

            //add total
            list.Add(new { Tile = "== الصندوق==", Total = TotalBox });
            return list;
        }


        /// <summary>
        /// Sums Transaction_Amount plus VATLIN plus TAX1AMT per operation for the fixed operation
        /// list, restricted to one company and to rows with IsPosted = 1. When both business-day
        /// bounds are positive, shiftDAY replaces Transaction_Dates and the issyear condition is
        /// removed. Otherwise issyear is compared with Year as given, including its default of 0.
        /// </summary>
        public List<object> getDailySummaryReport(int CompanyNO, int Year = 0, int FDate = 0, int TDate = 0, int FBusinessDay = 0, int TBusinessDay = 0)
        {
            string Date = "Transaction_Dates";
            string TheYear = string.Format("and issyear = {0} ", Year);
            if (FBusinessDay > 0 && TBusinessDay > 0)
            {
                Date = "shiftDAY";
                FDate = FBusinessDay;
                TDate = TBusinessDay;
                TheYear = "";
            }
            List<object> list = new List<object>();
            string Query = string.Format("select t.Operation_ID as MOVMNT,Operation_Ar_Name As MOVMNTDSC,sum(Transaction_Amount+VATLIN+TAX1AMT) As Amount from TransactionsTable t,"
                + "OperationsTable o where t.Operation_ID = o.Operation_ID and "
                + " t.Operation_ID in (3,4,7,5,6,31,32,33,34) and {0} between {1} and {2} "
                + " and Company_No = {3} {4} and IsPosted = 1 group by Operation_Ar_Name,t.Operation_ID order by t.Operation_ID",
                  Date, FDate, TDate, CompanyNO, TheYear);
            DataTable dt = helper.executeQuery(Query);
            foreach (DataRow dr in dt.Rows)
            {
                decimal Amount = 0;
                decimal.TryParse(dr["Amount"].ToString(), out Amount);
                list.Add(new { MOVMNT = dr["MOVMNT"], MOVMNTDSC = dr["MOVMNTDSC"].ToString(), Amount = Amount });
            }

            return list;
        }

        /// <summary>
        /// Select sales invoic, Cash Invoice or Return invoice
        /// </summary>
        /// <param name="Operation"> 1 is sales, 2 is purchase</param>
        public List<object> getDailyTransactionReport(int Operation, int FDate, int TDate, bool CASH, bool CREDIT, bool Return)
        {
            // The operations for each selected kind go into ListCash, and their matching return
            // operations go into ListReturn. A return is only added alongside its CASH or CREDIT
            // selection, so Return alone selects nothing.
            List<int> ListCash = new List<int>();
            List<int> ListReturn = new List<int>();

            if (Operation == 1)//Sales
            {
                if (CASH)//cash
                {
                    ListCash.Add(26);
                    if (Return)
                        ListReturn.Add(27);
                }
                if (CREDIT)//debit
                {
                    ListCash.Add(1);
                    if (Return)
                        ListReturn.Add(2);
                }


            }

            else if (Operation == 2)//Purchase
            {
                if (CASH)//cash
                {
                    ListCash.Add(3);
                    if (Return)
                        ListReturn.Add(4);
                }
                if (CREDIT)//debit
                {
                    ListCash.Add(7);
                    if (Return)
                        ListReturn.Add(20);
                }


            }


            // The lists are joined with a trailing comma that is then removed. For Operation 1
            // with CASH, CREDIT and Return all set, this gives "26,1" and "27,2".
            string Cash = "";
            string Rtrn = "";

            foreach (int Op in ListCash)
                Cash += Op.ToString() + ",";

            foreach (int Op in ListReturn)
                Rtrn += Op.ToString() + ",";

            // With no main operations selected, the method returns an empty list without querying.
            // This covers an Operation other than 1 or 2, or both CASH and CREDIT being false.
            if (ListCash.Count > 0)
                Cash = Cash.Remove(Cash.Length - 1, 1);
            else
                return new List<object>();
            if (ListReturn.Count > 0)
                Rtrn = Rtrn.Remove(Rtrn.Length - 1, 1);

          
                                                           
            // Main rows use the debit account and yorref and are tagged '+'. Return rows, appended
            // through union all only when any were selected, use the credit account and ourref and
            // are tagged '-'. The two selects must keep the same column order for the union.
            string Query = string.Format("select Operation_Ar_Name,Account_Name,Transaction_No,Transaction_Dates,yorref as Ref,Transaction_Title,Transaction_Total,VATLIN,TAX1AMT,'+' As Operation,transaction_discount,DISCTYPE" +
                                         " from TransactionsTable T, AccountsTable A,OperationsTable O where T.Operation_ID = O.Operation_ID and t.DT_Account_ID = A.Account_ID and T.Operation_ID in ({0}) and "
                                         + " Transaction_Dates between {1} and {2}",
                                            Cash, FDate, TDate);
            if(Rtrn.Length > 0)
                               Query += string.Format(" union all " +
                              "select Operation_Ar_Name,Account_Name, Transaction_No, Transaction_Dates, ourref as Ref,Transaction_Title, Transaction_Total, VATLIN,TAX1AMT,'-' As Operation,transaction_discount,DISCTYPE " +
                              "from  TransactionsTable T,AccountsTable A,OperationsTable O where T.Operation_ID = O.Operation_ID and t.Cr_Account_ID = A.Account_ID and T.Operation_ID in ({0}) and " +
                              "Transaction_Dates between {1} and {2}",
                                            Rtrn, FDate, TDate);

            DataTable dt = helper.executeQuery(Query);

            List<object> ret = new List<object>();
            decimal Total = 0;
            decimal Discount = 0;
            decimal VAT = 0;
            decimal TAX = 0;

            foreach (DataRow r in dt.Rows)
            {
                decimal Amount = 0;
                decimal Disc = 0;
                decimal vat = 0;
                decimal tax = 0;

                decimal.TryParse(r["Transaction_Total"].ToString(), out Amount);
                decimal.TryParse(r["transaction_discount"].ToString(), out Disc);
                decimal.TryParse(r["VATLIN"].ToString(), out vat);
                decimal.TryParse(r["TAX1AMT"].ToString(), out tax);
                // Return rows have total, discount, VAT and tax negated, so the per-row values and
                // the running sums net returns against sales or purchases.
                if (r["Operation"].ToString() == "-")
                {
                    Amount *= -1;
                    Disc *= -1;
                    vat *= -1;
                    tax *= -1;

                }

                Total += Amount;
                Discount += Disc;
                VAT += vat;
                TAX += tax;

                // The display string appends "%" when DISCTYPE is "%". A discount of 5 shows as
                // "5%", or "-5%" on a return row, and a zero discount shows as "0".
                string disc = "";
                //if disc != 0 see discount type
                if (Disc != 0 )
                {
                    
                    if (r["DISCTYPE"].ToString() == "%")
                       disc = Disc.ToString().Trim() + "%";
                    else
                        disc = Disc.ToString().Trim() ;

                }
                else
                    disc = "0";
                ret.Add(new
                {
                    Operation = r["Operation_Ar_Name"],
                    Account = r["Account_Name"],
                    TrNO = r["Transaction_No"],
                    IssDate = r["Transaction_Dates"],
                    Ref = r["Ref"],
                    Desc = r["Transaction_Title"],
                    Total = Amount,
                    Disc = disc,
                    VAT = vat,
                    OP = r["Operation"],
                    DiscValue = Disc,
                    DisType = r["DISCTYPE"],
                    TAX = tax

                });

            }

            return ret;
        }

        /// <summary>
        /// Produces the same output shape as getDailyTransactionReport, but the row selection is
        /// done by sp_DailyTransactionReport with the same six inputs as parameters. No sign is
        /// applied here, so any negation of return rows must already be in the procedure's TOTAL,
        /// DISC, VATAMT and TAX1AMT columns.
        /// </summary>
        public List<object> getDailyTransactionReportSP(int Operation, int FDate, int TDate, bool CASH, bool CREDIT, bool Return)
        {
            List<SqlParameter> Prm = new List<SqlParameter>();
            Prm.Add(new SqlParameter("@Operation", Operation));
            Prm.Add(new SqlParameter("@FromDate", FDate));
            Prm.Add(new SqlParameter("@ToDate", TDate));
            Prm.Add(new SqlParameter("@CASH", CASH));
            Prm.Add(new SqlParameter("@CREDIT", CREDIT));
            Prm.Add(new SqlParameter("@Return", Return));


            DataTable dt = helper.executeReportProcedure("sp_DailyTransactionReport", Prm);

            List<object> ret = new List<object>();
            decimal Total = 0;
            decimal Discount = 0;
            decimal VAT = 0;
            decimal TAX = 0;

            foreach (DataRow r in dt.Rows)
            {
                decimal Amount = 0;
                decimal Disc = 0;
                decimal vat = 0;
                decimal tax = 0;

                decimal.TryParse(r["TOTAL"].ToString(), out Amount);
                decimal.TryParse(r["DISC"].ToString(), out Disc);
                decimal.TryParse(r["VATAMT"].ToString(), out vat);
                decimal.TryParse(r["TAX1AMT"].ToString(), out  tax);
                Total += Amount;
                Discount += Disc;
                VAT += vat;
                TAX += tax;

                string disc = "";
                //if disc != 0 see discount type
                if (Disc != 0)
                {
                    if (r["DISCTYPE"].ToString() == "%")
                        disc = Disc.ToString().Trim() + "%";
                    else
                        disc = Disc.ToString().Trim();
                }
                else
                    disc = "0";


                ret.Add(new
                {
                    Operation = r["MOVTDESC"],
                    Account = r["Account_Name"],
                    TrNO = r["TrNO"],
                    IssDate = r["ISSDAT"],
                    Ref = r["Ref"],
                    Desc = r["Desc"],
                    Total = Amount,
                    Disc = disc,
                    VAT = vat,
                    OP = r["OP"],
                    DiscValue = Disc,
                    DisType = r["DISCTYPE"],
                    TAX = tax
                    
                });

            }

            return ret;

        }



        /// <summary>
        /// Holds one row of ListDaySummaryTrans: the operation id, transaction number, the chosen
        /// account name, title, amount and VAT.
        /// </summary>
        public class DaySummaryTrans
        {
            public int MOVMNT { get; set; }
            public int INVNO { get; set; }
            public string Account { get; set; }
            public string Title { get; set; }
            public decimal Amount { get; set; }

            public decimal VAT { get; set; }


        }


        /// <summary>
        /// Loads transactions of the fixed operation list for one company and date range from
        /// QTransactions. For operations 1, 26 and 5 it reports the debit account name, and for the
        /// rest the credit account name.
        /// </summary>
        public List<DaySummaryTrans> ListDaySummaryTrans(int From,int To,int CompanyNO)
        {
            List<DaySummaryTrans> list = new List<DaySummaryTrans>();
            DataTable dt = helper.executeQuery(string.Format("Select Operation_ID,Transaction_No,Dt_Ac_Name,Cr_Ac_Name,Transaction_Title,Transaction_Amount,VATLIN from QTransactions where Operation_ID in (1,2,5,6,26,27,31,32,33,34) and Transaction_Dates between {0} and {1} and Company_No = {2}",
                                                    From,To,CompanyNO));
            // These are declared outside the loop. Each TryParse overwrites them, writing 0 on
            // failure, so no value carries over from an earlier row.
            int Oper = 0;
            int InvNO = 0;
            decimal Amount = 0;
            decimal VAT = 0;
            string Account = "";

            foreach (DataRow dr in dt.Rows)
            {
                int.TryParse(dr["Operation_ID"].ToString(), out Oper);
                int.TryParse(dr["Transaction_No"].ToString(), out InvNO);
                decimal.TryParse(dr["Transaction_Amount"].ToString(), out Amount);
                decimal.TryParse(dr["VATLIN"].ToString(), out VAT);

                if (Oper == 1 || Oper == 26 || Oper == 5)
                    Account = dr["Dt_Ac_Name"].ToString();
                else
                    Account = dr["Cr_Ac_Name"].ToString();

               list.Add(new DaySummaryTrans { MOVMNT = Oper, Account = Account, INVNO = InvNO, Title = dr["Transaction_Title"].ToString(), Amount = Amount, VAT = VAT });
            }

            return list;
        }



        /// <summary>
        /// Returns the supplier's rows from V_SupplierPurchases_Details for operations 1, 2, 26 and
        /// 27, ordered by date. When any rows exist, a labelled total row with the sums of
        /// NetAmount, NetVAT and NetTotalWithVAT is appended. The view must expose those columns
        /// and OperationName.
        /// </summary>
        public DataTable getSupplierCashPurchase(int SuppID, int FDate, int TDate)
        {
            string Query = string.Format("select * from V_SupplierPurchases_Details where supplier_id = {0} and Transaction_Dates between {1} and {2} and "
                                        + "Operation_ID in (1,2,26,27) order by Transaction_Dates", SuppID, FDate, TDate);

            DataTable dt = helper.executeQuery(Query);
            if (dt.Rows.Count > 0)
            {
                        DataRow newRow = dt.NewRow();
                        newRow["OperationName"]= "الإجمالي";
                        newRow["NetAmount"] = dt.Compute("SUM(NetAmount)", "");
                        newRow["NetVAT"] = dt.Compute("SUM(NetVAT)", "");
                        newRow["NetTotalWithVAT"] = dt.Compute("SUM(NetTotalWithVAT)", "");
                dt.Rows.Add(newRow);
            }

            return dt;

        }

        /// <summary>
        /// Takes a list of transaction ids that ends in one separator character and drops that last
        /// character. An empty string makes Remove throw. For each transaction, it returns the id
        /// with a display name: the customer name if Customer_ID is positive, else the supplier
        /// name if supplier_id is positive, else the debit account name for operations 1, 4, 20 and
        /// 28 and the credit account name otherwise.
        /// </summary>
        public List<object> getTransAccountsDet(string TrnsID)
        {

            TrnsID = TrnsID.Remove(TrnsID.Length - 1, 1);
            string Query = "select * from QTransactions where Transaction_id in (" + SafeIdList(TrnsID) + ")";

            DataTable dt = helper.executeQuery(Query);

            List<object> list = new List<object>();

            string strAccount = "";
            string Account = "";
            int InvCust = 0;
            int InvSups = 0;
            foreach (DataRow dr in dt.Rows)
            {
                // Operation_ID is parsed with int.Parse, so a null or non-numeric value throws
                // instead of defaulting to 0.
                int Operation = int.Parse(dr["Operation_ID"].ToString());
               
                int.TryParse(dr["Customer_ID"].ToString(), out InvCust);
                int.TryParse(dr["supplier_id"].ToString(), out InvSups);

                if (Operation == 1 || Operation == 4 || Operation == 20 || Operation == 28)
                    Account = dr["Dt_Ac_Name"].ToString();
                else
                    Account = dr["Cr_Ac_Name"].ToString();

                if (InvCust > 0 )
                   strAccount = dr["Customer_Name"].ToString();
                else if (InvSups > 0)
                    strAccount = dr["SupplierName"].ToString();
                else
                    strAccount = Account;

                list.Add(new
                {
                    ID = dr["Transaction_ID"],
                    Accounts = strAccount
                    
                });
            }

            return list;

        }



    }
}
