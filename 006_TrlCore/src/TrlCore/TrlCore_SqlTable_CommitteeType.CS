namespace TrlCore
  {
  /****************************************************************************/
  [ExtCore.SqlTable
    (
    )]

  [ExtCore.AutoUpdate]

  public class TrlCore_SqlTable_CommitteeType : TrlCore_SqlTable
    {
    public new TrlCore_Context context { get => base.context; }

    /*******************************************************************************/
    public TrlCore_SqlTable_CommitteeType (TrlCore_Context context)
     : base (context)
      {
      }

    /*******************************************************************************/
    public TrlCore_SqlTable_CommitteeType (TrlCore_Context context, bool flgSelect)
     : base (context, flgSelect)
      {
      }

    /*******************************************************************************/
    public TrlCore_SqlTable_CommitteeType
      (
      TrlCore_Context context,
      ExtCore.ExtCore_SqlDatabase sqldatabase
      )
     : base (context, sqldatabase)
      {
      }

    /*******************************************************************************/
    public TrlCore_SqlTable_CommitteeType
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

    /*******************************************************************************/
    protected ExtCore.ExtCore_DescInteger _CommitteeTypeId;
    protected ExtCore.ExtCore_DescString _CommitteeType;
    protected ExtCore.ExtCore_DescString _CommitteeTypeCode;

    public const int _ID_CommitteeType = 11413;
    public const int _ID_CommitteeTypeCode = 11414;
    public const int _ID_CommitteeTypeId = 11415;

    public const string _CL_CommitteeType = "CL011413";
    public const string _CL_CommitteeTypeCode = "CL011414";
    public const string _CL_CommitteeTypeId = "CL011415";

    [ExtCore.ColumnDescriptor
      (
      )]
    [ExtCore.IdentityKey
      (
      )]
    public ExtCore.ExtCore_DescInteger CommitteeTypeId
      {
      get
        {

        if (_CommitteeTypeId == null)
          _CommitteeTypeId = CreateDescInteger_Identity
           (
           _ID_CommitteeTypeId,
           _CL_CommitteeTypeId,
           nameof (CommitteeTypeId)
           );

        return _CommitteeTypeId;
        }
      }
    /******************************************************************************/
    [ExtCore.ColumnDescriptor
      (
      )]
    public ExtCore.ExtCore_DescString CommitteeType
      {
      get
        {

        if (_CommitteeType == null)
          _CommitteeType = CreateDescString
           (
           _ID_CommitteeType,
           _CL_CommitteeType,
           nameof (CommitteeType),
           255
           );

        return _CommitteeType;
        }
      }
    /******************************************************************************/
    [ExtCore.ColumnDescriptor
      (
      )]
    public ExtCore.ExtCore_DescString CommitteeTypeCode
      {
      get
        {

        if (_CommitteeTypeCode == null)
          _CommitteeTypeCode = CreateDescString
           (
           _ID_CommitteeTypeCode,
           _CL_CommitteeTypeCode,
           nameof (CommitteeTypeCode),
           1
           );

        return _CommitteeTypeCode;
        }
      }
    /******************************************************************************/
    public override void CreateDescriptors ()
      {
      }

    /******************************************************************************/
    public override string GetDescription ()
      {
      return CommitteeType.Text + " [" + RecordID.ToString () + "]";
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
        if (context.global.ApplMode == 43957 ||
            context.global.ApplMode == 44182)
          {
          Load_Detail (sqlconn, 1, "Principal Campaign Committee", "A");

          Load_Detail (sqlconn, 2, "Non-Principal Authorized Committee", "B");

          Load_Detail (sqlconn, 3, "Non Authorized Single Candidate Committee", "C");

          Load_Detail
           (
           sqlconn,
           4,
           "National, State or Subordinate Party Committee",
           "D"
           );

          Load_Detail (sqlconn, 5, "Separate Segregated Fund", "E");

          Load_Detail (sqlconn, 6, "Multiple Federal Candidates Committee", "F");

          Load_Detail
           (
           sqlconn,
           7,
           "Independent Expenditure-Only Political Committee (Super PAC)",
           "G"
           );

          Load_Detail
           (
           sqlconn,
           8,
           "Political Committee With Both Contribution and Non-Contribution Accounts (Hybrid PAC)",
           "H"
           );

          Load_Detail
           (
           sqlconn,
           9,
           "Joint Fundraising Representative (At least one authorized)",
           "I"
           );

          Load_Detail
           (
           sqlconn,
           10,
           "Joint Fundraising Representative (None Authorized)",
           "J"
           );
          }

        else
          Load_Detail (sqlconn, 5, "Nonprofit", "E");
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
      int intTypeId,
      string strType,
      string strTypeCode
      )
      {
      base.SqlInitialize ();
      CommitteeTypeId.Data = intTypeId;
      CommitteeType.Text = strType;
      CommitteeTypeCode.Text = strTypeCode;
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
      TableName = "TB011412";
      TableId = 11412;
      ViewName = "viewCommitteeType";
      DisplayName = "Committee Type";
      SymbolicName = "CommitteeType";
      TriggersSupplied = true;
      SqlInitialize ();
      }
    }
  }
