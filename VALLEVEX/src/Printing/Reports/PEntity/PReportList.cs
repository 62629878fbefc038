using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VALLEVEX.Printing.Reports.PEntity
{
    /// <summary>
    /// Report content container. Header and Summary start non-null; Table stays null until
    /// assigned.
    /// </summary>
    public class ReportDocument
    {
        public VALLEVEX.Printing.Core.PrintTable Table { get; set; }

        public ReportHeader Header { get; set; } = new ReportHeader();

        /// <summary>
        /// Starts as an empty list, so callers can add items without checking for null.
        /// </summary>
        public List<ReportSummaryItem> Summary { get; set; } = new List<ReportSummaryItem>();
    }

    public class ReportHeader
    {
        public string Title { get; set; }         // العنوان الرئيسي

        public string SubTitle { get; set; }      // العنوان الفرعي

        public string FilterDescription { get; set; } // شرح الفلاتر (اختياري)

        public string PrintedBy { get; set; }     // اسم المستخدم الظاهر أسفل الجدول

        /// <summary>
        /// Defaults to the moment the header object is created, not the moment it is printed.
        /// </summary>
        public DateTime PrintDate { get; set; } = DateTime.Now;
    }

    public class ReportSummaryItem
    {
        public string Caption { get; set; }  // العنوان (الرصيد – الأرباح – إجمالي الأصناف) مثلاً

        /// <summary>
        /// Typed as object, so any value can be assigned here.
        /// </summary>
        public object Value { get; set; }     // القيمة التي تظهر بجوار العنوان

        public bool Bold { get; set; }        // للتحكم بالمظهر إن أردت

        /// <summary>
        /// Off unless set.
        /// </summary>
        public bool DrawTopLine { get; set; } = false; //  رسم خط 
    }
}
