/*
 * Describes one SQL table to the ExtCore table framework. Each column descriptor is built lazily
 * from a numeric id and a column-name constant. DefineConstraints adds one foreign key, and
 * SetTableInfo fills in the table's names and ids before calling SqlInitialize. A static helper
 * deletes every row that belongs to a given report id. Per-type metadata sits in one static
 * StaticData object that all instances share, while each instance keeps its own descriptors.
 */
using ExtCore;

namespace TrlCore
{
  [AutoUpdate]
  [SqlTable]
  public class TrlCore_SqlTable_FEC_Form76 : TrlCore_SqlTable
  {
    /// <summary>
    /// Each backing field stays null until its property is first read, and that getter then creates
    /// the descriptor exactly once.
    /// </summary>
    protected ExtCore_DescDateTime _F76_06;
    protected ExtCore_DescDecimal _F76_14;
    protected ExtCore_DescInteger _F76_12;
    protected ExtCore_DescInteger _F76_Identity;
    protected ExtCore_DescInteger _F76_RptId;
    protected ExtCore_DescString _F76_01;
    protected ExtCore_DescString _F76_02;
    protected ExtCore_DescString _F76_03;
    protected ExtCore_DescString _F76_04;
    protected ExtCore_DescString _F76_05;
    protected ExtCore_DescString _F76_07;
    protected ExtCore_DescString _F76_08;
    protected ExtCore_DescString _F76_09;
    protected ExtCore_DescString _F76_10;
    protected ExtCore_DescString _F76_11;
    protected ExtCore_DescString _F76_13;
    protected ExtCore_DescString _F76_15;
    protected ExtCore_DescString _F76_16;
    /// <summary>
    /// Each id equals 20215 plus the column suffix, so _ID_F76_07 is 20222; Identity takes 20214
    /// and RptId takes 20215, right after the table id 20213.
    /// </summary>
    public const int _ID_F76_01 = 20216;
    public const int _ID_F76_02 = 20217;
    public const int _ID_F76_03 = 20218;
    public const int _ID_F76_04 = 20219;
    public const int _ID_F76_05 = 20220;
    public const int _ID_F76_06 = 20221;
    public const int _ID_F76_07 = 20222;
    public const int _ID_F76_08 = 20223;
    public const int _ID_F76_09 = 20224;
    public const int _ID_F76_10 = 20225;
    public const int _ID_F76_11 = 20226;
    public const int _ID_F76_12 = 20227;
    public const int _ID_F76_13 = 20228;
    public const int _ID_F76_14 = 20229;
    public const int _ID_F76_15 = 20230;
    public const int _ID_F76_16 = 20231;
    public const int _ID_F76_Identity = 20214;
    public const int _ID_F76_RptId = 20215;
    /// <summary>
    /// Each column name is "CL0" followed by the matching id, so id 20216 gives CL020216; a new
    /// column needs both constants kept in step.
    /// </summary>
    public const string _CL_F76_01 = "CL020216";
    public const string _CL_F76_02 = "CL020217";
    public const string _CL_F76_03 = "CL020218";
    public const string _CL_F76_04 = "CL020219";
    public const string _CL_F76_05 = "CL020220";
    public const string _CL_F76_06 = "CL020221";
    public const string _CL_F76_07 = "CL020222";
    public const string _CL_F76_08 = "CL020223";
    public const string _CL_F76_09 = "CL020224";
    public const string _CL_F76_10 = "CL020225";
    public const string _CL_F76_11 = "CL020226";
    public const string _CL_F76_12 = "CL020227";
    public const string _CL_F76_13 = "CL020228";
    public const string _CL_F76_14 = "CL020229";
    public const string _CL_F76_15 = "CL020230";
    public const string _CL_F76_16 = "CL020231";
    public const string _CL_F76_Identity = "CL020214";
    public const string _CL_F76_RptId = "CL020215";

    /// <summary>
    /// The new modifier hides the base member rather than overriding it, so code holding a
    /// base-typed reference still reaches the base property.
    /// </summary>
    new public TrlCore_Context context
    {
      get
      {
        return (base.context);
      }
    }

    /// <summary>
    /// Returns the single static instance, so every instance of this table reports the same
    /// metadata object.
    /// </summary>
    override public ExtCore_SqlTableStaticData StaticData
    {
      get
      {
        return ( _StaticData );
      }
    }

    private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();


    #region Column Descriptors
    /// <summary>
    /// The first read calls CreateDescDateTime with the id, the column name and the property name;
    /// later reads return that same descriptor object.
    /// </summary>
    [ColumnDescriptor()]
    public ExtCore_DescDateTime F76_06
    {
      get
      {
        if ( _F76_06 == null)
        { _F76_06 = CreateDescDateTime(_ID_F76_06, _CL_F76_06, "F76_06"); }
        return (_F76_06);
      }
    } // F76_06 - getter

    [ColumnDescriptor()]
    public ExtCore_DescDecimal F76_14
    {
      get
      {
        // Same lazy pattern, but the descriptor comes from the decimal factory.
        if ( _F76_14 == null)
        { _F76_14 = CreateDescDecimal(_ID_F76_14, _CL_F76_14, "F76_14"); }
        return (_F76_14);
      }
    } // F76_14 - getter

    [ColumnDescriptor()]
    public ExtCore_DescInteger F76_12
    {
      get
      {
        if ( _F76_12 == null)
        { _F76_12 = CreateDescInteger(_ID_F76_12, _CL_F76_12, "F76_12"); }
        return (_F76_12);
      }
    } // F76_12 - getter

    /// <summary>
    /// This column is built through CreateDescInteger_Identity and carries IdentityKey, which sets
    /// it apart from the plain integer column F76_12.
    /// </summary>
    [IdentityKey()]
    [ColumnDescriptor()]
    public ExtCore_DescInteger F76_Identity
    {
      get
      {
        if ( _F76_Identity == null)
        { _F76_Identity = CreateDescInteger_Identity(_ID_F76_Identity, _CL_F76_Identity, "F76_Identity"); }
        return (_F76_Identity);
      }
    } // F76_Identity - getter

    [ColumnDescriptor()]
    public ExtCore_DescInteger F76_RptId
    {
      get
      {
        if ( _F76_RptId == null)
        {
          // The chained assignment stores one descriptor both in _F76_RptId and in the inherited
          // descintegerOwnerKey, so descintegerOwnerKey only receives it once F76_RptId has been
          // read.
          descintegerOwnerKey = 
          _F76_RptId = CreateDescInteger(_ID_F76_RptId, _CL_F76_RptId, "F76_RptId");
        }
        return (_F76_RptId);
      }
    } // F76_RptId - getter

    [ColumnDescriptor()]
    public ExtCore_DescString F76_01
    {
      get
      {
        if ( _F76_01 == null)
        { _F76_01 = CreateDescString(_ID_F76_01, _CL_F76_01, "F76_01", 8); }
        return (_F76_01);
      }
    } // F76_01 - getter

    [ColumnDescriptor()]
    public ExtCore_DescString F76_02
    {
      get
      {
        if ( _F76_02 == null)
        { _F76_02 = CreateDescString(_ID_F76_02, _CL_F76_02, "F76_02", 9); }
        return (_F76_02);
      }
    } // F76_02 - getter

    [ColumnDescriptor()]
    public ExtCore_DescString F76_03
    {
      get
      {
        if ( _F76_03 == null)
        { _F76_03 = CreateDescString(_ID_F76_03, _CL_F76_03, "F76_03", 2); }
        return (_F76_03);
      }
    } // F76_03 - getter

    [ColumnDescriptor()]
    public ExtCore_DescString F76_04
    {
      get
      {
        // At 40, this is the largest size passed for any string column in this table.
        if ( _F76_04 == null)
        { _F76_04 = CreateDescString(_ID_F76_04, _CL_F76_04, "F76_04", 40); }
        return (_F76_04);
      }
    } // F76_04 - getter

    [ColumnDescriptor()]
    public ExtCore_DescString F76_05
    {
      get
      {
        if ( _F76_05 == null)
        { _F76_05 = CreateDescString(_ID_F76_05, _CL_F76_05, "F76_05", 1); }
        return (_F76_05);
      }
    } // F76_05 - getter

    [ColumnDescriptor()]
    public ExtCore_DescString F76_07
    {
      get
      {
        if ( _F76_07 == null)
        { _F76_07 = CreateDescString(_ID_F76_07, _CL_F76_07, "F76_07", 3); }
        return (_F76_07);
      }
    } // F76_07 - getter

    [ColumnDescriptor()]
    public ExtCore_DescString F76_08
    {
      get
      {
        if ( _F76_08 == null)
        { _F76_08 = CreateDescString(_ID_F76_08, _CL_F76_08, "F76_08", 9); }
        return (_F76_08);
      }
    } // F76_08 - getter

    [ColumnDescriptor()]
    public ExtCore_DescString F76_09
    {
      get
      {
        if ( _F76_09 == null)
        { _F76_09 = CreateDescString(_ID_F76_09, _CL_F76_09, "F76_09", 38); }
        return (_F76_09);
      }
    } // F76_09 - getter

    [ColumnDescriptor()]
    public ExtCore_DescString F76_10
    {
      get
      {
        if ( _F76_10 == null)
        { _F76_10 = CreateDescString(_ID_F76_10, _CL_F76_10, "F76_10", 1); }
        return (_F76_10);
      }
    } // F76_10 - getter

    [ColumnDescriptor()]
    public ExtCore_DescString F76_11
    {
      get
      {
        if ( _F76_11 == null)
        { _F76_11 = CreateDescString(_ID_F76_11, _CL_F76_11, "F76_11", 2); }
        return (_F76_11);
      }
    } // F76_11 - getter

    [ColumnDescriptor()]
    public ExtCore_DescString F76_13
    {
      get
      {
        if ( _F76_13 == null)
        { _F76_13 = CreateDescString(_ID_F76_13, _CL_F76_13, "F76_13", 5); }
        return (_F76_13);
      }
    } // F76_13 - getter

    [ColumnDescriptor()]
    public ExtCore_DescString F76_15
    {
      get
      {
        if ( _F76_15 == null)
        { _F76_15 = CreateDescString(_ID_F76_15, _CL_F76_15, "F76_15", 1); }
        return (_F76_15);
      }
    } // F76_15 - getter

    [ColumnDescriptor()]
    public ExtCore_DescString F76_16
    {
      get
      {
        if ( _F76_16 == null)
        { _F76_16 = CreateDescString(_ID_F76_16, _CL_F76_16, "F76_16", 20); }
        return (_F76_16);
      }
    } // F76_16 - getter
    #endregion


    #region Constructors
    /// <summary>
    /// Each of the four constructors only forwards context, plus the optional database and
    /// flgSelect, to the matching base constructor.
    /// </summary>
    public TrlCore_SqlTable_FEC_Form76(TrlCore_Context context)
        : base(context)
    {
      return;
    }

    public TrlCore_SqlTable_FEC_Form76(TrlCore_Context context, bool flgSelect)
        : base(context, flgSelect)
    {
      return;
    }

    public TrlCore_SqlTable_FEC_Form76(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
        : base(context, sqldatabase)
    {
      return;
    }

    public TrlCore_SqlTable_FEC_Form76(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
        : base(context, sqldatabase, flgSelect)
    {
      return;
    }
    #endregion // Constructors

    /// <summary>
    /// Reading F76_RptId here creates its descriptor if needed, which also sets descintegerOwnerKey
    /// before the foreign key is defined.
    /// </summary>
    override public void DefineConstraints()
    {
      // Foreign Keys
      DefineConstraint_Foreign(F76_RptId, "TB010713", "CL010770");

      return;
    } // DefineConstraints

    #region Table Specific Code
    /// <summary>
    /// Deletes all rows whose F76_RptId equals intId through the caller's connection; if intId
    /// matches no row, nothing is deleted.
    /// </summary>
    static public void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
    {
      TrlCore_SqlTable_FEC_Form76 tabF76;
      // A fresh instance is built with flgSelect true, so the filter set below applies only to
      // this delete.
      tabF76 = new TrlCore_SqlTable_FEC_Form76(context, true);

      // Sets the single condition F76_RptId = intId, so with intId 42 only rows with report id 42
      // are targeted.
      tabF76.AltWhere(tabF76.F76_RptId, "=", intId);

      tabF76.SqlDelete(sqlconn);
      return;
    } //DeleteRowsForReport()
    #endregion // Table Specific Code

    #region TrlCore created code
    [AutoUpdate()]
    protected override (System.Reflection.PropertyInfo[], System.Reflection.FieldInfo[]) GetReflectionInfo()
    {
      return (GetType().GetProperties(),
        GetType().GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance));
    }

    [AutoUpdate()]
    public override void RegisterTableReferences()
    {
      return;
    }

    override public void SetTableInfo()
    {
      // Like the column names, the table name is "TB0" followed by TableId, here 20213.
      TableName = "TB020213";
      TableId = 20213; // FEC_Form76
      ViewName = "viewFEC_Form76";
      DisplayName  = "FEC Form 76";
      SymbolicName = "FECForm76";
      TriggersSupplied = false;

      // Two numeric mode ids are added to ApplicationModes through AddIfNeeded.
      ApplicationModes.AddIfNeeded(43957);
      ApplicationModes.AddIfNeeded(44182);

      // SqlInitialize runs last so that it sees the names and ids assigned just above.
      SqlInitialize();
      return;
    }
    #endregion // TrlCore created code

  } // Class TrlCore_SqlTable_FEC_Form76
} // Namespace TrlCore
