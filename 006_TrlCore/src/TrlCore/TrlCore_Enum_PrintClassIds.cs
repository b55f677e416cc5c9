/*
 * Print class codes for reports and lists. Values are four-digit and not grouped by kind, so a
 * Simple report and its Total are not adjacent numbers. For example, Invoice_ByCategory_Simple is
 * 9137 and Invoice_ByCategory_Total is 9148.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_PrintClassIds
    {
        Contribution_ByCounty_Simple = 8370,
        Contribution_ByElection_Simple = 9084,
        Contribution_ByVoter_Simple = 9085,
        Contribution_Total = 8253,
        Deposit_Report_Day = 8274,
        Deposit_Ticket = 7112,
        Invoice_ByCategory_Simple = 9137,
        Invoice_ByCategory_Total = 9148,
        Invoice_ByType_Simple = 9138,
        Invoice_ByType_Total = 9149,
        VoterCard = 6382,
        VoterFundraiseList = 6944,
        VoterList = 7125,
        VoterList_Add_Volunteer = 6501,
        VoterWalkList_AddHousehold = 6434,
    };
}
