/* THIS IS A GENERATED FILE - DO NOT MANUALLY EDIT THIS FILE */
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using ExtCore;
namespace TrlCore
  {
  /// <summary>
  /// Describes one database table of tasks to the ExtCore SQL layer. Its members declare the
  /// table's columns, its foreign-key and unique constraints, its optional joins to related tables,
  /// and a few canned SELECT builders. The column descriptors are created on demand from the paired
  /// _ID_ and _CL_ constants.
  /// </summary>
  [AutoUpdate ()]
  [SqlTable ()]
  public class TrlCore_SqlTable_Task : TrlCore_SqlTable
    {

    /// <summary>
    /// Backing fields for the column descriptor properties. Each stays null until its property is
    /// first read, and is then reused for the life of this instance.
    /// </summary>
    protected ExtCore_DescBool _Recurring;
    protected ExtCore_DescDateTime _DateCompleted;
    protected ExtCore_DescDateTime _DateCreated;
    protected ExtCore_DescDateTime _DateNextOperation;
    protected ExtCore_DescDateTime _DateStart;
    protected ExtCore_DescDateTime _MiscDate1;
    protected ExtCore_DescDateTime _MiscDate2;
    protected ExtCore_DescDecimal _ActualHours;
    protected ExtCore_DescDecimal _MiscDecimal1;
    protected ExtCore_DescDecimal _MiscDecimal2;
    protected ExtCore_DescDecimal _MiscDecimal3;
    protected ExtCore_DescDecimal _MiscDecimal4;
    protected ExtCore_DescDecimal _ProjectedHours;
    protected ExtCore_DescInteger _AssetId;
    protected ExtCore_DescInteger _AssignVoterId;
    protected ExtCore_DescInteger _AuthorVoterId;
    protected ExtCore_DescInteger _ClientVoterId;
    protected ExtCore_DescInteger _EventId;
    protected ExtCore_DescInteger _MiscInteger1;
    protected ExtCore_DescInteger _MiscInteger2;
    protected ExtCore_DescInteger _MiscInteger3;
    protected ExtCore_DescInteger _ProductId;
    protected ExtCore_DescInteger _ProjectCategoryId;
    protected ExtCore_DescInteger _ProjectId;
    protected ExtCore_DescInteger _ReleaseId;
    protected ExtCore_DescInteger _TableSection;
    protected ExtCore_DescInteger _TaskId;
    protected ExtCore_DescInteger _TaskRecurrenceCycleId;
    protected ExtCore_DescInteger _TaskStatusId;
    protected ExtCore_DescString _Description;
    protected ExtCore_DescString _MiscString1;
    protected ExtCore_DescString _MiscString2;
    protected ExtCore_DescString _MiscString3;
    protected ExtCore_DescString _Note;
    protected ExtCore_DescString _Priority;
    protected ExtCore_DescString _StartResume;

    /// <summary>
    /// Numeric column ids. Each is paired with a _CL_ constant below and passed with it to the
    /// matching Create* call, so the id and the name must be changed together.
    /// </summary>
    public const int _ID_ActualHours = 53647;
    public const int _ID_AssetId = 51415;
    public const int _ID_AssignVoterId = 21523;
    public const int _ID_AuthorVoterId = 21539;
    public const int _ID_ClientVoterId = 49758;
    public const int _ID_DateCompleted = 21507;
    public const int _ID_DateCreated = 21509;
    public const int _ID_DateNextOperation = 49744;
    public const int _ID_DateStart = 21508;
    public const int _ID_Description = 21505;
    public const int _ID_EventId = 53744;
    public const int _ID_MiscDate1 = 21557;
    public const int _ID_MiscDate2 = 21558;
    public const int _ID_MiscDecimal1 = 21532;
    public const int _ID_MiscDecimal2 = 21533;
    public const int _ID_MiscDecimal3 = 21534;
    public const int _ID_MiscDecimal4 = 21535;
    public const int _ID_MiscInteger1 = 21536;
    public const int _ID_MiscInteger2 = 21537;
    public const int _ID_MiscInteger3 = 21538;
    public const int _ID_MiscString1 = 21540;
    public const int _ID_MiscString2 = 21541;
    public const int _ID_MiscString3 = 21542;
    public const int _ID_Note = 21506;
    public const int _ID_Priority = 21543;
    public const int _ID_ProductId = 53644;
    public const int _ID_ProjectCategoryId = 21522;
    public const int _ID_ProjectedHours = 21524;
    public const int _ID_ProjectId = 21531;
    public const int _ID_Recurring = 49743;
    public const int _ID_ReleaseId = 21517;
    public const int _ID_StartResume = 49760;
    public const int _ID_TableSection = 21504;
    public const int _ID_TaskId = 21503;
    public const int _ID_TaskRecurrenceCycleId = 49756;
    public const int _ID_TaskStatusId = 21510;

    /// <summary>
    /// Column names are "CL" followed by the matching _ID_ value zero-padded to six digits. For
    /// example, _ID_ActualHours 53647 gives "CL053647", and _ID_TaskId 21503 gives "CL021503".
    /// </summary>
    public const string _CL_ActualHours = "CL053647";
    public const string _CL_AssetId = "CL051415";
    public const string _CL_AssignVoterId = "CL021523";
    public const string _CL_AuthorVoterId = "CL021539";
    public const string _CL_ClientVoterId = "CL049758";
    public const string _CL_DateCompleted = "CL021507";
    public const string _CL_DateCreated = "CL021509";
    public const string _CL_DateNextOperation = "CL049744";
    public const string _CL_DateStart = "CL021508";
    public const string _CL_Description = "CL021505";
    public const string _CL_EventId = "CL053744";
    public const string _CL_MiscDate1 = "CL021557";
    public const string _CL_MiscDate2 = "CL021558";
    public const string _CL_MiscDecimal1 = "CL021532";
    public const string _CL_MiscDecimal2 = "CL021533";
    public const string _CL_MiscDecimal3 = "CL021534";
    public const string _CL_MiscDecimal4 = "CL021535";
    public const string _CL_MiscInteger1 = "CL021536";
    public const string _CL_MiscInteger2 = "CL021537";
    public const string _CL_MiscInteger3 = "CL021538";
    public const string _CL_MiscString1 = "CL021540";
    public const string _CL_MiscString2 = "CL021541";
    public const string _CL_MiscString3 = "CL021542";
    public const string _CL_Note = "CL021506";
    public const string _CL_Priority = "CL021543";
    public const string _CL_ProductId = "CL053644";
    public const string _CL_ProjectCategoryId = "CL021522";
    public const string _CL_ProjectedHours = "CL021524";
    public const string _CL_ProjectId = "CL021531";
    public const string _CL_Recurring = "CL049743";
    public const string _CL_ReleaseId = "CL021517";
    public const string _CL_StartResume = "CL049760";
    public const string _CL_TableSection = "CL021504";
    public const string _CL_TaskId = "CL021503";
    public const string _CL_TaskRecurrenceCycleId = "CL049756";
    public const string _CL_TaskStatusId = "CL021510";

// TrlCore created objects
    public int intTaskId;
	/// <summary>
	/// Related tables created by the Join methods below. Each is null until its join runs. A
	/// non-null value is what the join methods treat as "already joined", so each join can run only
	/// once per instance.
	/// </summary>
	public TrlCore_SqlTable_Asset sqlasset;
	public TrlCore_SqlTable_Event sqlevent;
	public TrlCore_SqlTable_Voter sqlvoterAssign;
	public TrlCore_SqlTable_Voter sqlvoterAuthor;
	public TrlCore_SqlTable_Voter sqlvoterClient;
	public TrlCore_SqlTable_ProductInternal sqlproduct;
	public TrlCore_SqlTable_Project sqlproject;
	public TrlCore_SqlTable_ProjectCategory sqlprojectcategory;
	public TrlCore_SqlTable_ProductRelease sqlrelease;
	public TrlCore_SqlTable_TaskRecurrenceCycle sqltaskrecurrencecycle;
	public TrlCore_SqlTable_TaskStatus sqltaskstatus;


    /// <summary>
    /// A single instance shared by every Task table object, because it is static. The StaticData
    /// override hands it to the base class.
    /// </summary>
    static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();


    /// <summary>
    /// Re-exposes the base class context under the TrlCore_Context type, so this class can reach
    /// TrlCore members such as context.global without casting.
    /// </summary>
    public new TrlCore_Context context
      {
      get
        {
        return  base.context;
        }

      }



    /// <summary>
    /// Returns the one static instance rather than a per-object copy, so any state the base class
    /// keeps there is shared across all Task instances.
    /// </summary>
    public override ExtCore_SqlTableStaticData StaticData
      {
      get
        {
        return _StaticData;
        }

      }



    /// <summary>
    /// Every descriptor property below follows this lazy pattern: it creates the descriptor on
    /// first read and returns the cached one after that. The cast to object makes the null test a
    /// plain reference comparison, whatever equality operators the descriptor type may define.
    /// </summary>
    [ColumnDescriptor ()]
    public ExtCore_DescBool Recurring
      {
      get
        {
        if((object)_Recurring==null) {
          _Recurring=CreateDescBool(_ID_Recurring,_CL_Recurring,"Recurring");
          };
        return  _Recurring;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescDateTime DateCompleted
      {
      get
        {
        if((object)_DateCompleted==null) {
          _DateCompleted=CreateDescDateTime(_ID_DateCompleted,_CL_DateCompleted,"DateCompleted");
          };
        return  _DateCompleted;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescDateTime DateCreated
      {
      get
        {
        if((object)_DateCreated==null) {
          _DateCreated=CreateDescDateTime(_ID_DateCreated,_CL_DateCreated,"DateCreated");
          };
        return  _DateCreated;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescDateTime DateNextOperation
      {
      get
        {
        if((object)_DateNextOperation==null) {
          _DateNextOperation=CreateDescDateTime(_ID_DateNextOperation,_CL_DateNextOperation,"DateNextOperation");
          };
        return  _DateNextOperation;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescDateTime DateStart
      {
      get
        {
        if((object)_DateStart==null) {
          _DateStart=CreateDescDateTime(_ID_DateStart,_CL_DateStart,"DateStart");
          };
        return  _DateStart;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescDateTime MiscDate1
      {
      get
        {
        if((object)_MiscDate1==null) {
          _MiscDate1=CreateDescDateTime(_ID_MiscDate1,_CL_MiscDate1,"MiscDate1");
          };
        return  _MiscDate1;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescDateTime MiscDate2
      {
      get
        {
        if((object)_MiscDate2==null) {
          _MiscDate2=CreateDescDateTime(_ID_MiscDate2,_CL_MiscDate2,"MiscDate2");
          };
        return  _MiscDate2;
        }

      }



    /// <summary>
    /// Marked as a virtual column. Its value comes from the SQL expression built by
    /// GetDerivation_ActualHours rather than from a stored column.
    /// </summary>
    [VirtualColumnDescriptor ()]
    public ExtCore_DescDecimal ActualHours
      {
      get
        {
        if((object)_ActualHours==null) {
          // The method group GetDerivation_ActualHours is passed as a delegate, so the derivation
          // SQL is built by whoever invokes it, not here. The 2 is the same extra argument given
          // to ProjectedHours.
          _ActualHours=CreateDescDecimal(_ID_ActualHours,_CL_ActualHours,"ActualHours",2,GetDerivation_ActualHours);
          };
        return  _ActualHours;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescDecimal MiscDecimal1
      {
      get
        {
        if((object)_MiscDecimal1==null) {
          _MiscDecimal1=CreateDescDecimal(_ID_MiscDecimal1,_CL_MiscDecimal1,"MiscDecimal1");
          };
        return  _MiscDecimal1;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescDecimal MiscDecimal2
      {
      get
        {
        if((object)_MiscDecimal2==null) {
          _MiscDecimal2=CreateDescDecimal(_ID_MiscDecimal2,_CL_MiscDecimal2,"MiscDecimal2");
          };
        return  _MiscDecimal2;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescDecimal MiscDecimal3
      {
      get
        {
        if((object)_MiscDecimal3==null) {
          _MiscDecimal3=CreateDescDecimal(_ID_MiscDecimal3,_CL_MiscDecimal3,"MiscDecimal3");
          };
        return  _MiscDecimal3;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescDecimal MiscDecimal4
      {
      get
        {
        if((object)_MiscDecimal4==null) {
          _MiscDecimal4=CreateDescDecimal(_ID_MiscDecimal4,_CL_MiscDecimal4,"MiscDecimal4");
          };
        return  _MiscDecimal4;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescDecimal ProjectedHours
      {
      get
        {
        if((object)_ProjectedHours==null) {
          // Takes the same extra argument 2 as ActualHours, unlike the four Misc decimal columns,
          // which are created without it.
          _ProjectedHours=CreateDescDecimal(_ID_ProjectedHours,_CL_ProjectedHours,"ProjectedHours",2);
          };
        return  _ProjectedHours;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescInteger AssetId
      {
      get
        {
        if((object)_AssetId==null) {
          _AssetId=CreateDescInteger(_ID_AssetId,_CL_AssetId,"AssetId");
          // NullAllowed is set only on the optional reference columns: Asset, AssignVoter,
          // ClientVoter, Event, Product, ProjectCategory, Project, Release and
          // TaskRecurrenceCycle. The joins on these columns are outer joins, apart from
          // Join_Project.
          _AssetId.NullAllowed=true;
          };
        return  _AssetId;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescInteger AssignVoterId
      {
      get
        {
        if((object)_AssignVoterId==null) {
          _AssignVoterId=CreateDescInteger(_ID_AssignVoterId,_CL_AssignVoterId,"AssignVoterId");
          _AssignVoterId.NullAllowed=true;
          };
        return  _AssignVoterId;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescInteger AuthorVoterId
      {
      get
        {
        if((object)_AuthorVoterId==null) {
          // No NullAllowed is set here, unlike the other voter columns, so the author reference
          // keeps the descriptor's default nullability.
          _AuthorVoterId=CreateDescInteger(_ID_AuthorVoterId,_CL_AuthorVoterId,"AuthorVoterId");
          };
        return  _AuthorVoterId;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescInteger ClientVoterId
      {
      get
        {
        if((object)_ClientVoterId==null) {
          _ClientVoterId=CreateDescInteger(_ID_ClientVoterId,_CL_ClientVoterId,"ClientVoterId");
          _ClientVoterId.NullAllowed=true;
          };
        return  _ClientVoterId;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescInteger EventId
      {
      get
        {
        if((object)_EventId==null) {
          _EventId=CreateDescInteger(_ID_EventId,_CL_EventId,"EventId");
          _EventId.NullAllowed=true;
          };
        return  _EventId;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescInteger MiscInteger1
      {
      get
        {
        if((object)_MiscInteger1==null) {
          _MiscInteger1=CreateDescInteger(_ID_MiscInteger1,_CL_MiscInteger1,"MiscInteger1");
          };
        return  _MiscInteger1;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescInteger MiscInteger2
      {
      get
        {
        if((object)_MiscInteger2==null) {
          _MiscInteger2=CreateDescInteger(_ID_MiscInteger2,_CL_MiscInteger2,"MiscInteger2");
          };
        return  _MiscInteger2;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescInteger MiscInteger3
      {
      get
        {
        if((object)_MiscInteger3==null) {
          _MiscInteger3=CreateDescInteger(_ID_MiscInteger3,_CL_MiscInteger3,"MiscInteger3");
          };
        return  _MiscInteger3;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescInteger ProductId
      {
      get
        {
        if((object)_ProductId==null) {
          _ProductId=CreateDescInteger(_ID_ProductId,_CL_ProductId,"ProductId");
          _ProductId.NullAllowed=true;
          };
        return  _ProductId;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescInteger ProjectCategoryId
      {
      get
        {
        if((object)_ProjectCategoryId==null) {
          _ProjectCategoryId=CreateDescInteger(_ID_ProjectCategoryId,_CL_ProjectCategoryId,"ProjectCategoryId");
          _ProjectCategoryId.NullAllowed=true;
          };
        return  _ProjectCategoryId;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescInteger ProjectId
      {
      get
        {
        if((object)_ProjectId==null) {
          _ProjectId=CreateDescInteger(_ID_ProjectId,_CL_ProjectId,"ProjectId");
          _ProjectId.NullAllowed=true;
          };
        return  _ProjectId;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescInteger ReleaseId
      {
      get
        {
        if((object)_ReleaseId==null) {
          _ReleaseId=CreateDescInteger(_ID_ReleaseId,_CL_ReleaseId,"ReleaseId");
          _ReleaseId.NullAllowed=true;
          };
        return  _ReleaseId;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescInteger TableSection
      {
      get
        {
        if((object)_TableSection==null) {
          _TableSection=CreateDescInteger(_ID_TableSection,_CL_TableSection,"TableSection");
          // TableSection is the only integer column given an explicit Size.
          _TableSection.Size=2;
          };
        return  _TableSection;
        }

      }



    /// <summary>
    /// The identity key of the table. It is created through the identity variant of the integer
    /// factory, and it is the first member of each unique pair declared in DefineConstraints.
    /// </summary>
    [ColumnDescriptor ()]
    [IdentityKey ()]
    public ExtCore_DescInteger TaskId
      {
      get
        {
        if((object)_TaskId==null) {
          _TaskId=CreateDescInteger_Identity(_ID_TaskId,_CL_TaskId,"TaskId");
          };
        return  _TaskId;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescInteger TaskRecurrenceCycleId
      {
      get
        {
        if((object)_TaskRecurrenceCycleId==null) {
          _TaskRecurrenceCycleId=CreateDescInteger(_ID_TaskRecurrenceCycleId,_CL_TaskRecurrenceCycleId,"TaskRecurrenceCycleId");
          _TaskRecurrenceCycleId.NullAllowed=true;
          };
        return  _TaskRecurrenceCycleId;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescInteger TaskStatusId
      {
      get
        {
        if((object)_TaskStatusId==null) {
          // No NullAllowed is set. The StartResume derivation reads this column's SqlColName
          // directly.
          _TaskStatusId=CreateDescInteger(_ID_TaskStatusId,_CL_TaskStatusId,"TaskStatusId");
          };
        return  _TaskStatusId;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescString Description
      {
      get
        {
        if((object)_Description==null) {
          // Description and Note allow 64000 characters, while the Misc strings, Priority and
          // StartResume use 255.
          _Description=CreateDescString(_ID_Description,_CL_Description,"Description",64000);
          };
        return  _Description;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescString MiscString1
      {
      get
        {
        if((object)_MiscString1==null) {
          _MiscString1=CreateDescString(_ID_MiscString1,_CL_MiscString1,"MiscString1",255);
          };
        return  _MiscString1;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescString MiscString2
      {
      get
        {
        if((object)_MiscString2==null) {
          _MiscString2=CreateDescString(_ID_MiscString2,_CL_MiscString2,"MiscString2",255);
          };
        return  _MiscString2;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescString MiscString3
      {
      get
        {
        if((object)_MiscString3==null) {
          _MiscString3=CreateDescString(_ID_MiscString3,_CL_MiscString3,"MiscString3",255);
          };
        return  _MiscString3;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescString Note
      {
      get
        {
        if((object)_Note==null) {
          _Note=CreateDescString(_ID_Note,_CL_Note,"Note",64000);
          };
        return  _Note;
        }

      }



    [ColumnDescriptor ()]
    public ExtCore_DescString Priority
      {
      get
        {
        if((object)_Priority==null) {
          _Priority=CreateDescString(_ID_Priority,_CL_Priority,"Priority",255);
          };
        return  _Priority;
        }

      }



    /// <summary>
    /// A virtual column whose SQL comes from GetDerivation_StartResume. It is text computed from
    /// TaskStatusId and is not stored.
    /// </summary>
    [VirtualColumnDescriptor ()]
    public ExtCore_DescString StartResume
      {
      get
        {
        if((object)_StartResume==null) {
          _StartResume=CreateDescString(_ID_StartResume,_CL_StartResume,"StartResume",255,GetDerivation_StartResume);
          };
        return  _StartResume;
        }

      }



    /// <summary>
    /// The four constructors only forward to the base class. An ExtCore_SqlDatabase can be supplied
    /// and a flgSelect flag passed through. Nothing Task-specific happens at construction.
    /// </summary>
    public TrlCore_SqlTable_Task(
      TrlCore_Context context
      ): base(context)
      {
      }


    public TrlCore_SqlTable_Task(
      TrlCore_Context context,
      bool flgSelect
      ): base(context,flgSelect)
      {
      }


    public TrlCore_SqlTable_Task(
      TrlCore_Context context,
      ExtCore_SqlDatabase sqldatabase
      ): base(context,sqldatabase)
      {
      }


    public TrlCore_SqlTable_Task(
      TrlCore_Context context,
      ExtCore_SqlDatabase sqldatabase,
      bool flgSelect
      ): base(context,sqldatabase,flgSelect)
      {
      }



    /// <summary>
    /// Intentionally empty override. This table adds no correction step on the given connection.
    /// </summary>
    public override void Correct(
      ExtCore_SqlConn sqlconn
      )
      {
      }



    /// <summary>
    /// Empty, because each descriptor is built on first access by its property rather than all at
    /// once here.
    /// </summary>
    public override void CreateDescriptors()
      {
      }



    public override void CreateTableExtension()
      {
      // The null check skips the call once an extension exists. Otherwise the global
      // TableExtensions registry is asked for the Task extension, with this instance passed in.
      if((object)_TableExtension==null) {
        context.global.TableExtensions.GetInstance_Task(this);
        };
      }



    public override void DefineConstraints()
      {
      // The asset foreign key is declared only when sqldatabase.IsLicense is true.
      // JoinSearchTables uses the same flag for the asset join.
      if(sqldatabase.IsLicense)
        {
        DefineConstraint_Foreign(AssetId,"TB050542","CL050543");
        };
        // These foreign keys are declared in every case. EventId and ProductId get no foreign key
        // in this method even though they have outer joins.
        DefineConstraint_Foreign(ProjectId,"TB049554","CL049556");
        DefineConstraint_Foreign(ProjectCategoryId,"TB021521","CL021518");
        // The assigned, author and client voter columns all reference the same target table and
        // column pair.
        DefineConstraint_Foreign(AssignVoterId,"TB005498","CL005500");
        DefineConstraint_Foreign(AuthorVoterId,"TB005498","CL005500");
        DefineConstraint_Foreign(ClientVoterId,"TB005498","CL005500");
      if(sqldatabase.IsLicense)
        {
        // The release foreign key, like the asset one, exists only under IsLicense.
        DefineConstraint_Foreign(ReleaseId,"TB021511","CL021512");
        };
        DefineConstraint_Foreign(TaskRecurrenceCycleId,"TB049748","CL049750");
        DefineConstraint_Foreign(TaskStatusId,"TB049699","CL049701");
        // Each unique constraint pairs the identity TaskId with one reference column: project,
        // project category and client voter.
        DefineConstraint_Unique(TaskId,ProjectId);
        DefineConstraint_Unique(TaskId,ProjectCategoryId);
        DefineConstraint_Unique(TaskId,ClientVoterId);
      }



    /// <summary>
    /// Builds a correlated scalar subquery that totals TimeLog hours for the current task. The
    /// result becomes the SQL behind the ActualHours virtual column.
    /// </summary>
    public string GetDerivation_ActualHours(
      )
      {
      string strRet;
      string strWhere;
      
      // A TimeLog table object created only to borrow its column names and FROM clause. It is
      // never queried through this instance.
      var sqltable = new TrlCore_SqlTable_TimeLog(context);
      // Relates TimeLog's TaskId descriptor to this table's TaskId descriptor with "=", which ties
      // each subquery evaluation to the outer Task row.
      strWhere=ExtCore_SqlTable.StringFromRelation(context,sqltable.TaskId,"=",TaskId);
      
      // The resulting shape is "(SELECT SUM (<Hours col>) <FROM clause> WHERE <relation>)". The
      // parentheses let it sit in a select list as a scalar. In SQL, SUM over no matching rows
      // yields NULL, so a task with no time logs gets NULL rather than 0.
      strRet="("+
        "SELECT SUM ("+sqltable.Hours.SqlColName+") "+
        sqltable.GetSql_FromClause()+
        " WHERE "+strWhere+")";
      
      // Hands the finished SQL and a source location to a TrlCore_Util helper. strRet is returned
      // unchanged afterwards.
      TrlCore_Util.SQLDerivationStringToTextFile_MarkOnly(context,strRet,
        ExtCore_Debug.GetSourceLoc(
         "GetDerivation_ActualHours",
         @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Task.CS",
          724));
     return strRet;
      }

    /// <summary>
    /// Produces a SQL CASE expression over the TaskStatusId column. This expression is the
    /// derivation for the StartResume virtual column.
    /// </summary>
    public string GetDerivation_StartResume(
      )
      {
      string strRet;
      
      // Status id 21672 maps to 'Start' and 21673 maps to 'Resume'. Every other value, including a
      // NULL status, falls to the ELSE branch. The ids are formatted into the SQL text as
      // literals, not bound as parameters.
      strRet="CASE "+TaskStatusId.SqlColName+
        " WHEN "+21672.ToString()+" THEN 'Start'"+
        " WHEN "+21673.ToString()+" THEN 'Resume'"+
        " ELSE '' END";
      
      return strRet;
      }



    [AutoUpdate ()]
    protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo(
      )
      {
      // Uses GetType() rather than the static type, so a subclass reports its own members too.
      // GetProperties() with no flags returns public properties, while the fields call asks for
      // both public and non-public instance fields, which covers the protected descriptor backing
      // fields.
      var ret=(props:GetType().GetProperties(),
       fields:GetType().GetFields(
        BindingFlags.Instance|BindingFlags.NonPublic|BindingFlags.Public));
      return ret;
      }


    /// <summary>
    /// The only inner join. Once it is applied, tasks without a matching project drop out of the
    /// result, unlike the outer joins below.
    /// </summary>
    [AutoUpdate ()]
    [JoinInner ()]
    [JoinLinkage ("ProjectId","ProjectId")]
    [JoinTableReference ("sqlproject")]
    [JoinIdentity ("Task_Project")]
    public TrlCore_SqlTable_Project Join_Project(
      )
      {
      // Throws if sqlproject is already set, so calling this twice, or calling it after
      // JoinSearchTables has already joined the project, raises an ExtCore_Exception.
      if(sqlproject!=null) { throw new ExtCore_Exception("redundant join request",
      @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Task.CS","Join_Project",
      intLineNumber:754); };
      
      // The joined table shares this table's context.
      sqlproject=new TrlCore_SqlTable_Project(context);
      
      // Registers the join under id 49681, linking this table's ProjectId to the project table's
      // ProjectId. The new table is returned so the caller can reference its columns or chain
      // further joins.
      base.Join(49681,sqlproject,ProjectId,sqlproject.ProjectId);
      return sqlproject;
      }


    /// <summary>
    /// This outer join and the ones after it keep task rows whose reference is NULL or unmatched.
    /// Each follows the same guard, create, register and return steps as Join_Project.
    /// </summary>
    [AutoUpdate ()]
    [JoinOuter ()]
    [JoinLinkage ("AssetId","AssetId")]
    [JoinTableReference ("sqlasset")]
    [JoinIdentity ("Task_Asset")]
    public TrlCore_SqlTable_Asset JoinOuter_Asset(
      )
      {
      if(sqlasset!=null) { throw new ExtCore_Exception("redundant join request",
      @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Task.CS","JoinOuter_Asset",
      intLineNumber:771); };
      
      sqlasset=new TrlCore_SqlTable_Asset(context);
      
      base.JoinOuter(51416,sqlasset,AssetId,sqlasset.AssetId);
      return sqlasset;
      }


    [AutoUpdate ()]
    [JoinOuter ()]
    [JoinLinkage ("EventId","EventId")]
    [JoinTableReference ("sqlevent")]
    [JoinIdentity ("Task_Event")]
    public TrlCore_SqlTable_Event JoinOuter_Event(
      )
      {
      if(sqlevent!=null) { throw new ExtCore_Exception("redundant join request",
      @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Task.CS","JoinOuter_Event",
      intLineNumber:788); };
      
      sqlevent=new TrlCore_SqlTable_Event(context);
      
      base.JoinOuter(53745,sqlevent,EventId,sqlevent.EventId);
      return sqlevent;
      }


    [AutoUpdate ()]
    [JoinOuter ()]
    [JoinLinkage ("ProductId","ProductId")]
    [JoinTableReference ("sqlproduct")]
    [JoinIdentity ("Task_Product")]
    public TrlCore_SqlTable_ProductInternal JoinOuter_Product(
      )
      {
      if(sqlproduct!=null) { throw new ExtCore_Exception("redundant join request",
      @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Task.CS","JoinOuter_Product",
      intLineNumber:805); };
      
      sqlproduct=new TrlCore_SqlTable_ProductInternal(context);
      
      base.JoinOuter(53645,sqlproduct,ProductId,sqlproduct.ProductId);
      return sqlproduct;
      }


    [AutoUpdate ()]
    [JoinOuter ()]
    [JoinLinkage ("ProjectCategoryId","ProjectCategoryId")]
    [JoinTableReference ("sqlprojectcategory")]
    [JoinIdentity ("Task_Category")]
    public TrlCore_SqlTable_ProjectCategory JoinOuter_ProjectCategory(
      )
      {
      if(sqlprojectcategory!=null) { throw new ExtCore_Exception("redundant join request",
      @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Task.CS","JoinOuter_ProjectCategory",
      intLineNumber:822); };
      
      sqlprojectcategory=new TrlCore_SqlTable_ProjectCategory(context);
      
      base.JoinOuter(49682,sqlprojectcategory,ProjectCategoryId,sqlprojectcategory.ProjectCategoryId);
      return sqlprojectcategory;
      }


    [AutoUpdate ()]
    [JoinOuter ()]
    [JoinLinkage ("ReleaseId","ReleaseId")]
    [JoinTableReference ("sqlrelease")]
    [JoinIdentity ("Task_Release")]
    public TrlCore_SqlTable_ProductRelease JoinOuter_Release(
      )
      {
      if(sqlrelease!=null) { throw new ExtCore_Exception("redundant join request",
      @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Task.CS","JoinOuter_Release",
      intLineNumber:839); };
      
      sqlrelease=new TrlCore_SqlTable_ProductRelease(context);
      
      base.JoinOuter(53646,sqlrelease,ReleaseId,sqlrelease.ReleaseId);
      return sqlrelease;
      }


    [AutoUpdate ()]
    [JoinOuter ()]
    [JoinLinkage ("TaskRecurrenceCycleId","TaskRecurrenceCycleId")]
    [JoinTableReference ("sqltaskrecurrencecycle")]
    [JoinIdentity ("Task_TaskRecurrenceCycle")]
    public TrlCore_SqlTable_TaskRecurrenceCycle JoinOuter_TaskRecurrenceCycle(
      )
      {
      if(sqltaskrecurrencecycle!=null) { throw new ExtCore_Exception("redundant join request",
      @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Task.CS","JoinOuter_TaskRecurrenceCycle",
      intLineNumber:856); };
      
      sqltaskrecurrencecycle=new TrlCore_SqlTable_TaskRecurrenceCycle(context);
      
      base.JoinOuter(49757,sqltaskrecurrencecycle,TaskRecurrenceCycleId,sqltaskrecurrencecycle.TaskRecurrenceCycleId);
      return sqltaskrecurrencecycle;
      }


    [AutoUpdate ()]
    [JoinOuter ()]
    [JoinLinkage ("TaskStatusId","TaskStatusId")]
    [JoinTableReference ("sqltaskstatus")]
    [JoinIdentity ("Task_TaskStatus")]
    public TrlCore_SqlTable_TaskStatus JoinOuter_TaskStatus(
      )
      {
      if(sqltaskstatus!=null) { throw new ExtCore_Exception("redundant join request",
      @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Task.CS","JoinOuter_TaskStatus",
      intLineNumber:873); };
      
      sqltaskstatus=new TrlCore_SqlTable_TaskStatus(context);
      
      base.JoinOuter(49702,sqltaskstatus,TaskStatusId,sqltaskstatus.TaskStatusId);
      return sqltaskstatus;
      }


    /// <summary>
    /// The three voter joins all target TrlCore_SqlTable_Voter and link the voter column to its
    /// ContactId. Each sets a different TableNameAs so the same table can appear three times in one
    /// query without alias clashes.
    /// </summary>
    [AutoUpdate ()]
    [JoinOuter ()]
    [JoinLinkage ("AssignVoterId","ContactId")]
    [JoinTableReference ("sqlvoterAssign")]
    [JoinIdentity ("Task_Voter_Assign")]
    [JoinTableNameAs ("Voter_Assign")]
    public TrlCore_SqlTable_Voter JoinOuter_Voter_Assign(
      )
      {
      if(sqlvoterAssign!=null) { throw new ExtCore_Exception("redundant join request",
      @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Task.CS","JoinOuter_Voter_Assign",
      intLineNumber:891); };
      
      sqlvoterAssign=new TrlCore_SqlTable_Voter(context);
      // The alias must be set before base.JoinOuter registers the table, so the join is built
      // under this name.
      sqlvoterAssign.TableNameAs="TB049698";
      
      base.JoinOuter(49696,sqlvoterAssign,AssignVoterId,sqlvoterAssign.ContactId);
      return sqlvoterAssign;
      }


    [AutoUpdate ()]
    [JoinOuter ()]
    [JoinLinkage ("AuthorVoterId","ContactId")]
    [JoinTableReference ("sqlvoterAuthor")]
    [JoinIdentity ("Task_Voter_Author")]
    [JoinTableNameAs ("Voter_Author")]
    public TrlCore_SqlTable_Voter JoinOuter_Voter_Author(
      )
      {
      if(sqlvoterAuthor!=null) { throw new ExtCore_Exception("redundant join request",
      @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Task.CS","JoinOuter_Voter_Author",
      intLineNumber:910); };
      
      sqlvoterAuthor=new TrlCore_SqlTable_Voter(context);
      sqlvoterAuthor.TableNameAs="TB049697";
      
      base.JoinOuter(49695,sqlvoterAuthor,AuthorVoterId,sqlvoterAuthor.ContactId);
      return sqlvoterAuthor;
      }


    [AutoUpdate ()]
    [JoinOuter ()]
    [JoinLinkage ("ClientVoterId","ContactId")]
    [JoinTableReference ("sqlvoterClient")]
    [JoinIdentity ("Task_Voter_Client")]
    [JoinTableNameAs ("Voter_Client")]
    public TrlCore_SqlTable_Voter JoinOuter_Voter_Client(
      )
      {
      if(sqlvoterClient!=null) { throw new ExtCore_Exception("redundant join request",
      @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_Task.CS","JoinOuter_Voter_Client",
      intLineNumber:929); };
      
      sqlvoterClient=new TrlCore_SqlTable_Voter(context);
      sqlvoterClient.TableNameAs="TB047592";
      
      base.JoinOuter(49759,sqlvoterClient,ClientVoterId,sqlvoterClient.ContactId);
      return sqlvoterClient;
      }



    /// <summary>
    /// Runs the joins used for searching, in a fixed order. Because every join method refuses a
    /// second call, this method can run only once per instance, and only if none of these joins was
    /// requested beforehand.
    /// </summary>
    public override void JoinSearchTables()
      {
      JoinOuter_Event();
      // The project, category, product, release and asset joins happen only under IsLicense.
      // Without it, the inner project join is skipped, so unlicensed searches do not filter out
      // tasks that have no project.
      if(sqldatabase.IsLicense)
        {
        Join_Project();
        JoinOuter_ProjectCategory();
        JoinOuter_Product();
        JoinOuter_Release();
        JoinOuter_Asset();
        };
        // The assigned and author voter joins run whether or not IsLicense is true.
        JoinOuter_Voter_Assign();
        JoinOuter_Voter_Author();
      if(sqldatabase.IsLicense)
        {
        JoinOuter_Voter_Client();
        // Reads sqlvoterClient and then sqlvoterClient.sqlorg right after the preceding joins, so
        // these three calls must stay in this order and inside the same IsLicense block.
        sqlvoterClient.JoinOuter_Organization();
        sqlvoterClient.sqlorg.JoinOuter_MetaDatabase();
        };
        // The recurrence-cycle and task-status joins always run, last.
        JoinOuter_TaskRecurrenceCycle();
        JoinOuter_TaskStatus();
      }



    /// <summary>
    /// Intentionally empty override. Loading through the connection adds no Task-specific step.
    /// </summary>
    public override void Load(
      ExtCore_SqlConn sqlconn
      )
      {
      }


    /// <summary>
    /// Builds a SELECT filtered on AssignVoterId equal to the given parameter. It stores the SQL
    /// text in strSql and returns it.
    /// </summary>
    public string SelectRowsForAssignee(
      ExtCore_SqlParm sqlparmVoterId,
      string strOrder
      )
      {
      
      Where(AssignVoterId,"=",sqlparmVoterId);
      
      // A null order defaults to the TaskId column's SqlColName. Any non-null string is stored
      // verbatim as the ORDER BY text.
      if(strOrder==null) { strOrder=TaskId.SqlColName; };
      this.strOrder=strOrder;
      
      // SetSqlSelect must come after the Where and strOrder assignments, because they feed the SQL
      // it generates.
      SetSqlSelect();
      return strSql;
      }


    /// <summary>
    /// Filters on ProjectCategoryId. It takes no order argument and always orders by TaskId through
    /// SetOrder.
    /// </summary>
    public string SelectRowsForCategory(
      ExtCore_SqlParm sqlparmCategoryId
      )
      {
      Where(ProjectCategoryId,"=",sqlparmCategoryId);
      SetOrder(TaskId);
      
      SetSqlSelect();
      return strSql;
      }


    /// <summary>
    /// Same steps as SelectRowsForAssignee, filtering on ProjectId instead.
    /// </summary>
    public string SelectRowsForProject(
      ExtCore_SqlParm sqlparmProjectId,
      string strOrder
      )
      {
      
      Where(ProjectId,"=",sqlparmProjectId);
      
      if(strOrder==null) { strOrder=TaskId.SqlColName; };
      this.strOrder=strOrder;
      
      SetSqlSelect();
      return strSql;
      }


    /// <summary>
    /// Same steps, filtering on ReleaseId.
    /// </summary>
    public string SelectRowsForRelease(
      ExtCore_SqlParm sqlparmReleaseId,
      string strOrder
      )
      {
      
      Where(ReleaseId,"=",sqlparmReleaseId);
      
      // The default order here is the raw column name constant _CL_TaskId ("CL021503"), where the
      // assignee and project variants use TaskId.SqlColName.
      if(strOrder==null) { strOrder=_CL_TaskId; };
      this.strOrder=strOrder;
      
      SetSqlSelect();
      return strSql;
      }



    public override void SetTableInfo()
      {
      // The table id 21502 and the table name "TB021502" follow the same zero-padded pattern as
      // the column constants.
      TableName="TB021502";
      TableId=21502;
      ViewName="viewTask";
      DisplayName="Task";
      SymbolicName="Task";
      TriggersSupplied=true;
      // SqlInitialize runs last, after the names, ids and TriggersSupplied are assigned, so it
      // sees the final table settings.
      SqlInitialize();
      }

    }


  }
