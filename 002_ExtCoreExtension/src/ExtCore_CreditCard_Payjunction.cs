/*
 * Charges a card through the Payjunction quick_link interface with a single AUTHORIZATION_CAPTURE
 * request. ValidateCard builds dc_ form fields from the inherited card and billing properties and
 * posts them with ExtCore_WebClient.UploadValues. It then splits the reply into
 * NameValueCollectionResponse and decides success from dc_response_code. TestOnly only switches
 * the dc_test flag; the URL is the same in both modes.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using Newtonsoft.Json;
using System.Net;
using System.Security;

namespace ExtCore.Extension
{
	public class ExtCore_CreditCard_Payjunction : ExtCore_CreditCard
	{
		#region Constructors and Destructors

		/// <summary>
		/// Read-only pass-through to base.context, hiding the base member.
		/// </summary>
		public new ExtCore_Context context
		{
			get { return base.context; }
		}

	    public ExtCore_CreditCard_Payjunction(ExtCore_Context context) : base(context)
		{
		}

		#endregion

		/// <summary>
		/// The parameterless overload returns null; charging goes through the out-parameter
		/// overload below.
		/// </summary>
		public override ExtCore_CreditCardsResult ValidateCard() {
			return null;
		}

		/// <summary>
		/// Returns true when dc_response_code is "85" or "00", with dc_response_message as
		/// strAuthMessage. Any other code, including a missing one, gives "Code (xx) message" and
		/// false.
		/// </summary>
		public override bool ValidateCard(out string strAuthMessage)
		{
			bool blnResult = false; string strVal = "";
			string strURL = "";

			// submit test like this to get back 'approved' response
			strURL = "https://payjunction.com/quick_link";

			// create a new WebClient instance and transaction request values
			ExtCore_WebClient webClient = new ExtCore_WebClient(context);
			NameValueCollection objRequestPairs = new NameValueCollection(30);

			// user specific vars
        	// payment and transaction vars
        	if (TestOnly) {
		    	objRequestPairs.Add("dc_test", "yes");   // 'yes' or 'no'
		    } else {
		    	objRequestPairs.Add("dc_test", "no");   // 'yes' or 'no'
		    }
        	objRequestPairs.Add("dc_logon", AuthorizeLoginID);   // your api login here
        	objRequestPairs.Add("dc_password", AuthorizePassword);      // your api key here
        	objRequestPairs.Add("dc_first_name", FirstName);     // first name
        	objRequestPairs.Add("dc_last_name", LastName);    // last name
		    objRequestPairs.Add("dc_number", CardNumber); // card num
        	objRequestPairs.Add("dc_expiration_month", ExpirationMonthMM); // 2 digit month
        	objRequestPairs.Add("dc_expiration_year", ExpirationYearyy);  // 2 diget year
        	objRequestPairs.Add("dc_verification_number", CardCVVCode);  // cvv code
        	objRequestPairs.Add("dc_address", Address1);
        	objRequestPairs.Add("dc_city", City);
        	objRequestPairs.Add("dc_state", State);
        	objRequestPairs.Add("dc_zipcode", Zip);
        	// This format drops trailing zeros and the decimal point when nothing follows it: 5
        	// becomes "5", 5.5 becomes "5.5" and 5.25 stays "5.25".
        	objRequestPairs.Add("dc_transaction_amount", Amount.ToString("############.##"));  // total order amount .2f
        	objRequestPairs.Add("dc_notes", "order notes");
        	objRequestPairs.Add("dc_transaction_type", "AUTHORIZATION_CAPTURE");
        	objRequestPairs.Add("dc_version", "1.2"); // payment API version

        	// try to process request
        	try {
            	// process transaction request and read response
            	webClient.BaseAddress = strURL;
            	// UploadValues form-encodes the pairs and posts them to BaseAddress; the reply
            	// bytes are then decoded as ASCII.
            	byte[] response = webClient.UploadValues(webClient.BaseAddress, "POST", objRequestPairs);
            	string strResultVal = System.Text.Encoding.ASCII.GetString(response);

            	// parse encoded response
            	string[] arrRetVals;
            	// Fields in the reply are separated by character code 28, not by '&'.
            	char delimiter = System.Convert.ToChar(28); // delimiter is an ASCII character
            	arrRetVals = strResultVal.Split(delimiter);
            	Console.WriteLine("objRetVals.Length=" + arrRetVals.Length.ToString());

            	for (int itmInd = 0; itmInd < arrRetVals.Length; itmInd++) {
                	strVal = arrRetVals[itmInd];
                	Console.WriteLine(itmInd.ToString() + ": ObjValTmp0=" + strVal);

                	// A field with one '=' becomes a name/value pair, a field with no '=' becomes
                	// a key with an empty value, and a field with more than one '=' is skipped.
                	// The pairs are read back below by key.
                	string[] objValTmp = strVal.Split('=');
                	if (objValTmp.Length == 2 ) {
                    	NameValueCollectionResponse.Add(objValTmp[0], objValTmp[1]);
                    } else if (objValTmp.Length == 1) {
                    	NameValueCollectionResponse.Add(objValTmp[0], "");
                    }
            	}

            	if (NameValueCollectionResponse["dc_response_code"] == "85" ||  NameValueCollectionResponse["dc_response_code"] == "00") {
                	strAuthMessage = NameValueCollectionResponse["dc_response_message"];
                	blnResult = true;
            	} else {
                	strAuthMessage = "Code (" + NameValueCollectionResponse["dc_response_code"] + ") " + NameValueCollectionResponse["dc_response_message"];
                	blnResult = false;
            	}
        	} catch (Exception e) {
            	// This path replaces Result_ErrorDesc instead of appending, reports the error
            	// without rethrowing and returns false.
            	strAuthMessage = "(Payjunction) Communication error processing request";
        	   	Result_ErrorDesc = "Exception:\n" + e.GetMessage();
        	   	// report error, don't throw
        	   	ReportError(ExtCore_Debug.GetSourceLoc(), e);
        	   	blnResult = false;
       	 	}

			return blnResult;
		}
	}
}
