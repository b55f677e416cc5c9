/*
 * Describes one SQL table to the ExtCore table layer: each column is exposed as a descriptor that
 * is built on first read from a numeric ID, a label constant and the column name, with string
 * columns also given a number. SetTableInfo assigns the table's names and id, registers two
 * application modes and then calls SqlInitialize. DefineConstraints links F56_RptId as a foreign
 * key, and DeleteRowsForReport uses that same column to remove every row for one report id.
 * GetReflectionInfo gives the base class the properties and instance fields through which it can
 * find the marked descriptors.
 */
using System.Reflection;
using ExtCore;

/**
 * =============================================================
<name>
TrlCore.TrlCore_SqlTable_FEC_Form56
</name>

<summary>
Represents an SQL Table that holds static and dynamic data for FEC_Form56.
</summary>
 * =============================================================
*/
namespace TrlCore
{
  [AutoUpdateAttribute]
  [SqlTableAttribute]
  public class TrlCore_SqlTable_FEC_Form56: TrlCore_SqlTable
  {
    /// <summary>
    /// Hides the base context and casts it with as, so this returns null rather than throwing when
    /// the base holds a context that is not a TrlCore_Context.
    /// </summary>
    new public TrlCore_Context context
    {
      get { return (base.context as TrlCore_Context); }
    }

    /// <summary>
    /// Static Data content.
    /// </summary>

    static readonly ExtCore_SqlTableStaticData
      _StaticData = new ExtCore_SqlTableStaticData();
    /// <summary>
    /// Returns the single static _StaticData object, so every instance of this table class shares
    /// one static-data store, while each instance builds its own column descriptors.
    /// </summary>
    public override ExtCore_SqlTableStaticData
      StaticData { get { return _StaticData; } }

    /// <summary>
    /// Declare Column Descriptors.
    /// </summary>

    protected ExtCore_DescDateTime
      _F56_12;
    /// <summary>
    /// All descriptor getters follow this pattern: the first read calls the matching Create method
    /// with the column's _ID_ and _CL_ constants and name, and stores the result in the protected
    /// field, and later reads return that cached object.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescDateTime
      F56_12 { get { if (_F56_12 == null) _F56_12 = CreateDescDateTime(_ID_F56_12, _CL_F56_12, "F56_12");
          return _F56_12; } }
    protected ExtCore_DescDecimal
      _F56_13;
    [ColumnDescriptor]
    public ExtCore_DescDecimal
      F56_13 { get { if (_F56_13 == null) _F56_13 = CreateDescDecimal(_ID_F56_13, _CL_F56_13, "F56_13");
          return _F56_13; } }
    protected ExtCore_DescInteger
      _F56_03;
    [ColumnDescriptor]
    public ExtCore_DescInteger
      F56_03 { get { if (_F56_03 == null) _F56_03 = CreateDescInteger(_ID_F56_03, _CL_F56_03, "F56_03");
          return _F56_03; } }
    protected ExtCore_DescInteger
      _F56_19;
    [ColumnDescriptor]
    public ExtCore_DescInteger
      F56_19 { get { if (_F56_19 == null) _F56_19 = CreateDescInteger(_ID_F56_19, _CL_F56_19, "F56_19");
          return _F56_19; } }
    protected ExtCore_DescInteger
      _F56_Identity;
    /// <summary>
    /// The identity column is the only one marked IdentityKey and the only one built with
    /// CreateDescInteger_Identity instead of CreateDescInteger.
    /// </summary>
    [IdentityKey]
    [ColumnDescriptor]
    public ExtCore_DescInteger
      F56_Identity { get { if (_F56_Identity == null) _F56_Identity = CreateDescInteger_Identity(_ID_F56_Identity, _CL_F56_Identity, "F56_Identity");
          return _F56_Identity; } }
    protected ExtCore_DescInteger
      _F56_RptId;
    /// <summary>
    /// Unlike the other getters, the first read also assigns the new descriptor to
    /// descintegerOwnerKey, so this getter sets that member only once F56_RptId has been read at
    /// least once, for example by DefineConstraints.
    /// </summary>
    [ColumnDescriptor]
    public ExtCore_DescInteger
      F56_RptId { get { if (_F56_RptId == null) descintegerOwnerKey = _F56_RptId = CreateDescInteger(_ID_F56_RptId, _CL_F56_RptId, "F56_RptId");
          return _F56_RptId; } }
    protected ExtCore_DescString
      _F56_01;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_01 { get { if (_F56_01 == null) _F56_01 = CreateDescString(_ID_F56_01, _CL_F56_01, "F56_01", 8);
          return _F56_01; } }
    protected ExtCore_DescString
      _F56_02;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_02 { get { if (_F56_02 == null) _F56_02 = CreateDescString(_ID_F56_02, _CL_F56_02, "F56_02", 9);
          return _F56_02; } }
    protected ExtCore_DescString
      _F56_04;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_04 { get { if (_F56_04 == null) _F56_04 = CreateDescString(_ID_F56_04, _CL_F56_04, "F56_04", 90);
          return _F56_04; } }
    protected ExtCore_DescString
      _F56_05;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_05 { get { if (_F56_05 == null) _F56_05 = CreateDescString(_ID_F56_05, _CL_F56_05, "F56_05", 34);
          return _F56_05; } }
    protected ExtCore_DescString
      _F56_06;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_06 { get { if (_F56_06 == null) _F56_06 = CreateDescString(_ID_F56_06, _CL_F56_06, "F56_06", 34);
          return _F56_06; } }
    protected ExtCore_DescString
      _F56_07;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_07 { get { if (_F56_07 == null) _F56_07 = CreateDescString(_ID_F56_07, _CL_F56_07, "F56_07", 18);
          return _F56_07; } }
    protected ExtCore_DescString
      _F56_08;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_08 { get { if (_F56_08 == null) _F56_08 = CreateDescString(_ID_F56_08, _CL_F56_08, "F56_08", 2);
          return _F56_08; } }
    protected ExtCore_DescString
      _F56_09;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_09 { get { if (_F56_09 == null) _F56_09 = CreateDescString(_ID_F56_09, _CL_F56_09, "F56_09", 9);
          return _F56_09; } }
    protected ExtCore_DescString
      _F56_10;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_10 { get { if (_F56_10 == null) _F56_10 = CreateDescString(_ID_F56_10, _CL_F56_10, "F56_10", 38);
          return _F56_10; } }
    protected ExtCore_DescString
      _F56_11;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_11 { get { if (_F56_11 == null) _F56_11 = CreateDescString(_ID_F56_11, _CL_F56_11, "F56_11", 38);
          return _F56_11; } }
    protected ExtCore_DescString
      _F56_14;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_14 { get { if (_F56_14 == null) _F56_14 = CreateDescString(_ID_F56_14, _CL_F56_14, "F56_14", 9);
          return _F56_14; } }
    protected ExtCore_DescString
      _F56_15;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_15 { get { if (_F56_15 == null) _F56_15 = CreateDescString(_ID_F56_15, _CL_F56_15, "F56_15", 9);
          return _F56_15; } }
    protected ExtCore_DescString
      _F56_16;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_16 { get { if (_F56_16 == null) _F56_16 = CreateDescString(_ID_F56_16, _CL_F56_16, "F56_16", 38);
          return _F56_16; } }
    protected ExtCore_DescString
      _F56_17;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_17 { get { if (_F56_17 == null) _F56_17 = CreateDescString(_ID_F56_17, _CL_F56_17, "F56_17", 1);
          return _F56_17; } }
    protected ExtCore_DescString
      _F56_18;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_18 { get { if (_F56_18 == null) _F56_18 = CreateDescString(_ID_F56_18, _CL_F56_18, "F56_18", 2);
          return _F56_18; } }
    protected ExtCore_DescString
      _F56_20;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_20 { get { if (_F56_20 == null) _F56_20 = CreateDescString(_ID_F56_20, _CL_F56_20, "F56_20", 38);
          return _F56_20; } }
    protected ExtCore_DescString
      _F56_21;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_21 { get { if (_F56_21 == null) _F56_21 = CreateDescString(_ID_F56_21, _CL_F56_21, "F56_21", 34);
          return _F56_21; } }
    protected ExtCore_DescString
      _F56_22;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_22 { get { if (_F56_22 == null) _F56_22 = CreateDescString(_ID_F56_22, _CL_F56_22, "F56_22", 34);
          return _F56_22; } }
    protected ExtCore_DescString
      _F56_23;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_23 { get { if (_F56_23 == null) _F56_23 = CreateDescString(_ID_F56_23, _CL_F56_23, "F56_23", 18);
          return _F56_23; } }
    protected ExtCore_DescString
      _F56_24;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_24 { get { if (_F56_24 == null) _F56_24 = CreateDescString(_ID_F56_24, _CL_F56_24, "F56_24", 2);
          return _F56_24; } }
    protected ExtCore_DescString
      _F56_25;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_25 { get { if (_F56_25 == null) _F56_25 = CreateDescString(_ID_F56_25, _CL_F56_25, "F56_25", 9);
          return _F56_25; } }
    protected ExtCore_DescString
      _F56_26;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_26 { get { if (_F56_26 == null) _F56_26 = CreateDescString(_ID_F56_26, _CL_F56_26, "F56_26", 1);
          return _F56_26; } }
    protected ExtCore_DescString
      _F56_27;
    [ColumnDescriptor]
    public ExtCore_DescString
      F56_27 { get { if (_F56_27 == null) _F56_27 = CreateDescString(_ID_F56_27, _CL_F56_27, "F56_27", 20);
          return _F56_27; } }

    /// <summary>
    /// Declare Column ID constants.
    /// </summary>
    public const int _ID_F56_01 = 20095;
    public const int _ID_F56_02 = 20096;
    public const int _ID_F56_03 = 20097;
    public const int _ID_F56_04 = 20098;
    public const int _ID_F56_05 = 20099;
    public const int _ID_F56_06 = 20100;
    public const int _ID_F56_07 = 20101;
    public const int _ID_F56_08 = 20102;
    public const int _ID_F56_09 = 20103;
    public const int _ID_F56_10 = 20104;
    public const int _ID_F56_11 = 20105;
    public const int _ID_F56_12 = 20106;
    public const int _ID_F56_13 = 20107;
    public const int _ID_F56_14 = 20108;
    public const int _ID_F56_15 = 20109;
    public const int _ID_F56_16 = 20110;
    public const int _ID_F56_17 = 20111;
    public const int _ID_F56_18 = 20112;
    public const int _ID_F56_19 = 20113;
    public const int _ID_F56_20 = 20114;
    public const int _ID_F56_21 = 20115;
    public const int _ID_F56_22 = 20116;
    public const int _ID_F56_23 = 20117;
    public const int _ID_F56_24 = 20118;
    public const int _ID_F56_25 = 20119;
    public const int _ID_F56_26 = 20120;
    public const int _ID_F56_27 = 20121;
    public const int _ID_F56_Identity = 20122;
    public const int _ID_F56_RptId = 20123;

    /// <summary>
    /// Declare Column Label constants.
    /// </summary>
    public const string _CL_F56_01 = "CL020095";
    /// <summary>
    /// Each label is "CL" followed by the matching column ID padded to six digits, so _ID_F56_02 =
    /// 20096 pairs with "CL020096"; the two lists are kept in step.
    /// </summary>
    public const string _CL_F56_02 = "CL020096";
    public const string _CL_F56_03 = "CL020097";
    public const string _CL_F56_04 = "CL020098";
    public const string _CL_F56_05 = "CL020099";
    public const string _CL_F56_06 = "CL020100";
    public const string _CL_F56_07 = "CL020101";
    public const string _CL_F56_08 = "CL020102";
    public const string _CL_F56_09 = "CL020103";
    public const string _CL_F56_10 = "CL020104";
    public const string _CL_F56_11 = "CL020105";
    public const string _CL_F56_12 = "CL020106";
    public const string _CL_F56_13 = "CL020107";
    public const string _CL_F56_14 = "CL020108";
    public const string _CL_F56_15 = "CL020109";
    public const string _CL_F56_16 = "CL020110";
    public const string _CL_F56_17 = "CL020111";
    public const string _CL_F56_18 = "CL020112";
    public const string _CL_F56_19 = "CL020113";
    public const string _CL_F56_20 = "CL020114";
    public const string _CL_F56_21 = "CL020115";
    public const string _CL_F56_22 = "CL020116";
    public const string _CL_F56_23 = "CL020117";
    public const string _CL_F56_24 = "CL020118";
    public const string _CL_F56_25 = "CL020119";
    public const string _CL_F56_26 = "CL020120";
    public const string _CL_F56_27 = "CL020121";
    public const string _CL_F56_Identity = "CL020122";
    public const string _CL_F56_RptId = "CL020123";

    /// <summary>
    /// Constructors.
    /// </summary>
    public TrlCore_SqlTable_FEC_Form56(TrlCore_Context context):
      base(context)
      { }
    /// <summary>
    /// Each constructor only forwards its arguments to the matching base constructor;
    /// DeleteRowsForReport uses this overload with flgSelect set to true.
    /// </summary>
    public TrlCore_SqlTable_FEC_Form56(TrlCore_Context context, bool flgSelect):
      base(context, flgSelect)
      { }
    /// <summary>
    /// This overload passes an explicit ExtCore_SqlDatabase to the base instead of leaving the
    /// database choice to the base constructor.
    /// </summary>
    public TrlCore_SqlTable_FEC_Form56(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase):
      base(context, sqldatabase)
      { }
    public TrlCore_SqlTable_FEC_Form56(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect):
      base(context, sqldatabase, flgSelect)
      { }

    /// <summary>
    /// Define Table Constraints.
    /// </summary>
    public override void DefineConstraints()
    {
      // Declares F56_RptId as a foreign key to the table and column named by the two label
      // strings; reading F56_RptId here also creates that descriptor and sets descintegerOwnerKey.
      DefineConstraint_Foreign(F56_RptId,
        "TB010713", "CL010770");
    }

    /// <summary>
    /// Delete children for report.
    /// </summary>

    public static void DeleteRowsForReport(
      TrlCore_Context context, ExtCore_SqlConn sqlconn,
      int intId)
    {
      // Works on a fresh table object rather than an existing instance, so no earlier conditions
      // on another instance can affect the delete.
      TrlCore_SqlTable_FEC_Form56 tbl = new TrlCore_SqlTable_FEC_Form56(context, true);
      // The condition is added before SqlDelete, which is the call that runs against sqlconn; with
      // intId 7 every row whose F56_RptId equals 7 is targeted.
      tbl.AltWhere(tbl.F56_RptId, "=", intId);
      tbl.SqlDelete(sqlconn);
    }

    /**
    <summary>
    Return a tuple with properties and fields identifying the database items for this class.
    </summary>
    */

    [AutoUpdateAttribute]
    protected override (PropertyInfo[], FieldInfo[])
      GetReflectionInfo()
    {
      // GetProperties with no flags returns the public properties, which include the descriptor
      // properties. The GetFields flags take public and non-public instance fields, so the
      // protected _F56_ backing fields are included, while static members such as _StaticData and
      // the const _ID_ and _CL_ fields are left out. GetType is used, so a subclass reports its
      // own members too.
      return (
        properties: this.GetType().GetProperties(),
        fields: this.GetType().GetFields((BindingFlags.Instance |
          BindingFlags.Public | BindingFlags.NonPublic))
      );
    }

    /**
    <summary>
    RegisterTableReferences creates cross-references in tables where necessary so that SQL database
    foreign key constraints are enforced.
    </summary>
    */

    [AutoUpdateAttribute]
    public override void RegisterTableReferences()
    {
    }
    
    /// <summary>
    /// Set Table Info.
    /// </summary>

    public override void SetTableInfo()
    {
      // TableName follows the same pattern as the column labels, "TB" plus TableId padded to six
      // digits, and TableId 20094 sits just below the first column ID 20095.
      TableName = "TB020094";
      TableId = 20094;
      ViewName = "viewFEC_Form56";
      DisplayName = "FEC Form 56";
      SymbolicName = "FECForm56";
      TriggersSupplied = false;
      // AddIfNeeded is called once for each of the two mode numbers, so calling SetTableInfo again
      // should not list a mode twice.
      ApplicationModes.AddIfNeeded(43957);
      ApplicationModes.AddIfNeeded(44182);
      // SqlInitialize comes last, after the names, id, trigger flag and modes above have been
      // assigned.
      SqlInitialize();
    }
  }
}
