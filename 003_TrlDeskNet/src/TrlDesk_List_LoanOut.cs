using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;


namespace TrlDeskNet
{
    /// <summary>
    /// A C# class for a window that displays the TrlCore_SqlTable_LoanOut database table in a Windows form.
    /// </summary>
    public class TrlDesk_List_LoanOut : TrlDesk_Panel_List
    {
        /**************************************************************************/
        // Private variables

        private TrlCore_SqlTable_LoanOut sqlloanout;


        /**************************************************************************/
        // Constructors

        public TrlDesk_List_LoanOut(TrlCore_Context context) 
            : base(context)
        {

            // Set key variables

            this.ShowSummary_All = true;                    // Summarize all columns, even if derived type

            // This enables the internal File submenu that PrepareMenu_File fills for developers.
            this.EnableMenuFileInternal = true;

            // Export follows the user's global permission.
            this.AllowExport = context.global.AllowExport;  // This window can export


            // Create the SQL table object that will hold the data, and initialize it

            sqlloanout = new TrlCore_SqlTable_LoanOut(context);

            // The alias is used as given to designate the SQL data.
            sqlloanout.TableNameAs = "TB045749";     // Designate the SQL data
            
            // The voter join supplies the borrower name columns.
            sqlloanout.Join_Voter();

            // The period dates are fixed, not entered by a user. They match the demonstration
            // data: the 8/1/2002 payment, the 7/15/2002 loan and the 9/30/2002 forgiveness all
            // fall in July 1 to September 30, 2002.
            sqlloanout.datetimePeriodStart = new DateTime(2002, 7, 1);      // Simulate the user entering 7/1/2002 as "Jurisdiction Data Period Begin Date"
            sqlloanout.datetimePeriodEnd = new DateTime(2002, 9, 30);       // Simulate the user entering 9/30/2002 as "Jurisdiction Data Period End Date"
            // The period dates must be set before UpdateDerivations, which builds the "ThisPeriod"
            // columns from them.
            sqlloanout.UpdateDerivations();

            // This derivation is assigned after UpdateDerivations, so that call does not replace
            // it.
            sqlloanout.AllLoansAmountYearThruPeriodEnd.Derivation = sqlloanout.GetDerivation_AllLoansAmountYearThruPeriodEnd();


            // Pass the sqltable to the base class

            this.sqltable = sqlloanout;

            this.TreeNodeImage = ExtDesk_Icon.bank_outgoing16;

            this.LaunchTitle = "Loan Out List";
            this.LaunchProgressMessage = "Preparing loan out list...";
        }
        
        
        /**************************************************************************/
        // Class methods

        /// <summary>
        /// Perform New button action
        /// </summary>
        public override void ActionOpenNew()
        {
        }
        

        /// <summary>
        /// Launches the list window
        /// </summary>
        /// <param name="sender">Object requesting the launching of this form</param>
        public static void Launch(object sender, EventArgs eventargs)
        {
            // Declare and define variables

            TrlCore_Context context = (TrlCore_Context)sender.GetContext();     // establish the working context


            // Launch this form
            
            TrlDesk_List_LoanOut form = new TrlDesk_List_LoanOut(context);

            // The sender must be an ExtDesk_Form, or the cast throws.
            form.formCreator = (ExtDesk_Form) sender;

            form.LaunchAsMDIForm();
        }


        /// <summary>
        /// Onclick event that creates the test data for use with the California Loan Amendment demonstration.
        /// </summary>
        public void OnClick_CreateCaliforniaTestData(object sender, EventArgs eventargs)
        {
            // Declare local variables

            TrlCore_SqlTable_LoanOut        sqlloanoutout;
            // Three separate table objects are used, so each record's generated IDs can be read
            // back for the next insert.
            TrlCore_SqlTable_LoanReceipt    sqlloanreceipt;
            TrlCore_SqlTable_Transaction    sqltransaction;

            // This holds the user's answer to the confirmation prompt.
            DialogResult dialogresult;

            // The connection starts as null. BeginAuditTran fills it in, and every insert passes
            // it so that all rows share one transaction.
            ExtCore_SqlConn sqlconn = null;     // So can provide the database connection via Begin and End tran, but do normal "is the command built good" processing


            // Make sure the user intends this, then create the test data

            dialogresult = ExtDesk_MessageBox.VerifyIntent(this, "This routine will create the \"Loans to Others\" test data.  Do you wish to proceed?");

            // Any answer other than OK leaves before anything is read or written.
            if (dialogresult != DialogResult.OK) return;                                       // Leave if the operator does not wish to create the test data



            // Select the tables' data

            sqlloanoutout = new TrlCore_SqlTable_LoanOut(context);
            // Each table is selected before the inserts; SqlInitialize and SqlInsert then work on
            // these objects.
            sqlloanoutout.SelectAll();
            sqlloanreceipt = new TrlCore_SqlTable_LoanReceipt(context);
            sqlloanreceipt.SelectAll();
            sqltransaction = new TrlCore_SqlTable_Transaction(context);
            sqltransaction.SelectAll();



            // Create test data for Transaction, Loan Out, and Loan Receipt SQL tables

            sqlloanoutout.BeginAuditTran(ref sqlconn, 0, 0, "Create California test data");     // Access the database through a transaction


            // SqlInitialize clears the previous record's values, so fields not set below do not
            // carry over.
            sqltransaction.SqlInitialize();

            // The hard-coded IDs assume the demonstration database already holds these lookup
            // rows, as the trailing names indicate.
            sqltransaction.AccountFecTypeId.Data = 1;       // "Non-FEC Reportable Transaction"
            sqltransaction.AccountId.Data        = 1;       // "New Schools Committee"

            sqltransaction.CheckNumber.Text    = "00001";
            sqltransaction.Cleared.Data        = true;
            sqltransaction.Date.                 Data  = new DateTime(2001, 12, 31);
            sqltransaction.Memo.Text           = "Loan provided";
            sqltransaction.Payee.Text          = "Harlow for State Assembly";
            sqltransaction.PaymentAmount.      Data  = 2500.00M;
            sqltransaction.TransactionTypeId.  Data  = 2;                               // "Loan Out"

            // The transaction is inserted first, because the loan below copies its TransactionId.
            sqltransaction.SqlInsert(sqlconn);


            // Create the Loan Out

            sqlloanoutout.SqlInitialize();

            sqlloanoutout.AccountId.Data       = 1;         // "New Schools Committee"
            sqlloanoutout.Amount.Data          = 2500.00M;
            // The balance is 0 because this 2,500 loan is fully repaid by the 8/1/2002 receipt
            // below.
            sqlloanoutout.Balance.Data         = 0.00M;
            // The loan's check number is copied from its transaction, so the two records match.
            sqlloanoutout.CheckNumber.Text     = sqltransaction.CheckNumber.Text;
            sqlloanoutout.CommitteeId.Data     = 1;         // "New Schools Committee"
            sqlloanoutout.Date.  Data          = new DateTime(2001, 12, 31);
            sqlloanoutout.DateDue.Data         = new DateTime(2002, 12, 31);
            sqlloanoutout.Description.Text     = "Note";
            sqlloanoutout.ElectionId.Data      = 4;         // "General 2002"
            // At 7% of the 2,500 principal, the interest is 175, the AmountInterest on the receipt
            // below.
            sqlloanoutout.InterestRate.Data    = 7.00M;
            sqlloanoutout.VoterId.Data         = 11;
            // TransactionId is read after the transaction's SqlInsert, so this must stay after
            // that insert.
            sqlloanoutout.TransactionId.Data   = sqltransaction.TransactionId.Data;

            // The loan must be inserted before its receipt, because the receipt references
            // LoanOutId.
            sqlloanoutout.SqlInsert(sqlconn); 


            // Create the Loan Payment

            sqlloanreceipt.SqlInitialize();
            sqlloanreceipt.DepositAccountId.Data   = 1;                                 // "New Schools Committee"
            sqlloanreceipt.VoterId.Data            = 11;
            sqlloanreceipt.AmountInterest.Data     = 175.00M;
            sqlloanreceipt.AmountPrincipal.Data    = 2500.00M;
            // The total is 175 + 2,500 = 2,675.
            sqlloanreceipt.AmountTotal.Data        = sqlloanreceipt.AmountInterest.Data + sqlloanreceipt.AmountPrincipal.Data;
            sqlloanreceipt.CheckNumber.Text        = "010246";
            sqlloanreceipt.CommitteeId.Data        = 1;                                 // "New Schools Committee"
            sqlloanreceipt.Date.Data               = new DateTime(2002, 8, 1);
            sqlloanreceipt.Description.Text        = "Loan payment";
            sqlloanreceipt.Forgiven.Data           = false;
            // This links the receipt to the loan inserted just above.
            sqlloanreceipt.LoanOutId.Data          = sqlloanoutout.LoanOutId.Data;

            sqlloanreceipt.SqlInsert(sqlconn);





            // Create test data for Transaction, Loan Out, and Loan Receipt SQL tables

            sqltransaction.SqlInitialize();

            sqltransaction.AccountFecTypeId.Data = 1;       // "Non-FEC Reportable Transaction"
            sqltransaction.AccountId.Data        = 1;       // "New Schools Committee"

            // This second loan of 500 is later forgiven in full, which gives it a balance of 0.
            sqltransaction.CheckNumber.Text    = "00002";
            sqltransaction.Cleared.Data        = true;
            sqltransaction.Date.                 Data  = new DateTime(2001, 12, 31);
            sqltransaction.Memo.Text           = "Loan provided";
            // The payee and VoterId 12 name the same borrower.
            sqltransaction.Payee.Text          = "Committee for New Schools";
            sqltransaction.PaymentAmount.      Data  = 500.00M;
            sqltransaction.TransactionTypeId.  Data  = 2;                               // "Loan Out"

            sqltransaction.SqlInsert(sqlconn);


            // Create the Loan Out

            sqlloanoutout.SqlInitialize();

            sqlloanoutout.AccountId.Data       = 1;         // "New Schools Committee"
            sqlloanoutout.Amount.Data          = 500.00M;
            sqlloanoutout.Balance.Data         = 0.00M;
            sqlloanoutout.CheckNumber.Text     = sqltransaction.CheckNumber.Text;
            sqlloanoutout.CommitteeId.Data     = 1;         // "New Schools Committee"
            sqlloanoutout.Date.  Data          = new DateTime(2001, 12, 31);
            sqlloanoutout.DateDue.Data         = new DateTime(2003, 1, 1);
            sqlloanoutout.Description.Text     = "Note";
            sqlloanoutout.ElectionId.Data      = 4;         // "General 2002"
            sqlloanoutout.InterestRate.Data    = 7.00M;
            sqlloanoutout.VoterId.Data         = 12;        // "Committee for New Schools"
            sqlloanoutout.TransactionId.Data   = sqltransaction.TransactionId.Data;

            sqlloanoutout.SqlInsert(sqlconn);



            // Create the Loan Payment (forgiven)

            sqlloanreceipt.SqlInitialize();
            sqlloanreceipt.DepositAccountId.Data   = 1;                                 // "New Schools Committee"
            sqlloanreceipt.VoterId.Data            = 12;                                // "Committee for New Schools"
            // No interest is received on a forgiven loan, so the total equals the 500 principal.
            sqlloanreceipt.AmountInterest.Data     = 0;
            sqlloanreceipt.AmountPrincipal.Data    = 500.00M;
            sqlloanreceipt.AmountTotal.Data        = sqlloanreceipt.AmountInterest.Data + sqlloanreceipt.AmountPrincipal.Data;
            sqlloanreceipt.CheckNumber.Text        = "";                                // It's an in-kind forgiveness, not an actual receipt
            sqlloanreceipt.CommitteeId.Data        = 1;                                 // "New Schools Committee"
            // The forgiveness date is the last day of the fixed period, September 30, 2002.
            sqlloanreceipt.Date.Data               = new DateTime(2002, 9, 30);
            sqlloanreceipt.Description.Text        = "Loan payment";
            // Forgiven=true puts this 500 under Principal Forgiven, not Principal Receipts.
            sqlloanreceipt.Forgiven.Data           = true;
            sqlloanreceipt.LoanOutId.Data          = sqlloanoutout.LoanOutId.Data;

            sqlloanreceipt.SqlInsert(sqlconn);




            // Create test data for Transaction, Loan Out, and Loan Receipt SQL tables

            sqltransaction.SqlInitialize();

            sqltransaction.AccountFecTypeId.Data = 1;       // "Non-FEC Reportable Transaction"
            sqltransaction.AccountId.Data        = 1;       // "New Schools Committee"

            // This third loan is made inside the period and has no receipt.
            sqltransaction.CheckNumber.Text    = "00003";
            sqltransaction.Cleared.Data        = true;
            sqltransaction.Date.                 Data  = new DateTime(2002, 7, 15);
            sqltransaction.Memo.Text           = "Loan provided";
            sqltransaction.Payee.Text          = "Committee for New Schools";
            sqltransaction.PaymentAmount.      Data  = 500.00M;
            sqltransaction.TransactionTypeId.  Data  = 2;                               // "Loan Out"

            sqltransaction.SqlInsert(sqlconn);


            // Create the Loan Out

            sqlloanoutout.SqlInitialize();

            sqlloanoutout.AccountId.Data       = 1;         // "New Schools Committee"
            sqlloanoutout.Amount.Data          = 500.00M;
            // The balance stays at the full 500 because no receipt is recorded for this loan.
            sqlloanoutout.Balance.Data         = 500.00M;
            sqlloanoutout.CheckNumber.Text     = sqltransaction.CheckNumber.Text;
            sqlloanoutout.CommitteeId.Data     = 1;         // "New Schools Committee"
            sqlloanoutout.Date.  Data          = new DateTime(2002, 7, 15);
            sqlloanoutout.DateDue.Data         = new DateTime(2003, 1, 1);
            sqlloanoutout.Description.Text     = "Note";
            sqlloanoutout.ElectionId.Data      = 4;         // "General 2002"
            sqlloanoutout.InterestRate.Data    = 7.00M;
            sqlloanoutout.VoterId.Data         = 12;        // "Committee for New Schools"
            sqlloanoutout.TransactionId.Data   = sqltransaction.TransactionId.Data;

            sqlloanoutout.SqlInsert(sqlconn);






            // End database connection

            sqlloanoutout.CommitAuditTran(ref sqlconn);





            // Successful completion

            ExtCore_Util.DisplayResult(this.context, this, "California test data created");
        }


        /// <summary>
        /// Prepares the controls for the window creation
        /// </summary>
        /// <param name="panel">The panel object being prepared</param>
        /// <param name="layout">The layout object used to arrange the controls in the panel</param>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // This sets the window title; the grid caption is set in SetHeading.
            SetWindowTitle("Loans Made to Others");

            
            // Disable the New button if the user is not privileged to update/create

            if (!context.global.AllowUpdate_Financial) DisableNewButton();
        }


        /// <summary>
        /// Populates the Edit menu function
        /// </summary>
        /// <param name="menuedit">Pointer to the Edit menu object to populate</param>
        /// <param name="menueditinternalsi">Pointer to the Internal subitem menu object</param>
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }


        /// <summary>
        /// Populates the File menu function
        /// </summary>
        /// <param name="menufile">Pointer to the File menu object to populate</param>
        /// <param name="menufileinternalsi">Pointer to the Internal subitem menu object</param>
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            // Create window-specific functionality

            if (context.global.Developer) menufileinternalsi.Add("[Internal] Create California Test Data", new EventHandler(this.OnClick_CreateCaliforniaTestData));
        }
        

        /// <summary>
        /// This function constructs the grid's column structure.
        /// </summary>
        public override void SetHeading()
        {
            // Declare the title for the DataGridViewEx

            DataGridUnit.SetCaptionText("Loans Made to Others");


            // Delete all previous columns

            DeleteAllColumns();
            
            // Each column must have its field selected in SetSqlSelect.
            CreateLinkColumn(sqlloanout.LoanOutId, "Loan to Other ID", 50);

            CreateLinkColumn(sqlloanout.sqlvoter.ContactId, "Voter ID", 5);
            CreateLinkColumn(sqlloanout.sqlvoter.LastName, "Last Name", 125);
            CreateLinkColumn(sqlloanout.sqlvoter.FirstName, "First Name", 125);
            CreateLinkColumn(sqlloanout.sqlvoter.MiddleName, "Middle Name", 125);

            CreateTextBoxColumn_Date(sqlloanout.Date, "Loan Date");
            CreateTextBoxColumn_Date(sqlloanout.DateDue, "Date Due");

            // Each ActivateSummary_Total totals the column created just before it.
            CreateTextBoxColumn_Format2(sqlloanout.Amount, "Loan Amount", 80);
            ActivateSummary_Total();
            
            CreateTextBoxColumn_Format2(sqlloanout.PrincipalReceipts, "Principal Receipts", 80);
            ActivateSummary_Total();

            CreateTextBoxColumn_Format2(sqlloanout.PrincipalForgiven, "Principal Forgiven", 80);
            ActivateSummary_Total();

            CreateTextBoxColumn_Format2(sqlloanout.InterestReceipts, "Interest Receipts", 80);
            ActivateSummary_Total();

            CreateTextBoxColumn_Format2(sqlloanout.Balance, "Loan Balance", 80);
            ActivateSummary_Total();


            // Period columns
            
            CreateTextBoxColumn_Format2(sqlloanout.PrincipalReceiptsThisPeriod, "Period Principal Receipts", 80);
            // These period totals depend on the period dates and derivations set in the
            // constructor.
            ActivateSummary_Total();

            CreateTextBoxColumn_Format2(sqlloanout.PrincipalForgivenThisPeriod, "Period Principal Forgiven", 80);
            ActivateSummary_Total();

            CreateTextBoxColumn_Format2(sqlloanout.InterestReceiptsThisPeriod, "Period Interest Receipts", 80);
            ActivateSummary_Total();
        }
        
        
        /// <summary>
        /// Set SQL select statement columns that provide the data for this window's form
        /// </summary>
        public override void SetSqlSelect()
        {
            // The derived period fields must be selected here for the period columns to have data.
            SelectColumn(sqlloanout.LoanOutId);
            SelectColumn(sqlloanout.Date);
            SelectColumn(sqlloanout.DateDue);
            SelectColumn(sqlloanout.Amount);
            SelectColumn(sqlloanout.PrincipalReceipts);
            SelectColumn(sqlloanout.PrincipalForgiven);
            SelectColumn(sqlloanout.InterestReceipts);
            SelectColumn(sqlloanout.Balance);
            SelectColumn(sqlloanout.PrincipalReceiptsThisPeriod);
            SelectColumn(sqlloanout.PrincipalForgivenThisPeriod);
            SelectColumn(sqlloanout.InterestReceiptsThisPeriod);
            SelectColumn(sqlloanout.sqlvoter.ContactId);
            SelectColumn(sqlloanout.sqlvoter.FirstName);
            SelectColumn(sqlloanout.sqlvoter.MiddleName);
            SelectColumn(sqlloanout.sqlvoter.LastName);
        }
    }

}
