/*
 * Extends the Vanco client with three more requests: a customer lookup, a transaction fund history
 * and a federal holiday list. Each Run_ method repeats the base flow: open a session with
 * OpenSession_Vanco, build the XML with the session id from context.global, send it with
 * SendBuffer, and parse the errors. On error code 380 it clears the session and calls itself until
 * RetryCount reaches five. No Run_ method resets RetryCount, so retries used by earlier calls on
 * the same instance count toward that limit. FromDate, ToDate and CustomerRef are set before a
 * call and are read only while the request XML is built.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml;

namespace ExtCore.Extension
{

	public class ExtCore_CreditCard_Vanco_Extended : ExtCore_CreditCard_Vanco
	{
		
		/// <summary>
		/// Getter-only re-exposure of base.context, as in the base class.
		/// </summary>
		public new ExtCore_Context context
		{
			get
			{
				return base.context;
			}
		}

		/// <summary>
		/// Both defaults are two days after construction. The fund history request leaves out a
		/// FromDate like that, because it is not before now.
		/// </summary>
		public DateTime FromDate = DateTime.Now.AddDays(2);

		public DateTime ToDate = DateTime.Now.AddDays(2);

		/// <summary>
		/// Sent only when CustomerID is blank.
		/// </summary>
		public string CustomerRef = "";

		public ExtCore_CreditCard_Vanco_Extended(ExtCore_Context context) : base(context)
		{
		}

		/// <summary>
		/// Returns the EFTCustomerInfo reply. A null result, or a document returned with
		/// flgCommError set, means no usable reply.
		/// </summary>
		public ExtCore_XmlDocument Run_CustomerInfoService(out bool flgCommError)
		{
			ExtCore_XmlDocument xmldocumentResponse = null;
			if (RetryCount >= 5)
			{
				flgCommError = true;
				Result_ErrorDesc = "(Vanco) Communication could not create a valid session. I gave up.\nSource:" + ExtCore_Debug.GetSourceLoc("Run_CustomerInfoService", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Vanco_Extended.CS", 28);
				return null;
			}

			flgCommError = OpenSession_Vanco();
			if (flgCommError)
			{
				return null;
			}

			xmldocumentResponse = SendBuffer(XmlEFTCustomerInfoService(context.global.VancoSessionId), out flgCommError);
			if (flgCommError)
			{
				return xmldocumentResponse;
			}

			ExtCore_XmlElement xmlelementResponse = (ExtCore_XmlElement) xmldocumentResponse.DocumentElement;
			// Keeps the parsed errors in the ErrorList field so callers can inspect them after the
			// call.
			ErrorList = ValidateCard_New_Parse_Errors(xmlelementResponse);
			for (int i = 0; i < ErrorList.Count; i++)
			{
				// Error code 380 triggers the same session reset and recursive retry as in
				// ValidateCard_New.
				if (((ExtCore_CreditCardsErrorObject) ErrorList[i]).ErrorCode == "380")
				{
					RetryCount++;
					context.global.VancoSessionId = null;
					xmldocumentResponse = Run_CustomerInfoService(out flgCommError);
				}
			}

			return xmldocumentResponse;
		}

		/// <summary>
		/// Fetches the FederalHoliday reply the same way; its request carries only ClientID and the
		/// session id.
		/// </summary>
		public ExtCore_XmlDocument Run_FederalHolidayService(out bool flgCommError)
		{
			ExtCore_XmlDocument xmldocumentResponse = null;
			if (RetryCount >= 5)
			{
				flgCommError = true;
				Result_ErrorDesc = "(Vanco) Communication could not create a valid session. I gave up.\nSource:" + ExtCore_Debug.GetSourceLoc("Run_FederalHolidayService", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Vanco_Extended.CS", 81);
				return null;
			}

			flgCommError = OpenSession_Vanco();
			if (flgCommError)
			{
				return null;
			}

			xmldocumentResponse = SendBuffer(XmlFederalHoldayService(context.global.VancoSessionId), out flgCommError);
			if (flgCommError)
			{
				return xmldocumentResponse;
			}

			ExtCore_XmlElement xmlelementResponse = (ExtCore_XmlElement) xmldocumentResponse.DocumentElement;
			ErrorList = ValidateCard_New_Parse_Errors(xmlelementResponse);
			for (int i = 0; i < ErrorList.Count; i++)
			{
				if (((ExtCore_CreditCardsErrorObject) ErrorList[i]).ErrorCode == "380")
				{
					RetryCount++;
					context.global.VancoSessionId = null;
					xmldocumentResponse = Run_FederalHolidayService(out flgCommError);
				}
			}

			return xmldocumentResponse;
		}

		/// <summary>
		/// Fetches the EFTTransactionFundHistory reply. The date range comes from FromDate and
		/// ToDate, so set them before calling.
		/// </summary>
		public ExtCore_XmlDocument Run_TransactionFundHistory(out bool flgCommError)
		{
			ExtCore_XmlDocument xmldocumentResponse = null;
			if (RetryCount >= 5)
			{
				flgCommError = true;
				Result_ErrorDesc = "(Vanco) Communication could not create a valid session. I gave up.\nSource:" + ExtCore_Debug.GetSourceLoc("Run_TransactionFundHistory", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCoreExtension\\ExtCoreExtension\\Source\\ExtCore_CreditCard\\ExtCore_CreditCard_Vanco_Extended.CS", 141);
				return null;
			}

			flgCommError = OpenSession_Vanco();
			if (flgCommError)
			{
				return null;
			}

			xmldocumentResponse = SendBuffer(XmlEFTTransactionFundHistory(context.global.VancoSessionId), out flgCommError);
			if (flgCommError)
			{
				return xmldocumentResponse;
			}

			ExtCore_XmlElement xmlelementResponse = (ExtCore_XmlElement) xmldocumentResponse.DocumentElement;
			ArrayList errorList = ValidateCard_New_Parse_Errors(xmlelementResponse);
			for (int i = 0; i < errorList.Count; i++)
			{
				if (((ExtCore_CreditCardsErrorObject) errorList[i]).ErrorCode == "380")
				{
					RetryCount++;
					context.global.VancoSessionId = null;
					xmldocumentResponse = Run_TransactionFundHistory(out flgCommError);
				}
			}

			return xmldocumentResponse;
		}

		/// <summary>
		/// Sets FromDate to now minus the whole days between the input and now, keeping the current
		/// time of day: an input 3 days 5 hours ago gives now minus 3 days. A future input resets
		/// it to the two-days-ahead default.
		/// </summary>
		public void SetFromDate(DateTime datetime)
		{
			System.TimeSpan ts;
		  	DateTime dtNow = DateTime.Now;
		  if (datetime > dtNow)
		  {
                FromDate = DateTime.Now.AddDays(2);
			  return;
		  }

          ts = dtNow - datetime;
		  FromDate = DateTime.Now.AddDays(-ts.Days);
		}
		/// <summary>
		/// Parses an exact yyyy-MM-dd string. On failure FromDate falls back to two days ahead,
		/// which the fund history request then omits.
		/// </summary>
		public void SetFromDate(string strDate)
		{
			bool flgError;
			FromDate = ExtCore_DateTime.ParseExact(context, strDate, "yyyy-MM-dd", out flgError);
			if (flgError)
			{
				FromDate = DateTime.Now.AddDays(2);
			}
		}

		/// <summary>
		/// On a parse failure ToDate falls back to seven days ahead.
		/// </summary>
		public void SetToDate(string strDate)
		{
			bool flgError;
			ToDate = ExtCore_DateTime.ParseExact(context, strDate, "yyyy-MM-dd", out flgError);
			if (flgError)
			{
				ToDate = DateTime.Now.AddDays(7);
			}
		}

		/// <summary>
		/// Looks up the customer by CustomerID when it is non-blank, and otherwise by CustomerRef,
		/// which is sent even when empty.
		/// </summary>
		public string XmlEFTCustomerInfoService(string strSessionId)
		{
			StringWriter stringwriter = new StringWriter();

			ExtCore_XmlTextWriter writer = new ExtCore_XmlTextWriter(context, stringwriter);
			writer.Formatting = Formatting.Indented;

			writer.WriteStartElement("VancoWS");
			writer.WriteStartElement("Auth");
			writer.WriteElementString("RequestType", "EFTCustomerInfo");
			writer.WriteElementString("RequestID", OrderTrackingOrInvoiceID);
			writer.WriteElementString("RequestTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
			writer.WriteElementString("SessionID", strSessionId);
			writer.WriteElementString("Version", "2");
			writer.WriteEndElement();
			writer.WriteStartElement("Request");
			writer.WriteStartElement("RequestVars");
			writer.WriteElementString("ClientID", VancoClientID);
			if (CustomerID.Trim() != "")
			{
				writer.WriteElementString("CustomerID", CustomerID);
			}
			else
			{
				writer.WriteElementString("CustomerRef", CustomerRef);
			}

			writer.WriteEndElement();
			writer.WriteEndElement();

			writer.WriteEndElement();
			writer.Close();

			// Same whitespace stripping as the base builders: line breaks, tabs and up to three
			// spaces on each side of every gap between tags.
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

		public string XmlEFTTransactionFundHistory(string strSessionId)
		{
			StringWriter stringwriter = new StringWriter();
			ExtCore_XmlTextWriter writer = new ExtCore_XmlTextWriter(context, stringwriter);
			writer.Formatting = Formatting.Indented;

			writer.WriteStartElement("VancoWS");
			writer.WriteStartElement("Auth");
			writer.WriteElementString("RequestType", "EFTTransactionFundHistory");
			writer.WriteElementString("RequestID", OrderTrackingOrInvoiceID);
			writer.WriteElementString("RequestTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
			writer.WriteElementString("SessionID", strSessionId);
			writer.WriteElementString("Version", "2");
			writer.WriteEndElement();
			writer.WriteStartElement("Request");
			writer.WriteStartElement("RequestVars");
			writer.WriteElementString("ClientID", VancoClientID);
			// FromDate is written only if it is before now, and ToDate only if it is not before
			// FromDate. A future FromDate is therefore left out, yet ToDate is still compared
			// against it.
			if (FromDate < DateTime.Now)
			{
				writer.WriteElementString("FromDate", FromDate.ToString("yyyy-MM-dd"));
			}

			if (ToDate >= FromDate)
			{
				writer.WriteElementString("ToDate", ToDate.ToString("yyyy-MM-dd"));
			}

			writer.WriteEndElement();
			writer.WriteEndElement();

			writer.WriteEndElement();
			writer.Close();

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

		public string XmlFederalHoldayService(string strSessionId)
		{
			StringWriter stringwriter = new StringWriter();
			ExtCore_XmlTextWriter writer = new ExtCore_XmlTextWriter(context, stringwriter);
			writer.Formatting = Formatting.Indented;

			writer.WriteStartElement("VancoWS");
			writer.WriteStartElement("Auth");
			writer.WriteElementString("RequestType", "FederalHoliday");
			// RequestID is a fixed literal here, not OrderTrackingOrInvoiceID as in the other
			// requests.
			writer.WriteElementString("RequestID", "TrailBlazer");
			writer.WriteElementString("RequestTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
			writer.WriteElementString("SessionID", strSessionId);
			writer.WriteElementString("Version", "2");
			writer.WriteEndElement();
			writer.WriteStartElement("Request");
			writer.WriteStartElement("RequestVars");
			writer.WriteElementString("ClientID", VancoClientID);
			writer.WriteEndElement();
			writer.WriteEndElement();

			writer.WriteEndElement();
			writer.Close();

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
	}
}
