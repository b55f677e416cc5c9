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
	/// A data context of type `TrlCore_SqlTable_XPE_Symbol` is used to access database table or view `TB009298`. <br />
	///
	/// The methods of this context include:
	/// - `GetSymbolName` Get Symbol Name
	///
	/// The properties of the context include:
	/// - `Description`
	/// - `Name`
	/// - `SymbolKey`
	///
	/// The fields of the context include:
	/// - `_Description`
	/// - `_Name`
	/// - `_SymbolKey`
	/// - `_StaticData` (static data, shared across all users)
	///
	/// The constructors for this class are:
	/// - `TrlCore_SqlTable_XPE_Symbol` (2 constructor(s))
	///
	/// </summary>
	[AutoUpdateAttribute]
	[SqlTable]
	public class TrlCore_SqlTable_XPE_Symbol : TrlCore_SqlTable_XPE
	{
		
		protected ExtCore_DescString _Description;
		
		protected ExtCore_DescString _Name;
		
		protected ExtCore_DescInteger _SymbolKey;
		
		/// <summary>
		/// Static, so one instance is shared by every Symbol table object.
		/// </summary>
		private static ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		/// <summary>
		/// Hides the base property of the same name and type and returns its value.
		/// </summary>
		public TrlCore_Context context { get { return base.context; } }
	
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }

		///<value>
		///<para>ColumnType: Char</para>
		///</value>
		[ColumnDescriptorAttribute]
		public ExtCore_DescString Description { get
		{
			// Created lazily with a declared length of 255. GetSymbolName does not request this
			// column.
			if (_Description == null) { _Description = CreateDescString(_ID_Description,_CL_Description, "Description", 255); }
			
			return _Description;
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
		
		
		///<value>
		///<para>ColumnType: Integer</para>
		///</value>
		[IdentityKeyAttribute]
		[ColumnDescriptorAttribute]
		public ExtCore_DescInteger SymbolKey { get
		{
			// Created once on first read. It is the identity descriptor, in line with the
			// IdentityKey attribute.
			if (_SymbolKey == null) { _SymbolKey = CreateDescInteger_Identity(_ID_SymbolKey,_CL_SymbolKey, "SymbolKey"); }
			
			return _SymbolKey;
		}}
		
		/// <summary>
		/// Names are "CL" plus the six-digit ID: 9281 gives "CL009281", 9287 gives "CL009287" and
		/// 9268 gives "CL009268".
		/// </summary>
		public const int _ID_Description = 9281;
		public const int _ID_Name = 9287;
		public const int _ID_SymbolKey = 9268;
		
		public const string _CL_Description = "CL009281";
		public const string _CL_Name = "CL009287";
		public const string _CL_SymbolKey = "CL009268";
	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		public TrlCore_SqlTable_XPE_Symbol(TrlCore_Context context) : base(context)
		{
			
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="context"></param>
		/// <param name="flgSelect"></param>
		public TrlCore_SqlTable_XPE_Symbol(TrlCore_Context context,Boolean flgSelect) : base(context, flgSelect) {}
	
	
		/// <summary>
		/// Describe each column in the table associated with this table type.
		/// </summary>
		public override void CreateDescriptors()
		{
		}
	
		#region "Triggers and Constraints"
	
	
		#endregion
	
		#region "CRUD Methods (Create, Read, Update, Delete)"
		#endregion
		#region "SQL Wrappers (Not SQL itself, but wrappers for SQL)"
		
		/// <summary>
		/// Get Symbol Name
		/// </summary>
		/// <param name="context"></param>
		/// <param name="intSymbolKey"></param>
		/// <returns></returns>
		public static string GetSymbolName(TrlCore_Context context, int intSymbolKey)
		{
			// A new table object is made per call, so each lookup does its own read on the
			// program-source database.
			var tblSymbol = new TrlCore_SqlTable_XPE_Symbol(context);
			
			// Only Name is requested, so Description is not part of this read.
			tblSymbol.SelectColumn(tblSymbol.Name);
			// intSymbolKey is passed as the row key.
			tblSymbol.SqlRead(null, intSymbolKey);
						
			return tblSymbol.Name.Text;
		}
		#endregion
		#region "Searches"
	
		#endregion
		#region "Startup"
	
		/// <summary>
		/// TableName=TB009298 TableId=009298 
		/// DisplayName Symbol SymbolicName Symbol
		/// TriggersSupplied=False
		/// </summary>
		public override void SetTableInfo()
		{
			// "TB" plus the six-digit TableId: 9298 gives "TB009298". No ViewName is set for this
			// table.
			TableName = "TB009298";
			TableId = 9298;
			
			DisplayName = "Symbol";
			SymbolicName = "Symbol";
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
			// NonPublic picks up the protected _Description, _Name and _SymbolKey. The static
			// _StaticData is excluded since Static is not in the flags.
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
