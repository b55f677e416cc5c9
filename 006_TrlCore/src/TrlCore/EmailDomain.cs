/*
 * Maps an email-domain table: each column is a descriptor built on first access and keyed by a
 * numeric id and a "CL" column code, while SetTableInfo supplies the table's names. Load seeds a
 * fixed list of domains through Load_Detail, which resets the record, fills the descriptors and
 * inserts one row. AddDomainIfNeeded looks a name up among the rows already held in dtable and
 * inserts only when none matches, returning the domain's id either way. DefineConstraints makes
 * DomainName unique, and GetDescription labels a record by name and record id.
 */
using System;
using System.Reflection;

using ExtCore;

namespace TrlCore
{
	[SqlTable]
	[AutoUpdateAttribute]
	public class TrlCore_SqlTable_EmailDomainInternal 
		:
		TrlCore_SqlTable {

		/// <summary>
		/// Each descriptor field stays null until its property is first read, then holds the cached
		/// descriptor for the life of this instance.
		/// </summary>
		protected ExtCore_DescDateTime 	 _DateCreated = null;
		protected ExtCore_DescInteger 	 _DomainId = null;
		protected ExtCore_DescString 	 _DomainName = null;
		protected ExtCore_DescString 	 _Notes = null;
		protected ExtCore_DescString 	 _PostMasterUrl = null;

		public TrlCore_Context context {
			get {
				// Uses "as", so this returns null if the base context is not a TrlCore_Context.
				return base.context as TrlCore_Context;
			}
		}

		public const Int32 _ID_DateCreated 	= 45882;
		public const Int32 _ID_DomainId 	= 45884;
		public const Int32 _ID_DomainName 	= 45883;
		public const Int32 _ID_Notes 	= 45885;
		public const Int32 _ID_PostMasterUrl 	= 45886;

		/// <summary>
		/// Each code is "CL" plus the matching _ID value padded to six digits, e.g. 45883 gives
		/// "CL045883".
		/// </summary>
		public const String _CL_DateCreated 	= "CL" + "045882";
		public const String _CL_DomainId 	= "CL" + "045884";
		public const String _CL_DomainName 	= "CL" + "045883";
		public const String _CL_Notes 	= "CL" + "045885";
		public const String _CL_PostMasterUrl 	= "CL" + "045886";

		/// <summary>
		/// Static, so every instance of this class shares one StaticData object.
		/// </summary>
		static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();
		public override ExtCore_SqlTableStaticData StaticData {
			get {
				return TrlCore_SqlTable_EmailDomainInternal._StaticData;
			}
		}

		[ColumnDescriptor]
		public 	ExtCore_DescDateTime 	 DateCreated 	{
			get {
				if (_DateCreated == null) {
					_DateCreated = CreateDescDateTime ( _ID_DateCreated, _CL_DateCreated, "DateCreated" );
				}
				return _DateCreated;
			}
		}

		[IdentityKey]
		[ColumnDescriptor]
		public 	ExtCore_DescInteger 	 DomainId 	{
			get {
				if (_DomainId == null) {
					_DomainId = CreateDescInteger_Identity ( _ID_DomainId, _CL_DomainId, "DomainId" );
					// Both the identity key and DomainName are registered as links, the other
					// columns are not.
					_DomainId.RegisterLink ( );	// Column is a link in RelBase
				}
				return _DomainId;
			}
		}

		[ColumnDescriptor]
		public 	ExtCore_DescString 	 DomainName 	{
			get {
				if (_DomainName == null) {
					// DomainName is limited to 255 characters, Notes to 64000 and PostMasterUrl to
					// 1000.
					_DomainName = CreateDescString ( _ID_DomainName, _CL_DomainName, "DomainName", 255, true );
					_DomainName.RegisterLink ( );	// Column is a link in RelBase
				}
				return _DomainName;
			}
		}

		[ColumnDescriptor]
		public 	ExtCore_DescString 	 Notes 	{
			get {
				if (_Notes == null) {
					_Notes = CreateDescString ( _ID_Notes, _CL_Notes, "Notes", 64000, true );
				}
				return _Notes;
			}
		}

		[ColumnDescriptor]
		public 	ExtCore_DescString 	 PostMasterUrl 	{
			get {
				if (_PostMasterUrl == null) {
					_PostMasterUrl = CreateDescString ( _ID_PostMasterUrl, _CL_PostMasterUrl, "PostMasterUrl", 1000, true );
				}
				return _PostMasterUrl;
			}
		}

		public TrlCore_SqlTable_EmailDomainInternal ( TrlCore_Context context)
			: base (context)
		{
			// intentional
		}
		public TrlCore_SqlTable_EmailDomainInternal ( TrlCore_Context context, Boolean flgSelect )
			: base (context, flgSelect )
		{
			// intentional
		}

		public TrlCore_SqlTable_EmailDomainInternal ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
			: base (context, sqldatabase)
		{
			// intentional
		}

		public TrlCore_SqlTable_EmailDomainInternal ( TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, Boolean flgSelect )
			: base (context, sqldatabase, flgSelect )
		{
			// intentional
		}

		/// <summary>
		/// The scan covers only rows already loaded into dtable, so a domain stored but not loaded
		/// is not found here. GetData moves each row into the descriptors before the compare. The
		/// match uses string ==, which is case-sensitive: with "gmail.com" loaded, "Gmail.com"
		/// finds nothing and goes on to insert.
		/// </summary>
		public Int32 AddDomainIfNeeded ( ExtCore_SqlConn sqlconn, String strName ) {
			for ( Int32 s = 0; s < this.dtable.Rows.Count; s++ ){
				this.GetData ( s );
				if ( this.DomainName.Text == strName ) {
					return this.DomainId.Data;	// Already existing domain
				}
			}
			// A new domain is inserted with an empty URL and empty notes, and its id is read from
			// DomainId after SqlInsert and CreateDataRow.
			this.Load_Detail ( sqlconn, strName, "" );
			this.CreateDataRow ( );
			return this.DomainId.Data;
		}

		// ============================================================
		// Class EmailDomain
		// ============================================================

		public override void Correct (ExtCore_SqlConn sqlconn)
		{
			// intentional
		}
	
		public override void CreateDescriptors ()
		{
			// intentional
		}

		public override void DefineConstraints ()
		{
			// A second row with the same DomainName is refused by this constraint, which is why
			// AddDomainIfNeeded checks first.
			this.DefineConstraint_Unique ( this.DomainName );
		}
		public override void DefineIndexes ()
		{
			// intentional
		}

		public override String GetDescription ()
		{
			// For example, name "gmail.com" with RecordID 7 gives "gmail.com [7]".
			return this.DomainName.Text + " [" + this.RecordID.ToString ( ) + "]";
		}

		[AutoUpdateAttribute]
		protected override ValueTuple<PropertyInfo[],FieldInfo[]> GetReflectionInfo ( )
		{
			// Reads the runtime type, so members of a subclass are included: public properties
			// plus public and non-public instance fields.
			return (
				GetType().GetProperties(),
				this.GetType().GetFields ( BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance )
			);
		}

		public override void Load ( ExtCore_SqlConn sqlconn)
		{
			// Each call inserts one row; the "default" row comes first, and only some entries
			// carry a postmaster URL or notes.
			Load_Detail ( sqlconn, "default", "This is the default action account for all bounced emails. (Do not change or delete this record) 3-25-10" );
		    Load_Detail ( sqlconn, "aol.com", "http://postmaster.aol.com" );
		    Load_Detail ( sqlconn, "alltel.net", "" );
		    Load_Detail ( sqlconn, "att.net", "" );
		    Load_Detail ( sqlconn, "bellsouth.net", "" );
		    Load_Detail ( sqlconn, "charter.net", "http://www.charter.com/postmaster" );
		    Load_Detail ( sqlconn, "comcast.net", "http://postmaster.comcast.net" );
		    Load_Detail ( sqlconn, "cox.net", "http://postmaster.cox.net", "Fill out form http://fbl.cox.net/ \n\n http://postmaster.cox.net/confluence/display/postmaster/Error+Codes" );
		    Load_Detail ( sqlconn, "earthlink.net", "" );
		    Load_Detail ( sqlconn, "embarqmail.com", "" );
		    Load_Detail ( sqlconn, "gmail.com", "http://mail.google.com/support/bin/answer.py?hl=en&answer=81126" );
		    Load_Detail ( sqlconn, "hotmail.com", "http://postmaster.hotmail.com" );
		    Load_Detail ( sqlconn, "juno.com", "http://unitedonline.net/postmaster" );
		    Load_Detail ( sqlconn, "mn.rr.com", "", @"Note: all email address from this domain are not @comcast.net, this is no longer valid 3-35-10 JQD" );
		    Load_Detail ( sqlconn, "msn.com", "http://postmaster.live.com" );
		    Load_Detail ( sqlconn, "prodigy.net", "" );
		    Load_Detail ( sqlconn, "umd.edu", "" );
		    Load_Detail ( sqlconn, "yahoo.com", "http://postmaster.aol.com" );
		}

		public void Load_Detail ( ExtCore_SqlConn sqlconn,String strName,String strUrl) {
			// Passes empty notes so both overloads reach the same insert path.
			this.Load_Detail ( sqlconn: sqlconn, strName: strName, strUrl: strUrl, strNotes: "" );
		}		
		public void Load_Detail ( ExtCore_SqlConn sqlconn,String strName,String strUrl,String strNotes) {
			// Called first on each call so the record starts fresh before its descriptors are
			// filled and inserted.
			this.SqlInitialize();
			// DateTime.Now stamps the row with local time, not UTC.
			this.DateCreated.Data = DateTime.Now;
			this.DomainName.Text = strName;
			this.PostMasterUrl.Text = strUrl;
			this.Notes.Text = strNotes;
			this.SqlInsert (sqlconn);
		}

		// ============================================================
		// Class Database
		// ============================================================

		[AutoUpdateAttribute]
		public override void RegisterTableReferences ()
		{
			// intentional
		}

		public override void SetTableInfo ()
		{
			// TableName is "TB" plus the TableId padded to six digits.
			this.TableName = "TB" + "045771";
			this.TableId = 45771;
			this.ViewName = "viewEmailDomain";
			this.DisplayName = "Email Domain";
			this.SymbolicName = "EmailDomain";
			this.TriggersSupplied = true;
			// Marks the table as limited to registered databases and registers "License" as one of
			// them.
			this.RegisteredDatabasesOnly = true;
			this.RegisterDatabase("License");
			// SqlInitialize runs last, after every name and flag above is set.
			this.SqlInitialize();
		}

	}
}
