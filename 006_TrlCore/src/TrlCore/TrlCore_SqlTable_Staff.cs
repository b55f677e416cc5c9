/*
 * Declares the Staff table (TB009985, id 9985) with four column ids and descriptor fields, marked
 * ManualUpdate rather than AutoUpdate. Unlike the other tables here, it has no lazy getters,
 * constraints, Load or UpgradeContents. Its SetTableInfo leaves TableBuildType and SkipExport at
 * their inherited values.
 */
namespace TrlCore {
[ExtCore.ManualUpdate()]
[ExtCore.SqlTable()]
public class TrlCore_SqlTable_Staff : TrlCore_SqlTable {
	public const string _CL_CandidateId = "CL009983";
	public const string _CL_Position = "CL009984";
	public const string _CL_StaffId = "CL009981";
	public const string _CL_VoterId = "CL009982";
	public const int _ID_CandidateId = 9983;
	public const int _ID_Position = 9984;
	public const int _ID_StaffId = 9981;
	public const int _ID_VoterId = 9982;
	private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
	/// <summary>
	/// These are plain public fields tagged DynamicColumnDescriptor; nothing in this class assigns
	/// them.
	/// </summary>
	[ExtCore.DynamicColumnDescriptor()] public ExtCore.ExtCore_DescInteger CandidateId;
	[ExtCore.DynamicColumnDescriptor()] public ExtCore.ExtCore_DescInteger StaffId;
	[ExtCore.DynamicColumnDescriptor()] public ExtCore.ExtCore_DescInteger VoterId;
	[ExtCore.DynamicColumnDescriptor()] public ExtCore.ExtCore_DescString Position;

	public TrlCore_Context context {
		get { return (TrlCore_Context)base.context; }
	}

	public override ExtCore.ExtCore_SqlTableStaticData StaticData {
		get { return _StaticData; }
	}

	public TrlCore_SqlTable_Staff(TrlCore_Context context)
		: base(context) {
	}

	public TrlCore_SqlTable_Staff(TrlCore_Context context, bool flgSelect)
		: base(context, flgSelect) {
	}

	public TrlCore_SqlTable_Staff(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase)
		: base(context, sqldatabase) {
	}

	public TrlCore_SqlTable_Staff(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect)
		: base(context, sqldatabase, flgSelect) {
	}

	public override void CreateDescriptors() {
	}

	[ExtCore.AutoUpdate()]
	protected override System.ValueTuple<System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]> GetReflectionInfo() {
		// The Public flag includes these four descriptor fields in the reflected field list, while
		// the static _StaticData is left out.
		return (GetType().GetProperties(), GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public));
	}

	public override void SetTableInfo() {
		TableName = "TB009985";
		TableId = 9985;
		ViewName = "viewStaff";
		DisplayName = "Staff";
		SymbolicName = "Staff";
		TriggersSupplied = true;
		// Runs after the table name, id and flags are assigned.
		base.SqlInitialize();
	}
}
}
