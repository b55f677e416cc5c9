namespace TrlCore
{
	/// <summary>
	/// Select column group ids of the contribution table (SelectColumnGroup /
	/// ColumnGroupSelected).
	/// </summary>
	public enum TrlCore_ColumnGroupId
	{
		ContributorLedgerList = 135911,
		ContributionEventLedgerList = 135912,
		ContributionEventLedgerList2 = 135913,
		Contribution_Voter_Election_Event_PM_RecurrenceType = 135914,
		Contribution_Election_Event = 135915,
		Contribution_PrimaryContact = 135916,
		BundlerContribDetailReceipt = 135917,
		BundlerToAffinityEntries = 135918,
	}
}
