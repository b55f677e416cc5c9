/*
 * Maps the TB048954 table of named list assignee groups, each with an identity key and a string
 * name created with a size of 255. Names are declared unique. Load seeds the table with one group
 * named "<Global>" through Load_Detail, which resets the row, sets the name and inserts it. This
 * table declares no relationships of its own, although other tables reference its key.
 */
namespace TrlCore {
   using ExtCore;
   using System.Reflection;

   [AutoUpdate]
   [SqlTable]
   public class TrlCore_SqlTable_ListAssigneeGroup : TrlCore_SqlTable {

      protected ExtCore_DescInteger          _ListAssigneeGroupId;
      protected ExtCore_DescString           _Name;

//    Register Id's and Column Names
      public const int        _ID_ListAssigneeGroupId  = 48956;
      public const int        _ID_Name  = 48957;

      public const string     _CL_ListAssigneeGroupId  = "CL048956";
      public const string     _CL_Name  = "CL048957";

      public new TrlCore_Context  context {
         get {
            return base.context as TrlCore_Context;
         }
      }

      public override ExtCore_SqlTableStaticData StaticData { get { return _StaticData; } }
      private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

      #region CreateDescriptors Method
      [IdentityKey]
      [ColumnDescriptor]
      public ExtCore_DescInteger ListAssigneeGroupId {
         get {
            if (_ListAssigneeGroupId == null) {
               // Uses the identity variant, matching [IdentityKey]; Load_Detail never assigns this
               // column.
               _ListAssigneeGroupId = CreateDescInteger_Identity(_ID_ListAssigneeGroupId, _CL_ListAssigneeGroupId, "ListAssigneeGroupId");
            }   return _ListAssigneeGroupId;
         }
      }
      [ColumnDescriptor]
      public ExtCore_DescString Name {
         get {
            if (_Name == null) {
               _Name = CreateDescString(_ID_Name, _CL_Name, "Name", 255);
            }   return _Name;
         }
      }

      public override void CreateDescriptors() {
      }
      #endregion

      public TrlCore_SqlTable_ListAssigneeGroup(TrlCore_Context context) : base(context) {
      }

      public TrlCore_SqlTable_ListAssigneeGroup(TrlCore_Context context, bool flgSelect) : base(context, flgSelect) {
      }

      public TrlCore_SqlTable_ListAssigneeGroup(TrlCore_Context context,  ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase) {
      }

      public TrlCore_SqlTable_ListAssigneeGroup(TrlCore_Context context,  ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context,  sqldatabase,  flgSelect) {
      }

      public override void DefineConstraints()
      { 
         // With Name declared unique, running Load a second time would try to insert another
         // "<Global>" row against this constraint.
         DefineConstraint_Unique(Name);
      }



//    GetReflectionInfo - used by AutoUpdate and IO_Code_Gen
      [AutoUpdate]
      protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() {
         // Returns the public properties and every instance field of the runtime type; static
         // members such as _StaticData are not included.
         return ( GetType().GetProperties(), GetType().GetFields( BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public ) );
      }

//    Load
      public override void Load(ExtCore_SqlConn sqlconn) {
         Load_Detail(sqlconn, "<Global>");
      }

      public void Load_Detail(ExtCore_SqlConn sqlconn, string strName) {
         // SqlInitialize runs first and Name is set after it, so the assigned name is the value
         // SqlInsert writes.
         SqlInitialize();
         Name.Text = strName;
         SqlInsert(sqlconn);
      }


//    RegisterTableReferences - used by AutoUpdate and IO_Code_Gen
      [AutoUpdate]
      public override void RegisterTableReferences() {
      }

      #region Set Table Info

      public override void SetTableInfo() {
         TableName = "TB048954";
         TableId = 48954;
         ViewName = "viewListAssigneeGroup";
         DisplayName = "List Assignee Group";
         SymbolicName = "ListAssigneeGroup";
         TriggersSupplied = true;
         // SqlInitialize is called only after the table's names and id have been assigned.
         SqlInitialize();
      }
      #endregion

   } // class
} // namespace
