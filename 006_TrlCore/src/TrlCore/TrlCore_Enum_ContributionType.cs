namespace TrlCore
{
	/// <summary>
	/// Contribution.ContributionTypeId, the receipt category of the Louisiana report: 1
	/// paraphernalia (P), 2 ticket sale (T), anything else, 0 included, monetary (M).
	/// </summary>
	public static class TrlCore_Enum_ContributionType
	{
		public const int Normal = 0;
		public const int CampaignParaphernalia = 1;
		public const int TicketSale = 2;
	}
}
