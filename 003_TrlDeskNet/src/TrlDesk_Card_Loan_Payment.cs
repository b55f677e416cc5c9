/*
 * Shows one loan's payments to a lender. The lender summary is copied from the lender card and the
 * loan details come from sqlloan, all read-only, with an editable payment grid on a tab. Read
 * loads the loan and its payment rows in one SQL group, and sets sqlloan.RecordID, which links the
 * grid to the loan. On save, Update_After lets the grid write its rows, recomputes the loan
 * balance from paid principal, deletes the transactions of removed payments, and then inserts or
 * updates one transaction per payment row. The sqlloanpayment table is handed to the grid, so both
 * work on the same rows and current-row data.
 */
using System.Data;
using System.Windows.Forms;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Card_Loan_Payment : TrlDesk_Panel_Card
    {
        //
        //Loan Payment Card
        //
        TrlCore_SqlTable_Loan sqlloan;
        /// <summary>
        /// Holds the payment rows for the current loan; it is bound to the grid and walked row by
        /// row by both update methods.
        /// </summary>
        TrlCore_SqlTable_LoanPayment sqlloanpayment;
        /// <summary>
        /// Used to insert, update and delete the transaction record that mirrors each loan payment.
        /// </summary>
        TrlCore_SqlTable_Transaction sqltransaction;

        /// <summary>
        /// Working totals, recomputed from zero on every Update_LoanBalance call.
        /// </summary>
        decimal DecBalance;
        decimal DecPaidPrincipal;

        ExtDesk_GroupBox ctlGpLender;
        ExtDesk_GroupBox ctlGpLoan;

        ExtDesk_TabPage ctlTabPage;

        ExtDesk_TextBox ctlTbLenderAddress1;
        ExtDesk_TextBox ctlTbLenderAddress2;
        ExtDesk_TextBox ctlTbLenderName;
        ExtDesk_TextBox ctlTbLenderPhone;
        ExtDesk_TextBox ctlTbLenderZipCode;
        ExtDesk_TextBox ctlTbLoanAmount;
        ExtDesk_TextBox ctlTbLoanBalance;
        ExtDesk_TextBox ctlTbLoanDate;
        ExtDesk_TextBox ctlTbLoanDescription;
        ExtDesk_TextBox ctlTbLoanPayments;

        /// <summary>
        /// Must be set before PrepareControls runs, because the title and lender fields are read
        /// from this card's controls.
        /// </summary>
        public TrlDesk_Card_Lender FormCardLender;
        public TrlDesk_GridPanel_Loan ctlLoans;
        TrlDesk_GridPanel_LoanPayment ctlLoanPayments;

        //
        //Constructor
        //
        public TrlDesk_Card_Loan_Payment(TrlCore_Context context, ExtDesk_Panel_Form panelformCreator) : base(context, panelformCreator)
        {
            //  
            //  Specify window and it's attributes
            //  
            this.sqlloan = new TrlCore_SqlTable_Loan(base.context);
            this.sqlloanpayment = new TrlCore_SqlTable_LoanPayment(base.context);
            this.sqltransaction = new TrlCore_SqlTable_Transaction(base.context, true);

            this.WindowId = 52058;
            this.WindowPreferenceVersion = 1;

            this.IncludeTabControl = true;

            this.ShowSaveButton = true;
            this.ShowCancelButton = true;
            this.ShowSaveAndCloseButton = true;

            // Makes the loan the card's primary table, so the standard read, apply and update
            // paths act on the loan record.
            this.sqltable = this.sqlloan;
        }

        //
        //  Actions
        //
        public override void ActionApply()
        {
            
            this.ctlLoanPayments.ctlToolNew.Enabled = true;
            StandardApply();
        }

        public override void ActionUpdate()
        {
            StandardUpdate();
        }
        public override string GetTransactionDescription()
        {
            string result;
            // For example, a new record gives "Create Loan Payment" and an existing one gives
            // "Update Loan Payment".
            if (this.CreateNewFlag == true) result = "Create ";
            else result = "Update ";

            result += "Loan Payment";

            return result;
        }
        /// <summary>
        /// Callback registered with the payment grid, so that grid edits mark the card as changed
        /// and the button states are recomputed.
        /// </summary>
        public void OnUpdate()
        {
            this.BoundControlsUpdated = true;
            this.SetControlButtonsEnableState();
        }
        //
        //PrepareControls
        //
        //This is the definition of the screen's appearance.  Most of your code should go
        //in this section where you define your control's type, text, size, position, tab index,
        //styles, and add list values.
        //
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            //
            //Local Variables
            //
            //Set up the close button call back to OnClickCancel()
            this.MenuButton_File.Add("Cancel", OnClickCancel);

            // Builds the display name from the lender's company, first and last names. Company
            // "Acme" with first "Ann" gives "Acme (Ann)", company "Acme" with last "Lee" gives
            // "Acme (Lee)", and first "Ann" with last "Lee" and no company gives "Ann Lee". A
            // company alone keeps a trailing space.
            string lendername = "";

            if (this.FormCardLender.ctlCompanyName.Text != "") lendername = this.FormCardLender.ctlCompanyName.Text + " ";

            if (this.FormCardLender.ctlFirstName.Text != "" && this.FormCardLender.ctlCompanyName.Text != "" && this.FormCardLender.ctlLastName.Text == "") lendername = lendername + "(" + this.FormCardLender.ctlFirstName.Text + ")";
            else if (this.FormCardLender.ctlFirstName.Text != "" && this.FormCardLender.ctlCompanyName.Text != "" && this.FormCardLender.ctlLastName.Text != "") lendername = lendername + "(" + this.FormCardLender.ctlFirstName.Text + " ";
            else if (this.FormCardLender.ctlFirstName.Text != "") lendername = lendername + this.FormCardLender.ctlFirstName.Text + " ";

            if (this.FormCardLender.ctlLastName.Text != "" && this.FormCardLender.ctlCompanyName.Text != "" && this.FormCardLender.ctlFirstName.Text == "") lendername = lendername + "(" + this.FormCardLender.ctlLastName.Text + ")";
            else if (this.FormCardLender.ctlLastName.Text != "" && this.FormCardLender.ctlCompanyName.Text != "" && this.FormCardLender.ctlFirstName.ToString() != "") lendername = lendername + this.FormCardLender.ctlLastName.Text + ")";
            else if (this.FormCardLender.ctlLastName.Text != "") lendername = lendername + this.FormCardLender.ctlLastName.Text;

            // The window title uses the same composed lender name that is shown in the Lender
            // field.
            this.Text = "Payment to " + lendername;

            //
            //Layout
            //
            layout.EventHandler_Activity = ActionActivity;
            layout.OpenSection();
            {
                layout.OpenColumn();
                {
                    this.ctlGpLender = layout.OpenGroup("Lender Information");
                    {
                        this.ctlTbLenderName = layout.CreateTextBox("Lender", 165, 165);
                        this.ctlTbLenderAddress1 = layout.CreateTextBox("Address", 165, 165);
                        this.ctlTbLenderAddress2 = layout.CreateTextBox("", 165, 165);
                        this.ctlTbLenderZipCode = layout.CreateTextBox("Zip Code", 165, 165);
                        this.ctlTbLenderPhone = layout.CreateTextBox("Phone", 165, 165);

                        this.ctlTbLenderName.Text = lendername;
                        // The lender fields are plain copies of the lender card's current text,
                        // not bound to any table.
                        this.ctlTbLenderAddress1.Text = this.FormCardLender.ctlTbStreet.Text;
                        this.ctlTbLenderAddress2.Text = this.FormCardLender.ctlTbStreet2.Text;
                        this.ctlTbLenderZipCode.Text = this.FormCardLender.ctlTbZipCode.Text;
                        this.ctlTbLenderPhone.Text = this.FormCardLender.ctlTbPhone.Text;
                    }
                    layout.CloseGroup();
                }
                layout.CloseColumn();

                // The 88-pixel gap between columns is matched below, where both groups are widened
                // by the same 88.
                layout.x = layout.x + 88;//blank panel to sepearte columns.
                
                layout.OpenColumn();
                {
                    this.ctlGpLoan = layout.OpenGroup("Loan Information");
                    {
                        // The loan fields are created from sqlloan columns, unlike the lender
                        // boxes, which are filled by hand above.
                        this.ctlTbLoanDate = layout.CreateTextBox("Date", 100, sqlloan.Date);
                        this.ctlTbLoanAmount = layout.CreateTextBox("Amount", 100, sqlloan.Amount);
                        this.ctlTbLoanDescription = layout.CreateTextBox("Description", 165, sqlloan.Description);
                        this.ctlTbLoanBalance = layout.CreateTextBox("Balance", 100, sqlloan.Balance);
                        this.ctlTbLoanPayments = layout.CreateTextBox("Payments Made", 100, 100);
                        // Shows the count of payment rows loaded when the controls were built.
                        // Update_LoanBalance refreshes it after a save that changes the balance.
                        this.ctlTbLoanPayments.Text = this.sqlloanpayment.dtable.Rows.Count.ToString();
                    }
                    layout.CloseGroup();
                }
                layout.CloseColumn();

                layout.CloseSection();
            }
            //
            //Prepare Tab TabPage
            //
            this.ctlTabPage = base.CreateTabPage("Loan Payments");
            {
                this.ctlLoanPayments = new TrlDesk_GridPanel_LoanPayment(base.context);
                this.ctlTabPage.PlacePanel(ctlLoanPayments);
                
                
                // Binds the grid to sqlloanpayment, linking LoanId to sqlloan.RecordID; Read sets
                // that ID from the loaded loan.
                this.ctlLoanPayments.SpecifyTable(this.sqlloanpayment, this.sqlloanpayment.LoanId, this.sqlloan.RecordID);
                this.ctlLoanPayments.SpecifyParentForm(this.formContainer);

                // Back-reference that gives the grid access to this card.
                this.ctlLoanPayments.FormCardLoanPayment = this;

                //  Common Fields
                this.ctlLoanPayments.AllowExport = context.global.AllowExport;

                ctlLoanPayments.RegisterUpdate(OnUpdate);
                //Lauch Grid
                ctlLoanPayments.Launch();
            }

            // Equalizes the two group heights first, then widens both by the column gap so they
            // span the added space.
            layout.SyncHeights(this.ctlGpLoan, this.ctlGpLender);
            this.ctlGpLoan.Width = this.ctlGpLoan.Width + 88;
            this.ctlGpLender.Width = this.ctlGpLender.Width + 88;

            //Control Properties
            this.ctlTbLenderName.ReadOnly = true;
            // Every summary field is read-only; only the payment grid accepts edits on this card.
            this.ctlTbLenderAddress1.ReadOnly = true;
            this.ctlTbLenderAddress2.ReadOnly = true;
            this.ctlTbLenderZipCode.ReadOnly = true;
            this.ctlTbLenderPhone.ReadOnly = true;

            this.ctlTbLoanDate.ReadOnly = true;
            this.ctlTbLoanAmount.ReadOnly = true;
            this.ctlTbLoanDescription.ReadOnly = true;
            this.ctlTbLoanBalance.ReadOnly = true;
            this.ctlTbLoanPayments.ReadOnly = true;

        }
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
        }
        //
        //Read
        // Recieves:    RecordId
        // Returns:     TrueFalse (TRUE for Record not Found)

        public override int Read(int intId)
        {

            // Both tables get a data table before any ID check, so a new record (intId 0) still
            // has empty tables for the grid and the payment count.
            sqlloan.SelectAll();
            sqlloan.CreateDataTable();

            sqlloanpayment.SelectAll();
            sqlloanpayment.CreateDataTable();


            // An ID of 0 means a new loan: nothing is read, and 0 is returned as "found".
            if (intId == 0)
            {
                RefreshPeriodSettings();
                return 0;
            }
            //
            //Read from Database
            //
            int tfno;
            SqlGroupOpen();
            {
                // One integer parameter is shared by both reads in the group: the loan's ID and
                // the loan ID for its payment rows.
                ExtCore_SqlParm tfid = SqlGroupAddParm_Integer(intId);

                SqlGroupRead(sqlloan, sqlloan.SelectID_New(tfid));
                SqlGroupRead(sqlloanpayment, sqlloanpayment.SelectRowsForLoan(tfid));

                

            }
            SqlGroupClose();
            // Takes RecordID from the loaded row's LoanId; the grid link, the loan update and the
            // payment save all key on it.
            sqlloan.RecordID = sqlloan.LoanId.Data;
            tfno = 0;

            //
            //Verify record exists
            //

            if (sqlloan.dtable.Rows.Count == 0)
            {
                MessageBox.Show("Loan number " + intId + " not found.");
                // Nonzero signals "record not found", per the header convention above.
                tfno = 1;
            }
            return tfno;
        }
        public override void Update_After(ExtCore_SqlConn sqlconn)
        {
            // Order matters: the grid writes its rows first, so the balance below sums the saved
            // payments and the transaction pass sees the saved payment IDs.
            this.ctlLoanPayments.Update(sqlconn, this.sqlloan.RecordID);

            this.Update_LoanBalance(sqlconn);

            // The grid collects the transaction IDs of payments removed from it; those
            // transactions are deleted here on the same connection.
            if (this.ctlLoanPayments.AryTransDeleted.Count != 0)
            {
                foreach (int deletetransid in this.ctlLoanPayments.AryTransDeleted)
                {
                    this.sqltransaction.SqlDelete(sqlconn, deletetransid);
                }
            }
            this.Update_Transactions(sqlconn);
        }
        public override void Update_Before(ExtCore_SqlConn sqlconn)
        {
        }

        public void Update_LoanBalance(ExtCore_SqlConn sqlconn)
        {
            // Example: a loan Amount of 1000 with payments of 200 and 150 principal gives
            // DecPaidPrincipal 350 and DecBalance 650.
            this.DecPaidPrincipal = 0;
            this.DecBalance = 0;

            for (int indx = 0; indx < this.sqlloanpayment.dtable.Rows.Count; indx++)
            {
                // GetData loads row indx into the table's column objects, so AmountPrincipal
                // reflects that row.
                this.sqlloanpayment.GetData(indx);
                this.DecPaidPrincipal = this.DecPaidPrincipal + this.sqlloanpayment.AmountPrincipal.Data;
            }

            this.DecBalance = this.sqlloan.Amount.Data - DecPaidPrincipal;

            // The loan is written only when the computed balance differs from the stored one. The
            // balance box then shows it with two decimals and thousands separators, for example
            // "650.00".
            if (this.DecBalance != this.sqlloan.Balance.Data)
            {
                this.sqlloan.Balance.Data = this.DecBalance;
                this.sqlloan.SqlUpdate(sqlconn, this.sqlloan.RecordID);

                this.ctlTbLoanBalance.Text = this.DecBalance.ToString("n2");
                this.ctlTbLoanPayments.Text = this.sqlloanpayment.dtable.Rows.Count.ToString();
            }
          
        }
        public void Update_Transactions(ExtCore_SqlConn sqlconn)
        {
            for (int indx = 0; indx < this.sqlloanpayment.dtable.Rows.Count; indx++)
            {
                this.sqlloanpayment.GetData(indx);

                // TransactionId selects the path for each payment: 0 inserts a new transaction, a
                // positive value updates the existing one, and a negative value only shows a
                // message and skips the row.
                if (this.sqlloanpayment.TransactionId.Data == 0)
                {
                    //
                    //Create New Transaction
                    //
                    this.sqltransaction.SqlInitialize();
                    {
                        this.sqltransaction.AccountId.Data = this.sqlloanpayment.PaymentAccountId.Data;
                        this.sqltransaction.CheckNumber.Text = this.sqlloanpayment.CheckNumber.Text;
                        this.sqltransaction.Date.Data = this.sqlloanpayment.Date.Data;
                        this.sqltransaction.Memo.Text = this.sqlloanpayment.Description.Text;
                        this.sqltransaction.PaymentAmount.Data = this.sqlloanpayment.AmountTotal.Data;
                        this.sqltransaction.TransactionTypeId.Data = this.sqlloanpayment.TransactionTypeId.Data;

                        this.sqltransaction.SqlInsert(sqlconn);

                        // The identity is read on the same connection right after the insert and
                        // stored on the payment row, so the next save takes the update branch
                        // instead of inserting again.
                        this.sqlloanpayment.TransactionId.Data = (int)this.sqltransaction.GetIdentity(sqlconn);
                        this.sqlloanpayment.SqlUpdate(sqlconn, this.sqlloanpayment.LoanPaymentId.Data);
                    }
                }
                else if (this.sqlloanpayment.TransactionId.Data < 0) MessageBox.Show("The Loan Payment Transaction ID number is Less than 0, call Trail Blazer Support 555-0100");
                else if (this.sqlloanpayment.TransactionId.Data > 0)
                {
                    // Same six-field mapping as the insert branch; a change to one mapping should
                    // be mirrored in the other.
                    this.sqltransaction.AccountId.Data = this.sqlloanpayment.PaymentAccountId.Data;
                    this.sqltransaction.CheckNumber.Text = this.sqlloanpayment.CheckNumber.Text;
                    this.sqltransaction.Date.Data = this.sqlloanpayment.Date.Data;
                    this.sqltransaction.Memo.Text = this.sqlloanpayment.Description.Text;
                    this.sqltransaction.PaymentAmount.Data = this.sqlloanpayment.AmountTotal.Data;
                    this.sqltransaction.TransactionTypeId.Data = this.sqlloanpayment.TransactionTypeId.Data;

                    this.sqltransaction.SqlUpdate(sqlconn, this.sqlloanpayment.TransactionId.Data);
                }
            }
        }
    }
}
