/*
 * Edits the transfer-in records of one transferer through a grid and an edit panel, and handles
 * refunds and deletes for them. The hosting card has to call SpecifyAdditionalTables and set
 * FormCardTransferer before new, edit and refund run, because ActionNew_Edit, OnClickNew and
 * ActionRefund read both. PrepareTable casts the base table to the transfer-in table, and
 * PreparePanel and PrepareGrid then bind controls and columns to it. Once a record is deposited it
 * becomes read-only and can be refunded through a modal dialog. Deleting a record that has a
 * returned check queues a transaction id in TransToDelete, and DeleteSqlArray later deletes it on
 * a connection the caller supplies.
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
	//This Grid Panel shows all the Transfers (Cash, Receipts and Contributions)
	//  to an entity from an account.   

	public class TrlDesk_GridPanel_TransferIn : TrlDesk_GridPanel
	{
		#region Class Attributes

		/// <summary>
		/// Filled only with internal committees, and made read-only when it ends up with a single
		/// entry.
		/// </summary>
		public ExtDesk_ComboBox ctlCommittee;
		public ExtDesk_ComboBox ctlElection;
		private ExtDesk_ComboBox ctlEvent;
		private ExtDesk_ComboBox ctlTransferFrom;
		private ExtDesk_DateTimePicker ctlDate;
		private ExtDesk_DecimalBox ctlAmount;
		public ExtDesk_Layout Layout;
		private ExtDesk_TextBox ctlCheckNumber;
		public ExtDesk_ToolStripButton ctlButtonRefund;

		//
		// SQL Tables we use
		//
		public TrlCore_SqlTable_Election sqlelection { get; set; }
		/// <summary>
		/// Holds the election combo text at refund time so it can be handed to the refund dialog.
		/// </summary>
		private string Election;
		public TrlDesk_Card_Transferer FormCardTransferer;
		public TrlDesk_Compact_TransferInRefund FormTransferInRefund;
		public TrlCore_SqlTable_Transaction sqltransaction { get; set; }
		public TrlCore_SqlTable_TransferType sqltransfertype { get; set; }
		public TrlCore_SqlTable_Transferer sqltransferer;
		public TrlCore_SqlTable_TransferIn sqltransferin;
		/// <summary>
		/// Collects returned-check transaction ids from SetArrayDelete until DeleteSqlArray deletes
		/// them.
		/// </summary>
		public ArrayList TransToDelete = new ArrayList();

		#endregion
		#region Class Constructors

		public TrlDesk_GridPanel_TransferIn(TrlCore_Context context):

			base(context)
		{
			sqlelection = new TrlCore_SqlTable_Election(context);
			sqltransaction = new TrlCore_SqlTable_Transaction(context);
			sqltransfertype = new TrlCore_SqlTable_TransferType(context);

			DeleteMessage = "TransferIn will be deleted.";
			ShowSummaryGrid = true;
			// Elections are loaded once here so that PrepareGrid_Elections can turn grid election
			// ids into names without running another query.
			sqlelection.SqlLoad();
		}
		#endregion
		#region Action Handlers

		/// <summary>
		/// Checks only when the grid has no active rows, that is, for the first transfer of a
		/// transferer. If OwnerKey is 0 the transferer is not stored yet, so the name is read from
		/// the card control; otherwise it is read from the loaded transferer row. Returns 1 after
		/// showing an error when the name is empty, and 0 otherwise.
		/// </summary>
		public override int ActionNew_Edit()
		{
			int iEdit = 0;
			if (sqltable.dtable.ActiveRowCount == 0)  //only on the first one  - may change later
			{
				if (OwnerKey == 0)
				{
					if (FormCardTransferer.ctlCommitteeName.Text == "") iEdit = 1;
				}
				else
				{
					if (sqltransferer.CommitteeName.Text == "") iEdit = 1;
				}
			}
			if (iEdit > 0)			ExtDesk_Util.DisplayError("Transferer name and address must be filled in before creating Transfer In record.");
			return iEdit;
		}

		public override void ActionNew_Panel()
		{
		}

		/// <summary>
		/// Defaults a new row to the current time, redesignation 0, the logon committee and FEC
		/// account type 1. When this new row is the only active one, UpdateEvent is raised if a
		/// handler is attached.
		/// </summary>
		public override void ActionNew_SqlTable()
		{	
			ctlToolNew.Enabled = true;
			sqltransferin.TransferDate.Data = DateTime.Now;
			sqltransferin.RedesignationTransferInId.Data = 0;
			sqltransferin.CommitteeId.Data = context.global.sqlcommitteeLogon.CommitteeId.Data;
			sqltransferin.AccountFecTypeId.Data = 1;

			if (sqltable.dtable.ActiveRowCount == 1)
			{
				UpdateEvent?.Invoke();
			}
		}

		/// <summary>
		/// Shows the refund dialog modally for the current transfer-in, frees it, and then re-reads
		/// the transferer card by its id.
		/// </summary>
		public void ActionRefund()
		{
			Election = ctlElection.Text;
			TrlDesk_Compact_TransferInRefund form = new TrlDesk_Compact_TransferInRefund(context, FormCardTransferer);

			form.sqltransferin = sqltransferin;
			form.Election = Election;
			form.LaunchAsModalDialog();
			form.FreeResources();
			FormCardTransferer.Read(sqltransferer.TransfererId.Data);
		}
		#endregion
		#region Class Methods
		public void DeleteSqlArray(ExtCore_SqlConn sqlconn)
		{
			if (TransToDelete.Count > 0)
				ActionDelete_Array(sqlconn, sqltransaction, TransToDelete);
		}

		/// <summary>
		/// Used for deposited records: the edit fields and delete are locked, and refund is turned
		/// on because only deposited records can be refunded. The New tool is left unchanged.
		/// </summary>
		public void DisableControls()
		{
			ctlDate.ReadOnly = true;
			ctlAmount.ReadOnly = true;
			ctlCheckNumber.ReadOnly = true;
			ctlTransferFrom.ReadOnly = true;
			ctlElection.ReadOnly = true;
			ctlEvent.ReadOnly = true;
			ctlToolDelete.Enabled = false;
			ctlButtonRefund.Enabled = true;
		}

		/// <summary>
		/// The reverse of DisableControls. Refund is turned off because OnClickRefund refuses
		/// undeposited records.
		/// </summary>
		public void EnableControls()
		{
			ctlDate.ReadOnly = false;
			ctlAmount.ReadOnly = false;
			ctlCheckNumber.ReadOnly = false;
			ctlTransferFrom.ReadOnly = false;
			ctlElection.ReadOnly = false;
			ctlEvent.ReadOnly = false;
			ctlToolNew.Enabled = true;
			ctlToolDelete.Enabled = true;
			ctlButtonRefund.Enabled = false;
		}
		public override void GetPanelData()
		{
			base.GetPanelData();
		}
		#endregion
		#region Event Handlers
		/// <summary>
		/// Deposited records are refused. Otherwise an audit transaction is opened. A record with a
		/// transaction id or a returned check goes through SetArrayDelete and the base delete. Any
		/// other record asks for confirmation and deletes by the value in grid column 0, which
		/// PrepareGrid makes the ID column.
		/// </summary>
		public override void OnClickDelete(object sender, EventArgs evArgs)
		{
			ExtCore_SqlConn   sqlconn = null;
			DialogResult intConfirm;
			int intTransactionId;

			if (sqltransferin.Deposited.Data == true)
			{
				MessageBox.Show("Deposited -- can not delete this record");
			}
			else
			{
				sqltable.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc());

				if (sqltransferin.TransactionId.Data > 0 || sqltransferin.ReturnedCheck.Data == true)//has a transaction
				{
					SetArrayDelete();
					ActionDelete();
				}
				else
				{
					intConfirm = ExtDesk_MessageBox.VerifyIntent(this, DeleteMessage);
					if (intConfirm == DialogResult.Cancel)
						return;

					intTransactionId = (int)Datagridunit.GetCellValue(0, Datagridunit.CurrentRowIndex);

					ActionNewDelete(intTransactionId);
					ActionDelete_Array(sqlconn, sqltransaction, SqlArrayToDelete);
				}

				// Once no rows are left there is nothing to refund.
				if (sqltable.dtable.ActiveRowCount == 0)
					ctlButtonRefund.Enabled = false;
				sqltable.CommitAuditTran(ref sqlconn);
			}
		}

		/// <summary>
		/// Blocks only when the filer id is empty, or when both first name and committee name are
		/// empty. For example, first name "", committee "X" and filer "F" passes the outer test but
		/// not the inner one, so the record is created. After ActionNew, the logon committee is
		/// re-read so the election defaults to its current election.
		/// </summary>
		public override void OnClickNew(object sender, EventArgs evArgs)
		{
			if (FormCardTransferer.ctlFirstName.Text.Trim() == "" || FormCardTransferer.ctlFilerId.Text.Trim() == "")
			{
				if (FormCardTransferer.ctlCommitteeName.Text.Trim() == "" || FormCardTransferer.ctlFilerId.Text.Trim() == "")
				{
					MessageBox.Show("FEC reporting requires full Transferer Name and\nTransferer Address information to be filled in before adding Transfer's.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			ActionNew();

			context.global.GetLogonCommittee();

			ctlElection.SetIndex_Id(context.global.sqlcommitteeLogon.ElectionId.Data);
			ctlTransferFrom.SelectedIndex = 0;
		}
		/// <summary>
		/// Refund needs a saved record (TransferInId not negative) that has been deposited. An
		/// exception is rethrown when shutdown was requested because reconnecting failed; otherwise
		/// it goes to ProcessException_Core.
		/// </summary>
		public void OnClickRefund(object sender, EventArgs evArgs)
		{
			try
			{
				if (sqltransferin.dtable.Rows.Count < 0)
				{
					MessageBox.Show("Must save a Transfers In record by hitting apply or update\nbefore a refund can be applied to it.");
					return;
				}

				if (sqltransferin.TransferInId.Data < 0)
				{
					MessageBox.Show("Must save a Transfers In record by hitting apply or update\nbefore a refund can be applied to it.");
					return;
				}

				if (sqltransferin.Deposited.Data == false)
				{
					MessageBox.Show("Must deposit a Transfer In before a refund can be applied to it.");
					return;
				}

				ActionRefund();
			}

			catch (Exception e)
				{
				if (context.global.ShutdownRequested_UnableToReconnect) throw;
				ExtCore_Util.ProcessException_Core(context, e);
				}
		}
		#endregion
		#region PrepareControls

		/// <summary>
		/// Appends the transfer types to ctlTransferFrom after any entries it already holds.
		/// </summary>
		public void PrepareControls_TransferType()
		{
			sqltransfertype.SqlLoad();
			for (int i = 0; i < sqltransfertype.dtable.Rows.Count; i++)
			{
				sqltransfertype.GetData(i);
				ctlTransferFrom.Add(sqltransfertype.TransferType.Text, sqltransfertype.TransferTypeId.Data);
			}
		}
		#endregion
		#region PrepareGrid

		/// <summary>
		/// The Committee column is added only when the database holds multiple internal committees.
		/// Election ids are shown as names through PrepareGrid_Elections.
		/// </summary>
		public override void PrepareGrid()
		{
			Datagridunit.CreateTextBoxColumn(sqltransferin.TransferInId, "ID", 5);
			Datagridunit.CreateTextBoxColumn_Date(sqltransferin.TransferDate, "Date");
			if (sqltransferin.sqldatabase.MultipleInternalCommittees)  Datagridunit.CreateTextBoxColumn(sqltransferin.sqlcommittee.CommitteeName, "Committee", 160);
			Datagridunit.CreateTextBoxColumn(sqltransferin.CheckNumber, "Check#", 55);
			Datagridunit.CreateTextBoxColumn_Format2(sqltransferin.Amount, "Amount", 60);
			Datagridunit.ActivateSummary_Total();
			Datagridunit.Freeze();
			Datagridunit.CreateTextBoxColumn(sqltransferin.ElectionId, "Election", 100);
			Datagridunit.RegisterTranslateIntegerHandler(PrepareGrid_Elections);
			Datagridunit.CreateTextBoxColumn(sqltransferin.Memo, "Memo", 75);
			Datagridunit.CreateCheckBoxColumn(sqltransferin.Deposited, "Deposited", 45);

			//constrain grid width to total column display
			Datagridunit.Width = Datagridunit.GetCompletelyVisibleWidth();
		}

		/// <summary>
		/// Does a linear scan of the preloaded elections and returns "" for an unmatched id such as
		/// 0. GetData leaves sqlelection positioned on the matched row or the last row.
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
		#region Misc

		/// <summary>
		/// The Transfer From combo gets fixed entries 1 and 2, and the election list skips the
		/// first element of the global elections.
		/// </summary>
		public override void PreparePanel()
		{
			Layout = Layout_Ext_GridPanel;
			Layout.x += 3;
			Layout.y += 5;
			Layout.OpenGroup("Transfer In");

			ctlCommittee = Layout.CreateComboBox("Committee", 140, 0, sqltransferin.CommitteeId);
			PreparePanel_Committee();
			if (ctlCommittee.Items.Count == 1) ctlCommittee.ReadOnly = true;
			else ctlCommittee.AutoSizeDropDownWidth();

			ctlDate = Layout.CreateDateTimePicker("Date", 100, sqltransferin.TransferDate);
			ctlDate.ShowCheckBox = false;

			ctlAmount = Layout.CreateDecimalBox("Amount", 100, sqltransferin.Amount, 2);
			ctlCheckNumber = Layout.CreateTextBox("Check Number", 100, sqltransferin.CheckNumber, true, 0, 0);

			ctlTransferFrom = Layout.CreateComboBox("Transfer From", 140, 140, sqltransferin.TransferTypeId);
			ctlTransferFrom.DropDownWidth += 100;
			ctlTransferFrom.Add("Party/Constituted Committees", 1);
			ctlTransferFrom.Add("Committee Solely Supporting Same Candidate", 2);

			ctlElection = Layout.CreateComboBox("Election", 140, 140, sqltransferin.ElectionId);
			ctlElection.LoadArraySkippingFirst(context.global.Elections);

			ctlEvent = Layout.CreateComboBox("Event", 140, 140, sqltransferin.EventId);
			PreparePanel_Events();
			ctlEvent.AutoSizeDropDownWidth();

			Layout.CloseGroup();

			// The refund button starts disabled when there are no active rows.
			ctlButtonRefund = CreateToolButton("Refund", "Refund", null, new EventHandler(OnClickRefund));

			if (sqltable.dtable.ActiveRowCount > 0) { }
			else ctlButtonRefund.Enabled = false;

			Layout.BindDisplay();
			SetPanelWidth(0);	// width = Layout size ;

			if (context.global.AllowUpdate_Financial == false)
			{
				// DisableControls turns refund on, so New and Refund are switched off after it to
				// keep the panel fully read-only.
				DisableControls();
				ctlToolNew.Enabled = false;
				ctlButtonRefund.Enabled = false;
			}
		}
		/// <summary>
		/// BeginUpdate is paired with EndUpdate in finally so that redrawing resumes even if
		/// reading committees throws.
		/// </summary>
		public void PreparePanel_Committee()
		{
			TrlCore_SqlTable_Committee  sqlcommittee;

			sqlcommittee = context.global.GetCommitteeFull();

			ctlCommittee.BeginUpdate();
			try
			{
				for (int i = 0; i < sqlcommittee.dtable.Rows.Count; i++)
				{
					sqlcommittee.GetData(i);

					//do not include external committees - they should not have transactions

					if (sqlcommittee.ExternalCommittee.Data == true) continue;

					ctlCommittee.Add(sqlcommittee.CommitteeName.Text, sqlcommittee.CommitteeId.Data);
				}
			}
			finally
			{
				ctlCommittee.EndUpdate();
			}
		}

		/// <summary>
		/// Loads events sorted by name. "(none)" with value 0 goes first so that a record without
		/// an event still matches an item.
		/// </summary>
		public void PreparePanel_Events()
		{
			TrlCore_SqlTable_Event sqltmpevent;

			sqltmpevent = new TrlCore_SqlTable_Event(context);
			sqltmpevent.strWhere = "CL042406 = 1";
			sqltmpevent.SetOrder(sqltmpevent.EventName);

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

					if (sqltransferin.FindRow_Alt(sqltmpevent.EventId.Data) != null)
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
		/// Every method here dereferences sqltransferin, so this cast has to come first.
		/// </summary>
		public override void PrepareTable()
		{
			sqltransferin = (TrlCore_SqlTable_TransferIn)sqltable;
		}

		/// <summary>
		/// Reads grid column 0 of the current row. Only when that value is positive and the record
		/// is flagged as a returned check is its RetCkTransId queued.
		/// </summary>
		public void SetArrayDelete()
		{
			int intTransactionId = (int)Datagridunit.GetCellValue(0, Datagridunit.CurrentRowIndex);

			if (intTransactionId > 0)
			{
				if (sqltransferin.ReturnedCheck.Data == true)
				{
					TransToDelete.Add(sqltransferin.RetCkTransId.Data);  //nsf
				}
			}
		} 
		/// <summary>
		/// Without financial-update rights it returns at once and leaves the controls as
		/// PreparePanel set them. Otherwise the deposited flag decides whether the fields are
		/// locked. The check number text is written to the console.
		/// </summary>
		public override void SetPanelData()
		{
			if (context.global.AllowUpdate_Financial == false) return;//do not allow editing

			SetPanelData_Prolog();
			if (sqltransferin.Deposited.Data == true)
				DisableControls();
			else
				EnableControls();
			SetPanelData_Epilog();

			ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc() + " - ctlCheckNumber.text = \"" + ctlCheckNumber.Text + "\"");
		}

		public void SpecifyAdditionalTables(TrlCore_SqlTable_Transferer sqltransferer)
		{
			this.sqltransferer = sqltransferer;
		}
		/// <summary>
		/// Performs no checks and always returns 0.
		/// </summary>
		public override int Validate()
		{
			int iValidate = 0;
			return iValidate;
		}
		#endregion
	}
}
