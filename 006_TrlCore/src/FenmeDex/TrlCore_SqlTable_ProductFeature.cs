using System.Reflection;
using ExtCore;

namespace TrlCore
{
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_ProductFeature: ExtCore_SqlTable
  { private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    protected ExtCore_DescInteger  _ProductFeatureId;
    /// <summary>
    /// The numeric id and the "CL" column name are the same number; TB057644 in SetTableInfo
    /// follows the same pattern.
    /// </summary>
    public    const     int        _ID_ProductFeatureId =    57645;
    public    const     string     _CL_ProductFeatureId = "CL057645";

    protected ExtCore_DescInteger  _ProductId;
    public    const     int        _ID_ProductId =     57646;
    public    const     string     _CL_ProductId = "CL057646";

    protected ExtCore_DescString   _ProductFeature;
    public    const     int        _ID_ProductFeature =    57647;
    public    const     string     _CL_ProductFeature = "CL057647";

    public    TrlCore_Context       context { get { return (TrlCore_Context)base.context; } }

    public override ExtCore_SqlTableStaticData StaticData
    { get { return TrlCore_SqlTable_ProductFeature._StaticData; } }


  //======================================================
  // Column descriptors

    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger ProductFeatureId
    { get
      { if (_ProductFeatureId == null)
          _ProductFeatureId = CreateDescInteger_Identity(_ID_ProductFeatureId,_CL_ProductFeatureId,"ProductFeatureId");
        return _ProductFeatureId;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescInteger ProductId
    { get
      { if (_ProductId == null)
          _ProductId = CreateDescInteger(_ID_ProductId,_CL_ProductId,"ProductId");
        return _ProductId;
      }
    }

    [ColumnDescriptor]
    public ExtCore_DescString ProductFeature
    { get
      { if (_ProductFeature == null)
          _ProductFeature = CreateDescString(_ID_ProductFeature,_CL_ProductFeature,"ProductFeature",255);
        return _ProductFeature;
      }
    }


  //======================================================
  // Constructors

    public TrlCore_SqlTable_ProductFeature 
      ( TrlCore_Context context 
      ) : base(context) {}

    public TrlCore_SqlTable_ProductFeature 
      ( TrlCore_Context context
      , bool            flgSelect 
      ) : base(context
              ,flgSelect) {}

    public TrlCore_SqlTable_ProductFeature 
      ( TrlCore_Context   context
      , ExtCore_SqlDatabase sqldatabase 
      ) : base(context
              ,sqldatabase) {}

    public TrlCore_SqlTable_ProductFeature 
      ( TrlCore_Context   context
      , ExtCore_SqlDatabase sqldatabase 
      , bool              flgSelect 
      ) : base(context
              ,sqldatabase
              ,flgSelect) {}


  //======================================================
  // Overriden methods

    public override void Correct               
      ( ExtCore_SqlConn sqlconn
      )
    {}

    public override void CreateTableExtension                       ()
    { if (_TableExtension == null)
            context.global.TableExtensions.GetInstance_Int_ProductFeature
              (this
              );
    }

    public override void DefineConstraints()
    {
      // ProductId must match a row of TB021525 through column CL021526, which are the table and
      // ProductId column set up in TrlCore_SqlTable_ProductInternal.
      DefineConstraint_Foreign ( ProductId
                               , "TB021525"
                               , "CL021526"
      );

      // A product cannot list the same feature name twice.
      DefineConstraint_Unique
          ( ProductId
          , ProductFeature
          );
    }

    [AutoUpdate]
    protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo()
    { return (this.GetType().GetProperties()
             ,this.GetType().GetFields(BindingFlags.NonPublic|BindingFlags.Public|BindingFlags.Instance)
             );
    }

    public override void Load
      ( ExtCore_SqlConn sqlconn 
      )
    {
      // Identity insert is switched on so the catalogue rows keep the fixed ProductFeatureId
      // values given below instead of server-generated ones; the finally block switches it back
      // off even when an insert throws.
      this.SetIdentityInsert(sqlconn,true);

      try
      { Load_Detail(sqlconn,1, 28, "Analytics");
        Load_Detail(sqlconn,1,  1, "Calendar");
        Load_Detail(sqlconn,1,  2, "Canvassing");
        Load_Detail(sqlconn,1,  3, "Contact Management");
        // Ids are not in list order (Analytics 28, Dashboard 27 sit among the low numbers); the
        // id, not the position, is what other data refers to, so keep each pair as it is when
        // reordering.
        Load_Detail(sqlconn,1, 27, "Dashboard");
        Load_Detail(sqlconn,1,  4, "Disclosure - FEC");
        Load_Detail(sqlconn,1,  5, "Disclosure - State");
        Load_Detail(sqlconn,1,  6, "Disbursements");
        Load_Detail(sqlconn,1,  7, "Email Campaigns");
        Load_Detail(sqlconn,1,  8, "Event Management");
        Load_Detail(sqlconn,1,  9, "Integration - Constant Contact");
        Load_Detail(sqlconn,1, 10, "Integration - Mail Chimp");
        Load_Detail(sqlconn,1, 11, "Integration - Nation Builder");
        Load_Detail(sqlconn,1, 12, "Integration - Quick Books");
        Load_Detail(sqlconn,1, 13, "IQ");
        Load_Detail(sqlconn,1, 14, "Mapping");
        Load_Detail(sqlconn,1, 15, "Membership Management");
        Load_Detail(sqlconn,1, 16, "Membership Portal");
        Load_Detail(sqlconn,1, 17, "Party Plus");
        Load_Detail(sqlconn,1, 18, "Polling");
        Load_Detail(sqlconn,1, 19, "Poll Watching");
        Load_Detail(sqlconn,1, 20, "Receipts");
        Load_Detail(sqlconn,1, 21, "Shared Database Access");
        Load_Detail(sqlconn,1, 22, "State Database Access");
        Load_Detail(sqlconn,1, 23, "Task Management");
        Load_Detail(sqlconn,1, 24, "Texting Campaigns");
        Load_Detail(sqlconn,1, 25, "Time Management");
        Load_Detail(sqlconn,1, 26, "Turf Cutting");
      }
      finally
      { this.SetIdentityInsert(sqlconn,false);
      }
    }

    public void Load_Detail
      ( ExtCore_SqlConn sqlconn
      , int             intProductFeatureId
      , int             intProductId 
      , string          strDescription
      )
    { SqlInitialize();

      // SqlInitialize runs first so each row starts from a fresh record and no value from the
      // previous insert carries over.
      ProductFeatureId.Data = intProductFeatureId;
      ProductId.Data        = intProductId;
      ProductFeature.Text   = strDescription;
      SqlInsert(sqlconn);
    }

    [AutoUpdate]
    public override void RegisterTableReferences()
    {}


    /// <summary>
    /// Builds the select text into strSql and returns it; flgIncludeRetired does not change the
    /// query.
    /// </summary>
    public string SelectRowsForProduct
      ( ExtCore_SqlParm sqlparmProductId
      , bool            flgIncludeRetired
      )
    { Where ( ProductId
            , "="
            , sqlparmProductId 
            );

      // Sorted by feature name, with the id breaking ties, so the order stays fixed between calls.
      SetOrder(ProductFeature,ProductFeatureId);

      SetSqlSelect();

      return strSql;
    }



    public override void SetTableInfo()
    { sqldatabase          = context.global.sqldatabaseLicense;
      TableName            = "TB057644";
      TableId              = 57644;
      DisplayName          = "Product Feature";
      SymbolicName         = "ProductFeature";
      // TriggersSupplied and RegisteredDatabasesOnly are set before RegisterDatabase, and
      // SqlInitialize runs last, once the table settings are in place.
      TriggersSupplied     = true;
      RegisteredDatabasesOnly = true;
      RegisterDatabase("License");
      SqlInitialize();
    }
  }
}
