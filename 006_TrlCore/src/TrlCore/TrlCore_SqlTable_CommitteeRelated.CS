namespace TrlCore
  {
  /*********************************************************************************/
  [ExtCore.SqlTable
    (
    )]

  [ExtCore.AutoUpdate]

  public class TrlCore_SqlTable_CommitteeRelated : TrlCore_SqlTable
    {
    public new TrlCore_Context context { get => base.context; }

    /*******************************************************************************/
    public TrlCore_SqlTable_CommitteeRelated (TrlCore_Context context)
     : base (context)
      {
      }

    /*******************************************************************************/
    public TrlCore_SqlTable_CommitteeRelated (TrlCore_Context context, bool flgSelect)
     : base (context, flgSelect)
      {
      }

    /*******************************************************************************/
    public TrlCore_SqlTable_CommitteeRelated
      (
      TrlCore_Context context,
      ExtCore.ExtCore_SqlDatabase sqldatabase
      )
     : base (context, sqldatabase)
      {
      }

    /*******************************************************************************/
    public TrlCore_SqlTable_CommitteeRelated
      (
      TrlCore_Context context,
      ExtCore.ExtCore_SqlDatabase sqldatabase,
      bool flgSelect
      )
     : base (context, sqldatabase, flgSelect)
      {
      }

    /******************************************************************************/
    private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData =
      new ExtCore.ExtCore_SqlTableStaticData ();

    public override ExtCore.ExtCore_SqlTableStaticData StaticData
      => _StaticData;

    /******************************************************************************/
    protected ExtCore.ExtCore_DescInteger _CommitteeRelationshipId;
    protected ExtCore.ExtCore_DescInteger _Id;
    protected ExtCore.ExtCore_DescInteger _ParentCommitteeId;
    protected ExtCore.ExtCore_DescInteger _RelatedChildCommitteeId;

    public const int _ID_CommitteeRelationshipId = 48903;
    public const int _ID_Id = 45648;
    public const int _ID_ParentCommitteeId = 45650;
    public const int _ID_RelatedChildCommitteeId = 45649;

    public const string _CL_CommitteeRelationshipId = "CL048903";
    public const string _CL_Id = "CL045648";
    public const string _CL_ParentCommitteeId = "CL045650";
    public const string _CL_RelatedChildCommitteeId = "CL045649";

    [ExtCore.ColumnDescriptor
      (
      )]
    public ExtCore.ExtCore_DescInteger CommitteeRelationshipId
      {
      get
        {

        if (_CommitteeRelationshipId == null)
          {
          _CommitteeRelationshipId = CreateDescInteger
           (
           _ID_CommitteeRelationshipId,
           _CL_CommitteeRelationshipId,
           nameof (CommitteeRelationshipId)
           );

          _CommitteeRelationshipId.NullAllowed = true;
          }

        return _CommitteeRelationshipId;
        }
      }
    /******************************************************************************/
    [ExtCore.IdentityKey
      (
      )]
    [ExtCore.ColumnDescriptor
      (
      )]
    public ExtCore.ExtCore_DescInteger Id
      {
      get
        {

        if (_Id == null)
          _Id = CreateDescInteger_Identity
           (
           _ID_Id,
           _CL_Id,
           nameof (Id)
           );

        return _Id;
        }
      }
    /******************************************************************************/
    [ExtCore.ColumnDescriptor
      (
      )]
    public ExtCore.ExtCore_DescInteger ParentCommitteeId
      {
      get
        {

        if (_ParentCommitteeId == null)
          {
          _ParentCommitteeId = CreateDescInteger
           (
           _ID_ParentCommitteeId,
           _CL_ParentCommitteeId,
           nameof (ParentCommitteeId)
           );

          _ParentCommitteeId.EntityName = "RelatedCommitteeId";
          }

        return _ParentCommitteeId;
        }
      }
    /******************************************************************************/
    [ExtCore.ColumnDescriptor
      (
      )]
    public ExtCore.ExtCore_DescInteger RelatedChildCommitteeId
      {
      get
        {

        if (_RelatedChildCommitteeId == null)
          {
          _RelatedChildCommitteeId = CreateDescInteger
           (
           _ID_RelatedChildCommitteeId,
           _CL_RelatedChildCommitteeId,
           nameof (RelatedChildCommitteeId)
           );

          _RelatedChildCommitteeId.EntityName = "CommitteeId";
          }

        return _RelatedChildCommitteeId;
        }
      }
    /******************************************************************************/
    public override void CreateDescriptors ()
      {
      }

    /******************************************************************************/
    public override void DefineConstraints ()
      {
      DefineConstraint_Foreign
       (
       ParentCommitteeId,
       "TB009974",
       "CL010006"
       );

      DefineConstraint_Foreign
       (
       RelatedChildCommitteeId,
       "TB009974",
       "CL010006"
       );

      DefineConstraint_Foreign
       (
       CommitteeRelationshipId,
       "TB048904",
       "CL048905"
       );
      }

    /******************************************************************************/
    [ExtCore.AutoUpdate
      (
      )]
    protected override
      (
      System.Reflection.PropertyInfo [],
      System.Reflection.FieldInfo []
      )
      GetReflectionInfo ()
      {
      return
       (
       GetType ().GetProperties (),
       GetType ().GetFields
        (
        System.Reflection.BindingFlags.NonPublic |
        System.Reflection.BindingFlags.Public |
        System.Reflection.BindingFlags.Instance
        )
       );
      }

    /******************************************************************************/
    public TrlCore_SqlTable_Committee sqlcommitteeChild;

    [ExtCore.AutoUpdate
      (
      )]
    [ExtCore.JoinInner ()]
    [ExtCore.JoinLinkage ("RelatedChildCommitteeId", "CommitteeId")]
    [ExtCore.JoinTableReference (nameof (sqlcommitteeChild))]

    public TrlCore_SqlTable_Committee Join_ChildCommittee ()
      {
      if (sqlcommitteeChild != null)
        throw new ExtCore.ExtCore_Exception
          (
          "redundant join request",
          @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_CommitteeRelated.CS",
          "Join_ChildCommittee",
          129
          );

      sqlcommitteeChild = new TrlCore_SqlTable_Committee (context );

      base.Join
       (
       sqlcommitteeChild,
       RelatedChildCommitteeId.SqlColName,
       sqlcommitteeChild.CommitteeId.SqlColName
       );

      return sqlcommitteeChild;
      }

    /******************************************************************************/
    public TrlCore_SqlTable_Committee sqlcommitteeParent;

    [ExtCore.AutoUpdate
      (
      )]
    [ExtCore.JoinInner ()]
    [ExtCore.JoinLinkage ("ParentCommitteeId", "CommitteeId")]
    [ExtCore.JoinTableReference (nameof (sqlcommitteeParent))]

    public TrlCore_SqlTable_Committee Join_ParentCommittee ()
      {
      if (sqlcommitteeParent != null)
        throw new ExtCore.ExtCore_Exception
          (
          "redundant join request",
          @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_CommitteeRelated.CS",
          "Join_ParentCommittee",
          145
          );

      sqlcommitteeParent = new TrlCore_SqlTable_Committee (context );

      base.Join
       (
       sqlcommitteeParent,
       ParentCommitteeId.SqlColName,
       sqlcommitteeParent.CommitteeId.SqlColName
       );

      return sqlcommitteeParent;
      }

    /******************************************************************************/
    public TrlCore_SqlTable_CommitteeRelationship sqlcommitteerelationship;

    [ExtCore.AutoUpdate
      (
      )]
    [ExtCore.JoinOuter ()]
    [ExtCore.JoinLinkage ("CommitteeRelationshipId", "CommitteeRelationshipId")]
    [ExtCore.JoinTableReference (nameof (sqlcommitteerelationship))]
    [ExtCore.JoinIdentity ("CommitteeRelated_CommitteeRelationship")]

    public TrlCore_SqlTable_CommitteeRelationship JoinOuter_CommitteeRelationship ()
      {
      if (sqlcommitteerelationship != null)
        throw new ExtCore.ExtCore_Exception
          (
          "redundant join request",
          @"C:\Users\devuser\source\repos\Ext.TrailBlazer\Ext.TrlCore\TrlCore\Source\TrlCore_SqlTable\TrlCore_SqlTable_CommitteeRelated.CS",
          "JoinOuter_CommitteeRelationship",
          162
          );

      sqlcommitteerelationship = new TrlCore_SqlTable_CommitteeRelationship (context );

      base.JoinOuter
       (
       48912,
       sqlcommitteerelationship,
       CommitteeRelationshipId,
       sqlcommitteerelationship.CommitteeRelationshipId
       );

      return sqlcommitteerelationship;
      }

    /******************************************************************************/
    public override void Load (ExtCore.ExtCore_SqlConn sqlconn)
      {
      }

    /******************************************************************************/
    public void Load_Detail
      (
      ExtCore.ExtCore_SqlConn sqlconn,
      string strLabel
      )
      {
      }

    /*****************************************************************************/
    public string SelectRowsForParentCommittee
      (
      ExtCore.ExtCore_SqlParm sqlparmParentCommitteeId
      )
      {
      base.Where
       (
       ParentCommitteeId,
       "=",
       sqlparmParentCommitteeId
       );

      base.SetSqlSelect ();
      return strSql;
      }

    /******************************************************************************/
    public override void SetTableInfo ()
      {
      TableName = "TB045647";
      TableId = 45647;
      DisplayName = "Related Committee";
      SymbolicName = "CommitteeRelated";
      ViewName = "viewRelatedCommittee";
      TriggersSupplied = true;
      SqlInitialize ();
      }
    }
  }
