/*
 * Answers posting questions about transactions: whether a movement code is in a fixed list, and
 * whether a transaction can be edited. The edit answer depends on the pvedpst setting and the
 * journal-posted flag that the DAL reports. Also paints a status label to show posted or not
 * posted.
 */
using System;

using DAL;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace VALLEVEX
{
    public class TransactionsTool
    {
        public static bool CheckForJLPost(int MOVMNT)
        {
            // Returns true when MOVMNT is one of these fourteen codes, and false for any other,
            // including 0.
            int[] _NotJLPost = new int[14] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 11, 12, 20,21,25 };


            return _NotJLPost.Contains(MOVMNT);
        }
        public static bool Can_Edit(int ISSYEAR,int TrID)
        {
            bool _Edit = false;

            // When pvedpst is off, editing is always allowed and the database is not queried; when
            // it is on, only transactions the DAL reports as not posted can be edited.
            if (AppSetting.pvedpst == true)
            {                
                DAL.TransactionsHD _DAL = new DAL.TransactionsHD();

                if (_DAL.getJLPosted(ISSYEAR, TrID))
                    _Edit = false;
                else
                    _Edit = true;
            }
            else
                return true;

            return _Edit;
        }
        /// <summary>
        /// Same rule as the overload above, but the transaction is looked up by movement, book and
        /// number instead of by ID.
        /// </summary>
        public static bool Can_Edit(int ISSYEAR, int MOVMNT,int BOOK,int TrNO)
        {
            bool _Edit = false;

            if (AppSetting.pvedpst == true)
            {
                DAL.TransactionsHD _DAL = new DAL.TransactionsHD();

                if (_DAL.getJLPosted(ISSYEAR, MOVMNT,BOOK,TrNO))
                    _Edit = false;
                else
                    _Edit = true;
            }
            else
                return true;

            return _Edit;
        }
        public static void JLPostingStatus(ToolStripStatusLabel lbl,bool status)
        {
            if (status)
            {
                // Green with the Arabic text for posted; pink with the text for not posted below.
                lbl.BackColor = Color.LightGreen;
                lbl.Text = "مرحلة";
            }
            else
            {
                lbl.BackColor = Color.LightPink;
                lbl.Text = "غير مرحلة";
            }
        }
    }
}
