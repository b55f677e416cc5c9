/*
 * Describes the database type lookup table TB057497: an identity integer key and a description
 * that must be unique. Load seeds three fixed types with the explicit ids 1, 2 and 3 while
 * identity insert is on. SetTableInfo limits the table to registered databases and registers
 * "License" for it.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Reflection;

using ExtCore;

namespace TrlCore {
	[ExtCore.AutoUpdate]
	[ExtCore.SqlTable] public class TrlCore_SqlTable_DatabaseType :
			TrlCore_SqlTable {

		// define fields and properties
		public TrlCore_Context context { get { return base.context; } }
		public override ExtCore.ExtCore_SqlTableStaticData? StaticData { 
				get { return _StaticData; } }

		#region DatabaseTypeId
		/// <summary>
		/// The identity key, but Load writes explicit values into it instead of letting the
		/// database generate them.
		/// </summary>
		protected ExtCore.ExtCore_DescInteger _DatabaseTypeId;
		public const int _ID_DatabaseTypeId = 57495;
		public const string _CL_DatabaseTypeId = "CL057495";
		[ColumnDescriptor][IdentityKey] public
				ExtCore.ExtCore_DescInteger DatabaseTypeId {
			get {
				if (_DatabaseTypeId == null) {
					_DatabaseTypeId = CreateDescInteger_Identity(
						_ID_DatabaseTypeId, _CL_DatabaseTypeId, "DatabaseTypeId");
				}
				return _DatabaseTypeId; } }
		#endregion

		#region Description
		protected ExtCore.ExtCore_DescString _Description;
		public const int _ID_Description = 57496;
		public const string _CL_Description = "CL057496";
		[ColumnDescriptor] public ExtCore.ExtCore_DescString Description {
			get {
				if (_Description == null) {
					_Description = CreateDescString(
						_ID_Description, _CL_Description, "Description", 255);
				}
				return _Description; } }
		#endregion


		// constructors
		public TrlCore_SqlTable_DatabaseType(
				TrlCore_Context context) : base(context) {
		}
		public TrlCore_SqlTable_DatabaseType(
				TrlCore_Context context, bool flgSelect) : base(context, flgSelect) {
		}
		public TrlCore_SqlTable_DatabaseType(
				TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase) 
						: base(context, sqldatabase) {
		}
		public TrlCore_SqlTable_DatabaseType(
				TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect) 
						: base(context, sqldatabase, flgSelect) {
		}


		// define constraints
		public override void DefineConstraints() {
			// Two rows cannot share a Description.
			DefineConstraint_Unique(Description); }

		// Auto Update Begin
		[ExtCore.AutoUpdate]
		protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo() {
			return (this.GetType().GetProperties(),
					this.GetType().GetFields(BindingFlags.Instance |
							BindingFlags.NonPublic | BindingFlags.Public));
		}
		// Auto Update End

		public override void Load(ExtCore.ExtCore_SqlConn sqlconn) {
			// Identity insert is switched on so that ids 1 to 3 can be written directly. The
			// finally block switches it off even if an insert fails.
			SetIdentityInsert(sqlconn, true);
			try {
			Load_Detail(sqlconn, "Trail Blazer Database", 1);
			Load_Detail(sqlconn, "System Database", 2);
			Load_Detail(sqlconn, "Non-TB Database", 3);
			} finally { SetIdentityInsert(sqlconn, false); } }
		/// <summary>
		/// Unlike the custom label loader, this inserts without first checking for an existing row,
		/// so Load assumes the three types are not yet present. SqlInitialize clears the row buffer
		/// before each insert.
		/// </summary>
		public void Load_Detail(ExtCore.ExtCore_SqlConn sqlconn, string strDescription, int intDataBaseTypeId) {
			SqlInitialize();
			Description.Text = strDescription;
			DatabaseTypeId.Data = intDataBaseTypeId;
			SqlInsert(sqlconn); }

		// Auto Update Begin
		[ExtCore.AutoUpdate]
		public override void RegisterTableReferences() {
		}
		// Auto Update End

		// set static info
		public override void SetTableInfo() {

			// table stuff
			TableName = "TB057497";
			TableId = 57497;
			ViewName = "viewDatabaseType";
			DisplayName = "Database Type";
			SymbolicName = "DatabaseType";

			// code based
			TriggersSupplied = true;
			// Sets RegisteredDatabasesOnly, and "License" is the database registered for this
			// table.
			RegisteredDatabasesOnly = true;
			RegisterDatabase("License");

			// mandatory call
			SqlInitialize();
		}

		private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData = new ExtCore.ExtCore_SqlTableStaticData();
	}
}
