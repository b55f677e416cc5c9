using TrailBlazer;
using ExtCore;
using TrlCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using System.Data;
using EventHandler = System.EventHandler;
namespace TrlDeskNet
{
    public class TrlDesk_Card_AccountTransfer:TrlDesk_Panel_Card
    {
        private ExtDesk_ComboBox ctlDepositAccount;
        private ExtDesk_ComboBox ctlPaymentAccount;
        private ExtDesk_ComboBox ctlType;
        private ExtDesk_DateTimePicker ctlDate;
        private ExtDesk_DecimalBox ctlAmount;
        private ExtDesk_DecimalBox ctlDepAccBalance;
        private ExtDesk_DecimalBox ctlPayAccBalance;
        private ExtDesk_TextBox ctlCheckNumber;
        private ExtDesk_TextBox ctlMemo;
        TrlCore_SqlTable_Account sqlaccount { get; set;}
        TrlCore_SqlTable_AccountTransfer sqlaccounttransfer { get; set; }
        TrlCore_SqlTable_Transaction sqltransaction { get; set; }
        TrlCore_SqlTable_TransactionType sqltransactiontype { get; set; }
        private decimal Balance = new decimal(0.0);
        public TrlDesk_Card_AccountTransfer(TrlCore_Context context,object objCreator) : base(context, objCreator)
        {
            sqlaccount = new TrlCore_SqlTable_Account(context, true);
            sqlaccounttransfer = new TrlCore_SqlTable_AccountTransfer(context, true);
            sqltransaction = new TrlCore_SqlTable_Transaction(context, true);
            sqltransactiontype = new TrlCore_SqlTable_TransactionType(context, true);
            WindowId = 51971;
            WindowPreferenceVersion = 1;
            IncludeTabControl = false;
            ShowSaveButton = true;
            ShowCancelButton = true;
            ShowDeleteButton = true;
            ShowSaveAndCloseButton = true;
            sqltable = sqlaccounttransfer;
            TreeNodeImage = ExtDesk_Icon.transactions16;
        }
        public override void ActionApply()
        {
            ctlDate.Modified = true ;
            StandardApply();            
        }
        public override void ActionDelete()
        {
            DialogResult result;
            ExtCore.ExtCore_SqlConn sqlconn;
            if (sqlaccounttransfer.DepositTransactionId.Data == 0 && sqlaccounttransfer.PaymentTransactionId.Data == 0)
            {
                MessageBox.Show("Cannot delete account transfer has not been saved.");

            }
            else if (sqlaccounttransfer.Deposited.Data == true)
            {
                MessageBox.Show("Cannot delete account transfer that has been deposited.");
            }
            else
            {
                result = MessageBox.Show("Record will be deleted.", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Cancel) return;
                sqlconn = null;
                this.sqltable.BeginAuditTran(ref sqlconn, 0, 0, ExtCore_Debug.GetSourceLoc("ActionDelete"));
                sqltransaction.SqlDelete(sqlconn, sqlaccounttransfer.PaymentTransactionId.Data);
                sqltransaction.SqlDelete(sqlconn, sqlaccounttransfer.DepositTransactionId.Data);
                sqlaccounttransfer.SqlDelete(sqlconn, sqlaccounttransfer.AccountTransferId.Data);
                this.sqltable.CommitAuditTran(ref sqlconn);
               
                ReturnToParentForm(System.Windows.Forms.DialogResult.OK);
            }
        }
        public void CalculateBalance (int intId)
        {
            Balance = new decimal(0.0);
            sqltransaction.strWhere = "CL011369 = " + intId.ToString() + " AND CL011380 = 0";
            Balance = sqltransaction.GetSumDecimal(null, "CL011373") - sqltransaction.GetSumDecimal(null, "CL011376");
            return;
        }
        public void DisableControls()
        {
            ctlPaymentAccount.ReadOnly = true;
            ctlDepositAccount.ReadOnly = true;
            ctlPayAccBalance.ReadOnly = true;
            ctlDepAccBalance.ReadOnly = true;
            ctlAmount.ReadOnly = true;
            ctlType.ReadOnly = true;
            ctlCheckNumber.ReadOnly = true;            
            ctlDate.ReadOnly= true;
            ctlMemo.ReadOnly = true;                 
            DisableDeleteButton();
            this.Button_Save.Enabled = false;
            this.Button_SaveAndClose.Enabled = false;

        }
        public override string GetTransactionDescription()
        {
            string retStr;
            if (CreateNewFlag)
                retStr = "Create ";
            else
                retStr = "Update ";
            retStr = retStr + "Account Transfer";
            return retStr;
        }
        public void OnDepositAccountChanged(object sender, EventArgs evArgs)
        {
            CalculateBalance(ctlDepositAccount.GetId());
            ctlDepAccBalance.Data = Balance;
            return;
        }
        public void OnPaymentAccountChanged(object sender, EventArgs evArgs)
        {
            CalculateBalance(ctlPaymentAccount.GetId());
            ctlPayAccBalance.Data = Balance;
            return;
        }       
        protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
        {
            this.Text = "Account Transfer Card";
            layout.EventHandler_Activity = new EventHandler(this.ActionActivity);
            layout.OpenGroup("Account Transfer");

            ctlPaymentAccount = layout.CreateComboBox("From", 180, 180, sqlaccounttransfer.PaymentAccountId,false);
            ctlPaymentAccount.RegisterSelectedIndexChanged(new EventHandler(OnPaymentAccountChanged));
            ctlDepositAccount = layout.CreateComboBox("To", 180, 180, sqlaccounttransfer.DepositAccountId);
            ctlDepositAccount.RegisterSelectedIndexChanged(new EventHandler(OnDepositAccountChanged));

            ctlPayAccBalance = layout.CreateDecimalBox("From Balance", 180, 2, false);
            ctlPayAccBalance.ReadOnly = true;
            if (ctlPaymentAccount.SelectedIndex >= 0)
            {
                CalculateBalance(ctlPaymentAccount.GetId());
                ctlPayAccBalance.Data = Balance;
            }

            ctlDepAccBalance = layout.CreateDecimalBox("To Balance", 180, 2, true);
            ctlDepAccBalance.ReadOnly = true;
            if (ctlDepositAccount.SelectedIndex >= 0)
            {
                CalculateBalance(ctlDepositAccount.GetId());
                ctlDepAccBalance.Data = Balance;
            }

            ctlAmount = layout.CreateDecimalBox("Amount", 180, sqlaccounttransfer.Amount, 2);
            ctlType = layout.CreateComboBox("Transaction Type", 180, 180, sqlaccounttransfer.TransactionTypeId);
            PrepareControls_GetTypes();            
            ctlCheckNumber = layout.CreateTextBox("Check #", 180, sqlaccounttransfer.CheckNumber);
            ctlDate = layout.CreateDateTimePicker("Date", 180, sqlaccounttransfer.Date);
            ctlDate.Checked = true;
            ctlDate.ShowCheckBox = false;
            ctlMemo = layout.CreateTextBox("Memo", 180, sqlaccounttransfer.Memo);
            layout.CloseGroup();
            PrepareControls_GetAccounts();
            if (ctlType.SelectedIndex < 0)
                ctlType.Text = "Check";
            if (ctlDepositAccount.SelectedIndex < 0)
                ctlDepAccBalance.Data = 0;
            if (ctlPaymentAccount.SelectedIndex < 0)
                ctlPayAccBalance.Data = 0;
            if (!context.global.AllowUpdate_Financial || sqlaccounttransfer.Deposited.Data == true)
                DisableControls();
        }
        public  void PrepareControls_GetAccounts()
        {
            sqlaccount.SqlClear();
            sqlaccount.SqlLoad(null);
            for (int i = 0; i < sqlaccount.dtable.Rows.Count; i++)
            {
                sqlaccount.GetData(i);
                ctlDepositAccount.Add(sqlaccount.BankName.Text, sqlaccount.AccountId.Data);               
                ctlPaymentAccount.Add(sqlaccount.BankName.Text, sqlaccount.AccountId.Data);
            }
        }
        public  void PrepareControls_GetTypes()
        {
            sqltransactiontype.SqlLoad(null);
            for (int i = 0; i < sqltransactiontype.dtable.Rows.Count; i++)
            {
                sqltransactiontype.GetData(i);
                if (sqltransactiontype.TransactionTypeId.Data == 2 || sqltransactiontype.TransactionTypeId.Data == 4 || sqltransactiontype.TransactionTypeId.Data == 6 || sqltransactiontype.TransactionTypeId.Data == 8 || sqltransactiontype.TransactionTypeId.Data == 10)                
                    ctlType.Add(sqltransactiontype.TransactionType.Text, sqltransactiontype.TransactionTypeId.Data);                
            }
        }
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            return;
        }
        public override void Update_After(ExtCore_SqlConn sqlconn)
        {
            if (sqlaccounttransfer.DepositTransactionId.Data == 0 && sqlaccounttransfer.PaymentTransactionId.Data == 0)
            {
                this.sqltransaction.SqlInitialize();
                this.sqltransaction.TransactionTypeId.Data = 3;
                this.sqltransaction.AccountId.Data = this.sqlaccounttransfer.DepositAccountId.Data;
                this.sqltransaction.AccountFecTypeId.Data = this.sqlaccount.FindFecAccountType(this.sqlaccounttransfer.DepositAccountId.Data);
                this.sqltransaction.Date.Data = this.sqlaccounttransfer.Date.Data;
                this.sqltransaction.DepositAmount.Data = this.sqlaccounttransfer.Amount.Data;
                this.sqltransaction.Memo.Text = "transfer from " + ctlPaymentAccount.Text;
                this.sqltransaction.SqlInsert(sqlconn);
                this.sqltransaction.TransactionId.Data = (int)this.sqltransaction.GetIdentity(sqlconn);
                this.sqlaccounttransfer.DepositTransactionId.Data = this.sqltransaction.TransactionId.Data;
                this.sqlaccounttransfer.SqlUpdate(sqlconn, this.sqlaccounttransfer.AccountTransferId.Data);

                this.sqltransaction.SqlInitialize();
                this.sqltransaction.TransactionTypeId.Data = 2;
                this.sqltransaction.AccountId.Data = this.sqlaccounttransfer.PaymentAccountId.Data;
                this.sqltransaction.AccountFecTypeId.Data = this.sqlaccount.FindFecAccountType(this.sqlaccounttransfer.PaymentAccountId.Data);
                this.sqltransaction.Date.Data = this.sqlaccounttransfer.Date.Data;
                this.sqltransaction.CheckNumber.Text = this.sqlaccounttransfer.CheckNumber.Text;
                this.sqltransaction.Payee.Text = ctlDepositAccount.Text;
                this.sqltransaction.PaymentAmount.Data = this.sqlaccounttransfer.Amount.Data;
                this.sqltransaction.Memo.Text = "transfer to " + ctlDepositAccount.Text;
                this.sqltransaction.SqlInsert(sqlconn);
                this.sqltransaction.TransactionId.Data = (int)this.sqltransaction.GetIdentity(sqlconn);
                this.sqlaccounttransfer.PaymentTransactionId.Data = sqltransaction.TransactionId.Data;
                this.sqlaccounttransfer.DepositedAccountName.Text = ctlDepositAccount.Text;
                this.sqlaccounttransfer.PaymentAccountName.Text = ctlPaymentAccount.Text;
                this.sqlaccounttransfer.DepositFecAccountTypeId.Data = this.sqlaccount.FindFecAccountType(this.sqlaccounttransfer.DepositAccountId.Data);
                this.sqlaccounttransfer.PaymentFecAccountTypeId.Data = this.sqlaccount.FindFecAccountType(this.sqlaccounttransfer.PaymentAccountId.Data);
                this.sqlaccounttransfer.SqlUpdate(sqlconn, this.sqlaccounttransfer.AccountTransferId.Data);
            } 
            else if (this.sqlaccounttransfer.DepositTransactionId.Data > 0 && this.sqlaccounttransfer.PaymentTransactionId.Data > 0)
            {
                this.sqltransaction.AccountId.Data = this.sqlaccounttransfer.DepositAccountId.Data;
                this.sqltransaction.AccountFecTypeId.Data = this.sqlaccount.FindFecAccountType(this.sqlaccounttransfer.DepositAccountId.Data);
                this.sqltransaction.Date.Data = this.sqlaccounttransfer.Date.Data;
                this.sqltransaction.DepositAmount.Data = this.sqlaccounttransfer.Amount.Data;
                this.sqltransaction.Memo.Text = "transfer from " + ctlPaymentAccount.Text;
                this.sqltransaction.SqlUpdate(sqlconn, this.sqlaccounttransfer.DepositTransactionId.Data);

                this.sqltransaction.AccountId.Data = this.sqlaccounttransfer.PaymentAccountId.Data;
                this.sqltransaction.AccountFecTypeId.Data = this.sqlaccount.FindFecAccountType(this.sqlaccounttransfer.PaymentAccountId.Data);
                this.sqltransaction.Date.Data = this.sqlaccounttransfer.Date.Data;
                this.sqltransaction.CheckNumber.Text = this.sqlaccounttransfer.CheckNumber.Text;
                this.sqltransaction.Payee.Text = ctlDepositAccount.Text;
                this.sqltransaction.PaymentAmount.Data = this.sqlaccounttransfer.Amount.Data;
                this.sqltransaction.DepositAmount.Data = 0;
                this.sqltransaction.Memo.Text = "transfer to " + ctlDepositAccount.Text;
                this.sqltransaction.SqlUpdate(sqlconn, this.sqlaccounttransfer.PaymentTransactionId.Data);
                this.sqlaccounttransfer.DepositedAccountName.Text = ctlDepositAccount.Text;
                this.sqlaccounttransfer.PaymentAccountName.Text = ctlPaymentAccount.Text;
                this.sqlaccounttransfer.DepositFecAccountTypeId.Data = this.sqlaccount.FindFecAccountType(this.sqlaccounttransfer.DepositAccountId.Data);
                this.sqlaccounttransfer.PaymentFecAccountTypeId.Data = this.sqlaccount.FindFecAccountType(this.sqlaccounttransfer.PaymentAccountId.Data);
                this.sqlaccounttransfer.SqlUpdate(sqlconn, this.sqlaccounttransfer.AccountTransferId.Data);
            } 
            else
            {
                MessageBox.Show("Unable to update Transaction Table.  To address this problem please contact Trail Blazer support at (555)010-0199");
                return;
            }
            this.StripButton_Delete.Enabled = true;
        }
        public override int Validate()
        {
            if (ctlPaymentAccount.SelectedIndex == -1)
            {
                MessageBox.Show(" Cannot create an account transfer without a payment account chosen.");
                return 1;
            }
            else if (ctlDepositAccount.SelectedIndex == -1)
            {
                MessageBox.Show(" Cannot create an account transfer without a deposit account chosen.");
                return 1;
            }
            else if (ctlPaymentAccount.GetId() == ctlDepositAccount.GetId())
            {
                MessageBox.Show(" Cannot transfer between the same payment and deposit accounts.");
                return 1;
            }
            else if ((this.sqlaccounttransfer.DepositTransactionId.Data == 0 && 
                this.sqlaccounttransfer.PaymentTransactionId.Data == 0) &&
                this.ctlAmount.Data == 0 )
            {
                MessageBox.Show("Cannot create an account transfer without an amount to transfer provided.");
                return 1;
            }
            return 0;

        }
    }

}
