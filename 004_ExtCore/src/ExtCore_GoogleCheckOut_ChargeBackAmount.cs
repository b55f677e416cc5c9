/*
 * Reads a chargeback-amount notification into public fields, following the same steps as the
 * charge-amount reader. Parse copies the root's xmlns and serial-number attributes, converts the
 * timestamp with the base class's GetDate, and takes the order number and the latest and total
 * chargeback amounts from child elements. All six fields are reassigned on each call.
 */
using System;
namespace ExtCore {
    public class ExtCore_GoogleCheckOut_ChargeBackAmount : ExtCore_GoogleCheckOut {
        public string GoogleOrderNumber = "";
        public string SerialNumber = "";
        public string Xmlns = "";
        public decimal LatestChargeBackAmount;
        public decimal TotalChargeBackAmount;
        public DateTime TimeStamp;
        /// <summary>
        /// This read-only property hides the base member with new and forwards to the base class's
        /// context, which every GetElementText and Decimal.Parse call receives.
        /// </summary>
        public new ExtCore_Context context { get { return base.context; } }

        /// Constructor
        public ExtCore_GoogleCheckOut_ChargeBackAmount(ExtCore_Context context): base(context) {
        }

        /// Parse
        /// Parse the Chargeback Amount XML
        public void Parse(ExtCore_XmlDocument ResponseXml) {
        ///private variable
        bool flgError;
        // The explicit cast throws InvalidCastException if the root element is not an
        // ExtCore_XmlElement, so Parse relies on the document producing ExtCore_XmlElement nodes.
        // The amount error flags below are overwritten and not read.
        ExtCore_XmlElement node = (ExtCore_XmlElement)ResponseXml.DocumentElement;

        ///namespace
        Xmlns = node.GetAttribute("xmlns");

        ///serial-number
        SerialNumber = node.GetAttribute("serial-number");

        ///timestamp
        TimeStamp = GetDate(ExtCore_XmlDocument.GetElementText(context, node, "timestamp"));

        ///google-order-number
        GoogleOrderNumber = ExtCore_XmlDocument.GetElementText(context, node, "google-order-number");

        /// latest-chargeback-amount
        LatestChargeBackAmount = ExtCore_Decimal.Parse(context, ExtCore_XmlDocument.GetElementText(context, node, "latest-chargeback-amount"), out flgError);

        ///  total-chargback-amount
        TotalChargeBackAmount = ExtCore_Decimal.Parse(context, ExtCore_XmlDocument.GetElementText(context, node, "total-chargeback-amount"), out flgError);
        node = null;
        // End of Method
    }
    /// End of Class
}
// End of namespace
}
