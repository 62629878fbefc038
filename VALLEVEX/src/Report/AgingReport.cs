/*
 * Builds a customer aging report for one issue year. For each customer with a balance, only the
 * newest credit transactions that add up to that balance are kept, and they are bucketed into
 * 0–30, 31–60, 61–90 and over-90 day columns by their TDays value. Generate_Report loads balances
 * and transactions. UpdateList trims and buckets each account, Fill_Period_Amount picks the
 * column, and AddObject writes the account row. Rows go into a list held by the instance, which is
 * returned as is, so rows accumulate across calls.
 */
using DAL.Reports.Statistic;

using Entity.Reports;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace VALLEVEX.Report
{
    public class AgingReport
    {

        List<Entity.Reports.AgingReport> lst = new List<Entity.Reports.AgingReport>();
        int ISSYEAR = 0;

        public AgingReport(int ISSYEAR)
        {
            this.ISSYEAR = ISSYEAR;
        }

        private void UpdateList(int _AccID, int _AccNo, string _AccName, DataTable dr, decimal _Balance)
        {
            // 1) حساب إجمالي الـ CreditBefore

            decimal totalCreditBefore = dr.AsEnumerable()
                .Where(r => r["CR"] != DBNull.Value)
                .Sum(r => Convert.ToDecimal(r["CR"]));

            // The excess credit over the balance is trimmed from the oldest rows. Credits 100, 200
            // and 300 with balance 250 give 350 to trim: 100 and 200 are removed, and 300 becomes
            // 250. If the balance exceeds total credit, nothing is trimmed.
            decimal creditRest = totalCreditBefore - _Balance;
            if (creditRest < 0) creditRest = 0;

            // 2) تهيئة المجاميع لكل فترة
            decimal sAging_30 = 0, sAging_60 = 0, sAging_90 = 0, sAging_120 = 0;

            // 3) فرز الصفوف حسب تاريخ الإصدار تصاعديًا
            var sorted = dr.AsEnumerable()
                .Where(r => r["CR"] != DBNull.Value && Convert.ToDecimal(r["CR"]) > 0)
                .OrderBy(r => r.Field<DateTime>("ISSDAT"));

            // 4) معالجة كل صف
            foreach (var row in sorted)
            {
                // Only rows with a positive CR reach this loop.
                decimal amount = Convert.ToDecimal(row["CR"]);

                //  خصم مبالغ الاستبعاد
                if (creditRest > 0)
                {
                    // The trim takes at most the row's amount. A fully trimmed row is skipped by
                    // the next check.
                    decimal trim = Math.Min(amount, creditRest);
                    amount -= trim;
                    creditRest -= trim;
                }
                if (amount <= 0) continue;   // لم يتبقَّ شيء من هذه الحركة

                // A null TDays counts as 0 days, so the amount lands in the 0–30 column.
                int days = row["TDays"] == DBNull.Value ? 0 : Convert.ToInt32(row["TDays"]);

                // تحديد الفترة وإجمالي المبلغ المتبقي بعد الخصم
                Fill_Period_Amount(amount, days,
                                   out decimal p30, out decimal p60,
                                   out decimal p90, out decimal p120);

                // تجميع في الجدول الرئيسي
                sAging_30 += p30;
                sAging_60 += p60;
                sAging_90 += p90;
                sAging_120 += p120;
            }

            // 5) تحديث القائمة النهائية
            AddObject(lst, _AccID, _AccNo, _AccName,
                      sAging_30, sAging_60, sAging_90, sAging_120, _Balance);
        }

        // تحديد الفترة الزامنية بناءًا على عدد أيام الطللب
        private void Fill_Period_Amount(decimal Amount, int Days, out decimal Period_1, out decimal Period_2, out decimal Period_3, out decimal Period_4)
        {
            Period_1 = 0;
            Period_2 = 0;
            Period_3 = 0;
            Period_4 = 0;

            // Day 30 goes to the first bucket, 31 to the second, 90 to the third and 91 to
            // over-90. Negative days fall in the first bucket.
            if (Days <= 30)
            {
                Period_1 = Amount;
            }
            else if (Days <= 60)
            {
                Period_2 = Amount;
            }
            else if (Days <= 90)
            {
                Period_3 = Amount;
            }
            else
            {
                Period_4 = Amount;
            }
        }

        // إضافة السجل في القائمة النهائية
        private void AddObject(List<Entity.Reports.AgingReport> lst, int AccountID, int AccountNumber, string AccountName, decimal Period_1, decimal Period_2, decimal Period_3, decimal Period_4, decimal Balance)
        {
            // Accounts are matched by AccountID. A new ID gets a row holding all four bucket
            // totals and its balance.
            if (!lst.Any(w => w.AccountID == AccountID))
                lst.Add(new Entity.Reports.AgingReport()
                {
                    AccountID = AccountID,
                    AccountNumber = AccountNumber,
                    AccountName = AccountName,
                    P0_30 = Period_1,
                    P31_60 = Period_2,
                    P61_90 = Period_3,
                    Over_90 = Period_4,
                    Balance = Balance
                });
            else
            {
                // For an ID already listed, only the first positive bucket (checked in order 0–30,
                // 31–60, 61–90, over 90) is added to the existing row. The balance is left
                // unchanged.
                Entity.Reports.AgingReport rp = lst.Find(w => w.AccountID == AccountID);
                if (Period_1 > 0)
                {
                    rp.P0_30 = rp.P0_30 + Period_1;
                }
                else if (Period_2 > 0)
                {
                    rp.P31_60 = rp.P31_60 + Period_2;
                }
                else if (Period_3 > 0)
                {
                    rp.P61_90 = rp.P61_90 + Period_3;
                }
                else if (Period_4 > 0)
                {
                    rp.Over_90 = rp.Over_90 + Period_4;
                }
            }
        }


        /// <summary>
        /// Generate Customer Aging Report
        /// </summary>
        /// <returns>List of Aging Report objects</returns>
        public List<Entity.Reports.AgingReport> Generate_Report()
        {
            var TRB = new DAL.Reports.Statistic.Accounting().ListCustomerWithBalance(ISSYEAR);
            var ALLTRANS = new DAL.Reports.Statistic.Accounting().ListCustomerWithBalanceTransactions(ISSYEAR);

            foreach (DataRow row in TRB.Rows)
            {
                int ID = Convert.ToInt32(row["Account_ID"].ToString());
                // Selects this customer's transactions from the combined table. An account with
                // none is skipped, since CopyToDataTable cannot build a table from an empty
                // sequence.
                var view = ALLTRANS.Select($"ACCID = {ID}").AsEnumerable();

                // The newest-first order here does not affect the totals, because UpdateList
                // re-sorts oldest first before trimming.
                var dt = view != null && view.Any()
                     ? view
                         .OrderByDescending(r => r.Field<DateTime>("ISSDAT"))
                         .CopyToDataTable()
                     : null;
                if (dt == null) continue;

                decimal Balance = 0;
                // A null balance counts as 0. The whole positive credit is then trimmed, and the
                // account's buckets come out zero.
                Balance = row["Balance"] == DBNull.Value
                        ? 0
                        : Convert.ToDecimal(row["Balance"]);
                
                UpdateList(ID, Convert.ToInt32(row["Account_Number"]),row["Account_Name"].ToString(), dt, Balance);
            }

            return lst;
        }
    }
}
