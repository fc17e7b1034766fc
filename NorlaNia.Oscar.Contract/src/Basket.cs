/*
 * Declares the WCF data contracts for an order basket and two service contracts that take that
 * basket. The basket has a header with order numbers, a document type and a final-order flag, plus
 * lists of items and partners. Each service contract offers credit verification and order
 * creation, taking a basket and returning a string.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace NorlaNia.Oscar.Contract
{
    [DataContract]
    public enum PartnerRole
    {
        [EnumMember]
        Soldto,
        [EnumMember]
        Shipto
    }

    [DataContract]
    public class SalesPartner
    {
        [DataMember]
        public string PartnerRole { get; set; }
        [DataMember]
        public string AddressNumber { get; set; }
    }

    [DataContract]
    public class BasketItem
    {
        [DataMember]
        public string ItemNumber { get; set; }

        [DataMember]
        public string Material { get; set; }

        /// <summary>
        /// The quantity is carried as text, and nothing here parses or validates it.
        /// </summary>
        [DataMember]
        public string RequiredQuantity { get; set; }
    }

    [DataContract]
    public enum DocumentType
    {
        [EnumMember]
        SoftCopy,
        [EnumMember]
        HardCopy
    }

    [DataContract]
    public class Basket
    {
        /// <summary>
        /// New baskets get empty, non-null lists. DataContractSerializer does not run constructors
        /// when deserializing, so a received basket can still have null lists if the sender left
        /// them out.
        /// </summary>
        public Basket()
        {
            Items = new List<BasketItem>();
            Partners = new List<SalesPartner>();
        }
        [DataMember]
        public bool IsFinalOrder { get; set; }

        [DataMember]
        public string OrderNumber { get; set; }

        [DataMember]
        public string DocumentType { get; set; }

        [DataMember]
        public string PurchaseOrderNumber { get; set; }

        [DataMember]
        public IList<BasketItem> Items { get; set; }

        [DataMember]
        public IList<SalesPartner> Partners { get; set; }
    }

    [ServiceContract]
    public interface ICheckoutService
    {
        [OperationContract]
        string VerifyCredit(Basket basket);

        [OperationContract]
        string CreateOrder(Basket basket);
    }

    /// <summary>
    /// This declares the same two operations as ICheckoutService, so one Basket instance can be
    /// passed to either contract.
    /// </summary>
    [ServiceContract]
    public interface ISapAdapterService
    {
        [OperationContract]
        string VerifyCredit(Basket basket);

        [OperationContract]
        string CreateOrder(Basket basket);
    }
}
