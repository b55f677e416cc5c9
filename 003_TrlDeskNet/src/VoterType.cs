namespace TrlDeskNet
{
	/// <summary>
	/// Contributor type ids (Voter.ContributorTypeId) under the names the Louisiana report uses.
	/// The ids are those the other report cards switch on: 1, 5, 6 and 9 are people (the voter
	/// search's individual group), 3 an entity, 7 a party, 4, 8, 13 and 20 committees and PACs.
	/// </summary>
	public static class VoterType
	{
		public enum VotingEntityType
		{
			PERSON = 1,
			ORGANIZATION = 3,
			STATELY_PAC = 4,
			SELF_FINANCE = 5,
			CANDIDATE = 6,
			PARTY = 7,
			FEDPAC = 8,
			SPOUSE = 9,
			SMALL_PAC = 13,
			Committee = 20,
		}
	}
}
