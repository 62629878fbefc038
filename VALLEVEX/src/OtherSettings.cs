/*
 * Passes the quotation-to-customer-order flag to the data layer and returns its integer result.
 */
using DAL;
namespace VALLEVEX
{
    public class OtherSettings
    {
        public static int ChangeQutaitonToOrder(bool Status) {
            DAL.OtherSettings dalsys = new DAL.OtherSettings();
            return dalsys.QutationToCustomerOrder(Status);
        }
    }
}
