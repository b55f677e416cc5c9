/*
 * Edits and saves per-user options for a voter contact sheet: which attribute sections print,
 * which log note types print, and whether log types with the private flag are blocked.
 * PrepareControls builds a tab control with an Attributes page and a Logs page. Each option is
 * read from the user registry store with a default, shown, and then checkpointed. ActionProcess
 * compares each control with its checkpoint and writes back only the values the user changed. The
 * log type list is reloaded from the log type table each time the Logs page is built, and each
 * type's key id doubles as its registry key.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
  public class TrlDesk_Compact_Print_Voter : TrlDesk_Panel_Process {

    public ExtDesk_CheckBox ctlLogNote_Private;
    public ExtDesk_CheckBox ctlPrintContribution;
    public ExtDesk_CheckBox ctlPrintElection;
    public ExtDesk_CheckBox ctlPrintGroup;
    public ExtDesk_CheckBox ctlPrintIssue;
    public ExtDesk_CheckBox ctlPrintLawnSign;
    public ExtDesk_CheckBox ctlPrintNote;
    public ExtDesk_CheckBox ctlPrintParty;
    public ExtDesk_CheckBox ctlPrintSupport;
    public ExtDesk_CheckBox ctlPrintVolunteer;
    public ExtDesk_CheckedListPanel ctlLogNote_Type;
    public ExtDesk_TextBox ctlTitle;

    /// <summary>
    /// Created in the constructor against the primary database and loaded when the Logs page is
    /// built; its rows supply the captions and ids of the log type list.
    /// </summary>
    public TrlCore_SqlTable_LogType
      sqllogtype;

    public TrlDesk_Compact_Print_Voter
      (TrlCore_Context       context,
       System.Windows.Forms.Control controlOwner
       ) : base (context, controlOwner) {
      sqllogtype = 
      new TrlCore_SqlTable_LogType
        (context,
         context.@global.sqldatabasePrimary,
         true);

      WindowId =               51804;
      WindowPreferenceVersion =    1;
    }

    public override System.Windows.Forms.DialogResult
      ActionProcess
        (object sender,
         EventArgs evArgs) {
      int i;
      ExtDesk_ListBoxItem
        item;

      // Each option is written only when it differs from the value Checkpoint captured in
      // PrepareControls. Untouched options keep whatever is stored, and options never written
      // still fall back to their defaults on the next read.
      if (ctlPrintElection.Checked != ctlPrintElection.Checkpoint_Checked)
        ExtCore.ExtCore_User.SetRegistryBool
          (context,
           (int)TrlCore_Enum_Key.Print_Voter_PrintElection,
           ctlPrintElection.Checked);

      if (ctlPrintContribution.Checked != ctlPrintContribution.Checkpoint_Checked)
        ExtCore.ExtCore_User.SetRegistryBool
          (context,
           (int)TrlCore_Enum_Key.Print_Voter_PrintContribution,
           ctlPrintContribution.Checked);

      if (ctlPrintLawnSign.Checked != ctlPrintLawnSign.Checkpoint_Checked)
        ExtCore.ExtCore_User.SetRegistryBool
          (context,
           (int)TrlCore_Enum_Key.Print_Voter_PrintLawnSign,
           ctlPrintLawnSign.Checked);

      if (ctlPrintGroup.Checked != ctlPrintGroup.Checkpoint_Checked)
        ExtCore.ExtCore_User.SetRegistryBool
          (context,
           (int)TrlCore_Enum_Key.Print_Voter_PrintGroup,
           ctlPrintGroup.Checked);

      if (ctlPrintIssue.Checked != ctlPrintIssue.Checkpoint_Checked)
        ExtCore.ExtCore_User.SetRegistryBool
          (context,
           (int)TrlCore_Enum_Key.Print_Voter_PrintIssue,
           ctlPrintIssue.Checked);

      if (ctlPrintParty.Checked != ctlPrintParty.Checkpoint_Checked)
        ExtCore.ExtCore_User.SetRegistryBool
          (context,
           (int)TrlCore_Enum_Key.Print_Voter_PrintParty,
           ctlPrintParty.Checked);

      if (ctlPrintSupport.Checked != ctlPrintSupport.Checkpoint_Checked)
        ExtCore.ExtCore_User.SetRegistryBool
          (context,
           (int)TrlCore_Enum_Key.Print_Voter_PrintSupport,
           ctlPrintSupport.Checked);

      if (ctlPrintVolunteer.Checked != ctlPrintVolunteer.Checkpoint_Checked)
        ExtCore.ExtCore_User.SetRegistryBool
          (context,
           (int)TrlCore_Enum_Key.Print_Voter_PrintVolunteer,
           ctlPrintVolunteer.Checked);

      if (ctlPrintNote.Checked != ctlPrintNote.Checkpoint_Checked)
        ExtCore.ExtCore_User.SetRegistryBool
          (context,
           (int)TrlCore_Enum_Key.Print_Voter_PrintNote,
           ctlPrintNote.Checked);

      if (ctlLogNote_Private.Checked != ctlLogNote_Private.Checkpoint_Checked)
        ExtCore.ExtCore_User.SetRegistryBool
          (context,
           (int)TrlCore_Enum_Key.Print_Voter_LogNote_Private,
           ctlLogNote_Private.Checked);


      // Walks FullList, so every log type is compared. item.ID is the log type's key id, used
      // directly as the registry key, the same key that was read when the item was added.
      for (i = 0; i < ctlLogNote_Type.FullList.Count; i ++) {
        item = (ExtDesk_ListBoxItem)ctlLogNote_Type.FullList [i];
        if (item.Checked != item.Checkpoint_Checked)
          ExtCore.ExtCore_User.SetRegistryBool
            (context,
             item.ID,
             item.Checked);
      } /* for */

      // Always returns OK; nothing here can cancel.
      return DialogResult.OK;
    }

    protected override void
      PrepareControls
        (ExtDesk_Panel panel,
         ExtDesk_Layout layout) {

      Text =
       "Contact Sheet Options";

      // A single tab control anchored on all sides holds both pages, and it is sized to its
      // content only after both pages are filled.
      ExtDesk_TabControl TabControl = 
      new ExtDesk_TabControl
        (context);
      TabControl.
        AnchorAllSides ();

      layout.
        PlaceControl
          (TabControl);

      PrepareControls_Attributes (TabControl);
      PrepareControls_Log        (TabControl);

      TabControl.
        SizeToContent ();

    } /* PrepareControls */

    public void
      PrepareControls_Attributes
          (ExtDesk_TabControl tabcontrol
           ) {

      ExtDesk_TabPage tabpage =
        tabcontrol.
          CreateTabPage
            ("Attributes");

      ExtDesk_Layout layout =
        tabpage.
          OpenLayout ();

      ExtDesk_GroupPanel groupitems =
      layout.OpenGroupPanel (
        "Attributes to Print",
        ExtDesk_Icon.properties24,
        350,
        160);

      layout.
        OpenColumn ();

      // The last GetRegistryBool argument applies when no value is stored: contributions and lawn
      // signs default to off, and every other attribute defaults to on.
      ctlPrintElection =     layout.CreateCheckBox ("Elections",     125);
      ctlPrintElection.Checked = ExtCore.ExtCore_User.GetRegistryBool (context, (int)TrlCore_Enum_Key.Print_Voter_PrintElection,     true);
      // Records the loaded value as the baseline that ActionProcess compares against.
      ctlPrintElection.Checkpoint ();

      ctlPrintContribution = layout.CreateCheckBox ("Contributions", 125);
      ctlPrintContribution.Checked = ExtCore.ExtCore_User.GetRegistryBool (context, (int)TrlCore_Enum_Key.Print_Voter_PrintContribution, false);
      ctlPrintContribution.Checkpoint ();

      ctlPrintGroup =        layout.CreateCheckBox ("Groups",        125);
      ctlPrintGroup.Checked =    ExtCore.ExtCore_User.GetRegistryBool (context, (int)TrlCore_Enum_Key.Print_Voter_PrintGroup,        true);
      ctlPrintGroup.Checkpoint ();

      ctlPrintSupport =      layout.CreateCheckBox ("Support Choices",      125);
      ctlPrintSupport.Checked =  ExtCore.ExtCore_User.GetRegistryBool (context, (int)TrlCore_Enum_Key.Print_Voter_PrintSupport,     true);
      ctlPrintSupport.Checkpoint ();

      ctlPrintIssue =        layout.CreateCheckBox ("Issues",        125);
      ctlPrintIssue.Checked =    ExtCore.ExtCore_User.GetRegistryBool (context, (int)TrlCore_Enum_Key.Print_Voter_PrintIssue,        true);
      ctlPrintIssue.Checkpoint ();

      layout.
        CloseColumn ();

      layout.
        OpenColumn ();

      ctlPrintVolunteer =    layout.CreateCheckBox ("Volunteer Choices",    125);
      ctlPrintVolunteer.Checked =ExtCore.ExtCore_User.GetRegistryBool (context, (int)TrlCore_Enum_Key.Print_Voter_PrintVolunteer,   true);
      ctlPrintVolunteer.Checkpoint ();

      ctlPrintParty =        layout.CreateCheckBox ("Party",         125);
      ctlPrintParty.Checked =      ExtCore.ExtCore_User.GetRegistryBool (context, (int)TrlCore_Enum_Key.Print_Voter_PrintParty,        true);
      ctlPrintParty.Checkpoint ();

      ctlPrintNote =         layout.CreateCheckBox ("Notes",         125);
      ctlPrintNote.Checked =       ExtCore.ExtCore_User.GetRegistryBool (context, (int)TrlCore_Enum_Key.Print_Voter_PrintNote,         true);
      ctlPrintNote.Checkpoint ();

      ctlPrintLawnSign =     layout.CreateCheckBox ("LawnSigns",     125);
      ctlPrintLawnSign.Checked = ExtCore.ExtCore_User.GetRegistryBool (context, (int)TrlCore_Enum_Key.Print_Voter_PrintLawnSign,    false);
      // In development mode the lawn sign option is forced off and disabled. The checkpoint comes
      // after this, so the forced value becomes the baseline, nothing is written on save, and a
      // stored true value stays stored.
      if (context.@global.ApplMode == TrlCore_Enum.ApplMode.Development) {
        ctlPrintLawnSign.Checked = false;
        ctlPrintLawnSign.Enabled = false;
      }

      ctlPrintLawnSign.Checkpoint ();

      layout.
        CloseColumn ();

      layout.
        CloseGroupPanel ();
    }

    public void
      PrepareControls_Log
        (ExtDesk_TabControl tabcontrol
         ) {

      ExtDesk_TabPage tabpage =
        tabcontrol.
          CreateTabPage
            ("Logs");

      ExtDesk_Layout layout =
        tabpage.
          OpenLayout ();

      ExtDesk_GroupPanel groupitems =
      layout.OpenGroupPanel (
        "Log Notes to Print",
        ExtDesk_Icon.properties24,
        350,
        160);

      layout.
        OpenColumn ();
      int i;

      // Reloads the log type rows each time this page is built, so the list reflects the table at
      // the time the panel opens.
      sqllogtype.    SqlLoad (null);

      ctlLogNote_Type = layout.CreateCheckedListPanel (220, 100, true);

      for (i = 0;
           i < sqllogtype.dtable.Rows.Count;
           i ++) {
        // GetData(i) is called before the field values are read, so the caption, id and stored
        // checked state (default on) all describe row i.
        sqllogtype.GetData (i);
        ctlLogNote_Type.AddFull (
          sqllogtype.LogTypeName.Text,
          sqllogtype.LogTypeKeyId.Data,
          ExtCore.ExtCore_User.GetRegistryBool (
            context,
            sqllogtype.LogTypeKeyId.Data,
            true));
      }

      // Checkpoint runs after every item has been added, so each item's baseline is its loaded
      // registry value.
      ctlLogNote_Type.ShowAll ();
      ctlLogNote_Type.Checkpoint ();

      layout.
        CloseColumn ();

      layout.
        CloseGroupPanel ();

      // Placed after the group panel is closed, below the log list; it defaults to on when no
      // value is stored.
      ctlLogNote_Private = layout.CreateCheckBox ("Block Log types with Private Flag", 225);
      ctlLogNote_Private.Checked = ExtCore.ExtCore_User.GetRegistryBool (context, (int)TrlCore_Enum_Key.Print_Voter_LogNote_Private, true);
      ctlLogNote_Private.Checkpoint ();

      ctlLogNote_Type.PrepareAfter ();

    } /* PrepareControls_Log */

    /// <summary>
    /// Nothing to verify, because the log type table is built in the constructor and no
    /// caller-supplied parameter is needed.
    /// </summary>
    public override void
      VerifyParameters
        () {
    }

    }
    }
