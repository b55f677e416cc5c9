using System.Reflection;
using System.Data.SqlClient;
using ExtCore;
namespace TrlCore
{
/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/ClassDef/*'/>
///
[SqlTable]
[AutoUpdate]
public class TrlCore_SqlTable_FEC_ScheduleH3:TrlCore_SqlTable
{
#region Column ID's

/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/ColIdCollection/*'/>
///
public new const int
_ID_SH3_01 = 20355,
_ID_SH3_02 = 20356,
_ID_SH3_03 = 20357,
_ID_SH3_04 = 20358,
_ID_SH3_05 = 20359,
_ID_SH3_06 = 20360,
_ID_SH3_07 = 20361,
_ID_SH3_08 = 20362,
_ID_SH3_09 = 20363,
_ID_SH3_10 = 20364,
_ID_SH3_11 = 20365,
_ID_SH3_Identity = 20353,
_ID_SH3_RptId = 20354;

/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/ColNameCollection/*'/>
///
public new const string
_CL_SH3_01 = "CL020355",
_CL_SH3_02 = "CL020356",
_CL_SH3_03 = "CL020357",
_CL_SH3_04 = "CL020358",
_CL_SH3_05 = "CL020359",
_CL_SH3_06 = "CL020360",
_CL_SH3_07 = "CL020361",
_CL_SH3_08 = "CL020362",
_CL_SH3_09 = "CL020363",
_CL_SH3_10 = "CL020364",
_CL_SH3_11 = "CL020365",
_CL_SH3_Identity = "CL020353",
_CL_SH3_RptId = "CL020354";
#endregion

#region Constructors
/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/C1/*'/>
///
public TrlCore_SqlTable_FEC_ScheduleH3(TrlCore_Context context):base(context)
{
}

/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/C2/*'/>
///
public TrlCore_SqlTable_FEC_ScheduleH3(TrlCore_Context context, bool flgSelect):base(context, flgSelect)
{
}

/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/C3/*'/>
///
public TrlCore_SqlTable_FEC_ScheduleH3(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase):base(context, sqldatabase)
{
}

/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/C4/*'/>
///
public TrlCore_SqlTable_FEC_ScheduleH3(TrlCore_Context context, ExtCore.ExtCore_SqlDatabase sqldatabase, bool flgSelect):base(context, sqldatabase, flgSelect)
{
}
#endregion
#region Properties
/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/context/*'/>
///
public new TrlCore_Context context
{
// The context member is hidden here to give it the TrlCore_Context type, with no separate storage.
// It always returns base.context.
get
{
return base.context;
}
}

/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/StaticData/*'/>
///
public override ExtCore.ExtCore_SqlTableStaticData StaticData
{
// All ScheduleH3 instances share the single static _StaticData returned here.
get
{
return _StaticData;
}
}
#endregion Properties

#region Column Descriptor Properties
/// <summary>
/// This is created once per table class, not per instance. It is static, so the instance-only field
/// search in GetReflectionInfo leaves it out.
/// </summary>
private static readonly ExtCore.ExtCore_SqlTableStaticData _StaticData
= new ExtCore.ExtCore_SqlTableStaticData();

/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/SH3_07/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescDateTime SH3_07
{
// Properties are grouped by descriptor type rather than by column number. Since GetProperties
// gives no order guarantee, the _ID and _CL constants, not the order in the file, bind each
// property to its column.
get
{
// SH3_07 is the only date column in either schedule table. The rest are decimal, integer or
// string.
if (_SH3_07 == null)
_SH3_07 = CreateDescDateTime(_ID_SH3_07, _CL_SH3_07, "SH3_07");
return _SH3_07;
}
}
protected ExtCore.ExtCore_DescDateTime _SH3_07;

/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/SH3_08/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescDecimal SH3_08
{
get
{
// Descriptors are created lazily and kept in the protected field. That field is null until the
// property is first read, so always go through the property.
if (_SH3_08 == null)
_SH3_08 = CreateDescDecimal(_ID_SH3_08, _CL_SH3_08, "SH3_08");
return _SH3_08;
}
}
protected ExtCore.ExtCore_DescDecimal _SH3_08;

/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/SH3_09/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescDecimal SH3_09
{
get
{
if (_SH3_09 == null)
_SH3_09 = CreateDescDecimal(_ID_SH3_09, _CL_SH3_09, "SH3_09");
return _SH3_09;
}
}
protected ExtCore.ExtCore_DescDecimal _SH3_09;

/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/SH3_Identity/*'/>
///
[IdentityKey]
[ColumnDescriptor]
public ExtCore.ExtCore_DescInteger SH3_Identity
{
get
{
// This is the row key, the only column marked [IdentityKey] and built with the Identity factory.
// SH3_RptId, by contrast, holds the owning report's id.
if (_SH3_Identity == null)
_SH3_Identity = CreateDescInteger_Identity(_ID_SH3_Identity, _CL_SH3_Identity, "SH3_Identity");
return _SH3_Identity;
}
}
protected ExtCore.ExtCore_DescInteger _SH3_Identity;

/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/SH3_RptId/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescInteger SH3_RptId
{
get
{
// The first read also stores this descriptor in descintegerOwnerKey. Nothing else in this class
// sets it, so it is unset until SH3_RptId has been read. DefineConstraints and DeleteRowsForReport
// both read it.
if (_SH3_RptId == null)
descintegerOwnerKey = _SH3_RptId = CreateDescInteger(_ID_SH3_RptId, _CL_SH3_RptId, "SH3_RptId");
return _SH3_RptId;
}
}
protected ExtCore.ExtCore_DescInteger _SH3_RptId;

/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/SH3_01/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescString SH3_01
{
get
{
// A _CL name is "CL" plus the six-digit padded _ID, for example 20355 -> "CL020355".
if (_SH3_01 == null)
_SH3_01 = CreateDescString(_ID_SH3_01, _CL_SH3_01, "SH3_01", 8);
return _SH3_01;
}
}
protected ExtCore.ExtCore_DescString _SH3_01;

/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/SH3_02/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescString SH3_02
{
get
{
if (_SH3_02 == null)
_SH3_02 = CreateDescString(_ID_SH3_02, _CL_SH3_02, "SH3_02", 9);
return _SH3_02;
}
}
protected ExtCore.ExtCore_DescString _SH3_02;

/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/SH3_03/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescString SH3_03
{
get
{
// The string sizes do not match ScheduleH2 column for column: SH3_03 is 20 here while SH2_03 is
// 38. Code shared between the two classes must not pair columns by number.
if (_SH3_03 == null)
_SH3_03 = CreateDescString(_ID_SH3_03, _CL_SH3_03, "SH3_03", 20);
return _SH3_03;
}
}
protected ExtCore.ExtCore_DescString _SH3_03;

/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/SH3_04/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescString SH3_04
{
get
{
if (_SH3_04 == null)
_SH3_04 = CreateDescString(_ID_SH3_04, _CL_SH3_04, "SH3_04", 38);
return _SH3_04;
}
}
protected ExtCore.ExtCore_DescString _SH3_04;

/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/SH3_05/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescString SH3_05
{
get
{
if (_SH3_05 == null)
_SH3_05 = CreateDescString(_ID_SH3_05, _CL_SH3_05, "SH3_05", 38);
return _SH3_05;
}
}
protected ExtCore.ExtCore_DescString _SH3_05;

/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/SH3_06/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescString SH3_06
{
get
{
if (_SH3_06 == null)
_SH3_06 = CreateDescString(_ID_SH3_06, _CL_SH3_06, "SH3_06", 2);
return _SH3_06;
}
}
protected ExtCore.ExtCore_DescString _SH3_06;

/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/SH3_10/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescString SH3_10
{
get
{
if (_SH3_10 == null)
_SH3_10 = CreateDescString(_ID_SH3_10, _CL_SH3_10, "SH3_10", 1);
return _SH3_10;
}
}
protected ExtCore.ExtCore_DescString _SH3_10;

/// <include file='Xml_FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/SH3_11/*'/>
///
[ColumnDescriptor]
public ExtCore.ExtCore_DescString SH3_11
{
get
{
if (_SH3_11 == null)
_SH3_11 = CreateDescString(_ID_SH3_11, _CL_SH3_11, "SH3_11", 20);
return _SH3_11;
}
}
protected ExtCore.ExtCore_DescString _SH3_11;
#endregion Column Descriptor Properties

#region Methods

/// <include file='TrlCore_SqlTable_FEC_ScheduleH3.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/DefineConstraints/*'/>
///
public override void DefineConstraints()
{
// This is the same foreign key target as ScheduleH2: column CL010770 of table TB010713. Reading
// SH3_RptId here also sets the owner key.
DefineConstraint_Foreign(SH3_RptId, "TB010713", "CL010770");
}

/// <include file='TrlCore_SqlTable_FEC_ScheduleH3.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/DeleteRowsForReport/*'/>
///
public static void DeleteRowsForReport(TrlCore_Context context, ExtCore_SqlConn sqlconn, int intId)
{
// The foreign key on SH3_RptId means these rows should be removed before the report row they point
// to.
TrlCore_SqlTable_FEC_ScheduleH3 dbt =
new TrlCore_SqlTable_FEC_ScheduleH3(context, true);
// The only condition is SH3_RptId = intId, so all of the report's lines go at once. A report with
// no lines deletes nothing.
dbt.AltWhere(dbt.SH3_RptId, "=", intId);
dbt.SqlDelete(sqlconn);
}
#endregion

#region Auto Update Code

/// <include file='FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/GetReflectionInfo/*'/>
///
[AutoUpdate]
protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo()
{
// The NonPublic flag is what brings back the protected _SH3_* backing fields. Static is not
// requested, so _StaticData is not returned.
return (GetType().GetProperties(),
GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));
}

/// <include file='FenmeDex_SqlTable_FEC_ScheduleH3_Doc.xml' path='Docs/Members[@name="FenmeDex_SqlTable_FEC_ScheduleH3"]/RegisterTableReferences/*'/>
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
// The table name is "TB" plus TableId padded to six digits, 20352 -> "TB020352". Column ids 20353
// to 20365 run straight on from it.
TableName = "TB020352";
TableId = 20352;
ViewName = "viewFEC_ScheduleH3";
DisplayName = "FEC Schedule H3";
SymbolicName = "FECScheduleH3";
TriggersSupplied = false;
ApplicationModes.AddIfNeeded(43957);
ApplicationModes.AddIfNeeded(44182);
// SqlInitialize is called last so that it runs only after every table attribute and application
// mode above has been assigned.
SqlInitialize();
}
#endregion

}//End of class

}//End of namespace
