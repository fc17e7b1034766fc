/*
 * Hosts CheckoutService until a line is read from the console.
 */
using System;
using System.ServiceModel;

namespace MembershipCheckoutService
{
    public class Program
    {
        public static void Main()
        {
            using (var host = new ServiceHost(typeof(CheckoutService)))
            {
                host.Open();
                Console.WriteLine("Checkout service listening on " + host.Description.Endpoints[0].Address);
                // The host stays open until this read returns, and the using block then closes it.
                Console.ReadLine();
            }
        }
    }
}
