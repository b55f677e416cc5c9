/*
 * Maps one voter-per-event row (table code "TB011278") to column descriptors, lets queries join
 * its related tables, and builds the row's computed totals as SQL subqueries. Each descriptor
 * property builds its object on first read from a numeric id and a "CL" column code, then caches
 * it. Virtual columns carry a derivation string that references this row's VoterId and EventId
 * columns, so each total is worked out per row when the SQL runs. The Join methods fill the public
 * table fields, and each one can be called only once per instance. The remaining methods describe
 * the table's schema and give load, read, select and delete helpers that filter by voter or event.
 */
using System.Reflection;
using ExtCore;
namespace TrlCore
{
    [AutoUpdate]
    [SqlTable] 
    public class TrlCore_SqlTable_EventVoter : TrlCore_SqlTable
    {
        /// <summary>
        /// Backing fields for the descriptor properties below. Each stays null until its property
        /// is first read, and from then on holds the one cached descriptor for this instance.
        /// </summary>
        protected ExtCore_DescBool _Attending_NotUsedPRH;
        protected ExtCore_DescDateTime _DateCreated;
        protected ExtCore_DescDateTime _DateResponded;
        protected ExtCore_DescDateTime _DateStart;
        protected ExtCore_DescDateTime _DateStop;
        protected ExtCore_DescDecimal _ContributionTotal;
        protected ExtCore_DescDecimal _OpenPledgePLUSContribution;
        protected ExtCore_DescDecimal _OpenPledgeTotal;
        protected ExtCore_DescDecimal _PledgeTotal;
        protected ExtCore_DescDecimal _PurchasesAwaitingPaymentTotal;
        protected ExtCore_DescDecimal _PurchasesPaidTotal;
        protected ExtCore_DescDecimal _PurchasesTotal;
        protected ExtCore_DescDecimal _TimeTotal;
        protected ExtCore_DescInteger _DidTheyActuallyAttendId;
        protected ExtCore_DescInteger _EventId;
        protected ExtCore_DescInteger _GuestCount;
        protected ExtCore_DescInteger _GuestOfVoterId;
        protected ExtCore_DescInteger _ManagerId;
        protected ExtCore_DescInteger _ParticipantRoleType;
        protected ExtCore_DescInteger _ResponseTypeId;
        protected ExtCore_DescInteger _TableSection;
        protected ExtCore_DescInteger _TicketsAssigned;
        protected ExtCore_DescInteger _TicketsPurchased;
        protected ExtCore_DescInteger _VoterEventId;
        protected ExtCore_DescInteger _VoterEventTicketId_ProbToBeDel;
        protected ExtCore_DescInteger _VoterId;
        protected ExtCore_DescString _Comment;
        protected ExtCore_DescString _User001;
        protected ExtCore_DescString _User002;
        protected ExtCore_DescString _User003;
        protected ExtCore_DescString _User004;
        /// <summary>
        /// Numeric column ids. Each pairs with a "_CL_" constant below, whose code is "CL" followed
        /// by the id padded to six digits, so 11282 gives "CL011282".
        /// </summary>
        public const int _ID_Attending_NotUsedPRH = 45255;
        public const int _ID_Comment = 42504;
        public const int _ID_ContributionTotal = 45256;
        public const int _ID_DateCreated = 42501;
        public const int _ID_DateResponded = 45319;
        public const int _ID_DateStart = 42502;
        public const int _ID_DateStop = 42503;
        public const int _ID_DidTheyActuallyAttendId = 47188;
        public const int _ID_EventId = 11282;
        public const int _ID_GuestCount = 49088;
        public const int _ID_GuestOfVoterId = 49085;
        public const int _ID_ManagerId = 42505;
        public const int _ID_OpenPledgePLUSContribution = 48682;
        public const int _ID_OpenPledgeTotal = 46409;
        public const int _ID_ParticipantRoleType = 42506;
        public const int _ID_PledgeTotal = 45257;
        public const int _ID_PurchasesAwaitingPaymentTotal = 49234;
        public const int _ID_PurchasesPaidTotal = 49235;
        public const int _ID_PurchasesTotal = 49236;
        public const int _ID_ResponseTypeId = 45311;
        public const int _ID_TableSection = 11283;
        public const int _ID_TicketsAssigned = 49671;
        public const int _ID_TicketsPurchased = 49672;
        public const int _ID_TimeTotal = 53756;
        public const int _ID_User001 = 45320;
        public const int _ID_User002 = 45321;
        public const int _ID_User003 = 52825;
        public const int _ID_User004 = 52826;
        public const int _ID_VoterEventId = 11285;
        public const int _ID_VoterEventTicketId_ProbToBeDel = 49112;
        public const int _ID_VoterId = 11284;
        /// <summary>
        /// Column codes that raw SQL fragments in this class use as column names. For example,
        /// DefineConstraints and DeleteRowsForVoter write "CL011284" where they mean VoterId.
        /// </summary>
        public const string _CL_Attending_NotUsedPRH = "CL045255";
        public const string _CL_Comment = "CL042504";
        public const string _CL_ContributionTotal = "CL045256";
        public const string _CL_DateCreated = "CL042501";
        public const string _CL_DateResponded = "CL045319";
        public const string _CL_DateStart = "CL042502";
        public const string _CL_DateStop = "CL042503";
        public const string _CL_DidTheyActuallyAttendId = "CL047188";
        public const string _CL_EventId = "CL011282";
        public const string _CL_GuestCount = "CL049088";
        public const string _CL_GuestOfVoterId = "CL049085";
        public const string _CL_ManagerId = "CL042505";
        public const string _CL_OpenPledgePLUSContribution = "CL048682";
        public const string _CL_OpenPledgeTotal = "CL046409";
        public const string _CL_ParticipantRoleType = "CL042506";
        public const string _CL_PledgeTotal = "CL045257";
        public const string _CL_PurchasesAwaitingPaymentTotal = "CL049234";
        public const string _CL_PurchasesPaidTotal = "CL049235";
        public const string _CL_PurchasesTotal = "CL049236";
        public const string _CL_ResponseTypeId = "CL045311";
        public const string _CL_TableSection = "CL011283";
        public const string _CL_TicketsAssigned = "CL049671";
        public const string _CL_TicketsPurchased = "CL049672";
        public const string _CL_TimeTotal = "CL053756";
        public const string _CL_User001 = "CL045320";
        public const string _CL_User002 = "CL045321";
        public const string _CL_User003 = "CL052825";
        public const string _CL_User004 = "CL052826";
        public const string _CL_VoterEventId = "CL011285";
        public const string _CL_VoterEventTicketId_ProbToBeDel = "CL049112";
        public const string _CL_VoterId = "CL011284";

        /// <summary>
        /// Each retired descriptor's attribute pairs a numeric id with its "CL" code, and these
        /// match the _ID_DoNotUse_ and _CL_DoNotUse_ constants declared further down.
        /// </summary>
        [RetiredColumnDescriptor(49794, "CL049794")]
        protected ExtCore_DescInteger DoNotUse_SponsorPageImageId;

        [RetiredColumnDescriptor(49795, "CL049795")]
        protected ExtCore_DescString DoNotUse_SponsorPageImageCapt;

        [RetiredColumnDescriptor(49796, "CL049796")]
        protected ExtCore_DescString DoNotUse_SponsorPageText;

        [RetiredColumnDescriptor(49797, "CL049797")]
        protected ExtCore_DescString DoNotUse_SponsorPageEventName;

        [RetiredColumnDescriptor(49798, "CL049798")]
        protected ExtCore_DescDecimal DoNotUse_SponsorPageGoal;

        /// <summary>
        /// Joined table objects. Each stays null until its Join method runs, and the Join methods
        /// treat a non-null value as "already joined" and refuse to join again.
        /// </summary>
        public TrlCore_SqlTable_AttendType sqlattendtype;
        public TrlCore_SqlTable_Event sqlevent;
        public TrlCore_SqlTable_EventParticipantType sqleventparticipanttype;
        public TrlCore_SqlTable_ResponseType sqlresponsetype;
        public TrlCore_SqlTable_Voter sqlvoter;
        public TrlCore_SqlTable_Voter sqlvoterGuestOf;
        public TrlCore_SqlTable_EventTicket sqleventticket;
        public const string _CL_DoNotUse_SponsorPageEventName = "CL049797";
        public const string _CL_DoNotUse_SponsorPageGoal = "CL049798";
        public const string _CL_DoNotUse_SponsorPageImageCapt = "CL049795";
        public const string _CL_DoNotUse_SponsorPageImageId = "CL049794";
        public const string _CL_DoNotUse_SponsorPageText = "CL049796";
        public const int _ID_DoNotUse_SponsorPageEventName = 49797;
        public const int _ID_DoNotUse_SponsorPageGoal = 49798;
        public const int _ID_DoNotUse_SponsorPageImageCapt = 49795;
        public const int _ID_DoNotUse_SponsorPageImageId = 49794;
        public const int _ID_DoNotUse_SponsorPageText = 49796;
        /// <summary>
        /// Hides the base context with a typed view, so members such as global and globalLabel can
        /// be reached without casting. This relies on the base context being a TrlCore_Context,
        /// which every constructor here supplies.
        /// </summary>
        public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
        /// <summary>
        /// Static, so a single StaticData object is shared by every instance of this class rather
        /// than built per instance.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        /// <summary>
        /// Every descriptor property follows the same lazy pattern: on first read it creates the
        /// descriptor from its _ID_ and _CL_ constants plus a name, applies any extra settings, and
        /// stores it, so later reads return that same object. EntityName here gives an outward name
        /// that differs from the column name.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool Attending_NotUsedPRH { get { if (_Attending_NotUsedPRH == null) { _Attending_NotUsedPRH = CreateDescBool(_ID_Attending_NotUsedPRH, _CL_Attending_NotUsedPRH, "Attending_NotUsedPRH", true); _Attending_NotUsedPRH.EntityName = "Attending"; } return _Attending_NotUsedPRH; } }
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateCreated { get { if (_DateCreated == null) { _DateCreated = CreateDescDateTime(_ID_DateCreated, _CL_DateCreated, "DateCreated"); _DateCreated.EntityName = "DateSignedUp"; } return _DateCreated; } }
        /// <summary>
        /// DateResponded is marked nullable, unlike DateCreated, DateStart and DateStop, which get
        /// no NullAllowed setting here.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateResponded { get { if (_DateResponded == null) { _DateResponded = CreateDescDateTime(_ID_DateResponded, _CL_DateResponded, "DateResponded"); _DateResponded.NullAllowed = true; } return _DateResponded; } }
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateStart { get { if (_DateStart == null) { _DateStart = CreateDescDateTime(_ID_DateStart, _CL_DateStart, "DateStart"); _DateStart.LargeDateTime = true; } return _DateStart; } }
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateStop { get { if (_DateStop == null) { _DateStop = CreateDescDateTime(_ID_DateStop, _CL_DateStop, "DateStop"); _DateStop.LargeDateTime = true; } return _DateStop; } }
        /// <summary>
        /// Virtual columns have no stored value. The Derivation string built by the GetDerivation_
        /// method runs as a correlated subquery per row. Here that string is built once, at first
        /// access, and kept on the descriptor. The trailing 2 passed to CreateDescDecimal is the
        /// same for every money or time total in this class.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal ContributionTotal { get { if (_ContributionTotal == null) { _ContributionTotal = CreateDescDecimal(_ID_ContributionTotal, _CL_ContributionTotal, "ContributionTotal", 2); _ContributionTotal.Derivation = GetDerivation_ContributionTotal(); } return _ContributionTotal; } }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal OpenPledgePLUSContribution { get { if (_OpenPledgePLUSContribution == null) { _OpenPledgePLUSContribution = CreateDescDecimal(_ID_OpenPledgePLUSContribution, _CL_OpenPledgePLUSContribution, "OpenPledgePLUSContribution", 2); _OpenPledgePLUSContribution.Derivation = GetDerivation_OpenPledgePLUSContribution(); } return _OpenPledgePLUSContribution; } }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal OpenPledgeTotal { get { if (_OpenPledgeTotal == null) { _OpenPledgeTotal = CreateDescDecimal(_ID_OpenPledgeTotal, _CL_OpenPledgeTotal, "OpenPledgeTotal", 2); _OpenPledgeTotal.Derivation = GetDerivation_OpenPledgeTotal(); } return _OpenPledgeTotal; } }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal PledgeTotal { get { if (_PledgeTotal == null) { _PledgeTotal = CreateDescDecimal(_ID_PledgeTotal, _CL_PledgeTotal, "PledgeTotal", 2); _PledgeTotal.Derivation = GetDerivation_PledgeTotal(); } return _PledgeTotal; } }
        /// <summary>
        /// Unlike the totals above, these four pass the derivation method itself to
        /// CreateDescDecimal instead of assigning the string it returns to Derivation.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal PurchasesAwaitingPaymentTotal { get { if (_PurchasesAwaitingPaymentTotal == null) { _PurchasesAwaitingPaymentTotal = CreateDescDecimal(_ID_PurchasesAwaitingPaymentTotal, _CL_PurchasesAwaitingPaymentTotal, "PurchasesAwaitingPaymentTotal", 2, GetDerivation_PurchasesAwaitingPaymentTotal); } return _PurchasesAwaitingPaymentTotal; } }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal PurchasesPaidTotal { get { if (_PurchasesPaidTotal == null) { _PurchasesPaidTotal = CreateDescDecimal(_ID_PurchasesPaidTotal, _CL_PurchasesPaidTotal, "PurchasesPaidTotal", 2, GetDerivation_PurchasesPaidTotal); } return _PurchasesPaidTotal; } }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal PurchasesTotal { get { if (_PurchasesTotal == null) { _PurchasesTotal = CreateDescDecimal(_ID_PurchasesTotal, _CL_PurchasesTotal, "PurchasesTotal", 2, GetDerivation_PurchasesTotal); } return _PurchasesTotal; } }
        [VirtualColumnDescriptor]
        public ExtCore_DescDecimal TimeTotal { get { if (_TimeTotal == null) { _TimeTotal = CreateDescDecimal(_ID_TimeTotal, _CL_TimeTotal, "TimeTotal", 2, GetDerivation_TimeTotal); } return _TimeTotal; } }
        [ColumnDescriptor]
        public ExtCore_DescInteger DidTheyActuallyAttendId { get { if (_DidTheyActuallyAttendId == null) { _DidTheyActuallyAttendId = CreateDescInteger(_ID_DidTheyActuallyAttendId, _CL_DidTheyActuallyAttendId, "DidTheyActuallyAttendId"); _DidTheyActuallyAttendId.NullAllowed = true; } return _DidTheyActuallyAttendId; } }
        [ColumnDescriptor]
        public ExtCore_DescInteger EventId { get { if (_EventId == null) { _EventId = CreateDescInteger(_ID_EventId, _CL_EventId, "EventId"); } return _EventId; } }
        /// <summary>
        /// GuestCount is derived by GetDerivation_GuestCount and flagged IsSummable, as are
        /// TicketsAssigned and TicketsPurchased.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger GuestCount { get { if (_GuestCount == null) { _GuestCount = CreateDescInteger(_ID_GuestCount, _CL_GuestCount, "GuestCount", GetDerivation_GuestCount); _GuestCount.IsSummable = true; } return _GuestCount; } }
        /// <summary>
        /// Nullable. A value links this row to the voter whose guest it is, and the check
        /// constraint in DefineConstraints forbids it from equalling this row's own VoterId.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger GuestOfVoterId { get { if (_GuestOfVoterId == null) { _GuestOfVoterId = CreateDescInteger(_ID_GuestOfVoterId, _CL_GuestOfVoterId, "GuestOfVoterId"); _GuestOfVoterId.NullAllowed = true; } return _GuestOfVoterId; } }
        [ColumnDescriptor]
        public ExtCore_DescInteger ManagerId { get { if (_ManagerId == null) { _ManagerId = CreateDescInteger(_ID_ManagerId, _CL_ManagerId, "ManagerId"); } return _ManagerId; } }
        [ColumnDescriptor]
        public ExtCore_DescInteger ParticipantRoleType { get { if (_ParticipantRoleType == null) { _ParticipantRoleType = CreateDescInteger(_ID_ParticipantRoleType, _CL_ParticipantRoleType, "ParticipantRoleType"); _ParticipantRoleType.EntityName = "ParticipantType"; } return _ParticipantRoleType; } }
        [ColumnDescriptor]
        public ExtCore_DescInteger ResponseTypeId { get { if (_ResponseTypeId == null) { _ResponseTypeId = CreateDescInteger(_ID_ResponseTypeId, _CL_ResponseTypeId, "ResponseTypeId"); } return _ResponseTypeId; } }
        [ColumnDescriptor]
        public ExtCore_DescInteger TableSection { get { if (_TableSection == null) { _TableSection = CreateDescInteger(_ID_TableSection, _CL_TableSection, "TableSection"); _TableSection.Size = 2; } return _TableSection; } }
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger TicketsAssigned { get { if (_TicketsAssigned == null) { _TicketsAssigned = CreateDescInteger(_ID_TicketsAssigned, _CL_TicketsAssigned, "TicketsAssigned", GetDerivation_TicketsAssigned); _TicketsAssigned.IsSummable = true; } return _TicketsAssigned; } }
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger TicketsPurchased { get { if (_TicketsPurchased == null) { _TicketsPurchased = CreateDescInteger(_ID_TicketsPurchased, _CL_TicketsPurchased, "TicketsPurchased", GetDerivation_TicketsPurchased); _TicketsPurchased.IsSummable = true; } return _TicketsPurchased; } }
        /// <summary>
        /// Identity key of the table, created through CreateDescInteger_Identity rather than
        /// CreateDescInteger. SetDefaultOrder and SetDefaultListOrder both sort on it.
        /// </summary>
        [IdentityKey, ColumnDescriptor]
        public ExtCore_DescInteger VoterEventId {
            get { if (_VoterEventId == null) { _VoterEventId = CreateDescInteger_Identity(_ID_VoterEventId, _CL_VoterEventId, "VoterEventId"); _VoterEventId.EntityName = "ContactEventId"; } return _VoterEventId; } }
        [ColumnDescriptor]
        public ExtCore_DescInteger VoterEventTicketId_ProbToBeDel { get { if (_VoterEventTicketId_ProbToBeDel == null) { _VoterEventTicketId_ProbToBeDel = CreateDescInteger(_ID_VoterEventTicketId_ProbToBeDel, _CL_VoterEventTicketId_ProbToBeDel, "VoterEventTicketId_ProbToBeDel"); _VoterEventTicketId_ProbToBeDel.NullAllowed = true; _VoterEventTicketId_ProbToBeDel.EntityName = "ContactEventTicketId"; } return _VoterEventTicketId_ProbToBeDel; } }
        /// <summary>
        /// Both labels are built from context.global.VoterTitle at first read. For example, a title
        /// of "Member" gives "MemberId" and "Member Id". Because the descriptor is cached, a later
        /// change to VoterTitle is not reflected in this instance.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger VoterId { get { if (_VoterId == null) { _VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId"); _VoterId.DisplayLabel = context.global.VoterTitle + "Id"; _VoterId.LabelLong = context.global.VoterTitle + " Id"; } return _VoterId; } }
        /// <summary>
        /// Free-text column with a length argument of 64000, the same value the four User columns
        /// use.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString Comment { get { if (_Comment == null) { _Comment = CreateDescString(_ID_Comment, _CL_Comment, "Comment", 64000); } return _Comment; } }
        /// <summary>
        /// Labels for the four User columns come from context.globalLabel. If globalLabel is null,
        /// the null-conditional chain passes null as the label.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString User001 { get { if (_User001 == null) { _User001 = CreateDescString(_ID_User001, _CL_User001, "User001", context.globalLabel?.VoterEvent_User001.Label, 64000, true); } return _User001; } }
        [ColumnDescriptor]
        public ExtCore_DescString User002 { get { if (_User002 == null) { _User002 = CreateDescString(_ID_User002, _CL_User002, "User002", context.globalLabel?.VoterEvent_User002.Label, 64000, true); } return _User002; } }
        [ColumnDescriptor]
        public ExtCore_DescString User003 { get { if (_User003 == null) { _User003 = CreateDescString(_ID_User003, _CL_User003, "User003", context.globalLabel?.VoterEvent_User003.Label, 64000, true); } return _User003; } }
        [ColumnDescriptor]
        public ExtCore_DescString User004 { get { if (_User004 == null) { _User004 = CreateDescString(_ID_User004, _CL_User004, "User004", context.globalLabel?.VoterEvent_User004.Label, 64000, true); } return _User004; } }
        /// <summary>
        /// The four constructors only forward to the base class. The flgSelect and sqldatabase
        /// variants hand those values to the base unchanged.
        /// </summary>
        public TrlCore_SqlTable_EventVoter(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_EventVoter(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_EventVoter(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_EventVoter(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }
        /// <summary>
        /// Both overrides are empty. Descriptors here come into being when their properties are
        /// first read, not through CreateDescriptors.
        /// </summary>
        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }
        public override void CreateDescriptors()
        {
        }
        /// <summary>
        /// Builds a fresh table object for export with the voter and event tables already joined.
        /// Calling JoinSearchTables on that object afterwards would throw, because both of those
        /// joins are already in place.
        /// </summary>
        public override ExtCore_SqlTable CreateExportTable()
        {
            TrlCore_SqlTable_EventVoter sql = new TrlCore_SqlTable_EventVoter(context);
            sql.JoinOuter_Voter();
            sql.Join_Event();
            return sql;
        }
        /// <summary>
        /// Asks the global TableExtensions registry for this table's extension only while
        /// _TableExtension is still null, so repeated calls do not request it again.
        /// </summary>
        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_EventVoter(this);
            }
        }
        /// <summary>
        /// Declares the table's checks, foreign keys and uniqueness. The two check strings name
        /// columns by their CL codes, which match the _CL_ constants for ResponseTypeId, VoterId
        /// and GuestOfVoterId.
        /// </summary>
        public override void DefineConstraints()
        {
            string strCheck;
            // ResponseTypeId may only be 0, 1, 2 or 3. A row with 4 is rejected by the database.
            strCheck = "CL045311 IN (0,1,2,3)";
            DefineConstraint_Check(ResponseTypeId, strCheck, "20090918_01");
            // A voter cannot be recorded as their own guest. VoterId 7 with GuestOfVoterId 7 fails
            // the check, while a null GuestOfVoterId passes, because a comparison with NULL does
            // not evaluate to false.
            strCheck = "CL011284 <> CL049085";
            DefineConstraint_Check(GuestOfVoterId, strCheck, "20120815_01");
            DefineConstraint_Foreign(EventId, "TB011277", "CL011279");
            DefineConstraint_Foreign(GuestOfVoterId, "TB005498", "CL005500");
            DefineConstraint_Foreign(VoterId, "TB005498", GetName(context, "CL005500"));
            DefineConstraint_Foreign(VoterEventTicketId_ProbToBeDel, "TB049098", "CL049107");
            // ParticipantRoleType is declared through DefinePassiveConstraint_Foreign rather than
            // DefineConstraint_Foreign like the other links.
            DefinePassiveConstraint_Foreign(ParticipantRoleType, "TB005894", "CL005897");
            DefineConstraint_Foreign(DidTheyActuallyAttendId, "TB052308", "CL052310");
            // A pair of VoterId and EventId can appear only once, so each voter has at most one
            // row per event. Read_ByVoterIdEventId and the subqueries that key on these two
            // columns depend on this.
            DefineConstraint_Unique(VoterId, EventId);
        }
        public override void DefineIndexes()
        {
            // Two composite indexes, one leading on EventId and one leading on VoterId, serve the
            // per-event and per-voter loads and selects below.
            DefineIndex(EventId, VoterId);
            DefineIndex(VoterId, VoterEventId);
            // The filtered index covers only rows whose GuestOfVoterId is not null, keyed on
            // GuestOfVoterId then VoterEventId. Lookups by guest host, such as
            // SelectRowsForVoter_GuestOf, use it.
            string strFilteredNotNull = StringFromNotNull(context, GuestOfVoterId);
            DefineIndex_Filtered(strFilteredNotNull, GuestOfVoterId, VoterEventId);
        }
        /// <summary>
        /// Deletes every row for one voter across all events. It writes the filter straight into
        /// strWhere using the VoterId column code and the integer value, then runs the delete at
        /// once on the given connection.
        /// </summary>
        public void DeleteRowsForVoter(ExtCore_SqlConn sqlconn, int intVoterId)
        {
            strWhere = "CL011284=" + intVoterId;
            SqlDelete(sqlconn);
        }
        /// <summary>
        /// Batch form of the delete above. It filters through a parameter object and returns the
        /// DELETE statement text instead of executing it.
        /// </summary>
        public string DeleteRowsForVoter_Batch(ExtCore_SqlParm sqlparmVoterId)
        {
            Where(VoterId, "=", sqlparmVoterId);
            return SqlDelete_Batch();
        }
        /// <summary>
        /// Sums one column of table TB010611 over rows whose two key columns match this row's
        /// VoterId and EventId. If no rows match, SQL SUM gives NULL, because nothing here wraps it
        /// in ISNULL.
        /// </summary>
        public string GetDerivation_ContributionTotal()
        {
            string strRel, strSql;
            strRel = StringFromRelation(context, "CL010595", "=", VoterId.SqlColName, false);
            strRel = StringFromRelationAnd(context, strRel, "CL042407", "=", EventId.SqlColName, false);
            strSql = "(SELECT SUM (CL010666) FROM TB010611 WHERE " + strRel + ")";
            return strSql;
        }
        /// <summary>
        /// Counts the rows of this same table for the same event whose GuestOfVoterId is this row's
        /// VoterId. For example, if voter 7 at event 3 has two rows with GuestOfVoterId 7 and
        /// EventId 3, then GuestCount is 2.
        /// </summary>
        public string GetDerivation_GuestCount()
        {
            string strSql, strWhere;
            TrlCore_SqlTable_EventVoter sql = new TrlCore_SqlTable_EventVoter(context);
            // The inner copy of this table gets its own alias so its EventId and GuestOfVoterId
            // columns are kept apart from the outer row's columns in the correlated subquery.
            sql.TableNameAs = "TB049089";
            strWhere = StringFromRelation(context, sql.EventId, "=", EventId);
            strWhere = StringFromRelationAnd(context, strWhere, sql.GuestOfVoterId, "=", VoterId);
            strSql = "(SELECT COUNT (*) " + sql.GetSql_FromClause() + " WHERE " + strWhere + ")";
            // Passes the finished SQL and its source location to a utility before returning it.
            // The string itself is returned unchanged.
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSql, ExtCore_Debug.GetSourceLoc());
            return strSql;
        }
        /// <summary>
        /// Adds two ISNULL-wrapped sums: the open-pledge sum that GetDerivation_OpenPledgeTotal
        /// also builds, and the contribution sum from GetDerivation_ContributionTotal. Each side
        /// becomes 0.0 when it has no rows, so a voter with an open amount of 50 and no
        /// contributions gets 50, not NULL.
        /// </summary>
        public string GetDerivation_OpenPledgePLUSContribution()
        {
            string strSql;
            string strWhere = StringFromRelation(context, "CL044000", "=", VoterId.SqlColName, false);
            strWhere = StringFromRelationAnd(context, strWhere, "CL044004", "=", EventId.SqlColName, false);
            string strLinkage = "INNER JOIN TB044001 ON CL043998 = CL044007";
            strSql = "(SELECT SUM (CL044056-CL046023-CL048923) FROM TB044002 " + strLinkage + " WHERE " + strWhere + ")";
            // Wrapping the pledge subquery in ISNULL keeps a missing side from turning the whole
            // addition into NULL.
            strSql = "(ISNULL(" + strSql + " ,0.0))";
            string strRel = StringFromRelation(context, "CL010595", "=", VoterId.SqlColName, false);
            strRel = StringFromRelationAnd(context, strRel, "CL042407", "=", EventId.SqlColName, false);
            string strAdd = " + (SELECT SUM (CL010666) FROM TB010611 WHERE " + strRel + ")";
            // strAdd begins with " + ", so inside ISNULL the contribution subquery carries a
            // leading unary plus. Its value is unchanged.
            strAdd = "(ISNULL(" + strAdd + " ,0.0))";
            strSql = strSql + " + " + strAdd;
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSql, ExtCore_Debug.GetSourceLoc());
            return strSql;
        }
        /// <summary>
        /// Sums, per pledge row in TB044002 joined to TB044001, one amount column minus two others,
        /// limited to rows matching this row's VoterId and EventId.
        /// </summary>
        public string GetDerivation_OpenPledgeTotal()
        {
            string strSql;
            string strWhere = StringFromRelation(context, "CL044000", "=", VoterId.SqlColName, false);
            strWhere = StringFromRelationAnd(context, strWhere, "CL044004", "=", EventId.SqlColName, false);
            string strLinkage = "INNER JOIN TB044001 ON CL043998 = CL044007";
            strSql = "(SELECT SUM (CL044056-CL046023-CL048923) FROM TB044002 " + strLinkage + " WHERE " + strWhere + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSql, ExtCore_Debug.GetSourceLoc());
            return strSql;
        }
        /// <summary>
        /// Uses the same join and filter as OpenPledgeTotal but subtracts only CL048923, not
        /// CL046023. For example, a row with 100, 30 and 10 in those three columns gives a
        /// PledgeTotal of 90 and an OpenPledgeTotal of 60.
        /// </summary>
        public string GetDerivation_PledgeTotal()
        {
            string strRel = StringFromRelation(context, "CL044000", "=", VoterId.SqlColName, false);
            strRel = StringFromRelationAnd(context, strRel, "CL044004", "=", EventId.SqlColName, false);
            string strLinkage = "INNER JOIN TB044001 ON CL043998 = CL044007";
            string strSql = "(SELECT SUM (CL044056-CL048923) FROM TB044002 " + strLinkage + " WHERE " + strRel + ")";
            return strSql;
        }
        /// <summary>
        /// The three purchase totals share one filter on TB049160, matching this row's VoterId and
        /// EventId, and differ only in the column summed: CL049179 here, CL049178 for paid, and
        /// CL049177 for the overall total.
        /// </summary>
        public string GetDerivation_PurchasesAwaitingPaymentTotal()
        {
            string strRel = StringFromRelation(context, "CL049164", "=", VoterId.SqlColName, false);
            strRel = StringFromRelationAnd(context, strRel, "CL049203", "=", EventId.SqlColName, false);
            string strSql = "(SELECT SUM (CL049179) FROM TB049160 WHERE " + strRel + ")";
            return strSql;
        }
        public string GetDerivation_PurchasesPaidTotal()
        {
            string strRel = StringFromRelation(context, "CL049164", "=", VoterId.SqlColName, false);
            strRel = StringFromRelationAnd(context, strRel, "CL049203", "=", EventId.SqlColName, false);
            string strSql = "(SELECT SUM (CL049178) FROM TB049160 WHERE " + strRel + ")";
            return strSql;
        }
        public string GetDerivation_PurchasesTotal()
        {
            string strRel = StringFromRelation(context, "CL049164", "=", VoterId.SqlColName, false);
            strRel = StringFromRelationAnd(context, strRel, "CL049203", "=", EventId.SqlColName, false);
            string strSql = "(SELECT SUM (CL049177) FROM TB049160 WHERE " + strRel + ")";
            return strSql;
        }
        /// <summary>
        /// Counts this event's tickets that belong to this voter in either of two ways: the
        /// ticket's own VoterId is this voter, or the ticket has no VoterId and its order's VoterId
        /// is this voter.
        /// </summary>
        public string GetDerivation_TicketsAssigned()
        {
            string strSql, strWhere, strAnd0, strAnd1;
            TrlCore_SqlTable_EventTicket sql = new TrlCore_SqlTable_EventTicket(context);
            sql.Join_Order();
            strAnd0 = StringFromRelation(context, sql.EventId, "=", EventId);
            strAnd0 = StringFromRelationAnd(context, strAnd0, sql.VoterId, "=", VoterId);
            strAnd1 = StringFromRelation(context, sql.EventId, "=", EventId);
            // The null test keeps the order fallback from double-counting. A ticket with its own
            // VoterId set to 9 never counts toward the order's buyer, even if that buyer is this
            // voter.
            strAnd1 = StringFromNullAnd(context, strAnd1, sql.VoterId);
            strAnd1 = StringFromRelationAnd(context, strAnd1, sql.sqlorder.VoterId, "=", VoterId);
            // For example, at event 3, voter 7 has one ticket with VoterId 7, and also an order
            // whose two tickets have a null VoterId. The OR of the two branches gives 3.
            strWhere = StringFromOr(context, strAnd0, strAnd1);
            // The FROM clause and the join text come from the ticket table object after
            // Join_Order, so the order columns used in the second branch are available inside the
            // subquery.
            strSql = "(SELECT COUNT (*) "
                + sql.GetSql_FromClause()
                + " " + sql.SetSqlSelect_Table_Join()
                + " WHERE " + strWhere + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSql, ExtCore_Debug.GetSourceLoc());
            return strSql;
        }
        /// <summary>
        /// Sums QuantityOrdered over order lines whose order is for this event and voter and whose
        /// product type id equals 49188. The order and product joins make those columns reachable.
        /// </summary>
        public string GetDerivation_TicketsPurchased()
        {
            string strSql, strWhere;
            TrlCore_SqlTable_OrderLine sqlmain = new TrlCore_SqlTable_OrderLine(context);
            sqlmain.Join_Order();
            sqlmain.Join_Product();
            strWhere = StringFromRelation(context, sqlmain.sqlorder.EventId, "=", EventId);
            strWhere = StringFromRelationAnd(context, strWhere, sqlmain.sqlorder.VoterId, "=", VoterId);
            strWhere = StringFromRelationAnd(context, strWhere, sqlmain.sqlproduct.ProductTypeId, "=", 49188);
            // ISNULL turns an empty sum into 0 and CONVERT makes the result an int. A voter with
            // no matching lines therefore gets 0, which suits this integer, summable column.
            strSql = "(CONVERT (int, (ISNULL ((SELECT SUM (" + sqlmain.QuantityOrdered.SqlColName + ") "
                + sqlmain.GetSql_FromClause()
                + " " + sqlmain.SetSqlSelect_Table_Join()
                + " WHERE " + strWhere + "), 0))))";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSql, ExtCore_Debug.GetSourceLoc());
            return strSql;
        }
        /// <summary>
        /// Sums CL049541 from TB049536 over rows matching this row's VoterId and EventId. As with
        /// the other plain sums, no matching rows gives NULL.
        /// </summary>
        public string GetDerivation_TimeTotal()
        {
            string strRel = StringFromRelation(context, "CL049542", "=", VoterId.SqlColName, false);
            strRel = StringFromRelationAnd(context, strRel, "CL053746", "=", EventId.SqlColName, false);
            string strSql = "(SELECT SUM (CL049541) FROM TB049536 WHERE " + strRel + ")";
            return strSql;
        }
        /// <summary>
        /// Combines the descriptions of the joined event and voter, for example "E / V". If only
        /// the voter is joined, the result starts with " / ". If neither is joined, it is an empty
        /// string.
        /// </summary>
        public override string GetDescription()
        {
            string strDescription = "";
            if (sqlevent != null)
            {
                strDescription = sqlevent.GetDescription();
            }
            if (sqlvoter != null)
            {
                strDescription += " / ";
                strDescription += sqlvoter.GetDescription();
            }
            return strDescription;
        }
        /// <summary>
        /// Returns the public properties and the public and non-public instance fields of the
        /// runtime type, as a tuple for the base class to use.
        /// </summary>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            (PropertyInfo[], FieldInfo[]) tupleInfo = (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
            return tupleInfo;
        }
        public static bool IfExists(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intVoterId, int intEventId)
        {
            TrlCore_SqlTable_EventVoter sql = new TrlCore_SqlTable_EventVoter(context);
            sql.SelectColumn(sql.VoterEventId);
            sql.Conditional = true;
            int intRowCount = sql.Read_ByVoterIdEventId(sqlconn, intVoterId, intEventId);
            if (intRowCount == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Inner join from EventId to the event table's EventId. It throws if the event table is
        /// already joined, so each instance can make this join once.
        /// </summary>
        [AutoUpdate, JoinInner, JoinLinkage("EventId", "EventId"), JoinTableReference("sqlevent")]
        public TrlCore_SqlTable_Event Join_Event()
        {
            if (sqlevent != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlevent = new TrlCore_SqlTable_Event(context);
            Join(sqlevent, EventId.SqlColName, sqlevent.EventId.SqlColName);
            return sqlevent;
        }
        /// <summary>
        /// Inner join on ResponseTypeId, so rows whose response type has no match in the joined
        /// table drop out of the result.
        /// </summary>
        [AutoUpdate, JoinInner, JoinLinkage("ResponseTypeId", "ResponseTypeId"), JoinTableReference("sqlresponsetype")]
        public TrlCore_SqlTable_ResponseType Join_ResponseType()
        {
            if (sqlresponsetype != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlresponsetype = new TrlCore_SqlTable_ResponseType(context);
            Join(sqlresponsetype, ResponseTypeId.SqlColName, sqlresponsetype.ResponseTypeId.SqlColName);
            return sqlresponsetype;
        }
        /// <summary>
        /// Outer join, so rows whose DidTheyActuallyAttendId is null or unmatched are kept. This
        /// overload receives descriptors rather than SQL column names.
        /// </summary>
        [AutoUpdate, JoinOuter, JoinLinkage("DidTheyActuallyAttendId", "AttendTypeId"), JoinTableReference("sqlattendtype")]
        public TrlCore_SqlTable_AttendType JoinOuter_AttendType()
        {
            if (sqlattendtype != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlattendtype = new TrlCore_SqlTable_AttendType(context);
            JoinOuter(sqlattendtype, DidTheyActuallyAttendId, sqlattendtype.AttendTypeId);
            return sqlattendtype;
        }
        /// <summary>
        /// Outer join from ParticipantRoleType to the participant type table, passing SQL column
        /// names.
        /// </summary>
        [AutoUpdate, JoinOuter, JoinLinkage("ParticipantRoleType", "ParticipantTypeId"), JoinTableReference("sqleventparticipanttype")]
        public TrlCore_SqlTable_EventParticipantType JoinOuter_EventParticipantType()
        {
            if (sqleventparticipanttype != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqleventparticipanttype = new TrlCore_SqlTable_EventParticipantType(context);
            JoinOuter(sqleventparticipanttype, ParticipantRoleType.SqlColName, sqleventparticipanttype.ParticipantTypeId.SqlColName);
            return sqleventparticipanttype;
        }
        /// <summary>
        /// The voter table gets the alias "TB008485" so it can appear alongside the guest-of join
        /// below, which uses the same table type under the alias "TB049086". The numeric first
        /// argument to JoinOuter is passed as given.
        /// </summary>
        [AutoUpdate, JoinOuter, JoinLinkage("VoterId", "ContactId"), JoinTableReference("sqlvoter"), JoinIdentity("VoterEvent_Voter"), JoinTableNameAs("Voter_Primary")]
        public TrlCore_SqlTable_Voter JoinOuter_Voter()
        {
            if (sqlvoter != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            sqlvoter.TableNameAs = "TB008485";
            JoinOuter(50503, sqlvoter, VoterId.SqlColName, sqlvoter.ContactId.SqlColName);
            return sqlvoter;
        }
        /// <summary>
        /// Second join to the voter table, this time from GuestOfVoterId. It is an outer join
        /// because GuestOfVoterId is usually null, and dropping those rows would lose every
        /// non-guest.
        /// </summary>
        [AutoUpdate, JoinOuter, JoinLinkage("GuestOfVoterId", "ContactId"), JoinTableReference("sqlvoterGuestOf"), JoinIdentity("VoterEvent_Voter_GuestOf"), JoinTableNameAs("Voter_GuestOf")]
        public TrlCore_SqlTable_Voter JoinOuter_Voter_GuestOf()
        {
            if (sqlvoterGuestOf != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqlvoterGuestOf = new TrlCore_SqlTable_Voter(context);
            sqlvoterGuestOf.TableNameAs = "TB049086";
            JoinOuter(50504, sqlvoterGuestOf, GuestOfVoterId, sqlvoterGuestOf.ContactId);
            return sqlvoterGuestOf;
        }
        /// <summary>
        /// Outer join from the nullable VoterEventTicketId_ProbToBeDel to the ticket table's
        /// EventTicketId.
        /// </summary>
        [AutoUpdate, JoinOuter, JoinLinkage("VoterEventTicketId_ProbToBeDel", "EventTicketId"), JoinTableReference("sqleventticket")]
        public TrlCore_SqlTable_EventTicket JoinOuter_VoterEventTicket()
        {
            if (sqleventticket != null)
            {
                throw new ExtCore_Exception("redundant join request");
            }
            sqleventticket = new TrlCore_SqlTable_EventTicket(context);
            JoinOuter(sqleventticket, VoterEventTicketId_ProbToBeDel, sqleventticket.EventTicketId);
            return sqleventticket;
        }
        /// <summary>
        /// Makes the same two joins as CreateExportTable, so it must run on an instance where
        /// neither the event table nor the voter table is already joined.
        /// </summary>
        public override void JoinSearchTables()
        {
            Join_Event();
            JoinOuter_Voter();
        }
        /// <summary>
        /// Sets an alternate filter on EventId and loads the matching rows into this object,
        /// without taking a connection argument.
        /// </summary>
        public void LoadRowsForEvent(int intId)
        {
            AltWhere(EventId, "=", intId);
            SqlLoad();
        }
        /// <summary>
        /// Per-voter load, set up the same way as LoadRowsForEvent.
        /// </summary>
        public void LoadRowsForVoter(int intVoterId)
        {
            AltWhere(VoterId, "=", intVoterId);
            SqlLoad();
        }
        /// <summary>
        /// Filters on both VoterId and EventId and returns the row count from SqlRead. Because of
        /// the unique constraint on that pair, the count is 0 or 1.
        /// </summary>
        public int Read_ByVoterIdEventId(ExtCore_SqlConn sqlconn, int intVoterId, int intEventId)
        {
            AltWhere(VoterId, "=", intVoterId);
            AltWhereAnd(EventId, "=", intEventId);
            return SqlRead(sqlconn);
        }
        /// <summary>
        /// Same filter as Read_ByVoterIdEventId, but it runs through SqlReadConditional.
        /// </summary>
        public int ReadConditional_ByVoterIdEventId(ExtCore_SqlConn sqlconn, int intVoterId, int intEventId)
        {
            AltWhere(VoterId, "=", intVoterId);
            AltWhereAnd(EventId, "=", intEventId);
            return SqlReadConditional(sqlconn);
        }
        /// <summary>
        /// The three Select helpers set a parameterised filter, build the SELECT into strSql, and
        /// return that text rather than running it.
        /// </summary>
        public string SelectRowsForEvent(ExtCore_SqlParm sqlparmEventId)
        {
            Where(EventId, "=", sqlparmEventId);
            SetSqlSelect();
            return strSql;
        }
        public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
        {
            Where(VoterId, "=", sqlparmVoterId);
            SetSqlSelect();
            return strSql;
        }
        public string SelectRowsForVoter_GuestOf(ExtCore_SqlParm sqlparmVoterId)
        {
            Where(GuestOfVoterId, "=", sqlparmVoterId);
            SetSqlSelect();
            return strSql;
        }
        /// <summary>
        /// List views order by date sequence on the identity column, while the default order is a
        /// plain sort on VoterEventId.
        /// </summary>
        public override void SetDefaultListOrder()
        {
            SetDateSequenceOrder(VoterEventId);
        }
        public override void SetDefaultOrder()
        {
            SetOrder(VoterEventId);
        }
        /// <summary>
        /// Assigns the table's SQL name, numeric id, view name, symbolic name and entity class,
        /// then runs SqlInitialize last, after all of them are set. DisplayName, like the VoterId
        /// labels, takes its text from VoterTitle.
        /// </summary>
        public override void SetTableInfo()
        {
            TableName = "TB011278";
            TableId = 11278;
            ViewName = "viewContactEvent";
            SymbolicName = "ContactEvent";
            DisplayName = context.global.VoterTitle + " Event";
            EntityClassName = "EventContactEntity";
            TriggersSupplied = true;
            SqlInitialize();
        }
    }
}
