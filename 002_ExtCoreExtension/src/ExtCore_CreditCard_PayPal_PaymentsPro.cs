/*
 * Charges a card through the PayPal Payments Pro NVP API and, for repeating payments, sets up a
 * recurring payments profile. ValidateCard posts a DoDirectPayment sale through SendRequest and
 * parses the '&' and '=' reply into pairs. ProcessErrorCodes appends diagnostics to the inherited
 * Result_ErrorDesc, and ProcessResultACKCode decides success from ACK. A second request is sent by
 * ValidateCard_CreateRecurringPaymentsProfile only when that sale succeeds, FrequencyTypeId is not
 * OneTime and RecurringFrequencyQty is not 1. Its start date and cycle count come from the
 * frequency settings, using ValidateCard_SemiMonthlyStartDate for semimonthly plans. The gateway
 * identifiers return through Result_GatewayTransactionRefId and Result_GatewaySubscriptionId.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using Newtonsoft.Json;
using System.Net;
using System.Security;
using System.IO;

namespace ExtCore.Extension
{
    public class ExtCore_CreditCard_PayPal_PaymentsPro : ExtCore_CreditCard
	{
		#region Constructors and Destructors
		
		/// <summary>
		/// Read-only pass-through to base.context, hiding the base member so this class reads the
		/// context the base constructor stored.
		/// </summary>
		public new ExtCore_Context context
		{
			get { return base.context; }
		}

	    public ExtCore_CreditCard_PayPal_PaymentsPro(ExtCore_Context context) : base(context)
		{
		}

		#endregion

		/// <summary>
		/// Removes commas and parses the text as an int, so "1,000" gives 1000. Any exception,
		/// including one from a null argument, gives -1.
		/// </summary>
		public int ParseResult(string strInput)
		{
		    try
		    {
		        strInput = strInput.Replace(",", "");
		        return Int32.Parse(strInput);
		    }
		    catch (Exception)
		    {
		        return -1;
		    }
		}
		
		/// <summary>
		/// Appends a block of diagnostics to Result_ErrorDesc: the METHOD echoed back, the
		/// correlation id, the first error code, PREFPSMSG and the first long message. Only the %20
		/// and %2e escapes are turned back into a space and a period. Only index 0 of the L_
		/// entries is read. The header text is appended even when none of these keys is present.
		/// </summary>
		public void ProcessErrorCodes(NameValueCollection namevalueResults)
		{
			Result_ErrorDesc += "Paypal Pro Results for: ";
			if (!string.IsNullOrEmpty(namevalueResults["METHOD"]))
			{
				Result_ErrorDesc += namevalueResults["METHOD"];
				Result_ErrorDesc += "\n";
			}
			if (!string.IsNullOrEmpty(namevalueResults["CORRELATIONID"]))
			{
				Result_ErrorDesc += "Correlation Id: " + namevalueResults["CORRELATIONID"];
				Result_ErrorDesc += "\n";
			}
			if (!string.IsNullOrEmpty(namevalueResults["L_ERRORCODE0"]))
			{
				Result_ErrorDesc += "Error Code: " + namevalueResults["L_ERRORCODE0"];
				Result_ErrorDesc += "\n";
			}
			if (!string.IsNullOrEmpty(namevalueResults["PREFPSMSG"]))
			{
				string strTemp = namevalueResults["PREFPSMSG"];
				strTemp = strTemp.Replace("%20", " ");
				strTemp = strTemp.Replace("%2e", ".");
				Result_ErrorDesc += "PREFPSMSG: " + strTemp;
				Result_ErrorDesc += "\n";
			}
			if (!string.IsNullOrEmpty(namevalueResults["L_LONGMESSAGE0"]))
			{
				string strTemp = namevalueResults["L_LONGMESSAGE0"];
				strTemp = strTemp.Replace("%20", " ");
				strTemp = strTemp.Replace("%2e", ".");
				Result_ErrorDesc += "Long Message: " + strTemp;
				Result_ErrorDesc += "\n";
			}
		}
		
		/// <summary>
		/// Returns true for ACK Success or SuccessWithWarning and false for Failure, and appends
		/// the ACK text in those cases. The comparison is case-sensitive. A missing ACK leaves an
		/// empty string, which, like any other unmatched value, appends " - Unknown ACK Result" and
		/// returns false.
		/// </summary>
		public bool ProcessResultACKCode(NameValueCollection namevalueResults)
		{
		    bool blnResult = false;
		    string strACK = "";
		    
		    if (!string.IsNullOrEmpty(namevalueResults["ACK"]))
		    {
		        strACK = namevalueResults["ACK"];
		    }
			
			switch (strACK) 
			{
				case "Success":
				case "SuccessWithWarning":
				    Result_ErrorDesc += strACK + "";
					blnResult = true;
					break;
				
				case "Failure":
				    Result_ErrorDesc += strACK + "";
					blnResult = false;
					break;
					
				default:
					Result_ErrorDesc += " - Unknown ACK Result";
					blnResult = false;
					break;
					
			}
		
		    return blnResult;
		}
		
		/// <summary>
		/// Posts strQuery as a form body and returns the reply read to the end. The
		/// ServicePointManager settings are made before the try, for the whole process, so they
		/// also affect other requests. The exception filters split failures by message. A message
		/// with "403" is logged and rethrown as ExtCore_Exception. Any other failure is logged and
		/// not rethrown, so an empty string is returned.
		/// </summary>
		public string SendRequest(string strUrl, string strQuery)
		{
		    string strResponse = "";
			
			//Specify valid ssl and tls
			System.Net.ServicePointManager.Expect100Continue = true;
			System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
			System.Net.ServicePointManager.DefaultConnectionLimit = 9999;
		    
		    // Process submittal
		    try 
			{
				// helpfull links on sys.net.webrequest implementations
				// http://www.c-sharpcorner.com/Blogs/7191/making-http-calls-through-serviceproxy-or-by-webrequest-c-blog-hack.aspx
				// http://www.c-sharpcorner.com/Blogs/7207/webrequest-vs-webclient-c-blog.aspx
				// http://stackoverflow.com/questions/10223774/wp7-webrequest-getrequeststream-throwing-a-security-error

				byte[] data = Encoding.UTF8.GetBytes(strQuery); 
				
				WebRequest request = WebRequest.Create(strUrl);
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				request.ContentLength = data.Length;

				StreamWriter stOut = new StreamWriter(request.GetRequestStream(), Encoding.ASCII);
				stOut.Write(strQuery);
				stOut.Flush();
				stOut.Close();

				// Do the request to get the response 
				HttpWebResponse response = (HttpWebResponse)request.GetResponse();
				StreamReader stIn = new StreamReader(response.GetResponseStream());
				strResponse = stIn.ReadToEnd();
				stIn.Close();
				response.Close();
				
			} 
			catch (Exception ex) when (ex.GetMessage().Contains("403"))
			{
				ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc(), "Paypal Pro comm Error::: " + ex.GetMessage());
				throw new ExtCore_Exception("403: " + ex.GetMessage());
			}
			catch (Exception ex) when (!ex.GetMessage().Contains("403"))
			{
				ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc(), "Paypal Pro comm Error::: " + ex.GetMessage());
			}
			
			return strResponse;
		}
		
		/// <summary>
		/// The parameterless overload returns null; cards are charged through the out-parameter
		/// overload below.
		/// </summary>
		public override ExtCore_CreditCardsResult ValidateCard() {
			return null;
		}
		
		
		/// <summary>
		/// Sends a DoDirectPayment Sale and returns true when ACK is Success or SuccessWithWarning.
		/// It may then start a recurring profile. strAuthMessage gets a short transaction summary
		/// on success, or the accumulated Result_ErrorDesc on failure.
		/// </summary>
		public override bool ValidateCard(out string strAuthMessage)
		{
		    bool    blnResult = false;
		    string  strURL;
		    string  strFullResponse;
		    string  strPostData = "";
		    string  strDescriptionTmp = "";

		    // TestOnly switches between the sandbox endpoint and the live endpoint; the recurring
		    // request chooses its URL the same way.
		    if (TestOnly) {
		    	strURL = "https://api-3t.sandbox.paypal.com/nvp";
		    } else {
		    	strURL = "https://api-3t.paypal.com/nvp";
		    }

			NameValueCollection objQueryStringPairs = new NameValueCollection(30);
			NameValueCollection objResultPairs = new NameValueCollection();
			
			objQueryStringPairs.Add("BUTTONSOURCE", "YOUR_BN_CODE");
			objQueryStringPairs.Add("VERSION", "98.0");
			// The API signature is taken from AuthorizeTransKey, while AuthorizeLoginID and
			// AuthorizePassword become USER and PWD.
			objQueryStringPairs.Add("SIGNATURE", AuthorizeTransKey);
			objQueryStringPairs.Add("USER", AuthorizeLoginID);
			objQueryStringPairs.Add("PWD", AuthorizePassword);
			objQueryStringPairs.Add("METHOD", "DoDirectPayment");
			objQueryStringPairs.Add("PAYMENTACTION", "Sale");
			objQueryStringPairs.Add("IPADDRESS", HTTP_REMOTE_IP_ADDR);
			objQueryStringPairs.Add("AMT", Amount.ToString("############.00"));
			objQueryStringPairs.Add("RETURNFMFDETAILS", "1");
			// CURRENCYCODE, desc and STREET2 are added only when their source fields are
			// non-empty; otherwise the keys are left out of the request.
			if (!string.IsNullOrEmpty(CurrencyCode))
			{
				objQueryStringPairs.Add("CURRENCYCODE", CurrencyCode);
			}
			if (!string.IsNullOrEmpty(Description))
			{
				// Description is cut to its first 127 characters, so a 200-character text sends
				// characters 0 through 126.
				if (Description.Length > 127)
				{
					strDescriptionTmp = Description.Substring(0, 127);
				}
				else
				{
					strDescriptionTmp = Description;
				}
				objQueryStringPairs.Add("desc", strDescriptionTmp);
			}
			
			objQueryStringPairs.Add("ACCT", CardNumber);
			objQueryStringPairs.Add("CVV2", CardCVVCode);
		    // The literal "20" is inserted between month and year, so MM and yy become MM20yy.
		    objQueryStringPairs.Add("EXPDATE", ExpirationMonthMM + "20" + ExpirationYearyy);	// needs to be /yyyy format
			
			objQueryStringPairs.Add("FIRSTNAME", FirstName);
			objQueryStringPairs.Add("LASTNAME", LastName);
			objQueryStringPairs.Add("STREET", ExtCore_String.Truncate(context, Address1, 150));
			if (!string.IsNullOrEmpty(Address2))
			{
				objQueryStringPairs.Add("STREET2", Address2);
			}
			objQueryStringPairs.Add("CITY", City);
			objQueryStringPairs.Add("STATE", State);
			objQueryStringPairs.Add("COUNTRYCODE", NationCode);
			objQueryStringPairs.Add("ZIP", Zip);
			 
			// Process submittal
		    try 
			{
				// Construct the POST data from the array element
				strPostData = ExtCore_NameValueCollection.ConstructQueryString(context, objQueryStringPairs);
        		strFullResponse = SendRequest(strURL, strPostData);
				
				// Only pieces that split into exactly two parts on '=' are kept, so an empty piece
				// or a value that itself contains '=' is dropped.
				string[] arrResults = strFullResponse.Split('&');
                foreach (string strr in arrResults)
                {
                    string[] arrTmp = strr.Split('=');
                    if (arrTmp.Length == 2)
                    {
                        objResultPairs.Add(arrTmp[0],arrTmp[1]);
                    }
		        }
		        
		        blnResult = false;
		        strAuthMessage = "";
		        
		        // Diagnostics are appended before the ACK check, so Result_ErrorDesc already holds
		        // them when a failure copies it into strAuthMessage.
		        ProcessErrorCodes(objResultPairs);
		        
		        blnResult = ProcessResultACKCode(objResultPairs);
		        
		        if (blnResult)
    	        {
    						// Payment was successful, provide short valid message for display on web
    						if (!string.IsNullOrEmpty(objResultPairs["TRANSACTIONID"]))
    						{
    							strAuthMessage = "Paypal Pro TranId# " + objResultPairs["TRANSACTIONID"];
    							Result_GatewayTransactionRefId = objResultPairs["TRANSACTIONID"];
    						}
    						if (!string.IsNullOrEmpty(objResultPairs["CORRELATIONID"]))
    						{
    							strAuthMessage += " - Correlation Id: " + objResultPairs["CORRELATIONID"];
    						}
    			}
    			else
    			{
    						// Payment was not successful, include error description in authmessage
    						strAuthMessage = Result_ErrorDesc;
    			}
				
			} 
			catch (Exception e)
			{
				// Replaces Result_ErrorDesc and reports without rethrowing; this also catches a
				// 403 thrown by SendRequest. Execution continues to the recurring checks, but no
				// profile is made because blnResult is false.
				strAuthMessage = "(PayPal Pro) Communication error processing request \nurl=" + strURL;
		        Result_ErrorDesc = "Exception:\n" + e.GetMessage() + "\nurl=" + strURL;
				// report error, don't throw
				ReportError(ExtCore_Debug.GetSourceLoc(),e);
		        blnResult = false;
			}
			
			// Only return result if subscription wasn't requested
			// or was requested only for one transaction
			if (FrequencyTypeId == (int)ExtCore_MarketingConstant.FrequencyType.OneTime)
			{
			    return blnResult;
			}
			if (RecurringFrequencyQty == 1)
			{
			    return blnResult;
			}
			
			// Payment transaction request was successful
			// Check for recurring payment profile request
			if (blnResult)
			{
				// This placeholder stays unless the profile request returns ACK success with a
				// PROFILEID. A frequency type the profile method does not handle throws there
				// before its try block, so the exception leaves this method as well.
				Result_GatewaySubscriptionId = "<subscription started>";
			    ValidateCard_CreateRecurringPaymentsProfile();
			}
		    return blnResult;
		}
		
		
		/// <summary>
		/// Builds and sends CreateRecurringPaymentsProfile for the payments after the first sale.
		/// The switch maps FrequencyTypeId to BILLINGPERIOD, BILLINGFREQUENCY and the profile start
		/// date. OneTime and any unknown id throw ExtCore_Exception before anything is sent. Later
		/// failures are logged and reported but not thrown. A successful reply sets
		/// Result_GatewaySubscriptionId from PROFILEID.
		/// </summary>
		public void ValidateCard_CreateRecurringPaymentsProfile() 
		{
		    string  strFullResponse;
		    string  strPostData = "";
		    string  strURL = "";
			NameValueCollection objQueryStringPairs = new NameValueCollection(30);
			NameValueCollection objResultPairs = new NameValueCollection();
			
		    string strReport = "";
		    string strTmp = "";
		    string strReturnedProfileId = "";
		    DateTime dtmNextPayment = new DateTime();
		    
			dtmNextPayment = DateTime.Now;
            int intBillingFrequency = 1;
            int intRecurringFrequencyQtyAdjusted = 0;

        	string strBillingPeriod = "";
            // Frequency types are grouped two to a case, and each start date is one period after
            // now. For example, Quarterly gives period Month, frequency 3, with the start three
            // months ahead. Biweekly and Semiweekly both give period Week, frequency 2, with the
            // start 14 days ahead.
            switch (FrequencyTypeId)
            {
                case ((int)ExtCore_MarketingConstant.FrequencyType.Weekly):
                case ((int)ExtCore_MarketingConstant.FrequencyType.EveryWeek):
                    intBillingFrequency = 1;
                    dtmNextPayment = DateTime.Now.AddDays(7);
                    strBillingPeriod = "Week";
                    break;
                case ((int)ExtCore_MarketingConstant.FrequencyType.Biweekly):
                case ((int)ExtCore_MarketingConstant.FrequencyType.Semiweekly):
                    intBillingFrequency = 2;
                    dtmNextPayment = DateTime.Now.AddDays(14);
                    strBillingPeriod = "Week";
                    break;
                case ((int)ExtCore_MarketingConstant.FrequencyType.Monthly):
                case ((int)ExtCore_MarketingConstant.FrequencyType.EveryMonth):
                    intBillingFrequency = 1;
                    dtmNextPayment = DateTime.Now.AddMonths(1);
                    strBillingPeriod = "Month";
                    break;
                case ((int)ExtCore_MarketingConstant.FrequencyType.Quarterly):
                case ((int)ExtCore_MarketingConstant.FrequencyType.EveryQuarter):
                    intBillingFrequency = 3;
                    dtmNextPayment = DateTime.Now.AddMonths(3);
                    strBillingPeriod = "Month";
                    break;
                case ((int)ExtCore_MarketingConstant.FrequencyType.Yearly): // (once/year)
                case ((int)ExtCore_MarketingConstant.FrequencyType.Annually):
                    intBillingFrequency = 1;
                    dtmNextPayment = DateTime.Now.AddMonths(12);
                    strBillingPeriod = "Year";
                    break;
                case ((int)ExtCore_MarketingConstant.FrequencyType.Semimonthly):
                case ((int)ExtCore_MarketingConstant.FrequencyType.TwiceMonthly):
                    intBillingFrequency = 1;
                    // Semimonthly plans start on a date from ValidateCard_SemiMonthlyStartDate
                    // rather than a fixed offset from now.
                    dtmNextPayment = ValidateCard_SemiMonthlyStartDate();
                    strBillingPeriod = "SemiMonth";
                    break;
                case ((int)ExtCore_MarketingConstant.FrequencyType.OneTime):
                    // Shouldn't get here anyway
                default:
                    throw new ExtCore_Exception("\n - PayPal Pro Payment FrequencyTypeID failed, found id=" + FrequencyTypeId);
            }

		    if (TestOnly) {
		    	strURL = "https://api-3t.sandbox.paypal.com/nvp";
		    } else {
		    	strURL = "https://api-3t.paypal.com/nvp";
		    }

			objQueryStringPairs.Add("BUTTONSOURCE", "YOUR_BN_CODE");
			objQueryStringPairs.Add("VERSION", "98.0");
			objQueryStringPairs.Add("SIGNATURE", AuthorizeTransKey);
			objQueryStringPairs.Add("USER", AuthorizeLoginID);
			objQueryStringPairs.Add("PWD", AuthorizePassword);
			objQueryStringPairs.Add("METHOD", "CreateRecurringPaymentsProfile");
			objQueryStringPairs.Add("IPADDRESS", HTTP_REMOTE_IP_ADDR);

			// recurring payment required params
			objQueryStringPairs.Add("PROFILESTARTDATE", dtmNextPayment.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'"));
			objQueryStringPairs.Add("BILLINGPERIOD", strBillingPeriod);
			objQueryStringPairs.Add("BILLINGFREQUENCY", intBillingFrequency.ToString());
			// Sustaining must be paired with a quantity of exactly 9999. Any other quantity is
			// recorded with AddError and in the event log, and the method returns before anything
			// is sent.
			if (Sustaining && (RecurringFrequencyQty != 9999))
            {
                AddError(ExtCore_Debug.GetSourceLoc(), "dataError", "Paypal Pro FrequencyQty and Sustaining out-of-sync RecurringFrequencyQty=" + RecurringFrequencyQty);
    		    ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc(), "Paypal Pro FrequencyQty and Sustaining out-of-sync, found Qty=" + RecurringFrequencyQty.ToString());
                // This is just a warning, don't throw an exception
                return; // Don't attempt any paypal actions because the transaction is invalid
            }
            else if (Sustaining && (RecurringFrequencyQty == 9999))
            {
                // Infinite number of payments requested, this is the payment setting for infinite payments for paypal
                intRecurringFrequencyQtyAdjusted = 0;
				objQueryStringPairs.Add("TOTALBILLINGCYCLES", intRecurringFrequencyQtyAdjusted.ToString());
            }
            else
            {
                // Reduce total recurring payments by 1 because first payment was already sent at time of registration request
                intRecurringFrequencyQtyAdjusted = RecurringFrequencyQty - 1;  // (0 is indefinite payments)
                // Example: a RecurringFrequencyQty of 6 sends TOTALBILLINGCYCLES 5. A quantity of
                // 1 or less adjusts to 0 or below, so no profile is created.
                if (intRecurringFrequencyQtyAdjusted <= 0)
                {
                    // This is not an error or warning, just a registration that took the entire amount of the transaction on day 1
                    // Therefore no need for the creation of a recurring payment profile.
		            ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc(), "Paypal intRecurringFrequencyQtyAdjusted out-of-sync, found Qty=" + intRecurringFrequencyQtyAdjusted.ToString());
                    // Just return because this was a one-time registration and subscription is not required
                    return;
                }
                else
                {
					objQueryStringPairs.Add("TOTALBILLINGCYCLES", intRecurringFrequencyQtyAdjusted.ToString());
                }
            }
            
			// This format has fewer # placeholders than the one in ValidateCard, but extra integer
			// digits are still printed, so both give the same text; for example, 25 becomes
			// "25.00".
			objQueryStringPairs.Add("AMT", Amount.ToString("#######.00")); // Donation Amount
			if (!string.IsNullOrEmpty(CurrencyCode))
			{
				objQueryStringPairs.Add("CURRENCYCODE", CurrencyCode);
			}
			// DESC is the fixed text "Recurring payment" instead of the order description, and
			// STREET2 is not sent in this request.
			objQueryStringPairs.Add("DESC", "Recurring payment");
			objQueryStringPairs.Add("ACCT", CardNumber);
			objQueryStringPairs.Add("CVV2", CardCVVCode);
			objQueryStringPairs.Add("EXPDATE", ExpirationMonthMM + "20" + ExpirationYearyy);	// needs to be /yyyy format
			objQueryStringPairs.Add("FIRSTNAME", FirstName);
			objQueryStringPairs.Add("LASTNAME", LastName);
			objQueryStringPairs.Add("STREET", ExtCore_String.Truncate(context, Address1, 150));
			objQueryStringPairs.Add("CITY", City);
			objQueryStringPairs.Add("STATE", State);
			objQueryStringPairs.Add("COUNTRYCODE", NationCode);
			objQueryStringPairs.Add("ZIP", Zip);

			// Process submittal
		    try 
			{
				// Construct the POST data from the array element
				string strPostData1 = ExtCore_NameValueCollection.ConstructQueryString(context,objQueryStringPairs);
				strPostData = strPostData1;
        		strFullResponse = SendRequest(strURL, strPostData);
                
                // Explode response to queryresults
				string[] arrResults = strFullResponse.Split('&');
				// strTmp is reused as scratch space by the parsing loop and by both report loops
				// below.
				strTmp = "";
                foreach (string strr in arrResults)
                {
                    strTmp = strr;
                    string[] arrTmp = strTmp.Split('=');
                    if (arrTmp.Length == 2)
                    {
                        objResultPairs.Add(arrTmp[0],arrTmp[1]);
                    }
		        }
                
                // Write out string that was sent, after being decoded, for debugging later

                strReport += "Posted Values:\n\n";
		        // The report replaces PWD, SIGNATURE, ACCT and CVV2 with "****" and turns a few
		        // lowercase percent escapes back into characters. It is written only to the event
		        // log and has no effect on the request.
		        foreach (string objKey in objQueryStringPairs.AllKeys)
		        {
		            strTmp = objQueryStringPairs[objKey];
		            if (objKey == "PWD" || objKey == "SIGNATURE" || objKey == "ACCT" || objKey == "CVV2")
		            {
		                strTmp = "****";
		            }
		            // decode string for readability first
		            strTmp = strTmp.Replace("%20", " ");
		            strTmp = strTmp.Replace("%2c", ",");
		            strTmp = strTmp.Replace("%2e", ".");
		            strTmp = strTmp.Replace("%3e", ">");
		            strTmp = strTmp.Replace("%2d", "-");
                	strTmp = strTmp.Replace("%3a", ":");
                	strReport += objKey + "=" + strTmp + "\n";
		        }
                strReport += "\nResult Values:\n\n";
                // Reply values get the same decoding but no masking, since none of the masked keys
                // is expected in the reply.
                foreach (string objKeyed in objResultPairs.AllKeys)
                {
                	strTmp = objResultPairs[objKeyed];
		            // decode string for readability first
		            strTmp = strTmp.Replace("%20", " ");
		            strTmp = strTmp.Replace("%2c", ",");
		            strTmp = strTmp.Replace("%2e", ".");
		            strTmp = strTmp.Replace("%3e", ">");
		            strTmp = strTmp.Replace("%2d", "-");
                	strTmp = strTmp.Replace("%3a", ":");
                    strReport += objKeyed + "=" + strTmp + "\n";
		        }
		        ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc(), "CreateRecurringPaymentsProfile Parsed Results:::\n" + strReport);
		        
		        // Diagnostics are appended first. When ACK is not a success,
		        // Result_GatewaySubscriptionId keeps the value ValidateCard set before the call.
		        ProcessErrorCodes(objResultPairs);
		        
		        if (ProcessResultACKCode(objResultPairs))
    	        {
    						// Payment was successful
    						if (!string.IsNullOrEmpty(objResultPairs["PROFILEID"]))
    						{
    							strReturnedProfileId = objResultPairs["PROFILEID"];
    							// Only %2d is decoded in the profile id, and each one becomes a
    							// hyphen.
    							strReturnedProfileId = strReturnedProfileId.Replace("%2d", "-");
    							Result_GatewaySubscriptionId = strReturnedProfileId;
    						}
    			}
    			
				
			} 
			catch (Exception e)
			{
		        // Because nothing is rethrown, ValidateCard still returns the result of the sale
		        // that has already gone through.
		        ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc(), "Paypal Recurring Error:\n" + e.GetMessage());
				// Report error, but don't throw this error as it will cause a one-time transaction
				ReportError(ExtCore_Debug.GetSourceLoc(),e);
			}
			
		    return;
		}
		
		/// <summary>
		/// Chooses the first profile payment for semimonthly plans from today's day of the month.
		/// On days 1 to 14 it is the date GetFirstDayOfMonth returns for next month; on day 15 or
		/// later it is 14 days after that date. If that call returns the 1st, a sale on the 20th
		/// starts payments on the 15th of next month, and a sale on the 10th starts them on the
		/// 1st.
		/// </summary>
		public DateTime ValidateCard_SemiMonthlyStartDate()
		{
		    DateTime dtmReturn = DateTime.Now;
		    
		    if (DateTime.Now.Day <= 14)
		    {
                // Need to calculate payment cycle starting dates
                dtmReturn = ExtCore_DateTime.GetFirstDayOfMonth(context, DateTime.Now.AddMonths(1));
            }
            else
            {
                // Need to calculate payment cycle starting dates
                dtmReturn = ExtCore_DateTime.GetFirstDayOfMonth(context,DateTime.Now.AddMonths(1));
                dtmReturn = dtmReturn.AddDays(14);
            }
            
		    return dtmReturn;
		}

	}
}
