/*
 * Pulls settled-transaction data from the Authorize.Net XML API for the window between FromDate
 * and ToDate. Run_Transactions drives the flow: one settled-batch-list request, then one
 * transaction-list request per batch id found, turning each transaction element into an
 * ExtCore_CreditCard_AuthorizeNetTransaction. Run_TransactionDetailsRequest then fills customer
 * email and billing address into one such object. Each request method writes its XML into a memory
 * stream, decodes it as UTF-8 and hands it to the inherited SendBuffer. Failures and gateway
 * messages are gathered as error objects in the shared ProcessErrors list, which callers read
 * after a run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;

namespace ExtCore.Extension
{
    public class ExtCore_CreditCard_AuthorizeNet_Extended : ExtCore_CreditCard_AuthorizeNet
    {
        /// <summary>
        /// When true, Run_Transactions adds an informational entry with the batch id to
        /// ProcessErrors for every batch it handles, so these entries sit in the same list as real
        /// errors.
        /// </summary>
        public bool IsDebugging = false;

        /// <summary>
        /// Hides the base member with a read-only property that returns base.context, so this class
        /// and its callers use the context the constructor passed to the base.
        /// </summary>
        public new ExtCore_Context context
        {
            get { return base.context; }
        }

        /// <summary>
        /// Used for both settlement dates in the request and in the E00013 detail text: a literal T
        /// between date and time, whole seconds, no fraction and no time-zone offset.
        /// </summary>
        private string Dateformat = "yyyy-MM-dd'T'HH:mm:ss";
        /// <summary>
        /// Both bounds default to two days after construction time; getSettledBatchListRequest
        /// sends whatever values they hold at the moment it runs, so setters must be called before
        /// it.
        /// </summary>
        public DateTime FromDate = DateTime.Now.AddDays(2);
        public DateTime ToDate = DateTime.Now.AddDays(2);
        public string CustomerRef = "";
        /// <summary>
        /// Holds ExtCore_CreditCardsErrorObject entries appended by Report_AddError. Only
        /// Run_TransactionDetailsRequest clears it, so entries from Run_Transactions and
        /// getSettledBatchListRequest accumulate across calls until then.
        /// </summary>
        public ArrayList ProcessErrors = new ArrayList();

        //----------------------------------------------------------------------------------
        //--- Constructor
        //----------------------------------------------------------------------------------
        public ExtCore_CreditCard_AuthorizeNet_Extended(ExtCore_Context context)
            : base(context)
        {
        }

        //-------------------------------------------------------------------
        // This obtains a list of batchIds for the transactions settled between FromDate and ToDate.
        // http://developer.authorize.net/api/reference/#getSettledBatchList
        //-------------------------------------------------------------------
        public ExtCore_XmlDocument getSettledBatchListRequest(out bool flgCommError)
        {
            ExtCore_XmlDocument xmldocumentResponse = null;
            MemoryStream stream = new MemoryStream(8000);
            // The request is built in memory without indentation; Close flushes the writer into
            // the stream, and MemoryStream.ToArray still returns the bytes after the stream is
            // closed.
            ExtCore_XmlTextWriter xmlWriter = new ExtCore_XmlTextWriter(context, stream, Encoding.UTF8);
            xmlWriter.Formatting = Formatting.None;
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("getSettledBatchListRequest");
            // Declares the default namespace on the root, placing every element of the request in
            // the API schema namespace.
            xmlWriter.WriteAttributeString("xmlns", "AnetApi/xml/v1/schema/AnetApiSchema.xsd");
            xmlWriter.WriteStartElement("merchantAuthentication");
            // Credentials come from the inherited AuthorizeLoginID and AuthorizeTransKey; the same
            // merchantAuthentication block is written by each request method.
            xmlWriter.WriteElementString("name", AuthorizeLoginID);
            xmlWriter.WriteElementString("transactionKey", AuthorizeTransKey);
            xmlWriter.WriteEndElement();     //-- merchantAuthentication
            // Asks for per-batch statistics in the reply; Run_Transactions reads only batchId from
            // each batch.
            xmlWriter.WriteElementString("includeStatistics", "true");
            xmlWriter.WriteElementString("firstSettlementDate", FromDate.ToString(Dateformat));
            xmlWriter.WriteElementString("lastSettlementDate", ToDate.ToString(Dateformat));
            xmlWriter.WriteEndElement(); // -- getSettledBatchListRequest
            xmlWriter.Close();

            var strXml = Encoding.UTF8.GetString(stream.ToArray());

            //-- Send request
            xmldocumentResponse = SendBuffer(strXml, out flgCommError);

            // On a communication error the failure goes into ProcessErrors, with the source
            // location in the code slot, and null is returned, so callers must test flgCommError
            // before touching the document.
            if (flgCommError)
            {
                Report_AddError(ExtCore_Debug.GetSourceLoc("getSettledBatchListRequest", @"C:\Users\developer\source\repos\Ext.SybeTro\Ext.ExtCoreExtension\ExtCoreExtension\Source\ExtCore_CreditCard\ExtCore_CreditCard_AuthorizeNet_Extended.CS", 83), "GetSettledBatchListRequest Communication Error");
                return null;
            }

            return xmldocumentResponse;

        }

        //-------------------------------------------------------------------
        //-- getTransactionDetailsRequest
        //-------------------------------------------------------------------
        public ExtCore_XmlDocument getTransactionDetailsRequest(long int64TransactionID, out bool flgCommError)
        {
            ExtCore_XmlDocument xmldocumentResponse = null;
            MemoryStream stream = new MemoryStream(8000);
            ExtCore_XmlTextWriter xmlWriter = new ExtCore_XmlTextWriter(context, stream, Encoding.UTF8);
            xmlWriter.Formatting = Formatting.None;
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("getTransactionDetailsRequest");
            xmlWriter.WriteAttributeString("xmlns", "AnetApi/xml/v1/schema/AnetApiSchema.xsd");
            xmlWriter.WriteStartElement("merchantAuthentication");
            xmlWriter.WriteElementString("name", AuthorizeLoginID);
            xmlWriter.WriteElementString("transactionKey", AuthorizeTransKey);
            xmlWriter.WriteEndElement();     //-- merchantAuthentication
            // The transaction id is sent as its plain decimal string.
            xmlWriter.WriteElementString("transId", int64TransactionID.ToString());
            xmlWriter.WriteEndElement(); // -- getTransactionDetailsRequest
            xmlWriter.Close();

            var strXml = Encoding.UTF8.GetString(stream.ToArray());

            //-- Send request
            xmldocumentResponse = SendBuffer(strXml, out flgCommError);

            // Unlike getSettledBatchListRequest, this reports through the inherited AddError
            // rather than ProcessErrors; Run_TransactionDetailsRequest adds its own ProcessErrors
            // entry for the same failure.
            if (flgCommError)
            {
                base.AddError(ExtCore_Debug.GetSourceLoc("getTransactionDetailsRequest", @"C:\Users\developer\source\repos\Ext.SybeTro\Ext.ExtCoreExtension\ExtCoreExtension\Source\ExtCore_CreditCard\ExtCore_CreditCard_AuthorizeNet_Extended.CS", 152), "commError", "GetTransactionDetailsRequest Communication Error");
                return null;
            }

            return xmldocumentResponse;

        }

        //-------------------------------------------------------------------
        //-- getTransactionListRequest
        //-------------------------------------------------------------------
        public ExtCore_XmlDocument getTransactionListRequest(string strBatchId, out bool flgCommError)
        {
            ExtCore_XmlDocument xmldocumentResponse = null;
            MemoryStream stream = new MemoryStream(8000);
            ExtCore_XmlTextWriter xmlWriter = new ExtCore_XmlTextWriter(context, stream, Encoding.UTF8);
            xmlWriter.Formatting = Formatting.None;
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("getTransactionListRequest");
            xmlWriter.WriteAttributeString("xmlns", "AnetApi/xml/v1/schema/AnetApiSchema.xsd");
            xmlWriter.WriteStartElement("merchantAuthentication");
            xmlWriter.WriteElementString("name", AuthorizeLoginID);
            xmlWriter.WriteElementString("transactionKey", AuthorizeTransKey);
            xmlWriter.WriteEndElement();     //-- merchantAuthentication
            // Surrounding whitespace is trimmed from the batch id before sending; a null id throws
            // here.
            xmlWriter.WriteElementString("batchId", strBatchId.Trim());
            xmlWriter.WriteEndElement(); // -- getTransactionListRequest
            xmlWriter.Close();

            string strXml = Encoding.UTF8.GetString(stream.ToArray());

            //-- Send request
            xmldocumentResponse = SendBuffer(strXml, out flgCommError);

            // Also reports through base.AddError; Run_Transactions adds its own ProcessErrors
            // entry and ends the run.
            if (flgCommError)
            {
                base.AddError(ExtCore_Debug.GetSourceLoc("getTransactionListRequest", @"C:\Users\developer\source\repos\Ext.SybeTro\Ext.ExtCoreExtension\ExtCoreExtension\Source\ExtCore_CreditCard\ExtCore_CreditCard_AuthorizeNet_Extended.CS", 218), "commError", "GetTransactionListRequest Communication Error");
                return null;
            }

            return xmldocumentResponse;

        }


        //-------------------------------------------------------------------
        //--- ParseErrors
        //-------------------------------------------------------------------
        public bool ParseErrors(ExtCore_XmlElement xmlelementResponse)
        {
            string strCode, strMessage;
            string strDetail = "";
            bool flgError = false;
            //---- ParseErrors -------------------------------------------------
            XmlNodeList xmlnodelistMessages = xmlelementResponse.GetElementsByTagName("messages");

            if (xmlnodelistMessages == null)
                return flgError;

            foreach (ExtCore_XmlElement xmlelementMessages in xmlnodelistMessages)
            {

                // A messages block with no resultCode reads as an empty string and is treated like
                // a failure; each such block contributes only its first message child.
                if (xmlelementMessages.GetChildString("resultCode", "") != "Ok")
                {
                    ExtCore_XmlElement xmlelementMessage = xmlelementMessages.GetElement("message");
                    strCode = ExtCore_XmlDocument.GetElementText(context, xmlelementMessage, "code");
                    strMessage = ExtCore_XmlDocument.GetElementText(context, xmlelementMessage, "text");
                    // I00001 is skipped even inside a non-Ok block, so that block adds no entry
                    // and leaves the return value false.
                    if (strCode != "I00001")
                    {
                        Report_AddError(strCode, strMessage);
                        // For E00013 a second entry with the same code carries the requested
                        // range, so one E00013 message yields two entries: the gateway text, then
                        // " First Settlement Date: ... Last Settlement Date: ..." formatted with
                        // Dateformat.
                        if (strCode == "E00013")
                        {
                            strDetail = strDetail + " First Settlement Date: " + FromDate.ToString(Dateformat);
                            strDetail = strDetail + " Last Settlement Date: " + ToDate.ToString(Dateformat);
                            Report_AddError(strCode, strDetail);
                        }
                        flgError = true;
                    }
                }
            }
            // True when at least one entry was recorded; every caller then stops and returns what
            // it has.
            return flgError;
        }

        //------------------------------------------------------------
        //-- Report_AddError
        //------------------------------------------------------------
        private void Report_AddError(String strCode, String strMessage)
        {
            // One error object per call, appended to ProcessErrors; nothing else is updated, so
            // callers see these only by reading the list.
            ExtCore_CreditCardsErrorObject CreditCardsErrorObject = new ExtCore_CreditCardsErrorObject(context);
            CreditCardsErrorObject.ErrorCode = strCode;
            CreditCardsErrorObject.Description = strMessage;
            ProcessErrors.Add(CreditCardsErrorObject);
        }

        //-------------------------------------------------------------------
        //Get transactionDetails
        //-------------------------------------------------------------------
        public ExtCore_CreditCard_AuthorizeNetTransaction Run_TransactionDetailsRequest(ExtCore_CreditCard_AuthorizeNetTransaction AuthorizeNetTransaction)
        {

            // Clearing here makes ProcessErrors describe only this detail lookup.
            ProcessErrors.Clear();

            ExtCore_XmlDocument xmldocumentResponse;
            ExtCore_XmlElement xmlelementResponse, xmlelement, xmlelementBillTo;
            bool flgCommError;

            // The object passed in is updated in place and returned on every path, so after a
            // failure the caller gets it back unchanged and must check ProcessErrors to tell
            // success from failure.
            xmldocumentResponse = getTransactionDetailsRequest(AuthorizeNetTransaction.int64TransactionID, out flgCommError);
            if (flgCommError)
            {
                Report_AddError(ExtCore_Debug.GetSourceLoc("Run_TransactionDetailsRequest", @"C:\Users\developer\source\repos\Ext.SybeTro\Ext.ExtCoreExtension\ExtCoreExtension\Source\ExtCore_CreditCard\ExtCore_CreditCard_AuthorizeNet_Extended.CS", 309), "Communication Error getTransactionDetailRequest");
                return AuthorizeNetTransaction;
            }

            //---- ParseErrors -------------------------------------------------
            xmlelementResponse = (ExtCore_XmlElement)xmldocumentResponse.DocumentElement;
            if (ParseErrors(xmlelementResponse))
            {
                return AuthorizeNetTransaction;
            }
            //---- Parse Results -----------------------------------------------
            ExtCore_XmlElement xmlelementTransactions = xmlelementResponse.GetElement("transaction");
            // A reply that passes ParseErrors but has no transaction element still gets its own
            // ProcessErrors entry.
            if (xmlelementTransactions == null)
            {
                Report_AddError(ExtCore_Debug.GetSourceLoc("Run_TransactionDetailsRequest", @"C:\Users\developer\source\repos\Ext.SybeTro\Ext.ExtCoreExtension\ExtCoreExtension\Source\ExtCore_CreditCard\ExtCore_CreditCard_AuthorizeNet_Extended.CS", 333), "No Transactions found - getTransactionDetailRequest");
                return AuthorizeNetTransaction;
            }

            //---- obtain transaction details ----------------------------------

            xmlelement = xmlelementTransactions.GetElement("customer");
            // Email is overwritten only when a customer element is present.
            if (xmlelement != null)
            {
                AuthorizeNetTransaction.email = ExtCore_XmlDocument.GetElementText(context, xmlelement, "email");
            }
            xmlelementBillTo = xmlelementTransactions.GetElement("billTo");
            if (xmlelementBillTo != null)
            {
                // Names are filled only when still empty, so names already set, for example by
                // Run_Transactions from the transaction list, take precedence over the billTo
                // values.
                if (string.IsNullOrEmpty(AuthorizeNetTransaction.firstName))
                {
                    AuthorizeNetTransaction.firstName = ExtCore_XmlDocument.GetElementText(context, xmlelementBillTo, "firstName");
                }
                if (string.IsNullOrEmpty(AuthorizeNetTransaction.lastName))
                {
                    AuthorizeNetTransaction.lastName = ExtCore_XmlDocument.GetElementText(context, xmlelementBillTo, "lastName");
                }
                // Address fields are overwritten whenever billTo exists, even with empty text.
                AuthorizeNetTransaction.address = ExtCore_XmlDocument.GetElementText(context, xmlelementBillTo, "address");
                AuthorizeNetTransaction.city = ExtCore_XmlDocument.GetElementText(context, xmlelementBillTo, "city");
                AuthorizeNetTransaction.state = ExtCore_XmlDocument.GetElementText(context, xmlelementBillTo, "state");
                AuthorizeNetTransaction.zip = ExtCore_XmlDocument.GetElementText(context, xmlelementBillTo, "zip");
                AuthorizeNetTransaction.country = ExtCore_XmlDocument.GetElementText(context, xmlelementBillTo, "country");
            }

            return AuthorizeNetTransaction;
        }
        //-------------------------------------------------------------------
        //Get Transactions
        //-------------------------------------------------------------------
        public ArrayList Run_Transactions()
        {
            bool flgCommError;
            ExtCore_XmlDocument xmldocumentResponse, xmldocumentResponse_transactionList;
            ExtCore_XmlElement xmlelementResponse, xmlelementSubScription;
            ArrayList Transactions = new ArrayList();

            // Each step stops at the first failure and returns the list built so far: empty if the
            // batch list fails, or the transactions of earlier batches if a later batch fails. The
            // batch-list communication error is already recorded in ProcessErrors by
            // getSettledBatchListRequest.
            xmldocumentResponse = getSettledBatchListRequest(out flgCommError);
            if (flgCommError)
            {
                return Transactions;
            }
            //---- ParseErrors -------------------------------------------------
            xmlelementResponse = (ExtCore_XmlElement)xmldocumentResponse.DocumentElement;
            if (ParseErrors(xmlelementResponse))
            {
                return Transactions;
            }
            //---- Parse Results -----------------------------------------------

            XmlNodeList xmlnodelist_batches = xmlelementResponse.GetElementsByTagName("batch");

            if (xmlnodelist_batches == null)
            {
                Report_AddError(ExtCore_Debug.GetSourceLoc("Run_Transactions", @"C:\Users\developer\source\repos\Ext.SybeTro\Ext.ExtCoreExtension\ExtCoreExtension\Source\ExtCore_CreditCard\ExtCore_CreditCard_AuthorizeNet_Extended.CS", 410), "xmlnodelist == null");
                return Transactions;
            }


            //-- Process Each batch
            foreach (ExtCore_XmlElement xmlelementBatch in xmlnodelist_batches)
            {
                //-- Obtain transaction batches
                string strBatchId = ExtCore_XmlDocument.GetElementText(context, xmlelementBatch, "batchId");

                if (IsDebugging)
                    Report_AddError(ExtCore_Debug.GetSourceLoc("Run_Transactions", @"C:\Users\developer\source\repos\Ext.SybeTro\Ext.ExtCoreExtension\ExtCoreExtension\Source\ExtCore_CreditCard\ExtCore_CreditCard_AuthorizeNet_Extended.CS", 432), "IsDebugging:True, batchId == " + strBatchId);

                // One transaction-list request per batch, sent one after another.
                xmldocumentResponse_transactionList = getTransactionListRequest(strBatchId, out flgCommError);
                if (flgCommError)
                {
                    Report_AddError(ExtCore_Debug.GetSourceLoc("Run_Transactions", @"C:\Users\developer\source\repos\Ext.SybeTro\Ext.ExtCoreExtension\ExtCoreExtension\Source\ExtCore_CreditCard\ExtCore_CreditCard_AuthorizeNet_Extended.CS", 442), "Communication Error getTransactionListRequest");
                    return Transactions;
                }
                //---- ParseErrors -------------------------------------------------
                xmlelementResponse = (ExtCore_XmlElement)xmldocumentResponse_transactionList.DocumentElement;
                // A gateway error for any batch ends the whole run; remaining batches are not
                // requested.
                if (ParseErrors(xmlelementResponse))
                {
                    return Transactions;
                }
                //---- Parse Results Transaction List-----------------------------------------------

                foreach (ExtCore_XmlElement xmlelementTransaction in xmlelementResponse.GetElementsByTagName("transaction"))
                {
                    //---- Parse Transaction Results -----------------------------------------------------
                    ExtCore_CreditCard_AuthorizeNetTransaction TransactionItem = new ExtCore_CreditCard_AuthorizeNetTransaction(context);
                    // Every field is copied as element text without conversion, so settleAmount
                    // and both times stay strings; email and address are filled only later by
                    // Run_TransactionDetailsRequest.
                    TransactionItem.transId = ExtCore_XmlDocument.GetElementText(context, xmlelementTransaction, "transId");
                    TransactionItem.submitTimeUTC = ExtCore_XmlDocument.GetElementText(context, xmlelementTransaction, "submitTimeUTC");
                    TransactionItem.submitTimeLocal = ExtCore_XmlDocument.GetElementText(context, xmlelementTransaction, "submitTimeLocal");
                    TransactionItem.transactionStatus = ExtCore_XmlDocument.GetElementText(context, xmlelementTransaction, "transactionStatus");
                    TransactionItem.invoice = ExtCore_XmlDocument.GetElementText(context, xmlelementTransaction, "invoice");
                    TransactionItem.firstName = ExtCore_XmlDocument.GetElementText(context, xmlelementTransaction, "firstName");
                    TransactionItem.lastName = ExtCore_XmlDocument.GetElementText(context, xmlelementTransaction, "lastName");
                    TransactionItem.settleAmount = ExtCore_XmlDocument.GetElementText(context, xmlelementTransaction, "settleAmount");
                    TransactionItem.accountType = ExtCore_XmlDocument.GetElementText(context, xmlelementTransaction, "accountType");
                    xmlelementSubScription = xmlelementTransaction.GetElement("subscription");

                    // Subscription fields are set only for transactions that carry a subscription
                    // element; otherwise they keep the new object's values.
                    if (xmlelementSubScription != null)
                    {
                        TransactionItem.subscriptionid = ExtCore_XmlDocument.GetElementText(context, xmlelementSubScription, "id");
                        TransactionItem.subscriptionpayNum = ExtCore_XmlDocument.GetElementText(context, xmlelementSubScription, "payNum");
                    }

                    Transactions.Add(TransactionItem);
                }
            }
            // Clearing the locals only drops references; the returned list is unaffected.
            xmldocumentResponse = null;
            xmldocumentResponse_transactionList = null;
            return Transactions;
        }

        /// <summary>
        /// A future date is replaced by now plus two days. Otherwise only the whole days of the gap
        /// are kept and the time of day becomes the current one: a date 10 days and 3 hours ago
        /// gives now minus 10 days.
        /// </summary>
        public void SetFromDate(DateTime datetime)
        {
            TimeSpan timespanDiff;
            DateTime currentDateTime = DateTime.Now;

            if (datetime > currentDateTime)
            {
                FromDate = DateTime.Now.AddDays(2);
            }
            else
            {
                timespanDiff = currentDateTime - datetime;
                FromDate = DateTime.Now.AddDays(-timespanDiff.Days);
            }
        }

        /// <summary>
        /// Expects yyyy-MM-dd; if parsing fails FromDate falls back to now plus two days, the same
        /// as the field default.
        /// </summary>
        public void SetFromDate(string strDate)
        {
            bool flgError;
            FromDate = ExtCore_DateTime.ParseExact(context, strDate, "yyyy-MM-dd", out flgError);
            if (flgError)
                FromDate = DateTime.Now.AddDays(2);
        }

        public void SetToDate(DateTime datetimeEnd)
        {
            // Taken as given, with no check against FromDate or the current time.
            ToDate = datetimeEnd;
        }

        public void SetToDate(string strDate)
        {
            bool flgError;
            // Expects yyyy-MM-dd; if parsing fails ToDate falls back to now plus seven days.
            ToDate = ExtCore_DateTime.ParseExact(context, strDate, "yyyy-MM-dd", out flgError);
            if (flgError)
                ToDate = DateTime.Now.AddDays(7);
        }
    }
}
