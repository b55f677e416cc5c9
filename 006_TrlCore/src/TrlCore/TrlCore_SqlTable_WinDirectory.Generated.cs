namespace TrlCore
{
	using System; // Action, Func
	using System.Collections; // Hashtable, ICollection, IDictionary
	using System.ComponentModel; // CancelEventArgs
	using System.Collections.Generic; // Dictionary, List
	using System.Data; // ConnectionState, DataRow, PropertyCollection, ...
	using System.Diagnostics; // Debug
	using System.Reflection; // FieldInfo, PropertyInfo, ...


	using System.IO; // StreamWriter

		using System.Runtime.CompilerServices;
		using TrlCore;
		using ExtCore;


	/// <summary>
	/// A data context of type `TrlCore_SqlTable_WinDirectory` is used to access database view `viewWinDirectory`. <br />
	///
	/// The properties of the context include:
	/// - `Path`
	/// - `WinDirectoryId`
	///
	/// The fields of the context include:
	/// - `_Path`
	/// - `_WinDirectoryId`
	/// - `_StaticData` (static data, shared across all users)
	///
	/// The constructors for this class are:
	/// - `TrlCore_SqlTable_WinDirectory` (4 constructor(s))
	///
	/// </summary>
	[AutoUpdateAttribute]
	[SqlTable]
	public class TrlCore_SqlTable_WinDirectory : TrlCore_SqlTable
	{
		
		protected ExtCore_DescInteger _WinDirectoryId;
		
		protected ExtCore_DescString _Path;
		
		/// <summary>
		/// Static, so one instance per class is shared by every WinDirectory object. It is the same
		/// object that StaticData returns.
		/// </summary>
		private static ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		/// <summary>
		/// Exposes the base context typed as TrlCore_Context.
		/// </summary>
		public TrlCore_Context context { get { return base.context; } }
	
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		///<value>
		///<para>ColumnType: Integer</para>
		///</value>
		[IdentityKeyAttribute]
		[ColumnDescriptorAttribute]
		public ExtCore_DescInteger WinDirectoryId { get
		{
			// The identity descriptor is created on first read and then reused.
			if (_WinDirectoryId == null) { _WinDirectoryId = CreateDescInteger_Identity(_ID_WinDirectoryId,_CL_WinDirectoryId, "WinDirectoryId"); }
			
			return _WinDirectoryId;
		}}
		
		
		///<value>
		///<para>ColumnType: Char</para>
		///</value>
		[ColumnDescriptorAttribute]
		public ExtCore_DescString Path { get
		{
			// Created lazily like the id. The 255 passed here is the declared length for a path.
			if (_Path == null) { _Path = CreateDescString(_ID_Path,_CL_Path, "Path", 255); }
			
			return _Path;
		}}
		
		/// <summary>
		/// Names are "CL" plus the six-digit ID: 50590 gives "CL050590" and 50591 gives "CL050591".
		/// </summary>
		public const int _ID_Path = 50590;
		public const int _ID_WinDirectoryId = 50591;
		
		public const string _CL_Path = "CL050590";
		public const string _CL_WinDirectoryId = "CL050591";
	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		public TrlCore_SqlTable_WinDirectory(TrlCore_Context context) : base(context)
		{
			
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		/// <param name="flgSelect"></param>
		public TrlCore_SqlTable_WinDirectory(TrlCore_Context context,Boolean flgSelect) : base(context, flgSelect) {}
	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		/// <param name="sqldatabase"></param>
		public TrlCore_SqlTable_WinDirectory(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {}
	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		/// <param name="sqldatabase"></param>
		/// <param name="flgSelect"></param>
		public TrlCore_SqlTable_WinDirectory(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase,Boolean flgSelect) : base(context, sqldatabase, flgSelect) {}
	
	
		/// <summary>
		/// Describe each column in the table associated with this table type.
		/// </summary>
		public override void CreateDescriptors()
		{
			
		}
	
		#region "Triggers and Constraints"
	
		/// <summary>
		/// Define constraints for this table. These are typically enforced, and particularly so before a SQL insert/update/delete.
		/// </summary>
		public override void DefineConstraints()
		{
			
		}
	
	
			#endregion
		#region "CRUD Methods (Create, Read, Update, Delete)"
		#endregion
		#region "SQL Wrappers (Not SQL itself, but wrappers for SQL)"
	
		#endregion
		#region "Searches"
	
		#endregion
		#region "Startup"
	
		/// <summary>
		/// TableId=050589 
		/// ViewName viewWinDirectory
		/// DisplayName Win Directory SymbolicName WinDirectory
		/// TriggersSupplied=False
		/// </summary>
		public override void SetTableInfo()
		{
			TableName = "TB......";
			TableId = 50589;
			ViewName = "viewWinDirectory";
			
			DisplayName = "Win Directory";
			SymbolicName = "WinDirectory";
			TriggersSupplied = false;
			
			// Runs last so it sees the values set above.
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
			// The flags include protected instance fields such as _Path. The static _StaticData is
			// excluded because Static is not among them.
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
