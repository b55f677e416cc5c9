/*
 * Describes the list-disposition-type SQL table (TB053916), which holds a key and a description
 * and is the target of the foreign key and join defined by the list-disposition table. Load seeds
 * four rows with explicit ids 53919 to 53922 inside an identity-insert bracket, and each
 * Load_Detail call clears the row buffer before it sets and inserts the values.
 */
using System.Data.SqlClient;
using System.Reflection;

using ExtCore;

namespace TrlCore
{
[AutoUpdate]                      
[SqlTable]
public class TrlCore_SqlTable_ListDispositionType:TrlCore_SqlTable
   {
   // columns/temporaries  =====================================================================================================

   protected ExtCore_DescInteger _ListDispositionTypeId;
   /// <summary>
   /// Both fields stay null until their property getter creates the descriptor.
   /// </summary>
   protected ExtCore_DescString _Description;

   // description offsets  =====================================================================================================

   public const int _ID_Description=53917;
   public const int _ID_ListDispositionTypeId=53918;

   public const string _CL_Description="CL053917";
   public const string _CL_ListDispositionTypeId="CL053918";

   // global context  =====================================================================================================
   
   public new TrlCore_Context context
      {
      // Typed view of the base context; the cast throws if the base holds another context type.
      get{return (TrlCore_Context)base.context;}
      }
   
   // static data  =====================================================================================================
   
   private static readonly ExtCore_SqlTableStaticData _StaticData=new ExtCore_SqlTableStaticData();
   
   /// <summary>
   /// One static-data object, held in a static field, is shared by every instance of this class.
   /// </summary>
   public override ExtCore_SqlTableStaticData StaticData
      {get{return _StaticData;}}

   // columns  =====================================================================================================
   
   [IdentityKey]
   [ColumnDescriptor]
   public ExtCore_DescInteger ListDispositionTypeId
      {
      get{
         // Identity key created on first access; unlike the list-disposition key, it registers no
         // link.
         if (_ListDispositionTypeId is null)
            {_ListDispositionTypeId=CreateDescInteger_Identity(_ID_ListDispositionTypeId
                  ,_CL_ListDispositionTypeId,"ListDispositionTypeId");}
         return _ListDispositionTypeId;
         }
      }
   
   [ColumnDescriptor]
   public ExtCore_DescString Description
      {
      get{
         if (_Description is null)
            {_Description=CreateDescString(_ID_Description,_CL_Description,"Description",255);}
         return _Description;
         }
      }

   // constructors  =====================================================================================================
   
   
   public TrlCore_SqlTable_ListDispositionType(TrlCore_Context context)
         :base(context){}

   
   public TrlCore_SqlTable_ListDispositionType(TrlCore_Context context,bool flgSelect)
         :base(context,flgSelect){}

   
   public TrlCore_SqlTable_ListDispositionType(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase)
         :base(context,sqldatabase){}

   
   public TrlCore_SqlTable_ListDispositionType(TrlCore_Context context
         ,ExtCore_SqlDatabase sqldatabase,bool flgSelect):base(context,sqldatabase,flgSelect){}
      
   
   // methods  =====================================================================================================

   public override void CreateDescriptors()
      {
      return;
      }

   public override void DefineConstraints()
      {
      // Defines no foreign keys, because this table is only referenced, by the list-disposition
      // table's type column.
      return;
      }
      
   [AutoUpdate]
   protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
      {
      // Returns public properties and all instance fields, including the protected backing fields
      // above.
      return (this.GetType().GetProperties(),this.GetType()
            .GetFields(BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance));
      }
   
   public override void Load(ExtCore_SqlConn sqlconn)
      {
      // Explicit ids go into the identity key column, so identity insert must be on while the rows
      // are inserted.
      this.SetIdentityInsert(sqlconn:sqlconn,flgSet:true);
      
      try
         {
         this.Load_Detail(sqlconn: sqlconn,53919,"Phone Bank, Internal (Staff, Volunteers)");
         this.Load_Detail(sqlconn: sqlconn,53920,"Phone Bank, Vendor");
         // 53921 is the type id that every seeded list-disposition row refers to.
         this.Load_Detail(sqlconn: sqlconn,53921,"Door Knock Canvassing, Internal (Staff, Volunteers)");
         this.Load_Detail(sqlconn: sqlconn,53922,"Door Knock Canvassing,");
         }
      finally
         {
         // Runs even if an insert throws, so identity insert is never left on after this load.
         this.SetIdentityInsert(sqlconn:sqlconn,flgSet:false);
         }

      return;
      }

   public void Load_Detail(ExtCore_SqlConn sqlconn,int intListDispositionTypeId,string strDescription)
      {
      // Resets the row so that values from the previous insert are not reused.
      this.SqlInitialize();
      
      this.ListDispositionTypeId.Data=intListDispositionTypeId;
      this.Description.Text=strDescription;
      
      this.SqlInsert(sqlconn:sqlconn);
      
      return;
      }

   [AutoUpdate]
   public override void RegisterTableReferences()
      {
      return;
      }
      
   public override void SetTableInfo()
      {
      // TB053916 and the key column name CL053918 are the names the list-disposition table's
      // foreign key refers to.
      this.TableName="TB053916";
      this.TableId=53916;
      this.ViewName="viewListDispositionType";
      this.DisplayName="List DispositionType";
      this.SymbolicName="ListDispositionType";
      this.TriggersSupplied=true;
      SqlInitialize();
      return;
      }
   }
}
