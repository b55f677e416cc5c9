/*
 * Authorizes a card against the ICSAccess gateway with a single form POST. ValidateCard with an
 * out message copies card, amount, customer and address data from inherited fields into a
 * name/value collection, posts it to the test or live endpoint chosen by TestOnly, and splits the
 * ampersand-separated reply into the inherited NameValueCollectionResponse. Approval requires a
 * resultcode of "00". Exceptions raised during the exchange become a false return with their text
 * in Result_ErrorDesc, while a blank State throws before any request is sent.
 */
using System;
using System.Collections.Specialized;
using System.Text;

namespace ExtCore.Extension
{
    public class ExtCore_CreditCard_ICSAccess : ExtCore_CreditCard
    {

        public new ExtCore_Context context
        {
            get { return base.context; }
        }


        //----------------------------------------------------------------------------------
        //--- Constructor
        //----------------------------------------------------------------------------------
        public ExtCore_CreditCard_ICSAccess(ExtCore_Context context)
            : base(context)
        {
        }


        //---------------------------------------------------
        public override ExtCore_CreditCardsResult ValidateCard()
        {
            // Returns null; all gateway work happens in the overload with an out message.
            return null;
        }


        //-------------------------------------------------------
        //--- Build the post data and send it to ICSAccess
        //-------------------------------------------------------
        public override bool ValidateCard(out string strAuthMessage)
        {
            bool flgReturn = false;

            string strRespBody = "";
            string strUrl;
            //===================================================
            // used by Merchant Account ICSAccess Communication
            //===================================================
            ExtCore_WebClient Client = new ExtCore_WebClient(context);
            NameValueCollection postData = new NameValueCollection(30);

            strUrl = "";
            // TestOnly selects the testing script; otherwise the live gate script is used.
            if (TestOnly)
            {
                strUrl = "https://secure.icsaccess.com/trans/testing.cgi";
            }
            else
            {
                strUrl = "https://secure.icsaccess.com/trans/gate.cgi";
            }
            //-- ICSID
            if (AuthorizeIcsID != "")
            {
                postData.Add("icsid", AuthorizeIcsID);
            }
            postData.Add("userid", AuthorizeLoginID);
            postData.Add("storeid", AuthorizeStoreID);
            postData.Add("version", "3.0");
            postData.Add("transtype", "NA");
            postData.Add("account", CardNumber);
            // Expiration is the two-digit month followed by the two-digit year, with no separator.
            postData.Add("expdate", ExpirationMonthMM + ExpirationYearyy);
            postData.Add("cvvcode", CardCVVCode);
            // Same custom format as the tax below: 12.5 becomes "12.50" and 0 becomes ".00".
            postData.Add("amount", Amount.ToString("############.00"));
            postData.Add("trackingid", OrderTrackingOrInvoiceID);
            postData.Add("tax", Tax.ToString("############.00"));
            postData.Add("firstname", FirstName);
            postData.Add("lastname", LastName);
            postData.Add("address", Address1);
            postData.Add("city", City);
            // A blank State throws ExtCore_Exception outside the try, so it reaches the caller
            // before anything is sent; a null State throws NullReferenceException on Trim.
            if (State.Trim() == "")
                throw new ExtCore_Exception(null, @"C:\Users\developer\source\repos\Ext.SybeTro\Ext.ExtCoreExtension\ExtCoreExtension\Source\ExtCore_CreditCard\ExtCore_CreditCard_ICSAccess.CS", "ValidateCard", 158);
            postData.Add("state", State);
            postData.Add("zip", Zip);
            postData.Add("country", NationCode);
            postData.Add("phone", Phone);
            postData.Add("email", EmailAddress);
            // invoice is always "1"; the order reference travels in trackingid.
            postData.Add("invoice", "1");
            postData.Add("ipaddress", HTTP_REMOTE_IP_ADDR);

            try
            {
                Client.BaseAddress = strUrl;

                var responseData = Client.UploadValues(Client.BaseAddress, "POST", postData);

                strRespBody = Encoding.ASCII.GetString(responseData);

                // A reply like "resultcode=00&resulttext=APPROVED" yields two entries. A segment
                // without '=' is stored with an empty value, and one containing two '=' splits
                // into three parts and is skipped.
                foreach (string oneLine in strRespBody.Split('&'))
                {
                    var oneField = oneLine.Split('=');
                    if (oneField.Length == 2)
                    {
                        // Add appends rather than replaces, and the NameValueCollection indexer
                        // joins repeated keys with commas, so the "00" test below matches only
                        // when the collection holds a single resultcode value.
                        NameValueCollectionResponse.Add(oneField[0], oneField[1]);
                    }
                    else if (oneField.Length == 1)
                    {
                        NameValueCollectionResponse.Add(oneField[0], "");
                    }
                }
                //-- Parse result
                if (NameValueCollectionResponse["resultcode"] == "00")
                {
                    strAuthMessage = NameValueCollectionResponse["resulttext"];
                    flgReturn = true;
                }
                else
                {

                    // With no usable resultcode the whole raw body becomes the message, so the
                    // caller can see what came back.
                    if (NameValueCollectionResponse["resultcode"] == null || NameValueCollectionResponse["resultcode"] == "")
                    {
                        strAuthMessage = "Raw Response: " + strRespBody;
                    }
                    else
                    {
                        strAuthMessage = "Resultcode [" + NameValueCollectionResponse["resultcode"] + " ] " + NameValueCollectionResponse["resulttext"];
                    }
                    flgReturn = false;
                }
            }
            catch (Exception Err)
            {
                // Result_ErrorDesc is set only on this path; a declined reply leaves it unchanged.
                strAuthMessage = "(ICSAccess) Communication error processing request";
                Result_ErrorDesc = "Exception:\n" + Err.GetMessage();
                flgReturn = false;
            }
            return flgReturn;
        }
    }
}
