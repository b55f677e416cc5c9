/*
 * Holds what a card or bank payment request needs (payer, address, amount, card and bank details,
 * recurring schedule, cart items) together with the fields a result fills, for subclasses that
 * implement the two ValidateCard forms. Helpers derive dependent fields: SetCreditCardDate fills
 * the expiration date and its three string forms, and SetFrequencyTypeIdCodes fills the frequency
 * code, end date and Sustaining flag. Errors collect in Result_ErrorList through AddError, and the
 * logging helpers mask digits in messages before writing them.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace ExtCore
{
    /*******************************************************************************
     *
     *                             ExtCore_CreditCard
     *
     *******************************************************************************
     */
    /// <summary>
    /// Authorize.Net has set up sandboxes for testing credit cards. 
    /// You can make test transactions without being charged by supplying the gateway with specific sets of data. 
    /// Below is a table that details what values you should use for each test condition. 
    /// For each test you run, use values shown for a corresponding test condition.
    /// Keep in mind these things:
    /// -Do not assume that generating an approval code for a test card means that the card is actually valid. 
    ///  The card may not be a valid card, but is being used to generate a successful response. 
    /// -All dates in the past or future will generate an "Expired Card" response in the test environment.
    /// -The expiration date required is in the format YYYY-DD (MM is optional), but YYYYMM will work as well.
    ///  If a date that is more than 5 years in the future is used in the test gateway, the system will assume that you are passing the date incorrectly (MMYYYY) and an invalid date error will be returned.
    /// -For all zeroes checksum table, use 315 for CCV
    /// To test capturing of all decline errors (approved amount is $1.80), enter these in the test gateway URL:
    /// 3490.60 = A generic decline for an unknown reason
    /// 3490.61 = Invalid credit card number
    /// 3490.62 = Invalid credit card expiration date
    /// 3490.63 = Invalid credit card type for the Merchant Account
    /// 3490.65 = Too many duplicate transactions
    /// </summary>
    public abstract class ExtCore_CreditCard
	{
        public ExtCore_Context  context;                                // propagate context throughout the software.

        public string           Address1                    = "";
        public string           Address2                    = "";
        public string           AuthorizeIcsID              = "";
        public string           AuthorizeLoginID            = "YOUR_AUTHORIZE_LOGIN_ID";
        public string           AuthorizeMerchantID         = "";
        public string           AuthorizeMerchantKey        = "";
        public string           AuthorizePassword           = "YOUR_AUTHORIZE_PASSWORD";
        public string           AuthorizeStoreID            = "";
        public string           AuthorizeTransKey           = "YOUR_AUTHORIZE_TRANSACTION_KEY";
        public decimal          Amount                      = 0;
        public decimal          Tax;
        /// <summary>
        /// Set to true only by SetFrequencyTypeIdCodes, for the F frequency types.
        /// </summary>
        public bool             Sustaining                  = false;
        public string           CardCVVCode                 = "";
        private string          _CardNumber                 = "";
        public string           CardNumber
        {
            get
            {
                return _CardNumber;
            }
            set
            {
                // The setter strips every non-digit, so "4111-1111 1111" is stored as
                // "411111111111"; a null value makes Regex.Replace throw.
                _CardNumber = Regex.Replace(value, "\\D", "");
            }
        }
        public string           BankAccountNumber           = "";
        public string           BankRoutingNumber           = "";
        public string           BankIssuingName             = "";
        public string           BankNameOnAccount           = "";
        public int              CardTypeId                  = (int)MenuIds.kintIdGeneralNone;
        public string           City                        = "";
        public string           Company                     = "";
        public string           NationCode                  = "";
        public string           CustomerID                  = "";
        public string           CurrencyCode                = "";
        public string           Description                 = "";
        public bool             EmailCustomer               = true;
        public string           EmailAddress                = "";
        /// <summary>
        /// Defaults to the construction time; SetCreditCardDate replaces it and fills the three
        /// string forms that follow, which otherwise stay empty.
        /// </summary>
        public DateTime         ExpirationDate              = DateTime.Now;
        public string           ExpirationDateFormatedMMyy  = "";
        public string           ExpirationMonthMM           = "";
        public string           ExpirationYearyy            = "";
        public string           FirstName                   = "";
        /// <summary>
        /// These defaults, one-time with a quantity of 1 and code "O", match what
        /// SetFrequencyTypeIdCodes assigns for the one-time id.
        /// </summary>
        public int              FrequencyTypeId             = (int)MenuIds.kintFrequencyTypeOneTime;
        public int              RecurringFrequencyQty       = 1;
        public string           FrequencyCode               = "O";
        public string           HTTP_ACCEPT                 = "";
        public string           HTTP_REMOTE_IP_ADDR         = "";
        public string           HTTP_USER_AGENT             = "";
        /// <summary>
        /// ReportError appends this text to the email subject, so the placeholder wording shows
        /// there until a caller assigns the real path.
        /// </summary>
        public string           HttpRequestPhysicalPath     = "- caller should set HttpRequestPhysicalPath in ExtCore_CreditCard object";
        public string           LastName                    = "";
        public string           MerchantId                  = "";
        public string           OrderTrackingOrInvoiceID    = "";
        public string           Phone                       = "";
        public int              PaymentMethodID             = (int)MenuIds.kintCreditCardsPaymentMethodCreditCard;
        public string           ProcessorId                 = "";
        public string           NotUsed_Result_Cardinal_ACSUrl      = "";
        public string           NotUsed_Result_Cardinal_CardEnrolled= "";
        public string           NotUsed_Result_Cardinal_ECI         = "";
        public string           Result_ErrorDesc            = "";
        public string           NotUsed_Result_Cardinal_ErrorNo     = "";
        public string           NotUsed_Result_Cardinal_Payload     = "";
        public string           Result_GatewayCustomerRef   = "";
        public string           Result_GatewayTransactionRefId = "";
        public string           Result_GatewaySubscriptionId = "";
        private ArrayList?      _Results_ErrorList; // a bit weird, but this method assures that ErrorList is initialized properly.
        /// <summary>
        /// Unlike ExtCore_CreditCardsResult.Errors, this list is created on the first read rather
        /// than at construction.
        /// </summary>
        public ArrayList        Result_ErrorList
        {
            get
            {
                if (_Results_ErrorList == null)
                {
                    _Results_ErrorList = new ArrayList();
                }

                return _Results_ErrorList;
            }
        }
        public NameValueCollection NameValueCollectionResponse = new NameValueCollection();

        /// <summary>
        /// Set only by SetFrequencyTypeIdCodes for the non-sustaining recurring types; otherwise it
        /// keeps the construction time.
        /// </summary>
        public DateTime         RecurringEndDate            = DateTime.Now;
        public string           State                       = "";
        public string           TransactionPwd              = "";
        public string           TransactionType             = "";
        public bool             TestOnly                    = true;
        public ExtCore_ArrayList? CartItems;
        public string           VancoClientID               = "YOUR_VANCO_CLIENT_ID";
        public string           VancoPassword               = "YOUR_VANCO_PASSWORD";
        public string           VancoUserID                 = "YOUR_VANCO_USER_ID";
        /// <summary>
        /// Must be assigned before GetFirstNoneWeekendNoneHolidayDate runs, since that method
        /// enumerates it without a null check.
        /// </summary>
        public ExtCore_ArrayList? FederalHolidayList;
        public string           Zip                         = "";
        public object?          httprequestObject;

        public ExtCore_CreditCard(ExtCore_Context context)
        {
            this.context = context;
        }
        /// <summary>
        /// Subclasses supply both validation forms: one returns a bool and reports its message
        /// through an out parameter, the other returns a full ExtCore_CreditCardsResult.
        /// </summary>
        public abstract bool ValidateCard(out string strAuthMessage);
        public abstract ExtCore_CreditCardsResult ValidateCard();
        /// <summary>
        /// Builds an error object bound to this card's context from the three strings and adds it
        /// to Result_ErrorList.
        /// </summary>
        public void AddError(string strSourceLocation, string strErrorCode, string strErrorDescription)
        {
            var error = new ExtCore_CreditCardsErrorObject(context);

            error.ErrorCode = strErrorCode;
            error.Description = strErrorDescription;
            error.SourceLocation = strSourceLocation;

            AddError(error);
        }
        public void AddError(ExtCore_CreditCardsErrorObject creditcardError)
        {
            Result_ErrorList.Add(creditcardError);
        }
        /// <summary>
        /// Creates the cart list on first use, then passes the six item values to AddTuple.
        /// </summary>
        public void AddItem(string strItemName, string strItemDescription, decimal decItemPrice, int intItemQuantity, int intItemId, decimal decItemShipping)
        {
            if (CartItems == null)
            {
                CartItems = new ExtCore_ArrayList(context);
            }

            CartItems.AddTuple(strItemName, strItemDescription, decItemPrice, intItemQuantity, intItemId, decItemShipping);
        }
        /// <summary>
        /// Returns the first date on or after the start date that is neither a weekend day nor a federal holiday.
        /// </summary>
        /// <param name="datetimeStart"></param>
        /// <returns></returns>
        public DateTime GetFirstNoneWeekendNoneHolidayDate(DateTime datetimeStart)
        {
            DateTime datetime = datetimeStart;

            // Saturday moves to Monday and Sunday to Monday; because the Sunday test reads the
            // already-moved date, a Saturday start is not shifted twice.
            if (datetime.DayOfWeek == DayOfWeek.Saturday)
            {
                datetime = datetimeStart.AddDays(2);
            }

            if (datetime.DayOfWeek == DayOfWeek.Sunday)
            {
                datetime = datetimeStart.AddDays(1);
            }

            // A holiday match restarts the search from the next day by recursion, which repeats
            // the weekend and full holiday checks; a Saturday start with Monday a holiday thus
            // ends on Tuesday, unless that is also a holiday.
            foreach (DateTime datetimeHoliday in FederalHolidayList!)
            {
                if (datetime.Date == datetimeHoliday.Date)
                {
                    datetime = GetFirstNoneWeekendNoneHolidayDate(datetime.AddDays(1));
                }
            }

            return datetime;
        }

        public string ReplaceSensitiveData(string strMessage)
        {
            // Finds whether the message holds a run of at least four consecutive digits; the loop
            // stops as soon as the fourth is counted.
            int intConsecutiveNumericDigits = 0;
            int intLength = strMessage.Length;
            char chr;
            for (int i = 0; i < intLength; i++)
            {
                chr = strMessage[i];
                if (chr < '0' || chr > '9')
                {
                    intConsecutiveNumericDigits = 0;
                    continue;
                }

                ++intConsecutiveNumericDigits;
                if (intConsecutiveNumericDigits < 4)
                {
                    continue;
                }

                break;
            }
            // Without such a run the message comes back unchanged, so short numbers such as "Code
            // 123" stay readable.
            if (intConsecutiveNumericDigits < 4)
            {
                return strMessage;
            }

            // Once a run is found, every digit in the whole message becomes x, not just the run:
            // "Card 4111 1111, code 12" becomes "Card xxxx xxxx, code xx".
            strMessage = strMessage.Replace('0', 'x');
            strMessage = strMessage.Replace('1', 'x');
            strMessage = strMessage.Replace('2', 'x');
            strMessage = strMessage.Replace('3', 'x');
            strMessage = strMessage.Replace('4', 'x');
            strMessage = strMessage.Replace('5', 'x');
            strMessage = strMessage.Replace('6', 'x');
            strMessage = strMessage.Replace('7', 'x');
            strMessage = strMessage.Replace('8', 'x');
            strMessage = strMessage.Replace('9', 'x');
            return strMessage;
        }
        public virtual void ReportError(string strSourceLoc, string strMessage)
        {
            string strUserName = "";
            string strSubject;
            try
            {
                // The subject carries HttpRequestPhysicalPath, and the user name stays empty on
                // this path.
                strSubject = "Exception: ";
                strSubject += HttpRequestPhysicalPath;

                ExtCore_Util.WriteEventLog(context, strUserName, strSourceLoc, strMessage, ExtCore_EventLogEntryType.Error);

                ExtCore_Util.NotifyEmail(context, strSubject, strUserName, strSourceLoc, strMessage);
            }
            catch (Exception)
            {
                // If logging or emailing fails, a fixed fallback subject and source location are
                // reported instead, still with the original message in the event log.
                strSubject = "Exception while processing error";
                strUserName = strSubject;
                ExtCore_Util.WriteEventLog(context, strUserName, ExtCore_Debug.GetSourceLoc("ReportError", nameof(ExtCore_CreditCard) + ".CS", 256), strMessage, ExtCore_EventLogEntryType.Error);

                ExtCore_Util.NotifyEmail(context, strSubject, strUserName, ExtCore_Debug.GetSourceLoc("ReportError", nameof(ExtCore_CreditCard) + ".CS", 257), "Exception while processing error");
            }
        }
        public virtual void ReportError(string strSourceLoc, Exception exception)
        {
            // Reduces the exception to its message and stack trace separated by a blank line, then
            // uses the string overload.
            string strMessage = exception.GetMessage() + "\n\n" + exception.StackTrace;
            ReportError(strSourceLoc, strMessage);
        }
        public virtual void ReportError(string strSourceLoc, string strMessage, Exception exception)
        {
            // Puts the caller's text first, then the exception message and stack trace, each part
            // separated by a blank line.
            strMessage = strMessage + "\n\n" + exception.GetMessage() + "\n\n" + exception.StackTrace;
            ReportError(strSourceLoc, strMessage);
        }
        public void SetCreditCardDate(DateTime datetimeValue)
        {
            ExpirationDate = datetimeValue;

            // All three strings come from the same date, so a March date in year 27 yields
            // "03/27", "03" and "27".
            ExpirationDateFormatedMMyy = ExpirationDate.ToString("MM/yy");
            ExpirationMonthMM = ExpirationDate.ToString("MM");
            ExpirationYearyy = ExpirationDate.ToString("yy");
        }
        public void SetCreditCardDate(string strMM, string stryy)
        {
            // Month and year are joined around a fixed "0120", so "03" and "27" make "03012027",
            // read in MMddyyyy order as day 01 of month 03 in 2027; the string fields keep the
            // caller's text as given.
            ExpirationDate = ExtCore_DateTime.ParseMMddyyyy(context, strMM + "0120" + stryy);
            ExpirationDateFormatedMMyy = strMM + "/" + stryy;
            ExpirationMonthMM = strMM;
            ExpirationYearyy = stryy;
        }
        public string SetCreditCardType(string strCardNumber)
        {
            // Tests length and leading digits in order and returns the first type that fits, or
            // "UNKNOWN". The length test runs first, so Substring never reads past a short number,
            // and an empty string falls through to "UNKNOWN". Only the returned string carries the
            // type; no field is set.
            string strCreditCardType = "UNKNOWN";

            // http://support.authorize.net/authkb/index?page=content&id=A178

            if ((strCardNumber.Length == 16) && (strCardNumber.Substring(0, 1) == "4"))
            {
                strCreditCardType = "VISA";
            }
            // Make the necessary adjustments to accommodate 16 digit Maestro and or 19 digit VISA cards
            else if ((strCardNumber.Length == 13) && (strCardNumber.Substring(0, 1) == "5"))
            {
                strCreditCardType = "MASTERCARD";
            }
            else if ((strCardNumber.Length == 16) && (strCardNumber.Substring(0, 1) == "5"))
            {
                strCreditCardType = "MASTERCARD";
            }
            else if ((strCardNumber.Length == 15) && (strCardNumber.Substring(0, 4) == "2131"))
            {
                strCreditCardType = "JCB";
            }
            else if ((strCardNumber.Length == 15) && (strCardNumber.Substring(0, 4) == "1800"))
            {
                strCreditCardType = "JCB";
            }
            else if ((strCardNumber.Length == 16) && (strCardNumber.Substring(0, 1) == "3"))
            {
                // Any 16-digit number starting with 3 is JCB here; AMEX needs 15 digits, so the
                // two rules cannot both match.
                strCreditCardType = "JCB";
            }
            else if ((strCardNumber.Length == 15) && (strCardNumber.Substring(0, 2) == "34"))
            {
                strCreditCardType = "AMEX";
            }
            else if ((strCardNumber.Length == 15) && (strCardNumber.Substring(0, 2) == "37"))
            {
                strCreditCardType = "AMEX";
            }

            return strCreditCardType;
        }
        public void SetFrequencyTypeIdCodes(int FrequencyTypeId, int intRecurringFrequencyQty)
        {
            // The parameter hides the field of the same name, so the field is reached through
            // this.
            this.FrequencyTypeId = FrequencyTypeId;
            RecurringFrequencyQty = intRecurringFrequencyQty;

            switch (FrequencyTypeId)
            {
                case (int)MenuIds.kintFrequencyTypeOneTime:
                    FrequencyCode = "O";
                    break;
                case (int)MenuIds.kintFrequencyTypeWeekly:
                    FrequencyCode = "W";
                    // Each non-sustaining recurring type sets the end to quantity minus one months
                    // from now, so a quantity of 12 ends 11 months ahead and 1 ends today; the
                    // weekly and biweekly cases use months as well.
                    RecurringEndDate = DateTime.Now.AddMonths(intRecurringFrequencyQty - 1);
                    break;
                case (int)MenuIds.kintFrequencyTypeBiWeekly:
                    FrequencyCode = "BW";
                    RecurringEndDate = DateTime.Now.AddMonths(intRecurringFrequencyQty - 1);
                    break;
                case (int)MenuIds.kintFrequencyTypeMonthly:
                    FrequencyCode = "M";
                    RecurringEndDate = DateTime.Now.AddMonths(intRecurringFrequencyQty - 1);
                    break;
                case (int)MenuIds.kintFrequencyTypeQuarterly:
                    FrequencyCode = "Q";
                    RecurringEndDate = DateTime.Now.AddMonths(intRecurringFrequencyQty - 1);
                    break;
                case (int)MenuIds.kintFrequencyTypeAnnually:
                    FrequencyCode = "A";
                    RecurringEndDate = DateTime.Now.AddMonths(intRecurringFrequencyQty - 1);
                    break;

                case (int)MenuIds.kintFrequencyTypeWeeklyF:
                    FrequencyCode = "W";
                    // The F variants set Sustaining and leave RecurringEndDate as it was; no case
                    // sets Sustaining back to false.
                    Sustaining = true;
                    break;
                case (int)MenuIds.kintFrequencyTypeBiWeeklyF:
                    FrequencyCode = "BW";
                    Sustaining = true;
                    break;
                case (int)MenuIds.kintFrequencyTypeMonthlyF:
                    FrequencyCode = "M";
                    Sustaining = true;
                    break;
                case (int)MenuIds.kintFrequencyTypeQuarterlyF:
                    FrequencyCode = "Q";
                    Sustaining = true;
                    break;
                case (int)MenuIds.kintFrequencyTypeAnnuallyF:
                    FrequencyCode = "A";
                    Sustaining = true;
                    break;

                // Unknown ids fall back to the one-time code without touching the end date.
                default:
                    FrequencyCode = "O";
                    break;
            }
        }
        public void WriteEventLogAfterReplacingSensitiveData(string strSourceLoc, string strMessage, ExtCore_EventLogEntryType eventlogentrytype)
        {
            // Masking runs before logging, so a message with a four-digit run reaches the event
            // log with all its digits as x.
            strMessage = ReplaceSensitiveData(strMessage);
            ExtCore_Util.WriteEventLog(context, strSourceLoc, strMessage, eventlogentrytype);
        }
    }
}
