/*
 * Declares independent integer enumerations that give names to fixed codes: statuses, categories,
 * window and dialog identifiers, attribute values, API levels and similar lookup values. None of
 * the types refers to another, and the file holds no methods or shared state. Every member has an
 * explicit value, so comparing, storing or casting these values depends on the numbers and not on
 * declaration order. Several types reuse the same member names with different numbers, and a few
 * give one value two names.
 */
namespace TrlCore
{
	/// <summary>
	/// Four members with values from 47364 to 47695. None is zero, so
	/// default(TrlCore_Enum_AggregateStartType), for example in an unassigned field, is 0 and
	/// matches no named member. ToBeDetermined (47392) is declared last, but by value it falls
	/// between January1 and Period.
	/// </summary>
	public enum TrlCore_Enum_AggregateStartType
	{
		Cycle = 47364,
		January1 = 47365,
		Period = 47695,
		ToBeDetermined = 47392
	}

	/// <summary>
	/// This is a single-member enum, but a cast from any other int still produces a value of this
	/// type without error. A switch on it therefore needs a default branch to handle anything other
	/// than RecordNotFound.
	/// </summary>
	public enum TrlCore_Enum_ApiError
	{
		RecordNotFound = 53864
	}

	/// <summary>
	/// Values run from 1 to 6 with no gaps and in declaration order, so numeric comparison matches
	/// version order: Version_04 &gt; Version_02 holds because 4 &gt; 2. (TrlCore_Enum_ApiLevel)7
	/// casts without error but names nothing, and 0, the default, is unnamed as well.
	/// </summary>
	public enum TrlCore_Enum_ApiLevel
	{
		Version_01 = 1,
		Version_02 = 2,
		Version_03 = 3,
		Version_04 = 4,
		Version_05 = 5,
		Version_06 = 6
	}

	/// <summary>
	/// 43957 and 43958 are adjacent, then 44182 and 44184 follow with 44183 unnamed. No member is
	/// zero.
	/// </summary>
	public enum TrlCore_Enum_ApplMode
	{
		CampaignManager = 43957,
		NonProfit = 43958,
		PACManager = 44182,
		ProfessionalEdition = 44184
	}

	/// <summary>
	/// The eleven members use every value from 1 to 11 exactly once, declared alphabetically rather
	/// than by value: Voter_Voter is 1 and Contribution is 11. A new member needs an unused number,
	/// because a repeated number would quietly make it an alias of an existing name.
	/// </summary>
	public enum TrlCore_Enum_ApplyToType
	{
		Address = 2,
		Contribution = 11,
		Event = 3,
		Financial = 4,
		Group = 5,
		Payee = 10,
		Voter_Contact = 7,
		Voter_Donor = 6,
		Voter_UserDefined = 8,
		Voter_Voter = 1,
		VoterEvent = 9
	}

	/// <summary>
	/// Values are 7, 9, 10 and 11, so 8 has no name. (TrlCore_Enum_AppointmentCategory)8 casts
	/// without error, but Enum.IsDefined returns false for it.
	/// </summary>
	public enum TrlCore_Enum_AppointmentCategory
	{
		DemoBooked = 9,
		DemoHeld = 10,
		DemoOpen = 7,
		Training = 11
	}



	/// <summary>
	/// Two members, neither of them zero, so the default value of this type names neither one.
	/// </summary>
	public enum TrlCore_Enum_AristotleVersion
	{
		Capito = 9022,
		Fortenberry = 9062
	}



	/// <summary>
	/// The Hardware_ members fall in two separate ranges. Hardware_Other is 50553, next to Software
	/// at 50554, while Servers through UPS take 54043 to 54047 in a row. Only the name prefix
	/// groups them, so no value range tells code that a member is hardware.
	/// </summary>
	public enum TrlCore_Enum_AssetType
	{
		BackupMedia = 50586,
		Furniture = 50566,
		Hardware_Other = 50553,
		Hardware_Servers = 54043,
		Hardware_DesktopPCs = 54044,
		Hardware_Networking = 54045,
		Hardware_Monitors = 54046,
		Hardware_UPS = 54047,
		Software = 50554,
		VirtualMachine = 50567
	}

	/// <summary>
	/// Values rise opposite to the usual reading order: Yes is 47218, No 47219, DontKnow 47220. The
	/// default 0 matches none of them, so an unset value stays distinct from DontKnow.
	/// </summary>
	public enum TrlCore_Enum_AttendType
	{
		DontKnow = 47220,
		No = 47219,
		Yes = 47218
	}

	/// <summary>
	/// Mixes small values (1 to 23) with values from 9901 to 11285. A prefixed member's value does
	/// not derive from its unprefixed counterpart: Group is 3 while Group_Prospect is 31, and Not
	/// is 5 while Not_Deceased is 20 and Not_Terminated is 10213. Code therefore cannot find a
	/// member's parent by arithmetic on its value.
	/// </summary>
	public enum TrlCore_Enum_Attr
	{
		CampaignManager = 10334,
		Contact_LeadSource_ManuallyEntered = 10420,
		Contact_LeadSource_SoftwareAdvice = 10422,
		Contact_LeadSource_SoftwareAdvice_Ind = 11278,
		/// <summary>
		/// The Contact_LeadStatus_ members share a prefix but not a block of numbers; their values
		/// range from 10199 to 11067 and are not declared in value order.
		/// </summary>
		Contact_LeadStatus_ChadsQueue = 10503,
		Contact_LeadStatus_DansQueue = 10199,
		Contact_LeadStatus_JanesQueue = 10461,
		Contact_LeadStatus_JimsQueue = 10209,
		Contact_LeadStatus_UnlikelyProspect = 11067,
		Ethnicity = 2,
		Group = 3,
		Group_Prospect = 31,
		Group_Volunteer = 32,
		Issue = 4,
		NonProfit = 10107,
		Not = 5,
		Not_Deceased = 20,
		Not_DoNotContact = 21,
		Not_Terminated = 10213,
		Not_UnlikelyProspect = 10216,
		PacManager = 10335,
		PartyRole = 6,
		Role = 7,
		RootValue = 1,
		SharedDatabaseImport = 22,
		Source = 8,
		Source_AlreadyPresentDidNotImport = 16,
		Source_FECLoad = 10259,
		Source_JustImported = 15,
		Source_ManuallyEntered = 23,
		/// <summary>
		/// The digits in Source_Web0019 and Source_Web9999 match their values, 19 and 9999; the
		/// leading zeros exist only in the identifier.
		/// </summary>
		Source_Web0019 = 19,
		Source_Web9999 = 9999,
		Source_WebContribution = 13,
		Source_WebEmailSignup = 12,
		Source_WebEventSignup = 14,
		Source_WebLandingPage = 17,
		Source_WebReferringPage = 18,
		Source_WebSignup = 11,
		Support = 9,
		TBLogonUser_NonProfit = 11284,
		TBLogonUser_Political = 11285,
		Volunteer = 10,
		/// <summary>
		/// These six values are consecutive, so (TrlCore_Enum_Attr)(9900 + n) gives
		/// WalkListReservedn for n from 1 to 6. For example, 9900 + 4 = 9904 is WalkListReserved4.
		/// </summary>
		WalkListReserved1 = 9901,
		WalkListReserved2 = 9902,
		WalkListReserved3 = 9903,
		WalkListReserved4 = 9904,
		WalkListReserved5 = 9905,
		WalkListReserved6 = 9906
	}

	/// <summary>
	/// A single member. Any other int cast to this type is accepted silently, so checking against
	/// AccessKeyIncorrect is the only named test.
	/// </summary>
	public enum TrlCore_Enum_BlackListCause
	{
		AccessKeyIncorrect = 53693
	}



	/// <summary>
	/// None is 0, so default(TrlCore_Enum_CampaignRequest) equals None. Pause, Resume and Cancel
	/// are 48137, 48138 and 48139 and are not declared in that order.
	/// </summary>
	public enum TrlCore_Enum_CampaignRequest
	{
		Cancel = 48139,
		None = 0,
		Pause = 48137,
		Resume = 48138
	}

	/// <summary>
	/// Four members sit between 51222 and 51226, with 51225 unnamed. DisplayedContributionList, at
	/// 52494, lies apart from them.
	/// </summary>
	public enum TrlCore_Enum_CampaignSource
	{
		DisplayedContributionList = 52494,
		DisplayedVoterList = 51222,
		DraftReviewers = 51226,
		FavoriteSearch = 51224,
		FullDatabase = 51223
	}

	/// <summary>
	/// Shares the names Sending, Completed and Scheduled with TrlCore_Enum_Campaign_CampaignStatus
	/// but uses different numbers: Completed is 48142 here and 2 there. A cast through int does not
	/// carry the meaning across, since 48142 names nothing in the other type. The New_ members take
	/// 50836 to 50839.
	/// </summary>
	public enum TrlCore_Enum_CampaignStatus
	{
		Cancelled = 48143,
		Completed = 48142,
		New_Cancelled = 50837,
		New_Created = 50836,
		New_CreatingList = 50839,
		New_Sent = 50838,
		Paused = 48141,
		Scheduled = 48147,
		Sending = 48140
	}

	/// <summary>
	/// Values run from 0 to 5 in declaration order. DocumentNew is 0 and therefore the default of
	/// this type. C# allows the trailing comma after the last member.
	/// </summary>
	public enum TrlCore_Enum_Campaign_CampaignStatus
	{
		DocumentNew = 0,
		Sending = 1,
		Completed = 2,
		Scheduled = 3,
		Stopped = 4,
		Canceled = 5,
	}

	/// <summary>
	/// The three Avail members carry their own values, 54057 to 54059, in their names, and they are
	/// declared first even though many members have lower values. Most members sit between 51970
	/// and 52110, and later ones lie above that range, such as ImportFile at 54163 and Ward at
	/// 57701.
	/// </summary>
	public enum TrlCore_Enum_CardWin
	{
		Avail054057 = 54057,
		Avail054058 = 54058,
		Avail054059 = 54059,
        Account = 51970,
        AccountTransfer = 51971,
        AccountType = 51972,
        Address = 51973,
        AriFiling = 51974,
        AriMaster = 51975,
        Asset = 51976,
        AssetLocation = 51977,
        AssetNetwork = 51978,
        AuctionItem = 52466,
        BarCodeLookUpTestScan = 51979,
        BlackList = 53582,
        Calendar = 51980,
        Candidate = 51981,
        Candidate_Compact = 51982,
        City = 57631,
        CKEditor = 51983,
        CKEditorVersion = 51984,
        Committee = 51985,
        CompEmployee = 51986,
        Contribution = 51987,
        Contribution_Batch = 51988,
        Contribution_Partner = 51989,
        Contribution_Partner_DataEntry = 51990,
        Contribution_PartnerNewLogic = 51991,
        Control = 55308,
        CorpUtil_DriveSpaceAvail = 51992,
        CorpUtil_DriveSpaceAvail2 = 51993,
		DataValidation = 54056,
        Deposit = 51994,
        Disclosure = 51995,
        Disclosure_AsOf20141112 = 51996,
        Disclosure_CA_Reports = 51997,
        Disclosure_CO = 51998,
        Disclosure_FEC = 51999,
        Disclosure_FEC_Old = 52000,
        Disclosure_FL = 52001,
        Disclosure_FL_New = 52002,
        Disclosure_FL_notused = 52003,
        Disclosure_IL = 52004,
        Disclosure_LA_Reports = 52005,
        Disclosure_NC = 52006,
        Disclosure_PA = 52007,
        Disclosure_VA = 52008,
        DisclosureSpec = 52009,
        Election = 52010,
        Email_HtmlDocumentCleaner = 52011,
        Email_Links = 52012,
        Email_MergeData = 52013,
        Email_Message = 52014,
        Email_Old_Writer = 52015,
        Email_Old_Writer_Mass = 52016,
        Email_Old_Writer_Single = 52017,
        Email_Old_Writer_Template = 52018,
        Email_Reader = 52019,
        Email_TemplateEditor = 52020,
        Email_Writer = 52021,
        Email_Writer_Mass = 52022,
        Email_Writer_Single = 52023,
        Email_Writer_Template = 52024,
        Email_WriterMailMaker = 52025,
        EmailCampaignCopy = 52026,
        EmailTemplateCopy = 52027,
        ESP = 52028,
        ESPIPAddress = 52029,
        Event = 52030,
        EventMembership = 52527,
        EventMerchandise = 52031,
        EventParticipantType = 52032,
        EventPromo = 52033,
        EventRecurrenceType = 52034,
        EventTicketType = 52035,
        ExpenditureCategory = 52036,
        Fund = 52037,
        GalleryProperties = 52038,
        Gender = 54015,
        Household = 52039,
        IframeWizard = 52040,
        ImportColumnAlias = 56343,
		/// <summary>
		/// These Import members cluster between 54163 and 54177 but are not consecutive: ImportFile
		/// 54163, ImportLine 54164, ImportRun 54165, ImportMap 54172, ImportFileColumn 54177.
		/// ImportColumnAlias, at 56343, lies outside the cluster.
		/// </summary>
		ImportFile = 54163,
		ImportFileColumn = 54177,
		ImportLine = 54164,
		ImportMap = 54172,
		ImportRun = 54165,
        Install = 52041,
        Invoice = 52042,
        Invoice_ExpenditureRefund = 52043,
        InvoiceDeduction = 52044,
        InvoicePayment = 52045,
        InvoiceRefund = 52046,
        Jurisdiction = 52047,
        Language = 52048,
        LawnSign = 52049,
        Lender = 52050,
        Letter = 52051,
        ListAssignment = 52052,
        ListDisposition = 53927,
        ListHeader = 52053,
        Load = 52054,
        Loan = 52055,
        Loan_Guarantee_NewLogic = 52056,
        Loan_Guarantor = 52057,
        Loan_Payment = 52058,
        Loan_Payment_NewLogic = 52059,
        Logon = 52060,
        Mark = 52061,
        Master = 52062,
        MediaAd = 53738,
        MediaAdSet = 53737,
        MediaCampaign = 53734,
        MediaPlatform = 53731,
        MemorialType = 52063,
        MessageType = 52064,
		Nation = 52065,
        NonMonetaryType = 52066,
        Office = 52067,
        OfficeType = 52068,
        Order = 52069,
        OrderLine = 52070,
        PartyRole = 52071,
        Payee = 52072,
        Payer = 52073,
        PhoneNumber = 52074,
        Poll = 52075,
        Precinct = 52076,
        PrintPreviewWebbrowser = 53018,
        Product = 52077,
        Project = 52078,
        ProjectCategory = 52079,
        Relation = 52080,
        SetupStateVotedType = 52963,
        SharedDatabase = 52081,
        SignType = 52082,
        SmsCampaign = 52083,
        SoftCreditType = 53798,
        SqlBackup = 57536,
        State = 52084,
        StateElectionType = 52085,
        StateExpenditureCategory = 52086,
        StateOfficeType = 52087,
        SyncSystem = 53883,
        Task = 52088,
        Task_QuestionableUse = 52089,
        TimeAward = 52090,
        TimeLog = 52091,
        TimeRequirement = 52092,
        Tom = 52093,
        Transferer = 52094,
        TransferOut = 52095,
        Turf = 57821,
        Tweet = 52096,
        User = 52097,
        UserPrecinctRole = 57836,
        /// <summary>
        /// The Venue members span 52253 to 52261 with 52254 unnamed. They are declared
        /// alphabetically, so VenueSpace (52255) appears last even though it is the second-lowest
        /// value.
        /// </summary>
        Venue = 52253,
        VenueChart = 52256,
        VenueFloor = 52261,
        VenuePriceLevel = 52258,
        VenueRow = 52259,
        VenueSeat = 52260,
        VenueSection = 52257,
        VenueSpace = 52255,
        Voter = 52098,
        VoterAttribute = 52099,
        VoterBatch = 52100,
        VoterElection = 52101,
        VoterElectionTypes = 52102,
        VoterEventFromEvent = 52103,
        VoterEventFromVoter = 52104,
        VoterEventTicket = 52105,
        VoterLogType = 52106,
        VoterRelation = 52544,
        VoterSalutationType = 52107,
        Ward = 57701,
        WebPage = 53688,
        WebPageRequest = 53711,
        WebSiteConfiguration = 52108,
		Year = 52109,
        ZipCode = 52110
	}

	/// <summary>
	/// Each value from 1 to 12 is used exactly once, declared alphabetically: Admin is 1, Travel is
	/// 2 and Donations is 12.
	/// </summary>
	public enum TrlCore_Enum_CategoryCode
	{
		Admin = 1,
		Advertising = 4,
		CampaignEvents = 7,
		CampaignMaterials = 6,
		Donations = 12,
		Fundraising = 3,
		LoanRepayment = 9,
		PoliticalContribution = 11,
		Polling = 5,
		RefundofContribution = 10,
		Transfers = 8,
		Travel = 2
	}

	/// <summary>
	/// Three pairs share a value: Top_Format1 and Triple_Position_Top are 1, Middle_Format1 and
	/// Triple_Position_Middle are 2, and Bottom and Triple_Position_Bottom are 3. Each pair is one
	/// value with two names. Bottom == Triple_Position_Bottom is true, a switch cannot list both as
	/// case labels, and ToString on 3 may print either name.
	/// </summary>
	public enum TrlCore_Enum_CheckFormat
	{
		Bottom = 3,
		Middle_Format1 = 2,
		Middle_Format2 = 4,
		Top_Deluxe81064 = 6,
		Top_Format1 = 1,
		Top_Format2 = 5,
		Triple_Format1 = 7,
		Triple_Format2 = 8,
		Triple_Position_Bottom = 3,
		Triple_Position_Middle = 2,
		Triple_Position_Top = 1
	}

	/// <summary>
	/// Values are 1, 2, 3, 6 and 7, with 4 and 5 unnamed. Numeric order follows declaration order,
	/// so a later-listed version compares greater.
	/// </summary>
	public enum TrlCore_Enum_CKEditorVersion
	{
		Version_431_001 = 1,
		Version_445_001 = 2,
		Version_445_002 = 3,
		Version_4511_001 = 6,
		Version_4511_002 = 7
	}

	/// <summary>
	/// Each value from 1 to 6 is used once, declared alphabetically rather than by value;
	/// PrincipalCampaignCommittee is 1.
	/// </summary>
	public enum TrlCore_Enum_CommType
	{
		MultipleFederalCandidatesCommittee = 6,
		NationalStateOrSubordinatePartyComm = 4,
		NonAuthorizedSingleCandidateComm = 3,
		NonPrincipalAuthorizedCommittee = 2,
		PrincipalCampaignCommittee = 1,
		SeparateSegregatedFund = 5
	}

	/// <summary>
	/// The List_ members occupy 52964 to 52966, the Metric_ members 52997 to 53000, and
	/// OpenCard_Committee sits at 52991. List_Address (52965) is declared before the lower
	/// List_Contact (52964).
	/// </summary>
	public enum TrlCore_Enum_Command
	{
		List_Address = 52965,
        List_Contact = 52964,
        List_Household = 52966,
        Metric_Default = 52998,
        Metric_New = 52997,
        Metric_Predefined = 53000,
        Metric_Saved = 52999,
        OpenCard_Committee = 52991
    }
    /// <summary>
    /// Four members between 48908 and 48911, declared alphabetically, so AFF at 48910 comes first.
    /// </summary>
    public enum TrlCore_Enum_CommitteeRelationship
	{
		AFF = 48910,
		JFP = 48908,
		LPS = 48909,
		ORG = 48911
	}

	/// <summary>
	/// Most values form a block from 51563 to 51892, and later ones lie above it, up to 57834 for
	/// CreateUserPrecinctRoles. Move_VoterAddress, at 51555, is the lowest value but sits in its
	/// alphabetical place. Position in this list therefore says nothing about value. C# allows the
	/// semicolon after the closing brace.
	/// </summary>
	public enum TrlCore_Enum_CompactWin
	{
		About = 51563,
		Activity = 51564,
		AddressGeoCode = 51565,
		AddressUpdate = 51566,
		AdjustMembershipDates = 54135,
		Application = 53577,
		ApplyAgainstPledges = 51567,
		ApptAdd = 51568,
		ApptRecurrence = 51569,
		ApptRecurrenceOptionDialog = 51570,
		ApptReminder = 51571,
		AssociateAsset = 51572,
		BankLoan = 51573,
		Benchmark = 51574,
		CalendarPublish = 51575,
		ChangeAppMode = 51576,
		ChangePassword = 54125,
		CheckedList_Election = 51577,
		CheckedList_Event = 51578,
		CheckedList_Fund = 51579,
		CheckedList_LogType = 51580,
		CheckedList_MembershipProduct = 52543,
		ClockInQuestion = 53757,
		CommitteeCardPayment = 51581,
		CommitteeCardSetupRecharge = 51582,
		CommitteeMetrics = 51583,
		CommitteeSMSPurchase = 51584,
		ContactContribution = 53102,
		ContactEmail = 53115,
		ContactPhoto = 53136,
		Contribution_BatchCodeChange = 53607,
		Contribution_CommitteeChange = 54234,
		Contribution_ElectionChange = 51585,
		Contribution_EventChange = 51586,
		Contribution_FundChange = 51587,
		Contribution_PaymentTypeChange = 51588,
		Contribution_SetTaxableAmount = 51589,
		ContributionBatch = 51590,
		CopyAppointment = 51591,
		CreateCanvassingList = 51592,
		CreateDashboard = 51593,
		CreateDemoSlots = 51594,
		CreateEventRecurrenceTypes = 51595,
		CreateHouseholdID = 51596,
		CreateHouseholds = 51597,
		CreateHouseholds_FromLegacy = 51598,
		CreateLawnSignRecords = 51599,
		CreateLicenseVoter = 51600,
		CreateMembershipOrders = 54136,
		CreateRelation = 51601,
		CreateSearchRankRecords = 51602,
		CreateTimeAwardRecords = 51603,
		CreateTimeRequirementRecords = 51604,
		CreateUserPrecinctRoles = 57834,
		CreateVoter = 51605,
		CreateWebUserProfiles = 52935,
		CreditCard = 51606,
		CreditCard_Setup = 51607,
		CreditItems = 51608,
		CtrEarmark = 51609,
		CtrReattribution = 51610,
		CtrReattributionNewLogic = 51611,
		CtrRedesignation = 51612,
		CtrRedesignationNewLogic = 51613,
		CtrReturnedCheck = 51614,
		CtrReturnedCheckNewLogic = 51615,
		DebtSettlement = 51616,
		DebtSettlementII = 51617,
		DebtSettlementIII = 51618,
		DeleteEmailCampaigns = 51619,
		DeleteReportPreferences = 53245,
		DeleteWindowPreferences = 52147,
		Discl_FEC = 51620,
		Discl_FEC_AdjustCycle_FM3 = 51621,
		Discl_FEC_AdjustCycle_FM3X = 51622,
		Discl_FEC_F24_Notary = 51623,
		Discl_FEC_F99 = 51624,
		Discl_FEC_Form1 = 51625,
		Discl_FEC_Form2_Authorized = 51626,
		Discl_FEC_Form2_CandidateSigned = 51627,
		Discl_FEC_Form2_PersonalFunds = 51628,
		Discl_FEC_Form3_F3Z1 = 51629,
		Discl_FEC_Form6_AmendDate = 51630,
		Discl_FL_notused = 51631,
		Discl_State = 51632,
		Discl_State_CA = 51633,
		Discl_State_CA_AmendmentNote = 51634,
		Discl_State_CA_deletethis = 51635,
		Discl_State_CA_MailAddress = 51636,
		Discl_State_CA_Signed_CVR3 = 51637,
		Discl_State_CO_Old = 51638,
		Discl_State_FL = 51639,
		Discl_State_LA = 51640,
		Discl_State_MO = 51641,
		Discl_State_VA = 51642,
		Discl_UnknownStates = 51643,
		DocumentFileBrowser_obsolete = 51644,
		DonorRetention = 51645,
		DoNotMail = 51646,
		DuplicateEvent = 51647,
		EarmarkMemo = 54063,
		EditContributionFund = 51648,
		EditContributionMatch = 51649,
		EditContributionNotify = 51650,
		EditContributionRefund = 51651,
		EditContributionSoftCredit = 53791,
		EditImage = 51652,
		Email = 51653,
		Email_AddFolder = 51654,
		Email_ListView = 51655,
		Email_Merge = 51656,
		Email_NewMailQuestion = 51657,
		Email_NewMailQuestion_Sort = 51658,
		Email_Recipient = 51659,
		Email_Rename = 51660,
		Email_Reschedule = 51661,
		Email_ResetCampaign = 51662,
		Email_Send = 51663,
		Email_SendMailMaker = 51664,
		Email_Settings = 51665,
		EmailCampaignCopy = 51666,
		EmailTemplate = 51667,
		EmailTemplate_Rename = 51668,
		EmailTemplate_Select = 53075,
		EmailTemplateCopy = 51669,
		EventMetrics = 52822,
		ErrorList = 54097,
		ExecSQL = 51670,
		ExpenditureFix1stinterstate = 51671,
		Export_Voters = 51672,
		ExportType_Contribution = 51673,
		ExportType_Expenditure = 51674,
		ExportType_LawnSign = 51675,
		FEC_FM24_OriginalDate = 51676,
		FECRefreshFromF1 = 52365,
		FilterEvent = 51677,
		FilterFund = 51678,
		FilterListHeader = 53046,
		FindAffiliatedCommittee = 51679,
		FindNotion = 51680,
		FindTask = 51681,
		FindVoter = 51682,
		FixVoterAddressFlags = 51683,
		FixVoterAddressFlags_AdHoc = 51684,
		FlashHelp = 51685,
		FormatEdit = 52791,
		FormatFilter = 51686,
		FormatFilter_EmailDomain = 51687,
		FuzzyDuplicateOptions = 51688,
		GalleryBrowser = 51689,
		GalleryFolderCreate = 51690,
		GalleryFolderRename = 51691,
		GalleryRename = 51692,
		GenerateVoterHistory = 51693,
		GetHtmlHyperLink = 51694,
		GetHtmlHyperLink_AddDescr = 51695,
		GetHtmlHyperLink_RenameDescr = 51696,
		GetImageUrl = 51697,
		GetInvoiceID = 51698,
		GetLogonInfo = 52532,
		GetModule = 51699,
		GetVoterTableCounts = 52607,
		GoToMeeting_Token = 51700,
		HtmlEdit_Image = 51701,
		Import_AddressQuestions = 51702,
		Import_ContributionAdd = 51703,
		Import_ElectionList = 51704,
		Import_Expenses = 51705,
		Import_MainLoadDialog = 51706,
		Import_NewVoters = 51707,
		Import_RunJob = 54202,
		Import_Pledge = 51708,
		Import_SkipVotersQuestion = 51709,
		Import_VoteHistory = 51710,
		Import_VoteHistoryTVS = 51711,
		Import_WirelessWarning = 51712,
		ImportAristotle_Phase1 = 51713,
		ImportAristotle_Phase2 = 51714,
		ImportFECContributions = 51715,
		ImportForeign = 51716,
		ImportForeign_Individual = 51717,
		ImportForeign_List_SourceList = 51718,
		ImportNCOA = 51719,
		ImportVoterElection = 51720,
		IncludeOther = 51721,
		InvoiceReturnedCheck = 51722,
		LawnSign_Update = 51723,
		LawnSignAddress = 56338,
		LetterTemplate = 51724,
		LetterTemplate_Rename = 51725,
		LinkTracker = 51726,
		LoadAuctionItem = 52465,
		LoadAppointments = 54010,
		LoadCheckNumber = 52313,
		LoadClickedLinks = 51727,
		LoadClientSession = 53629,
		LoadContributionAllocations = 51728,
		LoadContributionMatches = 51729,
		LoadContributionNotifys = 51730,
		LoadContributionRefunds = 51731,
		LoadContributions = 51732,
		LoadContributionSoftCredits = 53790,
		LoadDemos = 51733,
		LoadDocument = 52240,
		LoadDocumentReferences = 51734,
		LoadEthicsMemoExpenditures = 51735,
		LoadEventMembership = 52523,
		LoadEventMerchandise = 51736,
		LoadEventPromos = 51737,
		LoadEventRecurrenceTypes = 51738,
		LoadEventTicketTypes = 51739,
		LoadFecCommittees = 52343,
		LoadFecCommitteesInfo = 52346,
		LoadFecPageData = 57809,
		LoadFecFiles = 51740,
		LoadFecNewCommitteeRegistrations = 52548,
		LoadHouseholdMembers = 51741,
		LoadHouseholdSoftCredits = 53764,
		LoadImportMessages = 57477,
		LoadImportRuns = 54279,
		LoadImages = 51742,
		LoadImportLines = 56323,
		LoadInvoiceAdjustments = 51743,
		LoadInvoiceMemos = 51744,
		LoadInvoicePayments = 51745,
		LoadInvoices = 51746,
		LoadLawnSigns = 51747,
		LoadListAddress = 51748,
		LoadListAssignments = 51749,
		LoadListHeader = 53045,
		LoadListVoter = 51750,
		LoadLoanGuarantors = 51751,
		LoadLoanPayments = 51752,
		LoadLoans = 51753,
		LoadLog = 51754,
		LoadMarketingNotions = 51755,
		LoadMediaAds = 53736,
		LoadMediaAdSets = 53735,
		LoadMediaCampaigns = 53733,
		LoadMessages = 51756,
		LoadOrderLines_ForEvent = 51757,
		LoadOrderLines_ForVoter = 51758,
		LoadOrders_ForEvent = 51759,
		LoadOrders_ForVoter = 51760,
		LoadOtherVoters = 51761,
		LoadPrecincts = 57702,
		LoadQuotations = 51762,
		LoadRefunds = 51763,
		LoadRelations = 51764,
		LoadSoftCredits = 53784,
		LoadTables = 51765,
		LoadTimeLog_ForContact = 53742,
		LoadTimeLog_ForTask = 51766,
		LoadTimeLogSummaryByDate = 51767,
		LoadTimeLogSummaryByMonth = 51768,
		LoadTimeLogSummaryByWeek = 51769,
		LoadUser = 52536,
		LoadUserAttributeAssignments = 51770,
		LoadUserPrecinctRoles = 57833,
		LoadVenueCharts = 52267,
		LoadVenuePriceLevels = 52271,
		LoadVenueSeats = 52328,
		LoadVenueSections = 52270,
		LoadVenueSpaces = 52265,
		LoadVoterEvents_ForEvent = 51771,
		LoadVoterEvents_ForVoter = 51772,
		LoadVoterEventTickets_ForEvent = 51773,
		LoadVoterEventTickets_ForPurch = 51774,
		LoadVoterHistory = 51775,
		LoadVoterMatch = 51776,
		LoadVoterPoll = 51777,
		LoadVoterPollAnswers = 51778,
		LoadVoters = 51779,
		LoadWards = 57703,
		LoadWatchguard = 56430,
		LoadWebPageVariants = 53710,
		LoanPayment = 51780,
		Log_LogTypeChange = 51781,
		LogonForeign = 51782,
		MailSpin = 51783,
		MappingCreateOrEnable = 53491,
		MappointSetup = 51784,
		MarketingNotionRequest_Update = 51785,
		MergeAddress_DragDrop = 51786,
		MergeAddresses = 51787,
		MergeVoter_DragDrop = 51788,
		Move_VoterAddress = 51555,
		MSWordWriteLetter = 54101,
		NewPledge = 51789,
		OpenAddress = 51790,
		OpenVoter = 51791,
		OrganizationName = 51792,
		PasteImage_Ref = 51793,
		Payee = 51794,
		PhoneNumber = 51795,
		Print_Attribute5Checked = 51796,
		Print_CallBook = 51797,
		Print_CombineVoters = 51798,
		Print_LawnSign = 51799,
		Print_Note = 51800,
		Print_NoteList = 51801,
		Print_SupportAndVolunteer = 51802,
		Print_User = 51803,
		Print_Voter = 51804,
		Print_VoterFundraiseList = 51805,
		Print_WalkList = 51806,
		Print_WalkList_6CheckLandscape = 51807,
		Print_WalkList_Attribute5 = 51808,
		Print_WalkList_Formattable = 51809,
		Print_WalkList_Simple = 51810,
		Print_WalkList_Simple_CA = 51811,
		Print_WalkList_Simple5 = 51812,
		Print_WalkList_Title = 51813,
		PrintCheck = 51814,
		PrintContributionLabels = 51815,
		PrintContributionNotifyLabels = 53066,
		PrintControl = 51816,
		PrintPledgeLabels = 51817,
		PrintSelectGroups = 51818,
		PrintVoterHistory = 51819,
		ProcessHurricaneSuppression = 51820,
		PunchOutQuestion = 53752,
		RebuildDatabase = 51821,
		ReconcileDate = 51822,
		RefreshFromAdHocImport = 51823,
		RefreshJurisdictionData = 51824,
		RefreshRegistered = 51825,
		RefreshRegisteredFull = 51826,
		RegularExpressionTest = 51827,
		Relation = 51828,
		ReminderNote = 51829,
		ReplaceStringWithinStreet = 51830,
		Report_Amount = 51831,
		Report_Choice = 51832,
		Report_DateStartStop = 51833,
		Report_DollarAmount = 51834,
		Report_Precinct_Election = 51835,
		Report_Precinct_Group_Step1 = 51836,
		Report_Precinct_Group_Step2 = 51837,
		ReportType_Contributions = 51838,
		ReportType_Deposit = 51839,
		ReportType_Invoice = 51840,
		ReportType_Lawnsign = 51841,
		ReportType_Voter_Card = 51842,
		ReportType_VoterReport = 51843,
		ResetPollStatus = 51844,
		ReturnDefaultIDQuestion = 51845,
		ReturnDefaultStringQuestion = 51846,
		ScheduleH1 = 51847,
		Search_Contribution = 51848,
		SelectAttribute = 51849,
		SelectExport_Payments = 51850,
		SelectRandomVoterFromList = 51851,
		SelectVoters = 51852,
		SendSms = 51853,
		SendSmsSingle = 51854,
		Set_CustomDerivation = 51855,
		SetAddressFields = 51856,
		SetPrecinctFields = 57570,
		SetAttendance = 52878,
		SetAttribute = 51857,
		SetCanvassingListStatus = 56335,
		SetCityStateCountyUsingZipCode = 51858,
		SetMembershipReconFlagCtr = 54143,
		SetMembershipReconFlagOrd = 54139,
		SetEventSignups = 51859,
		SetFECExpenseCategory = 51860,
		SetFecReportId = 57778,
		SetFonts = 52473,
		SetGroup_Poll = 51861,
		SetGroupValue = 51862,
		SetHouseholdMemberAttributes = 51863,
		SetLogType = 53999,
        SetLogTypeDefault = 56337,
        SetModuleActivation = 57686,
		SetNextOperationDate = 51864,
		SetSalesTaxRate = 51865,
		SetSqlBackupDeleteFlag = 57584,
		SetSqlBackupFlags = 57522,
		SetSqlBackupLinks = 57539,
		Setup = 51866,
		SetupProfessional = 51867,
		SetupSms = 51868,
		SetVoterCommittee = 51869,
		SetVoterFields = 51870,
		SetVoterUser = 51871,
		SmsReschedule = 51872,
		SmsSpin = 51873,
		SpecifyDateSequence = 52148,
		SubmitContactMergeJob = 56385,
		SubmitImportJob = 54280,
		TestCKEditor = 51874,
		TestEmail = 51875,
		TestSms = 51876,
		ThemeBuilder = 52943,
		TransferInRefund = 51877,
		Update_DateRange = 51878,
		UpdateFecFiles = 51879,
		UpdateVotersWithFecInfo = 51880,
		UpgradeInfo = 51881,
		UploadFecReport = 57779,
		VoterAttributeCreate = 51882,
		VoterMerge = 51883,
		VoterMerge_Direction = 51884,
		VoterNCOA = 51885,
		VoterNote = 51886,
		VoterUpdate = 51887,
		WalkingList_Custom = 51888,
		WalkingList_CustomOptions = 51889,
		Widget_FinancialSearch = 51890,
		Widget_NewDonorsSearch = 51891,
		WordWrapDefault = 52916,
		WriteLetter = 51892
	};

	/// <summary>
	/// Ordering by value follows the length of the interval from Daily (47719) through Weekly
	/// (47720) up to Yearly (47726), except EveryOtherDay, which is 47784. For example,
	/// EveryOtherDay &gt; Yearly is true even though it is the shorter interval, so code that
	/// compares these values to rank intervals gets that case wrong.
	/// </summary>
	public enum TrlCore_Enum_ContactFrequency
	{
		Daily = 47719,
		EveryOtherDay = 47784,
		EveryOtherMonth = 47723,
		EveryOtherWeek = 47721,
		EverySixMonths = 47725,
		Monthly = 47722,
		Quarterly = 47724,
		Weekly = 47720,
		Yearly = 47726
	}

	/// <summary>
	/// Two pairs are aliases: MCPC and MultiCandidatePoliticalCommittee are both 8, and RegPPC and
	/// RegularPartyPoliticalCommittee are both 7. Every value from 1 to 13 has a name, and
	/// PoliticalCommittee_NonFederal (20) and 100 to 102 lie outside that run.
	/// </summary>
	public enum TrlCore_Enum_ContrType
	{
		Anonymous = 9,
		Candidate = 6,
		CorpMatchingDollars = 10,
		Corporation = 3,
		Familymember = 5,
		Foundation = 11,
		GovernmentGrant = 12,
		Individual = 1,
		MCPC = 8,
		MultiCandidatePoliticalCommittee = 8,
		PAC = 13,
		Partnership = 2,
		PoliticalCommittee_Federal = 4,
		PoliticalCommittee_NonFederal = 20,
		RegPPC = 7,
		RegularPartyPoliticalCommittee = 7,
		SmallContributorCommittee = 102,
		TradeGroup = 101,
		Union = 100
	}

	/// <summary>
	/// Holds two unrelated groups in one type: the exclude/include pair at 51356 and 51357, and the
	/// TaxDeductible members at 49785 to 49787. Only the values tell the groups apart.
	/// </summary>
	public enum TrlCore_Enum_Contribution
	{
		ExcludeEventsMarkedWithExclude = 51356,
		IncludeEventsMarkedWithExclude = 51357,
		TaxDeductible_Full = 49785,
		TaxDeductible_None = 49786,
		TaxDeductible_Partial = 49787
	}

	public enum TrlCore_Enum_CorporationType
	{
		Financial = 52628,
		NonProfit = 52627,
		Other = 52629
	}

	/// <summary>
	/// Values run from 50843 to 50846, with Visa lowest and Discover highest, while the members are
	/// declared alphabetically.
	/// </summary>
	public enum TrlCore_Enum_CreditCardType
	{
		AmericanExpress = 50845,
		Discover = 50846,
		Mastercard = 50844,
		Visa = 50843
	}

	/// <summary>
	/// A single member, 1. The default 0 has no name here.
	/// </summary>
	public enum TrlCore_Enum_DataSource
	{
		DonorSearch = 1
	}

	/// <summary>
	/// The first three members are 1 to 3, and the last is 83502, far outside that run and the
	/// largest value declared in this file.
	/// </summary>
	public enum TrlCore_Enum_DatabaseType
	{
		TrailBlazer = 1,
		System = 2,
		Other = 3,
		TrailBlazer_Temp = 83502
	}

	/// <summary>
	/// Values run from 1 to 4 in declaration order; 0, the default, is unnamed.
	/// </summary>
	public enum TrlCore_Enum_DefaultDisplayAddrType
	{
		HomeMain = 1,
		HomeOther = 2,
		WorkMain = 3,
		WorkOther = 4
	}

	/// <summary>
	/// Scheduled through Interrupted occupy 48226 to 48230. TechnicalProblems (48361) and
	/// WillReschedule (52154) lie outside that block.
	/// </summary>
	public enum TrlCore_Enum_DemoStatus
	{
		Cancelled = 48227,
		Completed = 48228,
		Interrupted = 48230,
		NoShow = 48229,
		Scheduled = 48226,
		TechnicalProblems = 48361,
		WillReschedule = 52154
	}

	/// <summary>
	/// Values run from 1 to 5 plus 7, with 6 unnamed. LoanReceipt (7) is declared between Loan (3)
	/// and Receipt (4).
	/// </summary>
	public enum TrlCore_Enum_DepositTicketRowType
	{
		Contribution = 1,
		ExpenditureRefund = 2,
		Loan = 3,
		LoanReceipt = 7,
		Receipt = 4,
		TransferIn = 5
	}

	public enum TrlCore_Enum_DescId
	{
		PhotoLastImported = 53527
	}

	/// <summary>
	/// Three members at 53441, 53492 and 53583, declared in value order.
	/// </summary>
	public enum TrlCore_Enum_DetailTextFormat
	{
		ContributionList = 53441,
		ListHeaderList = 53492,
		PledgeHeaderList = 53583
	}

	public enum TrlCore_Enum_DiscMode
	{
		UploadTransactions = 48865
	}
}
