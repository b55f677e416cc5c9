/*
 * Receipt type codes: Interest 1, Proceeds 2, Other 3, Refund 4.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_ReceiptType
    {
        Interest = 1,
        Other = 3,
        Proceeds = 2,
        Refund = 4,
    };
}
