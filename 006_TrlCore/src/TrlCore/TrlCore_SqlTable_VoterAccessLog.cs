/*
 * Describes one SQL Server table to the TrlCore table layer: six columns, each exposed as a
 * descriptor object that is built on first read from a numeric id, a column name and a display
 * name. The constructors hand everything to the base class. SetTableInfo assigns the table's names
 * and id and then calls SqlInitialize. DefineConstraints ties three columns to other tables. One
 * static data object is shared by every instance of this class.
 */
using System.Reflection;
using ExtCore;

namespace TrlCore{
//=======================================================================================
// TABLE CLASS: TrlCore_SqlTable_VoterAccessLog
// * This class describes the SQL Server table "TB050657" as it exists in the SQL server.
//=======================================================================================


[AutoUpdate]
[SqlTable]
public class TrlCore_SqlTable_VoterAccessLog : TrlCore_SqlTable
{
	/// <summary>
	/// These fields start null. Each property getter fills its own field on first access and
	/// returns that same object on every later read.
	/// </summary>
	protected ExtCore_DescDateTime _EndTime;
	public new TrlCore_Context context { get { return base.context; } }
	protected ExtCore_DescDateTime _StartTime;
	protected ExtCore_DescInteger _AccessType;
	protected ExtCore_DescInteger _UserId;
	protected ExtCore_DescInteger _VoterAccessLogId;
	protected ExtCore_DescInteger _VoterId;
	/// <summary>
	/// Each column's _ID_ number matches the digits of its _CL_ name, e.g. 50664 pairs with
	/// "CL050664".
	/// </summary>
	public const int _ID_AccessType = 50664;
	public const int _ID_EndTime = 50663;
	public const int _ID_StartTime = 50662;
	public const int _ID_UserId = 50661;
	public const int _ID_VoterAccessLogId = 50659;
	public const int _ID_VoterId = 50660;
	public const string _CL_AccessType = "CL050664";
	public const string _CL_EndTime = "CL050663";
	public const string _CL_StartTime = "CL050662";
	public const string _CL_UserId = "CL050661";
	public const string _CL_VoterAccessLogId = "CL050659";
	public const string _CL_VoterId = "CL050660";

	/// <summary>
	/// EndTime and StartTime set LargeDateTime to true right after creation, so no caller ever
	/// receives one of these descriptors without that flag.
	/// </summary>
	[ColumnDescriptor]
	public ExtCore_DescDateTime EndTime
{get{if (_EndTime == null) {_EndTime = CreateDescDateTime(_ID_EndTime,
					_CL_EndTime, "EndTime");_EndTime.LargeDateTime = true;}return _EndTime;}}

	[ColumnDescriptor]
	public ExtCore_DescDateTime StartTime
{get{if (_StartTime == null) {_StartTime = CreateDescDateTime(_ID_StartTime,
					_CL_StartTime, "StartTime");_StartTime.LargeDateTime = true;}return _StartTime;}}

	[ColumnDescriptor]
	public ExtCore_DescInteger AccessType
{get{if (_AccessType == null) {_AccessType = CreateDescInteger(_ID_AccessType,
					_CL_AccessType, "AccessType");}return _AccessType;}}

	[ColumnDescriptor]
	public ExtCore_DescInteger UserId
{get{if (_UserId == null) {_UserId = CreateDescInteger(_ID_UserId,
					_CL_UserId, "UserId");}return _UserId;}}

	/// <summary>
	/// VoterAccessLogId is the only column built with CreateDescInteger_Identity and the only one
	/// marked IdentityKey.
	/// </summary>
	[IdentityKey]
	[ColumnDescriptor]
	public ExtCore_DescInteger VoterAccessLogId
{get{if (_VoterAccessLogId == null) {_VoterAccessLogId = CreateDescInteger_Identity(_ID_VoterAccessLogId,
					_CL_VoterAccessLogId, "VoterAccessLogId");}return _VoterAccessLogId;}}

	[ColumnDescriptor]
	public ExtCore_DescInteger VoterId
{get{if (_VoterId == null) {_VoterId = CreateDescInteger(_ID_VoterId,
					_CL_VoterId, "VoterId");}return _VoterId;}}

	//======================================
	// METHOD [START]: Constructors.
	//======================================
	public TrlCore_SqlTable_VoterAccessLog(TrlCore_Context context) : base (context){}
	/// <summary>
	/// The flgSelect overloads pass the flag to the base constructor unchanged.
	/// </summary>
	public TrlCore_SqlTable_VoterAccessLog(TrlCore_Context context,bool flgSelect) : base (context, flgSelect){}
	public TrlCore_SqlTable_VoterAccessLog(TrlCore_Context context,
					ExtCore_SqlDatabase sqldatabase) : base (context,sqldatabase){}
	public TrlCore_SqlTable_VoterAccessLog(TrlCore_Context context,
					ExtCore_SqlDatabase sqldatabase,bool flgSelect) : base (context,sqldatabase,flgSelect){}

	/// <summary>
	/// Being static, this one object is shared by all instances of the class, and StaticData always
	/// returns it.
	/// </summary>
	static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

	public override ExtCore_SqlTableStaticData StaticData{
	get {
	return _StaticData;}}

	//======================================
	// METHOD: CreateDescriptors()
	//======================================
	public override void CreateDescriptors()
	{
	}

	//======================================
	// METHOD: DefineConstraints()
	//======================================
	public override void DefineConstraints(){DefineConstraint_Foreign(AccessType,"TB050658","CL050666");
DefineConstraint_Foreign(VoterId,"TB005498","CL005500");
DefineConstraint_Foreign(UserId,ExtCore_TableNames.User,"CL011072");}

	//======================================
	// METHOD: GetReflectionInfo()
	//======================================
	[AutoUpdate]
	protected override (PropertyInfo[] ,FieldInfo[]) GetReflectionInfo()
	{
		// The field list includes the protected instance fields behind the column properties. The
		// const values are static, so BindingFlags.Instance leaves them out.
		return (GetType().GetProperties(),
			GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
	}

	//======================================
	// METHOD: RegisterTableReferences()
	//======================================
	[AutoUpdate]
	public override void RegisterTableReferences()
	{
	}

	//======================================
	// METHOD: SetTableInfo()
	//======================================
	public override void SetTableInfo()
	{
	// TableName and TableId carry the same number, 50657 and "TB050657". SqlInitialize is called
	// only after every property above has been assigned.
	TableName = "TB050657";
	TableId = 50657;
	ViewName = "viewContactAccessLog";
	DisplayName = "Contact Access Log";
	SymbolicName = "ContactAccessLog";
	TriggersSupplied = true;
	SqlInitialize();
}}
}
//-------- End of SQL Table class code --------
