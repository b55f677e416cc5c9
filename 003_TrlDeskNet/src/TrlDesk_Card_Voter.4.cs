/*
 * Adds tab pages to a voter card for address, admin, client sessions, client users and contact.
 * IsInternalMarketingMode decides which preference gates the address and contact pages and which
 * initial tab id can select them. The address page gets its panel at once. The other pages
 * register IsDataPresent and BuildPage delegates with their tab page instead of filling it
 * directly. The build methods create their tables or grids and load data through a modal dialog
 * only when the voter carries a nonzero key. They then place the result on the page and run any
 * after-placement preparation.
 */
using System;
using ExtDeskNet;

namespace TrlDeskNet

{
   public partial class TrlDesk_Card_Voter:TrlDesk_Panel_Card

   {
      /// <summary>
      /// In internal marketing mode the page is gated by ShowLicenseAddressPage and checked against
      /// InitialTabPageId_License. Otherwise it is gated by ShowAddressNewPage and checked against
      /// InitialTabPageId_General. If the matching preference is off, the method returns before
      /// creating the tab or the panel, so this call leaves TabpageAddress and Panelvoteraddress
      /// unassigned.
      /// </summary>
      public void CreatePage_Address( ExtDeskNet.ExtDesk_TabControl tabcontrol)

      { if (IsInternalMarketingMode)
            {
            if (!Prefer.ShowLicenseAddressPage) return;
            TabpageAddress = tabcontrol.CreateTabPage("Address", 48345); 
            // The new page becomes the selected tab only when its TabPageId equals the initial id
            // requested for the license tab set.
            if (InitialTabPageId_License == TabpageAddress.TabPageId) tabcontrol.SelectedTab = TabpageAddress;
            }

         else
            {
            if (!Prefer.ShowAddressNewPage) return;
            TabpageAddress = tabcontrol.CreateTabPage("Address", 44728);
            if (InitialTabPageId_General == TabpageAddress.TabPageId) tabcontrol.SelectedTab = TabpageAddress;
            }
            // Unlike the other pages in this class, the address panel is built immediately and not
            // through a registered build delegate. It is handed the card's sqlvoter and
            // sqlvoteraddress tables.
            Panelvoteraddress = new TrlDesk_Panel_VoterAddress(context,this);

            Panelvoteraddress.sqlvoter = sqlvoter;
            Panelvoteraddress.sqlvoteraddress = sqlvoteraddress;
            Panelvoteraddress.CardVoter = this;

            // Activity raised by the address panel is routed to this card's ActionActivity
            // handler.
            Panelvoteraddress.EventHandler_Activity =  new System.EventHandler(ActionActivity);

            // Prepare is called only after the tables, the owning card and the activity handler
            // are assigned, and the panel is placed on the page after that.
            Panelvoteraddress.Prepare();
            TabpageAddress.PlacePanel(Panelvoteraddress);
            return;
      }

   public void CreatePage_Admin( ExtDeskNet.ExtDesk_TabControl tabcontrol)

      {
      // When ShowAdminPage is off, no admin tab is created at all. When it is on, the tab's
      // content comes from CreatePage_Admin_BuildPage, and IsDataPresent_Admin answers the
      // data-present query.
      if (Prefer.ShowAdminPage)
            {
            ExtDeskNet.ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Admin",43814);

            // This page compares against InitialTabPageId, not the license or general variants
            // used by the other pages.
            if (InitialTabPageId == tabpage.TabPageId) tabcontrol.SelectedTab = tabpage;

         tabpage.RegisterIsDataPresent( new ExtCore.ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_Admin));
            tabpage.RegisterBuildPage( new ExtDeskNet.ExtDesk_Delegate_TabPage(CreatePage_Admin_BuildPage)); }
       
      return;
      }

   public void CreatePage_Admin_BuildPage( ExtDeskNet.ExtDesk_TabPage tabpage)

   {
      // Builds the user query by naming each column to select. TrailBlazerSupportUser is added
      // only when the database reports IsLicense.
      sqluser = new TrlCore.TrlCore_SqlTable_User(context);
      sqluser.SelectColumn(sqluser.UserId);
      sqluser.SelectColumn(sqluser.VoterId);
      sqluser.SelectColumn(sqluser.CommitteeId);
      sqluser.SelectColumn(sqluser.EncryptionSalt);
      sqluser.SelectColumn(sqluser.AllowAccessBrowser);
      sqluser.SelectColumn(sqluser.AllowAccessMembership);
      sqluser.SelectColumn(sqluser.AllowAccessPolling);
      sqluser.SelectColumn(sqluser.AllowAccessProfile);
      sqluser.SelectColumn(sqluser.AllowAccessWindows);
      sqluser.SelectColumn(sqluser.DatePollThresholdReached);
      sqluser.SelectColumn(sqluser.EmailAddress_PasswordReset);
      sqluser.SelectColumn(sqluser.ListAssignable);
      sqluser.SelectColumn(sqluser.LoadMaxRows);
      sqluser.SelectColumn(sqluser.LoadPollThreshold);
      sqluser.SelectColumn(sqluser.LogonPassword);
      sqluser.SelectColumn(sqluser.LogonUserId);
      sqluser.SelectColumn(sqluser.EmailAddress_AutoResponder);
      sqluser.SelectColumn(sqluser.EmailAddress_FromSingle);
      sqluser.SelectColumn(sqluser.MembershipExpirationDate);
      sqluser.SelectColumn(sqluser.UserName);
      sqluser.SelectColumn(sqluser.UserApiKey);
      sqluser.SelectColumn(sqluser.PollId);
      sqluser.SelectColumn(sqluser.Pop3Checked);
      sqluser.SelectColumn(sqluser.Pop3InboxId);
      sqluser.SelectColumn(sqluser.Pop3Server);
      sqluser.SelectColumn(sqluser.Pop3ServerUserName);
      sqluser.SelectColumn(sqluser.Pop3ServerUserPassword);
      sqluser.SelectColumn(sqluser.SMTPServer);
      sqluser.SelectColumn(sqluser.SMTPPort);
      sqluser.SelectColumn(sqluser.SMTPUserName);
      sqluser.SelectColumn(sqluser.SMTPUserPassword);
      sqluser.SelectColumn(sqluser.UserCannotChangePassword);
      sqluser.SelectColumn(sqluser.VoterCardLimitDisplay);
      sqluser.SelectColumn(sqluser.ApplyCommitteeFilter);
      sqluser.SelectColumn(sqluser.ApplyUserFilter);
      sqluser.SelectColumn(sqluser.FilterCD);
      sqluser.SelectColumn(sqluser.FilterCity);
      sqluser.SelectColumn(sqluser.FilterCounty);
      sqluser.SelectColumn(sqluser.FilterLD);
      sqluser.SelectColumn(sqluser.FilterPrecinctCode);
      sqluser.SelectColumn(sqluser.FilterPrecinctName);
      sqluser.SelectColumn(sqluser.FilterSD);
      sqluser.SelectColumn(sqluser.FilterState);
      sqluser.SelectColumn(sqluser.FilterWard);
      sqluser.SelectColumn(sqluser.FilterFavoriteSearchId);
      sqluser.SelectColumn(sqluser.SignatureEmailTemplateId);
      if (sqluser.sqldatabase.IsLicense) sqluser.SelectColumn(sqluser.TrailBlazerSupportUser);




      // CreateDataTable is called on the attribute assignment table here but not on sqluser.
      sqluserattributeassignment = new ExtCore.ExtCore_SqlTable_UserAttributeAssignment(context);
      
      sqluserattributeassignment.SelectColumn(sqluserattributeassignment.AttributeAssignmentKey);
      sqluserattributeassignment.SelectColumn(sqluserattributeassignment.AttributeKey);
      sqluserattributeassignment.SelectColumn(sqluserattributeassignment.DateTimeSet);
      sqluserattributeassignment.SelectColumn(sqluserattributeassignment.Text);
      sqluserattributeassignment.SelectColumn(sqluserattributeassignment.UserKey);
      sqluserattributeassignment.CreateDataTable();



            // A UserId of 0 means the voter has no linked user, so no load dialog runs. Otherwise
            // the modal dialog receives the user id and both tables to fill, and its resources are
            // freed once it returns.
            if (sqlvoter.UserId.Data != 0)
               {
               var dialog = new TrlDesk_Compact_LoadUser(context, this) { UserId = sqlvoter.UserId.Data,sqluser = sqluser,sqluserattributeassignment = sqluserattributeassignment, };
               dialog.LaunchAsModalDialog();
               dialog.FreeResources();
               }

            // x1 is the vertical offset and x2 the horizontal one. The layout origin moves right
            // by 10 and down by 5, and the nested tab control shrinks by the same amounts, so a
            // 600x400 page yields a 590x395 control.
            int x1 = 5; int x2 = 10; 


            ExtDeskNet.ExtDesk_Layout panellayout = tabpage.OpenLayout();

            panellayout.x = panellayout.x + x2;
            panellayout.y = panellayout.y + x1;

            ExtDeskNet.ExtDesk_TabControl admintabcontrol = panellayout.CreateTabControl(tabpage.Width - x2, tabpage.Height - x1);
            admintabcontrol.AnchorAllSides();

            // The nested admin tab control supports data-present checks and reports both index
            // changes and selections of its own pages.
            admintabcontrol.DataPresentSupport = true;
            admintabcontrol.RegisterSelectedIndexChanged(new System.EventHandler(OnSelectedIndexChanged_TabPage));
            admintabcontrol.RegisterSelected(new System.Windows.Forms.TabControlEventHandler(OnSelected_TabPage_Admin));

            if (ShowPage_Control) CreatePage_Control(admintabcontrol);
            // The settings page depends on access. If the access page is hidden, or the current
            // user lacks read permission on security, ShowPage_Settings is forced to false.
            // CreatePage_Settings is then skipped even if the field was true, and the field stays
            // false afterwards.
            if (ShowPage_Access)
            {
               if (context.@global.AllowRead_Security)
               { CreatePage_Logon(admintabcontrol);
                  CreatePage_UserPermissions(admintabcontrol);}
               else ShowPage_Settings = false;
            }
            else ShowPage_Settings = false;

            if (ShowPage_Roles) CreatePage_Roles(admintabcontrol);
            if (ShowPage_Settings) CreatePage_Settings(admintabcontrol);

            if (ShowPage_Filter) CreatePage_Filter(admintabcontrol);
            // The activity option adds two pages, in order the transaction page and then the row
            // page.
            if (ShowPage_Activity)
            {
               CreatePage_ActivityTran(admintabcontrol);
               CreatePage_ActivityRow(admintabcontrol);
            }



            return;
   }
      /// <summary>
      /// Sessions page; its selection is checked against the license initial tab id, and its
      /// content comes from CreatePage_ClientSession_BuildPage.
      /// </summary>
      public void CreatePage_ClientSession( ExtDeskNet.ExtDesk_TabControl tabcontrol)

      { ExtDeskNet.ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Sessions",53628);

         if (InitialTabPageId_License == tabpage.TabPageId) tabcontrol.SelectedTab = tabpage;

         tabpage.RegisterIsDataPresent(new ExtCore.ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_ClientSession));
         tabpage.RegisterBuildPage(new ExtDeskNet.ExtDesk_Delegate_TabPage(CreatePage_ClientSession_BuildPage));
         return;
      }

      public void CreatePage_ClientSession_BuildPage( ExtDeskNet.ExtDesk_TabPage tabpage)

      { 
         // Contributor types 1, 5, 6 and 9 keep the individual view. Any other value, including 0,
         // switches on organization view, which both the grid and the load dialog receive.
         int contributortypeid = sqlvoter.ContributorTypeId.Data;
         bool organizationview = false;
         switch(contributortypeid)
            {
            case 1: case 5: case 6: case 9:
            organizationview = false;
            break;
            default:
            organizationview = true;
            break;
            }

         Datagridunitclientsession = new TrlDesk_DataGridUnit_ClientSession(context);

         Datagridunitclientsession.SpecifyParentForm(this.formContainer);
         Datagridunitclientsession.SpecifyOwner(this);
         if (organizationview) Datagridunitclientsession.OrganizationView = true;

         Datagridunitclientsession.Prepare();

         // The session table belongs to the grid, and its actual owning panel is set to this card.
         TrlCore.TrlCore_SqlTable_ClientSession sqlclientsession = Datagridunitclientsession.sqlclientsession;
                                                sqlclientsession.panelformOwner_Actual = this;
         
         // Sessions are loaded only when the voter has a nonzero ContactId and the grid's table is
         // not already marked LoadPerformed.
         if(sqlvoter.ContactId.Data != 0) 
            {
            if (!sqlclientsession.LoadPerformed) 
             {
            var dialog = new TrlDesk_Compact_LoadClientSessions(context, this) 
               { ContactId = sqlvoter.ContactId.Data,
                 };

            if (organizationview)
               {
               dialog.OrganizationView = true;
               // In organization view the dialog also receives the org id from the voter's sqlorg
               // table.
               dialog.OrgId = sqlvoter.sqlorg.OrgId.Data;
               }

            dialog.sqlclientsession = sqlclientsession;

            dialog.LaunchAsModalDialog();
            dialog.FreeResources(); }
            }


         // Refresh the caption for total rows found;
         Datagridunitclientsession.CaptionText = "Client Logon Sessions [" + sqlclientsession.dtable.Rows.Count.ToString() + " records found]";

         // PrepareAfter runs only after the grid has been placed on the tab page.
         tabpage.PlacePanel(Datagridunitclientsession);
         Datagridunitclientsession.PrepareAfter();
         return;
      }


      /// <summary>
      /// Users page; as with sessions, it is selected against the license initial id and is filled
      /// later by CreatePage_ClientUser_BuildPage.
      /// </summary>
      public void CreatePage_ClientUser( ExtDeskNet.ExtDesk_TabControl tabcontrol)
     
       { ExtDeskNet.ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Users",53639);

       if (InitialTabPageId_License == tabpage.TabPageId) tabcontrol.SelectedTab = tabpage;

      tabpage.RegisterIsDataPresent(new ExtCore.ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_ClientUser));
      tabpage.RegisterBuildPage(new ExtDeskNet.ExtDesk_Delegate_TabPage(CreatePage_ClientUser_BuildPage));
         return;
      }

      public void CreatePage_ClientUser_BuildPage( ExtDeskNet.ExtDesk_TabPage tabpage)

      { Datagridunitclientuser = new TrlDesk_DataGridUnit_ClientUser(context);

         Datagridunitclientuser.SpecifyParentForm(this.formContainer);
         Datagridunitclientuser.SpecifyOwner(this);
         Datagridunitclientuser.Cardvoter = this;

         // Unlike the session grid, this grid's Prepare takes the voter table directly.
         Datagridunitclientuser.Prepare(sqlvoter);

         TrlCore.TrlCore_SqlTable_VoterRelation sqlvoterrelation = Datagridunitclientuser.sqlvoterrelation;
                                                sqlvoterrelation.panelformOwner_Actual = this;
         
         // The voter's ContactId is passed to the dialog as its VoterId. Loading again requires a
         // nonzero id and a relation table not already marked LoadPerformed.
         if(sqlvoter.ContactId.Data != 0) 
            {
            if (!sqlvoterrelation.LoadPerformed) 
            {
               var dialog = new TrlDesk_Compact_LoadClientUsers(context, this) { VoterId = sqlvoter.ContactId.Data, sqlvoterrelation = sqlvoterrelation, };
                dialog.LaunchAsModalDialog();
                dialog.FreeResources();
             }
         }

         // Refresh the caption for total rows found;
         Datagridunitclientuser.CaptionText = "Client Logon Users [" + sqlvoterrelation.dtable.Rows.Count.ToString() + " records found]";

         tabpage.PlacePanel(Datagridunitclientuser);
         // When BoundControlsUpdated is set, the grid's New button is disabled before PrepareAfter
         // runs.
         if (BoundControlsUpdated) Datagridunitclientuser.toolstripbuttonNew.Enabled = false;
         Datagridunitclientuser.PrepareAfter();
         return;
      }
      /// <summary>
      /// The mode chooses the preference and initial tab id just as for the address page. Here,
      /// though, content comes from registered delegates, including a PrepareAfter delegate that
      /// none of the other pages in this class register.
      /// </summary>
      public void CreatePage_Contact( ExtDeskNet.ExtDesk_TabControl tabcontrol)

      {  
         if (IsInternalMarketingMode) 
            {
            if (!Prefer.ShowLicenseContactPage) return;
            TabpageContact = tabcontrol.CreateTabPage("Contact",48346); 

            if (InitialTabPageId_License == TabpageContact.TabPageId) tabcontrol.SelectedTab = TabpageContact;
            }
            else
            {
            if (!Prefer.ShowGeneralContactPage) return;
            TabpageContact = tabcontrol.CreateTabPage("Contact",43784);

            if (InitialTabPageId_General == TabpageContact.TabPageId) tabcontrol.SelectedTab = TabpageContact;
            }
      
      TabpageContact.RegisterIsDataPresent(new ExtCore.ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_Contact));
      TabpageContact.RegisterBuildPage(new ExtDeskNet.ExtDesk_Delegate_TabPage(CreatePage_Contact_BuildPage));
      TabpageContact.RegisterPrepareAfter(new ExtCore.ExtCore_Delegate_NoParms(CreatePage_Contact_PrepareAfter));
      return;
      }



   }
}
