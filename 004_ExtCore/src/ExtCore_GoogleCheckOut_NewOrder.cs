/*
 * Reads a new-order notification into fields, nested address objects and a list of items. Parse
 * reads attributes and child text from the root element, and converts the shipping cost and order
 * total to decimals. Address and private-data sections are handed to other parsers:
 * ExtCore_Google_Address.ParseAddress for the two addresses, Parse_MerchantPrivateData for the
 * host address, and ExtCore_Google_Item.ParseItem once per item element. The Billing and Shipping
 * objects are created once, in the constructor, and reused across Parse calls. Items is rebuilt on
 * every call.
 */
using System;
using System.Collections;
using System.Xml;
namespace ExtCore {
    public class ExtCore_GoogleCheckOut_NewOrder : ExtCore_GoogleCheckOut
    {
        /// Constructor
        public ExtCore_GoogleCheckOut_NewOrder(ExtCore_Context context): base(context) {
            // Both address objects must exist before Parse runs, because Parse only fills them and
            // never creates them.
            Billing = new ExtCore_Google_Address(context);
            Shipping = new ExtCore_Google_Address(context);
        }

        /// Properties
        public string GoogleOrderNumber = "";
        public string SerialNumber = "";
        public string Xmlns = "";
        public bool MarketingEmailAllowed;

        /// <summary>
        /// Parse does not assign this field or the other strings in this block that have no
        /// matching read below, so they keep their initial empty value.
        /// </summary>
        public string AdjustmentTotal = "";
        public string CarrierCalculatedShippingAdjustment = "";
        public string CouponIndex = "";
        /// <summary>
        /// OrderTotal and ShippingCost go through ExtCore_Decimal.Parse. The other money-like
        /// values, such as TaxTotal and AdjustmentTotal, are kept as raw element text.
        /// </summary>
        public decimal OrderTotal;
        public string FlatRateShippingAdjustment = "";
        public string FinancialOrderState = "";
        public string FulfillmentOrderState = "";
        public string GiftCertIndex = "";
        public decimal ShippingCost;
        public string MerchantCalculatedShippingAdjustment = "";
        public string PickupShippingAdjustment = "";
        public string TaxTotal = "";
        public string BuyerBillingAddress = "";
        public string BuyerId = "";
        public string BuyerShippingAddress = "";
        public string MerCalcSuccessful = "";
        public string ShippingName = "";
        public string ItemIndex = "";

        /// merchant private data
        public string MerchantUserHostAddress = "";
        public new ExtCore_Context context { get { return base.context; } }
        public ExtCore_Google_Address Billing;
        public ExtCore_Google_Address Shipping;
        public string[] CouponArr;
        public string[] GiftCertArr;
        /// <summary>
        /// Holds ExtCore_Google_Item objects in document order. It is assigned a new list at the
        /// start of each Parse call.
        /// </summary>
        public ArrayList Items;
        public DateTime TimeStamp;

        /// Parse the order Xml in google
        public void Parse(ExtCore_XmlDocument ResponseXml) {
        /// arraylist variable for item
        Items = new ArrayList();

        /// private variable
        bool flgError;

        ///New order response xml
        XmlNodeList nodes;
        // The root is cast to ExtCore_XmlElement, and this throws InvalidCastException if the
        // document yields another node type. Every read below is taken from this element.
        ExtCore_XmlElement FirstChild = (ExtCore_XmlElement)ResponseXml.DocumentElement;

        ///namespace
        Xmlns = FirstChild.GetAttribute("xmlns");

        /// serial number
        SerialNumber = FirstChild.GetAttribute("serial-number");

        /// time stamp
        TimeStamp = GetDate(ExtCore_XmlDocument.GetElementText(context, FirstChild, "timestamp"));

        /// google order number
        GoogleOrderNumber = ExtCore_XmlDocument.GetElementText(context, FirstChild, "google-order-number");

        /// check for email allowed 
        if (ExtCore_XmlDocument.GetElementText(context, FirstChild, "email-allowed") == "true")
            MarketingEmailAllowed = true;
        else
            MarketingEmailAllowed = false;

        /// adjustment-total
        AdjustmentTotal = ExtCore_XmlDocument.GetElementText(context, FirstChild, "adjustment-total");

        ///total-tax
        TaxTotal = ExtCore_XmlDocument.GetElementText(context, FirstChild, "total-tax");

        ///shipping-name
        ShippingName = ExtCore_XmlDocument.GetElementText(context, FirstChild, "shipping-name");

        /// shipping-cost
        ShippingCost = ExtCore_Decimal.Parse(context, ExtCore_XmlDocument.GetElementText(context, FirstChild, "shipping-cost"), out flgError);

        /// order-total
        OrderTotal = ExtCore_Decimal.Parse(context, ExtCore_XmlDocument.GetElementText(context, FirstChild, "order-total"), out flgError);

        /// fulfillment state - new
        FulfillmentOrderState = ExtCore_XmlDocument.GetElementText(context, FirstChild, "fulfillment-order-state");


        /// financial order state
        FinancialOrderState = ExtCore_XmlDocument.GetElementText(context, FirstChild, "financial-order-state");



        /// buyer id
        BuyerId = ExtCore_XmlDocument.GetElementText(context, FirstChild, "buyer-id");


        ///merchant calcu
        MerCalcSuccessful = ExtCore_XmlDocument.GetElementText(context, FirstChild, "merchant-calculation-successful");

        /// merchant pvt data
        nodes = FirstChild.GetElementsByTagName("merchant-private-data");
        // GetElementsByTagName searches all descendants. Only the first merchant-private-data
        // match is used. If there is none, MerchantUserHostAddress keeps its earlier value.
        if (nodes.Count > 0) {
            this.Parse_MerchantPrivateData((ExtCore_XmlElement)nodes[0]);
        }
        nodes = null;

        /// Buyer Billing Address
        nodes = FirstChild.GetElementsByTagName("buyer-billing-address");
        // Unlike the shipping address, there is no count check here. The document must contain a
        // buyer-billing-address element, otherwise ParseAddress is handed a null element.
        Billing.ParseAddress((ExtCore_XmlElement)nodes[0]);
        nodes = null;

        /// Buyer Shipping Address
        nodes = FirstChild.GetElementsByTagName("buyer-shipping-address");
        // The shipping address is optional. When it is absent, Shipping keeps its empty strings on
        // a first Parse, or the previous document's values on a reused instance.
        if (nodes.Count > 0) {
            Shipping.ParseAddress((ExtCore_XmlElement)nodes[0]);
        }
        nodes = null;

        /// Items
        nodes = FirstChild.GetElementsByTagName("item");
        // Every item element at any depth is matched, in document order. For example, two item
        // elements add two entries, and zero leaves Items empty.
        if (nodes.Count > 0) {
            foreach (ExtCore_XmlElement ItemNode in nodes) {
                Items.Add(ExtCore_Google_Item.ParseItem(context, ItemNode));
            }
        }
        FirstChild = null;
        // End of Method
    }

    /// Parse merchant private data
    public void Parse_MerchantPrivateData(ExtCore_XmlElement xmlelement) {
    /// user host address
    MerchantUserHostAddress = ExtCore_XmlDocument.GetElementText(context, xmlelement, "userhostaddress");
    // End of Method
}
/// End of Class
}
// End of Namespace
}
