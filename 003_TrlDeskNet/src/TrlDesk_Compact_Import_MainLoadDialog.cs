/*
 * Builds the first step of an import wizard: the user picks a file format, an import kind, a
 * source location or database name and, for new-voter imports, a source attribute, and OK opens
 * the matching import dialog. PrepareControls fills the combo boxes from the session's permissions
 * and from values saved in the user registry. PrepareControls_After then enables or disables
 * fields for the chosen format and kind, and the change handlers repeat that whenever a selection
 * changes. Each loaded control is checkpointed, so OnClickImport writes back only the values the
 * user changed.
 */
using System;
using System.IO;
using TrlCore;
using ExtCore;
using System.Windows.Forms;
using System.Drawing;
using ExtDeskNet;

namespace TrlDeskNet {
/// <summary>
/// Relies on the base form for context, layout helpers, control buttons and ReturnToParentForm,
/// which closes this form once an import dialog has run.
/// </summary>
public class TrlDesk_Compact_Import_MainLoadDialog : TrlDesk_Panel_Form {

public ExtDesk_Button ctlImport;
public ExtDesk_Button ctlImportFileSource;
ExtDesk_Button ctlSourceAddButton;

public ExtDesk_ComboBox ctlImportFileType;
public ExtDesk_ComboBox ctlImportStyleType;
public ExtDesk_ComboBox ctlSource;

public ExtDesk_Label ctlSourceAttribute;
public ExtDesk_TextBox ctlDBName;
public ExtDesk_TextBox ctlFileSource;

public ExtDesk_ToolStrip ToolStripSource;
public ExtDesk_ToolStripButton ctlLastSource;
public ExtDesk_ToolStripButton ctlSelectSource;
public ExtDesk_ToolStripButton ctlSkipSource;
public ExtDesk_ToolStripPanel ToolStripPanel_Source;

/// <summary>
/// Attribute id set by the Select, Select Last and Clear handlers, with 0 meaning none;
/// ctlSourceAttribute shows its path or the no-selection message.
/// </summary>
public int SourceAttributeID;

/// <summary>
/// Both flags are read only while PrepareControls_ImportStyleType builds the Type list, so they
/// must be set before the controls are prepared; left false, the Contribution, Voter History,
/// Expenditures, Events and Pledges entries are not offered.
/// </summary>
public bool FlgAllowPayeeImports = false;
public bool FlgAllowContactImports = false;

public TrlDesk_Compact_Import_MainLoadDialog (TrlCore_Context context, Control controlOwner) : base (context, controlOwner) {

// Only base-form settings are made here; no controls exist until PrepareControls builds them.
WindowId = 51706;
WindowPreferenceVersion = 1;
}
//---------------------------------------------------------------
public void ActionGroupChanged(object sender, EventArgs evArgs) {
try {
} catch (Exception e) {
// When the session cannot reconnect the exception is rethrown instead of reported, so shutdown is
// not hidden behind an error dialog.
if (context.global.ShutdownRequested_UnableToReconnect) throw;
ExtCore_Util.ProcessException_Core (context, e);
}
}
//---------------------------------------------------------------
public string GetFile () {
string strPath;
FileInfo info;
int intFileId;

string strResult = "";

// Asks the format's picker for a path, seeded from the current Source Location, and returns its
// result; OnClickImportSource treats null as a cancelled pick. Any format id other than 1, 2 or 4
// throws, and OnImportSourceChanged disables Browse for ids 10, 11 and 13.
intFileId = ctlImportFileType.GetId ();

switch (intFileId) {
case 1: // Access = .mdb
strResult = ExtDesk_Dialog.GetPath_Access (ctlFileSource.Text);
break;
case 4: // dbf
strResult = ExtDesk_Dialog.GetPath_DBF (ctlFileSource.Text);
break;
case 2: // CSV
// The CSV picker is given a folder, not a file: for C:\Data\voters.csv it starts in C:\Data. If
// FileInfo rejects the text, for example an empty or malformed path, it starts at C:\ instead.
try {
info = new FileInfo (ctlFileSource.Text);
strPath = info.DirectoryName;
} catch (Exception) {
strPath = "C:\\";
}
strResult = ExtDesk_Dialog.GetPath_CSV (strPath);
break;
default:
throw new ExtCore_Exception ("Import Type can not get file path - intFileId = " + intFileId.ToString (), "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_Import_MainLoadDialog.CS", "GetFile", 112);
}
return strResult;
}
//---------------------------------------------------------------
public void OnClickAddGroup (object sender, EventArgs evArgs) {

TrlCore_SqlTable_VoterAttribute sqlvoterattribute;
DialogResult result;
TrlDesk_Compact_VoterAttributeCreate page;

// Loads the attributes whose parent id is 8, the same query PrepareControls_Group runs, and hands
// the table to the create dialog along with that parent id.
sqlvoterattribute = new TrlCore_SqlTable_VoterAttribute (context);
sqlvoterattribute.SelectColumn (sqlvoterattribute.AttributeId);
sqlvoterattribute.SelectColumn (sqlvoterattribute.AttributeName);
sqlvoterattribute.SelectColumn (sqlvoterattribute.AttributeParentId);
sqlvoterattribute.AltWhere (sqlvoterattribute.AttributeParentId, "=", 8);
sqlvoterattribute.SqlLoad (null);

page = new TrlDesk_Compact_VoterAttributeCreate (context, this);
page.sqlvoterattribute = sqlvoterattribute;
page.ParentAttributeID = 8;

result = page.LaunchAsModalDialog ();

// The dialog is freed on every path, including cancel. On OK the combo is rebuilt so the new
// attribute is listed, then selected by the id left in the dialog's table.
try {
if (result != DialogResult.OK) return;
PrepareControls_Group ();
ctlSource.SetIndex_Id (page.sqlvoterattribute.AttributeId.Data);
} finally {
page.FreeResources ();
}
}
//---------------------------------------------------------------
public void OnClickClearAttribute (object sender, EventArgs eventargs) {
// Only the label and the stored id change; ctlSource keeps its selection.
SourceAttributeID = 0;
SetNullSourceMessage ();
}
//---------------------------------------------------------------
public void OnClickImport (object sender, EventArgs evArgs) {

DialogResult result;
ExtDesk_Panel_Form page;
TrlDesk_Compact_Import_NewVoters newvoters;
FileInfo info = null;

StreamReader r = null;

// Validation returns before anything is saved, and every early return also skips
// ReturnToParentForm, leaving this dialog open.
try {
if (ctlImportFileType.SelectedIndex == -1) {
ExtDesk_MessageBox.DisplayError (this, "Please select an import file type.");
return;
}
if (ctlImportStyleType.SelectedIndex == -1) {
ExtDesk_MessageBox.DisplayError (this, "Please select an import type.");
return;
}
// Format 11 needs both a database name and a server in Source Location, and format 13 needs
// neither. Every other format needs a location that ExtDesk_FileInfo.GetInstance accepts with OK;
// the resulting FileInfo feeds CSV imports, and info stays null for 11 and 13.
if (ctlImportFileType.GetId () == 11) { // SQL general
if (ctlDBName.Text.Trim () == "") {
ExtDesk_Util.DisplayError ("Please enter database name.");
return;
}
if (ctlFileSource.Text.Trim () == "") {
ExtDesk_Util.DisplayError ("Please enter database source location.");
return;
}
} else if (ctlImportFileType.GetId () == 13) { // Trail Blazer Import Format (TRLE)
} else {
if (ctlFileSource.Text.Trim () == "") {
ExtDesk_Util.DisplayError ("Please enter source file name.");
return;
}
(result, info) = ExtDesk_FileInfo.GetInstance (this, ctlFileSource.Text);
if (result != DialogResult.OK) return;
// A changed location is saved under the key PrepareControls reads, so the next session starts
// there.
if (ctlFileSource.Text != ctlFileSource.Checkpoint_Text) {
ExtCore_User.SetRegistry (context, 8520, ctlFileSource.Text);
}
}
// Each remembered value is written only if it differs from the text captured by Checkpoint in
// PrepareControls. Disabled fields are skipped, so an unused database name or source does not
// replace the stored one.
if (ctlImportFileType.Text != ctlImportFileType.Checkpoint_Text) ExtCore_User.SetRegistryInt (context, 8501, 0, ctlImportFileType.GetId ());
if (ctlImportStyleType.Text != ctlImportStyleType.Checkpoint_Text) ExtCore_User.SetRegistryInt (context, 8522, 0, ctlImportStyleType.GetId ());
if (ctlDBName.Enabled) {
if (ctlDBName.Text != ctlDBName.Checkpoint_Text) ExtCore_User.SetRegistry (context, 9212, ctlDBName.Text);
}
if (ctlSource.Enabled) {
if (ctlSource.Text != ctlSource.Checkpoint_Text) ExtCore_User.SetRegistryInt (context, 8521, 0, ctlSource.GetId ());
}
// Opens the import dialog for the chosen kind, passing this form twice, and frees it afterwards. A
// kind with no case throws ExtCore_Exception, which escapes after the finally block runs.
switch (ctlImportStyleType.GetId ()) {
case 1: // New Voter import
// Only CSV new-voter imports open a reader here; if opening does not return OK, the import stops.
if (ctlImportFileType.GetId () == 2) {
(result, r) = ExtDesk_StreamReader.GetInstanceForImport (context, this, info);
if (result != DialogResult.OK) return;
}
newvoters = new TrlDesk_Compact_Import_NewVoters (context, this, this);
// The combo's id is passed, with 0 for the skip entry, not SourceAttributeID.
newvoters.IntSourceAttributeID = ctlSource.GetId ();
newvoters.SupportsResizing = true;
if (ctlImportFileType.GetId () == 2) {
newvoters.FileInfoCSV = info;
newvoters.StreamReaderCSV = r;
}
// The finally takes back whichever reader the dialog ends with, so the outer finally closes that
// one even if the dialog throws.
try {
result = newvoters.LaunchAsModalDialog ();
} finally {
if (ctlImportFileType.GetId () == 2) r = newvoters.StreamReaderCSV; // StreamReader can get further in this if the first records are invalid.
}
newvoters.FreeResources ();
break;
case 2: // contribution add import
page = new TrlDesk_Compact_Import_ContributionAdd (context, this, this);
page.SupportsResizing = true;
result = page.LaunchAsModalDialog ();
page.FreeResources ();
break;
case 4: // Voter History Add
page = new TrlDesk_Compact_Import_VoterHistory (context, this, this);
page.SupportsResizing = true;
result = page.LaunchAsModalDialog ();
page.FreeResources ();
break;
case 5: // Election list
page = new TrlDesk_Compact_Import_ElectionList (context, this, this);
page.SupportsResizing = true;
result = page.LaunchAsModalDialog ();
page.FreeResources ();
break;
case 6: // Payee Add import
page = new TrlDesk_Compact_Import_Expenses (context, this, this);
page.SupportsResizing = true;
result = page.LaunchAsModalDialog ();
page.FreeResources ();
break;
case 8: // Pledge Add import
page = new TrlDesk_Compact_Import_Pledge (context, this, this);
page.SupportsResizing = true;
result = page.LaunchAsModalDialog ();
page.FreeResources ();
break;
default:
throw new ExtCore_Exception ("Import Style Type", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_Import_MainLoadDialog.CS", "OnClickImport", 308);
}
} finally {
// Closes the CSV reader whether the import finished, returned early or threw; r is null on every
// other path.
if (r != null) r.Close ();
}
// Reached after any import dialog closes, whatever result it gave, and closes this form with OK.
ReturnToParentForm (DialogResult.OK);
}
//---------------------------------------------------------------
public void OnClickImportSource (object sender, EventArgs evArgs) {
string strResult;

strResult = GetFile ();
// A null path means the picker was cancelled, so the typed location is kept.
if (strResult == null) return;
ctlFileSource.Text = strResult;
}
//---------------------------------------------------------------
public void OnClickSelectAttribute (object sender, EventArgs eventargs) {
DialogResult result;
TrlDesk_Compact_SelectAttribute page;

page = new TrlDesk_Compact_SelectAttribute (context, this);
// Seeds the picker with the current attribute. On OK the label takes the picker's path text and
// SourceAttributeID takes its id, and the page is freed either way.
page.SelectedAttributeID = SourceAttributeID;

result = page.LaunchAsModalDialog ();
try {
if (result != DialogResult.OK) return;
ctlSourceAttribute.Text = page.ctlPath.Text;
SourceAttributeID  = page.SelectedAttributeID;
} finally {
page.FreeResources ();
}
}
//---------------------------------------------------------------
public void OnClickSelectLastAttribute (object sender, EventArgs eventargs) {
int intCommAttributeID;
string strCommAttributeText;

// Key 46327 defaults to 0, which is read as no earlier import. A stored id whose full-name lookup
// returns null is treated as deleted. In both cases the current selection stays.
intCommAttributeID = ExtCore_User.GetRegistryInt (context, 46327, 0, 0);
if (intCommAttributeID == 0) {
ExtDesk_Util.DisplayError ("This is the first time you have used the import facility, so prior attribute information is not available.");
return;
}
strCommAttributeText = TrlCore_SqlTable_VoterAttribute.GetFullName_Static (context, intCommAttributeID);
if (strCommAttributeText == null) {
ExtDesk_Util.DisplayError ("The attribute you used on the last import apparently has been removed, so is not available.  Please click 'Select' above to choose an attribute.");
return;
}
SourceAttributeID = intCommAttributeID;
ctlSourceAttribute.Text = strCommAttributeText;
}
//---------------------------------------------------------------
public void OnImportSourceChanged (object sender, EventArgs evArgs) {
// User-driven changes pass true so the database formats reset Source Location;
// PrepareControls_After passes false to keep the stored location.
OnImportSourceChanged (true);
}
//---------------------------------------------------------------
public void OnImportSourceChanged (Boolean flgValue) {
if (ctlImportFileType.SelectedIndex != -1) {

// Formats 10 and 11 are server-based: the location becomes (local), typing is allowed, Browse is
// off and Database Name is on. Format 13 takes no location at all. File formats keep the typed
// text and turn Browse back on. With nothing selected, nothing changes.
if (ctlImportFileType.GetId () == 11) { // SQL general
if (flgValue) ctlFileSource.Text = "(local)";
ctlFileSource.Enabled = true;
ctlImportFileSource.Enabled = false;
ctlDBName.Enabled = true;
} else if (ctlImportFileType.GetId () == 10) {
if (flgValue) ctlFileSource.Text = "(local)";
ctlFileSource.Enabled = true;
ctlImportFileSource.Enabled = false;
ctlDBName.Enabled = true;
} else if (ctlImportFileType.GetId () == 13) { // Trail Blazer Import Format (TRLE)
if (flgValue) ctlFileSource.Text = "";
ctlFileSource.Enabled = false;
ctlImportFileSource.Enabled = false;
ctlDBName.Enabled = false;
} else {
ctlFileSource.Enabled = true;
ctlDBName.Enabled = false;
ctlImportFileSource.Enabled = true;
}
}
}
//---------------------------------------------------------------
public void OnImportStyleTypeChanged (object sender, EventArgs evArgs) {
OnImportStyleTypeChanged ();
}
//---------------------------------------------------------------
public void OnImportStyleTypeChanged () {
if (ctlImportStyleType.SelectedIndex != -1) {
// Only New Voters (id 1) uses a source attribute. The remembered id from key 8521 is restored only
// when the combo was disabled, so a choice already open is kept. Other kinds reset the combo to
// the id-0 skip entry and lock it along with the New button.
if (ctlImportStyleType.GetId () == 1) { // New Voters
if (!ctlSource.Enabled) ctlSource.SetIndex_Id (ExtCore_User.GetRegistryInt (context, 8521, 0, 0));
ctlSource.Enabled = true;
ctlSourceAddButton.Enabled = true;
} else {
ctlSource.SelectedIndex = -1;
ctlSource.SetIndex_Id (0);
ctlSource.Enabled = false;
ctlSourceAddButton.Enabled = false;
}
}
}
//---------------------------------------------------------------
 protected override void PrepareControls (ExtDesk_Panel panel, ExtDesk_Layout layout) {
// Each combo is filled, set from its registry key and checkpointed before its change handler is
// registered, so restoring saved values fires neither handler. With nothing stored, the defaults
// are CSV (2) and New Voters (1).
Text = "Trail Blazer Import (Step 1 of 3)";
layout.OpenSection ();
layout.OpenColumn ();
ctlImportFileType = layout.CreateComboBox ("Import File Type", 280, 0);
PrepareControls_ImportFileType ();
ctlImportFileType.SetIndex_Id (ExtCore_User.GetRegistryInt (context, 8501, 0, 2));
ctlImportFileType.Checkpoint ();
ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc ("PrepareControls", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_Import_MainLoadDialog.CS", 464) + " import file type =  " + ctlImportFileType.SelectedIndex);
ctlImportFileType.RegisterSelectedIndexChanged (OnImportSourceChanged);
layout.y += 5;
ctlImportStyleType = layout.CreateComboBox ("Type", 280, 0);
PrepareControls_ImportStyleType ();
ctlImportStyleType.SetIndex_Id (ExtCore_User.GetRegistryInt (context, 8522, 0, 1));
// With exactly one permitted kind, it is selected and made read-only.
if (ctlImportStyleType.Items.Count == 1) {
ctlImportStyleType.SelectedIndex = 0;
ctlImportStyleType.ReadOnly = true;
}
ctlImportStyleType.Checkpoint ();
ExtCore_Console.WriteLine (context, ExtCore_Debug.GetSourceLoc ("PrepareControls", "C:\\Users\\torvonia\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_Import_MainLoadDialog.CS", 486) + " type =  " + ctlImportStyleType.SelectedIndex);
ctlImportStyleType.RegisterSelectedIndexChanged (OnImportStyleTypeChanged);
layout.NewLine ();
layout.y += 5;
ctlFileSource = layout.CreateTextBox ("Source Location", layout.intLabelWidth, 200, 50, 1024, false);
// Without a stored value, the location defaults to the user's Personal (Documents) folder.
ctlFileSource.Text = ExtCore_User.GetRegistry (context, 8520, Environment.GetFolderPath (Environment.SpecialFolder.Personal));
ctlFileSource.Checkpoint ();
layout.x += 5;
ctlImportFileSource = layout.CreateButton (" Browse", OnClickImportSource);
ctlImportFileSource.Image = ExtDesk_Icon.db_register16;
ctlImportFileSource.ImageAlign = ContentAlignment.MiddleLeft;
ctlImportFileSource.TextAlign = ContentAlignment.MiddleCenter;
layout.NewLine ();
layout.y += 5;
ctlDBName = layout.CreateTextBox ("Database Name", 280, 300, false);
ctlDBName.Text = ExtCore_User.GetRegistry (context, 9212, "");
ctlDBName.Checkpoint ();
// Starts disabled; PrepareControls_After enables it for the database formats.
ctlDBName.Enabled = false;
layout.NewLine ();
layout.y += 5;


ctlSource = layout.CreateComboBox ("Source Attribute", 200, 0, false);
ctlSource.DropDownWidth = 275;
PrepareControls_Group ();
// The saved source id overrides the selection made by PrepareControls_Group. If that id is no
// longer listed, index 0, the skip entry, is chosen.
ctlSource.SetIndex_Id (ExtCore_User.GetRegistryInt (context, 8521, 0, 0));
if (ctlSource.SelectedIndex == -1) ctlSource.SelectedIndex = 0;
ctlSource.Checkpoint ();
ctlSource.RegisterSelectedIndexChanged (ActionGroupChanged);
layout.x += 5;
ctlSourceAddButton = layout.CreateButton ("New", OnClickAddGroup);
ctlSourceAddButton.Image = ExtDesk_Icon.plus16;
ctlSourceAddButton.ImageAlign = ContentAlignment.MiddleLeft;
ctlSourceAddButton.TextAlign = ContentAlignment.MiddleCenter;
layout.NewLine ();
layout.y += 5;
layout.CloseColumn ();
layout.CloseSection ();

CreateControlButton_Cancel ();
ctlImport = CreateControlButton ("OK", ExtDesk_Icon.post16, OnClickImport);
}
//---------------------------------------------------------------
public override void PrepareControls_After () {
// Runs once all controls exist. Passing false keeps the restored Source Location, and the style
// call then sets whether the Source Attribute combo is enabled.
OnImportSourceChanged (false);
OnImportStyleTypeChanged ();
}
//---------------------------------------------------------------
public void PrepareControls_Group () {
// Rebuilds the Source Attribute list from the attributes with parent id 8, headed by a skip entry
// with id 0. When rows were read, AttributeId holds the last one, so the final SetIndex_Id selects
// the last listed attribute until a caller selects another id.
ctlSource.Items.Clear ();
TrlCore_SqlTable_VoterAttribute sqlVoterAttribute;
sqlVoterAttribute = new TrlCore_SqlTable_VoterAttribute (context);
sqlVoterAttribute.SelectColumn (sqlVoterAttribute.AttributeId);
sqlVoterAttribute.SelectColumn (sqlVoterAttribute.AttributeName);
sqlVoterAttribute.SelectColumn (sqlVoterAttribute.AttributeParentId);
sqlVoterAttribute.AltWhere (sqlVoterAttribute.AttributeParentId, "=", 8);
sqlVoterAttribute.SqlLoad (null);

// BeginUpdate defers redrawing while items are added, and the finally keeps EndUpdate paired with
// it even if loading a row throws.
ctlSource.BeginUpdate ();
try {
ctlSource.Add ("<skip source setting>", 0);
for (int i = 0; i < sqlVoterAttribute.dtable.Rows.Count; i++) {
sqlVoterAttribute.GetData (i);
ctlSource.Add (sqlVoterAttribute.AttributeName.Text, sqlVoterAttribute.AttributeId.Data);
}
} finally {
ctlSource.EndUpdate ();
}
ctlSource.SetIndex_Id (sqlVoterAttribute.AttributeId.Data);
}
//---------------------------------------------------------------
public void PrepareControls_ImportFileType () {
Boolean flgMasterUser;

// A user counts as master unless multi-committee mode is on and the user is not its master user.
// Master developers see the internal DBF, Access, SQL and TRLE formats around CSV; other master
// users see only CSV, and non-master users get only CSV in a disabled combo.
flgMasterUser = true;
if (context.global.MultiCommitteeMode) {
if (!context.global.MultiCommitteeMasterUser) flgMasterUser = false;
}
ctlImportFileType.Items.Clear ();
if (flgMasterUser) {
if (context.global.Developer) {
ctlImportFileType.Add ("[Internal] From DBF format", 4);
ctlImportFileType.Add ("[Internal] From MS Access >= 2007", 12);
}
}
ctlImportFileType.Add ("From CSV (Comma Delimited Text)", 2);
if (flgMasterUser) {
if (context.global.Developer) {
ctlImportFileType.Add ("[Internal] From SQL General", 11);
ctlImportFileType.Add ("[Internal] Trail Blazer Import File", 13);
}
}
if (!flgMasterUser) ctlImportFileType.Enabled = false;
}
//---------------------------------------------------------------
public void PrepareControls_ImportStyleType () {
Boolean flgMasterUser;

// Uses the same master-user rule as the format list. Contribution Add and Voter History need
// master rights and contact imports, Voter History also needs its module, and Expenditures needs
// payee imports. The internal Events and Pledges entries need developer mode, contact imports and
// their modules, even for non-master users.
flgMasterUser = true;
if (context.global.MultiCommitteeMode) {
if (!context.global.MultiCommitteeMasterUser) flgMasterUser = false;
}
ctlImportStyleType.Items.Clear ();
if (flgMasterUser) {
if (FlgAllowContactImports) {
ctlImportStyleType.Add ("Contribution Add", 2);
if (context.global.VoteHistoryModuleActive) ctlImportStyleType.Add ("Voter History Add", 4);
}
if (FlgAllowPayeeImports) ctlImportStyleType.Add ("Expenditures", 6);
}
if (context.global.Developer) {
if (FlgAllowContactImports) {
if (context.global.EventManagementModuleActive) ctlImportStyleType.Add ("[Internal] Events", 7);
if (context.global.PledgeManagementModuleActive) ctlImportStyleType.Add ("[Internal] Pledges", 8);
}
}
if (!flgMasterUser) ctlImportStyleType.Enabled = false;
}
//---------------------------------------------------------------
public void SetNullSourceMessage () {
// Shown after OnClickClearAttribute resets SourceAttributeID to 0.
ctlSourceAttribute.Text = "<No attribute currently selected -- Click 'Select' or 'Select Last' above to select an attribute to assign to imported records>";
}
//---------------------------------------------------------------
public override void VerifyParameters () {
}
}
}
