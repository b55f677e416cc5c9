using System.Reflection;
using ExtCore;

namespace TrlCore
{
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_ProductInternal: ExtCore_SqlTable
  { private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

    protected ExtCore_DescDateTime _MiscDate1;

    protected ExtCore_DescDateTime _MiscDate2;

    protected ExtCore_DescDecimal  _MiscDecimal1;

    protected ExtCore_DescDecimal  _MiscDecimal2;

    protected ExtCore_DescDecimal  _MiscDecimal3;

    protected ExtCore_DescDecimal  _MiscDecimal4;

     public const int      _ID_DefaultReleaseId =      57633;
    public const string    _CL_DefaultReleaseId = "CL057633";
    protected ExtCore_DescInteger  _DefaultReleaseId;

    protected ExtCore_DescInteger  _MiscInteger1;

    protected ExtCore_DescInteger  _MiscInteger2;

    protected ExtCore_DescInteger  _MiscInteger3;

    protected ExtCore_DescInteger  _MiscInteger4;

    protected ExtCore_DescInteger  _ProductId;

    protected ExtCore_DescInteger  _TableSection;

    public const int       _ID_MiscString1 =     21553;
    public const string    _CL_MiscString1 = "CL021553";
    protected ExtCore_DescString   _MiscString1;

    public const int       _ID_MiscString2 =     21554;
    public const string    _CL_MiscString2 = "CL021554";
    protected ExtCore_DescString   _MiscString2;

    public const int       _ID_MiscString3 =     21555;
    public const string    _CL_MiscString3 = "CL021555";
    protected ExtCore_DescString   _MiscString3;

    public const int       _ID_MiscString4 =     21556;
    public const string    _CL_MiscString4 = "CL021556";
    protected ExtCore_DescString   _MiscString4;

    public const int       _ID_Name =    21527;
    public const string    _CL_Name = "CL021527";
    protected ExtCore_DescString   _Name;

    public const int       _ID_Note =    21544;
    public const string    _CL_Note = "CL021544";
    protected ExtCore_DescString   _Note;

    /// <summary>
    /// The Misc columns use ids 21545 to 21560 and ProductId, Name and TableSection use 21526 to
    /// 21528; each "CL" name repeats its id padded to six digits.
    /// </summary>
    public const int       _ID_MiscDate1          =    21559;
    public const int       _ID_MiscDate2          =    21560;
    public const int       _ID_MiscDecimal1       =    21545;
    public const int       _ID_MiscDecimal2       =    21546;
    public const int       _ID_MiscDecimal3       =    21547;
    public const int       _ID_MiscDecimal4       =    21548;
    public const int       _ID_MiscInteger1       =    21549;
    public const int       _ID_MiscInteger2       =    21550;
    public const int       _ID_MiscInteger3       =    21551;
    public const int       _ID_MiscInteger4       =    21552;
    public const int       _ID_ProductId          =    21526;
    public const int       _ID_TableSection       =    21528;
    public const string    _CL_MiscDate1          = "CL021559";
    public const string    _CL_MiscDate2          = "CL021560";
    public const string    _CL_MiscDecimal1       = "CL021545";
    public const string    _CL_MiscDecimal2       = "CL021546";
    public const string    _CL_MiscDecimal3       = "CL021547";
    public const string    _CL_MiscDecimal4       = "CL021548";
    public const string    _CL_MiscInteger1       = "CL021549";
    public const string    _CL_MiscInteger2       = "CL021550";
    public const string    _CL_MiscInteger3       = "CL021551";
    public const string    _CL_MiscInteger4       = "CL021552";
    public const string    _CL_ProductId          = "CL021526";
    public const string    _CL_TableSection       = "CL021528";
    /// <summary>
    /// intProductId is a plain field, not a column, and is never written by this class.
    /// </summary>
    public    int                 intProductId;

    public    TrlCore_Context       context { get { return (TrlCore_Context)base.context; } }

    public override ExtCore_SqlTableStaticData StaticData
    { get { return TrlCore_SqlTable_ProductInternal._StaticData; } }

  //======================================================
  // Column descriptors

    [ColumnDescriptor]
    public  ExtCore_DescDateTime MiscDate1
    { get
      { if (_MiscDate1 == null)
          _MiscDate1 = CreateDescDateTime(_ID_MiscDate1,_CL_MiscDate1,"MiscDate1");
        return _MiscDate1;
      }
    }

    [ColumnDescriptor]
    public  ExtCore_DescDateTime MiscDate2
    { get
      { if (_MiscDate2 == null)
         _MiscDate2 = CreateDescDateTime(_ID_MiscDate2,_CL_MiscDate2,"MiscDate2");
        return _MiscDate2;
      }
    }

    [ColumnDescriptor]
    public  ExtCore_DescDecimal MiscDecimal1
    { get
      { if (_MiscDecimal1 == null)
          _MiscDecimal1 = CreateDescDecimal(_ID_MiscDecimal1,_CL_MiscDecimal1,"MiscDecimal1");
        return _MiscDecimal1;
      }
    }

    [ColumnDescriptor]
    public  ExtCore_DescDecimal MiscDecimal2
    { get
      { if (_MiscDecimal2 == null)
          _MiscDecimal2 = CreateDescDecimal(_ID_MiscDecimal2,_CL_MiscDecimal2,"MiscDecimal2");
        return _MiscDecimal2;
      }
    }

    [ColumnDescriptor]
    public  ExtCore_DescDecimal MiscDecimal3
    { get
      { if (_MiscDecimal3 == null)
          _MiscDecimal3 = CreateDescDecimal(_ID_MiscDecimal3,_CL_MiscDecimal3,"MiscDecimal3");
        return _MiscDecimal3;
      }
    }

    [ColumnDescriptor]
    public  ExtCore_DescDecimal MiscDecimal4
    { get
      { if (_MiscDecimal4 == null)
          _MiscDecimal4 = CreateDescDecimal(_ID_MiscDecimal4,_CL_MiscDecimal4,"MiscDecimal4");
        return _MiscDecimal4;
      }
    }

    [ColumnDescriptor]
    public  ExtCore_DescInteger DefaultReleaseId
    { get
      { if (_DefaultReleaseId == null)
        { _DefaultReleaseId = CreateDescInteger(_ID_DefaultReleaseId,_CL_DefaultReleaseId,"DefaultReleaseId");
          // Only DefaultReleaseId accepts null, so a product can exist with no default release;
          // the foreign key in DefineConstraints then applies only when a value is present.
          _DefaultReleaseId.NullAllowed = true;
        }
        return _DefaultReleaseId;
      }
    }

    [ColumnDescriptor]
    public  ExtCore_DescInteger MiscInteger1
    { get
      { if (_MiscInteger1 == null)
          _MiscInteger1 = CreateDescInteger(_ID_MiscInteger1,_CL_MiscInteger1,"MiscInteger1");
        return _MiscInteger1;
      }
    }

    [ColumnDescriptor]
    public  ExtCore_DescInteger MiscInteger2
    { get
      { if (_MiscInteger2 == null)
          _MiscInteger2 = CreateDescInteger(_ID_MiscInteger2,_CL_MiscInteger2,"MiscInteger2");
        return _MiscInteger2;
      }
    }

    [ColumnDescriptor]
    public  ExtCore_DescInteger MiscInteger3
    { get
      { if (_MiscInteger3 == null)
          _MiscInteger3 = CreateDescInteger(_ID_MiscInteger3,_CL_MiscInteger3,"MiscInteger3");
        return _MiscInteger3;
      }
    }

    [ColumnDescriptor]
    public  ExtCore_DescInteger MiscInteger4
    { get
      { if (_MiscInteger4 == null)
          _MiscInteger4 = CreateDescInteger(_ID_MiscInteger4,_CL_MiscInteger4,"MiscInteger4");
        return _MiscInteger4;
      }
    }

    [IdentityKey]
    [ColumnDescriptor]
    public  ExtCore_DescInteger ProductId
    { get
      { if (_ProductId == null)
        { _ProductId = CreateDescInteger_Identity(_ID_ProductId,_CL_ProductId,"ProductId");
          // ProductId and Name are registered as links, so they are the columns other tables can
          // point at; TrlCore_SqlTable_ProductFeature refers to this table through ProductId.
          _ProductId.RegisterLink();
        }
        return _ProductId;
      }
    }

    [ColumnDescriptor]
    public  ExtCore_DescInteger TableSection
    { get
      { if (_TableSection == null)
        { _TableSection = CreateDescInteger(_ID_TableSection,_CL_TableSection,"TableSection");
          // TableSection is the only integer column with Size set, here to 2.
          _TableSection.Size = 2;
        }
        return _TableSection;
      }
    }

    [ColumnDescriptor]
    public  ExtCore_DescString MiscString1
    { get
      { if (_MiscString1 == null)
          _MiscString1 = CreateDescString(_ID_MiscString1,_CL_MiscString1,"MiscString1",255);
        return _MiscString1;
      }
    }

    [ColumnDescriptor]
    public  ExtCore_DescString MiscString2
    { get
      { if (_MiscString2 == null)
          _MiscString2 = CreateDescString(_ID_MiscString2,_CL_MiscString2,"MiscString2",255);
        return _MiscString2;
      }
    }

    [ColumnDescriptor]
    public  ExtCore_DescString MiscString3
    { get
      { if (_MiscString3 == null)
          _MiscString3 = CreateDescString(_ID_MiscString3,_CL_MiscString3,"MiscString3",255);
        return _MiscString3;
      }
    }

    [ColumnDescriptor]
    public  ExtCore_DescString MiscString4
    { get
      { if (_MiscString4 == null)
          _MiscString4 = CreateDescString(_ID_MiscString4,_CL_MiscString4,"MiscString4",255);
        return _MiscString4;
      }
    }

    [ColumnDescriptor]
    public  ExtCore_DescString Name
    { get
      { if (_Name == null)
        { _Name = CreateDescString(_ID_Name,_CL_Name,"Name",255);
          _Name.RegisterLink();
        }
        return _Name;
      }
    }

    [ColumnDescriptor]
    public  ExtCore_DescString Note
    { get
      { if (_Note == null)
          _Note = CreateDescString(_ID_Note,_CL_Note,"Note",64000);
        return _Note;
      }
    }

  //======================================================
  // Constructors

    public TrlCore_SqlTable_ProductInternal 
      ( TrlCore_Context context 
      ) : base(context) {}

    public TrlCore_SqlTable_ProductInternal 
      ( TrlCore_Context context
      , bool            flgSelect 
      ) : base(context
              ,flgSelect) {}

    public TrlCore_SqlTable_ProductInternal 
      ( TrlCore_Context   context
      , ExtCore_SqlDatabase sqldatabase 
      ) : base(context
              ,sqldatabase) {}

    public TrlCore_SqlTable_ProductInternal 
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

    /// <summary>
    /// No descriptors are built ahead of time; each column descriptor is created on first access to
    /// its property.
    /// </summary>
    public override void  CreateDescriptors    ()
    {
    }

    public override void CreateTableExtension                       ()
    { if (_TableExtension == null)
            context.global.TableExtensions.GetInstance_Int_Product
              (this
              );
    }

    public override void DefineConstraints()
    { DefineConstraint_Foreign ( DefaultReleaseId
                               , "TB021511"
                               , "CL021512"
      );
    }

    /// <summary>
    /// Gives text such as "Canvasser [1]" for Name "Canvasser" and ProductId 1, so products that
    /// share a name can still be told apart.
    /// </summary>
    public override string GetDescription()
    { return Name.Text
         + " ["
         + ProductId.Data.ToString()
         + "]";
    }

    [AutoUpdate]
    protected override (PropertyInfo[],FieldInfo[]) GetReflectionInfo()
    { return (this.GetType().GetProperties()
             ,this.GetType().GetFields(BindingFlags.NonPublic|BindingFlags.Public|BindingFlags.Instance)
             );
    }

    /// <summary>
    /// Nothing is seeded here, so the product rows that TrlCore_SqlTable_ProductFeature.Load points
    /// at (ProductId 1) have to exist before that load runs, or its foreign key rejects every row.
    /// </summary>
    public override void Load
      ( ExtCore_SqlConn sqlconn 
      )
    {}

    [AutoUpdate]
    public override void RegisterTableReferences()
    {}

    public override void SetTableInfo()
    { sqldatabase          = context.global.sqldatabaseLicense;
      TableName            = "TB021525";
      TableId              = 21525;
      DisplayName          = "Product";
      SymbolicName         = "Product";
      TriggersSupplied     = true;
      RegisteredDatabasesOnly = true;
      RegisterDatabase("License");
      SqlInitialize();
    }
  }
}
