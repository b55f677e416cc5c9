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
		using ExtCore;


	/// <summary>
	/// A data context of type `TrlCore_SqlTable_XPE_Method` is used to access database table or view `TB006447`. <br />
	///
	/// The methods of this context include:
	/// - `GetMethodName` Get Method Name
	///
	/// The properties of the context include:
	/// - `MethodKey`
	/// - `Name`
	///
	/// The fields of the context include:
	/// - `_MethodKey`
	/// - `_Name`
	/// - `_StaticData` (static data, shared across all users)
	///
	/// The constructors for this class are:
	/// - `TrlCore_SqlTable_XPE_Method` (2 constructor(s))
	///
	/// </summary>
	[AutoUpdateAttribute]
	[SqlTable]
	public class TrlCore_SqlTable_XPE_Method : TrlCore_SqlTable_XPE
	{
		protected ExtCore_DescInteger _MethodKey;
		
		protected ExtCore_DescString _Name;
		
		/// <summary>
		/// Static, so one instance is shared by every Method table object.
		/// </summary>
		private static ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		/// <summary>
		/// Hides the base property of the same name and type and returns its value.
		/// </summary>
		public TrlCore_Context context { get { return base.context; } }
	
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		///<value>
		///<para>ColumnType: Integer</para>
		///</value>
		[IdentityKeyAttribute]
		[ColumnDescriptorAttribute]
		public ExtCore_DescInteger MethodKey { get
		{
			// Created once on first read. It is the identity descriptor, in line with the
			// IdentityKey attribute.
			if (_MethodKey == null) { _MethodKey = CreateDescInteger_Identity(_ID_MethodKey,_CL_MethodKey, "MethodKey"); }
			
			return _MethodKey;
		}}
		
		
		///<value>
		///<para>ColumnType: Char</para>
		///</value>
		[ColumnDescriptorAttribute]
		public ExtCore_DescString Name { get
		{
			// An extra true argument is passed here, while the other Name columns in these tables
			// omit it.
			if (_Name == null) { _Name = CreateDescString(_ID_Name,_CL_Name, "Name", 255, true); }
			
			return _Name;
		}}
		
		/// <summary>
		/// Names are "CL" plus the six-digit ID: 6028 gives "CL006028" and 7591 gives "CL007591".
		/// </summary>
		public const int _ID_MethodKey = 6028;
		public const int _ID_Name = 7591;
		
		public const string _CL_MethodKey = "CL006028";
		public const string _CL_Name = "CL007591";
	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		public TrlCore_SqlTable_XPE_Method(TrlCore_Context context) : base(context)
		{
			
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		/// <param name="flgSelect"></param>
		public TrlCore_SqlTable_XPE_Method(TrlCore_Context context,Boolean flgSelect) : base(context, flgSelect) {}
	
	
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
		/// Get Method Name
		/// </summary>
		/// <param name="context"></param>
		/// <param name="intMethodKey"></param>
		/// <returns></returns>
		public static string GetMethodName(TrlCore_Context context, int intMethodKey)
		{
			// A new table object is made per call, so each lookup does its own read on the
			// program-source database.
			var tblMethod = new TrlCore_SqlTable_XPE_Method(context);
			
			// Only the Name column is requested for this read.
			tblMethod.SelectColumn(tblMethod.Name);
			// intMethodKey is passed as the row key.
			tblMethod.SqlRead(null, intMethodKey);
						
			return tblMethod.Name.Text;
		}
		#endregion
		#region "SQL Wrappers (Not SQL itself, but wrappers for SQL)"
		#endregion
		#region "Searches"
	
		#endregion
		#region "Startup"
	
		/// <summary>
		/// TableName=TB006447 TableId=006447 
		/// DisplayName Method SymbolicName Method
		/// TriggersSupplied=False
		/// </summary>
		public override void SetTableInfo()
		{
			// "TB" plus the six-digit TableId: 6447 gives "TB006447". No ViewName is set for this
			// table.
			TableName = "TB006447";
			TableId = 6447;
			
			DisplayName = "Method";
			SymbolicName = "Method";
			TriggersSupplied = false;
			
			// Called last so the values above are in place when it runs.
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
			// NonPublic picks up the protected _MethodKey and _Name. The static _StaticData is
			// excluded since Static is not in the flags.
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
