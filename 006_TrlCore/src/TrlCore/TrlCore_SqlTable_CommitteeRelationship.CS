namespace TrlCore
  {
  /***************************************************************************/
  [ExtCore.SqlTable
    (
    )]

  [ExtCore.AutoUpdate]

  public class TrlCore_SqlTable_CommitteeRelationship : TrlCore_SqlTable
    {
    public new TrlCore_Context context { get => base.context; }

    /*******************************************************************************/
    public TrlCore_SqlTable_CommitteeRelationship (TrlCore_Context context)
     : base (context)
      {
      }

    /*******************************************************************************/
    public TrlCore_SqlTable_CommitteeRelationship (TrlCore_Context context, bool flgSelect)
     : base (context, flgSelect)
      {
      }

    /*******************************************************************************/
    public TrlCore_SqlTable_CommitteeRelationship
      (
      TrlCore_Context context,
      ExtCore.ExtCore_SqlDatabase sqldatabase
      )
     : base (context, sqldatabase)
      {
      }

    /*******************************************************************************/
    public TrlCore_SqlTable_CommitteeRelationship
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
    protected ExtCore.ExtCore_DescString _RelationshipCode;
    protected ExtCore.ExtCore_DescString _RelationshipDescription;

    public const int _ID_CommitteeRelationshipId = 48905;
    public const int _ID_RelationshipCode = 48906;
    public const int _ID_RelationshipDescription = 48907;

    public const string _CL_CommitteeRelationshipId = "CL048905";
    public const string _CL_RelationshipCode = "CL048906";
    public const string _CL_RelationshipDescription = "CL048907";

    [ExtCore.ColumnDescriptor
      (
      )]
    [ExtCore.IdentityKey
      (
      )]
    public ExtCore.ExtCore_DescInteger CommitteeRelationshipId
      {
      get
        {

        if (_CommitteeRelationshipId == null)
          _CommitteeRelationshipId = CreateDescInteger_Identity
           (
           _ID_CommitteeRelationshipId,
           _CL_CommitteeRelationshipId,
           nameof (CommitteeRelationshipId)
           );

        return _CommitteeRelationshipId;
        }
      }
    /******************************************************************************/
    [ExtCore.ColumnDescriptor
      (
      )]
    public ExtCore.ExtCore_DescString RelationshipCode
      {
      get
        {

        if (_RelationshipCode == null)
          _RelationshipCode = CreateDescString
           (
           _ID_RelationshipCode,
           _CL_RelationshipCode,
           nameof (RelationshipCode),
           3
           );

        return _RelationshipCode;
        }
      }
    /******************************************************************************/
    [ExtCore.ColumnDescriptor
      (
      )]
    public ExtCore.ExtCore_DescString RelationshipDescription
      {
      get
        {

        if (_RelationshipDescription == null)
          _RelationshipDescription = CreateDescString
           (
           _ID_RelationshipDescription,
           _CL_RelationshipDescription,
           nameof (RelationshipDescription),
           255
           );

        return _RelationshipDescription;
        }
      }
    /******************************************************************************/
    public override void CreateDescriptors ()
      {
      }

    /******************************************************************************/
    public override void DefineConstraints ()
      {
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
    public override void Load (ExtCore.ExtCore_SqlConn sqlconn)
      {
      SetIdentityInsert (sqlconn, true);

      try
        {
        Load_Detail (sqlconn, 48908, "JFR", "Joint Fundraising Participant");

        Load_Detail (sqlconn, 48909, "LPS", "Leadership PAC Sponsor");

        Load_Detail (sqlconn, 48910, "AFF", "Affiliated Committee");

        Load_Detail (sqlconn, 48911, "ORG", "Connected Organization");
        }

      finally
        {
        SetIdentityInsert (sqlconn, false);
        }
      }

    /******************************************************************************/
    public void Load_Detail
      (
      ExtCore.ExtCore_SqlConn sqlconn,
      int intId,
      string strCode,
      string strDescription
      )
      {
      base.SqlInitialize ();
      CommitteeRelationshipId.Data = intId;
      RelationshipCode.Text = strCode;
      RelationshipDescription.Text = strDescription;
      SqlInsert (sqlconn);
      }

    /******************************************************************************/
    /******************************************************************************/
    [ExtCore.AutoUpdate
      (
      )]
    public override void RegisterTableReferences ()
      {
      }

    /******************************************************************************/
    public override void SetTableInfo ()
      {
      TableName = "TB048904";
      TableId = 48904;
      ViewName = "viewCommitteeRelationship";
      DisplayName = "Committee Relationship";
      SymbolicName = "CommitteeRelationship";
      TriggersSupplied = true;
      SqlInitialize ();
      }
    }
  }
