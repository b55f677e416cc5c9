namespace ExtCore
{
	/// <summary>
	/// Data constants shared by the parts.
	/// </summary>
	public static class ExtCore_Data
	{
		/// <summary>
		/// The kinds of generic table that ExtCore_SqlTable.PrepareAsGeneric* store in GenericTableType.
		/// </summary>
		public static class TableId
		{
			public const int ContactApplication_Attribute = 9165;
			public const int ContactApplication_AttributeAssignment = 9168;
			public const int ContactApplication_AttributeProfile = 53860;
		}

		/// <summary>
		/// Application modes, as the numbers context.global.ApplMode holds.
		/// </summary>
		public enum Data_ApplicationMode
		{
			CAMPAIGN_FINANCE = (int)ExtCore_Enum_ApplMode.CampaignManager,
		}

		/// <summary>
		/// Modes of a disclosure card; generate is the mode in which the card generates the report
		/// without amendment controls.
		/// </summary>
		public enum ModeId
		{
			generate = 48865,
		}
	}
}
