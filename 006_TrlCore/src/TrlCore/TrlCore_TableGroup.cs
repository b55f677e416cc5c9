namespace TrlCore
{
	/// <summary>
	/// Join table group ids of the contribution table (JoinTableGroup / TableGroupJoined).
	/// </summary>
	public enum TrlCore_TableGroup
	{
		ContributorLedgerList = 135901,
		ContributionEventLedgerList = 135902,
		ContributionEventLedgerList2 = 135903,
		Contribution_Election_Event = 135904,
		Contribution_Voter_Election_Event_PM_RecurrenceType = 135905,
		Contribution_PrimaryContact = 135906,
	}
}
