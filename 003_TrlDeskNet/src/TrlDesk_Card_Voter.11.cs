/*
 * Builds the tabbed voter card form. After launch, it sizes the summary grids and finishes the
 * grid panels. While preparing controls, it sets the read-only state and stamps creator data on a
 * new record. It then adds top-level tab pages, each gated by a ShowPage flag, a Prefer setting
 * and sometimes a global permission or ApplMode check. Many pages hold a nested tab control filled
 * by CreatePage helpers, with data-present and selection callbacks registered, and some defer
 * their build until first shown. Separate helpers fill the contributor-type list and the candidate
 * combo.
 */
using ExtDeskNet;
using System;
using System.Windows.Forms;
using ExtCore;
using TrlCore;

namespace TrlDeskNet
{
	public partial class TrlDesk_Card_Voter : TrlDesk_Panel_Card
	{
		/// <summary>
		/// Runs once the form has launched: each summary grid is sized and each grid panel is
		/// finished by static helpers, and DrawTabItems is called last, after every grid and panel
		/// has been prepared.
		/// </summary>
		public override void PrepareAfterLaunch()
		{
			ExtDeskNet.ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridunitcontribution);
			ExtDeskNet.ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridunitcontributionnotify);
			ExtDeskNet.ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridunitdemo);
			ExtDeskNet.ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridunitfecfile);
			ExtDeskNet.ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridunitorderforvotercard);
			ExtDeskNet.ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridunitorderlineforvotercard);
			ExtDeskNet.ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridunitquotation);
			ExtDeskNet.ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridunittimelogsummarybydate);
			ExtDeskNet.ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridunittimelogsummarybymonth);
			ExtDeskNet.ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridunittimelogsummarybyweek);
			ExtDeskNet.ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridunitvotereventforvotercard);
			ExtDeskNet.ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridunitvotereventticketforvotercard);
			ExtDeskNet.ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridunitvoterpollanswer);
			ExtDeskNet.ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridunitvoterrelation);
			ExtDeskNet.ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(Datagridupdatetransaction);
			ExtDeskNet.ExtDesk_GridPanel.PrepareAfterLaunch_Static(ctlContribution);
			ExtDeskNet.ExtDesk_GridPanel.PrepareAfterLaunch_Static(ctlContributionRefund);
			ExtDeskNet.ExtDesk_GridPanel.PrepareAfterLaunch_Static(ctlLawn);
			ExtDeskNet.ExtDesk_GridPanel.PrepareAfterLaunch_Static(ctlLog);
			ExtDeskNet.ExtDesk_GridPanel.PrepareAfterLaunch_Static(ctlLogEmail);
			ExtDeskNet.ExtDesk_GridPanel.PrepareAfterLaunch_Static(ctlMarketingNotion);
			ExtDeskNet.ExtDesk_GridPanel.PrepareAfterLaunch_Static(ctlPledges);
			ExtDeskNet.ExtDesk_GridPanel.PrepareAfterLaunch_Static(ctlVoterHist);
			ExtDeskNet.ExtDesk_GridPanel.PrepareAfterLaunch_Static(GridPanelVoterImage);
			base.TabControl.DrawTabItems();
		}

		protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
		{
			// In internal marketing mode on a licensed database, a separate layout replaces
			// everything below, including the tab selection handler, the read-only checks and the
			// window title.
			if (IsInternalMarketingMode && ((ExtCore.ExtCore_SqlDatabase)((TrlCore.TrlCore_SqlTable)sqlvoter).sqldatabase).IsLicense)
			{
				PrepareControls_InternalMarketingMode(panel, layout);
				return;
			}
			// num is the vertical inset and num2 the horizontal inset used for every nested tab
			// control; a 600x400 page gets a nested control 590 wide and 395 high, placed 10 right
			// and 5 down.
			int num = 5;
			int num2 = 10;
			base.TabControl.RegisterSelected(OnSelected_TabPage);
			if (ctlProgressLabel != null)
			{
				ctlProgressLabel.Text = "Preparing " + context.@global.VoterTitle + " display form...";
			}
			// The three read-only checks are independent and any one of them is enough; nothing in
			// this method sets ReadOnlyFlag back to false.
			if (TBData)
			{
				base.ReadOnlyFlag = true;
			}
			if (!context.@global.AllowUpdate_Voter)
			{
				base.ReadOnlyFlag = true;
			}
			// For anyone but a developer, the record whose ContactId is 1 opens read-only.
			if (!((ExtCore.ExtCore_Global)context.@global).Developer && sqlvoter.ContactId.Data == 1)
			{
				base.ReadOnlyFlag = true;
			}
			// The committee reference is taken from the logon committee only when one exists and
			// TBData is off; otherwise sqlcommittee keeps its current value.
			if (!TBData && context.@global.sqlcommitteeLogon != null)
			{
				sqlcommittee = context.@global.sqlcommitteeLogon.GetReference();
			}
			// RecordID 0 marks a record not yet saved: the creator and creation time are stamped
			// here, and the same test later picks the "Create New" window title.
			if (!TBData && sqlvoter.RecordID == 0)
			{
				sqlvoter.CreateContactId.Data = ((ExtCore.ExtCore_Global)context.@global).LogonUserIdFromVoterTable;
				sqlvoter.CreateDate.Data = DateTime.Now;
			}
			// The fixed top panel is built before any tab page is added.
			PrepareControls_TopFixedPanel(panel, layout);
			base.TabControl.DataPresentSupport = true;
			if (ShowPage_Dashboard)
			{
				CreatePage_Dashboard(base.TabControl);
			}
			if (ShowPageGroup_General)
			{
				if (Prefer.ShowGeneralPage)
				{
					// On a new record, General is selected and InitialTabPageId is overwritten
					// with its id, so later pages comparing against InitialTabPageId do not select
					// themselves unless they share that id.
					ExtDesk_TabPage extDesk_TabPage = CreateTabPage("General", 43810);
					if (base.CreateNewFlag)
					{
						((TabControl)base.TabControl).SelectedTab = extDesk_TabPage;
						InitialTabPageId = extDesk_TabPage.TabPageId;
					}
					else if (InitialTabPageId == extDesk_TabPage.TabPageId)
					{
						((TabControl)base.TabControl).SelectedTab = extDesk_TabPage;
					}
					TabpageGeneral = extDesk_TabPage;
					ExtDesk_Layout extDesk_Layout = extDesk_TabPage.OpenLayout();
					extDesk_Layout.x += num2;
					extDesk_Layout.y += num;
					// The nested control fills the page minus the insets, and anchoring all sides
					// keeps it sized with the page.
					TabControlGeneral = extDesk_Layout.CreateTabControl(((Control)extDesk_TabPage).Width - num2, ((Control)extDesk_TabPage).Height - num);
					((Control)TabControlGeneral).AnchorAllSides();
					TabControlGeneral.DataPresentSupport = true;
					CreatePages_General(TabControlGeneral);
					// Nested tabs share the index-change handler with the main control but get a
					// group-specific selection handler.
					TabControlGeneral.RegisterSelectedIndexChanged(OnSelectedIndexChanged_TabPage);
					TabControlGeneral.RegisterSelected(OnSelected_TabPage_General);
				}
			}
			else
			{
				// With the General group turned off, its pages are still built, but they go
				// straight onto the main tab control instead of a nested one.
				CreatePages_General(base.TabControl);
			}
			if (ShowPageGroup_Household && Prefer.ShowHouseholdPage)
			{
				// Unlike General, the Household pages are skipped entirely when the group is
				// turned off.
				ExtDesk_TabPage extDesk_TabPage2 = CreateTabPage("Household", 8490);
				if (InitialTabPageId == extDesk_TabPage2.TabPageId)
				{
					((TabControl)base.TabControl).SelectedTab = extDesk_TabPage2;
				}
				extDesk_TabPage2.RegisterIsDataPresent(IsDataPresent_Household);
				ExtDesk_Layout extDesk_Layout2 = extDesk_TabPage2.OpenLayout();
				extDesk_Layout2.x += num2;
				extDesk_Layout2.y += num;
				ExtDesk_TabControl tabC = extDesk_Layout2.CreateTabControl(((Control)extDesk_TabPage2).Width - num2, ((Control)extDesk_TabPage2).Height - num);
				((Control)tabC).AnchorAllSides();
				tabC.DataPresentSupport = true;
				CreatePages_Household(tabC);
				tabC.RegisterSelectedIndexChanged(OnSelectedIndexChanged_TabPage);
				tabC.RegisterSelected(OnSelected_TabPage_Household);
			}
			if (ShowPage_Gallery)
			{
				CreatePage_Gallery();
			}
			// Vote History is not offered when ApplMode is 43958, and its contents are built only
			// on demand through RegisterBuildPage.
			if (ShowPage_Vote && context.@global.ShowVoterPage_Vote && ((ExtCore.ExtCore_Global)context.@global).ApplMode != 43958 && Prefer.ShowVoteHistoryPage)
			{
				TabpageVoteHistory = CreateTabPage("Vote History", 43791);
				if (InitialTabPageId == TabpageVoteHistory.TabPageId)
				{
					((TabControl)base.TabControl).SelectedTab = TabpageVoteHistory;
				}
				TabpageVoteHistory.RegisterIsDataPresent(IsDataPresent_VoterHistory);
				TabpageVoteHistory.RegisterBuildPage(CreatePage_VoteHistory_BuildPage);
			}
			if (ShowPage_Attribute)
			{
				CreatePage_Attribute();
			}
			if (ShowPage_Poll && context.@global.ShowVoterPage_Poll)
			{
				CreatePage_Poll();
			}
			if (ShowPage_Relation)
			{
				CreatePage_Relation();
			}
			// The Financial group needs read or update rights on contributions. Under ApplMode
			// 43958 or the new receipt logic, it adds a Contribute page with optional soft-credit
			// subpages. Otherwise it adds a nested Financial page. Pledges go on the main tab
			// control in both cases.
			if (ShowPageGroup_Financial)
			{
				if (context.@global.AllowRead_Contribution || context.@global.AllowUpdate_Contribution)
				{
					if (((ExtCore.ExtCore_Global)context.@global).ApplMode == 43958 || context.@global.UseNewReceiptLogic)
					{
						if (Prefer.ShowContributeOuterPage)
						{
							TabpageContributeOuter = CreateTabPage("Contribute", 53800);
							if (InitialTabPageId == TabpageContributeOuter.TabPageId)
							{
								((TabControl)base.TabControl).SelectedTab = TabpageContributeOuter;
							}
							TabpageContributeOuter.RegisterIsDataPresent(IsDataPresent_ContributeOuter);
							// The Contribute page's tab control comes from the page itself, with
							// no insets or explicit size.
							TabControlContribute = TabpageContributeOuter.CreateTabControl();
							CreatePage_Contribute(TabControlContribute);
							if (context.@global.SupportSoftCredits)
							{
								CreatePage_SoftCredit_SoftCredit(TabControlContribute);
							}
							if (context.@global.HouseholdManagementModuleActive)
							{
								CreatePage_SoftCredit_Household(TabControlContribute);
							}
							TabControlContribute.DataPresentSupport = true;
							TabControlContribute.RegisterSelectedIndexChanged(OnSelectedIndexChanged_TabPage);
							TabControlContribute.RegisterSelected(OnSelected_TabPage_Contribute);
						}
					}
					else if (Prefer.ShowFinancialPage)
					{
						ExtDesk_TabPage extDesk_TabPage3 = CreateTabPage("Financial", 43812);
						if (InitialTabPageId == extDesk_TabPage3.TabPageId)
						{
							((TabControl)base.TabControl).SelectedTab = extDesk_TabPage3;
						}
						ExtDesk_Layout extDesk_Layout3 = extDesk_TabPage3.OpenLayout();
						extDesk_Layout3.x += num2;
						extDesk_Layout3.y += num;
						ExtDesk_TabControl tabC2 = extDesk_Layout3.CreateTabControl(((Control)extDesk_TabPage3).Width - num2, ((Control)extDesk_TabPage3).Height - num);
						((Control)tabC2).AnchorAllSides();
						CreatePages_Financial(tabC2);
						tabC2.RegisterSelectedIndexChanged(OnSelectedIndexChanged_TabPage);
						tabC2.RegisterSelected(OnSelected_TabPage_Financial);
					}
					if (ShowPage_Pledges)
					{
						CreatePage_Pledges(base.TabControl);
					}
				}
			}
			else if (context.@global.AllowRead_Contribution)
			{
				if (((ExtCore.ExtCore_Global)context.@global).ApplMode == 43958 || context.@global.UseNewReceiptLogic)
				{
					if (Prefer.ShowContributeOuterPage && ShowPage_Contribution)
					{
						TabpageContributeOuter = CreateTabPage("Contribute", 53800);
						if (InitialTabPageId == TabpageContributeOuter.TabPageId)
						{
							((TabControl)base.TabControl).SelectedTab = TabpageContributeOuter;
						}
						TabpageContributeOuter.RegisterIsDataPresent(IsDataPresent_ContributeOuter);
						TabControlContribute = TabpageContributeOuter.CreateTabControl();
						CreatePage_Contribute(TabControlContribute);
						if (context.@global.SupportSoftCredits)
						{
							CreatePage_SoftCredit_SoftCredit(TabControlContribute);
						}
						if (context.@global.HouseholdManagementModuleActive)
						{
							CreatePage_SoftCredit_Household(TabControlContribute);
						}
						TabControlContribute.DataPresentSupport = true;
						TabControlContribute.RegisterSelectedIndexChanged(OnSelectedIndexChanged_TabPage);
						TabControlContribute.RegisterSelected(OnSelected_TabPage_Contribute);
					}
				}
				else
				{
					CreatePages_Financial(base.TabControl);
				}
			}
			if (ShowPage_Time)
			{
				if (context.@global.AllowRead_TimeLog && Prefer.ShowTimePage)
				{
					// The Time page and its nested control are created even when ShowTimeLogPage
					// is false, which leaves that nested control empty.
					ExtDesk_TabPage extDesk_TabPage4 = CreateTabPage("Time", 49611);
					extDesk_TabPage4.RegisterIsDataPresent(IsDataPresent_Time);
					if (InitialTabPageId == extDesk_TabPage4.TabPageId)
					{
						((TabControl)base.TabControl).SelectedTab = extDesk_TabPage4;
					}
					ExtDesk_Layout extDesk_Layout4 = extDesk_TabPage4.OpenLayout();
					extDesk_Layout4.x += num2;
					extDesk_Layout4.y += num;
					ExtDesk_TabControl tabC3 = extDesk_Layout4.CreateTabControl(((Control)extDesk_TabPage4).Width - num2, ((Control)extDesk_TabPage4).Height - num);
					((Control)tabC3).AnchorAllSides();
					if (Prefer.ShowTimeLogPage)
					{
						CreatePage_Time_Log(tabC3);
					}
				}
			}
			if (ShowPage_Event && Prefer.ShowEventPage)
			{
				CreatePage_Event();
			}
			// TabpageLog and TabPageVoterLogs, stored here, are checked near the end of this
			// method to select the Logs tab for a reminder.
			if (ShowPageGroup_Log && Prefer.ShowLogsPage)
			{
				ExtDesk_TabPage extDesk_TabPage5 = CreateTabPage("Logs", 43813);
				TabpageLog = extDesk_TabPage5;
				TabpageLog.RegisterIsDataPresent(IsDataPresent_Log);
				if (InitialTabPageId == TabpageLog.TabPageId)
				{
					((TabControl)base.TabControl).SelectedTab = TabpageLog;
				}
				ExtDesk_Layout extDesk_Layout5 = extDesk_TabPage5.OpenLayout();
				extDesk_Layout5.x += num2;
				extDesk_Layout5.y += num;
				ExtDesk_TabControl tabC4 = extDesk_Layout5.CreateTabControl(((Control)extDesk_TabPage5).Width - num2, ((Control)extDesk_TabPage5).Height - num);
				TabControlLog = tabC4;
				((Control)tabC4).AnchorAllSides();
				tabC4.DataPresentSupport = true;
				tabC4.RegisterSelectedIndexChanged(OnSelectedIndexChanged_TabPage);
				tabC4.RegisterSelected(OnSelected_TabPage_Logs);
				if (ShowPage_Log && Prefer.ShowLogsLogPage)
				{
					ExtDesk_TabPage extDesk_TabPage6 = tabC4.CreateTabPage("Log", 43803);
					TabPageVoterLogs = extDesk_TabPage6;
					TabPageVoterLogs.RegisterIsDataPresent(IsDataPresent_Log_Log);
					// Pages inside the Logs control are matched against InitialTabPageId_Logs, not
					// the outer InitialTabPageId.
					if (InitialTabPageId_Logs == extDesk_TabPage6.TabPageId)
					{
						((TabControl)tabC4).SelectedTab = extDesk_TabPage6;
					}
					// For a reminder, the Log page is built at once rather than on first display.
					if (FlgDoReminder)
					{
						CreatePage_Log_Log_BuildPage(TabPageVoterLogs);
					}
					else
					{
						TabPageVoterLogs.RegisterBuildPage(CreatePage_Log_Log_BuildPage);
					}
				}
				if (ShowPage_Note && Prefer.ShowLogsNotesPage)
				{
					CreatePage_Note(tabC4);
				}
				if (ShowPage_EmailLog)
				{
					if (Prefer.ShowLogsEmailPage)
					{
						CreatePage_Log_Email(tabC4);
					}
					if (context.@global.EmailCampaignModuleActive && Prefer.ShowLogsClickedLinkPage)
					{
						CreatePage_Log_ClickedLinks(tabC4);
					}
				}
				// Selecting the Log page after Notes, Email and Clicked Links are added makes it
				// win over any of them chosen earlier.
				if (ShowPage_Log && Prefer.ShowLogsLogPage && FlgDoReminder)
				{
					((TabControl)tabC4).SelectedTab = TabPageVoterLogs;
				}
			}
			if (ShowPage_LawnSign && ((ExtCore.ExtCore_Global)context.@global).ApplMode != 43958 && Prefer.ShowLawnPage)
			{
				TabpageLawnSign = CreateTabPage("Lawn", 43806);
				if (InitialTabPageId == TabpageLawnSign.TabPageId)
				{
					((TabControl)base.TabControl).SelectedTab = TabpageLawnSign;
				}
				TabpageLawnSign.RegisterIsDataPresent(IsDataPresent_LawnSign);
				TabpageLawnSign.RegisterBuildPage(CreatePage_LawnSign_BuildPage);
			}
			if (ShowPage_Sales && Prefer.ShowSalesPage)
			{
				ExtDesk_TabPage extDesk_TabPage7 = CreateTabPage("Sales", 56340);
				if (InitialTabPageId == extDesk_TabPage7.TabPageId)
				{
					((TabControl)base.TabControl).SelectedTab = extDesk_TabPage7;
				}
				extDesk_TabPage7.RegisterIsDataPresent(IsDataPresent_Sales);
				// Sales subpages are added in a fixed order: order, order line, ticket, then the
				// legacy notion page.
				TabControlSales = extDesk_TabPage7.CreateTabControl();
				TabControlSales.DataPresentSupport = true;
				CreatePage_Sales_Order(TabControlSales);
				CreatePage_Sales_OrderLine(TabControlSales);
				CreatePage_Sales_Ticket(TabControlSales);
				CreatePage_Sales_Notion_Legacy(TabControlSales);
				TabControlSales.RegisterSelected(OnSelected_TabPage_Sales);
			}
			if (ShowPageGroup_Admin && Prefer.ShowAdminPage)
			{
				CreatePage_Admin(base.TabControl);
			}
			// The name, address, phone and contact labels are filled only after every page exists.
			SetNameLabel();
			SetAddressLabel();
			SetPhoneLabel();
			SetContactInfo();
			// For a reminder, the Logs tab is selected after all pages are created, overriding any
			// InitialTabPageId match; it needs both log fields set by the Logs block above.
			if (FlgDoReminder && TabpageLog != null && TabPageVoterLogs != null)
			{
				((TabControl)base.TabControl).SelectedTab = TabpageLog;
			}
			// The main tab control gets its selection handler at the start and its index-change
			// handler here, once all pages are in place.
			ctlContributorType.RegisterSelectedIndexChanged(OnSelectedIndexChanged_ContributorType);
			base.TabControl.RegisterSelectedIndexChanged(OnSelectedIndexChanged_TabPage);
			if (sqlvoter.RecordID == 0)
			{
				// A new record is titled from VoterTitle; a saved record is titled with the
				// voter's last, first and middle name.
				base.Text = "Create New " + context.@global.VoterTitle + " Record";
			}
			else
			{
				base.Text = sqlvoter.GetLastFirstMiddle();
			}
			// The label width is set after all pages have been built with this layout.
			layout.intLabelWidth = 100;
		}

		/// <summary>
		/// Fills the contributor-type list by ApplMode. Modes outside the two listed groups add
		/// nothing, and the list is not cleared first, so each call appends. Ids stay fixed while
		/// labels change with the logon committee's state; for example, id 3 reads "Other /
		/// Corporation" for CA and "Corporation" elsewhere. The first group reads
		/// sqlcommitteeLogon.State for every state check.
		/// </summary>
		public void PrepareControls_AddContributorTypes()
		{
			switch (((ExtCore.ExtCore_Global)context.@global).ApplMode)
			{
			case 43957:
			case 44182:
				ctlContributorType.Add("Individual", 1);
				ctlContributorType.Add("Candidate", 6);
				if (context.@global.sqlcommitteeLogon.State.Text.ToUpper() == "CA")
				{
					ctlContributorType.Add("Other / Corporation", 3);
				}
				else
				{
					ctlContributorType.Add("Corporation", 3);
				}
				ctlContributorType.Add("Family Member (Shares Financial Accounts with Candidate)", 5);
				ctlContributorType.Add("Multi Candidate Political Committee", 8);
				// Id 13 is added as "PAC" when the database name, compared in lower case, is
				// sampleclientdb, or as "Federal PAC" for a CO committee. Otherwise it is omitted.
				if (((ExtCore.ExtCore_SqlDatabase)((TrlCore.TrlCore_SqlTable)this.sqlvoter).sqldatabase).DatabaseNameProperty.ToLower() == "sampleclientdb")
				{
					ctlContributorType.Add("PAC", 13);
				}
				else if (context.@global.sqlcommitteeLogon.State.Text.ToUpper() == "CO")
				{
					ctlContributorType.Add("Federal PAC", 13);
				}
				ctlContributorType.Add("Partnership", 2);
				// Id 20 keeps the same value whether the CA or the general label is used.
				ctlContributorType.Add("Political Committee (Federal)", 4);
				if (context.@global.sqlcommitteeLogon.State.Text.ToUpper() == "CA")
				{
					ctlContributorType.Add("Recipient Committee (other than PTY or SCC) (Non-Federal)", 20);
				}
				else
				{
					ctlContributorType.Add("Political Committee (Non-Federal)", 20);
				}
				ctlContributorType.Add("Regular Party Political Committee", 7);
				// Ids 100 and 101 are CO-only additions.
				if (context.@global.sqlcommitteeLogon.State.Text.ToUpper() == "CO")
				{
					ctlContributorType.Add("Union", 100);
					ctlContributorType.Add("Trade Group", 101);
				}
				// Id 102 appears only for committees in CA, CO or NC.
				if (context.@global.sqlcommitteeLogon.State.Text.ToUpper() == "CA" || context.@global.sqlcommitteeLogon.State.Text.ToUpper() == "CO" || context.@global.sqlcommitteeLogon.State.Text.ToUpper() == "NC")
				{
					ctlContributorType.Add("Small Contributor Committee", 102);
				}
				break;
			// This group always adds ids 1, 3 and 11, and adds id 13 only for the sampleclientdb
			// database.
			case 43958:
			case 44184:
				ctlContributorType.Add("Individual", 1);
				ctlContributorType.Add("Corporation", 3);
				ctlContributorType.Add("Foundation", 11);
				if (((ExtCore.ExtCore_SqlDatabase)((TrlCore.TrlCore_SqlTable)this.sqlvoter).sqldatabase).DatabaseNameProperty.ToLower() == "sampleclientdb")
				{
					ctlContributorType.Add("PAC", 13);
				}
				break;
			}
		}

		/// <summary>
		/// Reloads the global candidate table and fills the candidate combo. Two fixed entries come
		/// first, id -1 "(add to list)" and id 0 "(none)", followed by one entry per table row.
		/// Existing items are not cleared. BeginUpdate pauses redrawing, and the finally block
		/// resumes it even if reading a row throws. SetIndex_Id is then called with 0, the id of
		/// the "(none)" entry.
		/// </summary>
		public void PrepareControls_Candidates()
		{
			context.@global.GetCandidates();
			((ComboBox)(object)ctlCandidateX).BeginUpdate();
			try
			{
				ctlCandidateX.Add("(add to list)", -1);
				ctlCandidateX.Add("(none)", 0);
				// Each row is loaded into the shared sqlcandidate fields by GetData(i) before they
				// are read, so those fields change as the loop advances.
				for (int i = 0; i < ((ExtCore.ExtCore_SqlTable)context.@global.sqlcandidate).dtable.Rows.Count; i++)
				{
					((ExtCore.ExtCore_SqlTable)context.@global.sqlcandidate).GetData(i);
					// Entries show "filer id - name"; for example, filer "C123" and name "Doe,
					// Jane" become "C123 - Doe, Jane", keyed by CandidateXId.
					ctlCandidateX.Add(context.@global.sqlcandidate.CandidateFilerId.Text + " - " + context.@global.sqlcandidate.LastFirstMiddleName.Text, context.@global.sqlcandidate.CandidateXId.Data);
				}
			}
			finally
			{
				((ComboBox)(object)ctlCandidateX).EndUpdate();
			}
			ctlCandidateX.SetIndex_Id(0);
		}
	}
}
