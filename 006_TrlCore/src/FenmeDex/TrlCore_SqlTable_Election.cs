using System;
using System.Reflection;
using ExtCore;

namespace TrlCore;

[AutoUpdate]
[SqlTable]
public class TrlCore_SqlTable_Election : TrlCore_SqlTable
{

#region Fields

protected ExtCore_DescBool? _DefaultFlag;
protected ExtCore_DescBool? _IsRecountCycleFund;
protected ExtCore_DescBool? _PollWatchActive;
protected ExtCore_DescDateTime? _CycleStartDate;
protected ExtCore_DescDateTime? _ElectionDate;
protected ExtCore_DescDecimal? _LimitCtrTypeCandidate;
protected ExtCore_DescDecimal? _LimitCtrTypeCorporation;
protected ExtCore_DescDecimal? _LimitCtrTypeIndividual;
protected ExtCore_DescDecimal? _LimitCtrTypeMCPC;
protected ExtCore_DescDecimal? _LimitCtrTypePartnership;
protected ExtCore_DescDecimal? _LimitCtrTypePolCmmt_Federal;
protected ExtCore_DescDecimal? _LimitCtrTypePolCmmt_NonFederal;
protected ExtCore_DescDecimal? _LimitCtrTypeRegPPC;
protected ExtCore_DescInteger? _ElectionId;
protected ExtCore_DescInteger? _ElectionTypeId;
protected ExtCore_DescInteger? _PollWatchVotedAttributeId;
protected ExtCore_DescInteger? _StateElectionTypeId;
protected ExtCore_DescInteger? _TableSection;
protected ExtCore_DescString? _ElectionFECCode;
protected ExtCore_DescString? _ElectionName;

#endregion

#region AttributeList

public const int _ID_CycleStartDate = 10788;
public const int _ID_DefaultFlag = 10651;
public const int _ID_ElectionDate = 10652;
public const int _ID_ElectionFECCode = 10921;
public const int _ID_ElectionId = 10653;
public const int _ID_ElectionName = 10654;
public const int _ID_ElectionTypeId = 10655;
public const int _ID_IsRecountCycleFund = 46776;
public const int _ID_LimitCtrTypeCandidate = 10899;
public const int _ID_LimitCtrTypeCorporation = 10900;
public const int _ID_LimitCtrTypeIndividual = 10901;
public const int _ID_LimitCtrTypeMCPC = 10902;
public const int _ID_LimitCtrTypePartnership = 10903;
public const int _ID_LimitCtrTypePolCmmt_Federal = 10904;
public const int _ID_LimitCtrTypePolCmmt_NonFederal = 44780;
public const int _ID_LimitCtrTypeRegPPC = 10905;
public const int _ID_PollWatchActive = 52391;
public const int _ID_PollWatchVotedAttributeId = 52385;
public const int _ID_StateElectionTypeId = 47670;
public const int _ID_TableSection = 10802;
public const string _CL_CycleStartDate = "CL010788";
public const string _CL_DefaultFlag = "CL010651";
public const string _CL_ElectionDate = "CL010652";
public const string _CL_ElectionFECCode = "CL010921";
public const string _CL_ElectionId = "CL010653";
public const string _CL_ElectionName = "CL010654";
public const string _CL_ElectionTypeId = "CL010655";
public const string _CL_IsRecountCycleFund = "CL046776";
public const string _CL_LimitCtrTypeCandidate = "CL010899";
public const string _CL_LimitCtrTypeCorporation = "CL010900";
public const string _CL_LimitCtrTypeIndividual = "CL010901";
public const string _CL_LimitCtrTypeMCPC = "CL010902";
public const string _CL_LimitCtrTypePartnership = "CL010903";
public const string _CL_LimitCtrTypePolCmmt_Federal = "CL010904";
public const string _CL_LimitCtrTypePolCmmt_NonFederal = "CL044780";
public const string _CL_LimitCtrTypeRegPPC = "CL010905";
public const string _CL_PollWatchActive = "CL052391";
public const string _CL_PollWatchVotedAttributeId = "CL052385";
public const string _CL_StateElectionTypeId = "CL047670";
public const string _CL_TableSection = "CL010802";

#endregion

#region StaticData

private static readonly ExtCore_SqlTableStaticData
_StaticData = new ExtCore_SqlTableStaticData();

public TrlCore_Context context
{
get { return base.context; }
}

public override ExtCore_SqlTableStaticData StaticData
{
get { return _StaticData; }
}

#endregion

#region ColumnDescriptors

#pragma warning disable IDE1006 // Naming Styles

[ColumnDescriptor]
public ExtCore_DescBool DefaultFlag
{
get {
_DefaultFlag ??=
    CreateDescBool(_ID_DefaultFlag,
        _CL_DefaultFlag, "DefaultFlag");
return _DefaultFlag; }
}

[ColumnDescriptor]
public ExtCore_DescBool IsRecountCycleFund
{
get {
_IsRecountCycleFund ??=
    CreateDescBool(_ID_IsRecountCycleFund,
        _CL_IsRecountCycleFund, "IsRecountCycleFund");
return _IsRecountCycleFund; }
}

[ColumnDescriptor]
public ExtCore_DescBool PollWatchActive
{
get {
_PollWatchActive ??=
    CreateDescBool(_ID_PollWatchActive,
        _CL_PollWatchActive, "PollWatchActive");
return _PollWatchActive; }
}

[ColumnDescriptor]
public ExtCore_DescDateTime CycleStartDate
{
get {
_CycleStartDate ??=
    CreateDescDateTime(_ID_CycleStartDate,
        _CL_CycleStartDate, "CycleStartDate");
return _CycleStartDate; }
}

[ColumnDescriptor]
public ExtCore_DescDateTime ElectionDate
{
get {
_ElectionDate ??=
    CreateDescDateTime(_ID_ElectionDate,
        _CL_ElectionDate, "ElectionDate");
return _ElectionDate; }
}

[ColumnDescriptor]
public ExtCore_DescDecimal LimitCtrTypeCandidate
{
get {
_LimitCtrTypeCandidate ??=
    CreateDescDecimal(_ID_LimitCtrTypeCandidate,
        _CL_LimitCtrTypeCandidate, "LimitCtrTypeCandidate", 2);
return _LimitCtrTypeCandidate; }
}

[ColumnDescriptor]
public ExtCore_DescDecimal LimitCtrTypeCorporation
{
get {
_LimitCtrTypeCorporation ??=
    CreateDescDecimal(_ID_LimitCtrTypeCorporation,
        _CL_LimitCtrTypeCorporation, "LimitCtrTypeCorporation", 2);
return _LimitCtrTypeCorporation; }
}

[ColumnDescriptor]
public ExtCore_DescDecimal LimitCtrTypeIndividual
{
get {
_LimitCtrTypeIndividual ??=
    CreateDescDecimal(_ID_LimitCtrTypeIndividual,
        _CL_LimitCtrTypeIndividual, "LimitCtrTypeIndividual", 2);
return _LimitCtrTypeIndividual; }
}

[ColumnDescriptor]
public ExtCore_DescDecimal LimitCtrTypeMCPC
{
get {
_LimitCtrTypeMCPC ??=
    CreateDescDecimal(_ID_LimitCtrTypeMCPC,
        _CL_LimitCtrTypeMCPC, "LimitCtrTypeMCPC", 2);
return _LimitCtrTypeMCPC; }
}

[ColumnDescriptor]
public ExtCore_DescDecimal LimitCtrTypePartnership
{
get {
_LimitCtrTypePartnership ??=
    CreateDescDecimal(_ID_LimitCtrTypePartnership,
        _CL_LimitCtrTypePartnership, "LimitCtrTypePartnership", 2);
return _LimitCtrTypePartnership; }
}

[ColumnDescriptor]
public ExtCore_DescDecimal LimitCtrTypePolCmmt_Federal
{
get
{
if (_LimitCtrTypePolCmmt_Federal == null)
{
_LimitCtrTypePolCmmt_Federal =
    CreateDescDecimal(_ID_LimitCtrTypePolCmmt_Federal,
        _CL_LimitCtrTypePolCmmt_Federal, "LimitCtrTypePolCmmt_Federal", 2);
_LimitCtrTypePolCmmt_Federal.EntityName = "Federal";
}
return _LimitCtrTypePolCmmt_Federal; }
}

[ColumnDescriptor]
public ExtCore_DescDecimal LimitCtrTypePolCmmt_NonFederal
{
get
{
if (_LimitCtrTypePolCmmt_NonFederal == null)
{
_LimitCtrTypePolCmmt_NonFederal =
    CreateDescDecimal(_ID_LimitCtrTypePolCmmt_NonFederal,
        _CL_LimitCtrTypePolCmmt_NonFederal, "LimitCtrTypePolCmmt_NonFederal", 2);
_LimitCtrTypePolCmmt_NonFederal.EntityName = "NonFederal";
}
return _LimitCtrTypePolCmmt_NonFederal; }
}

[ColumnDescriptor]
public ExtCore_DescDecimal LimitCtrTypeRegPPC
{
get {
_LimitCtrTypeRegPPC ??=
    CreateDescDecimal(_ID_LimitCtrTypeRegPPC,
        _CL_LimitCtrTypeRegPPC, "LimitCtrTypeRegPPC", 2);
return _LimitCtrTypeRegPPC; }
}

[IdentityKey]
[ColumnDescriptor]
public ExtCore_DescInteger ElectionId
{
get {
if (_ElectionId == null)
{
_ElectionId =
    CreateDescInteger_Identity(_ID_ElectionId,
        _CL_ElectionId, "ElectionId");
_ElectionId.RegisterLink();
}
return _ElectionId; }
}

[ColumnDescriptor]
public ExtCore_DescInteger ElectionTypeId
{
get {
_ElectionTypeId ??=
    CreateDescInteger(_ID_ElectionTypeId,
        _CL_ElectionTypeId, "ElectionTypeId");
return _ElectionTypeId; }
}

[ColumnDescriptor]
public ExtCore_DescInteger PollWatchVotedAttributeId
{
get {
if (_PollWatchVotedAttributeId == null)
{
_PollWatchVotedAttributeId =
    CreateDescInteger(_ID_PollWatchVotedAttributeId,
        _CL_PollWatchVotedAttributeId, "PollWatchVotedAttributeId");
// Nullable so that an election can have no poll-watch attribute while the foreign key below still
// applies.
_PollWatchVotedAttributeId.NullAllowed = true;
}
return _PollWatchVotedAttributeId; }
}

[ColumnDescriptor]
public ExtCore_DescInteger StateElectionTypeId
{
get {
if (_StateElectionTypeId == null)
{
_StateElectionTypeId =
    CreateDescInteger(_ID_StateElectionTypeId,
        _CL_StateElectionTypeId, "StateElectionTypeId");
// Nullable so that an election can exist without a state election type.
_StateElectionTypeId.NullAllowed = true;
}
return _StateElectionTypeId; }
}

[ColumnDescriptor]
public ExtCore_DescInteger TableSection
{
get {
if (_TableSection == null)
{
_TableSection =
    CreateDescInteger(_ID_TableSection,
        _CL_TableSection, "TableSection");
_TableSection.Size = 2;
_TableSection.SkipWhenCreatingSqlBuilder = true;
}
return _TableSection; }
}

[ColumnDescriptor]
public ExtCore_DescString ElectionFECCode
{
get {
_ElectionFECCode ??=
    CreateDescString(_ID_ElectionFECCode,
        _CL_ElectionFECCode, "ElectionFECCode", 20);
return _ElectionFECCode; }
}

[ColumnDescriptor]
public ExtCore_DescString ElectionName
{
get {
if (_ElectionName == null)
{
_ElectionName =
    CreateDescString(_ID_ElectionName,
        _CL_ElectionName, "ElectionName", 50, true);
_ElectionName.RegisterLink();
}
return _ElectionName; }
}

#pragma warning restore IDE1006 // Naming Styles

#endregion

public TrlCore_SqlTable_StateElectionType sqlstateelectiontype = null!;

#region CreateProcs

public TrlCore_SqlTable_Election(TrlCore_Context context)
: base(context)
{
}

public TrlCore_SqlTable_Election
(TrlCore_Context context, bool flgSelect)
: base(context, flgSelect)
{
}

public TrlCore_SqlTable_Election
(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase)
: base(context, sqldatabase)
{
}

public TrlCore_SqlTable_Election
(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect)
: base(context, sqldatabase, flgSelect)
{

}

#endregion

#region CreateDescriptors
public override void CreateDescriptors()
{
}
#endregion

#region TableExtension
public override
void CreateTableExtension()
{
// Skipped once an extension exists.
if (_TableExtension == null)
{
context.global.TableExtensions.GetInstance_Election(this);
}
}
#endregion

#region DefineConstraints

public override void DefineConstraints()
{
// Because names are unique, Read and GetElectionID by name can find at most one row.
DefineConstraint_Unique(ElectionName);
DefineConstraint_Foreign(StateElectionTypeId,
"TB047665", "CL047668");
DefineConstraint_Foreign(PollWatchVotedAttributeId,
"TB043303", "CL043300");
}

#endregion

#region Get Methods
/// <summary>
/// Returns nothing: on a match it leaves that row loaded into the descriptors so callers read
/// CycleStartDate next. It throws if the id is absent. The table must already be loaded.
/// </summary>
public
void GetCycleStartDate_ListLoaded(int intElectionId)
{
int s;

for (s = 0; s < dtable.Rows.Count; s++)
{
GetData(s);
if (ElectionId.Data == intElectionId)
{
return;
}
}

throw new ExtCore_Exception("Election ID not found");
}

public
DateTime GetCycleStartDate_Read(int intElectionId)
{
SqlRead(null, intElectionId);

return CycleStartDate.Data;
}

public override
string GetDescription()
{
// For example, "General 2024 [7]".
return ElectionName.Text + " [" + ElectionId.Data.ToString() + "]";
}

public
string GetElectionCode(int intElectionId)
{
int s;

// A separate instance filtered by id is used, so the rows and current values of this instance stay
// untouched.
TrlCore_SqlTable_Election? sqlelection =
    new(context, true)
    {
        strWhere = _CL_ElectionId +
            " = " + intElectionId.ToString()
    };
sqlelection.SqlLoad(null);

for (s = 0; s < sqlelection.dtable.Rows.Count; s++)
{
sqlelection.GetData(s);

if (sqlelection.ElectionId.Data == intElectionId)
{
return sqlelection.ElectionFECCode.Text;
}
}

return "";
}

/// <summary>
/// FindRow leaving drow null means no row has this id. These performance-mode lookups throw in that
/// case, while GetElectionCode and GetElectionName return "".
/// </summary>
public
string GetElectionCodePerformanceMode(int intElectionId)
{
FindRow(intElectionId);
if (drow == null)
{
throw new ExtCore_Exception();
}

return ElectionFECCode.Text;
}

public
(string, string)
GetElectionCodeAndNamePerformanceMode(int intElectionId)
{
FindRow(intElectionId);
if (drow == null)
{
throw new ExtCore_Exception();
}

return (ElectionFECCode.Text, ElectionName.Text);
}

public
DateTime GetElectionDate(int intElectionId)
{
int s;

for (s = 0; s < dtable.Rows.Count; s++)
{
GetData(s);

if (ElectionId.Data == intElectionId)
{
return ElectionDate.Data;
}
}

// When no row matches, a message appears only on the web platform, and the date returned is
// whatever ElectionDate holds from the last row read, or its unset value if the table is empty.
if (context.global.PlatformType ==
ExtCore_PlatformType.WebServer)
{
ExtCore_MessageBox.Show(context, "Election Date Not Found, Election ID out of sync (ID:" +
    intElectionId.ToString() + "), fix then rerun report");
}

return ElectionDate.Data;
}

public static
DateTime GetElectionDateStatic(
TrlCore_Context context,
int intElectionId)
{
// Loads the full table on every call. The time part is dropped, e.g. 11/05/2024 14:30 becomes
// 11/05/2024 00:00.
TrlCore_SqlTable_Election sqlelection = new(context, true);
sqlelection.SqlLoad(null);

DateTime dt = sqlelection.GetElectionDate(intElectionId);

dt = dt.Date;

return dt;
}

public
string GetElectionDateStringYear(int intElectionId)
{
SqlRead(null, intElectionId);

// For example, an election on 11/05/2024 gives "2024".
return ElectionDate.Data.ToString("yyyy");
}

public
int GetElectionID(string strElection)
{
int intReturn = 0;

// The loop does not stop at the first match, so the last row with this name wins. Returns 0 when
// no name matches. dtable must already be loaded.
for (int s = 0; s < dtable!.Rows.Count; s++)
{
GetData(s);
if (ElectionName.Text == strElection)
{
intReturn = ElectionId.Data;
}
}

return intReturn;
}

public static
int GetElectionID_CreateIfNotFound(
TrlCore_Context context,
ExtCore_SqlConn sqlconn,
string strElection)
{
// Only trailing spaces are trimmed, so names differing in leading spaces stay distinct. A blank
// name maps to "<not specified>" so that all blank inputs share one row.
strElection = strElection.TrimEnd();

if (strElection == "")
{
strElection = "<not specified>";
}

TrlCore_SqlTable_Election sqlelection = new(context);
sqlelection.SelectAll();
sqlelection.Conditional = true;
// A nonzero result is taken as no match, and a row holding only the name is inserted. The returned
// ElectionId is then either the row just read or the one just inserted.
int intFlag = sqlelection.Read(
sqlconn, strElection);
// Conditional is switched back off before the insert.
sqlelection.Conditional = false;

if (intFlag != 0)
{
sqlelection.ElectionName.Text
= strElection;
sqlelection.SqlInsert(sqlconn);
}

return sqlelection.ElectionId.Data;
}

public
string GetElectionName(int intElectionId)
{
// Loads the whole table only on first use. Later calls reuse the rows already in dtable.
if (dtable == null)
{
SqlLoad(null, true);
}

for (int s = 0; s < dtable!.Rows.Count; s++)
{
GetData(s);

if (ElectionId.Data == intElectionId)
{
return ElectionName.Text;
}
}

return "";
}

public
string GetElectionNamePerformanceMode(int intElectionId)
{
FindRow(intElectionId);

if (drow == null)
{
throw new ExtCore_Exception();
}

return ElectionName.Text;
}

public static
string GetElectionNameStatic(
TrlCore_Context context,
int intElectionId)
{
return context.global
.GetElectionName(intElectionId);
}

public override
ExtCore_SqlTable GetInstance()
{
return new TrlCore_SqlTable_Election(context);
}
#endregion

#region GetSqlUtilities

[AutoUpdate]
protected override (
PropertyInfo[],
FieldInfo[]) GetReflectionInfo()
{
// Non-public instance fields are included so the protected backing fields of the descriptors are
// found too.
return (
this.GetType().GetProperties(),
this.GetType().GetFields(
    BindingFlags.NonPublic |
    BindingFlags.Public |
    BindingFlags.Instance)
);
}

#endregion

#region Count Methods

/// <summary>
/// Counts committees that point at the current row's ElectionId through any of the three election
/// columns, joined with OR. A committee matching in two columns is still one row. The current row
/// must be loaded first.
/// </summary>
public
int GetUseCount_Committee(ExtCore_SqlConn? sqlconn)
{
TrlCore_SqlTable_Committee s = new(context);

s.AltWhere
(
s.ElectionId,
"=",
ElectionId.Data
);

s.AltWhereOr
(
s.ElectionNextId,
"=",
ElectionId.Data
);

s.AltWhereOr
(
s.ElectionPrevGenId,
"=",
ElectionId.Data
);

int i = s.GetCount(sqlconn);

return i;
}

/// <summary>
/// Like the other use counts, this filters on the ElectionId of the row currently loaded in this
/// instance.
/// </summary>
public
int GetUseCount_Contribution(ExtCore_SqlConn? sqlconn)
{
TrlCore_SqlTable_Contribution s = new(context);

s.AltWhere
(
s.ElectionId,
"=",
ElectionId.Data
);

int i = s.GetCount(sqlconn);

return i;
}

public
int GetUseCount_Expenditure(ExtCore_SqlConn? sqlconn)
{
TrlCore_SqlTable_Expenditure s = new(context);

s.AltWhere
(
s.ElectionId,
"=",
ElectionId.Data
);

int i = s.GetCount(sqlconn);

return i;
}

public
int GetUseCount_Invoice(ExtCore_SqlConn? sqlconn)
{
TrlCore_SqlTable_Invoice s = new(context);

s.AltWhere
(
s.ElectionId,
"=",
ElectionId.Data
);

int i = s.GetCount(sqlconn);

return i;
}

public
int GetUseCount_Loan(ExtCore_SqlConn? sqlconn)
{
TrlCore_SqlTable_Loan s = new(context);

s.AltWhere
(
s.ElectionId,
"=",
ElectionId.Data
);

int i = s.GetCount(sqlconn);

return i;
}

public
int GetUseCount_LoanGuarantee(ExtCore_SqlConn? sqlconn)
{
TrlCore_SqlTable_LoanGuarantee s = new(context);

s.AltWhere
(
s.ElectionId,
"=",
ElectionId.Data
);

int i = s.GetCount(sqlconn);

return i;
}

public
int GetUseCount_LoanOut(ExtCore_SqlConn? sqlconn)
{
TrlCore_SqlTable_LoanOut s = new(context);

s.AltWhere
(
s.ElectionId,
"=",
ElectionId.Data
);

int i = s.GetCount(sqlconn);

return i;
}

public
int GetUseCount_Poll(ExtCore_SqlConn? sqlconn)
{
TrlCore_SqlTable_Poll s = new(context);

s.AltWhere
(
s.ElectionId,
"=",
ElectionId.Data
);

int i = s.GetCount(sqlconn);

return i;
}


#endregion

#region Join Methods

#region JoinOuter_StateElectionType

[AutoUpdate]
[JoinOuter]
[JoinLinkage(nameof(StateElectionTypeId), nameof(StateElectionTypeId))]
[JoinTableReference(nameof(sqlstateelectiontype))]
[JoinIdentity("Elect_StateElectionType")]
public
TrlCore_SqlTable_StateElectionType
JoinOuter_StateElectionType()
{
// A second call throws, because the joined table reference can be set only once per instance.
if (sqlstateelectiontype != null)
{
throw new ExtCore_Exception("redundant join request");
}

sqlstateelectiontype =
new TrlCore_SqlTable_StateElectionType(context);

// An outer join keeps elections whose StateElectionTypeId is null, which that column allows.
JoinOuter
(
47673,
sqlstateelectiontype,
StateElectionTypeId,
sqlstateelectiontype.StateElectionTypeId
);

return sqlstateelectiontype;
}

#endregion

#endregion

#region Load

public override
void Load(ExtCore_SqlConn? sqlconn)
{
// In these two modes only the primary and general rows are seeded, and the early return keeps the
// calendar-year rows out. Each pair shares a cycle start date, e.g. both 2024 elections start on
// 11/04/2020.
if (context.global.ApplMode == 43957 ||
    context.global.ApplMode == 44182)
{
    Load_Detail(sqlconn,
        "Primary 2023",
        1,
        "11/06/2019", "08/08/2023", "P2023");

    Load_Detail(sqlconn,
        "General 2023",
        2,
        "11/06/2019", "11/07/2023", "G2023");

    Load_Detail(sqlconn,
        "Primary 2024",
        1,
        "11/04/2020", "08/13/2024", "P2024");

    Load_Detail(sqlconn,
        "General 2024",
        2,
        "11/04/2020", "11/05/2024", "G2024");

    Load_Detail(sqlconn,
        "Primary 2025",
        1,
        "11/06/2024", "06/08/2025", "P2025");

    Load_Detail(sqlconn,
        "General 2025",
        2,
        "11/06/2024", "11/04/2025", "G2025");

    Load_Detail(sqlconn,
        "Primary 2026",
        1,
        "11/06/2024", "06/09/2026", "P2026");

    Load_Detail(sqlconn,
        "General 2026",
        2,
        "11/06/2024", "11/03/2026", "G2026");
    return;
}

// Calendar-year rows all use election type 2 and code "G" plus the year, running from 1 January to
// 31 December of that year.
Load_Detail(sqlconn,
    "Calendar Year 2010",
    2,
    "01/01/2010", "12/31/2010", "G2010");

Load_Detail(sqlconn,
    "Calendar Year 2011",
    2,
    "01/01/2011", "12/31/2011", "G2011");

Load_Detail(sqlconn,
    "Calendar Year 2012",
    2,
    "01/01/2012", "12/31/2012", "G2012");

Load_Detail(sqlconn,
    "Calendar Year 2013",
    2,
    "01/01/2013", "12/31/2013", "G2013");

Load_Detail(sqlconn,
    "Calendar Year 2014",
    2,
    "01/01/2014", "12/31/2014", "G2014");

Load_Detail(sqlconn,
    "Calendar Year 2015",
    2,
    "01/01/2015", "12/31/2015", "G2015");

Load_Detail(sqlconn,
    "Calendar Year 2016",
    2,
    "01/01/2016", "12/31/2016", "G2016");

Load_Detail(sqlconn,
    "Calendar Year 2017",
    2,
    "01/01/2017", "12/31/2017", "G2017");

Load_Detail(sqlconn,
    "Calendar Year 2018",
    2,
    "01/01/2018", "12/31/2018", "G2018");

Load_Detail(sqlconn,
    "Calendar Year 2019",
    2,
    "01/01/2019", "12/31/2019", "G2019");

Load_Detail(sqlconn,
    "Calendar Year 2020",
    2,
    "01/01/2020", "12/31/2020", "G2020");

Load_Detail(sqlconn,
    "Calendar Year 2021",
    2,
    "01/01/2021", "12/31/2021", "G2021");

Load_Detail(sqlconn,
    "Calendar Year 2022",
    2,
    "01/01/2022", "12/31/2022", "G2022");

Load_Detail(sqlconn,
    "Calendar Year 2023",
    2,
    "01/01/2023", "12/31/2023", "G2023");

Load_Detail(sqlconn,
    "Calendar Year 2024",
    2,
    "01/01/2024", "12/31/2024", "G2024");

Load_Detail(sqlconn,
    "Calendar Year 2025",
    2,
    "01/01/2025", "12/31/2025", "G2025");

Load_Detail(sqlconn,
    "Calendar Year 2026",
    2,
    "01/01/2026", "12/31/2026", "G2026");

}

#endregion

#region Load_Detail

public
void Load_Detail(ExtCore_SqlConn? sqlconn,
string strName,
int intElectionType,
string strCycleStartDate, string strElectionDate, string strTemp)
{
// The same instance inserts one row per call, so values left from the previous seeded row are
// reset before the new ones are set.
SqlInitialize();

ElectionName.Text = strName;
ElectionTypeId.Data = intElectionType;
// DateTime.Parse reads these strings under the current culture, so the seeded dates assume
// month-first input; under a day-first culture "11/06/2019" becomes 11 June and "08/13/2024"
// throws because 13 is no month.
CycleStartDate.Data = DateTime.Parse(strCycleStartDate);
ElectionDate.Data = DateTime.Parse(strElectionDate);
ElectionFECCode.Text = strTemp;

// This test must match the one in Load: those modes get the per-type limits below, and every other
// mode gets 9999999 for all eight contributor types.
if (context.global.ApplMode == 43957 ||
    context.global.ApplMode == 44182)
{
LimitCtrTypeCandidate.Data = 2900;
LimitCtrTypeCorporation.Data = 0;
LimitCtrTypeIndividual.Data = 2900;
LimitCtrTypeMCPC.Data = 5000;
LimitCtrTypePartnership.Data = 2900;
LimitCtrTypePolCmmt_Federal.Data = 2900;
LimitCtrTypePolCmmt_NonFederal.Data = 1000;
LimitCtrTypeRegPPC.Data = 5000;
}
else
{
LimitCtrTypeCandidate.Data = 9999999;
LimitCtrTypeCorporation.Data = 9999999;
LimitCtrTypeIndividual.Data = 9999999;
LimitCtrTypeMCPC.Data = 9999999;
LimitCtrTypePartnership.Data = 9999999;
LimitCtrTypePolCmmt_Federal.Data = 9999999;
LimitCtrTypePolCmmt_NonFederal.Data = 9999999;
LimitCtrTypeRegPPC.Data = 9999999;
}

SqlInsert(sqlconn);
}

#endregion

public
int Read(ExtCore_SqlConn? sqlconn,
string strElection)
{
AltWhere(ElectionName, "=", strElection);

return SqlRead(sqlconn);
}

public
int ReadByDate(ExtCore_SqlConn? sqlconn,
DateTime dtItem)
{
// The range starts and ends on the same date, so only elections on dtItem match.
AltWhereDateRange(ElectionDate, dtItem, dtItem);

return SqlReadConditional(sqlconn);
}

#region Sort Order

#region SetDefaultOrder

public override
void SetDefaultOrder()
{
// ElectionId breaks ties between elections on the same date, so the order is stable.
SetOrder(ElectionDate, ElectionId);
}

#endregion

#endregion

#region SetTableInfo

public override
void SetTableInfo()
{
// TableName and TableId are set before SqlInitialize runs.
TableName = "TB010656";
TableId = 10656;
ViewName = "viewElection";
DisplayName = "Election";
SymbolicName = "Election";

TriggersSupplied = true;
SqlInitialize();
}

#endregion
}
