using System;
using System.Linq;
using System.Reflection;

using ExtCore;

namespace TrlCore
{
	//==========  TrlCore_SqlTable_FECOfficeType    ==========

	/// <summary>
	/// <para>Class <c>TrlCore_SqlTable_FECOfficeType</c> provides an object that
	/// corresponds to Sql table TB017489, with additional supporting code.</para>
	/// </summary>

	[SqlTable]
	[AutoUpdate]
	public class TrlCore_SqlTable_FECOfficeType : TrlCore_SqlTable
	{
	//====================  ATTRIBUTES    ====================

		// Please Retain this Identifying String:  VERSION_INFO_0010_1028_0100;

		#region Attributes
		public TrlCore_Context context
			{ get { return base.context as TrlCore_Context; } }
		/// <summary>
		/// One static instance per table class, shared by every TrlCore_SqlTable_FECOfficeType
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
		public const int _ID_FECTypeCode						= 17491;
		/// <summary>
		/// The CL names below are "CL" plus these ids padded to six digits. For example, 17490
		/// gives "CL017490".
		/// </summary>
		public const int _ID_OfficeDescription						= 17490;
		public const int _ID_OfficeTypeId						= 17492;

		// These are constant data specifications for each descriptor.
		// This constant is support now, in case they are referenced in logic code.
		public const string _CL_FECTypeCode					= "CL017491";
		public const string _CL_OfficeDescription					= "CL017490";
		public const string _CL_OfficeTypeId						= "CL017492";

		// These variables enable the corresponding descriptor to be created ON DEMAND.
		// Set as null here. Nothing should refer to these constructs,
		// external to this object.
		protected ExtCore_DescInteger _OfficeTypeId				= null;
		/// <summary>
		/// <para><c>ExtCore_DescInteger</c> <c>OfficeTypeId</c>
		/// provides office type identity
		/// </para></summary>
		[IdentityKey] [ColumnDescriptor]
		public ExtCore_DescInteger OfficeTypeId { get {
			// The database assigns this identity column. Load_Detail never sets it.
			if (_OfficeTypeId == null) { _OfficeTypeId = CreateDescInteger_Identity
				(_ID_OfficeTypeId, _CL_OfficeTypeId, "OfficeTypeId"); } ;
			return _OfficeTypeId ; } }

		protected ExtCore_DescString _FECTypeCode				= null;
		/// <summary>FEC data type identity
		/// </summary>
		[ColumnDescriptor] public ExtCore_DescString FECTypeCode { get {
			// Width 1 fits the single-letter codes that Load seeds ("H", "S", "P", "O", "C"). A
			// longer code would not fit this column.
			if (_FECTypeCode == null) { _FECTypeCode = CreateDescString
				(_ID_FECTypeCode, _CL_FECTypeCode, "FECTypeCode", 1); }
			return _FECTypeCode; } }

		protected ExtCore_DescString _OfficeDescription				= null;
		/// <summary>Name description from FEC
		/// </summary>
		[ColumnDescriptor] public ExtCore_DescString OfficeDescription { get {
			// The longest seeded description is 21 characters ("U.S. / Representative" and
			// "Non-Federal Candidate"), within the 25 allowed here.
			if (_OfficeDescription == null) { _OfficeDescription = CreateDescString
				(_ID_OfficeDescription, _CL_OfficeDescription, "OfficeDescription", 25); }
			return _OfficeDescription; } }
		#endregion Column Descriptors

	//====================  CONSTRUCTORS    ====================
		// Please Retain this Identifying String:  DAM_CONSTRUCTORS_NEW_EXTCORE_V2_3_1107_;
		#region Constructors
		//--------------------  Constructors    --------------------
		/// <summary>Creates a new instance of <c>TrlCore_SqlTable_FECOfficeType</c>
		/// </summary>
		/// <param name="context"><c>TrlCore_Context</c></param>
		public TrlCore_SqlTable_FECOfficeType(TrlCore_Context context)
			: base(context) { }

		//--------------------  Constructors    --------------------
		/// <summary>Creates a new instance of <c>TrlCore_SqlTable_FECOfficeType</c>
		/// </summary>
		/// <param name="context">Application context <c>TrlCore_Context</c></param>
		/// <param name="flgSelect">If true, perform a SQL select to load data</param>
        public TrlCore_SqlTable_FECOfficeType(TrlCore_Context context,
			bool flgSelect) : base(context, flgSelect) { }

		//--------------------  Constructors    --------------------
		/// <summary>Creates a new instance of <c>TrlCore_SqlTable_FECOfficeType</c>
		/// </summary>
		/// <param name="context">Application context <c>TrlCore_Context</c></param>
		/// <param name="sqldatabase">Server and catalog <c>ExtCore_SqlDatabase</c></param>
		public TrlCore_SqlTable_FECOfficeType(TrlCore_Context context,
			ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }

		//--------------------  Constructors    --------------------
		/// <summary>Creates a new instance of <c>TrlCore_SqlTable_FECOfficeType</c>
		/// </summary>
		/// <param name="context">Application context <c>TrlCore_Context</c></param>
		/// <param name="sqldatabase">Server and catalog <c>ExtCore_SqlDatabase</c></param>
		/// <param name="flgSelect">If true, SQL Select after construction</param>
        public TrlCore_SqlTable_FECOfficeType(TrlCore_Context context,
			ExtCore_SqlDatabase sqldatabase, bool flgSelect)
			: base(context, sqldatabase, flgSelect) { }

		#endregion

	//====================  Table Triggers       ====================

		//--------------------  Create Table DescriptorObjects    --------------------
		/// <summary>Create <c>FECOfficeType</c> <c>ExtCore_DescriptorObject</c>s
		/// that should exist at all times
		/// </summary>
		public override void
			CreateDescriptors()
		{   //  Create Descriptor Objects
		}		//  Create Table DescriptorObjects

	//====================  METHODS    ====================

		#region Methods

//--------------------  GetFECTypeCode    --------------------

		/// <summary>Retrieve an FEC Type Code for a Office Type ID. Returns
		/// "" if not found</summary>
		/// <param name="intOfficeTypeId">Office Type ID</param>
		/// <returns>File FEC Type string</returns>
		public string
			GetFECTypeCode(int intOfficeTypeId)
		{	string  strFile_Type_Code = "";			// Return value
			// intP is not used inside the loop, so the loop relies on each GetData() call moving
			// to the next row. There is no break, so when two rows share an id the last one wins.
			// With no rows, or no match, the result stays "".
			for (int intP = 0; intP < dtable.Rows.Count; intP++)
			{	GetData () ;
				if (OfficeTypeId.Data == intOfficeTypeId)
				{	strFile_Type_Code = FECTypeCode.Text;
				}		//	if OfficeTypeId found
			}		//	Loop for intP over Dtable.Rows
			return strFile_Type_Code;
		}		//	GetFECTypeCode

	//--------------------  GetOfficeDescription    --------------------

		/// <summary>Retrieve a description for a Office Type ID.</summary>
		/// <param name="intOfficeTypeId">Office Type ID</param>
		/// <returns>File description, "" if Not Found.</returns>
		public string
			GetOfficeDescription(int intOfficeTypeId)
		{	string  strOfficeDescription = "";			// Return value
			// Same scan as GetFECTypeCode: every row is read, the last match wins, and "" comes
			// back when nothing matches or the table is empty.
			for (int intP = 0; intP < dtable.Rows.Count; intP++)
			{	GetData () ;
				if (OfficeTypeId.Data == intOfficeTypeId)
				{	strOfficeDescription = OfficeDescription.Text;
				}		//	if OfficeTypeId found
			}		//	Loop for intP over Dtable.Rows
			return strOfficeDescription;
		}		//	GetOfficeDescription

		#endregion Methods

		// Please retain this ending string for XDF.R1 data modeling services: FUNC_GetReflectionInfo;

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


    //--------------------  Load    --------------------
        /// <summary>Table trigger <c>on_Load</c>
        /// </summary>
        /// <param name="sqlconn">Database connection and transaction <c>ExtCore_SqlConn</c></param>
		public override void
			Load (ExtCore_SqlConn sqlconn)
		{
			// OfficeTypeId is not set on these rows, and identity insert is not turned on here, so
			// the database gives each row its id as it is inserted. The order of these calls
			// decides which id each code gets in a fresh table.
			Load_Detail(sqlconn, "H","U.S. / Representative") ;
			Load_Detail(sqlconn, "S","U.S. / Senator") ;
			Load_Detail(sqlconn, "P","U.S. / President") ;
			Load_Detail(sqlconn, "O","Non-Federal Candidate") ;
			Load_Detail(sqlconn, "C","PAC/PartyCommittee") ;
		}		// Load

    //--------------------  Load_Detail    --------------------
        /// <summary>Load a table row
        /// </summary>
        /// <param name="sqlconn">Database connection and transaction <c>ExtCore_SqlConn</c></param>
		/// <param name="strCode">Type Code</param>
		/// <param name="strName">Type Name</param>
		public void
			Load_Detail(ExtCore_SqlConn sqlconn, string strCode, string strName)
		{
			// Runs first for each inserted row, before the two columns are filled. Only
			// FECTypeCode and OfficeDescription are given values.
			SqlInitialize() ;
			FECTypeCode.Text = strCode ;
			OfficeDescription.Text = strName ;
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

	    #region Load Methods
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
		{	TableName					= "TB017489";
			// TableId repeats the digits of TableName "TB017489".
			TableId						= 17489;
			TriggersSupplied			= true;
			ViewName					= @"viewFECOfficeType";
			DisplayName					= @"FEC Office Type";
			SymbolicName				= @"FECOfficeType";
			ApplicationModes.AddIfNeeded(43_957);//	AdministratorMode;
			ApplicationModes.AddIfNeeded(44_182);//	SysDesignerMode;
			// SqlInitialize() runs only after all table properties above are set.
			SqlInitialize();
		}		//  SetTableInfo
		#endregion Load Methods
	}		//	TrlCore_SqlTable_FECOfficeType
}		//	namespace TrlCore
