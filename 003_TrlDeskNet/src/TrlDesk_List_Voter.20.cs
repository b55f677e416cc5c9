/*
 * Configures a list panel for voter records. PrepareData builds the voter table object, decides
 * edit and export rights, and sets IsForeignData when the panel's database is not the primary one.
 * PrepareControls and PrepareMenu_Edit read sqlvoter and branch on IsForeignData, so PrepareData
 * has to run before them. PrepareGrid wires the mouse, drag-and-drop and context-menu handlers on
 * DataGridUnit. The PrepareMenu_Edit_* methods fill the Edit menu; their items depend on
 * AllowMassUpdate, developer mode, ApplMode and the logon committee's state.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Data.SqlTypes;
using System.Drawing;
using System.Windows.Forms;
namespace TrlDeskNet
{
	public partial class TrlDesk_List_Voter : TrlDesk_Panel_List
	{      
    /// <summary>
    /// Foreign data gets its own fixed layout. Otherwise the caption is built, the caption colour
    /// is chosen per database, the apply and attribute handlers are attached, and the summary panel
    /// is added when UsePanelPair is set.
    /// </summary>
    override protected void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
    {
      // IsForeignData is set at the end of PrepareData, which also creates the sqlvoter object
      // read in both branches.
      if (IsForeignData)
      {
        PrepareControls_ForeignData();
      }
      else
      {
        string strCaption;
        // The caption is built the same way in either branch. Only when ApplMode equals 43958 is
        // sqlvoter's DisplayName also set to the plural title.
        if (context.global.ApplMode == 43958) 
        {
          // The qualifier is put in front of the plural title with no separator, so any spacing or
          // punctuation has to come from GetDBQualifier itself.
          strCaption = this.sqltable.GetDBQualifier() + context.global.VoterTitlePlural;
          sqlvoter.DisplayName = context.global.VoterTitlePlural;
        }
        else strCaption = this.sqltable.GetDBQualifier() + context.global.VoterTitlePlural;
        // The caption goes through SetWindowTitle, while the foreign-data path writes this.Text
        // directly.
        SetWindowTitle(strCaption);

        // Each database is compared with == against one of the per-state database objects held in
        // context.global. A match turns the caption label dark green. Any other database,
        // including the primary one when it matches none of these, keeps the label's existing
        // colour.
        if (this.sqltable.sqldatabase == context.global.sqldatabaseUSAArkansas) DataGridUnit.labelCaption.BackColor = System.Drawing.Color.DarkGreen;
        else if (this.sqltable.sqldatabase == context.global.sqldatabaseUSAColorado) DataGridUnit.labelCaption.BackColor = System.Drawing.Color.DarkGreen;
        else if (this.sqltable.sqldatabase == context.global.sqldatabaseUSADC) DataGridUnit.labelCaption.BackColor = System.Drawing.Color.DarkGreen;
        else if (this.sqltable.sqldatabase == context.global.sqldatabaseUSAFlorida) DataGridUnit.labelCaption.BackColor = System.Drawing.Color.DarkGreen;
        else if (this.sqltable.sqldatabase == context.global.sqldatabaseUSAIdaho) DataGridUnit.labelCaption.BackColor = System.Drawing.Color.DarkGreen;
        else if (this.sqltable.sqldatabase == context.global.sqldatabaseUSAIndiana) DataGridUnit.labelCaption.BackColor = System.Drawing.Color.DarkGreen;
        else if (this.sqltable.sqldatabase == context.global.sqldatabaseUSALouisiana) DataGridUnit.labelCaption.BackColor = System.Drawing.Color.DarkGreen;
        else if (this.sqltable.sqldatabase == context.global.sqldatabaseUSAMichigan) DataGridUnit.labelCaption.BackColor = System.Drawing.Color.DarkGreen;
        else if (this.sqltable.sqldatabase == context.global.sqldatabaseUSAMinnesota) DataGridUnit.labelCaption.BackColor = System.Drawing.Color.DarkGreen;
        else if (this.sqltable.sqldatabase == context.global.sqldatabaseUSAMissouri) DataGridUnit.labelCaption.BackColor = System.Drawing.Color.DarkGreen;
        else if (this.sqltable.sqldatabase == context.global.sqldatabaseUSANewJersey) DataGridUnit.labelCaption.BackColor = System.Drawing.Color.DarkGreen;
        else if (this.sqltable.sqldatabase == context.global.sqldatabaseUSANewYork) DataGridUnit.labelCaption.BackColor = System.Drawing.Color.DarkGreen;
        else if (this.sqltable.sqldatabase == context.global.sqldatabaseUSANorthCarolina) DataGridUnit.labelCaption.BackColor = System.Drawing.Color.DarkGreen;
        else if (this.sqltable.sqldatabase == context.global.sqldatabaseUSAOklahoma) DataGridUnit.labelCaption.BackColor = System.Drawing.Color.DarkGreen;
        else if (this.sqltable.sqldatabase == context.global.sqldatabaseUSAOhio) DataGridUnit.labelCaption.BackColor = System.Drawing.Color.DarkGreen;
        else if (this.sqltable.sqldatabase == context.global.sqldatabaseUSARhodeIsland) DataGridUnit.labelCaption.BackColor = System.Drawing.Color.DarkGreen;
        else if (this.sqltable.sqldatabase == context.global.sqldatabaseUSAVermont) DataGridUnit.labelCaption.BackColor = System.Drawing.Color.DarkGreen;
        else if (this.sqltable.sqldatabase == context.global.sqldatabaseUSAWashington) DataGridUnit.labelCaption.BackColor = System.Drawing.Color.DarkGreen;

        // OnClickApply_After is subscribed with += every time this branch runs. Calling
        // PrepareControls twice on the same panel would therefore attach it twice.
        DataGridUnit.ApplyAfter += OnClickApply_After;
        // These two delegates let the grid ask the voter-attribute table whether an attribute may
        // be deleted or is in use, without the grid depending on that table type.
        DataGridUnit.EventHandler_IsAttributeDeletable = TrlCore.TrlCore_SqlTable_VoterAttribute.IsDeletable;
        DataGridUnit.EventHandler_IsAttributeInUse = TrlCore.TrlCore_SqlTable_VoterAttribute.IsAttributeInUse;

        // UsePanelPair is decided in PrepareData. When it is false, no age/gender summary is
        // created on this path.
        if (this.UsePanelPair) PrepareControls_Summary();
      }
    }
    /// <summary>
    /// Foreign data always builds the summary, whatever UsePanelPair is, and hides the New button
    /// so records cannot be created in another database from this panel.
    /// </summary>
    public void PrepareControls_ForeignData()
    {
      // The order here is title first, then qualifier, the reverse of the non-foreign caption. For
      // example, a plural title "Voters" and qualifier Q give "Voters" followed directly by Q.
      this.Text = context.global.VoterTitlePlural + sqlvoter.GetDBQualifier();
      // Foreign data always gets the dark green caption, with no check on which database it is.
      DataGridUnit.labelCaption.BackColor = System.Drawing.Color.DarkGreen;
      PrepareControls_Summary();
      // Only the New button is hidden here; edit rights were already removed in PrepareData
      // because a foreign database is never the primary one.
      this.ShowNewButton = false;
    }
    /// <summary>
    /// Creates the age/gender grid and places it in the summary slot of the panel pair.
    /// </summary>
    public void PrepareControls_Summary()
    {
      // When the panel is hosted in a dashboard, no summary grid is created at all.
      if (DashboardHosting) return;
      Datagridunitagegender = new TrlDesk_DataGridUnit_AgeGender(context);
      Datagridunitagegender.Prepare();
      Datagridunitagegender.Text = "Gender";

      // Without a panel pair, the grid is still created and prepared but is not attached anywhere.
      if (PanelPair == null) return;
      PanelPair.Panel_Summary = Datagridunitagegender;
    }
    /// <summary>
    /// Builds and configures sqlvoter and the panel's permission flags before any control or menu
    /// is prepared. The flags it sets are read later by PrepareControls and PrepareMenu_Edit.
    /// </summary>
    public override void PrepareData()
    {
      this.UsePanelPair = true;
      if (context.global.sqldatabasePrimary.DatabaseNameProperty.ToLower() == "demononprofitmark") this.UsePanelPair = false;
      if (context.global.FecFilingModuleActiveAsStandaloneProduct) this.UsePanelPair = false;
      this.UsePanelPair = false;

      // The database's cached voter list is loaded before the voter table object is created.
      sqldatabase.LoadCached_VoterList();
 
      // AllowEdit is only ever raised here, never lowered, when AllowUpdate_Voter is false. It
      // then keeps whatever value it already had.
      if (context.global.AllowUpdate_Voter) AllowEdit = true;
      // A non-primary database always ends with AllowEdit false, even when AllowUpdate_Voter
      // raised it on the previous line.
      if (sqldatabase != context.global.sqldatabasePrimary) AllowEdit = false;
      // Export starts from the global setting. Developers keep it for any database; everyone else
      // loses it for a non-primary database.
      AllowExport = context.global.AllowExport;
      if (!context.global.Developer)
      {
        if (sqldatabase != context.global.sqldatabasePrimary) AllowExport = false;
      }
      
      // A new voter table is created for this panel's database, replacing any earlier sqlvoter on
      // this panel.
      sqlvoter = new TrlCore.TrlCore_SqlTable_Voter(context,sqldatabase);
      // The record count descriptors are created first, and the flag is set right after the call.
      sqlvoter.CreateRecordCountDescriptors();
      sqlvoter.RecordCountDescriptorsCreated = true;
      // The voter table takes a reference to the database's attribute profile table rather than
      // building its own.
      sqlvoter.sqltableAttributeProfile = sqldatabase.sqlvoterattributeprofile.GetReference();

      // Applies the setup shared with other callers of the static PrepareData_Voter.
      PrepareData_Voter(context, sqlvoter);
     
      // Loading shows a progress bar. The global row limit and verify threshold are copied in so
      // every voter list uses the same load limits.
      sqlvoter.ShowProgressBarDuringLoad = true;
      sqlvoter.intLoadMaxRows = context.global.LoadMaxRows;
      sqlvoter.intLoadVerifyThreshold = context.global.LoadVerifyThreshold;

      // The grid is not filled when the panel opens; data loads only when requested later.
      LoadDataGridAtStartup = false;
      // Registers sqlvoter as the panel's table. strWith is assigned after this call.
      SpecifyTable(sqlvoter);
	    sqlvoter.strWith = "NOLOCK";
      // This flag must be set before PrepareControls and PrepareMenu_Edit run, since both choose
      // their foreign-data path from it.
      if (sqldatabase != context.global.sqldatabasePrimary) IsForeignData = true;    
    }
    /// <summary>
    /// Public and static so any voter table can get the same alias, search joins, org links and
    /// address images, whether or not it belongs to a list panel.
    /// </summary>
    public static void PrepareData_Voter(TrlCore.TrlCore_Context context,
                                         TrlCore.TrlCore_SqlTable_Voter sqlvoter)
    {
      // The alias is assigned before JoinSearchTables runs.
      sqlvoter.TableNameAs = "TB008485";
      sqlvoter.JoinSearchTables();

      // Org links are enabled only for a license database. Otherwise LinksEnabled is left as it
      // was.
      if (sqlvoter.sqldatabase.IsLicense) sqlvoter.sqlorg.LinksEnabled = true;
      // The default display-address column gets its images from the shared address helper, using
      // this context.
      sqlvoter.DefaultDisplayAddressType.Images = TrlDesk_Address.GetDefaultDisplayAddressImages(context);
    }
		/// <summary>
		/// Wires the grid's input handling and the descriptions used for export and print
		/// transactions.
		/// </summary>
		public override void PrepareGrid()
		{
      PrepareGrid_RightClick();
 
      // Mouse down, move and up are all registered, so handlers that track a press across these
      // events see the full sequence.
      DataGridUnit.RegisterMouseDown(OnMouseDown);
      DataGridUnit.RegisterMouseMove(OnMouseMove);
      DataGridUnit.RegisterMouseUp(OnMouseUp);

      // In WinForms, a control raises DragOver and DragDrop only when AllowDrop is true, so the
      // two handlers below depend on this line.
      DataGridUnit.datagridview.AllowDrop = true;
      DataGridUnit.RegisterDragDrop(OnDragDrop);
      DataGridUnit.RegisterDragOver(OnDragOver);

      // Export uses the singular title and print uses the plural title. For example, with titles
      // "Voter" and "Voters" these become "Voter Export from List View" and "Voters Print from
      // List View".
      DataGridUnit.strTransactionDescriptionExport = context.global.VoterTitle + " Export from List View";
      DataGridUnit.strTransactionDescriptionPrint = context.global.VoterTitlePlural + " Print from List View";
		}
    /// <summary>
    /// Context menus are supplied per cell on demand through OnCellContextMenuStripNeeded, not as
    /// one fixed menu.
    /// </summary>
    public void PrepareGrid_RightClick()
    {
      DataGridUnit.RegisterCellContextMenuStripNeeded(OnCellContextMenuStripNeeded);
    }
    /// <summary>
    /// Foreign data goes to PrepareMenu_Edit_TBData. Otherwise the developer items, then either a
    /// flat standalone menu or the Set/Fix/Assign submenus, are added to menuedit.
    /// </summary>
    public override void PrepareMenu_Edit(ExtDeskNet.ExtDesk_ToolStripDropDownButton menuedit, ExtDeskNet.ExtDesk_ToolStripMenuItem menueditinternalsi)
    {
      // PrepareMenu_Edit_TBData has an empty body, so for foreign data this class adds no Edit
      // menu items.
      if (IsForeignData)
      {
        PrepareMenu_Edit_TBData(menuedit, menueditinternalsi);
      }
      else
      {
        // PrepareMenu_Edit_Internal also checks Developer, so the check appears both here and
        // inside.
        if (context.global.Developer) PrepareMenu_Edit_Internal(menueditinternalsi);
        
        // In standalone mode, only the log-note and attribute items are added, and this branch
        // does not check AllowMassUpdate.
        if (context.global.FecFilingModuleActiveAsStandaloneProduct)
        {
          menuedit.Add("Apply Log Note to " + context.global.VoterTitlePlural + "...", "Apply Log Note to " + context.global.VoterTitlePlural + "...", ExtDeskNet.ExtDesk_Icon.user_assign_16, OnClickNote);
          menuedit.Add("Set Attributes...", "Set or Clear Attributes from " + context.global.VoterTitlePlural, ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetAttribute);
        }
        else
        {
          // Set, Fix and Assign are always shown. Without AllowMassUpdate they are disabled, and
          // their fill methods also return early, so those submenus stay empty.
          ExtDeskNet.ExtDesk_ToolStripMenuItem tsmi = menuedit.Add("Set", "Set values for " + context.global.VoterTitlePlural + " in the list", ExtDeskNet.ExtDesk_Icon.updatelist16);
          if (context.global.AllowMassUpdate)
          {
            tsmi.Enabled = true;
            PrepareMenu_Edit_Set(tsmi);
          }
          else tsmi.Enabled = false;

          tsmi = menuedit.Add("Fix", "Fix values for " + context.global.VoterTitlePlural + " in the list", ExtDeskNet.ExtDesk_Icon.replace16);
          if (context.global.AllowMassUpdate)
          {
            tsmi.Enabled = true;
            PrepareMenu_Edit_Fix(tsmi);
          }
          else tsmi.Enabled = false;

          tsmi = menuedit.Add("Assign", "Assign " + context.global.VoterTitlePlural + " to something else", ExtDeskNet.ExtDesk_Icon.user_assign_16);
          if (context.global.AllowMassUpdate)
          {
            tsmi.Enabled = true;
            PrepareMenu_Edit_Assign(tsmi);
          }
          else tsmi.Enabled = false;
        }
      }
    }
    /// <summary>
    /// Fills the Assign submenu with committee, user and log-note items. Which of them are enabled
    /// depends on the logon's filters.
    /// </summary>
    public void PrepareMenu_Edit_Assign(ExtDeskNet.ExtDesk_ToolStripMenuItem toolstripmenuitem)
    {
      // The caller already checks AllowMassUpdate; this repeats the guard for any other caller.
      if (!context.global.AllowMassUpdate) return;
      
      // The committee item exists only in multi-committee mode.
      if (context.global.MultiCommitteeMode)
      {
        ExtDeskNet.ExtDesk_ToolStripMenuItem tsmi = toolstripmenuitem.Add("Assign to Committee...", OnClickAssignToCommittee);
        // It is enabled only when the primary database has multiple internal committees and the
        // logon committee's filter is not applied. In every other case it is added but disabled.
        if (context.global.sqldatabasePrimary.MultipleInternalCommittees)
        {
          if (context.global.sqlcommitteeLogon.ApplyCommitteeFilter.Data) tsmi.Enabled = false;
        }
        else tsmi.Enabled = false;
      }
   
      // The user-assignment item is always added after the committee item, whether or not
      // multi-committee mode is on.
      ExtDeskNet.ExtDesk_ToolStripMenuItem tsm = toolstripmenuitem.Add("Assign to User...", "Assign to User",
                                                                        ExtDeskNet.ExtDesk_Icon.user_assign_16, OnClickAssignToUser);
      // When the logon user's filter is applied, assigning to another user is disabled.
      if (context.global.sqluserLogon.ApplyUserFilter.Data) tsm.Enabled = false;
      toolstripmenuitem.CreateDivider();
      
      toolstripmenuitem.Add("Apply Log Note to " + context.global.VoterTitlePlural + "...", "Apply Log Note to " + context.global.VoterTitlePlural + "...", ExtDeskNet.ExtDesk_Icon.user_assign_16, OnClickNote);
    }
    /// <summary>
    /// Adds the phone and name fix actions, guarded again by AllowMassUpdate.
    /// </summary>
    public void PrepareMenu_Edit_Fix(ExtDeskNet.ExtDesk_ToolStripMenuItem toolstripmenuitem)
    {
      if (!context.global.AllowMassUpdate) return;

      toolstripmenuitem.Add("Fix Phone Numbers", "Fix Phone Numbers", ExtDeskNet.ExtDesk_Icon.replace16, OnClickFixPhone);
      toolstripmenuitem.Add("Fix (Caps and spaces) and Conform Name", "Fix/Conform Name", ExtDeskNet.ExtDesk_Icon.replace16, OnClickFixName);
    }
    /// <summary>
    /// Builds developer-only maintenance items in divider-separated groups. The Developer check
    /// inside keeps it safe to call without the caller's own check.
    /// </summary>
    public void PrepareMenu_Edit_Internal(ExtDeskNet.ExtDesk_ToolStripMenuItem toolstripmenuitem)
    {
      if (context.global.Developer)
      {
        toolstripmenuitem.Add("[Internal] Use attach16 icon", OnClickUseIcon_attach16);
        toolstripmenuitem.Add("[Internal] Use connect16 icon", OnClickUseIcon_connect16);
        toolstripmenuitem.Add("[Internal] Use lightning_bolt_16 icon", OnClickUseIcon_lightning_bolt_16);
        toolstripmenuitem.Add("[Internal] Use tick16 icon", OnClickUseIcon_tick16);
        toolstripmenuitem.CreateDivider();

        // Adds export, print and field-conversion actions.
        toolstripmenuitem.Add("[Internal] Print " + context.global.VoterTitle + " Barcode List", OnClickPrintVoterBarcode);
        toolstripmenuitem.Add("[Internal] Fill Export Select Column", OnClick_Export_Column_Select);
        toolstripmenuitem.Add("[Internal] Fill Export Xml", OnClick_ExportXml);
        toolstripmenuitem.Add("[Internal] Set First Name = Employer", "Set First Name to Employer", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetFirstNameToEmployer);
        toolstripmenuitem.Add("[Internal] Fix Birth Dates", "Fix Birth Dates", ExtDeskNet.ExtDesk_Icon.replace16, OnClickFixBirthDate);
        toolstripmenuitem.Add("[Internal] Convert Birth year to 1/1/yyyy", OnClickConvertBirthYeartoBday);
        toolstripmenuitem.Add("[Internal] Unsubscribe from newsletter", OnClickUnsubscribe);

        toolstripmenuitem.CreateDivider();
        // Begins the e-mail flag group: do-not-mail processing, subscription, bounce, abuse,
        // opt-in and enabled flags, each mostly with separate true and false actions.
        toolstripmenuitem.Add("[Internal] Process Do-Not-Mail E-mail List", OnClickProcessDoNotMailEmailList);
        toolstripmenuitem.Add("[Internal] Clear E-Mail Subscription Flags", OnClickClearEmailFlag);

        toolstripmenuitem.Add("[Internal] Fix Email Addresses", "Fix Email Addresses", 
                              ExtDeskNet.ExtDesk_Icon.replace16, OnClickFixEmailAddresses);

        toolstripmenuitem.Add("[Internal] Set E-Mail Subscription Flags", OnClickSetEmailFlag);
        toolstripmenuitem.Add("[Internal] Clear E-Mail Unsubscribe Flags", OnClickClearUnsubscribeFlag);
        // This item is added only when the logged-on UserId is 5.
        if (context.global.UserId == 5) toolstripmenuitem.Add("[Internal/Dana] Set E-Mail Abuse = false", OnClickSetEmailAbuseFalse);
        
        toolstripmenuitem.Add("[Internal] Set Email Bounced flags from Trail Blazer...", OnClickSetEmailBounceFromLicense);

        toolstripmenuitem.Add("[Internal] Set Email Abuse = true", OnClickSetEmailAbuseTrue);
        toolstripmenuitem.Add("[Internal] Set Email Awaiting Opt-In Confirmation = false", OnClickSetEmailAwaitingOptInConfirmationFalse);    
        toolstripmenuitem.Add("[Internal] Set Email Awaiting Opt-In Confirmation = true", OnClickSetEmailAwaitingOptInConfirmationTrue);
        toolstripmenuitem.Add("[Internal] Set Email Bounce = true", OnClickSetEmailBounceTrue);
        toolstripmenuitem.Add("[Internal] Set Email Bounce = false", OnClickSetEmailBounceFalse);
        toolstripmenuitem.Add("[Internal] Set Email Bypass-Open-Filter = true", OnClickSetEmailBypassOpenFilterTrue);
        toolstripmenuitem.Add("[Internal] Set Email Bypass-Open-Filter = false", OnClickSetEmailBypassOpenFilterFalse);
        toolstripmenuitem.Add("[Internal] Set Email Enabled = true", OnClickSetEmailEnabledTrue);
        toolstripmenuitem.Add("[Internal] Set Email Enabled = false", OnClickSetEmailEnabledFalse);
        toolstripmenuitem.Add("[Internal] Set Email Imported Do-Not-Mail = true", OnClickSetEmailImportedDoNotMailTrue);    
        toolstripmenuitem.Add("[Internal] Set Email Imported Do-Not-Mail = false", OnClickSetEmailImportedDoNotMailFalse);    
        toolstripmenuitem.Add("[Internal] Set Email Imported Awaiting Opt-In Confirmation = true", OnClickSetEmailImportedAwaitingOptInTrue);
        toolstripmenuitem.Add("[Internal] Set Email Imported Awaiting Opt-In Confirmation = false", OnClickSetEmailImportedAwaitingOptInFalse);
        toolstripmenuitem.Add("[Internal] Set Module Activation Flags", OnClickSetModuleActivation);
        
        toolstripmenuitem.CreateDivider();
        // The last two groups hold address-link, blank-phone and ad-hoc org record updates.
        toolstripmenuitem.Add("[Internal] Fix Address Links", "Fix Address Links", ExtDeskNet.ExtDesk_Icon.replace16, OnClickFixAddressLinks);
        toolstripmenuitem.Add("[Internal] Fix Blank Home Phone Numbers", "Fix Blank Phone Numbers", ExtDeskNet.ExtDesk_Icon.replace16, OnClickFixHomePhone);
 
        toolstripmenuitem.CreateDivider();
        toolstripmenuitem.Add("[Internal] Update Org records, Ad-Hoc", "Ad-Hoc update of Organization records", ExtDeskNet.ExtDesk_Icon.replace16, OnClickUpdateOrgAdHoc);
      }
    }
    /// <summary>
    /// Fills the Set submenu. Some items appear only when ApplMode is 43957 or 44182, and a
    /// state-specific voter ID item is added based on the logon committee's state.
    /// </summary>
    public void PrepareMenu_Edit_Set(ExtDeskNet.ExtDesk_ToolStripMenuItem toolstripmenuitem)
    {
      if (!context.global.AllowMassUpdate) return;

      toolstripmenuitem.Add("Set Attributes...", "Set or Clear Attributes from " + context.global.VoterTitlePlural, ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetAttribute);
      toolstripmenuitem.Add("Set Events...", "Set Events for " + context.global.VoterTitlePlural, ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetEvent);
      // Poll, state voter ID, PAC type and vote history items all depend on this same two-value
      // ApplMode test.
      if (context.global.ApplMode == 43957
          || context.global.ApplMode == 44182) 
      { 
        toolstripmenuitem.Add("Set Poll...", "Set poll for " + context.global.VoterTitlePlural, ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetPoll);
      }
      toolstripmenuitem.Add("Set Fields...", "Set fields for " + context.global.VoterTitlePlural, ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetFields);
      if (context.global.ApplMode == 43957
          || context.global.ApplMode == 44182) 
      {
        // The match is an exact, case-sensitive compare on the state text. For example, "AK" adds
        // the AK item, while "ak" or any state not listed adds neither a divider nor an item.
        switch (context.global.sqlcommitteeLogon.State.Text)
        {
          case "AK":
            toolstripmenuitem.CreateDivider();
            toolstripmenuitem.Add("Set AK Registered Voter ID", "Set AK Registered Voter ID", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetAKRegisteredVoterId);
            break;
          case "AR":
            toolstripmenuitem.CreateDivider();
            toolstripmenuitem.Add("Set AR Registered Voter ID", "Set AR Registered Voter ID", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetARRegisteredVoterId);          
            break;
          case "CO":
            toolstripmenuitem.CreateDivider();
            toolstripmenuitem.Add("Set CO Registered Voter ID", "Set CO Registered Voter ID", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetCORegisteredVoterId);          
            break;
          case "DC":
            toolstripmenuitem.CreateDivider();
            toolstripmenuitem.Add("Set DC Registered Voter ID", "Set Washington D.C. Registered Voter ID", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetDCRegisteredVoterId);
            break;
          case "FL":
            toolstripmenuitem.CreateDivider();
            toolstripmenuitem.Add("Set FL Registered Voter ID", "Set FL Registered Voter ID", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetFLRegisteredVoterId);
            break;
          case "LA":
            toolstripmenuitem.CreateDivider();
            toolstripmenuitem.Add("Set LA Registered Voter ID", "Set LA Registered Voter ID", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetLARegisteredVoterId);
            break;
          case "MI":
            toolstripmenuitem.CreateDivider();
            toolstripmenuitem.Add("Set MI Registered Voter ID", "Set MI Registered Voter ID", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetMIRegisteredVoterId);
            break;
          case "MN":
            toolstripmenuitem.CreateDivider();
            toolstripmenuitem.Add("Set MN Registered Voter ID", "Set MN Registered Voter ID", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetMNRegisteredVoterId);
            break;
          case "MO":
            toolstripmenuitem.CreateDivider();
            toolstripmenuitem.Add("Set MO Registered Voter ID", "Set MO Registered Voter ID", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetMORegisteredVoterId);
            break;
          case "NJ":
            toolstripmenuitem.CreateDivider();
            toolstripmenuitem.Add("Set NJ Registered Voter ID", "Set NJ Registered Voter ID", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetNJRegisteredVoterId);
            break;
          case "NY":
            toolstripmenuitem.CreateDivider();
            toolstripmenuitem.Add("Set NY Registered Voter ID", "Set NY Registered Voter ID", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetNYRegisteredVoterId);
            break;
          case "NC":
            toolstripmenuitem.CreateDivider();
            toolstripmenuitem.Add("Set NC Registered Voter ID", "Set NC Registered Voter ID", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetNCRegisteredVoterId);
            break;
          case "OH":
            toolstripmenuitem.CreateDivider();
            toolstripmenuitem.Add("Set OH Registered Voter ID", "Set OH Registered Voter ID", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetOHRegisteredVoterId);
            break;
          case "OK":
            toolstripmenuitem.CreateDivider();
            toolstripmenuitem.Add("Set OK Registered Voter ID", "Set OK Registered Voter ID", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetOKRegisteredVoterId);
            break;
          case "RI":
            toolstripmenuitem.CreateDivider();
            toolstripmenuitem.Add("Set RI Registered Voter ID", "Set RI Registered Voter ID", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetRIRegisteredVoterId);
            break;
          case "VT":
            toolstripmenuitem.CreateDivider();
            toolstripmenuitem.Add("Set VT Registered Voter ID", "Set VT Registered Voter ID", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetVTRegisteredVoterId);
            break;
          case "WA":
            toolstripmenuitem.CreateDivider();
            toolstripmenuitem.Add("Set WA Registered Voter ID", "Set WA Registered Voter ID", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickSetWARegisteredVoterId);
            break;
        }
      }
      // From here on, the gender, voter type and lawn sign items are added in every mode, each
      // group preceded by a divider.
      toolstripmenuitem.CreateDivider();
      toolstripmenuitem.Add("Infer/Set Gender", "Infer/Set Gender using First Name ", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickFixGender);
      
      toolstripmenuitem.CreateDivider();
      // The Ind item is always added. The PAC item is added only under the two ApplMode values,
      // while Set Type is always added.
      toolstripmenuitem.Add("Make " + context.global.VoterTitle + " Type Ind if not set", "Make " + context.global.VoterTitle + " Type Ind if not set", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickMakeInd);
      if (context.global.ApplMode == 43957
          || context.global.ApplMode == 44182) 
      {
        toolstripmenuitem.Add("Make " + context.global.VoterTitle + " Type PAC if conditions met", "Make " + context.global.VoterTitle + " Type PAC if conditions met", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickMakePAC);
      }
      toolstripmenuitem.Add("Set " + context.global.VoterTitle + " Type...", "Set " + context.global.VoterTitle + " Type", ExtDeskNet.ExtDesk_Icon.updatelist16, OnClickMakeVoterType);

      toolstripmenuitem.CreateDivider();
      // When ApplMode is neither value, this group is empty, so its divider is followed directly
      // by the next one.
      if (context.global.ApplMode == 43957
          || context.global.ApplMode == 44182) 
      {
        toolstripmenuitem.Add("Update Vote History %", "Update % Against Stored Elections", ExtDeskNet.ExtDesk_Icon.percent_16, OnClickSetVoteHistory);
      }

      toolstripmenuitem.CreateDivider();
      // The lawn sign item is always the last entry of the Set submenu.
      toolstripmenuitem.Add("Create Lawn Sign Records...", "Create Lawn Sign Records for Those in the List", ExtDeskNet.ExtDesk_Icon.flag_green_16, OnClickCreateLawnSignRecords);
    }
    /// <summary>
    /// Receives the Edit menu when the panel shows foreign data; its body adds nothing.
    /// </summary>
    public void PrepareMenu_Edit_TBData(ExtDeskNet.ExtDesk_ToolStripDropDownButton menuedit, ExtDeskNet.ExtDesk_ToolStripMenuItem menueditinternalsi)
    {
    }
	}
}
