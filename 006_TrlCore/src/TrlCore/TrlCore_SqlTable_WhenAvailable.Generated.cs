namespace TrlCore
{
	using System; // Action, Func
	using System.Collections; // Hashtable, ICollection, IDictionary
	using System.ComponentModel; // CancelEventArgs
	using System.Collections.Generic; // Dictionary, List
	using System.Data; // ConnectionState, DataRow, PropertyCollection, ...
	using System.Diagnostics; // Debug
	using System.Reflection; // FieldInfo, PropertyInfo, ...
	using System.Linq;


	using System.IO; // StreamWriter

		using System.Runtime.CompilerServices;
		using TrlCore;
		using ExtCore;


	/// <summary>
	/// A data context of type `TrlCore_SqlTable_WhenAvailable` is used to access database table or view `TB010694`. <br />
	///
	/// The methods of this context include:
	/// - `DeleteRowsForVoter_Batch` Delete RowsForVoter
	/// - `SelectRowsForVoter` Select RowsForVoter
	///
	/// The properties of the context include:
	/// - `ContactId` `Contact`
	/// - `DateFrom` DateFrom
	/// - `DateTo` DateTo
	/// - `TimeFrom` TimeFrom
	/// - `TimeTo` TimeTo
	/// - `WhenAvailableId`
	///
	/// The fields of the context include:
	/// - `_ContactId`
	/// - `_DateFrom`
	/// - `_DateTo`
	/// - `_TimeFrom`
	/// - `_TimeTo`
	/// - `_WhenAvailableId`
	/// - `_StaticData` (static data, shared across all users)
	///
	/// The constructors for this class are:
	/// - `TrlCore_SqlTable_WhenAvailable` (4 constructor(s))
	///
	/// </summary>
	[AutoUpdateAttribute]
	[SqlTable]
	public class TrlCore_SqlTable_WhenAvailable : TrlCore_SqlTable
	{
		protected ExtCore_DescDateTime _DateFrom;
		
		protected ExtCore_DescDateTime _DateTo;
		
		protected ExtCore_DescDateTime _TimeFrom;
		
		protected ExtCore_DescDateTime _TimeTo;
		
		protected ExtCore_DescInteger _ContactId;
		
		protected ExtCore_DescInteger _WhenAvailableId;
		
		/// <summary>
		/// Static, so one instance per class is shared by every WhenAvailable object in the
		/// process. Each table class declares its own, so no two tables share it.
		/// </summary>
		private static ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		/// <summary>
		/// Hands back the same object as the base member, typed as TrlCore_Context.
		/// </summary>
		public TrlCore_Context context { get { return base.context; } }
	
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
	
		///<summary>
		/// DateTime from which the voter is available.
		///</summary>
		///<value>
		///<para>ColumnType: DateTime</para>
		///</value>
		[ColumnDescriptorAttribute]
		public ExtCore_DescDateTime DateFrom { get
		{
			// The descriptor is created on first access and then cached, so later reads return the
			// same object. The field stays null until the property is read. The other column
			// properties follow this pattern.
			if (_DateFrom == null) { _DateFrom = CreateDescDateTime(_ID_DateFrom,_CL_DateFrom, "DateFrom"); }
			
			return _DateFrom;
		}}
		
		
		///<summary>
		/// DateTime until which the person is available.
		///</summary>
		///<value>
		///<para>ColumnType: DateTime</para>
		///</value>
		[ColumnDescriptorAttribute]
		public ExtCore_DescDateTime DateTo { get
		{
			if (_DateTo == null) { _DateTo = CreateDescDateTime(_ID_DateTo,_CL_DateTo, "DateTo"); }
			
			return _DateTo;
		}}
		
		
		///<summary>
		/// DateTime from which the voter is available.
		///</summary>
		///<value>
		///<para>ColumnType: DateTime</para>
		///</value>
		[ColumnDescriptorAttribute]
		public ExtCore_DescDateTime TimeFrom { get
		{
			if (_TimeFrom == null) { _TimeFrom = CreateDescDateTime(_ID_TimeFrom,_CL_TimeFrom, "TimeFrom"); }
			
			return _TimeFrom;
		}}
		
		
		///<summary>
		/// DateTime until which the voter is available.
		///</summary>
		///<value>
		///<para>ColumnType: DateTime</para>
		///</value>
		[ColumnDescriptorAttribute]
		public ExtCore_DescDateTime TimeTo { get
		{
			if (_TimeTo == null) { _TimeTo = CreateDescDateTime(_ID_TimeTo,_CL_TimeTo, "TimeTo"); }
			
			return _TimeTo;
		}}
		
		
		///<summary>
		/// This contains the contact who could be available
		///</summary>
		///<value>
		///<para>ColumnType: Integer</para>
		///</value>
		[ColumnDescriptorAttribute]
		public ExtCore_DescInteger ContactId { get
		{
			if (_ContactId == null) { _ContactId = CreateDescInteger(_ID_ContactId,_CL_ContactId, "ContactId"); }
			
			return _ContactId;
		}}
		
		
		///<value>
		///<para>ColumnType: Integer</para>
		///</value>
		[IdentityKeyAttribute]
		[ColumnDescriptorAttribute]
		public ExtCore_DescInteger WhenAvailableId { get
		{
			// This uses the identity variant, in line with the IdentityKey attribute on this
			// property.
			if (_WhenAvailableId == null) { _WhenAvailableId = CreateDescInteger_Identity(_ID_WhenAvailableId,_CL_WhenAvailableId, "WhenAvailableId"); }
			
			return _WhenAvailableId;
		}}
		
		/// <summary>
		/// Each column name is "CL" plus its ID padded to six digits, so 10696 gives "CL010696".
		/// Change an ID and its name together.
		/// </summary>
		public const int _ID_ContactId = 10696;
		public const int _ID_DateFrom = 10697;
		public const int _ID_DateTo = 10698;
		public const int _ID_TimeFrom = 10709;
		public const int _ID_TimeTo = 10710;
		public const int _ID_WhenAvailableId = 10695;
		
		public const string _CL_ContactId = "CL010696";
		public const string _CL_DateFrom = "CL010697";
		public const string _CL_DateTo = "CL010698";
		public const string _CL_TimeFrom = "CL010709";
		public const string _CL_TimeTo = "CL010710";
		public const string _CL_WhenAvailableId = "CL010695";
	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		public TrlCore_SqlTable_WhenAvailable(TrlCore_Context context) : base(context)
		{
			
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		/// <param name="flgSelect"></param>
		public TrlCore_SqlTable_WhenAvailable(TrlCore_Context context,Boolean flgSelect) : base(context, flgSelect) {}
	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		/// <param name="sqldatabase"></param>
		public TrlCore_SqlTable_WhenAvailable(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {}
	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		/// <param name="sqldatabase"></param>
		/// <param name="flgSelect"></param>
		public TrlCore_SqlTable_WhenAvailable(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase,Boolean flgSelect) : base(context, sqldatabase, flgSelect) {}
	
	
		/// <summary>
		/// Describe each column in the table associated with this table type.
		/// </summary>
		public override void CreateDescriptors()
		{
			
		}
	
		#region "Triggers and Constraints"
	
		#endregion
	
		#region "CRUD Methods (Create, Read, Update, Delete)"
		
		/// <summary>
		/// Delete RowsForVoter
		/// </summary>
		/// <param name="sqlparmVoterId"></param>
		/// <returns></returns>
		public string DeleteRowsForVoter_Batch(ExtCore_SqlParm sqlparmVoterId)
		{
			// The voter id is matched against ContactId, so a voter here is a contact row. The
			// filter is set before SqlDelete_Batch produces its result.
			Where(ContactId, "=", sqlparmVoterId);
						
			return SqlDelete_Batch();
		}
		#endregion
		#region "SQL Wrappers (Not SQL itself, but wrappers for SQL)"
		
		/// <summary>
		/// Select RowsForVoter
		/// </summary>
		/// <param name="sqlparmVoterId"></param>
		/// <returns></returns>
		public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
		{
			// The voter id goes in as a parameter object rather than as literal text.
			Where(ContactId, "=", sqlparmVoterId);
			// Sorts by column names, not property names: earliest DateFrom first, with ties broken
			// by TimeFrom. The order is ascending because no direction is given.
			strOrder = _CL_DateFrom + "," + _CL_TimeFrom;
		
			// Filter and order are both set before this runs, and strSql is returned right after
			// it.
			SetSqlSelect();
			
			return strSql;
		}
		#endregion
		#region "Searches"
	
		#endregion
		#region "Startup"
	
		/// <summary>
		/// TableName=TB010694 TableId=010694 
		/// ViewName viewWhenAvailable
		/// DisplayName When Available SymbolicName WhenAvailable
		/// TriggersSupplied=True
		/// </summary>
		public override void SetTableInfo()
		{
			// Table names follow the column pattern: "TB" plus the six-digit TableId, so 10694
			// gives "TB010694".
			TableName = "TB010694";
			TableId = 10694;
			ViewName = "viewWhenAvailable";
			
			DisplayName = "When Available";
			SymbolicName = "WhenAvailable";
			TriggersSupplied = true;
			
			// This is called last, so the names, ids and flags above are already set when it runs.
			SqlInitialize();
		}
		#endregion
		#region "Methods Internal to SqlTable"
	
		/// <summary>
		/// This method adds references to those data context objects required by this subclass. <br />
		/// </summary>
		[AutoUpdate]
		public override void RegisterTableReferences()
		{
			
		}
		
		
		[AutoUpdate]
		protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
		{
			// NonPublic is needed to reach the protected backing fields. The static _StaticData is
			// left out because Static is not among the flags.
			return (GetType().GetProperties(),GetType().GetFields(
	            BindingFlags.Public |
	            BindingFlags.NonPublic |
	            BindingFlags.Instance));
		}
		#endregion
		#region "Other"
		#endregion
	}
}
