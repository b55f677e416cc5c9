/*
 * Builds the print-options panel for a note list, where the user ticks which log note types to
 * print, and saves those ticks per user. The constructor wraps the primary database's registry and
 * log-type tables and takes its shared relation table. PrepareControls places a tab control and
 * fills it with just the Logs tab, whose checked list is seeded from the user registry.
 * ActionProcess writes that list back under the same registry key, so it depends on
 * PrepareControls having created the list first. The other tab builders follow one pattern: create
 * each control, load its stored value with a default, then call Checkpoint.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using ExtCore;
using TrlCore;
using ExtDeskNet;




namespace TrlDeskNet
{
  //===========================================================================================================
  public class TrlDesk_Compact_Print_NoteList : TrlDesk_Panel_Process

  {
    //#########################################################################
    //
    // CONSTRUCTOR
    //
    //#########################################################################------------------------[Constructor]
    public TrlDesk_Compact_Print_NoteList(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
    {
      // Registry table over the primary database; PrepareControls_Relationship reads the user's
      // saved per-relation ticks from it.
      sqlregistry = new ExtCore_SqlTable_Registry(context, context.global.sqldatabasePrimary, true);
      // Log-type table over the primary database; PrepareControls_Log loads it and adds one
      // checked-list item per row.
      sqllogtype = new TrlCore_SqlTable_LogType(context, context.global.sqldatabasePrimary, true);
      // Reuses the relation table held by the primary database instead of building a new one;
      // PrepareControls_Relationship walks its rows as they stand.
      sqlrelation = context.global.sqldatabasePrimary.sqlrelation;

      // Tells the base panel which compact window this is, together with the preference version
      // set next.
      WindowId = (int)TrlCore_Enum_CompactWin.Print_NoteList;
      WindowPreferenceVersion = 1;
    }
    //#####################################################################
    //
    //  PROCESS
    //
    //#####################################################################---------------------------[Process-Func]
    public override DialogResult ActionProcess(Object sender, EventArgs evArgs)
    {
      // ==================================================
      // Process
      // ==================================================

      ProgressOpen(2);
      // ProgressOpen(2) declares two steps, and the two ProgressStep calls below use up exactly
      // that count before ProgressClose.
      ProgressMessage("Preparing...");
      ProgressStep();
      // Saves the checked state of every log type under Print_CallBook_List_Log, the key
      // PrepareControls_Log reads, so the next opening shows the same ticks. Only this list is
      // saved here; the private-flag box and any other tab's controls are not written back.
      ctlLogNote_Type.SetUserRegistryBool((int)TrlCore_Enum_Key.Print_CallBook_List_Log);
      // Second of the two declared progress steps, marking the save as done.
      ProgressStep();
      // Closes the progress display before returning.
      ProgressClose();

      // No path returns Cancel; processing always reports OK.
      return DialogResult.OK;
    }
    //#####################################################################
    //
    //  PREPARE CONTROLS
    //
    //#####################################################################--------------------[Prepare Controls]
    protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
    {
      // Sets the caption for this panel.
      Text = "Sheet Options";
      ExtDesk_TabControl tabcontrol;

      //-------------------------
      // Create Control
      //-------------------------

      tabcontrol = new ExtDesk_TabControl(context);
      // Anchoring all sides lets the tabs grow and shrink with the panel.
      tabcontrol.AnchorAllSides();
      // The tab control is placed in the layout before any tab is added to it.
      layout.PlaceControl(tabcontrol);


      // Only the Logs tab is added to the panel here.
      PrepareControls_Log(tabcontrol);

      // Sizing runs after the tab is added, so it measures the finished content; calling it
      // earlier would size an empty tab control.
      tabcontrol.SizeToContent();
    }
    //#####################################################################
    //
    //  PREPARE CONTROLS ---- PREPARE CONTROLS BODY
    //
    //#####################################################################
    public void PrepareControls_Body(ExtDesk_TabControl tabcontrol)
    {
      // Tab page, group panel and layout are locals; only the controls themselves are kept in
      // fields.
      ExtDesk_TabPage tabpage;
      ExtDesk_GroupPanel groupPanel;
      ExtDesk_Layout layout;

      //-------------------------
      // Create Control
      //-------------------------

      tabpage = tabcontrol.CreateTabPage("Attributes");
      // The page's own layout positions every control created below.
      layout = tabpage.OpenLayout();
      // Group panel size comes from IntPanelWidth and IntPanelHeight, which are 450 by 260.
      groupPanel = layout.OpenGroupPanel(
          "Attributes to Print",
          ExtDesk_Icon.properties24,
          IntPanelWidth,
          IntPanelHeight);

      //*****************************
      layout.OpenColumn();
      // First column holds elections, contribution, profile and footer options.
      ctlPrintElection = layout.CreateCheckBox("Elections", 125);
      // Each box reads its stored value under its own key, falling back to the given default
      // (false here) when nothing is stored, then Checkpoint is called on the loaded value.
      ctlPrintElection.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_Election, false);
      ctlPrintElection.Checkpoint();

      // Contribution detail and summary are separate keys, so either can be on without the other.
      ctlPrintContribution = layout.CreateCheckBox("Contribution - Detail", 225);
      ctlPrintContribution.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_ContributionDetail, false);
      ctlPrintContribution.Checkpoint();

      ctlPrintContributionSummary = layout.CreateCheckBox("Contribution - Summary", 225);
      ctlPrintContributionSummary.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_ContributionSummary, false);
      ctlPrintContributionSummary.Checkpoint();

      ctlPrintProfile1 = layout.CreateCheckBox("Profile - Age,Party.County,Vote %", 225);
      // Unlike most options, both profile boxes default to checked when the user has no stored
      // value.
      ctlPrintProfile1.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_Profile1, true);
      ctlPrintProfile1.Checkpoint();

      ctlPrintProfile2 = layout.CreateCheckBox("Profile - Political Boundry", 225);
      ctlPrintProfile2.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_Profile2, true);
      ctlPrintProfile2.Checkpoint();

      // Text box for a footer label, read from the registry as text rather than as a bool.
      ctlTextboxPrintLabel_Footer = layout.CreateTextBox("Label Footer", 125, 125, 125);
      // With no stored value the footer label starts empty.
      ctlTextboxPrintLabel_Footer.Text = ExtCore_User.GetRegistry(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_Label_Footer, "");
      ctlTextboxPrintLabel_Footer.Checkpoint();

      // Closing the column lets the next OpenColumn start a new one beside it.
      layout.CloseColumn();

      //*****************************
      layout.OpenColumn();
      // Notes default to checked when nothing is stored.
      ctlPrintNote = layout.CreateCheckBox("Notes", 125);
      ctlPrintNote.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_Note, true);
      ctlPrintNote.Checkpoint();

      // Lawn signs default to unchecked.
      ctlPrintLawnSign = layout.CreateCheckBox("LawnSigns", 125);
      ctlPrintLawnSign.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_LawnSign, false);
      // In CampaignManager mode the stored lawn-sign value is overridden: the box is forced
      // unchecked and disabled so it cannot be turned on.
      if (context.global.ApplMode == (int)ExtCore_Enum_ApplMode.CampaignManager)
      {
        ctlPrintLawnSign.Checked = false;
        ctlPrintLawnSign.Enabled = false;
      }
      // Checkpoint runs after the mode override, so in CampaignManager mode the forced false is
      // the recorded value.
      ctlPrintLawnSign.Checkpoint();

      layout.CloseColumn();
      // Closes the group after both columns are closed.
      layout.CloseGroupPanel();

    }
    //#####################################################################
    public void PrepareControls_Body_User(ExtDesk_TabControl tabcontrol)
    {
      // Builds the text user-field tab in the same create, load and Checkpoint pattern as
      // PrepareControls_Body.
      ExtDesk_TabPage tabpage;
      ExtDesk_GroupPanel groupPanel;
      ExtDesk_Layout layout;

      //-------------------------
      // Create Control
      //-------------------------

      tabpage = tabcontrol.CreateTabPage("User Text");
      // Layout for the user-text page.
      layout = tabpage.OpenLayout();
      groupPanel = layout.OpenGroupPanel(
          "Text User Fields to Print",
          ExtDesk_Icon.properties24,
          IntPanelWidth,
          IntPanelHeight);

      // The label text box defaults to "Text User Fields" when nothing is stored.
      ctlPrintUserLabel_Str = layout.CreateTextBox("Label Text User Fields", 125, 125, 125);
      // The stored label is read as text from its own registry key.
      ctlPrintUserLabel_Str.Text = ExtCore_User.GetRegistry(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_Label_UserStr, "Text User Fields");
      // Checkpoint is taken on the label text as loaded.
      ctlPrintUserLabel_Str.Checkpoint();

      //*****************************
      layout.OpenColumn();
      // Odd-numbered text fields fill the first column and even-numbered ones the second; each
      // caption comes from globalLabel, so boxes show the user-field names set up in the
      // application.
      ctlPrintUserStr01 = layout.CreateCheckBox(context.globalLabel.Voter_UserField01.Label, 125);
      // All user text fields default to unchecked.
      ctlPrintUserStr01.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_UserStr01, false);
      ctlPrintUserStr01.Checkpoint();

      ctlPrintUserStr03 = layout.CreateCheckBox(context.globalLabel.Voter_UserField03.Label, 125);
      ctlPrintUserStr03.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_UserStr03, false);
      ctlPrintUserStr03.Checkpoint();

      ctlPrintUserStr05 = layout.CreateCheckBox(context.globalLabel.Voter_UserField05.Label, 125);
      ctlPrintUserStr05.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_UserStr05, false);
      ctlPrintUserStr05.Checkpoint();

      ctlPrintUserStr07 = layout.CreateCheckBox(context.globalLabel.Voter_UserField07.Label, 125);
      ctlPrintUserStr07.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_UserStr07, false);
      ctlPrintUserStr07.Checkpoint();


      ctlPrintUserStr09 = layout.CreateCheckBox(context.globalLabel.Voter_UserField09.Label, 125);
      ctlPrintUserStr09.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_UserStr09, false);
      ctlPrintUserStr09.Checkpoint();

      ctlPrintUserStr11 = layout.CreateCheckBox(context.globalLabel.Voter_UserField11.Label, 125);
      ctlPrintUserStr11.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_UserStr11, false);
      ctlPrintUserStr11.Checkpoint();

      layout.CloseColumn();

      //*****************************
      layout.OpenColumn();
      // Second column: even-numbered text fields 02 to 12.
      ctlPrintUserStr02 = layout.CreateCheckBox(context.globalLabel.Voter_UserField02.Label, 125);
      ctlPrintUserStr02.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_UserStr02, false);
      ctlPrintUserStr02.Checkpoint();

      ctlPrintUserStr04 = layout.CreateCheckBox(context.globalLabel.Voter_UserField04.Label, 125);
      ctlPrintUserStr04.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_UserStr04, false);
      ctlPrintUserStr04.Checkpoint();

      ctlPrintUserStr06 = layout.CreateCheckBox(context.globalLabel.Voter_UserField06.Label, 125);
      ctlPrintUserStr06.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_UserStr06, false);
      ctlPrintUserStr06.Checkpoint();

      ctlPrintUserStr08 = layout.CreateCheckBox(context.globalLabel.Voter_UserField08.Label, 125);
      ctlPrintUserStr08.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_UserStr08, false);
      ctlPrintUserStr08.Checkpoint();

      ctlPrintUserStr10 = layout.CreateCheckBox(context.globalLabel.Voter_UserField10.Label, 125);
      ctlPrintUserStr10.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_UserStr10, false);
      ctlPrintUserStr10.Checkpoint();

      ctlPrintUserStr12 = layout.CreateCheckBox(context.globalLabel.Voter_UserField12.Label, 125);
      ctlPrintUserStr12.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_UserStr12, false);
      ctlPrintUserStr12.Checkpoint();

      layout.CloseColumn();
      // Closes the group after the second column.
      layout.CloseGroupPanel();

    }
    //#####################################################################
    public void PrepareControls_Body_User2(ExtDesk_TabControl tabcontrol)
    {
      // Builds the number and date user-field tab in the same pattern.
      ExtDesk_TabPage tabpage;
      ExtDesk_GroupPanel groupPanel;
      ExtDesk_Layout layout;

      //-------------------------
      // Create Control
      //-------------------------

      tabpage = tabcontrol.CreateTabPage("User Num/Date");
      // Layout for the number and date page.
      layout = tabpage.OpenLayout();
      groupPanel = layout.OpenGroupPanel(
          "Num/Date User Fields to Print",
          ExtDesk_Icon.properties24,
          IntPanelWidth,
          IntPanelHeight);

      //-------------------------
      ctlPrintUserLabel_NumDate = layout.CreateTextBox("Num/Date User Fields", 125, 125, 125);
      // The label defaults to "Num/Date User Fields" when nothing is stored.
      ctlPrintUserLabel_NumDate.Text = ExtCore_User.GetRegistry(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_Label_UserNumDate, "Num/Date User Fields");
      // Checkpoint is taken on the loaded label.
      ctlPrintUserLabel_NumDate.Checkpoint();

      //*****************************
      layout.OpenColumn();
      // First column holds dates 1 and 3 and decimals 1 and 3; the second holds date 2 and decimal
      // 2. Captions come from globalLabel.
      ctlPrintUserDate01 = layout.CreateCheckBox(context.globalLabel.General_UserFieldDate1.Label, 125);
      // Each of these fields defaults to unchecked.
      ctlPrintUserDate01.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_UserDate01, false);
      ctlPrintUserDate01.Checkpoint();

      ctlPrintUserDate03 = layout.CreateCheckBox(context.globalLabel.General_UserFieldDate3.Label, 125);
      ctlPrintUserDate03.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_UserDate03, false);
      ctlPrintUserDate03.Checkpoint();

      ctlPrintUserDec01 = layout.CreateCheckBox(context.globalLabel.General_UserDecimal01.Label, 125);
      ctlPrintUserDec01.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_UserDec01, false);
      ctlPrintUserDec01.Checkpoint();

      ctlPrintUserDec03 = layout.CreateCheckBox(context.globalLabel.General_UserDecimal03.Label, 125);
      ctlPrintUserDec03.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_UserDec03, false);
      ctlPrintUserDec03.Checkpoint();

      layout.CloseColumn();

      //*****************************
      layout.OpenColumn();
      // Second column starts with date 2.
      ctlPrintUserDate02 = layout.CreateCheckBox(context.globalLabel.General_UserFieldDate2.Label, 125);
      ctlPrintUserDate02.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_UserDate02, false);
      ctlPrintUserDate02.Checkpoint();

      ctlPrintUserDec02 = layout.CreateCheckBox(context.globalLabel.General_UserDecimal02.Label, 125);
      ctlPrintUserDec02.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_UserDec02, false);
      ctlPrintUserDec02.Checkpoint();

      layout.CloseColumn();
      // Closes the group once both columns are done.
      layout.CloseGroupPanel();

    }
    //#####################################################################
    //
    //  PREPARE CONTROLS ---- PREPARE CONTROLS LOG
    //
    //#####################################################################
    public void PrepareControls_Log(ExtDesk_TabControl tabcontrol)
    {
      // Builds the only tab PrepareControls adds; it must run before ActionProcess, which reads
      // ctlLogNote_Type.
      ExtDesk_TabPage tabpage;
      ExtDesk_GroupPanel groupPanel;
      ExtDesk_Layout layout;

      //-------------------------
      // Create Control
      //-------------------------

      tabpage = tabcontrol.CreateTabPage("Logs");
      // Layout for the Logs page.
      layout = tabpage.OpenLayout();
      groupPanel = layout.OpenGroupPanel(
          "Log Notes to Print",
          ExtDesk_Icon.properties24,
          IntPanelWidth,
          IntPanelHeight);

      layout.OpenColumn();
      // Loads the log types before the list is created, since each row becomes one list item.
      sqllogtype.SqlLoad();
      // Creates a 350 by 200 checked list for the log types.
      ctlLogNote_Type = layout.CreateCheckedListPanel(350, 200, true);
      // Zero log-type rows give an empty list.
      for (int i = 0; i < sqllogtype.dtable.Rows.Count; i++)
      {
        sqllogtype.GetData(i);
        // Each item carries the type's name and key id, and its tick is read from the registry
        // using Print_CallBook_List_Log plus that key id as a subkey. The default true means a log
        // type with no stored entry starts checked.
        ctlLogNote_Type.AddFull( sqllogtype.LogTypeName.Text, sqllogtype.LogTypeKeyId.Data, ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_List_Log, sqllogtype.LogTypeKeyId.Data, true));
      }
      // Shows every added item.
      ctlLogNote_Type.ShowAll();
      // Checkpoint is taken on the ticks after all items are added.
      ctlLogNote_Type.Checkpoint();
      layout.CloseColumn();

      // The private-flag box below is placed after the group closes, so it sits outside the group
      // panel.
      layout.CloseGroupPanel();

      // The private-flag box is not read from the registry or checkpointed; it starts checked on
      // every opening.
      ctlLogNote_Private = layout.CreateCheckBox("Block Log types with Private Flag", 225);
       // Starts checked on each opening.
       ctlLogNote_Private.Checked =true;

      // PrepareAfter is called last, after the group panel is closed.
      ctlLogNote_Type.PrepareAfter();
    }
    //#####################################################################
    //
    //  PREPARE CONTROLS ---- PREPARE CONTROLS RELATIONSHIP
    //
    //#####################################################################
    public void PrepareControls_Relationship(ExtDesk_TabControl tabcontrol)
    {
      // Builds a tab for household members and other related people, each shown in its own group.
      ExtDesk_TabPage tabpage;
      ExtDesk_GroupPanel groupPanel;
      ExtDesk_Layout layout;

      //-------------------------
      // Create Control
      //-------------------------

      tabpage = tabcontrol.CreateTabPage("Include Other " + context.global.VoterTitlePlural);
      // Tab and group titles use the configured plural title for voters.
      layout = tabpage.OpenLayout();

      // The household group is one fifth of the usual height: 260 / 5 = 52.
      groupPanel = layout.OpenGroupPanel(
          "Household " + context.global.VoterTitlePlural + " to Print",
          ExtDesk_Icon.properties24,
          IntPanelWidth,
          IntPanelHeight / 5);

      // Single column holding the household box.
      layout.OpenColumn();
      ctlPrintHousehold = layout.CreateCheckBox("Include Household members", 200);
      // Including household members defaults to unchecked.
      ctlPrintHousehold.Checked = ExtCore_User.GetRegistryBool(context, (int)TrlCore_Enum_Key.Print_CallBook_Body_HouseHold, false);
      // Checkpoint is taken on the loaded value.
      ctlPrintHousehold.Checkpoint();
      layout.CloseColumn();
      layout.CloseGroupPanel();

      // Second group, at full panel height, for relations.
      groupPanel = layout.OpenGroupPanel(
          "Other " + context.global.VoterTitlePlural + " to Print",
          ExtDesk_Icon.properties24,
          IntPanelWidth,
          IntPanelHeight);

      // Rows are ordered by RegistryId, and the table is cleared before loading so no earlier rows
      // are searched.
      sqlregistry.SetOrder(sqlregistry.RegistryId);
      sqlregistry.SqlClear();
      // Loads this logon user's rows under the relationship key; each row's SubKey is a relation
      // key and its ItemValue the saved tick.
      sqlregistry.LoadRowsForUserAndKey(null, context.global.LogonUserIdFromVoterTable, (int)TrlCore_Enum_Key.Print_CallBook_List_Relationship);

      layout.OpenColumn();
      // Checked list for the relations, 350 by 200.
      ctlListPanelRelation = layout.CreateCheckedListPanel(350, 200);
      // One list item per row of the shared relation table.
      for (int i = 0; i < sqlrelation.dtable.Rows.Count; i++)
      {
        sqlrelation.GetData(i);
        // Looks up the saved row whose SubKey equals this relation's key; drow stays null when
        // there is none.
        sqlregistry.FindRow(sqlregistry.SubKey, sqlrelation.RelationKey.Data);
        // A relation with no saved row starts unchecked. A saved ItemValue goes through
        // bool.Parse, which accepts only "True" or "False" (any case, surrounding spaces allowed)
        // and throws FormatException on any other text.
        if (sqlregistry.drow == null)
          ctlListPanelRelation.AddFull(sqlrelation.FullDescription.Text, sqlrelation.RelationKey.Data, false);
        else
          ctlListPanelRelation.AddFull(sqlrelation.FullDescription.Text, sqlrelation.RelationKey.Data, bool.Parse(sqlregistry.ItemValue.Text));
      }
      // Shows every relation item.
      ctlListPanelRelation.ShowAll();
      // Checkpoint after all relation items are added.
      ctlListPanelRelation.Checkpoint();
      layout.CloseColumn();

      layout.CloseGroupPanel();
      // PrepareAfter is called once the group panel is closed.
      ctlListPanelRelation.PrepareAfter();

    }

    //#####################################################################
    //
    // VERIFY PARAMETERS
    //
    //#####################################################################---------------------[Verify Parameters]
    public override void VerifyParameters()
    {
    }

    //#####################################################################
    //#####################################################################
    // CLASS DATA MEMBERS
    //#####################################################################
    //#####################################################################
    public TrlCore_SqlTable_Relation sqlrelation { get; set; }

    // Controls
    public ExtDesk_CheckBox ctlLogNote_Private;
    /// <summary>
    /// Option checkboxes; each is created and loaded by one of the tab builders above.
    /// </summary>
    public ExtDesk_CheckBox ctlPrintContribution;
    public ExtDesk_CheckBox ctlPrintContributionSummary;
    public ExtDesk_CheckBox ctlPrintElection;
    public ExtDesk_CheckBox ctlPrintHousehold;
    public ExtDesk_CheckBox ctlPrintLawnSign;
    public ExtDesk_CheckBox ctlPrintNote;

    public ExtDesk_CheckBox ctlPrintParty;
    public ExtDesk_CheckBox ctlPrintProfile1;
    public ExtDesk_CheckBox ctlPrintProfile2;
    public ExtDesk_CheckBox ctlPrintSupport;
    public ExtDesk_CheckBox ctlPrintUserDate01;
    public ExtDesk_CheckBox ctlPrintUserDate02;
    public ExtDesk_CheckBox ctlPrintUserDate03;
    public ExtDesk_CheckBox ctlPrintUserDec01;
    public ExtDesk_CheckBox ctlPrintUserDec02;
    public ExtDesk_CheckBox ctlPrintUserDec03;
    public ExtDesk_CheckBox ctlPrintUserStr01;
    public ExtDesk_CheckBox ctlPrintUserStr02;
    public ExtDesk_CheckBox ctlPrintUserStr03;
    public ExtDesk_CheckBox ctlPrintUserStr04;
    public ExtDesk_CheckBox ctlPrintUserStr05;
    public ExtDesk_CheckBox ctlPrintUserStr06;
    public ExtDesk_CheckBox ctlPrintUserStr07;
    public ExtDesk_CheckBox ctlPrintUserStr08;
    public ExtDesk_CheckBox ctlPrintUserStr09;
    public ExtDesk_CheckBox ctlPrintUserStr10;
    public ExtDesk_CheckBox ctlPrintUserStr11;
    public ExtDesk_CheckBox ctlPrintUserStr12;
    public ExtDesk_CheckedListPanel ctlListPanelEthnicity;
    public ExtDesk_CheckedListPanel ctlListPanelGroup;
    public ExtDesk_CheckedListPanel ctlListPanelIssue;
    public ExtDesk_CheckedListPanel ctlListPanelNot;
    public ExtDesk_CheckedListPanel ctlListPanelParty;
    public ExtDesk_CheckedListPanel ctlListPanelRelation;
    public ExtDesk_CheckedListPanel ctlListPanelRole;
    public ExtDesk_CheckedListPanel ctlListPanelSource;
    public ExtDesk_CheckedListPanel ctlListPanelSupport;
    public ExtDesk_CheckedListPanel ctlListPanelVolunteer;
    /// <summary>
    /// Log-type list, filled in PrepareControls_Log and saved back to the registry by
    /// ActionProcess.
    /// </summary>
    public ExtDesk_CheckedListPanel ctlLogNote_Type;
    public ExtDesk_GroupBox GroupboxRelation;
    public ExtDesk_TextBox ctlPrintUserLabel_NumDate;
    public ExtDesk_TextBox ctlPrintUserLabel_Str;
    public ExtDesk_TextBox ctlTextboxPrintLabel_Footer;
    public ExtDesk_TextBox ctlTitle;
    /// <summary>
    /// Set by the constructor; PrepareControls_Relationship reloads it on each call.
    /// </summary>
    public ExtCore_SqlTable_Registry sqlregistry;
    /// <summary>
    /// Set by the constructor; loaded in PrepareControls_Log.
    /// </summary>
    public TrlCore_SqlTable_LogType sqllogtype;
    /// <summary>
    /// Group panel height; the household group uses a fifth of it.
    /// </summary>
    int IntPanelHeight = 260;
    /// <summary>
    /// Group panel width used by every tab.
    /// </summary>
    int IntPanelWidth = 450;
  }

}
