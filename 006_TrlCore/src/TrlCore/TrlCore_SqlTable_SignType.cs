#pragma warning disable 109
using System;
using System.Diagnostics;
using System.Drawing;
using System.Data.SqlClient;
using System.Reflection;
using ExtCore;

namespace TrlCore
{
	/// <summary>
	/// Sign type table: a code, a description, a size, an image and web display settings. It gets a
	/// table extension from the global registry, sorts by description and seeds five rows.
	/// </summary>
	[AutoUpdateAttribute ( )]
	[SqlTableAttribute ( )]
    public class TrlCore_SqlTable_SignType: TrlCore_SqlTable
	{
		/// <summary>
		/// Gives the inherited context the TrlCore_Context type, so CreateTableExtension can reach
		/// context.global without a cast.
		/// </summary>
		public TrlCore_Context context { [DebuggerStepThrough()] get { return base.context; } }

		/// <summary>
		/// Static, so every SignType instance shares this one object, while each sibling table
		/// class keeps its own. `new` hides any base member of the same name, and only the
		/// StaticData override exposes it.
		/// </summary>
		private static readonly new ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData { [DebuggerStepThrough()] get { return _StaticData; } }

		/// <summary>
		/// Each column has a numeric ID and a column name made of "CL" plus that ID padded to six
		/// digits, for example 56326 gives "CL056326". The two must be changed together.
		/// </summary>
		public const int _ID_CanvassingEnabled = 56326;
		public const string _CL_CanvassingEnabled = "CL056326";
		public const int _ID_Code = 11098;
		public const string _CL_Code = "CL011098";
		public const int _ID_Description = 11097;
		public const string _CL_Description = "CL011097";
		public const int _ID_Height = 11104;
		public const string _CL_Height = "CL011104";
		public const int _ID_Image = 11108;
		public const string _CL_Image = "CL011108";
		public const int _ID_SignTypeId = 11096;
		public const string _CL_SignTypeId = "CL011096";
		public const int _ID_WebEnabled = 49010;
		public const string _CL_WebEnabled = "CL049010";
		public const int _ID_WebLabel = 49011;
		public const string _CL_WebLabel = "CL049011";
		public const int _ID_WebSequence = 49009;
		public const string _CL_WebSequence = "CL049009";
		public const int _ID_Width = 11105;
		public const string _CL_Width = "CL011105";
		/// <summary>
		/// Backing fields stay null until the matching property is first read. GetReflectionInfo
		/// lists them as nonpublic instance fields.
		/// </summary>
		protected ExtCore_DescBool _CanvassingEnabled;
		protected ExtCore_DescBool _WebEnabled;
		protected ExtCore_DescImage _Image;
		protected ExtCore_DescInteger _Height;
		protected ExtCore_DescInteger _SignTypeId;
		protected ExtCore_DescInteger _WebSequence;
		protected ExtCore_DescInteger _Width;
		protected ExtCore_DescString _Code;
		protected ExtCore_DescString _Description;
		protected ExtCore_DescString _WebLabel;

        [ColumnDescriptor ( )]
		public ExtCore_DescBool CanvassingEnabled { [DebuggerStepThrough()] get {
			// The cast to object forces a plain reference null check, which skips any == operator
			// the descriptor types may overload. The descriptor is built once, and later reads
			// return the same instance.
			if ( (object)_CanvassingEnabled == null ) _CanvassingEnabled = CreateDescBool ( _ID_CanvassingEnabled, _CL_CanvassingEnabled, "CanvassingEnabled" );
			return _CanvassingEnabled; } }

        [ColumnDescriptor ( )]
		public ExtCore_DescString Code { [DebuggerStepThrough()] get {
			// Code is limited to 12 characters. The longest seeded code, "S_Blue", uses 6.
			if ( (object)_Code == null ) _Code = CreateDescString ( _ID_Code, _CL_Code, "Code", 12 );
			return _Code; } }

        [ColumnDescriptor ( )]
		public ExtCore_DescString Description { [DebuggerStepThrough()] get {
			// RegisterLink is called only inside the null check, so it runs once, when the
			// descriptor is created. SignTypeId does the same, and the other columns here do not.
			if ( (object)_Description == null ) { _Description = CreateDescString ( _ID_Description, _CL_Description, "Description", 255 ); _Description.RegisterLink ( ); }
			return _Description; } }

		/// <summary>
		/// The only identity column, built with CreateDescInteger_Identity. Load_Detail never
		/// assigns it before SqlInsert.
		/// </summary>
		[IdentityKeyAttribute ( )]
        [ColumnDescriptor ( )]
		public ExtCore_DescInteger SignTypeId { [DebuggerStepThrough()] get {
			if ( (object)_SignTypeId == null ) { _SignTypeId = CreateDescInteger_Identity ( _ID_SignTypeId, _CL_SignTypeId, "SignTypeId" ); _SignTypeId.RegisterLink ( ); }
			return _SignTypeId; } }

        [ColumnDescriptor ( )]
		public ExtCore_DescInteger Height { [DebuggerStepThrough()] get {
			if ( (object)_Height == null ) _Height = CreateDescInteger ( _ID_Height, _CL_Height, "Height" );
			return _Height; } }

        [ColumnDescriptor ( )]
		public ExtCore_DescInteger Width { [DebuggerStepThrough()] get {
			if ( (object)_Width == null ) _Width = CreateDescInteger ( _ID_Width, _CL_Width, "Width" );
			return _Width; } }

        [ColumnDescriptor ( )]
		public ExtCore_DescBool WebEnabled { [DebuggerStepThrough()] get {
			if ( (object)_WebEnabled == null ) _WebEnabled = CreateDescBool ( _ID_WebEnabled, _CL_WebEnabled, "WebEnabled" );
			return _WebEnabled; } }

        [ColumnDescriptor ( )]
		public ExtCore_DescImage Image { [DebuggerStepThrough()] get {
			if ( (object)_Image == null ) _Image = CreateDescImage ( _ID_Image, _CL_Image, "Image" );
			return _Image; } }

        [ColumnDescriptor ( )]
		public ExtCore_DescInteger WebSequence { [DebuggerStepThrough()] get {
			if ( (object)_WebSequence == null ) _WebSequence = CreateDescInteger ( _ID_WebSequence, _CL_WebSequence, "WebSequence" );
			return _WebSequence; } }

        [ColumnDescriptor ( )]
		public ExtCore_DescString WebLabel { [DebuggerStepThrough()] get {
			if ( (object)_WebLabel == null ) _WebLabel = CreateDescString ( _ID_WebLabel, _CL_WebLabel, "WebLabel", 255 );
			return _WebLabel; } }



		/// <summary>
		/// All four constructors pass their arguments straight to the base. Any use of flgSelect or
		/// sqldatabase happens there.
		/// </summary>
		public TrlCore_SqlTable_SignType ( TrlCore_Context context ) : base ( context ) {
		}

		public TrlCore_SqlTable_SignType ( TrlCore_Context context, bool flgSelect ) : base ( context, flgSelect ) {
		}

		public TrlCore_SqlTable_SignType ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase ) : base ( context, sqldatabase ) {
		}

		public TrlCore_SqlTable_SignType ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect ) : base ( context, sqldatabase, flgSelect ) {
		}

        /// <summary>
        /// Asks the global TableExtensions registry for the SignType extension, passing this table.
        /// The null guard stops the request once _TableExtension is set.
        /// </summary>
        public override void CreateTableExtension ( )
        {
            if ( (object)_TableExtension == null ) context.global.TableExtensions.GetInstance_SignType ( this );
        }

        /// <summary>
        /// Returns the runtime type's public properties and its public and nonpublic instance
        /// fields. Static fields such as _StaticData and the constants are left out because only
        /// BindingFlags.Instance is given.
        /// </summary>
        [AutoUpdate ( )]
        protected override (PropertyInfo [ ], FieldInfo [ ] ) GetReflectionInfo ( ) =>
            ( GetType ( ).GetProperties ( ), GetType ( ).GetFields ( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance ) );

		/// <summary>
		/// TableName is "TB" plus TableId padded to six digits, here 11109 gives "TB011109".
		/// SqlInitialize is called after all the metadata is assigned.
		/// </summary>
		public override void SetTableInfo ( )
		{
			TableName = "TB011109";
			TableId = 11109;
			ViewName = "viewSignType";
			DisplayName = "Sign Type";
			SymbolicName = "SignType";
			TriggersSupplied = true;

            SqlInitialize ( );
		}

        /// <summary>
        /// Rows sort by Description, and SignTypeId breaks ties between equal descriptions. Reading
        /// both properties here creates their descriptors if they do not exist yet.
        /// </summary>
        public override void SetDefaultOrder ( ) => SetOrder ( Description, SignTypeId );

		public override void CreateDescriptors ( )
		{
		}

        /// <summary>
        /// No table references are registered for this table.
        /// </summary>
        [AutoUpdate ( )]
        public override void RegisterTableReferences ( )
        {
        }

        /// <summary>
        /// Overridden with an empty body, so Correct does nothing for sign types.
        /// </summary>
        public override void Correct ( ExtCore_SqlConn sqlconn ) {}

		/// <summary>
		/// Seeds five fixed rows, one SqlInsert per call on the connection given. Load_Detail does
		/// no lookup before inserting.
		/// </summary>
		public override void Load ( ExtCore_SqlConn sqlconn )
		{
            // Sizes go in as height, then width: Small is 18 by 24, Medium 24 by 48 and Large 48
            // by 96.
            Load_Detail ( sqlconn, "Small", "S", 18, 24 );
            Load_Detail ( sqlconn, "Medium", "M", 24, 48 );
            Load_Detail ( sqlconn, "Large", "L", 48, 96 );

            // The two coloured variants reuse Small's 18 by 24 and differ only in description and
            // code.
            Load_Detail ( sqlconn, "Small Blue", "S_Blue", 18, 24 );
            Load_Detail ( sqlconn, "Small Red", "S_Red", 18, 24 );
        }

        /// <summary>
        /// Fills one row and inserts it. SqlInitialize runs first for every row. Only Description,
        /// Code, Height and Width are set afterwards, so WebEnabled, WebLabel, WebSequence, Image
        /// and CanvassingEnabled keep whatever SqlInitialize leaves.
        /// </summary>
        public void Load_Detail ( ExtCore_SqlConn sqlconn, string strName, string strTemp, int intHeight, int intWidth )
        {
			SqlInitialize ( );

			Description.Text = strName;
			// The short code argument goes into the Code column, for example "S_Blue" for "Small
			// Blue".
			Code.Text = strTemp;
                      
            Height.Data = intHeight;
            Width.Data = intWidth;

            // Inserts through the caller's connection. SignTypeId is left for the identity column
            // to supply.
            SqlInsert ( sqlconn );
        }

		/// <summary>
		/// Re-syncs this table with another table's current record and then refreshes the summary
		/// grid. The copy must come before SetData so that SetData works on the copied values.
		/// </summary>
		public void OnRecordUpdated ( ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm )
		{
			// Must re-sync SqlTable with latest version
				bool flgChanged = false;
				// flgChanged starts false and is passed by ref, so CopySelectedIfDifferent can
				// report whether anything differed.
				base.CopySelectedIfDifferent(sqltable, true, ref flgChanged);
				base.SetData ( );
							
			// To refresh display, Select and Summary Grid, if this is 
			// the one subscribing	
            GridControl.PrepareSummaryGrid_Refresh();
		}
    }

	/// <summary>
	/// Site table: an identity key and a domain name limited to 255 characters, which
	/// DefineConstraints makes unique.
	/// </summary>
	[AutoUpdate ( )]
	[SqlTableAttribute ( )]
	public class TrlCore_SqlTable_Site: TrlCore_SqlTable
	{
		public TrlCore_Context context { [DebuggerStepThrough()] get { return base.context; } }

		/// <summary>
		/// Separate static data for Site, shared by all Site instances. It is kept apart from the
		/// other table classes by the same private `new` field pattern.
		/// </summary>
		private static readonly new ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData { [DebuggerStepThrough()] get { return _StaticData; } }

		public const int _ID_DomainName = 50937;
		public const string _CL_DomainName = "CL050937";
		public const int _ID_SiteId = 50936;
		public const string _CL_SiteId = "CL050936";
		protected ExtCore_DescInteger _SiteId;
		protected ExtCore_DescString _DomainName;

		/// <summary>
		/// Identity key for sites, created on first read like the other descriptors.
		/// </summary>
		[IdentityKeyAttribute ( )]
        [ColumnDescriptor ( )]
		public ExtCore_DescInteger SiteId { [DebuggerStepThrough()] get {
			if ( (object)_SiteId == null ) _SiteId = CreateDescInteger_Identity ( _ID_SiteId, _CL_SiteId, "SiteId" );
			return _SiteId; } }

        [ColumnDescriptor ( )]
		public ExtCore_DescString DomainName { [DebuggerStepThrough()] get {
			if ( (object)_DomainName == null ) _DomainName = CreateDescString ( _ID_DomainName, _CL_DomainName, "DomainName", 255 );
			return _DomainName; } }



		public TrlCore_SqlTable_Site ( TrlCore_Context context ) : base ( context ) {
		}

		public TrlCore_SqlTable_Site ( TrlCore_Context context, bool flgSelect ) : base ( context, flgSelect ) {
		}

		public TrlCore_SqlTable_Site ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase ) : base ( context, sqldatabase ) {
		}

		public TrlCore_SqlTable_Site ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect ) : base ( context, sqldatabase, flgSelect ) {
		}

        [AutoUpdate ( )]
        protected override (PropertyInfo [ ], FieldInfo [ ] ) GetReflectionInfo ( ) =>
            ( GetType ( ).GetProperties ( ), GetType ( ).GetFields ( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance ) );

		/// <summary>
		/// 50929 padded to six digits gives TableName "TB050929".
		/// </summary>
		public override void SetTableInfo ( )
		{
			TableName = "TB050929";
			TableId = 50929;
			ViewName = "viewSite";
			DisplayName = "Site";
			SymbolicName = "Site";
			TriggersSupplied = true;

            SqlInitialize ( );
		}

		public override void CreateDescriptors ( )
		{
		}

		/// <summary>
		/// Unique constraint on DomainName, so no two Site rows may hold the same domain string.
		/// </summary>
		public override void DefineConstraints ( )
		{
		    DefineConstraint_Unique ( DomainName );
		}

        [AutoUpdate ( )]
        public override void RegisterTableReferences ( )
        {
        }
    }

	/// <summary>
	/// Client IP address table: an identity key and an address string of up to 255 characters,
	/// which DefineConstraints makes unique.
	/// </summary>
	[AutoUpdate ( )]
	[SqlTableAttribute ( )]
	public class TrlCore_SqlTable_SiteClientIP: TrlCore_SqlTable
	{
		public TrlCore_Context context { [DebuggerStepThrough()] get { return base.context; } }

		private static readonly new ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData { [DebuggerStepThrough()] get { return _StaticData; } }

		public const int _ID_ClientIPAddress = 50939;
		public const string _CL_ClientIPAddress = "CL050939";
		public const int _ID_SiteClientIPId = 50938;
		public const string _CL_SiteClientIPId = "CL050938";
		protected ExtCore_DescInteger _SiteClientIPId;
		protected ExtCore_DescString _ClientIPAddress;

		[IdentityKeyAttribute ( )]
        [ColumnDescriptor ( )]
		public ExtCore_DescInteger SiteClientIPId { [DebuggerStepThrough()] get {
			if ( (object)_SiteClientIPId == null ) _SiteClientIPId = CreateDescInteger_Identity ( _ID_SiteClientIPId, _CL_SiteClientIPId, "SiteClientIPId" );
			return _SiteClientIPId; } }

        [ColumnDescriptor ( )]
		public ExtCore_DescString ClientIPAddress { [DebuggerStepThrough()] get {
			if ( (object)_ClientIPAddress == null ) _ClientIPAddress = CreateDescString ( _ID_ClientIPAddress, _CL_ClientIPAddress, "ClientIPAddress", 255 );
			return _ClientIPAddress; } }



		public TrlCore_SqlTable_SiteClientIP ( TrlCore_Context context ) : base ( context ) {
		}

		public TrlCore_SqlTable_SiteClientIP ( TrlCore_Context context, bool flgSelect ) : base ( context, flgSelect ) {
		}

		public TrlCore_SqlTable_SiteClientIP ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase ) : base ( context, sqldatabase ) {
		}

		public TrlCore_SqlTable_SiteClientIP ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect ) : base ( context, sqldatabase, flgSelect ) {
		}

        [AutoUpdate ( )]
        protected override (PropertyInfo [ ], FieldInfo [ ] ) GetReflectionInfo ( ) =>
            ( GetType ( ).GetProperties ( ), GetType ( ).GetFields ( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance ) );

		/// <summary>
		/// Sets the metadata and then SqlInitialize, in the same order as the other tables.
		/// </summary>
		public override void SetTableInfo ( )
		{
			TableName = "TB050930";
			TableId = 50930;
			ViewName = "viewSite Client IP Addr";
			DisplayName = "Site Client IP Addr";
			SymbolicName = "SiteClientIPAddr";
			TriggersSupplied = true;

            SqlInitialize ( );
		}

		public override void CreateDescriptors ( )
		{
		}

		public override void DefineConstraints ( )
		{
		    // A unique ClientIPAddress means the same address string can be stored only once.
		    DefineConstraint_Unique ( ClientIPAddress );
		}

        [AutoUpdate ( )]
        public override void RegisterTableReferences ( )
        {
        }
    }

	/// <summary>
	/// Site event table: a time, an integer event type, a path of up to 1024 characters and an
	/// optional link to a SiteFile row.
	/// </summary>
	[AutoUpdate ( )]
	[SqlTableAttribute ( )]
	public class TrlCore_SqlTable_SiteEvent: TrlCore_SqlTable
	{
		public TrlCore_Context context { [DebuggerStepThrough()] get { return base.context; } }

		private static readonly new ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData { [DebuggerStepThrough()] get { return _StaticData; } }

		public const int _ID_EventTime = 50943;
		public const string _CL_EventTime = "CL050943";
		public const int _ID_EventType = 50944;
		public const string _CL_EventType = "CL050944";
		public const int _ID_Path = 50946;
		public const string _CL_Path = "CL050946";
		public const int _ID_SiteEventId = 50942;
		public const string _CL_SiteEventId = "CL050942";
		public const int _ID_SiteFileId = 50945;
		public const string _CL_SiteFileId = "CL050945";
		/// <summary>
		/// Five columns, each built lazily by the property of the same name.
		/// </summary>
		protected ExtCore_DescDateTime _EventTime;
		protected ExtCore_DescInteger _EventType;
		protected ExtCore_DescInteger _SiteEventId;
		protected ExtCore_DescInteger _SiteFileId;
		protected ExtCore_DescString _Path;

        [ColumnDescriptor ( )]
		public ExtCore_DescDateTime EventTime { [DebuggerStepThrough()] get {
			if ( (object)_EventTime == null ) _EventTime = CreateDescDateTime ( _ID_EventTime, _CL_EventTime, "EventTime" );
			return _EventTime; } }

        [ColumnDescriptor ( )]
		public ExtCore_DescInteger EventType { [DebuggerStepThrough()] get {
			if ( (object)_EventType == null ) _EventType = CreateDescInteger ( _ID_EventType, _CL_EventType, "EventType" );
			return _EventType; } }

		[IdentityKeyAttribute ( )]
        [ColumnDescriptor ( )]
		public ExtCore_DescInteger SiteEventId { [DebuggerStepThrough()] get {
			if ( (object)_SiteEventId == null ) _SiteEventId = CreateDescInteger_Identity ( _ID_SiteEventId, _CL_SiteEventId, "SiteEventId" );
			return _SiteEventId; } }

        [ColumnDescriptor ( )]
		public ExtCore_DescInteger SiteFileId { [DebuggerStepThrough()] get {
			// NullAllowed is set inside the null check, so it is applied once, when the descriptor
			// is created. An event can therefore be stored without a file.
			if ( (object)_SiteFileId == null ) { _SiteFileId = CreateDescInteger ( _ID_SiteFileId, _CL_SiteFileId, "SiteFileId" );
				_SiteFileId.NullAllowed = true; }
			return _SiteFileId; } }

        [ColumnDescriptor ( )]
		public ExtCore_DescString Path { [DebuggerStepThrough()] get {
			// Path allows up to 1024 characters, the same as SiteFile.FilePath.
			if ( (object)_Path == null ) _Path = CreateDescString ( _ID_Path, _CL_Path, "Path", 1024 );
			return _Path; } }



		public TrlCore_SqlTable_SiteEvent ( TrlCore_Context context ) : base ( context ) {
		}

		public TrlCore_SqlTable_SiteEvent ( TrlCore_Context context, bool flgSelect ) : base ( context, flgSelect ) {
		}

		public TrlCore_SqlTable_SiteEvent ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase ) : base ( context, sqldatabase ) {
		}

		public TrlCore_SqlTable_SiteEvent ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect ) : base ( context, sqldatabase, flgSelect ) {
		}

        [AutoUpdate ( )]
        protected override (PropertyInfo [ ], FieldInfo [ ] ) GetReflectionInfo ( ) =>
            ( GetType ( ).GetProperties ( ), GetType ( ).GetFields ( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance ) );

		public override void SetTableInfo ( )
		{
			TableName = "TB050931";
			TableId = 50931;
			ViewName = "viewSiteEvent";
			DisplayName = "Site Event";
			SymbolicName = "SiteEvent";
			TriggersSupplied = true;

            SqlInitialize ( );
		}

		public override void CreateDescriptors ( )
		{
		}

		/// <summary>
		/// Ties SiteEvent rows to SiteFile rows through the foreign key below.
		/// </summary>
		public override void DefineConstraints ( )
		{
            // "TB050933" and "CL050941" are SiteFile's TableName and _CL_SiteFileId written out as
            // literals. They must be edited along with SiteFile if its IDs change.
            DefineConstraint_Foreign(SiteFileId, "TB050933", "CL050941" );
		}

        [AutoUpdate ( )]
        public override void RegisterTableReferences ( )
        {
        }
    }

	/// <summary>
	/// Site file table: an identity key and a file path of up to 1024 characters, which
	/// DefineConstraints makes unique. SiteEvent.SiteFileId refers to this key.
	/// </summary>
	[AutoUpdate ( )]
	[SqlTableAttribute ( )]
	public class TrlCore_SqlTable_SiteFile: TrlCore_SqlTable
	{
		public TrlCore_Context context { [DebuggerStepThrough()] get { return base.context; } }

		private static readonly new ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData { [DebuggerStepThrough()] get { return _StaticData; } }

		public const int _ID_FilePath = 50940;
		public const string _CL_FilePath = "CL050940";
		public const int _ID_SiteFileId = 50941;
		public const string _CL_SiteFileId = "CL050941";
		protected ExtCore_DescInteger _SiteFileId;
		protected ExtCore_DescString _FilePath;

		[IdentityKeyAttribute ( )]
        [ColumnDescriptor ( )]
		public ExtCore_DescInteger SiteFileId { [DebuggerStepThrough()] get {
			// The column name "CL050941" is the one SiteEvent's foreign key names.
			if ( (object)_SiteFileId == null ) _SiteFileId = CreateDescInteger_Identity ( _ID_SiteFileId, _CL_SiteFileId, "SiteFileId" );
			return _SiteFileId; } }

        [ColumnDescriptor ( )]
		public ExtCore_DescString FilePath { [DebuggerStepThrough()] get {
			if ( (object)_FilePath == null ) _FilePath = CreateDescString ( _ID_FilePath, _CL_FilePath, "FilePath", 1024 );
			return _FilePath; } }



		public TrlCore_SqlTable_SiteFile ( TrlCore_Context context ) : base ( context ) {
		}

		public TrlCore_SqlTable_SiteFile ( TrlCore_Context context, bool flgSelect ) : base ( context, flgSelect ) {
		}

		public TrlCore_SqlTable_SiteFile ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase ) : base ( context, sqldatabase ) {
		}

		public TrlCore_SqlTable_SiteFile ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect ) : base ( context, sqldatabase, flgSelect ) {
		}

        [AutoUpdate ( )]
        protected override (PropertyInfo [ ], FieldInfo [ ] ) GetReflectionInfo ( ) =>
            ( GetType ( ).GetProperties ( ), GetType ( ).GetFields ( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance ) );

		public override void SetTableInfo ( )
		{
			// "TB050933" is the table name SiteEvent's foreign key names.
			TableName = "TB050933";
			TableId = 50933;
			ViewName = "viewSite File";
			DisplayName = "Site File";
			SymbolicName = "SiteFile";
			TriggersSupplied = true;

            SqlInitialize ( );
		}

		public override void CreateDescriptors ( )
		{
		}

		/// <summary>
		/// A unique FilePath means each path maps to exactly one SiteFileId.
		/// </summary>
		public override void DefineConstraints ( )
		{
		    DefineConstraint_Unique ( FilePath );
		}

        [AutoUpdate ( )]
        public override void RegisterTableReferences ( )
        {
        }
    }

	/// <summary>
	/// Skeleton table with only an identity column. It gets a table extension from the global
	/// registry the same way SignType does.
	/// </summary>
	[AutoUpdate ( )]
	[SqlTableAttribute ( )]
	public class TrlCore_SqlTable_Skel: TrlCore_SqlTable
	{
		public TrlCore_Context context { [DebuggerStepThrough()] get { return base.context; } }

		private static readonly new ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData { [DebuggerStepThrough()] get { return _StaticData; } }

		public const int _ID_SkelId = 10005;
		public const string _CL_SkelId = "CL010005";
		protected ExtCore_DescInteger _SkelId;

		[IdentityKeyAttribute ( )]
        [ColumnDescriptor ( )]
		public ExtCore_DescInteger SkelId { [DebuggerStepThrough()] get {
			if ( (object)_SkelId == null ) _SkelId = CreateDescInteger_Identity ( _ID_SkelId, _CL_SkelId, "SkelId" );
			return _SkelId; } }



		public TrlCore_SqlTable_Skel ( TrlCore_Context context ) : base ( context ) {
		}

		public TrlCore_SqlTable_Skel ( TrlCore_Context context, bool flgSelect ) : base ( context, flgSelect ) {
		}

		public TrlCore_SqlTable_Skel ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase ) : base ( context, sqldatabase ) {
		}

		public TrlCore_SqlTable_Skel ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect ) : base ( context, sqldatabase, flgSelect ) {
		}

        public override void CreateTableExtension ( )
        {
            // Requests the Skel extension only while _TableExtension is still null.
            if ( (object)_TableExtension == null ) context.global.TableExtensions.GetInstance_Skel ( this );
        }

        [AutoUpdate ( )]
        protected override (PropertyInfo [ ], FieldInfo [ ] ) GetReflectionInfo ( ) =>
            ( GetType ( ).GetProperties ( ), GetType ( ).GetFields ( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance ) );

		public override void SetTableInfo ( )
		{
			// 43561 padded to six digits gives "TB043561".
			TableName = "TB043561";
			TableId = 43561;
			ViewName = "viewSkeleton";
			DisplayName = "Skeleton";
			SymbolicName = "Skeleton";
			TriggersSupplied = true;

            SqlInitialize ( );
		}

		public override void CreateDescriptors ( )
		{
		}

		/// <summary>
		/// Overridden with an empty body, so the skeleton table defines no constraints.
		/// </summary>
		public override void DefineConstraints ( )
		{
		}

        [AutoUpdate ( )]
        public override void RegisterTableReferences ( )
        {
        }
    }
}
