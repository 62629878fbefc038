#pragma warning disable 1591

namespace VALLEVEX.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VALLEVEX.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap _320VAT4HD {
            get {
                object obj = ResourceManager.GetObject("_320VAT4HD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap AccStatDT {
            get {
                object obj = ResourceManager.GetObject("AccStatDT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap AccStatHD {
            get {
                object obj = ResourceManager.GetObject("AccStatHD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap AccStatSMDT {
            get {
                object obj = ResourceManager.GetObject("AccStatSMDT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap AccStatSMHD {
            get {
                object obj = ResourceManager.GetObject("AccStatSMHD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap alert {
            get {
                object obj = ResourceManager.GetObject("alert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BoxReport {
            get {
                object obj = ResourceManager.GetObject("BoxReport", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BoxReportSummary {
            get {
                object obj = ResourceManager.GetObject("BoxReportSummary", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap cdnoteHeader {
            get {
                object obj = ResourceManager.GetObject("cdnoteHeader", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap cdnoteHeaderBody {
            get {
                object obj = ResourceManager.GetObject("cdnoteHeaderBody", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap CITMDT {
            get {
                object obj = ResourceManager.GetObject("CITMDT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap CITMHD {
            get {
                object obj = ResourceManager.GetObject("CITMHD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DayNoteDT {
            get {
                object obj = ResourceManager.GetObject("DayNoteDT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DayNoteHD {
            get {
                object obj = ResourceManager.GetObject("DayNoteHD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap InvBody {
            get {
                object obj = ResourceManager.GetObject("InvBody", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap InvHeader {
            get {
                object obj = ResourceManager.GetObject("InvHeader", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap LABALBK {
            get {
                object obj = ResourceManager.GetObject("LABALBK", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap LAccountStatmentDT {
            get {
                object obj = ResourceManager.GetObject("LAccountStatmentDT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap LAccountStatmentHD {
            get {
                object obj = ResourceManager.GetObject("LAccountStatmentHD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap LPURINVDT {
            get {
                object obj = ResourceManager.GetObject("LPURINVDT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap LPURINVHD {
            get {
                object obj = ResourceManager.GetObject("LPURINVHD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NotesBorder {
            get {
                object obj = ResourceManager.GetObject("NotesBorder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap OSummDT {
            get {
                object obj = ResourceManager.GetObject("OSummDT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap OSummHD {
            get {
                object obj = ResourceManager.GetObject("OSummHD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PaymentTitle {
            get {
                object obj = ResourceManager.GetObject("PaymentTitle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap prclogdt {
            get {
                object obj = ResourceManager.GetObject("prclogdt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap prcloghd {
            get {
                object obj = ResourceManager.GetObject("prcloghd", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Print16 {
            get {
                object obj = ResourceManager.GetObject("Print16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap profitRB {
            get {
                object obj = ResourceManager.GetObject("profitRB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap profitRH {
            get {
                object obj = ResourceManager.GetObject("profitRH", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ReceptTitle {
            get {
                object obj = ResourceManager.GetObject("ReceptTitle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ReserListDT {
            get {
                object obj = ResourceManager.GetObject("ReserListDT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ReserListHD {
            get {
                object obj = ResourceManager.GetObject("ReserListHD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap rptAccDailyNote {
            get {
                object obj = ResourceManager.GetObject("rptAccDailyNote", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap rptAccDailyNoteDT {
            get {
                object obj = ResourceManager.GetObject("rptAccDailyNoteDT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap rptAccountStatmentDT {
            get {
                object obj = ResourceManager.GetObject("rptAccountStatmentDT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap rptAccountStatmentHD {
            get {
                object obj = ResourceManager.GetObject("rptAccountStatmentHD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap rptLNoteDT {
            get {
                object obj = ResourceManager.GetObject("rptLNoteDT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap rptLNoteHD {
            get {
                object obj = ResourceManager.GetObject("rptLNoteHD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap sCrDbDB {
            get {
                object obj = ResourceManager.GetObject("sCrDbDB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap sCrDbHD {
            get {
                object obj = ResourceManager.GetObject("sCrDbHD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap thrInvRow {
            get {
                object obj = ResourceManager.GetObject("thrInvRow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TRepHD {
            get {
                object obj = ResourceManager.GetObject("TRepHD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ValDT {
            get {
                object obj = ResourceManager.GetObject("ValDT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap valDT2 {
            get {
                object obj = ResourceManager.GetObject("valDT2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap valDT3 {
            get {
                object obj = ResourceManager.GetObject("valDT3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap valFooter {
            get {
                object obj = ResourceManager.GetObject("valFooter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ValHD {
            get {
                object obj = ResourceManager.GetObject("ValHD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap VAT320HD {
            get {
                object obj = ResourceManager.GetObject("VAT320HD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap VATA4DT {
            get {
                object obj = ResourceManager.GetObject("VATA4DT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap VATA4HD {
            get {
                object obj = ResourceManager.GetObject("VATA4HD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap VATDTDT {
            get {
                object obj = ResourceManager.GetObject("VATDTDT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap VATDTHD {
            get {
                object obj = ResourceManager.GetObject("VATDTHD", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap whatsapp48 {
            get {
                object obj = ResourceManager.GetObject("whatsapp48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
#pragma warning restore 1591
