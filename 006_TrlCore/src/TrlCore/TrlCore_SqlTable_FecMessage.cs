using System;
using System.Linq;
using System.Reflection;

using ExtCore;

namespace TrlCore
{
	//==========  TrlCore_SqlTable_FecMessage    ==========

	/// <summary>
	/// <para>Class <c>TrlCore_SqlTable_FecMessage</c> provides an object that
	/// corresponds to Sql table TB004502, with additional supporting code.</para>
	/// </summary>

	[SqlTable]
	[AutoUpdate]
	public class TrlCore_SqlTable_FecMessage : TrlCore_SqlTable
	{
	//====================  ATTRIBUTES    ====================

		// Please Retain this Identifying String:  VERSION_INFO_0010_1028_0100;

		#region Attributes
		public TrlCore_Context context
			{ get { return base.context as TrlCore_Context; } }
		/// <summary>
		/// One static instance per table class, so every TrlCore_SqlTable_FecMessage object shares
		/// the same static data, while other table classes keep their own.
		/// </summary>
		private static readonly ExtCore_SqlTableStaticData _StaticData
			= new ExtCore_SqlTableStaticData() ;
		/// <summary>
		/// Always returns the class-level static, never per-instance data, so anything stored
		/// through StaticData is seen by every instance of this table.
		/// </summary>
		public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData ; } }
		#endregion

	//====================  COLUMN DESCRIPTORS    ====================
		#region Column Descriptors

		// This allows referencing "descriptorname._ID_Descriptor";
		// Data Name Ids must be referenced anywhere the descriptor is cloned
		// in SetDescriptorInfo(), or when the descriptor is loaded from XDF.
		public const int _ID_FecMsg_1						= 4492;
		public const int _ID_FecMsg_2						= 4490;
		public const int _ID_FecMsg_3						= 4491;
		public const int _ID_FecMsg_4						= 4527;
		public const int _ID_FecMsg_5						= 4493;
		public const int _ID_FecMsg_Identity						= 4073;
		public const int _ID_FecMsg_RptId							= 41741;

		// These are constant data specifications for each descriptor.
		// This constant is support now, in case they are referenced in logic code.
		public const string _CL_FecMsg_1					= "CL004492";
		/// <summary>
		/// Each CL name is "CL" plus its id padded to six digits, so 4490 gives "CL004490" and
		/// 41741 gives "CL041741". Change an id and its CL name together.
		/// </summary>
		public const string _CL_FecMsg_2					= "CL004490";
		public const string _CL_FecMsg_3					= "CL004491";
		public const string _CL_FecMsg_4					= "CL004527";
		public const string _CL_FecMsg_5					= "CL004493";
		public const string _CL_FecMsg_Identity						= "CL004073";
		public const string _CL_FecMsg_RptId					= "CL041741";

		// These variables enable the corresponding descriptor to be created ON DEMAND.
		// Set as null here. Nothing should refer to these constructs,
		// external to this object.
		protected ExtCore_DescInteger _FecMsg_Identity				= null;
		/// <summary>
		/// <para><c>ExtCore_DescInteger</c> <c>FecMsg_Identity</c>
		/// provides identity key for the Fec Messages audit
		/// </para></summary>
		[IdentityKey] [ColumnDescriptor]
		public ExtCore_DescInteger FecMsg_Identity { get {
			// The descriptor is built on the first read and reused after that.
			// CreateDescInteger_Identity marks this column as the identity one, unlike the plain
			// integer columns.
			if (_FecMsg_Identity == null) { _FecMsg_Identity = CreateDescInteger_Identity
				(_ID_FecMsg_Identity, _CL_FecMsg_Identity, "FecMsg_Identity"); } ;
			return _FecMsg_Identity ; } }

		protected ExtCore_DescInteger _FecMsg_RptId					= null;
		//![ExtCore_DescriptorId<//>]
		//![ExtCore_DataModelFamily{ID_Reference __(FK__) Integer}]
		//![ExtCore_DataModelFamily{Data}]
		//![ExtCore_SqlFkeyReference<DN04005 Rpt: Report ^ * Report Identity Primary Key _CL04005123>]
		/// <summary>Report Identity
		/// </summary>
		[ColumnDescriptor] public ExtCore_DescInteger FecMsg_RptId { get {
			// The chained assignment stores the same descriptor in descintegerOwnerKey as well.
			// This happens only on the first read of FecMsg_RptId, so the owner key is set by this
			// property only after something has touched it.
			if (_FecMsg_RptId == null) { descintegerOwnerKey = _FecMsg_RptId = CreateDescInteger
				(_ID_FecMsg_RptId, _CL_FecMsg_RptId, "FecMsg_RptId"); }
			return _FecMsg_RptId; } }
		//![ExtCore_SqlFkeyReference<>]
		//![ExtCore_DataModelFamily{ID_Reference __(FK__) Integer}<>]
		//![ExtCore_DescriptorId<>]

		protected ExtCore_DescString _FecMsg_1				= null;
		/// <summary>Report message line 1
		/// </summary>
		[ColumnDescriptor] public ExtCore_DescString FecMsg_1 { get {
			if (_FecMsg_1 == null) { _FecMsg_1 = CreateDescString
				(_ID_FecMsg_1, _CL_FecMsg_1, "FecMsg_1", 64000); }
			return _FecMsg_1; } }

		protected ExtCore_DescString _FecMsg_2				= null;
		/// <summary>Report message line 2
		/// </summary>
		[ColumnDescriptor] public ExtCore_DescString FecMsg_2 { get {
			if (_FecMsg_2 == null) { _FecMsg_2 = CreateDescString
				(_ID_FecMsg_2, _CL_FecMsg_2, "FecMsg_2", 1_000); }
			return _FecMsg_2; } }

		protected ExtCore_DescString _FecMsg_3				= null;
		/// <summary>Report message line 3
		/// </summary>
		[ColumnDescriptor] public ExtCore_DescString FecMsg_3 { get {
			if (_FecMsg_3 == null) { _FecMsg_3 = CreateDescString
				(_ID_FecMsg_3, _CL_FecMsg_3, "FecMsg_3", 50); }
			return _FecMsg_3; } }

		protected ExtCore_DescString _FecMsg_4				= null;
		/// <summary>Report message line 4
		/// </summary>
		[ColumnDescriptor] public ExtCore_DescString FecMsg_4 { get {
			if (_FecMsg_4 == null) { _FecMsg_4 = CreateDescString
				(_ID_FecMsg_4, _CL_FecMsg_4, "FecMsg_4", 50); }
			return _FecMsg_4; } }

		protected ExtCore_DescString _FecMsg_5				= null;
		/// <summary>Report message line 5
		/// </summary>
		[ColumnDescriptor] public ExtCore_DescString FecMsg_5 { get {
			if (_FecMsg_5 == null) { _FecMsg_5 = CreateDescString
				(_ID_FecMsg_5, _CL_FecMsg_5, "FecMsg_5", 50); }
			return _FecMsg_5; } }
		#endregion Column Descriptors

	//====================  CONSTRUCTORS    ====================
		// Please Retain this Identifying String:  DAM_CONSTRUCTORS_NEW_EXTCORE_V2_3_1107_;
		#region Constructors
		//--------------------  Constructors    --------------------
		/// <summary>Creates a new instance of <c>TrlCore_SqlTable_FecMessage</c>
		/// </summary>
		/// <param name="context"><c>TrlCore_Context</c></param>
		public TrlCore_SqlTable_FecMessage(TrlCore_Context context)
			: base(context) { }

		//--------------------  Constructors    --------------------
		/// <summary>Creates a new instance of <c>TrlCore_SqlTable_FecMessage</c>
		/// </summary>
		/// <param name="context">Application context <c>TrlCore_Context</c></param>
		/// <param name="flgSelect">If true, perform a SQL select to load data</param>
        public TrlCore_SqlTable_FecMessage(TrlCore_Context context,
			bool flgSelect) : base(context, flgSelect) { }

		//--------------------  Constructors    --------------------
		/// <summary>Creates a new instance of <c>TrlCore_SqlTable_FecMessage</c>
		/// </summary>
		/// <param name="context">Application context <c>TrlCore_Context</c></param>
		/// <param name="sqldatabase">Server and catalog <c>ExtCore_SqlDatabase</c></param>
		public TrlCore_SqlTable_FecMessage(TrlCore_Context context,
			ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }

		//--------------------  Constructors    --------------------
		/// <summary>Creates a new instance of <c>TrlCore_SqlTable_FecMessage</c>
		/// </summary>
		/// <param name="context">Application context <c>TrlCore_Context</c></param>
		/// <param name="sqldatabase">Server and catalog <c>ExtCore_SqlDatabase</c></param>
		/// <param name="flgSelect">If true, SQL Select after construction</param>
        public TrlCore_SqlTable_FecMessage(TrlCore_Context context,
			ExtCore_SqlDatabase sqldatabase, bool flgSelect)
			: base(context, sqldatabase, flgSelect) { }

		#endregion

	//====================  Table Triggers       ====================

		#region Table Triggers

		//--------------------  Table Trigger on_Correct    --------------------
		/// <summary>Table trigger <c>on_Correct</c></summary>
		/// <param name="sqlconn">Database connection and transaction <c>ExtCore_SqlConn</c></param>
		public override void
			Correct(ExtCore_SqlConn sqlconn)
		{
		}		//  Table Trigger on_Correct

		//--------------------  Create Table DescriptorObjects    --------------------
		/// <summary>Create <c>FecMessage</c> <c>ExtCore_DescriptorObject</c>s
		/// that should exist at all times
		/// </summary>
		public override void
			CreateDescriptors()
		{   //  Create Descriptor Objects
		}		//  Create Table DescriptorObjects


		//--------------------  Get Reflection Information    --------------------
		/// <summary>Table trigger <c>on_GetReflectionInfo</c> varies on column descriptor auto-update
		/// status
		/// </summary>
		/// <returns><c>(PropertyInfo[], FieldInfo[])</c></returns>
		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[])
			GetReflectionInfo()
		{ 
			// GetProperties() with no flags returns public instance and static properties. The
			// field query below is limited to instance fields, so _StaticData and the const ids
			// are left out, while the protected backing fields are kept.
			PropertyInfo[] propertyinfos = this.GetType().GetProperties() ;
			FieldInfo[] fieldinfos = this.GetType().GetFields
				(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) ;
			return (propertyinfos, fieldinfos);
		}		//  Get Reflection Information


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

		#endregion Table Triggers


	//====================  METHODS    ====================

		#region Methods

//--------------------  SelectRowsForReport    --------------------

		/// <summary>
		/// <para>Construct SELECT statement for RPTID</para>
		/// </summary>
		/// <param name="intId">Report record identity</param>
		/// <returns>SQL Statement</returns>
		public string SelectRowsForReport (int intId)
		{	strWhere = "CL041741=" + intId.ToString ();
			// The column name here is written out by hand and must stay equal to _CL_FecMsg_RptId.
			// strWhere is set before SetSqlSelect() so that the built statement includes it, and
			// the filter stays on this instance after the call.
			SetSqlSelect ();
			return strSql;
		}	//	SelectRowsForReport

//--------------------  SelectRowsForReport    --------------------

		/// <summary>
		/// <para>Construct SELECT statement for RPTID</para>
		/// </summary>
		/// <param name="sqlparmReportId">Report ID sql parameter</param>
		/// <returns>SQL Statement</returns>
		public string SelectRowsForReport (ExtCore_SqlParm sqlparmReportId)
		{	Where (FecMsg_RptId, @"=", sqlparmReportId);
			// This overload filters on the same column through FecMsg_RptId, with a SQL parameter
			// in place of text built into the statement.
			SetSqlSelect ();
			return strSql;
		}	//	SelectRowsForReport


		#endregion Methods

	//====================  TABLE LOAD METHODS    ====================
		#region Load Methods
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
		{	TableName					= "TB004502";
			// TableId repeats the digits of TableName: "TB004502" goes with 4502.
			TableId						= 4502;
			TriggersSupplied			= true;
			ViewName					= @"viewFecMessage";
			DisplayName					= @"FEC Message";
			SymbolicName				= @"FECMessage";
			ApplicationModes.AddIfNeeded(43_957);//	AdministratorMode;
			ApplicationModes.AddIfNeeded(44_182);//	SysDesignerMode;
			// SqlInitialize() comes last, after every table property above has been set, which the
			// summary says must be in place before SQL initialize.
			SqlInitialize();
		}		//  SetTableInfo
		#endregion Load Methods



	}		//	TrlCore_SqlTable_FecMessage
}		//	namespace TrlCore
