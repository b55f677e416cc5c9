/*
 * Edits the interest earned on one account as a grid of receipt rows with an edit panel below it.
 * PrepareTable binds the receipt table, PrepareGrid and PreparePanel build the columns and
 * controls, and ActionNew_SqlTable fills a new receipt with interest defaults taken from the
 * account set by SpecifyAdditionalTables. Deleting a receipt queues its transaction id, and
 * DeleteTransactions later removes those rows through the owning account card's transaction table.
 * The summary total is refreshed when a row is added and recalculated after each save.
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

    public class TrlDesk_GridPanel_BankInt : TrlDesk_GridPanel
	{
        /// <summary>
        /// Owning account card: its transaction table receives the queued deletes, and the cleared
        /// flag on its receipt table locks this panel.
        /// </summary>
        public TrlDesk_Card_Account FormCardAccount;

        public TrlCore_SqlTable_Account sqlaccount;

        public TrlCore_SqlTable_Receipt sqlreceipt;

        TrlCore_SqlTable_Election sqlelection {get; set;}

        /// <summary>
        /// Transaction ids queued by OnClickDelete and removed by DeleteTransactions, which empties
        /// the list after the delete call returns.
        /// </summary>
        public ArrayList TransToDelete = new ArrayList();

        public ExtDesk_ComboBox ctlElection;

        ExtDesk_DateTimePicker ctldate;

        ExtDesk_DecimalBox ctlAmount;

        ExtDesk_Layout Layout;

        ExtDesk_TextBox ctlMemo;

        /// <summary>
        /// While true, OnDateChanged ignores picker changes.
        /// </summary>
        bool Boolloading = true;


		public TrlDesk_GridPanel_BankInt(TrlCore_Context context) : base(context)
		{
			DeleteMessage = "Bank interest will be deleted.";
			
            // Data tables not part of the card/grid association.
            sqlelection = new TrlCore_SqlTable_Election(context, true);
            // Elections are loaded once here, so election names in the grid come from this
            // snapshot.
            sqlelection.SqlLoad(null);

			ShowSummaryGrid = true;
		}
		
		
        override public void ActionNew_SqlTable()
        {
            sqlreceipt.CheckNumber.Text             = "Intrst";
            // The FEC type and payer are copied from the account set by SpecifyAdditionalTables,
            // so that call must come before a new receipt is created.
            sqlreceipt.AccountFecTypeId.Data        = sqlaccount.AccountFecTypeId.Data;
            sqlreceipt.Deposited.Data               = true;
            sqlreceipt.Date.Data                    = DateTime.Now;
            sqlreceipt.DepositDate.Data             = DateTime.Now;
            sqlreceipt.Description.Text             = "Interest Earned";
            sqlreceipt.PayerId.Data                 = sqlaccount.PayerId.Data;

            // Loads the logon committee that the next line reads the election id from.
            context.global.GetLogonCommittee();
            sqlreceipt.ElectionId.Data              = context.global.sqlcommitteeLogon.ElectionId.Data;

            Datagridunit.PrepareSummaryGrid_Refresh();
        }

		// delete only transactions
		public void DeleteTransactions(ExtCore_SqlConn sqlconn)
		{
			if (TransToDelete.Count > 0)
			{
                ActionDelete_Array(sqlconn, FormCardAccount.sqltransaction, TransToDelete);
                TransToDelete.Clear();
			}
		}


        public void DisableControls()
        {
            ctldate.ReadOnly    = true;
            ctlAmount.ReadOnly  = true;
            ctlMemo.ReadOnly    = true;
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
				// Only a non-zero transaction id is queued; ActionDelete runs either way.
				if (sqlreceipt.TransactionId.Data != 0)
				{
					TransToDelete.Add(sqlreceipt.TransactionId.Data);
				}

                ActionDelete();
            }
            catch (Exception e)
            {
				// During a shutdown caused by a lost connection the exception is rethrown;
				// otherwise it is reported and swallowed.
				if (context.global.ShutdownRequested_UnableToReconnect) throw;

				ExtCore_Util.ProcessException_Core(context, e);
            }
        }

		public void OnDateChanged(Object sender, System.EventArgs evArgs)
		{
			if (!Boolloading)
			{
				// The date is copied only onto a receipt that already has an id; for a receipt
				// whose id is still 0 the picker value is not copied.
				if (sqlreceipt.ReceiptId.Data != 0) sqlreceipt.Date.Data = ctldate.Value;
			}
		}

		override public void PrepareGrid()
		{
			Datagridunit.CaptionText = "Bank Interest Earned";

            Datagridunit.CreateTextBoxColumn(sqlreceipt.ReceiptId,                      "Receipt ID", 50);
            // The transaction id column is 50 wide for developers and gets width 0 for everyone
            // else.
            if (context.global.Developer) Datagridunit.CreateTextBoxColumn(sqlreceipt.TransactionId,  "Trn ID", 50);
            else                          Datagridunit.CreateTextBoxColumn(sqlreceipt.TransactionId,  "Trn ID", 0);
            Datagridunit.CreateTextBoxColumn_Date(sqlreceipt.Date,                      "Date");
            Datagridunit.CreateTextBoxColumn_Format(sqlreceipt.Amount, "Interest Amount", 60, "N2");

			Datagridunit.ActivateSummary_Total();

			Datagridunit.CreateTextBoxColumn_Date(sqlreceipt.DepositDate,               "Ddate");
            Datagridunit.CreateTextBoxColumn(sqlreceipt.ElectionId,                     "Election", 75);
            Datagridunit.RegisterTranslateIntegerHandler(PrepareGrid_Elections);
            Datagridunit.CreateTextBoxColumn(sqlreceipt.Description,                    "Description", 100);
            Datagridunit.CreateCheckBoxColumn(sqlreceipt.sqltransaction.Cleared,        "Cleared", 55);

            Datagridunit.PrepareSummaryGrid();

            Datagridunit.Width = 350;
		}


        /// <summary>
        /// Returns the name of the first loaded election whose id equals intStatus, or "" if none
        /// matches; for ids 3 and 7, input 7 gives the second name. Each GetData call moves the
        /// election table's fields to the visited row.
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

			Layout.y += 8;
            Layout.x += 8;

            ctldate              = Layout.CreateDateTimePicker("Date", 100, sqlreceipt.Date);
            ctldate.ShowCheckBox = false;

            Layout.x += 8;

            ctlAmount = Layout.CreateDecimalBox("Interest Amount", 100, sqlreceipt.Amount, 2);

            Layout.x += 8;

            // Unlike the bank fee panel, the description stays editable unless DisableControls
            // makes it read-only.
            ctlMemo = Layout.CreateTextBox("Description", 100, sqlreceipt.Description, true);

            Layout.x += 8;

            ctlElection = Layout.CreateComboBox("Election", 100, 100, sqlreceipt.ElectionId);
            ctlElection.LoadArraySkippingFirst(context.global.Elections);

            this.PanelEdit.SizeUsingOccupiedWidth();

            // Without financial update rights, every input becomes read-only and New and Delete
            // are disabled before binding.
            if (!context.global.AllowUpdate_Financial) DisableControls();

			Layout.BindDisplay();
		}


		override public void PrepareTable()
		{
			// PrepareGrid, PreparePanel and ActionNew_SqlTable read sqlreceipt, so this cast must
			// run first.
			sqlreceipt = (TrlCore_SqlTable_Receipt) sqltable;
		}


		override public void SetPanelData()
		{
			base.SetPanelData_Prolog();

            // A receipt whose transaction is cleared cannot be edited or deleted; an uncleared one
            // turns both back on.
            if (FormCardAccount.sqlreceipt.sqltransaction.Cleared.Data)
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
			// Recalculates the summary total after a save so it matches the stored amounts.
			Datagridunit.PrepareSummaryGrid_Calculate();
		}
	}
}
