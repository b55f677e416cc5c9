/*
 * Shows invoices with joined payee, event, election and expenditure-category data in a grid with a
 * checkbox column, and adds printing plus two internal bulk-update actions. The constructor wires
 * the invoice table, its joined payee table and the invoice search panel into the base list.
 * Printing reuses the invoice table's current where clause and the search panel's date range, so
 * each report covers the rows the list was filtered to. Both bulk actions walk the grid view row
 * by row, skip unchecked rows, and write each changed invoice inside its own audit transaction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_List_Invoice : TrlDesk_Panel_List
    {
        /// <summary>
        /// Invoice table that also becomes the list's sqltable. Its strWhere and joined tables
        /// (sqlpayee, sqlevent, sqlelection, sqlexpenditurecategory) feed the columns, the print
        /// reports and the bulk actions.
        /// </summary>
        TrlCore.TrlCore_SqlTable_Invoice sqlinvoice { get; set; }
        /// <summary>
        /// Search panel taken from the invoice table. ActionPrint reads its general search unit for
        /// the date range.
        /// </summary>
        TrlDesk_Search_Invoice Searchinvoice;
        /// <summary>
        /// Payee table taken from the invoice table after the join, used for the payee columns and
        /// links.
        /// </summary>
        TrlCore.TrlCore_SqlTable_Payee sqlpayee;

        public TrlDesk_List_Invoice(TrlCore.TrlCore_Context context)
            : base(context)
        {
            // The grid is not filled when the panel opens. No New button is shown, which matches
            // ActionOpenNew doing nothing here.
            LoadDataGridAtStartup = false;
            ShowNewButton = false;
            EnableMenuFile = true;
            EnableMenuFileInternal = true;
            // The include column is what RowIncluded reads in the bulk actions, so those actions
            // only touch rows the user has checked.
            ShowIncludeColumn = true;
            ShowSummary_All = true;
            AllowExport = context.global.AllowExport;

            sqlinvoice = new TrlCore_SqlTable_Invoice(context);
            // The join is set up first. The joined payee and event tables are then taken from the
            // invoice table, and links are turned on so their fields can appear as link columns.
            sqlinvoice.JoinSearchTables();
            sqlpayee = sqlinvoice.sqlpayee;
            sqlpayee.LinksEnabled = true;
            sqlinvoice.sqlevent.LinksEnabled = true;
            // The search object is cast to the invoice-specific type and stored back on the table,
            // so the list and the table share the same search panel.
            Searchinvoice = (TrlDesk_Search_Invoice)sqlinvoice.GetSearch();
            sqlinvoice.search = Searchinvoice;
            // Assigning sqltable hands the invoice table to the base list.
            sqltable = sqlinvoice;

            TreeNodeImage = ExtDesk_Icon.bank_outgoing16;
            LaunchTitle = "Invoice List";
            LaunchProgressMessage = "Preparing invoice list...";
        }

        public override void ActionExport()
        {
            return;
        }

        public override void ActionOpenNew()
        {
            return;
        }

        public override void ActionPrint()
        {
            // If the loaded table has zero rows, the user is warned but may continue. Answering No
            // ends printing.
            if (sqlinvoice.dtable.Rows.Count <= 0)
            {
                DialogResult x = MessageBox.Show(
                    "No Invoices selected, continue?",
                    "Warning",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
                if (x == DialogResult.No)
                    return;
            }

            // The report-type dialog runs modally, so everything below runs only after the user
            // closes it.
            TrlDesk_Compact_ReportType_Invoice ctlopen = new TrlDesk_Compact_ReportType_Invoice(context, formContainer);

            // This opens form in Modal (returns after dialog has been closed)
            ctlopen.LaunchAsModalDialog();

            TrlDesk_SearchUnit_Invoice_General search;
            int reptype;
            // The try/finally frees the dialog on every path, including the early return when OK
            // was not pressed. The search unit and the chosen id are copied out before the dialog
            // is freed.
            try
            {
                // Was anything selected?
                if (ctlopen.DialogResult != DialogResult.OK)
                    return;

                search = Searchinvoice.Searchunitinvoicegeneral;

                reptype = ctlopen.ctlListBox.GetId();
            }
            finally
            {
                ctlopen.FreeResources();
            }


            // Each handled id builds its print class and copies the list's current where clause
            // into it. It also passes the parent form and the preview setting before launching.
            // Any other id only shows a message.
            switch (reptype)
            {
                case 9137:

                    TrlDesk_Print_Invoice_ByCategory_Simple by_category_simple = new TrlDesk_Print_Invoice_ByCategory_Simple(context);
                    by_category_simple.sqlinvoice.strWhere = sqlinvoice.strWhere;
                    by_category_simple.formParent = formContainer;
                    by_category_simple.PreviewBeforePrinting = formContainer.PreviewBeforePrinting;
                    // Only the from-date checkbox decides the range. When it is checked, both the
                    // from and to values are passed as MM/dd/yyyy strings; otherwise two empty
                    // strings are passed.
                    if (search.ctlDateRange.ctlDateFrom.Checked)

                        by_category_simple.Launch(
                            search.ctlDateRange.ctlDateFrom.Value.ToString("MM/dd/yyyy"),
                            search.ctlDateRange.ctlDateTo.Value.ToString("MM/dd/yyyy"));
                    else
                        by_category_simple.Launch(
                            "",
                            "");
                    break;
                case 9148:

                    TrlDesk_Print_Invoice_ByCategory_Total by_category_total = new TrlDesk_Print_Invoice_ByCategory_Total(context);
                    by_category_total.sqlinvoice.strWhere = sqlinvoice.strWhere;
                    by_category_total.formParent = formContainer;
                    by_category_total.PreviewBeforePrinting = formContainer.PreviewBeforePrinting;
                    if (search.ctlDateRange.ctlDateFrom.Checked)
                        by_category_total.Launch(
                            search.ctlDateRange.ctlDateFrom.Value.ToString("MM/dd/yyyy"),
                            search.ctlDateRange.ctlDateTo.Value.ToString("MM/dd/yyyy"));
                    else
                        by_category_total.Launch(
                            "",
                            "");
                    break;
                case 9138:

                    TrlDesk_Print_Invoice_ByType_Simple by_type_simple = new TrlDesk_Print_Invoice_ByType_Simple(context);
                    by_type_simple.sqlinvoice.strWhere = sqlinvoice.strWhere;
                    by_type_simple.formParent = formContainer;
                    by_type_simple.PreviewBeforePrinting = formContainer.PreviewBeforePrinting;
                    if (search.ctlDateRange.ctlDateFrom.Checked)
                        by_type_simple.Launch(
                            search.ctlDateRange.ctlDateFrom.Value.ToString("MM/dd/yyyy"),
                            search.ctlDateRange.ctlDateTo.Value.ToString("MM/dd/yyyy"));
                    else
                        by_type_simple.Launch(
                            "",
                            "");
                    break;
                case 9149:

                    TrlDesk_Print_Invoice_ByType_Total by_type_total = new TrlDesk_Print_Invoice_ByType_Total(context);
                    by_type_total.sqlinvoice.strWhere = sqlinvoice.strWhere;
                    by_type_total.formParent = formContainer;
                    by_type_total.PreviewBeforePrinting = formContainer.PreviewBeforePrinting;
                    if (search.ctlDateRange.ctlDateFrom.Checked)
                        by_type_total.Launch(
                            search.ctlDateRange.ctlDateFrom.Value.ToString("MM/dd/yyyy"),
                            search.ctlDateRange.ctlDateTo.Value.ToString("MM/dd/yyyy"));
                    else
                        by_type_total.Launch(
                            "",
                            "");
                    break;

                default:
                    // Reached when the list box returns an id outside the four handled cases.
                    MessageBox.Show("Unexpected report type selection, report id = " + reptype.ToString());
                    break;
            }

            return;
        }

        /// <summary>
        /// Event-handler entry point. The sender supplies the context and becomes formCreator, so
        /// it must be an ExtDesk_Form or the cast throws.
        /// </summary>
        public static void Launch(object sender, EventArgs eventargs)
        {
            TrlCore.TrlCore_Context context = (TrlCore.TrlCore_Context)sender.GetContext();
            ExtDesk_Panel_List ctllist = new TrlDesk_List_Invoice(context);
            ctllist.formCreator = (ExtDesk_Form)sender;
            ctllist.LaunchAsMDIForm(true);
        }

        /// <summary>
        /// Inserts deduction records built from expenditure refunds, for checked invoices whose
        /// amounts show refunds were applied but no deductions were recorded.
        /// </summary>
        public void OnClick_CreateMissingDeductionRecords(object sender, EventArgs evArgs)
        {
            int rct = 0;

            DialogResult result = ExtDesk_MessageBox.VerifyIntent(
                this,
                "This function will create missing deduction records for all checked invoices." +
                "  Do you wish to proceed?");
            if (result != DialogResult.OK)
                return;

            // EnsureDataPresentOpen and EnsureDataPresentClose bracket the EnsureSelected calls so
            // the needed columns are in the loaded data. If the user cancels at that point,
            // nothing is written.
            sqlinvoice.EnsureDataPresentOpen();
            sqlinvoice.EnsureSelected(sqlinvoice.InvoiceId);
            sqlinvoice.EnsureSelected(sqlinvoice.FinalAmount);
            sqlinvoice.EnsureSelected(sqlinvoice.OriginalAmount);
            sqlinvoice.EnsureSelected(sqlinvoice.Deductions);
            sqlinvoice.EnsureSelected(sqlinvoice.ExpenditureRefunds);

            sqlinvoice.EnsureDataPresentClose();
            if (sqlinvoice.EnsureDataPresentCancelled)
                return;

            // Both helper tables select all columns. sqlrefund is reloaded for each qualifying
            // invoice below, while sqldeduction is only used for inserts.
            TrlCore_SqlTable_InvoiceDeduction sqldeduction = new TrlCore_SqlTable_InvoiceDeduction(context);
            sqldeduction.SelectAll();

            TrlCore_SqlTable_ExpenditureRefund sqlrefund = new TrlCore_SqlTable_ExpenditureRefund(context);
            sqlrefund.SelectAll();

            ExtCore_SqlConn sqlconn = null;
            // Progress runs over the view rows, so the loop follows the grid's current order.
            // Cancel stops the loop after the current row is read; invoices already committed stay
            // committed.
            ProgressOpen(sqlinvoice.ViewRowCount);
            try
            {
                for (int inx = 0; inx < sqlinvoice.ViewRowCount; inx++)
                {
                    sqlinvoice.GetDataThruView(inx);
                    if (ProgressCancel) { break; }
                    ProgressStep("Processing " + inx.ToString() + " of " + sqlinvoice.ViewRowCount.ToString());
                    // An invoice qualifies only if it is checked, has zero deductions, has nonzero
                    // refunds, has a final amount that differs from the original, has a zero
                    // balance, and its original minus refunds equals its final amount. Example:
                    // original 500, refunds 100, final 400, balance 0 and deductions 0 qualifies;
                    // the same invoice with final 450 is skipped.
                    if (!sqlinvoice.RowIncluded) continue;
                    if (sqlinvoice.Deductions.Data != 0) continue;
                    if (sqlinvoice.ExpenditureRefunds.Data == 0) continue;
                    if (sqlinvoice.FinalAmount.Data == sqlinvoice.OriginalAmount.Data) continue;
                    if (sqlinvoice.Balance.Data != 0) continue;
                    if (sqlinvoice.OriginalAmount.Data - sqlinvoice.ExpenditureRefunds.Data != sqlinvoice.FinalAmount.Data) continue;

                    // Loads only this invoice's refund rows. Each row becomes one deduction
                    // carrying the refund's date and amount and the invoice's id and election.
                    sqlrefund.AltWhere(sqlrefund.InvoiceId, "=", sqlinvoice.InvoiceId.Data);
                    sqlrefund.SqlLoad(null, true);

                    // One audit transaction per invoice wraps all of that invoice's deduction
                    // inserts and is committed after the inner loop.
                    sqlinvoice.BeginAuditTran(ref sqlconn, 0, 0, "Create missing deduction record: " + sqlinvoice.GetDescription());

                    for (int minx = 0; minx < sqlrefund.dtable.Rows.Count; minx++)
                    {
                        sqlrefund.GetData(minx);

                        // Each refund starts from SqlInitialize before the fields are set and the
                        // row is inserted on the shared connection.
                        sqldeduction.SqlInitialize();

                        sqldeduction.InvoiceId.Data = sqlinvoice.InvoiceId.Data;
                        sqldeduction.DeductionDate.Data = sqlrefund.Date.Data;
                        sqldeduction.Amount.Data = sqlrefund.Amount.Data;
                        sqldeduction.Description.Text = "Refund - Created by TB 4/11/2015";
                        sqldeduction.ElectionId.Data = sqlinvoice.ElectionId.Data;

                        sqldeduction.SqlInsert(sqlconn);
                        // rct counts inserted deduction records, not invoices, so one invoice with
                        // three refunds adds 3.
                        rct++;
                    }

                    sqlinvoice.CommitAuditTran(ref sqlconn);
                }
            }
            finally { ProgressClose(); }

            ExtCore_Util.DisplayResult(context, "Operation complete - " + rct.ToString() + " invoice deduction records created.");

            return;
        }


        /// <summary>
        /// Opens the payee card for the given id as an MDI window. RecordID is set before Prepare
        /// is called.
        /// </summary>
        public void OnClick_OpenPayee(int intId)
        {
            ExtDesk_Panel_Card ctl = new TrlDesk_Card_Payee(context, this);
            ctl.RecordID = intId;
            ctl.Prepare();
            ctl.LaunchAsMDIForm(true);
            return;
        }

        /// <summary>
        /// Copies OriginalAmount into FinalAmount for every checked row in the view, with no other
        /// conditions. Each invoice gets its own audit transaction and update.
        /// </summary>
        public void OnClick_SetAmountToMatchOriginalAmount(object sender, EventArgs evArgs)
        {
            int rct = 0;

            DialogResult result = ExtDesk_MessageBox.VerifyIntent(
                this,
                "The amount column will be set to match the original-amount column for all checked invoices.");
            if (result != DialogResult.OK)
                return;

            // Only the id and the two amount columns are ensured, since these are all the loop
            // reads or writes.
            sqlinvoice.EnsureDataPresentOpen();
            sqlinvoice.EnsureSelected(sqlinvoice.InvoiceId);
            sqlinvoice.EnsureSelected(sqlinvoice.FinalAmount);
            sqlinvoice.EnsureSelected(sqlinvoice.OriginalAmount);

            sqlinvoice.EnsureDataPresentClose();
            if (sqlinvoice.EnsureDataPresentCancelled)
                return;

            ExtCore_SqlConn sqlconn = null;
            ProgressOpen(sqlinvoice.ViewRowCount);
            try
            {
                for (int inx = 0; inx < sqlinvoice.ViewRowCount; inx++)
                {
                    sqlinvoice.GetDataThruView(inx);
                    if (ProgressCancel) { break; }
                    ProgressStep("Processing " + inx.ToString() + " of " + sqlinvoice.ViewRowCount.ToString());
                    if (!sqlinvoice.RowIncluded) continue;

                    sqlinvoice.BeginAuditTran(ref sqlconn, 0, 0, "Set amount column to match original-amount column");

                    sqlinvoice.FinalAmount.Data = sqlinvoice.OriginalAmount.Data;

                    // The update is keyed by the invoice id of the current row.
                    sqlinvoice.SqlUpdate(sqlconn, (long)sqlinvoice.InvoiceId.Data);

                    sqlinvoice.CommitAuditTran(ref sqlconn);
                    // Here rct counts updated invoices.
                    rct++;
                }
            }
            finally { ProgressClose(); }

            ExtCore_Util.DisplayResult(context, "Operation complete - " + rct.ToString() + " invoices updated.");

            return;
        }


        /// <summary>
        /// Only the window title is set; the grid columns come from SetHeading.
        /// </summary>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            SetWindowTitle("Invoice List");
            return;
        }

        /// <summary>
        /// Empty override, so this list adds no Edit menu items.
        /// </summary>
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
            return;
        }

        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            menufile.Add("Print Preview...", "Preview data before printing", ExtDesk_Icon.print_preview16, OnClickPrintPreview);
            menufile.Add("Print...", "Print data", ExtDesk_Icon.print16, OnClickPrint);

            // The internal submenu can be null. Only when it is present are the two bulk actions
            // offered.
            if (menufileinternalsi != null)
            {
                menufileinternalsi.Add("[Internal] Create missing deduction records.", OnClick_CreateMissingDeductionRecords);
                menufileinternalsi.Add("[Internal] Set amount to match original-amount", OnClick_SetAmountToMatchOriginalAmount);
            }

            return;
        }

        /// <summary>
        /// Columns are rebuilt from scratch each time. FreezeColumn is called after the id, date
        /// and payee columns. Each ActivateSummary_Total follows the amount column it applies to,
        /// giving totals for Amount and Balance Due. The expense category id column is created with
        /// width 0, next to the description column.
        /// </summary>
        public override void SetHeading()
        {
            DeleteAllColumns();
            CreateIncludeColumn();
            CreateLinkColumn(sqlinvoice.InvoiceId, "Invoice ID", 50);
            CreateTextBoxColumn_Date(sqlinvoice.InvoiceDate, "Date");

            CreateLinkColumn(sqlpayee.PayeeId, "Payee ID", 40);
            CreateLinkColumn(sqlpayee.CompanyName, "Company Name", 100);
            CreateLinkColumn(sqlpayee.FirstName, "First Name", 100);
            CreateLinkColumn(sqlpayee.LastName, "Last Name", 100);

            FreezeColumn();

            CreateTextBoxColumn_Format2(sqlinvoice.FinalAmount, "Amount", 75);
            ActivateSummary_Total();
            CreateTextBoxColumn_Format2(sqlinvoice.Balance, "Balance Due", 75);
            ActivateSummary_Total();
            CreateCheckBoxColumn(sqlinvoice.Paid, "Paid", 50);

            CreateTextBoxColumn(sqlinvoice.ExpenditureCategoryId, "Expense Category", 0);
            CreateTextBoxColumn(sqlinvoice.sqlexpenditurecategory.ExpenditureCategoryDescription, "Expenditure Category", 200);
            CreateTextBoxColumn(sqlinvoice.Description, "Description", 200);
            CreateTextBoxColumn(sqlinvoice.sqlelection.ElectionName, context.global.GetElectionLabel() + " Name", 100);
            CreateLinkColumn(sqlinvoice.sqlevent.EventName, "Event Name", 200);
        }

        /// <summary>
        /// Fields shown in SetHeading are selected here, along with the ids behind the links.
        /// PayeeId comes from both the invoice and payee tables, and AccountId is selected although
        /// no column displays it.
        /// </summary>
        public override void SetSqlSelect()
        {
            SelectClear();
            SelectColumn(sqlinvoice.Include);
            SelectColumn(sqlinvoice.InvoiceId);
            SelectColumn(sqlpayee.CompanyName);
            SelectColumn(sqlpayee.FirstName);
            SelectColumn(sqlpayee.LastName);
            SelectColumn(sqlinvoice.FinalAmount);
            SelectColumn(sqlinvoice.InvoiceDate);
            SelectColumn(sqlpayee.PayeeId);
            SelectColumn(sqlinvoice.PayeeId);

            SelectColumn(sqlinvoice.Balance);
            SelectColumn(sqlinvoice.Paid);
            SelectColumn(sqlinvoice.ExpenditureCategoryId);
            SelectColumn(sqlinvoice.sqlexpenditurecategory.ExpenditureCategoryDescription);
            SelectColumn(sqlinvoice.Description);
            SelectColumn(sqlinvoice.ElectionId);
            SelectColumn(sqlinvoice.sqlelection.ElectionName);
            SelectColumn(sqlinvoice.EventId);
            SelectColumn(sqlinvoice.sqlevent.EventName);

            SelectColumn(sqlpayee.AccountId);

            return;
        }
    }
}
