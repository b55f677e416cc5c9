/*
 * Reads a refund-amount notification into public fields. Parse copies the root's serial-number and
 * xmlns attributes, converts the timestamp with the base class's GetDate, and takes the order
 * number and the latest and total refund amounts from child elements. The amounts go through
 * ExtCore_Decimal.Parse, and every field is reassigned on each call.
 */
using System;
namespace ExtCore {
    public class ExtCore_GoogleCheckOut_RefundAmount : ExtCore_GoogleCheckOut {
        public string GoogleOrderNumber = "";
        public string SerialNumber = "";
        public string Xmlns = "";
        public decimal LatestRefundAmount;
        public decimal TotalRefundAmount;
        public DateTime TimeStamp;
        /// <summary>
        /// This read-only property hides the base member with new and forwards to the base class's
        /// context.
        /// </summary>
        public new ExtCore_Context context { get { return base.context; } }

        /// Constructor
        /// T context
        public ExtCore_GoogleCheckOut_RefundAmount(ExtCore_Context context): base(context) {
        }

        /// Parse
        /// Parse the Refund Amount XML
        public void Parse(ExtCore_XmlDocument ResponseXml) {
        /// Private Variable
        bool flgError;
        // The cast throws InvalidCastException unless the root is an ExtCore_XmlElement. The error
        // flag set by both amount parses below is overwritten and not read.
        ExtCore_XmlElement node = (ExtCore_XmlElement)ResponseXml.DocumentElement;

        ///Serial Number
        SerialNumber = node.GetAttribute("serial-number");

        /// Xmlns
        Xmlns = node.GetAttribute("xmlns");

        ///timestamp
        TimeStamp = GetDate(ExtCore_XmlDocument.GetElementText(context, node, "timestamp"));

        /// google-order-number
        GoogleOrderNumber = ExtCore_XmlDocument.GetElementText(context, node, "google-order-number");

        ///latest-refund-amount
        LatestRefundAmount = ExtCore_Decimal.Parse(context, ExtCore_XmlDocument.GetElementText(context, node, "latest-refund-amount"), out flgError);

        ///  total-refund-amount
        TotalRefundAmount = ExtCore_Decimal.Parse(context, ExtCore_XmlDocument.GetElementText(context, node, "total-refund-amount"), out flgError);
        node = null;
        // End of Method
    }
    /// End of Class
}
// End of namespace
}
