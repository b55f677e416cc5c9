/*
 * Defines the numeric ids the program uses for users and permission nodes, templates, sync systems
 * and transaction types, time, task and recurrence kinds, walk orders, vote types, contribution
 * recurrence, US states, venue seating, voter access, SQL procedures, internal tables and canvass
 * dispositions. Many enums hold large fixed ids rather than ordinals, so a member means its exact
 * number, and declaration order often differs from value order. Casting an int that matches no
 * member still succeeds and yields an unnamed value, which is also what default gives for enums
 * with no member equal to 0.
 */
using ExtCore;

namespace TrlCore {
	/// <summary>
	/// Names form a path of levels joined by underscores, starting with Sys or App; under App_Sec
	/// each area such as Vtr or Email splits into Data, with Read and Write leaves, or Act, with
	/// specific permissions. The values do not follow that nesting: App_Sec_TimeLog_Data is 53748,
	/// below its parent App_Sec_TimeLog at 53751, so no range or ordering test on the numbers
	/// reflects the tree.
	/// </summary>
	public enum TrlCore_Enum_User {
		Sys = 9188,
		Sys_AutoResponder = 9158,
		Sys_AutoResponder_SignupShortForm = 9181,
		Sys_AutoResponder_ShoppingCartInvoice = 9180,
		Sys_AutoResponder_SignupAttributes = 9182,
		Sys_AutoResponder_SignupEvents = 9183,
		Sys_AutoResponder_SignupEmailOnly = 9184,
		Sys_AutoResponder_SignupPostBack = 9185,
		Sys_AutoResponder_Donation = 9186,
		App = 9152,
		App_Sec = 9211,
		App_Sec_TimeLog = 53751,
		App_Sec_TimeLog_Data = 53748,
		App_Sec_TimeLog_Data_Read = 53749,
		App_Sec_TimeLog_Data_Write = 53750,
		App_Sec_TimeLog_Act = 53753,
		App_Sec_TimeLog_Act_Approval = 53754,
		App_Sec_Calendar = 9151,
		App_Sec_Calendar_Data = 9214,
		App_Sec_Calendar_Data_Read = 9150,
		App_Sec_Calendar_Data_Write = 9177,
		App_Sec_Vtr = 9153,
		App_Sec_Vtr_Data = 9207,
		App_Sec_Vtr_Data_Read = 9160,
		App_Sec_Vtr_Data_Write = 9157,
		App_Sec_Vtr_Act = 9206,
		App_Sec_Vtr_Act_AllowAttributeAddEdit = 9190,
		App_Sec_Vtr_Act_AllowUpdateOfLogDate = 9179,
		App_Sec_Vtr_Act_AllowVolunteer = 9196,
		App_Sec_Vtr_Act_AllowSupport = 9198,
		App_Sec_Vtr_Act_AllowIssue = 9199,
		App_Sec_Vtr_Act_AllowGroup = 9200,
		App_Sec_Vtr_Act_AllowEthnicity = 9201,
		App_Sec_Vtr_Act_AllowParty = 9202,
		App_Sec_Vtr_Act_AllowRole = 9209,
		App_Sec_Vtr_Act_Groups = 9225,
		App_Sec_Financial = 9162,
		App_Sec_Financial_Data = 9197,
		App_Sec_Financial_Data_Read = 9161,
		App_Sec_Financial_Data_Write = 9159,
		App_Sec_Contribution = 9154,
		App_Sec_Contribution_Data = 9203,
		App_Sec_Contribution_Data_Read = 9155,
		App_Sec_Contribution_Data_Write = 9156,
		App_Sec_Polling = 9194,
		App_Sec_Polling_Data = 9216,
		App_Sec_Polling_Data_Read = 9210,
		App_Sec_Polling_Data_Write = 9204,
		App_Sec_Email = 9219,
		App_Sec_Email_Act = 9229,
		App_Sec_Email_Act_AllowMassEmails = 9187,
		App_Sec_Email_Act_AllowPersonalEmails = 9213,
		App_Sec_Email_Act_ReceiveEmailDrafts = 9208,
		App_Sec_Text = 50824,
		App_Sec_Text_Act = 50825,
		App_Sec_Text_Act_AllowMassTexts = 50826,
		App_Sec_Text_Act_AllowPersonalTexts = 50827,
		App_Sec_Text_Act_ReceiveTextDrafts = 50828,
		App_Sec_SystemGallery = 54000,
		App_Sec_SystemGallery_Data = 54001,
		App_Sec_SystemGallery_Data_Read = 54002,
		App_Sec_SystemGallery_Data_Write = 54003,
		App_Sec_SecurityMng = 9192,
		App_Sec_SecurityMng_Data = 9215,
		App_Sec_SecurityMng_Data_Read = 9193,
		App_Sec_SecurityMng_Data_Write = 9195,
		App_Sec_Global = 9220,
		App_Sec_Global_Act = 9221,
		App_Sec_Global_Act_AllowImport = 9189,
		App_Sec_Global_Act_AllowExport = 9191,
		App_Sec_Global_Act_AllowMassUpdates = 9178,
		App_Sec_Other = 47984,
		/// <summary>
		/// Unlike the other areas, this leaf sits directly under App_Sec_Other with no Data or Act
		/// level between.
		/// </summary>
		App_Sec_Other_AllowInvoiceViewing = 47985,
		/// <summary>
		/// Named under Sys but declared after the App members; where it is declared has no effect
		/// on its value, 54122.
		/// </summary>
		Sys_WeeklyInsightsReport = 54122,
	}
	
	public enum TrlCore_Enum_Template {
		DemoConfirmation = 210,
		DayOfDemo = 217,
	}

	public enum TrlCore_Enum_SyncSystem {
		RNC = 53879,
		DonorSearch = 54088,
		QuickBooks = 56432,
	}

	public enum TrlCore_Enum_SyncTranType {
		ContactCreated = 53888,
		ContactUpdated = 53889,
		ContactCanvassed = 53887,
	}
	
	public enum TrlCore_Enum_SubmissionType {
		UploadTransactions = 47371,
		UploadReport = 47372,
	}
	
	public enum TrlCore_Enum_TimeType {
		Worked = 49549,
		Holiday = 49550,
		Vacation = 49551,
		Personal = 49552,
		Other = 49553,
	}

	/// <summary>
	/// Created to Completed run 21672 to 21675 in declared order, while Canceled and Approval come
	/// from a later range, 22103 and 22104, so Approval is numerically above Completed.
	/// </summary>
	public enum TrlCore_Enum_TaskStatus {
		Created = 21672,
		Started = 21673,
		Waiting = 21674,
		Completed = 21675,
		Canceled = 22103,
		Approval = 22104,
	}

	public enum TrlCore_Enum_TaskRecurrenceCycle {
		Weekly = 49752,
		Monthly = 49753,
		Quarterly = 49754,
		Yearly = 49755,
		/// <summary>
		/// Daily is declared after Yearly yet has the lowest value, 49751, and SemiYearly stands
		/// apart at 57463, so sorting by value, as Enum.GetValues and comparisons do, gives Daily,
		/// Weekly, Monthly, Quarterly, Yearly, SemiYearly.
		/// </summary>
		Daily = 49751,
		SemiYearly = 57463,
	}

	public enum TrlCore_Enum_WalkOrderType
	{
		OnePersonHorseshoeEvenOdd = 46671,
		OnePersonCrossStreet = 46672,
		TwoPersonAscending = 46673,
	}

	public enum TrlCore_Enum_VotedType
	{
		/// <summary>
		/// Unknown is 0, so default(TrlCore_Enum_VotedType) and an unassigned field of this type
		/// read as Unknown; InPerson is 1 although declared after ByMail.
		/// </summary>
		Unknown = 0,
		Absentee = 2,
		ByMail = 3,
		InPerson = 1,
		NVotedType = 4,
	}

	/// <summary>
	/// Recurring_OneTime is 0 and therefore the default; the other cycles take 1 to 5 but are
	/// declared out of value order, with Weekly at 2.
	/// </summary>
	public enum TrlCore_Enum_old_Contribution
	{
		Recurring_OneTime  = 0,
		Recurring_Monthly = 1,
		Recurring_BiWeekly = 3,
		Recurring_Quarterly = 4,
		Recurring_Weekly = 2,
		Recurring_Annual = 5,
	}

	/// <summary>
	/// Holds the 50 states, and values 14 through 63 are each used exactly once. They do not follow
	/// the alphabetical declaration order, e.g. Alaska 14 is below Alabama 15. No member is 0, so a
	/// default value names no state.
	/// </summary>
	public enum TrlCore_Enum_State_USA
	{
		Alabama = 15,
		Alaska = 14,
		Arizona = 17,
		Arkansas = 16,
		California = 18,
		Colorado = 19,
		Connecticut = 20,
		Delaware = 21,
		Florida = 22,
		Georgia = 23,
		Hawaii = 24,
		Idaho = 26,
		Illinois = 27,
		Indiana = 28,
		Iowa= 25,
		Kansas = 29,
		Kentucky = 30,
		Louisiana = 31,
		Maine = 34,
		Maryland = 33,
		Massachusetts = 32,
		Michigan = 35,
		Minnesota = 36,
		Mississippi = 38,
		Missouri = 37,
		Montana = 39,
		Nebraska= 42,
		Nevada = 46,
		NewHampshire = 43,
		NewJersey = 44,
		NewMexico = 45,
		NewYork = 47,
		NorthCarolina = 40,
		NorthDakota = 41,
		Ohio = 48,
		Oklahoma = 49,
		Oregon = 50,
		Pennsylvania = 51,
		RhodeIsland = 52,
		SouthCarolina = 53,
		SouthDakota= 54,
		Tennessee = 55,
		Texas = 56,
		Utah = 57,
		Vermont = 59,
		Virginia = 58,
		Washington = 60,
		WestVirginia = 62,
		Wisconsin = 61,
		Wyoming = 63,
	}

	public enum TrlCore_Enum_VoterId
	{
		CampaignManager = 34352
	}

	public enum TrlCore_Enum_Voter_User
	{  
		/// <summary>
		/// A single limit of 1000 carried as an enum member; it must be cast to int before it can
		/// be used as a number.
		/// </summary>
		MaxDistinctValues = 1000
	}

	public enum TrlCore_Enum_VenueSeatStatus
	{
		ReservedSeat = 52433

	}

	public enum TrlCore_Enum_VenueSeatStatusAction
	{
		/// <summary>
		/// View is 0, so a default or unset action reads as View.
		/// </summary>
		View = 0,
		PendingHoldAdd = 1,
		PendingHoldRemove = 2
	}
	public enum TrlCore_Enum_VenueRowType
	{
	
		Row = 52197,
		Table = 52198,
		Box = 52199
	}

	public enum TrlCore_Enum_VoterAccessType
	{
		Display = 50667,
		Update = 50668
	}

	/// <summary>
	/// Ids are not in numeric order: the household pair 15068 and 15070 sits below SqlProc_Skel at
	/// 15071, and SqlProc_WriteFileBlock at 54129 is far above the rest.
	/// </summary>
	public enum TrlCore_SqlProcIds
	{
		SqlProc_Skel = 15071,
		SqlProc_SetAttributes = 15072,
		SqlProc_ClearAttributes = 15073,
		SqlProc_CreateEmailAddressRecord = 15074,
		SqlProc_MergeVoter = 15075,
		SqlProc_MoveAttribute = 15082,
		SqlProc_CreateCanvasAddressRecord = 15084, 
		SqlProc_CreateCanvasVoterRecord = 15085,
		
		SqlProc_ClearHouseholdMemberAttributes = 15068,
		SqlProc_SetHouseholdMemberAttributes = 15070,

		SqlProc_DepositContribution = 15111,
		SqlProc_DepositLoan = 15112,
		SqlProc_DepositReceipt = 15113,
		SqlProc_DepositExpenditureRefund = 15114,
		SqlProc_DepositTransferIn = 15115,
		SqlProc_VerifyContributions = 15106,
		
		SqlProc_Rollback = 15162,

		SqlProc_GetCheckNumber = 15410,
		SqlProc_ReleaseCheckNumber = 15415,
		SqlProc_CreateCampaignLink = 15284,
		SqlProc_Parse = 15589,


		SqlProc_CreateSmsMessageRecord = 15204,

		SqlProc_WriteFileBlock = 54129,
	}


	/// <summary>
	/// Each member has a same-named string in TrlCore_Int_TableNames, so adding a table needs an
	/// entry in both.
	/// </summary>
	public enum TrlCore_Int_TableIds
	{
	    Organization = 5181,
		Contact = 5179,
		Position = 5180,

		Employee = 21595,
		Group = 42759,
		OrgGroup = 42760,

		SoftwareInUse = 42691,
		VersionInUse = 42692,
		YearEndHistory = 42745,

		Control = 48189,

		Demo = 48214,
		DemoParticipant = 48215,

		Product = 21525,
		Release = 21511,

		FecFile = 46001,

		Quotation = 48263,

		ProductVersion = 48273,

		Demo_CommitteeDerivation = 50009,
		EmailCampaignQueue = 46915,
		EmailDomain = 45771,
		EmailDaemonCode = 45772,
		EmailBounce = 8499,

		SearchPhrase = 48570,
		SearchRank = 48571,
		FilingStatus = 47212,
		IQ_MapBoundaries = 53825,


		JobQueue = 54238,
		JobQueueRequest = 54260,
		JobQueueStatus = 54253,
		JobQueueType = 54256,
		
		ProductFeature = 57644,

	}

	public enum TrlCore_ListDisposition
    {
	    TookSurvey =1,
	    NotHome = 2,
	    Deceased = 3,
	    Refused = 4,
	    NonEngSp = 5,
	    WrongAddress = 6,
	    Inaccessible = 7,
	    LeftLit = 8,
	    /// <summary>
	    /// Voted is 500, apart from the contiguous outcomes 1 to 8; no disposition is 0.
	    /// </summary>
	    Voted = 500
    }


}
