// Stand-in for the SAP adapter service, the outside server in front of SAP that can't be had here.
using System;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using NorlaNia.Oscar.Contract;

namespace SapAdapterService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class SapAdapter : ISapAdapterService
    {
        private int _lastOrderNumber;

        public string VerifyCredit(Basket basket)
        {
            var soldTo = (basket.Partners ?? new SalesPartner[0])
                .FirstOrDefault(p => p.PartnerRole == PartnerRole.Soldto.ToString());
            int itemCount = basket.Items == null ? 0 : basket.Items.Count;

            if (soldTo == null)
                return "Refused: the basket has no sold-to partner";
            if (itemCount == 0)
                return "Refused: the basket has no items";
            return "Approved for " + soldTo.AddressNumber + ", " + itemCount + " items";
        }

        public string CreateOrder(Basket basket)
        {
            return "ORDER-" + Interlocked.Increment(ref _lastOrderNumber);
        }

        public static ServiceHost Start(string address)
        {
            var host = new ServiceHost(new SapAdapter(), new Uri(address));
            host.AddServiceEndpoint(typeof(ISapAdapterService), new BasicHttpBinding(), "");
            host.Open();
            return host;
        }

        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://localhost:8731/SapAdapterService";
            using (Start(address))
            {
                Console.WriteLine("SAP adapter stand-in listening on " + address);
                Console.ReadLine();
            }
        }
    }
}
