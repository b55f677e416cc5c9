/*
 * Edits the bank service charges of one account as a grid of expenditure rows with an edit panel
 * below it. PrepareTable binds the expenditure table, PrepareGrid and PreparePanel build the
 * columns and controls, and ActionNew_SqlTable fills a new row with bank-charge defaults taken
 * from the account set by SpecifyAdditionalTables. Deleting a fee queues its transaction and
 * invoice ids, and the Delete methods later remove those rows through the owning account card's
 * tables. The summary total is refreshed when a row is added and recalculated after each save.
 */
namespace TrlDeskNet
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Windows.Forms;
    using ExtCore;
    using ExtDeskNet;
    using TrlCore;


    public class TrlDesk_GridPanel_BankFee : TrlDesk_GridPanel
    {
        /// <summary>
        /// Owning account card: its transaction and invoice tables receive the queued deletes, and
        /// the cleared flag on its expenditure table locks this panel.
        /// </summary>
        public TrlDesk_Card_Account FormCardAccounts;

        /// <summary>
        /// Set by SpecifyAdditionalTables; ActionNew_SqlTable reads the payment account id and
        /// payee from it, so it must be set before a new fee is created.
        /// </summary>
        public TrlCore_SqlTable_Account sqlaccount;

        public TrlCore_SqlTable_Expenditure sqlexpenditure;

        TrlCore_SqlTable_Election sqlelection {get; set;}

        /// <summary>
        /// Invoice ids queued by OnClickDelete; they stay queued until DeleteInvoices or
        /// DeleteSqlArray deletes them and empties the list.
        /// </summary>
        public ArrayList InvoicesToDelete = new ArrayList();

        /// <summary>
        /// Transaction ids queued by OnClickDelete, emptied by DeleteTransactions or
        /// DeleteSqlArray.
        /// </summary>
        public ArrayList TransactionsToDelete = new ArrayList();

        public ExtDesk_ComboBox ctlElection;

        ExtDesk_DateTimePicker ctldate;

        ExtDesk_DecimalBox ctlAmount;

        ExtDesk_Layout Layout;

        ExtDesk_TextBox ctlMemo;

		public TrlDesk_GridPanel_BankFee(TrlCore_Context context) : base(context)
		{
			DeleteMessage = "Bank fee will be deleted.";

			ShowSummaryGrid = true;

            // Data tables not part of the card/grid association.
            sqlelection = new TrlCore_SqlTable_Election(context, true);
            // Elections are loaded once here, so election names in the grid come from this
            // snapshot and not from later changes.
            sqlelection.SqlLoad(null);
		}
		
		
        override public void ActionNew_SqlTable()
        {
            // Must run before the ElectionId line below, which reads the logon committee this call
            // loads.
            context.global.GetLogonCommittee();

            sqlexpenditure.PaymentAccountId.Data    = sqlaccount.AccountId.Data;
            sqlexpenditure.CheckNumber.Text         = "Srv Chg";
            sqlexpenditure.Paid.Data                = true;
            sqlexpenditure.ExpenditureDate.Data     = DateTime.Now;
            sqlexpenditure.Description.Text         = "Bank Service Charge";
            sqlexpenditure.PayeeId.Data             = sqlaccount.PayeeId.Data;
            sqlexpenditure.ElectionId.Data          = context.global.sqlcommitteeLogon.ElectionId.Data;

            // A new fee starts with no invoice id; OnClickDelete only queues ids when both the
            // invoice and the transaction id are non-zero.
            sqlexpenditure.InvoiceId.Data           = 0;
            sqlexpenditure.PaymentMethodTypeId.Data = 4;

            Datagridunit.PrepareSummaryGrid_Refresh();
        }

        public void DeleteInvoices(ExtCore_SqlConn sqlconn)
        {
            if (InvoicesToDelete.Count > 0)
            {
                ActionDelete_Array(sqlconn, FormCardAccounts.sqlinvoice, InvoicesToDelete);
                InvoicesToDelete.Clear();
            }
        }

        /// <summary>
        /// Deletes queued transactions first and then queued invoices, and clears each list only
        /// after its delete call returns, so a failing delete leaves its ids queued.
        /// </summary>
        public void DeleteSqlArray(ExtCore_SqlConn sqlconn)
        {
            if (TransactionsToDelete.Count > 0)
            {
                ActionDelete_Array(sqlconn, FormCardAccounts.sqltransaction, TransactionsToDelete);
                TransactionsToDelete.Clear();
            }

            if (InvoicesToDelete.Count > 0)
            {
                ActionDelete_Array(sqlconn, FormCardAccounts.sqlinvoice, InvoicesToDelete);
                InvoicesToDelete.Clear();
            }
        }

		// delete only transactions
		public void DeleteTransactions(ExtCore_SqlConn sqlconn)
		{
			if (TransactionsToDelete.Count > 0)
			{
                ActionDelete_Array(sqlconn, FormCardAccounts.sqltransaction, TransactionsToDelete);
                TransactionsToDelete.Clear();
			}
		}

        public void DisableControls()
        {
            ctldate.ReadOnly    = true;
            ctlAmount.ReadOnly  = true;
            ctlElection.ReadOnly= true;

            ctlToolNew.Enabled      = false;
            ctlToolDelete.Enabled   = false;
        }

		/// <summary>
		/// Wants to delete entire panel.  Override the default behavior.
		/// </summary>
        override public void OnClickDelete(Object sender, System.EventArgs evArgs)
        {
            try
            {
                // Ids are queued only when both are non-zero; a row with either id still zero goes
                // straight to ActionDelete with nothing queued.
                if (sqlexpenditure.TransactionId.Data != 0 && sqlexpenditure.InvoiceId.Data != 0)
                {
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - sqlexpenditure.transactionid.data = " + sqlexpenditure.TransactionId.Data);
                    ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - sqlexpenditure.invoiceid.data = "     + sqlexpenditure.InvoiceId.Data);

					TransactionsToDelete.Add(sqlexpenditure.TransactionId.Data);
					InvoicesToDelete.Add(sqlexpenditure.InvoiceId.Data);
                }

                ActionDelete();
            }
            catch (Exception e)
            {
				// During a shutdown caused by a lost connection the exception is rethrown; in
				// every other case it is reported and the click ends normally.
				if (context.global.ShutdownRequested_UnableToReconnect) throw;

				ExtCore_Util.ProcessException_Core(context, e);
            }
        }

		override public void PrepareGrid()
		{
			Datagridunit.CaptionText = "Bank Fee(s)";

			Datagridunit.CreateTextBoxColumn(sqlexpenditure.ExpenditureId,                         "Exp ID", 50);
			// The transaction id column is 50 wide for developers and gets width 0 for everyone
			// else.
			if (context.global.Developer) Datagridunit.CreateTextBoxColumn(sqlexpenditure.TransactionId, "Trn ID", 50);
			else                          Datagridunit.CreateTextBoxColumn(sqlexpenditure.TransactionId, "Trn ID", 0);

			Datagridunit.CreateTextBoxColumn(sqlexpenditure.InvoiceId,                             "Inv ID", 0);
			Datagridunit.CreateTextBoxColumn_Date(sqlexpenditure.ExpenditureDate,                  "Date");
			Datagridunit.CreateTextBoxColumn_Format(sqlexpenditure.Amount, "Fee Amount", 60, "N2");

			// Called directly after the amount column is created and before the election column.
			Datagridunit.ActivateSummary_Total();

			Datagridunit.CreateTextBoxColumn(sqlexpenditure.ElectionId,                            "Election", 75);
			// Election ids in the grid are shown as names through PrepareGrid_Elections.
			Datagridunit.RegisterTranslateIntegerHandler(PrepareGrid_Elections);

			Datagridunit.CreateTextBoxColumn(sqlexpenditure.Description,                           "Description", 150);
            Datagridunit.CreateCheckBoxColumn(sqlexpenditure.sqltransaction.Cleared,               "Cleared", 60);
            
            Datagridunit.PrepareSummaryGrid();

            Datagridunit.Width = 350;
		}


        /// <summary>
        /// Scans the loaded elections row by row and returns the name of the first row whose id
        /// equals intStatus, or an empty string if none matches. With rows for ids 3 and 7, an
        /// input of 7 returns the second row's name and 5 returns "". GetData moves the election
        /// table's fields to each visited row, so afterwards they hold the last row checked.
        /// </summary>
        public string PrepareGrid_Elections(int intStatus)
        {
            string strResult = "";

            for (int row = 0; row < sqlelection.dtable.Rows.Count; row++)
            {
                sqlelection.GetData(row);
                if (sqlelection.ElectionId.Data == intStatus)
                {
                    strResult = sqlelection.ElectionName.Text;
                    break;
                }
            }            

            return strResult;
        }


        override public void PreparePanel()
        {
            Layout = base.Layout_Ext_GridPanel;

            // Each x += 8 leaves an 8-pixel gap before the next control.
            Layout.y += 8;
            Layout.x += 8;

            ctldate              = Layout.CreateDateTimePicker("Date", 115, sqlexpenditure.ExpenditureDate);
            ctldate.ShowCheckBox = false;

            Layout.x += 8;

            ctlAmount = Layout.CreateDecimalBox("Service Amount", 115, sqlexpenditure.Amount, 2);

            Layout.x += 8;

            ctlMemo = Layout.CreateTextBox("Description", 115, sqlexpenditure.Description, true);
            // The description is always read-only here, which is why DisableControls does not
            // change it.
            ctlMemo.ReadOnly = true;

            Layout.x += 8;

            ctlElection = Layout.CreateComboBox("Election", 115, 100, sqlexpenditure.ElectionId);
            ctlElection.LoadArraySkippingFirst(context.global.Elections);

            // Sizes the edit panel only after every control has been placed.
            this.PanelEdit.SizeUsingOccupiedWidth();

            // Without financial update rights, the inputs become read-only and New and Delete are
            // disabled before the controls are bound.
            if (!context.global.AllowUpdate_Financial) DisableControls();
            
			
			Layout.BindDisplay();
		}


		override public void PrepareTable()
		{
			// PrepareGrid, PreparePanel and ActionNew_SqlTable all read sqlexpenditure, so this
			// cast has to happen before they run.
			sqlexpenditure = (TrlCore_SqlTable_Expenditure) sqltable;
		}


		override public void SetPanelData()
		{
			base.SetPanelData_Prolog();

            // The cleared flag comes from the card's expenditure table; a cleared fee cannot be
            // edited or deleted, and an uncleared one turns both back on.
            if (FormCardAccounts.sqlexpenditure.sqltransaction.Cleared.Data)
            {
                ctlToolDelete   .Enabled = false;
                PanelEdit       .Enabled = false;
            }
            else
            {
                PanelEdit       .Enabled = true;
                ctlToolDelete   .Enabled = true;
            }


			base.SetPanelData_Epilog();
		}


		public void SpecifyAdditionalTables(TrlCore_SqlTable_Account sqlaccounttrl)
		{
			sqlaccount = sqlaccounttrl;
		}


		override public void Update_After(ExtCore_SqlConn sqlconn, int intOwnerKey)
		{
			// After a save, the summary grid total is recalculated so it matches the stored
			// amounts.
			Datagridunit.PrepareSummaryGrid_Calculate();
		}
	}
}
