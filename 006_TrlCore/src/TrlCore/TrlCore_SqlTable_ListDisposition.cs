/*
 * Describes the list-disposition SQL table (TB053910) to the ExtCore table layer. Each column is a
 * descriptor created on first access. ListDispositionTypeId is a foreign key into the
 * list-disposition-type table, and an inner join can attach that table once as a second instance.
 * Load seeds nine fixed rows with explicit identity values: it turns identity insert on, calls
 * Load_Detail once per row, and turns it off in a finally block. Columns are selected through
 * SelectColumnGroup, which knows one group and refuses a second selection.
 */
using System.Data.SqlClient;
using System.Reflection;

using ExtCore;

namespace TrlCore
{
[AutoUpdate]                      
[SqlTable]
public class TrlCore_SqlTable_ListDisposition:TrlCore_SqlTable
   {
   // columns/temporaries  =====================================================================================================

   protected ExtCore_DescBool _TagsAllowed;
   /// <summary>
   /// Backing fields stay null until the matching property getter creates the descriptor, so code
   /// in this class should read the properties rather than these fields.
   /// </summary>
   protected ExtCore_DescInteger _ListDispositionId;
   protected ExtCore_DescInteger _ListDispositionTypeId;
   protected ExtCore_DescInteger _Sequence;
   protected ExtCore_DescString _Description;
   protected ExtCore_DescString _DispositionTagName;

   // description offsets  =====================================================================================================

   public const int _ID_Description=53911;
   public const int _ID_DispositionTagName=53924;
   public const int _ID_ListDispositionId=53912;
   public const int _ID_ListDispositionTypeId=53923;
   public const int _ID_Sequence=53913;
   public const int _ID_TagsAllowed=53926;

   /// <summary>
   /// Each column has a numeric id and a column-name string built from it, such as 53911 and
   /// CL053911 for Description; the getter passes both to the Create call.
   /// </summary>
   public const string _CL_Description="CL053911";
   public const string _CL_DispositionTagName="CL053924";
   public const string _CL_ListDispositionId="CL053912";
   public const string _CL_ListDispositionTypeId="CL053923";
   public const string _CL_Sequence="CL053913";
   public const string _CL_TagsAllowed="CL053926";

   // global context  =====================================================================================================
   
   public new TrlCore_Context context
      {
      // Hides the base context with a typed view; the cast throws if the base holds some other
      // context type.
      get{return (TrlCore_Context)base.context;}
      }
   
   // static data  =====================================================================================================
   
   private static readonly ExtCore_SqlTableStaticData _StaticData=new ExtCore_SqlTableStaticData();
   
   /// <summary>
   /// The static field gives every ListDisposition instance the same static data object.
   /// </summary>
   public override ExtCore_SqlTableStaticData StaticData
      {get{return _StaticData;}}

   // columns  =====================================================================================================
   
   [ColumnDescriptor]
   public ExtCore_DescBool TagsAllowed
      {
      get{
         if (_TagsAllowed is null) {_TagsAllowed=CreateDescBool(_ID_TagsAllowed,_CL_TagsAllowed,"TagsAllowed",true);}
         return _TagsAllowed;
         }
      }
   
   [IdentityKey]
   [ColumnDescriptor]
   public ExtCore_DescInteger ListDispositionId
      {
      get{
         if (_ListDispositionId is null)
            {
            // The key column is the only identity descriptor here, and apart from Description it
            // is the only column that registers a link, once, right after creation.
            _ListDispositionId=CreateDescInteger_Identity(_ID_ListDispositionId,_CL_ListDispositionId
                  ,"ListDispositionId");
            _ListDispositionId.RegisterLink();
            }
         
         return _ListDispositionId;
         }
      }
   
   [ColumnDescriptor]
   public ExtCore_DescInteger ListDispositionTypeId
      {
      get{
         if (_ListDispositionTypeId is null)
            {_ListDispositionTypeId=CreateDescInteger(_ID_ListDispositionTypeId,_CL_ListDispositionTypeId
                  ,"ListDispositionTypeId");}
         return _ListDispositionTypeId;
         }
      }
   
   [ColumnDescriptor]
   public ExtCore_DescInteger Sequence
      {
      get{
         if (_Sequence is null) {_Sequence=CreateDescInteger(_ID_Sequence,_CL_Sequence,"Sequence");}
         return _Sequence;
         }
      }
   
   [ColumnDescriptor]
   public ExtCore_DescString Description
      {
      get{
         if (_Description is null)
            {
            _Description=CreateDescString(_ID_Description,_CL_Description,"Description",255);
            _Description.RegisterLink();
            }
         
         return _Description;
         }
      }
   
   [ColumnDescriptor]
   public ExtCore_DescString DispositionTagName
      {
      get{
         if (_DispositionTagName is null)
            {_DispositionTagName=CreateDescString(_ID_DispositionTagName,_CL_DispositionTagName
                  ,"DispositionTagName",255);}
         return _DispositionTagName;
         }
      }

   // joins  =====================================================================================================
   
   public TrlCore_SqlTable_ListDispositionType sqllistdispositiontype;
   
   [AutoUpdate]
   [JoinInner]
   [JoinLinkage("ListDispositionTypeId","ListDispositionTypeId")]
   [JoinTableReference("sqllistdispositiontype")]
   [JoinIdentity("ListDispositionType")]
   public TrlCore_SqlTable_ListDispositionType Join_ListDispositionType()
      {
      // A second call would replace the joined instance and add another join, so it throws
      // instead; each instance can be joined at most once.
      if (sqllistdispositiontype is object)
         {throw new ExtCore_Exception("redundant join request");}
      
      // The joined table shares this table's context, and Join links the two through the SQL
      // column names of their ListDispositionTypeId columns.
      this.sqllistdispositiontype=new TrlCore_SqlTable_ListDispositionType(context: this.context);
      
      this.Join(53928
            ,this.sqllistdispositiontype
            ,this.ListDispositionTypeId.SqlColName
            ,this.sqllistdispositiontype.ListDispositionTypeId.SqlColName);
      
      return this.sqllistdispositiontype;
      }

   // constructors  =====================================================================================================
   
   
   public TrlCore_SqlTable_ListDisposition(TrlCore_Context context)
         :base(context){}

   
   public TrlCore_SqlTable_ListDisposition(TrlCore_Context context,bool flgSelect)
         :base(context,flgSelect){}

   
   public TrlCore_SqlTable_ListDisposition(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase)
         :base(context,sqldatabase){}

   
   public TrlCore_SqlTable_ListDisposition(TrlCore_Context context,ExtCore_SqlDatabase sqldatabase
         ,bool flgSelect):base(context,sqldatabase,flgSelect){}
      
   
   // methods  =====================================================================================================

   public override void Correct(ExtCore_SqlConn sqlconn)
      {
      return;
      }

   public override void CreateDescriptors()
      {
      return;
      }

   public override void CreateTableExtension()
      {
      // The extension is requested only while _TableExtension is unset, so once it exists, repeat
      // calls do nothing.
      if (_TableExtension is null)
         {context.global.TableExtensions.GetInstance_ListDisposition(this);}
      return;
      }
      
   public override void DefineConstraints()
      {
      // TB053916 and CL053918 are the table name and key column name that
      // TrlCore_SqlTable_ListDispositionType sets, so each row's type id points at a row of that
      // table.
      base.DefineConstraint_Foreign(this.ListDispositionTypeId
            ,"TB053916","CL053918");
         
      return;
      }
      
   [AutoUpdate]
   protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
      {
      // GetProperties without flags returns public properties only, while the field list includes
      // non-public instance fields, so the protected backing fields are part of the result.
      return (this.GetType().GetProperties(),this.GetType()
            .GetFields(BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance));
      }
   
   public override void Load(ExtCore_SqlConn sqlconn)
      {
      // ListDispositionId is an identity key, so inserting the enum values as explicit ids needs
      // identity insert switched on for this connection.
      this.SetIdentityInsert(sqlconn:sqlconn,flgSet:true);

      try
         {
         // All nine rows use type 53921, the id the type table's Load gives to internal door-knock
         // canvassing. Sequences step by 10 from 10 to 80, Voted sits at 500, and only TookSurvey
         // allows tags.
         this.Load_Detail(sqlconn: sqlconn,listdisposition: TrlCore_ListDisposition.TookSurvey,intSequence: 10
               ,intListDispositionTypeId: 53921,strTag: "Disp_Door_API_TookSurvey",strDescription: "Took Survey"
               ,flgTagsAllowed: true);

         this.Load_Detail(sqlconn: sqlconn,listdisposition: TrlCore_ListDisposition.NotHome,intSequence: 20
               ,intListDispositionTypeId: 53921,strTag: "Disp_Door_API_NotHome",strDescription: "Not Home"
               ,flgTagsAllowed: false);

         this.Load_Detail(sqlconn: sqlconn,listdisposition: TrlCore_ListDisposition.Deceased,intSequence: 30
               ,intListDispositionTypeId: 53921,strTag: "Disp_Door_API_Deceased",strDescription: "Deceased"
               ,flgTagsAllowed: false);

         this.Load_Detail(sqlconn: sqlconn,listdisposition: TrlCore_ListDisposition.Refused,intSequence: 40
               ,intListDispositionTypeId: 53921,strTag: "Disp_Door_API_Refused",strDescription: "Refused"
               ,flgTagsAllowed: false);

         this.Load_Detail(sqlconn: sqlconn,listdisposition: TrlCore_ListDisposition.NonEngSp,intSequence: 50
               ,intListDispositionTypeId: 53921,strTag: "Disp_Door_API_NonEngSp",strDescription:
                "Non English Speaker",flgTagsAllowed: false);

         this.Load_Detail(sqlconn: sqlconn,listdisposition: TrlCore_ListDisposition.WrongAddress
               ,intSequence: 60,intListDispositionTypeId: 53921,strTag: "Disp_Door_API_WrongAddress"
               ,strDescription: "Wrong Address",flgTagsAllowed: false);

         this.Load_Detail(sqlconn: sqlconn,listdisposition: TrlCore_ListDisposition.Inaccessible
               ,intSequence: 70,intListDispositionTypeId: 53921,strTag: "Disp_Door_API_Inaccessible"
               ,strDescription: "Inaccessible",flgTagsAllowed: false);

         this.Load_Detail(sqlconn: sqlconn,listdisposition: TrlCore_ListDisposition.LeftLit,intSequence: 80
               ,intListDispositionTypeId: 53921,strTag: "Disp_Door_API_LeftLit",strDescription: "Left Lit"
               ,flgTagsAllowed: false);

         this.Load_Detail(sqlconn: sqlconn,listdisposition: TrlCore_ListDisposition.Voted
               ,intSequence: 500,intListDispositionTypeId: 53921,strTag: "Disp_Voted",strDescription: "Voted"
               ,flgTagsAllowed: false);
         }
      finally
         {
         // Runs even when an insert throws, so a failed seed load never leaves identity insert on
         // for this table.
         this.SetIdentityInsert(sqlconn:sqlconn,flgSet:false);
         }

      return;
      }
      
   public void Load_Detail(ExtCore_SqlConn sqlconn,TrlCore_ListDisposition listdisposition
         ,int intSequence,int intListDispositionTypeId,string strTag,string strDescription
         ,bool flgTagsAllowed)
      {
      // Clears the row left by the previous call, so no value from an earlier row carries into
      // this insert.
      this.SqlInitialize();
      
      // The key is the enum's numeric value; for TookSurvey it is
      // (int)TrlCore_ListDisposition.TookSurvey, inserted with Sequence 10 and type 53921.
      this.ListDispositionId.Data=(int)listdisposition;      
      this.Sequence.Data=intSequence;
      this.ListDispositionTypeId.Data=intListDispositionTypeId;
      this.DispositionTagName.Text=strTag;
      this.Description.Text=strDescription;
      this.TagsAllowed.Data=flgTagsAllowed;
      
      this.SqlInsert(sqlconn:sqlconn);
      
      return;
      }
   
   public override void SelectColumnGroup(int intSelectColumnGroup)
      {
      // 134470 is the only group this table accepts; any other value throws before
      // ColumnGroupSelected changes.
      if (intSelectColumnGroup==134470) {SelectColumnGroup_Group1();}
      else
         {throw new ExtCore_Exception((string)null);}
      
      this.ColumnGroupSelected=intSelectColumnGroup;
      return;
      }

   public void SelectColumnGroup_Group1() 
      {
      // An instance takes only one column group, so a nonzero ColumnGroupSelected stops this call
      // with an error.
      if (this.ColumnGroupSelected!=0)
         {this.ThrowError_ColumnGroupAlreadySelected(ExtCore_Debug.GetSourceLoc());}
         
      // Selects five of the six columns; DispositionTagName is not in this group.
      this.SelectColumn(Description);
      this.SelectColumn(ListDispositionId);
      this.SelectColumn(ListDispositionTypeId);
      this.SelectColumn(Sequence);
      this.SelectColumn(TagsAllowed);
      
      this.ColumnGroupSelected=134470;
      return;
      }

   public override void SetTableInfo()
      {
      // The view name and display names are set alongside the table name and id, and SqlInitialize
      // then resets the row state.
      this.TableName="TB053910";
      this.TableId=53910;
      this.ViewName="viewListDisposition";
      this.DisplayName="List Disposition";
      this.SymbolicName="ListDisposition";
      this.TriggersSupplied=true;
      SqlInitialize();
      return;
      }
   }
}
