/*
 * Defines the account transfer list panel, which shows each transfer's ID, date, source account,
 * destination account and amount, with a total in the summary row. The transfer table holds two
 * account subtables, one for the paying account and one for the receiving account, and both have
 * links enabled for the name columns. New transfers are entered in a modal card. The constructor
 * records this panel as the table's owner for windows opened from it.
 */
#region Using directives
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;
using TrlCore;
#endregion

namespace TrlDeskNet
{
	/// <summary>
	/// Summary description for TrlDesk_List_AccountTransfer.
	/// </summary>
	public class TrlDesk_List_AccountTransfer : TrlDesk_Panel_List
	{
		// Table
		private TrlCore_SqlTable_AccountTransfer sqlaccounttransfer { get; set; }

		//------------------------------------------------------------------------------
		public TrlDesk_List_AccountTransfer(TrlCore_Context context): base(context)
		{
			//..... SqlTable Setup .....
			ShowIncludeColumn = true;
			AllowExport = context.global.AllowExport;
			//..... Column SUMMARY .....
			this.ShowSummary_All = true;	//7.5.83 *** 2/26/20

			//..... SqlTable .....
			sqlaccounttransfer = new TrlCore_SqlTable_AccountTransfer(context);
			sqltable = sqlaccounttransfer;

			// JoinSearchTables sets up the payment and deposit account subtables that the
			// following lines and the column setup rely on.
			sqlaccounttransfer.JoinSearchTables();

			// Enabling links on both account subtables lets their name columns act as links.
			sqlaccounttransfer.sqlaccountDeposit.LinksEnabled = true;
			sqlaccounttransfer.sqlaccountPayment.LinksEnabled = true;

			// Set up parent panel to this so sub panels can return to this
			sqlaccounttransfer.panelformOwner_Actual = this;

			//..... Tree Node Image .....
			TreeNodeImage = ExtDesk_Icon.transactions16;

			//..... Parameters .....
			LaunchTitle = "Account Transfer List";
			LaunchProgressMessage = "Preparing account transfer list...";

		}
		//------------------------------------------------------------------------------
		public override void ActionOpenNew()
		{
			ExtDesk_Panel_Card panelItem = new TrlDesk_Card_AccountTransfer(context, this);
			panelItem.RecordID = 0;
			panelItem.Prepare();
			// The modal card blocks until it is closed, and its resources are freed right after.
			panelItem.LaunchAsModalDialog();
			panelItem.FreeResources();
		}
		//------------------------------------------------------------------------------
		public static void Launch(Object sender, EventArgs eventargs)
		{
         //..... Launch List .....
         TrlCore_Context context = (TrlCore_Context)sender.GetContext();
         TrlDesk_List_AccountTransfer panel = new TrlDesk_List_AccountTransfer(context);
         panel.formCreator = (ExtDesk_Form)sender;
         panel.LaunchAsMDIForm(true);
      }

      //------------------------------------------------------------------------------
      protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			// Title
			SetWindowTitle("Account Transfer List");	

			// Users without financial update rights can browse transfers but cannot start a new
			// one.
			if (!context.global.AllowUpdate_Financial)	

			{
				// Disable "New" button
				DisableNewButton();
			}
		}
		//------------------------------------------------------------------------------
		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		//------------------------------------------------------------------------------
		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
		}
	
		//------------------------------------------------------------------------------
		public override void SetHeading()
		{
			// Delete all columns
			DeleteAllColumns();
			// Create Include column
			CreateIncludeColumn();

			// Create the rest of the columns
			CreateLinkColumn(sqlaccounttransfer.AccountTransferId, "ID", 40);
			
			CreateTextBoxColumn_Date  (sqlaccounttransfer.Date				, "Date");
			
			// From Account is the payment side of the transfer and To Account is the deposit side.
			CreateLinkColumn(sqlaccounttransfer.sqlaccountPayment.AccountName		, "From Account", 200);
			
			CreateLinkColumn(sqlaccounttransfer.sqlaccountDeposit.AccountName			, "To Account", 200);
			
			CreateTextBoxColumn_Format2(sqlaccounttransfer.Amount			, "Amount", 80);

			// Turns on the summary row total, which covers the two-decimal Amount column.
			ActivateSummary_Total();  //8.5.23 *** 9/6/24


		}

		//------------------------------------------------------------------------------
		public override void SetSqlSelect()
		{
			// Columns are added directly on the transfer table, with no SelectClear call first.
			sqlaccounttransfer.SelectColumn(sqlaccounttransfer.Include);
			sqlaccounttransfer.SelectColumn(sqlaccounttransfer.AccountTransferId);
			sqlaccounttransfer.SelectColumn(sqlaccounttransfer.Date);

			// Both account IDs are fetched along with the names shown in the link columns.
			sqlaccounttransfer.SelectColumn(sqlaccounttransfer.sqlaccountPayment.AccountId);
			sqlaccounttransfer.SelectColumn(sqlaccounttransfer.sqlaccountPayment.AccountName);
			sqlaccounttransfer.SelectColumn(sqlaccounttransfer.sqlaccountDeposit.AccountId);
			sqlaccounttransfer.SelectColumn(sqlaccounttransfer.sqlaccountDeposit.AccountName);

			sqlaccounttransfer.SelectColumn(sqlaccounttransfer.Amount);

		}
	}
}
