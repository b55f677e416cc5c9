/*
 * Describes one SQL table as a set of column descriptors, each bound to a numeric column id and a
 * matching "CL" column name string, and adds select and delete helpers keyed on the report id
 * column. Callers build an instance from a TrlCore_Context, optionally with a database and a
 * select flag. SetTableInfo assigns the table name, id, view, display names and application modes,
 * and calls SqlInitialize last. Each column property builds its descriptor on first read and
 * reuses it afterwards. F6_RptId also becomes the owner key, and DefineConstraints declares it as
 * a foreign key.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore
{
	[AutoUpdate]
    [SqlTable]
    public class TrlCore_SqlTable_FEC_Form6 : TrlCore_SqlTable
    {
        /// <summary>
        /// One metadata object shared by every instance of this class, returned through the
        /// StaticData override rather than created per instance.
        /// </summary>
        private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

        /// <summary>
        /// Backing fields start null; each is filled by its property getter on first read and kept
        /// for the life of the instance, so code reading a field directly may see null.
        /// </summary>
        protected ExtCore_DescInteger _F6_Identity;
        protected ExtCore_DescInteger _F6_RptId;
        protected ExtCore_DescInteger _OriginalAmendmentDate;
        protected ExtCore_DescInteger _CandidateDistrict;
        protected ExtCore_DescInteger _DateSigned;

        protected ExtCore_DescString _newUnuse_oldF6_10;
        protected ExtCore_DescString _FormType;
        protected ExtCore_DescString _FecNumber;
        protected ExtCore_DescString _CommitteeName;
        protected ExtCore_DescString _Street1;
        protected ExtCore_DescString _Street2;
        protected ExtCore_DescString _City;
        protected ExtCore_DescString _State;
        protected ExtCore_DescString _ZipCode;
        protected ExtCore_DescString _CandidateFecNumber;
        protected ExtCore_DescString _CandidateLastName;
        protected ExtCore_DescString _CandidateFirstName;
        protected ExtCore_DescString _CandidateMiddleName;
        protected ExtCore_DescString _CandidatePrefix;
        protected ExtCore_DescString _CandidateSuffix;
        protected ExtCore_DescString _CandidateOffice;
        protected ExtCore_DescString _CandidateState;
        protected ExtCore_DescString _SignerLastName;
        protected ExtCore_DescString _SignerFirstName;
        protected ExtCore_DescString _SignerMiddleName;
        protected ExtCore_DescString _SignerPrefix;
        protected ExtCore_DescString _SignerSuffix;

        /// <summary>
        /// Numeric column ids. Each one pairs with the _CL_ constant of the same suffix below, and
        /// the descriptor getters pass both together.
        /// </summary>
        public const int _ID_F6_Identity = 19892;
        public const int _ID_F6_RptId = 19893;
        public const int _ID_newUnuse_oldF6_10 = 19887;
        public const int _ID_FormType = 19878;
        public const int _ID_FecNumber = 19879;
        public const int _ID_OriginalAmendmentDate = 47978;
        public const int _ID_CommitteeName = 19880;
        public const int _ID_Street1 = 19881;
        public const int _ID_Street2 = 19882;
        public const int _ID_City = 19883;
        public const int _ID_State = 19884;
        public const int _ID_ZipCode = 19885;
        public const int _ID_CandidateFecNumber = 19886;
        public const int _ID_CandidateLastName = 44573;
        public const int _ID_CandidateFirstName = 44574;
        public const int _ID_CandidateMiddleName = 44575;
        public const int _ID_CandidatePrefix = 44576;
        public const int _ID_CandidateSuffix = 44577;
        public const int _ID_CandidateOffice = 19888;
        public const int _ID_CandidateState = 19889;
        /// <summary>
        /// No _ID_CandidateDistrict exists; this id and its _CL_ partner back the CandidateDistrict
        /// property, so a search by property name will not find them.
        /// </summary>
        public const int _ID_newV8_18_oldF6_17 = 19890;
        public const int _ID_SignerLastName = 44578;
        public const int _ID_SignerFirstName = 44579;
        public const int _ID_SignerMiddleName = 44580;
        public const int _ID_SignerPrefix = 44581;
        public const int _ID_SignerSuffix = 44582;
        public const int _ID_DateSigned = 19891;

        /// <summary>
        /// Each name is "CL" followed by the id padded to six digits, e.g. 19892 gives "CL019892"
        /// and 47978 gives "CL047978". Editing an id without its string leaves the pair out of
        /// step.
        /// </summary>
        public const string _CL_F6_Identity = "CL019892";
        public const string _CL_F6_RptId = "CL019893";
        public const string _CL_newUnuse_oldF6_10 = "CL019887";
        public const string _CL_FormType = "CL019878";
        public const string _CL_FecNumber = "CL019879";
        public const string _CL_OriginalAmendmentDate = "CL047978";
        public const string _CL_CommitteeName = "CL019880";
        public const string _CL_Street1 = "CL019881";
        public const string _CL_Street2 = "CL019882";
        public const string _CL_City = "CL019883";
        public const string _CL_State = "CL019884";
        public const string _CL_ZipCode = "CL019885";
        public const string _CL_CandidateFecNumber = "CL019886";
        public const string _CL_CandidateLastName = "CL044573";
        public const string _CL_CandidateFirstName = "CL044574";
        public const string _CL_CandidateMiddleName = "CL044575";
        public const string _CL_CandidatePrefix = "CL044576";
        public const string _CL_CandidateSuffix = "CL044577";
        public const string _CL_CandidateOffice = "CL019888";
        public const string _CL_CandidateState = "CL019889";
        public const string _CL_newV8_18_oldF6_17 = "CL019890";
        public const string _CL_SignerLastName = "CL044578";
        public const string _CL_SignerFirstName = "CL044579";
        public const string _CL_SignerMiddleName = "CL044580";
        public const string _CL_SignerPrefix = "CL044581";
        public const string _CL_SignerSuffix = "CL044582";
        public const string _CL_DateSigned = "CL019891";
        /// <summary>
        /// Hides the base context with a typed view; the cast throws InvalidCastException if the
        /// base holds a context of another type.
        /// </summary>
        new public TrlCore_Context context { get { return (TrlCore_Context)base.context; } }
        public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		/// <summary>
		/// The only column built with CreateDescInteger_Identity, which fits its IdentityKey
		/// attribute.
		/// </summary>
		[IdentityKey]
		[ColumnDescriptor]
        public ExtCore_DescInteger F6_Identity { get { if (_F6_Identity == null) _F6_Identity = CreateDescInteger_Identity(_ID_F6_Identity, _CL_F6_Identity, "F6_Identity"); return _F6_Identity; } }

		/// <summary>
		/// Besides caching, the first read also stores the descriptor in descintegerOwnerKey. Until
		/// this getter has run once on an instance, this class does not set that owner key.
		/// </summary>
		[ColumnDescriptor]
        public ExtCore_DescInteger F6_RptId { get { if (_F6_RptId == null) this.descintegerOwnerKey = _F6_RptId = CreateDescInteger(
		_ID_F6_RptId, _CL_F6_RptId, "F6_RptId"); return _F6_RptId; } }

		[ColumnDescriptor]
        public ExtCore_DescInteger OriginalAmendmentDate { get { if (_OriginalAmendmentDate == null) _OriginalAmendmentDate = CreateDescInteger(
		_ID_OriginalAmendmentDate, _CL_OriginalAmendmentDate, "OriginalAmendmentDate"); return _OriginalAmendmentDate; } }

		/// <summary>
		/// Built from the _ID_newV8_18_oldF6_17 pair while being registered under the name
		/// "CandidateDistrict".
		/// </summary>
		[ColumnDescriptor]
        public ExtCore_DescInteger CandidateDistrict { get { if (_CandidateDistrict == null) _CandidateDistrict = CreateDescInteger(
		_ID_newV8_18_oldF6_17, _CL_newV8_18_oldF6_17, "CandidateDistrict"); return _CandidateDistrict; } }

		[ColumnDescriptor]
        public ExtCore_DescInteger DateSigned { get { if (_DateSigned == null) _DateSigned = CreateDescInteger(
		_ID_DateSigned, _CL_DateSigned, "DateSigned"); return _DateSigned; } }

		/// <summary>
		/// String getters pass a per-column number as the last argument to CreateDescString, 38
		/// here, 90 for CommitteeName and 2 for State, each written as a literal in its own getter.
		/// </summary>
		[ColumnDescriptor]
        public ExtCore_DescString newUnuse_oldF6_10 { get { if (_newUnuse_oldF6_10 == null) _newUnuse_oldF6_10 = CreateDescString(
		_ID_newUnuse_oldF6_10, _CL_newUnuse_oldF6_10, "newUnuse_oldF6_10", 38); return _newUnuse_oldF6_10; } }

		[ColumnDescriptor]
        public ExtCore_DescString FormType { get { if (_FormType == null) _FormType = CreateDescString(
		_ID_FormType, _CL_FormType, "FormType", 8); return _FormType; } }

		[ColumnDescriptor]
        public ExtCore_DescString FecNumber { get { if (_FecNumber == null) _FecNumber = CreateDescString(
		_ID_FecNumber, _CL_FecNumber, "FecNumber", 9); return _FecNumber; } }

		[ColumnDescriptor]
        public ExtCore_DescString CommitteeName { get { if (_CommitteeName == null) _CommitteeName = CreateDescString(
		_ID_CommitteeName, _CL_CommitteeName, "CommitteeName", 90); return _CommitteeName; } }

		[ColumnDescriptor]
        public ExtCore_DescString Street1 { get { if (_Street1 == null) _Street1 = CreateDescString(
		_ID_Street1, _CL_Street1, "Street1", 34); return _Street1; } }

		[ColumnDescriptor]
        public ExtCore_DescString Street2 { get { if (_Street2 == null) _Street2 = CreateDescString(
		_ID_Street2, _CL_Street2, "Street2", 34); return _Street2; } }

		[ColumnDescriptor]
        public ExtCore_DescString City { get { if (_City == null) _City = CreateDescString(
		_ID_City, _CL_City, "City", 18); return _City; } }

		[ColumnDescriptor]
        public ExtCore_DescString State { get { if (_State == null) _State = CreateDescString(
		_ID_State, _CL_State, "State", 2); return _State; } }

		[ColumnDescriptor]
        public ExtCore_DescString ZipCode { get { if (_ZipCode == null) _ZipCode = CreateDescString(
		_ID_ZipCode, _CL_ZipCode, "ZipCode", 9); return _ZipCode; } }

		[ColumnDescriptor]
        public ExtCore_DescString CandidateFecNumber { get { if (_CandidateFecNumber == null) _CandidateFecNumber = CreateDescString(
		_ID_CandidateFecNumber, _CL_CandidateFecNumber, "CandidateFecNumber", 9); return _CandidateFecNumber; } }

		[ColumnDescriptor]
        public ExtCore_DescString CandidateLastName { get { if (_CandidateLastName == null) _CandidateLastName = CreateDescString(
		_ID_CandidateLastName, _CL_CandidateLastName, "CandidateLastName", 30); return _CandidateLastName; } }

		[ColumnDescriptor]
        public ExtCore_DescString CandidateFirstName { get { if (_CandidateFirstName == null) _CandidateFirstName = CreateDescString(
		_ID_CandidateFirstName, _CL_CandidateFirstName, "CandidateFirstName", 20); return _CandidateFirstName; } }

		[ColumnDescriptor]
        public ExtCore_DescString CandidateMiddleName { get { if (_CandidateMiddleName == null) _CandidateMiddleName = CreateDescString(
		_ID_CandidateMiddleName, _CL_CandidateMiddleName, "CandidateMiddleName", 20); return _CandidateMiddleName; } }

		[ColumnDescriptor]
        public ExtCore_DescString CandidatePrefix { get { if (_CandidatePrefix == null) _CandidatePrefix = CreateDescString(
		_ID_CandidatePrefix, _CL_CandidatePrefix, "CandidatePrefix", 10); return _CandidatePrefix; } }

		[ColumnDescriptor]
        public ExtCore_DescString CandidateSuffix { get { if (_CandidateSuffix == null) _CandidateSuffix = CreateDescString(
		_ID_CandidateSuffix, _CL_CandidateSuffix, "CandidateSuffix", 10); return _CandidateSuffix; } }

		[ColumnDescriptor]
        public ExtCore_DescString CandidateOffice { get { if (_CandidateOffice == null) _CandidateOffice = CreateDescString(
		_ID_CandidateOffice, _CL_CandidateOffice, "CandidateOffice", 1); return _CandidateOffice; } }

		[ColumnDescriptor]
        public ExtCore_DescString CandidateState { get { if (_CandidateState == null) _CandidateState = CreateDescString(
		_ID_CandidateState, _CL_CandidateState, "CandidateState", 2); return _CandidateState; } }

		[ColumnDescriptor]
        public ExtCore_DescString SignerLastName { get { if (_SignerLastName == null) _SignerLastName = CreateDescString(
		_ID_SignerLastName, _CL_SignerLastName, "SignerLastName", 30); return _SignerLastName; } }

		[ColumnDescriptor]
        public ExtCore_DescString SignerFirstName { get { if (_SignerFirstName == null) _SignerFirstName = CreateDescString(
		_ID_SignerFirstName, _CL_SignerFirstName, "SignerFirstName", 20); return _SignerFirstName; } }

		[ColumnDescriptor]
        public ExtCore_DescString SignerMiddleName { get { if (_SignerMiddleName == null) _SignerMiddleName = CreateDescString(
		_ID_SignerMiddleName, _CL_SignerMiddleName, "SignerMiddleName", 20); return _SignerMiddleName; } }

		[ColumnDescriptor]
        public ExtCore_DescString SignerPrefix { get { if (_SignerPrefix == null) _SignerPrefix = CreateDescString(
		_ID_SignerPrefix, _CL_SignerPrefix, "SignerPrefix", 10); return _SignerPrefix; } }

		[ColumnDescriptor]
        public ExtCore_DescString SignerSuffix { get { if (_SignerSuffix == null) _SignerSuffix = CreateDescString(
		_ID_SignerSuffix, _CL_SignerSuffix, "SignerSuffix", 10); return _SignerSuffix; } }

        /// <summary>
        /// All four constructors forward their arguments to the base unchanged. They differ only in
        /// whether a database and flgSelect are supplied.
        /// </summary>
        public TrlCore_SqlTable_FEC_Form6(TrlCore_Context context) : base(context) { }
        public TrlCore_SqlTable_FEC_Form6(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
        public TrlCore_SqlTable_FEC_Form6(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
        public TrlCore_SqlTable_FEC_Form6(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

        /// <summary>
        /// Static helper. It makes its own instance with flgSelect true, filters with AltWhere on
        /// F6_RptId equal to intId, and runs SqlDelete on the caller's connection. The caller's
        /// table object is never touched.
        /// </summary>
        public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
        {
            TrlCore_SqlTable_FEC_Form6 tblthis = new TrlCore_SqlTable_FEC_Form6(context, true);
            tblthis.AltWhere(tblthis.F6_RptId, "=", intId);
            tblthis.SqlDelete(sqlconn);
        }

        /// <summary>
        /// Overwrites strWhere with raw text built from the literal "CL019893", the same value as
        /// _CL_F6_RptId, e.g. intId 42 gives "CL019893=42". Any where text set earlier on this
        /// instance is replaced. SetSqlSelect then builds strSql, which is returned without running
        /// it.
        /// </summary>
        public string SelectRowsForReport(int intId)
        {
            this.strWhere = "CL019893=" + intId.ToString();                                                         
            this.SetSqlSelect(); 
            return (this.strSql);
        }

        /// <summary>
        /// Same result shape as the int overload, but the filter goes through Where with the
        /// F6_RptId descriptor and a parameter object instead of concatenated text.
        /// </summary>
        public string SelectRowsForReport(ExtCore_SqlParm sqlparmReportId)
        {
            this.Where(this.F6_RptId, "=", sqlparmReportId);
            this.SetSqlSelect();
            return (this.strSql);
        }

		/// <summary>
		/// Ties F6_RptId to column "CL010770" of table "TB010713"; those names use the same
		/// "CL"/"TB" plus six digit form as this class.
		/// </summary>
		public override void DefineConstraints()
		{
			this.DefineConstraint_Foreign(this.F6_RptId, "TB010713","CL010770");
		}

		/// <summary>
		/// Adds the Include column, which comes from the base, on top of the declared descriptors
		/// whenever a select is built.
		/// </summary>
		public override void SelectAdditionalColumns() {
			this.SelectColumn(this.Include);
		}

		/// <summary>
		/// Hands the base the members to scan. GetProperties() returns public instance and static
		/// properties. The GetFields flags pick up public and non-public instance fields, including
		/// the protected descriptor fields, but not static members such as _StaticData or the
		/// constants. GetType() is the runtime type, so a subclass's members are scanned too.
		/// </summary>
		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			return (
				this.GetType().GetProperties(),
				this.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
				);
		}

		/// <summary>
		/// Intentionally empty: this table registers no references of its own.
		/// </summary>
		[AutoUpdate]
		public override void RegisterTableReferences() { }

		/// <summary>
		/// Table name and id follow the column scheme, "TB" plus the padded id, so 19877 gives
		/// "TB019877". ViewName, DisplayName and SymbolicName are separate names for the same table
		/// and are set independently.
		/// </summary>
		public override void SetTableInfo()
		{
			TableName = "TB019877";
			TableId = 19877;
			ViewName = "viewFEC_Form6";
			DisplayName = "FEC Form 6";
			SymbolicName = "FECForm6";
			TriggersSupplied = false;
			ApplicationModes.AddIfNeeded(43957);
			ApplicationModes.AddIfNeeded(44182);
			// Runs after every table property above is assigned, so anything it reads from them
			// sees the final values. Moving it earlier would expose unset names.
			this.SqlInitialize();
		}
    }
}
