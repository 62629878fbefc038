/*
 * Prints an invoice onto a preprinted form, placing each header field, item column and total at a
 * position read from application settings. cDotMatrixStruct reads those positions, fonts and
 * margins once in its constructor and wires the BeginPrint and PrintPage events. Its Print
 * overloads load the rows into dgTransactionDetails and then start the job. Each PrintPage call
 * goes through Print_Doc to the subclass's Ar2. In cDotMatrixCust, Ar2 draws the header, one page
 * of item rows and, on the last page, the totals block. Paging state in prSetting and the running
 * total PTotal carry over between pages and are reset after the last one.
 */
using Entity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using VALLEVEX.Printing;
using VALLEVEX.Tools;
using BarcodeLib;

namespace VALLEVEX.Printing.Invoice
{
    /// <summary>
    /// Each item value goes to its own configured X position, and rows flow downward from DtMDL1Y.
    /// </summary>
    class cDotMatrixCust : cDotMatrixStruct
    {


       

        public override  void Ar2(PrintPageEventArgs e)
        {

            // Hands the header, customer and balance values to stObj before anything is drawn.
            stObj.TrHD = TrHD;

            stObj.Customer = Customer;
            stObj.FirstPayment = FirstPayment;
            stObj.BALANCE = BALANCE;

            // Uses the same row rule as the BeginPrint count: a non-empty first cell and a value
            // in column 1.
            int NoTranscLines = 0;
            for (int i = 0; i < dgTransactionDetails.Rows.Count; i++)
            {

                if (dgTransactionDetails[1, i].Value != null && dgTransactionDetails[0, i].Value != null && dgTransactionDetails[0, i].Value.ToString() != "")
                {
                    NoTranscLines += 1;
                }

            }

            int PageCount = prSetting.GetNumberPages(NoTranscLines);

            if (PageCount > 1)
                e.HasMorePages = true;
            else
                e.HasMorePages = false;


            int Line_Y = 0;

            // Item rows start at the configured DtMDL1Y rather than below the header, because
            // every header field has its own fixed position.
            Line_Y = (int)DtMDL1Y;


            Print_Invoice_Header(e);



            // The same paging rules as the A4 layout apply here: a row with an empty first cell is
            // passed over without using a slot, and reading past the last row is absorbed by the
            // catch.
            for (int i = 0; i < MAXA4INVLIN; i++)

            {
                try
                {

                    if (dgTransactionDetails[0, prSetting.CurrentLine].Value != null && dgTransactionDetails[0, prSetting.CurrentLine].Value.ToString() != "")
                    {


                        // The description is right-aligned so that it ends at its X position, and
                        // the other cells are centred on theirs.
                        e.Graphics.DrawString(dgTransactionDetails[0, prSetting.CurrentLine].Value.ToString(), BodyFont, Brushes.Black, DtMLNO_X, Line_Y, strCenter);
                        e.Graphics.DrawString(Convert.ToString(dgTransactionDetails["Item_Code", prSetting.CurrentLine].Value), BodyFont, Brushes.Black, DtMCODE_X, Line_Y, strCenter);
                        string ItemDescription = Convert.ToString(dgTransactionDetails["Description", prSetting.CurrentLine].Value);
                        e.Graphics.DrawString(ItemDescription, BodyFont, Brushes.Black, DtMDESC_X, Line_Y, strRight);
                        e.Graphics.DrawString(Convert.ToString(dgTransactionDetails["UnitName", prSetting.CurrentLine].Value), BodyFont, Brushes.Black, DtMUnt_X, Line_Y, strCenter);

                        decimal vatVALUE = 0;

                        decimal LineVAT = 0;

                        decimal LineValueSum = 0;

                        decimal Price = 0;

                        decimal Qty = 0;

                        decimal.TryParse(Convert.ToString(dgTransactionDetails["Price", prSetting.CurrentLine].Value), out Price);

                        decimal.TryParse(Convert.ToString(dgTransactionDetails["Qty", prSetting.CurrentLine].Value), out Qty);

                        decimal.TryParse(Convert.ToString(dgTransactionDetails["VAT", prSetting.CurrentLine].Value), out LineVAT);

                        // Price is shown with group separators and two decimals, while Qty is
                        // shown as parsed, so 3 prints as 3 and 2.5 as 2.5.
                        e.Graphics.DrawString(Price.ToString("n"), BodyFont, Brushes.Black, DtMPrc_X, Line_Y, strCenter);

                        e.Graphics.DrawString(Qty.ToString(), BodyFont, Brushes.Black, DtMQty_X, Line_Y, strCenter);


                        // This column shows the VAT rate, not an amount: a rate of 15 prints as
                        // 15.00.
                        e.Graphics.DrawString(LineVAT.ToString("n"), BodyFont, Brushes.Black, DtMVAT_X, Line_Y, strCenter);

                        LineValueSum = (Price + vatVALUE) * Qty;

                        // VAT per unit is Price × rate / 100. For example, Price 200, VAT 15 and
                        // Qty 2 give 30 per unit and a printed line total of 460.00. Only that
                        // VAT-inclusive total is drawn for the line.
                        if (LineVAT > 0)
                            vatVALUE = (Price * LineVAT) / 100;

                        else
                            vatVALUE = 0;


                        LineValueSum = (Price + vatVALUE) * Qty;

                        e.Graphics.DrawString(LineValueSum.ToString("n"), BodyFont, Brushes.Black, DtMTot_X, Line_Y, strCenter);
                        PTotal += LineValueSum;

                        prSetting.CurrentLine++;

                        // The next row moves down by the measured height of the description plus
                        // 5, so a description containing line breaks pushes the following rows
                        // further down.
                        Line_Y += (int)e.Graphics.MeasureString(ItemDescription, BodyFont).Height + 5; ;

                    }
                    else
                    {
                        prSetting.CurrentLine++;
                        i--;
                    }
                }
                catch
                {

                }
            }

            StringFormat strFar = new StringFormat();
            strFar.Alignment = StringAlignment.Far;
            // Only the last page draws the totals and resets CurrentPage, CurrentLine and PTotal,
            // so the next job starts from the beginning.
            if (prSetting.CurrentPage == PageCount)
            {

                Line_Y += 25;
                // The summary draws at its own configured positions and returns Line_Y unchanged.
                Line_Y = Print_A4_Invoice_Summary(e, Line_Y);

                e.HasMorePages = false;
                prSetting.CurrentPage = 1;
                prSetting.CurrentLine = 0;
                PTotal = 0;
            }
            else
            {
                prSetting.CurrentPage += 1;
            }

            // The extra invoice lines are drawn only for operation IDs 3, 4, 7 and 20.
            if (TrHD.Operation_ID == 3 || TrHD.Operation_ID == 4 || TrHD.Operation_ID == 7 || TrHD.Operation_ID == 20)
                Line_Y = Print_Invoice_Lines(e, Line_Y);
        }




    }

  
  


    /// <summary>
    /// Reads every position as a number from settings and scales it by cpx into drawing units.
    /// Subclasses supply the per-page drawing in Ar2.
    /// </summary>
    public abstract class cDotMatrixStruct : cPrintInvoice
    {
        /// <summary>
        /// Scale factor applied to every position setting: a setting of 2 becomes about 75.59
        /// drawing units.
        /// </summary>
        private const float cpx = 37.795277f * 1f;
        /// <summary>
        /// Y of the first item row, where Ar2 starts placing rows.
        /// </summary>
        protected float DtMDL1Y = 0;

        /// <summary>
        /// X/Y pairs used by Print_Invoice_Header for the title, invoice number, date, account,
        /// customer name, customer address and transaction title.
        /// </summary>
        private float DtMHIT_X;
        private float DtMHIN_X;
        private float DtMHID_X;
        private float DtMHIA_X;

        private float DtMHICN_X;
        private float DtMHICA_X;

        private float DtMHINt_X;

        private float DtMHIT_Y;
        private float DtMHIN_Y;
        private float DtMHID_Y;
        private float DtMHIA_Y;

        private float DtMHICN_Y;
        private float DtMHICA_Y;

        private float DtMHINt_Y;

        /// <summary>
        /// X positions of the item columns, read by the subclass's Ar2. They are public, so they
        /// can be changed after construction.
        /// </summary>
        public float DtMLNO_X = 0;
        public float DtMCODE_X = 0;
        public float DtMDESC_X = 0;
        public float DtMQty_X = 0;
        public float DtMPrc_X = 0;
        public float DtMVAT_X = 0;
        public float DtMUnt_X = 0;
        public float DtMTot_X = 0;
        
        /// <summary>
        /// Shared X for every total. The Y fields below give the row of each total in
        /// Print_A4_Invoice_Summary, and a DtMNetY of 0 hides the net line.
        /// </summary>
        protected float DtMTotX = 0;
        public float DtMTo1Y = 0;
        public float DtMDisY = 0;
        public float DtMNetY = 0;
        public float DtMVatY = 0;
        public float DtMTot2Y = 0;

        protected decimal INVTOTAL = 0;

        /// <summary>
        /// Position of the QR code; a DtMQR_X of 0 hides it.
        /// </summary>
        private float DtMQR_X;
        private float DtMQR_Y;

        /// <summary>
        /// Position of the amount written in words; a DtMTWrd_X of 0 hides it.
        /// </summary>
        private float DtMTWrd_X;
        private float DtMTWrd_Y;

        /// <summary>
        /// Draws one page and is called for every PrintPage event through Print_Doc.
        /// </summary>
        public abstract void Ar2(PrintPageEventArgs e);

        public cDotMatrixStruct()
        {

            // Alignments shared by the subclasses' DrawString calls. strRight uses the far
            // alignment, so text ends at its X.
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;


            // BeginPrint prepares the paper and page count, then PrintPage draws each page.
            pd.BeginPrint += new PrintEventHandler(pd_BeginPrint);

            pd.PrintPage += new PrintPageEventHandler(Print_Doc);

            // Item rows per page. A blank or missing setting gives 20, while a non-numeric value
            // makes int.Parse throw out of the constructor.
            string folder = SettingsAPI.getAppSettingValue("MXDtMIVLN");

            if (folder != null && folder.ToString().Trim() != "")
                MAXA4INVLIN = int.Parse(folder);
            else
                MAXA4INVLIN = 20;


            /*--------------PageHeader------------------------------*/

            folder = SettingsAPI.getAppSettingValue("DtMHIT_X");

            // Every position follows the same rule: a blank or missing value gives 0, otherwise
            // the parsed number is multiplied by cpx (5 becomes about 188.98). A non-numeric value
            // throws.
            if (folder != null && folder.ToString().Trim() != "")
                DtMHIT_X = float.Parse(folder) * cpx;
            else
                DtMHIT_X = 0;


            folder = SettingsAPI.getAppSettingValue("DtMHIT_Y");

            if (folder != null && folder.ToString().Trim() != "")
                DtMHIT_Y = float.Parse(folder) * cpx;
            else
                DtMHIT_Y = 0;


            folder = SettingsAPI.getAppSettingValue("DtMHIN_X");

            if (folder != null && folder.ToString().Trim() != "")
                DtMHIN_X = float.Parse(folder) * cpx;
            else
                DtMHIN_X = 0;

            folder = SettingsAPI.getAppSettingValue("DtMHIN_Y");

            if (folder != null && folder.ToString().Trim() != "")
                DtMHIN_Y = float.Parse(folder) * cpx;
            else
                DtMHIN_Y = 0;


           

            folder = SettingsAPI.getAppSettingValue("DtMHID_X");

            if (folder != null && folder.ToString().Trim() != "")
                DtMHID_X = float.Parse(folder) * cpx;
            else
                DtMHID_X = 0;

            folder = SettingsAPI.getAppSettingValue("DtMHID_Y");

            if (folder != null && folder.ToString().Trim() != "")
                DtMHID_Y = float.Parse(folder) * cpx;
            else
                DtMHID_Y = 0;

            folder = SettingsAPI.getAppSettingValue("DtMHIA_X");

            if (folder != null && folder.ToString().Trim() != "")
                DtMHIA_X = float.Parse(folder) * cpx;
            else
                DtMHIA_X = 0;

            folder = SettingsAPI.getAppSettingValue("DtMHIA_Y");

            if (folder != null && folder.ToString().Trim() != "")
                DtMHIA_Y = float.Parse(folder) * cpx;
            else
                DtMHIA_Y = 0;


            folder = SettingsAPI.getAppSettingValue("DtMHICN_X");

            if (folder != null && folder.ToString().Trim() != "")
                DtMHICN_X = float.Parse(folder) * cpx;
            else
                DtMHICN_X = 0;


            folder = SettingsAPI.getAppSettingValue("DtMHICN_Y");

            if (folder != null && folder.ToString().Trim() != "")
                DtMHICN_Y = float.Parse(folder) * cpx;
            else
                DtMHICN_Y = 0;

            folder = SettingsAPI.getAppSettingValue("DtMHICA_X");

            if (folder != null && folder.ToString().Trim() != "")
                DtMHICA_X = float.Parse(folder) * cpx;
            else
                DtMHICA_X = 0;

            folder = SettingsAPI.getAppSettingValue("DtMHICA_Y");

            if (folder != null && folder.ToString().Trim() != "")
                DtMHICA_Y = float.Parse(folder) * cpx;
            else
                DtMHICA_Y = 0;



            folder = SettingsAPI.getAppSettingValue("DtMHINt_X");

            if (folder != null && folder.ToString().Trim() != "")
                DtMHINt_X = float.Parse(folder) * cpx;
            else
                DtMHINt_X = 0;


            folder = SettingsAPI.getAppSettingValue("DtMHINt_Y");

            if (folder != null && folder.ToString().Trim() != "")
                DtMHINt_Y = float.Parse(folder) * cpx;
            else
                DtMHINt_Y = 0;

            ///////////////////--A4 invoice header---------------------------------

            folder = SettingsAPI.getAppSettingValue("DtMInvBFt");

            // Each font comes from FontTools.getFont when its setting is present, otherwise from a
            // bold size-12 fallback.
            if (!string.IsNullOrEmpty(folder))
                BodyFont = FontTools.getFont(folder.ToString());
            else
                BodyFont = new Font("Thoma", 12, FontStyle.Bold);

            folder = SettingsAPI.getAppSettingValue("DtMInvTsFt");

            if (!string.IsNullOrEmpty(folder))
                TotalsFont = FontTools.getFont(folder.ToString());
            else
                TotalsFont = new Font("Thoma", 12, FontStyle.Bold);


            folder = SettingsAPI.getAppSettingValue("DtMInvHdFt");

            if (!string.IsNullOrEmpty(folder))
                InvHDft = FontTools.getFont(folder.ToString());
            else
                InvHDft = new Font("Thoma", 12, FontStyle.Bold);


            /////////-------A4-------------------///

            folder = SettingsAPI.getAppSettingValue("A4PHD");

            // A4PHD and A4TPMRG default to 0 and the side margins default to 80. These values are
            // stored as parsed, without cpx scaling.
            if (folder != null && folder.ToString().Trim() != "")
                A4PHD = int.Parse(folder);
            else
                A4PHD = 0;


            folder = SettingsAPI.getAppSettingValue("A4TPMRG");

            if (folder != null && folder.ToString().Trim() != "")
                A4TPMRG = int.Parse(folder);
            else
                A4TPMRG = 0;


            folder = SettingsAPI.getAppSettingValue("A4RMRG");

            if (folder != null && folder.ToString().Trim() != "")
                RMargin = int.Parse(folder);
            else
                RMargin = 80;


            folder = SettingsAPI.getAppSettingValue("A4LMRG");

            if (folder != null && folder.ToString().Trim() != "")
                LMargin = int.Parse(folder);
            else
                LMargin = 80;




            // Rec_Stamp changes only when the setting is present. A value that is neither true nor
            // false then sets it to false, because TryParse writes false on failure.
            folder = SettingsAPI.getAppSettingValue("ckA4RS");
            if (folder != null && folder.ToString().Trim() != "")
                bool.TryParse(folder, out Rec_Stamp);






            // These lines read the same two keys again and overwrite the fonts set above. So when
            // a key is blank, the fallback that takes effect is Traditional Arabic.
            folder = SettingsAPI.getAppSettingValue("DtMInvTsFt");

            if (!string.IsNullOrEmpty(folder))
                TotalsFont = FontTools.getFont(folder.ToString());
            else
                TotalsFont = new Font("Traditional Arabic", 12, FontStyle.Bold);


            folder = SettingsAPI.getAppSettingValue("DtMInvHdFt");

            if (!string.IsNullOrEmpty(folder))
                InvHDft = FontTools.getFont(folder.ToString());
            else
                InvHDft = new Font("Traditional Arabic", 12, FontStyle.Bold);




            // Scaled by cpx like the header positions. Ar2 casts it to int for the first row's Y.
            folder = SettingsAPI.getAppSettingValue("DtMDL1Y");

            if (folder != null && folder.ToString().Trim() != "")
                DtMDL1Y = float.Parse(folder) * cpx;
            else
                DtMDL1Y = 0;




            folder = SettingsAPI.getAppSettingValue("DtMLNO_X");

            if (folder != null && folder.ToString().Trim() != "")
                DtMLNO_X = float.Parse(folder) * cpx;
            else
                DtMLNO_X = 0;



            folder = SettingsAPI.getAppSettingValue("DtMCODE_X");

            if (folder != null && folder.ToString().Trim() != "")
                DtMCODE_X = float.Parse(folder) * cpx;
            else
                DtMCODE_X = 0;



            folder = SettingsAPI.getAppSettingValue("DtMDESC_X");

            if (folder != null && folder.ToString().Trim() != "")
                DtMDESC_X = float.Parse(folder) * cpx;
            else
                DtMDESC_X = 0;



            folder = SettingsAPI.getAppSettingValue("DtMQty_X");

            if (folder != null && folder.ToString().Trim() != "")
                DtMQty_X = float.Parse(folder) * cpx;
            else
                DtMQty_X = 0;




            folder = SettingsAPI.getAppSettingValue("DtMPrc_X");

            if (folder != null && folder.ToString().Trim() != "")
                DtMPrc_X = float.Parse(folder) * cpx;
            else
                DtMPrc_X = 0;


            folder = SettingsAPI.getAppSettingValue("DtMVAT_X");

            if (folder != null && folder.ToString().Trim() != "")
                DtMVAT_X = float.Parse(folder) * cpx;
            else
                DtMVAT_X = 0;



            folder = SettingsAPI.getAppSettingValue("DtMUnt_X");

            if (folder != null && folder.ToString().Trim() != "")
                DtMUnt_X = float.Parse(folder) * cpx;
            else
                DtMUnt_X = 0;


            folder = SettingsAPI.getAppSettingValue("DtMTot_X");

            if (folder != null && folder.ToString().Trim() != "")
                DtMTot_X = float.Parse(folder) * cpx;
            else
                DtMTot_X = 0;


            // The totals X, the total rows and the QR and words positions follow the same rule,
            // where blank means 0. A 0 in DtMNetY, DtMQR_X or DtMTWrd_X turns off the matching
            // optional part of the summary.
            folder = SettingsAPI.getAppSettingValue("DtMTotX");

            if (folder != null && folder.ToString().Trim() != "")
                DtMTotX = float.Parse(folder) * cpx;
            else
                DtMTotX = 0;



            folder = SettingsAPI.getAppSettingValue("DtMTo1Y");

            if (folder != null && folder.ToString().Trim() != "")
                DtMTo1Y = float.Parse(folder) * cpx;
            else
                DtMTo1Y = 0;


            folder = SettingsAPI.getAppSettingValue("DtMDisY");

            if (folder != null && folder.ToString().Trim() != "")
                DtMDisY = float.Parse(folder) * cpx;
            else
                DtMDisY = 0;

            folder = SettingsAPI.getAppSettingValue("DtMNetY");

            if (folder != null && folder.ToString().Trim() != "")
                DtMNetY = float.Parse(folder) * cpx;
            else
                DtMNetY = 0;

            folder = SettingsAPI.getAppSettingValue("DtMVatY");

            if (folder != null && folder.ToString().Trim() != "")
                DtMVatY = float.Parse(folder) * cpx;
            else
                DtMVatY = 0;

            folder = SettingsAPI.getAppSettingValue("DtMTot2Y");

            if (folder != null && folder.ToString().Trim() != "")
                DtMTot2Y = float.Parse(folder) * cpx;
            else
                DtMTot2Y = 0;

            folder = SettingsAPI.getAppSettingValue("DtMQR_X");

            if (folder != null && folder.ToString().Trim() != "")
                DtMQR_X = float.Parse(folder) * cpx;
            else
                DtMQR_X = 0;

            folder = SettingsAPI.getAppSettingValue("DtMQR_Y");

            if (folder != null && folder.ToString().Trim() != "")
                DtMQR_Y = float.Parse(folder) * cpx;
            else
                DtMQR_Y = 0;


            folder = SettingsAPI.getAppSettingValue("DtMTWrd_X");

            if (folder != null && folder.ToString().Trim() != "")
                DtMTWrd_X = float.Parse(folder) * cpx;
            else
                DtMTWrd_X = 0;

            folder = SettingsAPI.getAppSettingValue("DtMTWrd_Y");

            if (folder != null && folder.ToString().Trim() != "")
                DtMTWrd_Y = float.Parse(folder) * cpx;
            else
                DtMTWrd_Y = 0;

        }
        



        /// <summary>
        /// Converts the list to a DataTable and binds it to a new off-screen grid. Giving that grid
        /// its own BindingContext lets its rows be read without placing it on a form. Copies is set
        /// only when copies is above 0.
        /// </summary>
        public override void Print(List<TransactionDT> lst)
        {

            if (copies > 0)
                pd.PrinterSettings.Copies = copies;


            dt = new cTools().ToDataTable(lst);

            dgTransactionDetails = new DataGridView();

            dgTransactionDetails.BindingContext = new BindingContext();

            dgTransactionDetails.DataSource = dt;

            pd.Print();
        }


        public override void Print(DataGridView dg)
        {

            // Only this overload sets withBorder. It prints directly from the given grid, whose
            // column names must match the ones Ar2 reads.
            withBorder = true;

            if (copies > 0)
                pd.PrinterSettings.Copies = copies;


            dgTransactionDetails = dg;

            pd.Print();
        }



        /// <summary>
        /// Works like the list overload, but binds the given table directly.
        /// </summary>
        public override void Print(DataTable dtRow)
        {

            if (copies > 0)
                pd.PrinterSettings.Copies = copies;

            dt = dtRow;

            dgTransactionDetails = new DataGridView();
            dgTransactionDetails.BindingContext = new BindingContext();
            dgTransactionDetails.DataSource = dt;

            pd.Print();
        }
        public void pd_BeginPrint(object sender, PrintEventArgs e)
        {
            pd.DefaultPageSettings.PrinterSettings.PrinterName = PrinterName;
            // Portrait paper of 850 by 1100 hundredths of an inch. The page count is computed once
            // here with the same row rule Ar2 uses and kept in PageNo.
            pd.DefaultPageSettings.PaperSize = new PaperSize("A4", 850, 1100);
            prSetting.LinesInPage = MAXA4INVLIN;
            PageNo = prSetting.GetNumberPages(System.Linq.Enumerable.Count(System.Linq.Enumerable.Cast<DataGridViewRow>(dgTransactionDetails.Rows), r => r.Cells[1].Value != null && r.Cells[0].Value != null && r.Cells[0].Value.ToString() != ""));

            Line_Max_Width_Cols = 2;
        }

        /// <summary>
        /// Both branches call Ar2, so the language setting does not change the output.
        /// </summary>
        private void Print_Doc(object sender, PrintPageEventArgs e)
        {

            switch (GSingleTone.LANG)
            {
                case 'A':
                    Ar2(e);
                    break;

                default:
                    Ar2(e);
                    break;

            }
        }

        /// <summary>
        /// Draws the totals right-aligned to DtMTotX at their configured rows, and returns _Y
        /// without using or changing it. The net amount is total minus discount, for example
        /// 1000.00 - 50.00 = 950.00.
        /// </summary>
        public int Print_A4_Invoice_Summary(PrintPageEventArgs e, int _Y)
        {
            int PageWidth = 0;
            if (e.PageSettings.Landscape)
                PageWidth = e.PageSettings.PaperSize.Height;
            else
                PageWidth = e.PageSettings.PaperSize.Width;

            e.Graphics.DrawString(TrHD.Transaction_Total.ToString("n"), TotalsFont, Brushes.Black, DtMTotX, DtMTo1Y, strRight);

            e.Graphics.DrawString(TrHD.Transaction_Discount.ToString("n"), TotalsFont, Brushes.Black, DtMTotX, DtMDisY, strRight);

            if (DtMNetY > 0)
                e.Graphics.DrawString((TrHD.Transaction_Total - TrHD.Transaction_Discount).ToString("n"), TotalsFont, Brushes.Black, DtMTotX, DtMNetY, strRight);

            e.Graphics.DrawString(TrHD.VATLIN.ToString("n"), TotalsFont, Brushes.Black, DtMTotX, DtMVatY, strRight);

            e.Graphics.DrawString(TrHD.Transaction_Amount.ToString("n"), TotalsFont, Brushes.Black, DtMTotX, DtMTot2Y, strRight);

            if (DtMTWrd_X > 0)
            {
                // The amount goes through the "n" format and back, which rounds it to two decimals
                // before it is turned into words: 1234.567 becomes "1,234.57" and then 1234.57.
                ToWord wrd = new ToWord(decimal.Parse(TrHD.Transaction_Amount.ToString("n").ToString()), cTools.getCurrency());
                e.Graphics.DrawString(wrd.ConvertToArabic(), TotalsFont, Brushes.Black, DtMTWrd_X, DtMTWrd_Y, strRight);

            }



            // The QR code is drawn only for VAT operation types, with DtMQR_X above 0 and the VAT
            // option enabled.
            if (InvoiceTools.ISVATTRANSACTION(TrHD.Operation_ID) && DtMQR_X > 0)
                if (VAT.VATOBJ.ISVAT)
                {
                    if (!AppSetting.ZATCA)
                    {
                        // Builds the QR from the numeric transaction date, formatted in 4-2-2
                        // digit groups and joined to the time with "T" and "Z". The amount and VAT
                        // are each rounded to 2 places away from zero, so 172.505 becomes 172.51.
                        Bitmap QRimg = QRTool.CreateQR(TrHD.Transaction_Dates.ToString("####-##-##").Trim() + "T" + TrHD.Tim.Trim() + "Z", Math.Round(TrHD.Transaction_Amount, 2, MidpointRounding.AwayFromZero), Math.Round(TrHD.VATLIN, 2, MidpointRounding.AwayFromZero));

                        int QRimg_x = PageWidth / 2 - QRWidth / 2;
                        e.Graphics.DrawImage(QRimg, DtMQR_X, DtMQR_Y, QRWidth, QRHigth);
                    }
                    else
                    {
                        // With ZATCA on, the prepared QR field is passed instead of building the
                        // content here.
                        Bitmap QRimg = QRTool.CreateQR(QR);
                        int QRimg_x = PageWidth / 2 - QRWidth / 2;
                        e.Graphics.DrawImage(QRimg, DtMQR_X, DtMQR_Y, QRWidth, QRHigth);
                    }


                }

            return _Y;
        }
      
     







        /// <summary>
        /// Draws the header fields, each right-aligned at its configured position. A title is
        /// chosen only for operation IDs 2, 3, 4, 7 and 20, so every other ID gets an empty title.
        /// </summary>
        protected void Print_Invoice_Header(PrintPageEventArgs e)
        {




            /////////// invoice header


            string InvoiceTitleAndtype = "";

            if (TrHD.Operation_ID == 2 || TrHD.Operation_ID == 3 || TrHD.Operation_ID == 4 || TrHD.Operation_ID == 7 || TrHD.Operation_ID == 20)
            {

                if (AppSetting.ManuleVATTITLE != null)
                {
                    // When ManuleVATTITLE is set, its value under the key true picks the first
                    // title text when true and the second when false. Without it, the second text
                    // is used.
                    bool SmallVatInvoice = AppSetting.ManuleVATTITLE[true];

                    if (SmallVatInvoice)
                        InvoiceTitleAndtype = "فاتورة ضريبية مبسطة";
                    else
                        InvoiceTitleAndtype = "فاتورة ضريبية";
                }
                else
                    InvoiceTitleAndtype = "فاتورة ضريبية";
            }

            string InvoiceRef = "";

            if (TrHD.ourref != null && TrHD.ourref.Trim() != "")
                InvoiceRef = TrHD.ourref;
            else if (TrHD.yorref != null && TrHD.yorref.Trim() != "")
                InvoiceRef = TrHD.yorref;

            if (InvoiceRef.Trim() != "")
            {
            }


            // Operation 2 appends one note to the title, and operations 4 and 20 append another.
            if (TrHD.Operation_ID == 2)
            {
                InvoiceTitleAndtype += "  إشعار ضريبي مدين  ";

            }
            else if (TrHD.Operation_ID == 4||TrHD.Operation_ID == 20)
            {
                InvoiceTitleAndtype += " إشعار ضريبي دائن ";
            }

            e.Graphics.DrawString(InvoiceTitleAndtype, InvHDft, Brushes.Black, DtMHIT_X, DtMHIT_Y, strRight);


            e.Graphics.DrawString(TrHD.Transaction_Dates.ToString("####-##-##"), InvHDft, Brushes.Black, DtMHID_X, DtMHID_Y, strRight);

            // Drawn as Book_ID/Transaction_No: book 3 and number 145 give 3/145.
            e.Graphics.DrawString(TrHD.Book_ID.ToString() + "/" + TrHD.Transaction_No.ToString(), InvHDft, Brushes.Black, DtMHIN_X, DtMHIN_Y, strRight);


            e.Graphics.DrawString(TrHD.Cr_Account_NO.ToString() + ":" + TrHD.Cr_Account_Name, InvHDft, Brushes.Black, DtMHIA_X, DtMHIA_Y, strRight);

            // customer info
            if (Customer != null && Customer.Customer_ID > 0)
            {

                // With a saved customer (ID above 0), its name and address are drawn. Otherwise
                // the credit account name and number fill the same two positions.
                e.Graphics.DrawString(Customer.Customer_Name, InvHDft, Brushes.Black, DtMHICN_X, DtMHICN_Y, strRight);
                e.Graphics.DrawString(Customer.Customer_Address, InvHDft, Brushes.Black, DtMHICA_X, DtMHICA_Y, strRight);
            }
            else
            {
                e.Graphics.DrawString(TrHD.Cr_Account_Name, InvHDft, Brushes.Black, DtMHICN_X, DtMHICN_Y, strRight);
                e.Graphics.DrawString(TrHD.Cr_Account_NO.ToString(), InvHDft, Brushes.Black, DtMHICA_X, DtMHICA_Y, strRight);
            }

            e.Graphics.DrawString(TrHD.Transaction_Title, InvHDft, Brushes.Black, DtMHINt_X, DtMHINt_Y, strRight);
        }



    }



}
