/*
 * Maps the TB048955 table into column descriptors, constraints and join helpers; each row links a
 * list assignee group to a voter. Each column is a descriptor built on first use, with its integer
 * id and "CL" column name registered as paired constants. DefineConstraints ties
 * ListAssigneeGroupId to the group table's key column and VoterId to a voter table column. The
 * Join methods attach one instance of each related table for ad hoc queries, and SetTableInfo
 * assigns the table's names and id before calling SqlInitialize.
 */
namespace TrlCore {
   using ExtCore;
   using System.Reflection;

   [AutoUpdate]
   [SqlTable]
   public class TrlCore_SqlTable_ListAssignee : TrlCore_SqlTable {

      /// <summary>
      /// Backing fields for the column properties below; each stays null until its property is
      /// first read.
      /// </summary>
      protected ExtCore_DescInteger          _ListAssigneeGroupId;
      protected ExtCore_DescInteger          _ListAssigneeId;
      protected ExtCore_DescInteger          _VoterId;

//    Register Id's and Column Names
      public const int        _ID_ListAssigneeGroupId  = 48960;
      public const int        _ID_ListAssigneeId  = 48958;
      public const int        _ID_VoterId  = 48959;

      /// <summary>
      /// Each column name is "CL" followed by the matching id padded to six digits, so 48960
      /// becomes "CL048960".
      /// </summary>
      public const string     _CL_ListAssigneeGroupId  = "CL048960";
      public const string     _CL_ListAssigneeId  = "CL048958";
      public const string     _CL_VoterId  = "CL048959";

      /// <summary>
      /// Hides the base context with the derived type; the as cast yields null if the base context
      /// is of any other type.
      /// </summary>
      public new TrlCore_Context  context {
         get {
            return base.context as TrlCore_Context;
         }
      }

//    Define references to tables with which we might have a relationship

      public TrlCore_SqlTable_ListAssigneeGroup   sqllistassigneegroup;

      public TrlCore_SqlTable_Voter       sqlvoter;

      public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
      /// <summary>
      /// Static, so every instance of this class shares one static-data object, while the other
      /// table classes each declare their own.
      /// </summary>
      private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

      public TrlCore_SqlTable_ListAssignee(TrlCore_Context context) : base(context) {
      }

      public TrlCore_SqlTable_ListAssignee(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) {
      }

      public TrlCore_SqlTable_ListAssignee(TrlCore_Context context,  ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {
      }

      public TrlCore_SqlTable_ListAssignee(TrlCore_Context context,  ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context,  sqldatabase,  flgSelect) {
      }

      #region CreateDescriptors Method
      [ColumnDescriptor]
      public ExtCore_DescInteger ListAssigneeGroupId {
         get {
            if (_ListAssigneeGroupId == null) {
               // Built on first access, so reading the property from DefineConstraints or a Join
               // method is enough to create it.
               _ListAssigneeGroupId = CreateDescInteger(_ID_ListAssigneeGroupId, _CL_ListAssigneeGroupId, "ListAssigneeGroupId");
            }   return _ListAssigneeGroupId;
         }
      }
      [IdentityKey]
      [ColumnDescriptor]
      public ExtCore_DescInteger ListAssigneeId {
         get {
            if (_ListAssigneeId == null) {
               // Uses the identity variant, in line with the [IdentityKey] attribute above, so
               // this is the table's key column.
               _ListAssigneeId = CreateDescInteger_Identity(_ID_ListAssigneeId, _CL_ListAssigneeId, "ListAssigneeId");
            }   return _ListAssigneeId;
         }
      }
      [ColumnDescriptor]
      public ExtCore_DescInteger VoterId {
         get {
            if (_VoterId == null) {
               _VoterId = CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
            }   return _VoterId;
         }
      }

      public override void CreateDescriptors() {
      }
      #endregion




      public override void DefineConstraints()
      {
         // "TB048954" and "CL048956" are the table name and key column that
         // TrlCore_SqlTable_ListAssigneeGroup declares, so each row must point at an existing
         // group.
         DefineConstraint_Foreign(ListAssigneeGroupId, "TB048954", "CL048956");
         DefineConstraint_Foreign(VoterId, "TB005498", "CL005500");

      }




//    GetReflectionInfo - used by AutoUpdate and IO_Code_Gen
      [AutoUpdate]
      protected  override (PropertyInfo[], FieldInfo[])  GetReflectionInfo() {
         // GetType() returns the runtime type, so a subclass's members are included; the Instance
         // flag leaves out static fields such as _StaticData and the constants.
         return ( GetType().GetProperties(), GetType().GetFields( BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public ) );
      }


//    The following are useful for ad hoc queries. They are not TableGroups because different ad hoc queries may use
//    different joined tables from the same table.
      #region Join Methods

      [AutoUpdate]
      [JoinInner]
      [JoinLinkage("ListAssigneeGroupId", "ListAssigneeGroupId")]
      [JoinTableReference("sqllistassigneegroup")]
      [JoinIdentity("ListAssignee_Voter")]
      public TrlCore_SqlTable_ListAssigneeGroup  Join_ListAssigneeGroup() {
         // A second call on the same instance throws rather than joining the group table twice,
         // because this method is the only place that sets sqllistassigneegroup.
         if (sqllistassigneegroup != null) {
            throw new ExtCore_Exception("redundant join request");
         }
         sqllistassigneegroup = new TrlCore_SqlTable_ListAssigneeGroup(context);
         // Matches this row's ListAssigneeGroupId to the group's key; Join_Voter passes the same
         // 48963 as its first argument.
         Join(48963, sqllistassigneegroup,  ListAssigneeGroupId,  sqllistassigneegroup.ListAssigneeGroupId);
         return sqllistassigneegroup;
      }

      [AutoUpdate]
      [JoinInner]
      [JoinLinkage("VoterId", "ContactId")]
      [JoinTableReference("sqlvoter")]
      [JoinIdentity("ListAssignee_Voter")]
      public TrlCore_SqlTable_Voter  Join_Voter() {
         if (sqlvoter != null) {
            throw new ExtCore_Exception("redundant join request");
         }
         sqlvoter = new TrlCore_SqlTable_Voter(context);
         // VoterId is matched against the voter table's ContactId column, because the voter table
         // has no column named VoterId.
         Join(48963, sqlvoter,  VoterId,  sqlvoter.ContactId);
         return sqlvoter;
      }
      #endregion

      #region Method JoinSearchTables
      /// <summary>
      /// Calling this after either Join method, or calling it twice, throws through the
      /// redundant-join guards.
      /// </summary>
      public override void  JoinSearchTables() {
         Join_Voter();
         Join_ListAssigneeGroup();
      }
      #endregion
      #region Set Table Info

      public override void SetTableInfo() {
         TableName = "TB048955";
         TableId = 48955;
         ViewName = "viewListAssignee";
         DisplayName = "List Assignee";
         SymbolicName = "ListAssignee";
         TriggersSupplied = true;
         // SqlInitialize is called last, after every table property above has been assigned.
         SqlInitialize();
      }
      #endregion

   } // class
} // namespace
