/*
 * Carries the outcome of a card validation: whether it was authorized, a confirmation message,
 * reference ids, and a list of error objects collected through AddError.
 */
using System.Collections;

namespace ExtCore
{
    /*******************************************************************************
     *
     *                             ExtCore_CreditCardsResult
     *
     *******************************************************************************
     */
    public class ExtCore_CreditCardsResult
	{
        public ExtCore_Context context;

        public bool             Authorized                  = false;
        public string           ConfirmMessage              = "";
        /// <summary>
        /// Created at construction, so AddError can append without a null check; the untyped list
        /// accepts any object.
        /// </summary>
        public ArrayList        Errors                      = new ArrayList();
        public string           TransactionReferenceId      = "";
        public string           SubscriptionId              = "";
        public string           CustomerReferenceId         = "";

        public ExtCore_CreditCardsResult(ExtCore_Context context)
        {
            this.context = context;
        }
        /// <summary>
        /// Packs the three strings into a new error object bound to this result's context and
        /// appends it to Errors.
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
            Errors.Add(creditcardError);
        }
	}
}
