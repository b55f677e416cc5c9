using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
	#region TrlCore_SqlTable_ListStatus

	[SqlTable]
	[AutoUpdate]
	public class TrlCore_SqlTable_ListStatus : TrlCore_SqlTable
	{
		#region Context

		public new TrlCore_Context context { get { return base.context; } }

		#endregion Context
		#region Static Data

		/// <summary>
		/// Static, so every instance of this table class shares one set of static data.
		/// </summary>
		static ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		public override ExtCore_SqlTableStaticData StaticData {
			get { return _StaticData; }
		}

		#endregion Static Data
		#region Column Identifiers

		public const int _ID_Description =  48949;
		public const int _ID_ListStatusId =  48948;

		/// <summary>
		/// Column names are the ids above zero-padded to six digits, e.g. 48949 gives "CL048949".
		/// </summary>
		public const string _CL_Description = "CL048949";
		public const string _CL_ListStatusId = "CL048948";

		#endregion Column Identifiers
		#region Descriptors

		protected ExtCore_DescInteger _ListStatusId = null;

		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger ListStatusId {
			get {
				// The descriptor is created on first access and cached in the field for later
				// reads.
				if (_ListStatusId == null) {
					_ListStatusId =
						this.CreateDescInteger_Identity(
							_ID_ListStatusId, _CL_ListStatusId, "ListStatusId"
							);
				}
				return _ListStatusId;
			}
		}

		protected ExtCore_DescString _Description = null;

		[ColumnDescriptor]
		public ExtCore_DescString Description {
			get {
				if (_Description == null) {
					// Descriptions are limited to 255 characters.
					_Description =
						this.CreateDescString(
							_ID_Description, _CL_Description, "Description", 255
							);
				}
				return _Description;
			}
		}

		#endregion Descriptors
		#region Constructors

		/// <summary>Constructor that passes a table class instance</summary>
		/// <param name="context">Reference to the data context.</param>
		public TrlCore_SqlTable_ListStatus(
			TrlCore_Context context
			) : base (context) {
		}

		/// <summary>Constructor that passes a table class instance</summary>
		/// <param name="context">Reference to the data context.</param>
		/// <param name="flgSelect">Select whole table flag.</param>
		public TrlCore_SqlTable_ListStatus(
			TrlCore_Context context,
			bool flgSelect
			) : base (context, flgSelect) {
		}

		/// <summary>Constructor that passes a table class instance and an SQL database</summary>
		/// <param name="context">Reference to the data context.</param>
		/// <param name="sqldatabase">Associated SQL database.</param>
		public TrlCore_SqlTable_ListStatus(
			TrlCore_Context context,
			ExtCore_SqlDatabase sqldatabase
			) : base (context, sqldatabase) {
		}

		/// <summary>Constructor that passes a table class instance and an SQL database</summary>
		/// <param name="context">Reference to the data context.</param>
		/// <param name="sqldatabase">Associated SQL database.</param>
		/// <param name="flgSelect">Select whole table flag.</param>
		public TrlCore_SqlTable_ListStatus(
			TrlCore_Context context,
			ExtCore_SqlDatabase sqldatabase,
			bool flgSelect
			) : base (context, sqldatabase, flgSelect) {
		}

		#endregion Constructors

		#region Methods

		#region Configure Class
		#region CreateDescriptors

		/// <summary>
		/// Used in this class to activate descriptor referentiate.
		/// </summary>
		public override void CreateDescriptors() {
		}

		#endregion CreateDescriptors
		#region DefineConstraints

		/// <summary>
		/// Used in this class to define a table constraint.
		/// </summary>
		public override void DefineConstraints() {
		}

		#endregion DefineConstraints
		#region GetReflectionInfo

		/// <summary>
		/// Gets the reflection information.
		/// </summary>
		/// <returns>Tuple of reflection arrays.</returns>
		[AutoUpdate]
		protected override (
					PropertyInfo[],
					FieldInfo[]
					) GetReflectionInfo() {
			// Properties are public only, while fields include non-public instance ones so the
			// lazily filled backing fields such as _ListStatusId are found; the static _StaticData
			// is not returned.
			return (
				this.GetType().GetProperties(),
				this.GetType().GetFields(
					BindingFlags.Public |
					BindingFlags.NonPublic |
					BindingFlags.Instance
					)
				);
		}

		#endregion GetReflectionInfo
		#region Load

		public string GetStatus(
			int intStatusID
			) {
			// FindRow leaves drow null when the id has no row, and the empty string is returned
			// for that case.
			FindRow(intStatusID);
			if (drow == null) {
				return("");
			}
			// Reads the description from the row FindRow just positioned on.
			return(this.Description.Text);
		}

		/// <summary>
		/// Overrides ExtCore_SqlTable.Load.
		/// Execute only once to install standard values.
		/// </summary>
		/// <param name="sqlconn">SQL connection object</param>
		public override void Load(
			ExtCore_SqlConn sqlconn
			) {
			// Explicit ids are written into the identity column, so identity insert is switched on
			// first; the finally block switches it off again even if one insert throws.
			this.SetIdentityInsert(sqlconn, true);
			try {
				// Each call inserts a fixed id, so running this load a second time inserts the
				// same ids again.
				this.Load_Detail(sqlconn, 48952, "Creating");
				this.Load_Detail(sqlconn, 48944, "Created");
				this.Load_Detail(sqlconn, 48945, "Open");
				this.Load_Detail(sqlconn, 48946, "Closed");
			} finally {
				this.SetIdentityInsert(sqlconn, false);
			}
			return;
		}

		/// <summary>
		/// Loads a detail item.
		/// </summary>
		/// <param name="sqlconn">SQL connection object</param>
		/// <param name="intListStatusID">ListStatus ID to be loaded.</param>
		/// <param name="strDescription">List description for value.</param>
		public void Load_Detail(
			ExtCore_SqlConn sqlconn,
			int intListStatusID,
			string strDescription
			) {
			this.SqlInitialize();
			this.ListStatusId.Data = intListStatusID;
			this.Description.Text = strDescription;
			this.SqlInsert(sqlconn);
		}

		#endregion Load
		#region RegisterTableReferences

		/// <summary>
		/// Registers other Table-class instances in the application
		/// that are to be automatically updated as necessary with the
		/// update of this class. All table reference such as these
		/// should be declared in this method. These are the sets
		/// that are automatically updated in this process.
		/// </summary>
		[AutoUpdate]
		public override void RegisterTableReferences() {
		}
 
		#endregion RegisterTableReferences
		#region SetTableInfo

		/// <summary>
		/// Used to initialize parameters for a derived-class instance.
		/// </summary>
		public override void SetTableInfo() {
			// The table name follows the same pattern as TableId, 48947 giving "TB048947".
			TableName = "TB048947";
			TableId = 48947;
			ViewName = "viewListStatus";
			DisplayName = "List Status";
			SymbolicName = "ListStatus";
			TriggersSupplied = true;
			SqlInitialize();
		}

		#endregion SetTableInfo

		#endregion Configure Class

		#endregion Methods
	}

	#endregion TrlCore_SqlTable_ListStatus
}
