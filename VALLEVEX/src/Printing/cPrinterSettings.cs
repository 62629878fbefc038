/*
 * Picks and builds the print template object for a document type and decides which printer and how
 * many copies it uses. SettObj must be assigned first. Fill_Printer_Settngs switches on its
 * PrDcTyID and calls one getter. That getter asks the data layer for configured rows, reads Class,
 * PrinterName and sometimes copies, and loads the named class through LoadDll. With no rows it
 * falls back to a built-in template and the Windows default printer. The getters write their
 * results back into SettObj, which Fill_Printer_Settngs then copies onto the template by
 * reflection.
 */
using System;
using System.Data;
using System.Drawing.Printing;

namespace VALLEVEX.Printing
{

    public class cPrinterSettings
    {

        /// <summary>
        /// Data layer queried with SettObj; every getter reads the table it returns.
        /// </summary>
        DAL.cPrinterSettings prtDAL = new DAL.cPrinterSettings();

        /// <summary>
        /// Both the input of the lookup (PrDcTyID, MOVMNT, BOOKNO) and its output (Class,
        /// PrinterName, copies).
        /// </summary>
        public Entity.Printing.cPrinterSettings SettObj { get; set; }
      
        DataTable _dtResult;
        public DataTable dtResult
        {
            get { return _dtResult; }
            set { _dtResult = value; }
        }

        PrintDocument _pd;
        public PrintDocument pd
        {
            get { return _pd; }
            set { _pd = value; }
        }


        /// <summary>
        /// Returns null when PrDcTyID matches none of the nine cases or the getter finds no
        /// template. Property lookup by name is case-sensitive, so both "copies" and "Copies" are
        /// tried; whichever exists on the template receives SettObj.copies, and a name the template
        /// lacks is skipped by the null-conditional call.
        /// </summary>
        public object Fill_Printer_Settngs()
        {
            object _PrintInvoice = null;
            //////////////////////////

            switch (SettObj.PrDcTyID)
            {
                case 1: //////////// Case Print Invoice
                    _PrintInvoice = getInvoicePriner();
                    break;
                case 2: //////////// Case Print Labels
                    _PrintInvoice = getLablePrinter();
                    break;
                case 3: //////////// Case Print Report
                    _PrintInvoice = getReportPrinter();
                    break;
                case 4: ///////////// Case Print Notice 
                    _PrintInvoice = getNoticePrinter();
                    break;
                case 5: ///////////// Case Print Voucher
                    _PrintInvoice = getVoucherReport();
                    break;
                case 6: ///////////// Case Print Reservation
                    _PrintInvoice = getReservation();
                    break;
                case 7: ///////////// Case Print Item Description
                    _PrintInvoice = getItemDescPrinter();
                    break;
                case 8: ///////////// Case Print Box Report
                    _PrintInvoice = getBoxReportPrinter();
                    break;
                case 9: ///////////// Case Print Tax Voucher
                    _PrintInvoice = getTaxVoucher();
                    break;
            }
            // The template prints to the printer and copies chosen here.
            if (_PrintInvoice != null)
                foreach (string p in new[] { "PrinterName", "copies", "Copies" })
                    _PrintInvoice.GetType().GetProperty(p)?.SetValue(_PrintInvoice, p == "PrinterName" ? SettObj.PrinterName : SettObj.copies);
            return _PrintInvoice;
        }

        #region Invoice Printing
        /// <summary>
        /// Takes the most specific configured row: one matching both BOOKNO and MOVMNT, else the
        /// first matching MOVMNT, else the first row of the table. Only the exact BOOKNO and MOVMNT
        /// match reads copies from the row.
        /// </summary>
        private object getInvoicePriner()
        { 
        object _PrintInvoice=null;
            DataTable PrinterClass = prtDAL.getPrinterClass(SettObj);
            if (PrinterClass.Rows.Count > 0)
            {
                object copies = null;
                DataRow[] LineResult = PrinterClass.Select("MOVMNT = " + SettObj.MOVMNT.ToString());
                if (LineResult.Length > 0)
                {
                    // The filter is built from the numbers as text, e.g. BOOKNO 2 and MOVMNT 7
                    // give "BOOKNO = 2 and MOVMNT = 7".
                    DataRow[] SpecRes = PrinterClass.Select(string.Format("BOOKNO = {0} and MOVMNT = {1}", SettObj.BOOKNO, SettObj.MOVMNT));
                    if (SpecRes.Length > 0)
                    {
                        SettObj.Class = SpecRes[0]["Class"].ToString().Trim();
                        SettObj.PrinterName = SpecRes[0]["PrinterName"].ToString().Trim();
                        copies = SpecRes[0]["copies"];
                        // A DBNull copies value leaves SettObj.copies unchanged; a non-numeric
                        // value makes Int16.Parse throw.
                        if (copies != null && copies != DBNull.Value) SettObj.copies = Int16.Parse(copies.ToString());

                    }
                    else
                    {
                        SettObj.Class = LineResult[0]["Class"].ToString().Trim();
                        SettObj.PrinterName = LineResult[0]["PrinterName"].ToString().Trim();
                        copies =0;
                    }
                }
                else
                {
                    SettObj.Class = PrinterClass.Rows[0]["Class"].ToString().Trim();
                     SettObj.PrinterName = PrinterClass.Rows[0]["PrinterName"].ToString().Trim();
                    copies = 0;
                }
            }
            else
            {
                // With no configured rows: the A4 VAT invoice class on the default printer, with
                // copies 0.
                SettObj.Class = "VALLEVEX.Printing.Invoice.cA4VAT";
                SettObj.PrinterName = GetDefaultPrinter();
                SettObj.copies = 0;
            }
            // The loaded object must be an Invoice.cPrintInvoice or the cast throws
            // InvalidCastException.
            _PrintInvoice = (Invoice.cPrintInvoice)LoadDll.Load("VALLEVEX", SettObj.Class);
            return _PrintInvoice;
        }

        /// <summary>
        /// Uses only the first configured row, with no MOVMNT or BOOKNO matching.
        /// </summary>
        private object getReservation()
        {
            object _PrintInvoice = null;
            DataTable PrinterClass = prtDAL.getPrinterClass(SettObj);
            if (PrinterClass.Rows.Count > 0)
            {
                SettObj.Class = PrinterClass.Rows[0]["Class"].ToString().Trim();
                SettObj.PrinterName = PrinterClass.Rows[0]["PrinterName"].ToString().Trim();
                try
                {
                    // Unboxing to short succeeds only when the column holds an Int16; DBNull or
                    // any other numeric type throws, and the empty catch leaves SettObj.copies as
                    // it was.
                    SettObj.copies=(short)PrinterClass.Rows[0]["copies"];
                
                }
                catch
                { }
            }
            else
            {
                SettObj.Class = "VALLEVEX.Printing.Reservations.cA4";
                SettObj.PrinterName = GetDefaultPrinter();
                SettObj.copies = 0;
            }
            _PrintInvoice = (Reservations.cPrintInvoice)LoadDll.Load("VALLEVEX", SettObj.Class);
            return _PrintInvoice;
        }

        /// <summary>
        /// Reads no copies value and does not trim the printer name.
        /// </summary>
        private object getLablePrinter()
        {
            object _PrintLabel = null;
            // getting lable netsize
            DataTable resTable = prtDAL.getPrinterClass(SettObj);
            if (resTable.Rows.Count > 0)
            {
                // loding printer Document
                string printerClass = resTable.Rows[0]["Class"].ToString().Trim();
                _PrintLabel = (Lables.cPrintLable)LoadDll.Load("VALLEVEX", printerClass);
                // Setting printer name
                SettObj.PrinterName = resTable.Rows[0]["PrinterName"].ToString();
            }
            else
            {
                // The default label template is created directly, not through LoadDll.
                _PrintLabel = new Lables.c25X12();
                SettObj.PrinterName = GetDefaultPrinter();
            }
            return _PrintLabel;
        }


        private object getNoticePrinter()
        {
            object _PrintNotice = null;
            DataTable resTable = prtDAL.getPrinterClass(SettObj);
            if (resTable.Rows.Count > 0)
            {
                // loding printer Document
                string printerClass = resTable.Rows[0]["Class"].ToString().Trim();
                _PrintNotice = (Notice.cNoticePrinting)LoadDll.Load("VALLEVEX", printerClass);
                // Setting printer name                    
                SettObj.PrinterName = resTable.Rows[0]["PrinterName"].ToString();
                // Set Default copies Number
                object copies = resTable.Rows[0]["copies"];
                if (copies != null && copies != DBNull.Value) SettObj.copies = Int16.Parse(copies.ToString());
            }
            else
            {
                // With no configured rows a default exists only for MOVMNT 5 or 6; any other
                // movement returns null, and Fill_Printer_Settngs then applies no settings.
                if (SettObj.MOVMNT == 5 || SettObj.MOVMNT == 6)
                {
                    _PrintNotice = new Notice.HA4RePyNotice();
                    SettObj.PrinterName = GetDefaultPrinter();
                    // Set Default copies Number
                    object copies = 0;

                }



            }
            return _PrintNotice;
        }

        /// <summary>
        /// The configured class must be a Vouchers.VoucherStruct; the A4 fallback applies only to
        /// MOVMNT 11, 12 or 9, and any other movement returns null.
        /// </summary>
        private object getVoucherReport()
        {
            object _PrintVoucher = null;
            DataTable resTable = prtDAL.getPrinterClass(SettObj);
            if (resTable.Rows.Count > 0)
            {
                string printerClass = resTable.Rows[0]["Class"].ToString().Trim();
                _PrintVoucher = (Vouchers.VoucherStruct)LoadDll.Load("VALLEVEX", printerClass);
                SettObj.PrinterName = resTable.Rows[0]["PrinterName"].ToString();

                object copies = resTable.Rows[0]["copies"];
                if (copies != null && copies != DBNull.Value) SettObj.copies = Int16.Parse(copies.ToString());
            }
            else
            {
                if (SettObj.MOVMNT == 11 || SettObj.MOVMNT == 12 || SettObj.MOVMNT == 9)
                {
                    _PrintVoucher = new Vouchers.A4Voucher();
                    SettObj.PrinterName = GetDefaultPrinter();

                    object copies = 0;

                }
            }
            return _PrintVoucher;
        }

        /// <summary>
        /// Follows getVoucherReport, but the loaded class must be a Notice.cNoticePrinting and the
        /// fallback covers MOVMNT 25 or 30.
        /// </summary>
        private object getTaxVoucher()
        {
            object _PrintVoucher = null;
            DataTable resTable = prtDAL.getPrinterClass(SettObj);
            if (resTable.Rows.Count > 0)
            {
                string printerClass = resTable.Rows[0]["Class"].ToString().Trim();
                _PrintVoucher = (Notice.cNoticePrinting)LoadDll.Load("VALLEVEX", printerClass);
                SettObj.PrinterName = resTable.Rows[0]["PrinterName"].ToString();

                object copies = resTable.Rows[0]["copies"];
                if (copies != null && copies != DBNull.Value) SettObj.copies = Int16.Parse(copies.ToString());
            }
            else
            {
                if (SettObj.MOVMNT == 25 || SettObj.MOVMNT == 30)
                {
                    _PrintVoucher = new Notice.cVATExpsNote();
                    SettObj.PrinterName = GetDefaultPrinter();

                    object copies = 0;
                }
            }
            return _PrintVoucher;
        }




        /// <summary>
        /// The configured class must be a Reports.cReportPrinting; with no rows the thermal summary
        /// report is used. Copies are not read.
        /// </summary>
        private object getReportPrinter()
        {
            object _PrintReport = null;
            DataTable resTable = prtDAL.getPrinterClass(SettObj);
            if (resTable.Rows.Count > 0)
            {
                string printerClass = resTable.Rows[0]["Class"].ToString().Trim();
                _PrintReport = (Reports.cReportPrinting)LoadDll.Load("VALLEVEX", printerClass);
                SettObj.PrinterName = resTable.Rows[0]["PrinterName"].ToString();
            }
            else
            {
                // Default Case 
                _PrintReport = new Reports.cThermalSummary();
                SettObj.PrinterName = GetDefaultPrinter();
            }
            return _PrintReport;
        }


        /// <summary>
        /// Same as getReportPrinter, with the thermal box report template as the fallback.
        /// </summary>
        private object getBoxReportPrinter()
        {
            object _PrintReport = null;
            DataTable resTable = prtDAL.getPrinterClass(SettObj);
            if (resTable.Rows.Count > 0)
            {
                string printerClass = resTable.Rows[0]["Class"].ToString().Trim();
                _PrintReport = (Reports.cReportPrinting)LoadDll.Load("VALLEVEX", printerClass);
                SettObj.PrinterName = resTable.Rows[0]["PrinterName"].ToString();
            }
            else
            {
                // Default Case 
                _PrintReport = new Reports.cBoxReportThermalPeper();
                SettObj.PrinterName = GetDefaultPrinter();
            }
            return _PrintReport;
        }


        /// <summary>
        /// The configured class must be an ItemNotes.cPrintNotes; ItemNotes.Custom is the fallback.
        /// </summary>
        private object getItemDescPrinter()
        {
            object _PrintReport = null;
            DataTable resTable = prtDAL.getPrinterClass(SettObj);
            if (resTable.Rows.Count > 0)
            {
                string printerClass = resTable.Rows[0]["Class"].ToString().Trim();
                _PrintReport = (ItemNotes.cPrintNotes)LoadDll.Load("VALLEVEX", printerClass);
                SettObj.PrinterName = resTable.Rows[0]["PrinterName"].ToString();
            }
            else
            {
                // Default Case 
                  _PrintReport = new ItemNotes.Custom();
                SettObj.PrinterName = GetDefaultPrinter();
            }
            return _PrintReport;
        }

        /// <summary>
        /// Tries each installed printer name on one PrinterSettings object and returns the first
        /// that reports being the default; returns an empty string when none does.
        /// </summary>
        string GetDefaultPrinter()
        {
            PrinterSettings settings = new PrinterSettings();
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                settings.PrinterName = printer;
                if (settings.IsDefaultPrinter)
                    return printer;
            }
            return string.Empty;
        }
        #endregion
    }
}
