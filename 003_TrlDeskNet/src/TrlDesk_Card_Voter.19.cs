/*
 * Voter card validation, the card's start-up tab choice, and building of the Attributes and
 * household pages. Validate lets the record close only when no email is pending, ErrorsFound
 * reports nothing and any contribution grid validates. Each CreatePage method compares a static
 * initial tab id with the new page's TabPageId to decide whether that page starts selected. Both
 * attribute page variants fill the same TabpageAttribute field and share one build routine. The
 * household grid loads voters with the current HouseholdId, and its link columns open the chosen
 * voter in a new card owned by this one.
 */
using System.Web;
using System.Windows.Forms;

using ExtCore;
using TrlCore;
using ExtDeskNet;

using Control = System.Windows.Forms.Control;

namespace TrlDeskNet
{
public partial class TrlDesk_Card_Voter : TrlDesk_Panel_Card
{
/// <summary>
/// Returns 1 to keep the record open and 0 to let it close. The checks run in order and the first
/// failure stops the rest, so the contribution grid is not validated while ErrorsFound reports a
/// problem.
/// </summary>
public override int Validate ()
{
if ( Cardemailwritersingle != null )
{
ExtCore_Util . DisplayError(context, "Please cancel or send your pending email message before attempting to close this record.");
return 1;
}
if ( ErrorsFound() )
{
return 1;
}
// The contribution grid exists only when its page was built; when it is null this check is skipped
// and validation passes.
TrlDesk_GridPanel_Contribution ctlContribution = this.ctlContribution;
if ( ctlContribution != null )
{
int intResult = ctlContribution.Validate();
if ( intResult != 0 )
{
return 1;
}
}
return 0;
}

/// <summary>
/// Public static, so a value set here is shared by every voter card created afterwards in the
/// process. CreatePage_Attribute compares it with the Attributes page's TabPageId; the suffixed
/// properties serve nested tab controls in the same way.
/// </summary>
public static int InitialTabPageId = 53101;
public static int InitialTabPageId_Admin { get; set; } = 43807;
public static int InitialTabPageId_Financial { get; set; } = 43801;
public static int InitialTabPageId_General { get; set; } = 43783;
public static int InitialTabPageId_Groups { get; set; } = 43792;
public static int InitialTabPageId_Household { get; set; } = 8491;
public static int InitialTabPageId_Attachment { get; set; } = 50117;
public static int InitialTabPageId_Contribute { get; set; } = 46781;
public static int InitialTabPageId_License { get; set; } = 48345;
public static int InitialTabPageId_Logs { get; set; } = 43803;
public static int InitialTabPageId_Sales { get; set; } = 49668;
public static int InitialTabPageId_SoftCredit { get; set; } = 53785;

/// <summary>
/// The reports ActionPrint offers: the print document class ids of TrlCore_Enum_PrintDocClassIds
/// (the report chooser lists the call book as 13670); the plain listing, which only TB data asks
/// for, takes the report id of TrlDesk_Print_VoterCard.
/// </summary>
private enum ReportTypeTb
{
eVoterListing = 53309,
eLabelAvery_Voter_Card = (int)TrlCore_Enum_PrintDocClassIds.Voter_Card,
eOutput = (int)TrlCore_Enum_PrintDocClassIds.Voter_CallBook
}

/// <summary>
/// Builds the Attributes page on the card's top TabControl. The page is selected when
/// InitialTabPageId matches its TabPageId.
/// </summary>
public void CreatePage_Attribute ()
{
TabpageAttribute = CreateTabPage("Attributes", (int)TrlCore_Enum_Key.TabPage_Voter_Attributes);
if ( InitialTabPageId == TabpageAttribute.TabPageId ) TabControl.SelectedTab = TabpageAttribute;
TabpageAttribute.RegisterIsDataPresent(IsDataPresent_Attribute);
CreatePage_Attribute_BuildPage(TabpageAttribute);
}

/// <summary>
/// Same as CreatePage_Attribute but on a supplied nested tab control, with a different page key,
/// and checked against InitialTabPageId_License. Both variants write TabpageAttribute, so the one
/// that runs last owns the field.
/// </summary>
public void CreatePage_Attribute_InternalMarketing (ExtDesk_TabControl tabcontrol)
{
TabpageAttribute = tabcontrol.CreateTabPage("Attributes", (int)TrlCore_Enum_Key.TabPage_Voter_License_Attribute);
if ( InitialTabPageId_License == TabpageAttribute.TabPageId ) tabcontrol.SelectedTab = TabpageAttribute;
TabpageAttribute.RegisterIsDataPresent(IsDataPresent_Attribute);
CreatePage_Attribute_BuildPage(TabpageAttribute);
}

/// <summary>
/// Built at once, not on first display: IsDataPresent_Attribute, Reset and the update read the
/// tree whenever the page exists.
/// </summary>
public void CreatePage_Attribute_BuildPage (ExtDesk_TabPage tabpage)
{
// A new tree is made on each call and replaces any earlier one in the field.
Treegridunitattributecard = new TrlDesk_TreeGridUnit_Attribute_Card(context);
tabpage.PlaceControl(Treegridunitattributecard);
// Attribute definitions come from the primary database's shared table, while the assignments come
// from this card's own table.
Treegridunitattributecard.SpecifyAttributeTable(context.global.sqldatabasePrimary.sqlvoterattribute);
Treegridunitattributecard.SpecifyAttributeAssignmentTable(sqlvoterattributeassignment);
Treegridunitattributecard.RegisterUpdate(OnUpdate_Attribute);
// The read-only restriction is set before Prepare so the tree is built with assignment already
// disabled.
if ( ReadOnlyFlag ) Treegridunitattributecard.AllowAttributeAssignment = false;
Treegridunitattributecard.Prepare();
Treegridunitattributecard.PrepareAfter();
}

/// <summary>
/// The other members of this contact's household (same HouseholdId); a click on the id or name
/// opens the member's card.
/// </summary>
public void CreatePage_Household_Voters_BuildPage (ExtDesk_TabPage tabpage)
{
// The household table uses the same database as the card's sqlvoter.
sqlvoterHousehold = new TrlCore_SqlTable_Voter(context, sqlvoter.sqldatabase);
sqlvoterHousehold.SelectColumn(sqlvoterHousehold.ContactId);
sqlvoterHousehold.SelectColumn(sqlvoterHousehold.LastName);
sqlvoterHousehold.SelectColumn(sqlvoterHousehold.FirstName);
sqlvoterHousehold.SelectColumn(sqlvoterHousehold.MiddleName);
sqlvoterHousehold.SelectColumn(sqlvoterHousehold.BirthDate);
sqlvoterHousehold.SelectColumn(sqlvoterHousehold.Sex);
sqlvoterHousehold.CreateDataTable();
// A HouseholdId of 0 skips the query entirely, so the grid starts empty and its caption reads "[0
// records found]".
if ( sqlvoter.HouseholdId.Data != 0 )
{
sqlvoterHousehold.AltWhere(sqlvoterHousehold.HouseholdId, "=", sqlvoter.HouseholdId.Data);
sqlvoterHousehold.SqlLoad(null);
}
// The view is created even when nothing was loaded, so dataview.Count in the caption below is
// always available.
sqlvoterHousehold.CreateDataView("", "");

ExtDesk_Layout layout = tabpage.OpenLayout();
layout.y += 5;
layout.OpenColumn();
// The 5 taken off the height matches the 5 added to layout.y above, so the grid fits the page.
ExtDesk_DataGridUnit datagridunit = layout.CreateDataGridUnit(tabpage.Width, tabpage.Height - 5);
datagridunit.AllowExport = context.global.AllowExport;
datagridunit.PrepareBase();
datagridunit.SetDataSource(sqlvoterHousehold);
datagridunit.AnchorAllSides();
// Both link columns pass ContactId as the id. Clicking either the ID or the last name therefore
// opens the same voter.
datagridunit.CreateLinkColumn(sqlvoterHousehold.ContactId, "ID", 60, new ExtCore_Delegate_OpenExisting(OnClick_OpenHouseholdVoter), sqlvoterHousehold.ContactId);
datagridunit.CreateLinkColumn(sqlvoterHousehold.LastName, "Last Name", 110, new ExtCore_Delegate_OpenExisting(OnClick_OpenHouseholdVoter), sqlvoterHousehold.ContactId);
datagridunit.CreateTextBoxColumn(sqlvoterHousehold.FirstName, "First Name", 100);
datagridunit.CreateTextBoxColumn(sqlvoterHousehold.MiddleName, "Middle Name", 80);
datagridunit.CreateTextBoxColumn_Date(sqlvoterHousehold.BirthDate, "Birth Date");
datagridunit.CreateTextBoxColumn(sqlvoterHousehold.Sex, "Sex", 40);
datagridunit.PrepareHandlers();
// The count is taken once, at build time. For example, 3 loaded rows give "… List [3 records
// found]".
datagridunit.CaptionText = context.global.VoterTitle + " List [" + sqlvoterHousehold.dataview.Count.ToString() + " records found]";
layout.CloseColumn();
tabpage.CloseLayout();
}

/// <summary>
/// intRow is not used. intId is the ContactId from the clicked row, and the new card is given this
/// card as its owner.
/// </summary>
public void OnClick_OpenHouseholdVoter (int intRow, int intId)
{
TrlDesk_Card_Voter cardvoter = new TrlDesk_Card_Voter(context, this);
cardvoter.RecordID = intId;
cardvoter.LaunchAsMDIForm(true);
}

/// <summary>
/// Handles a change of page on the card's tab controls (the top one and the nested ones): hands
/// the event on to the tab control, which runs the selected page's Selected delegate.
/// </summary>
public void OnSelectedIndexChanged_TabPage (object sender, System.EventArgs eventargs)
{
// The cast requires the handler to be attached only to ExtDesk_TabControl instances. The event is
// not forwarded when no page is selected.
ExtDesk_TabControl tabcontrol = (ExtDesk_TabControl)sender;
if ( tabcontrol.SelectedTab == null ) return;
tabcontrol.OnSelectedIndexChanged(sender, eventargs);
}

/// <summary>
/// Returns true only for attribute id 50824.
/// </summary>
internal static bool IsSpecialAttribute (ExtCore_Context context, int intAttribute)
{
if ( intAttribute == 50824 )
{
return true;
}
return false;
}
}
}
