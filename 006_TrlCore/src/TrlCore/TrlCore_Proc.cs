/*
 * Names database procedures: most values are PR plus six digits, while
 * ClearHouseholdMemberAttributes, MergeVoter and SetHouseholdMemberAttributes map to
 * underscore-prefixed names instead.
 */
namespace TrlCore {
    public static class TrlCore_Proc {
        public const string ClearHouseholdMemberAttributes = "_deleted_119818_ClearHouseholdMemberAttributes";
        public const string Delete = "PR053025";
        public const string DeleteBlock = "PR053026";
        public const string InsertAddress = "PR044962";
        public const string InsertIfNotFound = "PR044963";
        public const string InsertVoter = "PR044961";
        public const string MergeVoter = "_deleted_115108_MergeVoter";
        public const string SetHouseholdMemberAttributes = "_deleted_119812_SetHouseholdMemberAttributes";
        public const string VerifyAddressIntegrity = "PR008559";
    }
}
