/*
 * Gives fixed integer values to a set of named keys in a single int-backed enum, with members
 * grouped by name prefix such as Disclosure_, Print_, SmartLabel_ and TabPage_. Every member has
 * an explicit value, so a member's number does not depend on its position, and members can be
 * moved or inserted without shifting any other value. The list is ordered largely by name, not by
 * number, so numeric neighbours are often far apart in the text. A cast converts either way
 * between a member and its int, and an int that matches no member still casts without error, so
 * the enum alone does not limit the range. The last five members form a separate run starting at
 * 100000.
 */
using System.Data.SqlClient;

namespace TrlCore {
	/// <summary>
	/// No underlying type is named, so the values are int, and there is no Flags attribute. The
	/// values are not separate bits, so OR-ing members gives unrelated numbers: AccountNumber |
	/// BankAccountID is 21497 | 21485 = 21501, which is int_x. No member is 0, so
	/// default(TrlCore_Enum_Key) or an unset field of this type names no member, ToString returns
	/// "0" and Enum.IsDefined returns false.
	/// </summary>
	public enum TrlCore_Enum_Key {

			/// <summary>
			/// Members are listed by name, not by value. AccountNumber (21497) comes first, but
			/// BankAccountID (21485) is smaller. Enum.GetValues sorts by value, so it yields
			/// BankAccountID, CheckFormat (21486) and CommitteeName (21493) before AccountNumber.
			/// </summary>
			AccountNumber = 21497,

			BankAccountID = 21485,

			BankName = 21494,

			/// <summary>
			/// A shared prefix does not mean a shared numeric range. Canvassing_ScriptAttributeID
			/// is 48994, but Canvassing_IncludeLawnSignSection is 56330, so a prefix cannot be
			/// recovered by testing whether a value falls between two bounds.
			/// </summary>
			Canvassing_GroupByAddress = 48995,

			Canvassing_LawnSignQuestion = 56329,

			Canvassing_IncludeLawnSignSection = 56330,

			Canvassing_InitialStatusOpen = 49020,

			Canvassing_OddEvenOrder = 48996,

			Canvassing_ScriptAttributeID = 48994,

			CheckFormat = 21486,

			Check_5166_Quality = 83429,

			CheckMemo = 21498,

			CheckNumber = 21495,

			CommitteeName = 21493,

			CompactCreateContact_OpenFullForm = 53823,

			CreateMergedDll_FilePath = 56352,

			CustomDictionary = 42389,

			DatabaseLevel = 10955,

			DefaultLogType = 56336,

			Deleted_Help_Position_x = 50225,

			Deleted_Help_Position_y = 50226,

			Deleted_Help_Size_Height = 50228,

			Deleted_Help_Size_Width = 50227,

			DictionaryType = 42414,

			Disclosure_Amendment = 52278,

			Disclosure_AmendmentNumber = 52280,

			/// <summary>
			/// Disclosure_PeriodStart and Disclosure_PeriodEnd are adjacent (46411, 46412).
			/// BeginningBalance, Amendment, Terminate and AmendmentNumber run 52277 to 52280.
			/// PeriodBeginBalance (52428) and CycleBeginBalance (52429) sit apart from the other
			/// balance key, so related names can still have distant numbers.
			/// </summary>
			Disclosure_BeginningBalance = 52277,

			Disclosure_CycleBeginBalance = 52429,

			Disclosure_ElectionCycle = 48864,

			Disclosure_FL_PriorContributionCount = 52342,

			Disclosure_FL_ReportType = 52341,

			Disclosure_NC_FundraisersHeld = 52281,

			Disclosure_NC_JudicialSeatSought = 52287,

			Disclosure_NC_ReportVersionDIS = 52283,

			Disclosure_NC_ReportVersionINF = 52282,

			Disclosure_NC_SpecialReportName = 52400,

			Disclosure_NC_UserSegregatedAccount = 52286,

			Disclosure_PeriodBeginBalance = 52428,

			Disclosure_PeriodEnd = 46412,

			Disclosure_PeriodStart = 46411,

			Disclosure_ReportType = 48863,

			Disclosure_ReportYear = 52285,

			Disclosure_Terminate = 52279,

			/// <summary>
			/// The three AmendmentNote members are consecutive, 45925 to 45927, so AmendmentNoteNN
			/// equals 45924 + NN for the members shown.
			/// </summary>
			Ethics_CA_AmendmentNote01 = 45925,

			Ethics_CA_AmendmentNote02 = 45926,

			Ethics_CA_AmendmentNote03 = 45927,

			Ethics_CA_CashBegining = 45770,

			Ethics_CA_CashEquivalents = 45768,

			Ethics_CA_ElectionID_General = 45891,

			Ethics_CA_ElectionID_Primary = 45890,

			/// <summary>
			/// The five mailing members run from 45933 for MailingAddress01 to 45937 for
			/// MailingZip, in the same order as they are declared.
			/// </summary>
			Ethics_CA_MailingAddress01 = 45933,

			Ethics_CA_MailingAddress02 = 45934,

			Ethics_CA_MailingCity = 45935,

			Ethics_CA_MailingState = 45936,

			Ethics_CA_MailingZip = 45937,

			Ethics_CA_OfficeSoughtHeld = 45613,

			Ethics_CA_ReportType = 45889,

			Ethics_CA_SubjectToContribElectionLimits = 45686,

			Ethics_CA_SubjectToExpenditureLimits = 45687,

			/// <summary>
			/// These six keys share a prefix, but their numbers are not in name order. January1Cash
			/// is 47048, PeriodStartingCash is 47049, the two PriorReport members are 47050 and
			/// 47051, ReportCode is 47067 and AmendmentCount is 47083.
			/// </summary>
			Ethics_VA_AmendmentCount = 47083,

			Ethics_VA_January1Cash = 47048,

			Ethics_VA_Line24PriorReport = 47050,

			Ethics_VA_Line28PriorReport = 47051,

			Ethics_VA_PeriodStartingCash = 47049,

			Ethics_VA_ReportCode = 47067,

			/// <summary>
			/// The four CombineBy members are spread over three ranges: HomeAddress is 8537,
			/// Householded is 43842, and HomeNoLast and None are 47755 and 47756. Code that tells
			/// them apart must compare each value, not a range.
			/// </summary>
			Export_VoterList_CombineByHomeAddress = 8537,

			Export_VoterList_CombineByHomeNoLast = 47755,

			Export_VoterList_CombineByHouseholded = 43842,

			Export_VoterList_CombineByNone = 47756,

			/// <summary>
			/// CreateMailto (43841) and the four Include members (43843 to 43846) are consecutive
			/// numbers together with CombineByHouseholded (43842).
			/// </summary>
			Export_VoterList_CreateMailto = 43841,

			Export_VoterList_IncludeEmail = 43843,

			Export_VoterList_IncludeHome = 43844,

			Export_VoterList_IncludeMail = 43845,

			Export_VoterList_IncludePhone = 43846,

			FEC_FolderLocation = 48632,

			FEC_Report_CashCycleStart = 47817,

			FEC_Report_CashPeriodEnd = 47815,

			FEC_Report_CashPeriodStart = 47814,

			FEC_Report_DateBegin = 47801,

			FEC_Report_DateEnd = 47802,

			FEC_Report_Election = 47803,

			/// <summary>
			/// Key001 to Key009 run from 47804 to 47812, so KeyNNN equals 47803 + NNN for the
			/// members shown. The next number, 47813, is already FEC_Report_LastReportType, so no
			/// further Key member could extend this run.
			/// </summary>
			FEC_Report_Key001 = 47804,

			FEC_Report_Key002 = 47805,

			FEC_Report_Key003 = 47806,

			FEC_Report_Key004 = 47807,

			FEC_Report_Key005 = 47808,

			FEC_Report_Key006 = 47809,

			FEC_Report_Key007 = 47810,

			FEC_Report_Key008 = 47811,

			FEC_Report_Key009 = 47812,

			FEC_Report_LastReportType = 47813,

			FEC_Report_QualifiedMultiCandidate = 48405,

			FEC_Report_Report = 47816,

			FEC_Report_ScheduleHAllocatedActivity = 52634,

			FEC_Report_SignatureDate = 50325,

			/// <summary>
			/// The date members 46643 and 46644 and LastReportType 46642 sit apart from the rest of
			/// this group. Election (47376) and Report (47377) come just before Key001 to Key009
			/// (47378 to 47386), so KeyNNN equals 47377 + NNN.
			/// </summary>
			FL_Report_DateBegin = 46643,

			FL_Report_DateEnd = 46644,

			FL_Report_Election = 47376,

			FL_Report_Key001 = 47378,

			FL_Report_Key002 = 47379,

			FL_Report_Key003 = 47380,

			FL_Report_Key004 = 47381,

			FL_Report_Key005 = 47382,

			FL_Report_Key006 = 47383,

			FL_Report_Key007 = 47384,

			FL_Report_Key008 = 47385,

			FL_Report_Key009 = 47386,

			FL_Report_LastReportType = 46642,

			/// <summary>
			/// misc1 and misc2 are 46645 and 46646, directly after DateEnd (46644).
			/// </summary>
			FL_Report_misc1 = 46645,

			FL_Report_misc2 = 46646,

			FL_Report_Report = 47377,

			Form3_CycleAdjust_Line_11ai = 48156,

			Form3_CycleAdjust_Line_11aii = 48157,

			Form3_CycleAdjust_Line_11aiii = 48158,

			Form3_CycleAdjust_Line_11b = 48159,

			Form3_CycleAdjust_Line_11c = 48160,

			Form3_CycleAdjust_Line_11d = 48161,

			Form3_CycleAdjust_Line_11e = 48162,

			Form3_CycleAdjust_Line_12 = 48163,

			Form3_CycleAdjust_Line_13a = 48164,

			Form3_CycleAdjust_Line_13b = 48165,

			Form3_CycleAdjust_Line_13c = 48166,

			Form3_CycleAdjust_Line_14 = 48167,

			Form3_CycleAdjust_Line_15 = 48168,

			Form3_CycleAdjust_Line_16 = 48169,

			Form3_CycleAdjust_Line_17 = 48170,

			Form3_CycleAdjust_Line_18 = 48171,

			Form3_CycleAdjust_Line_19a = 48172,

			Form3_CycleAdjust_Line_19b = 48173,

			Form3_CycleAdjust_Line_19c = 48174,

			Form3_CycleAdjust_Line_20a = 48175,

			Form3_CycleAdjust_Line_20b = 48176,

			Form3_CycleAdjust_Line_20c = 48177,

			Form3_CycleAdjust_Line_20d = 48178,

			Form3_CycleAdjust_Line_21 = 48179,

			Form3_CycleAdjust_Line_22 = 48180,

			Form3_CycleAdjust_Line_6a = 48150,

			Form3_CycleAdjust_Line_6b = 48151,

			Form3_CycleAdjust_Line_6c = 48152,

			Form3_CycleAdjust_Line_7a = 48153,

			Form3_CycleAdjust_Line_7b = 48154,

			Form3_CycleAdjust_Line_7c = 48155,

			/// <summary>
			/// The 48 Form3X line keys fill 48406 to 48453 with no gaps. The next number, 48454, is
			/// SmartLabel_Address_UserField11, so a new Form3X line key cannot continue this run.
			/// </summary>
			Form3X_CycleAdjust_Line_06c = 48406,

			Form3X_CycleAdjust_Line_06d = 48407,

			Form3X_CycleAdjust_Line_07 = 48408,

			Form3X_CycleAdjust_Line_08 = 48409,

			Form3X_CycleAdjust_Line_11ai = 48410,

			Form3X_CycleAdjust_Line_11aii = 48411,

			Form3X_CycleAdjust_Line_11aiii_total = 48412,

			Form3X_CycleAdjust_Line_11b = 48413,

			Form3X_CycleAdjust_Line_11c = 48414,

			Form3X_CycleAdjust_Line_11d = 48415,

			Form3X_CycleAdjust_Line_12 = 48416,

			Form3X_CycleAdjust_Line_13 = 48417,

			Form3X_CycleAdjust_Line_14 = 48418,

			Form3X_CycleAdjust_Line_15 = 48419,

			Form3X_CycleAdjust_Line_16 = 48420,

			Form3X_CycleAdjust_Line_17 = 48421,

			Form3X_CycleAdjust_Line_18a = 48422,

			Form3X_CycleAdjust_Line_18b = 48423,

			Form3X_CycleAdjust_Line_18c = 48424,

			Form3X_CycleAdjust_Line_19_total = 48425,

			Form3X_CycleAdjust_Line_20_total = 48426,

			Form3X_CycleAdjust_Line_21ai = 48427,

			Form3X_CycleAdjust_Line_21aii = 48428,

			Form3X_CycleAdjust_Line_21b = 48429,

			Form3X_CycleAdjust_Line_21c = 48430,

			Form3X_CycleAdjust_Line_22 = 48431,

			Form3X_CycleAdjust_Line_23 = 48432,

			Form3X_CycleAdjust_Line_24 = 48433,

			Form3X_CycleAdjust_Line_25 = 48434,

			Form3X_CycleAdjust_Line_26 = 48435,

			Form3X_CycleAdjust_Line_27 = 48436,

			Form3X_CycleAdjust_Line_28a = 48437,

			Form3X_CycleAdjust_Line_28b = 48438,

			Form3X_CycleAdjust_Line_28c = 48439,

			Form3X_CycleAdjust_Line_28d = 48440,

			Form3X_CycleAdjust_Line_29 = 48441,

			Form3X_CycleAdjust_Line_30ai = 48442,

			Form3X_CycleAdjust_Line_30aii = 48443,

			Form3X_CycleAdjust_Line_30b = 48444,

			Form3X_CycleAdjust_Line_30c = 48445,

			Form3X_CycleAdjust_Line_31_total = 48446,

			Form3X_CycleAdjust_Line_32_total = 48447,

			Form3X_CycleAdjust_Line_33_total = 48448,

			Form3X_CycleAdjust_Line_34_total = 48449,

			Form3X_CycleAdjust_Line_35_net = 48450,

			Form3X_CycleAdjust_Line_36_total = 48451,

			Form3X_CycleAdjust_Line_37 = 48452,

			Form3X_CycleAdjust_Line_38_net = 48453,

			/// <summary>
			/// Each setting has a _WithinCard twin, but the twin is not a fixed offset away.
			/// PreviewVisible is 50188 with its twin 50189, PreviewWidth is 50130 with its twin
			/// 50159, and ViewType is 50195 with a lower twin, 50194.
			/// </summary>
			GalleryBrowser_FolderTreeViewWidth = 50158,

			GalleryBrowser_PreviewVisible = 50188,

			GalleryBrowser_PreviewVisible_WithinCard = 50189,

			GalleryBrowser_PreviewWidth = 50130,

			GalleryBrowser_PreviewWidth_WithinCard = 50159,

			GalleryBrowser_ViewType = 50195,

			GalleryBrowser_ViewType_WithinCard = 50194,

			GoToMeeting_Access_token_Jim = 48359,

			GoToMeeting_Access_token_Joel = 48337,

			GoToMeeting_Access_token_Mark = 48336,

			/// <summary>
			/// At 5692, HouseholdIDSet has the lowest value in the enum.
			/// </summary>
			HouseholdIDSet = 5692,

			/// <summary>
			/// FileDirectory (50095) is one below CurrentFolder (50096), even though CurrentFolder
			/// is declared first.
			/// </summary>
			ImageBrowser_CurrentFolder = 50096,

			ImageBrowser_FileDialogFilterIndex = 50186,

			ImageBrowser_FileDirectory = 50095,

			/// <summary>
			/// The Import_ keys span several ranges. The FileSettings members sit near 8500 and
			/// 9212 apart from SourceAttribute and SourceFolder (46327, 46328), and the Contact and
			/// Contribution FileLocation keys (56354, 56355) are far from the Address one (56452).
			/// </summary>
			Import_Contribution_AllowZero = 48199,

			ImportFile_FileDirectory = 54128,

			Import_Address_FileLocation = 56452,

			Import_Contact_FileLocation = 56354,

			Import_Contribution_FileLocation = 56355,

			Import_AfterUploadOpenSubmissionDialog = 56356,

			Import_FileSettings_DBname = 9212,

			Import_FileSettings_FileLocation = 8520,

			Import_FileSettings_FileLocationDir = 48669,

			Import_FileSettings_FileType = 8501,

			Import_FileSettings_ImportType = 8522,

			Import_FileSettings_SourceAttribute = 46327,

			Import_FileSettings_SourceFolder = 46328,

			Import_FileSettings_SourceGroup = 8521,

			Import_WirelessWarningOptOut = 50502,

			/// <summary>
			/// The ten InsertTemplate members fill 53081 to 53090. The declared order, by name,
			/// runs ColumnWidth_CreateDate (53090) first and Type_Saved (53085) last.
			/// </summary>
			InsertTemplate_ColumnWidth_CreateDate = 53090,

			InsertTemplate_ColumnWidth_Name = 53088,

			InsertTemplate_ColumnWidth_Subject = 53089,

			InsertTemplate_Details = 53087,

			InsertTemplate_Preview = 53082,

			InsertTemplate_SplitterDistance = 53081,

			InsertTemplate_Type = 53083,

			InsertTemplate_Type_Campaign = 53086,

			InsertTemplate_Type_Predefined = 53084,

			InsertTemplate_Type_Saved = 53085,

			/// <summary>
			/// int_y (21500) is one below int_x (21501), so the x key is not the smaller of the
			/// pair. Deleted_Help_Size_Width (50227) and Size_Height (50228) likewise do not follow
			/// their declared order.
			/// </summary>
			int_x = 21501,

			int_y = 21500,

			/// <summary>
			/// These label keys are not one block. The Group members are 43455 to 43457 and 44456
			/// to 44457, and the System members are 8400, 8406 and 43665 to 43668.
			/// </summary>
			Label_ContributionNonMonetaryDecimal = 44984,

			Label_General_Group_Ethnicity = 43457,

			Label_General_Group_Issues = 44456,

			Label_General_Group_Party = 43456,

			Label_General_Group_Role = 43455,

			Label_General_Group_Support = 44457,

			Label_General_System_CellPhone = 8400,

			Label_General_System_Check = 8406,

			Label_General_System_CityStateZip = 43665,

			Label_General_System_State = 43667,

			Label_General_System_Zip = 43668,

			Label_VoterCard_CD = 46378,

			Label_VoterCard_CD_LD = 42451,

			Label_VoterCard_County = 42454,

			Label_VoterCard_Lawn_CD = 43705,

			Label_VoterCard_Lawn_LD = 43704,

			Label_VoterCard_Lawn_PrecinctCode = 43703,

			Label_VoterCard_Lawn_PrecinctName_Code = 42461,

			Label_VoterCard_Lawn_Ward_LD_CD = 42462,

			Label_VoterCard_LD = 46379,

			Label_VoterCard_PrecinctCode = 42458,

			Label_VoterCard_PrecinctName = 42457,

			Label_VoterCard_SecOfStVoterNumber = 42460,

			Label_VoterCard_SenateDistrict = 42455,

			Label_VoterCard_SocialSecurity = 43666,

			/// <summary>
			/// UserDate1 to UserDate3 (44801 to 44803) and UserDecimal01 to UserDecimal03 (44804 to
			/// 44806) form one run of six consecutive values.
			/// </summary>
			Label_VoterCard_UserDate1 = 44801,

			Label_VoterCard_UserDate2 = 44802,

			Label_VoterCard_UserDate3 = 44803,

			Label_VoterCard_UserDecimal01 = 44804,

			Label_VoterCard_UserDecimal02 = 44805,

			Label_VoterCard_UserDecimal03 = 44806,

			/// <summary>
			/// UserField1 to UserField10 run from 42464 to 42473, but UserField11 and UserField12
			/// are 43713 and 43714. A value cannot be computed from the field number with one
			/// offset: field 10 gives 42473, while field 11 gives 43713.
			/// </summary>
			Label_VoterCard_UserField1 = 42464,

			Label_VoterCard_UserField10 = 42473,

			Label_VoterCard_UserField11 = 43713,

			Label_VoterCard_UserField12 = 43714,

			Label_VoterCard_UserField2 = 42465,

			Label_VoterCard_UserField3 = 42466,

			Label_VoterCard_UserField4 = 42467,

			Label_VoterCard_UserField5 = 42468,

			Label_VoterCard_UserField6 = 42469,

			Label_VoterCard_UserField7 = 42470,

			Label_VoterCard_UserField8 = 42471,

			Label_VoterCard_UserField9 = 42472,

			Label_VoterCard_VoterCounty = 42449,

			Label_VoterCard_VoterWard = 42456,

			Label_VoterCard_VotingDistrict = 42459,

			Label_VoterEvent_User001 = 45421,

			Label_VoterEvent_User002 = 45422,

			/// <summary>
			/// The VoterSearch user fields mirror the VoterCard ones. UserField1 to UserField10 run
			/// from 42474 to 42483, directly after the card's 42473, and fields 11 and 12 are 43715
			/// and 43716, directly after the card's 43714.
			/// </summary>
			Label_VoterSearch_CD = 42484,

			Label_VoterSearch_County = 42486,

			Label_VoterSearch_LD = 42485,

			Label_VoterSearch_PrecinctCode = 42487,

			Label_VoterSearch_PrecinctName = 42488,

			Label_VoterSearch_SecOfStVoterNumber = 42489,

			Label_VoterSearch_UserField1 = 42474,

			Label_VoterSearch_UserField10 = 42483,

			Label_VoterSearch_UserField11 = 43715,

			Label_VoterSearch_UserField12 = 43716,

			Label_VoterSearch_UserField2 = 42475,

			Label_VoterSearch_UserField3 = 42476,

			Label_VoterSearch_UserField4 = 42477,

			Label_VoterSearch_UserField5 = 42478,

			Label_VoterSearch_UserField6 = 42479,

			Label_VoterSearch_UserField7 = 42480,

			Label_VoterSearch_UserField8 = 42481,

			Label_VoterSearch_UserField9 = 42482,

			/// <summary>
			/// The three Dec members (44969 to 44971) come just below the three Date members (44972
			/// to 44974), although the Date members are declared first.
			/// </summary>
			Label_VoterSearch_UserFieldDate1 = 44972,

			Label_VoterSearch_UserFieldDate2 = 44973,

			Label_VoterSearch_UserFieldDate3 = 44974,

			Label_VoterSearch_UserFieldDec1 = 44969,

			Label_VoterSearch_UserFieldDec2 = 44970,

			Label_VoterSearch_UserFieldDec3 = 44971,

			Label_VoterSearch_VoterID = 42491,

			Label_VoterSearch_Ward = 42490,

			Label_VoterTitleRegistry = 44477,

			/// <summary>
			/// The three Load path keys are not adjacent. LoadFecFiles_Path is 52295, while the two
			/// committee paths are 52344 and 52345.
			/// </summary>
			LoadFecCommittees_Path = 52344,

			LoadFecCommitteesInfo_Path = 52345,

			LoadFecFiles_Path = 52295,

			LoadWatchguard = 56431,

			MainDictionary = 42388,

			MSWord = 54102,

			PayeeAddress = 21496,

			/// <summary>
			/// The body user keys form one unbroken run of 18 values: UserStr01 to UserStr12 are
			/// 45329 to 45340, UserDate01 to UserDate03 are 45341 to 45343, and UserDec01 to
			/// UserDec03 are 45344 to 45346. ContributionSummary follows at 45347.
			/// </summary>
			Print_CallBook_Body_ContributionDetail = 45294,

			Print_CallBook_Body_ContributionSummary = 45347,

			Print_CallBook_Body_Election = 45295,

			Print_CallBook_Body_HouseHold = 45413,

			Print_CallBook_Body_Label_Footer = 45511,

			Print_CallBook_Body_Label_UserNumDate = 45367,

			Print_CallBook_Body_Label_UserStr = 45366,

			Print_CallBook_Body_LawnSign = 45298,

			Print_CallBook_Body_Log = 45304,

			/// <summary>
			/// Log_MostRecentFirst (50642) is far from Print_CallBook_Body_Log (45304), so a suffix
			/// on a name says nothing about nearness in value.
			/// </summary>
			Print_CallBook_Body_Log_MostRecentFirst = 50642,

			Print_CallBook_Body_Note = 45299,

			Print_CallBook_Body_Party = 45300,

			Print_CallBook_Body_Profile1 = 45296,

			Print_CallBook_Body_Profile2 = 45297,

			Print_CallBook_Body_Support = 45301,

			Print_CallBook_Body_UserDate01 = 45341,

			Print_CallBook_Body_UserDate02 = 45342,

			Print_CallBook_Body_UserDate03 = 45343,

			Print_CallBook_Body_UserDec01 = 45344,

			Print_CallBook_Body_UserDec02 = 45345,

			Print_CallBook_Body_UserDec03 = 45346,

			Print_CallBook_Body_UserStr01 = 45329,

			Print_CallBook_Body_UserStr02 = 45330,

			Print_CallBook_Body_UserStr03 = 45331,

			Print_CallBook_Body_UserStr04 = 45332,

			Print_CallBook_Body_UserStr05 = 45333,

			Print_CallBook_Body_UserStr06 = 45334,

			Print_CallBook_Body_UserStr07 = 45335,

			Print_CallBook_Body_UserStr08 = 45336,

			Print_CallBook_Body_UserStr09 = 45337,

			Print_CallBook_Body_UserStr10 = 45338,

			Print_CallBook_Body_UserStr11 = 45339,

			Print_CallBook_Body_UserStr12 = 45340,

			Print_CallBook_Body_Volunteer = 45302,

			/// <summary>
			/// Seven of the List members (Contribution to Volunteer) fill 45287 to 45293. Attribute
			/// at 48129, and the Ethnicity, Household, Log, Not, Relationship, Role and Source
			/// members, lie outside that run.
			/// </summary>
			Print_CallBook_List_Attribute = 48129,

			Print_CallBook_List_Contribution = 45287,

			Print_CallBook_List_Election = 45288,

			Print_CallBook_List_Ethnicity = 45325,

			Print_CallBook_List_Group = 45289,

			Print_CallBook_List_Household = 45368,

			Print_CallBook_List_Issue = 45290,

			Print_CallBook_List_Log = 45303,

			Print_CallBook_List_Not = 45326,

			Print_CallBook_List_Party = 45291,

			Print_CallBook_List_Relationship = 45369,

			Print_CallBook_List_Role = 45324,

			Print_CallBook_List_Source = 45327,

			Print_CallBook_List_Support = 45292,

			Print_CallBook_List_Volunteer = 45293,

			/// <summary>
			/// The three check preview keys descend in value as they are declared: Preview is
			/// 51545, Height is 51544 and Width is 51543.
			/// </summary>
			Print_Check_Preview = 51545,

			Print_Check_Preview_Height = 51544,

			Print_Check_Preview_Width = 51543,

			Print_LawnSignList_PrintGridLines = 43752,

			/// <summary>
			/// Print_Voter_Print* and Print_Voter_LogNote_* together fill 44224 to 44237 without
			/// gaps. The LogNote members (44230 to 44234) sit between PrintVolunteer (44229) and
			/// PrintParty (44235), so neither prefix owns a single range.
			/// </summary>
			Print_Voter_LogNote_CombineComment = 44234,

			Print_Voter_LogNote_Note = 44232,

			Print_Voter_LogNote_Private = 44231,

			Print_Voter_LogNote_SignupComment = 44230,

			Print_Voter_LogNote_UpdateComment = 44233,

			Print_Voter_PrintContribution = 44224,

			Print_Voter_PrintElection = 44236,

			Print_Voter_PrintGroup = 44225,

			Print_Voter_PrintIssue = 44226,

			Print_Voter_PrintLawnSign = 44237,

			Print_Voter_PrintNote = 44227,

			Print_Voter_PrintParty = 44235,

			Print_Voter_PrintSupport = 44228,

			Print_Voter_PrintVolunteer = 44229,

			Print_VoterFundraiseList_OnlyOne = 48198,

			Print_VoterList_NewPageOnStreetChange = 43775,

			Print_VoterList_OddEvenOrder = 43817,

			Print_VoterList_PrintContribution = 43774,

			Print_VoterList_PrintGridLines = 43750,

			Print_VoterList_PrintGroup = 43772,

			Print_VoterList_PrintIssue = 43769,

			/// <summary>
			/// PrintLawnSign is 7703, while the other Print_VoterList members shown are in the
			/// 43700s and 43800s.
			/// </summary>
			Print_VoterList_PrintLawnSign = 7703,

			Print_VoterList_PrintNote = 43771,

			Print_VoterList_PrintSupport = 43770,

			Print_VoterList_PrintVolunteer = 43768,

			Print_VoterList_SkipHouseholdWhenPhMiss = 43818,

			Print_VoterList_StartStreetOnOddPage = 43741,

			Print_VtrLst_6Check_GridLines = 45217,

			/// <summary>
			/// Item1 to Item6 are 45218 to 45223, and Legend1 to Legend4 are 45229 to 45232.
			/// </summary>
			Print_VtrLst_6Check_Item1 = 45218,

			Print_VtrLst_6Check_Item2 = 45219,

			Print_VtrLst_6Check_Item3 = 45220,

			Print_VtrLst_6Check_Item4 = 45221,

			Print_VtrLst_6Check_Item5 = 45222,

			Print_VtrLst_6Check_Item6 = 45223,

			Print_VtrLst_6Check_Legend1 = 45229,

			Print_VtrLst_6Check_Legend2 = 45230,

			Print_VtrLst_6Check_Legend3 = 45231,

			Print_VtrLst_6Check_Legend4 = 45232,

			Print_VtrLst_6Check_NewPageOnStreetChan = 45224,

			Print_VtrLst_6Check_OddEvenOrder = 45225,

			Print_VtrLst_6Check_SkipHouseWhenPhMiss = 45226,

			Print_VtrLst_6Check_StartStreetOnOddPag = 45227,

			Print_VtrLst_6Check_Title = 45228,

			Print_VtrLst_Custom5_FontSize = 46658,

			Print_VtrLst_Custom5_GridLines = 46659,

			/// <summary>
			/// For each Custom5 item shown, ItemN_Size equals ItemN + 14. For example, Item1 is
			/// 46660 and Item1_Size is 46674, and Item6 is 46665 and Item6_Size is 46679.
			/// </summary>
			Print_VtrLst_Custom5_Item1 = 46660,

			Print_VtrLst_Custom5_Item1_Size = 46674,

			Print_VtrLst_Custom5_Item2 = 46661,

			Print_VtrLst_Custom5_Item2_Size = 46675,

			Print_VtrLst_Custom5_Item3 = 46662,

			Print_VtrLst_Custom5_Item3_Size = 46676,

			Print_VtrLst_Custom5_Item4 = 46663,

			Print_VtrLst_Custom5_Item4_Size = 46677,

			Print_VtrLst_Custom5_Item5 = 46664,

			Print_VtrLst_Custom5_Item5_Size = 46678,

			Print_VtrLst_Custom5_Item6 = 46665,

			Print_VtrLst_Custom5_Item6_Size = 46679,

			Print_VtrLst_Custom5_Layout_Landscape = 46670,

			Print_VtrLst_Custom5_Name_Size = 46725,

			Print_VtrLst_Custom5_NewPageOnStreetChan = 46666,

			Print_VtrLst_Custom5_OrderType = 46667,

			Print_VtrLst_Custom5_SkipHouseWhenPhMiss = 46668,

			Print_VtrLst_Custom5_StartStreetOnOddPag = 46669,

			Print_VtrLst_CustomO_Affidavit_Size = 47896,

			Print_VtrLst_CustomO_Age_Size = 47872,

			Print_VtrLst_CustomO_FontSize = 47818,

			Print_VtrLst_CustomO_GridLines = 47819,

			Print_VtrLst_CustomO_ID_Size = 47876,

			/// <summary>
			/// The CustomO item keys interleave. ItemN_Short is 47818 + 2N and ItemN_Size is 47819
			/// + 2N (Item1 gives 47820 and 47821), while ItemN_ID is 47839 + N for items 1 to 5.
			/// Item6 has only the plain and _Size members, at 47830 and 47831.
			/// </summary>
			Print_VtrLst_CustomO_Item1_ID = 47840,

			Print_VtrLst_CustomO_Item1_Short = 47820,

			Print_VtrLst_CustomO_Item1_Size = 47821,

			Print_VtrLst_CustomO_Item2_ID = 47841,

			Print_VtrLst_CustomO_Item2_Short = 47822,

			Print_VtrLst_CustomO_Item2_Size = 47823,

			Print_VtrLst_CustomO_Item3_ID = 47842,

			Print_VtrLst_CustomO_Item3_Short = 47824,

			Print_VtrLst_CustomO_Item3_Size = 47825,

			Print_VtrLst_CustomO_Item4_ID = 47843,

			Print_VtrLst_CustomO_Item4_Short = 47826,

			Print_VtrLst_CustomO_Item4_Size = 47827,

			Print_VtrLst_CustomO_Item5_ID = 47844,

			Print_VtrLst_CustomO_Item5_Short = 47828,

			Print_VtrLst_CustomO_Item5_Size = 47829,

			Print_VtrLst_CustomO_Item6 = 47830,

			Print_VtrLst_CustomO_Item6_Size = 47831,

			Print_VtrLst_CustomO_Items_Short = 47856,

			Print_VtrLst_CustomO_Layout_Landscape = 47832,

			/// <summary>
			/// The five name options are consecutive from OrderFirstLast (47867) to IncludeSuffix
			/// (47871). Age, Phone, Party, RegDate and ID sizes continue the run at 47872 to 47876.
			/// </summary>
			Print_VtrLst_CustomO_Name_IncludeMiddle = 47868,

			Print_VtrLst_CustomO_Name_IncludePrefix = 47870,

			Print_VtrLst_CustomO_Name_IncludeSuffix = 47871,

			Print_VtrLst_CustomO_Name_MiddleIntOnly = 47869,

			Print_VtrLst_CustomO_Name_OrderFirstLast = 47867,

			Print_VtrLst_CustomO_Name_Size = 47833,

			Print_VtrLst_CustomO_NewPageOnStreetChan = 47834,

			Print_VtrLst_CustomO_OrderType = 47835,

			Print_VtrLst_CustomO_Party_Size = 47874,

			Print_VtrLst_CustomO_Phone_IncludeBrack = 47977,

			Print_VtrLst_CustomO_Phone_Size = 47873,

			Print_VtrLst_CustomO_RegDate_Size = 47875,

			/// <summary>
			/// The user sizes fill 47930 to 47947: UserNN_Text is 47929 + NN for NN from 01 to 12,
			/// the three Date sizes are 47942 to 47944, and the three Decimal sizes are 47945 to
			/// 47947.
			/// </summary>
			Print_VtrLst_CustomO_Size_User01_Date = 47942,

			Print_VtrLst_CustomO_Size_User01_Decimal = 47945,

			Print_VtrLst_CustomO_Size_User01_Text = 47930,

			Print_VtrLst_CustomO_Size_User02_Date = 47943,

			Print_VtrLst_CustomO_Size_User02_Decimal = 47946,

			Print_VtrLst_CustomO_Size_User02_Text = 47931,

			Print_VtrLst_CustomO_Size_User03_Date = 47944,

			Print_VtrLst_CustomO_Size_User03_Decimal = 47947,

			Print_VtrLst_CustomO_Size_User03_Text = 47932,

			Print_VtrLst_CustomO_Size_User04_Text = 47933,

			Print_VtrLst_CustomO_Size_User05_Text = 47934,

			Print_VtrLst_CustomO_Size_User06_Text = 47935,

			Print_VtrLst_CustomO_Size_User07_Text = 47936,

			Print_VtrLst_CustomO_Size_User08_Text = 47937,

			Print_VtrLst_CustomO_Size_User09_Text = 47938,

			Print_VtrLst_CustomO_Size_User10_Text = 47939,

			Print_VtrLst_CustomO_Size_User11_Text = 47940,

			Print_VtrLst_CustomO_Size_User12_Text = 47941,

			Print_VtrLst_CustomO_SkipHouseWhenPhMiss = 47836,

			Print_VtrLst_CustomO_StartStreetOnOddPag = 47837,

			Print_VtrLst_CustomO_VoterNumber_Size = 47897,

			/// <summary>
			/// The Format keys fill 48868 to 48878, except NewPageOnOddEvenChan, which is 49950.
			/// </summary>
			Print_VtrLst_Format_Format = 48868,

			Print_VtrLst_Format_GridLines = 48869,

			Print_VtrLst_Format_Legend1 = 48870,

			Print_VtrLst_Format_Legend2 = 48871,

			Print_VtrLst_Format_Legend3 = 48872,

			Print_VtrLst_Format_Legend4 = 48873,

			Print_VtrLst_Format_NewPageOnOddEvenChan = 49950,

			Print_VtrLst_Format_NewPageOnStreetChan = 48874,

			Print_VtrLst_Format_OddEvenOrder = 48875,

			Print_VtrLst_Format_SkipHouseWhenPhMiss = 48876,

			Print_VtrLst_Format_StartStreetOnOddPag = 48877,

			Print_VtrLst_Format_Title = 48878,

			Print_VtrLst_Note_Log = 46413,

			Print_VtrLst_Simple_GridLines = 44989,

			/// <summary>
			/// Item1 and Item2 are 44990 and 44991, but Item3 is 45032, so the item number cannot
			/// be derived from the value.
			/// </summary>
			Print_VtrLst_Simple_Item1 = 44990,

			Print_VtrLst_Simple_Item2 = 44991,

			Print_VtrLst_Simple_Item3 = 45032,

			Print_VtrLst_Simple_NewPageOnStreetChang = 44992,

			Print_VtrLst_Simple_OddEvenOrder = 44993,

			Print_VtrLst_Simple_SkipHouseWhenPhMiss = 44994,

			Print_VtrLst_Simple_StartStreetOnOddPage = 44995,

			Print_VtrLst_Simple5_FontSize = 46368,

			Print_VtrLst_Simple5_GridLines = 5896,

			/// <summary>
			/// The Simple5 item values do not follow the item numbers. Item1 is 5895, Item2 is
			/// 7597, Item3 is 7598, Item4 is 7596, Item5 is 5906 and Item6 is 5900. Sorting by
			/// value gives Item1, Item6, Item5, Item4, Item2, Item3.
			/// </summary>
			Print_VtrLst_Simple5_Item1 = 5895,

			Print_VtrLst_Simple5_Item2 = 7597,

			Print_VtrLst_Simple5_Item3 = 7598,

			Print_VtrLst_Simple5_Item4 = 7596,

			Print_VtrLst_Simple5_Item5 = 5906,

			Print_VtrLst_Simple5_Item6 = 5900,

			Print_VtrLst_Simple5_NewPageOnStreetChan = 5902,

			Print_VtrLst_Simple5_OddEvenOrder = 5904,

			Print_VtrLst_Simple5_SkipHouseWhenPhMiss = 5901,

			Print_VtrLst_Simple5_StartStreetOnOddPag = 5899,

			/// <summary>
			/// Apart from ItemHeader, FontSize and ExtraLine (46496 to 46498), these keys run from
			/// GridLines at 46487 to StartStreetOnOddPage at 46494.
			/// </summary>
			Print_Walk_SimpleCA_ExtraLine = 46498,

			Print_Walk_SimpleCA_FontSize = 46497,

			Print_Walk_SimpleCA_GridLines = 46487,

			Print_Walk_SimpleCA_Item1 = 46488,

			Print_Walk_SimpleCA_Item2 = 46489,

			Print_Walk_SimpleCA_Item3 = 46490,

			Print_Walk_SimpleCA_ItemHeader = 46496,

			Print_Walk_SimpleCA_NewPageOnStreetChang = 46491,

			Print_Walk_SimpleCA_OddEvenOrder = 46492,

			Print_Walk_SimpleCA_SkipHouseWhenPhMiss = 46493,

			Print_Walk_SimpleCA_StartStreetOnOddPage = 46494,

			/// <summary>
			/// The names here mix WalkList and Walklist. Enum.Parse is case-sensitive unless told
			/// to ignore case, so a lookup by name must use each member's exact spelling. Values
			/// run from 46329 to 46335, with FontSize at 46367.
			/// </summary>
			Print_WalkList_Attrib5_Comment = 46330,

			Print_Walklist_Attrib5_FontSize = 46367,

			Print_Walklist_Attrib5_GridLines = 46335,

			Print_Walklist_Attrib5_NewPageOnStreetCh = 46331,

			Print_Walklist_Attrib5_OddEvenOrder = 46332,

			Print_Walklist_Attrib5_SkipHouseWhenPhMi = 46333,

			Print_Walklist_Attrib5_StartStreetOnOddP = 46334,

			Print_WalkList_List_Attributes = 46329,

			ShowMostRecentDateFirst = 52149,

			SmartLabel_Address_CD = 46707,

			SmartLabel_Address_CD_LD = 46710,

			/// <summary>
			/// The ten district members from CommissionerDist (50505) to StateBoard_BESE (50514)
			/// form one consecutive run, separate from the older district keys near 46706.
			/// </summary>
			SmartLabel_Address_CityCouncilDistrict = 50510,

			SmartLabel_Address_CityStateZip = 46952,

			SmartLabel_Address_CommissionerDist = 50505,

			SmartLabel_Address_County = 46706,

			/// <summary>
			/// DistrictField1 to DistrictField15 are 46957 to 46971, so DistrictFieldN is 46956 +
			/// N. DistrictFieldTab follows at 46972.
			/// </summary>
			SmartLabel_Address_DistrictField1 = 46957,

			SmartLabel_Address_DistrictField10 = 46966,

			SmartLabel_Address_DistrictField11 = 46967,

			SmartLabel_Address_DistrictField12 = 46968,

			SmartLabel_Address_DistrictField13 = 46969,

			SmartLabel_Address_DistrictField14 = 46970,

			SmartLabel_Address_DistrictField15 = 46971,

			SmartLabel_Address_DistrictField2 = 46958,

			SmartLabel_Address_DistrictField3 = 46959,

			SmartLabel_Address_DistrictField4 = 46960,

			SmartLabel_Address_DistrictField5 = 46961,

			SmartLabel_Address_DistrictField6 = 46962,

			SmartLabel_Address_DistrictField7 = 46963,

			SmartLabel_Address_DistrictField8 = 46964,

			SmartLabel_Address_DistrictField9 = 46965,

			SmartLabel_Address_DistrictFieldTab = 46972,

			SmartLabel_Address_HospitalDistrict = 50508,

			SmartLabel_Address_LD = 46709,

			SmartLabel_Address_McdName = 50512,

			SmartLabel_Address_ParkDistrict = 50509,

			SmartLabel_Address_PrecinctCode = 46711,

			SmartLabel_Address_PrecinctName = 46712,

			SmartLabel_Address_SchoolDistrict = 50506,

			SmartLabel_Address_SchoolSub_BoardDist = 50507,

			SmartLabel_Address_SD = 46708,

			SmartLabel_Address_SoilWaterDistrict = 50511,

			/// <summary>
			/// City, state and zip are 46952 to 46954. The run continues into other prefixes:
			/// Voter_CellPhone is 46955 and Voter_SocialSecurityNumber is 46956, and the Financial
			/// and VoterEvent keys below sit at 46948 to 46951.
			/// </summary>
			SmartLabel_Address_State = 46953,

			SmartLabel_Address_StateBoard_BESE = 50514,

			SmartLabel_Address_StateMcdCode = 50513,

			/// <summary>
			/// UserField01 to UserField10 are 46715 to 46724, but UserField11 to UserField60 are
			/// 48454 to 48503. A field number maps to a value through two offsets: field 10 gives
			/// 46724 and field 11 gives 48454.
			/// </summary>
			SmartLabel_Address_UserField01 = 46715,

			SmartLabel_Address_UserField02 = 46716,

			SmartLabel_Address_UserField03 = 46717,

			SmartLabel_Address_UserField04 = 46718,

			SmartLabel_Address_UserField05 = 46719,

			SmartLabel_Address_UserField06 = 46720,

			SmartLabel_Address_UserField07 = 46721,

			SmartLabel_Address_UserField08 = 46722,

			SmartLabel_Address_UserField09 = 46723,

			SmartLabel_Address_UserField10 = 46724,

			SmartLabel_Address_UserField11 = 48454,

			SmartLabel_Address_UserField12 = 48455,

			SmartLabel_Address_UserField13 = 48456,

			SmartLabel_Address_UserField14 = 48457,

			SmartLabel_Address_UserField15 = 48458,

			SmartLabel_Address_UserField16 = 48459,

			SmartLabel_Address_UserField17 = 48460,

			SmartLabel_Address_UserField18 = 48461,

			SmartLabel_Address_UserField19 = 48462,

			SmartLabel_Address_UserField20 = 48463,

			SmartLabel_Address_UserField21 = 48464,

			SmartLabel_Address_UserField22 = 48465,

			SmartLabel_Address_UserField23 = 48466,

			SmartLabel_Address_UserField24 = 48467,

			SmartLabel_Address_UserField25 = 48468,

			SmartLabel_Address_UserField26 = 48469,

			SmartLabel_Address_UserField27 = 48470,

			SmartLabel_Address_UserField28 = 48471,

			SmartLabel_Address_UserField29 = 48472,

			SmartLabel_Address_UserField30 = 48473,

			SmartLabel_Address_UserField31 = 48474,

			SmartLabel_Address_UserField32 = 48475,

			SmartLabel_Address_UserField33 = 48476,

			SmartLabel_Address_UserField34 = 48477,

			SmartLabel_Address_UserField35 = 48478,

			SmartLabel_Address_UserField36 = 48479,

			SmartLabel_Address_UserField37 = 48480,

			SmartLabel_Address_UserField38 = 48481,

			SmartLabel_Address_UserField39 = 48482,

			SmartLabel_Address_UserField40 = 48483,

			SmartLabel_Address_UserField41 = 48484,

			SmartLabel_Address_UserField42 = 48485,

			SmartLabel_Address_UserField43 = 48486,

			SmartLabel_Address_UserField44 = 48487,

			SmartLabel_Address_UserField45 = 48488,

			SmartLabel_Address_UserField46 = 48489,

			SmartLabel_Address_UserField47 = 48490,

			SmartLabel_Address_UserField48 = 48491,

			SmartLabel_Address_UserField49 = 48492,

			SmartLabel_Address_UserField50 = 48493,

			SmartLabel_Address_UserField51 = 48494,

			SmartLabel_Address_UserField52 = 48495,

			SmartLabel_Address_UserField53 = 48496,

			SmartLabel_Address_UserField54 = 48497,

			SmartLabel_Address_UserField55 = 48498,

			SmartLabel_Address_UserField56 = 48499,

			SmartLabel_Address_UserField57 = 48500,

			SmartLabel_Address_UserField58 = 48501,

			SmartLabel_Address_UserField59 = 48502,

			SmartLabel_Address_UserField60 = 48503,

			SmartLabel_Address_VotingDistrict = 46714,

			SmartLabel_Address_Ward = 46713,

			SmartLabel_Address_Zip = 46954,

			SmartLabel_Contribution_User001 = 53072,

			SmartLabel_Contribution_UserDecimal1 = 53073,

			SmartLabel_Event_UserField01 = 52619,

			SmartLabel_Event_UserField02 = 52620,

			SmartLabel_Event_UserField03 = 52621,

			SmartLabel_Event_UserField04 = 52622,

			SmartLabel_Financial_Check = 46949,

			SmartLabel_Financial_NonMonetaryDecimal = 46948,

			SmartLabel_Group_Ethnicity = 46786,

			SmartLabel_Group_Issues = 46783,

			SmartLabel_Group_Party = 46784,

			SmartLabel_Group_Role = 46785,

			SmartLabel_Group_Support = 46787,

			SmartLabel_Payee_PayeeUserField1 = 52930,

			SmartLabel_Payee_PayeeUserField2 = 52931,

			SmartLabel_Payee_PayeeUserField3 = 52932,

			SmartLabel_Payee_PayeeUserField4 = 52933,

			/// <summary>
			/// SmartLabel_Voter to Voter_SecOfStVoterNumber are 46684 to 46687. VoterUserField1 to
			/// VoterUserField12 are 46688 to 46699, the three Date members are 46700 to 46702 and
			/// the three Dec members are 46703 to 46705. By name order, VoterUserField10 (46697) is
			/// declared right after VoterUserField1 (46688).
			/// </summary>
			SmartLabel_Voter = 46684,

			SmartLabel_Voter_AttributionDerivation01 = 48622,

			SmartLabel_Voter_CellPhone = 46955,

			SmartLabel_Voter_DerivationCustom01 = 47966,

			SmartLabel_Voter_DerivationCustom02 = 47967,

			SmartLabel_Voter_DerivationCustom03 = 47968,

			SmartLabel_Voter_Employer = 53044,

			SmartLabel_Voter_SecOfStVoterNumber = 46687,

			SmartLabel_Voter_SocialSecurityNumber = 46956,

			SmartLabel_Voter_Voter = 46685,

			SmartLabel_Voter_VoterID = 46686,

			SmartLabel_Voter_VoterUserField1 = 46688,

			SmartLabel_Voter_VoterUserField10 = 46697,

			SmartLabel_Voter_VoterUserField11 = 46698,

			SmartLabel_Voter_VoterUserField12 = 46699,

			SmartLabel_Voter_VoterUserField2 = 46689,

			SmartLabel_Voter_VoterUserField3 = 46690,

			SmartLabel_Voter_VoterUserField4 = 46691,

			SmartLabel_Voter_VoterUserField5 = 46692,

			SmartLabel_Voter_VoterUserField6 = 46693,

			SmartLabel_Voter_VoterUserField7 = 46694,

			SmartLabel_Voter_VoterUserField8 = 46695,

			SmartLabel_Voter_VoterUserField9 = 46696,

			SmartLabel_Voter_VoterUserFieldDate1 = 46700,

			SmartLabel_Voter_VoterUserFieldDate2 = 46701,

			SmartLabel_Voter_VoterUserFieldDate3 = 46702,

			SmartLabel_Voter_VoterUserFieldDec1 = 46703,

			SmartLabel_Voter_VoterUserFieldDec2 = 46704,

			SmartLabel_Voter_VoterUserFieldDec3 = 46705,

			/// <summary>
			/// User1 and User2 are 46950 and 46951, but User3 and User4 are 52827 and 52828.
			/// </summary>
			SmartLabel_VoterEvent_User1 = 46950,

			SmartLabel_VoterEvent_User2 = 46951,

			SmartLabel_VoterEvent_User3 = 52827,

			SmartLabel_VoterEvent_User4 = 52828,

			TabPage_AriFiling_Expenditures = 45412,

			TabPage_AriFiling_FEC = 45410,

			TabPage_AriFiling_Receipts = 45411,

			TabPage_CustomColumnLabel_Address = 46891,

			TabPage_CustomColumnLabel_Group = 46892,

			TabPage_CustomColumnLabel_Voter = 46890,

			TabPage_Demo_Notes = 48243,

			TabPage_Demo_Participants = 48242,

			TabPage_Event_Address = 49808,

			TabPage_Event_Attachment = 50138,

			TabPage_Event_Financial = 51122,

			TabPage_Event_Products = 49209,

			TabPage_Event_Sales = 49206,

			TabPage_Event_WebConfig = 49511,

			TabPage_ListHeader_Addresses = 48977,

			TabPage_ListHeader_Assignments = 48965,

			TabPage_ListHeader_Voters = 48966,

			TabPage_PollCreate_Respondents = 50277,

			TabPage_Task_Gallery = 50237,

			TabPage_Task_Main = 49761,

			TabPage_Task_TimeLog = 49762,

			TabPage_Voter_AddressNew = 44728,

			TabPage_Voter_Admin = 43814,

			/// <summary>
			/// Admin_Access (9205) and Admin_ActivityRow (8595) are far below the other Admin tab
			/// keys in the 43800s, and Admin_Roles is 57832.
			/// </summary>
			TabPage_Voter_Admin_Access = 9205,

			TabPage_Voter_Admin_ActivityRow = 8595,

			TabPage_Voter_Admin_ActivityTran = 43816,

			TabPage_Voter_Admin_Control = 43807,

			TabPage_Voter_Admin_Filter = 46149,

			TabPage_Voter_Admin_Logon = 43808,

			TabPage_Voter_Admin_Roles = 57832,

			TabPage_Voter_Admin_Settings = 43809,

			TabPage_Voter_Attachment = 50116,

			TabPage_Voter_Attachment_Document = 50118,

			TabPage_Voter_Attachment_Image = 50117,

			TabPage_Voter_Attributes = 43827,

			TabPage_Voter_ContributeInner = 46781,

			TabPage_Voter_ContributeOuter = 53800,

			TabPage_Voter_Dashboard = 53101,

			TabPage_Voter_Demo = 48223,

			TabPage_Voter_Document = 50114,

			TabPage_Voter_Event = 46153,

			TabPage_Voter_Financial = 43812,

			TabPage_Voter_Financial_Contribution = 43801,

			TabPage_Voter_Financial_Refund = 43802,

			TabPage_Voter_General = 43810,

			TabPage_Voter_General_Address = 43783,

			TabPage_Voter_General_Contact = 43784,

			TabPage_Voter_General_Membership = 53035,

			TabPage_Voter_General_Name = 53134,

			TabPage_Voter_General_Other = 46765,

			TabPage_Voter_General_Prior = 43785,

			TabPage_Voter_General_Profile = 43786,

			TabPage_Voter_General_User = 43788,

			TabPage_Voter_General_Work = 43787,

			TabPage_Voter_Groups = 43811,

			TabPage_Voter_Groups_Ethnicity = 43798,

			TabPage_Voter_Groups_Group = 43792,

			TabPage_Voter_Groups_Issue = 43793,

			TabPage_Voter_Groups_Not = 43799,

			TabPage_Voter_Groups_PartyRole = 43794,

			TabPage_Voter_Groups_Role = 43795,

			TabPage_Voter_Groups_Source = 43815,

			TabPage_Voter_Groups_Support = 43797,

			TabPage_Voter_Groups_Volunteer = 43796,

			/// <summary>
			/// Household and Household_Voters are adjacent at 8490 and 8491.
			/// </summary>
			TabPage_Voter_Household = 8490,

			TabPage_Voter_Household_Voters = 8491,

			TabPage_Voter_Image = 50115,

			TabPage_Voter_ImageOld = 43789,

			TabPage_Voter_Lawn = 43806,

			TabPage_Voter_License = 45981,

			TabPage_Voter_License_Address = 48345,

			TabPage_Voter_License_Attribute = 48347,

			TabPage_Voter_License_ClickedLink = 48351,

			TabPage_Voter_License_ClientSession = 53628,

			TabPage_Voter_License_ClientUser = 53639,

			TabPage_Voter_License_Contact = 48346,

			TabPage_Voter_License_Contribute = 52605,

			TabPage_Voter_License_Demo = 48352,

			TabPage_Voter_License_EmailLog = 48350,

			TabPage_Voter_License_FECFiling = 47699,

			TabPage_Voter_License_Log = 48348,

			TabPage_Voter_License_Module = 54095,

			TabPage_Voter_License_Note = 48349,

			TabPage_Voter_License_Pledge = 52606,

			TabPage_Voter_License_Quotation = 48353,

			TabPage_Voter_License_User = 48354,

			TabPage_Voter_License_YearEndData = 47205,

			TabPage_Voter_Logs = 43813,

			TabPage_Voter_Logs__deleteThis = 7602,

			TabPage_Voter_Logs_ClickedLink = 47786,

			TabPage_Voter_Logs_Email = 43805,

			TabPage_Voter_Logs_Hours = 5916,

			TabPage_Voter_Logs_Log = 43803,

			TabPage_Voter_Logs_Notes = 43804,

			TabPage_Voter_Map = 43790,

			TabPage_Voter_PledgeHeader = 44013,

			TabPage_Voter_Poll = 50268,

			TabPage_Voter_Quotation = 48269,

			TabPage_Voter_Relation = 43829,

			TabPage_Voter_Relation_Orig = 43800,

			TabPage_Voter_Sales = 56340,

			TabPage_Voter_Sales_Notion_Legacy = 44844,

			TabPage_Voter_Sales_Order = 49668,

			TabPage_Voter_Sales_OrderLine = 49669,

			TabPage_Voter_Sales_Ticket = 49670,

			TabPage_Voter_SoftCredit = 48240,

			TabPage_Voter_SoftCredit_Household = 53762,

			TabPage_Voter_SoftCredit_Match = 53763,

			TabPage_Voter_SoftCredit_SoftCredit = 53785,

			TabPage_Voter_Time = 49611,

			TabPage_Voter_Time_Date = 49624,

			TabPage_Voter_Time_Log = 53743,

			TabPage_Voter_Time_Month = 49625,

			TabPage_Voter_Time_Week = 49612,

			TabPage_Voter_VoteHistory = 43791,

			/// <summary>
			/// These two members break the alphabetical order of the list, but since every value is
			/// explicit, their position has no effect on any number.
			/// </summary>
			VoterCardContextMenu = 83307,

			CreateVoterForm_Option1 = 83320,

			TabPage_Webconfig_Refresh = 46076,

			UseSecondaryButton_GridColumnMenu = 53008,

			Voter_Derivation_Attribute_Part1 = 48621,

			/// <summary>
			/// Each Custom0K_PartP value is 47953 + 3K + P for K and P from 1 to 3. For example,
			/// Custom01_Part1 is 47957 and Custom03_Part3 is 47965. The
			/// SmartLabel_Voter_DerivationCustom keys continue at 47966 to 47968.
			/// </summary>
			Voter_Derivation_Custom01_Part1 = 47957,

			Voter_Derivation_Custom01_Part2 = 47958,

			Voter_Derivation_Custom01_Part3 = 47959,

			Voter_Derivation_Custom02_Part1 = 47960,

			Voter_Derivation_Custom02_Part2 = 47961,

			Voter_Derivation_Custom02_Part3 = 47962,

			Voter_Derivation_Custom03_Part1 = 47963,

			Voter_Derivation_Custom03_Part2 = 47964,

			Voter_Derivation_Custom03_Part3 = 47965,

			WordWrap = 52915,
		
		/// <summary>
		/// This last run is written at a different indent but belongs to the same enum. Its values
		/// step by one from 100000 to 100004, so a new member could take 100005 without disturbing
		/// the other ranges. The comma after the last member is allowed in C#.
		/// </summary>
		ExcludeNoThank = 100000,
		FECOutofStateCheckbox = 100001,
		FECOutofStateText = 100002,
		FECOutofStateElectionDate = 100003,
		GeoCodeSourceIdNotNullable = 100004,
	}

}
