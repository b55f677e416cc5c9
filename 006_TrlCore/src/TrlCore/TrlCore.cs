/*
 * Declares the fixed integer codes the program uses for disclosure reports, documents, donations,
 * email, events, expenses, imports and lookup attributes, each as a C# enum with an explicit value
 * on every member. Because every value is explicit, the order in which members are listed carries
 * no meaning and only the numbers matter. A few enums give two names to one number, and several
 * share numbers with members of other enums. The types hold no state and no methods.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
// =============================================================
namespace TrlCore
{
    // =============================================================
    public enum TrlCore_Enum_DiscReportType
    {
        /// <summary>
        /// Members are listed alphabetically, not by value, and each state prefix covers its own
        /// run of numbers: FL spans 47680 to 47690 and NC spans 50368 to 50401. The compiler
        /// accepts a repeated value without complaint, so a new member's number has to be checked
        /// against the whole list by hand.
        /// </summary>
        CO_UploadTransactions = 47799,
        FL_FirstPrimaryF1 = 47684,
        FL_FirstPrimaryF2 = 47685,
        FL_FirstPrimaryF3 = 47686,
        FL_GeneralElectionG1 = 47687,
        FL_GeneralElectionG2 = 47688,
        FL_GeneralElectionG3 = 47689,
        FL_GeneralElectionG4 = 47690,
        /// <summary>
        /// The quarterly members hold the lowest FL values, 47680 to 47683, below the first-primary
        /// ones at 47684. Sorting by value therefore puts them first, although they are listed
        /// after the primary and general members.
        /// </summary>
        FL_QuarterlyQ1 = 47680,
        FL_QuarterlyQ2 = 47681,
        FL_QuarterlyQ3 = 47682,
        FL_QuarterlyQ4 = 47683,
        /// <summary>
        /// The IL members run from 47656 to 47662, with IL_Quarterly lowest at 47656. They sit just
        /// below the FL run, which starts at 47680.
        /// </summary>
        IL_A1 = 47657,
        IL_B1 = 47658,
        IL_Final = 47659,
        IL_NonParticipation = 47662,
        IL_PreElection = 47661,
        IL_Quarterly = 47656,
        IL_Semiannual = 47660,
        NC_24HourNoticeOfDisbursement = 50397,
        NC_48HourReport = 50393,
        NC_Annual = 50372,
        NC_FederalMidYear = 50375,
        NC_FederalYearEnd = 50392,
        NC_Final = 50373,
        NC_Initial = 50401,
        NC_Interim = 50374,
        NC_JudicialQualifyingContrib = 50396,
        NC_MidYearSemiAnnual = 50377,
        NC_Monthly = 50376,
        NC_MunicipalVoterOwnedElect = 50400,
        NC_NonCommitteeIndependentExp = 50394,
        NC_NonParicipatingCandidate = 50398,
        NC_Organizational = 50378,
        NC_PostGeneral = 50379,
        NC_PreElection = 50380,
        NC_PrePrimary = 50382,
        NC_PreReferendum = 50383,
        NC_PreRunoff = 50381,
        NC_QuarterlyQ1 = 50384,
        NC_QuarterlyQ2 = 50385,
        NC_QuarterlyQ3 = 50386,
        NC_QuarterlyQ4 = 50387,
        NC_RegCommitteeIndependentExp = 50395,
        NC_Special = 50389,
        NC_SupplementalFinal = 50388,
        NC_TenDay = 50368,
        NC_ThirtyDay = 50370,
        NC_ThirtyFiveDay = 50371,
        NC_TwelveDay = 50369,
        NC_VoterOwnedElectionQualCont = 50399,
        NC_Weekly = 50390,
        NC_YearEndSemiAnnual = 50391,
        /// <summary>
        /// The PA report types use 51256 to 51264. In value order the sixth-Tuesday pre-primary
        /// report at 51256 comes first, and the 30-day post-general report at 51264 comes last.
        /// </summary>
        PA_2ndFridayPreGeneralMunic = 51260,
        PA_2ndFridayPrePrimary = 51257,
        PA_2ndFridayPreSpecial = 51262,
        PA_30DayPostGeneralMunic = 51264,
        PA_30DayPostPrimaryElection = 51258,
        PA_30DayPostSpecial = 51263,
        PA_6thTuesdayPreGeneralMunic = 51259,
        PA_6thTuesdayPrePrimary = 51256,
        PA_Annual = 51261,
    }

    // =============================================================
    public enum TrlCore_Enum_DisclosureFormat
    {
        /// <summary>
        /// XML has the lowest value, 47355, so declared order and value order differ. For example,
        /// (TrlCore_Enum_DisclosureFormat)47356 yields CSV, and 47357 yields Fixed.
        /// </summary>
        CSV = 47356,
        Fixed = 47357,
        XML = 47355,
    }

    // =============================================================
    public enum TrlCore_Enum_DisclosurePhase
    {
        /// <summary>
        /// Unspecified is 47589, not zero. As a result, default(TrlCore_Enum_DisclosurePhase) is
        /// the unnamed value 0 rather than Unspecified, and a variable meant to hold the
        /// Unspecified phase must be assigned it explicitly.
        /// </summary>
        MonetaryContributions = 47587,
        NonMonetaryContributions = 47588,
        /// <summary>
        /// The six PA section phases take 51265 to 51270, continuing right after the last PA report
        /// type, 51264, in the report-type enum.
        /// </summary>
        PA_Ctr_SectionIA = 51265,
        PA_Ctr_SectionIB = 51266,
        PA_Ctr_SectionIC = 51267,
        PA_Ctr_SectionID = 51268,
        PA_Ctr_SectionIIF = 51269,
        PA_Ctr_SectionIIG = 51270,
        Unspecified = 47589,
    }

    // =============================================================
    public enum TrlCore_Enum_DocumentCategory
    {
        /// <summary>
        /// Values run from 1 to 5, and no member is 0. An uninitialized variable of this type
        /// therefore reads as 0, and Enum.IsDefined returns false for it.
        /// </summary>
        Audio = 3,
        Document = 1,
        Image = 2,
        Video = 4,
        Unsupported = 5,
    }

    // =============================================================
    public enum TrlCore_Enum_DocumentExtension
    {
        /// <summary>
        /// The extensions occupy 50174 to 50185, with Csv lowest at 50174. The two sub-category
        /// values, 50171 and 50172, fall just below this run.
        /// </summary>
        Bmp = 50180,
        Csv = 50174,
        Doc = 50175,
        Docx = 50176,
        Gif = 50181,
        Jpg = 50182,
        Pdf = 50177,
        Png = 50183,
        Wav = 50184,
        Wmv = 50185,
        Xls = 50178,
        Xlsx = 50179,
    }

    // =============================================================
    public enum TrlCore_Enum_DocumentFolder
    {
        /// <summary>
        /// Attachments and Images share 2, and Documents and DocumentsImages share 3. An equality
        /// test cannot tell either pair apart, and Enum.ToString on 2 or 3 may return either name,
        /// so code that turns these values back into names cannot rely on which name it gets.
        /// </summary>
        Attachments = 2,
        Audio = 4,
        Documents = 3,
        Documents_ScrapbookImport = 31,
        DocumentsImages = 3,		// do not delete this
        Gallery = 1,
        Images = 2,
        /// <summary>
        /// Images_ScrapbookImport (21) and Documents_ScrapbookImport (31) have values of their own.
        /// A test against Images (2) or Documents (3) is false for them.
        /// </summary>
        Images_ScrapbookImport = 21,
        Video = 5,
    }

    // =============================================================
    public enum TrlCore_Enum_DocumentSubCategory
    {
        Excel = 50171,
        WordValue = 50172,
    }

    // =============================================================
    public enum TrlCore_Enum_DonationFrequencyStyle
    {
        ClassicRadio = 49238,
        DropDown = 49239,
    }

    // =============================================================
    public enum TrlCore_Enum_DonationLocationStyle
    {
        Original = 49352,
        PageTop = 49351,
    }

    // =============================================================
    public enum TrlCore_Enum_DonationVersion
    {
        /// <summary>
        /// Each value equals its version number, so (int)Ver2 is 2 and Ver2 &gt; Ver1 holds in a
        /// comparison.
        /// </summary>
        Ver1 = 1,
        Ver2 = 2,
    }

    // =============================================================
    public enum TrlCore_Enum_DurationUnit
    {
        /// <summary>
        /// Day is 52520, Year 52519 and Month 52518, all below Week at 52521. A new unit numbered
        /// 52522 or higher would break the rule stated on Week.
        /// </summary>
        Day = 52520,
        Month = 52518,
        Week = 52521, // must be greater than all others
        Year = 52519,
    }

    // =============================================================
    public enum TrlCore_Enum_ElectionType
    {
        /// <summary>
        /// The values run from Primary at 1 to Other at 6, and no member is 0. A
        /// default-initialized election type is therefore not one of the named members.
        /// </summary>
        Convention = 5,
        General = 2,
        Other = 6,
        Primary = 1,
        Runoff = 4,
        Special = 3,
    }

    // =============================================================
    public enum TrlCore_Enum_EmailExcludeConfirmOption
    {
        Bypass = 51205,
        RequestConfirm = 51206,
    }

    // =============================================================
    public enum TrlCore_Enum_EmailOperation
    {
        /// <summary>
        /// Save has the lowest value, 51158, and Create the highest, 51191. The SavePriorTo members
        /// sit between them, so a range test on these numbers does not match the order in which
        /// they are listed.
        /// </summary>
        Create = 51191,
        Save = 51158,
        SaveAfterAdjustingSettings = 51164,
        SavePriorToFilterContent = 51178,
        SavePriorToInsertTemplate = 51160,
        SavePriorToRestore = 51159,
        SavePriorToSchedule = 51163,
        SavePriorToSend = 51162,
        SavePriorToTest = 51161,
    }

    // =============================================================
    public enum TrlCore_Enum_EmailRecipientType
    {
        /// <summary>
        /// To is 49853 and Cc is 49854, one apart. Listing puts Cc first, but in value order To
        /// comes first.
        /// </summary>
        Cc = 49854,
        To = 49853,
    }

    // =============================================================
    public enum TrlCore_Enum_EmailSendToOption
    {
        /// <summary>
        /// The four options take 51201 to 51204 in value order Primary, Alternate, FirstAvailable,
        /// Both, which differs from the alphabetical listing.
        /// </summary>
        Alternate = 51202,
        Both = 51204,
        FirstAvailable = 51203,
        Primary = 51201,
    }

    // =============================================================
    public enum TrlCore_Enum_EmailTemplAttr
    {
        /// <summary>
        /// RootValue is 1, and the other four members follow at 2 to 5. A cast from 0 or from 6 and
        /// above gives an unnamed value.
        /// </summary>
        ListContact = 3,
        ListContribution = 4,
        PhotoFollowup = 2,
        PledgeFollowup = 5,
        RootValue = 1,
    }

    // =============================================================
    public enum TrlCore_Enum_EmailTempl_MessageType
    {
        /// <summary>
        /// The values fall in two ranges, 1 to 3 for RTF, HtmlV1 and HtmlV2, and 53079 to 53080 for
        /// Campaign and Template. A check written against one range leaves out the members of the
        /// other.
        /// </summary>
        Campaign = 53079,
        HtmlV1 = 2,
        HtmlV2 = 3,
        RTF = 1,
        Template = 53080,
    }

    // =============================================================
    public enum TrlCore_Enum_EntityType
    {
        /// <summary>
        /// Candidate is 1 and BallotInitiative, listed first, is the highest at 8. Zero is not a
        /// member.
        /// </summary>
        BallotInitiative = 8,
        Candidate = 1,
        CandidateCommittee = 2,
        Committee = 3,
        Individual = 4,
        Organization = 5,
        PAC = 6,
        Party = 7,
    }

    // =============================================================
    public enum TrlCore_Enum_EventCalendarCategory
    {
        /// <summary>
        /// The seven categories use 1 to 7 with no zero member. StaffMeeting, at 1, is the lowest.
        /// </summary>
        Fair_Parade = 6,
        FieldActivities = 4,
        Forum_Debate = 2,
        Fundraiser = 5,
        OfficeActivites = 3,
        StaffMeeting = 1,
        Training = 7,
    }

    // =============================================================
    public enum TrlCore_Enum_EventDescriptionLocationStyle
    {
        Original = 53076,
        PageTop = 53077,
    }

    // =============================================================
    public enum TrlCore_Enum_EventFilter
    {
        /// <summary>
        /// The Ended members use 49810 to 49822, and the remaining filters use 49824 to 49841.
        /// EndedInLast10Days is 49822 although it is listed second, and 49823 belongs to no member.
        /// </summary>
        ActiveCurrently = 49810,
        EndedInLast10Days = 49822,
        EndedInLast30Days = 49812,
        EndedInLast60Days = 49813,
        EndedInLast90Days = 49814,
        EndedInPast = 49811,
        EndedLastMonth = 49816,
        EndedLastWeek = 49815,
        EndedLastYear = 49817,
        EndedThisMonth = 49819,
        EndedThisWeek = 49820,
        EndedThisYear = 49821,
        EndedToday = 49818,
        Last10Days = 49831,
        Last30Days = 49832,
        Last60Days = 49833,
        Last90Days = 49834,
        LastMonth = 49828,
        LastWeek = 49829,
        LastYear = 49830,
        Next10Days = 49838,
        Next30Days = 49839,
        Next60Days = 49840,
        Next90Days = 49841,
        NextMonth = 49835,
        NextWeek = 49836,
        NextYear = 49837,
        ThisMonth = 49825,
        ThisWeek = 49826,
        ThisYear = 49827,
        Today = 49824,
    }

    // =============================================================
    public enum TrlCore_Enum_EventParticipantType
    {
        /// <summary>
        /// Other, at 5, is the only member. A cast from 1 to 4 still compiles and gives an unnamed
        /// value, for which Enum.IsDefined returns false.
        /// </summary>
        Other = 5,
    }

    // =============================================================
    public enum TrlCore_Enum_ExpType
    {
        /// <summary>
        /// The expense types cover 1 to 15 with no gaps. RegularCommitteeOperatingExpense is 1, and
        /// FederalElectionActivity is 15.
        /// </summary>
        CommCostByCorpOpposingCandidate = 11,
        CommCostByCorpSupportingCandidate = 10,
        ContrToFederalCandidate_Committee = 2,
        ContrToNonFedCandidate_Committee = 4,
        ConventionExp = 12,
        CoordinatedExpForFederalCandidate = 8,
        EarmarkedIntermediaryOut = 13,
        EarmarkedIntermediaryTreasuryOut = 14,
        FederalElectionActivity = 15,
        IndependentExpOpposingCandidate = 7,
        IndependentExpSupportingCandidate = 6,
        InKindContrToFederalCandidate_Com = 3,
        InKindContrToNonFedCandidate_Comm = 5,
        RegularCommitteeOperatingExpense = 1,
        SharedFederal_NonFedActivity = 9,
    }

    // =============================================================
    public enum TrlCore_Enum_ExpenditureType
    {
        /// <summary>
        /// Both values equal members of TrlCore_Enum_ExpType: 15 is FederalElectionActivity and 9
        /// is SharedFederal_NonFedActivity. Casting through int therefore moves a value between the
        /// two enums onto the same number.
        /// </summary>
        FederalElectionActivity = 15,
        SharedFederalNonFederal = 9,
    }

    // =============================================================
    public enum TrlCore_Enum_FieldSet
    {
        Attributes = 49128,
        LawnSign = 49127,
    }

    // =============================================================
    public enum TrlCore_Enum_FilingStatus
    {
        Inactive = 47213,
        Open = 47208,
        Terminated = 47209,
    }

    // =============================================================
    public enum TrlCore_Enum_Font
    {
        DefaultValue = 52475,
        SegoeUI8 = 52474,
    }

    // =============================================================
    public enum TrlCore_Enum_FontSize
    {
        /// <summary>
        /// The values rise with the font size, from 46364 for size 8 to 46366 for size 12, so
        /// ordering by value matches ordering by size.
        /// </summary>
        Size_08 = 46364,
        Size_10 = 46365,
        Size_12 = 46366,
    }

    // =============================================================
    public enum TrlCore_Enum_FormatHeader
    {
        /// <summary>
        /// The values are neither contiguous nor sorted. ActiveLeads is 41 and is the lowest, while
        /// ActiveClients_JAK is the highest at 215.
        /// </summary>
        ActiveClients = 50,
        ActiveClients_JAK = 215,
        ActiveClients_MEP = 150,
        ActiveLeads_JAK = 214,
        CustomerRetention = 104,
        ActiveLeads = 41,
        DataTeam = 60,
        MPTimeLog = 59,
    }

    // =============================================================
    public enum TrlCore_Enum_GoalType
    {
        /// <summary>
        /// Contributions is 1, and the three count goals follow at 2 to 4. Zero is not a member.
        /// </summary>
        ContributionCount = 2,
        Contributions = 1,
        ContributorCount = 3,
        NewContributorCount = 4,
    }

    // =============================================================
    public enum TrlCore_Enum_GrantStatus
    {
        Applied = 52904,
        Approved = 52905,
    }

    // =============================================================
    public enum TrlCore_Enum_ImageAlign
    {
        Left = 51254,
        NotSet = 51253,
        Right = 51255,
    }

    // =============================================================
    public enum TrlCore_Enum_ImportDateFormat
    {
        /// <summary>
        /// The six formats use 54215 to 54220. dd_mm_yyyy is the lowest at 54215, and yyyy is the
        /// highest at 54220.
        /// </summary>
        ddmmyyyy = 54217,
        dd_mm_yyyy = 54215,
        mmddyyyy = 54216,
        mm_dd_yyyy = 54218,
        yyyymmdd = 54219,
        yyyy = 54220,
    }

    // =============================================================
    public enum TrlCore_Enum_ImportFileType
    {
        /// <summary>
        /// The file types use 1 to 4 and 10 to 13, plus Xml at 83500. Values 5 to 9 are not
        /// members.
        /// </summary>
        MSAccess = 1,
        CSV = 2,
        Excel = 3,
        DBF = 4,
        MNSOS = 10,
        SQL = 11,
        MSAccess2007 = 12,
        TBImportFile = 13,
        Xml = 83500,
    }

    // =============================================================
    public enum TrlCore_Enum_ImportLineStatus
    {
        Header = 54166,
        Rejected = 51319,
        Imported = 51318,
        Uploaded = 51317,
        Corrected = 56426,
        Deleted = 57466,
    }

    // =============================================================
    public enum TrlCore_Enum_ImportType
    {
        /// <summary>
        /// None is 0, so a newly created variable or field of this type reads as None until it is
        /// set.
        /// </summary>
        None = 0,
        Address = 1,
        /// <summary>
        /// Contribution and Voter sit at 48692 and 48691, far from the small values 0 to 4 used by
        /// the other early members.
        /// </summary>
        Contribution = 48692,
        Voter = 48691,
        // Preset kinds of the upload dialog and the import job list; 2 to 4 are no row of TB048688.
        BallotData = 2,
        VoterRecord = 3,
        VirtualElection = 4,
        // Kinds no row of TB048688 holds: the upload dialog's open choice and the two outside-vendor imports.
        Generic = 83512,
        CivicHQ = 83510,
        CHQSupporter = 83511,
    }

    // =============================================================
    // Main purpose here is to make the scripts easier to read.  Here the descriptions are the same as the
    // text of the corresponding  Int table entries, making the scripts easier to understand.  Also, for these
    // attributes (i.e. those with a Basic Type of "Int"), most of the values reside in the Int pseudo-table, and these
    // values are hard-coded in many scripts, whereas for other similar pseudo-table enums the values are not 
    // generally hard-coded (because it is assumed that when such a list is changed significantly, higher enum values
    // are used instead of re-using intermediate levels). 
    public enum TrlCore_Enum_Int_Attr
    {
        /// <summary>
        /// Two pairs of members share the values 10199 and 10209. A name lookup on a shared value
        /// may return either member, so comparisons should use the value rather than the name.
        /// </summary>
        Consultant = 10353,
        CurrentAccount_Chads = 10557,
        CustomerTypeForNewsletter_NP = 11264,
        CustomerTypeForNewsletter_Poli = 11263,
        CustomerTypeForNewsletter_Unknown = 11267,
        Digital_LogonUser_NonProfit = 11284,
        Digital_LogonUser_Political = 11285,
        Inactive = 10214,
        IWantTrailBlazerToCallMe = 10109,
        IWantTrailBlazerToEmailMe = 10110,
        IWouldLikeADemo = 10108,
        LandingPage_NonProfit_Capterra = 10968,
        LandingPage_Political_Capterra = 10967,
        LeadStatus_ChadsQueue = 10503,
        LeadStatus_DansQueue = 10199,
        LeadStatus_DansQueue_Defer = 10417,
        LeadStatus_JanesQueue = 10461,
        LeadStatus_JimsQueue = 10209,
        LeadStatus_JimsQueue_Defer = 10305,
        LeadStatus_JoelsQueue = 11124,
        LeadStatusActiveInDansQueue = 10199,        // use this name rather than the equivalent values stared with "LeadStatus_DansQueue" above
        LeadStatusActiveInJimsQueue = 10209,        // use this name rather than the equivalent values stared with "LeadStatus_JimsQueue" above
        MCNConference20080327 = 10236,
        MCNConference20110223=10283,            // MCN (Mission Capital Network), Minneapolis, Minnesota, One Voice conference
        MCNDuluthFall2010=10276,
        MCNWordOfMouth=10273,
        MyOrganizationIsANonProfit = 10107,
        /// <summary>
        /// 10106 and 10107 are also the values of Political and NonProfitManager in
        /// TrlCore_Enum_Int_ProductInterest. An int cast therefore carries either value from one
        /// enum onto the same number in the other.
        /// </summary>
        MyOrganizationIsPolitical = 10106,
        NonProfitUserEmailAddresses = 11141,
        NPUsers20101118 = 10281,
        NtenNtcApril2012ConferenceLeads = 10430,
        PhoneCall=10349,
        PurchasedLeads_Capterra = 10421,         
        PurchasedLeads_SoftwareAdvice = 10422,         
        Source_AAPC2011Attendees = 10285,
        Source_MinnDFL2006Convention = 10226,
        Source_MinnGOP2006Convention = 10225,
        Source_PoliticalDirectory20131220 = 10573,
        Source_TBZUsers20100118 = 10255,
        Source_TBZUsers20100501 = 10270,
        Source_TBZUsers20100525 = 10271,
        Source_TBZUsers20101214 = 10282,
        Source_TBZUsers20110308 = 10284,
        Source_TBZUsers20130116 = 10445,
        Source_TBZUsers20131122 = 10566,
        Source_TBZUsers20140214 = 10918,
        Terminated = 10213,
        WebReqDemo_Campaign = 10341,
        WebReqDemo_ContactUs = 10364,
        WebReqDemo_Legacy = 10352,
        WebReqDemo_Lori = 10393,
        WebReqDemo_NonProfit = 10343,
        WebReqDemo_PAC = 10342,
        WebSiteSignup = 10221,
        WebSiteSignupNew = 10222
    }

    // =============================================================
    public enum TrlCore_Enum_Int_CardWin
        {
            /// <summary>
            /// The card windows run from 52131 to 52146 in the same alphabetical order as they are
            /// listed. The exception is JobQueue, whose value is 54263.
            /// </summary>
            Class = 52131,
            Demo = 52132,
            EmailBounce = 52133,
            EmailCampaignQueue = 52134,
            EmailDaemonCode = 52135,
            EmailDomain = 52136,
            Employee = 52137,
            FEC_OrgImport = 52138,
            JobQueue = 54263,
            Organization=52139,
            Organization_Group=52140,
            Product=52141,
            Quotation=52142,
            Release=52143,
            SearchPhrase = 52144,
            SmsCampaignQueue = 52145,
            SoftwareErrors = 52146
        }

    // =============================================================
    public enum TrlCore_Enum_Int_DaemonAction
    {
        /// <summary>
        /// NoAction is 0, so a default-initialized action reads as NoAction. The three other
        /// outcomes follow at 1 to 3.
        /// </summary>
        NoAction = 0,
        Bounced = 1,
        RejectedSpam = 2,
        RejectedRelayDenied = 3
    }

    // =============================================================
    // For now we are putting all our products here, even though some have not changed.
    // No use in doing a lot of work that may or may not be used at this point.
    public enum TrlCore_Enum_Int_Product
        {
            /// <summary>
            /// The seven products take 1 to 7, but the list is in alphabetical order, not value
            /// order. The member listed last has value 6, and the one before it has value 1.
            /// </summary>
            CommonInfrastructure = 2,
            EDIT_XP = 5,
            Internal = 3,
            MAS500_Extensions=4,
            Midwest=7,
            TrailBlazer=1,
            TrailBlazerMarketing=6
        }

    // =============================================================
    // values come from Int pseudo-table, but are fixed hard code elsewhere (so don't change)
    public enum TrlCore_Enum_Int_ProductInterest
        {
            NonProfitManager = 10107,
            PACManager = 10335,
            Political = 10106,
            PoliticalCampaignManager = 10334,
        }

    // =============================================================
    // same values are in TrlCore i_Int table
    public enum TrlCore_Enum_Int_ProductVersion
    {
        /// <summary>
        /// The five versions take 48275 to 48279, and the listing is not in value order:
        /// PACManager, at 48276, is listed after NonProfitManager at 48277.
        /// </summary>
        CampaignManager = 48275,
        NonProfitManager = 48277,
        PACManager = 48276,
        PartyPlus = 48278,
        Professional = 48279,            
    }


        // =============================================================
        public enum TrlCore_Enum_Int_Report
            {
                /// <summary>
                /// The five reports use 53318 to 53322, in the same order as they are listed.
                /// </summary>
                OrgList=53318,
                Product_Simple_Task_Assigned = 53319,
                Product_Simple_Task_Status = 53320,
                Release_Simple_Assigned=53321,
                Release_Simple_Status=53322
            }

    // =============================================================
    public enum TrlCore_Enum_Int_SearchRankFormat
                {
                    /// <summary>
                    /// The Political formats hold the lower values, 48599 and 48600, although they
                    /// are listed after the NonProfit ones at 48601 and 48602.
                    /// </summary>
                    NonProfit_Bing=48601,
                    NonProfit_Google=48602,
                    Political_Bing=48599,
                    Political_Google=48600
                }

    /// <summary>
    ///         Used to make the code easier to read when we need a list of folks in UI or internally
    ///         We could make this dynamic and have it pull the appropriate users based on the role
    ///         or something like that. Right now we use it for the <i>Custom Status Name</i> setting.
    /// </summary>
    public enum TrlCore_Enum_Int_VoterId
    {
        /// <summary>
        /// The eight values are scattered between 37 and 86249 with no order among them. A new
        /// member needs its number written explicitly, and a cast from any other int gives an
        /// unnamed value.
        /// </summary>
        Dan = 4011,
        Jane = 86249,
        Jim = 37,
        Joel = 40841,
        Kevin = 53161,
        Mark = 461,
        Pat = 38,
        Tom = 2562
    }

    // =============================================================
    public enum TrlCore_Enum_Int_Window
    {
        /// <summary>
        /// Voter, at 51969, is the only member. default(TrlCore_Enum_Int_Window) is the unnamed
        /// value 0 rather than Voter.
        /// </summary>
        Voter = 51969
    }
}
