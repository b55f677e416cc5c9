/*
 * Turns the card holder and payment fields inherited from ExtCore_CreditCard into a donation
 * request, sends it over HTTPS and reports whether the gateway accepted it. ValidateCard(out)
 * drives the flow: Request_Post_Donations fills an ExtCore_Json_Anedot_Donation, RSA-encrypting
 * the card number, and serializes it; SendBuffer wraps that JSON, posts it with Basic
 * authentication and turns the HTTP status into a success object, an error object or null.
 * ValidateCard then maps that object onto an ExtCore_CreditCardsResult and copies its outcome into
 * the inherited Result_* fields. TestOnly switches both the endpoint and the public key between
 * the sandbox and live pairs.
 */
using System;
using Newtonsoft.Json;
using System.IO;
using System.Net;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace ExtCore.Extension
{
    public class ExtCore_CreditCard_Anedot : ExtCore_CreditCard
    {
        /// <summary>
        /// Hides the base context with a read-only view of the same object, and JsonIgnore keeps it
        /// out of any JSON produced from this class.
        /// </summary>
        [JsonIgnore]
        public new ExtCore_Context context
        {
            get
            {
                return base.context;
            }
        }

        // Signals that the asynchronous response has been read
        private ManualResetEvent AllDone = new ManualResetEvent(false);

        #region Constructor
        public ExtCore_CreditCard_Anedot(ExtCore_Context context) : base(context)
        {
        }
        #endregion

        #region Encrypt Credit Card
        public string EncryptCreditCard(string strToEncrypt)
        {
            string strPublicKey = "<RSAKeyValue><Modulus>";
            if (TestOnly == true)
            {
                strPublicKey = strPublicKey + "MIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEAvWpIQFjQQCPpaIlJKpegirp5kLkzLB1AxHmnLk73D3TJbAGqr1QmlsWDBtMPMRpdzzUM7ZwX3kzhIuATV4Pe7RKp3nZlVmcrT0YCQXBrTwqZNh775z58GP2kZs+gVfNqBampJPzSB/hB62KkByhECn6grrRjiAVwJyZVEvs/2vrxaEpO+aE16emtX12RgI5JdzdOiNyZEQteU6zRBRJEocPWVxExaOpVVVJ5+UnW0LcalzA+lRGRTrQJ5JguAPiAOzRPTK/lYFFpCAl/F8wtoAVG1c8zO2NcQ0Pko+fmeidRFxJ/did2btV+9Mkze3mBphwFmvnxa35LF+Cs/XJHDwIDAQAB";
            }
            else
            {
                strPublicKey = strPublicKey + "MIICIjANBgkqhkiG9w0BAQEFAAOCAg8AMIICCgKCAgEArbfzH6vbRE/KogarZmUsRFIHb/Wei2Bqzsmk41civhgjBsWnjm+bawHiNGzMMQ4UXfGzdnkcQgKw0ivM7V2Iu79SHBVHxHl1yAWemP9m/1BiiQcVmU0zlwgkIbtvR5sfliyZUks9tCJamk7jzHCnLVQusCK7VtEBxODGKxTssasQy3MQCJ5bXJPhWyzlGSwMOuQJD4U8F7h8adKzLR+8oQvorsUEioB695py3DKVPBhJ1Tgg6Ex1qWiw7QZE5EB6AE/ivyNdedZH28v1Otfq+caT/QSeoV6d/+/SPzz3BtrtqbXticd35cc+GLPnic4cDqH6zkGlNLszkidRoacvVAF7GJQiY/p4yJr2kF0O4nd9SBpXSAZlb2PtFBggs8XTVwAAH333QSzXkOAne9qfXDR5iA8iEgOuAA+a8CD0kwXOJRLnwAsgZtjoN2mruXgaMJTU8SvhU2zEMv0ibq2IdHzoZO8Q8q7ush/iuu1+Bh2hhX1N0cMiRzPYQZK0Q3V7p3AXZqfehFYfb8LTDJ1CIZeHCAC07RFGgNTmJR5FXQwKk0So9CqlmWm85M3hDCO7tPCBOL1zCpn5EgAxegh16ONyu4/KPQqh9esd6JeuhMrxwSsyhXoQcqADrGKDN8XCpbWxijBNVlkgXiukSF3ISHCJ5JxO5x2lgIGe8UbQqFECAwEAAQ==";
            }

            strPublicKey = strPublicKey + "</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
            ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc("EncryptCreditCard", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Anedot.CS", 55), "0. strPublivKey=" + strPublicKey, ExtCore_EventLogEntryType.Information);
            var bytesToEncrypt = Encoding.UTF8.GetBytes(strToEncrypt);

            string strBase64Encrypted = "";
            using (var rsa = new RSACryptoServiceProvider(1024))
            {
                try
                {
                    rsa.FromXmlString(strPublicKey.ToString());
                    strBase64Encrypted = Convert.ToBase64String(rsa.Encrypt(bytesToEncrypt, false));
                }
                finally
                {
                    rsa.PersistKeyInCsp = false;
                }
            }
            ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc("EncryptCreditCard", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Anedot.CS", 79), "0. strBase64Encrypted=" + strBase64Encrypted, ExtCore_EventLogEntryType.Information);
            return strBase64Encrypted;
        }

        //https://stackoverflow.com/questions/28291239/convert-public-key-to-rsaparameters
        //https://stackoverflow.com/questions/26517931/how-to-encrypt-using-rsacryptoserviceprovider-to-binary-data-in-c-sharp-that-can?noredirect=1&lq=1
        public string EncryptCreditCard_FromModulus(string strToEncrypt)
        {
            // Trimming first means stray spaces around the card number are not encrypted along
            // with the digits.
            strToEncrypt = strToEncrypt.Trim();
            var bytesToEncrypt = Encoding.UTF8.GetBytes(strToEncrypt);
            // The key is built from a raw modulus and exponent, so no XML parsing is needed;
            // TestOnly picks the sandbox modulus, otherwise the live one.
            RSAParameters Key = new RSAParameters();
            if (TestOnly == true)
            {
                Key.Modulus = new byte[] { 189, 106, 72, 64, 88, 208, 64, 35, 233, 104, 137, 73, 42, 151, 160, 138, 186, 121, 144, 185, 51, 44, 29, 64, 196, 121, 167, 46, 78, 247, 15, 116, 201, 108, 1, 170, 175, 84, 38, 150, 197, 131, 6, 211, 15, 49, 26, 93, 207, 53, 12, 237, 156, 23, 222, 76, 225, 34, 224, 19, 87, 131, 222, 237, 18, 169, 222, 118, 101, 86, 103, 43, 79, 70, 2, 65, 112, 107, 79, 10, 153, 54, 30, 251, 231, 62, 124, 24, 253, 164, 102, 207, 160, 85, 243, 106, 5, 169, 169, 36, 252, 210, 7, 248, 65, 235, 98, 164, 7, 40, 68, 10, 126, 160, 174, 180, 99, 136, 5, 112, 39, 38, 85, 18, 251, 63, 218, 250, 241, 104, 74, 78, 249, 161, 53, 233, 233, 173, 95, 93, 145, 128, 142, 73, 119, 55, 78, 136, 220, 153, 17, 11, 94, 83, 172, 209, 5, 18, 68, 161, 195, 214, 87, 17, 49, 104, 234, 85, 85, 82, 121, 249, 73, 214, 208, 183, 26, 151, 48, 62, 149, 17, 145, 78, 180, 9, 228, 152, 46, 0, 248, 128, 59, 52, 79, 76, 175, 229, 96, 81, 105, 8, 9, 127, 23, 204, 45, 160, 5, 70, 213, 207, 51, 59, 99, 92, 67, 67, 228, 163, 231, 230, 122, 39, 81, 23, 18, 127, 118, 39, 118, 110, 213, 126, 244, 201, 51, 123, 121, 129, 166, 28, 5, 154, 249, 241, 107, 126, 75, 23, 224, 172, 253, 114, 71, 15 };
            }
            else
            {
                Key.Modulus = new byte[] { 173, 183, 243, 31, 171, 219, 68, 79, 202, 162, 6, 171, 102, 101, 44, 68, 82, 7, 111, 245, 158, 139, 96, 106, 206, 201, 164, 227, 87, 34, 190, 24, 35, 6, 197, 167, 142, 111, 155, 107, 1, 226, 52, 108, 204, 49, 14, 20, 93, 241, 179, 118, 121, 28, 66, 2, 176, 210, 43, 204, 237, 93, 136, 187, 191, 82, 28, 21, 71, 196, 121, 117, 200, 5, 158, 152, 255, 102, 255, 80, 98, 137, 7, 21, 153, 77, 51, 151, 8, 36, 33, 187, 111, 71, 155, 31, 150, 44, 153, 82, 75, 61, 180, 34, 90, 154, 78, 227, 204, 112, 167, 45, 84, 46, 176, 34, 187, 86, 209, 1, 196, 224, 198, 43, 20, 236, 177, 171, 16, 203, 115, 16, 8, 158, 91, 92, 147, 225, 91, 44, 229, 25, 44, 12, 58, 228, 9, 15, 133, 60, 23, 184, 124, 105, 210, 179, 45, 31, 188, 161, 11, 232, 174, 197, 4, 138, 128, 122, 247, 154, 114, 220, 50, 149, 60, 24, 73, 213, 56, 32, 232, 76, 117, 169, 104, 176, 237, 6, 68, 228, 64, 122, 0, 79, 226, 191, 35, 93, 121, 214, 71, 219, 203, 245, 58, 215, 234, 249, 198, 147, 253, 4, 158, 161, 94, 157, 255, 239, 210, 63, 60, 247, 6, 218, 237, 169, 181, 237, 137, 199, 119, 229, 199, 62, 24, 179, 231, 137, 206, 28, 14, 161, 250, 206, 65, 165, 52, 187, 51, 146, 39, 81, 161, 167, 47, 84, 1, 123, 24, 148, 34, 99, 250, 120, 200, 154, 246, 144, 93, 14, 226, 119, 125, 72, 26, 87, 72, 6, 101, 111, 99, 237, 20, 24, 32, 179, 197, 211, 87, 0, 0, 31, 125, 247, 65, 44, 215, 144, 224, 39, 123, 218, 159, 92, 52, 121, 136, 15, 34, 18, 3, 174, 0, 15, 154, 240, 32, 244, 147, 5, 206, 37, 18, 231, 192, 11, 32, 102, 216, 232, 55, 105, 171, 185, 120, 26, 48, 148, 212, 241, 43, 225, 83, 108, 196, 50, 253, 34, 110, 173, 136, 116, 124, 232, 100, 239, 16, 242, 174, 238, 178, 31, 226, 186, 237, 126, 6, 29, 161, 133, 125, 77, 209, 195, 34, 71, 51, 216, 65, 146, 180, 67, 117, 123, 167, 112, 23, 102, 167, 222, 132, 86, 31, 111, 194, 211, 12, 157, 66, 33, 151, 135, 8, 0, 180, 237, 17, 70, 128, 212, 230, 37, 30, 69, 93, 12, 10, 147, 68, 168, 244, 42, 165, 153, 105, 188, 228, 205, 225, 12, 35, 187, 180, 240, 129, 56, 189, 115, 10, 153, 249, 18, 0, 49, 122, 8, 117, 232, 227, 114, 187, 143, 202, 61, 10, 161, 245, 235, 29, 232, 151, 174, 132, 202, 241, 193, 43, 50, 133, 122, 16, 114, 160, 3, 172, 98, 131, 55, 197, 194, 165, 181, 177, 138, 48, 77, 86, 89, 32, 94, 43, 164, 72, 93, 200, 72, 112, 137, 228, 156, 78, 231, 29, 165, 128, 129, 158, 241, 70, 208, 168, 81 };
            }
            Key.Exponent = new byte[] { 1, 0, 1 };

            // Encrypt with false selects PKCS#1 v1.5 padding rather than OAEP. The padding is
            // random, so the same card number gives different Base64 text on each call. The
            // plaintext must be at least 11 bytes shorter than the modulus, or Encrypt throws.
            var rsa = new RSACryptoServiceProvider();
            rsa.ImportParameters(Key);
            return Convert.ToBase64String(rsa.Encrypt(bytesToEncrypt, false));

        }

        private void GetRequestStreamCallBack(IAsyncResult iasyncresult)
        {
            var webrequest = (HttpWebRequest)iasyncresult.AsyncState;
            var stream = webrequest.EndGetRequestStream(iasyncresult);
            var json = Request_Post_Donations();
            byte[] SerializedJsonObject = Encoding.UTF8.GetBytes(json);
            stream.Write(SerializedJsonObject, 0, SerializedJsonObject.Length);
            stream.Close();

            webrequest.BeginGetResponse(GetResponseCallBack, webrequest);
        }

        // Read the response and signal completion
        private void GetResponseCallBack(IAsyncResult iasyncresult)
        {
            var webrequest = (HttpWebRequest)iasyncresult.AsyncState;
            Stream streamResponse = null;
            var response = (HttpWebResponse)webrequest.EndGetResponse(iasyncresult);
            streamResponse = response.GetResponseStream();

            var streamRead = new StreamReader(streamResponse);
            var responseString = streamRead.ReadToEnd();

            streamResponse.Close();
            streamRead.Close();
            response.Close();

            AllDone.Set();
        }
        #endregion

        #region JSON Request and Response (Anedot)
        //https://docs.anedot.com/harvest-integrations#create-a-donation
        public string Request_Post_Donations()
        {
            // Builds the donation body from this object's inherited fields and returns it as JSON
            // without the outer "donation" wrapper, which SendBuffer adds.
            var flgIsNumber = false;

            int intMM;
            int intYY;
            string strJSON = "";

            string cardtype = "";

            ExtCore_Json_Anedot_Donation extCore_Json_Anedot_Donation = new ExtCore_Json_Anedot_Donation(context);

            extCore_Json_Anedot_Donation.first_name = this.FirstName;
            extCore_Json_Anedot_Donation.last_name = this.LastName;
            extCore_Json_Anedot_Donation.amount_in_dollars = this.Amount;

            // Maps the internal frequency type id to the gateway's frequency value. For example,
            // an id of 49229 gives 3 and 49226 gives 12. Any id not listed falls to the default
            // and gets 0, the same value as the one-time case.
            switch (this.FrequencyTypeId)
            {
                case 49225://'R - Recurring (1 Time)
                    extCore_Json_Anedot_Donation.frequency = 0;
                    break;

                case 49228://'M - Monthly
                    extCore_Json_Anedot_Donation.frequency = 1;
                    break;

                case 49229://'Q - Quarterly
                    extCore_Json_Anedot_Donation.frequency = 3;
                    break;

                case 49226://'Y - Yearly
                    extCore_Json_Anedot_Donation.frequency = 12;
                    break;

                default:
                    extCore_Json_Anedot_Donation.frequency = 0;
                    break;
            }

            // Card fields are filled only when PaymentMethodID is 3. Otherwise the card number,
            // type, code and expiry stay at the donation object's defaults.
            if (this.PaymentMethodID == 3)
            {
                extCore_Json_Anedot_Donation.encrypted_card_number = EncryptCreditCard_FromModulus(this.CardNumber);
                // Card brands are sent as lower-case gateway names. A card that GetCardType
                // reports as any other type gets an empty card_type.
                switch (ExtCore_CreditCardUtil.GetCardType(context, this.CardNumber))
                {
                    case ExtCore_CreditCardUtil.CardType.Visa:
                        cardtype = "visa";
                        break;
                    case ExtCore_CreditCardUtil.CardType.MasterCard:
                        cardtype = "master";
                        break;
                    case ExtCore_CreditCardUtil.CardType.Discover:
                        cardtype = "discover";
                        break;
                    case ExtCore_CreditCardUtil.CardType.AmericanExpress:
                        cardtype = "american_express";
                        break;
                    default:
                        cardtype = "";
                        break;
                }
                extCore_Json_Anedot_Donation.card_type = cardtype;
                extCore_Json_Anedot_Donation.card_code = this.CardCVVCode;
                intMM = ExtCore_Int32.Parse(context, this.ExpirationMonthMM, out flgIsNumber);
                if (flgIsNumber == false)
                {
                    extCore_Json_Anedot_Donation.card_month = intMM;
                }
                flgIsNumber = false;
                intYY = ExtCore_Int32.Parse(context, this.ExpirationYearyy, out flgIsNumber);
                if (flgIsNumber == false)
                {
                    extCore_Json_Anedot_Donation.card_year = intYY;
                }
            }

            extCore_Json_Anedot_Donation.street = this.Address1;
            extCore_Json_Anedot_Donation.city = this.City;
            extCore_Json_Anedot_Donation.state = this.State;
            extCore_Json_Anedot_Donation.zip = this.Zip;
            extCore_Json_Anedot_Donation.email = this.EmailAddress;
            extCore_Json_Anedot_Donation.phone = this.Phone;
            // Every donation built here is marked as a card-not-present sale.
            extCore_Json_Anedot_Donation.source = "card_not_present";

            // Serialize the c# object into JSON
            try
            {
                // If serialization throws, the exception is swallowed and an empty string is
                // returned, so callers get "" rather than an error.
                strJSON = ExtCore_JsonUtil.SerializeObject(context, extCore_Json_Anedot_Donation);
            }
            catch (Exception)
            {
                strJSON = "";
            }
            // Sandbox runs log the outgoing JSON. The CVV is replaced only as a quoted value, such
            // as "123" becoming "***". The masking step is skipped when the CVV is empty, because
            // replacing a pair of empty quotes would blank every empty value in the log.
            if (TestOnly == true)
            {
                var strLogJSON = string.IsNullOrEmpty(this.CardCVVCode) ? strJSON : strJSON.Replace("\"" + this.CardCVVCode + "\"", "\"***\"");
                ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc("Request_Post_Donations", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Anedot.CS", 498), "[TestOnly]! strJSON=\n" + strLogJSON, ExtCore_EventLogEntryType.Information);
            }
            return strJSON;
        }

        /// <summary>
        /// Posts the donation JSON and returns the parsed reply. The result is an
        /// ExtCore_Json_Anedot_Donation_Response for 200 to 206, an
        /// ExtCore_Json_Anedot_Donation_Response_Error for 422, or null for any other status.
        /// intStatusCode reports the HTTP status, or 0 if reading it failed.
        /// </summary>
        public object SendBuffer(string strJSON, out bool flgCommError, out int intStatusCode)
        {
            intStatusCode = 0;
            byte[] dataBuffer;
            object objectJson = null;
            HttpWebRequest objRequest;
            HttpWebResponse objResponse = null;

            var strHeader = "";
            flgCommError = false;

            string strURL = "";
            string strResponse = "";
            string strOut = "";
            strResponse = "";
            //Enable TLS 1.2
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // AuthorizeIcsID is used as the campaign segment of the path. It is trimmed so
            // surrounding spaces do not end up in the URL.
            if (this.TestOnly == true)
                strURL = strURL + "https://api.anedot-sandbox.com/v2/campaigns/" + AuthorizeIcsID.Trim() + "/donations";
            else
                strURL = strURL + "https://api.anedot.com/v2/campaigns/" + AuthorizeIcsID.Trim() + "/donations";

            strOut = "{ \"donation\": " + strJSON + " }";
            strHeader = "";

            // Basic credentials are the trimmed login id and store id joined by a colon, then
            // UTF-8 encoded and Base64 encoded. For example, "abc" and "xyz" become "abc:xyz" and
            // then "YWJjOnh5eg==".
            strHeader = AuthorizeLoginID.Trim() + ":" + AuthorizeStoreID.Trim();
            strHeader = Convert.ToBase64String(Encoding.UTF8.GetBytes(strHeader));

            // The body is encoded as ASCII, so any non-ASCII character in names or addresses is
            // sent as '?'.
            dataBuffer = new ASCIIEncoding().GetBytes(strOut.Trim());
            objRequest = (HttpWebRequest)WebRequest.Create(new System.Uri(strURL));
            objRequest.Accept = "application/json";
            objRequest.ContentType = "application/json";
            objRequest.Headers.Add("Authorization", "Basic " + strHeader);
            objRequest.Method = "POST";

            // The body must be written and the request stream closed before GetResponse is called,
            // because the stream is what carries the POST data.
            Stream outstreamLocal = objRequest.GetRequestStream();
            outstreamLocal.Write(dataBuffer, 0, dataBuffer.Length);
            outstreamLocal.Close();

            try
            {
                // HttpWebRequest throws WebException for non-success statuses such as 401 or 422.
                // When the exception carries a response, that response is used so its JSON body
                // can still be read. When there is none, as with a DNS failure or timeout, the
                // exception is rethrown with its original stack trace.
                objResponse = (HttpWebResponse)objRequest.GetResponse();
            }
            catch (WebException e)
            {
                var response = e.Response as HttpWebResponse;
                if (response == null)
                {
                    ExceptionDispatchInfo.Capture(e).Throw();
                }

                objResponse = response;
            }

            using (Stream stream = objResponse.GetResponseStream())
            {
                using (StreamReader sr = new StreamReader(stream))
                {
                    // The body is read before the status code is taken and before the response is
                    // closed, so it stays available for the switch below even after objResponse is
                    // closed.
                    strResponse = sr.ReadToEnd();
                }

                try
                {
                    intStatusCode = SendBuffer_GetStatusCode(objResponse);
                }
                catch (Exception e)
                {
                    ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc("SendBuffer", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Anedot.CS", 635), "Anedot 1.8 json response=\n" + strResponse + "\n StatusCode = " + objResponse.StatusCode + "\n Error:" + e.Message, ExtCore_EventLogEntryType.Information);
                }
                objResponse.Close();
            }


            switch (intStatusCode)
            {
                case 200:
                case 201:
                case 202:
                case 203:
                case 204:
                case 205:
                case 206:
                    objectJson = JsonConvert.DeserializeObject<ExtCore_Json_Anedot_Donation_Response>(strResponse);
                    break;
                // 422 bodies have their "base" key renamed first, so they deserialize into the
                // error type, whose list of full messages ValidateCard reads.
                case 422:
                    strResponse = SendBuffer_AdjustErrorMessageForJSON(strResponse);
                    objectJson = JsonConvert.DeserializeObject<ExtCore_Json_Anedot_Donation_Response_Error>(strResponse);
                    break;
                // 401 produces no object. ValidateCard checks the status code itself to report the
                // login failure.
                case 401:
                    string strWarningMessage = "401 - Unauthorized Anedot Login \"" + this.AuthorizeLoginID + "\"\n" +
                        "please check the Anedot API token and userid are valid.\n\n" +
                        "See kb: http://help.example/kb/?action=view&kb=351&cat=1";
                    objectJson = null;
                    break;
                default:
                    objectJson = null;
                    break;
            }
            ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc("SendBuffer", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Anedot.CS", 693), "objectJson SHOULD BE CREATED" + intStatusCode.ToString() + "\nRaw Reponse:" + strResponse, ExtCore_EventLogEntryType.Information);
            return objectJson;
        }

        // ' <summary>
        // ' There are "base" element in anedot, which is NOT allowed as a variable name with .net/csharp serializer / deser
        // ' We need to replace 'base' with '_base' before we deserizlize (see class 'ExtCore_Json_ResponsePostHolder' for defn of this object
        // ' </summary>
        // ' <param name="Response">a string containing all the Anedot JSON which needs to be fixed.</param>
        private string SendBuffer_AdjustErrorMessageForJSON(string str)
        {
            // Replaces every quoted "base" token, keys and values alike. For example,
            // {"errors":{"base":["Card declined"]}} becomes {"errors":{"_base":["Card
            // declined"]}}.
            string ret_str;
            ret_str = str.Replace("\"base\"", "\"_base\"");
            return ret_str;
        }

        /// <summary>
        /// Returns the status code for the GetResponse cal made to anedot.com over http
        /// Status codes that anedot.com will use to communicate back
        /// </summary>
        /// <param name="httpwebresponse"></param>
        /// <returns></returns>
        //            // '200 OK - The customer ID was created
        //            // '422 Unprocessable Entity - a bad value was passed during creation, see the JSON message.
        //            // '          This might be an 'error'.  An "error" means no processing occurred. OR
        //            // '          This might be an 'exception' i.e. credit card did not approve, etc. Further down the
        // '          processing pipleine.
        //            // '401 - Unauthorized
        public int SendBuffer_GetStatusCode(HttpWebResponse httpwebresponse)
        {
            // All three branches do the same thing: each returns the numeric HTTP status, such as
            // 201 for Created or 401 for Unauthorized.
            var intStatusCode = 0;
            if (httpwebresponse.StatusCode == HttpStatusCode.Unauthorized)
            {
                intStatusCode = (int)httpwebresponse.StatusCode;
            }
            else if (httpwebresponse.StatusCode == HttpStatusCode.Created)
            {
                intStatusCode = (int)httpwebresponse.StatusCode;
            }
            else
            {
                intStatusCode = (int)httpwebresponse.StatusCode;
            }
            return intStatusCode;

        }
        #endregion

        #region Validate Credit Card
        /// <summary>
        /// Validate Credit card using anedot post method
        /// </summary>
        /// <returns>always null</returns>
        public override ExtCore_CreditCardsResult ValidateCard()
        {
            return null;
        }

        /// <summary>
        /// Runs one donation post and reports whether it was authorized; strAuthMessage gets the
        /// confirm message. The order of the checks matters. The 401 test must come before the type
        /// tests, because a 401 yields a null object that would otherwise land in the
        /// unknown-object branch.
        /// </summary>
        public override bool ValidateCard(out string strAuthMessage)
        {
            bool flgCommError;

            ExtCore_CreditCardsResult ret = new ExtCore_CreditCardsResult(context);
            ret.Authorized = false;
            ret.ConfirmMessage = "";

            ExtCore_Json_Anedot_Donation_Response extCore_Json_Anedot_Donation_Response = null;
            //        '// *** Sends JSON thru the communications layer
            object o = null;
            string strErrorMsgTotal = "";
            int intStatusCode = 0;
            // The request body is built at call time, so the inherited card and address fields
            // must already be set before ValidateCard is called.
            o = SendBuffer(this.Request_Post_Donations(), out flgCommError, out intStatusCode);

            if (flgCommError == true)
            {
                ret.Authorized = false;
                ret.ConfirmMessage = "(Anedot) Communication error processing request";
                ret.AddError(ExtCore_Debug.GetSourceLoc("ValidateCard", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Anedot.CS", 798), "CommError", "Anedot/Donation Communication Error");
                ret.SubscriptionId = "";
                ret.CustomerReferenceId = "";
                ret.TransactionReferenceId = "";
                strErrorMsgTotal = Result_ErrorDesc;
                base.AddError(ExtCore_Debug.GetSourceLoc("ValidateCard", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Anedot.CS", 811), "CommError", "Anedot/Donation Communication Error");
            }
            else if (intStatusCode == 401)
            {
                ret.Authorized = false;
                ret.ConfirmMessage = "(Anedot) Login Unauthorized error processing request";
                ret.AddError(ExtCore_Debug.GetSourceLoc("ValidateCard", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Anedot.CS", 818), "CommError", "Anedot/Donation Login Error");
                ret.SubscriptionId = "";
                ret.CustomerReferenceId = "";
                ret.TransactionReferenceId = "";
                strErrorMsgTotal = Result_ErrorDesc;
                base.AddError(ExtCore_Debug.GetSourceLoc("ValidateCard", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Anedot.CS", 830), "CommError", "Anedot/Donation Communication Error");
            }
            else if (o is ExtCore_Json_Anedot_Donation_Response_Error)
            {
                // 422, Error message
                foreach (var str in ((ExtCore_Json_Anedot_Donation_Response_Error)o).errors.full_messages)
                {
                    if (strErrorMsgTotal == "")
                    {
                        strErrorMsgTotal = str;
                    }
                    else
                    {
                        strErrorMsgTotal = strErrorMsgTotal + " " + str;
                    }
                    ret.AddError(ExtCore_Debug.GetSourceLoc("ValidateCard", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Anedot.CS", 881), "Error", strErrorMsgTotal);
                }
                ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc("ValidateCard", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Anedot.CS", 885), "Error messages=\n" + strErrorMsgTotal, ExtCore_EventLogEntryType.Information);
                ret.Authorized = false;
                ret.SubscriptionId = "";
                ret.CustomerReferenceId = "";
                ret.TransactionReferenceId = "";
            }
            else if (o is ExtCore_Json_Anedot_Donation_Response)
            {
                ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc("ValidateCard", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Anedot.CS", 897), "objectJson is NOT Null", ExtCore_EventLogEntryType.Information);
                // A successful reply always yields Authorized true. A missing donation number is
                // replaced with placeholder text, so TransactionReferenceId is never empty on
                // success.
                extCore_Json_Anedot_Donation_Response = (ExtCore_Json_Anedot_Donation_Response)o;
                if (string.IsNullOrEmpty(extCore_Json_Anedot_Donation_Response.number))
                {
                    extCore_Json_Anedot_Donation_Response.number = "Anedot TransRef Missing";//Sometimes, there is no donationid number. Setting up this defaullt message, so, our validation does not get screwed up.
                }
                ret.Authorized = true;
                ret.ConfirmMessage = "Authorization Success";
                ret.SubscriptionId = "";
                ret.CustomerReferenceId = "";
                ret.TransactionReferenceId = extCore_Json_Anedot_Donation_Response.number;
                strErrorMsgTotal = "No Errors";
            }
            else
            {
                // This branch is reached for a null result: statuses other than 2xx, 401 and 422,
                // or a status of 0 when it could not be read.
                ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc("ValidateCard", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Anedot.CS", 930), "objectJson IS Null", ExtCore_EventLogEntryType.Information);
                ret.Authorized = false;
                ret.ConfirmMessage = "(Anedot) Unknown json object error";
                ret.AddError(ExtCore_Debug.GetSourceLoc("ValidateCard", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Anedot.CS", 934), "Error", "Anedot/Donation Unknown json object error");
                ret.SubscriptionId = "";
                ret.CustomerReferenceId = "";
                ret.TransactionReferenceId = "";
                strErrorMsgTotal = Result_ErrorDesc;
                base.ReportError(ExtCore_Debug.GetSourceLoc("ValidateCard", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Anedot.CS", 944), ret.ConfirmMessage);
                base.AddError(ExtCore_Debug.GetSourceLoc("ValidateCard", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Anedot.CS", 945), "Error", ret.ConfirmMessage);
            }

            // The shared Result_* fields are written on every path. In the failure branches,
            // strErrorMsgTotal holds the value Result_ErrorDesc had before base.AddError ran, so
            // that value is written back. On success the field becomes "No Errors".
            Result_ErrorDesc = strErrorMsgTotal;
            Result_GatewayTransactionRefId = ret.TransactionReferenceId;
            Result_GatewayCustomerRef = ret.CustomerReferenceId;

            strAuthMessage = ret.ConfirmMessage;
            return ret.Authorized;
        }
        #endregion
    }
}
