namespace TrlCore
{
	/// <summary>
	/// Holder of int constants grouped by subject. They are int constants, not enums, because the
	/// callers pass them to int parameters and use them as case labels of int switches.
	/// </summary>
	public static class TrlCore_Enum
	{
		/// <summary>
		/// Application modes as context.global.ApplMode holds them (the product ids of
		/// ExtCore_Enum_ApplMode).
		/// </summary>
		public static class ApplMode
		{
			public const int CommitteeMode = (int)ExtCore.ExtCore_Enum_ApplMode.PACManager;
			public const int SqliteMode = (int)ExtCore.ExtCore_Enum_ApplMode.CampaignManager;
			public const int Campaign = (int)ExtCore.ExtCore_Enum_ApplMode.CampaignManager;
			public const int TrlCore = (int)ExtCore.ExtCore_Enum_ApplMode.CampaignManager;
			public const int TbLegisDist = (int)ExtCore.ExtCore_Enum_ApplMode.CampaignManager;
			public const int Ethics = (int)ExtCore.ExtCore_Enum_ApplMode.PACManager;
			public const int TrlDonorManagement = (int)ExtCore.ExtCore_Enum_ApplMode.PACManager;
			public const int TbCampaignSts = (int)ExtCore.ExtCore_Enum_ApplMode.PACManager;
			public const int CampaignStateParty = (int)ExtCore.ExtCore_Enum_ApplMode.PACManager;
			public const int LGL = (int)ExtCore.ExtCore_Enum_ApplMode.NonProfit;
			public const int RapidSuiteTeachingLabDesk = (int)ExtCore.ExtCore_Enum_ApplMode.NonProfit;
			public const int TrlDonorCommunications = (int)ExtCore.ExtCore_Enum_ApplMode.NonProfit;
			public const int Development = (int)ExtCore.ExtCore_Enum_ApplMode.NonProfit;
			public const int Registration = 83301;
			public const int TbMassImportExport = 83302;
			public const int NonProfitBooster = 83304;
			public const int Judicial = 83400;
			public const int Financial = 83401;
			public const int COC2 = 83402;
			public const int NaturalCare = 83403;
			public const int Dhs = 83404;
			public const int IndianaWithF3L = 83405;
			public const int Irs = 83406;
			public const int NC = 83407;
			public const int NcWriteIn = 83408;
			public const int ConsumerMode = 83409;
			public const int VA2021 = 83417;
			public const int BallotFee = 83418;
			public const int LouisianaSosOfficial = 83419;
		}

		/// <summary>
		/// Ids of a Yes/No combo whose Yes is 0 (the import's "Add new" box: 0 lets a line
		/// create a new contact).
		/// </summary>
		public static class Flg
		{
			public const int Yes = 0;
			public const int No = 1;
		}

		/// <summary>
		/// Contributor type ids (Voter.ContributorTypeId) as the contribution limits group them.
		/// </summary>
		public static class CntrType
		{
			public const int CNTR_FED = TrlCore_Enum_ContributorType.Individual;
			public const int CNTR_NONPARTY = TrlCore_Enum_ContributorType.Other;
			public const int CNTR_STN_OTHER_G = TrlCore_Enum_ContributorType.TradeGroup;
			public const int CNTR_PAC = TrlCore_Enum_ContributorType.PAC;
			public const int CNTR_COMMITTEE = TrlCore_Enum_ContributorType.Committee;
			public const int CNTR_FED_PARTY = TrlCore_Enum_ContributorType.Party;
			public const int CNTR_STN_PARTY = TrlCore_Enum_ContributorType.StateParty;
		}

		/// <summary>
		/// Voter.DefaultDisplayAddressType values.
		/// </summary>
		public static class Contact
		{
			public const int AddressTypeHome = (int)TrlCore_Enum_AddressType.Home;
			public const int AddressTypeWork = (int)TrlCore_Enum_AddressType.Work;
		}

		/// <summary>
		/// Task status ids, as the task status lists show them.
		/// </summary>
		public static class EnumTaskStatus
		{
			public const int Created = 21672;
			public const int Started = 21673;
			public const int Completed = 21675;
			public const int Cancelled = 22103;
		}

		/// <summary>
		/// The expenditure flag CL007848: 0 when no receipt applies.
		/// </summary>
		public static class ExpenditureNoRecipt
		{
			public const int NA = 0;
		}

		/// <summary>
		/// FEC account types (Account.AccountFecTypeId): E an exclusively federal account, C a
		/// combined (federal and non-federal) one.
		/// </summary>
		public static class FecTypeId
		{
			public const int E = 1;
			public const int C = 4;
		}

		public static class Notification
		{
			public const int NotifyToAllViews_VoterContactsTableChanged = (int)TrlCore_Enum_Notification.ContactUpdated;
		}
	}
}
