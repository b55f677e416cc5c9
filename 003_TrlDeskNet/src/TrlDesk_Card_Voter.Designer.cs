using ExtCore;
using ExtDeskNet;
using System.Threading.Tasks;
using System.Windows.Forms;
using TrlCore;
namespace TrlDeskNet
{
    public partial class TrlDesk_Card_Voter : TrlDesk_Panel_Card
    {
        public void CreatePage_Dashboard_BuildPage(ExtDesk_TabPage tabpage)
        {
            int nDashboardId = 0; ExtCore_SqlTable_Dashboard sqldashboardexisting = null;
            ExtDesk_Layout layout = tabpage.OpenLayout(); layout.y += 5; bool B_elements_placed = false;
            nDashboardId = 0; // Current (context.@global.ContactDashboardId, so called 'last modified dashboard') will be used
            if (nDashboardId != 0)
            {
                sqldashboardexisting = context.@global.sqldatabasePrimary.sqldashboard;
                if (sqldashboardexisting.DashboardId.Data != context.@global.ContactDashboardId)
                {
                    sqldashboardexisting.FindRow(nDashboardId);
                    if (sqldashboardexisting.drow == null) throw new ExtCore_Exception(null, "C:\\Users\\developer\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Voter.CS", "CreatePage_Dashboard_BuildPage", 2412);
                    context.@global.ContactDashboardXmlDoc = sqldashboardexisting.XML.XmlDoc;
                    context.@global.ContactDashboardId = nDashboardId;
                }
            }
            Panelpallette = new ExtDesk_Panel_Pallette(context);
            Panelpallette.PrepareTable();
            if (nDashboardId != 0)
            {
                Panelpallette.sqldashboard.CopySelected(sqldashboardexisting);
                Panelpallette.sqldashboard.ResetModifiedFlags();
            }
            Panelpallette.ShowSaveAndLockControls = false;
            Panelpallette.ProfileMode = true;
            Panelpallette.ShowRefreshDialog = false;
            Panelpallette.TableId = 5498;
            Panelpallette.BoldCollapsableCaptions = true;
            Panelpallette.ShowPeriodControls = true;
            Panelpallette.Prepare();
            Panelpallette.Width = tabpage.Width;
            Panelpallette.Height = tabpage.Height - 10;
            Panelpallette.AnchorAllSides();
            Panelpallette.EventHandler_AssignDefaultDashboard += OnAssignDefaultDashboard;
            Panelpallette.EventHandler_DashboardSaved += OnDashboardSaved;
            Panelpallette.EventHandler_DashboardSelected += OnDashboardSelected;
            Panelpallette.EventHandler_LoadSystemDashboard += CreatePage_Dashboard_LoadSystemDashboard;
            Panelpallette.EventHandler_SaveCached += OnDashboardSaveCached;
            layout.PlaceControl(Panelpallette);
            tabpage.CloseLayout();
            tabpage.RegisterRefreshContents(OnRefreshContents_Dashboard);
            if (nDashboardId == 0)
            {
                if (context.@global.ContactDashboardId == 0 && context.@global.ContactDashboardXmlDoc != null)
                {
                    context.@global.Delegate_SetDeserializedData = SetDeserializedData;
                    try { Task<int> task = Panelpallette.Restore(context.@global.ContactDashboardXmlDoc); task.Wait(); Panelpallette.SetToolStripLabels(); Panelpallette.RefreshContents(); }
                    finally { context.@global.Delegate_SetDeserializedData = null; }
                }
                else
                {
                    Panelpallette.YearBaseType = 53129; Panelpallette.YearBaseNumberYears = 6; Panelpallette.YearBaseSpecific = 0;
                    Panelpallette.YearLimitType = 53133; Panelpallette.YearLimitNumberUpcoming = 1; Panelpallette.YearLimitSpecific = 0;
                    Panelpallette.SetToolStripLabels(); CreatePage_Dashboard_LoadSystemDashboard(Panelpallette);
                }
            }
            else { context.@global.Delegate_SetDeserializedData = SetDeserializedData; try { Task<int> task = Panelpallette.Restore(context.@global.ContactDashboardXmlDoc); task.Wait(); Panelpallette.SetToolStripLabels(); Panelpallette.RefreshContents(); } finally { context.@global.Delegate_SetDeserializedData = null; } }
            bool bp = false;
        }
        public void CreatePage_Dashboard_LoadSystemDashboard(ExtDesk_Panel_Pallette Panelpallette)
        {
            int _top = 3; int _left = 5;
            if (context.@global.AllowRead_Contribution)
            {
                Compactcontactcontribution = new TrlDesk_Compact_ContactContribution(context, this);
                Compactcontactcontribution.Panelpallette = Panelpallette;
                Compactcontactcontribution.sqlvoter = sqlvoter;
                Compactcontactcontribution.Prepare();
                Compactcontactcontribution.SetToolStripVisibility(false);
                Compactcontactcontribution.PanelCollapseContainer = Compactcontactcontribution.GetCollapseContainer(true);
                Compactcontactcontribution.PanelCollapseContainer.HeaderText = Compactcontactcontribution.WindowTitle;
                Compactcontactcontribution.PanelCollapseContainer.BoldCaption = Panelpallette.BoldCollapsableCaptions;
                Compactcontactcontribution.PanelCollapseContainer.PlaceOnPallette(Panelpallette, _top, _left);
                Compactcontactcontribution.PrepareControls_After();
                Compactcontactcontribution.PanelCollapseContainer.SetupContextMenu();
                Compactcontactcontribution.PanelCollapseContainer.SnapLocation();
                Compactcontactcontribution.PanelCollapseContainer.SnapSize();
                _top = Compactcontactcontribution.PanelCollapseContainer.Right; _top += 5;
            }
            if (sqlvoter.sqldatabase.IsLicense)
            {
            }
            else
            {
                Compactcontactemail = new TrlDesk_Compact_ContactEmail(context, this);
                Compactcontactemail.Panelpallette = Panelpallette;
                Compactcontactemail.sqlvoter = sqlvoter;
                Compactcontactemail.Prepare();
                Compactcontactemail.SetToolStripVisibility(false);
                Compactcontactemail.PanelCollapseContainer = Compactcontactemail.GetCollapseContainer(true);
                Compactcontactemail.PanelCollapseContainer.HeaderText = Compactcontactemail.WindowTitle;
                Compactcontactemail.PanelCollapseContainer.BoldCaption = Panelpallette.BoldCollapsableCaptions;
                Compactcontactemail.PanelCollapseContainer.PlaceOnPallette(Panelpallette, _top, _left);
                Compactcontactemail.PrepareControls_After();
                Compactcontactemail.PanelCollapseContainer.SetupContextMenu();
                Compactcontactemail.PanelCollapseContainer.SnapLocation();
                Compactcontactemail.PanelCollapseContainer.SnapSize();
                _top = Compactcontactemail.PanelCollapseContainer.Right;
            }
            bool bp = false;
        }
        public void CreatePage_Demo(ExtDesk_TabControl tabcontrol)
        {
            ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Demos", 48352);
            if (InitialTabPageId_License == tabpage.TabPageId) tabcontrol.SelectedTab = tabpage;
            tabpage.RegisterIsDataPresent(IsDataPresent_Demo);
            tabpage.RegisterBuildPage(CreatePage_Demo_BuildPage);
        }
        public void CreatePage_Demo_BuildPage(ExtDesk_TabPage tabpage)
        {
            TrlDesk_Compact_LoadDemos form; TrlCore_SqlTable_Demo sqldemo; bool B_data_present = true;
            Datagridunitdemo = new TrlDesk_DataGridUnit_Demo(context);
            Datagridunitdemo.sqlvoterorganization = sqlvoter;
            Datagridunitdemo.sqlvoterrelation = sqlvoterrelation;
            Datagridunitdemo.sqlemailmessage = sqlemailmessage;
            Datagridunitdemo.sqllog = sqllog;
            Datagridunitdemo.GridPanelLog = ctlLog;
            Datagridunitdemo.GridPanelLogEmail = ctlLogEmail;
            Datagridunitdemo.SpecifyParentForm(formContainer);
            Datagridunitdemo.SpecifyOwner(this);
            Datagridunitdemo.Prepare();
            sqldemo = Datagridunitdemo.sqldemo;
            sqldemo.panelformOwner_Actual = this;
            if (sqlvoter.ContactId.Data != 0)
            {
                if (!sqldemo.LoadPerformed)
                {
                    form = new TrlDesk_Compact_LoadDemos(context, this); form.VoterId = sqlvoter.ContactId.Data; form.sqldemo = sqldemo;
                    form.LaunchAsModalDialog(); form.FreeResources();
                }
            }
            Datagridunitdemo.CaptionText = "Demos [" + sqldemo.dtable.Rows.Count.ToString() + " records found]";
            tabpage.PlacePanel(Datagridunitdemo);
            if (this.BoundControlsUpdated) Datagridunitdemo.toolstripbuttonNew.Enabled = false;
            Datagridunitdemo.PrepareAfter();
        }
        public void CreatePage_Event()
        {
            TabpageEvent = CreateTabPage("Event", 46153);
            if (InitialTabPageId == TabpageEvent.TabPageId) TabControl.SelectedTab = TabpageEvent;
            TabpageEvent.RegisterIsDataPresent(IsDataPresent_VoterEvent);
            TabpageEvent.RegisterBuildPage(CreatePage_Event_BuildPage);
        }
        public void CreatePage_Event_BuildPage(ExtDesk_TabPage tabpage)
        {
            Datagridunitvotereventforvotercard = new TrlDesk_DataGridUnit_VoterEvent_ForVoterCard(context);
            Datagridunitvotereventforvotercard.Size = tabpage.Size;
            Datagridunitvotereventforvotercard.AnchorAllSides();
            Datagridunitvotereventforvotercard.VoterId = sqlvoter.ContactId.Data;
            bool bcheck = true;
            if (this.ReadOnlyFlag) Datagridunitvotereventforvotercard.ReadOnly = true;
            Datagridunitvotereventforvotercard.SpecifyParentForm(formContainer);
            Datagridunitvotereventforvotercard.SpecifyOwner(this);
            Datagridunitvotereventforvotercard.LocationId = 51504;
            Datagridunitvotereventforvotercard.Cardvoter = this;
            Datagridunitvotereventforvotercard.Prepare();
            bool bp = true;
            Datagridunitvotereventforvotercard.InheritReadOnlyState(this.ReadOnlyFlag);
            tabpage.Controls.Add(Datagridunitvotereventforvotercard);
            Datagridunitvotereventforvotercard.PrepareAfter();
        }
        public void CreatePage_FECFile(ExtDesk_TabControl tabcontrol)
        {
            ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("FEC Filings", 47699);
            if (InitialTabPageId_License == tabpage.TabPageId) tabcontrol.SelectedTab = tabpage;
            tabpage.RegisterIsDataPresent(IsDataPresent_FecFile);
            tabpage.RegisterBuildPage(CreatePage_FECFile_BuildPage);
        }
        public void CreatePage_FECFile_BuildPage(ExtDesk_TabPage tabpage)
        {
            TrlCore_SqlTable_FecFile sqlfecfile;
            Datagridunitfecfile = new TrlDesk_DataGridUnit_FECFile(context);
            Datagridunitfecfile.PrepareTable();
            sqlfecfile = Datagridunitfecfile.sqlfecfile;
            sqlfecfile.AltWhere(sqlfecfile.OrgId, "=", sqlorganization.OrgId.Data);
            sqlfecfile.SetDateSequenceOrder(sqlfecfile.FecFileId);
            sqlfecfile.SqlLoad();
            Datagridunitfecfile.Size = tabpage.Size;
            Datagridunitfecfile.AnchorAllSides();
            Datagridunitfecfile.SpecifyParentForm(formContainer);
            bool bcheck = true;
            Datagridunitfecfile.SpecifyOwner(this);
            Datagridunitfecfile.PrepareGrid();
            tabpage.Controls.Add(Datagridunitfecfile);
            Datagridunitfecfile.PrepareAfter();
        }
        public void CreatePage_Filter(ExtDesk_TabControl tabcontrol)
        {
            if (Prefer.ShowAdminFilterPage)
            {
                TabpageFilter = tabcontrol.CreateTabPage("Filter", 46149);
                if (InitialTabPageId_Admin == TabpageFilter.TabPageId) tabcontrol.SelectedTab = TabpageFilter;
                CreatePage_Filter_BuildPage(TabpageFilter);
                TabpageFilter.PageBuilt = true;
            }
        }
        public void CreatePage_Filter_BuildPage(ExtDesk_TabPage tabpage)
        {
            if (TabpageLogon == null) return;
            if (!TabpageLogon.PageBuilt)
            {
                CreatePage_Logon_BuildPage(TabpageLogon);
                TabpageLogon.PageBuilt = true;
            }
            ExtDesk_Layout layout = tabpage.OpenLayout();
            layout.EventHandler_Activity = ActionActivity;
            layout.EventHandler_ActivatePage = OnActivatePage_Admin_Filter;
            layout.OpenSection();
            ctlApplyUserFilter = layout.CreateCheckBox("Apply Database Filter", 200, sqluser.ApplyUserFilter);
            layout.CloseSection();
            layout.OpenSection();
            layout.x += 20;
            layout.OpenColumn();
            ctlFilterGroup1 = layout.OpenGroup("Filter by Address Fields");
            ctlFilterState = layout.CreateTextBox_SmartLabel(context.globalLabel.General_State, 160, sqluser.FilterState);
            ctlFilterCity = layout.CreateTextBox("City", 160, sqluser.FilterCity);
            ctlFilterCounty = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_County, 160, sqluser.FilterCounty);
            if (context.@global.ApplMode == 43957 || context.@global.ApplMode == 44182)
            {
                ctlFilterCD = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_CD, 160, sqluser.FilterCD);
                ctlFilterSD = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_SD, 160, sqluser.FilterSD);
                ctlFilterLD = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_LD, 160, sqluser.FilterLD);
                ctlFilterWard = layout.CreateTextBox("Ward", 160, sqluser.FilterWard);
                ctlFilterPrecinctCode = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_PrecinctCode, 160, sqluser.FilterPrecinctCode);
                ctlFilterPrecinctName = layout.CreateTextBox_SmartLabel(context.globalLabel.Address_PrecinctName, 160, sqluser.FilterPrecinctName);
            }
            layout.CloseGroup();
            layout.CloseColumn();
            layout.OpenColumn();

            ctlFilterGroup2 = layout.OpenGroup("Filter by Search Favorites");
            ctlFilterFavorite = layout.CreateComboBox(context.@global.VoterTitle +  " Favorite", 250, 255, sqluser.FilterFavoriteSearchId);
            layout.CloseGroup();
            layout.CloseColumn();
            layout.CloseSection();
            layout.SyncHeights(ctlFilterGroup1, ctlFilterGroup2);
            tabpage.CloseLayout();
            ctlFilterFavorite.Add("", 0);
            ctlFilterFavorite.Add("<refresh>", -2);
            ctlFilterFavorite.LoadFavoriteSearches(5498);
            layout.BindDisplay();
            if (!sqluser.ApplyUserFilter.Data)
            {
                ctlFilterGroup1.Enabled = false;
                ctlFilterGroup2.Enabled = false;
            }
            ctlApplyUserFilter.RegisterCheckedChanged(OnCheckedChanged_ApplyUserFilter);
            ctlFilterFavorite.RegisterSelectedIndexChanged(OnSelectedIndexChanged_ContactFilter);
            tabpage.PageBuilt = true;
            SetEnableAccessPageControls();
        }
        public void CreatePage_Gallery()
        {
            if (Prefer.ShowAttachmentPage)
            {
                TabpageGallery = CreateTabPage(DocsImagesLabel, 50116);
                if (InitialTabPageId == TabpageGallery.TabPageId) TabControl.SelectedTab = TabpageGallery;
                TabpageGallery.RegisterIsDataPresent(IsDataPresent_Gallery);
                TabpageGallery.RegisterBuildPage(CreatePage_Gallery_BuildPage);
            }
        }
        public void CreatePage_Gallery_BuildPage(ExtDesk_TabPage tabpage)
        {
            TrlDesk_Compact_LoadDocumentReferences form;
            if (sqlvoter.ContactId.Data == 0 || sqlvoterdocument.dtable.Rows.Count == 0)
            {
                form = new TrlDesk_Compact_LoadDocumentReferences(context, this);
                form.OwnerId = sqlvoter.ContactId.Data;
                form.sqldocumentreference = sqlvoterdocument;
                form.LaunchAsModalDialog();
                form.FreeResources();
            }
            Compactgallerybrowser = new TrlDesk_Compact_GalleryBrowser(context, this);
            Compactgallerybrowser.OwnerId = sqlvoter.ContactId.Data;
            Compactgallerybrowser.sqldocumentreference = sqlvoterdocument;
            Compactgallerybrowser.SupportsFolders = true;
            Compactgallerybrowser.RootFolderId = 1;
            Compactgallerybrowser.AllowUpdate = context.@global.AllowUpdate_Voter;
            if (this.ReadOnlyFlag) Compactgallerybrowser.AllowUpdate = false;
            Compactgallerybrowser.AllowFolderUpdate = context.@global.AllowUpdate_Voter;
            Compactgallerybrowser.RegisterUpdateOccurred(OnUpdate_Gallery);
            Compactgallerybrowser.Prepare();
            tabpage.PlacePanel(Compactgallerybrowser);
        }
        public void CreatePage_Household_Voters(ExtDesk_TabControl tabcontrol)
        {
            ExtDesk_TabPage tabpage = tabcontrol.CreateTabPage("Members", 8491);
            if (InitialTabPageId == tabpage.TabPageId) TabControl.SelectedTab = tabpage;
            tabpage.RegisterIsDataPresent(IsDataPresent_Household);
            tabpage.RegisterBuildPage(CreatePage_Household_Voters_BuildPage);
        }
        public void CreatePage_Image()
        {
            TabpageImageOld = CreateTabPage("[Internal] Image", 43789);
            if (InitialTabPageId == TabpageImageOld.TabPageId) TabControl.SelectedTab = TabpageImageOld;
            TabpageImageOld.RegisterBuildPage(CreatePage_Image_BuildPage);
        }
        public void CreatePage_Image_BuildPage(ExtDesk_TabPage tabpage)
        {
            TrlDesk_Compact_LoadImages form;
            GridPanelVoterImage = new TrlDesk_GridPanel_VoterImage(context);
            GridPanelVoterImage.AllowExport = context.@global.AllowExport;
            GridPanelVoterImage.Prepare();
            sqlvoterimage = GridPanelVoterImage.sqlvoterimage;
            if (sqlvoter.ContactId.Data != 0)
            {
                form = new TrlDesk_Compact_LoadImages(context, this);
                form.VoterId = sqlvoter.ContactId.Data;
                form.sqlvoterimage = sqlvoterimage;
                form.LaunchAsModalDialog();
                form.FreeResources();
            }
            GridPanelVoterImage.Size = new System.Drawing.Size(800, 300);
            TabpageImageOld.PlacePanel(GridPanelVoterImage);
            GridPanelVoterImage.SpecifyTable(sqlvoterimage, sqlvoterimage.VoterId, sqlvoter.ContactId.Data);
            GridPanelVoterImage.sqlvoter = sqlvoter;
            GridPanelVoterImage.SpecifyParentForm(formContainer);
            GridPanelVoterImage.RegisterUpdate(OnUpdate);
            GridPanelVoterImage.SetDefaultImage = SetDefaultImage;
            GridPanelVoterImage.Launch();
        }
        public void CreatePage_LawnSign_BuildPage(ExtDesk_TabPage tabpage)
        {
            gridLawnSign = new TrlDesk_DataGridUnit_LawnSign(context);
            gridLawnSign.SpecifyParentForm(formContainer);
            gridLawnSign.SpecifyOwner(this); gridLawnSign.sqlvoter = sqlvoter; gridLawnSign.sqlvoteraddress = sqlvoteraddress;
            gridLawnSign.cardVoter = this;
            gridLawnSign.LocationId = 54230;
            gridLawnSign.Prepare();
            sqlvoterlawnsign = gridLawnSign.sqlvoterlawnsign;
            tabpage.PlacePanel(gridLawnSign);
            gridLawnSign.PrepareAfter();
            gridLawnSign.PositionLastRow();
        }
        public void CreatePage_License()
        {
            TabpageLicense = CreateTabPage("License", 45981);
            if (InitialTabPageId == TabpageLicense.TabPageId) TabControl.SelectedTab = TabpageLicense;
            bool slockinterface = false;
            CreatePage_License_BuildPage(TabpageLicense);
        }
    }
}
