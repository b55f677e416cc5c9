/*
 * Maps the custom column label table TB046731, in which each row pairs a fixed label id with a
 * default text, a user-editable text, a language and the table group it applies to. Load seeds the
 * standard labels and picks the wording of two of them from a registry value; it skips any label
 * id already stored, so edited texts survive a reload. FindLabel turns a label id into an
 * ExtCore_SmartLabel. On most platforms it does a binary search over the in-memory rows, and on
 * mobile it does a linear scan of generic records. The two join methods attach the label-type and
 * language tables, and SetDefaultOrder needs the label-type join in place.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Reflection;

using ExtCore;

namespace TrlCore {
	[ExtCore.AutoUpdate]
	[ExtCore.SqlTable] public class TrlCore_SqlTable_CustomColumnLabel :
			TrlCore_SqlTable {
		// define fields and properties
		public TrlCore_Context context { get { return base.context; } }
		/// <summary>
		/// One static instance is shared by every instance of this class.
		/// </summary>
		public override ExtCore.ExtCore_SqlTableStaticData? StaticData { 
				get { return _StaticData; } }

		#region ApplyToTableId
		/// <summary>
		/// Every column region below follows the same pattern: a protected backing field, a numeric
		/// id with a matching "CL" column-name constant, and a property that creates the descriptor
		/// on first read and returns the cached one afterwards. This column must match a row in
		/// TB047052 (see DefineConstraints).
		/// </summary>
		protected ExtCore.ExtCore_DescInteger _ApplyToTableId;
		public const int _ID_ApplyToTableId = 47063;
		public const string _CL_ApplyToTableId = "CL047063";
		[ColumnDescriptor] public ExtCore.ExtCore_DescInteger ApplyToTableId {
			get {
				if (_ApplyToTableId == null) {
					_ApplyToTableId = CreateDescInteger(
						_ID_ApplyToTableId, _CL_ApplyToTableId, "ApplyToTableId");
				}
				return _ApplyToTableId; } }
		#endregion

		#region LabelId
		protected ExtCore.ExtCore_DescInteger _LabelId;
		public const int _ID_LabelId = 46726;
		public const string _CL_LabelId = "CL046726";
		/// <summary>
		/// This is the identity key. Load writes explicit values into it under identity insert, and
		/// the binary search in FindLabel depends on rows being ordered by it.
		/// </summary>
		[ColumnDescriptor][IdentityKey] public
				ExtCore.ExtCore_DescInteger LabelId {
			get {
				if (_LabelId == null) {
					_LabelId = CreateDescInteger_Identity(_ID_LabelId,
						_CL_LabelId, "LabelId"); }
				return _LabelId; } }
		#endregion

		#region LanguageId
		protected ExtCore.ExtCore_DescInteger _LanguageId;
		public const int _ID_LanguageId = 46736;
		public const string _CL_LanguageId = "CL046736";
		[ColumnDescriptor] public ExtCore.ExtCore_DescInteger LanguageId {
			get {
				if (_LanguageId == null) {
					_LanguageId = CreateDescInteger(_ID_LanguageId,
						_CL_LanguageId, "LanguageId"); }
				return _LanguageId; } }
		#endregion

		#region ApplyToTableLegacy
		protected ExtCore.ExtCore_DescString _ApplyToTableLegacy;
		public const int _ID_ApplyToTableLegacy = 46728;
		public const string _CL_ApplyToTableLegacy = "CL046728";
		[ColumnDescriptor] public
				ExtCore.ExtCore_DescString ApplyToTableLegacy {
			get {
				if (_ApplyToTableLegacy == null) {
					_ApplyToTableLegacy = CreateDescString(
						_ID_ApplyToTableLegacy, _CL_ApplyToTableLegacy,
						"ApplyToTableLegacy", 100);
					// The descriptor still exists but is flagged to be skipped when the SqlBuilder
					// is created.
					_ApplyToTableLegacy.SkipWhenCreatingSqlBuilder = true;
				}
				return _ApplyToTableLegacy; } }
		#endregion

		#region CustomLabel
		protected ExtCore.ExtCore_DescString _CustomLabel;
		public const int _ID_CustomLabel = 46730;
		public const string _CL_CustomLabel = "CL046730";
		[ColumnDescriptor] public ExtCore.ExtCore_DescString CustomLabel {
			get {
				if (_CustomLabel == null) {
					_CustomLabel = CreateDescString(
						_ID_CustomLabel, _CL_CustomLabel, "CustomLabel", 255); }
				return _CustomLabel; } }
		#endregion

		#region DefaultLabel
		protected ExtCore.ExtCore_DescString _DefaultLabel;
		public const int _ID_DefaultLabel = 46729;
		public const string _CL_DefaultLabel = "CL046729";
		[ColumnDescriptor] public ExtCore.ExtCore_DescString DefaultLabel {
			get {
				if (_DefaultLabel == null) {
					_DefaultLabel = CreateDescString(
						_ID_DefaultLabel, _CL_DefaultLabel, "DefaultLabel", 255); }
				return _DefaultLabel; } }
		#endregion

		/// <summary>
		/// Both join targets stay null until their Join_ method runs. A non-null value makes a
		/// second join request throw.
		/// </summary>
		public TrlCore_SqlTable_LabelApplyToType
			sqllabelapplytotype = null; // join
		public TrlCore_SqlTable_Language sqllanguage
			= null; // join


		// constructors
		public TrlCore_SqlTable_CustomColumnLabel(TrlCore_Context context) 
				: base(context) {
		}
		public TrlCore_SqlTable_CustomColumnLabel(
				TrlCore_Context context, bool flgSelect) 
				: base(context, flgSelect) {
		}
		public TrlCore_SqlTable_CustomColumnLabel(
				TrlCore_Context context, 
				ExtCore.ExtCore_SqlDatabase sqldatabase) 
				: base(context, sqldatabase) {
		}
		public TrlCore_SqlTable_CustomColumnLabel(
				TrlCore_Context context, 
				ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect) 
				: base(context, sqldatabase, flgSelect) {
		}
		/// <summary>
		/// Both overrides are empty: nothing is corrected here, and descriptors come from the lazy
		/// column properties.
		/// </summary>
		public override void Correct(ExtCore.ExtCore_SqlConn sqlconn) {
		}
		public override void CreateDescriptors() {
		}

		// create table extension
		public override void CreateTableExtension() {
			// The extension is requested only while _TableExtension is still null, so repeated
			// calls reuse the first one.
			if (_TableExtension == null) {
				context.global.TableExtensions.GetInstance_CustomColumnLabel(
					this); } }

		// Define constraints
		public override void DefineConstraints() {
			// Load_Detail always writes LanguageId 1, so the seeded rows need a row with that
			// value behind this foreign key.
			DefineConstraint_Foreign(LanguageId,
				"TB046734",
				"CL046732");
			DefineConstraint_Foreign(ApplyToTableId,
				"TB047052",
				"CL047053"); }

		// Find a CCL in the memory table
		public ExtCore.ExtCore_SmartLabel FindLabel(int intId, bool flgAllowed) {
			// When no row matches, this empty smart label is returned on the non-mobile path.
			// FindLabelMobile returns null in that case, so callers see different results per
			// platform.
			ExtCore.ExtCore_SmartLabel smartlabel = new ExtCore.ExtCore_SmartLabel(context);
			// if mobile is running use variant approach
			if (context.global.PlatformType ==
					ExtCore.ExtCore_PlatformType.Mobile) {
				return FindLabelMobile(intId, flgAllowed); }

			// bsearch to find
			int lo = 0;
			int hi = 0;
			int mid = 0;
			bool flgFound = false;
			// With zero rows hi is -1, the loop never runs, and the empty label is returned.
			hi = dtable.Rows.Count - 1;
			while (!flgFound && hi >= lo) {
				// Written as lo + (hi - lo) / 2 rather than (lo + hi) / 2 so the sum cannot
				// overflow. Example: lo=0, hi=9 gives mid=4; if the label id there is below intId,
				// lo becomes 5 and the next mid is 7.
				mid = lo + (hi - lo) / 2;
				// LabelId.Data is compared only after GetData(mid) returns 0. The halving is
				// correct only when dtable is sorted ascending by LabelId; otherwise a stored id
				// can be missed.
				if (GetData(mid) == 0) {
					if (LabelId.Data == intId) {
						flgFound = true;
						smartlabel = new ExtCore.ExtCore_SmartLabel(context);
						// DescUpdateLabel gets the CustomLabel descriptor itself, not a copy of
						// its text. IsEditable just passes flgAllowed through.
						smartlabel.DescUpdateLabel = CustomLabel;
						smartlabel.SqlColName = LabelId.SqlColName;
						smartlabel.Label = CustomLabel.Text;
						smartlabel.IsEditable = flgAllowed;
						smartlabel.UniqueKeyID = intId;
						smartlabel.DefaultLabel = DefaultLabel.Text;
					} else if (LabelId.Data < intId) {
						lo = mid + 1;
					} else {
						hi = mid - 1; } } } 
			return smartlabel; } 

		// same thing but for mobile - indexing plus scan
		public ExtCore.ExtCore_SmartLabel FindLabelMobile(int intId, bool flgAllowed) {
			// indexing plus scan
			int i;
			ExtCore.ExtCore_DataRecord? foundrecord = null;
			// Stops at the first record that matches the id and whose RecordState is not 53469;
			// records with that state are passed over.
			for (i = 0; i < RowCountGeneric; i++) {
				foundrecord = GetDataRecordGeneric(i);
				if (foundrecord.RecordState != 53469 &&
						LabelId.GetGenericData(foundrecord) == intId) {
					break; } }
			// Reaching the end, which includes having no rows at all, returns null instead of an
			// empty smart label.
			if (i == RowCountGeneric) { return null; }
			// The match is made current before CustomLabel.Text and DefaultLabel.Text are read
			// below.
			datarecordCurrent = foundrecord;
			return new ExtCore.ExtCore_SmartLabel(context) {
				DescUpdateLabel = CustomLabel,
				SqlColName = LabelId.SqlColName,
				Label = CustomLabel.Text,
				IsEditable = flgAllowed,
				UniqueKeyID = intId,
				DefaultLabel = DefaultLabel.Text }; }

		// Auto Update Begin
		[ExtCore.AutoUpdate]
		protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo() {
			return (this.GetType().GetProperties(),
					this.GetType().GetFields(BindingFlags.Instance |
							BindingFlags.NonPublic | BindingFlags.Public));
		}
		// Auto Update End
		// Auto Update Begin
		[ExtCore.AutoUpdate]
		[ExtCore.JoinLinkage("ApplyToTableId", "ApplyToTypeId")]
		[ExtCore.JoinInner]
		[ExtCore.JoinTableReference("sqllabelapplytotype")]
		public TrlCore_SqlTable_LabelApplyToType Join_LabelApplyToType() {
			// The join can be made only once per instance.
			if (sqllabelapplytotype != null) { throw new ExtCore.ExtCore_Exception("redundant join request"); }
			sqllabelapplytotype = new TrlCore_SqlTable_LabelApplyToType(context);
			// Links ApplyToTableId to the label-type table's ApplyToTypeId by column name, as the
			// JoinLinkage attribute declares.
			Join(sqllabelapplytotype,
				ApplyToTableId.SqlColName,
				sqllabelapplytotype.ApplyToTypeId.SqlColName);
			return sqllabelapplytotype; }
		// Auto Update End
		// Auto Update Begin
		[ExtCore.AutoUpdate]
		[ExtCore.JoinLinkage("LanguageId", "LanguageId")]
		[ExtCore.JoinInner]
		[ExtCore.JoinTableReference("sqllanguage")]
		public TrlCore_SqlTable_Language Join_Language() {
			if (sqllanguage != null) { throw new ExtCore.ExtCore_Exception("redundant join request"); }
			sqllanguage = new TrlCore_SqlTable_Language(context);
			Join(sqllanguage,
				LanguageId.SqlColName,
				sqllanguage.LanguageId.SqlColName);
			return sqllanguage; }
		// Auto Update End

		public override void Load(ExtCore.ExtCore_SqlConn sqlconn) {
			// The registry row for user 0 and key 44183 decides the wording of label ids 46685 and
			// 46686. SqlReadConditional returning 0 means a row was read, the same convention
			// Load_Detail uses.
			int intRegistry = 0;

			// get registry setting for the label type
			ExtCore.ExtCore_SqlTable_Registry registrytable =
				new ExtCore.ExtCore_SqlTable_Registry(context, sqldatabase, true);
			registrytable.Where(registrytable.UserId, "=", 0);
			registrytable.Where(registrytable.Key, "=", 44183);
			if (registrytable.SqlReadConditional(sqlconn) == 0) {
				// The stored text must parse as an integer, or Int32.Parse throws before identity
				// insert is switched on. With no registry row, 43958 is used.
				intRegistry = Int32.Parse(registrytable.ItemValue.Text);
			} else {
				intRegistry = 43958;
			}

			// load as master
			SetIdentityInsert(sqlconn, true);
			try {
				// 43957 and 44182 share one branch. A value that matches no case inserts neither
				// 46685 nor 46686, but every label after the switch is still loaded.
				switch (intRegistry) {
					case 43958:
						ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc(nameof(Load)) + " - type = NP");
						Load_Detail(sqlconn, 46685, "Donor", "Donor", 1);
						Load_Detail(sqlconn, 46686, "Donor ID", "Donor ID", 1);
						break;
					case 44184:
						ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc(nameof(Load)) + " - type = Professional edition");
						Load_Detail(sqlconn, 46685, "Contact", "Contact", 1);
						Load_Detail(sqlconn, 46686, "Contact ID", "Contact ID", 1);
						break;
					case 43957:
					case 44182:
						ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc(nameof(Load)) + " - type = PAC or Campaign Manager");
						Load_Detail(sqlconn, 46685, "Voter", "Voter", 1);
						Load_Detail(sqlconn, 46686, "Voter ID", "Voter ID", 1);
						break; }
				// The last argument becomes ApplyToTableId. This block uses group 1, later blocks
				// use 2, 3, 4, 10, 9 and 11, and the derivation labels go back to 1.
				Load_Detail(sqlconn, 46687, "Sec. of St. Voter #", "Sec. of St. Voter #", 1);
				Load_Detail(sqlconn, 46956, "Social Security #", "Social Security #", 1);
				Load_Detail(sqlconn, 46955, "Cell Phone", "Cell Phone", 1);
				Load_Detail(sqlconn, 53044, "Employer", "Employer", 1);

				Load_Detail(sqlconn, 46688, "User Field 1", "User Field 1", 1);
				Load_Detail(sqlconn, 46689, "User Field 2", "User Field 2", 1);
				Load_Detail(sqlconn, 46690, "User Field 3", "User Field 3", 1);
				Load_Detail(sqlconn, 46691, "User Field 4", "User Field 4", 1);
				Load_Detail(sqlconn, 46692, "User Field 5", "User Field 5", 1);
				Load_Detail(sqlconn, 46693, "User Field 6", "User Field 6", 1);
				Load_Detail(sqlconn, 46694, "User Field 7", "User Field 7", 1);
				Load_Detail(sqlconn, 46695, "User Field 8", "User Field 8", 1);
				Load_Detail(sqlconn, 46696, "User Field 9", "User Field 9", 1);
				Load_Detail(sqlconn, 46697, "User Field 10", "User Field 10", 1);
				Load_Detail(sqlconn, 46698, "User Field 11", "User Field 11", 1);
				Load_Detail(sqlconn, 46699, "User Field 12", "User Field 12", 1);
				Load_Detail(sqlconn, 46700, "User Date 1", "User Date 1", 1);
				Load_Detail(sqlconn, 46701, "User Date 2", "User Date 2", 1);
				Load_Detail(sqlconn, 46702, "User Date 3", "User Date 3", 1);
				Load_Detail(sqlconn, 46703, "User Decimal 1", "User Decimal 1", 1);
				Load_Detail(sqlconn, 46704, "User Decimal 2", "User Decimal 2", 1);
				Load_Detail(sqlconn, 46705, "User Decimal 3", "User Decimal 3", 1);

				Load_Detail(sqlconn, 46707, "CD", "CD", 2);
				Load_Detail(sqlconn, 46710, "CD/LD", "CD/LD", 2);
				Load_Detail(sqlconn, 46706, "County", "County", 2);
				Load_Detail(sqlconn, 46709, "LD", "LD", 2);
				Load_Detail(sqlconn, 46711, "Precinct Code", "Precinct Code", 2);
				Load_Detail(sqlconn, 46712, "Precinct Name", "Precinct Name", 2);
				Load_Detail(sqlconn, 46708, "SD", "SD", 2);
				Load_Detail(sqlconn, 46714, "Voting District", "Voting District", 2);
				Load_Detail(sqlconn, 46713, "Ward", "Ward", 2);
				Load_Detail(sqlconn, 46952, "City/State/Zip", "City/State/Zip", 2);
				Load_Detail(sqlconn, 46953, "State", "State", 2);
				Load_Detail(sqlconn, 46954, "Zip Code", "Zip Code", 2);
				Load_Detail(sqlconn, 46715, "Addr User 1", "Addr User 1", 2);
				Load_Detail(sqlconn, 46716, "Addr User 2", "Addr User 2", 2);
				Load_Detail(sqlconn, 46717, "Addr User 3", "Addr User 3", 2);
				Load_Detail(sqlconn, 46718, "Addr User 4", "Addr User 4", 2);
				Load_Detail(sqlconn, 46719, "Addr User 5", "Addr User 5", 2);
				Load_Detail(sqlconn, 46720, "Addr User 6", "Addr User 6", 2);
				Load_Detail(sqlconn, 46721, "Addr User 7", "Addr User 7", 2);
				Load_Detail(sqlconn, 46722, "Addr User 8", "Addr User 8", 2);
				Load_Detail(sqlconn, 46723, "Addr User 9", "Addr User 9", 2);
				Load_Detail(sqlconn, 46724, "Addr User 10", "Addr User 10", 2);
				Load_Detail(sqlconn, 50510, "City Council", "City Council", 2);
				Load_Detail(sqlconn, 50505, "Comm / Police Jury", "Comm / Police Jury", 2);
				Load_Detail(sqlconn, 50508, "Hospital", "Hospital", 2);
				Load_Detail(sqlconn, 50513, "Mcd Code", "Mcd Code", 2);
				Load_Detail(sqlconn, 50512, "Mcd Name", "Mcd Name", 2);
				Load_Detail(sqlconn, 50509, "Park", "Park", 2);
				Load_Detail(sqlconn, 50506, "School", "School", 2);
				Load_Detail(sqlconn, 50507, "School Sub / Board", "School Sub / Board", 2);
				Load_Detail(sqlconn, 50511, "Soil Water", "Soil Water", 2);
				Load_Detail(sqlconn, 50514, "State Board / BESE", "State Board / BESE", 2);
				Load_Detail(sqlconn, 46957, "Addr Dist. 1", "Addr Dist. 1", 2);
				Load_Detail(sqlconn, 46958, "Addr Dist. 2", "Addr Dist. 2", 2);
				Load_Detail(sqlconn, 46959, "Addr Dist. 3", "Addr Dist. 3", 2);
				Load_Detail(sqlconn, 46960, "Addr Dist. 4", "Addr Dist. 4", 2);
				Load_Detail(sqlconn, 46961, "Addr Dist. 5", "Addr Dist. 5", 2);
				Load_Detail(sqlconn, 46962, "Addr Dist. 6", "Addr Dist. 6", 2);
				Load_Detail(sqlconn, 46963, "Addr Dist. 7", "Addr Dist. 7", 2);
				Load_Detail(sqlconn, 46964, "Addr Dist. 8", "Addr Dist. 8", 2);
				Load_Detail(sqlconn, 46965, "Addr Dist. 9", "Addr Dist. 9", 2);
				Load_Detail(sqlconn, 46966, "Addr Dist. 10", "Addr Dist. 10", 2);
				Load_Detail(sqlconn, 46967, "Addr Dist. 11", "Addr Dist. 11", 2);
				Load_Detail(sqlconn, 46968, "Addr Dist. 12", "Addr Dist. 12", 2);
				Load_Detail(sqlconn, 46969, "Addr Dist. 13", "Addr Dist. 13", 2);
				Load_Detail(sqlconn, 46970, "Addr Dist. 14", "Addr Dist. 14", 2);
				Load_Detail(sqlconn, 46971, "Addr Dist. 15", "Addr Dist. 15", 2);
				Load_Detail(sqlconn, 46972, "Other District", "Other District", 2);

				Load_Detail(sqlconn, 52619, "Event User 1", "Event User 1", 3);
				Load_Detail(sqlconn, 52620, "Event User 2", "Event User 2", 3);
				Load_Detail(sqlconn, 52621, "Event User 3", "Event User 3", 3);
				Load_Detail(sqlconn, 52622, "Event User 4", "Event User 4", 3);

				// Here the default text ("InKindDecimal") differs from the shown label ("Qty"). In
				// every other call the two texts are the same.
				Load_Detail(sqlconn, 46948, "InKindDecimal", "Qty", 4);
				Load_Detail(sqlconn, 46949, "Check", "Check", 4);

				// These texts repeat the group-1 "User Field" names, but the rows stay distinct
				// through their own label ids and group 10.
				Load_Detail(sqlconn, 52930, "User Field 1", "User Field 1", 10);
				Load_Detail(sqlconn, 52931, "User Field 2", "User Field 2", 10);
				Load_Detail(sqlconn, 52932, "User Field 3", "User Field 3", 10);
				Load_Detail(sqlconn, 52933, "User Field 4", "User Field 4", 10);

				Load_Detail(sqlconn, 46950, "User 1", "User 1", 9);
				Load_Detail(sqlconn, 46951, "User 2", "User 2", 9);
				Load_Detail(sqlconn, 52827, "User 3", "User 3", 9);
				Load_Detail(sqlconn, 52828, "User 4", "User 4", 9);

				Load_Detail(sqlconn, 47966, "VoterDerivationCustom01", "VoterDerivationCustom01", 1);
				Load_Detail(sqlconn, 47967, "VoterDerivationCustom02", "VoterDerivationCustom02", 1);
				Load_Detail(sqlconn, 47968, "VoterDerivationCustom03", "VoterDerivationCustom03", 1);

				Load_Detail(sqlconn, 53072, "User 1", "User 1", 11);
				Load_Detail(sqlconn, 53073, "User Dec 1", "User Dec 1", 11);

			} finally { SetIdentityInsert(sqlconn, false); } }
		/// <summary>
		/// Inserts one label only if its id is absent. For example, if 46685 already holds an
		/// edited text, a second Load leaves it alone. The registry choice therefore matters only
		/// the first time a label is seeded.
		/// </summary>
		public void Load_Detail(ExtCore.ExtCore_SqlConn sqlconn, int intRegistryId, string strDefault, string strLabel, int intTableID) {
			// does label exist ?
			AltWhere(LabelId, "=", intRegistryId);
			if (SqlReadConditional(sqlconn) == 0) { return; }
			// continue
			SqlInitialize();
			// Reached after SqlInitialize. The new row always gets LanguageId 1 and the explicit
			// label id as its key.
			LabelId.Data = intRegistryId;
			DefaultLabel.Text = strDefault;
			CustomLabel.Text = strLabel;
			LanguageId.Data = 1;
			ApplyToTableId.Data = intTableID;
			// save to local
			SqlInsert(sqlconn);
		}

		// Set Default Order for a table
		public override void SetDefaultOrder() {
			// Sorts by the joined type description, then by label id. Join_LabelApplyToType must
			// have run first, or sqllabelapplytotype is still null here.
			SetOrder((sqllabelapplytotype.ApplyToTypeDesc),
				(LabelId)
				);
		}

		// set static info
		public override void SetTableInfo() {
			TableName = "TB046731";
			TableId = 46731;
			ViewName = "viewCustomColumnLabels";
			SymbolicName = "CustomColumnLabel";
			DisplayName = "Custom Column Label";
			// Flags the triggers for this table as supplied.
			TriggersSupplied = true;

			// mandatory call
			SqlInitialize();
		}

		/// <summary>
		/// Backs StaticData; it is created once per class, not per table object.
		/// </summary>
		private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
	}
}
