using System;
using System.Linq;
using System.Reflection;

using ExtCore;

namespace TrlCore
{
	//==========  TrlCore_SqlTable_FECReconcile    ==========

	/// <summary>
	/// <para>Class <c>TrlCore_SqlTable_FECReconcile</c> provides an object that
	/// corresponds to Sql table TB045402, with additional supporting code.</para>
	/// </summary>

	[SqlTable]
	[AutoUpdate]
	public class TrlCore_SqlTable_FECReconcile : TrlCore_SqlTable
	{
	//====================  ATTRIBUTES    ====================

		// Please Retain this Identifying String:  VERSION_INFO_0010_1028_0100;

		#region Attributes
		public TrlCore_Context context
			{ get { return base.context as TrlCore_Context; } }
		/// <summary>
		/// One static instance per table class, shared by every TrlCore_SqlTable_FECReconcile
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
		public const int _ID_AristotleAmount					= 45407;
		/// <summary>
		/// Each CL name below is "CL" plus its id padded to six digits. For example, 45406 gives
		/// "CL045406".
		/// </summary>
		public const int _ID_AristotleDescription					= 45406;
		public const int _ID_FECAmount							= 45405;
		public const int _ID_FECDescription						= 45404;
		public const int _ID_FECReconcileId						= 45403;
		public const int _ID_TrailBlazerAmount					= 45409;
		public const int _ID_TrailBlazerDescription					= 45408;

		// These are constant data specifications for each descriptor.
		// This constant is support now, in case they are referenced in logic code.
		public const string _CL_AristotleAmount				= "CL045407";
		public const string _CL_AristotleDescription				= "CL045406";
		public const string _CL_FECAmount					= "CL045405";
		public const string _CL_FECDescription					= "CL045404";
		public const string _CL_FECReconcileId					= "CL045403";
		public const string _CL_TrailBlazerAmount					= "CL045409";
		public const string _CL_TrailBlazerDescription				= "CL045408";

		// These variables enable the corresponding descriptor to be created ON DEMAND.
		// All are set as null here. Nothing should refer to these constructs,
		// external to this object.
		protected ExtCore_DescDecimal _AristotleAmount				= null;
		/// <summary>Cash balance for DTG end date from Aristole software database. Calculated.
		/// </summary>
		[ColumnDescriptor] public ExtCore_DescDecimal AristotleAmount { get {
			// All three amount columns pass the same 2 to CreateDescDecimal. Keep them alike so
			// the FEC, Aristotle and TrailBlazer figures in one row stay directly comparable.
			if (_AristotleAmount == null) { _AristotleAmount = CreateDescDecimal
				(_ID_AristotleAmount, _CL_AristotleAmount, "AristotleAmount", 2); }
			return _AristotleAmount; } }

		protected ExtCore_DescDecimal _FECAmount				= null;
		/// <summary>Cash balance for date range from FEC file. Should be identical to
		/// TrailBlazerAmount when reconciled.
		/// </summary>
		[ColumnDescriptor] public ExtCore_DescDecimal FECAmount { get {
			// A row counts as reconciled when this equals TrailBlazerAmount. For example, 1250.00
			// against 1250.00 matches, and 1250.00 against 1249.50 does not.
			if (_FECAmount == null) { _FECAmount = CreateDescDecimal
				(_ID_FECAmount, _CL_FECAmount, "FECAmount", 2); }
			return _FECAmount; } }

		protected ExtCore_DescDecimal _TrailBlazerAmount			= null;
		/// <summary>Cash balance for Date ranged from TrailBlazer Database. Should
		/// be identical to FECAmount when reconciled.
		/// </summary>
		[ColumnDescriptor] public ExtCore_DescDecimal TrailBlazerAmount { get {
			if (_TrailBlazerAmount == null) { _TrailBlazerAmount = CreateDescDecimal
				(_ID_TrailBlazerAmount, _CL_TrailBlazerAmount, "TrailBlazerAmount", 2); }
			return _TrailBlazerAmount; } }

		protected ExtCore_DescInteger _FECReconcileId			= null;
		/// <summary>
		/// <para><c>ExtCore_DescInteger</c> <c>FECReconcileId</c>
		/// provides the reconcile identity key
		/// </para></summary>
		[IdentityKey] [ColumnDescriptor]
		public ExtCore_DescInteger FECReconcileId { get {
			// The database assigns this key. CreateRow leaves it to CreateDataRow.
			if (_FECReconcileId == null) { _FECReconcileId = CreateDescInteger_Identity
				(_ID_FECReconcileId, _CL_FECReconcileId, "FECReconcileId"); } ;
			return _FECReconcileId ; } }

		protected ExtCore_DescString _AristotleDescription			= null;
		/// <summary>
		/// <para>Memo field</para>
		/// </summary>
		[ColumnDescriptor] public ExtCore_DescString AristotleDescription { get {
			// All three description columns take up to 255, matching the MaxLen="255" noted on the
			// CreateRow parameters.
			if (_AristotleDescription == null) { _AristotleDescription = CreateDescString
				(_ID_AristotleDescription, _CL_AristotleDescription, "AristotleDescription", 255); }
			return _AristotleDescription; } }

		protected ExtCore_DescString _FECDescription			= null;
		/// <summary>Memo field
		/// </summary>
		[ColumnDescriptor] public ExtCore_DescString FECDescription { get {
			if (_FECDescription == null) { _FECDescription = CreateDescString
				(_ID_FECDescription, _CL_FECDescription, "FECDescription", 255); }
			return _FECDescription; } }

		protected ExtCore_DescString _TrailBlazerDescription			= null;
		/// <summary>Default texts appended with dates. Calculated.
		/// </summary>
		[ColumnDescriptor] public ExtCore_DescString TrailBlazerDescription { get {
			if (_TrailBlazerDescription == null) { _TrailBlazerDescription = CreateDescString
				(_ID_TrailBlazerDescription, _CL_TrailBlazerDescription, "TrailBlazerDescription", 255); }
			return _TrailBlazerDescription; } }
		#endregion Column Descriptors

	//====================  CONSTRUCTORS    ====================
		// Please Retain this Identifying String:  DAM_CONSTRUCTORS_NEW_EXTCORE_V2_3_1107_;
		#region Constructors
		//--------------------  Constructors    --------------------
		/// <summary>Creates a new instance of <c>TrlCore_SqlTable_FECReconcile</c>
		/// </summary>
		/// <param name="context"><c>TrlCore_Context</c></param>
		public TrlCore_SqlTable_FECReconcile(TrlCore_Context context)
			: base(context) { }

		//--------------------  Constructors    --------------------
		/// <summary>Creates a new instance of <c>TrlCore_SqlTable_FECReconcile</c>
		/// </summary>
		/// <param name="context">Application context <c>TrlCore_Context</c></param>
		/// <param name="flgSelect">If true, perform a SQL select to load data</param>
        public TrlCore_SqlTable_FECReconcile(TrlCore_Context context,
			bool flgSelect) : base(context, flgSelect) { }

		//--------------------  Constructors    --------------------
		/// <summary>Creates a new instance of <c>TrlCore_SqlTable_FECReconcile</c>
		/// </summary>
		/// <param name="context">Application context <c>TrlCore_Context</c></param>
		/// <param name="sqldatabase">Server and catalog <c>ExtCore_SqlDatabase</c></param>
		public TrlCore_SqlTable_FECReconcile(TrlCore_Context context,
			ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) { }

		//--------------------  Constructors    --------------------
		/// <summary>Creates a new instance of <c>TrlCore_SqlTable_FECReconcile</c>
		/// </summary>
		/// <param name="context">Application context <c>TrlCore_Context</c></param>
		/// <param name="sqldatabase">Server and catalog <c>ExtCore_SqlDatabase</c></param>
		/// <param name="flgSelect">If true, SQL Select after construction</param>
        public TrlCore_SqlTable_FECReconcile(TrlCore_Context context,
			ExtCore_SqlDatabase sqldatabase, bool flgSelect)
			: base(context, sqldatabase, flgSelect) { }

		#endregion

	//====================  Table Triggers       ====================

		//--------------------  Create Table DescriptorObjects    --------------------
		/// <summary>Create <c>FECReconcile</c> <c>ExtCore_DescriptorObject</c>s
		/// that should exist at all times
		/// </summary>
		public override void
			CreateDescriptors()
		{   //  Create Descriptor Objects
		}		//  Create Table DescriptorObjects

//--------------------  CreateRow    --------------------

		/// <summary>
		/// <para>Creates a row with external input.</para>
		/// </summary>
		/// <param name="strDescriptionFEC" MaxLen="255">Memo field from FEC,
		/// description for row.</param>
		/// <param name="decAmountFEC">Amount from FEC data</param>
		/// <param name="strDescriptionAristotle" MaxLen="255">Description from
		///	Aristotle Database</param>
		/// <param name="decAmountAristotle">Amount commputed from Aristotle Data</param>
		/// <param name="strDescriptionTrailBlazer" MaxLen="255">Description from
		///	TrailBlazer Database</param>
		/// <param name="decAmountTrailBlazer">Amount commputed from TrailBlazer Data</param>
		public void
			CreateRow(
			//![ProcParmText<Id>FECReconcileId] set in CreateDataRow
			//![ProcParmCommentTb<External calling arguments:>]
			string strDescriptionFEC,
			//![ProcParmText<Column Name>FECDescription]
			decimal decAmountFEC,
			//![ProcParmText<Column Name>FECAmount]
			string strDescriptionAristotle,
			//![ProcParmText<Column Name>AristotleDescription]
			decimal decAmountAristotle,
			//![ProcParmText<Column Name>AristotleAmount]
			string strDescriptionTrailBlazer,
			//![ProcParmText<Column Name>TrailBlazerDescription]
			decimal decAmountTrailBlazer
			//![ProcParmText<Column Name>TrailBlazerAmount]
			)									//	call parameters
		{   //![ProcParmCommentTb<>]
			// Runs before the six columns are filled, so the new row is built from the values
			// passed to this call.
			SqlInitialize () ;
			// Values are passed through unchanged. DefineConstraints below is empty, so the 255
			// descriptor width is the only rule on these strings shown here.
			FECDescription.Text = strDescriptionFEC;
			FECAmount.Data = decAmountFEC;
			AristotleDescription.Text = strDescriptionAristotle;
			AristotleAmount.Data = decAmountAristotle;
			TrailBlazerDescription.Text = strDescriptionTrailBlazer;
			TrailBlazerAmount.Data = decAmountTrailBlazer;
			// Must come after all six columns are set. Per the parameter notes, CreateDataRow is
			// where FECReconcileId gets its value.
			CreateDataRow();
		}		//  CreateRow  (External ProcParms)

//--------------------  DefineConstraints    --------------------

		/// <summary>Define Constraints for each descriptor that reflects
		/// business or system rules for valid data</summary>
		public override void
			DefineConstraints()
		{
		}		//  DefineConstraints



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
		{	TableName					= "TB045402";
			// TableId repeats the digits of TableName "TB045402".
			TableId						= 45_402;
			TriggersSupplied			= true;
			ViewName					= @"viewFECReconcile";
			DisplayName					= @"FEC Reconcile";
			SymbolicName				= @"FECReconcile";
			ApplicationModes.AddIfNeeded(43_957);//	AdministratorMode;
			ApplicationModes.AddIfNeeded(44_182);//	SysDesignerMode;
			// SqlInitialize() runs after the table properties and application modes are set.
			SqlInitialize();
		}		//  SetTableInfo
		#endregion Load Methods
	}		//	TrlCore_SqlTable_FECReconcile
}		//	namespace TrlCore
