/*
 * Organization type codes. Unknown, Corporation and Reseller take 53899 to 53901, Employee,
 * Internal and StateVoter take 50264 to 50266, and the political and non-profit kinds sit between
 * 47776 and 47839.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_OrganizationType
    {
        Corporation = 53900,
        Employee = 50264,
        Internal = 50265,
        NonProfit = 47839,
        NonProfitConsultant = 47782,
        NonProfitOrganization = 47776,
        PAC = 47779,
        Political = 47838,
        PoliticalCampaign = 47777,
        PoliticalConsultant = 47781,
        PoliticalParty = 47780,
        Reseller = 53901,
        StateVoter = 50266,
        Unknown = 53899,
    };
}
