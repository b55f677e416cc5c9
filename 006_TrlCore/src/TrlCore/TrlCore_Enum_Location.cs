/*
 * Screen location codes for cards and their sub-panels, named card first and panel after with
 * underscores, as in VoterCard_Sales_Orders. Members are declared alphabetically, not by value, so
 * related panels do not get neighboring numbers: VoterCard is 50496 while VoterCard_LawnSigns is
 * 54230. No two members share a value, so converting a number back to its name is unambiguous.
 */
namespace TrlCore
{
    public enum TrlCore_Enum_Location
    {
        ContributionCard = 51526,
        EventCard = 50497,
        EventCard_Sales_OrderLines = 51494,
        EventCard_Sales_Orders = 51493,
        EventCard_Sales_Tickets = 51495,
        EventCard_Setup_AuctionItem = 52467,
        EventCard_Setup_Financial_Recur = 51497,
        EventCard_Setup_Products_Tickets = 51491,
        EventCard_Setup_ProductsMembership = 52522,
        EventCard_Setup_ProductsMerchandise = 51490,
        EventCard_Setup_Promos = 51496,
        EventCard_Setup_Venue_SeatStatus = 52432,
        EventCard_Summary = 51492,
        InvoiceCard_CreditCardDetail = 51517,
        InvoiceCard_Deductions = 51516,
        InvoiceCard_Payments = 51514,
        InvoiceCard_Refunds = 51515,
        ListHeaderCard = 51485,
        ListHeaderCard_Addresses = 51500,
        ListHeaderCard_Assignments = 51498,
        ListHeaderCard_Voters = 51499,
        LoanCard = 51527,
        OrderCard = 50498,
        OrderCard_OrderLines = 51509,
        OrderCard_Tickets = 51510,
        PayeeCard = 50499,
        PayeeCard_ExternalMemos = 51513,
        PayeeCard_Invoices = 51511,
        PayeeCard_Payments = 51512,
        VenueCard_VenueSpaces = 52266,
        VenueSpaceCard_VenueCharts = 52268,
        VoterCard = 50496,
        VoterCard_Contribute = 51503,
        VoterCard_Event = 51504,
        /// <summary>
        /// VoterCard_LawnSigns at 54230 is the highest value among the alphabetically ordered
        /// members.
        /// </summary>
        VoterCard_LawnSigns = 54230,
        VoterCard_Logs_ClickedLinks = 51505,
        VoterCard_Poll = 51501,
        VoterCard_Relation = 51502,
        VoterCard_Sales_OrderLines = 51507,
        VoterCard_Sales_Orders = 51506,
        VoterCard_Sales_Tickets = 51508,
        VoterCard_SoftCredit_Household = 53765,
        VoterCard_SoftCredit_SoftCredit = 53786,
        /// <summary>
        /// This is the only member outside alphabetical order and the only value above 60000.
        /// </summary>
        CardPage_Private_Voter_FullScreen = 83306,
    };
}
