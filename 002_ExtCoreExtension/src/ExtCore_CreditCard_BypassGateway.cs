
/*
 * Stands in for a payment gateway when none is configured. The message-returning ValidateCard
 * approves every call without contacting anything, sets a fixed authorization message and a
 * no-error description, and charges nothing. The parameterless ValidateCard returns null, so
 * callers get an approval only through the out-message overload.
 */
namespace ExtCore.Extension
{
    //===============================================================================
    // ValidateCard  Will Bypass validating a credt card.
    //===============================================================================
    public class ExtCore_CreditCard_BypassGateway : ExtCore_CreditCard
    {
        public new ExtCore_Context context
        {
            get { return base.context; }
        }


        public ExtCore_CreditCard_BypassGateway(ExtCore_Context context)
            : base(context)
        {
        }

        //---------------------------------------------------
        //-- Bypass the gateway and no charge
        //---------------------------------------------------
        public override ExtCore_CreditCardsResult ValidateCard()
        {
            return null;
        }

        //---------------------------------------------------
        //-- Bypass the gateway and no charge
        //---------------------------------------------------
        public override bool ValidateCard(out string strAuthMessage)
        {
            // Returns true whatever the card data; Result_ErrorDesc is set so code that reads it
            // after validation finds a non-error text.
            bool flgReturn = true;
            strAuthMessage = "Test Authorization - No Gateway configured.";
            Result_ErrorDesc = "No Errors, Bypassed Gateway.";
            return flgReturn;
        }

    }
}
