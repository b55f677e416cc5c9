/*
 * Describes a table of district codes for each state and fills it with fixed seed rows. Rows are
 * keyed by StateId and a two-digit CD string, and the unique constraint on that pair is what keeps
 * Load's rows distinct. Join_State attaches the State table, and JoinSearchTables extends that
 * join with Join_Nation. Both SetDefaultOrder and the virtual UseCount column dereference
 * sqlstate, so they depend on those joins having been made. SetTableInfo restricts the table to
 * the registered "License" database, and UpgradeContents takes its contents from there.
 */
using ExtCore;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Reflection;

namespace TrlCore
	{
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_CongressionalDistrict : TrlCore_SqlTable
		{
		// ---------------
		// constructor(s)
		// ---------------
		public TrlCore_SqlTable_CongressionalDistrict(TrlCore_Context context) : base(context)
			{
			}

		public TrlCore_SqlTable_CongressionalDistrict(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
			{
			}

		public TrlCore_SqlTable_CongressionalDistrict(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
			{
			}

		public TrlCore_SqlTable_CongressionalDistrict(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
			{
			}

		// ----------------
		// Identifications
		// ----------------
		public new TrlCore_Context context => base.context as TrlCore_Context;

		// --------------
		// Static items
		// --------------
		static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		/// <summary>
		/// _StaticData is one shared object per table class, common to all instances of this class.
		/// </summary>
		override public ExtCore_SqlTableStaticData StaticData => _StaticData;


		// ----------------
		// Column Objects
		// ----------------
		protected ExtCore_DescInteger _CongressionalDistrictId;
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger CongressionalDistrictId
			=> (_CongressionalDistrictId) ??(
			   _CongressionalDistrictId = CreateDescInteger_Identity(_ID_CongressionalDistrictId, _CL_CongressionalDistrictId, nameof(CongressionalDistrictId)));

		protected ExtCore_DescInteger _StateId;
		[ColumnDescriptor]
		public ExtCore_DescInteger StateId
			=> (_StateId) ??(
			   _StateId = CreateDescInteger(_ID_StateId, _CL_StateId, nameof(StateId)));

		protected ExtCore_DescInteger _UseCount;
		/// <summary>
		/// UseCount is a virtual column. Its descriptor receives a GetDerivation_UseCount delegate,
		/// so its SQL comes from that method instead of a stored value.
		/// </summary>
		[VirtualColumnDescriptor]
		public ExtCore_DescInteger UseCount
			=> (_UseCount) ??(
			   _UseCount = CreateDescInteger(_ID_UseCount, _CL_UseCount, nameof(UseCount), new ExtCore_Delegate_GetDerivation(GetDerivation_UseCount)));

		protected ExtCore_DescString _CD;
		[ColumnDescriptor]
		public ExtCore_DescString CD
			=> (_CD) ??(
			   _CD = CreateDescString(_ID_CD, _CL_CD, nameof(CD), 255));


		// ---------------
		// DECLARATIONS
		// ---------------
		public const int _ID_CD =  47251;
		public const int _ID_CongressionalDistrictId =  47252;
		public const int _ID_StateId =  47253;
		public const int _ID_UseCount =  47336;
		public const string _CL_CD = "CL047251";
		public const string _CL_CongressionalDistrictId = "CL047252";
		public const string _CL_StateId = "CL047253";
		public const string _CL_UseCount = "CL047336";


		// --------------------
		// Referenced tables
		// --------------------
		public TrlCore_SqlTable_State sqlstate;


		// ---------------------
		// Reflection Tasks
		// ---------------------
		[AutoUpdate]
		protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo()
			=> (GetType().GetProperties(), GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public));


		// ---------------
		// Methods
		// ---------------
		override public void CreateDescriptors()
			{
			}

		override public void DefineConstraints()
			{
			// The unique pair means a district code may repeat across states but only once within
			// a state.
			DefineConstraint_Unique(StateId, CD);
			// StateId must reference an existing row in the table and column named by these two
			// identifiers.
			DefineConstraint_Foreign(StateId, "TB045896", "CL045892");
			}

		public string GetDerivation_UseCount()
			{
			const string PROCEDURE = nameof(GetDerivation_UseCount);
			// Building the subquery needs sqlstate.StateCode, so selecting UseCount before
			// Join_State has run is rejected here with an exception instead of failing with a null
			// dereference.
			if (sqlstate == null) throw new ExtCore_Exception("UseCount column can be selected only if the State table is joined.", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_CongressionalDistrict.CS", PROCEDURE, 112);
			// When IsMaster is false, the column is the SQL empty-string literal rather than a
			// count.
			if (!IsMaster) return "''";
			// The condition matches the other table's column against the joined state's StateCode.
			// StringFromRelationAnd then ANDs a second equality on this row's CD column.
			string strW = StringFromRelation(context, "CL009854", "=", sqlstate.StateCode.SqlColName);
            strW = StringFromRelationAnd(context, strW, "CL004958", "=", CD.SqlColName);
			// The result is a parenthesised correlated subquery, so it can be embedded as a column
			// expression in the outer SELECT.
			return "(SELECT COUNT (*) FROM TB005181 WHERE " + strW + ")";
			}




		// -------
		// DEFAULT INDEX, ORDER, CONSTRAINTS
		// -------




		// -------
		// JOINS
		// -------
		[AutoUpdate]
		[JoinInner]
		[JoinLinkage("StateId", "StateId")]
		[JoinTableReference("sqlstate")]
		public TrlCore_SqlTable_State Join_State()
			{
			const string PROCEDURE = nameof(Join_State);
			// Calling Join_State a second time throws, so each instance can be joined to State
			// only once.
			if (sqlstate != null) throw new ExtCore_Exception("redundant join request", "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_CongressionalDistrict.CS", PROCEDURE, 137);

			sqlstate = new TrlCore_SqlTable_State(context);
			// The join links this table's StateId to the new State table's StateId. The State
			// table is returned so that callers can chain further joins from it.
			JoinOuter(sqlstate, StateId, sqlstate.StateId);
			return sqlstate;
			}

		public override void JoinSearchTables()
			{
            // Join_State must run first because the next line dereferences sqlstate.
            Join_State();
			sqlstate.Join_Nation();
			}




		// -------
		// LOAD
		// -------
		public override void Load(ExtCore_SqlConn sqlconn)
			{
			// The seed data is 50 calls covering state ids 14 through 63, each id used exactly
			// once, for 453 rows in total. Call order does not matter, but a repeated id would
			// collide with the StateId/CD unique constraint.
			Load_Detail(sqlconn, 15, 7);
			Load_Detail(sqlconn, 14, 1);
			Load_Detail(sqlconn, 17, 9);
			Load_Detail(sqlconn, 16, 4);
			Load_Detail(sqlconn, 18, 53);
			Load_Detail(sqlconn, 19, 7);
			Load_Detail(sqlconn, 20, 5);
			Load_Detail(sqlconn, 21, 1);
			Load_Detail(sqlconn, 22, 27);
			Load_Detail(sqlconn, 23, 14);
			Load_Detail(sqlconn, 24, 2);
			Load_Detail(sqlconn, 26, 2);
			Load_Detail(sqlconn, 27, 19);
			Load_Detail(sqlconn, 28, 9);
			Load_Detail(sqlconn, 25, 5);
			Load_Detail(sqlconn, 29, 4);
			Load_Detail(sqlconn, 30, 6);
			Load_Detail(sqlconn, 31, 7);
			Load_Detail(sqlconn, 34, 2);
			Load_Detail(sqlconn, 33, 8);
			Load_Detail(sqlconn, 32, 10);
			Load_Detail(sqlconn, 35, 15);
			Load_Detail(sqlconn, 36, 8);
			Load_Detail(sqlconn, 38, 4);
			Load_Detail(sqlconn, 37, 9);
			Load_Detail(sqlconn, 39, 1);
			Load_Detail(sqlconn, 42, 3);
			Load_Detail(sqlconn, 46, 4);
			Load_Detail(sqlconn, 43, 2);
			Load_Detail(sqlconn, 44, 13);
			Load_Detail(sqlconn, 45, 3);
			Load_Detail(sqlconn, 47, 29);
			Load_Detail(sqlconn, 40, 13);
			Load_Detail(sqlconn, 41, 1);
			Load_Detail(sqlconn, 48, 18);
			Load_Detail(sqlconn, 49, 5);
			Load_Detail(sqlconn, 50, 5);
			Load_Detail(sqlconn, 51, 19);
			Load_Detail(sqlconn, 52, 2);
			Load_Detail(sqlconn, 53, 7);
			Load_Detail(sqlconn, 54, 1);
			Load_Detail(sqlconn, 55, 9);
			Load_Detail(sqlconn, 56, 36);
			Load_Detail(sqlconn, 57, 4);
			Load_Detail(sqlconn, 59, 1);
			Load_Detail(sqlconn, 58, 11);
			Load_Detail(sqlconn, 60, 10);
			Load_Detail(sqlconn, 62, 9);
			Load_Detail(sqlconn, 61, 8);
			Load_Detail(sqlconn, 63, 1);
			}

		public void Load_Detail(ExtCore_SqlConn sqlconn, int intStateID, int intDistricts)
		{
			// Numbering starts at 1 and runs up to intDistricts inclusive, so a count of zero
			// inserts nothing. Each pass calls SqlInitialize before filling the two columns and
			// inserting the row.
			for (int i = 1; i <= intDistricts; i++)
				{
				SqlInitialize();
				StateId.Data = intStateID;
				// The "00" format pads to two digits: 7 becomes "07", and 53 stays "53".
				CD.Text = i.ToString("00");
				SqlInsert(sqlconn);
				}
		}







		// -------
        // AUTO UPDATE 
		// -------
		public override void SetDefaultOrder()
			{
			// Ordering reads sqlstate.sqlnation, so both the State join and its Nation join (as
			// done by JoinSearchTables) must exist before this runs.
			SetOrder(sqlstate.sqlnation.NationName, sqlstate.StateName, CD, CongressionalDistrictId);
			}

		// -------
		// FIXED SET
		// -------
		public override void SetTableInfo()
			{
			TableName = "TB047250";
			TableId = 47250;
			ViewName = "viewCongressionalDistrict";
			SymbolicName = "CongressionalDistrict";
			DisplayName = "Congressional District";
			TriggersSupplied = true;
			TableBuildType = 45808;
			RegisteredDatabasesOnly = true;
			// RegisteredDatabasesOnly together with this registration ties the table to the
			// "License" database.
			RegisterDatabase("License");
			SqlInitialize();
			}

		 // -------
		 // UPGRADE
		 // -------
		public override void UpgradeContents()
			{
			// Upgrades copy the contents from the License database instead of rerunning Load.
			UpgradeContents_FromLicense();
			}
		}

	}
