/*
 * Builds an editable, ordered grid of metric period groups that the caller binds to an existing
 * sqlmetricperiodgroup table before calling Prepare. Prepare adds an ID link column wired to
 * OpenExisting, a description column, and turns off sorting. New rows come from a modal
 * period-group card opened with RecordID 0. Existing rows are edited or deleted through the same
 * card with the row's ID. Every action that changes the rows or their order sets RefreshRequired,
 * which this class only sets and never clears.
 */
using ExtCore;
using System.Data;
using System.Windows.Forms;

namespace ExtDeskNet
{
    public class ExtDesk_DataGridUnit_PeriodGroup : ExtDesk_DataGridUnit
    {
        /// <summary>
        /// Set to true by each move, add, edit or delete that completes; nothing here resets it, so
        /// whoever reads it must clear it.
        /// </summary>
        public bool RefreshRequired;
        /// <summary>
        /// Must be assigned from outside before Prepare, ActionNew or OpenExisting, because all
        /// three use it without a null check.
        /// </summary>
        public ExtCore_SqlTable_MetricPeriodGroup sqlmetricperiodgroup;

        #region construction *****************************************************
        public ExtDesk_DataGridUnit_PeriodGroup(ExtCore_Context context) : base(context)
        {
            // Only the New button and the up/down arrows are enabled. Export, refresh,
            // sort/filter/format, the include column, summary and pivot are all switched off.
            AllowFormatSave = false;
            AllowFormatDefault = false;
            ShowToolStrip = true;
            ShowNewButton = true;
            ShowExportButton = false;
            ShowRefreshButton = false;
            ShowSortFilterFormatButtons = false;
            ShowIncludeColumn = false;
            AllowExport = false;
            ShowSummary = false;
            ShowPivotButton = false;
            ShowUpDownArrows = true;
            PrepareBase();
        }
        #endregion

        #region actions **********************************************************

        public override void ActionMoveDown()
        {
            // Moving down from the last row does nothing and leaves RefreshRequired unchanged.
            if (CurrentRowIndex == datatable.LastRowNumber)
            {
                return;
            }

            DataRow drow = datatable.Rows[CurrentRowIndex];
            int intDownOne = CurrentRowIndex + 1;

            // MoveRow shifts the current row to the next index, and PositionRow then moves the
            // selection with it. For example, the row at index 2 ends at index 3 and stays
            // selected.
            datatable.MoveRow(intDownOne, CurrentRowIndex);
            PositionRow(intDownOne);

            RefreshRequired = true;
        }

        public override void ActionMoveUp()
        {
            // The mirror of ActionMoveDown: row 0 cannot move up, and row 4 would end at index 3
            // with the selection following it.
            if (CurrentRowIndex == 0)
            {
                return;
            }

            DataRow drow = datatable.Rows[CurrentRowIndex];
            int intUpOne = CurrentRowIndex - 1;

            datatable.MoveRow(intUpOne, CurrentRowIndex);
            PositionRow(intUpOne);

            RefreshRequired = true;
        }

        public override void ActionNew()
        {
            // called under user command to create a new row.

            ExtDesk_Card_PeriodGroup cardperiodgroup = new ExtDesk_Card_PeriodGroup(context, this);
            cardperiodgroup.sqlperiodgroupGrid = sqlmetricperiodgroup;
            // RecordID 0 tells the card it is creating a record rather than loading one.
            cardperiodgroup.RecordID = 0;

            DialogResult diagresult;

            // process card ui and return if cancelled.

            diagresult = cardperiodgroup.LaunchAsModalDialog();
            try
            {
                // On cancel the finally block still frees the card, but no row is added and
                // RefreshRequired stays as it was.
                if (diagresult != DialogResult.OK)
                {
                    return;
                }

                // copy retured sql data into this grid.

                sqlmetricperiodgroup.SqlInitialize();
                // The grid's row buffer is cleared first, so the new row holds only what the card
                // returns plus the fields set below.
                sqlmetricperiodgroup.CopySelected(cardperiodgroup.sqlperiodgroup, true, false);

                sqlmetricperiodgroup.UpdateVirtualColumns_Detail_Description();

                // set row include flag and prepare new row.

                sqlmetricperiodgroup.Include.Data = true;
                // IDs come from a local counter on the table object, not from the card. If
                // NextMetricPeriodGroupId is 5, this row gets 5 and the next new row gets 6.
                sqlmetricperiodgroup.MetricPeriodGroupId.Data = sqlmetricperiodgroup.NextMetricPeriodGroupId;
                sqlmetricperiodgroup.NextMetricPeriodGroupId++;

                // CreateDataRow is called only after Include, the ID and the description are set,
                // so the appended row already holds them.
                sqlmetricperiodgroup.CreateDataRow();

                RefreshRequired = true;
            }
            finally
            {
                cardperiodgroup.FreeResources();
            }
        }

        /// <summary>
        /// intRow is the grid row that was clicked and intId is that row's MetricPeriodGroupId.
        /// Prepare passes this method as the ID link column's delegate.
        /// </summary>
        public void OpenExisting(int intRow, int intId)
        {
            // called under user command to edit an existing row.

            ExtDesk_Card_PeriodGroup cardperiodgroup = new ExtDesk_Card_PeriodGroup(context, this);
            cardperiodgroup.sqlperiodgroupGrid = sqlmetricperiodgroup;
            cardperiodgroup.RecordID = intId;

            DialogResult diagresult;

            // process card ui and return if cancelled.

            diagresult = cardperiodgroup.LaunchAsModalDialog();
            try
            {
                if (diagresult != DialogResult.OK)
                {
                    return;
                }

                // integrity check, we have to be in the original row.

                if (sqlmetricperiodgroup.MetricPeriodGroupId.Data != intId)
                {
                    throw new ExtCore_Exception(null);
                }

                RefreshRequired = true;

                // copy returned sql data into this grid.

                if (cardperiodgroup.DeleteOccurred == true)
                {
                    // remove the row.

                    sqlmetricperiodgroup.dtable.Rows.Remove(sqlmetricperiodgroup.drow);
                    // drow is cleared after removal so it no longer points to a detached row.
                    sqlmetricperiodgroup.drow = null;

                    // if append row does not exist, move to the last row.

                    if (Rows.Count != 0)
                    {
                        ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OpenExisting") + " - introw = " + intRow.ToString());
                        intRow--;
                        if (intRow < 0)
                        {
                            intRow = 0;
                        }

                        ExtCore_Console.WriteLine(context, ExtCore_Debug.GetSourceLoc("OpenExisting") + " - introw = " + intRow.ToString());
                        PositionRow(intRow);
                    }

                    // The delete path returns here, so it skips the copy-back below.
                    SetControlsEnableState();
                    return;
                }

                // An edit copies the card's fields back into the current row object, and SetData
                // writes them into the existing data row.
                sqlmetricperiodgroup.CopySelected(cardperiodgroup.sqlperiodgroup, true, false);

                sqlmetricperiodgroup.UpdateVirtualColumns_Detail_Description();
                sqlmetricperiodgroup.SetData();
            }
            finally
            {
                cardperiodgroup.FreeResources();
            }
        }
        #endregion

        #region public ***********************************************************
        public void Prepare()
        {
            CaptionText = "Period Groups";

            SetDataSource(sqlmetricperiodgroup);
            DeleteAllColumns();

            CreateLinkColumn(sqlmetricperiodgroup.MetricPeriodGroupId, "ID", 50, new ExtCore_Delegate_OpenExisting(this.OpenExisting), null);
            CreateTextBoxColumn(sqlmetricperiodgroup.Description, "Period Group", 400);
            // With sorting off, the grid always shows the table's row order, which ActionMoveUp
            // and ActionMoveDown rearrange.
            SetSortMode(DataGridViewColumnSortMode.NotSortable);
            
            PrepareHandlers();
        }
        #endregion
    }
}
