/*
 * Builds a read-only grid listing changed columns, each with its column name, display title, old
 * value and new value. Prepare first calls PrepareTable, which creates the update-detail table
 * object and selects the five columns. It then binds the grid to that table and creates one text
 * column per selected field. PrepareTable refuses to run a second time, so each instance can be
 * prepared only once.
 */
using ExtCore;

namespace ExtDeskNet
{
    // class provides update detail table columns.

    public class ExtDesk_DataGridUnit_UpdateDetail : ExtDesk_DataGridUnit
    {
        public ExtCore_SqlTable_UpdateDetail sqlupdatedetail;

        #region construction *****************************************************
        public ExtDesk_DataGridUnit_UpdateDetail(ExtCore_Context context) : base(context)
        {
            PrepareBase();
        }
        #endregion

        #region public ***********************************************************
        public void Prepare()
        {
            PrepareTable();

            CaptionText = "Updated Columns";

            SetDataSource(sqlupdatedetail);
            // datatable is set to the table's dtable so the base grid's row operations work on the
            // same rows as the data source.
            datatable = sqlupdatedetail.dtable;

            DeleteAllColumns();
            CreateTextBoxColumn(sqlupdatedetail.UpdateDetailKey, "ID", 60);
            CreateTextBoxColumn(sqlupdatedetail.ColumnName, "Column", 60);
            CreateTextBoxColumn(sqlupdatedetail.ColumnDisplayName, "Column Title", 120);
            CreateTextBoxColumn(sqlupdatedetail.OldValue, "Old Value", 150);
            CreateTextBoxColumn(sqlupdatedetail.NewValue, "New Value", 150);
            // The grid cannot be edited, and SyncRow is turned on for row tracking.
            ReadOnly = true;
            SyncRow = true;

            PrepareHandlers();
            SetupContextMenu();
        }

        public void PrepareTable()
        {
            // A table object that already exists means PrepareTable has run before, so it throws
            // instead of replacing the table the grid is bound to.
            if (sqlupdatedetail != null)
            {
                throw new ExtCore_Exception("redundant Prepare Table request");
            }

            sqlupdatedetail = new ExtCore_SqlTable_UpdateDetail(context);

            // The order of these selections matches the column order that Prepare creates.
            sqlupdatedetail.SelectColumn(sqlupdatedetail.UpdateDetailKey);
            sqlupdatedetail.SelectColumn(sqlupdatedetail.ColumnName);
            sqlupdatedetail.SelectColumn(sqlupdatedetail.ColumnDisplayName);
            sqlupdatedetail.SelectColumn(sqlupdatedetail.OldValue);
            sqlupdatedetail.SelectColumn(sqlupdatedetail.NewValue);
            sqlupdatedetail.CreateDataTable();
        }
        #endregion
    }
}
