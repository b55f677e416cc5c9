using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// Contribution search list: contributions joined to their donor, with totals, prints,
	/// exports, thank-you letters and the mass changes on the included rows.
	/// </summary>
	public class TrlDesk_List_Contribution : TrlDesk_Panel_List
	{
		public TrlCore_SqlTable_Contribution sqlcontribution { get; set; }
		public TrlCore_SqlTable_Voter sqlvoter { get; set; }

		/// <summary>
		/// Taken from the contribution table in the constructor, so callers can set its options
		/// (InitialDateSelection, IsThankYouGenerator) before the list is launched.
		/// </summary>
		public TrlDesk_Search_Contribution Searchcontribution;

		public TrlDesk_List_Contribution(TrlCore_Context context) : base(context)
		{
			sqlcontribution = new TrlCore_SqlTable_Contribution(context);
			sqlcontribution.JoinSearchTables();
			sqlvoter = sqlcontribution.sqlvoter;
			sqlvoter.LinksEnabled = true;

			ShowNewButton = false;
			EnableMenuFile = true;
			EnableMenuFileInternal = true;
			ShowIncludeColumn = true;
			AllowExport = context.global.AllowExport;
			LoadDataGridAtStartup = false;
			ShowSummary_All = true;
			AllowEdit = true;

			Searchcontribution = (TrlDesk_Search_Contribution)sqlcontribution.GetSearch();
			sqlcontribution.search = Searchcontribution;
			sqltable = sqlcontribution;

			TreeNodeImage = ExtDesk_Icon.cash_16;

			LaunchTitle = "Contribution List";
			LaunchProgressMessage = "Preparing contribution list...";
		}

		public static void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			TrlDesk_List_Contribution panellist = new TrlDesk_List_Contribution(context);
			panellist.formCreator = (ExtDesk_Form)sender;
			panellist.LaunchAsMDIForm(true, null);
		}

		/// <summary>
		/// Opens the list as the thank-you letter generator: the search starts on contributions
		/// whose letter has not been sent.
		/// </summary>
		public static void Launch_ThankYou(object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)sender.GetContext();
			TrlDesk_List_Contribution panellist = new TrlDesk_List_Contribution(context);
			panellist.Searchcontribution.IsThankYouGenerator = true;
			panellist.LaunchTitle = "Thank You Letter - Contributions";
			panellist.formCreator = (ExtDesk_Form)sender;
			panellist.LaunchAsMDIForm(true, null);
		}

		/// <summary>
		/// Makes a small panel for the dashboard.
		/// </summary>
		public static async Task<ExtDesk_Panel_Form> GetDashboardInstance(ExtCore_Context context)
		{
			TrlDesk_List_Contribution formlistcontribution = new TrlDesk_List_Contribution((TrlCore_Context)context);
			formlistcontribution.DashboardHosting = true;
			formlistcontribution.Prepare();
			formlistcontribution.Size = new Size(620, 200);
			return formlistcontribution;
		}

		/// <summary>
		/// Adds a row for a contribution just created elsewhere (returned check, reattribution,
		/// redesignation) without reloading the list.
		/// </summary>
		public void AddRowFromMemory(TrlCore_SqlTable_Contribution sqlcontributionSource, TrlCore_SqlTable_Voter sqlvoterSource, string strCommitteeName)
		{
			sqlcontribution.SqlInitialize();
			sqlcontribution.Include.Data = true;
			sqlcontribution.CopySelected(sqlcontributionSource, true, true);
			if (sqlvoterSource != null) sqlvoter.CopySelected(sqlvoterSource, true, true);
			if (sqlcontribution.sqldatabase.MultipleNonAffiliatedCommittees) sqlcontribution.sqlcommittee.CommitteeName.Text = strCommitteeName;
			sqlcontribution.CreateDataRow();
			sqlcontribution.drow.AcceptChanges();

			DataGridUnit.PrepareSummaryGrid_Calculate();
		}

		// ===============================
		// Print and export
		// ===============================

		public override void ActionPrint()
		{
			int type;
			string s;

			if (sqlcontribution.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyContributionListError(context);
				return;
			}

			TrlDesk_Compact_ReportType_Contributions compactreporttype = new TrlDesk_Compact_ReportType_Contributions(context, formContainer);
			compactreporttype.LaunchAsModalDialog();
			try
			{
				if (compactreporttype.DialogResult != DialogResult.OK) return;
				type = compactreporttype.ctlListBox.GetId();
				s = "Contribution Print -" + compactreporttype.ctlListBox.Text + "/nRecords:" + sqlcontribution.ViewRowCount.ToString();
			}
			finally
			{
				compactreporttype.FreeResources();
			}

			if (CreateCommentTransaction(s) != SqlResult.OK) return;

			switch (type)
			{
				case 8370:
					TrlDesk_Print_Contribution_ByCounty_Simple print_bycounty = new TrlDesk_Print_Contribution_ByCounty_Simple(context);
					print_bycounty.sqlcontribution.strWhere = sqlcontribution.strWhereUsedForLoad;
					print_bycounty.formParent = formContainer;
					print_bycounty.PreviewBeforePrinting = formContainer.PreviewBeforePrinting;
					print_bycounty.Launch();
					break;

				case 9084:
					TrlDesk_Print_Contribution_ByElection_Simple print_byelection = new TrlDesk_Print_Contribution_ByElection_Simple(context);
					print_byelection.sqlcontribution.strWhere = sqlcontribution.strWhereUsedForLoad;
					print_byelection.formParent = formContainer;
					print_byelection.PreviewBeforePrinting = formContainer.PreviewBeforePrinting;
					print_byelection.Launch();
					break;

				case 8253:
					TrlDesk_Print_Contribution_ByVoter_Simple print_byvoter = new TrlDesk_Print_Contribution_ByVoter_Simple(context);
					print_byvoter.sqlcontribution.strWhere = sqlcontribution.strWhereUsedForLoad;
					print_byvoter.formParent = formContainer;
					print_byvoter.PreviewBeforePrinting = formContainer.PreviewBeforePrinting;
					print_byvoter.Launch();
					break;

				case 6944:
					TrlDesk_Print_VoterFundraiseList print_fundraiselist = new TrlDesk_Print_VoterFundraiseList(context);
					print_fundraiselist.sqlcontribution = sqlcontribution;
					print_fundraiselist.sqlvoter = sqlvoter;
					print_fundraiselist.formParent = formContainer;
					print_fundraiselist.PreviewBeforePrinting = formContainer.PreviewBeforePrinting;
					print_fundraiselist.Launch();
					break;

				case 12714:
					TrlDesk_PrintDoc_Barcode_Contribution.Launch(context, formContainer, sqlcontribution);
					break;

				case 10092:
					OnClick_PrintLabels(this, new EventArgs());
					break;

				default:
					MessageBox.Show("Unexpected report type selection, report id = " + type.ToString());
					break;
			}
		}

		public override void ActionPrintPreview()
		{
			formContainer.PreviewBeforePrinting = true;
			try
			{
				ActionPrint();
			}
			finally
			{
				formContainer.PreviewBeforePrinting = false;
			}
		}

		public override void ActionExport()
		{
			int intExportID;

			if (sqlcontribution.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyContributionListError(context);
				return;
			}

			TrlDesk_Compact_ExportType_Contribution subform = new TrlDesk_Compact_ExportType_Contribution(context, formContainer);
			subform.LaunchAsModalDialog();
			try
			{
				if (subform.DialogResult != DialogResult.OK) return;
				intExportID = subform.ctlExportType.GetId();
			}
			finally
			{
				subform.FreeResources();
			}

			switch (intExportID)
			{
				case (int)ExportClassIds.Contribution_MinnFinance2002:
					TrlDesk_Export_Contribution_MinnFinance2002 export_minnfinance = new TrlDesk_Export_Contribution_MinnFinance2002(context);
					export_minnfinance.sqlcontribution = sqlcontribution;
					export_minnfinance.Launch();
					break;

				case (int)ExportClassIds.Contribution_General:
					TrlDesk_Export_Contribution_General export_general = new TrlDesk_Export_Contribution_General(context);
					export_general.sqlcontribution = sqlcontribution;
					export_general.Launch();
					break;

				case (int)ExportClassIds.Contribution_FloridaFinance:
					TrlDesk_Export_Contribution_FloridaFinance export_floridafinance = new TrlDesk_Export_Contribution_FloridaFinance(context);
					export_floridafinance.sqlcontribution = sqlcontribution;
					export_floridafinance.Launch();
					break;

				default:
					MessageBox.Show("Unexpected export type selection, export id = " + intExportID.ToString());
					break;
			}
		}

		public void OnClick_PrintLabels(object sender, EventArgs evArgs)
		{
			if (sqlcontribution.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyContributionListError(context);
				return;
			}

			TrlDesk_Compact_PrintContributionLabels compact = new TrlDesk_Compact_PrintContributionLabels(context, this);
			compact.sqlcontribution = sqlcontribution;
			compact.FrmParent = formContainer;
			compact.LaunchAsModalDialog();
			compact.FreeResources();
		}

		// ===============================
		// Thank-you letters
		// ===============================

		public void OnClick_WriteThankYouLetter(object sender, EventArgs evArgs)
		{
			if (sqlcontribution.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyContributionListError(context);
				return;
			}

			TrlDesk_Card_Letter docwriter = new TrlDesk_Card_Letter(context, formContainer, sqlcontribution);
			docwriter.StrTransactionLogDescription = "Contributions - Thank You Letter: " + sqlcontribution.ViewRowCount.ToString() + " " + context.global.VoterTitlePlural;

			sqlcontribution.EnsureDataPresentOpen();
			sqlcontribution.EnsureSelected_MergeFields();
			sqlcontribution.EnsureDataPresentClose();
			if (sqlcontribution.EnsureDataPresentCancelled) return;

			docwriter.MapFields_Contribution(sqlcontribution);
			docwriter.Launch(formContainer);
		}

		/// <summary>
		/// Marks the thank-you letter as sent, with today's date, on every included row that does
		/// not have it yet; one audited transaction per row.
		/// </summary>
		public void OnClick_SetThankYouSent(object sender, EventArgs evArgs)
		{
			if (sqlcontribution.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyContributionListError(context);
				return;
			}

			if (ExtDesk_MessageBox.VerifyIntent(this, "This will set the thank-you letter sent flag for all included contributions in the current list.") != DialogResult.OK) return;

			sqlcontribution.EnsureDataPresentOpen();
			sqlcontribution.EnsureSelected(sqlcontribution.ContributionId);
			sqlcontribution.EnsureSelected(sqlcontribution.ThankYouLetterSent);
			sqlcontribution.EnsureSelected(sqlcontribution.ThankYouLetterSentDate);
			sqlcontribution.EnsureDataPresentClose();
			if (sqlcontribution.EnsureDataPresentCancelled) return;

			int intCount = UpdateIncludedRows("Set thank-you letter sent: ", delegate
			{
				if (sqlcontribution.ThankYouLetterSent.Data) return;
				sqlcontribution.ThankYouLetterSent.Data = true;
				sqlcontribution.ThankYouLetterSentDate.Data = DateTime.Today;
			});

			MessageBox.Show("Operation complete - " + intCount.ToString() + " contributions updated.");
		}

		// ===============================
		// Mass changes on included rows
		// ===============================

		/// <summary>
		/// Walks the included rows of the view; for each row the change is applied to the loaded
		/// descriptors, and a row that is then modified is written in its own audit transaction.
		/// Returns the number of rows written.
		/// </summary>
		public int UpdateIncludedRows(string strDescription, Action actionChange)
		{
			ExtCore_SqlConn sqlconnUpdate = null;
			int intCount = 0;

			ProgressOpen(sqlcontribution.ViewRowCount);
			try
			{
				for (int intRowLoop = 0; intRowLoop < sqlcontribution.ViewRowCount; intRowLoop++)
				{
					sqlcontribution.GetDataThruView(intRowLoop);
					ProgressStep();
					if (ProgressCancel) break;
					if (!sqlcontribution.RowIncluded) continue;

					ProgressMessage("Updating -- " + intRowLoop.ToString() + " contributions processed, " + intCount.ToString() + " updates occurred.");

					actionChange();

					if (sqlcontribution.IsModified())
					{
						sqlcontribution.BeginAuditTran(ref sqlconnUpdate, sqlcontribution.TableId, sqlcontribution.ContributionId.Data, strDescription + sqlcontribution.GetDescription());
						sqlcontribution.SqlUpdate(sqlconnUpdate, sqlcontribution.ContributionId.Data);
						sqlcontribution.CommitAuditTran(ref sqlconnUpdate);
						sqlcontribution.SetData();
						sqlcontribution.drow.AcceptChanges();
						intCount++;
					}
				}
			}
			finally
			{
				ProgressClose();
			}

			DataGridUnit.PrepareSummaryGrid_Calculate();
			return intCount;
		}

		/// <summary>
		/// Empty list check, the user's consent, and the columns the change reads; false stops the
		/// change.
		/// </summary>
		public bool PrepareMassChange(string strWhat, params ExtCore_DescObj[] descobjsNeeded)
		{
			if (sqlcontribution.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyContributionListError(context);
				return false;
			}

			if (ExtDesk_MessageBox.VerifyIntent(this, "The " + strWhat + " of all included contributions in the current list will be CHANGED.  Do you wish to proceed?") != DialogResult.OK) return false;

			sqlcontribution.EnsureDataPresentOpen();
			sqlcontribution.EnsureSelected(sqlcontribution.ContributionId);
			foreach (ExtCore_DescObj descobj in descobjsNeeded) sqlcontribution.EnsureSelected(descobj);
			sqlcontribution.EnsureDataPresentClose();
			return !sqlcontribution.EnsureDataPresentCancelled;
		}

		public void OnClick_ChangeBatchCode(object sender, EventArgs evArgs)
		{
			string strBatchCode;

			if (!PrepareMassChange("batch code", sqlcontribution.BatchCode)) return;

			TrlDesk_Compact_Contribution_BatchCodeChange compact = new TrlDesk_Compact_Contribution_BatchCodeChange(context, this);
			compact.LaunchAsModalDialog();
			try
			{
				if (compact.DialogResult != DialogResult.OK) return;
				strBatchCode = compact.ctlBatchCodeText.Text;
			}
			finally
			{
				compact.FreeResources();
			}

			int intCount = UpdateIncludedRows("Update batch code for contribution: ", delegate { sqlcontribution.BatchCode.AssignIfDifferent_Truncate(strBatchCode); });
			MessageBox.Show("Update batch code operation complete, " + intCount.ToString() + " contributions updated.");
		}

		public void OnClick_ChangeCommittee(object sender, EventArgs evArgs)
		{
			int intCommitteeId;
			string strCommitteeName;

			if (!PrepareMassChange("committee", sqlcontribution.CommitteeId)) return;

			TrlDesk_Compact_Contribution_CommitteeChange compact = new TrlDesk_Compact_Contribution_CommitteeChange(context, this);
			compact.LaunchAsModalDialog();
			try
			{
				if (compact.DialogResult != DialogResult.OK) return;
				intCommitteeId = compact.ctlCommittee.GetId();
				strCommitteeName = compact.ctlCommittee.GetText();
			}
			finally
			{
				compact.FreeResources();
			}

			bool flgShowName = sqlcontribution.sqldatabase.MultipleNonAffiliatedCommittees;
			int intCount = UpdateIncludedRows("Update committee for contribution: ", delegate
			{
				sqlcontribution.CommitteeId.AssignIfDifferent(intCommitteeId);
				if (flgShowName && sqlcontribution.IsModified()) sqlcontribution.sqlcommittee.CommitteeName.Text = strCommitteeName;
			});
			MessageBox.Show("Update committee operation complete, " + intCount.ToString() + " contributions updated.");
		}

		public void OnClick_ChangeElection(object sender, EventArgs evArgs)
		{
			int intElectionId;

			if (!PrepareMassChange(context.global.GetElectionLabel().ToLower(), sqlcontribution.ElectionId)) return;

			TrlDesk_Compact_Contribution_ElectionChange compact = new TrlDesk_Compact_Contribution_ElectionChange(context, this);
			compact.LaunchAsModalDialog();
			try
			{
				if (compact.DialogResult != DialogResult.OK) return;
				intElectionId = compact.ctlPaymentElection.GetId();
			}
			finally
			{
				compact.FreeResources();
			}

			int intCount = UpdateIncludedRows("Update " + context.global.GetElectionLabel().ToLower() + " for contribution: ", delegate { sqlcontribution.ElectionId.AssignIfDifferent(intElectionId); });
			MessageBox.Show("Update " + context.global.GetElectionLabel().ToLower() + " operation complete, " + intCount.ToString() + " contributions updated.");
		}

		public void OnClick_ChangeEvent(object sender, EventArgs evArgs)
		{
			int intEventId;

			if (!PrepareMassChange("event", sqlcontribution.EventId)) return;

			TrlDesk_Compact_Contribution_EventChange compact = new TrlDesk_Compact_Contribution_EventChange(context, this);
			compact.LaunchAsModalDialog();
			try
			{
				if (compact.DialogResult != DialogResult.OK) return;
				intEventId = compact.ctlEvent.GetId();
			}
			finally
			{
				compact.FreeResources();
			}

			// "(clear)" has id 0 and removes the event from the contribution.
			int intCount = UpdateIncludedRows("Update event for contribution: ", delegate { sqlcontribution.EventId.AssignNullIfZero(intEventId); });
			MessageBox.Show("Update event operation complete, " + intCount.ToString() + " contributions updated.");
		}

		public void OnClick_ChangePaymentMethod(object sender, EventArgs evArgs)
		{
			int intPaymentMethodId;

			if (!PrepareMassChange("payment method", sqlcontribution.PaymentMethodId)) return;

			TrlDesk_Compact_Contribution_PaymentTypeChange compact = new TrlDesk_Compact_Contribution_PaymentTypeChange(context, this);
			compact.LaunchAsModalDialog();
			try
			{
				if (compact.DialogResult != DialogResult.OK) return;
				intPaymentMethodId = compact.ctlPaymentMethod.GetId();
			}
			finally
			{
				compact.FreeResources();
			}

			int intCount = UpdateIncludedRows("Update payment method for contribution: ", delegate { sqlcontribution.PaymentMethodId.AssignIfDifferent(intPaymentMethodId); });
			MessageBox.Show("Update payment method operation complete, " + intCount.ToString() + " contributions updated.");
		}

		/// <summary>
		/// Allocates the whole amount of each included contribution to one fund, replacing its
		/// earlier allocations.
		/// </summary>
		public void OnClick_ChangeFund(object sender, EventArgs evArgs)
		{
			int intFundId;
			int intCount = 0;
			ExtCore_SqlConn sqlconnUpdate = null;

			if (!PrepareMassChange("allocation fund", sqlcontribution.Amount)) return;

			TrlDesk_Compact_Contribution_FundChange compact = new TrlDesk_Compact_Contribution_FundChange(context, this);
			compact.LaunchAsModalDialog();
			try
			{
				if (compact.DialogResult != DialogResult.OK) return;
				intFundId = compact.ctlFund.GetId();
			}
			finally
			{
				compact.FreeResources();
			}

			TrlCore_SqlTable_ContributionAllocation sqlcontributionallocation = new TrlCore_SqlTable_ContributionAllocation(context);

			ProgressOpen(sqlcontribution.ViewRowCount);
			try
			{
				for (int intRowLoop = 0; intRowLoop < sqlcontribution.ViewRowCount; intRowLoop++)
				{
					sqlcontribution.GetDataThruView(intRowLoop);
					ProgressStep();
					if (ProgressCancel) break;
					if (!sqlcontribution.RowIncluded) continue;

					sqlcontribution.BeginAuditTran(ref sqlconnUpdate, sqlcontribution.TableId, sqlcontribution.ContributionId.Data, "Update allocation fund for contribution: " + sqlcontribution.GetDescription());

					sqlcontributionallocation.AltWhere(sqlcontributionallocation.ContributionId, "=", sqlcontribution.ContributionId.Data);
					sqlcontributionallocation.SqlDelete(sqlconnUpdate);

					sqlcontributionallocation.Clear();
					sqlcontributionallocation.SelectAll();
					sqlcontributionallocation.ContributionId.Data = sqlcontribution.ContributionId.Data;
					sqlcontributionallocation.FundId.Data = intFundId;
					sqlcontributionallocation.Amount.Data = sqlcontribution.Amount.Data;
					sqlcontributionallocation.SqlInsert(sqlconnUpdate);

					sqlcontribution.CommitAuditTran(ref sqlconnUpdate);
					intCount++;
				}
			}
			finally
			{
				ProgressClose();
			}

			MessageBox.Show("Update allocation fund operation complete, " + intCount.ToString() + " contributions updated.");
		}

		/// <summary>
		/// Tax-deductible amount of the loaded contribution when set by fund: the amount less
		/// what is allocated to non-tax-deductible funds.
		/// </summary>
		public decimal GetTaxDeductibleAmountByFund(TrlCore_SqlTable_ContributionAllocation sqlcontributionallocation)
		{
			decimal decAmount = sqlcontribution.Amount.Data;

			sqlcontributionallocation.LoadRowsForContribution(null, sqlcontribution.ContributionId.Data);
			for (int i = 0; i < sqlcontributionallocation.dtable.Rows.Count; i++)
			{
				sqlcontributionallocation.GetData(i);
				for (int j = 0; j < context.global.sqlfund.dtable.Rows.Count; j++)
				{
					context.global.sqlfund.GetData(j);
					if (context.global.sqlfund.FundId.Data == sqlcontributionallocation.FundId.Data)
					{
						if (context.global.sqlfund.NonTaxDeductible.Data) decAmount -= sqlcontributionallocation.Amount.Data;
						break;
					}
				}
			}
			return decAmount;
		}

		public void OnClick_SetTaxableAmount(object sender, EventArgs evArgs)
		{
			bool flgByFund, flgZero, flgPercent;
			decimal decPercent;

			if (!PrepareMassChange("tax deductible amount", sqlcontribution.Amount, sqlcontribution.AmountTaxDeductible)) return;

			TrlDesk_Compact_Contribution_SetTaxableAmount compact = new TrlDesk_Compact_Contribution_SetTaxableAmount(context, this);
			compact.LaunchAsModalDialog();
			try
			{
				if (compact.DialogResult != DialogResult.OK) return;
				flgByFund = compact.ctlSetDeductibilityByFund != null && compact.ctlSetDeductibilityByFund.Checked;
				flgZero = compact.ctlRadioButtonZero.Checked;
				flgPercent = compact.ctlRadioButtonPercent.Checked;
				decPercent = compact.ctlUpDownPercent.Value;
			}
			finally
			{
				compact.FreeResources();
			}

			TrlCore_SqlTable_ContributionAllocation sqlcontributionallocation = new TrlCore_SqlTable_ContributionAllocation(context);

			int intCount = UpdateIncludedRows("Set tax deductible amount for contribution: ", delegate
			{
				decimal decAmount = sqlcontribution.Amount.Data;
				if (flgByFund) decAmount = GetTaxDeductibleAmountByFund(sqlcontributionallocation);
				else if (flgZero) decAmount = 0;
				else if (flgPercent) decAmount = Math.Round(decAmount * decPercent / 100, 2);
				sqlcontribution.AmountTaxDeductible.AssignIfDifferent(decAmount);
			});
			MessageBox.Show("Set tax deductible amount operation complete, " + intCount.ToString() + " contributions updated.");
		}

		/// <summary>
		/// Links the included contributions, as partnership attributions, to the organization's
		/// contribution whose id is entered.
		/// </summary>
		public void OnClick_LinkPartnerContributions(object sender, EventArgs evArgs)
		{
			int intPartnerCtrId;
			string strMemoText;
			bool flgForceItemize;

			if (!PrepareMassChange("partnership link", sqlcontribution.PartnerCtrId, sqlcontribution.MemoText, sqlcontribution.ForceItemization)) return;

			TrlDesk_Compact_Contribution_LinkPartnerContribs compact = new TrlDesk_Compact_Contribution_LinkPartnerContribs(context, this);
			compact.LaunchAsModalDialog();
			try
			{
				if (compact.DialogResult != DialogResult.OK) return;
				if (!int.TryParse(compact.ctlContributionIDToLinkTo.Text.Trim(), out intPartnerCtrId) || intPartnerCtrId <= 0)
				{
					ExtDesk_MessageBox.DisplayError(this, "The contribution ID of the organization donation is not valid.");
					return;
				}
				strMemoText = compact.ctlMemoText.Text;
				flgForceItemize = compact.ctlForceItemizeFlg.Checked;
			}
			finally
			{
				compact.FreeResources();
			}

			int intCount = UpdateIncludedRows("Link partnership contribution: ", delegate
			{
				if (sqlcontribution.ContributionId.Data == intPartnerCtrId) return;
				sqlcontribution.PartnerCtrId.AssignIfDifferent(intPartnerCtrId);
				sqlcontribution.MemoText.AssignIfDifferent_Truncate(strMemoText);
				if (flgForceItemize) sqlcontribution.ForceItemization.AssignIfDifferent(true);
			});
			MessageBox.Show("Link partnership operation complete, " + intCount.ToString() + " contributions updated.");
		}

		// ===============================
		// Overridden form control
		// ===============================

		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			SetWindowTitle(Searchcontribution.IsThankYouGenerator ? "Thank You Letter - Contributions" : "Contributions");
		}

		public override void PrepareGrid()
		{
		}

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
			if (!context.global.AllowUpdate_Contribution) return;

			menuedit.Add("Change Batch Code...", OnClick_ChangeBatchCode);
			menuedit.Add("Change " + context.global.GetCommitteeLabel() + "...", OnClick_ChangeCommittee);
			menuedit.Add("Change " + context.global.GetElectionLabel() + "...", OnClick_ChangeElection);
			menuedit.Add("Change Event...", OnClick_ChangeEvent);
			menuedit.Add("Change Allocation Fund...", OnClick_ChangeFund);
			menuedit.Add("Change Payment Method...", OnClick_ChangePaymentMethod);
			menuedit.Add("Set Tax Deductible Amount...", OnClick_SetTaxableAmount);
			menuedit.Add("Link Partnership Contributions...", OnClick_LinkPartnerContributions);
		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			menufile.Add("Write Thank You Letter...", OnClick_WriteThankYouLetter);
			menufile.Add("Set Thank You Letter Sent Flag...", OnClick_SetThankYouSent);
			menufile.Add("Print Address Labels (Use Avery 5160) ...", OnClick_PrintLabels);
			menufile.Add("Export...", "Export data to file", ExtDesk_Icon.export16, new EventHandler(OnClickExport));
			menufile.Add("Print Preview...", "Preview data before printing", ExtDesk_Icon.print_preview16, new EventHandler(OnClickPrintPreview));
			menufile.Add("Print...", "Print data", ExtDesk_Icon.print16, new EventHandler(OnClickPrint));
		}

		public override void PrepareToolStrip_User(ExtDesk_ToolStrip toolstrip)
		{
		}

		public override void SetHeading()
		{
			sqlcontribution.formOwner = (ExtCore_IForm)formContainer;

			DeleteAllColumns();

			CreateIncludeColumn();
			CreateLinkColumn(sqlcontribution.ContributionId, "Contr ID", 60);
			CreateTextBoxColumn_Date(sqlcontribution.ContributionDate, "Date");
			CreateLinkColumn(sqlvoter.ContactId, context.global.VoterTitle + " ID", 1);
			CreateLinkColumn(sqlvoter.LastName, "Last Name", 80);
			CreateLinkColumn(sqlvoter.FirstName, "First Name", 80);
			CreateLinkColumn(sqlvoter.MiddleName, "MI", 19);
			FreezeColumn();

			CreateTextBoxColumn_Format2(sqlcontribution.Amount, "Amount", 80);
			ActivateSummary_Total();
			CreateTextBoxColumn_Format2(sqlcontribution.AmountAfterRefunds, "Amount After Refunds", 80);
			ActivateSummary_Total();
			CreateTextBoxColumn_Format2(sqlcontribution.AmountTaxDeductible, "Tax Deductible", 80);
			ActivateSummary_Total();

			if (sqlcontribution.sqldatabase.MultipleNonAffiliatedCommittees) CreateTextBoxColumn(sqlcontribution.sqlcommittee.CommitteeName, context.global.GetCommitteeLabel(), 160);

			CreateTextBoxColumn(sqlcontribution.CheckNumber, "Check Number", 60);
			CreateTextBoxColumn(sqlcontribution.BatchCode, "Batch Code", 80);
			CreateCheckBoxColumn(sqlcontribution.ThankYouLetterSent, "Thank You Sent", 40);
			CreateTextBoxColumn_Date(sqlcontribution.ThankYouLetterSentDate, "Date Thanked");
		}

		public override void SetSqlSelect()
		{
			SelectClear();

			SelectColumn(sqlcontribution.Include);
			SelectColumn(sqlcontribution.ContributionId);
			SelectColumn(sqlcontribution.ContributionDate);
			SelectColumn(sqlcontribution.ContactId);
			SelectColumn(sqlcontribution.Amount);
			SelectColumn(sqlcontribution.AmountAfterRefunds);
			SelectColumn(sqlcontribution.AmountTaxDeductible);
			SelectColumn(sqlcontribution.CommitteeId);
			if (sqlcontribution.sqldatabase.MultipleNonAffiliatedCommittees) SelectColumn(sqlcontribution.sqlcommittee.CommitteeName);
			SelectColumn(sqlcontribution.CheckNumber);
			SelectColumn(sqlcontribution.BatchCode);
			SelectColumn(sqlcontribution.ThankYouLetterSent);
			SelectColumn(sqlcontribution.ThankYouLetterSentDate);

			SelectColumn(sqlvoter.ContactId);
			SelectColumn(sqlvoter.LastName);
			SelectColumn(sqlvoter.FirstName);
			SelectColumn(sqlvoter.MiddleName);
		}

		public override void SetSqlWhere()
		{
			TrlCore_SqlTable_User tempsqluserlogon = context.global.sqluserLogon;

			if (DisableSearch) return;

			string strWork = GetSql();

			if (tempsqluserlogon.ApplyUserFilter.Data)
				strWork = ExtCore_SqlTable.StringFromAnd(context, TrlCore_SqlTable_Voter.GetUserFilter_Static(context, sqlcontribution.ContactId.SqlColName), strWork);

			sqlcontribution.strWhere = strWork;
		}
	}
}
