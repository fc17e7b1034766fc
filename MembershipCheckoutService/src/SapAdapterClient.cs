/*
 * Passes a basket to an ISapAdapterService client from ServiceFactory to verify credit or create
 * an order, returning the service's string reply unchanged.
 */
using Common;
using NorlaNia.Oscar.Contract;

namespace MembershipCheckoutService
{
    public class SapAdapterClient
    {
        public static string VerifyCredit(Basket basket)
        {
            var serviceClient = ServiceFactory.CreateInstance<ISapAdapterService>();

            return serviceClient.VerifyCredit(basket);
        }

        public static string CreateOrder(Basket basket)
        {
            // A client is requested on every call; none is kept between calls.
            var serviceClient = ServiceFactory.CreateInstance<ISapAdapterService>();

            return serviceClient.CreateOrder(basket);
        }
    }
}
