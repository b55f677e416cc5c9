/*
 * Maps rows of one state-county table to typed column descriptors. It also adds virtual columns
 * whose values are count expressions over the non-deleted voters whose home address lies in that
 * county. Each column getter builds its descriptor on first use and caches it in a protected
 * field, and virtual columns are given a derivation method instead of stored data. The derivations
 * read the joined state and its nation through sqlstate, so JoinSearchTables must have run before
 * any of them is evaluated. Load seeds fixed county rows for three states, and
 * UpgradeContents_GetLicenseTable gathers the jurisdiction state's counties from the license
 * database.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using ExtCore;

namespace TrlCore
{
	/// <summary>
	/// Every helper table built inside this class is given the same context. The favorable,
	/// petition and targeted attribute lists, the logged-on committee and the license database all
	/// come from that context.
	/// </summary>
	[SqlTableAttribute]
	[AutoUpdateAttribute]
	public class TrlCore_SqlTable_StateCounty : TrlCore_SqlTable
	{
		/// <summary>
		/// Hides the base property with a typed view. The cast throws InvalidCastException if the
		/// base holds a context of any other type; the constructors here only accept a
		/// TrlCore_Context.
		/// </summary>
		public new TrlCore_Context context
		{
			get
			{
				return (TrlCore_Context)(base.context);
			}
		}
		/// <summary>
		/// Returns the single static object held in _StaticData, so every instance of this class
		/// shares the same per-class metadata instead of keeping its own.
		/// </summary>
		public override ExtCore_SqlTableStaticData StaticData
		{
			get
			{
				return _StaticData;
			}
		}
		/// <summary>
		/// Static and readonly, so it is created once for the class and never replaced.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		// construction
		public TrlCore_SqlTable_StateCounty(TrlCore_Context context)
		 : base(context)
		{
		}

		/// <summary>
		/// The overloads only forward to the base constructors. flgSelect and sqldatabase pass
		/// through unchanged, and no column descriptors are created until a getter is first read.
		/// </summary>
		public TrlCore_SqlTable_StateCounty(TrlCore_Context context,
				bool flgSelect)
			: base(context, flgSelect)
		{
		}

		public TrlCore_SqlTable_StateCounty(TrlCore_Context context,
				ExtCore_SqlDatabase sqldatabase)
			: base(context, sqldatabase)
		{
		}

		public TrlCore_SqlTable_StateCounty(TrlCore_Context context,
				ExtCore_SqlDatabase sqldatabase, bool flgSelect)
			: base(context, sqldatabase, flgSelect)
		{
		}

		// -- parents -------------------------------------------

		public TrlCore_SqlTable_State sqlstate { get; set; }

		// -- columns : identity -------------------------------

		protected ExtCore_DescInteger _StateCountyKey;
		/// <summary>
		/// Identity key, built lazily by CreateDescInteger_Identity. Load_Detail writes explicit
		/// values into it, which is why Load wraps its inserts in identity insert.
		/// </summary>
		[ColumnDescriptorAttribute]
		[IdentityKeyAttribute]
		public ExtCore_DescInteger StateCountyKey
		{
			get
			{
				// Same lazy pattern as every column here: the first read creates the descriptor,
				// and later reads return the cached object.
				if (_StateCountyKey == null)
				{
					_StateCountyKey = CreateDescInteger_Identity(_ID_StateCountyKey, _CL_StateCountyKey, "StateCountyKey");
				}
				return _StateCountyKey;
			}
		}
		/// <summary>
		/// Each id and column-name pair stays in step: the column string is "CL" followed by the id
		/// padded to six digits, so 43416 gives CL043416. TableName and TableId in SetTableInfo
		/// follow the same rule, so keep both halves aligned when adding a column.
		/// </summary>
		public const int _ID_StateCountyKey = 43416;
		public const string _CL_StateCountyKey = "CL043416";

		// -- columns: foreign key ------------------------------

		protected ExtCore_DescInteger _StateId;
		/// <summary>
		/// Foreign key to the state table, which DefineConstraints declares and Join_State joins
		/// on. Load_Detail fills it with the state enum's integer value, the same value that forms
		/// the thousands part of StateCountyKey.
		/// </summary>
		[ColumnDescriptorAttribute]
		public ExtCore_DescInteger StateId
		{
			get
			{
				if (_StateId == null)
				{
					_StateId = CreateDescInteger(_ID_StateId, _CL_StateId, "StateId");
				}
				return _StateId;
			}
		}
		public const int _ID_StateId = 57687;
		public const string _CL_StateId = "CL057687";

		// -- columns: data -------------------------------------

		protected ExtCore_DescInteger _CanvassingCompleted;
		/// <summary>
		/// Passing GetDerivation_CanvassingCompleted as a method group gives the descriptor the
		/// method itself, not a result. The derivation, including its reads of sqlstate and
		/// CountyName, therefore runs only when that delegate is invoked, not while this getter
		/// runs.
		/// </summary>
		[VirtualColumnDescriptorAttribute]
		public ExtCore_DescInteger CanvassingCompleted
		{
			get
			{
				if (_CanvassingCompleted == null)
				{
					_CanvassingCompleted = CreateDescInteger(_ID_CanvassingCompleted, _CL_CanvassingCompleted, "CanvassingCompleted", GetDerivation_CanvassingCompleted);
				}
				return _CanvassingCompleted;
			}
		}
		public const int _ID_CanvassingCompleted = 57688;
		public const string _CL_CanvassingCompleted = "CL057688";

		/// <summary>
		/// Backed by GetDerivation_ContactCount, the only derivation with no extra subquery, so it
		/// counts every non-deleted voter with a home address in this county.
		/// </summary>
		protected ExtCore_DescInteger _ContactCount;
		[VirtualColumnDescriptorAttribute]
		public ExtCore_DescInteger ContactCount
		{
			get
			{
				if (_ContactCount == null)
				{
					_ContactCount = CreateDescInteger(_ID_ContactCount, _CL_ContactCount, "ContactCount", GetDerivation_ContactCount);
				}
				return _ContactCount;
			}
		}
		public const int _ID_ContactCount = 57689;
		public const string _CL_ContactCount = "CL057689";

		/// <summary>
		/// Backed by GetDerivation_FavorablesIdentified, which yields "(0)" when no favorable
		/// attributes are configured.
		/// </summary>
		protected ExtCore_DescInteger _FavorablesIdentified;
		[VirtualColumnDescriptorAttribute]
		public ExtCore_DescInteger FavorablesIdentified
		{
			get
			{
				if (_FavorablesIdentified == null)
				{
					_FavorablesIdentified = CreateDescInteger(_ID_FavorablesIdentified, _CL_FavorablesIdentified, "FavorablesIdentified", GetDerivation_FavorablesIdentified);
				}
				return _FavorablesIdentified;
			}
		}
		public const int _ID_FavorablesIdentified = 57690;
		public const string _CL_FavorablesIdentified = "CL057690";

		/// <summary>
		/// Backed by GetDerivation_LawnSignsInstalled, which counts voters with at least one
		/// lawn-sign row in the Installed status.
		/// </summary>
		protected ExtCore_DescInteger _LawnSignsInstalled;
		[VirtualColumnDescriptorAttribute]
		public ExtCore_DescInteger LawnSignsInstalled
		{
			get
			{
				if (_LawnSignsInstalled == null)
				{
					_LawnSignsInstalled = CreateDescInteger(_ID_LawnSignsInstalled, _CL_LawnSignsInstalled, "LawnSignsInstalled", GetDerivation_LawnSignsInstalled);
				}
				return _LawnSignsInstalled;
			}
		}
		public const int _ID_LawnSignsInstalled = 57691;
		public const string _CL_LawnSignsInstalled = "CL057691";

		/// <summary>
		/// Backed by GetDerivation_PetitionsSigned, which uses the petition-signed attribute list
		/// and yields "(0)" when that list is empty.
		/// </summary>
		protected ExtCore_DescInteger _PetitionsSigned;
		[VirtualColumnDescriptorAttribute]
		public ExtCore_DescInteger PetitionsSigned
		{
			get
			{
				if (_PetitionsSigned == null)
				{
					_PetitionsSigned = CreateDescInteger(_ID_PetitionsSigned, _CL_PetitionsSigned, "PetitionsSigned", GetDerivation_PetitionsSigned);
				}
				return _PetitionsSigned;
			}
		}
		public const int _ID_PetitionsSigned = 57692;
		public const string _CL_PetitionsSigned = "CL057692";

		/// <summary>
		/// Backed by GetDerivation_TargetContactCount, which uses the targeted attribute list and
		/// yields "(0)" when that list is empty.
		/// </summary>
		protected ExtCore_DescInteger _TargetContactCount;
		[VirtualColumnDescriptorAttribute]
		public ExtCore_DescInteger TargetContactCount
		{
			get
			{
				if (_TargetContactCount == null)
				{
					_TargetContactCount = CreateDescInteger(_ID_TargetContactCount, _CL_TargetContactCount, "TargetContactCount", GetDerivation_TargetContactCount);
				}
				return _TargetContactCount;
			}
		}
		public const int _ID_TargetContactCount = 57693;
		public const string _CL_TargetContactCount = "CL057693";

		/// <summary>
		/// Backed by GetDerivation_VotedCount, which yields "0" unless the logged-on committee has
		/// an election with poll watching active.
		/// </summary>
		protected ExtCore_DescInteger _VotedCount;
		[VirtualColumnDescriptorAttribute]
		public ExtCore_DescInteger VotedCount
		{
			get
			{
				if(_VotedCount==null)
				{
					_VotedCount = CreateDescInteger(_ID_VotedCount, _CL_VotedCount, "VotedCount", GetDerivation_VotedCount);
				}
				return _VotedCount;
			}
		}
		public const int _ID_VotedCount = 57697;
		public const string _CL_VotedCount = "CL057697";

		// -- derivations ---
		public String GetDerivation_CanvassingCompleted()
		{
			// Every derivation below has the same shape. It builds a fresh voter query with an
			// outer join to the home address, filters on nation, state and county name, and drops
			// rows with a DeleteDate. It can add an EXISTS subquery, then returns what
			// GetDerivation_Count builds. If sqlstate or sqlstate.sqlnation is null, the filter
			// lines throw NullReferenceException.
			TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
			// The outer join makes the address columns available for filtering. The equality tests
			// on them below still leave out voters with no home address row, because their null
			// columns match no value.
			TrlCore_SqlTable_Address sqladdress = sqlvoter.JoinOuter_HomeAddress();
			
			TrlCore_SqlTable_ListVoter sqllistvoter = new TrlCore_SqlTable_ListVoter(context);
			// Correlates the list-voter row with the outer voter by passing the voter's ContactId
			// column name, so the relation is written as column text rather than bound to a
			// literal value.
			string strlistvoter = ExtCore_SqlTable.StringFromRelation(context, sqllistvoter.VoterId, "=", sqlvoter.ContactId.SqlColName, false);
			// Only list entries whose disposition is TookSurvey qualify. Because the test is
			// EXISTS and not a join, a voter with several such entries is still counted once.
			strlistvoter = ExtCore_SqlTable.StringFromRelationAnd(context, strlistvoter, sqllistvoter.ListDispositionId, "=", (int)TrlCore_ListDisposition.TookSurvey);

			// The subquery's table is given here as a literal name. The attribute-based
			// derivations take it from SetSqlSelect_Table instead.
			string strexists = ExtCore_SqlTable.StringFromExists(context, "TB048928", strlistvoter);

			// construct qualifier string for filtered list of calls
			sqlvoter.Where(sqladdress.NationCode, "=", sqlstate.sqlnation.NationCode);
			// The state is matched by the joined state's StateCode, while the county is matched by
			// CountyName, not CountyCode. DefineConstraints keeps names unique within a state.
			sqlvoter.WhereAnd(sqladdress.State, "=", sqlstate.StateCode);
			sqlvoter.WhereAnd(sqladdress.County, "=", CountyName);
			// Voters with a non-null DeleteDate are excluded from every count in this class.
			sqlvoter.WhereAndNull(sqlvoter.DeleteDate);
			// The EXISTS text is appended last, as a raw qualifier joined with AND to the column
			// filters above.
			sqlvoter.WhereAnd(strexists);

			return sqlvoter.GetDerivation_Count();
		}
		public String GetDerivation_FavorablesIdentified()
		{
			// An empty attribute list returns the literal "(0)" before any query is built, so
			// WhereInAnd below is never handed an empty list.
			List<int> entitylist = context.global.GetAttributeList_Favorables();

			if (entitylist.Count == 0) return "(0)";

			TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
			TrlCore_SqlTable_Address sqladdress = sqlvoter.JoinOuter_HomeAddress();


			TrlCore_SqlTable_VoterAttributeAssignment sqlattriassign = new TrlCore_SqlTable_VoterAttributeAssignment(context);
			// Correlates the assignment subquery with the outer voter through ContactId, and
			// WhereInAnd keeps only assignments whose AttributeId is in the favorable list.
			sqlattriassign.Where(sqlattriassign.ContactId, "=", sqlvoter.ContactId);
			sqlattriassign.WhereInAnd(sqlattriassign.AttributeId, entitylist);
			// The subquery's table and its strWhere text are read from sqlattriassign here, so
			// both Where calls must come before this line to be included.
			string strexists = ExtCore_SqlTable.StringFromExists(context, sqlattriassign.SetSqlSelect_Table(), sqlattriassign.strWhere);


			// construct qualifier string for filtered list of calls
			sqlvoter.Where(sqladdress.NationCode, "=", sqlstate.sqlnation.NationCode);
			sqlvoter.WhereAnd(sqladdress.State, "=", sqlstate.StateCode);
			sqlvoter.WhereAnd(sqladdress.County, "=", CountyName);
			sqlvoter.WhereAndNull(sqlvoter.DeleteDate);
			sqlvoter.WhereAnd(strexists);

			return sqlvoter.GetDerivation_Count();
		}
		public String GetDerivation_LawnSignsInstalled()
		{
			TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
			TrlCore_SqlTable_Address sqladdress = sqlvoter.JoinOuter_HomeAddress();

			// Lawn-sign rows are correlated on VoterId equal to the outer voter's ContactId
			// column. A voter with several installed signs counts once.
			TrlCore_SqlTable_VoterLawnSign sqlvoterlawnsign = new TrlCore_SqlTable_VoterLawnSign(context);
			string strvoterlawnsign = ExtCore_SqlTable.StringFromRelation(context, sqlvoterlawnsign.VoterId, "=", sqlvoter.ContactId.SqlColName, false);
			// Only rows whose Status equals the Installed enum value satisfy the subquery.
			strvoterlawnsign = ExtCore_SqlTable.StringFromRelationAnd(context, strvoterlawnsign, sqlvoterlawnsign.Status, "=", (int)TrlCore_Enum_LawnSignStatus.Installed);
			string strexists = ExtCore_SqlTable.StringFromExists(context, "TB009955", strvoterlawnsign);

			// construct qualifier string for filtered list of calls
			sqlvoter.Where(sqladdress.NationCode, "=",sqlstate.sqlnation.NationCode);
			sqlvoter.WhereAnd(sqladdress.State, "=", sqlstate.StateCode);
			sqlvoter.WhereAnd(sqladdress.County, "=", CountyName);
			sqlvoter.WhereAndNull(sqlvoter.DeleteDate);
			sqlvoter.WhereAnd(strexists);

			return sqlvoter.GetDerivation_Count();
		}
		public String GetDerivation_PetitionsSigned()
		{
			// Uses the same pattern as favorables but with the petition-signed attribute list. An
			// empty list short-circuits to "(0)".
			List<int> entitylist = context.global.GetAttributeList_PetitionsSigned();

			if (entitylist.Count == 0) return "(0)";

			TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
			TrlCore_SqlTable_Address sqladdress = sqlvoter.JoinOuter_HomeAddress();


			// Any assignment of any listed petition attribute to the voter satisfies the EXISTS
			// test.
			TrlCore_SqlTable_VoterAttributeAssignment sqlattriassign = new TrlCore_SqlTable_VoterAttributeAssignment(context);
			sqlattriassign.Where(sqlattriassign.ContactId, "=", sqlvoter.ContactId);
			sqlattriassign.WhereInAnd(sqlattriassign.AttributeId, entitylist);
			string strexists = ExtCore_SqlTable.StringFromExists(context, sqlattriassign.SetSqlSelect_Table(), sqlattriassign.strWhere);


			// construct qualifier string for filtered list of calls
			sqlvoter.Where(sqladdress.NationCode, "=", sqlstate.sqlnation.NationCode);
			sqlvoter.WhereAnd(sqladdress.State, "=", sqlstate.StateCode);
			sqlvoter.WhereAnd(sqladdress.County, "=", CountyName);
			sqlvoter.WhereAndNull(sqlvoter.DeleteDate);
			sqlvoter.WhereAnd(strexists);

			return sqlvoter.GetDerivation_Count();
		}
		public String GetDerivation_ContactCount()
		{
			// There is no subquery, so for the same county every other derivation here counts a
			// subset of the voters this one counts.
			TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
			TrlCore_SqlTable_Address sqladdress = sqlvoter.JoinOuter_HomeAddress();



			// construct qualifier string for filtered list of calls
			sqlvoter.Where(sqladdress.NationCode, "=", sqlstate.sqlnation.NationCode);
			sqlvoter.WhereAnd(sqladdress.State, "=", sqlstate.StateCode);
			sqlvoter.WhereAnd(sqladdress.County, "=", CountyName);
			sqlvoter.WhereAndNull(sqlvoter.DeleteDate);

			return sqlvoter.GetDerivation_Count();
		}
		public String GetDerivation_TargetContactCount()
		{
			// Targeted attributes come from the global context. With none configured the column is
			// the literal "(0)".
			List<int> entitylist = context.global.GetAttributeList_Targeted();

			if(entitylist.Count==0) return "(0)";
			
			TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
			TrlCore_SqlTable_Address sqladdress = sqlvoter.JoinOuter_HomeAddress();


			// One qualifying assignment is enough to count the voter as targeted.
			TrlCore_SqlTable_VoterAttributeAssignment sqlattriassign = new TrlCore_SqlTable_VoterAttributeAssignment(context);
			sqlattriassign.Where(sqlattriassign.ContactId, "=", sqlvoter.ContactId);
			sqlattriassign.WhereInAnd(sqlattriassign.AttributeId, entitylist);
			string strexists = ExtCore_SqlTable.StringFromExists(context, sqlattriassign.SetSqlSelect_Table(), sqlattriassign.strWhere);


			// construct qualifier string for filtered list of calls
			sqlvoter.Where(sqladdress.NationCode, "=", sqlstate.sqlnation.NationCode);
			sqlvoter.WhereAnd(sqladdress.State, "=", sqlstate.StateCode);
			sqlvoter.WhereAnd(sqladdress.County, "=", CountyName);
			sqlvoter.WhereAndNull(sqlvoter.DeleteDate);
			sqlvoter.WhereAnd(strexists);

			return sqlvoter.GetDerivation_Count();
		}
		public String GetDerivation_VotedCount()
		{
			// An ElectionId of 0 on the logged-on committee returns "0" without parentheses,
			// unlike the "(0)" of the attribute derivations, and no table is touched.
			if(context.global.sqlcommitteeLogon.ElectionId.Data==0) return "0";

			// get the election's vote attribute
			TrlCore_SqlTable_Election sqlelection = new TrlCore_SqlTable_Election(context);
			// Only the two needed columns are selected. The election row is read by its key, with
			// a null connection argument, before its voted attribute id is used below.
			sqlelection.SelectColumn(sqlelection.PollWatchActive);
			sqlelection.SelectColumn(sqlelection.PollWatchVotedAttributeId);
			sqlelection.SqlRead(null, context.global.sqlcommitteeLogon.ElectionId.Data);
			// When poll watching is off for that election the method returns "0" and builds no
			// voter query.
			if (sqlelection.PollWatchActive.Data == false) return "0";

			TrlCore_SqlTable_Voter sqlvoter = new TrlCore_SqlTable_Voter(context);
			TrlCore_SqlTable_Address sqladdress = sqlvoter.JoinOuter_HomeAddress();


			TrlCore_SqlTable_VoterAttributeAssignment sqlattriassign = new TrlCore_SqlTable_VoterAttributeAssignment(context);
			// Joins the attribute table into the assignment subquery. The filters that follow use
			// only the assignment's own columns.
			sqlattriassign.Join_Attribute();
			sqlattriassign.Where(sqlattriassign.ContactId, "=", sqlvoter.ContactId);
			// Matches the single poll-watch voted attribute id with = instead of an IN list. That
			// id was read from the election row above.
			sqlattriassign.WhereAnd(sqlattriassign.AttributeId, "=", sqlelection.PollWatchVotedAttributeId.Data);
			string strexists = ExtCore_SqlTable.StringFromExists(context, sqlattriassign.SetSqlSelect_Table(), sqlattriassign.strWhere);


			// construct qualifier string for filtered list of calls
			sqlvoter.Where(sqladdress.NationCode, "=", sqlstate.sqlnation.NationCode);
			sqlvoter.WhereAnd(sqladdress.State, "=", sqlstate.StateCode);
			sqlvoter.WhereAnd(sqladdress.County, "=", CountyName);
			sqlvoter.WhereAndNull(sqlvoter.DeleteDate);
			sqlvoter.WhereAnd(strexists);

			return sqlvoter.GetDerivation_Count();
		}

		// -- columns: served -----------------------------------

		protected ExtCore_DescString _CountyCode;
		/// <summary>
		/// Load_Detail stores three-digit codes such as "001" here, and the same text is parsed
		/// into StateCountyKey. Read and FindCountyNamebyCountyCode look rows up by this column.
		/// </summary>
		[ColumnDescriptorAttribute]
		public ExtCore_DescString CountyCode
		{
			get
			{
				if (_CountyCode == null)
				{
					_CountyCode = CreateDescString(_ID_CountyCode, _CL_CountyCode, "CountyCode", 255);
				}
				return _CountyCode;
			}
		}
		public const int _ID_CountyCode = 43418;
		public const string _CL_CountyCode = "CL043418";

		/// <summary>
		/// Every derivation compares this value with the County of the voter's home address, so a
		/// voter's address must carry exactly this name to be counted.
		/// </summary>
		protected ExtCore_DescString _CountyName;
		[ColumnDescriptorAttribute]
		public ExtCore_DescString CountyName
		{
			get
			{
				if (_CountyName == null)
				{
					_CountyName = CreateDescString(_ID_CountyName, _CL_CountyName, "CountyName", 255);
				}
				return _CountyName;
			}
		}
		public const int _ID_CountyName = 43419;
		public const string _CL_CountyName = "CL043419";

		/// <summary>
		/// Two-character abbreviation held on the county row itself, which lets Read filter by
		/// state without a join.
		/// </summary>
		protected ExtCore_DescString _State;
		[ColumnDescriptorAttribute]
		public ExtCore_DescString State
		{
			get
			{
				if (_State == null)
				{
					_State = CreateDescString(_ID_State, _CL_State, "State", 2);
				}
				return _State;
			}
		}
		public const int _ID_State = 43417;
		public const string _CL_State = "CL043417";

        /// <summary>
        /// Stored flag. Load_Detail does not assign it.
        /// </summary>
        protected ExtCore_DescBool _ElectionAnalysisEnabled;
        [ColumnDescriptorAttribute]
        public ExtCore_DescBool ElectionAnalysisEnabled
        {
            get
            {
                if (_ElectionAnalysisEnabled == null)
                {
                    _ElectionAnalysisEnabled = CreateDescBool(_ID_ElectionAnalysisEnabled, _CL_ElectionAnalysisEnabled, "ElectionAnalysisEnabled");
                }
                return _ElectionAnalysisEnabled;
            }
        }
        public const int _ID_ElectionAnalysisEnabled = 57710;
        public const string _CL_ElectionAnalysisEnabled = "CL057710";

        /// <summary>
        /// Stored flag. Load_Detail does not assign it.
        /// </summary>
        protected ExtCore_DescBool _PollWatchingEnabled;
        [ColumnDescriptorAttribute]
        public ExtCore_DescBool PollWatchingEnabled
        {
            get
            {
                if (_PollWatchingEnabled == null)
                {
                    _PollWatchingEnabled = CreateDescBool(_ID_PollWatchingEnabled, _CL_PollWatchingEnabled, "PollWatchingEnabled");
                }
                return _PollWatchingEnabled;
            }
        }
        public const int _ID_PollWatchingEnabled = 57711;
        public const string _CL_PollWatchingEnabled = "CL057711";

		// -- persistant class support --------------------------

		override public void SetTableInfo()
		{
			// Sets the table's names, id and build flags. SqlInitialize is called last, after all
			// of them have been assigned.
			TableName = "TB043415";
			TableId = 43415;
			ViewName = "viewStateCounty";
			DisplayName = "State County";
			SymbolicName = "StateCounty";
			TriggersSupplied = true;
			TableBuildType = 45808;
			SkipExport = true;
			SqlInitialize();
		}

		[AutoUpdateAttribute]
		override public void RegisterTableReferences()
		{
		}

		/// <summary>
		/// Each StateId must refer to a row of the referenced table. Within one state, neither a
		/// county code nor a county name may appear twice, so seeded data must keep both unique per
		/// state.
		/// </summary>
		override public void DefineConstraints()
		{
			base.DefineConstraint_Foreign(StateId, "TB045896", "CL045892");
			base.DefineConstraint_Unique(StateId, CountyCode);
			base.DefineConstraint_Unique(StateId, CountyName);
		}

		/// <summary>
		/// Filters on the State abbreviation and CountyCode through AltWhere and returns SqlRead's
		/// result. It does not use StateId.
		/// </summary>
		public Int32 Read(ExtCore_SqlConn sqlconn, String strState, String strCountyCode)
		{
			AltWhere(State, "=", strState);
			AltWhereAnd(CountyCode, "=", strCountyCode);
			return SqlRead(sqlconn);
		}

		// this method assumes you did a setiup before(never closed the version)
		public Int32 FindCountyNamebyCountyCode(String strName)
		{
			// The argument is lower-cased and then trimmed, so " 015 " becomes "015". For numeric
			// codes only the trim changes anything.
			strName = strName.ToLower();
			strName = strName.Trim();

			// The view, sorted by CountyCode, is built on the first call and kept in dataview, so
			// later calls search that same view.
			if (dataview == null)
				dataview = CreateDataView("", CountyCode.SqlColName);

			// DataView.Find looks the value up in the sort column and returns a row index, or -1
			// when nothing matches. The method passes -1 through unchanged.
			Int32 introw = dataview.Find(strName);
			if (introw == -1)
				return -1;

			// Copies the found row into the descriptors, so StateCountyKey.Data below holds that
			// row's key.
			GetDataThruView(introw);
			return StateCountyKey.Data;
		}

		// upversion conversion
		// ----
		override public void UpgradeContents()
		{
			// Delegates entirely to the base license-driven upgrade.
			base.UpgradeContents_FromLicense();
		}
		/// <summary>
		/// Builds the source table for the license upgrade. It is an instance of this class pointed
		/// at the license database, joined to state, and filled with the counties of the
		/// committee's jurisdiction state.
		/// </summary>
		override public ExtCore_SqlTable UpgradeContents_GetLicenseTable()
		{
			// load the state table

			TrlCore_SqlTable_Committee sqlcommittee = new TrlCore_SqlTable_Committee(context);
			sqlcommittee.SelectColumn(sqlcommittee.JurisdictionState);
			sqlcommittee.SelectColumn(sqlcommittee.State);
			// Reads the committee row whose key is 1, selecting only JurisdictionState and State.
			sqlcommittee.SqlRead(null, 1);

			// The cast expects GetInstance to return this class and throws InvalidCastException
			// otherwise.
			TrlCore_SqlTable_StateCounty sqlstatecounty = (TrlCore_SqlTable_StateCounty)GetInstance();
			// Pointing sqldatabase at the license database makes the load below read from there
			// rather than from the context's default database.
			sqlstatecounty.sqldatabase = context.global.sqldatabaseLicense;
			// Join_State sets sqlstatecounty.sqlstate, which the AltWhere below needs for
			// StateCode. It throws if that instance already has a state join.
			sqlstatecounty.Join_State();
			sqlstatecounty.SelectAll();

			// With a jurisdiction state set, only counties whose joined state has that StateCode
			// are loaded. Otherwise no query runs, and the caller gets a table whose data table
			// has been created but not loaded.
			if (sqlcommittee.JurisdictionState.Text != "")
			{
				sqlstatecounty.AltWhere(sqlstatecounty.sqlstate.StateCode, "=", sqlcommittee.JurisdictionState.Text);
				sqlstatecounty.SqlLoad(null);
			}
			else
			{
				sqlstatecounty.CreateDataTable();
			}

			return sqlstatecounty;
		}

		// ----
		// datatable row descriptor pattern

		[AutoUpdateAttribute]
		override protected(System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[])
				GetReflectionInfo()
		{
			// Returns the runtime type's public properties together with its instance fields of
			// any access level, which includes the protected descriptor backing fields. These
			// binding flags leave out static fields such as _StaticData and the const ids.
			return (
				this.GetType().GetProperties(),
				this.GetType().GetFields
				(
				System.Reflection.BindingFlags.Public
				| System.Reflection.BindingFlags.NonPublic
				| System.Reflection.BindingFlags.Instance
				)
				);
		}

		// -- relationships -------------------------------------

		override public void JoinSearchTables()
		{
			// Order matters. Join_State creates sqlstate, and Join_Nation is then called on it to
			// supply the sqlstate.sqlnation that every derivation filters on.
			Join_State();
			sqlstate.Join_Nation();
		}

		public TrlCore_SqlTable_State Join_State()
		{
			// A second call throws instead of adding another state join. Calling Join_State by
			// hand first therefore makes a later JoinSearchTables throw.
			if (sqlstate != null)
				throw new ExtCore_Exception("redundant join request");

			sqlstate = new TrlCore_SqlTable_State(context);
			// The join condition is this table's StateId equal to the state table's StateId.
			Join(sqlstate, StateId, sqlstate.StateId);
			return sqlstate;
		}
		// ----
		override public void Load(ExtCore_SqlConn sqlconn)
		{
			// Identity insert is turned on so that Load_Detail can write explicit StateCountyKey
			// values. The finally block turns it off again even when an insert throws.
			SetIdentityInsert(sqlconn, true);
			try
			{
				// Loads the three states in sequence, 64 Louisiana, 87 Minnesota and 21 New Jersey
				// rows. An exception in one state stops the later ones.
				Load_LA(sqlconn);
				Load_MN(sqlconn);
				Load_NJ(sqlconn);
			}
			finally
			{
				SetIdentityInsert(sqlconn, false);
			}
		}

		public void Load_Detail(ExtCore_SqlConn sqlconn, TrlCore_Enum_State_USA enumState, String strState, String strCountyCode, String strCounty)
		{
			// SqlInitialize runs for every row, before any descriptor is filled, so each insert
			// starts from a freshly initialized row.
			SqlInitialize();
			// The key is the state enum value times 1000 plus the parsed county code, so an enum
			// value of 5 with code "017" gives 5000 + 17 = 5017. Int32.Parse throws on a
			// non-numeric code, and codes must stay below 1000 to keep states' ranges apart; the
			// largest used here is 173.
			StateCountyKey.Data = ((int)enumState * 1000) + Int32.Parse(strCountyCode.ToString());
			// StateId reuses the enum's integer value, so the referenced state table must hold a
			// row with that id or the foreign key constraint rejects the insert.
			StateId.Data = (int)enumState;
			State.Text = strState;
			CountyCode.Text = strCountyCode;
			CountyName.Text = strCounty;

			// Inserts one row on the supplied connection, which Load has already switched to
			// identity insert.
			SqlInsert(sqlconn);
		}
		
		/// <summary>
		/// Louisiana uses the odd codes 001 through 127, 64 rows, giving keys from the enum value
		/// times 1000 plus 1 up to plus 127.
		/// </summary>
		public void Load_LA(ExtCore_SqlConn sqlconn)
		{
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "001", "Acadia");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "003", "Allen");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "005", "Ascension");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "007", "Assumption");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "009", "Avoyelles");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "011", "Beauregard");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "013", "Bienville");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "015", "Bossier");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "017", "Caddo");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "019", "Calcasieu");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "021", "Caldwell");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "023", "Cameron");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "025", "Catahoula");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "027", "Claiborne");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "029", "Concordia");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "031", "DeSoto");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "033", "East Baton Rouge");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "035", "East Carroll");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "037", "East Feliciana");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "039", "Evangeline");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "041", "Franklin");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "043", "Grant");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "045", "Iberia");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "047", "Iberville");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "049", "Jackson");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "051", "Jefferson");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "053", "Jefferson Davis");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "055", "LaSalle");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "057", "Lafayette");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "059", "Lafourche");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "061", "Lincoln");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "063", "Livingston");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "065", "Madison");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "067", "Morehouse");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "069", "Natchitoches");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "071", "Orleans");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "073", "Ouachita");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "075", "Plaquemines");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "077", "Point Coupe");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "079", "Rapides");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "081", "Red River");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "083", "Richland");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "085", "Sabine");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "087", "St. Bernard");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "089", "St. Charles");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "091", "St. Helena");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "093", "St. James");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "095", "St. John the Baptist");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "097", "St. Landry");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "099", "St. Martin");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "101", "St. Mary");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "103", "St. Tammany");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "105", "Tangipahoa");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "107", "Tensas");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "109", "Terrebonne");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "111", "Union");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "113", "Vermilion");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "115", "Vernon");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "117", "Washington");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "119", "Webster");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "121", "West Baton Rouge");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "123", "West Carroll");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "125", "West Feliciana");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Louisiana, "LA", "127", "Winn");
		}
		/// <summary>
		/// Minnesota uses the odd codes 001 through 173, 87 rows, the largest code passed to
		/// Load_Detail.
		/// </summary>
		public void Load_MN(ExtCore_SqlConn sqlconn)
		{
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "001", "Aitkin");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "003", "Anoka");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "005", "Becker");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "007", "Beltrami");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "009", "Benton");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "011", "Big Stone");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "013", "Blue Earth");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "015", "Brown");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "017", "Carlton");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "019", "Carver");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "021", "Cass");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "023", "Chippewa");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "025", "Chisago");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "027", "Clay");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "029", "Clearwater");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "031", "Cook");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "033", "Cottonwood");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "035", "Crow Wing");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "037", "Dakota");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "039", "Dodge");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "041", "Douglas");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "043", "Faribault");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "045", "Fillmore");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "047", "Freeborn");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "049", "Goodhue");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "051", "Grant");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "053", "Hennepin");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "055", "Houston");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "057", "Hubbard");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "059", "Isanti");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "061", "Itasca");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "063", "Jackson");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "065", "Kanabec");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "067", "Kandiyohi");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "069", "Kittson");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "071", "Koochiching");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "073", "Lac Qui Parle");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "075", "Lake");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "077", "Lake of the Woods");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "079", "Le Sueur");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "081", "Lincoln");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "083", "Lyon");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "085", "McLeod");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "087", "Mahnomen");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "089", "Marshall");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "091", "Martin");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "093", "Meeker");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "095", "Mille Lacs");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "097", "Morrison");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "099", "Mower");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "101", "Murray");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "103", "Nicollet");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "105", "Nobles");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "107", "Norman");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "109", "Olmsted");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "111", "Otter Tail");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "113", "Pennington");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "115", "Pine");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "117", "Pipestone");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "119", "Polk");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "121", "Pope");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "123", "Ramsey");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "125", "Red Lake");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "127", "Redwood");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "129", "Renville");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "131", "Rice");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "133", "Rock");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "135", "Roseau");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "137", "St. Louis");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "139", "Scott");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "141", "Sherburne");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "143", "Sibley");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "145", "Stearns");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "147", "Steele");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "149", "Stevens");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "151", "Swift");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "153", "Todd");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "155", "Traverse");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "157", "Wabasha");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "159", "Wadena");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "161", "Waseca");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "163", "Washington");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "165", "Watonwan");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "167", "Wilkin");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "169", "Winona");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "171", "Wright");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.Minnesota, "MN", "173", "Yellow Medicine");
		}

		/// <summary>
		/// New Jersey uses the odd codes 001 through 041, 21 rows.
		/// </summary>
		public void Load_NJ(ExtCore_SqlConn sqlconn)
		{
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "001", "Atlantic");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "003", "Bergan");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "005", "Burlington");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "007", "Camden");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "009", "Cape May");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "011", "Cumberland");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "013", "Essex");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "015", "Gloucester");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "017", "Hudson");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "019", "Hunterdon");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "021", "Mercer");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "023", "Middlesex");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "025", "Monmouth");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "027", "Morris");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "029", "Ocean");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "031", "Passaic");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "033", "Salem");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "035", "Somerset");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "037", "Sussex");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "039", "Union");
			Load_Detail(sqlconn, TrlCore_Enum_State_USA.NewJersey, "NJ", "041", "Warren");
		}
	}
}
