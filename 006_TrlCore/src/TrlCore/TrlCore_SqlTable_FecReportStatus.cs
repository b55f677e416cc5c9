using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using ExtCore;

namespace TrlCore
{
	//==========  TrlCore_SqlTable_FecReportStatus    ==========

	/// <summary>
	/// <para>Class <c>TrlCore_SqlTable_FecReportStatus</c> provides an object that
	/// corresponds to Sql table TB057760, with additional supporting code.</para>
	/// </summary>

	[SqlTable]
	[AutoUpdate]
	public class TrlCore_SqlTable_FecReportStatus : TrlCore_SqlTable
	{

	//====================  ATTRIBUTES    ====================

		// Please Retain this Identifying String:  VERSION_INFO_0010_1028_0100;

		#region Attributes
		public TrlCore_Context context
			{ get { return base.context as TrlCore_Context; } }
		/// <summary>
		/// One static instance per table class, shared by every TrlCore_SqlTable_FecReportStatus
		/// object.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData
			= new ExtCore_SqlTableStaticData() ;
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData ; } }
		#endregion

	//====================  COLUMN DESCRIPTORS    ====================
		#region Column Descriptors

		// This allows referencing "descriptorname._ID_Descriptor";
		// Data Name Ids must be referenced anywhere the descriptor is cloned
		// in SetDescriptorInfo(), or when the descriptor is loaded from XDF.
		public const int _ID_ReportStatusId						= 57758;

		// These are constant data specifications for each descriptor.
		// This constant is support now, in case they are referenced in logic code.
		public const string _CL_ReportStatusId					= "CL057758";

		// These variables enable the corresponding descriptor to be created ON DEMAND.
		// Set as null here. Nothing should refer to these constructs,
		// external to this object.
		protected ExtCore_DescInteger _ReportStatusId				= null;
		/// <summary>
		/// <para><c>ExtCore_DescInteger</c> <c>ReportStatusId</c>
		/// provides identity key for the FEC Report Status List
		/// </para></summary>
		[IdentityKey] [ColumnDescriptor]
		public ExtCore_DescInteger ReportStatusId { get {
			// An identity column, yet Load writes explicit values into it. That works only while
			// identity insert is on for this table.
			if (_ReportStatusId == null) { _ReportStatusId = CreateDescInteger_Identity
				(_ID_ReportStatusId, _CL_ReportStatusId, "ReportStatusId"); } ;
			return _ReportStatusId ; } }

		// This allows referencing "descriptorname._ID_Descriptor";
		// Data Name Ids must be referenced anywhere the descriptor is cloned
		// in SetDescriptorInfo(), or when the descriptor is loaded from XDF.
		public const int _ID_ReportStatus						= 57759;

		// These are constant data specifications for each descriptor.
		// This constant is support now, in case they are referenced in logic code.
		public const string _CL_ReportStatus					= "CL057759";

		// These variables enable the corresponding descriptor to be created ON DEMAND.
		// Set as null here. Nothing should refer to these constructs,
		// external to this object.
		protected ExtCore_DescString _ReportStatus					= null;
		/// <summary>Report Batch Process Status text
		/// </summary>
		[ColumnDescriptor] public ExtCore_DescString ReportStatus { get {
			// Status text up to 255. The seeded names are all far shorter, the longest being
			// "Processing" and "Submitting".
			if (_ReportStatus == null) { _ReportStatus = CreateDescString
				(_ID_ReportStatus, _CL_ReportStatus, "ReportStatus", 255); }
			return _ReportStatus; } }
		#endregion Column Descriptors

	//====================  CONSTRUCTORS    ====================
		// Please Retain this Identifying String:  DAM_CONSTRUCTORS_NEW_EXTCORE_V2_3_1107_;
		#region Constructors
		//--------------------  Constructors    --------------------
		/// <summary>Creates a new instance of <c>TrlCore_SqlTable_FecReportStatus</c>
		/// </summary>
		/// <param name="context"><c>TrlCore_Context</c></param>
		public TrlCore_SqlTable_FecReportStatus(TrlCore_Context context)
			: base(context) { }

		//--------------------  Constructors    --------------------
		/// <summary>Creates a new instance of <c>TrlCore_SqlTable_FecReportStatus</c>
		/// </summary>
		/// <param name="context">Application context <c>TrlCore_Context</c></param>
		/// <param name="flgSelect">If true, perform a SQL select to load data</param>
        public TrlCore_SqlTable_FecReportStatus(TrlCore_Context context,
			bool flgSelect) : base(context, flgSelect) { }

		//--------------------  Constructors    --------------------
		/// <summary>Creates a new instance of <c>TrlCore_SqlTable_FecReportStatus</c>
		/// </summary>
		/// <param name="context">Application context <c>TrlCore_Context</c></param>
		/// <param name="sqldatabase">Server and catalog <c>ExtCore_SqlDatabase</c></param>
		public TrlCore_SqlTable_FecReportStatus(TrlCore_Context context,
			ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }

		//--------------------  Constructors    --------------------
		/// <summary>Creates a new instance of <c>TrlCore_SqlTable_FecReportStatus</c>
		/// </summary>
		/// <param name="context">Application context <c>TrlCore_Context</c></param>
		/// <param name="sqldatabase">Server and catalog <c>ExtCore_SqlDatabase</c></param>
		/// <param name="flgSelect">If true, SQL Select after construction</param>
        public TrlCore_SqlTable_FecReportStatus(TrlCore_Context context,
			ExtCore_SqlDatabase sqldatabase, bool flgSelect)
			: base(context, sqldatabase, flgSelect) { }

		#endregion

	//====================  Table Triggers       ====================


		// VERSION_INFO_FUNC_DefineConstraints;

		//--------------------  Define Constraints    --------------------
		/// <summary>Constraints support cleaning and valdating data that is
		/// displayed, and to support the special data validation requirements
		/// in <c>FormView</c>s.
		/// </summary>
		public override void
			DefineConstraints()
		{
		}		// DefineConstraints

		// VERSION_INFO_FUNC_GetReflectionInfo;

		//--------------------  Get Reflection Information    --------------------
		/// <summary>Table trigger <c>on_GetReflectionInfo</c> varies on column descriptor auto-update
		/// status
		/// </summary>
		/// <returns><c>(PropertyInfo[], FieldInfo[])</c></returns>
		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[])
			GetReflectionInfo()
		{ 
			PropertyInfo[] propertyinfos = this.GetType().GetProperties() ;
			FieldInfo[] fieldinfos = this.GetType().GetFields
				(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) ;
			return (propertyinfos, fieldinfos);
		}		//  Get Reflection Information

	    #region Load Methods

    //--------------------  Load    --------------------
        /// <summary>Populate the <c>FecReportStatus</c> table
        /// with its <c>TB057760</c> data records.
        /// </summary>
        /// <param name="sqlconn">Database connection and transaction <c>ExtCore_SqlConn</c></param>
		public override void
			Load(ExtCore_SqlConn sqlconn)
		{	SetIdentityInsert(sqlconn, true);
			// Identity insert is turned on just before this block so that the fixed ids below can
			// go into the identity column. The finally block turns it off even when an insert
			// throws. SQL Server allows it on for only one table per session at a time, so leaving
			// it on would block other tables.
			try
			{
				// The ids are explicit, so the order of these calls does not decide which id a
				// status gets. "Filed" (57_773) sits between 55_311 and 55_312 and still gets
				// 57_773.
				Load_Detail(sqlconn, 51_315, "Processing");
				Load_Detail(sqlconn, 51_316, "Processed");
				Load_Detail(sqlconn, 55_310, "Cancelled");
				Load_Detail(sqlconn, 55_311, "Generated");
				Load_Detail(sqlconn, 57_773, "Filed");
				Load_Detail(sqlconn, 55_312, "Paused");
				Load_Detail(sqlconn, 55_313, "Queued");
				Load_Detail(sqlconn, 55_314, "Releasing");
				Load_Detail(sqlconn, 55_315, "Running");
				Load_Detail(sqlconn, 55_316, "Submitting");
			}
			finally
			{	SetIdentityInsert(sqlconn, false);
			}
		}		// Load

    //--------------------  Load_Detail    --------------------
        /// <summary>Load a table row
        /// </summary>
        /// <param name="sqlconn">Database connection and transaction <c>ExtCore_SqlConn</c></param>
		/// <param name="intJobStatusId">ReportStatus ID to be loaded
		/// </param>
		/// <param name="strStatus">ReportStatus text to be loaded
		/// </param>
		public void
			Load_Detail(ExtCore_SqlConn sqlconn, int intJobStatusId, string strStatus)
		{
			// Runs first for each row, before the id and text are set.
			SqlInitialize() ;
			// SQL Server rejects an explicit value for an identity column unless identity insert
			// is on. Called on its own, outside Load, this insert would fail.
			ReportStatusId.Data = intJobStatusId ;
			ReportStatus.Text = strStatus ;
			SqlInsert(sqlconn) ;
		}		// Load_Detail

	//	//	Auto-update of Column Descriptors - not required

		#region Table References

		//--------------------  Table Reference: ApplicationMode    --------------------
		/// <summary>Table triggers section for managing <c>SqlTableReference</c> to
		/// table <c>ApplicationMode</c> that depends on column data auto-update of
		/// this XDF
		/// </summary>
		[AutoUpdate]
		public override void
			RegisterTableReferences()
		{	// Please Retain this Identifying String:  VERSION_INFO_TB
		}	//  Table Trigger on_RegisterTableReferences

		#endregion

		//--------------------  SetTableInfo    --------------------
		/// <summary>
		/// <para>Table <c>SetTableInfo()</c>
		/// is a standard method for setting static final,
		/// persistent properties. It is also used to establish rapidly
		/// changing values required prior to SQL initialize due to locks:
		/// access levels, supplied status, etc.</para>
		/// <para>It uses <c>HelpFileId</c> but not <c>AbbreviationGoodBad</c>.
		/// While UDB_Name should be unique across all records, these
		/// should probably be checked inside development. Every effort
		/// was made to be thorough with DataNames</para></summary>
		public override void
			SetTableInfo()
		{	TableName					= "TB057760";
			// TableId repeats the digits of TableName "TB057760".
			TableId						= 57_760;
			TriggersSupplied			= true;
			ViewName					= @"viewFecReportStatus";
			DisplayName					= @"FEC Report Status";
			SymbolicName				= @"FecReportStatus";
			TableBuildType				= 45808;
			// SqlInitialize() runs only after all table properties, including TableBuildType, are
			// set.
			SqlInitialize();
		}		//  SetTableInfo


//--------------------  UpgradeContents    --------------------

		/// <summary>Table trigger <c>on_UpgradeContents</c></summary>
		public override void
			UpgradeContents()
		{	UpgradeContents_FromLicense();
		}		//  UpgradeContents
		#endregion Load Methods

	}		//	TrlCore_SqlTable_FecReportStatus
}		//	namespace TrlCore
