/*
 * Base for printed reports. It hooks BeginPrint and PrintPage on the inherited PrintDocument pd
 * and lays out each page from top to bottom while tracking the current Y. BeginPrint resets the
 * page number, fixes the page width and height (swapped in landscape) and counts the grid rows.
 * PrintPage draws the header, the titles and either the table or the cashier summary. Once the row
 * cursor CINX reaches RealDataGridRowCount, it adds the closing summary lines, the movement
 * details and the footer, then resets CINX. Print sends pd to a PDF tool, straight to the printer,
 * or through a preview whose print button opens a printer dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using DAL.Reports;
using System.Windows.Forms;
using System.Drawing.Printing;
using VALLEVEX.Printing.TablePrinting;
using VALLEVEX.Printing.Pdf;
using Entity;
using DaySummaryTrans = DAL.Reports.TransactionsReport.DaySummaryTrans;

namespace VALLEVEX.Printing
{
    public abstract class rptStruct : PrintTable
    {


        public string ReportTitle { get; set; }
        public string ReportPeriod { get; set; }
        public string PrinterName { get; set; }
        public List<SummaryLine> SummaryLines { get; set; }
        public bool IsThermal { get; set; }
        public bool ConditionLine { get; set; }
        public string PdfFolder { get; set; }
        public string PdfName { get; set; }
        public string PdfFile { get; set; }
        /// <summary>
        /// Its header method's result becomes the Y below which the rest of each page is drawn.
        /// </summary>
        private cPageDesgin PageDesign = new cPageDesgin();
        /// <summary>
        /// When true, the summary lines get a shaded, framed box sized to fit them.
        /// </summary>
        public bool SummaryBox { get; set; } = false;
        public string PrintingTime = "";
        public string PrintingUser = "";
        public string MCNO = "";
        public string ShiftNO = "";
        public bool isPdf { get; set; } = false;
        public bool isTableReport { get; set; } = true;
        private float tmpW = 0;
        /// <summary>
        /// Printed at the foot of each page and advanced once per page; BeginPrint resets it to 1.
        /// </summary>
        private int Page_NO = 1;
        private PrintDialog ptrDg = new PrintDialog();
        private PrintPreviewDialog ptrPrDg = new PrintPreviewDialog();

        /// <summary>
        /// Operation names, loaded the first time Print_Detils needs them and kept for later calls.
        /// </summary>
        private List<operations> Operations = null;


        public rptStruct()
          
        {
            // The handlers are attached once here, so every print run of pd, including one started
            // from the preview, goes through BeginPrint and PrintPage.
            pd.BeginPrint += new PrintEventHandler(Pd_BeginPrint);
            pd.PrintPage += new PrintPageEventHandler(Pd_PrintPage);
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            strRightAr.FormatFlags = StringFormatFlags.DirectionRightToLeft;
        }
        /// <summary>
        /// Rows listed in the detail columns on the last page; when it is null or empty, that
        /// section is skipped.
        /// </summary>
        public List<DaySummaryTrans> DetList { get; set; } 
        protected void Pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (CINX >= RealDataGridRowCount)
                e.HasMorePages = false;


            int Y = 0;

            // Thermal reports call the header with a different layout argument; in both cases Y
            // then starts below the header.
            if (!IsThermal)
                Y = PageDesign.Print_Supplier_Header(7, e);
            else
                Y = PageDesign.Print_Supplier_Header(1, e);


            Y += 20;

            // Each optional line is centred on PgW / 2 and moves Y down by its measured height
            // plus 5; a null line takes no space.
            if (ReportTitle != null)
            {
                e.Graphics.DrawString(ReportTitle, RepTitle1Font, Brushes.Black, PgW / 2, Y, strCenter);
                Y += (int)getLineSize(e.Graphics, RepTitle1Font, ReportTitle).Height + 5;
            }


            if (ReportPeriod != null)
            {
                e.Graphics.DrawString(ReportPeriod, RepTitle2Font, Brushes.Black, PgW / 2, Y, strCenter);
                Y += (int)getLineSize(e.Graphics, RepTitle2Font, ReportPeriod).Height + 5;
            }

                // Machine and shift numbers are right-aligned at the right margin and printed only
                // when set.
                if (!string.IsNullOrEmpty(MCNO))
                {
                    string str = "رقم  الجهاز : " + MCNO;
                    e.Graphics.DrawString(str, RepTitle2Font, Brushes.Black, PgW - RightMargin, Y, strRight);
                    Y += (int)getLineSize(e.Graphics, RepTitle2Font, str).Height + 5;
                }

                if (!string.IsNullOrEmpty(ShiftNO))
                {
                    string str = "رقم  الوردية : " + ShiftNO;
                    e.Graphics.DrawString(str, RepTitle2Font, Brushes.Black, PgW - RightMargin, Y, strRight);
                    Y += (int)getLineSize(e.Graphics, RepTitle2Font, str).Height + 5;
                }


                float pM = 0;
                if (!LANDSCAPE)
                    pM = (PgW - (RightMargin + LeftMargin)) / tmpW;
                else
                    pM = (e.PageSettings.PaperSize.Height - (RightMargin + LeftMargin)) / tmpW;
                // Both branches return the Y below what they drew. The table path draws the grid's
                // header and rows, and the other path lists POSSummary rows.
                if (isTableReport)
                {

                    Y = Print_Header(e, Y);
                    Y = Print_Body(e, Y);
                }
                else
                {
                    Y = Print_Casher_Report(e, Y);
                }
                
                
                Y += 15;

                // Only the page on which the row cursor reaches the row count gets the closing
                // sections; every earlier page asks for another page.
                if (CINX >= RealDataGridRowCount)
                {


                    int SY = Y - 5;
                    int rw = 0;
                        if (SummaryLines != null)
                        {
                        
                            if (SummaryBox)
                            {
                                
                                foreach (SummaryLine sle in SummaryLines)
                                {
                                    SizeF sz = getLineSize(e.Graphics, sle.fnt, sle.Line);
                                    rw += (int)sz.Height+5;
                                }
                                e.Graphics.FillRectangle(Brushes.LightGray, new Rectangle(LeftMargin, SY, PgW - LeftMargin - RightMargin, rw));
                                e.Graphics.DrawRectangle(Pens.Black, new Rectangle(LeftMargin, SY, PgW - LeftMargin - RightMargin, rw));
                            }
                            foreach(SummaryLine sle in SummaryLines)
                            {
                                SizeF sz = getLineSize(e.Graphics, sle.fnt, sle.Line);
                                // A zero X right-aligns the line at RightMargin plus its width, so
                                // its left edge sits on the left margin; any other X is used as
                                // the line's right edge.
                                if(sle.Location.X==0)
                                e.Graphics.DrawString(sle.Line, sle.fnt, Brushes.Black, RightMargin + sz.Width, Y, strRight);
                                else
                                e.Graphics.DrawString(sle.Line, sle.fnt, Brushes.Black, sle.Location.X, Y, strRight);
                                Y += (int)sz.Height + 5;
                            }
                        }
                        if (DetList != null && DetList.Count>0)
                        {
                            // Movement codes split the rows into four groups. The first two groups
                            // stack down the right column and the other two down the left column,
                            // both starting from the same Y.
                            List<DaySummaryTrans> Pays = DetList.FindAll(x => x.MOVMNT == 1 || x.MOVMNT==26);
                            List<DaySummaryTrans> Recepts = DetList.FindAll(x => x.MOVMNT == 2 || x.MOVMNT ==27);
                            List<DaySummaryTrans> S_Bones = DetList.FindAll(x => x.MOVMNT == 5);
                            List<DaySummaryTrans> P_look = DetList.FindAll(x => x.MOVMNT == 6);

                            int tmpY = Y;
                            if (Pays != null && Pays.Count > 0)
                                tmpY += Print_Detils(e, Pays, tmpY);

                            if (Recepts != null && Recepts.Count > 0)
                                tmpY += Print_Detils(e, Recepts, tmpY);

                            // Going back to Y makes the left column start level with the right
                            // one. After this block Y follows the end of the longer column.
                            int rightY = tmpY;
                            tmpY = Y;

                            if (S_Bones != null && S_Bones.Count > 0)
                                tmpY += Print_Detils(e, S_Bones, tmpY);
                            if (P_look != null && P_look.Count > 0)
                                tmpY += Print_Detils(e, P_look, tmpY);
                            Y = Math.Max(tmpY, rightY);
                        }
                        Y += 15;

                        StringFormat strfrm = new StringFormat();
                        strfrm.FormatFlags = StringFormatFlags.DirectionRightToLeft;



                        Y += 30;
                        if (ConditionLine)
                    {
                        // Places the line halfway between Y and the page bottom: with PgH 1170 and
                        // Y 500, s_Y = 1170 - 670 / 2 = 835.
                        int s_Y = PgH - ((PgH - Y) / 2);

                        e.Graphics.DrawString("نأمل مراجعة كشف الحساب وموافاتنا بأي إعتراض خلال خمسة عشرة يوما من تاريخه  * ", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, PgW - RightMargin - 10, s_Y, strRight);
                    }

                        // Only thermal reports print the user and the current time, and only when
                        // PrintingUser is set.
                        if (IsThermal)
                        {
                            if (!string.IsNullOrEmpty(PrintingUser))
                            {
                                Y += 20;
                                StringFormat strH = new StringFormat();
                                strH.FormatFlags = System.Drawing.StringFormatFlags.DirectionRightToLeft;
                                strH.Alignment = StringAlignment.Center;
                                strH.LineAlignment = StringAlignment.Near;
                                e.Graphics.DrawString("تمت الطباعة بواسطة " + PrintingUser + " في : " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+" ",
                                    new Font("Traditional Arabic", 8, FontStyle.Bold), Brushes.Black, PgW / 2, Y, strH);
                            }
                        }

                        // Resetting CINX lets a second run of the same document, such as printing
                        // after a preview, start again from the first row.
                        e.HasMorePages = false;
                        CINX = 0 ;
                    

                }
                else
                    e.HasMorePages = true;


                // Drawn on every page 20 pixels above the bottom; the post-increment prints the
                // current number and then advances it.
                int x = PgW - RightMargin - 10;
                e.Graphics.DrawString(string.Format("صفحة : {0}", Page_NO++), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, x, PgH - 20, strRightAr);





        }

        protected void Pd_BeginPrint(object sender, PrintEventArgs e)
        {
            // Page numbers restart on every run, for example when preview rendering is followed by
            // printing.
            Page_NO = 1;
            // PaperSize stays in portrait terms when Landscape is set, so width and height are
            // swapped into PgW and PgH.
            if (LANDSCAPE)
            {
                pd.DefaultPageSettings.Landscape = true;

                PgW = pd.DefaultPageSettings.PaperSize.Height;
                PgH = pd.DefaultPageSettings.PaperSize.Width;
            }
            else
            {
                PgW = pd.DefaultPageSettings.PaperSize.Width;
                PgH = pd.DefaultPageSettings.PaperSize.Height;
            }

            // dgW sums the widths of visible grid columns only; CanvW is the printable width
            // between the margins.
            dgW = System.Linq.Enumerable.Sum(System.Linq.Enumerable.Cast<DataGridViewColumn>(dg.Columns), c => c.Visible ? c.Width : 0);
            CanvW = PgW - RightMargin - LeftMargin;

            // Fixed once per run; PrintPage compares CINX with this count to find the last page.
            RealDataGridRowCount = getDataGridRowsCount(dg);
        }

        public void Print()
        {
            if (isPdf)
            {
                // PDF output hands pd to PdfTool, then builds PdfFile from the folder and the
                // document name the tool reports.
                PdfTool p = new PdfTool();
                p.PdfPath = PdfFolder;
                p.Print(pd);
                PdfName = p.DocName;
                PdfFile = PdfFolder + "\\" + PdfName + ".pdf";

            }
            else
            {
                // Thermal reports, and every report when AppSetting.prtdlg is false, print without
                // a preview.
                if (!AppSetting.prtdlg || IsThermal)
                    pd.Print();
                else
                {
                    // The preview's toolbar is taken to be Controls[1]. Its first item is swapped
                    // for a button that opens the printer dialog instead of printing at once.
                    ptrPrDg.Document = pd;

                    ToolStripButton toolStripButton2 = new ToolStripButton();
                    toolStripButton2.Image = global::VALLEVEX.Properties.Resources.Print16;
                    toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    toolStripButton2.Click += new EventHandler(printPreview_PrintClick);
                    ((ToolStrip)ptrPrDg.Controls[1]).Items.RemoveAt(0);
                    ((ToolStrip)ptrPrDg.Controls[1]).Items.Insert(0, toolStripButton2);
                    ptrPrDg.ShowDialog();
                }
            }
        }
        void printPreview_PrintClick(object sender, EventArgs e)
        {

            try
            {
                ptrDg.Document = pd;
                // Prints only when the user confirms the dialog; any exception is shown in a
                // message box instead of being passed on.
                if (ptrDg.ShowDialog() == DialogResult.OK)
                {

                    pd.Print();

                }
            }
            catch (Exception x) { MessageBox.Show(x.Message, ToString()); }

        }
        /// <summary>
        /// Prints one movement group as a titled list and returns the height used. The title is the
        /// operation name of the first row's MOVMNT, and if no operation has that ID, Find returns
        /// null and reading the name throws. One untitled row under a 30-pixel title takes 30 + 5 +
        /// 15 + 15 + 25 + 35 = 125; an empty list returns 35.
        /// </summary>
        private int Print_Detils(PrintPageEventArgs e, List<DaySummaryTrans> list, int Y)
        {
            int startY = Y;
            if (list != null && list.Count() > 0)
            {
                int X = 0;
                int mx = 0;
                StringFormat strF = strRight;
                if (Operations == null || Operations.Count() == 0)
                    Operations = new DAL.operations().List(true);

                Font fnt = new Font("Traditional Arabic", 14, FontStyle.Bold | FontStyle.Underline);
                int lw = (int)e.Graphics.MeasureString(Operations.Find(x => x.Operation_ID == list[0].MOVMNT).Operation_Ar_Name, fnt).Width;
                int lh = (int)e.Graphics.MeasureString(Operations.Find(x => x.Operation_ID == list[0].MOVMNT).Operation_Ar_Name, fnt).Height;

                // Codes 1, 26, 2 and 27 go in the right column, right-aligned at the right margin;
                // 5 and 6 go in the left column, left-aligned 10 pixels inside the left margin.
                // The title is set in from the column edge by half its width.
                if (list[0].MOVMNT == 1 || list[0].MOVMNT==26)
                {
                    X = PgW - RightMargin;
                    mx = X - (lw / 2);
                    strF = strRight;
                }
                else if (list[0].MOVMNT == 2 || list[0].MOVMNT==27)
                {
                    X = PgW - RightMargin;
                    mx = X - (lw / 2);
                    strF = strRight;
                }
                else if (list[0].MOVMNT == 5 || list[0].MOVMNT == 6)
                {
                    X = LeftMargin + 10;
                    mx = X + (lw / 2);
                    StringFormat strF2 = new StringFormat();
                    strF2.Alignment = StringAlignment.Near;
                    strF = strF2;
                }


                e.Graphics.DrawString(Operations.Find(x => x.Operation_ID == list[0].MOVMNT).Operation_Ar_Name, fnt, Brushes.Black, mx, Y, strF);
                Y += lh + 5;
                foreach (DaySummaryTrans t in list)
                {


                    // The amount shown is Amount plus VAT, in number format with group separators.
                    string strInvNo = string.Format("الرقم : {0}     المبلغ :{1}", t.INVNO, (t.Amount + t.VAT).ToString("n"));
                    string strInvAcc = "الحساب : " + t.Account;
                    string strInvTit = t.Title?? "";

                    e.Graphics.DrawString(strInvNo, BodyFont, Brushes.Black, X, Y, strF);
                    Y += 15;
                    e.Graphics.DrawString(strInvAcc, BodyFont, Brushes.Black, X, Y, strF);
                    Y += 15;
                    if (!string.IsNullOrEmpty(strInvTit))
                    {
                        e.Graphics.DrawString(strInvTit, BodyFont, Brushes.Black, X, Y, strF);
                        Y += 15;
                    }
                    e.Graphics.DrawString("------------------------", BodyFont, Brushes.Black, X, Y, strF);
                    Y += 25;
                }
            }
            int H = Y + 35 - startY;
            return H;
        }

        /// <summary>
        /// Draws the cashier summary from dg.DataSource, which must be a List&lt;POSSummary&gt;,
        /// and advances CINX once per row, so every row lands on this page. Each row gets a title
        /// line with the operation name and net value. The cash, card and transfer amounts follow
        /// from right to left, each placed 30 pixels beyond the previous text, and a rule across
        /// the paper closes the row.
        /// </summary>
        protected int Print_Casher_Report(PrintPageEventArgs e, int _y)
        {
            using (Pen p = new Pen(System.Drawing.Color.Black, 1.5F))
            {
                // The double rule is 5 pixels apart and spans the full paper width, margins
                // included.
                e.Graphics.DrawLine(p, 0, _y, e.PageSettings.PaperSize.Width, _y);
                _y += 5;
                e.Graphics.DrawLine(p, 0, _y, e.PageSettings.PaperSize.Width, _y);
            }

                _y += 10;
            StringFormat strF = new StringFormat();
            strF.Alignment = StringAlignment.Far;
 
            List<Entity.DTO.Reports.POSSummary> list = (List<Entity.DTO.Reports.POSSummary>)dg.DataSource;
              



            foreach (var i in list)
            {
                int mx = e.PageSettings.PaperSize.Width - RightMargin-5;
                

                string strOpTitle = string.Format("{0} : {1}", i.Operation_Name, i.Net);
               
                string strCA = string.Format("نقد : {0} ", i.Cash_Amount);
                string strCD = string.Format("بطاقة : {0} ", i.Card_Amount);
                string strTR = string.Format("تحويل : {0} ", i.Transfare_Amount);
                    
                    e.Graphics.DrawString(strOpTitle, RepTitle1Font, Brushes.Black, mx, _y, strF);

                    _y += (int)e.Graphics.MeasureString(strOpTitle, RepTitle1Font).Height + 10;
                    e.Graphics.DrawString(strCA, BodyFont, Brushes.Black, mx, _y, strF);

                    mx -= (int)e.Graphics.MeasureString(strCA, BodyFont).Width + 30;
                    e.Graphics.DrawString(strCD, BodyFont, Brushes.Black, mx, _y, strF);

                    mx -= (int)e.Graphics.MeasureString(strCD, BodyFont).Width + 30;
                    e.Graphics.DrawString(strTR, BodyFont, Brushes.Black, mx, _y, strF);
                    _y += (int)e.Graphics.MeasureString(strCD, BodyFont).Height + 10;


                    using (Pen p = new Pen(Color.Black, 1.5F))
                    {
                        e.Graphics.DrawLine(p, 0, _y, e.PageSettings.PaperSize.Width, _y);
                    }

                 _y += 10;

                CINX++;
            }
            return _y;
        }
    }
}
