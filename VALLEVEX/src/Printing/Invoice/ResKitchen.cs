/*
 * Prints kitchen tickets, splitting a transaction's items across printers by item group. The
 * constructor loads the printer-to-group mappings once. Print_By_Groups then takes each distinct
 * printer name in turn, sets PrinterName, and calls CreateListByGroups. That method gathers the
 * items whose group is mapped to that printer and starts the print job. Ar draws the pages from
 * that list, using the shared counters cl (next item index) and cm (page number within the job),
 * which must be back at 0 and 1 when each job ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DAL;
using Entity;

namespace VALLEVEX.Printing.Invoice
{
    public class ResKitchen: c320Struct
    {
             


        private DAL.GroupsPrinter gpDAL = null;
        /// <summary>
        /// Printer-to-group mappings, read once in the constructor; later lookups use this cached
        /// list, so mapping changes made after construction are not seen.
        /// </summary>
        private List<Entity.GroupsPrinter> groupPrinterList = null;
        /// <summary>
        /// Items for the printer now being handled; rebuilt for each printer by CreateListByGroups
        /// and read page by page by Ar through cl.
        /// </summary>
        private List<Entity.item> itmByGroups = null;
        /// <summary>
        /// When true, Ar draws a shaded cancellation banner above the first-page header.
        /// </summary>
        public bool ISCANCEL { get; set; } = false;
        public ResKitchen():base()
        {
            Fill_Group_Printer();
        }
        
        private void Fill_Group_Printer()
        {
            gpDAL = new DAL.GroupsPrinter();
            groupPrinterList = gpDAL.lst();
        }
        /// <summary>
        /// Create List By Groups
        /// </summary>
        private void CreateListByGroups()
        {
            // PrinterName must already be set by the caller, because the mappings are filtered on
            // it here.
            var rs = groupPrinterList.FindAll(x => x.Printer_Name == PrinterName);
            itmByGroups = new List<Entity.item>();
            DAL.Item _mn = new DAL.Item();
            foreach (var item in rs)
            {
                List<Entity.item> ob = new List<Entity.item>();
                // For each mapping entry, every detail row is fetched again by Item_ID, and the
                // row's note and quantity are copied onto the fetched item.
                foreach (var trd in TrDt)
                {
                    var x = _mn.getByID(trd.Item_ID);
                    x.ItemNote = trd.Item_Note;
                    x.ITMQTY = trd.Item_qty;
                    ob.Add(x);
                }

                foreach (var item2 in ob)
                {
                    // Example: if the printer maps groups 1 and 2 and the details hold items of
                    // groups 1, 2 and 3, only the first two are kept for this printer.
                    if (item2.GroupID == item.Group_ID)
                        itmByGroups.Add(item2);
                }
            }
            // A printer with no matching items starts no job, so it gets no blank ticket.
            if (itmByGroups.Count > 0)
            {
                try
                {
                    pd.Print();
                }
                catch
                {
                    // If printing fails, the paging counters go back to their start values so the
                    // next printer begins on a fresh first page.
                    cl = 0;
                    cm = 1;
                }
            }
            
        }
        public void Print_By_Groups()
        {
            foreach (var item in getUniqGroupPrinter())
            {
                // PrinterName is shared state that CreateListByGroups reads, so it has to be
                // assigned before that call.
                PrinterName = item.Printer_Name;
                CreateListByGroups();
            }
        }
        /// <summary>
        /// Get Uniwq Printer Name
        /// </summary>
        private List<Entity.GroupsPrinter> getUniqGroupPrinter()
        {
            
            // Grouping by printer name and taking the first entry of each group leaves one entry
            // per printer, so each printer is printed once even when it serves several groups.
            var list = groupPrinterList.GroupBy(x => x.Printer_Name).Select(g => g.First()).ToList();
            return list;
        }
        /// <summary>
        /// Get Item Qty
        /// </summary>
        /// <param name="INVLN">INVLN</param>
        /// <returns></returns>
        public decimal getItemQty(int INVLN)
        {
            // Finds the detail row whose INVLN matches the given line number and returns its
            // quantity.
            var dt = TrDt.Find(x=>x.INVLN == INVLN);
            return dt.Item_qty;
        }
        public override void Ar(PrintPageEventArgs e)
        {
            strCenter.Alignment = StringAlignment.Center;
            strRight.Alignment = StringAlignment.Far;
            // HasMorePages is set here from items still unprinted; the end of the page sets it to
            // false once the last item is drawn.
            if (cl < itmByGroups.Count)
                e.HasMorePages = true;
            else

                e.HasMorePages = false;
            int tp = 5;
            // The header block is drawn only on the first page of each job (cm == 1).
            if (cm == 1)
            {
                if (ISCANCEL)
                {
                    // The banner is 45 units tall, and tp moves down by the same amount so the
                    // header starts below it.
                    e.Graphics.FillRectangle(Brushes.LightGray, new Rectangle(0, tp - 5, 330, 45));
                    e.Graphics.DrawRectangle(new Pen(Brushes.Black), new Rectangle(0, tp-5, 330, 45));
                    e.Graphics.DrawString("----- CANCEL إلـــغـــــاء ------", new Font("Traditional Arabic", 16, FontStyle.Bold), Brushes.Black, 160, tp , strCenter);
                    tp = tp + 45;
                }
                e.Graphics.DrawString(TrHD.Transaction_No.ToString() ?? "", new Font("Traditional Arabic", 14, FontStyle.Bold), Brushes.Black, 160, tp, strCenter);
                e.Graphics.DrawString(TrHD.OrderNo.ToString(), new Font("Arial", 12, FontStyle.Bold), Brushes.Black, 10, tp);
                tp += 20;
                // The number is formatted with a custom digit mask, so 12345678 prints as
                // 1234-56-78.
                e.Graphics.DrawString(TrHD.Transaction_Dates.ToString("####-##-##") ?? "", new Font("", 8, FontStyle.Bold), Brushes.Black, 10, tp);
                e.Graphics.DrawString((TrHD.Tim ?? ""), new Font("", 8, FontStyle.Bold), Brushes.Black, 280, tp,strRight);
                // PrintOrderService.print draws the order-service block and returns the y position
                // below it.
                tp = PrintOrderService.print(e,OrderService,OrderServiceDetails,tp);
                if (TrHD.Tr_Note != null && TrHD.Tr_Note.ToString() != "")
                {
                    e.Graphics.DrawString(TrHD.Tr_Note.Trim(), new Font("Traditional Arabic", 12, FontStyle.Bold), Brushes.Black, 280, tp, strRight);
                    tp += 15;
                }

                tp += 15;
            }

            // At most 8 items go on each page; cl carries the position over to the next page.
            for (var i = 0; i < 8; i++)
            {
                if (cl >= itmByGroups.Count) break;
                string _ArDesc = itmByGroups[cl].ItemDescription.Trim();
                string _EnDesc = itmByGroups[cl].ItemDescription_En.Trim();
                int _height = 0;
                if (_ArDesc != "")
                {
                    e.Graphics.DrawString(_ArDesc, KArFont, Brushes.Black, 280, tp, strRight);
                    _height = (int)e.Graphics.MeasureString(_ArDesc, KArFont).Height;
                    tp = tp + _height;

                }

                if (_EnDesc != "")
                {
                    e.Graphics.DrawString(_EnDesc, KEnFont, Brushes.Black, 10, tp);
                    _height = (int)e.Graphics.MeasureString(_EnDesc, KEnFont).Height;
                    tp = tp + _height;
                }

                if (itmByGroups[cl].ItemNote != null && itmByGroups[cl].ItemNote.ToString() !="")
                {
                    // A note can hold several entries separated by tabs; each non-blank entry gets
                    // its own indented line.
                    var ItemNoteList = itmByGroups[cl].ItemNote.Split('\t');
                    foreach (string n in ItemNoteList)
                    {
                        if (n.Trim().Length > 0)
                        {
                            e.Graphics.DrawString(n, KNoteFont, Brushes.Black, 45, tp + 15);
                            _height = (int)e.Graphics.MeasureString(n, KNoteFont).Height;
                            tp = tp + _height + 5;
                        }
                    }

                    tp = tp + 20;
                }

                string s1, s2;
                string s3;
                string spliet;
                float width1, width2, width3, splietWidth, allWidth;
                float tx;
                s1 = "الكمية";
                s2 = "Qty";
                s3 = itmByGroups[cl].ITMQTY.ToString();
                spliet = " : ";
                width1 = e.Graphics.MeasureString(s1, KQtyFont).Width;
                width2 = e.Graphics.MeasureString(s2, KQtyFont).Width;
                width3 = e.Graphics.MeasureString(s3, KQtyFont).Width;
                splietWidth = e.Graphics.MeasureString(spliet, KQtyFont).Width;
                allWidth = width1 + width3 + width2 + (splietWidth * 2);
                // The quantity line is centred on x = 150. Example: label widths 40 and 25, number
                // 10, separator 12 give a total of 99, so drawing starts at 100.5.
                tx = 150 - (allWidth / 2);
                e.Graphics.DrawString(s1, KQtyFont, Brushes.Black, tx, tp); tx = tx + width1;
                e.Graphics.DrawString(" : ", KQtyFont, Brushes.Black, tx, tp); tx = tx + splietWidth;
                e.Graphics.DrawString(s3, KQtyFont, Brushes.Black, tx, tp); tx = tx + width3;
                e.Graphics.DrawString(" : ", KQtyFont, Brushes.Black, tx, tp); tx = tx + splietWidth;
                e.Graphics.DrawString(s2, KQtyFont, Brushes.Black, tx, tp);
                _height = (int)e.Graphics.MeasureString(s1, KQtyFont).Height;
                tp += _height + 10;
                e.Graphics.DrawLine(new Pen(Brushes.Black, 1), new Point(0, tp), new Point(310, tp));
                tp = tp + 10;
                cl++;
            }

            // After the first page cm is above 1, so later pages skip the header.
            cm++;
            if (cl >= itmByGroups.Count)
            {
                // The last page ends with a barcode of the transaction number prefixed by four
                // zeros, then resets cl and cm for the next printer.
                e.Graphics.DrawImage(DrawBarcode("0000" + TrHD.Transaction_No.ToString().Trim()), 75, tp + 5, 150, 35);
                cl = 0;
                cm = 1;
                e.HasMorePages = false;
            }


        }
    }
}
