/*
 * Picks the working date and shift for a point-of-sale machine and checks whether a day may be
 * opened. The static Lang and CALENDER must be set before use: CALENDER feeds the local date and
 * Lang picks the message language. Dates are handled as integers supplied by the tools and data
 * layer.
 */
using DAL;
namespace VALLEVEX
{
    public class POSTools
    {
       public static char Lang { get; set; }
        public static char CALENDER { get; set; }

       public static int getPOSDAT(int DType, string MCNO)
       { 
           DAL.POSTools posToo=new DAL.POSTools(); ;
           VALLEVEX.Tools.cTools TOOL = new VALLEVEX.Tools.cTools();
            int retVal=0;
            // DType 0 uses the local date in the CALENDER setting, 1 the server date and 2 the
            // open day for MCNO; any other DType, or any result of 0 or less, falls back to the
            // server date.
            switch (DType)
            {
                case 0:
                    retVal = TOOL.get_Curr_Date(CALENDER);
                    break;
                case 1:
                                      retVal = posToo.getServerDateEn();
                    break;
                case 2:
                                      retVal = posToo.getOpenDayDate( MCNO);
                    break;
            }
            if (retVal > 0) return retVal; else return posToo.getServerDateEn();
        }

        public static int getPOSShift(int issdat, int shftYEAR, int shftDAY, int MCNO) {

            DAL.POCLSPRD POprd = new DAL.POCLSPRD();
            int Shift = 0;
            // يحسب الشفت لو تم التغيير بعثابه حجوزات سواء تغيير تاريخ الكمبيوتر او تغيير سنة مالية  
            Entity.POCLSPRD find = POprd.getShift(shftYEAR, shftDAY, MCNO,-1);
            if (find == null)
            {
                Shift = POprd.getNewShift(shftYEAR, shftDAY, MCNO);
                POprd.Save(new Entity.POCLSPRD()
                {
                    shftYEAR = shftYEAR,
                    shftDAY = shftDAY,
                    MCNO = MCNO,
                    ISSDAT = issdat,
                    Shift = Shift,
                    Status = -1
                });

            }
            else
                return find.Shift;
            return Shift;

        }

        public static bool CheckDate(Entity.PODAY poday, out string Message)
        {
            bool retVal = false;
            DAL.POCLSDAY _POOPN = new DAL.POCLSDAY();
            // The result and the message depend on poday.CLOSED as it stands after DayCheck: only
            // -1 returns true and calls PPOCLSDAY, and any other value returns false with the text
            // from returnStatus.
            _POOPN.DayCheck(poday);
            Message = returnStatus(poday.CLOSED);
            switch (poday.CLOSED)
            {
                case -1:// New Day 
                    retVal = true;
                        _POOPN.PPOCLSDAY(poday);
                      break;
                case 1://Closed 
                    retVal = false;
                    break;
                case 0://Another day is opened 
                    retVal = false;
                    break;
                default:
                    break;
            }
            return retVal;
        }

        static string returnStatus(int status)
        {
            string retVal = "";
            switch (status)
            {
                case 1://Closed 
                    if (Lang == 'E')
                        retVal = "Sorry .. This Date is Closed";
                    else
                        retVal = "عفوا . اليوم مغلق";
                    break;
                case 0://Another day is opened 
                    if (Lang == 'E')
                        retVal = "Sorry .. There is Opened Day before this Date ";
                    else
                        retVal = "عفوا يوجد يوم مفتوح قبل هذا التاريخ";
                    break;
                default:
                    break;
            }
            return retVal;
        }
    }
}
