/*
 * Gives the database table name for each internal table listed in TrlCore_Int_TableIds, under the
 * same member names.
 */
namespace TrlCore {

	public static class TrlCore_Int_TableNames
	{
		/// <summary>
		/// Contact and Position use readable tbl names; every other entry is TB followed by the
		/// table's id from TrlCore_Int_TableIds padded to six digits, e.g. Organization 5181
		/// becomes TB005181 and EmailBounce 8499 becomes TB008499, so a new table's name and id
		/// must agree.
		/// </summary>
		public const string Contact = "tblContact";
		public const string Position = "tblPosition";
		public const string Organization = "TB005181";

		public const string Employee = "TB021595";
		public const string Group = "TB042759";
		public const string OrgGroup = "TB042760";

		public const string SoftwareInUse = "TB042691";
		public const string VersionInUse = "TB042692";
		public const string YearEndHistory = "TB042745";

		public const string Control = "TB048189";

		public const string Demo = "TB048214";
		public const string DemoParticipant = "TB048215";

		public const string Product = "TB021525";
		public const string Release = "TB021511";

		public const string FecFile = "TB046001";

		public const string Quotation = "TB048263";

		public const string ProductVersion = "TB048273";

		public const string Demo_CommitteeDerivation = "TB050009";
		public const string EmailCampaignQueue = "TB046915";
		public const string EmailDomain = "TB045771";
		public const string EmailDaemonCode = "TB045772";
		public const string EmailBounce = "TB008499";

		public const string SearchPhrase = "TB048570";
		public const string SearchRank = "TB048571";
		public const string FilingStatus = "TB047212";
		public const string IQ_MapBoundaries = "TB053825";

		public const string JobQueue = "TB054238";
		public const string JobQueueRequest = "TB054260";
		public const string JobQueueStatus = "TB054253";
		public const string JobQueueType = "TB054256";

		public const string ProductFeature = "TB057644";


	}
}
