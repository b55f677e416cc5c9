using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_GridPanel_Loan : TrlDesk_GridPanel
    {
        #region Fields__________________________________________________________

        //Basic Controls____________________________________________________________
        private ExtDesk_CheckBox ctlBankLoan;
        private ExtDesk_CheckBox ctlGuarantors;
        private ExtDesk_ComboBox ctlCommittee;
        private ExtDesk_ComboBox ctlElection;
        private ExtDesk_DateTimePicker ctlDateDue;
        private ExtDesk_DateTimePicker ctlDateLoan;
        public ExtDesk_DecimalBox ctlAmount;
        public ExtDesk_DecimalBox ctlTotalPayments;
        public ExtDesk_DecimalBox ctlBalance;
        private ExtDesk_DecimalBox ctlInterestRate;
        public ExtDesk_Layout Layout;

        //Basic Controls____________________________________________________________
        private ExtDesk_TextBox ctlCheckNumber;
        private ExtDesk_TextBox ctlDescription;

        private ExtDesk_ToolStripButton ButtonBankLoan;
        private ExtDesk_ToolStripButton ButtonGuarantors;
        public  ExtDesk_ToolStripButton ButtonLoanPayment;
        private ExtDesk_ToolStripButton ctlButtonEdit;

        //Other fields__________________________________________________________
        public TrlDesk_Card_Lender              FormCardLender;
        public TrlDesk_Card_Loan_Payment        FormCardLoanPayment;
        public TrlDesk_Compact_BankLoan         FormBankLoanxxx;
        public TrlCore_SqlTable_Lender          sqllender;
        public TrlCore_SqlTable_Loan            sqlloan;        //from base class

        public  TrlCore_SqlTable_Election       sqlelection { get; set; }
        public  TrlCore_SqlTable_LoanGuarantee  sqlloanguarantee { get; set; }
        public  TrlCore_SqlTable_LoanPayment    sqlloanpayment { get; set; }

        #endregion Fields_______________________________________________________

        #region Constructor_____________________________________________________

        public TrlDesk_GridPanel_Loan(TrlCore_Context context):base(context)
        {
            sqlelection = new TrlCore_SqlTable_Election(context, true);
            sqlloanguarantee = new TrlCore_SqlTable_LoanGuarantee(context, true);
            sqlloanpayment = new TrlCore_SqlTable_LoanPayment(context, true);

            DeleteMessage = "Loan will be deleted.";

            sqlelection.SqlLoad();
            ShowSummaryGrid = true;
        }
        #endregion Constructor__________________________________________________

        #region Actions_________________________________________________________

        public override int  ActionNew_Edit()
        {
            int intError = 0;

            // A lender name is only checked for the first loan; once the grid has active rows the
            // lender is taken as already named.
            if (sqltable.dtable.ActiveRowCount == 0) //change to empty grid
            {
                // With OwnerKey 0 the lender itself is still new, so its name is read from the
                // lender card controls rather than from the lender table.
                if (OwnerKey == 0) //on lender route
                {
                    // A company name alone is enough; without one, both first and last name must
                    // be filled in, and a name of only spaces counts as empty.
                    if (FormCardLender.ctlCompanyName.Text=="" && (FormCardLender.ctlFirstName.Text.Trim() == "" || FormCardLender.ctlLastName.Text.Trim() == ""))
                        intError = 1;
                }
                else
                {
                    if (sqllender.CompanyName.Text == "" && (sqllender.FirstName.Text.Trim() == "" || sqllender.LastName.Text.Trim() == ""))
                        intError = 1;
                }
            }

            // A nonzero return tells the caller to abandon the new row.
            if (intError != 0)
                ExtDesk_Util.DisplayError("Lender name must be filled in before creating a Loan record.");
            else
            {
                PanelEdit.DisableEditOperations();
            }

            return intError;
        }
        public override void ActionNew_Panel()
        {
            ctlDateLoan.Enabled = true;
            ctlAmount.ReadOnly = false;
            ctlCheckNumber.ReadOnly = false;
            ctlDateDue.Enabled = true;
            ctlInterestRate.ReadOnly = false;
            ctlElection.Enabled = true;
            ctlBankLoan.Enabled = true;
            ctlDescription.ReadOnly = false;
            ButtonLoanPayment.Enabled = false;
            ButtonBankLoan.Enabled = false;

        }
        public override void ActionNew_SqlTable()
        {
            sqlloan.Date.Data = DateTime.Now;
            sqlloan.DepositAccountId.Data = context.global.sqlcommitteeLogon.AccountId.Data;
            // Setting Modified makes sure the default deposit account is saved even though the
            // user never touched it.
            sqlloan.DepositAccountId.Modified = true;
            // The committee defaults below are read after GetLogonCommittee refreshes the logon
            // committee, while DepositAccountId above is taken before that refresh.
            context.global.GetLogonCommittee();
            //Find Election
            sqlloan.ElectionId.Data = context.global.sqlcommitteeLogon.ElectionId.Data;
            ctlElection.SetIndex_Id(context.global.sqlcommitteeLogon.ElectionId.Data);
            sqlloan.CommitteeId.Data = context.global.sqlcommitteeLogon.CommitteeId.Data;
            sqlloan.AccountFecTypeId.Data = 1;
            ctlAmount.Data = 0;
            
            // With exactly one active row this is the lender's first loan, so UpdateEvent tells
            // listeners that the lender now has loans.
            if (sqltable.dtable.ActiveRowCount == 1)
                if(UpdateEvent!= null)
                    UpdateEvent();

        }
        public void ActionRefund()
        {
          

        }
        public void DeleteSqlArray(ExtCore_SqlConn sqlconn)
        {
            if (SqlArrayToDelete.Count > 0)
                ActionDelete_Array(sqlconn, sqltable, SqlArrayToDelete);
        }
        public void DisableControls()
        {
            ctlDateLoan.ReadOnly = true;
            ctlAmount.ReadOnly = true;
            ctlCheckNumber.ReadOnly = true;
            ctlDateDue.ReadOnly = true;
            ctlInterestRate.ReadOnly = true;
            ctlElection.ReadOnly = true;
            ctlBankLoan.Enabled = false;
            ctlDescription.ReadOnly = true;
            ctlGuarantors.Enabled = false;
            ctlToolNew.Enabled = false;
            ctlToolDelete.Enabled = false;
        }

        public bool HasLoanGuarantors()
        {
            //should not happen since checked command has been diabled
            if (Datagridunit.CurrentRowIndex == -1)
                return false;

            // Column 0 of the grid is LoanId, as built first in PrepareGrid; reordering the
            // columns would break this cast and the count below.
            int IntLoanId = (int)Datagridunit.GetCellValue(0, Datagridunit.CurrentRowIndex); //0=Loan_Id
            // AltWhere narrows the count to rows of this loan only, so any guarantor row at all
            // makes the result true.
            sqlloanguarantee.AltWhere(sqlloanguarantee.LoanId, "=", IntLoanId);
            int intRecords = sqlloanguarantee.GetCount();
            if (intRecords != 0) return true;
            return false;

        }
        public bool HasLoanPayments()
        {
            //should not happen since checked command has been diabled
            if (Datagridunit.CurrentRowIndex == -1)
                return false;

            int IntLoanId = (int)Datagridunit.GetCellValue(0, Datagridunit.CurrentRowIndex); //0=Loan_Id
            sqlloanpayment.AltWhere(sqlloanpayment.LoanId, "=", IntLoanId);
            int intRecords = sqlloanpayment.GetCount();
            if (intRecords != 0) return true;
            return false;

        }
        public void OnCheckBankLoanChanged(object sender, System.EventArgs evArgs)
        {
            if (ctlBankLoan.Checked) ButtonBankLoan.Enabled = true;
            if (!ctlBankLoan.Checked) ButtonBankLoan.Enabled = false;
        }

        public void OnCheckGuarantorsChanged(object sender, System.EventArgs evArgs)
        {
            if (ctlGuarantors.Checked) ButtonGuarantors.Enabled = true;
            if (!ctlGuarantors.Checked) ButtonGuarantors.Enabled = false;
        }
        public void OnClickBankLoan(object sender, System.EventArgs evArgs)
        {
            if (Datagridunit.CurrentRowIndex == -1)
            {
                System.Windows.Forms.MessageBox.Show("You currently don't have a bank loan selected.");
                return;
            }
            int IntLoanId = (int)Datagridunit.GetCellValue(0, Datagridunit.CurrentRowIndex); //0=Loan_Id
            // A negative id is given to a row that has not been saved yet, and collateral records
            // need the real LoanId.
            if (IntLoanId < 0)
            {
                System.Windows.Forms.MessageBox.Show("Please click apply or update before \nadding bank loan collateral information");
                return;
            }

            TrlDesk_Compact_BankLoan FormBankLoan = new TrlDesk_Compact_BankLoan(context, FormCardLender);
            FormBankLoan.RecordID = sqlloan.LoanId.Data;
            FormBankLoan.LaunchAsModalDialog();
            FormBankLoan.FreeResources();
        }
        public override void OnClickDelete(object sender, EventArgs evArgs)
        {
            try
            {
                if (HasLoanPayments())
                {
                    System.Windows.Forms.MessageBox.Show("Loan has loan Payments. Can not delete");
                    return;
                }
                if (HasLoanGuarantors())
                {
                    System.Windows.Forms.MessageBox.Show("Loan has loan Guarantors. Can not delete");
                    return;
                }

                ActionDelete();
                if (sqltable.dtable.ActiveRowCount == 0)
                    ButtonLoanPayment.Enabled = false;
                // Index 0 is excluded here, so after deleting, Loan Payment is turned back on only
                // when a row after the first is selected.
                if (Datagridunit.CurrentRowIndex > 0)
                    ButtonLoanPayment.Enabled = true;
            }
            catch (Exception ex)
            {
                // When the connection cannot be restored and shutdown is requested the exception
                // goes up to the caller; otherwise it is handled here and the panel stays open.
                if (context.global.ShutdownRequested_UnableToReconnect) throw;
                ExtCore_Util.ProcessException_Core(context, ex);
            }
        }

        public void OnClickEdit(object sender, EventArgs evArgs)
        {
            // Two confirmations are required before stored loan data can be edited, and each
            // defaults to No, so pressing Enter cancels.
            DialogResult dr = System.Windows.Forms.MessageBox.Show("Changing Loan data may result in reporting errors.\n"+
                "Use this edit capability with extreme caution. \nWould you like to continue?", "Warning", MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            if (dr == DialogResult.Yes)
            {
                dr = System.Windows.Forms.MessageBox.Show("If there is doubt about changing Loan data call Sample Vendor at (555)555-0100. "+
                    "\nWould you like to continue?", "Warning", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.Yes)
                {
                    // Loan Payment stays off during an edit, because the payment form would apply
                    // the lender card while the edit is not finished.
                    PanelEdit.EnableEditOperations();
                    ctlButtonEdit.Enabled = false;
                    ButtonLoanPayment.Enabled = false;
                    if (ctlBankLoan.Checked) ButtonBankLoan.Enabled = true;
                }
                else
                    return;
            }
            else
            {

            }

        }

        public void OnClickGuarantors(object sender, EventArgs evArgs)
        {
            try
            {
                FormCardLender.ActionApply();
                // ActionApply saves the lender card together with its loans; if the loan still has
                // a negative id afterwards it was not stored, and a guarantor needs a stored
                // LoanId, so nothing opens.
                if (sqlloan.LoanId.Data<0)// trigger for the update
                    return;
                TrlDesk_Card_Loan_Guarantor FormCardGuarantor = new TrlDesk_Card_Loan_Guarantor(context, FormCardLender);
                FormCardGuarantor.RecordID = sqlloan.LoanId.Data;
                FormCardGuarantor.FormCardLender = FormCardLender;
                FormCardGuarantor.LaunchAsMDIForm(true);
                // When the guarantor form closes, the lender and its loans are read again so that
                // totals and check boxes reflect the changes.
                FormCardGuarantor.formContainer.RegisterClosed(OnClosed_Read_Loans);
            }
            catch (Exception ex)
            {
                if (context.global.ShutdownRequested_UnableToReconnect) throw;
                ExtCore_Util.ProcessException_Core(context, ex);
            }
        }

        public void OnClickLoanPayment(object sender, EventArgs evArgs)
        {
            try
            {
                FormCardLender.ActionApply();
                // A payment must refer to a stored loan, so a loan that still has a negative id
                // after ActionApply gets no payment form.
                if (sqlloan.LoanId.Data<0)// trigger for the update
                    return;
                FormCardLoanPayment = new TrlDesk_Card_Loan_Payment(context, FormCardLender);
                FormCardLoanPayment.FormCardLender = FormCardLender;
                FormCardLoanPayment.ctlLoans = this;
                FormCardLoanPayment.RecordID = sqlloan.LoanId.Data;
                FormCardLoanPayment.LaunchAsMDIForm(true);
            }
            catch (Exception ex)
            {
                if (context.global.ShutdownRequested_UnableToReconnect) throw;
                ExtCore_Util.ProcessException_Core(context, ex);
            }
        }
        public override void OnClickNew(object sender, EventArgs evArgs)
        {
            try
            {
                ActionNew();
            }
            catch (Exception ex)
            {
                if (context.global.ShutdownRequested_UnableToReconnect) throw;
                ExtCore_Util.ProcessException_Core(context, ex);
            }
        }

        public void OnClosed_Read_Loans(Object objWork, System.EventArgs eventargs)
        {
            // Grid cell change events are muted during the reread so that the reload does not
            // trigger row change handling; the finally block turns them back on even if Read
            // throws.
            Layout.Initializing = true;
            Datagridunit.IgnoreCurrentCellChangedEvent = true;
            try
            {
                FormCardLender.Read(sqllender.LenderId.Data);
            }
            finally
            {
                Datagridunit.IgnoreCurrentCellChangedEvent = false;
                
            }
            Layout.BindDisplay();
            Layout.Initializing = false;
        }

        public void OnLeaveLoanAmount(object sender, EventArgs evArgs)
        {
            // Balance is worked out as amount minus payments, e.g. an amount of 1000.00 with
            // 250.00 paid gives 750.00; the value is only written when it differs.
            ctlBalance.AssignIfDifferent(ctlAmount.Data - ctlTotalPayments.Data);
        }

        public void PrepareControls_TransferType()
        {
        }

        public override void PrepareGrid()
        {
            Datagridunit.CreateTextBoxColumn(sqlloan.LoanId, "ID", 35);
            Datagridunit.CreateTextBoxColumn_Date(sqlloan.Date, "Date");
            // The committee column is only shown when the database holds more than one internal
            // committee.
            if (sqlloan.sqldatabase.MultipleInternalCommittees)
                Datagridunit.CreateTextBoxColumn(sqlloan.sqlcommittee.CommitteeName, "Committee", 160);
            Datagridunit.CreateTextBoxColumn_Format2(sqlloan.Amount, "Amount", 75);
            // ActivateSummary_Total applies to the column just created, giving totals for Amount,
            // Payments and Balance.
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn(sqlloan.ElectionId, "Election", 75);
            // The Election column holds an id; this handler turns it into the election name for
            // display.
            Datagridunit.RegisterTranslateIntegerHandler(PrepareGrid_Elections);
            Datagridunit.CreateTextBoxColumn(sqlloan.Description, "Description", 93);
            Datagridunit.CreateTextBoxColumn_Format2(sqlloan.TotalPayments, "Payments", 75);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateTextBoxColumn_Format2(sqlloan.Balance, "Balance", 75);
            Datagridunit.ActivateSummary_Total();
            Datagridunit.CreateCheckBoxColumn(sqlloan.Deposited, "Deposited", 62);
            Datagridunit.CreateTextBoxColumn_Date(sqlloan.DepositDate, "Deposit Date");
            Datagridunit.Width = Datagridunit.GetCompletelyVisibleWidth();

        }

        /// <summary>
        /// Returns an empty string when no loaded election has the given id.
        /// </summary>
        public string PrepareGrid_Elections(int intStatus)
        {
            string Value = "";
            for (int intInx = 0; intInx < sqlelection.dtable.Rows.Count; intInx++)
            {
                sqlelection.GetData(intInx);
                if (sqlelection.ElectionId.Data == intStatus)
                {
                    Value = sqlelection.ElectionName.Text;
                    break;
                }
            }
            return Value;
        }

        public override void PreparePanel()
        {
            Layout = Layout_Ext_GridPanel;
            Layout.x = Layout.x + 8;
            Layout.y = Layout.y + 10;

            ctlCommittee = Layout.CreateComboBox("Committee", 140, 0, sqlloan.CommitteeId);
            TrlDesk_Global.LoadComboBox_InternalCommittees(context, ctlCommittee);
            // With a single internal committee there is nothing to choose, so the box is locked.
            if (ctlCommittee.Items.Count == 1)
                ctlCommittee.ReadOnly = true;
            else
                ctlCommittee.AutoSizeDropDownWidth();
            Layout.x = Layout.x + 8;

            ctlDateLoan = Layout.CreateDateTimePicker("Date", 100, sqlloan.Date);
            Layout.x = Layout.x + 8;

            ctlAmount = Layout.CreateDecimalBox("Amount", 100, sqlloan.Amount,2);
            ctlAmount.RegisterLeave(OnLeaveLoanAmount);
            Layout.x = Layout.x + 8;

            ctlTotalPayments = Layout.CreateDecimalBox("Payments", 100, sqlloan.TotalPayments, 2);
            ctlTotalPayments.ReadOnly = true;
            Layout.x = Layout.x + 8;

            ctlBalance = Layout.CreateDecimalBox("Balance", 100, sqlloan.Balance, 2);
            ctlBalance.ReadOnly = true;
            Layout.x = Layout.x + 8;

            ctlCheckNumber = Layout.CreateTextBox("Check Number", 100, sqlloan.CheckNumber, true);
            Layout.x = Layout.x + 8;

            ctlDateDue = Layout.CreateDateTimePicker("Date Due", 100, sqlloan.DateDue);
            Layout.x = Layout.x + 8;

            ctlInterestRate = Layout.CreateDecimalBox("Interest Rate", 100, sqlloan.InterestRate, 2);
            Layout.x = Layout.x + 8;

            ctlElection = Layout.CreateComboBox("Election", 100, 100, sqlloan.ElectionId);
            // The first entry of the election list is skipped.
            ctlElection.LoadArraySkippingFirst(context.global.Elections);
            Layout.x = Layout.x + 8;

            ctlDescription = Layout.CreateTextBox("Description", 100, sqlloan.Description, true);
            Layout.x = Layout.x + 8;

            Layout.CreateLabel("Bank Loan");
            ctlBankLoan = Layout.CreateCheckBox("", 25, sqlloan.BankLoan);
            Layout.x = Layout.x + 8;

            Layout.CreateLabel("Guarantors");
            ctlGuarantors = Layout.CreateCheckBox("", 25, sqlloan.Guarantors);

            PanelEdit.SizeUsingOccupiedWidth();

            // Both dates are always needed, so the pickers offer no check box for leaving a date
            // empty.
            ctlDateLoan.ShowCheckBox = false;
            ctlDateDue.ShowCheckBox = false;

            ctlBankLoan.RegisterCheckedChanged(OnCheckBankLoanChanged);
            ctlGuarantors.RegisterCheckedChanged(OnCheckGuarantorsChanged);

            //something we need to do to get the label to stay visible when screen enlarged
            ctlBankLoan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            ctlButtonEdit = CreateToolButton("Edit", "Edit", ExtDesk_Icon.account_actions16, OnClickEdit);
            ButtonLoanPayment = CreateToolButton("Loan Payment", null, ExtDesk_Icon.cheque16, OnClickLoanPayment);
            ButtonBankLoan = CreateToolButton("Bank Loan", null, ExtDesk_Icon.piggybank16, OnClickBankLoan);
            ButtonGuarantors = CreateToolButton("Guarantors", null, ExtDesk_Icon.customers16, OnClickGuarantors);

            if (sqltable.dtable.ActiveRowCount == 0)
            {
                ButtonLoanPayment.Enabled = false;

            }
            //special case on new route
            int intTotalRows = sqltable.dtable.Rows.Count;
            // Rows.Count also counts deleted rows, unlike ActiveRowCount above, so this block only
            // runs when the table holds no rows at all, as on a brand new lender; all three action
            // buttons stay off until a row exists.
            if (intTotalRows == 0)
            {
                ButtonLoanPayment.Enabled = false;
                ButtonBankLoan.Enabled = false;
                ButtonGuarantors.Enabled = false;

            }

            if (ctlGuarantors.Checked) ButtonGuarantors.Enabled = true;

            if (sqlloan.LoanId.Data > 0) ButtonBankLoan.Enabled = false;

            // Users without financial update rights get the panel read-only whatever else was set
            // above.
            if (!context.global.AllowUpdate_Financial)
                PanelEdit.DisableEditOperations();
        }

        public override void PrepareTable()
        {
            // The base class table is cast once here so the rest of the panel can use the typed
            // loan fields.
            sqlloan = (TrlCore_SqlTable_Loan)sqltable;
        }
        public override void SetPanelData()
        {
            SetPanelData_Prolog();
            try
            {
                //common data
                if (sqlloan.dtable.Rows.Count > 0)
                {
                    // A positive LoanId marks a row already stored in the database; zero or
                    // negative marks a new row not yet applied, which stays editable and keeps the
                    // Edit button off.
                    if (sqlloan.LoanId.Data > 0)
                    {
                        PanelEdit.DisableEditOperations();
                        ctlButtonEdit.Enabled = true;
                        ButtonLoanPayment.Enabled = true;

                        // These flags record the read-only state each control should go back to,
                        // so a later EnableEditOperations from the Edit button unlocks these
                        // fields even though the saved loan is shown locked here.
                        ctlDateLoan.ReadOnlySettingBeforeDisableEdit = false;
                        ctlAmount.ReadOnlySettingBeforeDisableEdit = false;
                        ctlCheckNumber.ReadOnlySettingBeforeDisableEdit = false;
                        ctlDateDue.ReadOnlySettingBeforeDisableEdit = false;
                        ctlInterestRate.ReadOnlySettingBeforeDisableEdit = false;
                        ctlElection.Enabled=false;
                        ctlBankLoan.Enabled = false;
                        ctlDescription.ReadOnlySettingBeforeDisableEdit = false;

                    }
                    else
                    {
                        ctlDateLoan.ReadOnlySettingBeforeDisableEdit = false;
                        ctlAmount.ReadOnlySettingBeforeDisableEdit = false;
                        ctlCheckNumber.ReadOnlySettingBeforeDisableEdit = false;
                        ctlDateDue.ReadOnlySettingBeforeDisableEdit = false;
                        ctlInterestRate.ReadOnlySettingBeforeDisableEdit = false;
                        ctlElection.Enabled = true;
                        ctlBankLoan.Enabled = true;
                        ctlDescription.ReadOnlySettingBeforeDisableEdit = false;
                        PanelEdit.EnableEditOperations();
                        ctlButtonEdit.Enabled = false;


                        ButtonBankLoan.Enabled = true;


                        // The true values set here are written after EnableEditOperations has
                        // already run, so they only take effect the next time
                        // DisableEditOperations runs and later restores the state; the false
                        // values above are what EnableEditOperations sees.
                        ctlDateLoan.ReadOnlySettingBeforeDisableEdit = true;
                        ctlAmount.ReadOnlySettingBeforeDisableEdit = true;
                        ctlCheckNumber.ReadOnlySettingBeforeDisableEdit = true;
                        ctlDateDue.ReadOnlySettingBeforeDisableEdit = true;
                        ctlInterestRate.ReadOnlySettingBeforeDisableEdit = true;
                        ctlElection.Enabled = true;
                        ctlBankLoan.Enabled = true;
                        ctlDescription.ReadOnlySettingBeforeDisableEdit = true;
                    }
                }
                // Button states below only apply when an owner lender is set; for a new lender the
                // states from PreparePanel stay as they are.
                if (DescintegerOwnerKey.Data > 0)
                {
                    ButtonGuarantors.Enabled = false;
                    if (sqlloan.Guarantors.Data) ButtonGuarantors.Enabled = true; else ButtonGuarantors.Enabled = false;
                    //no longer can change guarantors status elsewhere

                    if (HasLoanPayments() || HasLoanGuarantors())
                        ctlToolDelete.Enabled = false;
                    else
                        ctlToolDelete.Enabled = true;

                    if (sqlloan.Deposited.Data)
                        ctlToolDelete.Enabled = false;

                    ButtonBankLoan.Enabled = false;

                    // A later line overrides this one: the Bank Loan button ends up following the
                    // Bank Loan check box alone.
                    if (sqlloan.LoanId.Data > 0) ButtonBankLoan.Enabled = false;
                    if (!ctlBankLoan.Checked) ButtonBankLoan.Enabled = false; else ButtonBankLoan.Enabled = true;
                    // Payments are only offered while the lender card has no unsaved bound
                    // changes, since the payment handler applies the lender card first and needs a
                    // stored loan.
                    ButtonLoanPayment.Enabled = !FormCardLender.BoundControlsUpdated;
                }
            }
            finally
            {
                SetPanelData_Epilog();
            }
        }

        public void SpecifyAdditionalTables(TrlCore_SqlTable_Lender sqllender)
        {
            this.sqllender = sqllender;
        }

        #endregion Actions______________________________________________________
    }
}
