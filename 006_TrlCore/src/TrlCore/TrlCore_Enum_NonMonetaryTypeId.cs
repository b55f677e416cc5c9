/*
 * Non-monetary contribution codes. The service, property and expense kinds take 1 to 3, and goods
 * kinds fill 101 to 109. Other1 (104) and Other2 (108) are separate codes.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_NonMonetaryTypeId
    {
        Books = 109,
        CampaignExpensesPaid = 3,
        Clothing = 103,
        FoodNonParishable = 101,
        FoodParishable = 102,
        GiftCertificate = 105,
        Other1 = 104,
        Other2 = 108,
        PropertyGiven = 2,
        ServicesFacilitiesProvided = 1,
        ToysGifts = 106,
        Vehicle = 107,
    };
}
