/*
 * Shows the soft credits of one contribution in a grid and lets the user add, open, edit and
 * delete them through modal cards. Prepare creates the grid's table, sqlsoftcredit, which the
 * other members then use. The owner supplies sqlcontribution and ctlAmountAfterRefunds. A new row
 * is built in two steps: the user picks a voter, then edits the credit. Edits and deletes work on
 * the row loaded into the table's field buffer. Rows stay in memory until CommitUpdates writes
 * them through the supplied connection, and Backfill copies the parent contribution id onto each
 * row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
	{
	public class TrlDesk_DataGridUnit_ContributionSoftCredit : TrlDesk_DataGridUnit
		{
		/// <summary>
		/// Supplies the amount handed to the edit card as ContributionAmount when a new soft credit
		/// is created, so it must be set before ActionNew runs.
		/// </summary>
		public ExtDesk_DecimalBox ctlAmountAfterRefunds;                //referenced by edit
		/// <summary>
		/// Set by InheritReadOnlyState and passed to the edit card when an existing row is opened.
		/// </summary>
		public bool FlgReadOnly = false;
		/// <summary>
		/// Parent contribution supplied by the owner; its ContributionId is copied into new soft
		/// credits and used as the key when loading existing ones.
		/// </summary>
		public TrlCore_SqlTable_Contribution sqlcontribution;
		/// <summary>
		/// Assigned by Prepare_CreateTable; every load, edit and commit goes through this one table
		/// instance.
		/// </summary>
		public TrlCore_SqlTable_SoftCredit sqlsoftcredit;
		public TrlDesk_DataGridUnit_ContributionSoftCredit(TrlCore_Context context)
			: base(context)
			{
			AllowExport = context.global.AllowExport;
			ShowToolStrip = true;
			AllowFormatSave = true;
			AllowFormatDefault = true;
			ShowNewButton = true;
			ShowIncludeColumn = true;
			ShowSortFilterFormatButtons = true;
			ShowSummary = true;
			MultiSelect = true;
			}
		public override void ActionNew()
			{
			TrlDesk_Compact_EditContributionSoftCredit carddisclosure = null;
			TrlDesk_Compact_FindVoter carddisplaygen = null;

			// Both cards are freed in the finally block, with null checks because a cancel or an
			// exception can leave the second card uncreated.
			try
				{
				carddisplaygen = new TrlDesk_Compact_FindVoter(context, this);
				carddisplaygen.LaunchAsModalDialog();
				if (carddisplaygen.DialogResult != DialogResult.OK)
				   return;

				// The field buffer is reset and filled for a new row: id 0 marks it unsaved,
				// ContributionId comes from the parent (0 while the parent is unsaved), and the
				// chosen voter and home address are copied in.
				sqlsoftcredit.SqlInitialize();
				sqlsoftcredit.SoftCreditId.Data = 0;
				sqlsoftcredit.LineCommand.Text = "Open";
				sqlsoftcredit.Include.Data = true;
				sqlsoftcredit.ContributionId.Data = sqlcontribution.ContributionId.Data;
				sqlsoftcredit.sqlvoter.CopySelected(carddisplaygen.sqlvoter, true, false);
				sqlsoftcredit.sqlvoter.sqladdressHome.CopySelected(carddisplaygen.sqlvoter.sqladdressHome, true, false);
				carddisclosure = new TrlDesk_Compact_EditContributionSoftCredit(context, formContainer);
				carddisclosure.sqlsoftcredit = sqlsoftcredit;
				carddisclosure.sqlcontribution = sqlcontribution;
				carddisclosure.sqlvoter = carddisplaygen.sqlvoter;
				carddisclosure.ContributionAmount = ctlAmountAfterRefunds.Data;
				carddisclosure.CreateNewFlag = true;
				DialogResult result = carddisclosure.LaunchAsModalDialog();
				if (result != DialogResult.OK)
				   return;

				// The buffer becomes a row only after the edit card returns OK; the grid then
				// moves to it, refreshes the totals and raises the update event.
				sqlsoftcredit.CreateDataRow();
				base.PositionRowByCurrentSqlTableRow();
				base.PrepareSummaryGrid_Refresh();
				EventHandler_UpdateOccurred();
				}
			finally
				{
				if (carddisplaygen!=null)
					carddisplaygen.FreeResources();
				if (carddisclosure!=null)
					carddisclosure.FreeResources();
				}
			}
		public void Backfill()
			{
			// Each row is loaded into the field buffer, and a nonzero value from GetData aborts
			// with an exception; otherwise the parent id is written back, so once the contribution
			// is saved as 512, every row gets ContributionId 512.
			for (int i=0; i<sqlsoftcredit.dtable.Rows.Count; i++)
				{
				int intsofcrdid = sqlsoftcredit.GetData(i);
				if (intsofcrdid != 0) throw new ExtCore_Exception();

				sqlsoftcredit.ContributionId.Data = sqlcontribution.ContributionId.Data;
				sqlsoftcredit.SetData();
				}
			}
		public void CommitUpdates(ExtCore_SqlConn sqlconn)
			{
			sqlsoftcredit.CommitUpdates(sqlconn);
			}

		/// <summary>
		/// Read-only when the parent is read-only or the user lacks contribution update rights, so
		/// a parent value of false without those rights still gives true; this only ever disables
		/// the New button and never re-enables it.
		/// </summary>
		public void InheritReadOnlyState(bool flgReadOnlyParent)
			{
			FlgReadOnly = flgReadOnlyParent;
			if (!context.global.AllowUpdate_Contribution)
				FlgReadOnly = true;

			if (FlgReadOnly)
				SetEnableState_NewButton(false);
			}
		/// <summary>
		/// Loads the rows through a modal loader card keyed by the parent's ContributionId, then
		/// resizes the rows, refreshes the totals and updates the record count caption.
		/// </summary>
		public override void LoadData()
			{
			TrlDesk_Compact_LoadContributionSoftCredits carddisplaygen = new TrlDesk_Compact_LoadContributionSoftCredits(context, this);
			carddisplaygen.ContributionId = sqlcontribution.ContributionId.Data;
			carddisplaygen.sqlsoftcredit = sqlsoftcredit;
			carddisplaygen.LaunchAsModalDialog();
			carddisplaygen.FreeResources();
			SetAutoSizeRowsAsAppropriate();
			PrepareSummaryGrid_Refresh();
			SetCaption();
			}
		/// <summary>
		/// Link handler for the Open column: loads the clicked view row into the buffer, shows the
		/// edit card with the current read-only state, and then applies the outcome.
		/// </summary>
		public void OnClickEdit(int intRow, int intId)
			{
			sqlsoftcredit.GetDataThruView(intRow);

			TrlDesk_Compact_EditContributionSoftCredit carddisclosure = new TrlDesk_Compact_EditContributionSoftCredit(context, formContainer);
			carddisclosure.FlgReadOnly = this.FlgReadOnly;
			carddisclosure.sqlcontribution = sqlcontribution;
			carddisclosure.sqlsoftcredit = sqlsoftcredit;

			DialogResult result = carddisclosure.LaunchAsModalDialog();
			try
				{
				if (result != DialogResult.OK)
					return;

				// A delete removes the row and recalculates the totals, returning before SetData
				// so the deleted row is not written back.
				if (carddisclosure.DeleteRequested)
					{
					sqlsoftcredit.DeleteCurrentDataRow();

					base.PrepareSummaryGrid_Size();
					base.PrepareSummaryGrid_Calculate();
					base.EventHandler_UpdateOccurred();
					return;
					}
				}
			finally
				{
				carddisclosure.FreeResources();
				}
			// Reached only on OK without a delete; the buffer is written back to its row, and the
			// update event is raised only when the table reports a change.
			sqlsoftcredit.SetData();

			if (sqlsoftcredit.IsModified())
				EventHandler_UpdateOccurred();
			}
		public void Prepare()
			{
			// The table must be created first, because Prepare_Format receives the field that
			// Prepare_CreateTable assigns.
			Prepare_CreateTable();
			Prepare_Format(sqlsoftcredit);
			this.CaptionText = "Soft Credits";
			PrepareSummaryGrid();
			PrepareHandlers();
			}
		public override ExtCore_SqlTable Prepare_CreateTable()
			{
			sqlsoftcredit = Prepare_CreateTable_Static(context);
			return sqlsoftcredit;
			}
		//--------------------------------------------------------
		public static TrlCore_SqlTable_SoftCredit Prepare_CreateTable_Static(TrlCore_Context context)
			{
			// Joins are added before any column is selected, because the select and format lists
			// read fields from sqlvoter, sqlsoftcredittype and sqladdressHome.
			TrlCore_SqlTable_SoftCredit local_sqlsoftcredit = new TrlCore_SqlTable_SoftCredit(context);
			local_sqlsoftcredit.Join_Voter();
			local_sqlsoftcredit.JoinOuter_SoftCreditType();
			local_sqlsoftcredit.sqlvoter.JoinOuter_HomeAddress();
			return (local_sqlsoftcredit);
			}
		//-------------------------------------------
		public override void Prepare_SetDataTableLinks()
			{
			// The Open link calls OnClickEdit with the row's SoftCreditId; rows sort by last,
			// first and middle name, and SoftCreditId breaks ties.
			sqlsoftcredit.LineCommand.RegisterLink(OnClickEdit, sqlsoftcredit.SoftCreditId);
			sqlsoftcredit.SetOwner(panelformOwner);
			sqlsoftcredit.SetOrder(sqlsoftcredit.sqlvoter.LastName,sqlsoftcredit.sqlvoter.FirstName,sqlsoftcredit.sqlvoter.MiddleName,sqlsoftcredit.SoftCreditId);
			}
		public override void Prepare_SystemFormat()
			{
			DeleteAllColumns();
			CreateIncludeColumn();
			CreateLinkColumn(sqlsoftcredit.LineCommand, "Open", 42);
			CreateTextBoxColumn(sqlsoftcredit.SoftCreditId, "ID", 0);
			CreateTextBoxColumn(sqlsoftcredit.sqlvoter.ContactId, "Recip-\r\nient ID", 0);
			CreateTextBoxColumn(sqlsoftcredit.sqlvoter.LastName, "Last Name", 0);
			CreateTextBoxColumn(sqlsoftcredit.sqlvoter.FirstName, "First Name", 0);
			CreateTextBoxColumn(sqlsoftcredit.sqlvoter.MiddleName, "MI", 0);
			CreateTextBoxColumn(sqlsoftcredit.sqlvoter.LastFirstMiddleName, "Soft Credit Recipient", 200);
			// ActivateSummary_Total and Freeze are called right after the Amount column, ahead of
			// the type, note and notify columns, so moving them changes which column they follow.
			CreateTextBoxColumn_Format2(sqlsoftcredit.Amount, "Amount", 75);
			ActivateSummary_Total();
			Freeze();
			CreateTextBoxColumn(sqlsoftcredit.sqlsoftcredittype.Description, "Soft Credit Type", 100);
			CreateTextBoxColumn(sqlsoftcredit.Note, "Note", 200, true);
			CreateCheckBoxColumn(sqlsoftcredit.NotifyRequested, "Notify Req", 50);
			CreateCheckBoxColumn(sqlsoftcredit.NotifySent, "Notify Sent", 50);

			}
		public override void Prepare_SystemSelect()
			{
			Prepare_SystemSelect_Static(context, sqlsoftcredit);
			}
		/// <summary>
		/// Selects the soft credit's own fields plus the joined type description, voter names and
		/// home address; ContactId is selected twice, once from the soft credit and once from the
		/// joined voter.
		/// </summary>
		public static void Prepare_SystemSelect_Static(TrlCore_Context context, TrlCore_SqlTable_SoftCredit sqlsoftcredit)
			{
			sqlsoftcredit.SelectColumn(sqlsoftcredit.LineCommand);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.Include);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.SoftCreditId);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.SoftCreditTypeId);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.Amount);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.ContactId);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.ContributionId);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.Note);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.NotifyRequested);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.NotifyHousehold);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.NotifyReasonId);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.NotifySent);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.sqlsoftcredittype.Description);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.sqlvoter.ContactId);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.sqlvoter.LastName);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.sqlvoter.FirstName);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.sqlvoter.MiddleName);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.sqlvoter.LastFirstMiddleName);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.sqlvoter.sqladdressHome.Street);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.sqlvoter.sqladdressHome.Street2);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.sqlvoter.sqladdressHome.Street3);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.sqlvoter.sqladdressHome.City);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.sqlvoter.sqladdressHome.State);
			sqlsoftcredit.SelectColumn(sqlsoftcredit.sqlvoter.sqladdressHome.ZipCode);

			}
		/// <summary>
		/// Uses singular wording for exactly one row: 1 gives "[1 record found]", while 3 gives "[3
		/// records found]" and 0 gives "[0 records found]".
		/// </summary>
		public void SetCaption()
			{
			int rowcount = GetRowCount();
			if (rowcount==1)
				this.CaptionText = "Soft Credits [1 record found]";
			else
				this.CaptionText = "Soft Credits [" + rowcount.ToString() + " records found]";
			}
		}
	}
