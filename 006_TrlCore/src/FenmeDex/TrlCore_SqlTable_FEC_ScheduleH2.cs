using System.Reflection;
using System.Data.SqlClient;
using ExtCore;
namespace TrlCore
{
/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/ClassDef/*'/>
///
[SqlTable]
[AutoUpdate]
public class TrlCore_SqlTable_FEC_ScheduleH2:TrlCore_SqlTable
{
#region Column ID's

/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/ColIdCollection/*'/>
///
public new const int
_ID_SH2_01 = 20341,
_ID_SH2_02 = 20342,
_ID_SH2_03 = 20343,
_ID_SH2_04 = 20344,
_ID_SH2_05 = 20345,
_ID_SH2_06 = 20346,
_ID_SH2_07 = 20347,
_ID_SH2_08 = 20348,
_ID_SH2_09 = 20349,
_ID_SH2_10 = 20350,
_ID_SH2_11 = 20351,
_ID_SH2_Identity = 20339,
_ID_SH2_RptId = 20340;

/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/ColNameCollection/*'/>
///
public new const string
_CL_SH2_01 = "CL020341",
_CL_SH2_02 = "CL020342",
_CL_SH2_03 = "CL020343",
_CL_SH2_04 = "CL020344",
_CL_SH2_05 = "CL020345",
_CL_SH2_06 = "CL020346",
_CL_SH2_07 = "CL020347",
_CL_SH2_08 = "CL020348",
_CL_SH2_09 = "CL020349",
_CL_SH2_10 = "CL020350",
_CL_SH2_11 = "CL020351",
_CL_SH2_Identity = "CL020339",
_CL_SH2_RptId = "CL020340";
#endregion

#region Constructors
/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/C1/*'/>
///
public TrlCore_SqlTable_FEC_ScheduleH2(TrlCore_Context context):base(context)
{
}

/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/C2/*'/>
///
public TrlCore_SqlTable_FEC_ScheduleH2(TrlCore_Context context, bool flgSelect):base(context, flgSelect)
{
}

/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/C3/*'/>
///
public TrlCore_SqlTable_FEC_ScheduleH2(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase):base(context, sqldatabase)
{
}

/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/C4/*'/>
///
public TrlCore_SqlTable_FEC_ScheduleH2(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect):base(context, sqldatabase, flgSelect)
{
}
#endregion
#region Properties
/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/context/*'/>
///
public new TrlCore_Context context
{
// This hides the inherited context member and keeps no storage of its own. The getter reads
// base.context, so both names always give the same object.
get
{
return base.context;
}
}

/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/StaticData/*'/>
///
public override ExtCore.ExtCore_SqlTableStaticData StaticData
{
// Every instance returns the one static _StaticData, so data kept there is shared across all
// ScheduleH2 objects.
get
{
return _StaticData;
}
}
#endregion Properties

#region Column Descriptor Properties
/// <summary>
/// There is one of these per table class, created when the type is first used. GetReflectionInfo
/// asks only for instance fields, so it never returns this static field.
/// </summary>
private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData
= new ExtCore.ExtCore_SqlTableStaticData();

/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/SH2_08/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescDecimal SH2_08
{
// Properties are grouped by descriptor type, not by column number. GetProperties does not promise
// declaration order, so a property is tied to its column by its _ID and _CL constants, not by its
// position.
get
{
// Each descriptor is built on its first read and cached in the protected field. The field stays
// null until the property is touched, so code should read the property rather than the field.
if (_SH2_08 == null)
_SH2_08 = CreateDescDecimal(_ID_SH2_08, _CL_SH2_08, "SH2_08");
return _SH2_08;
}
}
protected ExtCore.ExtCore_DescDecimal _SH2_08;

/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/SH2_09/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescDecimal SH2_09
{
get
{
if (_SH2_09 == null)
_SH2_09 = CreateDescDecimal(_ID_SH2_09, _CL_SH2_09, "SH2_09");
return _SH2_09;
}
}
protected ExtCore.ExtCore_DescDecimal _SH2_09;

/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/SH2_Identity/*'/>
///
[IdentityKey]
[ColumnDescriptor]
public ExtCore.ExtCore_DescInteger SH2_Identity
{
get
{
// Only this column carries [IdentityKey] and is built by the Identity factory. It is the row key,
// while SH2_RptId links the row to its report.
if (_SH2_Identity == null)
_SH2_Identity = CreateDescInteger_Identity(_ID_SH2_Identity, _CL_SH2_Identity, "SH2_Identity");
return _SH2_Identity;
}
}
protected ExtCore.ExtCore_DescInteger _SH2_Identity;

/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/SH2_RptId/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescInteger SH2_RptId
{
get
{
// Besides caching the descriptor, the first read stores it in descintegerOwnerKey. This class sets
// that member nowhere else, so it stays unset until SH2_RptId has been read. DefineConstraints and
// DeleteRowsForReport both read it.
if (_SH2_RptId == null)
descintegerOwnerKey = _SH2_RptId = CreateDescInteger(_ID_SH2_RptId, _CL_SH2_RptId, "SH2_RptId");
return _SH2_RptId;
}
}
protected ExtCore.ExtCore_DescInteger _SH2_RptId;

/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/SH2_01/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescString SH2_01
{
get
{
// Each _CL name is "CL" followed by its _ID padded to six digits, for example 20341 -> "CL020341".
// The ids 20339 to 20351 form one run directly after TableId 20338.
if (_SH2_01 == null)
_SH2_01 = CreateDescString(_ID_SH2_01, _CL_SH2_01, "SH2_01", 8);
return _SH2_01;
}
}
protected ExtCore.ExtCore_DescString _SH2_01;

/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/SH2_02/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescString SH2_02
{
get
{
if (_SH2_02 == null)
_SH2_02 = CreateDescString(_ID_SH2_02, _CL_SH2_02, "SH2_02", 9);
return _SH2_02;
}
}
protected ExtCore.ExtCore_DescString _SH2_02;

/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/SH2_03/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescString SH2_03
{
get
{
if (_SH2_03 == null)
_SH2_03 = CreateDescString(_ID_SH2_03, _CL_SH2_03, "SH2_03", 38);
return _SH2_03;
}
}
protected ExtCore.ExtCore_DescString _SH2_03;

/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/SH2_04/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescString SH2_04
{
get
{
if (_SH2_04 == null)
_SH2_04 = CreateDescString(_ID_SH2_04, _CL_SH2_04, "SH2_04", 1);
return _SH2_04;
}
}
protected ExtCore.ExtCore_DescString _SH2_04;

/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/SH2_05/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescString SH2_05
{
get
{
if (_SH2_05 == null)
_SH2_05 = CreateDescString(_ID_SH2_05, _CL_SH2_05, "SH2_05", 1);
return _SH2_05;
}
}
protected ExtCore.ExtCore_DescString _SH2_05;

/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/SH2_06/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescString SH2_06
{
get
{
if (_SH2_06 == null)
_SH2_06 = CreateDescString(_ID_SH2_06, _CL_SH2_06, "SH2_06", 1);
return _SH2_06;
}
}
protected ExtCore.ExtCore_DescString _SH2_06;

/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/SH2_07/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescString SH2_07
{
get
{
if (_SH2_07 == null)
_SH2_07 = CreateDescString(_ID_SH2_07, _CL_SH2_07, "SH2_07", 1);
return _SH2_07;
}
}
protected ExtCore.ExtCore_DescString _SH2_07;

/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/SH2_10/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescString SH2_10
{
get
{
if (_SH2_10 == null)
_SH2_10 = CreateDescString(_ID_SH2_10, _CL_SH2_10, "SH2_10", 1);
return _SH2_10;
}
}
protected ExtCore.ExtCore_DescString _SH2_10;

/// <include file='Xml_FenmeDex_SqlTable_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/SH2_11/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescString SH2_11
{
get
{
if (_SH2_11 == null)
_SH2_11 = CreateDescString(_ID_SH2_11, _CL_SH2_11, "SH2_11", 20);
return _SH2_11;
}
}
protected ExtCore.ExtCore_DescString _SH2_11;
#endregion Column Descriptor Properties

#region Methods

/// <include file='TrlCore_SqlTable_FEC_ScheduleH2.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/DefineConstraints/*'/>
///
public override void DefineConstraints()
{
// This links SH2_RptId to column CL010770 of table TB010713. ScheduleH3 points at the same pair,
// so both schedules hang off one parent table.
DefineConstraint_Foreign(SH2_RptId, "TB010713", "CL010770");
}

/// <include file='TrlCore_SqlTable_FEC_ScheduleH2.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/DeleteRowsForReport/*'/>
///
public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
{
// Because of the foreign key on SH2_RptId, run this before the report row it refers to is deleted.
TrlCore_SqlTable_FEC_ScheduleH2 dbt =
new TrlCore_SqlTable_FEC_ScheduleH2(context, true);
// SH2_RptId = intId is the only filter, so every line of that report is removed whatever its other
// columns hold. An id with no rows deletes nothing.
dbt.AltWhere(dbt.SH2_RptId, "=", intId);
dbt.SqlDelete(sqlconn);
}
#endregion

#region Auto Update Code

/// <include file='TrlCore_SqlTable_FEC_ScheduleH2.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/GetReflectionInfo/*'/>
///
[AutoUpdate]
protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
{
// Non-public instance fields are requested so the protected _SH2_* backing fields come back
// alongside the public descriptor properties.
return (GetType().GetProperties(),
GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
}

/// <include file='TrlCore_SqlTable_FEC_ScheduleH2.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH2"]/RegisterTableReferences/*'/>
///
[AutoUpdate]
public override void RegisterTableReferences()
{
}

/// <summary>
/// Sets the table attributes.
/// Do not call this function from code. It is used by AutoUpdate only.
/// </summary>
public override void SetTableInfo()
{
TableName = "TB020388";
TableId = 20338;
ViewName = "viewFEC_ScheduleH2";
DisplayName = "FEC Schedule H2";
SymbolicName = "FECScheduleH2";
TriggersSupplied = false;
// Both FEC schedule tables register these same two application modes.
ApplicationModes.AddIfNeeded(43957);
ApplicationModes.AddIfNeeded(44182);
// SqlInitialize must stay after every assignment above. Calling it earlier would run it before
// this table's names, id and modes are set.
SqlInitialize();
}
#endregion

}//End of class

}//End of namespace
