/*
 * Describes the SqlTable table (TB051322, id 51322) and fills it with one row per table class.
 * Load turns on identity insert, writes a row for the Contribution and the Voter table through
 * Load_Detail, and turns identity insert off in a finally block. Each row takes the table's
 * TableId as its identity value and its TableName as text. These are the values that SqlColumn
 * rows point at through their SqlTableId foreign key.
 */
namespace TrlCore {
[ExtCore.AutoUpdate()]
[ExtCore.SqlTable()]
public class TrlCore_SqlTable_SqlTable : TrlCore_SqlTable {
	public const int _ID_SqlTableId = 51325;
	public const int _ID_TableName = 51324;
	public const string _CL_SqlTableId = "CL051325";
	public const string _CL_TableName = "CL051324";
	private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
	protected ExtCore.ExtCore_DescInteger _SqlTableId;
	protected ExtCore.ExtCore_DescString _TableName;

	public TrlCore_Context context {
		get { return (TrlCore_Context)base.context; }
	}

	public override ExtCore.ExtCore_SqlTableStaticData StaticData {
		get { return _StaticData; }
	}

	[ExtCore.IdentityKey()]
	[ExtCore.ColumnDescriptor()]
	public ExtCore.ExtCore_DescInteger SqlTableId {
		get {
			if (_SqlTableId == null) {
				_SqlTableId = (ExtCore.ExtCore_DescInteger)base.CreateDescInteger_Identity(_ID_SqlTableId, _CL_SqlTableId, "SqlTableId");
			}
			return _SqlTableId;
		}
	}

	[ExtCore.ColumnDescriptor()]
	public ExtCore.ExtCore_DescString TableName {
		get {
			if (_TableName == null) {
				_TableName = (ExtCore.ExtCore_DescString)base.CreateDescString(_ID_TableName, _CL_TableName, "TableName", 255, false);
			}
			return _TableName;
		}
	}

	public TrlCore_SqlTable_SqlTable(TrlCore_Context context)
		: base(context) {
	}

	public TrlCore_SqlTable_SqlTable(TrlCore_Context context, bool flgSelect)
		: base(context, flgSelect) {
	}

	public TrlCore_SqlTable_SqlTable(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase)
		: base(context, sqldatabase) {
	}

	public TrlCore_SqlTable_SqlTable(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect)
		: base(context, sqldatabase, flgSelect) {
	}

	public override void CreateDescriptors() {
	}

	public override void DefineConstraints() {
	}

	[ExtCore.AutoUpdate()]
	protected override System.ValueTuple<System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]> GetReflectionInfo() {
		return (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));
	}

	public override void Load(ExtCore.ExtCore_SqlConn sqlconn) {
		SetIdentityInsert(sqlconn, true);
		try {
			Load_Detail(sqlconn, new TrlCore_SqlTable_Contribution(context));
			Load_Detail(sqlconn, new TrlCore_SqlTable_Voter(context));
		}
		finally {
			// Runs even if an insert throws, so identity insert is switched back off.
			SetIdentityInsert(sqlconn, false);
		}
	}

	/// <summary>
	/// Here TableName is this class's column descriptor, while sqltable.TableName is the other
	/// table's inherited string property.
	/// </summary>
	public void Load_Detail(ExtCore.ExtCore_SqlConn sqlconn, ExtCore.ExtCore_SqlTable sqltable) {
		SqlInitialize();
		SqlTableId.Data = sqltable.TableId;
		TableName.Text = sqltable.TableName;
		SqlInsert(sqlconn);
	}

	[ExtCore.AutoUpdate()]
	public override void RegisterTableReferences() {
	}

	public override void SetTableInfo() {
		// base. is required because the TableName descriptor property hides the inherited string
		// TableName within this class.
		base.TableName = "TB051322";
		TableId = 51322;
		ViewName = "viewSqlTable";
		DisplayName = "SQL Table";
		SymbolicName = "SQLTable";
		TriggersSupplied = true;
		TableBuildType = (int)ExtCore.ExtCore_Enum_TableType.Independent;
		SkipExport = true;
		base.SqlInitialize();
	}

	public override void UpgradeContents() {
		UpgradeContents_FromLicense();
	}
}
}
