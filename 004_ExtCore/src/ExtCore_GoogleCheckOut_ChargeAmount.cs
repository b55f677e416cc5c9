/*
 * Reads a charge-amount notification document into public fields. Parse takes the document's root
 * element and copies its xmlns and serial-number attributes. It reads the timestamp through the
 * base class's GetDate, and the order number and two amounts from child elements by tag name.
 * Every field is reassigned on each call, so an instance can be reused for another document.
 */
using System;
namespace ExtCore {
    public class ExtCore_GoogleCheckOut_ChargeAmount: ExtCore_GoogleCheckOut {
        public string GoogleOrderNumber = "";
        public string SerialNumber = "";
        public string Xmlns = "";
        /// <summary>
        /// Both amounts go through ExtCore_Decimal.Parse. The error flag it sets is not checked
        /// here, so for bad text the field holds whatever that method returns.
        /// </summary>
        public decimal LatestChargeAmount;
        public decimal TotalChargeAmount;
        public DateTime TimeStamp;
        /// <summary>
        /// This read-only property hides the base member with new and returns the base class's
        /// context, so Parse and callers share one context.
        /// </summary>
        public new ExtCore_Context context { get { return base.context; } }

        /// Constructor
        public ExtCore_GoogleCheckOut_ChargeAmount(ExtCore_Context context): base(context) {
        }

        /// Parse
        /// Parse the charge amount xml
        public void Parse(ExtCore_XmlDocument ResponseXml) {
        ///Private variable
        bool flgError;

        /// chargeamount xml response 
        ExtCore_XmlElement node = (ExtCore_XmlElement)ResponseXml.DocumentElement;

        /// namespace
        Xmlns = node.GetAttribute("xmlns");

        /// serial-number
        SerialNumber = node.GetAttribute("serial-number");

        /// TimeStamp
        TimeStamp = GetDate(ExtCore_XmlDocument.GetElementText(context, node, "timestamp"));

        ///Google-order-number
        GoogleOrderNumber = ExtCore_XmlDocument.GetElementText(context, node, "google-order-number");

        ///  latest-charge-amount
        LatestChargeAmount = ExtCore_Decimal.Parse(context, ExtCore_XmlDocument.GetElementText(context, node, "latest-charge-amount"), out flgError);

        ///  total-charge-amount
        TotalChargeAmount = ExtCore_Decimal.Parse(context, ExtCore_XmlDocument.GetElementText(context, node, "total-charge-amount"), out flgError);
        node = null;
        // End of Method
    }
    /// End of Class
}
// End of namespace
}
