/*
 * Reads an order-state-change notification into string fields. Parse takes the root element,
 * copies its xmlns and serial-number attributes, and converts the timestamp with the base class's
 * GetDate. It then copies the order number and the new and previous fulfillment and financial
 * states as raw text. No state value is checked or converted, so callers compare these strings
 * themselves.
 */
using System;
namespace ExtCore {
    public class ExtCore_GoogleCheckOut_OrderStateChange: ExtCore_GoogleCheckOut {
        /// Constructor
        /// T context
        public ExtCore_GoogleCheckOut_OrderStateChange(ExtCore_Context context): base(context) {
        }

        /// Properties

        public string GoogleOrderNumber = "";
        /// <summary>
        /// The four state fields hold element text exactly as read. For example, a previous and a
        /// new value can be compared to see which kind of state moved.
        /// </summary>
        public string NewFinancialOrderState = "";
        public string NewFulfillmentOrderState = "";
        public string PreviousFinancialOrderState = "";
        public string PreviousFulfillmentOrderState = "";
        public string SerialNumber = "";
        public string Xmlns = "";
        /// <summary>
        /// This read-only property hides the base member with new and returns the base class's
        /// context, which every GetElementText call in Parse receives.
        /// </summary>
        public new ExtCore_Context context { get { return base.context; } }
        public DateTime TimeStamp;

        /// Parse
        /// Parse the order state change XML
        public void Parse(ExtCore_XmlDocument ResponseXml) {
        // The cast requires the document's root to be an ExtCore_XmlElement, otherwise it throws
        // InvalidCastException before any field is set. Unlike the amount readers, this method
        // parses no numbers, so no error flag is involved.
        ExtCore_XmlElement node = (ExtCore_XmlElement)ResponseXml.DocumentElement;

        /// namespace
        Xmlns = node.GetAttribute("xmlns");

        /// serial-number
        SerialNumber = node.GetAttribute("serial-number");

        /// timestamp
        TimeStamp = GetDate(ExtCore_XmlDocument.GetElementText(context, node, "timestamp"));

        ///google-order-number
        GoogleOrderNumber = ExtCore_XmlDocument.GetElementText(context, node, "google-order-number");

        ///new-fulfillment-order-state
        NewFulfillmentOrderState = ExtCore_XmlDocument.GetElementText(context, node, "new-fulfillment-order-state");

        ///new-financial-order-state
        NewFinancialOrderState = ExtCore_XmlDocument.GetElementText(context, node, "new-financial-order-state");

        /// previous-fulfillment-order-state
        PreviousFulfillmentOrderState = ExtCore_XmlDocument.GetElementText(context, node, "previous-fulfillment-order-state");

        ///previous-financial-order-state
        PreviousFinancialOrderState = ExtCore_XmlDocument.GetElementText(context, node, "previous-financial-order-state");
        // End of Method
    }
    /// End of Class
}
// End of namespace
}
