/*
 * Defines search panels that each turn their filter controls into a SQL WHERE fragment for one
 * table: application errors, appointments by date range and by owner, import master rows, assets
 * and candidates. Each unit creates its controls in Prepare, between Prepare_Prolog and
 * Prepare_Epilog. GetSql later reads those controls, so it relies on Prepare having run first. It
 * joins one condition per active filter through the ExtCore_SqlTable string helpers, passes the
 * result through GetSql_Common and, when that is non-empty, sets UsedInSQLWhere on the table
 * object given to the constructor. CreateNewInstance builds a fresh unit over the same context and
 * table object.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ExtDeskNet;
using TrlCore;
using System.Linq.Expressions;

namespace TrlDeskNet
{
//=================================================================================================
//== ARI TRACKER - ARI NAMES
//=================================================================================================
public class TrlDesk_SearchUnit_ApplError_General : TrlDesk_SearchUnit
{
/// <summary>
/// Assigned-to filter: id 0 adds no condition, a positive id adds an equality test and -1 adds an
/// IS NULL test (see GetSql).
/// </summary>
public ExtDesk_ComboBox ctlAssignedTo;
public ExtDesk_ComboBox ctlProduct;
/// <summary>
/// Resolved filter, tested by SelectedIndex rather than by id, because its first entry carries id
/// -1 instead of 0.
/// </summary>
public ExtDesk_ComboBox ctlResolved;
public ExtDesk_DateRangeSelector ctlDateRange;
public ExtDesk_TextBox ctlErrorText;
public ExtDesk_TextBox ctlOrganization;
public ExtDesk_TextBox ctlSubject;
/// <summary>
/// Table object whose columns the filters are written against; the employee and organization tables
/// are taken from it in the constructor.
/// </summary>
private TrlCore_SqlTable_ApplError sqlapplerror;
private TrlCore_SqlTable_Employee sqlemployee;
private TrlCore_SqlTable_Organization sqlorganization;

public TrlDesk_SearchUnit_ApplError_General(TrlCore.TrlCore_Context context, TrlCore_SqlTable_ApplError sqlapplerror)
    : base(context)
{
this.sqlapplerror = sqlapplerror;
// The related tables come from the error table, so column references built from them belong to the
// same query objects.
sqlemployee = sqlapplerror.sqlemployee;
sqlorganization = sqlapplerror.sqlorganization;
DeferPrepare = false;
SetWidth(585);
SearchPanelTypeId=17552;
}

public override void Clear()
{
base.Clear();
}

public override ExtDesk_SearchUnit CreateNewInstance()
{
// The new unit shares this unit's context and table object, so its filters mark and target the
// same query.
ExtDesk_SearchUnit result = new TrlDesk_SearchUnit_ApplError_General(context, sqlapplerror);
return result;
}

public override string GetSql()
{
string sql = "";
string parameter;
bool errorfound = false;
// The date range starts the fragment; the later filters are appended to whatever it returned,
// which may be empty.
sql = ctlDateRange.GetSql(sqlapplerror.DateTimeCreated);
// SetWhere gets the text box's condition and the running fragment by reference, and appends only
// when the box yields one.
ExtCore.ExtCore_SqlTable.SetWhere(context, ctlOrganization.GetSql(sqlorganization.sqlvoter.FirstName), ref sql, ref errorfound);
ExtCore.ExtCore_SqlTable.SetWhere(context, ctlSubject.GetSql(sqlapplerror.ErrorSubject), ref sql, ref errorfound);
ExtCore.ExtCore_SqlTable.SetWhere(context, ctlErrorText.GetSql(sqlapplerror.ErrorDescription), ref sql, ref errorfound);
// Id 0 is the "<ignore>" entry; any other product adds a condition on ErrorProductName.
if (ctlProduct.GetId() != 0)
    ExtCore.ExtCore_SqlTable.SetWhere(context, ctlProduct.GetSql(sqlapplerror.ErrorProductName), ref sql, ref errorfound);
// A real employee id adds AssignedTo = id, -1 asks for unassigned rows, and 0 ("<ignore>") leaves
// the fragment unchanged.
if (ctlAssignedTo.GetId() > 0)
    {
    parameter = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlapplerror.AssignedTo, "=", ctlAssignedTo.GetId());
    sql = ExtCore.ExtCore_SqlTable.StringFromAnd(context, sql, parameter);
    }
else if (ctlAssignedTo.GetId() == -1)
    {
    parameter = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlapplerror.AssignedTo, "is", "NULL");
    sql = ExtCore.ExtCore_SqlTable.StringFromAnd(context, sql, parameter);
    }
else {
    }
// Index 0 is "<ignore>". With the default selection (id 0, "Open", index 1) this adds
// ErrorResolved = 0; choosing "Resolved" adds ErrorResolved = 1.
if (ctlResolved.SelectedIndex != 0)
    {
    parameter = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlapplerror.ErrorResolved, "=", ctlResolved.GetId());
    sql = ExtCore.ExtCore_SqlTable.StringFromAnd(context, sql, parameter);
    }

sql = GetSql_Common(sql);
// UsedInSQLWhere is only set when some filter, or GetSql_Common, contributed text.
if (sql != "")
    sqlapplerror.UsedInSQLWhere = true;

return sql;
}

public override void Prepare()
{
var layout = Prepare_Prolog("General", ExtDesk_Icon.mail_find24);
layout.OpenColumn();
// Left column holds the date range and three free-text boxes; the right column, opened with an
// argument of 83, holds the three combo boxes.
ctlDateRange = layout.CreateDateRangeSelector("Date Created", DateTimeKind.Local);
ctlOrganization  = layout.CreateTextBox("Organization",224,0);
ctlSubject = layout.CreateTextBox("Subject",224,0);
ctlErrorText = layout.CreateTextBox("Error",224,0);
layout.CloseColumn();

layout.OpenColumn(83);
ctlProduct = layout.CreateComboBox("Product", 150, 0);
    ctlProduct.Add("<ignore>", 0);
    ctlProduct.Add("ClickCarts", 44309);
    ctlProduct.Add("Education System", 42416);
    ctlProduct.Add("Internal System", 41936);
    ctlProduct.Add("MAS-Plus", 41934);
    ctlProduct.Add("Trail Blazer", 41935);
    // Preselecting a product by id means the product filter is active by default, not ignored.
    ctlProduct.SetIndex_Id(41935);
ctlAssignedTo = layout.CreateComboBox("Assigned To", 150, 0);
    ctlAssignedTo.Add("<ignore>", 0);
    ctlAssignedTo.Add("Avery", 3);
    ctlAssignedTo.Add("Blake", 5);
    ctlAssignedTo.Add("Casey", 48883);
    ctlAssignedTo.Add("Devon", 50107);
    ctlAssignedTo.Add("Emery", 2);
    ctlAssignedTo.Add("Finley", 43955);
    ctlAssignedTo.Add("Gray", 17);
    // Id 0 selects "<ignore>", so no assignee filter applies until the user picks one.
    ctlAssignedTo.SetIndex_Id(0);
ctlResolved = layout.CreateComboBox("Resolved", 150, 0);
    ctlResolved.Add("<ignore>", -1);
    ctlResolved.Add("Open", 0);
    ctlResolved.Add("Resolved", 1);
    // Id 0 selects "Open", not "<ignore>", so by default only unresolved errors are searched.
    ctlResolved.SetIndex_Id(0);
layout.CloseColumn();

Prepare_Epilog();
}

}

//=================================================================================================
//== ARI TRACKER - APPOINTMENTS
//=================================================================================================
public class TrlDesk_SearchUnit_Appointment_General : TrlDesk_SearchUnit
{
public ExtDesk_DateTimePicker ctlDateFrom;
public ExtDesk_DateTimePicker ctlDateTo;
private TrlCore_SqlTable_Appointment sqlappointment;

public TrlDesk_SearchUnit_Appointment_General(TrlCore.TrlCore_Context context, TrlCore_SqlTable_Appointment sqlappointment)
    : base(context)
{
this.sqlappointment = sqlappointment;
SearchPanelTypeId=17553;
DeferPrepare = false;
}

public override ExtDesk_SearchUnit CreateNewInstance()
{
ExtDesk_SearchUnit result = new TrlDesk_SearchUnit_Appointment_General(context, sqlappointment);
return result;
}

public override string GetSql()
{
string sql = "";
string parameter;
string str;

// A picker contributes only while its checkbox is ticked; Prepare leaves both unticked, so by
// default no date filter applies.
if (ctlDateFrom.Checked)
    {
    // The day is formatted with a midnight time so that the whole first day is inside the range,
    // then wrapped by the table's date formatting.
    str = ctlDateFrom.Value.ToString("MM/dd/yyyy");
    str = str + " 00:00:00";
    str = sqlappointment.WrapDate(str);
    parameter = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL042336", ">=", str, false);
    sql = ExtCore.ExtCore_SqlTable.StringFromAnd(context, sql, parameter);
    }
if (ctlDateTo.Checked)
    {
    str = ctlDateTo.Value.ToString("MM/dd/yyyy");
    // The end time 23:59:59 keeps the last day's rows included; a day D becomes "D 23:59:59" and
    // is compared with <=.
    str = str + " 23:59:59";
    str = sqlappointment.WrapDate(str);
    parameter = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL042334", "<=", str, false);
    sql = ExtCore.ExtCore_SqlTable.StringFromAnd(context, sql, parameter);
    }

sql = GetSql_Common(sql);
if (sql != "")
    sqlappointment.UsedInSQLWhere = true;

return sql;
}

/// <summary>
/// Fills a combo box with the fixed amounts 10 through 2000, using each number as both text and id.
/// </summary>
public void LoadAmounts(ExtDesk_ComboBox combobox)
{
combobox.Add("10", 10);
combobox.Add("25", 25);
combobox.Add("50", 50);
combobox.Add("100", 100);
combobox.Add("250", 250);
combobox.Add("500", 500);
combobox.Add("1000", 1000);
combobox.Add("2000", 2000);
}

public override void Prepare()
{
var layout = Prepare_Prolog("General", ExtDesk_Icon.bank_incoming24);
layout.OpenColumn(83);
ctlDateFrom = layout.CreateDateTimePicker("Date Range",100,false);
ctlDateFrom.Checked = false;
ExtDesk_Label control = layout.CreateLabel("to",15);
// Shrinks the "to" label by 4 so it sits in line with the two pickers.
control.Height -= 4;
ctlDateTo = layout.CreateDateTimePicker(null,100);
ctlDateTo.Checked = false;
layout.CloseColumn();
Prepare_Epilog();
}

}

//--------------------------------------------------------------------------------------------------
public class TrlDesk_SearchUnit_Appointment_Owner : TrlDesk_SearchUnit
{
public ExtDesk_CheckedListPanel CheckedListPanelOwner;
public TrlCore_SqlTable_Appointment sqlappointment;

public TrlDesk_SearchUnit_Appointment_Owner(TrlCore.TrlCore_Context context, TrlCore_SqlTable_Appointment sqlappointment)
    : base(context)
{
this.sqlappointment = sqlappointment;
SearchPanelTypeId=17554;
DeferPrepare = false;
}

public override ExtDesk_SearchUnit CreateNewInstance()
{
ExtDesk_SearchUnit result = new TrlDesk_SearchUnit_Appointment_Owner(context, sqlappointment);
return result;
}

public override string GetSql()
{
string parameter, str;
string sql = "";
str = "";

// Ticking every owner or none both mean no owner restriction, so an empty fragment is returned
// straight away, without GetSql_Common and without marking the table used.
if (CheckedListPanelOwner.IfAllChecked())
    return str;
else if (CheckedListPanelOwner.CheckCount == 0)
    return str;
else
    {
    ExtDesk_ListBoxItem item;
    // Each ticked owner adds an equality test on its ID, and the tests are joined with OR, so a
    // row matches if any ticked owner matches.
    for (int I = 0; I < CheckedListPanelOwner.Items.Count; I++)
        {
        if (CheckedListPanelOwner.GetItemChecked(I))
            {
            item = (ExtDesk_ListBoxItem)CheckedListPanelOwner.Items[I];
            parameter = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL042331", "=", item.ID);
            str = ExtCore.ExtCore_SqlTable.StringFromOr(context, str, parameter);
            }
        }
    sql = str;
    sql = GetSql_Common(sql);
    if (sql != "")
        sqlappointment.UsedInSQLWhere = true;

    return sql;
    }
}

public override void Prepare()
{
var layout = Prepare_Prolog("Owner", ExtDesk_Icon.user24a);
layout.OpenColumn();

// The panel is filled right after creation, every owner ticked, which makes the default GetSql
// result empty.
CheckedListPanelOwner = layout.CreateCheckedListPanel(140,100);
Prepare_PopulateOwner();
CheckedListPanelOwner.AnchorAllButRight();

layout.CloseColumn();
Prepare_Epilog();
}

/// <summary>
/// The checked list panel gets its own PrepareAfter step once the unit has finished Prepare.
/// </summary>
public override void Prepare_After()
{
CheckedListPanelOwner.PrepareAfter();
}

public void Prepare_PopulateOwner()
{
// Owners come from the user table already loaded in the global context; each row is read into its
// column objects by GetData before use.
TrlCore_SqlTable_User sqluser = context.global.sqluser;
TrlCore_SqlTable_Voter sqlvoter = sqluser.sqlvoter;

int count = sqluser.dtable.Rows.Count;

for (int I = 0; I < count; I++)
    {
    sqluser.GetData(I);
            // kluge, because we do not define an employee entry for contact 1
    if (context.global.LogonUserIdFromVoterTable != 1 && sqlvoter.ContactId.Data == 1)
        continue;
    // The displayed text is the voter's last/first name and the item id is the ContactId that
    // GetSql compares.
    CheckedListPanelOwner.AddFull(sqlvoter.GetLastFirst(), sqlvoter.ContactId.Data, true);
    }
}
}

//=================================================================================================
//== ARI MASTER
//=================================================================================================
public class TrlDesk_SearchUnit_AriMaster_General : TrlDesk_SearchUnit
{
/// <summary>
/// With Prepare's defaults (Errors Only and Exclude Skip-Import ticked) the fragment starts as
/// ImportError = 1 AND SkipImport = 0.
/// </summary>
public ExtDesk_CheckBox ctlErrorsOnly;
/// <summary>
/// Exclude Skip-Import and Skip-Import Only are kept mutually exclusive by the two CheckedChanged
/// handlers below.
/// </summary>
public ExtDesk_CheckBox ctlExcludeSkipImport;
public ExtDesk_CheckBox ctlSkipImportOnly;
public ExtDesk_TextBox ctlFirstName;
public ExtDesk_TextBox ctlLastName;

public TrlCore_SqlTable_AriMaster sqlarimaster;

public TrlDesk_SearchUnit_AriMaster_General(TrlCore.TrlCore_Context context, TrlCore_SqlTable_AriMaster sqlarimaster)
    : base(context)
{
this.sqlarimaster = sqlarimaster;
SearchPanelTypeId=17555;
}

public override void Clear()
{
base.Clear();
}

public override ExtDesk_SearchUnit CreateNewInstance()
{
ExtDesk_SearchUnit result = new TrlDesk_SearchUnit_AriMaster_General(context, sqlarimaster);
return result;
}

public override string GetSql()
{
string sql = "";
string parameter;
string str;
bool errorfound = false;

if (ctlErrorsOnly.Checked)
    sql = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, sql, sqlarimaster.ImportError, "=", 1);
if (ctlExcludeSkipImport.Checked)
    sql = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, sql, sqlarimaster.SkipImport, "=", 0);
// Skip-Import Only first ANDs SkipImport = 1, then ORs on two EXISTS subqueries, each matching a
// column against another and requiring a flag of 1; from here on, earlier conditions are combined
// with OR instead of AND.
if (ctlSkipImportOnly.Checked)
    {
    parameter = ExtCore.ExtCore_SqlTable.StringFromRelation(context, sqlarimaster.SkipImport, "=", 1);
    sql = ExtCore.ExtCore_SqlTable.StringFromAnd(context, sql, parameter);
    
    parameter = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL008658", "=", "CL008925", false);
    parameter = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, parameter, "CL007769", "=", 1);
    str = ExtCore.ExtCore_SqlTable.StringFromExists(context, "TB008732", parameter);
    sql = ExtCore.ExtCore_SqlTable.StringFromOr(context, sql, str);
    
    parameter = ExtCore.ExtCore_SqlTable.StringFromRelation(context, "CL008783", "=", "CL008925", false);
    parameter = ExtCore.ExtCore_SqlTable.StringFromRelationAnd(context, parameter, "CL007766", "=", 1);
    str = ExtCore.ExtCore_SqlTable.StringFromExists(context, "TB008733", parameter);
    sql = ExtCore.ExtCore_SqlTable.StringFromOr(context, sql, str);
    }

// The name filters are appended after the checkbox conditions and apply only when their text boxes
// yield a condition.
ExtCore.ExtCore_SqlTable.SetWhere(context, ctlLastName.GetSql(sqlarimaster.last_name), ref sql, ref errorfound);
ExtCore.ExtCore_SqlTable.SetWhere(context, ctlFirstName.GetSql(sqlarimaster.first_name), ref sql, ref errorfound);
sql = GetSql_Common(sql);
if (sql != "")
    sqlarimaster.UsedInSQLWhere = true;

return sql;
}

//----------------------------------------------------------------------------------------------
public void OnCheckedChanged_ExcludeSkipImport(Object sender, EventArgs eventargs)
{
// Ticking this box clears Skip-Import Only; the clear is done without firing events, so the other
// handler does not run in turn.
if (ctlExcludeSkipImport.Checked)
    {
    if (ctlSkipImportOnly.Checked)
        ctlSkipImportOnly.SetCheckedWithoutFiringEvents(false);
    }
}

//----------------------------------------------------------------------------------------------
public void OnCheckedChanged_SkipImportOnly(Object sender, EventArgs eventargs)
{
// Mirror of the handler above: ticking Skip-Import Only clears Exclude Skip-Import without raising
// its event.
if (ctlSkipImportOnly.Checked)
    {
    if (ctlExcludeSkipImport.Checked)
        ctlExcludeSkipImport.SetCheckedWithoutFiringEvents(false);
    }
}

public override void Prepare()
{
var layout = Prepare_Prolog("General", ExtDesk_Icon.contact24a);
layout.OpenColumn();

ctlErrorsOnly = layout.CreateCheckBox("Errors Only",120,true);
    ctlErrorsOnly.Checked = true;

ctlExcludeSkipImport = layout.CreateCheckBox("Exclude Skip-Import",120,true);
    ctlExcludeSkipImport.Checked = true;

ctlSkipImportOnly = layout.CreateCheckBox("Skip-Import Only",120,true);
    ctlSkipImportOnly.Checked = false;

layout.CloseColumn();

layout.OpenColumn();
ctlLastName = layout.CreateTextBox("Last Name",140,256);
ctlFirstName = layout.CreateTextBox("First Name",140,256);
layout.CloseColumn();

Prepare_Epilog();

// Handlers are hooked only after the defaults are set and Prepare_Epilog has run, so setting the
// initial Checked values triggers neither handler.
ctlExcludeSkipImport.RegisterCheckedChanged(OnCheckedChanged_ExcludeSkipImport);
ctlSkipImportOnly.RegisterCheckedChanged(OnCheckedChanged_SkipImportOnly);
}
}

//=================================================================================================
//== ASSET
//=================================================================================================
public class TrlDesk_SearchUnit_Asset_General : TrlDesk_SearchUnit
{
public ExtDesk_CheckBox ctlExcludeDisposed;
public ExtDesk_CheckedListPanel ctlType;
public ExtDesk_CheckedListPanel ctlLocation;
public ExtDesk_CheckedListPanel ctlNetwork;
public ExtDesk_DateRangeSelector ctlDateAcquiredRange;
public TrlCore_SqlTable_Asset sqlasset;

public TrlDesk_SearchUnit_Asset_General(TrlCore.TrlCore_Context context, TrlCore_SqlTable_Asset sqlassetParameter)
    : base(context)
{
sqlasset = new TrlCore_SqlTable_Asset(context);
sqlasset = sqlassetParameter;
SearchPanelTypeId=17556;
SetWidth(1065);
}

public override void Clear()
{
base.Clear();
}

public override ExtDesk_SearchUnit CreateNewInstance()
{
ExtDesk_SearchUnit result = new TrlDesk_SearchUnit_Asset_General(context, sqlasset);
return result;
}

public override string GetSql()
{
string sql = "";
// Each checked list panel returns its own condition on the given column; these are ANDed, so a row
// must pass the type, location and network filters together.
sql = ExtCore.ExtCore_SqlTable.StringFromAnd(context, sql, ctlType.GetSql(sqlasset.AssetTypeId.SqlColName));
sql = ExtCore.ExtCore_SqlTable.StringFromAnd(context, sql, ctlLocation.GetSql(sqlasset.AssetLocationId.SqlColName));
sql = ExtCore.ExtCore_SqlTable.StringFromAnd(context, sql, ctlNetwork.GetSql(sqlasset.AssetNetworkId.SqlColName));
// The date range is appended only when it yields text.
string str = ctlDateAcquiredRange.GetSql(sqlasset.DateAcquired);
if (str != "")
    sql = ExtCore.ExtCore_SqlTable.StringFromAnd(context, sql, str);
// Excluding disposed assets appends a null test on DateDisposed; Prepare ticks this by default.
if (ctlExcludeDisposed.Checked)
    sql = ExtCore.ExtCore_SqlTable.StringFromNullAnd(context, sql, sqlasset.DateDisposed);
sql = GetSql_Common(sql);
if (sql != "")
    sqlasset.UsedInSQLWhere = true;
return sql;
}

/// <summary>
/// Loads every location row (SqlLoad with null) ordered by description, then id, and adds each one
/// to the panel already ticked, with the location id as item id.
/// </summary>
public void Load_Locations()
{
TrlCore_SqlTable_AssetLocation sqlassetlocation = new TrlCore_SqlTable_AssetLocation(context);
sqlassetlocation.SelectColumn(sqlassetlocation.AssetLocationId);
sqlassetlocation.SelectColumn(sqlassetlocation.Description);
sqlassetlocation.SetOrder(sqlassetlocation.Description, sqlassetlocation.AssetLocationId);
sqlassetlocation.SqlLoad(null);
for (int i = 0; i < sqlassetlocation.dtable.Rows.Count; i++)
    {
    sqlassetlocation.GetData(i);
    ctlLocation.AddFull(sqlassetlocation.Description.Text, sqlassetlocation.AssetLocationId.Data, true);
    }
}

/// <summary>
/// Same pattern as Load_Locations for networks: id and description only, sorted by description,
/// each added ticked.
/// </summary>
public void Load_Networks()
{
TrlCore_SqlTable_AssetNetwork sqlassetnetwork = new TrlCore_SqlTable_AssetNetwork(context);
sqlassetnetwork.SelectColumn(sqlassetnetwork.AssetNetworkId);
sqlassetnetwork.SelectColumn(sqlassetnetwork.Description);
sqlassetnetwork.SetOrder(sqlassetnetwork.Description, sqlassetnetwork.AssetNetworkId);
sqlassetnetwork.SqlLoad(null);
for (int i = 0; i < sqlassetnetwork.dtable.Rows.Count; i++)
    {
    sqlassetnetwork.GetData(i);
    ctlNetwork.AddFull(sqlassetnetwork.Description.Text, sqlassetnetwork.AssetNetworkId.Data, true);
    }
}

/// <summary>
/// Same pattern for asset types, filling the Type panel.
/// </summary>
public void Load_Types()
{
TrlCore_SqlTable_AssetType sqlassettype = new TrlCore_SqlTable_AssetType(context);
sqlassettype.SelectColumn(sqlassettype.AssetTypeId);
sqlassettype.SelectColumn(sqlassettype.Description);
sqlassettype.SetOrder(sqlassettype.Description, sqlassettype.AssetTypeId);
sqlassettype.SqlLoad(null);
for (int i = 0; i < sqlassettype.dtable.Rows.Count; i++)
    {
    sqlassettype.GetData(i);
    ctlType.AddFull(sqlassettype.Description.Text, sqlassettype.AssetTypeId.Data, true);
    }
}

public override void Prepare()
{
var layout = Prepare_Prolog("Asset", ExtDesk_Icon.bank_incoming24);
layout.OpenColumn();
ctlType = layout.CreateCheckedListPanel_Or("Type",190,120, true);
layout.CloseColumn();

layout.OpenColumn();
ctlLocation = layout.CreateCheckedListPanel_Or("Location",240,120, true);
layout.CloseColumn();

layout.OpenColumn();
ctlNetwork = layout.CreateCheckedListPanel_Or("Network",240,120, true);
layout.CloseColumn();

layout.OpenColumn();
ctlDateAcquiredRange = layout.CreateDateRangeSelector("Date Acquired", DateTimeKind.Local);
ctlExcludeDisposed = layout.CreateCheckBox("Exclude disposed assets",200);
ctlExcludeDisposed.Checked = true;
layout.CloseColumn();

// The three lists are filled after their panels exist and before Prepare_Epilog; called earlier,
// the panels would still be null.
Load_Types();
Load_Locations();
Load_Networks();
Prepare_Epilog();
}

/// <summary>
/// Each checked list panel gets its PrepareAfter step after Prepare.
/// </summary>
public override void Prepare_After()
{
ctlType.PrepareAfter();
ctlLocation.PrepareAfter();
ctlNetwork.PrepareAfter();
}
}

//=================================================================================================
//== CANDIDATE
//=================================================================================================
public class TrlDesk_SearchUnit_Candidate_Name : TrlDesk_SearchUnit
{
public ExtDesk_TextBox ctlFilerID;
public ExtDesk_TextBox ctlID;
public ExtDesk_TextBox ctlLocalDistrict;
public ExtDesk_TextBox ctlFirstName;
public ExtDesk_TextBox ctlLastName;
public ExtDesk_TextBox ctlOfficeDistrict;
public ExtDesk_TextBox ctlOfficeState;
private TrlCore_SqlTable_Candidate sqlcandidate;

public TrlDesk_SearchUnit_Candidate_Name(TrlCore.TrlCore_Context context, TrlCore_SqlTable_Candidate sqlcandidate)
    : base(context)
{
this.sqlcandidate = sqlcandidate;
SearchPanelTypeId=17557;
SetWidth(471);
}

public override void Clear()
{
base.Clear();
}

public override ExtDesk_SearchUnit CreateNewInstance()
{
ExtDesk_SearchUnit result = new TrlDesk_SearchUnit_Candidate_Name(context, sqlcandidate);
return result;
}

public override string GetSql()
{
string sql = "";
// GetSql_ByControlScan gathers conditions from the controls created with CreateSearchTextBox,
// which are bound to a column at creation.
sql = GetSql_ByControlScan();
// The ID box is a plain text box with no column attached, so its condition on CandidateXId is
// added here by hand, only when text was typed.
if (ctlID.Text != "")
    sql = ExtCore.ExtCore_SqlTable.StringFromAnd(context, sql, ctlID.GetSql(sqlcandidate.CandidateXId.SqlColName, true));
sql = GetSql_Common(sql);
if (sql != "")
    sqlcandidate.UsedInSQLWhere = true;

return sql;
}

public override void Prepare()
{
var layout = Prepare_Prolog("Name", ExtDesk_Icon.user24a);
layout.OpenColumn();
// Each search text box is tied to its candidate column here, which is what the control scan in
// GetSql uses.
ctlLastName = layout.CreateSearchTextBox("Last Name", 100, sqlcandidate.LastName);
ctlFirstName = layout.CreateSearchTextBox("First Name", 100, sqlcandidate.FirstName);
ctlFilerID = layout.CreateSearchTextBox("Candidate FEC ID", 100, sqlcandidate.CandidateFilerId);
ctlID = layout.CreateTextBox("ID",100,256);
layout.CloseColumn();

layout.OpenColumn();
ctlOfficeState = layout.CreateSearchTextBox("Office State", 100, sqlcandidate.CandidateOfficeState);
ctlOfficeDistrict = layout.CreateSearchTextBox("Office CD", 100, sqlcandidate.CandidateOfficeDistrict);
ctlLocalDistrict = layout.CreateSearchTextBox("Local CD", 100, sqlcandidate.CandidateLocalDistrict);
layout.CloseColumn();
Prepare_Epilog();
}
}
}
