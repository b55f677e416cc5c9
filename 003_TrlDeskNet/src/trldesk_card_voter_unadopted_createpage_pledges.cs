/*
 * Builds the voter card's tab pages for pledges, poll answers, profile, quotations, relations,
 * roles, legacy notions, orders and order lines. Most CreatePage methods create a tab, select it
 * when its id matches the remembered initial tab id for its group, and register a data-present
 * check and a build callback, so the page content is built later on demand; Profile and Roles are
 * built at once and marked built. The build methods share the card's sqlvoter record, context,
 * formContainer and ReadOnlyFlag and hand them to the grids and panels they create. Quotation and
 * relation rows are loaded through a modal compact loader only for a nonzero ContactId whose table
 * is not yet loaded, while legacy notions reload on every build.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using TrlDeskNet;
namespace TrlDeskNet
{
	public partial class TrlDesk_Card_Voter:TrlDesk_Panel_Card
	{
		/// <summary>
		/// Creates the Pledge tab under one of two page ids chosen by IsInternalMarketingMode; both
		/// branches select the initial tab the same way, so only the id differs.
		/// </summary>
		public void CreatePage_Pledges(ExtDesk_TabControl tabcontrol)
		{
			if (IsInternalMarketingMode)
			{
				TabpagePledge=tabcontrol.CreateTabPage("Pledge",52606);
				if (InitialTabPageId==TabpagePledge.TabPageId) tabcontrol.SelectedTab=TabpagePledge;
			}
			else
			{
				TabpagePledge=tabcontrol.CreateTabPage("Pledge",44013);
				if (InitialTabPageId==TabpagePledge.TabPageId) tabcontrol.SelectedTab=TabpagePledge;
			}
			// Registration follows the branch so it applies to whichever tab was created;
			// CreatePage_Pledges_BuildPage is not run here but later through the registered
			// callback.
			TabpagePledge.RegisterIsDataPresent(new ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_Pledge));
			TabpagePledge.RegisterBuildPage(new ExtDesk_Delegate_TabPage(CreatePage_Pledges_BuildPage));
		}
		public void CreatePage_Pledges_BuildPage(ExtDesk_TabPage tabpage)
		{
			// SpecifyTable binds the grid to the pledge header table, keyed on its VoterId column
			// with this voter's ContactId as the value.
			ctlPledges=new TrlDesk_GridPanel_Pledges(context);
			ctlPledges.SpecifyTable((ExtCore_SqlTable)sqlpledgeheader,sqlpledgeheader.VoterId,sqlvoter.ContactId.Data);
			// The grid also receives the card's voter, contribution and detail tables and, through
			// FormCardVoter, the card itself.
			ctlPledges.sqlvoter=sqlvoter;
			ctlPledges.sqlpledgecontribution=sqlpledgecontribution;
			ctlPledges.sqlpledgedetail=sqlpledgedetail;
			ctlPledges.SpecifyParentForm(formContainer);
			ctlPledges.FormCardVoter=this;
			// OnUpdate_Pledge is registered as the update callback for changes made in the grid.
			ctlPledges.RegisterUpdate(new ExtCore_Delegate_NoParms(OnUpdate_Pledge));
			ctlPledges.AllowExport=context.global.AllowExport;
			ctlPledges.EventHandler_Activity=new EventHandler(ActionActivity);
			// Launch runs before the caption is set and before the panel is placed;
			// OnActivated_User is then invoked directly with null sender and arguments once the
			// panel is on the page.
			ctlPledges.Launch();
			ctlPledges.SetGridCaption();
			tabpage.PlacePanel(ctlPledges);
			ctlPledges.OnActivated_User(null,null);
			// In read-only mode the layout becomes display-only and the New and Delete tools and
			// edit operations are disabled after Launch, so these settings are applied on top of
			// the launched panel.
			if (ReadOnlyFlag)
			{
				ctlPledges.Layout.DisplayOnly=true;
				ctlPledges.ctlToolNew.Enabled=false;
				ctlPledges.ctlToolDelete.Enabled=false;
				ctlPledges.DisableEditOperations();
			}
		}
		/// <summary>
		/// Uses the card's own CreateTabPage and TabControl rather than a passed tab control, and
		/// adds the page only when Prefer.ShowPollPage is set.
		/// </summary>
		public void CreatePage_Poll()
		{
			if (Prefer.ShowPollPage)
			{
				TabpagePoll=CreateTabPage("Poll",50268);
				if (InitialTabPageId==TabpagePoll.TabPageId) TabControl.SelectedTab=TabpagePoll;
				TabpagePoll.RegisterIsDataPresent(new ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_PollAnswer));
				TabpagePoll.RegisterBuildPage(new ExtDesk_Delegate_TabPage(CreatePage_Poll_BuildPage));
			}
		}
		public void CreatePage_Poll_BuildPage(ExtDesk_TabPage tabpage)
		{
			// The poll answer grid is given the tab page's size and anchored on all sides, and is
			// keyed to the voter through its ContactId.
			Datagridunitvoterpollanswer=new TrlDesk_DataGridUnit_VoterPollAnswer(context);
			Datagridunitvoterpollanswer.Size=tabpage.Size;
			Datagridunitvoterpollanswer.AnchorAllSides();
			Datagridunitvoterpollanswer.VoterId=sqlvoter.ContactId.Data;
			Datagridunitvoterpollanswer.SpecifyParentForm(formContainer);
			Datagridunitvoterpollanswer.SpecifyOwner(this);
			Datagridunitvoterpollanswer.LocationId=51501;
			// Prepare runs before the grid is added to the page's Controls and PrepareAfter only
			// after; the order and order-line pages keep the same two-step order around the
			// insertion.
			Datagridunitvoterpollanswer.Prepare();
			tabpage.Controls.Add(Datagridunitvoterpollanswer);
			Datagridunitvoterpollanswer.PrepareAfter();
		}
		/// <summary>
		/// The Profile page is built immediately: the callback is registered, then invoked
		/// directly, then PageBuilt is set and EventHandler_BuildPage cleared so the tab control
		/// does not build it again.
		/// </summary>
		public void CreatePage_Profile(ExtDesk_TabControl tabcontrol)
		{
			if (Prefer.ShowGeneralProfilePage)
			{
				TabpageProfile=tabcontrol.CreateTabPage("Profile",43786);
				// Uses InitialTabPageId_General rather than InitialTabPageId, so selection follows
				// the General group's remembered tab.
				if (InitialTabPageId_General==TabpageProfile.TabPageId) tabcontrol.SelectedTab=TabpageProfile;
				TabpageProfile.RegisterIsDataPresent(new ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_Profile));
				TabpageProfile.RegisterBuildPage(new ExtDesk_Delegate_TabPage(CreatePage_Profile_BuildPage));
				CreatePage_Profile_BuildPage(TabpageProfile);
				TabpageProfile.PageBuilt=true;
				TabpageProfile.EventHandler_BuildPage=null;
			}
		}
		/// <summary>
		/// Lays out two columns, a Profile group with party, gender, birth date and family fields
		/// and an untitled group with social security, voter number and optional affidavit number;
		/// the two groups' heights are synced at the end.
		/// </summary>
		public void CreatePage_Profile_BuildPage(ExtDesk_TabPage tabpage)
		{
			ExtDesk_Label ExtDesk_Label;
			var ExtDesk_Layout=tabpage.OpenLayout();;
			ExtDesk_Layout.EventHandler_Activity=new EventHandler(ActionActivity);
			ExtDesk_Layout.EventHandler_ActivatePage=new EventHandler(OnActivatePage_Profile);
			ExtDesk_Layout.intLabelWidth=122;
			if (ReadOnlyFlag) ExtDesk_Layout.DisplayOnly=true;
			ExtDesk_Layout.OpenColumn();
			var ExtDesk_GroupBoxVoterProfile=ExtDesk_Layout.OpenGroup("Profile");
			// In internal marketing mode Party is not editable here; only a hint label pointing to
			// the License tab is shown.
			if (IsInternalMarketingMode)
			{
				ExtDesk_Layout.CreateLabel("Party -> on License tab page",250,true);
			}
			else ExtDesk_Layout.CreateTextBox("Party",50,sqlvoter.Party,true);
			// The registration date, household national record and affidavit number fields appear
			// only for these two ApplMode values.
			if (context.global.ApplMode==43957 || context.global.ApplMode==44182)
			{
				ExtDesk_Layout.CreateInfoBox("Registration Date",100,sqlvoter.RegistrationDate);
			}
			// The combo is filled between BeginUpdate and EndUpdate, with finally making sure
			// EndUpdate runs even if loading throws. The '(add to list)' entry with id -1 comes
			// first, then a blank entry, then the loaded genders; AddGender rebuilds the list in
			// this same order.
			ctlSex=ExtDesk_Layout.CreateComboBox("Gender",100,sqlvoter.Sex);
			ctlSex.BeginUpdate();
			try
			{
				ctlSex.Add("(add to list)",-1,"-");
				ctlSex.Add("",""); // neither a - nor a +
				TrlDesk_ComboBox.LoadGenders(context,ctlSex,sqlvoter.sqldatabase);
				ctlSex.AutoSizeDropDownWidth();
				ContextMenu_Gender();
				// Registered after the items are loaded; choosing the id -1 entry opens the
				// new-gender dialog through AddGender.
				ctlSex.RegisterSelectedIndexChanged(new EventHandler(AddGenderSelectChange));
			}
			finally
			{
				ctlSex.EndUpdate();
			}
			ctlBirthday=ExtDesk_Layout.CreateDateTimePicker("Birth Date",100,sqlvoter.BirthDate,false);
			// Birth date edits go to OnTextChanged_Birthday; ctlAgeLabel starts with empty text
			// and CalculateAge is called once at the end of this method.
			ctlBirthday.RegisterTextChanged(new EventHandler(OnTextChanged_Birthday));
			ctlAgeLabel=ExtDesk_Layout.CreateLabel("");
			ExtDesk_Layout.NewLine();
			ctlFamilySize=ExtDesk_Layout.CreateTextBox("Family Size",100,sqlvoter.FamilySize);
			ExtDesk_Layout.CreateTextBox("Spouse",190,sqlvoter.Spouse);
			ExtDesk_Layout.CreateTextBox("Family Notes",190,sqlvoter.Family);
			// Shown only when context.global.Developer is set, like the Household Record box
			// below.
			if (context.global.Developer)  ExtDesk_Layout.CreateCheckBox("[int] Head of Household",190,sqlvoter.Legacy_Household_HeadOfHousehold);
			if (context.global.ApplMode==43957 || context.global.ApplMode==44182)
			{
				var ExtDesk_TextBoxHouseholdNatRecord=ExtDesk_Layout.CreateTextBox("Household Nat'l Rec",190,sqlvoter.HouseholdNatRecord);
				// Its label is made 4 taller than created, e.g. a height of 13 becomes 17.
				ExtDesk_TextBoxHouseholdNatRecord.ctlLabel.Height+=4;
			}
			if (context.global.Developer)  ExtDesk_Layout.CreateTextBox("[int] Household Record",190,sqlvoter.Legacy_Household_HouseholdRecord);
			ExtDesk_Layout.CreateTextBox("Birth Place",100,sqlvoter.BirthPlace);
			if (context.global.LogonUserIdFromVoterTable==65 && context.global.LogonName=="Jordan Sample") ExtDesk_Layout.CreateTextBox("Profile",190,sqlvoter.Profile);
			ExtDesk_Layout.CloseGroup();
			ExtDesk_Layout.CloseColumn();
			ExtDesk_Layout.OpenColumn();
			var ExtDesk_GroupBoxSocial=ExtDesk_Layout.OpenGroup();
			// For the SSN and voter number the smart label is created separately and the text box
			// gets a null caption, then the two are linked both ways: the box's ctlLabel points to
			// the label and the label is associated with the box. The y position is nudged by 2
			// around each box for spacing.
			ExtDesk_Label=ExtDesk_Layout.CreateLabel_SmartLabel(context.globalLabel.Voter_SocialSecurity,true);
			ExtDesk_Layout.y+=2;
			var ExtDesk_TextBoxSSNumber=ExtDesk_Layout.CreateTextBox(null,115,sqlvoter.SSNumber);
			ExtDesk_TextBoxSSNumber.ctlLabel=ExtDesk_Label;
			ExtDesk_Label.AssociateControl(ExtDesk_TextBoxSSNumber);
			ExtDesk_Layout.y+=2;
			ExtDesk_Label=ExtDesk_Layout.CreateLabel_SmartLabel(context.globalLabel.Voter_SecOfStVoter,true);
			ExtDesk_Layout.y+=2;
			var ExtDesk_TextBoxVoterNumber=ExtDesk_Layout.CreateTextBox(null,115,sqlvoter.VoterNumber);
			ExtDesk_TextBoxVoterNumber.ctlLabel=ExtDesk_Label;
			ExtDesk_Label.AssociateControl(ExtDesk_TextBoxVoterNumber);
			// A voter number that already has text becomes read-only unless the user is a
			// developer or has AllowUpdate_Security; an empty number stays editable for everyone.
			if (context.global.Developer || context.global.AllowUpdate_Security)
			{
			}
			else
			{
				if (sqlvoter.VoterNumber.Text!="")
				{
					ExtDesk_TextBoxVoterNumber.ReadOnly=true;
				}
			}
			if (context.global.ApplMode==43957 || context.global.ApplMode==44182)
			{
				ExtDesk_Label=ExtDesk_Layout.CreateLabel("Affidavit Number",true);
				ExtDesk_Layout.y+=2;
				var ExtDesk_TextBoxAffidavitNumber=ExtDesk_Layout.CreateTextBox(null,115,sqlvoter.AffidavitNumber);
				ExtDesk_TextBoxAffidavitNumber.ctlLabel=ExtDesk_Label;
				ExtDesk_Label.AssociateControl(ExtDesk_TextBoxAffidavitNumber);
			}
			ExtDesk_Layout.CloseGroup();
			ExtDesk_Layout.CloseColumn();
			// SyncHeights runs after both columns are closed, so both groups already hold all
			// their controls when their heights are matched.
			ExtDesk_Layout.SyncHeights(ExtDesk_GroupBoxVoterProfile,ExtDesk_GroupBoxSocial);
			// The layout is closed before BindDisplay is called, and CalculateAge comes last,
			// after binding.
			tabpage.CloseLayout();
			ExtDesk_Layout.BindDisplay();
			CalculateAge();
		}
		/// <summary>
		/// Adds an 'Add new Gender' item to the gender combo's context menu, creating the menu
		/// first if the combo has none; each call appends one more item.
		/// </summary>
		void ContextMenu_Gender()
		{
			if (ctlSex.ContextMenuStrip==null) ctlSex.SetContextMenuStrip(new ExtDesk_ContextMenuStrip(context));
			var ExtDesk_ToolStripMenuItem=new ExtDesk_ToolStripMenuItem(context);
			ExtDesk_ToolStripMenuItem.Tag=null;
			ExtDesk_ToolStripMenuItem.Text="Add new Gender";
			ExtDesk_ToolStripMenuItem.RegisterClick(new EventHandler(AddGender));
			ExtDesk_ToolStripMenuItem.Image=ExtDesk_Icon.plus16;
			ctlSex.ContextMenuStrip.Items.Add(ExtDesk_ToolStripMenuItem);
		}
		/// <summary>
		/// GetId returns the id of the selected entry; only the -1 id of '(add to list)' opens the
		/// dialog.
		/// </summary>
		public void AddGenderSelectChange(Object sender,EventArgs evArgs)
		{
			int iId=ctlSex.GetId();
			if (iId==-1) // if it is the "add to list" entry
			{
				AddGender();
			}
		}
		/// <summary>
		/// Click handler for the context menu item; forwards to the parameterless AddGender.
		/// </summary>
		void AddGender(object sender,EventArgs e)
		{
			AddGender();
		}
		/// <summary>
		/// Opens the gender card as a modal dialog for a new record (RecordID 0). The code text is
		/// read before FreeResources is called on the form. Only on OK is the combo rebuilt and the
		/// new code selected.
		/// </summary>
		void AddGender()
		{
			var FormCardGender=new TrlDesk_Card_Gender(context,this);
			FormCardGender.RecordID=0; // new

			var eDialogResult=FormCardGender.LaunchAsModalDialog();
			var sCode=((TrlDesk_Card_Gender)FormCardGender).ctlCode.Text;
			FormCardGender.FreeResources();

			if (eDialogResult!=DialogResult.OK) return;

			// The list is cleared and reloaded from the database so the new gender appears; the
			// '(add to list)' and blank entries are re-added first to keep the layout of the first
			// fill.
			ctlSex.Items.Clear();
			ctlSex.Add("(add to list)",-1,"-");
			ctlSex.Add("",""); // neither a - nor a +
			TrlDesk_ComboBox.LoadGenders(context,ctlSex,sqlvoter.sqldatabase);
			ctlSex.AutoSizeDropDownWidth();
	
			// The index found for the entered code, searched with false as the second argument,
			// becomes the selection.
			int iIndex=ctlSex.FindIndex_Code(sCode,false);
			ctlSex.SelectedIndex=iIndex;
		}
		/// <summary>
		/// The Quotations tab is always added, with no preference check; its selection is matched
		/// against InitialTabPageId_License and the page is kept only in a local variable.
		/// </summary>
		public void CreatePage_Quotation(ExtDesk_TabControl tabcontrol)
		{
			var ExtDesk_TabPage=tabcontrol.CreateTabPage("Quotations",48353);
			if (InitialTabPageId_License==ExtDesk_TabPage.TabPageId) tabcontrol.SelectedTab=ExtDesk_TabPage;
			ExtDesk_TabPage.RegisterIsDataPresent(new ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_Quotation));
			ExtDesk_TabPage.RegisterBuildPage(new ExtDesk_Delegate_TabPage(CreatePage_Quotation_BuildPage));
		}
		public void CreatePage_Quotation_BuildPage(ExtDesk_TabPage tabpage)
		{
			// The grid is prepared first because the sqlquotation table used below is taken from
			// the grid.
			Datagridunitquotation=new TrlDesk_DataGridUnit_Quotation(context);
			Datagridunitquotation.sqlvoter=sqlvoter;
			Datagridunitquotation.Prepare();
			TrlCore_SqlTable_Quotation sqlquotation=Datagridunitquotation.sqlquotation;
			sqlquotation.panelformOwner_Actual=this;
			// Rows are loaded by the modal compact loader only for a nonzero ContactId whose
			// quotation table is not yet loaded.
			if (sqlvoter.ContactId.Data!=0)
			{
				if (!sqlquotation.LoadPerformed)
				{
					var TrlDesk_Compact_LoadQuotations=new TrlDesk_Compact_LoadQuotations(context,this);
					TrlDesk_Compact_LoadQuotations.VoterId=sqlvoter.ContactId.Data;
					TrlDesk_Compact_LoadQuotations.sqlquotation=sqlquotation;
					TrlDesk_Compact_LoadQuotations.LaunchAsModalDialog();
					TrlDesk_Compact_LoadQuotations.FreeResources();
				}
			}
			// The caption reports the row count, e.g. three rows give 'Quotations [3 records
			// found]'.
			Datagridunitquotation.CaptionText="Quotations ["+sqlquotation.dtable.Rows.Count.ToString()+" records found]";
			tabpage.PlacePanel(Datagridunitquotation);
			// When BoundControlsUpdated is true, the quotation grid's New button is disabled.
			if (BoundControlsUpdated) Datagridunitquotation.toolstripbuttonNew.Enabled=false;
		}
		public void CreatePage_Relation()
		{
			if (Prefer.ShowRelationPage)
			{
				TabpageRelation=CreateTabPage("Relation",43829);
				if (InitialTabPageId==TabpageRelation.TabPageId) TabControl.SelectedTab=TabpageRelation;
				TabpageRelation.RegisterIsDataPresent(new ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_Relation));
				TabpageRelation.RegisterBuildPage(new ExtDesk_Delegate_TabPage(CreatePage_Relation_BuildPage));
			}
		}
		public void CreatePage_Relation_BuildPage(ExtDesk_TabPage tabpage)
		{
			// The relation grid is created only once and reused on later builds; sqlvoterrelation
			// is taken from it and stored on the card, with the card set as its actual owner.
			if (Datagridunitvoterrelation==null)
			{
				Datagridunitvoterrelation=new TrlDesk_DataGridUnit_VoterRelation(context);
				Datagridunitvoterrelation.VoterId=sqlvoter.ContactId.Data;
				Datagridunitvoterrelation.SpecifyParentForm(formContainer);
				Datagridunitvoterrelation.SpecifyOwner(this);
				Datagridunitvoterrelation.LocationId=51502;
				Datagridunitvoterrelation.Prepare(sqlvoter);
				Datagridunitvoterrelation.InheritReadOnlyState(ReadOnlyFlag);
				sqlvoterrelation=Datagridunitvoterrelation.sqlvoterrelation;
				sqlvoterrelation.panelformOwner_Actual=this;
				Datagridunitvoterrelation.Cardvoter=this;
			}
			// Loading follows the same nonzero ContactId and LoadPerformed rules as quotations,
			// and the count caption is refreshed only after a load.
			if (sqlvoter.ContactId.Data!=0)
			{
				if (!sqlvoterrelation.LoadPerformed)
				{
					var TrlDesk_Compact_LoadRelations=new TrlDesk_Compact_LoadRelations(context,this);
					TrlDesk_Compact_LoadRelations.VoterId=sqlvoter.ContactId.Data;
					TrlDesk_Compact_LoadRelations.sqlvoterrelation=sqlvoterrelation;
					TrlDesk_Compact_LoadRelations.LaunchAsModalDialog();
					TrlDesk_Compact_LoadRelations.FreeResources();
					Datagridunitvoterrelation.SetCaptionWithCount("Relationships");
				}
			}
			Datagridunitvoterrelation.EmailSent+=new ExtCore_Delegate_EmailSent(OnEmailSent);
			tabpage.PlacePanel(Datagridunitvoterrelation);
			Datagridunitvoterrelation.PrepareAfter();
		}
		/// <summary>
		/// The Roles tab is built at once and marked PageBuilt, with no data-present check or build
		/// callback registered; selection uses InitialTabPageId_Admin.
		/// </summary>
		public void CreatePage_Roles(ExtDesk_TabControl tabcontrol)
		{
			TabpageRoles=tabcontrol.CreateTabPage("Roles",57832);
			if (InitialTabPageId_Admin==TabpageRoles.TabPageId) tabcontrol.SelectedTab=TabpageRoles;
			CreatePage_Roles_BuildPage(TabpageRoles);
			TabpageRoles.PageBuilt=true;
		}
		public void CreatePage_Roles_BuildPage(ExtDesk_TabPage tabpage)
		{
			// Creates the user precinct role grid for the voter's UserId at a fixed 1100 by 300
			// size and prepares and refreshes it before it is placed in a single column.
			var Datagridunituserprecinctrole=new TrlDesk_DataGridUnit_UserPrecinctRole(context);
			Datagridunituserprecinctrole.UserId=sqlvoter.UserId.Data;
			Datagridunituserprecinctrole.Size=new Size(1100,300);
			Datagridunituserprecinctrole.Prepare();
			Datagridunituserprecinctrole.ActionRefresh();
			var ExtDesk_Layout=tabpage.OpenLayout();;
			if (ReadOnlyFlag) ExtDesk_Layout.DisplayOnly=true;
			ExtDesk_Layout.EventHandler_Activity=new EventHandler(ActionActivity);
			ExtDesk_Layout.EventHandler_ActivatePage=new EventHandler(OnActivatePage_Admin_Settings);
			ExtDesk_Layout.OpenColumn();
			ExtDesk_Layout.PlaceControl(Datagridunituserprecinctrole);
			ExtDesk_Layout.CloseColumn();
			tabpage.CloseLayout();
			ExtDesk_Layout.BindDisplay();
			// The page is marked built after binding, and SetEnableAccessPageControls runs last.
			tabpage.PageBuilt=true;
			SetEnableAccessPageControls();
		}
		public void CreatePage_Sales_Notion_BuildPage_Legacy(ExtDesk_TabPage tabpage)
		{
			// The legacy notion table is created, joined to products and given its columns,
			// including product id and description, only once; later builds reuse it.
			if (sqlvotermarketingnotion==null)
			{
				sqlvotermarketingnotion=new TrlCore_SqlTable_Legacy_VoterNotion(context,sqlvoter.sqldatabase);
				sqlvotermarketingnotion.Join_Product();
				sqlvotermarketingnotion.SelectColumn(sqlvotermarketingnotion.Include);
				sqlvotermarketingnotion.SelectColumn(sqlvotermarketingnotion.ContributionId);
				sqlvotermarketingnotion.SelectColumn(sqlvotermarketingnotion.DateFilled);
				sqlvotermarketingnotion.SelectColumn(sqlvotermarketingnotion.DateRequested);
				sqlvotermarketingnotion.SelectColumn(sqlvotermarketingnotion.Extension);
				sqlvotermarketingnotion.SelectColumn(sqlvotermarketingnotion.FilledFlag);
				sqlvotermarketingnotion.SelectColumn(sqlvotermarketingnotion.Note);
				sqlvotermarketingnotion.SelectColumn(sqlvotermarketingnotion.ProductId);
				sqlvotermarketingnotion.SelectColumn(sqlvotermarketingnotion.UnitPrice);
				sqlvotermarketingnotion.SelectColumn(sqlvotermarketingnotion.Quantity);
				sqlvotermarketingnotion.SelectColumn(sqlvotermarketingnotion.VoterNotionId);
				sqlvotermarketingnotion.SelectColumn(sqlvotermarketingnotion.VoterId);
				sqlvotermarketingnotion.SelectColumn(sqlvotermarketingnotion.sqlproduct.ProductId);
				sqlvotermarketingnotion.SelectColumn(sqlvotermarketingnotion.sqlproduct.Description);
				sqlvotermarketingnotion.CreateDataTable();
			}
			// Unlike quotations and relations, the load dialog runs on every build for a nonzero
			// ContactId, with no LoadPerformed check.
			if (sqlvoter.ContactId.Data!=0)
			{
				var TrlDesk_Compact_LoadMarketingNotions=new TrlDesk_Compact_LoadMarketingNotions(context,this);
				TrlDesk_Compact_LoadMarketingNotions.VoterId=sqlvoter.ContactId.Data;
				TrlDesk_Compact_LoadMarketingNotions.sqlvotermarketingnotion=sqlvotermarketingnotion;
				TrlDesk_Compact_LoadMarketingNotions.LaunchAsModalDialog();
				TrlDesk_Compact_LoadMarketingNotions.FreeResources();
			}
			ctlMarketingNotion=new TrlDesk_GridPanel_Product(context);
			// This panel is placed on the page before its table is specified and before Launch,
			// the reverse of the pledge panel's order.
			tabpage.PlacePanel(ctlMarketingNotion);
			ctlMarketingNotion.SpecifyTable(sqlvotermarketingnotion,sqlvotermarketingnotion.VoterId,sqlvoter.ContactId.Data);
			ctlMarketingNotion.SpecifyAdditionalTables(sqlvoter);
			ctlMarketingNotion.SpecifyParentForm(formContainer);
			ctlMarketingNotion.FormCardVoter=this;
			ctlMarketingNotion.DisplayOnly=ReadOnlyFlag;
			ctlMarketingNotion.AllowExport=context.global.AllowExport;
			ctlMarketingNotion.RegisterUpdate(new ExtCore_Delegate_NoParms(OnUpdate_Notion));
			ctlMarketingNotion.EventHandler_Activity=new EventHandler(ActionActivity);
			ctlMarketingNotion.Launch();
		}
		/// <summary>
		/// The legacy notions tab appears only with Prefer.ShowSalesNotionLegacyPage and, like the
		/// order pages, is matched against InitialTabPageId_Sales.
		/// </summary>
		public void CreatePage_Sales_Notion_Legacy(ExtDesk_TabControl tabcontrol)
		{
			if (Prefer.ShowSalesNotionLegacyPage)
			{
				TabpageNotion=tabcontrol.CreateTabPage("Notions [Legacy]",44844);
				if (InitialTabPageId_Sales==TabpageNotion.TabPageId) tabcontrol.SelectedTab=TabpageNotion;
				TabpageNotion.RegisterIsDataPresent(new ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_Sales_MarketingNotion));
				TabpageNotion.RegisterBuildPage(new ExtDesk_Delegate_TabPage(CreatePage_Sales_Notion_BuildPage_Legacy));
			}
		}
		public void CreatePage_Sales_Order(ExtDesk_TabControl tabcontrol)
		{
			if (Prefer.ShowSalesOrderPage)
			{
				TabpageOrder=tabcontrol.CreateTabPage("Orders",49668);
				if (InitialTabPageId_Sales==TabpageOrder.TabPageId) tabcontrol.SelectedTab=TabpageOrder;
				TabpageOrder.RegisterIsDataPresent(new ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_Sales_Orders));
				TabpageOrder.RegisterBuildPage(new ExtDesk_Delegate_TabPage(CreatePage_Sales_Order_BuildPage));
			}
		}
		public void CreatePage_Sales_Order_BuildPage(ExtDesk_TabPage tabpage)
		{
			// The order grid gets the voter table, ContactId and last-first-middle name before
			// Prepare; read-only state is inherited after Prepare and before the grid is added to
			// the page.
			Datagridunitorderforvotercard=new TrlDesk_DataGridUnit_Order_ForVoterCard(context);
			Datagridunitorderforvotercard.panelformOwner=this;
			Datagridunitorderforvotercard.Size=tabpage.Size;
			Datagridunitorderforvotercard.AnchorAllSides();
			Datagridunitorderforvotercard.sqlvoter=sqlvoter;
			Datagridunitorderforvotercard.VoterId=sqlvoter.ContactId.Data;
			Datagridunitorderforvotercard.VoterLastFirstMiddleName=sqlvoter.GetLastFirstMiddle();
			Datagridunitorderforvotercard.SpecifyParentForm(formContainer);
			Datagridunitorderforvotercard.SpecifyOwner(this);
			Datagridunitorderforvotercard.LocationId=51506;
			Datagridunitorderforvotercard.Prepare();
			Datagridunitorderforvotercard.SpecifyParentForm(formContainer);
			Datagridunitorderforvotercard.InheritReadOnlyState(ReadOnlyFlag);
			tabpage.Controls.Add(Datagridunitorderforvotercard);
			Datagridunitorderforvotercard.PrepareAfter();
		}
		public void CreatePage_Sales_OrderLine(ExtDesk_TabControl tabcontrol)
		{
			if (Prefer.ShowSalesOrderLinePage)
			{
				TabpageOrderLine=tabcontrol.CreateTabPage("Order Lines",49669);
				if (InitialTabPageId_Sales==TabpageOrderLine.TabPageId) tabcontrol.SelectedTab=TabpageOrderLine;
				TabpageOrderLine.RegisterIsDataPresent(new ExtCore_Delegate_NoParms_ReturnBool(IsDataPresent_Sales_OrderLines));
				TabpageOrderLine.RegisterBuildPage(new ExtDesk_Delegate_TabPage(CreatePage_Sales_OrderLine_BuildPage));
			}
		}
		public void CreatePage_Sales_OrderLine_BuildPage(ExtDesk_TabPage tabpage)
		{
			// The order line grid is made read-only when the user lacks AllowUpdate_Voter; this
			// method does not consult the card's ReadOnlyFlag.
			Datagridunitorderlineforvotercard=new TrlDesk_DataGridUnit_OrderLine_ForVoterCard(context);
			Datagridunitorderlineforvotercard.panelformOwner=this;
			Datagridunitorderlineforvotercard.Size=tabpage.Size;
			Datagridunitorderlineforvotercard.AnchorAllSides();
			if (!context.global.AllowUpdate_Voter) Datagridunitorderlineforvotercard.ReadOnly=true;
			Datagridunitorderlineforvotercard.VoterId=sqlvoter.ContactId.Data;
			Datagridunitorderlineforvotercard.SpecifyParentForm(formContainer);
			Datagridunitorderlineforvotercard.SpecifyOwner(this);
			Datagridunitorderlineforvotercard.LocationId=51507;
			Datagridunitorderlineforvotercard.Prepare();
			Datagridunitorderlineforvotercard.SpecifyParentForm(formContainer);
			tabpage.Controls.Add(Datagridunitorderlineforvotercard);
			Datagridunitorderlineforvotercard.PrepareAfter();
		}
	}
}
