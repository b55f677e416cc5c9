/*
 * Describes the State table (TB045896, id 45896), its join to the Nation table, and a loader for
 * New Jersey cities. Column descriptors are lazy and cached, and StateId, StateCode and StateName
 * also call RegisterLink once when created. Join_Nation stores the joined table in sqlnation,
 * which SetDefaultOrder reads, so the join must happen before ordering. LoadCities_NewJersey
 * gathers names from a fixed list and from New Jersey addresses, then inserts each one into the
 * City table inside one audit transaction through LoadCity.
 */
namespace TrlCore {
[ExtCore.AutoUpdate()]
[ExtCore.SqlTable()]
public class TrlCore_SqlTable_State : TrlCore_SqlTable {
	public const int _ID_CongressionalDistricts = 48298;
	public const int _ID_HouseDistricts = 48291;
	public const int _ID_HouseMembers = 48292;
	public const int _ID_NationId = 45895;
	public const int _ID_Population = 48289;
	public const int _ID_SenateDistricts = 48290;
	public const int _ID_SenateMembers = 48293;
	public const int _ID_StateCode = 45893;
	public const int _ID_StateId = 45892;
	public const int _ID_StateName = 45894;
	public const string _CL_CongressionalDistricts = "CL048298";
	public const string _CL_HouseDistricts = "CL048291";
	public const string _CL_HouseMembers = "CL048292";
	public const string _CL_NationId = "CL045895";
	public const string _CL_Population = "CL048289";
	public const string _CL_SenateDistricts = "CL048290";
	public const string _CL_SenateMembers = "CL048293";
	public const string _CL_StateCode = "CL045893";
	public const string _CL_StateId = "CL045892";
	public const string _CL_StateName = "CL045894";
	private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
	protected ExtCore.ExtCore_DescInteger _CongressionalDistricts;
	protected ExtCore.ExtCore_DescInteger _HouseDistricts;
	protected ExtCore.ExtCore_DescInteger _HouseMembers;
	protected ExtCore.ExtCore_DescInteger _NationId;
	protected ExtCore.ExtCore_DescInteger _Population;
	protected ExtCore.ExtCore_DescInteger _SenateDistricts;
	protected ExtCore.ExtCore_DescInteger _SenateMembers;
	protected ExtCore.ExtCore_DescInteger _StateId;
	protected ExtCore.ExtCore_DescString _StateCode;
	protected ExtCore.ExtCore_DescString _StateName;
	/// <summary>
	/// Stays null until Join_Nation runs; it is set once, and a second Join_Nation call throws.
	/// </summary>
	public TrlCore_SqlTable_Nation sqlnation;

	public TrlCore_Context context {
		get { return (TrlCore_Context)base.context; }
	}

	public override ExtCore.ExtCore_SqlTableStaticData StaticData {
		get { return _StaticData; }
	}

	[ExtCore.ColumnDescriptor()]
	public ExtCore.ExtCore_DescInteger CongressionalDistricts {
		get {
			if (_CongressionalDistricts == null) {
				// Created on the first read and cached; the same pattern holds for every
				// descriptor getter in this class.
				_CongressionalDistricts = (ExtCore.ExtCore_DescInteger)base.CreateDescInteger(_ID_CongressionalDistricts, _CL_CongressionalDistricts, "CongressionalDistricts", true);
			}
			return _CongressionalDistricts;
		}
	}

	[ExtCore.ColumnDescriptor()]
	public ExtCore.ExtCore_DescInteger HouseDistricts {
		get {
			if (_HouseDistricts == null) {
				_HouseDistricts = (ExtCore.ExtCore_DescInteger)base.CreateDescInteger(_ID_HouseDistricts, _CL_HouseDistricts, "HouseDistricts", true);
			}
			return _HouseDistricts;
		}
	}

	[ExtCore.ColumnDescriptor()]
	public ExtCore.ExtCore_DescInteger HouseMembers {
		get {
			if (_HouseMembers == null) {
				_HouseMembers = (ExtCore.ExtCore_DescInteger)base.CreateDescInteger(_ID_HouseMembers, _CL_HouseMembers, "HouseMembers", true);
			}
			return _HouseMembers;
		}
	}

	[ExtCore.ColumnDescriptor()]
	public ExtCore.ExtCore_DescInteger NationId {
		get {
			if (_NationId == null) {
				_NationId = (ExtCore.ExtCore_DescInteger)base.CreateDescInteger(_ID_NationId, _CL_NationId, "NationId", false);
			}
			return _NationId;
		}
	}

	[ExtCore.ColumnDescriptor()]
	public ExtCore.ExtCore_DescInteger Population {
		get {
			if (_Population == null) {
				_Population = (ExtCore.ExtCore_DescInteger)base.CreateDescInteger(_ID_Population, _CL_Population, "Population", true);
			}
			return _Population;
		}
	}

	[ExtCore.ColumnDescriptor()]
	public ExtCore.ExtCore_DescInteger SenateDistricts {
		get {
			if (_SenateDistricts == null) {
				_SenateDistricts = (ExtCore.ExtCore_DescInteger)base.CreateDescInteger(_ID_SenateDistricts, _CL_SenateDistricts, "SenateDistricts", true);
			}
			return _SenateDistricts;
		}
	}

	[ExtCore.ColumnDescriptor()]
	public ExtCore.ExtCore_DescInteger SenateMembers {
		get {
			if (_SenateMembers == null) {
				_SenateMembers = (ExtCore.ExtCore_DescInteger)base.CreateDescInteger(_ID_SenateMembers, _CL_SenateMembers, "SenateMembers", true);
			}
			return _SenateMembers;
		}
	}

	[ExtCore.IdentityKey()]
	[ExtCore.ColumnDescriptor()]
	public ExtCore.ExtCore_DescInteger StateId {
		get {
			if (_StateId == null) {
				_StateId = (ExtCore.ExtCore_DescInteger)base.CreateDescInteger_Identity(_ID_StateId, _CL_StateId, "StateId");
				// Called only on the first read, right after creation, so the link is registered
				// once per instance.
				_StateId.RegisterLink();
			}
			return _StateId;
		}
	}

	[ExtCore.ColumnDescriptor()]
	public ExtCore.ExtCore_DescString StateCode {
		get {
			if (_StateCode == null) {
				_StateCode = (ExtCore.ExtCore_DescString)base.CreateDescString(_ID_StateCode, _CL_StateCode, "StateCode", 255, false);
				_StateCode.RegisterLink();
			}
			return _StateCode;
		}
	}

	[ExtCore.ColumnDescriptor()]
	public ExtCore.ExtCore_DescString StateName {
		get {
			if (_StateName == null) {
				_StateName = (ExtCore.ExtCore_DescString)base.CreateDescString(_ID_StateName, _CL_StateName, "StateName", 255, false);
				_StateName.RegisterLink();
			}
			return _StateName;
		}
	}

	public TrlCore_SqlTable_State(TrlCore_Context context)
		: base(context) {
	}

	public TrlCore_SqlTable_State(TrlCore_Context context, bool flgSelect)
		: base(context, flgSelect) {
	}

	public TrlCore_SqlTable_State(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase)
		: base(context, sqldatabase) {
	}

	public TrlCore_SqlTable_State(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect)
		: base(context, sqldatabase, flgSelect) {
	}

	public override void CreateDescriptors() {
	}

	public override void CreateTableExtension() {
		// Asks the global TableExtensions for an instance only while _TableExtension is null; this
		// method itself does not assign the field.
		if (_TableExtension == null) {
			context.global.TableExtensions.GetInstance_State(this);
		}
	}

	public override void DefineConstraints() {
		// NationId must match column CL006449 of table TB006452.
		DefineConstraint_Foreign(NationId, "TB006452", "CL006449");
		// StateCode must be unique within a nation: the same code may appear under two nations but
		// not twice under one.
		DefineConstraint_Unique(
			NationId,
			StateCode
		);
		// The same rule applies to StateName, which must be unique per NationId.
		DefineConstraint_Unique(
			NationId,
			StateName
		);
	}

	[ExtCore.AutoUpdate()]
	protected override System.ValueTuple<System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]> GetReflectionInfo() {
		// Only instance fields are reflected, so the static _StaticData is left out, while the
		// public instance field sqlnation is included.
		return (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));
	}

	[ExtCore.AutoUpdate()]
	[ExtCore.JoinInner()]
	[ExtCore.JoinLinkage("NationId", "NationId")]
	[ExtCore.JoinTableReference("sqlnation")]
	public TrlCore_SqlTable_Nation Join_Nation() {
		// A second call throws instead of creating and joining another Nation table.
		if (sqlnation != null) {
			throw new ExtCore.ExtCore_Exception("redundant join request", strPath: "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\Ext.TrlCore\\TrlCore\\Source\\TrlCore_SqlTable\\TrlCore_SqlTable_State.CS");
		}
		sqlnation = new TrlCore_SqlTable_Nation(context);
		// Inner join on NationId, matching the JoinLinkage attribute above.
		Join(sqlnation, NationId, sqlnation.NationId);
		return sqlnation;
	}

	public override void JoinSearchTables() {
		// Search queries always get the Nation join, which SetDefaultOrder needs for NationName.
		Join_Nation();
	}

	public void LoadCities_NewJersey() {
		// This list ends up holding every city name that gets inserted: it starts with a fixed set
		// of names and grows with cities taken from addresses.
		var strCityIgnoreList = new System.Collections.Generic.List<string>();
		strCityIgnoreList.Add("Absecon");
		strCityIgnoreList.Add("Ashbury Park");
		strCityIgnoreList.Add("Atlantic City");
		strCityIgnoreList.Add("Bayonne");
		strCityIgnoreList.Add("Beverly");
		strCityIgnoreList.Add("Bordentown");
		strCityIgnoreList.Add("Bound Brook");
		strCityIgnoreList.Add("Bridgeton");
		strCityIgnoreList.Add("Brigantine");
		strCityIgnoreList.Add("Burlington");
		strCityIgnoreList.Add("Butler");
		strCityIgnoreList.Add("Camden");
		strCityIgnoreList.Add("Cape May");
		strCityIgnoreList.Add("Clifton");
		strCityIgnoreList.Add("Corbin City");
		strCityIgnoreList.Add("East Orange");
		strCityIgnoreList.Add("Edison");
		strCityIgnoreList.Add("Egg Harbor City");
		strCityIgnoreList.Add("Elizabeth");
		strCityIgnoreList.Add("Englewood");
		strCityIgnoreList.Add("Estell Manor");
		strCityIgnoreList.Add("Fair Lawn");
		strCityIgnoreList.Add("Fort Lee");
		strCityIgnoreList.Add("Garfield");
		strCityIgnoreList.Add("Garwood");
		strCityIgnoreList.Add("Gloucester City");
		strCityIgnoreList.Add("Glen Ridge");
		strCityIgnoreList.Add("Golden Triangle");
		strCityIgnoreList.Add("Hackensack");
		strCityIgnoreList.Add("Haddonfield");
		strCityIgnoreList.Add("Haddon Heights");
		strCityIgnoreList.Add("Hamilton Township");
		strCityIgnoreList.Add("Hasbrook Heights");
		strCityIgnoreList.Add("Highland Park");
		strCityIgnoreList.Add("Hoboken");
		strCityIgnoreList.Add("Jersey City");
		strCityIgnoreList.Add("Lakewood Township");
		strCityIgnoreList.Add("Lambertville");
		strCityIgnoreList.Add("Linden");
		strCityIgnoreList.Add("Linwood");
		strCityIgnoreList.Add("Long Branch");
		strCityIgnoreList.Add("Madison");
		strCityIgnoreList.Add("Margate City");
		strCityIgnoreList.Add("Metuchen");
		strCityIgnoreList.Add("Millville");
		strCityIgnoreList.Add("Morristown");
		strCityIgnoreList.Add("New Brunswick");
		strCityIgnoreList.Add("New Providence");
		strCityIgnoreList.Add("Newark");
		strCityIgnoreList.Add("Northfield");
		strCityIgnoreList.Add("North Wildwood");
		strCityIgnoreList.Add("Ocean City");
		strCityIgnoreList.Add("Passaic");
		strCityIgnoreList.Add("Paterson");
		strCityIgnoreList.Add("Perth Amboy");
		strCityIgnoreList.Add("Plainfield");
		strCityIgnoreList.Add("Pleasantville");
		strCityIgnoreList.Add("Pompton Lakes");
		strCityIgnoreList.Add("Port Republic");
		strCityIgnoreList.Add("Princeton");
		strCityIgnoreList.Add("Rahway");
		strCityIgnoreList.Add("Ridgewood");
		strCityIgnoreList.Add("Salem");
		strCityIgnoreList.Add("Sea Isle City");
		strCityIgnoreList.Add("Singac");
		strCityIgnoreList.Add("South Bound Brook");
		strCityIgnoreList.Add("Somers Point");
		strCityIgnoreList.Add("South Amboy");
		strCityIgnoreList.Add("Summit");
		strCityIgnoreList.Add("Toms River");
		strCityIgnoreList.Add("Trenton");
		strCityIgnoreList.Add("Union City");
		strCityIgnoreList.Add("Upper Montclair");
		strCityIgnoreList.Add("Ventnor City");
		strCityIgnoreList.Add("Vineland");
		strCityIgnoreList.Add("Waldwick");
		strCityIgnoreList.Add("Westfield");
		strCityIgnoreList.Add("Wildwood");
		strCityIgnoreList.Add("Woodbridge Township");
		strCityIgnoreList.Add("Woodbury");
		// Reads only City and UseCount, and only from addresses whose State is the text NJ.
		var sqladdress = new TrlCore_SqlTable_Address(context);
		sqladdress.SelectColumn(sqladdress.City);
		sqladdress.SelectColumn(sqladdress.UseCount);
		sqladdress.AltWhere(sqladdress.State, "=", "NJ");
		// SqlLoad fills dtable; GetData(ii) then copies row ii into the selected descriptors.
		sqladdress.SqlLoad(null);
		for (int ii = 0; ii < sqladdress.dtable.Rows.Count; ii++) {
			sqladdress.GetData(ii);
			// Rows with an empty city or a UseCount of 0 add nothing. For example, City Hoboken
			// with UseCount 0 is skipped, and with UseCount 3 it is still not added because the
			// fixed list already holds it.
			if (sqladdress.City.Text == "" || sqladdress.UseCount.Data == 0) {
				// skip
			}
			else if (strCityIgnoreList.IndexOf(sqladdress.City.Text) == -1) {
				// IndexOf compares exact, case-sensitive text, so a name that differs only in case
				// or spacing, such as Newark with a trailing space, is added as a separate entry.
				strCityIgnoreList.Add(sqladdress.City.Text);
			}
		}
		var sqlcity = new TrlCore_SqlTable_City(context);
		sqlcity.SelectColumn(sqlcity.StateId);
		sqlcity.SelectColumn(sqlcity.CityId);
		sqlcity.SelectColumn(sqlcity.City);
		// Starts null and is passed by ref, so BeginAuditTran supplies the connection that every
		// insert and the commit share.
		ExtCore.ExtCore_SqlConn sqlconn = null;
		sqlcity.BeginAuditTran(ref sqlconn, sqlcity.TableId, 0, "Load New Jersey cities");
		// Every name in the list is inserted, the fixed ones included; nothing here checks whether
		// the City table already holds it.
		for (int ii = 0; ii < strCityIgnoreList.Count; ii++) {
			string strCity = strCityIgnoreList[ii];
			LoadCity(sqlconn, sqlcity, TrlCore_Enum_State_USA.NewJersey, strCity);
		}
		// Reached only if all inserts succeed; an exception from LoadCity leaves before the
		// commit.
		sqlcity.CommitAuditTran(ref sqlconn);
	}

	public void LoadCity(ExtCore.ExtCore_SqlConn sqlconn, TrlCore_SqlTable_City sqlcity, TrlCore_Enum_State_USA stateUsa, string strCity) {
		// Resets the shared sqlcity row before each insert, so one City table object can be reused
		// for every name.
		sqlcity.SqlInitialize();
		// The enum value itself is stored as StateId, so for NewJersey the row gets whatever int
		// that member has.
		sqlcity.StateId.Data = (int)stateUsa;
		sqlcity.City.Text = strCity;
		sqlcity.SqlInsert(sqlconn);
	}

	public override void SetDefaultOrder() {
		// This dereferences sqlnation, so Join_Nation must already have run, for instance via
		// JoinSearchTables; otherwise it throws a NullReferenceException. Rows sort by nation
		// name, then state name, then StateId as the tie-breaker.
		SetOrder(
			sqlnation.NationName,
			StateName,
			StateId
		);
	}

	public override void SetTableInfo() {
		TableName = "TB045896";
		TableId = 45896;
		ViewName = "viewState";
		DisplayName = "State";
		SymbolicName = "State";
		TriggersSupplied = true;
		TableBuildType = (int)ExtCore.ExtCore_Enum_TableType.Independent;
		SkipExport = true;
		// Runs after the table name, id and flags are set.
		base.SqlInitialize();
	}

	public override void UpgradeContents() {
		UpgradeContents_FromLicense();
	}
}
}
