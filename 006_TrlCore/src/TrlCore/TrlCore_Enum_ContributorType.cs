namespace TrlCore
{
	/// <summary>
	/// Contributor type ids (Voter.ContributorTypeId, the ids of the ContributorType table): 1 a
	/// person, 3 an organization entered without a last name, 4 a committee, 6 a candidate, 8 a
	/// single-name entry, 11 a foundation. Int constants, since callers switch on the int column.
	/// </summary>
	public static class TrlCore_Enum_ContributorType
	{
		public const int Individual = 1;
		/// <summary>
		/// A voter record is a person, so it has the Individual id.
		/// </summary>
		public const int Voter = Individual;
		public const int Family = 2;
		public const int Corporation = 3;
		public const int PAC = 4;
		public const int PACNonFederal = PAC;
		public const int Partnership = 5;
		public const int Candidate = 6;
		public const int Union = 7;
		public const int Other = 8;
		public const int Party = 9;
		public const int PACMultiCandidate = 10;
		public const int Foundation = 11;
		public const int Anonymous = 12;
		public const int GovtGrant = 13;
		public const int CorpMatching = 14;
		public const int TradeGroup = 15;
		public const int Media = 16;
		public const int Unreported = 17;
		public const int OverUnder_Check = 18;
		public const int Committee = 19;
		public const int PACFederal = 20;
		public const int StateParty = 21;
		public const int IndividualJurisdiction = 83424;
		/// <summary>
		/// Names the create-contact dialog uses: a government body is the Government Grant type and
		/// an organization the single-name type. The United types have no row in the ContributorType
		/// table; their ids only need to be unique.
		/// </summary>
		public const int Government = GovtGrant;
		public const int Organization = Other;
		public const int UnitedEmployee = 83315;
		public const int UnitedMerchant = 83316;
		public const int UnitedCorporation = 83317;
		public const int UnitedCouple = 83318;
		public const int UnitedLabor = 83319;
	}
}
