/*
 * Defines the bank account list panel. It shows the account table joined to committee, account
 * type and payee, with an Include checkbox column, link columns for ID and name, and a total of
 * balances in the summary row. The constructor builds the joined table and hands it to the base
 * list as sqltable. SetSqlSelect picks the fetched columns and SetHeading maps them to grid
 * columns, so the two should stay in step. Developers also get a File menu action that copies each
 * included account's ID and card type onto its payee record.
 */
#region Using directives
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.ComponentModel.Design;

using TrlCore;
using ExtCore;
using ExtDeskNet;
#endregion

namespace TrlDeskNet
{
	/// <summary>
	/// Summary description for TrlDesk_List_Account.
	/// </summary>
	public class TrlDesk_List_Account : TrlDesk_Panel_List
	{
		// Table
		private TrlCore_SqlTable_Account sqlaccount { get; set; }

		//------------------------------------------------------------------------------
		public TrlDesk_List_Account(TrlCore_Context context): base(context)
		{
			// Turns on the internal File submenu that PrepareMenu_File fills for developers.
			EnableMenuFileInternal = true;
			//..... SqlTable Setup .....
			ShowIncludeColumn = true;
			this.ShowSummary_All = true;	//7.5.83 *** 2/26/20	
			AllowExport = context.global.AllowExport;

			//..... Form .....
			this.Text = "Bank Accounts";

			//..... SqlTable .....
			sqlaccount = new TrlCore_SqlTable_Account(context);
			// The committee join supplies the committee name shown in the grid; the account type
			// and payee joins come before the table is handed to the base list.
			sqlaccount.JoinOuter_Committee();
			sqlaccount.Join_AccountType();  
			sqlaccount.Join_Payee();  
			sqltable = sqlaccount;

			//..... Tree Node Image .....
			TreeNodeImage = ExtDesk_Icon.bank16;

			//..... Parameters .....
			LaunchTitle = "Account List";
			LaunchProgressMessage = "Preparing account list...";

		}
		//------------------------------------------------------------------------------
		public override void ActionOpenNew()
		{
			// A record ID of zero opens a blank card for a new account, launched as an MDI child
			// rather than a modal dialog.
			ExtDesk_Panel_Card panelItem = new TrlDesk_Card_Account(context, this);
			panelItem.RecordID = 0;
			panelItem.Prepare();
			panelItem.LaunchAsMDIForm();
		}
		//------------------------------------------------------------------------------
		public static void Launch(Object sender, EventArgs eventargs)
		{
         //..... Launch List .....
         TrlCore_Context context = (TrlCore_Context)sender.GetContext();
         // The sender must be an ExtDesk_Form; it supplies the context and becomes the creator of
         // the new list window.
         TrlDesk_List_Account panel = new TrlDesk_List_Account(context);
         panel.formCreator = (ExtDesk_Form)sender;
         panel.LaunchAsMDIForm(true);
      }

      //------------------------------------------------------------------------------
      public void OnClick_PayeeUpdate(Object sender, EventArgs evArgs)
      {
        // Table: Payee
        TrlCore_SqlTable_Payee sqlpayee = new TrlCore_SqlTable_Payee(context, true);
        // Table: Account Type
        TrlCore_SqlTable_AccountType sqlaccounttype = new TrlCore_SqlTable_AccountType(context, true);

        // Loop through all records

        for (int nRecordIndex = 0; nRecordIndex < sqlaccount.dtable.Rows.Count; nRecordIndex++)
        {
          // Get current data row index
          int nDataRow = sqlaccount.GetData(nRecordIndex);
          // Skip row unless it was read
          if (nDataRow != 0) continue;

          // Is row selected?
          if (!sqlaccount.RowIncluded)
            continue;

          // For each included row that is processed, the linked payee is read by ID, marked as a
          // bank payee and given this account's ID.
          sqlpayee.SqlRead(null, sqlaccount.PayeeId.Data);
          sqlpayee.AccountId.Data = sqlaccount.AccountId.Data;
          sqlpayee.Bank.Data = true;

          // Read Account Type
          sqlaccounttype.SqlRead(null, sqlaccount.AccountTypeId.Data);
          // CreditCard is copied from the account type both ways, so a payee linked to a non-card
          // type is set back to false.
          if (sqlaccounttype.CreditCard.Data)
            sqlpayee.CreditCard.Data = true;
          else
            sqlpayee.CreditCard.Data = false;

          // One payee is written per row. If two accounts share a payee, the payee keeps the
          // values from the last account processed.
          sqlpayee.SqlUpdate(null, sqlpayee.PayeeId.Data);
        }
        // The result notice is shown once after the loop, even if no row was updated.
        ExtCore_Util.DisplayResult(context, this, "complete");
      }

		//------------------------------------------------------------------------------
		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			// Title
			SetWindowTitle("Bank Accounts");	

			// Users without financial update rights can browse accounts but cannot start a new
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
			// The payee update is offered only to developers.
			if (context.global.Developer)
				menufileinternalsi.Add("Update Payee...", OnClick_PayeeUpdate);

		}


		//------------------------------------------------------------------------------
		public override void SetHeading()
		{
			// Delete all columns
			DeleteAllColumns();
			// Create Include column
			CreateIncludeColumn();
			// Create the rest of the columns

			CreateLinkColumn	(sqlaccount.AccountId				, "Account ID", 50);

			CreateTextBoxColumn  (sqlaccount.sqlcommittee.CommitteeName	, "Committee", 180);

			CreateLinkColumn  (sqlaccount.AccountName		, "Account Name", 180);	

			CreateTextBoxColumn  (sqlaccount.BankName		, "Bank Name", 180);

			// Balances use two-decimal formatting, and ActivateSummary_Total then turns on the
			// totals row.
			CreateTextBoxColumn_Format2(sqlaccount.AccountBalanceDerivation			, "Account Balance", 80);

			ActivateSummary_Total();  //8.5.23 *** 9/6/24

		}

		//------------------------------------------------------------------------------
		public override void SetSqlSelect()
		{
			// Selection starts empty, and Include is selected first so it can back the checkbox
			// column.
			SelectClear();

			SelectColumn(sqlaccount.Include);
			SelectColumn(sqlaccount.AccountId);
			SelectColumn(sqlaccount.sqlcommittee.CommitteeName);

			SelectColumn(sqlaccount.AccountName);
			SelectColumn(sqlaccount.BankName);
			SelectColumn(sqlaccount.AccountBalanceDerivation);
		}
	}
}
