/*
 * Gathers data-integrity problems for one fiscal year from DAL.FIX.GN. getErrorsCount sums three
 * separate count queries, while ListErrList runs the matching list queries and flattens their rows
 * into anonymous objects with the same five properties. The item-code pair of methods works the
 * same way for item code errors. Counts and lists come from different queries, so a count need not
 * equal the list length if data changes between calls.
 */
using System.Data;
using System.Collections.Generic;
namespace VALLEVEX
{
    public class Maintenance
    {
        public static int getErrorsCount(int YEAR) {
            DAL.FIX.GN gn = new DAL.FIX.GN();
            int count = 0;
            // The 1 is passed through unchanged to both the count and the list query for header
            // and detail mismatches.
            count += gn.getInvHDDTDiffCount(1, YEAR);
            count += gn.getNotPostedCount(YEAR);
            count += gn.getQutationErrorCount(YEAR);
            return count;
        }
        public static List<object> ListErrList(int YEAR) {
            DAL.FIX.GN gn = new DAL.FIX.GN();
            List<object> _List = new List<object>();
            DataTable dt = gn.ListInvHDDTDiff(1, YEAR);
            foreach (DataRow dr in dt.Rows)
            {
                // Each row becomes id, opid, bkid and yr plus a fixed Arabic label di naming the
                // error kind; a table missing any of these columns throws.
                _List.Add(new
                {
                    id = dr["Transaction_No"],
                    opid = dr["Operation_ID"],
                    bkid = dr["Book_ID"],
                    yr = dr["issyear"],
                    di = "الإجمالي لا يطابق الأصناف"
                });
            }
            dt = gn.getNotPosted(YEAR);
            foreach (DataRow dr in dt.Rows)
            {
                _List.Add(new
                {
                    id = dr["Transaction_No"],
                    opid = dr["Operation_ID"],
                    bkid = dr["Book_ID"],
                    yr = dr["issyear"],
                    di = "عملية غير مرحلة"
                });
            }

            dt = gn.getQutationError(YEAR);
            foreach (DataRow dr in dt.Rows)
            {
                _List.Add(new
                {
                    id = dr["Transaction_No"],
                    opid = dr["Operation_ID"],
                    bkid = dr["Book_ID"],
                    yr = dr["issyear"],
                    di = "عرض سعر مرحلة للحسابات"
                });
            }
            return _List;
        }

        public static int getItemsCodeErr()
        {
            DAL.FIX.GN gn = new DAL.FIX.GN();
            return gn.getItemCodeErr();
        }

        public static List<object> getItemsCodeErrList() {
            DAL.FIX.GN gn = new DAL.FIX.GN();
            DataTable dt = gn.ListItemCodeErr();
            List<object> _List = new List<object>();
            foreach (DataRow dr in dt.Rows)
            {
                _List.Add(new
                {
                    code = dr["Item_Code"],
                    pid = dr["Item_ID"]
                });
            }
            return _List;
        }

    }
}
