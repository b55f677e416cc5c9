/*
 * Describes one SQL table of disclosure expenditure rows for the ExtCore table framework. It
 * defines 47 typed column descriptors, each built on first access from a fixed numeric ID and a
 * "CL"-prefixed column name. It also declares two foreign-key constraints, three optional inner
 * joins to the election, expenditure and payee tables, and the table's names and application
 * modes. Each join fills one public table field and may run only once per instance.
 * JoinSearchTables and CreateExportTable both call those join methods, so they share that
 * once-only rule.
 */
using System.Data.SqlClient;
using ExtCore;
using System.Reflection;

namespace TrlCore
{
    /// <summary>
    /// Table class picked up through its [SqlTable] and [AutoUpdate] attributes. Each instance
    /// carries its own cache of column descriptors and join tables, while the static metadata is
    /// shared across all instances.
    /// </summary>
    [AutoUpdate][SqlTable]
    public class TrlCore_SqlTable_DisclosureExpenditure : TrlCore_SqlTable {

        /// <summary>
        /// Narrows the base context to TrlCore_Context by casting on every read, so it throws
        /// InvalidCastException if the base holds some other type. Every constructor below passes a
        /// TrlCore_Context to the base.
        /// </summary>
        public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
        /// <summary>
        /// These three join tables stay null until Join_Election, Join_Expenditure or Join_Payee
        /// assigns them. A non-null value is how those methods detect that a join already ran.
        /// </summary>
        public TrlCore_SqlTable_Election sqlelection;
        public TrlCore_SqlTable_Expenditure sqlexpenditure;
        public TrlCore_SqlTable_Payee sqlpayee;
        /// <summary>
        /// Every instance returns the same static object, so anything stored in StaticData is
        /// shared by all TrlCore_SqlTable_DisclosureExpenditure instances.
        /// </summary>
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary>
        /// Descriptors are created lazily: the first read finds the backing field null, builds the
        /// descriptor from the matching _ID_ and _CL_ constants plus a symbolic name, and caches
        /// it. Later reads return the cached object, so setting like NullAllowed made inside the if
        /// block apply exactly once per instance.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescBool IsOrganization { get { if (_IsOrganization == default(ExtCore_DescBool)) { _IsOrganization = CreateDescBool(_ID_IsOrganization, _CL_IsOrganization, "IsOrganization"); }; return _IsOrganization; } }
        protected ExtCore_DescBool _IsOrganization;

        [ColumnDescriptor]
        public ExtCore_DescBool Itemized { get { if (_Itemized == default(ExtCore_DescBool)) { _Itemized = CreateDescBool(_ID_Itemized, _CL_Itemized, "Itemized"); }; return _Itemized; } }
        protected ExtCore_DescBool _Itemized;

        [ColumnDescriptor]
        public ExtCore_DescBool Submitted { get { if (_Submitted == default(ExtCore_DescBool)) { _Submitted = CreateDescBool(_ID_Submitted, _CL_Submitted, "Submitted"); }; return _Submitted; } }
        protected ExtCore_DescBool _Submitted;

        [ColumnDescriptor]
        public ExtCore_DescBool WithinCycle { get { if (_WithinCycle == default(ExtCore_DescBool)) { _WithinCycle = CreateDescBool(_ID_WithinCycle, _CL_WithinCycle, "WithinCycle"); }; return _WithinCycle; } }
        protected ExtCore_DescBool _WithinCycle;

        [ColumnDescriptor]
        public ExtCore_DescBool WithinPeriod { get { if (_WithinPeriod == default(ExtCore_DescBool)) { _WithinPeriod = CreateDescBool(_ID_WithinPeriod, _CL_WithinPeriod, "WithinPeriod"); }; return _WithinPeriod; } }
        protected ExtCore_DescBool _WithinPeriod;

        /// <summary>
        /// The date and number columns follow the same lazy pattern. Only InvoiceStateDate1 among
        /// the two dates also sets NullAllowed.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime ExpenditureDate { get { if (_ExpenditureDate == default(ExtCore_DescDateTime)) { _ExpenditureDate = CreateDescDateTime(_ID_ExpenditureDate, _CL_ExpenditureDate, "ExpenditureDate"); }; return _ExpenditureDate; } }
        protected ExtCore_DescDateTime _ExpenditureDate;

        /// <summary>
        /// NullAllowed is set right after creation, inside the null check, so it is not reapplied
        /// on later reads.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDateTime InvoiceStateDate1 { get { if (_InvoiceStateDate1 == default(ExtCore_DescDateTime)) { _InvoiceStateDate1 = CreateDescDateTime(_ID_InvoiceStateDate1, _CL_InvoiceStateDate1, "InvoiceStateDate1"); _InvoiceStateDate1.NullAllowed = true; }; return _InvoiceStateDate1; } }
        protected ExtCore_DescDateTime _InvoiceStateDate1;

        /// <summary>
        /// Amount uses the plain three-argument CreateDescDecimal call. The two aggregate columns
        /// below pass an extra argument of 2.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDecimal Amount { get { if (_Amount == default(ExtCore_DescDecimal)) { _Amount = CreateDescDecimal(_ID_Amount, _CL_Amount, "Amount"); }; return _Amount; } }
        protected ExtCore_DescDecimal _Amount;

        /// <summary>
        /// CycleAggregate and PeriodAggregate share the same four-argument call, so a change to
        /// one's extra argument would normally be mirrored in the other.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescDecimal CycleAggregate { get { if (_CycleAggregate == default(ExtCore_DescDecimal)) { _CycleAggregate = CreateDescDecimal(_ID_CycleAggregate, _CL_CycleAggregate, "CycleAggregate", 2); }; return _CycleAggregate; } }
        protected ExtCore_DescDecimal _CycleAggregate;

        [ColumnDescriptor]
        public ExtCore_DescDecimal PeriodAggregate { get { if (_PeriodAggregate == default(ExtCore_DescDecimal)) { _PeriodAggregate = CreateDescDecimal(_ID_PeriodAggregate, _CL_PeriodAggregate, "PeriodAggregate", 2); }; return _PeriodAggregate; } }
        protected ExtCore_DescDecimal _PeriodAggregate;

        [ColumnDescriptor]
        public ExtCore_DescInteger AccountId { get { if (_AccountId == default(ExtCore_DescInteger)) { _AccountId = CreateDescInteger(_ID_AccountId, _CL_AccountId, "AccountId"); }; return _AccountId; } }
        protected ExtCore_DescInteger _AccountId;

        /// <summary>
        /// This is the one column marked [IdentityKey], and it is built with
        /// CreateDescInteger_Identity instead of CreateDescInteger, so it is the table's identity
        /// column.
        /// </summary>
        [IdentityKey][ColumnDescriptor]
        public ExtCore_DescInteger DisclosureExpenditureId { get { if (_DisclosureExpenditureId == default(ExtCore_DescInteger)) { _DisclosureExpenditureId = CreateDescInteger_Identity(_ID_DisclosureExpenditureId, _CL_DisclosureExpenditureId, "DisclosureExpenditureId"); }; return _DisclosureExpenditureId; } }
        protected ExtCore_DescInteger _DisclosureExpenditureId;

        [ColumnDescriptor]
        public ExtCore_DescInteger DisclosureReportId { get { if (_DisclosureReportId == default(ExtCore_DescInteger)) { _DisclosureReportId = CreateDescInteger(_ID_DisclosureReportId, _CL_DisclosureReportId, "DisclosureReportId"); }; return _DisclosureReportId; } }
        protected ExtCore_DescInteger _DisclosureReportId;

        /// <summary>
        /// ElectionId serves twice below: as the foreign-key column in DefineConstraints and as the
        /// local side of Join_Election.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger ElectionId { get { if (_ElectionId == default(ExtCore_DescInteger)) { _ElectionId = CreateDescInteger(_ID_ElectionId, _CL_ElectionId, "ElectionId"); }; return _ElectionId; } }
        protected ExtCore_DescInteger _ElectionId;

        /// <summary>
        /// ExpenditureId is the local side of Join_Expenditure, which is the join CreateExportTable
        /// applies.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger ExpenditureId { get { if (_ExpenditureId == default(ExtCore_DescInteger)) { _ExpenditureId = CreateDescInteger(_ID_ExpenditureId, _CL_ExpenditureId, "ExpenditureId"); }; return _ExpenditureId; } }
        protected ExtCore_DescInteger _ExpenditureId;

        [ColumnDescriptor]
        public ExtCore_DescInteger ExpenditureSequenceNumber { get { if (_ExpenditureSequenceNumber == default(ExtCore_DescInteger)) { _ExpenditureSequenceNumber = CreateDescInteger(_ID_ExpenditureSequenceNumber, _CL_ExpenditureSequenceNumber, "ExpenditureSequenceNumber"); }; return _ExpenditureSequenceNumber; } }
        protected ExtCore_DescInteger _ExpenditureSequenceNumber;

        /// <summary>
        /// Among the integer columns only InvoiceCoordinatedCommitteeId, PayeeRelatedCommitteeId,
        /// PayeeStateRelationId and StateExpenditureCategoryId set NullAllowed. All other integer
        /// columns keep the descriptor default.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger InvoiceCoordinatedCommitteeId { get { if (_InvoiceCoordinatedCommitteeId == default(ExtCore_DescInteger)) { _InvoiceCoordinatedCommitteeId = CreateDescInteger(_ID_InvoiceCoordinatedCommitteeId, _CL_InvoiceCoordinatedCommitteeId, "InvoiceCoordinatedCommitteeId"); _InvoiceCoordinatedCommitteeId.NullAllowed = true; }; return _InvoiceCoordinatedCommitteeId; } }
        protected ExtCore_DescInteger _InvoiceCoordinatedCommitteeId;

        [ColumnDescriptor]
        public ExtCore_DescInteger InvoiceExpenditureCategoryId { get { if (_InvoiceExpenditureCategoryId == default(ExtCore_DescInteger)) { _InvoiceExpenditureCategoryId = CreateDescInteger(_ID_InvoiceExpenditureCategoryId, _CL_InvoiceExpenditureCategoryId, "InvoiceExpenditureCategoryId"); }; return _InvoiceExpenditureCategoryId; } }
        protected ExtCore_DescInteger _InvoiceExpenditureCategoryId;

        [ColumnDescriptor]
        public ExtCore_DescInteger InvoiceExpenditureTypeId { get { if (_InvoiceExpenditureTypeId == default(ExtCore_DescInteger)) { _InvoiceExpenditureTypeId = CreateDescInteger(_ID_InvoiceExpenditureTypeId, _CL_InvoiceExpenditureTypeId, "InvoiceExpenditureTypeId"); }; return _InvoiceExpenditureTypeId; } }
        protected ExtCore_DescInteger _InvoiceExpenditureTypeId;

        [ColumnDescriptor]
        public ExtCore_DescInteger InvoiceId { get { if (_InvoiceId == default(ExtCore_DescInteger)) { _InvoiceId = CreateDescInteger(_ID_InvoiceId, _CL_InvoiceId, "InvoiceId"); }; return _InvoiceId; } }
        protected ExtCore_DescInteger _InvoiceId;

        [ColumnDescriptor]
        public ExtCore_DescInteger PayeeCorporationTypeId { get { if (_PayeeCorporationTypeId == default(ExtCore_DescInteger)) { _PayeeCorporationTypeId = CreateDescInteger(_ID_PayeeCorporationTypeId, _CL_PayeeCorporationTypeId, "PayeeCorporationTypeId"); }; return _PayeeCorporationTypeId; } }
        protected ExtCore_DescInteger _PayeeCorporationTypeId;

        /// <summary>
        /// PayeeId is the local side of Join_Payee.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescInteger PayeeId { get { if (_PayeeId == default(ExtCore_DescInteger)) { _PayeeId = CreateDescInteger(_ID_PayeeId, _CL_PayeeId, "PayeeId"); }; return _PayeeId; } }
        protected ExtCore_DescInteger _PayeeId;

        [ColumnDescriptor]
        public ExtCore_DescInteger PayeeRelatedCommitteeId { get { if (_PayeeRelatedCommitteeId == default(ExtCore_DescInteger)) { _PayeeRelatedCommitteeId = CreateDescInteger(_ID_PayeeRelatedCommitteeId, _CL_PayeeRelatedCommitteeId, "PayeeRelatedCommitteeId"); _PayeeRelatedCommitteeId.NullAllowed = true; }; return _PayeeRelatedCommitteeId; } }
        protected ExtCore_DescInteger _PayeeRelatedCommitteeId;

        [ColumnDescriptor]
        public ExtCore_DescInteger PayeeStateRelationId { get { if (_PayeeStateRelationId == default(ExtCore_DescInteger)) { _PayeeStateRelationId = CreateDescInteger(_ID_PayeeStateRelationId, _CL_PayeeStateRelationId, "PayeeStateRelationId"); _PayeeStateRelationId.NullAllowed = true; }; return _PayeeStateRelationId; } }
        protected ExtCore_DescInteger _PayeeStateRelationId;

        [ColumnDescriptor]
        public ExtCore_DescInteger StateExpenditureCategoryId { get { if (_StateExpenditureCategoryId == default(ExtCore_DescInteger)) { _StateExpenditureCategoryId = CreateDescInteger(_ID_StateExpenditureCategoryId, _CL_StateExpenditureCategoryId, "StateExpenditureCategoryId"); _StateExpenditureCategoryId.NullAllowed = true; }; return _StateExpenditureCategoryId; } }
        protected ExtCore_DescInteger _StateExpenditureCategoryId;

        /// <summary>
        /// String columns pass a length of 255. Most also pass a trailing true, but
        /// DisbursementType, ExpenditureCategory, PayeeType and PaymentType omit it.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString BankName { get { if (_BankName == default(ExtCore_DescString)) { _BankName = CreateDescString(_ID_BankName, _CL_BankName, "BankName", 255, true); }; return _BankName; } }
        protected ExtCore_DescString _BankName;

        [ColumnDescriptor]
        public ExtCore_DescString CheckNumber { get { if (_CheckNumber == default(ExtCore_DescString)) { _CheckNumber = CreateDescString(_ID_CheckNumber, _CL_CheckNumber, "CheckNumber", 255, true); }; return _CheckNumber; } }
        protected ExtCore_DescString _CheckNumber;

        [ColumnDescriptor]
        public ExtCore_DescString City { get { if (_City == default(ExtCore_DescString)) { _City = CreateDescString(_ID_City, _CL_City, "City", 255, true); }; return _City; } }
        protected ExtCore_DescString _City;

        [ColumnDescriptor]
        public ExtCore_DescString CompanyName { get { if (_CompanyName == default(ExtCore_DescString)) { _CompanyName = CreateDescString(_ID_CompanyName, _CL_CompanyName, "CompanyName", 255, true); }; return _CompanyName; } }
        protected ExtCore_DescString _CompanyName;

        [ColumnDescriptor]
        public ExtCore_DescString Description { get { if (_Description == default(ExtCore_DescString)) { _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255, true); }; return _Description; } }
        protected ExtCore_DescString _Description;

        /// <summary>
        /// Like ExpenditureCategory, PayeeType and PaymentType, this column calls the four-argument
        /// CreateDescString overload without the trailing true.
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString DisbursementType { get { if (_DisbursementType == default(ExtCore_DescString)) { _DisbursementType = CreateDescString(_ID_DisbursementType, _CL_DisbursementType, "DisbursementType", 255); }; return _DisbursementType; } }
        protected ExtCore_DescString _DisbursementType;

        [ColumnDescriptor]
        public ExtCore_DescString EmailAddress { get { if (_EmailAddress == default(ExtCore_DescString)) { _EmailAddress = CreateDescString(_ID_EmailAddress, _CL_EmailAddress, "EmailAddress", 255, true); }; return _EmailAddress; } }
        protected ExtCore_DescString _EmailAddress;

        [ColumnDescriptor]
        public ExtCore_DescString ExpenditureCategory { get { if (_ExpenditureCategory == default(ExtCore_DescString)) { _ExpenditureCategory = CreateDescString(_ID_ExpenditureCategory, _CL_ExpenditureCategory, "ExpenditureCategory", 255); }; return _ExpenditureCategory; } }
        protected ExtCore_DescString _ExpenditureCategory;

        [ColumnDescriptor]
        public ExtCore_DescString FirstName { get { if (_FirstName == default(ExtCore_DescString)) { _FirstName = CreateDescString(_ID_FirstName, _CL_FirstName, "FirstName", 255, true); }; return _FirstName; } }
        protected ExtCore_DescString _FirstName;

        [ColumnDescriptor]
        public ExtCore_DescString LastName { get { if (_LastName == default(ExtCore_DescString)) { _LastName = CreateDescString(_ID_LastName, _CL_LastName, "LastName", 255, true); }; return _LastName; } }
        protected ExtCore_DescString _LastName;

        [ColumnDescriptor]
        public ExtCore_DescString NationCode { get { if (_NationCode == default(ExtCore_DescString)) { _NationCode = CreateDescString(_ID_NationCode, _CL_NationCode, "NationCode", 255, true); }; return _NationCode; } }
        protected ExtCore_DescString _NationCode;

        [ColumnDescriptor]
        public ExtCore_DescString PayeeCreditorTypeCode { get { if (_PayeeCreditorTypeCode == default(ExtCore_DescString)) { _PayeeCreditorTypeCode = CreateDescString(_ID_PayeeCreditorTypeCode, _CL_PayeeCreditorTypeCode, "PayeeCreditorTypeCode", 255, true); }; return _PayeeCreditorTypeCode; } }
        protected ExtCore_DescString _PayeeCreditorTypeCode;

        [ColumnDescriptor]
        public ExtCore_DescString PayeeEntityTypeCode { get { if (_PayeeEntityTypeCode == default(ExtCore_DescString)) { _PayeeEntityTypeCode = CreateDescString(_ID_PayeeEntityTypeCode, _CL_PayeeEntityTypeCode, "PayeeEntityTypeCode", 255, true); }; return _PayeeEntityTypeCode; } }
        protected ExtCore_DescString _PayeeEntityTypeCode;

        [ColumnDescriptor]
        public ExtCore_DescString PayeeType { get { if (_PayeeType == default(ExtCore_DescString)) { _PayeeType = CreateDescString(_ID_PayeeType, _CL_PayeeType, "PayeeType", 255); }; return _PayeeType; } }
        protected ExtCore_DescString _PayeeType;

        [ColumnDescriptor]
        public ExtCore_DescString PaymentType { get { if (_PaymentType == default(ExtCore_DescString)) { _PaymentType = CreateDescString(_ID_PaymentType, _CL_PaymentType, "PaymentType", 255); }; return _PaymentType; } }
        protected ExtCore_DescString _PaymentType;

        [ColumnDescriptor]
        public ExtCore_DescString PhoneNumber { get { if (_PhoneNumber == default(ExtCore_DescString)) { _PhoneNumber = CreateDescString(_ID_PhoneNumber, _CL_PhoneNumber, "PhoneNumber", 255, true); }; return _PhoneNumber; } }
        protected ExtCore_DescString _PhoneNumber;

        [ColumnDescriptor]
        public ExtCore_DescString PhoneNumberExt { get { if (_PhoneNumberExt == default(ExtCore_DescString)) { _PhoneNumberExt = CreateDescString(_ID_PhoneNumberExt, _CL_PhoneNumberExt, "PhoneNumberExt", 255, true); }; return _PhoneNumberExt; } }
        protected ExtCore_DescString _PhoneNumberExt;

        [ColumnDescriptor]
        public ExtCore_DescString State { get { if (_State == default(ExtCore_DescString)) { _State = CreateDescString(_ID_State, _CL_State, "State", 255, true); }; return _State; } }
        protected ExtCore_DescString _State;

        /// <summary>
        /// This is the only string column that sets NullAllowed. It also overrides EntityName with
        /// a shorter name than the symbolic name passed in, so anything keyed on EntityName must
        /// use "StateExpenditureCatCode" rather than "StateExpenditureCategoryCode".
        /// </summary>
        [ColumnDescriptor]
        public ExtCore_DescString StateExpenditureCategoryCode { get { if (_StateExpenditureCategoryCode == default(ExtCore_DescString)) { _StateExpenditureCategoryCode = CreateDescString(_ID_StateExpenditureCategoryCode, _CL_StateExpenditureCategoryCode, "StateExpenditureCategoryCode", 255, true); _StateExpenditureCategoryCode.NullAllowed = true; _StateExpenditureCategoryCode.EntityName = "StateExpenditureCatCode"; }; return _StateExpenditureCategoryCode; } }
        protected ExtCore_DescString _StateExpenditureCategoryCode;

        [ColumnDescriptor]
        public ExtCore_DescString Street { get { if (_Street == default(ExtCore_DescString)) { _Street = CreateDescString(_ID_Street, _CL_Street, "Street", 255, true); }; return _Street; } }
        protected ExtCore_DescString _Street;

        [ColumnDescriptor]
        public ExtCore_DescString Street2 { get { if (_Street2 == default(ExtCore_DescString)) { _Street2 = CreateDescString(_ID_Street2, _CL_Street2, "Street2", 255, true); }; return _Street2; } }
        protected ExtCore_DescString _Street2;

        [ColumnDescriptor]
        public ExtCore_DescString ZipCode { get { if (_ZipCode == default(ExtCore_DescString)) { _ZipCode = CreateDescString(_ID_ZipCode, _CL_ZipCode, "ZipCode", 255, true); }; return _ZipCode; } }
        protected ExtCore_DescString _ZipCode;

        /// <summary>
        /// Each _ID_ constant pairs with a _CL_ constant of the same suffix. The column name is
        /// "CL" followed by the ID padded to six digits, for example 52376 gives "CL052376". A new
        /// column needs both constants plus a descriptor property and backing field.
        /// </summary>
        public const int _ID_AccountId = 52376;
        public const int _ID_Amount = 47429;
        public const int _ID_BankName = 52377;
        public const int _ID_CheckNumber = 47431;
        public const int _ID_City = 47474;
        public const int _ID_CompanyName = 47468;
        public const int _ID_CycleAggregate = 47437;
        public const int _ID_Description = 47436;
        public const int _ID_DisbursementType = 47438;
        public const int _ID_DisclosureExpenditureId = 47449;
        public const int _ID_DisclosureReportId = 47480;
        public const int _ID_ElectionId = 47447;
        public const int _ID_EmailAddress = 52415;
        public const int _ID_ExpenditureCategory = 47479;
        public const int _ID_ExpenditureDate = 47448;
        public const int _ID_ExpenditureId = 47477;
        public const int _ID_ExpenditureSequenceNumber = 47696;
        public const int _ID_FirstName = 47470;
        public const int _ID_InvoiceCoordinatedCommitteeId = 52714;
        public const int _ID_InvoiceExpenditureCategoryId = 52381;
        public const int _ID_InvoiceExpenditureTypeId = 52379;
        public const int _ID_InvoiceId = 47451;
        public const int _ID_InvoiceStateDate1 = 52711;
        public const int _ID_IsOrganization = 47440;
        public const int _ID_Itemized = 47439;
        public const int _ID_LastName = 47469;
        public const int _ID_NationCode = 52416;
        public const int _ID_PayeeCorporationTypeId = 52689;
        public const int _ID_PayeeCreditorTypeCode = 52700;
        public const int _ID_PayeeEntityTypeCode = 52469;
        public const int _ID_PayeeId = 47456;
        public const int _ID_PayeeRelatedCommitteeId = 52750;
        public const int _ID_PayeeStateRelationId = 52739;
        public const int _ID_PayeeType = 47441;
        public const int _ID_PaymentType = 47442;
        public const int _ID_PeriodAggregate = 47443;
        public const int _ID_PhoneNumber = 52404;
        public const int _ID_PhoneNumberExt = 52405;
        public const int _ID_State = 47475;
        public const int _ID_StateExpenditureCategoryCode = 52709;
        public const int _ID_StateExpenditureCategoryId = 52706;
        public const int _ID_Street = 47472;
        public const int _ID_Street2 = 47473;
        public const int _ID_Submitted = 47444;
        public const int _ID_WithinCycle = 47445;
        public const int _ID_WithinPeriod = 47446;
        public const int _ID_ZipCode = 47476;

        /// <summary>
        /// The column names follow the six-digit padding pattern of the IDs above. Both sets are
        /// const and therefore static, so the instance-field reflection in GetReflectionInfo never
        /// returns them.
        /// </summary>
        public const string _CL_AccountId = "CL052376";
        public const string _CL_Amount = "CL047429";
        public const string _CL_BankName = "CL052377";
        public const string _CL_CheckNumber = "CL047431";
        public const string _CL_City = "CL047474";
        public const string _CL_CompanyName = "CL047468";
        public const string _CL_CycleAggregate = "CL047437";
        public const string _CL_Description = "CL047436";
        public const string _CL_DisbursementType = "CL047438";
        public const string _CL_DisclosureExpenditureId = "CL047449";
        public const string _CL_DisclosureReportId = "CL047480";
        public const string _CL_ElectionId = "CL047447";
        public const string _CL_EmailAddress = "CL052415";
        public const string _CL_ExpenditureCategory = "CL047479";
        public const string _CL_ExpenditureDate = "CL047448";
        public const string _CL_ExpenditureId = "CL047477";
        public const string _CL_ExpenditureSequenceNumber = "CL047696";
        public const string _CL_FirstName = "CL047470";
        public const string _CL_InvoiceCoordinatedCommitteeId = "CL052714";
        public const string _CL_InvoiceExpenditureCategoryId = "CL052381";
        public const string _CL_InvoiceExpenditureTypeId = "CL052379";
        public const string _CL_InvoiceId = "CL047451";
        public const string _CL_InvoiceStateDate1 = "CL052711";
        public const string _CL_IsOrganization = "CL047440";
        public const string _CL_Itemized = "CL047439";
        public const string _CL_LastName = "CL047469";
        public const string _CL_NationCode = "CL052416";
        public const string _CL_PayeeCorporationTypeId = "CL052689";
        public const string _CL_PayeeCreditorTypeCode = "CL052700";
        public const string _CL_PayeeEntityTypeCode = "CL052469";
        public const string _CL_PayeeId = "CL047456";
        public const string _CL_PayeeRelatedCommitteeId = "CL052750";
        public const string _CL_PayeeStateRelationId = "CL052739";
        public const string _CL_PayeeType = "CL047441";
        public const string _CL_PaymentType = "CL047442";
        public const string _CL_PeriodAggregate = "CL047443";
        public const string _CL_PhoneNumber = "CL052404";
        public const string _CL_PhoneNumberExt = "CL052405";
        public const string _CL_State = "CL047475";
        public const string _CL_StateExpenditureCategoryCode = "CL052709";
        public const string _CL_StateExpenditureCategoryId = "CL052706";
        public const string _CL_Street = "CL047472";
        public const string _CL_Street2 = "CL047473";
        public const string _CL_Submitted = "CL047444";
        public const string _CL_WithinCycle = "CL047445";
        public const string _CL_WithinPeriod = "CL047446";
        public const string _CL_ZipCode = "CL047476";


        /// <summary>
        /// All four constructors only forward to the base. flgSelect and sqldatabase are passed
        /// through unchanged, and none of them creates a join.
        /// </summary>
        public TrlCore_SqlTable_DisclosureExpenditure(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_DisclosureExpenditure(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_DisclosureExpenditure(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_DisclosureExpenditure(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        /// <summary>
        /// Deliberately empty: no correction work is done for this table when the framework calls
        /// Correct with a connection.
        /// </summary>
        public override void Correct(ExtCore_SqlConn sqlconn) { }

        /// <summary>
        /// Left empty because each descriptor is built lazily by its own property getter, not all
        /// at once here.
        /// </summary>
        public override void CreateDescriptors() { }

        /// <summary>
        /// Builds a fresh instance on the same context and joins only the expenditure table, so the
        /// returned export table carries no election or payee join. Because the instance is new,
        /// the once-only guard in Join_Expenditure cannot trip here.
        /// </summary>
        public override ExtCore_SqlTable CreateExportTable()
        {
            TrlCore_SqlTable_DisclosureExpenditure exp = new TrlCore_SqlTable_DisclosureExpenditure(context);
            exp.Join_Expenditure();
            return exp;
        }

        public override void DefineConstraints()
        {
            // ElectionId and DisclosureReportId are the only columns given foreign constraints
            // here. Each target is named by a table code and a column code in the same TB/CL
            // naming style used by SetTableInfo and the _CL_ constants.
            base.DefineConstraint_Foreign(ElectionId, "TB010656", "CL010653");
            base.DefineConstraint_Foreign(DisclosureReportId, "TB047249", "CL047242");
        }

        /// <summary>
        /// Supplies the members the framework reflects over. It returns every public property,
        /// which includes all descriptor properties and context, plus every public and non-public
        /// instance field, which includes the protected backing fields and the three join-table
        /// fields.
        /// </summary>
        [AutoUpdate]
        protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
        {
            // GetType() reflects on the runtime type, so a derived class's members are included
            // too. The static _StaticData and the const fields are left out because the field
            // flags only ask for Instance members.
            return (GetType().GetProperties(), GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
        }

        /// <summary>
        /// The attribute values mirror the Join call below: the JoinTableReference names the field
        /// it fills, and JoinLinkage names the two ElectionId columns. Edit the attributes and the
        /// code together.
        /// </summary>
        [AutoUpdate][JoinInner][JoinIdentity("DiscExpenditure_Election")][JoinTableReference("sqlelection")][JoinLinkage("ElectionId","ElectionId")]
        public TrlCore_SqlTable_Election Join_Election()
        {
            // Guards against joining twice. A second call on the same instance, including through
            // JoinSearchTables after an earlier direct call, throws ExtCore_Exception instead of
            // adding a duplicate join.
            if (sqlelection != default(TrlCore_SqlTable_Election)) throw new ExtCore_Exception("redundant join request");
            sqlelection = new TrlCore_SqlTable_Election(context);
            // The new table is assigned to the field before Join is called, so if Join throws, the
            // field stays set and a retry is rejected as redundant.
            Join(47481, sqlelection, ElectionId, sqlelection.ElectionId);
            return sqlelection;
        }

        /// <summary>
        /// Same shape as Join_Election, but linked on ExpenditureId. CreateExportTable relies on
        /// this method to attach expenditure columns to exports.
        /// </summary>
        [AutoUpdate][JoinInner][JoinIdentity("DiscExpenditure_Expenditure")][JoinTableReference("sqlexpenditure")][JoinLinkage("ExpenditureId","ExpenditureId")]
        public TrlCore_SqlTable_Expenditure Join_Expenditure()
        {
            // Throws if sqlexpenditure is already set. Calling JoinSearchTables on a table
            // returned by CreateExportTable therefore fails at this step after the election join
            // has already been added.
            if (sqlexpenditure != default(TrlCore_SqlTable_Expenditure)) throw new ExtCore_Exception("redundant join request");
            sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
            Join(47478, sqlexpenditure, ExpenditureId, sqlexpenditure.ExpenditureId);
            return sqlexpenditure;
        }

        /// <summary>
        /// Same once-only join, linked on PayeeId. It fills sqlpayee, which GetReflectionInfo also
        /// reports as an instance field.
        /// </summary>
        [AutoUpdate][JoinInner][JoinIdentity("DiscExpenditure_Payee")][JoinTableReference("sqlpayee")][JoinLinkage("PayeeId","PayeeId")]
        public TrlCore_SqlTable_Payee Join_Payee()
        {
            if (sqlpayee != default(TrlCore_SqlTable_Payee)) throw new ExtCore_Exception("redundant join request");
            sqlpayee = new TrlCore_SqlTable_Payee(context);
            Join(47482, sqlpayee, PayeeId, sqlpayee.PayeeId);
            return sqlpayee;
        }

        /// <summary>
        /// Joins all three related tables in a fixed order. Any of them already joined makes the
        /// matching call throw, and the joins made before that call stay in place.
        /// </summary>
        public override void JoinSearchTables()
        {
            Join_Election();
            Join_Expenditure();
            Join_Payee();
        }

        /// <summary>
        /// Sets the table's physical name, numeric ID, view, display and symbolic names, trigger
        /// flag and application modes, in that order. SqlInitialize runs last, once all of them are
        /// assigned.
        /// </summary>
        public override void SetTableInfo()
        {
            // TableName pairs with TableId using the same six-digit "TB"-prefixed pattern that the
            // column constants use with "CL", so the two values must change together.
            TableName = "TB047428";
            TableId = 47428;
            ViewName = "viewDisclosureExpenditure";
            DisplayName = "Disclosure Expenditure";
            SymbolicName = "DisclosureExpenditure";
            TriggersSupplied = true;
            // AddIfNeeded is used for both application modes rather than a plain add.
            ApplicationModes.AddIfNeeded(43957);
            ApplicationModes.AddIfNeeded(44182);
            // Called only after every table property above is set, so it sees their final values.
            // Moving assignments after this call would hide them from it.
            SqlInitialize();
        }
    }
}
