/*
 * Offers a credit check and order creation over a service contract, passing each basket unchanged
 * to SapAdapterClient and returning its reply.
 */
using NorlaNia.Oscar.Contract;

namespace MembershipCheckoutService
{
    public class CheckoutService : ICheckoutService
    {
        public string VerifyCredit(Basket basket)
        {
            return SapAdapterClient.VerifyCredit(basket);
        }

        public string CreateOrder(Basket basket)
        {
            return SapAdapterClient.CreateOrder(basket);
        }
    }
}
