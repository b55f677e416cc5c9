/*
 * Describes one pledge-header table to the ExtCore SQL layer. It holds the column ids and codes,
 * and lazily built descriptors for stored columns and for virtual columns computed as SQL
 * subqueries over TB044002 and TB045928. Two static factories insert a header row first and then
 * its detail rows, because each detail row copies the header's PledgeHeaderId. Join methods fill
 * the public sqlvoter, sqlevent and sqlpledgestrengthtype fields, and each join can run only once
 * per instance. Column groups, merge fields and text builders dereference those fields, so the
 * matching joins must run before they are called.
 */
namespace TrlCore
{
    using ExtCore;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Reflection;

    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_PledgeHeader : TrlCore_SqlTable
    {
        #region Common

        /// <summary>
        /// Each _ID_ constant pairs with the _CL_ constant of the same name below it. The column
        /// code is "CL" followed by the id padded to six digits, so 7708 gives "CL007708", and each
        /// descriptor property passes the pair to its factory.
        /// </summary>
        public const int _ID_Amount = 7708;
        public const int _ID_AmountOpen = 45943;
        public const int _ID_AmountOpenLegacy = 7717;
        public const int _ID_AmountReceived = 45942;
        public const int _ID_AmountReceivedLegacy = 7721;
        public const int _ID_AmountWrittenOff = 48924;
        public const int _ID_BatchCode = 49120;
        public const int _ID_DailyRecurrenceMode = 44057;
        public const int _ID_DayOfMonth = 43985;
        public const int _ID_DayOfWeek = 43986;
        public const int _ID_EndAfterOccurrences = 43991;
        public const int _ID_EventId = 44004;
        public const int _ID_FirstScheduledPaymentDate = 45948;
        public const int _ID_ImportReferenceKey = 49121;
        public const int _ID_Interval = 43988;
        public const int _ID_IsRecurring = 44055;
        public const int _ID_LastScheduledPaymentDate = 45949;
        public const int _ID_MonthOfYear = 43989;
        public const int _ID_NumberScheduledPayments = 45947;
        public const int _ID_OccurrenceInMonth = 43990;
        public const int _ID_OriginalAmount = 43997;
        public const int _ID_PledgeConfirmationSent = 7716;
        public const int _ID_PledgeDate = 45946;
        public const int _ID_PledgeDateDay = 46943;
        public const int _ID_PledgeDateMonth = 46942;
        public const int _ID_PledgeDateYear = 46941;
        public const int _ID_PledgeHeaderId = 43998;
        public const int _ID_PledgeNote = 44005;
        public const int _ID_PledgeStrength = 44003;
        public const int _ID_RecurrenceEndMode = 43994;
        public const int _ID_RecurrenceEndType = 44066;
        public const int _ID_RecurrenceType = 43995;
        public const int _ID_ReminderType = 43999;
        public const int _ID_UseEndTime = 44065;
        public const int _ID_VoterId = 44000;

        /// <summary>
        /// Some derivation methods further down write these codes as raw string literals, as
        /// GetDerivation_PledgeDateDay does with the PledgeDate code. Changing a constant here does
        /// not change those literals.
        /// </summary>
        public const string _CL_Amount = "CL007708";
        public const string _CL_AmountOpen = "CL045943";
        public const string _CL_AmountOpenLegacy = "CL007717";
        public const string _CL_AmountReceived = "CL045942";
        public const string _CL_AmountReceivedLegacy = "CL007721";
        public const string _CL_AmountWrittenOff = "CL048924";
        public const string _CL_BatchCode = "CL049120";
        public const string _CL_DailyRecurrenceMode = "CL044057";
        public const string _CL_DayOfMonth = "CL043985";
        public const string _CL_DayOfWeek = "CL043986";
        public const string _CL_EndAfterOccurrences = "CL043991";
        public const string _CL_EventId = "CL044004";
        public const string _CL_FirstScheduledPaymentDate = "CL045948";
        public const string _CL_ImportReferenceKey = "CL049121";
        public const string _CL_Interval = "CL043988";
        public const string _CL_IsRecurring = "CL044055";
        public const string _CL_LastScheduledPaymentDate = "CL045949";
        public const string _CL_MonthOfYear = "CL043989";
        public const string _CL_NumberScheduledPayments = "CL045947";
        public const string _CL_OccurrenceInMonth = "CL043990";
        public const string _CL_OriginalAmount = "CL043997";
        public const string _CL_PledgeConfirmationSent = "CL007716";
        public const string _CL_PledgeDate = "CL045946";
        public const string _CL_PledgeDateDay = "CL046943";
        public const string _CL_PledgeDateMonth = "CL046942";
        public const string _CL_PledgeDateYear = "CL046941";
        public const string _CL_PledgeHeaderId = "CL043998";
        public const string _CL_PledgeNote = "CL044005";
        public const string _CL_PledgeStrength = "CL044003";
        public const string _CL_RecurrenceEndMode = "CL043994";
        public const string _CL_RecurrenceEndType = "CL044066";
        public const string _CL_RecurrenceType = "CL043995";
        public const string _CL_ReminderType = "CL043999";
        public const string _CL_UseEndTime = "CL044065";
        public const string _CL_VoterId = "CL044000";

        /// <summary>
        /// Codes and ids of retired columns. This class uses them only in the
        /// RetiredColumnDescriptor attributes on the Legacy_ fields, and no property creates
        /// descriptors for them.
        /// </summary>
        public const string _CL_Legacy_EndDate = "CL043992";
        public const string _CL_Legacy_EndTime = "CL043987";
        public const string _CL_Legacy_StartDate = "CL043993";
        public const string _CL_Legacy_StartTime = "CL043996";
        public const int _ID_Legacy_EndDate = 43992;
        public const int _ID_Legacy_EndTime = 43987;
        public const int _ID_Legacy_StartDate = 43993;
        public const int _ID_Legacy_StartTime = 43996;

        /// <summary>
        /// Backing fields for the descriptor properties. Each stays null until its property is
        /// first read, which creates and caches it, so code in this class reads the property rather
        /// than the field.
        /// </summary>
        protected ExtCore_DescBool _IsRecurring;
        protected ExtCore_DescBool _PledgeConfirmationSent;
        protected ExtCore_DescBool _UseEndTime;
        protected ExtCore_DescDateTime _FirstScheduledPaymentDate;
        protected ExtCore_DescDateTime _LastScheduledPaymentDate;
        protected ExtCore_DescDateTime _PledgeDate;
        protected ExtCore_DescDecimal _Amount;
        protected ExtCore_DescDecimal _AmountOpen;
        protected ExtCore_DescDecimal _AmountOpenLegacy;
        protected ExtCore_DescDecimal _AmountReceived;
        protected ExtCore_DescDecimal _AmountReceivedLegacy;
        protected ExtCore_DescDecimal _AmountWrittenOff;
        protected ExtCore_DescDecimal _OriginalAmount;
        protected ExtCore_DescInteger _DailyRecurrenceMode;
        protected ExtCore_DescInteger _DayOfMonth;
        protected ExtCore_DescInteger _DayOfWeek;
        protected ExtCore_DescInteger _EndAfterOccurrences;
        protected ExtCore_DescInteger _EventId;
        protected ExtCore_DescInteger _ImportReferenceKey;
        protected ExtCore_DescInteger _Interval;
        protected ExtCore_DescInteger _MonthOfYear;
        protected ExtCore_DescInteger _NumberScheduledPayments;
        protected ExtCore_DescInteger _OccurrenceInMonth;
        protected ExtCore_DescInteger _PledgeDateDay;
        protected ExtCore_DescInteger _PledgeDateMonth;
        protected ExtCore_DescInteger _PledgeDateYear;
        protected ExtCore_DescInteger _PledgeHeaderId;
        protected ExtCore_DescInteger _PledgeStrength;
        protected ExtCore_DescInteger _RecurrenceEndMode;
        protected ExtCore_DescInteger _RecurrenceEndType;
        protected ExtCore_DescInteger _RecurrenceType;
        protected ExtCore_DescInteger _ReminderType;
        protected ExtCore_DescInteger _VoterId;
        protected ExtCore_DescString _BatchCode;
        protected ExtCore_DescString _PledgeNote;

        /// <summary>
        /// These retired fields carry their id and code only through the attribute, and nothing in
        /// this class assigns them.
        /// </summary>
        [RetiredColumnDescriptor(_ID_Legacy_EndDate, _CL_Legacy_EndDate)]
        protected ExtCore_DescDateTime Legacy_EndDate;
        [RetiredColumnDescriptor(_ID_Legacy_StartDate, _CL_Legacy_StartDate)]
        protected ExtCore_DescDateTime Legacy_StartDate;
        [RetiredColumnDescriptor(_ID_Legacy_EndTime, _CL_Legacy_EndTime)]
        protected ExtCore_DescInteger Legacy_EndTime;
        [RetiredColumnDescriptor(_ID_Legacy_StartTime, _CL_Legacy_StartTime)]
        protected ExtCore_DescInteger Legacy_StartTime;

        /// <summary>
        /// Related tables. The join methods set the three joined fields, and the two Calc fields
        /// are read but never assigned in this class. Join methods throw when their field is
        /// already set, and several methods here dereference these fields without a null check.
        /// </summary>
        public TrlCore_SqlTable_Event sqlevent;
        public TrlCore_SqlTable_PledgeContribution sqlpledgecontributionCalc;
        public TrlCore_SqlTable_PledgeDetail sqlpledgedetailCalc;
        public TrlCore_SqlTable_PledgeStrengthType sqlpledgestrengthtype;
        public TrlCore_SqlTable_Voter sqlvoter;

        /// <summary>
        /// A single static object shared by every instance of this class and returned by the
        /// StaticData override.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary>
        /// Hides the base context with a TrlCore-typed view. The cast holds because every
        /// constructor here takes a TrlCore_Context.
        /// </summary>
        public new TrlCore_Context context
        {
            get { return (TrlCore_Context)base.context; }
        }

        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

        /// <summary>
        /// Every descriptor property follows this pattern: on first read it creates the descriptor
        /// from its id, column code and name, applies any per-column settings, and caches it. Later
        /// reads return the same object, so those settings apply once per instance.
        /// </summary>
        [ColumnDescriptor] public ExtCore_DescBool IsRecurring { get { if (_IsRecurring == null ) { _IsRecurring = CreateDescBool( _ID_IsRecurring, _CL_IsRecurring, "IsRecurring"); } return _IsRecurring; } }
        /// <summary>
        /// EntityName is set to a value different from the property name, only for this column.
        /// </summary>
        [ColumnDescriptor] public ExtCore_DescBool PledgeConfirmationSent { get { if (_PledgeConfirmationSent == null ) { _PledgeConfirmationSent = CreateDescBool( _ID_PledgeConfirmationSent, _CL_PledgeConfirmationSent, "PledgeConfirmationSent"); _PledgeConfirmationSent.EntityName = "PledgeLetterSent"; } return _PledgeConfirmationSent; } }
        [ColumnDescriptor] public ExtCore_DescBool UseEndTime { get { if (_UseEndTime == null ) { _UseEndTime = CreateDescBool( _ID_UseEndTime, _CL_UseEndTime, "UseEndTime"); } return _UseEndTime; } }

        /// <summary>
        /// Virtual columns pass a derivation method. Their value comes from the SQL fragment that
        /// method returns, not from a stored column.
        /// </summary>
        [VirtualColumnDescriptor] public ExtCore_DescDateTime FirstScheduledPaymentDate { get { if (_FirstScheduledPaymentDate == null ) { _FirstScheduledPaymentDate = CreateDescDateTime( _ID_FirstScheduledPaymentDate, _CL_FirstScheduledPaymentDate, "FirstScheduledPaymentDate", GetDerivation_FirstScheduledPaymentDate); } return _FirstScheduledPaymentDate; } }
        [VirtualColumnDescriptor] public ExtCore_DescDateTime LastScheduledPaymentDate { get { if (_LastScheduledPaymentDate == null ) { _LastScheduledPaymentDate = CreateDescDateTime( _ID_LastScheduledPaymentDate, _CL_LastScheduledPaymentDate, "LastScheduledPaymentDate", GetDerivation_LastScheduledPaymentDate); } return _LastScheduledPaymentDate; } }
        [ColumnDescriptor] public ExtCore_DescDateTime PledgeDate { get { if (_PledgeDate == null ) { _PledgeDate = CreateDescDateTime( _ID_PledgeDate, _CL_PledgeDate, "PledgeDate"); } return _PledgeDate; } }

        /// <summary>
        /// Amount is virtual, and its derivation sums CL044056 over the TB044002 rows linked
        /// through CL044007. The factories below also assign its Data directly on the in-memory
        /// row.
        /// </summary>
        [VirtualColumnDescriptor] public ExtCore_DescDecimal Amount { get { if (_Amount == null ) { _Amount = CreateDescDecimal( _ID_Amount, _CL_Amount, "Amount", 2, GetDerivation_Amount); } return _Amount; } }
        public string GetDerivation_Amount()
        {
            return this.GetSql_Sum("TB044002", "CL044056", "CL044007",null);
        }

        [VirtualColumnDescriptor] public ExtCore_DescDecimal AmountOpen { get { if (_AmountOpen == null ) { _AmountOpen = CreateDescDecimal( _ID_AmountOpen, _CL_AmountOpen, "AmountOpen", 2, GetDerivation_AmountOpen); } return _AmountOpen; } }
        [VirtualColumnDescriptor] public ExtCore_DescDecimal AmountReceived { get { if (_AmountReceived == null ) { _AmountReceived = CreateDescDecimal( _ID_AmountReceived, _CL_AmountReceived, "AmountReceived", 2, GetDerivation_AmountReceived); } return _AmountReceived; } }
        [VirtualColumnDescriptor] public ExtCore_DescDecimal AmountWrittenOff { get { if (_AmountWrittenOff == null ) { _AmountWrittenOff = CreateDescDecimal( _ID_AmountWrittenOff, _CL_AmountWrittenOff, "AmountWrittenOff", 2, GetDerivation_AmountWrittenOff); } return _AmountWrittenOff; } }
        /// <summary>
        /// OriginalAmount uses the same TB044002 linkage as Amount but sums CL044010 instead.
        /// </summary>
        [VirtualColumnDescriptor] public ExtCore_DescDecimal OriginalAmount { get { if (_OriginalAmount == null ) { _OriginalAmount = CreateDescDecimal( _ID_OriginalAmount, _CL_OriginalAmount, "OriginalAmount", 2, GetDerivation_OriginalAmount); } return _OriginalAmount; } }
        public string GetDerivation_OriginalAmount()
        {
            return this.GetSql_Sum("TB044002", "CL044010", "CL044007",null);
        }

        [ColumnDescriptor] public ExtCore_DescInteger DailyRecurrenceMode { get { if (_DailyRecurrenceMode == null ) { _DailyRecurrenceMode = CreateDescInteger( _ID_DailyRecurrenceMode, _CL_DailyRecurrenceMode, "DailyRecurrenceMode"); } return _DailyRecurrenceMode; } }
        [ColumnDescriptor] public ExtCore_DescInteger DayOfMonth { get { if (_DayOfMonth == null ) { _DayOfMonth = CreateDescInteger( _ID_DayOfMonth, _CL_DayOfMonth, "DayOfMonth"); } return _DayOfMonth; } }
        [ColumnDescriptor] public ExtCore_DescInteger DayOfWeek { get { if (_DayOfWeek == null ) { _DayOfWeek = CreateDescInteger( _ID_DayOfWeek, _CL_DayOfWeek, "DayOfWeek"); } return _DayOfWeek; } }
        /// <summary>
        /// EntityName "Occurrences" stands in for the property name on this column.
        /// </summary>
        [ColumnDescriptor] public ExtCore_DescInteger EndAfterOccurrences { get { if (_EndAfterOccurrences == null ) { _EndAfterOccurrences = CreateDescInteger( _ID_EndAfterOccurrences, _CL_EndAfterOccurrences, "EndAfterOccurrences"); _EndAfterOccurrences.EntityName = "Occurrences"; } return _EndAfterOccurrences; } }
        /// <summary>
        /// EventId may be null. Both factories leave it unset when they are given an event id of 0.
        /// </summary>
        [ColumnDescriptor] public ExtCore_DescInteger EventId { get { if (_EventId == null ) { _EventId = CreateDescInteger( _ID_EventId, _CL_EventId, "EventId"); _EventId.NullAllowed = true; } return _EventId; } }
        /// <summary>
        /// ImportReferenceKey accepts null, as EventId and PledgeNote do.
        /// </summary>
        [ColumnDescriptor] public ExtCore_DescInteger ImportReferenceKey { get { if (_ImportReferenceKey == null ) { _ImportReferenceKey = CreateDescInteger( _ID_ImportReferenceKey, _CL_ImportReferenceKey, "ImportReferenceKey"); _ImportReferenceKey.NullAllowed = true; } return _ImportReferenceKey; } }
        [ColumnDescriptor] public ExtCore_DescInteger Interval { get { if (_Interval == null ) { _Interval = CreateDescInteger( _ID_Interval, _CL_Interval, "Interval"); } return _Interval; } }
        [ColumnDescriptor] public ExtCore_DescInteger MonthOfYear { get { if (_MonthOfYear == null ) { _MonthOfYear = CreateDescInteger( _ID_MonthOfYear, _CL_MonthOfYear, "MonthOfYear"); } return _MonthOfYear; } }

        [VirtualColumnDescriptor] public ExtCore_DescInteger NumberScheduledPayments { get { if (_NumberScheduledPayments == null ) { _NumberScheduledPayments = CreateDescInteger( _ID_NumberScheduledPayments, _CL_NumberScheduledPayments, "NumberScheduledPayments", GetDerivation_NumberScheduledPayments); } return _NumberScheduledPayments; } }
        [ColumnDescriptor] public ExtCore_DescInteger OccurrenceInMonth { get { if (_OccurrenceInMonth == null ) { _OccurrenceInMonth = CreateDescInteger( _ID_OccurrenceInMonth, _CL_OccurrenceInMonth, "OccurrenceInMonth"); } return _OccurrenceInMonth; } }
        [VirtualColumnDescriptor] public ExtCore_DescInteger PledgeDateDay { get { if (_PledgeDateDay == null ) { _PledgeDateDay = CreateDescInteger( _ID_PledgeDateDay, _CL_PledgeDateDay, "PledgeDateDay", GetDerivation_PledgeDateDay); } return _PledgeDateDay; } }
        [VirtualColumnDescriptor] public ExtCore_DescInteger PledgeDateMonth { get { if (_PledgeDateMonth == null ) { _PledgeDateMonth = CreateDescInteger( _ID_PledgeDateMonth, _CL_PledgeDateMonth, "PledgeDateMonth", GetDerivation_PledgeDateMonth); } return _PledgeDateMonth; } }
        [VirtualColumnDescriptor] public ExtCore_DescInteger PledgeDateYear { get { if (_PledgeDateYear == null ) { _PledgeDateYear = CreateDescInteger( _ID_PledgeDateYear, _CL_PledgeDateYear, "PledgeDateYear", GetDerivation_PledgeDateYear); } return _PledgeDateYear; } }
        /// <summary>
        /// This is the identity key. The factories never set it before insert; they read it back
        /// after SqlInsert and copy it into each detail row.
        /// </summary>
        [ColumnDescriptor] [IdentityKey] public ExtCore_DescInteger PledgeHeaderId { get { if (_PledgeHeaderId == null ) { _PledgeHeaderId = CreateDescInteger_Identity( _ID_PledgeHeaderId, _CL_PledgeHeaderId, "PledgeHeaderId"); } return _PledgeHeaderId; } }
        [ColumnDescriptor] public ExtCore_DescInteger PledgeStrength { get { if (_PledgeStrength == null ) { _PledgeStrength = CreateDescInteger( _ID_PledgeStrength, _CL_PledgeStrength, "PledgeStrength"); } return _PledgeStrength; } }
        [ColumnDescriptor] public ExtCore_DescInteger RecurrenceEndMode { get { if (_RecurrenceEndMode == null ) { _RecurrenceEndMode = CreateDescInteger( _ID_RecurrenceEndMode, _CL_RecurrenceEndMode, "RecurrenceEndMode"); } return _RecurrenceEndMode; } }
        [ColumnDescriptor] public ExtCore_DescInteger RecurrenceEndType { get { if (_RecurrenceEndType == null ) { _RecurrenceEndType = CreateDescInteger( _ID_RecurrenceEndType, _CL_RecurrenceEndType, "RecurrenceEndType"); } return _RecurrenceEndType; } }
        [ColumnDescriptor] public ExtCore_DescInteger RecurrenceType { get { if (_RecurrenceType == null ) { _RecurrenceType = CreateDescInteger( _ID_RecurrenceType, _CL_RecurrenceType, "RecurrenceType"); } return _RecurrenceType; } }
        [ColumnDescriptor] public ExtCore_DescInteger ReminderType { get { if (_ReminderType == null ) { _ReminderType = CreateDescInteger( _ID_ReminderType, _CL_ReminderType, "ReminderType"); } return _ReminderType; } }
        /// <summary>
        /// The labels are built from context.global.VoterTitle on first read only. Because the
        /// descriptor is cached, a later change to VoterTitle does not reach the labels of an
        /// existing instance.
        /// </summary>
        [ColumnDescriptor] public ExtCore_DescInteger VoterId { get { if (_VoterId == null ) { _VoterId = CreateDescInteger( _ID_VoterId, _CL_VoterId, "VoterId"); _VoterId.DisplayLabel = context.global.VoterTitle + "Id"; _VoterId.LabelLong = context.global.VoterTitle + " Id"; } return _VoterId; } }
        /// <summary>
        /// BatchCode is a string of length 255, and PledgeNote below allows 64000 characters and
        /// null.
        /// </summary>
        [ColumnDescriptor] public ExtCore_DescString BatchCode { get { if (_BatchCode == null ) { _BatchCode = CreateDescString( _ID_BatchCode, _CL_BatchCode, "BatchCode", 255); } return _BatchCode; } }
        [ColumnDescriptor] public ExtCore_DescString PledgeNote { get { if (_PledgeNote == null ) { _PledgeNote = CreateDescString( _ID_PledgeNote, _CL_PledgeNote, "PledgeNote", 64000); _PledgeNote.NullAllowed = true; } return _PledgeNote; } }

        /// <summary>
        /// The four constructors pass their context, optional database and optional select flag
        /// straight to the base table.
        /// </summary>
        public TrlCore_SqlTable_PledgeHeader(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_PledgeHeader(TrlCore_Context context, Boolean flgSelect) : base(context,flgSelect) { }
        public TrlCore_SqlTable_PledgeHeader(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context,sqldatabase) { }
        public TrlCore_SqlTable_PledgeHeader(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect) : base(context,sqldatabase, flgSelect) { }

        /// <summary>
        /// Computes open = pledged − paid − written off from the two Calc tables, which the caller
        /// must assign and load first. For example, 300 pledged, 100 paid and 50 written off gives
        /// 150. Nothing clamps the result, so overpayment makes it negative.
        /// </summary>
        public decimal CalcOpenPledgeTotal()
        {
            decimal decPledgedTotal = sqlpledgedetailCalc.CalcTotal(sqlpledgedetailCalc.Amount);
            decimal decPaidTotals = sqlpledgecontributionCalc.CalcTotal(sqlpledgecontributionCalc.Amount);
            decimal decWrittenOffTotals = sqlpledgedetailCalc.CalcTotal(sqlpledgedetailCalc.AmountWrittenOff); 
            decimal decOpenPledgeTotals = decPledgedTotal - decPaidTotals - decWrittenOffTotals;
            return decOpenPledgeTotals;
        }

        /// <summary>
        /// Same formula as the overload above, but each CalcTotal call also receives a DateDue
        /// descriptor and the dateBase and dateLimit bounds, and CalcTotal applies the range.
        /// </summary>
        public decimal CalcOpenPledgeTotal(ExtCore_DescDateTime descdatetimeTransaction, int intPeriodType, DateTime dateBase, DateTime dateLimit, 
                     int intYear, int intMonth, int intQuarter)
        {
            decimal decPledgedTotal = sqlpledgedetailCalc.CalcTotal(
                sqlpledgedetailCalc.Amount,
                sqlpledgedetailCalc.DateDue,
                dateBase,
                dateLimit);
            decimal decPaidTotals = sqlpledgecontributionCalc.CalcTotal(
                sqlpledgecontributionCalc.Amount,
                sqlpledgedetailCalc.DateDue, 
                dateBase,
                dateLimit);
            decimal decWrittenOffTotals = sqlpledgedetailCalc.CalcTotal(
                sqlpledgedetailCalc.AmountWrittenOff,
                sqlpledgedetailCalc.DateDue,
                dateBase,
                dateLimit);
            decimal decOpenPledgeTotals = decPledgedTotal - decPaidTotals - decWrittenOffTotals;
            return decOpenPledgeTotals;
        }
        /// <summary>
        /// Upper bound on the payment count accepted by CreatePledge_Recurring.
        /// </summary>
        public static readonly int MaxNumberPayments = 60;

        /// <summary>
        /// No correction step runs for this table.
        /// </summary>
        public override void Correct(ExtCore_SqlConn sqlconn)
        {
            return;
        }

        /// <summary>
        /// Does nothing here, because each descriptor is created on first read by its property.
        /// </summary>
        public override void CreateDescriptors()
        {
            return;
        }

        /// <summary>
        /// Creates one header for the full amount plus one detail row per scheduled payment, all
        /// written through sqlconn into the voter's database. The returned header keeps its
        /// inserted row.
        /// </summary>
        public static TrlCore_SqlTable_PledgeHeader CreatePledge_Recurring(TrlCore_Context context, ExtCore_SqlConn sqlconn,
                                                                           TrlCore_SqlTable_Voter sqlvoter, int intEventId, string strNote, 
                                                                           decimal decRecurringAmount, int intRecurrencePattern, 
                                                                           DateTime datetimeStart, int intNumberPayments)
        {
            // The payment count must be between 1 and MaxNumberPayments (60). Both checks run
            // before anything is written.
            if (intNumberPayments < 1) { throw new ExtCore_Exception(null); }
            if (intNumberPayments > MaxNumberPayments) { throw new ExtCore_Exception(null); }

            // The header total is the per-payment amount times the count, for example 25 × 12 =
            // 300. Decimal arithmetic keeps this exact.
            decimal decAmount = decRecurringAmount * (decimal)intNumberPayments;

            // The header uses the voter's database, and only the columns selected next are part of
            // its data table and set before the insert.
            TrlCore_SqlTable_PledgeHeader sqlpledgeheader = new TrlCore_SqlTable_PledgeHeader(context);
            sqlpledgeheader.sqldatabase = sqlvoter.sqldatabase;
            sqlpledgeheader.SelectColumn(sqlpledgeheader.PledgeHeaderId);
            sqlpledgeheader.SelectColumn(sqlpledgeheader.Amount);
            sqlpledgeheader.SelectColumn(sqlpledgeheader.AmountOpen);
            sqlpledgeheader.SelectColumn(sqlpledgeheader.EventId);
            sqlpledgeheader.SelectColumn(sqlpledgeheader.PledgeDate);
            sqlpledgeheader.SelectColumn(sqlpledgeheader.PledgeNote);
            sqlpledgeheader.SelectColumn(sqlpledgeheader.PledgeStrength);
            sqlpledgeheader.SelectColumn(sqlpledgeheader.VoterId);
            sqlpledgeheader.CreateDataTable();
            // VoterId comes from the voter's ContactId. An event id of 0 or a null note leaves
            // that column unset.
            sqlpledgeheader.VoterId.Data = sqlvoter.ContactId.Data;
            if (intEventId != 0) { sqlpledgeheader.EventId.Data = intEventId; }
            if (strNote != null) { sqlpledgeheader.PledgeNote.Text = strNote; }
            // PledgeDate records the current local time, not datetimeStart. PledgeStrength is
            // fixed at 1, and both amounts start equal to the total.
            sqlpledgeheader.PledgeDate.Data = DateTime.Now;
            sqlpledgeheader.PledgeStrength.Data = 1;
            sqlpledgeheader.Amount.Data = decAmount;
            sqlpledgeheader.AmountOpen.Data = decAmount;
            // The header is inserted before any detail row because each detail row copies the
            // PledgeHeaderId that the header holds after this insert.
            sqlpledgeheader.SqlInsert(sqlconn);
            sqlpledgeheader.CreateDataRow();

            TrlCore_SqlTable_PledgeDetail sqlpledgedetail = new TrlCore_SqlTable_PledgeDetail(context);
            sqlpledgedetail.sqldatabase = sqlvoter.sqldatabase;
            // Nests the detail table under the header before its columns are selected and its data
            // table is built.
            sqlpledgeheader.Nest(sqlpledgedetail);
            sqlpledgedetail.SelectColumn(sqlpledgedetail.PledgeDetailId);
            sqlpledgedetail.SelectColumn(sqlpledgedetail.Amount);
            sqlpledgedetail.SelectColumn(sqlpledgedetail.AmountOpen);
            sqlpledgedetail.SelectColumn(sqlpledgedetail.DateDue);
            sqlpledgedetail.SelectColumn(sqlpledgedetail.PledgeHeaderId);
            sqlpledgedetail.SelectColumn(sqlpledgedetail.VoterId);
            sqlpledgedetail.CreateDataTable();

            // DTM holds the due date of the next detail row, so the first payment falls on
            // datetimeStart.
            DateTime DTM = datetimeStart;
            for (int intI = 1; intI <= intNumberPayments; intI++)
            {
                // SqlInitialize resets the detail values on each pass, so no value carries over
                // from the previous row.
                sqlpledgedetail.SqlInitialize();
                sqlpledgedetail.PledgeHeaderId.Data = sqlpledgeheader.PledgeHeaderId.Data;
                sqlpledgedetail.VoterId.Data = sqlvoter.ContactId.Data;
                sqlpledgedetail.Amount.Data = decRecurringAmount;
                sqlpledgedetail.AmountOpen.Data = decRecurringAmount;
                sqlpledgedetail.DateDue.Data = DTM;
                sqlpledgedetail.SqlInsert(sqlconn);
                sqlpledgedetail.CreateDataRow();
            
                // The next date is computed after each insert, so the date from the final step is
                // never used. AddMonths clamps to the month's length and each step builds on the
                // last result. A start on day 31 followed by a 28-day month lands on day 28, and
                // every later month then stays on day 28. A yearly start on a leap day moves to
                // the 28th.
                switch ((TrlCore_Enum_Pledge_RecurrenceType)intRecurrencePattern)
                {
                    case TrlCore_Enum_Pledge_RecurrenceType.Weekly:
                        DTM = DTM.AddDays(7);
                        break;
                    case TrlCore_Enum_Pledge_RecurrenceType.Monthly:
                        DTM = DTM.AddMonths(1);
                        break;
                    case TrlCore_Enum_Pledge_RecurrenceType.Quarterly:
                        DTM = DTM.AddMonths(3);
                        break;
                    case TrlCore_Enum_Pledge_RecurrenceType.Yearly:
                        DTM = DTM.AddYears(1);
                        break;
                    // Any other pattern throws. By then the header and the first detail row have
                    // already been inserted through sqlconn.
                    default:
                        throw new ExtCore_Exception();
                }
            }

            return sqlpledgeheader;
        }
        /// <summary>
        /// Builds the same header as CreatePledge_Recurring, with no check on the amount, and then
        /// one detail row for the whole amount due on datetimeDue.
        /// </summary>
        public static TrlCore_SqlTable_PledgeHeader CreatePledge_Single(TrlCore_Context context, ExtCore_SqlConn sqlconn,
                                                                        TrlCore_SqlTable_Voter sqlvoter, int intEventId, string strNote, 
                                                                        decimal decAmount, DateTime datetimeDue)
        { 
            TrlCore_SqlTable_PledgeHeader sqlpledgeheader = new TrlCore_SqlTable_PledgeHeader(context);
            sqlpledgeheader.sqldatabase = sqlvoter.sqldatabase;
            sqlpledgeheader.SelectColumn(sqlpledgeheader.PledgeHeaderId);
            sqlpledgeheader.SelectColumn(sqlpledgeheader.Amount);
            sqlpledgeheader.SelectColumn(sqlpledgeheader.AmountOpen);
            sqlpledgeheader.SelectColumn(sqlpledgeheader.EventId);
            sqlpledgeheader.SelectColumn(sqlpledgeheader.PledgeDate);
            sqlpledgeheader.SelectColumn(sqlpledgeheader.PledgeNote);
            sqlpledgeheader.SelectColumn(sqlpledgeheader.PledgeStrength);
            sqlpledgeheader.SelectColumn(sqlpledgeheader.VoterId);
            sqlpledgeheader.CreateDataTable();
            sqlpledgeheader.VoterId.Data = sqlvoter.ContactId.Data;
            if (intEventId != 0) { sqlpledgeheader.EventId.Data = intEventId; }
            if (strNote != null) { sqlpledgeheader.PledgeNote.Text = strNote; }
            sqlpledgeheader.PledgeDate.Data = DateTime.Now;
            sqlpledgeheader.PledgeStrength.Data = 1;
            sqlpledgeheader.Amount.Data = decAmount;
            sqlpledgeheader.AmountOpen.Data = decAmount;
            sqlpledgeheader.SqlInsert(sqlconn);
            sqlpledgeheader.CreateDataRow();

            TrlCore_SqlTable_PledgeDetail sqlpledgedetail = new TrlCore_SqlTable_PledgeDetail(context);
            sqlpledgedetail.sqldatabase = sqlvoter.sqldatabase;
            sqlpledgeheader.Nest(sqlpledgedetail);
            sqlpledgedetail.SelectColumn(sqlpledgedetail.PledgeDetailId);
            sqlpledgedetail.SelectColumn(sqlpledgedetail.Amount);
            sqlpledgedetail.SelectColumn(sqlpledgedetail.AmountOpen);
            sqlpledgedetail.SelectColumn(sqlpledgedetail.DateDue);
            sqlpledgedetail.SelectColumn(sqlpledgedetail.PledgeHeaderId);
            sqlpledgedetail.SelectColumn(sqlpledgedetail.VoterId);
            sqlpledgedetail.CreateDataTable();
            // The single detail row is filled directly after CreateDataTable with no SqlInitialize
            // call, then inserted and kept as a row.
            sqlpledgedetail.PledgeHeaderId.Data = sqlpledgeheader.PledgeHeaderId.Data;
            sqlpledgedetail.VoterId.Data = sqlvoter.ContactId.Data;
            sqlpledgedetail.Amount.Data = decAmount;
            sqlpledgedetail.DateDue.Data = datetimeDue;
            sqlpledgedetail.SqlInsert(sqlconn);
            sqlpledgedetail.CreateDataRow();

            return sqlpledgeheader;
        }

        /// <summary>
        /// Returns all public properties of the runtime type, plus all of its instance fields,
        /// public and non-public. That includes the protected backing fields and the Legacy_ fields
        /// that carry attributes.
        /// </summary>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }

        /// <summary>
        /// Calls GetInstance_PledgeHeader with this table only while no extension is held, so
        /// repeated calls do not request it again.
        /// </summary>
        public override void CreateTableExtension()
        {
            if (_TableExtension == null)
            {
                context.global.TableExtensions.GetInstance_PledgeHeader(this);
            }
            return;
        }

        /// <summary>
        /// Declares foreign keys from VoterId to CL005500 of TB005498 and from EventId to CL011279
        /// of TB011277.
        /// </summary>
        public override void DefineConstraints()
        {
            DefineConstraint_Foreign(VoterId, "TB005498", "CL005500");
            DefineConstraint_Foreign(EventId, "TB011277", "CL011279");
            return;
        }

        /// <summary>
        /// Adds indexes on the two foreign-key columns declared in DefineConstraints.
        /// </summary>
        public override void DefineIndexes()
        {
            DefineIndex(this.VoterId);
            DefineIndex(this.EventId);
        }

        /// <summary>
        /// Deletes every pledge-document row whose OwnerId equals the given id, using a fresh table
        /// object on sqlconn. It ignores whatever rows this instance holds.
        /// </summary>
        public void DeletePledgeDocuments(ExtCore_SqlConn sqlconn, int intPledgeHeaderID )
        {
            TrlCore_SqlTable_PledgeDocument sqlpledgedocument = new TrlCore_SqlTable_PledgeDocument(context);
            sqlpledgedocument.AltWhere(sqlpledgedocument.OwnerId, "=", intPledgeHeaderID);
            sqlpledgedocument.SqlDelete(sqlconn);
            return;
        }

        /// <summary>
        /// Marks the voter, address, household, event and primary-contact columns used for merging
        /// as selected. The voter with its primary contact, household and address joins, and the
        /// event join, must already exist, as JoinSearchTables sets them up; otherwise these lines
        /// dereference null.
        /// </summary>
        public void EnsureSelected_MergeFields()
        {
            base.EnsureSelected(sqlvoter.CreateDate);
            base.EnsureSelected(sqlvoter.Title);
            base.EnsureSelected(sqlvoter.NickName);
            base.EnsureSelected(sqlvoter.FirstName);
            base.EnsureSelected(sqlvoter.MiddleName);
            base.EnsureSelected(sqlvoter.LastName);
            base.EnsureSelected(sqlvoter.sqladdressDefaultDisplay.StreetCityStateZipBlock);
            base.EnsureSelected(sqlvoter.sqladdressDefaultDisplay.Street);
            base.EnsureSelected(sqlvoter.sqladdressDefaultDisplay.Street2);
            base.EnsureSelected(sqlvoter.sqladdressDefaultDisplay.Street3);
            base.EnsureSelected(sqlvoter.sqladdressDefaultDisplay.City);
            base.EnsureSelected(sqlvoter.sqladdressDefaultDisplay.State);
            base.EnsureSelected(sqlvoter.sqladdressDefaultDisplay.County);
            base.EnsureSelected(sqlvoter.sqladdressDefaultDisplay.ZipCode);
            base.EnsureSelected(sqlvoter.sqladdressHome.StreetCityStateZipBlock);
            base.EnsureSelected(sqlvoter.sqladdressHome.Street);
            base.EnsureSelected(sqlvoter.sqladdressHome.Street2);
            base.EnsureSelected(sqlvoter.sqladdressHome.Street3);
            base.EnsureSelected(sqlvoter.sqladdressHome.City);
            base.EnsureSelected(sqlvoter.sqladdressHome.State);
            base.EnsureSelected(sqlvoter.sqladdressHome.County);
            base.EnsureSelected(sqlvoter.sqladdressHome.ZipCode);
            base.EnsureSelected(sqlvoter.sqladdressMailing.StreetCityStateZipBlock);
            base.EnsureSelected(sqlvoter.sqladdressMailing.Street);
            base.EnsureSelected(sqlvoter.sqladdressMailing.Street2);
            base.EnsureSelected(sqlvoter.sqladdressMailing.Street3);
            base.EnsureSelected(sqlvoter.sqladdressMailing.City);
            base.EnsureSelected(sqlvoter.sqladdressMailing.State);
            base.EnsureSelected(sqlvoter.sqladdressMailing.County);
            base.EnsureSelected(sqlvoter.sqladdressMailing.ZipCode);
            base.EnsureSelected(sqlvoter.sqladdressWork.StreetCityStateZipBlock);
            base.EnsureSelected(sqlvoter.sqladdressWork.Street);
            base.EnsureSelected(sqlvoter.sqladdressWork.Street2);
            base.EnsureSelected(sqlvoter.sqladdressWork.Street3);
            base.EnsureSelected(sqlvoter.sqladdressWork.City);
            base.EnsureSelected(sqlvoter.sqladdressWork.State);
            base.EnsureSelected(sqlvoter.sqladdressWork.County);
            base.EnsureSelected(sqlvoter.sqladdressWork.ZipCode);
            base.EnsureSelected(sqlvoter.sqlhousehold.EnvelopeName);
            base.EnsureSelected(sqlvoter.sqlhousehold.HouseholdName);
            base.EnsureSelected(sqlvoter.sqlhousehold.SalutationName);
            base.EnsureSelected(this.PledgeNote);
            base.EnsureSelected(this.PledgeDate);
            base.EnsureSelected(this.PledgeStrength);
            base.EnsureSelected(this.FirstScheduledPaymentDate);
            base.EnsureSelected(this.LastScheduledPaymentDate);
            base.EnsureSelected(this.Amount);
            base.EnsureSelected(this.AmountOpen);
            base.EnsureSelected(this.AmountReceived);
            base.EnsureSelected(sqlevent.EventName);
            base.EnsureSelected(this.sqlvoter.sqlvoterPrimaryContact.Title);
            base.EnsureSelected(this.sqlvoter.sqlvoterPrimaryContact.NickName);
            base.EnsureSelected(this.sqlvoter.sqlvoterPrimaryContact.FirstName);
            base.EnsureSelected(this.sqlvoter.sqlvoterPrimaryContact.MiddleName);
            base.EnsureSelected(this.sqlvoter.sqlvoterPrimaryContact.LastName);
            base.EnsureSelected(this.sqlvoter.sqlvoterPrimaryContact.Suffix);
        }

        /// <summary>
        /// Builds "(amount − received − written off)" from the Amount descriptor's Derivation and
        /// the two methods below. For example, 300, 100 and 50 give 150. The SQL is also passed to
        /// SQLDerivationStringToTextFile_MarkOnly with its source location before it is returned.
        /// </summary>
        public string GetDerivation_AmountOpen()
        {
            string strSql = "(" + Amount.Derivation + "-" + GetDerivation_AmountReceived() + "-" + GetDerivation_AmountWrittenOff() + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSql, ExtCore_Debug.GetSourceLoc());
            return strSql;
        }
        public string GetDerivation_AmountReceived()
        {
            // Sums CL045932 over the TB045928 rows linked through CL045940.
            return this.GetSql_Sum("TB045928", "CL045932", "CL045940", null);
        }
        public string GetDerivation_AmountWrittenOff()
        {
            // The ISNULL(...,0.0) wrapper turns a header with no matching rows into 0. A bare NULL
            // here would make the whole AmountOpen subtraction NULL.
            return "(ISNULL(" + this.GetSql_Sum("TB044002", "CL048923", "CL044007", null) + ",0.0))"; 
        }

        /// <summary>
        /// Takes the smallest CL044009 among the TB044002 rows related to this header through
        /// CL044007, and CL044006 breaks ties. A header with no such rows yields NULL.
        /// </summary>
        public string GetDerivation_FirstScheduledPaymentDate()
        {
            string strSql;
            string strWhere = ExtCore_SqlTable.StringFromRelation(context, "CL044007", "=", this.PledgeHeaderId);
            strSql = "(SELECT TOP (1) (" + "CL044009" + ") FROM TB044002 WHERE " + strWhere + " ORDER BY " + "CL044009" + ", " + "CL044006" + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSql, ExtCore_Debug.GetSourceLoc());
            return strSql;
        }

        /// <summary>
        /// Mirrors the first-date query with both sort keys descending, so it picks the largest
        /// CL044009, and ties fall to the highest CL044006.
        /// </summary>
        public string GetDerivation_LastScheduledPaymentDate()
        {
            string strSql;
            string strWhere = ExtCore_SqlTable.StringFromRelation(context, "CL044007", "=", this.PledgeHeaderId);
            strSql = "(SELECT TOP (1) (" + "CL044009" + ") FROM TB044002 WHERE " + strWhere + " ORDER BY " + "CL044009" + " DESC , " + "CL044006" + " DESC " + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSql, ExtCore_Debug.GetSourceLoc());
            return strSql;
        }
        /// <summary>
        /// Counts the related TB044002 rows, so a header with none gives 0 rather than NULL.
        /// </summary>
        public string GetDerivation_NumberScheduledPayments()
        {
            string strSql;
            string strWhere = ExtCore_SqlTable.StringFromRelation(context, "CL044007", "=", this.PledgeHeaderId);
            strSql = "(SELECT COUNT (*) FROM TB044002 WHERE " + strWhere + ")";
            TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, strSql, ExtCore_Debug.GetSourceLoc());
            return strSql;
        }

        /// <summary>
        /// Day, Month and Year of the PledgeDate column, whose code is CL045946. A NULL PledgeDate
        /// gives NULL for all three.
        /// </summary>
        public string GetDerivation_PledgeDateDay()
        {
            return "(" + "Day(" + "CL045946" + ")" + ")";
        }
        public string GetDerivation_PledgeDateMonth()
        {
            return "(" + "Month(" + "CL045946" + ")" + ")";
        }
        public string GetDerivation_PledgeDateYear()
        {
            return "(" + "Year(" + "CL045946" + ")" + ")";
        }

        /// <summary>
        /// Joins the voter's full name, only when the voter table is joined, with the id in
        /// brackets. With no voter joined and id 42 the result is " [42]", with a leading space.
        /// </summary>
        public override string GetDescription()
        {
            string strDescription = "";

            if (sqlvoter != null) { strDescription += sqlvoter.GetFullNameIfSelected(); }
            strDescription += " [" + PledgeHeaderId.Data.ToString() + "]";
            return strDescription;
        }

        #endregion Common

        #region Joins

        /// <summary>
        /// Links PledgeStrength to StrengthId through JoinOuter with join id 48687. Calling it a
        /// second time throws.
        /// </summary>
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("PledgeStrength", "StrengthId")]
        [JoinTableReference("sqlpledgestrengthtype")]
        [JoinIdentity("PledgeHeader_PledgeStrength")]
        public TrlCore_SqlTable_PledgeStrengthType Join_PledgeStrength()
        { 
            if (sqlpledgestrengthtype != null) { throw new ExtCore_Exception("redundant join request"); }
            sqlpledgestrengthtype = new TrlCore_SqlTable_PledgeStrengthType(context);
            JoinOuter(48687, sqlpledgestrengthtype, PledgeStrength.SqlColName, sqlpledgestrengthtype.StrengthId.SqlColName);
            return sqlpledgestrengthtype;
        }

        /// <summary>
        /// Join_Voter and Join_Voter_AsPrimary both fill sqlvoter through join id 48245, so only
        /// one of them can run per instance, and only once.
        /// </summary>
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("VoterId", "ContactId")]
        [JoinTableReference("sqlvoter")]
        [JoinIdentity("PledgeHeader_Voter")]
        public TrlCore_SqlTable_Voter Join_Voter()
        { 
            if (sqlvoter != null) { throw new ExtCore_Exception("redundant join request"); }
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            Join(48245, sqlvoter, VoterId.SqlColName, sqlvoter.ContactId.SqlColName);
            return sqlvoter;
        }

        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("VoterId", "ContactId")]
        [JoinTableReference("sqlvoter")]
        [JoinIdentity("PledgeHeader_Voter")]
        [JoinTableNameAs("Voter_Primary")]
        public TrlCore_SqlTable_Voter Join_Voter_AsPrimary()
        { 
            if (sqlvoter != null) { throw new ExtCore_Exception("redundant join request"); }
            sqlvoter = new TrlCore_SqlTable_Voter(context);
            // The alias is set before Join, so the joined voter table is referenced under
            // TB008485.
            sqlvoter.TableNameAs = "TB008485";
            Join(48245, sqlvoter, VoterId.SqlColName, sqlvoter.ContactId.SqlColName);
            return sqlvoter;
        }

        /// <summary>
        /// Unlike the other joins, this one passes the descriptors themselves rather than their
        /// column names. Calling it again throws.
        /// </summary>
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("EventId", "EventId")]
        [JoinTableReference("sqlevent")]
        [JoinIdentity("PledgeHeader_Event")]
        public TrlCore_SqlTable_Event JoinOuter_Event()
        {
            if (sqlevent != null) { throw new ExtCore_Exception("redundant join request"); }
            sqlevent = new TrlCore_SqlTable_Event(context);
            JoinOuter(48686, sqlevent, EventId, sqlevent.EventId);
            return sqlevent;
        }

        /// <summary>
        /// Order matters here: the voter join must come before its sub-joins, and the display-name
        /// suffixes tell apart the five address tables, which share one type. Because this method
        /// joins event and strength, a later JoinTableGroup call throws.
        /// </summary>
        public override void JoinSearchTables()
        {
            Join_PledgeStrength();

            Join_Voter_AsPrimary();
            sqlvoter.JoinOuter_VoterRelation_PrimaryContact();
            // The organization join is added only in internal marketing mode.
            if (context.global.IsInternalMarketingMode) { sqlvoter.JoinOuter_Organization(); }

            JoinOuter_Event();

            sqlvoter.JoinOuter_Household();

            sqlvoter.JoinOuter_DefaultDisplayAddress();
            sqlvoter.sqladdressDefaultDisplay.DisplayName = sqlvoter.sqladdressDefaultDisplay.DisplayName + "DefaultDisplay";

            sqlvoter.JoinOuter_HomeAddress();
            sqlvoter.sqladdressHome.DisplayName = sqlvoter.sqladdressHome.DisplayName + "Home";

            sqlvoter.JoinOuter_MailingAddress();
            sqlvoter.sqladdressMailing.DisplayName = sqlvoter.sqladdressMailing.DisplayName + "Mailing";

            sqlvoter.JoinOuter_RegistrationAddress();
            sqlvoter.sqladdressRegistration.DisplayName = sqlvoter.sqladdressRegistration.DisplayName + "Registration";

            sqlvoter.JoinOuter_WorkAddress();
            sqlvoter.sqladdressWork.DisplayName = sqlvoter.sqladdressWork.DisplayName + "Work";
        }

        #endregion Joins

        #region SelectColumns

        /// <summary>
        /// Only group 132447 is known; any other value throws.
        /// </summary>
        public override void SelectColumnGroup(int intSelectColumnGroup)
        {
            switch (intSelectColumnGroup)
            {
                case 132447:
                    SelectColumnGroup_1();
                    break;
                default:
                    throw new ExtCore_Exception();
            }
        }
        public void SelectColumnGroup_1()
        {
            // Only one column group may be selected per instance. The event columns require
            // JoinOuter_Event to have run, for example through either join group.
            if (ColumnGroupSelected != 0) { ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc()); }
            base.SelectColumn(PledgeHeaderId);
            base.SelectColumn(PledgeDate);
            base.SelectColumn(PledgeNote);
            base.SelectColumn(Amount);
            base.SelectColumn(AmountReceived);
            base.SelectColumn(AmountWrittenOff);
            base.SelectColumn(AmountOpen);
            base.SelectColumn(EventId);
            base.SelectColumn(sqlevent.EventId);
            base.SelectColumn(sqlevent.EventName);
            ColumnGroupSelected = 132447;
        }

        #endregion SelectColumns

        #region Load

        /// <summary>
        /// Filters on the given event, orders by the PledgeHeaderId column, and loads the rows
        /// through sqlconn.
        /// </summary>
        public void LoadRowsForEvent(ExtCore_SqlConn sqlconn, int intEventId)
        {
            this.AltWhere(EventId, "=", intEventId);
            this.strOrder = _CL_PledgeHeaderId;
            this.SqlLoad(sqlconn);
        }

        #endregion Load

        #region Joins

        /// <summary>
        /// Group 56448 joins event and strength, and group 132630 joins the event only. Each
        /// records its number in TableGroupJoined.
        /// </summary>
        public override void JoinTableGroup(int intJoinTableGroup)
        {
            switch (intJoinTableGroup)
            {
                case 56448: JoinTableGroup_2(); break;
                case 132630: JoinTableGroup_1(); break;
                default: throw new ExtCore_Exception();
            }
        }

        public void JoinTableGroup_1()
        {
            this.JoinOuter_Event();
            this.TableGroupJoined = 132630;
        }

        public void JoinTableGroup_2()
        {
            this.JoinOuter_Event();
            this.Join_PledgeStrength();
            this.TableGroupJoined = 56448;
        }

        #endregion Joins

        #region Where

        /// <summary>
        /// Adds a parameterized VoterId filter, builds the select, and returns the resulting strSql
        /// without executing it.
        /// </summary>
        public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
        {
            this.Where(VoterId, "=", sqlparmVoterId);
            this.SetSqlSelect();
            return strSql;
        }

        #endregion Where

        #region Order

        /// <summary>
        /// Same as SelectRowsForVoter, but the rows are in date-sequence order by PledgeDate with
        /// PledgeHeaderId as the tie-breaker.
        /// </summary>
        public string SelectRowsForVoter_DateSequence(ExtCore_SqlParm sqlparmVoterId)
        {
            this.Where(VoterId, "=", sqlparmVoterId);
            this.SetDateSequenceOrder(PledgeDate, PledgeHeaderId);
            this.SetSqlSelect();
            return strSql;
        }

        /// <summary>
        /// Lists use date-sequence ordering, while SetDefaultOrder below uses plain SetOrder on the
        /// same two columns.
        /// </summary>
        public override void SetDefaultListOrder()
        {
            this.SetDateSequenceOrder(PledgeDate, PledgeHeaderId);
        }

        public override void SetDefaultOrder()
        {
            this.SetOrder(PledgeDate, PledgeHeaderId);
        }
        #endregion Order

        #region XmrGetText

        public override string XmrGetDetailText()
        {
            return XmrGetDetailText(this.datarecordCurrent);
        }
        /// <summary>
        /// Only DetailTextFormat 53583 is handled. It returns the voter's last-first-middle name
        /// for the record and needs sqlvoter joined; any other format returns a placeholder string.
        /// </summary>
        public override string XmrGetDetailText(ExtCore_DataRecord datarecord)
        {
            string strReturn;
            if (DetailTextFormat == 53583)
            {
                strReturn = sqlvoter.GetLastFirstMiddle(datarecord);
            }
            else
            {
                strReturn = ("<DetailTextFormat not specified in SqlTable>");
            }
            return strReturn;

        }

        public override string XmrGetDisplayText()
        {
            return XmrGetDisplayText(this.datarecordCurrent);
        }
        /// <summary>
        /// Formats the record's PledgeDate for the context culture, then appends " $" and the
        /// amount with two decimals.
        /// </summary>
        public override string XmrGetDisplayText(ExtCore_DataRecord datarecord)
        {
            string strReturn = ExtCore_DateTime.ToString_CultureSensitive(context, PledgeDate.GetGenericData(datarecord)) +
                                      " $" + ExtCore_Decimal.GetFormatted(context, Amount.GetGenericData(datarecord), 2);
            return strReturn;
        }
        #endregion XmrGetText

        #region SetTableInfo

        /// <summary>
        /// Names, id, view and trigger flag are set first, and then SqlInitialize runs on the
        /// configured table.
        /// </summary>
        public override void SetTableInfo()
        {
            TableName = "TB044001";
            TableId = 44001;
            ViewName = "viewPledgeHeader";
            SymbolicName = "PledgeHeader";
            DisplayName = "Pledge Header";
            TriggersSupplied = true;
            this.SqlInitialize();
        }

        #endregion SetTableInfo

    }
}
