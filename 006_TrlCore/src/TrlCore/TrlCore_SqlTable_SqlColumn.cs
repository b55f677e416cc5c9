/*
 * Describes the SqlColumn table (TB051323, id 51323) and fills it with one row per column
 * descriptor of other table classes. Column descriptors are built lazily by their getters and
 * cached in protected fields. Load turns on identity insert, then walks the Contribution and Voter
 * tables through Load_Table, which hands each FieldList entry to Load_Detail; a finally block
 * turns identity insert off again. Load_Detail writes the descriptor's own ColumnId as the row's
 * identity value, tags the row with the owning table's TableId and a type code, and inserts it.
 */
namespace TrlCore {
[ExtCore.AutoUpdate()]
[ExtCore.SqlTable()]
public class TrlCore_SqlTable_SqlColumn : TrlCore_SqlTable {
	/// <summary>
	/// Numeric column ids and their CL-prefixed names pair up by number: 51336 goes with CL051336,
	/// and the same holds for each column.
	/// </summary>
	public const int _ID_ColumnName = 51336;
	public const int _ID_ColumnType = 51337;
	public const int _ID_IsDerived = 51338;
	public const int _ID_SqlColumnId = 51334;
	public const int _ID_SqlTableId = 51335;
	public const string _CL_ColumnName = "CL051336";
	public const string _CL_ColumnType = "CL051337";
	public const string _CL_IsDerived = "CL051338";
	public const string _CL_SqlColumnId = "CL051334";
	public const string _CL_SqlTableId = "CL051335";
	/// <summary>
	/// There is one shared instance per class, returned by StaticData; each table class declares
	/// its own.
	/// </summary>
	private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
	protected ExtCore.ExtCore_DescBool _IsDerived;
	protected ExtCore.ExtCore_DescInteger _ColumnType;
	protected ExtCore.ExtCore_DescInteger _SqlColumnId;
	protected ExtCore.ExtCore_DescInteger _SqlTableId;
	protected ExtCore.ExtCore_DescString _ColumnName;

	/// <summary>
	/// Hides the base context with a typed view. The constructors only accept a TrlCore_Context,
	/// and the cast relies on that.
	/// </summary>
	public TrlCore_Context context {
		get { return (TrlCore_Context)base.context; }
	}

	public override ExtCore.ExtCore_SqlTableStaticData StaticData {
		get { return _StaticData; }
	}

	[ExtCore.ColumnDescriptor()]
	public ExtCore.ExtCore_DescBool IsDerived {
		// The descriptor is created on the first read and cached in _IsDerived, so every later
		// read returns the same object.
		get {
			if (_IsDerived == null) {
				_IsDerived = (ExtCore.ExtCore_DescBool)base.CreateDescBool(_ID_IsDerived, _CL_IsDerived, "IsDerived", false);
			}
			return _IsDerived;
		}
	}

	[ExtCore.ColumnDescriptor()]
	public ExtCore.ExtCore_DescInteger ColumnType {
		get {
			if (_ColumnType == null) {
				_ColumnType = (ExtCore.ExtCore_DescInteger)base.CreateDescInteger(_ID_ColumnType, _CL_ColumnType, "ColumnType", false);
			}
			return _ColumnType;
		}
	}

	[ExtCore.IdentityKey()]
	[ExtCore.ColumnDescriptor()]
	public ExtCore.ExtCore_DescInteger SqlColumnId {
		// Unlike the other columns, this one is made through CreateDescInteger_Identity. That is
		// why Load must enable identity insert before explicit ids are written into it.
		get {
			if (_SqlColumnId == null) {
				_SqlColumnId = (ExtCore.ExtCore_DescInteger)base.CreateDescInteger_Identity(_ID_SqlColumnId, _CL_SqlColumnId, "SqlColumnId");
			}
			return _SqlColumnId;
		}
	}

	[ExtCore.ColumnDescriptor()]
	public ExtCore.ExtCore_DescInteger SqlTableId {
		get {
			if (_SqlTableId == null) {
				_SqlTableId = (ExtCore.ExtCore_DescInteger)base.CreateDescInteger(_ID_SqlTableId, _CL_SqlTableId, "SqlTableId", false);
			}
			return _SqlTableId;
		}
	}

	[ExtCore.ColumnDescriptor()]
	public ExtCore.ExtCore_DescString ColumnName {
		get {
			if (_ColumnName == null) {
				_ColumnName = (ExtCore.ExtCore_DescString)base.CreateDescString(_ID_ColumnName, _CL_ColumnName, "ColumnName", 255, false);
			}
			return _ColumnName;
		}
	}

	public TrlCore_SqlTable_SqlColumn(TrlCore_Context context)
		: base(context) {
	}

	public TrlCore_SqlTable_SqlColumn(TrlCore_Context context, bool flgSelect)
		: base(context, flgSelect) {
	}

	public TrlCore_SqlTable_SqlColumn(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase)
		: base(context, sqldatabase) {
	}

	public TrlCore_SqlTable_SqlColumn(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect)
		: base(context, sqldatabase, flgSelect) {
	}

	public override void CreateDescriptors() {
	}

	public override void DefineConstraints() {
		// SqlTableId must match CL051325 of TB051322, which are the SqlTableId column and table
		// name set in TrlCore_SqlTable_SqlTable. Those table rows therefore have to be inserted
		// before any column rows that refer to them.
		DefineConstraint_Foreign(SqlTableId, "TB051322", "CL051325");
	}

	[ExtCore.AutoUpdate()]
	protected override System.ValueTuple<System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]> GetReflectionInfo() {
		// GetProperties returns the public properties of the runtime type. The fields call takes
		// instance fields only, public and non-public, so the static _StaticData is not among
		// them.
		return (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));
	}

	public override void Load(ExtCore.ExtCore_SqlConn sqlconn) {
		// Needed because Load_Detail writes descobj.ColumnId into the identity column SqlColumnId.
		SetIdentityInsert(sqlconn, true);
		try {
			Load_Table(sqlconn, new TrlCore_SqlTable_Contribution(context));
			Load_Table(sqlconn, new TrlCore_SqlTable_Voter(context));
		}
		finally {
			// Runs even when Load_Detail throws, for example on an unknown descriptor type, so
			// identity insert is not left on by this method.
			SetIdentityInsert(sqlconn, false);
		}
	}

	public void Load_Detail(ExtCore.ExtCore_SqlConn sqlconn, ExtCore.ExtCore_SqlTable sqltable, ExtCore.ExtCore_DescObj descobj) {
		// Each row starts from SqlInitialize before its values are assigned, and SqlInsert writes
		// it on the connection passed down from Load.
		SqlInitialize();
		SqlColumnId.Data = descobj.ColumnId;
		SqlTableId.Data = sqltable.TableId;
		ColumnName.Text = descobj.Name;
		// Each recognised descriptor class maps to its ExtCore_Enum_ColumnType member stored as an
		// int; an ExtCore_DescString, for example, gives ColumnType = (int)String. The first test
		// that matches decides the type.
		if (descobj is ExtCore.ExtCore_DescBool) {
			ColumnType.Data = (int)ExtCore.ExtCore_Enum_ColumnType.Bool;
		}
		else if (descobj is ExtCore.ExtCore_DescDateTime) {
			ColumnType.Data = (int)ExtCore.ExtCore_Enum_ColumnType.DateTime;
		}
		else if (descobj is ExtCore.ExtCore_DescDecimal) {
			ColumnType.Data = (int)ExtCore.ExtCore_Enum_ColumnType.Decimal;
		}
		else if (descobj is ExtCore.ExtCore_DescImage) {
			ColumnType.Data = (int)ExtCore.ExtCore_Enum_ColumnType.Image;
		}
		else if (descobj is ExtCore.ExtCore_DescInteger) {
			ColumnType.Data = (int)ExtCore.ExtCore_Enum_ColumnType.Integer;
		}
		else if (descobj is ExtCore.ExtCore_DescLong) {
			ColumnType.Data = (int)ExtCore.ExtCore_Enum_ColumnType.Long;
		}
		else if (descobj is ExtCore.ExtCore_DescString) {
			ColumnType.Data = (int)ExtCore.ExtCore_Enum_ColumnType.String;
		}
		else if (descobj is ExtCore.ExtCore_DescXml) {
			ColumnType.Data = (int)ExtCore.ExtCore_Enum_ColumnType.Xml;
		}
		else {
			// Any other descriptor class throws here, before SqlInsert, so no row is written for
			// it and Load_Table stops at that descriptor.
			throw new ExtCore.ExtCore_Exception(null, strPath: "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_SqlColumn.CS");
		}
		IsDerived.Data = descobj.IsDerived;
		SqlInsert(sqlconn);
	}

	public void Load_Table(ExtCore.ExtCore_SqlConn sqlconn, ExtCore.ExtCore_SqlTable sqltable) {
		// Iterates FieldList in its own order; an empty list inserts nothing.
		foreach (ExtCore.ExtCore_DescObj desc in sqltable.FieldList) {
			Load_Detail(sqlconn, sqltable, desc);
		}
	}

	[ExtCore.AutoUpdate()]
	public override void RegisterTableReferences() {
	}

	public override void SetTableInfo() {
		TableName = "TB051323";
		TableId = 51323;
		ViewName = "viewSqlColumn";
		DisplayName = "SQL Column";
		SymbolicName = "SQLColumn";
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
