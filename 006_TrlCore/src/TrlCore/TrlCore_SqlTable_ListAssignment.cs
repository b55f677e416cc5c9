/*
 * Maps the TB048939 list assignment table, where each row assigns a list header to a contact and
 * records the date assigned. Besides its stored columns it defines three virtual columns. Their
 * values come from SQL subqueries built by the GetDerivation methods and keyed on the row's
 * ListHeaderId and AssignedToContactId. Helpers filter by list header or by voter and either run
 * the delete or load at once or return SQL text for a batch. Join methods attach the list header
 * and voter tables, JoinSearchTables chains further joins through them, and SelectColumnGroup_1
 * reads voter columns, so the voter join must already be in place.
 */
namespace TrlCore {
   using ExtCore;
   using System.Reflection;

   [AutoUpdate]
   [SqlTable]
   public class TrlCore_SqlTable_ListAssignment : TrlCore_SqlTable {

      /// <summary>
      /// Backing fields for the descriptors below, each created on first read of its property.
      /// </summary>
      protected ExtCore_DescDateTime         _DateAssigned;
      protected ExtCore_DescDecimal          _LastKnownLatitude;
      protected ExtCore_DescInteger         _AddressesCanvassed;
      protected ExtCore_DescInteger          _AssignedToContactId;
      protected ExtCore_DescInteger          _ListAssignmentId;
      protected ExtCore_DescInteger          _ListHeaderId;
      protected ExtCore_DescInteger         _VotersCanvassed;

// RESERVED: CountOfVirtualDescriptors = 3
      //    Register Id's and Column Names

      public const int        _ID_AddressesCanvassed  = 51463;
      public const int        _ID_AssignedToContactId  = 48938;
      public const int        _ID_DateAssigned  = 48937;
      public const int        _ID_LastKnownLatitude  = 53970;
      public const int        _ID_ListAssignmentId  = 48935;
      public const int        _ID_ListHeaderId  = 48936;
      public const int        _ID_VotersCanvassed  = 51464;

      public const string     _CL_AddressesCanvassed  = "CL051463";
      public const string     _CL_AssignedToContactId  = "CL048938";
      public const string     _CL_DateAssigned  = "CL048937";
      public const string     _CL_LastKnownLatitude  = "CL053970";
      public const string     _CL_ListAssignmentId  = "CL048935";
      public const string     _CL_ListHeaderId  = "CL048936";
      public const string     _CL_VotersCanvassed  = "CL051464";

      //    Define references to tables with which we might have a relationship

      public TrlCore_SqlTable_ListHeader sqllistheader;

      public TrlCore_SqlTable_Voter sqlvoter;

      public new TrlCore_Context context {
         get {
            return base.context as TrlCore_Context;
         }
      }

      public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
      private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();


      #region CreateDescriptors Method
      [ColumnDescriptor]
      public ExtCore_DescDateTime DateAssigned {
         get {
            if (_DateAssigned == null) {
               _DateAssigned = CreateDescDateTime(_ID_DateAssigned, _CL_DateAssigned, "DateAssigned");
               // LargeDateTime is set only once, when the descriptor is first created.
               _DateAssigned.LargeDateTime = true;
            }   return _DateAssigned;
         }
      }
      [VirtualColumnDescriptor]
      public ExtCore_DescDecimal LastKnownLatitude {
         get {
            if (_LastKnownLatitude == null) {
               // Takes GetDerivation_LastLatitude as a method group, so the descriptor holds a
               // delegate that builds the subquery rather than a precomputed string.
               _LastKnownLatitude = CreateDescDecimal(_ID_LastKnownLatitude, _CL_LastKnownLatitude, "LastKnownLatitude", 8, GetDerivation_LastLatitude);
            }   return _LastKnownLatitude;
         }
      }
      [VirtualColumnDescriptor]
      public ExtCore_DescInteger AddressesCanvassed {
         get {
            if (_AddressesCanvassed == null) {
               // Like the other virtual columns, the value is derived through the passed delegate
               // instead of being read from a stored column.
               _AddressesCanvassed = CreateDescInteger(_ID_AddressesCanvassed, _CL_AddressesCanvassed, "AddressesCanvassed", GetDerivation_AddressesCanvassed);
            }   return _AddressesCanvassed;
         }
      }
      [ColumnDescriptor]
      public ExtCore_DescInteger AssignedToContactId {
         get {
            if (_AssignedToContactId == null) {
               _AssignedToContactId = CreateDescInteger(_ID_AssignedToContactId, _CL_AssignedToContactId, "AssignedToContactId");
            }   return _AssignedToContactId;
         }
      }
      [IdentityKey]
      [ColumnDescriptor]
      public ExtCore_DescInteger ListAssignmentId {
         get {
            if (_ListAssignmentId == null) {
               _ListAssignmentId = CreateDescInteger_Identity(_ID_ListAssignmentId, _CL_ListAssignmentId, "ListAssignmentId");
            }   return _ListAssignmentId;
         }
      }
      [ColumnDescriptor]
      public ExtCore_DescInteger ListHeaderId {
         get {
            if (_ListHeaderId == null) {
               _ListHeaderId = CreateDescInteger(_ID_ListHeaderId, _CL_ListHeaderId, "ListHeaderId");
            }   return _ListHeaderId;
         }
      }
      [VirtualColumnDescriptor]
      public ExtCore_DescInteger VotersCanvassed {
         get {
            if (_VotersCanvassed == null) {
               _VotersCanvassed = CreateDescInteger(_ID_VotersCanvassed, _CL_VotersCanvassed, "VotersCanvassed", GetDerivation_VotersCanvassed);
            }   return _VotersCanvassed;
         }
      }

      public override void CreateDescriptors() {
      }
      #endregion



      #region Constructors

      public TrlCore_SqlTable_ListAssignment(TrlCore_Context context) : base(context) {
      }

      public TrlCore_SqlTable_ListAssignment(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) {
      }

      public TrlCore_SqlTable_ListAssignment(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {
      }

      public TrlCore_SqlTable_ListAssignment(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect) {
      }
      #endregion // Constructors

      #region Table Extension
      public override void CreateTableExtension() {
         // Asks the global factory only while no extension exists, so repeated calls leave an
         // existing extension in place.
         if (_TableExtension == null) {
            context.@global.TableExtensions.GetInstance_ListAssignment(this);
         }
      }
      #endregion // Table Extension

      #region Define Constraints Method
      public override void DefineConstraints() { 
         DefineConstraint_Foreign(AssignedToContactId, "TB005498", "CL005500");
         DefineConstraint_Foreign(ListHeaderId, "TB048927", "CL048929");
         // Declares each (ListHeaderId, AssignedToContactId) pair unique, so a contact can hold at
         // most one assignment per list header.
         DefineConstraint_Unique(ListHeaderId, AssignedToContactId); 
      }
      #endregion // Define Constraints Method

      #region Define Indexes Method
      public override void DefineIndexes() { 
         // AssignedToContactId leads this index, which suits the voter helpers below that filter
         // on that column alone.
         DefineIndex(AssignedToContactId, ListHeaderId);
      }
      #endregion // Define Indexes Method

      #region SQL Methods - Lookup, Load and Save

      /// <summary>Using SQL, delete all the rows from this table that belong to the specified voter</summary>
      public void DelectRowsForVoter(ExtCore_SqlConn sqlconn, int intVoterId) {
         // The voter id is compared with AssignedToContactId, and the delete then runs at once on
         // sqlconn.
         AltWhere(AssignedToContactId, "=", intVoterId);
         SqlDelete(sqlconn);
      }

      /// <summary>Prepare SQL to Delete, for eventual batching, one, some or all rows from this sql table for a specified voter</summary>
      public string DelectRowsForVoter_Batch(ExtCore_SqlParm sqlparmVoterId) {
         // Uses a parameter instead of a literal and returns the DELETE text from SqlDelete_Batch
         // without running it.
         Where(AssignedToContactId, "=", sqlparmVoterId);
         return SqlDelete_Batch();
      }
      public string GetDerivation_AddressesCanvassed() {
         // Correlates the subquery with the outer row: CL048970 must equal this ListHeaderId, and
         // StringFromRelationAnd adds that CL051461 must equal AssignedToContactId.
         string str = StringFromRelation(context, ListHeaderId, "=", "CL048970");
         str = StringFromRelationAnd(context, str, AssignedToContactId, "=", "CL051461");
         // Yields "(SELECT COUNT (*) FROM TB048973 WHERE <both conditions>)", which is 0 when no
         // row matches.
         return "(SELECT COUNT (*) FROM TB048973 WHERE " + str + ")";
      }
      public string GetDerivation_LastLatitude() {
         string s;
         // Both branches build the same TOP (1) subquery. With UseQ, the names come from a
         // TrlCore_SqlTable_ListAddress instance aliased as TB053969; otherwise they are written
         // as literals.
         if (context.UseQ) {
            TrlCore_SqlTable_ListAddress sqllistaddress = new TrlCore_SqlTable_ListAddress(context);
            sqllistaddress.TableNameAs = "TB053969";
            s = StringFromRelation(context, sqllistaddress.CanvassedById, "=", AssignedToContactId.SqlColName);
            // Sorting descending on DateCanvassed, then ListAddressId, picks the latest canvass by
            // this contact, and the higher id wins a tie. When no row matches, the scalar subquery
            // is NULL.
            s = $"(SELECT TOP (1) ({sqllistaddress.LatitudeWhenSaved.SqlColName}) {sqllistaddress.GetSql_FromClause()} WHERE {s} ORDER BY {sqllistaddress.DateCanvassed.SqlColName} DESC,{sqllistaddress.ListAddressId.SqlColName} DESC )";
         } else {
            s = StringFromRelation(context, "CL051461", "=", AssignedToContactId.SqlColName);
            s = $"(SELECT TOP (1) (CL053811) FROM TB048973 WHERE {s} ORDER BY CL048990 DESC,CL048969 DESC )";
         }
         // The finished SQL and the caller's source location are passed to the utility; s is
         // returned unchanged.
         TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context, s, ExtCore_Debug.GetSourceLoc());
         return s;
      }
      public string GetDerivation_VotersCanvassed() {
         // Follows the AddressesCanvassed pattern but counts rows of TB048928, matching CL048933
         // to ListHeaderId and CL051458 to AssignedToContactId.
         string str = StringFromRelation(context, ListHeaderId, "=", "CL048933");
         str = StringFromRelationAnd(context, str, AssignedToContactId, "=", "CL051458");
         return "(SELECT COUNT (*) FROM TB048928 WHERE " + str + ")";
      }
      #endregion // SQL Methods - Lookup, Load and Save

      //    GetReflectionInfo - used by AutoUpdate and IO_Code_Gen
      [AutoUpdate]
      protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() {
         return ( GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public) );
      }

      #region Join Methods
      [AutoUpdate]
      [JoinInner]
      [JoinLinkage("ListHeaderId", "ListHeaderId")]
      [JoinTableReference("sqllistheader")]
      [JoinIdentity("ListAssign_Voter")]
      public TrlCore_SqlTable_ListHeader Join_ListHeader() {
         // Guards against joining the list header twice; this method is the only place that sets
         // sqllistheader.
         if (sqllistheader != null) {
            throw new ExtCore_Exception("redundant join request");
         }
         sqllistheader = new TrlCore_SqlTable_ListHeader(context);
         Join(48942,  sqllistheader,  ListHeaderId,  sqllistheader.ListHeaderId);
         return sqllistheader;
      }

      [AutoUpdate]
      [JoinInner]
      [JoinLinkage("AssignedToContactId", "ContactId")]
      [JoinTableReference("sqlvoter")]
      [JoinIdentity("ListAssign_Voter")]
      public TrlCore_SqlTable_Voter Join_Voter() {
         if (sqlvoter != null) {
            throw new ExtCore_Exception("redundant join request");
         }
         sqlvoter = new TrlCore_SqlTable_Voter(context);
         // Matches AssignedToContactId to the voter's ContactId through JoinOuter; both Join
         // methods here pass 48942 as the first argument.
         JoinOuter(48942, sqlvoter,  AssignedToContactId,  sqlvoter.ContactId);
         return sqlvoter;
      }
      #endregion   //   Join Methods
      #region Method JoinSearchTables
      /// <summary>
      /// Order matters: sqllistheader and sqlvoter stay null until their Join methods run, so the
      /// nested calls must come after them. Calling this twice, or after Join_Voter or
      /// JoinTableGroup_1, throws the redundant-join error.
      /// </summary>
      public override void JoinSearchTables() {
         Join_ListHeader();
         Join_Voter();
         sqllistheader.Join_ListStatus();
         sqlvoter.JoinSearchTables();
      }
      #endregion
      #region Method JoinTableGroup
      public override void JoinTableGroup(int intJoinTableGroup) {
         // Only group 131916 is handled; any other id throws.
         switch (intJoinTableGroup) {
            case 131916: JoinTableGroup_1(); break;
            default: throw new ExtCore_Exception();
         }
      }
      public void JoinTableGroup_1() {
         Join_Voter();
         // Set only after Join_Voter returns, so a join that throws leaves the previous value in
         // place.
         TableGroupJoined = 131916;
      }
      #endregion // Method JoinTableGroup
      #region Method LoadRowsForList
      public void LoadRowsForListHeader(ExtCore_SqlConn sqlconn, int intListHeaderID) {
         // Filters on ListHeaderId using the value directly, then loads the matching assignments
         // through sqlconn.
         AltWhere(ListHeaderId, "=", intListHeaderID);
         SqlLoad(sqlconn);
      }
      #endregion
      #region SelectColumns
      public override void SelectColumnGroup(int intSelectColumnGroup) {
         // Only column group 131918 is handled; any other id throws.
         switch (intSelectColumnGroup) {
            case 131918: SelectColumnGroup_1(); break;
            default: throw new ExtCore_Exception();
         }
      }
      public void SelectColumnGroup_1() {
         // Only one column group may be selected per instance. ColumnGroupSelected is set at the
         // end of this method, so a second call throws.
         if (ColumnGroupSelected != 0) {
            ThrowError_ColumnGroupAlreadySelected();
         }
         SelectColumn(ListAssignmentId);
         SelectColumn(AssignedToContactId);
         SelectColumn(DateAssigned);
         SelectColumn(AddressesCanvassed);
         SelectColumn(VotersCanvassed);
         // The voter columns need sqlvoter to be joined already, for example by
         // JoinTableGroup(131916); otherwise sqlvoter is null and this line throws a
         // NullReferenceException.
         SelectColumn(sqlvoter.ContactId);
         SelectColumn(sqlvoter.FirstName);
         SelectColumn(sqlvoter.MiddleName);
         SelectColumn(sqlvoter.LastName);
         ColumnGroupSelected = 131918;
      }
      #endregion
      #region SelectRowsFor
      /// <summary>
      /// Prepares SQL to select the rows of this sql table for a specified list header
      /// </summary>
      /// <param name="sqlparmListHeaderId"></param>
      /// <returns>string for a sql batch</returns>
      public string SelectRowsForListHeader(ExtCore_SqlParm sqlparmListHeaderId) {
         Where(ListHeaderId, "=", sqlparmListHeaderId);
         // SetSqlSelect builds the statement into strSql, which is returned for a batch rather
         // than run here.
         SetSqlSelect();
         return strSql;
      }

      /// <summary>
      /// Prepares SQL to select one, some or all rows of this sql table for a specified Voter
      /// </summary>
      /// <param name="sqlparmVoterId"></param>
      /// <returns>string for a sql batch</returns>
      public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId) {
         Where(AssignedToContactId, "=", sqlparmVoterId);
         // Same as SelectRowsForListHeader, but the parameter is compared with
         // AssignedToContactId.
         SetSqlSelect();
         return strSql;
      }
      #endregion // SelectRowsFor
      #region Set Table Info
      public override void SetTableInfo() {
         TableName = "TB048939";
         TableId = 48939;
         ViewName = "viewListAssignment";
         DisplayName = "List Assignment";
         SymbolicName = "ListAssignment";
         TriggersSupplied = true;
         // SqlInitialize is called only after the table's names and id have been assigned.
         SqlInitialize();
       }
      #endregion   // Set Table Info
   } // class
} // namespace
