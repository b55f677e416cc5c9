using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;


namespace TrlDeskNet
{
    /// <summary>
    /// A C# class for a window that displays the TrlCore_SqlTable_LoanGuarantee database table in a Windows form.
    /// </summary>
    public class TrlDesk_List_LoanGuarantee : TrlDesk_Panel_List
    {
        /**************************************************************************/
        // Private variables

        private TrlCore_SqlTable_LoanGuarantee sqlloanguarantee;


        /**************************************************************************/
        // Constructors

        public TrlDesk_List_LoanGuarantee(TrlCore_Context context) 
            : base(context)
        {

            // Set key variables

            this.ShowSummary_All = true;                    // Summarize all columns, even if derived type

            // The Export option follows the user's global export permission, so it is fixed when
            // the window is built.
            this.AllowExport = context.global.AllowExport;  // This window can export

            // Editing is only switched on here; it is never switched off, so a user without
            // financial update rights keeps the base class default.
            if (context.global.AllowUpdate_Financial) this.AllowEdit = true;  // If this user can change financial data


            // Create the SQL table object that will hold the data, and initialize it

            sqlloanguarantee = new TrlCore_SqlTable_LoanGuarantee(context);

            // The alias is used as given; the SQL data is addressed by this name.
            sqlloanguarantee.TableNameAs = "TB045841";     // Designate the SQL data

            // Join the loan first, because the lender is reached only through the loan's own table
            // object (sqlloan.sqllender).
            sqlloanguarantee.Join_Loan();
            // This must follow Join_Loan, since sqlloan is what it joins onto.
            sqlloanguarantee.sqlloan.Join_Lender();

            // The voter join supplies the guarantor name columns used in the grid and in the
            // select.
            sqlloanguarantee.Join_Voter();


            // Pass the sqltable to the base class

            this.sqltable = sqlloanguarantee;

            // These settings are read by the base class when the window launches.
            this.TreeNodeImage = ExtDesk_Icon.bank_outgoing16;

            this.LaunchTitle = "Loan Guarantee List";
            this.LaunchProgressMessage = "Preparing loan guarantee list...";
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
            
            TrlDesk_List_LoanGuarantee form = new TrlDesk_List_LoanGuarantee(context);

            // The sender must be an ExtDesk_Form, or this cast throws; it records which form
            // opened the list.
            form.formCreator = (ExtDesk_Form) sender;

            // The window opens as a child of the application's MDI frame.
            form.LaunchAsMDIForm();
        }


        /// <summary>
        /// Prepares the controls for the window creation
        /// </summary>
        /// <param name="panel">The panel object being prepared</param>
        /// <param name="layout">The layout object used to arrange the controls in the panel</param>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // This sets the window title; SetHeading sets the grid caption separately.
            SetWindowTitle("Loan Guarantees");

            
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
        }
        

        /// <summary>
        /// This function constructs the grid's column structure.
        /// </summary>
        public override void SetHeading()
        {
            // Declare the title for the DataGridViewEx

            DataGridUnit.SetCaptionText("Loan Guarantees");


            // Delete all previous columns
        
            DeleteAllColumns();
            
            // The Include column comes first and must be matched by the Include field in
            // SetSqlSelect.
            CreateIncludeColumn();
            
            // Each column must be backed by a field named in SetSqlSelect. Swapping a field here
            // without also adding it there leaves the column without data.
            CreateTextBoxColumn(sqlloanguarantee.LoanGuaranteeId, "Loan Guarantee ID", 50);

            // The voter columns are links, so the guarantor can be opened from the row.
            CreateLinkColumn(sqlloanguarantee.sqlvoter.ContactId, "Voter ID", 5);
            CreateLinkColumn(sqlloanguarantee.sqlvoter.LastName, "Last Name", 125);
            CreateLinkColumn(sqlloanguarantee.sqlvoter.FirstName, "First Name", 125);
            CreateLinkColumn(sqlloanguarantee.sqlvoter.MiddleName, "Middle Name", 125);

            // The date column takes no width argument, unlike the other column calls.
            CreateTextBoxColumn_Date(sqlloanguarantee.GuaranteeDate, "Guarantee Date");

            // ActivateSummary_Total applies to the column created just before it, so each call
            // must stay directly after its amount column.
            CreateTextBoxColumn_Format2(sqlloanguarantee.Amount, "Guarantee Amount", 80);
            ActivateSummary_Total();
            

            // The lender fields come through loan to lender, two joins deep.
            CreateTextBoxColumn(sqlloanguarantee.sqlloan.sqllender.LenderId, "Lender ID", 5);
            CreateTextBoxColumn(sqlloanguarantee.sqlloan.sqllender.CompanyName, "Name", 125);

            CreateTextBoxColumn_Date(sqlloanguarantee.sqlloan.Date, "Loan Date");

            // Loan Amount and Balance are totals over rows. A loan with several guarantees appears
            // once per guarantee and is counted in the total each time.
            CreateTextBoxColumn_Format2(sqlloanguarantee.sqlloan.Amount, "Loan Amount", 80);
            ActivateSummary_Total();
            
            CreateTextBoxColumn_Format2(sqlloanguarantee.sqlloan.Balance, "Loan Balance", 80);
            ActivateSummary_Total();
        }
        
        
        /// <summary>
        /// Set SQL select statement columns that provide the data for this window's form
        /// </summary>
        public override void SetSqlSelect()
        {
            // Include is selected even though it is not a stored grid value, because
            // CreateIncludeColumn needs it.
            SelectColumn(sqlloanguarantee.Include);
            SelectColumn(sqlloanguarantee.LoanGuaranteeId);
            SelectColumn(sqlloanguarantee.GuaranteeDate);
            SelectColumn(sqlloanguarantee.Amount);
            // LoanId is selected but not shown; it is kept for the row's loan reference.
            SelectColumn(sqlloanguarantee.sqlloan.LoanId);
            SelectColumn(sqlloanguarantee.sqlloan.Date);
            SelectColumn(sqlloanguarantee.sqlloan.Amount);
            SelectColumn(sqlloanguarantee.sqlloan.Balance);
            SelectColumn(sqlloanguarantee.sqlloan.sqllender.LenderId);
            SelectColumn(sqlloanguarantee.sqlloan.sqllender.CompanyName);
            SelectColumn(sqlloanguarantee.sqlvoter.ContactId);
            SelectColumn(sqlloanguarantee.sqlvoter.LastName);
            SelectColumn(sqlloanguarantee.sqlvoter.FirstName);
            SelectColumn(sqlloanguarantee.sqlvoter.MiddleName);
        }
    }
}
