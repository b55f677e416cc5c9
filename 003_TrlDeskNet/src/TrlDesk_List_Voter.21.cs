/*
 * Builds the File, View and toolstrip menus of the voter list panel, sets up its grid (sort,
 * forced name columns, caption, headings) and runs bulk delete jobs on the checked records. Menu
 * building branches on the global context: foreign data gets a short print and import menu, the
 * standalone filing product gets a flat import/delete/merge menu and returns early, and every
 * other case gets Communications, Reporting and Utilities submenus filled by helper methods. The
 * three bulk delete handlers follow one pattern. They stop on an empty view, confirm using the
 * included count and make sure the needed columns are loaded. They then walk every view row under
 * a progress dialog, act only on checked rows and stop when the user cancels. OnClickDelete gives
 * each record its own audited transaction through a recovery wrapper, while the other two share
 * one audited transaction with checkpoints.
 */
using System;

using ExtDesk = global::ExtDeskNet;
using Trl = global::TrlCore;

namespace TrlDeskNet
{ public partial class TrlDesk_List_Voter:TrlDesk_Panel_List
   {
    #region ui.std.menu.file
    /// <summary>
    /// The checks run in a fixed order. Foreign data wins outright. Developer items then go into
    /// the separate internal submenu passed in, not into menufile. The standalone filing product
    /// returns before the three standard submenus are built.
    /// </summary>
    public override void PrepareMenu_File(ExtDesk.ExtDesk_ToolStripDropDownButton menufile,ExtDesk.ExtDesk_ToolStripMenuItem menufileinternalsi)
    { 
      // Returning here means that even a developer viewing foreign data gets no internal items and
      // no standard submenus.
      if (this.IsForeignData) {PrepareMenu_File_SharedDatabase_TBData(menufile,menufileinternalsi);return;}
      // This runs before the standalone check, so developers get the internal submenu in both the
      // standalone and the full layout.
      if (context.global.Developer) PrepareMenu_File_Internal(menufileinternalsi);
      // The standalone branch always ends in the return below, so Communications, Reporting and
      // Utilities are only built outside it.
      if (context.global.FecFilingModuleActiveAsStandaloneProduct)
      { 
        if (context.global.AllowImport)
        { menufile.Add("Import...","Import new records",ExtDesk.ExtDesk_Icon.db_register16,OnClickImport);
          menufile.CreateDivider();
        }
   
        // Mass update rights gate delete, merge, duplicate search and couple splitting as one
        // group. Restore Deleted also needs developer mode.
        if (context.global.AllowMassUpdate)
        { menufile.Add("Delete","Delete checked records",ExtDesk.ExtDesk_Icon.deletelist16,OnClickDelete);
          if (context.global.Developer) menufile.Add("[Internal] Restore Deleted","Restore deleted records",ExtDesk.ExtDesk_Icon.deletelist16,OnClickRestoreDeleted);
          menufile.CreateDivider();
          menufile.Add("Merge...","Merge duplicate records",ExtDesk.ExtDesk_Icon.user_merge_16,OnClickMerge);
          menufile.Add("Find Possible Duplicates...","Find possible duplicates",ExtDesk.ExtDesk_Icon.binoc16,OnClickFuzzyDuplicateCheck);
          // The label and tooltip use the configured plural voter title, so the wording follows
          // whatever title the context holds.
          menufile.Add("Split Couples into Separate "+context.global.VoterTitlePlural+"...","Split couple into separate "+context.global.VoterTitlePlural,ExtDesk.ExtDesk_Icon.user_split_16,OnClickSplitCouples);
        }
        return;
      }
      // Each Add returns the new submenu item, which the helper then fills. The order of these
      // three calls is the order the submenus appear in.
      PrepareMenu_File_Communications(menufile.Add("Communications","Communications and OutReach",ExtDesk.ExtDesk_Icon.group_user16)); 
      PrepareMenu_File_Reporting     (menufile.Add("Reporting"     ,"Reporting"               ,ExtDesk.ExtDesk_Icon.new_project_16));
      PrepareMenu_File_Utilities     (menufile.Add("Utilities"     ,"Database Utilities"      ,ExtDesk.ExtDesk_Icon.generator16    ));
    }
    public void PrepareMenu_File_Communications(ExtDesk.ExtDesk_ToolStripMenuItem toolstripmenuitem)
    { 
      toolstripmenuitem.Add("Write Letter...","Write and print letters",ExtDesk.ExtDesk_Icon.mail_new16,OnClick_WriteLetter);
      ExtDesk.ExtDesk_ToolStripMenuItem writeletteruwm = toolstripmenuitem.Add("Write Letter Using Microsoft Word...","Write and print letters using Microsoft Word",ExtDesk.ExtDesk_Icon.word16,OnClick_WriteMSWordLetter);
      // Without export rights the Word letter item is still added but disabled, so users see it
      // but cannot run it.
      if (context.global.AllowExport == false) writeletteruwm.Enabled = false;
  
      if (context.global.Developer)
      {
         // This item needs both developer mode and a license database. Either one alone adds
         // nothing.
         if (sqlvoter.sqldatabase.IsLicense)
         toolstripmenuitem.Add("[Internal] Create Missing Campaign Manager Relationships",OnClickCreateCampaignManagerRelationships);
     } 
 
      // When the limited-version flag is set, the empty branch adds no broadcast items. The
      // canvassing item further down sits outside this if/else, so the limited version can still
      // get it.
      if (context.global.sqlcommitteeMaster.ElectIncLimitedVersion.Data && true)
      { //dependencies and limitations
      }
      else
      { //proceed full version

        // The divider and broadcast block is entered only when at least one of the two broadcast
        // rights is granted.
        if( context.global.AllowBroadcast
         || context.global.AllowTextBroadcast)
        { 
          toolstripmenuitem.CreateDivider();

          if (context.global.AllowBroadcast)
          { toolstripmenuitem.Add("Create Mass Email...","Create new Email Campaign" ,ExtDesk.ExtDesk_Icon.mail_folder16,OnClick_Email_CampaignNew );
            toolstripmenuitem.Add("Open Email Campaigns..." ,"Open Existing Email Campaigns",ExtDesk.ExtDesk_Icon.sent_mail16 ,OnClick_Email_CampaignOpen);
		      }
         if (context.global.AllowTextBroadcast)
         {
           // Sending text messages needs both the text broadcast right and developer mode.
           if (context.global.Developer) toolstripmenuitem.Add("[Internal] Send Text Messages...","Send text messages",ExtDesk.ExtDesk_Icon.sent_mail16,OnClickSendSMS);
         }
    		  
    		    toolstripmenuitem.CreateDivider();
		    }
      }
    
      // Canvassing list creation is gated by mass update rights alone, whatever the version or
      // broadcast rights.
      if (context.global.AllowMassUpdate) toolstripmenuitem.Add("Create Canvassing List...","Create Mobile Canvassing List",ExtDesk.ExtDesk_Icon.pda16,OnClickCreateCanvassingList);

    }
    /// <summary>
    /// Fills the internal submenu. In this document it is only called when Developer is true. Most
    /// items are unconditional. Only the foreign contributions item, the FEC F1 refresh and the
    /// state voter list refresh items depend on the database, the mode or the logon state.
    /// </summary>
    public void PrepareMenu_File_Internal(ExtDesk.ExtDesk_ToolStripMenuItem toolstripmenuitem)
    {  
        toolstripmenuitem.Add("[Internal] Force Abend",OnClickForceAbend);
        toolstripmenuitem.Add("[Internal/Riley] Retrieve Client Voter Record Counts",OnClickGetClientVoterRecordCounts);
        toolstripmenuitem.Add("[Internal] Bar Code Reader",OnClickOpenBatchHeader);
        
        toolstripmenuitem.Add("[Internal] Create Web User Profiles",OnClickCreateWebUserProfiles);
        toolstripmenuitem.CreateDivider();
        toolstripmenuitem.Add("[internal] Process Bounced (.Eml) Emails..." ,OnClickProcessBouncedEmails);
        toolstripmenuitem.Add("[internal] Process Bounced (.Csv) File Emails..." ,OnClickProcessBouncedEmails_CSV);
        toolstripmenuitem.CreateDivider();
        toolstripmenuitem.Add("[Internal] Import FEC Contributions",OnClickImportFECContributions);
        toolstripmenuitem.Add("[Internal] Import NCOA Data" ,OnClickImportNCOA);
        toolstripmenuitem.CreateDivider();
        // This item is shown only for databases that hold several non-affiliated committees. Its
        // handler, OnClickDeleteContributions, removes contributions of committees other than the
        // logged-on one.
        if (sqlvoter.sqldatabase.MultipleNonAffiliatedCommittees)  
        toolstripmenuitem.Add("[Internal] Delete Foreign Contributions" ,OnClickDeleteContributions);
        toolstripmenuitem.Add("[Internal] Delete Extra Address Records" ,OnClickDeleteExtraAddressRecords);
        toolstripmenuitem.CreateDivider();
        toolstripmenuitem.Add("[Internal] Export Xml From Grid...",OnClick_ExportXMLFromGrid);
        toolstripmenuitem.Add("[Internal] NCOA Processing",OnClickNCOA);
        toolstripmenuitem.Add("[Internal] Clear Fields - Careful!" ,OnClickClearFields);
        toolstripmenuitem.Add("[Internal] Fix Voter Address Flags" ,OnClickFixAddressFlags);
        toolstripmenuitem.Add("[Internal] Fix Voter Address Flags Ad-Hoc" ,OnClickFixAddressFlags_AdHoc);

        toolstripmenuitem.CreateDivider();
        toolstripmenuitem.Add("[Internal] Split First Name" ,OnClickSplitFirstName);
        toolstripmenuitem.Add("[Internal] Split First Name has Suffix or Prefix" ,OnClickSplitFirstName_hasSuffix_Prefix);
        toolstripmenuitem.Add("[Internal] Split Last Name has Suffix Prefix" ,OnClickSplitLastName_hasSuffix_Prefix);
        toolstripmenuitem.Add("[Internal] Split Last Name for HS Reunion" ,OnClickSplitLastNameForHSReunion);

       toolstripmenuitem.Add("[Internal] Split Last Name for Quarevia" ,OnClickSplitLastNameForQuarevia);
       toolstripmenuitem.Add("[Internal] Fix Name Split for Quarevia " ,OnClickFixNameShiftForQuarevia);
 
        toolstripmenuitem.CreateDivider();
        toolstripmenuitem.Add("[Internal] Refresh from Ad-Hoc Import Data",OnClickRefreshFromAdHocImport);
         if (context.global.IsInternalMarketingMode)
          toolstripmenuitem.Add("[Internal] Refresh from FEC F1s" ,OnClickRefreshFromFecF1s);
        toolstripmenuitem.Add("[Internal] Update with FEC Information" ,OnClickUpdateWithFECInfo);
        
        // In mass import/export mode the state voter list refresh items are never added, whatever
        // the state.
        if (context.global.ApplMode!=Trl.TrlCore_Enum.ApplMode.TbMassImportExport)
        { switch (context.global.sqlcommitteeLogon.State.Text)
          { //state list
             // The listed codes all fall through to one shared block. For example, "OH" adds a
             // divider and two refresh items, while "TX" adds nothing. The string switch is
             // case-sensitive, so "oh" also adds nothing.
             case "AK" :
             case "AR" :
             case "CO" :
             case "DC" :
             case "FL" :
             case "ID" :
             case "LA" :
             case "MI" :
             case "MN" :
             case "MO" :
             case "NC" :
             case "NJ" :
             case "NY" :
             case "OH" :
             case "OK" :
             case "RI" :
             case "VT" :
             case "WA" :  toolstripmenuitem.CreateDivider();
                 toolstripmenuitem.Add("[Internal] Refresh Entire Database Using State Registered Voter List",OnClickRefreshRegisteredFull);
                 toolstripmenuitem.Add("[Internal] Refresh Adhoc Using SOS List - Review code first",OnClickRefreshRegisteredAdHoc);
                 break;
          }
        }
        toolstripmenuitem.CreateDivider();
        // Each label embeds the configured custom derivation label, so the menu shows the field
        // name users know.
        toolstripmenuitem.Add("[Internal] Change "+context.globalLabel.Voter_DerivationCustom01.Label+" Values",OnClickChangeCustomDerivation01);
        toolstripmenuitem.Add("[Internal] Change "+context.globalLabel.Voter_DerivationCustom02.Label+" Values",OnClickChangeCustomDerivation02);
        toolstripmenuitem.Add("[Internal] Change "+context.globalLabel.Voter_DerivationCustom03.Label+" Values",OnClickChangeCustomDerivation03);
    }
    /// <summary>
    /// Throws on every click. The handler does not catch it, so whatever handles uncaught UI
    /// exceptions runs.
    /// </summary>
    void OnClickForceAbend(object sender,EventArgs e)
    {
      throw new NotImplementedException("Manually Created Exception (Abend)");
    }
    /// <summary>
    /// The two print items call the base panel's print handlers directly, so they behave like
    /// printing on any other list panel.
    /// </summary>
    public void PrepareMenu_File_Reporting(ExtDesk.ExtDesk_ToolStripMenuItem toolstripmenuitem)
    { 
      toolstripmenuitem.Add("Reports...","Report is immediately printed",ExtDesk.ExtDesk_Icon.print16,base.OnClickPrint);
      toolstripmenuitem.Add("Reports Preview...","Preview report before printing",ExtDesk.ExtDesk_Icon.print_preview16,base.OnClickPrintPreview);
      toolstripmenuitem.Add("Call Book Report...","Create a printable call book" ,ExtDesk.ExtDesk_Icon.pricelist16,OnClickCallBook2);
 
     // The database name is lowercased before the comparison, so its case does not matter. This
     // extra item calls the same handler as the mapping item below.
     if (context.global.sqldatabasePrimary.DatabaseName.ToLower()=="telroro") toolstripmenuitem.Add("[int] Create Map...","Select items for geocoding"      ,ExtDesk.ExtDesk_Icon.web_synchronise16 ,OnClickCreateOrEnableMap);


        toolstripmenuitem.Add("Mapping - Select Addresses for Geocoding...","Select items for geocoding"      ,ExtDesk.ExtDesk_Icon.web_synchronise16 ,OnClickCreateOrEnableMap);

      	toolstripmenuitem.Add("Launch Trail Blazer IQ (mapping)...","" ,ExtDesk.ExtDesk_Icon.web_synchronise16 ,OnClickOpenTrailBlazerIQ);

      toolstripmenuitem.CreateDivider();
      toolstripmenuitem.Add("Select Random Rows...","Select random rows by include column",ExtDesk.ExtDesk_Icon.re_index_table16,OnClickSelectRandomRows);
      // Changing the date range search values is offered only with mass update rights.
      if (context.global.AllowMassUpdate)
      { //change date range search criteria
        toolstripmenuitem.Add("Change Date Range Values...","Change date range search value",ExtDesk.ExtDesk_Icon.calendar16,OnClickChangeDateRange);
      }
   }
    /// <summary>
    /// Menu for data viewed from another database. Print items are always added. Import needs
    /// import rights, and Export needs both developer mode and export rights.
    /// </summary>
    public void PrepareMenu_File_SharedDatabase_TBData(ExtDesk.ExtDesk_ToolStripDropDownButton menufile,ExtDesk.ExtDesk_ToolStripMenuItem menufileinternalsi)
    { 
      menufile.Add("Page Setup...",OnClickPageSetup);
      menufile.Add("Print Preview","Preview data before printing",ExtDesk.ExtDesk_Icon.print_preview16,base.OnClickPrintPreview);
      menufile.Add("Print..."     ,"Immediately print list data" ,ExtDesk.ExtDesk_Icon.print16,base.OnClickPrint);
      menufile.CreateDivider();
    
      if (context.global.AllowImport)
      { string itemlabel="Import from "+sqlvoter.sqldatabase.ShortName+" database...";
        menufile.Add(itemlabel,"Import from this database",ExtDesk.ExtDesk_Icon.transfer_data16,OnClickImportForeign);
      }
    
      if (context.global.Developer)
      { if (context.global.AllowExport)
        menufile     .Add("[Internal] Export...","Export Data"       ,ExtDesk.ExtDesk_Icon.export16,base.OnClickExport);
      }
    }
    /// <summary>
    /// Every group here is gated by its own right and ends in its own divider. Only the household
    /// sort item at the end is always added.
    /// </summary>
    public void PrepareMenu_File_Utilities(ExtDesk.ExtDesk_ToolStripMenuItem toolstripmenuitem)
    { if (context.global.AllowExport)
      { toolstripmenuitem.Add("Export...","Export with options",ExtDesk.ExtDesk_Icon.export16,base.OnClickExport);
        toolstripmenuitem.CreateDivider();
      }
      if (context.global.AllowImport)
      { 
        toolstripmenuitem.Add("Upload Import Job...","Upload data for import",ExtDesk.ExtDesk_Icon.db_register16,OnClickUploadImportJob);
        toolstripmenuitem.Add("List Uploaded Import Jobs...","List uploaded import jobs",ExtDesk.ExtDesk_Icon.db_register16,OnClickListImportJobs);
        toolstripmenuitem.Add("Legacy Import Utility...","Import new records using legacy tool",ExtDesk.ExtDesk_Icon.db_register16,ActionImportLegacy);
        string s=context.global.sqlcommitteeLogon.State.Text.ToUpper(); 
    		// Voting history import appears only in the two campaign application modes, and only
    		// inside the import-rights block.
    		if (context.global.ApplMode==Trl.TrlCore_Enum.ApplMode.TbLegisDist || context.global.ApplMode==Trl.TrlCore_Enum.ApplMode.TbCampaignSts) toolstripmenuitem.Add("Import Voting History from State File","Import voting history from state file",ExtDesk.ExtDesk_Icon.transfer_data16,OnClickImportElectionHistory);
        toolstripmenuitem.CreateDivider();
      }
    
      if (context.global.AllowMassUpdate)
      { 
        // Restore Deleted sits next to Delete but also needs developer mode, the same rule as in
        // the standalone menu.
        toolstripmenuitem.Add("Delete","Delete checked records",ExtDesk.ExtDesk_Icon.deletelist16,OnClickDelete);
        if (context.global.Developer) toolstripmenuitem.Add("[Internal] Restore Deleted","Restore checked deleted records",ExtDesk.ExtDesk_Icon.deletelist16,OnClickRestoreDeleted);
        toolstripmenuitem.CreateDivider();
      }
      // Merge works on the current list and Merge all on the full database. The voter title is
      // lowercased inside the tooltips.
      if (context.global.AllowMassUpdate)
      { toolstripmenuitem.Add("Merge...",      "Merge duplicate "+context.global.VoterTitle.ToLower()+" records for current list",ExtDesk.ExtDesk_Icon.user_merge_16,OnClickMerge   );
        toolstripmenuitem.Add("Merge all...", "Merge duplicate "+context.global.VoterTitle.ToLower()+" records for full database",ExtDesk.ExtDesk_Icon.user_merge_16,OnClickMergeAll);
        toolstripmenuitem.Add("Find Possible Duplicates...","Find possible duplicates",ExtDesk.ExtDesk_Icon.binoc16,OnClickFuzzyDuplicateCheck);
        toolstripmenuitem.Add("Split Couples into Separate "+context.global.VoterTitlePlural+"...","Split couple into separate "+context.global.VoterTitlePlural,ExtDesk.ExtDesk_Icon.user_split_16,OnClickSplitCouples);
      }
      // Added with no rights check, so every user of the full layout gets the household walking
      // order sort.
      toolstripmenuitem.Add("Sort in Household Walking List Order...","Sort in household walking list order" ,ExtDesk.ExtDesk_Icon.re_index_table16,OnClickSortHouseholdedWalkingListOrder);

    }
 
  #endregion
  #region ui.menu.view
    /// <summary>
    /// The View menu gets an item only in developer mode. Otherwise it is left as passed in.
    /// </summary>
    public override void PrepareMenu_View(ExtDesk.ExtDesk_ToolStripDropDownButton menuview)
    { if (context.global.Developer) menuview.Add("[Internal] Refresh Controls",OnClickRefresh);
    }
  #endregion
  #region ui toolstrip
    /// <summary>
    /// Toolstrip buttons depend on four separate context flags. The show active/deleted dropdown
    /// exists only for developers, and SetGridCaption reads its items only under the same Developer
    /// check.
    /// </summary>
    public override void PrepareToolStrip_User(ExtDesk.ExtDesk_ToolStrip toolstrip)
    { if (context.global.ActivateIncludeFeature)
      { if (sqldatabase
         ==context.global.sqldatabasePrimary)
        { this.ctlToolIncludedOnly=toolstrip.AddButton("Included Only","Restrict search to "+context.global.VoterTitlePlural.ToLower()+" marked as 'included'.",ExtDesk.ExtDesk_Icon.verify_document_16,this.OnClickIncludeStateChanged);
          // CheckOnClick makes the button flip its checked state on each click before
          // OnClickIncludeStateChanged runs.
          ctlToolIncludedOnly.CheckOnClick = true;
        }
      }
      if (context.global.Developer)
      { ctlShow=toolstrip.AddDropDownButton("[Int] Show","Show active/deleted."	 );  
        // The initial state is active checked and deleted unchecked, which SetGridCaption renders
        // as " [ Active ]".
        menuitemShowActive=ctlShow.Add("Show active","Show active records.");
        menuitemShowActive.CheckOnClick=true;
        menuitemShowActive.Checked=true;
        menuitemShowDeleted=ctlShow.Add("Show deleted","Show records that have been previously deleted.");
        menuitemShowDeleted.CheckOnClick=true;
        menuitemShowDeleted.Checked=false;
      }
      if (context.global.RelationshipManagementModuleActive)
      { ctlIncludeOther=toolstrip.AddButton("Include Other","Include other "+context.global.VoterTitlePlural.ToLower()+" in search results.",ExtDesk.ExtDesk_Icon.user_add16,OnClickIncludeOther);
        // When search is disabled the Include Other button is still created but greyed out.
        if (DisableSearch) ctlIncludeOther.Enabled=false;
      }
      // Inside internal marketing mode the Next Oper button is added only for certain user ids,
      // checked in the condition below.
      if (context.global.IsInternalMarketingMode)
      { if (!(context.global.UserId!=5 && context.global.UserId!=47701 && context.global.UserId!=50453) || context.global.UserId==43955)
       ctlNextOperation=toolstrip.AddButton("Next Oper","Set next operation fields for included contacts in current list." ,ExtDesk.ExtDesk_Icon.user_add16,OnClickSetNextOperation);
      }
    }
  #endregion
  #region ui grid configuration
    /// <summary>
    /// The view's sort string is taken from the table's grid order each time the data view is set.
    /// </summary>
    public override void SetDataView()
    { sqlvoter.dataview.Sort=sqlvoter.strGridOrder;
    } 
    /// <summary>
    /// Last, first and middle names are added to the selection only when missing, so calling this
    /// repeatedly does not select them twice.
    /// </summary>
    public override void SetFormat_Select_User()
    { //always select last, first, and middle names
      if (sqlvoter.LastName.Selected==false) sqlvoter.SelectColumn(sqlvoter.LastName);
      if (sqlvoter.FirstName.Selected==false) sqlvoter.SelectColumn(sqlvoter.FirstName);
      if (sqlvoter.MiddleName.Selected==false) sqlvoter.SelectColumn(sqlvoter.MiddleName);
    }
    /// <summary>
    /// Builds the caption text. For example, a form titled "Voters" with the include feature on the
    /// primary database, ShowAll false, a developer showing only active rows and 120 rows gives
    /// "Voters - Show Included [ Active ] [ 120 records found ] Load Time: …".
    /// </summary>
    public override void SetGridCaption()
    { string caption;
      // In a dashboard the caption is the plural title, plus the row count only when the table
      // exists. With no table it is just the title.
      if (DashboardHosting) 
      { caption=context.global.VoterTitlePlural;
        if (sqlvoter.dtable!=null)
        { caption+=" [ ";
          caption+=sqlvoter.dtable.ActiveRowCount.ToString()+" records found ]";
        }
        DataGridUnit.CaptionText=caption;
        return;
      }
      // Without a container form the caption is left untouched.
      if (formContainer==null) return;
      caption=formContainer.Text;
      if (context.global.ActivateIncludeFeature)
      { if (sqlvoter.sqldatabase==context.global.sqldatabasePrimary)
        { if(ShowAll==true) caption+=" - Show All"; else caption+=" - Show Included";
         }
       }
      
      // The four check combinations give Active/Deleted, Active, Deleted, or Active again when
      // neither item is checked.
      if (context.global.Developer)
        { if (menuitemShowActive.Checked==true)
          {  if (menuitemShowDeleted.Checked==true) caption+=" [ Active / Deleted ]"; else caption+=" [ Active ]"; 
          }
          else
          {  if (menuitemShowDeleted.Checked==true) caption+=" [ Deleted ]"; else caption+=" [ Active ]";
          }
        }
      caption+=" [ ";
      caption+=sqlvoter.dtable.ActiveRowCount.ToString()+" records found ]";
      // Load time is shown only to developers and is read from sqltable rather than sqlvoter.
      if (context.global.Developer) caption+=" Load Time: "+sqltable.LoadTime;
      DataGridUnit.CaptionText=caption;
    }
    /// <summary>
    /// The list and map buttons are turned on for a single user id. The home address table is
    /// always handed to the grid.
    /// </summary>
    public override void SetGridOptions()
    { if (context.global.UserId==5)
      { DataGridUnit.ShowListButton=true;
        DataGridUnit.ShowMapButton=true;
      }
      DataGridUnit.sqladdress=sqlvoter.sqladdressHome;
    }
    /// <summary>
    /// A dashboard host always gets the dashboard heading and returns before the format switch. A
    /// form host needs Format 1, and the phone style follows the logon nation code.
    /// </summary>
    public override void SetHeading()
    { if (DashboardHosting) 
      { sqlvoter.formOwner=formContainer;
        DeleteAllColumns();
        SetHeading_Dashboard();
        return;
      }
      switch (Format)
      { case 1:  SetHeading_Basic();break;
        // Any Format other than 1 throws, so a new format must be added as a case here.
        default  :throw new ExtCore.ExtCore_Exception(null);
      }
      // Only the code "GB" selects a style other than Text. All other codes, including an empty
      // one, get Text.
      switch (context.global.sqlcommitteeLogon.NationCode.Text)
      { case "GB"  : DataGridUnit.datagridview.PhoneNumberStyle=(int)ExtCore.ExtCore_Enum_PhoneNumberStyle.USA;break;
        default    : DataGridUnit.datagridview.PhoneNumberStyle=(int)ExtCore.ExtCore_Enum_PhoneNumberStyle.Text;break;
      }

    } 
    /// <summary>
    /// Column order is the include column, then an Import button (non-primary database only), the
    /// ID link, the Incl checkbox (primary database with the include feature), and finally the
    /// mode-specific columns.
    /// </summary>
    public void SetHeading_Basic()
    { DeleteAllColumns();
      // The grid must be writable, or the include checkbox below could not be edited.
      DataGridUnit.ReadOnly=false;//for include
      CreateIncludeColumn();
     
      // The per-row Import button appears only when viewing a database other than the primary one.
      // It calls OnClickImport for the clicked row.
      if (sqlvoter.sqldatabase!=context.global.sqldatabasePrimary) CreateButtonColumn("Import",45,OnClickImport);
      CreateLinkColumn(sqlvoter.ContactId,"ID",60);
      if (context.global.ActivateIncludeFeature) //activatecheckbox:
      { if (sqlvoter.sqldatabase==context.global.sqldatabasePrimary) //needed to allow different db viewing
        { ExtDesk.ExtDesk_DataGridViewCheckBoxColumn col;
          // The checkbox column is made writable on its own, and each change goes to
          // OnClickIncludeExclude.
          col=CreateCheckBoxColumn(sqlvoter.IncludeFlag,"Incl",30);
          col.ReadOnly=false;
          col.BoolChanged=OnClickIncludeExclude;
        }
      }
    

      // The heading variant is chosen in order: one specific user name first, then the two
      // campaign modes, and otherwise the non-profit layout.
      if (context.global.User=="Internal/Riley") SetHeading_Basic_Mark(); else if (context.global.ApplMode==Trl.TrlCore_Enum.ApplMode.TbLegisDist || context.global.ApplMode==Trl.TrlCore_Enum.ApplMode.TbCampaignSts) SetHeading_Basic_Campaign();else SetHeading_Basic_NonProfit();
    }
  #region ui.std.menu.handlers
    /// <summary>
    /// Deletes the checked records with all their related rows (TrlCore_VoterDelete). A record
    /// that still has rows that must not go (contributions, pledges, a logon...) is left alone and
    /// counted as skipped.
    /// </summary>
    public void OnClickDelete(object sender, EventArgs evArgs)
    { Trl.TrlCore_VoterDelete process;
      // These two counters feed the final message. A row that fails stops the loop and is counted
      // in neither.
      int count = 0;
      int countSkipped = 0;
      // An empty view is reported and the method returns before any confirmation is shown.
      if (sqlvoter.ViewRowCount == 0) { Trl.TrlCore_Util.DisplayEmptyVoterListError(context); return; }
      // The message quotes IncludedCount, while the loop below walks all ViewRowCount rows and
      // skips those not checked.
      System.Windows.Forms.DialogResult result = ExtDesk.ExtDesk_MessageBox.VerifyIntent(this, sqlvoter.IncludedCount.ToString() + " " + context.global.VoterTitlePlural + " will be deleted.  Do you wish to proceed?");
      // Only Cancel aborts. Any other dialog result goes ahead with the delete.
      if (result == System.Windows.Forms.DialogResult.Cancel) return;

      // The open/close pair makes sure the id and name columns are loaded for every row, since the
      // delete and GetDescription use them. If the user cancels this step, nothing has been
      // changed yet.
      sqlvoter.EnsureDataPresentOpen();
      sqlvoter.EnsureSelected(sqlvoter.ContactId);
      sqlvoter.EnsureSelected(sqlvoter.LastName);
      sqlvoter.EnsureSelected(sqlvoter.FirstName);
      sqlvoter.EnsureSelected(sqlvoter.MiddleName);
      sqlvoter.EnsureDataPresentClose();
      if (sqlvoter.EnsureDataPresentCancelled) return;

      // One delete process object is created and reused for every row.
      process = new Trl.TrlCore_VoterDelete(context);
      // The progress dialog is sized to all view rows, because every row steps it, checked or not.
      ProgressOpen(sqlvoter.ViewRowCount);
      try
      { ExtCore.ExtCore_SqlConn rc = OpenBulkConnection(sqlvoter.sqldatabase, "Delete " + context.global.VoterTitlePlural.ToLower());
        // A null connection means the bulk connection was not opened. The outer finally still
        // closes the progress dialog.
        if (rc == null) return;
        try
        { for (int rownum = 0; rownum < sqlvoter.ViewRowCount; rownum++)
          { sqlvoter.GetDataThruView(rownum);
            ProgressStep();
            if (ProgressCancel) break;
            if (sqlvoter.RowIncluded == false) continue;
            ProgressMessage("Deleting " + sqlvoter.GetDescription());
            bool flgDeleted = false;
            // The recovery wrapper runs the delegate with the bulk connection. Each record gets
            // its own audited transaction, so records already committed stay deleted if a later
            // one fails.
            ExtCore.SqlResult sqlresult = ExtDesk.ExtDesk_SqlRecovery.Execute(context, this, rc, delegate (ExtCore.ExtCore_SqlConn sqlconn)
            { sqlvoter.BeginAuditTran(sqlconn, sqlvoter.TableId, sqlvoter.ContactId.Data, "Delete " + context.global.VoterTitle.ToLower() + " : " + sqlvoter.GetDescription());
              flgDeleted = process.Delete_ById(sqlconn, sqlvoter.ContactId.Data);
              // A false result from Delete_ById rolls back that record's transaction and returns
              // Cancel. The loop then continues and the record is counted as skipped.
              if (!flgDeleted) { sqlvoter.RollbackTran(sqlconn); return ExtCore.SqlResult.Cancel; }
              sqlvoter.CommitAuditTran(sqlconn);
              return ExtCore.SqlResult.OK;
            });
            // Fail ends the whole loop, and that record is counted in neither total.
            if (sqlresult == ExtCore.SqlResult.Fail) break;
            // For example, 10 checked rows where 7 delete and 3 still have related records give "7
            // … deleted, 3 skipped".
            if (flgDeleted) count++; else countSkipped++;
          }
        }
        finally { rc.Close(); }
      }
      finally { ProgressClose(); }

      ExtCore.ExtCore_Util.DisplayResult(context, this, ExtCore.ExtCore_Int32.GetFormatted(context, count) + " " + context.global.VoterTitlePlural + " deleted, " + ExtCore.ExtCore_Int32.GetFormatted(context, countSkipped) + " skipped (related records present).");
      // The refresh runs even when the loop stopped early, because earlier records may already be
      // gone.
      ActionRefresh();
    }

    /// <summary>
    /// In a database shared by several non-affiliated committees, deletes the contributions of the
    /// checked records that belong to another committee than the one logged on (rows without a
    /// committee are kept). All deletes share one audited transaction.
    /// </summary>
    public void OnClickDeleteContributions(object sender, EventArgs evArgs)
    { int intCommitteeId = context.global.sqlcommitteeLogon.CommitteeId.Data;
      int intDeleted = 0;
      // Starts as null. BeginAuditTran fills it through ref, and checkpoints may replace it, so
      // the same variable is passed each time.
      ExtCore.ExtCore_SqlConn sqlconn = null;
      if (sqlvoter.ViewRowCount == 0) { Trl.TrlCore_Util.DisplayEmptyVoterListError(context); return; }
      System.Windows.Forms.DialogResult result = ExtDesk.ExtDesk_MessageBox.VerifyIntent(this, "The contributions of the " + sqlvoter.IncludedCount.ToString() + " checked " + context.global.VoterTitlePlural.ToLower() + " that belong to other committees than " + context.global.sqlcommitteeLogon.CommitteeName.Text + " will be deleted.  Do you wish to proceed?");
      if (result == System.Windows.Forms.DialogResult.Cancel) return;

      sqlvoter.EnsureDataPresentOpen();
      sqlvoter.EnsureSelected(sqlvoter.ContactId);
      sqlvoter.EnsureDataPresentClose();
      if (sqlvoter.EnsureDataPresentCancelled) return;

      Trl.TrlCore_SqlTable_Contribution sqlcontribution = new Trl.TrlCore_SqlTable_Contribution(context, sqlvoter.sqldatabase);
      ProgressOpen(sqlvoter.ViewRowCount);
      try
      { sqlcontribution.BeginAuditTran(100, ref sqlconn, 0, 0, "Delete foreign contributions");
        for (int rownum = 0; rownum < sqlvoter.ViewRowCount; rownum++)
        { if (ProgressCancel) break;
          sqlvoter.GetDataThruView(rownum);
          ProgressStep();
          if (sqlvoter.RowIncluded == false) continue;
          // The filter is rebuilt for each row: contact id equal to this voter and committee id
          // not equal to the logon committee.
          sqlcontribution.AltWhere(sqlcontribution.ContactId, "=", sqlvoter.ContactId.Data);
          sqlcontribution.AltWhereAnd(sqlcontribution.CommitteeId, "<>", intCommitteeId);
          int intRows = sqlcontribution.SqlDelete(sqlconn);
          // A checkpoint is considered only after a delete that removed rows. Zero-row deletes add
          // nothing to the count.
          if (intRows != 0)
          { intDeleted += intRows;
            sqlcontribution.CheckpointIfLimitReached(ref sqlconn);
          }
        }
        sqlcontribution.CommitAuditTran(ref sqlconn);
      }
      finally { ProgressClose(); }

      // The count is shown with plain ToString, not the formatted integer used by OnClickDelete.
      ExtCore.ExtCore_Util.DisplayResult(context, this, intDeleted.ToString() + " contributions deleted.");
    }

    /// <summary>
    /// Deletes, for each checked record, the address links (VoterAddress rows) that repeat an
    /// address the record is already linked to; the first link to each address is kept, so no
    /// address is lost. All deletes share one audited transaction.
    /// </summary>
    public void OnClickDeleteExtraAddressRecords(object sender, EventArgs evArgs)
    { int intDeleted = 0;
      ExtCore.ExtCore_SqlConn sqlconn = null;
      if (sqlvoter.ViewRowCount == 0) { Trl.TrlCore_Util.DisplayEmptyVoterListError(context); return; }
      System.Windows.Forms.DialogResult result = ExtDesk.ExtDesk_MessageBox.VerifyIntent(this, "Repeated address links of the " + sqlvoter.IncludedCount.ToString() + " checked " + context.global.VoterTitlePlural.ToLower() + " will be deleted.  Do you wish to proceed?");
      if (result == System.Windows.Forms.DialogResult.Cancel) return;

      sqlvoter.EnsureDataPresentOpen();
      sqlvoter.EnsureSelected(sqlvoter.ContactId);
      sqlvoter.EnsureDataPresentClose();
      if (sqlvoter.EnsureDataPresentCancelled) return;

      // One address table object with three selected columns is reused for every voter. SqlClear
      // empties it before each load so rows from the previous voter cannot remain.
      Trl.TrlCore_SqlTable_VoterAddress sqlvoteraddress = new Trl.TrlCore_SqlTable_VoterAddress(context);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.ContactAddressId);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.AddressId);
      sqlvoteraddress.SelectColumn(sqlvoteraddress.ContactId);
      sqlvoteraddress.CreateDataTable();
      // The order set here is the order the loaded rows are walked in, and that decides which link
      // to an address is kept.
      sqlvoteraddress.SetOrder(sqlvoteraddress.ContactAddressId);
      ProgressOpen(sqlvoter.ViewRowCount);
      try
      { sqlvoteraddress.BeginAuditTran(100, ref sqlconn, 0, 0, "Delete extra address records");
        for (int rownum = 0; rownum < sqlvoter.ViewRowCount; rownum++)
        { if (ProgressCancel) break;
          sqlvoter.GetDataThruView(rownum);
          ProgressStep();
          if (sqlvoter.RowIncluded == false) continue;
          sqlvoteraddress.SqlClear();
          sqlvoteraddress.LoadRowsForVoter(sqlconn, sqlvoter.ContactId.Data);
          // A fresh set per voter means only links repeated within one voter count as extra. The
          // same address shared by two voters is left alone.
          System.Collections.Generic.HashSet<int> hashsetAddressId = new System.Collections.Generic.HashSet<int>();
          for (int intRow = 0; intRow < sqlvoteraddress.dtable.Rows.Count; intRow++)
          { sqlvoteraddress.GetData(intRow);
            // HashSet.Add returns false for an address id already seen. For example, rows
            // A(address 7), B(address 9), C(address 7) delete only C.
            if (hashsetAddressId.Add(sqlvoteraddress.AddressId.Data)) continue;
            sqlvoteraddress.SqlDelete(sqlconn, sqlvoteraddress.ContactAddressId.Data);
            intDeleted++;
          }
          // The checkpoint check runs once per voter, after all of that voter's deletes.
          sqlvoteraddress.CheckpointIfLimitReached(ref sqlconn);
        }
        sqlvoteraddress.CommitAuditTran(ref sqlconn);
      }
      finally { ProgressClose(); }

      ExtCore.ExtCore_Util.DisplayResult(context, this, intDeleted.ToString() + " extra address records deleted.");
    }

    /// <summary>
    /// Hands the current voter table to a modal form. FreeResources runs after the dialog closes,
    /// whatever its result.
    /// </summary>
    public void OnClickCreateWebUserProfiles(object sender, EventArgs evArgs)
    { TrlDesk_Compact_CreateWebUserProfiles frm = new TrlDesk_Compact_CreateWebUserProfiles(context, formContainer);
      frm.sqlvoter = sqlvoter;
      frm.LaunchAsModalDialog();
      frm.FreeResources();
    }

    /// <summary>
    /// Same pattern as the web profile handler: share sqlvoter, show the form modally, then free
    /// it. OnClickFixAddressLinks also calls this handler.
    /// </summary>
    public void OnClickFixAddressFlags(object sender, EventArgs evArgs)
    { TrlDesk_Compact_FixVoterAddressFlags frm = new TrlDesk_Compact_FixVoterAddressFlags(context, formContainer);
      frm.sqlvoter = sqlvoter;
      frm.LaunchAsModalDialog();
      frm.FreeResources();
    }

    /// <summary>
    /// Ad-hoc variant of the address flag fix, launched the same way with the shared voter table.
    /// </summary>
    public void OnClickFixAddressFlags_AdHoc(object sender, EventArgs evArgs)
    { TrlDesk_Compact_FixVoterAddressFlags_AdHoc frm = new TrlDesk_Compact_FixVoterAddressFlags_AdHoc(context, formContainer);
      frm.sqlvoter = sqlvoter;
      frm.LaunchAsModalDialog();
      frm.FreeResources();
    }

    /// <summary>
    /// The links are the voter's address ids (main home, main work, mailing, registration,
    /// default display); the address flags process reconciles them with the address rows.
    /// </summary>
    public void OnClickFixAddressLinks(object sender, EventArgs evArgs)
    { OnClickFixAddressFlags(sender, evArgs);
    }
  #endregion
  #endregion
  }
}
