namespace TrlCore
  {
  /***************************************************************************/
  [ExtCore.SqlTable
    (
    )]

  [ExtCore.AutoUpdate]

  public class TrlCore_SqlTable_CommunicationClass : TrlCore_SqlTable
    {
    public new TrlCore_Context context { get => base.context; }

    /*******************************************************************************/
    public TrlCore_SqlTable_CommunicationClass (TrlCore_Context context)
     : base (context)
      {
      }

    /*******************************************************************************/
    public TrlCore_SqlTable_CommunicationClass (TrlCore_Context context, bool flgSelect)
     : base (context, flgSelect)
      {
      }

    /*******************************************************************************/
    public TrlCore_SqlTable_CommunicationClass
      (
      TrlCore_Context context,
      ExtCore.ExtCore_SqlDatabase sqldatabase
      )
     : base (context, sqldatabase)
      {
      }

    /*******************************************************************************/
    public TrlCore_SqlTable_CommunicationClass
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
    protected ExtCore.ExtCore_DescInteger _CommunicationClassId;
    protected ExtCore.ExtCore_DescString _CommunicationClass;
    protected ExtCore.ExtCore_DescString _CommunicationClassCode;

    public const int _ID_CommunicationClass = 11362;
    public const int _ID_CommunicationClassCode = 11363;
    public const int _ID_CommunicationClassId = 11364;

    public const string _CL_CommunicationClass = "CL011362";
    public const string _CL_CommunicationClassCode = "CL011363";
    public const string _CL_CommunicationClassId = "CL011364";

    [ExtCore.ColumnDescriptor
      (
      )]
    [ExtCore.IdentityKey
      (
      )]
    public ExtCore.ExtCore_DescInteger CommunicationClassId
      {
      get
        {

        if (_CommunicationClassId == null)
          _CommunicationClassId = CreateDescInteger_Identity
           (
           _ID_CommunicationClassId,
           _CL_CommunicationClassId,
           nameof (CommunicationClassId)
           );

        return _CommunicationClassId;
        }
      }
    /******************************************************************************/
    [ExtCore.ColumnDescriptor
      (
      )]
    public ExtCore.ExtCore_DescString CommunicationClass
      {
      get
        {

        if (_CommunicationClass == null)
          _CommunicationClass = CreateDescString
           (
           _ID_CommunicationClass,
           _CL_CommunicationClass,
           nameof (CommunicationClass),
           50
           );

        return _CommunicationClass;
        }
      }
    /******************************************************************************/
    [ExtCore.ColumnDescriptor
      (
      )]
    public ExtCore.ExtCore_DescString CommunicationClassCode
      {
      get
        {

        if (_CommunicationClassCode == null)
          _CommunicationClassCode = CreateDescString
           (
           _ID_CommunicationClassCode,
           _CL_CommunicationClassCode,
           nameof (CommunicationClassCode),
           1
           );

        return _CommunicationClassCode;
        }
      }
    /******************************************************************************/
    public override void CreateDescriptors ()
      {
      }

    /******************************************************************************/
    public override string GetDescription ()
      {
      return CommunicationClass.Text + " [" + RecordID.ToString () + "]";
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
        Load_Detail (sqlconn, 1, "Executives", "E");
        Load_Detail (sqlconn, 2, "Stockholders", "S");
        Load_Detail (sqlconn, 3, "Members", "M");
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
      int intClassId,
      string strClass,
      string strClassCode
      )
      {
      base.SqlInitialize ();
      CommunicationClassId.Data = intClassId;
      CommunicationClass.Text = strClass;
      CommunicationClassCode.Text = strClassCode;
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
      TableName = "TB011361";
      TableId = 11361;
      ViewName = "viewCommunicationClass";
      DisplayName = "Communication Class";
      SymbolicName = "CommunicationClass";
      TriggersSupplied = true;
      SqlInitialize ();
      }
    }
  }
