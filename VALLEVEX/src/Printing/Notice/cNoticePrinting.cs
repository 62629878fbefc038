/*
 * Holds the print document, the shared text formats, the layout helpers and every data field a
 * notice may show. A subclass wires pd's BeginPrint and PrintPage handlers in its constructor and
 * reads these properties while the page is drawn, so they must be set before Print is called.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace VALLEVEX.Printing.Notice
{
    /// <summary>
    /// Base of the receipt, payment and journal notices. The caller fills the data and calls Print;
    /// each subclass attaches its page handlers to pd.
    /// </summary>
    public abstract class cNoticePrinting
    {
        protected PrintDocument pd = new PrintDocument();
        /// <summary>
        /// Both formats start with default alignment. The subclass constructor sets centre and far
        /// alignment before any page is drawn.
        /// </summary>
        protected StringFormat strCenter = new StringFormat(), strRight = new StringFormat();
        protected cPageDesgin stObj = new cPageDesgin();
        protected VALLEVEX.Tools.cTools TooObj = new VALLEVEX.Tools.cTools();
        /// <summary>
        /// PgW stays zero until a subclass sets it, which the A4 notice does in its BeginPrint
        /// handler.
        /// </summary>
        protected int PgW, LeftMargin = 10, RightMargin = 10, topMargin = 10;
        protected Font NoteBodyFont = new Font("Traditional Arabic", 12, FontStyle.Bold);
        public short copies { get; set; }
        public string PrinterName { get; set; }
        public int MOVMNT { get; set; }
        public int BOOKNO { get; set; }
        public int INVNO { get; set; }
        public int DATE { get; set; }
        public string TTitle { get; set; }
        public string PaymentMethod { get; set; } = "";
        public decimal Amount { get; set; }
        /// <summary>
        /// May be null; the notice then falls back to the debit account name.
        /// </summary>
        public Entity.Customer Customer { get; set; }
        public string DbAccName { get; set; }
        public string CrAccName { get; set; }
        public string DescriptionStart { get; set; }
        public string Note { get; set; }
        public decimal Account_Balance { get; set; }
        public char AccountState { get; set; }
        public string UserFullName { get; set; }
        public List<Entity.AccVoucher> lst { get; set; }
        public abstract void Print();
    }
}
