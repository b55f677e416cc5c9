/*
 * Describes one import-job table for the ExtCore SQL layer. Each column is a descriptor object
 * that a property getter builds on first use through a base-class factory, from a numeric id, a
 * physical column name and a symbolic name. Most columns map to stored data. LinesImported and
 * NumberRuns are computed by correlated subqueries over the import-run table, and LinesWithErrors
 * is a constant. SetTableInfo names the table and then calls SqlInitialize. DefineConstraints
 * declares a unique key and foreign keys. Each join method attaches one related table at most once
 * and keeps it in a public property, and GetReflectionInfo lets the base class find the columns by
 * reflection.
 */
using ExtCore;
using System;
using System.Data.SqlClient;
using System.Reflection;

namespace TrlCore
{
    /// <summary>
    /// Import jobs as rows: the properties below describe the columns, and the base class turns
    /// those descriptors into SQL for selects, joins and constraints.
    /// </summary>
    [AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_ImportJob : TrlCore_SqlTable
    {
        /// <summary>
        /// Hides the base context with the typed context that this table's joins and extensions
        /// need; the cast throws InvalidCastException if the base holds some other context type.
        /// </summary>
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }

        /// <summary>
        /// Constructors only forward to the base; the optional database and flgSelect arguments are
        /// passed through unchanged.
        /// </summary>
        public TrlCore_SqlTable_ImportJob(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_ImportJob(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }

        public TrlCore_SqlTable_ImportJob(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_ImportJob(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        /// <summary>
        /// One static instance is shared by every ImportJob table object, and the override always
        /// returns that same object, so anything the base stores in it is per class, not per query.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
        public override ExtCore_SqlTableStaticData StaticData { get => _StaticData; }

        /// <summary>
        /// Each descriptor property uses this shape: a protected backing field stays null until the
        /// first get, then the matching factory builds it once and later gets return that same
        /// instance. Subclasses can reach the fields directly, but a field read before its property
        /// has been read is still null.
        /// </summary>
        protected ExtCore_DescBool _Addr1_DefaultDisplay;
        [ColumnDescriptor]
        public ExtCore_DescBool Addr1_DefaultDisplay { get { if (_Addr1_DefaultDisplay == null) _Addr1_DefaultDisplay = CreateDescBool(_ID_Addr1_DefaultDisplay, _CL_Addr1_DefaultDisplay, "Addr1_DefaultDisplay"); return _Addr1_DefaultDisplay; } }
        protected ExtCore_DescBool _Addr1_Former;
        [ColumnDescriptor]
        public ExtCore_DescBool Addr1_Former { get { if (_Addr1_Former == null) _Addr1_Former = CreateDescBool(_ID_Addr1_Former, _CL_Addr1_Former, "Addr1_Former"); return _Addr1_Former; } }
        protected ExtCore_DescBool _Addr1_Mailing;
        [ColumnDescriptor]
        public ExtCore_DescBool Addr1_Mailing { get { if (_Addr1_Mailing == null) _Addr1_Mailing = CreateDescBool(_ID_Addr1_Mailing, _CL_Addr1_Mailing, "Addr1_Mailing"); return _Addr1_Mailing; } }
        protected ExtCore_DescBool _Addr1_MainHome;
        [ColumnDescriptor]
        public ExtCore_DescBool Addr1_MainHome { get { if (_Addr1_MainHome == null) _Addr1_MainHome = CreateDescBool(_ID_Addr1_MainHome, _CL_Addr1_MainHome, "Addr1_MainHome"); return _Addr1_MainHome; } }
        protected ExtCore_DescBool _Addr1_MainWork;
        [ColumnDescriptor]
        public ExtCore_DescBool Addr1_MainWork { get { if (_Addr1_MainWork == null) _Addr1_MainWork = CreateDescBool(_ID_Addr1_MainWork, _CL_Addr1_MainWork, "Addr1_MainWork"); return _Addr1_MainWork; } }
        protected ExtCore_DescBool _Addr1_OtherHome;
        [ColumnDescriptor]
        public ExtCore_DescBool Addr1_OtherHome { get { if (_Addr1_OtherHome == null) _Addr1_OtherHome = CreateDescBool(_ID_Addr1_OtherHome, _CL_Addr1_OtherHome, "Addr1_OtherHome"); return _Addr1_OtherHome; } }
        protected ExtCore_DescBool _Addr1_OtherWork;
        [ColumnDescriptor]
        public ExtCore_DescBool Addr1_OtherWork { get { if (_Addr1_OtherWork == null) _Addr1_OtherWork = CreateDescBool(_ID_Addr1_OtherWork, _CL_Addr1_OtherWork, "Addr1_OtherWork"); return _Addr1_OtherWork; } }
        protected ExtCore_DescBool _Addr1_Registration;
        [ColumnDescriptor]
        public ExtCore_DescBool Addr1_Registration { get { if (_Addr1_Registration == null) _Addr1_Registration = CreateDescBool(_ID_Addr1_Registration, _CL_Addr1_Registration, "Addr1_Registration"); return _Addr1_Registration; } }
        /// <summary>
        /// The eight Addr2 boolean flags mirror the Addr1 flags, and each one's id is exactly ten
        /// above its Addr1 counterpart: for example Addr1_MainHome is 54183 and Addr2_MainHome is
        /// 54193.
        /// </summary>
        protected ExtCore_DescBool _Addr2_DefaultDisplay;
        [ColumnDescriptor]
        public ExtCore_DescBool Addr2_DefaultDisplay { get { if (_Addr2_DefaultDisplay == null) _Addr2_DefaultDisplay = CreateDescBool(_ID_Addr2_DefaultDisplay, _CL_Addr2_DefaultDisplay, "Addr2_DefaultDisplay"); return _Addr2_DefaultDisplay; } }
        protected ExtCore_DescBool _Addr2_Former;
        [ColumnDescriptor]
        public ExtCore_DescBool Addr2_Former { get { if (_Addr2_Former == null) _Addr2_Former = CreateDescBool(_ID_Addr2_Former, _CL_Addr2_Former, "Addr2_Former"); return _Addr2_Former; } }
        protected ExtCore_DescBool _Addr2_Mailing;
        [ColumnDescriptor]
        public ExtCore_DescBool Addr2_Mailing { get { if (_Addr2_Mailing == null) _Addr2_Mailing = CreateDescBool(_ID_Addr2_Mailing, _CL_Addr2_Mailing, "Addr2_Mailing"); return _Addr2_Mailing; } }
        protected ExtCore_DescBool _Addr2_MainHome;
        [ColumnDescriptor]
        public ExtCore_DescBool Addr2_MainHome { get { if (_Addr2_MainHome == null) _Addr2_MainHome = CreateDescBool(_ID_Addr2_MainHome, _CL_Addr2_MainHome, "Addr2_MainHome"); return _Addr2_MainHome; } }
        protected ExtCore_DescBool _Addr2_MainWork;
        [ColumnDescriptor]
        public ExtCore_DescBool Addr2_MainWork { get { if (_Addr2_MainWork == null) _Addr2_MainWork = CreateDescBool(_ID_Addr2_MainWork, _CL_Addr2_MainWork, "Addr2_MainWork"); return _Addr2_MainWork; } }
        protected ExtCore_DescBool _Addr2_OtherHome;
        [ColumnDescriptor]
        public ExtCore_DescBool Addr2_OtherHome { get { if (_Addr2_OtherHome == null) _Addr2_OtherHome = CreateDescBool(_ID_Addr2_OtherHome, _CL_Addr2_OtherHome, "Addr2_OtherHome"); return _Addr2_OtherHome; } }
        protected ExtCore_DescBool _Addr2_OtherWork;
        [ColumnDescriptor]
        public ExtCore_DescBool Addr2_OtherWork { get { if (_Addr2_OtherWork == null) _Addr2_OtherWork = CreateDescBool(_ID_Addr2_OtherWork, _CL_Addr2_OtherWork, "Addr2_OtherWork"); return _Addr2_OtherWork; } }
        protected ExtCore_DescBool _Addr2_Registration;
        [ColumnDescriptor]
        public ExtCore_DescBool Addr2_Registration { get { if (_Addr2_Registration == null) _Addr2_Registration = CreateDescBool(_ID_Addr2_Registration, _CL_Addr2_Registration, "Addr2_Registration"); return _Addr2_Registration; } }
        protected ExtCore_DescBool _BulkLoadMode;
        [ColumnDescriptor]
        public ExtCore_DescBool BulkLoadMode { get { if (_BulkLoadMode == null) _BulkLoadMode = CreateDescBool(_ID_BulkLoadMode, _CL_BulkLoadMode, "BulkLoadMode"); return _BulkLoadMode; } }
        protected ExtCore_DescBool _DistinctValuesOnly;
        [ColumnDescriptor]
        public ExtCore_DescBool DistinctValuesOnly { get { if (_DistinctValuesOnly == null) _DistinctValuesOnly = CreateDescBool(_ID_DistinctValuesOnly, _CL_DistinctValuesOnly, "DistinctValuesOnly"); return _DistinctValuesOnly; } }
        /// <summary>
        /// These id and column-name constants sit next to their descriptor instead of in the
        /// grouped blocks below. Because they are const, where they are declared has no effect on
        /// initialization.
        /// </summary>
        protected ExtCore_DescBool _IncludeSOSNumberInSearch;
        public const Int32 _ID_IncludeSOSNumberInSearch = 56389;
        public const string _CL_IncludeSOSNumberInSearch = "CL056389";
        [ColumnDescriptor]
        public ExtCore_DescBool IncludeSOSNumberInSearch { get { if (_IncludeSOSNumberInSearch == null) _IncludeSOSNumberInSearch = CreateDescBool(_ID_IncludeSOSNumberInSearch, _CL_IncludeSOSNumberInSearch, "IncludeSOSNumberInSearch"); return _IncludeSOSNumberInSearch; } }
        protected ExtCore_DescBool _LowestIsPrimary;
        public const Int32 _ID_LowestIsPrimary = 56387;
        public const string _CL_LowestIsPrimary = "CL056387";
        [ColumnDescriptor]
        public ExtCore_DescBool LowestIsPrimary { get { if (_LowestIsPrimary == null) _LowestIsPrimary = CreateDescBool(_ID_LowestIsPrimary, _CL_LowestIsPrimary, "LowestIsPrimary"); return _LowestIsPrimary; } }
        protected ExtCore_DescBool _MarkPotentialDuplicates;
        public const Int32 _ID_MarkPotentialDuplicates = 56388;
        public const string _CL_MarkPotentialDuplicates = "CL056388";
        [ColumnDescriptor]
        public ExtCore_DescBool MarkPotentialDuplicates { get { if (_MarkPotentialDuplicates == null) _MarkPotentialDuplicates = CreateDescBool(_ID_MarkPotentialDuplicates, _CL_MarkPotentialDuplicates, "MarkPotentialDuplicates"); return _MarkPotentialDuplicates; } }
        protected ExtCore_DescBool _MergeDuringImport;
        [ColumnDescriptor]
        public ExtCore_DescBool MergeDuringImport { get { if (_MergeDuringImport == null) _MergeDuringImport = CreateDescBool(_ID_MergeDuringImport, _CL_MergeDuringImport, "MergeDuringImport"); return _MergeDuringImport; } }
        protected ExtCore_DescBool _NotifyWhenJobCompletes;
        public const Int32 _ID_NotifyWhenJobCompletes = 54282;
        public const string _CL_NotifyWhenJobCompletes = "CL054282";
        [ColumnDescriptor]
        public ExtCore_DescBool NotifyWhenJobCompletes { get { if (_NotifyWhenJobCompletes == null) _NotifyWhenJobCompletes = CreateDescBool(_ID_NotifyWhenJobCompletes, _CL_NotifyWhenJobCompletes, "NotifyWhenJobCompletes"); return _NotifyWhenJobCompletes; } }
        protected ExtCore_DescBool _NotifyWhenJobStarts;
        public const Int32 _ID_NotifyWhenJobStarts = 54281;
        public const string _CL_NotifyWhenJobStarts = "CL054281";
        [ColumnDescriptor]
        public ExtCore_DescBool NotifyWhenJobStarts { get { if (_NotifyWhenJobStarts == null) _NotifyWhenJobStarts = CreateDescBool(_ID_NotifyWhenJobStarts, _CL_NotifyWhenJobStarts, "NotifyWhenJobStarts"); return _NotifyWhenJobStarts; } }
        protected ExtCore_DescBool _SubmittedByDeveloper;
        public const Int32 _ID_SubmittedByDeveloper = 54284;
        public const string _CL_SubmittedByDeveloper = "CL054284";
        [ColumnDescriptor]
        public ExtCore_DescBool SubmittedByDeveloper { get { if (_SubmittedByDeveloper == null) _SubmittedByDeveloper = CreateDescBool(_ID_SubmittedByDeveloper, _CL_SubmittedByDeveloper, "SubmittedByDeveloper"); return _SubmittedByDeveloper; } }
        protected ExtCore_DescBool _TwoPartySpecial_OnlyUpdate;
        [ColumnDescriptor]
        public ExtCore_DescBool TwoPartySpecial_OnlyUpdate { get { if (_TwoPartySpecial_OnlyUpdate == null) _TwoPartySpecial_OnlyUpdate = CreateDescBool(_ID_TwoPartySpecial_OnlyUpdate, _CL_TwoPartySpecial_OnlyUpdate, "TwoPartySpecial_OnlyUpdate"); return _TwoPartySpecial_OnlyUpdate; } }
        protected ExtCore_DescBool _UseColumnNameInLogArray;
        [ColumnDescriptor]
        public ExtCore_DescBool UseColumnNameInLogArray { get { if (_UseColumnNameInLogArray == null) _UseColumnNameInLogArray = CreateDescBool(_ID_UseColumnNameInLogArray, _CL_UseColumnNameInLogArray, "UseColumnNameInLogArray"); return _UseColumnNameInLogArray; } }
        /// <summary>
        /// Each column name constant repeats its id, padded with zeros to six digits behind the CL
        /// prefix; for example id 54187 goes with "CL054187". Keep the pair in step when adding a
        /// column, because the getter passes both to the factory.
        /// </summary>
        public const Int32 _ID_Addr1_DefaultDisplay = 54187;
        public const Int32 _ID_Addr1_Former = 54190;
        public const Int32 _ID_Addr1_Mailing = 54188;
        public const Int32 _ID_Addr1_MainHome = 54183;
        public const Int32 _ID_Addr1_MainWork = 54185;
        public const Int32 _ID_Addr1_OtherHome = 54184;
        public const Int32 _ID_Addr1_OtherWork = 54186;
        public const Int32 _ID_Addr1_Registration = 54189;
        public const Int32 _ID_Addr2_DefaultDisplay = 54197;
        public const Int32 _ID_Addr2_Former = 54200;
        public const Int32 _ID_Addr2_Registration = 54199;
        public const Int32 _ID_Addr2_Mailing = 54198;
        public const Int32 _ID_Addr2_MainHome = 54193;
        public const Int32 _ID_Addr2_MainWork = 54195;
        public const Int32 _ID_Addr2_OtherHome = 54194;
        public const Int32 _ID_Addr2_OtherWork = 54196;
        public const Int32 _ID_BulkLoadMode = 54180;
        public const Int32 _ID_DistinctValuesOnly = 54182;
        public const Int32 _ID_MergeDuringImport = 54178;
        public const Int32 _ID_TwoPartySpecial_OnlyUpdate = 54201;
        public const Int32 _ID_UseColumnNameInLogArray = 54181;
        /// <summary>
        /// Physical column names for the ids above; a typo here changes the column that the SQL
        /// addresses, while the symbolic name passed beside it stays the same.
        /// </summary>
        public const string _CL_Addr1_DefaultDisplay = "CL054187";
        public const string _CL_Addr1_Former = "CL054190";
        public const string _CL_Addr1_Mailing = "CL054188";
        public const string _CL_Addr1_MainHome = "CL054183";
        public const string _CL_Addr1_MainWork = "CL054185";
        public const string _CL_Addr1_OtherHome = "CL054184";
        public const string _CL_Addr1_OtherWork = "CL054186";
        public const string _CL_Addr1_Registration = "CL054189";
        public const string _CL_Addr2_DefaultDisplay = "CL054197";
        public const string _CL_Addr2_Former = "CL054200";
        public const string _CL_Addr2_Mailing = "CL054198";
        public const string _CL_Addr2_MainHome = "CL054193";
        public const string _CL_Addr2_MainWork = "CL054195";
        public const string _CL_Addr2_OtherHome = "CL054194";
        public const string _CL_Addr2_OtherWork = "CL054196";
        public const string _CL_Addr2_Registration = "CL054199";
        public const string _CL_BulkLoadMode = "CL054180";
        public const string _CL_DistinctValuesOnly = "CL054182";
        public const string _CL_MergeDuringImport = "CL054178";
        public const string _CL_UseColumnNameInLogArray = "CL054181";
        public const string _CL_TwoPartySpecial_OnlyUpdate = "CL054201";
        /// <summary>
        /// LargeDateTime is set inside the creation branch, so it is applied once when the
        /// descriptor is built and not again on later gets; the other four date columns below do
        /// the same.
        /// </summary>
        protected ExtCore_DescDateTime _DateProcessingCompleted;
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateProcessingCompleted { get { if (_DateProcessingCompleted == null) { _DateProcessingCompleted = CreateDescDateTime(_ID_DateProcessingCompleted, _CL_DateProcessingCompleted, "DateProcessingCompleted"); _DateProcessingCompleted.LargeDateTime = true; } return _DateProcessingCompleted; } }
        protected ExtCore_DescDateTime _DateProcessingStarted;
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateProcessingStarted { get { if (_DateProcessingStarted == null) { _DateProcessingStarted = CreateDescDateTime(_ID_DateProcessingStarted, _CL_DateProcessingStarted, "DateProcessingStarted"); _DateProcessingStarted.LargeDateTime = true; } return _DateProcessingStarted; } }
        protected ExtCore_DescDateTime _DateUploadCompleted;
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateUploadCompleted { get { if (_DateUploadCompleted == null) { _DateUploadCompleted = CreateDescDateTime(_ID_DateUploadCompleted, _CL_DateUploadCompleted, "DateUploadCompleted"); _DateUploadCompleted.LargeDateTime = true; } return _DateUploadCompleted; } }
        protected ExtCore_DescDateTime _DateUploadStarted;
        [ColumnDescriptor]
        public ExtCore_DescDateTime DateUploadStarted { get { if (_DateUploadStarted == null) { _DateUploadStarted = CreateDescDateTime(_ID_DateUploadStarted, _CL_DateUploadStarted, "DateUploadStarted"); _DateUploadStarted.LargeDateTime = true; } return _DateUploadStarted; } }
        protected ExtCore_DescDateTime _FileDate;
        [ColumnDescriptor]
        public ExtCore_DescDateTime FileDate { get { if (_FileDate == null) { _FileDate = CreateDescDateTime(_ID_FileDate, _CL_FileDate, "FileDate"); _FileDate.LargeDateTime = true; } return _FileDate; } }
        /// <summary>
        /// Address-type integers for the two address slots. Their ids (54191, 54192) sit between
        /// the Addr1 and Addr2 flag ranges rather than following the plus-ten pattern.
        /// </summary>
        protected ExtCore_DescInteger _Addr1_AddressType;

        [ColumnDescriptor]
        public ExtCore_DescInteger Addr1_AddressType { get { if (_Addr1_AddressType == null) _Addr1_AddressType = CreateDescInteger(_ID_Addr1_AddressType, _CL_Addr1_AddressType, "Addr1_AddressType"); return _Addr1_AddressType; } }
        protected ExtCore_DescInteger _Addr2_AddressType;

        [ColumnDescriptor]
        public ExtCore_DescInteger Addr2_AddressType { get { if (_Addr2_AddressType == null) _Addr2_AddressType = CreateDescInteger(_ID_Addr2_AddressType, _CL_Addr2_AddressType, "Addr2_AddressType"); return _Addr2_AddressType; } }
        public const Int32 _ID_Addr2_AddressType = 54192;
        public const Int32 _ID_Addr1_AddressType = 54191;
        public const Int32 _ID_DateProcessingCompleted = 51288;
        public const Int32 _ID_DateProcessingStarted = 51289;
        public const Int32 _ID_DateUploadCompleted = 51286;
        public const Int32 _ID_DateUploadStarted = 51287;
        public const Int32 _ID_FileDate = 51290;
        public const Int32 _ID_FileName = 51291;
        public const Int32 _ID_FileSize = 51292;
        public const Int32 _ID_ImportJobId = 51293;
        public const Int32 _ID_ImportJobStatusId = 51300;
        public const Int32 _ID_ImportTypeId = 51320;
        public const Int32 _ID_JobQueueTypeId = 56386;
        public const Int32 _ID_LatestImportRunId = 54274;
        public const Int32 _ID_LinesImported = 54158;
        public const Int32 _ID_LinesInFile = 51294;
        public const Int32 _ID_LinesProcessed_Retired = 51296;
        public const Int32 _ID_LinesUploaded = 51295;
        public const Int32 _ID_LinesWithError_Retired = 51297;
        public const Int32 _ID_LinesWithErrors = 54159;
        public const Int32 _ID_MapDefinition = 54173;
        public const Int32 _ID_MergePrecisionLevel = 54179;
        public const Int32 _ID_NumberRuns = 54157;
        public const Int32 _ID_ProcessVoterId = 51298;
        public const Int32 _ID_ReviewThreshold = 54276;
        public const Int32 _ID_SourceAttributeId = 51321;
        public const Int32 _ID_UploadVoterId = 51299;
        public const string _CL_Addr1_AddressType = "CL054191";
        public const string _CL_Addr2_AddressType = "CL054192";
        public const string _CL_DateProcessingCompleted = "CL051288";
        public const string _CL_DateProcessingStarted = "CL051289";
        public const string _CL_DateUploadCompleted = "CL051286";
        public const string _CL_DateUploadStarted = "CL051287";
        public const string _CL_FileDate = "CL051290";
        public const string _CL_FileName = "CL051291";
        public const string _CL_FileSize = "CL051292";
        public const string _CL_ImportJobId = "CL051293";
        public const string _CL_ImportJobStatusId = "CL051300";
        public const string _CL_ImportTypeId = "CL051320";
        public const string _CL_JobQueueTypeId = "CL056386";
        public const string _CL_LatestImportRunId = "CL054274";
        public const string _CL_LinesImported = "CL054158";
        public const string _CL_LinesInFile = "CL051294";
        public const string _CL_LinesProcessed_Retired = "CL051296";
        public const string _CL_LinesUploaded = "CL051295";
        public const string _CL_LinesWithError_Retired = "CL051297";
        public const string _CL_LinesWithErrors = "CL054159";
        public const string _CL_MapDefinition = "CL054173";
        public const string _CL_MergePrecisionLevel = "CL054179";
        public const string _CL_NumberRuns = "CL054157";
        public const string _CL_ProcessVoterId = "CL051298";
        public const string _CL_ReviewThreshold = "CL054276";
        public const string _CL_SourceAttributeId = "CL051321";
        public const string _CL_UploadVoterId = "CL051299";

        /// <summary>
        /// Backing field for the table's identity key.
        /// </summary>
        protected ExtCore_DescInteger _ImportJobId;

        /// <summary>
        /// Uses the identity factory instead of CreateDescInteger, which marks this column as the
        /// one generated by the database and the one the other tables relate on.
        /// </summary>
        [IdentityKey]
        [ColumnDescriptor]
        public ExtCore_DescInteger ImportJobId
        {
            get
            {
                if (_ImportJobId == null)
                    _ImportJobId = CreateDescInteger_Identity(_ID_ImportJobId, _CL_ImportJobId, "ImportJobId"); 

                return _ImportJobId;
            }
        }
        protected ExtCore_DescInteger _ImportJobStatusId;
        [ColumnDescriptor]
        public ExtCore_DescInteger ImportJobStatusId { get { if (_ImportJobStatusId == null) _ImportJobStatusId = CreateDescInteger(_ID_ImportJobStatusId, _CL_ImportJobStatusId, "ImportJobStatusId"); return _ImportJobStatusId; } }

        protected ExtCore_DescInteger _ImportTypeId;
        /// <summary>
        /// ImportTypeId is nullable. Join_ImportType below is an inner join, so a query that uses
        /// that join leaves out jobs whose type is null.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger ImportTypeId { get { if (_ImportTypeId == null) { _ImportTypeId = CreateDescInteger(_ID_ImportTypeId, _CL_ImportTypeId, "ImportTypeId"); _ImportTypeId.NullAllowed = true; } return _ImportTypeId; } }
        protected ExtCore_DescInteger _JobQueueTypeId;
        [ColumnDescriptor]
        public ExtCore_DescInteger JobQueueTypeId { get { if (_JobQueueTypeId == null) _JobQueueTypeId = CreateDescInteger(_ID_JobQueueTypeId, _CL_JobQueueTypeId, "JobQueueTypeId"); return _JobQueueTypeId; } }

        protected ExtCore_DescInteger _LatestImportRunId;
        /// <summary>
        /// Nullable so that a job can exist before any run is recorded; JoinOuter_ImportRun links
        /// through this column with an outer join, which keeps those jobs.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger LatestImportRunId { get { if (_LatestImportRunId == null) { _LatestImportRunId = CreateDescInteger(_ID_LatestImportRunId, _CL_LatestImportRunId, "LatestImportRunId"); _LatestImportRunId.NullAllowed = true; } return _LatestImportRunId; } }
        protected ExtCore_DescInteger _LinesImported;
        /// <summary>
        /// Virtual column whose value comes from a derivation lambda instead of a stored field. The
        /// lambda creates a fresh import-run table object and relates its ImportJobId to this
        /// table's ImportJobId column. It yields a parenthesised subquery of the form (SELECT SUM
        /// (runs.LinesImported) FROM runs WHERE runs.ImportJobId = job.ImportJobId). Under standard
        /// SQL, a job with no runs gives NULL here, not 0.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger LinesImported { get { if (_LinesImported == null) _LinesImported = CreateDescInteger(_ID_LinesImported, _CL_LinesImported, "LinesImported", () => { TrlCore_SqlTable_ImportRun s = new TrlCore_SqlTable_ImportRun(context); string sWhere = StringFromRelation(context, s.ImportJobId, "=", ImportJobId.SqlColName); return "(SELECT SUM (" + s.LinesImported.SqlColName + ") " + s.GetSql_FromClause() + " WHERE " + sWhere + ")";  }); return _LinesImported; } }
        protected ExtCore_DescInteger _LinesInFile;
        
        [ColumnDescriptor]
        public ExtCore_DescInteger LinesInFile { get { if (_LinesInFile == null) _LinesInFile = CreateDescInteger(_ID_LinesInFile, _CL_LinesInFile, "LinesInFile"); return _LinesInFile; } }

        protected ExtCore_DescInteger _LinesProcessed;

        /// <summary>
        /// Retired column kept only through its attribute, which carries the old id and column
        /// name. The field is private and never assigned, so the non-public field scan in
        /// GetReflectionInfo is what lets the base class see it.
        /// </summary>
        [RetiredColumnDescriptor(_ID_LinesProcessed_Retired, _CL_LinesProcessed_Retired)]
        private readonly ExtCore_DescInteger LinesProcessed_Retired;
        
        protected ExtCore_DescInteger _LinesUploaded;
        [ColumnDescriptor]
        public ExtCore_DescInteger LinesUploaded { get { if (_LinesUploaded == null) _LinesUploaded = CreateDescInteger(_ID_LinesUploaded, _CL_LinesUploaded, "LinesUploaded"); return _LinesUploaded; } }
        protected ExtCore_DescInteger _LinesWithErrors;
        /// <summary>
        /// Virtual column whose derivation is the fixed SQL text "(0)", so every row reports zero
        /// whatever the runs contain.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger LinesWithErrors
        {   get
            {
                // A local function is used as the derivation delegate instead of a lambda; the
                // factory receives it and calls it when it needs the SQL text.
                string GetDerivation()
                {
                    return "(0)";
                }

                if (_LinesWithErrors == null)
                    _LinesWithErrors = CreateDescInteger(_ID_LinesWithErrors, _CL_LinesWithErrors, "LinesWithErrors", GetDerivation);

                return _LinesWithErrors;
            }
        }

        /// <summary>
        /// Second retired column, kept through its attribute and found the same way as
        /// LinesProcessed_Retired above.
        /// </summary>
        [RetiredColumnDescriptor(_ID_LinesWithError_Retired, _CL_LinesWithError_Retired)]
        private readonly ExtCore_DescInteger LinesWithError_Retired;

        protected ExtCore_DescInteger _MergePrecisionLevel;
        [ColumnDescriptor]
        public ExtCore_DescInteger MergePrecisionLevel { get { if (_MergePrecisionLevel == null) _MergePrecisionLevel = CreateDescInteger(_ID_MergePrecisionLevel, _CL_MergePrecisionLevel, "MergePrecisionLevel"); return _MergePrecisionLevel; } }

        protected ExtCore_DescInteger _NumberRuns;
        /// <summary>
        /// Counts the job's runs with a correlated COUNT (*) subquery on the same relation as
        /// LinesImported. Unlike the SUM there, this gives 0, not NULL, for a job with no runs.
        /// </summary>
        [VirtualColumnDescriptor]
        public ExtCore_DescInteger NumberRuns { get { if (_NumberRuns == null) _NumberRuns = CreateDescInteger(_ID_NumberRuns, _CL_NumberRuns, "NumberRuns", () => { TrlCore_SqlTable_ImportRun s = new TrlCore_SqlTable_ImportRun(context); string sWhere = StringFromRelation(context, s.ImportJobId, "=", ImportJobId.SqlColName); return "(SELECT COUNT (*) " + s.GetSql_FromClause() + " WHERE " + sWhere + ")"; }); return _NumberRuns; } }
        protected ExtCore_DescInteger _SubmittedByDeveloperUserId;
        public const Int32 _ID_SubmittedByDeveloperUserId = 54285;
        public const string _CL_SubmittedByDeveloperUserId = "CL054285";
        /// <summary>
        /// Nullable, unlike the SubmittedByDeveloper flag, which takes the default from
        /// CreateDescBool.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger SubmittedByDeveloperUserId { get { if (_SubmittedByDeveloperUserId == null) { _SubmittedByDeveloperUserId = CreateDescInteger(_ID_SubmittedByDeveloperUserId, _CL_SubmittedByDeveloperUserId, "SubmittedByDeveloperUserId"); _SubmittedByDeveloperUserId.NullAllowed = true; } return _SubmittedByDeveloperUserId; } }
        protected ExtCore_DescInteger _SubmittedByUserId;
        public const Int32 _ID_SubmittedByUserId = 54283;
        public const string _CL_SubmittedByUserId = "CL054283";
        [ColumnDescriptor]
        public ExtCore_DescInteger SubmittedByUserId { get { if (_SubmittedByUserId == null) { _SubmittedByUserId = CreateDescInteger(_ID_SubmittedByUserId, _CL_SubmittedByUserId, "SubmittedByUserId"); _SubmittedByUserId.NullAllowed = true; } return _SubmittedByUserId; } }

        protected ExtCore_DescInteger _ProcessContactId;
        /// <summary>
        /// The property is named ProcessContactId but is built from the ProcessVoterId constants,
        /// so its stored column is CL051298. Renaming the property leaves the database column
        /// unchanged.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger ProcessContactId { get { if (_ProcessContactId == null) { _ProcessContactId = CreateDescInteger(_ID_ProcessVoterId, _CL_ProcessVoterId, "ProcessContactId"); _ProcessContactId.NullAllowed = true; } return _ProcessContactId; } }

        protected ExtCore_DescInteger _ReviewThreshold;
        [ColumnDescriptor]
        public ExtCore_DescInteger ReviewThreshold { get { if (_ReviewThreshold == null) _ReviewThreshold = CreateDescInteger(_ID_ReviewThreshold, _CL_ReviewThreshold, "ReviewThreshold"); return _ReviewThreshold; } }
        protected ExtCore_DescInteger _SourceAttributeId;
        [ColumnDescriptor]
        public ExtCore_DescInteger SourceAttributeId { get { if (_SourceAttributeId == null) { _SourceAttributeId = CreateDescInteger(_ID_SourceAttributeId, _CL_SourceAttributeId, "SourceAttributeId"); _SourceAttributeId.NullAllowed = true; } return _SourceAttributeId; } }
        protected ExtCore_DescInteger _UploadContactId;
        /// <summary>
        /// Built from the UploadVoterId constants in the same way. Unlike ProcessContactId, it does
        /// not set NullAllowed.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger UploadContactId { get { if (_UploadContactId == null) { _UploadContactId = CreateDescInteger(_ID_UploadVoterId, _CL_UploadVoterId, "UploadContactId"); } return _UploadContactId; } }

        protected ExtCore_DescLong _FileSize;
        /// <summary>
        /// File size uses the long descriptor, so the stored value is not limited to the Int32
        /// range of the other counters.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescLong FileSize { get { if (_FileSize == null) _FileSize = CreateDescLong(_ID_FileSize, _CL_FileSize, "FileSize"); return _FileSize; } }

        protected ExtCore_DescString _FileName;
        /// <summary>
        /// The last factory argument, 1024, is the length passed for the file name column; FileName
        /// is also one of the three columns in the unique constraint.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString FileName { get { if (_FileName == null) _FileName = CreateDescString(_ID_FileName, _CL_FileName, "FileName", 1024); return _FileName; } }

        protected ExtCore_DescString _MapDefinition;
        /// <summary>
        /// The map definition gets a much larger length, 60000, than any other string column here.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString MapDefinition { get { if (_MapDefinition == null) _MapDefinition = CreateDescString(_ID_MapDefinition, _CL_MapDefinition, "MapDefinition", 60000); return _MapDefinition; } }

        /// <summary>
        /// Related-table slots, null until the matching join method runs. Each join method throws
        /// if its slot is already set, so a second join of the same kind on one instance fails.
        /// These setters are public, so assigning a slot from outside also blocks the join.
        /// </summary>
        public TrlCore_SqlTable_ImportJobStatus sqlimportjobstatus { get; set; }
        public TrlCore_SqlTable_ImportType sqlimporttype { get; set; }
        public TrlCore_SqlTable_ImportRun sqlimportrun { get; set; }
        public TrlCore_SqlTable_User sqluser { get; set; }
        #region SetTableInfo

        /// <summary>
        /// Sets the physical table name, numeric table id, view name and display names before
        /// SqlInitialize runs. The table name follows the same zero-padded pattern as the column
        /// names (51284 to "TB051284").
        /// </summary>
        public override void SetTableInfo()
        {
            TableName = "TB051284";
            TableId = 51284;
            ViewName = "viewImportJob";
            DisplayName = "Import Job";
            SymbolicName = "ImportJob";
            TriggersSupplied = false;
            // Called last so that initialization sees the names and flags assigned just above;
            // moving it earlier would run it before TableName and the rest are set.
            SqlInitialize();
        }

        #endregion

        #region Correct

        /// <summary>
        /// Overrides the base correction step with an empty body, so nothing is adjusted for this
        /// table when it is called with a connection.
        /// </summary>
        public override void Correct(ExtCore_SqlConn sqlconn)
        {
        }

        #endregion

        #region CreateTableExtension

        /// <summary>
        /// Builds the table extension only when none exists yet; repeated calls after
        /// _TableExtension is set do nothing.
        /// </summary>
        public override void CreateTableExtension()
        {
            // Passes this table to the global extension registry's import-file factory.
            if (_TableExtension == null)
                context.global.TableExtensions.GetInstance_ImportFile(this);
        }

        #endregion

        #region Constraints

        /// <summary>
        /// Declares the table's constraints by descriptor. Reading each property here also creates
        /// that descriptor if it has not been built yet.
        /// </summary>
        public override void DefineConstraints()
        {
            // Unique over the triple of name, date and size: two jobs may share a file name if
            // their date or size differs, but not all three.
            DefineConstraint_Unique(FileName, FileDate, FileSize);
            // Foreign keys name their target table and column as raw strings. Only the user target
            // goes through ExtCore_TableNames; the others must match the names those tables
            // define.
            DefineConstraint_Foreign(LatestImportRunId, "TB054149", "CL054150");
            DefineConstraint_Foreign(ImportJobStatusId, "TB051308", "CL051310");
            DefineConstraint_Foreign(ImportTypeId, "TB048688", "CL048689");
            DefineConstraint_Foreign(JobQueueTypeId, "TB054256", "CL054257");
            DefineConstraint_Foreign(SourceAttributeId, "TB043303", "CL043300");
            // Only SubmittedByUserId gets a user foreign key here; the developer-user column has
            // none in this list.
            DefineConstraint_Foreign(SubmittedByUserId, ExtCore_TableNames.User, "CL011072");
        }

        #endregion

        #region GetDescription

        /// <summary>
        /// Builds a short label from the file name text and the identity value.
        /// </summary>
        public override string GetDescription()
        {
            // For a job whose FileName is "members.csv" and whose ImportJobId is 42, this returns
            // "members.csv [42]".
            return string.Format("{0} [{1}]", FileName.Text, ImportJobId.Data);
        }

        #endregion

        /// <summary>
        /// Lines still left for a run, computed in memory from the loaded descriptor values rather
        /// than in SQL.
        /// </summary>
        public int GetLineCountForRun()
        {
            // Because LinesWithErrors is derived as "(0)", this comes down to uploaded minus
            // imported: 1000 uploaded and 600 imported gives 400. If imported exceeds uploaded,
            // the result is negative.
            return LinesUploaded.Data - LinesImported.Data - LinesWithErrors.Data;
        }

        #region GetReflectionInfo

        /// <summary>
        /// Gives the base class the members it scans for column and join attributes.
        /// </summary>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // GetType returns the runtime type, so a subclass's members are included too.
            // GetProperties returns public properties only, while the field scan also takes
            // non-public instance fields, which is how the private retired descriptors are
            // reached.
            return (base.GetType().GetProperties(), base.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
        }

        #endregion

        #region SqlJoins

        /// <summary>
        /// Inner join to the job status table on ImportJobStatusId, so each result row carries its
        /// status.
        /// </summary>
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("ImportJobStatusId", "ImportJobStatusId")]
        [JoinTableReference("sqlimportjobstatus")]
        [JoinIdentity("ImportJob_ImportJobStatus")]
        public TrlCore_SqlTable_ImportJobStatus Join_ImportJobStatus()
        {
            // Throws if this instance already has a status join, so the join cannot be added
            // twice.
            if (sqlimportjobstatus != null) throw new ExtCore_Exception("redundant join request");
            sqlimportjobstatus = new TrlCore_SqlTable_ImportJobStatus(context);
            // Joins descriptor to descriptor; the first argument is the numeric join id passed to
            // the base Join.
            Join(55286, sqlimportjobstatus, ImportJobStatusId, sqlimportjobstatus.ImportJobStatusId);
            return sqlimportjobstatus;
        }

        /// <summary>
        /// Inner join to the import type table; see the note on ImportTypeId about jobs with a null
        /// type.
        /// </summary>
        [AutoUpdate]
        [JoinInner]
        [JoinLinkage("ImportTypeId", "ImportTypeId")]
        [JoinTableReference("sqlimporttype")]
        [JoinIdentity("ImportJob_ImportType")]
        public TrlCore_SqlTable_ImportType Join_ImportType()
        {
            // Same single-use rule as the other joins: a second call on one instance throws.
            if (sqlimporttype != null) throw new ExtCore_Exception("redundant join request");
            sqlimporttype = new TrlCore_SqlTable_ImportType(context);
            Join(56357, sqlimporttype, ImportTypeId, sqlimporttype.ImportTypeId);
            return sqlimporttype;
        }

        /// <summary>
        /// Outer join from LatestImportRunId to the run table's ImportRunId, so jobs whose latest
        /// run id is null are kept, with empty run columns.
        /// </summary>
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("LatestImportRunId", "ImportRunId")]
        [JoinTableReference("sqlimportrun")]
        [JoinIdentity("ImportJob_ImportRun")]
        public TrlCore_SqlTable_ImportRun JoinOuter_ImportRun()
        {
            if (sqlimportrun != null) throw new ExtCore_Exception("redundant join request");
            sqlimportrun = new TrlCore_SqlTable_ImportRun(context);
            // This join passes SQL column-name strings, not descriptors, to JoinOuter.
            JoinOuter(55285, sqlimportrun, LatestImportRunId.SqlColName, sqlimportrun.ImportRunId.SqlColName);
            return sqlimportrun;
        }

        /// <summary>
        /// Outer join to the user table on SubmittedByUserId, so jobs with no submitting user are
        /// kept.
        /// </summary>
        [AutoUpdate]
        [JoinOuter]
        [JoinLinkage("SubmittedByUserId", "UserId")]
        [JoinTableReference("sqluser")]
        [JoinIdentity("ImportJob_SubmittedByUser")]
        public TrlCore_SqlTable_User JoinOuter_SubmittedByUser()
        {
            if (sqluser != null) throw new ExtCore_Exception("redundant join request");
            sqluser = new TrlCore_SqlTable_User(context);
            // Links descriptor to descriptor, like the inner joins, but through the outer-join
            // call.
            JoinOuter(56342, sqluser, SubmittedByUserId, sqluser.UserId);
            return sqluser;
        }

        #endregion

    }
}
