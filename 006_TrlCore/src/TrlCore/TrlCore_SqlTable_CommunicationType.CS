namespace TrlCore
  {
  /***************************************************************************/
  [ExtCore.SqlTable
    (
    )]

  [ExtCore.AutoUpdate]

  public class TrlCore_SqlTable_CommunicationType : TrlCore_SqlTable
    {
    public new TrlCore_Context context { get => base.context; }

    /*******************************************************************************/
    public TrlCore_SqlTable_CommunicationType (TrlCore_Context context)
     : base (context)
      {
      }

    /*******************************************************************************/
    public TrlCore_SqlTable_CommunicationType (TrlCore_Context context, bool flgSelect)
     : base (context, flgSelect)
      {
      }

    /*******************************************************************************/
    public TrlCore_SqlTable_CommunicationType
      (
      TrlCore_Context context,
      ExtCore.ExtCore_SqlDatabase sqldatabase
      )
     : base (context, sqldatabase)
      {
      }

    /*******************************************************************************/
    public TrlCore_SqlTable_CommunicationType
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
    protected ExtCore.ExtCore_DescInteger _CommunicationTypeId;
    protected ExtCore.ExtCore_DescString _CommunicationType;
    protected ExtCore.ExtCore_DescString _CommunicationTypeCode;

    public const int _ID_CommunicationType = 11357;
    public const int _ID_CommunicationTypeCode = 11358;
    public const int _ID_CommunicationTypeId = 11359;

    public const string _CL_CommunicationType = "CL011357";
    public const string _CL_CommunicationTypeCode = "CL011358";
    public const string _CL_CommunicationTypeId = "CL011359";

    [ExtCore.ColumnDescriptor
      (
      )]
    [ExtCore.IdentityKey
      (
      )]
    public ExtCore.ExtCore_DescInteger CommunicationTypeId
      {
      get
        {

        if (_CommunicationTypeId == null)
          _CommunicationTypeId = CreateDescInteger_Identity
           (
           _ID_CommunicationTypeId,
           _CL_CommunicationTypeId,
           nameof (CommunicationTypeId)
           );

        return _CommunicationTypeId;
        }
      }
    /******************************************************************************/
    [ExtCore.ColumnDescriptor
      (
      )]
    public ExtCore.ExtCore_DescString CommunicationType
      {
      get
        {

        if (_CommunicationType == null)
          _CommunicationType = CreateDescString
           (
           _ID_CommunicationType,
           _CL_CommunicationType,
           nameof (CommunicationType),
           40
           );

        return _CommunicationType;
        }
      }
    /******************************************************************************/
    [ExtCore.ColumnDescriptor
      (
      )]
    public ExtCore.ExtCore_DescString CommunicationTypeCode
      {
      get
        {

        if (_CommunicationTypeCode == null)
          _CommunicationTypeCode = CreateDescString
           (
           _ID_CommunicationTypeCode,
           _CL_CommunicationTypeCode,
           nameof (CommunicationTypeCode),
           2
           );

        return _CommunicationTypeCode;
        }
      }
    /******************************************************************************/
    public override void CreateDescriptors ()
      {
      }

    /******************************************************************************/
    public override string GetDescription ()
      {
      return CommunicationType.Text + " [" + RecordID.ToString () + "]";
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
        Load_Detail (sqlconn, 1, "Direct Mail", "DM");
        Load_Detail (sqlconn, 2, "Telephone", "TP");
        Load_Detail (sqlconn, 3, "Telegram", "TM");
        Load_Detail (sqlconn, 4, "Other", "O");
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
      CommunicationTypeId.Data = intTypeId;
      CommunicationType.Text = strType;
      CommunicationTypeCode.Text = strTypeCode;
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
      TableName = "TB011360";
      TableId = 11360;
      ViewName = "viewCommunicationType";
      DisplayName = "Communication Type";
      SymbolicName = "CommunicationType";
      TriggersSupplied = true;
      SqlInitialize ();
      }
    }
  }
