/*
 * Charges a card through the PayPal Payflow Pro gateway as one sale. ValidateCard builds the
 * request pairs from the inherited card and billing fields and encodes them with
 * ConstructQueryString. SendRequest posts them, ValidateCard splits the reply into name/value
 * pairs, and the RESULT code goes through ParseResult and ProcessResultCode. Messages build up in
 * the inherited Result_ErrorDesc across these steps, so each helper appends to it; only the
 * exception path in ValidateCard replaces it. TestOnly chooses between the pilot host and the
 * production host.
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
    public class ExtCore_CreditCard_PayPal_PayFlowPro_3rdPtyGtwy : ExtCore_CreditCard
	{
		#region Constructors and Destructors
		
		/// <summary>
		/// Hides the base member with a read-only pass-through to base.context, so this class reads
		/// the same context the base constructor stored.
		/// </summary>
		public new ExtCore_Context context
		{
			get { return base.context; }
		}

	    public ExtCore_CreditCard_PayPal_PayFlowPro_3rdPtyGtwy(ExtCore_Context context) : base(context)
		{
		}

		#endregion

		/// <summary>
		/// Removes commas and parses the text as an int, so "1,000" gives 1000. Any exception is
		/// caught and gives -1, including a null argument when the reply had no RESULT pair.
		/// ProcessResultCode treats -1 as a parse error.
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
		/// Builds strAuthMessage from RESULT, plus PNREF and RESPMSG when they are present, and
		/// appends a text for the code to Result_ErrorDesc. Only code 0 returns true. For example,
		/// RESULT 12 appends "Declined" and returns false, and a code with no case, such as 23,
		/// appends "Unknown Result [23] Processed".
		/// </summary>
		public bool ProcessResultCode(int intResult, string strFullResponse, NameValueCollection namevalueResults, out string strAuthMessage)
		{
		    bool blnResult = false;
		    strAuthMessage = "";
		    
			strAuthMessage += "RESULT=" + intResult.ToString();
		    if (!string.IsNullOrEmpty(namevalueResults["PNREF"]))
		    {
		        strAuthMessage += " PNREF=" + namevalueResults["PNREF"];
		    }
		    if (!string.IsNullOrEmpty(namevalueResults["RESPMSG"]))
		    {
		        strAuthMessage += " RESPMSG=" + namevalueResults["RESPMSG"];
		    }
			
			switch (intResult) 
			{
				// -1 can only come from ParseResult, so the raw reply is appended to show what
				// could not be read.
				case -1:
					Result_ErrorDesc += "Error Parsing RESULT FullReponse: " + strFullResponse;
					break;

				case 0:
				    Result_ErrorDesc += "Approved";
				    // AUTHCODE is added to the message only for an approved sale.
				    if (!string.IsNullOrEmpty(namevalueResults["AUTHCODE"]))
				    {
				        strAuthMessage += " AUTHCODE=" + namevalueResults["AUTHCODE"];
				    }
					blnResult = true;
					break;
					
				case 1:
					Result_ErrorDesc += "User authentication failed";
					break;
				
				case 2:
					Result_ErrorDesc += "Invalid tender";
					break;
				
				case 3:
					Result_ErrorDesc += "Invalid transaction type";
					break;
				
				case 4:
					Result_ErrorDesc += "Invalid amount";
					break;
				
				case 5:
					Result_ErrorDesc += "Invalid merchant information";
					break;
				
				case 7:
					Result_ErrorDesc += "Field format error";
					break;
				
				case 12:
					Result_ErrorDesc += "Declined";
					break;
				
				case 13:
					Result_ErrorDesc += "Referral";
					break;
				
				case 126:
					Result_ErrorDesc += "Review Fraud Filters Triggered";
					break;
				
				case 1000:
					Result_ErrorDesc += "Generic Host (Processor) Error";
					break;
					
				default:
					Result_ErrorDesc += "Unknown Result [" + intResult.ToString() + "] Processed";
					blnResult = false;
					break;
					
			}
		
		    return blnResult;
		}
		
		/// <summary>
		/// Posts strQuery as a form body to strUrl and returns the whole reply text. Setting
		/// SecurityProtocol changes ServicePointManager for the whole process, not just this
		/// request. A failure whose message contains "403" is rethrown as ExtCore_Exception. Any
		/// other failure is not rethrown and gives an empty string, which the caller splits into no
		/// pairs and therefore a RESULT of -1.
		/// </summary>
		public string SendRequest(string strUrl, string strQuery)
		{
		    string strResponse = "";
		    
		    // Process submittal
		    try 
			{
				byte[] data = Encoding.UTF8.GetBytes(strQuery); 
				
				System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
				WebRequest request = WebRequest.Create(strUrl);
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				request.ContentLength = data.Length;

				// Flush and Close finish the body before GetResponse is called.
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
			catch (Exception ex)
			{
				if (ex.GetMessage().Contains("403"))
				{
					throw new ExtCore_Exception("403: " + ex.GetMessage());
				}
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
		/// Runs one sale (TRXTYPE S, TENDER C) and returns true only when the reply's RESULT is 0.
		/// strAuthMessage ends as the summary from ProcessResultCode, or as a communication message
		/// when an exception is caught.
		/// </summary>
		public override bool ValidateCard(out string strAuthMessage)
		{
		    bool    blnResult = false;
		    string  strFullResponse;
		    string  strURL;
		    int     intParsedResult;
		    string  strPostData = "";
		    
		    if (TestOnly) {
		    	strURL = "https://pilot-payflowpro.paypal.com";
		    } else {
		    	strURL = "https://payflowpro.paypal.com";
		    }
		    
			NameValueCollection objQueryStringPairs = new NameValueCollection(30);
			NameValueCollection objResultPairs = new NameValueCollection();
			
			objQueryStringPairs.Add("VERBOSITY", "HIGH");
		    objQueryStringPairs.Add("BUTTONSOURCE", "YOUR_BN_CODE");
			// USER and VENDOR both take AuthorizeLoginID.
			objQueryStringPairs.Add("USER", AuthorizeLoginID);
			objQueryStringPairs.Add("VENDOR", AuthorizeLoginID);
			objQueryStringPairs.Add("PARTNER", "PayPal");
			objQueryStringPairs.Add("PWD", AuthorizePassword);

			objQueryStringPairs.Add("BILLTOFIRSTNAME", FirstName);
			objQueryStringPairs.Add("BILLTOLASTNAME", LastName);
			objQueryStringPairs.Add("BILLTOSTREET", ExtCore_String.Truncate(context, Address1, 150));
			objQueryStringPairs.Add("BILLTOCITY", City);
			objQueryStringPairs.Add("BILLTOSTATE", State);
			objQueryStringPairs.Add("BILLTOZIP", Zip);
			objQueryStringPairs.Add("BILLTOCOUNTRY", NationCode);
			
			// Shipping repeats the billing name and address, so the two blocks always match; the
			// street is cut to 150 characters in both.
			objQueryStringPairs.Add("SHIPTOFIRSTNAME", FirstName);
			objQueryStringPairs.Add("SHIPTOLASTNAME", LastName);
			objQueryStringPairs.Add("SHIPTOSTREET", ExtCore_String.Truncate(context, Address1, 150));
			objQueryStringPairs.Add("SHIPTOCITY", City);
			objQueryStringPairs.Add("SHIPTOSTATE", State);
			objQueryStringPairs.Add("SHIPTOZIP", Zip);
			objQueryStringPairs.Add("SHIPTOCOUNTRY", NationCode);
			
		    objQueryStringPairs.Add("COMMENT1", Description);
			objQueryStringPairs.Add("CUSTIP", HTTP_REMOTE_IP_ADDR);

		    objQueryStringPairs.Add("ACCT", CardNumber);
			// EXPDATE is the two-digit month followed by the two-digit year, in MMyy form.
			objQueryStringPairs.Add("EXPDATE", ExpirationMonthMM + ExpirationYearyy);
			objQueryStringPairs.Add("CVV2", CardCVVCode);
			// This custom format keeps two decimals and shows no leading zero: 5 becomes "5.00"
			// and 0.5 becomes ".50".
			objQueryStringPairs.Add("AMT", Amount.ToString("############.00"));
			objQueryStringPairs.Add("TENDER", "C");
			objQueryStringPairs.Add("TRXTYPE", "S");
			
			// Process submittal
		    try 
			{
				// Construct the POST data from the array element
				strPostData = ExtCore_NameValueCollection.ConstructQueryString(context, objQueryStringPairs);
        		strFullResponse = SendRequest(strURL, strPostData);
				
				// The reply is split on '&' and then on '='. A piece is kept only when it splits
				// into exactly two parts, so an empty piece or a value that contains '=' is
				// dropped.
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
		        
		        // In test mode, the URL, the encoded query, every posted pair and every parsed
		        // reply pair are appended to Result_ErrorDesc, one pair per line.
		        if (TestOnly)
		        {
    				strAuthMessage = strFullResponse;
    				
		            Result_ErrorDesc += "\n### POSTED VALUES ### URL=" + strURL + "\n";
		            foreach (string objKey in objQueryStringPairs.AllKeys)
		            {
		                Result_ErrorDesc += objKey + "==" + objQueryStringPairs[objKey];
		                Result_ErrorDesc += "\n";
		            }
		            Result_ErrorDesc += "\n### RESULT VALUES ### Query=" + strPostData + "\n";
		            foreach (string objKeyed in objResultPairs.AllKeys)
		            {
		                Result_ErrorDesc += objKeyed + "==" + objResultPairs[objKeyed];
		                Result_ErrorDesc += "\n";
		            }
		            
		        }
		        
		        // PREFPSMSG, when present, is appended ahead of the result text that
		        // ProcessResultCode adds.
		        if (!string.IsNullOrEmpty(objResultPairs["PREFPSMSG"]))
                {
                    Result_ErrorDesc += "\n";
		            Result_ErrorDesc += objResultPairs["PREFPSMSG"];
		            Result_ErrorDesc += ". Extended Message= ";
                }
			
		       	if (!TestOnly) {
	    			strAuthMessage = "";
		        }
		        
		        
		        // get result code      
		        intParsedResult = ParseResult(objResultPairs["RESULT"]);
		        // ProcessResultCode assigns strAuthMessage through its out parameter, replacing
		        // any value set above.
		        blnResult = ProcessResultCode(intParsedResult, strFullResponse, objResultPairs, out strAuthMessage);
				
			} 
			catch (Exception e)
			{
				// This path replaces Result_ErrorDesc instead of appending to it and reports the
				// error without rethrowing, so a 403 thrown by SendRequest also ends here and
				// returns false.
				strAuthMessage = "(PayPal Pro) Communication error processing request \nurl=" + strURL;
		        Result_ErrorDesc = "Exception:\n" + e.GetMessage() + "\nurl=" + strURL;
				// report error, don't throw
				ReportError(ExtCore_Debug.GetSourceLoc(),e);
		        blnResult = false;
			}
		
		    return blnResult;
		}

	}
}
