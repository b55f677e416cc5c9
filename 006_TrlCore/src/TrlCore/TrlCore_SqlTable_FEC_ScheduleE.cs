/*
 * Describes one SQL table of expenditure rows: each column has a lazily created descriptor tied to
 * a numeric ID and a "CL" column name, and each row points at a parent report through SE_RptId.
 * Retired columns stay as private readonly fields whose attributes keep their old IDs and names,
 * and the reflection override exposes them along with the live columns. SetTableInfo fixes the
 * table, view and display names before SqlInitialize runs, and DefineConstraints adds the foreign
 * key to the report table. The static DeleteRowsForReport and the two SelectRowsForReport
 * overloads filter on SE_RptId to delete or select the rows of one report.
 */
using System;
using System.Reflection;
using ExtCore;
using FINFOset = System.ValueTuple<System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]>;

namespace TrlCore
{
	/// <summary>
	/// The class extends TrlCore_SqlTable, so connection handling, where clauses and SQL text
	/// building come from the base; this class only supplies column descriptors, constants, table
	/// metadata and report-scoped helpers.
	/// </summary>
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_FEC_ScheduleE : TrlCore_SqlTable
	{
		/// <summary>
		/// Backing fields for the live columns stay null until their property is first read, and
		/// the property then creates and caches the descriptor. Code inside the class should go
		/// through the properties; reading a field directly may give null.
		/// </summary>
		protected ExtCore_DescDecimal _ExpenditureAmount;
		protected ExtCore_DescDecimal _CalendarYtdExpenditures;
		protected ExtCore_DescInteger _SE_Identity;
		protected ExtCore_DescInteger _SE_RptId;
		/// <summary>
		/// DisseminationDate, DisbursementDate and DateSigned are integer descriptors, not date
		/// types, so callers pass and receive these dates as integers.
		/// </summary>
		protected ExtCore_DescInteger _DisseminationDate;
		protected ExtCore_DescInteger _DisbursementDate;
		protected ExtCore_DescInteger _DateSigned;
		/// <summary>
		/// Retired columns are declared private readonly and are never assigned here, so they stay
		/// null. Each one's attribute repeats the same ID and "CL" name as its _ID_ and _CL_
		/// constants below, for example 19232 and "CL019232". Keep the attribute and the constants
		/// in step if either changes.
		/// </summary>
		[RetiredColumnDescriptor(19232, "CL019232")]
		private readonly ExtCore_DescInteger SEv810_unused_v5_33_Notarized_date;
		[RetiredColumnDescriptor(19233, "CL019233")]
		private readonly ExtCore_DescInteger SEv810_unused_v5_34_Notary_expDate;
		[RetiredColumnDescriptor(52708, "CL052708")]
		private readonly ExtCore_DescInteger SEv8104_20_seeClassNotes;
		protected ExtCore_DescString _FormType;
		protected ExtCore_DescString _FecNumber;
		protected ExtCore_DescString _TransactionId;
		protected ExtCore_DescString _BackReferenceTransactionId;
		protected ExtCore_DescString _BackReferenceScheduleName;
		protected ExtCore_DescString _EntityType;
		protected ExtCore_DescString _PayeeOrganizationName;
		protected ExtCore_DescString _PayeeLastName;
		protected ExtCore_DescString _PayeeFirstName;
		protected ExtCore_DescString _PayeeMiddleName;
		protected ExtCore_DescString _PayeePrefix;
		protected ExtCore_DescString _PayeeSuffix;
		protected ExtCore_DescString _PayeeStreet1;
		protected ExtCore_DescString _PayeeStreet2;
		protected ExtCore_DescString _PayeeCity;
		protected ExtCore_DescString _PayeeState;
		protected ExtCore_DescString _PayeeZipCode;
		protected ExtCore_DescString _ElectionCode;
		protected ExtCore_DescString _ElectionOtherDescription;
		protected ExtCore_DescString _ExpenditurePurpose;
		protected ExtCore_DescString _CategoryCode;
		protected ExtCore_DescString _PayeeCommitteeFecNumber;
		protected ExtCore_DescString _SupportOposeCode;
		protected ExtCore_DescString _CandidateFecNumber;
		protected ExtCore_DescString _CandidateLastName;
		protected ExtCore_DescString _CandidateFirstName;
		protected ExtCore_DescString _CandidateMiddleName;
		protected ExtCore_DescString _CandidatePrefix;
		protected ExtCore_DescString _CandidateSuffix;
		protected ExtCore_DescString _CandidateOffice;
		protected ExtCore_DescString _CandidateDistrict;
		protected ExtCore_DescString _CandidateState;
		protected ExtCore_DescString _CompletingLastName;
		protected ExtCore_DescString _CompletingFirstName;
		protected ExtCore_DescString _CompletingMiddleName;
		protected ExtCore_DescString _CompletingPrefix;
		protected ExtCore_DescString _CompletingSuffix;
		protected ExtCore_DescString _MemoCode;
		protected ExtCore_DescString _MemoText;
		[RetiredColumnDescriptor(19214, "CL019214")]
		private readonly ExtCore_DescString SEv810_unused_v5_15_supfullname;
		[RetiredColumnDescriptor(19224, "CL019224")]
		private readonly ExtCore_DescString SEv810_unused_v5_25_conduitName;
		[RetiredColumnDescriptor(19225, "CL019225")]
		private readonly ExtCore_DescString SEv810_unused_v5_26_conduitStreet1;
		[RetiredColumnDescriptor(19226, "CL019226")]
		private readonly ExtCore_DescString SEv810_unused_v5_27_conduitStreet2;
		[RetiredColumnDescriptor(19227, "CL019227")]
		private readonly ExtCore_DescString SEv810_unused_v5_28_conduitCity;
		[RetiredColumnDescriptor(19228, "CL019228")]
		private readonly ExtCore_DescString SEv810_unused_v5_29_conduitState;
		[RetiredColumnDescriptor(19229, "CL019229")]
		private readonly ExtCore_DescString SEv810_unused_v5_30_conduitZip;
		[RetiredColumnDescriptor(19230, "CL019230")]
		private readonly ExtCore_DescString SEv810_unused_v5_31_signedName;
		[RetiredColumnDescriptor(19234, "CL019234")]
		private readonly ExtCore_DescString SEv810_Unused_v5_35_Notarized_Name;
		[RetiredColumnDescriptor(19235, "CL019235")]
		private readonly ExtCore_DescString SEv810_unused_v5_36_amendedCD;
		[RetiredColumnDescriptor(19244, "CL019244")]
		private readonly ExtCore_DescString SEv810_unused_v5_45_TransCd_ExpCd;
		/// <summary>
		/// The new modifier makes these constants hide same-named members of the base type. Code
		/// that names them through this class gets these values.
		/// </summary>
		public new const int _ID_SE_Identity = 19246;
		public new const int _ID_SE_RptId = 19247;
		/// <summary>
		/// ID constants for the retired columns stay public even though those columns have no
		/// property. Outside code can still refer to the old IDs by name.
		/// </summary>
		public const int _ID_SEv810_unused_v5_15_supfullname = 19214;
		public const int _ID_SEv810_unused_v5_25_conduitName = 19224;
		public const int _ID_SEv810_unused_v5_26_conduitStreet1 = 19225;
		public const int _ID_SEv810_unused_v5_27_conduitStreet2 = 19226;
		public const int _ID_SEv810_unused_v5_28_conduitCity = 19227;
		public const int _ID_SEv810_unused_v5_29_conduitState = 19228;
		public const int _ID_SEv810_unused_v5_30_conduitZip = 19229;
		public const int _ID_SEv810_unused_v5_31_signedName = 19230;
		public const int _ID_SEv810_unused_v5_33_Notarized_date = 19232;
		public const int _ID_SEv810_unused_v5_34_Notary_expDate = 19233;
		public const int _ID_SEv810_Unused_v5_35_Notarized_Name = 19234;
		public const int _ID_SEv810_unused_v5_36_amendedCD = 19235;
		public const int _ID_SEv810_unused_v5_45_TransCd_ExpCd = 19244;
		/// <summary>
		/// Each live column's numeric ID is the number inside its "CL" name, for example
		/// _ID_FormType 19200 pairs with _CL_FormType "CL019200". The properties below always pass
		/// an ID and its matching CL constant together.
		/// </summary>
		public new const int _ID_FormType = 19200;
		public new const int _ID_FecNumber = 19201;
		public new const int _ID_TransactionId = 19236;
		public new const int _ID_BackReferenceTransactionId = 19239;
		public new const int _ID_BackReferenceScheduleName = 19240;
		public new const int _ID_EntityType = 19202;
		public new const int _ID_PayeeOrganizationName = 19203;
		public new const int _ID_PayeeLastName = 19219;
		public new const int _ID_PayeeFirstName = 19220;
		public new const int _ID_PayeeMiddleName = 19221;
		public new const int _ID_PayeePrefix = 19222;
		public new const int _ID_PayeeSuffix = 19223;
		public new const int _ID_PayeeStreet1 = 19204;
		public new const int _ID_PayeeStreet2 = 19205;
		public new const int _ID_PayeeCity = 19206;
		public new const int _ID_PayeeState = 19207;
		public new const int _ID_PayeeZipCode = 19208;
		public new const int _ID_ElectionCode = 19241;
		public new const int _ID_ElectionOtherDescription = 19242;
		public const int _ID_SEv8104_20_seeClassNotes = 52708;
		public new const int _ID_DisseminationDate = 50517;
		public new const int _ID_ExpenditureAmount = 19211;
		public new const int _ID_DisbursementDate = 19210;
		public new const int _ID_CalendarYtdExpenditures = 19245;
		public new const int _ID_ExpenditurePurpose = 19209;
		public new const int _ID_CategoryCode = 19243;
		public new const int _ID_PayeeCommitteeFecNumber = 19218;
		public new const int _ID_SupportOposeCode = 19212;
		public new const int _ID_CandidateFecNumber = 19213;
		public new const int _ID_CandidateLastName = 48555;
		public new const int _ID_CandidateFirstName = 48556;
		public new const int _ID_CandidateMiddleName = 48557;
		public new const int _ID_CandidatePrefix = 48558;
		public new const int _ID_CandidateSuffix = 48559;
		public new const int _ID_CandidateOffice = 19215;
		public new const int _ID_CandidateDistrict = 19216;
		public new const int _ID_CandidateState = 19217;
		public new const int _ID_CompletingLastName = 48560;
		public new const int _ID_CompletingFirstName = 48561;
		public new const int _ID_CompletingMiddleName = 48562;
		public new const int _ID_CompletingPrefix = 48563;
		public new const int _ID_CompletingSuffix = 48564;
		public const int _ID_DateSigned = 19231;
		/// <summary>
		/// Despite its name, this ID is the one the MemoCode property uses, so no _ID_MemoCode or
		/// _CL_MemoCode constant exists. Look up MemoCode's column through this pair.
		/// </summary>
		public const int _ID_SEv8104_43_SEv8103_43 = 19237;
		public const int _ID_MemoText = 19238;
		/// <summary>
		/// Each column name is "CL" followed by the ID padded to six digits, so 19246 becomes
		/// "CL019246" and 48555 becomes "CL048555". A new column needs both constants built the
		/// same way.
		/// </summary>
		public const string _CL_SE_Identity = "CL019246";
		public const string _CL_SE_RptId = "CL019247";
		public const string _CL_SEv810_unused_v5_15_supfullname = "CL019214";
		public const string _CL_SEv810_unused_v5_25_conduitName = "CL019224";
		public const string _CL_SEv810_unused_v5_26_conduitStreet1 = "CL019225";
		public const string _CL_SEv810_unused_v5_27_conduitStreet2 = "CL019226";
		public const string _CL_SEv810_unused_v5_28_conduitCity = "CL019227";
		public const string _CL_SEv810_unused_v5_29_conduitState = "CL019228";
		public const string _CL_SEv810_unused_v5_30_conduitZip = "CL019229";
		public const string _CL_SEv810_unused_v5_31_signedName = "CL019230";
		public const string _CL_SEv810_unused_v5_33_Notarized_date = "CL019232";
		public const string _CL_SEv810_unused_v5_34_Notary_expDate = "CL019233";
		public const string _CL_SEv810_Unused_v5_35_Notarized_Name = "CL019234";
		public const string _CL_SEv810_unused_v5_36_amendedCD = "CL019235";
		public const string _CL_SEv810_unused_v5_45_TransCd_ExpCd = "CL019244";
		public const string _CL_FormType = "CL019200";
		public const string _CL_FecNumber = "CL019201";
		public const string _CL_TransactionId = "CL019236";
		public const string _CL_BackReferenceTransactionId = "CL019239";
		public const string _CL_BackReferenceScheduleName = "CL019240";
		public const string _CL_EntityType = "CL019202";
		public const string _CL_PayeeOrganizationName = "CL019203";
		public const string _CL_PayeeLastName = "CL019219";
		public const string _CL_PayeeFirstName = "CL019220";
		public const string _CL_PayeeMiddleName = "CL019221";
		public const string _CL_PayeePrefix = "CL019222";
		public const string _CL_PayeeSuffix = "CL019223";
		public const string _CL_PayeeStreet1 = "CL019204";
		public const string _CL_PayeeStreet2 = "CL019205";
		public const string _CL_PayeeCity = "CL019206";
		public const string _CL_PayeeState = "CL019207";
		public const string _CL_PayeeZipCode = "CL019208";
		public const string _CL_ElectionCode = "CL019241";
		public const string _CL_ElectionOtherDescription = "CL019242";
		public const string _CL_SEv8104_20_seeClassNotes = "CL052708";
		public const string _CL_DisseminationDate = "CL050517";
		public const string _CL_ExpenditureAmount = "CL019211";
		public const string _CL_DisbursementDate = "CL019210";
		public const string _CL_CalendarYtdExpenditures = "CL019245";
		public const string _CL_ExpenditurePurpose = "CL019209";
		public const string _CL_CategoryCode = "CL019243";
		public const string _CL_PayeeCommitteeFecNumber = "CL019218";
		public const string _CL_SupportOposeCode = "CL019212";
		public const string _CL_CandidateFecNumber = "CL019213";
		public const string _CL_CandidateLastName = "CL048555";
		public const string _CL_CandidateFirstName = "CL048556";
		public const string _CL_CandidateMiddleName = "CL048557";
		public const string _CL_CandidatePrefix = "CL048558";
		public const string _CL_CandidateSuffix = "CL048559";
		public const string _CL_CandidateOffice = "CL019215";
		public const string _CL_CandidateDistrict = "CL019216";
		public const string _CL_CandidateState = "CL019217";
		public const string _CL_CompletingLastName = "CL048560";
		public const string _CL_CompletingFirstName = "CL048561";
		public const string _CL_CompletingMiddleName = "CL048562";
		public const string _CL_CompletingPrefix = "CL048563";
		public const string _CL_CompletingSuffix = "CL048564";
		public const string _CL_DateSigned = "CL019231";
		public const string _CL_SEv8104_43_SEv8103_43 = "CL019237";
		public const string _CL_MemoText = "CL019238";
		/// <summary>
		/// A single static instance is shared by every object of this class, so whatever the base
		/// stores in it is shared across all instances.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		/// <summary>
		/// Casts the base context to TrlCore_Context. Every constructor here takes a
		/// TrlCore_Context, so an object built through them passes the cast.
		/// </summary>
		public new TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
		/// <summary>
		/// Returns the shared static data rather than a per-instance copy, so every instance of
		/// this table hands the base the same object.
		/// </summary>
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		/// <summary>
		/// Each column property follows one pattern: on first read it builds the descriptor from
		/// the ID, the CL name and the property name as a string, then caches it. Later reads
		/// return the same object.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescDecimal ExpenditureAmount { get { if (_ExpenditureAmount==null) _ExpenditureAmount = CreateDescDecimal(_ID_ExpenditureAmount, _CL_ExpenditureAmount, "ExpenditureAmount"); return _ExpenditureAmount; } }
		[ColumnDescriptor]
		public ExtCore_DescDecimal CalendarYtdExpenditures { get { if (_CalendarYtdExpenditures==null) _CalendarYtdExpenditures = CreateDescDecimal(_ID_CalendarYtdExpenditures, _CL_CalendarYtdExpenditures, "CalendarYtdExpenditures"); return _CalendarYtdExpenditures; } }
		/// <summary>
		/// Only SE_Identity is built with CreateDescInteger_Identity and marked [IdentityKey],
		/// which sets it apart from the plain integer columns.
		/// </summary>
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger SE_Identity { get { if (_SE_Identity==null) _SE_Identity = CreateDescInteger_Identity(_ID_SE_Identity, _CL_SE_Identity, "SE_Identity"); return _SE_Identity; } }
		/// <summary>
		/// The chained assignment also stores the new descriptor in the inherited
		/// descintegerOwnerKey, but only on the first read, when the field is still null. Until
		/// something reads SE_RptId, such as DefineConstraints or the report helpers, that owner
		/// key is not set by this class.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger SE_RptId { get { if (_SE_RptId==null) descintegerOwnerKey = _SE_RptId = CreateDescInteger(_ID_SE_RptId, _CL_SE_RptId, "SE_RptId"); return _SE_RptId; } }
		[ColumnDescriptor]
		public ExtCore_DescInteger DisseminationDate { get { if (_DisseminationDate==null) _DisseminationDate = CreateDescInteger(_ID_DisseminationDate, _CL_DisseminationDate, "DisseminationDate"); return _DisseminationDate; } }
		[ColumnDescriptor]
		public ExtCore_DescInteger DisbursementDate { get { if (_DisbursementDate==null) _DisbursementDate = CreateDescInteger(_ID_DisbursementDate, _CL_DisbursementDate, "DisbursementDate"); return _DisbursementDate; } }
		[ColumnDescriptor]
		public ExtCore_DescInteger DateSigned { get { if (_DateSigned==null) _DateSigned = CreateDescInteger(_ID_DateSigned, _CL_DateSigned, "DateSigned"); return _DateSigned; } }
		/// <summary>
		/// String descriptors take one more integer than the others, and it differs per column: 8
		/// here, 90 for PayeeOrganizationName, 1 for CandidateOffice and 100 for MemoText.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString FormType { get { if (_FormType==null) _FormType = CreateDescString(_ID_FormType, _CL_FormType, "FormType", 8); return _FormType; } }
		[ColumnDescriptor]
		public ExtCore_DescString FecNumber { get { if (_FecNumber==null) _FecNumber = CreateDescString(_ID_FecNumber, _CL_FecNumber, "FecNumber", 9); return _FecNumber; } }
		[ColumnDescriptor]
		public ExtCore_DescString TransactionId { get { if (_TransactionId==null) _TransactionId = CreateDescString(_ID_TransactionId, _CL_TransactionId, "TransactionId", 20); return _TransactionId; } }
		[ColumnDescriptor]
		public ExtCore_DescString BackReferenceTransactionId { get { if (_BackReferenceTransactionId==null) _BackReferenceTransactionId = CreateDescString(_ID_BackReferenceTransactionId, _CL_BackReferenceTransactionId, "BackReferenceTransactionId", 20); return _BackReferenceTransactionId; } }
		[ColumnDescriptor]
		public ExtCore_DescString BackReferenceScheduleName { get { if (_BackReferenceScheduleName==null) _BackReferenceScheduleName = CreateDescString(_ID_BackReferenceScheduleName, _CL_BackReferenceScheduleName, "BackReferenceScheduleName", 8); return _BackReferenceScheduleName; } }
		[ColumnDescriptor]
		public ExtCore_DescString EntityType { get { if (_EntityType==null) _EntityType = CreateDescString(_ID_EntityType, _CL_EntityType, "EntityType", 3); return _EntityType; } }
		[ColumnDescriptor]
		public ExtCore_DescString PayeeOrganizationName { get { if (_PayeeOrganizationName==null) _PayeeOrganizationName = CreateDescString(_ID_PayeeOrganizationName, _CL_PayeeOrganizationName, "PayeeOrganizationName", 90); return _PayeeOrganizationName; } }
		[ColumnDescriptor]
		public ExtCore_DescString PayeeLastName { get { if (_PayeeLastName==null) _PayeeLastName = CreateDescString(_ID_PayeeLastName, _CL_PayeeLastName, "PayeeLastName", 30); return _PayeeLastName; } }
		[ColumnDescriptor]
		public ExtCore_DescString PayeeFirstName { get { if (_PayeeFirstName==null) _PayeeFirstName = CreateDescString(_ID_PayeeFirstName, _CL_PayeeFirstName, "PayeeFirstName", 30); return _PayeeFirstName; } }
		[ColumnDescriptor]
		public ExtCore_DescString PayeeMiddleName { get { if (_PayeeMiddleName==null) _PayeeMiddleName = CreateDescString(_ID_PayeeMiddleName, _CL_PayeeMiddleName, "PayeeMiddleName", 30); return _PayeeMiddleName; } }
		[ColumnDescriptor]
		public ExtCore_DescString PayeePrefix { get { if (_PayeePrefix==null) _PayeePrefix = CreateDescString(_ID_PayeePrefix, _CL_PayeePrefix, "PayeePrefix", 30); return _PayeePrefix; } }
		[ColumnDescriptor]
		public ExtCore_DescString PayeeSuffix { get { if (_PayeeSuffix==null) _PayeeSuffix = CreateDescString(_ID_PayeeSuffix, _CL_PayeeSuffix, "PayeeSuffix", 30); return _PayeeSuffix; } }
		[ColumnDescriptor]
		public ExtCore_DescString PayeeStreet1 { get { if (_PayeeStreet1==null) _PayeeStreet1 = CreateDescString(_ID_PayeeStreet1, _CL_PayeeStreet1, "PayeeStreet1", 34); return _PayeeStreet1; } }
		[ColumnDescriptor]
		public ExtCore_DescString PayeeStreet2 { get { if (_PayeeStreet2==null) _PayeeStreet2 = CreateDescString(_ID_PayeeStreet2, _CL_PayeeStreet2, "PayeeStreet2", 34); return _PayeeStreet2; } }
		[ColumnDescriptor]
		public ExtCore_DescString PayeeCity { get { if (_PayeeCity==null) _PayeeCity = CreateDescString(_ID_PayeeCity, _CL_PayeeCity, "PayeeCity", 18); return _PayeeCity; } }
		[ColumnDescriptor]
		public ExtCore_DescString PayeeState { get { if (_PayeeState==null) _PayeeState = CreateDescString(_ID_PayeeState, _CL_PayeeState, "PayeeState", 2); return _PayeeState; } }
		[ColumnDescriptor]
		public ExtCore_DescString PayeeZipCode { get { if (_PayeeZipCode==null) _PayeeZipCode = CreateDescString(_ID_PayeeZipCode, _CL_PayeeZipCode, "PayeeZipCode", 9); return _PayeeZipCode; } }
		[ColumnDescriptor]
		public ExtCore_DescString ElectionCode { get { if (_ElectionCode==null) _ElectionCode = CreateDescString(_ID_ElectionCode, _CL_ElectionCode, "ElectionCode", 5); return _ElectionCode; } }
		[ColumnDescriptor]
		public ExtCore_DescString ElectionOtherDescription { get { if (_ElectionOtherDescription==null) _ElectionOtherDescription = CreateDescString(_ID_ElectionOtherDescription, _CL_ElectionOtherDescription, "ElectionOtherDescription", 20); return _ElectionOtherDescription; } }
		[ColumnDescriptor]
		public ExtCore_DescString ExpenditurePurpose { get { if (_ExpenditurePurpose==null) _ExpenditurePurpose = CreateDescString(_ID_ExpenditurePurpose, _CL_ExpenditurePurpose, "ExpenditurePurpose", 40); return _ExpenditurePurpose; } }
		[ColumnDescriptor]
		public ExtCore_DescString CategoryCode { get { if (_CategoryCode==null) _CategoryCode = CreateDescString(_ID_CategoryCode, _CL_CategoryCode, "CategoryCode", 3); return _CategoryCode; } }
		[ColumnDescriptor]
		public ExtCore_DescString PayeeCommitteeFecNumber { get { if (_PayeeCommitteeFecNumber==null) _PayeeCommitteeFecNumber = CreateDescString(_ID_PayeeCommitteeFecNumber, _CL_PayeeCommitteeFecNumber, "PayeeCommitteeFecNumber", 9); return _PayeeCommitteeFecNumber; } }
		[ColumnDescriptor]
		public ExtCore_DescString SupportOposeCode { get { if (_SupportOposeCode==null) _SupportOposeCode = CreateDescString(_ID_SupportOposeCode, _CL_SupportOposeCode, "SupportOposeCode", 3); return _SupportOposeCode; } }
		[ColumnDescriptor]
		public ExtCore_DescString CandidateFecNumber { get { if (_CandidateFecNumber==null) _CandidateFecNumber = CreateDescString(_ID_CandidateFecNumber, _CL_CandidateFecNumber, "CandidateFecNumber", 9); return _CandidateFecNumber; } }
		[ColumnDescriptor]
		public ExtCore_DescString CandidateLastName { get { if (_CandidateLastName==null) _CandidateLastName = CreateDescString(_ID_CandidateLastName, _CL_CandidateLastName, "CandidateLastName", 30); return _CandidateLastName; } }
		[ColumnDescriptor]
		public ExtCore_DescString CandidateFirstName { get { if (_CandidateFirstName==null) _CandidateFirstName = CreateDescString(_ID_CandidateFirstName, _CL_CandidateFirstName, "CandidateFirstName", 20); return _CandidateFirstName; } }
		[ColumnDescriptor]
		public ExtCore_DescString CandidateMiddleName { get { if (_CandidateMiddleName==null) _CandidateMiddleName = CreateDescString(_ID_CandidateMiddleName, _CL_CandidateMiddleName, "CandidateMiddleName", 20); return _CandidateMiddleName; } }
		[ColumnDescriptor]
		public ExtCore_DescString CandidatePrefix { get { if (_CandidatePrefix==null) _CandidatePrefix = CreateDescString(_ID_CandidatePrefix, _CL_CandidatePrefix, "CandidatePrefix", 10); return _CandidatePrefix; } }
		[ColumnDescriptor]
		public ExtCore_DescString CandidateSuffix { get { if (_CandidateSuffix==null) _CandidateSuffix = CreateDescString(_ID_CandidateSuffix, _CL_CandidateSuffix, "CandidateSuffix", 10); return _CandidateSuffix; } }
		[ColumnDescriptor]
		public ExtCore_DescString CandidateOffice { get { if (_CandidateOffice==null) _CandidateOffice = CreateDescString(_ID_CandidateOffice, _CL_CandidateOffice, "CandidateOffice", 1); return _CandidateOffice; } }
		[ColumnDescriptor]
		public ExtCore_DescString CandidateDistrict { get { if (_CandidateDistrict==null) _CandidateDistrict = CreateDescString(_ID_CandidateDistrict, _CL_CandidateDistrict, "CandidateDistrict", 2); return _CandidateDistrict; } }
		[ColumnDescriptor]
		public ExtCore_DescString CandidateState { get { if (_CandidateState==null) _CandidateState = CreateDescString(_ID_CandidateState, _CL_CandidateState, "CandidateState", 2); return _CandidateState; } }
		[ColumnDescriptor]
		public ExtCore_DescString CompletingLastName { get { if (_CompletingLastName==null) _CompletingLastName = CreateDescString(_ID_CompletingLastName, _CL_CompletingLastName, "CompletingLastName", 30); return _CompletingLastName; } }
		[ColumnDescriptor]
		public ExtCore_DescString CompletingFirstName { get { if (_CompletingFirstName==null) _CompletingFirstName = CreateDescString(_ID_CompletingFirstName, _CL_CompletingFirstName, "CompletingFirstName", 20); return _CompletingFirstName; } }
		[ColumnDescriptor]
		public ExtCore_DescString CompletingMiddleName { get { if (_CompletingMiddleName==null) _CompletingMiddleName = CreateDescString(_ID_CompletingMiddleName, _CL_CompletingMiddleName, "CompletingMiddleName", 20); return _CompletingMiddleName; } }
		[ColumnDescriptor]
		public ExtCore_DescString CompletingPrefix { get { if (_CompletingPrefix==null) _CompletingPrefix = CreateDescString(_ID_CompletingPrefix, _CL_CompletingPrefix, "CompletingPrefix", 10); return _CompletingPrefix; } }
		[ColumnDescriptor]
		public ExtCore_DescString CompletingSuffix { get { if (_CompletingSuffix==null) _CompletingSuffix = CreateDescString(_ID_CompletingSuffix, _CL_CompletingSuffix, "CompletingSuffix", 10); return _CompletingSuffix; } }
		/// <summary>
		/// Built from the 19237/"CL019237" constants, while the name string passed is "MemoCode".
		/// The descriptor's name and its constant names therefore differ.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescString MemoCode { get { if (_MemoCode==null) _MemoCode = CreateDescString(_ID_SEv8104_43_SEv8103_43, _CL_SEv8104_43_SEv8103_43, "MemoCode", 1); return _MemoCode; } }
		[ColumnDescriptor]
		public ExtCore_DescString MemoText { get { if (_MemoText==null) _MemoText = CreateDescString(_ID_MemoText, _CL_MemoText, "MemoText", 100); return _MemoText; } }

		/// <summary>
		/// All four constructors forward their arguments unchanged to the matching base constructor
		/// and add no setup of their own. Every column descriptor is still created lazily on first
		/// access.
		/// </summary>
		public TrlCore_SqlTable_FEC_ScheduleE(TrlCore_Context context):base(context)
		{
		}

		public TrlCore_SqlTable_FEC_ScheduleE(TrlCore_Context context, bool flgSelect):base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_FEC_ScheduleE(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase):base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_FEC_ScheduleE(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect):base(context, sqldatabase, flgSelect)
		{
		}
		/// <summary>
		/// Registers the foreign-key constraints for this table with the base.
		/// </summary>
		public override void DefineConstraints()
		{
			// Reading SE_RptId here creates that descriptor if needed, which also sets
			// descintegerOwnerKey. The constraint links SE_RptId to column CL010770 of table
			// TB010713.
			DefineConstraint_Foreign(SE_RptId, "TB010713", "CL010770");
		}

		/// <summary>
		/// Deletes through a new table object, so the caller's instances and their where clauses
		/// are untouched. The caller supplies the connection, and any transaction comes from that
		/// connection.
		/// </summary>
		public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
		{
			TrlCore_SqlTable_FEC_ScheduleE tblSmr= new TrlCore_SqlTable_FEC_ScheduleE(context);
			// AltWhere on SE_RptId limits the delete to rows whose report ID equals intId. For
			// example, intId 42 targets the rows with SE_RptId 42.
			tblSmr.AltWhere(tblSmr.SE_RptId, "=", intId);
			// The delete runs immediately on the supplied connection.
			tblSmr.SqlDelete(sqlconn);
		}

        /// <summary>
        /// FINFOset is the alias declared at the top for a tuple of PropertyInfo[] and FieldInfo[].
        /// The field set includes non-public instance fields, so the private retired-column fields
        /// and their attributes are visible to reflection alongside the properties.
        /// </summary>
        [AutoUpdate]
		protected override FINFOset GetReflectionInfo()
		{
			// GetType() returns the runtime type, so on a subclass the arrays describe the
			// subclass. Reflection lists private fields only for the type that declares them.
			return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));
		}

        /// <summary>
        /// Left empty because this table registers no table references of its own beyond the
        /// foreign key in DefineConstraints.
        /// </summary>
        [AutoUpdate]
		public override void RegisterTableReferences()
		{
		}

		/// <summary>
		/// Adds the inherited Include member to the columns this table selects beyond its own
		/// descriptors.
		/// </summary>
		public override void SelectAdditionalColumns()
		{
			SelectColumn(Include);
		}

		/// <summary>
		/// Builds the SELECT text for one report and returns it without running it. The result is
		/// the strSql the base produces after SetSqlSelect.
		/// </summary>
		public string SelectRowsForReport(int intId)
		{
			// The where clause is written out as text, with "CL019247" repeating _CL_SE_RptId as a
			// literal, so renaming that column means changing this string too. For example, intId
			// 42 gives "CL019247=42". Because intId is an int, only digits and an optional minus
			// sign reach the SQL.
			strWhere = "CL019247=" + intId.ToString();
			SetSqlSelect();
			return strSql;
		}

		/// <summary>
		/// This overload filters on the same column through the base Where call with a parameter
		/// object instead of text. The report ID is supplied through sqlparmReportId rather than
		/// written into the returned SQL text.
		/// </summary>
		public string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
		{
			// Going through the SE_RptId property creates its descriptor if needed, which also
			// sets the owner key, unlike the text overload above.
			Where(SE_RptId, "=", sqlparmReportId);
			SetSqlSelect();
			return strSql;
		}

		/// <summary>
		/// Sets the table's fixed metadata and then initializes the SQL state. SqlInitialize is
		/// called last, after every assignment in this method, so it runs with these names and
		/// modes in place.
		/// </summary>
		public override void SetTableInfo()
		{
			// The table name follows the same "TB" plus six-digit pattern as the column names:
			// TableId 19199 gives "TB019199".
			TableName = "TB019199";
			TableId = 19199;
			ViewName = "viewFEC_ScheduleE";
			DisplayName = "FEC Schedule E";
			SymbolicName = "FECScheduleE";
			TriggersSupplied = false;
			// AddIfNeeded adds the two application mode IDs to the inherited ApplicationModes
			// collection.
			this.ApplicationModes.AddIfNeeded(43957);
			this.ApplicationModes.AddIfNeeded(44182);
			SqlInitialize();
		}
	} // end class
} // end namespace
