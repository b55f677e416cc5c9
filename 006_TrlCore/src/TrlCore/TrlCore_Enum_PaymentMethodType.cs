/*
 * Payment method type codes: even values 2 to 10 plus five values in the 51433 to 51468 range.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_PaymentMethodType
    {
        AutoWithdrawal = 51438,
        Cash = 6,
        Check = 2,
        CreditCard = 51433,
        DebitCard = 51468,
        ElectronicBillPay = 51437,
        OtherFees = 10,
        ServiceCharge = 4,
        WireTransfer = 8,
    };
}
