/*
 * Defines the log type lookup table, where each column is an ExtCore descriptor built lazily on
 * first access and one derived column counts usages through an SQL subquery. Load seeds twelve
 * fixed log types through Load_Detail. UpgradeIfNecessary reruns that seeding inside an audit
 * transaction with the Upgrading flag set, but only when a row with key value 51389 is already
 * present. FindbyTypeID and GetDescription read names back from the loaded rows.
 */
using System ;
using System . Collections ;
using System . Data ;
using System . Data . SqlClient ;
using System . Reflection ;

using ExtCore ;

namespace TrlCore
 {
	[ AutoUpdate ]
	[ SqlTable ]
 public class TrlCore_SqlTable_LogType : TrlCore_SqlTable

  {

	 /// <summary>
	 /// Descriptor backing fields stay null until their property getter first runs; the getters
	 /// below create and cache them.
	 /// </summary>
	 protected ExtCore_DescBool _LogTypeIsPrivate ;
	 protected ExtCore_DescBool _LogTypeNotActive ;
	 protected ExtCore_DescBool _SuppressDisplay ;


	 protected ExtCore_DescInteger _LogTypeId ;
	 protected ExtCore_DescInteger _LogTypeKeyId ;
	 protected ExtCore_DescInteger _LogTypeUsage ;


	 protected ExtCore_DescString _LogTypeName ;


 /// <summary>
 /// Read by Load_Detail: while true, each seed entry first runs a conditional read on its key value
 /// before inserting. UpgradeIfNecessary sets it before calling Load.
 /// </summary>
 public bool Upgrading ;

 public TrlCore_SqlTable_LogType sqlLogType ;

 /// <summary>
 /// Hides the base member so callers get the context typed as TrlCore_Context.
 /// </summary>
 public new TrlCore_Context context
 {
 get { return base . context ; }
 }


///<summary>
///ColumnName(s): LogTypeIsPrivate
///</summary>
///<value>
///ExtCore_DescBool
///</value>
 [ ColumnDescriptor ]
 public ExtCore_DescBool LogTypeIsPrivate

 {
	 get { if ( _LogTypeIsPrivate == null ) { _LogTypeIsPrivate = CreateDescBool ( _ID_LogTypeIsPrivate , _CL_LogTypeIsPrivate , "LogTypeIsPrivate" ) ; } return _LogTypeIsPrivate ; }

 }

///<summary>
///ColumnName(s): LogTypeNotActive
///</summary>
///<value>
///ExtCore_DescBool
///</value>
 [ ColumnDescriptor ]
 public ExtCore_DescBool LogTypeNotActive

 {
	 get { if ( _LogTypeNotActive == null ) { _LogTypeNotActive = CreateDescBool ( _ID_LogTypeNotActive , _CL_LogTypeNotActive , "LogTypeNotActive" ) ; } return _LogTypeNotActive ; }

 }

///<summary>
///ColumnName(s): SuppressDisplay
///</summary>
///<value>
///ExtCore_DescBool
///</value>
 [ ColumnDescriptor ]
 public ExtCore_DescBool SuppressDisplay

 {
	 get { if ( _SuppressDisplay == null ) { _SuppressDisplay = CreateDescBool ( _ID_SuppressDisplay , _CL_SuppressDisplay , "SuppressDisplay" ) ; } return _SuppressDisplay ; }

 }

///<summary>
///ColumnName(s): LogTypeId
///</summary>
///<value>
///ExtCore_DescInteger
///</value>
 [ IdentityKey ]
 [ ColumnDescriptor ]
 public ExtCore_DescInteger LogTypeId

 {
	 // Besides creating the identity descriptor, this getter registers it as a link once, on first
	 // access only.
	 get {
		 if ( _LogTypeId == null )
	 {
	 _LogTypeId = CreateDescInteger_Identity ( _ID_LogTypeId , _CL_LogTypeId , "LogTypeId" ) ;
	 _LogTypeId . RegisterLink ( ) ;
	 }

	 return _LogTypeId ;
	 }

 }

///<summary>
///ColumnName(s): LogTypeKeyId
///</summary>
///<value>
///ExtCore_DescInteger
///</value>
 [ ColumnDescriptor ]
 public ExtCore_DescInteger LogTypeKeyId

 {
	 get { if ( _LogTypeKeyId == null ) { _LogTypeKeyId = CreateDescInteger ( _ID_LogTypeKeyId , _CL_LogTypeKeyId , "LogTypeKeyId" ) ; } return _LogTypeKeyId ; }

 }

///<summary>
///ColumnName(s): LogTypeUsage
///</summary>
///<value>
///ExtCore_DescInteger
///</value>
 [ VirtualColumnDescriptor ]
 public ExtCore_DescInteger LogTypeUsage

 {
	 get {
		 if ( _LogTypeUsage == null )
	 {
	 // Virtual column: no stored value; its SQL expression comes from GetDerivation_UseCount.
	 _LogTypeUsage = CreateDescInteger ( _ID_LogTypeUsage , _CL_LogTypeUsage , "LogTypeUsage" , new ExtCore_Delegate_GetDerivation ( GetDerivation_UseCount ) ) ;
	 }

	 return _LogTypeUsage ;
	 }

 }

///<summary>
///ColumnName(s): LogTypeName
///</summary>
///<value>
///ExtCore_DescString
///</value>
 [ ColumnDescriptor ]
 public ExtCore_DescString LogTypeName

 {
	 get {
		 if ( _LogTypeName == null )
	 {
	 // Unlike the other columns, the name descriptor is also given the entity name "LogType" and
	 // registered as a link.
	 _LogTypeName = CreateDescString ( _ID_LogTypeName , _CL_LogTypeName , "LogTypeName" , 50 ) ;
	 _LogTypeName . EntityName = "LogType" ;
	 _LogTypeName . RegisterLink ( ) ;
	 }

	 return _LogTypeName ;
	 }

 }

 public TrlCore_SqlTable_LogType ( TrlCore_Context context ) : base ( context ) { }

 public TrlCore_SqlTable_LogType ( TrlCore_Context context , bool flgSelect ) : base ( context , flgSelect ) { }

 public TrlCore_SqlTable_LogType ( TrlCore_Context context , ExtCore_SqlDatabase sqldatabase ) : base ( context , sqldatabase ) { }

 public TrlCore_SqlTable_LogType ( TrlCore_Context context , ExtCore_SqlDatabase sqldatabase , bool flgSelect ) : base ( context , sqldatabase , flgSelect ) { }

//==================================================================================================


 public override ExtCore_SqlTableStaticData StaticData

 {
 get { return _StaticData ; }

 }
 /// <summary>
 /// Static, so every instance of this table class shares one static data object.
 /// </summary>
 private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData ( ) ;

 [ AutoUpdate ]
 protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo ( )
 {
 // Returns the public properties and every instance field, public or not, so the protected
 // descriptor fields are included.
 return ( GetType ( ) . GetProperties ( ) , GetType ( ) . GetFields ( BindingFlags . Instance | BindingFlags . NonPublic | BindingFlags . Public ) ) ;
 }


 public override void Correct ( ExtCore_SqlConn sqlconn )
 {
 }


 public override void CreateDescriptors ( )
 {


 }

 public override void CreateTableExtension ( )
 {
 // Asks for the extension only while none is set, so repeated calls do not request it again.
 if ( _TableExtension == null )
 {
 context . global . TableExtensions . GetInstance_LogType ( this ) ;
 }
 }

 public void Load_Detail ( ExtCore_SqlConn sqlconn , string strName , int intValue , bool flgPrivate , bool flgSuppressDisplay )
 {
 // When upgrading, the where clause is set to the key column equal to intValue; if the conditional
 // read returns 0 the entry is skipped and nothing is inserted.
 if ( Upgrading )
 {
 strWhere = LogTypeKeyId . SqlColName + " = " + intValue . ToString ( ) ;
 if ( SqlReadConditional ( sqlconn ) == 0 )
 {
 return ;
 }
 }

 // Resets the row before filling it, so values from a previous entry are not carried into this
 // insert. LogTypeNotActive is not set here.
 SqlInitialize ( ) ;
	 LogTypeName . Text = strName ;
	 LogTypeKeyId . Data = intValue ;
	 LogTypeIsPrivate . Data = flgPrivate ;
	 SuppressDisplay . Data = flgSuppressDisplay ;
	 SqlInsert ( sqlconn ) ;
	 }

 public static void UpgradeIfNecessary ( TrlCore_Context context , ExtCore_SqlDatabase sqldatabase )
 {
 TrlCore_SqlTable_LogType _SqlTable = new TrlCore_SqlTable_LogType ( context , sqldatabase ) ;
 ExtCore_SqlConn sqlconn = null ;
 _SqlTable . SelectAll ( ) ;
 // Looks only for rows whose key value is 51389; with none, the method returns before opening any
 // transaction.
 _SqlTable . AltWhere ( _SqlTable . LogTypeKeyId , "=" , 51389 ) ;
 int intCount = _SqlTable . SqlReadConditional ( null ) ;
 if ( intCount == 0 )
 {
 return ;
 }
 // The audit transaction wraps the whole reseed, so Load's inserts are committed together by
 // CommitAuditTran.
 _SqlTable . BeginAuditTran ( ref sqlconn , _SqlTable . TableId , 0 , "Upgrade LogType Table" ) ;
 _SqlTable . Upgrading = true ;
	 _SqlTable.Load(sqlconn);
 _SqlTable . CommitAuditTran ( ref sqlconn ) ;
 }

//==================================================================================================

 public override void Load ( ExtCore_SqlConn sqlconn )
 {
 // Arguments are name, key value, private flag, suppress-display flag; for example "Combine
 // Comment" gets key 3 and is both private and suppressed.
 Load_Detail ( sqlconn , "Canvassing Comment" , 51389 , true , false ) ;
 Load_Detail ( sqlconn , "Combine Comment" , 3 , true , true ) ;
 Load_Detail ( sqlconn , "Email Broadcast" , 11129 , false , false ) ;
 Load_Detail ( sqlconn , "Email" , 44282 , false , false ) ;
 Load_Detail ( sqlconn , "Export" , 11059 , false , false ) ;
 Load_Detail ( sqlconn , "Note" , 1 , false , false ) ;
 Load_Detail ( sqlconn , "Phone" , 44283 , false , false ) ;
 Load_Detail ( sqlconn , "PrivateNote" , 44143 , true , false ) ;
 Load_Detail ( sqlconn , "SentMailing" , 44285 , false , false ) ;
 Load_Detail ( sqlconn , "Sign Up Comment" , 2 , false , false ) ;
 Load_Detail ( sqlconn , "Update Comment" , 43596 , false , false ) ;
 Load_Detail ( sqlconn , "Web Entry" , 9 , false , false ) ;
 }

 public override void SetTableInfo ( )
 {
 TableName = ExtCore_TableNames.LogType ;
 TableId = 44299 ;
 ViewName = "viewLogType" ;
 DisplayName = "Log Type" ;
 SymbolicName = "LogType" ;
 TriggersSupplied = true ;

 // Runs last, after the names and ids are assigned.
 SqlInitialize ( ) ;
 }

 public string GetDerivation_UseCount ( )
 {
 // Builds a condition comparing column CL010634 with this table's key column, so the count follows
 // LogTypeKeyId rather than the identity LogTypeId.
 string strSqlCondition = StringFromRelation ( context , "CL010634" , "=" , _CL_LogTypeKeyId , false ) ;

 return "(SELECT COUNT (*) FROM TB010616 WHERE " + strSqlCondition + ")" ;
 }


 public string FindbyTypeID ( int intId )
 {
 // Linear scan over the rows already in dtable; each GetData call selects that row before its key
 // is compared, so the current row changes as a side effect. With no rows or no match the fallback
 // text is returned.
 for ( int intIndex = 0 ; intIndex < dtable . Rows . Count ; intIndex ++ )
 {
 GetData ( intIndex ) ;

 if ( LogTypeKeyId . Data == intId )
 {
 return LogTypeName . Text ;
 }
 }
 return "Unknown Log Type" ;
 }

 public override string GetDescription ( )
 {
 // For example, a name of "Note" and a RecordID of 5 give "Note [5]".
 return LogTypeName . Text + " [" + RecordID . ToString ( ) + "]" ;
 }

 [ AutoUpdate ]
 public override void RegisterTableReferences ( )
 {
 }

 /// <summary>
 /// Each _ID constant pairs with the _CL constant below it: the column name is "CL" plus the id
 /// padded to six digits, so 7701 gives "CL007701".
 /// </summary>
 public const int _ID_LogTypeIsPrivate = 7701 ;
 public const int _ID_LogTypeNotActive = 7700 ;
 public const int _ID_SuppressDisplay = 52824 ;
 public const int _ID_LogTypeId = 44308 ;
 public const int _ID_LogTypeKeyId = 44301 ;
 public const int _ID_LogTypeUsage = 48881 ;
 public const int _ID_LogTypeName = 44300 ;

 public const string _CL_LogTypeIsPrivate = "CL007701" ;
 public const string _CL_LogTypeNotActive = "CL007700" ;
 public const string _CL_SuppressDisplay = "CL052824" ;
 public const string _CL_LogTypeId = "CL044308" ;
 public const string _CL_LogTypeKeyId = "CL044301" ;
 public const string _CL_LogTypeUsage = "CL048881" ;
 public const string _CL_LogTypeName = "CL044300" ;

 }
}
