/*
 * Tests the checkout service and the SAP adapter client against the stub adapter, which each test
 * instance hosts at a fixed local address and Dispose closes.
 */
using System;
using System.ServiceModel;
using Common;
using MembershipCheckoutService;
using NorlaNia.Oscar.Contract;
using SapAdapterService;
using Xunit;

public class CheckoutServiceTests : IDisposable
{
    private const string SapAdapterAddress = "http://localhost:8731/SapAdapterService";
    private ServiceHost _sapAdapter = SapAdapter.Start(SapAdapterAddress);

    public void Dispose()
    {
        _sapAdapter.Close();
    }

    [Fact]
    public void VerifyCreditReturnsTheSapAdaptersApproval()
    {
        var basket = new Basket();
        basket.Items.Add(new BasketItem { ItemNumber = "10", Material = "M1", RequiredQuantity = "1" });
        basket.Items.Add(new BasketItem { ItemNumber = "20", Material = "M2", RequiredQuantity = "3" });
        basket.Partners.Add(new SalesPartner { PartnerRole = PartnerRole.Soldto.ToString(), AddressNumber = "1000" });

        // Two items and a sold-to partner with address number 1000 give the stub's approval text.
        Assert.Equal("Approved for 1000, 2 items", new CheckoutService().VerifyCredit(basket));
    }

    [Fact]
    public void CreateOrderReturnsANewOrderNumberEachTime()
    {
        var service = new CheckoutService();

        // The stub's counter rises on every call, so two orders get different numbers.
        Assert.NotEqual(service.CreateOrder(new Basket()), service.CreateOrder(new Basket()));
    }

    [Fact]
    public void ServiceFactoryKeepsOneChannelAndReplacesAClosedOne()
    {
        var channel = ServiceFactory.CreateInstance<ISapAdapterService>();
        // A second request gives back the same object, so the factory reuses one channel.
        Assert.Same(channel, ServiceFactory.CreateInstance<ISapAdapterService>());

        ((IClientChannel)channel).Abort();
        // Once the channel is aborted, the factory hands out a new one, and that one can still
        // place an order.
        var replacement = ServiceFactory.CreateInstance<ISapAdapterService>();

        Assert.NotSame(channel, replacement);
        Assert.StartsWith("ORDER-", replacement.CreateOrder(new Basket()));
    }

    [Fact]
    public void ServiceFactoryChannelAnswersAgainAfterTheSapAdapterWasDown()
    {
        _sapAdapter.Close();
        Assert.ThrowsAny<CommunicationException>(() => SapAdapterClient.CreateOrder(new Basket()));

        // Reassigning the field makes Dispose close the restarted host rather than the one already
        // closed.
        _sapAdapter = SapAdapter.Start(SapAdapterAddress);
        Assert.StartsWith("ORDER-", SapAdapterClient.CreateOrder(new Basket()));
    }
}
