/*
 * Product feature codes, numbered 1 to 28 without gaps and in declaration order. The enum's
 * default, 0, names no feature, so an unset value matches no member and must be treated as no
 * feature.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_ProductFeature
    {
        Calendar = 1,
        Canvassing = 2,
        ContactManagement = 3,
        Disclosure_FEC = 4,
        Disclosure_State = 5,
        Disbursements = 6,
        EmailCampaigns = 7,
        EventManagement = 8,
        Integration_ConstantContact = 9,
        Integration_MailChimp = 10,
        Integration_NationBuilder = 11,
        Integration_QuickBooks = 12,
        IQ = 13,
        Mapping = 14,
        MembershipManagement = 15,
        MembershipPortal = 16,
        PartyPlus = 17,
        Polling = 18,
        PollWatching = 19,
        Receipts = 20,
        SharedDatabase = 21,
        StateDatabaseAccess = 22,
        TaskManagement = 23,
        TextCampaigns = 24,
        TimeLog = 25,
        TurfCutting = 26,
        Dashboard = 27,
        Analytics = 28,
    };
}
