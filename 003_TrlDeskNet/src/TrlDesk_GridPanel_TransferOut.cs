/*
 * Edits the transfer-out records of one transferee through a grid and an edit panel with date,
 * amount, check, election, paying account, transfer type and event. PrepareTable casts the base
 * table to the transfer-out table, and PreparePanel fills the combos from the election, account
 * and event tables. When a record with a linked transaction is deleted, that transaction id is
 * queued in TransToDelete and loaded into sqltransaction, and DeleteSqlArray removes it on a
 * connection the caller supplies. Without financial-update rights the panel is read-only.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	//This Grid Panel shows all the Transfers out to an entity from an account.   
	//It shows all the Transfer record - the Transfer on record will be the one
	//  on the right and displayed at the card form level.

	public class TrlDesk_GridPanel_TransferOut : TrlDesk_GridPanel
	{

		#region Class Attributes

		private ExtDesk_ComboBox ctlAccounts;
		private ExtDesk_ComboBox ctlElection;
		private ExtDesk_ComboBox ctlEvent;
		private ExtDesk_ComboBox ctlTransferType;
		private ExtDesk_DateTimePicker ctlDate;
		private ExtDesk_DecimalBox ctlAmount;
		public ExtDesk_Layout Layout;
		private ExtDesk_TextBox ctlCheckNumber;
		public TrlCore_SqlTable_Account sqlaccount { get; set; }
		/// <summary>
		/// Replaced in the constructor by a reference from the logon committee.
		/// </summary>
		public TrlCore_SqlTable_Committee sqlcommittee { get; set; }
		public TrlCore_SqlTable_Election sqlelection { get; set; }
		public TrlDesk_Card_TransferOut FormCardTransfersOut;
		public TrlCore_SqlTable_Transaction sqltransaction { get; set; }
		public TrlCore_SqlTable_TransferType sqltransfertype { get; set; }
		public TrlCore_SqlTable_Transferee sqltransferee;
		public TrlCore_SqlTable_TransferOut sqltransferout;
		public ArrayList TransToDelete = new ArrayList();
		#endregion
		#region Class Constructors

		public TrlDesk_GridPanel_TransferOut(TrlCore_Context context) :

			base(context)
		{
			sqlaccount = new TrlCore_SqlTable_Account(context);
			sqlcommittee = new TrlCore_SqlTable_Committee(context);
			sqlelection = new TrlCore_SqlTable_Election(context);
			sqltransaction = new TrlCore_SqlTable_Transaction(context);
			sqltransfertype = new TrlCore_SqlTable_TransferType(context);

			DeleteMessage = "Transfer will be deleted.";

			// Replaces the table created just above with the logon committee's reference.
			sqlcommittee = context.global.sqlcommitteeLogon.GetReference();

			ShowSummaryGrid = true;
		}
		#endregion
		#region Action Handlers

		/// <summary>
		/// Always returns 0, so creating a record is never blocked here.
		/// </summary>
		public override int ActionNew_Edit()
		{
			int iEdit = 0;
			return iEdit;
		}

		public override void ActionNew_Panel()
		{
		}

		/// <summary>
		/// Only the date is defaulted. UpdateEvent fires when the new row is the only active one.
		/// </summary>
		public override void ActionNew_SqlTable()
		{
			sqltransferout.Date.Data = DateTime.Now;

			if (sqltable.dtable.ActiveRowCount == 1)
			{
				UpdateEvent?.Invoke();
			}
		}

		#endregion
		#region Class Methods
		/// <summary>
		/// Replaces the transaction filter with one on the given id and reloads, so sqltransaction
		/// holds only the matching rows.
		/// </summary>
		public void BuildDtableTransaction(int intId)
		{
			sqltransaction.strWhere = "CL011378 = " + intId.ToString();
			sqltransaction.SqlLoad();
		}
		public void DeleteSqlArray(ExtCore_SqlConn sqlconn)
		{
			if (TransToDelete.Count > 0)
				ActionDelete_Array(sqlconn, sqltransaction, TransToDelete);
		}

		/// <summary>
		/// The event combo is not locked. No method in this class re-enables these controls.
		/// </summary>
		public void DisableControls()
		{
			ctlDate.ReadOnly = true;
			ctlAmount.ReadOnly = true;
			ctlCheckNumber.ReadOnly = true;
			ctlElection.ReadOnly = true;
			ctlAccounts.ReadOnly = true;
			ctlTransferType.ReadOnly = true;
			ctlToolNew.Enabled = false;
			ctlToolDelete.Enabled = false;
		}
		#region Event Handlers
		/// <summary>
		/// A nonzero transaction id is queued and loaded before the base delete. Exceptions are
		/// handled as in the other handlers.
		/// </summary>
		public override void OnClickDelete(object sender, EventArgs evArgs)
		{
			try
			{
				if (sqltransferout.TransactionId.Data != 0) SetArray();
				ActionDelete();
			}
			catch (Exception e)
			{
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, e);
			}

		}

		/// <summary>
		/// The missing-name warning is only advisory: the record is still created. The account
		/// defaults to the logon committee's account when it is positive, otherwise to the first
		/// item if there is one.
		/// </summary>
		public override void OnClickNew(object sender, EventArgs evArgs)
		{
			if (FormCardTransfersOut.ctlFirstName.Text == "" || FormCardTransfersOut.ctlFilerID.Text == "")
				MessageBox.Show("FEC reporting requires full Transferee Name and\nTransferee Address information to be filled in.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

			ActionNew();

			context.global.GetLogonCommittee();

			ctlElection.SetIndex_Id(context.global.sqlcommitteeLogon.ElectionId.Data);
			if (context.global.sqlcommitteeLogon.AccountId.Data > 0)
				ctlAccounts.SetIndex_Id(context.global.sqlcommitteeLogon.AccountId.Data);
			else if (ctlAccounts.Items.Count > 0) ctlAccounts.SelectedIndex = 0;

			ctlTransferType.SelectedIndex = 0;
			// The date is set again after ActionNew and the combo changes.
			sqltransferout.Date.Data = DateTime.Now;
		}
		#endregion
		#region Prepare Controls

		/// <summary>
		/// Shows each bank name, with the account id as the item value.
		/// </summary>
		public void PrepareControls_Account()
		{
			sqlaccount.SqlLoad();
			for (int i = 0; i < sqlaccount.dtable.Rows.Count; i++)
			{
				sqlaccount.GetData(i);
				ctlAccounts.Add(sqlaccount.BankName.Text, sqlaccount.AccountId.Data);
			}
		}
		/// <summary>
		/// This is the only place sqlelection is loaded in this class, and PrepareGrid_Elections
		/// reads it, so election names appear only after this has run.
		/// </summary>
		public void PrepareControls_Election()
		{
			sqlelection.SqlLoad();
			for (int i = 0; i < sqlelection.dtable.Rows.Count; i++)
			{
				sqlelection.GetData(i);
				ctlElection.Add(sqlelection.ElectionName.Text, sqlelection.ElectionId.Data);
			}
		}
		/// <summary>
		/// Unlike the transfer-in panel, events are not sorted by name. "(none)" with value 0 goes
		/// first.
		/// </summary>
		public void PrepareControls_Event()
		{
			TrlCore_SqlTable_Event sqltmpevent;

			sqltmpevent = new TrlCore_SqlTable_Event(context);
			sqltmpevent.strWhere = "CL042406 = 1";
			sqltmpevent.SqlLoad();

			ctlEvent.BeginUpdate();
			try
			{
				ctlEvent.Add("(none)",0);
				for (int i = 0; i < sqltmpevent.dtable.Rows.Count; i++)
				{
					sqltmpevent.GetData(i);

					//if the item is already assigned to a control -- always show it on screen
					//  regardless whether it is marked as "hide"

					if (sqltransferout.FindRow_Alt(sqltmpevent.EventId.Data) != null)
						ctlEvent.Add(sqltmpevent.EventName.Text, sqltmpevent.EventId.Data);
					else if (sqltmpevent.Hide.Data == false)
						ctlEvent.Add(sqltmpevent.EventName.Text, sqltmpevent.EventId.Data);
				}
			}
			finally
			{
				ctlEvent.EndUpdate();
			}
		}

		/// <summary>
		/// Appends the transfer types after any entries the combo already holds.
		/// </summary>
		public void PrepareControls_TransferType()
		{
			sqltransfertype.SqlLoad();
			for (int i = 0; i < sqltransfertype.dtable.Rows.Count; i++)
			{
				sqltransfertype.GetData(i);
				ctlTransferType.Add(sqltransfertype.TransferType.Text, sqltransfertype.TransferTypeId.Data);
			}

		}
		#endregion
		#region PrepareGrid

		/// <summary>
		/// The Election column shows names through PrepareGrid_Elections rather than raw ids.
		/// </summary>
		public override void PrepareGrid()
		{
			Datagridunit.CreateTextBoxColumn(sqltransferout.TransferOutId, "ID", 30);
			Datagridunit.CreateTextBoxColumn_Date(sqltransferout.Date, "Date");
			Datagridunit.CreateTextBoxColumn(sqltransferout.CheckNumber, "Check #", 60);
			Datagridunit.CreateTextBoxColumn_Format2(sqltransferout.Amount, "Amount", 60);

			Datagridunit.ActivateSummary_Total();
			Datagridunit.CreateTextBoxColumn(sqltransferout.ElectionId, "Election", 75);
			Datagridunit.RegisterTranslateIntegerHandler(PrepareGrid_Elections);

			//constrain grid width to total column display
			Datagridunit.Width = Datagridunit.GetCompletelyVisibleWidth();
		}

		/// <summary>
		/// Does a linear scan of sqlelection and returns "" for an id with no match. It leaves the
		/// table positioned on the matched row or the last row.
		/// </summary>
		public string PrepareGrid_Elections(int intStatus)
		{
			string strStatus = "";

			for (int j = 0; j < sqlelection.dtable.Rows.Count; j++)
			{
				sqlelection.GetData(j);
				if (sqlelection.ElectionId.Data == intStatus)
				{
					strStatus = sqlelection.ElectionName.Text;
					break;
				}
			}
			return strStatus;
		}
		#endregion

		/// <summary>
		/// Each combo is filled right after it is created. The panel is sized to its occupied width
		/// before binding, and everything is locked when financial updates are not allowed.
		/// </summary>
		public override void PreparePanel()
		{
			Layout = Layout_Ext_GridPanel;
			Layout.y += 5;
			Layout.x += 10;
			Layout.OpenGroup("Transfer Out");

			ctlDate = Layout.CreateDateTimePicker("Date", 100, sqltransferout.Date);
			ctlAmount = Layout.CreateDecimalBox("Amount", 100, sqltransferout.Amount, 2);
			ctlCheckNumber = Layout.CreateTextBox("Check Number", 100, sqltransferout.CheckNumber, true, 0, 0);
			ctlElection = Layout.CreateComboBox("Election", 100, 100, sqltransferout.ElectionId);
			PrepareControls_Election();
			ctlAccounts = Layout.CreateComboBox("Accounts", 180, 180, sqltransferout.PaymentAccountId);
			ctlAccounts.DropDownWidth += 50;
			PrepareControls_Account();
			ctlTransferType = Layout.CreateComboBox("Transfer To", 180, 180, sqltransferout.TransferTypeId);
			ctlTransferType.DropDownWidth += 50;
			ctlTransferType.Add("Party/Constituted Committees", 1);
			ctlTransferType.Add("Committee Solely Supporting Same Candidate", 2);

			ctlEvent = Layout.CreateComboBox("Event", 180, 180, sqltransferout.EventId);
			PrepareControls_Event();
			ctlDate.ShowCheckBox = false;
			Layout.CloseGroup();
			PanelEdit.SizeUsingOccupiedWidth();
			Layout.BindDisplay();
			if (context.global.AllowUpdate_Financial == false) DisableControls();
		}

		/// <summary>
		/// Every method here dereferences sqltransferout, so this cast has to come first.
		/// </summary>
		public override void PrepareTable()
		{
			sqltransferout = (TrlCore_SqlTable_TransferOut)sqltable;
		}

		/// <summary>
		/// Queues the current transaction id and loads that transaction, so that sqltransaction
		/// holds it when DeleteSqlArray runs.
		/// </summary>
		public void SetArray()
		{
			TransToDelete.Add(sqltransferout.TransactionId.Data);
			BuildDtableTransaction(sqltransferout.TransactionId.Data);
		}
		#endregion
	}
}
