using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace ExtCore.Extension
{
    public class ExtCore_CreditCard_AuthorizeNet : ExtCore_CreditCard
    {
        public new ExtCore_Context context
        {
            get { return base.context; }
        }

        public ExtCore_CreditCard_AuthorizeNet(ExtCore_Context context) : base(context) { }



        public string getARBSubscriptionRequest()
        {
            Int32 intInterval = 0;
            Int32 intOccurrences = 0;
            string strLength = "";
            DateTime dtStart = DateTime.Now;

            MemoryStream msParsed = new MemoryStream(8000);
            ExtCore_XmlTextWriter xmlResponse = new ExtCore_XmlTextWriter(context, msParsed, Encoding.UTF8);
            xmlResponse.Formatting = Formatting.None;
            xmlResponse.WriteStartDocument();

            xmlResponse.WriteStartElement("ARBCreateSubscriptionRequest");
            xmlResponse.WriteAttributeString("xmlns", "AnetApi/xml/v1/schema/AnetApiSchema.xsd");
            xmlResponse.WriteStartElement("merchantAuthentication");
            xmlResponse.WriteElementString("name", this.AuthorizeLoginID);
            xmlResponse.WriteElementString("transactionKey", this.AuthorizeTransKey);
            xmlResponse.WriteEndElement();

            xmlResponse.WriteElementString("refId", "TransID" + this.Result_GatewayTransactionRefId);
            xmlResponse.WriteStartElement("subscription");
            xmlResponse.WriteElementString("name", this.FirstName + " " + this.LastName);
            xmlResponse.WriteStartElement("paymentSchedule");
            xmlResponse.WriteStartElement("interval");
            switch (this.FrequencyTypeId)
            {
                case 49220: //Weekly
                case 49230: //Weekly
                    intInterval = 7;
                    dtStart = DateTime.Now.AddDays(7);
                    strLength = "days";
                    break;
                case 49221: //Every Other Week   
                case 49227: //Every Other Week 
                    intInterval = 14;
                    dtStart = DateTime.Now.AddDays(14);
                    strLength = "days";
                    break;
                case 49222: //Monthly
                case 49228: //Monthly
                    intInterval = 1;
                    dtStart = DateTime.Now.AddMonths(1);
                    strLength = "months";
                    break;
                case 49223: //Quarterly
                case 49229: //Quarterly
                    intInterval = 3;
                    dtStart = DateTime.Now.AddMonths(3);
                    strLength = "months";
                    break;
                case 49224: //Annually
                case 49226: //Annually
                    intInterval = 12;
                    dtStart = DateTime.Now.AddMonths(12);
                    strLength = "months";
                    break;
                default:
                    throw new ExtCore_Exception(" - Authorize.net Payment FrequencyTypeID failed, found id=" + FrequencyTypeId.ToString(), "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_AuthorizeNet.CS", "getARBSubscriptionRequest", 131);
            }

            xmlResponse.WriteElementString("length", intInterval.ToString()); //numeric
            xmlResponse.WriteElementString("unit", strLength); //string - days, months
            xmlResponse.WriteEndElement();

            xmlResponse.WriteElementString("startDate", dtStart.ToString("yyyy-MM-dd")); //string - YYYY-MM-DD
            if (this.Sustaining)
            {
                if (this.RecurringFrequencyQty != 9999)
                {
                    this.AddError(ExtCore_Debug.GetSourceLoc("getARBSubscriptionRequest", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_AuthorizeNet.CS", 143), "dataError", "Authorize.net FrequencyQty and Sustaining out-of-sync RecurringFrequencyQty=" + this.RecurringFrequencyQty.ToString());
                    ExtCore_Util.WriteEventLog(this.context, ExtCore_Debug.GetSourceLoc("getARBSubscriptionRequest", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_AuthorizeNet.CS", 145), "Authorize.net FrequencyQty and Sustaining out-of-sync, found Qty=" + this.RecurringFrequencyQty.ToString());
                    return "";
                }
                intOccurrences = this.RecurringFrequencyQty;
            }
            else
            {
                intOccurrences = this.RecurringFrequencyQty - 1;    //Considering one-time is already processed, we subtract 1.
            }

            xmlResponse.WriteElementString("totalOccurrences", intOccurrences.ToString());
            xmlResponse.WriteEndElement();

            xmlResponse.WriteElementString("amount", this.Amount.ToString("############.00"));

            xmlResponse.WriteStartElement("payment");

            if (this.PaymentMethodID == 3)
            {
                xmlResponse.WriteStartElement("creditCard");
                xmlResponse.WriteElementString("cardNumber", base.CardNumber);
                xmlResponse.WriteElementString("expirationDate", this.ExpirationDate.ToString("yyyy-MM"));
                xmlResponse.WriteEndElement();
            }

            else
            {
                xmlResponse.WriteStartElement("bankAccount");
                xmlResponse.WriteElementString("accountType", "checking"); //string - checking, savings, businessChecking
                xmlResponse.WriteElementString("routingNumber", this.BankRoutingNumber);
                xmlResponse.WriteElementString("accountNumber", this.BankAccountNumber);
                xmlResponse.WriteElementString("nameOnAccount", this.BankNameOnAccount);
                xmlResponse.WriteElementString("echeckType", "WEB");
                xmlResponse.WriteElementString("bankName", this.BankIssuingName);
                xmlResponse.WriteEndElement();
            }

            xmlResponse.WriteEndElement();

            xmlResponse.WriteStartElement("billTo");
            xmlResponse.WriteElementString("firstName", this.FirstName);
            xmlResponse.WriteElementString("lastName", this.LastName);
            if (!string.IsNullOrEmpty(this.Company))
            {
                xmlResponse.WriteElementString("company", this.Company);
            }
            xmlResponse.WriteElementString("address", this.Address1);
            xmlResponse.WriteElementString("city", this.City);
            xmlResponse.WriteElementString("state", this.State);
            xmlResponse.WriteElementString("zip", this.Zip); //should be string
            xmlResponse.WriteElementString("country", this.NationCode);
            xmlResponse.WriteEndElement();

            xmlResponse.WriteEndElement();
            xmlResponse.WriteEndElement();
            xmlResponse.WriteEndElement();

            xmlResponse.Close();
            string strResponse = Encoding.UTF8.GetString(msParsed.ToArray());
            return strResponse;
        } //getARBSubscriptionRequest function




        public ExtCore_XmlDocument SendBuffer(string strXml, out bool flgCommError)
        {
            string url;
            byte[] bufRequest;
            ExtCore_XmlDocument xmlResponse;
            flgCommError = false;
            url = "";
            xmlResponse = null;

            //enforcing TLS 1.2 protocol as TLS 1.0 is obsolete. 
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;


            if (TestOnly)
            {
                url = "https://apitest.authorize.net/xml/v1/request.api";
            }
            else
            {
                url = "https://api.authorize.net/xml/v1/request.api";
            }

            try
            {
                //Setup the connection
                //http://developer.authorize.net/faqs/#20
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "text/xml";
                request.KeepAlive = true;

                // Convert xml string to byte array. 
                bufRequest = Encoding.UTF8.GetBytes(strXml);
                request.ContentLength = bufRequest.Length;

                //Write byte arrays to request stream
                Stream RequestStream = request.GetRequestStream();
                RequestStream.Write(bufRequest, 0, bufRequest.Length);
                RequestStream.Close();

                WebResponse response = request.GetResponse();

                xmlResponse = new ExtCore_XmlDocument(context);
                xmlResponse.Load(System.Xml.XmlReader.Create(response.GetResponseStream()));

            }
            catch (Exception exc)
            {
                flgCommError = true;
                this.Result_ErrorDesc = "(Auth.net) Invalid xmldocumentResponse.\nServer Time:" + System.DateTime.Now.ToString() + "\nException:\n" + exc.GetMessage() + "\nurl=" + url;
                base.ReportError(ExtCore_Debug.GetSourceLoc("SendBuffer", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_AuthorizeNet.CS", 296), url, exc);
            }

            return xmlResponse;
        } //SendBuffer function


        public override ExtCore_CreditCardsResult ValidateCard()
        {
            return null;
        }


        /// <summary>
        /// Method to validate card using Authorize.Net. 
        /// If the transaction is successful an ARB subscription will be generated with the necessary credit card information.
        /// </summary>
        public override bool ValidateCard(out string strAuthMessage)
        {
            string url;
            string strAnetID;
            string strKey;
            string strARBRequest;
            string strTransactionID = "";
            string strVersion;
            bool rsIsValid = false;
            byte[] bufSubscriptionResp;
            string[] respFields;

            ExtCore_XmlDocument xmlARBResponse;
            ExtCore_WebClient client;
            NameValueCollection myNameValues;

            bool flgCommError = false;

            url = "";
            strAnetID = "";
            strKey = "";

            //Get the current environment setting.
            //Allocate transaction type and url.
            if (TestOnly)
            {
                url = "https://test.authorize.net/gateway/transact.dll";
            }
            else
            {
                url = "https://secure.authorize.net/gateway/transact.dll";
            }

            //enforcing TLS 1.2 protocol as TLS 1.0 is obsolete.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;


            //3.1 is the current version of the Gateway. However, it requires SSL. 
            //3.0 still works, and does not require SSL. You can also use 3.0 to 
            //access the secured gateway, but the security data is not encrypted between vendor and gateway.  
            strVersion = "3.1";


            //Connect to Gateway...
            client = new ExtCore_WebClient(context);

            //Collection used to transfer name-value pairs of transaction data.
            myNameValues = new NameValueCollection(30);

            //    API fields
            //    http://developer.authorize.net/manual/merchant/#5.2

            myNameValues.Add("x_version", strVersion);               //required
            myNameValues.Add("x_delim_data", "true");
            myNameValues.Add("x_login", AuthorizeLoginID);           //required
            myNameValues.Add("x_tran_key", AuthorizeTransKey);           //required

            if (!TestOnly)
            {
                myNameValues.Add("x_password", AuthorizePassword);       //required
            }

            myNameValues.Add("x_relay_response", "false");
            myNameValues.Add("x_test_request", "false");
            myNameValues.Add("x_delim_char", ",");
            myNameValues.Add("x_encap_char", "|");

            if (!string.IsNullOrEmpty(OrderTrackingOrInvoiceID))
            {
                myNameValues.Add("x_invoice_num", OrderTrackingOrInvoiceID);
            }

            //FIELDS FOR CREDIT CARD PROCESS
            myNameValues.Add("x_first_name", FirstName);
            myNameValues.Add("x_last_name", LastName);
            myNameValues.Add("x_company", Company);
            myNameValues.Add("x_address", Address1);
            myNameValues.Add("x_city", City);
            myNameValues.Add("x_state", State);
            myNameValues.Add("x_zip", Zip);
            myNameValues.Add("x_country", NationCode);
            myNameValues.Add("x_description", Description);
            myNameValues.Add("x_phone", Phone);
            myNameValues.Add("x_email", EmailAddress);
            myNameValues.Add("x_customer_ip", HTTP_REMOTE_IP_ADDR);
            myNameValues.Add("x_type", "AUTH_CAPTURE");
            myNameValues.Add("x_amount", Amount.ToString("############.##"));
            if (PaymentMethodID == 3)
            {
                myNameValues.Add("x_method", "CC");
                myNameValues.Add("x_card_num", base.CardNumber);
                myNameValues.Add("x_exp_date", ExpirationDateFormatedMMyy);
                myNameValues.Add("x_card_code", CardCVVCode);
            }

            //FIELDS FOR E-CHECK/ACH PROCESS 
            else
            {
                myNameValues.Add("x_method", "ECHECK");
                myNameValues.Add("x_bank_acct_num", BankAccountNumber);
                myNameValues.Add("x_bank_aba_code", BankRoutingNumber);
                myNameValues.Add("x_bank_acct_type", "CHECKING");
                myNameValues.Add("x_bank_name", BankIssuingName);
                myNameValues.Add("x_bank_acct_name", BankNameOnAccount);
                myNameValues.Add("x_echeck_type", "WEB");
                myNameValues.Add("x_recurring_billing", "FALSE");
            }

            ExtCore_NameValueCollection.ConstructQueryString(context, myNameValues, false);

            try
            {
                client.BaseAddress = url;
                bufSubscriptionResp = client.UploadValues((client.BaseAddress).ToString(), "POST", myNameValues);

                //Get response values
                respFields = Encoding.ASCII.GetString(bufSubscriptionResp).Split(new char[] { ',' });

                // we split up the response now, the Return Code Value is in the first field...
                // 1 = Approved
                // 2 = Decilned
                // 3 = Error
                // 4 = Held for review (created with a test transaction)



                // Get x_response_reason_code and x_response_reason_text. 
                // The codes are posted here for more info: http://developer.authorize.net/support/aim/responsecodes/

                if ((respFields[0].Trim(new char[] { char.Parse("|") }) == "1") ||                                       //Approved
                     ((respFields[0].Trim(new char[] { char.Parse("|") }) == "4") &&                                //Held for review
                     (respFields[2].Trim(new char[] { char.Parse("|") }) == "253")))
                {
                    strTransactionID = respFields[6];
                    strTransactionID = strTransactionID.Trim(new char[] { char.Parse("|") });
                    this.Result_GatewayTransactionRefId = strTransactionID;
                    strKey = respFields[3];
                    strKey = strKey.Trim(new char[] { char.Parse("|") });
                    strAnetID = respFields[4];
                    strAnetID = strAnetID.Trim(new char[] { char.Parse("|") });
                    strAuthMessage = strKey + "|" + strAnetID + "|" + strTransactionID;

                    if (respFields[2].Trim(new char[] { char.Parse("|") }) == "253")
                    {
                        // replaced < transaction held > because this is a conditional code and will not often be
                        // possessed by client. SO IT IS BETTER TO TELL THE CLIENT THAT THERE WAS A HOLD
                        // instead of thinking zero could be the authorization number.
                        strAuthMessage = strAuthMessage + "|253 conditiional";
                    }
                    rsIsValid = true;
                }

                else
                {
                    strKey = respFields[3];
                    strAnetID = respFields[2];
                    this.Result_ErrorDesc = strKey.Trim(new char[] { char.Parse("|") }) + " (" + strAnetID.Trim(new char[] { char.Parse("|") }) + ")";

                    if (strAnetID.Trim(new char[] { char.Parse("|") }) == "44")
                    {
                        this.Result_ErrorDesc += "Our Card Code Verification (CCV) returned the following error: ";
                        switch (respFields[38].Trim(new char[] { char.Parse("|") }))
                        {
                            case "N":
                                this.Result_ErrorDesc += "Card Code does not match.";
                                break;
                            case "P":
                                this.Result_ErrorDesc += "Card Code was not processed.";
                                break;
                            case "S":
                                this.Result_ErrorDesc += "Card Code should be on card but was not indicated.";
                                break;
                            case "U":
                                this.Result_ErrorDesc += "Issuer was not certified for Card Code.";
                                break;
                        }
                    }

                    strAnetID = respFields[2];
                    if (strAnetID.Trim(new char[] { char.Parse("|") }) == "45")
                    {
                        if (this.Result_ErrorDesc.Length > 1)
                        {
                            this.Result_ErrorDesc += "\n";
                        }
                        this.Result_ErrorDesc += "Our Address Verification System (AVS) returned the following error: ";
                        switch (respFields[5].Trim(new char[] { char.Parse("|") }))
                        {
                            case "A":
                                this.Result_ErrorDesc += " the zip code entered does not match the billing address.";
                                break;
                            case "B":
                                this.Result_ErrorDesc += " no information was provided for the AVS check.";
                                break;
                            case "E":
                                this.Result_ErrorDesc += " a general error occurred in the AVS system.";
                                break;
                            case "G":
                                this.Result_ErrorDesc += " the credit card was issued by a non-US bank.";
                                break;
                            case "N":
                                this.Result_ErrorDesc += " neither the entered street address nor zip code matches the billing address.";
                                break;
                            case "P":
                                this.Result_ErrorDesc += " AVS is not applicable for this transaction.";
                                break;
                            case "R":
                                this.Result_ErrorDesc += " please retry the transaction; the AVS system was unavailable or timed out.";
                                break;
                            case "S":
                                this.Result_ErrorDesc += " the AVS service is not supported by your credit card issuer.";
                                break;
                            case "U":
                                this.Result_ErrorDesc += " address information is unavailable for the credit card.";
                                break;
                            case "W":
                                this.Result_ErrorDesc += " the 9 digit zip code matches, but the street address does not.";
                                break;
                            case "Z":
                                this.Result_ErrorDesc += " the zip code matches, but the address does not.";
                                break;
                        }
                    }

                    strAuthMessage = this.Result_ErrorDesc;

                    rsIsValid = false;
                }
            }//try 

            catch (Exception exc)
            {
                base.AddError(ExtCore_Debug.GetSourceLoc("ValidateCard", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_AuthorizeNet.CS", 702), "Exception", exc.GetMessage());
                strAuthMessage = "(Authorize.Net) Communication error processing request";
                this.Result_ErrorDesc = "Exception:\n" + exc.GetMessage();
                base.ReportError(ExtCore_Debug.GetSourceLoc("ValidateCard", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_AuthorizeNet.CS", 707), exc);
                rsIsValid = false;
            }

            if (this.FrequencyTypeId == 49225)  //One-Time code
            {
                return rsIsValid;
            }

            if (rsIsValid)
            {
                this.Result_GatewaySubscriptionId = "<subscription started>";

                if (string.IsNullOrEmpty(this.Result_GatewayTransactionRefId))
                {
                    base.AddError(ExtCore_Debug.GetSourceLoc("ValidateCard", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_AuthorizeNet.CS", 729), "Error", "Results_GatewayTransactionId is Empty Or Null");
                    return rsIsValid;
                }


                strARBRequest = this.getARBSubscriptionRequest();
                if (string.IsNullOrEmpty(strARBRequest))
                {
                    return rsIsValid;
                }

                xmlARBResponse = this.SendBuffer(strARBRequest, out flgCommError);
                if (flgCommError)
                {
                    base.AddError(ExtCore_Debug.GetSourceLoc("ValidateCard", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_AuthorizeNet.CS", 745), "CommError", "GetARBSubscriptionRequest Communication Error");
                    this.Result_GatewaySubscriptionId = "<subscription code 1 failed>";
                    return rsIsValid;
                }

                if (this.ValidateCard_ProcessARBErrors(xmlARBResponse.GetDocumentElement()))
                {
                    this.Result_GatewaySubscriptionId = "<subscription code 2 failed>";
                    return rsIsValid;
                }

                this.ValidateCard_ProcessARBSubscription(xmlARBResponse.GetDocumentElement());
            }

            return rsIsValid;
        } //ValidateCard function

        public bool ValidateCard_ProcessARBErrors(ExtCore_XmlElement xmlelementResponse)
        {
            XmlNodeList nlErrors;
            ExtCore_CreditCardsErrorObject Error;

            bool flgErrors = false;

            if (xmlelementResponse.Name != "ErrorResponse")
            {
                return flgErrors;
            }

            nlErrors = xmlelementResponse.GetElementsByTagName("messages");
            if (nlErrors == null)
            {
                flgErrors = true;
                return flgErrors;
            }

            if (nlErrors.Count > 0)
            {
                foreach (ExtCore_XmlElement nlError in nlErrors)
                {
                    Error = new ExtCore_CreditCardsErrorObject(context);
                    Error.ErrorCode = ExtCore_XmlDocument.GetElementText(context, nlError, "code");
                    Error.Description = ExtCore_XmlDocument.GetElementText(context, nlError, "text");
                    base.AddError(Error);
                    flgErrors = true;
                }// foreach = nlError node
            }

            return flgErrors;
        }/// ValidateCard_ProcessARBErrors function



        public void ValidateCard_ProcessARBSubscription(ExtCore_XmlElement xmlelementResponse)
        {
            if (xmlelementResponse.Name != "ARBCreateSubscriptionResponse")
            {
                base.AddError(ExtCore_Debug.GetSourceLoc("ValidateCard_ProcessARBSubscription", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_AuthorizeNet.CS", 826), "CommError", "Invalid Xml Response, Expected: ARBCreateSubscriptionResponse");
                this.Result_GatewaySubscriptionId = "<subscription code 3 failed>";
            }

            else
            {
                this.Result_GatewaySubscriptionId = ExtCore_XmlDocument.GetElementText(context, xmlelementResponse, "subscriptionId");
            }

            return;
        }/// ValidateCard_ProcessARBSubscription function


    } // Class ExtCore_CreditCard_AuthorizeNet

} //Namespace ExtCore.Extension
