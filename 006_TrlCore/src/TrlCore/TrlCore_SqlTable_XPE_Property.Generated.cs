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
	/// A data context of type `TrlCore_SqlTable_XPE_Property` is used to access database table or view `TB006076`. <br />
	///
	/// The methods of this context include:
	/// - `GetPropertyName` Get Property Name
	///
	/// The properties of the context include:
	/// - `Name`
	/// - `PropertyKey`
	///
	/// The fields of the context include:
	/// - `_Name`
	/// - `_PropertyKey`
	/// - `_StaticData` (static data, shared across all users)
	///
	/// The constructors for this class are:
	/// - `TrlCore_SqlTable_XPE_Property` (2 constructor(s))
	///
	/// </summary>
	[AutoUpdateAttribute]
	[SqlTable]
	public class TrlCore_SqlTable_XPE_Property : TrlCore_SqlTable_XPE
	{
		
		protected ExtCore_DescString _Name;
		
		protected ExtCore_DescInteger _PropertyKey;
		
		/// <summary>
		/// Static, so one instance is shared by every Property table object.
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
		public ExtCore_DescInteger PropertyKey { get
		{
			// Created once on first read. It is the identity descriptor, in line with the
			// IdentityKey attribute.
			if (_PropertyKey == null) { _PropertyKey = CreateDescInteger_Identity(_ID_PropertyKey,_CL_PropertyKey, "PropertyKey"); }
			
			return _PropertyKey;
		}}
		
		
		///<value>
		///<para>ColumnType: Char</para>
		///</value>
		[ColumnDescriptorAttribute]
		public ExtCore_DescString Name { get
		{
			// Created lazily with a declared length of 255.
			if (_Name == null) { _Name = CreateDescString(_ID_Name,_CL_Name, "Name", 255); }
			
			return _Name;
		}}
		
		/// <summary>
		/// Names are "CL" plus the six-digit ID: 7650 gives "CL007650" and 7651 gives "CL007651".
		/// </summary>
		public const int _ID_Name = 7650;
		public const int _ID_PropertyKey = 7651;
		
		public const string _CL_Name = "CL007650";
		public const string _CL_PropertyKey = "CL007651";
	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		public TrlCore_SqlTable_XPE_Property(TrlCore_Context context) : base(context)
		{
			
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		/// <param name="flgSelect"></param>
		public TrlCore_SqlTable_XPE_Property(TrlCore_Context context,Boolean flgSelect) : base(context, flgSelect) {}
	
	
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
		/// Get Property Name
		/// </summary>
		/// <param name="context"></param>
		/// <param name="intPropertyKey"></param>
		/// <returns></returns>
		public static string GetPropertyName(TrlCore_Context context, int intPropertyKey)
		{
			// A new table object is made per call, so each lookup does its own read on the
			// program-source database.
			var tblProperty = new TrlCore_SqlTable_XPE_Property(context);
			
			// Only the Name column is requested for this read.
			tblProperty.SelectColumn(tblProperty.Name);
			// intPropertyKey is passed as the row key.
			tblProperty.SqlRead(null, intPropertyKey);
						
			return tblProperty.Name.Text;
		}
		#endregion
		#region "SQL Wrappers (Not SQL itself, but wrappers for SQL)"
		#endregion
		#region "Searches"
	
		#endregion
		#region "Startup"
	
		/// <summary>
		/// TableName=TB006076 TableId=006076 
		/// DisplayName Property SymbolicName Property
		/// TriggersSupplied=False
		/// </summary>
		public override void SetTableInfo()
		{
			// "TB" plus the six-digit TableId: 6076 gives "TB006076". No ViewName is set for this
			// table.
			TableName = "TB006076";
			TableId = 6076;
			
			DisplayName = "Property";
			SymbolicName = "Property";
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
			// NonPublic picks up the protected _Name and _PropertyKey. The static _StaticData is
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
