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
	/// A data context of type `TrlCore_SqlTable_XPE_Class` is used to access database table or view `TB006010`. <br />
	///
	/// The methods of this context include:
	/// - `GetClassName` Get Class Name
	///
	/// The properties of the context include:
	/// - `ClassKey`
	/// - `Name`
	///
	/// The fields of the context include:
	/// - `_ClassKey`
	/// - `_Name`
	/// - `_StaticData` (static data, shared across all users)
	///
	/// The constructors for this class are:
	/// - `TrlCore_SqlTable_XPE_Class` (2 constructor(s))
	///
	/// </summary>
	[AutoUpdateAttribute]
	[SqlTable]
	public class TrlCore_SqlTable_XPE_Class : TrlCore_SqlTable_XPE
	{
		
		protected ExtCore_DescInteger _ClassKey;
		
		protected ExtCore_DescString _Name;
		
		/// <summary>
		/// Static, so one instance is shared by every Class table object.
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
		public ExtCore_DescInteger ClassKey { get
		{
			// Created once on first read. It is the identity descriptor, in line with the
			// IdentityKey attribute.
			if (_ClassKey == null) { _ClassKey = CreateDescInteger_Identity(_ID_ClassKey,_CL_ClassKey, "ClassKey"); }
			
			return _ClassKey;
		}}
		
		
		///<value>
		///<para>ColumnType: Char</para>
		///</value>
		[ColumnDescriptorAttribute]
		public ExtCore_DescString Name { get
		{
			if (_Name == null) { _Name = CreateDescString(_ID_Name,_CL_Name, "Name", 255); }
			
			return _Name;
		}}
		
		/// <summary>
		/// Names are "CL" plus the six-digit ID: 6022 gives "CL006022" and 6052 gives "CL006052".
		/// </summary>
		public const int _ID_ClassKey = 6022;
		public const int _ID_Name = 6052;
		
		public const string _CL_ClassKey = "CL006022";
		public const string _CL_Name = "CL006052";
	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		public TrlCore_SqlTable_XPE_Class(TrlCore_Context context) : base(context)
		{
			
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		/// <param name="flgSelect"></param>
		public TrlCore_SqlTable_XPE_Class(TrlCore_Context context,Boolean flgSelect) : base(context, flgSelect) {}
	
	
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
		/// Get Class Name
		/// </summary>
		/// <param name="context"></param>
		/// <param name="intClassKey"></param>
		/// <returns></returns>
		public static string GetClassName(TrlCore_Context context, int intClassKey)
		{
			// A fresh table object is made per call, so each lookup runs its own read and shares
			// no state with other table objects.
			var tblClass = new TrlCore_SqlTable_XPE_Class(context);
			
			// Only the Name column is requested for this read.
			tblClass.SelectColumn(tblClass.Name);
			// intClassKey is passed as the row key. The instance is built on the program-source
			// database by the base constructor.
			tblClass.SqlRead(null, intClassKey);
						
			return tblClass.Name.Text;
		}
		#endregion
		#region "SQL Wrappers (Not SQL itself, but wrappers for SQL)"
		#endregion
		#region "Searches"
	
		#endregion
		#region "Startup"
	
		/// <summary>
		/// TableName=TB006010 TableId=006010 
		/// DisplayName Class SymbolicName Class
		/// TriggersSupplied=False
		/// </summary>
		public override void SetTableInfo()
		{
			// "TB" plus the six-digit TableId: 6010 gives "TB006010". No ViewName is set for this
			// table.
			TableName = "TB006010";
			TableId = 6010;
			
			DisplayName = "Class";
			SymbolicName = "Class";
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
			// NonPublic picks up the protected _ClassKey and _Name. The static _StaticData is left
			// out since Static is not in the flags.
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
