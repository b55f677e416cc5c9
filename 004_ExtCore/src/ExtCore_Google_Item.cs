/*
 * Builds one order item from an XML element. ParseItem creates a new ExtCore_Google_Item with the
 * given context. It converts quantity and merchant-item-id through ExtCore_Int32.Parse and
 * unit-price through ExtCore_Decimal.Parse, then copies name, description and tax selector as
 * text. ExtCore_Int32.Parse strips commas before parsing and returns 0 when it fails, so quantity
 * "1,000" becomes 1000 and a non-numeric merchant-item-id becomes 0.
 */
namespace ExtCore {
    public class ExtCore_Google_Item
    {
        public string Description = "";
        public string Name = "";
        public string TaxTableSelector = "";
        public int MerchantItemId;

        public int Quantity;
        public decimal UnitPrice;
        public ExtCore_Context context;

        public ExtCore_Google_Item(ExtCore_Context context) {
            this.context = context;
        }

        public static ExtCore_Google_Item ParseItem(ExtCore_Context context, ExtCore_XmlElement xmlelement)
        {
            // One flag is shared by the three numeric parses. Each parse overwrites it, and the
            // flag is not read afterwards.
            bool flgError;
            ExtCore_Google_Item Item = new ExtCore_Google_Item(context);

            //Quantity
            int Quantity = ExtCore_Int32.Parse(context, ExtCore_XmlDocument.GetElementText(context, xmlelement, "quantity"), out flgError);

            //Merchant id
            int MerchantItemId = ExtCore_Int32.Parse(context, ExtCore_XmlDocument.GetElementText(context, xmlelement, "merchant-item-id"), out flgError);

            // Unit price
            decimal UnitPrice = ExtCore_Decimal.Parse(context, ExtCore_XmlDocument.GetElementText(context, xmlelement, "unit-price"), out flgError);

            // The numbers are parsed into locals first and then copied onto the new item.
            Item.Quantity = Quantity;
            Item.UnitPrice = UnitPrice;
            Item.MerchantItemId = MerchantItemId;

            // Name
            Item.Name = ExtCore_XmlDocument.GetElementText(context, xmlelement, "item-name");

            // Description
            Item.Description = ExtCore_XmlDocument.GetElementText(context, xmlelement, "item-description");

            // Tax Table
            Item.TaxTableSelector = ExtCore_XmlDocument.GetElementText(context, xmlelement, "tax-table-selector");
            // Each call returns a fresh object, so callers such as the new-order reader can add it
            // straight to their list.
            return Item;
        }

    }
}
