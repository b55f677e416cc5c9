/*
 * Builds a read-only, multi-select grid of update header rows with an include column, a header ID
 * link and a translated operation. Three flags choose extra columns: table name, title and row
 * key; transaction ID, date and description; and the session user name. The flags must be set
 * before Prepare, because PrepareTable reads them to choose joins and selected fields, and Prepare
 * reads them again to create matching grid columns. Header and transaction link clicks open card
 * forms, either as modal dialogs or as MDI windows depending on LaunchLinksModally.
 */
using ExtCore;

namespace ExtDeskNet
{
    // class displays data in ext_update_header table.
    // It optionally includes columns from session and user tables.
    // It also optionally includes columns from ext_tabe.

    public class ExtDesk_DataGridUnit_UpdateHeader : ExtDesk_DataGridUnit
    {
        public ExtCore_SqlTable_UpdateHeader sqlupdateheader;

        // if true, the table columns are included.

        public bool IncludeTableColumns = true;

        // if true, link should launch card form as modal.

        public bool LaunchLinksModally;

        // if true, the transaction and session columns are included.
        // this assumes you also want to join to update transactions.

        public bool IncludeSessionColumns;
        /// <summary>
        /// PrepareTable forces this to true whenever IncludeSessionColumns is set, because the
        /// session and user joins hang off the transaction join.
        /// </summary>
        public bool IncludeTransactionColumns;

        #region construction *****************************************************
        public ExtDesk_DataGridUnit_UpdateHeader(ExtCore_Context context) : base(context)
        {
            ShowToolStrip = true;
            ShowSortFilterFormatButtons = true;
            ShowIncludeColumn = true;
            AllowExport = true;
            MultiSelect = true;

            PrepareBase();
        }
        #endregion

        #region actions **********************************************************
        public void ActionOpenExisting_UpdateHeader(long longId)
        {
            ExtDesk_Panel_Card cardform = new ExtDesk_Card_UpdateHeader(context, panelformOwner);
            // RecordID is an int, so the long key is cast down.
            cardform.RecordID = (int)longId;

            if (LaunchLinksModally)
            {
                // A modal card is freed as soon as the dialog closes. An MDI card is left open and
                // is not freed here.
                cardform.LaunchAsModalDialog();
                cardform.FreeResources();
                return;
            }

            cardform.LaunchAsMDIForm(null);
        }

        /// <summary>
        /// Works the same way as ActionOpenExisting_UpdateHeader but opens the transaction card;
        /// Prepare registers it only when transaction columns are shown.
        /// </summary>
        public void ActionOpenExisting_UpdateTransaction(long longId)
        {
            ExtDesk_Panel_Card cardform = new ExtDesk_Card_UpdateTransaction(context, panelformOwner);
            cardform.RecordID = (int)longId;

            if (LaunchLinksModally)
            {
                cardform.LaunchAsModalDialog();
                cardform.FreeResources();
                return;
            }

            cardform.LaunchAsMDIForm(null);
        }
        #endregion public

        #region public ***********************************************************
        public void Prepare()
        {
            // PrepareTable runs first, so any forced change to IncludeTransactionColumns is
            // already in place when the column blocks below test it.
            PrepareTable();

            CaptionText = "Updated Rows";

            SetDataSource(sqlupdateheader);
            datatable = sqlupdateheader.dtable;

            DeleteAllColumns();
            CreateIncludeColumn();
            CreateLinkColumn(sqlupdateheader.UpdateHeaderKey, "Header ID", 80);
            RegisterOpenExisting(new ExtCore_Delegate_OpenExisting_Long(ActionOpenExisting_UpdateHeader));
            CreateTextBoxColumn(sqlupdateheader.Operation, "Operation", 80);
             // Operation holds an integer code, and TranslateOperation on the table object turns
             // it into display text.
             RegisterTranslateIntegerHandler(new ExtCore_Delegate_TranslateInteger(sqlupdateheader.TranslateOperation));

            // create table columns.

            if (IncludeTableColumns)
            {
                CreateTextBoxColumn(sqlupdateheader.SqlTableName, "Table", 80);
                CreateTextBoxColumn(sqlupdateheader.TableTitle, "Table Title", 150);
                CreateTextBoxColumn(sqlupdateheader.RowKey, "Row Key", 80);
            }

            // create transaction columns.

            if (IncludeTransactionColumns)
            {
                // The grid's transaction columns come from the joined transaction table.
                // PrepareTable must have added that join, which it does under the same flag.
                CreateLinkColumn(sqlupdateheader.UpdateTransactionKey, "Transaction ID", 80);
                RegisterOpenExisting(new ExtCore_Delegate_OpenExisting_Long(ActionOpenExisting_UpdateTransaction));
                CreateTextBoxColumn_Date(sqlupdateheader.sqlupdatetransaction.UpdateTime, "Date");

                // create session user columns.

                if (IncludeSessionColumns)
                {
                    // Nested inside the transaction block because the user name is reached through
                    // the transaction's session join.
                    CreateTextBoxColumn(sqlupdateheader.sqlupdatetransaction.sqlSession.sqluser.UserName, "User", 80);
                }

                CreateTextBoxColumn(sqlupdateheader.sqlupdatetransaction.Description, "Transaction Description", 300);
            }

            ReadOnly = true;
            SyncRow = true;

            PrepareHandlers();
            SetupContextMenu();
        }

        public void PrepareTable()
        {
            if (sqlupdateheader != null)
            {
                throw new ExtCore_Exception("redundant Prepare Table request");
            }

            // Because session columns need the transaction join, asking for session columns alone
            // still brings in the transaction columns as well.
            if (IncludeSessionColumns)
            {
                IncludeTransactionColumns = true;
            }

            sqlupdateheader = new ExtCore_SqlTable_UpdateHeader(context);

            if (IncludeTransactionColumns)
            {
                // The joins are added before any SelectColumn call that names a field from the
                // joined tables.
                sqlupdateheader.Join_UpdateTransaction();
                if (IncludeSessionColumns)
                {
                    sqlupdateheader.sqlupdatetransaction.Join_Session();
                    // The user table is joined with JoinOuter_User, while the transaction and
                    // session tables use Join_ methods.
                    sqlupdateheader.sqlupdatetransaction.sqlSession.JoinOuter_User();
                }
            }

            // Include, the header key and the operation are always selected; the optional groups
            // below follow the same flags as Prepare.
            sqlupdateheader.SelectColumn(sqlupdateheader.Include);
            sqlupdateheader.SelectColumn(sqlupdateheader.UpdateHeaderKey);
            sqlupdateheader.SelectColumn(sqlupdateheader.Operation);

            if (IncludeTableColumns)
            {
                sqlupdateheader.SelectColumn(sqlupdateheader.SqlTableName);
                sqlupdateheader.SelectColumn(sqlupdateheader.TableTitle);
                sqlupdateheader.SelectColumn(sqlupdateheader.RowKey);
            }

            if (IncludeTransactionColumns)
            {
                sqlupdateheader.SelectColumn(sqlupdateheader.UpdateTransactionKey);
                sqlupdateheader.SelectColumn(sqlupdateheader.sqlupdatetransaction.UpdateTime);
                sqlupdateheader.SelectColumn(sqlupdateheader.sqlupdatetransaction.Description);
            }

            if (IncludeSessionColumns)
            {
                sqlupdateheader.SelectColumn(sqlupdateheader.sqlupdatetransaction.sqlSession.sqluser.UserName);
            }

            sqlupdateheader.CreateDataTable();
        }
        #endregion
    }
}
