/*
 * Builds a Google Checkout shopping-cart XML document from the inherited cart items, posts it to
 * the Checkout merchant API and returns the redirect URL from the reply. ValidateCard with an out
 * message calls CreateCart, which writes the root and nests shopping-cart (items plus merchant
 * private data) followed by checkout-flow-support (one flat-rate shipping price summed over the
 * cart). Each helper receives the same writer by ref and closes exactly the elements it opens.
 * ValidateCard_XMLPost sends the string with HTTP Basic authentication built from the merchant id
 * and key. ValidateCard_XMLPost_GetResponse then extracts the redirect URL as the auth message.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace ExtCore.Extension
{
    public class ExtCore_CreditCard_GoogleCheckOut : ExtCore_CreditCard
    {
        public new ExtCore_Context context
        {
            get { return base.context; }
        }


        public ExtCore_CreditCard_GoogleCheckOut(ExtCore_Context context)
            : base(context)
        {
        }

        //---------------------------------------------------
        //-- Create XML Cart for Google Check Out
        //---------------------------------------------------
        public String CreateCart()
        {
            MemoryStream stream = new MemoryStream(8000);
            ExtCore_XmlTextWriter xmltextwriter = new ExtCore_XmlTextWriter(context, stream, Encoding.UTF8);
            // Unlike the Authorize.Net requests, the cart is written indented.
            xmltextwriter.Formatting = System.Xml.Formatting.Indented;

            xmltextwriter.WriteStartDocument();
            xmltextwriter.WriteStartElement("checkout-shopping-cart");
            xmltextwriter.WriteAttributeString("xmlns", "http://checkout.google.com/schema/2");

            // shopping-cart must come before checkout-flow-support inside the root, so these two
            // calls keep this order.
            CreateCart_ShoppingCart(ref xmltextwriter);
            CreateCart_CheckoutFlowSupport(ref xmltextwriter);

            xmltextwriter.WriteEndElement();
            // The root is already closed by the call above; WriteEndDocument only finishes the
            // document before Close flushes it into the stream.
            xmltextwriter.WriteEndDocument();
            xmltextwriter.Close();

            // The bytes are decoded as UTF-8 and returned as a string; ValidateCard_XMLPost
            // removes its first character before sending.
            return Encoding.UTF8.GetString(stream.ToArray());
        }


        //------------------------------------------------------------------
        public bool CreateCart_CheckoutFlowSupport(ref ExtCore_XmlTextWriter xmltextwriter)
        {
            xmltextwriter.WriteStartElement("checkout-flow-support");
            xmltextwriter.WriteStartElement("merchant-checkout-flow-support");
            CreateCart_CheckoutFlowSupport_ShippingMethods(ref xmltextwriter);
            xmltextwriter.WriteEndElement();    // - merchant-checkout-flow-support
            xmltextwriter.WriteEndElement();    // - checkout-flow-support
            return true;
        }

        //------------------------------------------------------------------
        public bool CreateCart_CheckoutFlowSupport_ShippingMethods(ref ExtCore_XmlTextWriter xmltextwriter)
        {
            decimal decimalShippingAmount;
            decimalShippingAmount = 0;
            // Sums the sixth tuple slot of every cart item. The slot must hold a boxed decimal,
            // because the unboxing cast throws for any other numeric type. Items with 2.50 and
            // 3.00 give a single price of 5.50.
            for (int intItemIndex = 0; intItemIndex < CartItems.Count; intItemIndex++)
            {
                ExtCore_Tuple PaymentItem = (ExtCore_Tuple)CartItems[intItemIndex];
                decimalShippingAmount += (decimal)PaymentItem.Object6;
            }

            xmltextwriter.WriteStartElement("shipping-methods");
            xmltextwriter.WriteStartElement("flat-rate-shipping");
            // The whole cart gets one flat-rate method named Standard Shipping, priced in USD.
            xmltextwriter.WriteAttributeString("name", "Standard Shipping");
            xmltextwriter.WriteStartElement("price");
            xmltextwriter.WriteAttributeString("currency", "USD");
            // The custom format rounds to two places and prints no digit before the point for
            // values below 1: 5.5 becomes "5.50", 0.75 becomes ".75" and 0 becomes ".00".
            xmltextwriter.WriteString(decimalShippingAmount.ToString("############.00"));
            xmltextwriter.WriteEndElement();    // - price
            xmltextwriter.WriteEndElement();    // - flat-rate-shipping
            xmltextwriter.WriteEndElement();    // - shipping-methods
            return true;
        }

        //------------------------------------------------------------------
        public bool CreateCart_ShoppingCart(ref ExtCore_XmlTextWriter xmltextwriter)
        {
            xmltextwriter.WriteStartElement("shopping-cart");
            CreateCart_ShoppingCart_Items(ref xmltextwriter);
            CreateCart_ShoppingCart_MerchantPrivateData(ref xmltextwriter);
            xmltextwriter.WriteEndElement();
            return true;
        }


        //------------------------------------------------------------------
        // Obtain shopping cart items from the cart collection
        //------------------------------------------------------------------
        public bool CreateCart_ShoppingCart_Item(ref ExtCore_XmlTextWriter xmltextwriter)
        {
            // Tuple slots map as String1 name, String2 description, Object3 unit price (a boxed
            // decimal), Object4 quantity and Object5 merchant item id, the last two written
            // through ToString.
            for (int intItemIndex = 0; intItemIndex < CartItems.Count; intItemIndex++)
            {
                ExtCore_Tuple PaymentItem = (ExtCore_Tuple)CartItems[intItemIndex];

                decimal decimalPrice = (decimal)PaymentItem.Object3;

                xmltextwriter.WriteStartElement("item");
                xmltextwriter.WriteElementString("item-name", PaymentItem.String1);
                xmltextwriter.WriteElementString("item-description", PaymentItem.String2);
                xmltextwriter.WriteStartElement("unit-price");
                xmltextwriter.WriteAttributeString("currency", "USD");
                xmltextwriter.WriteString(decimalPrice.ToString("############.00"));
                xmltextwriter.WriteEndElement();    // - unit-price
                xmltextwriter.WriteElementString("quantity", PaymentItem.Object4.ToString());
                xmltextwriter.WriteElementString("merchant-item-id", PaymentItem.Object5.ToString());
                xmltextwriter.WriteEndElement();    // - item
            }
            return true;
        }

        //------------------------------------------------------------------
        // Obtain shopping cart items from the cart collection
        //------------------------------------------------------------------
        public bool CreateCart_ShoppingCart_Items(ref ExtCore_XmlTextWriter xmltextwriter)
        {
            // Wraps the item elements; an empty cart still produces an empty items element.
            xmltextwriter.WriteStartElement("items");
            CreateCart_ShoppingCart_Item(ref xmltextwriter);
            xmltextwriter.WriteEndElement();    // - items
            return true;
        }

        //---------------------------------------------------
        // Attach customer ID to response
        //---------------------------------------------------
        public bool CreateCart_ShoppingCart_MerchantPrivateData(ref ExtCore_XmlTextWriter xmltextwriter)
        {
            // Customer id and client IP are sent as merchant-private-data inside the cart.
            xmltextwriter.WriteStartElement("merchant-private-data");
            xmltextwriter.WriteStartElement("privateitems");
            xmltextwriter.WriteElementString("customerid", CustomerID);
            xmltextwriter.WriteElementString("userhostaddress", HTTP_REMOTE_IP_ADDR);
            xmltextwriter.WriteEndElement();    // - privateitems
            xmltextwriter.WriteEndElement();    // - merchant-private-data
            return true;
        }

        //---------------------------------------------------
        //-- Post the XML Cart
        //---------------------------------------------------
        public override ExtCore_CreditCardsResult ValidateCard()
        {
            return null;
        }

        //---------------------------------------------------
        //-- Post the XML Cart
        //---------------------------------------------------
        public override bool ValidateCard(out string strAuthMessage)
        {
            // The cart is rebuilt from the current CartItems on each call.
            var tempCart = CreateCart();
            return ValidateCard_XMLPost(tempCart, out strAuthMessage);
        }

        //---------------------------------------------------
        // POST XML to service.
        // Google now has TLS 1.2 required.
        //---------------------------------------------------
        public bool ValidateCard_XMLPost(String strXml, out string strAuthMessage)
        {
            String strResponse = "";
            String authHeaderValue = "";
            String strUrl = "";
            // CreateCart decodes the writer's bytes with Encoding.UTF8, so a byte-order mark
            // written to the stream would arrive as a leading character. This step runs outside
            // the try, so an empty string throws ArgumentOutOfRangeException to the caller.
            strXml = strXml.Remove(0, 1);   // -- drop the leading character
            // Basic credentials: merchant id and key joined by a colon, ASCII-encoded, then
            // Base64, sent in the Authorization header below.
            authHeaderValue = Convert.ToBase64String(Encoding.ASCII.GetBytes(AuthorizeMerchantID + ":" + AuthorizeMerchantKey));
            strResponse = "";

            // TestOnly selects the sandbox host; in both cases the merchant id is appended to the
            // path.
            if (TestOnly)
            {
                strUrl = "https://sandbox.google.com/checkout/api/checkout/v2/merchantCheckout/Merchant/" + AuthorizeMerchantID;
            }
            else
            {
                strUrl = "https://checkout.google.com/api/checkout/v2/merchantCheckout/Merchant/" + AuthorizeMerchantID;
            }
            // The body is ASCII-encoded, so any non-ASCII character in item names or descriptions
            // is sent as '?'; ContentLength below is taken from this array.
            var data = Encoding.ASCII.GetBytes(strXml);


            try
            {
                // ServicePointManager.SecurityProtocol is process-wide, so forcing TLS 1.2 here
                // also applies to other HttpWebRequest connections opened later in the process.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                var product_info_request = WebRequest.Create(strUrl);

                product_info_request.Method = "POST";
                // Must equal the byte count written to the request stream below, or the request
                // fails.
                product_info_request.ContentLength = data.Length;
                product_info_request.Headers.Add("Authorization", "Basic " + authHeaderValue);
                product_info_request.ContentType = "application/xml;charset=UTF-8";


                Stream stream = product_info_request.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();

                // GetResponse throws WebException for error status codes, so those replies end in
                // the catch rather than being parsed.
                StreamReader reader = new StreamReader(((HttpWebResponse)product_info_request.GetResponse()).GetResponseStream());
                strResponse = reader.ReadToEnd();
                reader.Close();
            }
            catch (Exception error)
            {
                // The auth message combines the source location and the exception text, and false
                // is returned without any parsing.
                strAuthMessage = ExtCore_Debug.GetSourceLoc("ValidateCard_XMLPost", @"C:\Users\developer\source\repos\Ext.SybeTro\Ext.ExtCoreExtension\ExtCoreExtension\Source\ExtCore_CreditCard\ExtCore_CreditCard_GoogleCheckOut.CS", 320) + "\n" + error.GetMessage();
                return false;
            }
            return ValidateCard_XMLPost_GetResponse(strResponse, out strAuthMessage);
        }

        //------------------------------------------------------
        //-- Parse Google Check Out Response.
        //------------------------------------------------------
        public bool ValidateCard_XMLPost_GetResponse(String strXml, out string strAuthMessage)
        {
            bool flgReturn = false;
            String strRedirectUrl = "";
            // The raw reply fills the out parameter first; it is replaced at the end by the
            // redirect URL or an empty string.
            strAuthMessage = strXml;
            //============================================
            //<?xml version="1.0" encoding="UTF-8" standalone="yes"?>
            //<checkout-redirect xmlns="http://checkout.google.com/schema/2">
            //<serial-number> 752c76a1-b16f-4795-a0c5-2a93bf3bfc73 </serial-number>
            //<redirect-url>https://sandbox.google.com/checkout/buy/41ODzxq7LqL8JIsGaKQ3z3aJ_z7eiTLjx88GaqoFtXq4ZhA?mrs=752c76a1-b16f-4795-a0c5-2a93bf3bfc73</redirect-url>
            //</checkout-redirect>
            //============================================

            ExtCore_XmlDocument xmlCART_RESPONSE = new ExtCore_XmlDocument(context);
            // With no resolver, loading does not fetch DTDs or other external resources named in
            // the reply.
            xmlCART_RESPONSE.XmlResolver = null;
            // Malformed XML throws XmlException here, which is not caught and reaches the
            // ValidateCard caller.
            xmlCART_RESPONSE.LoadXml(strXml);

            // Only top-level nodes and their direct children are searched, matched by Name; if
            // several redirect-url elements exist, the last one wins.
            foreach (System.Xml.XmlNode xmlnode_Header in xmlCART_RESPONSE.ChildNodes)
            {
                if (xmlnode_Header.Name == "checkout-redirect")
                {
                    foreach (System.Xml.XmlNode xmlnode_redirect in xmlnode_Header.ChildNodes)
                    {
                        if (xmlnode_redirect.Name == "redirect-url")
                        {
                            strRedirectUrl = xmlnode_redirect.InnerText;
                            flgReturn = true;
                        }
                    }
                }
            }
            // When no redirect-url is found the method returns false with an empty message, and
            // the raw reply is not kept.
            strAuthMessage = strRedirectUrl;
            return flgReturn;
        }


    }
}
