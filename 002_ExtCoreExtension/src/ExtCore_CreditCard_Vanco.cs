/*
 * Builds XML requests for the Vanco payment web service, posts them, and turns each reply into a
 * success flag and message. ValidateCard(out) drives the flow. It resets RetryCount, then
 * ValidateCard_New opens a session through OpenSession_Vanco if context.global has none, sends the
 * Get_Xml_EFTAddCompleteTransaction XML through SendBuffer, and hands the reply to
 * ValidateCard_New_Parse_Request. The session id lives in context.global.VancoSessionId, so it is
 * shared beyond this instance and reused until an error code 380 reply clears it and triggers a
 * retry. Failures travel through out flags, Result_ErrorDesc and the ErrorList field rather than
 * through exceptions.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;

namespace ExtCore.Extension
{
	public class ExtCore_CreditCard_Vanco : ExtCore_CreditCard
	{
		/// <summary>
		/// Counts session retries for the current request; ValidateCard resets it to zero and
		/// ValidateCard_New gives up once it reaches five.
		/// </summary>
		public int RetryCount;

		/// <summary>
		/// Hides the inherited member with a getter-only property that returns base.context.
		/// </summary>
		public new ExtCore_Context context
		{
			get
			{
				return base.context;
			}
		}

		/// <summary>
		/// Holds the errors from the latest parsed reply; ValidateCard_New_Parse_Errors replaces it
		/// with a new list on every call, so earlier results are lost.
		/// </summary>
		public ArrayList ErrorList = new ArrayList();

		public ExtCore_CreditCard_Vanco(ExtCore_Context context) : base(context)
		{
		}

		/// <summary>
		/// Returns the EFTAddCompleteTransaction request as one line of XML. The session id should
		/// come from a successful OpenSession_Vanco, and every other value is read from the
		/// inherited order, customer and payment fields.
		/// </summary>
		public string Get_Xml_EFTAddCompleteTransaction(string strSessionId)
		{
			StringWriter stringwriter = new StringWriter();
			ExtCore_XmlTextWriter writer = new ExtCore_XmlTextWriter(context, stringwriter);
			writer.Formatting = Formatting.Indented;

			writer.WriteStartElement("VancoWS");
			writer.WriteStartElement("Auth");
			writer.WriteElementString("RequestType", "EFTAddCompleteTransaction");
			writer.WriteElementString("RequestID", OrderTrackingOrInvoiceID);
			writer.WriteElementString("RequestTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
			writer.WriteElementString("SessionID", strSessionId);
			writer.WriteElementString("Version", "2");
			writer.WriteEndElement();
			writer.WriteStartElement("Request");
			writer.WriteStartElement("RequestVars");
			writer.WriteElementString("ClientID", VancoClientID);
			writer.WriteElementString("CustomerName", LastName + ", " + FirstName);
			// Phone is left out when null or empty, unlike the address fields, which every branch
			// below writes.
			if (!string.IsNullOrEmpty(Phone)) {				
				writer.WriteElementString("CustomerPhone", Phone);
			}

			// An empty NationCode is treated like US: the full customer address is sent and the
			// card billing address is declared the same, for bank accounts too.
			if (NationCode == "US" || NationCode == "")
			{
				writer.WriteElementString("CustomerAddress1", Address1);
				writer.WriteElementString("CustomerAddress2", Address2);
				writer.WriteElementString("CustomerCity", City);
				writer.WriteElementString("CustomerState", State);
				writer.WriteElementString("CustomerZip", Zip);
				writer.WriteElementString("SameCCBillingAddrAsCust", "Yes");
			}
			else if (NationCode == "CA")
			{
				writer.WriteElementString("CustomerAddress1", Address1);
				writer.WriteElementString("CustomerAddress2", Address2);
				writer.WriteElementString("CustomerCity", City);
				writer.WriteElementString("CustomerState", State);
				writer.WriteElementString("CustomerZip", Zip);
				// For Canadian cards the customer address is repeated as the card billing address
				// with its country code; for bank accounts no billing fields and no
				// SameCCBillingAddrAsCust flag are written.
				if (PaymentMethodID == 3)
				{
					writer.WriteElementString("CardBillingAddr1", Address1);
					writer.WriteElementString("CardBillingAddr2", Address2);
					writer.WriteElementString("CardBillingCity", City);
					writer.WriteElementString("CardBillingState", State);
					writer.WriteElementString("CardBillingZip", Zip);
					writer.WriteElementString("CardBillingCountryCode", NationCode);
					writer.WriteElementString("SameCCBillingAddrAsCust", "No");
				}
			}
			else
			{
				// Outside US and CA only the city is kept; street, state and zip go out as empty
				// elements, and the card billing fields follow the same pattern.
				writer.WriteElementString("CustomerAddress1", "");
				writer.WriteElementString("CustomerAddress2", "");
				writer.WriteElementString("CustomerCity", City);
				writer.WriteElementString("CustomerState", "");
				writer.WriteElementString("CustomerZip", "");
				if (PaymentMethodID == 3)
				{
					writer.WriteElementString("CardBillingAddr1", "");
					writer.WriteElementString("CardBillingAddr2", "");
					writer.WriteElementString("CardBillingCity", City);
					writer.WriteElementString("CardBillingState", "");
					writer.WriteElementString("CardBillingZip", "");
					writer.WriteElementString("CardBillingCountryCode", NationCode);
					writer.WriteElementString("SameCCBillingAddrAsCust", "No");
				}
			}

			// PaymentMethodID 3 is sent as account type CC with card number, expiry and CVV; any
			// other id is sent as type C with the bank account and routing numbers.
			if (PaymentMethodID == 3)
			{
				writer.WriteElementString("AccountType", "CC");
				writer.WriteElementString("AccountNumber", CardNumber);
				writer.WriteElementString("CardBillingName", FirstName + " " + LastName);
				writer.WriteElementString("CardExpMonth", ExpirationMonthMM);
				writer.WriteElementString("CardExpYear", ExpirationYearyy);
				writer.WriteElementString("CardCVV2", CardCVVCode);
			}
			else
			{
				writer.WriteElementString("AccountType", "C");
				writer.WriteElementString("AccountNumber", BankAccountNumber);
				writer.WriteElementString("RoutingNumber", BankRoutingNumber);
			}

			// The custom format always gives two decimals and no thousands separator: 1234.5
			// becomes "1234.50", and 0.5 becomes ".50" because # draws no leading zero.
			writer.WriteElementString("Amount", Amount.ToString("############.00"));
			// Any FrequencyCode other than "O" gets a computed start date; "O" gets the
			// placeholder StartDate and no EndDate.
			if (FrequencyCode != "O")
			{
				DateTime dtStart;
				if (PaymentMethodID == 3)
				{                    
                    dtStart = DateTime.Now.AddDays(1);
				}
				else
				{
					// Only the time of day of this parsed value is used, which gives a 14:55
					// cutoff: a bank request at 14:54 starts today, and one at 14:55 or later
					// starts tomorrow.
					DateTime dtCutOff = DateTime.Parse("2012/12/12 14:55:00.000");
					if (DateTime.Now.TimeOfDay < dtCutOff.TimeOfDay)
					{
						dtStart = DateTime.Now;
					}
					else
					{
						dtStart = DateTime.Now.AddDays(1);
					}
				}

                DateTime dtSettlementDate = dtStart;
                DateTime dtEndSettlementDate = RecurringEndDate.AddDays(1);
                 // Only PaymentMethodID 11 and 2 go through GetTwoDaysOutSettlementDateACH; card
                 // and other bank requests keep dtStart.
                 if (PaymentMethodID == 11 || PaymentMethodID == 2)
                {
                    dtSettlementDate = GetTwoDaysOutSettlementDateACH(dtSettlementDate);
                    // ts is how far the settlement date moved from the start, and the end date
                    // moves by the same amount: a start on the 10th that settles on the 13th
                    // pushes EndDate three days later.
                    TimeSpan ts = dtSettlementDate.Date - dtStart.Date;
                    dtEndSettlementDate = dtEndSettlementDate.AddDays(ts.Days);
                }

                writer.WriteElementString("StartDate", dtSettlementDate.ToString("yyyy-MM-dd"));
				if (!Sustaining) {
                    writer.WriteElementString("EndDate", dtEndSettlementDate.ToString("yyyy-MM-dd"));
                }

			}
			else
			{
				writer.WriteElementString("StartDate", "0000-00-00");
			}

			writer.WriteElementString("FrequencyCode", FrequencyCode);
			writer.WriteElementString("TransactionTypeCode", "WEB");
			writer.WriteEndElement();
			writer.WriteEndElement();

			writer.WriteEndElement();
			writer.Close();

			// Removes line breaks, tabs and the spaces the indented writer put between tags. Each
			// "> " and " <" pass trims one space on each side of a gap, so the three passes clear
			// up to six spaces. Spaces at the start or end of a text value, next to its tag, are
			// trimmed too.
			string strWork = stringwriter.ToString();
			strWork = strWork.Replace("\r", "");
			strWork = strWork.Replace("\n", "");
			strWork = strWork.Replace("\t", "");
			strWork = strWork.Replace("\n", "");
			strWork = strWork.Replace("> ", ">");
			strWork = strWork.Replace(" <", "<");
			strWork = strWork.Replace("> ", ">");
			strWork = strWork.Replace(" <", "<");
			strWork = strWork.Replace("> ", ">");
			strWork = strWork.Replace(" <", "<");

			return strWork;
		}

		/// <summary>
		/// Applies GetFirstNoneWeekendNoneHolidayDate, adds two days, and applies that helper again
		/// to the result.
		/// </summary>
		private DateTime GetTwoDaysOutSettlementDateACH(DateTime datetimeWork)
		{
			datetimeWork = GetFirstNoneWeekendNoneHolidayDate(datetimeWork);
			datetimeWork = datetimeWork.AddDays(2);
			return GetFirstNoneWeekendNoneHolidayDate(datetimeWork);
		}

		/// <summary>
		/// Builds the Login request with VancoUserID and VancoPassword; unlike the other requests
		/// it has no SessionID element.
		/// </summary>
		public string Get_Xml_LoginSession()
		{
			StringWriter stringwriter = new StringWriter();

			ExtCore_XmlTextWriter writer = new ExtCore_XmlTextWriter(context, stringwriter)
			{
				Formatting = Formatting.Indented
			};

			writer.WriteStartElement("VancoWS");
			writer.WriteStartElement("Auth");
			writer.WriteElementString("RequestType", "Login");
			writer.WriteElementString("RequestID", OrderTrackingOrInvoiceID);
			writer.WriteElementString("RequestTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
			writer.WriteElementString("Version", "2");
			writer.WriteEndElement();
			writer.WriteStartElement("Request");
			writer.WriteStartElement("RequestVars");
			writer.WriteElementString("UserID", VancoUserID);
			writer.WriteElementString("Password", VancoPassword);
			writer.WriteEndElement();

			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.Close();

			// Turns "&amp;" back into "&" so the password is sent unescaped; other entities stay
			// escaped.
			string str = stringwriter.ToString()
				.Replace("&amp;", "&")
				.Replace("\r", "")
				.Replace("\n", "")
				.Replace("\t", "")
				.Replace("\n", "")
				.Replace("> ", ">")
				.Replace(" <", "<")
				.Replace("> ", ">")
				.Replace(" <", "<")
				.Replace("> ", ">")
				.Replace(" <", "<");

			return str;
		}

		/// <summary>
		/// Returns true on failure and false on success. When context.global already holds a
		/// session id, it returns false at once and sends nothing.
		/// </summary>
		public bool OpenSession_Vanco()
		{
			bool result = false;
			ExtCore_XmlElement xmlnodeReq = null;
			ExtCore_XmlDocument xmldocumentResponse = null;
			
			if (string.IsNullOrEmpty(context.global.VancoSessionId))
			{
				// result here is the communication-error flag from SendBuffer, so a failed post or
				// an unparseable reply ends the method with true.
				xmldocumentResponse = SendBuffer(Get_Xml_LoginSession(), out result);
				if (result)
				{
					return result;
				}

				xmlnodeReq = (ExtCore_XmlElement) xmldocumentResponse.DocumentElement;
				// Errors in the login reply are only written to the event log; whether the method
				// fails depends on the SessionID element below.
				ArrayList errorList = ValidateCard_New_Parse_Errors(xmlnodeReq);
				for (int i = 0; i < errorList.Count; i++)
				{
					ExtCore_CreditCardsErrorObject obj2 = (ExtCore_CreditCardsErrorObject) errorList[i];

					string strDesc = "Unable to obtain VANCO session ID for client ID \"" + VancoClientID + "\"\n";
					strDesc = strDesc + "Vanco error code = \"" + obj2.ErrorCode + "\"\n";
					strDesc = strDesc + "Xml Response = <pre>" + xmldocumentResponse.XmlHTMLToString() + "</pre>";

					string strError = "Vanco Error " + obj2.ErrorCode;
					if (obj2.ErrorCode == "393")
					{
						strError += " - Blocked IP!!";
					}

					ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc("OpenSession_Vanco", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Vanco.CS", 477), strError + "\n" + strDesc, ExtCore_EventLogEntryType.Error);
				}

				if (result)
				{
					context.global.VancoSessionId = null;
					return result;
				}

				// The parsed id is stored in the shared context.global, where later calls on any
				// instance reuse it.
				context.global.VancoSessionId = ExtCore_XmlDocument.GetElementText(context, xmlnodeReq, "SessionID");
				// An empty SessionID counts as failure: Result_ErrorDesc explains it and the raw
				// reply goes to the event log.
				if (context.global.VancoSessionId == "")
				{
					Result_ErrorDesc = "(Vanco) Could Not Parse SessionId for Vanco ID: " + VancoUserID + ".";
					ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc("OpenSession_Vanco", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Vanco.CS", 510), Result_ErrorDesc + "\n" + xmldocumentResponse.XmlToString(), ExtCore_EventLogEntryType.Information);
					result = true;
					return result;
				}
			}

			return result;
		}

		/// <summary>
		/// Posts the XML as ASCII bytes and loads the reply into an ExtCore_XmlDocument.
		/// flgCommError is set when the post throws (null is returned) or when the reply is not
		/// valid XML (the unloaded document is returned). Callers must test the flag before using
		/// the result.
		/// </summary>
		public ExtCore_XmlDocument SendBuffer(string strXml, out bool flgCommError)
		{
			flgCommError = false;
			string url = "";
			string strResponse = "";
			// TestOnly picks the test endpoint. The live endpoint carries an "?xml=" suffix, while
			// the XML itself still goes in the POST body.
			if (TestOnly)
			{
				url = "https://uat.vancopayments.com/cgi-bin/ws.vps";
			}
			else
			{
				url = "https://myvanco.vancopayments.com/cgi-bin/ws2.vps?xml=";
			}

			// ServicePointManager is process-wide, so this setting affects every later connection
			// in the process, not just this client.
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

			WebClient wc = new WebClient();
			// Encoding.ASCII turns any character outside ASCII, such as an accented name, into
			// '?', both here and in the reply decoding below.
			wc.Encoding = Encoding.ASCII;
            if (TestOnly)
			{
				// Logs the request with the text of Password, AccountNumber, RoutingNumber and
				// CardCVV2 replaced by ****; the backreference makes the closing tag match the
				// opening one.
				string strLogXml = Regex.Replace(strXml ?? "", "<(Password|AccountNumber|RoutingNumber|CardCVV2)>[^<]*</\\1>", "<$1>****</$1>");
				ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc("SendBuffer", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Vanco.CS", 554), "Raw xml=" + strLogXml, ExtCore_EventLogEntryType.Information);
			}

			try
			{
				byte[] stringByte = Encoding.ASCII.GetBytes(strXml);
				byte[] resultByte = wc.UploadData(url, "POST", stringByte);
				strResponse = Encoding.ASCII.GetString(resultByte);
			}
			catch (Exception ex)
			{
				flgCommError = true;
				Result_ErrorDesc = "(Vanco) Communication error processing request.\nServer Time:" + DateTime.Now.ToString() + "\nException:\n" + ex.GetMessage() + "\nurl=" + url;
				ReportError(ExtCore_Debug.GetSourceLoc("SendBuffer", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Vanco.CS", 570), url, ex);
				return null;
			}

			ExtCore_XmlDocument xmldocumentResponse = null;
			try
			{
				xmldocumentResponse = new ExtCore_XmlDocument(context);
				xmldocumentResponse.LoadXml(strResponse.Trim());
			}
			catch (Exception ex)
			{
				flgCommError = true;
				Result_ErrorDesc = "(Vanco) Invalid xmldocumentResponse.\nServer Time:" + DateTime.Now.ToString() + "\nSource:\nException:\n" + ex.GetMessage() + "\nurl=" + url;
				ReportError(ExtCore_Debug.GetSourceLoc("SendBuffer", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Vanco.CS", 584) + " response=" + strResponse.Trim(), url, ex);
				ExtCore_Util.WriteEventLog(context, ExtCore_Debug.GetSourceLoc("SendBuffer", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Vanco.CS", 586), " XML Response=" + strResponse.Trim(), ExtCore_EventLogEntryType.Information);
				// The returned document is the empty one created above, not null, so only the flag
				// tells the caller that parsing failed.
				return xmldocumentResponse;
			}

			return xmldocumentResponse;
		}

		public override ExtCore_CreditCardsResult ValidateCard()
		{
			return null;
		}

		/// <summary>
		/// Returns true when the reply carries a transaction reference. strAuthMessage holds the
		/// references on success, the joined gateway errors on a rejected reply, or "CommError: "
		/// plus Result_ErrorDesc when no usable reply came back.
		/// </summary>
		public override bool ValidateCard(out string strAuthMessage)
		{
			bool result = false;
			bool flgCommError = false;
			Result_ErrorDesc = "";
			ExtCore_XmlDocument xmlreponse = null;

			// Resetting the count here gives every validation a fresh allowance of five session
			// retries.
			RetryCount = 0;
			xmlreponse = ValidateCard_New(out flgCommError);
			if (flgCommError)
			{
				strAuthMessage = "CommError: " + Result_ErrorDesc;
				return result;
			}

			result = ValidateCard_New_Parse_Request(xmlreponse, out strAuthMessage);

			return result;
		}

		/// <summary>
		/// Opens a session if needed and sends the transaction. On an error code 380 reply it
		/// clears the stored session id and calls itself, so the next pass logs in again.
		/// RetryCount ends this after five retries with a communication error.
		/// </summary>
		public ExtCore_XmlDocument ValidateCard_New(out bool flgCommError)
		{
			ExtCore_XmlDocument xmldocumentResponse = null;
			if (RetryCount >= 5)
			{
				flgCommError = true;
				Result_ErrorDesc = "(Vanco) Communication could not create a valid session. I gave up.\nSource:" + ExtCore_Debug.GetSourceLoc("ValidateCard_New", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Vanco.CS", 696);
				return null;
			}

			flgCommError = OpenSession_Vanco();
			if (flgCommError)
			{
				return null;
			}

			xmldocumentResponse = SendBuffer(Get_Xml_EFTAddCompleteTransaction(context.global.VancoSessionId), out flgCommError);
			if (flgCommError)
			{
				return xmldocumentResponse;
			}

			// A 380 code anywhere in the error list replaces the returned document and
			// flgCommError with the results of the retry.
			ExtCore_XmlElement xmlelementResponse = (ExtCore_XmlElement) xmldocumentResponse.DocumentElement;
			ArrayList errorList = ValidateCard_New_Parse_Errors(xmlelementResponse);
			for (int i = 0; i < errorList.Count; i++)
			{
				if (((ExtCore_CreditCardsErrorObject) errorList[i]).ErrorCode == "380")
				{
					RetryCount++;
					context.global.VancoSessionId = null;
					xmldocumentResponse = ValidateCard_New(out flgCommError);
				}
			}

			return xmldocumentResponse;
		}

		/// <summary>
		/// Reads every Errors element under the given element and turns each into one error object
		/// with its ErrorCode and ErrorDescription text. A reply with no Errors element gives an
		/// empty list.
		/// </summary>
		public ArrayList ValidateCard_New_Parse_Errors(ExtCore_XmlElement xmlelementResponse)
		{
			ErrorList = new ArrayList();

			XmlNodeList nodelist_errors = xmlelementResponse.GetElementsByTagName("Errors");
			if (nodelist_errors == null)
			{
				return ErrorList;
			}

			if (nodelist_errors.Count > 0)
			{
                foreach (ExtCore_XmlElement xmlnode_error in nodelist_errors)
				{
					ExtCore_CreditCardsErrorObject obj = new ExtCore_CreditCardsErrorObject(context);
					obj.ErrorCode = ExtCore_XmlDocument.GetElementText(context, xmlnode_error, "ErrorCode");
					obj.Description = ExtCore_XmlDocument.GetElementText(context, xmlnode_error, "ErrorDescription");
					ErrorList.Add(obj);
				}
			}

			return ErrorList;
		}

		/// <summary>
		/// Success depends only on a non-blank TransactionRef, and the error list is read only when
		/// it is blank. TransactionRef and CustomerRef are stored in the Result_ fields in both
		/// cases.
		/// </summary>
		public bool ValidateCard_New_Parse_Request(ExtCore_XmlDocument xmldocumentResponse, out string strAuthMessage)
		{
			bool result = false;
			string strMessage = "";

			ExtCore_XmlElement xmlElementResult = (ExtCore_XmlElement) xmldocumentResponse.DocumentElement;
			Result_GatewayTransactionRefId = ExtCore_XmlDocument.GetElementText(context, xmlElementResult, "TransactionRef");
			this.Result_GatewayCustomerRef = ExtCore_XmlDocument.GetElementText(context, xmlElementResult, "CustomerRef");

			if (Result_GatewayTransactionRefId.Trim() != "")
			{
				strAuthMessage = "TrnsRef: " + Result_GatewayTransactionRefId + " CustRef: " + Result_GatewayCustomerRef;
				result = true;
			}
			else
			{
				// Errors are joined with a single space between entries, as in "ErrorCode: (a)
				// Description: b ErrorCode: (c) Description: d"; with no errors the message stays
				// empty.
				bool flgFrist = true;
				ArrayList errorList = ValidateCard_New_Parse_Errors(xmlElementResult);
				for (int i = 0; i < errorList.Count; i++)
				{
					ExtCore_CreditCardsErrorObject obj = (ExtCore_CreditCardsErrorObject) errorList[i];
					if (flgFrist)
					{
						strMessage = strMessage + "ErrorCode: (" + obj.ErrorCode + ") Description: " + obj.Description;
						flgFrist = false;
					}
					else
					{
						strMessage = strMessage + " ErrorCode: (" + obj.ErrorCode + ") Description: " + obj.Description;
					}
				}
				strAuthMessage = strMessage;
				result = false;
			}

			return result;
		}
	}
}
