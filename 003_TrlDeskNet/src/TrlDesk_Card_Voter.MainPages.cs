/*
 * Builds the tab pages of the voter card: tickets, admin settings, soft credit, household,
 * matches, time summaries by date, week and month, the time log, and the user page. Most
 * CreatePage_ methods follow one pattern. They may return early on a Prefer flag, create a tab
 * page with a caption and a numeric id, select it when that id equals the requested initial tab
 * id, and register a data-present callback and a build method instead of filling the page at once.
 * The build methods create a grid unit or a layout from the shared sqlvoter, sqluser, context and
 * formContainer fields, then place it on the page. The settings page is the exception: it is built
 * immediately and depends on the logon tab page being built first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
  public partial class TrlDesk_Card_Voter
  {

    #region Page_WRK_Ticket

    /// <summary>
    /// Adds the Tickets tab only when Prefer.ShowSalesTicketPage is set; otherwise it returns
    /// without touching TabpageTicket. The page's contents are not created here;
    /// CreatePage_Sales_Ticket_BuildPage is handed to the page through RegisterBuildPage.
    /// </summary>
    public void CreatePage_Sales_Ticket(ExtDesk_TabControl tabcontrol)
    {
      if (!Prefer.ShowSalesTicketPage)
        return;
      TabpageTicket = tabcontrol.CreateTabPage("Tickets", 49670);
      // The page is selected only when its id matches InitialTabPageId_Sales, so the card can open
      // on the tickets tab.
      if (InitialTabPageId_Sales == TabpageTicket.TabPageId) tabcontrol.SelectedTab = TabpageTicket;
      // The page is given IsDataPresent_Sales_Tickets as its data-present callback; what that
      // method reports is decided there, not here.
      TabpageTicket.RegisterIsDataPresent(new ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_Sales_Tickets));
      TabpageTicket.RegisterBuildPage(CreatePage_Sales_Ticket_BuildPage);
    }

    /// <summary>
    /// Builds the tickets grid. It sizes the grid to the tab page and anchors it on all sides so it
    /// follows resizing. It scopes the grid to the voter's contact id, then runs SpecifyParentForm,
    /// SpecifyOwner, LocationId and Prepare before the grid joins the page's controls, with
    /// PrepareAfter last.
    /// </summary>
    public void CreatePage_Sales_Ticket_BuildPage(ExtDesk_TabPage tabpage)
    {

      // Create the datagridunit class
      Datagridunitvotereventticketforvotercard = new TrlDesk_DataGridUnit_VoterEventTicket_VoterCard(context) { panelformOwner = this };
      Datagridunitvotereventticketforvotercard.Size = tabpage.Size;
      Datagridunitvotereventticketforvotercard.AnchorAllSides();
      // This only ever sets ReadOnly to true when AllowUpdate_Voter is off; when updates are
      // allowed the grid keeps whatever ReadOnly value it had after construction.
      if (!context.global.AllowUpdate_Voter) Datagridunitvotereventticketforvotercard.ReadOnly = true;
      // The contact id is copied from sqlvoter at build time, so the grid is tied to the voter
      // loaded when the page was first built.
      Datagridunitvotereventticketforvotercard.VoterId = sqlvoter.ContactId.Data;

      // Prepare the grid
      Datagridunitvotereventticketforvotercard.SpecifyParentForm(formContainer);
      Datagridunitvotereventticketforvotercard.SpecifyOwner(this);
      // Parent form, owner and location id are all assigned before Prepare runs.
      Datagridunitvotereventticketforvotercard.LocationId = 51508;
      Datagridunitvotereventticketforvotercard.Prepare();

      // Prepare the tab page control
      tabpage.Controls.Add(Datagridunitvotereventticketforvotercard);
      // PrepareAfter is called only after the grid is in tabpage.Controls; every grid page in this
      // class keeps that order.
      Datagridunitvotereventticketforvotercard.PrepareAfter();

      // Return to the starting point
      return;
    }

    #endregion

    #region Page_Admin_Settings
    /// <summary>
    /// Unlike the other pages, Settings is built immediately rather than registered for later, and
    /// no data-present callback is attached.
    /// </summary>
    public void CreatePage_Settings(ExtDesk_TabControl tabcontrol)
    {
      if (!Prefer.ShowAdminSettingsPage) return;
      TabpageSettings = tabcontrol.CreateTabPage("Settings", 43809);
      if (InitialTabPageId_Admin == TabpageSettings.TabPageId) tabcontrol.SelectedTab = TabpageSettings;
      CreatePage_Settings_BuildPage(TabpageSettings);
      // The build method sets PageBuilt itself when it completes; this line also marks the page
      // built on the path where the build returns early because TabpageLogon is null, leaving the
      // page empty.
      TabpageSettings.PageBuilt = true;
    }

    /// <summary>
    /// Lays out the settings page in a single column of four groups: email addresses and signature,
    /// card settings, limits, and other. Most controls receive a sqluser column, and BindDisplay
    /// runs only after the layout is closed. It requires the logon tab page: with none it returns
    /// before creating anything, and an unbuilt logon page is built first.
    /// </summary>
    public void CreatePage_Settings_BuildPage(ExtDesk_TabPage tabpage)
    {

      // If logon was not activated, we will do it now
      if (TabpageLogon == null) return;
      // The PageBuilt check keeps the logon page from being built a second time when settings are
      // created after it.
      if (!TabpageLogon.PageBuilt)
      {
        CreatePage_Logon_BuildPage(TabpageLogon);
        TabpageLogon.PageBuilt = true;
      }

      // Create the layout processor, get parents size and specify the event handler
      ExtDesk_Layout layout = tabpage.OpenLayout();

      // Specify the event handlers
      if (ReadOnlyFlag) layout.DisplayOnly = true;
      // Both handlers are attached before any control is created, so every control added below is
      // made with them already set.
      layout.EventHandler_Activity = ActionActivity;
      layout.EventHandler_ActivatePage = OnActivatePage_Admin_Settings;

      // Open the single column
      layout.OpenColumn();

      // Email addresses
      ctlGroupBoxAutoResponder = layout.OpenGroup("Email Addresses, Signature");
      ctlAddressEmailAutoResponder = layout.CreateTextBox("Notify Email", 300, sqluser.EmailAddress_AutoResponder);
      layout.CreateButton("Copy From Contact", 125, OnClick_CopyEmailFromContact);
      layout.NewLine();
      ctlAddressEmailSingle = layout.CreateTextBox("Outbound Single", 300, sqluser.EmailAddress_FromSingle, true);
      ctlSignature = layout.CreateComboBox("Signature", 300, 255, sqluser.SignatureEmailTemplateId);
      // The signature combo is filled from the email templates first; AutoSizeDropDownWidth comes
      // after loading so it can fit the loaded items.
      TrlDesk_SqlTableExtension_EmailTemplate.LoadComboBox(context, null, ctlSignature);
      ctlSignature.AutoSizeDropDownWidth();
      layout.NewLine();

      // This button's caption mentions BCC/FWD, but its click handler is OnClick_NewUserApiKey.
      layout.CreateButton("Create BCC/FWD...", 125, OnClick_NewUserApiKey);
      layout.NewLine();

      // The Bcc and Fwd boxes are not bound to a sqluser column. Their text comes from
      // GetBccAndFwdEmailAddressCodes (true for Bcc, false for Fwd), and they are read-only, so
      // the adjacent copy buttons are the way to take the value.
      ctlCodeEmailBcc = layout.CreateTextBox("Bcc Address", 300, 500);
      ctlCodeEmailBcc.Text = sqluser.GetBccAndFwdEmailAddressCodes(true);
      ctlCodeEmailBcc.ReadOnly = true;
      ctlCodeEmailCopyBcc = layout.CreateButton("  Copy Bcc", 85, OnClick_CopyBccCode);
      // The caption's leading spaces and the MiddleLeft alignment leave room for the clipboard
      // icon on the left of the text.
      ctlCodeEmailCopyBcc.Image = ExtDesk_Icon.paste_clipboard16;
      ctlCodeEmailCopyBcc.ImageAlign = ContentAlignment.MiddleLeft;
      layout.NewLine();

      ctlCodeEmailFwd = layout.CreateTextBox("Fwd Address", 300, 500);
      ctlCodeEmailFwd.Text = sqluser.GetBccAndFwdEmailAddressCodes(false);
      ctlCodeEmailFwd.ReadOnly = true;
      ctlCodeEmailCopyFwd = layout.CreateButton("  Copy Fwd", 85, OnClick_CopyFwdCode);
      ctlCodeEmailCopyFwd.Image = ExtDesk_Icon.paste_clipboard16;
      ctlCodeEmailCopyFwd.ImageAlign = ContentAlignment.MiddleLeft;
      layout.CloseGroup();

      // Voter Card settings
      ctlGroupBoxSettings = layout.OpenGroup(context.global.VoterTitle + " Card Settings");
      layout.CreateCheckBox("Limit view of " + context.global.VoterTitle, 300, sqluser.VoterCardLimitDisplay);
      layout.CloseGroup();

      // Limits
      ctlGroupBoxLimits = layout.OpenGroup("Limits");
      ctlLoadMaxRows = layout.CreateIntegerBox("Load Max Rows", 100, sqluser.LoadMaxRows);
      ctlLoadPollThreshold = layout.CreateIntegerBox("Load Poll", 100, sqluser.LoadPollThreshold);
      // Only the Load Poll label is made 4 pixels taller; the Load Max Rows label keeps its
      // default height.
      ctlLoadPollThreshold.ctlLabel.Height += 4;
      layout.CloseGroup();

      // Other
      ctlGroupBoxOther = layout.OpenGroup("Other");
      layout.CreateCheckBox("Lists will be assigned to this " + context.global.VoterTitle.ToLower(), 300, sqluser.ListAssignable);
      layout.CloseGroup();

      // Close the single column
      layout.CloseColumn();

      // Sync widths
      layout.SyncWidths(ctlGroupBoxAutoResponder, ctlGroupBoxSettings, ctlGroupBoxLimits, ctlGroupBoxOther);

      // Return to the starting point
      tabpage.CloseLayout();
      // BindDisplay follows CloseLayout, after every bound control exists.
      layout.BindDisplay();
      tabpage.PageBuilt = true;
      // SetEnableAccessPageControls runs last, once all controls on the page have been created.
      SetEnableAccessPageControls();
    }

    #endregion
    #region Page_WRK_Contribute

    #region Soft Credit

    /// <summary>
    /// This soft credit page differs from the others: it uses the class's own CreateTabPage and
    /// TabControl with InitialTabPageId, checks no preference, and registers no data-present
    /// callback. Its build method is empty, so the page has no content.
    /// </summary>
    public void CreatePage_SoftCredit()
    {
      ExtDesk_TabPage tabpage = CreateTabPage("[Int] Soft Credit", 48240);
      if (InitialTabPageId == tabpage.TabPageId) TabControl.SelectedTab = tabpage;
      tabpage.RegisterBuildPage(CreatePage_SoftCredit_BuildPage);
    }

    public void CreatePage_SoftCredit_BuildPage(ExtDesk_TabPage tabpage)
    {
    }

    #endregion // #region Soft Credit

    #region Household

    /// <summary>
    /// The Household tab is added only when Prefer.ShowSoftCreditHouseholdPage is set, and it is
    /// selected against InitialTabPageId_Contribute.
    /// </summary>
    public void CreatePage_SoftCredit_Household(ExtDesk_TabControl tabcontrol)
    {
      if (!Prefer.ShowSoftCreditHouseholdPage) return;
      TabpageSoftCreditHousehold = tabcontrol.CreateTabPage("Household", 53762);
      if (InitialTabPageId_Contribute == TabpageSoftCreditHousehold.TabPageId)
        tabcontrol.SelectedTab = TabpageSoftCreditHousehold;
      TabpageSoftCreditHousehold.RegisterIsDataPresent(new ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_Contribute_Household));
      TabpageSoftCreditHousehold.RegisterBuildPage(CreatePage_SoftCredit_Household_BuildPage);
    }

    /// <summary>
    /// Builds the household grid as read-only, whatever the update permissions. The grid gets
    /// sqlvoter itself plus its household id, contact id and last-first-middle name.
    /// SpecifyParentForm is called both before Prepare and again before the grid is added to the
    /// page.
    /// </summary>
    public void CreatePage_SoftCredit_Household_BuildPage(ExtDesk_TabPage tabpage)
    {

      // Create the datagridunit class
      Datagridunitsoftcredithousehold = new TrlDesk_DataGridUnit_SoftCreditHousehold(context) { panelformOwner = this };
      Datagridunitsoftcredithousehold.Size = tabpage.Size;
      Datagridunitsoftcredithousehold.AnchorAllSides();
      Datagridunitsoftcredithousehold.ReadOnly = true;
      Datagridunitsoftcredithousehold.sqlvoter = sqlvoter;
      Datagridunitsoftcredithousehold.HouseholdId = sqlvoter.HouseholdId.Data;
      Datagridunitsoftcredithousehold.VoterId = sqlvoter.ContactId.Data;
      Datagridunitsoftcredithousehold.VoterLastFirstMiddleName = sqlvoter.GetLastFirstMiddle();

      // Prepare the grid
      Datagridunitsoftcredithousehold.SpecifyParentForm(formContainer);
      Datagridunitsoftcredithousehold.SpecifyOwner(this);
      Datagridunitsoftcredithousehold.LocationId = 53765;
      Datagridunitsoftcredithousehold.Prepare();

      // Prepare the tab page control
      Datagridunitsoftcredithousehold.SpecifyParentForm(formContainer);
      tabpage.Controls.Add(Datagridunitsoftcredithousehold);
      Datagridunitsoftcredithousehold.PrepareAfter();

      // Return to the starting point
      return;
    }

    #endregion

    #region Match

    /// <summary>
    /// The Matches tab is added with no preference check, and its build method is empty, so the
    /// page shows nothing.
    /// </summary>
    public void CreatePage_SoftCredit_Match(ExtDesk_TabControl tabcontrol)
    {
      TabpageSoftCreditMatch = tabcontrol.CreateTabPage("Matches", 53763);
      if (InitialTabPageId_Contribute == TabpageSoftCreditMatch.TabPageId) tabcontrol.SelectedTab = TabpageSoftCreditMatch;
      TabpageSoftCreditMatch.RegisterIsDataPresent(new ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_Contribute_Match));
      TabpageSoftCreditMatch.RegisterBuildPage(CreatePage_SoftCredit_Match_BuildPage);
    }

    public void CreatePage_SoftCredit_Match_BuildPage(ExtDesk_TabPage tabpage)
    {
    }

    #endregion

    #region SoftCredit

    /// <summary>
    /// Adds the inner Soft Credit tab only when Prefer.ShowSoftCreditSoftCreditPage is set, using
    /// the contribute initial tab id for selection.
    /// </summary>
    public void CreatePage_SoftCredit_SoftCredit(ExtDesk_TabControl tabcontrol)
    {
      if (!Prefer.ShowSoftCreditSoftCreditPage) return;
      TabpageSoftCreditInner = tabcontrol.CreateTabPage("Soft Credit", 53785);
      if (InitialTabPageId_Contribute == TabpageSoftCreditInner.TabPageId) tabcontrol.SelectedTab = TabpageSoftCreditInner;
      TabpageSoftCreditInner.RegisterIsDataPresent(new ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_Contribute_SoftCredit));
      TabpageSoftCreditInner.RegisterBuildPage(CreatePage_SoftCredit_SoftCredit_BuildPage);
    }

    /// <summary>
    /// Builds the soft credit grid as read-only, passing sqlvoter as sqlvotercontributor along with
    /// its contact id and formatted name. It then follows the same prepare, add and PrepareAfter
    /// order as the household grid.
    /// </summary>
    public void CreatePage_SoftCredit_SoftCredit_BuildPage(ExtDesk_TabPage tabpage)
    {

      // Create the datagridunit class
      Datagridunitsoftcredit = new TrlDesk_DataGridUnit_SoftCredit(context) { panelformOwner = this };
      Datagridunitsoftcredit.Size = tabpage.Size;
      Datagridunitsoftcredit.AnchorAllSides();
      Datagridunitsoftcredit.ReadOnly = true;
      Datagridunitsoftcredit.sqlvotercontributor = sqlvoter;
      Datagridunitsoftcredit.VoterId = sqlvoter.ContactId.Data;
      Datagridunitsoftcredit.VoterLastFirstMiddleName = sqlvoter.GetLastFirstMiddle();

      // Prepare the grid
      Datagridunitsoftcredit.SpecifyParentForm(formContainer);
      Datagridunitsoftcredit.SpecifyOwner(this);
      Datagridunitsoftcredit.LocationId = 53786;
      Datagridunitsoftcredit.Prepare();

      // Prepare the tab page control
      Datagridunitsoftcredit.SpecifyParentForm(formContainer);
      tabpage.Controls.Add(Datagridunitsoftcredit);
      Datagridunitsoftcredit.PrepareAfter();

      // Return to the starting point
      return;
    }

    #endregion // #region SoftCredit

    #endregion // #region Page_WRK_Contribute

    #region Page_WRK_Time

    #region Time Date

    /// <summary>
    /// The page is created on the tabcontrol passed in, but selection compares InitialTabPageId and
    /// sets the class's own TabControl rather than that parameter; the Log, Month and Week pages do
    /// the same.
    /// </summary>
    public void CreatePage_Time_Date(ExtDesk_TabControl tabcontrol)
    {
      TabpageDate = tabcontrol.CreateTabPage("Date", 49624);
      if (InitialTabPageId == TabpageDate.TabPageId) TabControl.SelectedTab = TabpageDate;
      TabpageDate.RegisterIsDataPresent(new ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_Time_Date));
      TabpageDate.RegisterBuildPage(CreatePage_Time_Date_BuildPage);
    }

    /// <summary>
    /// Builds the daily time summary. The grid is prepared before any data exists, its sqldate
    /// table is loaded through a modal dialog, and then the totals are calculated. With a ContactId
    /// of 0 there is no voter filter and no load, so the grid is placed with whatever sqldate
    /// already holds.
    /// </summary>
    public void CreatePage_Time_Date_BuildPage(ExtDesk_TabPage tabpage)
    {

      // Create the datagridunit
      Datagridunittimelogsummarybydate = new TrlDesk_DataGridUnit_TimeLogSummary_ByDate(context);

      // If this is a voter contact, filter the contacts data to the specified contact id
      if (sqlvoter.ContactId.Data != 0) Datagridunittimelogsummarybydate.FilterByVoterId = sqlvoter.ContactId.Data;

      // Prepare the grid, which is not displayed yet.  And, get the date sql class so we can load its contents        
      Datagridunittimelogsummarybydate.PrepareGrid();

      // Load and prepare the sql class
      TrlDesk_Compact_LoadTimeLogSummaryByDate oLoad;
      // The grid's own sqldate table is taken, and this card is set as its owner, so the loader
      // below fills the same table the grid shows.
      TrlCore_SqlTable_Date sqldatesummary = Datagridunittimelogsummarybydate.sqldate;
      sqldatesummary.panelformOwner_Actual = this;

      // Load and prepare
      if (sqlvoter.ContactId.Data != 0)
      {
        // LoadPerformed prevents a second load of a table that already holds data. In that case
        // the sort, the dialog and the recalculation are all skipped.
        if (!sqldatesummary.LoadPerformed)
        {
          // The sort order is set to Date before the loader fills the table.
          sqldatesummary.SetOrder(sqldatesummary.Date);
          oLoad = new TrlDesk_Compact_LoadTimeLogSummaryByDate(context, this) { sqldate = sqldatesummary };
          oLoad.LaunchAsModalDialog();
          oLoad.FreeResources();
          // Totals are calculated only after a load in this call, once FreeResources has released
          // the loader.
          Datagridunittimelogsummarybydate.PrepareSummaryGrid_Calculate();
        }
      }

      // Set the caption
      Datagridunittimelogsummarybydate.SetCaption();

      // Prepare the tab page control
      tabpage.PlacePanel(Datagridunittimelogsummarybydate);
      // PlacePanel puts the grid on the page before PrepareAfter, matching the
      // add-then-PrepareAfter order of the other pages.
      Datagridunittimelogsummarybydate.PrepareAfter();

      // Return to the starting point
      return;
    }

    #endregion

    #region Time Log

    public void CreatePage_Time_Log(ExtDesk_TabControl tabcontrol)
    {
      TabpageTimeLog = tabcontrol.CreateTabPage("Log", 53743);
      if (InitialTabPageId == TabpageTimeLog.TabPageId) TabControl.SelectedTab = TabpageTimeLog;
      TabpageTimeLog.RegisterIsDataPresent(new ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_Time));
      TabpageTimeLog.RegisterBuildPage(CreatePage_Time_Log_BuildPage);
    }

    /// <summary>
    /// Builds the time log page. The voter's entries are loaded into sqltimelog through a modal
    /// dialog before the grid exists, and the grid is then given that same table. Its size comes
    /// from TabControl rather than the tab page: a 800 by 600 tab control gives a 790 by 570 grid.
    /// </summary>
    public void CreatePage_Time_Log_BuildPage(ExtDesk_TabPage tabpage)
    {

      // Get the time log table
      sqltimelog = TrlCore_SqlTable_TimeLog.GetTableInstance(context, true);

      // Load the time log entries of this contact
      TrlDesk_Compact_LoadTimeLog_ForContact oLoad = new TrlDesk_Compact_LoadTimeLog_ForContact(context, this)
      {
        ContactId = sqlvoter.ContactId.Data,
        sqltimelog = sqltimelog
      };
      // The dialog runs to completion before layout starts, so the table is filled by the time the
      // grid is created; FreeResources then releases the loader.
      oLoad.LaunchAsModalDialog();
      oLoad.FreeResources();

      // Open the layout and its single column
      ExtDesk_Layout layout = tabpage.OpenLayout();
      layout.OpenColumn();

      // Create the grid and related data tables      
      Datagridunittimelogforcontact = new TrlDesk_DataGridUnit_TimeLog_ForContactCard(context)
      {
        sqltimelog = sqltimelog,
        ContactId = sqlvoter.ContactId.Data,
        LastFirstMiddleName = sqlvoter.GetLastFirstMiddle(),
        Size = new System.Drawing.Size((TabControl.Width - 10), TabControl.Height - 30)
      };
      // PrepareBase runs before Prepare. panelformOwner is assigned afterwards here, whereas the
      // other grids receive it in their initializer.
      Datagridunittimelogforcontact.PrepareBase();
      Datagridunittimelogforcontact.Prepare();

      // Prepare the grid control
      Datagridunittimelogforcontact.panelformOwner = this;

      // Place the grid and prepare it
      layout.PlaceControl(Datagridunittimelogforcontact);
      // After PrepareAfter, the grid is filtered with an empty string and the dataview is sorted
      // by StartTime descending, then TimeLogId descending. Two entries with the same start time
      // therefore list the higher id first.
      Datagridunittimelogforcontact.PrepareAfter();

      // Load the data
      Datagridunittimelogforcontact.Filter("");

      // Set the sort order
      sqltimelog.dataview.Sort = sqltimelog.StartTime.SqlGridColName + " DESC," + sqltimelog.TimeLogId.SqlGridColName + " DESC";

      // Close the layout
      Datagridunittimelogforcontact.AnchorAllSides();
      layout.CloseColumn();
      tabpage.CloseLayout();

      // Specify state
      if (ReadOnlyFlag) Datagridunittimelogforcontact.InheritReadOnlyState(true);
      else
      {
        // The grid inherits a read-only state when the card is read-only, or otherwise when
        // context.global.AllowUpdate_TimeLog is false. Only those two cases call
        // InheritReadOnlyState.
        if (!context.global.AllowUpdate_TimeLog) Datagridunittimelogforcontact.InheritReadOnlyState(true);
      }

      // BindDisplay runs after the read-only state is applied and the layout is closed.
      layout.BindDisplay();
    }

    #endregion

    #region Time Month

    /// <summary>
    /// Adds the Month tab with no preference check, and registers IsDataPresent_Time_Month and the
    /// month build method.
    /// </summary>
    public void CreatePage_Time_Month(ExtDesk_TabControl tabcontrol)
    {
      TabpageMonth = tabcontrol.CreateTabPage("Month", 49625);
      if (InitialTabPageId == TabpageMonth.TabPageId) TabControl.SelectedTab = TabpageMonth;
      TabpageMonth.RegisterIsDataPresent(new ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_Time_Month));
      TabpageMonth.RegisterBuildPage(CreatePage_Time_Month_BuildPage);
    }

    /// <summary>
    /// Builds the monthly time summary the same way as the daily one, using the grid's sqlmonth
    /// table. The voter filter and the load happen only for a non-zero ContactId and only if that
    /// table has not been loaded yet.
    /// </summary>
    public void CreatePage_Time_Month_BuildPage(ExtDesk_TabPage tabpage)
    {

      // Create the datagridunit
      Datagridunittimelogsummarybymonth = new TrlDesk_DataGridUnit_TimeLogSummary_ByMonth(context);

      // If this is a voter contact, filter the contacts data to the specified contact id
      if (sqlvoter.ContactId.Data != 0) Datagridunittimelogsummarybymonth.FilterByVoterId = sqlvoter.ContactId.Data;

      // Prepare the grid, which is not displayed yet.  And, get the date sql class so we can load its contents        
      Datagridunittimelogsummarybymonth.PrepareGrid();

      // Load and prepare the sql class
      TrlDesk_Compact_LoadTimeLogSummaryByMonth oLoad;
      TrlCore_SqlTable_Month sqlmonthsummary = Datagridunittimelogsummarybymonth.sqlmonth;
      sqlmonthsummary.panelformOwner_Actual = this;

      // Load and prepare
      if (sqlvoter.ContactId.Data != 0)
      {
        if (!sqlmonthsummary.LoadPerformed)
        {
          // Months are ordered by StartDate before loading, and PrepareSummaryGrid_Calculate runs
          // only when this load actually happened.
          sqlmonthsummary.SetOrder(sqlmonthsummary.StartDate);
          oLoad = new TrlDesk_Compact_LoadTimeLogSummaryByMonth(context, this) { sqlmonth = sqlmonthsummary };
          oLoad.LaunchAsModalDialog();
          oLoad.FreeResources();
          Datagridunittimelogsummarybymonth.PrepareSummaryGrid_Calculate();
        }
      }

      // Set the caption
      Datagridunittimelogsummarybymonth.SetCaption();

      // Prepare the tab page control
      tabpage.PlacePanel(Datagridunittimelogsummarybymonth);
      Datagridunittimelogsummarybymonth.PrepareAfter();

      // Return to the starting point
      return;
    }

    #endregion

    #region Time Week

    /// <summary>
    /// Adds the Week tab with no preference check, and registers IsDataPresent_Time_Week and the
    /// week build method.
    /// </summary>
    public void CreatePage_Time_Week(ExtDesk_TabControl tabcontrol)
    {
      TabpageWeek = tabcontrol.CreateTabPage("Week", 49612);
      if (InitialTabPageId == TabpageWeek.TabPageId) TabControl.SelectedTab = TabpageWeek;
      TabpageWeek.RegisterIsDataPresent(new ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_Time_Week));
      TabpageWeek.RegisterBuildPage(CreatePage_Time_Week_BuildPage);
    }

    /// <summary>
    /// Builds the weekly time summary the same way as the daily one, using the grid's sqlweek
    /// table. Filtering and loading are skipped for a ContactId of 0 or when the table is already
    /// loaded.
    /// </summary>
    public void CreatePage_Time_Week_BuildPage(ExtDesk_TabPage tabpage)
    {

      // Create the datagridunit
      Datagridunittimelogsummarybyweek = new TrlDesk_DataGridUnit_TimeLogSummary_ByWeek(context);

      // If this is a voter contact, filter the contacts data to the specified contact id
      if (sqlvoter.ContactId.Data != 0) Datagridunittimelogsummarybyweek.FilterByVoterId = sqlvoter.ContactId.Data;

      // Prepare the grid, which is not displayed yet.  And, get the date sql class so we can load its contents        
      Datagridunittimelogsummarybyweek.PrepareGrid();

      // Load and prepare the sql class
      TrlDesk_Compact_LoadTimeLogSummaryByWeek oLoad;
      TrlCore_SqlTable_Week sqlweeksummary = Datagridunittimelogsummarybyweek.sqlweek;
      sqlweeksummary.panelformOwner_Actual = this;

      // Load and prepare
      if (sqlvoter.ContactId.Data != 0)
      {
        if (!sqlweeksummary.LoadPerformed)
        {
          // Weeks are ordered by StartDate before the loader fills the table, and totals are
          // recalculated only after that load.
          sqlweeksummary.SetOrder(sqlweeksummary.StartDate);
          oLoad = new TrlDesk_Compact_LoadTimeLogSummaryByWeek(context, this) { sqlweek = sqlweeksummary };
          oLoad.LaunchAsModalDialog();
          oLoad.FreeResources();
          Datagridunittimelogsummarybyweek.PrepareSummaryGrid_Calculate();
        }
      }

      // Set the caption
      Datagridunittimelogsummarybyweek.SetCaption();

      // Prepare the tab page control
      tabpage.PlacePanel(Datagridunittimelogsummarybyweek);
      Datagridunittimelogsummarybyweek.PrepareAfter();

      // Return to the starting point
      return;
    }

    #endregion

    #endregion

    #region Page_Admin_User

    /// <summary>
    /// Adds the User tab only when Prefer.ShowGeneralUserPage is set, selects it against
    /// InitialTabPageId_General, and registers IsDataPresent_User and CreatePage_User_BuildPage for
    /// building later.
    /// </summary>
    public void CreatePage_User(ExtDesk_TabControl tabcontrol)
    {
      if (!Prefer.ShowGeneralUserPage) return;
      TabpageUser = tabcontrol.CreateTabPage("User", 43788);
      if (InitialTabPageId_General == TabpageUser.TabPageId) tabcontrol.SelectedTab = TabpageUser;
      TabpageUser.RegisterIsDataPresent(new ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_User));
      TabpageUser.RegisterBuildPage(CreatePage_User_BuildPage);
    }

    #endregion

  }
}
