/*
 * Describes a SQL table holding one SMS usage row per pool, target phone number and client, keyed
 * by an identity column and linked to a client table and a phone-number pool table. Each column
 * descriptor is built lazily on its first property read and cached in a protected field.
 * GetReflectionInfo hands the base class the properties and instance fields of the runtime type.
 * SetTableInfo fills in the names and ids, registers the "License" database and only then calls
 * SqlInitialize.
 */
using System.Data.SqlClient;
using System.Reflection;
using System.Runtime.CompilerServices;
using ExtCore;

namespace TrlCore {
	///<summary>"TB050911" - "SmsPhoneUsage"</summary>
	[SqlTableAttribute()]
	[AutoUpdateAttribute()]
	public class TrlCore_SqlTable_SmsPhoneUsage : TrlCore_SqlTable {
		public TrlCore_Context context { get => (TrlCore_Context)base.context; }
		public override ExtCore_SqlTableStaticData StaticData { get => _StaticData; }
		protected ExtCore_DescDateTime _DateLastReceived;
		protected ExtCore_DescDateTime _DateLastSent;
		protected ExtCore_DescInteger _ClientId;
		protected ExtCore_DescInteger _PhoneNumberPoolId;
		protected ExtCore_DescInteger _SmsPhoneUsageId;
		protected ExtCore_DescInteger _UsageCount;
		protected ExtCore_DescString _TargetPhoneNumber;

    /// <summary>
    /// Each column code is "CL" plus its _ID number padded to six digits; for example, 50914 gives
    /// "CL050914". Keep both constants in step when either changes.
    /// </summary>
    public const string _CL_DateLastReceived = "CL050914";
    public const string _CL_DateLastSent = "CL050915";
    public const string _CL_ClientId = "CL050912";
    public const string _CL_PhoneNumberPoolId = "CL050917";
    public const string _CL_SmsPhoneUsageId = "CL050918";
    public const string _CL_UsageCount = "CL050919";
    public const string _CL_TargetPhoneNumber = "CL050916";

    public const int _ID_DateLastReceived = 50914;
    public const int _ID_DateLastSent = 50915;
    public const int _ID_ClientId = 50912;
    public const int _ID_PhoneNumberPoolId = 50917;
    public const int _ID_SmsPhoneUsageId = 50918;
    public const int _ID_UsageCount = 50919;
    public const int _ID_TargetPhoneNumber = 50916;
	[ColumnDescriptorAttribute()]
	public ExtCore_DescDateTime DateLastReceived { get {
		// The ??= creates the descriptor on the first read only, so every later read returns the
		// same cached instance.
		return _DateLastReceived ??= CreateDescDateTime(_ID_DateLastReceived,
				_CL_DateLastReceived, "DateLastReceived");
	} }
	[ColumnDescriptorAttribute()]
	public ExtCore_DescDateTime DateLastSent { get {
		return _DateLastSent ??= CreateDescDateTime(_ID_DateLastSent,
				_CL_DateLastSent, "DateLastSent");
	} }
	[ColumnDescriptorAttribute()]
	public ExtCore_DescInteger ClientId { get {
		return _ClientId ??= CreateDescInteger(_ID_ClientId,
				_CL_ClientId, "ClientId");
	} }
	[ColumnDescriptorAttribute()]
	public ExtCore_DescInteger PhoneNumberPoolId { get {
		return _PhoneNumberPoolId ??= CreateDescInteger(_ID_PhoneNumberPoolId,
				_CL_PhoneNumberPoolId, "PhoneNumberPoolId");
	} }
	[IdentityKeyAttribute()]
	[ColumnDescriptorAttribute()]
	public ExtCore_DescInteger SmsPhoneUsageId { get {
		// Unlike the other columns, this one uses the identity variant and carries
		// IdentityKeyAttribute.
		return _SmsPhoneUsageId ??= CreateDescInteger_Identity(_ID_SmsPhoneUsageId,
				_CL_SmsPhoneUsageId, "SmsPhoneUsageId");
	} }
	[ColumnDescriptorAttribute()]
	public ExtCore_DescInteger UsageCount { get {
		return _UsageCount ??= CreateDescInteger(_ID_UsageCount,
				_CL_UsageCount, "UsageCount");
	} }
	[ColumnDescriptorAttribute()]
	public ExtCore_DescString TargetPhoneNumber { get {
		// The 255 is passed as the string column's length.
		return _TargetPhoneNumber ??= CreateDescString(_ID_TargetPhoneNumber,
				_CL_TargetPhoneNumber, "TargetPhoneNumber", 255);
	} }

		public TrlCore_SqlTable_SmsPhoneUsage(TrlCore_Context context) : base(context)
				{  }

		public TrlCore_SqlTable_SmsPhoneUsage(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
				{  }

		public TrlCore_SqlTable_SmsPhoneUsage(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
				{  }

		public TrlCore_SqlTable_SmsPhoneUsage(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
				{  }

		/// <summary>
		/// Left empty because each descriptor is created on demand by its property.
		/// </summary>
		public override void CreateDescriptors()
				{  }

		public override void DefineConstraints()
		{
			// A target number may repeat under another pool or client, but the combination of
			// pool, target number and client may appear only once.
			DefineConstraint_Unique(PhoneNumberPoolId, TargetPhoneNumber, ClientId);
			// ClientId points at column CL004940 of table TB005181, and PhoneNumberPoolId at
			// CL050909 of TB050910.
			DefineConstraint_Foreign(ClientId, "TB005181", "CL004940");
			DefineConstraint_Foreign(PhoneNumberPoolId, "TB050910", "CL050909");
		}

		/// <summary>
		/// Static, so one instance is shared by every object of this class.
		/// </summary>
		static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		[AutoUpdateAttribute()]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
				=> (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));

		[AutoUpdateAttribute()]
		public override void RegisterTableReferences()
				{  }

		public override void SetTableInfo()
		{
			this.TableName = "TB050911";
			this.TableId = 50911;
			this.ViewName = "viewSmsPhoneUsage";
			this.DisplayName = "Sms Phone Usage";
			this.SymbolicName = "SmsPhoneUsage";
			this.TriggersSupplied = true;
			this.RegisteredDatabasesOnly = true;
			// The database is registered before SqlInitialize runs, and RegisteredDatabasesOnly is
			// set above.
			base.RegisterDatabase("License");
			this.SqlInitialize();
		}
	}
}
