/*
 * Builds trial balance figures per account. Fill_Balance queries opening ('F', 'O') or period
 * ('T') credit and debit sums into a TrailBalance. Calcolate_Balance nets opening plus period into
 * a one-sided closing balance, Calcolate_Totals appends a totals row to the list, and Format_DG
 * labels the grid columns. FDATE and TDATE must be set before Fill_Balance.
 */
using Entity.Accounting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace VALLEVEX.Accounting
{
    public class Report
   {
        DAL.Accounting.cReports dalRep = new DAL.Accounting.cReports();

        /// <summary>
        /// Integer date bounds passed to the queries; 'O' uses only FDATE.
        /// </summary>
        public int FDATE { get; set; }
        public int TDATE { get; set; }
        
        
        public void Fill_Balance(int ISSYEAR,TrailBalance trObj, char TType)
        {
            DataTable dt = null;
            // Any other TType leaves dt null and the second switch matches nothing, so trObj is
            // left as it was.
            switch (TType)
            {
                case 'F': dt = dalRep.getAccountOpiningBalance(trObj.Account_Number, trObj.ISMAIN, FDATE, TDATE);break;
                // 'F' and 'O' both fill FCr and FDb; 'O' queries by ISSYEAR up to FDATE instead of
                // a date range.
                case 'O': dt = dalRep.getAccountOpiningBalance(ISSYEAR, trObj.Account_Number, trObj.ISMAIN, FDATE); break;
                case 'T': dt = dalRep.getAccountTransactionBalance(trObj.Account_Number, trObj.ISMAIN,FDATE, TDATE); break;
            }


            // Only the first row is read. No row, a null cell or text that fails to parse leaves
            // the value 0, because TryParse writes 0 on failure.
            decimal Cr = 0, Db = 0;
           if (dt != null && dt.Rows.Count > 0)
            {
                decimal.TryParse(dt.Rows[0]["Cr"].ToString(), out Cr);
                decimal.TryParse(dt.Rows[0]["Db"].ToString(), out Db);

            }
            switch (TType)
            {
                case 'F': trObj.FCr = Cr;
                    trObj.FDb = Db; break;
                 case 'O': trObj.FCr = Cr;
                     trObj.FDb = Db; break;
             
                case 'T': trObj.TCr = Cr;
                    trObj.TDb = Db; break;
            }
        }

       
        public void Calcolate_Balance(TrailBalance trObj)
        {
            decimal allCr = 0, allDb = 0;
            allCr = trObj.FCr + trObj.TCr;
            allDb = trObj.FDb + trObj.TDb;
            // Example: FCr 500 plus TCr 300 gives 800 credit, and FDb 200 plus TDb 100 gives 300
            // debit, so BCr is 500 and BDb 0; equal sides give both 0.
            if (allCr > allDb)
            {
                trObj.BCr = allCr - allDb;
                trObj.BDb = 0;
            }
            else
            {
                trObj.BCr = 0;
                trObj.BDb = allDb - allCr;
            }

        }

        public void Calcolate_Totals(List<TrailBalance> TrailBalanceReport)
        {
            TrailBalance totTrBal=new TrailBalance();
            decimal totFCr = 0, totFDb = 0, totTCr = 0, totTDb = 0, totBCr = 0, totBDb = 0;
            // Counts rows whose ISMAIN is false. If there are any, only those rows enter the
            // totals; if there are none, the ISMAIN rows are summed instead.
            int mainCount = TrailBalanceReport.FindAll(x => !x.ISMAIN).Count();
            foreach (var tmp in TrailBalanceReport)
            {
                if (!tmp.ISMAIN|| mainCount==0)
                {
                    totFCr += tmp.FCr;
                    totFDb += tmp.FDb;
                    totTCr += tmp.TCr;
                    totTDb += tmp.TDb;
                    totBCr += tmp.BCr;
                    totBDb += tmp.BDb;
                }
                   
            }
            totTrBal.Account_Name = "الإجمــــــــالي";
            totTrBal.FCr = totFCr;
            totTrBal.FDb = totFDb;
            totTrBal.TCr = totTCr;
            totTrBal.TDb = totTDb;
            totTrBal.BCr = totBCr;
            totTrBal.BDb= totBDb;

            // The totals row is added to the caller's list with only the name and the six sums
            // set.
            TrailBalanceReport.Add(totTrBal);

        }

        public void Format_DG(DataGridView dg)
        {
            // Does nothing for a null or empty grid; otherwise every named column below must exist
            // in the grid.
            if (dg != null && dg.Rows.Count > 0)
            {
                dg.Columns["Account_ID"].Visible = false;
                dg.Columns["ISMAIN"].Visible = false;
                dg.Columns["Account_Number"].HeaderText = "الرقم";
                dg.Columns["Account_Number"].Width = 110;
                dg.Columns["Account_Name"].HeaderText = "الحساب";
                dg.Columns["Account_Name"].Width = 200;
                dg.Columns["FCr"].HeaderText = "مدور مدين";
                dg.Columns["FCr"].Width = 110;
                dg.Columns["FCr"].DefaultCellStyle.Format = "n";
                dg.Columns["FDb"].HeaderText = "مدور دائن";
                dg.Columns["FDb"].Width =110;
                dg.Columns["FDb"].DefaultCellStyle.Format = "n";
                dg.Columns["TCr"].HeaderText = "الحركة مدين";
                dg.Columns["TCr"].Width = 110;
                dg.Columns["TCr"].DefaultCellStyle.Format = "n";
                dg.Columns["TDb"].HeaderText = "الحركة دائن";
                dg.Columns["TDb"].Width = 110;
                dg.Columns["TDb"].DefaultCellStyle.Format = "n";
                dg.Columns["BCr"].HeaderText = "الرصيد مدين";
                dg.Columns["BCr"].Width = 110;
                dg.Columns["BCr"].DefaultCellStyle.Format = "n";
                dg.Columns["BDb"].HeaderText = "الرصيد دائن";
                dg.Columns["BDb"].Width = 110;
                dg.Columns["BDb"].DefaultCellStyle.Format = "n";
                // Every column, hidden or not, gets a centred bold 12-pixel Arial header.
                foreach (DataGridViewColumn dgc in dg.Columns)
                {
                    dgc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgc.HeaderCell.Style.Font = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
                }
            }
        }
    }
}
