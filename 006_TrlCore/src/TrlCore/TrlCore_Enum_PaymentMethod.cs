/*
 * Payment method codes. The core methods use every value from 1 to 15, Pledge is 99 and
 * AristotleMemo is 200. Members from MoneyOrderCashierCheck onward take consecutive values 83410
 * to 83416. The numbers differ from TrlCore_Enum_PaymentMethodType, where Cash is 6 rather than 1.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_PaymentMethod
    {
        ACH = 11,
        AristotleMemo = 200,
        BillForgiven = 5,
        Cash = 1,
        Check = 2,
        CorporateStock = 12,
        CreditCard = 3,
        DebitCard = 13,
        Housekeeping = 7,
        LoanForgiven = 6,
        NonMonetary = 4,
        Partnership = 10,
        PayPal = 15,
        PayrollDeduction = 8,
        Pledge = 99,
        TransferIn = 9,
        WireTransfer = 14,
        MoneyOrderCashierCheck = 83410,
        Prepaid = 83411,
        Investment = 83412,
        Other = 83413,
        Refund = 83414,
        Interest = 83415,
        PartyService = 83416,
    };
}
