/*
 * Lists receipts with their payer, committee and election, and totals the amount column. The
 * constructor builds the receipt table with its joins and gives it to the base list; nothing is
 * loaded when the panel opens and no new-record action is offered. SetHeading and SetSqlSelect
 * both test context.global.ShowCommittee, so the committee column and its data appear or are left
 * out together. The payer columns are links, backed by LinksEnabled on the joined payer table.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Collections.Generic;
using TrlCore;
using System.Windows.Forms;

namespace TrlDeskNet
{
	public class TrlDesk_List_Receipt : TrlDesk_Panel_List
	{
		private TrlCore_SqlTable_Receipt sqlreceipt { get; set; }

		public TrlDesk_List_Receipt
		(
			TrlCore_Context context
		)
			: base(context)
		{
			// Nodal:
			//		List of all receipts....

			ShowNewButton = false;
			// Receipts are not loaded at launch, unlike the lists that set LoadDataGridAtStartup
			// to true.
			ShowIncludeColumn = true;
			LoadDataGridAtStartup = false;

			ShowSummary_All = true;
			AllowExport = context.global.AllowExport;

			// SQL connected to sqltable & sqlsearch.
			sqlreceipt = new TrlCore_SqlTable_Receipt(context);
			// Committee and election use the outer-join calls and payer the plain join; all three
			// joined tables are read by SetHeading and SetSqlSelect.
			sqlreceipt.JoinOuter_Committee();
			sqlreceipt.JoinOuter_Election();
			sqlreceipt.Join_Payer();

			this.sqltable = sqlreceipt;
			// Turns on links for the payer table, whose fields appear as link columns in
			// SetHeading.
			sqlreceipt.sqlpayer.LinksEnabled = true;

			this.TreeNodeImage = ExtDesk_Icon.bank_incoming16;

			this.LaunchTitle = "Receipts List";
			this.LaunchProgressMessage = "Preparing receipts list...";
		}

		public override void ActionOpenNew()
		{
		}

		public static void Launch
		(
			object sender,
			EventArgs eventargs
		)
		{
			TrlCore_Context context = (TrlCore_Context)((ExtDesk_Form)sender).GetContext();
			TrlDesk_List_Receipt panel = new TrlDesk_List_Receipt(context);
			// formCreator is assigned after construction because this class has only the
			// single-argument constructor.
			panel.formCreator = (ExtDesk_Form)sender;
			panel.LaunchAsMDIForm();
		}

		protected override void PrepareControls
		(
			ExtDesk_Panel panel,
			ExtDesk_Layout layout
		)
		{
			SetWindowTitle("Receipts");

			// Users without financial update rights get the New button disabled.
			if (!context.global.AllowUpdate_Financial)
				DisableNewButton();
		}

		// Event.
		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		// Event.
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}

		public override void SetHeading()
		{
			DeleteAllColumns();

			CreateIncludeColumn();

			CreateTextBoxColumn(sqlreceipt.ReceiptId, "Receipt ID", 55);

			CreateTextBoxColumn_Date(sqlreceipt.Date, "Date");

			// Shown only when committees are enabled; SetSqlSelect applies the same test, so this
			// column always has data behind it.
			if (context.global.ShowCommittee)
				CreateTextBoxColumn(sqlreceipt.sqlcommittee.CommitteeName, "Committee", 160);

			CreateLinkColumn(sqlreceipt.sqlpayer.PayerId, "Payer ID", 5);
			CreateLinkColumn(sqlreceipt.sqlpayer.CompanyName, "Company", 125);
			CreateLinkColumn(sqlreceipt.sqlpayer.FirstName, "First Name", 85);
			CreateLinkColumn(sqlreceipt.sqlpayer.LastName, "Last Name", 85);

			CreateTextBoxColumn(sqlreceipt.CheckNumber, "Check Number", 55);
			CreateTextBoxColumn_Format2(sqlreceipt.Amount, "Amount", 75);
			// Called right after the Amount column is created, adding a total under the list.
			ActivateSummary_Total();

			CreateCheckBoxColumn(sqlreceipt.Deposited, "Deposited", 60);
			CreateTextBoxColumn_Date(sqlreceipt.DepositDate, "Deposit Date");

			CreateTextBoxColumn(sqlreceipt.sqlelection.ElectionName, "Election", 100);

			CreateTextBoxColumn(sqlreceipt.Description, "Description", 150);
		}

		public override void SetSqlSelect()
		{
			SelectClear();

			SelectColumn(sqlreceipt.Include);

			SelectColumn(sqlreceipt.sqlpayer.PayerId);
			SelectColumn(sqlreceipt.sqlpayer.CompanyName);
			SelectColumn(sqlreceipt.sqlpayer.FirstName);
			SelectColumn(sqlreceipt.sqlpayer.LastName);

			SelectColumn(sqlreceipt.Amount);
			SelectColumn(sqlreceipt.CheckNumber);

			SelectColumn(sqlreceipt.Date);
			SelectColumn(sqlreceipt.DepositDate);
			SelectColumn(sqlreceipt.Deposited);
			SelectColumn(sqlreceipt.Description);
			SelectColumn(sqlreceipt.ReceiptId);

			// Committee ID and name are selected only under the same ShowCommittee test that
			// creates the committee column.
			if (context.global.ShowCommittee)
			{
				SelectColumn(sqlreceipt.sqlcommittee.CommitteeId);
				SelectColumn(sqlreceipt.sqlcommittee.CommitteeName);
			}

			SelectColumn(sqlreceipt.sqlelection.ElectionId);
			SelectColumn(sqlreceipt.sqlelection.ElectionName);
		}
	}
}
