/*
 * Builds a multi-select grid of update transactions showing the key, time, status, reference type
 * and key, description and rows updated. Prepare first calls PrepareTable to create the
 * transaction table object and select its fields. It then binds the grid and creates the visible
 * columns. SessionKey and RollbackTransactionKey are selected but get no grid column. Status codes
 * are shown through TranslateStatus, and the ID link always opens the transaction card as an MDI
 * window.
 */
using ExtCore;

namespace ExtDeskNet
{
    // class displays columns in ext_update_transaction columns.

    public class ExtDesk_DataGridUnit_UpdateTransaction : ExtDesk_DataGridUnit
    {
        /// <summary>
        /// Must be null before PrepareTable runs; a value set from outside makes PrepareTable
        /// throw.
        /// </summary>
        public ExtCore_SqlTable_UpdateTransaction sqlupdatetransaction { get; set; }

        #region construction *****************************************************
        public ExtDesk_DataGridUnit_UpdateTransaction(ExtCore_Context context) : base(context)
        {
            ShowToolStrip = true;
            ShowIncludeColumn = true;
            MultiSelect = true;

            PrepareBase();

            // Set after PrepareBase. Row heights follow the content of the cells currently on
            // screen.
            datagridview.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
        }
        #endregion

        #region actions **********************************************************
        public void ActionOpenExisting_Reference(int intId)
        {
        }

        public void ActionOpenExisting_UpdateTransaction(long longId)
        {
            ExtDesk_Panel_Card cardform = new ExtDesk_Card_UpdateTransaction(context, panelformOwner);
            cardform.RecordID = (int)longId;
            // Unlike the header grid, this grid has no modal option, so the card is always opened
            // as an MDI form and not freed here.
            cardform.LaunchAsMDIForm(null);
        }
        #endregion

        #region public ***********************************************************
        public void Prepare()
        {
            PrepareTable();

            CaptionText = "Update Transactions";

            SetDataSource(sqlupdatetransaction);
            // datatable points to the same DataTable that backs the data source.
            datatable = sqlupdatetransaction.dtable;

            DeleteAllColumns();
            CreateIncludeColumn();
            CreateLinkColumn(sqlupdatetransaction.UpdateTransactionKey, "ID", 60);
            RegisterOpenExisting(new ExtCore_Delegate_OpenExisting_Long(ActionOpenExisting_UpdateTransaction));
            CreateTextBoxColumn_DateTime(sqlupdatetransaction.UpdateTime, "Time");
            CreateTextBoxColumn(sqlupdatetransaction.Status, "Status", 80);
            // Registered after the Status column so its integer codes show as Completed or Rolled
            // Back.
            RegisterTranslateIntegerHandler(new ExtCore_Delegate_TranslateInteger(TranslateStatus));
            CreateTextBoxColumn(sqlupdatetransaction.ReferenceType, "Ref Type", 60);
            CreateTextBoxColumn(sqlupdatetransaction.ReferenceKey, "Ref Key", 60);
            CreateTextBoxColumn(sqlupdatetransaction.Description, "Description", 360);
            CreateTextBoxColumn_Format0(sqlupdatetransaction.RowsUpdated, "Rows Updated", 60);

            // This grid does not set ReadOnly, unlike the detail and header grids.
            SyncRow = true;

            PrepareHandlers();
            SetupContextMenu();

            // MultiSelect is also turned on directly on the underlying grid view after the
            // handlers and context menu are set up.
            datagridview.MultiSelect = true;
        }

        public void PrepareTable()
        {
            if (sqlupdatetransaction != null)
            {
                throw new ExtCore_Exception("redundant Prepare Table request");
            }

            sqlupdatetransaction = new ExtCore_SqlTable_UpdateTransaction(context);

            // The ten fields are selected here before CreateDataTable builds the table; Prepare
            // uses eight of them for visible columns.
            sqlupdatetransaction.SelectColumn(sqlupdatetransaction.Include);
            sqlupdatetransaction.SelectColumn(sqlupdatetransaction.SessionKey);
            sqlupdatetransaction.SelectColumn(sqlupdatetransaction.UpdateTime);
            sqlupdatetransaction.SelectColumn(sqlupdatetransaction.UpdateTransactionKey);
            sqlupdatetransaction.SelectColumn(sqlupdatetransaction.Status);
            sqlupdatetransaction.SelectColumn(sqlupdatetransaction.ReferenceType);
            sqlupdatetransaction.SelectColumn(sqlupdatetransaction.ReferenceKey);
            sqlupdatetransaction.SelectColumn(sqlupdatetransaction.Description);
            sqlupdatetransaction.SelectColumn(sqlupdatetransaction.RollbackTransactionKey);
            sqlupdatetransaction.SelectColumn(sqlupdatetransaction.RowsUpdated);
            sqlupdatetransaction.CreateDataTable();
        }

        public string TranslateStatus(int intStatus)
        {
            string str = "";
            // Casting an int to an enum does not check the value, so codes that are neither
            // Complete nor RolledBack reach the default branch.
            ExtCore_Enum_UpdateTransaction_Status enumStatus = (ExtCore_Enum_UpdateTransaction_Status)intStatus;

            switch (enumStatus)
            {
                case ExtCore_Enum_UpdateTransaction_Status.Complete:
                    str = "Completed";
                    break;

                case ExtCore_Enum_UpdateTransaction_Status.RolledBack:
                    str = "Rolled Back";
                    break;

                default:
                    // Any other status throws instead of returning text. The empty starting string
                    // is therefore never returned.
                    throw new ExtCore_Exception(null);
            }

            return str;
        }
        #endregion
    }
}
