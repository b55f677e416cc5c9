namespace TrlCore
{
	/// <summary>
	/// Contributor type ids (Voter.ContributorTypeId) as the FEC Form 3X totals sort them into
	/// individual, PAC and party lines.
	/// </summary>
	public static class TrlCore_Lookup_ContributorTypes
	{
		public const int Indiv = 1;
		public const int Member = 2;
		public const int Org = 3;
		public const int Pac = 4;
		public const int IndivNonVote = 5;
		public const int Cmmt = 6;
		public const int Party = 7;
		public const int OutStChap = 8;
		public const int OtherCmmt = 20;
	}
}
