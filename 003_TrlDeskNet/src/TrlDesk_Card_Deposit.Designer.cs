using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
	public partial class TrlDesk_Card_Deposit : TrlDesk_Panel_Card
	{
		private bool AllowTicketAdditions { get; set; }

		private bool UpdateTransaction { get; set; }

		public decimal DecBankBalance { get; set; }

		public ExtDesk_Button ButtonSearch { get; set; }
		private ExtDesk_CheckBox ctlDeposited { get; set; }
		public ExtDesk_ComboBox ctlAccount { get; set; }


		public ExtDesk_ComboBox ctlCommittee { get; set; }


		public ExtDesk_DataGridUnit DatagridContribution { get; set; }

		public ExtDesk_DataGridUnit DatagridExpRefund { get; set; }

		public ExtDesk_DataGridUnit DatagridLoan { get; set; }

		public ExtDesk_DataGridUnit DatagridLoanReceipt { get; set; }

		public ExtDesk_DataGridUnit DatagridReceipt { get; set; }

		public ExtDesk_DataGridUnit DatagridTicket { get; set; }

		public ExtDesk_DataGridUnit DatagridTransferIn { get; set; }

		private ExtDesk_DataGridViewCheckBoxColumn ctlIncludeCTR { get; set; }

		private ExtDesk_DataGridViewCheckBoxColumn ctlIncludeExp { get; set; }

		private ExtDesk_DataGridViewCheckBoxColumn ctlIncludeLns { get; set; }

		private ExtDesk_DataGridViewCheckBoxColumn ctlIncludeLoanReceipt { get; set; }

		private ExtDesk_DataGridViewCheckBoxColumn ctlIncludeRcpt { get; set; }

		private ExtDesk_DataGridViewCheckBoxColumn ctlIncludeTransferIn { get; set; }

		public ExtDesk_DateTimePicker ctlDateDeposited { get; set; }

		public ExtDesk_DateTimePicker DatetimepickerFrom { get; set; }

		public ExtDesk_DateTimePicker DatetimepickerTo { get; set; }

		public ExtDesk_GroupBox GroupBoxActivityDateRange { get; set; }



		private ExtDesk_DecimalBox ctlAmount { get; set; }



		private ExtDesk_TextBox ctlComment { get; set; }

		private ExtDesk_TextBox ctrMemoText { get; set; }

		private ExtDesk_TextBox ctrBatchCode { get; set; }



		public int HighestSequenceNumber { get; set; }



		public TrlCore_SqlTable_Account sqlaccount { get; set; }

		public TrlCore_SqlTable_AccountTransfer sqlaccounttransfer { get; set; }

		public TrlCore_SqlTable_AccountTypeFEC sqlaccountTypeFec { get; set; }

		private TrlCore.TrlCore_SqlTable_Committee sqlcommittee { get; set; }

		public TrlCore_SqlTable_Contribution sqlcontribution { get; set; }

		public TrlCore_SqlTable_Deposit sqldeposit { get; set; }

		public TrlCore_SqlTable_DepositType sqldeposittype { get; set; }

		public TrlCore_SqlTable_ExpenditureRefund sqlexpenditurerefund { get; set; }

		public TrlCore_SqlTable_Election sqlelection { get; set; }

		public TrlCore_SqlTable_Event sqlevent { get; set; }

		public TrlCore_SqlTable_Invoice sqlinvoice { get; set; }

		public TrlCore_SqlTable_Lender sqllender { get; set; }

		public TrlCore_SqlTable_Loan sqlloan { get; set; }

		public TrlCore_SqlTable_LoanReceipt sqlloanreceipt { get; set; }

		public TrlCore_SqlTable_Payee sqlpayee { get; set; }

		public TrlCore_SqlTable_Payer sqlpayer { get; set; }

		public TrlCore_SqlTable_Receipt sqlreceipt { get; set; }

		public TrlCore.TrlCore_SqlTable_Transaction sqltransaction { get; set; }

		public TrlCore_SqlTable_Transaction sqltransactionBalance { get; set; }

		public TrlCore_SqlTable_Transferer sqltransferer { get; set; }

		public TrlCore_SqlTable_TransferIn sqltransferin { get; set; }

		public TrlCore_SqlTable_VirtualDepositTicket sqldepositticket { get; set; }

		public TrlCore_SqlTable_Voter sqlvoter { get; set; }




		private bool DelegatesRegistered { get; set; } = false;




		public TrlDesk_Card_Deposit(TrlCore_Context context, ExtDeskNet.ExtDesk_Form formCreator) : base(context, formCreator)
		{
			sqlaccount = new TrlCore_SqlTable_Account(context, true);
			sqlaccounttransfer = new TrlCore_SqlTable_AccountTransfer(context);
			sqlaccountTypeFec = new TrlCore_SqlTable_AccountTypeFEC(context, true);
			sqlcommittee = new TrlCore.TrlCore_SqlTable_Committee(context, true);
			sqlcontribution = new TrlCore_SqlTable_Contribution(context, true);
			sqldeposit = new TrlCore_SqlTable_Deposit(context);
			sqldeposittype = new TrlCore_SqlTable_DepositType(context, true);
			sqlexpenditurerefund = new TrlCore_SqlTable_ExpenditureRefund(context);
			sqlelection = new TrlCore_SqlTable_Election(context);
			sqlevent = new TrlCore_SqlTable_Event(context);
			sqlinvoice = new TrlCore_SqlTable_Invoice(context);
			sqllender = new TrlCore_SqlTable_Lender(context);
			sqlloan = new TrlCore_SqlTable_Loan(context);
			sqlpayee = new TrlCore_SqlTable_Payee(context);
			sqlpayer = new TrlCore_SqlTable_Payer(context);
			sqlreceipt = new TrlCore_SqlTable_Receipt(context);
			sqltransaction = new TrlCore.TrlCore_SqlTable_Transaction(context, true);
			sqltransactionBalance = new TrlCore_SqlTable_Transaction(context, true);
			sqltransferer = new TrlCore_SqlTable_Transferer(context);
			sqltransferin = new TrlCore_SqlTable_TransferIn(context);
			sqldepositticket = new TrlCore_SqlTable_VirtualDepositTicket(context);
			sqlvoter = new TrlCore_SqlTable_Voter(context);

			WindowId = 51994;
			WindowPreferenceVersion = 1;
			IncludeTabControl = true;

			context.global.GetLogonCommittee();
			sqlcommittee = context.global.sqlcommitteeLogon.GetReference();

			sqldeposittype.SqlLoad(null);

			ShowSaveButton = true;
			ShowCancelButton = true;
			ShowSaveAndCloseButton = true;
			ShowPrintButton = true;

			sqltable = sqldeposit;
			sqldeposit.DepositTypeId.Data = 1;
			sqldeposit.DepositTypeID3.Data = 1;

			sqlaccountTypeFec.SqlLoad(null);



			TreeNodeImage = ExtDesk_Icon.bank_incoming16;



		}







		public void Action_Save(ExtCore_SqlConn sqlconn)
		{
			if (sqlcontribution.dtable.Rows.Count > 0)
				Action_Save_Contributions(sqlconn);
			if (context.global.ReceiptsModuleActive)
			{
				if (sqlloan.dtable.Rows.Count > 0)
					Action_Save_Loans(sqlconn);
				if (sqlreceipt.dtable.Rows.Count > 0)
					Action_Save_Receipts(sqlconn);
				if (DatagridLoanReceipt != null)
				{
					if (sqlloanreceipt.dtable.Rows.Count > 0)
						Action_Save_LoanReceipts(sqlconn);
				}
				if (sqlexpenditurerefund.dtable.Rows.Count > 0)
					Action_Save_ExpRefunds(sqlconn);
				if (sqltransferin.dtable.Rows.Count > 0)
					Action_Save_TransfersIn(sqlconn);
			}
		}



		public void Action_Save_Contributions(ExtCore_SqlConn sqlconn)
		{
			int intCount;
			ExtDesk_ListBoxItem item;
			int intBankId;
			StringBuilder contributionids = new StringBuilder(4000);

			int intCertification = 0;
			int intCertificationCount = 100;

			//
			//	Find the connected bank account's 
			//	tag.
			//

			item = (ExtDesk_ListBoxItem)ctlAccount.GetItem();
			intBankId = item.TagAsInteger;

			// build stringbuilder for stored proc
			for (int i = 0; i < sqlcontribution.dtable.Rows.Count; i++)
			{
				intCount = sqlcontribution.GetDataModified(i);
				if (intCount != 0)
					throw new ExtCore_Exception(null);


				if (sqlcontribution.IncludeInDeposit.Data)
				{
					ExtCore_StringBuilder.AppendList(context, contributionids, sqlcontribution.ContributionId.Data.ToString() + "-Y");
				}
				else
				{
					if (sqlcontribution.drow.RowState == DataRowState.Modified)
					{
						ExtCore_StringBuilder.AppendList(context, contributionids, sqlcontribution.ContributionId.Data.ToString() + "-N");
					}
					else
					{
						continue;
					}
				}
				intCertification++;

				if (intCertification == intCertificationCount)
				{
					// call stored proc with the data
					TrlCore_SqlProc_DepositContribution.Call(context, sqlconn, sqldeposit.DepositId.Data, sqldeposit.DepositDate.Data, sqldeposit.AccountId.Data, intBankId, ctlDeposited.Checked, contributionids.ToString());

					// remove all sbdata
					contributionids.Clear();
					intCertification = 0;
				}
			}

			if (contributionids.Length > 0)
			{
				TrlCore_SqlProc_DepositContribution.Call(context, sqlconn, sqldeposit.DepositId.Data, sqldeposit.DepositDate.Data, sqldeposit.AccountId.Data, intBankId, ctlDeposited.Checked, contributionids.ToString());
			}
		}



		public void Action_Save_ExpRefunds(ExtCore_SqlConn sqlconn)
		{
			int intCount;
			StringBuilder refundids = new StringBuilder(4000);

			int intCertification = 0;
			int intCertificationCount = 100;

			for (int i = 0; i < sqlexpenditurerefund.dtable.Rows.Count; i++)
			{
				intCount = sqlexpenditurerefund.GetDataModified(i);
				if (intCount != 0)
					throw new ExtCore_Exception(null);
				if (sqlexpenditurerefund.IncludeInDeposit.Data)
				{
					ExtCore_StringBuilder.AppendList(context, refundids, sqlexpenditurerefund.RefundId.Data.ToString() + "-Y");
				}
				else
				{
					if (sqlexpenditurerefund.drow.RowState == DataRowState.Modified)
					{
						ExtCore_StringBuilder.AppendList(context, refundids, sqlexpenditurerefund.RefundId.Data.ToString() + "-N");
					}
					else
					{
						continue;
					}
				}
				intCertification++;

				if (intCertification == intCertificationCount)
				{
					// call stored proc with the data
					TrlCore_SqlProc_DepositExpenditureRefund.Call(context, sqlconn, sqldeposit.DepositId.Data, sqldeposit.DepositDate.Data, sqldeposit.AccountId.Data, sqlaccount.AccountFecTypeId.Data, ctlDeposited.Checked, refundids.ToString());

					// remove all sbdata
					refundids.Clear();
					intCertification = 0;
				}
			}

			if (refundids.Length > 0)
			{
				TrlCore_SqlProc_DepositExpenditureRefund.Call(context, sqlconn, sqldeposit.DepositId.Data, sqldeposit.DepositDate.Data, sqldeposit.AccountId.Data, sqlaccount.AccountFecTypeId.Data, ctlDeposited.Checked, refundids.ToString());
			}
		}


		public void Action_Save_LoanReceipts(ExtCore_SqlConn sqlconn)
		{
			int intCount;
			for (int i = 0; i < sqlloanreceipt.dtable.Rows.Count; i++)
			{
				intCount = sqlloanreceipt.GetDataModified(i);
				if (intCount != 0)
					throw new ExtCore_Exception(null);

				if (sqlloanreceipt.drow.RowState == DataRowState.Modified || sqlloanreceipt.IncludeInDeposit.Data)
				{
					if (sqlloanreceipt.IncludeInDeposit.Data)
					{
						if (ctlDeposited.Checked)
						{
							sqlloanreceipt.Deposited.Data = true;
							sqlloanreceipt.DepositAccountId.Data = sqldeposit.AccountId.Data;
							sqlloanreceipt.DepositDate.Data = sqldeposit.DepositDate.Data;
						}
						else
						{
							sqlloanreceipt.Deposited.Data = false;
							sqlloanreceipt.DepositAccountId.NullValue = true;
							sqlloanreceipt.DepositDate.Data = DateTime.Parse("01/01/1901");
							sqlloanreceipt.DepositDate.NullValue = true;
						}
						sqlloanreceipt.DepositId.Data = sqldeposit.DepositId.Data;
					}
					else
					{
						sqlloanreceipt.DepositDate.Data = DateTime.Parse("01/01/1901");
						sqlloanreceipt.DepositDate.NullValue = true;
						sqlloanreceipt.DepositAccountId.NullValue = true;
						sqlloanreceipt.Deposited.Data = false;
						sqlloanreceipt.DepositId.NullValue = true;
					}
					sqlloanreceipt.SqlUpdate(sqlconn, sqlloanreceipt.LoanReceiptId.Data);
				}
			}
		}



		public void Action_Save_Loans(ExtCore_SqlConn sqlconn)
		{
			int intCount;
			StringBuilder loanids = new StringBuilder(4000);

			int intCertification = 0;
			int intCertificationCount = 100;

			for (int i = 0; i < sqlloan.dtable.Rows.Count; i++)
			{
				intCount = sqlloan.GetDataModified(i);
				if (intCount != 0)
					throw new ExtCore_Exception(null);
				if (sqlloan.IncludeInDeposit.Data)
				{
					ExtCore_StringBuilder.AppendList(context, loanids, sqlloan.LoanId.Data.ToString() + "-Y");
				}
				else
				{
					if (sqlloan.drow.RowState == DataRowState.Modified)
					{
						ExtCore_StringBuilder.AppendList(context, loanids, sqlloan.LoanId.Data.ToString() + "-N");
					}
					else
					{
						continue;
					}
				}
				intCertification++;

				if (intCertification == intCertificationCount)
				{
					// call stored proc with the data
					TrlCore_SqlProc_DepositLoan.Call(context, sqlconn, sqldeposit.DepositId.Data, sqldeposit.DepositDate.Data, sqldeposit.AccountId.Data, sqlaccount.AccountFecTypeId.Data, ctlDeposited.Checked, loanids.ToString());

					// remove all sbdata
					loanids.Clear();
					intCertification = 0;
				}
			}

			if (loanids.Length > 0)
			{
				TrlCore_SqlProc_DepositLoan.Call(context, sqlconn, sqldeposit.DepositId.Data, sqldeposit.DepositDate.Data, sqldeposit.AccountId.Data, sqlaccount.AccountFecTypeId.Data, ctlDeposited.Checked, loanids.ToString());
			}
		}



		public void Action_Save_Receipts(ExtCore_SqlConn sqlconn)
		{
			int intCount;
			StringBuilder receiptids = new StringBuilder(4000);

			int intCertification = 0;
			int intCertificationCount = 100;

			for (int i = 0; i < sqlreceipt.dtable.Rows.Count; i++)
			{
				intCount = sqlreceipt.GetDataModified(i);
				if (intCount != 0)
					throw new ExtCore_Exception(null);
				if (sqlreceipt.IncludeInDeposit.Data)
				{
					ExtCore_StringBuilder.AppendList(context, receiptids, sqlreceipt.ReceiptId.Data.ToString() + "-Y");
				}
				else
				{
					if (sqlreceipt.drow.RowState == DataRowState.Modified)
					{
						ExtCore_StringBuilder.AppendList(context, receiptids, sqlreceipt.ReceiptId.Data.ToString() + "-N");
					}
					else
					{
						continue;
					}
				}
				intCertification++;

				if (intCertification == intCertificationCount)
				{
					// call stored proc with the data
					TrlCore_SqlProc_DepositReceipt.Call(context, sqlconn, sqldeposit.DepositId.Data, sqldeposit.DepositDate.Data, sqldeposit.AccountId.Data, sqlaccount.AccountFecTypeId.Data, ctlDeposited.Checked, receiptids.ToString());

					// remove all sbdata
					receiptids.Clear();
					intCertification = 0;
				}
			}

			if (receiptids.Length > 0)
			{
				TrlCore_SqlProc_DepositReceipt.Call(context, sqlconn, sqldeposit.DepositId.Data, sqldeposit.DepositDate.Data, sqldeposit.AccountId.Data, sqlaccount.AccountFecTypeId.Data, ctlDeposited.Checked, receiptids.ToString());
			}
		}





		public int Action_Save_Transaction(ExtCore_SqlConn sqlconn)
		{
			int intCount;
			string creditCardType = "";
			for (int i = 0; i < sqlcontribution.dtable.Rows.Count; i++)
			{
				intCount = sqlcontribution.GetData(i);
				if (intCount != 0)
					throw new ExtCore_Exception(null);

				if (sqlcontribution.IncludeInDeposit.Data)
				{
					if (sqlcontribution.PaymentMethodId.Data == 3)
					{
						creditCardType = "Credit Card, Bank Deposit Ticket";
						break;
					}
				}
			}

			sqltransaction.SqlInitialize();
			sqltransaction.AccountId.Data = sqldeposit.AccountId.Data;
			sqltransaction.Date.Data = ctlDateDeposited.Value;
			sqltransaction.DepositAmount.Data = sqldeposit.Amount.Data;
			if (creditCardType == "")
				sqltransaction.Memo.Text = "Bank Deposit Ticket";
			else
				sqltransaction.Memo.Text = creditCardType;
			sqltransaction.TransactionTypeId.Data = 3;
			sqltransaction.SqlInsert(sqlconn);

			return sqltransaction.TransactionId.Data;

		}

		public void Action_Save_TransfersIn(ExtCore_SqlConn sqlconn)
		{
			int intCount;
			StringBuilder transferinids = new StringBuilder(4000);

			int intCertification = 0;
			int intCertificationCount = 100;

			for (int i = 0; i < sqltransferin.dtable.Rows.Count; i++)
			{
				intCount = sqltransferin.GetDataModified(i);
				if (intCount != 0)
					throw new ExtCore_Exception(null);
				if (sqltransferin.IncludeInDeposit.Data)
				{
					ExtCore_StringBuilder.AppendList(context, transferinids, sqltransferin.TransferInId.Data.ToString() + "-Y");
				}
				else
				{
					if (sqltransferin.drow.RowState == DataRowState.Modified)
					{
						ExtCore_StringBuilder.AppendList(context, transferinids, sqltransferin.TransferInId.Data.ToString() + "-N");
					}
					else
					{
						continue;
					}
				}
				intCertification++;

				if (intCertification == intCertificationCount)
				{
					// call stored proc with the data
					TrlCore_SqlProc_DepositTransferIn.Call(context, sqlconn, sqldeposit.DepositId.Data, sqldeposit.DepositDate.Data, sqldeposit.AccountId.Data, sqlaccount.AccountFecTypeId.Data, ctlDeposited.Checked, transferinids.ToString());

					// remove all sbdata
					transferinids.Clear();
					intCertification = 0;
				}
			}

			if (transferinids.Length > 0)
			{
				TrlCore_SqlProc_DepositTransferIn.Call(context, sqlconn, sqldeposit.DepositId.Data, sqldeposit.DepositDate.Data, sqldeposit.AccountId.Data, sqlaccount.AccountFecTypeId.Data, ctlDeposited.Checked, transferinids.ToString());
			}
		}




		public override void ActionApply()
		{
			if (sqldeposit.TransactionId.Data != 0)
			{
				if (ctlDeposited.Checked)
				{
					MessageBox.Show("A Deposit Transaction has already been made.\nNo changes will be saved.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					return;
				}
				DialogResult ret = MessageBox.Show("Delete Transaction and Undeposit all items?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				if (ret == DialogResult.No)
				{
					ctlDeposited.Checked = true;
					return;
				}
			}
			StandardApply();
		}

		public override void ActionDelete()
		{
			if (sqldeposit.Amount.Data != 0)
			{
				ExtDesk_Util.DisplayError("Cannot delete deposit -- contributions have been assigned to deposit.");
				return;
			}

			if (sqldeposit.Deposited.Data)
			{
				ExtDesk_Util.DisplayError("Cannot delete deposit -- deposit is in close state.");
				return;
			}
			StandardDelete();
		}

		public override void ActionPrint()
		{
			ExtDesk_i_PrintEngine printEngine = new ExtDesk_i_PrintEngine(context);
			decimal decDepositAmount = 0;
			DataView dataview;
			TrlDesk_Rpts_BankDeposit_Ticket section;

			section = new TrlDesk_Rpts_BankDeposit_Ticket(context);
			section.bodystyle = "header";
			section.BankName = ctlAccount.Text + "      Deposit ID: " + sqldeposit.DepositId.Data.ToString();
			section.depositDate = ctlDateDeposited.Value;
			printEngine.AddPrintObjects(section);

			dataview = DatagridTicket.dataview;

			for (int depositTicketItems = 0; depositTicketItems < dataview.Count; depositTicketItems++)
			{
				sqldepositticket.GetDataThruView(depositTicketItems);
				section = new TrlDesk_Rpts_BankDeposit_Ticket(context);

				section.bodystyle = "body";
				section.Id = sqldepositticket.RefId.Data;
				section.date = sqldepositticket.Date.Data;
				section.Name = sqldepositticket.Name.Text;
				section.checknumber = sqldepositticket.CheckNumber.Text;
				section.decAmount = sqldepositticket.Amount.Data;
				decDepositAmount += sqldepositticket.Amount.Data;
				printEngine.AddPrintObjects(section);
			}


			section = new TrlDesk_Rpts_BankDeposit_Ticket(context);
			section.bodystyle = "footer";
			section.decAmount = decDepositAmount;
			section.decCount = DatagridTicket.dataview.Count;
			printEngine.AddPrintObjects(section);

			ExtDesk_Card_PrintPreview preview = new ExtDesk_Card_PrintPreview(context, formContainer, "Deposit Ticket");
			preview.ctlPrintPreview.Document = printEngine;
			CallDialogDepending(preview);
		}

		public override void ActionUpdate()
		{
			StandardUpdate();
		}


		public void CreateDelegates()
		{
			bool flgState;

			flgState = AllowTicketAdditions;
			SetAllowTicketAdditions();

			if (AllowTicketAdditions)
			{
				ctlIncludeCTR.ReadOnly = false;
				if (context.global.ReceiptsModuleActive)
				{
					ctlIncludeExp.ReadOnly = false;
					ctlIncludeLns.ReadOnly = false;
					ctlIncludeRcpt.ReadOnly = false;
					if (DatagridLoanReceipt != null)
						ctlIncludeLoanReceipt.ReadOnly = false;
					ctlIncludeTransferIn.ReadOnly = false;
				}

				ctlDateDeposited.ReadOnly = false;


				if (DelegatesRegistered == false)
				{
					ctlIncludeCTR.BoolChanged = OnClick_IncludeContribution;
					if (context.global.ReceiptsModuleActive)
					{
						ctlIncludeExp.BoolChanged = OnClick_IncludeExpRefunds;
						ctlIncludeLns.BoolChanged = OnClick_IncludeLoan;
						ctlIncludeRcpt.BoolChanged = OnClick_IncludeReceipts;
						if (DatagridLoanReceipt != null)
							ctlIncludeLoanReceipt.BoolChanged = OnClick_IncludeLoanReceipts;
						ctlIncludeTransferIn.BoolChanged = OnClick_IncludeTransfersIn;
					}

					DelegatesRegistered = true;
				}

			}
			else
			{
				ctlIncludeCTR.ReadOnly = true;
				if (context.global.ReceiptsModuleActive)
				{
					ctlIncludeExp.ReadOnly = true;
					ctlIncludeLns.ReadOnly = true;
					ctlIncludeRcpt.ReadOnly = true;
					if (DatagridLoanReceipt != null)
						ctlIncludeLoanReceipt.ReadOnly = true;
					ctlIncludeTransferIn.ReadOnly = true;
				}

				ctlDateDeposited.ReadOnly = true;
			}

			if (flgState != AllowTicketAdditions)
			{
				DatagridContribution.datagridview.Invalidate();
				DatagridContribution.datagridview.Invalidate();
				if (context.global.ReceiptsModuleActive)
				{
					DatagridExpRefund.datagridview.Invalidate();
					DatagridLoan.datagridview.Invalidate();
					if (DatagridLoanReceipt != null)
						DatagridLoanReceipt.datagridview.Invalidate();
					DatagridReceipt.datagridview.Invalidate();
					DatagridTransferIn.datagridview.Invalidate();
				}
			}
		}

		public void CreateDepositTicketRow(int intType, int intSequence, int intRefID, string strCheckNumber, DateTime datetime, decimal DecAmount, string strName)
		{
			sqldepositticket.SqlInitialize();
			sqldepositticket.Sequence.Data = intSequence;
			sqldepositticket.Type.Data = intType;
			sqldepositticket.Name.Text = strName;
			sqldepositticket.RefId.Data = intRefID;
			sqldepositticket.CheckNumber.Text = strCheckNumber;
			sqldepositticket.Date.Data = datetime;
			sqldepositticket.Amount.Data = DecAmount;
			sqldepositticket.CreateDataRow();
		}

		public void CreateDepositTicketTable()
		{

			sqldepositticket.SelectAll();
			sqldepositticket.CreateDataTable();
		}

		public void CreatePage_Contributions()
		{
			ExtDesk_TabPage tabpage;
			ExtDesk_Layout layout;

			tabpage = CreateTabPage("Contributions");
			layout = tabpage.OpenLayout();
			layout.y += 5;
			layout.OpenColumn();
			DatagridContribution = layout.CreateDataGridUnit(tabpage.Width, tabpage.Height - 5);
			DatagridContribution.ShowSummary = true;
			DatagridContribution.AllowExport = context.global.AllowExport;

			DatagridContribution.PrepareBase();
			DatagridContribution.SetDataSource(sqlcontribution);
			DatagridContribution.CaptionText = "Contributions";
			DatagridContribution.AnchorAllSides();

			DatagridContribution.CreateTextBoxColumn(sqlcontribution.ContributionId, "ID", 40);
			DatagridContribution.CreateTextBoxColumn(sqlcontribution.AccountFecTypeId, "Fec Use", 70);
			DatagridContribution.RegisterTranslateIntegerHandler(PrepareGrid_FecAccountTypeUse);

			DatagridContribution.CreateTextBoxColumn(sqlvoter.LastName, "Last Name", 75);
			DatagridContribution.CreateTextBoxColumn(sqlvoter.FirstName, "First Name", 75);
			DatagridContribution.CreateTextBoxColumn_Date(sqlcontribution.ContributionDate, "Date");
			DatagridContribution.CreateTextBoxColumn(sqlcontribution.CheckNumber, "Check #", 50);
			DatagridContribution.CreateTextBoxColumn(sqlcontribution.BatchCode, "Batch", 50);
			DatagridContribution.CreateTextBoxColumn_Format(sqlcontribution.Amount, "Amount", 75, "c");
			DatagridContribution.ActivateSummary_Total();
			ctlIncludeCTR = DatagridContribution.CreateCheckBoxColumn(sqlcontribution.IncludeInDeposit, "Include in Deposit", 50);

			DatagridContribution.PrepareSummaryGrid();
			DatagridContribution.PrepareHandlers();
			layout.CloseColumn();
			tabpage.CloseLayout();

			tabpage.RegisterBuildPage(CreatePage_Contributions_BuildPage);
		}

		public void CreatePage_Contributions_BuildPage(ExtDesk_TabPage tabpage)
		{
			DatagridContribution.PrepareSummaryGrid_Size();
		}



		public void CreatePage_ExpRefunds()
		{
			ExtDesk_TabPage tabpage;
			ExtDesk_Layout layout;

			tabpage = CreateTabPage("Expenditure Refunds");
			layout = tabpage.OpenLayout();
			layout.y += 5;
			layout.OpenColumn();
			DatagridExpRefund = layout.CreateDataGridUnit(tabpage.Width, tabpage.Height - 5);
			DatagridExpRefund.ShowSummary = true;
			DatagridExpRefund.AllowExport = context.global.AllowExport;

			DatagridExpRefund.PrepareBase();
			DatagridExpRefund.SetDataSource(sqlexpenditurerefund);
			DatagridExpRefund.CaptionText = "Expenditure Refund";
			DatagridExpRefund.AnchorAllSides();

			DatagridExpRefund.CreateTextBoxColumn(sqlexpenditurerefund.RefundId, "ID", 40);
			DatagridExpRefund.CreateTextBoxColumn(sqlexpenditurerefund.AccountFecTypeId, "Fec Use", 70);
			DatagridExpRefund.RegisterTranslateIntegerHandler(PrepareGrid_FecAccountTypeUse);

			DatagridExpRefund.CreateTextBoxColumn(sqlpayee.CompanyName, "Company Name", 120);
			DatagridExpRefund.CreateTextBoxColumn(sqlpayee.LastName, "Last Name", 75);
			DatagridExpRefund.CreateTextBoxColumn(sqlpayee.FirstName, "First Name", 75);
			DatagridExpRefund.CreateTextBoxColumn_Date(sqlexpenditurerefund.Date, "Date");
			DatagridExpRefund.CreateTextBoxColumn(sqlexpenditurerefund.CheckNumber, "Check #", 50);
			DatagridExpRefund.CreateTextBoxColumn_Format(sqlexpenditurerefund.Amount, "Amount", 75, "c");
			DatagridExpRefund.ActivateSummary_Total();
			ctlIncludeExp = DatagridExpRefund.CreateCheckBoxColumn(sqlexpenditurerefund.IncludeInDeposit, "Include in Deposit", 50);

			DatagridExpRefund.PrepareSummaryGrid();
			DatagridExpRefund.PrepareHandlers();
			layout.CloseColumn();
			tabpage.CloseLayout();

			tabpage.RegisterBuildPage(CreatePage_ExpRefunds_BuildPage);
		}

		public void CreatePage_ExpRefunds_BuildPage(ExtDesk_TabPage tabpage)
		{
			DatagridExpRefund.PrepareSummaryGrid_Size();
		}

		public void CreatePage_LoanReceipts()
		{
			ExtDesk_TabPage tabpage;
			ExtDesk_Layout layout;

			tabpage = CreateTabPage("Loan Payments");
			layout = tabpage.OpenLayout();
			layout.y += 5;
			layout.OpenColumn();
			DatagridLoanReceipt = layout.CreateDataGridUnit(tabpage.Width, tabpage.Height - 5);
			DatagridLoanReceipt.ShowSummary = true;
			DatagridLoanReceipt.AllowExport = context.global.AllowExport;

			DatagridLoanReceipt.PrepareBase();
			DatagridLoanReceipt.SetDataSource(sqlloanreceipt);
			DatagridLoanReceipt.CaptionText = "Loan Payments";
			DatagridLoanReceipt.AnchorAllSides();

			DatagridLoanReceipt.CreateTextBoxColumn(sqlloanreceipt.LoanReceiptId, "ID", 40);
			DatagridLoanReceipt.CreateTextBoxColumn(sqlloanreceipt.sqlvoter.LastName, "Last Name", 75);
			DatagridLoanReceipt.CreateTextBoxColumn(sqlloanreceipt.sqlvoter.FirstName, "First Name", 75);
			DatagridLoanReceipt.CreateTextBoxColumn_Date(sqlloanreceipt.Date, "Date");
			DatagridLoanReceipt.CreateTextBoxColumn(sqlloanreceipt.CheckNumber, "Check #", 50);
			DatagridLoanReceipt.CreateTextBoxColumn(sqlloanreceipt.Description, "Description", 120);
			DatagridLoanReceipt.CreateTextBoxColumn_Format(sqlloanreceipt.AmountTotal, "Amount", 75, "c");
			DatagridLoanReceipt.ActivateSummary_Total();
			ctlIncludeLoanReceipt = DatagridLoanReceipt.CreateCheckBoxColumn(sqlloanreceipt.IncludeInDeposit, "Include in Deposit", 50);

			DatagridLoanReceipt.PrepareSummaryGrid();
			DatagridLoanReceipt.PrepareHandlers();
			layout.CloseColumn();
			tabpage.CloseLayout();

			tabpage.RegisterBuildPage(CreatePage_LoanReceipts_BuildPage);
		}

		public void CreatePage_LoanReceipts_BuildPage(ExtDesk_TabPage tabpage)
		{
			DatagridLoanReceipt.PrepareSummaryGrid_Size();
		}



		public void CreatePage_Loans()
		{
			ExtDesk_TabPage tabpage;
			ExtDesk_Layout layout;

			tabpage = CreateTabPage("Loans");
			layout = tabpage.OpenLayout();
			layout.y += 5;
			layout.OpenColumn();
			DatagridLoan = layout.CreateDataGridUnit(tabpage.Width, tabpage.Height - 5);
			DatagridLoan.ShowSummary = true;
			DatagridLoan.AllowExport = context.global.AllowExport;

			DatagridLoan.PrepareBase();
			DatagridLoan.SetDataSource(sqlloan);
			DatagridLoan.CaptionText = "Loans";
			DatagridLoan.AnchorAllSides();

			DatagridLoan.CreateTextBoxColumn(sqlloan.LoanId, "ID", 40);
			DatagridLoan.CreateTextBoxColumn(sqllender.CompanyName, "Company Name", 195);
			DatagridLoan.CreateTextBoxColumn(sqllender.LastName, "Last Name", 75);
			DatagridLoan.CreateTextBoxColumn(sqllender.FirstName, "First Name", 75);
			DatagridLoan.CreateTextBoxColumn_Date(sqlloan.Date, "Date");
			DatagridLoan.CreateTextBoxColumn(sqlloan.CheckNumber, "Check #", 50);
			DatagridLoan.CreateTextBoxColumn_Format(sqlloan.Amount, "Amount", 75, "c");
			DatagridLoan.ActivateSummary_Total();
			ctlIncludeLns = DatagridLoan.CreateCheckBoxColumn(sqlloan.IncludeInDeposit, "Include in Deposit", 50);
			DatagridLoan.PrepareSummaryGrid();
			DatagridLoan.PrepareHandlers();
			layout.CloseColumn();
			tabpage.CloseLayout();

			tabpage.RegisterBuildPage(CreatePage_Loans_BuildPage);
		}

		public void CreatePage_Loans_BuildPage(ExtDesk_TabPage tabpage)
		{
			DatagridLoan.PrepareSummaryGrid_Size();
		}


		public void CreatePage_Receipts()
		{
			ExtDesk_TabPage tabpage;
			ExtDesk_Layout layout;

			tabpage = CreateTabPage("Receipts");
			layout = tabpage.OpenLayout();
			layout.y += 5;
			layout.OpenColumn();
			DatagridReceipt = layout.CreateDataGridUnit(tabpage.Width, tabpage.Height - 5);
			DatagridReceipt.ShowSummary = true;
			DatagridReceipt.AllowExport = context.global.AllowExport;

			DatagridReceipt.PrepareBase();
			DatagridReceipt.SetDataSource(sqlreceipt);
			DatagridReceipt.AnchorAllSides();
			DatagridReceipt.CaptionText = "Receipts";

			DatagridReceipt.CreateTextBoxColumn(sqlreceipt.ReceiptId, "ID", 30);
			DatagridReceipt.CreateTextBoxColumn(sqlreceipt.AccountFecTypeId, "Fec Use", 70);
			DatagridReceipt.RegisterTranslateIntegerHandler(PrepareGrid_FecAccountTypeUse);

			DatagridReceipt.CreateTextBoxColumn(sqlpayer.CompanyName, "Company ", 195);
			DatagridReceipt.CreateTextBoxColumn(sqlpayer.LastName, "Last Name ", 75);
			DatagridReceipt.CreateTextBoxColumn(sqlpayer.FirstName, "First Name ", 75);
			DatagridReceipt.CreateTextBoxColumn_Date(sqlreceipt.Date, "Date");
			DatagridReceipt.CreateTextBoxColumn(sqlreceipt.CheckNumber, "Check #", 50);
			DatagridReceipt.CreateTextBoxColumn_Format2(sqlreceipt.Amount, "Amount", 75);
			DatagridReceipt.ActivateSummary_Total();
			ctlIncludeRcpt = DatagridReceipt.CreateCheckBoxColumn(sqlreceipt.IncludeInDeposit, "Include in Deposit", 50);

			DatagridReceipt.PrepareSummaryGrid();
			DatagridReceipt.PrepareHandlers();
			layout.CloseColumn();
			tabpage.CloseLayout();

			tabpage.RegisterBuildPage(CreatePage_Receipts_BuildPage);
		}

		public void CreatePage_Receipts_BuildPage(ExtDesk_TabPage tabpage)
		{
			DatagridReceipt.PrepareSummaryGrid_Size();
		}

		public void CreatePage_TransfersIn()
		{
			ExtDesk_TabPage tabpage;
			ExtDesk_Layout layout;

			tabpage = CreateTabPage("Transfers In");
			layout = tabpage.OpenLayout();
			layout.y += 5;
			layout.OpenColumn();
			DatagridTransferIn = layout.CreateDataGridUnit(tabpage.Width, tabpage.Height - 5);
			DatagridTransferIn.AnchorAllSides();
			DatagridTransferIn.ShowSummary = true;
			DatagridTransferIn.AllowExport = context.global.AllowExport;

			DatagridTransferIn.PrepareBase();
			DatagridTransferIn.SetDataSource(sqltransferin);
			DatagridTransferIn.CaptionText = "Transfers In";

			DatagridTransferIn.CreateTextBoxColumn(sqltransferin.TransferInId, "ID", 30);
			DatagridTransferIn.CreateTextBoxColumn(sqltransferer.CommitteeName, "Committee", 120);
			DatagridTransferIn.CreateTextBoxColumn(sqltransferer.LastName, "Last Name", 75);
			DatagridTransferIn.CreateTextBoxColumn(sqltransferer.FirstName, "First Name", 75);
			DatagridTransferIn.CreateTextBoxColumn_Date(sqltransferin.TransferDate, "Date");
			DatagridTransferIn.CreateTextBoxColumn(sqltransferin.CheckNumber, "Check #", 50);
			DatagridTransferIn.CreateTextBoxColumn_Format2(sqltransferin.Amount, "Amount", 75);
			DatagridTransferIn.ActivateSummary_Total();
			ctlIncludeTransferIn = DatagridTransferIn.CreateCheckBoxColumn(sqltransferin.IncludeInDeposit, "Include in Deposit", 50);

			DatagridTransferIn.PrepareSummaryGrid();
			DatagridTransferIn.PrepareHandlers();
			layout.CloseColumn();
			tabpage.CloseLayout();

			tabpage.RegisterBuildPage(CreatePage_TransfersIn_BuildPage);
		}

		public void CreatePage_TransfersIn_BuildPage(ExtDesk_TabPage tabpage)
		{
			DatagridTransferIn.PrepareSummaryGrid_Size();
		}

		public void DecrementDepositAmount(decimal DecAmount)
		{
			sqldeposit.Amount.Data -= DecAmount;
			ctlAmount.Data = sqldeposit.Amount.Data;
			ctlAmount.Modified = true;
		}




		public void DeleteDepositTicketRow(int intType, int intRefID)
		{
			for (int i = 0; i < sqldepositticket.dtable.Rows.Count; i++)
			{
				sqldepositticket.GetData(i);
				if (sqldepositticket.Type.Data == intType)
				{
					if (sqldepositticket.RefId.Data == intRefID)
					{
						sqldepositticket.RemoveCurrentDataRow();
						return;
					}
				}
			}
		}


		public void DisableControls()
		{
			ctlDateDeposited.ReadOnly = true;
			ctlAmount.ReadOnly = true;
			ctlAccount.ReadOnly = true;
			ctlComment.ReadOnly = true;
			ctlDeposited.Enabled = false;
		}

		public void IncrementDepositAmount(decimal DecAmount)
		{
			sqldeposit.Amount.Data += DecAmount;
			ctlAmount.Data = sqldeposit.Amount.Data;
			ctlAmount.Modified = true;
		}




		public void LoadDepositTicket()
		{
			decimal DecAmount = 0;

			sqldepositticket.SqlClear();

			SetHighestSequenceNumber();

			for (int i = 0; i < sqlcontribution.dtable.Rows.Count; i++)
			{
				sqlcontribution.GetData(i);
				if (sqlcontribution.IncludeInDeposit.Data)
				{
					if (sqlcontribution.DepositSequence.Data == 0)
					{
						HighestSequenceNumber++;
						sqlcontribution.DepositSequence.Data = HighestSequenceNumber;
						sqlcontribution.SetData();
					}
					CreateDepositTicketRow(1, sqlcontribution.DepositSequence.Data, sqlcontribution.ContributionId.Data, sqlcontribution.CheckNumber.Text, sqlcontribution.ContributionDate.Data, sqlcontribution.Amount.Data, sqlvoter.GetLastFirst());
					DecAmount += sqlcontribution.Amount.Data;
				}
			}

			if (context.global.ReceiptsModuleActive)
			{
				for (int i = 0; i < sqlexpenditurerefund.dtable.Rows.Count; i++)
				{
					sqlexpenditurerefund.GetData(i);
					if (sqlexpenditurerefund.IncludeInDeposit.Data)
					{
						if (sqlexpenditurerefund.DepositSequence.Data == 0)
						{
							HighestSequenceNumber++;
							sqlexpenditurerefund.DepositSequence.Data = HighestSequenceNumber;
							sqlexpenditurerefund.SetData();
						}
						CreateDepositTicketRow(2, sqlexpenditurerefund.DepositSequence.Data, sqlexpenditurerefund.RefundId.Data, sqlexpenditurerefund.CheckNumber.Text, sqlexpenditurerefund.Date.Data, sqlexpenditurerefund.Amount.Data, sqlpayee.CompanyName.Text);
						DecAmount += sqlexpenditurerefund.Amount.Data;
					}
				}
			}

			if (context.global.ReceiptsModuleActive)
			{
				for (int i = 0; i < sqlloan.dtable.Rows.Count; i++)
				{
					sqlloan.GetData(i);
					if (sqlloan.IncludeInDeposit.Data)
					{
						if (sqlloan.DepositSequence.Data == 0)
						{
							HighestSequenceNumber++;
							sqlloan.DepositSequence.Data = HighestSequenceNumber;
							sqlloan.SetData();
						}
						CreateDepositTicketRow(3, sqlloan.DepositSequence.Data, sqlloan.LoanId.Data, sqlloan.CheckNumber.Text, sqlloan.Date.Data, sqlloan.Amount.Data, sqllender.CompanyName.Text);
						DecAmount += sqlloan.Amount.Data;
					}
				}
			}

			if (context.global.ReceiptsModuleActive)
			{
				for (int i = 0; i < sqlreceipt.dtable.Rows.Count; i++)
				{
					sqlreceipt.GetData(i);
					if (sqlreceipt.IncludeInDeposit.Data)
					{
						if (sqlreceipt.DepositSequence.Data == 0)
						{
							HighestSequenceNumber++;
							sqlreceipt.DepositSequence.Data = HighestSequenceNumber;
							sqlreceipt.SetData();
						}
						CreateDepositTicketRow(4, sqlreceipt.DepositSequence.Data, sqlreceipt.ReceiptId.Data, sqlreceipt.CheckNumber.Text, sqlreceipt.Date.Data, sqlreceipt.Amount.Data, sqlpayer.CompanyName.Text);
						DecAmount += sqlreceipt.Amount.Data;
					}
				}
			}

			if (context.global.ReceiptsModuleActive)
			{
				for (int i = 0; i < sqlloanreceipt.dtable.Rows.Count; i++)
				{
					sqlloanreceipt.GetData(i);
					if (sqlloanreceipt.IncludeInDeposit.Data)
					{
						if (sqlloanreceipt.DepositSequence.Data == 0)
						{
							HighestSequenceNumber++;
							sqlloanreceipt.DepositSequence.Data = HighestSequenceNumber;
							sqlloanreceipt.SetData();
						}
						CreateDepositTicketRow(7, sqlloanreceipt.DepositSequence.Data, sqlloanreceipt.LoanReceiptId.Data, sqlloanreceipt.CheckNumber.Text, sqlloanreceipt.Date.Data, sqlloanreceipt.AmountTotal.Data, sqlloanreceipt.sqlvoter.GetFullName());
						DecAmount += sqlloanreceipt.AmountTotal.Data;
					}
				}
			}

			if (context.global.ReceiptsModuleActive)
			{
				for (int i = 0; i < sqltransferin.dtable.Rows.Count; i++)
				{
					sqltransferin.GetData(i);
					if (sqltransferin.IncludeInDeposit.Data)
					{
						if (sqltransferin.DepositSequence.Data == 0)
						{
							HighestSequenceNumber++;
							sqltransferin.DepositSequence.Data = HighestSequenceNumber;
							sqltransferin.SetData();
						}
						CreateDepositTicketRow(5, sqltransferin.DepositSequence.Data, sqltransferin.TransferInId.Data, sqltransferin.CheckNumber.Text, sqltransferin.TransferDate.Data, sqltransferin.Amount.Data, sqltransferer.CommitteeName.Text);
						DecAmount += sqltransferin.Amount.Data;
					}
				}
			}

			sqldeposit.Amount.Data = DecAmount;

			if (sqldepositticket.dtable.Rows.Count > 0)
				ctlAccount.ReadOnly = true;
			else
				ctlAccount.ReadOnly = false;
			ctlAmount.Data = sqldeposit.Amount.Data;
			ctlAmount.Modified = true;
		}



		public void OnAccountChanged(object sender, EventArgs evArgs)
		{
			sqlaccount.FindAccount(ctlAccount.GetId());
			sqldeposit.AccountId.Data = ctlAccount.GetId();
		}


		public void OnClick_ClearAllContributions(object sender, System.EventArgs evArgs)
		{
			foreach (DataRowView drv in DatagridContribution.dataview)
			{
				sqlcontribution.GetData(drv);
				if (sqlcontribution.IncludeInDeposit.Data)
				{
					sqlcontribution.IncludeInDeposit.Data = false;
					sqlcontribution.DepositSequence.Data = 0;
					sqlcontribution.SetData();
				}
			}

			LoadDepositTicket();
			DatagridTicket.PrepareSummaryGrid_Refresh();
			SetUpdated();
			SetControlsEnableState();
		}

		public void OnClick_IncludeAccTrns(int intRow, int intCol, bool flgValue)
		{
			sqlaccounttransfer.IncludeInDeposit.Data = flgValue;
			LoadDepositTicket();
			DatagridTicket.PrepareSummaryGrid_Refresh();
		}


		public void OnClick_IncludeContribution(int intRow, int intCol, bool flgChecked)
		{
			sqlcontribution.GetDataThruView(intRow);
			if (flgChecked)
			{
				if (sqlcontribution.AccountFecTypeId.Data != sqlaccount.AccountFecTypeId.Data)
				{
					DialogResult ret = MessageBox.Show("The contribution use is different than bank type.  Would you like to change the contribution use?\nNOTE: If this contribution has already been reported, an amendment will need to be filed.", "Change Contribution Use", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (ret == DialogResult.Yes)
						sqlcontribution.AccountFecTypeId.Data = sqlaccount.AccountFecTypeId.Data;
				}
				sqlcontribution.IncludeInDeposit.Data = true;
				HighestSequenceNumber++;
				sqlcontribution.DepositSequence.Data = HighestSequenceNumber;
				sqlcontribution.SetData();
				CreateDepositTicketRow(1, sqlcontribution.DepositSequence.Data, sqlcontribution.ContributionId.Data, sqlcontribution.CheckNumber.Text, sqlcontribution.ContributionDate.Data, sqlcontribution.Amount.Data, sqlvoter.GetLastFirst());
				IncrementDepositAmount(sqlcontribution.Amount.Data);

				int ret1 = DatagridTicket.PositionRowByDescValue(sqldepositticket.Sequence, HighestSequenceNumber);
				if (ret1 != 0)
					throw new ExtCore_Exception(null);
			}
			else
			{
				sqldepositticket.FindRow(sqldepositticket.Sequence, sqlcontribution.DepositSequence.Data);
				if (sqldepositticket.drow == null)
					throw new ExtCore_Exception(null);
				if (sqldepositticket.RefId.Data != sqlcontribution.ContributionId.Data)
					throw new ExtCore_Exception(null);
				sqldepositticket.DeleteCurrentDataRow();
				DecrementDepositAmount(sqlcontribution.Amount.Data);
				sqlcontribution.IncludeInDeposit.Data = false;
				sqlcontribution.DepositSequence.Data = 0;
				sqlcontribution.SetData();
			}
			DatagridTicket.PrepareSummaryGrid_Refresh();
			SetControlsEnableState();
		}

		public void OnClick_IncludeExpRefunds(int intRow, int intCol, bool flgChecked)
		{
			sqlexpenditurerefund.GetDataThruView(intRow);
			if (flgChecked)
			{
				if (sqlexpenditurerefund.AccountFecTypeId.Data != sqlaccount.AccountFecTypeId.Data)
				{
					DialogResult ret = MessageBox.Show("The Expenditure Refund use is different than bank type.  Would you like to change the Expenditure Refund use?\nNOTE: If this Expenditure Refund has already been reported, an amendment will\nneed to be filed.", "Change Expenditure Refund Use", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (ret == DialogResult.Yes)
						sqlexpenditurerefund.AccountFecTypeId.Data = sqlaccount.AccountFecTypeId.Data;
				}
				sqlexpenditurerefund.IncludeInDeposit.Data = flgChecked;
				sqlexpenditurerefund.IncludeInDeposit.Modified = true;
				HighestSequenceNumber++;
				sqlexpenditurerefund.DepositSequence.Data = HighestSequenceNumber;
				sqlexpenditurerefund.SetData();
				CreateDepositTicketRow(2, sqlexpenditurerefund.DepositSequence.Data, sqlexpenditurerefund.RefundId.Data, sqlexpenditurerefund.CheckNumber.Text, sqlexpenditurerefund.Date.Data, sqlexpenditurerefund.Amount.Data, sqlpayee.CompanyName.Text);
				IncrementDepositAmount(sqlexpenditurerefund.Amount.Data);

				int intDepositSequence = DatagridTicket.PositionRowByDescValue(sqldepositticket.Sequence, HighestSequenceNumber);
				if (intDepositSequence != 0)
					throw new ExtCore_Exception(null);
			}
			else
			{
				sqldepositticket.FindRow(sqldepositticket.Sequence, sqlexpenditurerefund.DepositSequence.Data);
				if (sqldepositticket.drow == null)
					throw new ExtCore_Exception(null);
				if (sqldepositticket.RefId.Data != sqlexpenditurerefund.RefundId.Data)
					throw new ExtCore_Exception(null);
				sqldepositticket.DeleteCurrentDataRow();
				DecrementDepositAmount(sqlexpenditurerefund.Amount.Data);
				sqlexpenditurerefund.IncludeInDeposit.Data = flgChecked;
				sqlexpenditurerefund.IncludeInDeposit.Modified = true;
				sqlexpenditurerefund.DepositSequence.Data = 0;
				sqlexpenditurerefund.SetData();
			}
			DatagridTicket.PrepareSummaryGrid_Refresh();
			SetControlsEnableState();
		}

		public void OnClick_IncludeLoan(int intRow, int intCol, bool flgChecked)
		{
			sqlloan.GetDataThruView(intRow);
			if (flgChecked)
			{
				sqlloan.IncludeInDeposit.Data = true;
				HighestSequenceNumber++;
				sqlloan.DepositSequence.Data = HighestSequenceNumber;
				sqlloan.SetData();
				CreateDepositTicketRow(3, sqlloan.DepositSequence.Data, sqlloan.LoanId.Data, sqlloan.CheckNumber.Text, sqlloan.Date.Data, sqlloan.Amount.Data, sqllender.CompanyName.Text);
				IncrementDepositAmount(sqlloan.Amount.Data);

				int ret1 = DatagridTicket.PositionRowByDescValue(sqldepositticket.Sequence, HighestSequenceNumber);
				if (ret1 != 0)
					throw new ExtCore_Exception(null);
			}
			else
			{
				sqldepositticket.FindRow(sqldepositticket.Sequence, sqlloan.DepositSequence.Data);
				if (sqldepositticket.drow == null)
					throw new ExtCore_Exception(null);
				if (sqldepositticket.RefId.Data != sqlloan.LoanId.Data)
					throw new ExtCore_Exception(null);
				sqldepositticket.DeleteCurrentDataRow();
				DecrementDepositAmount(sqlloan.Amount.Data);
				sqlloan.IncludeInDeposit.Data = false;
				sqlloan.DepositSequence.Data = 0;
				sqlloan.SetData();
			}
			DatagridTicket.PrepareSummaryGrid_Refresh();
			SetControlsEnableState();
		}

		public void OnClick_IncludeLoanReceipts(int intRow, int intCol, bool flgChecked)
		{
			sqlloanreceipt.GetDataThruView(intRow);
			if (flgChecked)
			{
				sqlloanreceipt.IncludeInDeposit.Data = true;
				HighestSequenceNumber++;
				sqlloanreceipt.DepositSequence.Data = HighestSequenceNumber;
				sqlloanreceipt.SetData();
				CreateDepositTicketRow(7, sqlloanreceipt.DepositSequence.Data, sqlloanreceipt.LoanReceiptId.Data, sqlloanreceipt.CheckNumber.Text, sqlloanreceipt.Date.Data, sqlloanreceipt.AmountTotal.Data, sqlloanreceipt.sqlvoter.GetFullName());
				IncrementDepositAmount(sqlloanreceipt.AmountTotal.Data);

				int ret1 = DatagridTicket.PositionRowByDescValue(sqldepositticket.Sequence, HighestSequenceNumber);
				if (ret1 != 0)
					throw new ExtCore_Exception(null);
			}
			else
			{
				sqldepositticket.FindRow(sqldepositticket.Sequence, sqlloanreceipt.DepositSequence.Data);
				if (sqldepositticket.drow == null)
					throw new ExtCore_Exception(null);
				if (sqldepositticket.RefId.Data != sqlloanreceipt.LoanReceiptId.Data)
					throw new ExtCore_Exception(null);
				sqldepositticket.DeleteCurrentDataRow();
				DecrementDepositAmount(sqlloanreceipt.AmountTotal.Data);
				sqlloanreceipt.IncludeInDeposit.Data = false;
				sqlloanreceipt.DepositSequence.Data = 0;
				sqlloanreceipt.SetData();
			}
			DatagridTicket.PrepareSummaryGrid_Refresh();
			SetControlsEnableState();
		}

		public void OnClick_IncludeReceipts(int intRow, int intCol, bool flgChecked)
		{
			sqlreceipt.GetDataThruView(intRow);
			if (flgChecked)
			{
				if (sqlreceipt.AccountFecTypeId.Data != sqlaccount.AccountFecTypeId.Data)
				{
					DialogResult ret = MessageBox.Show("The Receipt use is different than bank type.  Would you like to change the Receipt use?\nNOTE: If this Receipt has already been reported, an amendment will\nneed to be filed.", "Change Receipt Use", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (ret == DialogResult.Yes)
						sqlreceipt.AccountFecTypeId.Data = sqlaccount.AccountFecTypeId.Data;
				}
				sqlreceipt.IncludeInDeposit.Data = flgChecked;
				sqlreceipt.IncludeInDeposit.Modified = true;
				HighestSequenceNumber++;
				sqlreceipt.DepositSequence.Data = HighestSequenceNumber;
				sqlreceipt.SetData();
				CreateDepositTicketRow(4, sqlreceipt.DepositSequence.Data, sqlreceipt.ReceiptId.Data, sqlreceipt.CheckNumber.Text, sqlreceipt.Date.Data, sqlreceipt.Amount.Data, sqlpayer.CompanyName.Text);
				IncrementDepositAmount(sqlreceipt.Amount.Data);

				int intDepositSequence = DatagridTicket.PositionRowByDescValue(sqldepositticket.Sequence, HighestSequenceNumber);
				if (intDepositSequence != 0)
					throw new ExtCore_Exception(null);
			}
			else
			{
				sqldepositticket.FindRow(sqldepositticket.Sequence, sqlreceipt.DepositSequence.Data);
				if (sqldepositticket.drow == null)
					throw new ExtCore_Exception(null);
				if (sqldepositticket.RefId.Data != sqlreceipt.ReceiptId.Data)
					throw new ExtCore_Exception(null);
				sqldepositticket.DeleteCurrentDataRow();
				DecrementDepositAmount(sqlreceipt.Amount.Data);
				sqlreceipt.IncludeInDeposit.Data = flgChecked;
				sqlreceipt.DepositSequence.Data = 0;
				sqlreceipt.SetData();
			}
			DatagridTicket.PrepareSummaryGrid_Refresh();
			SetControlsEnableState();
		}

		public void OnClick_IncludeTransfersIn(int intRow, int intCol, bool flgValue)
		{
			sqltransferin.GetDataThruView(intRow);
			if (flgValue)
			{
				sqltransferin.IncludeInDeposit.Data = true;
				HighestSequenceNumber++;
				sqltransferin.DepositSequence.Data = HighestSequenceNumber;
				sqltransferin.SetData();
				CreateDepositTicketRow(5, sqltransferin.DepositSequence.Data, sqltransferin.TransferInId.Data, sqltransferin.CheckNumber.Text, sqltransferin.TransferDate.Data, sqltransferin.Amount.Data, sqltransferer.CommitteeName.Text);
				IncrementDepositAmount(sqltransferin.Amount.Data);

				int intDepositSequence = DatagridTicket.PositionRowByDescValue(sqldepositticket.Sequence, HighestSequenceNumber);
				if (intDepositSequence != 0)
					throw new ExtCore_Exception(null);
			}
			else
			{
				sqldepositticket.FindRow(sqldepositticket.Sequence, sqltransferin.DepositSequence.Data);
				if (sqldepositticket.drow == null)
					throw new ExtCore_Exception(null);
				if (sqldepositticket.RefId.Data != sqltransferin.TransferInId.Data)
					throw new ExtCore_Exception(null);
				sqldepositticket.DeleteCurrentDataRow();
				DecrementDepositAmount(sqltransferin.Amount.Data);
				sqltransferin.IncludeInDeposit.Data = false;
				sqltransferin.DepositSequence.Data = 0;
				sqltransferin.SetData();
			}
			DatagridTicket.PrepareSummaryGrid_Refresh();
			SetControlsEnableState();
		}




		public void OnClick_SearchActivity(object sender, EventArgs evArgs)
		{
			string filter = "";
			string strmemotextfilter = "";
			string from;
			string to;
			string dates;

			if ((ctrMemoText.Text) != "")
				strmemotextfilter = sqlcontribution.MemoText.GridColName + " LIKE '%" + ctrMemoText.Text.Replace("'", "''") + "%'";
			if (ctrBatchCode.Text != "")
				filter = ExtCore_SqlTable.StringFromAnd(context, strmemotextfilter, sqlcontribution.BatchCode.GridColName + " LIKE '%" + ctrBatchCode.Text.Replace("'", "''") + "%'");
			else
				filter = strmemotextfilter;
			


			from = "";
			to = "";
			// dates
			if (DatetimepickerFrom.Checked)
				from = sqlcontribution.ContributionDate.GridColName + ">=" + sqlcontribution.WrapDate(DatetimepickerFrom.Value.ToString("MM/dd/yyyy 00:00:00"));
			if (DatetimepickerTo.Checked)
				to = sqlcontribution.ContributionDate.GridColName + "<=" + sqlcontribution.WrapDate(DatetimepickerTo.Value.ToString("MM/dd/yyyy 23:59:00"));

			dates = ExtCore_SqlTable.StringFromAnd(context, from, to);


			filter = ExtCore_SqlTable.StringFromAnd(context, dates, filter);

			DatagridContribution.Filter(filter);
			DatagridContribution.PrepareSummaryGrid_Refresh();
			SetGridCaptions();
		}



		public void OnClick_SelectSelectedContributions(object sender, System.EventArgs evArgs)
		{
			DialogResult ret = DialogResult.None;
			int intCount = 0;
			int intSeq;

			foreach (ExtDesk_DataGridViewRow row in DatagridContribution.datagridview.SelectedRows)
			{
				DataRowView drv = (DataRowView)row.DataBoundItem;

				sqlcontribution.GetData(drv);
				if (sqlcontribution.IncludeInDeposit.Data)
				{
				}
				else
				{
					if (sqlcontribution.AccountFecTypeId.Data != sqlaccount.AccountFecTypeId.Data)
					{
						if (ret == DialogResult.None)
							ret = MessageBox.Show("Some or all of your contributions use type is different than the \nbanks use type. Do you want to change contributions different from \nthe bank to match the bank?\nNOTE: If any of these contribution have already been reported, an amendment will\nneed to be filed.", "Change Contribution Use", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
						if (ret == DialogResult.Cancel)
						{
							LoadDepositTicket();
							return;
						}
						if (ret == DialogResult.Yes)
							sqlcontribution.AccountFecTypeId.Data = sqlaccount.AccountFecTypeId.Data;
					}
					sqlcontribution.IncludeInDeposit.Data = true;
					HighestSequenceNumber++;
					sqlcontribution.DepositSequence.Data = HighestSequenceNumber;
					sqlcontribution.SetData();
					intCount++;
				}
			}

			if (intCount == 0)
				return;

			LoadDepositTicket();

			// check all deposit ticket items to match the sequence number just used

			intSeq = DatagridTicket.PositionRowByCellValue(0, HighestSequenceNumber);
			if (intSeq != 0)
				throw new ExtCore_Exception(null);

			DatagridTicket.PrepareSummaryGrid_Refresh();
			SetUpdated();
			SetControlsEnableState();
		}



		public void OnClick_SelectAllContributions(object sender, System.EventArgs evArgs)
		{
			DialogResult ret = DialogResult.None;
			int intCount = 0;
			int intSeq;

			foreach (DataRowView row in DatagridContribution.dataview)
			{

				sqlcontribution.GetData(row);
				if (sqlcontribution.IncludeInDeposit.Data)
				{
				}
				else
				{
					if (sqlcontribution.AccountFecTypeId.Data != sqlaccount.AccountFecTypeId.Data)
					{
						if (ret == DialogResult.None)
							ret = MessageBox.Show("Some or all of your contributions use type is different than the \nbanks use type. Do you want to change contributions different from \nthe bank to match the bank?\nNOTE: If any of these contribution have already been reported, an amendment will\nneed to be filed.", "Change Contribution Use", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
						if (ret == DialogResult.Cancel)
						{
							LoadDepositTicket();
							return;
						}
						if (ret == DialogResult.Yes)
							sqlcontribution.AccountFecTypeId.Data = sqlaccount.AccountFecTypeId.Data;
					}
					sqlcontribution.IncludeInDeposit.Data = true;
					HighestSequenceNumber++;
					sqlcontribution.DepositSequence.Data = HighestSequenceNumber;
					sqlcontribution.SetData();
					intCount++;
				}
			}

			if (intCount == 0)
				return;

			LoadDepositTicket();

			// check all deposit ticket items to match the sequence number just used

			intSeq = DatagridTicket.PositionRowByCellValue(0, HighestSequenceNumber);
			if (intSeq != 0)
				throw new ExtCore_Exception(null);

			DatagridTicket.PrepareSummaryGrid_Refresh();
			SetUpdated();
			SetControlsEnableState();
		}

		public void OnClick_SetAllToBankType(object sender, System.EventArgs evArgs)
		{
			DialogResult ret;
			string accdesc;

			accdesc = PrepareGrid_FecAccountTypeUse(sqlaccount.AccountFecTypeId.Data);
			ret = MessageBox.Show("Would you like to change ALL contribution(s) use, to match the bank type\nof [ " + accdesc + " ] ?\nNOTE: If this contribution has already been reported, an amendment will\nneed to be filed.", "Change Contribution Use", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (ret == DialogResult.No)
				return;
			foreach (DataRowView row in DatagridContribution.dataview)
			{
				sqlcontribution.GetData(row);
				if (sqlcontribution.AccountFecTypeId.Data != sqlaccount.AccountFecTypeId.Data)
				{
					sqlcontribution.AccountFecTypeId.Data = sqlaccount.AccountFecTypeId.Data;
					sqlcontribution.AccountFecTypeId.Modified = true;
					sqlcontribution.SetData();
				}
			}
		}




		public void OnSelectedIndexChanged_Committee(object sender, EventArgs evArgs)
		{
			int intCommitteeId;
			ExtCore_SqlGroupRead groupread;
			ExtCore_SqlParm parm1, parm2;

			sqlreceipt.SqlClear();
			sqlloan.SqlClear();
			sqlcontribution.SqlClear();
			sqltransferin.SqlClear();
			sqlexpenditurerefund.SqlClear();
			sqlloanreceipt.SqlClear();

			intCommitteeId = ctlCommittee.GetId();

			sqlcommittee = new TrlCore_SqlTable_Committee(context, true);
			groupread = new ExtCore_SqlGroupRead(context);
			parm1 = groupread.AddParm_Integer(intCommitteeId);
			parm2 = groupread.AddParm_Integer(sqldeposit.DepositId.Data);

			groupread.Read(sqlcommittee, sqlcommittee.SelectID_New(parm1));
			groupread.Read(sqlreceipt, sqlreceipt.SelectRowsForDeposit(parm1, parm2));
			groupread.Read(sqlloan, sqlloan.SelectRowsForDeposit(parm1, parm2));
			groupread.Read(sqlcontribution, sqlcontribution.SelectRowsForDeposit(parm1, parm2));
			groupread.Read(sqltransferin, sqltransferin.SelectRowsForDeposit(parm1, parm2));
			groupread.Read(sqlexpenditurerefund, sqlexpenditurerefund.SelectRowsForDeposit(parm1, parm2));
			groupread.Read(sqlloanreceipt, sqlloanreceipt.SelectRowsForDeposit(parm1, parm2));

			groupread.Send();


			DatagridContribution.PrepareSummaryGrid_Refresh();
			if (context.global.ReceiptsModuleActive)
			{
				DatagridExpRefund.PrepareSummaryGrid_Refresh();
				DatagridLoan.PrepareSummaryGrid_Refresh();
				if (DatagridLoanReceipt != null)
					DatagridLoanReceipt.PrepareSummaryGrid_Refresh();
				DatagridReceipt.PrepareSummaryGrid_Refresh();
				DatagridTransferIn.PrepareSummaryGrid_Refresh();
			}

			SetGridCaptions();

			sqldeposit.AccountId.Data = sqlcommittee.AccountId.Data;

			PrepareControls_GetBankAccounts(intCommitteeId);
		}

		public override void PrepareAfterLaunch()
		{
			ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(DatagridContribution);
			ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(DatagridExpRefund);
			ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(DatagridLoan);
			ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(DatagridLoanReceipt);
			ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(DatagridReceipt);
			ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(DatagridTicket);
			ExtDesk_DataGridUnit.PrepareSummaryGrid_Size_Static(DatagridTransferIn);
		}


		protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
		{
			if (sqldeposit.DepositId.Data == 0)
			{
				Text = "Create New Deposit";
				sqldeposit.DepositDate.Data = DateTime.Now;
			}
			else
				Text = sqldeposit.DepositDate.Data.ToString("MM/dd/yyyy") + " Deposit (" + sqldeposit.DepositId.Data.ToString() + ")";


			CreatePage_Contributions();
			if (DatagridContribution.dataview == null)
				DatagridContribution.Filter("");
			if (context.global.ReceiptsModuleActive)
			{
				CreatePage_Loans();
				CreatePage_Receipts();
				CreatePage_ExpRefunds();
				CreatePage_TransfersIn();
				if (context.global.Developer)
					CreatePage_LoanReceipts();
			}

			SetGridCaptions();


			MenuButton_File.Add("Fix (FEC Use) For Contribution...", OnClick_SetAllToBankType);



			layout.EventHandler_Activity = ActionActivity;
			layout.OpenColumn();

			layout.OpenGroup("Deposit Details");
			ctlCommittee = layout.CreateComboBox("Committee", 200, 255, sqldeposit.CommitteeId);
			TrlDesk_SqlTableExtension_Committee.PrepareComboBoxForCommitteeSelection(context, ctlCommittee, true);


			if (context.global.MultiCommitteeMode)
			{
				if (context.global.MultiCommitteeMasterUser == false)
					ctlCommittee.ReadOnly = true;
			}
			else
			{
				bool flgMultiUsers = true;

				if (CreateNewFlag)
				{
					if (ctlCommittee.Items.Count == 1)
						ctlCommittee.ReadOnly = true;
				}
				else
				{
					if (flgMultiUsers == false)
						ctlCommittee.ReadOnly = true;
				}
			}

			ctlDateDeposited = layout.CreateDateTimePicker("Date", 200, sqldeposit.DepositDate);
			ctlDateDeposited.ShowCheckBox = false;
			if (sqldeposit.Deposited.Data)
				ctlDateDeposited.ReadOnly = true;


			ctlAmount = layout.CreateDecimalBox("Deposit Amount", 200, sqldeposit.Amount);
			ctlAmount.ReadOnly = true;

			ctlAccount = layout.CreateComboBox("Bank Account", 200, 255, sqldeposit.AccountId);
			PrepareControls_GetBankAccounts(sqldeposit.CommitteeId.Data);
			ctlAccount.RegisterSelectedIndexChanged(OnAccountChanged);

			ctlComment = layout.CreateTextBox("Comment", 200, sqldeposit.Comment);
			if (sqldeposit.Deposited.Data)
				ctlComment.ReadOnly = true;


			layout.CreateLabel("Deposited", false);
			ctlDeposited = layout.CreateCheckBox("", 100, sqldeposit.Deposited);


			layout.CloseGroup();
			layout.CloseColumn();

			layout.OpenColumn();
			CreateDepositTicketTable();
			LoadDepositTicket();
			PrepareGrid_VirtualTicket(layout);



			ctlAmount.Modified = false;




			layout.CloseColumn();

			if (context.global.AllowUpdate_Financial == false)
				DisableControls();

			if (ctlCommittee.ReadOnly == false)
				ctlCommittee.RegisterSelectedIndexChanged(OnSelectedIndexChanged_Committee);

			CreateDelegates();
		}




		public void PrepareControls_GetBankAccounts(int intCommitteeId)
		{
			sqlaccount.SqlClear();
			sqlaccount.AltWhere(sqlaccount.CommitteeId, "=", intCommitteeId);
			sqlaccount.SqlLoad(null);
			ctlAccount.Items.Clear();

			for (int i = 0; i < sqlaccount.dtable.Rows.Count; i++)
			{
				sqlaccount.GetData(i);

				var itemic = new ExtDesk_ListBoxItem(context, sqlaccount.BankName.Text, sqlaccount.AccountId.Data, sqlaccount.AccountFecTypeId.Data);
				ctlAccount.Add(itemic);
			}

			if (sqldeposit.RecordID == 0)
				sqldeposit.AccountId.Data = sqlcommittee.AccountId.Data;

			sqlaccount.FindRow(sqldeposit.AccountId.Data);
			if (sqlaccount.drow == null)
			{

				if (sqlaccount.dtable.Rows.Count == 0)
				{
					throw new ExtCore_Exception(null);
				}
				sqlaccount.GetData(0);
				sqldeposit.AccountId.Data = sqlaccount.AccountId.Data;

			}
			ctlAccount.SetIndex_Id(sqldeposit.AccountId.Data);
		}



		public string PrepareGrid_DepositType(int intStatus)
		{
			string str = "";
			switch (intStatus)
			{
				case 1:
					str = "Contribution";
					break;
				case 2:
					str = "Refund";
					break;
				case 3:
					str = "Loan";
					break;
				case 4:
					str = "Receipt";
					break;
				case 5:
					str = "Transfer In";
					break;
				case 6:
					str = "Account Transfer";
					break;
				case 7:
					str = "Loan Payment";
					break;
				default:
					str = "";
					break;
			}
			return str;
		}

		public string PrepareGrid_FecAccountTypeUse(int intStatus)
		{
			int intRecords;
			string str = "";

			for (intRecords = 0; intRecords < sqlaccountTypeFec.dtable.Rows.Count; intRecords++)
			{
				sqlaccountTypeFec.GetData(intRecords);
				if (sqlaccountTypeFec.AccountFECTypeId.Data == intStatus)
				{
					str = sqlaccountTypeFec.AccountFECType.Text;
					break;
				}
			}
			return str;
		}

		public void PrepareGrid_VirtualTicket(ExtDesk_Layout layout)
		{
			layout.y += 4;
			DatagridTicket = layout.CreateDataGridUnit(440, 205);
			DatagridTicket.MinimumSize = new Size(200, 60);
			DatagridTicket.MaximumSize = new Size(800, 600);
			DatagridTicket.ShowSummary = true;
			DatagridTicket.AllowExport = context.global.AllowExport;

			DatagridTicket.PrepareBase();
			DatagridTicket.SetDataSource(sqldepositticket);

			DatagridTicket.CaptionText = "Deposit Ticket";
			DatagridTicket.ReadOnly = true;
			DatagridTicket.CreateTextBoxColumn(sqldepositticket.Sequence, "Sequ- ence", 40);
			DatagridTicket.CreateTextBoxColumn(sqldepositticket.RefId, "Ref ID", 45);
			DatagridTicket.CreateTextBoxColumn(sqldepositticket.Type, "Type", 1);
			DatagridTicket.RegisterTranslateIntegerHandler(PrepareGrid_DepositType);
			DatagridTicket.CreateTextBoxColumn(sqldepositticket.Name, "Name", 120);
			DatagridTicket.CreateTextBoxColumn_Date(sqldepositticket.Date, "Item Date");
			DatagridTicket.CreateTextBoxColumn(sqldepositticket.CheckNumber, "Check#", 55);
			DatagridTicket.CreateDecimalColumn_Format(sqldepositticket.Amount, "Amount", 75, "c");
			DatagridTicket.ActivateSummary_Total();
			DatagridTicket.Sort(sqldepositticket.Sequence.GridColName);

			DatagridTicket.PrepareSummaryGrid();
			DatagridTicket.PrepareSummaryGrid_Refresh();
		}

		public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
		{

		}

		public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
		{

		}



		public override int Read(int intId)
		{
			sqldeposit.SelectAll();
			sqldeposit.CreateDataTable();


			//
			//	INCLUDED IN DEPOSIT.
			//

			sqlcontribution.DeselectAll();
			sqlvoter.DeselectAll();
			sqlcontribution.JoinOuter_Event();
			sqlcontribution.JoinOuter_Election();
			sqlcontribution.Join(sqlvoter, "CL010595", sqlvoter.ContactId.SqlColName);
			sqlvoter.JoinOuter_HomeAddress();

			sqlcontribution.SelectColumn(sqlcontribution.ContributionId);
			sqlcontribution.SelectColumn(sqlcontribution.DepositId);
			sqlcontribution.SelectColumn(sqlcontribution.DepositSequence);
			sqlcontribution.SelectColumn(sqlcontribution.ContributionDate);
			sqlcontribution.SelectColumn(sqlcontribution.DepositAccountId);
			sqlcontribution.SelectColumn(sqlcontribution.AccountFecTypeId);
			sqlcontribution.SelectColumn(sqlcontribution.IncludeInDeposit);
			sqlcontribution.SelectColumn(sqlcontribution.ContactId);
			sqlcontribution.SelectColumn(sqlcontribution.ContributionTypeId);
			sqlcontribution.SelectColumn(sqlcontribution.PaymentMethodId);
			sqlcontribution.SelectColumn(sqlcontribution.CreditCardType);
			sqlcontribution.SelectColumn(sqlcontribution.MemoText);
			sqlcontribution.SelectColumn(sqlcontribution.BatchCode);
			if (context.global.ShowMemoOnDepositContributionsGrid)
				sqlcontribution.SelectColumn(sqlcontribution.MemoText);
			sqlcontribution.SelectColumn(sqlvoter.LastName);
			sqlcontribution.SelectColumn(sqlvoter.FirstName);
			sqlcontribution.SelectColumn(sqlvoter.MiddleName);
			sqlcontribution.SelectColumn(sqlcontribution.CheckNumber);
			sqlcontribution.SelectColumn(sqlcontribution.Amount);
			sqlcontribution.SelectColumn(sqlcontribution.Deposited);
			sqlcontribution.SelectColumn(sqlcontribution.DepositDate);
			sqlcontribution.SelectColumn(sqlvoter.PhoneHome, true);
			sqlcontribution.SelectColumn(sqlvoter.sqladdressHome.Street, true);
			sqlcontribution.SelectColumn(sqlvoter.sqladdressHome.Street2, true);
			sqlcontribution.SelectColumn(sqlvoter.sqladdressHome.City, true);
			sqlcontribution.SelectColumn(sqlvoter.sqladdressHome.State, true);
			sqlcontribution.SelectColumn(sqlvoter.sqladdressHome.ZipCode, true);
			sqlcontribution.SelectColumn(sqlvoter.Employer, true);
			sqlcontribution.SelectColumn(sqlcontribution.sqlevent.EventName);
			sqlcontribution.SelectColumn(sqlcontribution.sqlelection.ElectionName);

			sqlcontribution.CreateDataTable();



			// LOAN

			sqllender = sqlloan.Join_Lender();

			sqlloan.SelectColumn(sqlloan.LoanId);
			sqlloan.SelectColumn(sqlloan.DepositId);
			sqlloan.SelectColumn(sqlloan.DepositAccountId);
			sqlloan.SelectColumn(sqlloan.Date);
			sqlloan.SelectColumn(sqlloan.LenderId);
			sqlloan.SelectColumn(sqlloan.IncludeInDeposit);
			sqlloan.SelectColumn(sqlloan.sqllender.LastName);
			sqlloan.SelectColumn(sqlloan.sqllender.FirstName);
			sqlloan.SelectColumn(sqlloan.DepositDate);
			sqlloan.SelectColumn(sqlloan.sqllender.CompanyName);
			sqlloan.SelectColumn(sqlloan.CheckNumber);
			sqlloan.SelectColumn(sqlloan.Amount);
			sqlloan.SelectColumn(sqlloan.Deposited);
			sqlloan.SelectColumn(sqlloan.DepositSequence);
			sqlloan.SelectColumn(sqlloan.sqllender.HomePhone, true);
			sqlloan.SelectColumn(sqlloan.sqllender.WorkPhone, true);
			sqlloan.SelectColumn(sqlloan.sqllender.Street, true);
			sqlloan.SelectColumn(sqlloan.sqllender.Street2, true);
			sqlloan.SelectColumn(sqlloan.sqllender.ZipCode, true);
			sqlloan.SelectColumn(sqlloan.sqllender.Employer, true);
			sqlloan.CreateDataTable();


			// RECEIPT

			sqlpayer = sqlreceipt.Join_Payer();

			sqlreceipt.SelectColumn(sqlreceipt.ReceiptId);
			sqlreceipt.SelectColumn(sqlreceipt.TransactionId);
			sqlreceipt.SelectColumn(sqlreceipt.DepositId);
			sqlreceipt.SelectColumn(sqlreceipt.DepositSequence);
			sqlreceipt.SelectColumn(sqlreceipt.DepositAccountId);
			sqlreceipt.SelectColumn(sqlreceipt.AccountFecTypeId);
			sqlreceipt.SelectColumn(sqlreceipt.DepositDate);
			sqlreceipt.SelectColumn(sqlreceipt.IncludeInDeposit);
			sqlreceipt.SelectColumn(sqlreceipt.Date);
			sqlreceipt.SelectColumn(sqlreceipt.PayerId);
			sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.LastName);
			sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.FirstName);
			sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.CompanyName);
			sqlreceipt.SelectColumn(sqlreceipt.CheckNumber);
			sqlreceipt.SelectColumn(sqlreceipt.Amount);
			sqlreceipt.SelectColumn(sqlreceipt.Deposited);
			sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.Phone, true);
			sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.Street, true);
			sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.Street2, true);
			sqlreceipt.SelectColumn(sqlreceipt.sqlpayer.ZipCode, true);
			sqlreceipt.CreateDataTable();


			//	TRANSFER IN

			sqltransferer = sqltransferin.JoinOuter_Transferer();

			sqltransferin.SelectColumn(sqltransferin.TransferInId);
			sqltransferin.SelectColumn(sqltransferin.DepositId);
			sqltransferin.SelectColumn(sqltransferin.DepositAccountId);
			sqltransferin.SelectColumn(sqltransferin.DepositDate);
			sqltransferin.SelectColumn(sqltransferin.DepositSequence);
			sqltransferin.SelectColumn(sqltransferin.IncludeInDeposit);
			sqltransferin.SelectColumn(sqltransferin.TransferDate);
			sqltransferin.SelectColumn(sqltransferin.TransfererId);
			sqltransferin.SelectColumn(sqltransferin.sqltransferer.LastName);
			sqltransferin.SelectColumn(sqltransferin.sqltransferer.FirstName);
			sqltransferin.SelectColumn(sqltransferin.sqltransferer.CommitteeName);
			sqltransferin.SelectColumn(sqltransferin.CheckNumber);
			sqltransferin.SelectColumn(sqltransferin.Amount);
			sqltransferin.SelectColumn(sqltransferin.Deposited);
			sqltransferin.SelectColumn(sqltransferin.TransactionId);
			sqltransferin.SelectColumn(sqltransferin.sqltransferer.Phone, true);
			sqltransferin.SelectColumn(sqltransferin.sqltransferer.Street, true);
			sqltransferin.SelectColumn(sqltransferin.sqltransferer.Street2, true);
			sqltransferin.SelectColumn(sqltransferin.sqltransferer.ZipCode, true);
			sqltransferin.CreateDataTable();





			//	EXPENDITURE REFUND

			sqlinvoice = sqlexpenditurerefund.Join_Invoice();
			sqlpayee = sqlexpenditurerefund.Join_Payee();

			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.RefundId);
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.Amount);
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.AccountFecTypeId);
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.CheckNumber);
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.Date);
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.DepositDate);
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.DepositId);
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.DepositSequence);
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.DepositAccountId);
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.Deposited);
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.IncludeInDeposit);
			sqlexpenditurerefund.SelectColumn(sqlexpenditurerefund.InvoiceId);
			sqlexpenditurerefund.SelectColumn(sqlinvoice.InvoiceId);
			sqlexpenditurerefund.SelectColumn(sqlinvoice.PayeeId);
			sqlexpenditurerefund.SelectColumn(sqlpayee.PayeeId);
			sqlexpenditurerefund.SelectColumn(sqlpayee.CompanyName);
			sqlexpenditurerefund.SelectColumn(sqlpayee.FirstName);
			sqlexpenditurerefund.SelectColumn(sqlpayee.LastName);

			sqlexpenditurerefund.CreateDataTable();

			sqlexpenditurerefund.EnsureViewPresent();





			//	LOAN RECEIPTS

			sqlloanreceipt = new TrlCore_SqlTable_LoanReceipt(context);
			sqlloanreceipt.Join_Voter();

			sqlloanreceipt.SelectColumn(sqlloanreceipt.AmountTotal);
			sqlloanreceipt.SelectColumn(sqlloanreceipt.CheckNumber);
			sqlloanreceipt.SelectColumn(sqlloanreceipt.Date);
			sqlloanreceipt.SelectColumn(sqlloanreceipt.Description);
			sqlloanreceipt.SelectColumn(sqlloanreceipt.IncludeInDeposit);
			sqlloanreceipt.SelectColumn(sqlloanreceipt.LoanReceiptId);
			sqlloanreceipt.SelectColumn(sqlloanreceipt.VoterId);
			sqlloanreceipt.SelectColumn(sqlloanreceipt.DepositAccountId);
			sqlloanreceipt.SelectColumn(sqlloanreceipt.DepositDate);
			sqlloanreceipt.SelectColumn(sqlloanreceipt.Deposited);
			sqlloanreceipt.SelectColumn(sqlloanreceipt.DepositId);
			sqlloanreceipt.SelectColumn(sqlloanreceipt.DepositSequence);

			sqlloanreceipt.SelectColumn(sqlloanreceipt.sqlvoter.ContactId);
			sqlloanreceipt.SelectColumn(sqlloanreceipt.sqlvoter.LastName);
			sqlloanreceipt.SelectColumn(sqlloanreceipt.sqlvoter.FirstName);
			sqlloanreceipt.SelectColumn(sqlloanreceipt.sqlvoter.MiddleName);


			sqlloanreceipt.panelformOwner_Actual = this;

			if (intId == 0)
			{
				SqlGroupOpen();
				ExtCore_SqlParm parm1 = SqlGroupAddParm_Integer(context.global.sqlcommitteeLogon.CommitteeId.Data);
				ExtCore_SqlParm parm2 = SqlGroupAddParm_Integer(0);
				SqlGroupRead(sqlreceipt, sqlreceipt.SelectRowsForDeposit(parm1, parm2));
				SqlGroupRead(sqlloan, sqlloan.SelectRowsForDeposit(parm1, parm2));
				SqlGroupRead(sqlcontribution, sqlcontribution.SelectRowsForDeposit(parm1, parm2));
				SqlGroupRead(sqltransferin, sqltransferin.SelectRowsForDeposit(parm1, parm2));
				SqlGroupRead(sqlexpenditurerefund, sqlexpenditurerefund.SelectRowsForDeposit(parm1, parm2));
				SqlGroupRead(sqlloanreceipt, sqlloanreceipt.SelectRowsForDeposit(parm1, parm2));
				SqlGroupClose();

				sqltable = sqldeposit;
				return 0;
			}
			else
			{
				int intErr = sqldeposit.SqlReadConditional(null, intId);
				if (intErr != 0)
				{
					ExtDesk_Util.DisplayError(this, "Deposit " + intId.ToString() + " not found.");

					return 1;
				}

				if (sqldeposit.CommitteeId.Data == 0)
					throw new ExtCore_Exception(null);

				if (sqldeposit.Deposited.Data == false)
				{
					SqlGroupOpen();
					ExtCore_SqlParm parm1 = SqlGroupAddParm_Integer(intId);
					ExtCore_SqlParm parm2 = SqlGroupAddParm_Integer(sqldeposit.CommitteeId.Data);
					SqlGroupRead(sqlreceipt, sqlreceipt.SelectRowsForDeposit(parm2, parm1));
					SqlGroupRead(sqlloan, sqlloan.SelectRowsForDeposit(parm2, parm1));
					SqlGroupRead(sqlcontribution, sqlcontribution.SelectRowsForDeposit(parm2, parm1));
					SqlGroupRead(sqltransferin, sqltransferin.SelectRowsForDeposit(parm2, parm1));
					SqlGroupRead(sqlexpenditurerefund, sqlexpenditurerefund.SelectRowsForDeposit(parm2, parm1));
					SqlGroupRead(sqlloanreceipt, sqlloanreceipt.SelectRowsForDeposit(parm2, parm1));
					SqlGroupClose();
				}
				else
				{
					SqlGroupOpen();
					ExtCore_SqlParm parm1 = SqlGroupAddParm_Integer(intId);
					SqlGroupRead(sqlcontribution, sqlcontribution.SelectRowsForDeposit(parm1));
					SqlGroupRead(sqlloan, sqlloan.SelectRowsForDeposit(parm1));
					SqlGroupRead(sqlreceipt, sqlreceipt.SelectRowsForDeposit(parm1));
					SqlGroupRead(sqltransferin, sqltransferin.SelectRowsForDeposit(parm1));
					SqlGroupRead(sqlexpenditurerefund, sqlexpenditurerefund.SelectRowsForDeposit(parm1));
					SqlGroupRead(sqlloanreceipt, sqlloanreceipt.SelectRowsForDeposit(parm1));
					SqlGroupClose();
				}
				for (int i = 0; i < sqlloanreceipt.dtable.Rows.Count; i++)
				{
					sqlloanreceipt.GetData(i);
					if (sqlloanreceipt.DepositId.Data == sqldeposit.DepositId.Data)
					{
						sqlloanreceipt.IncludeInDeposit.Data = true;
						sqlloanreceipt.SetData();
					}
				}
				return intErr;
			}
		}

		public override void Read_After()
		{
			if (CreateNewFlag)
			{
				if (context.global.MultiCommitteeMode)
				{
					if (context.global.MultiCommitteeMasterUser)
						sqldeposit.CommitteeId.Data = context.global.sqlcommitteeLogon.CommitteeId.Data;
					else
					{
						if (context.global.sqluserLogon.CommitteeId.Data == 0)
							throw new ExtCore_Exception(null);
						sqldeposit.CommitteeId.Data = context.global.sqluserLogon.CommitteeId.Data;
					}
				}
				else
					sqldeposit.CommitteeId.Data = context.global.sqlcommitteeLogon.CommitteeId.Data;
			}
		}

		public void SetAllowTicketAdditions()
		{
			AllowTicketAdditions = true;
			if (sqldeposit.Deposited.Data == true)
				AllowTicketAdditions = false;

			if (context.global.AllowUpdate_Financial == false)
				AllowTicketAdditions = false;
		}

		public void SetControlsEnableState()
		{
			int intCount;

			if (context.global.ReceiptsModuleActive)
				intCount = sqlcontribution.GetCheckCount(sqlcontribution.IncludeInDeposit) + sqlexpenditurerefund.GetCheckCount(sqlexpenditurerefund.IncludeInDeposit) + sqlloan.GetCheckCount(sqlloan.IncludeInDeposit) + sqlloanreceipt.GetCheckCount(sqlloanreceipt.IncludeInDeposit) + sqlreceipt.GetCheckCount(sqlreceipt.IncludeInDeposit) + sqltransferin.GetCheckCount(sqltransferin.IncludeInDeposit);
			else
				intCount = sqlcontribution.GetCheckCount(sqlcontribution.IncludeInDeposit);

			if (intCount == 0)
			{
				if (ctlCommittee.Items.Count == 1)
					ctlCommittee.ReadOnly = true;
				else
					ctlCommittee.ReadOnly = false;
				ctlAccount.ReadOnly = false;
			}
			else
				ctlCommittee.ReadOnly = true;
		}

		public void SetGridCaptions()
		{

			DatagridContribution.CaptionText = "Contributions [" + sqlcontribution.ViewRowCount.ToString() + " records found]";
			if (context.global.ReceiptsModuleActive)
			{
				DatagridExpRefund.CaptionText = "Expenditure Refunds [" + sqlexpenditurerefund.ViewRowCount.ToString() + " records found]";
				DatagridLoan.CaptionText = "Loans [" + sqlloan.ViewRowCount.ToString() + " records found]";
				if (DatagridLoanReceipt != null)
					DatagridLoanReceipt.CaptionText = "Loan Payments [" + sqlloanreceipt.ViewRowCount.ToString() + " records found]";
				DatagridReceipt.CaptionText = "Receipts [" + sqlreceipt.ViewRowCount.ToString() + " records found]";
				DatagridTransferIn.CaptionText = "Transfers In [" + sqltransferin.ViewRowCount.ToString() + " records found]";
			}
		}

		public void SetHighestSequenceNumber()
		{
			for (int i = 0; i < sqlcontribution.dtable.Rows.Count; i++)
			{
				sqlcontribution.GetData(i);
				if (sqlcontribution.IncludeInDeposit.Data)
				{
					if (sqlcontribution.DepositSequence.Data > HighestSequenceNumber)
						HighestSequenceNumber = sqlcontribution.DepositSequence.Data;
				}
			}

			if (context.global.ReceiptsModuleActive)
			{
				for (int i = 0; i < sqlexpenditurerefund.dtable.Rows.Count; i++)
				{
					sqlexpenditurerefund.GetData(i);
					if (sqlexpenditurerefund.IncludeInDeposit.Data)
					{
						if (sqlexpenditurerefund.DepositSequence.Data > HighestSequenceNumber)
							HighestSequenceNumber = sqlexpenditurerefund.DepositSequence.Data;
					}
				}
			}

			if (context.global.ReceiptsModuleActive)
			{
				for (int i = 0; i < sqlloan.dtable.Rows.Count; i++)
				{
					sqlloan.GetData(i);
					if (sqlloan.IncludeInDeposit.Data)
					{
						if (sqlloan.DepositSequence.Data > HighestSequenceNumber)
							HighestSequenceNumber = sqlloan.DepositSequence.Data;
					}
				}
			}

			if (context.global.ReceiptsModuleActive)
			{
				for (int i = 0; i < sqlreceipt.dtable.Rows.Count; i++)
				{
					sqlreceipt.GetData(i);
					if (sqlreceipt.IncludeInDeposit.Data)
					{
						if (sqlreceipt.DepositSequence.Data > HighestSequenceNumber)
							HighestSequenceNumber = sqlreceipt.DepositSequence.Data;
					}
				}
			}

			if (context.global.ReceiptsModuleActive)
			{
				for (int i = 0; i < sqlloanreceipt.dtable.Rows.Count; i++)
				{
					sqlloanreceipt.GetData(i);
					if (sqlloanreceipt.IncludeInDeposit.Data)
					{
						if (sqlloanreceipt.DepositSequence.Data > HighestSequenceNumber)
							HighestSequenceNumber = sqlloanreceipt.DepositSequence.Data;
					}
				}
			}

			if (context.global.ReceiptsModuleActive)
			{
				for (int i = 0; i < sqltransferin.dtable.Rows.Count; i++)
				{
					sqltransferin.GetData(i);
					if (sqltransferin.IncludeInDeposit.Data)
					{
						if (sqltransferin.DepositSequence.Data > HighestSequenceNumber)
							HighestSequenceNumber = sqltransferin.DepositSequence.Data;
					}
				}
			}
		}

		public override void Update_After(ExtCore_SqlConn sqlconn)
		{
			Action_Save(sqlconn);
			if (UpdateTransaction)
			{
				sqltransaction.SqlInitialize();
				sqltransaction.DepositId.Data = sqldeposit.DepositId.Data;
				sqltransaction.SqlUpdate(sqlconn, sqldeposit.TransactionId.Data);
			}

			// re-create delegates so the handlers are registered
			CreateDelegates();
		}

		public override void Update_Before(ExtCore_SqlConn sqlconn)
		{
			UpdateTransaction = false;
			Update_Before_Contributions(sqlconn);
			if (context.global.ReceiptsModuleActive)
			{
				Update_Before_Loans(sqlconn);
				Update_Before_Receipts(sqlconn);
				Update_Before_ExpRefunds(sqlconn);
				Update_Before_TransfersIn(sqlconn);
			}

			if (sqldeposit.TransactionId.Data != 0)
			{
				int deletetransid = sqldeposit.TransactionId.Data;
				sqldeposit.TransactionId.Data = 0;
				sqldeposit.Deposited.Data = false;
				sqldeposit.SqlUpdate(sqlconn, sqldeposit.RecordID);
				sqltransaction.SqlDelete(sqlconn, deletetransid);
			}
			else
			{
				if (ctlDeposited.Checked)
				{
					sqldeposit.TransactionId.Data = Action_Save_Transaction(sqlconn);
					UpdateTransaction = true;
				}
			}

			sqldeposit.Amount.Modified = true;
		}

		public void Update_Before_Contributions(ExtCore_SqlConn sqlconn)
		{
			bool flgPreviouslyDeleted;
			bool flgModified = false;

			flgPreviouslyDeleted = Update_Before_Contributions_VerifyContributions(sqlconn);
			if (flgPreviouslyDeleted)
				return;

			int intCount;
			TrlCore_SqlTable_Contribution tmp = new TrlCore_SqlTable_Contribution(context);
			tmp.SelectColumn(tmp.ContributionId);

			for (int i = sqlcontribution.dtable.Rows.Count - 1; i >= 0; i--)
			{
				intCount = sqlcontribution.GetDataModified(i);
				if (intCount != 0)
					throw new ExtCore_Exception(null);

				if (sqlcontribution.IncludeInDeposit.Data)
				{
					intCount = tmp.SqlReadConditional(sqlconn, sqlcontribution.ContributionId.Data);
					if (intCount != 0)
					{
						sqldeposit.Amount.Data -= sqlcontribution.Amount.Data;
						ctlAmount.Data = sqldeposit.Amount.Data;
						DeleteDepositTicketRow(1, sqlcontribution.ContributionId.Data);
						sqlcontribution.RemoveCurrentDataRow();
						flgModified = true;
					}
				}
				else
				{
					if (sqlcontribution.drow.RowState == DataRowState.Modified)
					{
						intCount = tmp.SqlReadConditional(sqlconn, sqlcontribution.ContributionId.Data);
						if (intCount != 0)
						{
							sqlcontribution.RemoveCurrentDataRow();
							flgModified = true;
						}
					}
				}
			}
			if (flgModified)
			{
				DatagridContribution.PrepareSummaryGrid_Refresh();
				DatagridTicket.PrepareSummaryGrid_Refresh();
			}
		}




		public bool Update_Before_Contributions_VerifyContributions(ExtCore_SqlConn sqlconn)
		{
			int ContributionIdCount = 0;
			int state, count;
			StringBuilder ContributionIds = new StringBuilder(4000);

			for (int i = 0; i <= sqlcontribution.dtable.Rows.Count - 1; i++)
			{
				count = sqlcontribution.GetDataModified(i);
				if (count != 0)
					throw new ExtCore_Exception(null);

				if (sqlcontribution.IncludeInDeposit.Data)
				{
					ExtCore_StringBuilder.AppendList_Integer(context, ContributionIds, sqlcontribution.ContributionId.Data);
					ContributionIdCount++;
				}
				else
				{
					if (sqlcontribution.drow.RowState == DataRowState.Modified)
					{
						ExtCore_StringBuilder.AppendList_Integer(context, ContributionIds, sqlcontribution.ContributionId.Data);
						ContributionIdCount++;
					}
					else
					{
						continue;
					}
				}

				if (ContributionIdCount == 300)
				{
					state = TrlCore_SqlProc_VerifyContributions.Call(context, sqlconn, ContributionIds.ToString());
					if (state != ContributionIdCount)
					{
						return false;
					}
					ContributionIds.Clear();
					ContributionIdCount = 0;
				}
			}

			if (ContributionIdCount != 0)
			{
				state = TrlCore_SqlProc_VerifyContributions.Call(context, sqlconn, ContributionIds.ToString());
				if (state != ContributionIdCount)
				{
					return false;
				}
			}

			return true;
		}

		public void Update_Before_ExpRefunds(ExtCore_SqlConn sqlconn)
		{

			bool flgModified = false;
			int intCount;
			TrlCore_SqlTable_ExpenditureRefund tmp = new TrlCore_SqlTable_ExpenditureRefund(context);
			tmp.SelectColumn(tmp.RefundId);

			for (int i = sqlexpenditurerefund.dtable.Rows.Count - 1; i >= 0; i--)
			{
				intCount = sqlexpenditurerefund.GetDataModified(i);
				if (intCount != 0)
					throw new ExtCore_Exception(null);

				if (sqlexpenditurerefund.IncludeInDeposit.Data)
				{
					intCount = tmp.SqlReadConditional(sqlconn, sqlexpenditurerefund.RefundId.Data);
					if (intCount != 0)
					{
						sqldeposit.Amount.Data -= sqlexpenditurerefund.Amount.Data;
						ctlAmount.Data = sqldeposit.Amount.Data;
						DeleteDepositTicketRow(2, sqlexpenditurerefund.RefundId.Data);
						sqlexpenditurerefund.RemoveCurrentDataRow();
						flgModified = true;
					}
				}
				else
				{
					if (sqlexpenditurerefund.drow.RowState == DataRowState.Modified)
					{
						intCount = tmp.SqlReadConditional(sqlconn, sqlexpenditurerefund.RefundId.Data);
						if (intCount != 0)
						{
							sqlexpenditurerefund.RemoveCurrentDataRow();
							flgModified = true;
						}
					}
				}
			}
			if (flgModified)
			{
				DatagridExpRefund.PrepareSummaryGrid_Refresh();
				DatagridTicket.PrepareSummaryGrid_Refresh();
			}
		}

		public void Update_Before_Loans(ExtCore_SqlConn sqlconn)
		{
			bool flgModified = false;
			int intCount;
			TrlCore_SqlTable_Loan tmp = new TrlCore_SqlTable_Loan(context);

			tmp.SelectColumn(tmp.LoanId);

			for (int i = sqlloan.dtable.Rows.Count - 1; i >= 0; i--)
			{
				intCount = sqlloan.GetDataModified(i);
				if (intCount != 0)
					throw new ExtCore_Exception(null);

				if (sqlloan.IncludeInDeposit.Data)
				{
					intCount = tmp.SqlReadConditional(sqlconn, sqlloan.LoanId.Data);
					if (intCount != 0)
					{
						sqldeposit.Amount.Data -= sqlloan.Amount.Data;
						ctlAmount.Data = sqldeposit.Amount.Data;
						DeleteDepositTicketRow(3, sqlloan.LoanId.Data);
						sqlloan.RemoveCurrentDataRow();
						flgModified = true;
					}
				}
				else
				{
					if (sqlloan.drow.RowState == DataRowState.Modified)
					{
						intCount = tmp.SqlReadConditional(sqlconn, sqlloan.LoanId.Data);
						if (intCount != 0)
						{
							sqlloan.RemoveCurrentDataRow();
							flgModified = true;
						}
					}
				}
			}
			if (flgModified)
			{
				DatagridLoan.PrepareSummaryGrid_Refresh();
				DatagridTicket.PrepareSummaryGrid_Refresh();
			}
		}

		public void Update_Before_Receipts(ExtCore_SqlConn sqlconn)
		{
			bool flgModified = false;
			int intCount;
			TrlCore_SqlTable_Receipt tmp = new TrlCore_SqlTable_Receipt(context);

			tmp.SelectColumn(tmp.ReceiptId);

			for (int i = sqlreceipt.dtable.Rows.Count - 1; i >= 0; i--)
			{
				intCount = sqlreceipt.GetDataModified(i);
				if (intCount != 0)
					throw new ExtCore_Exception(null);

				if (sqlreceipt.IncludeInDeposit.Data)
				{
					intCount = tmp.SqlReadConditional(sqlconn, sqlreceipt.ReceiptId.Data);
					if (intCount != 0)
					{
						sqldeposit.Amount.Data -= sqlreceipt.Amount.Data;
						ctlAmount.Data = sqldeposit.Amount.Data;
						DeleteDepositTicketRow(4, sqlreceipt.ReceiptId.Data);
						sqlreceipt.RemoveCurrentDataRow();
						flgModified = true;
					}
				}
				else
				{
					if (sqlreceipt.drow.RowState == DataRowState.Modified)
					{
						intCount = tmp.SqlReadConditional(sqlconn, sqlreceipt.ReceiptId.Data);
						if (intCount != 0)
						{
							sqlreceipt.RemoveCurrentDataRow();
							flgModified = true;
						}
					}
				}
			}
			if (flgModified)
			{
				DatagridReceipt.PrepareSummaryGrid_Refresh();
				DatagridTicket.PrepareSummaryGrid_Refresh();
			}
		}

		public void Update_Before_TransfersIn(ExtCore_SqlConn sqlconn)
		{
			bool flgModified = false;
			int intCount;
			TrlCore_SqlTable_TransferIn tmp = new TrlCore_SqlTable_TransferIn(context);
			tmp.SelectColumn(tmp.TransferInId);

			for (int i = sqltransferin.dtable.Rows.Count - 1; i >= 0; i--)
			{
				intCount = sqltransferin.GetDataModified(i);
				if (intCount != 0)
					throw new ExtCore_Exception(null);

				if (sqltransferin.IncludeInDeposit.Data)
				{
					intCount = tmp.SqlReadConditional(sqlconn, sqltransferin.TransferInId.Data);
					if (intCount != 0)
					{
						sqldeposit.Amount.Data -= sqltransferin.Amount.Data;
						ctlAmount.Data = sqldeposit.Amount.Data;
						DeleteDepositTicketRow(5, sqltransferin.TransferInId.Data);
						sqltransferin.RemoveCurrentDataRow();
						flgModified = true;
					}
				}
				else
				{
					if (sqltransferin.drow.RowState == DataRowState.Modified)
					{
						intCount = tmp.SqlReadConditional(sqlconn, sqltransferin.TransferInId.Data);
						if (intCount != 0)
						{
							sqltransferin.RemoveCurrentDataRow();
							flgModified = true;
						}
					}
				}

			}
			if (flgModified)
			{
				DatagridTransferIn.PrepareSummaryGrid_Refresh();
				DatagridTicket.PrepareSummaryGrid_Refresh();
			}
		}

		public override int Validate()
		{
			if (ctlCommittee.SelectedIndex == -1)
			{
				ExtDesk_Util.DisplayError("Please select a committee to associate with this deposit.");
				return 1;
			}
			if (ctlAccount.SelectedIndex == -1)
			{
				ExtDesk_Util.DisplayError("Please select a bank account to associate with this deposit.");
				return 1;
			}
			if ((ctlAmount.Data == 0) && (ctlDeposited.Checked == true))
			{
				MessageBox.Show("Deposit amount of $0.00 can not mark as deposited.  Please include items to deposit.");
				return 1;
			}
			return 0;

		}
	}
}
