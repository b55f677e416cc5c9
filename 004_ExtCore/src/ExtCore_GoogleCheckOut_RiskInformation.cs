/*
 * Reads a risk-information notification into string fields and a billing address. Parse copies the
 * root's xmlns and serial-number attributes, converts the timestamp with the base class's GetDate,
 * and copies the order number, verification responses, IP address, protection eligibility, partial
 * card number and account age as raw text. The billing-address element, if present, is handed to
 * ExtCore_Google_Address.ParseAddress on the Billing object created in the constructor. No value
 * is converted to a number or boolean here.
 */
using System;
using System.Xml;
namespace ExtCore {
    public class ExtCore_GoogleCheckOut_RiskInformation: ExtCore_GoogleCheckOut {

        /// Constructor
        /// T context
        public ExtCore_GoogleCheckOut_RiskInformation(ExtCore_Context context): base(context) {
            // Billing is created here so that Parse only has to fill it. It is reused on later
            // calls.
            Billing = new ExtCore_Google_Address(context);
        }

        //AVSResponse

        public string AvsResponse = "";
        /// <summary>
        /// This field is kept as element text, not converted to a number.
        /// </summary>
        public string BuyerAccountAge = "";
        public string CvnResponse = "";
        /// <summary>
        /// This field holds the element text rather than a bool, so callers compare the string.
        /// </summary>
        public string EligibleForProtection = "";

        //GoogleOrderNumber
        public string GoogleOrderNumber = "";

        //IpAddress
        public string IpAddress = "";
        /// <summary>
        /// This field holds whatever partial-cc-number text the document carries, unchanged.
        /// </summary>
        public string PartialCC = "";
        public string SerialNumber = "";
        public string Xmlns = "";
        /// <summary>
        /// This read-only property hides the base member with new and returns the base class's
        /// context.
        /// </summary>
        public new ExtCore_Context context { get { return base.context; } }

        //billing
        public ExtCore_Google_Address Billing;
        public DateTime TimeStamp;

        /// Methods
        /// parse the risk information XML
        public void Parse(ExtCore_XmlDocument ResponseXml) {
        /// risk response
        ExtCore_XmlElement node = (ExtCore_XmlElement)ResponseXml.DocumentElement;

        /// namesapce
        Xmlns = node.GetAttribute("xmlns");

        /// serial number
        SerialNumber = node.GetAttribute("serial-number");

        ///timestamp
        TimeStamp = GetDate(ExtCore_XmlDocument.GetElementText(context, node, "timestamp"));

        /// google-order-number
        GoogleOrderNumber = ExtCore_XmlDocument.GetElementText(context, node, "google-order-number");

        /// avs response
        AvsResponse = ExtCore_XmlDocument.GetElementText(context, node, "avs-response");

        /// cvn response
        CvnResponse = ExtCore_XmlDocument.GetElementText(context, node, "cvn-response");

        /// IP address
        IpAddress = ExtCore_XmlDocument.GetElementText(context, node, "ip-address");

        /// eligible for protection
        EligibleForProtection = ExtCore_XmlDocument.GetElementText(context, node, "eligible-for-protection");

        ///partial cc number
        PartialCC = ExtCore_XmlDocument.GetElementText(context, node, "partial-cc-number");

        /// buyer account age
        BuyerAccountAge = ExtCore_XmlDocument.GetElementText(context, node, "buyer-account-age");

        ///billing address
        XmlNodeList nodes = node.GetElementsByTagName("billing-address");
        // The first billing-address found at any depth is used. If there is none, Billing keeps
        // its previous values, which are empty strings on a first Parse.
        if (nodes.Count > 0) {
            Billing.ParseAddress((ExtCore_XmlElement)nodes[0]);
        }
        nodes = null;
        node = null;
        // End of Method
    }
    /// End of Class
}
// End of namespace
}
