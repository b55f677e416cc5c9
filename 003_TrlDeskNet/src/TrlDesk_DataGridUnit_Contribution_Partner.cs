/*
 * Shows the partner shares of a partnership contribution as a grid of separate contribution rows,
 * each with a share percentage and a share amount, and totals both columns. Cards for new and
 * existing shares report changes back through OnRecordCreated, OnRecordUpdated and
 * OnRecordDeleted. Those callbacks change sqlcontributionPartner in memory and then pass the event
 * on to this grid's own listeners. The owner must set sqlcontributionOwner and
 * sqlcontributionPartner before Prepare runs, and ActionRefresh reloads the rows tied to the
 * owner's ContributionId.
 */
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
	{
	public class TrlDesk_DataGridUnit_Contribution_Partner: TrlDesk_DataGridUnit
		{
		public TrlDesk_Card_Contribution_Partner cardContributionPartner;
		public TrlDesk_List_Contribution listContribution;
		public TrlCore_SqlTable_Contribution sqlcontributionOwner;
		public TrlCore_SqlTable_Contribution sqlcontributionPartner;
		public TrlCore_SqlTable_Voter sqlvoter;
		/// <summary>
		/// Set only by InheritReadOnlyState and never cleared; it is passed to every card opened by
		/// OnOpenExisting.
		/// </summary>
		private bool inheritedReadOnly;
		public TrlDesk_DataGridUnit_Contribution_Partner(TrlCore_Context context)
			: base(context)
			{
			ShowToolStrip = true;
			ShowNewButton = true;
			ShowIncludeColumn = true;
			ShowSortFilterFormatButtons = false;
			ShowPivotButton = false;
			ShowSummary = true;
			AllowFormatSave = true;
			ShowRefreshButton = true;
			MinimumColumnHeadersHeight = 34;
			}
		public override void ActionNew()
			{
			// An unsaved owner has ContributionId 0, so there is no id to attach a share to, and
			// the user is asked to save first.
			if (sqlcontributionOwner.ContributionId.Data == 0)
			   {
			   ExtDesk_MessageBox.DisplayInputRequest(this, "Please save the partnership contribution record before attempting to specify the partner shares.");
			   return;
			   }

			TrlDesk_Card_Contribution_Partner card = new TrlDesk_Card_Contribution_Partner(context,this,sqlcontributionOwner);
			card.gridPartner = this;

			// The new row is added by OnRecordCreated when the card reports it, not after the
			// dialog closes.
			card.RegisterRecordCreated(OnRecordCreated);
			card.LaunchAsModalDialog();
			try
			   {
			   if (card.DialogResult != DialogResult.OK)
				  return;
			   }
			finally
			   {
			   card.FreeResources();
			   }
			}                                       //end of ActionNew
		public override void ActionRefresh()
			{
			// Clears the table and rebuilds its select list, checking the columns before and
			// after. A loader card then fills it with rows matched on the owner's id through the
			// column named in StrIdCol.
			sqlcontributionPartner.SqlClear();
			sqlcontributionPartner.VerifyColumnsInSyncWithDescriptors();
			sqlcontributionPartner.SelectRebuild();
			sqlcontributionPartner.VerifyColumnsInSyncWithDescriptors();
			TrlDesk_Compact_LoadContributions carddisplaygen = new TrlDesk_Compact_LoadContributions(context, this);
			carddisplaygen.IntId = sqlcontributionOwner.ContributionId.Data;
			carddisplaygen.StrIdCol = "CL011198";
			carddisplaygen.sqlcontribution = sqlcontributionPartner;
			carddisplaygen.LaunchAsModalDialog();
			carddisplaygen.FreeResources();
			SetAutoSizeRowsAsAppropriate();
			PrepareSummaryGrid_Refresh();
			SetCaptionText("Partners");
			} //end of ActionRefresh override
		public void InheritReadOnlyState(bool flgReadOnlyParent)
			{
			if (flgReadOnlyParent)
				{
				inheritedReadOnly = true;
				SetEnableState_NewButton(false);
				}
			}
		/// <summary>
		/// Link handler for the ID column, where intId is the row's ContributionId; the card gets
		/// the inherited read-only state and reports updates and deletes back to this grid.
		/// </summary>
		public void OnOpenExisting(int introw, int intId)
			{
			cardContributionPartner = new TrlDesk_Card_Contribution_Partner(context, this, sqlcontributionOwner);
			cardContributionPartner.RecordID = intId;
			cardContributionPartner.ReadOnlyFlag = inheritedReadOnly;
			cardContributionPartner.RegisterRecordDeleted(OnRecordDeleted);
			cardContributionPartner.RegisterRecordUpdated(OnRecordUpdated);
			cardContributionPartner.LaunchAsModalDialog();
			cardContributionPartner.FreeResources();
			}
		public void OnRecordCreated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
			{
			bool flgModified = false;

			// The callback must receive the card's own table and not this grid's, because the
			// card's fields are copied into the grid's buffer; the update and delete callbacks
			// make the same check.
			if (sqltable == sqlcontributionPartner)
				throw new ExtCore_Exception();

			sqlcontributionPartner.SqlInitialize();
			sqlcontributionPartner.CopySelectedIfDifferent(sqltable, false, ref flgModified);

			TrlCore_SqlTable_Contribution contribution = sqltable as TrlCore_SqlTable_Contribution;
			// Voter fields are copied separately; the row is then marked included, appended, and
			// located through the view by its ContributionId so the grid can move to it.
			sqlcontributionPartner.sqlvoter.CopySelectedIfDifferent(contribution.sqlvoter, false, ref flgModified);
			sqlcontributionPartner.Include.Data = true;
			sqlcontributionPartner.CreateDataRow();

			int rowPosition = sqlcontributionPartner.FindRowThruView(sqlcontributionPartner.ContributionId.Data);
			base.PositionRow(rowPosition);
			base.PrepareSummaryGrid_Refresh();

			// Listeners receive this grid's table rather than the card's.
			if (EventHandler_RecordCreated != null)
				EventHandler_RecordCreated(sqlconn, sqlcontributionPartner, null);
			} //end of OnRecordCreated

		public void OnRecordDeleted(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
			{
			if (sqltable == sqlcontributionPartner)
				throw new ExtCore_Exception();

			// Removes the table's current row; the callback carries no id to locate a different
			// one.
			sqlcontributionPartner.RemoveCurrentDataRow();
			base.PrepareSummaryGrid_Refresh();

			if (EventHandler_RecordDeleted != null)
				EventHandler_RecordDeleted(sqlconn, sqlcontributionPartner, null);
			} //end of OnRecordDeleted

		public void OnRecordUpdated(ExtCore_SqlConn sqlconn, ExtCore_SqlTable sqltable, ExtCore_SqlTable sqltableAddedParm)
			{
			bool flgModified = false;

			if (sqltable == sqlcontributionPartner)
				throw new ExtCore_Exception();

			// Unlike creation, there is no SqlInitialize here: the copied fields overwrite the
			// current row's buffer, and SetData writes them back.
			sqlcontributionPartner.CopySelectedIfDifferent(sqltable, true, ref flgModified);
			sqlcontributionPartner.SetData();
			base.PrepareSummaryGrid_Refresh();

			if (EventHandler_RecordUpdated != null)
				EventHandler_RecordUpdated(sqlconn, sqlcontributionPartner, null);
			} //end of OnRecordUpdated

		public void Prepare()
			{
			// The data source is set before any columns are created; the ID link opens
			// OnOpenExisting with the row's ContributionId, and each ActivateSummary_Total follows
			// the column it totals.
			SetDataSource(sqlcontributionPartner);
			Width = 780;

			DeleteAllColumns();
			CreateLinkColumn(sqlcontributionPartner.ContributionId, "ID", 50, OnOpenExisting, sqlcontributionPartner.ContributionId);
			CreateTextBoxColumn_Date(sqlcontributionPartner.ContributionDate, "Date");
			CreateLinkColumn(sqlcontributionPartner.sqlvoter.ContactId, "Contact ID", 50);
			CreateLinkColumn(sqlcontributionPartner.sqlvoter.LastName, "Last Name", 80);
			CreateLinkColumn(sqlcontributionPartner.sqlvoter.FirstName, "First Name", 80);
			CreateLinkColumn(sqlcontributionPartner.sqlvoter.MiddleName, "MI", 25);
			CreateTextBoxColumn_Format2(sqlcontributionPartner.PartnerCtrPercentage, "Share %", 70);
			ActivateSummary_Total();
			CreateTextBoxColumn_Format2(sqlcontributionPartner.Amount, "Share Amount", 75);
			ActivateSummary_Total();
			PrepareSummaryGrid();
			PrepareHandlers();
			SetCaptionText("Partners");
			} //end of Prepare
		}
	}
