using Entity;
using System.Collections.Generic;

namespace VALLEVEX
{
    public class VAT
    {
        public static Entity.VAT VATOBJ { get => Entity.VAT.VATOBJ; set => Entity.VAT.VATOBJ = value; }

        public static System.Collections.Generic.List<Entity.operations> VATTrans=new List<Entity.operations>();

        public static decimal getPrice(Entity.item ITM)
        {
            decimal _pric = ITM.SalesPrice;


            if (ITM.ISVAT)
            {
                if (AppSetting.SalesPriceIncVAT == false) _pric = getVATPRIC(_pric);
            }

            return _pric;

        }

        public static decimal getPrice(Entity.Barcode BARCODE)
        {
            decimal _pric = BARCODE.untspric;
          
            if (AppSetting.SalesPriceIncVAT == false) _pric = getVATPRIC(_pric);
          
            return _pric;
        }

        public static decimal getPrice(Entity.Reservations.ReservationsDT dt)
        {
            decimal _pric = dt.ItemPrice;

            if (dt.VAT != 0) _pric = getVATPRIC(_pric);

            return _pric;
        }

        /// <summary>
        /// دالة ترجع القيمة شامل القيمة المضافة ،،، يجب أن تمر هذة القيمة على جميع المواقع التي تسجل الأسعار في الحركات الخصوم تحت حساب الخصوم البنود-سعر الوحده
        /// تمر هذة الدالة على الدالة دالة التي قبلها
        /// </summary>
        /// <param name="PRIC"></param>
        /// <returns></returns>
        public static decimal getVATPRIC(decimal PRIC)
        {
            if (VATOBJ.ISVAT)
            {
                decimal _VATAMT = (PRIC * VATOBJ.VATPER) / 100;
                PRIC = _VATAMT + PRIC;
            }
            return PRIC;
        }

        /// <summary>
        /// دالة ترجع القيمة شامل القيمة المضافة ،،، يجب أن تمر هذة القيمة على جميع المواقع التي تسجل الأسعار في الحركات الخصوم تحت حساب الخصوم البنود-سعر الوحده
        /// تمر هذة الدالة على الدالة دالة التي قبلها
        /// </summary>
        /// <param name="PRIC"></param>
        /// <returns></returns>
        public static decimal getVATPRIC(decimal PRIC,decimal Perc)
        {
            if (VATOBJ.ISVAT)
            {
                decimal _VATAMT = (PRIC * Perc) / 100;
                PRIC = _VATAMT + PRIC;
            }
            return PRIC;
        }
        public static decimal getPriceBeforeVAT(decimal PRIC)
        {
            if (VATOBJ.ISVAT)
            {
                PRIC = PRIC / (1 + (VATOBJ.VATPER / 100));
            }
            return PRIC;
        }

        public static decimal getVATAMT(decimal PRIC)
        {
            if (VATOBJ.ISVAT)
                return (PRIC * VATOBJ.VATPER) / 100;
            else
                return 0;
        }
        public static decimal getVATAMT(Entity.item ITM)
        {
            if (VATOBJ.ISVAT && ITM.ISVAT)
                return (ITM.SalesPrice  * VATOBJ.VATPER) / 100;
            else
                return 0;
        }

        public static decimal getVATPER(Entity.item ITM)
        {
            if (VATOBJ.ISVAT && ITM.ISVAT)
                return VATOBJ.VATPER;
            else
                return 0;
        }

        public static bool ISVATTransaction(int MOVMNT)
        {
            bool status;
            if(VATTrans.Count==0)
            {
                DAL.operations _DAL = new DAL.operations();
                VATTrans = _DAL.getVATTransactions();
            }

            status = false;
            if (VATOBJ.ISVAT)
            {
                Entity.operations op= VATTrans.Find(x => x.Operation_ID == MOVMNT);
                if (op != null && op.Operation_ID > 0)
                    status = true;
                else
                    status = false;

            }
            else
                status = false;

            return status;
             
        }
    }
}
