/*
 * Shows expenditure (payment) rows in a list panel. The expenditure table is joined to payee,
 * invoice, event and election tables, and those joins supply the grid columns. SetSqlSelect picks
 * the columns the query reads. SetHeading lays out the grid and turns type and category ids into
 * text through shared lookup tables. The menu handlers work on rows in the view whose include flag
 * is set. Batch check printing numbers checks and writes the numbers back to expenditure,
 * transaction and account rows. Developer-only routines reassign payee, election or payment
 * account, fix zero amounts, merge memo entries under one invoice, or count logged amount changes.
 * Every write sits between BeginAuditTran and CommitAuditTran, which share a connection variable
 * passed by ref.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.IO.Compression;
using TrlCore;

namespace TrlDeskNet
{
	/// <summary>
	/// List panel over payment records. All handlers act on the view rows loaded into
	/// sqlexpenditure and skip rows whose include flag is clear.
	/// </summary>
	public class TrlDesk_List_Expenditure : TrlDesk_Panel_List
	{
		/// <summary>
		/// Main table of the list. The constructor also assigns it to the base sqltable, so the
		/// grid and every handler share the same row data and join objects.
		/// </summary>
		TrlCore_SqlTable_Expenditure sqlexpenditure { get; set; }
		/// <summary>
		/// Category lookup taken from the primary database object. PreparePanel_Category scans it
		/// to turn category ids into descriptions.
		/// </summary>
		TrlCore_SqlTable_ExpenditureCategory sqlexpensecategory { get; set; }
		/// <summary>
		/// Type lookup taken from the global object. PreparePanel_Type scans it to turn type ids
		/// into type names.
		/// </summary>
		TrlCore_SqlTable_ExpenditureType sqlexpendituretype { get; set; }
		/// <summary>
		/// Not a separate query: this is the invoice join object of sqlexpenditure. Its type and
		/// category ids feed two translated grid columns.
		/// </summary>
		TrlCore_SqlTable_Invoice sqlinvoicetrl { get; set; }
		/// <summary>
		/// The payee join object of sqlexpenditure (sqlpayeeMemo). SetHeading uses its columns for
		/// the payee id and name links.
		/// </summary>
		TrlCore_SqlTable_Payee sqlpayee { get; set; }
		/// <summary>
		/// Sets list behaviour flags, then builds the expenditure query and keeps references to its
		/// join objects. The grid is not filled at startup and the New button is hidden.
		/// </summary>
		public TrlDesk_List_Expenditure(TrlCore_Context context) : base(context)
		{
			LoadDataGridAtStartup = false;
			ShowNewButton = false;
			sqlexpendituretype = context.global.sqlexpendituretype;
			sqlexpensecategory = context.global.sqldatabasePrimary.sqlexpenditurecategory;
			EnableMenuFile = true;
			EnableMenuFileInternal = true;
			ShowIncludeColumn = true;
			ShowSummary_All = true;
			AllowExport = context.global.AllowExport;
			AllowEdit = true;
			sqlexpenditure = new TrlCore_SqlTable_Expenditure(context);
			// JoinSearchTables runs before the next lines read sqlpayeeMemo and sqlinvoice from
			// the expenditure table, so those references are taken after the join step.
			sqlexpenditure.JoinSearchTables();
			sqlpayee = sqlexpenditure.sqlpayeeMemo;
			sqlinvoicetrl = sqlexpenditure.sqlinvoice;
			// Adds an outer join on the invoice's category table, named for state expenditure
			// categories. It hangs off the same invoice join object used for the type and category
			// columns.
			sqlinvoicetrl.sqlexpenditurecategory.JoinOuter_StateExpenditureCategory();
			// Handing the expenditure table to the base class makes it the table the base list
			// code queries and displays.
			sqltable = sqlexpenditure;
			// LinksEnabled is set on the payee, invoice and event join tables. SetHeading creates
			// link columns from the payee columns and the event name.
			sqlpayee.LinksEnabled = true;
			sqlinvoicetrl.LinksEnabled = true;
			sqlinvoicetrl.sqlevent.LinksEnabled = true;
			TreeNodeImage = ExtDeskNet.ExtDesk_Icon.bank_outgoing16;
			LaunchTitle = "Expenditure List";
			LaunchProgressMessage = "Preparing expenditure list...";
		}

		/// <summary>
		/// Asks for an export type in a modal dialog, then launches the matching export. The dialog
		/// is freed in the finally block, including when the user does not press OK. In that case
		/// the method returns before the switch is reached.
		/// </summary>
		public override void	ActionExport()
		{			
			int intExportID;
			TrlDesk_Compact_ExportType_Expenditure subform = new TrlDesk_Compact_ExportType_Expenditure(context,formContainer);
			subform.LaunchAsModalDialog();
			try
			{
				if (subform.DialogResult != DialogResult.OK) return;
				intExportID = subform.ctlExportType.GetId();
			}
			finally
			{
				subform.FreeResources();
			}

			// Only two ids lead to an export. Any other id only shows a message that includes the
			// id number.
			switch (intExportID)
            {
                case 14137:
					TrlDesk_Export_Expenditure_FloridaFinance subform_floridafinance = new TrlDesk_Export_Expenditure_FloridaFinance(context);
					// The export form is given this list's expenditure table object itself, so it
					// sees the rows and joins already loaded here.
					subform_floridafinance.sqlexpenditure = sqlexpenditure;
					subform_floridafinance.Launch();
					break;
				case 17262:
					// The payments export dialog receives this panel as its owner. It is shown
					// modally and freed as soon as it closes.
					TrlDesk_Compact_SelectExport_Payments subform_payments = new TrlDesk_Compact_SelectExport_Payments(context,this);
					subform_payments.LaunchAsModalDialog();
					subform_payments.FreeResources();
					break;
				default:
					MessageBox.Show("Unexpected export type selection, export id = " + intExportID.ToString());
					break;
			}
		}

		/// <summary>
		/// Opens a payee card with RecordID 0 instead of an existing payee id, after Prepare, as an
		/// MDI form.
		/// </summary>
		public override void	ActionOpenNew()
		{			
			ExtDeskNet.ExtDesk_Panel_Card cardsub = new TrlDesk_Card_Payee(context,this);
			cardsub.RecordID = 0;
			cardsub.Prepare();
			cardsub.LaunchAsMDIForm(null);
		}

		/// <summary>
		/// Static event handler that opens a new expenditure list. The context comes from the
		/// sender. The sender must be an ExtDesk_Form, or the cast to set formCreator throws
		/// InvalidCastException.
		/// </summary>
		public static void Launch(object sender, EventArgs eventargs)
		{
			TrlCore_Context context = (TrlCore_Context)ExtDeskNet.ExtDesk_Object_ExtensionMethods.GetContext(sender);
			ExtDeskNet.ExtDesk_Panel_List subformSet = new TrlDesk_List_Expenditure(context);
			subformSet.formCreator = ((ExtDeskNet.ExtDesk_Form)sender);
			
			// Launches the new list as an MDI form. The list does not load its grid at startup
			// (see the constructor).
			subformSet.LaunchAsMDIForm(true,null);
		}

		/// <summary>
		/// Sets the payee on every included row and on each row's invoice. Rows already on the
		/// chosen payee are not written. The routine can stop at several points before any data
		/// changes: empty list, not developer mode, either confirmation, column load cancelled, or
		/// no valid payee chosen.
		/// </summary>
		public void	OnClick_ChangePayee(object sender, EventArgs evArgs)
		/*
        ================================================================================
		Routine to set the payee ID field on all displayed payment records
        ================================================================================
        */
		{
            int intCount = 0;
            string strMessageText;
            DialogResult intReply;
            ExtCore.ExtCore_SqlConn sqlconnUpdate;
            TrlDesk_Compact_ReturnDefaultIDQuestion subqform;
            // Loads the full payee table here; it fills the picker combo box further down.
            TrlCore_SqlTable_Payee sqlListPayees = new TrlCore_SqlTable_Payee(context, true);
            sqlListPayees.SqlLoad(null);
            int intSelect;
			TrlCore_SqlTable_Invoice sqlinvoiceUpdate;
			// An empty view shows the standard empty-list error and returns before anything else
			// runs.
			if (sqlexpenditure.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyListError(context, "Expenditure");
				return;
			}

            sqlconnUpdate = null;

            // Repeats the developer-mode test that PrepareMenu_File also uses to decide whether to
            // add this item.
            if (!context.global.Developer)
			{
                MessageBox.Show("Routine only available while in developer mode");
				return;
			}

         
            strMessageText = "This routine is to be used by or under the direction of Trail Blazer staff only.  Payee ID field will be CHANGED for expenditure and invoice.  Do you wish to proceed?";

            // Two confirmations in a row; Cancel at either one ends the routine with no changes.
            intReply = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, strMessageText);
            if (intReply == DialogResult.Cancel) return;

            strMessageText = "Are you absolutely sure?";

            intReply = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, strMessageText);
            if (intReply == DialogResult.Cancel) return;

            // Makes sure the columns the update loop reads are loaded: ids used for the audit
            // record and the writes, and both payee ids. A cancelled load returns before any
            // prompt for the new payee.
            sqlexpenditure.EnsureDataPresentOpen();
            sqlexpenditure.EnsureSelected(sqlexpenditure.ExpenditureId);
            sqlexpenditure.EnsureSelected(sqlexpenditure.TransactionId);
            sqlexpenditure.EnsureSelected(sqlexpenditure.InvoiceId);
            sqlexpenditure.EnsureSelected(sqlexpenditure.PayeeId);
            sqlexpenditure.EnsureSelected(sqlexpenditure.sqlinvoice.PayeeId);
            sqlexpenditure.EnsureDataPresentClose();
            if (sqlexpenditure.EnsureDataPresentCancelled) return;

            subqform = new TrlDesk_Compact_ReturnDefaultIDQuestion(context, null, "What do you wish to set Payment Payee ID to.", "Payee");
            subqform.Prepare();

            // Adds one combo entry per payee, keyed by PayeeId. If the company name is non-blank
            // after trimming it is shown. Otherwise first and last names are trimmed and joined
            // with a space, so blank company, first "A" and last "B" gives "A B".
            for (int intRowLoop = 0; intRowLoop < sqlListPayees.dtable.Rows.Count; intRowLoop++)
            {
                sqlListPayees.GetData(intRowLoop);
                if (sqlListPayees.CompanyName.Text.Trim() != "") subqform.ctlDefaultComboBox.Add(sqlListPayees.CompanyName.Text.Trim(),sqlListPayees.PayeeId.Data);
                else subqform.ctlDefaultComboBox.Add(sqlListPayees.FirstName.Text.Trim() + " " + sqlListPayees.LastName.Text.Trim(), sqlListPayees.PayeeId.Data);
            }

            // Modal picker. A return inside the try still runs the finally block, so the form is
            // freed on every path.
            subqform.LaunchAsModalDialog();
            try
            {
                if (subqform.DialogResult == DialogResult.Cancel) return;
                intSelect = 0;
                try
                {
                    // If GetId throws, that is treated as no payee chosen, and the routine returns
                    // to the list.
                    intSelect = subqform.ctlDefaultComboBox.GetId();
                }
                catch (Exception)
                {
                    MessageBox.Show("Payee not selected. Returning to list.");
                    return;
                }
            }
            finally
            {
                subqform.FreeResources();
            }

            // An id of 0 is also treated as no selection, so no row is ever set to payee 0 through
            // this path.
            if (intSelect == 0)
            {
                MessageBox.Show("Payee not set. Returning to list.");
                return;
            }

            // A separate invoice table object used only inside the loop to read, change and write
            // each linked invoice row.
            sqlinvoiceUpdate = new TrlCore_SqlTable_Invoice(context, true);
            // Progress is sized to every view row, not only included ones, because every row steps
            // the bar before the include test.
            ProgressOpen(sqlexpenditure.ViewRowCount);
            try
            {
                for (int intRowLoop = 0; intRowLoop < sqlexpenditure.ViewRowCount; intRowLoop++)
                {
                    sqlexpenditure.GetDataThruView(intRowLoop);
                    ProgressStep();
                    // Cancel ends the loop. Rows already written and committed in earlier
                    // iterations stay as they are.
                    if (ProgressForm.Cancel)
                    {
                        break;
                    }
                    if (!sqlexpenditure.RowIncluded) continue;

                    strMessageText = "Updating Payee -- " + intRowLoop.ToString() + " expenditures processed, " + intCount.ToString() + " updates occurred.";
                    ProgressMessage(strMessageText);

                    // AssignIfDifferent leaves the column untouched when it already holds the
                    // chosen id. The IsModified test below then decides whether this row gets any
                    // write at all.
                    sqlexpenditure.PayeeId.AssignIfDifferent(intSelect);

                    if (sqlexpenditure.IsModified())
					{
                        strMessageText = "Updating Pauee for Expenditure: " + sqlexpenditure.GetDescription();
                        // One audit transaction per expenditure. The invoice row and the
                        // expenditure row are both written on the connection from BeginAuditTran
                        // before CommitAuditTran.
                        sqlexpenditure.BeginAuditTran(ref sqlconnUpdate, sqlexpenditure.TableId, sqlexpenditure.ExpenditureId.Data, strMessageText);
                        // Reads the invoice using this expenditure's InvoiceId, which the column
                        // block above made sure was loaded.
                        sqlinvoiceUpdate.SqlRead(sqlconnUpdate, sqlexpenditure.InvoiceId.Data);
                        sqlinvoiceUpdate.PayeeId.AssignIfDifferent(intSelect);
                        sqlinvoiceUpdate.SqlUpdate(sqlconnUpdate, sqlinvoiceUpdate.InvoiceId.Data);
                        sqlexpenditure.SqlUpdate(sqlconnUpdate, sqlexpenditure.ExpenditureId.Data);
                        // SetData is called after the row's SqlUpdate, as in the other update
                        // loops in this class.
                        sqlexpenditure.SetData();

                        sqlexpenditure.CommitAuditTran(ref sqlconnUpdate);
                        // Counts only rows that were actually written, so the final message
                        // reports changes, not rows visited.
                        intCount++;
                    }
                }
            }
            finally
            {
                ProgressClose();
            }

            strMessageText = "Update Payee operation complete, " + intCount.ToString() + " expenditures updated.";
            MessageBox.Show(strMessageText);
        }

        /// <summary>
        /// Counts, for each included expenditure, how many update-log detail rows exist for its
        /// Amount column. It stores the count in ModifiedCountInternal and writes each log row's
        /// keys and time to the console. There is no progress bar and no cancel once the loop
        /// starts.
        /// </summary>
        public void OnClick_FindModifiedAmounts(object sender, EventArgs evArgs)
		/*
        ================================================================================
		Counts the recorded amount changes for each selected expenditure
        ================================================================================
        */
		{
			if (sqlexpenditure.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyListError(context, "Expenditure");
				return;
			}

			// Makes sure ModifiedCountInternal is part of the loaded data before the loop writes
			// into it.
			sqlexpenditure.EnsureDataPresentOpen();
			sqlexpenditure.EnsureSelected(sqlexpenditure.ModifiedCountInternal);
            sqlexpenditure.EnsureDataPresentClose();

			if (sqlexpenditure.EnsureDataPresentCancelled)
			{
				// A cancelled column load shows a message and returns without touching any row.
				MessageBox.Show("Canceled Modified lookup", "Canceled", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

            {
                // Builds the update-log query as a join chain: detail, then header, then
                // transaction, then session. Columns are selected from each level before
                // CreateDataTable creates the table that holds them.
                ExtCore.ExtCore_SqlTable_UpdateDetail sqlupdatedetail = new ExtCore.ExtCore_SqlTable_UpdateDetail(context);
                ExtCore.ExtCore_SqlTable_UpdateHeader sqlupdateheader = sqlupdatedetail.Join_UpdateHeader();
                ExtCore.ExtCore_SqlTable_UpdateTransaction sqlupdatetransaction = sqlupdateheader.Join_UpdateTransaction();
                ExtCore.ExtCore_SqlTable_UserSession sqlsession = sqlupdatetransaction.Join_Session();
                sqlupdatedetail.SelectColumn(sqlupdatedetail.UpdateDetailKey);
                sqlupdatedetail.SelectColumn(sqlsession.SessionKey);
                sqlupdatedetail.SelectColumn(sqlupdatetransaction.UpdateTransactionKey);
                sqlupdatedetail.SelectColumn(sqlupdatetransaction.UpdateTime);
                sqlupdatedetail.SelectColumn(sqlupdateheader.Operation);
                sqlupdatedetail.SelectColumn(sqlupdatedetail.OldValue);
                sqlupdatedetail.SelectColumn(sqlupdatedetail.NewValue);
                sqlupdatedetail.CreateDataTable();

                int intKey;
                string strTableName, strColumnName, strTranslatedName;

                strTableName = sqlexpenditure.TableName;
                strColumnName = sqlexpenditure.Amount.Name;
                strTranslatedName = sqlexpenditure.Amount.DisplayName;

                for (int intRowLoop = 0; intRowLoop < sqlexpenditure.ViewRowCount; intRowLoop++)
                {
                    sqlexpenditure.GetDataThruView(intRowLoop);
                    if (!sqlexpenditure.RowIncluded) continue;
					// The key used for the log lookup is descintegerIdentity, not ExpenditureId.
					intKey = sqlexpenditure.descintegerIdentity.Data;
					// Clears the detail table before each load, so the row count below covers only
					// the current expenditure.
					sqlupdatedetail.Clear();
                    // Loads the log rows for this table name, key and the Amount column name.
                    sqlupdatedetail.LoadRowsForColumn(null, strTableName, intKey, sqlexpenditure.Amount.Name);
					// Console output only; each log row prints the expenditure key and the log's
					// detail, session and transaction keys and update time.
					for (int intSubloop = 0; intSubloop < sqlupdatedetail.dtable.Rows.Count;intSubloop++)
                    {
                        sqlupdatedetail.GetData(intSubloop);
                        ExtCore.ExtCore_Console.WriteLine(context, "Current RowKey :" + intKey.ToString());
                        ExtCore.ExtCore_Console.WriteLine(context, "UpdateDetailKey:" + sqlupdatedetail.UpdateDetailKey.Data.ToString());
                        ExtCore.ExtCore_Console.WriteLine(context, "SessionKey     :" + sqlsession.SessionKey.Data.ToString());
                        ExtCore.ExtCore_Console.WriteLine(context, "TransactionKey :" + sqlupdatetransaction.UpdateTransactionKey.Data.ToString());
                        ExtCore.ExtCore_Console.WriteLine(context, "UpdateTime     :" + sqlupdatetransaction.UpdateTime.Data.ToString());
                    }
                    // The count is the number of log rows found. For example, three logged Amount
                    // changes give 3, and none gives 0.
                    sqlexpenditure.ModifiedCountInternal.Data = sqlupdatedetail.dtable.Rows.Count;
                    sqlexpenditure.SetData();
                }
            }
            // Shown after the loop whether or not any included row had log entries.
            MessageBox.Show("Done finding Modified lookup");

        }

        /// <summary>
        /// Walks included rows and sets the expenditure amount to the invoice's original amount
        /// when the three tests in the block comment all hold. Each fixed row gets its own audit
        /// transaction. Cancel on the progress form stops the remaining rows.
        /// </summary>
        public void	OnClick_FixPrisalixZeroAmountPaymentRecords(object sender, EventArgs evArgs)
		/*
        ================================================================================
		Routine to correct a problem with a customer account.  That account had a number of invoice/payment records with expenditures with zero amounts, which caused a conflict with the FEC.
		Invoice amounts are correct, but the associated payment records for the invoice checks are off.
		Check the following criteria:
				Invoice original amount not zero
				Invoice expenditures total zero
				Payment account type not 4
			If those are true set the expenditure amount to the invoice original amount
        ================================================================================
        */
		{
            int intCount = 0;
			// Empty-view check. The developer-mode check and the single confirmation follow.
			if (sqlexpenditure.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyListError(context, "Expenditure");
				return;
			}

            string strMessageText;
            DialogResult intReply;
            ExtCore.ExtCore_SqlConn sqlconnUpdate;

            sqlconnUpdate = null;

            if (!context.global.Developer)
            {
                MessageBox.Show("Routine only available while in developer mode");
                return;
            }

            strMessageText = "This routine is to be used by or under the direction of Trail Blazer staff only.  It was used to correct a problem with the Sam Prisalix account where a number of invoices had payment records with zero amounts.  Do you wish to proceed?";

            intReply = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, strMessageText);
            if (intReply == DialogResult.Cancel) return;

            // Loads the invoice totals and the account type that the tests below read, plus the
            // ids needed for the audit record and the write.
            sqlexpenditure.EnsureDataPresentOpen(); 
            sqlexpenditure.EnsureSelected(sqlexpenditure.ExpenditureId);
            sqlexpenditure.EnsureSelected(sqlexpenditure.Amount);
            sqlexpenditure.EnsureSelected(sqlexpenditure.sqlinvoice.Expenditures);
			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlinvoice.OriginalAmount);
			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlAccount.AccountTypeId);
			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlpaymentmethod.Description);
			sqlexpenditure.EnsureDataPresentClose();
            if (sqlexpenditure.EnsureDataPresentCancelled) return;
               
            // Progress is sized to every view row; the include test comes after each step.
            ProgressOpen(sqlexpenditure.ViewRowCount);
            try
            {
                for (int intRowLoop = 0; intRowLoop < sqlexpenditure.ViewRowCount; intRowLoop++)
                {
                    sqlexpenditure.GetDataThruView(intRowLoop);
                    ProgressStep();
                    if (ProgressForm.Cancel)
                    {
                        break;
                    }
                    if (!sqlexpenditure.RowIncluded) continue;

                    // Check if we need to make a change

                    if (sqlexpenditure.sqlinvoice.OriginalAmount.Data == 0M) continue;
                    // The invoice's expenditures total must be exactly 0. Any non-zero total,
                    // positive or negative, skips the row.
                    if (sqlexpenditure.sqlinvoice.Expenditures.Data != 0M) continue;
                    // Rows whose account type id is 4 are skipped.
                    if (sqlexpenditure.sqlAccount.AccountTypeId.Data == 4) continue;

                    strMessageText = "Updating payment records -- " + intRowLoop.ToString() + " expenditures processed, " + intCount.ToString() + " updates occurred.";
                    ProgressMessage(strMessageText);

                    strMessageText = "Fixing Zero-amount Expenditure: " + sqlexpenditure.GetDescription();

                    sqlexpenditure.BeginAuditTran(ref sqlconnUpdate, sqlexpenditure.TableId, sqlexpenditure.ExpenditureId.Data, strMessageText);
                    // Copies the invoice amount onto this expenditure. For example, an invoice
                    // with original amount 250.00 and expenditures total 0 on any other account
                    // type leaves the expenditure at 250.00.
                    sqlexpenditure.Amount.Data = sqlexpenditure.sqlinvoice.OriginalAmount.Data;
                    sqlexpenditure.SqlUpdate(sqlconnUpdate, sqlexpenditure.ExpenditureId.Data);
                    sqlexpenditure.SetData();
                    sqlexpenditure.CommitAuditTran(ref sqlconnUpdate);
                    // Counts rows actually changed; skipped and excluded rows are not counted.
                    intCount++;
                }
            }
            finally
            {
                ProgressClose();
            }

            strMessageText = "Update expenditure operation complete, " + intCount.ToString() + " expenditures updated.";

            // The result is shown through DisplayInformation rather than MessageBox.Show.
            ExtCore.ExtCore_Util.DisplayInformation(context, strMessageText);
        }

        /// <summary>
        /// All the work happens inside the modal dialog; this handler only shows it and frees it
        /// when it closes.
        /// </summary>
        public void OnClick_FixInvoiceNumber(object sender, EventArgs evArgs)
		/*
        ================================================================================
		Routine not for general use
		Used to repair erroneous invoice numbers
        ================================================================================
        */
		{
			TrlDesk_Compact_ExpenditureFix1stInterstate subform = new TrlDesk_Compact_ExpenditureFix1stInterstate(context,formContainer);
			subform.LaunchAsModalDialog();
			subform.FreeResources();
		}

		/// <summary>
		/// Opens the payment card for the given expenditure id as a modal dialog. It passes the
		/// list's invoice and payee join objects as the card's owners and allows the invoice link.
		/// The card is freed when the dialog closes.
		/// </summary>
		public void OnClick_OpenExpenditure(int intId)
		{
			TrlDesk_Card_InvoicePayment cardpayment = new TrlDesk_Card_InvoicePayment(context,panelformOwner);
			cardpayment.RecordID = intId;
			cardpayment.sqlinvoiceowner = sqlexpenditure.sqlinvoice;
			cardpayment.sqlpayeeowner = sqlexpenditure.sqlpayeeMemo;
			cardpayment.AllowInvoiceLink = true;
			cardpayment.LaunchAsModalDialog();
			cardpayment.FreeResources();
		}

		/// <summary>
		/// Opens the payee card for the given id as an MDI form. Unlike OnClick_OpenExpenditure, it
		/// is not modal and is not freed here.
		/// </summary>
		public void OnClick_OpenPayee(int intId)
		{			
			ExtDeskNet.ExtDesk_Panel_Card cardpayee = new TrlDesk_Card_Payee(context,this);
			cardpayee.RecordID = intId;
			cardpayee.Prepare();
			cardpayee.LaunchAsMDIForm(true,null);
		}

		/// <summary>
		/// Numbers and prints checks for the included rows. All included rows must use one payment
		/// account, and the user is warned before rows that already have check numbers are
		/// reprinted. The numbers are consecutive from a start the user confirms in the print
		/// dialog. Each is written to the expenditure and its transaction, the account's starting
		/// check number moves past the last one used, and then the batch report is launched.
		/// </summary>
		public void OnClick_PrintChecksBatch(object sender, EventArgs evArgs)
		/*
        ================================================================================
		Prints the selected checks as a batch and assigns their check numbers
        ================================================================================
        */
		{
			DialogResult intReply;
			TrlDesk_Compact_PrintCheck subSet;
			TrlDesk_PrintDoc_Invoice_BatchChecks subreport;
			TrlCore_SqlTable_Transaction sqltransaction;
            int intCountSelected = 0;
            int intBatchStart = 0;
            int intRowLoop = 0;
            int intCurrentAccountID = 0;

            bool MismtachBanksSelected = false;
            bool CheckNumberPresent = false;

            string strWarningMessage;

			// One connection variable, passed by ref to every BeginAuditTran and CommitAuditTran
			// pair below.
			ExtCore.ExtCore_SqlConn sqlconnUpdate = null;			//SQL connection used for transactional integrity

			if (sqlexpenditure.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyListError(context, "Expenditure");
				return;
			}

			// Loads the account, bank, payee address and check columns that the batch dialog and
			// the printed report read from this table.
			sqlexpenditure.EnsureDataPresentOpen();	
			sqlexpenditure.EnsureSelected(sqlexpenditure.PaymentAccountId);

			sqlexpenditure.EnsureSelected(sqlexpenditure.Memo);
			sqlexpenditure.EnsureSelected(sqlexpenditure.CheckNumber);
			sqlexpenditure.EnsureSelected(sqlexpenditure.Amount);
			sqlexpenditure.EnsureSelected(sqlexpenditure.TransactionId);

			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlAccount.AccountId);
			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlAccount.AccountZipCode);
			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlAccount.AccountName);

			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlAccount.BankName);
			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlAccount.BankStreet);
			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlAccount.AccountNumber);
			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlAccount.BankZipCode);
			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlAccount.BankCity);
			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlAccount.BankState);
			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlAccount.StartingCheckNumber);

			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlpayeeMemo.CompanyName);
			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlpayeeMemo.FirstName);
			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlpayeeMemo.LastName);
			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlpayeeMemo.CreditorTypeCode);
			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlpayeeMemo.Street);
			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlpayeeMemo.Street2);
			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlpayeeMemo.ZipCode);
			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlpayeeMemo.City);
			sqlexpenditure.EnsureSelected(sqlexpenditure.sqlpayeeMemo.State);
			sqlexpenditure.EnsureDataPresentClose();

			if (sqlexpenditure.EnsureDataPresentCancelled)
			{
				MessageBox.Show("Canceled Batch Check Printing.", "Canceled", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
            // Header of the reprint warning; each already-numbered included row appends one line
            // to it in the loop below.
            strWarningMessage = "Alert: We noticed you have selected one or more checks that have already been printed. Do you really want to reprint the following checks?\n";

            // How many records are selected?
            for (int intRowSelectLoop = 0; intRowSelectLoop < sqlexpenditure.ViewRowCount; intRowSelectLoop++)
            {
                // First pass only counts included rows; the count becomes BatchCount in the print
                // dialog.
                sqlexpenditure.GetDataThruView(intRowSelectLoop);
                if (!sqlexpenditure.RowIncluded) continue;
                intCountSelected++;                
            }

            // Let the user select at least one check for printing
            if (intCountSelected == 0)
            {
                // No included rows means nothing to print, so an error is shown and the routine
                // returns.
                ExtCore.ExtCore_Util.DisplayError(context, "Please select checks to print.");
                return;
            }

            intRowLoop = 0;
            // Iterate through all selected entries for batch check printing
            for (int intRowSelectLoop = 0; intRowSelectLoop < sqlexpenditure.ViewRowCount; intRowSelectLoop++)
            {
                sqlexpenditure.GetDataThruView(intRowSelectLoop);
                if (!sqlexpenditure.RowIncluded) continue;

                // Check if the check number is set for this entry. 
                if (sqlexpenditure.CheckNumber.Text.Trim() != "")
                {
                    CheckNumberPresent = true; // Make note that this warning should be presented to the reader
                    // Each already-numbered check adds its number and its amount formatted as
                    // currency with the "C" format of the current culture.
                    strWarningMessage = strWarningMessage + "\n Check Number: " + sqlexpenditure.CheckNumber.Text + " for " + sqlexpenditure.Amount.Data.ToString("C");
                }

                // The first included row sets the account id, and any later included row with a
                // different id stops the pass. For example, included rows on accounts 7, 7 and 9
                // stop at the third row.
                if (intRowLoop == 0) intCurrentAccountID = sqlexpenditure.PaymentAccountId.Data;
                else
                {
                    if (intCurrentAccountID != sqlexpenditure.PaymentAccountId.Data)
                    {
                        MismtachBanksSelected = true;
                        break;
                    }
                }
                intRowLoop += 1;
            }

            if (MismtachBanksSelected)
            {
                // Mixed accounts end the routine before any number is assigned or any dialog
                // opens.
                MessageBox.Show("You have selected checks written from two or more different banks; batch check printing only allows check written from a single bank.", "Mismatched Banks Selected", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Present the warning message to the user
            if (CheckNumberPresent)
            {
                // No is the default button. Answering No ends the routine with nothing changed;
                // Yes goes on and renumbers those checks too.
                intReply = MessageBox.Show(strWarningMessage,"Reprint Selected Checks?", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2);
                if (intReply == DialogResult.No) return;
            }

            intRowLoop = 0;
			// Turns the account's StartingCheckNumber text into the proposed first number shown in
			// the print dialog.
			intBatchStart = ExtCore.ExtCore_Int32.Parse(context, sqlexpenditure.sqlAccount.StartingCheckNumber.Text,out bool result);

			subSet = new TrlDesk_Compact_PrintCheck(context,formContainer);
			// Tells the dialog it is a batch and gives it the check count, proposed start and bank
			// and account names.
			subSet.IsBatch = true;
			subSet.BatchCount = intCountSelected;
            subSet.BatchStartingCheck = intBatchStart;
            subSet.BatchBankName = sqlexpenditure.sqlAccount.BankName.Text;
            subSet.BatchAccountName = sqlexpenditure.sqlAccount.AccountName.Text;

			subSet.LaunchAsModalDialog();
			try
			{
				// Process the batch check printing request
				if (subSet.DialogResult == DialogResult.Cancel) return;
                
                // Transaction object used in the loop to copy each new check number onto the
                // expenditure's transaction row.
                sqltransaction = new TrlCore_SqlTable_Transaction(context);
                sqltransaction.SelectColumn(sqltransaction.TransactionId);
                sqltransaction.SelectColumn(sqltransaction.CheckNumber);

                // The start is read back from the dialog, so a number the user typed overrides the
                // account's stored one.
                intBatchStart = subSet.ctlStartingCheckNumber.Data;
				intRowLoop = 0;
				for (intRowLoop = 0; intRowLoop < sqlexpenditure.ViewRowCount; intRowLoop++)
                {
                    sqlexpenditure.GetDataThruView(intRowLoop);
					if (!sqlexpenditure.RowIncluded) continue;
					// One audit transaction per check, under the table id passed as a literal.
					sqlexpenditure.BeginAuditTran(ref sqlconnUpdate, 11007, (int)sqlexpenditure.ExpenditureId.Data,
						"Updated Check Number: " + intBatchStart.ToString());
					// The account join's StartingCheckNumber and the expenditure's CheckNumber
					// both get the current number and are marked Modified before SqlUpdate.
					sqlexpenditure.sqlAccount.StartingCheckNumber.Text = intBatchStart.ToString();
					sqlexpenditure.sqlAccount.StartingCheckNumber.Modified = true;
					sqlexpenditure.CheckNumber.Text = intBatchStart.ToString();
					sqlexpenditure.CheckNumber.Modified = true;
					sqlexpenditure.SqlUpdate(sqlconnUpdate, sqlexpenditure.ExpenditureId.Data);
					sqlexpenditure.SetData();
                    // A row with TransactionId 0 throws ExtCore_Exception. Rows before it have
                    // already passed CommitAuditTran, the finally block frees the dialog, and no
                    // report is printed.
                    if (sqlexpenditure.TransactionId.Data == 0) throw new ExtCore.ExtCore_Exception(null);

                    sqltransaction.SqlRead(sqlconnUpdate, sqlexpenditure.TransactionId.Data);
                    // The transaction row gets the same check number text as the expenditure,
                    // written on the same connection before the commit.
                    sqltransaction.CheckNumber.Text = sqlexpenditure.CheckNumber.Text;
                    sqltransaction.SqlUpdate(sqlconnUpdate, sqltransaction.TransactionId.Data);

                    sqlexpenditure.CommitAuditTran(ref sqlconnUpdate);
					// Consecutive numbering: a start of 1001 with three included rows gives 1001,
					// 1002 and 1003, leaving intBatchStart at 1004.
					intBatchStart += 1;
				}

                //Update payment account banking information
				sqlexpenditure.sqlAccount.BeginAuditTran(ref sqlconnUpdate, 11331, sqlexpenditure.sqlAccount.AccountId.Data,
					"Updated Starting Check Number: " + intBatchStart.ToString());
				// After the loop intBatchStart is one past the last number used, and it becomes
				// the account's stored starting number. The row written is the one for
				// intCurrentAccountID, the single account checked earlier.
				sqlexpenditure.sqlAccount.StartingCheckNumber.Text = intBatchStart.ToString();
				sqlexpenditure.sqlAccount.SqlUpdate(sqlconnUpdate, intCurrentAccountID);
				sqlexpenditure.SetData();
				sqlexpenditure.sqlAccount.CommitAuditTran(ref sqlconnUpdate);
				//Print report
				subreport = new TrlDesk_PrintDoc_Invoice_BatchChecks(context);
				// The report gets the expenditure table after the numbers were written, plus the
				// dialog and its batch settings.
				subreport.Launch(formContainer, sqlexpenditure,subSet);

			}
			finally
			{
				// Frees the print dialog on every path: cancel, normal end, or an exception in the
				// loop.
				subSet.FreeResources();
			}
			return;
		}

		/// <summary>
		/// Sets the election on every included row and on each row's invoice. It follows the same
		/// guards, picker, per-row audit transaction and count as OnClick_ChangePayee, with
		/// elections in place of payees.
		/// </summary>
		public void OnClick_SetElectionID(object sender, EventArgs evArgs)
		/*
        ================================================================================
		Routine to set the election ID field on all displayed payment records
        ================================================================================
        */
		{
            int intCount = 0;
            string strMessageText;
            DialogResult intReply;
            ExtCore.ExtCore_SqlConn sqlconnUpdate;
            TrlDesk_Compact_ReturnDefaultIDQuestion subqform;
            int intSelect;

            TrlCore_SqlTable_Invoice sqlinvoiceUpdate;
			if (sqlexpenditure.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyListError(context, "Expenditure");
				return;
			}

            sqlconnUpdate = null;

            if (!context.global.Developer)
			{
                MessageBox.Show("Routine only available while in developer mode");
				return;
			}

         
            strMessageText = "This routine is to be used by or under the direction of Trail Blazer staff only.  Election ID field will be CHANGED for expenditure and invoice.  Do you wish to proceed?";

            intReply = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, strMessageText);
            if (intReply == DialogResult.Cancel) return;

            strMessageText = "Are you absolutely sure?";

            intReply = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, strMessageText);
            if (intReply == DialogResult.Cancel) return;

            // Loads the ids used by the loop and ElectionId. InvoiceId, read by the loop, is
            // already in SetSqlSelect's column list.
            sqlexpenditure.EnsureDataPresentOpen();
            sqlexpenditure.EnsureSelected(sqlexpenditure.ExpenditureId);
            sqlexpenditure.EnsureSelected(sqlexpenditure.PaymentAccountId);
            sqlexpenditure.EnsureSelected(sqlexpenditure.TransactionId);
            sqlexpenditure.EnsureSelected(sqlexpenditure.ElectionId);
            sqlexpenditure.EnsureDataPresentClose();
            if (sqlexpenditure.EnsureDataPresentCancelled) return;

            subqform = new TrlDesk_Compact_ReturnDefaultIDQuestion(context, null, "What do you wish to set Payment Account ID to.", "Account Type");
            subqform.Prepare();

            // The picker is filled from the global election table's current rows with no new load,
            // one entry per election keyed by ElectionId.
            for (int intRowLoop = 0; intRowLoop < context.global.sqlelection.dtable.Rows.Count; intRowLoop++)
            {
                context.global.sqlelection.GetData(intRowLoop);
                subqform.ctlDefaultComboBox.Add(context.global.sqlelection.ElectionName.Text, context.global.sqlelection.ElectionId.Data);
            }

            subqform.LaunchAsModalDialog();
            try
            {
                if (subqform.DialogResult == DialogResult.Cancel) return;
                intSelect = 0;
                try
                {
                    // If GetId throws, that is treated as no selection.
                    intSelect = subqform.ctlDefaultComboBox.GetId();
                }
                catch (Exception)
                {
                    MessageBox.Show("Account not selected. Returning to list.");
                    return;
                }
            }
            finally
            {
                subqform.FreeResources();    
            }

            // Id 0 is treated as no selection and ends the routine before any write.
            if (intSelect == 0)
            {
                MessageBox.Show("Account not set. Returning to list.");
                return;
            }

            sqlinvoiceUpdate = new TrlCore_SqlTable_Invoice(context, true);
            ProgressOpen(sqlexpenditure.ViewRowCount);
            try
            {
                for (int intRowLoop = 0; intRowLoop < sqlexpenditure.ViewRowCount; intRowLoop++)
                {
                    sqlexpenditure.GetDataThruView(intRowLoop);
                    ProgressStep();
                    if (ProgressForm.Cancel)
                    {
                        break;
                    }
                    if (!sqlexpenditure.RowIncluded) continue;

                    strMessageText = "Updating Election -- " + intRowLoop.ToString() + " expenditures processed, " + intCount.ToString() + " updates occurred.";
                    ProgressMessage(strMessageText);

                    // Leaves the column unchanged if it already holds the chosen election.
                    // IsModified then decides whether the row is written.
                    sqlexpenditure.ElectionId.AssignIfDifferent(intSelect);

                    if (sqlexpenditure.IsModified())
					{
                        strMessageText = "Updating Election for Expenditure: " + sqlexpenditure.GetDescription();
                        sqlexpenditure.BeginAuditTran(ref sqlconnUpdate, sqlexpenditure.TableId, sqlexpenditure.ExpenditureId.Data, strMessageText);
                        // Reads the linked invoice on the audit connection, sets its election if
                        // different, and writes it before the expenditure row.
                        sqlinvoiceUpdate.SqlRead(sqlconnUpdate, sqlexpenditure.InvoiceId.Data);
                        sqlinvoiceUpdate.ElectionId.AssignIfDifferent(intSelect);
                        sqlinvoiceUpdate.SqlUpdate(sqlconnUpdate, sqlinvoiceUpdate.InvoiceId.Data);
                        sqlexpenditure.SqlUpdate(sqlconnUpdate, sqlexpenditure.ExpenditureId.Data);
                        sqlexpenditure.SetData();

                        sqlexpenditure.CommitAuditTran(ref sqlconnUpdate);
                        // Counts only rows that were written.
                        intCount++;
                    }
                }
            }
            finally
            {
                ProgressClose();
            }

            strMessageText = "Update Election operation complete, " + intCount.ToString() + " expenditures updated.";
            MessageBox.Show(strMessageText);
        }

        /// <summary>
        /// Validates every included expenditure before changing anything. The rules cover memo
        /// kind, check number, the existing flag and the summed total against the chosen invoice's
        /// FinalAmount. The changes then all run under one audit transaction committed once after
        /// the loop.
        /// </summary>
        public void OnClick_SetFECmemoflag(object sender, EventArgs evArgs)
		/*
        ================================================================================
			Routine designed to change selected Memo records into a single FEC Memo record that represents the total amount paid on the check.

			Checks the following conditions:
				item->ImportReferenceKey exists
				item->ImportReferenceKey > 0
				item->Invoice.kind = 'memo'
				item.CheckNumber is equal for all set entries
				No entry has item.FECMemoFlag already set
				the total of all checked items = Invoice.FinalAmount
		
			If the conditions are true it then changes all the Expenditure records
				for each item: item.InvoiceId = newinvoice  (newinvoice is the one checked by the user
				for each item: item.FecMemoFlag = 1
		
			Once all the expenditures have been processed
				UPDATE the transaction object, set amount = 0, clear = 1
				!!we need clear = 1 for FEC export
				delete all the individual memo items
        ================================================================================
        */
		{
			// strAuditText first holds the first row's check number for comparison, and is later
			// reused for the audit text.
			int intCount = 0;
			int intInvoiceId;
			int intInvoiceOld;
			string strMessageText, strAuditText = null;
			DialogResult intReply;
			bool bFirstPass = true;
			decimal decTotalAmount;
			TrlCore_SqlTable_Invoice sqlinvoice;
			TrlCore_SqlTable_Transaction sqltransaction;
			ExtCore.ExtCore_SqlConn sqlconnUpdate = null;			//SQL connection used for transactional integrity

			if (sqlexpenditure.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyListError(context, "Expenditure");
				return;
			}

			if (!context.global.Developer)
			{
				MessageBox.Show("Routine only available while in developer mode");
				return;
			}

			strMessageText = "This routine is to be used by or under the direction of Trail Blazer staff only.  Set Expenditure FECMemoFlag, cause expenditure to point bank at aggregate invoice, and delete memo invoices for list of Expenditures.  Do you wish to proceed?";

			intReply = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, strMessageText);
			if (intReply == DialogResult.Cancel) return;

			TrlDesk_Compact_GetInvoiceID subResult = new TrlDesk_Compact_GetInvoiceID(context, this);
			// Asks for the aggregate invoice id. The dialog is freed in the finally block even
			// when the user does not press OK.
			intReply = subResult.LaunchAsModalDialog();

			try
			{
				if (intReply != DialogResult.OK) return;            // User cancelled
				intInvoiceId = subResult.ctlInvoiceId.Data;			//Save result id
			}
			finally
			{
				subResult.FreeResources();
			}

			// Reads only the id and FinalAmount of the chosen invoice. The same object is later
			// used to delete the old memo invoices by id.
			sqlinvoice = new TrlCore_SqlTable_Invoice(context);
			sqlinvoice.SelectColumn(sqlinvoice.InvoiceId);
			sqlinvoice.SelectColumn(sqlinvoice.FinalAmount);
			sqlinvoice.SqlRead(null, intInvoiceId);			//Read selected row
			// Transaction object with only the id, amount and cleared columns selected, used to
			// change each expenditure's transaction row.
			sqltransaction = new TrlCore_SqlTable_Transaction(context);
			sqltransaction.SelectColumn(sqltransaction.TransactionId);
			sqltransaction.SelectColumn(sqltransaction.PaymentAmount);
			sqltransaction.SelectColumn(sqltransaction.Cleared);

			// Do the validation

			//Check for expenditure data being present
			sqlexpenditure.EnsureDataPresentOpen();
			sqlexpenditure.EnsureSelected(sqlexpenditure.CheckNumber);
			sqlexpenditure.EnsureSelected(sqlexpenditure.ExpenditureId);
			sqlexpenditure.EnsureSelected(sqlexpenditure.PaymentAccountId);
			sqlexpenditure.EnsureSelected(sqlexpenditure.FECMemoFlag);
			sqlexpenditure.EnsureSelected(sqlexpenditure.TransactionId);
			sqlexpenditure.EnsureSelected(sqlexpenditure.PayeeId);
			sqlexpenditure.EnsureSelected(sqlexpenditure.InvoiceId);
			sqlexpenditure.EnsureSelected(sqlexpenditure.ImportReferenceKey);
			// The memo kind column is loaded only when the sqlariexp join exists.
			if (sqlexpenditure.sqlariexp != null) sqlexpenditure.EnsureSelected(sqlexpenditure.sqlariexp.kind);
			sqlexpenditure.EnsureDataPresentClose();
			if (sqlexpenditure.EnsureDataPresentCancelled) return;

			// Verify that all selected items are memo items and are from the same bank account
			decTotalAmount = 0M;
			// Walks the underlying data table with GetData instead of going through the view as
			// the other handlers do.
			ProgressOpen(sqlexpenditure.dtable.Rows.Count);
			try
			{
				for (int intRowLoop2 = 0; intRowLoop2 < sqlexpenditure.dtable.Rows.Count;intRowLoop2++)
				{
					int intRC = sqlexpenditure.GetData(intRowLoop2);  //Get the next row
					// A non-zero return code skips the row without a progress step.
					if (intRC != 0) continue;   // Can be fetch aborted, or future deletion illegal
					ProgressStep();
					if (!sqlexpenditure.RowIncluded) continue;		//Was it selected?
					// Rows already on the aggregate invoice are left out of the checks and are not
					// added to the total.
					if (sqlexpenditure.InvoiceId.Data == intInvoiceId) continue;	//Already points at the aggregate invoice
					//Check that all items are memo items
					if (sqlexpenditure.ImportReferenceKey.Data != 0)
					{
						// The kind is compared after ToLower, so "Memo" and "MEMO" both pass. Rows
						// whose ImportReferenceKey is 0 skip this test.
						if (sqlexpenditure.sqlariexp.kind.Text.ToLower() != "memo")
						{
							ExtDeskNet.ExtDesk_Util.DisplayError("List contains an entry that as not a memo entry -- redo search to include only memo entries");
							return;
						}
					}
					if (bFirstPass)
					{
						//Save check number so we can verify we have all items from the same bank account
						strAuditText = sqlexpenditure.CheckNumber.Text;
						bFirstPass = false;
					}
					// Check numbers are compared as exact strings against the first included row,
					// so "101" and "101 " count as different.
					if (strAuditText != sqlexpenditure.CheckNumber.Text)
					{
						ExtDeskNet.ExtDesk_Util.DisplayError("Check numbers not equal, redo search to include only expenditures with same check number");
						return;
					}
					// One row already flagged stops the whole routine before any change is made.
					if (sqlexpenditure.FECMemoFlag.Data)
					{
						ExtDeskNet.ExtDesk_Util.DisplayError("FEC Memo item has already been set for at least one of the items in list");
						return;
					}
					//Accumulate total amount they must match invoice total amount
					decTotalAmount += sqlexpenditure.Amount.Data;
				}			
			}
			finally
			{
				ProgressClose();
			}
			// Writes the summed total and the invoice total to the console before they are
			// compared.
			ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + "dectotal =  " + decTotalAmount.ToString());
			ExtCore.ExtCore_Console.WriteLine(context, ExtCore.ExtCore_Debug.GetSourceLoc() + "invoice total =  " + sqlinvoice.FinalAmount.Data.ToString());

			//Validate total amount
			if (decTotalAmount != sqlinvoice.FinalAmount.Data)
			{
				// Decimal equality must be exact. For example, 100.00 plus 50.00 matches an
				// invoice of 150.00, but 149.99 is rejected and nothing is changed.
				ExtDeskNet.ExtDesk_Util.DisplayError("Total of expenditures in list does not match the selected invoice amount");
				return;  //Bail on list
			}

			//Data validated, process the list

			ProgressOpen(sqlexpenditure.dtable.Rows.Count);
			try
			{
				strAuditText = "Setting FECMemoFlag for Expenditure";
				// One audit transaction under record id 0 covers the whole batch. The commit comes
				// only after the loop, so an exception inside the loop skips it.
				sqlexpenditure.BeginAuditTran(ref sqlconnUpdate, sqlexpenditure.TableId, 0, strAuditText);
				for (int intRowLoop2 = 0; intRowLoop2 < sqlexpenditure.dtable.Rows.Count; intRowLoop2++)
				{
					int intRC = sqlexpenditure.GetData(intRowLoop2);  //Get the next row
					// Same return-code skip as in the validation pass.
					if (intRC != 0) continue;   // Can be fetch aborted, or future deletion illegal
					ProgressStep();
					if (!sqlexpenditure.Include.Data) continue;       //The row was excluded

					strMessageText = "Setting FECMemoFlag -- " + intRowLoop2.ToString() + " expenditures processed, " + intCount.ToString() + " updates occurred.";
					ProgressMessage(strMessageText);

					// Rows already on the aggregate invoice get no update, matching the validation
					// pass that left them out of the total.
					if (sqlexpenditure.InvoiceId.Data == intInvoiceId) continue; //Don't update if marked with the aggregate invoice (done previously)
					// The old invoice id is saved before InvoiceId is overwritten, because the
					// delete below needs it.
					intInvoiceOld = sqlexpenditure.InvoiceId.Data;
					//Process .. we need to issue the transaction data at same time as expenditure data
					sqltransaction.SqlRead(sqlconnUpdate, sqlexpenditure.TransactionId.Data);
					//We need to zero the transaction amount, and force the cleared = 1 for FEC qualification
					sqltransaction.PaymentAmount.Data = 0M;
					sqltransaction.Cleared.Data = true;
					// The transaction row, with amount zeroed and cleared set, is written before
					// the expenditure row on the same connection.
					sqltransaction.SqlUpdate(sqlconnUpdate, sqlexpenditure.TransactionId.Data);

					sqlexpenditure.FECMemoFlag.Data = true;						//Set the flag
					// The expenditure moves to the aggregate invoice with FECMemoFlag set, then is
					// written.
					sqlexpenditure.InvoiceId.Data = intInvoiceId;				//Update to point to aggregate invoice
					sqlexpenditure.SqlUpdate(sqlconnUpdate, sqlexpenditure.ExpenditureId.Data);
					// Deletes the old invoice by the saved id. The aggregate invoice cannot be
					// passed here, because rows already pointing at it were skipped.
					sqlinvoice.SqlDelete(sqlconnUpdate, intInvoiceOld);			//Delete the old memo invoice
					intCount++;
				}			
				sqlexpenditure.CommitAuditTran(ref sqlconnUpdate);
			}			
			finally
			{
				ProgressClose();
			}

			// The count covers expenditures moved, each with one invoice deleted.
			strMessageText = "Setting FECMemoFlag operation complete, " + intCount.ToString() + " expenditures updated.";
			MessageBox.Show(strMessageText);
		}

		/// <summary>
		/// Sets the payment account on every included row and on each row's transaction. It also
		/// copies the account's FEC type id, carried as the combo entry's tag. The update loop sits
		/// inside the picker's try block, so the dialog stays alive while the loop reads the tag,
		/// and is freed after the loop.
		/// </summary>
		public void OnClick_SetPaymentAccountID(object sender, EventArgs evArgs)
		/*
        ================================================================================
		Routine to set the accountId field on all displayed payment records
        ================================================================================
        */
		{
            int intCount = 0;
            string strMessageText;
            DialogResult intReply;
            ExtCore.ExtCore_SqlConn sqlconnUpdate;
            TrlDesk_Compact_ReturnDefaultIDQuestion subqform;
            int intSelect;
            int intFecTypeId;
			if (sqlexpenditure.ViewRowCount == 0)
			{
				TrlCore_Util.DisplayEmptyListError(context, "expenditures");
				return;
			}

			if (!context.global.Developer)
			{
				MessageBox.Show("Routine only available while in developer mode");
				return;
			}

			// Connection variable shared by each row's BeginAuditTran and CommitAuditTran.
			sqlconnUpdate = null;

			
			strMessageText = "This routine is to be used by or under the direction of Trail Blazer staff only.  Payment Account ID field will be CHANGED.  Do you wish to proceed?";

			// Two confirmations; Cancel at either one returns with nothing changed.
			intReply = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, strMessageText);
			if (intReply == DialogResult.Cancel) return;

			strMessageText = "Are you absolutely sure?";

			intReply = ExtDeskNet.ExtDesk_MessageBox.VerifyIntent(this, strMessageText);
			if (intReply == DialogResult.Cancel) return;

			// Loads the expenditure, account and transaction ids that the loop reads and writes.
			sqlexpenditure.EnsureDataPresentOpen();
			sqlexpenditure.EnsureSelected(sqlexpenditure.ExpenditureId);
			sqlexpenditure.EnsureSelected(sqlexpenditure.PaymentAccountId);
			sqlexpenditure.EnsureSelected(sqlexpenditure.TransactionId);
			sqlexpenditure.EnsureDataPresentClose();
			if (sqlexpenditure.EnsureDataPresentCancelled) return;

			subqform = new TrlDesk_Compact_ReturnDefaultIDQuestion(context, null, "What do you wish to set Payment Account ID to.", "Account Type");
			subqform.Prepare();

			// Loads every account. Each combo entry carries the account name as text, AccountId as
			// id and AccountFecTypeId as tag.
			TrlCore_SqlTable_Account sqlaccount = new TrlCore_SqlTable_Account(context, true);
			sqlaccount.SqlLoad(null);
			for (int intRowLoop = 0; intRowLoop < sqlaccount.dtable.Rows.Count; intRowLoop++)
			{
				sqlaccount.GetData(intRowLoop);
				subqform.ctlDefaultComboBox.Add(sqlaccount.AccountName.Text, sqlaccount.AccountId.Data, sqlaccount.AccountFecTypeId.Data);
			}

			subqform.LaunchAsModalDialog();
			try
			{
				if (subqform.DialogResult == DialogResult.Cancel) return;
				intSelect = 0;
				try
				{
					// If GetId throws, that is treated as no account chosen; the finally block
					// still frees the dialog.
					intSelect = subqform.ctlDefaultComboBox.GetId();
				}
				catch (Exception)
				{
					MessageBox.Show("Account not selected. Returning to list.");
					return;
				}

				// Account id 0 also ends the routine, before any write or progress form.
				if (intSelect == 0)
				{
					MessageBox.Show("Account not set. Returning to list.");
					return;
				}

				// Transaction object used inside the loop to set the account and FEC type on each
				// expenditure's transaction row.
				TrlCore_SqlTable_Transaction sqltransaction = new TrlCore_SqlTable_Transaction(context, true);
				// Progress is sized to every view row; cancel stops the remaining rows, and
				// earlier commits stay.
				ProgressOpen(sqlexpenditure.ViewRowCount);
				try
				{
					for (int intRowLoop = 0; intRowLoop < sqlexpenditure.ViewRowCount; intRowLoop++)
					{
						sqlexpenditure.GetDataThruView(intRowLoop);
						ProgressStep();
						if (ProgressForm.Cancel)
						{
							break;
						}
						if (!sqlexpenditure.RowIncluded) continue;

						strMessageText = "Updating Account -- " + intRowLoop.ToString() + " expenditures processed, " + intCount.ToString() + " updates occurred.";
						ProgressMessage(strMessageText);

						// Only an account id different from the current one marks the row
						// modified. IsModified then gates the write.
						sqlexpenditure.PaymentAccountId.AssignIfDifferent(intSelect);

						if (sqlexpenditure.IsModified())
						{
							strMessageText = "Updating Account for Expenditure: " + sqlexpenditure.GetDescription();
							sqlexpenditure.BeginAuditTran(ref sqlconnUpdate, sqlexpenditure.TableId, sqlexpenditure.ExpenditureId.Data, strMessageText);
							sqltransaction.SqlRead(sqlconnUpdate, sqlexpenditure.TransactionId.Data);
							sqltransaction.AccountId.AssignIfDifferent(intSelect);
							// The tag of the selected combo entry is unboxed to int. This is why
							// the dialog is still open at this point.
							intFecTypeId = (int)subqform.ctlDefaultComboBox.GetTag();
							sqltransaction.AccountFecTypeId.AssignIfDifferent(intFecTypeId);
							// The transaction is written before the expenditure, both inside this
							// row's audit transaction.
							sqltransaction.SqlUpdate(sqlconnUpdate, sqltransaction.TransactionId.Data);
							sqlexpenditure.SqlUpdate(sqlconnUpdate, sqlexpenditure.ExpenditureId.Data);
							sqlexpenditure.SetData();
							sqlexpenditure.CommitAuditTran(ref sqlconnUpdate);

							// Counts only rows that were written.
							intCount++;
						}
					}
				}
				finally
				{
					ProgressClose();
				}
			}
			finally
			{
				subqform.FreeResources();
			}

			strMessageText = "Update Account operation complete, " + intCount.ToString() + " expenditures updated.";
			MessageBox.Show(strMessageText);
		}

		/// <summary>
		/// Only sets the window title; the panel and layout arguments are not used here.
		/// </summary>
		protected override void PrepareControls(ExtDeskNet.ExtDesk_Panel panel, ExtDeskNet.ExtDesk_Layout layout)
		{
			SetWindowTitle("Payments");			
		}

		/// <summary>
		/// Left empty, so this list adds no Edit menu items of its own.
		/// </summary>
		public override void PrepareMenu_Edit(ExtDeskNet.ExtDesk_ToolStripDropDownButton menuedit,ExtDeskNet.ExtDesk_ToolStripMenuItem menueditinternalsi)
		{
		}

		/// <summary>
		/// The internal items are added only in developer mode, followed by a divider. Print
		/// Checks, Export, Print Preview and Print are always added.
		/// </summary>
		public override void PrepareMenu_File(ExtDeskNet.ExtDesk_ToolStripDropDownButton menufile,ExtDeskNet.ExtDesk_ToolStripMenuItem menufileinternalsi)
		{
			if (context.global.Developer)
			{
				menufileinternalsi.Add("[Internal] Fix Prisalix zero-amount payment records", new EventHandler(OnClick_FixPrisalixZeroAmountPaymentRecords));
				menufileinternalsi.Add("[Internal] Fix invoice number", new EventHandler(OnClick_FixInvoiceNumber));
                menufileinternalsi.Add("[Internal] Change Payment Account", "Change Payment Account", ExtDeskNet.ExtDesk_Icon.replace16, new EventHandler(OnClick_SetPaymentAccountID));
				menufileinternalsi.Add("[Internal] Change Payment Payee", "Change Payment Payeee", ExtDeskNet.ExtDesk_Icon.replace16, new EventHandler(OnClick_ChangePayee));
                
                menufileinternalsi.Add("[Internal] Set FEC memo flag", new EventHandler(OnClick_SetFECmemoflag));
				menufileinternalsi.Add("[Internal] Find Modified counts", "Find Modified Counts", ExtDeskNet.ExtDesk_Icon.search16, new EventHandler(OnClick_FindModifiedAmounts));
				menufileinternalsi.CreateDivider();
			}
			menufile.Add("Print Checks...", "Print Checks", ExtDeskNet.ExtDesk_Icon.cheque16, new EventHandler(OnClick_PrintChecksBatch));
			menufile.Add("Export...", "Export data to file", ExtDeskNet.ExtDesk_Icon.export16, new EventHandler(OnClickExport));
			menufile.Add("Print Preview...", "Preview data before printing", ExtDeskNet.ExtDesk_Icon.print_preview16, new EventHandler(OnClickPrintPreview));
			menufile.Add("Print...", "Print data", ExtDeskNet.ExtDesk_Icon.print16, new EventHandler(OnClickPrint));
		}


		/// <summary>
		/// Translator passed to the category column: a linear scan of the shared category lookup
		/// for the given id. It returns the description, or "" when no row matches. For example, id
		/// 3 returns the description of the row whose ExpenditureCategoryId is 3. Each GetData call
		/// moves the lookup's current row.
		/// </summary>
		public string PreparePanel_Category(int intStatus)
		{
			string strResult = "";

			for (int intRowLoop = 0; intRowLoop < sqlexpensecategory.dtable.Rows.Count; intRowLoop++)
			{
				sqlexpensecategory.GetData(intRowLoop);
				if (sqlexpensecategory.ExpenditureCategoryId.Data == intStatus)
				{
					strResult = sqlexpensecategory.ExpenditureCategoryDescription.Text;
					break;
				}
			}
			return (strResult);
		}

		/// <summary>
		/// Translator passed to the type column, scanning the shared type lookup the same way. It
		/// returns the type name, or "" if no id matches.
		/// </summary>
		public string PreparePanel_Type(int intStatus)
		{
			string strResult = "";

			for (int intRowLoop = 0; intRowLoop < sqlexpendituretype.dtable.Rows.Count; intRowLoop++)
			{
				sqlexpendituretype.GetData(intRowLoop);
				if (sqlexpendituretype.ExpenditureTypeId.Data == intStatus)
				{
					strResult = sqlexpendituretype.ExpenditureType.Text;
					break;
				}
			}
			return (strResult);
		}


		/// <summary>
		/// Rebuilds every grid column from scratch. The grid is made editable in developer mode.
		/// Each of the three amount columns is followed by ActivateSummary_Total. Link columns use
		/// the payee, invoice and event join objects whose links the constructor enabled.
		/// </summary>
		public override void SetHeading()
		{
			DeleteAllColumns();
			// Only developer mode clears ReadOnly here; in any other case the grid's read-only
			// setting is left as it was.
			if (context.global.Developer) DataGridUnit.ReadOnly = false;  //Allow changes in developer
			CreateIncludeColumn();
			CreateLinkColumn(sqlexpenditure.ExpenditureId, "Payment ID", 50);
			CreateTextBoxColumn_Date(sqlexpenditure.ExpenditureDate, "Date");
			CreateLinkColumn(sqlpayee.PayeeId, "Payee ID", 40);
			CreateLinkColumn(sqlpayee.CompanyName, "Company Name", 100);
			CreateLinkColumn(sqlpayee.FirstName, "First Name", 100);
			CreateLinkColumn(sqlpayee.LastName, "Last Name", 100);
			FreezeColumn();
			CreateTextBoxColumn_Format2(sqlexpenditure.CashAmount, "Cash Payment", 75);
			ActivateSummary_Total();
			CreateTextBoxColumn_Format2(sqlexpenditure.ChargeAmount, "Paid by Credit Card", 75);
			ActivateSummary_Total();
			CreateTextBoxColumn_Format2(sqlexpenditure.MemoAmount, "Memo Amount", 75);
			ActivateSummary_Total();
			CreateTextBoxColumn(sqlexpenditure.CheckNumber, "Check Number", 60);
			// The type and category columns show ids from the invoice join, turned into text by
			// PreparePanel_Type and PreparePanel_Category.
			CreateTextBoxColumn_TranslateInteger(sqlinvoicetrl.ExpenditureTypeId, "Type", 100, PreparePanel_Type);
			CreateTextBoxColumn_TranslateInteger(sqlinvoicetrl.ExpenditureCategoryId, "Category", 100, PreparePanel_Category);
			CreateTextBoxColumn(sqlpayee.EntityTypeCode, "Entity Code", 60);
			CreateTextBoxColumn(sqlpayee.CreditorTypeCode, "Creditor Code", 60);
			CreateLinkColumn(sqlexpenditure.InvoiceId, "Invoice Number", 50);
			// The header text is the label from GetElectionLabel followed by " Name".
			CreateTextBoxColumn(sqlexpenditure.sqlelection.ElectionName, context.global.GetElectionLabel() + " Name", 100);
			CreateLinkColumn(sqlexpenditure.sqlinvoice.sqlevent.EventName, "Event Name", 200);
		}

		/// <summary>
		/// Sets the base column list for the list query. Handlers that need more columns add them
		/// later through EnsureSelected. The payee columns come through
		/// sqlexpenditure.sqlpayeeMemo, the same object that SetHeading uses as sqlpayee.
		/// </summary>
		public override void SetSqlSelect()
		{
			SelectClear();
			// Include is selected together with the other base columns. The handlers test it
			// through RowIncluded and Include.Data.
			SelectColumn(sqlexpenditure.Include);
			SelectColumn(sqlexpenditure.PayeeId);
			SelectColumn(sqlexpenditure.ExpenditureId);
			SelectColumn(sqlexpenditure.InvoiceId);
			SelectColumn(sqlexpenditure.CashAmount);
			SelectColumn(sqlexpenditure.ChargeAmount);
			SelectColumn(sqlexpenditure.MemoAmount);
			SelectColumn(sqlexpenditure.CheckNumber);
			SelectColumn(sqlexpenditure.ExpenditureDate);
			SelectColumn(sqlexpenditure.Paid);
			SelectColumn(sqlexpenditure.CreditCardPaymentExpenditure);
			SelectColumn(sqlexpenditure.sqlelection.ElectionName);
			SelectColumn(sqlexpenditure.sqlinvoice.InvoiceId);
			SelectColumn(sqlexpenditure.sqlinvoice.ExpenditureTypeId);
			SelectColumn(sqlexpenditure.sqlinvoice.ExpenditureCategoryId);
			SelectColumn(sqlexpenditure.sqlinvoice.InvoiceDate);
			SelectColumn(sqlexpenditure.sqlinvoice.FinalAmount);
			SelectColumn(sqlexpenditure.sqlinvoice.PayeeId);
			SelectColumn(sqlexpenditure.sqlinvoice.sqlevent.EventName);
			SelectColumn(sqlexpenditure.sqlpayeeMemo.PayeeId);
			SelectColumn(sqlexpenditure.sqlpayeeMemo.CompanyName);
			SelectColumn(sqlexpenditure.sqlpayeeMemo.FirstName);
			SelectColumn(sqlexpenditure.sqlpayeeMemo.LastName);
			SelectColumn(sqlexpenditure.sqlpayeeMemo.EntityTypeCode);
			SelectColumn(sqlexpenditure.sqlpayeeMemo.CreditorTypeCode);
		}
	}
}
