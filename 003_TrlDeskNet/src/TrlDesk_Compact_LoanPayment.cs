/*
 * Builds a loan-payment window that shows a lender's contact details, the loan's details and a
 * grid of past payments, alongside entry fields for a payment. PrepareControls does the work: it
 * loads the payment and expenditure-type tables, composes the window title from the lender card's
 * name fields, lays out three groups and the control buttons, fills the expenditure-type combo
 * box, and then calls PrepareGrid to define the grid's columns. The lender fields are copied from
 * FormCardLender, while the loan and payment fields are bound to the columns of the sqlloan and
 * sqlloanpayment tables. Cancel closes the window through the base form and returns
 * DialogResult.Cancel.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using Janus.Windows.Schedule;
using TrlCore;



namespace TrlDeskNet
{
/**
 * <summary>Defines the TrlDesk_Compact_LoanPayment Object Class.</summary>
 */
	public class TrlDesk_Compact_LoanPayment : TrlDesk_Panel_Form
	{
      /**
       * <summary>Defines the TrlDesk_Card_Lender TrlDesk_Panel_Card.</summary>
       * 
       */
         private TrlDesk_Card_Lender FormCardLender { get; set; }

        ExtDesk_Button ctlBtApply;
        ExtDesk_Button ctlBtCancel;
        ExtDesk_Button ctlBtNew;
        ExtDesk_Button ctlBtUpdate;
        ExtDesk_Button ctlBtVoid;
        ExtDesk_CheckBox ctlCbPaymentCleared;
        ExtDesk_CheckBox ctlCbPaymentPaid;
        ExtDesk_ComboBox ctlCbPaymentExpenditureTypes;
        ExtDesk_DataGridUnit Datagridunit;
        ExtDesk_GroupBox ctlGpLender;
        ExtDesk_GroupBox ctlGpLoan;
        ExtDesk_GroupBox ctlGpPayment;
        ExtDesk_TextBox ctlTbLenderAddress1;
        ExtDesk_TextBox ctlTbLenderAddress2;
        ExtDesk_TextBox ctlTbLenderPhone;
        ExtDesk_TextBox ctlTbLenderZipCode;
        ExtDesk_TextBox ctlTbLoanAmount;
        ExtDesk_TextBox ctlTbLoanBalance;
        ExtDesk_TextBox ctlTbLoanDate;
        ExtDesk_TextBox ctlTbLoanDescription;
        ExtDesk_TextBox ctlTbLoanPayments;
        ExtDesk_TextBox ctlTbPaymentAccountBalance;
        TrlCore_SqlTable_ExpenditureType sqlexpendituretype;
        TrlCore_SqlTable_Loan sqlloan;
        TrlCore_SqlTable_LoanPayment sqlloanpayment;
        /**
        * <summary>Creates a new instance of the TrlDesk_Compact_LoanPayment Object.</summary>
        * <param name = "context" > The TrlCore_Context.</param>
        */
        public TrlDesk_Compact_LoanPayment(TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {
            // Each table wrapper gets the same context passed to the base form, but no rows are
            // read here; loading happens in PrepareControls.
            this.sqlexpendituretype = new TrlCore_SqlTable_ExpenditureType(context);
            this.sqlloan = new TrlCore_SqlTable_Loan(context);
            this.sqlloanpayment = new TrlCore_SqlTable_LoanPayment(context);

            // Sets the window id and preference version on the base form.
            base.WindowId = 51780;
            base.WindowPreferenceVersion = 1;
        }

        public void GetPanelData()
        {
        }

        public void OnClickApply(object sender, EventArgs evArgs)
        {

        }

        public void OnClickCancel(object sender, EventArgs evArgs)
        {
            // Closes this window through the base form and returns Cancel to the parent, with no
            // other change made here.
            base.ReturnToParentForm(DialogResult.Cancel);
        }

        public void OnClickUpdate(object sender, EventArgs evArgs)
        {

        }

        public void OnUpdate()
        {

        }

        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            var strName = "";

            // Both tables must be loaded before their row counts are read further down, by the
            // combo-box loop and by the last-row check.
            this.sqlloanpayment.SqlLoad();
            this.sqlexpendituretype.SqlLoad();

            // A non-empty company name starts the title, followed by a trailing space so that a
            // person's name can follow it.
            if (FormCardLender.ctlCompanyName.Text != "")
                strName = FormCardLender.ctlCompanyName.Text + " ";
            // When a company is present, the first name opens a bracket, and the bracket is closed
            // only if there is no last name; with no company, the first name is added plain with a
            // space after it.
            if ((FormCardLender.ctlFirstName.Text != "") && (FormCardLender.ctlCompanyName.Text != "") && (FormCardLender.ctlLastName.Text == ""))
                strName = strName + "(" + FormCardLender.ctlFirstName.Text + ")";
            else if ((FormCardLender.ctlFirstName.Text != "") && (FormCardLender.ctlCompanyName.Text != "") && (FormCardLender.ctlLastName.Text != ""))
                strName = strName + "(" + FormCardLender.ctlFirstName.Text + " ";
            else if ((FormCardLender.ctlFirstName.Text != ""))
                strName = strName + FormCardLender.ctlFirstName.Text + " ";

            // The last-name branches mirror the first-name ones. For company C, first F and last L
            // the title reads "C (F L)"; for company C and last L only it reads "C (L)"; for first
            // F and last L with no company it reads "F L"; for company C alone it reads "C " with
            // the trailing space.
            if ((FormCardLender.ctlLastName.Text != "") && (FormCardLender.ctlCompanyName.Text != "") && (FormCardLender.ctlFirstName.Text == ""))
                strName = strName + "(" + FormCardLender.ctlLastName.Text + ")";
            else if ((FormCardLender.ctlLastName.Text != "") && (FormCardLender.ctlCompanyName.Text != "") && (FormCardLender.ctlFirstName.ToString() != ""))
                strName = strName + (FormCardLender.ctlLastName.Text + ")");
            else if (FormCardLender.ctlLastName.Text != "")
                strName = strName + FormCardLender.ctlLastName.Text;

            Text = "Payment to " + strName;
            layout.OpenColumn();
            this.ctlGpLender = layout.OpenGroup("Lender Information");

            // The lender boxes take a copy of the card's current text at build time and are
            // disabled further down, so later edits on the card do not show here.
            this.ctlTbLenderAddress1 = layout.CreateTextBox("Address", 165, 165);
            this.ctlTbLenderAddress1.Text = this.FormCardLender.ctlTbStreet.Text;

            this.ctlTbLenderAddress2 = layout.CreateTextBox("", 165, 165);
            this.ctlTbLenderAddress2.Text = this.FormCardLender.ctlTbStreet2.Text;

            this.ctlTbLenderZipCode = layout.CreateTextBox("Zip Code", 165, 165);
            this.ctlTbLenderZipCode.Text = this.FormCardLender.ctlTbZipCode.Text;

            this.ctlTbLenderPhone = layout.CreateTextBox("Phone", 165, 165);
            this.ctlTbLenderPhone.Text = this.FormCardLender.ctlTbPhone.Text;

            layout.CloseGroup();
            layout.CloseColumn();

            // The layout's x and y cursor is moved by hand between columns and groups, and each
            // nudge is relative to where the previous control left it, so changing one offset
            // shifts every control placed after it.
            layout.x += 91;
            layout.OpenColumn();
            this.ctlGpLoan = layout.OpenGroup("Loan Information");

            // The loan boxes are bound to columns of the sqlloan table. Payments Made and Account
            // Balance are plain boxes that nothing in this code fills.
            this.ctlTbLoanDate = layout.CreateTextBox("Date", 100, this.sqlloan.Date, true, 0, 0);
            this.ctlTbLoanAmount = layout.CreateTextBox("Amount", 100, this.sqlloan.Amount, true, 0, 0);
            this.ctlTbLoanDescription = layout.CreateTextBox("Description", 165, this.sqlloan.Description, true, 0, 0);
            this.ctlTbLoanBalance = layout.CreateTextBox("Balance", 100, this.sqlloan.Balance, true, 0, 0);
            this.ctlTbLoanPayments = layout.CreateTextBox("Payments Made", 100, 100);

            layout.CloseGroup();
            layout.CloseColumn();
            layout.NewLine();
            layout.x += 5;
            layout.y += 155;
            this.ctlGpPayment = layout.OpenGroup();
            layout.OpenColumn();
            layout.y += 10;

            // The grid is given summary and export settings before PrepareBase, and its data
            // source is set after PrepareBase.
            this.Datagridunit = layout.CreateDataGridUnit(455, 245);
            Datagridunit.ShowSummary = true;
            Datagridunit.AllowExport = context.global.AllowExport;
            Datagridunit.PrepareBase();
            Datagridunit.SetDataSource(this.sqlloanpayment);

            layout.CloseColumn();
            layout.OpenColumn();
            layout.x -= 30;
            layout.y += 15;
            // The payment entry controls are bound to the same sqlloanpayment columns that
            // PrepareGrid shows in the grid, while the grid itself is read-only.
            layout.CreateDateTimePicker("Date", 100, this.sqlloanpayment.Date, false);
            layout.x += 15;
            layout.y += 10;
            this.ctlBtNew = layout.CreateButton("New");
            layout.NewLine();
            layout.x -= 30;
            layout.y -= 10;
            layout.CreateTextBox("Amount", 100, this.sqlloanpayment.AmountTotal, false, 0, 0);
            layout.x += 15;
            layout.y += 15;
            this.ctlBtVoid = layout.CreateButton("Void Payment");
            layout.NewLine();
            layout.x -= 30;
            layout.y -= 15;
            // Before each field in this column the x cursor is pulled back by 30, which offsets
            // the NewLine position so that the labels line up.
            layout.CreateTextBox("Principal", 100, this.sqlloanpayment.AmountPrincipal, true, 0, 0);
            layout.x -= 30;
            layout.CreateTextBox("Interest", 100, this.sqlloanpayment.AmountInterest, true, 0, 0);
            layout.x -= 30;
            layout.CreateTextBox("Description", 165, this.sqlloanpayment.Description, true, 0, 0);
            layout.x -= 30;
            this.ctlCbPaymentExpenditureTypes = layout.CreateComboBox("Expenditure Type", 165, 165);
            layout.x -= 30;
            layout.CreateTextBox("Check Number", 100, this.sqlloanpayment.CheckNumber, true, 0, 0);
            layout.x -= 30;
            layout.CreateComboBox("Bank Account", 165, 165);
            layout.x -= 30;
            this.ctlTbPaymentAccountBalance = layout.CreateTextBox("Account Balance", 100, 100);
            layout.x -= 20;
            layout.CreateLabel("Paid", 31);
            this.ctlCbPaymentPaid = layout.CreateCheckBox(null, 30, this.sqlloanpayment.Paid, false);
            layout.CreateLabel("Cleared", 45);
            this.ctlCbPaymentCleared = layout.CreateCheckBox(null, 30, true);


            layout.CloseColumn();
            layout.CloseGroup();
            this.ctlBtCancel = CreateControlButton("Cancel", OnClickCancel);
            this.ctlBtApply = CreateControlButton("Apply", OnClickApply);
            this.ctlBtUpdate = CreateControlButton("Update", OnClickUpdate);

            // GetData(x) moves the table's current row to x, so the ExpenditureType and
            // ExpenditureTypeId fields read in the next line hold that row's values. Each combo
            // item pairs the type's text with its id, and with no rows the box stays empty.
            for (var x = 0; x < sqlexpendituretype.dtable.Rows.Count; x++)
            {
                sqlexpendituretype.GetData(x);
                this.ctlCbPaymentExpenditureTypes.Add(this.sqlexpendituretype.ExpenditureType.Text, this.sqlexpendituretype.ExpenditureTypeId.Data);
            }


            // Sizes are adjusted only after all controls exist. The two upper groups get matching
            // heights, and both are then widened by the same amount so they stay equal.
            layout.SyncHeights(ctlGpLoan, ctlGpLender);
            this.ctlGpLoan.Width = this.ctlGpLoan.Width + 88;
            this.ctlGpLender.Width = this.ctlGpLender.Width + 88;
            this.ctlBtNew.Width = this.ctlBtNew.Width - 5;
            this.ctlBtVoid.Width = this.ctlBtVoid.Width - 5;
            this.ctlBtVoid.Height = this.ctlBtVoid.Height + 15;

            // The lender, loan, balance and status controls are shown for display only and are
            // disabled so they cannot be edited.
            this.ctlTbLenderAddress1.Enabled = false;
            this.ctlTbLenderAddress2.Enabled = false;
            this.ctlTbLenderZipCode.Enabled = false;
            this.ctlTbLenderPhone.Enabled = false;
            this.ctlTbLoanDate.Enabled = false;
            this.ctlTbLoanAmount.Enabled = false;
            this.ctlTbLoanDescription.Enabled = false;
            this.ctlTbLoanBalance.Enabled = false;
            this.ctlTbLoanPayments.Enabled = false;
            this.ctlTbPaymentAccountBalance.Enabled = false;
            this.ctlCbPaymentPaid.Enabled = false;
            this.ctlCbPaymentCleared.Enabled = false;

            Datagridunit.CaptionText = this.sqlloanpayment.DisplayName;
            Datagridunit.ReadOnly = true;
            Datagridunit.SyncRow = true;
            Datagridunit.SetSortMode(DataGridViewColumnSortMode.NotSortable);
            // The grid's columns are cleared here and rebuilt by PrepareGrid at the end of this
            // method.
            Datagridunit.DeleteAllColumns();

            var intMax = sqlloanpayment.dtable.Rows.Count;

            // With one or more payments, the grid and the table both move to the last row so that
            // the grid selection and the table's current row agree; with no payments both stay
            // where they are.
            if (intMax != 0)
            {
                Datagridunit.PositionLastRow();
                sqlloanpayment.PosLastRow();
            }

            // Adds SelectExistingRow to the grid's SelectExisting delegate, keeping any handlers
            // already attached to it.
            Datagridunit.SelectExisting = Datagridunit.SelectExisting + SelectExistingRow;
            PrepareGrid();
        }

        public void PrepareData()
        {

        }

        public void PrepareGrid()
        {
            // Columns appear in the order they are created. Each ActivateSummary_Total call
            // follows one of the three amount columns (Amount, Principal and Interest), and none
            // follows Date or Description.
            this.Datagridunit.CreateTextBoxColumn_Date(this.sqlloanpayment.Date, "Date");
            this.Datagridunit.CreateTextBoxColumn_Format2(this.sqlloanpayment.AmountTotal, "Amount", 73);
            Datagridunit.ActivateSummary_Total();
            this.Datagridunit.CreateTextBoxColumn(this.sqlloanpayment.Description, "Description", 120);
            this.Datagridunit.CreateTextBoxColumn_Format2(this.sqlloanpayment.AmountPrincipal, "Principal", 73);
            Datagridunit.ActivateSummary_Total();
            this.Datagridunit.CreateTextBoxColumn_Format2(this.sqlloanpayment.AmountInterest, "Interest", 73);
            Datagridunit.ActivateSummary_Total();
            // The width is measured only after every column exists, so the grid is sized to fit
            // all the columns it shows.
            this.Datagridunit.Width = this.Datagridunit.GetCompletelyVisibleWidth();
        }

        public void SelectExistingRow(int intRow, int Intid)
        {

        }

        public void SetPanelData()
        {

        }

        public override void VerifyParameters()
        {
        }




    }
}
