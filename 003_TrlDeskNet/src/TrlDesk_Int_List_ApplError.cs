/*
 * Shows application-error records in an editable list panel and lets the user mark every loaded
 * record resolved in one step. Each constructor builds the same join chain. The error table
 * outer-joins an employee, the organization joins from the error table, a metadatabase outer-joins
 * from the organization, and a voter joins from the organization. The finished error table is then
 * handed to the inherited sqltable field. SetSqlSelect, SetHeading and SetSqlOrder each name
 * columns from these joined tables, and OnClick_MarkALL walks the rows already loaded into the
 * error table's dtable and writes changes back row by row.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;
using System.Data;
using System.Windows.Forms;

namespace TrlDeskNet
{
    /// <summary>
    /// List panel over application errors; the grid is not filled when the panel opens, and the New
    /// button is hidden.
    /// </summary>
    public class TrlDesk_Int_List_ApplError : TrlDesk_Panel_List
    {
        /// <summary>
        /// Organization table joined from the error table; the metadatabase and voter joins hang
        /// off it.
        /// </summary>
        TrlCore_SqlTable_Organization
            sqlorganization;
        /// <summary>
        /// Metadatabase table outer-joined from the organization; it supplies the Database ID and
        /// Database columns.
        /// </summary>
        TrlCore_SqlTable_MetaDatabase
            sqlmetadatabase;
        /// <summary>
        /// Root table of the panel; every other table here is reached through it, and it is also
        /// assigned to sqltable.
        /// </summary>
        TrlCore_SqlTable_ApplError
            sqlapplerror { set; get; }
        /// <summary>
        /// Voter table joined from the organization; it supplies the Voter ID and Customer columns.
        /// </summary>
        TrlCore_SqlTable_Voter
            sqlvoter;

        /// <summary>
        /// Both constructors run the same steps, so a change to the join chain or to the panel
        /// flags has to be made in both.
        /// </summary>
        public TrlDesk_Int_List_ApplError(TrlCore_Context context, object objOwner) : base(context)
        {
            this.sqlapplerror = new TrlCore_SqlTable_ApplError(context);
            // The employee join is not kept in a field; it is reached later as
            // sqlapplerror.sqlemployee for the Assigned column.
            this.sqlapplerror.JoinOuter_Employee();
            this.sqlorganization = this.sqlapplerror.Join_Organization();
            // The metadatabase is joined from the organization table, not from the error table, so
            // it depends on the organization join made just above.
            this.sqlmetadatabase = this.sqlorganization.JoinOuter_MetaDatabase();
            // Links are switched on for the metadatabase and voter tables; all four of their
            // columns are created as link columns in SetHeading.
            this.sqlmetadatabase.LinksEnabled = true;
            this.sqlvoter = this.sqlorganization.Join_Voter();
            this.sqlvoter.LinksEnabled = true;
            this.ShowSummary_All = true;
            this.EnableMenuEdit = true;
            this.EnableMenuFile = true;
            this.LoadDataGridAtStartup = false;
            this.ShowNewButton = false; // can not be changed
            base.AllowEdit = true;
            // Assigned only after all joins are configured, so sqltable refers to the fully joined
            // error table.
            this.sqltable = this.sqlapplerror;
            base.TreeNodeImage = (System.Drawing.Image)ExtDesk_Icon.download_binary16;
        }
        // ---------------------
        public TrlDesk_Int_List_ApplError(TrlCore_Context context) : base(context)
        {
            this.sqlapplerror = new TrlCore_SqlTable_ApplError(context);
            this.sqlapplerror.JoinOuter_Employee();
            this.sqlorganization = this.sqlapplerror.Join_Organization();
            this.sqlmetadatabase = this.sqlorganization.JoinOuter_MetaDatabase();
            this.sqlmetadatabase.LinksEnabled = true;
            this.sqlvoter = this.sqlorganization.Join_Voter();
            this.sqlvoter.LinksEnabled = true;
            this.ShowSummary_All = true;
            this.EnableMenuEdit = true;
            this.EnableMenuFile = true;
            this.LoadDataGridAtStartup = false;
            this.ShowNewButton = false; // can not be changed
            base.AllowEdit = true;
            this.sqltable = this.sqlapplerror;
            base.TreeNodeImage = (System.Drawing.Image)ExtDesk_Icon.download_binary16;
        }
        // ----------------
        public override void ActionRefresh_AfterLoad()
        {
            // After each load the grid cursor moves to the last row of the result.
            this.DataGridUnit.PositionLastRow();
        }
        // -----------------------
        public void OnClick_MarkALL(object sender, EventArgs evArgs)
        {
            string strMessage = "";
            strMessage += "Caution, Your about to SET ALL Tickets in current list to RESOLVED!\n";
            strMessage += "Click [ cancel ] to abort this process.";
            DialogResult
                eResult;
            eResult = MessageBox.Show(strMessage, "WARNING!",
               MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);

            if (eResult == DialogResult.Cancel)
            { return; }

            for (int i = 0; i < this.sqlapplerror.dtable.Rows.Count; i++)
            {
                this.sqlapplerror.GetData(i);
                if (!this.sqlapplerror.ErrorResolved.Data)
                {
                    this.sqlapplerror.ErrorResolved.Data = true;
                    this.sqlapplerror.SetData();
                }
            }

        }
        // -----------------------
        public void PrepareAfter_SetDateControlValues()
        {

            // Walks from the panel's search root to its original search unit, then to that unit's
            // search object. The cast requires that search object to be a TrlDesk_Search_ApplError
            // and throws InvalidCastException otherwise.
            ExtDesk_SearchRoot
       SearchRoot = base.SearchRoot;

            ExtDesk_SearchUnit
                SearchUnit = SearchRoot.searchunitOriginal;

            TrlDesk_Search_ApplError
                   Search = (TrlDesk_Search_ApplError)SearchUnit.search;

            TrlDesk_SearchUnit_ApplError_General
                searchunitGeneral = Search.SearchunitGeneral;

            // Selects the date-range entry by its id before calling Checkpoint on the general
            // search unit.
            searchunitGeneral.ctlDateRange.ctlDateSelection.SetIndex_Id
                   (49908); // Inc 49908

            searchunitGeneral.Checkpoint();

        }
        // ---------------------
        protected override void PrepareControls(ExtDesk_Panel panel,
            ExtDesk_Layout layout)
        {
            this.SetWindowTitle("Application Error List - xx");
            this.AllowEdit = true;

        }
        // -----------------------
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit,
            ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
            // The only Edit-menu entry; it runs the confirm-then-resolve loop in OnClick_MarkALL.
            menuedit.Add("Mark (All) Resolved...", OnClick_MarkALL);
        }
        // ---------------------
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile,
            ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            menufile.Add("Export...", this.OnClickExport);
            menufile.Add("Print Preview...", this.OnClickPrintPreview);
            menufile.Add("Print...", this.OnClickPrint);

            menufile.CreateDivider();
            menufile.Add("Close", this.OnClickClose);
        }
        // ---------------------
        public override void SetHeading()
        {
            // Removes existing columns first so every call rebuilds the grid from nothing.
            this.DeleteAllColumns();

            // 190 Inc 49890 displaying error Id
            this.CreateLinkColumn(sqlapplerror.ErrorId, "Id", 50);

            this.CreateTextBoxColumn_DateTime(sqlapplerror.DateTimeCreated,
                "Time Created");

            this.FreezeColumn();

            // Cust ID gets width 0 and the Voter ID columns get width 1, keeping these id columns
            // in the grid while taking almost no space.
            this.CreateTextBoxColumn(sqlapplerror.ErrorCustomerId, "Cust ID", 0);

            this.CreateLinkColumn(sqlvoter.ContactId, "Voter ID", 1);

            this.CreateLinkColumn(this.sqlvoter.FirstName, "Customer", 120);

            this.CreateTextBoxColumn(sqlapplerror.ErrorUserName, "User", 80);

            // 190 for Inc 49890 adding product, product name, version
            this.CreateTextBoxColumn(sqlapplerror.ErrorProductName, "Product", 80);
            this.CreateTextBoxColumn(sqlapplerror.ErrorProductVersion, "Product Version", 95);

            this.CreateCheckBoxColumn(sqlapplerror.ErrorResolved, "Resolved", 55);
            this.RegisterBoolChanged();// 52004

            this.CreateTextBoxColumn(sqlapplerror.ErrorSubject, "Subject", 120);
            this.RegisterTextChanged();// 52004
            this.CreateLinkColumn(sqlapplerror.ErrorDescription,
                "Error Description", 250);

            // Read from the outer-joined employee table.
            this.CreateTextBoxColumn(sqlapplerror.sqlemployee.FirstName, "Assigned", 80);

            // 190 for Inc 49890 adding database id, name
            this.CreateLinkColumn(this.sqlmetadatabase.DatabaseId, "Database ID", 1);
            this.CreateLinkColumn(this.sqlmetadatabase.DatabaseName, "Database", 150);
        }
        // ---------------------
        public override void SetSqlOrder()
        {
            // The order string names two columns by their database codes rather than through the
            // field objects used in SetSqlSelect.
            this.sqlapplerror.strOrder = "CL021429,CL021440";
        }
        // ---------------------
        public override void SetSqlSelect()
        {
            // Each of the 14 columns created in SetHeading has a matching SelectColumn here; a
            // column added to the heading needs its select added here too.
            this.SelectClear();

            this.SelectColumn(sqlapplerror.ErrorId); // 51112 inc 49890
            this.SelectColumn(sqlapplerror.ErrorResolved);
            this.SelectColumn(sqlapplerror.ErrorDescription);
            this.SelectColumn(sqlapplerror.ErrorUserName);
            this.SelectColumn(sqlapplerror.ErrorProductName);
            this.SelectColumn(sqlapplerror.ErrorProductVersion);
            this.SelectColumn(sqlapplerror.ErrorCustomerId);
            this.SelectColumn(sqlapplerror.ErrorSubject);

            this.SelectColumn(sqlapplerror.DateTimeCreated);

            this.SelectColumn(this.sqlmetadatabase.DatabaseId);
            this.SelectColumn(this.sqlmetadatabase.DatabaseName);
            this.SelectColumn(this.sqlvoter.ContactId);
            this.SelectColumn(this.sqlvoter.FirstName);
            this.SelectColumn(this.sqlapplerror.sqlemployee.FirstName);
        }

    }
}
