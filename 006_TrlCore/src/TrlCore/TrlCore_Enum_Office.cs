/*
 * Codes for offices and committee kinds, prefixed by level such as City_, County_, Federal_,
 * NonFederal_, State_ or Other_. Many values equal members of TrlCore_Enum_OfficeType; for
 * example, City_Council and CityCouncilMember are both 10525, so a cast between the two enums
 * lands on the matching member. Other values differ: State_LieutenantGovernor is 51345, while
 * LieutenantGovernor is 45645. Federal_ codes run 11467 to 11473 and NonFederal_ codes run 44398
 * to 44403.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_Office
    {
        City_Commissioner = 51351,
        City_Controller = 51352,
        City_Council = 10525,
        City_Mayor = 10521,
        City_PoliceChief = 46341,
        County_Commissioner = 10522,
        County_Council = 45612,
        County_President = 49159,
        Federal_HousePartyCommittee = 11468,
        Federal_LocalParty = 11473,
        Federal_NationalParty = 11467,
        Federal_NonConnectedCommittee = 11471,
        Federal_SenatePartyCommittee = 11469,
        Federal_SeparateSegregated = 11470,
        Federal_StateParty = 11472,
        /// <summary>
        /// The Ireland_ codes, 8448 to 8484, are the lowest values in the enum.
        /// </summary>
        Ireland_Councillor = 8450,
        Ireland_President = 8484,
        Ireland_Senator = 8449,
        Ireland_TD = 8448,
        NonFederal_HousePartyCommittee = 44398,
        NonFederal_LocalParty = 44399,
        NonFederal_NonConnectedCommittee = 44400,
        NonFederal_SenatePartyCommittee = 44401,
        NonFederal_SeparateSegregated = 44402,
        NonFederal_StateParty = 44403,
        Other_BoardOfEducation = 10528,
        Other_ClerkOfQuarterSessions = 51354,
        Other_DistrictAttorney = 51168,
        Other_Judge = 42327,
        Other_Judge_CommonwealthCourt = 51347,
        Other_Judge_CourtOfCommonPleas = 51348,
        Other_Judge_MunicipalCourt = 51349,
        Other_Judge_SuperiorCourt = 51346,
        Other_Judge_TrafficCourt = 51350,
        Other_LibraryBoard = 10527,
        Other_ParkBoard = 10529,
        Other_RegisterOfWills = 51353,
        Other_Sheriff = 47979,
        /// <summary>
        /// Other_Clerk_of_Court and Other_Assessor sit at 100001 and 100002, far above every other
        /// code here.
        /// </summary>
        Other_Clerk_of_Court = 100001,
        Other_Assessor = 100002,
        State_AttorneyGeneral = 10530,
        State_Auditor = 10532,
        State_Ballot = 43311,
        State_CommissionerOfAgiculture = 44114,
        State_Governor = 10520,
        State_LieutenantGovernor = 51345,
        State_Representative = 10524,
        State_Secretary = 10531,
        State_Senator = 10523,
        State_SlateMailer = 45118,
        State_SupremeCourtJustice = 10536,
        StateTreasurer = 10533,
        US_President = 10526,
        US_Representative = 10519,
        US_Senator = 10518,
    };
}
