/*
 * Holds only a payment method id.
 */
namespace Entity.PaymentMethods
{
    public class cPaymentMethods
    {
        public int Method_ID { get; set; }
    }
}
