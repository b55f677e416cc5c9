/*
 * Follow-up step codes. Eight steps take 47711 to 47718, and SendProposal and Send100DollarOffer
 * sit at 52562 and 52563.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_NextOper
    {
        Contact = 47711,
        ContactAfterDemo = 47712,
        ContactAfterMailing = 47713,
        ContactInResponseToWebInquiry = 47714,
        ContactOnARegularBasis = 47715,
        Demo = 47716,
        Send100DollarOffer = 52562,
        SendProposal = 52563,
        VerifyContractReceived = 47717,
        VerifyPaymentReceived = 47718,
    };
}
