using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Values of the contribution search's General page: the ids of its tax-deductible choices,
	/// the positions of its marketing choices, and the application mode that offers the fund
	/// criterion.
	/// </summary>
	public static class SystemEnum
	{
		public static class Extent
		{
			public const int IDFALSE = 0;
			public const int IDTRUE = 1;
			public const int IDMIXED = 2;

			public enum QuickSearchMarketingNotion
			{
				Either = 0,
				DonationsOnly = 1,
				MarketingOnly = 2,
			}
		}

		public static class Mode
		{
			/// <summary>The non-profit (donor) mode, where contributions are allocated to funds.</summary>
			public const int MODE_VOL2 = (int)TrlCore_Enum_ApplMode.NonProfit;
		}
	}
}
