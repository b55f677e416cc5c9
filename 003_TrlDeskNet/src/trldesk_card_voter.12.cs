/*
 * Builds the voter card's screens and reacts to one notification.
 * PrepareControls_InternalMarketingMode fills the main layout with the name, type and committee
 * fields and the voter relation grid, then adds the tab pages. PrepareControls_TopFixedPanel
 * builds the fixed header with the photo, name, address, email and phone. PrepareControlsAfterBind
 * runs after binding and sets the enable states that depend on the loaded record. The tool strip
 * and menu overrides add the print, household, duplicate, email and merge actions. These members
 * share sqlvoter, context.global, ReadOnlyFlag and the control fields that the class's other parts
 * also use.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TrlCore;
using ExtCore;
using ExtDeskNet;

namespace TrlDeskNet
{
    public partial class TrlDesk_Card_Voter : TrlDesk_Panel_Card
    //=================================================================================
    {

        //============================================================================
        protected void PrepareControls_InternalMarketingMode(ExtDesk_Panel panel,ExtDesk_Layout layout) //PrepareTABVoterAttribute
        //============================================================================
        {
        // Open and Close calls on the layout must stay paired and nested (section, then column,
        // then group), because each control is placed in whatever container is open at that
        // moment.
        ExtDesk_Layout layoutFirst;
        ExtDesk_GroupBox grpLicenseRecord;
        ExtDesk_TabControl tclMainTime;
        // These offsets shift the inner Time tab control away from the page edge, and the same
        // amounts are subtracted from its size so it still fits the page.
        int topFirst = 5;
        int leftMain = 10;
        
            // The label width is widened to 110 for this form and set back to 100 at the end of
            // the method, before the shared layout object is used again.
            layout.intLabelWidth = 110;

            // Registered before any tab page is created, so selections made while the pages are
            // built also reach OnSelected_TabPage.
            TabControl.RegisterSelected(OnSelected_TabPage);

            if (ctlProgressLabel != null) ctlProgressLabel.Text = "Preparing " + context.global.VoterTitle + " display form...";

            // ReadOnlyFlag is only ever set here, never cleared; either TBData or a missing voter
            // update permission makes the card read-only.
            if (TBData) ReadOnlyFlag = true;
            if (!context.global.AllowUpdate_Voter) ReadOnlyFlag = true;

            // Outside TBData, sqlcommittee takes its reference from the logon committee when there
            // is one; otherwise it keeps its current value.
            if (!TBData)
            { if (context.global.sqlcommitteeLogon != null) sqlcommittee = context.global.sqlcommitteeLogon.GetReference(); }

            // A new record (RecordID 0) is stamped with the logon user id and the current time
            // before binding, so the creator fields are filled before the first save.
            if (!TBData)
            { if (sqlvoter.RecordID == 0)
                { sqlvoter.CreateContactId.Data = context.global.LogonUserIdFromVoterTable;
                  sqlvoter.CreateDate.Data      = DateTime.Now;
            }   }

            layout.EventHandler_Activity = ActionActivity;
            // DisplayOnly is set before this layout creates any control.
            if (ReadOnlyFlag) layout.DisplayOnly = true;
            layout.OpenSection();
            layout.OpenColumn();
            // The group holds the name, type and committee fields until CloseGroup.
            grpLicenseRecord = layout.OpenGroup();
                                 
                // The title combo is filled by PrepareControls_VoterTitlePrefix right after it is
                // created, because that method adds its items to ctlTitle.
                ctlTitle = layout.CreateComboBox("Title", 100, sqlvoter.Title);
                ctlTitle.PrepareAutoFill(null);
                PrepareControls_VoterTitlePrefix();
                ctlTitle.RegisterLeave(OnLeaveTitle);

                ctlFirstName = layout.CreateTextBox("First Name", 240, sqlvoter.FirstName, true);
                ctlFirstName.PrepareFirstCharUpper();

                            ctlMiddleName = layout.CreateTextBox("Middle Name", 240, sqlvoter.MiddleName, true);
                            ctlMiddleName.PrepareFirstCharUpper();
                            ctlMiddleName.RegisterLeave(OnLeaveMiddleName);

                // The last name box is 178 wide instead of 240, so that it and the 60-wide suffix
                // combo share one labelled row through ShareLabel.
                ctlLastName = layout.CreateTextBox("Last Name / Suffix", 178, sqlvoter.LastName);
                ctlLastName.PrepareFirstCharUpper();

                ctlSuffix = layout.CreateComboBox(null, 60, sqlvoter.Suffix);
                ctlSuffix.PrepareAutoFill(null);
                ctlSuffix.ShareLabel(ctlLastName);
                // The suffix list comes from the same title type table as the titles, but only
                // rows of type 1.
                PrepareControls_VoterTitleSuffix();
                    // Second Last Name
                ctlPriorLastName = layout.CreateTextBox("Prior Last Name", 240, sqlvoter.PriorLastName, true);
                ctlPriorLastName.PrepareFirstCharUpper();

                                ctlNickName = layout.CreateTextBox("Nickname", 240, sqlvoter.NickName, true);
                                ctlNickName.PrepareFirstCharUpper();

                layout.y += 3;

                // Changing the contributor type runs OnContributorTypeChanged, and
                // PrepareControlsAfterBind also calls that handler directly once the record is
                // bound.
                ctlContributorType = layout.CreateComboBox(context.global.VoterTitle + " Type", 240,240, sqlvoter.ContributorTypeId);
                sqlvoter.LoadCombobox_ContributorTypes(ctlContributorType);
                ctlContributorType.RegisterSelectedIndexChanged(OnContributorTypeChanged);
                ctlContributorType.AutoSizeDropDownWidth();

                // When ApplMode equals 43958, none of the corporation, candidate, filer id or
                // related committee controls are created and those fields stay unassigned. This is
                // why PrepareControlsAfterBind checks ctlVoterCommittee for null.
                if (context.global.ApplMode != 43958)
                {
                    // The corporation type combo is created only when the master committee's
                    // jurisdiction state is empty or "NC". For any other state there is no such
                    // control.
                    switch (context.global.sqlcommitteeMaster.JurisdictionState.Text)
                    {
                        case "":
                        case "NC":
                            TrlCore_SqlTable_CorporationType sct = context.global.GetCorporationTypes();
                            ctlCorporationType = layout.CreateComboBox("Corporation Type", 240, 240, sqlvoter.CorporationTypeId);
                            // The blank entry with id 0 comes first, so the record can be left
                            // without a corporation type.
                            ctlCorporationType.Add("", 0);
                            ctlCorporationType.LoadSqlTable(sct, sct.Description, sct.CorporationTypeId);
                            ctlCorporationType.AutoSizeDropDownWidth();
                            break;
                    }

                    // These default labels are kept unless the logon committee's OfficeSought
                    // matches one of the listed codes.
                    string labelCandidateX = "Candidate FEC";
                    string labelEntityFilerId = "Committee FEC Id";

                    switch (context.global.sqlcommitteeLogon.OfficeSought.Data)
                    {
                        case 10520:
                        case 10521:
                        case 10522:
                        case 10523:
                        case 10524:
                        case 10525:
                        case 10527:
                        case 10528:
                        case 10529:
                        case 10530:
                        case 10531:
                        case 10532:
                        case 10533:
                        case 10536:
                        case 42327:
                        case 43311:
                        case 44114:
                        case 44398:
                        case 44399:
                        case 44400:
                        case 44401:
                        case 44402:
                        case 44403:
                            // ToUpper makes the state check case-insensitive. For example, a state
                            // of "ca" gets the first label pair, while "TX" or an empty state
                            // falls to the default pair.
                            switch (context.global.sqlcommitteeLogon.State.Text.ToUpper())
                            {
                                case "CA":
                                    labelCandidateX = "Candidate FPPC";
                                    labelEntityFilerId = "Committee FPPC Id";
                                    break;

                                default:
                                    labelCandidateX = "Candidate RPT";
                                    labelEntityFilerId = "Committee RPT Id";
                                    break;
                            }
                            break;
                    }

                    ctlCandidateX = layout.CreateComboBox(labelCandidateX, 240, 240, sqlvoter.CandidateXid);
                    PrepareControls_Candidates();
                    // Both the candidate combo and the filer id box are created disabled. Nothing
                    // in this method enables them.
                    ctlCandidateX.Enabled = false;
                    ctlCandidateX.RegisterSelectedIndexChanged(OnSelectedIndexChanged_FilerEntity);

                    ctlEntityFilerId = layout.CreateTextBox(labelEntityFilerId, 240, sqlvoter.EntityFilerId, true);
                    ctlEntityFilerId.Enabled = false;
                    // The filer id accepts up to 9 characters, or 11 when the master committee's
                    // state is "CO".
                    ctlEntityFilerId.MaxLength = 9;
                    if (context.global.sqlcommitteeMaster.State.Text == "CO") ctlEntityFilerId.MaxLength = 11;

                    // The related committee combo exists only for developers, and then only for an
                    // empty or "NC" jurisdiction state.
                    if (context.global.Developer)
                    {
                        switch (context.global.sqlcommitteeMaster.JurisdictionState.Text)
                        {
                            case "":
                            case "NC":
                                ctlVoterCommittee = layout.CreateComboBox("Related Committee", 240, 240, sqlvoter.RelatedCommitteeId);
                                // Passing false lets GetCommitteeFull return its existing
                                // committee list instead of refreshing it.
                                PrepareControls_VoterCommittee(false);
                                ctlVoterCommittee.AutoSizeDropDownWidth();
                                ctlVoterCommittee.RegisterSelectedIndexChanged(OnSelectedIndexChanged_VoterCommittee);
                                break;
                        }
                    }
                }

            layout.CloseGroup();
            layout.CloseColumn();

            layout.OpenColumn();

                // VOTER RELATION DATAGRID. THE 'EMAIL SENT' NOTIFICATION IS NEEDED TO REFRESH THE DATAGRID
                // SO THE EMAIL STATUS LIGHT GETS REFRESHED BASED ON THE EMAIL SENT.
                Datagridunitvoterrelation.EmailSent += new ExtCore_Delegate_EmailSent(OnEmailSent);
                // The relation panel is given the grid that the EmailSent handler was just
                // attached to. It is placed in the layout before the grid's PrepareAfter runs.
                Panelvoterrelation = new TrlDesk_Panel_VoterRelation(context, this);
                Panelvoterrelation.Width = 1100;
                Panelvoterrelation.Height = 220;
                Panelvoterrelation.Datagridunitvoterrelation = Datagridunitvoterrelation;
                Panelvoterrelation.Prepare();
                layout.PlaceControl(Panelvoterrelation);
                Datagridunitvoterrelation.PrepareAfter();

            layout.CloseColumn();
            layout.CloseSection();

           // PANEL - LOG
                TabControl.DataPresentSupport = true;

           // PANEL - LICENSE
                CreatePage_License();

           // PANEL - GALLERY
                if (ShowPage_Gallery) CreatePage_Gallery();
            
           // PANEL - ATTRIBUTE
                if (ShowPage_Attribute) CreatePage_Attribute();

           // PANEL - EVENT
                if (ShowPage_Event) CreatePage_Event();

             // PANEL - TIME
                 ExtDesk_TabPage pageTime = CreateTabPage("Time", 49611);
                 // With DataPresentSupport switched on, the Time tab uses IsDataPresent_Time to
                 // report whether it has data.
                 pageTime.RegisterIsDataPresent(IsDataPresent_Time);

                    if (InitialTabPageId == pageTime.TabPageId) TabControl.SelectedTab = pageTime;

                 // The Time page gets its own layout, so the offsets below move only the inner tab
                 // control and leave the main layout alone.
                 layoutFirst = pageTime.OpenLayout();

                 layoutFirst.x += leftMain;
                 layoutFirst.y += topFirst;

                 // The inner tab control is shrunk by the same offsets it was moved by, so it ends
                 // at the page's right and bottom edges. AnchorAllSides then resizes it along with
                 // the page.
                 tclMainTime = layoutFirst.CreateTabControl(pageTime.Width - leftMain, pageTime.Height - topFirst);
                 tclMainTime.AnchorAllSides();

                    // The four time sub-pages are added in this order: log, month, week, date.
                    CreatePage_Time_Log(tclMainTime);
                    CreatePage_Time_Month(tclMainTime);
                    CreatePage_Time_Week(tclMainTime);
                    CreatePage_Time_Date(tclMainTime);

             // PANEL - ADMIN
                if (ShowPageGroup_Admin) CreatePage_Admin(TabControl);

            TabControl.SelectedTab = TabpageLicense;
            // The handler is registered after the selection above, so that first selection is not
            // delivered to OnSelectedIndexChanged_TabPage.
            TabControl.RegisterSelectedIndexChanged(OnSelectedIndexChanged_TabPage);

            // The window caption reads "Create New <voter title> Record" for an unsaved record,
            // and otherwise shows the voter's last, first and middle name.
            if (sqlvoter.RecordID == 0) Text = "Create New " + context.global.VoterTitle + " Record";
            else Text = sqlvoter.GetLastFirstMiddle();

            layout.intLabelWidth = 100;
        }

        //============================================================================
        public void PrepareControls_OpenReminder(int logID)
        //============================================================================
        {
            // Returns without doing anything if the log control was never built.
            if (ctlLog == null) return;

            // The Log tab and its voter log sub-tab are selected before the search, so they are
            // shown even when the id is not found.
            TabControl.SelectedTab = TabpageLog;
            TabControlLog.SelectedTab = TabPageVoterLogs;

            bool flgOk = false;

            ctlLog.sqllog.FindRowThruView(logID);

            // FindRowThruView leaves drow null when no row has this log id, and in that case
            // nothing more is done.
            if (ctlLog.sqllog.drow == null) return;

            // The grid is moved to the found row before the panel reads its data, so the panel and
            // the grid show the same entry before the reminder opens.
            ctlLog.Datagridunit.PositionRow(ctlLog.sqllog.RowNumber);

            ctlLog.SetPanelData();
            ctlLog.SetPanelEnableState_System();
            ctlLog.OpenReminder();
        }

        //============================================================================
        public void PrepareControls_Photo(ExtDesk_Layout layout)
        //============================================================================
        {
        // With DocumentId 0 there is no photo and the panel gets a null image. Otherwise the
        // document's small photo is loaded and passed to RotateIfNeeded.
        Image img = null;

            if (sqlvoter.DocumentId.Data == 0) img = null;
            else
            { img = sqlvoter.sqldocument.SmallPhoto.GetImage();
                ExtDesk_Image.RotateIfNeeded(img);
            }

            // The photo panel is sized to the maximum picture box width and height, and it is
            // placed in the layout before Prepare runs.
            Panelvoterphoto = new TrlDesk_Panel_VoterPhoto(context);
            Panelvoterphoto.MaxPictureBoxWidth         = MaxPictureBoxWidth;
            Panelvoterphoto.MaxPictureBoxHeight        = MaxPictureBoxHeight;
            Panelvoterphoto.DocumentId                 = sqlvoter.DocumentId.Data;
            Panelvoterphoto.Image                      = img;
            Panelvoterphoto.EnlargeWhileHovering       = false;
            Panelvoterphoto.CardVoter                  = this;
            Panelvoterphoto.Width                      = MaxPictureBoxWidth;
            Panelvoterphoto.Height                     = MaxPictureBoxHeight;

            layout.PlaceControl(Panelvoterphoto);
            Panelvoterphoto.Prepare();
        }

        //============================================================================
        public void PrepareControls_TopFixedPanel (ExtDesk_Panel panel,ExtDesk_Layout layout)
        //============================================================================
        {            
        // GetEmailAddress returns the address and, through its out parameter, the bitmap shown as
        // the email status icon. A null address is shown as placeholder text.
        string address1, email;
        Bitmap msg;

            address1 = GetEmailAddress(out msg);
            if (address1 == null) address1 = "<no email address>";

            layout.intLabelWidth = 110;
            layout.EventHandler_Activity = ActionActivity;          

            if (ReadOnlyFlag) layout.DisplayOnly = true;
            layout.OpenSection();

            layout.OpenColumn();

                // The first column holds only the photo. The name and address go in the second
                // column.
                PrepareControls_Photo(layout);
              
            layout.CloseColumn();
            layout.OpenColumn();
                
                TextboxName       = new ExtDesk_TextBox(context);
                TextboxName.Width = 600;
                TextboxName.Height = 18;
                TextboxName.SetFontBold12();
                TextboxName.ReadOnly = true;
                TextboxName.BorderStyle = BorderStyle.None;
                TextboxName.RegisterClick(OnClick_Name);
                layout.PlaceControl(TextboxName);
                layout.NewLine();

                layout.x += 15;
                layout.y += 6;

                // The address link label sits inside a fixed 240 by 40 panel with AutoScroll, so a
                // long address scrolls within the panel instead of growing the layout.
                PanelAddress = new ExtDesk_Panel(context);
                PanelAddress.Size = new System.Drawing.Size(240, 40);
                PanelAddress.AutoScroll = true;
                layout.PlaceControl(PanelAddress);

                LinkLabelAddress = new ExtDesk_LinkLabel(context);
                LinkLabelAddress.Size = PanelAddress.Size;
                PanelAddress.Controls.Add(LinkLabelAddress);

                LinkLabelAddress.RegisterLinkClicked(OnClick_Address);
                layout.NewLine();
            layout.CloseColumn();

            // The third column is placed by absolute position: 250 px right of the address panel's
            // left edge, which is 10 px past its 240 width, and 2 px above its top.
            layout.x = PanelAddress.Left + 250;
            layout.y = PanelAddress.Top - 2;
            layout.OpenColumn();

                ExtDesk_VerticalSeparator sep;
                bool flgSupportsTopLeftAnchoring = true;
                bool flgVerticalSeparatorIsExternal = true;

                // The vertical separator is lined up with the top of the address panel and is 70
                // px tall, which divides the second column from the third.
                sep = layout.CreateVerticalSeparator();
                sep.AnchorTopLeft();
                sep.Top = PanelAddress.Top;
                sep.Height = 70;

                ctlPrimaryContactName = new ExtDesk_TextBox(context);
                ctlPrimaryContactName.Width = 240;
                ctlPrimaryContactName.Height = 16;
                ctlPrimaryContactName.SetFontBold10() ;
                ctlPrimaryContactName.ReadOnly = true;
                ctlPrimaryContactName.BorderStyle = BorderStyle.None;
                layout.PlaceControl(ctlPrimaryContactName);
                layout.NewLine();
                ctlPrimaryContactName.RegisterClick(OnClick_ContactName);
                // The starting tops of the contact name, email link and phone panel are saved in
                // fields for use by other members.
                YPrimaryContactName = ctlPrimaryContactName.Top;

                layout.y += 3;

                PictureboxEmailStatus = layout.CreatePictureBox(16, 16, msg);

                // The email link starts 19 px after the left edge of the 16 px status icon, which
                // leaves a 3 px gap.
                layout.x = PictureboxEmailStatus.Left + 19;

                LinkLabelEmailAddress = layout.CreateLinkLabel(address1, 220, 16, OnClick_SendEmail_FixedPanel);
                YLinkLabelEmailAddress = LinkLabelEmailAddress.Top;

                // Adding bcc code to the email address.
                string bcc = context.global.sqluserLogon.GetBccAndFwdEmailAddressCodes(true);
                // When the logon user has bcc codes, the link's Url becomes a mailto URL for the
                // address with a bcc query. Otherwise the Url keeps whatever CreateLinkLabel set.
                if (bcc != "") LinkLabelEmailAddress.Url = "mailto:" + address1 + "?bcc=" + bcc;

                LinkLabelEmailAddress.AutoEllipsis = true;
                LinkLabelEmailAddress.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                layout.NewLine();
                layout.y += 2;

                PanelPhone = new ExtDesk_Panel(context);
                PanelPhone.Size = new System.Drawing.Size(240, 40);
                PanelPhone.AutoScroll = true;
                layout.PlaceControl(PanelPhone);

                // The phone box is multiline and sits inside a 240 by 40 scroll panel, the same as
                // the address.
                TextboxPhone = new ExtDesk_TextBox(context);
                TextboxPhone.Size = new System.Drawing.Size(240, 40);
                TextboxPhone.Multiline = true;
                TextboxPhone.RegisterClick(OnClick_Phone);
                PanelPhone.Controls.Add(TextboxPhone);
                TextboxPhone.ReadOnly = true;
                TextboxPhone.BorderStyle = BorderStyle.None;
                layout.NewLine();

                YPanelPhone = PanelPhone.Top;

            layout.CloseColumn();
            layout.CloseSection();

            // Hand cursors and the email status click handler are set after the section is closed,
            // once all four controls exist.
            TextboxName.Cursor = Cursors.Hand;
            ctlPrimaryContactName.Cursor = Cursors.Hand;
            PictureboxEmailStatus.RegisterClick(OnClick_EmailStatus);
            PictureboxEmailStatus.Cursor = Cursors.Hand;
            TextboxPhone.Cursor = Cursors.Hand;
        }

        //============================================================================
        public void PrepareControls_VoterCommittee(bool flgRefresh)
        //============================================================================
        {
            // The list is filled in order: a blank entry (id 0), "<refresh list>" (id -1), then
            // each committee by name and id. Afterwards the blank entry is selected.
            int i;
            // flgRefresh is passed on to GetCommitteeFull, and
            // PrepareControls_InternalMarketingMode calls this method with false.
            TrlCore_SqlTable_Committee committee = context.global.GetCommitteeFull(flgRefresh);

            // EndUpdate runs in the finally block, so the combo leaves update mode even if reading
            // a committee row throws.
            ctlVoterCommittee.BeginUpdate();
            try
            {
                ctlVoterCommittee.Add("", 0);
                ctlVoterCommittee.Add("<refresh list>", -1);

                for (i = 0; i < committee.dtable.Rows.Count; i++)
                {
                    // GetData(i) loads row i into the table's field objects, and CommitteeName and
                    // CommitteeId are read from them on the next line.
                    committee.GetData(i);
                    ctlVoterCommittee.Add(committee.CommitteeName.Text, committee.CommitteeId.Data);
                }
            }
            finally
            {
                ctlVoterCommittee.EndUpdate();
            }

            ctlVoterCommittee.SetIndex_Id(0);
        }

        //=======================================================================================================
        public void PrepareControls_VoterTitlePrefix()
        //=======================================================================================================
        {
        // A blank title is added first, then each salutation whose type is 0. The loop moves the
        // current row of the shared title type table, which is left on its last row.
        int i;
        bool cancel = true;

            ctlTitle.Add("");

            for (i = 0; i < context.global.sqldatabasePrimary.sqlvotertitletype.dtable.Rows.Count; i++)
            { 
                context.global.sqldatabasePrimary.sqlvotertitletype.GetData(i);

                // Voter Title 0=Salutation 1=Suffix
                if (context.global.sqldatabasePrimary.sqlvotertitletype.SalutationEnumType.Data != 0) continue;

                ctlTitle.Add(context.global.sqldatabasePrimary.sqlvotertitletype.Salutation.Text);
    }   }

        //=======================================================================================================
        public void PrepareControls_VoterTitleSuffix()
        //=======================================================================================================
        {
        // Unlike the title list, no blank entry is added here; only rows of type 1 become
        // suffixes. The loop also leaves the shared title type table on its last row.
        int i;

            for (i = 0; i < context.global.sqldatabasePrimary.sqlvotertitletype.dtable.Rows.Count; i++)
            { 
                context.global.sqldatabasePrimary.sqlvotertitletype.GetData(i);

                // Voter Title 0=Salutation 1=Suffix
                if (context.global.sqldatabasePrimary.sqlvotertitletype.SalutationEnumType.Data != 1) continue;

                ctlSuffix.Add(context.global.sqldatabasePrimary.sqlvotertitletype.Salutation.Text);
    }   }
    
        //============================================================================
        protected override void PrepareControlsAfterBind()
        //============================================================================
        {
        bool flgFirstTime = true;

            // This runs after binding, so the enable states follow the loaded record's values.
            SetEnableState_CorporationType();

            // An unsaved record gets the related committee combo disabled with the blank entry
            // selected. A saved record gets its state from SetEnableState_RelatedCommittee. The
            // null check covers the cases where the combo was never created.
            if (RecordID == 0 && ctlVoterCommittee != null)
            { ctlVoterCommittee.Enabled = false;
              ctlVoterCommittee.SetIndex_Id(0);
            }
            else SetEnableState_RelatedCommittee();
        
            bool setIndividualOrCompany = false;
            if(ctlContributorType != null)
            {
                // The contributor type handler is called directly with a placeholder sender, so
                // its effects are applied to the bound value without the user changing the
                // selection.
                OnContributorTypeChanged(new object(), new EventArgs());
            }
        // The logon page fields are prefilled only when the page has been built, read security is
        // allowed and the user is a developer. Each field is filled only if it is empty, using
        // AssignWithoutSettingModifiedFlag instead of setting Text.
        if (TabpageLogon != null)
        { 
            if (TabpageLogon.PageBuilt)
            {  if (context.global.AllowRead_Security)
               { if (context.global.Developer)
                 {   if (ctlSMTP.Text == "")            ctlSMTP.AssignWithoutSettingModifiedFlag(sqlcommittee.SmtpServer.Text);
                     if (ctlAddressEmailAutoResponder.Text == "") ctlAddressEmailAutoResponder.AssignWithoutSettingModifiedFlag(sqlcommittee.SmtpUserName.Text);
                         if (ctlAddressEmailSingle.Text == "") ctlAddressEmailSingle.AssignWithoutSettingModifiedFlag(sqlvoter.EmailAddress.Text);
                     if (ctlSMTPUserPassword.Text == "")    ctlSMTPUserPassword.AssignWithoutSettingModifiedFlag(sqlcommittee.SmtpUserPassword.Text);
                     if (ctlPopServer.Text == "")           ctlPopServer.AssignWithoutSettingModifiedFlag(sqlcommittee.PopServer.Text);
    }   }   }   }
            
            // For developers, the relation grid's summary size is prepared twice: once after
            // pending events are processed, and again after SleepWhileProcessingEvents with 1000.
            if (context.global.Developer)
            {   if (Datagridunitvoterrelation != null)
                {   ExtCore_Application.DoEvents(context);
                    Datagridunitvoterrelation.PrepareSummaryGrid_Size();
                    ExtCore_Thread.SleepWhileProcessingEvents(context, 1000);

                    Datagridunitvoterrelation.PrepareSummaryGrid_Size();
    }   }   }

        //=======================================================================================================
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        //=======================================================================================================
        {
        bool flgFirst = true;
        }

        //=======================================================================================================
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile,ExtDesk_ToolStripMenuItem menufileinternalsi)
        //=======================================================================================================
        {
        bool flgFirst = true;
        bool cancel = false;

            // The Convert entry is added only in internal marketing mode, but the
            // InitialPositionSet entry is added whenever an internal menu item is passed in.
            if (menufileinternalsi != null)
            { if (IsInternalMarketingMode) menufileinternalsi.Add("[Internal] Convert to Organization", OnClick_ConvertToOrganization);
                menufileinternalsi.Add("[Internal] Console InitialPositionSet", OnClick_DisplayInitialPositionSet);
        }   }

        //=======================================================================================================
        public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
        //=======================================================================================================
        {
        ExtDesk_ToolStripButton item;
        string description;
        ExtDesk_ToolStripLabel lbl;

            // The buttons are added in this order: print preview and print, household, duplicate,
            // the email split button, text, the internal label, then the merge menu.
            toolstrip.AddSeparator();

            // Print Preview Reports
            toolstrip.AddButton(null, "Preview reports...", ExtDesk_Icon.print_preview16, OnClickPrintPreview);

            // Print Reports
            toolstrip.AddButton(null, "Print reports...", ExtDesk_Icon.print16, OnClickPrint);

            toolstrip.AddSeparator();

            // Open Household
            if (context.global.HouseholdManagementModuleActive)
            {
                item = toolstrip.AddButton(null, "Open Household", ExtDesk_Icon.home_green16, OnClick_OpenHousehold);
                // Open Household is disabled when the record has no contact id or no household id.
                if (sqlvoter.ContactId.Data == 0 || sqlvoter.HouseholdId.Data == 0) item.Enabled = false;
            }

            // Duplicate or Split
            description = "Create a new " + context.global.VoterTitle.ToLower() + " using this record as a model.  (Special logic \n" 
                                    + "is provided to assist in splitting a couple into two individual records.)";
            item = toolstrip.AddButton(null, description, ExtDesk_Icon.user_split_16, OnClick_DuplicateOrSplit);
            // Duplicate is disabled only if the logon page is the selected tab when the tool strip
            // is built.
            if(TabControl.SelectedTab == TabpageLogon)
            {
                item.Enabled = false;
            }
            toolstrip.AddSeparator();

            // Email
            ctlSendEmailSplit = toolstrip.AddSplitButton("Email", "Send an email message", ExtDesk_Icon.mail_send_receive16a, OnClick_Email);

            // Send thru TB
            ctlSendEmailThruTB = ctlSendEmailSplit.AddMenuItem("Send messages through Trail Blazer system...", OnClick_SendEmailThruTB);

            // Send thru Email program
            ctlSendEmailThruEmailProgram = ctlSendEmailSplit.AddMenuItem("Send messages through your email program...", OnClick_SendEmailThruEmailProgram);

            // For developers, the checked send option follows SendTranEmailThruTB. Otherwise,
            // running on the app server forces that setting to true and disables the email program
            // option; on other machines the check follows the setting.
            if (context.global.Developer)
            {
                if (context.global.SendTranEmailThruTB) ctlSendEmailThruTB.Checked = true;
                else ctlSendEmailThruEmailProgram.Checked = true;
            }
            else
            {
                if (context.global.IsRunningOnAppServer())
                {
                    // If using CGI / TwoModes / OnlineTestServer / OnlineLiveServer, you must send through TB
                    context.global.SendTranEmailThruTB = true;
                    ctlSendEmailThruTB.Checked = true;
                    ctlSendEmailThruEmailProgram.Enabled = false;
                }
                else
                {
                    if (context.global.SendTranEmailThruTB) ctlSendEmailThruTB.Checked = true;
                    else ctlSendEmailThruEmailProgram.Checked = true;
                }
            }

            // Text
            if (context.global.Developer) ctlSendText = toolstrip.AddButton("[Internal] Text", "Send a text message", null, OnClick_SendText);

            // Internal Marketing Mode
            if (IsInternalMarketingMode)
            {   toolstrip.AddSeparator();

                // In internal marketing mode the label reads "New <voter title>" when the contact
                // id is 0, and otherwise shows the voter's description.
                if (sqlvoter.ContactId.Data == 0) lbl = toolstrip.AddLabel("New " + context.global.VoterTitle, null);
                else lbl = toolstrip.AddLabel(sqlvoter.GetDescription(), null);

                lbl.SetFontBold();
            }

            toolstrip.AddSeparator();
            ctlMergeMenu = toolstrip.AddMenuButton(ExtDesk_Icon.GetImage(typeof(WatermarkMerge.dlg_PlaceHolder).Assembly, "AO_Watermark_Merge.noun_dump_truck_3182929_000000.jpg"),  "Build different types of artifacts of a specific type of person", OnClick_MergeMenu);
            // The flag is reset whenever the tool strip is rebuilt, so the next click on the merge
            // button adds its items again.
            bBuiltMergeMenu = false;
        }

        /// <summary>
        /// The merge drop-down created in PrepareToolStrip_User. Its items are added on a click,
        /// not when the button is created.
        /// </summary>
        private ExtDesk_ToolStripDropDownButton ctlMergeMenu { get; set; }
        private bool bBuiltMergeMenu { get; set; }

        // Builds the merge menu on its first use and opens it.
        private void OnClick_MergeMenu(object sender, EventArgs evArgs)
        {
            // On the first click the single Merge entry is added, the flag is set and the
            // drop-down is opened. The entry opens the placeholder dialog modally, with this card
            // as its owner.
            if (bBuiltMergeMenu == false)
            {
                ctlMergeMenu.Add("Merge...", (s, e) => new WatermarkMerge.dlg_PlaceHolder().ShowDialog(this));
                bBuiltMergeMenu = true;
                ctlMergeMenu.ShowDropDown();
            }
        }

        //============================================================================
        public override void ProcessNotification(int intNotificationId, object objValue)
        //=================================================================================================================
        {
            // Only notification 53908 is handled here; every other id is ignored.
            switch (intNotificationId)
            {
                case 53908:
                    // Fired when the 'EMAIL SENT' event for the CardVoter datagrid voter relations occurs, so we can update the email light
                    ProcessNotification_ContactUpdated(objValue);
                    break;
            }
        }

        //============================================================================
        public void ProcessNotification_ContactUpdated(object objValue)
        //=================================================================================================================
        {
            // The cast makes any object other than a voter table throw. Individual records return
            // straight away, and only a record whose primary contact has the same contact id has
            // its contact data copied and redisplayed through SetContactInfo.
            TrlCore_SqlTable_Voter sqlSourceVoter = (TrlCore_SqlTable_Voter)objValue;
            if (IsIndividual()) return;

            if (sqlSourceVoter.ContactId.Data == sqlvoterPrimaryContact.ContactId.Data)
            { sqlvoterPrimaryContact.CopySelected(sqlSourceVoter, true, false);
              SetContactInfo();
            }
        }

        //============================================================================
        //============================================================================
        //============================================================================
    }
}
