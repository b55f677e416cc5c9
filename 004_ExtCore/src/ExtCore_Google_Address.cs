/*
 * Holds one postal and contact address read from an XML element. The constructor stores the
 * context that ParseAddress passes to every ExtCore_XmlDocument.GetElementText call. ParseAddress
 * takes the id from an attribute and each other field from a child element's text, reassigning all
 * twelve fields on every call, so one instance can be refilled for another element. The
 * order-notification readers create instances once and call ParseAddress on them, so the context
 * must be set before parsing.
 */
namespace ExtCore {
    public class ExtCore_Google_Address
    {
        public string Address1 = "";
        public string Address2 = "";
        public string City = "";
        public string CompanyName = "";
        public string ContactName = "";
        public string CountryCode = "";
        public string Email = "";
        public string Fax = "";
        /// <summary>
        /// ID is the only field taken from an attribute rather than a child element.
        /// </summary>
        public string ID = "";
        public string Phone = "";
        public string PostalCode = "";
        /// <summary>
        /// Region is filled from the region element.
        /// </summary>
        public string Region = "";
        public ExtCore_Context context;

        public ExtCore_Google_Address(ExtCore_Context context) {
            this.context = context;
        }

        /// <summary>
        /// The element must not be null, because GetAttribute is called on it first and would throw
        /// NullReferenceException.
        /// </summary>
        public void ParseAddress(ExtCore_XmlElement xmlelement)
        {
            // ID
            this.ID = xmlelement.GetAttribute("id");

            // Contact Name
            this.ContactName = ExtCore_XmlDocument.GetElementText(context, xmlelement, "contact-name");

            // Company Name
            this.CompanyName = ExtCore_XmlDocument.GetElementText(context, xmlelement, "company-name");

            // Address 1
            this.Address1 = ExtCore_XmlDocument.GetElementText(context, xmlelement, "address1");

            //Address 2
            this.Address2 = ExtCore_XmlDocument.GetElementText(context, xmlelement, "address2");

            // City
            this.City = ExtCore_XmlDocument.GetElementText(context, xmlelement, "city");

            // State
            this.Region = ExtCore_XmlDocument.GetElementText(context, xmlelement, "region");

            // Postal Code
            this.PostalCode = ExtCore_XmlDocument.GetElementText(context, xmlelement, "postal-code");

            // Country
            this.CountryCode = ExtCore_XmlDocument.GetElementText(context, xmlelement, "country-code");

            // Email
            this.Email = ExtCore_XmlDocument.GetElementText(context, xmlelement, "email");

            // Phone
            this.Phone = ExtCore_XmlDocument.GetElementText(context, xmlelement, "phone");

            // Fax
            this.Fax = ExtCore_XmlDocument.GetElementText(context, xmlelement, "fax");
        }
    }
}
