using System;
using System.Linq;
using System.Reflection;
using ExtCore;


namespace TrlCore
{
	/// <summary>
	/// ===============================================================
	/// Microsoft SQL Server
	/// ----------------------------------------------------------
	/// TABLE
	///   TB057534 SqlBackupSchedule
	///   SQL Backup Schedule
	///   Updated:2023-05-24 10:48:45
	/// ----------------------------------------------------------
	/// VIEW
	///   viewSqlBackupSchedule
	/// ===============================================================
	/// </summary>
	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_SqlBackupSchedule : TrlCore_SqlTable
	{
		// ================================================================
		/// <summary>
		/// Table Constructor
		/// </summary>
		/// <param name="context">Table Context</param>
		public TrlCore_SqlTable_SqlBackupSchedule(TrlCore_Context context) : base(context) { }
		/// <summary>
		/// Table Constructor
		/// </summary>
		/// <param name="context">Table Context</param>
		/// <param name="flgSelect">Include Standard Columns for this table in Select</param>
		public TrlCore_SqlTable_SqlBackupSchedule(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) { }
		/// <summary>
		/// Table Constructor
		/// </summary>
		/// <param name="context">Table Context</param>
		/// <param name="sqldatabase">SqlDatabase using this table</param>
		public TrlCore_SqlTable_SqlBackupSchedule(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }
		/// <summary>
		/// Table Constructor
		/// </summary>
		/// <param name="context">Table Context</param>
		/// <param name="sqldatabase">SqlDatabase using this table</param>
		/// <param name="flgSelect">Include Standard Columns for this table in Select</param>
		public TrlCore_SqlTable_SqlBackupSchedule(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) { }

		// ================================================================
		// StaticData adds / removes multiple copies of the same object
		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		/// <summary>
		/// Reference to singleton object to maintain a list of all FixedObjects
		/// </summary>
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } } 

		// ================================================================
		// IDs of Database Columns, Managed Objects and Database Indexes
		//    (This must be the same as the "ID" property of the corresponding object.)
		public const int _ID_Description                           = 0x0000E0BD;//   57533
		/// <summary>
		/// The hex value and the decimal in the trailing comment must agree, e.g. 0xE0BC = 57532,
		/// one below the column ID 57533 and two below TableId 57534.
		/// </summary>
		public const int _ID_SqlBackupScheduleId                   = 0x0000E0BC;//   57532
		// ================================================================
		// Object Names and Column Labels for Columns, Managed Objects and Indexes
		//    (This must be the same as the "ClassLabel" property of the corresponding object.)
		public const string _CL_Description                        = "CL057533";
		/// <summary>
		/// The label number must match the ID above (57532), just as CL057533 matches
		/// _ID_Description.
		/// </summary>
		public const string _CL_SqlBackupScheduleId                = "CL057532";

		// ================================================================
		/// <summary>
		/// context (TrlCore_Context)
		/// </summary>
		public new TrlCore_Context context { get { return base.context; } }

		// ================================================================
		// DatabaseColumns
		//    Reference known columns so that calling routines may reference column fields to populate them
		//    Columns will be equal to null, unless they are assigned with the CreateDesc... routine, below
    /// <summary>
    /// Description contains optional additional information about the object.
    /// </summary>
    [ColumnDescriptor]
		public ExtCore_DescString Description
		{
			// Created lazily on first access, so the column field stays null until a caller
			// touches the property; 255 is the maximum text length.
			get { if (_Description == null) { _Description = CreateDescString(_ID_Description, _CL_Description, "Description", 255); } return _Description; }
		}
		/// <summary>
		/// Null until the Description property first runs.
		/// </summary>
		protected ExtCore_DescString _Description = null;
		// ----------------------------------------------------------------
    /// <summary>
    /// Primary Key of this object
    /// </summary>
    [IdentityKey, ColumnDescriptor]
		public ExtCore_DescInteger SqlBackupScheduleId
		{
			// Created as the identity column, which is why Load has to enable identity insert to
			// write explicit key values.
			get { if (_SqlBackupScheduleId == null) { _SqlBackupScheduleId = CreateDescInteger_Identity(_ID_SqlBackupScheduleId, _CL_SqlBackupScheduleId, "SqlBackupScheduleId"); } return _SqlBackupScheduleId; }
		}
		/// <summary>
		/// Null until the SqlBackupScheduleId property first runs.
		/// </summary>
		protected ExtCore_DescInteger _SqlBackupScheduleId = null;

		/// <summary>
		/// Placeholder for setting table relationships
		/// </summary>
		public string strRef1 = "BackupFunction";

		// ================================================================
		/// <summary>
		/// Add unique multiple-column constraints
		///    (Ignored by flat file databases)
		/// </summary>
		public override void DefineConstraints()
		{
			// Descriptions must be unique, so seeding "Auto" and "Never" also reserves those
			// texts; a new row with either text would break this constraint.
			DefineConstraint_Unique(Description);
		}
		// ================================================================
		/// <summary>
		/// Obtain PropertyInfo and FieldInfo from this class.  Used for the AUTO feature.  (Update property and field information and register it.)
		/// </summary>
		/// <returns>PropertyInfo[] pi and FieldInfo[] fi from this class</returns>
		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
		{
			// Non-public instance fields are included so the protected backing fields are picked
			// up along with the public ones.
			return (this.GetType().GetProperties(), this.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
		}

		// ================================================================
		/// <summary>
		/// Populate a Table with default values (skips any rows that already exist in the SQL Database).
		/// This is not independent, and must be called by the master routine in TrlCore_SqlTable.
		/// </summary>
		/// <param name="sqlconn">Connection to the Database</param>
		public override void Load(ExtCore_SqlConn sqlconn)
		{
			// Seeded rows carry fixed key values (1 and 3), so explicit writes to the identity
			// column must be allowed before any insert; the finally block turns it back off even
			// if an insert throws.
			SetIdentityInsert(sqlconn, true);
			try
			{
				// Keys are fixed rather than generated so other code can refer to these rows by
				// number; 2 is not seeded here, so the keys are not contiguous.
				Load_Detail(sqlconn, "Auto", 1);
				Load_Detail(sqlconn, "Never", 3);
			}
			finally
			{
				// Identity insert must be switched off again so later inserts on this connection
				// get generated keys instead of requiring explicit ones.
				SetIdentityInsert(sqlconn, false);
			}
		}
		/// <summary>
		/// Populate a record with default values.
		/// This is not independent, and must be called by the table's Load() routine above.
		/// </summary>
		/// <param name="sqlconn">Connection to the Database</param>
		public void Load_Detail(ExtCore_SqlConn sqlconn, string strDescription, int intSqlBackupScheduleId)
		{
			// Resets the column values first so nothing from a previous row carries into this
			// insert.
			SqlInitialize();
			Description.Text = strDescription;
			SqlBackupScheduleId.Data = intSqlBackupScheduleId;
			// Per the Load summary, rows that already exist are skipped, so running Load again
			// should not add duplicates.
			SqlInsert(sqlconn);
		}
		// ================================================================
		/// <summary>
		/// Derive references between tables based on information provided in this class.
		///    (Tables must all be known to be part of the same database.)
		/// </summary>
		[AutoUpdate]
		public override void RegisterTableReferences()
		{
		}
		// ================================================================
		// Define Table Info
		public override void SetTableInfo()
		{
			// The table name carries the same number as TableId; keep the two in step if either
			// changes.
			TableName = "TB057534";                           // Table Name in SQL
			TableId = 57534;                                  // Displayed in SQL and Table
			ViewName = "viewSqlBackupSchedule";               // View Name in SQL
			DisplayName = "SQL Backup Schedule";              // Menu bar name
			SymbolicName = "SqlBackupSchedule";               // Enum name
			TriggersSupplied = true;                          // Triggers supplied by xcase.sql
			// With this set, the table is created only in databases registered below, which here
			// is only "License".
			RegisteredDatabasesOnly = true;
			RegisterDatabase("License");
			// Column state is reset once the table info is set, so the table starts with no
			// leftover values.
			SqlInitialize();
		}
	}
}
